/*
 * Represents one DLL entry of a setup bundle, read from an XML element, and carries it through
 * install, uninstall and verification. The constructor reads the attributes, expands path macros
 * through the BundleManager, splits the comma-separated osversion list and adds the element to the
 * shared delivery map under its lower-case name. requireNewDll gets a display name for the running
 * OS from getOsVersion and matches it against that list. getOsVersion calls GetVersionEx twice:
 * once through a library wrapper, and once through a local P/Invoke whose struct is mirrored by
 * the nested OSVERSIONINFOEX wrapper and its marshaled OSVERSIONINFOEXHelper. The
 * installedByInstaller flag, set by the base class and by preInstall, decides whether the
 * uninstall steps unregister or delete the file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Xml;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;
namespace com.renvonix.executive.setup
{
using IJavaStruct = com.ms.vjsharp.@struct.IJavaStruct;



// DllElementOsVersion is a BundleElement subclass for managing DLLs
// that are only required on certain OS versions.
[Serializable()]
public class DllElementOsVersion : BundleElement
{
	public const System.String ATTRIBUTE_NAME = "name";
	public const System.String ATTRIBUTE_TEMP_DESTINATION = "tempdestination";
	public const System.String ATTRIBUTE_ORG_DESTINATION = "originaldestination";
	public const System.String ATTRIBUTE_SIZE = "size";
	public const System.String ATTRIBUTE_VERSION = "version";
	public const System.String ATTRIBUTE_REGISTER = "register";
	public const System.String ATTRIBUTE_OS_VERSION = "osversion";
	public const System.String SEPARATOR = ",";
	/// <summary>
	/// register becomes true only when the register attribute equals this text ignoring case, so
	/// "YES" also counts; any other value, including an empty one, leaves registration off.
	/// </summary>
	public const System.String REGISTER_TRUE = "yes";
	private const long serialVersionUID = 1L;
	public readonly System.String name;
	/// <summary>
	/// Both paths are stored after macro expansion; tempdestination is where openOutputStream
	/// writes, while originaldestination is where the file is checked, registered, unregistered and
	/// removed.
	/// </summary>
	public System.String tempdestination;
	public System.String originaldestination;
	public readonly System.String version;
	/// <summary>
	/// Raw osversion attribute text; requiredOsVersions holds its comma-separated tokens in
	/// attribute order.
	/// </summary>
	public readonly System.String osversion;
	public java.util.Vector requiredOsVersions;
	/// <summary>
	/// Byte count parsed from the size attribute and handed to the base openOutputStream; a value
	/// parseLong cannot read makes it throw, so construction fails.
	/// </summary>
	public readonly long size;
	public readonly bool register;
	/// <summary>
	/// True when the unexpanded originaldestination attribute contains "$SYSTEM$" in any letter
	/// case; uninstall never deletes such a file.
	/// </summary>
	public readonly bool isSystem;
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	* @param element
	* @param parent
	* @param componentDeliveryMap
	* @param installedByInstaller
	*/
	
	public DllElementOsVersion(BundleManager bundleManager, XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller) : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
	{
		name = element.GetAttribute(ATTRIBUTE_NAME);
		// Each destination is expanded through the BundleManager, but orgDest keeps the raw text
		// because the $SYSTEM$ test further down needs the unexpanded form.
		System.String tempDest = element.GetAttribute(ATTRIBUTE_TEMP_DESTINATION);
		tempdestination = bundleManager.expandMacros(tempDest);
		System.String orgDest = element.GetAttribute(ATTRIBUTE_ORG_DESTINATION);
		originaldestination = bundleManager.expandMacros(orgDest);
		size = java.lang.Long.parseLong(element.GetAttribute(ATTRIBUTE_SIZE));
		version = element.GetAttribute(ATTRIBUTE_VERSION);
		osversion = element.GetAttribute(ATTRIBUTE_OS_VERSION);
		// For example "Windows 98,Windows ME" yields two entries, "Windows 98" and "Windows ME".
		requiredOsVersions = extractOsVersions(osversion);
		System.String registerAttr = element.GetAttribute(ATTRIBUTE_REGISTER);
		int registerFlag;
		if (registerAttr != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(registerAttr, REGISTER_TRUE))
		{
			registerFlag = 1;
		}
		else
		{
			registerFlag = 0;
		}
		register = registerFlag != 0;
		int systemFlag;
		// Both sides are lower-cased, so "$system$\drivers" and "$System$" both set isSystem;
		// indexOf returns -1 only when the token is absent.
		if (com.ms.vjsharp.lang.StringImpl.indexOf(com.ms.vjsharp.lang.StringImpl.toLowerCase(orgDest), com.ms.vjsharp.lang.StringImpl.toLowerCase("$SYSTEM$")) == - 1)
		{
			systemFlag = 0;
		}
		else
		{
			systemFlag = 1;
		}
		isSystem = systemFlag != 0;
		// The key is lower-cased, so a later element whose name differs only in letter case
		// replaces this entry in the map, since Hashtable.put overwrites.
		componentDeliveryMap.put(com.ms.vjsharp.lang.StringImpl.toLowerCase(name), this);
	}
	
	
	/**
	* 
	* @param that
	*/
	
	public override /*virtual*/ bool Equals(System.Object that)
	{
		// Two elements are equal only when name and originaldestination match exactly, including
		// case; null or any other type is unequal. The IndexOf lookups in preUninstall and
		// uninstall depend on this test.
		DllElementOsVersion other;
		bool result;
		if (!(that is DllElementOsVersion))
		{
			result = false;
		}
		else
		{
			other = (DllElementOsVersion) that;
			int same;
			if (!com.ms.vjsharp.lang.StringImpl.equals(other.name, name) || !com.ms.vjsharp.lang.StringImpl.equals(other.originaldestination, originaldestination))
			{
				same = 0;
			}
			else
			{
				same = 1;
			}
			result = same != 0;
		}
		return result;
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	*/
	
	public override /*virtual*/ void  expandDestination(BundleManager bundleManager)
	{
		// Expansion is applied again to the already expanded paths before the base class does its
		// own destination handling.
		tempdestination = bundleManager.expandMacros(tempdestination);
		originaldestination = bundleManager.expandMacros(originaldestination);
		base.expandDestination(bundleManager);
	}
	
	
	/// <summary>
	/// Only name is hashed, so any two elements that Equals calls equal share a hash; elements with
	/// the same name but different destinations collide in the hash yet stay unequal.
	/// </summary>
	public override /*virtual*/ int GetHashCode()
	{
		return com.ms.vjsharp.lang.StringImpl.hashCode(name);
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	* @param list
	*/
	
	public override /*virtual*/ void  listInstall(BundleManager bundleManager, java.util.Vector list)
	{
		// For example name "a.dll", destination "C:\x", version "1.0" and register false give
		// "DLL: Name=a.dll, Destination=C:\x, Version=1.0, Register=No".
		list.addElement(new System.Text.StringBuilder().Append("DLL: Name=").Append(name).Append(", Destination=").Append(originaldestination).Append(", Version=").Append(version != null?version:"<none>").Append(", Register=").Append(!register ? "No" : "Yes").ToString());
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	* @param fileName
	*/
	
	public override /*virtual*/ java.io.OutputStream openOutputStream(BundleManager bundleManager, System.String fileName)
	{
		// The stream targets the temporary path, not originaldestination; the parent directory is
		// handled by getDirectory first, and the declared size is passed on to the base overload.
		java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(tempdestination).Append(java.io.File.separator).Append(name).ToString());
		getDirectory(file, true);
		return openOutputStream(file, size);
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	*/
	
	public override /*virtual*/ void  preInstall(BundleManager bundleManager)
	{
		// When the final file does not exist yet, installedByInstaller is cleared, which later
		// lets preUninstall unregister the file and uninstall delete it.
		java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(originaldestination).Append(java.io.File.separator).Append(name).ToString());
		if (!file.exists())
			installedByInstaller = false;
	}
	
	
	/**
	* 
	* @exception java.lang.Exception
	*/
	
	public virtual bool requireNewDll()
	{
		// Returns true on the first case-insensitive match between the running OS name and a
		// listed token. For example, with tokens "Windows 98" and "Windows ME" on Windows ME it
		// returns true, and with an empty list it returns false. Tokens keep any spaces around the
		// commas, so " Windows ME" would not match "Windows ME".
		System.String currentOs = getOsVersion();
		// need to find out if the existing os version meets the dll version's qualifying osversion
		for (int i = 0;i < requiredOsVersions.size(); i ++)
		{
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(currentOs, ((System.String) requiredOsVersions.elementAt(i))))
			{
				return true;
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// StringTokenizer skips empty tokens, so "a,,b" gives two entries and an empty source gives an
	/// empty Vector; tokens are not trimmed.
	/// </summary>
	public static java.util.Vector extractOsVersions(System.String source)
	{
		java.util.Vector versions = new java.util.Vector();
		java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(source, ",");
		while (tokenizer.hasMoreElements())
		{
			versions.addElement(tokenizer.nextElement());
		}
		return versions;
	}
	
	
	/**
	* 
	* @exception java.lang.Exception
	*/
	
	public virtual System.String getOsVersion()
	{
		// GetVersionEx requires dwOSVersionInfoSize to hold the structure size before the call;
		// the platform and version numbers used by the switch below come from this first call.
		com.ms.win32.OSVERSIONINFO osInfo = new com.ms.win32.OSVERSIONINFO();
		osInfo.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(com.ms.win32.OSVERSIONINFO)));
		if (!com.ms.win32.Kernel32.GetVersionEx(osInfo))
		{
			// A failed first call throws, with the Win32 error code as decimal text in the
			// message.
			throw new java.lang.Exception(new java.lang.Integer(com.ms.win32.Kernel32.GetLastError()).ToString());
		}
		// this is wackzi-nuttzi, but this is the requirements of OsVersion.dwOSVersionInfoSize.  There is
		// a language define OSVERSIONINFOEX that is a subclass of OsVersion, but is not supported by
		// com.ms libraries.  I guess that they do their casting under the hood's, since there is no
		// cast available
		OSVERSIONINFOEX osvi = new OSVERSIONINFOEX(this);
		osvi.dwOSVersionInfoSize = com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(OSVERSIONINFOEX)));
		// The extended call's result is kept instead of throwing, so its failure only skips the
		// product-type step below.
		bool groupType = GetVersionEx(osvi);
		System.Text.StringBuilder buffer = new System.Text.StringBuilder();
		// Any platform id other than 1 or 2 appends nothing, so the method returns an empty
		// string.
		switch (osInfo.dwPlatformId)
		{
			
			case 2: // VER_PLATFORM_WIN32_NT
				{
					// Trace: major 4 gives "Windows NT", 5.0 gives "Windows 2000", 5.1 gives
					// "Windows XP"; 5.2 or any major above 5 matches no branch and leaves the
					// buffer empty.
					if (osInfo.dwMajorVersion <= 4)
					{
						// Windows NT 4.0 or earlier
						buffer.Append("Windows NT");
					}
					else if (osInfo.dwMajorVersion == 5 && osInfo.dwMinorVersion == 0)
					{
						// Windows 2000
						buffer.Append("Windows 2000");
					}
					else if (osInfo.dwMajorVersion == 5 && osInfo.dwMinorVersion == 1)
					{
						// Windows XP
						buffer.Append("Windows XP");
					}

					// The product type is consulted only when the extended call succeeded. Its
					// text replaces whatever name the version checks above chose.
					if (groupType)
					{
						// The product type only matters for version 5.1: type 1 sets "Windows XP"
						// again, type 3 turns it into "Windows .NET", and type 2 leaves "Windows
						// XP" in place.
						if (osvi.wProductType == 1) // VER_NT_WORKSTATION
						{
							if (osvi.dwMajorVersion == 5 && osvi.dwMinorVersion == 1)
							{
								buffer.Length = 0;
								buffer.Append("Windows XP");
							}
						}
						else if (osvi.wProductType == 3) // VER_NT_SERVER
						{
							if (osvi.dwMajorVersion == 5 && osvi.dwMinorVersion == 1)
							{
								buffer.Length = 0;
								buffer.Append("Windows .NET");
							}
						}
					}

					break;
				}

			
			// Each check is independent, but the minor values 0, 10 and 90 exclude one another, so
			// at most one name is appended; other 4.x minors give an empty string.
			case 1: // VER_PLATFORM_WIN32_WINDOWS
				{
					if (osInfo.dwMajorVersion == 4 && osInfo.dwMinorVersion == 0)
					{
						buffer.Append("Windows 95");
					}
					if (osInfo.dwMajorVersion == 4 && osInfo.dwMinorVersion == 10)
					{
						buffer.Append("Windows 98");
					}
					if (osInfo.dwMajorVersion == 4 && osInfo.dwMinorVersion == 90)
					{
						buffer.Append("Windows ME");
					}
					break;
				}
			
		}
		// The result can be empty, and an empty name never equals any token produced by
		// extractOsVersions, because StringTokenizer yields no empty tokens.
		return buffer.ToString();
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param byInstaller
	*/
	
	public override void setInstalledByInstallerValue(bool byInstaller)
	{
		// Sets the flag directly; preUninstall and uninstall act on the file only while it is
		// false.
		installedByInstaller = byInstaller;
	}
	
	
	public override void  preUninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
	{
		// IndexOf compares with Equals, so an excluded element with the same name and destination
		// skips all work here.
		if (excludeElements.IndexOf(this) != - 1)
			return ;
		if (register)
		{
			java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(originaldestination).Append(java.io.File.separator).Append(name).ToString());
			// Unregistration happens only for a register-flagged file that exists on disk and was
			// not marked as installed by the installer.
			if (file.exists() && !installedByInstaller)
				Registrar.unregisterServer(file.getAbsolutePath());
		}
	}
	public override void  uninstall(BundleManager bundleManager, System.Collections.ArrayList excludeElements)
	{
		if (excludeElements.IndexOf(this) != - 1)
			return ;
		// System-directory files are left untouched, whatever their flags.
		if (!isSystem)
		{
			java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(originaldestination).Append(java.io.File.separator).Append(name).ToString());
			if (file.exists())
			{
				// Attributes are cleared to 0 before the installedByInstaller test, so they are
				// reset even when the file is kept.
				com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
				if (!installedByInstaller)
					file.delete();
			}
		}
	}
	
	
	/**
	* 
	* @exception java.lang.Throwable
	* @param bundleManager
	* @param problemLog
	*/
	
	public override /*virtual*/ bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
	{
		// The base result is the starting value; a missing file adds a problem line and forces
		// false.
		bool ok = base.verifyInstall(bundleManager, problemLog);
		java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(originaldestination).Append(java.io.File.separator).Append(name).ToString());
		if (!file.exists())
		{
			problemLog.addElement(new System.Text.StringBuilder().Append("File ").Append(file).Append(" not found.").ToString());
			ok = false;
		}
		System.String fileVersion;
		// The version comparison runs only when all earlier checks passed and a non-empty version
		// was declared.
		if (ok && version != null && version.Length > 0)
		{
			fileVersion = Registrar.getFileVersion(file.getAbsolutePath());
			if (!com.ms.vjsharp.lang.StringImpl.equals(version, fileVersion))
			{
				problemLog.addElement(new System.Text.StringBuilder().Append("File ").Append(file).Append(" has wrong version.  ").Append("Required version: ").Append(version).Append(" File Version: ").Append(fileVersion).Append('.').ToString());
				ok = false;
			}
		}
		return ok;
	}
	
	
	/// <summary>
	/// Bridges the wrapper and the native call: getUrtStruct copies the wrapper's fields into its
	/// helper, the native call fills the helper, and copyToJavaStruct copies the results back into
	/// the wrapper. A null argument passes a null helper straight through.
	/// </summary>
	public static bool GetVersionEx(OSVERSIONINFOEX lpVersionInformation)
	{
		OSVERSIONINFOEX.OSVERSIONINFOEXHelper helper;
		if (lpVersionInformation == null)
		{
			helper = null;
		}
		else
		{
			helper = (OSVERSIONINFOEX.OSVERSIONINFOEXHelper) lpVersionInformation.getUrtStruct();
		}
		// The helper returned by getUrtStruct is the wrapper's own _helper_struct, so the
		// copy-back below reads from the same object the native call filled.
		bool result = NativeGetVersionEx(helper);
		if (lpVersionInformation != null)
		{
			lpVersionInformation.copyToJavaStruct(helper);
		}
		return result;
	}
	
	/// <summary>
	/// [In, Out] makes the marshaler copy the helper's fields out to native memory before the call
	/// and back into the helper object afterwards.
	/// </summary>
	[DllImport(@"KERNEL32", EntryPoint=@"GetVersionEx", CharSet=CharSet.Auto)]
	[JavaFlags(0x810A)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	private static extern bool NativeGetVersionEx([In, Out] OSVERSIONINFOEX.OSVERSIONINFOEXHelper lpVersionInformation);
	
	/// <summary>
	/// Managed mirror of the native extended version structure; its public fields are what callers
	/// read, and _helper_struct holds the marshaled copy that is synchronized in both directions.
	/// </summary>
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[JavaStruct("com.renvonix.executive.setup.DllElementOsVersion+OSVERSIONINFOEX+OSVERSIONINFOEXHelper")]
	[JavaFlags(33)]
	[InnerAttribute()]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class OSVERSIONINFOEX : IJavaStruct
	{
		/// <summary>
		/// These eleven fields follow the order of the Win32 OSVERSIONINFOEX layout and are copied
		/// one-to-one to and from the helper.
		/// </summary>
		public int dwOSVersionInfoSize;
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		public int dwPlatformId;
		public System.String szCSDVersion;
		public short wServicePackMajor;
		public short wServicePackMinor;
		public short wSuiteMask;
		public sbyte wProductType;
		public sbyte wReserved;
		/// <summary>
		/// The version and suite values are instance fields, set by the constructor to the values
		/// in the trailing comments and copied to and from the helper like the data fields.
		/// </summary>
		public int/* = 0*/ VER_PLATFORM_WIN32s;
		public int/* = 1*/ VER_PLATFORM_WIN32_WINDOWS;
		public int/* = 2*/ VER_PLATFORM_WIN32_NT;
		public int/* = 3*/ VER_PLATFORM_WIN32_CE;
		public int/* = 1*/ VER_SUITE_SMALLBUSINESS;
		public int/* = 2*/ VER_SUITE_ENTERPRISE;
		public int/* = 4*/ VER_SUITE_BACKOFFICE;
		public int/* = 8*/ VER_SUITE_COMMUNICATIONS;
		public int/* = 16*/ VER_SUITE_TERMINAL;
		public int/* = 32*/ VER_SUITE_SMALLBUSINESS_RESTRICTED;
		public int/* = 64*/ VER_SUITE_EMBEDDEDNT;
		public int/* = 128*/ VER_SUITE_DATACENTER;
		public int/* = 256*/ VER_SUITE_SINGLEUSERTS;
		public int/* = 512*/ VER_SUITE_PERSONAL;
		public int/* = 1024*/ VER_SUITE_SERVERAPPLIANCE;
		public int/* = 0*/ VER_MINOR_WIN_95;
		public int/* = 10*/ VER_MINOR_WIN_98;
		public int/* = 90*/ VER_MINOR_WIN_ME;
		public int/* = 51*/ VER_MINOR_WIN_NT_3_51;
		public int/* = 0*/ VER_MINOR_WIN_NT_4_0;
		public int/* = 0*/ VER_MINOR_WIN_2000;
		public int/* = 1*/ VER_MINOR_WIN_XP;
		public int/* = 1*/ VER_MINOR_WIN_DOTNET_SERVER;
		public int/* = 1*/ VER_NT_WORKSTATION;
		public int/* = 2*/ VER_NT_DOMAIN_CONTROLLER;
		public int/* = 3*/ VER_NT_SERVER;
		/// <summary>
		/// Marshaled counterpart of this object; getUrtStruct, copyToJavaStruct and getAddr all
		/// work on it.
		/// </summary>
		[NonSerialized()]
		[JavaFlags(0x8082)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private OSVERSIONINFOEX.OSVERSIONINFOEXHelper _helper_struct;
		/// <summary>
		/// Nonzero while a copy between the wrapper and the helper is in progress; both copy
		/// methods check it so a nested call does not copy again.
		/// </summary>
		[NonSerialized()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private int _status_field;
		/// <summary>
		/// Cached address of the pinned helper; IntPtr.Zero means getAddr has not pinned it yet.
		/// </summary>
		[NonSerialized()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private IntPtr _addr_of_struct_fld;
		[NonSerialized()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8082)]
		private GCHandle _gc_handle_fld;
		[JavaFlags(0x8002)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private DllElementOsVersion _outer;
		/// <summary>
		/// Builds a wrapper with the constant fields set and a fresh helper, so a GetVersionEx call
		/// can follow straight away.
		/// </summary>
		public OSVERSIONINFOEX(DllElementOsVersion outer)
		{
			_outer = outer;
			if (outer == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
			}
			VER_PLATFORM_WIN32s = 0; // Win32s on Windows 3.1
			VER_PLATFORM_WIN32_WINDOWS = 1; // Operating system for Windows 95
			VER_PLATFORM_WIN32_NT = 2; // Operating system for Windows NT
			VER_PLATFORM_WIN32_CE = 3; // Operating System for Windows CE
			VER_SUITE_SMALLBUSINESS = 1; // Microsoft Small Business Server was installed
			VER_SUITE_ENTERPRISE = 2; //Windows Server 2003, Enterprise Edition, Windows 2000 Advanced Server, or Windows NT Server 4.0 Server, Enterprise Edition, is installed
			VER_SUITE_BACKOFFICE = 4; // Microsoft Back Office components are installed.
			VER_SUITE_COMMUNICATIONS = 8; // Windows 2000 Server, or Windows NT Server 4.0, [Communications Edition] is installed.
			VER_SUITE_TERMINAL = 16; // Terminal Services is installed.
			VER_SUITE_SMALLBUSINESS_RESTRICTED = 32; // Microsoft Small Business Server is installed with the restrictive client license in force.
			VER_SUITE_EMBEDDEDNT = 64; //Windows XP [embedded] edition is installed if wProductType == VER_NT_WORKSTATION , or Windows Server 2003 [embedded] edition is installed if wProductType != VER_NT_WORKSTATION
			VER_SUITE_DATACENTER = 128; // Windows Server 2003, Datacenter Edition, or Windows 2000 Datacenter Server is installed.
			VER_SUITE_SINGLEUSERTS = 256; // Terminal Services is installed, but only one interactive session is supported. This value is unused in the release version of Windows XP.
			VER_SUITE_PERSONAL = 512; // Windows XP Home Edition is installed.
			VER_SUITE_SERVERAPPLIANCE = 1024; // Windows Server 2003, Web Edition, is installed.
			VER_MINOR_WIN_95 = 0; // Windows 95
			VER_MINOR_WIN_98 = 10; // Windows 98
			VER_MINOR_WIN_ME = 90; // Windows ME
			VER_MINOR_WIN_NT_3_51 = 51; // Windows NT 3.51
			VER_MINOR_WIN_NT_4_0 = 0; // Windows NT 4.0
			VER_MINOR_WIN_2000 = 0; // Windows 2000
			VER_MINOR_WIN_XP = 1; // Windows XP
			VER_MINOR_WIN_DOTNET_SERVER = 1; // Windows Server .NET
			VER_NT_WORKSTATION = 1;
			VER_NT_DOMAIN_CONTROLLER = 2;
			VER_NT_SERVER = 3;
			// The status is cleared before the helper is attached so the first getUrtStruct
			// performs a full copy.
			_helper_struct = new OSVERSIONINFOEX.OSVERSIONINFOEXHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}
		
		/// <summary>
		/// Wraps an existing helper without setting any other field; toJavaStruct calls
		/// copyToJavaStruct afterwards to fill the public fields.
		/// </summary>
		[JavaFlags(0x8004)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OSVERSIONINFOEX(DllElementOsVersion outer, OSVERSIONINFOEX.OSVERSIONINFOEXHelper _obj)
		{
			_helper_struct = _obj;
		}
		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Copies the given helper into _helper_struct and then from _helper_struct into this
		/// wrapper's fields. When the argument is _helper_struct itself, as in GetVersionEx and
		/// toJavaStruct, the first half assigns each field to itself and only the second half
		/// changes anything.
		/// </summary>
		[JavaFlags(0x8001)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(System.Object _new_data)
		{
			if (_new_data is OSVERSIONINFOEXHelper)
			{
				// A copy already in progress makes this call return without changing anything.
				if (_status_field != 0)
				{
					return ;
				}
				_status_field = 1;
				OSVERSIONINFOEXHelper data = (OSVERSIONINFOEXHelper) _new_data;
				_helper_struct.VER_MINOR_WIN_2000 = data.VER_MINOR_WIN_2000;
				_helper_struct.VER_MINOR_WIN_95 = data.VER_MINOR_WIN_95;
				_helper_struct.VER_MINOR_WIN_98 = data.VER_MINOR_WIN_98;
				_helper_struct.VER_MINOR_WIN_DOTNET_SERVER = data.VER_MINOR_WIN_DOTNET_SERVER;
				_helper_struct.VER_MINOR_WIN_ME = data.VER_MINOR_WIN_ME;
				_helper_struct.VER_MINOR_WIN_NT_3_51 = data.VER_MINOR_WIN_NT_3_51;
				_helper_struct.VER_MINOR_WIN_NT_4_0 = data.VER_MINOR_WIN_NT_4_0;
				_helper_struct.VER_MINOR_WIN_XP = data.VER_MINOR_WIN_XP;
				_helper_struct.VER_NT_DOMAIN_CONTROLLER = data.VER_NT_DOMAIN_CONTROLLER;
				_helper_struct.VER_NT_SERVER = data.VER_NT_SERVER;
				_helper_struct.VER_NT_WORKSTATION = data.VER_NT_WORKSTATION;
				_helper_struct.VER_PLATFORM_WIN32_CE = data.VER_PLATFORM_WIN32_CE;
				_helper_struct.VER_PLATFORM_WIN32_NT = data.VER_PLATFORM_WIN32_NT;
				_helper_struct.VER_PLATFORM_WIN32_WINDOWS = data.VER_PLATFORM_WIN32_WINDOWS;
				_helper_struct.VER_PLATFORM_WIN32s = data.VER_PLATFORM_WIN32s;
				_helper_struct.VER_SUITE_BACKOFFICE = data.VER_SUITE_BACKOFFICE;
				_helper_struct.VER_SUITE_COMMUNICATIONS = data.VER_SUITE_COMMUNICATIONS;
				_helper_struct.VER_SUITE_DATACENTER = data.VER_SUITE_DATACENTER;
				_helper_struct.VER_SUITE_EMBEDDEDNT = data.VER_SUITE_EMBEDDEDNT;
				_helper_struct.VER_SUITE_ENTERPRISE = data.VER_SUITE_ENTERPRISE;
				_helper_struct.VER_SUITE_PERSONAL = data.VER_SUITE_PERSONAL;
				_helper_struct.VER_SUITE_SERVERAPPLIANCE = data.VER_SUITE_SERVERAPPLIANCE;
				_helper_struct.VER_SUITE_SINGLEUSERTS = data.VER_SUITE_SINGLEUSERTS;
				_helper_struct.VER_SUITE_SMALLBUSINESS = data.VER_SUITE_SMALLBUSINESS;
				_helper_struct.VER_SUITE_SMALLBUSINESS_RESTRICTED = data.VER_SUITE_SMALLBUSINESS_RESTRICTED;
				_helper_struct.VER_SUITE_TERMINAL = data.VER_SUITE_TERMINAL;
				_helper_struct.dwBuildNumber = data.dwBuildNumber;
				_helper_struct.dwMajorVersion = data.dwMajorVersion;
				_helper_struct.dwMinorVersion = data.dwMinorVersion;
				_helper_struct.dwOSVersionInfoSize = data.dwOSVersionInfoSize;
				_helper_struct.dwPlatformId = data.dwPlatformId;
				_helper_struct.szCSDVersion = data.szCSDVersion;
				_helper_struct.wProductType = data.wProductType;
				_helper_struct.wReserved = data.wReserved;
				_helper_struct.wServicePackMajor = data.wServicePackMajor;
				_helper_struct.wServicePackMinor = data.wServicePackMinor;
				_helper_struct.wSuiteMask = data.wSuiteMask;
				VER_MINOR_WIN_2000 = _helper_struct.VER_MINOR_WIN_2000;
				VER_MINOR_WIN_95 = _helper_struct.VER_MINOR_WIN_95;
				VER_MINOR_WIN_98 = _helper_struct.VER_MINOR_WIN_98;
				VER_MINOR_WIN_DOTNET_SERVER = _helper_struct.VER_MINOR_WIN_DOTNET_SERVER;
				VER_MINOR_WIN_ME = _helper_struct.VER_MINOR_WIN_ME;
				VER_MINOR_WIN_NT_3_51 = _helper_struct.VER_MINOR_WIN_NT_3_51;
				VER_MINOR_WIN_NT_4_0 = _helper_struct.VER_MINOR_WIN_NT_4_0;
				VER_MINOR_WIN_XP = _helper_struct.VER_MINOR_WIN_XP;
				VER_NT_DOMAIN_CONTROLLER = _helper_struct.VER_NT_DOMAIN_CONTROLLER;
				VER_NT_SERVER = _helper_struct.VER_NT_SERVER;
				VER_NT_WORKSTATION = _helper_struct.VER_NT_WORKSTATION;
				VER_PLATFORM_WIN32_CE = _helper_struct.VER_PLATFORM_WIN32_CE;
				VER_PLATFORM_WIN32_NT = _helper_struct.VER_PLATFORM_WIN32_NT;
				VER_PLATFORM_WIN32_WINDOWS = _helper_struct.VER_PLATFORM_WIN32_WINDOWS;
				VER_PLATFORM_WIN32s = _helper_struct.VER_PLATFORM_WIN32s;
				VER_SUITE_BACKOFFICE = _helper_struct.VER_SUITE_BACKOFFICE;
				VER_SUITE_COMMUNICATIONS = _helper_struct.VER_SUITE_COMMUNICATIONS;
				VER_SUITE_DATACENTER = _helper_struct.VER_SUITE_DATACENTER;
				VER_SUITE_EMBEDDEDNT = _helper_struct.VER_SUITE_EMBEDDEDNT;
				VER_SUITE_ENTERPRISE = _helper_struct.VER_SUITE_ENTERPRISE;
				VER_SUITE_PERSONAL = _helper_struct.VER_SUITE_PERSONAL;
				VER_SUITE_SERVERAPPLIANCE = _helper_struct.VER_SUITE_SERVERAPPLIANCE;
				VER_SUITE_SINGLEUSERTS = _helper_struct.VER_SUITE_SINGLEUSERTS;
				VER_SUITE_SMALLBUSINESS = _helper_struct.VER_SUITE_SMALLBUSINESS;
				VER_SUITE_SMALLBUSINESS_RESTRICTED = _helper_struct.VER_SUITE_SMALLBUSINESS_RESTRICTED;
				VER_SUITE_TERMINAL = _helper_struct.VER_SUITE_TERMINAL;
				dwBuildNumber = _helper_struct.dwBuildNumber;
				dwMajorVersion = _helper_struct.dwMajorVersion;
				dwMinorVersion = _helper_struct.dwMinorVersion;
				dwOSVersionInfoSize = _helper_struct.dwOSVersionInfoSize;
				dwPlatformId = _helper_struct.dwPlatformId;
				// The helper's string is converted back to the wrapper's string form; every other
				// field is assigned directly.
				szCSDVersion = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.szCSDVersion);
				wProductType = _helper_struct.wProductType;
				wReserved = _helper_struct.wReserved;
				wServicePackMajor = _helper_struct.wServicePackMajor;
				wServicePackMinor = _helper_struct.wServicePackMinor;
				wSuiteMask = _helper_struct.wSuiteMask;
				_status_field = 0;
				return ;
			}
			// Any object other than a helper, including null, fails the type test and ends up
			// here.
			throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.executive.setup.DllElementOsVersion+OSVERSIONINFOEX+OSVERSIONINFOEXHelper");
		}
		
		/// <summary>
		/// The helper is pinned once and the address is cached; each call then writes the helper's
		/// current field values into that pinned memory before returning it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8001)]
		public virtual IntPtr getAddr()
		{
			if (_addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
				_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
			}
			// Passing false leaves any earlier contents of the memory in place and does not free
			// them before the write.
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
			return _addr_of_struct_fld;
		}
		
		/// <summary>
		/// Copies the wrapper's fields into _helper_struct and returns it; if a copy is already in
		/// progress the helper is returned as it stands.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8001)]
		public virtual System.Object getUrtStruct()
		{
			OSVERSIONINFOEX.OSVERSIONINFOEXHelper helper;
			if (_status_field != 0)
			{
				helper = _helper_struct;
			}
			else
			{
				_status_field = 1;
				_helper_struct.VER_MINOR_WIN_2000 = VER_MINOR_WIN_2000;
				_helper_struct.VER_MINOR_WIN_95 = VER_MINOR_WIN_95;
				_helper_struct.VER_MINOR_WIN_98 = VER_MINOR_WIN_98;
				_helper_struct.VER_MINOR_WIN_DOTNET_SERVER = VER_MINOR_WIN_DOTNET_SERVER;
				_helper_struct.VER_MINOR_WIN_ME = VER_MINOR_WIN_ME;
				_helper_struct.VER_MINOR_WIN_NT_3_51 = VER_MINOR_WIN_NT_3_51;
				_helper_struct.VER_MINOR_WIN_NT_4_0 = VER_MINOR_WIN_NT_4_0;
				_helper_struct.VER_MINOR_WIN_XP = VER_MINOR_WIN_XP;
				_helper_struct.VER_NT_DOMAIN_CONTROLLER = VER_NT_DOMAIN_CONTROLLER;
				_helper_struct.VER_NT_SERVER = VER_NT_SERVER;
				_helper_struct.VER_NT_WORKSTATION = VER_NT_WORKSTATION;
				_helper_struct.VER_PLATFORM_WIN32_CE = VER_PLATFORM_WIN32_CE;
				_helper_struct.VER_PLATFORM_WIN32_NT = VER_PLATFORM_WIN32_NT;
				_helper_struct.VER_PLATFORM_WIN32_WINDOWS = VER_PLATFORM_WIN32_WINDOWS;
				_helper_struct.VER_PLATFORM_WIN32s = VER_PLATFORM_WIN32s;
				_helper_struct.VER_SUITE_BACKOFFICE = VER_SUITE_BACKOFFICE;
				_helper_struct.VER_SUITE_COMMUNICATIONS = VER_SUITE_COMMUNICATIONS;
				_helper_struct.VER_SUITE_DATACENTER = VER_SUITE_DATACENTER;
				_helper_struct.VER_SUITE_EMBEDDEDNT = VER_SUITE_EMBEDDEDNT;
				_helper_struct.VER_SUITE_ENTERPRISE = VER_SUITE_ENTERPRISE;
				_helper_struct.VER_SUITE_PERSONAL = VER_SUITE_PERSONAL;
				_helper_struct.VER_SUITE_SERVERAPPLIANCE = VER_SUITE_SERVERAPPLIANCE;
				_helper_struct.VER_SUITE_SINGLEUSERTS = VER_SUITE_SINGLEUSERTS;
				_helper_struct.VER_SUITE_SMALLBUSINESS = VER_SUITE_SMALLBUSINESS;
				_helper_struct.VER_SUITE_SMALLBUSINESS_RESTRICTED = VER_SUITE_SMALLBUSINESS_RESTRICTED;
				_helper_struct.VER_SUITE_TERMINAL = VER_SUITE_TERMINAL;
				_helper_struct.dwBuildNumber = dwBuildNumber;
				_helper_struct.dwMajorVersion = dwMajorVersion;
				_helper_struct.dwMinorVersion = dwMinorVersion;
				_helper_struct.dwOSVersionInfoSize = dwOSVersionInfoSize;
				_helper_struct.dwPlatformId = dwPlatformId;
				// The wrapper's string is converted to a System.String so it can be marshaled
				// inline as a fixed-length text field.
				_helper_struct.szCSDVersion = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(szCSDVersion);
				_helper_struct.wProductType = wProductType;
				_helper_struct.wReserved = wReserved;
				_helper_struct.wServicePackMajor = wServicePackMajor;
				_helper_struct.wServicePackMinor = wServicePackMinor;
				_helper_struct.wSuiteMask = wSuiteMask;
				helper = _helper_struct;
				_status_field = 0;
			}
			return helper;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8004)]
		public virtual void initStructHelper(System.Object _struct_helper)
		{
			_helper_struct = (OSVERSIONINFOEX.OSVERSIONINFOEXHelper) _struct_helper;
		}
		
		/// <summary>
		/// Builds a wrapper from either a helper or a native pointer; null returns null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x8009)]
		public static System.Object toJavaStruct(System.Object _obj)
		{
			System.Object result;
			if (_obj == null)
			{
				result = null;
			}
			else
			{
				// An IntPtr is first read into a structure through ptrToStruct, and any other
				// object is cast to the helper type, which throws if it is not one.
				OSVERSIONINFOEX info = new OSVERSIONINFOEX(null, (OSVERSIONINFOEX.OSVERSIONINFOEXHelper) (!(_obj is IntPtr) ? _obj : com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(OSVERSIONINFOEX)), (IntPtr)_obj)));
				// Fills the new wrapper's public fields from its own helper.
				info.copyToJavaStruct(info._helper_struct);
				result = info;
			}
			return result;
		}
		
		/// <summary>
		/// Sequential layout with Unicode text; this is the form the native GetVersionEx call reads
		/// and writes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[JavaFlags(0x8029)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class OSVERSIONINFOEXHelper
		{
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int dwOSVersionInfoSize;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int dwMajorVersion;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int dwMinorVersion;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int dwBuildNumber;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int dwPlatformId;
			/// <summary>
			/// The service-pack text is marshaled inline as exactly 128 characters rather than as a
			/// pointer.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public System.String szCSDVersion;
			[MarshalAs(UnmanagedType.I2)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public short wServicePackMajor;
			[MarshalAs(UnmanagedType.I2)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public short wServicePackMinor;
			[MarshalAs(UnmanagedType.I2)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public short wSuiteMask;
			/// <summary>
			/// Marshaled as a single byte, matching the BYTE field of the native structure.
			/// </summary>
			[MarshalAs(UnmanagedType.I1)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public sbyte wProductType;
			[MarshalAs(UnmanagedType.I1)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public sbyte wReserved;
			/// <summary>
			/// These constant fields are part of the marshaled layout and follow wReserved, each
			/// marshaled as four bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_PLATFORM_WIN32s;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_PLATFORM_WIN32_WINDOWS;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_PLATFORM_WIN32_NT;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_PLATFORM_WIN32_CE;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_SUITE_SMALLBUSINESS;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_SUITE_ENTERPRISE;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_SUITE_BACKOFFICE;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_SUITE_COMMUNICATIONS;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_SUITE_TERMINAL;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_SUITE_SMALLBUSINESS_RESTRICTED;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_SUITE_EMBEDDEDNT;
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_SUITE_DATACENTER;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_SUITE_SINGLEUSERTS;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			public int VER_SUITE_PERSONAL;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			public int VER_SUITE_SERVERAPPLIANCE;
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_MINOR_WIN_95;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			public int VER_MINOR_WIN_98;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			public int VER_MINOR_WIN_ME;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_MINOR_WIN_NT_3_51;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_MINOR_WIN_NT_4_0;
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_MINOR_WIN_2000;
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			public int VER_MINOR_WIN_XP;
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_MINOR_WIN_DOTNET_SERVER;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_NT_WORKSTATION;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8001)]
			[MarshalAs(UnmanagedType.I4)]
			public int VER_NT_DOMAIN_CONTROLLER;
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(0x8001)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int VER_NT_SERVER;
			/// <summary>
			/// The parameterless constructor lets the marshaler and ptrToStruct create instances.
			/// </summary>
			public OSVERSIONINFOEXHelper()
			{}
			
			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
	}
	} // end of inner class OSVERSIONINFOEX
} // end of class DllElementOsVersion
}
