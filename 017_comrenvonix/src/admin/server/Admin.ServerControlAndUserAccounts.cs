/*
 * Provides the server-control and user-account operations of the administrative service. These
 * cover locking and unlocking the server, sending system messages, setting the log level and help
 * location, converting between secure-object locks and policies, recording collaboration-session
 * changes, and creating, enabling and removing user accounts. Most entry points that take an
 * IEncryptor first decrypt the caller's encrypted secrets with the shared encryptor field, then
 * either call logonAdministrator themselves or pass the plaintext to a same-named overload. Most
 * systemWeb calls are bracketed by beginTransaction and an endTransaction in a finally block. The
 * serverLock field is shared state: lockServer sets it and unlockServer clears it.
 */
using System;
using System.Xml.XPath;
using JCK = com.ms.vjsharp.cor;

namespace com.renvonix.admin.server
{
    using com.renvonix.messaging;
    using com.renvonix.net;
    using com.renvonix.os;
    using com.renvonix.utils;
    using com.fenvovio.jgl;

	/// <summary>
	///		Admin implements all of the administrative operations provided by the server.  
	///		For more information on the operations supported by Admin, see the <code>IAdmin</code> 
	///		interface and its bases.
	/// <seealso cref="com.renvonix.admin.IAdmin" />
	/// <seealso cref="com.renvonix.admin.server.IServerAdmin" />
	/// <seealso cref="com.renvonix.admin.IUserAdmin" />
	/// </summary>
    public sealed partial class Admin : ServiceAdapter, com.renvonix.admin.IAdmin, com.renvonix.admin.server.IServerAdmin
    {
		/// <summary>Implements lockServer(IEncryptor,User,String,String)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public void  lockServer(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, System.String serverLockedMessage)
        {
			// The frame is pushed before any work and popped in the outer finally, so the trace
			// stack stays balanced whether the method returns, fails authentication or throws
			// later.
			object frame___ = Tracer.push(this, "lockServer", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, serverLockedMessage});
			try
			{
				// The password is decoded by the server's encryptor using the caller's
				// sourceEncryptor. If logonAdministrator then throws an AdminException, serverLock
				// is never assigned and the failure is audited below.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				authenticator.logonAdministrator(adminUser, adminPassword);
				// A null message becomes an empty string, so even a lock without text leaves
				// serverLock non-null, unlike the null that unlockServer stores.
				serverLock = (serverLockedMessage != null)?serverLockedMessage:"";
				// The success audit entry is written only after serverLock has been assigned, so
				// it records a lock that has already taken effect.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_LOCK_SERVER, adminUser, true);
				ApplicationContext.debug(("Server locked by user '" + adminUser + "'"));
			}
			catch (AdminException xpt)
			{
				// Only AdminException is audited as a failure, together with its message, and it
				// is then rethrown unchanged. Other exception types leave through the finally with
				// no audit entry.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_LOCK_SERVER, adminUser, false, xpt.getMessage());
				throw;
			}
			finally
			{
				Tracer.pop(frame___);
			}
        }
		
		/// <summary>Implements lockToPolicy(BoundUser,BoundUser,boolean,SecureObjectLock3)" /> </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public SecureObjectPolicy lockToPolicy(BoundUser owner, BoundUser requester, bool admin, SecureObjectLock3 secureObjectLock)
		{
			object frame___ = Tracer.push(this, "lockToPolicy", new object[]{owner, requester, (admin ? true : false), secureObjectLock});
			try
			{
				// Opened with the flag pair (false, false), as in policyToLock. The collaboration,
				// assistant-status and destroyAccount operations pass true as the first flag.
				beginTransaction("lockToPolicy", false, false);
				try
				{
					// The conversion result is computed before the finally runs, so endTransaction
					// closes the transaction before the value reaches the caller, even when
					// systemWeb throws.
					return systemWeb.lockToPolicy(owner, requester, admin, secureObjectLock);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements noteCollaborationSessionModeChange(UserContext,CollaborationSessionThumbnail,Sequence)" /> </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  noteCollaborationSessionModeChange(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, Sequence participantUsers)
		{
			object frame___ = Tracer.push(this, "noteCollaborationSessionModeChange", new object[]{userContext, thumbnail});
			try
			{
				// Both systemWeb updates below share this one transaction, which is closed in the
				// finally whether or not either update throws.
				beginTransaction("noteCollaborationSessionModeChange", true, false);
				try
				{
					// The mode change is recorded first, then the participant list is recorded
					// from the same thumbnail. If the first call throws, the second is not
					// reached.
					systemWeb.noteCollaborationSessionModeChange(thumbnail);
					systemWeb.noteCollaborationSessionParticipantsChange(thumbnail, participantUsers);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements noteCollaborationSessionParticipantsChange(UserContext,CollaborationSessionThumbnail,BoundUser,boolean,Sequence)" /> </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  noteCollaborationSessionParticipantsChange(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, BoundUser currentUser, bool wasAdded, Sequence allParticipantUsers)
		{
			object frame___ = Tracer.push(this, "noteCollaborationSessionParticipantsChange", new object[]{userContext, thumbnail, currentUser, (wasAdded ? true : false), allParticipantUsers});
			try
			{
				// This uses the same transaction flags as the mode-change path. The stored
				// participants come from the complete allParticipantUsers sequence rather than
				// from the single user named in currentUser.
				beginTransaction("noteCollaborationSessionParticipantsChange", true, false);
				try
				{
					systemWeb.noteCollaborationSessionParticipantsChange(thumbnail, allParticipantUsers);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements policyToLock(BoundUser,SecureObjectPolicy)" /> </summary>
		[JCK.JavaThrownExceptions("2;com/renvonix/admin/PrincipalsNotFoundException;com/renvonix/admin/AdminException;")]
		public SecureObjectLock3 policyToLock(BoundUser owner, SecureObjectPolicy secureObjectPolicy)
		{
			object frame___ = Tracer.push(this, "policyToLock", new object[]{owner, secureObjectPolicy});
			try
			{
				// Runs inside a transaction like lockToPolicy. The attribute declares
				// PrincipalsNotFoundException besides AdminException, and either one still passes
				// through the finally that calls endTransaction.
				beginTransaction("policyToLock", false, false);
				try
				{
					return systemWeb.policyToLock(owner, secureObjectPolicy);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements registerNonServicedRepository(UserContext,RepositoryIdentifier,IRepository)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  registerNonServicedRepository(UserContext userContext, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, com.renvonix.repository.IRepository repository)
		{
			object frame___ = Tracer.push(this, "registerNonServicedRepository", new object[]{userContext, repositoryIdentifier, repository});
			try
			{
				beginTransaction("lockToPolicy", false, false);
				try
				{
					// The identifier and the repository object are handed to systemWeb together,
					// inside the transaction opened just above.
					systemWeb.addNonServicedRepository(userContext, repositoryIdentifier, repository);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements sendServerMessage(IEncryptor,User,String,Message)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool sendServerMessage(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, Message message)
		{
			object frame___ = Tracer.push(this, "sendServerMessage", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, message});
			try
			{
				// Unlike the broadcast variants below, this method has no catch. Failures from
				// decrypt, logon or delivery reach the caller unwrapped.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				authenticator.logonAdministrator(adminUser, adminPassword);
				// Any sender the caller set is overwritten with a BoundUser under a fixed name on
				// localServerAlias, so recipients see the server as the sender.
				message.setSender(new BoundUser("Renvonix", localServerAlias));
				mailboxManager.sendUserMessage(message);
				// true is returned only when decrypt, logon and sendUserMessage all return
				// normally. Any failure surfaces as an exception rather than as false.
				return true;
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements sendServerMessageToAllUsers(IEncryptor,User,String,Message)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  sendServerMessageToAllUsers(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, Message message)
		{
			object frame___ = Tracer.push(this, "sendServerMessageToAllUsers", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, message});
			try
			{
				// Decryption sits outside the inner try, so a decrypt failure is not passed
				// through adminException. Only failures from the logon step onward are wrapped.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
					message.setSender(new BoundUser("Renvonix", localServerAlias));
					// The user list is read only after the administrator logon has succeeded. This
					// call is not wrapped in beginTransaction and endTransaction.
					BoundUser[] allUsers = systemWeb.getAllUsers();
					// The recipient list shown on the message is replaced by one placeholder
					// BoundUser. The real delivery list is passed separately as the second
					// argument to sendSystemMessage.
					message.setRecipients(new Array(1, new BoundUser("All Users", localServerAlias)));
					mailboxManager.sendSystemMessage(message, new Array(allUsers));
				}
				catch (System.Exception t)
				{
					// Any exception is wrapped as a Throwable and handed to adminException,
					// including an AdminException raised by logon. The object that call returns is
					// what gets thrown.
					java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					throw adminException(t_);
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements sendServerMessageToOnlineUsers(IEncryptor,User,String,Message)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  sendServerMessageToOnlineUsers(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, Message message)
		{
			object frame___ = Tracer.push(this, "sendServerMessageToOnlineUsers", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, message});
			try
			{
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
					message.setSender(new BoundUser("Renvonix", localServerAlias));
					// The online set is read once, at this moment. Users who come online after
					// this read are not included in the delivery array.
					BoundUser[] onlineUsers = systemWeb.getOnlineUsers();
					// As in the all-users case, recipients see a single placeholder entry, while
					// the actual online users go only into the delivery array.
					message.setRecipients(new Array(1, new BoundUser("Online Users", localServerAlias)));
					mailboxManager.sendSystemMessage(message, new Array(onlineUsers));
				}
				catch (System.Exception t)
				{
					java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					throw adminException(t_);
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements setRenvonixAssistantStatus(UserContext,int)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  setRenvonixAssistantStatus(UserContext userContext, int status)
		{
			object frame___ = Tracer.push(this, "setRenvonixAssistantStatus", new object[]{userContext, (status)});
			try
			{
				// Uses the same (true, false) transaction flags as the collaboration updates, and
				// the transaction is closed in the finally.
				beginTransaction("setRenvonixAssistantStatus", true, false);
				try
				{
					// The status is stored against the user taken from userContext, not against a
					// user passed in as a separate argument.
					systemWeb.setRenvonixAssistantStatus(userContext.getUser(), status);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements setFederationConfiguration(IEncryptor,User,String,Sequence)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  setFederationConfiguration(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, Sequence federationInfos)
		{
			object frame___ = Tracer.push(this, "setFederationConfiguration", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, federationInfos});
			try
			{
				throw new java.lang.RuntimeException("Admin.setFederationConfiguration: not implemented");
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements setHelpLocation(IEncryptor,User,String,String)" />
		/// </summary>
		/// <returns> true on successfully setting help location</returns>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool setHelpLocation(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, System.String helpURL)
		{
			object frame___ = Tracer.push(this, "setHelpLocation", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, helpURL});
			try
			{
				// A decrypt failure escapes as an exception. Only a failure inside
				// logonAdministrator is turned into the false return value.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
				}
				catch (System.Exception)
				{
					// An exception of any type from logon gives false, so callers must check the
					// return value to detect rejected credentials.
					return false;
				}
				try
				{
					ApplicationContext.getSingleton();
					// The registry key is looked up only after authentication has succeeded. A
					// failure to obtain or open it is caught below.
					com.ms.wfc.app.RegistryKey renvonixRegKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false);
					// helpURL is written as given, with no check. Failures from the key lookup or
					// the write are both wrapped into AdminException.
					renvonixRegKey.setValue("HelpURL", helpURL);
				}
				catch (System.Exception t)
				{
					java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					throw new AdminException(t_);
				}
				// true is reached only after the registry value has been written without an
				// exception.
				return true;
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements setLogLevel(IEncryptor,User,String,int)" />
		/// </summary>
		/// <returns> true iff log level setting is successful</returns>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool setLogLevel(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, int logLevel)
		{
			object frame___ = Tracer.push(this, "setLogLevel", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, (logLevel)});
			try
			{
				// Follows the same pattern as setHelpLocation: a decrypt failure throws, and a
				// failed logon returns false.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
				}
				catch (System.Exception)
				{
					return false;
				}
				try
				{
					// logLevel is passed through without any range check here. Anything
					// setLogLevel throws is wrapped into AdminException.
					ApplicationContext.getSingleton().setLogLevel(logLevel);
				}
				catch (System.Exception t)
				{
					java.lang.Throwable t_ = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					throw new AdminException(t_);
				}
				return true;
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements transferRenvonixAssistantAssistee(UserContext,BoundUser,RenvonixAssistant,BoundUser,RenvonixAssistant,BoundUser)"
		/// /> 
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  transferRenvonixAssistantAssistee(UserContext userContext, BoundUser assistee, RenvonixAssistant fromAssistantGroup, BoundUser fromAssistant, RenvonixAssistant toAssistantGroup, BoundUser toAssistant)
		{
			object frame___ = Tracer.push(this, "transferRenvonixAssistantAssistee", new object[]{userContext, assistee, fromAssistantGroup, fromAssistant, toAssistantGroup, toAssistant});
			try
			{
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements unlockServer(IEncryptor,User,String)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  unlockServer(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword)
		{
			object frame___ = Tracer.push(this, "unlockServer", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword});
			try
			{
				// Mirrors lockServer. A failed logon leaves serverLock untouched, and only an
				// AdminException is audited as a failure.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				authenticator.logonAdministrator(adminUser, adminPassword);
				// null marks the server as unlocked. lockServer never stores null, because it
				// substitutes an empty string for a missing message.
				serverLock = null;
				// The success audit entry follows the reset, so it records an unlock that has
				// already happened.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_UNLOCK_SERVER, adminUser, true);
				ApplicationContext.debug(("Server unlocked by user '" + adminUser + "'"));
			}
			catch (AdminException xpt)
			{
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_UNLOCK_SERVER, adminUser, false, xpt.getMessage());
				throw;
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements addExistingUser(IEncryptor,User,String,User,int,String,boolean)" />; </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public int addExistingUser(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, User user, int userType, System.String emailAddress, bool publish)
		{
			object frame___ = Tracer.push(this, "addExistingUser", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, user, (userType), emailAddress, (publish ? true : false) });
			try
			{
				// This method does not call logonAdministrator itself. The decrypted admin
				// password is passed on to the plaintext overload together with the user details.
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				return addExistingUser(adminUser, adminPassword, user, userType, emailAddress, publish);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements changeUserPassport(IEncryptor,User,String,String)" />; </summary>
		public  int changeUserPassport(IEncryptor sourceEncryptor, User user, System.String encryptedOldPuid, System.String encryptedNewPuid)
		{
			object frame___ = Tracer.push(this, "changeUserPassport", new object[]{sourceEncryptor, user, encryptedOldPuid, encryptedNewPuid});
			try
			{
				// Both identifiers are decrypted before delegating. If either decrypt fails, the
				// overload is not called.
				System.String oldPuid = encryptor.decrypt(sourceEncryptor, encryptedOldPuid);
				System.String newPuid = encryptor.decrypt(sourceEncryptor, encryptedNewPuid);
				return changeUserPassport(user, oldPuid, newPuid);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements changeUserPassword(IEncryptor,User,String,String)" />; </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public  int changeUserPassword(IEncryptor sourceEncryptor, User user, System.String encryptedOldPassword, System.String encryptedNewPassword)
		{
			object frame___ = Tracer.push(this, "changeUserPassword", new object[]{sourceEncryptor, user, encryptedOldPassword, encryptedNewPassword});
			try
			{
				// Old and new passwords are decrypted in order, then passed to the plaintext
				// overload, whose int result is returned unchanged.
				System.String oldPassword = encryptor.decrypt(sourceEncryptor, encryptedOldPassword);
				System.String newPassword = encryptor.decrypt(sourceEncryptor, encryptedNewPassword);
				return changeUserPassword(user, oldPassword, newPassword);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements createAccount(RenvonixAccount)" />; </summary>
		/// <returns>
		/// The new account identifier.
		/// </returns>
		[JCK.JavaThrownExceptions("2;com/renvonix/utils/UserExistsException;com/renvonix/admin/AdminException;")]
		public  BoundUser createAccount(RenvonixAccount account)
		{
			object frame___ = Tracer.push(this, "createAccount", new object[]{account});
			try
			{
				// The administrator check runs before the account is converted. No encrypted
				// credential is passed in here, unlike the IEncryptor entry points.
				verifyAdministrator();
				UserAccount userAccount = account.toUserAccount();
				// The three flags are read from the account and passed to createUserAccount in
				// positional order: administrator, published-to-all, server repository.
				bool admin = account.getAdministrator();
				bool publish = account.getPublishedToAll();
				bool serverRepository = account.getServerRepository();
				return createUserAccount(userAccount, admin, publish, serverRepository);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements createAndAddUser(IEncryptor,User,String,User,String,int,String,boolean,boolean)" />. </summary>
		/// <returns> 0 once the user is created</returns>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public  int createAndAddUser(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, User user, System.String encryptedUserPassword, int userType, System.String emailAddress, bool publish, bool serverRepository)
		{
			object frame___ = Tracer.push(this, "createAndAddUser", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, user, encryptedUserPassword, (userType), emailAddress, (publish ? true : false), (serverRepository ? true : false) });
			try
			{
				BoundUser userId = new BoundUser(user, localServerAlias);
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				// The admin logon runs before the new user's password is decrypted, so a rejected
				// administrator stops the method before that second decrypt.
				authenticator.logonAdministrator(adminUser, adminPassword);
				System.String userPassword = encryptor.decrypt(sourceEncryptor, encryptedUserPassword);
				// Built from the user's name and the decrypted password. Three date fields are set
				// to the current time, and the other fields receive the fixed values shown.
				UserAccount userAccount = new UserAccount(user.getUserName(), userPassword, new java.util.Date(), 1, 2, "", "", "", new java.util.Date(), new java.util.Date(), null, 0, 0, 0, 0, 0, false);
				// Passes false for the administrator flag, so this path never requests an
				// administrator account. The BoundUser it returns is discarded.
				createUserAccount(userAccount, false, publish, serverRepository);
				// 0 is returned whenever createUserAccount completes without throwing. Any failure
				// surfaces as an exception, not as a nonzero code.
				return 0;
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements createServerRepository(User,IEncryptor,User,String,boolean)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public  void  createServerRepository(com.renvonix.utils.User owner, com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, bool publishToAll)
		{
			object frame___ = Tracer.push(this, "createServerRepository", new object[]{owner, sourceEncryptor, adminUser, encryptedAdminPassword, (publishToAll ? true : false) });
			try
			{
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				// Argument order changes between overloads: here owner comes first, while the
				// plaintext overload takes the admin user and password before owner.
				createServerRepository(adminUser, adminPassword, owner, publishToAll);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements deleteServerRepository(User,IEncryptor,User,String)" />
		/// </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public  void  deleteServerRepository(com.renvonix.utils.User owner, com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword)
		{
			object frame___ = Tracer.push(this, "deleteServerRepository", new object[]{owner, sourceEncryptor, adminUser, encryptedAdminPassword});
			try
			{
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				// Same reordering as in createServerRepository. The decrypted password goes to the
				// overload, which receives owner last.
				deleteServerRepository(adminUser, adminPassword, owner);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}

		/// <summary>Implements destroyAccount(User)" />;</summary>
		/// <exception cref="UserNotFoundException">
		/// if <var>user</var> is not a recognized user.
		/// </exception>
		[JCK.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public void  destroyAccount(User user)
		{
			object frame___ = Tracer.push(this, "destroyAccount", new object[]{user});
			try
			{
				// The administrator check runs before any state changes, so a caller who fails it
				// removes nothing.
				verifyAdministrator();
				BoundUser userId = new BoundUser(user, localServerAlias);
				beginTransaction("destroyAccount", true, false);
				try
				{
					// Removal from systemWeb happens inside the transaction. If it throws,
					// endTransaction still runs but deleteAccount below is skipped.
					systemWeb.removeUser(userId);
				}
				finally
				{
					endTransaction();
				}
				// The authenticator account is deleted only after the transaction has ended.
				// Because it sits outside the bracket, it is not covered by that transaction.
				authenticator.deleteAccount(userId);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements doesUserExist(User)" />; </summary>
		/// <returns> true iff user already exists</returns>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool doesUserExist(User testUser)
		{
			object frame___ = Tracer.push(this, "doesUserExist", new object[]{testUser});
			try
			{
				// Only the user name is checked, through the authenticator. No BoundUser or server
				// alias takes part in the test.
				return authenticator.isUserNameInUse(testUser.getUserName());
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
		
		/// <summary>Implements enableUser(IEncryptor,User,String,User,boolean)" />; </summary>
		[JCK.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public int enableUser(IEncryptor sourceEncryptor, User adminUser, System.String encryptedAdminPassword, User user, bool enable)
		{
			object frame___ = Tracer.push(this, "enableUser", new object[]{sourceEncryptor, adminUser, encryptedAdminPassword, user, (enable ? true : false) });
			try
			{
				System.String adminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				// The decrypted admin password is passed with the enable flag to the plaintext
				// overload, whose int result is returned as is.
				return enableUser(adminUser, adminPassword, user, enable);
			}
			finally
			{
				Tracer.pop(frame___);
			}
		}
    }
}
