/*
 * Store exception raised with the fixed plain-text message "Store is closed".
 */
namespace com.renvonix.repository.store {
    public class StoreIsClosedException : StoreException {

        public StoreIsClosedException() : base("Store is closed", false) {}

    }
}
