using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

namespace com.renvonix.executive.setup
{
    /// <summary>
    /// Font element.
    /// A font element is a bundle element that will be installed as a font file on the user system
    /// and has the contents specified by the bundle.
    /// </summary>
    [Serializable]
    public partial class FontElement : BundleElement
    {
        /// <summary>The element name (simple name of the font file).</summary>
        public const string ATTRIBUTE_NAME = "name";

        /// <summary>The destination path where the font file should be installed.</summary>
        public const string ATTRIBUTE_DESTINATION = "destination";

        /// <summary>The size of the file to be downloaded, in bytes.</summary>
        public const string ATTRIBUTE_SIZE = "size";

        /// <summary>The font description in the registry.</summary>
        public const string ATTRIBUTE_FONT_DESCRIPTION = "fontDescription";

        private const long serialVersionUID = 1L;
        /// <summary>
        /// 65535 is 0xFFFF, the Windows HWND_BROADCAST handle.
        /// </summary>
        private const int HWND_BROADCAST = 65535;

        /// <summary>The simple name of the file, such as "myfile.ttf", with no path information.</summary>
        public readonly string name;

        /// <summary>The destination path where the file should be installed. Include the path to the file itself.</summary>
        public string destination;

        /// <summary>Actual destination for a new font file if we can't replace an existing one (in use).</summary>
        public string actualDestination;

        /// <summary>The size of the file to be downloaded, in bytes.</summary>
        public readonly long size;

        /// <summary>The font description for the registry.</summary>
        public readonly string fontDescription;

        /// <summary>The value that specifies whether we need to reboot or not.</summary>
        public bool needReboot;

        /// <exception cref="Exception"/>
        public FontElement(BundleManager bundleManager, XmlElement element,
            BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
            : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
        {
            name = checkSimpleName(element.GetAttribute(ATTRIBUTE_NAME));
            destination = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_DESTINATION));
            // actualDestination starts out equal to destination and is only changed when an
            // existing font cannot be unloaded.
            actualDestination = destination;
            needReboot = false;
            size = java.lang.Long.parseLong(element.GetAttribute(ATTRIBUTE_SIZE));
            fontDescription = element.GetAttribute(ATTRIBUTE_FONT_DESCRIPTION);
            // Registered in the delivery map by lower-cased name, the same way as folder files, so
            // font names and folder file names share one key space.
            componentDeliveryMap.put(name.ToLower(), this);
        }

        /// <exception cref="Exception"/>
        public override void expandDestination(BundleManager bundleManager)
        {
            // Unlike FolderElement, this override does not call the base expandDestination.
            destination = bundleManager.expandMacros(destination);
        }

        public override bool Equals(object that)
        {
            bool result;
            if (that is FontElement)
            {
                FontElement element = (FontElement)that;
                result = element.name.Equals(name) && element.destination.Equals(destination);
            }
            else
            {
                result = false;
            }
            return result;
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        /// <exception cref="Exception"/>
        public override void listInstall(BundleManager bundleManager, java.util.Vector list)
        {
            list.addElement("Font: Name=" + name + ", Destination=" + destination);
        }

        /// <exception cref="Exception"/>
        public override java.io.OutputStream openOutputStream(BundleManager bundleManager, string fileName)
        {
            java.io.File destFile = new java.io.File(destination + java.io.File.separator + name);
            getDirectory(destFile, true);
            return openOutputStream(destFile, size);
        }

        /// <exception cref="Exception"/>
        public override void postInstall(BundleManager bundleManager)
        {
            base.postInstall(bundleManager);
            // When a reboot is pending, the font is neither loaded nor registered now.
            if (needReboot)
            {
                return;
            }
            string FontFileName = destination + java.io.File.separator + name;
            string osName = java.lang.System.getProperty("os.name");
            // AddFontResource returns the number of fonts added, so 0 means the file held no font
            // that could be loaded.
            int ret = com.ms.win32.Gdi32.AddFontResource(FontFileName);
            if (ret == 0)
            {
                throw new java.lang.Exception("Could not install  font" + fontDescription +
                    ": AddFontResource Failed");
            }

            com.ms.wfc.app.RegistryKey key;
            // On NT systems the key path uses the os.name value itself. For example, "Windows NT"
            // gives SOFTWARE\MICROSOFT\Windows NT\CurrentVersion\Fonts.
            if (osName.EndsWith("NT"))
                key = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\MICROSOFT\\" + osName + "\\CurrentVersion\\Fonts", false);
            else
                key = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\MICROSOFT\\Windows\\CurrentVersion\\Fonts", false);

            if (key == null)
            {
                throw new java.lang.Exception("Could not install font " + fontDescription +
                    " : Registry Key cannot be found");
            }

            // The registry value name is the font description and its data is the bare file name,
            // not the full path.
            key.setValue(fontDescription, name);
            key.close();
        }

        /// <exception cref="Exception"/>
        public override void preInstall(BundleManager bundleManager)
        {
            string FontFileName = destination + java.io.File.separator + name;
            string osName = java.lang.System.getProperty("os.name");
            java.io.File destFile = new java.io.File(FontFileName);
            if (!destFile.exists())
            {
                installedByInstaller = false;
            }
            if (destFile.exists() && destFile.canRead())
            {
                // An existing font is unloaded before it is overwritten. If the unload fails, the
                // file is still in use, so the new copy is redirected to the executive's home
                // directory.
                bool deleted = com.ms.win32.Gdi32.RemoveFontResource(FontFileName);
                if (!deleted)
                {
                    redirectUntilReboot(bundleManager);
                }
            }
            base.preInstall(bundleManager);
        }

        /// <exception cref="Exception"/>
        public override void preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
        {
            FontElement element = this;
            if (excludeElements.IndexOf(this) != -1)
            {
                return;
            }
            string FontFileName = destination + java.io.File.separator + name;
            string osName = java.lang.System.getProperty("os.name");
            java.io.File destFile = new java.io.File(FontFileName);
            if (!destFile.exists())
            {
                installedByInstaller = false;
            }
            if (destFile.exists() && destFile.canRead())
            {
                bool deleted = com.ms.win32.Gdi32.RemoveFontResource(FontFileName);

                // The font file is still in use, so it is redirected to the home directory and
                // marked for reboot. The batch file update is presumably what finishes the job
                // after the reboot.
                if (!deleted)
                {
                    element.redirectUntilReboot(bundleManager);
                    base.preInstall(bundleManager);
                    return;
                }
                else
                {
                    com.ms.wfc.app.RegistryKey key;
                    if (osName.EndsWith("NT"))
                        key = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\MICROSOFT\\" + osName + "\\CurrentVersion\\Fonts", false);
                    else
                        key = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\MICROSOFT\\Windows\\CurrentVersion\\Fonts", false);

                    if (key == null)
                    {
                        throw new java.lang.Exception("Could not install font " + fontDescription +
                            ": Registry Key cannot be located");
                    }

                    // The registry entry is removed before the file is deleted, so the Fonts key
                    // never points at a file that was deleted first.
                    key.deleteValue(fontDescription);
                    key.close();
                    // Clearing the attributes lets DeleteFile remove a read-only font file.
                    com.ms.wfc.io.File.setAttributes(FontFileName, 0);
                    com.ms.win32.Kernel32.DeleteFile(FontFileName);
                }
            }
            base.preInstall(bundleManager);
        }

        /// <exception cref="Exception"/>
        public override void setInstalledByInstallerValue(bool byInstaller)
        {
            installedByInstaller = byInstaller;
        }

        /// <exception cref="Exception"/>
        public override void uninstall(BundleManager bundleManager, ArrayList excludeElements)
        {
            bool found = true;
            base.uninstall(bundleManager, excludeElements);
            // Uninstall is skipped when this font is excluded or when a reboot is pending.
            // Contains compares elements with Equals, so excludeElements need not be sorted.
            if (excludeElements.Contains(this) || needReboot == found)
            {
                return;
            }
            java.io.File destFile = new java.io.File(destination + java.io.File.separator + name);
            if (destFile.exists())
            {
                com.ms.wfc.io.File.setAttributes(destFile.getAbsolutePath(), 0);
                // Like folder files, only fonts that the installer found missing before install
                // are deleted.
                if (!installedByInstaller)
                {
                    destFile.delete();
                }
            }
        }

        /// <exception cref="Exception"/>
        public override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
        {
            // The base check runs first. A missing file then adds its own problem and forces the
            // result to false.
            bool result = base.verifyInstall(bundleManager, problemLog);
            java.io.File destFile = new java.io.File(destination + java.io.File.separator + name);
            if (!destFile.exists())
            {
                problemLog.addElement("File " + destFile + " not found.");
                result = false;
            }
            return result;
        }

        /// <exception cref="Exception"/>
        private static string checkSimpleName(string value)
        {
            if (value != null && (value.Equals(".") || value.Equals("..")
                || value.IndexOfAny(new char[] { '/', '\\', ':' }) >= 0))
            {
                throw new java.lang.Exception("Invalid font file name " + value + ".");
            }
            return value;
        }

        /// <summary>
        /// Sends the copy to the executive's home directory and marks a reboot. The original
        /// destination is kept in actualDestination so the intended location is not lost.
        /// </summary>
        private void redirectUntilReboot(BundleManager bundleManager)
        {
            actualDestination = destination;
            destination = bundleManager.setup.getExecutive().homeDir.getAbsolutePath();
            needReboot = true;
            updateRenvonixBatchFile(bundleManager);
        }

        /// <summary>
        /// Leaves the font in use to the run-once step after the reboot: the copy in the home
        /// folder (destination) is to replace the one at actualDestination.
        /// </summary>
        private void updateRenvonixBatchFile(BundleManager bundleManager)
        {
            bundleManager.setup.addToRunOnce(destination + java.io.File.separator + name, actualDestination + java.io.File.separator + name);
            bundleManager.setup.noteRebootNeeded(false);
        }

        [DllImport("Gdi32", EntryPoint = "RemoveFontResource", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool RemoveFontResource(string sFontFileName);
    }
}
