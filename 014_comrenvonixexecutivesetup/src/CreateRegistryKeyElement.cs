/*
 * Describes a registry key read from an XML element's rootKey, parentKey and name attributes.
 * postInstall creates the key, postUninstall deletes it with its subtree, and verifyInstall
 * reports it if it is missing. The key path is name alone when parentKey is empty, otherwise
 * parentKey\name. Equals compares all three strings while GetHashCode uses only name, which stays
 * consistent because equal elements always share a name.
 */
#pragma warning disable 108

namespace com.renvonix.executive.setup
{
	using System;
	
	[Serializable]
	public class CreateRegistryKeyElement:BundleElement
	{
		public const System.String ATTRIBUTE_ROOT_KEY = "rootKey";
		public const System.String ATTRIBUTE_PARENT_KEY = "parentKey";
		public const System.String ATTRIBUTE_NAME = "name";
		public readonly System.String rootKeyName;
		public readonly System.String parentKey;
		public readonly System.String name;
		private const long serialVersionUID = 1L;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public CreateRegistryKeyElement(com.renvonix.executive.setup.BundleManager bundleManager, System.Xml.XmlElement element, com.renvonix.executive.setup.BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller) : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			// XmlElement.GetAttribute returns an empty string, not null, for a missing attribute.
			// These fields are therefore non-null, and an absent parentKey means the key sits
			// directly under the root key.
			rootKeyName = element.GetAttribute(ATTRIBUTE_ROOT_KEY);
			parentKey = element.GetAttribute(ATTRIBUTE_PARENT_KEY);
			name = element.GetAttribute(ATTRIBUTE_NAME);
		}
		
		public override bool Equals(System.Object that)
		{
			if (!(that is CreateRegistryKeyElement))
			{
				return false;
			}
			CreateRegistryKeyElement element = (CreateRegistryKeyElement) that;
			if (!element.rootKeyName.Equals(rootKeyName) || !element.parentKey.Equals(parentKey) || !element.name.Equals(name))
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void listInstall(com.renvonix.executive.setup.BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("Registry Key: Root Key=" + rootKeyName + ", Parent Key=" + parentKey + ", Name=" + name);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  postInstall(com.renvonix.executive.setup.BundleManager bundleManager)
		{
			// For example, parentKey "Software\A" and name "B" give "Software\A\B", while an empty
			// parentKey gives just "B". A null result from createSubKey is treated as failure and
			// raised as an exception.
			if (getRootKey(rootKeyName).createSubKey(parentKey == null || parentKey.Length <= 0?name:(parentKey + '\\' + name)) == null)
			{
				throw new java.lang.Exception("Create registry key failed on " + (parentKey == null || parentKey.Length <= 0?name:(parentKey + '\\' + name)));
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  postUninstall(com.renvonix.executive.setup.BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			// IndexOf matches through Equals, so any excluded element with the same root, parent
			// and name also stops removal here.
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			// Removal happens only when the key exists and was not already present before this
			// installer ran (installedByInstaller false). A missing parent key leaves nothing to
			// do.
			if (parentKey.Length > 0)
			{
				com.ms.wfc.app.RegistryKey key = getRootKey(rootKeyName).getSubKey(parentKey, false);
				if (key != null)
				{
					if (key.getSubKey(name) != null)
					{
						if (!installedByInstaller)
						{
							key.deleteSubKeyTree(name);
						}
					}
				}
			}
			else
			{
				com.ms.wfc.app.RegistryKey key = getRootKey(rootKeyName);
				if (key.getSubKey(name) != null)
				{
					if (!installedByInstaller)
					{
						key.deleteSubKeyTree(name);
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override bool verifyInstall(com.renvonix.executive.setup.BundleManager bundleManager, java.util.Vector problemLog)
		{
			// The base result is kept, so a problem already found there still makes the method
			// return false even when the key is present.
			bool ok = base.verifyInstall(bundleManager, problemLog);
			com.ms.wfc.app.RegistryKey key = getRootKey(rootKeyName).getSubKey((parentKey == null || parentKey.Length <= 0)?name:(((parentKey) + '\\') + name), true);
			if (key == null)
			{
				problemLog.addElement("Registry key " + ((parentKey == null || parentKey.Length <= 0)?name:(((parentKey) + '\\') + name)) + " not found.");
				ok = false;
			}
			return ok;
		}
	}
}
#pragma warning restore 108
