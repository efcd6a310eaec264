using System;
using java.util;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.store {

/// <summary>
/// Result object holding one collection and whatever subcollections and items the query chose to
/// return.
/// </summary>
public sealed class StoreCollection : StoreObject {

	private StoreCollectionReference collectionReference;
    /** Will not be null.  May not contain all child collections (if service criteria limited what's returned).*/
	private readonly Sequence subCollections;
	/// <summary>
	/// Never null; an empty array stands in when the constructor gets null.
	/// </summary>
	private readonly Sequence items;
	/** Set to true if the base opject request was for an item rather than a collection,
	* so this is really a collection that contains the requested item.  Set to false otherwise.
	*/
	private readonly bool includedIndirectly;

	public StoreCollection(StoreCollectionReference collectionReference, Sequence collectionProperties,
			Sequence subCollections, Sequence items, bool wasIncludedIndirectly) : base(collectionProperties) {
		this.collectionReference = collectionReference;
		// Null lists become empty arrays, so getters never return null.
		this.subCollections = (subCollections == null ? new com.fenvovio.jgl.Array() : subCollections);
		this.items = (items == null ? new com.fenvovio.jgl.Array() : items);
		includedIndirectly = wasIncludedIndirectly;
	}

	/// <summary>
	/// Equality and the hash code depend only on collectionReference. A rename changes both, so a
	/// StoreCollection in a hashed set must be removed before it is renamed and added back
	/// afterwards.
	/// </summary>
	public override bool Equals(Object that) {
		return (that is StoreCollection
			&& ((StoreCollection)that).collectionReference.Equals(this.collectionReference));
	}

	public StoreCollectionReference getCollectionReference() {
		return this.collectionReference;
	}
    
	public Sequence getItems() {
		return this.items;
	}

	public String getName() {
		return this.collectionReference.getCollectionName();
	}

	public override StoreObjectReference getObjectReference() {
		return this.getCollectionReference();
	}

	public Sequence getSubCollections() {
		return this.subCollections;
	}

	public override int GetHashCode() {
		return this.collectionReference.GetHashCode();
	}

	public override String ToString() {
		return this.collectionReference.ToString();
	}

	public bool wasIncludedIndirectly() {
		return this.includedIndirectly;
	}
	
	/** Must only be called where the fact that the rename actually occurred is rolled back by a transaction
	* if an error occurs later on.
	*/
	public StoreCollectionReference rename(String newCollectionName) {
		// This swaps in a new reference, while setParentStoreCollectionReference changes the
		// current reference in place.
		collectionReference = collectionReference.rename(newCollectionName);
		return collectionReference;
	}

	/** Must only be called where the fact that the rename actually occurred is rolled back by a transaction
	* if an error occurs later on.
	* @exception StoreException If this change introduced a duplicate collection name in the parent collection.
	*/
	public void setParentStoreCollectionReference(StoreCollectionReference parentCollectionRef) {
		// This changes the reference object itself, which may be shared with other holders of it.
		this.collectionReference.setParentCollectionReference(parentCollectionRef);
	}

	public void setStoreCollectionReference(StoreCollectionReference collectionRef) {
		collectionReference = collectionRef;
	}
}
}
