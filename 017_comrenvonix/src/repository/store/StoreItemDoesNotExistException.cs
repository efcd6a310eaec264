/*
 * Store exception for a missing item; the message and the public field both carry the requested
 * reference.
 */
namespace com.renvonix.repository.store {
    public class StoreItemDoesNotExistException : StoreException {

        public readonly StoreItemReference itemReference;

        public StoreItemDoesNotExistException(StoreItemReference itemReference) : base("The following item does not exist: " + itemReference, false) {

            this.itemReference = itemReference;
        }
    }
}
