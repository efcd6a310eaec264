/*
 * Implements the messaging, calendar, profile, contact, publishing, identity and server-query
 * entry points of Admin. Most methods hand their work to mailboxManager, calendarManager,
 * systemInfoManager, systemWeb or authenticator. Every method pushes a Tracer entry on entry and
 * pops it in a finally block. Every systemWeb call here sits between beginTransaction and an
 * endTransaction in a finally block. Several write paths first store data through
 * systemInfoManager and then mirror a derived value into systemWeb inside a transaction, so the
 * order of those calls matters.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp;
using com.ms.com;
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix;
using com.renvonix.repository;
namespace com.renvonix.admin.server
{
	public sealed partial class Admin : ServiceAdapter, IAdmin, IServerAdmin, IUserAdmin, IOrbEventSubscriber, IServerSecurityHandler, IRepositoryRenameHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback, RepositoryServiceShell.RepositoryServiceShell_ICallback, MailboxManager.MailboxManager_ICallback, CalendarManager.CalendarManager_ICallback, BackupManager.BackupManager_ICallback, UserAdminWebService.UserAdminWebService_ICallback
	{
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.messaging.Message[] readMessages(com.renvonix.admin.UserContext userContext, string mailboxName, long[] messageIDs)
		{
			// self is the receiver used later for adminException conversions; the same prologue
			// repeats in every method of this file.
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, mailboxName};
			// The token from Tracer.push must reach Tracer.pop in the finally block below, so the
			// trace is popped on a normal return and on an exception alike; the argument array
			// records userContext and mailboxName but not messageIDs.
			object tracer = com.renvonix.utils.Tracer.push(this, "readMessages", arguments);
			try
			{
				// Fully delegated to mailboxManager with no transaction; whatever it throws
				// propagates unchanged.
				return mailboxManager.readMessages(userContext, mailboxName, messageIDs);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <param name="identifier"> : com.renvonix.utils.Guid</param>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  removeCalendarEvent(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid identifier)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, identifier};
			object tracer = com.renvonix.utils.Tracer.push(this, "removeCalendarEvent", arguments);
			try
			{
				try
				{
					// Only UserNotFoundException is converted into an AdminException through
					// self.adminException; any other exception from the calendar manager passes
					// through as thrown.
					calendarManager.removeCalendarEvent(userContext, identifier);
				}
				catch (com.renvonix.utils.UserNotFoundException e)
				{
					throw self.adminException(e);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  renameMailbox(com.renvonix.admin.UserContext userContext, string oldMailboxName, string newMailboxName)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, oldMailboxName, newMailboxName};
			object tracer = com.renvonix.utils.Tracer.push(this, "renameMailbox", arguments);
			try
			{
				// The rename is delegated as is, with no transaction opened here.
				mailboxManager.renameMailbox(userContext, oldMailboxName, newMailboxName);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  saveUserProfile(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Profile userProfile)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, userProfile};
			object tracer = com.renvonix.utils.Tracer.push(this, "saveUserProfile", arguments);
			try
			{
				com.renvonix.admin.BoundUser user = userContext.getUser();
				// The profile is stored before the publish flag is read back out of it, so
				// systemInfoManager already holds the new profile when the flag is applied.
				systemInfoManager.setUserProfile(user, userProfile);
				System.Boolean publish = false;
				System.Object publishObject = userProfile.getValue(PUBLISH_USER_KEY);
				// Only a java.lang.Boolean value counts; a missing key or a value of any other
				// type, such as the string "true", leaves publish false.
				if (publishObject is java.lang.Boolean)
				{
					publish = ((java.lang.Boolean) publishObject).booleanValue();
				}
				systemInfoManager.setUserPublishedToAll(user, publish);
				// Forwarding options are read back from systemInfoManager after the publish flag
				// is stored, so systemWeb receives the values that systemInfoManager now holds.
				int forwardingOptions = systemInfoManager.getUserForwardingOptions(user);
				// Both systemWeb updates share one transaction, and endTransaction runs even if
				// the second update throws.
				beginTransaction("saveUserProfile", true, false);
				try
				{
					systemWeb.setUserPublishedToAll(user, publish);
					systemWeb.setUserForwardingOptions(user, forwardingOptions);
				}
				finally
				{
					endTransaction();
				}
			}
            finally
            {
                com.renvonix.utils.Tracer.pop(tracer);
            }
		}

		/// <param name="emailAddressFilter"> : Regular Expression</param>
		/// <returns> : Sequence.  Sequence of SearchUsersMatch</returns>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.fenvovio.jgl.Sequence  searchUsers(com.renvonix.admin.UserContext userContext, string fullNameFilter, string emailAddressFilter)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, fullNameFilter, emailAddressFilter};
			object tracer = com.renvonix.utils.Tracer.push(this, "searchUsers", arguments);
			try
			{
				System.Boolean isRenvonixAssistant = false;
				com.renvonix.admin.BoundUser[] users = null;
				// The user list and the caller's assistant status are read in a single
				// transaction; any failure here becomes an AdminException and no search is
				// attempted.
				beginTransaction("searchUsers", false, false);
				try
				{
					users = systemWeb.getAllUsers();
					com.renvonix.admin.server.IClientSessionSynchronous client = systemWeb.getClientSession(userContext.getUser(), false);
					isRenvonixAssistant = client.isRenvonixAssistant();
				}
				catch (System.Exception e)
				{
					throw self.adminException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				finally
				{
					endTransaction();
				}
				// The result collects SearchUsersMatch objects in user order.
				com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
				System.Text.RegularExpressions.Regex   reFullName = null;
				System.Text.RegularExpressions.Regex   reEmail = null;
				{
					// The scan runs at thread priority 1, and the finally block further down
					// restores the saved priority on every exit, including a throw from regex
					// construction.
					System.Int32 savedPriority = java.lang.Thread.currentThread().getPriority();
					java.lang.Thread.currentThread().setPriority(1);
					try
					{
						{
							if (fullNameFilter != null)
							{
								// The caller's pattern gets "+" appended, so its last element may
								// repeat: "ann" becomes "ann+", which matches "ann" and "annn",
								// ignoring case and anywhere in the text; an invalid pattern
								// throws and is wrapped by the outer catch.
								reFullName = new System.Text.RegularExpressions.Regex(fullNameFilter + "+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							}
							if (emailAddressFilter != null)
							{
								reEmail = new System.Text.RegularExpressions.Regex(emailAddressFilter + "+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							}
							// Each user is handled in its own try, so a failure for one user is
							// reported and the loop moves on to the next.
							for (System.Int32 i = 0; i < users.Length; i++)
							{
								try
								{
									com.renvonix.admin.BoundUser user = users[i];
									com.renvonix.admin.UserProperties props = systemInfoManager.getUserProperties(user);
									com.renvonix.admin.UserProperty propFullName = props.getProperty(com.renvonix.admin.UserPropertyDefinition.PROPERTY_FULL_NAME);
									com.renvonix.admin.UserProperty propEmail = props.getProperty(com.renvonix.admin.UserPropertyDefinition.PROPERTY_EMAIL);
									// A missing property leaves its value empty and its private
									// flag false.
									System.String strFullName = "";
									System.String strEmail = "";
									System.Boolean privateFullName = false;
									System.Boolean privateEmail = false;
									if (propFullName != null)
									{
										strFullName = propFullName.value;
										// Bit value 2 of the property attributes sets the private
										// flag; other bits are ignored.
										privateFullName = ((propFullName.attributes & 2) != 0) ? true : false;
									}
									if (propEmail != null)
									{
										strEmail = propEmail.value;
										privateEmail = ((propEmail.attributes & 2) != 0) ? true : false;
									}
									System.String strFullMatch = "";
									System.String strEmailMatch = "";
									System.Boolean bFullMatch = false;
									System.Boolean bEmailMatch = false;
									// Without a name filter, the name is kept only for an
									// assistant caller or a flagged name, but bFullMatch stays
									// false in this branch.
									if (reFullName == null)
									{
										strFullMatch = ((!isRenvonixAssistant && !privateFullName) ? "" : strFullName);
									}
									else
									{
										System.Text.RegularExpressions.Match   reMatchFullName = reFullName.Match(strFullName);
										// With a filter, the match is computed for every user but
										// counts only for an assistant caller or when bit 2 is
										// set.
										if (isRenvonixAssistant || privateFullName)
										{
											if (reMatchFullName.Success)
											{
												strFullMatch = strFullName;
												bFullMatch = true;
											}
										}
									}
									// Same rules as for the full name, applied to the email
									// property.
									if (reEmail == null)
									{
										strEmailMatch = ((!isRenvonixAssistant && !privateEmail) ? "" : strEmail);
									}
									else
									{
										System.Text.RegularExpressions.Match   reMatchEmail = reEmail.Match(strEmail);
										if (isRenvonixAssistant || privateEmail)
										{
											if (reMatchEmail.Success)
											{
												strEmailMatch = strEmail;
												bEmailMatch = true;
											}
										}
									}
									// A user is added only when at least one field both matched
									// and is non-empty; with both filters null, nothing is ever
									// added. Example: an assistant caller, name filter "jo", no
									// email filter and a user "John" with an email address gives a
									// match carrying both "John" and that email.
									if ((bFullMatch && strFullMatch.Length != 0) || (bEmailMatch && strEmailMatch.Length != 0))
									{
										result.add(new com.renvonix.admin.SearchUsersMatch(user, strFullMatch, strEmailMatch));
									}
								}
								catch (System.Exception e)
								{
									ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
								}
							}
							// Returning inside the try lets the finally block restore the thread
							// priority before the caller sees the result.
							return result;
						}
					}
					catch (System.Exception e)
					{
						// Catches failures outside the per-user loop, such as regex construction,
						// and turns them into an AdminException.
						throw self.adminException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
					finally
					{
						java.lang.Thread.currentThread().setPriority(savedPriority);
					}
				}
			}
            finally
            {
                com.renvonix.utils.Tracer.pop(tracer);
            }
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  sendRepositoryMessage(com.renvonix.messaging.Message automaticMessage)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{automaticMessage};
			object tracer = com.renvonix.utils.Tracer.push(this, "sendRepositoryMessage", arguments);
			try
			{
				// Sends through mailboxManager with no transaction; the two-argument overload ends
				// up here.
				mailboxManager.sendRepositoryMessage(automaticMessage);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  sendRepositoryMessage(com.renvonix.messaging.Message automaticMessage, com.fenvovio.jgl.Sequence principleIDs)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{automaticMessage, principleIDs};
			object tracer = com.renvonix.utils.Tracer.push(this, "sendRepositoryMessage", arguments);
			try
			{
				// Recipients are set in systemWeb inside a transaction that closes before the
				// message is sent.
				beginTransaction("sendRepositoryMessage", false, false);
				try
				{
					systemWeb.setMessageRecipients(automaticMessage, principleIDs);
				}
				finally
				{
					endTransaction();
				}
				// Calls the one-argument overload, which pushes its own trace entry inside this
				// one.
				sendRepositoryMessage(automaticMessage);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> message id</returns>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public long  sendUserMessage(com.renvonix.admin.UserContext userContext, com.renvonix.messaging.Message newMessage)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, newMessage};
			object tracer = com.renvonix.utils.Tracer.push(this, "sendUserMessage", arguments);
			try
			{
				return mailboxManager.sendUserMessage(newMessage);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		/// <throw>  PrincipalsNotFoundException </throw>
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public void  setContacts(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence contactUsers)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, contactUsers};
			object tracer = com.renvonix.utils.Tracer.push(this, "setContacts", arguments);
			try
			{
				com.renvonix.admin.BoundUser user = userContext.getUser();
				// A hash set collapses duplicate contacts; each element is cast to BoundUser, so
				// any other element type throws.
				com.fenvovio.jgl.HashSet   contacts = new com.fenvovio.jgl.HashSet();
				for (java.util.Enumeration rEnum = contactUsers.elements();rEnum.hasMoreElements();)
				{
					com.renvonix.admin.BoundUser boundUser = (com.renvonix.admin.BoundUser) rEnum.nextElement();
					// The calling user is skipped, so a user never appears in their own contact
					// set.
					if (!boundUser.Equals(user))
					{
						contacts.put(boundUser);
					}
				}
				//
				// Do all updating in one transaction so there isn't a window of
				//    data inconsistency.
				// 
				beginTransaction("setContacts", true, false);
				try
				{
					// systemWeb returns a map from each affected user to three hash sets; index 0
					// is stored as the contact set, 1 as the blocked set and 2 as the
					// added-to-contact set.
					com.fenvovio.jgl.Map changedContacts = systemWeb.setContacts(user, contacts);
					for (com.fenvovio.jgl.ForwardIterator changed = changedContacts.start();!changed.atEnd();changed.advance())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) changed.get();
						com.renvonix.admin.BoundUser boundUser = (com.renvonix.admin.BoundUser) pair.first;
						com.fenvovio.jgl.HashSet[] sets = (com.fenvovio.jgl.HashSet[]) pair.second;
						systemInfoManager.setUserContactSet(boundUser, sets[0]);
						systemInfoManager.setUserBlockedUserSet(boundUser, sets[1]);
						systemInfoManager.setUserAddedToContactSet(boundUser, sets[2]);
					}
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  setRepositoryPublishingPolicy(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, com.renvonix.admin.PublishingPolicy policy)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, repositoryIdentifier, policy};
			object tracer = com.renvonix.utils.Tracer.push(this, "setRepositoryPublishingPolicy", arguments);
			try
			{
				beginTransaction("setRepositoryPublishingPolicy", true, false);
				try
				{
					com.renvonix.admin.BoundUser user = userContext.getUser();
					// systemWeb computes the resulting Publishing3, and the same object is then
					// stored for the user in systemInfoManager inside the same transaction.
					com.renvonix.admin.server.Publishing3 publishing = systemWeb.setRepositoryPublishingPolicy(repositoryIdentifier, policy, user);
					systemInfoManager.setRepositoryPublishing(user, repositoryIdentifier, publishing);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  setTeamPublishingPolicy(com.renvonix.admin.UserContext userContext, string teamName, com.renvonix.admin.PublishingPolicy policy)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, teamName, policy};
			object tracer = com.renvonix.utils.Tracer.push(this, "setTeamPublishingPolicy", arguments);
			try
			{
				beginTransaction("setTeamPublishingPolicy", true, false);
				try
				{
					com.renvonix.admin.BoundUser user = userContext.getUser();
					// The team is identified only by name, through a new TeamThumbnail.
					com.renvonix.admin.TeamThumbnail team = new com.renvonix.admin.TeamThumbnail(teamName);
					// Same pattern as the repository policy: systemWeb computes the publishing and
					// systemInfoManager stores it under the same transaction.
					com.renvonix.admin.server.Publishing3 publishing = systemWeb.setTeamPublishingPolicy(team, policy, user);
					systemInfoManager.setTeamPublishing(user, team, publishing);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		public void  setUserProperties(com.renvonix.admin.UserContext userContext, com.renvonix.admin.UserProperties userProperties)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, userProperties};
			object tracer = com.renvonix.utils.Tracer.push(this, "setUserProperties", arguments);
			try
			{
				com.renvonix.admin.BoundUser user = userContext.getUser();
				// Properties are stored before the transaction opens; systemWeb is only told that
				// they changed and is never given the values.
				systemInfoManager.setUserProperties(user, userProperties);
				beginTransaction("setUserProperties", true, false);
				try
				{
					systemWeb.notifyUserPropertiesChange(user);
				}
				finally
				{
					endTransaction();
				}
			}
            finally
            {
                com.renvonix.utils.Tracer.pop(tracer);
            }
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  setUserExtendedStatus(com.renvonix.admin.UserContext userContext, System.Int32 status)
		{
			Admin self = this;
			// The int status is boxed as a java.lang.Integer only for the trace argument array.
			System.Object[] arguments = new System.Object[]{userContext, new java.lang.Integer(status)};
			object tracer = com.renvonix.utils.Tracer.push(this, "setUserExtendedStatus", arguments);
			try
			{
				beginTransaction("setUserExtendedStatus", true, false);
				try
				{
					systemWeb.setUserExtendedStatus(userContext.getUser(), status);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void  updateTeam(com.renvonix.admin.UserContext userContext, com.renvonix.admin.Team3 team)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, team};
			object tracer = com.renvonix.utils.Tracer.push(this, "updateTeam", arguments);
			try
			{
				beginTransaction("updateTeam", true, false);
				try
				{
					com.renvonix.admin.BoundUser user = userContext.getUser();
					com.renvonix.admin.TeamThumbnail thumbnail = new com.renvonix.admin.TeamThumbnail(team.Name);
					// The team's current info is looked up by name, and the IDs of its role names
					// are gathered before systemWeb.updateTeam runs.
					com.renvonix.admin.server.TeamSystemInfo oldInfo = systemInfoManager.getTeamSystemInfo(user, thumbnail);
					com.fenvovio.jgl.HashSet newRoleIDs = new com.fenvovio.jgl.HashSet();
					for (java.util.Enumeration role = oldInfo.getRoleNames().elements();role.hasMoreElements();)
					{
						newRoleIDs.add(oldInfo.getRoleID((System.String) role.nextElement()));
					}
					systemWeb.updateTeam(thumbnail, team, oldInfo);
					// systemInfoManager receives the new team, the old info and the gathered role
					// IDs, all in the same transaction as the systemWeb update.
					systemInfoManager.setTeam(user, thumbnail, team, oldInfo, newRoleIDs);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <summary> IAdmin Methods </summary>
		public System.Boolean verifyIdentity(string username, string password)
		{
			Admin self = this;
			// Only the username goes into the trace arguments; the password is left out.
			System.Object[] arguments = new System.Object[]{username};
			object tracer = com.renvonix.utils.Tracer.push(this, "verifyIdentity", arguments);
			try
			{
				com.renvonix.utils.User user = new com.renvonix.utils.User(null, username);
				// Identity holds only when logonUser returns ERROR_SUCCESS, and the auxiliary
				// check runs only after that succeeds; both must pass for a true result.
				System.Boolean result = (authenticator.logonUser(user, password) == com.renvonix.utils.ServerErrors.ERROR_SUCCESS) ? true : false;
				if (result && !checkAuxiliaryAuthentication(user, password))
				{
					result = false;
				}
				return result;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <throw>  PrincipalsNotFoundException </throw>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("2;com/renvonix/admin/PrincipalsNotFoundException;com/renvonix/admin/AdminException;")]
		public void  verifyPublishing(com.renvonix.admin.PublishingPolicy publishing)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{publishing};
			object tracer = com.renvonix.utils.Tracer.push(this, "verifyPublishing", arguments);
			try
			{
				beginTransaction("verifyPublishing", false, false);
				try
				{
					// Runs inside a transaction; any PrincipalsNotFoundException or AdminException
					// from systemWeb propagates to the caller.
					systemWeb.verifyPublishing(publishing);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <summary> IAdmin Methods </summary>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public object executeAuxiliaryFunction(com.renvonix.admin.UserContext userContext, com.renvonix.admin.IAdminAuxiliaryFunction function)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, function};
			object tracer = com.renvonix.utils.Tracer.push(this, "executeAuxiliaryFunction", arguments);
			try
			{
				// Without a configured provider, the call fails before the function is ever
				// executed.
				if (auxiliaryFunctionObjectProvider == null)
				{
					throw new AdminException("An Auxiliary Function Object Provider was not configured on the server", false);
				}
				try
				{
					return function.execute(auxiliaryFunctionObjectProvider);
				}
				catch (AdminException)
				{
					throw ;
				}
				catch (System.Exception e)
				{
					throw new AdminException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <param name="serverLockMessageOut"> : string to be displayed to user when server is locked out</param>
		/// <returns> true / false</returns>
		public System.Boolean getServerLocked(com.renvonix.net.Out serverLockMessageOut)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{serverLockMessageOut};
			object tracer = com.renvonix.utils.Tracer.push(this, "getServerLocked", arguments);
			try
			{
				// An empty lock string yields a null message but still counts as locked: "" gives
				// null and true, null gives null and false, and any other text gives that text and
				// true.
				System.String lockMessage = (serverLock == null || serverLock.Length == 0) ? null : serverLock;
				serverLockMessageOut.setArgument(lockMessage);
				return (serverLock == null) ? false : true;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> sequence of FederatedServerHost</returns>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.fenvovio.jgl.Sequence getFederationConfiguration()
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{};
			object tracer = com.renvonix.utils.Tracer.push(this, "getFederationConfiguration", arguments);
			try
			{
				throw new java.lang.RuntimeException("Admin.getFederationConfiguration: not implemented");
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		public System.String getHelpLocation()
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{};
			object tracer = com.renvonix.utils.Tracer.push(this, "getHelpLocation", arguments);
			try
			{
				// The singleton's return value is discarded before the registry key is opened.
				ApplicationContext.getSingleton();
				com.ms.wfc.app.RegistryKey rk = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
				// Concatenating with an empty string converts the registry value to text.
				return "" + rk.getValue("HelpURL");
			}
			catch (System.Exception)
			{
				// Any exception while opening the key or reading the value yields an empty string
				// instead of a failure.
				return "";
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <summary> Collaboration or IServerAdmin ...</summary>
		public com.renvonix.utils.Guid getPrincipalIDForUser(com.renvonix.admin.BoundUser user)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{user};
			object tracer = com.renvonix.utils.Tracer.push(this, "getPrincipalIDForUser", arguments);
			try
			{
				beginTransaction("getPrincipalIDForUser", false, false);
				try
				{
					// On success the transaction is ended by the finally block before the ID is
					// returned.
					return systemWeb.getPrincipalIDForUser(user, false);
				}
				catch (com.renvonix.utils.UserNotFoundException)
				{
				}
				catch (System.Exception e)
				{
					// Any other failure is reported, and the method still returns null.
					ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
				}
				finally
				{
					endTransaction();
				}
				return null;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> Repository or null if not available </returns>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.repository.IRepository getRepository(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext, identifier};
			object tracer = com.renvonix.utils.Tracer.push(this, "getRepository", arguments);
			try
			{
				beginTransaction("getRepository", false, false);
				try
				{
					// The repository is looked up by systemWeb for the given context inside a read
					// transaction.
					return systemWeb.getRepository(userContext, identifier);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> Sequence of principal ids (could include null = all users) </returns>
		/// <throw>  AdminException </throw>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.fenvovio.jgl.Sequence getRepositoryPublishedToPrincipals(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{identifier};
			object tracer = com.renvonix.utils.Tracer.push(this, "getRepositoryPublishedToPrincipals", arguments);
			try
			{
				beginTransaction("getRepositoryPublishedToPrincipals", false, false);
				try
				{
					com.renvonix.admin.server.Publishing3 publishing = systemWeb.getRepositoryPublishing(identifier);
					// A memberwise copy of the publishing's principal list is extended and
					// returned.
					com.fenvovio.jgl.Sequence principleIDs = (com.fenvovio.jgl.Sequence) publishing.getPrincipalIDs().MemberwiseClone();
					// The owner is appended once, only when there is an owner and it is not
					// already in the list.
					if (publishing.getOwnerID() != null && !principleIDs.contains(publishing.getOwnerID()))
					{
						principleIDs.add(publishing.getOwnerID());
					}
					if (publishing.IsPublishedToAll)
					{
						// NULL_GUID marks publication to all users. Example: principals [A], owner
						// B and published to all gives [A, B, NULL_GUID].
						principleIDs.add(com.renvonix.utils.Guid.NULL_GUID);
					}
					return principleIDs;
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> the Server's alias as specified in Control Panel</returns>
		/// <summary> IOrbEventSubscriber Methods </summary>
		public System.String getServerAlias()
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{};
			object tracer = com.renvonix.utils.Tracer.push(this, "getServerAlias", arguments);
			try
			{
				// Returns the stored localServerAlias field as is.
				return localServerAlias;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		public System.Int64 getServerTime()
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{};
			object tracer = com.renvonix.utils.Tracer.push(this, "getServerTime", arguments);
			try
			{
				// The current time is returned in the file-time form produced by
				// com.ms.wfc.app.Time.
				return new com.ms.wfc.app.Time().toFileTime();
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> SystemUser </returns>
		public com.renvonix.admin.BoundUser getSystemUser()
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{};
			object tracer = com.renvonix.utils.Tracer.push(this, "getSystemUser", arguments);
			try
			{
				// Hands back the authenticator's systemUser field directly.
				return authenticator.systemUser;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <returns> UserContextPrincipalData </returns>
		/// <summary> IUserAdmin Methods </summary>
		public UserContextPrincipalData getUserContextPrincipalData(UserContext userContext)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{userContext};
			object tracer = com.renvonix.utils.Tracer.push(this, "getUserContextPrincipalData", arguments);
			try
			{
				beginTransaction("getUserContextPrincipalData", false, false);
				try
				{
					// The principal data is read from systemWeb inside a read transaction.
					return systemWeb.getUserContextPrincipalData(userContext);
				}
				finally
				{
					endTransaction();
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

		/// <param name="adminUser">  : User</param>
		/// <param name="encryptedAdminPassword">  : String
		/// 
		/// Kill client handling</param>
		public System.Boolean killClient(IEncryptor sourceEncryptor, com.renvonix.utils.User adminUser, System.String encryptedAdminPassword, com.renvonix.net.PeerEndPoint clientPeerEndPoint)
		{
			Admin self = this;
			System.Object[] arguments = new System.Object[]{sourceEncryptor, adminUser, encryptedAdminPassword, clientPeerEndPoint};
			object tracer = com.renvonix.utils.Tracer.push(this, "killClient", arguments);
			try
			{
				// The admin password is decrypted with this server's encryptor, using the caller's
				// sourceEncryptor, before any logon attempt.
				System.String decryptedAdminPassword = encryptor.decrypt(sourceEncryptor, encryptedAdminPassword);
				try
				{
					// Any exception from the administrator logon makes the method return false,
					// with no peer closed and nothing audited.
					authenticator.logonAdministrator(adminUser, decryptedAdminPassword);
				}
				catch (System.Exception)
				{
					return false;
				}
				// The peer is closed only after the logon succeeds, and the audit entry is added
				// after the close.
				com.renvonix.net.Orb.getSingleton().closePeer(clientPeerEndPoint, true, 3);
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_KILL_CLIENT, true);
				return true;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(tracer);
			}
		}

	}
}
