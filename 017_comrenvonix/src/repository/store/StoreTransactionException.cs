using System;

namespace com.renvonix.repository.store {

    /// <summary>
    /// Wraps the underlying failure that caused a transaction to fail.
    /// </summary>
    public class StoreTransactionException : StoreException {

        /** some one is always to blame */

        public readonly java.lang.Throwable targetException;

        /**
         * Use this constructor only if you have an exception to blame.
         *
         * @param messageOrResourceID       message to display or ID(key) of the resource.
         *                                  this can be key of a resource bundle or if there
         *                                  is no resource bundle then this message.
         * @param isResourceID              set to true if messageOrResourceID is a key of a resource
         *                                  bundle.
         * @param targetException           mandatory: exception that this transaction exception is
         *                                  encapsulating.
         */

        public StoreTransactionException(String messageOrResourceID, bool isResourceID, java.lang.Throwable targetException) : base(messageOrResourceID, isResourceID) {

            // Kept as given. The constructor does not check it against null.
            this.targetException = targetException;
        }
    }
}
