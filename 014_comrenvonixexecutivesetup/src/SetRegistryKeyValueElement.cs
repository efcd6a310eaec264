/*
 * Bundle element that writes one named value under a registry subkey, configured from the
 * attributes of an XML element. The constructor reads the root key, subkey, name, type and value
 * attributes, and passes the value through the bundle manager's macro expansion. postInstall
 * converts the text with createObjectForValue and stores it in a subkey that must already exist.
 * postUninstall deletes the value unless this element is excluded or is flagged
 * installedByInstaller. verifyInstall reads the value back and compares it with the same
 * conversion.
 */
using System;
using System.Collections;
using System.Xml;
using com.ms.wfc.app;

namespace com.renvonix.executive.setup
{
    [Serializable]
    public class SetRegistryKeyValueElement : BundleElement
    {
        public const string ATTRIBUTE_ROOT_KEY = "rootKey";
        public const string ATTRIBUTE_SUB_KEY = "subKey";
        public const string ATTRIBUTE_NAME = "name";
        public const string ATTRIBUTE_TYPE = "type";
        public const string ATTRIBUTE_VALUE = "value";

        public const string TYPE_STRING = "string";
        public const string TYPE_DECIMAL = "decimal";
        public const string TYPE_HEX = "hex";

        private const long serialVersionUID = 1;

        public readonly string rootKeyName;
        public readonly string subKeyName;
        public readonly string name;
        public readonly string type;
        public readonly string value;

        public SetRegistryKeyValueElement(BundleManager bundleManager, XmlElement element, BundleElement
            parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
            : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
        {
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so these
            // four fields are never null and the Equals calls on them below cannot fail on null.
            rootKeyName = element.GetAttribute(ATTRIBUTE_ROOT_KEY);
            subKeyName = element.GetAttribute(ATTRIBUTE_SUB_KEY);
            name = element.GetAttribute(ATTRIBUTE_NAME);
            type = element.GetAttribute(ATTRIBUTE_TYPE);
            // Expand macros and don't replace with backslashes
            value = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_VALUE));
        }

        /// <summary>
        /// Identity is root key, subkey and name only, so type and value are ignored;
        /// ArrayList.Contains in postUninstall depends on this method to find the element in
        /// excludeElements.
        /// </summary>
        public override bool Equals(object that)
        {
            SetRegistryKeyValueElement thatElement;
            return (that is SetRegistryKeyValueElement)
                && (thatElement = (SetRegistryKeyValueElement)that).rootKeyName.Equals(rootKeyName)
                && thatElement.subKeyName.Equals(subKeyName)
                && thatElement.name.Equals(name);
        }

        /// <summary>
        /// Hashing on name alone stays consistent with Equals, because elements that compare equal
        /// always share the same name.
        /// </summary>
        public override int GetHashCode()
        {
            return this.name.GetHashCode();
        }

        public override void listInstall(BundleManager bundleManager, java.util.Vector list)
        {
            list.addElement("Registry Key Value: Root Key=" + rootKeyName + ", Subkey=" + subKeyName + ", Name=" + name + ", Type=" + type + ", Value=" + value);
        }

        public override void postInstall(BundleManager bundleManager)
        {
            SetRegistryKeyValueElement thizz = this;

            // A missing subkey is not created here: the lookup gives null and the install fails
            // with an exception before anything is written.
            RegistryKey key = getRootKey(rootKeyName).getSubKey(subKeyName,
                false);
            if (key == null)
                throw new java.lang.Exception("Parent key does not exist");

            object o = thizz.createObjectForValue();

            key.setValue(name, o);
            // The base postInstall runs only after the value has been written successfully.
            base.postInstall(bundleManager);
        }

        public override void postUninstall(BundleManager bundleManager, ArrayList
            excludeElements)
        {
            // do not uninstall if excluded
            if (excludeElements.Contains(this))
                return;

            // get key
            RegistryKey key = getRootKey(rootKeyName).getSubKey(subKeyName,
                false);
            // The value is removed only if the subkey still exists and the element is not flagged
            // installedByInstaller; the base postUninstall runs in either case.
            if (key != null && !installedByInstaller)
            {
                key.deleteValue(name);
            }

            base.postUninstall(bundleManager, excludeElements);
        }

        public override void setInstalledByInstallerValue(bool byInstaller)
        {
            installedByInstaller = byInstaller;
        }

        public override bool verifyInstall(BundleManager bundleManager, java.util.Vector
            problemLog)
        {
            SetRegistryKeyValueElement thizz = this;
            bool verified = base.verifyInstall(bundleManager, problemLog);

            RegistryKey key = getRootKey(rootKeyName).getSubKey(subKeyName,
                true);
            if (key == null)
            {
                problemLog.addElement("Registry key " + subKeyName + " not found.");
                verified = false;
            }

            // The value is compared only when both the base verification and the subkey lookup
            // succeeded; a base failure alone also skips this check.
            if (verified)
            {
                object data = key.getValue(name);
                if (data == null)
                {
                    problemLog.addElement("Registry key value " + key + ':' +
                        name + " not found.");
                    verified = false;
                }
                else
                {
                    object o = thizz.createObjectForValue();
                    // Equals compares the stored data with a fresh conversion, so for example a
                    // hex value "ff" read back as 255 passes, while a stored string "255" does not
                    // equal the Integer 255.
                    if (!data.Equals(o))
                    {
                        problemLog.addElement("Registry key value " + key + ':' +
                            name + " is set to " + data + ", should be " + o + '.');
                        verified = false;
                    }
                }
            }

            return verified;
        }

        /// <summary>
        /// The type is matched case-insensitively, so "HEX" and "hex" behave the same. For string,
        /// each '|' becomes a double quote, so a|b| becomes a"b". For decimal, "255" gives 255, and
        /// for hex, "ff" also gives 255. Text that does not parse in the chosen base throws from
        /// Integer.valueOf, and any other type, including an empty one, throws.
        /// </summary>
        private object createObjectForValue()
        {
            if (type.Equals(TYPE_STRING, StringComparison.OrdinalIgnoreCase))
            {
                return (value == null) ? value : value.Replace('|', '"');
            }
            else if (type.Equals(TYPE_DECIMAL, StringComparison.OrdinalIgnoreCase))
            {
                return java.lang.Integer.valueOf(value);
            }
            else if (type.Equals(TYPE_HEX, StringComparison.OrdinalIgnoreCase))
            {
                return java.lang.Integer.valueOf(value, 16);
            }
            else
            {
                throw new java.lang.Exception("Unsuported registry value type: " + type);
            }
        }
    }
}
