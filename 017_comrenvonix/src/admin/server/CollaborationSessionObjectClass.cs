/*
 * Defines the collaboration session object class. It has two components. The thumbnail is the key;
 * it is produced by TransientKeyProducer and marked replaceable, so the key can change as the
 * session changes. The shell has no key producer and holds the live session state. A single hook
 * is registered. When the session's member link to a connection is removed, onDisconnect
 * terminates the shell abnormally and removes the session object. ClientSessionObjectClass reads
 * COMPONENT_THUMBNAIL_ID from here when it forwards collaboration session updates.
 */
namespace com.renvonix.admin.server
{
    using System;
    using java.lang;

    
    public class CollaborationSessionObjectClass : com.renvonix.objectWeb.WebObjectClass
    {
        /// <summary>
        /// Keyed by the thumbnail (replaced when the session changes); classEventHandler hears of
        /// sessions added and removed. Dropping the moderator's connection runs onDisconnect.
        /// </summary>
        public CollaborationSessionObjectClass(com.renvonix.objectWeb.WebClassEventHandler classEventHandler)
            : base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_THUMBNAIL_NAME, COMPONENT_THUMBNAIL_ID, com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE, new TransientKeyProducer()),
                new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_SHELL_NAME, COMPONENT_SHELL_ID, 0, null) }, classEventHandler)
        {
            com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
            // Fires only on removal of the member link to the connection class. The empty path
            // delivers the event to this session object.
            SystemWeb.addLinkHooks(hooks, new com.renvonix.objectWeb.WebEventHandler(this, "onDisconnect"), com.renvonix.objectWeb.WebEventClass.EVENT_REMOVE_LINK, OBJECT_CLASS_ID, SystemWeb.CONNECTION_CLASS_ID, SystemWeb.MEMBER_LINK_ID, new com.renvonix.objectWeb.WebEventPath(this).end());
            setEventHooks(SystemWeb.toHookArray(hooks));
        }


        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string OBJECT_CLASS_NAME = "Collaboration Session";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int OBJECT_CLASS_ID = 10;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string COMPONENT_THUMBNAIL_NAME = "Collaboration Session Thumbnail";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int COMPONENT_THUMBNAIL_ID = 0;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string COMPONENT_SHELL_NAME = "Collaboration Session Shell";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int COMPONENT_SHELL_ID = 1;
        
        /// <summary>
        /// Unlike the client session handlers, this one pushes no tracer frame. The shell is
        /// terminated with false before the object is removed. If terminate throws, the object
        /// remains and the error is only reported.
        /// </summary>
        private void  onDisconnect(com.renvonix.objectWeb.WebEvent event_Renamed)
        {
            com.renvonix.utils.ApplicationContext.trace("CollaborationSessionObjectClass.onDisconnect");
            try
            {
                // Component 1 holds the CollaborationSessionShell. The thumbnail is component 0.
                CollaborationSessionShell shell = (CollaborationSessionShell) event_Renamed.getObjectComponent(CollaborationSessionObjectClass.COMPONENT_SHELL_ID);
                shell.terminate(false);
                event_Renamed.removeCurrentObject();
            }
            catch (global::System.Exception throwable_)
            {
                Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable_);
                com.renvonix.utils.ApplicationContext.report(throwable, false, false);
            }
        }
        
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
            global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return tempString0R7;
        }
    }
}
