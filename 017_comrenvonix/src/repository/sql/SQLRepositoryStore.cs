/*
 * Implements the repository store interface on top of a SQL database adapter, a blob manager for
 * file content and a cache manager built over both. Each public call checks that the store is
 * open, packs its arguments into one of the nested operation objects, runs that object's execute
 * and then reads back what the operation wrote into a one-slot array, list or map the caller
 * supplied. Every nested operation overrides two hooks: setCachePrerequisites declares which
 * collections, items, versions and property sets the cache must have loaded, and updateCache does
 * the actual read or change through the cache manipulator. Backup and close are handled directly
 * by the store, and once closeStore sets the closed flag, most calls throw StoreIsClosedException.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.repository.sql
{
	public class SQLRepositoryStore :SQLStoreComponent, com.renvonix.repository.store.IRepositoryStore
	{
		public const int FLAG_MIGRATION = 1;
		/// <summary>
		/// Adapter for the SQL connection; it is created from the connection string and a read-only
		/// flag, is backed up by backup and is shut down by closeStore.
		/// </summary>
		private readonly DatabaseAdapter database;
		/// <summary>
		/// Central cache that every operation runs against; it is created over the database adapter
		/// and blob manager, so it must be built after both of them.
		/// </summary>
		private readonly CacheManager cache;
		/// <summary>
		/// Manages blob files kept in the blob directory; its blob count sizes the backup progress
		/// range and it is terminated last in closeStore.
		/// </summary>
		private readonly BlobManager blobManager;
		private int transactionCount;
		private string currentMethodName;
		private bool currentWillUpdate;
		/// <summary>
		/// Set only by closeStore and read only by assertOpen; nothing clears it, so a closed
		/// instance stays closed for its whole life.
		/// </summary>
		private bool isClosed;
		
		/// <summary>
		/// Builds the collaborators in dependency order: the blob manager and database adapter
		/// first, then the cache manager that takes both, along with the repository directory, as
		/// constructor arguments.
		/// </summary>
		public SQLRepositoryStore(java.io.File repositoryDir, java.io.File blobDir, System.String connectionString, int flags)
		{
			blobManager = new BlobManager(blobDir);
			// Read-only mode comes from an ordinal, case-sensitive substring search: "Data
			// Source=x;readonly=yes" yields true, while "ReadOnly=Yes" or "readonly = yes" yield
			// false because the exact text is not found.
			bool readOnly = connectionString.IndexOf("readonly=yes", System.StringComparison.Ordinal)==-1 ? false : true;
			this.database = new DatabaseAdapter(connectionString, readOnly);
			cache = new CacheManager(this.database, blobManager, repositoryDir);
		}
		
		/// <summary>
		/// Backs up the database first and the blobs second, reporting progress on the archive, and
		/// tells the cache before and after so it can react to the backup window.
		/// </summary>
		public virtual void backup(com.renvonix.utils.IBackupArchive archive, bool incremental, com.renvonix.utils.FileSet backedUpSet)
		{
			// The cache is told before any progress tracking starts; the matching
			// noteBackupHasCompleted call sits in the finally block so the two calls always come
			// in pairs once this line has run.
			cache.noteBackupAboutToStart();
			int blobCount = blobManager.getBlobCount();
			// The progress range is one step per blob plus two extra steps for the database phase;
			// with 5 blobs the range is 7, of which the two consume calls around the database
			// backup account for 2.
			com.renvonix.utils.BusyBodyManager.start(archive, blobCount + 2);
			try
			{
				// One step is consumed before the database backup and one after it, so the
				// database phase moves progress by exactly the two extra units reserved above.
				com.renvonix.utils.BusyBodyManager.consume(archive);
				this.database.backup(archive, backedUpSet);
				com.renvonix.utils.BusyBodyManager.consume(archive);
				// Cancellation is checked only between the database and blob phases; returning
				// here still runs the finally block, so progress is stopped and the cache is
				// notified even on a cancelled backup.
				if (com.renvonix.utils.BusyBodyManager.getCanceled(archive))
				{
					return;
				}
				// The incremental flag is passed only to the blob phase; the database backup above
				// always receives the same arguments whatever incremental is.
				blobManager.backup(archive, incremental, backedUpSet);
			}
			finally
			{
				// Runs on normal completion, on cancellation and on any exception thrown by the
				// database or blob backup, keeping the progress tracker and cache state
				// consistent.
				com.renvonix.utils.BusyBodyManager.stop(archive);
				cache.noteBackupHasCompleted();
			}
		}
		
		/// <summary>
		/// Shuts down cache, database and blobs in that order and only then marks the store closed;
		/// if one of the terminate calls throws, the later ones are skipped and isClosed stays
		/// false.
		/// </summary>
		public virtual void closeStore()
		{
			cache.terminate();
			this.database.terminate();
			blobManager.terminate();
			this.isClosed = true;
		}
		
		/// <summary>
		/// Copies the source objects into the destination collection and returns a mapping built
		/// from the map that the operation fills while copying.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping copyToCollection(Sequence sourceReferences, com.renvonix.repository.store.StoreCollectionReference destinationCollectionReference, com.renvonix.repository.store.StoreWhere copyPropertiesWhere)
		{
			this.assertOpen();
			// The destination is wrapped in a one-element array so that it can be registered as a
			// target list for the cache in the same form as the sources.
			ObjectArray aObjectArray = new ObjectArray(new object[]{destinationCollectionReference});
			// Handed to the operation and filled by cache.copyObject during updateCache; it is
			// wrapped into the returned StoreMapping only after execute has returned.
			HashMap aHashMap = new HashMap();
			SQLRepositoryStore.CopyToCollectionOperation operation = new SQLRepositoryStore.CopyToCollectionOperation(this, this.cache, "copyToCollection", true, null, sourceReferences, copyPropertiesWhere, aObjectArray, destinationCollectionReference, aHashMap);
			operation.execute();
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		/// <summary>
		/// Builds the child collection reference locally, creates it through the operation and
		/// returns the locally built reference rather than anything read back from the cache.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreCollectionReference createCollection(com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, System.String name, Sequence collectionProperties)
		{
			this.assertOpen();
			// The new path is the parent path, a slash and the name; a parent path of "Root/A"
			// with name "B" gives "Root/A/B", and an empty name would give "Root/A/".
			System.String collectionPath = new java.lang.StringBuffer().append(parentCollectionReference.getCollectionPath()).append("/").append(name).ToString();
			// The child inherits the parent's collection type, so a collection created under a
			// parent is always of the same type as that parent.
			com.renvonix.repository.store.StoreCollectionReference aStoreCollectionReference = new com.renvonix.repository.store.StoreCollectionReference(parentCollectionReference.getCollectionType(), collectionPath);
			SQLRepositoryStore.CreateCollectionOperation operation = new SQLRepositoryStore.CreateCollectionOperation(this, this.cache, "createCollection", true, null, aStoreCollectionReference, collectionProperties);
			operation.execute();
			return aStoreCollectionReference;
		}
		
		/// <summary>
		/// Creates an item with its first version in one operation; the version number is left to
		/// the cache, whereas the overload below passes an explicit one.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItem createItem(com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, System.String name, int itemType, Sequence itemProperties, java.io.File blob, com.renvonix.utils.Guid guid, Sequence versionProperties)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{parentCollectionReference});
			// One-slot array that the operation writes the created item into during updateCache;
			// it is read after execute returns.
			com.renvonix.repository.store.StoreItem[] results = new com.renvonix.repository.store.StoreItem[1];
			SQLRepositoryStore.CreateItemOperation operation = new SQLRepositoryStore.CreateItemOperation(this, this.cache, "createItem", true, null, aObjectArray, guid, parentCollectionReference, name, itemType, itemProperties, blob, versionProperties, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Same as the other createItem overload except that the caller fixes the first version's
		/// number, which is forwarded to cache.createVersion instead of -1.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItem createItem(com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, System.String name, int itemType, Sequence itemProperties, java.io.File blob, com.renvonix.utils.Guid guid, Sequence versionProperties, int versionNumber)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{parentCollectionReference});
			com.renvonix.repository.store.StoreItem[] results = new com.renvonix.repository.store.StoreItem[1];
			SQLRepositoryStore.CreateNumberedItemOperation operation = new SQLRepositoryStore.CreateNumberedItemOperation(this, this.cache, "createItem", true, null, aObjectArray, guid, parentCollectionReference, name, itemType, itemProperties, versionNumber, blob, versionProperties, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Creates a top-level collection whose reference is just the type and name, with no parent
		/// path joined in as createCollection does.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreCollectionReference createRootCollection(int collectionType, System.String name, Sequence collectionProperties)
		{
			this.assertOpen();
			com.renvonix.repository.store.StoreCollectionReference aStoreCollectionReference = new com.renvonix.repository.store.StoreCollectionReference(collectionType, name);
			SQLRepositoryStore.CreateRootCollectionOperation operation = new SQLRepositoryStore.CreateRootCollectionOperation(this, this.cache, "createRootCollection", true, null, aStoreCollectionReference, collectionProperties);
			operation.execute();
			return aStoreCollectionReference;
		}
		
		/// <summary>
		/// Adds a new version to an existing item and also applies item properties, returning the
		/// created version object taken from the cache.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreVersion createVersion(com.renvonix.repository.store.StoreItemReference itemReference, java.io.File blob, Sequence versionProperties, Sequence itemProperties)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{itemReference});
			com.renvonix.repository.store.StoreVersion[] results = new com.renvonix.repository.store.StoreVersion[1];
			SQLRepositoryStore.CreateVersionOperation operation = new SQLRepositoryStore.CreateVersionOperation(this, this.cache, "createVersion", true, null, aObjectArray, itemReference, blob, versionProperties, itemProperties, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Numbered variant of createVersion; the caller's number is passed to cache.createVersion
		/// where the other overload passes -1.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreVersion createVersion(com.renvonix.repository.store.StoreItemReference itemReference, java.io.File blob, Sequence versionProperties, Sequence itemProperties, int newVersionNumber)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{itemReference});
			com.renvonix.repository.store.StoreVersion[] results = new com.renvonix.repository.store.StoreVersion[1];
			SQLRepositoryStore.CreateNumberedVersionOperation operation = new SQLRepositoryStore.CreateNumberedVersionOperation(this, this.cache, "createVersion", true, null, aObjectArray, itemReference, newVersionNumber, blob, versionProperties, itemProperties, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// pairList holds Pair entries whose first element is a store object reference and whose
		/// second is a Sequence of property names to delete from that object.
		/// </summary>
		public virtual void deleteObjectsProperties(Sequence pairList)
		{
			this.assertOpen();
			SQLRepositoryStore.DeleteObjectsPropertiesOperation operation = new SQLRepositoryStore.DeleteObjectsPropertiesOperation(this, this.cache, "deleteObjectsProperties", true, null, pairList);
			operation.execute();
		}
		
		/// <summary>
		/// Deletes each referenced object; the operation loads every target at unlimited depth with
		/// all parts included before deleting.
		/// </summary>
		public virtual void deleteObjects(Sequence objectReferences)
		{
			this.assertOpen();
			SQLRepositoryStore.DeleteObjectsOperation operation = new SQLRepositoryStore.DeleteObjectsOperation(this, this.cache, "deleteObjects", true, null, objectReferences);
			operation.execute();
		}
		
		/// <summary>
		/// Reports existence of a single object; unlike the other calls it does not call
		/// assertOpen, and any exception, including one from a closed store or a failed load,
		/// becomes a false result.
		/// </summary>
		public virtual bool doesExist(com.renvonix.repository.store.StoreObjectReference objectReference)
		{
			try
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{objectReference});
				Sequence[] results = new Sequence[1];
				// The last needTargets argument of this operation is true, and the result list is
				// then tested for null entries, which is how a missing object is told apart from a
				// present one.
				SQLRepositoryStore.DoesExistOperation operation = new SQLRepositoryStore.DoesExistOperation(this, this.cache, "doesExist", false, null, aObjectArray, results);
				operation.execute();
				// Index 0 matches the single reference in the target array; a null entry there
				// means the object was not found.
				return results[0].at(0) != null;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		
		/// <summary>
		/// Answers existence for many references at once, returning a map from each reference to a
		/// Boolean.
		/// </summary>
		public virtual HashMap doObjectsExist(Sequence objectReferences)
		{
			this.assertOpen();
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.DoObjectsExistOperation operation = new SQLRepositoryStore.DoObjectsExistOperation(this, this.cache, "doObjectsExist", false, null, objectReferences, results);
			operation.execute();
			HashMap aHashMap = new HashMap();
			// The result list is read index by index in the same order as the input references, so
			// position i of the results belongs to reference i; a reference listed twice ends up
			// as one map key.
			for (int i = 0; i < objectReferences.size(); i++)
			{
				bool exists = results[0].at(i) != null;
				aHashMap.put(objectReferences.at(i), new java.lang.Boolean(exists));
			}
			return aHashMap;
		}
		
		/// <summary>
		/// Removes the contents of a collection, its subcollections and items, while the collection
		/// itself remains.
		/// </summary>
		public virtual void emptyCollection(com.renvonix.repository.store.StoreCollectionReference storeCollectionReference)
		{
			this.assertOpen();
			SQLRepositoryStore.EmptyCollectionOperation operation = new SQLRepositoryStore.EmptyCollectionOperation(this, this.cache, "emptyCollection", true, null, storeCollectionReference);
			operation.execute();
		}
		
		/// <summary>
		/// Runs a caller-supplied transaction against this store inside a single operation; this is
		/// the only public call here that forwards a busy-body progress item instead of null.
		/// </summary>
		public virtual void executeTransaction(com.renvonix.repository.store.IStoreTransaction storeTransaction, com.renvonix.utils.IBusyBodyItem busyBody)
		{
			this.assertOpen();
			SQLRepositoryStore.ExecuteTransactionOperation operation = new SQLRepositoryStore.ExecuteTransactionOperation(this, this.cache, "executeTransaction", true, busyBody, storeTransaction);
			operation.execute();
		}
		
		/// <summary>
		/// Answers whether the collection has items by loading the collection with its items and
		/// asking the cache.
		/// </summary>
		public virtual bool hasItems(com.renvonix.repository.store.StoreCollectionReference collectionReference)
		{
			this.assertOpen();
			bool[] results = new bool[1];
			SQLRepositoryStore.HasItemsOperation operation = new SQLRepositoryStore.HasItemsOperation(this, this.cache, "hasItems", false, null, collectionReference, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Answers whether the collection has subcollections; the operation only asks the cache to
		/// load collections, not this collection as a target.
		/// </summary>
		public virtual bool hasSubCollections(com.renvonix.repository.store.StoreCollectionReference collectionReference)
		{
			this.assertOpen();
			bool[] results = new bool[1];
			SQLRepositoryStore.HasSubCollectionsOperation operation = new SQLRepositoryStore.HasSubCollectionsOperation(this, this.cache, "hasSubCollections", false, null, results, collectionReference);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Loads one collection with the requested depth and filters; each StoreWhere argument
		/// controls one part of the loaded tree, in the same order needTargets receives them.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreCollection getCollection(com.renvonix.repository.store.StoreCollectionReference collectionReference, int levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{collectionReference});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetCollectionOperation operation = new SQLRepositoryStore.GetCollectionOperation(this, this.cache, "getCollection", false, null, aObjectArray, levelsOfSubCollectionsToReturn, includeSubCollectionsWhere, includeItemsWhere, includeVersionsWhere, includeCollectionPropertiesWhere, includeItemPropertiesWhere, includeVersionPropertiesWhere, results);
			operation.execute();
			// The result list has one entry for the single target; the cast assumes that entry is
			// a StoreCollection.
			return (com.renvonix.repository.store.StoreCollection)results[0].at(0);
		}
		
		/// <summary>
		/// Batch form of getCollection; the returned Sequence is the cache's list of loaded target
		/// objects, in the order the cache returns them.
		/// </summary>
		public virtual Sequence getCollections(Sequence collectionReferences, int levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetCollectionsOperation operation = new SQLRepositoryStore.GetCollectionsOperation(this, this.cache, "getCollections", false, null, collectionReferences, levelsOfSubCollectionsToReturn, includeSubCollectionsWhere, includeItemsWhere, includeVersionsWhere, includeCollectionPropertiesWhere, includeItemPropertiesWhere, includeVersionPropertiesWhere, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Maps each supplied item reference to the item reference taken from the loaded StoreItem,
		/// so the caller receives references as the cache holds them.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping getFullFledgedItemReferences(Sequence storeItemReferences)
		{
			this.assertOpen();
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetFullFledgedItemReferencesOperation operation = new SQLRepositoryStore.GetFullFledgedItemReferencesOperation(this, this.cache, "getFullFledgedItemReferences", false, null, storeItemReferences, results);
			operation.execute();
			HashMap aHashMap = new HashMap();
			for (int i = 0; i < storeItemReferences.size(); i++)
			{
				com.renvonix.repository.store.StoreItemReference key = (com.renvonix.repository.store.StoreItemReference)storeItemReferences.at(i);
				System.Object foundObject = results[0].at(i);
				// Only results that are StoreItem instances enter the map; a reference whose
				// lookup came back null or as another object type is simply absent from the
				// returned mapping.
				if (foundObject is com.renvonix.repository.store.StoreItem)
				{
					com.renvonix.repository.store.StoreItem aStoreItem = (com.renvonix.repository.store.StoreItem)foundObject;
					aHashMap.put(key, aStoreItem.getItemReference());
				}
			}
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		/// <summary>
		/// Loads one item with versions and properties filtered as requested; subcollections, items
		/// and collection properties are not asked for.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreItem getItem(com.renvonix.repository.store.StoreItemReference itemReference, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{itemReference});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetItemOperation operation = new SQLRepositoryStore.GetItemOperation(this, this.cache, "getItem", false, null, aObjectArray, includeVersionsWhere, includeItemPropertiesWhere, includeVersionPropertiesWhere, results);
			operation.execute();
			return (com.renvonix.repository.store.StoreItem)results[0].at(0);
		}
		
		/// <summary>
		/// Batch form of getItem with the same filters applied to every reference.
		/// </summary>
		public virtual Sequence getItems(Sequence itemReferences, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetItemsOperation operation = new SQLRepositoryStore.GetItemsOperation(this, this.cache, "getItems", false, null, itemReferences, includeVersionsWhere, includeItemPropertiesWhere, includeVersionPropertiesWhere, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Loads the item with every include filter set to NONE and returns its active version
		/// number, so only the item itself is needed.
		/// </summary>
		public virtual int getItemActiveVersionNumber(com.renvonix.repository.store.StoreItemReference itemReference)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{itemReference});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetItemActiveVersionNumberOperation operation = new SQLRepositoryStore.GetItemActiveVersionNumberOperation(this, this.cache, "getItemActiveVersionNumber", false, null, aObjectArray, results);
			operation.execute();
			com.renvonix.repository.store.StoreItem aStoreItem = (com.renvonix.repository.store.StoreItem)results[0].at(0);
			// The cast to StoreItem and the call on it assume the item was found; no null check is
			// made on the result.
			return aStoreItem.getActiveVersionNumber();
		}
		
		/// <summary>
		/// Returns the object's properties keyed by property name, after loading the object with
		/// the given filter applied to collection, item and version properties alike.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping getObjectProperties(com.renvonix.repository.store.StoreObjectReference objectReference, com.renvonix.repository.store.StoreWhere where)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{objectReference});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetObjectPropertiesOperation operation = new SQLRepositoryStore.GetObjectPropertiesOperation(this, this.cache, "getObjectProperties", false, null, aObjectArray, where, results);
			operation.execute();
			com.renvonix.repository.store.StoreObject aStoreObject = (com.renvonix.repository.store.StoreObject)results[0].at(0);
			Sequence properties = aStoreObject.getProperties();
			HashMap aHashMap = new HashMap();
			// Properties are put into the map by name, so if two properties shared a name the
			// later one in the sequence would replace the earlier one.
			for (int i = 0; i < properties.size(); i++)
			{
				com.renvonix.repository.store.StoreProperty aStoreProperty = (com.renvonix.repository.store.StoreProperty)properties.at(i);
				System.String name = aStoreProperty.getName();
				aHashMap.put(name, aStoreProperty);
			}
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		/// <summary>
		/// Returns the repository reference held by the cache directly, without creating an
		/// operation.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreRepositoryReference getRepositoryReference()
		{
			this.assertOpen();
			return this.cache.getRepositoryReference();
		}
		
		/// <summary>
		/// Looks up a root collection by name and type and returns the reference held in the loaded
		/// collection object.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreCollectionReference getRepositoryRootCollection(System.String name, int type)
		{
			this.assertOpen();
			// The method takes name then type, but the reference constructor takes type then name,
			// so the arguments are swapped here on purpose to match it.
			ObjectArray aObjectArray = new ObjectArray(new object[]{new com.renvonix.repository.store.StoreCollectionReference(type, name)});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetRepositoryRootCollectionOperation operation = new SQLRepositoryStore.GetRepositoryRootCollectionOperation(this, this.cache, "getRepositoryRootCollection", false, null, aObjectArray, results);
			operation.execute();
			com.renvonix.repository.store.StoreCollection result = (com.renvonix.repository.store.StoreCollection)results[0].at(0);
			// Returns the reference from the loaded collection, not the one built above, so the
			// caller gets the cache's own form of it.
			return result.getCollectionReference();
		}
		
		/// <summary>
		/// Loads a single version with its properties filtered by the given StoreWhere; the other
		/// include filters are all NONE.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreVersion getVersion(com.renvonix.repository.store.StoreVersionReference versionReference, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{versionReference});
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetVersionOperation operation = new SQLRepositoryStore.GetVersionOperation(this, this.cache, "getVersion", false, null, aObjectArray, includeVersionPropertiesWhere, results);
			operation.execute();
			return (com.renvonix.repository.store.StoreVersion)results[0].at(0);
		}
		
		/// <summary>
		/// Batch form of getVersion using one property filter for all versions.
		/// </summary>
		public virtual Sequence getVersions(Sequence versionReferences, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere)
		{
			this.assertOpen();
			Sequence[] results = new Sequence[1];
			SQLRepositoryStore.GetVersionsOperation operation = new SQLRepositoryStore.GetVersionsOperation(this, this.cache, "getVersions", false, null, versionReferences, includeVersionPropertiesWhere, results);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Moves each source object into the destination collection and returns a map from each
		/// source reference to its reference after the move.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping moveToCollection(Sequence sourceReferences, com.renvonix.repository.store.StoreCollectionReference destinationCollectionReference)
		{
			this.assertOpen();
			ObjectArray aObjectArray = new ObjectArray(new object[]{destinationCollectionReference});
			// Filled by the operation in source order, one entry per moved object, which the loop
			// below relies on to pair entries by index.
			Array aArray = new Array();
			SQLRepositoryStore.MoveToCollectionOperation operation = new SQLRepositoryStore.MoveToCollectionOperation(this, this.cache, "moveToCollection", true, null, sourceReferences, aObjectArray, destinationCollectionReference, aArray);
			operation.execute();
			HashMap aHashMap = new HashMap();
			// Pairs source i with moved entry i; this holds because updateCache appends exactly
			// one moved reference per source, in the same order.
			for (int i = 0; i < sourceReferences.size(); i++)
			{
				aHashMap.put(sourceReferences.at(i), aArray.at(i));
			}
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		/// <summary>
		/// Builds a transaction operation but hands it to the cache instead of executing it here,
		/// so when and how it runs is up to the cache; this method does not call assertOpen.
		/// </summary>
		public virtual void postDeferredTransaction(com.renvonix.repository.store.IStoreTransaction storeTransaction)
		{
			StoreOperation aStoreOperation = new SQLRepositoryStore.PostDeferredTransactionOperation(this, this.cache, "postDeferredTransaction", true, null, storeTransaction);
			this.cache.postDeferredTransaction(aStoreOperation);
		}
		
		public virtual com.renvonix.repository.store.StoreCollectionReference renameCollection(com.renvonix.repository.store.StoreCollectionReference collectionReference, System.String newName)
		{
			this.assertOpen();
			com.renvonix.repository.store.StoreCollectionReference[] results = new com.renvonix.repository.store.StoreCollectionReference[1];
			// Argument order for this operation is results before collectionReference, unlike most
			// constructors here, so it must be kept in step with the constructor signature.
			SQLRepositoryStore.RenameCollectionOperation operation = new SQLRepositoryStore.RenameCollectionOperation(this, this.cache, "renameCollection", true, null, results, collectionReference, newName);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Batch rename: each list entry is a Pair of a collection reference and its new name, and
		/// the result maps each old reference to its renamed reference.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping renameCollections(Sequence renameCollectionList)
		{
			this.assertOpen();
			int count = renameCollectionList.size();
			com.renvonix.repository.store.StoreCollectionReference[] collectionReferences = new com.renvonix.repository.store.StoreCollectionReference[count];
			System.String[] newNames = new System.String[count];
			// Unpacks the pairs into two parallel arrays; an entry whose first element is not a
			// collection reference or whose second is not a string fails with a cast exception
			// before anything is renamed.
			for (int i = 0; i < count; i++)
			{
				Pair pair = (Pair)renameCollectionList.at(i);
				collectionReferences[i] = (com.renvonix.repository.store.StoreCollectionReference)pair.first;
				newNames[i] = ((System.String)pair.second);
			}
			com.renvonix.repository.store.StoreCollectionReference[] renamed = new com.renvonix.repository.store.StoreCollectionReference[count];
			// For an empty list count is 0, the operation still runs and the returned mapping is
			// empty.
			SQLRepositoryStore.RenameCollectionsOperation operation = new SQLRepositoryStore.RenameCollectionsOperation(this, this.cache, "renameCollections", true, null, count, renamed, collectionReferences, newNames);
			operation.execute();
			HashMap aHashMap = new HashMap();
			// renamed[j] was written by the operation for collectionReferences[j], so the map
			// pairs each old reference with its own result.
			for (int j = 0; j < count; j++)
			{
				aHashMap.put(collectionReferences[j], renamed[j]);
			}
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		public virtual com.renvonix.repository.store.StoreItemReference renameItem(com.renvonix.repository.store.StoreItemReference itemReference, System.String newName)
		{
			this.assertOpen();
			com.renvonix.repository.store.StoreItemReference[] results = new com.renvonix.repository.store.StoreItemReference[1];
			SQLRepositoryStore.RenameItemOperation operation = new SQLRepositoryStore.RenameItemOperation(this, this.cache, "renameItem", true, null, itemReference, results, newName);
			operation.execute();
			return results[0];
		}
		
		/// <summary>
		/// Batch rename for items, built the same way as renameCollections with parallel arrays of
		/// references and names.
		/// </summary>
		public virtual com.renvonix.repository.store.StoreMapping renameItems(Sequence renameItemList)
		{
			this.assertOpen();
			int count = renameItemList.size();
			com.renvonix.repository.store.StoreItemReference[] itemReferences = new com.renvonix.repository.store.StoreItemReference[count];
			System.String[] newNames = new System.String[count];
			for (int i = 0; i < count; i++)
			{
				Pair pair = (Pair)renameItemList.at(i);
				itemReferences[i] = (com.renvonix.repository.store.StoreItemReference)pair.first;
				newNames[i] = ((System.String)pair.second);
			}
			com.renvonix.repository.store.StoreItemReference[] renamed = new com.renvonix.repository.store.StoreItemReference[count];
			// For this operation the reference array comes before count, unlike the collection
			// rename, matching the RenameItemsOperation constructor.
			SQLRepositoryStore.RenameItemsOperation operation = new SQLRepositoryStore.RenameItemsOperation(this, this.cache, "renameItems", true, null, itemReferences, count, renamed, newNames);
			operation.execute();
			HashMap aHashMap = new HashMap();
			for (int j = 0; j < count; j++)
			{
				aHashMap.put(itemReferences[j], renamed[j]);
			}
			return new com.renvonix.repository.store.StoreMapping(aHashMap);
		}
		
		/// <summary>
		/// Sets collection properties under the top collection using the given criteria, flags and
		/// optional transformer; bit 1 of setFlags makes the operation load subcollections to
		/// unlimited depth.
		/// </summary>
		public virtual void setCollectionProperties(com.renvonix.repository.store.StoreCollectionReference topCollectionReference, com.renvonix.repository.store.StoreWhere updateCriteria, Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, System.Object transformerArgument)
		{
			this.assertOpen();
			SQLRepositoryStore.SetCollectionPropertiesOperation operation = new SQLRepositoryStore.SetCollectionPropertiesOperation(this, this.cache, "setCollectionProperties", true, null, topCollectionReference, setFlags, updateCriteria, properties, transformer, transformerArgument);
			operation.execute();
		}
		
		/// <summary>
		/// Sets item properties under the top collection; bit 1 of setFlags controls recursion in
		/// the same way as for collection properties.
		/// </summary>
		public virtual void setItemProperties(com.renvonix.repository.store.StoreCollectionReference topCollectionReference, com.renvonix.repository.store.StoreWhere updateCriteria, Sequence properties, int setFlags, com.renvonix.repository.store.IPropertySetTransformer transformer, System.Object transformerArgument)
		{
			this.assertOpen();
			SQLRepositoryStore.SetItemPropertiesOperation operation = new SQLRepositoryStore.SetItemPropertiesOperation(this, this.cache, "setItemProperties", true, null, topCollectionReference, setFlags, updateCriteria, properties, transformer, transformerArgument);
			operation.execute();
		}
		
		/// <summary>
		/// Sets properties on one object, identified by its reference.
		/// </summary>
		public virtual void setObjectProperties(com.renvonix.repository.store.StoreObjectReference objectReference, Sequence properties)
		{
			this.assertOpen();
			SQLRepositoryStore.SetObjectPropertiesOperation operation = new SQLRepositoryStore.SetObjectPropertiesOperation(this, this.cache, "setObjectProperties", true, null, objectReference, properties);
			operation.execute();
		}
		
		/// <summary>
		/// pairList holds Pair entries of an object reference and a Sequence of properties to set
		/// on that object.
		/// </summary>
		public virtual void setObjectsProperties(Sequence pairList)
		{
			this.assertOpen();
			SQLRepositoryStore.SetObjectsPropertiesOperation operation = new SQLRepositoryStore.SetObjectsPropertiesOperation(this, this.cache, "setObjectsProperties", true, null, pairList);
			operation.execute();
		}
		
		/// <summary>
		/// The repository info string is parsed into a Guid by the operation and stored as the
		/// repository reference.
		/// </summary>
		public virtual void setRepositoryInfo(System.String repositoryInfo)
		{
			this.assertOpen();
			SQLRepositoryStore.SetRepositoryInfoOperation operation = new SQLRepositoryStore.SetRepositoryInfoOperation(this, this.cache, "setRepositoryInfo", true, null, repositoryInfo);
			operation.execute();
		}
		
		/// <summary>
		/// Guard used at the start of most public calls; it throws StoreIsClosedException once
		/// closeStore has set the closed flag.
		/// </summary>
		private void assertOpen()
		{
			if (this.isClosed)
			{
				throw new com.renvonix.repository.store.StoreIsClosedException();
			}
		}
		
		/// <summary>
		/// Each nested operation keeps its inputs in readonly fields, passes the cache, method
		/// name, willUpdate flag and busy-body to the StoreOperation base, and returns results
		/// through the arrays or maps it was given.
		/// </summary>
		public class CopyToCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere copyPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference destination;
			
			public readonly ObjectArray destinationTargets;
			
			/// <summary>
			/// Filled by cache.copyObject with the correspondence between source and copied
			/// objects; the enclosing method wraps it in a StoreMapping.
			/// </summary>
			public readonly HashMap mapping;
			
			public readonly Sequence sources;
			
			/// <summary>
			/// Loads all collections, the full tree under each source, and the destination
			/// collection itself, which is the shape copyObject needs.
			/// </summary>
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needCollections();
				// Sources are loaded at int.MaxValue depth with subcollections, items and versions
				// all included, while all three property kinds follow copyPropertiesWhere, so only
				// the chosen properties are available to copy.
				cache.needTargets(this.sources, 2147483647, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, this.copyPropertiesWhere, this.copyPropertiesWhere, this.copyPropertiesWhere, false);
				// The destination is loaded at depth 0 with its subcollections and items but
				// without versions or properties.
				cache.needTargets(this.destinationTargets, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				// Target list 0 is read as the loaded source objects, matching the first
				// needTargets call that registered the sources.
				Sequence targetObjects = cache.getTargetObjects(0);
				for (int i = 0; i < targetObjects.size(); i++)
				{
					com.renvonix.repository.store.StoreObject aStoreObject = (com.renvonix.repository.store.StoreObject)targetObjects.at(i);
					// Each loaded source object is copied under the destination, and the shared
					// mapping collects what each copy corresponds to.
					cache.copyObject(aStoreObject, this.destination, this.mapping);
				}
			}
			
			public CopyToCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence sources, com.renvonix.repository.store.StoreWhere copyPropertiesWhere, ObjectArray destinationTargets, com.renvonix.repository.store.StoreCollectionReference destination, HashMap mapping):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.sources = sources;
				this.copyPropertiesWhere = copyPropertiesWhere;
				this.destinationTargets = destinationTargets;
				this.destination = destination;
				this.mapping = mapping;
			}
		}
		
		/// <summary>
		/// Creates a non-root collection; only the collection list is required beforehand, since no
		/// existing object is loaded as a target.
		/// </summary>
		public class CreateCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence collectionProperties;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needCollections();
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				cache.createCollection(this.collectionReference);
				// Properties are optional here: a null collectionProperties skips the property
				// step and leaves the new collection without any.
				if (this.collectionProperties != null)
				{
					cache.setObjectProperties(this.collectionReference, this.collectionProperties);
				}
			}
			
			public CreateCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreCollectionReference collectionReference, Sequence collectionProperties):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.collectionReference = collectionReference;
				this.collectionProperties = collectionProperties;
			}
		}
		
		/// <summary>
		/// Creates an item and its first version, sets properties on both and returns the loaded
		/// item object.
		/// </summary>
		public class CreateItemOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly java.io.File blob;
			
			public readonly com.renvonix.utils.Guid itemGuid;
			
			public readonly Sequence itemProperties;
			
			public readonly int itemType;
			
			public readonly com.renvonix.repository.store.StoreItem[] results;
			
			public readonly System.String name;
			
			public readonly ObjectArray parentTargets;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference parentCollectionReference;
			
			public readonly Sequence versionProperties;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The parent is loaded at depth 0 with its items included, the only part needed to
				// add a new item under it.
				cache.needTargets(this.parentTargets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				// A null guid gets a fresh one from the OS adapter; the cast to object makes the
				// null test a plain reference comparison, bypassing any overloaded equality on
				// Guid.
				com.renvonix.utils.Guid guid = ((object) this.itemGuid == null) ? com.renvonix.os.OSAdapter.getSingleton().createNewGuid() : this.itemGuid;
				com.renvonix.repository.store.StoreItemReference aStoreItemReference = cache.createItem(this.parentCollectionReference, this.name, this.itemType, guid);
				// Unlike the collection operations, item and version properties are passed to the
				// cache without a null check.
				cache.setObjectProperties(aStoreItemReference, this.itemProperties);
				// Passes -1 as the version number, where CreateNumberedItemOperation passes the
				// caller's number; the blob becomes the first version's content.
				com.renvonix.repository.store.StoreVersionReference aStoreVersionReference = cache.createVersion(aStoreItemReference, -1, this.blob);
				cache.setObjectProperties(aStoreVersionReference, this.versionProperties);
				// The stored result is read back from the cache by reference after all properties
				// are set, so it reflects the item with its first version.
				this.results[0] = cache.getItemObject(aStoreItemReference);
			}
			
			public CreateItemOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray parentTargets, com.renvonix.utils.Guid itemGuid, com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, System.String name, int itemType, Sequence itemProperties, java.io.File blob, Sequence versionProperties, com.renvonix.repository.store.StoreItem[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.parentTargets = parentTargets;
				this.itemGuid = itemGuid;
				this.parentCollectionReference = parentCollectionReference;
				this.name = name;
				this.itemType = itemType;
				this.itemProperties = itemProperties;
				this.blob = blob;
				this.versionProperties = versionProperties;
				this.results = results;
			}
		}

		/// <summary>
		/// Same steps as CreateItemOperation except that versionNumber is forwarded to
		/// cache.createVersion.
		/// </summary>
		public class CreateNumberedItemOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly java.io.File blob;
			
			public readonly com.renvonix.utils.Guid itemGuid;
			
			public readonly Sequence itemProperties;
			
			public readonly int itemType;
			
			public readonly com.renvonix.repository.store.StoreItem[] results;
			
			public readonly System.String name;
			
			public readonly ObjectArray parentTargets;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference parentCollectionReference;
			
			public readonly int versionNumber;
			
			public readonly Sequence versionProperties;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.parentTargets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				com.renvonix.utils.Guid guid = ((object) this.itemGuid == null) ? com.renvonix.os.OSAdapter.getSingleton().createNewGuid() : this.itemGuid;
				com.renvonix.repository.store.StoreItemReference aStoreItemReference = cache.createItem(this.parentCollectionReference, this.name, this.itemType, guid);
				cache.setObjectProperties(aStoreItemReference, this.itemProperties);
				// The caller's version number is used for the first version instead of the -1
				// passed by the unnumbered variant.
				com.renvonix.repository.store.StoreVersionReference aStoreVersionReference = cache.createVersion(aStoreItemReference, this.versionNumber, this.blob);
				cache.setObjectProperties(aStoreVersionReference, this.versionProperties);
				this.results[0] = cache.getItemObject(aStoreItemReference);
			}
			
			public CreateNumberedItemOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray parentTargets, com.renvonix.utils.Guid itemGuid, com.renvonix.repository.store.StoreCollectionReference parentCollectionReference, System.String name, int itemType, Sequence itemProperties, int versionNumber, java.io.File blob, Sequence versionProperties, com.renvonix.repository.store.StoreItem[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.parentTargets = parentTargets;
				this.itemGuid = itemGuid;
				this.parentCollectionReference = parentCollectionReference;
				this.name = name;
				this.itemType = itemType;
				this.itemProperties = itemProperties;
				this.versionNumber = versionNumber;
				this.blob = blob;
				this.versionProperties = versionProperties;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Creates a top-level collection; apart from the reference shape built by the caller, it
		/// follows the same steps as CreateCollectionOperation.
		/// </summary>
		public class CreateRootCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence collectionProperties;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needCollections();
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				cache.createCollection(this.collectionReference);
				if (this.collectionProperties != null)
				{
					cache.setObjectProperties(this.collectionReference, this.collectionProperties);
				}
			}
			
			public CreateRootCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreCollectionReference collectionReference, Sequence collectionProperties):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.collectionReference = collectionReference;
				this.collectionProperties = collectionProperties;
			}
		}
		
		/// <summary>
		/// Adds a version to an item, sets version and item properties and returns the created
		/// version object.
		/// </summary>
		public class CreateVersionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly java.io.File blob;
			
			public readonly Sequence itemProperties;
			
			public readonly com.renvonix.repository.store.StoreItemReference itemReference;
			
			public readonly ObjectArray itemTargets;
			
			public readonly Sequence versionProperties;
			
			public readonly com.renvonix.repository.store.StoreVersion[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The item is loaded at depth 0 with its versions and item properties, which the
				// new version and the item property update rely on.
				cache.needTargets(this.itemTargets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				// -1 is passed as the version number here, as in CreateItemOperation; the numbered
				// variant passes an explicit value.
				com.renvonix.repository.store.StoreVersionReference aStoreVersionReference = cache.createVersion(this.itemReference, -1, this.blob);
				cache.setObjectProperties(aStoreVersionReference, this.versionProperties);
				// Item properties are set on the item reference taken from the new version
				// reference, not on the reference passed in, so the update lands on the item as
				// the cache now names it.
				com.renvonix.repository.store.StoreItemReference newItemReference = aStoreVersionReference.getItemReference();
				cache.setObjectProperties(newItemReference, this.itemProperties);
				// The result is the version object read back from the cache after both property
				// updates.
				this.results[0] = cache.getVersionObject(aStoreVersionReference);
			}
			
			public CreateVersionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray itemTargets, com.renvonix.repository.store.StoreItemReference itemReference, java.io.File blob, Sequence versionProperties, Sequence itemProperties, com.renvonix.repository.store.StoreVersion[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemTargets = itemTargets;
				this.itemReference = itemReference;
				this.blob = blob;
				this.versionProperties = versionProperties;
				this.itemProperties = itemProperties;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Numbered variant of CreateVersionOperation; its steps match except for the explicit
		/// version number.
		/// </summary>
		public class CreateNumberedVersionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly java.io.File blob;
			
			public readonly Sequence itemProperties;
			
			public readonly com.renvonix.repository.store.StoreItemReference itemReference;
			
			public readonly int versionNumber;
			
			public readonly ObjectArray itemTargets;
			
			public readonly Sequence versionProperties;
			
			public readonly com.renvonix.repository.store.StoreVersion[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.itemTargets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				com.renvonix.repository.store.StoreVersionReference aStoreVersionReference = cache.createVersion(this.itemReference, this.versionNumber, this.blob);
				cache.setObjectProperties(aStoreVersionReference, this.versionProperties);
				com.renvonix.repository.store.StoreItemReference newItemReference = aStoreVersionReference.getItemReference();
				cache.setObjectProperties(newItemReference, this.itemProperties);
				this.results[0] = cache.getVersionObject(aStoreVersionReference);
			}
			
			public CreateNumberedVersionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray itemTargets, com.renvonix.repository.store.StoreItemReference itemReference, int versionNumber, java.io.File blob, Sequence versionProperties, Sequence itemProperties, com.renvonix.repository.store.StoreVersion[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemTargets = itemTargets;
				this.itemReference = itemReference;
				this.versionNumber = versionNumber;
				this.blob = blob;
				this.versionProperties = versionProperties;
				this.itemProperties = itemProperties;
				this.results = results;
			}
		}

		/// <summary>
		/// Deletes named properties from several objects, each object listed with its own names.
		/// </summary>
		public class DeleteObjectsPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence pairList;
			
			/// <summary>
			/// Collects the first element of each pair as the target list, so every object whose
			/// properties are deleted is loaded beforehand.
			/// </summary>
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				Array aArray = new Array();
				for (int i = 0; i < this.pairList.size(); i++)
				{
					Pair pair = (Pair)this.pairList.at(i);
					aArray.add(pair.first);
				}
				// Targets are loaded at depth 0 with all collection, item and version properties
				// but without subcollections, items or versions.
				cache.needTargets(aArray, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.pairList.size(); i++)
				{
					Pair pair = (Pair)this.pairList.at(i);
					com.renvonix.repository.store.StoreObjectReference objectReference = (com.renvonix.repository.store.StoreObjectReference)pair.first;
					Sequence propertyNames = (Sequence)pair.second;
					// Deletes the named properties object by object in list order; an object
					// listed twice has both of its name lists applied in turn.
					cache.deleteObjectProperties(objectReference, propertyNames);
				}
			}
			
			public DeleteObjectsPropertiesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence pairList):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.pairList = pairList;
			}
		}
		
		/// <summary>
		/// Deletes every referenced object after loading each one in full.
		/// </summary>
		public class DeleteObjectsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence objectReferences;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Depth int.MaxValue with every include set to ALL loads each object's whole
				// subtree, so descendants are in the cache before the delete runs.
				cache.needTargets(this.objectReferences, 2147483647, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			}
			
			/// <summary>
			/// Objects are deleted one by one in list order; the loop makes no check that a later
			/// reference still exists after an earlier delete.
			/// </summary>
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.objectReferences.size(); i++)
				{
					com.renvonix.repository.store.StoreObjectReference objectReference = (com.renvonix.repository.store.StoreObjectReference)this.objectReferences.at(i);
					cache.deleteObject(objectReference);
				}
			}
			
			public DeleteObjectsOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence objectReferences):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.objectReferences = objectReferences;
			}
		}
		
		/// <summary>
		/// Existence check for one object; the result is the cache's target list, passed back whole
		/// so the caller can test for null.
		/// </summary>
		public class DoesExistOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The final true is passed only by the existence-style queries in this class,
				// whose callers treat a null entry in the result as a missing object.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, true);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public DoesExistOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Existence check for many objects; the result list keeps input order so the caller can
		/// pair entries by index.
		/// </summary>
		public class DoObjectsExistOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence objectReferences;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.objectReferences, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, true);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public DoObjectsExistOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence objectReferences, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.objectReferences = objectReferences;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Empties a collection by deleting each direct subcollection and each direct item through
		/// the cache.
		/// </summary>
		public class EmptyCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.collectionReference});
				// The collection is loaded at unlimited depth with everything included, so all
				// that its children contain is in the cache before deletion.
				cache.needTargets(aObjectArray, 2147483647, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			}
			
			/// <summary>
			/// Subcollections are deleted first, then items; the collection object itself is never
			/// passed to deleteObject.
			/// </summary>
			public override void updateCache(ICacheManipulator cache)
			{
				Sequence targetObjects = cache.getTargetObjects(0);
				// Entry 0 is the single collection registered as the target; the cast assumes it
				// was found.
				com.renvonix.repository.store.StoreCollection aStoreCollection = (com.renvonix.repository.store.StoreCollection)targetObjects.at(0);
				Sequence subCollections = aStoreCollection.getSubCollections();
				for (int i = 0; i < subCollections.size(); i++)
				{
					com.renvonix.repository.store.StoreCollection aStoreCollection2 = (com.renvonix.repository.store.StoreCollection)subCollections.at(i);
					cache.deleteObject(aStoreCollection2.getCollectionReference());
				}
				// The item list is taken from the collection object loaded before the
				// subcollection deletes, so deleting subcollections does not change which items
				// are visited.
				Sequence items = aStoreCollection.getItems();
				for (int j = 0; j < items.size(); j++)
				{
					com.renvonix.repository.store.StoreItem aStoreItem = (com.renvonix.repository.store.StoreItem)items.at(j);
					cache.deleteObject(aStoreItem.getItemReference());
				}
			}
			
			public EmptyCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreCollectionReference collectionReference):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.collectionReference = collectionReference;
			}
		}
		
		/// <summary>
		/// Runs a caller's transaction, passing the store itself so the transaction can call its
		/// public methods.
		/// </summary>
		public class ExecuteTransactionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.IStoreTransaction storeTransaction;

			/// <summary>
			/// Left empty: the transaction makes its own store calls, each of which declares its
			/// own cache needs.
			/// </summary>
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				try
				{
					// The transaction receives the enclosing store, so any nested store call goes
					// through assertOpen and builds its own operation.
					this.storeTransaction.execute(this.store);
				}
				catch (com.renvonix.repository.store.StoreException e)
				{
					// StoreException is caught before the general case so that it is rethrown as a
					// StoreException rather than wrapped.
					com.renvonix.repository.store.StoreException aStoreException = e;
					// fillInStackTrace records the current stack into the exception before it is
					// rethrown; the cast is needed because fillInStackTrace is declared to return
					// a general throwable type.
					throw (com.renvonix.repository.store.StoreException)aStoreException.fillInStackTrace();
				}
				catch (System.Exception e)
				{
					// Any other exception is wrapped in a StoreTransactionException carrying a
					// fixed message and the original exception.
					throw new com.renvonix.repository.store.StoreTransactionException("An exception occurred while executing the transaction", false, com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
			
			public ExecuteTransactionOperation(
			           SQLRepositoryStore store, 
			           CacheManager 
			           cache, System.String methodName, bool willUpdate, 
			           com.renvonix.utils.IBusyBodyItem busyBody, 
			           com.renvonix.repository.store.IStoreTransaction storeTransaction):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.storeTransaction = storeTransaction;
			}
		}
		
		/// <summary>
		/// Answers whether a collection has items, using the cache's hasItems after loading the
		/// collection's items.
		/// </summary>
		public class HasItemsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public readonly bool[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.collectionReference});
				// Depth 0 and items set to ALL load only the collection's direct items, which is
				// all hasItems needs.
				cache.needTargets(aObjectArray, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.hasItems(this.collectionReference);
			}
			
			public HasItemsOperation(SQLRepositoryStore store, CacheManager 
			           cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem 
			           busyBody, com.renvonix.repository.store.StoreCollectionReference collectionReference, 
			           bool[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.collectionReference = collectionReference;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Answers whether a collection has subcollections using only the cache's collection list.
		/// </summary>
		public class HasSubCollectionsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public readonly bool[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Only the collection list is requested; the collection is not registered as a
				// target, so a missing reference is left to cache.hasSubCollections to handle.
				cache.needCollections();
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.hasSubCollections(this.collectionReference);
			}
			
			public HasSubCollectionsOperation(SQLRepositoryStore store, CacheManager 
			           cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem 
			           busyBody, bool[] results, com.renvonix.repository.store.StoreCollectionReference collectionReference):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.results = results;
				this.collectionReference = collectionReference;
			}
		}
		
		/// <summary>
		/// Loads one collection with all the caller's depth and filter choices and hands back the
		/// loaded target list.
		/// </summary>
		public class GetCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemsWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionsWhere;
			
			public readonly int levelsOfSubCollectionsToReturn;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The caller's filters are forwarded in needTargets order: subcollections, items,
				// versions, then collection, item and version properties; the last false marks it
				// as a normal load, not an existence check.
				cache.needTargets(this.targets, this.levelsOfSubCollectionsToReturn, this.includeSubCollectionsWhere, this.includeItemsWhere, this.includeVersionsWhere, this.includeCollectionPropertiesWhere, this.includeItemPropertiesWhere, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, int levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.levelsOfSubCollectionsToReturn = levelsOfSubCollectionsToReturn;
				this.includeSubCollectionsWhere = includeSubCollectionsWhere;
				this.includeItemsWhere = includeItemsWhere;
				this.includeVersionsWhere = includeVersionsWhere;
				this.includeCollectionPropertiesWhere = includeCollectionPropertiesWhere;
				this.includeItemPropertiesWhere = includeItemPropertiesWhere;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Batch form of GetCollectionOperation; the same depth and filters apply to every
		/// collection reference.
		/// </summary>
		public class GetCollectionsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence collectionReferences;
			
			public readonly com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemsWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionsWhere;
			
			public readonly int levelsOfSubCollectionsToReturn;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.collectionReferences, this.levelsOfSubCollectionsToReturn, this.includeSubCollectionsWhere, this.includeItemsWhere, this.includeVersionsWhere, this.includeCollectionPropertiesWhere, this.includeItemPropertiesWhere, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetCollectionsOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence collectionReferences, int levelsOfSubCollectionsToReturn, com.renvonix.repository.store.StoreWhere includeSubCollectionsWhere, com.renvonix.repository.store.StoreWhere includeItemsWhere, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeCollectionPropertiesWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.collectionReferences = collectionReferences;
				this.levelsOfSubCollectionsToReturn = levelsOfSubCollectionsToReturn;
				this.includeSubCollectionsWhere = includeSubCollectionsWhere;
				this.includeItemsWhere = includeItemsWhere;
				this.includeVersionsWhere = includeVersionsWhere;
				this.includeCollectionPropertiesWhere = includeCollectionPropertiesWhere;
				this.includeItemPropertiesWhere = includeItemPropertiesWhere;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Looks up item references as an existence-style query and returns whatever the cache
		/// loaded for them.
		/// </summary>
		public class GetFullFledgedItemReferencesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence[] results;
			
			public readonly Sequence itemReferences;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Everything is excluded and the last flag is true, so a missing item yields a
				// null entry, which the enclosing method skips when building its map.
				cache.needTargets(this.itemReferences, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, true);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetFullFledgedItemReferencesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence itemReferences, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemReferences = itemReferences;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Loads one item; the depth and the subcollection, item and collection-property filters
		/// are fixed, only version and property filters come from the caller.
		/// </summary>
		public class GetItemOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionsWhere;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Items and subcollections are NONE because the target is itself an item; versions
				// and both item and version properties follow the caller's filters.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, this.includeVersionsWhere, com.renvonix.repository.store.StoreWhere.NONE, this.includeItemPropertiesWhere, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetItemOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.includeVersionsWhere = includeVersionsWhere;
				this.includeItemPropertiesWhere = includeItemPropertiesWhere;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Batch form of GetItemOperation with the same filters for every item.
		/// </summary>
		public class GetItemsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionsWhere;
			
			public readonly Sequence itemReferences;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.itemReferences, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, this.includeVersionsWhere, com.renvonix.repository.store.StoreWhere.NONE, this.includeItemPropertiesWhere, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetItemsOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence itemReferences, com.renvonix.repository.store.StoreWhere includeVersionsWhere, com.renvonix.repository.store.StoreWhere includeItemPropertiesWhere, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemReferences = itemReferences;
				this.includeVersionsWhere = includeVersionsWhere;
				this.includeItemPropertiesWhere = includeItemPropertiesWhere;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Loads an item bare, for reading its active version number.
		/// </summary>
		public class GetItemActiveVersionNumberOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Every include is NONE because the active version number is read from the item
				// object itself, with no versions or properties loaded.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetItemActiveVersionNumberOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Loads one object so that its properties can be read, with one filter for every property
		/// kind.
		/// </summary>
		public class GetObjectPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public readonly com.renvonix.repository.store.StoreWhere where;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The same where is given for collection, item and version properties, so the call
				// works whether the target is a collection, an item or a version.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, this.where, this.where, this.where, false);
			}

			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetObjectPropertiesOperation(SQLRepositoryStore store, CacheManager 
			           cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem 
			           busyBody, ObjectArray targets, com.renvonix.repository.store.StoreWhere where, 
			           Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.where = where;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Loads a root collection so the enclosing method can return its cached reference.
		/// </summary>
		public class GetRepositoryRootCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly ObjectArray targets;
			
			public readonly Sequence[] results;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Subcollections are ALL at depth 0, so only the direct subcollections of the root
				// are included; everything else is NONE.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetRepositoryRootCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Loads one version with only its properties filtered by the caller.
		/// </summary>
		public class GetVersionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly Sequence[] results;
			
			public readonly ObjectArray targets;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Only the version property filter comes from the caller; all other parts are NONE
				// and the depth is 0.
				cache.needTargets(this.targets, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetVersionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, ObjectArray targets, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.targets = targets;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Batch form of GetVersionOperation with one property filter for all versions.
		/// </summary>
		public class GetVersionsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere;
			
			public readonly Sequence[] results;
			
			public readonly Sequence versionReferences;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needTargets(this.versionReferences, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, this.includeVersionPropertiesWhere, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.getTargetObjects(0);
			}
			
			public GetVersionsOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence versionReferences, com.renvonix.repository.store.StoreWhere includeVersionPropertiesWhere, Sequence[] results):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.versionReferences = versionReferences;
				this.includeVersionPropertiesWhere = includeVersionPropertiesWhere;
				this.results = results;
			}
		}
		
		/// <summary>
		/// Moves source objects into a destination collection, recording each object's new
		/// reference.
		/// </summary>
		public class MoveToCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference destination;
			
			public readonly ObjectArray destinationTargets;
			
			public readonly Array movedReferences;
			
			public readonly Sequence sources;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The collection list is loaded first, then the sources bare at depth 0, then the
				// destination with its direct subcollections and items.
				cache.needCollections();
				cache.needTargets(this.sources, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
				// Destination subcollections and items are loaded, while versions and properties
				// are not included for it.
				cache.needTargets(this.destinationTargets, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.sources.size(); i++)
				{
					com.renvonix.repository.store.StoreObjectReference source = (com.renvonix.repository.store.StoreObjectReference)this.sources.at(i);
					// moveObject returns the reference under the destination; it is appended in
					// source order, which the enclosing method relies on when pairing by index.
					com.renvonix.repository.store.StoreObjectReference moved = cache.moveObject(source, this.destination);
					this.movedReferences.add(moved);
				}
			}

			public MoveToCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String 
			           methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, 
			           Sequence sources, ObjectArray destinationTargets, 
			           com.renvonix.repository.store.StoreCollectionReference destination, 
			           Array movedReferences):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.sources = sources;
				this.destinationTargets = destinationTargets;
				this.destination = destination;
				this.movedReferences = movedReferences;
			}
		}
		
		/// <summary>
		/// Runs a deferred transaction, passing the store itself, when the cache decides to execute
		/// this operation.
		/// </summary>
		public class PostDeferredTransactionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.IStoreTransaction storeTransaction;
			
			/// <summary>
			/// Empty for the same reason as in ExecuteTransactionOperation: the transaction's own
			/// store calls state their cache needs.
			/// </summary>
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				try
				{
					this.storeTransaction.execute(this.store);
				}
				catch (System.Exception e)
				{
					// Every exception, StoreException included, is wrapped in a new
					// StoreException, unlike ExecuteTransactionOperation, which rethrows store
					// exceptions unchanged.
					throw new com.renvonix.repository.store.StoreException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
			
			public PostDeferredTransactionOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.IStoreTransaction storeTransaction):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.storeTransaction = storeTransaction;
			}
		}
		
		/// <summary>
		/// Renames one collection and returns its new reference through a one-slot array.
		/// </summary>
		public class RenameCollectionOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference[] results;
			
			public readonly System.String newName;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Only the collection list is needed, because a collection rename is handled
				// entirely through the cache's collection data.
				cache.needCollections();
			}

			public override void updateCache(ICacheManipulator cache)
			{
				// The reference returned by the cache replaces the old one, since the collection
				// path changes with its name.
				this.results[0] = cache.renameCollection(this.collectionReference, this.newName);
			}
			
			public RenameCollectionOperation(SQLRepositoryStore store, CacheManager cache, System.String 
			           methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, 
			           com.renvonix.repository.store.StoreCollectionReference[] results, 
			           com.renvonix.repository.store.StoreCollectionReference collectionReference, 
			           System.String newName):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.results = results;
				this.collectionReference = collectionReference;
				this.newName = newName;
			}
		}
		
		/// <summary>
		/// Renames several collections in array order and stores each new reference at the matching
		/// index.
		/// </summary>
		public class RenameCollectionsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference[] collectionReferences;
			
			public readonly int count;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference[] results;
			
			public readonly System.String[] newNames;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				cache.needCollections();
			}
			
			/// <summary>
			/// Renames run in index order; if one rename depends on another's path, the earlier
			/// index is renamed first.
			/// </summary>
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.count; i++)
				{
					this.results[i] = cache.renameCollection(this.collectionReferences[i], this.newNames[i]);
				}
			}

			public RenameCollectionsOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, int count, com.renvonix.repository.store.StoreCollectionReference[] results, com.renvonix.repository.store.StoreCollectionReference[] collectionReferences, System.String[] newNames):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.count = count;
				this.results = results;
				this.collectionReferences = collectionReferences;
				this.newNames = newNames;
			}
		}
		
		/// <summary>
		/// Renames one item and returns its new reference.
		/// </summary>
		public class RenameItemOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreItemReference itemReference;
			
			public readonly com.renvonix.repository.store.StoreItemReference[] results;
			
			public readonly System.String newName;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.itemReference});
				// The item is loaded at depth 0 with only its item properties included.
				cache.needTargets(aObjectArray, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				this.results[0] = cache.renameItem(this.itemReference, this.newName);
			}
			
			public RenameItemOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreItemReference itemReference, com.renvonix.repository.store.StoreItemReference[] results, System.String newName):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemReference = itemReference;
				this.results = results;
				this.newName = newName;
			}
		}
		
		/// <summary>
		/// Renames several items in index order, storing each new reference at the same index.
		/// </summary>
		public class RenameItemsOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly int count;
			
			public readonly com.renvonix.repository.store.StoreItemReference[] itemReferences;
			
			public readonly com.renvonix.repository.store.StoreItemReference[] results;
			
			public readonly System.String[] newNames;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// The reference array is wrapped directly as the target list; as in
				// RenameItemOperation, only item properties are loaded.
				cache.needTargets(new ObjectArray(this.itemReferences), 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.count; i++)
				{
					this.results[i] = cache.renameItem(this.itemReferences[i], this.newNames[i]);
				}
			}
			
			public RenameItemsOperation(SQLRepositoryStore store, CacheManager cache, System.String 
			           methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, 
			           com.renvonix.repository.store.StoreItemReference[] itemReferences, int count, 
			           com.renvonix.repository.store.StoreItemReference[] results, 
			           System.String[] newNames):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.itemReferences = itemReferences;
				this.count = count;
				this.results = results;
				this.newNames = newNames;
			}
		}
		
		/// <summary>
		/// Sets collection properties under a top collection; the cache applies the criteria, flags
		/// and transformer.
		/// </summary>
		public class SetCollectionPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence properties;
			
			public readonly int setFlags;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference topCollectionReference;
			
			public readonly object transformerArgument;
			
			public readonly com.renvonix.repository.store.IPropertySetTransformer transformer;
			
			public readonly com.renvonix.repository.store.StoreWhere updateCriteria;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.topCollectionReference});
				// Bit 1 of setFlags selects recursion: setFlags 3 gives 3 & 1 = 1, so the
				// collection is loaded at int.MaxValue depth with all subcollections; setFlags 2
				// gives 0, so depth is 0 and subcollections are NONE.
				bool isRecursive = (this.setFlags & 1) != 0;
				int levels = (!isRecursive) ? 0 : int.MaxValue;
				// Collection properties are loaded as ALL in both cases so the cache can evaluate
				// and update them; items, versions and their properties are not loaded.
				cache.needTargets(aObjectArray, levels, (!isRecursive) ? com.renvonix.repository.store.StoreWhere.NONE : com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, false);
			}

			public override void updateCache(ICacheManipulator cache)
			{
				// All the caller's settings, including the flags, are forwarded unchanged, so the
				// cache applies the same recursion rule it was prepared for.
				cache.setCollectionProperties(this.topCollectionReference, this.updateCriteria, this.properties, this.setFlags, this.transformer, this.transformerArgument);
			}
			
			public SetCollectionPropertiesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreCollectionReference topCollectionReference, int setFlags, com.renvonix.repository.store.StoreWhere updateCriteria, Sequence properties, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.topCollectionReference = topCollectionReference;
				this.setFlags = setFlags;
				this.updateCriteria = updateCriteria;
				this.properties = properties;
				this.transformer = transformer;
				this.transformerArgument = transformerArgument;
			}
		}
		
		/// <summary>
		/// Sets item properties under a top collection; the cache applies the criteria, flags and
		/// transformer to the items it finds.
		/// </summary>
		public class SetItemPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence properties;
			
			public readonly int setFlags;
			
			public readonly com.renvonix.repository.store.StoreCollectionReference topCollectionReference;
			
			public readonly object transformerArgument;
			
			public readonly com.renvonix.repository.store.IPropertySetTransformer transformer;
			
			public readonly com.renvonix.repository.store.StoreWhere updateCriteria;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.topCollectionReference});
				bool isRecursive = (this.setFlags & 1) != 0;
				int levels = (!isRecursive) ? 0 : int.MaxValue;
				// Same recursion rule as for collection properties, but items and item properties
				// are loaded as ALL instead of collection properties.
				cache.needTargets(aObjectArray, levels, (!isRecursive) ? com.renvonix.repository.store.StoreWhere.NONE : com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				cache.setItemProperties(this.topCollectionReference, this.updateCriteria, this.properties, this.setFlags, this.transformer, this.transformerArgument);
			}
			
			public SetItemPropertiesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreCollectionReference topCollectionReference, int setFlags, com.renvonix.repository.store.StoreWhere updateCriteria, Sequence properties, com.renvonix.repository.store.IPropertySetTransformer transformer, object transformerArgument):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.topCollectionReference = topCollectionReference;
				this.setFlags = setFlags;
				this.updateCriteria = updateCriteria;
				this.properties = properties;
				this.transformer = transformer;
				this.transformerArgument = transformerArgument;
			}
		}
		
		/// <summary>
		/// Sets properties on a single object after loading it with all property kinds.
		/// </summary>
		public class SetObjectPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly com.renvonix.repository.store.StoreObjectReference objectReference;
			
			public readonly Sequence properties;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				ObjectArray aObjectArray = new ObjectArray(new object[]{this.objectReference});
				// All three property kinds are ALL, so the call works for a collection, an item or
				// a version target.
				cache.needTargets(aObjectArray, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				// The property update uses the reference taken from the loaded object, not the one
				// passed in, so the cache's own form of the reference is updated.
				Sequence targetObjects = cache.getTargetObjects(0);
				// Entry 0 is the single registered target; the cast and the call on it assume the
				// object was found.
				com.renvonix.repository.store.StoreObject aStoreObject = (com.renvonix.repository.store.StoreObject)targetObjects.at(0);
				com.renvonix.repository.store.StoreObjectReference targetReference = aStoreObject.getObjectReference();
				cache.setObjectProperties(targetReference, this.properties);
			}
			
			public SetObjectPropertiesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.store.StoreObjectReference objectReference, Sequence properties):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.objectReference = objectReference;
				this.properties = properties;
			}
		}
		
		/// <summary>
		/// Sets properties on several objects, each paired with its own property sequence.
		/// </summary>
		public class SetObjectsPropertiesOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly Sequence pairList;
			
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
				// Gathers each pair's first element into the target list so every object to update
				// is loaded beforehand.
				Array aArray = new Array();
				for (int i = 0; i < this.pairList.size(); i++)
				{
					Pair pair = (Pair)this.pairList.at(i);
					aArray.add(pair.first);
				}
				cache.needTargets(aArray, 0, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, false);
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				for (int i = 0; i < this.pairList.size(); i++)
				{
					Pair pair = (Pair)this.pairList.at(i);
					com.renvonix.repository.store.StoreObjectReference objectReference = (com.renvonix.repository.store.StoreObjectReference)pair.first;
					Sequence propertiesToSet = (Sequence)pair.second;
					// Objects are updated in list order; an object listed twice has both property
					// sets applied, the later one last.
					cache.setObjectProperties(objectReference, propertiesToSet);
				}
			}
			
			public SetObjectsPropertiesOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, Sequence pairList):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.pairList = pairList;
			}
		}
		
		/// <summary>
		/// Stores the repository reference, parsed from its string form.
		/// </summary>
		public class SetRepositoryInfoOperation : StoreOperation
		{
			private SQLRepositoryStore store;
			
			public readonly System.String repositoryInfo;
			
			/// <summary>
			/// No targets are needed; only the repository reference held by the cache is replaced.
			/// </summary>
			public override void setCachePrerequisites(ICacheManipulator cache)
			{
			}
			
			public override void updateCache(ICacheManipulator cache)
			{
				// The repository info string is parsed into a Guid and wrapped in a
				// StoreRepositoryReference, which then replaces the reference the cache returns
				// from getRepositoryReference.
				com.renvonix.utils.Guid guid = new com.renvonix.utils.Guid(this.repositoryInfo);
				com.renvonix.repository.store.StoreRepositoryReference aStoreRepositoryReference = new com.renvonix.repository.store.StoreRepositoryReference(guid);
				cache.setRepositoryReference(aStoreRepositoryReference);
			}
			
			public SetRepositoryInfoOperation(SQLRepositoryStore store, CacheManager cache, System.String methodName, bool willUpdate, com.renvonix.utils.IBusyBodyItem busyBody, System.String repositoryInfo):base(cache, methodName, willUpdate, busyBody)
			{
				this.store = store;
				this.repositoryInfo = repositoryInfo;
			}
		}
	}
}
