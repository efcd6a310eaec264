/*
 * Exposes a WFC AdoProperties collection through IADOProperties, wrapping each item as it is
 * fetched.
 */
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.database {
    public class ADOPropertiesWrapper : IADOProperties {
        private com.ms.wfc.data.AdoProperties adoProperties;
        public ADOPropertiesWrapper(com.ms.wfc.data.AdoProperties adoProperties) {
            this.adoProperties = adoProperties;
        }
        public virtual int getCount() {
            return this.adoProperties.getCount();
        }
        /// <summary>
        /// Every lookup, by position or by name, builds a new wrapper, so two calls give distinct
        /// objects over the same property.
        /// </summary>
        public virtual IADOProperty getItem(int index) {
            return new ADOPropertyWrapper(this.adoProperties.getItem(index));
        }
        public virtual IADOProperty getItem(System.String index) {
            return new ADOPropertyWrapper(this.adoProperties.getItem(index));
        }
    }
}
