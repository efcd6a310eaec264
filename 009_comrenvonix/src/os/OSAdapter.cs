/*
 * Gives the rest of the program one object for operating-system work, built once by getSingleton:
 * loadAdapter picks a subclass by runtime platform and creates it by class name through
 * reflection. Subclasses must supply the abstract members (threads, temp files, local user, logon,
 * email). The virtual account and group operations throw OSAdapterException by default, so a
 * subclass overrides only what its platform can do; getDomains instead yields an empty sequence.
 * The version tests and getVersionText read the running Windows version through GetVersionEx, and
 * getVersionText also uses the extended structure or, failing that, the registry.
 */
using System;
using System.Diagnostics;
using com.ms.win32;
using com.ms.wfc.app;
using com.renvonix.email;
using com.renvonix.utils;
using com.fenvovio.jgl;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;


namespace com.renvonix.os {
	/************************************************************************
	*
	* OS Adapter Classes
	*
	*/
	 
	/************************************************************************
	* OS Adapter Abstract
	*/
	public abstract partial class OSAdapter {
		// class for OSAdapter's exceptions
		public class OSAdapterException : WFCWin32Exception {
			/// <summary>
			/// The base constructor takes the error code first, so the two arguments are passed in
			/// the opposite order to this constructor's.
			/// </summary>
			public OSAdapterException(String message, int errorCode) :
				base(errorCode, message)
			{
			}

			/// <summary>
			/// Uses error code 0 for failures that carry no Win32 code, such as every "Unsupported
			/// method call" thrown below.
			/// </summary>
			public OSAdapterException(String message) :
				base(0, message)
			{
			}
			/// <summary>
			/// getVersionText uses this form with the code from Kernel32.GetLastError when the
			/// basic version query fails.
			/// </summary>
			public OSAdapterException(int errorCode) :
				base(errorCode)
			{
			}
		}
		
		// singleton instance of derivative class defined in installer's package
		private static OSAdapter singleton;
		
		// for OS dependency installs
		private const String OS_WINDOWS_NT = "Windows NT";
		private const String OS_WINDOWS_95 = "Windows 95";
		private const String PACKAGE_WINDOWS_NT = "winnt";
		private const String PACKAGE_WINDOWS_95 = "win95";
		private const String ADAPTER_CLASS_NAME = "Adapter";

		// platform ids, product types and suite masks reported by GetVersionEx
		private const int VER_PLATFORM_WIN32_WINDOWS = 1;
		private const int VER_PLATFORM_WIN32_NT = 2;
		private const int VER_NT_WORKSTATION = 1;
		private const int VER_NT_SERVER = 3;
		/// <summary>
		/// ENTERPRISE, DATACENTER and PERSONAL are single bits that getVersionText tests with a
		/// bitwise AND, so other bits in the suite mask don't affect them; BLADE is instead
		/// compared with == against the whole mask.
		/// </summary>
		private const int VER_SUITE_ENTERPRISE = 2;
		private const int VER_SUITE_DATACENTER = 128;
		private const int VER_SUITE_PERSONAL = 512;
		private const int VER_SUITE_BLADE = 1024;
		 
		/************************************************************************
		* abstract methods
		* to be implemented by dervived classes
		*/
		public abstract  com.renvonix.utils.Guid createNewGuid();
		 
		public abstract  int getCurrentThreadHandle();
		 
		public abstract  int getCurrentThreadID();
		 
		 
		public abstract  String getErrorMessage(int forErrorCode);
		//throws OSAdapterException
		 
		 
		public abstract  User getLocalUser();
		//throws OSAdapterException
		 
		 
		public abstract  String getHostname();
		 
		public abstract  String getOSRootDirectoryPath();
		//throws OSAdapterException
		 
		public abstract  String getTempFileName(String directoryPath, String namePrefix, String extension);
		 
		public abstract  String getTempPath();
		 
		/// <summary>
		/// Takes an int handle of the kind getCurrentThreadHandle returns.
		/// </summary>
		public abstract  bool isThreadAlive(int handle);
		 
		 
		public abstract  void logonUser(User user, String password);
		//throws OSAdapterException
		 
		public abstract  void runGarbageCollector();
		 
		 
		/// <summary>
		/// The one-argument sendEmail overload below forwards here with showUI true and no parent
		/// control.
		/// </summary>
		public abstract  void sendEmail(Email email, bool showUI, Control parent);
		//throws EmailException
		/// <summary>
		/// The adapter of this operating system, loaded by name: the Windows 95 family's, or the
		/// NT family's for every other system.
		/// </summary>
		private static OSAdapter loadAdapter() {
			// Without Windows's account store (Mono on Unix) the stand-in keeps the accounts.
			String className = (System.Environment.OSVersion.Platform == System.PlatformID.Win32Windows) ?
				"com.renvonix.os.win95.Adapter" : (System.Environment.OSVersion.Platform == System.PlatformID.Unix) ? "com.renvonix.os.standin.Adapter" : "com.renvonix.os.winnt.Adapter";
			// The named class needs a public parameterless constructor and must derive from
			// OSAdapter, or the cast fails; a load or cast failure propagates out of getSingleton,
			// and the field stays null so the next call tries again.
			return (OSAdapter) java.lang.Class.forName(className).newInstance();
		}

		/// <summary>
		/// Builds the adapter on the first call and returns that same instance on every later call.
		/// </summary>
		public static OSAdapter getSingleton() {
			if (singleton == null) {
				singleton = loadAdapter();
			}
			return singleton;
		}// getSingleton()
		
		
		/************************************************************************
		* "extra functionality" to be implemented by derived classes
		* that support their implementation. throws an OSAdapterException
		* to indicate the method is not supported.
		*/
		public virtual  void addUserToGlobalGroup(String serverName, String userName, String localGroupName) {
			// Every default in this group throws with code 0, so a caller can catch
			// OSAdapterException to learn that the running adapter lacks the operation.
			throw new OSAdapterException("Unsupported method call: addUserToGlobalGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void addUserToLocalGroup(String serverName, String userName, String localGroupName) {
			throw new OSAdapterException("Unsupported method call: addUserToLocalGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void setUserPassword(String serverName, String userName, String password) {
			throw new OSAdapterException("Unsupported method call: setUserPassword");
		}
		//throws OSAdapterException
		 
		public virtual  void changeUserPassword(String serverName, String userName, String oldPassword, String newPassword) {
			throw new OSAdapterException("Unsupported method call: changeUserPassword");
		}
		//throws OSAdapterException
		 
		public virtual  void createGlobalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: createGlobalGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void createLocalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: createGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void createUser(String serverName, String userName, String password) {
			throw new OSAdapterException("Unsupported method call: createUser");
		}
		//throws UserExistsException, OSAdapterException
		 
		public virtual  void destroyGlobalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: destroyGlobalGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void destroyLocalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: destroyGroup");
		}
		//throws OSAdapterException
		 
		public virtual  void destroyUser(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: destroyUser");
		}
		//throws UserNotFoundException, OSAdapterException
		 
		public virtual  void enableUser(String serverName, String userName, bool enable) {
			throw new OSAdapterException("Unsupported method call: enableUser");
		}
		//throws OSAdapterException
		 
		 
		public virtual  Sequence getAllUsers(String serverName) {
			throw new OSAdapterException("Unsupported method call: getAllUsers");
		}
		//throws OSAdapterException
		 
		public virtual  Sequence getAllUsersBasicInfo(String serverName) {
			throw new OSAdapterException("Unsupported method call: getAllUsersBasicInfo");
		}
		//throws OSAdapterException
		 
		public virtual  String getDomainControllerServerName(String forDomainName) {
			throw new OSAdapterException("Unsupported method call: getDomainControllerServerName");
		}
		//throws OSAdapterException
		 
		public virtual  Sequence getDomains() {
			//throws OSAdapterException
			return new com.fenvovio.jgl.Array();
		}
		 
		public virtual  Sequence getGlobalGroupsForUser(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: getLocalGroupsForUser");
		}
		//throws OSAdapterException
		 
		public virtual  void getGuiResourceInUseCounts(long[] ofType) {
			throw new OSAdapterException("Unsupported method call: getGUIResource");
		}
		//throws OSAdapterException
		 
		public virtual  Sequence getLocalGroupsForUser(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: getLocalGroupsForUser");
		}
		//throws OSAdapterException
		 
		public virtual  Sequence getUsersForGlobalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: getUsersForGlobalGroup");
		}
		//throws OSAdapterException
		 
		public virtual  Sequence getUsersForLocalGroup(String serverName, String groupName) {
			throw new OSAdapterException("Unsupported method call: getUsersForGroup");
		}
		//throws OSAdapterException
		 
		public virtual  bool isUserEnabled(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: isUserEnabled");
		}
		//throws OSAdapterException
		 
		public virtual  bool isUserOnServer(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: isUserOnServer");
		}
		//throws OSAdapterException

		public virtual  bool isWindows9x() {
			// dwOSVersionInfoSize must be set to the structure's marshalled size before the call,
			// or GetVersionEx rejects the structure. This and the other version tests ignore the
			// call's result, so on failure they read the fields as the new structure left them.
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			return (versionInfo.dwPlatformId == VER_PLATFORM_WIN32_WINDOWS);
		}// isWindows9x()
		 
		public virtual  bool isWindows98orLater() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// Needs the 9x platform with major 4 and minor of at least 10: 4.10 and 4.90 pass,
			// while 4.0 fails.
			bool isWin = versionInfo.dwPlatformId == VER_PLATFORM_WIN32_WINDOWS &&
						 versionInfo.dwMajorVersion == 4 &&
						 versionInfo.dwMinorVersion >= 10;
			return isWin;
		}// isWindows98orLater()
		 
		public virtual  bool isWindows2000orLater() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// Any NT-family system with major version 5 or above passes, e.g. 5.0, 5.1 and 6.0;
			// 4.0 fails.
			bool isWin = versionInfo.dwPlatformId == VER_PLATFORM_WIN32_NT &&
						 versionInfo.dwMajorVersion >= 5;
			return isWin;
		}// isWindows2000orLater()
		 
		public virtual  bool isWindowsNT() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// Only versions 3.51 and 4.0 count, so a 5.x or later NT-family system returns false
			// even though windowsNTOrLater returns true for it.
			bool isNT = versionInfo.dwPlatformId == VER_PLATFORM_WIN32_NT &&
						((versionInfo.dwMajorVersion == 3 &&
						  versionInfo.dwMinorVersion == 51) ||
						 (versionInfo.dwMajorVersion == 4 &&
						  versionInfo.dwMinorVersion == 0));
			return isNT;
		}// isWindowsNT()
		 
		 
		public virtual  void removeUserFromGlobalGroup(String serverName, String userName, String groupName) {
			throw new OSAdapterException("Unsupported method call: removeUserFromGlobalGroup");
		}
		//throws UserNotFoundException, OSAdapterException
		 
		public virtual  void removeUserFromLocalGroup(String serverName, String userName, String groupName) {
			throw new OSAdapterException("Unsupported method call: removeUserFromLocalGroup");
		}
		//throws UserNotFoundException, OSAdapterException
		 
		public virtual  String getUserComment(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: getUserComment");
		}
		//throws OSAdapterException
		 
		public virtual  void setUserComment(String serverName, String userName, String userComment) {
			throw new OSAdapterException("Unsupported method call: setUserComment");
		}
		//throws OSAdapterException
		 
		 
		public virtual  Account[] getAccounts(String serverName, String[] userNames) {
			throw new OSAdapterException("Unsupported method call: getAccounts");
		}
		//throws OSAdapterException
		 
		public virtual  Account getAccount(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: getAccount");
		}
		//throws UserNotFoundException, OSAdapterException
		 
		public virtual  UserAccount getUserAccount(String serverName, String userName) {
			throw new OSAdapterException("Unsupported method call: getUserAccount");
		} 
		
		public virtual  Account[] getAllAccounts() {
			throw new OSAdapterException("Unsupported method call: getAllAccounts");
		}
		//throws OSAdapterException
		 
		public virtual  void updateAccounts(String serverName, Account[] account) {
			throw new OSAdapterException("Unsupported method call: updateAccounts");
		}
		//throws OSAdapterException
		 
		public virtual  void updateAccount(String serverName, Account account) {
			throw new OSAdapterException("Unsupported method call: updateAccount");
		}
		//throws OSAdapterException
		 
		 
		public virtual  void updateUserAccount(String serverName, UserAccount account) {
			throw new OSAdapterException("Unsupported method call: updateAccount");
		}
		//throws OSAdapterException
		 
		public virtual  bool supportsClientSidePassport() {
			// Client-side Passport support is tied to the same test as the credential manager: NT
			// family at version 5.1 or higher.
			return windowsXPOrLater();
		}// supportsClientSidePassport()
		 
		public virtual  bool supportsCredentialManager() {
			return windowsXPOrLater();
		}// supportsCredentialManager()
		 
		public virtual  bool windowsNTOrLater() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// True for every NT-family version, whatever its major or minor number.
			return versionInfo.dwPlatformId == VER_PLATFORM_WIN32_NT;
		}// windowsNTOrLater()
		 
		public virtual  bool windowsXPOrLater() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// Example: 5.0 gives false, 5.1 and 5.2 give true, and any major of 6 or more gives
			// true.
			bool isWin = versionInfo.dwPlatformId == VER_PLATFORM_WIN32_NT &&
						 (versionInfo.dwMajorVersion > 5 ||
						  (versionInfo.dwMajorVersion == 5 &&
						   versionInfo.dwMinorVersion >= 1));
			return isWin;
		}// windowsXPOrLater()
		 
		public virtual  bool windowsVistaOrLater() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			Kernel32.GetVersionEx(versionInfo);
			// True for any NT-family system with major version 6 or more, e.g. 6.0 or 6.1; 5.2
			// gives false.
			bool isWin = versionInfo.dwPlatformId == VER_PLATFORM_WIN32_NT &&
						 (versionInfo.dwMajorVersion >= 6 ||
						  (versionInfo.dwMajorVersion == 6 &&
						   versionInfo.dwMinorVersion == 0));
			return isWin;
		}// windowsVistaOrLater()
		 
		public virtual  String getVersionText() {
			OSVERSIONINFO versionInfo = new OSVERSIONINFO();
			versionInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFO))); 
			// Only this basic query is checked. Its failure throws with the thread's last Win32
			// error, while a failure of the extended query below only switches to the registry
			// path.
			if (!Kernel32.GetVersionEx(versionInfo)) {
				throw new OSAdapterException(Kernel32.GetLastError());
			}
			
			OSVERSIONINFOEX vex = new OSVERSIONINFOEX();
			vex.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFOEX))); 
			// Calls the local P/Invoke wrapper rather than Kernel32, and its result decides
			// whether edition names come from the product type and suite mask or from the
			// registry.
			bool vexInfo = GetVersionEx(vex);
			
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			
			switch (versionInfo.dwPlatformId) {

				case VER_PLATFORM_WIN32_NT:

					// Only NT 4 and earlier and 5.0 get a name here; for 5.1 and later the name
					// comes from the extended branch, and only for the versions it knows.
					if (versionInfo.dwMajorVersion <= 4) {
						sb.append("Microsoft Windows NT ");
						//in some cases NT4 relies on the product name from registry
					} else if (versionInfo.dwMajorVersion == 5 && 
								versionInfo.dwMinorVersion == 0) {
						sb.append("Microsoft Windows 2000 ");
					}
					
					if (vexInfo) {
						if (vex.wProductType == VER_NT_WORKSTATION) {
						
							// Example: workstation 5.1 with the PERSONAL bit set gives "Microsoft
							// Windows XP Home Edition ".
							if (vex.dwMajorVersion == 5 && vex.dwMinorVersion == 1) {
								sb.append("Microsoft Windows XP ");
								if ((vex.wSuiteMask & VER_SUITE_PERSONAL) != 0)
									sb.append("Home Edition ");
								else
									sb.append("Professional ");
							}
							if (vex.dwMajorVersion == 6 && vex.dwMinorVersion == 0) {
								sb.append("Microsoft Windows Vista ");
								if ((vex.wSuiteMask & VER_SUITE_PERSONAL) != 0)
									sb.append("Home Edition ");
								else
									sb.append("Business Edition ");
							}
						} else {
							// Server editions are chosen in a fixed order: DATACENTER, then
							// ENTERPRISE, then a mask equal to BLADE, then plain "Server ". A 5.2
							// server also gets the ".NET" prefix first.
							if (vex.wProductType == VER_NT_SERVER) {
							
								if (vex.dwMajorVersion == 5 && vex.dwMinorVersion == 2)
									sb.append("Microsoft Windows .NET ");
									
								if ((vex.wSuiteMask & VER_SUITE_DATACENTER) != 0)
									sb.append("DataCenter Server ");
									
								else if ((vex.wSuiteMask & VER_SUITE_ENTERPRISE) != 0) {
									// An enterprise suite on major version 4 is named "Advanced
									// Server ", and on any other major "Enterprise Server ".
									if ( vex.dwMajorVersion == 4)
										sb.append("Advanced Server ");
									else
										sb.append("Enterprise Server ");
										
								} else if (vex.wSuiteMask == VER_SUITE_BLADE)
									sb.append("Web Server ");
								
								else
									sb.append("Server ");
							}//product type == server
						}
					} else {
						// in cases where OSVERSIONINFOEX is not available, we rely on the registry to get the ProductType
						RegistryKey key = Registry.LOCAL_MACHINE.getSubKey("SYSTEM\\CurrentControlSet\\Control\\ProductOptions", true);
						// Maps the registry ProductType to an edition word; a missing or
						// non-string value, or any other text, adds nothing.
						String productName = key.getValue("ProductType", null) as String;
						if (productName != null) {
							if (productName.Equals("WINNT")) {
								sb.append("Professional ");
							} else if (productName.Equals("LANMANNT")) {
								sb.append("Server ");
							} else if (productName.Equals("SERVERNT")) {
								sb.append("Advanced Server ");
							}
						}
					}

					// Systems before 5.0 get an explicit "version x.y". Example: 4.0 with registry
					// value WINNT, empty service-pack text and build 1381 gives "Microsoft Windows
					// NT Professional version 4.0 (Build 1381)".
					if (versionInfo.dwMajorVersion <= 4) {
						//pre w2000
						sb.append("version ");
						sb.append(versionInfo.dwMajorVersion);
						sb.append("." + versionInfo.dwMinorVersion);
						if ( versionInfo.szCSDVersion != null && versionInfo.szCSDVersion.Length > 0) {
							sb.append(" ");
							sb.append(versionInfo.szCSDVersion);
						}
						sb.append(" (Build ");
						// Only the low 16 bits of dwBuildNumber are shown, so the value stays in
						// the range 0 to 65535.
						sb.append(versionInfo.dwBuildNumber & 0xFFFF);
						sb.append(")");
					} else {
						//XP & .NET
						if ( versionInfo.szCSDVersion != null && versionInfo.szCSDVersion.Length > 0) {
							sb.append(" ");
							sb.append(versionInfo.szCSDVersion);
						}
						sb.append(" (Build ");
						sb.append(versionInfo.dwBuildNumber & 0xFFFF);
						sb.append(")");
					}
					break;

				case VER_PLATFORM_WIN32_WINDOWS:
					// 9x versions are told apart by minor number: 0, 10 and 90. The Length > 1
					// guard keeps the index of szCSDVersion[1] in range; a second character of 'C'
					// or 'B' adds "OSR2 ".
					if (versionInfo.dwMajorVersion == 4 && versionInfo.dwMinorVersion == 0) {
						sb.append("Microsoft Windows 95 ");
						if (versionInfo.szCSDVersion != null && versionInfo.szCSDVersion.Length > 1) {
							if (versionInfo.szCSDVersion[1] == 'C' || 
								versionInfo.szCSDVersion[1] == 'B')
									sb.append("OSR2 ");
						}
					}
					// For 4.10, a second service-pack character of 'A' adds "SE ".
					if (versionInfo.dwMajorVersion == 4 && versionInfo.dwMinorVersion == 10) {
						sb.append("Microsoft Windows 98 ");
						if (versionInfo.szCSDVersion != null && versionInfo.szCSDVersion.Length > 1)
							if (versionInfo.szCSDVersion[1] == 'A')
								sb.append("SE ");
					}
					// 4.90 gets its name with no edition suffix.
					if (versionInfo.dwMajorVersion == 4 && versionInfo.dwMinorVersion == 90) {
						sb.append("Microsoft Windows Millennium Edition ");
					}
					break;
				}
			// An unknown platform id, or a version no branch matches, yields an empty or partial
			// string; most names end with a trailing space.
			return sb.ToString();
		}// getVersionText()
		 
		//throws EmailException
		public virtual  void sendEmail(Email email) {
			// Forwards with the UI shown and no parent control.
			sendEmail(email, true, null);
		}

		[System.Diagnostics.DebuggerHidden()]
		public static bool GetVersionEx(OSVERSIONINFOEX lpVersionInformation)
		{
			// Converts the structure to its marshalling helper, calls the native function, then
			// copies the filled helper back into the structure; a null argument is passed through
			// as null and nothing is copied back.
			OSVERSIONINFOEX.OSVERSIONINFOEXHelper helper = lpVersionInformation == null ? null : (OSVERSIONINFOEX.OSVERSIONINFOEXHelper)(lpVersionInformation.getUrtStruct());
			bool result = NativeGetVersionEx(helper);
			if(lpVersionInformation != null) lpVersionInformation.copyToJavaStruct(helper);
			return result;
		}
		/// <summary>
		/// CharSet.Auto selects the ANSI or wide GetVersionEx entry point to suit the platform, and
		/// the In/Out attributes marshal the helper both ways so the fields Windows writes come
		/// back to the caller.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetVersionEx", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		extern private static bool NativeGetVersionEx([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] OSVERSIONINFOEX.OSVERSIONINFOEXHelper lpVersionInformation);
		
		/// <summary>
		/// loadAdapter creates subclasses through this public parameterless constructor, so each
		/// subclass needs one too.
		/// </summary>
		public OSAdapter()	{
		}
	}// OSAdapter
}
