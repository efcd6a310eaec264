using System;
using System.Collections;
using System.Xml;

namespace com.renvonix.executive.setup
{
    /// <summary>
    /// Folder element.
    /// A folder element is a bundle element that will be installed as a directory on the user system
    /// and has the contents specified by the bundle.
    /// </summary>
    [Serializable]
    public class FolderElement : BundleElement
    {
        /// <summary>The element name (simple name of the folder).</summary>
        public const string ATTRIBUTE_NAME = "name";

        /// <summary>The full destination path where the folder should be installed.</summary>
        public const string ATTRIBUTE_DESTINATION = "destination";

        /// <summary>Determines whether the installer will merge the contents of an installed folder with that specified in a new bundle.</summary>
        public const string ATTRIBUTE_MERGE = "merge";

        /// <summary>Valid attribute value to specify merge is true.</summary>
        public const string MERGE_TRUE = "yes";

        private const long serialVersionUID = 1L;

        /// <summary>The simple name of the folder, such as "MyDir", without any path information.</summary>
        public readonly string name;

        /// <summary>Determines whether the installer will merge the contents of an installed folder with that specified in a new bundle.</summary>
        public readonly bool merge;

        /// <summary>The full destination path where the folder should be installed.</summary>
        public string destination;

        /// <exception cref="Exception"/>
        public FolderElement(BundleManager bundleManager, XmlElement element,
            BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
            : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
        {
            // Rejects ".", ".." and any name holding '/', '\\' or ':', so the folder stays
            // directly under destination. A null name passes through unchecked.
            name = checkSimpleName(element.GetAttribute(ATTRIBUTE_NAME));
            // Macros are expanded here and again in expandDestination, so a destination that is
            // already expanded has to survive a second expansion unchanged.
            destination = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_DESTINATION));
            string atr = element.GetAttribute(ATTRIBUTE_MERGE);
            // Only "yes" in any letter case turns merge on. Any other value, or an empty
            // attribute, leaves it off.
            merge = atr != null ? atr.Equals(MERGE_TRUE, StringComparison.OrdinalIgnoreCase) : false;
        }

        public override void collectRequiredInstallElements(BundleManager bundleManager, ArrayList requiredElements)
        {
            // Only merging folders are reported as required, so a merge keeps the folder itself.
            // The children are always asked afterwards.
            if (merge)
            {
                requiredElements.Add(this);
            }
            base.collectRequiredInstallElements(bundleManager, requiredElements);
        }

        public override bool Equals(object that)
        {
            bool result;
            if (that is FolderElement)
            {
                FolderElement element = (FolderElement)that;
                // Two folders are equal only when both name and destination match. The hash uses
                // name alone, which is consistent because equal folders always share a name.
                result = element.name.Equals(name) && element.destination.Equals(destination);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <exception cref="Exception"/>
        public override void expandDestination(BundleManager bundleManager)
        {
            destination = bundleManager.expandMacros(destination);
            base.expandDestination(bundleManager);
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        /// <exception cref="Exception"/>
        public override void listInstall(BundleManager bundleManager, java.util.Vector list)
        {
            list.addElement("Folder: Name=" + name + ", Destination=" + destination);
            base.listInstall(bundleManager, list);
        }

        /// <exception cref="Exception"/>
        public override void postUninstall(BundleManager bundleManager, ArrayList excludeElements)
        {
            base.postUninstall(bundleManager, excludeElements);
            // Contains compares with Equals, so the list need not be sorted. A false result means
            // that this folder is not excluded.
            if (!excludeElements.Contains(this))
            {
                java.util.Vector errors = new java.util.Vector();
                java.util.Vector dirs = new java.util.Vector();
                // The enumeration walks the errors vector, which was just created and is empty, so
                // the loop body never runs here.
                java.util.Enumeration enumerator = errors.elements();
                while (enumerator.hasMoreElements())
                {
                    string dir = (string)enumerator.nextElement();
                    java.io.File dirFile = new java.io.File(dir);
                    dirFile.delete();
                }

                // The folder directory is deleted only when installedByInstaller is false.
                // java.io.File.delete does not remove a directory that still has entries.
                if (!installedByInstaller)
                {
                    java.io.File destFile = new java.io.File(destination + java.io.File.separator + name);
                    destFile.delete();
                }
            }
        }

        /// <exception cref="Exception"/>
        public override void preInstall(BundleManager bundleManager)
        {
            java.io.File dirFile = new java.io.File(destination + java.io.File.separator + name);
            if (!dirFile.exists())
            {
                // A folder that did not exist before this install is marked as not installed by
                // the installer, so a later uninstall may remove it.
                installedByInstaller = false;
            }
            // exists() is checked again here, so a folder that is already present is reused, not
            // recreated. mkdirs also creates any missing parent directories.
            if (!dirFile.exists() && !dirFile.mkdirs())
            {
                throw new java.lang.Exception("Could not create directory " + dirFile + ".");
            }
            base.preInstall(bundleManager);
        }

        /// <exception cref="Exception"/>
        public override void setInstalledByInstallerValue(bool byInstaller)
        {
            installedByInstaller = byInstaller;
            base.setInstalledByInstallerValue(byInstaller);
        }

        /// <exception cref="Exception"/>
        public override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
        {
            bool result = true;
            java.io.File dirFile = new java.io.File(destination + java.io.File.separator + name);
            // The children are verified only when the directory exists. Otherwise a single
            // missing-directory problem is logged in place of one per child.
            if (dirFile.exists())
            {
                result = base.verifyInstall(bundleManager, problemLog);
            }
            else
            {
                problemLog.addElement("Directory " + dirFile + " does not exist.");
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
                throw new java.lang.Exception("Invalid folder name " + value + ".");
            }
            return value;
        }

        /// <summary>
        /// Returns true when the path holds no regular file at any depth. A missing path, a
        /// non-directory, an empty directory and an unreadable listing all return true.
        /// </summary>
        private bool canDeleteDirectory(string directoryPath)
        {
            FolderElement element = this;
            java.io.File dir = new java.io.File(directoryPath);
            bool result;
            if (dir.exists() && dir.isDirectory())
            {
                string[] files = dir.list();
                if (files == null || files.Length == 0)
                {
                    result = true;
                    return result;
                }
                int i;
                for (i = 0; i < files.Length; i++)
                {
                    java.io.File file = new java.io.File(dir, files[i]);
                    if (file.isFile())
                    {
                        result = false;
                        return result;
                    }
                }
                // The first loop already returned on any file, so this second loop only recurses
                // into subdirectories. Its isFile check never fires.
                for (i = 0; i < files.Length; i++)
                {
                    java.io.File file = new java.io.File(dir, files[i]);
                    if (file.isFile())
                    {
                        result = false;
                        return result;
                    }
                    if (!element.canDeleteDirectory(file.getAbsolutePath()))
                    {
                        result = false;
                        return result;
                    }
                }
            }
            result = true;
            return result;
        }
    }
}
