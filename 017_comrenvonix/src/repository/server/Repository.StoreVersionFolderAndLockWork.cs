/*
 * Creates and overwrites stored versions while keeping each item's running size totals current,
 * deletes folders and objects, reads constituents and note history, applies labels, locks items
 * for checkout, and moves items and folders into and out of the recycle bin. Version creation
 * pulls the workspace's storage file into this process, compresses it when needed and adds its
 * sizes to the item's TotalSize and TransferSize. Overwriting first subtracts the active version's
 * sizes, deletes that version and then reuses doCreateVersion with the same number. Recycle-bin
 * moves rename and reparent objects in memory, then commit all renames and property changes
 * through one store transaction; restores read the recorded properties back for a
 * RestoreTransaction.
 */
namespace com.renvonix.repository.server
{
	using System;
	using java.io;
	using java.util;
	using com.fenvovio.jgl;
	using com.renvonix.admin;
	using com.renvonix.admin.server;
	using com.renvonix.net;
	using com.renvonix.server;
	using com.renvonix.utils;
	using com.renvonix.repository.store;
	using com.ms.vjsharp.lang;

	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		/// <summary>
		/// Stores the workspace's file as a new version of storeItem and raises the item's size
		/// totals by this version's sizes; a versionNumber of -1 lets the store pick the number,
		/// any other value is passed on as the number to use.
		/// </summary>
		public virtual StoreVersion doCreateVersion(StoreItem storeItem, ISerializedWorkspace workspace, long blobUncompressedSize, String comment, String author, String timestamp, Profile constituents, int versionNumber)
			{
				Orb orb = Orb.getSingleton();
				// The workspace is moved local before narrowing so it can be cast to the concrete
				// SerializedWorkspace and its storage file read here.
				orb.moveObjectLocal(workspace);
				SerializedWorkspace serializedWorkspace = (SerializedWorkspace)orb.narrow(workspace);

				// Get dwx file
				File dwxFile = serializedWorkspace.getStorageFile();
				// fileSize ends up as the stored (compressed) byte count and dataSize as the
				// uncompressed byte count.
				long fileSize = 0;
				long dataSize = 0;
				
				// If file is already compressed, the blob uncompressed size will be the size of
				// of the dwx file, otherwise compression is performed and the compressed file
				// will be placed in the appropriate spot.
				if (blobUncompressedSize != 0L) {
					dataSize = blobUncompressedSize;
					fileSize = dwxFile.length();
				} else {
					// Example: a 1000-byte uncompressed file compressed to 300 bytes gives
					// dataSize 1000 and fileSize 300, and dwxFile now points at the compressed
					// file that the store receives.
					dataSize = dwxFile.length();
					dwxFile = getCompressedFile(dwxFile);
					fileSize = dwxFile.length();
				}

				// Create properties
				Profile profile = (Profile) serializedWorkspace.getProperties().MemberwiseClone();
				SList storeProperties = getPropertiesFromProfile(profile, constituents);
				storeProperties.add(new StoreProperty("Version_Author", 0, author));
				storeProperties.add(new StoreProperty("Version_Comment", 0, comment));
				storeProperties.add(new StoreProperty("Version_Timestamp", 0, timestamp));
				// On the version, TotalSize holds the stored size (fileSize) and TransferSize the
				// uncompressed size (dataSize).
				storeProperties.add(new StoreProperty("TotalSize", 0, Convert.ToString(fileSize)));
				storeProperties.add(new StoreProperty("TransferSize", 0, Convert.ToString(dataSize)));
				storeProperties.add(new StoreProperty("Last_Accessed_Time", 0, timestamp));
				storeProperties.add(new StoreProperty("Last_Accessed_Author", 0, author));

				// Sum up the total size
				SList itemProperties = new SList();
				itemProperties.add(new StoreProperty("Last_Modification_Time", 0, timestamp));
				itemProperties.add(new StoreProperty("Last_Modification_Author", 0, author));
				StoreProperty property = storeItem.getProperty("TotalSize");
				// A missing item property counts as 0; a present value must parse as a long.
				// Example: item TotalSize 500 plus a 300-byte version writes TotalSize 800.
				long totalSize = ((property != null) ? java.lang.Long.parseLong((string) property.getValue()) : 0L);
				property = storeItem.getProperty("TransferSize");
				long transferSize = ((property != null) ? java.lang.Long.parseLong((string) property.getValue()) : 0L);
				itemProperties.add(new StoreProperty("TotalSize", 0, Convert.ToString(totalSize + fileSize)));
				itemProperties.add(new StoreProperty("TransferSize", 0, Convert.ToString(transferSize + dataSize)));
				// The in-memory item is updated here, and the same itemProperties list is also
				// handed to the store with the new version.
				storeItem.updateProperties(itemProperties);
				// Only -1 selects the overload without a version number; every other value,
				// including the reused number from doOverwriteVersion, goes to the numbered
				// overload.
				return ((versionNumber == - 1)? this.store.createVersion(storeItem.getItemReference(), dwxFile, storeProperties, itemProperties): this.store.createVersion(storeItem.getItemReference(), dwxFile, storeProperties, itemProperties, versionNumber));
			}
		/// <summary>
		/// Replaces the item's current active version with the workspace contents under the same
		/// version number, keeping the item's size totals consistent by subtracting before
		/// re-adding.
		/// </summary>
		public virtual StoreVersion doOverwriteVersion(StoreItem storeItem, ISerializedWorkspace workspace, String comment, String author, String timestamp, int activeVersion)
			{
				int number = storeItem.getActiveVersionNumber();
				StoreVersion storeVersion = storeItem.getVersion(number);
				// The sizes of the version being replaced are read before it is deleted, since
				// they cannot be read afterwards.
				long totalSubtraction = 0;
				long transferSubtraction = 0;
				StoreProperty property = storeVersion.getProperty("TotalSize");
				if(property != null)
					totalSubtraction += java.lang.Long.parseLong((string)property.getValue());
				property = storeVersion.getProperty("TransferSize");
				if(property != null)
					transferSubtraction += java.lang.Long.parseLong((string)property.getValue());

				SList vSet = new SList();
				vSet.add(storeVersion.getVersionReference());
				// The old version is deleted first so that the numbered createVersion in
				// doCreateVersion can reuse its number.
				store.deleteObjects(vSet);

				property = storeItem.getProperty("TotalSize");
				long totalSize = ((property != null) ? java.lang.Long.parseLong((string) property.getValue()) : 0L);
				property = storeItem.getProperty("TransferSize");
				long transferSize = ((property != null) ? java.lang.Long.parseLong((string) property.getValue()) : 0L);
				SList itemProperties = new SList();
				// Example: item TotalSize 800 and an old version of 300 leave 500 here;
				// doCreateVersion then adds the new version's size on top.
				itemProperties.add(new StoreProperty("TotalSize", 0, Convert.ToString(totalSize - totalSubtraction)));
				itemProperties.add(new StoreProperty("TransferSize", 0, Convert.ToString(transferSize - transferSubtraction)));
				storeItem.updateProperties(itemProperties);

				// Passing 0 as the uncompressed size makes doCreateVersion compress the workspace
				// file; constituents are null and the old active number is reused.
				return doCreateVersion(storeItem, workspace, 0, comment, author, timestamp, null, number);
			}
			#region Private Methods
		/// <summary>
		/// Deletes one folder given its folder reference string; StoreExceptions are printed and
		/// rethrown wrapped in a RepositoryException.
		/// </summary>
		public virtual void doDestroyFolder(String folderReference)
		{
			try
			{
				StoreCollectionReference storeCollectionReference = createStoreCollectionReference(folderReference);
				SList referenceList = new SList();
				referenceList.add(storeCollectionReference);
				store.deleteObjects(referenceList);
			}
			catch(StoreException se)
			{
				StoreException e;
				e = se;
				e.printStackTrace();
				throw new RepositoryException(e);
			}
		}
		/// <summary>
		/// An empty sequence makes no store call; otherwise every reference string is converted
		/// first so the store receives a single deleteObjects call.
		/// </summary>
		public virtual void doDestroyFolders(Sequence folderReferences)
		{
			if(folderReferences.size() > 0)
			{
				try
				{
					SList referenceList = new SList();
					ForwardIterator it = folderReferences.start();
					while(!it.atEnd())
					{
						String folderReference = (String) it.nextElement();
						referenceList.add(createStoreCollectionReference(folderReference));
					}
					store.deleteObjects(referenceList);
				}
				catch(StoreException se)
				{
					StoreException e;
					e = se;
					e.printStackTrace();
					throw new RepositoryException(e);
				}
			}
		}
		/// <summary>
		/// Passes the references straight to the store with no conversion and no wrapping of store
		/// exceptions.
		/// </summary>
		public virtual void doDestroyObjects(Sequence referenceList)
		{
			store.deleteObjects(referenceList);
		}
		/// <summary>
		/// Returns the flattened constituents profile built from the version's "constituents"
		/// property, or an empty list when the version has none.
		/// </summary>
		public virtual Sequence doGetConstituents(StoreVersion version)
		{
			StoreProperty constituentsProp = version.getProperty("constituents");
			Sequence constituents;
			if(constituentsProp != null)
			{
				Profile constituentsProfile = createConstituentsProfile(constituentsProp);
				constituents = constituentsProfile.getFlattenedProfile();
			}
			else
				constituents = new SList();
			return constituents;
		}
		/// <summary>
		/// The repository owner gets the owner view of the folder; every other user gets the
		/// visitor view, which also receives the user context.
		/// </summary>
		public virtual FolderThumbnail doGetFoldersOnly(UserContext userContext, String folderReference)
		{
					FolderThumbnail fThumb;
					if(owner.Equals(userContext.getUser()))
						fThumb = getFoldersOnlyForOwner(folderReference);
					else
						fThumb = getFoldersOnlyForVisitor(userContext, folderReference);
					return fThumb;
		}
		/// <summary>
		/// Rebuilds the folder reference string from this repository's identifier and the
		/// collection's folder path, then defers to doGetFoldersOnly.
		/// </summary>
		public virtual FolderThumbnail doGetFoldersOnlyAbsolute(UserContext userContext, StoreCollectionReference collectionRef)
		{
			ReferenceParser parser = ReferenceParser.createParser(identifier.ToString());
			parser.setFolderPath(collectionRef.getFolderPath());
			String folderReference = parser.getFolderReference();
			return doGetFoldersOnly(userContext, folderReference);

		}
		/// <summary>
		/// Notes are kept as five parallel multi-valued item properties; value i of each forms one
		/// Note. Only Note_ID is checked, so the other four must exist with at least as many
		/// values, as they are read at the same index.
		/// </summary>
		public virtual Sequence doGetNoteHistory(StoreItem storeItem)
		{
			SList notes = new SList();
			StoreProperty noteIDProp = storeItem.getProperty("Note_ID");
			if(noteIDProp != null)
			{
				StoreProperty noteAuthorProp	= storeItem.getProperty("Note_Author");
				StoreProperty noteSubjectProp	= storeItem.getProperty("Note_Subject");
				StoreProperty noteTextProp		= storeItem.getProperty("Note_Text");
				StoreProperty noteTimestampProp = storeItem.getProperty("Note_Timestamp");
				for(int i = 0; i < noteIDProp.getLength(); i++)
				{
					long noteID		   = java.lang.Long.parseLong((string) noteIDProp.getValue(i));
					String noteSubject = (string)    noteSubjectProp.getValue(i);
					// The timestamp string is parsed with the java.util.Date string constructor.
					Date noteTimestamp = new Date	((string) noteTimestampProp.getValue(i));
					String noteAuthor  = (string)    noteAuthorProp.getValue(i);
					String noteText    = (string)    noteTextProp.getValue(i);
					notes.add(new Note(noteAuthor, noteSubject, noteText, noteTimestamp, noteID));
				}
			}
			return notes;
		}
		/// <summary>
		/// Appends a label to the item when the user passes the access check with level 2;
		/// otherwise nothing is written and no error is raised.
		/// </summary>
		public virtual void doLabelItem(UserContext userContext, StoreItemReference storeItemRef, String label)
		{
			SecureObjectLock3 itemLock = getItemLock(storeItemRef);
			if(checkAccess(itemLock, userContext, 2L))
			{
				SList keywords = new SList();
				keywords.add("Label_ID");
				keywords.add("Label_Text");
				keywords.add("Label_VersionNumber");
				keywords.add("Label_Timestamp");
				keywords.add("Label_Author");
				// Only the five label properties are fetched, one parallel list per field, so one
				// label is the values at the same position in each list.
				StoreMapping mapping = store.getObjectProperties(storeItemRef, StoreWhere.where().nameIn(keywords));
				int activeVersion = store.getItemActiveVersionNumber(storeItemRef);
				SList newProperties = new SList();
				StoreProperty existingProperty = mapping.getProperty("Label_ID");
				// Only Label_ID is checked, so the other four label properties are expected to
				// exist whenever it does, and each gets one value appended to stay aligned.
				if(existingProperty != null)
				{
					// The label ID is the current time in milliseconds, so two labels made in the
					// same millisecond share an ID.
					StoreProperty newProperty = StoreProperty.addValue(existingProperty, (new java.lang.Long(java.lang.System.currentTimeMillis())).ToString());
					newProperties.add(newProperty);
					existingProperty = mapping.getProperty("Label_Text");
					newProperty = StoreProperty.addValue(existingProperty, label);
					newProperties.add(newProperty);
					existingProperty = mapping.getProperty("Label_VersionNumber");
					newProperty = StoreProperty.addValue(existingProperty, (new java.lang.Integer(activeVersion)));
					newProperties.add(newProperty);
					existingProperty = mapping.getProperty("Label_Timestamp");
					newProperty = StoreProperty.addValue(existingProperty, (new Date()).toGMTString());
					newProperties.add(newProperty);
					existingProperty = mapping.getProperty("Label_Author");
					newProperty = StoreProperty.addValue(existingProperty, userContext.getUser().toNonLocalizedString());
					newProperties.add(newProperty);
				}					
				else
				{
					// The first label on an item creates the five properties, here with type 4.
					StoreProperty prop = new StoreProperty("Label_ID", 4, (new java.lang.Long(java.lang.System.currentTimeMillis())).ToString());
					newProperties.add(prop);
					prop = new StoreProperty("Label_Text", 4, label);
					newProperties.add(prop);
					prop = new StoreProperty("Label_VersionNumber", 4, (new java.lang.Integer(activeVersion)));
					newProperties.add(prop);
					prop = new StoreProperty("Label_Timestamp", 4, (new Date()).toGMTString());
					newProperties.add(prop);
					prop = new StoreProperty("Label_Author", 4, userContext.getUser().toNonLocalizedString());
					newProperties.add(prop);
				}
				// All five properties are written in one store call, keeping the parallel lists in
				// step.
				store.setObjectProperties(storeItemRef, newProperties);
			}
		}
		/// <summary>
		/// Labels a folder tree depth-first: subfolders are handled before this folder's items, and
		/// every item is checked for access on its own, so denied items are skipped.
		/// </summary>
		public virtual void doLabelFolder(UserContext userContext, StoreCollection collection, String label)
		{
			Sequence subCollections = collection.getSubCollections();
			ForwardIterator it = subCollections.start();
			while(!it.atEnd())
			{
				StoreCollection currentCollection = (StoreCollection) it.nextElement();
				doLabelFolder(userContext, currentCollection, label);
			}
			Sequence items = collection.getItems();
			ForwardIterator it2 = items.start();
			while(!it2.atEnd())
			{
				StoreItem currentItem = (StoreItem) it2.nextElement();
				doLabelItem(userContext, currentItem.getItemReference(), label);
			}
		}
		#region Locking/Unlocking
		/// <summary>
		/// Locks one item by wrapping it in a list; the per-item results from doLockItems are
		/// discarded.
		/// </summary>
		public virtual void doLockItem(StoreItem storeItem, UserContext userContext, bool reportConflict)
		{
			SList storeItemList = new SList();
			storeItemList.add(storeItem);
			doLockItems(storeItemList, userContext, reportConflict);
		}
		/// <summary>
		/// Locks every unlocked item for the context's user and returns one CheckInOutData per
		/// input item, true for newly locked items and false for items that already had a lock.
		/// </summary>
		public virtual Sequence doLockItems(Sequence storeItems, UserContext userContext, bool reportConflict)
		{
			SList resultData = new SList();
			// Users bound to this context; a lock held by any of them is not treated as a
			// conflict.
			Sequence visitingUsersSnapshot = ServerContext.getSingleton().getUsersForContext(userContext);
			// One timestamp is shared by all items locked in this call.
			String dateString = (new Date()).toGMTString();
			BoundUser lockingUser = null;
			SList conflicts = new SList();
			SList jglPairs  = new SList();
			ForwardIterator it = storeItems.start();
			while(!it.atEnd())
			{
				StoreItem currentItem = (StoreItem) it.nextElement();
				StoreProperty lockUserIDProp = currentItem.getProperty("LockUserID");
				// An item counts as unlocked only when it has no LockUserID property.
				if(lockUserIDProp == null)
				{
					// lock up the item
					int checkedOutVersion = currentItem.getActiveVersionNumber();
					SList newProperties = new SList();
					newProperties.add(new StoreProperty("LockUserID", 0, userContext.getUser().toNonLocalizedString()));
					newProperties.add(new StoreProperty("LockDate", 0, dateString));
					newProperties.add(new StoreProperty("Checked_Out_Version", 0, (new java.lang.Integer(checkedOutVersion))));
					jglPairs.add(new Pair(currentItem.getItemReference(), newProperties));
					currentItem.updateProperties(newProperties);
					resultData.add(new CheckInOutData(this, currentItem, true));
				}
				else
				{
					BoundUser existingLockingUser = new BoundUser((string) lockUserIDProp.getValue());
					// Only locks held by users outside the context's set are conflicts; the first
					// such holder is the user reported in the exception.
					if(!visitingUsersSnapshot.contains(existingLockingUser))
					{
						if(lockingUser == null)
							lockingUser = existingLockingUser;
						conflicts.add(createRepositoryReference(currentItem.getItemReference()));
					}
					resultData.add(new CheckInOutData(this, currentItem, false));
				}
			}
			// When reportConflict is set and a conflict exists, the exception stops the store
			// write below, though the in-memory items locked earlier in the loop were already
			// updated; when it is not set, conflicts are ignored and the other locks are written.
			if(conflicts.size() > 0)
				if(reportConflict)
				{
					UnableToCheckoutException ue = new LockedByOtherUserException(lockingUser);
					ue.setReferences(conflicts);
					throw ue;
				}
			if(jglPairs.size() > 0)
			{
				store.setObjectsProperties(jglPairs);		// This could be slow!
			}
			return resultData;
		}
		#endregion

		#region Recycle Bin
		/// <summary>
		/// Loads the items (active version only) and collections for the given references, then
		/// moves them with names laid out items-first to match the object order.
		/// </summary>
		public virtual Sequence doMoveReferencesToRecycleBin(Sequence storeItemReferences, String[] itemNames, Sequence storeCollectionRefs, String[] collectionNames)
		{
			StoreWhere versionCriterion = StoreWhere.where().isActiveVersion();
			Sequence items = store.getItems(storeItemReferences, versionCriterion, StoreWhere.ALL, StoreWhere.ALL);
			Sequence collections = store.getCollections(storeCollectionRefs, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
			SList storeObjects = new SList();
			ForwardIterator itemIt = items.start();
			while(!itemIt.atEnd())
				storeObjects.add(itemIt.nextElement());
			ForwardIterator collectionIt = collections.start();
			while(!collectionIt.atEnd())
				storeObjects.add(collectionIt.nextElement());
			String[] names;
			int newSize = itemNames.Length + collectionNames.Length;
			// The sum of two array lengths is negative only when the int addition overflows.
			if(newSize < 0)
				throw new java.lang.NegativeArraySizeException();
			else
				names = new String[newSize];
			// Example: two item names and one folder name give a three-slot array with the folder
			// name at index 2; names are used by position, so the store must return one object per
			// reference in the same order.
			for(int j = 0; j < itemNames.Length; j++)
				names[j] = itemNames[j];
			for(int j = 0; j < collectionNames.Length; j++)
				names[j + itemNames.Length] = collectionNames[j];
			return doMoveObjectsToRecycleBin(storeObjects, names);
		}
		/// <summary>
		/// Renames each item or collection, reparents it under recycleBinRoot, records where it
		/// came from in type-3 properties, then commits all changes in one RecycleTransaction; the
		/// input sequence is returned.
		/// </summary>
		public virtual Sequence doMoveObjectsToRecycleBin(Sequence storeObjects, String[] recycledNames)
		{
			int index = 0;
			SList objectChanges = new SList();
			SList movedReferences = new SList();
			SList itemRenaming = new SList();
			SList collectionRenaming = new SList();
			ForwardIterator objectIt = storeObjects.start();
			do
			{
				// The do-while(true) loop with this break runs as a plain while loop over the
				// objects.
				if(objectIt.atEnd())
					break;
				StoreObject nextStoreObject = (StoreObject) objectIt.nextElement();
				if(nextStoreObject is StoreItem)
				{
					StoreItem currentItem = (StoreItem) nextStoreObject;
					StoreItemReference siRef = currentItem.getItemReference();
					StoreProperty totalSizeProperty = currentItem.getProperty("TotalSize");
					// A missing TotalSize records a size of "0".
					String size = (string) (totalSizeProperty == null ? "0" : totalSizeProperty.getValue());
					RepositoryReference rRef = createRepositoryReference(siRef);
					String newItemName;
					// Names are taken in order from recycledNames; without them the new name is
					// the old name followed by the current time in milliseconds.
					if(recycledNames != null)
						newItemName = recycledNames[index++];
					else
						newItemName = siRef.getName() + java.lang.System.currentTimeMillis();
					itemRenaming.add(new Pair(siRef, newItemName));
					// siRef is replaced by the reference returned from the rename, and that
					// reference is the one recorded in the changes and the moved list.
					siRef = new StoreItemReference(currentItem.rename(newItemName));
					currentItem.setStoreCollectionReference(recycleBinRoot);
					SList modifications = new SList();
					modifications.add(new StoreProperty("RecycleBin_OriginalLocation", 3, rRef.getItemReference()));
					modifications.add(new StoreProperty("RecycleBin_DeleteTime", 3, (new Date()).toGMTString()));
					modifications.add(new StoreProperty("RecycleBin_CollectionPath", 3, siRef.getCollectionReference().getCollectionPath()));
					modifications.add(new StoreProperty("RecycleBin_SizeInBytes", 3, size));
					currentItem.updateProperties(modifications);
					objectChanges.add(new Pair(siRef, modifications));
					movedReferences.add(siRef);
				}
				else
				if(nextStoreObject is StoreCollection)
				{
					StoreCollection currentCollection = (StoreCollection) nextStoreObject;
					StoreCollectionReference scRef = currentCollection.getCollectionReference();
					ReferenceParser parser = ReferenceParser.createParser(identifier.ToString());
					parser.setFolderPath(scRef.getFolderPath());
					String folderReference = parser.getFolderReference();
					// A folder's recorded size comes from getFolderSize on its rebuilt folder
					// reference.
					String size = Convert.ToString(getFolderSize(folderReference));
					String newFolderName;
					if(recycledNames != null)
						newFolderName = recycledNames[index++];
					else
						newFolderName = scRef.getCollectionName() + java.lang.System.currentTimeMillis();
					collectionRenaming.add(new Pair(scRef, newFolderName));
					scRef = new StoreCollectionReference(currentCollection.rename(newFolderName));
					currentCollection.setParentStoreCollectionReference(recycleBinRoot);
					SList cmodifications = new SList();
					cmodifications.add(new StoreProperty("RecycleBin_OriginalLocation",	3, folderReference));
					cmodifications.add(new StoreProperty("RecycleBin_DeleteTime", 3, (new Date()).toGMTString()));
					cmodifications.add(new StoreProperty("RecycleBin_CollectionPath", 3, scRef.getParentReference().getCollectionPath()));
					cmodifications.add(new StoreProperty("RecycleBin_SizeInBytes", 3, size));
					currentCollection.updateProperties(cmodifications);
					objectChanges.add(new Pair(scRef, cmodifications));
					movedReferences.add(scRef);
				}
			} while(true);

			// Renames, property changes and moved references are applied to the store together
			// through this transaction.
			IStoreTransaction transaction = new RecycleTransaction(this, itemRenaming, collectionRenaming, objectChanges, movedReferences);
			store.executeTransaction(transaction, null);

			return storeObjects;
		}

		/// <summary>
		/// Restores items and collections from the recycle bin to the folder path and name recorded
		/// when they were moved, then returns all inputs, items first and then collections.
		/// </summary>
		public virtual Sequence doMoveFromRecycleBin(Sequence storeItems, Sequence storeCollections)
		{
			// The four recycle-bin property names handed to the RestoreTransaction.
			SList jglProperties = new SList();
			jglProperties.add("RecycleBin_OriginalLocation");
			jglProperties.add("RecycleBin_CollectionPath");
			jglProperties.add("RecycleBin_DeleteTime");
			jglProperties.add("RecycleBin_SizeInBytes");
			SList renamingItems = new SList();
			ForwardIterator itemIt = storeItems.start();
			while(!itemIt.atEnd())
			{
				RestoreInformation ii = new RestoreInformation(this);
				StoreItem si = (StoreItem) itemIt.nextElement();
				ii.oldObjectRef = si.getItemReference();
				StoreProperty originalLocation	= si.getProperty("RecycleBin_OriginalLocation");
				StoreProperty collectionPath	= si.getProperty("RecycleBin_CollectionPath");
				// Objects lacking either recorded property get no restore entry but are still
				// included in the returned list.
				if((originalLocation != null) && (collectionPath != null))
				{
					String origLocation = (string) originalLocation.getValue();
					String colPath = (string) collectionPath.getValue();
					ii.@object = si;
					// The target collection is rebuilt from the stored collection path, and the
					// restored name is the item name parsed from the original location.
					ii.targetCollectionRef = new StoreCollectionReference(0, colPath);
					ReferenceParser parser = new ReferenceParser(origLocation);
					ii.newName = parser.getItemName();
					renamingItems.add(ii);
				}
			}
			ForwardIterator collectionIt = storeCollections.start();
			while(!collectionIt.atEnd())
			{
				RestoreInformation ci = new RestoreInformation(this);
				StoreCollection sc = (StoreCollection) collectionIt.nextElement();
				ci.oldObjectRef = sc.getCollectionReference();
				StoreProperty originalLocation	= sc.getProperty("RecycleBin_OriginalLocation");
				StoreProperty collectionPath	= sc.getProperty("RecycleBin_CollectionPath");
				if((originalLocation != null) && (collectionPath != null))
				{
					String origLocation = (string) originalLocation.getValue();
					String colPath = (string) collectionPath.getValue();
					ci.@object = sc;
					ci.targetCollectionRef = new StoreCollectionReference(0, colPath);
					ReferenceParser parser = new ReferenceParser(origLocation);
					// For collections the restored name is the folder name parsed from the
					// original location.
					ci.newName = parser.getFolderName();
					renamingItems.add(ci);
				}
			}

			IStoreTransaction transaction = new RestoreTransaction(this, renamingItems, jglProperties);
			store.executeTransaction(transaction, null);
			SList result = new SList();
			ForwardIterator it = storeItems.start();
			while(!it.atEnd())
			{
				result.add(it.nextElement());
			}
			ForwardIterator it2 = storeCollections.start();
			while(!it2.atEnd())
			{
				result.add(it2.nextElement());
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Renames the collection in the store and returns the reference the store reports for it.
		/// </summary>
		public virtual StoreCollectionReference doRenameFolder(StoreCollectionReference collectionRef, String newFolderName)
		{
			return store.renameCollection(collectionRef, newFolderName);
		}
		#endregion
	}
}
