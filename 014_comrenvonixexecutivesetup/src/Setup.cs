/*
 * Setup driver built around an Executive. The constructor caches the user interface, creates an
 * ExecutiveSwapper and a BundleManager, registers the XML tag-to-class mappings for bundle
 * elements, and sets the ae flag by probing for a registry subkey. Many interface members do
 * nothing or return fixed values. uninstall removes every bundle, then the company registry tree
 * under the current user, then the license key file. verifyInstallation loads the setup script
 * from the database and checks its full bundles. displayMessage converts button codes into dialog
 * codes and converts the dialog's answer back.
 */
using com.ms.wfc.app;
using com.ms.win32;

namespace com.renvonix.executive.setup
{
    public class Setup : ISetup, ISetupInternal
    {
        public const string PROPERTY_SERVER_ADDRESS = "ServerName";
        public const string PROPERTY_USER_NAME = "UserName";
        public const string PROPERTY_PASSWD = "Password";

        /// <summary>
        /// Name of a file in the executive's program directory that uninstall deletes.
        /// </summary>
        public const string LICENSE_KEY_FILE = "background.bmp";

        public const string USER_DECLINED_UPGRADE_KEY = "DeclinedUpgrade";
        public const string USER_DECLINED_UPGRADE_TRUE = "yes";

        private const string DBID_SETUP_SCRIPT = "SetupScript";

        private const string SOFTWARE_KEY = "Software";
        private const string RENVONIX_INC_KEY = "Renvonix, Inc.";
        private const string SERVER_ADDRESS_VALUE = "ServerAddress";

        public readonly BundleManager bundleManager;
        public readonly Executive executive;
        public readonly ExecutiveDatabase database;
        /// <summary>
        /// True when the probed subkey exists under RENVONIX_REGISTRY_ROOT_KEY;
        /// haveAdministrativePrivileges returns it.
        /// </summary>
        public readonly bool ae;

        private readonly IUserInterface userInterface;
        private readonly ExecutiveSwapper executiveSwapper;

        public Setup(
            Executive executive)
        {
            this.executive = executive;
            this.userInterface = executive.getUserInterface();
            this.executiveSwapper = new ExecutiveSwapper(this, 14);
            // The field is readonly and assigned only here, so getDatabase returns null for every
            // instance of this class.
            this.database = null;

            // The bundle manager must exist before registerBundleElements runs, because that
            // method registers directly on it.
            this.bundleManager = new BundleManager(this);

            this.registerBundleElements();

            bool ae = false;
            // A lookup that throws is treated like a missing subkey and leaves ae false.
            try
            {
                ae = (Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", false) != null);
            }
            catch (System.Exception)
            {
            }
            this.ae = ae;
        }

        /// <summary>
        /// Maps XML tag names to the element classes the bundle manager creates. bundle, components
        /// and actions all map to the plain BundleElement. The constructor calls this virtual
        /// method, so a subclass override runs before the subclass's own constructor body.
        /// </summary>
        public virtual void registerBundleElements()
        {
            bundleManager.registerBundleElement("bundle", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("components", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("actions", java.lang.Class.FromType(typeof(BundleElement)));
            bundleManager.registerBundleElement("dll", java.lang.Class.FromType(typeof(DllElement)));
            bundleManager.registerBundleElement("dllosversion", java.lang.Class.FromType(typeof(DllElementOsVersion)));
            bundleManager.registerBundleElement("file", java.lang.Class.FromType(typeof(FileElement)));
            bundleManager.registerBundleElement("font", java.lang.Class.FromType(typeof(FontElement)));
            bundleManager.registerBundleElement("folder", java.lang.Class.FromType(typeof(FolderElement)));
            bundleManager.registerBundleElement("application", java.lang.Class.FromType(typeof(ApplicationElement)));
            bundleManager.registerBundleElement("applicationappversion", java.lang.Class.FromType(typeof(ApplicationElementAppVersion)));
            bundleManager.registerBundleElement("folderFile", java.lang.Class.FromType(typeof(FolderFileElement)));
            bundleManager.registerBundleElement("createRegistryKey", java.lang.Class.FromType(typeof(CreateRegistryKeyElement)));
            bundleManager.registerBundleElement("setRegistryKeyValue", java.lang.Class.FromType(typeof(SetRegistryKeyValueElement)));
            bundleManager.registerBundleElement("exceladdin", java.lang.Class.FromType(typeof(ExcelAddinElement)));
        }

        /// <summary>
        /// This and the following empty virtual members do nothing in this class.
        /// </summary>
        public virtual void createExecutiveDatabase(string releaseLocation)
        {
        }

        public virtual void execute()
        {
        }

        public virtual void launch(string startupPageUrl)
        {
        }

        public virtual void listInstallation(
                java.util.Vector list)
        {
        }

        public virtual void loadDocument(string url)
        {
        }

        public virtual void postInstallNoLaunch()
        {
        }

        public virtual void prepareToLaunch()
        {
        }

        public virtual void updateExecutiveDatabase()
        {
        }

        public virtual void updateVersionsAfterPatch()
        {
        }

        public virtual void uninstall()
        {
            // Bundles are uninstalled first, and registry and file cleanup follow even if they
            // leave things behind.
            bundleManager.uninstallAllBundles();

            try
            {
                // If the Software subkey is missing, the null key throws here; that exception is
                // swallowed, as is any failure in deleting the Renvonix, Inc. tree and everything
                // under it.
                RegistryKey renvonixInc = Registry.CURRENT_USER.getSubKey(SOFTWARE_KEY, false);
                renvonixInc.deleteSubKeyTree(RENVONIX_INC_KEY);
            }
            catch (System.Exception)
            {
            }

            // The file is resolved against the executive's program directory, and the result of
            // delete is ignored.
            java.io.File licenseKey = new java.io.File(this.executive.programDir, LICENSE_KEY_FILE);
            if (licenseKey.exists())
                licenseKey.delete();
        }

        public virtual bool verifyInstallation(java.util.Vector problemLog)
        {
            // The script is fetched by its fixed id and cast; a missing script stops verification
            // with an exception rather than returning false.
            SetupScript setupScript =
                (SetupScript)database.getObject(
                            Setup.DBID_SETUP_SCRIPT, null);
            if (setupScript == null)
                throw new java.lang.Exception("Setup script not found.");

            // Verifies the script's full bundle list and adds any problems to problemLog.
            return bundleManager.verifyBundles(setupScript.fullBundles, problemLog);
        }

        public virtual void addToRunOnce(string name, string value)
        {
        }

        public virtual void displayFullProgress(
                string message, IOnCancel onCancel)
        {
        }

        /// <summary>
        /// Caller codes 1, 2, 4 and 64 map to dialog bits 1, 4, 2 and 8, so 2 and 4 swap and 64
        /// becomes 8. For example, buttons 3 (1|2) becomes 1|4 = 5. Any other bits in buttons are
        /// dropped.
        /// </summary>
        public virtual int displayMessage(
                string message, int buttons,
                int acceptButton, int cancelButton, int closeResult)
        {
            int messageBoxButtons = 0;
            if ((buttons & 1) != 0)
                messageBoxButtons |= 1;
            if ((buttons & 4) != 0)
                messageBoxButtons |= 2;
            if ((buttons & 2) != 0)
                messageBoxButtons |= 4;
            if ((buttons & 64) != 0)
                messageBoxButtons |= 8;

            // A single accept or cancel code is converted the same way; any unlisted code gives 0.
            int messageBoxAcceptButton = 0;
            if (acceptButton == 1)
                messageBoxAcceptButton = 1;
            else if (acceptButton == 4)
                messageBoxAcceptButton = 2;
            else if (acceptButton == 2)
                messageBoxAcceptButton = 4;
            else if (acceptButton == 64)
                messageBoxAcceptButton = 8;

            int messageBoxCancelButton = 0;
            if (cancelButton == 1)
                messageBoxCancelButton = 1;
            else if (cancelButton == 4)
                messageBoxCancelButton = 2;
            else if (cancelButton == 2)
                messageBoxCancelButton = 4;
            else if (cancelButton == 64)
                messageBoxCancelButton = 8;

            int userResponse = MessageDialog.showMessage(
                                                    message, messageBoxButtons,
                                                    messageBoxAcceptButton,
                                                    messageBoxCancelButton,
                                                    0); // flags
            // Dialog results 1, 2, 4 and 8 map back; any other value, such as a
            // window close, returns closeResult.
            switch (userResponse)
            {
                case 1:
                    return 1;
                case 2:
                    return 4;
                case 4:
                    return 2;
                case 8:
                    return 64;
                default:
                    return closeResult;
            }
        }

        public virtual int displayMessageWithList(
                string message, java.util.Vector list,
                int buttons, int acceptButton, int cancelButton, int closeResult)
        {
            // Shows nothing and returns 0 whatever the list or buttons.
            return 0;
        }

        public virtual void displaySimpleProgress(
                string message, IOnCancel onCancel)
        {
        }

        public virtual void enableCancel(bool enable)
        {
        }

        public virtual Executive getExecutive()
        {
            return this.executive;
        }

        public virtual ExecutiveDatabase getDatabase()
        {
            return database;
        }

        public virtual string getResourceDirPath()
        {
            // No resource directory is provided; callers get null.
            return (null);
        }

        public virtual bool haveAdministrativePrivileges()
        {
            return ae;
        }

        public virtual bool is9x()
        {
            // GetVersion sets the high-order bit on the Windows 9x family, and int.MinValue masks
            // exactly bit 31.
            return (Kernel32.GetVersion() & int.MinValue) != 0;
        }

        public virtual bool isPatchingFromCD()
        {
            // Always false in this class.
            return false;
        }

        public virtual void noteRebootNeeded(bool is9xSpecific)
        {
        }

        public virtual void noteUserDeclinedUpdate()
        {
        }

        public virtual void updateOverallProgress(string message, int percent)
        {
        }

        //
        // Private Methods
        //

        private void closeWriter(java.io.Writer writer)
        {
            // Closes the writer and ignores any exception from close.
            try
            {
                writer.close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Splits on commas, and StringTokenizer skips empty tokens. For "5,2,0,1", major gives 5
        /// and minor gives 2; "5,,2" also gives minor 2. An empty string, or a missing second token
        /// when asking for minor, gives 0.
        /// </summary>
        private int getMajorOrMinorVersion(string productVersion, bool isMajor)
        {
            java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(productVersion, ",");

            if (tokenizer.hasMoreTokens())
            {
                if (isMajor)
                    return java.lang.Integer.parseInt(tokenizer.nextToken());
                else
                {
                    tokenizer.nextToken(); // Get rid of first token
                    if (tokenizer.hasMoreTokens())
                    {
                        return java.lang.Integer.parseInt(tokenizer.nextToken());
                    }
                }
            }

            return 0;
        }
    }
}
