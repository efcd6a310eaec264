/*
 * Builds an about page that shows a banner image, the product name, help links, a read-only box of
 * version and system details, and a button that opens a license dialog. The constructor creates
 * every control, and initForm lays them out with all help links hidden. initUIScheme sets the icon
 * and background. Then initialize builds a plain-text report and turns it into rich text for the
 * version box. Last, initializeHelpLocations chooses, for each help row, whether a link or a
 * fallback label shows. The report draws on the product version, the file version resources of six
 * libraries, Win32 system and memory queries, and the runtime version.
 */
namespace com.renvonix.app {
    using System;
    using com.ms.wfc.ui;
    using com.renvonix.ui;
    using com.renvonix.os;
    using com.renvonix.net;
    using com.renvonix.client;
    using com.renvonix.admin.app;
    using com.renvonix.executive.license;
    using com.ms.win32;
    using com.renvonix.executive.locale;
    using com.renvonix.utils;
    using com.ms.wfc.app;

    /// <summary>
    /// AppVersionPage this displays application information.
    /// </summary>
    public class AppVersionPage : StandardPage {
        /// <summary>
        /// getProcessorInformation compares these values with SYSTEM_INFO.dwProcessorType. A
        /// processor type that matches none of them adds no processor name to the report.
        /// </summary>
        private const int PROCESSOR_INTEL_386 = 386;
        private const int PROCESSOR_INTEL_486 = 486;
        private const int PROCESSOR_INTEL_PENTIUM = 586;
        private const int PROCESSOR_MIPS_R4000 = 4000;
        private const int PROCESSOR_ALPHA_21064 = 21064;

        /// <summary>
        /// This field is static, so the colour is read once when the class is initialized and every
        /// page instance shares it.
        /// </summary>
        private static Color FORM_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
        private FlatPictureBox iconBox;
        private FlatLabel copyrightLabel;
        private FlatRichEdit versionBox;
        private FlatButton licenseButton;
        private FlatLabel localHelp;
        private FlatLabel webHelp;
        private FlatLabel notAvailableLabel;
        private FlatLabel notInstalledLabel;
        private HyperLabel localHelpURL;
        private HyperLabel serverHelpURL;
        private FlatLabel productNameLabel;

        /// <summary>
        /// Constructor for the AppVersionPage, it builds the controls and fills in the information.
        /// </summary>
        /// <param name="parent">The parent window for this page, usually the form that is showing the
        /// shell pages is passed in.</param>
        public AppVersionPage(Form parent) {
            // Every control must exist before initForm runs, because initForm only configures and
            // registers controls that are already created.
            iconBox = new FlatPictureBox();
            copyrightLabel = new FlatLabel();
            versionBox = new FlatRichEdit();
            licenseButton = new FlatButton();
            localHelp = new FlatLabel();
            webHelp = new FlatLabel();
            notAvailableLabel = new FlatLabel();
            notInstalledLabel = new FlatLabel();
            localHelpURL = new HyperLabel();
            serverHelpURL = new HyperLabel();
            productNameLabel = new FlatLabel();
            setLocalizationMode(0);
            initForm();
            setLayout(0);
            initUIScheme();
            // This runs after initForm, so this title replaces the one initForm set.
            setText(LString.getLocalizedString("ABOUT_TITLE"));
            copyrightLabel.setText("Copyright 1998-2009 Renvonix, Inc. Protected by U.S. Patent 6,748,419.");
            // initialize fills the product label and version box, so it needs the controls from
            // initForm. initializeHelpLocations runs last because it overrides the hidden defaults
            // initForm gave to the help links and fallback labels.
            initialize();
            initializeHelpLocations();
        }

        /// <summary>
        /// Returns the minimum size needed to display this page properly.
        /// </summary>
        /// <returns>Point - The min size for the client area of the page.</returns>
        public override Point getMinTrackSize() {
            // The minimum is 468 by 326, while initForm sets the client size to 468 by 335.
            return new Point(468, 326);
        }

        /// <summary>
        /// Initialize the user interface.
        /// </summary>
        /// <returns>void</returns>
        private void initUIScheme() {
            // The casts throw InvalidCastException if the localized resource is not an Icon or a
            // Bitmap.
            setIcon((Icon)LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
            Bitmap aboutBmp = (Bitmap)LImage.getLocalizedImage("RENVONIX_ABOUT_BOX_BMP");
            iconBox.setImage(aboutBmp);
            setBackColor(FORM_BACKGROUND);
        }

        /// <summary>
        /// Uses the values of the helpURL and localhelpUrl properties to determine if the respective
        /// help is available.  If true then it's hypertext is set and visibility turned on.
        /// </summary>
        /// <returns>void</returns>
        private void initializeHelpLocations()
        {
            bool isLocal = ApplicationContext.isHelpAvailable();
            // The local help row shows either the link or notInstalledLabel, never both. The two
            // share the same location in initForm.
            if (true == isLocal)
            {
                notInstalledLabel.setVisible(false);
                // The link text and the target are the same path, joined with a backslash. A help
                // directory D gives D\whstart.htm.
                localHelpURL.setText(ApplicationContext.getHelpDirectoryPath() + "\\" + "whstart.htm");

                localHelpURL.SetUrl(ApplicationContext.getHelpDirectoryPath() + "\\" + "whstart.htm");
                localHelpURL.setVisible(true);
            }
            else
            {
                notInstalledLabel.setVisible(true);
                localHelpURL.setVisible(false);
            }

            // Server help is offered only while the client reports it is online. Otherwise the row
            // falls back to notAvailableLabel.
            bool isConnectedToServer = ClientContext.getSingleton().isOnline();
            if (true == isConnectedToServer)
            {
                ApplicationContext appContext = ApplicationContext.getSingleton();
                String remoteHelpControlUrl1 = ApplicationContext.getServerHelpUrl();
                if (remoteHelpControlUrl1 != null)
                {
                    // A forward slash is used here because the server value is treated as a URL. A
                    // server help URL U gives U/whstart.htm.
                    serverHelpURL.setText(remoteHelpControlUrl1 + "/" + "whstart.htm");
                    serverHelpURL.SetUrl(remoteHelpControlUrl1 + "/" + "whstart.htm");
                    serverHelpURL.setVisible(true);
                }
                else
                {
                    // Being online with no server help URL replaces the default text from initForm
                    // with a different localized message. This keeps it distinct from the offline
                    // case.
                    notAvailableLabel.setText(LString.getLocalizedString("DLG_AppVersionShellPage_184"));
                    notAvailableLabel.setVisible(true);
                    serverHelpURL.setVisible(false);
                }
            }
            else
            {
                // When offline, the label keeps the text set in initForm.
                notAvailableLabel.setVisible(true);
                serverHelpURL.setVisible(false);
            }
        }

        /// <summary>
        /// Accessor for the versionBox the rich edit control that displays the version information.
        /// </summary>
        /// <returns>FlatRichEdit - The control.</returns>
        public virtual FlatRichEdit getEdit()
        {
            // initialize writes the report through this accessor. Because it is virtual, a
            // subclass that overrides it gets the rich text instead of versionBox.
            return versionBox;
        }

        /// <summary>
        /// Adds the version information to the versionBox.
        /// </summary>
        /// <returns>void</returns>
        private void initialize()
        {
            AppVersionPage shell = this;

            // fontToUse is used for the whole rich-text report. On Windows 9x it also becomes the
            // product label's font, but only when a substitute font is built.
            Font fontToUse = Font.DEFAULT_GUI;

            // On Windows 9x the report uses the system fixed font. If that font's family bits lack
            // MODERN, a new font is built with the MODERN family and with its name and pitch
            // cleared.
            if (true == OSAdapter.getSingleton().isWindows9x())
            {
                fontToUse = Font.SYSTEM_FIXED;
                FontMetrics fm;
                fm = fontToUse.getFontMetrics();
                if ((fm.family & FontFamily.MODERN) == 0)
                {
                    fm.family = FontFamily.MODERN;
                    fm.name = "";
                    fm.pitch = 0;
                    fontToUse = new Font(fm);
                    if (fontToUse != null)
                    {
                        productNameLabel.setFont(fontToUse);
                    }
                }
            }

            ProductVersion pInfo = new ProductVersion();

            String productName = StandardBrowser.getProductTitle() + " " +
                                 pInfo.getShortVersionNumber();

            // getServicePackName must not return null, because .Length on null throws
            // NullReferenceException. An empty name adds nothing.
            if (0 != (pInfo.getServicePackName()).Length)
            {
                productName = productName + " " + pInfo.getServicePackName();
            }
            String app = LString.getLocalizedString("APP_TITLE");
            // Splices the localized trademark text in right after the first occurrence of the
            // application title. If the title is not found, the product name stays as it is. An
            // empty title gives a cut point of 0, so the trademark is prepended.
            int titleAt = productName.IndexOf(app);
            if (titleAt >= 0)
            {
                // For example, if productName is "App 5.0 SP1" and the title is "App", titleAt is
                // 0 and the cut is at 3. The trademark text is then placed between "App" and " 5.0
                // SP1".
                productName = productName.Substring(0, titleAt+app.Length) +
                              LString.getLocalizedString("RENVONIX_TRADEMARK") +
                              productName.Substring(titleAt+app.Length);
            }
            productNameLabel.setText(productName);

            Time currentTime = new Time();
            // The current local date and time go into a localized template, and that becomes the
            // first line of the report.
            String sysInfo = LString.getLocalizedString("STD_FORMAT_DATE_TIME", currentTime.formatLongDate(),
                                                        currentTime.formatLongTime());


            // The report is built in order: a timestamp line, the product name, the version label
            // and bracketed version, library versions, user, computer, network, OS, processor, the
            // runtime, and memory. Sections are separated by blank lines.
            String versionInfo = "" +
                                   LString.getLocalizedString("DLG_AppVersionShellPage_130", sysInfo) +
                                 "\n";

            versionInfo = versionInfo + productName;

            versionInfo = versionInfo + "\n";

            versionInfo = versionInfo +
                                   LString.getLocalizedString("DLG_AppVersionShellPage_131");

            String versionNumber = pInfo.getProductVersion();

            // When the product version is null, the brackets and the blank line after them are
            // both left out.
            if (null != versionNumber)
            {
                versionInfo = versionInfo + "[ ";
                versionInfo = versionInfo + versionNumber;
                versionInfo = versionInfo + " ]";
                versionInfo = versionInfo + "\n\n";
            }

            // Each library line from getVersionInfo already ends with a newline. A library that
            // cannot be found or has no product version adds nothing, so the list can be empty.
            versionNumber = shell.getVersionInfo("ACISUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }
            versionNumber = shell.getVersionInfo("DXUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }
            versionNumber = shell.getVersionInfo("DCMUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }
            versionNumber = shell.getVersionInfo("DWGUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }
            versionNumber = shell.getVersionInfo("ROSEUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }
            versionNumber = shell.getVersionInfo("PDFPublishUtils.dll");
            if (null != versionNumber)
            {
                versionInfo = versionInfo + versionNumber;
            }

            versionInfo = versionInfo + "\n";
            String userName = SystemInformation.getUserName();
            // The user and computer lines appear only when the value is not null. The network line
            // always appears.
            if (null != userName)
            {
                versionInfo = versionInfo +
                              LString.getLocalizedString("DLG_AppVersionShellPage_132");
                versionInfo = versionInfo + " " + userName;
                versionInfo = versionInfo + "\n";
            }
            String computerName = SystemInformation.getComputerName();
            if (null != computerName)
            {
                versionInfo = versionInfo +
                              LString.getLocalizedString("DLG_AppVersionShellPage_133");
                versionInfo = versionInfo + " " + computerName;
                versionInfo = versionInfo + "\n";
            }
            bool network = SystemInformation.getNetwork();
            versionInfo = versionInfo +
                          LString.getLocalizedString("DLG_AppVersionShellPage_134");
            // The network flag picks one of two localized words that follow the network label.
            versionInfo = versionInfo + " " +
                          ((true == network) ? LString.getLocalizedString("DLG_AppVersionShellPage_135") :
                           LString.getLocalizedString("DLG_AppVersionShellPage_136"));
            versionInfo = versionInfo + "\n";
            versionInfo = versionInfo + shell.getOsVersion();
            versionInfo = versionInfo + "\n";
            versionInfo = versionInfo + shell.getProcessorInformation();
            versionInfo = versionInfo + "\n\n";

            versionInfo = versionInfo + "Microsoft .Net Framework";
            versionInfo = versionInfo + "\n";
            // The runtime version is appended through its ToString form under a fixed heading.
            versionInfo = versionInfo + System.Environment.Version;
            versionInfo = versionInfo + "\n";

            versionInfo = versionInfo + shell.getMemoryStatus();
            versionInfo = versionInfo + "\n\n";

            // The finished plain text is turned into rich text once, left aligned, in the ANSI
            // character set, using fontToUse.
            String rtf = RichTextHelper.simpleMakeRichText(versionInfo,
                                                            HorizontalAlignment.LEFT,
                                                            new FontDescription(fontToUse),
                                                            CharacterSet.ANSI);

            getEdit().setRTF(rtf);
            return;
        }

        /// <summary>
        /// Attempts to get the shortened version number for the current operating system.
        /// </summary>
        /// <returns>String - The new operating system description</returns>
        private String getOsVersion()
        {
            // The OS description comes entirely from the OS adapter. This method adds no
            // formatting of its own.
            return OSAdapter.getSingleton().getVersionText();
        }

        /// <summary>
        /// Assembles a string containing the connection information.
        /// </summary>
        /// <returns>String - All the connection info</returns>
        private String getConnectionConfiguration() {
            String connectionInfo = null;
            // This returns null when Orb's class is not yet initialized. Otherwise it returns the
            // local peer endpoint line, the local hostname URL line, and any formatted
            // configuration properties.
            if (Orb.isClassInitialized())
            {
                connectionInfo = LString.getLocalizedString("DLG_AppVersionShellPage_142");
                connectionInfo = connectionInfo + LString.getLocalizedString("DLG_AppVersionShellPage_143") +
                                     Orb.getSingleton().getLocalPeerEndPoint() + "\n";
                // hostname info to help diagnose network/connection errors
                connectionInfo += LString.getLocalizedString("DLG_AppVersionShellPage_144") +
                    Orb.getSingleton().getLocalHostnameUrl() + "\n";
                // A null property dump is skipped, so the two endpoint lines still come back.
                String allProps = Configurator.getSingleton().getAllPropertiesFormatted();
                if (allProps != null)
                {
                    connectionInfo = connectionInfo + allProps;
                }
            }
            return connectionInfo;
        }

        /// <summary>
        /// Assemble a String containing memory status information.
        /// </summary>
        /// <returns>String - With memory information.</returns>
        private String getMemoryStatus()
        {
            MEMORYSTATUS memStat = new MEMORYSTATUS();
            // GlobalMemoryStatus fills memStat in place. It must be called before any field is
            // read.
            Kernel32.GlobalMemoryStatus(memStat);

            // dwMemoryLoad is shown as it is. Every other value is divided by 1024 before
            // formatting, so the report shows kilobytes. For example, dwTotalPhys of 2147483648
            // bytes is shown as 2097152.
            String info = "" + LString.getLocalizedString("DLG_AppVersionShellPage_145") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString(memStat.dwMemoryLoad)) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_146") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwTotalPhys / 1024))) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_174") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwAvailPhys / 1024))) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_147") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwTotalPageFile / 1024))) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_175") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwAvailPageFile / 1024))) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_148") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwTotalVirtual / 1024))) +
                            "\n" + LString.getLocalizedString("DLG_AppVersionShellPage_176") +
                            " " + NumberFormatter.formatAsInt(Convert.ToString((memStat.dwAvailVirtual / 1024)));

            return info;
        }

        /// <summary>
        /// Attempt to assemble data about the networking performance.  Typically this involves
        /// the number of bytes sent and recieved and the transfer rate.
        /// </summary>
        /// <returns>String - With networking performance info.</returns>
        private String getNetworkingPerformance()
        {
            // Transfer statistics are read only in client mode. Any other mode returns a localized
            // unavailable message instead.
            if (Orb.CLIENT != Orb.getSingleton().getMode())
            {
                return LString.getLocalizedString("RENVONIX_CONNECTION_STATUS_UNAVAILABL");
            }

            // Any failure while reading the counters returns null rather than throwing. A caller
            // must handle both null and the unavailable message.
            try
            {
                PerformanceCounter perfCounter = Orb.getSingleton().getPerformanceCounter();
                PeerEndPoint endPoint = Orb.getSingleton().getLocalPeerEndPoint();
                long bytesSent = perfCounter.getConnectionTotalBytesSent(endPoint.domainProcessEndPoint);
                long bytesReceived = perfCounter.getConnectionTotalBytesReceived(endPoint.domainProcessEndPoint);
                long transferRate = perfCounter.getConnectionEffectiveTransferRate(endPoint.domainProcessEndPoint);
                // The sent and received byte totals and the effective transfer rate all refer to
                // the local peer's domain process endpoint. The rate is formatted separately from
                // the two byte counts.
                return LString.getLocalizedString("RENVONIX_BYTES_SENT_RECIEVED_TRANSFER_RATE",
                                                  NumberFormatter.formatAsInt(bytesSent),
                                                  NumberFormatter.formatAsInt(bytesReceived),
                                                  Net.formatTransferRate(transferRate));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Assemble processor information.  Including processor type and
        /// number of processors.
        /// </summary>
        /// <returns>String - Which has the processor information.</returns>
        private String getProcessorInformation() {
            // The processor line starts with a localized label. The type name is appended with a
            // leading space, and only when the type matches a known constant.
            String processorInfo = "" + LString.getLocalizedString("DLG_AppVersionShellPage_149");
            SYSTEM_INFO systemInfo = new SYSTEM_INFO();
            Kernel32.GetSystemInfo(systemInfo);
            switch (systemInfo.dwProcessorType) {
                case PROCESSOR_INTEL_386:
                    processorInfo = processorInfo + " " + LString.getLocalizedString("DLG_AppVersionShellPage_167");
                    break;
                case PROCESSOR_INTEL_486:
                    processorInfo = processorInfo + " " + LString.getLocalizedString("DLG_AppVersionShellPage_166");
                    break;
                case PROCESSOR_INTEL_PENTIUM:
                    processorInfo = processorInfo + " " + LString.getLocalizedString("DLG_AppVersionShellPage_168");
                    break;
                case PROCESSOR_MIPS_R4000:
                    processorInfo = processorInfo + " " + LString.getLocalizedString("DLG_AppVersionShellPage_150");
                    break;
                case PROCESSOR_ALPHA_21064:
                    processorInfo = processorInfo + " " + LString.getLocalizedString("DLG_AppVersionShellPage_169");
                    break;
    }
            // The processor count label is appended with no space before it, then a space and the
            // count from dwNumberOfProcessors.
            processorInfo = processorInfo + LString.getLocalizedString("DLG_AppVersionShellPage_170") + " " +
                            Convert.ToString(systemInfo.dwNumberOfProcessors);
            return processorInfo;
        }

        /// <summary>
        /// Looks for the indicated dll file and retrieves the revision information from it.
        /// </summary>
        /// <param name="filename">The name of the dll file.</param>
        /// <returns>String - With the revision information.</returns>
        private String getVersionInfo(String filename) {
            String info = null;

            // LoadLibrary is tried first with the bare file name, which uses the normal DLL search
            // order. It returns 0 when the library cannot be loaded.
            int libModule = com.ms.wfc.win32.Windows.LoadLibrary(filename);

            String rootDir;
            String filenameElsewhere;

            if (0 == libModule)
            { // not in PATH, then look it up
                // check the program directory
                rootDir = ApplicationContext.getHomeDirectoryPath();
                // The fallback is the home directory's Program folder. A home directory H gives
                // H\Program\filename.
                filenameElsewhere = rootDir + "\\" + "Program" + "\\" + filename;
                libModule = com.ms.wfc.win32.Windows.LoadLibrary(filenameElsewhere);
            }

            if (0 != libModule) {
                // GetModuleFileName writes the loaded module's full path into a 512-character
                // buffer and returns 0 on failure. The file must also exist at that path before
                // its version resource is read.
                java.lang.StringBuffer w_fullname = new java.lang.StringBuffer(512);
                if ((com.ms.wfc.win32.Windows.GetModuleFileName(libModule, w_fullname, 512) != 0) &&
                        (com.ms.wfc.io.File.exists(w_fullname.ToString())) ) {
                    com.ms.util.FileVersionInformation v = new com.ms.util.FileVersionInformation (w_fullname.ToString());
                    // Only the ProductVersionNumber property is used. If the resource lacks it,
                    // info stays null and the caller adds no line.
                    for (java.util.Enumeration e = v.propertyNames(); e.hasMoreElements(); ) {
                        String key = e.nextElement().ToString();
                        if (key.Equals("ProductVersionNumber")) {
                            String productVersionNumber = v.getProperty (key);
                            // The line is the file name, a localized separator, the version, a
                            // closing bracket and a newline.
                            info = filename + LString.getLocalizedString("DLG_AppVersionShellPage_151") +
                                   productVersionNumber + "]\n";
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Handler for the licenseButton click.  This brings up license information page.
        ///  This allows the user to change or otherwise view license information.
        /// </summary>
        /// <returns>void</returns>
        private void licenseButton_click(System.Object source, com.ms.wfc.core.Event e) {
            // The current key is read first so the license page opens showing it.
            LicenseKey licenseKey = LicenseAgent.getLicenseKey();
            LicensePage licensePage = new LicensePage (licenseKey);
            StandardDialog licenseDialog = new StandardDialog(null, licensePage, licensePage,
                         StandardDialog.OKCANCEL);

            // The key is read back and stored only when the dialog returns OK. Cancel leaves the
            // stored key unchanged.
            if (licenseDialog.showDialog() == DialogResult.OK) {
                licenseKey = licensePage.getLicenseKey();
                {
                    try {
                        LicenseAgent.storeLicenseKey (licenseKey);
                    }
                    catch (System.Exception ex) {
                        // A store failure is caught and passed to ApplicationContext.report, so
                        // the exception does not leave the click handler.
                        ApplicationContext.report (com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex), true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Called to setup the form using the new design style.
        /// </summary>
        /// <returns>void</returns>
        private void initForm() {
            // The constructor replaces this title later with the ABOUT_TITLE string.
            this.setText(LString.getLocalizedString("DLG_AppVersionShellPage_171"));
            this.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
            this.setShowInTaskbar(false);
            this.setMinimizeBox(false);
            this.setMaximizeBox(false);
            // The dialog has a fixed border and a 468 by 335 client area, and it is centred on
            // screen.
            this.setClientSize(new Point(468, 335));
            this.setShowInTaskbar(false);
            this.setStartPosition(FormStartPosition.CENTER_SCREEN);

            iconBox.setControlID("iconBox");
            iconBox.setLocation(new Point(8, 8));
            iconBox.setSize(new Point(450, 64));
            iconBox.setTabIndex(0);
            iconBox.setTabStop(false);
            iconBox.setText("");

            productNameLabel.setControlID("productNameLabel");
            productNameLabel.setLocation(new Point(8, 77));
            productNameLabel.setSize(new Point(248, 16));
            productNameLabel.setTabStop(false);

            copyrightLabel.setControlID("copyrightLabel");
            copyrightLabel.setLocation(new Point(8, 94));
            copyrightLabel.setSize(new Point(380, 16));
            copyrightLabel.setTabIndex(2);
            copyrightLabel.setTabStop(false);
            // The constructor overwrites this text after initForm returns.
            copyrightLabel.setText("Copyright 1998-2004 Renvonix, Inc. Protected by U.S. Patent 6,748,419.");
            copyrightLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);

            localHelp.setControlID("localHelp");
            localHelp.setForeColor(Color.BLACK);
            localHelp.setLocation(new Point(8, 113));
            localHelp.setSize(new Point(100, 16));
            localHelp.setTabStop(false);
            localHelp.setText(LString.getLocalizedString("DLG_AppVersionShellPage_180"));
            localHelp.setTextAlign(ContentAlignment.MIDDLE_CENTER);

            notInstalledLabel.setControlID("notInstalledLabel");
            notInstalledLabel.setForeColor(Color.BLACK);
            // notInstalledLabel sits at the same spot as localHelpURL. Both start hidden, and
            // initializeHelpLocations shows exactly one of them.
            notInstalledLabel.setLocation(new Point(110, 113));
            notInstalledLabel.setSize(new Point(100, 16));
            notInstalledLabel.setTabStop(false);
            notInstalledLabel.setText(LString.getLocalizedString("DLG_AppVersionShellPage_181"));
            notInstalledLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
            notInstalledLabel.setVisible(false);

            localHelpURL.setControlID("localHelpURL");
            localHelpURL.setForeColor(Color.BLUE);
            // The hyperlink starts with empty text and an empty URL until initializeHelpLocations
            // fills them in.
            localHelpURL.setLocation(new Point(110, 113));
            localHelpURL.setSize(new Point(300, 16));
            localHelpURL.setTabIndex(2);
            localHelpURL.setTabStop(false);
            localHelpURL.setText("");
            localHelpURL.setTextAlign(ContentAlignment.MIDDLE_CENTER);
            localHelpURL.setImageAlign(ContentAlignment.MIDDLE_RIGHT);
            localHelpURL.setImageList(null);
            localHelpURL.SetUrl("");
            localHelpURL.setVisible(false);

            webHelp.setControlID("webHelp");
            webHelp.setForeColor(Color.BLACK);
            webHelp.setLocation(new Point(8, 132));
            webHelp.setSize(new Point(100, 16));
            webHelp.setTabStop(false);
            webHelp.setText(LString.getLocalizedString("DLG_AppVersionShellPage_182"));
            webHelp.setTextAlign(ContentAlignment.MIDDLE_CENTER);

            notAvailableLabel.setControlID("notAvailableLabel");
            notAvailableLabel.setForeColor(Color.BLACK);
            // notAvailableLabel shares its position with serverHelpURL in the same way, on the web
            // help row.
            notAvailableLabel.setLocation(new Point(110, 132));
            notAvailableLabel.setSize(new Point(100, 16));
            notAvailableLabel.setTabStop(false);
            notAvailableLabel.setText(LString.getLocalizedString("DLG_AppVersionShellPage_183"));
            notAvailableLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
            notAvailableLabel.setVisible(false);

            serverHelpURL.setControlID("serverHelpURL");
            serverHelpURL.setForeColor(Color.BLUE);
            serverHelpURL.setLocation(new Point(110, 132));
            serverHelpURL.setSize(new Point(300, 16));
            serverHelpURL.setTabIndex(2);
            serverHelpURL.setTabStop(false);
            serverHelpURL.setText("");
            serverHelpURL.setTextAlign(ContentAlignment.MIDDLE_CENTER);
            serverHelpURL.setImageAlign(ContentAlignment.MIDDLE_RIGHT);
            serverHelpURL.setImageList(null);
            serverHelpURL.SetUrl("");
            serverHelpURL.setVisible(false);

            versionBox.setControlID("versionBox");
            versionBox.setForeColor(Color.WINDOWTEXT);
            // The version box is read only with a vertical scroll bar, because the report can be
            // longer than the box.
            versionBox.setLocation(new Point(8, 180));
            versionBox.setSize(new Point(456, 160));
            versionBox.setTabIndex(3);
            versionBox.setText("");
            versionBox.setReadOnly(true);
            versionBox.setScrollBars(ScrollBars.VERTICAL);

            licenseButton.setControlID("licenseButton");
            licenseButton.setLocation(new Point(8, 150));
            licenseButton.setSize(new Point(120, 21));
            licenseButton.setTabIndex(4);
            licenseButton.setText(LString.getLocalizedString("DLG_About_UpdateLicense"));
            // The click handler is attached here, so the license dialog opens only through this
            // button.
            licenseButton.addOnClick(new com.ms.wfc.core.EventHandler(this.licenseButton_click));

            // None of the controls configured above is shown until it is registered in this array.
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                                    productNameLabel,
                                    licenseButton,
                                    versionBox,
                                    copyrightLabel,
                                    webHelp,
                                    notAvailableLabel,
                                    notInstalledLabel,
                                    localHelp,
                                    localHelpURL,
                                    serverHelpURL,
                                    iconBox
                                });
        }
    }
}
