/*
 * Immutable notice that a user was added (TYPE_ADD) or removed (TYPE_REMOVE), carrying the user
 * and that user's system info.
 */
using com.renvonix.utils;

namespace com.renvonix.admin.server
{
    public sealed class UserEvent
    {
        public const int TYPE_ADD = 0x0;
        public const int TYPE_REMOVE = 0x1;

        public readonly int type;

        public readonly User user;

        public readonly UserSystemInfo userSystemInfo;

        public UserEvent(int type, User user, UserSystemInfo userSystemInfo)
        {
            this.type = type;
            this.user = user;
            this.userSystemInfo = userSystemInfo;
        }
    }
}
