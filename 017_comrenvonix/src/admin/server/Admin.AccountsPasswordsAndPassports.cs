/*
 * Implements the account, password and passport (PUID) operations of the server admin service, and
 * routes network events and repository renames to their handlers. Each method pushes a trace token
 * with its name and arguments on entry, and pops it in a finally block so the tracer stays
 * balanced when an exception escapes. Methods that take an IEncryptor first decrypt their
 * arguments with the shared encryptor, then hand the plain values to an overload that does the
 * work. Calls that reach systemWeb or set a PUID are wrapped in beginTransaction/endTransaction,
 * with endTransaction in a finally block. Most failures are converted into AdminException,
 * AuthenticationException or RepositoryException.
 */
namespace com.renvonix.admin.server
{
    using System;
    using com.renvonix.utils;
    using com.renvonix.os;
    using com.renvonix.repository;
    using com.renvonix.security;
    using com.renvonix.admin;
    using com.renvonix.email;
    using com.renvonix.email.mime;
    using com.renvonix.net;

    using com.ms.wfc.core;

    public sealed partial class Admin : 
        ServiceAdapter,
        IAdmin,
        IServerAdmin,
        IUserAdmin,
        IOrbEventSubscriber,
        IServerSecurityHandler,
        IRepositoryRenameHandler,
        CollaborationSessionShell.CollaborationSessionShell_ICallback,
        RepositoryServiceShell.RepositoryServiceShell_ICallback,
        MailboxManager.MailboxManager_ICallback,
        CalendarManager.CalendarManager_ICallback,
        BackupManager.BackupManager_ICallback,
        UserAdminWebService.UserAdminWebService_ICallback
    {
        #region IAdmin Members

        /**
        * @exception AdminException
        * @see IAdmin#getAccounts
        */
        public RenvonixAccount[] getAccounts(BoundUser[] users)
        {
            // The token returned here must be passed back to Tracer.pop in the outer finally.
            Object traceToken = com.renvonix.utils.Tracer.push(this, "getAccounts", new Object[]{users});
            try
            {
                RenvonixAccount[] renvonixAccounts = null;

                try
                {
                    // A null or empty input array skips the loop, so the method returns null
                    // rather than an empty array.
                    if(users != null
                        && users.Length > 0)
                    {
                        // The result is parallel to the input: slot i describes users[i]. A slot
                        // stays null when the input entry is null or the user cannot be resolved.
                        renvonixAccounts = new RenvonixAccount[users.Length];

                        for(int i = 0; i < users.Length; ++i)
                        {
                            // Only UserNotFoundException and AdminException are swallowed per
                            // user, leaving that slot null. Any other exception escapes the loop
                            // and fails the whole call through the outer catch.
                            try
                            {
                                BoundUser boundUser = users[i];
                                if(boundUser != null)
                                {
                                    // The account is read from the authenticator for each bound
                                    // user and then converted to the RenvonixAccount form that
                                    // callers receive.
                                    UserAccount userAccount = authenticator.getUserAccount(boundUser);
                                    renvonixAccounts[i] = userToRenvonixAccount(userAccount);
                                }
                            }
                            catch(UserNotFoundException)
                            {
                            }
                            catch(AdminException)
                            {
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // The .NET exception is wrapped as a Throwable so adminException can carry it
                    // as the cause.
                    java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    throw adminException(cause);
                }

                // For users = {alice, null, ghost}, where ghost is unknown, the result is
                // {aliceAccount, null, null}. resetAndEmailPassword relies on that null slot to
                // detect a missing user.
                return renvonixAccounts;
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
        * @exception AdminException
        * @see IAdmin#getAllAccounts
        */
        public RenvonixAccount[] getAllAccounts()
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "getAllAccounts", new Object[0]);
            try
            {
                // The list comes straight from the authenticator. Unlike getAccounts, a failure
                // while converting any single account aborts the whole call.
                UserAccount[] userAccounts =
                    authenticator.getRenvonixUserAccounts();

                RenvonixAccount[] renvonixAccounts =
                    new RenvonixAccount[userAccounts.Length];

                // Output order matches the order the authenticator returned.
                for(int i = 0; i < userAccounts.Length; ++i)
                {
                    renvonixAccounts[i] = userToRenvonixAccount(userAccounts[i]);
                }

                return renvonixAccounts;
            }
            catch (System.Exception e)
            {
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw adminException(cause);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
        * @exception AdminException
        * @see IAdmin#getAllLocalUsers
        */
        public com.fenvovio.jgl.Sequence getAllLocalUsers()
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "getAllLocalUsers", new Object[0]);
            try
            {
                // No transaction is opened here. The sequence comes straight from the
                // authenticator, and exceptions are not wrapped.
                return authenticator.getAllLocalUsers();
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
        * @exception AdminException
        * @see IAdmin#getLocalRenvonixUsers
        */
        public BoundUser[] getLocalRenvonixUsers()
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "getLocalRenvonixUsers", new Object[0]);
            try
            {
                // The transaction must be open before systemWeb is queried. The inner finally
                // closes it even if the query throws.
                beginTransaction("getLocalRenvonixUsers", false, false);
                try
                {
                    return systemWeb.getAllUsers();
                }
                finally
                {
                    endTransaction();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        #endregion

        #region IServerAdmin Members
        /**
         * @see IServerAdmin#logonUser
         */
        public int logonUser(IEncryptor sourceEncryptor, User user, String encryptedPassword)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "logonUser", new Object[]{sourceEncryptor, user, encryptedPassword});
            try
            {
                // The user is bound to this server's alias before logon, so the check runs against
                // local accounts.
                BoundUser boundUser = new BoundUser(user, localServerAlias);
                // The password arrives encrypted by the caller's encryptor. decrypt uses that
                // source encryptor to recover the plain text.
                String decryptedPassword = encryptor.decrypt(
                    sourceEncryptor,
                    encryptedPassword);

                // The integer result is passed back to the caller without being mapped. Zero is
                // treated as success by the other logonUser overload.
                return logonUserWithPuidCheck(boundUser, decryptedPassword);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IServerAdmin#removeUserPassport
         */
        public int removeUserPassport(IEncryptor sourceEncryptor, User user, String encryptedPUID)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "removeUserPassport", new Object[]{sourceEncryptor, user, encryptedPUID});
            try
            {
                // The PUID is decrypted the same way as passwords before the plain-value overload
                // removes the passport.
                String decryptedPUID = encryptor.decrypt(sourceEncryptor, encryptedPUID);

                return removeUserPassport(user, decryptedPUID);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#removeUserPassport
         */
        public int removeUserPassport(IEncryptor sourceEncryptor, User user, User adminUser, String encryptedAdminPassword)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "removeUserPassport", new Object[]{sourceEncryptor, user, adminUser, encryptedAdminPassword});
            try
            {
                BoundUser boundUser = new BoundUser(user, localServerAlias);
                String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);

                // The administrator's credentials are checked before any transaction is opened. If
                // the logon fails, the outer catch wraps the error and the user's PUID is left
                // untouched.
                authenticator.logonAdministrator(adminUser, adminPassword);

                // The transaction spans only the PUID change. endTransaction runs in the finally
                // block whether or not setUserPuid succeeds.
                beginTransaction("removeUserPassport", true, false);
                try
                {
                    // Passing NULL_PUID for both PUID arguments, with no password, clears the
                    // user's passport link. Its integer result is returned as-is.
                    return setUserPuid(
                        boundUser,
                        null,
                        Puid.NULL_PUID,
                        Puid.NULL_PUID);
                }
                finally
                {
                    endTransaction();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw adminException(cause);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IServerAdmin#resetAndEmailPassword
         */
        public void resetAndEmailPassword(User user)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "resetAndEmailPassword", new Object[]{user});
            try
            {
                ApplicationContext.debug("User '" + user + "' requests password reset.");

                // The start time is used for the duration logged and audited after a successful
                // reset.
                long start = java.lang.System.currentTimeMillis();

                BoundUser boundUser = new BoundUser(user, localServerAlias);
                BoundUser[] boundUsers = new BoundUser[]{boundUser};
                // getAccounts is given a one-element array, so it never returns null here and
                // accounts[0] is always a valid index.
                RenvonixAccount[] accounts = getAccounts(boundUsers);

                RenvonixAccount userAccount = accounts[0];

                // A null first slot means getAccounts could not resolve the user. Throwing here
                // routes the request to the UserNotFoundException audit branch.
                if(userAccount == null)
                {
                    throw new UserNotFoundException(user);
                }

                UserProperties userProperties = userAccount.getUserProperties();

                UserProperty emailProperty = userProperties.getProperty(UserPropertyDefinition.PROPERTY_EMAIL);
                // A missing email property fails before any password is changed, so the account is
                // left untouched.
                if(emailProperty == null)
                {
                    throw new InvalidEmailAddressException(1);
                }
                // Validation also runs before the reset. An address that fails validation throws
                // and leaves the password as it was.
                EmailHelper.validateEmailAddress(emailProperty.value/* the email address */);

                UserProperty nameProperty = userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
                // If there is no full-name property, the user's string form becomes the recipient
                // display name.
                String recipientName =
                    (nameProperty != null
                    ? nameProperty.value/* the name */
                    : user.ToString());

                // The new random password is set together with flags that force a change at the
                // next sign-in and clear the never-expires and cannot-change flags.
                String newPassword = PasswordHelper.makeRandomPassword();
                userAccount.setPassword(newPassword);
                userAccount.setPasswordExpired(true);
                userAccount.setCannotChangePassword(false);
                userAccount.setPasswordNeverExpires(false);

                // The account is written back through the authenticator before the email is sent.
                // If sending fails, the password has already changed, as the EmailException
                // message says.
                UserAccount activeDirectoryAccount = userAccount.toUserAccount();
                authenticator.updateAccount(activeDirectoryAccount);

                com.ms.wfc.app.Time now = new com.ms.wfc.app.Time();

                // Lines are joined with CRLF. The body includes the new password in plain text,
                // plus the account name and the current date.
                String header =
                    "Date:    " + now.formatLongDate() + "\r\n" +
                    "Account: " + userAccount.getUserName() + "\r\n" +
                    "\r\n" +
                    "Your Renvonix Design password has been reset to " +
                    newPassword + ".\r\n" +
                    "When you next sign in to Renvonix Design, you will be asked to enter a new password.";

                // The sender address uses this server's alias as its domain, and the recipient is
                // the validated email address with the chosen display name.
                MimeEmail emailAdvice = new MimeEmail();
                emailAdvice.setAuthor(
                    new Entity(
                    new EmailAddress("ObnoFenServer@" + localServerAlias),
                    "Renvonix Design Server"));
                emailAdvice.setSubject(PASSWORD_RESET_SUBJECT);
                emailAdvice.setBody(new PlainTextMimeSection(header));
                emailAdvice.addRecipient(
                    new Entity(
                    new EmailAddress(emailProperty.value),
                    recipientName));

                // The email is sent immediately. A send failure surfaces as
                // com.renvonix.os.EmailException and is handled by its own catch.
                emailDispatcher.sendEmailImmediately(emailAdvice);

                long endTime = java.lang.System.currentTimeMillis();
                ApplicationContext.debug("Reset password successful for user '" + user + "' in " + (endTime - start) + " ms");
                // A successful reset is audited with its elapsed time in milliseconds.
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_RESET_PASSWORD,
                    user,
                    endTime - start,
                    true);
            }
            catch(InvalidEmailAddressException e)
            {
                // Each failure branch writes a failed audit entry before the exception leaves. The
                // first three branches rethrow the original exception unchanged.
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_RESET_PASSWORD,
                    user,
                    false,
                    e.getMessage());

                ApplicationContext.advise("User '" + user + "' has an invalid email address.");
                throw;
            }
            catch(UserNotFoundException e)
            {
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_RESET_PASSWORD,
                    user,
                    false,
                    e.getMessage());

                ApplicationContext.debug("User '" + user + "' was not found.");
                throw;
            }
            catch(com.renvonix.os.EmailException e)
            {
                // This branch is reached only after the account update, so the audit entry and the
                // advisory both note that the password was reset but not delivered.
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_RESET_PASSWORD,
                    user,
                    false,
                    "Could not send email containing new password: " + e.getMessage());

                ApplicationContext.advise(
                    "The server reset the password for user '" +
                    user + "' but was unable to email the new password.  " +
                    e.getMessage());
                throw;
            }
            catch (System.Exception e)
            {
                // Any other exception is audited with its message and then rethrown as an
                // AdminException that wraps the cause.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_RESET_PASSWORD,
                    user,
                    false,
                    cause.getMessage());

                ApplicationContext.advise(
                    "An exception occured while resetting the password for user '" +
                    user + "': " + cause.getMessage());
                throw new AdminException(cause);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IServerAdmin#resetUserProfile
         * @exception com.renvonix.utils.UserNotFoundException, AdminException
         */
        public void resetUserProfile(User user)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "resetUserProfile", new Object[]{user});
            try
            {
                // The administrator check runs first, so the internal reset only happens if
                // verifyAdministrator returns without throwing.
                verifyAdministrator();
                resetUserProfileInternal(user);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IServerAdmin#setUserPassport
         */
        public int setUserPassport(
            IEncryptor sourceEncryptor,
            User user, 
            String encryptedPassword,
            String encryptedPuid)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "setUserPassport", new Object[]{sourceEncryptor, user, encryptedPassword, encryptedPuid});
            try
            {
                // Both the password and the PUID are decrypted with the same source encryptor
                // before delegating.
                String password = encryptor.decrypt(sourceEncryptor, encryptedPassword);
                String puid = encryptor.decrypt(sourceEncryptor, encryptedPuid);

                return setUserPassport(user, password, puid);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#setUserPassword
         */
        public int setUserPassword(BoundUser user, String newPassword, bool mustChangePassword)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "setUserPassword", new Object[]{user, newPassword, new java.lang.Boolean(mustChangePassword)});
            try
            {
                // The user making the change is taken from the current security context, not from
                // a parameter. The authenticator receives it as the acting administrator.
                UserContext currentUserContext =
                    SecurityContext.getCurrentUserContext();

                BoundUser adminUser =
                    currentUserContext.getUser();

                return authenticator.setUserPassword(adminUser, user, newPassword, mustChangePassword);
            }
            catch (AdminException)
            {
                // An AdminException is rethrown as-is, so it is not wrapped a second time by the
                // general catch below.
                throw;
            }
            catch (System.Exception e)
            {
                // Any other failure becomes an AdminException carrying the wrapped cause.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new AdminException(cause);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#setUserPassword
         */
        public int setUserPassword(IEncryptor sourceEncryptor, User adminUser, String encryptedAdminPassword, User user, String encryptedUserPassword)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "setUserPassword", new Object[]{sourceEncryptor, adminUser, encryptedAdminPassword, user, encryptedUserPassword});
            try
            {
                // Both passwords are decrypted with the caller's encryptor, then passed with both
                // users to the overload that takes plain passwords.
                String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
                String userPassword = encryptor.decrypt(sourceEncryptor, encryptedUserPassword);

                return setUserPassword(adminUser, adminPassword, user, userPassword);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException, AdminRestrictionException
         * @see IServerAdmin#updateAccount
         */
        public void updateAccount(RenvonixAccount account)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "updateAccount", new Object[]{account});
            try
            {
                // The administrator check must pass before the account update is attempted.
                verifyAdministrator();
                updateAccountInternal(account);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#userHasPassport
         */
        public bool userHasPassport(User user)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "userHasPassport", new Object[]{user});
            try
            {
                beginTransaction("userHasPassport", false, false);
                try
                {
                    // The user is bound by user name alone, without the local server alias that
                    // the logon and reset methods use.
                    BoundUser boundUser = new BoundUser(user.getUserName());

                    // A user has a passport exactly when systemWeb returns a non-null PUID for
                    // them.
                    return (systemWeb.getPuidForUser(boundUser, true) != null);
                }
                finally
                {
                    endTransaction();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#userHasServerRepository
         */
        public bool userHasServerRepository(User user)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "userHasServerRepository", new Object[]{user});
            try
            {
                beginTransaction("userHasServerRepository", false, false);
                try
                {
                    BoundUser boundUser = new BoundUser(user.getUserName());

                    // Any repository at all counts: a zero-length array means false, and one or
                    // more means true.
                    return (systemWeb.getUserRepositories(boundUser, true).Length != 0);
                }
                finally
                {
                    endTransaction();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AdminException
         * @see IServerAdmin#verifyPassport
         */
        public User verifyPassport(IEncryptor sourceEncryptor, String encryptedPUID)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "verifyPassport", new Object[]{sourceEncryptor, encryptedPUID});
            try
            {
                // The PUID is decrypted with the caller's encryptor, and the plain-value overload
                // returns the matching user.
                String decryptedPUID = encryptor.decrypt(sourceEncryptor, encryptedPUID);

                return verifyPassport(decryptedPUID);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        #endregion

        #region IUserAdmin Members

        /**
         * @exception AuthenticationException
         * @see IUserAdmin#changePassword
         */
        public BoundUser changePassword(User user, String oldPassword, String newPassword)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "changePassword", new Object[]{user, oldPassword, newPassword});
            try
            {
                // A nonzero result from the authenticator signals failure. Zero means the password
                // changed.
                int result = authenticator.changeUserPassword(user, oldPassword, newPassword);

                // The nonzero code is thrown as a WFCWin32Exception, which the catch below turns
                // into an AuthenticationException. Callers therefore see every failure as an
                // authentication failure.
                if(result != 0)
                {
                    throw new WFCWin32Exception(result);
                }

                // On success, the returned user is bound to the local server alias.
                BoundUser boundUser = new BoundUser(user, localServerAlias);

                return boundUser;
            }
            catch(System.Exception e)
            {
                // Every exception, including the one thrown for a nonzero result, is wrapped into
                // an AuthenticationFailure.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new AuthenticationException(new AuthenticationFailure(cause));
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IUserAdmin#isUserAdministrator
         */
        public bool isUserAdministrator(User user)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "isUserAdministrator", new Object[]{user});
            try
            {
                return authenticator.isUserAdministrator(user);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @see IUserAdmin#linkPassport
         */
        public void linkPassport(User user, String password, Passport passport)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "linkPassport", new Object[]{user, password, passport});
            try
            {
                // The PUID change runs in a transaction. An AdminException from setUserPuid is
                // swallowed, so the caller gets no error signal for that case, while other
                // exceptions still propagate.
                beginTransaction("linkPassport", true, false);
                try
                {
                    BoundUser boundUser = new BoundUser(user, localServerAlias);
                    // The passport's puid becomes the new PUID. NULL_PUID is passed as the
                    // expected current value, together with the user's password.
                    Puid puid = new Puid(passport.puid);
                    setUserPuid(boundUser, password, Puid.NULL_PUID, puid);
                }
                catch(AdminException)
                {
                }
                finally
                {
                    endTransaction();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /**
         * @exception AuthenticationException
         * @see IUserAdmin#logonUser
         */
        public BoundUser logonUser(User user, String password)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "logonUser", new Object[]{user, password});
            try
            {
                ApplicationContext.trace("Admin.logonUser " + user);

                Out serverStatusMessage = new Out();
                // When the server is locked, getServerLocked fills the Out holder with a status
                // message. Non-administrators are then refused with that message and reason 20,
                // while administrators continue.
                if(getServerLocked(serverStatusMessage)
                    && !isUserAdministrator(user))
                {
                    throw new AuthenticationException(new AuthenticationFailure((String)serverStatusMessage.getArgument(), 20));
                }

                // A password consisting of exactly three tab characters is refused with reason 1,
                // but only when the authenticator requires passwords.
                if("\t\t\t".Equals(password) && authenticator.isPasswordRequired())
                {
                    throw new AuthenticationException(new AuthenticationFailure(1));
                }

                BoundUser boundUser = new BoundUser(user, localServerAlias);

                // Zero from the PUID-checking logon means success. Any other value is a code that
                // is mapped to a failure reason below.
                int result = logonUserWithPuidCheck(boundUser, password);

                // Even after a successful logon, failing the auxiliary check forces result 1331,
                // which the switch maps to failure code 6.
                if(result == 0
                    && !checkAuxiliaryAuthentication(user, password))
                {
                    result = 1331;
                }

                if(result != 0)
                {
                    int failureCode;
                    // Known results map to fixed failure codes: 1330 or 1907 → 5, 1326 → 2, 1909 →
                    // 7, 1331 → 6, 1793 → 9, and 2237 → 8.
                    switch(result)
                    {
                        case 1330:
                        case 1907:
                        {
                            failureCode = 5;
                            break;
                        }
                        case 1326:
                        {
                            failureCode = 2;
                            break;
                        }
                        case 1909:
                        {
                            failureCode = 7;
                            break;
                        }
                        case 1331:
                        {
                            failureCode = 6;
                            break;
                        }
                        case 1793:
                        {
                            failureCode = 9;
                            break;
                        }
                        case 2237:
                        {
                            failureCode = 8;
                            break;
                        }
                        default:
                        {
                            // For any unlisted result, the operating system's message text for
                            // that code becomes the failure description instead of a numeric
                            // reason.
                            String message = OSAdapter.getSingleton().getErrorMessage(result);
                            throw new AuthenticationException(new AuthenticationFailure(message));
                        }
                    }
                    // After a mapped case breaks out of the switch, the chosen failure code is
                    // thrown. For example, result 1326 leaves this method as an
                    // AuthenticationException with reason 2.
                    throw new AuthenticationException(new AuthenticationFailure(failureCode));
                }

                // A successful logon is audited only after every check has passed.
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_CHECK_PASSWORD,
                    user,
                    true);

                return boundUser;
            }
            catch(AuthenticationException e)
            {
                // Failures with reason 1, such as the three-tab password refusal above, are not
                // audited. All other authentication failures are recorded with their localized
                // message before being rethrown.
                if(e.authenticationFailure.reason != 1)
                {
                    ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                        AUDIT_ACTION_CHECK_PASSWORD,
                        user,
                        false,
                        e.getLocalizedMessage());
                }
                throw;
            }
            catch(System.Exception e)
            {
                // An unexpected exception is audited with the cause's text and then reported as an
                // AuthenticationException wrapping that cause.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(
                    AUDIT_ACTION_CHECK_PASSWORD,
                    user,
                    false,
                    cause.ToString());
                throw new AuthenticationException(new AuthenticationFailure(cause));
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        #endregion

        #region IOrbEventSubscriber Members

        /**
         * @see IOrbEventSubscriber#onOrbEvent
         */
        public void onOrbEvent(OrbEvent orbEvent)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "onOrbEvent", new Object[]{orbEvent});
            try
            {
                // The event type selects the handler: 4 adds a service, 8 removes one, 1 handles a
                // connect, and 2 a disconnect. Any other type is ignored.
                switch(orbEvent.type)
                {
                    case 4:
                    {
                        // Service events forward the origin endpoint, marker and service. Connect
                        // and disconnect events forward only the endpoint.
                        onAddService(
                            orbEvent.originPeerEndPoint,
                            orbEvent.marker,
                            orbEvent.service);
                        break;
                    }
                    case 8:
                    {
                        onRemoveService(
                            orbEvent.originPeerEndPoint,
                            orbEvent.marker,
                            orbEvent.service);
                        break;
                    }
                    case 1:
                    {
                        onUrlConnect(orbEvent.originPeerEndPoint);
                        break;
                    }
                    case 2:
                    {
                        onUrlDisconnect(orbEvent.originPeerEndPoint);
                        break;
                    }
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        #endregion

        #region IRepositoryRenameHandler Members
        /**
         * @see IRepositoryRenameHandler#execute
         */
        public void execute(BoundUser owner, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier)
        {
            Object traceToken = com.renvonix.utils.Tracer.push(this, "execute", new Object[]{owner, currentIdentifier, newIdentifier});
            try
            {
                // The rename is delegated to the internal method with its last flag set to true.
                noteRepositoryRenamedInternal(owner, currentIdentifier, newIdentifier, true);
            }
            catch (System.Exception e)
            {
                // Any failure during the rename is reported to the caller as a RepositoryException
                // wrapping the cause.
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new RepositoryException(cause);
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        #endregion
    }
}
