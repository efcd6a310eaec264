/*
 * Caches one collection node of a tree of collections and items backed by SQL rows. It holds the
 * node's sub-collections and, once loaded, its items, and layers the current transaction's
 * uncommitted changes over those cached maps. Committed children sit in collectionCacheMap and
 * itemCacheMap under "name-type" keys. Additions, child renames and this node's own rename are
 * kept in separate transaction maps, and getItemNode and getSubCollectionNode read through them,
 * so callers see the transaction's view. Items load in two steps: prepareToCacheItems creates a
 * staging map, addCacheItemNode fills it, and acceptCachedItems swaps it in. onTransactionCommit
 * folds the transaction maps into the cached maps, while onTransactionRollback discards them.
 */
namespace com.renvonix.repository.sql {
    using System;
    using java.lang;
    using com.ms.vjsharp.lang;
    using com.ms.win32;
    using java.util;
    using com.fenvovio.jgl;
    using com.renvonix.utils;

    /// <summary>
    /// A tree node for one collection row. It relies on CacheNode members it does not define here,
    /// such as tree, rowID, assertInternal, getParentNode, the transaction-state flags and the
    /// property methods.
    /// </summary>
    public class CollectionCacheNode : CacheNode {
        /// <summary>
        /// Serialization version marker, fixed at 1.
        /// </summary>
        private const long serialVersionUID = 0x1L;
        [com.ms.vjsharp.cor.JavaFlags(0x10)]
        public readonly int type;
        [com.ms.vjsharp.cor.JavaFlags(0x10)]
        public readonly bool isRoot;
        /// <summary>
        /// Committed name. getName returns transactionRename instead while a rename is pending, and
        /// onTransactionCommit copies the pending name in here.
        /// </summary>
        private string name;
        /// <summary>
        /// Committed sub-collections keyed by "name-type", or by the pre-rename key while a rename
        /// is pending. Created in the constructor and never replaced, so it is never null.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap collectionCacheMap;
        /// <summary>
        /// Committed items, null until the root constructor, acceptCachedItems or
        /// noteAddedDuringTransaction creates it. Most item methods assert it is non-null before
        /// touching items.
        /// </summary>
        private com.fenvovio.jgl.HashMap itemCacheMap;
        /// <summary>
        /// Staging map for a pending item load. It exists only between prepareToCacheItems and
        /// acceptCachedItems; addCacheItemNode and acceptCachedItems assert it is present.
        /// </summary>
        private com.fenvovio.jgl.HashMap cacheLoadingItemMap;
        /// <summary>
        /// Millisecond clock value refreshed whenever items are loaded, read, changed or committed.
        /// </summary>
        private long itemsLastAccessedAt;
        /// <summary>
        /// Sub-collections added or moved in during the transaction, keyed by getCollectionKey.
        /// Created on first use and set back to null by rollback.
        /// </summary>
        private com.fenvovio.jgl.HashMap transactionAddedCollectionMap;
        /// <summary>
        /// Items added or moved in during the transaction, keyed by buildMapKey. Created on first
        /// use and set back to null by rollback.
        /// </summary>
        private com.fenvovio.jgl.HashMap transactionAddedItemMap;
        /// <summary>
        /// Pending sub-collection renames, mapping a child's current "name-type" key to the key it
        /// is still stored under in collectionCacheMap.
        /// </summary>
        private com.fenvovio.jgl.HashMap transactionRenamedSubCollectionMap;
        /// <summary>
        /// Pending item renames, mapping an item's current "name-type" key to the key it is still
        /// stored under in itemCacheMap.
        /// </summary>
        private com.fenvovio.jgl.HashMap transactionRenamedItemMap;
        /// <summary>
        /// Pending new name for this collection, or null when it has not been renamed in the
        /// transaction.
        /// </summary>
        private string transactionRename;

        /// <summary>
        /// Builds a node for one collection row. A non-root node leaves itemCacheMap null, so its
        /// items must go through prepareToCacheItems, addCacheItemNode and acceptCachedItems before
        /// any item method passes its assertion.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public CollectionCacheNode(CacheTree tree, long rowID, int type, string name, bool isRoot)
                : base(tree, rowID) {
            this.collectionCacheMap = new com.fenvovio.jgl.HashMap();
            this.type = type;
            this.name = name;
            this.isRoot = isRoot;
            // A root node is ready at once: it gets an empty item cache, its properties are set up
            // and the access time is stamped.
            if (isRoot) {
                this.itemCacheMap = new com.fenvovio.jgl.HashMap();
                this.setupProperties();
                this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            }
        }

        /// <summary>
        /// Produces debug text such as "Collection(rowID=7type=2,name=docs,isRoot=false)". It uses
        /// the committed name, not a pending rename.
        /// </summary>
        public override string ToString() {
            return new StringBuffer().append("Collection(rowID=").append(this.rowID).append("type=").append(this.type).append(",name=").append(this.name).append(",isRoot=").append(this.isRoot).append(')').ToString();
        }

        /// <summary>
        /// Second step of the staged item load. It moves every node collected by addCacheItemNode
        /// into a fresh itemCacheMap and calls onAfterAcceptedToCache on each so it registers with
        /// the tree. It then drops the staging map, so a further call, or a late addCacheItemNode,
        /// fails its assertion.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void acceptCachedItems() {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.cacheLoadingItemMap == null)
                isReady = 0;
            else
                isReady = 1;
            // Fails unless prepareToCacheItems created the staging map; this is checked before
            // anything is changed.
            checkNode.assertInternal(isReady != 0, "acceptCachedItems", "not prepared");
            // Any earlier item cache is replaced outright, not merged.
            this.itemCacheMap = new com.fenvovio.jgl.HashMap();
            java.util.Enumeration keys = this.cacheLoadingItemMap.elements();
            while (keys.hasMoreElements()) {
                ItemCacheNode node = (ItemCacheNode)keys.nextElement();
                // The key is recomputed through getItemKey, so a pending rename recorded here
                // files the node under its original key.
                string key = self.getItemKey(node.getName(), node.type);
                this.itemCacheMap.put(key, node);
                node.onAfterAcceptedToCache();
            }
            // Clearing the staging map ends the load and stamps the item access time.
            this.cacheLoadingItemMap = null;
            this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
        }

        /// <summary>
        /// Collects one loaded item during a staged load. The parent link is set at once, but
        /// lookups cannot see the node until acceptCachedItems runs. A second node with the same
        /// name and type replaces the first in the staging map.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void addCacheItemNode(ItemCacheNode itemNode) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.cacheLoadingItemMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "addCacheItemNode", "not prepared");
            itemNode.setCacheParentNode(this);
            string key = self.getItemKey(itemNode.getName(), itemNode.type);
            this.cacheLoadingItemMap.put(key, itemNode);
        }

        /// <summary>
        /// Puts a loaded sub-collection straight into the committed map, with no staging step and
        /// no readiness check. A node with a duplicate name and type replaces the earlier one,
        /// which is not told it was removed.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void addCacheSubCollectionNode(CollectionCacheNode collectionNode) {
            CollectionCacheNode self = this;
            collectionNode.setCacheParentNode(this);
            string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
            this.collectionCacheMap.put(key, collectionNode);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void addTransactionItemNode(ItemCacheNode itemNode, bool isMove) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            // Items must already be cached because the duplicate check below reads itemCacheMap
            // through doesItemExist.
            checkNode.assertInternal(isReady != 0, "addTransactionItemNode", "items not in cache");
            
            string name = itemNode.getName();
            
            // The duplicate check sees pending additions and committed items that were not moved
            // or deleted. Adding back a name that was deleted earlier in the same transaction is
            // therefore allowed. On a clash a reference carrying the new node's guid is thrown
            // inside StoreItemAlreadyExistsException.
            if (this.doesItemExist(name, itemNode.type)) {
                com.renvonix.repository.store.StoreItemReference itemRef = this.createItemReference(itemNode.guid, name, itemNode.type);
                throw new com.renvonix.repository.store.StoreItemAlreadyExistsException(itemRef);
            }
            if (this.transactionAddedItemMap == null)
                this.transactionAddedItemMap = new com.fenvovio.jgl.HashMap();
            string mapKey = self.buildMapKey(name, itemNode.type);
            this.transactionAddedItemMap.put(mapKey, itemNode);
            // In both cases this collection is passed to the node as its new parent; only the kind
            // of change recorded on the node differs.
            if (isMove) {
                itemNode.noteMovedDuringTransaction(this);
            } else {
                itemNode.noteAddedDuringTransaction(this);
            }
            // The tree is told about this collection, not the item, so the change is applied later
            // by this node's onTransactionCommit.
            this.tree.noteTransactionChange(this);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void addTransactionSubCollectionNode(CollectionCacheNode collectionNode, bool isMove) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.collectionCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "addTransactionSubCollectionNode", "collections not in cache");
            
            string name = collectionNode.getName();
            // A clash with a live sub-collection throws StoreCollectionAlreadyExistsException. Its
            // reference is built from this collection's path plus the child's name.
            if (this.doesSubCollectionExist(name, collectionNode.type)) {
                com.renvonix.repository.store.StoreCollectionReference collRef = this.createSubCollectionReference(name);
                throw new com.renvonix.repository.store.StoreCollectionAlreadyExistsException(collRef);
            }
            if (this.transactionAddedCollectionMap == null)
                this.transactionAddedCollectionMap = new com.fenvovio.jgl.HashMap();
            string key = self.getCollectionKey(name, collectionNode.type);
            this.transactionAddedCollectionMap.put(key, collectionNode);
            if (isMove) {
                collectionNode.noteMovedDuringTransaction(this);
            } else {
                collectionNode.noteAddedDuringTransaction(this);
            }
            this.tree.noteTransactionChange(this);
        }

        /// <summary>
        /// Builds an item reference whose collection part is this collection's current path. That
        /// path includes pending renames of this node and of its ancestors.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.repository.store.StoreItemReference createItemReference(com.renvonix.utils.Guid guid, string name, int type) {
            com.renvonix.repository.store.StoreCollectionReference collRef = this.getCollectionReference();
            return new com.renvonix.repository.store.StoreItemReference(guid, collRef, name, type);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.repository.store.StoreCollectionReference createSubCollectionReference(string name) {
            com.renvonix.repository.store.StoreCollectionReference parentCollectionRef = this.getCollectionReference();
            string path = new StringBuffer().append(parentCollectionRef.getCollectionPath()).append("/").append(name).ToString();
            return new com.renvonix.repository.store.StoreCollectionReference(this.type, path);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.repository.store.StoreVersionReference createVersionReference(com.renvonix.utils.Guid guid, string name, int type, int versionNumber) {
            com.renvonix.repository.store.StoreItemReference itemRef = this.createItemReference(guid, name, type);
            return new com.renvonix.repository.store.StoreVersionReference(itemRef, versionNumber);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void deleteTransactionCollectionProperties(PropertyFilter filter, com.fenvovio.jgl.Sequence properties, int setFlags) {
            CollectionCacheNode self = this;
            if (filter.testCollection(this)) {
                this.deleteTransactionProperties(properties);
            }
            // Bit 1 means recurse. setFlags is passed down unchanged, so once set the walk goes to
            // the bottom of the tree, and with setFlags 0 only this node is touched.
            if ((setFlags & 1) != 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    // A committed child is skipped if a pending addition shares its key or if it
                    // was moved or deleted, so no live node is visited twice and removed ones are
                    // not touched.
                    if ((this.transactionAddedCollectionMap == null || this.transactionAddedCollectionMap.get(key) == null) && !collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                        collectionNode.deleteTransactionCollectionProperties(filter, properties, setFlags);
                    }
                }
                if (this.transactionAddedCollectionMap != null) {
                    collections = this.transactionAddedCollectionMap.elements();
                    while (collections.hasMoreElements()) {
                        CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                        collectionNode.deleteTransactionCollectionProperties(filter, properties, setFlags);
                    }
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void deleteTransactionItem(string name, int type, bool isMove) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            // Items must be cached; getItemNode below asserts the same.
            checkNode.assertInternal(isReady != 0, "deleteTransactionItem", "items not in cache");
            ItemCacheNode itemNode = this.getItemNode(name, type, false);
            string mapKey = self.buildMapKey(name, type);
            string key = self.getCollectionKey(name, type);
            if (this.transactionAddedItemMap != null) {
                this.transactionAddedItemMap.remove(key);
            }
            if (this.transactionRenamedItemMap != null) {
                this.transactionRenamedItemMap.remove(mapKey);
            }

            // For a move, only this collection's entries change and the node is not flagged as
            // deleted.
            if (!isMove) {
                itemNode.noteDeletedDuringTransaction();
            }
            this.tree.noteTransactionChange(this);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void deleteTransactionItemProperties(PropertyFilter filter, com.fenvovio.jgl.Sequence properties, int setFlags) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "deleteTransactionItemProperties", "items not in cache");
            java.util.Enumeration items = this.itemCacheMap.elements();
            while (items.hasMoreElements()) {
                ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                string name = itemNode.getName();
                string key = self.getItemKey(name, itemNode.type);
                // A committed item shadowed by a pending addition under the same key is handled
                // once, in the second loop.
                if ((this.transactionAddedItemMap == null || this.transactionAddedItemMap.get(key) == null) && !itemNode.hasBeenMovedOrDeletedDuringTransaction() && filter.testItem(itemNode)) {

                    itemNode.deleteTransactionProperties(properties);
                }
            }
            if (this.transactionAddedItemMap != null) {
                items = this.transactionAddedItemMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    if (filter.testItem(itemNode)) {

                        itemNode.deleteTransactionProperties(properties);
                    }
                }
            }
            // Recursion into sub-collections happens only after this collection's items are done,
            // and it uses the same skip rules as getCollectionObject.
            if ((setFlags & 1) != 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    if ((this.transactionAddedCollectionMap == null || this.transactionAddedCollectionMap.get(key) == null) && !collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {

                        collectionNode.deleteTransactionItemProperties(filter, properties, setFlags);
                    }
                }
                if (this.transactionAddedCollectionMap != null) {
                    collections = this.transactionAddedCollectionMap.elements();
                    while (collections.hasMoreElements()) {
                        CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                        collectionNode.deleteTransactionItemProperties(filter, properties, setFlags);
                    }
                }
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual void deleteTransactionSubCollection(string name, int type, bool isMove) {
            CollectionCacheNode self = this;
            CollectionCacheNode collectionNode = this.getSubCollectionNode(name, type, false);
            string mapKey = self.buildMapKey(name, type);
            string key = self.getCollectionKey(name, type);
            if (this.transactionAddedCollectionMap != null) {
                this.transactionAddedCollectionMap.remove(key);
            }
            if (this.transactionRenamedSubCollectionMap != null) {
                this.transactionRenamedSubCollectionMap.remove(mapKey);
            }

            // A real delete cascades: the child's noteDeletedDuringTransaction flags its whole
            // live subtree and asserts that the child's items are cached.
            if (!isMove) {
                collectionNode.noteDeletedDuringTransaction();
            }
            this.tree.noteTransactionChange(this);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual bool doesItemExist(string name, int type) {
            return this.getItemNode(name, type, true) != null ? true : false;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual bool doesSubCollectionExist(string name, int type) {
            return this.getSubCollectionNode(name, type, true) != null ? true : false;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.repository.store.StoreCollectionReference getCollectionReference() {
            CollectionCacheNode self = this;
            string path = self.buildCollectionPath().ToString();
            return new com.renvonix.repository.store.StoreCollectionReference(this.type, path);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.renvonix.repository.store.StoreCollection getCollectionObject(
            int levelsOfSubCollectionsToReturn,
            QueryInfo queryInfo, bool wasIncludedIndirectly, BlobManager blobManager) {
            // XOR with true negates the filter result, so wasIncludeIndirectly is true exactly
            // when the sub-collection fails includeSubCollectionsWhere.
            bool invert = true;
            CollectionCacheNode self = this;
            com.fenvovio.jgl.Array subCollections = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array items = new com.fenvovio.jgl.Array();
            // With 0 levels no sub-collections are listed. Each level passes one less, so a value
            // of 2 lists children and grandchildren but not the level below them.
            if (levelsOfSubCollectionsToReturn > 0) {
                PropertyFilter subCollectionsFilter = new PropertyFilter(queryInfo.includeSubCollectionsWhere);
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    if ((this.transactionAddedCollectionMap == null || this.transactionAddedCollectionMap.get(key) == null) && !collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {

                        bool wasIncludeIndirectly = subCollectionsFilter.testCollection(collectionNode) ^ invert;
                        com.renvonix.repository.store.StoreCollection storeCollection = collectionNode.getCollectionObject(levelsOfSubCollectionsToReturn - 1, queryInfo, wasIncludeIndirectly, blobManager);
                        // An indirectly included child that came back with no sub-collections and
                        // no items is dropped. A child that passed the filter is kept even when it
                        // is empty.
                        if (wasIncludeIndirectly && storeCollection.getSubCollections().isEmpty() && storeCollection.getItems().isEmpty()) {
                            continue;
                        }
                        subCollections.add(storeCollection);
                    }
                }
                // Pending additions are listed after the committed children and use the same
                // filter and pruning rule.
                if (this.transactionAddedCollectionMap != null) {
                    collections = this.transactionAddedCollectionMap.elements();
                    while (collections.hasMoreElements()) {
                        CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                        bool wasIncludeIndirectly = subCollectionsFilter.testCollection(collectionNode) ^ invert;
                        com.renvonix.repository.store.StoreCollection storeCollection = collectionNode.getCollectionObject(levelsOfSubCollectionsToReturn - 1, queryInfo, wasIncludeIndirectly, blobManager);
                        if (wasIncludeIndirectly && storeCollection.getSubCollections().isEmpty() && storeCollection.getItems().isEmpty()) {
                            continue;
                        }
                        subCollections.add(storeCollection);
                    }
                }
            }
            // Items are read only when requested, and then this node's items must be cached.
            // Callers must stage and accept items for every collection this walk reaches. Items
            // are listed whether or not this node was included indirectly.
            if (!queryInfo.includeItemsWhere.Equals(store.StoreWhere.NONE)) {
                CollectionCacheNode checkNode = this;
                int isReady;
                if (this.itemCacheMap == null)
                    isReady = 0;
                else
                    isReady = 1;
                checkNode.assertInternal(isReady != 0, "getCollectionObject", "items not in cache");
                PropertyFilter itemsFilter = new PropertyFilter(queryInfo.includeItemsWhere);
                java.util.Enumeration keys = this.itemCacheMap.elements();
                while (keys.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)keys.nextElement();
                    string name = itemNode.getName();
                    string key = self.getItemKey(name, itemNode.type);
                    // Committed items are taken only if they are not shadowed by a pending
                    // addition, not moved or deleted, and accepted by the item filter.
                    if ((this.transactionAddedItemMap == null || this.transactionAddedItemMap.get(key) == null) && !itemNode.hasBeenMovedOrDeletedDuringTransaction() && itemsFilter.testItem(itemNode)) {
                        com.renvonix.repository.store.StoreItem storeItem = itemNode.getItemObject(queryInfo, blobManager);
                        items.add(storeItem);
                    }
                }
                if (this.transactionAddedItemMap != null) {
                    keys = this.transactionAddedItemMap.elements();
                    while (keys.hasMoreElements()) {
                        ItemCacheNode itemNode2 = (ItemCacheNode)keys.nextElement();
                        if (itemsFilter.testItem(itemNode2)) {
                            com.renvonix.repository.store.StoreItem storeItem = itemNode2.getItemObject(queryInfo, blobManager);
                            items.add(storeItem);
                        }
                    }
                }
                this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            }
            // Collection properties are chosen by includeCollectionPropertiesWhere, independently
            // of the item and sub-collection filters.
            com.fenvovio.jgl.Sequence properties = this.getProperties(queryInfo.includeCollectionPropertiesWhere);
            return new com.renvonix.repository.store.StoreCollection(this.getCollectionReference(), properties, subCollections, items, wasIncludedIndirectly);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual ItemCacheNode getItemNode(string name, int type, bool canBeNull) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "getItemNode", "items not in cache");
            // The key goes through getItemKey, so a renamed item is found while it is still stored
            // under its old key. After renaming "old" to "new" with type 3, "new" looks up
            // "old-3".
            string key = self.getItemKey(name, type);
            ItemCacheNode itemNode = (object)this.transactionAddedItemMap != null ? (ItemCacheNode)this.transactionAddedItemMap.get(key) : null;
            if (itemNode == null) {
                itemNode = (ItemCacheNode)this.itemCacheMap.get(key);
                if (itemNode != null && itemNode.hasBeenMovedOrDeletedDuringTransaction()) {
                    itemNode = null;
                }
            }
            if (itemNode == null && !canBeNull) {
                // The exception's reference carries no guid, only this collection's path, the name
                // and the type.
                com.renvonix.repository.store.StoreItemReference itemRef = new com.renvonix.repository.store.StoreItemReference(self.getCollectionReference(), name, type);
                throw new com.renvonix.repository.store.StoreItemDoesNotExistException(itemRef);
            }
            this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            return itemNode;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual string getName() {
            return this.transactionRename == null ? this.name : this.transactionRename;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual CollectionCacheNode getSubCollectionNode(string path, int type, bool canBeNull) {
            CollectionCacheNode self = this;
            int slashPos = StringImpl.indexOf(path, "/");
            // Takes the first segment only: "a/b" gives "a", and a path without "/" is used whole.
            string name = slashPos != -1 ? StringImpl.substring(path, 0, slashPos) : path;
            string key = self.getCollectionKey(name, type);
            CollectionCacheNode collectionNode = (object)this.transactionAddedCollectionMap != null ? (CollectionCacheNode)this.transactionAddedCollectionMap.get(key) : null;
            if (collectionNode == null) {
                collectionNode = (CollectionCacheNode)this.collectionCacheMap.get(key);
                if (collectionNode != null && collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                    collectionNode = null;
                }
            }
            if (collectionNode == null && !canBeNull) {
                string newPath = new StringBuffer().append(self.getCollectionReference().getCollectionPath()).append("/").append(path).ToString();
                com.renvonix.repository.store.StoreCollectionReference collRef = new com.renvonix.repository.store.StoreCollectionReference(type, newPath);
                throw new com.renvonix.repository.store.StoreCollectionDoesNotExistException(collRef);
            }
            CollectionCacheNode returnValue;
            // Descends only when this segment was found and more path remains. With canBeNull a
            // miss returns null here without descending.
            if (collectionNode != null && slashPos != -1) {
                path = StringImpl.substring(path, slashPos + 1);
                returnValue = collectionNode.getSubCollectionNode(path, type, canBeNull);
            } else {
                returnValue = collectionNode;
            }
            return returnValue;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override int getTableID() {
            return 3;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual VersionCacheNode getVersionNode(string itemName, int itemType, int versionNumber, bool canBeNull) {
            ItemCacheNode itemNode = this.getItemNode(itemName, itemType, canBeNull);
            return itemNode != null ? itemNode.getVersionNode(versionNumber, canBeNull) : null;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool hasItems() {
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "hasItems", "items not in cache");
            bool returnValue;
            if (this.transactionAddedItemMap != null && !this.transactionAddedItemMap.isEmpty()) {
                returnValue = true;
            } else {
                returnValue = false;
                java.util.Enumeration items = this.itemCacheMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    if (!itemNode.hasBeenMovedOrDeletedDuringTransaction()) {
                        returnValue = true;
                        break;
                    }
                }
                // The access time is refreshed only on a false answer; the pending-addition path
                // and a true answer leave it unchanged.
                if (!returnValue) {
                    this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
                }
            }
            return returnValue;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool hasSubCollections() {
            bool returnValue;
            if (this.transactionAddedCollectionMap != null && !this.transactionAddedCollectionMap.isEmpty()) {
                returnValue = true;
            } else {
                returnValue = false;
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    if (!collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                        returnValue = true;
                        break;
                    }
                }
            }
            return returnValue;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public override void noteAddedDuringTransaction(CacheNode parentNode) {
            // The base bookkeeping runs first, before the item cache and properties are set up.
            base.noteAddedDuringTransaction(parentNode);

            this.itemCacheMap = new com.fenvovio.jgl.HashMap();
            string key = "__CollectionName";
            // getName includes a pending rename if one was set before this call.
            object[] o = new object[] { getName() };
            com.renvonix.repository.store.StoreProperty nameProp = new com.renvonix.repository.store.StoreProperty(key, o);
            string key2 = "__CollectionType";
            object[] o2 = new object[] { new java.lang.Integer(this.type) };
            com.renvonix.repository.store.StoreProperty typeProp = new com.renvonix.repository.store.StoreProperty(key2, o2);
            object[] o3 = new object[] { nameProp, typeProp };

            this.setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(o3), 0, null, null, false);
            this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void noteDeletedDuringTransaction() {
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "noteDeletedDuringTransaction", "items not in cache");
            // This node is marked before its children are visited.
            base.noteDeletedDuringTransaction();

            java.util.Enumeration collections = this.collectionCacheMap.elements();
            while (collections.hasMoreElements()) {
                CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                // Children already moved or deleted are left alone, so a child moved out earlier
                // in the same transaction is not deleted with this collection.
                if (!collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                    collectionNode.noteDeletedDuringTransaction();
                }
            }
            if (this.transactionAddedCollectionMap != null) {
                collections = this.transactionAddedCollectionMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    collectionNode.noteDeletedDuringTransaction();
                }
            }
            java.util.Enumeration items = this.itemCacheMap.elements();
            while (items.hasMoreElements()) {
                ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                if (!itemNode.hasBeenMovedOrDeletedDuringTransaction()) {
                    itemNode.noteDeletedDuringTransaction();
                }
            }
            if (this.transactionAddedItemMap != null) {
                items = this.transactionAddedItemMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    itemNode.noteDeletedDuringTransaction();
                }
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void onAfterAcceptedToCache() {
            this.tree.onCollectionNodeAcceptedToCache(this);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void onAfterRemovedFromCache() {
            this.tree.onCollectionNodeRemovedFromCached(this);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void onTransactionCommit() {
            CollectionCacheNode self = this;
            base.onTransactionCommit();

            {
                // Keys are collected first and removed after the walk, so the map is not changed
                // while it is being iterated.
                com.fenvovio.jgl.Array keys = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator node = this.collectionCacheMap.start();
                while (!node.atEnd()) {
                    com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)node.get();
                    CollectionCacheNode n = (CollectionCacheNode)p.second;
                    if (n.hasBeenMovedOrDeletedDuringTransaction()) {
                        keys.add(p.first);
                        // Only deleted children get onAfterRemovedFromCache. Moved ones are just
                        // unlinked here; the destination collection inserts them from its own
                        // added map during its commit.
                        if (n.hasBeenDeletedDuringTransaction()) {
                            n.onAfterRemovedFromCache();
                        }
                    }
                    node.advance();
                }
                for (int i = 0; i < keys.size(); i++) {
                    this.collectionCacheMap.remove(keys.at(i));
                }
            }
            // Skipped for a collection whose items were never loaded; such a node has no item
            // changes to apply.
            if (this.itemCacheMap != null) {
                com.fenvovio.jgl.Array keys = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator i = this.itemCacheMap.start();
                while (!i.atEnd()) {
                    com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)i.get();
                    ItemCacheNode m = (ItemCacheNode)p.second;
                    if (m.hasBeenMovedOrDeletedDuringTransaction()) {
                        keys.add(p.first);
                        if (m.hasBeenDeletedDuringTransaction()) {
                            m.onAfterRemovedFromCache();
                        }
                    }
                    i.advance();
                }
                for (int j = 0; j < keys.size(); j++) {
                    this.itemCacheMap.remove(keys.at(j));
                }
                this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            }
            // Additions go in after removals, so a name deleted and re-added in one transaction
            // ends up holding the new node. Each added node then registers with the tree.
            if (this.transactionAddedCollectionMap != null) {
                java.util.Enumeration values = this.transactionAddedCollectionMap.elements();
                while (values.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)values.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    this.collectionCacheMap.put(key, collectionNode);
                    collectionNode.onAfterAcceptedToCache();
                }
            }
            // Pending items can only exist if items were cached, because addTransactionItemNode
            // asserts that; the check here guards the same rule.
            if (this.transactionAddedItemMap != null) {
                CollectionCacheNode checkNode = this;
                int isReady;
                if (this.itemCacheMap == null)
                    isReady = 0;
                else
                    isReady = 1;
                checkNode.assertInternal(isReady != 0, "onTransactionCommit (2)", "items not in cache");
                java.util.Enumeration values = this.transactionAddedItemMap.elements();
                while (values.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)values.nextElement();
                    string key = self.getItemKey(itemNode.getName(), itemNode.type);
                    this.itemCacheMap.put(key, itemNode);
                    itemNode.onAfterAcceptedToCache();
                }
                this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            }
            // Each rename entry moves a node from its stored key, the value, to its current key,
            // the map key. The assertion fails if no node is stored under the original key at this
            // point.
            if (this.transactionRenamedItemMap != null) {
                CollectionCacheNode checkNode = this;
                int isReady;
                if (this.itemCacheMap == null)
                    isReady = 0;
                else
                    isReady = 1;
                checkNode.assertInternal(isReady != 0, "onTransactionCommit (3)", "items not in cache");
                com.fenvovio.jgl.ForwardIterator i = this.transactionRenamedItemMap.start();
                while (!i.atEnd()) {
                    com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)i.get();
                    string key = (string)p.first;
                    string key2 = (string)p.second;
                    var itemNode = (ItemCacheNode)this.itemCacheMap.remove(key2);
                    CollectionCacheNode nodeCheck = this;
                    int nodeFound;
                    if (itemNode == null)
                        nodeFound = 0;
                    else
                        nodeFound = 1;
                    nodeCheck.assertInternal(nodeFound != 0, "onTransactionCommit", "rename, itemNode is null");
                    this.itemCacheMap.put(key, itemNode);
                    i.advance();
                }
                this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
            }
            // Sub-collection renames are applied the same way, after removals and additions.
            if (this.transactionRenamedSubCollectionMap != null) {
                com.fenvovio.jgl.ForwardIterator i = this.transactionRenamedSubCollectionMap.start();
                while (!i.atEnd()) {
                    com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)i.get();
                    string key = (string)p.first;
                    string key2 = (string)p.second;
                    var collectionNode = (CollectionCacheNode)this.collectionCacheMap.remove(key2);
                    CollectionCacheNode nodeCheck = this;
                    int nodeFound;
                    if (collectionNode == null)
                        nodeFound = 0;
                    else
                        nodeFound = 1;
                    nodeCheck.assertInternal(nodeFound != 0, "onTransactionCommit", "rename, collectionNode is null");
                    this.collectionCacheMap.put(key, collectionNode);
                    i.advance();
                }
            }
            // This node's own new name is adopted last, so paths built after commit use it.
            if (this.transactionRename != null) {
                this.name = this.transactionRename;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void onTransactionRollback() {
            base.onTransactionRollback();
            this.transactionAddedCollectionMap = null;
            this.transactionAddedItemMap = null;
            this.transactionRenamedSubCollectionMap = null;
            this.transactionRenamedItemMap = null;
            this.transactionRename = null;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void prepareToCacheItems(com.fenvovio.jgl.HashSet collectionSet, int subLevelsNeeded, com.renvonix.repository.store.StoreWhere includeItemsWhere) {
            // A node that already has items is not staged again, and nothing is staged when
            // includeItemsWhere is NONE.
            if (this.itemCacheMap == null && !includeItemsWhere.Equals(store.StoreWhere.NONE)) {
                this.cacheLoadingItemMap = new com.fenvovio.jgl.HashMap();
                collectionSet.put(this);
            }
            // Only committed sub-collections are visited; pending additions already got an item
            // cache from noteAddedDuringTransaction.
            if (subLevelsNeeded > 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    collectionNode.prepareToCacheItems(collectionSet, subLevelsNeeded - 1, includeItemsWhere);
                }
            }
            this.itemsLastAccessedAt = java.lang.System.currentTimeMillis();
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void prepareToCacheProperties(com.fenvovio.jgl.HashSet collectionSet, com.fenvovio.jgl.HashSet itemSet, com.fenvovio.jgl.HashSet versionSet, int subLevelsNeeded, QueryInfo queryInfo) {
            if (!queryInfo.includeCollectionPropertiesWhere.Equals(store.StoreWhere.NONE)) {
                this.prepareToCacheProperties(collectionSet);
            }
            // Items are walked only when requested, and they must already be cached, so the staged
            // item load has to finish before this call.
            if (!queryInfo.includeItemsWhere.Equals(store.StoreWhere.NONE)) {
                CollectionCacheNode checkNode = this;
                int isReady;
                if (this.itemCacheMap == null)
                    isReady = 0;
                else
                    isReady = 1;
                checkNode.assertInternal(isReady != 0, "prepareToCacheProperties", "items not in cache");
                java.util.Enumeration items = this.itemCacheMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    itemNode.prepareToCacheProperties(itemSet, versionSet, queryInfo);
                }
            }
            // Only committed sub-collections are visited, with one level less each time.
            if (subLevelsNeeded > 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    collectionNode.prepareToCacheProperties(collectionSet, itemSet, versionSet, subLevelsNeeded - 1, queryInfo);
                }
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void prepareToCacheVersions(com.fenvovio.jgl.HashSet itemSet, int subLevelsNeeded, QueryInfo queryInfo) {
            // Items must already be cached when they are requested, as in
            // prepareToCacheProperties.
            if (!queryInfo.includeItemsWhere.Equals(store.StoreWhere.NONE)) {
                CollectionCacheNode checkNode = this;
                int isReady;
                if (this.itemCacheMap == null)
                    isReady = 0;
                else
                    isReady = 1;
                checkNode.assertInternal(isReady != 0, "prepareToCacheVersions", "items not in cache");
                java.util.Enumeration items = this.itemCacheMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    itemNode.prepareToCacheVersions(itemSet, queryInfo.includeVersionsWhere);
                }
            }
            if (subLevelsNeeded > 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    collectionNode.prepareToCacheVersions(itemSet, subLevelsNeeded - 1, queryInfo);
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void renameTransaction(string newName) {
            this.transactionRename = newName;
            // transactionRename is set before getName below, so the property receives the new
            // name.
            this.noteUpdatedDuringTransaction();

            {
                string key = "__CollectionName";
                object[] o = new object[] { getName() };
                com.renvonix.repository.store.StoreProperty nameProp = new com.renvonix.repository.store.StoreProperty(key, o);

                object[] o2 = new object[] { nameProp };
                this.setTransactionProperties(new com.fenvovio.jgl.adapters.ObjectArray(o2), 0, null, null, false);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual com.renvonix.repository.store.StoreItemReference renameTransactionItem(string oldName, int type, string newName) {
            CollectionCacheNode self = this;
            ItemCacheNode itemNode = this.getItemNode(newName, type, true);
            if (itemNode != null) {
                com.renvonix.repository.store.StoreItemReference itemRef = itemNode.getItemReference();
                throw new com.renvonix.repository.store.StoreItemAlreadyExistsException(itemRef);
            }
            ItemCacheNode itemNode2 = this.getItemNode(oldName, type, false);
            // The node's own name changes now; the map entry below lets lookups by the new name
            // reach the node, which is still stored under its old key.
            itemNode2.renameTransaction(newName);
            if (this.transactionRenamedItemMap == null)
                this.transactionRenamedItemMap = new com.fenvovio.jgl.HashMap();
            // The rename map always points a current key at the key the node is stored under in
            // itemCacheMap. On a second rename, the new key inherits the first one's original key.
            // Example: rename a→b, then b→c, gives "c-1" → "a-1", not "c-1" → "b-1". The entry for
            // b is removed from the map.
            string newKey = self.buildMapKey(newName, type);
            string oldKey = self.buildMapKey(oldName, type);
            string origKey = (string)this.transactionRenamedItemMap.get(oldKey);
            if (origKey != null) {
                this.transactionRenamedItemMap.remove(oldKey);
                this.transactionRenamedItemMap.put(newKey, origKey);
            } else {
                // First rename of this node in the transaction: the new key points at the key it
                // is actually stored under.
                this.transactionRenamedItemMap.put(newKey, oldKey);
            }
            // Reports this collection to the tree so that its commit or rollback handles the
            // rename map.
            this.tree.noteTransactionChange(this);
            return itemNode2.getItemReference();
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual com.renvonix.repository.store.StoreCollectionReference renameTransactionSubCollection(string oldName, string newName) {
            CollectionCacheNode self = this;
            CollectionCacheNode collectionNode = this.getSubCollectionNode(newName, type, true);
            if (collectionNode != null) {
                com.renvonix.repository.store.StoreCollectionReference collRef = collectionNode.getCollectionReference();
                throw new com.renvonix.repository.store.StoreCollectionAlreadyExistsException(collRef);
            }
            CollectionCacheNode collectionNode2 = this.getSubCollectionNode(oldName, type, false);
            collectionNode2.renameTransaction(newName);
            if (this.transactionRenamedSubCollectionMap == null)
                this.transactionRenamedSubCollectionMap = new com.fenvovio.jgl.HashMap();
            string newKey = self.buildMapKey(newName, type);
            string oldKey = self.buildMapKey(oldName, type);
            string origKey = (string)this.transactionRenamedSubCollectionMap.get(oldKey);
            if (origKey != null) {
                this.transactionRenamedSubCollectionMap.remove(oldKey);
                this.transactionRenamedSubCollectionMap.put(newKey, origKey);
            } else {
                this.transactionRenamedSubCollectionMap.put(newKey, oldKey);
            }
            this.tree.noteTransactionChange(this);
            return collectionNode2.getCollectionReference();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void setTransactionCollectionProperties(PropertyFilter filter, com.fenvovio.jgl.Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument, bool isRootLevel) {
            CollectionCacheNode self = this;
            if (filter.testCollection(this)) {
                this.setTransactionProperties(properties, setFlags, transformer, transformerArgument, isRootLevel);
            }
            // Bit 1 of setFlags selects recursion and is passed down unchanged, so the walk goes
            // to full depth.
            if ((setFlags & 1) != 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    if ((this.transactionAddedCollectionMap == null || this.transactionAddedCollectionMap.get(key) == null) && !collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                        collectionNode.setTransactionCollectionProperties(filter, properties, setFlags, transformer, transformerArgument, false);
                    }
                }
                if (this.transactionAddedCollectionMap != null) {
                    collections = this.transactionAddedCollectionMap.elements();
                    while (collections.hasMoreElements()) {
                        CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                        collectionNode.setTransactionCollectionProperties(filter, properties, setFlags, transformer, transformerArgument, false);
                    }
                }
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        public virtual void setTransactionItemProperties(PropertyFilter filter, com.fenvovio.jgl.Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument, bool isRootLevel) {
            CollectionCacheNode self = this;
            CollectionCacheNode checkNode = this;
            int isReady;
            if (this.itemCacheMap == null)
                isReady = 0;
            else
                isReady = 1;
            checkNode.assertInternal(isReady != 0, "setTransactionItemProperties", "items not in cache");
            java.util.Enumeration items = this.itemCacheMap.elements();
            while (items.hasMoreElements()) {
                ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                string name = itemNode.getName();
                string key = self.getItemKey(name, itemNode.type);
                // A committed item shadowed by a pending addition is skipped here and handled once
                // in the loop over pending additions.
                if ((this.transactionAddedItemMap == null || this.transactionAddedItemMap.get(key) == null) && !itemNode.hasBeenMovedOrDeletedDuringTransaction() && filter.testItem(itemNode)) {
                    itemNode.setTransactionProperties(properties, setFlags, transformer, transformerArgument, isRootLevel);
                }
            }
            if (this.transactionAddedItemMap != null) {
                items = this.transactionAddedItemMap.elements();
                while (items.hasMoreElements()) {
                    ItemCacheNode itemNode = (ItemCacheNode)items.nextElement();
                    if (filter.testItem(itemNode)) {
                        itemNode.setTransactionProperties(properties, setFlags, transformer, transformerArgument, isRootLevel);
                    }
                }
            }
            if ((setFlags & 1) != 0) {
                java.util.Enumeration collections = this.collectionCacheMap.elements();
                while (collections.hasMoreElements()) {
                    CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                    string key = self.getCollectionKey(collectionNode.getName(), collectionNode.type);
                    if ((this.transactionAddedCollectionMap == null || this.transactionAddedCollectionMap.get(key) == null) && !collectionNode.hasBeenMovedOrDeletedDuringTransaction()) {
                        collectionNode.setTransactionItemProperties(filter, properties, setFlags, transformer, transformerArgument, false);
                    }
                }
                if (this.transactionAddedCollectionMap != null) {
                    collections = this.transactionAddedCollectionMap.elements();
                    while (collections.hasMoreElements()) {
                        CollectionCacheNode collectionNode = (CollectionCacheNode)collections.nextElement();
                        collectionNode.setTransactionItemProperties(filter, properties, setFlags, transformer, transformerArgument, false);
                    }
                }
            }
        }

        /// <summary>
        /// Key format is "name-type": the name "report" with type 2 gives "report-2".
        /// </summary>
        private string buildMapKey(string name, int type) {
            return new StringBuffer().append(name).append('-').append(type).ToString();
        }

        /// <summary>
        /// Builds the path from the root down by recursion: each level appends "/" and its current
        /// name unless the buffer is still empty. A root "r" with child "a" and grandchild "b"
        /// gives "r/a/b". With an empty root name no leading "/" appears, giving "a/b".
        /// </summary>
        private StringBuffer buildCollectionPath() {
            CollectionCacheNode parentNode = (CollectionCacheNode)base.getParentNode(true);
            StringBuffer result = parentNode == null ? new StringBuffer() : parentNode.buildCollectionPath();

            if (result.length() > 0) {
                result.append("/");
            }
            result.append(this.getName());
            return result;
        }

        /// <summary>
        /// Maps a current name and type to the key used in collectionCacheMap. It returns the
        /// original key when a pending rename in this node points there, otherwise the plain
        /// "name-type" key. Only renames recorded in this node are followed.
        /// </summary>
        private string getCollectionKey(string name, int type)
        {
            CollectionCacheNode self = this;
            string mapKey = self.buildMapKey(name, type);

            string renamedMapKey = (object)this.transactionRenamedSubCollectionMap != null ? (string)this.transactionRenamedSubCollectionMap.get(mapKey) : null;

            string key = renamedMapKey == null ? mapKey : renamedMapKey;

            return key;
        }

        /// <summary>
        /// Same mapping for itemCacheMap. After renaming "x" to "y" with type 4 the rename map
        /// holds "y-4" pointing to "x-4", so getItemKey("y", 4) returns "x-4".
        /// </summary>
        private string getItemKey(string name, int type)
        {
            CollectionCacheNode self = this;
            string mapKey = self.buildMapKey(name, type);
            string renamedMapKey = (object)this.transactionRenamedItemMap != null ? (string)this.transactionRenamedItemMap.get(mapKey) : null;
            
            string key = renamedMapKey == null ? mapKey : renamedMapKey;

            return key;
        }
    }
}
