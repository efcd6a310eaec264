/*
 * Declares the "User Properties Changed" web event class, ID 0x64, whose EventData carries the
 * bound user whose properties changed.
 */
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
    public class UserPropertiesEventClass : WebEventClass
    {
        public const string EVENT_CLASS_NAME = "User Properties Changed";
        public const int EVENT_CLASS_ID = 0x64;

        public UserPropertiesEventClass()
            : base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
        {
        }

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
