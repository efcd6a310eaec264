/*
 * Adds the recipient's email address and a code-based resource ID to a MapiException.
 */
namespace com.renvonix.email.mapi
{
    public class RecipientException : MapiException {
        public RecipientException(int errorCode, Entity recipient)
            : base(errorCode, getResourceIDForCode(errorCode), recipient.getEmailAddress()) {
        }
    }
}
