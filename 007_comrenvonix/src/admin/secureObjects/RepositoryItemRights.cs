/*
 * Defines one-bit right flags for repository items and builds the standard Right array that all
 * seven rights classes use.
 */
namespace com.renvonix.admin.secureObjects
{
    public class RepositoryItemRights
    {
        public const int READ = 1;
        public const int WRITE = 2;
        public const int DELETE = 4;
        public const int ADMIN = 8;
        public const int CHECK_OUT = 16;
        public const int CHECK_IN = 32;
        public const int VIEW_ONLY = 64;
        /// <summary>
        /// Equals int.MinValue, which has only the sign bit set, so it shares no bit with the flags
        /// above.
        /// </summary>
        public const int NOT_SET = -2147483648;

        public RepositoryItemRights()
        {
        }

        /// <summary>
        /// The read, write, delete and admin rights that each secure object type offers; a change
        /// by writing or deleting can be notified.
        /// </summary>
        internal static com.renvonix.admin.Right[] newStandardRights()
        {
            // A new array with new Right objects is built on each call, so each rights class holds
            // its own instances. Read and Admin pass null for the third argument, while Write and
            // Delete pass a label. CHECK_OUT, CHECK_IN and VIEW_ONLY are not offered here.
            return new com.renvonix.admin.Right[]
            {
                new com.renvonix.admin.Right("Read", com.renvonix.executive.locale.LString.getLocalizedString("DOM_RIGHT_READ"), null, READ),
                new com.renvonix.admin.Right("Write", com.renvonix.executive.locale.LString.getLocalizedString("DOM_RIGHT_WRITE"), com.renvonix.executive.locale.LString.getLocalizedString("DOM_NOTIFY_WRITE"), WRITE),
                new com.renvonix.admin.Right("Delete", com.renvonix.executive.locale.LString.getLocalizedString("DOM_RIGHT_DELETE"), com.renvonix.executive.locale.LString.getLocalizedString("DOM_NOTIFY_DELETE"), DELETE),
                new com.renvonix.admin.Right("Admin", com.renvonix.executive.locale.LString.getLocalizedString("DOM_RIGHT_ADMIN"), null, ADMIN)
            };
        }
    }
}
