/*
 * Abstract base for the collection, item and repository references. Its default ToString prints
 * the type name and the hexadecimal hash code, and cloning throws unless the type implements
 * java.lang.Cloneable.
 */
using System;

namespace com.renvonix.repository.store {
    public abstract class StoreObjectReference {

        public StoreObjectReference() {}

        public virtual Object MemberwiseClone() {

            if (!(this is java.lang.Cloneable)) {
                throw new java.lang.CloneNotSupportedException();
            }

            return base.MemberwiseClone();
        }

        public override String ToString() {

            return this.GetType().FullName + "@" + this.GetHashCode().ToString("x");
        }
    }
}
