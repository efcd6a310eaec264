/*
 * Store exception for I/O failures that keeps the caller's error code in its own public field.
 */
using System;

namespace com.renvonix.repository.store {

    public class StoreIOException : StoreException {

        /// <summary>
        /// This field is separate from the base class's private code, so getErrorCode() still
        /// returns NOT_SET (0) for these exceptions.
        /// </summary>
        public readonly int errorCode;

        public StoreIOException(String messageOrResourceID, bool isResourceID, int errorCode) : base(messageOrResourceID, isResourceID) {

            this.errorCode = errorCode;
        }

        public StoreIOException(String resourceID, Object positionalArgument, int errorCode) : base(resourceID, positionalArgument) {

            this.errorCode = errorCode;
        }
    }
}
