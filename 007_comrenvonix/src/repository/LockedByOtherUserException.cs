/*
 * Raised when a checkout fails because another user holds the lock; it keeps that user and builds
 * a localized message from their user name.
 */
using com.renvonix.admin;
using com.renvonix.executive.locale;

namespace com.renvonix.repository
{
    public class LockedByOtherUserException : UnableToCheckoutException
    {
        private BoundUser user;

        public LockedByOtherUserException(BoundUser userWithLock)
            : base(LString.getLocalizedString("DOM_THIS_ITEM_IS_LOCKED", userWithLock.getUserName()))
        {
            user = userWithLock;
        }

        public virtual BoundUser getUserWithLock()
        {
            return user;
        }
    }
}
