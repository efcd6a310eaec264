using System;
using java;

namespace com.renvonix.executive.setup
{
	
	/// <summary>
	/// Bundle element that appends a text fragment to one registry value on install, cuts it out
	/// again on uninstall, and checks that the value still contains it.
	/// </summary>
	[System.Serializable]
	public class UpdateRegistryKeyValueElement:BundleElement
	{
		/// <summary> Name of the attribute which is the name to the registry root key.</summary>
		public const System.String ATTRIBUTE_ROOT_KEY = "rootKey";
		
		/// <summary> Name of the attribute which is the name to the registry subkey.</summary>
		public const System.String ATTRIBUTE_SUB_KEY = "subKey";
		
		/// <summary> Name of the attribute which is the name of the registry value.</summary>
		public const System.String ATTRIBUTE_NAME = "name";
		
		/// <summary> Name of the attribute which the type of the registry value.</summary>
		public const System.String ATTRIBUTE_TYPE = "type";
		
		/// <summary> Name of the attribute which the value to be set in the given key/value.</summary>
		public const System.String ATTRIBUTE_VALUE = "value";
		
		/// <summary> Constant which refers to a registry value of type "string".</summary>
		public const System.String TYPE_STRING = "string";
		
		/// <summary> Constant which refers to a registry value of type "decimal".</summary>
		public const System.String TYPE_DECIMAL = "decimal";
		
		/// <summary> Constant which refers to a registry value of type "hex".</summary>
		public const System.String TYPE_HEX = "hex";
		
		/// <summary>
		/// Not referenced here; fragments are appended and removed exactly as given, so any
		/// separator must be part of the value attribute itself.
		/// </summary>
		public const System.String SEPARATOR = ";";
		
		private const long serialVersionUID = 1L;
		
		public readonly System.String rootKeyName;
		public readonly System.String subKeyName;
		public readonly System.String name;
		public readonly System.String type;
		public readonly System.String value;
		
		/// <summary>
		/// Only the value attribute has macros expanded; key names, value name and type are used
		/// exactly as written, and a missing attribute reads as an empty string.
		/// </summary>
		public UpdateRegistryKeyValueElement(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller):base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			rootKeyName = element.GetAttribute(ATTRIBUTE_ROOT_KEY);
			subKeyName = element.GetAttribute(ATTRIBUTE_SUB_KEY);
			name = element.GetAttribute(ATTRIBUTE_NAME);
			type = element.GetAttribute(ATTRIBUTE_TYPE);
			value = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_VALUE));
		}
		
		/// <summary>
		/// Identity is root key, subkey and value name only; two elements writing different
		/// fragments into the same value compare equal.
		/// </summary>
		public  override bool Equals(System.Object that)
		{
			bool x;
			if (!(that is UpdateRegistryKeyValueElement))
			{
				x = false;
			}
			else
			{
				UpdateRegistryKeyValueElement s = (UpdateRegistryKeyValueElement) that;
				int y;
				if (!String.Equals(s.rootKeyName, rootKeyName) || !String.Equals(s.subKeyName, subKeyName) || !String.Equals(s.name, name))
				{
					y = 0;
				}
				else
				{
					y = 1;
				}
				x = y != 0;
			}
			return x;
		}
		
		/// <summary>
		/// Hashes the name alone, which stays consistent with Equals because equal elements always
		/// share a name.
		/// </summary>
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		
		public  override void  listInstall(BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("Registry Key Value: Root Key=" + rootKeyName + ", Subkey=" + subKeyName + ", Name=" + name + ", Type=" + type + ", Value=" + value);
		}
		
		public  override void  postInstall(BundleManager bundleManager)
		{
			UpdateRegistryKeyValueElement _this = this;
			// The subkey is opened but never created, so the parent key must already exist before
			// install.
			com.ms.wfc.app.RegistryKey s = getRootKey(rootKeyName).getSubKey(subKeyName, false);
			if (s == null)
			{
				throw new java.lang.Exception("Parent key does not exist");
			}
			System.String x = (System.String) s.getValue(name);
			// Built before the containment check, so an unsupported type throws even when nothing
			// would be written.
			System.Object y = _this.createObjectForValue(x);
			// Writing only when the fragment is absent keeps a repeated install from appending it
			// twice.
			if (x == null || x.IndexOf(value, StringComparison.Ordinal) == - 1)
			{
				s.setValue(name, y);
			}
			base.postInstall(bundleManager);
		}
		
		public  override void  postUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			// Returns before the base uninstall step too, so excluded elements skip both the
			// registry edit and the base work.
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			com.ms.wfc.app.RegistryKey s = getRootKey(rootKeyName).getSubKey(subKeyName, false);
			if (s != null && s.getValue(name) != null)
			{
				System.String x = (System.String) s.getValue(name);
				System.String y = value;
				// A fragment no longer present leaves the value alone and also skips the base
				// uninstall step.
				if (x.IndexOf(y, StringComparison.Ordinal) == - 1)
				{
					return ;
				}
				int value_ = x.IndexOf(y, StringComparison.Ordinal);
				int z = value_ + y.Length;
				// The fragment is the whole value, so null is written rather than an empty string.
				if (y.Length == x.Length)
				{
					s.setValue(name, null);
					base.postUninstall(bundleManager, excludeElements);
					return ;
				}
				// Removes only the first occurrence: for "a;b;" minus "b;", value_ is 2 and z is
				// 4, leaving "a;".
				System.String ba = x.Substring(0, value_);
				// When the fragment ends the string, z equals the length and there is no tail to
				// keep.
				if (z < x.Length)
				{
					ba = ba + x.Substring(z);
				}
				s.setValue(name, ba);
			}
			base.postUninstall(bundleManager, excludeElements);
		}
		
		public  override void  setInstalledByInstallerValue(bool byInstaller)
		{
			installedByInstaller = byInstaller;
		}
		
		/// <summary> Verify that the value of the registry key/value enty is
		/// as it should be; log possible errors.
		/// </summary>
		/// <param name="bundleManager">The bundle manager.
		/// </param>
		/// <param name="problemLog">A <code>Vector</code> to which
		/// messages will be appended if errors arise during the verification.
		/// </param>
		/// <returns>
		/// true if the verification succeeded; false otherwise.
		/// </returns>
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool ret = base.verifyInstall(bundleManager, problemLog);
			// Any base verification problem is logged first; the value check runs only if that
			// passed and the key exists.
			com.ms.wfc.app.RegistryKey key = getRootKey(rootKeyName).getSubKey(subKeyName, true);
			if (key == null)
			{
				problemLog.addElement("Registry key " + subKeyName + " not found.");
				ret = false;
			}
			if (ret)
			{
				System.Object actualValue = key.getValue(name);
				if (actualValue == null)
				{
					problemLog.addElement("Registry key value " + key + ':' + name + " not found.");
					ret = false;
				}
				else if (((System.String) actualValue).IndexOf(value, StringComparison.Ordinal) == - 1)
				{
					problemLog.addElement("Registry key value " + key + ':' + name + " is set to " + actualValue + ", should contain " + value + ".");
					ret = false;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Only the string type is handled; decimal and hex are declared but always rejected here,
		/// matched without regard to case.
		/// </summary>
		private System.Object createObjectForValue(System.String currentValue)
		{
			System.Object s;
			if (type.Equals(TYPE_STRING, StringComparison.OrdinalIgnoreCase))
			{
				if (currentValue == null)
				{
					s = value;
				}
				else
				{
					// Plain concatenation, so the result is current value followed by the fragment
					// with nothing between.
					s = currentValue + value;
				}
			}
			else
			{
				throw new java.lang.Exception("Unsuported registry value type: " + type);
			}
			return s;
		}
	}
}
