/*
 * Keeps an in-memory tree of collections, items and versions in front of a SQL database and a blob
 * store, and turns edits made on that tree into database writes. Callers bracket their work with
 * begin, then edits or needTargets, resolve and getTargetObjects, then commit or cancel, then end.
 * begin takes the write lock and end releases it, and only the outermost level opens and commits
 * transactions. Queries load what the tree lacks in three rounds, items, then versions, then
 * properties, through nested feeder classes that the database calls once per row. A clock observer
 * callback runs deferred operations and blob garbage collection, and in mode 2 it persists or
 * drops the tree.
 */
namespace com.renvonix.repository.sql
{
	using System;

	/// <summary>
	/// Most public methods read or change the shared CacheTree without taking the lock themselves.
	/// The write lock is held from begin to end, by update, and between the two backup hooks.
	/// </summary>
	public class CacheManager : SQLStoreComponent, ICacheManipulator, com.renvonix.utils.IExtendedObserver
	{
		/// <summary>
		/// Write lock taken by begin, update and noteBackupAboutToStart. begin and end each lock
		/// and unlock once per call, so every begin needs a matching end, nested ones included.
		/// </summary>
		private readonly com.renvonix.utils.Synchronizer synchronizer;
		private readonly DatabaseAdapter database;
		private readonly BlobManager blobManager;
		/// <summary>
		/// Absolute path of the cache directory; getCacheFile places the persisted tree in
		/// cache.dat inside it.
		/// </summary>
		private readonly string cacheDirPath;
		/// <summary>
		/// Whether the tree is written to cache.dat on release and read back by getCacheTree. It is
		/// fixed in the constructor.
		/// </summary>
		private bool persistCache;
		/// <summary>
		/// Marker file in the cache directory. When update sees it in mode 2, it deletes cache.dat
		/// if persisting, deletes the marker and drops the tree.
		/// </summary>
		private readonly java.io.File resetCacheFile;
		/// <summary>
		/// Operations posted by postDeferredTransaction, executed by update once no transaction has
		/// ended for 30 seconds.
		/// </summary>
		private readonly com.fenvovio.jgl.Queue deferredTransactionQueue;
		/// <summary>
		/// Property name to boxed row ID, with propertyIDToNameMap as the reverse. Both are null
		/// until loadPropertyMaps runs, and allocatePropertyNameRowID keeps them in step.
		/// </summary>
		private com.fenvovio.jgl.HashMap propertyNameToIDMap;
		private com.fenvovio.jgl.HashMap propertyIDToNameMap;
		/// <summary>
		/// Highest row IDs handed out so far for collections, items, versions and property names.
		/// -1 means not yet read from the database, so the first allocation queries it.
		/// </summary>
		private long maxCollectionRowID;
		private long maxItemRowID;
		private long maxVersionRowID;
		private long maxPropertyNameRowID;
		/// <summary>
		/// State of the open begin/end bracket, or null when none is open. update skips all its
		/// work while this is set.
		/// </summary>
		private CacheManager.Caller currentCaller;
		/// <summary>
		/// Queries queued by needTargets since the last end, in call order. The position of each is
		/// the querySet index that getTargetObjects takes.
		/// </summary>
		private com.fenvovio.jgl.Array targetQueryInfos;
		/// <summary>
		/// Built lazily by getRepositoryReference or set directly by setRepositoryReference.
		/// </summary>
		private com.renvonix.repository.store.StoreRepositoryReference repositoryReference;
		/// <summary>
		/// Time in milliseconds at which the last outermost end ran. It starts at 0, so the first
		/// clock tick already counts as long idle.
		/// </summary>
		private long lastTransactionAt;
		/// <summary>
		/// Time of the last blob garbage collection start; update compares it against a 2 minute
		/// interval.
		/// </summary>
		private long lastRemoveObsoleteBlobsAt;
		private bool isTerminated;
		/// <summary>
		/// Created or read from cache.dat by getCacheTree on first use, and set back to null by
		/// update to release or reset it. Reach it through getCacheTree, never directly, because it
		/// can be null.
		/// </summary>
		private CacheTree cacheTree;

		public CacheManager(DatabaseAdapter database, BlobManager blobManager, java.io.File cacheDir)
		{
			synchronizer = new com.renvonix.utils.Synchronizer();
			deferredTransactionQueue = new com.fenvovio.jgl.Queue();
			// All four counters start at -1 so the allocators load the current database maximum on
			// first use.
			maxCollectionRowID = -1L;
			maxItemRowID = -1L;
			maxVersionRowID = -1L;
			maxPropertyNameRowID = -1L;
			this.database = database;
			this.blobManager = blobManager;
			cacheDirPath = cacheDir.getAbsolutePath();
			java.io.File cacheFile = getCacheFile();
			// Deleting cache.dat here means a tree persisted by an earlier run is not reused at
			// startup.
			cacheFile.delete();
			// Persistence is enabled only when the Orb is in mode 2 and the cache file no longer
			// exists after the delete above.
			persistCache = com.renvonix.net.Orb.getSingleton().getMode() == 2 && !cacheFile.exists();
			resetCacheFile = new java.io.File(cacheDir, "resetCache");
            // Registration is the last step, so the clock can only call update once every field it
            // reads is assigned.
            com.renvonix.utils.ApplicationContext.getSingleton().getClock15().addObserver(this);
		}

		/// <summary>
		/// Deep-copies a StoreCollection or StoreItem into the destination collection as new
		/// transaction nodes with fresh row IDs. Sub-collections are copied before items, depth
		/// first. Each copied collection and item records old reference to new reference in
		/// oldToNewReferenceMap after its children, so children's entries are added before their
		/// parent's. Versions get no map entry, and objects of any other type are ignored.
		/// </summary>
		public virtual void copyObject(com.renvonix.repository.store.StoreObject @object, com.renvonix.repository.store.StoreCollectionReference destinationCollectionReference, com.fenvovio.jgl.HashMap oldToNewReferenceMap)
		{
			CollectionCacheNode destinationNode = getCacheTree().getCollectionNode(destinationCollectionReference, false);
			if (@object is com.renvonix.repository.store.StoreCollection) {
				com.renvonix.repository.store.StoreCollection collection = (com.renvonix.repository.store.StoreCollection)@object;
				long collectionRowID = allocateCollectionRowID();
				// The copy takes its collection type from the destination reference, not from the
				// source collection.
				int collectionType = destinationCollectionReference.getCollectionType();
				string collectionName = collection.getCollectionReference().getCollectionName();
				CollectionCacheNode collectionNode = new CollectionCacheNode(getCacheTree(), collectionRowID, collectionType, collectionName, false);
				destinationNode.addTransactionSubCollectionNode(collectionNode, false);
				com.renvonix.repository.store.StoreCollectionReference newCollectionReference = collectionNode.getCollectionReference();
				com.fenvovio.jgl.Sequence collectionProperties = collection.getProperties();
				// Properties are copied with set flags 0 and no transformer, the same way
				// setObjectProperties stores valid properties.
				collectionNode.setTransactionProperties(collectionProperties, 0, null, null, false);
				com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
				for (int subCollectionIndex = 0; subCollectionIndex < subCollections.size(); subCollectionIndex++) {
					com.renvonix.repository.store.StoreCollection subCollection = (com.renvonix.repository.store.StoreCollection)subCollections.at(subCollectionIndex);
					// Recursion passes the new collection's reference as destination, so the whole
					// subtree is rebuilt under the copy.
					copyObject(subCollection, newCollectionReference, oldToNewReferenceMap);
				}

				com.fenvovio.jgl.Sequence items = collection.getItems();
				for (int itemIndex = 0; itemIndex < items.size(); itemIndex++) {
					com.renvonix.repository.store.StoreItem subItem = (com.renvonix.repository.store.StoreItem)items.at(itemIndex);
					copyObject(subItem, newCollectionReference, oldToNewReferenceMap);
				}

				oldToNewReferenceMap.put(@object.getObjectReference(), newCollectionReference);
			}
			else if (@object is com.renvonix.repository.store.StoreItem) {
				com.renvonix.repository.store.StoreItem item = (com.renvonix.repository.store.StoreItem)@object;
				long itemRowID = allocateItemRowID();
				// A copied item gets a fresh guid; name, item type and active version number carry
				// over from the source.
				com.renvonix.utils.Guid guid = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
				com.renvonix.repository.store.StoreItemReference itemReference = item.getItemReference();
				string itemName = itemReference.getName();
				int itemType = itemReference.getItemType();
				int activeVersionNumber = item.getActiveVersionNumber();
				ItemCacheNode itemNode = new ItemCacheNode(getCacheTree(), itemRowID, guid, itemName, itemType, activeVersionNumber);
				destinationNode.addTransactionItemNode(itemNode, false);
				com.renvonix.repository.store.StoreItemReference newItemReference = itemNode.getItemReference();
				com.fenvovio.jgl.Sequence properties = item.getProperties();
				itemNode.setTransactionProperties(properties, 0, null, null, false);
				com.fenvovio.jgl.Sequence versions = item.getVersions();
				for (int versionIndex = 0; versionIndex < versions.size(); versionIndex++) {
					com.renvonix.repository.store.StoreVersion version = (com.renvonix.repository.store.StoreVersion)versions.at(versionIndex);
					long versionRowID = allocateVersionRowID();
					int versionNumber = version.getVersionReference().getVersionNumber();
					java.io.File versionFile = version.getFile();
					// The copy refers to the source version's existing blob by name, so no new
					// blob is added to the blob manager.
					string blobName = blobManager.getBlobName(versionFile);
					VersionCacheNode versionNode = new VersionCacheNode(getCacheTree(), versionRowID, itemRowID, versionNumber, blobName);
					itemNode.addTransactionVersionNode(versionNode);
					properties = version.getProperties();
					versionNode.setTransactionProperties(properties, 0, null, null, false);
				}

				oldToNewReferenceMap.put(@object.getObjectReference(), newItemReference);
			}
		}

		/// <summary>
		/// Adds a new collection node as a transaction change under its parent. For a root
		/// reference the parent is the tree's root collection node; otherwise it is looked up by
		/// the parent reference. The database row is written only by updateDatabase at commit.
		/// </summary>
		public virtual void createCollection(com.renvonix.repository.store.StoreCollectionReference collectionReference)
		{
			CollectionCacheNode parentNode = null;
			if (collectionReference.isRootReference()) {
				parentNode = getCacheTree().getRootCollectionNode();
			}
			else {
				com.renvonix.repository.store.StoreCollectionReference parentReference = collectionReference.getParentReference();
				parentNode = getCacheTree().getCollectionNode(parentReference, false);
			}

			// The row ID is allocated now, so the node can be referenced and linked before commit.
			long collectionRowID = allocateCollectionRowID();
			CollectionCacheNode collectionNode = new CollectionCacheNode(getCacheTree(), collectionRowID, collectionReference.getCollectionType(), collectionReference.getCollectionName(), false);
			parentNode.addTransactionSubCollectionNode(collectionNode, false);
		}

		/// <summary>
		/// New items start with active version number 0. The returned reference comes from the
		/// node, so it carries the parent collection.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItemReference createItem(com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, string name, int itemType, com.renvonix.utils.Guid guid)
		{
			CollectionCacheNode parentNode = getCacheTree().getCollectionNode(parentCollectionReference, false);
			long itemRowID = allocateItemRowID();
			ItemCacheNode itemNode = new ItemCacheNode(getCacheTree(), itemRowID, guid, name, itemType, 0);
			parentNode.addTransactionItemNode(itemNode, false);
			return itemNode.getItemReference();
		}

		public virtual com.renvonix.repository.store.StoreVersionReference createVersion(com.renvonix.repository.store.StoreItemReference itemReference, int versionNumber, java.io.File blobFile)
		{
			// The blob file goes to the blob manager before the item is looked up, and the version
			// node keeps only the returned blob name.
			string blobName = blobManager.addBlobFile(blobFile);
			ItemCacheNode itemNode = getCacheTree().getItemNode(itemReference, false);
			long versionRowID = allocateVersionRowID();
			// -1 asks for the next number. With the item's highest version at 3, the new version
			// becomes 4.
			if (versionNumber == -1) {
				versionNumber = itemNode.getMaxVersionNumber() + 1;
			}

			VersionCacheNode versionNode = new VersionCacheNode(getCacheTree(), versionRowID, itemNode.rowID, versionNumber, blobName);
			itemNode.addTransactionVersionNode(versionNode);
			return versionNode.getVersionReference();
		}

		/// <summary>
		/// Removes the named properties from a node of any kind. The delete is recorded in the
		/// transaction and reaches the database in updateDatabase.
		/// </summary>
		public virtual void deleteObjectProperties(com.renvonix.repository.store.StoreObjectReference objectReference, com.fenvovio.jgl.Sequence propertyNames)
		{
			CacheNode node = getCacheTree().getNode(objectReference, false);
			node.deleteTransactionProperties(propertyNames);
		}

		/// <summary>
		/// Deletes through the parent. Collections and items are removed by name and type from
		/// their parent collection node, and versions by number from their item node. References of
		/// any other kind are ignored.
		/// </summary>
		public virtual void deleteObject(com.renvonix.repository.store.StoreObjectReference objectReference)
		{
			if (objectReference is com.renvonix.repository.store.StoreCollectionReference) {
				com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)objectReference;
				// A root reference's parent is the tree's root collection node rather than a node
				// found by reference.
				if (collectionReference.isRootReference()) {
					getCacheTree().getRootCollectionNode().deleteTransactionSubCollection(collectionReference.getCollectionName(), collectionReference.getCollectionType(), false);
				}
				else {
					com.renvonix.repository.store.StoreCollectionReference parentReference = collectionReference.getParentReference();
					CollectionCacheNode parentNode = getCacheTree().getCollectionNode(parentReference, false);
					parentNode.deleteTransactionSubCollection(collectionReference.getCollectionName(), collectionReference.getCollectionType(), false);
				}
			}
			else if (objectReference is com.renvonix.repository.store.StoreItemReference) {
				com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)objectReference;
				com.renvonix.repository.store.StoreCollectionReference parentReference = itemReference.getCollectionReference();
				CollectionCacheNode parentNode = getCacheTree().getCollectionNode(parentReference, false);
				parentNode.deleteTransactionItem(itemReference.getName(), itemReference.getItemType(), false);
			}
			else if (objectReference is com.renvonix.repository.store.StoreVersionReference) {
				com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)objectReference;
				com.renvonix.repository.store.StoreItemReference itemReference = versionReference.getItemReference();
				ItemCacheNode itemNode = getCacheTree().getItemNode(itemReference, false);
				itemNode.deleteTransactionVersion(versionReference.getVersionNumber());
			}
		}

		/// <summary>
		/// Builds an item directly from the tree with a one-off QueryInfo, without queuing it in
		/// targetQueryInfos or running fetchQueryObjects.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItem getItemObject(com.renvonix.repository.store.StoreItemReference itemReference)
		{
			// Arguments follow the needTargets order: no references, 0 sub-collection levels, no
			// sub-collections, no items, all versions, no collection properties, all item
			// properties, all version properties, canBeNull false.
			QueryInfo queryInfo = new QueryInfo(new com.renvonix.repository.store.StoreObjectReference[0], 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			return getCacheTree().getItemObject(itemReference, queryInfo, blobManager);
		}

		/// <summary>
		/// Built once from the database's repository guid. While the database has no guid, this
		/// returns null and tries again on the next call.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreRepositoryReference getRepositoryReference()
		{
			if (repositoryReference == null) {
				com.renvonix.utils.Guid repositoryGuid = this.database.getRepositoryGuid();
				if (repositoryGuid != null) {
					repositoryReference = new com.renvonix.repository.store.StoreRepositoryReference(repositoryGuid);
				}
			}

			return repositoryReference;
		}

		/// <summary>
		/// querySet is the position of the needTargets call since the last end, so the first call
		/// is 0. It is valid only between resolve and end, since end clears targetQueryInfos. The
		/// result is a new Array built over the query's result objects.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getTargetObjects(int querySet)
		{
			QueryInfo queryInfo = (QueryInfo)targetQueryInfos.at(querySet);
			return new com.fenvovio.jgl.Array(queryInfo.resultObjects);
		}

		public virtual com.renvonix.repository.store.StoreVersion getVersionObject(com.renvonix.repository.store.StoreVersionReference versionReference)
		{
			// Same pattern as getItemObject, but only version properties are requested; every
			// other where argument is NONE.
			QueryInfo queryInfo = new QueryInfo(new com.renvonix.repository.store.StoreObjectReference[0], 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, false);
			return getCacheTree().getVersionObject(versionReference, queryInfo, blobManager);
		}

		/// <summary>
		/// Looks the collection up by path and type. A collection missing from the tree answers
		/// false instead of failing.
		/// </summary>
		public virtual bool hasItems(com.renvonix.repository.store.StoreCollectionReference collectionReference)
		{
			string collectionPath = collectionReference.getCollectionPath();
			int collectionType = collectionReference.getCollectionType();
			CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(collectionPath, collectionType, false);
			return collectionNode != null ? collectionNode.hasItems() : false;
		}

		/// <summary>
		/// Same lookup as hasItems, answering false for a collection missing from the tree.
		/// </summary>
		public virtual bool hasSubCollections(com.renvonix.repository.store.StoreCollectionReference collectionReference)
		{
			string collectionPath = collectionReference.getCollectionPath();
			int collectionType = collectionReference.getCollectionType();
			CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(collectionPath, collectionType, false);
			return collectionNode != null ? collectionNode.hasSubCollections() : false;
		}

		/// <summary>
		/// Moves the existing node rather than copying it. The node is detached from its current
		/// parent and attached to the destination, passing true where create and copy pass false.
		/// The returned reference is read from the node after the move, so it names the new parent.
		/// Other reference kinds return null.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreObjectReference moveObject(com.renvonix.repository.store.StoreObjectReference objectReference, com.renvonix.repository.store.StoreCollectionReference destinationCollectionReference)
		{
			com.renvonix.repository.store.StoreObjectReference movedReference = null;
			CollectionCacheNode destinationNode = getCacheTree().getCollectionNode(destinationCollectionReference, false);
			if (objectReference is com.renvonix.repository.store.StoreCollectionReference) {
				com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)objectReference;
				CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(collectionReference, false);
				// The source is the node's current parent, which is not necessarily the parent
				// named in the caller's reference.
				CollectionCacheNode sourceNode = (CollectionCacheNode)collectionNode.getParentNode(false);
				sourceNode.deleteTransactionSubCollection(collectionNode.getName(), collectionNode.type, true);
				destinationNode.addTransactionSubCollectionNode(collectionNode, true);
				movedReference = collectionNode.getCollectionReference();
			}
			else if (objectReference is com.renvonix.repository.store.StoreItemReference) {
				com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)objectReference;
				ItemCacheNode itemNode = getCacheTree().getItemNode(itemReference, false);
				CollectionCacheNode sourceNode = (CollectionCacheNode)itemNode.getParentNode(false);
				sourceNode.deleteTransactionItem(itemNode.getName(), itemNode.type, true);
				destinationNode.addTransactionItemNode(itemNode, true);
				movedReference = itemNode.getItemReference();
			}

			return movedReference;
		}

		/// <summary>
		/// Ensures the collection tree is loaded; it does nothing once the tree already has one.
		/// </summary>
		public virtual void needCollections()
		{
			fetchCollections();
		}

		/// <summary>
		/// Queues one query; nothing is read from the database for items, versions or properties
		/// until resolve. Collections are loaded first because resolving guid-only references needs
		/// cached collection nodes.
		/// </summary>
		public virtual void needTargets(com.fenvovio.jgl.Sequence objectReferences, int levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, bool canBeNull)
		{
			fetchCollections();
			// Copies the sequence into an array in enumeration order. That order fixes the slot of
			// each result in resultObjects.
			com.renvonix.repository.store.StoreObjectReference[] mixedReferences = new com.renvonix.repository.store.StoreObjectReference[objectReferences.size()];
			java.util.Enumeration referenceEnumeration = objectReferences.elements();
			int index = 0;
			while (referenceEnumeration.hasMoreElements()) {
				mixedReferences[index] = (com.renvonix.repository.store.StoreObjectReference)referenceEnumeration.nextElement();
				index++;
			}

			// Guid-only item and version references are turned into references that carry a
			// collection. This can throw StoreItemDoesNotExistException when canBeNull is false.
			com.renvonix.repository.store.StoreObjectReference[] fullReferences = resolveToFullReferences(mixedReferences, canBeNull);
			QueryInfo queryInfo = new QueryInfo(fullReferences, levelsOfSubCollectionsToReturn, includeSubCollectionsWhere, includeItemsWhere, includeVersionsWhere, includeCollectionPropertiesWhere, includeItemPropertiesWhere, includeVersionPropertiesWhere, canBeNull);
			// The list is created on first use after each end, which sets it back to null.
			if (targetQueryInfos == null) {
				targetQueryInfos = new com.fenvovio.jgl.Array();
			}

			targetQueryInfos.add(queryInfo);
		}

		/// <summary>
		/// Renames through the parent node, using the root collection node for root references. It
		/// returns the reference the parent builds for the new name.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreCollectionReference renameCollection(com.renvonix.repository.store.StoreCollectionReference collectionReference, string newName)
		{
			CollectionCacheNode parentNode = !collectionReference.isRootReference() ? getCacheTree().getCollectionNode(collectionReference.getParentReference(), false) : getCacheTree().getRootCollectionNode();
			return parentNode.renameTransactionSubCollection(collectionReference.getCollectionName(), newName);
		}

		/// <summary>
		/// Renames through the item's collection node, matching the item by old name and item type.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItemReference renameItem(com.renvonix.repository.store.StoreItemReference itemReference, string newName)
		{
			com.renvonix.repository.store.StoreCollectionReference collectionReference = itemReference.getCollectionReference();
			CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(collectionReference, false);
			return collectionNode.renameTransactionItem(itemReference.getName(), itemReference.getItemType(), newName);
		}

		/// <summary>
		/// Splits the given properties into ones to store and names to delete, then applies both
		/// through the top collection node with a filter built from updateWhere. Setting runs
		/// before deleting, and each step is skipped when its list is empty.
		/// </summary>
		public virtual void setCollectionProperties(com.renvonix.repository.store.StoreCollectionReference topCollectionReference, com.renvonix.repository.store.StoreWhere updateWhere, com.fenvovio.jgl.Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument)
		{
			com.fenvovio.jgl.Array validProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array invalidPropertyNames = new com.fenvovio.jgl.Array();
			removeInvalidProperies(properties, validProperties, invalidPropertyNames);
			CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(topCollectionReference, false);
			PropertyFilter filter = new PropertyFilter(updateWhere);
			if (!validProperties.isEmpty()) {
				collectionNode.setTransactionCollectionProperties(filter, validProperties, setFlags, transformer, transformerArgument, true);
			}

			if (!invalidPropertyNames.isEmpty()) {
				collectionNode.deleteTransactionCollectionProperties(filter, invalidPropertyNames, setFlags);
			}
		}

		/// <summary>
		/// Same split as setCollectionProperties, applied through the node's item-property calls
		/// beneath the top collection.
		/// </summary>
		public virtual void setItemProperties(com.renvonix.repository.store.StoreCollectionReference topCollectionReference, com.renvonix.repository.store.StoreWhere updateWhere, com.fenvovio.jgl.Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument)
		{
			com.fenvovio.jgl.Array validProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array invalidPropertyNames = new com.fenvovio.jgl.Array();
			removeInvalidProperies(properties, validProperties, invalidPropertyNames);
			CollectionCacheNode collectionNode = getCacheTree().getCollectionNode(topCollectionReference, false);
			PropertyFilter filter = new PropertyFilter(updateWhere);
			if (!validProperties.isEmpty()) {
				collectionNode.setTransactionItemProperties(filter, validProperties, setFlags, transformer, transformerArgument, true);
			}

			if (!invalidPropertyNames.isEmpty()) {
				collectionNode.deleteTransactionItemProperties(filter, invalidPropertyNames, setFlags);
			}
		}

		/// <summary>
		/// Same split for one object of any kind. Properties are set with flags 0 and no
		/// transformer.
		/// </summary>
		public virtual void setObjectProperties(com.renvonix.repository.store.StoreObjectReference objectReference, com.fenvovio.jgl.Sequence properties)
		{
			com.fenvovio.jgl.Array validProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array invalidPropertyNames = new com.fenvovio.jgl.Array();
			removeInvalidProperies(properties, validProperties, invalidPropertyNames);
			CacheNode node = getCacheTree().getNode(objectReference, false);
			if (!validProperties.isEmpty()) {
				node.setTransactionProperties(validProperties, 0, null, null, false);
			}

			if (!invalidPropertyNames.isEmpty()) {
				node.deleteTransactionProperties(invalidPropertyNames);
			}
		}

		/// <summary>
		/// The guid is written to the database before the reference is cached, so a failing write
		/// leaves the cached reference unchanged.
		/// </summary>
		public virtual void setRepositoryReference(com.renvonix.repository.store.StoreRepositoryReference repositoryReference)
		{
			database.setRepositoryGuid(repositoryReference.repositoryGuid);
			this.repositoryReference = repositoryReference;
		}

		/// <summary>
		/// Clock callback. It runs only when no begin/end bracket is open, and then holds the write
		/// lock for its whole body. Timing example: with lastTransactionAt at 100000 ms, a tick at
		/// 131000 runs deferred operations (31000 &gt; 30000). From 1000001 on, an existing tree is
		/// persisted and released (idle over 900000).
		/// </summary>
		public virtual void update(com.renvonix.utils.ExtendedObservable observable, object argument)
		{
			if (currentCaller == null) {
				@lock();
				try {
					long now = java.lang.System.currentTimeMillis();
					// Deferred operations wait until no outermost end has happened for 30 seconds.
					if (now - lastTransactionAt > 30000L) {
						processDeferredTransactions();
					}

					// Blob garbage collection runs at most every 2 minutes. The stamp is set
					// before the call, so a failing run is not retried on the next tick.
					if (now - lastRemoveObsoleteBlobsAt > 120000L) {
						lastRemoveObsoleteBlobsAt = now;
						removeObsoleteBlobs();
					}

					// Reset and release of the tree happen only while the Orb is in mode 2.
					if (com.renvonix.net.Orb.getSingleton().getMode() == 2) {
						if (resetCacheFile.exists()) {
							if (persistCache) {
								java.io.File cacheFile = getCacheFile();
								com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.update: deleting cache ").append(cacheFile).ToString());
								if (cacheFile.exists()) {
									cacheFile.delete();
								}
							}

							// The tree is dropped after the file delete, so the next getCacheTree
							// cannot read the old file back and builds a new tree.
							resetCacheFile.delete();
							cacheTree = null;
						}
						else if (cacheTree != null && now - lastTransactionAt > 900000L) {
							try {
								if (persistCache) {
									java.io.File cacheFile = getCacheFile();
									com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.update: persisting cache ").append(cacheFile).ToString());
									com.renvonix.utils.FileHelper.writeObjectToFile(cacheTree, cacheFile);
								}

								com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.update: releasing cache ").append(resetCacheFile.getParent()).ToString());
								cacheTree = null;
							}
							catch (System.Exception exception) {
								java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
								com.renvonix.utils.ApplicationContext.report(throwable, false, false);
							}
						}
					}
				}
				finally {
					unlock();
				}
			}
		}

		/// <summary>
		/// Accepts every notification, so update is called on each tick.
		/// </summary>
		public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object argument)
		{
			return true;
		}

		/// <summary>
		/// Takes the write lock on every call, nested or not. A nested begin only raises the nest
		/// level and keeps the outer caller's willUpdate and busyBody. The outermost begin first
		/// discards any transaction left in the tree. When willUpdate is true, it then opens
		/// transactions in the blob manager, database and tree, in that order.
		/// </summary>
		public virtual void begin(bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody)
		{
			@lock();
			if (currentCaller != null) {
				currentCaller.incrementNestLevel();
			}
			else {
				getCacheTree().rollbackTransaction();
				currentCaller = new CacheManager.Caller(willUpdate, busyBody);
				if (currentCaller.requiresTransaction) {
					blobManager.beginTransaction();
					database.beginTransaction();
					getCacheTree().beginTransaction();
				}
			}
		}

		/// <summary>
		/// Undoes an outermost updating transaction. Each part is rolled back only if commit did
		/// not already mark it committed, so cancel after a partial commit reverts only the
		/// remaining parts. Each rollback has its own try, so one failure is logged and the others
		/// still run. Nested levels and read-only callers do nothing here.
		/// </summary>
		public virtual void cancel()
		{
			if (currentCaller != null && currentCaller.isTop() && currentCaller.requiresTransaction) {
				try {
					if (!currentCaller.haveCommittedDatabase) {
						database.rollbackTransaction();
					}
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.logException(throwable);
				}

				try {
					if (!currentCaller.haveCommittedBlobManager) {
						blobManager.rollbackTransaction();
					}
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.logException(throwable);
				}

				try {
					if (!currentCaller.haveCommittedCache) {
						getCacheTree().rollbackTransaction();
					}
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.logException(throwable);
				}
			}
		}

		/// <summary>
		/// Writes and commits the outermost updating transaction in a fixed order: updateDatabase
		/// queues the row changes, then the database commits, then the blob manager, then the tree.
		/// Each step has its own try and sets its flag only on success, which cancel later reads.
		/// Nested levels and read-only callers do nothing here.
		/// </summary>
		public virtual void commit()
		{
			if (currentCaller != null && currentCaller.isTop() && currentCaller.requiresTransaction) {
				try {
					setProgressText("Updating database...");
					// updateDatabase must run before the database commit, because it issues the
					// writes that commit makes durable.
					updateDatabase();
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					assertInternal("commit", (new java.lang.StringBuffer()).append("updateDatabase, exception = ").append(throwable).ToString());
				}

				try {
					setProgressText("Commiting changes in database...");
					database.commitTransaction();
					currentCaller.haveCommittedDatabase = true;
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					assertInternal("commit", (new java.lang.StringBuffer()).append("database.commitTransaction, exception = ").append(throwable).ToString());
				}

				try {
					blobManager.commitTransaction();
					currentCaller.haveCommittedBlobManager = true;
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					assertInternal("commit", (new java.lang.StringBuffer()).append("blobManager.commitTransaction, exception = ").append(throwable).ToString());
				}

				try {
					getCacheTree().commitTransaction();
					currentCaller.haveCommittedCache = true;
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					assertInternal("commit", (new java.lang.StringBuffer()).append("cacheTree.commitTransaction, exception = ").append(throwable).ToString());
				}
			}
		}

		/// <summary>
		/// Clears queued queries on every call. When the nest level reaches 0, it restores the
		/// thread priority lowered by Caller, clears the caller and stamps lastTransactionAt for
		/// update's idle timing. The unlock in finally matches the lock taken by the paired begin,
		/// even when the body throws.
		/// </summary>
		public virtual void end()
		{
			try {
				resetQuery();
				if (currentCaller != null && currentCaller.decrementNestLevel()) {
					currentCaller.terminate();
					currentCaller = null;
					lastTransactionAt = java.lang.System.currentTimeMillis();
				}
			}
			finally {
				unlock();
			}
		}

		/// <summary>
		/// Holds the write lock from here until noteBackupHasCompleted, so begin and update block
		/// for the whole backup.
		/// </summary>
		public virtual void noteBackupAboutToStart()
		{
			@lock();
		}

		public virtual void noteBackupHasCompleted()
		{
			unlock();
		}

		/// <summary>
		/// Only queues the operation; update executes it later, under the lock and only when no
		/// bracket is open.
		/// </summary>
		public virtual void postDeferredTransaction(StoreOperation transactionOperation)
		{
			deferredTransactionQueue.push(transactionOperation);
		}

		/// <summary>
		/// Runs all queries queued since the last end; without a needTargets call it does nothing.
		/// </summary>
		public virtual void resolve()
		{
			if (targetQueryInfos != null) {
				fetchQueryObjects();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void terminate()
		{
            com.renvonix.utils.ApplicationContext.getSingleton().getClock15().deleteObserver(this);
			isTerminated = true;
		}

		/// <summary>
		/// Example: with a database maximum of 41, the first call returns 42 and the next 43.
		/// Counters are not rewound by cancel, so row IDs handed out in a cancelled transaction are
		/// not reused.
		/// </summary>
		private long allocateCollectionRowID()
		{
			if (maxCollectionRowID == -1L) {
				maxCollectionRowID = database.getMaxCollectionRowID();
			}

			maxCollectionRowID = maxCollectionRowID + 1L;
			return maxCollectionRowID;
		}

		/// <summary>
		/// Same scheme as allocateCollectionRowID, for item rows.
		/// </summary>
		private long allocateItemRowID()
		{
			if (maxItemRowID == -1L) {
				maxItemRowID = database.getMaxItemRowID();
			}

			maxItemRowID = maxItemRowID + 1L;
			return maxItemRowID;
		}

		/// <summary>
		/// Loads the definitions on first use, then takes the next ID and records the name in both
		/// maps, so later lookups in the same commit find it.
		/// </summary>
		private long allocatePropertyNameRowID(string propertyName)
		{
			if (maxPropertyNameRowID == -1L) {
				loadPropertyMaps();
			}

			// With definitions at row IDs 3 and 7 loaded, this returns 8.
			long propertyRowID = maxPropertyNameRowID += 1L;
			java.lang.Long boxedRowID = new java.lang.Long(propertyRowID);
			propertyNameToIDMap.put(propertyName, boxedRowID);
			propertyIDToNameMap.put(boxedRowID, propertyName);
			return propertyRowID;
		}

		/// <summary>
		/// Same scheme as allocateCollectionRowID, for version rows.
		/// </summary>
		private long allocateVersionRowID()
		{
			if (maxVersionRowID == -1L) {
				maxVersionRowID = database.getMaxVersionRowID();
			}

			maxVersionRowID = maxVersionRowID + 1L;
			return maxVersionRowID;
		}

		/// <summary>
		/// Builds the whole collection tree once, from two database passes: parent-child links
		/// first, then collection rows. All nodes exist before any linking, so rows can arrive in
		/// any order.
		/// </summary>
		private void fetchCollections()
		{
			if (!getCacheTree().haveCollectionTree()) {
				com.fenvovio.jgl.HashMap childToParentMap = new com.fenvovio.jgl.HashMap();
				database.getCollectionLinks(new CacheManager.CollectionLinksFeeder(childToParentMap));
				com.fenvovio.jgl.HashMap rowIDToCollectionMap = new com.fenvovio.jgl.HashMap();
				com.fenvovio.jgl.Array collectionNodes = new com.fenvovio.jgl.Array();
				database.getCollections(new CacheManager.CollectionsFeeder(this, rowIDToCollectionMap, collectionNodes));
				// Synthetic root with row ID 0 and an empty name. It has no database row, so
				// updateDatabase skips it and writes no link to it.
				CollectionCacheNode rootNode = new CollectionCacheNode(getCacheTree(), 0L, 0, "", true);
				for (int index = 0; index < collectionNodes.size(); index++) {
					CollectionCacheNode collectionNode = (CollectionCacheNode)collectionNodes.at(index);
					java.lang.Long parentRowID = (java.lang.Long)childToParentMap.get(new java.lang.Long(collectionNode.rowID));
					// A collection with no parent link is top-level and goes under the synthetic
					// root.
					if (parentRowID == null) {
						rootNode.addCacheSubCollectionNode(collectionNode);
					}
					else {
						CollectionCacheNode parentNode = (CollectionCacheNode)rowIDToCollectionMap.get(parentRowID);
						// A link whose parent row has no collection is reported, and the child is
						// left out of the tree.
						if (parentNode == null) {
							com.renvonix.utils.ApplicationContext.advise("CacheManager.fetchCollections: corrupt database detected (2)");
						}
						else {
							parentNode.addCacheSubCollectionNode(collectionNode);
						}
					}
				}

				// Runs only after all linking, on every fetched node, including ones left out
				// above.
				for (int index = 0; index < collectionNodes.size(); index++) {
					CollectionCacheNode collectionNode = (CollectionCacheNode)collectionNodes.at(index);
					collectionNode.onAfterAcceptedToCache();
				}

				// Example: link row (5, 9) gives childToParent {9 -> 5}. Collection 5 has no entry
				// and goes under the root, and 9 goes under 5.
				getCacheTree().setCollectionTree(rootNode);
			}
		}

		/// <summary>
		/// Fills each queued query in three rounds: items, then versions, then properties. Each
		/// round resets the tree's needs, records what every reference requires, asks the tree
		/// which rows are missing, and loads only those. A round whose list is empty skips the
		/// database. The result objects are built last, one slot per reference.
		/// </summary>
		private void fetchQueryObjects()
		{
			getCacheTree().prepareForQuery();
			for (int queryIndex = 0; queryIndex < targetQueryInfos.size(); queryIndex++) {
				QueryInfo queryInfo = (QueryInfo)targetQueryInfos.at(queryIndex);
				for (int referenceIndex = 0; referenceIndex < queryInfo.objectReferences.Length; referenceIndex++) {
					com.renvonix.repository.store.StoreObjectReference reference = queryInfo.objectReferences[referenceIndex];
					// Item and version references also need the items of their collection, since
					// their nodes live under that collection.
					if (reference is com.renvonix.repository.store.StoreCollectionReference) {
						com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)reference;
						getCacheTree().needItemsForCollection(collectionReference, queryInfo);
					}
					else if (reference is com.renvonix.repository.store.StoreItemReference) {
						com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
						com.renvonix.repository.store.StoreCollectionReference collectionReference = itemReference.getCollectionReference();
						getCacheTree().needItemsForCollection(collectionReference, queryInfo);
					}
					else if (reference is com.renvonix.repository.store.StoreVersionReference) {
						com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
						com.renvonix.repository.store.StoreItemReference itemReference = versionReference.getItemReference();
						com.renvonix.repository.store.StoreCollectionReference collectionReference = itemReference.getCollectionReference();
						getCacheTree().needItemsForCollection(collectionReference, queryInfo);
					}
				}
			}

			// The tree answers with the row IDs of collections whose items are not yet cached.
			com.fenvovio.jgl.Array collectionRowIDs = getCacheTree().prepareToCacheItems();
			if (!collectionRowIDs.isEmpty()) {
				com.fenvovio.jgl.Array itemRowIDs = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.HashMap itemToCollectionMap = new com.fenvovio.jgl.HashMap();
				// Links come first, to learn which item rows belong to which collection nodes. The
				// items are then fetched by row ID and attached by ItemsFeeder through
				// itemToCollectionMap.
				database.getCollectionItemLinks(collectionRowIDs, new CacheManager.CollectionItemLinksFeeder(this, itemRowIDs, itemToCollectionMap));
				if (!itemRowIDs.isEmpty()) {
					database.getItemsByRowID(itemRowIDs, new CacheManager.ItemsFeeder(this, itemToCollectionMap));
				}

				getCacheTree().acceptCachedItems();
			}

			getCacheTree().prepareForQuery();
			for (int queryIndex = 0; queryIndex < targetQueryInfos.size(); queryIndex++) {
				QueryInfo queryInfo = (QueryInfo)targetQueryInfos.at(queryIndex);
				for (int referenceIndex = 0; referenceIndex < queryInfo.objectReferences.Length; referenceIndex++) {
					com.renvonix.repository.store.StoreObjectReference reference = queryInfo.objectReferences[referenceIndex];
					if (reference is com.renvonix.repository.store.StoreCollectionReference) {
						com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)reference;
						getCacheTree().needVersionsForCollection(collectionReference, queryInfo);
					}
					else if (reference is com.renvonix.repository.store.StoreItemReference) {
						com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
						getCacheTree().needVersionsForItem(itemReference, queryInfo.includeVersionsWhere, queryInfo.canBeNull);
					}
					else if (reference is com.renvonix.repository.store.StoreVersionReference) {
						com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
						com.renvonix.repository.store.StoreItemReference itemReference = versionReference.getItemReference();
						// A version reference requests all versions of its item, whatever the
						// query's includeVersionsWhere says.
						getCacheTree().needVersionsForItem(itemReference, com.renvonix.repository.store.StoreWhere.ALL, queryInfo.canBeNull);
					}
				}
			}

			com.fenvovio.jgl.Array versionItemRowIDs = getCacheTree().prepareToCacheVersions();
			if (!versionItemRowIDs.isEmpty()) {
				database.getVersions(versionItemRowIDs, new CacheManager.VersionsFeeder(this));
				getCacheTree().acceptCachedVersions();
			}

			getCacheTree().prepareForQuery();
			for (int queryIndex = 0; queryIndex < targetQueryInfos.size(); queryIndex++) {
				QueryInfo queryInfo = (QueryInfo)targetQueryInfos.at(queryIndex);
				for (int referenceIndex = 0; referenceIndex < queryInfo.objectReferences.Length; referenceIndex++) {
					com.renvonix.repository.store.StoreObjectReference reference = queryInfo.objectReferences[referenceIndex];
					if (reference is com.renvonix.repository.store.StoreCollectionReference) {
						com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)reference;
						getCacheTree().needPropertiesForCollection(collectionReference, queryInfo);
					}
					else if (reference is com.renvonix.repository.store.StoreItemReference) {
						com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
						getCacheTree().needPropertiesForItem(itemReference, queryInfo);
					}
					else if (reference is com.renvonix.repository.store.StoreVersionReference) {
						com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
						getCacheTree().needPropertiesForVersion(versionReference, queryInfo);
					}
				}
			}

			com.fenvovio.jgl.Array collectionPropertyRowIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array itemPropertyRowIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array versionPropertyRowIDs = new com.fenvovio.jgl.Array();
			// The tree fills three lists of row IDs, one per node kind, for properties it still
			// lacks.
			getCacheTree().prepareToCacheProperties(collectionPropertyRowIDs, itemPropertyRowIDs, versionPropertyRowIDs);
			if (!collectionPropertyRowIDs.isEmpty() || !itemPropertyRowIDs.isEmpty() || !versionPropertyRowIDs.isEmpty()) {
				// One call loads properties for all three kinds; PropertiesFeeder routes each row
				// by table ID.
				database.getAllProperties(collectionPropertyRowIDs, itemPropertyRowIDs, versionPropertyRowIDs, new CacheManager.PropertiesFeeder(this));
				getCacheTree().acceptCachedProperties(blobManager);
			}

			// A null reference left by an unresolved guid matches no branch, so its result slot is
			// not written.
			for (int queryIndex = 0; queryIndex < targetQueryInfos.size(); queryIndex++) {
				QueryInfo queryInfo = (QueryInfo)targetQueryInfos.at(queryIndex);
				for (int referenceIndex = 0; referenceIndex < queryInfo.objectReferences.Length; referenceIndex++) {
					com.renvonix.repository.store.StoreObjectReference reference = queryInfo.objectReferences[referenceIndex];
					if (reference is com.renvonix.repository.store.StoreCollectionReference) {
						com.renvonix.repository.store.StoreCollectionReference collectionReference = (com.renvonix.repository.store.StoreCollectionReference)reference;
						queryInfo.resultObjects[referenceIndex] = getCacheTree().getCollectionObject(collectionReference, queryInfo, blobManager);
					}
					else if (reference is com.renvonix.repository.store.StoreItemReference) {
						com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
						queryInfo.resultObjects[referenceIndex] = getCacheTree().getItemObject(itemReference, queryInfo, blobManager);
					}
					else if (reference is com.renvonix.repository.store.StoreVersionReference) {
						com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
						queryInfo.resultObjects[referenceIndex] = getCacheTree().getVersionObject(versionReference, queryInfo, blobManager);
					}
				}
			}
		}

		private java.io.File getCacheFile()
		{
			// The same file is written by update, read by getCacheTree and deleted by the
			// constructor and the reset path.
			return new java.io.File(cacheDirPath, "cache.dat");
		}

		/// <summary>
		/// Returns the tree, creating it on first use or after update released it. When persisting
		/// in mode 2 and cache.dat exists, the tree is read back from it. A read failure is
		/// reported and an empty tree is used instead.
		/// </summary>
		private CacheTree getCacheTree()
		{
			if (cacheTree == null) {
				try {
					java.io.File cacheFile = getCacheFile();
					if (persistCache && com.renvonix.net.Orb.getSingleton().getMode() == 2 && cacheFile.exists()) {
						com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.update: resurrecting  cache ").append(cacheFile).ToString());
						cacheTree = (CacheTree)com.renvonix.utils.FileHelper.readObjectFromFile(cacheFile);
					}
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.report(throwable, false, false);
				}

				if (cacheTree == null) {
					cacheTree = new CacheTree();
				}
			}

			return cacheTree;
		}

		/// <summary>
		/// Loads the maps on first use. An unknown row ID gives null, which PropertiesFeeder uses
		/// to skip the row.
		/// </summary>
		private string getPropertyNameForRowID(long rowID)
		{
			if (propertyNameToIDMap == null) {
				loadPropertyMaps();
			}

			return (string)propertyIDToNameMap.get(new java.lang.Long(rowID));
		}

		/// <summary>
		/// Returns -1 for a name with no definition; updateDatabase then allocates a new row ID for
		/// it.
		/// </summary>
		private long getPropertyRowIDForName(string propertyName)
		{
			if (propertyNameToIDMap == null) {
				loadPropertyMaps();
			}

			java.lang.Long propertyRowID = (java.lang.Long)propertyNameToIDMap.get(propertyName);
			return propertyRowID != null ? propertyRowID.longValue() : -1L;
		}

		/// <summary>
		/// The feeder fills one-element holder arrays shared with this method. The maximum starts
		/// at 0, so an empty definition table makes the first allocated property ID 1.
		/// </summary>
		private void loadPropertyMaps()
		{
			com.fenvovio.jgl.HashMap[] nameToIDHolder = new com.fenvovio.jgl.HashMap[1];
			nameToIDHolder[0] = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.HashMap[] idToNameHolder = new com.fenvovio.jgl.HashMap[1];
			idToNameHolder[0] = new com.fenvovio.jgl.HashMap();
			long[] maxRowIDHolder = new long[1];
			database.getPropertyDefinitions(new CacheManager.PropertyDefinitionsFeeder(maxRowIDHolder, nameToIDHolder, idToNameHolder));
			propertyNameToIDMap = nameToIDHolder[0];
			propertyIDToNameMap = idToNameHolder[0];
			maxPropertyNameRowID = maxRowIDHolder[0];
		}

		private void @lock()
		{
			synchronizer.lockWrite();
		}

		/// <summary>
		/// Drains the queue in order. An operation that throws is logged and the rest still run,
		/// and the log line is written once per operation.
		/// </summary>
		private void processDeferredTransactions()
		{
			while (!deferredTransactionQueue.isEmpty()) {
				com.renvonix.utils.ApplicationContext.logRepository("Processing deferred transactions");
				try {
					StoreOperation operation = (StoreOperation)deferredTransactionQueue.pop();
					operation.execute();
				}
				catch (System.Exception exception) {
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.processDeferredTransacions: exception = ").append(throwable).ToString());
				}
			}
		}

		/// <summary>
		/// A property type of -1 marks a delete request. For [a of type 20, b of type -1], valids
		/// gets a and invalids gets the name b.
		/// </summary>
		private void removeInvalidProperies(com.fenvovio.jgl.Sequence properties, com.fenvovio.jgl.Array valids, com.fenvovio.jgl.Array invalids)
		{
			for (int index = 0; index < properties.size(); index++) {
				com.renvonix.repository.store.StoreProperty property = (com.renvonix.repository.store.StoreProperty)properties.at(index);
				if (property.getPropertyType() == -1) {
					invalids.add(property.getName());
				}
				else {
					valids.add(property);
				}
			}
		}

		/// <summary>
		/// Asks the blob manager what kind of collection it needs. For 1, it sends every blob name
		/// the database still uses. For 2, it checks only the recently deleted names against the
		/// database and sends back those no longer used. Other answers do nothing, and exceptions
		/// are logged and swallowed.
		/// </summary>
		private void removeObsoleteBlobs()
		{
			try {
				switch (blobManager.queryNeedGarbageCollect()) {
				case 1:
					com.renvonix.utils.ApplicationContext.logRepository("Performing full BLOB garbage collection");
					com.fenvovio.jgl.HashSet blobNamesInUse = database.getAllBlobNamesInUse();
					blobManager.receiveAllBlobNamesInUse(blobNamesInUse);
					break;
				case 2:
					com.renvonix.utils.ApplicationContext.logRepository("Performing specific BLOB garbage collection");
					com.fenvovio.jgl.Sequence recentlyDeletedBlobNames = blobManager.getRecentlyDeletedBlobNames();
					com.fenvovio.jgl.HashSet blobNamesNotInUse = database.getBlobNamesNotInUse(recentlyDeletedBlobNames);
					blobManager.receiveRecentlyDeletedBlobNamesNotInUse(blobNamesNotInUse);
					break;
				}
			}
			catch (System.Exception exception) {
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.advise((new java.lang.StringBuffer()).append("CacheManager.removeObsoleteBlobs: exception = ").append(throwable).ToString());
			}
		}

		/// <summary>
		/// Called by end at every nest level, so queued queries never survive an end.
		/// </summary>
		private void resetQuery()
		{
			targetQueryInfos = null;
		}

		/// <summary>
		/// Builds references that carry a collection. Collection references, and item or version
		/// references that already have one, are copied as they are. Guid-only ones are looked up
		/// in the tree first. Guids still unknown are fetched from the database in one query and
		/// resolved through their item-to-collection links.
		/// </summary>
		private com.renvonix.repository.store.StoreObjectReference[] resolveToFullReferences(com.renvonix.repository.store.StoreObjectReference[] mixedObjectReferences, bool canBeNull)
		{
			com.renvonix.repository.store.StoreObjectReference[] fullReferences = new com.renvonix.repository.store.StoreObjectReference[mixedObjectReferences.Length];
			com.fenvovio.jgl.HashSet unresolvedGuids = new com.fenvovio.jgl.HashSet();
			for (int index = 0; index < fullReferences.Length; index++) {
				com.renvonix.repository.store.StoreObjectReference reference = mixedObjectReferences[index];
				if (reference is com.renvonix.repository.store.StoreItemReference) {
					com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
					if (itemReference.getCollectionReference() != null) {
						fullReferences[index] = reference;
					}
					else {
						com.renvonix.utils.Guid guid = itemReference.getGuid();
						// The lookup by guid in the tree only finds items already cached.
						ItemCacheNode itemNode = getCacheTree().getItemNode(guid, true);
						if (itemNode == null) {
							unresolvedGuids.put(guid);
						}
						else {
							fullReferences[index] = itemNode.getItemReference();
						}
					}
				}
				else if (reference is com.renvonix.repository.store.StoreVersionReference) {
					com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
					com.renvonix.repository.store.StoreItemReference itemReference = versionReference.getItemReference();
					if (itemReference.getCollectionReference() != null) {
						fullReferences[index] = reference;
					}
					else {
						com.renvonix.utils.Guid guid = itemReference.getGuid();
						ItemCacheNode itemNode = getCacheTree().getItemNode(guid, true);
						if (itemNode == null) {
							unresolvedGuids.put(guid);
						}
						else {
							// A version reference is rebuilt from the found item node, keeping the
							// requested version number.
							fullReferences[index] = itemNode.createVersionReference(versionReference.getVersionNumber());
						}
					}
				}
				else {
					fullReferences[index] = reference;
				}
			}

			// The second pass walks the guid-only references and builds them from the database
			// info. A guid the database does not return throws StoreItemDoesNotExistException
			// unless canBeNull, in which case the slot stays as the first pass set it.
			if (!unresolvedGuids.isEmpty()) {
				com.fenvovio.jgl.HashMap guidToItemInfoMap = new com.fenvovio.jgl.HashMap();
				com.fenvovio.jgl.Array itemRowIDs = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array guids = new com.fenvovio.jgl.Array();
				java.util.Enumeration guidEnumeration = unresolvedGuids.elements();
				while (guidEnumeration.hasMoreElements()) {
					guids.add(guidEnumeration.nextElement());
				}

				// ItemsByGuidFeeder records each found item by guid and collects its row ID for
				// the link query.
				database.getItemsByGuid(guids, new CacheManager.ItemsByGuidFeeder(guidToItemInfoMap, itemRowIDs));
				com.fenvovio.jgl.HashMap itemToCollectionMap = new com.fenvovio.jgl.HashMap();
				if (!itemRowIDs.isEmpty()) {
					// Each found item's row is mapped to its cached collection node, which builds
					// the full reference below.
					database.getItemCollectionLinks(itemRowIDs, new CacheManager.ItemCollectionLinksFeeder(this, itemToCollectionMap));
				}

				for (int index = 0; index < mixedObjectReferences.Length; index++) {
					com.renvonix.repository.store.StoreObjectReference reference = mixedObjectReferences[index];
					if (reference is com.renvonix.repository.store.StoreItemReference) {
						com.renvonix.repository.store.StoreItemReference itemReference = (com.renvonix.repository.store.StoreItemReference)reference;
						if (itemReference.getCollectionReference() == null) {
							com.renvonix.utils.Guid guid = itemReference.getGuid();
							CacheManager.ItemInfo itemInfo = (CacheManager.ItemInfo)guidToItemInfoMap.get(guid);
							if (itemInfo != null) {
								CollectionCacheNode collectionNode = (CollectionCacheNode)itemToCollectionMap.get(itemInfo.itemRowID);
								fullReferences[index] = collectionNode.createItemReference(itemInfo.guid, itemInfo.name, itemInfo.type);
							}
							else if (!canBeNull) {
								throw new com.renvonix.repository.store.StoreItemDoesNotExistException(new com.renvonix.repository.store.StoreItemReference(guid));
							}
						}
					}
					else if (reference is com.renvonix.repository.store.StoreVersionReference) {
						com.renvonix.repository.store.StoreVersionReference versionReference = (com.renvonix.repository.store.StoreVersionReference)reference;
						com.renvonix.repository.store.StoreItemReference itemReference = versionReference.getItemReference();
						if (itemReference.getCollectionReference() == null) {
							com.renvonix.utils.Guid guid = itemReference.getGuid();
							CacheManager.ItemInfo itemInfo = (CacheManager.ItemInfo)guidToItemInfoMap.get(guid);
							if (itemInfo != null) {
								CollectionCacheNode collectionNode = (CollectionCacheNode)itemToCollectionMap.get(itemInfo.itemRowID);
								fullReferences[index] = collectionNode.createVersionReference(itemInfo.guid, itemInfo.name, itemInfo.type, versionReference.getVersionNumber());
							}
							else if (!canBeNull) {
								throw new com.renvonix.repository.store.StoreItemDoesNotExistException(new com.renvonix.repository.store.StoreItemReference(guid));
							}
						}
					}
				}
			}

			return fullReferences;
		}

		/// <summary>
		/// Progress is shown only when the outermost begin supplied a busyBody.
		/// </summary>
		private void setProgressText(string text)
		{
			if (currentCaller != null && currentCaller.busyBody != null) {
				currentCaller.busyBody.setProgressTextInternal(text);
			}
		}

		private void unlock()
		{
			synchronizer.unlock();
		}

		/// <summary>
		/// Turns every changed node of the tree's transaction into batched database calls. State
		/// bits: 1 added, 2 deleted, 4 modified, 8 moved, 16 properties added, 32 properties
		/// deleted. Table ID 3 marks collections, 1 items and 2 versions, matching the casts and
		/// PropertiesFeeder.
		/// </summary>
		private void updateDatabase()
		{
			com.fenvovio.jgl.Array deletedCollectionLinks = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItemLinks = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array clearedCollectionRowIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array clearedItemRowIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array clearedVersionRowIDs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedCollections = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItems = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedVersions = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedCollectionStringProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItemStringProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedVersionStringProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedCollectionIntProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItemIntProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedVersionIntProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedCollectionFloatProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItemFloatProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedVersionFloatProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedCollectionBlobProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedItemBlobProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array deletedVersionBlobProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array linkedCollections = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array linkedItems = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array addedCollections = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array addedItems = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array addedVersions = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array nodesWithAddedProperties = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array movedCollections = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array movedItems = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.HashSet changedNodes = getCacheTree().getTransactionChangedNodes();
			java.util.Enumeration changedNodeEnumeration = changedNodes.elements();
			while (changedNodeEnumeration.hasMoreElements()) {
				CacheNode node = (CacheNode)changedNodeEnumeration.nextElement();
				java.lang.Long rowID = new java.lang.Long(node.rowID);
				int state = node.getTransactionState();
				bool isAdded = (state & 1) != 0;
				bool isDeleted = (state & 2) != 0;
				bool isModified = (state & 4) != 0;
				bool isMoved = (state & 8) != 0;
				bool hasAddedProperties = (state & 16) != 0;
				bool hasDeletedProperties = (state & 32) != 0;
				// A node added and deleted in the same transaction never reached the database, so
				// nothing is written for it.
				if (isAdded && isDeleted) {
					continue;
				}

				// The synthetic root collection has no row of its own.
				if (node.getTableID() == 3 && ((CollectionCacheNode)node).isRoot) {
					continue;
				}

				// A deleted node loses its row, its parent link and, through the cleared lists,
				// all its properties of every type. Versions have no link rows.
				if (isDeleted) {
					switch (node.getTableID()) {
					case 3:
						clearedCollectionRowIDs.add(rowID);
						deletedCollections.add(rowID);
						deletedCollectionLinks.add(rowID);
						break;
					case 1:
						clearedItemRowIDs.add(rowID);
						deletedItems.add(rowID);
						deletedItemLinks.add(rowID);
						break;
					case 2:
						clearedVersionRowIDs.add(rowID);
						deletedVersions.add(rowID);
						break;
					}
				}
				else if (isAdded) {
					switch (node.getTableID()) {
					case 3:
						linkedCollections.add(node);
						addedCollections.add(node);
						break;
					case 1:
						linkedItems.add(node);
						addedItems.add(node);
						break;
					case 2:
						addedVersions.add(node);
						break;
					}
				}
				else {
					// A moved node keeps its row; its old link is deleted here and a new one is
					// added later.
					if (isMoved) {
						switch (node.getTableID()) {
						case 3:
							deletedCollectionLinks.add(rowID);
							movedCollections.add(node);
							break;
						case 1:
							deletedItemLinks.add(rowID);
							movedItems.add(node);
							break;
						}
					}

					// A modified node's row is deleted and inserted again with current values.
					// That is why all deletes below run before all inserts; the other order would
					// remove the fresh row.
					if (isModified) {
						switch (node.getTableID()) {
						case 3:
							deletedCollections.add(rowID);
							addedCollections.add(node);
							break;
						case 1:
							deletedItems.add(rowID);
							addedItems.add(node);
							break;
						case 2:
							deletedVersions.add(rowID);
							addedVersions.add(node);
							break;
						}
					}
				}

				// This check sits outside the state branches, so added properties are queued for
				// any node not skipped above.
				if (hasAddedProperties) {
					nodesWithAddedProperties.add(node);
				}

				// Single property deletes are only needed for surviving nodes; a deleted node's
				// properties go with its cleared row ID.
				if (!isDeleted) {
					if (hasDeletedProperties) {
						com.fenvovio.jgl.Array stringProperties = null;
						com.fenvovio.jgl.Array intProperties = null;
						com.fenvovio.jgl.Array floatProperties = null;
						com.fenvovio.jgl.Array blobProperties = null;
						switch (node.getTableID()) {
						case 3:
							stringProperties = deletedCollectionStringProperties;
							intProperties = deletedCollectionIntProperties;
							floatProperties = deletedCollectionFloatProperties;
							blobProperties = deletedCollectionBlobProperties;
							break;
						case 1:
							stringProperties = deletedItemStringProperties;
							intProperties = deletedItemIntProperties;
							floatProperties = deletedItemFloatProperties;
							blobProperties = deletedItemBlobProperties;
							break;
						case 2:
							stringProperties = deletedVersionStringProperties;
							intProperties = deletedVersionIntProperties;
							floatProperties = deletedVersionFloatProperties;
							blobProperties = deletedVersionBlobProperties;
							break;
						}

						// Deleted properties map each name to its value type, which picks the
						// table the key goes to.
						com.fenvovio.jgl.HashMap deletedProperties = node.getTransactionDeletedProperties();
						com.fenvovio.jgl.ForwardIterator iterator = deletedProperties.start();
						while (!iterator.atEnd()) {
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.get();
							string propertyName = (string)pair.first;
							java.lang.Integer propertyType = (java.lang.Integer)pair.second;
							// A name with no definition is logged, and its key is still queued
							// with -1 as the property ID.
							long propertyRowID = getPropertyRowIDForName(propertyName);
							if (propertyRowID == -1L) {
								com.renvonix.utils.ApplicationContext.debug((new java.lang.StringBuffer()).append("CacheManager.updateDatabase: property ID not found for ").append(propertyName).ToString());
							}

							// Each key is [node row ID, property row ID], filed by value type: 20
							// string, 10 int, 30 float or 40 blob. Other types are not queued.
							long[] propertyKey = new long[2];
							propertyKey[0] = node.rowID;
							propertyKey[1] = propertyRowID;
							switch (propertyType.intValue()) {
							case 20:
								stringProperties.add(propertyKey);
								break;
							case 10:
								intProperties.add(propertyKey);
								break;
							case 30:
								floatProperties.add(propertyKey);
								break;
							case 40:
								blobProperties.add(propertyKey);
								break;
							}

							iterator.advance();
						}
					}
				}
			}

			// Links, then rows, then properties are deleted, all before any link, row or property
			// is added.
			if (!deletedCollectionLinks.isEmpty() || !deletedItemLinks.isEmpty()) {
				database.deleteLinks(deletedCollectionLinks, deletedItemLinks);
			}

			if (!deletedCollections.isEmpty()) {
				database.deleteCollections(deletedCollections);
			}

			if (!deletedItems.isEmpty()) {
				database.deleteItems(deletedItems);
			}

			if (!deletedVersions.isEmpty()) {
				database.deleteVersions(deletedVersions);
			}

			// Each property table is cleared when there are deleted nodes of any kind or single
			// deletes for that value type.
			if (!clearedCollectionRowIDs.isEmpty() || !clearedItemRowIDs.isEmpty() || !clearedVersionRowIDs.isEmpty() || !deletedCollectionStringProperties.isEmpty() || !deletedItemStringProperties.isEmpty() || !deletedVersionStringProperties.isEmpty()) {
				database.deleteStringProperties(clearedCollectionRowIDs, clearedItemRowIDs, clearedVersionRowIDs, deletedCollectionStringProperties, deletedItemStringProperties, deletedVersionStringProperties);
			}

			if (!clearedCollectionRowIDs.isEmpty() || !clearedItemRowIDs.isEmpty() || !clearedVersionRowIDs.isEmpty() || !deletedCollectionIntProperties.isEmpty() || !deletedItemIntProperties.isEmpty() || !deletedVersionIntProperties.isEmpty()) {
				database.deleteIntProperties(clearedCollectionRowIDs, clearedItemRowIDs, clearedVersionRowIDs, deletedCollectionIntProperties, deletedItemIntProperties, deletedVersionIntProperties);
			}

			if (!clearedCollectionRowIDs.isEmpty() || !clearedItemRowIDs.isEmpty() || !clearedVersionRowIDs.isEmpty() || !deletedCollectionFloatProperties.isEmpty() || !deletedItemFloatProperties.isEmpty() || !deletedVersionFloatProperties.isEmpty()) {
				database.deleteFloatProperties(clearedCollectionRowIDs, clearedItemRowIDs, clearedVersionRowIDs, deletedCollectionFloatProperties, deletedItemFloatProperties, deletedVersionFloatProperties);
			}

			if (!clearedCollectionRowIDs.isEmpty() || !clearedItemRowIDs.isEmpty() || !clearedVersionRowIDs.isEmpty() || !deletedCollectionBlobProperties.isEmpty() || !deletedItemBlobProperties.isEmpty() || !deletedVersionBlobProperties.isEmpty()) {
				database.deleteBlobProperties(clearedCollectionRowIDs, clearedItemRowIDs, clearedVersionRowIDs, deletedCollectionBlobProperties, deletedItemBlobProperties, deletedVersionBlobProperties);
			}

			for (int index = 0; index < linkedCollections.size(); index++) {
				CollectionCacheNode collectionNode = (CollectionCacheNode)linkedCollections.at(index);
				CollectionCacheNode parentNode = (CollectionCacheNode)collectionNode.getParentNode(false);
				// A collection directly under the synthetic root gets no link row, while an item
				// always gets one.
				if (!parentNode.isRoot) {
					database.addCollectionCollectionLink(parentNode.rowID, collectionNode.rowID);
				}
			}

			for (int index = 0; index < linkedItems.size(); index++) {
				ItemCacheNode itemNode = (ItemCacheNode)linkedItems.at(index);
				CollectionCacheNode parentNode = (CollectionCacheNode)itemNode.getParentNode(false);
				database.addCollectionItemLink(parentNode.rowID, itemNode.rowID);
			}

			// Moved nodes already had their old link removed above, so at most one link exists
			// after commit. Collections moved to the top level get no link row.
			for (int index = 0; index < movedCollections.size(); index++) {
				CollectionCacheNode collectionNode = (CollectionCacheNode)movedCollections.at(index);
				CollectionCacheNode parentNode = (CollectionCacheNode)collectionNode.getParentNode(false);
				if (!parentNode.isRoot) {
					database.addCollectionCollectionLink(parentNode.rowID, collectionNode.rowID);
				}
			}

			for (int index = 0; index < movedItems.size(); index++) {
				ItemCacheNode itemNode = (ItemCacheNode)movedItems.at(index);
				CollectionCacheNode parentNode = (CollectionCacheNode)itemNode.getParentNode(false);
				database.addCollectionItemLink(parentNode.rowID, itemNode.rowID);
			}

			// Rows for added and modified nodes are written here, after the old rows of modified
			// nodes were deleted above.
			for (int index = 0; index < addedCollections.size(); index++) {
				CollectionCacheNode collectionNode = (CollectionCacheNode)addedCollections.at(index);
				database.addCollection(collectionNode.rowID, collectionNode.type, collectionNode.getName());
			}

			for (int index = 0; index < addedItems.size(); index++) {
				ItemCacheNode itemNode = (ItemCacheNode)addedItems.at(index);
				database.addItem(itemNode.rowID, itemNode.guid, itemNode.getName(), itemNode.type, itemNode.getActiveVersionNumber());
			}

			for (int index = 0; index < addedVersions.size(); index++) {
				VersionCacheNode versionNode = (VersionCacheNode)addedVersions.at(index);
				// The version's item row ID comes from its current parent node.
				ItemCacheNode itemNode = (ItemCacheNode)versionNode.getParentNode(false);
				database.addVersion(versionNode.rowID, itemNode.rowID, versionNode.number, versionNode.blobName);
			}

			for (int index = 0; index < nodesWithAddedProperties.size(); index++) {
				CacheNode node = (CacheNode)nodesWithAddedProperties.at(index);
				// Added properties map names to StoreProperty objects; only the values are
				// enumerated.
				com.fenvovio.jgl.HashMap addedProperties = node.getTransactionAddedProperties();
				java.util.Enumeration propertyEnumeration = addedProperties.elements();
				while (propertyEnumeration.hasMoreElements()) {
					com.renvonix.repository.store.StoreProperty property = (com.renvonix.repository.store.StoreProperty)propertyEnumeration.nextElement();
					int propertyType = property.getPropertyType();
					string propertyName = property.getName();
					// A name seen for the first time gets a new row ID, and its definition is
					// inserted before any value that uses it.
					long propertyRowID = getPropertyRowIDForName(propertyName);
					if (propertyRowID == -1L) {
						propertyRowID = allocatePropertyNameRowID(propertyName);
						database.addPropertyDefinition(propertyRowID, propertyName, propertyType);
					}

					com.fenvovio.jgl.Sequence values = property.getValues();
					// Each value of a multi-valued property is stored as its own row, with its
					// position as the ordering, so values [x, y] give orderings 0 and 1.
					for (int ordering = 0; ordering < values.size(); ordering++) {
						switch (propertyType) {
						case 20:
							string stringValue = (string)values.at(ordering);
							database.addStringProperty(node.getTableID(), node.rowID, propertyRowID, property.getGroup(), ordering, stringValue);
							break;
						case 10:
							object intValue = values.at(ordering);
							database.addIntProperty(node.getTableID(), node.rowID, propertyRowID, property.getGroup(), ordering, intValue);
							break;
						case 30:
							object floatValue = values.at(ordering);
							database.addFloatProperty(node.getTableID(), node.rowID, propertyRowID, property.getGroup(), ordering, floatValue);
							break;
						case 40:
							sbyte[] blobBytes = (sbyte[])values.at(ordering);
							// Blob values are stored in the blob manager first, and the row holds
							// the returned name.
							string blobName = blobManager.addBlobBytes(blobBytes);
							database.addBlobProperty(node.getTableID(), node.rowID, propertyRowID, property.getGroup(), ordering, blobName);
							break;
						}
					}
				}
			}

			// Blobs the transaction deleted are removed from the blob manager last, after all
			// database writes are issued.
			com.fenvovio.jgl.HashSet deletedBlobs = getCacheTree().getTransactionDeletedBlobs();
			java.util.Enumeration blobEnumeration = deletedBlobs.elements();
			while (blobEnumeration.hasMoreElements()) {
				string deletedBlobName = (string)blobEnumeration.nextElement();
				blobManager.deleteBlob(deletedBlobName);
			}
		}

		/// <summary>
		/// One open begin/end bracket. nestLevel starts at 1 and counts nested begins. isTop is
		/// true at level 1, where commit and cancel act, and decrementNestLevel reports reaching 0,
		/// where end finishes the bracket. Creating it lowers the current thread's priority to 1
		/// until terminate restores it. Terminate therefore has to run on the thread that called
		/// the outermost begin.
		/// </summary>
		private class Caller
		{
			public readonly bool requiresTransaction;
			public readonly com.renvonix.utils.IBusyBodyItem busyBody;
			/// <summary>
			/// Set by commit as each part succeeds, and read by cancel to skip parts already
			/// committed.
			/// </summary>
			public bool haveCommittedDatabase;
			public bool haveCommittedBlobManager;
			public bool haveCommittedCache;
			private int nestLevel;
			private int originalThreadPriority;

			public Caller(bool requiresTransaction, com.renvonix.utils.IBusyBodyItem busyBody)
			{
				nestLevel = 1;
				this.requiresTransaction = requiresTransaction;
				this.busyBody = busyBody;
				originalThreadPriority = java.lang.Thread.currentThread().getPriority();
				java.lang.Thread.currentThread().setPriority(1);
			}

			public virtual bool decrementNestLevel()
			{
				return --nestLevel == 0;
			}

			public virtual void incrementNestLevel()
			{
				nestLevel++;
			}

			public virtual bool isTop()
			{
				return nestLevel == 1;
			}

			public virtual void terminate()
			{
				java.lang.Thread.currentThread().setPriority(originalThreadPriority);
			}
		}

		/// <summary>
		/// Receives one link per call as (parent row ID, child row ID) and records child to parent.
		/// A child seen with a second parent is reported as corruption, and the later parent
		/// replaces the earlier one.
		/// </summary>
		private class CollectionLinksFeeder : DatabaseAdapter.IGetLinksFeeder
		{
			private readonly com.fenvovio.jgl.HashMap childToParentMap;

			public CollectionLinksFeeder(com.fenvovio.jgl.HashMap childToParentMap)
			{
				this.childToParentMap = childToParentMap;
			}

			public virtual void feed(long rowID1, long rowID2)
			{
				object previousParent = childToParentMap.put(new java.lang.Long(rowID2), new java.lang.Long(rowID1));
				if (previousParent != null) {
					com.renvonix.utils.ApplicationContext.advise("CacheManager.fetchCollections: corrupt database detected (1)");
				}
			}
		}

		/// <summary>
		/// Creates one detached collection node per row and records it by row ID and in arrival
		/// order; fetchCollections links them afterwards.
		/// </summary>
		private class CollectionsFeeder : DatabaseAdapter.IGetCollectionsFeeder
		{
			private readonly CacheManager owner;
			private readonly com.fenvovio.jgl.Array collectionNodes;
			private readonly com.fenvovio.jgl.HashMap rowIDToCollectionMap;

			public CollectionsFeeder(CacheManager owner, com.fenvovio.jgl.HashMap rowIDToCollectionMap, com.fenvovio.jgl.Array collectionNodes)
			{
				this.owner = owner;
				this.rowIDToCollectionMap = rowIDToCollectionMap;
				this.collectionNodes = collectionNodes;
			}

			public virtual void feed(long rowID, int type, string name)
			{
				java.lang.Long boxedRowID = new java.lang.Long(rowID);
				CollectionCacheNode collectionNode = new CollectionCacheNode(owner.getCacheTree(), rowID, type, name, false);
				rowIDToCollectionMap.put(boxedRowID, collectionNode);
				collectionNodes.add(collectionNode);
			}
		}

		/// <summary>
		/// Maps each linked item row to its already cached collection node and lists the item row
		/// for the follow-up item fetch. An item linked twice appears twice in the list and keeps
		/// the last collection.
		/// </summary>
		private class CollectionItemLinksFeeder : DatabaseAdapter.IGetCollectionItemLinksFeeder
		{
			private readonly CacheManager owner;
			private readonly com.fenvovio.jgl.HashMap itemToCollectionMap;
			private readonly com.fenvovio.jgl.Array itemRowIDs;

			public CollectionItemLinksFeeder(CacheManager owner, com.fenvovio.jgl.Array itemRowIDs, com.fenvovio.jgl.HashMap itemToCollectionMap)
			{
				this.owner = owner;
				this.itemRowIDs = itemRowIDs;
				this.itemToCollectionMap = itemToCollectionMap;
			}

			public virtual void feed(long collectionRowID, long itemRowID)
			{
				java.lang.Long boxedItemRowID = new java.lang.Long(itemRowID);
				CollectionCacheNode collectionNode = owner.getCacheTree().getCacheCollectionNode(collectionRowID);
				itemRowIDs.add(boxedItemRowID);
				itemToCollectionMap.put(boxedItemRowID, collectionNode);
			}
		}

		/// <summary>
		/// Creates each item node and attaches it to the collection node recorded for its row by
		/// CollectionItemLinksFeeder.
		/// </summary>
		private class ItemsFeeder : DatabaseAdapter.IGetItemsFeeder
		{
			private readonly CacheManager owner;
			private readonly com.fenvovio.jgl.HashMap itemToCollectionMap;

			public ItemsFeeder(CacheManager owner, com.fenvovio.jgl.HashMap itemToCollectionMap)
			{
				this.owner = owner;
				this.itemToCollectionMap = itemToCollectionMap;
			}

			public virtual void feed(long rowID, com.renvonix.utils.Guid guid, string name, int type, int activeVersionNumber)
			{
				ItemCacheNode itemNode = new ItemCacheNode(owner.getCacheTree(), rowID, guid, name, type, activeVersionNumber);
				CollectionCacheNode collectionNode = (CollectionCacheNode)itemToCollectionMap.get(new java.lang.Long(rowID));
				collectionNode.addCacheItemNode(itemNode);
			}
		}

		/// <summary>
		/// Attaches each version to the cached node of its item, found by item row ID.
		/// </summary>
		private class VersionsFeeder : DatabaseAdapter.IGetVersionsFeeder
		{
			private readonly CacheManager owner;

			public VersionsFeeder(CacheManager owner)
			{
				this.owner = owner;
			}

			public virtual void feed(long versionRowID, long itemRowID, int number, string blobName)
			{
				ItemCacheNode itemNode = owner.getCacheTree().getCacheItemNode(itemRowID);
				VersionCacheNode versionNode = new VersionCacheNode(owner.getCacheTree(), versionRowID, itemRowID, number, blobName);
				itemNode.addCacheVersionNode(versionNode);
			}
		}

		/// <summary>
		/// Routes each property value by table ID: 3 collections, 1 items, 2 versions. A value is
		/// dropped when its node is not cached, its table ID is unknown, or its property name ID
		/// has no definition.
		/// </summary>
		private class PropertiesFeeder : DatabaseAdapter.IGetAllPropertiesFeeder
		{
			private readonly CacheManager owner;

			public PropertiesFeeder(CacheManager owner)
			{
				this.owner = owner;
			}

			public virtual void feed(int tableID, long rowID, long propertyNameID, int group, int ordering, object value)
			{
				CacheNode node = null;
				switch (tableID) {
				case 3:
					node = owner.getCacheTree().getCacheCollectionNode(rowID);
					break;
				case 1:
					node = owner.getCacheTree().getCacheItemNode(rowID);
					break;
				case 2:
					node = owner.getCacheTree().getCacheVersionNode(rowID);
					break;
				}

				string propertyName = owner.getPropertyNameForRowID(propertyNameID);
				if (node != null && propertyName != null) {
					node.addCachePropertyElement(propertyName, group, ordering, value);
				}
			}
		}

		/// <summary>
		/// Tracks the highest row ID seen and fills both maps, through holder arrays owned by
		/// loadPropertyMaps.
		/// </summary>
		private class PropertyDefinitionsFeeder : DatabaseAdapter.IGetPropertyDefinitionsFeeder
		{
			private readonly long[] maxRowIDHolder;
			private readonly com.fenvovio.jgl.HashMap[] idToNameHolder;
			private readonly com.fenvovio.jgl.HashMap[] nameToIDHolder;

			public PropertyDefinitionsFeeder(long[] maxRowIDHolder, com.fenvovio.jgl.HashMap[] nameToIDHolder, com.fenvovio.jgl.HashMap[] idToNameHolder)
			{
				this.maxRowIDHolder = maxRowIDHolder;
				this.nameToIDHolder = nameToIDHolder;
				this.idToNameHolder = idToNameHolder;
			}

			public virtual void feed(long rowID, string propertyName, int propertyType)
			{
				maxRowIDHolder[0] = java.lang.Math.max(maxRowIDHolder[0], rowID);
				java.lang.Long boxedRowID = new java.lang.Long(rowID);
				nameToIDHolder[0].put(propertyName, boxedRowID);
				idToNameHolder[0].put(boxedRowID, propertyName);
			}
		}

		/// <summary>
		/// Row ID, guid, name and type of an item found by guid; resolveToFullReferences builds its
		/// reference from these.
		/// </summary>
		private class ItemInfo
		{
			public readonly java.lang.Long itemRowID;
			public readonly com.renvonix.utils.Guid guid;
			public readonly string name;
			public readonly int type;

			public ItemInfo(java.lang.Long itemRowID, com.renvonix.utils.Guid guid, string name, int type)
			{
				this.itemRowID = itemRowID;
				this.guid = guid;
				this.name = name;
				this.type = type;
			}
		}

		/// <summary>
		/// Records each found item by guid and lists its row ID for the link query that follows.
		/// </summary>
		private class ItemsByGuidFeeder : DatabaseAdapter.IGetItemsByGuidFeeder
		{
			private readonly com.fenvovio.jgl.HashMap guidToItemInfoMap;
			private readonly com.fenvovio.jgl.Array itemRowIDs;

			public ItemsByGuidFeeder(com.fenvovio.jgl.HashMap guidToItemInfoMap, com.fenvovio.jgl.Array itemRowIDs)
			{
				this.guidToItemInfoMap = guidToItemInfoMap;
				this.itemRowIDs = itemRowIDs;
			}

			public virtual void feed(long rowID, com.renvonix.utils.Guid guid, string name, int type)
			{
				java.lang.Long boxedRowID = new java.lang.Long(rowID);
				CacheManager.ItemInfo itemInfo = new CacheManager.ItemInfo(boxedRowID, guid, name, type);
				guidToItemInfoMap.put(guid, itemInfo);
				itemRowIDs.add(boxedRowID);
			}
		}

		/// <summary>
		/// Maps each item row to the cached node of the collection it is linked to.
		/// </summary>
		private class ItemCollectionLinksFeeder : DatabaseAdapter.IGetItemCollectionLinksFeeder
		{
			private readonly CacheManager owner;
			private readonly com.fenvovio.jgl.HashMap itemToCollectionMap;

			public ItemCollectionLinksFeeder(CacheManager owner, com.fenvovio.jgl.HashMap itemToCollectionMap)
			{
				this.owner = owner;
				this.itemToCollectionMap = itemToCollectionMap;
			}

			public virtual void feed(long itemRowID, long collectionRowID)
			{
				CollectionCacheNode collectionNode = owner.getCacheTree().getCacheCollectionNode(collectionRowID);
				itemToCollectionMap.put(new java.lang.Long(itemRowID), collectionNode);
			}
		}
	}
}
