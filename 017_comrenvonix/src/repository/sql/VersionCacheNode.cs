/*
 * Cache node for one version row, holding its parent item's row id, its version number and its
 * blob name. It builds a StoreVersion from cached properties, a reference made by the parent
 * ItemCacheNode, and the blob file. It reports cache acceptance, cache removal and blob deletion
 * to its CacheTree.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using java.io;
using java.lang;

namespace com.renvonix.repository.sql {

using com.renvonix.repository.store;

public class VersionCacheNode : CacheNode {
	private const long serialVersionUID = 1L;

	public readonly long itemRowID;
	public readonly int number;
	public readonly String blobName;

	public VersionCacheNode(CacheTree tree, long rowID, long itemRowID, int number, String blobName)
			: base(tree, rowID) {
		// An itemRowID of 0 passes this check. Numbering starts at 1, so a version number of 0
		// throws a RuntimeException from assertInternal.
		assertInternal(itemRowID >= 0, "<init>", "rowID invalid");
		assertInternal(number >= 1, "<init>", "number invalid");
		this.itemRowID = itemRowID;
		this.number = number;
		this.blobName = blobName;
	}

	public override string ToString() {
		return      "Version(" 
			+ "rowID="    + rowID
			+ ",itemRowID="    + itemRowID
			+ ",number="+number
			+ ",blobName="+blobName
			+ ')';
	}

/** Retrieve the StoreVersion object corresponding to this cache node from the file system.
*/
	public virtual StoreVersion getVersionObject(StoreWhere includeVersionPropertiesWhere, BlobManager blobManager) {
		Sequence storeVersionProperties = getProperties(includeVersionPropertiesWhere);
		StoreVersionReference storeVersionReference = getVersionReference();

		File blob = blobManager.getBlobFile(blobName);

		return new StoreVersion(storeVersionReference, blob, storeVersionProperties);
	}

	public virtual StoreVersionReference getVersionReference() {
		// The parent must be an ItemCacheNode, or this cast throws.
		ItemCacheNode itemCacheNode = (ItemCacheNode)getParentNode(false);

		StoreVersionReference storeVersionReference = itemCacheNode.createVersionReference(number);

		return storeVersionReference;
	}

	public override int getTableID() {
		return 2;
	}

	public override void noteAddedDuringTransaction(CacheNode parentNode) {
		base.noteAddedDuringTransaction(parentNode);

		// When the node is added in a transaction, its number is also stored as a
		// "__VersionNumber" transaction property. This passes tableID 0, no user and no timestamp,
		// and keeps the other properties.
		StoreProperty numberProperty = new StoreProperty(
				"__VersionNumber", new Object[] { new Integer(number) });

		setTransactionProperties(
			    new ObjectArray(new Object[] { numberProperty }),
				0 /*tableID*/,	// this is hackulous
				null /*user*/, null /*timestamp*/, false /*deleteAllOtherProperties*/);
	}

	public override void noteDeletedDuringTransaction() {
		base.noteDeletedDuringTransaction();

		// Deleting the version in a transaction passes its blob name to the tree.
		tree.onBlobDeleted(blobName);
	}

	public override void onAfterAcceptedToCache() {
		tree.onVersionNodeAcceptedToCache(this);
	}

	public override void onAfterRemovedFromCache() {
		tree.onVersionNodeRemovedFromCache(this);
	}

	public virtual void prepareToCacheProperties(HashSet versionSet, QueryInfo queryInfo) {
		// With StoreWhere.NONE, nothing is added to versionSet, so versions only prepare
		// properties when the query asks for some.
		if (!queryInfo.includeVersionPropertiesWhere.Equals(StoreWhere.NONE)) {
			prepareToCacheProperties(versionSet);
		}
	}
}
}
