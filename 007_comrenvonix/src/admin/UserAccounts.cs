using com.fenvovio.jgl;

namespace com.renvonix.admin
{
    /** Although the term users is in the name, these are "IT" users who are account owners (and not
    * necessarily security subjects in the domain).
    */
    [System.Serializable]
    public class UserAccounts
    {
        private Sequence users;
        private Sequence groups;

        /// <summary>
        /// The given sequences are stored and handed back as they are, with no copy, so changes
        /// made through either side are seen by both.
        /// </summary>
        public UserAccounts(Sequence users, Sequence groups)
        {
            this.users = users;
            this.groups = groups;
        }

        public virtual Sequence getUsers() {
            return this.users;
        }

        public virtual Sequence getUserGroups() {
            return this.groups;
        }
    }
}
