using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.win32;
using java.io;
using java.lang;

namespace com.renvonix.repository.store {

using com.renvonix.repository;

public interface IRepositoryStore {

	/// <summary>
	/// Bit flags for setCollectionProperties and setItemProperties; they can be combined with OR.
	/// </summary>
	public const int SET_FLAG_RECURSIVE = 1 << 0;
	public const int SET_FLAG_TRANSFORM = 1 << 1;

    public const String JET = "JET";
    public const String MS_SQL_SERVER = "MS SQL SERVER";

	public const String READ_ONLY_YES = "readonly=yes";
	public const String READ_ONLY_NO  = "readonly=no";

	/// <summary>
	/// Keeps store agents by ID and opens or destroys stores through them.
	/// </summary>
	public class Factory {
		public const int FLAGS_CREATE = 1 << 0;
		public const int FLAGS_CREATE_FOR_MIGRATION = 1 << 1;

		/** Note: storeAgentMap should better be a Hashtable to avoid static synchronization,
		* but I feel that might pose a traffic problem because every access to this object would be synchronized.
		* The HashMap is not meant to be modified once all agents are registered. Since there are a fixed number
		* of agents there needs to be one registration per agent when the server starts and after that all
		* access to the structure can be considered effectively read-only.
		*/
		private readonly HashMap storeAgentMap = new HashMap();

		/// <summary>
		/// Lazy creation is not synchronized, so two threads calling at the same time could each
		/// build a Factory and its own agent map.
		/// </summary>
		private static Factory singleton = null;
		private Factory() {			
		}
		
		public static Factory getSingleton() {
			// The singleton is created on first use.
			if (singleton == null) {
				singleton = new Factory();
			}
			return singleton;
		}

		/** Destroys a store using the particular agent identified by agentId. */
		public virtual void destroyStore(String agentId, String agentSpecificLocation) {
			getStoreAgent(agentId).destroyStore(agentSpecificLocation);
		}
		
		/** Opens the store using the particular agent identified by agentId. */
		public virtual IRepositoryStore openStore(String agentId, String binaryDir, String agentSpecificConnectionString, int flags) {
			IRepositoryStore irepositoryStore = getStoreAgent(agentId).openStore(
					binaryDir, agentSpecificConnectionString, flags);
			return irepositoryStore;
		}

		public virtual void registerAgent(String agentId, IStoreAgent storeAgent) {
			// Registering an agent under an ID already in use replaces the earlier agent.
			storeAgentMap.put(agentId, storeAgent);
		}
	
		/** Returns the agent identified by agentId. Throws an exception if agent is not registered. */
		private IStoreAgent getStoreAgent(String agentId) {
			IStoreAgent storeAgent = (IStoreAgent)(storeAgentMap.@get(agentId));
			// An unknown agent ID throws a StoreException created with false, so it is not logged;
			// the caller is never handed null.
			if (storeAgent == null) {
		throw new StoreException("Store agent not registered (need to localize)", false);
	}
			return storeAgent;
		}
	}

	void backup(IBackupArchive archive, bool incremental, FileSet backedUpSet);

	void closeStore();

	/**
	* @param destinationCollectionReference If sourceReferences are to become collections, the objectID portion
	* of this reference is used as the parentCollectionObjectID.  If sourceRferences are to become items, the
	* objectID portion of this parameter is used as the itemParentCollectionObjectID.
	* @param collectionPropertiesWhere Determines which collection properties to copy to the new collections.  This
	* parameter is irrelevant if the souce objects are items rather than collections.
	* @returns	The set of storeCollectionReferences of newly copied collections.  This set may be disjoint from
	*			the set of objectReferences passed in (in contrast to the moveToCollection method in which the
	*			returned set of collections usually overlaps the set of source collections, unless they were not
	*			the same collections).  The mapping is not smart enough to keep track of moved collections whose
	*			full name attribute changed by the moving operation.  In this case, the source refs of the returned
	*			mapping will be stale (they won't correspond to the actual name properties of the referenced collections).
	*			If a source collection was already at the location it was moved to, the mapping will include a mapping
	*			from the source to itself, even though no move operation actualled occurred.
	* @exception StoreException Thrown, among other possible causes, if one or more sourceReferences already exist
	*			at the destination or that two or more of the sources have identical full names.
	*/
	StoreMapping copyToCollection(Sequence sourceReferences, StoreCollectionReference
			destinationCollectionReference, StoreWhere copyPropertiesWhere);

	/**
	* @param collectionProperties Can be null.
	*/
	StoreCollectionReference createCollection(StoreCollectionReference parentCollectionReference,
			String name, Sequence collectionProperties);

	/** Set canBeSuperceded==false if you want to guarantee that the item named 'name' doesn't already exist in
	* the collection identified by parentCollectionObjectID.  This guarantee must be obtained by taking an exclusive write lock on 
	* the entire repository structure, which could be very expensive from a performance standpoint.  Therefore, in most scenarios
	* you will want to figure out some way to avoid taking such a lock;  often it's enough to force the caller to not call
	* this method when the collection contains an item with the same name, but rather call createVersion instead, which
	* is effectively canBeSuperceded==true because subsequent versions of the same item become superceded by the new one.
	*/
	StoreItem createItem(StoreCollectionReference parentCollectionReference, String name, int itemType, Sequence itemProperties,
			File blob, com.renvonix.utils.Guid guid, Sequence versionProperties);

	/// <summary>
	/// Same as the overload above, but the caller chooses the first version number instead of
	/// taking the default.
	/// </summary>
	StoreItem createItem(StoreCollectionReference parentReference, String name, int itemType, Sequence itemProperties,
			File blob, com.renvonix.utils.Guid guid, Sequence versionProperties, int versionNumber);

	/** Creates a root collection only if there isn't one with the same name already.  In this case effectively
	* canBeSuperceded==true in that the existing collection is returned.
	*/
	StoreCollectionReference createRootCollection(int collectionType, String name, Sequence collectionProperties);

	/// <summary>
	/// Makes a new version of an existing item, and can also update the item's properties.
	/// </summary>
	StoreVersion createVersion(StoreItemReference itemReference, File blob, Sequence versionProperties,
			Sequence itemProperties);

	/// <summary>
	/// Same as above, with the caller giving the new version's number.
	/// </summary>
	StoreVersion createVersion(StoreItemReference itemReference, File blob, Sequence versionProperties,
			Sequence itemProperties, int newVersionNumber);

	void deleteObjectsProperties(Sequence pairList);

/**
* @param objectReferences Can be a heterogeneous mix of item and collection references.  The objects are
*		deleted from the repository in the order that they appear in the structure.
*/
	void deleteObjects(Sequence objectReferences);

	/** Return true if the specified object is found in the store, false otherwise.
	*/
	bool doesExist(StoreObjectReference objectReference);

/** @param objectReferences any sequence of item and/or collection references
* @return A Row object for each objectReference that really exists in the
* store.  The hashset is keyed by the Row objects and there is no value associated with each key.
*/
	HashMap doObjectsExist(Sequence objectReferences);

/** Removes all child collections and items from the given collection, but does
* not remove the given collection.
*/
	void emptyCollection(StoreCollectionReference storeCollectionReference);

	/** @exception StoreException. May include cause of java.lang.InterruptedException if currenThread is interrupted while
	* waiting on a mutex, because an operation in progress was cancelled.
	* @exception RepositoryException of type MUTEX_TIMEOUT if could not obtain a necessary lock within 5 minutes.
	*/
	void executeTransaction(IStoreTransaction storeTransaction, IBusyBodyItem busyBody);

	/**
	* @param levelsOfSubCollectionsToReturn Can be either unlimited (ALL_LEVELS),
	* or a non-negative number indicating the service depth.  Specifying LEVEL_OF_SUB_COLLECTIONS_0 means that
	* no indirect sub collections of the specified collection will be returned (the returned collection will have a zero-length list of sub collections),
	* regardless of what the includeIndirectSubCollectionsWhere parameter says.
	* @param includeSubCollectionsWhere Specifies which direct child collections of each specified collection
	* should be returned.  If you want all direct sub-collection to be returned, specify StoreWhere.ALL as the value for
	* this parameter.  Regardless of how this parameter is specified, if the zeroth service depth is specified
	* as either ZERO or ALL_LEVELS, this parameter is effectively StoreWhere.NONE.
	*/
	StoreCollection getCollection(StoreCollectionReference collectionReference,
			int levelsOfSubCollectionsToReturn, StoreWhere includeSubCollectionsWhere, StoreWhere includeItemsWhere,
			StoreWhere includeVersionsWhere, StoreWhere includeCollectionPropertiesWhere,
			StoreWhere includeItemPropertiesWhere, StoreWhere includeVersionPropertiesWhere);

	/// <summary>
	/// Takes a sequence of collection references and applies the same depth and filter rules to
	/// each one, as getCollection does.
	/// </summary>
	Sequence getCollections(Sequence collectionReferences, int levelsOfSubCollectionsToReturn,
			StoreWhere includeSubCollectionsWhere, StoreWhere includeItemsWhere,
			StoreWhere includeVersionsWhere, StoreWhere includeCollectionPropertiesWhere,
			StoreWhere includeItemPropertiesWhere, StoreWhere includeVersionPropertiesWhere);

	/**
	* @return Maps the objectIDs in the input sequence of StoreItemReference to completely-filled-in StoreItemReferences.
	* i.e., if storeItemReference x has null for its collectionObjectID, the mapping from x will be to a
	*		StoreItemReference with non-null collectionObjectID.
	* @exception StoreException. If any of the input objectIDs doesn't identify the location of an actual item,
	*		or if the input sequence contains different items that would nevertheless map to the same 
	*		fully-filled-in item reference.
	*/
	StoreMapping getFullFledgedItemReferences(Sequence storeItemReferences);

	/// <summary>
	/// The three StoreWhere arguments filter which versions and which properties come back.
	/// </summary>
	StoreItem getItem(StoreItemReference itemReference, StoreWhere includeVersionsWhere,
			StoreWhere includeItemPropertiesWhere, StoreWhere includeVersionPropertiesWhere);

	/// <summary>
	/// The sequence form of getItem; the same filters apply to every reference.
	/// </summary>
	Sequence getItems(Sequence itemReferences, StoreWhere includeVersionsWhere,
			StoreWhere includeItemPropertiesWhere, StoreWhere includeVersionPropertiesWhere);

	/**
	* @return The active version number of the given item.
	* @exception RepositoryException If the given item has been deleted or otherwise vanished.
	* @exception StoreException If the given item has no versions or no active version.	
	*/
	int getItemActiveVersionNumber(StoreItemReference itemReference);	

	/// <summary>
	/// Returns the object's properties that match where, as a mapping.
	/// </summary>
	StoreMapping getObjectProperties(StoreObjectReference objectReference, StoreWhere where);

	StoreRepositoryReference getRepositoryReference();

	StoreCollectionReference getRepositoryRootCollection(String name, int type);

	/// <summary>
	/// The version's properties are limited by includeVersionPropertiesWhere.
	/// </summary>
	StoreVersion getVersion(StoreVersionReference versionReference, StoreWhere includeVersionPropertiesWhere);

	/// <summary>
	/// The sequence form of getVersion; the same filter applies to every version.
	/// </summary>
	Sequence getVersions(Sequence versionReferences, StoreWhere includeVersionPropertiesWhere);

	bool hasSubCollections(StoreCollectionReference collectionReference);	

	bool hasItems(StoreCollectionReference collectionReference);
	

	/**
	* @param destinationParentCollectionObjectID If sourceRferences are to become collections, this collection is the
	*		new collection's parent.  If sourceRferences are to become items, this collection is the new 
	*		item's parent.  In both cases, the names of the sources become the names of the new items or
	*		collections that are created at this location.
	*/
	StoreMapping moveToCollection(Sequence sourceReferences, StoreCollectionReference
			destinationCollectionReference);

	/// <summary>
	/// Queues the transaction instead of running it at once.
	/// </summary>
	void postDeferredTransaction(IStoreTransaction storeTransaction);
	
	/**
	* @exception StoreException. If a collection with newCollectionName already exists in the parent collection.
	*/
	StoreCollectionReference renameCollection(StoreCollectionReference collectionReference, String newName);

	/// <summary>
	/// The result maps each old reference to its renamed one.
	/// </summary>
	StoreMapping renameCollections(Sequence renameCollectionList);

	/**	Always returns a new item, but it gets versioned by default if there is already an item with the
	* same name and same collectionObjectID.
	* @exception StoreException If an item with newItemName already exists in the same collection.
	*/
	StoreItemReference renameItem(StoreItemReference itemReference, String newName);

	/// <summary>
	/// The result maps each old item reference to its new one.
	/// </summary>
	StoreMapping renameItems(Sequence renameItemList);

/**
* @param updateCriteria Determines for which collections the properties will be set.
*/
	void setCollectionProperties(StoreCollectionReference topCollectionReference, StoreWhere updateCriteria, 
			Sequence properties, int setFlags, IPropertySetTransformer transformer, Object transformerArgument);

/** This method corresponds to the same method in IGLStore although the method signatures can't be the same
* because we don't know anything about the source of the data in IGLStore (client).
*/
	void setItemProperties(StoreCollectionReference topCollectionReference, StoreWhere updateCriteria, 
			Sequence properties, int setFlags, IPropertySetTransformer transformer, Object transformerArgument);

	/// <summary>
	/// Sets properties on a single item or collection.
	/// </summary>
	void setObjectProperties(StoreObjectReference objectReference, Sequence properties);

/** Not currently setting any properties where tableID is not Item or Collection.  We don't need to do that
* right now and I don't know how we would do that *efficiently* in that scenario, although I suppose
* we could do it by looking up each row one at a time, which would probably be way way too slow.
*/
	void setObjectsProperties(Sequence pairList);

	void setRepositoryInfo(String repositoryInfo);
}
}
