/*
 * Abstract description of one kind of secure object: its type code, its display name, the rights
 * it offers, the type codes it can hold, and a subclass rule that widens an access mask. Equality
 * compares type codes only.
 */
namespace com.renvonix.admin
{
    public abstract class SecureObjectRights
    {
        private int secureObjectType;
        private string secureObjectName;
        private Right[] rights;
        private int[] childTypes;

        public abstract long getImpliedAccessRights(long access);

        public SecureObjectRights(int secureObjectType, string secureObjectName, Right[] rights, int[] childTypes)
        {
            this.secureObjectType = secureObjectType;
            this.secureObjectName = secureObjectName;
            this.rights = rights;
            this.childTypes = childTypes;
        }

        /// <summary>
        /// Null when the type holds no child types; SecureObjectPolicy then builds no default child
        /// policies.
        /// </summary>
        public virtual int[] getChildTypes()
        {
            return this.childTypes;
        }

        public virtual Right[] getRights()
        {
            return this.rights;
        }

        public virtual string getSecureObjectName()
        {
            return this.secureObjectName;
        }

        public virtual int getSecureObjectType()
        {
            return this.secureObjectType;
        }

        public override bool Equals(object that)
        {
            return that is SecureObjectRights && this.secureObjectType == ((SecureObjectRights)that).secureObjectType;
        }

        public override string ToString()
        {
            return this.secureObjectName;
        }
    }
}
