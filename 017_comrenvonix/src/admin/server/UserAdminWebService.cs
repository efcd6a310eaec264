/*
 * Exposes user administration operations to remote callers through .NET Remoting on a TCP port
 * read from the registry. The constructor that takes a callback stores it in a static field, opens
 * the channel and registers the class as a singleton well-known service. The instance that
 * remoting creates through the parameterless constructor therefore serves each call through that
 * same callback. Most public operations log the request, wrap user names in User or BoundUser
 * objects, and hand the work to the callback or to PasswordHelper. Any exception becomes a logged
 * message plus a default result such as -1, false or null. Property reads and writes fetch one
 * account, work on its UserProperties against the well-known property definitions, and writes save
 * it back through updateAccount.
 */
using System;

using com.ms.com;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.ms.wfc.app;
using com.ms.wfc.core;

using java.lang;

using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.os;

namespace com.renvonix.admin.server
{
    /// <summary>
    /// <P><CODE>UserAdminWebService</CODE> is an Renvonix Web Services interface for
    /// adding, removing, displaying, and resetting Renvonix users.  Methods available
    /// include removing an existing user, adding an existing user, adding a new user,
    /// and resetting an existing user.  A user can be any other registered <CODE>Renvonix</CODE>
    /// username in the <CODE>Local</CODE> User database or <CODE>Domain</CODE>/<CODE>Active Directory</CODE> domain - it does not have to be a specific <CODE>Renvonix_Admins_XXXX</CODE>
    /// user.  As with any network or security service, the administrator performing each
    /// operation must be an administrator.</P>
    /// <P><CODE>UserAdminWebService</CODE> is an enabling technology that allows Web Services
    /// to submit requests (such as requests from Passport) for various operations.  <B><I>It
    /// is absolutely critical</I></B> that responses to requests from Passport are verified.</P>
    /// </summary>
    public class UserAdminWebService : MarshalByRefObject
    {
        /// <summary>
        /// Static so that every instance shares it, including the singleton that remoting builds
        /// with the parameterless constructor; until the callback-taking constructor has run it is
        /// null, and each call that uses it fails into its catch block.
        /// </summary>
        private static UserAdminWebService.UserAdminWebService_ICallback callback;
        /// <summary>
        /// Win32 status codes: a callback result of NERR_UserNotFound (2221) is rewritten to
        /// ERROR_LOGON_FAILURE (1326) by logonUser and setUserPassport before it reaches the remote
        /// caller.
        /// </summary>
        private const int NERR_UserNotFound = 2221;
        private const int ERROR_LOGON_FAILURE = 1326;
        /// <summary>
        /// Name of the registry value under the application's local-machine key that holds the
        /// listening port; the service is enabled only when that value reads back as an Integer.
        /// </summary>
        private const String PORT="UserAdminServicePort";

        /// <summary>
        /// Used when the remoting infrastructure creates the singleton to serve incoming calls; it
        /// sets nothing, so that instance depends on the static callback already being set by the
        /// other constructor.
        /// </summary>
        public UserAdminWebService()
        {
        }

        /// <summary>
        /// Hosts the service: the callback is stored first, even when the service turns out to be
        /// disabled, then the port is read and the channel and service type are registered in that
        /// order.
        /// </summary>
        public UserAdminWebService(UserAdminWebService.UserAdminWebService_ICallback callback):base()
        {
            UserAdminWebService.callback=callback;

            // Asks for the application's local-machine registry key; the value read from it
            // decides whether the service starts at all.
            RegistryKey reg=ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
            object p=reg.getValue(PORT);

            // A missing value or a value of any other type disables the service: the message is
            // logged and no channel is opened, so no remote calls can arrive.
            if(!(p is Integer)) {
                ApplicationContext.advise("User Admin Web Service disabled");
                return;
            }

            int port=((Integer) p).intValue();


            // Exceptions from creating or registering the channel, for example when the port
            // cannot be bound, are outside the try block below and propagate to whoever called
            // this constructor.
            System.Runtime.Remoting.Channels.Tcp.TcpChannel chan=new System.Runtime.Remoting.Channels.Tcp.TcpChannel(port);
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(chan);
            
            try{
                // Singleton mode means one server object handles all remote calls, created on
                // first use through the parameterless constructor; failures here are reported
                // through ApplicationContext.report rather than thrown.
                System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(UserAdminWebService),
                    "UserAdminWebService",
                    System.Runtime.Remoting.WellKnownObjectMode.Singleton);

                java.lang.System.@out.println("Server running on port "+port);
                ApplicationContext.advise("User Admin Web Service enabled on "+port);

            } catch (System.Exception ex) {
                java.lang.Throwable exception=ThrowableWrapper.wrapThrowable(ex);
                ApplicationContext.report(exception,false,false);
            }
            
        }

        /// <summary>
        /// Passes the administrator credentials, target user, user type, email address and publish
        /// flag to the callback and returns its result code unchanged; any exception, including one
        /// from the User constructors, is logged and turned into -1.
        /// </summary>
        public int addExistingUser(String adminUserName, String adminPassword, String userName,
            int userType, String emailAddress, bool publish)
        {
            ApplicationContext.advise("UserAdminWebService.addExistingUser administrator: '" +
                adminUserName + "' user: '" + userName + "' email: '" + emailAddress + "' + publish: " + publish);

            try
            {
                User adminUser = new User(adminUserName);
                User user = new User(userName);

                // The admin password is forwarded to the callback as-is; checking it is left to
                // the callback implementation.
                return callback.addExistingUser(adminUser, adminPassword, user, userType, emailAddress, publish);
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to add service for existing user " + userName + ".", exception);
              return -1;
            }
        }

        /// <summary>
        /// Takes no administrator credentials; the user name and the old and new identifiers go
        /// straight to the callback, whose code is returned, or -1 after an exception.
        /// </summary>
        public int changeUserPassport(String userName, String oldPuid, String newPuid)
        {
            ApplicationContext.advise("UserAdminWebService.changeUserPassport user: '" +
                userName + "'");

            try
            {
                User user = new User(userName);

                return callback.changeUserPassport(user, oldPuid, newPuid);
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to change Passport.", exception);
              return -1;
            }
        }

        /// <summary>
        /// Like changeUserPassport, acts on the user's own old and new password with no
        /// administrator logon; the result code comes from the callback and -1 means an exception
        /// was caught and logged.
        /// </summary>
        public int changeUserPassword(String userName, String oldPassword, String newPassword)
        {
            ApplicationContext.advise("UserAdminWebService.changeUserPassword user: '" +
                userName + "'");

            try
            {
                User user = new User(userName);

                return callback.changeUserPassword(user, oldPassword, newPassword);
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to change password for user " + userName + ".", exception);
              return -1;
            }
        }
        
        /// <summary>
        /// Creates a new account and adds it in one callback call; the log line records the
        /// administrator, user, email and both flags but none of the passwords.
        /// </summary>
        public int createAndAddUser(String adminUserName, String adminPassword, String userName,
            String userPassword, String emailAddress, bool publish, bool serverRepository)
        {
            ApplicationContext.advise("UserAdminWebService.createAndAddUser administrator: '" +
                adminUserName + "' user: '" + userName + "' email: '" + emailAddress +
                "' published: " + publish + " server repository: " + serverRepository);

            try
            {
                User adminUser = new User(adminUserName);
                User user = new User(userName);

                // The type argument is always passed as 0 from this method, so remote callers
                // cannot choose it, unlike addExistingUser.
                return callback.createAndAddUser(adminUser, adminPassword, user, userPassword, 0, emailAddress, publish, serverRepository);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to create user " + userName + ".", exception);
                return -1;
            }
        }

        /// <summary>
		/// Create a Server Repository for the specified user
        /// </summary>
        /// <param name="adminUserName">Administrator name for security</param>
        /// <param name="adminPassword">Administrator password for security</param>
		/// <param name="userName">User name to create repository for</param>
        public void createServerRepository(String adminUserName, String adminPassword, String userName, bool publishToAll)
        {
            ApplicationContext.advise("UserAdminWebService.createServerRepository administrator: '" +
                adminUserName + "' user: '" + userName + "' publishToAll: " + publishToAll);

            try
            {
                User user = new User(userName);
                User adminUser = new User(adminUserName);

                // Returns nothing, so a remote caller gets no sign of failure; an exception from
                // the callback is only logged through reportError.
                callback.createServerRepository(adminUser, adminPassword, user, publishToAll);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to create a server repository for user \"" + userName + "\".", exception);
            }
        }

        /// <summary>
        /// Returns the plain text of an encrypted password only after an administrator logon, or
        /// null when the logon or the decryption throws.
        /// </summary>
        public String decryptPassword(String adminUserName, String adminPassword, String encryptedPassword)
        {
            ApplicationContext.advise("UserAdminWebService.decryptPassword");

            try
            {
                // logonAdministrator returns nothing; the decryption on the next line runs only if
                // this call returns without throwing, so an exception here is what stops it.
                callback.logonAdministrator(new User(adminUserName), adminPassword);
                return PasswordHelper.decryptPassword(encryptedPassword);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to decrypt password.", exception);
                return null;
            }
        }

        /// <summary>
        /// Returns false both when the callback says the user does not exist and when the check
        /// itself throws, so the two cases look the same to the caller.
        /// </summary>
        public bool doesUserExist(String userName)
        {
            ApplicationContext.advise("UserAdminWebService.doesUserExist: " + userName);

            try
            {
                User user = new User(userName);

                return callback.doesUserExist(user);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to check if the user name '" + userName + "' exists.", exception);
                return false;
            }
        }

        /// <summary>
        /// One method for both directions: enable true enables and false disables, and the failure
        /// message names whichever was requested.
        /// </summary>
        public int enableUser(String adminUserName, String adminPassword, String userName, bool enable)
        {
            ApplicationContext.advise("UserAdminWebService.enableUser administrator: '" +
                adminUserName + "' user: '" + userName + "' enable: " + enable);

            try
            {
                User adminUser = new User(adminUserName);
                User user = new User(userName);

                return callback.enableUser(adminUser, adminPassword, user, enable);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to " + (enable ? "enable" : "disable") + " user " + userName + ".", exception);
                return -1;
            }
        }

        /// <summary>
        /// Encrypts with PasswordHelper directly, with no callback involved and no credentials
        /// requested; returns null if encryption throws.
        /// </summary>
        public String encryptPassword(String password)
        {
            ApplicationContext.advise("UserAdminWebService.encryptPassword");

            try
            {
                return PasswordHelper.encryptPassword(password);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to encrypt password.", exception);
                return null;
            }
        }

        /// <summary>
        /// <P>Get a list of all users that are local.</P>
        /// </summary>
        public String[] getAllLocalUsers()
        {
            ApplicationContext.advise("UserAdminWebService.getAllLocalUsers");

            User[] users;

            try
            {
                // Returns only the names, in the order the callback gives the users; an empty list
                // gives an empty array, while any exception gives null.
                users = callback.getAllUsers();
                String[] result = new String[users.Length];
                for (int index = 0; index < users.Length; ++index) result[index] = users[index].getUserName();
                return result;
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to get all users.", exception);
                return null;
            }
        }

        /// <summary>
        /// Same shape as getAllLocalUsers but built from the callback's RenvonixAccount list rather
        /// than its User list; null signals an error, an empty array signals no accounts.
        /// </summary>
        public String[] getCurrentAccounts()
        {
            ApplicationContext.advise("UserAdminWebService.getCurrentAccounts");

            RenvonixAccount[] accounts;
            try
            {
                accounts = callback.getAllAccounts();
                String[] result = new String[accounts.Length];
                for (int index = 0; index < accounts.Length; ++index)
                {
                    RenvonixAccount account = accounts[index];
                    result[index] = account.getUserName();
                }
                return result;
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to list users.", exception);
                return null;
            }
        }

        /// <summary>
        /// Turns a Win32 error code, such as one returned by the other methods here, into its
        /// system message text; it neither logs nor catches, so any exception goes back to the
        /// caller.
        /// </summary>
        public String getErrorMessage(int code)
        {
            return new WFCWin32Exception(code).getMessage();
        }

        /// <summary>
        /// Returns a flat array of name, value pairs for the well-known properties of one user,
        /// after an administrator logon.
        /// </summary>
        public String[] getUserProperties(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.getUserProperties user: " + userName);

            // Filled inside the try block but converted after it, so on an exception the caller
            // gets whatever pairs were added before the failure, possibly an empty array, rather
            // than null.
            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();

            try
            {
                callback.logonAdministrator(new User(adminUserName), adminPassword);

                // Since only our account is available, we'll limit the request to it.
                BoundUser user = new BoundUser(userName);
                // Asks for a single bound user, so only the first element of the result is read;
                // if the callback returns an empty array the index throws and the method falls
                // back to the partial result.
                RenvonixAccount[] accounts = callback.getAccounts(new BoundUser[] {user});

                RenvonixAccount account = accounts[0];

                UserProperties userProperties = account.getUserProperties();

                // Then add each property.
                for (int index = 0; index < UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length; ++index)
                {
                    UserPropertyDefinition userPropertyDefinition = UserPropertyDefinition.WELL_KNWON_PROPERTIES[index];
                    UserProperty result1 = userProperties.getProperty(userPropertyDefinition);
                    // A property the account does not have still produces a pair with an empty
                    // string value, so the output always lists every well-known property when no
                    // exception occurs; with 2 definitions the array holds 4 strings: name1,
                    // value1, name2, value2.
                    String value = "";
                    if (result1 != null) value = result1.value;
                    result.add(userPropertyDefinition.name);
                    result.add(value);
                }
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Could not read user properties for " + userName + ".", exception);
            }

            // Copies the collected strings into a plain String array so the result can be returned
            // to the remote caller.
            String[] result2 = new String[result.size()];
            result.copyTo(result2);
            return result2;
        }

        /// <summary>
        /// Same as getUserProperties, but each property takes three entries (name, value,
        /// attributes), so 2 well-known definitions give 6 strings; the log line uses the
        /// getUserProperties name.
        /// </summary>
        public String[] getUserPropertiesWithAttributes(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.getUserProperties user: " + userName);

            com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();

            try
            {
                callback.logonAdministrator(new User(adminUserName), adminPassword);

                // Since only our account is available, we'll limit the request to it.
                BoundUser user = new BoundUser(userName);
                RenvonixAccount[] accounts = callback.getAccounts(new BoundUser[] {user});

                RenvonixAccount account = accounts[0];

                UserProperties userProperties = account.getUserProperties();

                // Then add each property.
                for (int index = 0; index < UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length; ++index)
                {
                    UserPropertyDefinition userPropertyDefinition = UserPropertyDefinition.WELL_KNWON_PROPERTIES[index];
                    UserProperty result1 = userProperties.getProperty(userPropertyDefinition);
                    String value = "";
                    if (result1 != null) value = result1.value;
                    result.add(userPropertyDefinition.name);
                    result.add(value);
                    // Attributes are sent as decimal text, and as "0" when the account has no such
                    // property; setUserPropertiesWithAttributes parses this text back with
                    // Integer.parseInt.
                    result.add(""+(result1 != null ? result1.attributes : 0));
                }
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Could not read user properties for " + userName + ".", exception);
            }

            String[] result2 = new String[result.size()];
            result.copyTo(result2);
            return result2;
        }

        /// <summary>
        /// Returns false when the user is disabled and also when the check throws, the latter only
        /// visible in the log.
        /// </summary>
        public bool isUserEnabled(String userName)
        {
            ApplicationContext.advise("UserAdminWebService.isUserEnabled user: " + userName);

            try
            {
                User user = new User(userName);

                return callback.isUserEnabled(user);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to check if user is enabled.", exception);
                return false;
            }
        }

        /// <summary>
        /// Returns the callback's logon status code, 0 or a Win32 error code as the callback
        /// supplies it, or -1 when an exception was caught.
        /// </summary>
        public int logonUser(String userName, String userPassword)
        {
            ApplicationContext.advise("UserAdminWebService.logonUser user: '" + userName + "'");

            try
            {
                User user = new User(userName);

                int result = callback.logonUserForWebService(user, userPassword);
                // Maps NERR_UserNotFound (2221) to ERROR_LOGON_FAILURE (1326), so a caller gets
                // the same code for an unknown user name as for a wrong password; every other code
                // passes through.
                return (result == NERR_UserNotFound) ? ERROR_LOGON_FAILURE : result;
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to logon user " + userName + ".", exception);
              return -1;
            }
        }

        /// <summary>
        /// Counterpart of createServerRepository: forwards to the callback's deleteServerRepository
        /// and, being void, reports failure only through the log.
        /// </summary>
        public void removeServerRepository(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.removeServerRepository administrator: '" +
                adminUserName + "' user: '" + userName + "'");

            try
            {
                User user = new User(userName);
                User adminUser = new User(adminUserName);

                callback.deleteServerRepository(adminUser, adminPassword, user);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to remove the server repository for user \"" + userName + "\".", exception);
            }
        }

        /// <summary>
        /// <P>Remove a user from the user databases.</P>
        /// </summary>
        public int removeUser(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.removeUser administrator: '" +
                adminUserName + "' user: '" + userName + "'");

            try
            {
                User user = new User(userName);
                User adminUser = new User(adminUserName);

                // The callback's removeUser returns nothing, so success is signalled by this
                // method returning 0 once the call completes, and -1 after any exception.
                callback.removeUser(adminUser, adminPassword, user);
                return 0;
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to remove the user \"" + userName + "\".", exception);
                return -1;
            }
        }

        /// <summary>
        /// Administrator-driven removal: uses the overload of removeUserPassport that takes
        /// administrator credentials, and returns the callback's code or -1.
        /// </summary>
        public int removeUserPassport(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.removeUserPassport administrator: '" +
                adminUserName + "' user: '" + userName + "'");

            try
            {
                User user = new User(userName);
                User adminUser = new User(adminUserName);

                return callback.removeUserPassport(adminUser, adminPassword, user);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to remove the Passport for user \"" + userName + "\".", exception);
                return -1;
            }
        }

        /// <summary>
        /// User-driven removal: uses the overload that takes the user and the identifier to remove
        /// instead of administrator credentials.
        /// </summary>
        public int removeUserPassportByUser(String userName, String puid)
        {
            ApplicationContext.advise("UserAdminWebService.removeUserPassportByUser user: '" +
                userName + "'");

            try
            {
                User user = new User(userName);

                return callback.removeUserPassport(user, puid);
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to remove the Passport.", exception);
              return -1;
            }
        }

        public int renameUser(String adminUserName, String adminPassword, String oldUserName, String newUserName)
        {
            ApplicationContext.advise("UserAdminWebService.renameUser administrator: '" +
                adminUserName + "' oldUserName: '" + oldUserName + "' newUserName: '" + newUserName + "'");
            try
            {
                throw new AdminException("This method has not been implemented", false);
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to rename user " + oldUserName, exception);
              return -1;
            }
        }

        /// <summary>
        /// resetUserProfile on the callback is void, so as in removeUser a normal return is
        /// reported as 0 and an exception as -1.
        /// </summary>
        public int resetUserProfile(String adminUserName, String adminPassword, String userName)
        {
            ApplicationContext.advise("UserAdminWebService.resetUserProfile administrator: '" +
                adminUserName + "' user: '" + userName + "'");

            try
            {
                User adminUser = new User(adminUserName);
                User user = new User(userName);

                callback.resetUserProfile(adminUser, adminPassword, user);
                return 0;
            }
            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to reset profile for user " + userName, exception);
                return -1;
            }
        }

        /// <summary>
        /// Links an identifier with an account given the account's password; the result code
        /// follows the same remapping as logonUser.
        /// </summary>
        public int setUserPassport(String userName, String password, String puid)
        {
            ApplicationContext.advise("UserAdminWebService.setUserPassport user: '" +
                userName + "'");

            try
            {
                User user = new User(userName);

                int result = callback.setUserPassport(user, password, puid);
                // NERR_UserNotFound (2221) becomes ERROR_LOGON_FAILURE (1326) here too, so an
                // unknown user and a wrong password give the same code.
                return (result == NERR_UserNotFound) ? ERROR_LOGON_FAILURE : result;
            }

            catch (System.Exception cnfe)
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to link Passport " + puid + " with account " + userName + ".", exception);
              return -1;
            }
        }
        
        /// <summary>
        /// Sets a user's password on behalf of an administrator; unlike changeUserPassword no old
        /// password is needed, and the callback's code is returned, or -1 on an exception.
        /// </summary>
        public int setUserPassword(String adminUserName, String adminPassword, String userName, String userPassword)
        {
            ApplicationContext.advise("UserAdminWebService.setUserPassword administrator: '" +
                adminUserName + "' user: '" + userName + "'");

            try
            {
                User adminUser = new User(adminUserName);
                User user = new User(userName);

                return callback.setUserPassword(adminUser, adminPassword, user, userPassword);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to set the password for user " + userName, exception);
                return -1;
            }
        }

        /// <summary>
        /// Writes a fixed set of business contact properties for one user, each with attributes 0,
        /// and saves the account in one updateAccount call.
        /// </summary>
        public void setUserProperties(String adminUserName, String adminPassword, String userName,
            String fullName, String title, String company, String webPage, String addressLine1,
            String addressLine2, String city, String state, String country, String postalCode,
            String phone, String fax, String mobilePhone, String email)
        {
            ApplicationContext.advise("UserAdminWebService.setUserProperties user: " + userName);

            try
            {
                // Since only our account is available, we'll limit the request to it.
                BoundUser user = new BoundUser(userName);
                RenvonixAccount[] accounts = callback.getAccounts(new BoundUser[] {user});

                RenvonixAccount account = accounts[0];
                UserProperties userProperties = account.getUserProperties();

                // Set the values.
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_FULL_NAME, 0, fullName);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_FULL_NAME, 0, fullName);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_TITLE, 0, title);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_COMPANY, 0, company);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_COMPANY_WEB_PAGE, 0, webPage);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_LINE_1, 0, addressLine1);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_LINE_2, 0, addressLine2);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_CITY, 0, city);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_STATE, 0, state);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_COUNTRY, 0, country);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_ADDRESS_POSTAL_CODE, 0, postalCode);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_PHONE, 0, phone);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_BUSINESS_FAX, 0, fax);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_MOBILE_PHONE, 0, mobilePhone);
                setProperty(userProperties, UserPropertyDefinition.PROPERTY_EMAIL, 0, email);

                // The administrator credentials are used only at this save step; if any earlier
                // step throws, this call is skipped and none of the changed values are stored.
                callback.updateAccount(new User(adminUserName), adminPassword, account);
            }

            catch (System.Exception cnfe) 
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to set properties for user " + userName + ".", exception);
            }
        }

        /// <summary>
        /// Writes any well-known properties given as a flat string list of triplets (name, value,
        /// attributes) and saves the account once at the end.
        /// </summary>
        public void setUserPropertiesWithAttributes(String adminUserName, String adminPassword, String userName,
            SafeArray propertyTripletsSafeArray)
        {
            ApplicationContext.advise("UserAdminWebService.setUserPropertiesWithAttributes user: " + userName);

            try
            {
                // Reads the remote caller's array into strings; the loop below expects its length
                // to be a multiple of three.
                String[] propertyTriplets=propertyTripletsSafeArray.toStringArray();
                propertyTripletsSafeArray.fromStringArray(propertyTriplets);

                // Since only our account is available, we'll limit the request to it.
                BoundUser user = new BoundUser(userName);
                RenvonixAccount[] accounts = callback.getAccounts(new BoundUser[] {user});

                RenvonixAccount account = accounts[0];
                UserProperties userProperties = account.getUserProperties();
                
                // Set the values
                for(int i=0; i<propertyTriplets.Length;i+=3) {
                    String name=propertyTriplets[i];
                    String value=propertyTriplets[i+1];
                    // Attributes must be decimal integer text; a non-numeric entry throws, and
                    // because the save comes after the loop, none of the triplets are stored.
                    int attributes=java.lang.Integer.parseInt(propertyTriplets[i+2]);
                    // Names are matched exactly against the well-known definitions and the first
                    // match wins; a name with no match is ignored without any message.
                    for (int j = 0; j < UserPropertyDefinition.WELL_KNWON_PROPERTIES.Length; ++j) {
                        UserPropertyDefinition userPropertyDefinition = UserPropertyDefinition.WELL_KNWON_PROPERTIES[j];
                        if(name.Equals(userPropertyDefinition.name)) {
                            setProperty(userProperties, userPropertyDefinition, attributes, value);
                            break;
                        }
                    }
                }

                // Runs only after every triplet has been processed, so the account is updated all
                // at once or not at all.
                callback.updateAccount(new User(adminUserName), adminPassword, account);
            }

            catch (System.Exception cnfe) 
            {
              java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

              reportError("Unable to set properties for user " + userName + ".", exception);
            }
        }

        /// <summary>
        /// Returns false when the user has no linked identifier and also when the check fails, the
        /// failure only appearing in the log.
        /// </summary>
        public bool userHasPassport(String userName)
        {
            ApplicationContext.advise("UserAdminWebService.userHasPassport user: " + userName);

            try
            {
                User user = new User(userName);

                return callback.userHasPassport(user);
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to check for Passport.", exception);
                return false;
            }
        }

        /// <summary>
        /// Returns false both when no repository exists and when the callback throws; the log
        /// message uses the shorter name hasServerRepository.
        /// </summary>
        public bool userHasServerRepository(String userName)
        {
            ApplicationContext.advise("UserAdminWebService.hasServerRepository: " + userName);

            try
            {
                User user = new User(userName);

                return callback.userHasServerRepository(user);
            }
            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to check for existing server repository for user '" + userName + "'.", exception);
                return false;
            }
        }

        /// <summary>
        /// Three outcomes: the matching user's name, an empty string when the callback finds no
        /// user, or null when an exception was caught.
        /// </summary>
        public String verifyPassport(String puid)
        {
            ApplicationContext.advise("UserAdminWebService.verifyPassport");

            try
            {
                // Returns null if not found.
                User user = callback.verifyPassport(puid);
                // Converts the callback's null into an empty string so a caller can tell "not
                // found" apart from the null used for errors.
                return user != null ? user.getUserName() : "";
            }

            catch (System.Exception cnfe)
            {
                java.lang.Throwable exception = ThrowableWrapper.wrapThrowable(cnfe);

                reportError("Unable to verify the Passport.", exception);
                return null;
            }
        }

        /// <summary>
        /// Shared failure path for every catch block here: the readable message is always logged,
        /// and the exception is logged too when it is not null.
        /// </summary>
        private void reportError(String message, Throwable exception)
        {
            ApplicationContext.advise(message);
            if (exception != null) ApplicationContext.logException(exception);
        }

        public virtual void terminate()
        {
        }

        /// <summary>
        /// Wraps the definition, attributes and value in a new UserProperty and hands it to the
        /// properties object, which is only saved when updateAccount is later called.
        /// </summary>
        private void setProperty(UserProperties properties, UserPropertyDefinition definition,
            int attributes, String value)
        {
            properties.setProperty(new UserProperty(definition, attributes, value));
        }

        /// <summary>
        /// <P>INTERFACE <CODE>UserAdminWebService_ICallback</CODE> defines the interface used
        /// by <CODE>UserAdminWebService</CODE> to communicate session information with an
        /// object that implements <CODE>UserAdminWebService_ICallback</CODE>.</P>
        /// </summary>
        public interface UserAdminWebService_ICallback : IPrincipalExchange
        {
            /// <summary>
            /// Calls return int status codes that the service passes through to remote callers,
            /// except where the service remaps NERR_UserNotFound.
            /// </summary>
            int addExistingUser(User adminUser, String adminPassword, User user,
                int userType, String emailAddress, bool publish) ;
            int changeUserPassport(User user, String oldPuid, String newPuid);
            int changeUserPassword(User user, String oldPassword, String newPassword);
            int createAndAddUser(User adminUser, String adminPassword, User user,
                String userPassword, int type, String emailAddress, bool publish, bool serverRepository);
		
            void createServerRepository(User adminUser, String adminPassword, User user, bool publishToAll);
            void deleteServerRepository(User adminUser, String adminPassword, User user);

            bool doesUserExist(User user);

            int enableUser(User adminUser, String adminPassword, User user, bool enable);
            /// <summary>
            /// Returns accounts for the given bound users; the service always asks for one user and
            /// reads only element 0.
            /// </summary>
            RenvonixAccount[] getAccounts(BoundUser[] forUsers);
            RenvonixAccount[] getAllAccounts();
            User[] getAllUsers();
            bool isUserEnabled(User user);

            /// <summary>
            /// Its result is subject to the NERR_UserNotFound to ERROR_LOGON_FAILURE rewrite in
            /// logonUser before it reaches the remote caller.
            /// </summary>
            int logonUserForWebService(User user, String userPassword);
            /// <summary>
            /// Returns nothing, so the service's callers treat a normal return as a successful
            /// logon and depend on an exception to stop the work that follows.
            /// </summary>
            void logonAdministrator(User adminUser, String adminPassword);

            void removeUser(User adminUser, String adminPassword, User user);
            int removeUserPassport(User adminUser, String adminPassword, User user);
            /// <summary>
            /// Overload used by removeUserPassportByUser; the other removeUserPassport overload
            /// takes administrator credentials instead of an identifier.
            /// </summary>
            int removeUserPassport(User user, String puid);
            void resetUserProfile(User adminUser, String adminPassword, User user);

            int setUserPassport(User user, String password, String puid);
            int setUserPassword(User adminUser, String adminPassword, User user, String userPassword);
            /// <summary>
            /// Saves an account whose UserProperties were changed in memory, using the
            /// administrator credentials passed with it.
            /// </summary>
            void updateAccount(User adminUser, String adminPassword, RenvonixAccount account);

            bool userHasPassport(User user);
            bool userHasServerRepository(User user);
            /// <summary>
            /// May return null when no user matches; verifyPassport turns that into an empty
            /// string.
            /// </summary>
            User verifyPassport(String puid);
        }
    }
}
