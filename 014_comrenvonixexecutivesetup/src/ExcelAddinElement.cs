/*
 * Models one Excel add-in file of an install bundle, filled from an XML element's name,
 * destination and size attributes. Install writes the file at destination plus name through
 * openOutputStream. preInstall clears installedByInstaller when that file isn't on disk yet.
 * Removal takes two steps: preUninstall runs the unregister helper beside the add-in, then
 * uninstall deletes the file unless installedByInstaller is set and removes the Excel OPEN
 * registry values that load it.
 */
namespace com.renvonix.executive.setup
{
	
	using System;
	
	[System.Serializable]
	public partial class ExcelAddinElement:BundleElement
	{
		public const string ATTRIBUTE_NAME = "name";
		public const string ATTRIBUTE_DESTINATION = "destination";
		public const string ATTRIBUTE_SIZE = "size";

		private const long serialVersionUID = 1L;

		public readonly System.String name;
		public System.String destination;
		public readonly long size;
		public const System.String OFFICE_KEY = "Software\\Microsoft\\Office\\";
		public const System.String UNREGISTER_EXE_FILE_NAME = "UnregisterExcelAddin.exe";

		
		/// <summary>
		/// Int64.Parse throws when the size attribute is missing or not a number. The element goes
		/// into componentDeliveryMap under its lower-cased name, so a later element whose name
		/// differs only in case replaces it there.
		/// </summary>
		public ExcelAddinElement(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller):base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			this.name = element.GetAttribute(ATTRIBUTE_NAME);
			this.destination = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_DESTINATION));
			this.size = System.Int64.Parse(element.GetAttribute(ATTRIBUTE_SIZE));
			componentDeliveryMap.put(name.ToLower(), this);
			
			return ;
		}
		
		
		/// <summary>
		/// Equality needs name and destination to match exactly, case included; GetHashCode uses
		/// name alone, so equal elements always share a hash.
		/// </summary>
		public  override bool Equals(System.Object that)
		{
			if (that is ExcelAddinElement)
			{
				ExcelAddinElement elem = (ExcelAddinElement) that;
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
			list.addElement("File: Name=" + name + ", Destination=" + destination);
			
			return ;
		}
		
		public  override java.io.OutputStream openOutputStream(BundleManager bundleManager, System.String fileName)
		{
			java.io.File dest = new java.io.File(destination + java.io.File.separator + name);
			getDirectory(dest, true);
			java.io.OutputStream fileStream = openOutputStream(dest, size);
			
			return fileStream;
		}
		
		/// <summary>
		/// When nothing is at the target yet, installedByInstaller becomes false, which lets
		/// uninstall delete the file later; an existing file keeps the flag as given.
		/// </summary>
		public  override void  preInstall(BundleManager bundleManager)
		{
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			
			if (!f.exists())
			{
				installedByInstaller = false;
			}
			
			return ;
		}
		
		public override void  preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			unregisterExcelAddin();
			
			return ;
		}
		
		public  override void  setInstalledByInstallerValue(bool byInstaller)
		{
			installedByInstaller = byInstaller;
			
			return ;
		}
		
		public  override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			// The base class runs even for excluded elements; only the file and registry steps
			// below are skipped for an element in excludeElements.
			base.uninstall(bundleManager, excludeElements);
			
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			
			System.String fileName;
			// This avoids a doubled separator: destination "D:\Addins\" with name "a.xla" gives
			// "D:\Addins\a.xla", the same path as destination "D:\Addins".
			if (destination.EndsWith(java.io.File.separator))
				fileName = destination + name;
			else
				fileName = destination + java.io.File.separator + name;
			
			java.io.File destf = new java.io.File(fileName);
			
			if (destf.exists())
			{
				// Clearing the attributes first keeps a read-only flag from blocking the delete; a
				// file with installedByInstaller set is left on disk with its attributes cleared.
				com.ms.wfc.io.File.setAttributes(destf.getAbsolutePath(), 0);
				
				if (!installedByInstaller)
				{
					destf.delete();
				}
			}
			
			System.String absFilePath = destf.getAbsolutePath();
			
			// The OPEN values are removed even when the file is already gone, because the match
			// uses only the path string.
			deleteRegistryValue(com.ms.wfc.app.Registry.CURRENT_USER, OFFICE_KEY, "OPEN", absFilePath);
			
		}
		
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool success = base.verifyInstall(bundleManager, problemLog);
			java.io.File dest = new java.io.File(destination + java.io.File.separator + name);
			if (!dest.exists())
			{
				problemLog.addElement("File " + dest + " not found.");
				success = false;
			}
			return success;
		}
		
		/// <summary>
		/// Runs UnregisterExcelAddin.exe, which lies beside the add-in, on the add-in and waits for
		/// it; nothing happens when the helper is not there.
		/// </summary>
		private void  unregisterExcelAddin()
		{
			java.io.File helper = new java.io.File(destination, UNREGISTER_EXE_FILE_NAME);
			if (!helper.exists())
				return ;
			com.ms.win32.STARTUPINFO startupInfo = new com.ms.win32.STARTUPINFO();
			com.ms.win32.PROCESS_INFORMATION processInfo = new com.ms.win32.PROCESS_INFORMATION();
			// Both paths are quoted so that spaces survive on the command line. 0x20 is the value
			// ExecutiveSwapper names NORMAL_PRIORITY_CLASS, and a wait of -1 has no time limit. If
			// CreateProcess fails, nothing is waited for.
			if (com.ms.win32.Kernel32.CreateProcess(null, "\"" + helper.getAbsolutePath() + "\" \"" + new java.io.File(destination, name).getAbsolutePath() + "\"", null, null, false, 0x20, 0, null, startupInfo, processInfo))
				com.ms.win32.Kernel32.WaitForSingleObject(processInfo.hProcess, - 1);
		}
		
		/// <summary>
		/// Deletes, under the Excel\Options key of every Office version below officeKey, the values
		/// named valuePrefix... (OPEN, OPEN1, ...) that load the file at filePath.
		/// </summary>
		private void  deleteRegistryValue(com.ms.wfc.app.RegistryKey rootKey, System.String officeKey, System.String valuePrefix, System.String filePath)
		{
			com.ms.wfc.app.RegistryKey office = rootKey.getSubKey(officeKey, true);
			if (office == null)
				return ;
			System.String[] versions = office.getSubKeyNames();
			for (int i = 0; i < versions.Length; i++)
			{
				// Each subkey name under officeKey is taken as a version: "12.0" gives
				// Software\Microsoft\Office\12.0\Excel\Options. Versions without that key are
				// skipped.
				com.ms.wfc.app.RegistryKey options = rootKey.getSubKey(officeKey + versions[i] + "\\Excel\\Options", false);
				if (options == null)
					continue;
				System.String[] names = options.getValueNames();
				for (int j = 0; j < names.Length; j++)
				{
					System.Object value = options.getValue(names[j]);
					// Names are upper-cased before the prefix test, so valuePrefix must be upper
					// case; OPEN, open2 and OPEN10 all match "OPEN". The value is compared after
					// trimming surrounding quotes and ignoring case, so "\"D:\ADDINS\A.XLA\""
					// matches D:\Addins\a.xla.
					if (names[j].ToUpper().StartsWith(valuePrefix) && value is System.String && ((System.String) value).Trim('"').Equals(filePath, System.StringComparison.OrdinalIgnoreCase))
						options.deleteValue(names[j]);
				}
				options.close();
			}
			office.close();
		}
	}
}
