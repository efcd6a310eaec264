/*
 * Store exception for a version that already exists. It keeps the conflicting version reference
 * for callers and includes it in the message.
 */
namespace com.renvonix.repository.store {
    public class StoreVersionAlreadyExistsException : StoreException {

        public readonly StoreVersionReference versionReference;

        public StoreVersionAlreadyExistsException(StoreVersionReference versionReference) : base("The following version already exists: " + versionReference, false) {

            this.versionReference = versionReference;
        }
    }
}
