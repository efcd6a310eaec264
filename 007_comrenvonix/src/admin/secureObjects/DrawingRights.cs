/*
 * Rights description for the DRAWING type code, with the standard four rights from
 * RepositoryItemRights, no child types, and a read/write/delete/admin implication rule.
 */
using Right = com.renvonix.admin.Right;
using SecureObjectRights = com.renvonix.admin.SecureObjectRights;
using LString = com.renvonix.executive.locale.LString;

namespace com.renvonix.admin.secureObjects
{
    public class DrawingRights : SecureObjectRights
    {
        private static readonly Right[] rights = RepositoryItemRights.newStandardRights();

        public DrawingRights()
            : base(SecureObjectTypes.DRAWING, LString.getLocalizedString("DOM_DRAWINGS"), DrawingRights.rights, null)
        {
        }

        /// <summary>
        /// Only the highest set bit among 8, 4 and 2 decides what is added: 8 adds 7, 4 adds 3, and
        /// 2 adds 1. So 6 becomes 7.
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
