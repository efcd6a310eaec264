/*
 * Defines the object-web class for the single notifier and routes web events about client sessions
 * and users into the ClientSessionNotifier held as its component. The constructor declares one
 * component and installs hooks that name private handlers. Each handler takes the notifier from
 * component 0 and the session from the event's peer or originator, then calls the matching
 * notifier method. Linking a session marks its user online and unlinking marks them offline. A
 * session qualifier change becomes an extended status, and a user properties event is passed on as
 * it is.
 */
namespace com.renvonix.admin.server {
    using System;
    public class ClientSessionNotifierObjectClass : com.renvonix.objectWeb.WebObjectClass {
        /// <summary>
        /// The one notifier object (keyed by itself, as SystemWeb links it). Sessions are linked from it
        /// (member link), so setting and removing that link tells it of sessions coming and
        /// going; a session's qualifier (its presence status) reaches it back over the link; and
        /// user property changes are fired at it directly.
        /// </summary>
        public ClientSessionNotifierObjectClass()
            : base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_SINGLETON_NAME, COMPONENT_SINGLETON_ID, 0, new TransientKeyProducer()) }, null)
        {
            // All hooks are collected here and installed together by setEventHooks at the end.
            com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
            // Path ending at this object, for events that reach the notifier directly.
            com.renvonix.objectWeb.WebEventPath here = new com.renvonix.objectWeb.WebEventPath(this).end();
            // Fired when a member link from a notifier to a client session is set, and on the next
            // line when such a link is removed.
            SystemWeb.addLinkHooks(hooks, new com.renvonix.objectWeb.WebEventHandler(this, "onClientSessionAdded"), com.renvonix.objectWeb.WebEventClass.EVENT_SET_LINK, OBJECT_CLASS_ID, SystemWeb.CLIENT_SESSION_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
            SystemWeb.addLinkHooks(hooks, new com.renvonix.objectWeb.WebEventHandler(this, "onClientSessionRemoved"), com.renvonix.objectWeb.WebEventClass.EVENT_REMOVE_LINK, OBJECT_CLASS_ID, SystemWeb.CLIENT_SESSION_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
            // From the session back along the notifier's member link to the notifier.
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onClientSessionQualifierChange"), com.renvonix.objectWeb.WebEventClass.EVENT_SET_QUALIFIER, SystemWeb.CLIENT_SESSION_CLASS_ID, new com.renvonix.objectWeb.WebEventPath(this).addSegment(OBJECT_CLASS_ID, SystemWeb.MEMBER_LINK_ID, SystemWeb.PATH_BACKWARD).end()));
            // User properties events arrive at the notifier itself, not through a session link.
            hooks.add(new com.renvonix.objectWeb.WebEventHook(new com.renvonix.objectWeb.WebEventHandler(this, "onUserPropertiesChange"), SystemWeb.USER_PROPERTIES_EVENT_ID, OBJECT_CLASS_ID, here));
            setEventHooks(SystemWeb.toHookArray(hooks));
        }

        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string OBJECT_CLASS_NAME = "Client Session Notifier";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int OBJECT_CLASS_ID = 12;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string COMPONENT_SINGLETON_NAME = "Singleton";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int COMPONENT_SINGLETON_ID = 0;
        /// <summary>
        /// Marks the linked session's user online. Each handler reports exceptions instead of
        /// rethrowing them, so a failure does not reach the code that fired the event.
        /// </summary>
        private void onClientSessionAdded(com.renvonix.objectWeb.WebEvent event_Renamed) {
            com.renvonix.utils.ApplicationContext.trace("ClientSessionNotifierObjectClass.onClientSessionAdded");
            try {
                com.renvonix.admin.server.ClientSessionNotifier clientSessionNotifier = ((com.renvonix.admin.server.ClientSessionNotifier)(event_Renamed.getObjectComponent(0)));
                com.renvonix.admin.server.IClientSessionSynchronous iClientSessionSynchronous = ((com.renvonix.admin.server.IClientSessionSynchronous)(event_Renamed.getPeerComponent(0)));
                clientSessionNotifier.onUserOnline(iClientSessionSynchronous.getUser());
            }
            catch (System.Exception t) {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t), false, false);
            }
        }
        
        /// <summary>
        /// Only the low four bits of the session's qualifier are used. Codes 1, 2 and 3 become 16,
        /// 32 and 64, which the notifier stores as BUSY, AWAY and APPEAR_OFFLINE; any other code
        /// becomes 0, meaning plain ONLINE. Example: qualifier 18 gives 18 &amp; 15 = 2, so 32, so
        /// AWAY. The notifier ignores this for users it does not have online.
        /// </summary>
        private void onClientSessionQualifierChange(com.renvonix.objectWeb.WebEvent event_Renamed) {
            com.renvonix.utils.ApplicationContext.trace("ClientSessionNotifierObjectClass.onClientSessionQualifierChange");
            try {
                com.renvonix.admin.server.ClientSessionNotifier clientSessionNotifier = ((com.renvonix.admin.server.ClientSessionNotifier)(event_Renamed.getObjectComponent(0)));
                // The session is taken from the originator because this event travels backward
                // from the session to the notifier.
                com.renvonix.admin.server.IClientSessionSynchronous iClientSessionSynchronous = ((com.renvonix.admin.server.IClientSessionSynchronous)(event_Renamed.getOriginatorComponent(0)));
                int qualifier = event_Renamed.getOriginatorQualifier();
                int extStatus = (qualifier 
                            & 15);
                switch (extStatus) {
                    case 1:
                        extStatus = 16;
                        break;
                    case 2:
                        extStatus = 32;
                        break;
                    case 3:
                        extStatus = 64;
                        break;
                    default:
                        extStatus = 0;
                        break;
                }
                clientSessionNotifier.onUserExtendedStatusChange(iClientSessionSynchronous.getUser(), extStatus);
            }
            catch (System.Exception t) {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t), false, false);
            }
        }
        
        /// <summary>
        /// Marks the unlinked session's user offline, which drops any stored extended status.
        /// </summary>
        private void onClientSessionRemoved(com.renvonix.objectWeb.WebEvent event_Renamed) {
            com.renvonix.utils.ApplicationContext.trace("ClientSessionNotifierObjectClass.onClientSessionRemoved");
            try {
                com.renvonix.admin.server.ClientSessionNotifier clientSessionNotifier = ((com.renvonix.admin.server.ClientSessionNotifier)(event_Renamed.getObjectComponent(0)));
                com.renvonix.admin.server.IClientSessionSynchronous iClientSessionSynchronous = ((com.renvonix.admin.server.IClientSessionSynchronous)(event_Renamed.getPeerComponent(0)));
                clientSessionNotifier.onUserOffline(iClientSessionSynchronous.getUser());
            }
            catch (System.Exception t) {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t), false, false);
            }
        }
        
        private void onUserPropertiesChange(com.renvonix.objectWeb.WebEvent event_Renamed) {
            com.renvonix.utils.ApplicationContext.trace("ClientSessionNotifierObjectClass.onUserPropertiesChange");
            try {
                com.renvonix.admin.server.ClientSessionNotifier clientSessionNotifier = ((com.renvonix.admin.server.ClientSessionNotifier)(event_Renamed.getObjectComponent(0)));
                // Here the user comes from the event data, not from a linked session.
                com.renvonix.admin.server.UserPropertiesEventClass.EventData eventData = ((com.renvonix.admin.server.UserPropertiesEventClass.EventData)(event_Renamed.eventData));
                clientSessionNotifier.onUserPropertiesChange(eventData.user);
            }
            catch (System.Exception t) {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t), false, false);
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone() {
            object obj = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
