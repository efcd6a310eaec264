namespace com.renvonix.admin.secureObjects
{
    /// <summary>
    /// Bit values for item rights; CHECK_OUT, CHECK_IN and VIEW_ONLY lie above ADMIN and no
    /// implication rule shown here sets them.
    /// </summary>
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
        /// Only the sign bit is set, so this value cannot overlap any of the rights bits above.
        /// </summary>
        public const int NOT_SET = -2147483648;

        public RepositoryItemRights()
        {
        }
    }
}
