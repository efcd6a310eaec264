using System;
using System.Xml;

namespace com.renvonix.executive.setup
{
    /// <summary>
    /// Folder file element.
    /// A folder file element is a bundle element that will be installed as a file inside a bundle folder
    /// </summary>
    [Serializable]
    public class FolderFileElement : BundleElement
    {
        /// <summary>The file name (simple name of the folder file), such as "myfile.exe", with no path information.</summary>
        public const string ATTRIBUTE_NAME = "name";

        /// <summary>The size of the folder file to be installed, in bytes.</summary>
        public const string ATTRIBUTE_SIZE = "size";

        /// <summary>
        /// Indicates whether this file should be preserved if there is another file with the same name but a different size.
        /// </summary>
        public const string ATTRIBUTE_PRESERVE = "preserve";

        /// <summary>Value of the preserve attribute when true.</summary>
        public const string PRESERVE_TRUE = "yes";

        private const long serialVersionUID = 1L;
        private bool overrideInstalledByInstallerValue;

        /// <summary>The file name (simple name of the folder file), if the folder file is a file, such as "myfile.exe", with no path information.</summary>
        public readonly string name;

        /// <summary>The size of the folder file to be installed, in bytes.</summary>
        public readonly long size;

        /// <summary>
        /// Indicates whether this file should be preserved if there is another file with the same name but a different size.
        /// </summary>
        public readonly bool preserve;

        /// <exception cref="Exception"/>
        public FolderFileElement(BundleManager bundleManager, XmlElement element,
            BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
            : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
        {
            // Same simple-name rule as for folders: no ".", "..", '/', '\\' or ':', so the file
            // stays inside its parent folder.
            name = checkSimpleName(element.GetAttribute(ATTRIBUTE_NAME));
            // size must be a decimal long. A missing or malformed attribute makes parseLong throw,
            // and that aborts construction.
            size = java.lang.Long.parseLong(element.GetAttribute(ATTRIBUTE_SIZE));
            string atr = element.GetAttribute(ATTRIBUTE_PRESERVE);
            preserve = atr != null ? atr.Equals(PRESERVE_TRUE, StringComparison.OrdinalIgnoreCase) : false;
            overrideInstalledByInstallerValue = false;
            // The element is registered under its lower-cased name, so a later file in the bundle
            // with the same name, in any case, replaces it in the map.
            componentDeliveryMap.put(name.ToLower(), this);
        }

        /// <summary>
        /// This overload takes a Vector, so it does not override the ArrayList version that
        /// FolderElement overrides.
        /// </summary>
        public virtual void collectRequiredInstallElements(BundleManager bundleManager, java.util.Vector requiredElements)
        {
            if (preserve)
            {
                requiredElements.addElement(this);
            }
        }

        public override bool Equals(object that)
        {
            bool result;
            if (that is FolderFileElement)
            {
                FolderFileElement element = (FolderFileElement)that;
                // Equality uses only the file name, not the folder it sits in. Files with the same
                // name in different folders therefore compare equal.
                result = element.name.Equals(name);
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
            base.expandDestination(bundleManager);
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        /// <exception cref="Exception"/>
        public override void listInstall(BundleManager bundleManager, java.util.Vector list)
        {
            list.addElement("Folder File: Name=" + name + " installedbyinstaller: " + installedByInstaller);
        }

        /// <exception cref="Exception"/>
        public override java.io.OutputStream openOutputStream(BundleManager bundleManager, string fileName)
        {
            FolderFileElement element = this;
            java.io.File destFile = new java.io.File(element.getDestination() + java.io.File.separator + name);
            // The second argument to getDirectory is true, which presumably makes sure the parent
            // folder exists before the stream is opened.
            getDirectory(destFile, true);
            // The declared size is handed to the stream opener together with the target file.
            return openOutputStream(destFile, size);
        }

        /// <exception cref="Exception"/>
        public override void preInstall(BundleManager bundleManager)
        {
            FolderFileElement element = this;
            java.io.File destFile = new java.io.File(element.getDestination() + java.io.File.separator + name);
            // A file that did not exist before install is latched as not installed by the
            // installer. setInstalledByInstallerValue then cannot turn that back to true.
            if (!destFile.exists())
            {
                overrideInstalledByInstallerValue = true;
                installedByInstaller = false;
            }
        }

        /// <exception cref="Exception"/>
        public override void setInstalledByInstallerValue(bool byInstaller)
        {
            // Once preInstall has found the file missing, any later value passed in is ignored and
            // the flag stays false.
            if (overrideInstalledByInstallerValue)
            {
                installedByInstaller = false;
            }
            else
            {
                installedByInstaller = byInstaller;
            }
        }

        /// <exception cref="Exception"/>
        public override void uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
        {
            FolderFileElement element = this;
            // Exclusion here is found with a linear indexOf, which uses Equals and so matches by
            // name alone.
            if (excludeElements.IndexOf(this) != -1)
            {
                return;
            }
            java.io.File destFile = new java.io.File(element.getDestination() + java.io.File.separator + name);
            if (destFile.exists())
            {
                // Clearing the attributes first lets a read-only or hidden file be deleted or
                // opened.
                com.ms.wfc.io.File.setAttributes(destFile.getAbsolutePath(), 0);
                if (!installedByInstaller)
                {
                    destFile.delete();
                }
                else
                {
                    // A file the installer did not newly create is opened in TRUNCATE mode and
                    // closed, which leaves it in place with zero length.
                    com.ms.wfc.io.File deleteOnRebootFile = new com.ms.wfc.io.File(destFile.getAbsolutePath(), com.ms.wfc.io.FileMode.TRUNCATE);
                    deleteOnRebootFile.close();
                }
            }
        }

        /// <exception cref="Exception"/>
        public override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
        {
            FolderFileElement element = this;
            java.io.File destFile = new java.io.File(element.getDestination() + java.io.File.separator + name);
            bool result;
            if (destFile.exists())
            {
                result = true;
            }
            else
            {
                problemLog.addElement("Folder file " + destFile + " does not exist.");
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
                throw new java.lang.Exception("Invalid file name " + value + ".");
            }
            return value;
        }

        /// <exception cref="Exception"/>
        private string getDestination()
        {
            // This assumes the parent is always a FolderElement. Any other parent type makes the
            // cast throw InvalidCastException. The file lies in the folder itself, which is
            // destination\name as FolderElement makes it.
            FolderElement folder = (FolderElement)parent;
            return folder.destination + java.io.File.separator + folder.name;
        }
    }
}
