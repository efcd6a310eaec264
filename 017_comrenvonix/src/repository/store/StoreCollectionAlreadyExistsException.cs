using java.lang;

namespace com.renvonix.repository.store {
/// <summary>
/// Thrown when a collection is created or renamed to a name already in use; the existing reference
/// is kept so callers can recover.
/// </summary>
public class StoreCollectionAlreadyExistsException : StoreException {
	public readonly StoreCollectionReference collectionReference;

	public StoreCollectionAlreadyExistsException(StoreCollectionReference collectionReference)
			: base("The following collection already exists: "+collectionReference, false /*no logging, this a normal condition possible through normal operation*/) {
		this.collectionReference = collectionReference;
	}
}
}
