/*
 * Manages Windows NT user and group accounts by calling NetAPI and advapi32 functions through
 * P/Invoke, on top of the Win32 adapter it extends. Each public method makes one or more native
 * calls and turns any status code it does not accept into an OSAdapterException that carries the
 * code. Adding a user to a local group first resolves the user's SID with a two-call
 * LookupAccountName sequence, then passes it to NetLocalGroupAddMembers; both unmanaged blocks are
 * freed in a finally. Setting a password reads the user's level-1 record, replaces only the
 * password, and writes the record back. Creating a user maps an existing account to
 * UserExistsException.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using User = com.renvonix.utils.User;
using UserExistsException = com.renvonix.utils.UserExistsException;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using OSAdapter = com.renvonix.os.OSAdapter;
using Win32Adapter = com.renvonix.os.win32.Adapter;
using DllLib = com.ms.dll.DllLib;
using Class = java.lang.Class;
using String = System.String;
namespace com.renvonix.os.winnt
{
	
	public partial class Adapter : Win32Adapter
	{
		/// <summary>
		/// Win32 error codes compared against the status values that the native account calls
		/// return.
		/// </summary>
		public const int ERROR_ACCESS_DENIED = 5;
		public const int ERROR_PRIVILEGE_NOT_HELD = 1314;
		public const int ERROR_LOGON_FAILURE = 1326;
		public const int ERROR_NO_SUCH_MEMBER = 1387;
		public const int ERROR_INVALID_MEMBER = 1388;
		public const int ERROR_MEMBER_IN_ALIAS = 1378;
		public const int ERROR_ALIAS_EXISTS = 1379;
		public const int ERROR_MORE_DATA = 234;
		
		public const int NERR_Success = 0;
		public const int NERR_BASE = 2100;
		/// <summary>
		/// Each NERR value is an offset from NERR_BASE, so NERR_GroupNotFound is 2100 + 120 = 2220
		/// and NERR_UserExists is 2100 + 124 = 2224.
		/// </summary>
		public const int NERR_GroupNotFound = (NERR_BASE + 120);
		public const int NERR_UserNotFound = (NERR_BASE + 121);
		public const int NERR_GroupExists = (NERR_BASE + 123);
		public const int NERR_UserExists = (NERR_BASE + 124);
		public const int NERR_NotPrimary = (NERR_BASE + 126);
		public const int NERR_UserInGroup = (NERR_BASE + 136);
		public const int NERR_UserNotInGroup = (NERR_BASE + 137);
		public const int NERR_AccountExpired = (NERR_BASE + 139);
		public const int NERR_PasswordExpired = (NERR_BASE + 142);
		public const int NERR_PasswordCantChange = (NERR_BASE + 143);
		public const int NERR_PasswordHistConflict = (NERR_BASE + 144);
		public const int NERR_PasswordTooShort = (NERR_BASE + 145);
		public const int NERR_InvalidComputer = (NERR_BASE + 251);
		
		/// <summary>
		/// Comment text stored on groups and users this adapter creates; createUser writes
		/// USER_COMMENT into the new account's comment field.
		/// </summary>
		private const string GROUP_COMMENT = "Group created by Renvonix server";
		private const string USER_COMMENT = "User created by Renvonix server";
		
		private const int DS_FORCE_REDISCOVERY = 0x00000001;
		private const int DS_DIRECTORY_SERVICE_REQUIRED = 0x00000010;
		private const int DS_DIRECTORY_SERVICE_PREFERRED = 0x00000020;
		private const int DS_GC_SERVER_REQUIRED = 0x00000040;
		private const int DS_PDC_REQUIRED = 0x00000080;
		private const int DS_BACKGROUND_ONLY = 0x00000100;
		private const int DS_IP_REQUIRED = 0x00000200;
		private const int DS_KDC_REQUIRED = 0x00000400;
		private const int DS_TIMESERV_REQUIRED = 0x00000800;
		private const int DS_WRITABLE_REQUIRED = 0x00001000;
		private const int DS_GOOD_TIMESERV_PREFERRED = 0x00002000;
		private const int DS_AVOID_SELF = 0x00004000;
		private const int DS_ONLY_LDAP_NEEDED = 0x00008000;
		private const int DS_IS_FLAT_NAME = 0x00010000;
		private const int DS_IS_DNS_NAME = 0x00020000;
		private const int DS_RETURN_DNS_NAME = 0x40000000;
		/// <summary>
		/// The unchecked cast is required because 0x80000000 is above int.MaxValue; the stored
		/// value is the sign bit, -2147483648.
		/// </summary>
		private const int DS_RETURN_FLAT_NAME = unchecked((int)0x80000000);
		private const int LOGON32_LOGON_INTERACTIVE = 2;
		private const int LOGON32_LOGON_NETWORK = 3;
		private const int LOGON32_LOGON_BATCH = 4;
		private const int LOGON32_LOGON_SERVICE = 5;
		private const int LOGON32_PROVIDER_DEFAULT = 0;
		private const int LOGON32_PROVIDER_WINNT35 = 1;
		private const int LOGON32_PROVIDER_WINNT40 = 2;
		private const int LOGON32_PROVIDER_WINNT50 = 3;
		private const int FILTER_TEMP_DUPLICATE_ACCOUNTS = 0x0001;
		private const int FILTER_NORMAL_ACCOUNT = 0x0002;
		private const int FILTER_INTERDOMAIN_TRUST_ACCOUNT = 0x0008;
		private const int FILTER_WORKSTATION_TRUST_ACCOUNT = 0x0010;
		private const int FILTER_SERVER_TRUST_ACCOUNT = 0x0020;
		private const int SV_TYPE_WORKSTATION = 0x00000001;
		private const int SV_TYPE_DOMAIN_CTRL = 0x00000008;
		/// <summary>
		/// Same unchecked conversion as DS_RETURN_FLAT_NAME, so this flag is also the negative
		/// value -2147483648.
		/// </summary>
		private const int SV_TYPE_DOMAIN_ENUM = unchecked((int)0x80000000);
		private const int PROCESS_QUERY_INFORMATION = 0x0400;
		private const int TOKEN_QUERY = 0x0008;
		/// <summary>
		/// Starting capacity, in characters, of the domain-name buffer that addUserToLocalGroup
		/// hands to LookupAccountName.
		/// </summary>
		private const int MAX_NAME_SIZE = 80;
		private const string GROUPS_NONE = "None";
		private const int GUID_SIZE = 16;
		private const int NET_DISPLAY_MACHINE = 2;
		private const int NET_DISPLAY_GROUP = 3;
		private const int MAX_NETQUERY_ENTRIES = 1000;
		private const int MAX_NETQUERY_LENGTH = -1;
		private const int TOKEN_GROUPS = 2;
		private const int TOKEN_PRIVILEGES = 3;
		private const int TOKEN_OWNER = 4;
		private const int TOKEN_PRIMARY_GROUP = 5;
		private const int TOKEN_DEFAULT_DACL = 6;
		private const int TOKEN_SOURCE = 7;
		private const int TOKEN_TYPE = 8;
		private const int TOKEN_IMPERSONATION_LEVEL = 9;
		private const int TOKEN_STATISTICS = 10;
		private const int TOKEN_RESTRICTED_SIDS = 11;
		private const int SID_TYPE_USER = 1;
		private const int SID_TYPE_GROUP = 2;
		private const int SID_TYPE_DOMAIN = 3;
		private const int SID_TYPE_ALIAS = 4;
		private const int SID_TYPE_WELL_KNOWN_GROUP = 5;
		private const int SID_TYPE_DELETED_ACCOUNT = 6;
		private const int SID_TYPE_INVALID = 7;
		private const int SID_TYPE_UNKNOWN = 8;
		private const int GR_GDIOBJECTS = 0;
		private const int GR_USEROBJECTS = 1;
		/// <summary>
		/// -1 is passed as the preferred maximum length so that NetAPI allocates a buffer large
		/// enough for every entry.
		/// </summary>
		private const int MAX_PREFERRED_LENGTH = -1;
		public const int ERROR_MEMBER_NOT_IN_ALIAS = 1377;
		public const int ERROR_MEMBER_NOT_IN_GROUP = 1321;
		public const int SidTypeUser = SID_TYPE_USER;
		private const int TIMEQ_FOREVER = -1;
		private const int UF_ACCOUNTDISABLE = 0x0002;
		private const int UF_LOCKOUT = 0x0010;
		private const int UF_PASSWD_NOTREQD = 0x0020;
		private const int UF_PASSWD_CANT_CHANGE = 0x0040;
		private const int UF_DONT_EXPIRE_PASSWD = 0x10000;
		
		// The groups under which Adapter.UsersAndGroups names these constants.
		private static class NERR { public const int NERR_Success = Adapter.NERR_Success, NERR_GroupExists = Adapter.NERR_GroupExists, NERR_UserNotFound = Adapter.NERR_UserNotFound, ERROR_MORE_DATA = Adapter.ERROR_MORE_DATA; }
		/// <summary>
		/// Account-control bit flags. Each is a distinct power of two, so several can be ORed into
		/// one flags word.
		/// </summary>
		private static class USER_FLAGS { public const int UF_ACCOUNTDISABLE = Adapter.UF_ACCOUNTDISABLE, UF_LOCKOUT = Adapter.UF_LOCKOUT, UF_PASSWD_NOTREQD = Adapter.UF_PASSWD_NOTREQD, UF_PASSWD_CANT_CHANGE = Adapter.UF_PASSWD_CANT_CHANGE, UF_DONT_EXPIRE_PASSWD = Adapter.UF_DONT_EXPIRE_PASSWD; }
		private static class GUIRESOURCEFLAGS { public const int GR_GDIOBJECTS = Adapter.GR_GDIOBJECTS, GR_USEROBJECTS = Adapter.GR_USEROBJECTS; }
		private static class NETWORK_TYPES { public const int SV_TYPE_DOMAIN_ENUM = Adapter.SV_TYPE_DOMAIN_ENUM; }
		
		/// <summary>
		/// Native handles and buffer addresses are passed as plain int values in these
		/// declarations. Success is reported through the bool or int result.
		/// </summary>
		[DllImport("kernel32",CharSet=CharSet.Ansi)]
		public static extern bool CloseHandle(int handle);
		[DllImport("ole32",CharSet=CharSet.Ansi)]
		public static extern int CoCreateGuid(int pguid);
		[DllImport("kernel32",CharSet=CharSet.Ansi)] private static extern int GetCurrentProcessId();
		[DllImport("user32",CharSet=CharSet.Ansi)] private static extern int GetGuiResources(int hProcess, int type);
		[DllImport("kernel32",CharSet=CharSet.Ansi)] private static extern int GetLastError();
		/// <summary>
		/// returnLength is a one-element array used as an out parameter that receives the byte
		/// count the token query needs or wrote.
		/// </summary>
		[DllImport("advapi32",CharSet=CharSet.Ansi)] private static extern bool GetTokenInformation(int handle, int tokenInformationClass, int tokenInformation, int tokenInformationSize, [In, Out] int[]  returnLength);
		[DllImport("netapi32", CharSet=CharSet.Unicode)] private static extern int NetApiBufferFree(int pBuffer);
		/// <summary>
		/// parm_err is a one-element array. When the call rejects its input, NetAPI writes the
		/// index of the offending field there.
		/// </summary>
		[DllImport("Netapi32.dll")] private static extern int NetGroupAdd([MarshalAs(UnmanagedType.BStr)] String servername, int level, GROUP_INFO_1 p, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] parm_err);
		[DllImport("Netapi32.dll")] private static extern int NetLocalGroupAdd([MarshalAs(UnmanagedType.BStr)] String servername, int level, LOCALGROUP_INFO_1 p, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] parm_err);
		[DllImport("Netapi32.dll")] private static extern int NetUserAdd([MarshalAs(UnmanagedType.BStr)] String servername, int level, USER_INFO_11 pUserInfo, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] parm_err);
		[DllImport("kernel32",CharSet=CharSet.Ansi)] public static extern int OpenProcess(int dwDesiredAccess, bool bInheritHandle, int dwProcessId);
		[DllImport("advapi32",CharSet=CharSet.Ansi)] public static extern bool OpenProcessToken(int processHandle, int desiredAccess, [In, Out] int[] pToken);
		/// <summary>
		/// Each pointer-to-pointer argument is a one-element int array that receives the address of
		/// a buffer NetAPI allocates. NetApiBufferFree must release that buffer.
		/// </summary>
		[DllImport("netapi32", EntryPoint="NetUserGetGroups", CharSet=CharSet.Unicode)] private static extern int netapi32_NetUserGetGroups(String serverName, String userName, int level, /* void ** */ [In, Out] int[] pGroupInfo, int preferredMaximumLength , /* int * */ [In, Out] int[] entriesRead, /* int * */ [In, Out] int[] totalEntries);
		[DllImport("netapi32", EntryPoint="NetUserGetInfo", CharSet=CharSet.Unicode)] private static extern int netapi32_NetUserGetInfo(String serverName, String userName, int level, /* void ** */ [In, Out] int[] pUserInfo);
		[DllImport("netapi32", EntryPoint="NetUserGetLocalGroups", CharSet=CharSet.Unicode)] private static extern int netapi32_NetUserGetLocalGroups(String serverName, String userName, int level, int flags, /* void ** */ [In, Out] int[] pGroupInfo, int preferredMaximumLength , /* int * */ [In, Out] int[] entriesRead, /* int * */ [In, Out] int[] totalEntries);
		[DllImport("netapi32", EntryPoint="NetUserSetInfo", CharSet=CharSet.Unicode)] private static extern int netapi32_NetUserSetInfo(String serverName, String userName, int level, int pUserInfo, /* Int32 * */ [In, Out] int[] parmErr);
		
		/// @exception OSAdapter.OSAdapterException Thrown
		public override void addUserToGlobalGroup(String serverName, String userName, String groupName)
		{
			// NetGroupAddUser takes the group name before the user name, which is the reverse of
			// this method's parameter order.
			int code = NetGroupAddUser(serverName, groupName, userName);
			
			switch (code)
			{
				// A user who is already a member counts as success, so repeating the call does not
				// throw.
				case NERR_Success:  case NERR_UserInGroup:
					return ;
				
				default: 
					// ERROR_MEMBER_IN_ALIAS and 1320 also return quietly. Every other code throws
					// with the code attached.
					if (code != ERROR_MEMBER_IN_ALIAS && code != 1320)
					{
						throw new OSAdapter.OSAdapterException("addUserToGlobalGroup failed, error code = " + code, code);
					}
					return ;
				
			}
		}
		
		/// @exception OSAdapter.OSAdapterException Thrown
		public override void addUserToLocalGroup(String serverName, String userName, String groupName)
		{
			// Zero marks an unallocated block, so the finally frees only the blocks that were
			// actually obtained.
			int sid = 0;
			int pLocalgroupMembersInfo0 = 0;
			
			try
			{
				StringBuilder domain = new StringBuilder(MAX_NAME_SIZE);
				int[] cbSid = new int[1];
				// A zero-size request with a null (0) SID buffer makes the first lookup report the
				// required SID size in cbSid[0] without copying anything.
				cbSid[0] = 0;
				int[] cbDomain = new int[1];
				// cbDomain starts at the builder's capacity of 80 so the lookup knows how much
				// room the domain buffer has.
				cbDomain[0] = domain.Capacity;
				int[] sidType = new int[1];
				
				// first call to get size of sid
				LookupAccountName(serverName, userName, 0, cbSid, domain, cbDomain, sidType);
				// check sid size
				if (cbSid[0] == 0)
				{
					int code = GetLastError();
					throw new OSAdapter.OSAdapterException("LookupAccountName failed, error code = " + code, code);
				}
				
				// allocate memory for sid
				sid = DllLib.allocHGlobal(cbSid[0]);
				if (!LookupAccountName(serverName, userName, sid, cbSid, domain, cbDomain, sidType))
				{
					int code = GetLastError();
					throw new OSAdapter.OSAdapterException("LookupAccountName failed, error code = " + code, code);
				}
				
				// create LOCALGROUP_MEMBERS_INFO_0
				pLocalgroupMembersInfo0 = DllLib.allocHGlobal(DllLib.sizeOf(Class.FromType(typeof(LOCALGROUP_MEMBERS_INFO_0))));
				LOCALGROUP_MEMBERS_INFO_0 localgroupMembersInfo0 = (LOCALGROUP_MEMBERS_INFO_0) DllLib.ptrToStruct(Class.FromType(typeof(LOCALGROUP_MEMBERS_INFO_0)), pLocalgroupMembersInfo0);
				localgroupMembersInfo0.lgrmi0_sid = sid;
				DllLib.propagateStructFields(localgroupMembersInfo0, false);
				
				// add user to group
				int code2 = NetLocalGroupAddMembers(serverName, groupName, 0, pLocalgroupMembersInfo0, 1);
				switch (code2)
				{
					
					// The accepted codes match addUserToGlobalGroup, so an existing membership
					// does not throw.
					case NERR_Success:  case NERR_UserInGroup:
						break;
					
					default: 
						if (code2 != ERROR_MEMBER_IN_ALIAS && code2 != 1320)
						{
							throw new OSAdapter.OSAdapterException("addUserToLocalGroup failed, error code = " + code2, code2);
						}
						break;
					
				}
			}
			finally
			{
				// This runs whether the method returns or throws, so neither the SID nor the
				// member struct outlives the call.
				if (sid != 0)
				{
					DllLib.freeHGlobal(sid);
					sid = 0;
				}
				if (pLocalgroupMembersInfo0 != 0)
				{
					DllLib.freeHGlobal(pLocalgroupMembersInfo0);
					pLocalgroupMembersInfo0 = 0;
				}
			}
		}
		
		/// @exception OSAdapter.OSAdapterException Thrown
		public override void changeUserPassword(String serverName, String userName, String oldPassword, String newPassword)
		{
			// Any non-success status throws an exception carrying only the code, with no extra
			// message.
			int code = NetUserChangePassword(serverName, userName, oldPassword, newPassword);
			if (code != NERR_Success)
			{
				throw new OSAdapter.OSAdapterException(code);
			}
		}
		
		/// @exception OSAdapter.OSAdapterException Thrown
		public override void setUserPassword(String serverName, String userName, String password)
		{
			int pUserInfo = 0;
			
			try
			{
				// userInfoBuffer[0] receives the address of the level-1 record that NetAPI
				// allocates for this user.
				int[] userInfoBuffer = new int[1];
				int code = NetUserGetInfo(serverName, userName, 1, userInfoBuffer);
				if (code != NERR_Success)
				{
					throw new OSAdapter.OSAdapterException(code);
				}
				// The address is kept in pUserInfo, outside the try block's locals, so that the
				// finally can release it.
				pUserInfo = userInfoBuffer[0];
				// Only the password is changed, and the record is written back into the same
				// buffer. When the full level-1 record is sent back, every other field keeps its
				// current value.
				USER_INFO_1 userInfo = (USER_INFO_1) DllLib.ptrToStruct(Class.FromType(typeof(USER_INFO_1)), pUserInfo);
				userInfo.usri1_password = password;
				DllLib.propagateStructFields(userInfo, false);
				
				int[] parmErr = new int[1];
				code = NetUserSetInfo(serverName, userName, 1, pUserInfo, parmErr);
				if (code != NERR_Success)
				{
					// parmErr[0] is logged with the code to show which field the set call
					// rejected.
					ApplicationContext.debug("NetUserSetInfo failed, error code = " + code + " paremErr = " + parmErr[0]);
					throw new OSAdapter.OSAdapterException(code);
				}
			}
			finally
			{
				// Releases the buffer NetUserGetInfo allocated. This runs on both the success path
				// and the failure path.
				NetApiBufferFree(pUserInfo);
			}
		}
		
		/// @exception OSAdapter.OSAdapterException Thrown
		/// @exception UserExistsException Thrown
		public override void createUser(String serverName, String userName, String password)
		{
			try
			{
				// Builds the level-1 record for the new account in managed form. NetUserAdd
				// marshals it directly, with no manual unmanaged allocation.
				USER_INFO_11 userInfo = new USER_INFO_11(this);
				userInfo.comment = USER_COMMENT;
				userInfo.usri1_flags = 66049;
				// Null home directory and logon script path leave both settings empty for the new
				// account.
				userInfo.usri1_home_dir = null;
				userInfo.usri1_name = userName;
				userInfo.usri1_password = password;
				// A password age of 0 is written with the other fields of the new record.
				userInfo.usri1_password_age = 0;
				userInfo.usri1_priv = 1;
				userInfo.usri1_script_path = null;
				int[] parmErr = new int[1];
				int code = NetUserAdd(serverName, 1, userInfo, parmErr);
				switch (code)
				{
					
					case NERR_Success:
						break;
					
					// An existing account (2224) becomes UserExistsException wrapping a User for
					// that name, so callers can tell a duplicate apart from other failures.
					case NERR_UserExists:
						throw new UserExistsException(new User(userName));
					
					default: 
						// The exception is built before logging so the debug line can include its
						// message. That same instance is then thrown.
						OSAdapter.OSAdapterException ex = new OSAdapter.OSAdapterException(code);
						ApplicationContext.debug("Unable to create user '" + userName + "'.  " + ex.getMessage());
						throw ex;
				}
			}
			finally
			{
			}
		}
	}
}
