/*
 * Rights description for folders, with the standard four rights and six child type codes (design,
 * drawing, symbol, feature, unknown and BOM table), for which SecureObjectPolicy builds default
 * child policies.
 */
using Right = com.renvonix.admin.Right;
using SecureObjectRights = com.renvonix.admin.SecureObjectRights;
using LString = com.renvonix.executive.locale.LString;

namespace com.renvonix.admin.secureObjects
{
    public class RepositoryFolderRights : SecureObjectRights
    {
        /// <summary>
        /// These four values match the first four flags of RepositoryItemRights.
        /// </summary>
        public const int READ = 1;
        public const int WRITE = 2;
        public const int DELETE = 4;
        public const int ADMIN = 8;
        private static readonly Right[] rights = RepositoryItemRights.newStandardRights();
        private static readonly int[] childTypes = {SecureObjectTypes.DESIGN, SecureObjectTypes.DRAWING, SecureObjectTypes.SYMBOL, SecureObjectTypes.FEATURE, SecureObjectTypes.UNKNOWN, SecureObjectTypes.BOMTABLE};

        public RepositoryFolderRights()
            : base(SecureObjectTypes.FOLDER, LString.getLocalizedString("DOM_FOLDERS"), RepositoryFolderRights.rights, RepositoryFolderRights.childTypes)
        {
        }

        /// <summary>
        /// Since access &amp; 8 can only be 0 or 8, testing it with &gt; 0 works the same as the !=
        /// 0 tests in the item rules; 10 becomes 15.
        /// </summary>
        public override long getImpliedAccessRights(long access)
        {
            if ((access & 8) > 0)
                access |= 4 | 2 | 1;
            else if ((access & 4) > 0)
                access |= 2 | 1;
            else if ((access & 2) > 0)
                access |= 1;
            return access;
        }
    }
}
