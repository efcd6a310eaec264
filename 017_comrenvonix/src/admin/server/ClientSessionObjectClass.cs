/*
 * Turns object-web events into calls on a client session. The constructor gathers hooks of three
 * kinds. Some hit the session directly. Some fire on link set or removal at the session or at its
 * user. Others are object updates that reach the session along a path through the user. All of
 * them are registered in one setEventHooks call. Each handler pushes a tracer frame and fetches
 * the IClientSessionSynchronous component from the event. It then either pushes data to the
 * session or only marks a list as stale. Any exception is reported rather than rethrown, and the
 * frame is popped in finally.
 */
namespace com.renvonix.admin.server
{
    using System;
    using java.lang;
    
    public class ClientSessionObjectClass : com.renvonix.objectWeb.WebObjectClass
    {
        /// <summary>
        /// Keyed by the session itself; classEventHandler hears of sessions added and removed.
        /// The hooks: the session's own events (calendar, client ready, message, repository
        /// item); its link to the notifier (set last when the session is added: initialize) and to
        /// its connection (removed: disconnect); changes to what its user can see (team,
        /// repository and collaboration session updates reached over the user the session is
        /// linked to, and link changes at that user) and to its assistant links.
        /// </summary>
        public ClientSessionObjectClass(com.renvonix.objectWeb.WebClassEventHandler classEventHandler)
            : base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_SESSION_NAME, COMPONENT_SESSION_ID, 0, new TransientKeyProducer()) }, classEventHandler)
        {
            // Every hook below is gathered here and registered in the single setEventHooks call at
            // the end, so a new hook must be added to this list before that call.
            com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
            // A path with no segments: the event is delivered to the session it was raised at. The
            // same path object is shared by all the direct and link hooks below.
            com.renvonix.objectWeb.WebEventPath here = new com.renvonix.objectWeb.WebEventPath(this).end();
            // These four hooks send events raised on the session itself to their handlers by
            // method name. The name string must match a handler method below exactly.
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onCalendarEvent"), SystemWeb.CALENDAR_EVENT_ID, OBJECT_CLASS_ID, here));
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onClientIsReady"), SystemWeb.CLIENT_IS_READY_EVENT_ID, OBJECT_CLASS_ID, here));
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onMessage"), SystemWeb.MESSAGE_EVENT_ID, OBJECT_CLASS_ID, here));
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onRepositoryItemEvent"), SystemWeb.REPOSITORY_ITEM_EVENT_ID, OBJECT_CLASS_ID, here));
            // Setting the member link between this session and the notifier class calls
            // onInitialize, which marks the session initialized.
            SystemWeb.addLinkHooks(hooks, new com.renvonix.objectWeb.WebEventHandler(this, "onInitialize"), com.renvonix.objectWeb.WebEventClass.EVENT_SET_LINK, OBJECT_CLASS_ID, SystemWeb.CLIENT_SESSION_NOTIFIER_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
            // Removing the member link between this session and a connection calls onDisconnect,
            // which terminates the session and removes it from the web.
            SystemWeb.addLinkHooks(hooks, new com.renvonix.objectWeb.WebEventHandler(this, "onDisconnect"), com.renvonix.objectWeb.WebEventClass.EVENT_REMOVE_LINK, OBJECT_CLASS_ID, SystemWeb.CONNECTION_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
            // One handler instance is shared by all six assistant-link hooks made in the loop
            // below.
            com.renvonix.objectWeb.WebEventHandler resyncAssistantLinks = new com.renvonix.objectWeb.WebEventHandler(this, "onResyncClientRenvonixAssistantLinks");
            // Runs for every event class ID from EVENT_SET_LINK through EVENT_REMOVE_LINK
            // inclusive, so each ID in that range gets the same three hooks.
            for (int eventClassID = com.renvonix.objectWeb.WebEventClass.EVENT_SET_LINK; eventClassID <= com.renvonix.objectWeb.WebEventClass.EVENT_REMOVE_LINK; eventClassID++)
            {
                // An assistant's assistant link, an assistant's monitored link, or a user's
                // monitored link changing at this session makes the session refetch its assistant
                // links.
                SystemWeb.addLinkHooks(hooks, resyncAssistantLinks, eventClassID, OBJECT_CLASS_ID, SystemWeb.RENVONIX_ASSISTANT_CLASS_ID, SystemWeb.RENVONIX_ASSISTANT_LINK_ID, here);
                SystemWeb.addLinkHooks(hooks, resyncAssistantLinks, eventClassID, OBJECT_CLASS_ID, SystemWeb.RENVONIX_ASSISTANT_CLASS_ID, SystemWeb.MONITORED_LINK_ID, here);
                SystemWeb.addLinkHooks(hooks, resyncAssistantLinks, eventClassID, OBJECT_CLASS_ID, SystemWeb.USER_CLASS_ID, SystemWeb.MONITORED_LINK_ID, here);
            }
            // From an object over the user who sees it (owner or published-to link) to the
            // sessions of that user (their owner link to the user, walked backwards).
            int[] seeingLinks = new int[] { SystemWeb.OWNER_LINK_ID, SystemWeb.PUBLISHED_TO_LINK_ID };
            // Each handler is created once and shared by every hook that uses it.
            com.renvonix.objectWeb.WebEventHandler collaborationSessionUpdated = new com.renvonix.objectWeb.WebEventHandler(this, "onCollaborationSessionUpdated");
            com.renvonix.objectWeb.WebEventHandler repositoryRenamed = new com.renvonix.objectWeb.WebEventHandler(this, "onRepositoryRenamed");
            com.renvonix.objectWeb.WebEventHandler teamUpdated = new com.renvonix.objectWeb.WebEventHandler(this, "onTeamUpdated");
            // For both owner and published-to links, collaboration session, repository and team
            // updates each get a hook. That makes six hooks, all with a path that walks from the
            // updated object through the user to that user's sessions.
            for (int i = 0; i < seeingLinks.Length; i++)
            {
                hooks.add(new com.renvonix.objectWeb.WebEventHook(collaborationSessionUpdated, SystemWeb.OBJECT_UDPATED_EVENT_ID, SystemWeb.COLLABORATION_SESSION_CLASS_ID, SystemWeb.newPathToUserSessions(this, seeingLinks[i])));
                hooks.add(new com.renvonix.objectWeb.WebEventHook(repositoryRenamed, SystemWeb.OBJECT_UDPATED_EVENT_ID, SystemWeb.REPOSITORY_CLASS_ID, SystemWeb.newPathToUserSessions(this, seeingLinks[i])));
                hooks.add(new com.renvonix.objectWeb.WebEventHook(teamUpdated, SystemWeb.OBJECT_UDPATED_EVENT_ID, SystemWeb.TEAM_CLASS_ID, SystemWeb.newPathToUserSessions(this, seeingLinks[i])));
            }
            // Teams get a third route: membership. A session hears a team update when its user
            // owns the team, has it published to them, or is a member.
            hooks.add(new com.renvonix.objectWeb.WebEventHook(teamUpdated, SystemWeb.OBJECT_UDPATED_EVENT_ID, SystemWeb.TEAM_CLASS_ID, SystemWeb.newPathToUserSessions(this, SystemWeb.MEMBER_LINK_ID)));
            // Repositories published to all reach every session that monitors that set.
            hooks.add(new com.renvonix.objectWeb.WebEventHook(repositoryRenamed, SystemWeb.OBJECT_UDPATED_EVENT_ID, SystemWeb.REPOSITORY_CLASS_ID,
                new com.renvonix.objectWeb.WebEventPath(this)
                    .addSegment(SystemWeb.PERMISCUOUS_REPOSITORIES_CLASS_ID, SystemWeb.MEMBER_LINK_ID, SystemWeb.PATH_BACKWARD)
                    .addSegment(OBJECT_CLASS_ID, SystemWeb.MONITORED_LINK_ID, SystemWeb.PATH_BACKWARD).end()));
            // A link set or removed at the session's user that changes what the user sees.
            com.renvonix.objectWeb.WebEventHandler resyncObjects = new com.renvonix.objectWeb.WebEventHandler(this, "onResyncClientObjects");
            // Starts at a user and walks the owner link backwards to the client sessions owned by
            // that user. It is used with USER_CLASS_ID below, so the hooked link events are the
            // ones at the user.
            com.renvonix.objectWeb.WebEventPath toSessions = new com.renvonix.objectWeb.WebEventPath(this).addSegment(OBJECT_CLASS_ID, SystemWeb.OWNER_LINK_ID, SystemWeb.PATH_BACKWARD).end();
            // Pairs of {class ID, link ID}. There are 11 pairs: two user links (contact, blocked)
            // and member, owner and published-to links for teams, roles, repositories and
            // collaboration sessions, but with only the links listed for each. Each pair is a link
            // change at the user that alters which objects the user can see.
            int[][] peerLinks = new int[][] {
                new int[] { SystemWeb.USER_CLASS_ID, SystemWeb.CONTACT_LINK_ID }, new int[] { SystemWeb.USER_CLASS_ID, SystemWeb.BLOCKED_LINK_ID },
                new int[] { SystemWeb.TEAM_CLASS_ID, SystemWeb.MEMBER_LINK_ID }, new int[] { SystemWeb.TEAM_CLASS_ID, SystemWeb.OWNER_LINK_ID }, new int[] { SystemWeb.TEAM_CLASS_ID, SystemWeb.PUBLISHED_TO_LINK_ID },
                new int[] { SystemWeb.ROLE_CLASS_ID, SystemWeb.MEMBER_LINK_ID }, new int[] { SystemWeb.ROLE_CLASS_ID, SystemWeb.PUBLISHED_TO_LINK_ID },
                new int[] { SystemWeb.REPOSITORY_CLASS_ID, SystemWeb.OWNER_LINK_ID }, new int[] { SystemWeb.REPOSITORY_CLASS_ID, SystemWeb.PUBLISHED_TO_LINK_ID },
                new int[] { SystemWeb.COLLABORATION_SESSION_CLASS_ID, SystemWeb.OWNER_LINK_ID }, new int[] { SystemWeb.COLLABORATION_SESSION_CLASS_ID, SystemWeb.PUBLISHED_TO_LINK_ID } };
            // For every event class ID from set-link through remove-link, each of the 11 pairs
            // gets hooks that mark the owning user's sessions as needing a fresh object list.
            for (int eventClassID = com.renvonix.objectWeb.WebEventClass.EVENT_SET_LINK; eventClassID <= com.renvonix.objectWeb.WebEventClass.EVENT_REMOVE_LINK; eventClassID++)
            {
                for (int i = 0; i < peerLinks.Length; i++)
                {
                    SystemWeb.addLinkHooks(hooks, resyncObjects, eventClassID, SystemWeb.USER_CLASS_ID, peerLinks[i][0], peerLinks[i][1], toSessions);
                }
            }
            // Registers all gathered hooks at once. A hook added to the list after this line is
            // not part of the array passed here.
            setEventHooks(SystemWeb.toHookArray(hooks));
        }


        /// <summary>
        /// Numeric ID for this object class. Hooks above pass OBJECT_CLASS_ID both as the class the
        /// event is raised on and as a path segment class.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string OBJECT_CLASS_NAME = "Client Session";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int OBJECT_CLASS_ID = 9;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string COMPONENT_SESSION_NAME = "Session";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int COMPONENT_SESSION_ID = 0;
        /// <summary>
        /// The extended presence qualifiers are small values in the low four bits (mask 15). Read
        /// one with (qualifier &amp; QUALIFIER_EX_MASK).
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_EX_BUSY = 1;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_EX_AWAY = 2;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_EX_APPEAR_OFFLINE = 3;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_EX_MASK = 15;
        /// <summary>
        /// Assistant status values are numbered 1 to 4 shifted left by 8 and share the mask 3840
        /// (bits 8 to 11). They are enumerated values, not flags, so compare (q &amp;
        /// QUALIFIER_ASSISTANT_STATUS_MASK) with one of them. For example, q = 770 gives 770 &amp;
        /// 15 = 2 (away) and 770 &amp; 3840 = 768 (busy).
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_ASSISTANT_STATUS_HOLDING = 256;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_ASSISTANT_STATUS_AVAILABLE = 512;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_ASSISTANT_STATUS_BUSY = 768;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_ASSISTANT_STATUS_NOT_AVAILABLE = 1024;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_ASSISTANT_STATUS_MASK = 3840;
        
        /// <summary>
        /// Builds a client-side calendar event and forwards it to the session. Type 1 has no
        /// reminder index, type 2 carries eventData.reminderIndex, and type 3 passes a reminder
        /// index of -1. Any other type leaves clientEvent null, and forwardCalendarEvent is still
        /// called with null.
        /// </summary>
        private void  onCalendarEvent(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg = this;
            global::System.String invokeArg2 = "onCalendarEvent";
            global::System.Object[] invokeArg3 = new global::System.Object[] { event_Renamed };
            // The token returned by Tracer.push must be handed to Tracer.pop. The outer finally
            // ensures the pop happens even when the body throws. Every handler in this class
            // follows the same pattern.
            global::System.Object invokeArg4 = com.renvonix.utils.Tracer.push(invokeArg, invokeArg2, invokeArg3);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onCalendarEvent");
                try
                {
                    // Component 0 of the current object is the session. A failed cast or a wrong
                    // eventData type raises an exception that the catch below reports.
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    CalendarEventClass.EventData eventData = (CalendarEventClass.EventData)event_Renamed.eventData;
                    ClientCalendarEvent clientEvent = null;
                    switch (eventData.type)
                    {
                        
                        case 1:  {
                            clientEvent = new ClientCalendarEvent(eventData.calendarEvent, false);
                            break;
                        }
                        
                        case 2:  {
                            clientEvent = new ClientCalendarEvent(eventData.calendarEvent, eventData.reminderIndex, false);
                            break;
                        }
                        
                        case 3:  {
                            clientEvent = new ClientCalendarEvent(eventData.calendarEvent, - 1, false);
                            break;
                        }
                        }
                    session.forwardCalendarEvent(clientEvent);
                }
                catch (global::System.Exception throwable_)
                {
                    // The exception is wrapped as a Throwable for ApplicationContext.report and is
                    // not rethrown, so the event's caller does not see the failure.
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg4);
            }
        }
        
        /// <summary>
        /// Fills the session in order. First a spider collects the objects the session's user can
        /// see, and they are stored. Then a second spider collects assistant links, and they are
        /// stored. Only then is clientIsReady called, so both lists are set by that point. If
        /// either spider throws, clientIsReady is never called and the error is only reported.
        /// </summary>
        private void  onClientIsReady(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg5 = this;
            global::System.String invokeArg6 = "onClientIsReady";
            global::System.Object[] invokeArg7 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg8 = com.renvonix.utils.Tracer.push(invokeArg5, invokeArg6, invokeArg7);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onClientIsReady");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    GetClientObjectsSpider getClientObjectsSpider = new GetClientObjectsSpider(session);
                    // runSpider walks the object web from this event's object. The spider's result
                    // is read only after the walk returns.
                    event_Renamed.runSpider(getClientObjectsSpider);
                    session.setClientObjects(getClientObjectsSpider.getClientObjects());
                    GetClientRenvonixAssistantLinksSpider getClientRenvonixAssistantLinksSpider = new GetClientRenvonixAssistantLinksSpider(session);
                    event_Renamed.runSpider(getClientRenvonixAssistantLinksSpider);
                    session.setClientRenvonixAssistantLinks(getClientRenvonixAssistantLinksSpider.getClientRenvonixAssistantLinks());
                    session.clientIsReady();
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg8);
            }
        }
        
        /// <summary>
        /// Reached through the owner or published-to path from the updated collaboration session.
        /// It takes that session's thumbnail component, using the ID declared in
        /// CollaborationSessionObjectClass, and hands it to the session as an updated object.
        /// </summary>
        private void  onCollaborationSessionUpdated(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg9 = this;
            global::System.String invokeArg10 = "onCollaborationSessionUpdated";
            global::System.Object[] invokeArg11 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg12 = com.renvonix.utils.Tracer.push(invokeArg9, invokeArg10, invokeArg11);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onCollaborationSessionUpdated");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail = (com.renvonix.collaboration.CollaborationSessionThumbnail) event_Renamed.getOriginatorComponent(CollaborationSessionObjectClass.COMPONENT_THUMBNAIL_ID);
                    session.setObjectUpdated(thumbnail);
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg12);
            }
        }
        
        /// <summary>
        /// Runs when the connection's member link is removed. The session is terminated with false
        /// before its object is removed. If terminate throws, removeCurrentObject is skipped and
        /// the object stays in the web.
        /// </summary>
        private void  onDisconnect(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg13 = this;
            global::System.String invokeArg14 = "onDisconnect";
            global::System.Object[] invokeArg15 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg16 = com.renvonix.utils.Tracer.push(invokeArg13, invokeArg14, invokeArg15);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onDisconnect");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    session.terminate(false);
                    event_Renamed.removeCurrentObject();
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg16);
            }
        }
        
        /// <summary>
        /// Runs when the notifier member link is set. It only flags the session as initialized.
        /// </summary>
        private void  onInitialize(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg17 = this;
            global::System.String invokeArg18 = "onInitialize";
            global::System.Object[] invokeArg19 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg20 = com.renvonix.utils.Tracer.push(invokeArg17, invokeArg18, invokeArg19);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onInitialize");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    session.setInitialized();
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg20);
            }
        }
        
        /// <summary>
        /// Events whose data is not MessageEventClass.EventData are ignored. Type 0 messages go to
        /// every session the event reaches. Any other type is sent only when the session's user is
        /// one of the recipients, and the type is passed on to sendMessage.
        /// </summary>
        private void  onMessage(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg21 = this;
            global::System.String invokeArg22 = "onMessage";
            global::System.Object[] invokeArg23 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg24 = com.renvonix.utils.Tracer.push(invokeArg21, invokeArg22, invokeArg23);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onMessage");
                try
                {
                    if ((event_Renamed.eventData is MessageEventClass.EventData))
                    {
                        IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                        MessageEventClass.EventData eventData = (MessageEventClass.EventData)event_Renamed.eventData;
                        if ((eventData.type == 0) || eventData.isRecipient(session.getUser()))
                        {
                            session.sendMessage(eventData.message, eventData.type);
                        }
                    }
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg24);
            }
        }
        
        /// <summary>
        /// Only type 0 is handled: it passes the repository and item thumbnails to
        /// processRepositoryAddItemEvent. Other types, and data of another class, are ignored
        /// without error.
        /// </summary>
        private void  onRepositoryItemEvent(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg25 = this;
            global::System.String invokeArg26 = "onRepositoryItemEvent";
            global::System.Object[] invokeArg27 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg28 = com.renvonix.utils.Tracer.push(invokeArg25, invokeArg26, invokeArg27);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onRepositoryItemEvent");
                try
                {
                    if ((event_Renamed.eventData is RepositoryItemEventClass.EventData))
                    {
                        IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                        RepositoryItemEventClass.EventData eventData = (RepositoryItemEventClass.EventData)event_Renamed.eventData;
                        switch (eventData.type)
                        {
                            
                            case 0: 
                            {
                                session.processRepositoryAddItemEvent(eventData.repositoryThumbnail, eventData.itemThumbnail);
                                break;
                            }
                        }
                    }
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg28);
            }
        }
        
        /// <summary>
        /// Reached from repositories the user owns, repositories published to the user, or the
        /// published-to-all set the session monitors. The thumbnail is read from originator
        /// component 1. If that component holds another type, the cast throws and the error is
        /// reported.
        /// </summary>
        private void  onRepositoryRenamed(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg29 = this;
            global::System.String invokeArg30 = "onRepositoryRenamed";
            global::System.Object[] invokeArg31 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg32 = com.renvonix.utils.Tracer.push(invokeArg29, invokeArg30, invokeArg31);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onRepositoryRenamed");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    com.renvonix.repository.DesignRepositoryThumbnail thumbnail = (com.renvonix.repository.DesignRepositoryThumbnail) event_Renamed.getOriginatorComponent(1);
                    session.setObjectUpdated(thumbnail);
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg32);
            }
        }
        
        /// <summary>
        /// Shared by all assistant-link hooks. It does not fetch links itself; it only marks the
        /// session as needing them.
        /// </summary>
        private void  onResyncClientRenvonixAssistantLinks(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg33 = this;
            global::System.String invokeArg34 = "onResyncClientRenvonixAssistantLinks";
            global::System.Object[] invokeArg35 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg36 = com.renvonix.utils.Tracer.push(invokeArg33, invokeArg34, invokeArg35);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onResyncClientRenvonixAssistantLinks");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    session.setNeedClientRenvonixAssistantLinks();
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg36);
            }
        }
        
        /// <summary>
        /// Shared by the 11 user-link hooks for each event class ID. It only marks the session's
        /// object list as stale and carries no data from the event.
        /// </summary>
        private void  onResyncClientObjects(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg37 = this;
            global::System.String invokeArg38 = "onResyncClientObjects";
            global::System.Object[] invokeArg39 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg40 = com.renvonix.utils.Tracer.push(invokeArg37, invokeArg38, invokeArg39);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onResyncClientObjects");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    session.setNeedClientObjects();
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg40);
            }
        }
        
        /// <summary>
        /// Reached by owner, published-to or member paths from an updated team. It passes the
        /// team's component 0 to the session as the updated object.
        /// </summary>
        private void  onTeamUpdated(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            global::System.Object invokeArg41 = this;
            global::System.String invokeArg42 = "onTeamUpdated";
            global::System.Object[] invokeArg43 = new global::System.Object[] { event_Renamed };
            global::System.Object invokeArg44 = com.renvonix.utils.Tracer.push(invokeArg41, invokeArg42, invokeArg43);
            try
            {
                com.renvonix.utils.ApplicationContext.trace("ClientSessionObjectClass.onTeamUpdated");
                try
                {
                    IClientSessionSynchronous session = (IClientSessionSynchronous) event_Renamed.getObjectComponent(COMPONENT_SESSION_ID);
                    TeamThumbnail thumbnail = (TeamThumbnail) event_Renamed.getOriginatorComponent(0);
                    session.setObjectUpdated(thumbnail);
                }
                catch (global::System.Exception throwable_)
                {
                    Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                    com.renvonix.utils.ApplicationContext.report(throwable, false, false);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(invokeArg44);
            }
        }
        
        /// <summary>
        /// ObjectImpl.clone(this) runs before the shallow copy from base.MemberwiseClone. The copy
        /// shares every referenced object with the original.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            global::System.Object tempObject0R8 = base.MemberwiseClone();
            return tempObject0R8;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            // Delegates to ObjectImpl.jloToString rather than to a class-specific format.
            global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return tempString0R7;
        }
    }
}
