using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
    public class UserPropertiesEventClass : WebEventClass
    {
        public const string EVENT_CLASS_NAME = "User Properties Changed";
        public const int EVENT_CLASS_ID = 0x64;

        /// <summary>
        /// The base takes literal copies of EVENT_CLASS_NAME and EVENT_CLASS_ID, so changing either
        /// constant alone leaves the registered name and id unchanged.
        /// </summary>
        public UserPropertiesEventClass()
            : base("User Properties Changed", 0x64)
        {
        }

        /// <summary>
        /// Payload carried by this event: the user whose properties changed.
        /// </summary>
        public class EventData
        {
            public readonly BoundUser user;

            public EventData(BoundUser user)
            {
                this.user = user;
            }
        }
    }
}
