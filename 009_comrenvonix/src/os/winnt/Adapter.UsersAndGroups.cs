/*
 * Manages Windows users, local and global groups, domains and process-level details by calling the
 * Win32 network-management and security functions through com.ms.dll.DllLib. Most methods follow
 * one pattern: call a native function that places a buffer pointer in a one-element int array,
 * copy each entry out with DllLib.ptrToStruct, and then release the buffer with NetApiBufferFree.
 * The enumerations in getAllUsers, getAllUsersBasicInfo and getAllAccounts call the API again
 * while it returns ERROR_MORE_DATA, and getDomains makes a single call. Updates read the current
 * record, edit the struct, push the edits into the native buffer and write it back with
 * NetUserSetInfo. Non-success status codes become OSAdapterException, and a missing user becomes
 * UserNotFoundException. Local groups and users are deleted only when their comment equals
 * GROUP_COMMENT or USER_COMMENT.
 */
namespace com.renvonix.os.winnt
{
    #region Using declarations
    using com.ms.dll;
    using com.fenvovio.jgl;
    using com.renvonix.utils;
    #endregion //using

    public partial class Adapter : com.renvonix.os.win32.Adapter
    {
        /// <summary>
        /// Creating a group that already exists counts as success, so calling this twice with the
        /// same name is harmless. Only a name clash with a user account or an unexpected status
        /// raises an exception.
        /// </summary>
        public override void createGlobalGroup(System.String serverName, System.String groupName)
        {
            try
            {
                // The group is tagged with GROUP_COMMENT. destroyLocalGroup compares comments
                // against the same constant, so the tag is what marks groups this adapter owns.
                GROUP_INFO_1 GroupInfo_1 = new GROUP_INFO_1(this);
                GroupInfo_1.grpi1_comment = GROUP_COMMENT;
                GroupInfo_1.grpi1_name = groupName;
                // A one-element array acts as the out parameter, and the native call writes the
                // parm_err index into it. It is read only on the generic failure path below.
                int[] ParmErrArray;
                ParmErrArray = new int[1];
                // Level 1 tells NetGroupAdd that the buffer has the GROUP_INFO_1 layout, so the
                // level and the struct type must change together.
                int Result = NetGroupAdd(serverName, 1, GroupInfo_1, ParmErrArray);
                switch (Result)
                {
                    // NERR_GroupExists falls through to the same break as success, so an existing
                    // group of that name is left untouched and no error is raised.
                    case NERR.NERR_Success:
                    case NERR.NERR_GroupExists:
                        {
                            break;
                        }
                    default:
                        {
                            // ERROR_ALIAS_EXISTS is not a constant in the NERR class, so it cannot
                            // be a case label here and is checked in the default branch instead.
                            // It is treated as success, just like NERR_GroupExists.
                            if (Result == com.renvonix.os.winnt.Adapter.ERROR_ALIAS_EXISTS)
                            {
                                break;
                            }
                            else if (Result == com.renvonix.os.winnt.Adapter.NERR_UserExists)
                            {
                                // A user with the same name blocks group creation. This message
                                // names the group so the caller can tell this case from a generic
                                // API failure.
                                throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Unable to create the group '").Append(groupName).Append("' because a user account exists with that name.").ToString());
                            }
                            else
                            {
                                // For any other status, the exception carries both the raw result
                                // and the parm_err index, and the result code is also passed as
                                // the exception's error code.
                                int ParmErr = ParmErrArray[0];
                                throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetGroupAdd failed: result = ").Append(Result).Append(", parmErr = ").Append(ParmErr).ToString(), Result);
                            }
                        }
                }
            }
            finally
            {
            }
        }

        /**
        * Create a local group.
        * @param    serverName      name of the server to create the group on. Specify null to use current server.
        * @param    groupName       name of the group to create
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void createLocalGroup(System.String serverName, System.String groupName)
        {
            try
            {
                // Follows the same path as createGlobalGroup but uses LOCALGROUP_INFO_1 and
                // NetLocalGroupAdd. The GROUP_COMMENT tag is what later allows destroyLocalGroup
                // to delete this group.
                LOCALGROUP_INFO_1 LocalGroupInfo_1 = new LOCALGROUP_INFO_1(this);
                LocalGroupInfo_1.lgrpi1_comment = GROUP_COMMENT;
                LocalGroupInfo_1.lgrpi1_name = groupName;
                int[] ParmErrArray;
                ParmErrArray = new int[1];
                // Level 1 must match the LOCALGROUP_INFO_1 layout of the struct passed in.
                int Result = NetLocalGroupAdd(serverName, 1, LocalGroupInfo_1, ParmErrArray);
                switch (Result)
                {
                    // An existing local group of the same name is accepted silently, so repeated
                    // calls succeed.
                    case NERR.NERR_Success:
                    case NERR.NERR_GroupExists:
                        {
                            break;
                        }
                    default:
                        {
                            // ERROR_ALIAS_EXISTS is handled in the default branch because it is an
                            // Adapter constant rather than an NERR one, and it also counts as
                            // success.
                            if (Result == com.renvonix.os.winnt.Adapter.ERROR_ALIAS_EXISTS)
                            {
                                break;
                            }
                            else if (Result == com.renvonix.os.winnt.Adapter.NERR_UserExists)
                            {
                                // A user account with this name keeps the local group from being
                                // created, and that case gets its own readable message.
                                throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Unable to create the group '").Append(groupName).Append("' because a user account exists with that name.").ToString());
                            }
                            else
                            {
                                // Every other status code is reported with its parm_err index, the
                                // same way createGlobalGroup does.
                                int ParmErr = ParmErrArray[0];
                                throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetLocalGroupAdd failed: result = ").Append(Result).Append(", parmErr = ").Append(ParmErr).ToString(), Result);
                            }
                        }
                }
            }
            finally
            {
            }
        }

        /**
        * Destroy a global group.
        * @param    serverName      name of the server where the group exists.
        * @param    groupName       name of the group to delete.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void destroyGlobalGroup(System.String serverName, System.String groupName)
        {
            // Unlike destroyLocalGroup, this deletes the global group without reading it or
            // checking its comment. Any status other than success, including a group that does not
            // exist, raises an exception.
            int Result = NetGroupDel(serverName, groupName);
            if (Result != NERR.NERR_Success)
            {
                throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("destroyGlobalGroup failed, error code = ").Append(Result).ToString(), Result);
            }
        }

        /**
        * Destroy a local group.
        * @param    serverName      name of the server where the group exists.
        * @param    groupName       name of the group to delete.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void destroyLocalGroup(System.String serverName, System.String groupName)
        {
            // Starts at zero so the finally block has a defined value to free even if
            // NetLocalGroupGetInfo fails before a buffer is returned.
            int LocalGroupInfoPointer = 0;
            try
            {
                int[] LocalGroupInfoPointerArray;
                LocalGroupInfoPointerArray = new int[1];
                // Reads the group at level 1 first, only to get its comment for the ownership
                // check.
                int Result = NetLocalGroupGetInfo(serverName, groupName, 1, LocalGroupInfoPointerArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetLocalGroupGetInfo failed, error code = ").Append(Result).ToString(), Result);
                }
                else
                {
                    // The pointer is stored in the outer variable before ptrToStruct so the
                    // finally block frees the buffer even if the conversion or the delete throws.
                    LocalGroupInfoPointer = LocalGroupInfoPointerArray[0];
                    LOCALGROUP_INFO_1 LocalGroupInfo_1 = (LOCALGROUP_INFO_1)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LOCALGROUP_INFO_1)), LocalGroupInfoPointer);
                    // Only groups whose comment equals GROUP_COMMENT are deleted. A group with any
                    // other comment is left in place, and the method returns without an error.
                    if (LocalGroupInfo_1.lgrpi1_comment.Equals((System.Object)GROUP_COMMENT))
                    {
                        // The result variable is reused for the delete status. A failure here is
                        // reported separately from a failure of the earlier lookup.
                        Result = NetLocalGroupDel(serverName, groupName);
                        if (Result != NERR.NERR_Success)
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetLocalGroupDel failed, error code = ").Append(Result).ToString(), Result);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path to release the buffer that NetLocalGroupGetInfo
                // allocated.
                NetApiBufferFree(LocalGroupInfoPointer);
            }
        }

        /**
        * Destroy an user account.
        * @param    serverName      name of the server where the user exists.
        * @param    userName        name of the user to delete.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @exception  com.renvonix.utils.UserNotFoundException  thrown when the user does not exist.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void destroyUser(System.String serverName, System.String userName)
        {
            // Zero until the lookup succeeds, so the finally block always has a value to free.
            int UserInfoPointer = 0;
            try
            {
                int[] UserInfoPointerArray;
                UserInfoPointerArray = new int[1];
                // Fetches the user at level 1, which includes the comment field used to decide
                // whether this account may be deleted.
                int Result = NetUserGetInfo(serverName, userName, 1, UserInfoPointerArray);
                switch (Result)
                {
                    // On success the buffer is converted, but the account is deleted only when its
                    // comment matches USER_COMMENT. Otherwise the method returns normally and
                    // leaves the user in place.
                    case NERR.NERR_Success:
                        {
                            UserInfoPointer = UserInfoPointerArray[0];
                            USER_INFO_1 UserInfo_1 = (USER_INFO_1)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1)), UserInfoPointer);
                            // The comparison is exact. For example, a user whose comment differs
                            // from USER_COMMENT by one character is skipped without any error.
                            if (UserInfo_1.usri1_comment.Equals((System.Object)USER_COMMENT))
                            {
                                Result = NetUserDel(serverName, userName);
                                if (Result != NERR.NERR_Success)
                                {
                                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetUserDel failed, error code = ").Append(Result).ToString(), Result);
                                }
                            }
                            break;
                        }
                    // A missing user is reported as UserNotFoundException rather than as a general
                    // adapter failure, so callers can handle the two cases differently.
                    case NERR.NERR_UserNotFound:
                        {
                            throw new com.renvonix.utils.UserNotFoundException(userName);
                        }
                    // Any other lookup status is wrapped using only the numeric code.
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                        }
                }
            }
            finally
            {
                // Frees the level-1 buffer whether or not the delete ran or succeeded.
                NetApiBufferFree(UserInfoPointer);
            }
        }

        /**
        * Enable or disable a user account.
        * @param    serverName      name of the server where the user exists.
        * @param    userName        name of the user to enable or disable.
        * @param    enable          <code>true</code> to enable the user, <code>false</code> to disable.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void enableUser(System.String serverName, System.String userName, bool enable)
        {
            // Holds the native level-1 buffer. The same buffer is edited in place and passed back
            // to NetUserSetInfo, then freed in the finally block.
            int UserInfoPointer = 0;
            try
            {
                int[] UserInfoPointerArray;
                UserInfoPointerArray = new int[1];
                // Reading the full level-1 record first means that only the disable flag changes
                // on write-back, and every other field is sent as it was read.
                int Result = NetUserGetInfo(serverName, userName, 1, UserInfoPointerArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                }
                else
                {
                    // The pointer is recorded before conversion so the finally block can free it
                    // on any later failure.
                    UserInfoPointer = UserInfoPointerArray[0];
                    USER_INFO_1 UserInfo_1 = (USER_INFO_1)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1)), UserInfoPointer);
                    // Enabling clears the UF_ACCOUNTDISABLE bit and disabling sets it. All other
                    // bits in usri1_flags are preserved by the AND and OR masks.
                    if (enable)
                    {
                        UserInfo_1.usri1_flags &= ~USER_FLAGS.UF_ACCOUNTDISABLE;
                    }
                    else
                    {
                        UserInfo_1.usri1_flags |= USER_FLAGS.UF_ACCOUNTDISABLE;
                    }
                    // NetUserSetInfo is given the raw pointer, not the struct object. The flag
                    // change therefore has to be copied into the native buffer first, or the
                    // unchanged flags would be written back.
                    com.ms.dll.DllLib.propagateStructFields(UserInfo_1, false);
                    int[] ParmErrArray;
                    ParmErrArray = new int[1];
                    // The write uses level 1 to match the buffer read earlier, and it writes into
                    // the same ParmErr array used for error reporting.
                    Result = NetUserSetInfo(serverName, userName, 1, UserInfoPointer, ParmErrArray);
                    if (Result != NERR.NERR_Success)
                    {
                        int ParmErr = ParmErrArray[0];
                        throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetUserSetInfo failed, error code = ").Append(Result).Append(", parmErr = ").Append(ParmErr).ToString(), Result);
                    }
                }
            }
            finally
            {
                // Releases the buffer that NetUserGetInfo allocated, which was also used as input
                // to NetUserSetInfo.
                NetApiBufferFree(UserInfoPointer);
            }
        }

        /**
        * Returns a sequence containing all the user accounts.
        * @param    serverName  name of server where the users are defined.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override Sequence getAllUsers(System.String serverName)
        {
            // Collects the user names across all enumeration batches and is returned as the
            // Sequence.
            Array users = new Array();
            int[] BufPtrArray;
            int NEntries;
            int[] NEntriesArray;
            int[] TotalEntriesLeftArray;
            int[] ResumeHandleArray;
            int UserInfoPointer;
            int Result;
            BufPtrArray = new int[1];
            NEntriesArray = new int[1];
            TotalEntriesLeftArray = new int[1];
            // The resume handle starts at zero, since C# arrays are zero-initialised. The API
            // updates it on each call, and reusing the same array lets the next call continue
            // where the last batch stopped.
            ResumeHandleArray = new int[1];
            // The entry size is used to step through the returned buffer, because the entries are
            // laid out back to back.
            int UserInfo_0_Size = DllLib.sizeOf(java.lang.Class.FromType(typeof(USER_INFO_0)));
            do
            {
                // Level 0 matches USER_INFO_0, which holds only the name. The -1 preferred length
                // leaves the batch size to the API.
                Result = NetUserEnum(serverName, 0, 2, BufPtrArray, -1, NEntriesArray, TotalEntriesLeftArray, ResumeHandleArray);
                switch (Result)
                {
                    case NERR.NERR_Success:
                    // ERROR_MORE_DATA still delivers a valid batch, so it is handled like success,
                    // and the do-while loop then asks for the rest.
                    case NERR.ERROR_MORE_DATA:
                        {
                            UserInfoPointer = BufPtrArray[0];
                            NEntries = NEntriesArray[0];
                            for (int i = 0; i < NEntries; i++)
                            {
                                // Entry i starts at base + i * size. If the size were 4, for
                                // example, the third entry (i = 2) would be read at base + 8.
                                USER_INFO_0 UserInfo_0 = (USER_INFO_0)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_0)), UserInfoPointer + i * UserInfo_0_Size);
                                System.String name = UserInfo_0.usri0_name;
                                users.add(name);
                            }
                            // Each batch buffer is freed before the next call overwrites
                            // BufPtrArray, so no batch is leaked across loop iterations.
                            NetApiBufferFree(UserInfoPointer);
                            break;
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get user list, error code = ").Append(Result).ToString(), Result);
                        }
                }
            }
            while (Result == NERR.ERROR_MORE_DATA);
            // If the server has no users, the loop runs once with zero entries and an empty
            // sequence is returned.
            return users;
        }

        /**
        * Returns a sequence containing all the user accounts as BasicUserInfo.
        * @param    serverName  name of server where the users are defined.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.util.BasicUserInfo
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override Sequence getAllUsersBasicInfo(System.String serverName)
        {
            // Holds BasicUserInfo objects, each pairing a name with an enabled flag, accumulated
            // across batches.
            Array userArray = new Array();
            // The query position for NetQueryDisplayInformation. It starts at zero and advances to
            // the next-index value that the API reports for the last entry read.
            int Index = 0;
            int[] BufPtrArray;
            BufPtrArray = new int[1];
            int[] NEntriesArray;
            NEntriesArray = new int[1];
            // Byte size of one NET_DISPLAY_USER, used to find each entry in the contiguous result
            // buffer.
            int NetDisplayUser_Size = DllLib.sizeOf(java.lang.Class.FromType(typeof(NET_DISPLAY_USER)));
            int Result;
            do
            {
                // Level 1 returns NET_DISPLAY_USER entries, and at most MAX_NETQUERY_ENTRIES are
                // requested per call starting at Index. Unlike NetUserEnum, resumption is driven
                // by Index rather than a handle.
                Result = NetQueryDisplayInformation(serverName, 1, Index, MAX_NETQUERY_ENTRIES, -1, NEntriesArray, BufPtrArray);
                switch (Result)
                {
                    case NERR.NERR_Success:
                    case NERR.ERROR_MORE_DATA:
                        {
                            int bufferPtr = BufPtrArray[0];
                            int numEntries = NEntriesArray[0];
                            for (int i = 0; i < numEntries; i++)
                            {
                                // Entries are read by pointer arithmetic, stepping
                                // NetDisplayUser_Size bytes from the start of the buffer for each
                                // one.
                                NET_DISPLAY_USER userInfo = (NET_DISPLAY_USER)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(NET_DISPLAY_USER)), bufferPtr + i * NetDisplayUser_Size);
                                // An account is enabled when the UF_ACCOUNTDISABLE bit is clear.
                                // For example, flags with that bit set give false, and any other
                                // combination gives true.
                                bool isEnabled = (userInfo.usri1_flags & USER_FLAGS.UF_ACCOUNTDISABLE) == 0;
                                BasicUserInfo user = new BasicUserInfo(userInfo.usri1_name, isEnabled);
                                userArray.add(user);
                                // Overwritten for every entry, so after the loop Index holds the
                                // next-index of the last entry in the batch. If that value were
                                // 57, the next call would start at 57.
                                Index = userInfo.usri1_next_index;
                            }
                            // Frees the batch buffer after all of its entries have been copied
                            // out.
                            NetApiBufferFree(bufferPtr);
                            break;
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get user list, error code = ").Append(Result).ToString(), Result);
                        }
                }
            }
            while (Result == NERR.ERROR_MORE_DATA);
            // Returns all users gathered across the batches. Any failing call throws before this
            // point, so no partial list is returned.
            return userArray;
        }

        /**
        * Get the <code>Account</code> for each named user.
        * @param    serverName  name of server where the users are defined.
        * @param    userNames   the names of the users.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see Account
        */
        public override Account[] getAccounts(System.String serverName, System.String[] userNames)
        {
            // A null input gives a null result rather than an empty array.
            if (userNames == null)
            {
                return null;
            }
            else
            {
                Account[] accounts;
                // The result has the same length and order as userNames, so entry i always
                // corresponds to name i.
                accounts = new Account[userNames.Length];
                for (int i = 0; i < userNames.Length; i++)
                {
                    System.String userName = userNames[i];
                    // Users that are missing or that fail to load are skipped, and their slot is
                    // left null. For example, ["a", "missing", "b"] yields [accountA, null,
                    // accountB].
                    try
                    {
                        accounts[i] = getAccount(serverName, userName);
                    }
                    catch (com.renvonix.utils.UserNotFoundException e)
                    {
                        /* skip */
                    }
                    catch (com.renvonix.os.OSAdapter.OSAdapterException e)
                    {
                        /* skip */
                    }
                }
                // Callers must expect null entries, because lookup failures are absorbed rather
                // than rethrown.
                return accounts;
            }
        }

        /**
        * Get the <code>Account</code> for a given user.
        * @param    serverName  name of server where the user is defined.
        * @param    userName    user to get infor for.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @exception  com.renvonix.utils.UserNotFoundException  thrown when the user cannot be found.
        * @see com.renvonix.utils.UserNotFoundException
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see Account
        * @see User
        */
        public override Account getAccount(System.String serverName, System.String userName)
        {
            // Remains null only if userInfo3ToAccount returns null. Every failing status throws
            // before the return.
            Account Account_r = null;
            int USER_INFO_3_Pointer = 0;
            try
            {
                int[] USER_INFO_3_PointerArray;
                USER_INFO_3_PointerArray = new int[1];
                // Level 3 returns a USER_INFO_3, the richest record used here, which includes
                // flags, timestamps and comments.
                int nStatus = NetUserGetInfo(serverName, userName, 3, USER_INFO_3_PointerArray);
                switch (nStatus)
                {
                    case NERR.NERR_Success:
                        {
                            USER_INFO_3_Pointer = USER_INFO_3_PointerArray[0];
                            USER_INFO_3 usrInfo3 = (USER_INFO_3)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), USER_INFO_3_Pointer);
                            // The conversion copies values into a new Account, so the object stays
                            // valid after the native buffer is freed below.
                            Account_r = userInfo3ToAccount(usrInfo3);
                            break;
                        }
                    // A missing user is reported with its own exception type instead of a numeric
                    // status.
                    case NERR.NERR_UserNotFound:
                        {
                            throw new com.renvonix.utils.UserNotFoundException(userName);
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(nStatus);
                        }
                }
            }
            finally
            {
                // Frees the level-3 buffer whether the lookup succeeded or threw.
                NetApiBufferFree(USER_INFO_3_Pointer);
            }
            // Returned after the finally block has already released the native memory.
            return Account_r;
        }

        /**
        * Get the <code>UserAccount</code> for a given user.
        * @param    serverName  name of server where the user is defined.
        * @param    userName    user to get info for.
        * @exception  com.renvonix.utils.UserNotFoundException  thrown when the user cannot be found.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see com.renvonix.utils.UserNotFoundException
        * @see UserAccount
        * @see User
        */
        public override UserAccount getUserAccount(System.String serverName, System.String userName)
        {
            // p is just another reference to this adapter, used for the userInfoToUserAccount call
            // below.
            Adapter p = this;
            int USER_INFO_3_Pointer = 0;
            try
            {
                int[] USER_INFO_3_PointerArray;
                USER_INFO_3_PointerArray = new int[1];
                int nStatus = NetUserGetInfo(serverName, userName, 3, USER_INFO_3_PointerArray);
                switch (nStatus)
                {
                    case NERR.NERR_Success:
                        {
                            USER_INFO_3_Pointer = USER_INFO_3_PointerArray[0];
                            USER_INFO_3 usrInfo3 = (USER_INFO_3)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), USER_INFO_3_Pointer);
                            // The return value is computed before the finally block runs, so the
                            // conversion finishes while the native buffer is still allocated.
                            return p.userInfoToUserAccount(usrInfo3);
                        }
                    case NERR.NERR_UserNotFound:
                        {
                            throw new com.renvonix.utils.UserNotFoundException(userName);
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(nStatus);
                        }
                }
            }
            finally
            {
                // Releases the USER_INFO_3 buffer after the conversion, or after a failed lookup.
                NetApiBufferFree(USER_INFO_3_Pointer);
            }
        }

        /**
        * Get all the user accounts at once.
        * @param    serverName  name of server where the users are defined.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see Account
        */
        public virtual Account[] getAllAccounts(System.String serverName)
        {
            // Collects Account objects across enumeration batches before they are copied into a
            // fixed-size array.
            Array accountArray = new Array();
            int[] BufPtrArray;
            BufPtrArray = new int[1];
            int[] NEntriesArray;
            NEntriesArray = new int[1];
            int[] TotalEntriesLeftArray;
            TotalEntriesLeftArray = new int[1];
            int[] ResumeHandleArray;
            int ResumeHandle = 0;
            // The resume handle starts at zero and is carried between calls in the same array, so
            // each NetUserEnum call continues after the previous batch.
            ResumeHandleArray = new int[1];
            ResumeHandleArray[0] = ResumeHandle;
            // Byte size of one USER_INFO_3, used to step through each returned batch.
            int usrInfo3_size = DllLib.sizeOf(java.lang.Class.FromType(typeof(USER_INFO_3)));
            int Result;
            do
            {
                // Level 3 returns full USER_INFO_3 records. The loop repeats while the API reports
                // ERROR_MORE_DATA.
                Result = NetUserEnum(serverName, 3, 2, BufPtrArray, -1, NEntriesArray, TotalEntriesLeftArray, ResumeHandleArray);
                switch (Result)
                {
                    case NERR.NERR_Success:
                    case NERR.ERROR_MORE_DATA:
                        {
                            int bufferPointer = BufPtrArray[0];
                            int numEntries = NEntriesArray[0];
                            for (int i = 0; i < numEntries; i++)
                            {
                                // Each record is converted right away into an Account, which holds
                                // its own copies of the values.
                                USER_INFO_3 usrInfo3 = (USER_INFO_3)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), bufferPointer + i * usrInfo3_size);
                                Account Account_r = userInfo3ToAccount(usrInfo3);
                                accountArray.add(Account_r);
                            }
                            // The batch buffer is freed before the next call reuses BufPtrArray.
                            NetApiBufferFree(bufferPointer);
                            break;
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get user list, error code = ").Append(Result).ToString(), Result);
                        }
                }
            }
            while (Result == NERR.ERROR_MORE_DATA);
            Account[] accounts;
            // Copies the accumulated Sequence into a typed array of exactly the number of accounts
            // found. With no users, the array is empty.
            int len = accountArray.size();
            accounts = new Account[len];
            accountArray.copyTo(accounts);
            return accounts;
        }

        /**
        * Update an <code>Account</code> to reflect what is defined by an <code>Account</code>.
        * @param    serverName  name of server where the user is defined.
        * @param    account  <code>Account</code> describing the user account to update.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see Account
        */
        public override void updateAccount(System.String serverName, Account account)
        {
            // A null account is ignored, and the method returns without contacting the server.
            if (account != null)
            {
                int USER_INFO_3_Pointer = 0;
                try
                {
                    int[] ParmErrArray;
                    ParmErrArray = new int[1];
                    int[] USER_INFO_3_PointerArray;
                    USER_INFO_3_PointerArray = new int[1];
                    System.String userName = account.getUserName();
                    // The current level-3 record is fetched first, so any field that
                    // accountToUserInfo3 does not touch keeps its stored value when the record is
                    // written back.
                    int Result = NetUserGetInfo(serverName, userName, 3, USER_INFO_3_PointerArray);
                    if (Result != NERR.NERR_Success)
                    {
                        throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                    }
                    USER_INFO_3_Pointer = USER_INFO_3_PointerArray[0];
                    USER_INFO_3 usrInfo3 = (USER_INFO_3)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), USER_INFO_3_Pointer);
                    // Edits the native-backed struct in place with the Account values. It changes
                    // the flags, comments, expiry, storage, country code, code page,
                    // password-expired value, and the password if one is set.
                    accountToUserInfo3(account, usrInfo3);
                    // NetUserSetInfo receives only the pointer, so the struct edits must be copied
                    // into the native buffer first, or the stored values would be written back
                    // unchanged.
                    com.ms.dll.DllLib.propagateStructFields(usrInfo3, false);
                    // Writes the edited level-3 record back for the same user name used in the
                    // lookup.
                    Result = NetUserSetInfo(serverName, account.getUserName(), 3, USER_INFO_3_Pointer, ParmErrArray);
                    if (Result != NERR.NERR_Success)
                    {
                        throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                    }
                }
                finally
                {
                    // The buffer is freed only if the lookup returned one. A failed NetUserGetInfo
                    // leaves the pointer at zero.
                    if (USER_INFO_3_Pointer != 0)
                    {
                        NetApiBufferFree(USER_INFO_3_Pointer);
                    }
                }
            }
        }
        /**
        * Update an <code>UserAccount</code> to reflect what is defined by an <code>UserAccount</code>.
        * @param    serverName  name of server where the user is defined.
        * @param    userAccount  <code>Account</code> describing the UserAccount to update.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        * @see UserAccount
        */
        public override void updateUserAccount(System.String serverName, UserAccount userAccount)
        {
            // Same read-modify-write sequence as updateAccount, but driven by a UserAccount.
            // Unlike updateAccount, there is no null check, so userAccount must not be null.
            int USER_INFO_3_Pointer = 0;
            try
            {
                int[] ParmErrArray;
                ParmErrArray = new int[1];
                int[] USER_INFO_3_PointerArray;
                USER_INFO_3_PointerArray = new int[1];
                // Reads the user named by the public userName field, and the write-back below
                // targets the same field.
                int Result = NetUserGetInfo(serverName, userAccount.userName, 3, USER_INFO_3_PointerArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                }
                USER_INFO_3_Pointer = USER_INFO_3_PointerArray[0];
                USER_INFO_3 usrInfo3 = (USER_INFO_3)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), USER_INFO_3_Pointer);
                // Copies the UserAccount values into the struct. The field mapping is done by
                // userAccountToUserInfo3, not by accountToUserInfo3.
                userAccountToUserInfo3(userAccount, usrInfo3);
                // Pushes the struct edits into the native buffer, because NetUserSetInfo reads
                // from the pointer rather than from the struct object.
                com.ms.dll.DllLib.propagateStructFields(usrInfo3, false);
                // A failed write reports only the status code. The parm_err value collected in
                // ParmErrArray is not included here.
                Result = NetUserSetInfo(serverName, userAccount.userName, 3, USER_INFO_3_Pointer, ParmErrArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(Result);
                }
            }
            finally
            {
                // Freed only when a buffer was actually obtained from NetUserGetInfo.
                if (USER_INFO_3_Pointer != 0)
                {
                    NetApiBufferFree(USER_INFO_3_Pointer);
                }
            }
        }

        /**
        * Translates a USER_INFO_3 struct to an Account object.
        * @param    userInfo3  USER_INFO_3 struct.
        * @return A new <code>Account</code>.
        * @see Account
        * @see USER_INFO_3
        */
        public virtual Account userInfo3ToAccount(USER_INFO_3 userInfo3)
        {
            // A null struct gives a null Account, which lets callers pass conversion results
            // through unchanged.
            if (userInfo3 == null)
            {
                return null;
            }
            else
            {
                // Starts at the current time. Stepping back by the password age therefore gives an
                // estimate of when the password was last set.
                java.util.GregorianCalendar calendar = new java.util.GregorianCalendar();
                // Field 13 is moved back by usri3_password_age, so the result depends on when this
                // method runs, not on a stored timestamp.
                calendar.add(13, -userInfo3.usri3_password_age);
                java.util.Date passwordLastSet = calendar.getTime();
                int flags = userInfo3.usri3_flags;
                bool isPasswordRequired = (flags & USER_FLAGS.UF_LOCKOUT) != 0;
                // The logon and logoff values are in seconds and are multiplied by 1000 for
                // java.util.Date. The cast to long comes first so the product cannot overflow an
                // int. For example, 1,000,000,000 × 1000 is far beyond the 32-bit range.
                java.util.Date lastLogon = new java.util.Date((long)userInfo3.usri3_last_logon * 1000);
                java.util.Date lastLogoff = new java.util.Date((long)userInfo3.usri3_last_logoff * 1000);
                Account account = new Account(userInfo3.usri3_name, passwordLastSet, userInfo3.usri3_bad_pw_count, isPasswordRequired, userInfo3.usri3_num_logons, lastLogon, lastLogoff, userInfo3.usri3_priv);
                // Each of these flags is only ever set to true here. When a bit is clear, the
                // setter is not called, so the Account keeps whatever value it started with.
                if ((flags & USER_FLAGS.UF_ACCOUNTDISABLE) != 0)
                {
                    account.setDisabled(true);
                }
                if ((flags & USER_FLAGS.UF_DONT_EXPIRE_PASSWD) != 0)
                {
                    account.setPasswordNeverExpires(true);
                }
                if ((flags & USER_FLAGS.UF_PASSWD_CANT_CHANGE) != 0)
                {
                    account.setCannotChangePassword(true);
                }
                if ((flags & USER_FLAGS.UF_PASSWD_NOTREQD) != 0)
                {
                    account.setPasswordNotRequired(true);
                }
                // The comment, full name and user comment are copied across as strings with no
                // transformation.
                account.setComment(userInfo3.usri3_comment);
                account.setFullName(userInfo3.usri3_full_name);
                account.setUserComment(userInfo3.usri3_usr_comment);
                // -1 marks an account that does not expire. Any other value is taken as seconds
                // and becomes the expiration date. For example, 86,400 becomes a Date of
                // 86,400,000 ms.
                if (userInfo3.usri3_acct_expires != -1)
                {
                    account.setAccountExpires(true);
                    java.util.Date accountExpire = new java.util.Date((long)userInfo3.usri3_acct_expires * 1000);
                    account.setAccountExpirationDate(accountExpire);
                }
                // Storage limit, country code, code page and password-expired are copied across
                // unchanged.
                account.setStorageLimit(userInfo3.usri3_max_storage);
                account.setCountryCode(userInfo3.usri3_country_code);
                account.setCodePage(userInfo3.usri3_code_page);
                account.setPasswordExpired(userInfo3.usri3_password_expired);
                // Returns a new Account that does not depend on the native buffer.
                return account;
            }
        }

        /**
        * Translates an Account object to a USER_INFO_3 struct.
        * @param    account  The account to translate.
        * @param    userInfo3  The USER_INFO_3 struct.
        * @return A <code>USER_INFO_3</code> struct.
        * @see Account
        * @see USER_INFO_3
        */
        public virtual USER_INFO_3 accountToUserInfo3(Account account, USER_INFO_3 userInfo3)
        {
            // A null password leaves the stored password field unchanged, so account updates do
            // not require the password to be known.
            if (account.getPassword() != null)
            {
                userInfo3.usri3_password = account.getPassword();
            }
            // The UF_LOCKOUT bit is only ever cleared. When the account reports it is locked, the
            // bit keeps the value that was read from the server.
            if (!account.getAccountLocked())
            {
                userInfo3.usri3_flags &= ~USER_FLAGS.UF_LOCKOUT;
            }
            // Each of these flags is set or cleared explicitly, so the resulting bit always
            // mirrors the Account, whatever the server held before.
            if (account.getDisabled())
            {
                userInfo3.usri3_flags |= USER_FLAGS.UF_ACCOUNTDISABLE;
            }
            else
            {
                userInfo3.usri3_flags &= ~USER_FLAGS.UF_ACCOUNTDISABLE;
            }
            if (account.getPasswordNeverExpires())
            {
                userInfo3.usri3_flags |= USER_FLAGS.UF_DONT_EXPIRE_PASSWD;
            }
            else
            {
                userInfo3.usri3_flags &= ~USER_FLAGS.UF_DONT_EXPIRE_PASSWD;
            }
            if (account.getCannotChangePassword())
            {
                userInfo3.usri3_flags |= USER_FLAGS.UF_PASSWD_CANT_CHANGE;
            }
            else
            {
                userInfo3.usri3_flags &= ~USER_FLAGS.UF_PASSWD_CANT_CHANGE;
            }
            if (account.getPasswordNotRequired())
            {
                userInfo3.usri3_flags |= USER_FLAGS.UF_PASSWD_NOTREQD;
            }
            else
            {
                userInfo3.usri3_flags &= ~USER_FLAGS.UF_PASSWD_NOTREQD;
            }
            // Comments and full name are overwritten with the Account values, including null
            // values if the Account holds them.
            userInfo3.usri3_comment = account.getComment();
            userInfo3.usri3_usr_comment = account.getUserComment();
            userInfo3.usri3_full_name = account.getFullName();
            // The expiration date is converted from milliseconds to seconds with integer division
            // and then narrowed to int. For example, 86,400,999 ms becomes 86,400.
            if (account.getAccountExpires())
            {
                userInfo3.usri3_acct_expires = (int)(account.getAccountExpirationDate().getTime() / 1000);
            }
            else
            {
                // -1 is written when the account should not expire, matching the value that
                // userInfo3ToAccount treats as no expiry.
                userInfo3.usri3_acct_expires = -1;
            }
            userInfo3.usri3_max_storage = account.getStorageLimit();
            userInfo3.usri3_country_code = account.getCountryCode();
            userInfo3.usri3_code_page = account.getCodePage();
            userInfo3.usri3_password_expired = account.getPasswordExpired();
            // Returns the same struct instance that was passed in, now modified in place.
            return userInfo3;
        }

        /**
        * Get a User object that represents the local user account of the current process.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override com.renvonix.utils.User getLocalUser()
        {
            // Both handles start at zero so the finally block can tell which resources were
            // actually obtained before a failure.
            int hProcess = 0;
            int buffer = 0;
            try
            {
                // Opens the current process by its own id, so the token read below is this
                // process's token.
                int pid = GetCurrentProcessId();
                // A zero handle means the open failed. The error is read immediately with
                // GetLastError so that no other call can overwrite it first.
                hProcess = OpenProcess(1024, false, pid);
                if (hProcess == 0)
                {
                    int err = GetLastError();
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not open process, error code = ").Append(err).ToString(), err);
                }
                int[] hToken;
                hToken = new int[1];
                // The process token handle is returned through a one-element array.
                if (!OpenProcessToken(hProcess, 8, hToken))
                {
                    int err = GetLastError();
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not open process token, error code = ").Append(err).ToString(), err);
                }
                int hToken1 = hToken[0];
                int[] ReturnLengthArray;
                ReturnLengthArray = new int[1];
                int[] whatever;
                whatever = new int[1];
                whatever[0] = 0;
                // This first call passes a zero-length buffer and only reports, through
                // whatever[0], how many bytes the token information needs. Its boolean result is
                // ignored on purpose, because it is expected to fail for lack of space.
                GetTokenInformation(hToken1, 1, 0, 0, whatever);
                int ReturnLength = whatever[0];
                // Allocates exactly the size reported by the first call. The finally block frees
                // this buffer with freeHGlobal.
                buffer = com.ms.dll.DllLib.allocHGlobal(ReturnLength);
                // The second call fills the buffer. A failure here is a real error and is reported
                // with GetLastError.
                if (!GetTokenInformation(hToken1, 1, buffer, ReturnLength, ReturnLengthArray))
                {
                    int err = GetLastError();
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get token information, error code = ").Append(err).ToString(), err);
                }
                // TOKEN_USER begins the buffer and holds the user SID, which is passed on to
                // LookupAccountSid.
                TOKEN_USER ptu = (TOKEN_USER)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(TOKEN_USER)), buffer);
                // Both name buffers are created with a capacity of MAX_NAME_SIZE, and that
                // capacity is passed to the API as the available length.
                java.lang.StringBuffer Name = new java.lang.StringBuffer(MAX_NAME_SIZE);
                java.lang.StringBuffer DomainName = new java.lang.StringBuffer(MAX_NAME_SIZE);
                int[] NamelenArray;
                NamelenArray = new int[1];
                // The length arrays are in/out parameters: they give the buffer capacity in and
                // receive the actual length out.
                NamelenArray[0] = Name.capacity();
                int[] DomainNamelenArray;
                DomainNamelenArray = new int[1];
                DomainNamelenArray[0] = DomainName.capacity();
                int[] peUseArray;
                peUseArray = new int[1];
                // A null system name resolves the SID on the local machine. The domain name and
                // account type are filled in but not used afterwards.
                if (!LookupAccountSid(null, ptu.sidAndAttributes.pSid, Name, NamelenArray, DomainName, DomainNamelenArray, peUseArray))
                {
                    int err = GetLastError();
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not lookup account SID, error code = ").Append(err).ToString(), err);
                }
                else
                {
                    // Only the account name is kept. The User is built with null as its first
                    // argument, and the looked-up domain name is dropped.
                    return new com.renvonix.utils.User(null, Name.ToString());
                }
            }
            finally
            {
                // Each resource is released only if it was obtained, so an early failure does not
                // free a zero handle or buffer.
                if (hProcess != 0)
                {
                    CloseHandle(hProcess);
                }
                // Releases the token-information buffer allocated with allocHGlobal.
                if (buffer != 0)
                {
                    com.ms.dll.DllLib.freeHGlobal(buffer);
                }
            }
        }

        /**
        * Get a <code>Sequence</code> containing the names of Windows domains visible from the current machine.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override com.fenvovio.jgl.Sequence getDomains()
        {
            // Returned even when the lookup fails, because the catch below absorbs every
            // exception. The caller then receives an empty list rather than an error.
            Array domains = new Array();
            try
            {
                int[] BufPtrArray;
                BufPtrArray = new int[1];
                int[] EntriesReadArray;
                EntriesReadArray = new int[1];
                int[] TotalEntriesArray;
                TotalEntriesArray = new int[1];
                int[] ResumeHandleArray;
                int ResumeHandle = 0;
                ResumeHandleArray = new int[1];
                // A resume handle is supplied, but only one NetServerEnum call is made. Under
                // ERROR_MORE_DATA, only the first batch is collected.
                ResumeHandleArray[0] = ResumeHandle;
                int SERVER_INFO_100_Size = DllLib.sizeOf(java.lang.Class.FromType(typeof(SERVER_INFO_100)));
                // A null server name and a null domain, together with SV_TYPE_DOMAIN_ENUM, ask for
                // domain names visible from this machine at info level 100.
                int Result = NetServerEnum(null, 100, BufPtrArray, -1, EntriesReadArray, TotalEntriesArray, NETWORK_TYPES.SV_TYPE_DOMAIN_ENUM, null, ResumeHandleArray);
                switch (Result)
                {
                    case NERR.NERR_Success:
                    case NERR.ERROR_MORE_DATA:
                        {
                            int bufferPointer = BufPtrArray[0];
                            int entriesRead = EntriesReadArray[0];
                            // Entries are read by stepping SERVER_INFO_100_Size bytes from the
                            // start of the buffer for each one.
                            for (int i = 0; i < entriesRead; i++)
                            {
                                SERVER_INFO_100 serverInfo_100 = (SERVER_INFO_100)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(SERVER_INFO_100)), bufferPointer + i * SERVER_INFO_100_Size);
                                System.String name = serverInfo_100.sv100_name;
                                // Entries with an empty name are skipped, so the list holds only
                                // non-empty domain names.
                                if (name.Length > 0)
                                {
                                    domains.add(name);
                                }
                            }
                            // Frees the enumeration buffer once every name has been copied into
                            // the sequence.
                            NetApiBufferFree(bufferPointer);
                            break;
                        }
                    default:
                        {
                            throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get domain list, error code = ").Append(Result).ToString(), Result);
                        }
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including the OSAdapterException thrown above, is wrapped and
                // printed to standard output instead of being propagated.
                java.lang.Throwable e_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                java.lang.System.@out.println(e_);
            }
            // Returns whatever was collected. When the call fails, this is an empty sequence.
            return domains;
        }

        /**
        * Get the name of the primary domain controller for a domain.
        * @param    forDomainName   the name of the domain of interest.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override System.String getDomainControllerServerName(System.String forDomainName)
        {
            // Stays zero unless DsGetDcName returns a buffer, and the finally block frees it only
            // in that case.
            int bufPtr = 0;
            try
            {
                int[] BufPtrArray;
                BufPtrArray = new int[1];
                // Only the domain name is supplied. The computer name, domain GUID, site name and
                // flags are passed as null or zero.
                int Result = DsGetDcName(null, forDomainName, 0, null, 0, BufPtrArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not get domain controller name, error code = ").Append(Result).ToString(), Result);
                }
                // The pointer is stored before conversion so the buffer is freed even if
                // ptrToStruct throws.
                bufPtr = BufPtrArray[0];
                DOMAIN_CONTROLLER_INFO domainInfo = (DOMAIN_CONTROLLER_INFO)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(DOMAIN_CONTROLLER_INFO)), bufPtr);
                // The name string is read out of the struct before the finally block frees the
                // native buffer.
                return domainInfo.DomainControllerName;
            }
            finally
            {
                // The DsGetDcName result buffer is released through NetApiBufferFree.
                if (bufPtr != 0)
                {
                    NetApiBufferFree(bufPtr);
                }
            }
        }

        /**
        * Get a <code>Sequence</code> containing the names of the Windows groups that contain the <code>user</code>.
        * @param    serverName  name of server where the user is defined.
        * @param    userName    name of the user.
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override com.fenvovio.jgl.Sequence getGlobalGroupsForUser(System.String serverName, System.String userName)
        {
            // Starts at zero and is freed unconditionally in the finally block, even when
            // NetUserGetGroups fails.
            int BufPtr = 0;
            try
            {
                int[] BufPtrArray;
                BufPtrArray = new int[1];
                int[] EntriesReadArray;
                EntriesReadArray = new int[1];
                int[] TotalEntriesArray;
                TotalEntriesArray = new int[1];
                // Level 0 returns GROUP_USERS_INFO_0 entries, which carry only names. This is a
                // single call with a -1 preferred length and no resume loop.
                int Result = NetUserGetGroups(serverName, userName, 0, BufPtrArray, -1, EntriesReadArray, TotalEntriesArray);
                if (Result != NERR.NERR_Success)
                {
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("NetUserGetGroups failed, error code = ").Append(Result).ToString(), Result);
                }
                // The pointer is recorded before any entry is read, so the finally block frees the
                // right buffer.
                BufPtr = BufPtrArray[0];
                int GROUP_USERS_INFO_0_Size = DllLib.sizeOf(java.lang.Class.FromType(typeof(GROUP_USERS_INFO_0)));
                Array theGroups = new Array();
                // Reads EntriesReadArray[0] entries, each located at BufPtr + i ×
                // GROUP_USERS_INFO_0_Size.
                for (int i = 0; i < EntriesReadArray[0]; i++)
                {
                    GROUP_USERS_INFO_0 GroupUsersInfo_0 = (GROUP_USERS_INFO_0)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(GROUP_USERS_INFO_0)), BufPtr + i * GROUP_USERS_INFO_0_Size);
                    theGroups.add(GroupUsersInfo_0.grui0_name);
                }
                // The group names are copied strings, so the returned sequence stays valid after
                // the buffer is freed.
                return theGroups;
            }
            finally
            {
                // Releases the buffer on both the success and the failure path.
                NetApiBufferFree(BufPtr);
            }
        }

        /**
        * Get a count of the USER and GDI objects used by the current process.
        * @param    ofType  Index 0 is NumGdi, Index 1 is NumUser
        * @exception  com.renvonix.os.OSAdapter.OSAdapterException  thrown when something goes wrong.
        * @see com.renvonix.os.OSAdapter.OSAdapterException
        */
        public override void getGuiResourceInUseCounts(long[] ofType)
        {
            // Zero until OpenProcess succeeds, so the finally block closes only a handle that was
            // really opened.
            int hProcess = 0;
            try
            {
                int pid = GetCurrentProcessId();
                // Opens this process by its own id, with the same access value used in
                // getLocalUser.
                hProcess = OpenProcess(1024, false, pid);
                if (hProcess == 0)
                {
                    int err = GetLastError();
                    throw new com.renvonix.os.OSAdapter.OSAdapterException(new System.Text.StringBuilder().Append("Could not open process, error code = ").Append(err).ToString(), err);
                }
                // ofType must have at least two elements. A shorter array throws after the handle
                // is opened, and the finally block still closes the handle.
                ofType[0] = GetGuiResources(hProcess, GUIRESOURCEFLAGS.GR_GDIOBJECTS);
                ofType[1] = GetGuiResources(hProcess, GUIRESOURCEFLAGS.GR_USEROBJECTS);
            }
            finally
            {
                // Closes the process handle whether the counts were stored or an exception
                // occurred.
                if (hProcess != 0)
                {
                    CloseHandle(hProcess);
                }
            }
        }

    }

}
