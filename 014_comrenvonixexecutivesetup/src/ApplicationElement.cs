/*
 * Models one installable program file in a setup bundle, built from an XML element, in two
 * variants. ApplicationElement copies its file to destination\name, runs it with expanded
 * arguments after install and skips the run when a registry value already compares higher.
 * ApplicationElementAppVersion copies a file, runs it without arguments and asks for a reboot, but
 * only when a target file's version is below a required version. In both classes preInstall
 * decides needToInstall and postInstall acts on it, so preInstall must run first. The uninstall
 * and verifyInstall methods both locate the file by joining destination and name.
 */
namespace com.renvonix.executive.setup
{
	
	using System;
	using System.Xml;
	using System.Collections;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.win32;
	
	[System.Serializable]
	public class ApplicationElement:BundleElement
	{
		/// <summary>
		/// Reads the element's attributes, expands macros in the destination and rewrites the
		/// arguments. It then registers this element in componentDeliveryMap under its lower-cased
		/// name, so a later element with the same name (any case) replaces it. The size attribute
		/// must parse as a long, or the constructor throws.
		/// </summary>
		public ApplicationElement(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller):base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			name = element.GetAttribute(ATTRIBUTE_NAME);
			string destinationAttribute = element.GetAttribute(ATTRIBUTE_DESTINATION);
			destination = bundleManager.expandMacros(destinationAttribute);
			size = java.lang.Long.parseLong(element.GetAttribute(ATTRIBUTE_SIZE));
			arguments = element.GetAttribute(ATTRIBUTE_ARGUMENTS);
			if (arguments != null)
				arguments = expandArguments(arguments);
			version = element.GetAttribute(ATTRIBUTE_VERSION);
			regKeyToCheck = element.GetAttribute(ATTRIBUTE_REG_KEY_TO_CHECK);
			regKeyStringToCheck = element.GetAttribute(ATTRIBUTE_KEY_STRING_TO_CHECK);
			regKeyValueToInstall = element.GetAttribute(ATTRIBUTE_REG_KEY_VALUE);
			//Need to map the names to BundleElements since this is needed for reverse map.
			componentDeliveryMap.put(name.ToLower(), this);
		}
		
		/// <summary>
		/// Two elements are equal only when both name and destination match exactly and
		/// case-sensitively; GetHashCode uses the name alone, so equal elements always hash alike.
		/// </summary>
		public  override bool Equals(System.Object that)
		{
			if (!(that is ApplicationElement))
				return false;
			ApplicationElement s = (ApplicationElement) that;
			return (s.name == name &&  s.destination == destination);
		}
		
		public  override void  expandDestination(BundleManager bundleManager)
		{
			destination = bundleManager.expandMacros(destination);
			base.expandDestination(bundleManager);
		}
		
		public  override int GetHashCode()
		{
			return System.Convert.ToInt32(name.GetHashCode());
		}
		
		public  override void listInstall(BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("Application: Name=" + name + ", Destination=" + destination + ", Version=" + ((version != null)?version:"<none>"));
		}
		
		/// <summary>
		/// The fileName argument is ignored: output always goes to destination\name, and the
		/// directory is created first.
		/// </summary>
		public  override java.io.OutputStream  openOutputStream(BundleManager bundleManager, System.String fileName)
		{
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			getDirectory(f, true);
			return openOutputStream(f, size);
		}
		
		/// <summary>
		/// Runs only when preInstall left needToInstall set, and blocks until the launched program
		/// exits.
		/// </summary>
		public  override void  postInstall(BundleManager bundleManager)
		{
			base.postInstall(bundleManager);
			if (needToInstall)
			{
				STARTUPINFO StartupInfo = new STARTUPINFO();
				PROCESS_INFORMATION PI = new PROCESS_INFORMATION();
				
				// The command line is the quoted full path followed by a space and the expanded
				// arguments.
				bool bres = Kernel32.CreateProcess(null, "\"" + destination + java.io.File.separator + name + "\" " + arguments, null, null, false, NORMAL_PRIORITY_CLASS, 0, null, StartupInfo, PI);
				if (!bres)
				{
					throw new java.lang.Exception(com.renvonix.executive.setup.SetupStrings.getLocalizedString("SETUP_FAILED_TO_INSTALL_APP", name));
				}
				// 0xffffffff is the Win32 INFINITE timeout, so there is no time limit on the child
				// process.
				Kernel32.WaitForSingleObject(PI.hProcess, unchecked((int) (0xffffffff)));
			}
		}
		
		/// <summary>
		/// Sets needToInstall to true by default and clears it only when the registry value under
		/// HKEY_LOCAL_MACHINE exists and sorts after regvalue. When the target file is missing,
		/// installedByInstaller is cleared so that uninstall may later delete it.
		/// </summary>
		public  override void  preInstall(BundleManager bundleManager)
		{
			// check if the file already exists
			java.io.File checkForFile = new java.io.File(destination + java.io.File.separator + name);
			if (!checkForFile.exists())
				installedByInstaller = false;
			needToInstall = true;
			com.ms.wfc.app.RegistryKey regKey = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey(regKeyToCheck, false);
			if (regKey != null)
			{
				string sStrRegVal = (string) regKey.getValue(regKeyStringToCheck, null);
				if (sStrRegVal != null)
				{
					// Comparison is ordinal, character by character, not numeric. With stored
					// "2.0" and regvalue "1.5" the result is positive, so the run is skipped. An
					// equal value still runs, and "10" sorts before "9".
					if (string.CompareOrdinal(sStrRegVal, regKeyValueToInstall) > 0)
					{
						needToInstall = false;
					}
				}
			}
		}
		
		public override void  preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			if (excludeElements.IndexOf(this) != -1)
			{
				// excluded from uninstall (another component is using this)
				return ;
			}
		}
		
		public  override void  setInstalledByInstallerValue(bool byInstaller)
		{
			this.installedByInstaller = byInstaller;
		}
		
		/// <summary>
		/// Excluded elements are left alone. Otherwise the file's attributes are reset so that a
		/// read-only file can be removed, and the file is deleted only when installedByInstaller is
		/// false.
		/// </summary>
		public override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			if (excludeElements.IndexOf(this) != -1)
			{
				// excluded from uninstall (another component is using this)
				return ;
			}
			else
			{
				com.ms.wfc.io.File.setAttributes(f.getAbsolutePath(), 0);
				if (f.exists() && !installedByInstaller)
				{
					f.delete();
				}
			}
		}
		
		/// <summary>
		/// The version check runs only when the base check passed and the file exists, and it needs
		/// an exact string match with the version that Registrar reports.
		/// </summary>
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool retVal = base.verifyInstall(bundleManager, problemLog);
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			if (!f.exists())
			{
				problemLog.addElement("File " + f + " not found.");
				retVal = false;
			}
			
			if (retVal && version != null && version.Length > 0)
			{
				string fileVersion = Registrar.getFileVersion(f.getAbsolutePath());
				if (!version.Equals(fileVersion))
				{
					problemLog.addElement("File " + f + " has wrong version.  " + "Required version: " + version + " File Version: " + fileVersion + '.');
					retVal = false;
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Replaces each $DoubleQuote$ token with a literal double quote. For /p
		/// $DoubleQuote$C:\x$DoubleQuote$, the first pass appends '/p "' and consumes 16
		/// characters. The second appends 'C:\x"' and brings idx to 33, which equals the input
		/// length, so '/p "C:\x"' is returned.
		/// </summary>
		private System.String expandArguments(System.String arguments)
		{
			string escapedArgs = "";
			System.String args = String.Copy(arguments);
			int idx = 0;
			while (true)
			{
				if (args == null)
					return escapedArgs;
				if (args.IndexOf(DOUBLE_QUOTE) == -1)
				{
					escapedArgs = escapedArgs + args;
					return escapedArgs;
				}
				escapedArgs = escapedArgs + args.Substring(0, (Math.Min(args.Length, (args.IndexOf(DOUBLE_QUOTE)))) - (0));
				escapedArgs = escapedArgs + "\"";
				int next = args.IndexOf(DOUBLE_QUOTE) + DOUBLE_QUOTE.Length;
				// idx counts the characters of the original string consumed so far; a token ending
				// the input returns without another pass.
				idx += next;
				if (idx >= arguments.Length)
					return escapedArgs;
				args = args.Substring(next);
			}
		}
		
		public const int NORMAL_PRIORITY_CLASS = 32;
		// constants for XML processing
		public const System.String ATTRIBUTE_NAME = "name";
		public const System.String ATTRIBUTE_ARGUMENTS = "arguments";
		public const System.String ATTRIBUTE_DESTINATION = "destination";
		public const System.String ATTRIBUTE_SIZE = "size";
		public const System.String ATTRIBUTE_VERSION = "version";
		public const System.String ATTRIBUTE_REGISTER = "register";
		public const System.String ATTRIBUTE_REG_KEY_TO_CHECK = "regkey";
		public const System.String ATTRIBUTE_REG_KEY_VALUE = "regvalue";
		public const System.String ATTRIBUTE_KEY_STRING_TO_CHECK = "regkeystring";
		public const System.String DOUBLE_QUOTE = "$DoubleQuote$";
		public const System.String REGISTER_TRUE = "yes";

        private const long serialVersionUID = 1L;

		public readonly string name;
		public string destination;
		public string arguments;
		/// <summary>
		/// Set by preInstall and read by postInstall.
		/// </summary>
		public bool needToInstall;
		public readonly string version;
		public readonly long size;
		public readonly string regKeyToCheck;
		public readonly string regKeyValueToInstall;
		public readonly string regKeyStringToCheck;
	}
	/// <summary>
	/// Has the same file layout as ApplicationElement, but the run decision comes from comparing a
	/// target file's version with a required version, and a completed run flags a reboot.
	/// </summary>
	[System.Serializable()]
	public class ApplicationElementAppVersion : BundleElement
	{
		public const System.String ATTRIBUTE_NAME = "name";
		public const System.String ATTRIBUTE_DESTINATION = "destination";
		public const System.String ATTRIBUTE_SIZE = "size";
		public const System.String ATTRIBUTE_VERSION = "version";
		public const System.String ATTRIBUTE_REGISTER = "register";
		public const System.String ATTRIBUTE_TARGET_FILE = "targetfile";
		/// <summary>
		/// Both this and ATTRIBUTE_VERSION read the "version" attribute, so version and
		/// requiredVersion always hold the same text.
		/// </summary>
		public const System.String ATTRIBUTE_REQUIRED_VERSION = "version";
		public const System.String DOUBLE_QUOTE = "$DoubleQuote$";
		public const System.String REGISTER_TRUE = "yes";
		private const long serialVersionUID = -5163110243271828612L;
		public readonly System.String name;
		public System.String destination;
		public bool needToInstall;
		public readonly System.String version;
		public readonly long size;
		public readonly System.String targetFile;
		public readonly System.String requiredVersion;
		public ApplicationElementAppVersion(BundleManager bundleManager, System.Xml.XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller):base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			name = element.GetAttribute(ATTRIBUTE_NAME);
			System.String destinationAttribute = element.GetAttribute(ATTRIBUTE_DESTINATION);
			destination = bundleManager.expandMacros(destinationAttribute);
			size = java.lang.Long.parseLong(element.GetAttribute(ATTRIBUTE_SIZE));
			version = element.GetAttribute(ATTRIBUTE_VERSION);
			// Macros are expanded, so the path can depend on the machine's folders.
			targetFile = bundleManager.expandMacros(element.GetAttribute(ATTRIBUTE_TARGET_FILE));
			requiredVersion = element.GetAttribute(ATTRIBUTE_REQUIRED_VERSION);
			//Need to map the names to BundleElements since this is needed for reverse map.
			componentDeliveryMap.put(name.ToLower(), this);
			// Stays false unless preInstall finds the target file's version below requiredVersion.
			needToInstall = false;
		}
		
		public  override bool Equals(System.Object that)
		{
			if (!(that is ApplicationElementAppVersion))
				return false;
			ApplicationElementAppVersion s = (ApplicationElementAppVersion) that;
			return (s.name == name && s.destination == destination);
		}
		
		public  override void  expandDestination(BundleManager bundleManager)
		{
			destination = bundleManager.expandMacros(destination);
			base.expandDestination(bundleManager);
		}
		
		public  override int GetHashCode()
		{
			return name.GetHashCode();
		}
		
		public  override void  listInstall(BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("Application: Name=" + name + ", Destination=" + destination + ", Version=" + ((version != null)?version:"<none>"));
		}
		
		public  override java.io.OutputStream  openOutputStream(BundleManager bundleManager, System.String fileName)
		{
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			getDirectory(f, true);
            return openOutputStream(f, size);
		}
		
		public  override void  postInstall(BundleManager bundleManager)
		{
			base.postInstall(bundleManager);
			if (needToInstall)
			{
				STARTUPINFO StartupInfo = new STARTUPINFO();
				PROCESS_INFORMATION PI = new PROCESS_INFORMATION();
				// Unlike ApplicationElement, the program is started with no arguments.
				bool bres = Kernel32.CreateProcess(null, "\"" + destination + java.io.File.separator + name + "\"", null, null, false, ApplicationElement.NORMAL_PRIORITY_CLASS, 0, null, StartupInfo, PI);
				if (!bres)
				{
					throw new java.lang.Exception(SetupStrings.getLocalizedString("SETUP_FAILED_TO_INSTALL_APP", name));
				}
				Kernel32.WaitForSingleObject(PI.hProcess, -1);
				// Each successful run marks the setup as needing a reboot.
				bundleManager.setup.noteRebootNeeded(true);
			}
		}
		
		public  override void  preInstall(BundleManager bundleManager)
		{
			ApplicationElementAppVersion it = this;
			// check if the file already exists
			{
				java.io.File checkForFile = new java.io.File(destination + java.io.File.separator + name);
				if (!checkForFile.exists())
					installedByInstaller = false;
			}
			if (targetFile != null)
			{
				System.String curVersion = Registrar.getFileVersion(targetFile);
				if (curVersion != null)
				{
					// Commas become dots so that a version such as 6,0,2900 can be split by
					// compareVersions.
					curVersion = curVersion.Replace(',', '.');
				}
				// Only a negative result (current older than required) triggers the run; equal or
				// unparseable versions yield 0 and skip it.
				if (it.compareVersions(curVersion, requiredVersion) < 0)
				{
					needToInstall = true;
				}
			}
		}
		
		public override void  preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			if (excludeElements.IndexOf(this) != -1)
			{
				// excluded from uninstall (another component is using this)
				return ;
			}
		}
		
		public  override void  setInstalledByInstallerValue(bool byInstaller)
		{
			this.installedByInstaller = byInstaller;
		}
		
		public override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			if (excludeElements.IndexOf(this) != -1)
				// excluded from uninstall (another component is using this)
				return ;
			if (f.exists() && !installedByInstaller)
			{
				// remove readonly attribute
				com.ms.wfc.io.File.setAttributes(f.getAbsolutePath(), 0);
				f.delete();
			}
		}
		
		public  override bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool retVal = base.verifyInstall(bundleManager, problemLog);
			java.io.File f = new java.io.File(destination + java.io.File.separator + name);
			if (!f.exists())
			{
				problemLog.addElement("File " + f + " not found.");
				retVal = false;
			}
			
			if (retVal && version != null && version.Length > 0)
			{
				System.String fileVersion = Registrar.getFileVersion(f.getAbsolutePath());
				if (!version.Equals(fileVersion))
				{
					problemLog.addElement("File " + f + " has wrong version.  " + "Required version: " + version + " File Version: " + fileVersion + ".");
					retVal = false;
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Compares dot-separated numeric parts left to right and returns -1 or 1 at the first
		/// difference, for example 1.10 against 1.9 gives 1. Returns 0 when every part of
		/// curVersion matches, so 1.2 against 1.2.5 gives 0.
		/// </summary>
		private int compareVersions(System.String curVersion, System.String newVersion)
		{
			try
			{
				java.util.StringTokenizer newTokenizer = new java.util.StringTokenizer(newVersion, ".");
				java.util.StringTokenizer curTokenizer = new java.util.StringTokenizer(curVersion, ".");
				// The loop ends when curVersion runs out of parts. If newVersion runs out first,
				// nextToken throws and the catch returns 0.
				while (curTokenizer.hasMoreTokens())
				{
					int curNo = java.lang.Integer.parseInt(curTokenizer.nextToken());
					int newNo = java.lang.Integer.parseInt(newTokenizer.nextToken());
					if (curNo < newNo)
					{
						return - 1;
					}
					else if (curNo > newNo)
					{
						return 1;
					}
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				t.printStackTrace();
			}
			return 0;
		}
	}
}
