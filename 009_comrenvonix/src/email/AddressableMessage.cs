/*
 * Holds the addressing of a message: sender, author, reply-to, subject, and three recipient lists
 * for direct, copy and blind-copy recipients. Each list has add, remove and enumerate methods, and
 * each add that takes a string wraps it in a new Entity with no full name. The lists are created
 * once in the constructor and are only emptied, never replaced.
 */
namespace com.renvonix.email
{
    public class AddressableMessage
    {
        /// <summary>
        /// Sender, author and reply-to are separate fields; none is filled in from another.
        /// </summary>
        private Entity sender;
        private Entity author;
        private Entity replyTo;
        private string subject;
        /// <summary>
        /// Direct, copy and blind-copy recipients, kept apart so each can be listed or removed on
        /// its own.
        /// </summary>
        private readonly com.fenvovio.jgl.Array toRecipients;
        private readonly com.fenvovio.jgl.Array ccRecipients;
        private readonly com.fenvovio.jgl.Array bccRecipients;

        public virtual void addBlindCopyRecipient(Entity recipient)
        {
            this.bccRecipients.add(recipient);
        }

        /// <summary>
        /// Creates a new Entity from the address on each call and does not return it.
        /// </summary>
        public virtual void addBlindCopyRecipient(string emailAddress)
        {
            this.addBlindCopyRecipient(new Entity(emailAddress));
        }

        public virtual void addCopyRecipient(Entity recipient)
        {
            this.ccRecipients.add(recipient);
        }

        public virtual void addCopyRecipient(string emailAddress)
        {
            this.addCopyRecipient(new Entity(emailAddress));
        }

        public virtual void addRecipient(Entity recipient)
        {
            this.toRecipients.add(recipient);
        }

        public virtual void addRecipient(string emailAddress)
        {
            this.addRecipient(new Entity(emailAddress));
        }

        /// <summary>
        /// Returns the blind-copy list's own enumeration of its elements.
        /// </summary>
        public virtual java.util.Enumeration blindCopyRecipients()
        {
            java.util.Enumeration result = this.bccRecipients.elements();

            return result;
        }

        public virtual void clearRecipients()
        {
            // Only the three recipient lists are emptied; sender, author, reply-to and subject
            // stay as they were.
            this.toRecipients.clear();
            this.ccRecipients.clear();
            this.bccRecipients.clear();
        }

        public virtual java.util.Enumeration copyRecipients()
        {
            java.util.Enumeration result = this.ccRecipients.elements();

            return result;
        }

        public virtual Entity getAuthor()
        {
            Entity result = this.author;

            return result;
        }

        public virtual Entity getReplyTo()
        {
            Entity result = this.replyTo;

            return result;
        }

        public virtual Entity getSender()
        {
            Entity result = this.sender;

            return result;
        }

        public virtual string getSubject()
        {
            string result = this.subject;

            return result;
        }

        public virtual int getTotalRecipientCount()
        {
            // Adds the three list sizes, so a recipient in two lists counts twice; two direct and
            // one copy recipient give 3.
            int result = this.toRecipients.size() + this.ccRecipients.size() + this.bccRecipients.size();

            return result;
        }

        public virtual java.util.Enumeration recipients()
        {
            java.util.Enumeration result = this.toRecipients.elements();

            return result;
        }

        public virtual void removeBlindCopyRecipient(Entity recipient)
        {
            // Removal is left to the list's remove method, given the Entity passed in.
            this.bccRecipients.remove(recipient);
        }

        public virtual void removeCopyRecipient(Entity recipient)
        {
            this.ccRecipients.remove(recipient);
        }

        public virtual void removeRecipient(Entity recipient)
        {
            this.toRecipients.remove(recipient);
        }

        public virtual void setAuthor(Entity author)
        {
            this.author = author;
        }

        public virtual void setReplyTo(Entity replyTo)
        {
            this.replyTo = replyTo;
        }

        public virtual void setSender(Entity sender)
        {
            this.sender = sender;
        }

        public virtual void setSubject(string subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// The recipient lists are built here, before any add or remove call can use them.
        /// </summary>
        public AddressableMessage()
        {
            this.toRecipients = new com.fenvovio.jgl.Array();
            this.ccRecipients = new com.fenvovio.jgl.Array();
            this.bccRecipients = new com.fenvovio.jgl.Array();
        }
    }
}
