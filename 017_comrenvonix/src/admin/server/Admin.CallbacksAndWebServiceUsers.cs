/*
 * Implements the callbacks that collaboration-session shells, repository-service shells, the
 * mailbox and calendar managers and the user-admin web service make into the server Admin object,
 * plus the user-administration calls those callers reach. Most methods share one shape: push a
 * Tracer frame holding the arguments, open a transaction with beginTransaction, delegate to
 * systemWeb, systemInfoManager, authenticator or mailboxManager, then close the transaction in an
 * inner finally and pop the trace in an outer finally. The nesting matters: the trace is popped
 * even when beginTransaction or endTransaction throws, and a transaction is closed on every path
 * once it is opened. Notification callbacks report and swallow their exceptions. Methods that take
 * administrator credentials pass them to authenticator.logonAdministrator before doing their own
 * work, and convert failures through adminException. issueMessage is the one method that does work
 * after its transaction closes.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.repository.server;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
	/// <summary>The server-side Admin object.</summary>
	public sealed partial class Admin : com.renvonix.net.ServiceAdapter, com.renvonix.admin.IAdmin, com.renvonix.admin.server.IServerAdmin, com.renvonix.admin.IUserAdmin, com.renvonix.net.IOrbEventSubscriber, com.renvonix.admin.server.IServerSecurityHandler, com.renvonix.repository.IRepositoryRenameHandler, com.renvonix.admin.server.CollaborationSessionShell.CollaborationSessionShell_ICallback, com.renvonix.admin.server.RepositoryServiceShell.RepositoryServiceShell_ICallback, com.renvonix.admin.server.MailboxManager.MailboxManager_ICallback, com.renvonix.admin.server.CalendarManager.CalendarManager_ICallback, com.renvonix.admin.server.BackupManager.BackupManager_ICallback, com.renvonix.admin.server.UserAdminWebService.UserAdminWebService_ICallback
	{
		/// <summary>
		/// Drops the terminating session's impersonation context for the shell's owner. No catch
		/// here, so a failure in systemWeb reaches the shell after endTransaction has run.
		/// </summary>
		public void onTerminate(CollaborationSessionShell shell)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "onTerminate", new System.Object[] { shell });
			try
			{
				beginTransaction("onTerminate", true, false);
				try
				{
					systemWeb.removeImpersonationContext(shell.owner, shell.impersonationContext);
					return;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Broadcasts event code 104 with the new item's thumbnails to connected client sessions.
		/// Any failure is reported through ApplicationContext and not rethrown, so the calling
		/// shell carries on.
		/// </summary>
		public void onAddItem(RepositoryServiceShell shell, com.renvonix.repository.DesignRepositoryThumbnail thumbnail, ItemThumbnail itemThumbnail)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "onAddItem", new System.Object[] { shell, thumbnail, itemThumbnail });
			try
			{
				beginTransaction("onAddItem", true, false);
				try
				{
					systemWeb.fireEventToClientSessions(104, new RepositoryItemEventClass.EventData(0, thumbnail, itemThumbnail));
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					com.renvonix.utils.ApplicationContext.report(e, false, false);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Reconciles stored publishing for a newly added repository. The saved publishing for
		/// owner and identifier is read first and handed to systemWeb.addRepository. Whatever that
		/// returns replaces it, but a null return leaves the stored value untouched. This is the
		/// only method here that passes true as the third beginTransaction argument.
		/// </summary>
		public void onAddRepository(RepositoryServiceShell shell, com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "onAddRepository", new System.Object[] { shell, thumbnail });
			try
			{
				beginTransaction("onAddRepository", true, true);
				try
				{
					BoundUser owner = thumbnail.getOwner();
					com.renvonix.repository.RepositoryIdentifier identifier = thumbnail.getIdentifier();
					com.renvonix.admin.server.Publishing3 publishing = systemInfoManager.getRepositoryPublishing(owner, identifier);
					publishing = systemWeb.addRepository(shell.service, thumbnail, shell.isServerService, publishing);
					// A null result means nothing new to store, so setRepositoryPublishing is
					// skipped.
					if (publishing != null)
					{
						systemInfoManager.setRepositoryPublishing(owner, identifier, publishing);
					}
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					com.renvonix.utils.ApplicationContext.report(e, false, false);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Removes the repository from systemWeb by its thumbnail. Exceptions propagate after the
		/// transaction ends.
		/// </summary>
		public void onRemoveRepository(RepositoryServiceShell shell, com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "onRemoveRepository", new System.Object[] { shell, thumbnail });
			try
			{
				beginTransaction("onRemoveRepository", true, false);
				try
				{
					systemWeb.removeRepository(thumbnail);
					return;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Does nothing beyond tracing. No transaction is opened for a repository shell
		/// terminating.
		/// </summary>
		public void onTerminate(RepositoryServiceShell shell)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "onTerminate", new System.Object[] { shell });
			try
			{
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Builds a TeamThumbnail from the bare name and lets systemWeb resolve it. A lookup
		/// failure propagates to the caller.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public Team3 getTeamForName(System.String teamName)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "getTeamForName", new System.Object[] { teamName });
			try
			{
				beginTransaction("getTeamForName", false, false);
				try
				{
					TeamThumbnail targetTeam = new TeamThumbnail(teamName);
					return systemWeb.getTeam(targetTeam);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Delivers a message in two stages. Inside a transaction it broadcasts the message to
		/// client sessions and fetches each recipient's connection status. After the transaction
		/// closes it emails the recipients whose forwarding options ask for it.
		/// </summary>
		public void issueMessage(com.renvonix.messaging.Message message, System.Int32 type, com.fenvovio.jgl.Sequence recipients)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "issueMessage", new System.Object[] { message, new java.lang.Integer(type), recipients });
			try
			{
				// Stays null when type is 0, but the early return below means the loop never reads
				// it then.
				Pair[] usersAndStatus = null;
				beginTransaction("issueMessage", false, false);
				try
				{
					// Event code 105 is fired for every message type, before the type check.
					systemWeb.fireEventToClientSessions(105, new MessageEventClass.EventData(message, type, recipients));
					// Type 0 stops after the broadcast. The finally still ends the transaction.
					if (type == 0)
					{
						return;
					}
					// Each returned Pair holds a BoundUser first and a java.lang.Boolean online
					// flag second, as the casts in the loop expect.
					usersAndStatus = systemWeb.getUserConnectionStatus(recipients);
				} finally
				{
					endTransaction();
				}
				// The email is built lazily, at most once per call, and then reused for every
				// recipient that needs forwarding. Messages where nobody forwards never pay for
				// conversion.
				com.renvonix.email.mime.MimeEmail email = null;
				for (System.Int32 i = 0; i < usersAndStatus.Length; i++)
				{
					// Each recipient has its own try, so a failure for one user is reported and
					// the loop moves on to the next.
					try
					{
						BoundUser user = (com.renvonix.admin.BoundUser)usersAndStatus[i].first;
						System.Boolean onLine = ((java.lang.Boolean)usersAndStatus[i].second).booleanValue();
						System.Int32 userForwardingOptions = systemWeb.getUserForwardingOptions(user);
						UserProperties profile = systemInfoManager.getUserProperties(user);
						UserProperty emailAddress = profile.getProperty(UserPropertyDefinition.PROPERTY_EMAIL);
						// Option 0 never forwards, 1 forwards only when the user is offline, and 2
						// always forwards. For example, option 1 with onLine true breaks out with
						// no email, while option 2 with onLine true still queues one.
						switch (userForwardingOptions)
						{
							case 0:
								break;
							case 1:
							case 2:
								if (userForwardingOptions == 1 && onLine)
								{
									break;
								}
								if (email == null)
								{
									MessageToEmailConverter converter = new MessageToEmailConverter();
									email = converter.convert(message);
									// The sender address is formed from a fixed local part and
									// localServerAlias.
									email.setAuthor(new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress("ObnoFenServer@" + localServerAlias), "Renvonix Design Server"));
								}
								// The reply-to and the sole recipient are both the user's own
								// profile email address, displayed with the user's string form.
								com.renvonix.email.Entity entity = new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress(emailAddress.value), user.ToString());
								email.setReplyTo(entity);
								// The shared email still carries the previous recipient, so the
								// list is cleared before this user is added.
								email.clearRecipients();
								email.addRecipient(entity);
								emailDispatcher.queueEmail(email);
								break;
							default:
								// Unknown option values only produce a debug line; nothing is sent
								// for that user.
								ApplicationContext.debug("Warning: invalid message forwarding value '" + userForwardingOptions + "' found in profile for user '" + user + "'.");
								break;
						}

					} catch (System.Exception ex)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
						// Per-recipient failures go to the singleton's problem reporter, not to
						// the caller.
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e, false, false);
					}
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Returns true only when systemWeb yields a non-null principal ID for the name. Any
		/// exception during the lookup is reported to the caller as false, not thrown.
		/// </summary>
		public System.Boolean userExists(com.renvonix.utils.User user)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "userExists", new System.Object[] { user });
			try
			{
				beginTransaction("userExists", false, false);
				try
				{
					// Unlike most methods here, this BoundUser is built from the user name alone,
					// without localServerAlias.
					BoundUser boundUser = new com.renvonix.admin.BoundUser(user.getUserName());
					return systemWeb.getPrincipalIDForUser(boundUser, true) != null;
				}
				catch (System.Exception)
				{
					return false;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Converts a PublishingPolicy to Publishing3 through systemWeb inside a transaction.
		/// Exceptions propagate.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public Publishing3 policyToPublishing(PublishingPolicy policy)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "policyToPublishing", new System.Object[] { policy });
			try
			{
				beginTransaction("policyToPublishing", false, false);
				try
				{
					return systemWeb.policyToPublishing(policy);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Reverse of policyToPublishing, wrapped the same way.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public PublishingPolicy publishingToPolicy(Publishing3 publishing)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "publishingToPolicy", new System.Object[] { publishing });
			try
			{
				beginTransaction("publishingToPolicy", false, false);
				try
				{
					return systemWeb.publishingToPolicy(publishing);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Resolves a user to its principal Guid. The false flag differs from userExists, which
		/// passes true to the same call.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public com.renvonix.utils.Guid userToUserID(BoundUser user)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "userToUserID", new System.Object[] { user });
			try
			{
				beginTransaction("userToUserID", false, false);
				try
				{
					return systemWeb.getPrincipalIDForUser(user, false);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Maps a principal Guid back to its BoundUser, passing false as the second argument.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser userIDToUser(com.renvonix.utils.Guid principalID)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "userIDToUser", new System.Object[] { principalID });
			try
			{
				beginTransaction("userIDToUser", false, false);
				try
				{
					return systemWeb.getUserForPrincipalID(principalID, false);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Lists the users covered by a publishing, passing false as the second argument.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser[] getUsersForPublishing(Publishing3 publishing)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "getUsersForPublishing", new System.Object[] { publishing });
			try
			{
				beginTransaction("getUsersForPublishing", false, false);
				try
				{
					return systemWeb.getUsersForPublishing(publishing, false);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Returns the users that systemWeb has marked as having calendar events;
		/// setUserHasCalendarEvents sets that mark.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser[] getUsersWithCalendarEvents()
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "getUsersWithCalendarEvents", new System.Object[] { });
			try
			{
				beginTransaction("getUsersWithCalendarEvents", false, false);
				try
				{
					return systemWeb.getUsersWithCalendarEvents();
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Forwards a batch of calendar events to their users within one transaction. An exception
		/// on one event stops the rest of the batch and propagates.
		/// </summary>
		public void issueCalendarEvents(CalendarManager.ClientCalendarEvent[] events)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "issueCalendarEvents", new System.Object[] { events });
			try
			{
				beginTransaction("issueCalendarEvents", true, false);
				try
				{
					for (System.Int32 i = 0; i < events.Length; i++)
					{
						CalendarManager.ClientCalendarEvent calendarEvent = events[i];
						System.Int32 eventType = 0;
						// Types 1, 2 and 3 pass through unchanged. Any other type keeps the
						// default 0; for example, type 7 is issued as 0.
						switch (calendarEvent.type)
						{
							case 1:
								eventType = 1;
								break;
							case 2:
								eventType = 2;
								break;
							case 3:
								eventType = 3;
								break;
						}
						CalendarEventClass.EventData eventData = new CalendarEventClass.EventData(calendarEvent.@event, eventType, calendarEvent.reminderIndex);
						systemWeb.issueCalendarEvent(calendarEvent.user, eventData);
					}
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Same removal that onTerminate performs for a session shell, but with an explicit owner.
		/// </summary>
		public void removeImpersonationContext(System.Object owner, ImpersonationContext context)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "removeImpersonationContext", new System.Object[] { owner, context });
			try
			{
				beginTransaction("removeImpersonationContext", true, false);
				try
				{
					systemWeb.removeImpersonationContext(owner, context);
					return;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// No transaction is opened. The mailbox manager does the work, and any failure is reported
		/// and swallowed.
		/// </summary>
		public void sendUserMessage(com.renvonix.messaging.Message message)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "sendUserMessage", new System.Object[] { message });
			try
			{
				try
				{
					mailboxManager.sendUserMessage(message);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					com.renvonix.utils.ApplicationContext.report(e, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Passes 0 as the second argument to systemWeb.setImpersonationContext along with the
		/// context and constraints.
		/// </summary>
		public void setImpersonationContext(System.Object owner, ImpersonationContext context, ImpersonationConstraints constraints)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "setImpersonationContext", new System.Object[] { owner, context, constraints });
			try
			{
				beginTransaction("setImpersonationContext", true, false);
				try
				{
					systemWeb.setImpersonationContext(owner, 0, context, constraints);
					return;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Records the flag that getUsersWithCalendarEvents later reads.
		/// </summary>
		public void setUserHasCalendarEvents(BoundUser user, System.Boolean hasCalendarEvents)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "setUserHasCalendarEvents", new System.Object[] { user, new java.lang.Boolean(hasCalendarEvents) });
			try
			{
				beginTransaction("setUserHasCalendarEvents", true, false);
				try
				{
					systemWeb.setUserHasCalendarEvents(user, hasCalendarEvents);
					return;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Plain accessor with no tracing or transaction.
		/// </summary>
		public com.renvonix.repository.server.RepositoryService getRepositoryService()
		{
			return this.repositoryService;
		}

		/// <summary>
		/// Registers an existing account for the local server. A non-zero result from the
		/// authenticator is returned as-is, skipping setup and audit. Only on 0 is the user set up
		/// and an add-user audit item recorded. Any exception, including one from setupUser, is
		/// rethrown through adminException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public System.Int32 addExistingUser(com.renvonix.utils.User adminUser, System.String adminPassword, com.renvonix.utils.User user, System.Int32 userType, System.String emailAddress, System.Boolean publish)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "addExistingUser", new System.Object[] { adminUser, adminPassword, user, new java.lang.Integer(userType), emailAddress, new java.lang.Boolean(publish) });
			try
			{
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				System.Int32 result = authenticator.addExistingUserAccount(adminUser, adminPassword, boundUser);
				if (result != 0)
				{
					return result;
				}
				setupUser(boundUser, userType, publish, false);
				com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_ADD_USER, boundUser, true);
				return result;
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				throw adminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Swaps the user's Puid from the old value to the new one inside a transaction, with no
		/// admin logon. Both strings are parsed before setUserPuid is called, so a parse failure
		/// leaves the stored Puid untouched. The int result of setUserPuid is returned.
		/// </summary>
		public System.Int32 changeUserPassport(com.renvonix.utils.User user, System.String oldPuidString, System.String newPuidString)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "changeUserPassport", new System.Object[] { user, oldPuidString, newPuidString });
			try
			{
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				beginTransaction("changeUserPassport", true, false);
				try
				{
					Puid oldPUID = new com.renvonix.admin.server.Puid(oldPuidString);
					Puid newPUID = new com.renvonix.admin.server.Puid(newPuidString);
					return setUserPuid(boundUser, null, oldPUID, newPUID);
				}
				catch (com.renvonix.admin.AdminException)
				{
					throw;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// No transaction is opened; the authenticator's status code is returned directly.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public System.Int32 changeUserPassword(com.renvonix.utils.User user, System.String oldPassword, System.String newPassword)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "changeUserPassword", new System.Object[] { user, oldPassword, newPassword });
			try
			{
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				return authenticator.changeUserPassword(boundUser, oldPassword, newPassword);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Checks the administrator first, then builds a new account record stamped with the
		/// current time and creates it with the publish and serverRepository flags. It returns 0
		/// whenever createUserAccount returns normally. Exceptions are not converted here.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public System.Int32 createAndAddUser(com.renvonix.utils.User adminUser, System.String adminPassword, com.renvonix.utils.User user, System.String userPassword, System.Int32 type, System.String emailAddress, System.Boolean publish, System.Boolean serverRepository)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "createAndAddUser", new System.Object[] { adminUser, adminPassword, user, userPassword, new java.lang.Integer(type), emailAddress, new java.lang.Boolean(publish), new java.lang.Boolean(serverRepository) });
			try
			{
				authenticator.logonAdministrator(adminUser, adminPassword);
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				UserAccount account = new com.renvonix.os.UserAccount(user.getUserName(), userPassword, new java.util.Date(), 1, 2, "", "", "", new java.util.Date(), new java.util.Date(), null, 0, 0, 0, 0, 0, false);
				createUserAccount(account, false, publish, serverRepository);
				return 0;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Opens the transaction before the administrator logon, so the logon and the repository
		/// creation share it. Any failure is wrapped by adminException after endTransaction runs.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void createServerRepository(com.renvonix.utils.User adminUser, System.String adminPassword, com.renvonix.utils.User owner, System.Boolean publishToAll)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "createServerRepository", new System.Object[] { adminUser, adminPassword, owner, new java.lang.Boolean(publishToAll) });
			try
			{
				beginTransaction("createServerRepository", true, false);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
					BoundUser boundOwner = new com.renvonix.admin.BoundUser(owner, localServerAlias);
					// Calls the BoundUser overload of createServerRepository, bound to the local
					// server alias.
					createServerRepository(boundOwner);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					throw adminException(e);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Mirrors createServerRepository: transaction, administrator logon, then the BoundUser
		/// overload, with failures wrapped by adminException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void deleteServerRepository(com.renvonix.utils.User adminUser, System.String adminPassword, com.renvonix.utils.User owner)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "deleteServerRepository", new System.Object[] { adminUser, adminPassword, owner });
			try
			{
				beginTransaction("deleteServerRepository", true, false);
				try
				{
					authenticator.logonAdministrator(adminUser, adminPassword);
					BoundUser boundOwner = new com.renvonix.admin.BoundUser(owner, localServerAlias);
					deleteServerRepository(boundOwner);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					throw adminException(e);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// The authenticator is updated first. systemWeb is updated, in its own transaction, only
		/// when that returns 0, so a refused change never reaches systemWeb. The authenticator's
		/// result is returned in both cases, and exceptions go through adminException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public System.Int32 enableUser(com.renvonix.utils.User adminUser, System.String adminPassword, com.renvonix.utils.User user, System.Boolean enable)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "enableUser", new System.Object[] { adminUser, adminPassword, user, new java.lang.Boolean(enable) });
			try
			{
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				authenticator.logonAdministrator(adminUser, adminPassword);
				System.Int32 result = authenticator.enableUser(boundUser, enable);
				if (result == 0)
				{
					beginTransaction("enableUser", false, false);
					try
					{
						systemWeb.enableUser(boundUser, enable);
					}
					finally
					{
						endTransaction();
					}
				}
				return result;
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				throw adminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Copies the local users sequence into an array. The array is sized from size() before
		/// enumerating, and an empty sequence gives an empty array.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.utils.User[] getAllUsers()
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "getAllUsers", new System.Object[] { });
			try
			{
				com.fenvovio.jgl.Sequence users = getAllLocalUsers();
				System.Int32 size = users.size();
				com.renvonix.utils.User[] arrayUsers = new com.renvonix.utils.User[size];
				java.util.Enumeration e = users.elements();
				for (System.Int32 i = 0; i < arrayUsers.Length; i++)
				{
					arrayUsers[i] = (com.renvonix.utils.User)e.nextElement();
				}
				return arrayUsers;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Reads the enabled state from systemWeb, not from the authenticator that enableUser
		/// updates first.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public System.Boolean isUserEnabled(com.renvonix.utils.User user)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "isUserEnabled", new System.Object[] { user });
			try
			{
				BoundUser boundUser = new com.renvonix.admin.BoundUser(user, localServerAlias);
				beginTransaction("isUserEnabled", false, false);
				try
				{
					return systemWeb.isUserEnabled(boundUser);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Entry point for the web service; logon goes through the Puid-checking path.
		/// </summary>
		public System.Int32 logonUserForWebService(com.renvonix.utils.User user, System.String password)
		{
			System.Object trace = com.renvonix.utils.Tracer.push(this, "logonUserForWebService", new System.Object[] { user, password });
			try
			{
				return logonUserWithPuidCheck(user, password);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}

		/// <summary>
		/// Delegates directly, without tracing or a transaction. The other admin methods here call
		/// the same authenticator method before acting.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void logonAdministrator(com.renvonix.utils.User adminUser, System.String adminPassword)
		{
			authenticator.logonAdministrator(adminUser, adminPassword);
		}
	}
}
