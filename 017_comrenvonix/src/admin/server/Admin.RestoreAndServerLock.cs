/*
 * Rebuilds and maintains the server's in-memory user model (systemWeb) from the persisted data in
 * systemInfoManager and the authenticator. At startup, restoreUsers adds users and their
 * relationships. restoreTeams and restoreServerRepositories then enumerate users from systemWeb,
 * so they only find users already added there. Account changes are applied in transactions:
 * setupUser creates a user, updateAccountInternal syncs one from an account, userToRenvonixAccount
 * reads one back, and setUserPuid moves a puid between users. Every method brackets its body with
 * Tracer.push and Tracer.pop, and a nested monitor reports whether the Admin's serverLock is set.
 */
using System;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.server;
using com.renvonix.utils;
using com.renvonix.security;
using com.fenvovio.jgl;
using com.renvonix.os;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.renvonix.admin.server
{
	/// <summary>
	/// Encapsulates the Admin functionality of a Renvonix server.  In particular, tracks the 
	/// state of each server entity under Admin moderation (i.e. user accounts, groups, repositories).
	/// </summary>
	public sealed partial class Admin : ServiceAdapter, IAdmin, IServerAdmin, IUserAdmin, IOrbEventSubscriber, IServerSecurityHandler, IRepositoryRenameHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback, RepositoryServiceShell.RepositoryServiceShell_ICallback, MailboxManager.MailboxManager_ICallback, CalendarManager.CalendarManager_ICallback, BackupManager.BackupManager_ICallback, UserAdminWebService.UserAdminWebService_ICallback
	{
		/// <summary>
		/// Only enqueues an item on repositoryLoadQueue carrying this Admin, the owner and the
		/// identifier; no repository is closed inside this call itself.
		/// </summary>
		private void  queueRepositoryUnload(BoundUser owner, RepositoryIdentifier identifier)
		{
			Admin _this = this;
			// Each method pushes a trace context with its name and arguments and pops it in
			// finally, so the trace stack stays balanced even when the body throws.
			object __context__ = Tracer.push(_this, "queueRepositoryUnload", new object[]{owner, identifier});
			try
			{
				repositoryLoadQueue.queue(new RepositoryLoader(this, owner, identifier));
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <summary> Resets a user's profile to the application defaults.
		/// This operation does not update the Authenticator cached user properties
		/// of the user.
		/// </summary>
		/// <param name="user">the user whose profile is reset</param>
		/// <exception cref="AdminException"> if all or part of the operation fails.
		/// </exception>
		[JavaThrownExceptions("2;com/renvonix/utils/UserNotFoundException;com/renvonix/admin/AdminException;")]
		public void  resetUserProfileInternal(User user)
		{
			Admin _this = this;
			object __context__ = Tracer.push(_this, "resetUserProfileInternal", new object[]{user});
			try
			{
				// DateTime ticks are 100 ns units, so dividing by 10000 gives milliseconds; only
				// stop - start is used, so the fixed offset cancels, e.g. ticks 2,500,000 apart
				// give 250 ms.
				long start = (System.DateTime.Now.Ticks - 621355968000000000) / 10000;
				BoundUser boundUser = new BoundUser(user.getUserName());
				// Published-to-all and forwarding options are read from systemWeb and fed into the
				// new default profile, so these two settings survive the reset while everything
				// else returns to defaults.
				bool isUserPublishedToAll = systemWeb.isUserPublishedToAll(boundUser);
				int forwardingOptions = systemWeb.getUserForwardingOptions(boundUser);
				Profile profile = systemInfoManager.newUserProfile(isUserPublishedToAll, forwardingOptions);
				
				systemInfoManager.setUserProfile(boundUser, profile);
				
				long stop = (System.DateTime.Now.Ticks - 621355968000000000) / 10000;
				// Success is audited with the elapsed milliseconds measured around building and
				// storing the profile.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_RESET_USER_PROFILE, user, stop - start, true);
			}
			catch (AdminException e)
			{
				AdminException ade = e;
				// Only AdminException is audited as a failure, with its message; any other
				// exception leaves without an audit entry, and both kinds propagate to the caller.
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_RESET_USER_PROFILE, user, false, ade.getMessage());
				throw;
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>
		/// Restores server-side teams based upon the user information on the server.  This method is only called
		/// on server startup, but it assumes nothing about the current contents of the server.
		/// </COMMENT>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  restoreTeams()
		{
			Admin _this2 = this;
			object __context__ = Tracer.push(_this2, "restoreTeams", new object[0]);
			try
			{
				// Every element is cast to BoundUser; an element of another type throws, and the
				// per-user catch below reports it and moves on.
				System.Object[] bigBucket = systemWeb.getObjectComponents(0, 0);
				for (int i = 0; i < bigBucket.Length; i++)
				{
					// Errors are isolated per user and per team: one bad team or user is reported
					// and the loop continues with the next.
					try
					{
						BoundUser user = (BoundUser) bigBucket[i];
						// Read the user teams
						TeamThumbnail[] teams = systemInfoManager.getUserOwnedTeams(user);
						for (int j = 0; j < teams.Length; j++)
						{
							try
							{
								TeamThumbnail thumbnail = teams[j];
								Team3 team = systemInfoManager.getTeam(user, thumbnail);
								TeamSystemInfo teamSys = systemInfoManager.getTeamSystemInfo(user, thumbnail);
								// The first pass only registers team, team info and system info in
								// systemWeb; publishing is left for the second pass.
								systemWeb.addTeam(user, thumbnail, team, teamSys);
							}
							catch (System.Exception thrown)
							{
								java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.report(_exception, false, false);
							}
						}
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.report(_exception, false, false);
					}
				}
				// Sits between the two passes, so it runs after every team that loaded has been
				// added and before any publishing is applied.
				BusyBodyManager.consume(null);
				// Now set all the team publishing
				for (int i = 0; i < bigBucket.Length; i++)
				{
					try
					{
						BoundUser user = (BoundUser) bigBucket[i];
						// Read the user teams
						TeamThumbnail[] teams = systemInfoManager.getUserOwnedTeams(user);
						for (int j = 0; j < teams.Length; j++)
						{
							try
							{
								TeamThumbnail thumbnail = teams[j];
								Publishing3 publishing = systemInfoManager.getTeamPublishing(user, thumbnail);
								// systemWeb may return an adjusted publishing; it is written back
								// to systemInfoManager only when non-null, otherwise the stored
								// value is left as is.
								publishing = systemWeb.setTeamPublishing(thumbnail, publishing, user);
								if (publishing != null)
								{
									systemInfoManager.setTeamPublishing(user, thumbnail, publishing);
								}
							}
							catch (System.Exception thrown)
							{
								java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.report(_exception, false, false);
							}
						}
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.report(_exception, false, false);
					}
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>
		/// Restores the server repositories by iterating over the user repository lists (systemInfoManager is 
		/// assumed to have all the relevant info) and queueing restoral requests.
		/// </COMMENT>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  restoreServerRepositories()
		{
			Admin _this3 = this;
			object __context__ = Tracer.push(_this3, "restoreServerRepositories", new object[0]);
			try
			{
				System.Object[] bigBucket = systemWeb.getObjectComponents(0, 0);
				for (int i = 0; i < bigBucket.Length; i++)
				{
					try
					{
						BoundUser user = (BoundUser) bigBucket[i];
						// Read the user repositories
						RepositoryIdentifier[] server_repoids = systemInfoManager.getUserOwnedRepositories(user);
						for (int j = 0; j < server_repoids.Length; j++)
						{
							try
							{
								RepositoryIdentifier identifier = server_repoids[j];
								BoundUser o = user;
								// restoreRepository returns the repository's base directory, which
								// is what the load request needs.
								java.io.File fileBase = systemInfoManager.restoreRepository(o, identifier);
								
								ApplicationContext.debug("Restoring server repository " + identifier.name + ", owner = " + o.toShortestString());
								
								// Repositories are not opened here; each one is queued for
								// loading, so this method returns before the loads complete.
								queueRepositoryLoad(o, identifier, fileBase, false);
							}
							catch (System.Exception thrown)
							{
								// A failure on one repository is reported and the rest of the
								// owner's repositories still get queued.
								java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.report(_exception, false, false);
							}
						}
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable _exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.report(_exception, false, false);
					}
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>Incrementally restores a user.  Assumes no knowledge of existing server components.</COMMENT>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  restoreUser(BoundUser user)
		{
			Admin _this4 = this;
			object __context__ = Tracer.push(_this4, "restoreUser", new object[]{user});
			try
			{
				// Unlike restoreUsers, this path restores the user in systemInfoManager first and
				// takes the puid and enabled flag from the authenticator rather than using
				// Puid.NULL_PUID.
				systemInfoManager.restoreUser(user);
				
				bool isUserPublishedToAll = systemInfoManager.getUserPublishedToAll(user);
				int fwdFlags = systemInfoManager.getUserForwardingOptions(user);
				com.renvonix.utils.Guid userPrincipalID = systemInfoManager.getUserPrincipalID(user);
				Puid puid = authenticator.getUserPuid(user);
				bool userEnabled = authenticator.isUserEnabled(user);
				// hasEvents is true when the user's calendar holds at least one event.
				bool hasEvents = systemInfoManager.getCalendar(user).getEvents().isEmpty() == false;
				systemWeb.addUser(user, userPrincipalID, puid, userEnabled, isUserPublishedToAll, fwdFlags, hasEvents);

				// Restore relationships
				HashSet contactSet = systemInfoManager.getUserContactSet(user);
				
				java.util.Enumeration contact_enum = contactSet.elements();
				while (contact_enum.hasMoreElements())
				{
					BoundUser contact = (BoundUser) contact_enum.nextElement();
					// Each relationship is set on its own; a failing contact is only logged
					// through advise and the rest are still applied.
					try
					{
						systemWeb.setContact(user, contact);
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}
				
				HashSet blockSet = systemInfoManager.getUserBlockedUserSet(user);
				java.util.Enumeration block_enum = blockSet.elements();
				while (block_enum.hasMoreElements())
				{
					BoundUser blocked = (BoundUser) block_enum.nextElement();
					try
					{
						systemWeb.setBlockedUser(user, blocked);
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}
				
				HashSet addedToSet = systemInfoManager.getUserAddedToContactSet(user);
				java.util.Enumeration addedTo_enum = addedToSet.elements();
				while (addedTo_enum.hasMoreElements())
				{
					BoundUser addedTo = (BoundUser) addedTo_enum.nextElement();
					try
					{
						systemWeb.setAddedToContacts(user, addedTo);
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>
		/// Restores the user-list from the server for the instance of SystemWeb, together with
		/// each user's contacts, blocked users and added-to-contacts lists.
		/// </COMMENT>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  restoreUsers()
		{
			Admin _this5 = this;
			object __context__ = Tracer.push(_this5, "restoreUsers", new object[0]);
			try
			{
				// The authenticator's user list drives the restore, and every BoundUser is bound
				// to localServerAlias.
				BasicUserInfo[] users = authenticator.getRenvonixUsersBasicInfo();
				ApplicationContext.advise("Server is loading data for " + users.Length + " users");
				for (int i = 0; i < users.Length; i++)
				{
					// Pass one adds every user before any relationship is set, so when pass two
					// links user A to contact B, both local users already exist in systemWeb if
					// they loaded.
					try
					{
						BasicUserInfo info = users[i];
						BoundUser user = new BoundUser(info.userName, localServerAlias);
						com.renvonix.utils.Guid userPrincipalID = systemInfoManager.getUserPrincipalID(user);
						bool isUserPublishedToAll = systemInfoManager.getUserPublishedToAll(user);
						int fwdFlags = systemInfoManager.getUserForwardingOptions(user);
						bool hasEvents = systemInfoManager.getCalendar(user).getEvents().isEmpty() == false;
						// Users are added with Puid.NULL_PUID and the enabled flag from the basic
						// info; a failure on one user is logged and the loop continues.
						systemWeb.addUser(user, userPrincipalID, Puid.NULL_PUID, info.isEnabled, isUserPublishedToAll, fwdFlags, hasEvents);
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}

				// Pass two sets contact and blocked lists; per-entry failures are logged and
				// skipped, and a failure reading a user's sets skips only that user.
				for (int i = 0; i < users.Length; i++)
				{
					try
					{
						BasicUserInfo info = users[i];
						BoundUser r_user = new BoundUser(info.userName, localServerAlias);
						// Read the Contacs list
						HashSet contactSet = systemInfoManager.getUserContactSet(r_user);
						java.util.Enumeration e = contactSet.elements();
						while (e.hasMoreElements())
						{
							BoundUser contact = (BoundUser) e.nextElement();
							try
							{
								systemWeb.setContact(r_user, contact);
							}
							catch (System.Exception thrown)
							{
								java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.advise("WARNING: " + ex.getMessage());
							}
						}

						// Read the Blocked List
						HashSet blockSet = systemInfoManager.getUserBlockedUserSet(r_user);
						java.util.Enumeration e1 = blockSet.elements();
						while (e1.hasMoreElements())
						{
							BoundUser blocked = (BoundUser) e1.nextElement();
							try
							{
								systemWeb.setBlockedUser(r_user, blocked);
							}
							catch (System.Exception thrown)
							{
								java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.advise(ex.getMessage());
							}
						}
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}

				// Pass three sets added-to-contacts, only after every user's contact and blocked
				// lists have been processed in pass two.
				for (int i = 0; i < users.Length; i++)
				{
					try
					{
						// Read last, after the contact and blocked lists
						BasicUserInfo info = users[i];
						BoundUser r_user = new BoundUser(info.userName, localServerAlias);

						HashSet addedToSet = systemInfoManager.getUserAddedToContactSet(r_user);
						java.util.Enumeration e = addedToSet.elements();
						while (e.hasMoreElements())
						{
							BoundUser addedTo = (BoundUser) e.nextElement();
							try
							{
								systemWeb.setAddedToContacts(r_user, addedTo);
							}
							catch (System.Exception thrown)
							{
								java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
								ApplicationContext.advise(ex.getMessage());
							}
						}
					}
					catch (System.Exception thrown)
					{
						java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
						ApplicationContext.advise(e.getMessage());
					}
				}
				
				// Since we have all the users (and publishing data) we should be about ready to start serving requests.
				systemInfoManager.noteAllUsersLoaded();
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private void  setupUser(BoundUser user, int userType, bool isPublishedToAll, bool hasServerRepository)
		{
			// _this and _this2 both refer to this Admin.
			Admin _this = this;
			Admin _this2 = this;
			object __context__ = Tracer.push(_this2, "setupUser", new object[]{user, new java.lang.Integer(userType), new java.lang.Boolean(isPublishedToAll), new java.lang.Boolean(hasServerRepository)});
			try
			{
				// All work runs inside a transaction that is ended in finally whether setup
				// succeeds or throws.
				_this.beginTransaction("setupUser", true, false);
				try
				{
					// Setup runs only for a user not yet in systemWeb; calling it for an existing
					// user does nothing.
					if (systemWeb.doesUserExist(user) == false)
					{
						com.renvonix.utils.Guid principalID;
						// The principal ID returned by addUser seeds the Publishing3 of both the
						// default team and the optional server repository.
						principalID = systemInfoManager.addUser(user);
						systemInfoManager.setUserPublishedToAll(user, isPublishedToAll);
						Puid puid;
						puid = authenticator.getUserPuid(user);
						// The default team name is built from the user and DEFAULT_TEAM_NAME and
						// is used for both the thumbnail and the Team3.
						System.String teamName = ComponentNames.buildTeamName(user, Admin.DEFAULT_TEAM_NAME);
						TeamThumbnail teamThumbnail;
						teamThumbnail = new TeamThumbnail(teamName);
						Team3 team;
						team = new Team3(teamName, user);
						TeamSystemInfo teamSysInfo;
						teamSysInfo = new TeamSystemInfo();
						Publishing3 teamPub;
						teamPub = new Publishing3(principalID);
						systemInfoManager.addTeam(user, teamThumbnail, team, teamSysInfo, teamPub);
						
						if (hasServerRepository)
						{
							com.renvonix.utils.Guid repoId;
							// A fresh Guid identifies the new server repository; systemInfoManager
							// creates it and returns its directory, which is then queued for
							// loading.
							repoId = OSAdapter.getSingleton().createNewGuid();
							RepositoryIdentifier identifier;
							identifier = new RepositoryIdentifier(repoId, _this.getDefaultServerRepositoryName(user));
							Publishing3 publishing;
							publishing = new Publishing3(principalID);
							java.io.File repoDir;
							repoDir = systemInfoManager.addRepository(user, identifier, publishing);
							_this.queueRepositoryLoad(user, identifier, repoDir, false);
						}
						// systemWeb is updated last, after the persistent records exist; the new
						// user is enabled, with forwarding flags 0 and no calendar events.
						systemWeb.addUser(user, principalID, puid, true, isPublishedToAll, 0, false);
						systemWeb.addTeam(user, teamThumbnail, team, teamSysInfo);
					}
				}
				catch (System.Exception thrown)
				{
					// Any failure, checked or not, is rethrown as an AdminException wrapping the
					// original.
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
					throw new AdminException(e);
				}
				finally
				{
					_this.endTransaction();
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <summary> change the puid for a user</summary>
		/// <param name="user">the user whose puid we wish to change</param>
		/// <param name="password">if non-null, the users password, required to set the puid</param>
		/// <param name="oldPuid">check the user's puid against this, make sure it is correct before setting the puid.
		/// pass a null puid to bypass this check</param>
		/// <param name="newPuid">the puid to set the user to</param>
		/// <returns> a result (one of the RESULT_ constants defined in IAdmin
		/// </returns>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private int setUserPuid(BoundUser user, System.String password, Puid oldPuid, Puid newPuid)
		{
			Admin _this = this;
			Admin _this2 = this;
			object __context__ = Tracer.push(_this2, "setUserPuid", new object[]{user, password, oldPuid, newPuid});
			try
			{
				// result 0 means success throughout; the first non-zero result from the logon
				// check is returned at once.
				int result = 0;
				if (password != null)
				{
					result = _this.logonUserWithPuidCheck(user, password);
					if (result != 0)
					{
						return result;
					}
				}
							
				// The old-puid check runs only when oldPuid is not the null puid, and it passes
				// when systemWeb has no current puid for the user.
				if (!oldPuid.isNullPuid())
				{
					Puid currentPuid = systemWeb.getPuidForUser(user, true);
					if ((currentPuid != null) && (!currentPuid.Equals(oldPuid)))
					{
						return 1326;
					}
				}
				
				// For example, if user U asks for puid P already held by V, V's puid is cleared in
				// both the authenticator and systemWeb before P is set on U.
				if (newPuid.isNullPuid() == false)
				{
					// pull in the user (if not already present) to remove the puid from any existing user
					BoundUser currentUser;
					currentUser = systemWeb.getUserForPuid(newPuid, true);
					if (currentUser != null)
					{
						authenticator.setUserPuid(currentUser, Puid.NULL_PUID);
						systemWeb.setUserPuid(currentUser, Puid.NULL_PUID);
					}
				}

				// systemWeb is updated only when the authenticator accepts the new puid; a
				// non-zero result leaves systemWeb unchanged for this user and is returned as is.
				result = authenticator.setUserPuid(user, newPuid);
				if (result == 0)
				{
					systemWeb.setUserPuid(user, newPuid);
				}
				
				return result;
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>Syncs Admin's repository and user lists with the orb.</COMMENT>
		private void  syncWithOrb()
		{
			Admin _this = this;
			Admin _this2 = this;
			object __context__ = Tracer.push(_this2, "syncWithOrb", new object[0]);
			try
			{
				// Feeds every service currently registered with the Orb through onAddService, with
				// its peer endpoint and marker, so services present before subscription are also
				// seen.
				Sequence components = Orb.getSingleton().getAllServices();
				java.util.Enumeration service_enum = components.elements();
				while (service_enum.hasMoreElements())
				{
					IServiceAdapter service = (IServiceAdapter) service_enum.nextElement();
					_this.onAddService(Orb.getSingleton().getPeerEndPointOfObject(service), service.getMarker(), service);
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>Closes the given server repository through the repository service.</COMMENT>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void  unloadRepository(BoundUser owner, RepositoryIdentifier identifier)
		{
			Admin _this = this;
			object __context__ = Tracer.push(_this, "unloadRepository", new object[]{owner, identifier});
			try
			{
				// The owner appears only in this debug message; the repository is closed by
				// identifier alone.
				ApplicationContext.debug("unloadRepository: unloading user " + owner.getUserName() + "'s " + identifier.name + " server repository");
				
				// Without a repository service the call fails with an AdminException instead of
				// closing anything.
				if (repositoryService == null)
				{
					throw new AdminException("Repository service unavailable", false);
				}
				
				repositoryService.closeRepository(identifier);
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>Syncs the server state of a user with the given account.</COMMENT>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private void  updateAccountInternal(RenvonixAccount account)
		{
			Admin _this2 = this;
			Admin _this = this;
			object __context__ = Tracer.push(_this, "updateAccountInternal", new object[]{account});
			try
			{
				// The whole sync runs in one transaction, ended in finally; any failure is
				// converted through adminException and rethrown.
				_this2.beginTransaction("updateAccount", true, false);
				try
				{
					UserAccount ua = account.toUserAccount();
					// The authenticator's account is updated first, so later reads such as
					// isUserEnabled and the final password check see the new values.
					authenticator.updateAccount(ua);
					
					BoundUser user = new BoundUser(account.getUserName());
					bool isRenvonixUser = account.getRenvonixUser();
					// Read before setRenvonixUser so the code can tell whether this call turns a
					// user on or off.
					bool wasSetup = systemWeb.doesUserExist(user);
					
					authenticator.setRenvonixUser(user, isRenvonixUser);
					// A Renvonix user not yet in systemWeb is restored; for every Renvonix user,
					// enablement, server repository and administrator flag are then synced.
					if (isRenvonixUser)
					{
						if (wasSetup == false)
						{
							// A user who is newly made a Renvonix user is restored fully, including
							// their relationships, before the enablement sync.
							_this2.restoreUser(user);
						}
						
						// Sync up cached enablement
						bool isEnabled = systemWeb.isUserEnabled(user);
						bool authEnabled = authenticator.isUserEnabled(user);
						if (isEnabled != authEnabled)
						{
							// The systemWeb cache is brought in line with the authenticator's
							// enablement, never the reverse.
							systemWeb.enableUser(user, authEnabled);
						}
						
						// Server repository option: It should always be reflected on the server, and
						// sometimes copied down to the client account (e.g. account.create, account.modify)
						// In this case we are syncing up the client modification instructions.
						bool hasServerRepository = systemWeb.getUserRepositories(user, true).Length == 0?false : true;
						bool accountHasServerRepository = account.getServerRepository();
						if (hasServerRepository == false && accountHasServerRepository != false)
						{
							_this2.createServerRepository(user);
						}
						else if (hasServerRepository == true && accountHasServerRepository == false)
						{
							_this2.deleteServerRepository(user);
						}
						
						bool isAdmin = authenticator.isUserAdministrator(user);
						bool accountIsAdmin = account.getAdministrator();
						if (isAdmin != accountIsAdmin)
						{
							// The account's administrator flag is pushed into the authenticator
							// only when it differs.
							authenticator.setUserAdministrator(user, accountIsAdmin);
						}
					}
					else if (wasSetup)
					{
						// See comments for hasServerRepository above
						bool hasServerRepository = systemWeb.getUserRepositories(user, true).Length == 0?false : true;
						// A user who stops being a Renvonix user loses any server repository
						// before being removed from systemWeb; if they were never set up, nothing
						// is removed.
						if (hasServerRepository)
						{
							_this2.deleteServerRepository(user);
						}
						systemWeb.removeUser(user);
					}
					
					// Privileges and properties are written whether or not the user is a Renvonix
					// user.
					systemInfoManager.setUserPrivileges(user, account.getUserPrivileges());
					systemInfoManager.setUserProperties(user, account.getUserProperties());
					
					// The account is re-read from the authenticator to confirm the
					// cannot-change-password restriction took effect; a mismatch throws
					// AdminRestrictionException, which the catch below passes through
					// adminException.
					UserAccount check = authenticator.getUserAccount(user);
					if (account.getCannotChangePassword() != check.cannotChangePassword())
					{
						throw new AdminRestrictionException("Could not restrict '" + user + "' from changing passwords.", false);
					}
				}
				catch (System.Exception thrown)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
					throw _this2.adminException(e);
				}
				finally
				{
					_this2.endTransaction();
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		/// <COMMENT>
		/// Converts an operating system UserAccount and determines whether or not the user has
		/// been set up on the server.
		/// 
		/// If the user has been set up, then additional fields are set in the resulting
		/// RenvonixAccount (e.g. serverRepository is 'true' if user has repositories known
		/// to the server.).
		/// </COMMENT>
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private RenvonixAccount userToRenvonixAccount(UserAccount userAccount)
		{
			Admin _this = this;
			Admin _this2 = this;
			object __context__ = Tracer.push(_this2, "userToRenvonixAccount", new object[]{userAccount});
			try
			{
				// Runs in a transaction ended in finally, with different flags from the update
				// methods.
				_this.beginTransaction("userToRenvonixAccount", false, false);
				try
				{
					BoundUser user = new BoundUser(userAccount.userName);
					// The administrator flag is read for every user, Renvonix or not.
					bool isAdministrator = authenticator.isUserAdministrator(user);
					
					bool isRenvonixUser = false;
					bool isPublishedToAll = false;
					bool hasServerRepository = false;
					UserProperties properties = null;
					long userPrivileges = 0;
					
					// Non-Renvonix users get default values: not published, no repository,
					// privileges 0 and null properties.
					if (authenticator.isRenvonixUser(user))
					{
						isRenvonixUser = true;
						// hasServerRepository is true when systemWeb lists at least one repository
						// for the user.
						hasServerRepository = systemWeb.getUserRepositories(user, true).Length == 0?false : true;
						systemInfoManager.getUserProfile(user);
						isPublishedToAll = systemWeb.isUserPublishedToAll(user);
						properties = systemInfoManager.getUserProperties(user);
						userPrivileges = systemInfoManager.getUserPrivileges(user);
					}
					
					// The account is always bound to localServerAlias and carries the defaults
					// above for non-Renvonix users.
					return new RenvonixAccount(userAccount, isRenvonixUser, localServerAlias, hasServerRepository, isPublishedToAll, isAdministrator, userPrivileges, properties);
				}
				finally
				{
					_this.endTransaction();
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private void  verifyAdministrator()
		{
			Admin _this = this;
			object __context__ = Tracer.push(_this, "verifyAdministrator", new object[0]);
			try
			{
				// Checks the caller on the current security context, not a user passed in, and
				// throws AdminException unless that caller is an administrator.
				UserContext context = SecurityContext.getCurrentUserContext();
				if (authenticator.isUserAdministrator(context.getUser()) == false)
				{
					throw new AdminException("Only administrators may perform this function.", false);
				}
			}
			finally
			{
				Tracer.pop(__context__);
			}
		}
		
		[JavaInterfaces("1;com/renvonix/utils/IMonitorable;")]
		[JavaFlags(34)]
		[InnerAttribute()]
		private partial class ServerLockMonitor : IMonitorable
		{
			/// <summary>
			/// Back-reference to the Admin whose serverLock field is read on every query.
			/// </summary>
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private Admin owner;
			
			/// <summary>
			/// Stores the Admin that query reads from.
			/// </summary>
			[JavaFlags(2)]
			public ServerLockMonitor(Admin a):base()
			{
				owner = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
			}

			/// <summary>
			/// Reports under the same SERVER_LOCK_IDENTIFIER key that query uses for its data.
			/// </summary>
			public virtual System.String getIdentifier()
			{
				Admin.ServerLockMonitor _this = this;
				object __context__ = Tracer.push(_this, "getIdentifier", new object[0]);
				try
				{
					return Admin.SERVER_LOCK_IDENTIFIER;
				}
				finally
				{
					Tracer.pop(__context__);
				}
			}
			
			/// <summary>
			/// Empty body: the sequence number is not kept, so there is no state to initialize.
			/// </summary>
			public virtual void  initialize(long sequence)
			{
				Admin.ServerLockMonitor _this = this;
				object __context__ = Tracer.push(_this, "initialize", new object[]{new java.lang.Long(sequence)});
				try
				{
				}
				finally
				{
					Tracer.pop(__context__);
				}
			}
			
			/// <summary>
			/// Ignores both sequence numbers and always reports the current state.
			/// </summary>
			public virtual void  query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended)
			{
				Admin.ServerLockMonitor _this = this;
				object __context__ = Tracer.push(_this, "query", new object[]{update, new java.lang.Long(lastSequence), new java.lang.Long(newSequence), extended});
				try
				{
					// Publishes true while the owner's serverLock is set and false while it is
					// null.
					update.setData(Admin.SERVER_LOCK_IDENTIFIER, new java.lang.Boolean(owner.serverLock != null));
				}
				finally
				{
					Tracer.pop(__context__);
				}
			}
			
			/// <summary>
			/// Empty body: there is no cached state, since query reads serverLock directly each
			/// time.
			/// </summary>
			public virtual void  update(long sequence)
			{
				Admin.ServerLockMonitor _this = this;
				object __context__ = Tracer.push(_this, "update", new object[]{new java.lang.Long(sequence)});
				try
				{
				}
				finally
				{
					Tracer.pop(__context__);
				}
			}
		}
	}
}
