/*
 * Indexes cached collection, item and version nodes by row ID and by item GUID, finds nodes for
 * store references by walking down from a root collection node, and tracks per-query and
 * per-transaction state. A query runs in order: prepareForQuery clears the three query sets, the
 * need* methods hand those sets to the requested node, the prepareToCache* methods turn the sets
 * into row-ID arrays, and the accept* methods pass loaded data back to the nodes in the sets.
 * Nodes report being cached or dropped through the on*Cache callbacks, which keep the lookup maps
 * in step. Transaction state is gathered by the note/on* callbacks and cleared by
 * rollbackTransaction, which commitTransaction also calls.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.repository.store;
using jgl = com.fenvovio.jgl;

namespace com.renvonix.repository.sql
{
	[Serializable]
	public class CacheTree : SQLStoreComponent
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Keyed by a boxed Long row ID; changed only by onCollectionNodeAcceptedToCache and
		/// onCollectionNodeRemovedFromCached, and read by getCacheCollectionNode.
		/// </summary>
		private readonly jgl.HashMap rowIDToCollectionNodeMap;

		/// <summary>
		/// Holds the same item nodes as guidToItemNodeMap under a different key; both maps are
		/// updated together by the item cache callbacks.
		/// </summary>
		private readonly jgl.HashMap rowIDToItemNodeMap;

		private readonly jgl.HashMap rowIDToVersionNodeMap;

		/// <summary>
		/// getItemNode(Guid) consults this only after transactionAddedItemMap, and hides any entry
		/// whose GUID is in transactionDeletedItemSet.
		/// </summary>
		private readonly jgl.HashMap guidToItemNodeMap;

		/// <summary>
		/// Null until setCollectionTree is called; every path-based lookup dereferences it, so the
		/// tree must be set before any reference is resolved.
		/// </summary>
		private CollectionCacheNode rootNode;

		/// <summary>
		/// Query sets: emptied by prepareForQuery, handed to nodes by the need* methods, then read
		/// by prepareToCache* and the accept* methods.
		/// </summary>
		private readonly jgl.HashSet queryCollectionSet;

		private readonly jgl.HashSet queryItemSet;

		private readonly jgl.HashSet queryVersionSet;

		/// <summary>
		/// Nodes touched in the current transaction; each one is told of the commit or rollback and
		/// the set is then emptied.
		/// </summary>
		private readonly jgl.HashSet transactionChangeNodeSet;

		/// <summary>
		/// Blob names from onBlobDeleted, exposed through getTransactionDeletedBlobs and emptied
		/// when the transaction ends.
		/// </summary>
		private readonly jgl.HashSet transactionDeletedBlobSet;

		/// <summary>
		/// Created on the first added item and reset to null when the transaction ends, so null
		/// means no item was added in this transaction.
		/// </summary>
		private jgl.HashMap transactionAddedItemMap;

		/// <summary>
		/// Created on the first removed item and reset to null when the transaction ends; it only
		/// hides GUIDs and does not remove anything from guidToItemNodeMap.
		/// </summary>
		private jgl.HashSet transactionDeletedItemSet;

		[JavaFlags(0)]
		public virtual void acceptCachedItems()
		{
			java.util.Enumeration enumeration = this.queryCollectionSet.elements();
			while (enumeration.hasMoreElements())
			{
				CollectionCacheNode collectionNode = (CollectionCacheNode)enumeration.nextElement();
				collectionNode.acceptCachedItems();
			}
		}

		[JavaFlags(0)]
		public virtual void acceptCachedProperties(BlobManager blobManager)
		{
			java.util.Enumeration enumeration = this.queryCollectionSet.elements();
			while (enumeration.hasMoreElements())
			{
				CollectionCacheNode collectionNode = (CollectionCacheNode)enumeration.nextElement();
				collectionNode.acceptCachedProperties(blobManager);
			}
			java.util.Enumeration enumeration2 = this.queryItemSet.elements();
			while (enumeration2.hasMoreElements())
			{
				ItemCacheNode itemNode = (ItemCacheNode)enumeration2.nextElement();
				itemNode.acceptCachedProperties(blobManager);
			}
			java.util.Enumeration enumeration3 = this.queryVersionSet.elements();
			while (enumeration3.hasMoreElements())
			{
				VersionCacheNode versionNode = (VersionCacheNode)enumeration3.nextElement();
				versionNode.acceptCachedProperties(blobManager);
			}
		}

		[JavaFlags(0)]
		public virtual void acceptCachedVersions()
		{
			java.util.Enumeration enumeration = this.queryItemSet.elements();
			while (enumeration.hasMoreElements())
			{
				ItemCacheNode itemNode = (ItemCacheNode)enumeration.nextElement();
				itemNode.acceptCachedVersions();
			}
		}

		[JavaFlags(0)]
		public virtual void beginTransaction()
		{
		}

		[JavaFlags(0)]
		public virtual void commitTransaction()
		{
			java.util.Enumeration enumeration = this.transactionChangeNodeSet.elements();
			while (enumeration.hasMoreElements())
			{
				CacheNode node = (CacheNode)enumeration.nextElement();
				node.onTransactionCommit();
			}
			// Reused to empty the changed-node set, the deleted-blob set and the added/removed
			// item records.
			this.rollbackTransaction();
		}

		[JavaFlags(0)]
		public virtual CollectionCacheNode getCacheCollectionNode(long collectionRowID)
		{
			CollectionCacheNode collectionNode = (CollectionCacheNode)this.rowIDToCollectionNodeMap.get(new Long(collectionRowID));
			this.assertInternal(collectionNode != null, "getCollectionNode", "collection node not found");
			return collectionNode;
		}

		[JavaFlags(0)]
		public virtual ItemCacheNode getCacheItemNode(long rowID)
		{
			ItemCacheNode itemNode = (ItemCacheNode)this.rowIDToItemNodeMap.get(new Long(rowID));
			this.assertInternal(itemNode != null, "getItemNode", "item node not found");
			return itemNode;
		}

		[JavaFlags(0)]
		public virtual VersionCacheNode getCacheVersionNode(long rowID)
		{
			VersionCacheNode versionNode = (VersionCacheNode)this.rowIDToVersionNodeMap.get(new Long(rowID));
			this.assertInternal(versionNode != null, "getVersionNode", "version node not found");
			return versionNode;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual CollectionCacheNode getCollectionNode(StoreCollectionReference collectionReference, bool canBeNull)
		{
			return this.getCollectionNode(collectionReference.getCollectionPath(), collectionReference.getCollectionType(), canBeNull);
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual CollectionCacheNode getCollectionNode(string path, int type, bool canBeNull)
		{
			return this.rootNode.getSubCollectionNode(path, type, canBeNull);
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual global::com.renvonix.repository.store.StoreCollection getCollectionObject(StoreCollectionReference collectionReference, QueryInfo queryInfo, BlobManager blobManager)
		{
			CollectionCacheNode collectionNode = this.getCollectionNode(collectionReference, queryInfo.canBeNull);
			global::com.renvonix.repository.store.StoreCollection result = (collectionNode != null) ? collectionNode.getCollectionObject(queryInfo.levelsOfSubCollectionsToReturn, queryInfo, false, blobManager) : null;
			return result;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual ItemCacheNode getItemNode(StoreItemReference itemReference, bool canBeNull)
		{
			StoreCollectionReference colRef = itemReference.getCollectionReference();
			CollectionCacheNode colNode = this.getCollectionNode(colRef, canBeNull);
			return (colNode != null) ? colNode.getItemNode(itemReference.getName(), itemReference.getItemType(), canBeNull) : null;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual ItemCacheNode getItemNode(global::com.renvonix.utils.Guid itemGuid, bool canBeNull)
		{
			ItemCacheNode itemNode = (this.transactionAddedItemMap != null) ? ((ItemCacheNode)this.transactionAddedItemMap.get(itemGuid)) : null;
			if (itemNode == null)
			{
				itemNode = (ItemCacheNode)this.guidToItemNodeMap.get(itemGuid);
				if (itemNode != null && this.transactionDeletedItemSet != null && this.transactionDeletedItemSet.get(itemGuid) != null)
				{
					itemNode = null;
				}
			}
			// A node that exists but is hidden by the deleted set also reaches this throw when
			// canBeNull is false.
			if (itemNode == null && !canBeNull)
			{
				StoreItemReference itemRef = new StoreItemReference(itemGuid);
				throw new StoreItemDoesNotExistException(itemRef);
			}
			return itemNode;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual global::com.renvonix.repository.store.StoreItem getItemObject(StoreItemReference itemReference, QueryInfo queryInfo, BlobManager blobManager)
		{
			ItemCacheNode itemNode = this.getItemNode(itemReference, queryInfo.canBeNull);
			global::com.renvonix.repository.store.StoreItem result = (itemNode != null) ? itemNode.getItemObject(queryInfo, blobManager) : null;
			return result;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual CacheNode getNode(StoreObjectReference objectReference, bool canBeNull)
		{
			CacheNode result;
			if (objectReference is StoreCollectionReference)
			{
				StoreCollectionReference collectionReference = (StoreCollectionReference)objectReference;
				result = this.getCollectionNode(collectionReference, canBeNull);
			}
			else
			{
				if (objectReference is StoreItemReference)
				{
					StoreItemReference itemReference = (StoreItemReference)objectReference;
					result = this.getItemNode(itemReference, canBeNull);
				}
				else
				{
					if (objectReference is StoreVersionReference)
					{
						StoreVersionReference versionReference = (StoreVersionReference)objectReference;
						result = this.getVersionNode(versionReference, canBeNull);
					}
					else
					{
						result = null;
					}
				}
			}
			return result;
		}

		[JavaFlags(0)]
		public virtual jgl.HashSet getTransactionChangedNodes()
		{
			return this.transactionChangeNodeSet;
		}

		[JavaFlags(0)]
		public virtual jgl.HashSet getTransactionDeletedBlobs()
		{
			return this.transactionDeletedBlobSet;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual VersionCacheNode getVersionNode(StoreVersionReference versionReference, bool canBeNull)
		{
			StoreItemReference itemRef = versionReference.getItemReference();
			StoreCollectionReference colRef = itemRef.getCollectionReference();
			CollectionCacheNode rootNode = this.rootNode.getSubCollectionNode(colRef.getCollectionPath(), colRef.getCollectionType(), canBeNull);
			return (rootNode != null) ? rootNode.getVersionNode(itemRef.getName(), itemRef.getItemType(), versionReference.getVersionNumber(), canBeNull) : null;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual global::com.renvonix.repository.store.StoreVersion getVersionObject(StoreVersionReference versionReference, QueryInfo queryInfo, global::com.renvonix.repository.sql.BlobManager blobManager)
		{
			VersionCacheNode versionNode = this.getVersionNode(versionReference, queryInfo.canBeNull);
			global::com.renvonix.repository.store.StoreVersion result = (versionNode != null) ? versionNode.getVersionObject(queryInfo.includeVersionPropertiesWhere, blobManager) : null;
			return result;
		}

		[JavaFlags(0)]
		public virtual CollectionCacheNode getRootCollectionNode()
		{
			this.assertInternal(this.rootNode != null, "getRootCollectionNode", "root node not set");
			return this.rootNode;
		}

		[JavaFlags(0)]
		public virtual bool haveCollectionTree()
		{
			bool result;
			if (this.rootNode == null)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needItemsForCollection(StoreCollectionReference collectionReference, QueryInfo queryInfo)
		{
			CollectionCacheNode reqNode = this.getCollectionNode(collectionReference, queryInfo.canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheItems(this.queryCollectionSet, queryInfo.levelsOfSubCollectionsToReturn, StoreWhere.ALL);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needPropertiesForCollection(StoreCollectionReference collectionReference, QueryInfo queryInfo)
		{
			CollectionCacheNode reqNode = this.getCollectionNode(collectionReference, queryInfo.canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheProperties(this.queryCollectionSet, this.queryItemSet, this.queryVersionSet, queryInfo.levelsOfSubCollectionsToReturn, queryInfo);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needPropertiesForItem(StoreItemReference itemReference, QueryInfo queryInfo)
		{
			ItemCacheNode reqNode = this.getItemNode(itemReference, queryInfo.canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheProperties(this.queryItemSet, this.queryVersionSet, queryInfo);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needPropertiesForVersion(StoreVersionReference versionReference, QueryInfo queryInfo)
		{
			VersionCacheNode reqNode = this.getVersionNode(versionReference, queryInfo.canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheProperties(this.queryVersionSet, queryInfo);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needVersionsForCollection(StoreCollectionReference collectionReference, QueryInfo queryInfo)
		{
			CollectionCacheNode reqNode = this.getCollectionNode(collectionReference, queryInfo.canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheVersions(this.queryItemSet, queryInfo.levelsOfSubCollectionsToReturn, queryInfo);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
		public virtual void needVersionsForItem(StoreItemReference itemReference, StoreWhere includeVersionsWhere, bool canBeNull)
		{
			ItemCacheNode reqNode = this.getItemNode(itemReference, canBeNull);
			if (reqNode != null)
			{
				reqNode.prepareToCacheVersions(this.queryItemSet, includeVersionsWhere);
			}
		}

		[JavaFlags(0)]
		public virtual void noteTransactionChange(CacheNode node)
		{
			this.transactionChangeNodeSet.put(node);
		}

		[JavaFlags(0)]
		public virtual void onBlobDeleted(string blobName)
		{
			this.transactionDeletedBlobSet.put(blobName);
		}

		[JavaFlags(0)]
		public virtual void onCollectionNodeAcceptedToCache(CollectionCacheNode collectionNode)
		{
			this.rowIDToCollectionNodeMap.put(new Long(collectionNode.rowID), collectionNode);
		}

		[JavaFlags(0)]
		public virtual void onCollectionNodeRemovedFromCached(CollectionCacheNode collectionNode)
		{
			this.rowIDToCollectionNodeMap.remove(new Long(collectionNode.rowID));
		}

		[JavaFlags(0)]
		public virtual void onItemNodeAcceptedToCache(ItemCacheNode itemNode)
		{
			this.guidToItemNodeMap.put(itemNode.guid, itemNode);
			this.rowIDToItemNodeMap.put(new Long(itemNode.rowID), itemNode);
		}

		[JavaFlags(0)]
		public virtual void onItemNodeAddedToTransaction(ItemCacheNode itemNode)
		{
			if (this.transactionAddedItemMap == null)
			{
				this.transactionAddedItemMap = new jgl.HashMap();
			}
			this.transactionAddedItemMap.put(itemNode.guid, itemNode);
		}

		[JavaFlags(0)]
		public virtual void onItemNodeRemovedFromTransaction(ItemCacheNode itemNode)
		{
			if (this.transactionDeletedItemSet == null)
			{
				this.transactionDeletedItemSet = new jgl.HashSet();
			}
			this.transactionDeletedItemSet.put(itemNode.guid);
		}

		[JavaFlags(0)]
		public virtual void onItemNodeRemovedFromCache(ItemCacheNode itemNode)
		{
			this.guidToItemNodeMap.remove(itemNode.guid);
			this.rowIDToItemNodeMap.remove(new Long(itemNode.rowID));
		}

		[JavaFlags(0)]
		public virtual void onVersionNodeAcceptedToCache(VersionCacheNode versionNode)
		{
			this.rowIDToVersionNodeMap.put(new Long(versionNode.rowID), versionNode);
		}

		[JavaFlags(0)]
		public virtual void onVersionNodeRemovedFromCache(VersionCacheNode versionNode)
		{
			this.rowIDToVersionNodeMap.remove(new Long(versionNode.rowID));
		}

		[JavaFlags(0)]
		public virtual void prepareForQuery()
		{
			this.queryCollectionSet.clear();
			this.queryItemSet.clear();
			this.queryVersionSet.clear();
		}

		[JavaFlags(0)]
		public virtual void prepareToCacheProperties(jgl.Array collectionRowIDPropertiesArray, jgl.Array itemRowIDPropertiesArray, jgl.Array versionRowIDPropertiesArray)
		{
			java.util.Enumeration enumeration = this.queryCollectionSet.elements();
			while (enumeration.hasMoreElements())
			{
				CollectionCacheNode node = (CollectionCacheNode)enumeration.nextElement();
				collectionRowIDPropertiesArray.add(new Long(node.rowID));
			}
			java.util.Enumeration enumeration2 = this.queryItemSet.elements();
			while (enumeration2.hasMoreElements())
			{
				ItemCacheNode node2 = (ItemCacheNode)enumeration2.nextElement();
				itemRowIDPropertiesArray.add(new Long(node2.rowID));
			}
			java.util.Enumeration enumeration3 = this.queryVersionSet.elements();
			while (enumeration3.hasMoreElements())
			{
				VersionCacheNode node3 = (VersionCacheNode)enumeration3.nextElement();
				versionRowIDPropertiesArray.add(new Long(node3.rowID));
			}
		}

		[JavaFlags(0)]
		public virtual jgl.Array prepareToCacheItems()
		{
			jgl.Array arr = new jgl.Array();
			java.util.Enumeration enumeration = this.queryCollectionSet.elements();
			while (enumeration.hasMoreElements())
			{
				CollectionCacheNode node = (CollectionCacheNode)enumeration.nextElement();
				arr.add(new Long(node.rowID));
			}
			return arr;
		}

		[JavaFlags(0)]
		public virtual jgl.Array prepareToCacheVersions()
		{
			jgl.Array arr = new jgl.Array();
			java.util.Enumeration enumeration = this.queryItemSet.elements();
			while (enumeration.hasMoreElements())
			{
				ItemCacheNode node = (ItemCacheNode)enumeration.nextElement();
				arr.add(new Long(node.rowID));
			}
			return arr;
		}

		[JavaFlags(0)]
		public virtual void rollbackTransaction()
		{
			java.util.Enumeration enumeration = this.transactionChangeNodeSet.elements();
			while (enumeration.hasMoreElements())
			{
				CacheNode node = (CacheNode)enumeration.nextElement();
				node.onTransactionRollback();
			}
			this.transactionChangeNodeSet.clear();
			this.transactionDeletedBlobSet.clear();
			// Nulled instead of cleared; the on* callbacks recreate these on first use.
			this.transactionAddedItemMap = null;
			this.transactionDeletedItemSet = null;
		}

		[JavaFlags(0)]
		public virtual void setCollectionTree(CollectionCacheNode rootNode)
		{
			this.rootNode = rootNode;
		}

		public CacheTree() : base()
		{
			this.rowIDToCollectionNodeMap = new jgl.HashMap();
			this.rowIDToItemNodeMap = new jgl.HashMap();
			this.rowIDToVersionNodeMap = new jgl.HashMap();
			this.guidToItemNodeMap = new jgl.HashMap();
			this.queryCollectionSet = new jgl.HashSet();
			this.queryItemSet = new jgl.HashSet();
			this.queryVersionSet = new jgl.HashSet();
			this.transactionChangeNodeSet = new jgl.HashSet();
			this.transactionDeletedBlobSet = new jgl.HashSet();
		}
	}
}
