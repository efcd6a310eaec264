/*
 * Reads and changes Windows accounts and group memberships through the Net API and advapi32
 * functions declared at the end of the class. Those functions take native pointers as plain ints
 * and hand pointers back through one-element Int32 arrays. Query methods share one pattern: call
 * the API, check the status, read the returned buffer with DllLib.ptrToStruct at a stride of the
 * struct's marshalled size, then release it with NetApiBufferFree. Membership listings page with a
 * resume handle until the status is no longer ERROR_MORE_DATA. Two converters map between
 * UserAccount and USER_INFO_3, using the same five flag bits in both directions.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;

namespace com.renvonix.os.winnt
{
	
	
	public partial class Adapter : com.renvonix.os.win32.Adapter
	{
		/// <summary>
		/// Returns the names of the local groups the user belongs to, as an Array of strings, and
		/// throws OSAdapterException with the API status on any non-zero result.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getLocalGroupsForUser(System.String serverName, System.String userName) //throws OSAdapter.OSAdapterException
		{
			// Starts at 0 so the finally block has a defined value to free even when the call
			// fails before a buffer address is stored.
			int pBuffer = 0;
			try
			{
				System.Int32[] groupCount = new System.Int32[1];
				System.Int32[] totalGroupCount = new System.Int32[1];
				// One-element arrays act as out parameters: the [In, Out] marshalling copies the
				// native writes back into element 0.
				System.Int32[] resumeHandle = new System.Int32[1];
				
				int result = NetUserGetLocalGroups(serverName, userName, 0, 0, groupCount, - 1, totalGroupCount, resumeHandle);
				if (result != 0)
				{
					throw new OSAdapter.OSAdapterException("NetUserGetGroups failed, error code = " + result, result);
				}

				pBuffer = groupCount[0];

				int groupStructSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LOCALGROUP_USERS_INFO_0));
				com.fenvovio.jgl.Array groups = new com.fenvovio.jgl.Array();
				// Entry i is read at pBuffer + i * groupStructSize, so with a 4-byte struct entry
				// 2 would sit at pBuffer + 8.
				for (int i = 0; i < totalGroupCount[0]; i++)
				{
					LOCALGROUP_USERS_INFO_0 lui = (LOCALGROUP_USERS_INFO_0) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LOCALGROUP_USERS_INFO_0)),pBuffer + (i * groupStructSize));
					groups.add(lui.lgrui0_name);
				}

				return groups;
			}
			finally
			{
				// Runs on both the return and the throw paths, so the buffer is released whether
				// or not the names were read.
				NetApiBufferFree(pBuffer);
			}
			
		}
		
		/// <summary>
		/// Lists the users of a global (domain) group, collecting every page of results before
		/// returning.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getUsersForGlobalGroup(System.String serverName, System.String groupName) //throws OSAdapter.OSAdapterException
		{
			com.fenvovio.jgl.Array users = new com.fenvovio.jgl.Array();

			System.Int32[] groupCount = new System.Int32[1];
			System.Int32[] totalGroupCount = new System.Int32[1];
			System.Int32[] pUserInfo = new System.Int32[1];
			System.Int32[] resumeHandle = new System.Int32[1];
			// A resume handle of 0 asks for the first page, and the API advances it on each call
			// so the next loop pass continues where the last one stopped.
			resumeHandle[0] = 0;
			
			int moreData = 0;
			do
			{
				moreData = NetGroupGetUsers(serverName, groupName, 0, pUserInfo, - 1, groupCount, totalGroupCount, resumeHandle);
				switch (moreData)
				{
					
					// Success and ERROR_MORE_DATA both carry entries to read; only the loop
					// condition tells them apart.
					case Adapter.NERR_Success: 
					case Adapter.ERROR_MORE_DATA: 
						break;
					
					// A missing group gets its own exception type so callers can tell it from
					// other API failures.
					case Adapter.NERR_GroupNotFound: 
						throw new GroupNotFoundException(groupName);
					
					default: 
						throw new OSAdapter.OSAdapterException("Could not get user list, error code = " + moreData, moreData);
					
				}
				int numUsers = groupCount[0];
				int pGroupInfo = pUserInfo[0];
				int groupStructSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GROUP_USERS_INFO_0));
				
				// groupCount holds the entries in this page only, not the total, so each pass
				// reads just the batch it received.
				for (int i = 0; i < numUsers; i++)
				{
					GROUP_USERS_INFO_0 lui = (GROUP_USERS_INFO_0) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(GROUP_USERS_INFO_0)),pGroupInfo + (i * groupStructSize));
					System.String userName = lui.grui0_name;
					users.add(userName);
				}
				// Each page is a separate API buffer, so it is freed before the next call
				// overwrites pUserInfo.
				NetApiBufferFree(pGroupInfo);
			}
			while (moreData == ERROR_MORE_DATA);
			
			return users;
		}
		
		/// <summary>
		/// Lists the user members of a local group, paging the same way as getUsersForGlobalGroup
		/// but at info level 1, which also returns each member's SID type.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getUsersForLocalGroup(System.String serverName, System.String groupName) //throws OSAdapter.OSAdapterException
		{
			com.fenvovio.jgl.Array users = new com.fenvovio.jgl.Array();

			System.Int32[] groupCount = new System.Int32[1];
			System.Int32[] totalGroupCount = new System.Int32[1];
			System.Int32[] pMemberInfo = new System.Int32[1];
			System.Int32[] resumeHandle = new System.Int32[1];
			resumeHandle[0] = 0;
			
			int moreData = 0;
			do
			{
				moreData = NetLocalGroupGetMembers(serverName, groupName, 1, pMemberInfo, - 1, groupCount, totalGroupCount, resumeHandle);
				switch (moreData)
				{
					
					case Adapter.NERR_Success: 
					case Adapter.ERROR_MORE_DATA: 
						break;
					
					case Adapter.NERR_GroupNotFound: 
						throw new GroupNotFoundException(groupName);
					
					default: 
						throw new OSAdapter.OSAdapterException("Could not get user list, error code = " + moreData, moreData);
					
				}
				int numUsers = groupCount[0];
				int pGroupInfo = pMemberInfo[0];
				// Level 1 entries are LOCALGROUP_MEMBERS_INFO_1, so the stride must come from that
				// struct, not from the level 0 one.
				int groupStructSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_1));
				
				LOCALGROUP_MEMBERS_INFO_1 lui;
				for (int i = 0; i < numUsers; i++)
				{
					lui = (LOCALGROUP_MEMBERS_INFO_1) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LOCALGROUP_MEMBERS_INFO_1)),pGroupInfo + (i * groupStructSize));
					int groupRetVal = lui.lgrmi1_sidusage;
					// Only members whose SID type is SidTypeUser are kept, so nested groups and
					// other kinds are dropped: members alice (user) and Admins (group) yield just
					// alice.
					if (groupRetVal == Adapter.SidTypeUser)
					{
						System.String userName = lui.lgrmi1_name;
						users.add(userName);
					}
				}
				
				// Freed once per page, after all of that page's entries have been read.
				NetApiBufferFree(pGroupInfo);
			}
			while (moreData == ERROR_MORE_DATA);
			
			return users;
		}
		
		/// <summary>
		/// Reads the account at level 1 and reports it as enabled when the UF_ACCOUNTDISABLE bit is
		/// clear in its flags.
		/// </summary>
		public override bool isUserEnabled(System.String serverName, System.String userName) //throws OSAdapter.OSAdapterException
		{
			int pBuffer = 0;
			try
			{
				System.Int32[] pUserInfo = new System.Int32[1];
				int result = NetUserGetInfo(serverName, userName, 1, pUserInfo);
				
				if (result != 0)
				{
					throw new OSAdapter.OSAdapterException(result);
				}
				
				pBuffer = pUserInfo[0];
				USER_INFO_1 ui1 = (USER_INFO_1) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1)),pBuffer);
				// With flags that include UF_ACCOUNTDISABLE the masked value is non-zero and the
				// method returns false; without it, the masked value is 0 and the result is true.
				return ((ui1.usri1_flags & UF_ACCOUNTDISABLE) == 0);
			}
			finally
			{
				NetApiBufferFree(pBuffer);
			}
		}
		
		/// <summary>
		/// Answers true when the account exists, false when the API reports NERR_UserNotFound, and
		/// throws for every other status.
		/// </summary>
		public override bool isUserOnServer(System.String serverName, System.String userName) //throws OSAdapter.OSAdapterException
		{
			int pBuffer = 0;
			try
			{
				System.Int32[] pUserInfo = new System.Int32[1];
				int result = NetUserGetInfo(serverName, userName, 1, pUserInfo);
				// The pointer is stored before the status is checked, so the finally block frees
				// whatever the API returned on every branch.
				pBuffer = pUserInfo[0];
				switch (result)
				{
					
					case Adapter.NERR_Success: 
					case Adapter.NERR_UserNotFound: 
						// Both cases land here, and the comparison turns them into true or false.
						return (result == Adapter.NERR_Success);
					
					default: 
						throw new OSAdapter.OSAdapterException(result);
					
				}
			}
			finally
			{
				NetApiBufferFree(pBuffer);
			}
		}
		
		/// <summary>
		/// Checks a user's password with an interactive logon and returns nothing; success means
		/// the credentials were accepted, and failure throws with the last Win32 error.
		/// </summary>
		public override void  logonUser(User user, System.String password) //throws OSAdapter.OSAdapterException
		{
			int Token = 0;
			try
			{
				System.Int32[] pToken = new System.Int32[1];
				
				// LogonUser is declared with CharSet.Ansi, so the strings are marshalled as ANSI
				// and the platform's ANSI entry point is used.
				bool retVal = LogonUser(user.getUserName(), user.getDomainName(), password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, pToken);
				if (retVal)
				{
					Token = pToken[0];
				}
				else
				{
					int result = GetLastError();
					throw new OSAdapter.OSAdapterException("Logon failed, error code = " + result, result);
				}
			}
			finally
			{
				// The logon token is not kept; it is closed at once, and only when a token was
				// actually received.
				if (Token != 0)
				{
					CloseHandle(Token);
				}
			}
		}
		
		/// <summary>
		/// Removes a user from a global group and treats "not a member" statuses as success, so
		/// calling it twice has the same effect as calling it once.
		/// </summary>
		public override void  removeUserFromGlobalGroup(System.String serverName, System.String userName, System.String groupName) //throws UserNotFoundException, OSAdapter.OSAdapterException
		{
			// The API takes the group name before the user name, the reverse of this method's
			// parameter order.
			int result = NetGroupDelUser(serverName, groupName, userName);
			switch (result)
			{
				
				case Adapter.NERR_Success: 
				case Adapter.NERR_UserNotInGroup: 
				case Adapter.ERROR_MEMBER_NOT_IN_ALIAS: 
				case Adapter.ERROR_MEMBER_NOT_IN_GROUP: 
					break;
				
				default: 
					// A missing user gets UserNotFoundException; any other status falls through to
					// the generic adapter exception.
					if (result == Adapter.NERR_UserNotFound)
					{
						throw new com.renvonix.utils.UserNotFoundException(userName);
					}
					throw new OSAdapter.OSAdapterException("addUserToGlobalGroup failed, error code = " + result, result);
				
			}
		}
		
		/// <summary>
		/// Removes a user from a local group by SID: it confirms the user exists, resolves the name
		/// to a SID, wraps the SID in a one-entry member record and deletes that member.
		/// </summary>
		public override void  removeUserFromLocalGroup(System.String serverName, System.String userName, System.String groupName) //throws UserNotFoundException, OSAdapter.OSAdapterException
		{
			int pSid = 0;
			int pMember = 0;
			try
			{
				// Checking first turns an unknown user into UserNotFoundException before any
				// native memory is allocated.
				if (!isUserOnServer(serverName, userName))
				{
					throw new com.renvonix.utils.UserNotFoundException(userName);
				}
				
				StringBuilder domainSB = new System.Text.StringBuilder(MAX_NAME_SIZE);
				System.Int32[] SizeSid = new System.Int32[1];
				// A size of 0 with a null SID pointer makes the first LookupAccountName call a
				// size query that reports the SID length it needs.
				SizeSid[0] = 0;
				System.Int32[] SizeDomain = new System.Int32[1];
				SizeDomain[0] = domainSB.Capacity;
				System.Int32[] useType = new System.Int32[1];
				LookupAccountName(serverName, userName, 0, SizeSid, domainSB, SizeDomain, useType);
				// A size that is still 0 after the query means the lookup could not even measure
				// the SID, so the error is raised here.
				if (SizeSid[0] == 0)
				{
					int result = GetLastError();
					throw new OSAdapter.OSAdapterException("LookupAccountName failed, error code = " + result, result);
				}
				
				// The SID buffer is sized from the query and owned by this method, which is why
				// the finally block frees it with freeHGlobal rather than NetApiBufferFree.
				pSid = DllLib.allocHGlobal(SizeSid[0]);
				if (!LookupAccountName(serverName, userName, pSid, SizeSid, domainSB, SizeDomain, useType))
				{
					int result = GetLastError();
					throw new OSAdapter.OSAdapterException("LookupAccountName failed, error code = " + result, result);
				}
				
				// The member record is built in native memory: the struct is read from the new
				// block, its SID field is set, and propagateStructFields pushes the change into
				// the block before it is passed to the API.
				pMember = DllLib.allocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_0)));
				LOCALGROUP_MEMBERS_INFO_0 members = (LOCALGROUP_MEMBERS_INFO_0) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LOCALGROUP_MEMBERS_INFO_0)),pMember);
				members.lgrmi0_sid = pSid;
				DllLib.propagateStructFields(members, false);
				// Level 0 with a count of 1 tells the API the block holds exactly one
				// LOCALGROUP_MEMBERS_INFO_0 entry.
				int result2 = NetLocalGroupDelMembers(serverName, groupName, 0, pMember, 1);
				
				switch (result2)
				{
					
					// As with global groups, "not a member" results count as success, so removing
					// a user who is already gone does not throw.
					case Adapter.NERR_Success: 
					case Adapter.NERR_UserNotInGroup: 
					case Adapter.ERROR_MEMBER_NOT_IN_ALIAS: 
					case Adapter.ERROR_MEMBER_NOT_IN_GROUP: 
						break;
					
					default: 
						throw new OSAdapter.OSAdapterException("removeUserFromLocalGroup failed, error code = " + result2, result2);
					
				}
			}
			finally
			{
				// Each block is freed only if it was allocated, because an early throw can leave
				// one or both pointers at 0.
				if (pSid != 0)
				{
					DllLib.freeHGlobal(pSid);
				}
				if (pMember != 0)
				{
					DllLib.freeHGlobal(pMember);
				}
			}
		}
		
		
		/// <summary>
		/// Reads the user's own comment through the level 10 account record and throws
		/// OSAdapterException on any non-zero status.
		/// </summary>
		public override System.String getUserComment(System.String serverName, System.String userName) //throws OSAdapter.OSAdapterException
		{
			int pBuffer = 0;
			try
			{
				System.Int32[] pUserInfo = new System.Int32[1];
				int result = NetUserGetInfo(serverName, userName, 10, pUserInfo); // USER_INFO_10
				
				if (result != 0)
				{
					throw new OSAdapter.OSAdapterException(result);
				}
				
				pBuffer = pUserInfo[0];
				USER_INFO_10 ui10 = (USER_INFO_10) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_10)),pBuffer);
				return ui10.usri10_usr_comment;
			}
			finally
			{
				NetApiBufferFree(pBuffer);
			}
		}
		
		/// <summary>
		/// Writes only the user comment through the level 1012 record, so no other account fields
		/// are sent to the API.
		/// </summary>
		public override void  setUserComment(System.String serverName, System.String userName, System.String userComment) //throws OSAdapter.OSAdapterException
		{
			int pUserInfo = 0;
			try
			{
				// The record lives in memory this method allocates, so it is released with
				// freeHGlobal in the finally block, not with NetApiBufferFree.
				pUserInfo = DllLib.allocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(USER_INFO_1012)));
				USER_INFO_1012 info1012 = (USER_INFO_1012) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1012)),pUserInfo);
				info1012.usri1012_usr_comment = userComment;
				DllLib.propagateStructFields(info1012, false);
				// paramErr receives the API's parameter index on failure; the method throws on the
				// status code alone.
				System.Int32[] paramErr = new System.Int32[1];
				int result = NetUserSetInfo(serverName, userName, 1012, pUserInfo, paramErr); // USER_INFO_1012
				
				if (result != 0)
				{
					throw new OSAdapter.OSAdapterException(result);
				}
			}
			finally
			{
				DllLib.freeHGlobal(pUserInfo);
			}
		}
		
		/// <summary>
		/// Copies a UserAccount into the given USER_INFO_3 and returns that same instance; fields
		/// the method does not touch, such as usri3_name and usri3_priv, keep their existing
		/// values.
		/// </summary>
		public virtual USER_INFO_3 userAccountToUserInfo3(UserAccount userAccount, USER_INFO_3 userInfo3)
		{
			// A null password leaves the record's current password in place instead of clearing
			// it.
			if (userAccount.password != null)
				userInfo3.usri3_password = userAccount.password;
			
			// Each of the five UserAccount bits is either set or cleared, so the record mirrors
			// the account exactly. For example, flags 5 (1|4) sets UF_ACCOUNTDISABLE and
			// UF_PASSWD_CANT_CHANGE and clears the other three; usri3_flags bits outside these
			// five are kept.
			if ((userAccount.flags & 16) != 0)
				userInfo3.usri3_flags |= UF_LOCKOUT;
			else
				userInfo3.usri3_flags &= ~ UF_LOCKOUT;
			
			if ((userAccount.flags & 1) != 0)
				userInfo3.usri3_flags |= UF_ACCOUNTDISABLE;
			else
				userInfo3.usri3_flags &= ~ UF_ACCOUNTDISABLE;
			
			if ((userAccount.flags & 2) != 0)
				userInfo3.usri3_flags |= UF_DONT_EXPIRE_PASSWD;
			else
				userInfo3.usri3_flags &= ~ UF_DONT_EXPIRE_PASSWD;
			
			if ((userAccount.flags & 4) != 0)
				userInfo3.usri3_flags |= UF_PASSWD_CANT_CHANGE;
			else
				userInfo3.usri3_flags &= ~ UF_PASSWD_CANT_CHANGE;
			
			if ((userAccount.flags & 8) != 0)
				userInfo3.usri3_flags |= UF_PASSWD_NOTREQD;
			else
				userInfo3.usri3_flags &= ~ UF_PASSWD_NOTREQD;
			
			userInfo3.usri3_comment = userAccount.comment;
			userInfo3.usri3_usr_comment = userAccount.userComment;
			userInfo3.usri3_full_name = userAccount.fullName;
			// Date.getTime() gives milliseconds and the record stores seconds, so 86,400,000 ms
			// becomes 86,400; a null expiry maps to TIMEQ_FOREVER.
			if (userAccount.accountExpiresAt != null)
				userInfo3.usri3_acct_expires = (System.Int32) (userAccount.accountExpiresAt.getTime() / 1000);
			else
				userInfo3.usri3_acct_expires = TIMEQ_FOREVER;
			userInfo3.usri3_max_storage = userAccount.storageLimit;
			userInfo3.usri3_country_code = userAccount.countryCode;
			userInfo3.usri3_code_page = userAccount.codePage;
			userInfo3.usri3_password_expired = userAccount.hasPasswordExpired;
			
			return userInfo3;
		}
		
		/// <summary>
		/// Builds a UserAccount from a USER_INFO_3 using the same flag bit mapping as
		/// userAccountToUserInfo3, so flags survive a round trip between the two.
		/// </summary>
		private UserAccount userInfoToUserAccount(USER_INFO_3 userInfo3)
		{
			// The password-set time is derived by counting back from the current time by the
			// record's password age, so it is relative to when this method runs.
			java.util.GregorianCalendar now = new java.util.GregorianCalendar();
			now.add(13, - userInfo3.usri3_password_age);
			java.util.Date passwordLastSet = now.getTime();
			
			int flags = 0;
			
			if ((userInfo3.usri3_flags & UF_ACCOUNTDISABLE) != 0)
				flags |= 1;
			if ((userInfo3.usri3_flags & UF_DONT_EXPIRE_PASSWD) != 0)
				flags |= 2;
			if ((userInfo3.usri3_flags & UF_PASSWD_CANT_CHANGE) != 0)
				flags |= 4;
			if ((userInfo3.usri3_flags & UF_PASSWD_NOTREQD) != 0)
				flags |= 8;
			if ((userInfo3.usri3_flags & UF_LOCKOUT) != 0)
				flags |= 16;
			
			// The cast to long comes before the multiply because the seconds-to-milliseconds step
			// overflows int for large values: 3,000,000 s * 1000 is 3,000,000,000, above int's
			// maximum of 2,147,483,647.
			java.util.Date lastLoggedOn = new java.util.Date((long) userInfo3.usri3_last_logon * 1000);
			java.util.Date lastLoggedOff = new java.util.Date((long) userInfo3.usri3_last_logoff * 1000);
			java.util.Date accountExpiresAt;
			// TIMEQ_FOREVER becomes a null expiry, which userAccountToUserInfo3 maps back to
			// TIMEQ_FOREVER.
			if (userInfo3.usri3_acct_expires != TIMEQ_FOREVER)
			{
				accountExpiresAt = new java.util.Date((long) userInfo3.usri3_acct_expires * 1000);
			}
			else
			{
				accountExpiresAt = null;
			}

			// Fields such as usri3_priv, the bad password count, the logon count and the last
			// logon and logoff times are read here, but userAccountToUserInfo3 does not write them
			// back.
			UserAccount userAccount = new UserAccount(userInfo3.usri3_name, userInfo3.usri3_password, passwordLastSet, userInfo3.usri3_priv, flags, userInfo3.usri3_full_name, userInfo3.usri3_comment, userInfo3.usri3_usr_comment, lastLoggedOn, lastLoggedOff, accountExpiresAt, userInfo3.usri3_max_storage, userInfo3.usri3_bad_pw_count, userInfo3.usri3_num_logons, userInfo3.usri3_country_code, userInfo3.usri3_code_page, userInfo3.usri3_password_expired);
			
			return userAccount;
		}
		
		/// <summary>
		/// Every import below follows the same convention: a native pointer is an int, and a
		/// pointer or count the API writes comes back through a one-element Int32 array marked [In,
		/// Out].
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("DsGetDcName<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="DsGetDcName", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int DsGetDcName(String computerName, String domainName, 
			int pGuid, String siteName, int flags, [In, Out] System.Int32[] pDomainControllerInfoOut);
        
		/// <summary>
		/// Writes the logon token handle into token[0]; logonUser closes that handle itself.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("LogonUser<PInvokeHelper>advapi32")]
		[DllImport(@"advapi32", CharSet=CharSet.Ansi, SetLastError=true)]
		[DebuggerHidden]
		static extern private bool LogonUser(String username, String domain, String password,
			int logonType, int logonProvider, [In, Out] System.Int32[] token);
		
		/// <summary>
		/// Supports the two-call pattern in removeUserFromLocalGroup: with pSid 0 the call only
		/// fills sidSize, and a second call fills the allocated SID buffer.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("LookupAccountName<PInvokeHelper>advapi32")]
		[DllImport(@"advapi32", CharSet=CharSet.Ansi, SetLastError=true)]
		[DebuggerHidden]
		static extern private bool LookupAccountName(String systemName, String accountName, 
			int pSid,
			[In, Out] System.Int32[] sidSize,
			System.Text.StringBuilder domainName,
			[In, Out] System.Int32[] domainNameSize,
			[In, Out] System.Int32[] sidType);
			
		/// <summary>
		/// Maps a SID back to an account and domain name, using the same size-in, size-out arrays
		/// as LookupAccountName.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("LookupAccountSid<PInvokeHelper>advapi32")]
		[DllImport(@"advapi32", CharSet=CharSet.Ansi, SetLastError=true)]
		[DebuggerHidden]
		static extern private bool LookupAccountSid(String systemName, int sid, 
			System.Text.StringBuilder accountName,
			[In, Out] System.Int32[] accountNameSize,
			System.Text.StringBuilder domainName,
			[In, Out] System.Int32[] domainNameSize,
			[In, Out] System.Int32[] sidType);

		/// <summary>
		/// The netapi32 imports use CharSet.Unicode, so server, group and user names are marshalled
		/// as UTF-16 strings.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetGroupAddUser<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetGroupAddUser", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetGroupAddUser(System.String serverName, System.String groupName, System.String userName);
        
		[JavaFlags(266)]
		[PInvokeHelperName("NetGroupDel<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetGroupDel", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetGroupDel(System.String serverName, System.String groupName);
        
		[JavaFlags(266)]
		[PInvokeHelperName("NetGroupDelUser<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetGroupDelUser", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetGroupDelUser(System.String serverName, System.String groupName, System.String userName);
        
		[JavaFlags(266)]
		[PInvokeHelperName("NetGroupEnum<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetGroupEnum", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetGroupEnum(System.String serverName, int level,
			[In, Out] System.Int32[] pGroupInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, 
			[In, Out] System.Int32[] resumeHandle);
        
		/// <summary>
		/// Used by getUsersForGlobalGroup; each call returns one page in pUserInfo[0] and updates
		/// resumeHandle for the next call.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetGroupGetUsers<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetGroupGetUsers", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetGroupGetUsers(System.String serverName, System.String groupName, int level, 
			[In, Out] System.Int32[] pUserInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, 
			[In, Out] System.Int32[] resumeHandle);

		/// <summary>
		/// Takes a pointer to member records and their count, the same layout that
		/// removeUserFromLocalGroup builds for NetLocalGroupDelMembers.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupAddMembers<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupAddMembers", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupAddMembers(System.String serverName, System.String groupName, int level, int pMemberInfo, int totalEntries);
		
		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupEnum<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupEnum", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupEnum(System.String serverName, int level,
			[In, Out] System.Int32[] pGroupInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, 
			[In, Out] System.Int32[] resumeHandle);

		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupGetInfo<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupGetInfo", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupGetInfo(System.String serverName, System.String groupName, int level,
			[In, Out] System.Int32[] pGroupInfo);

		/// <summary>
		/// Used by getUsersForLocalGroup at level 1; like NetGroupGetUsers, it pages with a resume
		/// handle.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupGetMembers<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupGetMembers", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupGetMembers(System.String serverName, System.String groupName, int level, 
			[In, Out] System.Int32[] pMemberInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, 
			[In, Out] System.Int32[] resumeHandle);

		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupDel<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupDel", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupDel(System.String serverName, System.String userName);
		
		/// <summary>
		/// Deletes the members described by pMemberInfo; totalEntries must match the number of
		/// records at that address.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetLocalGroupDelMembers<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetLocalGroupDelMembers", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetLocalGroupDelMembers(System.String serverName, System.String groupName, int level, int pMemberInfo, int totalEntries);
		
		[JavaFlags(266)]
		[PInvokeHelperName("NetQueryDisplayInformation<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetQueryDisplayInformation", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetQueryDisplayInformation(System.String serverName, int level, int index, 
			int entriesRequested, int preferredMaximumLength, 
			[In, Out] System.Int32[] returnedEntryCount, 
			[In, Out] System.Int32[] sortedBuffer);
        
		/// <summary>
		/// Besides the usual paging arrays, this call takes a server type and a domain name that
		/// select which servers are listed.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetServerEnum<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetServerEnum", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetServerEnum(System.String serverName, int level,
			[In, Out] System.Int32[] pServerInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, int serverType, String domain, 
			[In, Out] System.Int32[] resumeHandle);

		[JavaFlags(266)]
		[PInvokeHelperName("NetUserChangePassword<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetUserChangePassword", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetUserChangePassword(System.String serverName, System.String userName, System.String oldPassword, System.String newPassword);
		
		[JavaFlags(266)]
		[PInvokeHelperName("NetUserDel<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetUserDel", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetUserDel(System.String serverName, System.String userName);
		
		/// <summary>
		/// The filter argument selects which kind of accounts to enumerate, and paging works
		/// through resumeHandle as in the other enumerations.
		/// </summary>
		[JavaFlags(266)]
		[PInvokeHelperName("NetUserEnum<PInvokeHelper>netapi32")]
		[DllImport(@"netapi32", EntryPoint="NetUserEnum", CharSet=CharSet.Unicode, SetLastError=true )]
		[DebuggerHidden]
		static extern private int NetUserEnum(System.String serverName, int level, int filter, 
			[In, Out] System.Int32[] pUserInfo, int preferredMaximumLength, 
			[In, Out] System.Int32[] entriesRead, 
			[In, Out] System.Int32[] totalEntries, 
			[In, Out] System.Int32[] resumeHandle);
	}
	
}
