/*
 * Store exception for an attempt to create an item that already exists. It keeps the conflicting
 * reference so callers can inspect it.
 */
namespace com.renvonix.repository.store {
    public class StoreItemAlreadyExistsException : StoreException {

        public readonly StoreItemReference itemReference;

        public StoreItemAlreadyExistsException(StoreItemReference itemReference)
                            : base("The following item already exists: " + itemReference, false) {

            this.itemReference = itemReference;
        }
    }
}
