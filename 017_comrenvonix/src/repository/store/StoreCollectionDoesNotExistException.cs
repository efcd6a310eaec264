using java.lang;

namespace com.renvonix.repository.store {
/// <summary>
/// Carries the missing reference for callers that handle this normal case themselves.
/// </summary>
public class StoreCollectionDoesNotExistException : StoreException {
	public readonly StoreCollectionReference collectionReference;

	public StoreCollectionDoesNotExistException(StoreCollectionReference collectionReference)
			: base("The following collection does not exist: "+collectionReference, false /*no logging, this a normal condition possible through normal operation*/) {
		this.collectionReference = collectionReference;
	}
}
}
