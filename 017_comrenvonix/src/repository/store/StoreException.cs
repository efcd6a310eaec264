/*
 * Base exception for the store. It carries an integer error code that is NOT_SET (0) unless the
 * code-only constructor is used. Message and resource handling come from LException.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.store {

    public class StoreException : LException {

        private int errorCode;

        private const int NOT_SET = 0;
        public const int ITEM_NAME_ALREADY_EXISTS = 1;

        public StoreException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) {
            this.errorCode = NOT_SET;
        }

        public StoreException(String resourceID, Object positionalArgument) : base(resourceID, positionalArgument) {
            this.errorCode = NOT_SET;
        }

        /// <summary>
        /// The code-only form uses the fixed message "Store Exception", marked as plain text rather
        /// than a resource key.
        /// </summary>
        public StoreException(int errorCode) : base("Store Exception", false) {
            this.errorCode = errorCode;
        }

        public StoreException(java.lang.Throwable exception) : base(exception) {
            this.errorCode = NOT_SET;
        }

        public virtual int getErrorCode() {

            return this.errorCode;
        }

        public override Object MemberwiseClone() {

            // Throws CloneNotSupportedException unless the runtime type implements
            // java.lang.Cloneable.
            if (!(this is java.lang.Cloneable)) {
                throw new java.lang.CloneNotSupportedException();
            }

            return base.MemberwiseClone();
        }

    }
}
