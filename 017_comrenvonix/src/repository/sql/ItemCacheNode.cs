/*
 * Caches one item row and its versions inside a cache tree, and keeps the committed state (name,
 * active version number, versionCacheMap) apart from what the current transaction stages
 * (transactionRename, transactionActiveVersionNumber, transactionAddedVersionMap). Versions load
 * in three steps: prepareToCacheVersions opens cacheLoadingVersionMap and adds the item to the
 * item set, addCacheVersionNode fills that map, and acceptCachedVersions moves its contents into
 * versionCacheMap. Transaction edits stage versions, mark deletions and mirror the name and active
 * number into reserved "__" properties. onTransactionCommit copies the staged values into the
 * committed ones, and onTransactionRollback drops them. PropertyElement holds one group, ordering
 * and value triple.
 */
using System;
using com.renvonix.repository.store;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.server;
namespace com.renvonix.repository.sql
{
	public class ItemCacheNode:CacheNode
	{
		public readonly com.renvonix.utils.Guid guid;
		public readonly int type;
		
		private const long serialVersionUID = 1;
		private System.String name;
		private int activeVersionNumber;
		/// <summary>
		/// Committed versions keyed by boxed version number. It stays null until versions are
		/// accepted or the item is added in a transaction, and most version methods assert it is
		/// non-null.
		/// </summary>
		private com.fenvovio.jgl.HashMap versionCacheMap;
		/// <summary>
		/// Non-null only between prepareToCacheVersions and acceptCachedVersions. It collects
		/// loaded versions so that versionCacheMap is not replaced until loading is complete.
		/// </summary>
		private com.fenvovio.jgl.HashMap cacheLoadingVersionMap;
		/// <summary>
		/// Wall-clock milliseconds of the last version access. Every version lookup, load and
		/// commit refreshes it.
		/// </summary>
		private System.Int64 versionsLastAccessedAt;
		
		/// <summary>
		/// Versions added by the current transaction, kept out of versionCacheMap until commit. It
		/// is created on first use and cleared on rollback.
		/// </summary>
		private com.fenvovio.jgl.HashMap transactionAddedVersionMap;
		private System.String transactionRename;
		private int transactionActiveVersionNumber = -1;

		public ItemCacheNode(CacheTree tree, System.Int64 rowID, com.renvonix.utils.Guid guid, System.String name, int type, int activeVersionNumber):base(tree, rowID)
		{
			this.guid = guid;
			this.name = name;
			this.type = type;
			this.activeVersionNumber = activeVersionNumber;
		}
		
		public override System.String ToString()
		{
			return "Item(rowID=" + rowID + ",guid=" + guid + ",name=" + name + ",type=" + type + ",activeVersionNumber=" + activeVersionNumber + ')';
		}
		
		public virtual void  acceptCachedVersions()
		{
			assertInternal(cacheLoadingVersionMap != null, "acceptCachedVersions", "not prepared");
			// A fresh map replaces any earlier one, so only the versions gathered since the last
			// prepare end up cached.
			versionCacheMap = new com.fenvovio.jgl.HashMap();
			java.util.Enumeration e = cacheLoadingVersionMap.elements();
			while (e.hasMoreElements())
			{
				VersionCacheNode v = (VersionCacheNode)e.nextElement();
				versionCacheMap.put(new java.lang.Integer(v.number), v);
				v.onAfterAcceptedToCache();
			}
			// Clearing the loading map means a further addCacheVersionNode fails its assertion
			// until prepareToCacheVersions runs again.
			cacheLoadingVersionMap = null;
			versionsLastAccessedAt = java.lang.System.currentTimeMillis();
		}
		
		public virtual void  addCacheVersionNode(VersionCacheNode versionNode)
		{
			assertInternal(cacheLoadingVersionMap != null, "addCacheVersionNode", "not prepared");
			// The parent link is set before the node is stored, so the version can reach this item
			// later.
			versionNode.setCacheParentNode(this);
			cacheLoadingVersionMap.put(new java.lang.Integer(versionNode.number), versionNode);
		}
		
		public virtual void addTransactionVersionNode(VersionCacheNode versionNode)
		{
			assertInternal(versionCacheMap != null, "addTransactionVersionNode", "versions not in cache");
			// doesVersionExist ignores cached versions that were deleted in this transaction.
			// Because of that, a number deleted earlier in the same transaction can be added
			// again.
			if (doesVersionExist(versionNode.number))
			{
				StoreVersionReference r = createVersionReference(versionNode.number);
				throw new StoreVersionAlreadyExistsException(r);
			}
			if (transactionAddedVersionMap == null)
				transactionAddedVersionMap = new com.fenvovio.jgl.HashMap();
			transactionAddedVersionMap.put(new java.lang.Integer(versionNode.number), versionNode);
			versionNode.noteAddedDuringTransaction(this);
			// The local variable shadows the field. It holds the staged number if one exists, else
			// the committed one, and it is read before transactionActiveVersionNumber changes
			// below, so it names the previous active version.
			int activeVersionNumber = getActiveVersionNumber();
			// canBeNull is true because the previous active version may be missing, for example
			// when the active number is 0 after every version was deleted.
			VersionCacheNode prevActiveVersion = getVersionNode(activeVersionNumber, true);
			if (prevActiveVersion != null)
			{
				prevActiveVersion.deleteTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{"__VersionIsActive"}));
			}
			StoreProperty p = new StoreProperty("__VersionIsActive", new System.Object[]{java.lang.Boolean.TRUE});
			versionNode.setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{p}), 0, null, null, false);
			// The active number becomes the highest visible version. With versions 1 and 3 cached,
			// adding 4 stages 4.
			transactionActiveVersionNumber = getMaxVersionNumber();
			noteUpdatedDuringTransaction();
			// The active number is also written as an item property so that the stored item row
			// matches the in-memory value.
			StoreProperty p2 = new StoreProperty("__ItemActiveVersionNumber", new System.Object[]{new java.lang.Integer(getActiveVersionNumber())});
			setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{p2}), 0, null, null, false);
		}
		
		public virtual StoreVersionReference createVersionReference(int versionNumber)
		{
			// Version references are built by the parent collection node, using the current name,
			// which may be a staged rename.
			CollectionCacheNode parent = (CollectionCacheNode) getParentNode(false);
			return parent.createVersionReference(guid, getName(), type, versionNumber);
		}
		
		public virtual void deleteTransactionVersion(int versionNumber)
		{
			assertInternal(versionCacheMap != null, "deleteTransactionVersion", "versions not in cache");
			// canBeNull is false, so deleting a missing or already hidden version throws
			// StoreVersionDoesNotExistException before anything is changed.
			VersionCacheNode versionNode = getVersionNode(versionNumber, false);
			if (transactionAddedVersionMap == null)
				transactionAddedVersionMap = new com.fenvovio.jgl.HashMap();
			// Removes the version if this transaction added it. A cached version stays in
			// versionCacheMap and is only marked deleted on the next line.
			transactionAddedVersionMap.remove(new java.lang.Integer(versionNumber));
			versionNode.noteDeletedDuringTransaction();
			// The active number is recomputed without the deleted version. With versions 1, 2 and
			// 3, deleting 3 stages 2, and deleting the only version stages 0.
			transactionActiveVersionNumber = getMaxVersionNumber();
			noteUpdatedDuringTransaction();
			StoreProperty p = new StoreProperty("__ItemActiveVersionNumber", new System.Object[]{new java.lang.Integer(getActiveVersionNumber())});
			setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{p}), 0, null, null, false);
		}
		
		public virtual System.Boolean doesVersionExist(int versionNumber)
		{
			System.Boolean tempBoolean;
			if (getVersionNode(versionNumber, true) == null)
				tempBoolean = false;
			else
				tempBoolean = true;
			return tempBoolean;
		}
		
		public virtual int getActiveVersionNumber()
		{
			// Minus one means no version change is staged in this transaction, so the committed
			// active number applies. A transaction that deletes every version stages 0 from
			// getMaxVersionNumber, which is reported as 0.
			return transactionActiveVersionNumber == -1?activeVersionNumber:transactionActiveVersionNumber;
		}
		
		public virtual StoreItem getItemObject(QueryInfo queryInfo, BlobManager blobManager)
		{
			StoreItemReference reference = getItemReference();
			com.fenvovio.jgl.Sequence properties = getProperties(queryInfo.includeItemPropertiesWhere);
			com.fenvovio.jgl.Array versionSet = new com.fenvovio.jgl.Array();
			// Versions are gathered only when the query asks for them, and only then must they
			// already be cached.
			if (!queryInfo.includeVersionsWhere.Equals(StoreWhere.NONE))
			{
				assertInternal(versionCacheMap != null, "getItemObject", "versions not in cache");
				PropertyFilter f = new PropertyFilter(queryInfo.includeVersionsWhere);
				java.util.Enumeration e;
				for (e = versionCacheMap.elements(); e.hasMoreElements(); )
				{
					VersionCacheNode v = (VersionCacheNode)e.nextElement();
					java.lang.Integer i = new java.lang.Integer(v.number);
					// A cached version whose number was also added in this transaction is skipped,
					// so each number is reported at most once, from its transaction copy.
					if (transactionAddedVersionMap == null || transactionAddedVersionMap.get(i) == null)
					{
						// Versions moved or deleted in this transaction are left out even when
						// they match the filter.
						if (!v.hasBeenMovedOrDeletedDuringTransaction() && f.testVersion(this, v))
						{
							StoreVersion o = v.getVersionObject(queryInfo.includeVersionPropertiesWhere, blobManager);
							versionSet.add(o);
						}
					}
				}
				
				if (transactionAddedVersionMap != null)
				{
					for (e = transactionAddedVersionMap.elements(); e.hasMoreElements(); )
					{
						VersionCacheNode v = (VersionCacheNode)e.nextElement();
						if (f.testVersion(this, v))
						{
							StoreVersion o = v.getVersionObject(queryInfo.includeVersionPropertiesWhere, blobManager);
							versionSet.add(o);
						}
					}
				}
				
				// Hash-map order is arbitrary, so the result is sorted by version number.
				com.fenvovio.jgl.algorithms.Sorting.sort(versionSet, new AnonymousClassBinaryPredicate(this));
				
				versionsLastAccessedAt = java.lang.System.currentTimeMillis();
			}
			return new StoreItem(reference, getActiveVersionNumber(), properties, versionSet);
		}

		public class AnonymousClassBinaryPredicate : com.fenvovio.jgl.BinaryPredicate
		{
			private ItemCacheNode enclosingInstance;
			
			/// <summary>
			/// Returns true when the left version number is smaller, which gives ascending order.
			/// Equal numbers return false both ways.
			/// </summary>
			public virtual bool execute(System.Object left, System.Object right)
			{
				StoreVersion v1 = (StoreVersion) left;
				StoreVersion v2 = (StoreVersion) right;
				return v1.getVersionReference().getVersionNumber() < v2.getVersionReference().getVersionNumber();
			}
			
			public AnonymousClassBinaryPredicate(ItemCacheNode enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}
		
		public virtual StoreItemReference getItemReference()
		{
			CollectionCacheNode parent = (CollectionCacheNode) getParentNode(false);
			return parent.createItemReference(guid, getName(), type);
		}
		
		public virtual System.String getName()
		{
			// A staged rename hides the committed name until commit or rollback.
			return transactionRename == null?name:transactionRename;
		}
		public virtual int getMaxVersionNumber()
		{
			assertInternal(versionCacheMap != null, "getNextVersionNumber", "versions not in cache");
			int lastVersionNumber = 0;
			java.util.Enumeration e;
			for (e = versionCacheMap.elements(); e.hasMoreElements(); )
			{
				VersionCacheNode v = (VersionCacheNode)e.nextElement();
				if (!v.hasBeenDeletedDuringTransaction() && v.number > lastVersionNumber)
					lastVersionNumber = v.number;
			}
			
			
			if (transactionAddedVersionMap != null)
			{
				for (e = transactionAddedVersionMap.elements(); e.hasMoreElements(); )
				{
					VersionCacheNode v = (VersionCacheNode)e.nextElement();
					if (v.number > lastVersionNumber)
						lastVersionNumber = v.number;
				}
			}
			
			versionsLastAccessedAt = java.lang.System.currentTimeMillis();
			return lastVersionNumber;
		}
		
		public override int getTableID()
		{
			return 1;
		}
		
		public virtual VersionCacheNode getVersionNode(int versionNumber, bool canBeNull)
		{
			// Lookup order: the transaction-added version first, then the cached one unless it was
			// moved or deleted in this transaction.
			assertInternal(versionCacheMap != null, "getVersionNode", "versions not in cache");
 			java.lang.Integer i = new java.lang.Integer(versionNumber);
			VersionCacheNode v = transactionAddedVersionMap != null?(VersionCacheNode) transactionAddedVersionMap.get(i):null;
			if (v == null)
			{
				v = (VersionCacheNode) versionCacheMap.get(i);
				if (v != null && v.hasBeenMovedOrDeletedDuringTransaction())
					v = null;
			}

			// A missing version returns null or throws, depending on canBeNull.
			if (v == null && !canBeNull)
			{
				StoreVersionReference r = createVersionReference(versionNumber);
				throw new StoreVersionDoesNotExistException(r);
			}
			versionsLastAccessedAt = java.lang.System.currentTimeMillis();
			VersionCacheNode result = v;

			return result;
		}
		
		public override void  noteAddedDuringTransaction(CacheNode parentNode)
		{
			base.noteAddedDuringTransaction(parentNode);
			
			// A new item has no stored versions, so an empty map lets the version methods pass
			// their "versions not in cache" assertions.
			versionCacheMap = new com.fenvovio.jgl.HashMap();
			
			tree.onItemNodeAddedToTransaction(this);
			//need to set these values here because they belong to this node, but are managed as properties
			StoreProperty itemName = new StoreProperty("__ItemName", new System.Object[]{getName()});
			StoreProperty itemType = new StoreProperty("__ItemType", new System.Object[]{new java.lang.Integer(type)});
			setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{itemName, itemType}), 0, null, null, false);
			versionsLastAccessedAt = java.lang.System.currentTimeMillis();
		}
		
		public override void  noteDeletedDuringTransaction()
		{
			// Deletion cascades to every version, so versions must already be loaded into the
			// cache.
			assertInternal(versionCacheMap != null, "noteDeletedDuringTransaction", "versions not in cache");
			
			base.noteDeletedDuringTransaction();
			tree.onItemNodeRemovedFromTransaction(this);
			
			java.util.Enumeration e;
			// Both cached and transaction-added versions are marked deleted, so none of them is
			// visible through getVersionNode afterwards.
			for (e = versionCacheMap.elements(); e.hasMoreElements(); )
			{
				VersionCacheNode n = (VersionCacheNode)e.nextElement();
				n.noteDeletedDuringTransaction();
			}
			
			if (transactionAddedVersionMap != null)
			{
				for (e = transactionAddedVersionMap.elements(); e.hasMoreElements(); )
				{
					VersionCacheNode n = (VersionCacheNode)e.nextElement();
					n.noteDeletedDuringTransaction();
				}
			}
		}
		
		public override void  onAfterAcceptedToCache()
		{
			tree.onItemNodeAcceptedToCache(this);
		}
		
		public override void  onAfterRemovedFromCache()
		{
			tree.onItemNodeRemovedFromCache(this);
		}
		
		public override void  onTransactionCommit()
		{
			base.onTransactionCommit();
			
			if (versionCacheMap != null)
			{
				// Numbers to drop are collected first and removed after the loop, so
				// versionCacheMap is not changed while its elements are enumerated.
				com.fenvovio.jgl.Array toRemove = new com.fenvovio.jgl.Array();
				java.util.Enumeration e;
				for (e = versionCacheMap.elements(); e.hasMoreElements(); )
				{
					VersionCacheNode v = (VersionCacheNode)e.nextElement();
					if (v.hasBeenDeletedDuringTransaction())
					{
						toRemove.add(new java.lang.Integer(v.number));
						v.onAfterRemovedFromCache();
					}
				}
				
				for (int i = 0; i < toRemove.size(); i++)
					versionCacheMap.remove(toRemove.at(i));
				
				if (transactionAddedVersionMap != null)
				{
					// Added versions join the committed cache under their numbers and are told
					// they were accepted.
					for (e = transactionAddedVersionMap.elements(); e.hasMoreElements(); )
					{
						VersionCacheNode v = (VersionCacheNode)e.nextElement();
						versionCacheMap.put(new java.lang.Integer(v.number), v);
						v.onAfterAcceptedToCache();
					}
				}
				
				versionsLastAccessedAt = java.lang.System.currentTimeMillis();
			}
			
			// On commit, the staged name and active number replace the committed values. A null
			// name or a number of minus one means nothing was staged.
			if (transactionRename != null)
				name = transactionRename;
			
			if (transactionActiveVersionNumber != -1)
				activeVersionNumber = transactionActiveVersionNumber;
		}
		
		public override void  onTransactionRollback()
		{
			base.onTransactionRollback();
			
			// Only the staged values are reset here. Committed name, active number and cached
			// versions keep their pre-transaction values.
			transactionAddedVersionMap = null;
			transactionRename = null;
			transactionActiveVersionNumber = -1;
		}
		
		public virtual void  prepareToCacheProperties(com.fenvovio.jgl.HashSet itemSet, com.fenvovio.jgl.HashSet versionSet, QueryInfo queryInfo)
		{
			// The item's own properties are queued only when the query asks for them, but each
			// cached version is always asked to prepare its properties.
			if (!queryInfo.includeItemPropertiesWhere.Equals(StoreWhere.NONE))
				prepareToCacheProperties(itemSet);
			if (versionCacheMap != null)
			{
				java.util.Enumeration e;
				for (e = versionCacheMap.elements(); e.hasMoreElements(); )
				{
					VersionCacheNode v = (VersionCacheNode)e.nextElement();
					v.prepareToCacheProperties(versionSet, queryInfo);
				}
			}
		}
		
		public virtual void  prepareToCacheVersions(com.fenvovio.jgl.HashSet itemSet, StoreWhere includeVersionsWhere)
		{

			// Only items without loaded versions, and only when versions are requested, get a
			// loading map and join itemSet. An already-cached item is not loaded again.
			if (versionCacheMap == null && !includeVersionsWhere.Equals(StoreWhere.NONE))
			{
				cacheLoadingVersionMap = new com.fenvovio.jgl.HashMap();
				itemSet.put(this);
			}
			versionsLastAccessedAt = java.lang.System.currentTimeMillis();
		}
		
		public virtual void  renameTransaction(System.String newName)
		{
			// Passing null clears the staged rename, so getName falls back to the committed name.
			transactionRename = newName;
			noteUpdatedDuringTransaction();
			// The stored "__ItemName" property is kept in step with the staged name.
			StoreProperty p2 = new StoreProperty("__ItemName", new System.Object[]{getName()});
			setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(new System.Object[]{p2}), 0, null, null, false);
		}
	}
}
namespace com.renvonix.repository.sql
{
	
	
	
	/// <summary>
	/// Immutable triple of group, ordering and value, all set once by the constructor.
	/// </summary>
	public class PropertyElement:SQLStoreComponent
	{
		public readonly int group;
		public readonly int ordering;
		public readonly System.Object value;
		
		public PropertyElement(int group, int ordering, System.Object value)
		{
			this.group = group;
			this.ordering = ordering;
			this.value = value;
		}
	}
}
