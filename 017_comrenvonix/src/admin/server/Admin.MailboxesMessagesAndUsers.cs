/*
 * Handles client login and logoff, reads and moves mailboxes and messages, creates and changes
 * appointments, looks up repositories, teams and users, and serves per-locale files from the home
 * directory. Nearly every method pushes a trace frame with its arguments and pops it in a finally.
 * Each method that touches the shared systemWeb wraps that work in beginTransaction and
 * endTransaction, with endTransaction in a finally, so every transaction that begins also ends,
 * even when the work throws. Calls on mailboxManager and calendarManager are made directly, with
 * no transaction around them. establishSession creates the client session and returns profile and
 * settings data as name/value pairs; logoffUser removes that session again.
 */
namespace com.renvonix.admin.server
{
	using IAdmin = com.renvonix.admin.IAdmin;
	using IUserAdmin = com.renvonix.admin.IUserAdmin;
	using Mailbox = com.renvonix.messaging.Mailbox;
	using Message = com.renvonix.messaging.Message;
	using IOrbEventSubscriber = com.renvonix.net.IOrbEventSubscriber;
	using PeerEndPoint = com.renvonix.net.PeerEndPoint;
	using RemoteFile = com.renvonix.net.RemoteFile;
	using IRepositoryRenameHandler = com.renvonix.repository.IRepositoryRenameHandler;
	using RepositoryException = com.renvonix.repository.RepositoryException;
	using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;
	using NameValuePair = com.renvonix.utils.NameValuePair;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using Profile = com.renvonix.utils.Profile;
	using Tracer = com.renvonix.utils.Tracer;
	using UserNotFoundException = com.renvonix.utils.UserNotFoundException;
	using IEncryptor = com.renvonix.utils.IEncryptor;
	using RegistryKey = com.ms.wfc.app.RegistryKey;

    using System;
	using System.IO;
	using System.Text;
	using com.renvonix.audio;

    public sealed partial class Admin : com.renvonix.net.ServiceAdapter, IAdmin, IServerAdmin, IUserAdmin, IOrbEventSubscriber, IServerSecurityHandler, IRepositoryRenameHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback, RepositoryServiceShell.RepositoryServiceShell_ICallback, MailboxManager.MailboxManager_ICallback, CalendarManager.CalendarManager_ICallback, BackupManager.BackupManager_ICallback, UserAdminWebService.UserAdminWebService_ICallback
	{
		/// <summary>
		/// Builds the server side of a client login and returns what the client needs to sync up.
		/// That is the server user profile when the checksums differ, the site settings, the user
		/// properties, and an optional assistant email taken from the machine registry. Any
		/// exception is reported and then rethrown inside an AdminException, so callers only ever
		/// see that one exception type.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public NameValuePair[] establishSession(IClientContext clientContext, UserContext userContext, System.String clientHostnameUrl, long localUserProfileChecksum, com.fenvovio.jgl.Sequence clientAuditItems, NameValuePair[] clientProperties)
		{
			System.Object traceHandle;
			System.String methodName = "establishSession";
			// The primitive checksum is boxed as java.lang.Long so it can go into the Object[]
			// handed to Tracer.push. The matching Tracer.pop is in the outermost finally.
			System.Object[] traceArguments = new System.Object[5]; traceArguments[0] = clientContext; traceArguments[1] = userContext;
			traceArguments[2] = clientHostnameUrl; traceArguments[3] = new java.lang.Long(localUserProfileChecksum); traceArguments[4] = clientAuditItems; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				com.fenvovio.jgl.Array list = new com.fenvovio.jgl.Array();
				BoundUser user = userContext.getUser();
				// The assistant attributes are fetched once, before the transaction begins, and
				// the same array is used for both session-creation attempts below.
				RenvonixAssistantAttribute[] attrs = authenticator.getRenvonixAssistantAttributes(user);
				// The transaction covers only session creation and the fallback user setup.
				// endTransaction runs in the finally whether creation succeeds on the first try,
				// succeeds on the retry, or throws.
				this.beginTransaction("establishSession", true, true);
				try
				{
					systemWeb.createClientSession(systemInfoManager, calendarManager, clientContext, userContext, clientHostnameUrl, attrs);
				}
				catch (UserNotFoundException)
				{
					// UserNotFoundException means the server has no record of this user yet. The
					// user is set up and session creation is tried once more. If the retry fails,
					// the exception reaches the outer catch and comes back to the caller as an
					// AdminException.
					ApplicationContext.debug((new System.Text.StringBuilder().Append("User '").Append(user).Append("' must have been created while the server was running.  Setting up user now without a server repository.").ToString()));
					this.setupUser(user, 0, false, false);
					systemWeb.createClientSession(systemInfoManager, calendarManager, clientContext, userContext, clientHostnameUrl, attrs);
				}
				finally
				{
					this.endTransaction();
				}

				// The mailbox check runs after the transaction has ended and after the client
				// session exists.
				mailboxManager.ensureMailboxExists(user);
				Profile serverUserProfile = systemInfoManager.getUserProfile(user);
				// The stored checksum is null when the server profile holds no
				// "LocalUserProfileChecksum" value.
				java.lang.Long serverChecksum = ((java.lang.Long)serverUserProfile.getValue("LocalUserProfileChecksum"));

				// if serverChecksum is null, server has zero information, client master profile is newer by definition (could be (zero!,zero!) though)
				// if serverChecksum is not null, and client checksum is zero, this is a new client
				// otherwise, if serverChecksum value is not equal to the client value, we need to send serverUserProfile back to the client.
				if (serverChecksum == null || localUserProfileChecksum == 0 || serverChecksum.longValue() != localUserProfileChecksum)
				{
					// Examples: server 42 and client 42 means no profile is sent. Server 42 with
					// client 0, or server 42 with client 17, means the profile is sent. A null
					// server checksum means it is sent whatever the client value is.
					list.add(new NameValuePair("ServerUserProfile", serverUserProfile));
				}

				NameValuePair[] siteSettings = this.getSiteSettings();
				UserProperties userProperties = systemInfoManager.getUserProperties(user);

				// Site settings and user properties are always added, so a successful result holds
				// at least two pairs. The server profile and the assistant email pair are
				// optional.
				list.add(new NameValuePair("SiteSettings", siteSettings));
				list.add(new NameValuePair("UserProperties", userProperties));

				try
				{
					ApplicationContext.getSingleton();
					// A failure while reading the registry key or its value is reported but not
					// rethrown. A missing key or value therefore only leaves out the assistant
					// email pair; it does not fail the login.
					RegistryKey machineKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
					System.String assistantDefaultEmail = ((System.String)machineKey.getValue(
							"CommonRenvonixAssistantEmail"));
					if (assistantDefaultEmail != null)
					{
						list.add(new NameValuePair("CommonRenvonixAssistantEmail", assistantDefaultEmail));
					}
				}
				catch (System.Exception caught)
				{
					java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
					ApplicationContext.report(wrapped, false, false);
				}

				// The pairs are copied, in the order they were added, into an array of exactly
				// list.size() entries: profile (if any), site settings, user properties, then
				// assistant email (if any).
				NameValuePair[] result = new NameValuePair[list.size()];
				list.copyTo(result);
				// Client audit items are recorded only after every earlier step has succeeded. If
				// anything above throws, they are not added.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItems(clientAuditItems);
				return result;

			}
			catch (System.Exception caught)
			{
				// Any exception, whether from session creation, profile lookup or auditing, is
				// reported here first and then wrapped, so the caller receives an AdminException.
				java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
				ApplicationContext.report(wrapped, false, false);
				throw new AdminException(wrapped);
			}

			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Returns the encryptor field as it is; tracing is the only other work done.
		/// </summary>
		public IEncryptor getEncryptor()
		{
			System.Object traceHandle;
			System.String methodName = "getEncryptor";
			System.Object[] traceArguments = new System.Object[0]; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return encryptor;

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Passes straight through to the mailbox manager, with no transaction and no exception
		/// wrapping. Whatever the manager throws reaches the caller unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Mailbox getMailboxesForUser(UserContext userContext)
		{
			System.Object traceHandle;
			System.String methodName = "getMailboxesForUser";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = userContext; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return mailboxManager.getMailboxesForUser(userContext);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// The mailbox is chosen by name within the caller's user context, and the manager reads
		/// and returns its full Message objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Message[] getMessagesInMailbox(UserContext userContext, System.String mailboxName)
		{
			System.Object traceHandle;
			System.String methodName = "getMessagesInMailbox";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = mailboxName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return mailboxManager.readMessagesInMailbox(userContext, mailboxName);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Maps an index into IServerFileConstants.files to a file under the home directory stored
		/// in the machine registry. The localeCode subfolder is preferred, and the home directory
		/// root is the fallback. Every failure, including a bad index, leaves the method as an
		/// AdminException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public RemoteFile getRemoteFile(int fileIndex, System.String localeCode)
		{
			System.Object traceHandle;
			System.String methodName = "getRemoteFile";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = new java.lang.Integer(fileIndex); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				// With N entries, the valid indexes are 0 through N-1. For example, -1 or N throws
				// here, before the registry is read.
				if (fileIndex < 0 || fileIndex >= IServerFileConstants.files.Length)
				{
					throw new AdminException(new System.Text.StringBuilder().Append("Attempt to access invalid file index: ").Append(fileIndex).ToString(), false);
				}

				ApplicationContext.getSingleton();
				RegistryKey machineKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false);
				System.String homeDirectory = ((System.String)machineKey.getValue("HomeDirectory"));
				// baseDirectory is the home directory with a trailing separator. It is used only
				// as the containment root when checking the localized path.
				java.io.File baseDirectory = new java.io.File(new System.Text.StringBuilder().Append(homeDirectory).Append(java.io.File.separator).ToString());
				// Example: home C:\App, locale "en" and entry "x.txt" give C:\App\en\x.txt.
				java.io.File file = new java.io.File(new System.Text.StringBuilder().Append(homeDirectory).Append(java.io.File.separator).Append(localeCode).Append(java.io.File.separator).Append(IServerFileConstants.files[fileIndex]).ToString());
				// If localeCode resolves to a location outside the home directory (for example
				// "..\.."), or the localized file does not exist, that path is dropped and the
				// same entry is tried at the home root instead.
				if (!isWithinDirectory(baseDirectory, file) || !file.exists())
				{
					file = new java.io.File(new System.Text.StringBuilder().Append(homeDirectory).Append(java.io.File.separator).Append(IServerFileConstants.files[fileIndex]).ToString());
					// Only the fallback path can raise the missing-file error, so the message
					// names the root path and not the localized one.
					if (!file.exists())
					{
						throw new AdminException(new System.Text.StringBuilder().Append("File does not exist:\n").Append(file).ToString(), false);
					}
				}

				return new RemoteFile(file, false, true);

			}
			catch (System.Exception caught)
			{
				// The AdminExceptions thrown above are also caught here and wrapped once more.
				// Unlike establishSession, nothing is reported before rethrowing.
				java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
				throw new AdminException(wrapped);
			}

			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Compares canonical paths, so "." and ".." segments are resolved before the prefix test.
		/// The separator added to the base stops a sibling such as C:\AppX from matching C:\App.
		/// The comparison is ordinal, so letter case must match exactly. Example: base C:\App\ with
		/// C:\App\en\x.txt gives true, while C:\AppData\x gives false. getCanonicalPath can throw,
		/// and the caller's catch turns that into an AdminException.
		/// </summary>
		private static bool isWithinDirectory(java.io.File directory, java.io.File file)
		{
			System.String basePath = directory.getCanonicalPath();
			if (!basePath.EndsWith(java.io.File.separator))
			{
				basePath = basePath + java.io.File.separator;
			}

			return file.getCanonicalPath().StartsWith(basePath, System.StringComparison.Ordinal);
		}

		/// <summary>
		/// Looks the name up in systemWeb inside a transaction. A null result, or any exception
		/// from the lookup, becomes a RepositoryException carrying ERR_REPO_REPO_NOT_FOUND and the
		/// name. Returning from inside the try still runs endTransaction through the finally.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryIdentifier getRepositoryIdentifierForName(System.String repositoryName)
		{
			System.Object traceHandle;
			System.String methodName = "getRepositoryIdentifierForName";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = repositoryName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getRepositoryIdentifierForName", false, false);
				try
				{
					RepositoryIdentifier identifier = systemWeb.getRepositoryIdentifierForName(repositoryName);
					if (identifier != null)
					{
						return identifier;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					this.endTransaction();
				}

				// Reached only when the lookup returned null or threw. The transaction has already
				// ended by this point.
				throw new RepositoryException("ERR_REPO_REPO_NOT_FOUND", repositoryName);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Same pattern as getRepositoryIdentifierForName, but the lookup goes through
		/// getRepositoryIdentifierForV3Name. The same not-found code is raised when the lookup
		/// fails.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryIdentifier getRepositoryIdentifierForV3Name(System.String repositoryName)
		{
			System.Object traceHandle;
			System.String methodName = "getRepositoryIdentifierForV3Name";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = repositoryName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getRepositoryIdentifierForV3Name", false, false);
				try
				{
					RepositoryIdentifier identifier = systemWeb.getRepositoryIdentifierForV3Name(repositoryName);
					if (identifier != null)
					{
						return identifier;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					this.endTransaction();
				}

				throw new RepositoryException("ERR_REPO_REPO_NOT_FOUND", repositoryName);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// First asks systemInfoManager whether the requesting user may publish this repository to
		/// all. systemWeb then builds the policy from that answer. Both reads happen within one
		/// transaction.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public PublishingPolicy getRepositoryPublishingPolicy(UserContext userContext, RepositoryIdentifier identifier)
		{
			System.Object traceHandle;
			System.String methodName = "getRepositoryPublishingPolicy";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = identifier; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getRepositoryPublishingPolicy", false, false);
				try
				{
					BoundUser user = userContext.getUser();
					bool canPublishToAll = systemInfoManager.getCanPublishRepositoryToAll(user, identifier);
					return systemWeb.getRepositoryPublishingPolicy(user, identifier, canPublishToAll);
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// A TeamThumbnail built from just the name serves as the lookup key for systemWeb.getTeam.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Team3 getTeamByName(System.String teamName)
		{
			System.Object traceHandle;
			System.String methodName = "getTeamByName";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = teamName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getTeamByName", false, false);
				try
				{
					TeamThumbnail thumbnail = new TeamThumbnail(teamName);
					return systemWeb.getTeam(thumbnail);
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Uses the same name-only TeamThumbnail key as getTeamByName, but asks for the team's
		/// publishing policy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public PublishingPolicy getTeamPublishingPolicy(UserContext userContext, System.String teamName)
		{
			System.Object traceHandle;
			System.String methodName = "getTeamPublishingPolicy";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = teamName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getTeamPublishingPolicy", false, false);
				try
				{
					return systemWeb.getTeamPublishingPolicy(new TeamThumbnail(teamName));
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Reads the peer endpoint from the user's existing client session, inside a transaction.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public PeerEndPoint getUserPeerEndPoint(BoundUser user)
		{
			System.Object traceHandle;
			System.String methodName = "getUserPeerEndPoint";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = user;
			traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getUserPeerEndPoint", false, false);
				try
				{
					ClientSession clientSession = systemWeb.getClientSession(user, false);
					return clientSession.userContext.getPeerEndPoint();
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// The array of published users is wrapped in an Array sequence for the caller.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.fenvovio.jgl.Sequence getUsers(UserContext userContext)
		{
			System.Object traceHandle;
			System.String methodName = "getUsers";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = userContext;
			traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getUsers", false, false);
				try
				{
					BoundUser[] users = systemWeb.getPublishedUsers();
					return new com.fenvovio.jgl.Array(users);
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Asks systemWeb for the users matching the policy and wraps the resulting array in an
		/// Array sequence.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.fenvovio.jgl.Sequence getUsersForPolicy(PublishingPolicy policy)
		{
			System.Object traceHandle;
			System.String methodName = "getUsersForPolicy";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = policy;
			traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("getUsersForPolicy", false, false);
				try
				{
					BoundUser[] users = systemWeb.getUsersForPolicy(policy, false);
					return new com.fenvovio.jgl.Array(users);
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// A target user that systemWeb cannot find gets status 0. Properties that fail to load for
		/// any reason are replaced by an empty UserProperties. Neither case throws. The property
		/// read runs after the transaction has ended.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public UserStatus getUserStatus(UserContext userContext, BoundUser ofUser)
		{
			System.Object traceHandle;
			System.String methodName = "getUserStatus";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = ofUser; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				int status = 0;
				UserProperties properties = null;
				this.beginTransaction("getUserStatus", false, false);
				try
				{
					BoundUser requestingUser = userContext.getUser();
					status = systemWeb.getUserStatus(ofUser, requestingUser);
				}
				catch (UserNotFoundException)
				{
					status = 0;
				}
				finally
				{
					this.endTransaction();
				}

				try
				{
					properties = systemInfoManager.getUserProperties(ofUser);
				}
				catch (System.Exception)
				{
					properties = new UserProperties();
				}

				return new UserStatus(ofUser, status, properties);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Returns true exactly when systemWeb holds impersonation constraints for the given
		/// context. The int flag only carries the result of that null test.
		/// </summary>
		public bool isValidImpersonationContext(ImpersonationContext impersonationContext)
		{
			System.Object traceHandle;
			System.String methodName = "isValidImpersonationContext";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = impersonationContext;
			traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("isValidImpersonationContext", false, false);
				try
				{
					int found;
					if (systemWeb.getImpersonationConstraints(impersonationContext) != null)
					{
						found = 1;
					}
					else
					{
						found = 0;
					}

					return found != 0;
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Session removal and audit recording are handled separately. A failure in either is
		/// reported and not rethrown, so audit items are still added when session removal fails,
		/// and neither step makes logoff throw.
		/// </summary>
		public void logoffUser(UserContext userContext, com.fenvovio.jgl.Sequence clientAuditItems)
		{
			System.Object traceHandle;
			System.String methodName = "logoffUser";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = clientAuditItems; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.beginTransaction("logoffUser", true, false);
				try
				{
					ClientSession clientSession = systemWeb.getClientSession(userContext.getUser(), false);
					systemWeb.removeClientSession(clientSession);
				}
				catch (System.Exception caught)
				{
					java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
					ApplicationContext.report(wrapped, false, false);
				}
				finally
				{
					this.endTransaction();
				}

				try
				{
					ApplicationContext.getSingleton().getAuditor().addDiscreteItems(clientAuditItems);
				}
				catch (System.Exception caught)
				{
					java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
					ApplicationContext.report(wrapped, false, false);
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Delegates to calendarManager. Only UserNotFoundException is turned into an
		/// AdminException through adminException; other exceptions pass through unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public AppointmentRequest modifyAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit)
		{
			System.Object traceHandle;
			System.String methodName = "modifyAppointment";
			System.Object[] traceArguments = new System.Object[3]; traceArguments[0] = userContext;
			traceArguments[1] = appointmentRequest; traceArguments[2] = new java.lang.Boolean(commit); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return calendarManager.modifyAppointment(userContext, appointmentRequest, commit);
			}
			catch (UserNotFoundException notFound)
			{
				throw this.adminException(notFound);
			}

			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// A user named "$$online_users$$" in the request stands for everyone currently online. The
		/// scan records the index of the first such entry and stops there.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void monitorUsers(UserContext userContext, BoundUser[] addTheseUsers)
		{
			System.Object traceHandle;
			System.String methodName = "monitorUsers";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = addTheseUsers; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			int onlineUsersIndex = -1;
			for (int index = 0; onlineUsersIndex == -1 && index < addTheseUsers.Length; index++)
			{
				if (addTheseUsers[index].getUserName().Equals("$$online_users$$"))
				{
					onlineUsersIndex = index;
				}
			}

			try
			{
				this.beginTransaction("monitorUsers", false, false);
				try
				{
					IClientSessionAsynchronous clientSession = systemWeb.getClientSession(userContext.getUser(), true);
					// When the user has no client session, nothing is monitored and no error is
					// raised.
					if (clientSession != null)
					{
						if (onlineUsersIndex != -1)
						{
							// The HashSet merges the requested users, minus the recorded
							// "$$online_users$$" entry, with the online users, so each user
							// appears once. Example: a request of [A, $$online_users$$, B] with B
							// and C online yields A, B and C, in whatever order the set enumerates
							// them.
							com.fenvovio.jgl.HashSet userSet = new com.fenvovio.jgl.HashSet();
							for (int index = 0; index < addTheseUsers.Length; index++)
							{
								if (index != onlineUsersIndex)
								{
									userSet.put(addTheseUsers[index]);
								}
							}

							BoundUser[] onlineUsers = systemWeb.getOnlineUsers();
							for (int index = 0; index < onlineUsers.Length; index++)
							{
								userSet.put(onlineUsers[index]);
							}

							addTheseUsers = new BoundUser[userSet.size()];
							java.util.Enumeration elements = userSet.elements();
							for (int index = 0; index < addTheseUsers.Length; index++)
							{
								addTheseUsers[index] = ((BoundUser)elements.nextElement());
							}

						}

						// addMonitoredUsers and then monitorOnlineUsers are called whether or not
						// the request contained "$$online_users$$".
						clientSession.addMonitoredUsers(addTheseUsers);
						clientSession.monitorOnlineUsers();
					}
				}
				finally
				{
					this.endTransaction();
				}

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Delegates directly to the mailbox manager, with no transaction or exception wrapping
		/// here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void moveMailbox(UserContext userContext, System.String mailboxNameToMove, System.String newParentMailboxName)
		{
			System.Object traceHandle;
			System.String methodName = "moveMailbox";
			System.Object[] traceArguments = new System.Object[3]; traceArguments[0] = userContext;
			traceArguments[1] = mailboxNameToMove; traceArguments[2] = newParentMailboxName; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				mailboxManager.moveMailbox(userContext, mailboxNameToMove, newParentMailboxName);
			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// The manager takes messageId before the two mailbox names, so the arguments are reordered
		/// compared with this method's own signature.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void moveMessage(UserContext userContext, System.String oldMailboxName, System.String newMailboxName, long messageId)
		{
			System.Object traceHandle;
			System.String methodName = "moveMessage";
			System.Object[] traceArguments = new System.Object[4]; traceArguments[0] = userContext;
			traceArguments[1] = oldMailboxName; traceArguments[2] = newMailboxName; traceArguments[3] = new java.lang.Long(messageId); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				mailboxManager.moveMessage(userContext, messageId, oldMailboxName, newMailboxName);
			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Same handling as modifyAppointment: only UserNotFoundException is converted, and the
		/// commit flag is passed through unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public AppointmentRequest newAppointment(UserContext userContext, AppointmentRequest appointmentRequest, bool commit)
		{
			System.Object traceHandle;
			System.String methodName = "newAppointment";
			System.Object[] traceArguments = new System.Object[3]; traceArguments[0] = userContext;
			traceArguments[1] = appointmentRequest; traceArguments[2] = new java.lang.Boolean(commit); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return calendarManager.newAppointment(userContext, appointmentRequest, commit);
			}
			catch (UserNotFoundException notFound)
			{
				throw this.adminException(notFound);
			}

			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Forwards the caller's BoundUser, taken from the user context, to
		/// noteRepositoryRenamedInternal, with the last argument set to false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void noteRepositoryRenamed(UserContext userContext, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier)
		{
			System.Object traceHandle;
			System.String methodName = "noteRepositoryRenamed";
			System.Object[] traceArguments = new System.Object[3]; traceArguments[0] = userContext;
			traceArguments[1] = currentIdentifier; traceArguments[2] = newIdentifier; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				this.noteRepositoryRenamedInternal(userContext.getUser(), currentIdentifier, newIdentifier, false);
			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// A null policy unpublishes the session by removing it. Any other policy adds or updates
		/// the session and then applies the policy to it. On removal sessionData stays null, so the
		/// method returns null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public CollaborationSessionData publishCollaborationSession(UserContext userContext, com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, PublishingPolicy policy)
		{
			System.Object traceHandle;
			System.String methodName = "publishCollaborationSession";
			System.Object[] traceArguments = new System.Object[3]; traceArguments[0] = userContext;
			traceArguments[1] = thumbnail; traceArguments[2] = policy; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			CollaborationSessionData sessionData = null;
			CollaborationSessionShell sessionShell = null;
			try
			{
				this.beginTransaction("publishCollaborationSession", true, false);
				try
				{
					if (policy == null)
					{
						systemWeb.removeCollaborationSession(thumbnail);
					}
					else
					{
						// StartTime is set to the server time only when the thumbnail has none, so
						// a StartTime that comes in with the thumbnail is kept.
						java.lang.Long startTime = ((java.lang.Long)thumbnail.properties.get("StartTime"));
						if (startTime == null)
						{
							thumbnail.properties.put("StartTime", new java.lang.Long(getServerTime()));
						}

						sessionShell = systemWeb.addOrUpdateCollaborationSession(thumbnail);
						sessionData = systemWeb.setCollaborationSessionPublishingPolicy(thumbnail, policy);
					}
				}
				finally
				{
					this.endTransaction();
				}

				// The shell exists only when addOrUpdateCollaborationSession ran. It is
				// initialized after endTransaction, outside the transaction.
				if (sessionShell != null)
				{
					sessionShell.initialize();
				}

				return sessionData;

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Reads a single message by its ID alone; no user context is passed to the manager.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Message readMessage(long messageID)
		{
			System.Object traceHandle;
			System.String methodName = "readMessage";
			System.Object[] traceArguments = new System.Object[1]; traceArguments[0] = new java.lang.Long(messageID); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return mailboxManager.readMessage(messageID);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Passes the message ID and the starting segment index straight to the mailbox manager and
		/// returns the audio segments it gives back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public AudioSegment[] readMessageAudioSegments(long messageID, int startingSegment)
		{
			System.Object traceHandle;
			System.String methodName = "readMessageAudioSegments";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = new java.lang.Long(messageID);
			traceArguments[1] = new java.lang.Integer(startingSegment); traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return mailboxManager.readMessageAudioSegments(messageID, startingSegment);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}

		/// <summary>
		/// Returns only the message IDs in the named mailbox as a long[], whereas
		/// getMessagesInMailbox returns the full Message objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public long[] readMessageReferencesInMailbox(UserContext userContext, System.String mailbox)
		{
			System.Object traceHandle;
			System.String methodName = "readMessageReferencesInMailbox";
			System.Object[] traceArguments = new System.Object[2]; traceArguments[0] = userContext;
			traceArguments[1] = mailbox; traceHandle = com.renvonix.utils.Tracer.push(this, methodName, traceArguments);
			
			try
			{
				return mailboxManager.readMessageReferencesInMailbox(userContext, mailbox);

			}
			finally
			{
				Tracer.pop(traceHandle);
			}

		}
	}
}
