/*
 * Represents a mailbox as an email address with an optional full name; ToString joins the two in
 * the usual "Name <address>" form.
 */
namespace com.renvonix.email
{
    public class Entity
    {
        private const char NAME_SEPARATOR = ' ';
        private const char ADDRESS_LEFT_SEPARATOR = '<';
        private const char ADDRESS_RIGHT_SEPARATOR = '>';

        private EmailAddress emailAddress;
        private string fullName;

        public Entity(string emailAddress)
            : this(new EmailAddress(emailAddress), null)
        {
        }

        public Entity(EmailAddress emailAddress)
            : this(emailAddress, null)
        {
        }

        public Entity(EmailAddress emailAddress, string fullName)
        {
            this.emailAddress = emailAddress;
            this.fullName = fullName;
        }

        public virtual EmailAddress getEmailAddress()
        {
            EmailAddress result = this.emailAddress;

            return result;
        }

        public virtual string getFullName()
        {
            string result = this.fullName;

            return result;
        }

        public override string ToString()
        {
            string result;
            // With a nonempty full name and an address, the result is the name, a space and the
            // address in angle brackets, so Pat with address x gives "Pat <x>"; with a name but no
            // address, only the name is returned.
            if ( this.fullName != null && this.fullName.Length > 0 )
            {
                if ( this.emailAddress != null )
                {
                    result = new java.lang.StringBuffer().append(this.fullName).append(Entity.NAME_SEPARATOR).append(Entity.ADDRESS_LEFT_SEPARATOR).append((object)this.emailAddress).append(Entity.ADDRESS_RIGHT_SEPARATOR).ToString();
                }
                else
                {
                    result = this.fullName;
                }
            }
            else
            {
                // Reached when the full name is null or empty; the address is then needed, and a
                // null one throws a NullReferenceException.
                result = this.emailAddress.ToString();
            }

            return result;
        }
    }
}
