/*
 * Models one ordinary file of an install bundle, filled from an XML element's name, destination,
 * size and optional installName. The file lives at destination joined with installName, or with
 * name when installName is empty. openOutputStream, preInstall, uninstall and verifyInstall all
 * use that path. preInstall clears installedByInstaller when the file is missing, and uninstall
 * deletes the file only while that flag is false.
 */
namespace com.renvonix.executive.setup
{
	using System;
	
	[Serializable]
	public class FileElement:BundleElement
	{
		public const string ATTRIBUTE_NAME = "name";
		public const string ATTRIBUTE_DESTINATION = "destination";
		public const string ATTRIBUTE_SIZE = "size";
		public const string ATTRIBUTE_INSTALL_NAME = "installName";

		private const long serialVersionUID = 1L;

		public readonly System.String name;
		public System.String destination;
		public readonly long size;
		public readonly System.String installName;

		
		/// <summary>
		/// Size must parse as a number. The delivery map is keyed by the lower-cased bundle name,
		/// not by installName.
		/// </summary>
		public FileElement(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller):base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			this.name = element.GetAttribute(ATTRIBUTE_NAME);
			this.destination = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_DESTINATION));
			this.size = System.Int64.Parse(element.GetAttribute(ATTRIBUTE_SIZE));
			this.installName = element.GetAttribute(ATTRIBUTE_INSTALL_NAME);
			componentDeliveryMap.put(name.ToLower(), this);
			
			return ;
		}
		
		
		/// <summary>
		/// Equality compares only name and destination, ignoring installName and size; GetHashCode
		/// hashes name alone.
		/// </summary>
		public  override bool Equals(System.Object that)
		{
			if (that is FileElement)
			{
				FileElement elem = (FileElement) that;
				if (elem.name.Equals(name) && elem.destination.Equals(destination))
					return true;
			}
			return false;
		}
		
		public  override void  expandDestination(BundleManager bundleManager)
		{
			destination = bundleManager.expandMacros(destination);
			
			return ;
		}
		
		
		public  override int GetHashCode()
		{
			return com.ms.vjsharp.lang.StringImpl.hashCode(name);
		}
		
		public  override void  listInstall(BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("File: Name=" + name + ", Destination=" + destination + ", size=" + size + ", installedByInstaller=" + (installedByInstaller ? "true" : "false"));
			
			return ;
		}
		
		/// <summary>
		/// The file's name on disk: installName when the bundle gives one, otherwise name.
		/// </summary>
		private System.String installedFileName()
		{
			return !System.String.IsNullOrEmpty(installName)?installName:name;
		}
		
		public  override java.io.OutputStream openOutputStream(BundleManager bundleManager, System.String fileName)
		{
			// The fileName argument serves only the renvonix.exe test below; the target path comes
			// from this element's fields.
			java.io.File dest = new java.io.File(destination, installedFileName());
			
			try
			{
				// When renvonix.exe (in any case) already exists and setup is not patching from
				// CD, null is returned and nothing is written. If the check throws, the file is
				// written as usual.
				if (System.String.Equals(fileName, "renvonix.exe", System.StringComparison.OrdinalIgnoreCase) && dest.exists() && !(bundleManager.setup.isPatchingFromCD()))
				{
					return null;
				}
			}
			catch (System.Exception)
			{
			}
			
			getDirectory(dest, true);
			java.io.OutputStream fileStream = openOutputStream(dest, size);
			
			return fileStream;
		}
		
		public  override void  preInstall(BundleManager bundleManager)
		{
			// When nothing is at the target yet, installedByInstaller becomes false and uninstall
			// may later delete the file; an existing file keeps the given flag.
			java.io.File f = new java.io.File(destination + java.io.File.separator + installedFileName());
			
			if (!f.exists())
			{
				installedByInstaller = false;
			}
			
			return ;
		}
		
		public override void  setInstalledByInstallerValue(bool byInstaller)
		{
			installedByInstaller = byInstaller;
			
			return ;
		}
		
		public  override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			base.uninstall(bundleManager, excludeElements);
			
			// An element listed in excludeElements keeps its file, although base.uninstall has
			// already run for it.
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			
			java.io.File file = new java.io.File(destination + java.io.File.separator + installedFileName());
			if (file.exists())
			{
				// Attributes are cleared even on a file that stays because installedByInstaller is
				// true.
				com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
				
				if (!installedByInstaller)
				{
					file.delete();
				}
			}
			
			return ;
		}
		
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool success = base.verifyInstall(bundleManager, problemLog);

			java.io.File dest = new java.io.File(destination + java.io.File.separator + installedFileName());

			if (!dest.exists())
			{
				problemLog.addElement("File " + dest + " not found.");
				success = false;
			}
			return success;
		}
	}
}
