/*
 * Extends the message addressing with a body text and a list of attachments, which can be added,
 * removed, enumerated or copied out as an array.
 */
namespace com.renvonix.email
{
    public class Email : AddressableMessage
    {
        private string body;
        /// <summary>
        /// Attachments in the order they were added.
        /// </summary>
        private readonly com.fenvovio.jgl.Array attachmentList;
        private int format;

        public Email()
        {
            this.attachmentList = new com.fenvovio.jgl.Array();
        }

        public virtual void addAttachment(Attachment attachment)
        {
            this.attachmentList.add(attachment);
        }

        public virtual java.util.Enumeration attachments()
        {
            java.util.Enumeration result = this.attachmentList.elements();

            return result;
        }

        /// <summary>
        /// Builds a new array sized to the list's current count and copies the attachments into it,
        /// so attachments added later never appear in an array already returned.
        /// </summary>
        public virtual Attachment[] getAttachments()
        {
            Attachment[] result;
            int dimension1 = this.attachmentList.size();
            if ( dimension1 < 0 ) throw new java.lang.NegativeArraySizeException();

            result = new Attachment[dimension1];
            this.attachmentList.copyTo(result);

            return result;
        }

        public virtual string getBody()
        {
            string result = this.body;

            return result;
        }

        public virtual void removeAttachment(Attachment attachment)
        {
            this.attachmentList.remove(attachment);
        }

        public virtual void setBody(string body)
        {
            this.body = body;
        }
    }
}
