/*
 * Decides whether users may log on and manages their operating system accounts and group
 * memberships through the OSAdapter singleton. Without OS authentication, the logon and membership
 * checks pass and the listings come back empty, yet several account methods still call the OS.
 * Each call works out the target server again through getAuthenticationServerInfo, which chooses
 * local or global group calls and, for a domain, looks up its controller. Names go to the OS with
 * mangleUserNamePrefix prepended, and the group listings strip it off again. The constructor
 * creates the assistant groups that getRenvonixAssistantAttributes later checks for membership.
 */
using System;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.admin.server
{
public sealed class Authenticator
{
    public const int AUTHENTICATE_METHOD_NONE = 0;
    public const int AUTHENTICATE_METHOD_OS = 1;

    /// <summary>
    /// Returned by logonUser when the OS logon succeeds but the user is not in the user group.
    /// </summary>
    public const int NERR_UserNotInGroup = 2237;

    private const String SYSTEM_USER_NAME = "System";
    /// <summary>
    /// Used both when the groups are created and when they are searched, so the two always agree on
    /// how many numbered groups each assistant has.
    /// </summary>
    private const int RENVONIX_ASSISTANT_GROUP_COUNT = 3;
    
    /// <summary>
    /// Bound to the local server alias; addExistingUserAccount refuses any user equal to it.
    /// </summary>
    public readonly BoundUser systemUser;
    public readonly String authenticationServerName;
    public readonly int authenticateMethod;
    public readonly String userGroupName;
    public readonly String adminGroupName;
    /// <summary>
    /// When null, names are passed to the OS unchanged; when set, it is prepended to every user
    /// name sent to the OS.
    /// </summary>
    public readonly String mangleUserNamePrefix;

    private readonly RenvonixAssistant[] renvonixAssistants;
    /// <summary>
    /// Lets getRenvonixAssistantAttributes report a missing assistant group only once for the life
    /// of this instance, however many lookups fail.
    /// </summary>
    private bool issuedRenvonixAssistantWarning = false;

    /// <summary>
    /// The authentication server is the configured server ("\\host" for this machine), else
    /// the configured domain, whose controller then keeps the groups. Renvonix users are the
    /// members of the user group; administrators are the members of the operating system's
    /// Administrators group. With OS authentication the assistants' groups are made.
    /// </summary>
    public Authenticator(String localServerAlias, int authenticateMethod, String authenticationServer, String authenticationDomain,
        String userGroupName, String mangleUserNamePrefix, RenvonixAssistant[] renvonixAssistants)
    {
        // Each construction builds its own system user, bound to the alias passed in.
        this.systemUser = new BoundUser(SYSTEM_USER_NAME, localServerAlias);
        this.authenticateMethod = authenticateMethod;
        // A null or zero-length server falls back to the domain. For example, a server of "\\host"
        // is kept, while an empty server with domain "Sales" gives "Sales".
        this.authenticationServerName = (authenticationServer != null && authenticationServer.Length > 0) ? authenticationServer : authenticationDomain;
        this.userGroupName = userGroupName;
        this.adminGroupName = "Administrators";
        this.mangleUserNamePrefix = mangleUserNamePrefix;
        // A null array becomes an empty one, so the assistant loops can read Length without a null
        // check.
        this.renvonixAssistants = (renvonixAssistants != null) ? renvonixAssistants : new RenvonixAssistant[0];
        if (authenticateMethod == AUTHENTICATE_METHOD_OS) {
            setupRenvonixAssistantGroups();
        }
    }

    /// <summary>
    /// ServerErrors.ERROR_SUCCESS when the user may log on: without authentication anyone may;
    /// with OS authentication the operating system logs the user on, and the user must be in
    /// the Renvonix user group (else NERR_UserNotInGroup). A failed logon gives its OS error code.
    /// </summary>
    public int logonUser(User user, String password)
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return ServerErrors.ERROR_SUCCESS;
        }
        try {
            // The logon uses a new User that carries only the mangled name. Any OSAdapterException
            // ends the method with its error code, before group membership is checked.
            OSAdapter.getSingleton().logonUser(new User(null, mangleUserName(user.getUserName())), password);   // throws OSAdapterException
        } catch (OSAdapter.OSAdapterException e) {
            return e.getErrorCode();
        }
        // Membership is checked only after the password has been accepted, so a wrong password
        // reports the OS error code rather than NERR_UserNotInGroup.
        return isRenvonixUser(user) ? ServerErrors.ERROR_SUCCESS : NERR_UserNotInGroup;
    }

    /// <summary>Without authentication every user is a Renvonix user; else the members of the user group are.</summary>
    public bool isRenvonixUser(User user)
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return true;
        }
        // The comparison ignores case, so "User1" matches a group member listed as "user1".
        return isNameInSequence(mangleUserName(user.getUserName()), getRenvonixUserNames());
    }

    /// <summary>The accounts of the user group's members, under their unmangled names; none without authentication.</summary>
    public UserAccount[] getRenvonixUserAccounts()
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return new UserAccount[0];
        }
        // The server is resolved once and reused for every account lookup in the loop.
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        Sequence names = getRenvonixUserNames();
        UserAccount[] accounts = new UserAccount[names.size()];
        for (int i = 0; i < accounts.Length; i++) {
            // Accounts keep the order of the group's member list. A member whose name lacks the
            // prefix makes unmangleUserName throw, and the whole call fails.
            accounts[i] = unmangleUserAccount(OSAdapter.getSingleton().getUserAccount(serverInfo.serverName, (String)names.at(i)));   // throws OSAdapterException
        }
        return accounts;
    }

    /// <summary>The name and enabled state of each member of the user group, under unmangled names; none without authentication.</summary>
    public BasicUserInfo[] getRenvonixUsersBasicInfo()
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return new BasicUserInfo[0];
        }
        Sequence names = getRenvonixUserNames();
        // The server's full user list is filtered by group membership, so the result follows the
        // order of that full list, not the group's order.
        Sequence all = OSAdapter.getSingleton().getAllUsersBasicInfo(getAuthenticationServerInfo().serverName);   // throws OSAdapterException
        com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
        for (int i = 0; i < all.size(); i++) {
            BasicUserInfo info = (BasicUserInfo)all.at(i);
            if (isNameInSequence(info.userName, names)) {
                // Only the name is unmangled; the enabled flag is copied as is.
                result.add(new BasicUserInfo(unmangleUserName(info.userName), info.isEnabled));
            }
        }
        // The results are copied out of the growable Array into a typed array of exactly the
        // matching size.
        BasicUserInfo[] users = new BasicUserInfo[result.size()];
        for (int i = 0; i < users.Length; i++) {
            users[i] = (BasicUserInfo)result.at(i);
        }
        return users;
    }

    /// <summary>The names of all the accounts on the authentication server; none without authentication.</summary>
    public Sequence getAllLocalUsers()
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return new com.fenvovio.jgl.Array();
        }
        return OSAdapter.getSingleton().getAllUsers(getAuthenticationServerInfo().serverName);   // throws OSAdapterException
    }

    /// <summary>Enables or disables the user's account; 0, or the OS error code. Without authentication nothing is changed.</summary>
    public int enableUser(BoundUser user, bool enable)
    {
        if (authenticateMethod != AUTHENTICATE_METHOD_OS) {
            return 0;
        }
        try {
            // Returns 0 only after the OS call succeeds; a failure returns its error code instead
            // of throwing.
            OSAdapter.getSingleton().enableUser(getAuthenticationServerInfo().serverName, mangleUserName(user.getUserName()), enable);   // throws OSAdapterException
            return 0;
        } catch (OSAdapter.OSAdapterException e) {
            return e.getErrorCode();
        }
    }

    private Sequence getRenvonixUserNames()
    {
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        // Local servers hold the user group as a local group, while domains hold it as a global
        // group, so the query must match where the group lives.
        return serverInfo.isLocal
            ? OSAdapter.getSingleton().getUsersForLocalGroup(serverInfo.serverName, userGroupName)
            : OSAdapter.getSingleton().getUsersForGlobalGroup(serverInfo.serverName, userGroupName);
    }

    /** @exception AdminException */
    public int addExistingUserAccount(User adminUser, String adminPassword, BoundUser user)
    {
        // The check comes before the method switch, so it throws even without OS authentication.
        if (mangleUserNamePrefix != null) {
            throw new AdminException(
                "addExistingUserAccount not supported when mangling is enabled", false);
        }

        // Any method value other than OS authentication falls through to return 0 without doing
        // anything.
        switch (authenticateMethod) {
        case AUTHENTICATE_METHOD_NONE:
            break;

        case AUTHENTICATE_METHOD_OS:
            if (user.Equals(systemUser)) {
                throw new AdminException("Attempt to use System username", false);
            }

            // The administrator is checked before any group change, so a failed or
            // non-administrator logon throws and leaves membership untouched.
            logonAdministrator(adminUser, adminPassword);   // throws AdminException

            //
            // First add to user group.
            //
            try {
                // Passing the unmangled name is correct here, because setRenvonixUser applies the
                // prefix itself.
                setRenvonixUser(user.getUserName(), true);
            } catch (OSAdapter.OSAdapterException e) {
                ApplicationContext.advise("Authenticator.addExistingUserAccount failed for user "
                    + user + ".  " + e);
                // OS failures are reported through ApplicationContext and returned as an error
                // code; any other exception is wrapped and thrown.
                return e.getErrorCode();
            } catch (Exception e) {
                throw new AdminException(e);
            }
            break;
        }

        return 0;
    }

    /** @exception AdminException */
    public int changeUserPassword(User user, String oldPassword, String newPassword)
    {
        // Without OS authentication the switch breaks and the method returns -1, as it does for
        // any unknown method value.
        switch (authenticateMethod) {
        case AUTHENTICATE_METHOD_NONE:
            break;

        case AUTHENTICATE_METHOD_OS:
            try {
                AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
                String serverSidUserName = mangleUserName(user.getUserName());

                UserAccount serverSidUserAccount = OSAdapter.getSingleton().getUserAccount(
                    serverInfo.serverName, serverSidUserName);     // throws OSAdapterException
                // The account's flag is checked before trying the change, and the method returns 5
                // without calling changeUserPassword.
                if (serverSidUserAccount.cannotChangePassword()) {
                    return 5;
                }

                // The old password is passed along, so the OS checks it as part of the change.
                OSAdapter.getSingleton().changeUserPassword(serverInfo.serverName,
                    serverSidUserName, oldPassword, newPassword);  // throws OSAdapterException
                return 0;
            } catch (OSAdapter.OSAdapterException e) {
                ApplicationContext.advise("Authenticator.changeUserPassword failed for user "
                    + user + ".  " + e);
                return e.getErrorCode();
            } catch (Exception e) {
                throw new AdminException(e);
            }
        }

        // Reached only when no OS change was attempted; every OS path has already returned.
        return -1;
    }

    /** @exception com.renvonix.utils.UserExistsException */
    /** @exception com.renvonix.utils.UserNotFoundException */
    public void createUserAccount(UserAccount userAccount)
    {
        // Only the mangled copy is sent to the OS. The caller's account object keeps its unmangled
        // name.
        UserAccount mangledUserAccount = mangleUserAccount(userAccount);
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();

        // The steps run in order: create the account with its name and password, add it to the
        // user group, then write the remaining fields. If a later step throws, the earlier ones
        // stay done.
        OSAdapter.getSingleton().createUser(serverInfo.serverName,
            mangledUserAccount.userName, mangledUserAccount.password);     // throws OSAdapterException
        setRenvonixUser(userAccount.userName, true);
        OSAdapter.getSingleton().updateUserAccount(
            serverInfo.serverName, mangledUserAccount);    // throws OSAdapterException
   }

    /** @exception com.renvonix.utils.UserNotFoundException */
    /** @exception AdminException */
    public void deleteAccount(BoundUser user)
    {
        try {
            AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
            String serverSidUserName = mangleUserName(user.getUserName());

            // Only the OS account is destroyed; no group membership is removed here.
            OSAdapter.getSingleton().destroyUser(            // throws OSAdapterException
                serverInfo.serverName, serverSidUserName);
        } catch (UserNotFoundException) {
            // UserNotFoundException passes through unchanged so callers can tell a missing user
            // apart; every other exception is wrapped in AdminException.
            throw;
        } catch (Exception e) {
            throw new AdminException(e);
        }
    }

    public RenvonixAssistantAttribute[] getRenvonixAssistantAttributes(User user)
    {
        com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();

        // Resolved once outside the loops, so a domain controller lookup happens once per call
        // rather than once per group.
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        for (int i = 0; i < renvonixAssistants.Length; i++) {
            // Each assistant has RENVONIX_ASSISTANT_GROUP_COUNT groups, numbered from 1. With a
            // count of 3, an assistant whose string form is "X" has the groups "X 1", "X 2" and "X
            // 3".
            for (int j = 1; j <= RENVONIX_ASSISTANT_GROUP_COUNT; j++) {
                try {
                    String groupName = buildRenvonixAssistantGroupName(renvonixAssistants[i], j);
                    Sequence serverSidUserNames = (serverInfo.isLocal
                        ? OSAdapter.getSingleton().getUsersForLocalGroup(serverInfo.serverName, groupName)
                        : OSAdapter.getSingleton().getUsersForGlobalGroup(serverInfo.serverName, groupName));

                    // The membership test uses the mangled name, because group members are listed
                    // under their OS names.
                    String serverSidUserName = mangleUserName(user.getUserName());
                    if (isNameInSequence(serverSidUserName, serverSidUserNames)) {
                        array.add(new RenvonixAssistantAttribute(renvonixAssistants[i], j));
                        // Stops at the first group that holds the user, so each assistant
                        // contributes at most one attribute, the one with the lowest number. For
                        // example, a user in "X 2" and "X 3" gets only (X, 2).
                        break;
                    }
                } catch (GroupNotFoundException e) {
                    if (!issuedRenvonixAssistantWarning) {
                        issuedRenvonixAssistantWarning = true;
                        ApplicationContext.advise("The Renvonix Assistant configuration is invalid.  "
                            + "The group '" + e.groupName + "' does not exist.");
                    }
                }
            }
        }

        int length = array.size();
        RenvonixAssistantAttribute[] renvonixAssistantAttributes = new RenvonixAssistantAttribute[length];
        // Copies the collected attributes into an array of exactly their count; with no matches
        // the array is empty.
        array.copyTo(renvonixAssistantAttributes);

        return renvonixAssistantAttributes;
    }

    /** @exception AdminException */
    /** @exception com.renvonix.utils.UserNotFoundException */
    public UserAccount getUserAccount(User user)
    {
        try {
            AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
            String serverSidUserName = mangleUserName(user.getUserName());

            // The returned account keeps the mangled name. Unlike getRenvonixUserAccounts, nothing
            // is unmangled here.
            UserAccount userAccount = OSAdapter.getSingleton().getUserAccount(        // throws OSAdapterException
                serverInfo.serverName, serverSidUserName
            );
            return userAccount;
        } catch (UserNotFoundException) {
            throw;
        } catch (Exception e) {
            throw new AdminException(e);
        }
    }

    public Puid getUserPuid(BoundUser user)
    {
        // Resolving the server sits outside the try, so a failure there propagates, while later
        // failures give NULL_PUID.
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();

        try {
            String serverSidUserName = mangleUserName(user.getUserName());
            // The user comment field stores the Puid's string form, which is written by
            // setUserPuid.
            String userComment = OSAdapter.getSingleton().getUserComment(serverInfo.serverName, serverSidUserName);
            return new Puid(userComment);
        } catch (Exception) {
            return Puid.NULL_PUID;
        }
    }

    public bool isPasswordRequired()
    {
        return authenticateMethod == AUTHENTICATE_METHOD_OS;
    }

    public bool isUserAdministrator(User user)
    {
        // A null user is never an administrator. The check does not look at authenticateMethod, so
        // the OS is queried even without authentication.
        if (user == null) return false;

        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        // adminGroupName is queried as a local or a global group, depending on where the server
        // resolves.
        Sequence adminUserNames = (serverInfo.isLocal
            ? OSAdapter.getSingleton().getUsersForLocalGroup(
                serverInfo.serverName, adminGroupName)
            : OSAdapter.getSingleton().getUsersForGlobalGroup(
                serverInfo.serverName, adminGroupName));

        String serverSidUserName = mangleUserName(user.getUserName());
        return isNameInSequence(serverSidUserName, adminUserNames);
    }

    public bool isUserEnabled(User user)
    {
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        String serverSidUserName = mangleUserName(user.getUserName());

        // The answer comes straight from the OS; there is no shortcut when authentication is off.
        return OSAdapter.getSingleton().isUserEnabled(serverInfo.serverName, serverSidUserName);
    }

    /** @exception AdminException */
    public bool isUserNameInUse(String userName)
    {
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();

        try {
            String serverSidUserName = mangleUserName(userName);
            // Existence is tested by fetching the account; only the result of the call matters,
            // and the account itself is discarded.
            OSAdapter.getSingleton().getUserAccount(            // throws OSAdapterException
                serverInfo.serverName, serverSidUserName);
            return true;

        } catch (UserNotFoundException) {
            // A missing user means the name is free; any other failure is wrapped and thrown
            // rather than read as either answer.
            return false;

        } catch (Exception e) {
            throw new AdminException(e);
        }
    }

    /** @exception AdminException */
    public void logonAdministrator(User adminUser, String adminPassword)
    {
        if (authenticateMethod == AUTHENTICATE_METHOD_OS) {

            // Read but not used below; the logon takes the admin user object directly.
            String userName = adminUser.getUserName();

            try {
                //
                // Validate adminPassword by logging on to domain.
                //
                OSAdapter.getSingleton().logonUser(adminUser, adminPassword);   // throws OSAdapterException
                if (!isUserAdministrator(adminUser)) {
                    // This exception is caught by the general handler below and thrown again with
                    // "Administrative logon failed, " in front of its message.
                    throw new AdminException("'" + adminUser + "' is not an Renvonix administrator.", false);
                }
            } catch (OSAdapter.OSAdapterException e) {
                String message;
                try {
                    // The OS is asked to turn the code into readable text. If that lookup fails
                    // too, the message falls back to showing the raw code.
                    message = OSAdapter.getSingleton().getErrorMessage(e.getErrorCode());
                } catch (Exception) {
                    message = "error code = " + e.getErrorCode();
                }

                throw new AdminException("Administrative logon failed, " + message, false);
            } catch (Exception e) {
                throw new AdminException("Administrative logon failed, " + e.Message, false);
            }
        }
    }

    /** @exception UserNotFoundException */
    public void setRenvonixUser(User user, bool isRenvonixUser)
    {
        // Public entry point; the private overload does the mangling and chooses the local or
        // global group call.
        setRenvonixUser(user.getUserName(), isRenvonixUser);
    }

    /** @exception UserNotFoundException */
    public void setUserAdministrator(User user, bool setAdministrator)
    {
        bool isAdministrator = isUserAdministrator(user);
        // Nothing changes when the current state already matches the request, so the OS is never
        // asked to add an existing member or remove a non-member.
        if (isAdministrator != setAdministrator) {
            String serverSidUserName = mangleUserName(user.getUserName());
            AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
            if (setAdministrator) {
                if (serverInfo.isLocal) {
                    OSAdapter.getSingleton().addUserToLocalGroup(              // throws OSAdapterException
                        serverInfo.serverName, serverSidUserName, adminGroupName);
                } else {
                    OSAdapter.getSingleton().addUserToGlobalGroup(             // throws OSAdapterException
                        serverInfo.serverName, serverSidUserName, adminGroupName);
                }
            } else {
                if (serverInfo.isLocal) {
                    OSAdapter.getSingleton().removeUserFromLocalGroup(         // throws OSAdapterException
                        serverInfo.serverName, serverSidUserName, adminGroupName);
                } else {
                    OSAdapter.getSingleton().removeUserFromGlobalGroup(        // throws OSAdapterException
                        serverInfo.serverName, serverSidUserName, adminGroupName);
                }
            }
        }
    }

    /** @exception AdminException */
    public int setUserPassword(
        BoundUser adminUser,
        BoundUser user,
        String newPassword,
        bool mustChangePassword)
    {
        switch (authenticateMethod) {
        case AUTHENTICATE_METHOD_NONE:
            break;

        case AUTHENTICATE_METHOD_OS:
            try {
                // The caller's administrator rights are checked before the password is set; no
                // logon is done, so no admin password is needed here.
                if (!isUserAdministrator(adminUser)) {
                    throw new AdminException("You do not have permission to set a user password.", false);
                }

                AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
                String serverSidUserName = mangleUserName(user.getUserName());

                OSAdapter.getSingleton().setUserPassword(serverInfo.serverName, serverSidUserName, newPassword);
                // The account is read back after the password is set, so the expired flag is
                // compared against its current state on the server.
                Account account = OSAdapter.getSingleton().getAccount(serverInfo.serverName, serverSidUserName);
                // The account is updated only when the flag differs from the request. For example,
                // asking for mustChangePassword=true on an account already marked expired makes no
                // second call.
                if (mustChangePassword != account.getPasswordExpired()) {
                    account.setPasswordExpired(mustChangePassword);
                    OSAdapter.getSingleton().updateAccount(serverInfo.serverName, account);
                }
            } catch (UserNotFoundException) {
                // A missing user is reported as code 1317 instead of throwing.
                return 1317;
            } catch (OSAdapter.OSAdapterException e) {
                return e.getErrorCode();
            }
            break;
        }

        // Returned after a successful change, and also when authentication is off, where nothing
        // is done.
        return 0;
    }

    public int setUserPuid(BoundUser user, Puid puid)
    {
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();

        try {
            String serverSidUserName = mangleUserName(user.getUserName());
            // Stores the Puid's string form in the user comment, where getUserPuid reads it back;
            // only OS failures are turned into an error code.
            OSAdapter.getSingleton().setUserComment(serverInfo.serverName, serverSidUserName, puid.ToString());
            return 0;
        } catch (OSAdapter.OSAdapterException e) {
            return e.getErrorCode();
        }
    }

    /** @exception AdminException */
    public void updateAccount(UserAccount userAccount)
    {
        try {
            AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
            // The caller's unmangled account is copied under the mangled name before the update;
            // any failure is wrapped in AdminException.
            UserAccount mangledUserAccount = mangleUserAccount(userAccount);
            OSAdapter.getSingleton().updateUserAccount(serverInfo.serverName, mangledUserAccount);
        } catch (Exception e) {
            throw new AdminException(e);
        }
    }

    private String buildRenvonixAssistantGroupName(RenvonixAssistant renvonixAssistant, int index)
    {
        // Uses the assistant's string form. For example, assistant "X" with index 2 gives "X 2".
        return renvonixAssistant + " " + index;
    }

    private AuthenticationServerInfo getAuthenticationServerInfo()
    {
        String serverName = authenticationServerName;
        // The server counts as local when the Orb mode is not 2, or when the name starts with two
        // backslashes. For example, "\\host" is always local, while "Sales" in mode 2 is a domain.
        bool isLocal = (Orb.getSingleton().getMode() != 2
            || serverName.StartsWith("\\\\", StringComparison.Ordinal));

        if (!isLocal) {
            // For a domain, the controller's name is looked up on every call, and that name
            // becomes the target of the group and account calls.
            serverName = OSAdapter.getSingleton().getDomainControllerServerName(authenticationServerName);
        }

        return new AuthenticationServerInfo(isLocal, serverName);
    }

    /// <summary>
    /// Compares names without regard to case; an empty sequence gives false.
    /// </summary>
    private bool isNameInSequence(String name, Sequence sequence)
    {
        for (int i = 0; i < sequence.size(); i++) {
            String renvonixUserName = (String)sequence.at(i);
            if (renvonixUserName.Equals(name, StringComparison.OrdinalIgnoreCase)) {
                return true;
            }
        }
        return false;
    }

    private UserAccount mangleUserAccount(UserAccount userAccount)
    {
        String name = userAccount.userName;
        String mangledName = mangleUserName(name);
        // With no prefix the name is unchanged and the same account object is returned, so no copy
        // is made.
        if (mangledName.Equals(name)) {
            return userAccount;
        } else {
            // Every field is copied unchanged except the name.
            return new UserAccount(mangledName, userAccount.password, userAccount.passwordLastChangedAt,
                userAccount.privilege, userAccount.flags, userAccount.fullName, userAccount.comment, 
                userAccount.userComment, userAccount.lastLogonAt, userAccount.lastLogoffAt, userAccount.accountExpiresAt, 
                userAccount.storageLimit, userAccount.badPasswordCount, userAccount.numberOfLogons, userAccount.countryCode, 
                userAccount.codePage, userAccount.hasPasswordExpired);
        }
    }

    private String mangleUserName(String userName)
    {
        // For example, prefix "rv_" turns "user1" into "rv_user1"; with a null prefix "user1"
        // stays as it is.
        return (mangleUserNamePrefix != null ? mangleUserNamePrefix + userName : userName);
    }

    private void setRenvonixUser(String userName, bool renvonixUser)
    {
        userName = mangleUserName(userName);
        AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
        if (renvonixUser) {
            if (serverInfo.isLocal) {
                OSAdapter.getSingleton().addUserToLocalGroup(              // throws OSAdapterException
                    serverInfo.serverName, userName, userGroupName);
            } else {
                OSAdapter.getSingleton().addUserToGlobalGroup(             // throws OSAdapterException
                    serverInfo.serverName, userName, userGroupName);
            }
        } else {
            if (serverInfo.isLocal) {
                OSAdapter.getSingleton().removeUserFromLocalGroup(         // throws OSAdapterException
                    serverInfo.serverName, userName, userGroupName);
            } else {
                OSAdapter.getSingleton().removeUserFromGlobalGroup(        // throws OSAdapterException
                    serverInfo.serverName, userName, userGroupName);
            }
        }
    }

    /// <summary>
    /// Any exception stops creating the remaining groups and is ignored, so the constructor never
    /// fails here; getRenvonixAssistantAttributes reports groups that are still missing.
    /// </summary>
    private void setupRenvonixAssistantGroups()
    {
        try {
            AuthenticationServerInfo serverInfo = getAuthenticationServerInfo();
            for (int i = 0; i < renvonixAssistants.Length; i++) {
                for (int j = 1; j <= RENVONIX_ASSISTANT_GROUP_COUNT; j++) {
                    String groupName = buildRenvonixAssistantGroupName(renvonixAssistants[i], j);
                    if (serverInfo.isLocal) {
                        OSAdapter.getSingleton().createLocalGroup(    // throws OSAdapterException
                            serverInfo.serverName, groupName);
                    } else {
                        OSAdapter.getSingleton().createGlobalGroup(  // throws OSAdapterException
                            serverInfo.serverName, groupName);
                    }
                }
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// The reverse of mangleUserAccount: the same object is returned when the name is unchanged,
    /// and otherwise a copy with the prefix removed.
    /// </summary>
    private UserAccount unmangleUserAccount(UserAccount mangledUserAccount)
    {
        String mangledName = mangledUserAccount.userName;
        String name = unmangleUserName(mangledName);
        if (mangledName.Equals(name)) {
            return mangledUserAccount;
        } else {
            return new UserAccount(name,
                mangledUserAccount.password,
                mangledUserAccount.passwordLastChangedAt,
                mangledUserAccount.privilege,
                mangledUserAccount.flags,
                mangledUserAccount.fullName,
                mangledUserAccount.comment,
                mangledUserAccount.userComment,
                mangledUserAccount.lastLogonAt,
                mangledUserAccount.lastLogoffAt,
                mangledUserAccount.accountExpiresAt,
                mangledUserAccount.storageLimit,
                mangledUserAccount.badPasswordCount,
                mangledUserAccount.numberOfLogons,
                mangledUserAccount.countryCode,
                mangledUserAccount.codePage,
                mangledUserAccount.hasPasswordExpired);
        }
    }

    /** @exception InvalidUserNameException */
    private String unmangleUserName(String mangledName)
    {
        if (mangleUserNamePrefix == null) {
            return mangledName;
        } else if (mangledName.StartsWith(mangleUserNamePrefix, StringComparison.Ordinal)) {
            // For example, with prefix "rv_", "rv_user1" becomes "user1".
            return mangledName.Substring(mangleUserNamePrefix.Length);
        }

        // A name without the prefix is rejected by throwing, so it is never returned as if it were
        // a user's plain name.
        throw new InvalidUserNameException("The user name " + mangledName
            + " does begin with the required prefix " + mangleUserNamePrefix);
    }

    /// <summary>
    /// Pairs the local or global choice with the server name to call: the configured name when
    /// local, the domain controller's name otherwise.
    /// </summary>
    private class AuthenticationServerInfo
    {
        public readonly bool isLocal;
        public readonly String serverName;

        public AuthenticationServerInfo(bool isLocal, String serverName)
        {
            this.isLocal = isLocal;
            this.serverName = serverName;
        }
    }
}
}
