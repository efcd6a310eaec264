/*
 * Builds client-facing views of stored objects and converts between repository references and
 * store references for the Repository class. Store items, versions and collections are read
 * through the store field and turned into item, version, folder and recycled thumbnails, with
 * profiles filled from property groups. Reference helpers map folder strings onto the main,
 * recycle-bin and temporary store roots. Server operations such as rename, undo of a move and
 * unlock use the same store and these helpers to return fresh thumbnails. Two recursive
 * ensure-methods create missing collections parents first, and further helpers unzip stored files
 * and record per-user change items.
 */
using System;

using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.executive.locale;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;
using JavaStringBuffer = java.lang.StringBuffer;

namespace com.renvonix.repository.server
{
	
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{

		/// <summary>
		/// Delegates to the store. A StoreException with error code 1 is reported to the user as a
		/// failure to rename to newName, and any other code is rethrown unchanged.
		/// </summary>
		public virtual StoreItemReference doRenameItem(StoreItemReference storeItemRef, System.String newName)
		{
			try 
			{
				return store.renameItem(storeItemRef, newName);
			}
			catch (StoreException ex)
			{
                //665899
				ex.printStackTrace();
				if (ex.getErrorCode() == 1)
					throw new RepositoryUserException("SERVER_UNABLE_TO_RENAME", newName);
				else
					throw;
			}
		}
		
		/// <summary>
		/// Replays the manifest as a MoveTransaction into targetFolderReference and returns a Pair.
		/// Its first value holds folder thumbnails for folderReferencesToReturn, followed by item
		/// thumbnails for itemReferencesToReturn. Its second value is the folder thumbnail of
		/// undoTargetFolderReference, read locally or from the peer repository that owns it.
		/// </summary>
		public virtual Pair doUndoMove(UserContext userContext, MoveManifest manifest, 
			System.String targetFolderReference, com.renvonix.utils.Guid transactionGUID, 
			IBusyBodyItem busyBody, System.String[] folderReferencesToReturn, 
			RepositoryReference[] itemReferencesToReturn, System.String undoTargetFolderReference)
		{
			StoreCollectionReference destConRef = createStoreCollectionReference(targetFolderReference);
			RepositoryProgress thisProgress = new RepositoryProgress(busyBody);
			// The array has five weights (3, 87, 3, 3, 4), and the method calls consumeInternal(1)
			// five times, once after each stage below.
			thisProgress.startInternal(new int[] {3, 87, 3, 3, 4});

			thisProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_PREPARING_TO_LOAD_1"));
			thisProgress.consumeInternal(1);

			//ensure subscribed
			loadManifest(userContext, manifest, busyBody);

			// The move runs inside the store as one transaction, and the thumbnails below are read
			// only after executeTransaction returns.
			IStoreTransaction storeTransaction = new MoveTransaction(this, manifest, thisProgress, userContext, transactionGUID, destConRef, targetFolderReference);
			store.executeTransaction(storeTransaction, null);

			thisProgress.consumeInternal(1);

			thisProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_CREATING_THUMBNAILS_1"));
			SList folderThumbnails = new SList();
			// Each folder reference becomes a folders-only thumbnail. Item thumbnails are appended
			// to the same list afterwards, so the caller gets folders first, then items.
			for (int i = 0; i < folderReferencesToReturn.Length; i++)
			{
				System.String reference = folderReferencesToReturn[i];				
				StoreCollectionReference storeRef = createStoreCollectionReference(reference);
				folderThumbnails.add(doGetFoldersOnlyAbsolute(userContext, storeRef));
			}
			thisProgress.consumeInternal(1);

			SList storeItemRefs = new SList();
			// Each item reference is resolved through its GUID by createStoreItemReference, which
			// makes one store lookup per reference.
			for (int i = 0; i < itemReferencesToReturn.Length; i++)
			{
				RepositoryReference reference = itemReferencesToReturn[i];				
				StoreItemReference storeRef = createStoreItemReference(reference);
				storeItemRefs.add(storeRef);
			}
			
			// The first filter limits the fetch to active versions; the other two are ALL.
			Sequence storeItems = store.getItems(storeItemRefs, StoreWhere.where().isActiveVersion(), StoreWhere.ALL, StoreWhere.ALL);

			ForwardIterator storeItemsEnum = storeItems.start();
			while (!storeItemsEnum.atEnd())
			{
				StoreItem storeItem = (StoreItem) storeItemsEnum.nextElement();
				ItemThumbnail itemThumbnail = createItemThumbnail(storeItem);
				folderThumbnails.add(itemThumbnail);
			}
			thisProgress.consumeInternal(1);

			FolderThumbnail targetFolderThumb = null;
			ReferenceParser undoTargetFolderRefParser = new ReferenceParser(undoTargetFolderReference);

			RepositoryIdentifier myID = undoTargetFolderRefParser.getRepositoryIdentifier();
			
			// If the undo target lives in this repository, its thumbnail is read directly.
			// Otherwise the repository named in the reference is fetched through the provider
			// manager and asked for it by reference string.
			if (myID.Equals(identifier))
			{
				//use us
				StoreCollectionReference undoTargetFolderConRef = createStoreCollectionReference(undoTargetFolderReference);
				targetFolderThumb = doGetFoldersOnlyAbsolute(userContext, undoTargetFolderConRef);
			}
			else
			{
				//find peer
				IRepository peer = RepositoryProviderManager.getSingleton().getRepository(userContext, myID);
				targetFolderThumb = peer.getFoldersOnly(userContext, undoTargetFolderReference);
			}
			thisProgress.consumeInternal(1);

			return new Pair(folderThumbnails, targetFolderThumb);
		}
	    
		/// <summary>
		/// Clears the lock properties of each locked item the caller may unlock. It returns one
		/// CheckInOutData per input item, in input order, flagging whether that item counted as
		/// checked out. Removals are applied to each in-memory StoreItem first and then written to
		/// the store in one deleteObjectsProperties call.
		/// </summary>
		public virtual Sequence doUnlockItem(Sequence storeItems, BoundUser user, System.Boolean reportConflict)
		{

			SList userInfoArray = new SList();

			SList collectionDeletionList = new SList();

			ForwardIterator storeItemsEnum = storeItems.start();
			while (!storeItemsEnum.atEnd())
			{
				StoreItem storeItem = (StoreItem) storeItemsEnum.nextElement();

				System.Boolean checkOutData = false;

				BoundUser storedUser = isItemLocked(storeItem);
				if (storedUser != null)
				{
					//was checked out
					checkOutData = true;

					//Same user and stored user do not match
					if (!(owner.Equals(user)) && !(user.Equals(storedUser)))
					{
						// A caller who is neither the repository owner nor the lock holder is
						// refused. With reportConflict the whole call throws with the holder and
						// the item name, before any removal is written to the store. Without it
						// the item keeps its lock and is reported as not checked out.
						if (reportConflict)
						{
							throw new RepositoryUserException("SERVER_THE_FOLLOWING_ITEM_1", storedUser, storeItem.getItemReference().getName());
						}
						else
						{
							checkOutData = false;
						}
					}

					//still checked out?
					if (checkOutData)
					{
						// The same list is queued for the store and removed from the in-memory
						// item, so the CheckInOutData built below sees the item without these
						// properties.
						SList propertiesToClear = new SList();
						propertiesToClear.add("LockUserID");
						propertiesToClear.add("LockDate");
						propertiesToClear.add("Checked_Out_Version");

						//461446
						collectionDeletionList.add(new Pair(storeItem.getItemReference(), propertiesToClear));

						storeItem.removeProperties(propertiesToClear);
					}
				}

				CheckInOutData userInfo = new CheckInOutData(this, storeItem, checkOutData);
				userInfoArray.add(userInfo);
			}

			// Nothing is written when no item needed unlocking.
			if ((collectionDeletionList != null) && (collectionDeletionList.size() > 0))
			{
				store.deleteObjectsProperties(collectionDeletionList);
			}

			//return
			return userInfoArray;
		}

		//664725
		public virtual ItemThumbnail createItemThumbnail(StoreItemReference storeItemRef)
		{
			// Fetches the item with every filter set to ALL and leaves the building to the
			// overload below.
			StoreWhere storeWhere = StoreWhere.ALL;
			StoreItem storeItem = store.getItem(storeItemRef, storeWhere, storeWhere, storeWhere);
			return createItemThumbnail(storeItem);
		}

		/// <summary>
		/// The thumbnail of a stored item: its lock (LockUserID, LockDate), its active version and
		/// that version's profile with the item's own properties, whether it has notes, and its
		/// sizes. No history is added.
		/// </summary>
		public virtual ItemThumbnail createItemThumbnail(StoreItem storeItem)
		{
			StoreItemReference itemRef = storeItem.getItemReference();
			StoreProperty lockUser = storeItem.getProperty("LockUserID");
			StoreProperty lockDate = storeItem.getProperty("LockDate");
			StoreVersion activeVersion = storeItem.getVersion(storeItem.getActiveVersionNumber());
			// With no active version the profile stays null, and the loop below ends at once
			// because its condition checks profile first.
			Profile profile = (activeVersion == null) ? null : createProfile(activeVersion);
			// The item's own properties (creation, modification, access, size) join its version's,
			// as the client's properties page reads them from the thumbnail's profile.
			for (ForwardIterator itemProps = storeItem.getPropertyGroup(0).start(); profile != null && !itemProps.atEnd(); )
			{
				StoreProperty itemProperty = (StoreProperty) itemProps.nextElement();
				profile.setValue(itemProperty.getName(), itemProperty.getValue());
			}
			// The second argument is the literal false. The lock date string goes through
			// java.util.Date.parse, and size properties missing from the item count as 0 through
			// getSizeProperty.
			return new ItemThumbnail(itemRef.getName(), false,
				(lockUser == null) ? null : new BoundUser(lockUser.getValue().ToString()),
				(lockDate == null) ? null : new java.util.Date(java.util.Date.parse(lockDate.getValue().ToString())),
				storeItem.getActiveVersionNumber(), profile,
				storeItem.getProperty("Note_ID") != null, createRepositoryReference(itemRef),
				getSizeProperty(storeItem, "TotalSize"), getSizeProperty(storeItem, "TransferSize"));
		}

		/// <summary>
		/// The thumbnail of a stored version, from the author, comment and time that were stored
		/// with it.
		/// </summary>
		public virtual VersionThumbnail createVersionThumbnail(StoreVersion storeVersion)
		{
			StoreProperty author = storeVersion.getProperty("Version_Author");
			StoreProperty comment = storeVersion.getProperty("Version_Comment");
			StoreProperty timestamp = storeVersion.getProperty("Version_Timestamp");
			// A missing author, comment or timestamp becomes null, while a missing size becomes 0.
			// The profile comes from property group 1 of the version, built by createProfile.
			return new VersionThumbnail(storeVersion.getVersionReference().getVersionNumber(),
				(timestamp == null) ? null : new java.util.Date(java.util.Date.parse(timestamp.getValue().ToString())),
				(author == null) ? null : new BoundUser(author.getValue().ToString()),
				(comment == null) ? null : comment.getValue().ToString(), createProfile(storeVersion),
				getSizeProperty(storeVersion, "TotalSize"), getSizeProperty(storeVersion, "TransferSize"));
		}

		/// <summary>
		/// Reads a size stored as text. A missing property gives 0, and text that is not a valid
		/// long makes parseLong throw; for example, a TotalSize value of "2048" yields 2048L.
		/// </summary>
		private static long getSizeProperty(StoreObject storeObject, System.String name)
		{
			StoreProperty property = storeObject.getProperty(name);
			return (property == null) ? 0L : java.lang.Long.parseLong(property.getValue().ToString());
		}

		/// <summary>
		/// Only the collection name is used, and the flag is the literal false.
		/// </summary>
		public virtual FolderThumbnail createFolderThumbnail(StoreCollectionReference storeCollectionRef)
		{
			System.String name = storeCollectionRef.getCollectionName();
			return new FolderThumbnail(name, false);
		}

		/// <summary>
		/// Copies property group 1 of the version into a new Profile and nests a sub-profile built
		/// from the constituents property when that property exists. Last, it sets name to the item
		/// name, which overwrites any value of that name taken from the group.
		/// </summary>
		public virtual Profile createProfile(StoreVersion version)
		{
			Profile profile = new Profile();

			Sequence storeProperties = version.getPropertyGroup(1);
			ForwardIterator storeProps = storeProperties.start();
			while (!storeProps.atEnd())
			{
				StoreProperty storeProperty = (StoreProperty) storeProps.nextElement();
				profile.setValue(storeProperty.getName(), storeProperty.getValue());
			}

			StoreProperty storeProperty2 = version.getProperty("constituents");
			if (storeProperty2 != null)
			{
				Profile constituentsProfile = createConstituentsProfile(storeProperty2);
				profile.setValue("constituents", constituentsProfile);
			}			
			
			profile.setValue("name", version.getVersionReference().getItemReference().getName());
			
			return profile;
		}

		/// <summary>
		/// Loads only the three recycle-bin properties from the store. Their values are read
		/// without null checks, so all three must be present, and the size text must parse as a
		/// long.
		/// </summary>
		public virtual RecycledFolderThumbnail createRecycledFolderThumbnail(StoreCollectionReference collectionRef)
		{
			System.String originalCollectionName = collectionRef.getCollectionName();
			
			SList propertyNames = new SList();
			propertyNames.add("RecycleBin_OriginalLocation");
			propertyNames.add("RecycleBin_DeleteTime");
			propertyNames.add("RecycleBin_SizeInBytes");

			StoreMapping storeMapping = store.getObjectProperties(collectionRef, StoreWhere.where().nameIn(propertyNames));

			System.String originalCollectionPath = (System.String) storeMapping.getProperty("RecycleBin_OriginalLocation").getValue();
			java.util.Date recycleTime = new java.util.Date((System.String) storeMapping.getProperty("RecycleBin_DeleteTime").getValue());
			long size = java.lang.Long.parseLong((System.String) storeMapping.getProperty("RecycleBin_SizeInBytes").getValue());

			//reconstruct path reference
			ReferenceParser refParser = ReferenceParser.createParser(identifier.ToString());
			refParser.addFolderToPath(IRepository.RECYCLE_BIN_FOLDER);
			refParser.addFolderToPath(originalCollectionName);

			// The folder reference is this repository's identifier, then RECYCLE_BIN_FOLDER, then
			// the collection's own name. For a collection named X that gives identifier, bin
			// folder, X, while the original path travels separately.
			return new RecycledFolderThumbnail(refParser.getFolderReference(), originalCollectionPath, recycleTime, size);
		}

		/// <summary>
		/// Gives the same result as the overload above, but reads the properties from a collection
		/// that is already loaded, so it makes no store call.
		/// </summary>
		public virtual RecycledFolderThumbnail createRecycledFolderThumbnail(StoreCollection storeCollection)
		{
			System.String originalCollectionName = storeCollection.getName();
			System.String originalCollectionPath = (System.String) storeCollection.getProperty("RecycleBin_OriginalLocation").getValue();
			java.util.Date recycleTime = new java.util.Date((System.String) storeCollection.getProperty("RecycleBin_DeleteTime").getValue());
			long size = java.lang.Long.parseLong((System.String) storeCollection.getProperty("RecycleBin_SizeInBytes").getValue());
			
			//reconstruct path reference
			ReferenceParser refParser = ReferenceParser.createParser(identifier.ToString());
			refParser.addFolderToPath(IRepository.RECYCLE_BIN_FOLDER);
			refParser.addFolderToPath(originalCollectionName);

			RecycledFolderThumbnail folderThumb = new RecycledFolderThumbnail(refParser.getFolderReference(), originalCollectionPath, recycleTime, size);

			return folderThumb;
		}

		/// <summary>
		/// Builds the recycle-bin view of an item from its active version. It takes the lock holder
		/// and lock date when present, property group 1 of that version as the profile, and the
		/// original location, delete time and byte size stored with the item. The variables size
		/// and itemSize hold the same value and are passed as two arguments.
		/// </summary>
		public virtual RecycledItemThumbnail createRecycledItemThumbnail(StoreItem storeItem)
		{			
			StoreItemReference itemRef = storeItem.getItemReference();
			RepositoryReference reference = createRepositoryReference(itemRef);
			int versionNumber = storeItem.getActiveVersionNumber();
			
			//665070
			System.String originalItemPath = (System.String) storeItem.getProperty("RecycleBin_OriginalLocation").getValue();

			java.util.Date recycleTime = new java.util.Date((System.String) storeItem.getProperty("RecycleBin_DeleteTime").getValue());
			long size = java.lang.Long.parseLong((System.String) storeItem.getProperty("RecycleBin_SizeInBytes").getValue());

			//461446
			long itemSize = size;

			StoreProperty selection_registry = storeItem.getProperty("LockUserID");

			BoundUser checkOutUser = null;
			if (selection_registry != null)
				checkOutUser = new BoundUser((System.String) selection_registry.getValue());

			java.util.Date checkOutDate = null;
			selection_registry = storeItem.getProperty("LockDate");
			if (selection_registry != null)
			{
				checkOutDate = new java.util.Date(java.util.Date.parse((System.String) selection_registry.getValue()));
			}

			Profile version_properties = new Profile();

			StoreVersion itemVersion = storeItem.getVersion(versionNumber);
			Sequence storeProperties = itemVersion.getPropertyGroup(1);

			ForwardIterator storeProps = storeProperties.start();
			while (!storeProps.atEnd())
			{
				StoreProperty storeProperty = (StoreProperty) storeProps.nextElement();
				version_properties.setValue(storeProperty.getName(), storeProperty.getValue());
			}

			// Unlike createProfile, this profile gets neither a constituents entry nor a name
			// entry.
			RecycledItemThumbnail itemThumbnail = 
				//461446
				new RecycledItemThumbnail(reference.getItemReference(),  
					checkOutUser, checkOutDate, versionNumber, version_properties, 
					originalItemPath, recycleTime, reference, size, itemSize);

			return itemThumbnail;
		}

		/// <summary>
		/// Rebuilds a repository reference from this repository's identifier, the store folder path
		/// and the item name, and keeps the store GUID and item type. long.MinValue fills the third
		/// constructor argument.
		/// </summary>
		public virtual RepositoryReference createRepositoryReference(StoreItemReference storeItemRef)
		{
			//689645
			ReferenceParser references = ReferenceParser.createParser(identifier.ToString());
			System.String stringPath = storeItemRef.getCollectionReference().getFolderPath();

			references.setFolderPath(stringPath);
			references.setItemName(storeItemRef.getName());

			//the collection path in the store should be the same
			RepositoryReference reference = new RepositoryReference(references.getItemReference(), 
				storeItemRef.getGuid(), long.MinValue, 
				storeItemRef.getItemType());
			return reference;
		}

		/// <summary>
		/// For recycled items, the stored original location replaces the recycle-bin path, so the
		/// reference names where the item came from. GUID and type still come from the store
		/// reference.
		/// </summary>
		private RepositoryReference createRepositoryReferenceForItemInRecycleBin(StoreItem storeItem)
		{
			StoreItemReference storeItemRef = storeItem.getItemReference();
			StoreProperty prop = storeItem.getProperty("RecycleBin_OriginalLocation");           
            System.String originalItemReference = (System.String)prop.getValue();

			//665070
			RepositoryReference repositoryRef = new RepositoryReference(originalItemReference,
				storeItemRef.getGuid(), long.MinValue,
				storeItemRef.getItemType());
			
			return repositoryRef;
		}

		private RepositoryVersionReference createRepositoryVersionReference(StoreVersionReference versionRef)
		{
			// Only the item part is converted; the version number is kept as stored.
			RepositoryReference itemReference = createRepositoryReference(versionRef.getItemReference());
			return new RepositoryVersionReference(itemReference, versionRef.getVersionNumber());
		}

		/// <summary>
		/// Maps a folder reference onto a store path. Any reference containing RECYCLE_BIN_FOLDER
		/// anywhere goes to the bin: the bin itself maps to recycleBinRoot, and any other folder
		/// maps to ROOT_RECYCLEBIN, then "/", then the parser's folder name without its parent
		/// path. All other references map to root, or to ROOT_MAIN followed by the parsed folder
		/// path.
		/// </summary>
		public virtual StoreCollectionReference createStoreCollectionReference(System.String folderReference)
		{
			ReferenceParser refParser = new ReferenceParser(folderReference);
			StoreCollectionReference storeRef;
			if (folderReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER, StringComparison.Ordinal) == - 1)
			{
				//normal case
				if (!refParser.isRootFolder())
				{
					System.String path = new JavaStringBuffer().append(ROOT_MAIN).append(refParser.getFolderPath()).ToString();
					storeRef = new StoreCollectionReference(0, path);
				}
				else
				{
					storeRef = root;
				}
			}
			else
			{
				//folders in the recycle bin are managed by the repository, however are hidden from browsing
				if (!System.String.Equals(refParser.getFolderName(), IRepository.RECYCLE_BIN_FOLDER))
				{
					System.String path = new JavaStringBuffer().append(ROOT_RECYCLEBIN).append("/").append(refParser.getFolderName()).ToString();
					storeRef = new StoreCollectionReference(0, path);
				}
				else
				{
					storeRef = recycleBinRoot;
				}
			}
			return storeRef;
		}

		/// <summary>
		/// Looks the item up by GUID alone, with NONE for every filter, and returns the store's own
		/// reference for it. The folder path inside the repository reference is not used here.
		/// </summary>
		public virtual StoreItemReference createStoreItemReference(RepositoryReference reference)
		{
			StoreItemReference itemReference = new StoreItemReference(reference.getGuid());

			StoreItem thisItem = store.getItem(itemReference, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.NONE);
			StoreItemReference itemRef = thisItem.getItemReference();

			return itemRef;

		}

		/// <summary>
		/// Temporary collections sit under ROOT_TEMPORARY; for example, tempLocation "t1" gives
		/// ROOT_TEMPORARY followed by "/t1".
		/// </summary>
		public virtual StoreCollectionReference createTempStoreCollectionReference(System.String tempLocation)
		{
			System.String path = new JavaStringBuffer().append(ROOT_TEMPORARY).append("/").append(tempLocation).ToString();
			return new StoreCollectionReference(0, path);
		}

		public virtual StoreItemReference createTempStoreItemReference(RepositoryReference reference, System.String tempLocation)
		{
			ReferenceParser refParser = new ReferenceParser(reference.getItemReference());
			// Mirrors the item's folder under the temp location: the temporaryRoot path, "/",
			// tempLocation, then the folder path parsed from the item reference. The item keeps
			// its name and type.
			System.String path = new JavaStringBuffer().append(temporaryRoot.getCollectionPath()).append("/").append(tempLocation).append(refParser.getFolderPath()).ToString();			
			StoreCollectionReference storeRef = new StoreCollectionReference(0, path);
			return new StoreItemReference(storeRef, reference.getItemName(), reference.getItemType());
		}

		public virtual System.Boolean doesExist(StoreObjectReference objectRef)
		{
			return store.doesExist(objectRef);
		}

		/// <summary>
		/// Checks existence by path rather than by GUID. The reference is split into folder and
		/// item name, and the folder goes through createStoreCollectionReference, so recycle-bin
		/// references are checked inside the bin.
		/// </summary>
		public virtual System.Boolean doesExist(System.String itemReference, int itemType)
		{
			ReferenceParser refParser = new ReferenceParser(itemReference);
			StoreCollectionReference folderRef = createStoreCollectionReference(refParser.getFolderReference());
			StoreItemReference itemRef = new StoreItemReference(folderRef, refParser.getItemName(), itemType);
			return store.doesExist(itemRef);
		}

		/// <summary>
		/// Recurses on the parent before checking this level, so missing ancestors are created
		/// before their children. The result is the highest collection this call created, or null
		/// when none was created or when a StoreException occurs at any level. For example, if the
		/// call for a/b returns null and a/b/c/d is requested, c is created and returned from its
		/// level, d is created, and a/b/c comes back.
		/// </summary>
		public virtual StoreCollectionReference ensureTempFolderExists(StoreCollectionReference collectionRef)
		{
			try
			{				
				StoreCollectionReference parentRef = collectionRef.getParentReference();
				System.String collectionName = collectionRef.getCollectionName();
				StoreCollectionReference returnRef = ensureTempFolderExists(parentRef);
				if (!(store.doesExist(collectionRef)))
				{
					// The new collection gets null properties, unlike in ensureCollectionExists.
					store.createCollection(parentRef, collectionName, null);					
					if (returnRef == null)
					{
						returnRef = collectionRef;
					}
				}
				return returnRef;
			}
			catch (StoreException)
			{
				return null;
			}

		}

		/// <summary>
		/// Creates only the last level, carrying the properties lockToProperties derives from
		/// folderLock. Nothing happens when the parent is missing or the collection already exists,
		/// and repository and store exceptions are swallowed, so the caller cannot tell whether
		/// anything was created.
		/// </summary>
		public virtual void ensureCollectionExists(StoreCollectionReference collectionRef, SecureObjectLock3 folderLock)
		{
			try
			{
				StoreCollectionReference parentRef = collectionRef.getParentReference();
				System.String collectionName = collectionRef.getCollectionName();
						
				if ((store.doesExist(parentRef)) && (!(store.doesExist(collectionRef))))
				{
					
					Sequence storeProperties = lockToProperties(folderLock);
					store.createCollection(parentRef, collectionName, storeProperties);
				}

			}
			catch (RepositoryException)
			{
			}
			catch (StoreException)
			{
			}

		}
		
		/// <summary>
		/// The results of ensureTempFolderExists are dropped, and a failure for one reference does
		/// not stop the others.
		/// </summary>
		public virtual void ensureTempFoldersExist(Sequence storeCollectionRefs)
		{
			ForwardIterator storeCollRefs = storeCollectionRefs.start();
			while (!storeCollRefs.atEnd())
			{
				StoreCollectionReference storeCollectionRef = (StoreCollectionReference) storeCollRefs.nextElement();
				ensureTempFolderExists(storeCollectionRef);
			}
		}

		/// <summary>
		/// Works on repository references rather than store paths. It ensures ancestors first by
		/// recursing up to the root folder, and each missing folder is created through
		/// doCreateFolder with the lock read from its parent collection. It returns the highest
		/// folder it created, or null if all existed; a root reference returns null at once.
		/// </summary>
		public virtual System.String ensureFolderExists(System.String reference)
		{
			System.String createdReference = null;
			ReferenceParser folderReference = new ReferenceParser(reference);
			if (!folderReference.isRootFolder())
			{
				System.String parentReference = folderReference.getParentFolderReference();
				createdReference = ensureFolderExists(parentReference);
				StoreCollectionReference storeCollectionRef = createStoreCollectionReference(reference);
				if (!(store.doesExist(storeCollectionRef)))
				{
					//get parent properties
					StoreCollectionReference parentCollectionRef = createStoreCollectionReference(parentReference);					
					// The parent collection is loaded so that getFolderLock can read its lock from
					// it.
					StoreCollection storeCollection = store.getCollection(parentCollectionRef, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
					SecureObjectLock3 lockParent = getFolderLock(storeCollection);
					doCreateFolder(reference, lockParent);
					if (createdReference == null)
					{
						createdReference = reference;
					}
				}
			}
			return createdReference;
		}

		public virtual RepositoryIdentifier getIdentifier()
		{
			return identifier;
		}

		/// <summary>
		/// Returns null for objects without a RecycleBin_OriginalLocation property, and the stored
		/// string otherwise.
		/// </summary>
		public virtual System.String getOriginalLocation(StoreObject storeObject)
		{
			StoreProperty property = storeObject.getProperty("RecycleBin_OriginalLocation");
			System.String location;
			if (property == null)
				location = null;
			else
				location = (System.String) property.getValue();
			return location;
		}
		
		/// <summary>
		/// Extracts only the first zip entry into a new temporary file and returns that file. If
		/// getNextEntry yields no entry, the input file itself is returned. The copied byte count
		/// is reported to RepositoryAuditable, and profiling is popped in the outer finally block
		/// on every path.
		/// </summary>
		public static java.io.File getUncompressedFile(java.io.File file)
		{			
			Object methodHandle = Profiling.pushMethod("REPOSITORY.getUncompressedFile");
			try
			{

				java.io.FileInputStream fis = null;
				java.util.zip.ZipInputStream zis = null;
				java.io.FileOutputStream fos = null;
				java.io.BufferedOutputStream bof = null;
			
				try 
				{
					fis = new java.io.FileInputStream(file);				
					zis = new java.util.zip.ZipInputStream(fis);					
					java.util.zip.ZipEntry zipEntry = zis.getNextEntry();
					if (zipEntry != null)
					{		
						TemporaryFile returnFile = TemporaryFile.newTemporaryFile();
						
						fos = new java.io.FileOutputStream(returnFile);
						bof = new java.io.BufferedOutputStream(fos);

						sbyte[] buffer = new sbyte[ZIP_BUFFER_SIZE];
						int totalBytesRead = 0;
						// Copies in chunks of ZIP_BUFFER_SIZE until read returns -1, adding each
						// chunk's length to the audited total.
						int bytesRead = zis.read(buffer, 0, ZIP_BUFFER_SIZE);
						while (bytesRead != - 1)
						{
							totalBytesRead += bytesRead;
							bof.write(buffer, 0, bytesRead);
							bytesRead = zis.read(buffer, 0, ZIP_BUFFER_SIZE);
						}
						RepositoryAuditable.getSingleton().reportFileRead(totalBytesRead);

						return returnFile;
					}
					else
					{
						return file;
					}
				}
				finally
				{
					// All four streams go through closeStream whether or not they were opened; any
					// stream never assigned is still null at this point.
					com.renvonix.utils.FileHelper.closeStream(zis);
					com.renvonix.utils.FileHelper.closeStream(fis);
					com.renvonix.utils.FileHelper.closeStream(bof);
					com.renvonix.utils.FileHelper.closeStream(fos);
				}
			}
			finally
			{
				Profiling.popMethod(methodHandle);
			}
		}

		public virtual IRepositoryStore getStore()
		{
			return store;
		}

		public virtual void setRepositoryRenameHandler(IRepositoryRenameHandler repositoryRenameHandler)
		{
			this.repositoryRenameHandler = repositoryRenameHandler;
		}

		/// <summary>
		/// Records a change item under a nested map keyed by the user context string, then
		/// browserID, then transactionID. The per-user map is found or created, after
		/// addRecordChangePeerData runs, only when transactionID is set. A later item for the same
		/// three keys replaces the earlier one.
		/// </summary>
		private void  addChangeItem(UserContext userContext, com.renvonix.utils.Guid browserID, com.renvonix.utils.Guid transactionID, RepositoryChangeItem changeItem)
		{
			HashMap browserChangeItemMap = null;
			if (transactionID != null)
			{
				
					addRecordChangePeerData(userContext);
					System.String userContextKey = userContext.ToString();
					browserChangeItemMap = (HashMap) repoChangeItemMap.get(userContextKey);
					if (browserChangeItemMap == null)
					{
						browserChangeItemMap = new HashMap();
						repoChangeItemMap.put(userContextKey, browserChangeItemMap);
					}
				
			}
			if (browserID != null)
			{
				HashMap transactionMap = (HashMap) browserChangeItemMap.get(browserID);
				if (transactionMap == null)
				{
					transactionMap = new HashMap();
					browserChangeItemMap.put(browserID, transactionMap);
				}
				transactionMap.put(transactionID,changeItem);
			}
		}

		/// <summary>
		/// Walks a source collection tree and fills copyMap, keyed by the path relative to the base
		/// collection, with what needs copying there. Every item is listed. A sub-collection that
		/// already exists under baseCollectionRef is added to existingCollections and walked in
		/// turn, while a missing one is listed whole as a collection reference and its contents are
		/// not walked. Duplicates under one key are skipped.
		/// </summary>
		private void addChildrenToCopyMapForOwner(StoreCollection collection, HashMap copyMap, System.String collectionsRelativePath, StoreCollectionReference baseCollectionRef, Sequence existingCollections)
		{
			
			// For example, collectionsRelativePath "/a" and a collection named b give the key
			// "/a/b", which is also passed down as the next level's relative path.
			System.String relativePath = new JavaStringBuffer().append(collectionsRelativePath).append("/").append(collection.getName()).ToString();
			Sequence values = collection.getItems();
			ForwardIterator vals = values.start();
			while (!vals.atEnd())
			{
				StoreItem storeItem = (StoreItem) vals.nextElement();				
				StoreItemReference itemRef = storeItem.getItemReference();

				//store item ref in copy map as a party need copying
				Sequence children = (Sequence) copyMap.get(relativePath);
				if (children == null)
				{
					children = new SList();
					copyMap.put(relativePath, children);
				}
				if (!(children.contains(itemRef)))
				{
					children.add(itemRef);
				}
			}
			Sequence collections = collection.getSubCollections();
			ForwardIterator colls = collections.start();
			while (!colls.atEnd())
			{
				StoreCollection childCollection = (StoreCollection) colls.nextElement();
				// The target to check is the base collection path, then the relative path, then
				// "/" and the child name; for example, base path + "/a/b" + "/c".
				System.String path = new JavaStringBuffer().append(baseCollectionRef.getCollectionPath()).append(relativePath).append("/").append(childCollection.getName()).ToString();
				StoreCollectionReference childRef = new StoreCollectionReference(0, path);
				if (store.doesExist(childRef))
				{					
					existingCollections.add(childRef);

					addChildrenToCopyMapForOwner(childCollection, copyMap, relativePath, baseCollectionRef, existingCollections);

				}
				else
				{
					Sequence children = (Sequence) copyMap.get(relativePath);
					if (children == null)
					{
						children = new SList();
						copyMap.put(relativePath, children);
					}
					StoreCollectionReference collectionRef = childCollection.getCollectionReference();
					if (!(children.contains(collectionRef)))
					{
						children.add(collectionRef);
					}
				}
			}
		}
	}
}
