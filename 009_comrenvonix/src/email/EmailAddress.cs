/*
 * Wraps an email address string; its hash is the Java-style string hash of the address, and
 * ToString returns the address itself.
 */
namespace com.renvonix.email
{
    [System.Serializable]
    public class EmailAddress
    {
        private string address;

        public EmailAddress(string address)
        {
            this.address = address;
        }

        public override int GetHashCode()
        {
            int result = com.ms.vjsharp.lang.StringImpl.hashCode(this.address);

            return result;
        }

        public override string ToString()
        {
            // A null address makes this call throw a NullReferenceException.
            string result = this.address.ToString();

            return result;
        }
    }
}
