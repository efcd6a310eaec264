/*
 * Read-only pass-through to one WFC AdoProperty, giving its name and its value as a string or an
 * int; conversions and errors are those of the wrapped property.
 */
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.database {
    public class ADOPropertyWrapper : IADOProperty {
        private com.ms.wfc.data.AdoProperty adoProperty;
        public ADOPropertyWrapper(com.ms.wfc.data.AdoProperty adoProperty) {
            this.adoProperty = adoProperty;
        }
        public virtual System.String getName() {
            return this.adoProperty.getName();
        }
        public virtual System.String getString() {
            return this.adoProperty.getString();
        }
        public virtual int getInt() {
            return this.adoProperty.getInt();
        }
    }
}
