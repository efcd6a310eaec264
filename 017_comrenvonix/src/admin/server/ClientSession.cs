/*
 * Keeps one connected client's session with the admin server. It tracks a lifecycle state,
 * compares stored snapshots of the client's objects and assistant links with newly supplied ones,
 * and turns each difference into a client event. Events are queued and then handed as one batch to
 * the observers; the client context is registered as one of them. The state moves forward through
 * setInitialized, clientIsReady and terminate, and most event-producing methods do nothing unless
 * the session is active. User status work runs separately: the monitored users, contact bits and
 * pending requests share one lock, and a background runner drains the pending requests every 200
 * ms into UserStatus events until none remain.
 */
using C = com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.collaboration;
using com.renvonix.messaging;
using com.renvonix.repository;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.admin.server {
	/// <summary>
	/// Serves both as the callback the notifier drives through update, and as the Runnable that
	/// collects user status in the background.
	/// </summary>
	[C.JavaInterfaces("4;com/renvonix/admin/server/IClientSessionSynchronous;com/renvonix/admin/server/IClientSessionAsynchronous;com/renvonix/admin/server/ClientSessionNotifier+ClientSessionNotifier_ICallback;java/lang/Runnable;")]
	public class ClientSession : RemoteObservable, IClientSessionSynchronous, IClientSessionAsynchronous, ClientSessionNotifier.ClientSessionNotifier_ICallback, java.lang.Runnable {
		public const string CLIENT_PEER_END_POINT_PROPERTY = "Client Peer End-point";
		public const string CLIENT_HOSTNAME_PROPERTY = "Client Hostname";
		public const string CLIENT_CREATION_TIME_PROPERTY = "Sign-on Time";
		/// <summary>
		/// State values only move forward: setInitialized moves 0 to 1, clientIsReady moves 1
		/// through 2 to 3, and terminate sets 4 from any state.
		/// </summary>
		const int STATE_INITIALIZING = 0;
		const int STATE_WAITING_FOR_CLIENT = 1;
		const int STATE_INITIALIZING_CLIENT = 2;
		const int STATE_ACTIVE = 3;
		const int STATE_TERMINATED = 4;
		readonly public UserContext userContext;
		readonly public IClientContext clientContext;
		readonly SystemInfoManager systemInfoManager;
		readonly CalendarManager calendarManager;
		readonly ClientSessionNotifier clientSessionNotifier;
		readonly public string clientHostnameUrl;
		readonly HashMap renvonixAssistantUserMap;
		/// <summary>
		/// Serves as its own lock: queueClientEvent appends under it, and flushClientEvents drains
		/// it under it.
		/// </summary>
		readonly Array clientEventQueue;
		int state;
		/// <summary>
		/// Read and written under pendingUserChangesSynchronizer, so at most one status runner is
		/// started at a time.
		/// </summary>
		volatile bool isUserUpdateThreadRunning;
		/// <summary>
		/// Set while the client is initializing, so every UserStatusEvent sent before the runner
		/// exits carries the initialization flag.
		/// </summary>
		volatile bool isInitialization;
		/// <summary>
		/// The current pair holds what the client has already been told. The new pair holds
		/// snapshots waiting for syncClient, and stays null when nothing is pending.
		/// </summary>
		ClientObjects currentClientObjects;
		ClientObjects newClientObjects;
		ClientRenvonixAssistantLinks currentClientRenvonixAssistantLinks;
		ClientRenvonixAssistantLinks newClientRenvonixAssistantLinks;
		/// <summary>
		/// Once set, every user whose status changes is added to monitoredUserSet, and is then
		/// reported.
		/// </summary>
		volatile bool isMonitoringOnlineUsers;
		/// <summary>
		/// Created lazily and reset to null at the end of each syncClient. It marks objects that
		/// should produce "updated" events even when they appear in both snapshots.
		/// </summary>
		HashSet updatedObjectSet;
		int renvonixAssistantSequence;
		readonly public java.util.Date creationTime;
		/// <summary>
		/// Guards contactStatusMap, monitoredUserSet, the swap of pendingUserChanges and the runner
		/// flags.
		/// </summary>
		readonly object pendingUserChangesSynchronizer;
		readonly HashMap contactStatusMap;
		readonly HashSet monitoredUserSet;
		/// <summary>
		/// Replaced with a fresh instance by run each time it collects, so new requests build up
		/// while the old batch is processed.
		/// </summary>
		PendingUserChanges pendingUserChanges;
		[C.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
		public ClientSession(SystemInfoManager systemInfoManager, CalendarManager calendarManager, ClientSessionNotifier clientSessionNotifier, UserContext userContext, string clientHostnameUrl, IClientContext clientContext) {
			creationTime = new java.util.Date();
			renvonixAssistantUserMap = new HashMap();
			clientEventQueue = new Array();
			state = STATE_INITIALIZING;
			currentClientObjects = new ClientObjects();
			currentClientRenvonixAssistantLinks = new ClientRenvonixAssistantLinks();
			pendingUserChangesSynchronizer = new object();
			contactStatusMap = new HashMap();
			monitoredUserSet = new HashSet();
			pendingUserChanges = new PendingUserChanges();
			// Any failure while storing the collaborators or registering the observer is rethrown
			// as an AdminException that wraps the original throwable.
			try {
				this.systemInfoManager = systemInfoManager;
				this.calendarManager = calendarManager;
				this.clientSessionNotifier = clientSessionNotifier;
				this.userContext = userContext;
				this.clientContext = clientContext;
				this.clientHostnameUrl = clientHostnameUrl;
				// Registers the client context as an observer, so it receives every batch that
				// flushClientEvents delivers.
				addObserver(clientContext);
			}
			catch (System.Exception exception) {
				Throwable anyException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new AdminException(anyException);
			}
		}
		/// <summary>
		/// Acts only in the waiting state, so a call made before setInitialized, or a repeated
		/// call, does nothing. The calendar event is queued first so it leads the first batch. The
		/// state is set to initializing-client so that syncClient accepts the call and appends the
		/// initialization event. Only after that does the session become active, monitor its own
		/// user and register with the notifier.
		/// </summary>
		public virtual void clientIsReady() {
			object objectif = com.renvonix.utils.Tracer.push(this, "clientIsReady", new object[0]);
			try {
				if (state == STATE_WAITING_FOR_CLIENT) {
					UserCalendar calendar = calendarManager.getCalendar(userContext.getUser());
					queueClientEvent(new ClientCalendarEvent(calendar, true));
					state = STATE_INITIALIZING_CLIENT;
					syncClient();
					state = STATE_ACTIVE;
					setMonitoredUser(userContext.getUser());
					clientSessionNotifier.addClientSession(this);
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// Queues only while active, but flushes in every state, so any events already queued are
		/// still delivered.
		/// </summary>
		public virtual void forwardCalendarEvent(ClientCalendarEvent @event) {
			if ((state == STATE_ACTIVE))
				queueClientEvent(@event);
			flushClientEvents();
		}
		public virtual int getRenvonixAssistantSequence() {
			return this.renvonixAssistantSequence;
		}
		public virtual BoundUser getUser() {
			BoundUser @object = userContext.getUser();
			return @object;
		}
		/// <summary>
		/// Reads the current links. Before the first sync these are the empty default, so the
		/// result is false until links have been applied.
		/// </summary>
		public virtual bool isRenvonixAssistant() {
			return (currentClientRenvonixAssistantLinks.getUserIsRenvonixAssistants().Length != 0);
		}
		/// <summary>
		/// Only repositories in the current snapshot qualify. The event is queued without a flush
		/// and goes out with the next batch.
		/// </summary>
		public virtual void processRepositoryAddItemEvent(DesignRepositoryThumbnail repositoryThumbnail, ItemThumbnail itemThumbnail) {
			if (((state == STATE_ACTIVE)) && currentClientObjects.haveRepository(repositoryThumbnail))
				queueClientEvent(new ClientRepositoryEvent(2, itemThumbnail, false));
		}
		/// <summary>
		/// A type of 2 marks a repository message. Repository messages wait in the queue for a
		/// later flush, while user messages are flushed at once.
		/// </summary>
		public virtual void sendMessage(Message message, int type) {
			if ((state == STATE_ACTIVE)) {
				bool isRepositoryMessage = (type == 2);
				ClientEvent clientEvent = (isRepositoryMessage) ? new RepositoryMessageReceivedEvent(message, false) : new UserMessageReceivedEvent(message, false);
				queueClientEvent(clientEvent);
				if ((!isRepositoryMessage)) {
					flushClientEvents();
				}
			}
		}
		public virtual void setRenvonixAssistantSequence(int sequence) {
			this.renvonixAssistantSequence = sequence;
		}
		/// <summary>
		/// Keyed by the assistant's user. The status collector removes the entry when that user is
		/// seen offline, which sends a single removal event.
		/// </summary>
		public virtual void setRenvonixAssistantUser(RenvonixAssistant renvonixAssistant, BoundUser renvonixAssistantUser) {
			renvonixAssistantUserMap.put(renvonixAssistantUser, renvonixAssistant);
		}
		/// <summary>
		/// Only records the pending links, and syncClient applies them. A second call before the
		/// sync replaces the first.
		/// </summary>
		public virtual void setClientRenvonixAssistantLinks(ClientRenvonixAssistantLinks clientRenvonixAssistantLinks) {
			this.newClientRenvonixAssistantLinks = clientRenvonixAssistantLinks;
		}
		/// <summary>
		/// Only records the pending snapshot, and syncClient applies it. A second call before the
		/// sync replaces the first.
		/// </summary>
		public virtual void setClientObjects(ClientObjects clientObjects) {
			this.newClientObjects = clientObjects;
		}
		/// <summary>
		/// Has an effect only from the initializing state, so it cannot move a session backwards.
		/// </summary>
		public virtual void setInitialized() {
			if ((state == STATE_INITIALIZING)) {
				state = STATE_WAITING_FOR_CLIENT;
			}
		}
		public virtual void setNeedClientRenvonixAssistantLinks() {
			clientSessionNotifier.noteSessionNeedsRenvonixAssistantLinks(this);
		}
		public virtual void setNeedClientObjects() {
			clientSessionNotifier.noteSessionNeedsObjects(this);
		}
		/// <summary>
		/// Marks the object and asks the notifier for a fresh snapshot. At the next syncClient,
		/// teams, repositories and collaboration sessions present in both snapshots produce an
		/// update event when they were marked here.
		/// </summary>
		public virtual void setObjectUpdated(object @object) {
			if (updatedObjectSet == null) {
				updatedObjectSet = new HashSet();
			}
			updatedObjectSet.put(@object);
			setNeedClientObjects();
		}
		/// <summary>
		/// The state check makes this method idempotent. The session leaves the notifier before it
		/// is marked terminated. The audited duration is the time since creation in milliseconds;
		/// for example, created at 1000 and ended at 61000 gives 60000.
		/// </summary>
		public virtual void terminate(bool normal) {
			object objectif = com.renvonix.utils.Tracer.push(this, "terminate", new object[] { new java.lang.Boolean(normal) });
			try {
				if ((state != STATE_TERMINATED)) {
					ApplicationContext.trace("Terminating client session for " + userContext.getUser().toShortestString() + " at " + Orb.getSingleton().getPeerEndPointOfObject(clientContext).ToString());
					clientSessionNotifier.removeClientSession(this);
					state = STATE_TERMINATED;
					ApplicationContext.getSingleton().getAuditor().addDiscreteItem(normal ? "User Logoff (normal)" : "User Logoff (abnormal)", userContext.getUser(), java.lang.System.currentTimeMillis() - creationTime.getTime(), true);
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// put returns null only for users not yet in the set, so users already monitored do not
		/// queue a second request. New users request their properties as well.
		/// </summary>
		public virtual void addMonitoredUsers(BoundUser[] monitoredUsers) {
			object objectif = com.renvonix.utils.Tracer.push(this, "addMonitoredUsers", new object[] { monitoredUsers });
			try {
				lock (pendingUserChangesSynchronizer) {
					for (int j = 0; j < monitoredUsers.Length; j++) {
						BoundUser monitoredUser = monitoredUsers[j];
						if (monitoredUserSet.put(monitoredUser) == null) {
							pendingUserChanges.requestUserStatusUpdate(monitoredUser, true);
						}
					}
				}
				// Runs after the lock is released. The check takes the same lock again to decide
				// whether a runner must be started.
				checkUserStatusUpdateThread();
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		public virtual void getSessionProperties(PropertyTree properties) {
			properties.setProperty(CLIENT_HOSTNAME_PROPERTY, clientHostnameUrl);
			properties.setProperty(CLIENT_PEER_END_POINT_PROPERTY, userContext.getPeerEndPoint().ToString());
			properties.setProperty(CLIENT_CREATION_TIME_PROPERTY, creationTime.ToString());
		}
		public virtual void monitorOnlineUsers() {
			this.isMonitoringOnlineUsers = true;
		}
		/// <summary>
		/// Works only while initializing the client or active. The diff methods compare the current
		/// snapshot with the new one, so they must run before the swap; running them after would
		/// show no differences.
		/// </summary>
		public virtual void syncClient() {
			object objectif = com.renvonix.utils.Tracer.push(this, "syncClient", new object[0]);
			try {
				if (((state == STATE_ACTIVE) || (state == STATE_INITIALIZING_CLIENT))) {
					if (this.newClientObjects != null) {
						queueContactChangeEvents();
						queueCollaborationSessionChangeEvents();
						queueRepositoryChangeEvents();
						queueTeamChangeEvents();
					}
					if (this.newClientRenvonixAssistantLinks != null) {
						queueRenvonixAssistantChangeEvents();
					}
					if (this.newClientObjects != null) {
						currentClientObjects = newClientObjects;
						newClientObjects = null;
					}
					if (this.newClientRenvonixAssistantLinks != null) {
						currentClientRenvonixAssistantLinks = newClientRenvonixAssistantLinks;
						newClientRenvonixAssistantLinks = null;
					}
					// Cleared even when no new objects arrived, so marks never carry over into a
					// later sync.
					updatedObjectSet = null;
					// Queued after all the diff events, so the initialization marker ends the
					// first batch.
					if ((state == STATE_INITIALIZING_CLIENT)) {
						queueClientEvent(new ClientInitializationEvent());
					}
					flushClientEvents();
					// The contact diff may have queued status requests, so the runner is started
					// here if needed.
					checkUserStatusUpdateThread();
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// Ignored unless active. Type 1 refreshes a user's properties, type 0 refreshes a user's
		/// status, type 2 only flushes, and any other type is skipped.
		/// </summary>
		public virtual void update(ClientSessionNotifier.Update[] updates) {
			object objectif = com.renvonix.utils.Tracer.push(this, "update", new object[0]);
			try {
				if ((state == STATE_ACTIVE)) {
					for (int i = 0; i < updates.Length; i++) {
						ClientSessionNotifier.Update update = updates[i];
						int switch_expr0 = update.type;
						switch (switch_expr0) {
							case 1:
								onUserPropertiesChange(update.user);
								break;
							case 0:
								onUserStatusChange(update.user);
								break;
							case 2:
								flushClientEvents();
								break;
						}
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		public virtual void run() {
			object objectif = com.renvonix.utils.Tracer.push(this, "run", new object[0]);
			try {
				// Sleeps before each pass, so requests that arrive within 200 ms go out together.
				// Interruptions of the sleep are ignored.
				for (; ; ) {
					try {
						java.lang.Thread.sleep(200);
					}
					catch (System.Exception) {
					}
					PendingUserChanges changes = null;
					lock (pendingUserChangesSynchronizer) {
						// The exit decision and the clearing of the flag happen under the same
						// lock that checkUserStatusUpdateThread uses. A request that arrives later
						// therefore either is seen here or starts a new runner, and it is never
						// lost.
						if (!pendingUserChanges.hasChanged()) {
							isUserUpdateThreadRunning = isInitialization = false;
							break;
						}
						// Swaps in an empty batch, so collection, which reads remote status, runs
						// outside the lock.
						changes = pendingUserChanges;
						pendingUserChanges = new PendingUserChanges();
					}
					Array userStatusArray = new Array();
					changes.forEach(new UserStatusCollector(this, userStatusArray));
					// An empty result, for example when every requested user has stopped being
					// monitored, sends nothing.
					if ((!userStatusArray.isEmpty())) {
						UserStatus[] userStatuses = new UserStatus[userStatusArray.size()];
						userStatusArray.copyTo(userStatuses);
						queueClientEvent(new UserStatusEvent(0, userStatuses, isInitialization));
						flushClientEvents();
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		public override string ToString() {
			string @string = userContext.getUser().ToString() + " [" + userContext.getPeerEndPoint().ToString() + "]";
			return @string;
		}
		/// <summary>
		/// Raises the initialization flag while the client is being initialized. It starts a runner
		/// only when none is running and requests are pending. The running flag is set before the
		/// assignment, so concurrent callers cannot start a second runner.
		/// </summary>
		void checkUserStatusUpdateThread() {
			lock (pendingUserChangesSynchronizer) {
				if (state == STATE_INITIALIZING_CLIENT) {
					isInitialization = true;
				}
				if ((!isUserUpdateThreadRunning) && pendingUserChanges.hasChanged()) {
					isUserUpdateThreadRunning = true;
					ApplicationContext.assignThreadTo(this, "ClientSession user status");
				}
			}
		}
		/// <summary>
		/// Copies and clears the queue under its lock, then notifies outside the lock, so observers
		/// never block queueClientEvent. An empty queue notifies no one.
		/// </summary>
		void flushClientEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "flushClientEvents", new object[0]);
			try {
				ClientEvent[] clientEvents = null;
				lock (clientEventQueue) {
					if (!clientEventQueue.isEmpty()) {
						clientEvents = new ClientEvent[clientEventQueue.size()];
						clientEventQueue.copyTo(clientEvents);
						clientEventQueue.clear();
					}
				}
				if (clientEvents != null) {
					setChanged();
					notifyObservers(clientEvents);
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// A user with no entry yields 0, so the collector adds none of the contact bits.
		/// </summary>
		int getContactStatus(BoundUser user) {
			lock (pendingUserChangesSynchronizer) {
				Integer status = (Integer)contactStatusMap.get(user);
				return (status != null) ? status.intValue() : 0;
			}
		}
		/// <summary>
		/// Returns false whenever no object has been marked since the last sync.
		/// </summary>
		bool isUpdatedObject(object @object) {
			return ((updatedObjectSet != null) && (updatedObjectSet.get(@object) != null));
		}
		/// <summary>
		/// Only monitored users are queued, and each is queued with a properties request.
		/// </summary>
		void onUserPropertiesChange(BoundUser user) {
			bool wakeUpThread = false;
			lock (pendingUserChangesSynchronizer) {
				if (monitoredUserSet.get(user) != null) {
					pendingUserChanges.requestUserStatusUpdate(user, true);
					wakeUpThread = true;
				}
			}
			if (wakeUpThread) {
				checkUserStatusUpdateThread();
			}
		}
		/// <summary>
		/// When all online users are monitored, the user is added first so that the check below
		/// passes. Status changes never request properties.
		/// </summary>
		void onUserStatusChange(BoundUser user) {
			bool wakeUpThread = false;
			lock (pendingUserChangesSynchronizer) {
				if (isMonitoringOnlineUsers)
					monitoredUserSet.put(user);
				if (monitoredUserSet.get(user) != null) {
					pendingUserChanges.requestUserStatusUpdate(user, false);
					wakeUpThread = true;
				}
			}
			if (wakeUpThread) {
				checkUserStatusUpdateThread();
			}
		}
		/// <summary>
		/// Compares the current and new assistant links and queues up to two events. A status
		/// difference is mapped to a state through the switch; for example, 768 gives 2, and an
		/// unmatched value leaves -1.
		/// </summary>
		void queueRenvonixAssistantChangeEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "queueRenvonixAssistantChangeEvents", new object[0]);
			try {
				bool isInitialization = Admin.isInitializationThread();
				int currentRenvonixAssistantStatus = currentClientRenvonixAssistantLinks.getRenvonixAssistantStatus();
				int newRenvonixAssistantStatus = newClientRenvonixAssistantLinks.getRenvonixAssistantStatus();
				if ((currentRenvonixAssistantStatus != newRenvonixAssistantStatus)) {
					int state = -1;
					switch (newRenvonixAssistantStatus) {
						case 512:
							state = 1;
							break;
						case 768:
							state = 2;
							break;
						case 256:
							state = 0;
							break;
						case 1024:
							state = 3;
							break;
					}
					RenvonixAssistant[] userIsRenvonixAssistants = newClientRenvonixAssistantLinks.getUserIsRenvonixAssistants();
					queueClientEvent(new ClientRenvonixAssistantEvent(3, state, userIsRenvonixAssistants, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, isInitialization));
				}
				// The available lists count as changed when their lengths differ, or when any new
				// entry is missing from the current set. For example, current [A, B] and new [B,
				// C] count as changed because C is missing.
				RenvonixAssistant[] availableRenvonixAssistants = currentClientRenvonixAssistantLinks.getAvailableRenvonixAssistants();
				RenvonixAssistant[] newAvailableRenvonixAssistants = newClientRenvonixAssistantLinks.getAvailableRenvonixAssistants();
				bool changed = false;
				if ((availableRenvonixAssistants.Length != newAvailableRenvonixAssistants.Length))
					changed = true;
				else {
					HashSet currentRenvonixAssistantSet = new HashSet();
					for (int i = 0; i < availableRenvonixAssistants.Length; i++) {
						currentRenvonixAssistantSet.put(availableRenvonixAssistants[i]);
					}
					for (int i = 0; i < newAvailableRenvonixAssistants.Length; i++) {
						if ((currentRenvonixAssistantSet.get(newAvailableRenvonixAssistants[i]) == null)) {
							changed = true;
							break;
						}
					}
				}
				if (changed) {
					queueClientEvent(new ClientRenvonixAssistantEvent(1, -1, newAvailableRenvonixAssistants, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, isInitialization));
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		void queueClientEvent(ClientEvent @event) {
			lock (clientEventQueue) {
				clientEventQueue.add(@event);
			}
		}
		/// <summary>
		/// Sessions that have disappeared are reported with type 1. New sessions use type 0, and
		/// sessions marked as updated use type 2.
		/// </summary>
		void queueCollaborationSessionChangeEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "queueCollaborationSessionChangeEvents", new object[0]);
			try {
				bool isInitialization = Admin.isInitializationThread();
				java.util.Enumeration cse = currentClientObjects.enumerateCollaborationSessions();
				while (cse.hasMoreElements()) {
					CollaborationSessionThumbnail collaborationSessionThumbnail = (CollaborationSessionThumbnail)cse.nextElement();
					if ((!newClientObjects.haveCollaborationSession(collaborationSessionThumbnail))) {
						queueClientEvent(new ClientCollaborationSessionEvent(1, collaborationSessionThumbnail, isInitialization));
					}
				}
				java.util.Enumeration ncse = newClientObjects.enumerateCollaborationSessions();
				while (ncse.hasMoreElements()) {
					CollaborationSessionThumbnail collaborationSessionThumbnail = (CollaborationSessionThumbnail)ncse.nextElement();
					// Sessions led by this session's own user are never announced as added or
					// updated, though they can still be reported as removed above.
					if ((collaborationSessionThumbnail.leaderUser.Equals(userContext.getUser())))
						continue;
					if ((!currentClientObjects.haveCollaborationSession(collaborationSessionThumbnail))) {
						queueClientEvent(new ClientCollaborationSessionEvent(0, collaborationSessionThumbnail, isInitialization));
					}
					else if (isUpdatedObject(collaborationSessionThumbnail)) {
						queueClientEvent(new ClientCollaborationSessionEvent(2, collaborationSessionThumbnail, isInitialization));
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// Queues no client events directly. Each contact whose status is absent from, or differs
		/// from, the current snapshot gets its bits stored and a status request queued. Contacts
		/// that have disappeared lose their bits. The runner then reports both kinds.
		/// </summary>
		void queueContactChangeEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "queueContactChangeEvents", new object[0]);
			try {
				java.util.Enumeration ncse = newClientObjects.enumerateContactInfos();
				while (ncse.hasMoreElements()) {
					ClientObjects.ContactInfo contactInfo = (ClientObjects.ContactInfo)ncse.nextElement();
					int currentStatus = currentClientObjects.getContactInfo(contactInfo.user);
					bool isNewStatus = ((currentStatus == -1));
					bool changedStatus = ((currentStatus != contactInfo.info));
					if (isNewStatus || changedStatus) {
						setContactStatus(contactInfo.user, contactInfo.info);
					}
				}
				java.util.Enumeration cse = currentClientObjects.enumerateContactInfos();
				while (cse.hasMoreElements()) {
					ClientObjects.ContactInfo currentContactInfo = (ClientObjects.ContactInfo)cse.nextElement();
					if ((newClientObjects.getContactInfo(currentContactInfo.user) == -1)) {
						removeContactStatus(currentContactInfo.user);
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// Applies the same removed (1), added (0) and updated (3) pattern as the other diffs, with
		/// repository events.
		/// </summary>
		void queueRepositoryChangeEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "queueRepositoryChangeEvents", new object[0]);
			try {
				bool isInitialization = Admin.isInitializationThread();
				java.util.Enumeration curenum = currentClientObjects.enumerateRepositories();
				while (curenum.hasMoreElements()) {
					DesignRepositoryThumbnail repositoryThumbnail = (DesignRepositoryThumbnail)curenum.nextElement();
					if (!newClientObjects.haveRepository(repositoryThumbnail)) {
						// A removed repository is reported through a new thumbnail that carries
						// only its identifier.
						repositoryThumbnail = new DesignRepositoryThumbnail(repositoryThumbnail.getIdentifier(), null, null, false);
						queueClientEvent(new ClientRepositoryEvent(1, repositoryThumbnail, isInitialization));
					}
				}
				java.util.Enumeration nenum = newClientObjects.enumerateRepositories();
				while (nenum.hasMoreElements()) {
					DesignRepositoryThumbnail repositoryThumbnail = (DesignRepositoryThumbnail)nenum.nextElement();
					if (!currentClientObjects.haveRepository(repositoryThumbnail)) {
						PeerEndPoint localPeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(clientContext);
						PeerEndPoint repositoryPeerEndPoint = Orb.getSingleton().getPeerEndPointOfObject(repositoryThumbnail.getDesignRepository());
						// An added repository is announced only when its design repository lives
						// at a different peer end-point from the client context.
						if (!localPeerEndPoint.Equals(repositoryPeerEndPoint)) {
							queueClientEvent(new ClientRepositoryEvent(0, repositoryThumbnail, isInitialization));
						}
					}
					else if (isUpdatedObject(repositoryThumbnail)) {
						queueClientEvent(new ClientRepositoryEvent(3, repositoryThumbnail, isInitialization));
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// Reports teams that have disappeared with type 1, new teams with type 0, and teams marked
		/// as updated with type 2.
		/// </summary>
		void queueTeamChangeEvents() {
			object objectif = com.renvonix.utils.Tracer.push(this, "queueTeamChangeEvents", new object[0]);
			try {
				bool isInitialization = Admin.isInitializationThread();
				java.util.Enumeration cte = currentClientObjects.enumerateTeams();
				while (cte.hasMoreElements()) {
					TeamThumbnail teamThumbnail = (TeamThumbnail)cte.nextElement();
					if (!newClientObjects.haveTeam(teamThumbnail)) {
						queueClientEvent(new ClientTeamEvent(1, teamThumbnail, isInitialization));
					}
				}
				java.util.Enumeration ntne = newClientObjects.enumerateTeams();
				while (ntne.hasMoreElements()) {
					TeamThumbnail teamThumbnail = (TeamThumbnail)ntne.nextElement();
					if (!currentClientObjects.haveTeam(teamThumbnail)) {
						queueClientEvent(new ClientTeamEvent(0, teamThumbnail, isInitialization));
					}
					else if (isUpdatedObject(teamThumbnail)) {
						queueClientEvent(new ClientTeamEvent(2, teamThumbnail, isInitialization));
					}
				}
			}
			finally {
				com.renvonix.utils.Tracer.pop(objectif);
			}
		}
		/// <summary>
		/// The user stays monitored, and only the contact bits are dropped. The queued request
		/// makes the client receive a status without those bits.
		/// </summary>
		void removeContactStatus(BoundUser user) {
			lock (pendingUserChangesSynchronizer) {
				contactStatusMap.remove(user);
				pendingUserChanges.requestUserStatusUpdate(user, false);
			}
			this.checkUserStatusUpdateThread();
		}
		/// <summary>
		/// setMonitoredUser takes the same lock again, which is allowed because the monitor is
		/// reentrant. A newly monitored user gets a properties request, and the later request
		/// without properties does not downgrade it.
		/// </summary>
		void setContactStatus(BoundUser user, int contactStatus) {
			lock (pendingUserChangesSynchronizer) {
				this.setMonitoredUser(user);
				contactStatusMap.put(user, new Integer(contactStatus));
				pendingUserChanges.requestUserStatusUpdate(user, false);
			}
			this.checkUserStatusUpdateThread();
		}
		/// <summary>
		/// Adds the user to the monitored set, and queues a request with properties only when the
		/// user was not monitored before.
		/// </summary>
		void setMonitoredUser(BoundUser user) {
			lock (pendingUserChangesSynchronizer) {
				if (monitoredUserSet.put(user) == null) {
					pendingUserChanges.requestUserStatusUpdate(user, true);
				}
			}
			this.checkUserStatusUpdateThread();
		}
		[C.JavaFlags(42)]
		class PendingUserChanges {
			readonly HashMap userUpdateMap;
			bool changed;
			/// <summary>
			/// Passes each entry's user and Boolean flag to the function. run calls it only on an
			/// instance already swapped out, so new requests go to the fresh instance.
			/// </summary>
			public virtual void forEach(BinaryFunction function) {
				object objectif = com.renvonix.utils.Tracer.push(this, "forEach", new object[] { function });
				try {
					ForwardIterator iterator = userUpdateMap.start();
					while (!iterator.atEnd()) {
						Pair entry = (Pair)iterator.get();
						BoundUser user = (BoundUser)entry.first;
						Boolean requestObject = (Boolean)entry.second;
						function.execute(user, requestObject);
						iterator.advance();
					}
				}
				finally {
					com.renvonix.utils.Tracer.pop(objectif);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)][C.JavaFlags(32)]
			public virtual bool hasChanged() {
				return this.changed;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)][C.JavaFlags(32)]
			public virtual void requestUserStatusUpdate(BoundUser user, bool needUserProperties) {
				Boolean oldFlag = (Boolean)userUpdateMap.get(user);
				Boolean newFlag = (!needUserProperties) ? Boolean.FALSE : Boolean.TRUE;
				if ((oldFlag == null) || (!oldFlag.booleanValue() && newFlag.booleanValue())) {
					userUpdateMap.put(user, newFlag);
				}
				this.changed = true;
			}
			[C.JavaFlags(2)]
			public PendingUserChanges() {
				userUpdateMap = new HashMap();
			}
		}
		[C.InnerAttribute][C.JavaFlags(32)][C.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class UserStatusCollector : BinaryFunction {
			readonly public Array array;
			[C.JavaFlags(32770)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			readonly ClientSession outerThis;
			public virtual object execute(object userObject, object requestObject) {
				BoundUser user = (BoundUser)userObject;
				bool needUserProperties = ((Boolean)requestObject).booleanValue();
				if (outerThis.monitoredUserSet.get(user) != null) {
					UserProperties userProperties = null;
					int status = outerThis.clientSessionNotifier.getStatus(user);
					// A notifier status of -2 becomes 4096, with no contact bits and no
					// properties.
					if (status == -2) {
						status = 4096;
					}
					else {
						// For an offline user (-1) the status becomes 1 and contact bit 4 is
						// skipped. Otherwise bit 4 adds 64. Bits 1, 2 and 8 add 256, 512 and 1024
						// in both cases. For example, status 16 with contact 5 gives 336, and
						// offline with contact 2 gives 513.
						int contactStatus = outerThis.getContactStatus(user);
						bool isOffline = (status == -1);
						if (isOffline) {
							status = 1;
						}
						else if ((contactStatus & 4) != 0) {
							status |= 64;
						}
						if ((contactStatus & 1) != 0) {
							status |= 256;
						}
						if ((contactStatus & 2) != 0) {
							status |= 512;
						}
						if ((contactStatus & 8) != 0) {
							status |= 1024;
						}
						if (isOffline) {
							// Removing the entry means each assistant mapping produces only one
							// removal event. The event is queued here, and run flushes it together
							// with the statuses.
							RenvonixAssistant renvonixAssistant = (RenvonixAssistant)outerThis.renvonixAssistantUserMap.remove(user);
							if (renvonixAssistant != null) {
								RenvonixAssistant[] renvonixAssistants = { renvonixAssistant };
								outerThis.queueClientEvent(new ClientRenvonixAssistantEvent(2, -1, renvonixAssistants, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, ClientRenvonixAssistantEvent.NO_ASSISTANT_INFOS, false));
							}
						}
						// Properties are fetched only when requested. In every other case the
						// UserStatus carries null.
						if (needUserProperties) {
							userProperties = outerThis.systemInfoManager.getUserProperties(user);
						}
					}
					array.add(new UserStatus(user, status, userProperties));
				}
				return null;
			}
			/// <summary>
			/// Rejects a null outer session. The shared array collects the results for run.
			/// </summary>
			public UserStatusCollector(ClientSession outerThis, Array array) {
				if (outerThis == null)
					throw new NullPointerException();
				this.outerThis = outerThis;
				this.array = array;
			}
		}
	}
}
