using System;
namespace com.renvonix.executive.setup
{
	
	[Serializable]
	public class ResourceFileElement:BundleElement
	{
		/// <summary>Class/instance constructor.</summary>
		public ResourceFileElement(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller) : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			name = element.GetAttribute(ATTRIBUTE_NAME);
			System.String s = element.GetAttribute(ATTRIBUTE_DESTINATION);
			destination = bundleManager.expandMacros(s);
			// Convert.ToInt64 returns 0 for a null string but throws on an empty or non-numeric
			// size attribute, so a bad size stops construction.
			size = System.Convert.ToInt64(element.GetAttribute(ATTRIBUTE_SIZE));
			version = (System.String) (System.Object) element.GetAttribute(ATTRIBUTE_VERSION);
			localeCode = (System.String) (System.Object) element.GetAttribute(ATTRIBUTE_LOCALE_CODE);
			System.String x = (System.String) (System.Object) element.GetAttribute(ATTRIBUTE_LOCALE_ID);
			localeID = x != null && x.Length != 0?System.Convert.ToInt64(x):0;
			// The map key is the lower-cased name, so entries differing only in case replace one
			// another and the last one constructed wins.
			componentDeliveryMap.put(name.ToLower(), this);
		}
		public  override System.Boolean Equals(System.Object that)
		{
			if (!(that is ResourceFileElement))
				return false;
			ResourceFileElement rfe = (ResourceFileElement) that;
			// Equality needs both name and destination to match, while GetHashCode uses only name.
			// Equal elements still share a hash code.
			return rfe.name.Equals(this.name) && rfe.destination.Equals(this.destination);
		}
		/// <summary>Expands all macros within the destination attribute.</summary>
		public  override void  expandDestination(BundleManager bundleManager)
		{
			// The destination was already expanded in the constructor. Expanding it again here
			// picks up macro values that were set later.
			destination = bundleManager.expandMacros(destination);
			base.expandDestination(bundleManager);
		}
		/// <summary>Returns a hashcode based upon the name.</summary>
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		/// <summary>Specifies what will be listed during -details and -quiet runs. This method is only used
		/// for installation lists.</summary>
		public  override void  listInstall(BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement(new System.Text.StringBuilder().Append("ResourceFile: Name=").Append(name).Append(", Destination=").Append(destination).Append(", File version=").Append(version != null ? version : "<none>").Append(", Locale code=").Append(localeCode).Append(", Locale ID=").Append(localeID != 0 ? System.Convert.ToInt64(localeID).ToString() : "<none>").ToString());
		}
		/// <summary>Creates the OutputStream that will be written to during installation (via
		/// CCUtilities.copyStream). This method is only used for installation lists.</summary>
		public  override java.io.OutputStream openOutputStream(BundleManager bundleManager, System.String fileName)
		{
			java.io.File resourceNameFile = new java.io.File(destination, name);
			// The destination directory is created before the stream opens, and the expected size
			// is passed with it.
			getDirectory(resourceNameFile, true);
			return openOutputStream(resourceNameFile, size);
		}
		/// <summary>Marks the file as not installed by the installer if it does not exist yet.</summary>
		public override void preInstall(BundleManager bundleManager)
		{
			// A file that is absent before installation is marked as not placed by the installer,
			// which lets uninstall delete it later.
			if (!new java.io.File(destination, name).exists())
				installedByInstaller = false;
		}
		/// <summary>Sets whether the file was installed by the installer.</summary>
		public override void setInstalledByInstallerValue(bool byInstaller)
		{
			installedByInstaller = byInstaller;
		}
		public override void  preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			if (excludeElements.IndexOf(this) != - 1)
				return ;
		}
		/// <summary>Uninstalls the file if it exists. If installedByInstaller is true, leave
		/// the file in place. Called from Install.uninstall()</summary>
		public override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			// Elements listed in excludeElements are left untouched. Matching goes through Equals,
			// so any element with the same name and destination also counts.
			if (excludeElements.IndexOf(this) != - 1)
				return ;
			java.io.File resourceFileFile = new java.io.File(destination, name);
			if (resourceFileFile.exists())
			{
				com.ms.wfc.io.File.setAttributes(resourceFileFile.getAbsolutePath(), 0);
				// Attributes are reset to 0 before the delete check, so a file kept because the
				// installer placed it also loses read-only and other attribute flags.
				if (!installedByInstaller)
					resourceFileFile.delete();
			}
		}
		/// <summary>Verifies that the file described exists without checking the size as well.</summary>
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool verified = base.verifyInstall(bundleManager, problemLog);
			java.io.File resourceFileFile = new java.io.File(destination, name);
			// Only existence is checked here. The size is not compared.
			if (!resourceFileFile.exists())
			{
				problemLog.addElement("File " + resourceFileFile + " not found.");
				verified = false;
			}
			return verified;
		}
		
		private class CorruptResourceStreamException:java.lang.RuntimeException
		{
			/// <summary>Class/instance constructor.</summary>
			public CorruptResourceStreamException() : base("Corrupt resource stream")
			{
			}
		}
		public const System.String ATTRIBUTE_NAME = "name";
		public const System.String ATTRIBUTE_DESTINATION = "destination";
		public const System.String ATTRIBUTE_SIZE = "size";
		public const System.String ATTRIBUTE_VERSION = "version";
		public const System.String ATTRIBUTE_LOCALE_CODE = "localeCode";
		public const System.String ATTRIBUTE_LOCALE_ID = "localeID";
		private const long serialVersionUID = 1L;
		public readonly System.String name;
		public System.String destination;
		public readonly long size;
		public readonly System.String version;
		public readonly System.String localeCode;
		public readonly long localeID;
	}
}
