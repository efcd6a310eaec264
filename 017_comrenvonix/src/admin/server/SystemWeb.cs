/*
 * Keeps an in-memory web of typed objects and links for the admin server and answers queries over
 * it. The objects are users, teams, roles, repositories, services, connections, and client and
 * collaboration sessions. Objects are added with key components and a bit-field qualifier and
 * joined by typed links. Spider objects passed to runSpider walk the web, and the methods read the
 * results back from them. Method bodies address classes and links by the literal numbers that the
 * *_CLASS_ID and *_LINK_ID constants name, so class 9 is a client session and link 3 is a blocked
 * link. A separate map records the constraints each owner set for an impersonation context, and
 * the highest precedence wins when it is read.
 */
using System;

namespace com.renvonix.admin.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IExtendedObserver;")]
	public sealed class SystemWeb:com.renvonix.objectWeb.ObjectWeb, com.renvonix.utils.IExtendedObserver
	{
		[com.ms.vjsharp.cor.JavaFlags(58)]
		private sealed class RepositoryNotFoundException : AdminException
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public RepositoryNotFoundException(com.renvonix.repository.RepositoryIdentifier identifier):base(new java.lang.StringBuffer().append(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPOSITORY_NOT_FOUND")).append(identifier.name).ToString(), false)
			{
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			public override object MemberwiseClone()
			{
				// The ObjectImpl.clone call runs before the base copy and its result is not used.
				// If it throws, the exception leaves this method before any copy is made.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int USER_CLASS_ID = 0;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int TEAM_CLASS_ID = 1;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int ROLE_CLASS_ID = 2;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int REPOSITORY_CLASS_ID = 3;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int PERMISCUOUS_USERS_CLASS_ID = 4;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int PERMISCUOUS_REPOSITORIES_CLASS_ID = 5;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int PERMISCUOUS_TEAMS_CLASS_ID = 6;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CONNECTION_CLASS_ID = 7;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int REPOSITORY_SERVICE_CLASS_ID = 8;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CLIENT_SESSION_CLASS_ID = 9;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int COLLABORATION_SESSION_CLASS_ID = 10;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int RENVONIX_ASSISTANT_CLASS_ID = 11;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CLIENT_SESSION_NOTIFIER_CLASS_ID = 12;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int NON_SERVICED_REPOSITORY_CLASS_ID = 13;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int MEMBER_LINK_ID = 0;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int OWNER_LINK_ID = 1;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CONTACT_LINK_ID = 2;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int BLOCKED_LINK_ID = 3;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int PUBLISHED_TO_LINK_ID = 4;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int MONITORED_LINK_ID = 5;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int RENVONIX_ASSISTANT_LINK_ID = 6;
		/// <summary>
		/// Qualifier of a contact link (user to contact user): set when the link was made by
		/// adding the user to the other's contacts (setContacts gives 1 when the other user had
		/// not listed the user yet).
		/// </summary>
		public const int CONTACT_QUALIFIER_ADDED_TO_CONTACTS = 1;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int USER_PROPERTIES_EVENT_ID = 100;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int SYNC_CLIENT_EVENT_ID = 101;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CLIENT_IS_READY_EVENT_ID = 102;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int OBJECT_UDPATED_EVENT_ID = 103;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int REPOSITORY_ITEM_EVENT_ID = 104;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int MESSAGE_EVENT_ID = 105;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public const int CALENDAR_EVENT_ID = 106;
		[com.ms.vjsharp.cor.JavaFlags(0x18)]
		public static readonly int[] PUBLISHED_OBJECT_CLASS_IDS;
		/// <summary>
		/// One notifier is shared by every ClientSession this web builds. It is the key of the
		/// single class-12 object, and createClientSession links it as member to each new session.
		/// notifyUserPropertiesChange fires at this object. Enable and disable changes also go to
		/// it directly.
		/// </summary>
		private readonly ClientSessionNotifier clientSessionNotifier;
		/// <summary>
		/// Maps each ImpersonationContext to an inner HashMap from owner object to
		/// ImpersonationOwnerInfo. Only setImpersonationContext and removeImpersonationContext
		/// write to it, and only getImpersonationConstraints reads it.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap impersonationMap;
		/// <summary>
		/// Passed unchanged into every CollaborationSessionShell made by
		/// addOrUpdateCollaborationSession.
		/// </summary>
		private readonly CollaborationSessionShell.CollaborationSessionShell_ICallback collaborationSessionShellCallback;
		/// <summary>
		/// Passed unchanged into every RepositoryServiceShell made by addRepositoryService.
		/// </summary>
		private readonly RepositoryServiceShell.RepositoryServiceShell_ICallback repositoryServiceShellCallback;
		/// <summary>
		/// Counts update calls. It is reset to 0 each time profiling info is printed.
		/// </summary>
		private int profilingCounter;
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ImpersonationOwnerInfo
		{
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int precedence;
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly ImpersonationConstraints constraints;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ImpersonationOwnerInfo(int precedence, ImpersonationConstraints constraints)
			{
				// The handle returned by Tracer.push goes back to Tracer.pop in finally, on normal
				// return and on exceptions alike. Nearly every method in this class uses the same
				// bracket.
				object identifier = com.renvonix.utils.Tracer.push(this, "ImpersonationOwnerInfo", new object[]{new java.lang.Integer(precedence), constraints});
				try
				{
					this.precedence = precedence;
					this.constraints = constraints;
				}
				finally
				{
					com.renvonix.utils.Tracer.pop(identifier);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The direction of a path segment (WebEventPath.addSegment): forward goes from a link's
		/// source (the first object given to setLink) to its target, backward the other way.
		/// </summary>
		public const int PATH_FORWARD = 1;
		public const int PATH_BACKWARD = 0;

		/// <summary>
		/// Builds the web of users, teams, roles, repositories, connections, sessions and the
		/// rest (the object classes at their *_CLASS_ID, the link classes at their *_LINK_ID,
		/// the event classes at their *_EVENT_ID), then adds the objects that always exist: the
		/// three "published to all" sets, the client session notifier and one object for each
		/// configured Renvonix Assistant. The two class event handlers hear of client sessions
		/// and collaboration sessions added and removed; the callbacks go to the shells this web
		/// makes for collaboration sessions and repository services.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SystemWeb(com.renvonix.objectWeb.WebLogEventHandler logEventHandler, com.renvonix.objectWeb.WebClassEventHandler clientSessionEventHandler, com.renvonix.objectWeb.WebClassEventHandler collaborationSessionEventHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback collaborationSessionShellCallback, RepositoryServiceShell.RepositoryServiceShell_ICallback repositoryServiceShellCallback, RenvonixAssistant[] renvonixAssistants)
			: base(new com.renvonix.objectWeb.WebObjectClass[] {
				new UserObjectClass(), new TeamObjectClass(), new RoleObjectClass(), new RepositoryObjectClass(),
				new PermiscuousUsersObjectClass(), new PermiscuousRepositoriesObjectClass(), new PermiscuousTeamsObjectClass(),
				new ConnectionObjectClass(), new RepositoryServiceObjectClass(), new ClientSessionObjectClass(clientSessionEventHandler),
				new CollaborationSessionObjectClass(collaborationSessionEventHandler), new RenvonixAssistantObjectClass(),
				new ClientSessionNotifierObjectClass(), new NonServicedRepositoryObjectClass() },
			  new com.renvonix.objectWeb.WebLinkClass[] {
				new MemberLinkClass(), new OwnerLinkClass(), new ContactLinkClass(), new BlockedLinkClass(),
				new PublishedToLinkClass(), new MonitoredLinkClass(), new RenvonixAssistantLinkClass() },
			  new com.renvonix.objectWeb.WebEventClass[] {
				new UserPropertiesEventClass(), new com.renvonix.objectWeb.WebEventClass("Sync Client", SYNC_CLIENT_EVENT_ID),
				new ClientIsReadyEventClass(), new ObjectUpdatedEventClass(), new RepositoryItemEventClass(),
				new MessageEventClass(), new CalendarEventClass() },
			  logEventHandler)
		{
			// The notifier and the impersonation map are created before any addObject call,
			// because the notifier itself becomes the key of the class-12 object added below.
			this.clientSessionNotifier = new ClientSessionNotifier();
			this.impersonationMap = new com.fenvovio.jgl.HashMap();
			this.collaborationSessionShellCallback = collaborationSessionShellCallback;
			this.repositoryServiceShellCallback = repositoryServiceShellCallback;
			// Each of the three permiscuous objects uses the single SINGELTON_KEY as its key.
			// setUserPublishedToAll, isUserPublishedToAll, getPublishedUsers and the publishing
			// setters link to these objects through that same key.
			this.addObject(PERMISCUOUS_USERS_CLASS_ID, new object[]{SingletonKeyProducer.SINGELTON_KEY}, 0);
			this.addObject(PERMISCUOUS_REPOSITORIES_CLASS_ID, new object[]{SingletonKeyProducer.SINGELTON_KEY}, 0);
			this.addObject(PERMISCUOUS_TEAMS_CLASS_ID, new object[]{SingletonKeyProducer.SINGELTON_KEY}, 0);
			this.addObject(CLIENT_SESSION_NOTIFIER_CLASS_ID, new object[]{this.clientSessionNotifier}, 0);
			// A null array adds no assistant objects. Otherwise each element becomes one class-11
			// object keyed by itself. createClientSession later gives every new session a
			// monitored link to each of these objects.
			if (renvonixAssistants != null)
			{
				for (int i = 0; i < renvonixAssistants.Length; i++)
				{
					this.addObject(RENVONIX_ASSISTANT_CLASS_ID, new object[]{renvonixAssistants[i]}, 0);
				}
			}
		}

		/// <summary>
		/// Adds the hooks of a link event (set, removed or its qualifier changed) at an object of
		/// originClassID with a peer of peerClassID over linkClassID, for both link directions
		/// the event can come with (the direction depends on which end made the shared link).
		/// </summary>
		internal static void addLinkHooks(com.fenvovio.jgl.Array hooks, com.renvonix.objectWeb.WebEventHandler handler, int eventClassID, int originClassID, int peerClassID, int linkClassID, com.renvonix.objectWeb.WebEventPath path)
		{
			// Two hooks are added per call, one for ObjectLink.TO and one for ObjectLink.FROM, so
			// the hooks list grows by 2 each time.
			hooks.add(new com.renvonix.objectWeb.WebEventHook(handler, eventClassID, originClassID, peerClassID, linkClassID, com.renvonix.objectWeb.ObjectLink.TO, path));
			hooks.add(new com.renvonix.objectWeb.WebEventHook(handler, eventClassID, originClassID, peerClassID, linkClassID, com.renvonix.objectWeb.ObjectLink.FROM, path));
		}

		/// <summary>
		/// Copies the collected hooks into an array sized to their current count. An empty list
		/// gives a zero-length array.
		/// </summary>
		internal static com.renvonix.objectWeb.WebEventHook[] toHookArray(com.fenvovio.jgl.Array hooks)
		{
			com.renvonix.objectWeb.WebEventHook[] result = new com.renvonix.objectWeb.WebEventHook[hooks.size()];
			hooks.copyTo(result);
			return result;
		}

		/// <summary>
		/// The path from an object to the client sessions of the users it is linked to over
		/// linkClassID (object to user, forward), then from each user back over the sessions'
		/// owner link to the sessions (of class destination).
		/// </summary>
		internal static com.renvonix.objectWeb.WebEventPath newPathToUserSessions(com.renvonix.objectWeb.WebObjectClass destination, int linkClassID)
		{
			com.renvonix.objectWeb.WebEventPath path = new com.renvonix.objectWeb.WebEventPath(destination)
				.addSegment(USER_CLASS_ID, linkClassID, PATH_FORWARD)
				.addSegment(CLIENT_SESSION_CLASS_ID, OWNER_LINK_ID, PATH_BACKWARD)
				.end();
			return path;
		}

		/// <summary>
		/// Accepts every notification whatever its source or argument, so update sees all of them.
		/// </summary>
		public bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object argument)
		{
			return true;
		}
		public void update(com.renvonix.utils.ExtendedObservable observable, object argument)
		{
			// The post-increment compares the old count with 40. Calls compare 0, 1, …, 40, so
			// profiling info prints on the 41st call, after which the counter is set back to 0.
			// That gives one print per 41 updates. The observable and argument are not read.
			if (this.profilingCounter++ == 40)
			{
				com.renvonix.objectWeb.ObjectWeb.printProfilingInfo();
				this.profilingCounter = 0;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void addConnection(com.renvonix.net.PeerEndPoint peerEndPoint)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addConnection", new object[]{peerEndPoint});
			try
			{
				// Repeated calls for one end point add only one connection object.
				// createClientSession calls this for every new session, so a reconnect from the
				// same end point reuses the object. Errors are reported, not thrown, so the caller
				// cannot tell whether the object exists afterwards.
				if (!this.doesObjectExist(7, 0, peerEndPoint))
				{
					int qualifier = 0;
					this.addObject(7, new object[]{peerEndPoint}, qualifier);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(t, false, false);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void addNonServicedRepository(UserContext userContext, com.renvonix.repository.RepositoryIdentifier identifier, com.renvonix.repository.IRepository repository)
		{
			object traceHandle = com.renvonix.utils.Tracer.push(this, "addNonServicedRepository", new object[]{userContext, identifier, repository});
			try
			{
				// Only type 1 identifiers are stored here, in class 13. getRepository reads class
				// 13 for type 1. Type 0 repositories live in class 3 and arrive through
				// addRepository.
				if (identifier.type != 1)
				{
					throw new AdminException(new java.lang.StringBuffer().append("Unsupported repository type: ").append(identifier.type).ToString(), false);
				}
				try
				{
					bool exists = this.doesObjectExist(13, 0, identifier);
					if (!exists)
					{
						// The session is fetched with canBeNull false before anything is added. A
						// user with no session therefore gets an AdminException, and the web is
						// left unchanged.
						ClientSession session = this.getClientSession(userContext.getUser(), false);
						int qualifier = 0;
						this.addObject(13, new object[]{identifier, repository}, qualifier);
						int qualifierGen = 0;
						// The user's session becomes the owner (link 1) of the repository object.
						// If the identifier is already present, both the add and the link are
						// skipped, so the repository passed by a later caller is not stored.
						this.setLink(9, 0, session, 13, 0, identifier, 1, qualifierGen);
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public CollaborationSessionShell addOrUpdateCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addOrUpdateCollaborationSession", new object[]{thumbnail});
			try
			{
				CollaborationSessionShell shell = null;
				// A new shell is returned only when the thumbnail was not yet in the web. For a
				// known thumbnail the method replaces component 0 with the given thumbnail and
				// returns null, so null means the call was an update.
				bool exists = this.doesObjectExist(10, 0, thumbnail);
				if (!exists)
				{
					shell = new CollaborationSessionShell(thumbnail, this.collaborationSessionShellCallback);
					int qualifier = 0;
					// The shell is stored as component 1. The mode-change, participants-change,
					// publishing and remove methods all read it back from there.
					this.addObject(10, new object[]{thumbnail, shell}, qualifier);
					int qualifierGen = 0;
					// Links the session to its leaderUser as owner (link 1), then links the
					// moderator's connection to the session as member (link 0). Any failure is
					// wrapped in AdminException, possibly after the object and some links were
					// already added. Nothing is undone.
					this.setLink(10, 0, thumbnail, 0, 0, thumbnail.leaderUser, 1, qualifierGen);
					com.renvonix.net.PeerEndPoint peerEndPoint = com.renvonix.net.Orb.getSingleton().getPeerEndPointOfObject(thumbnail.moderator);
					qualifierGen = 0;
					this.setLink(7, 0, peerEndPoint, 10, 0, thumbnail, 0, qualifierGen);
					ImpersonationConstraints constraints = new ImpersonationConstraints(shell.impersonationContext, -1L);
					// The web itself is the owner, at precedence 1.
					// noteCollaborationSessionParticipantsChange later replaces this entry under
					// the same owner with the participant list. removeImpersonationContext needs
					// this same owner object to drop it.
					this.setImpersonationContext(this, 1, shell.impersonationContext, constraints);
				}
				else
				{
					this.setObjectComponent(10, 0, thumbnail, 0, thumbnail);
				}
				return shell;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Publishing3 addRepository(com.renvonix.repository.IRepositoryService service, com.renvonix.repository.DesignRepositoryThumbnail thumbnail, bool isServerRepository, Publishing3 publishing)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addRepository", new object[]{service, thumbnail, new java.lang.Boolean(isServerRepository), publishing});
			try
			{
				BoundUser owner = thumbnail.getOwner();
				com.renvonix.repository.RepositoryIdentifier repositoryIdentifier = thumbnail.getIdentifier();
				// The service must already be in the web through addRepositoryService. Otherwise
				// the plain Exception is caught below, reported, and null is returned.
				bool serviceExists = this.doesObjectExist(8, 0, service);
				if (!serviceExists)
				{
					throw new java.lang.Exception("Repository service unknown");
				}
				bool repositoryExists = this.doesObjectExist(3, 0, repositoryIdentifier);
				if (repositoryExists)
				{
					int qualifier = this.getObjectQualifier(3, 0, repositoryIdentifier);
					// The 1 bit of a repository's qualifier marks a server repository, and a
					// non-server add never displaces one. For example, an existing qualifier of 1
					// with isServerRepository false returns null and keeps the old entry. An
					// existing qualifier of 0, or a server add, removes the old object so it can
					// be added again.
					if (!isServerRepository && ((qualifier & 1) != 0))
					{
						return null;
					}
					this.removeObject(3, 0, repositoryIdentifier);
				}
				int qualifierGen = isServerRepository?1:0;
				// Component 0 is the identifier key and component 1 the thumbnail. getRepository,
				// removeRepository and renameRepository read the thumbnail back as component 1.
				// The qualifier is 1 only for a server repository.
				this.addObject(3, new object[]{repositoryIdentifier, thumbnail}, qualifierGen);
				qualifierGen = 0;
				// The service is linked to the repository as member, and the repository is linked
				// to the thumbnail's owner as owner. Both links exist before publishing is
				// applied, so setPublishing sees this owner link when it checks ownership.
				this.setLink(8, 0, service, 3, 0, repositoryIdentifier, 0, qualifierGen);
				qualifierGen = 0;
				this.setLink(3, 0, repositoryIdentifier, 0, 0, owner, 1, qualifierGen);
				// The result is whatever setRepositoryPublishing returns. That is null whenever it
				// finds the owner link already pointing at the owner's principal, and the re-read
				// publishing only when it had to set the owner link.
				return this.setRepositoryPublishing(repositoryIdentifier, publishing, owner);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(t, false, false);
				return null;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RepositoryServiceShell addRepositoryService(com.renvonix.repository.IRepositoryService service, bool isServerService)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addRepositoryService", new object[]{service, new java.lang.Boolean(isServerService)});
			try
			{
				try
				{
					// A service already present returns null after a debug message. Null can
					// therefore mean a duplicate as well as a failure that was reported below.
					bool exists = this.doesObjectExist(8, 0, service);
					if (exists)
					{
						com.renvonix.utils.ApplicationContext.debug("SysteWeb.addRepositoryService: service already in web");
						return null;
					}
					// The shell is stored as component 1, so removeRepositoryService can fetch it
					// and terminate it before removing the service object.
					RepositoryServiceShell serviceShell = new RepositoryServiceShell(service, isServerService, this.repositoryServiceShellCallback);
					int qualifier = 0;
					this.addObject(8, new object[]{service, serviceShell}, qualifier);
					com.renvonix.net.PeerEndPoint peerEndPoint = com.renvonix.net.Orb.getSingleton().getPeerEndPointOfObject(service);
					int qualifierGen = 0;
					// The service's peer end point is looked up through the Orb singleton and
					// linked to the service as member (link 0), the same way client and
					// collaboration sessions hang off their connection.
					this.setLink(7, 0, peerEndPoint, 8, 0, service, 0, qualifierGen);
					return serviceShell;
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
				return null;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void addTeam(BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addTeam", new object[]{owner, teamThumbnail, team, teamSystemInfo});
			try
			{
				int qualifierGen = 0;
				// The team object is keyed by its thumbnail and keeps the team ID as component 1.
				// getPrincipalIDForTeam reads that ID, and getTeamForPrincipalID looks teams up by
				// it. This addObject and the final owner link sit outside the per-item try blocks,
				// so their failures reach the caller.
				this.addObject(1, new object[]{teamThumbnail, teamSystemInfo.getTeamID()}, qualifierGen);
				java.util.Enumeration memberSet = team.getMembers().elements();
				while (memberSet.hasMoreElements())
				{
					BoundUser member = (BoundUser) memberSet.nextElement();
					try
					{
						// Members missing from the web are only advised and skipped. Each member
						// has its own try block, so one failing member does not stop the rest.
						if (!this.doesObjectExist(0, 0, member))
						{
							com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING: team ").append(teamThumbnail).append(" contains the user ").append(member).append(" but this user does not exist").ToString());
							continue;
						}
						int qualifier = team.getPrivileges(member);
						// The member link's qualifier carries the member's privileges from
						// Team3.getPrivileges. updateTeam compares these same values when deciding
						// which member links to rewrite.
						this.setLink(1, 0, teamThumbnail, 0, 0, member, 0, qualifier);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.advise(t.getMessage());
					}
				}
				java.util.Enumeration roleNames = team.getRoles().elements();
				while (roleNames.hasMoreElements())
				{
					System.String roleName = (System.String) roleNames.nextElement();
					Role role = new Role(team.Name, roleName);
					try
					{
						// addRole runs before getRoleID so that teamSystemInfo holds an ID for the
						// role. The role object keeps that ID as component 1 for
						// getPrincipalIDForRole. A failure anywhere in one role skips only the
						// rest of that role.
						teamSystemInfo.addRole(roleName);
						com.renvonix.utils.Guid roleID = teamSystemInfo.getRoleID(roleName);
						qualifierGen = 0;
						this.addObject(2, new object[]{role, roleID}, qualifierGen);
						int qualifier = 0;
						this.setLink(1, 0, teamThumbnail, 2, 0, role, 0, qualifier);
						java.util.Enumeration roleMemberSet = team.getMembersOfRole(roleName).elements();
						while (roleMemberSet.hasMoreElements())
						{
							BoundUser member = (BoundUser) roleMemberSet.nextElement();
							try
							{
								qualifier = 0;
								this.setLink(2, 0, role, 0, 0, member, 0, qualifier);
							}
							catch (System.Exception e)
							{
								java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
								com.renvonix.utils.ApplicationContext.advise(t.getMessage());
							}
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.advise(t.getMessage());
					}
				}
				int qualifier2 = 0;
				// The owner link is set last, after all member and role links. A failure here
				// leaves those links in place and propagates.
				this.setLink(1, 0, teamThumbnail, 0, 0, owner, 1, qualifier2);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void addUser(BoundUser user, com.renvonix.utils.Guid userPrincipalID, Puid puid, bool isEnabled, bool isPublishedToAll, int forwardingOptions, bool hasCalendarEvents)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "addUser", new object[]{user, userPrincipalID, puid, new java.lang.Boolean(isEnabled), new java.lang.Boolean(isPublishedToAll), new java.lang.Integer(forwardingOptions), new java.lang.Boolean(hasCalendarEvents)});
			try
			{
				int qualifierGen = isEnabled?1:0;
				// The 1 bit of the qualifier marks an enabled user; isUserEnabled, getUserStatus,
				// verifyPublishing and getUserConnectionStatus read it. Components are the user
				// (key 0), the principal ID (key 1, used by getUserForPrincipalID) and an empty
				// PUID slot (key 2, used by getUserForPuid) that setUserPuid fills.
				this.addObject(0, new object[]{user, userPrincipalID, null}, qualifierGen);
				if (isEnabled)
				{
					this.clientSessionNotifier.onUserEnabled(user);
				}
				else
				{
					this.clientSessionNotifier.onUserDisabled(user);
				}
				// Each of these setters catches and reports its own errors, so addUser can return
				// normally even though one of them failed. Only failures in addObject or the
				// notifier reach the caller.
				this.setUserPuid(user, puid);
				this.setUserPublishedToAll(user, isPublishedToAll);
				this.setUserForwardingOptions(user, forwardingOptions);
				this.setUserHasCalendarEvents(user, hasCalendarEvents);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BoundUser assignRenvonixAssistant(BoundUser user, RenvonixAssistant renvonixAssistant)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "assignRenvonixAssistant", new object[]{user, renvonixAssistant});
			try
			{
				try
				{
					// The spider is run from the given assistant's class-11 object. The monitored
					// link and the session update below happen only for the user the spider
					// returns.
					AssignRenvonixAssistantSpider spider = new AssignRenvonixAssistantSpider();
					this.runSpider(11, 0, renvonixAssistant, spider);
					BoundUser renvonixAssistantUser = spider.getRenvonixAssistant();
					// The spider chooses an assistant user. The session links to it as monitored
					// (5). If no assistant user is found, or any step fails, the call ends in "No
					// Renvonix Assistant available".
					if (renvonixAssistantUser != null)
					{
						IClientSessionSynchronous session = this.getClientSession(user, false);
						int qualifier = 0;
						this.setLink(9, 0, session, 0, 0, renvonixAssistantUser, 5, qualifier);
						// The link is made before the session is told. If setRenvonixAssistantUser
						// then throws, the monitored link stays in the web while the caller still
						// receives No Renvonix Assistant available.
						session.setRenvonixAssistantUser(renvonixAssistant, renvonixAssistantUser);
						return renvonixAssistantUser;
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
				throw new AdminException("No Renvonix Assistant available", false);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.fenvovio.jgl.HashMap blockUsers(BoundUser user, com.fenvovio.jgl.HashSet targetUserSet, bool block)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "blockUsers", new object[]{user, targetUserSet, new java.lang.Boolean(block)});
			try
			{
				GetLinkedUsersSpider spider = new GetLinkedUsersSpider();
				// The spider is run once from the user before any change, so every userInfo below
				// describes the links as they were on entry, not after earlier targets were
				// processed.
				this.runSpider(0, 0, user, spider);
				com.fenvovio.jgl.HashSet affectedSet = new com.fenvovio.jgl.HashSet();
				java.util.Enumeration targetUsers = targetUserSet.elements();
				while (targetUsers.hasMoreElements())
				{
					BoundUser targetUser = (BoundUser) targetUsers.nextElement();
					// Targets not in the web are skipped without error and are not reported back.
					if (!this.doesObjectExist(0, 0, targetUser))
					{
						continue;
					}
					int userInfo = spider.getUserInfo(targetUser);
					if (block)
					{
						// The code treats bit 8 of the spider's info as an existing blocked link
						// (3) from the user to the target. Blocking and unblocking therefore act
						// only when the state would change, and only then do both users enter
						// affectedSet.
						if ((userInfo & 8) == 0)
						{
							int qualifier = 0;
							this.setLink(0, 0, user, 0, 0, targetUser, 3, qualifier);
							affectedSet.put(user);
							affectedSet.put(targetUser);
						}
					}
					else if ((userInfo & 8) != 0)
					{
						this.removeLink(0, 0, user, 0, 0, targetUser, 3);
						affectedSet.put(user);
						affectedSet.put(targetUser);
					}
					if ((userInfo & 4) != 0)
					{
						int qualifierGen = 0;
						// When bit 4 is set, the added-to-contacts bit (mask 1) on the target's
						// contact link to the user is cleared, whether blocking or unblocking.
						this.setLinkQualifier(0, 0, targetUser, 0, 0, user, 2, 1, qualifierGen);
						affectedSet.put(user);
						affectedSet.put(targetUser);
					}
				}
				com.fenvovio.jgl.HashMap persistanceSetMap = new com.fenvovio.jgl.HashMap();
				java.util.Enumeration affectedUsers = affectedSet.elements();
				while (affectedUsers.hasMoreElements())
				{
					BoundUser affectedUser = (BoundUser) affectedUsers.nextElement();
					// Each affected user gets a fresh spider run after all changes, and that
					// user's persistence sets become the map value. For example, blocking a
					// not-yet-blocked T puts the user and T in affectedSet, giving two entries. A
					// call that changes nothing returns an empty map.
					spider = new GetLinkedUsersSpider();
					this.runSpider(0, 0, affectedUser, spider);
					persistanceSetMap.put(affectedUser, spider.getPersistanceSets());
				}
				return persistanceSetMap;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void createClientSession(SystemInfoManager systemInfoManager, CalendarManager calendarManager, IClientContext clientContext, UserContext userContext, System.String clientHostnameUrl, RenvonixAssistantAttribute[] renvonixAssistantAttributes)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "createClientSession", new object[]{systemInfoManager, calendarManager, clientContext, userContext, clientHostnameUrl, renvonixAssistantAttributes});
			try
			{
				BoundUser user = userContext.getUser();
				try
				{
					GetClientSessionSpider spider = new GetClientSessionSpider(user);
					this.runSpider(0, 0, user, spider);
					// A user keeps one client session in the web: an earlier session found by the
					// spider is removed before the new one is built. Unlike removeClientSession,
					// the old session is not terminated here.
					ClientSession existingClientSession = spider.getClientSession();
					if (existingClientSession != null)
					{
						this.removeObject(9, 0, existingClientSession);
					}
					// The new session is built with the shared notifier.
					ClientSession clientSession = new ClientSession(systemInfoManager, calendarManager, this.clientSessionNotifier, userContext, clientHostnameUrl, clientContext);
					// Qualifier 512 puts the value 0x200 in the assistant-status field (mask
					// 0xF00). This is the same value setRenvonixAssistantStatus writes for status
					// 1. Sessions without assistant attributes start with 0 in that field.
					int qualifier = renvonixAssistantAttributes.Length != 0?512:0;
					this.addObject(9, new object[]{clientSession}, qualifier);
					int qualifierGen = 0;
					// The owner link (1) from the session to the user is the one
					// newPathToUserSessions walks backward from a user to reach that user's
					// sessions.
					this.setLink(9, 0, clientSession, 0, 0, user, 1, qualifierGen);
					// The connection object for the user's end point is made sure of before the
					// member link from connection to session that follows. addConnection reports
					// rather than throws its own errors.
					this.addConnection(userContext.getPeerEndPoint());
					qualifierGen = 0;
					this.setLink(7, 0, userContext.getPeerEndPoint(), 9, 0, clientSession, 0, qualifierGen);
					// renvonixAssistantAttributes is read without a null check, so callers pass an
					// empty array when there are none. Each attribute links its assistant to the
					// session with link 6. The qualifier equals the level for levels 1 to 3 and is
					// 0 for any other level.
					for (int i = 0; i < renvonixAssistantAttributes.Length; i++)
					{
						RenvonixAssistantAttribute renvonixAssistantAttribute = renvonixAssistantAttributes[i];
						qualifierGen = 0;
						switch (renvonixAssistantAttribute.level)
						{

						case 1 :  {qualifierGen = 1; break;}
						
						case 2 :  {qualifierGen = 2; break;}
						
						case 3 :  {qualifierGen = 3; break;}
						}
						this.setLink(11, 0, renvonixAssistantAttribute.renvonixAssistant, 9, 0, clientSession, 6, qualifierGen);
					}
					// Separately from the attributes, the session gets a monitored link (5) to
					// every assistant object in the web.
					object[] assistantSet = this.getObjectComponents(11, 0);
					foreach (RenvonixAssistant renvonixAssistant in assistantSet)
					{
						qualifierGen = 0;
						this.setLink(9, 0, clientSession, 11, 0, renvonixAssistant, 5, qualifierGen);
					}
					qualifierGen = 0;
					// The notifier is linked to the session as member. The session also gets a
					// monitored link to the permiscuous-repositories singleton (class 5).
					this.setLink(12, 0, clientSessionNotifier, 9, 0, clientSession, 0, qualifierGen);
					qualifierGen = 0;
					this.setLink(9, 0, clientSession, 5, 0, SingletonKeyProducer.SINGELTON_KEY, 5, qualifierGen);
				}
				catch (com.renvonix.objectWeb.ObjectWebException e)
				{
					// Error code 1 from the web becomes UserNotFoundException for the user, and
					// other web errors become AdminException. Exceptions of other types are not
					// caught here and propagate unchanged.
					switch (e.error)
					{

					case 1 :  {throw new com.renvonix.utils.UserNotFoundException(user);}
					
					default: 
						throw new AdminException(e);
					}
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool doesUserExist(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "doesUserExist", new object[]{user});
			try
			{
				return this.doesObjectExist(0, 0, user);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void enableUser(BoundUser user, bool enable)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "enableUser", new object[]{user, new java.lang.Boolean(enable)});
			try
			{
				try
				{
					int qualifierGen = enable?1:0;
					// Only the enabled bit (mask 1) changes, so the forwarding and calendar bits
					// stay as they were. The notifier is told only after the qualifier write has
					// succeeded.
					this.setObjectQualifier(0, 0, user, 1, qualifierGen);
					if (enable)
					{
						this.clientSessionNotifier.onUserEnabled(user);
					}
					else
					{
						this.clientSessionNotifier.onUserDisabled(user);
					}
				}
				catch (com.renvonix.objectWeb.ObjectWebException e)
				{
					throw new AdminException(e);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void fireEventToClientSessions(int eventClassID, System.Object eventData)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "fireEventToClientSessions", new object[]{new java.lang.Integer(eventClassID), eventData});
			try
			{
				// Passes class 9, the client sessions, to fireEventToAll. Failures are reported
				// and not thrown, so the caller gets no sign of whether the event was delivered.
				this.fireEventToAll(9, eventClassID, eventData);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(t, false, false);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BoundUser[] getAllUsers()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getAllUsers", new object[]{});
			try
			{
				// getObjectComponents(0, 0) yields component 0, the BoundUser key, of each user
				// object. The cast throws if any entry is of another type.
				object[] objects = this.getObjectComponents(0, 0);
				BoundUser[] users = new BoundUser[objects.Length];
				for (int i = 0; i < users.Length; i++)
				{
					users[i] = (BoundUser) objects[i];
				}
				return users;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ClientSession getClientSession(BoundUser user, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getClientSession", new object[]{user, new java.lang.Boolean(canBeNull)});
			try
			{
				GetClientSessionSpider spider = new GetClientSessionSpider(user);
				this.runSpider(0, 0, user, spider);
				ClientSession result = spider.getClientSession();
				// The AdminException for a missing session is not an ObjectWebException, so it
				// passes the catch below unchanged.
				if ((result == null) && !canBeNull)
				{
					throw new AdminException("Client session not found", false);
				}
				return result;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getClientSessionCount()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getClientSessionCount", new object[]{});
			try
			{
				// Web errors are reported and turned into 0, so 0 can also mean the count failed.
				// getCollaborationSessionCount does the same for class 10.
				return this.getObjectCount(9);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				com.renvonix.utils.ApplicationContext.report(e, false, false);
				return 0;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getCollaborationSessionCount()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getCollaborationSessionCount", new object[]{});
			try
			{
				return this.getObjectCount(10);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				com.renvonix.utils.ApplicationContext.report(e, false, false);
				return 0;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ImpersonationConstraints getImpersonationConstraints(ImpersonationContext context)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getImpersonationConstraints", new object[]{context});
			try
			{
				ImpersonationConstraints result = null;
				com.fenvovio.jgl.HashMap ownerMap = (com.fenvovio.jgl.HashMap) this.impersonationMap.get(context);
				if (ownerMap != null)
				{
					SystemWeb.ImpersonationOwnerInfo maxPrecedenceOwnerInfo = null;
					java.util.Enumeration e = ownerMap.elements();
					while (e.hasMoreElements())
					{
						SystemWeb.ImpersonationOwnerInfo ownerInfo = (SystemWeb.ImpersonationOwnerInfo) e.nextElement();
						// Picks the owner entry with the highest precedence. The strict comparison
						// keeps the first one enumerated when precedences tie. For example, owners
						// at precedence 1 and 2 give the precedence-2 constraints. A context with
						// no map, or with an empty map, gives null.
						if ((maxPrecedenceOwnerInfo == null) || (ownerInfo.precedence > maxPrecedenceOwnerInfo.precedence))
						{
							maxPrecedenceOwnerInfo = ownerInfo;
						}
					}
					if (maxPrecedenceOwnerInfo != null)
					{
						result = maxPrecedenceOwnerInfo.constraints;
					}
				}
				return result;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser[] getOnlineUsers()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getOnlineUsers", new object[]{});
			try
			{
				// There is one entry per client session object, taken from the session's user
				// context. Because createClientSession removes a user's earlier session before
				// adding a new one, each user normally appears once.
				object[] objects = this.getObjectComponents(9, 0);
				BoundUser[] users = new BoundUser[objects.Length];
				for (int i = 0; i < users.Length; i++)
				{
					ClientSession clientSession = (ClientSession) objects[i];
					users[i] = clientSession.userContext.getUser();
				}
				return users;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.utils.Guid getPrincipalIDForRole(Role role, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getPrincipalIDForRole", new object[]{role, new java.lang.Boolean(canBeNull)});
			try
			{
				// Component 1 of a role object is the principal ID stored by addTeam or
				// updateTeam. Only ObjectWebException is turned into null or AdminException; a
				// failed cast would propagate.
				return (com.renvonix.utils.Guid) this.getObjectComponent(2, 0, role, 1);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.utils.Guid getPrincipalIDForTeam(TeamThumbnail teamThumbnail, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getPrincipalIDForTeam", new object[]{teamThumbnail, new java.lang.Boolean(canBeNull)});
			try
			{
				// Component 1 of a team object is the team ID that addTeam stored from
				// TeamSystemInfo.getTeamID.
				return (com.renvonix.utils.Guid) this.getObjectComponent(1, 0, teamThumbnail, 1);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.utils.Guid getPrincipalIDForUser(BoundUser user, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getPrincipalIDForUser", new object[]{user, new java.lang.Boolean(canBeNull)});
			try
			{
				return (com.renvonix.utils.Guid) this.getObjectComponent(0, 0, user, 1);
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				if (canBeNull)
				{
					return null;
				}
				// With canBeNull true, any web error returns null. Otherwise error code 1 becomes
				// UserNotFoundException and other errors become AdminException.
				if (e.error == 1)
				{
					throw new com.renvonix.utils.UserNotFoundException(user);
				}
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser[] getPublishedUsers()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getPublishedUsers", new object[]{});
			try
			{
				GetPermiscuousUsersSpider spider = new GetPermiscuousUsersSpider();
				// The walk starts at the permiscuous-users singleton (class 4), which
				// setUserPublishedToAll links to each published user.
				this.runSpider(4, 0, SingletonKeyProducer.SINGELTON_KEY, spider);
				return spider.getUsers();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Puid getPuidForUser(BoundUser user, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getPuidForUser", new object[]{user, new java.lang.Boolean(canBeNull)});
			try
			{
				// Component 2 is the PUID slot that addUser leaves empty until setUserPuid stores
				// a non-null PUID. A user whose PUID was never set can therefore come back as null
				// even with canBeNull false.
				return (Puid) this.getObjectComponent(0, 0, user, 2);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.repository.IRepository getRepository(UserContext userContext, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getRepository", new object[]{userContext, repositoryIdentifier});
			try
			{
				com.renvonix.repository.IRepository repository = null;
				try
				{
					// Any exception inside this block is dropped, including a failed lookup or an
					// unresolved principal, and the method then throws
					// RepositoryNotFoundException. A denied repository and a missing one look the
					// same to the caller. Types other than 0 and 1 leave repository null and end
					// the same way.
					switch (repositoryIdentifier.type)
					{

					case 0:  {
						com.renvonix.repository.DesignRepositoryThumbnail thumbnail = (com.renvonix.repository.DesignRepositoryThumbnail) this.getObjectComponent(3, 0, repositoryIdentifier, 1);
						// For type 0, the design repository is returned when it is published to
						// all. Otherwise the context's principal IDs must meet the set of
						// published principals plus the owner's principal. For example, a
						// repository published to team T is returned for a context whose principal
						// IDs include T's, and refused when none are shared.
						GetPublishingSpider spider = new GetPublishingSpider(3, 5, false, true, false);
						this.runSpider(3, 0, repositoryIdentifier, spider);
						if (spider.getIsPublishedToAll())
						{
							repository = thumbnail.getDesignRepository();
						}
						else
						{
							com.fenvovio.jgl.HashSet principalIDSet = spider.getPrincipalIDSet();
							principalIDSet.put(spider.getOwnerPrincipalID());
							// For an ImpersonationContext, the IDs come from the scoped users of
							// its winning constraints, so access follows those users rather than
							// the context's own user.
							UserContextPrincipalData userContextPrincipalData = this.getUserContextPrincipalData(userContext);
							java.util.Enumeration keyIDs = userContextPrincipalData.getAllPrincipalIDs().elements();
							while (keyIDs.hasMoreElements())
							{
								com.renvonix.utils.Guid keyID = (com.renvonix.utils.Guid) keyIDs.nextElement();
								if (principalIDSet.get(keyID) != null)
								{
									repository = thumbnail.getDesignRepository();
									break;
								}
							}
						}
						break;
					}
					
					case 1:  {
						// Type 1 returns the IRepository that addNonServicedRepository stored as
						// component 1, with no publishing check.
						repository = (com.renvonix.repository.IRepository) this.getObjectComponent(13, 0, repositoryIdentifier, 1);
						break;
					}
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
				if (repository == null)
				{
					throw new RepositoryNotFoundException(repositoryIdentifier);
				}
				return repository;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForName(System.String repositoryName)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getRepositoryIdentifierForName", new object[]{repositoryName});
			try
			{
				object[] repositoryIdentifiers = this.getObjectComponents(3, 0);
				// A linear scan over all repository identifiers (component 0 of class 3). The
				// first case-sensitive name match wins, and null means there was no match.
				foreach (com.renvonix.repository.RepositoryIdentifier rIdentifier in repositoryIdentifiers)
				{
					if (rIdentifier.name.Equals(repositoryName))
					{
						return rIdentifier;
					}
				}
				return null;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForV3Name(System.String repositoryName)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getRepositoryIdentifierForV3Name", new object[]{repositoryName});
			try
			{
				object[] repositoryIdentifiers = this.getObjectComponents(3, 0);
				// Same scan as getRepositoryIdentifierForName, matched against v3Name, which
				// renameRepository carries over unchanged.
				foreach (com.renvonix.repository.RepositoryIdentifier rIdentifier in repositoryIdentifiers)
				{
					if (rIdentifier.v3Name.Equals(repositoryName))
					{
						return rIdentifier;
					}
				}
				return null;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Publishing3 getRepositoryPublishing(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			object traceHandle = com.renvonix.utils.Tracer.push(this, "getRepositoryPublishing", new object[]{identifier});
			try
			{
				// Uses the same spider arguments as getRepository: the walk starts at the
				// repository (class 3) and the spider is given class 5 as the permiscuous class.
				GetPublishingSpider spider = new GetPublishingSpider(3, 5, false, true, false);
				this.runSpider(3, 0, identifier, spider);
				return spider.getPublishing();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PublishingPolicy getRepositoryPublishingPolicy(BoundUser user, com.renvonix.repository.RepositoryIdentifier identifier, bool canPublishToAll)
		{
			object traceHandle = com.renvonix.utils.Tracer.push(this, "getRepositoryPublishingPolicy", new object[]{user, identifier});
			try
			{
				// The spider gets different flags from getRepositoryPublishing, including
				// canPublishToAll, and its result is read as a PublishingPolicy instead of a
				// Publishing3.
				GetPublishingSpider spider = new GetPublishingSpider(3, 5, true, false, canPublishToAll);
				this.runSpider(3, 0, identifier, spider);
				return spider.getPolicy();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Role getRoleForPrincipalID(com.renvonix.utils.Guid principalID, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getRoleForPrincipalID", new object[]{principalID, new java.lang.Boolean(canBeNull)});
			try
			{
				// Looks the role up by key component 1, its principal ID, and returns component 0.
				// With canBeNull true, any exception yields null, not only web errors.
				// getTeamForPrincipalID, getUserForPrincipalID and getUserForPuid behave the same
				// way.
				return (Role) this.getObjectComponent(2, 1, principalID, 0);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Team3 getTeam(TeamThumbnail teamThumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getTeam", new object[]{teamThumbnail});
			try
			{
				GetTeamSpider spider = new GetTeamSpider(teamThumbnail.getTeamName());
				this.runSpider(1, 0, teamThumbnail, spider);
				// The Team3 is rebuilt by GetTeamSpider from the team's links in the web.
				// updateTeam uses the same spider to get the state it diffs against.
				return spider.getTeam();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public TeamThumbnail getTeamForPrincipalID(com.renvonix.utils.Guid principalID, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getTeamForPrincipalID", new object[]{principalID, new java.lang.Boolean(canBeNull)});
			try
			{
				return (TeamThumbnail) this.getObjectComponent(1, 1, principalID, 0);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public PublishingPolicy getTeamPublishingPolicy(TeamThumbnail teamThumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getTeamPublishingPolicy", new object[]{teamThumbnail});
			try
			{
				// Teams use class 6, the permiscuous-teams singleton, where repositories use class
				// 5.
				GetPublishingSpider spider = new GetPublishingSpider(1, 6, true, false, false);
				this.runSpider(1, 0, teamThumbnail, spider);
				return spider.getPolicy();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.fenvovio.jgl.Pair[] getUserConnectionStatus(com.fenvovio.jgl.Sequence users)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserConnectionStatus", new object[]{users});
			try
			{
				com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
				try
				{
					java.util.Enumeration userEnumeration = users.elements();
					while (userEnumeration.hasMoreElements())
					{
						BoundUser user = (BoundUser) userEnumeration.nextElement();
						// Users missing from the web or disabled (the 1 bit clear) are left out,
						// and each remaining user is paired with whether a client session exists.
						// For example, input A (enabled, session), B (disabled), C (enabled, no
						// session) gives (A, true), (C, false). An exception stops the loop, and
						// the pairs gathered so far are returned.
						bool userExists = this.doesObjectExist(0, 0, user);
						if (!userExists)
						{
							continue;
						}
						int qualifier = getObjectQualifier(0, 0, user);
						bool isUserEnabled;
						if ((qualifier & 1) == 0)
						{
							isUserEnabled = false;
						}
						else
						{
							isUserEnabled = true;
						}
						bool userEnabled = isUserEnabled;
						if (!userEnabled)
						{
							continue;
						}
						bool isClientSessionPresent;
						if (getClientSession(user, true) == null)
						{
							isClientSessionPresent = false;
						}
						else
						{
							isClientSessionPresent = true;
						}
						bool online = isClientSessionPresent;
						result.add(new com.fenvovio.jgl.Pair(user, new java.lang.Boolean(online)));
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
				com.fenvovio.jgl.Pair[] connectionStatus = new com.fenvovio.jgl.Pair[result.size()];
				result.copyTo(connectionStatus);
				return connectionStatus;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public UserContextPrincipalData getUserContextPrincipalData(UserContext userContext)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserContextPrincipalData", new object[]{userContext});
			try
			{
				// A plain user context is scoped to its own user with limitedAccessMask -1,
				// meaning all bits set. An ImpersonationContext takes the users and mask of its
				// highest-precedence constraints. With no constraints registered, it keeps an
				// empty user list and mask 0, and so gains no principal IDs.
				com.fenvovio.jgl.Sequence scopedUsers = new com.fenvovio.jgl.adapters.ObjectArray(new object[]{});
				long limitedAccessMask = 0;
				if (!(userContext is ImpersonationContext))
				{
					scopedUsers = new com.fenvovio.jgl.adapters.ObjectArray(new object[]{userContext.getUser()});
					limitedAccessMask = - 1;
				}
				else
				{
					ImpersonationConstraints constraints = this.getImpersonationConstraints((ImpersonationContext)userContext);
					if (constraints != null)
					{
						scopedUsers = constraints.getUsers();
						limitedAccessMask = constraints.limitedAccessMask;
					}
				}
				UserContextPrincipalData userContextPrincipalData = new UserContextPrincipalData(scopedUsers, limitedAccessMask);
				com.fenvovio.jgl.Array principalIDs = new com.fenvovio.jgl.Array();
				java.util.Enumeration userEnumeration = scopedUsers.elements();
				while (userEnumeration.hasMoreElements())
				{
					principalIDs.clear();
					BoundUser user = (BoundUser) userEnumeration.nextElement();
					// A user whose spider run fails is reported and contributes no IDs, while the
					// remaining users still count.
					try
					{
						GetPrincipalsSpider spider = new GetPrincipalsSpider();
						this.runSpider(0, 0, user, spider);
						com.renvonix.utils.Guid[] userPrincipalIDs = spider.getPrincipalIDs();
						for (int i = 0; i < userPrincipalIDs.Length; i++)
						{
							userContextPrincipalData.addPrincipalIDForUser(user, userPrincipalIDs[i]);
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				return userContextPrincipalData;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BoundUser getUserForPrincipalID(com.renvonix.utils.Guid principalID, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserForPrincipalID", new object[]{principalID, new java.lang.Boolean(canBeNull)});
			try
			{
				// Key component 1 of a user object is the principal ID given to addUser.
				return (BoundUser) this.getObjectComponent(0, 1, principalID, 0);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser getUserForPuid(Puid puid, bool canBeNull)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserForPuid", new object[]{puid, new java.lang.Boolean(canBeNull)});
			try
			{
				// Key component 2 is the PUID written by setUserPuid, so users whose PUID was
				// never set cannot be found here.
				return (BoundUser) this.getObjectComponent(0, 2, puid, 0);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				if (canBeNull)
				{
					return null;
				}
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getUserForwardingOptions(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserForwardingOptions", new object[]{user});
			try
			{
				try
				{
					int qualifier = this.getObjectQualifier(0, 0, user);
					// Decodes the two forwarding bits (mask 6). A stored 2 means option 2, a
					// stored 4 means option 1, and neither bit means 0. Both bits set, or any
					// error, falls through to 0.
					switch (qualifier & 6)
					{
						
						case 0: 
							return 0;
						
						case 2: 
							return 2;
						
						case 4:  {
							return 1;
						}
						}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
				return 0;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public com.renvonix.repository.RepositoryIdentifier[] getUserRepositories(BoundUser user, bool serverOnly)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserRepositories", new object[]{user, new java.lang.Boolean(serverOnly)});
			try
			{
				// serverOnly is handed to the spider, which picks the repositories. Any exception,
				// including one for an unknown user, becomes AdminException.
				GetRepositoriesSpider spider = new GetRepositoriesSpider(serverOnly);
				int qualifier = this.getObjectQualifier(0, 0, user);
				this.runSpider(0, 0, user, spider);
				return spider.getRepositoryIdentifiers();
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BoundUser[] getUsersForPolicy(PublishingPolicy policy, bool includeOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUsersForPolicy", new object[]{policy, new java.lang.Boolean(includeOwner)});
			try
			{
				// Builds the union of the policy's users, each named team's owner and members, and
				// each role's members, with the HashSet dropping duplicates. The policy owner
				// joins only when includeOwner is true.
				com.fenvovio.jgl.HashSet userSet = new com.fenvovio.jgl.HashSet();
				if ((includeOwner) && (policy.owner != null))
				{
					userSet.put(policy.owner);
				}
				java.util.Enumeration users = policy.getUsers().elements();
				while (users.hasMoreElements())
				{
					userSet.put(users.nextElement());
				}
				java.util.Enumeration teams = policy.getTeamNames().elements();
				while (teams.hasMoreElements())
				{
					System.String teamName = (System.String) teams.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					GetOwnerAndMemberSpider spider = new GetOwnerAndMemberSpider(1);
					this.runSpider(1, 0, teamThumbnail, spider);
					BoundUser[] members = spider.getMembers();
					BoundUser teamOwner = spider.getOwner();
					if (teamOwner != null)
					{
						userSet.put(teamOwner);
					}
					for (int i = 0; i < members.Length; i++)
					{
						userSet.put(members[i]);
					}
				}
				java.util.Enumeration roles = policy.getRoles().elements();
				while (roles.hasMoreElements())
				{
					Role role = (Role) roles.nextElement();
					GetOwnerAndMemberSpider spider = new GetOwnerAndMemberSpider(2);
					this.runSpider(2, 0, role, spider);
					BoundUser[] members = spider.getMembers();
					for (int i = 0; i < members.Length; i++)
					{
						userSet.put(members[i]);
					}
				}
				// Array order follows the HashSet's enumeration, not the order in the policy.
				BoundUser[] userArray = new BoundUser[userSet.size()];
				java.util.Enumeration userList = userSet.elements();
				int index = 0;
				while (userList.hasMoreElements())
				{
					userArray[index] = (BoundUser) userList.nextElement();
					index++;
				}
				return userArray;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BoundUser[] getUsersForPublishing(Publishing3 publishing, bool includeOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUsersForPublishing", new object[]{publishing, new java.lang.Boolean(includeOwner)});
			try
			{
				com.fenvovio.jgl.HashSet userSet = new com.fenvovio.jgl.HashSet();
				// Each principal ID is tried as a user, then a team, then a role, and IDs that
				// match none are skipped. Unlike getUsersForPolicy, teams contribute only their
				// members here, not their owner.
				com.renvonix.utils.Guid ownerID = publishing.getOwnerID();
				BoundUser owner = null;
				if (ownerID != null)
				{
					owner = this.getUserForPrincipalID(ownerID, true);
					if (owner != null)
					{
						userSet.put(owner);
					}
				}
				java.util.Enumeration principalIDs = publishing.getPrincipalIDs().elements();
				while (principalIDs.hasMoreElements())
				{
					ownerID = (com.renvonix.utils.Guid) principalIDs.nextElement();
					BoundUser user = this.getUserForPrincipalID(ownerID, true);
					if (user != null)
					{
						userSet.put(user);
					}
					else
					{
						TeamThumbnail teamThumbnail = this.getTeamForPrincipalID(ownerID, true);
						if (teamThumbnail != null)
						{
							GetOwnerAndMemberSpider spider = new GetOwnerAndMemberSpider(1);
							this.runSpider(1, 0, teamThumbnail, spider);
							BoundUser[] members = spider.getMembers();
							for (int i = 0; i < members.Length; i++)
							{
								userSet.put(members[i]);
							}
						}
						else
						{
							Role role = this.getRoleForPrincipalID(ownerID, true);
							if (role != null)
							{
								GetOwnerAndMemberSpider spider = new GetOwnerAndMemberSpider(2);
								this.runSpider(2, 0, role, spider);
								BoundUser[] members = spider.getMembers();
								for (int i = 0; i < members.Length; i++)
								{
									userSet.put(members[i]);
								}
							}
						}
					}
				}
				// The owner is removed at the end, so an owner who is also a listed principal or a
				// team member is still left out when includeOwner is false.
				if ((!includeOwner) && (owner != null))
				{
					userSet.remove(owner);
				}
				BoundUser[] users = new BoundUser[userSet.size()];
				java.util.Enumeration userList = userSet.elements();
				int index = 0;
				while (userList.hasMoreElements())
				{
					users[index] = (BoundUser) userList.nextElement();
					index++;
				}
				return users;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getUserStatus(BoundUser user, BoundUser withRespectToUser)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUserStatus", new object[]{user, withRespectToUser});
			try
			{
				// Status bits: 1 means no session and 2 means a session exists; 16, 32 or 64 stand
				// for session status 1, 2 or 3. Bit 256 is set when withRespectToUser has a
				// contact link to the user, and 512 when it has a blocked link. For example,
				// session qualifier 0x202 gives status 2|32 = 34, and 290 with a contact link.
				int status = 0;
				int qualifier = getObjectQualifier(0, 0, user);
				if ((qualifier & 1) == 0)
				{
					throw new com.renvonix.utils.UserNotFoundException(user);
				}
				ClientSession clientSession = this.getClientSession(user, true);
				if (clientSession == null)
				{
					status |= 1;
				}
				else
				{
					status |= 2;
					qualifier = getObjectQualifier(9, 0, clientSession);
					// Only the low four bits hold the status written by setUserExtendedStatus. The
					// assistant status bits (0xF00) written by setRenvonixAssistantStatus are
					// masked off here.
					int clientStatus = qualifier & 15;
					switch (clientStatus)
					{
						
						case 1:  {
							status |= 16;
							break;
						}
						
						case 2:  {
							status |= 32;
							break;
						}
						
						case 3:  {
							status |= 64;
							break;
						}
						}
				}
				bool isLinkExists;
				if (doesLinkExist(0, 0, withRespectToUser, 0, 0, user, 2))
				{
					isLinkExists = true;
				}
				else
				{
					isLinkExists = false;
				}
				if (isLinkExists)
				{
					status |= 256;
				}
				bool isLinkExists2;
				if (doesLinkExist(0, 0, withRespectToUser, 0, 0, user, 3))
				{
					isLinkExists2 = true;
				}
				else
				{
					isLinkExists2 = false;
				}
				if (isLinkExists2)
				{
					status |= 512;
				}
				return status;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				switch (e.error)
				{
					
					case 1: 
						throw new com.renvonix.utils.UserNotFoundException(user);
					
					default: 
						throw new AdminException(e);
					}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public BoundUser[] getUsersWithCalendarEvents()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "getUsersWithCalendarEvents", new object[]{});
			try
			{
				com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
				object[] users = this.getObjectComponents(0, 0);
				foreach (BoundUser user in users)
				{
					int qualifier = getObjectQualifier(0, 0, user);
					// The 0x10000 bit is the one setUserHasCalendarEvents writes and addUser sets
					// through it.
					if ((qualifier & 0x10000) != 0)
					{
						result.add(user);
					}
				}
				BoundUser[] usersResult = new BoundUser[result.size()];
				result.copyTo(usersResult);
				return usersResult;
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void issueCalendarEvent(BoundUser user, CalendarEventClass.EventData eventData)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "issueCalendarEvent", new object[]{user, eventData});
			try
			{
				ClientSession clientSession = this.getClientSession(user, true);
				// Users without a session get nothing and no error. Otherwise event 106 is fired
				// at their session object.
				if (clientSession != null)
				{
					this.fireEvent(9, 0, clientSession, 106, eventData);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(t, false, false);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool isUserEnabled(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "isUserEnabled", new object[]{user});
			try
			{
				// Any error, including one for a user not in the web, becomes AdminException
				// rather than false.
				int qualifier = getObjectQualifier(0, 0, user);
				bool isUserEnabled;
				if ((qualifier & 1) == 0)
				{
					isUserEnabled = false;
				}
				else
				{
					isUserEnabled = true;
				}
				return isUserEnabled;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public bool isUserPublishedToAll(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "isUserPublishedToAll", new object[]{user});
			try
			{
				// Published to all is a member link (0) from the permiscuous-users singleton to
				// the user.
				return this.doesLinkExist(4, 0, SingletonKeyProducer.SINGELTON_KEY, 0, 0, user, 0);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public SecureObjectPolicy lockToPolicy(BoundUser owner, BoundUser requester, bool isAdmin, SecureObjectLock3 secureObjectLock)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "lockToPolicy", new object[]{owner, requester, new java.lang.Boolean(isAdmin), secureObjectLock});
			try
			{
				// Non-admins get a policy with a null owner and only the entries that concern
				// them. Those are their own user principal and the roles and teams whose principal
				// IDs the requester's GetPrincipalsSpider reports. Admins get the owner and every
				// entry.
				SecureObjectPolicy result = new SecureObjectPolicy(!isAdmin?null:owner, secureObjectLock.secureObjectType, secureObjectLock.getDefaultUserAccess());
				GetPrincipalsSpider requesterPrincipalsSpider = new GetPrincipalsSpider();
				this.runSpider(0, 0, requester, requesterPrincipalsSpider);
				java.util.Enumeration principalIDEnumeration = secureObjectLock.getPrincipalIDs();
				while (principalIDEnumeration.hasMoreElements())
				{
					com.renvonix.utils.Guid principalID = (com.renvonix.utils.Guid) principalIDEnumeration.nextElement();
					BoundUser user = this.getUserForPrincipalID(principalID, true);
					if (user != null)
					{
						if ((isAdmin) || principalID.Equals(requesterPrincipalsSpider.getUserPrincipalID()))
						{
							result.setUserPolicy(user, secureObjectLock.getPrincipalAccess(principalID), secureObjectLock.getPrincipalNotification(principalID));
						}
					}
					// Each principal ID is checked against users, roles and teams in turn, with no
					// else between the checks. IDs found in none of them are ignored.
					Role role = this.getRoleForPrincipalID(principalID, true);
					if (role != null)
					{
						if ((isAdmin) || requesterPrincipalsSpider.containsRolePrincipalID(principalID))
						{
							result.setRolePolicy(role, secureObjectLock.getPrincipalAccess(principalID), secureObjectLock.getPrincipalNotification(principalID));
						}
					}
					TeamThumbnail team = this.getTeamForPrincipalID(principalID, true);
					if (team != null)
					{
						if ((isAdmin) || requesterPrincipalsSpider.containsTeamPrincipalID(principalID))
						{
							result.setTeamPolicy(team.getTeamName(), secureObjectLock.getPrincipalAccess(principalID), secureObjectLock.getPrincipalNotification(principalID));
						}
					}
				}
				java.util.Enumeration childLockTypeEnumeration = secureObjectLock.getChildDefaultLocks();
				while (childLockTypeEnumeration.hasMoreElements())
				{
					SecureObjectLock3 childSecureObjectLock = (SecureObjectLock3) childLockTypeEnumeration.nextElement();
					// Child default locks are converted by recursion with the same owner,
					// requester and admin flag, so the filtering above applies at every depth.
					SecureObjectPolicy childSecureObjectPolicy = this.lockToPolicy(owner, requester, isAdmin, childSecureObjectLock);
					result.setDefaultChildPolicy(childSecureObjectPolicy);
				}
				return result;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void noteCollaborationSessionModeChange(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "noteCollaborationSessionModeChange", new object[]{thumbnail});
			try
			{
				try
				{
					// The shell's thumbnail and component 0 are both replaced before event 103
					// fires at the session. A thumbnail not in the web makes the component lookup
					// fail; that error is reported, and nothing fires.
					CollaborationSessionShell shell = (CollaborationSessionShell) this.getObjectComponent(10, 0, thumbnail, 1);
					shell.setThumbnail(thumbnail);
					this.setObjectComponent(10, 0, thumbnail, 0, thumbnail);
					this.fireEvent(10, 0, thumbnail, 103, null);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void noteCollaborationSessionParticipantsChange(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, com.fenvovio.jgl.Sequence allParticipantUsers)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "noteCollaborationSessionParticipantsChange", new object[]{thumbnail, allParticipantUsers});
			try
			{
				try
				{
					CollaborationSessionShell shell = (CollaborationSessionShell) this.getObjectComponent(10, 0, thumbnail, 1);
					// Builds the constraints from scratch with all participants and stores them
					// under the same owner and precedence as addOrUpdateCollaborationSession. The
					// earlier entry is replaced, not added to.
					ImpersonationConstraints constraints = new ImpersonationConstraints(shell.impersonationContext, -1L);
					java.util.Enumeration userEnumeration = allParticipantUsers.elements();
					while (userEnumeration.hasMoreElements())
					{
						BoundUser user = (BoundUser) userEnumeration.nextElement();
						constraints.addUser(user);
					}
					this.setImpersonationContext(this, 1, shell.impersonationContext, constraints);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void notifyUserPropertiesChange(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "notifyUserPropertiesChange", new object[]{user});
			try
			{
				try
				{
					// Fired once at the notifier object (class 12) with event 100.
					// createClientSession links the notifier as member to each session it makes.
					this.fireEvent(12, 0, this.clientSessionNotifier, 100, new UserPropertiesEventClass.EventData(user));
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/PrincipalsNotFoundException;com/renvonix/admin/AdminException;")]
		public SecureObjectLock3 policyToLock(BoundUser owner, SecureObjectPolicy policy)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "policyToLock", new object[]{owner, policy});
			try
			{
				// The private overload builds the whole lock, children included, while adding
				// every unresolved user, role and team to one exception. That exception is thrown
				// only after the full walk, listing all missing principals at once, and the built
				// lock is then not returned.
				PrincipalsNotFoundException notFoundException = new PrincipalsNotFoundException();
				SecureObjectLock3 result = this.policyToLock(owner, policy, notFoundException);
				if (notFoundException.principalCount() > 0)
				{
					throw notFoundException;
				}
				return result;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Publishing3 policyToPublishing(PublishingPolicy policy)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "policyToPublishing", new object[]{policy});
			try
			{
				// Every principal is looked up with canBeNull true, so users, teams and roles
				// without a principal ID are dropped silently. verifyPublishing reports such
				// principals instead. A null policy owner gives a null owner ID.
				com.renvonix.utils.Guid ownerID = policy.owner != null?this.getPrincipalIDForUser(policy.owner, true):null;
				bool isPublishedToAll = policy.isPublishedToAll;
				Publishing3 publishing = new Publishing3(ownerID, isPublishedToAll);
				java.util.Enumeration users = policy.getUsers().elements();
				while (users.hasMoreElements())
				{
					BoundUser user = (BoundUser) users.nextElement();
					ownerID = this.getPrincipalIDForUser(user, true);
					if (ownerID != null)
					{
						publishing.addPrincipalID(ownerID);
					}
				}
				java.util.Enumeration teamNames = policy.getTeamNames().elements();
				while (teamNames.hasMoreElements())
				{
					System.String teamName = (System.String) teamNames.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					ownerID = this.getPrincipalIDForTeam(teamThumbnail, true);
					if (ownerID != null)
					{
						publishing.addPrincipalID(ownerID);
					}
				}
				java.util.Enumeration roles = policy.getRoles().elements();
				while (roles.hasMoreElements())
				{
					Role role = (Role) roles.nextElement();
					ownerID = this.getPrincipalIDForRole(role, true);
					if (ownerID != null)
					{
						publishing.addPrincipalID(ownerID);
					}
				}
				return publishing;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PublishingPolicy publishingToPolicy(Publishing3 publishing)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "publishingToPolicy", new object[]{publishing});
			try
			{
				com.renvonix.utils.Guid ownerID = publishing.getOwnerID();
				BoundUser owner = null;
				if (ownerID != null)
				{
					owner = this.getUserForPrincipalID(ownerID, true);
				}
				bool canPublishToAll = publishing.getCanPublishToAll();
				bool isPublishedToAll = publishing.IsPublishedToAll;
				PublishingPolicy policy = new PublishingPolicy(owner, canPublishToAll, isPublishedToAll);
				// Each principal ID resolves to the first of user, team or role that knows it, and
				// unknown IDs are dropped. The owner stays null when its ID does not belong to a
				// user.
				java.util.Enumeration principalIDs = publishing.getPrincipalIDs().elements();
				while (principalIDs.hasMoreElements())
				{
					ownerID = (com.renvonix.utils.Guid) principalIDs.nextElement();
					BoundUser user = this.getUserForPrincipalID(ownerID, true);
					if (user != null)
					{
						policy.addUser(user);
					}
					else
					{
						TeamThumbnail teamThumbnail = this.getTeamForPrincipalID(ownerID, true);
						if (teamThumbnail != null)
						{
							policy.addTeamName(teamThumbnail.getTeamName());
						}
						else
						{
							Role role = this.getRoleForPrincipalID(ownerID, true);
							if (role != null)
							{
								policy.addRole(role);
							}
						}
					}
				}
				return policy;
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeClientSession(IClientSessionSynchronous clientSession)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeClientSession", new object[]{clientSession});
			try
			{
				try
				{
					// terminate(true) runs before removal from the web. If it throws, the session
					// stays in the web and the error is only reported.
					clientSession.terminate(true);
					this.removeObject(9, 0, clientSession);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeCollaborationSession", new object[]{thumbnail});
			try
			{
				try
				{
					// An unknown thumbnail is a no-op. Otherwise the shell stored as component 1
					// is terminated before the session object is removed.
					bool exists = this.doesObjectExist(10, 0, thumbnail);
					if (exists)
					{
						CollaborationSessionShell shell = (CollaborationSessionShell) this.getObjectComponent(10, 0, thumbnail, 1);
						shell.terminate(true);
						this.removeObject(10, 0, thumbnail);
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeConnection(com.renvonix.net.PeerEndPoint peerEndPoint)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeConnection", new object[]{peerEndPoint});
			try
			{
				try
				{
					// Errors, including one for an end point not in the web, are swallowed without
					// any report.
					this.removeObject(7, 0, peerEndPoint);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeImpersonationContext(System.Object owner, ImpersonationContext context)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeImpersonationContext", new object[]{owner, context});
			try
			{
				System.Object o = this.impersonationMap;
				// Runs under a lock on impersonationMap. Removing the last owner drops the
				// context's entry, so getImpersonationConstraints then returns null for that
				// context.
				lock (o)
				{
					com.fenvovio.jgl.HashMap ownerMap = (com.fenvovio.jgl.HashMap) impersonationMap.get(context);
					if (ownerMap != null)
					{
						ownerMap.remove(owner);
						if (ownerMap.isEmpty())
						{
							this.impersonationMap.remove(context);
						}
					}
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeRepository(com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeRepository", new object[]{thumbnail});
			try
			{
				try
				{
					com.renvonix.repository.DesignRepositoryThumbnail incumbentThumbnail = (com.renvonix.repository.DesignRepositoryThumbnail) this.getObjectComponent(3, 0, thumbnail.getIdentifier(), 1);
					// The object is removed only when the given thumbnail's design repository
					// equals the stored one. A thumbnail whose repository was replaced by
					// addRepository under the same identifier therefore leaves the newer entry in
					// place.
					if (thumbnail.getDesignRepository().Equals(incumbentThumbnail.getDesignRepository()))
					{
						this.removeObject(3, 0, thumbnail.getIdentifier());
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeRepositoryService(com.renvonix.repository.IRepositoryService service)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeRepositoryService", new object[]{service});
			try
			{
				try
				{
					// The shell stored as component 1 by addRepositoryService is terminated before
					// the service object is removed. A failure at either step is reported, and the
					// service may stay in the web.
					RepositoryServiceShell serviceShell = (RepositoryServiceShell) this.getObjectComponent(8, 0, service, 1);
					serviceShell.terminate(true);
					this.removeObject(8, 0, service);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeTeam(TeamThumbnail teamThumbnail)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeTeam", new object[]{teamThumbnail});
			try
			{
				try
				{
					this.removeObject(1, 0, teamThumbnail);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void removeUser(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "removeUser", new object[]{user});
			try
			{
				try
				{
					this.removeObject(0, 0, user);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void renameRepository(com.renvonix.repository.RepositoryIdentifier currentIdentifier, System.String newName)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "renameRepository", new object[]{currentIdentifier, newName});
			try
			{
				try
				{
					// The new identifier keeps the GUID and v3Name and changes only the name. The
					// new thumbnail copies repository, owner and read-only flag from the stored
					// one.
					com.renvonix.repository.RepositoryIdentifier newIdentifier = new com.renvonix.repository.RepositoryIdentifier(currentIdentifier.guid, newName, currentIdentifier.v3Name);
					com.renvonix.repository.DesignRepositoryThumbnail oldThumbnail = (com.renvonix.repository.DesignRepositoryThumbnail) this.getObjectComponent(3, 0, currentIdentifier, 1);
					com.renvonix.repository.DesignRepositoryThumbnail newThumbnail = new com.renvonix.repository.DesignRepositoryThumbnail(newIdentifier, oldThumbnail.getDesignRepository(), oldThumbnail.getOwner(), oldThumbnail.isReadOnly());
					// The key component is changed first. The next call finds the object by
					// newIdentifier, so the two calls must stay in this order.
					this.setObjectComponent(3, 0, currentIdentifier, 0, newIdentifier);
					this.setObjectComponent(3, 0, newIdentifier, 1, newThumbnail);
					// Event 103 fires under newIdentifier, after both components have been
					// updated.
					this.fireEvent(3, 0, newIdentifier, 103, null);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public void setAddedToContacts(BoundUser user, BoundUser contactUser)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setAddedToContacts", new object[]{user, contactUser});
			try
			{
				this.verifyUserExists(user);
				this.verifyUserExists(contactUser);
				try
				{
					int qualifier = 1;
					// Sets the added-to-contacts bit (mask 1, value 1) on contactUser's contact
					// link to the user. Both users are checked first, so a missing one fails
					// before any change.
					this.setLinkQualifier(0, 0, contactUser, 0, 0, user, 2, 1, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void setRenvonixAssistantStatus(BoundUser user, int status)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setRenvonixAssistantStatus", new object[]{user, new java.lang.Integer(status)});
			try
			{
				try
				{
					IClientSessionSynchronous clientSession = this.getClientSession(user, false);
					object[] renvonixAssistantSet = this.getObjectComponents(11, 0);
					foreach(RenvonixAssistant renvonixAssistant in renvonixAssistantSet)
					{
						// Status 0, 1, 2 and 3 become 256, 512, 768 and 1024 in bits 0xF00 of the
						// session qualifier, and any other status writes 0 there. The value is
						// written only if some assistant has an assistant link (6) to the user's
						// session, as createClientSession makes from the attributes.
						if (this.doesLinkExist(11, 0, renvonixAssistant, 9, 0, clientSession, 6))
						{
							int renvonixAssistantQualifier = 0;
							switch (status)
							{
								
								case 1:  {
									renvonixAssistantQualifier = 512;
									break;
								}
								
								case 2:  {
									renvonixAssistantQualifier = 768;
									break;
								}
								
								case 0:  {
									renvonixAssistantQualifier = 256;
									break;
								}
								
								case 3:  {
									renvonixAssistantQualifier = 1024;
									break;
								}
								}
							this.setObjectQualifier(9, 0, clientSession, 3840, renvonixAssistantQualifier);
						}
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public void setBlockedUser(BoundUser user, BoundUser blockedUser)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setBlockedUser", new object[]{user, blockedUser});
			try
			{
				this.verifyUserExists(user);
				this.verifyUserExists(blockedUser);
				try
				{
					int qualifier = 0;
					// Unlike blockUsers, this sets the blocked link directly. It does not touch
					// contact qualifiers and returns no persistence sets.
					this.setLink(0, 0, user, 0, 0, blockedUser, 3, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CollaborationSessionData setCollaborationSessionPublishingPolicy(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, PublishingPolicy policy)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setCollaborationSessionPublishingPolicy", new object[]{thumbnail, policy});
			try
			{
				try
				{
					CollaborationSessionShell shell = (CollaborationSessionShell) this.getObjectComponent(10, 0, thumbnail, 1);
					// The leader becomes the owner, and -1 as the permiscuous class skips the
					// published-to-all handling. The participants returned are getUsersForPolicy's
					// users without the policy owner, minus the shell's owner.
					this.setPublishingPolicy(10, 0, thumbnail, - 1, - 1, policy, thumbnail.leaderUser);
					com.fenvovio.jgl.Array participantUsers = new com.fenvovio.jgl.Array();
					foreach (BoundUser policyUser in this.getUsersForPolicy(policy, false))
					{
						if (!policyUser.Equals(shell.owner))
						{
							participantUsers.add(policyUser);
						}
					}
					return new CollaborationSessionData(thumbnail, shell.impersonationContext, participantUsers);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public void setContact(BoundUser user, BoundUser contactUser)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setContact", new object[]{user, contactUser});
			try
			{
				this.verifyUserExists(user);
				this.verifyUserExists(contactUser);
				try
				{
					int qualifier = 0;
					// Qualifier 0 here, while setContacts picks 0 or 1 from bit 32 of the spider's
					// info.
					this.setLink(0, 0, user, 0, 0, contactUser, 2, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public com.fenvovio.jgl.HashMap setContacts(BoundUser user, com.fenvovio.jgl.HashSet contactUserSet)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setContacts", new object[]{user, contactUserSet});
			try
			{
				// All contacts are checked first, so one missing contact aborts the call before
				// any link changes.
				PrincipalsNotFoundException principalsNotFoundException = new PrincipalsNotFoundException();
				java.util.Enumeration contactUsers = contactUserSet.elements();
				while (contactUsers.hasMoreElements())
				{
					BoundUser contactUser = (BoundUser) contactUsers.nextElement();
					if (!this.doesObjectExist(0, 0, contactUser))
					{
						principalsNotFoundException.addUser(contactUser);
					}
				}
				if (principalsNotFoundException.principalCount() > 0)
				{
					throw principalsNotFoundException;
				}
				// The spider from the user runs once, before any change. Its info drives the
				// adding, clearing and removing below.
				GetLinkedUsersSpider spider = new GetLinkedUsersSpider();
				this.runSpider(0, 0, user, spider);
				com.fenvovio.jgl.HashSet affectedSet = new com.fenvovio.jgl.HashSet();
				contactUsers = contactUserSet.elements();
				while (contactUsers.hasMoreElements())
				{
					BoundUser contactUser = (BoundUser) contactUsers.nextElement();
					int userInfo = spider.getUserInfo(contactUser);
					// Bit 2 is treated as an existing contact link, so only new contacts get a
					// link. Its qualifier is 0 when bit 32 is set and 1 (added to contacts)
					// otherwise.
					if ((userInfo & 2) == 0)
					{
						int qualifier = ((userInfo & 32) != 0)?0:1;
						this.setLink(0, 0, user, 0, 0, contactUser, 2, qualifier);
						affectedSet.put(user);
						affectedSet.put(contactUser);
					}
					if ((userInfo & 4) != 0)
					{
						int qualifierGen = 0;
						this.setLinkQualifier(0, 0, contactUser, 0, 0, user, 2, 1, qualifierGen);
						affectedSet.put(user);
						affectedSet.put(contactUser);
					}
					// Adding someone as a contact also removes a blocked link from the user to
					// them. This removal alone does not mark either user as affected.
					if (this.doesLinkExist(0, 0, user, 0, 0, contactUser, 3))
					{
						this.removeLink(0, 0, user, 0, 0, contactUser, 3);
					}
				}
				java.util.Enumeration linkedUsers = spider.getUsers().elements();
				while (linkedUsers.hasMoreElements())
				{
					BoundUser linkedUser = (BoundUser) linkedUsers.nextElement();
					int userInfo = spider.getUserInfo(linkedUser);
					// Users the spider reported as contacts (bit 2) but missing from the new set
					// lose their contact link. For example, with old contacts A and B and a new
					// set of B and C, C gains a link, A loses its link, and B keeps its link.
					if (((contactUserSet.get(linkedUser)) == null) && ((userInfo & 2) != 0))
					{
						this.removeLink(0, 0, user, 0, 0, linkedUser, 2);
						affectedSet.put(user);
						affectedSet.put(linkedUser);
					}
				}
				com.fenvovio.jgl.HashMap persistanceSetMap = new com.fenvovio.jgl.HashMap();
				java.util.Enumeration affectedUsers = affectedSet.elements();
				while (affectedUsers.hasMoreElements())
				{
					BoundUser affectedUser = (BoundUser) affectedUsers.nextElement();
					spider = new GetLinkedUsersSpider();
					this.runSpider(0, 0, affectedUser, spider);
					persistanceSetMap.put(affectedUser, spider.getPersistanceSets());
				}
				return persistanceSetMap;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setImpersonationContext(System.Object owner, int precedence, ImpersonationContext context, ImpersonationConstraints constraints)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setImpersonationContext", new object[]{owner, new java.lang.Integer(precedence), context, constraints});
			try
			{
				// Creates the context's owner map on first use. A second call with the same owner
				// replaces that owner's entry, while entries from different owners sit side by
				// side and compete by precedence.
				com.fenvovio.jgl.HashMap ownerMap = (com.fenvovio.jgl.HashMap) this.impersonationMap.get(context);
				if (ownerMap == null)
				{
					ownerMap = new com.fenvovio.jgl.HashMap();
					this.impersonationMap.put(context, ownerMap);
				}
				ownerMap.put(owner, new SystemWeb.ImpersonationOwnerInfo(precedence, constraints));
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setMessageRecipients(com.renvonix.messaging.Message message, com.fenvovio.jgl.Sequence principalIDs)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setMessageRecipients", new object[]{message, principalIDs});
			try
			{
				java.util.Enumeration principalIDEnumeration = principalIDs.elements();
				while (principalIDEnumeration.hasMoreElements())
				{
					com.renvonix.utils.Guid ownerID = (com.renvonix.utils.Guid) principalIDEnumeration.nextElement();
					try
					{
						// Each principal is tried as a user, then a team, then a role. One that
						// matches none is reported, and the loop goes on with the next principal.
						BoundUser user = this.getUserForPrincipalID(ownerID, true);
						if (user != null)
						{
							message.addUserRecipient(user);
						}
						else
						{
							TeamThumbnail teamThumbnail = this.getTeamForPrincipalID(ownerID, true);
							if (teamThumbnail != null)
							{
								message.addTeamRecipient(teamThumbnail.getTeamName());
							}
							else
							{
								Role role = this.getRoleForPrincipalID(ownerID, true);
								if (role != null)
								{
									message.addRoleRecipient(role);
								}
								else
								{
									throw new java.lang.Exception(new java.lang.StringBuffer().append("SystemWeb.setMessageRecipients: principal not found ").append(ownerID).ToString());
								}
							}
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Publishing3 setRepositoryPublishing(com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, Publishing3 publishing, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setRepositoryPublishing", new object[]{repositoryIdentifier, publishing, correctOwner});
			try
			{
				// Repositories publish through class 3 with the permiscuous-repositories singleton
				// (class 5). Both keys use component 0.
				return this.setPublishing(3, 0, repositoryIdentifier, 5, 0, publishing, correctOwner);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Publishing3 setRepositoryPublishingPolicy(com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, PublishingPolicy policy, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setRepositoryPublishingPolicy", new object[]{repositoryIdentifier, policy, correctOwner});
			try
			{
				return this.setPublishingPolicy(3, 0, repositoryIdentifier, 5, 0, policy, correctOwner);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Publishing3 setTeamPublishing(TeamThumbnail teamThumbnail, Publishing3 publishing, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setTeamPublishing", new object[]{teamThumbnail, publishing, correctOwner});
			try
			{
				// Teams publish through class 1 with the permiscuous-teams singleton (class 6).
				return this.setPublishing(1, 0, teamThumbnail, 6, 0, publishing, correctOwner);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public Publishing3 setTeamPublishingPolicy(TeamThumbnail teamThumbnail, PublishingPolicy policy, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setTeamPublishingPolicy", new object[]{teamThumbnail, policy, correctOwner});
			try
			{
				return this.setPublishingPolicy(1, 0, teamThumbnail, 6, 0, policy, correctOwner);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public void setUserExtendedStatus(BoundUser user, int status)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setUserExtendedStatus", new object[]{user, new java.lang.Integer(status)});
			try
			{
				try
				{
					ClientSession clientSession = this.getClientSession(user, false);
					int qualifier = 0;
					// Maps 16, 32 and 64 to 1, 2 and 3, the inverse of getUserStatus, and any
					// other value clears the bits. A user with no session fails in
					// getClientSession, and that error is only reported.
					switch (status)
					{
						
						case 16:  {
							qualifier = 1;
							break;
						}
						
						case 32:  {
							qualifier = 2;
							break;
						}
						
						case 64:  {
							qualifier = 3;
							break;
						}
						}
					// Mask 15 limits the write to the low four bits, leaving the assistant status
					// bits untouched.
					this.setObjectQualifier(9, 0, clientSession, 15, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setUserHasCalendarEvents(BoundUser user, bool hasCalendarEvents)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setUserHasCalendarEvents", new object[]{user, new java.lang.Boolean(hasCalendarEvents)});
			try
			{
				try
				{
					// Only the 0x10000 bit changes, so the enabled and forwarding bits survive.
					int qualifier = hasCalendarEvents?0x10000:0;
					this.setObjectQualifier(0, 0, user, 0x10000, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setUserPublishedToAll(BoundUser user, bool isPublishedToAll)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setUserPublishedToAll", new object[]{user, new java.lang.Boolean(isPublishedToAll)});
			try
			{
				try
				{
					// The link from the permiscuous-users singleton is added or removed only when
					// the requested state differs from the current one.
					bool alreadyPublishsed = this.doesLinkExist(4, 0, SingletonKeyProducer.SINGELTON_KEY, 0, 0, user, 0);
					if (isPublishedToAll && !alreadyPublishsed)
					{
						int qualifier = 0;
						this.setLink(4, 0, SingletonKeyProducer.SINGELTON_KEY, 0, 0, user, 0, qualifier);
					}
					else if ((!isPublishedToAll) && alreadyPublishsed)
					{
						this.removeLink(4, 0, SingletonKeyProducer.SINGELTON_KEY, 0, 0, user, 0);
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setUserForwardingOptions(BoundUser user, int forwardingOptions)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setUserForwardingOptions", new object[]{user, new java.lang.Integer(forwardingOptions)});
			try
			{
				try
				{
					int qualifier = getObjectQualifier(0, 0, user);
					int userForwardingQualifier = qualifier & 6;
					// The early return compares the raw stored bits with the option number. For
					// option 2, stored as 2, an equal value returns early; for option 1, stored as
					// 4, the test compares 4 with 1 and rewrites the same bits. Options other than
					// 1 and 2 store 0.
					if (userForwardingQualifier == forwardingOptions)
					{
						return ;
					}
					switch (forwardingOptions)
					{
						
						case 2: 
							qualifier = 2;
							break;
						
						case 1:  {
							qualifier = 4;
							break;
						}
						
						default: 
							qualifier = 0;
							break;
						}
					this.setObjectQualifier(0, 0, user, 6, qualifier);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setUserPuid(BoundUser user, Puid puid)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setUserPuid", new object[]{user, puid});
			try
			{
				try
				{
					// A null PUID, as reported by isNullPuid, leaves the stored component as it
					// was, so a user keeps an earlier PUID.
					if (!puid.isNullPuid())
					{
						this.setObjectComponent(0, 0, user, 2, puid);
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.utils.ApplicationContext.report(t, false, false);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void syncClients()
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "syncClients", new object[]{});
			try
			{
				// Passes this web to the notifier, which carries out the sync.
				this.clientSessionNotifier.syncClients(this);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void updateTeam(TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "updateTeam", new object[]{teamThumbnail, team, teamSystemInfo});
			try
			{
				try
				{
					// The current state comes from GetTeamSpider and is diffed against team: first
					// members, then roles, then the members of each kept role. The team's owner
					// link is not touched.
					GetTeamSpider spider = new GetTeamSpider(teamThumbnail.getTeamName());
					this.runSpider(1, 0, teamThumbnail, spider);
					Team3 existingTeam = spider.getTeam();
					com.fenvovio.jgl.HashSet deltaUsers = new com.fenvovio.jgl.HashSet();
					com.fenvovio.jgl.HashSet userSetToTest = new com.fenvovio.jgl.HashSet();
					java.util.Enumeration userEnumeration = existingTeam.getMembers().elements();
					while (userEnumeration.hasMoreElements())
					{
						userSetToTest.put(userEnumeration.nextElement());
					}
					userEnumeration = team.getMembers().elements();
					while (userEnumeration.hasMoreElements())
					{
						BoundUser user = (BoundUser) userEnumeration.nextElement();
						// remove returns how many entries went, so 0 means a new member. New
						// members and members whose privileges changed are linked again with their
						// new privileges, and members left in userSetToTest lose their link. For
						// example, with existing A and B, new B and C, and B unchanged, C is
						// linked and A unlinked.
						if ((userSetToTest.remove(user) == 0) || (team.getPrivileges(user) != existingTeam.getPrivileges(user)))
						{
							deltaUsers.put(user);
						}
					}
					userEnumeration = deltaUsers.elements();
					while (userEnumeration.hasMoreElements())
					{
						BoundUser user = (BoundUser) userEnumeration.nextElement();
						try
						{
							int qualifierGen = team.getPrivileges(user);
							this.setLink(1, 0, teamThumbnail, 0, 0, user, 0, qualifierGen);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(t, false, false);
						}
					}
					userEnumeration = userSetToTest.elements();
					while (userEnumeration.hasMoreElements())
					{
						BoundUser user = (BoundUser) userEnumeration.nextElement();
						try
						{
							this.removeLink(1, 0, teamThumbnail, 0, 0, user, 0);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(t, false, false);
						}
					}
					com.fenvovio.jgl.HashSet newRoles = new com.fenvovio.jgl.HashSet();
					com.fenvovio.jgl.HashSet roleNamesToTest = new com.fenvovio.jgl.HashSet();
					com.fenvovio.jgl.HashSet rolesToModify = new com.fenvovio.jgl.HashSet();
					userEnumeration = existingTeam.getRoles().elements();
					while (userEnumeration.hasMoreElements())
					{
						roleNamesToTest.put(userEnumeration.nextElement());
					}
					userEnumeration = team.getRoles().elements();
					while (userEnumeration.hasMoreElements())
					{
						System.String roleName = (System.String) userEnumeration.nextElement();
						// Role names left in roleNamesToTest afterwards were dropped from the
						// team. Names found in both go to rolesToModify for a member diff.
						if (roleNamesToTest.remove(roleName) == 0)
						{
							newRoles.put(roleName);
						}
						else
						{
							rolesToModify.put(roleName);
						}
					}
					userEnumeration = newRoles.elements();
					while (userEnumeration.hasMoreElements())
					{
						System.String roleName = (System.String) userEnumeration.nextElement();
						try
						{
							teamSystemInfo.addRole(roleName);
							com.renvonix.utils.Guid roleID = teamSystemInfo.getRoleID(roleName);
							Role role = new Role(team.Name, roleName);
							int qualifier = 0;
							this.addObject(2, new object[]{role, roleID}, qualifier);
							qualifier = 0;
							this.setLink(1, 0, teamThumbnail, 2, 0, role, 0, qualifier);
							java.util.Enumeration memberEnumeration = team.getMembersOfRole(role.roleName).elements();
							while (memberEnumeration.hasMoreElements())
							{
								BoundUser member = (BoundUser) memberEnumeration.nextElement();
								try
								{
									qualifier = 0;
									this.setLink(2, 0, role, 0, 0, member, 0, qualifier);
								}
								catch (System.Exception e)
								{
									java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
									com.renvonix.utils.ApplicationContext.report(t, false, false);
								}
							}
						}
						catch (System.Exception e)
						{
							java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(t, false, false);
						}
					}
					userEnumeration = roleNamesToTest.elements();
					while (userEnumeration.hasMoreElements())
					{
						System.String roleName = (System.String) userEnumeration.nextElement();
						Role role = new Role(team.Name, roleName);
						try
						{
							// A removed role is dropped from teamSystemInfo before its class-2
							// object is removed. If either step fails, the error is reported and
							// the next role continues.
							teamSystemInfo.removeRole(role.roleName);
							this.removeObject(2, 0, role);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(t, false, false);
						}
					}
					userEnumeration = rolesToModify.elements();
					while (userEnumeration.hasMoreElements())
					{
						System.String roleName = (System.String) userEnumeration.nextElement();
						Role role = new Role(team.Name, roleName);
						try
						{
							// The members of each kept role are diffed the same way as the team
							// members. Links are added for new role members and removed for those
							// no longer in the role.
							com.fenvovio.jgl.HashSet usersToAdd = new com.fenvovio.jgl.HashSet();
							com.fenvovio.jgl.HashSet usersToTest = new com.fenvovio.jgl.HashSet();
							java.util.Enumeration memberEnumeration = existingTeam.getMembersOfRole(role.roleName).elements();
							while (memberEnumeration.hasMoreElements())
							{
								usersToTest.put(memberEnumeration.nextElement());
							}
							memberEnumeration = team.getMembersOfRole(role.roleName).elements();
							while (memberEnumeration.hasMoreElements())
							{
								BoundUser user = (BoundUser) memberEnumeration.nextElement();
								if (usersToTest.remove(user) == 0)
								{
									usersToAdd.put(user);
								}
							}
							memberEnumeration = usersToAdd.elements();
							while (memberEnumeration.hasMoreElements())
							{
								BoundUser user = (BoundUser) memberEnumeration.nextElement();
								try
								{
									int qualifier = 0;
									this.setLink(2, 0, role, 0, 0, user, 0, qualifier);
								}
								catch (System.Exception e)
								{
									java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
									com.renvonix.utils.ApplicationContext.report(t, false, false);
								}
							}
							memberEnumeration = usersToTest.elements();
							while (memberEnumeration.hasMoreElements())
							{
								BoundUser user = (BoundUser) memberEnumeration.nextElement();
								try
								{
									this.removeLink(2, 0, role, 0, 0, user, 0);
								}
								catch (System.Exception e)
								{
									java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
									com.renvonix.utils.ApplicationContext.report(t, false, false);
								}
							}
						}
						catch (System.Exception e)
						{
							java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(t, false, false);
						}
					}
				}
				catch (com.renvonix.objectWeb.ObjectWebException e)
				{
					// Only web errors outside the per-item try blocks reach the caller as
					// AdminException, such as one from the initial spider run.
					throw new AdminException(e);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public void verifyPublishing(PublishingPolicy policy)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "verifyPublishing", new object[]{policy});
			try
			{
				// Disabled users (the 1 bit clear) count as not found, just like users missing
				// from the web. Roles and teams only need to exist. All misses are collected and
				// thrown together, while web errors during the checks become AdminException
				// instead.
				PrincipalsNotFoundException notFoundException = new PrincipalsNotFoundException();
				try
				{
					java.util.Enumeration users = policy.getUsers().elements();
					while (users.hasMoreElements())
					{
						BoundUser user = (BoundUser) users.nextElement();
						bool userExists = this.doesObjectExist(0, 0, user);
						if (userExists)
						{
							int qualifier = getObjectQualifier(0, 0, user);
							if ((qualifier & 1) == 0)
							{
								userExists = false;
							}
						}
						if (!userExists)
						{
							notFoundException.addUser(user);
						}
					}
					java.util.Enumeration roles = policy.getRoles().elements();
					while (roles.hasMoreElements())
					{
						Role role = (Role) roles.nextElement();
						if (!this.doesObjectExist(2, 0, role))
						{
							notFoundException.addRole(role);
						}
					}
					java.util.Enumeration teamNames = policy.getTeamNames().elements();
					while (teamNames.hasMoreElements())
					{
						System.String teamName = (System.String) teamNames.nextElement();
						TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
						if (!this.doesObjectExist(1, 0, teamThumbnail))
						{
							notFoundException.addTeam(teamName);
						}
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
				if (notFoundException.principalCount() > 0)
				{
					throw notFoundException;
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private SecureObjectLock3 policyToLock(BoundUser owner, SecureObjectPolicy policy, PrincipalsNotFoundException notFoundException)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "policyToLock", new object[]{owner, policy, notFoundException});
			try
			{
				// The rights for the policy's secure object type turn each listed access into its
				// implied access rights below.
				SecureObjectRights secureObjectRights = com.renvonix.admin.secureObjects.SecureObjectTypes.getRightsForType(policy.secureObjectType);
				SecureObjectLock3 result = new SecureObjectLock3(policy.secureObjectType);
				result.setDefaultUserAccess(policy.getDefaultUserAccessMask());
				com.renvonix.utils.Guid ownerPrincipalID = null;
				if (owner != null)
				{
					ownerPrincipalID = this.getPrincipalIDForUser(owner, true);
					if (ownerPrincipalID != null)
					{
						// The owner's principal gets access -1, meaning all bits set, and
						// notification 0. A listed user with the same principal ID also gets -1,
						// while other users get the implied rights for their access.
						result.setPrincipalPolicy(ownerPrincipalID, - 1, 0);
					}
				}
				java.util.Enumeration users = policy.getUsers();
				while (users.hasMoreElements())
				{
					BoundUser user = (BoundUser) users.nextElement();
					com.renvonix.utils.Guid ownerID = this.getPrincipalIDForUser(user, true);
					if (ownerID == null)
					{
						notFoundException.addUser(user);
						continue;
					}
					result.setPrincipalPolicy(ownerID, (!ownerID.Equals(ownerPrincipalID))?secureObjectRights.getImpliedAccessRights(policy.getUserAccess(user)): - 1, policy.getUserNotification(user));
				}
				java.util.Enumeration roles = policy.getRoles();
				while (roles.hasMoreElements())
				{
					Role role = (Role) roles.nextElement();
					com.renvonix.utils.Guid roleID = this.getPrincipalIDForRole(role, true);
					if (roleID == null)
					{
						notFoundException.addRole(role);
						continue;
					}
					result.setPrincipalPolicy(roleID, secureObjectRights.getImpliedAccessRights(policy.getRoleAccess(role)), policy.getRoleNotification(role));
				}
				java.util.Enumeration teamNames = policy.getTeamNames();
				while (teamNames.hasMoreElements())
				{
					System.String teamName = (System.String) teamNames.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					com.renvonix.utils.Guid teamID = this.getPrincipalIDForTeam(teamThumbnail, true);
					if (teamID == null)
					{
						notFoundException.addTeam(teamName);
						continue;
					}
					result.setPrincipalPolicy(teamID, secureObjectRights.getImpliedAccessRights(policy.getTeamAccess(teamName)), policy.getTeamNotification(teamName));
				}
				// Explicitly removed teams, roles and users are recorded by principal ID when
				// found and skipped silently otherwise. They never add to notFoundException.
				teamNames = policy.getExplicitlyRemovedTeams().elements();
				while (teamNames.hasMoreElements())
				{
					System.String teamName = (System.String) teamNames.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					com.renvonix.utils.Guid teamID = this.getPrincipalIDForTeam(teamThumbnail, true);
					if (teamID != null)
					{
						result.addExplicitlyRemovedPrincipalID(teamID);
					}
				}
				roles = policy.getExplicitlyRemovedRoles().elements();
				while (roles.hasMoreElements())
				{
					Role role = (Role) roles.nextElement();
					com.renvonix.utils.Guid roleID = this.getPrincipalIDForRole(role, true);
					if (roleID != null)
					{
						result.addExplicitlyRemovedPrincipalID(roleID);
					}
				}
				users = policy.getExplicitlyRemovedUsers().elements();
				while (users.hasMoreElements())
				{
					BoundUser user = (BoundUser) users.nextElement();
					com.renvonix.utils.Guid ownerID = this.getPrincipalIDForUser(user, true);
					if (ownerID != null)
					{
						result.addExplicitlyRemovedPrincipalID(ownerID);
					}
				}
				com.fenvovio.jgl.Sequence childPolicies = policy.getDefaultChildPolicies();
				if (childPolicies != null)
				{
					// Each child policy becomes a child default lock through recursion, sharing
					// notFoundException so misses at any depth are collected together.
					for (com.fenvovio.jgl.InputIterator iterator = childPolicies.start(); !iterator.atEnd(); iterator.advance())
					{
						SecureObjectPolicy childPolicy = (SecureObjectPolicy) iterator.get();
						SecureObjectLock3 childLock = this.policyToLock(owner, childPolicy, notFoundException);
						result.setChildDefaultLock(childPolicy.secureObjectType, childLock);
					}
				}
				return result;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private Publishing3 setPublishing(int objectClassID, int keyComponentID, System.Object key, int permiscuousObjectClassID, int permiscuousKeyComponentID, Publishing3 publishing, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setPublishing", new System.Object[]{
				new java.lang.Integer(objectClassID), 
				new java.lang.Integer(keyComponentID), 
				key, 
				publishing, 
				correctOwner});
			try
			{
				// Here links to users, roles and teams name the far end by key component 1, its
				// principal ID.
				bool ownerIsNull = false;
				com.renvonix.utils.Guid correctOwnerPrincipalID = this.getPrincipalIDForUser(correctOwner, false);
				GetPublishingSpider spider = new GetPublishingSpider(objectClassID, permiscuousObjectClassID, false, true, false);
				this.runSpider(objectClassID, keyComponentID, key, spider);
				com.renvonix.utils.Guid ownerPrincipalID = spider.getOwnerPrincipalID();
				// If there is no owner link, or one to a different principal, the wrong link is
				// removed and an owner link (1) to correctOwner's principal is set. correctOwner
				// must have a principal ID, because the lookup uses canBeNull false.
				if (ownerPrincipalID == null)
				{
					ownerIsNull = true;
				}
				else if (!correctOwnerPrincipalID.Equals(ownerPrincipalID))
				{
					this.removeLink(objectClassID, keyComponentID, key, 0, 1, ownerPrincipalID, 1);
					ownerIsNull = true;
				}
				if (ownerIsNull)
				{
					int qualifier = 0;
					this.setLink(objectClassID, keyComponentID, key, 0, 1, correctOwnerPrincipalID, 1, qualifier);
				}
				com.fenvovio.jgl.HashSet newPrincipals = new com.fenvovio.jgl.HashSet();
				com.fenvovio.jgl.HashSet oldPrincipals = spider.getPrincipalIDSet();
				java.util.Enumeration principalIDEnumeration = publishing.getPrincipalIDs().elements();
				while (principalIDEnumeration.hasMoreElements())
				{
					com.renvonix.utils.Guid principalID = (com.renvonix.utils.Guid) principalIDEnumeration.nextElement();
					// remove returns the count removed, so 0 marks a principal that is new. For
					// example, with old principals A and B and new ones B and C, C is linked, A
					// stays in oldPrincipals and is unlinked, and B is left alone.
					if (oldPrincipals.remove(principalID) == 0)
					{
						newPrincipals.put(principalID);
					}
				}
				java.util.Enumeration newPrincipalEnumeration = newPrincipals.elements();
				while (newPrincipalEnumeration.hasMoreElements())
				{
					com.renvonix.utils.Guid newP = (com.renvonix.utils.Guid) newPrincipalEnumeration.nextElement();
					try
					{
						int qualifier = 0;
						// Each new principal is linked according to what it resolves to, tried as
						// a user, then a role, then a team. One that resolves to none is reported
						// and skipped.
						if (this.getUserForPrincipalID(newP, true) != null)
						{
							this.setLink(objectClassID, keyComponentID, key, 0, 1, newP, 4, qualifier);
						}
						else if (this.getRoleForPrincipalID(newP, true) != null)
						{
							this.setLink(objectClassID, keyComponentID, key, 2, 1, newP, 4, qualifier);
						}
						else if (this.getTeamForPrincipalID(newP, true) != null)
						{
							this.setLink(objectClassID, keyComponentID, key, 1, 1, newP, 4, qualifier);
						}
						else
						{
							throw new java.lang.Exception(new java.lang.StringBuffer().append("SystemWeb.setPublishing (1): principal not found for ID ").append(newP).ToString());
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				// The same user, role, team order decides which link each leftover old principal
				// loses. Failures are reported and the loop continues.
				java.util.Enumeration removedPrincipalEnumeration = oldPrincipals.elements();
				while (removedPrincipalEnumeration.hasMoreElements())
				{
					com.renvonix.utils.Guid removedP = (com.renvonix.utils.Guid) removedPrincipalEnumeration.nextElement();
					try
					{
						if (this.getUserForPrincipalID(removedP, true) != null)
						{
							this.removeLink(objectClassID, keyComponentID, key, 0, 1, removedP, 4);
						}
						else if (this.getRoleForPrincipalID(removedP, true) != null)
						{
							this.removeLink(objectClassID, keyComponentID, key, 2, 1, removedP, 4);
						}
						else if (this.getTeamForPrincipalID(removedP, true) != null)
						{
							this.removeLink(objectClassID, keyComponentID, key, 1, 1, removedP, 4);
						}
						else
						{
							throw new java.lang.Exception(new java.lang.StringBuffer().append("SystemWeb.setPublishing (2): principal not found for ID ").append(removedP).ToString());
						}
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				// A permiscuous class of -1 skips this step. Otherwise the object gains or loses
				// the member link from that class's singleton only when published-to-all changes:
				// false to true adds it, and true to true does nothing.
				if (permiscuousObjectClassID != - 1)
				{
					bool oldPublishedToAll = spider.getIsPublishedToAll();
					bool newPublishedToAll = publishing.IsPublishedToAll;
					if (((oldPublishedToAll == false) && (newPublishedToAll != false)))
					{
						int qualifier = 0;
						this.setLink(permiscuousObjectClassID, permiscuousKeyComponentID, SingletonKeyProducer.SINGELTON_KEY, objectClassID, keyComponentID, key, 0, qualifier);
					}
					else if (((oldPublishedToAll != false) && (newPublishedToAll == false)))
					{
						this.removeLink(permiscuousObjectClassID, permiscuousKeyComponentID, SingletonKeyProducer.SINGELTON_KEY, objectClassID, keyComponentID, key, 0);
					}
				}
				// Returns null when the owner was already right. When the owner link was set or
				// replaced, it returns the publishing re-read by a fresh spider after all the
				// changes.
				if (ownerIsNull == false)
				{
					publishing = null;
				}
				else
				{
					spider = new GetPublishingSpider(objectClassID, permiscuousObjectClassID, false, true, false);
					this.runSpider(objectClassID, keyComponentID, key, spider);
					publishing = spider.getPublishing();
				}
				return publishing;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new AdminException(t);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		private Publishing3 setPublishingPolicy(int objectClassID, int keyComponentID, System.Object key, int permiscuousObjectClassID, int permiscuousKeyComponentID, PublishingPolicy policy, BoundUser correctOwner)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "setPublishingPolicy", new System.Object[]{new java.lang.Integer(objectClassID), new java.lang.Integer(keyComponentID), key, policy, correctOwner});
			try
			{
				// Follows the same steps as setPublishing, but names the far ends by the objects
				// themselves (key component 0) and compares owners as BoundUser values. It always
				// re-reads the publishing at the end, whether or not the owner changed.
				GetPublishingSpider spider = new GetPublishingSpider(objectClassID, permiscuousObjectClassID, true, false, false);
				this.runSpider(objectClassID, keyComponentID, key, spider);
				BoundUser owner = spider.getOwner();
				bool ownerIsNull = false;
				if (owner == null)
				{
					ownerIsNull = true;
				}
				else if (!correctOwner.Equals(owner))
				{
					this.removeLink(objectClassID, keyComponentID, key, 0, 0, owner, 1);
					ownerIsNull = true;
				}
				if (ownerIsNull)
				{
					int qualifier = 0;
					this.setLink(objectClassID, keyComponentID, key, 0, 0, correctOwner, 1, qualifier);
				}
				com.fenvovio.jgl.HashSet newUsers = new com.fenvovio.jgl.HashSet();
				com.fenvovio.jgl.HashSet oldUsers = spider.getUserSet();
				java.util.Enumeration users = policy.getUsers().elements();
				while (users.hasMoreElements())
				{
					BoundUser user = (BoundUser) users.nextElement();
					// Users, roles and team names are diffed as in setPublishing. Whatever is left
					// in the old sets afterwards loses its published-to link (4).
					if (oldUsers.remove(user) == 0)
					{
						newUsers.put(user);
					}
				}
				java.util.Enumeration userEnumeration = newUsers.elements();
				while (userEnumeration.hasMoreElements())
				{
					BoundUser user = (BoundUser) userEnumeration.nextElement();
					try
					{
						int qualifier = 0;
						this.setLink(objectClassID, keyComponentID, key, 0, 0, user, 4, qualifier);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				userEnumeration = oldUsers.elements();
				while (userEnumeration.hasMoreElements())
				{
					BoundUser user = (BoundUser) userEnumeration.nextElement();
					try
					{
						this.removeLink(objectClassID, keyComponentID, key, 0, 0, user, 4);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				com.fenvovio.jgl.HashSet newRoles = new com.fenvovio.jgl.HashSet();
				com.fenvovio.jgl.HashSet oldRoles = spider.getRoleSet();
				java.util.Enumeration roles = policy.getRoles().elements();
				while (roles.hasMoreElements())
				{
					Role role = (Role) roles.nextElement();
					if (oldRoles.remove(role) == 0)
					{
						newRoles.put(role);
					}
				}
				userEnumeration = newRoles.elements();
				while (userEnumeration.hasMoreElements())
				{
					Role role = (Role) userEnumeration.nextElement();
					try
					{
						int qualifier = 0;
						this.setLink(objectClassID, keyComponentID, key, 2, 0, role, 4, qualifier);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				userEnumeration = oldRoles.elements();
				while (userEnumeration.hasMoreElements())
				{
					Role role = (Role) userEnumeration.nextElement();
					try
					{
						this.removeLink(objectClassID, keyComponentID, key, 2, 0, role, 4);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				com.fenvovio.jgl.HashSet newTeams = new com.fenvovio.jgl.HashSet();
				com.fenvovio.jgl.HashSet oldTeams = spider.getTeamSet();
				java.util.Enumeration teamNames = policy.getTeamNames().elements();
				while (teamNames.hasMoreElements())
				{
					System.String teamName = (System.String) teamNames.nextElement();
					if (oldTeams.remove(teamName) == 0)
					{
						newTeams.put(teamName);
					}
				}
				userEnumeration = newTeams.elements();
				while (userEnumeration.hasMoreElements())
				{
					System.String teamName = (System.String) userEnumeration.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					try
					{
						int qualifier = 0;
						this.setLink(objectClassID, keyComponentID, key, 1, 0, teamThumbnail, 4, qualifier);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				userEnumeration = oldTeams.elements();
				while (userEnumeration.hasMoreElements())
				{
					System.String teamName = (System.String) userEnumeration.nextElement();
					TeamThumbnail teamThumbnail = new TeamThumbnail(teamName);
					try
					{
						this.removeLink(objectClassID, keyComponentID, key, 1, 0, teamThumbnail, 4);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						com.renvonix.utils.ApplicationContext.report(t, false, false);
					}
				}
				if (permiscuousObjectClassID != - 1)
				{
					bool oldPublishedToAll = spider.getIsPublishedToAll();
					bool newPublishedToAll = policy.isPublishedToAll;
					if (((oldPublishedToAll == false) && (newPublishedToAll != false)))
					{
						int qualifier = 0;
						this.setLink(permiscuousObjectClassID, permiscuousKeyComponentID, SingletonKeyProducer.SINGELTON_KEY, objectClassID, keyComponentID, key, 0, qualifier);
					}
					else if (((oldPublishedToAll != false) && (newPublishedToAll == false)))
					{
						this.removeLink(permiscuousObjectClassID, permiscuousKeyComponentID, SingletonKeyProducer.SINGELTON_KEY, objectClassID, keyComponentID, key, 0);
					}
				}
				spider = new GetPublishingSpider(objectClassID, permiscuousObjectClassID, false, true, false);
				this.runSpider(objectClassID, keyComponentID, key, spider);
				return spider.getPublishing();
			}
			catch (com.renvonix.objectWeb.ObjectWebException e)
			{
				throw new AdminException(e);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		private void verifyUserExists(BoundUser user)
		{
			object identifier = com.renvonix.utils.Tracer.push(this, "verifyUserExists", new object[]{user});
			try
			{
				try
				{
					// Only existence is checked, so a disabled user passes. verifyPublishing is
					// the check that also rejects disabled users.
					if (!this.doesObjectExist(0, 0, user))
					{
						throw new com.renvonix.utils.UserNotFoundException(user);
					}
				}
				catch (System.Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new AdminException(t);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(identifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
