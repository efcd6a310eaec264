/*
 * Rights description for the FEATURE type code, with the standard four rights from
 * RepositoryItemRights, no child types, and a read/write/delete/admin implication rule.
 */
using Right = com.renvonix.admin.Right;
using SecureObjectRights = com.renvonix.admin.SecureObjectRights;
using LString = com.renvonix.executive.locale.LString;

namespace com.renvonix.admin.secureObjects
{
    public class FeatureRights : SecureObjectRights
    {
        private static readonly Right[] rights = RepositoryItemRights.newStandardRights();

        public FeatureRights()
            : base(SecureObjectTypes.FEATURE, LString.getLocalizedString("DOM_FEATURES"), FeatureRights.rights, null)
        {
        }

        /// <summary>
        /// Only the highest set bit among 8, 4 and 2 decides what is added, and lower rights are
        /// filled in: 2 becomes 3, and 12 becomes 15.
        /// </summary>
        public override long getImpliedAccessRights(long access)
        {
            if ((access & 8) != 0)
                access |= 4 | 2 | 1;
            else if ((access & 4) != 0)
                access |= 2 | 1;
            else if ((access & 2) != 0)
                access |= 1;
            return access;
        }
    }
}
