/*
 * Copies folders and items within the store into a destination collection, stages items in a
 * temporary area and totals their transfer size, creates items with their bookkeeping properties,
 * creates the three root collections, checks read and delete access, and fills copy and move
 * manifests across repositories. copyLocal groups source references by relative target path in a
 * map, then copies each group with lock properties filtered out and returns the old-to-new mapping
 * in a LocalCopyResult. createItemLocal checks the folder lock and then calls doCreateItem, which
 * writes the workspace file together with item properties and version properties. The manifest
 * loaders loop until the manifest is complete, filling this repository's part through a store
 * transaction and asking every other repository for its part.
 */
using com.ms.vjsharp;

using com.renvonix.admin;
using com.renvonix.admin.server;
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;

using com.renvonix.repository.store;

namespace com.renvonix.repository.server
{
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber 
	{
		/// <summary>
		/// Builds a map from target path, relative to baseCollectionRef, to the store references to
		/// copy there, then copies each group. The result holds the source-to-copy item map, the
		/// destination references of the source folders plus the copies of items placed directly in
		/// the base, and the created folders plus every copy. existingCollections and
		/// newItemsAndFolders are caller lists that this method appends to.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private LocalCopyResult copyLocal(UserContext userContext, Sequence folders, Sequence items, StoreCollectionReference baseCollectionRef, Sequence existingCollections, Sequence newItemsAndFolders, RepositoryProgress progress)
		{
			Repository repository = this;
			// Holds, for each source folder, the reference it lands at (base plus folder name),
			// and later the copies of items copied straight into the base collection.
			SList sList = new SList();
			// Maps a relative target path string to the Sequence of store references to copy into
			// it.
			HashMap hashMap = new HashMap();
			ForwardIterator forwardIterator = folders.start();
			while (forwardIterator.atEnd() == false)
			{
				Pair pair = (Pair)forwardIterator.nextElement();
				System.String sourceFolderReference = ((System.String)pair.first);
				System.String targetPath = ((System.String)pair.second);
				StoreCollectionReference storeCollectionReference = createStoreCollectionReference(sourceFolderReference);
				ReferenceParser referenceParser = new ReferenceParser(sourceFolderReference);
				StoreCollectionReference storeCollectionReference2 = new StoreCollectionReference(baseCollectionRef, referenceParser.getFolderName());
				sList.add(storeCollectionReference2);
				// Owner: an existing destination folder is merged by queuing the source's
				// children, while a missing one is queued whole under targetPath. Other users
				// always have the children expanded by addChildrenToCopyMapForVisitor, which also
				// receives userContext.
				if (repository.isOwner(userContext))
				{
					if (this.store.doesExist(storeCollectionReference2))
					{
						existingCollections.add(storeCollectionReference2);
						// Fetched to depth Int32.MaxValue so nested children are available to
						// addChildrenToCopyMapForOwner.
						StoreCollection collection = this.store.getCollection(storeCollectionReference, (System.Int32.MaxValue), StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.NONE);
						repository.addChildrenToCopyMapForOwner(collection, hashMap, targetPath, baseCollectionRef, existingCollections);
					}
					else
					{
						Sequence sequence = ((Sequence)hashMap.get(targetPath));
						if (null == sequence)
						{
							sequence = new SList();
							hashMap.put(targetPath, sequence);
						}
						// Several folder pairs can share a target path; the contains check keeps a
						// reference from being queued twice.
						if (sequence.contains(storeCollectionReference) == false)
						{
							sequence.add(storeCollectionReference);
						}
					}
				}
				else
				{
					// Differs from the owner fetch in passing ALL as the fourth and fifth
					// StoreWhere arguments.
					StoreCollection collection2 = this.store.getCollection(storeCollectionReference, (System.Int32.MaxValue), StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE);
					repository.addChildrenToCopyMapForVisitor(userContext, collection2, hashMap, targetPath, baseCollectionRef, existingCollections);
				}
			}
			// Items are queued by GUID under their own target path, with the same create-on-demand
			// list and duplicate check that folders use.
			ForwardIterator forwardIterator2 = items.start();
			while (forwardIterator2.atEnd() == false)
			{
				Pair pair2 = (Pair)forwardIterator2.nextElement();
				RepositoryReference repositoryReference = ((RepositoryReference)pair2.first);
				System.String itemTargetPath = ((System.String)pair2.second);
				StoreItemReference storeItemReference = new StoreItemReference(repositoryReference.getGuid());
				Sequence sequence2 = ((Sequence)hashMap.get(itemTargetPath));
				if (null == sequence2)
				{
					sequence2 = new SList();
					hashMap.put(itemTargetPath, sequence2);
				}
				if (sequence2.contains(storeItemReference) == false)
				{
					sequence2.add(storeItemReference);
				}
			}
			// These names feed a not().nameIn filter on every copy below, so copies leave out the
			// source's lock user, lock date and the lock and child-lock properties.
			SList lockPropertyNames = new SList();
			lockPropertyNames.add("LockUserID");
			lockPropertyNames.add("LockDate");
			lockPropertyNames.add(PROPERTY_LOCK_SERVER_ALIAS);
			lockPropertyNames.add(PROPERTY_LOCK_OBJECT_TYPE);
			lockPropertyNames.add(PROPERTY_LOCK_DEFAULT_ACCESS);
			lockPropertyNames.add(PROPERTY_LOCK_PRINCIPAL_COUNT);
			lockPropertyNames.add(PROPERTY_LOCK_PRINCIPAL_ID);
			lockPropertyNames.add(PROPERTY_LOCK_PRINCIPAL_ACCESS);
			lockPropertyNames.add(PROPERTY_LOCK_PRINCIPAL_NOTIFICATION);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_OBJECT_COUNT);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_OBJECT_TYPE);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_DEFAULT_ACCESS);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_PRINCIPAL_COUNT);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_PRINCIPAL_ID);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_PRINCIPAL_ACCESS);
			lockPropertyNames.add(PROPERTY_LOCK_CHILD_PRINCIPAL_NOTIFICATION);
			// sList3 gathers created destination folders and every copied object; hashMap2 maps
			// each source item's RepositoryReference to its copy's.
			SList sList3 = new SList();
			HashMap hashMap2 = new HashMap();
			ForwardIterator forwardIterator3 = hashMap.start();
			while (forwardIterator3.atEnd() == false)
			{
				Pair pair3 = (Pair)forwardIterator3.nextElement();
				System.String relativePath = ((System.String)pair3.first);
				Sequence sequence3 = ((Sequence)pair3.second);
				// The two parts are concatenated with no separator: base "/A" with relative "/B"
				// gives "/A/B", and relative "" targets the base collection itself.
				System.String destinationPath = new System.Text.StringBuilder().Append(baseCollectionRef.getCollectionPath()).Append(relativePath).ToString();
				StoreCollectionReference storeCollectionReference3 = new StoreCollectionReference(0, destinationPath);
				// A missing destination is created through ensureFolderExists, using a folder
				// reference built from this repository's identifier and the destination's folder
				// path.
				if (false == this.store.doesExist(storeCollectionReference3))
				{
					ReferenceParser referenceParser2 = ReferenceParser.createParser(identifier.ToString());
					referenceParser2.addFolderToPath(storeCollectionReference3.getFolderPath());
					System.String folderReference = referenceParser2.getFolderReference();
					System.String createdFolderReference = ensureFolderExists(folderReference);
					if (null != createdFolderReference)
					{
						StoreCollectionReference storeCollectionReference4 = createStoreCollectionReference(createdFolderReference);
						// Skips the new folder when a listed collection's path occurs within its
						// path, so a folder created under one already recorded is not recorded
						// again.
						if (repository.doesListContainParentRef(newItemsAndFolders, storeCollectionReference4) == false)
						{
							newItemsAndFolders.add(storeCollectionReference4);
						}
						if (repository.doesListContainParentRef(sList3, storeCollectionReference4) == false)
						{
							sList3.add(storeCollectionReference4);
						}
					}
				}
				// A group with no references is not copied, though its destination folder may
				// already have been created above.
				if (sequence3.size() > 0)
				{
					StoreWhere where = StoreWhere.where().not().nameIn(lockPropertyNames);
					// The returned StoreMapping pairs each source reference with the reference of
					// its copy.
					StoreMapping storeMapping = this.store.copyToCollection(sequence3, storeCollectionReference3, where);
					ForwardIterator forwardIterator4 = sequence3.start();
					while (forwardIterator4.atEnd() == false)
					{
						StoreObjectReference storeObjectReference = ((StoreObjectReference)forwardIterator4.nextElement());
						StoreObjectReference newReferenceFor = storeMapping.getNewReferenceFor(storeObjectReference);
						sList3.add(newReferenceFor);
					}
					// Relative path "" means the group landed directly in the base collection, so
					// its item copies join sList beside the folder destinations.
					if (relativePath.Equals(""))
					{
						ForwardIterator forwardIterator5 = sequence3.start();
						while (forwardIterator5.atEnd() == false)
						{
							StoreObjectReference storeObjectReference2 = ((StoreObjectReference)forwardIterator5.nextElement());
							if (storeObjectReference2 is StoreItemReference)
							{
								StoreObjectReference newReferenceFor2 = storeMapping.getNewReferenceFor(storeObjectReference2);
								sList.add(newReferenceFor2);
							}
						}
					}
					// Each mapped copy goes into newItemsAndFolders; only item pairs enter
					// hashMap2, converted to RepositoryReferences.
					ForwardIterator forwardIterator6 = storeMapping.start();
					while (forwardIterator6.atEnd() == false)
					{
						Pair pair4 = (Pair)forwardIterator6.nextElement();
						StoreObjectReference storeObjectReference3 = ((StoreObjectReference)pair4.first);
						StoreObjectReference storeObjectReference4 = ((StoreObjectReference)pair4.second);
						if (storeObjectReference3 is StoreItemReference)
						{
							RepositoryReference repositoryReference2 = createRepositoryReference(((StoreItemReference)storeObjectReference3));
							RepositoryReference repositoryReference3 = createRepositoryReference(((StoreItemReference)storeObjectReference4));
							hashMap2.put(repositoryReference2, repositoryReference3);
						}
						newItemsAndFolders.add(storeObjectReference4);
					}
				}
			}
			return new LocalCopyResult(this, hashMap2, sList, sList3);
		}

		/// <summary>
		/// Copies each referenced item into temporaryRoot under tempLocation and the item's own
		/// folder path, sets each RepositoryReference's item type from its copy, and returns the
		/// sum of the TransferSize properties. Example: temporary root "/tmp", tempLocation "job"
		/// and folder path "/F" give "/tmp/job/F".
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private long copyToTempLocation(Sequence referenceList, System.String tempLocation, RepositoryProgress progress)
		{
			// Groups references by destination collection so each collection gets one
			// copyToCollection call.
			HashMap hashMap = new HashMap();
			ForwardIterator forwardIterator = referenceList.start();
			while (forwardIterator.atEnd() == false)
			{
				RepositoryReference repositoryReference = ((RepositoryReference)forwardIterator.nextElement());
				ReferenceParser referenceParser = new ReferenceParser(repositoryReference.getItemReference());
				System.String tempCollectionPath = new System.Text.StringBuilder().Append(temporaryRoot.getCollectionPath()).Append("/").Append(tempLocation).Append(referenceParser.getFolderPath()).ToString();
				StoreCollectionReference storeCollectionReference = new StoreCollectionReference(0, tempCollectionPath);
				Sequence sequence = ((Sequence)hashMap.get(storeCollectionReference));
				if (null == sequence)
				{
					sequence = new SList();
					hashMap.put(storeCollectionReference, sequence);
				}
				// A reference listed twice is copied only once.
				if (sequence.contains(repositoryReference) == false)
				{
					sequence.add(repositoryReference);
				}
			}
			SList sList = new SList();
			ForwardIterator forwardIterator2 = hashMap.start();
			while (forwardIterator2.atEnd() == false)
			{
				Pair pair = (Pair)forwardIterator2.nextElement();
				StoreCollectionReference storeCollectionReference2 = ((StoreCollectionReference)pair.first);
				Sequence sequence2 = ((Sequence)pair.second);
				// hashMap2 lets the copy loop below find the caller's RepositoryReference for each
				// store reference.
				HashMap hashMap2 = new HashMap();
				SList sList2 = new SList();
				ForwardIterator forwardIterator3 = sequence2.start();
				while (forwardIterator3.atEnd() == false)
				{
					RepositoryReference repositoryReference2 = ((RepositoryReference)forwardIterator3.nextElement());
					StoreItemReference storeItemReference = new StoreItemReference(repositoryReference2.getGuid());
					hashMap2.put(storeItemReference, repositoryReference2);
					sList2.add(storeItemReference);
					// sList collects the source references, so the size total below is read from
					// the source items, not the copies.
					sList.add(storeItemReference);
				}
				// The temporary folder must exist before copyToCollection writes into it.
				if (this.store.doesExist(storeCollectionReference2) == false)
				{
					ensureTempFolderExists(storeCollectionReference2);
				}
				// StoreWhere.ALL copies every property, unlike copyLocal's filter that drops lock
				// properties.
				StoreMapping storeMapping = this.store.copyToCollection(sList2, storeCollectionReference2, StoreWhere.ALL);
				ForwardIterator forwardIterator4 = sList2.start();
				while (forwardIterator4.atEnd() == false)
				{
					StoreItemReference storeItemReference2 = ((StoreItemReference)forwardIterator4.nextElement());
					StoreItemReference storeItemReference3 = ((StoreItemReference)storeMapping.getNewReferenceFor(storeItemReference2));
					RepositoryReference repositoryReference3 = ((RepositoryReference)hashMap2.get(storeItemReference2));
					// Updates the caller's RepositoryReference objects in place.
					repositoryReference3.setItemType(storeItemReference3.getItemType());
				}
			}
			System.Int64 transferSize = 0L;
			Sequence items = this.store.getItems(sList, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);
			ForwardIterator forwardIterator5 = items.start();
			while (forwardIterator5.atEnd() == false)
			{
				StoreItem storeItem = (StoreItem)forwardIterator5.nextElement();
				StoreProperty property = storeItem.getProperty("TransferSize");
				// Items lacking TransferSize add nothing; a value that is not a whole number makes
				// Int64.Parse throw.
				if (null != property)
				{
					transferSize += System.Int64.Parse(property.getValue().ToString());
				}
			}
			return transferSize;
		}

		/// <summary>
		/// Creates an item at itemReference if the user passes the folder lock check with mask 2,
		/// then reports it through notifyIfNecessary and an add-item event. A caller may pass
		/// preloaded folder locks keyed by collection reference; a folder missing from that map is
		/// looked up in the store. Passing any map, even one without this folder, turns off
		/// doCreateItem's existence check.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		private ItemThumbnail createItemLocal(UserContext userContext, System.String itemReference, Guid guid, ISerializedWorkspace initialWorkspace, System.String comment, HashMap storeCollectionReferenceToFolderLockMap)
		{
			Repository repository = this;
			// Thrown before the try block, so this exception is not passed through
			// makeRepositoryException.
			if (readOnlyMode) throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
			try
			{
				System.Int64 accessMask = 2L;
				ReferenceParser referenceParser = new ReferenceParser(itemReference);
				StoreCollectionReference storeCollectionReference = createStoreCollectionReference(referenceParser.getFolderReference());
				SecureObjectLock3 secureObjectLock = null;
				if (storeCollectionReferenceToFolderLockMap != null)
				{
					secureObjectLock = ((SecureObjectLock3)storeCollectionReferenceToFolderLockMap.get(storeCollectionReference));
				}
				if (secureObjectLock == null)
				{
					// Depth 0 is enough here because only the folder's own lock is read.
					StoreCollection collection = this.store.getCollection(storeCollectionReference, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
					secureObjectLock = repository.getFolderLock(collection);
				}
				if (repository.checkAccess(secureObjectLock, userContext, accessMask) == false)
				{
					throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_CREATE_ITEM", new System.Object[]
					{
						referenceParser.getItemName(),
						referenceParser.getFolderReferenceForDisplay()
					});
				}
				// The workspace must carry an Integer "secureObjectType"; if it is absent, the
				// call on null throws, and the catch below wraps it.
				java.lang.Integer secureObjectType = ((java.lang.Integer)initialWorkspace.getProperty("secureObjectType"));
				// The item receives the folder's child default lock for its type, not the folder's
				// own lock.
				SecureObjectLock3 childDefaultLock = secureObjectLock.getChildDefaultLock(secureObjectType.intValue());
				System.String author = userContext.getUser().ToString();
				System.Boolean initialWriteRefCountIncrementRequired = true;
				if (storeCollectionReferenceToFolderLockMap != null)
				{
					initialWriteRefCountIncrementRequired = false;
				}
				// Size 0 makes doCreateItem compress the file itself, and version -1 selects the
				// store overload without a version number. Passing the user as lockUser creates
				// the item with lock properties naming its creator.
				StoreItem storeItem = repository.doCreateItem(referenceParser.getItemName(), storeCollectionReference, userContext.getUser(), initialWorkspace, 0L, guid, comment, author, new java.util.Date().toGMTString(), childDefaultLock, null, null, -1, initialWriteRefCountIncrementRequired);
				ItemThumbnail itemThumbnail = repository.createItemThumbnail(storeItem);
				System.String userName = userContext.getUser().toShortestString();
				RepositoryReference repositoryReference = itemThumbnail.getRepositoryReference();
				repository.notifyIfNecessary(secureObjectLock, accessMask, repositoryReference, secureObjectType.intValue(), new System.Text.StringBuilder().Append(userName).Append(" created the object \"").Append(repositoryReference.toDisplayString()).Append("\".").ToString());
				repository.noteChanges(new ItemEvent(ItemEvent.TYPE_ADD_ITEM, new System.Object[]
				{
					itemThumbnail,
					childDefaultLock
				}));
				return itemThumbnail;
			}
			catch (System.Exception exception)
			{
				// Every exception, including the permission error above, goes through
				// makeRepositoryException.
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw repository.makeRepositoryException(t, null, true);
			}
		}

		/// <summary>
		/// Creates the main, recycle bin and temporary root collections in that order and stores
		/// each in its field. A StoreException is printed and rethrown as RepositoryException;
		/// roots created before the failure stay assigned.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		private void createRepository()
		{
			try
			{
				root = this.store.createRootCollection(0, ROOT_MAIN, null);
				recycleBinRoot = this.store.createRootCollection(0, ROOT_RECYCLEBIN, null);
				temporaryRoot = this.store.createRootCollection(0, ROOT_TEMPORARY, null);
			}
			catch (StoreException exception)
			{
				StoreException t = exception;
				t.printStackTrace();
				throw new RepositoryException(t);
			}
		}

		/// <summary>
		/// Makes the workspace local, derives sizes, validates the item type, assembles item and
		/// version properties, and asks the store to create the item. A nonzero
		/// blobUncompressedSize means the file is already compressed: 5000 with a 1200-byte file
		/// gives TransferSize 5000 and TotalSize 1200. With 0, TransferSize is the raw file length
		/// and TotalSize the length of the file from getCompressedFile.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/repository/RepositoryException;com/renvonix/net/OrbException;com/renvonix/repository/store/StoreException;")]
		private StoreItem doCreateItem(System.String itemName, StoreCollectionReference collectionRef, BoundUser lockUser, ISerializedWorkspace initialWorkspace, System.Int64 blobUncompressedSize, Guid guid, System.String comment, System.String author, System.String timestamp, SecureObjectLock3 itemLock, Sequence itemProperties, Profile constituents, System.Int32 versionNumber, System.Boolean checkFutureReference)
		{
			Repository repository = this;
			Orb singleton = Orb.getSingleton();
			// Moved local before being narrowed to the concrete SerializedWorkspace, whose
			// properties and storage file are read below.
			singleton.moveObjectLocal(initialWorkspace);
			SerializedWorkspace serializedWorkspace = ((SerializedWorkspace)singleton.narrow(initialWorkspace));
			Profile properties = serializedWorkspace.getProperties();
			java.io.File fileInfo = serializedWorkspace.getStorageFile();
			System.Int64 totalSize = 0L;
			System.Int64 transferSize = 0L;
			if (blobUncompressedSize != 0L)
			{
				transferSize = blobUncompressedSize;
				totalSize = fileInfo.length();
			}
			else
			{
				transferSize = fileInfo.length();
				fileInfo = getCompressedFile(fileInfo);
				totalSize = fileInfo.length();
			}
			System.Int32 itemType = RepositoryReference.determineItemType(properties);
			// determineItemType returning 0 is rejected before anything is written.
			if (itemType == 0)
			{
				throw new RepositoryException("ERR_REPO_INVALID_SECURE_OBJECT_TYPE", itemName);
			}
			// Fails when an item with the same name and type already exists in the collection.
			if (checkFutureReference)
			{
				StoreItemReference reference = new StoreItemReference(collectionRef, itemName, itemType);
				if (this.store.doesExist(reference))
				{
					throw new RepositoryUserException("SERVER_UNABLE_TO_CREATE_4", itemName);
				}
			}
			// Item properties start from the lock's properties, or an empty list, then the
			// caller's extras, then sizes and author and time stamps that all use one timestamp.
			Sequence sequence = ((itemLock != null) ? repository.lockToProperties(itemLock) : new SList());
			if (null != itemProperties)
			{
				ForwardIterator forwardIterator = itemProperties.start();
				while (forwardIterator.atEnd() == false)
				{
					sequence.add(forwardIterator.nextElement());
				}
			}
			sequence.add(new StoreProperty("TotalSize", 0, totalSize.ToString()));
			sequence.add(new StoreProperty("TransferSize", 0, transferSize.ToString()));
			sequence.add(new StoreProperty("Creation_Author", 0, author));
			sequence.add(new StoreProperty("Creation_Time", 0, timestamp));
			sequence.add(new StoreProperty("Last_Modification_Author", 0, author));
			sequence.add(new StoreProperty("Last_Modification_Time", 0, timestamp));
			sequence.add(new StoreProperty("Last_Accessed_Author", 0, author));
			sequence.add(new StoreProperty("Last_Accessed_Time", 0, timestamp));
			// With a lock user, the item starts checked out by that user at version 0.
			if (lockUser != null)
			{
				sequence.add(new StoreProperty("LockUserID", 0, lockUser.toNonLocalizedString()));
				sequence.add(new StoreProperty("LockDate", 0, timestamp));
				sequence.add(new StoreProperty("Checked_Out_Version", 0, new java.lang.Integer(0)));
			}
			// Version properties come from the workspace profile and constituents and repeat the
			// same sizes, author and timestamp.
			SList sList = repository.getPropertiesFromProfile(properties, constituents);
			sList.add(new StoreProperty("Version_Author", 0, author));
			sList.add(new StoreProperty("Version_Comment", 0, comment));
			sList.add(new StoreProperty("Version_Timestamp", 0, timestamp));
			sList.add(new StoreProperty("TotalSize", 0, totalSize.ToString()));
			sList.add(new StoreProperty("TransferSize", 0, transferSize.ToString()));
			sList.add(new StoreProperty("Last_Accessed_Author", 0, author));
			sList.add(new StoreProperty("Last_Accessed_Time", 0, timestamp));
			StoreItem result;
			// -1 selects the createItem overload without a version number; any other value is
			// passed to the store.
			if (versionNumber == -1)
			{
				result = this.store.createItem(collectionRef, itemName, itemType, sequence, fileInfo, guid, sList);
			}
			else
			{
				result = this.store.createItem(collectionRef, itemName, itemType, sequence, fileInfo, guid, sList, versionNumber);
			}
			return result;
		}

		/// <summary>
		/// Returns true when any StoreCollectionReference in list has a path occurring within
		/// collectionRef's path, by ordinal substring search; other elements are ignored. Example:
		/// a list holding "/A" and collectionRef "/A/B" gives true; an empty list gives false.
		/// </summary>
		private System.Boolean doesListContainParentRef(Sequence list, StoreCollectionReference collectionRef)
		{
			ForwardIterator forwardIterator = list.start();
			while (forwardIterator.atEnd() == false)
			{
				System.Object element = forwardIterator.nextElement();
				if (element is StoreCollectionReference)
				{
					StoreCollectionReference storeCollectionReference = ((StoreCollectionReference)element);
					System.String value = collectionRef.getCollectionPath();
					System.String value2 = storeCollectionReference.getCollectionPath();
					if (value.IndexOf(value2, System.StringComparison.Ordinal) != -1)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Owners always pass; everyone else is checked against the folder lock with mask 4, the
		/// same mask the item overload uses.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private System.Boolean doesUserHaveDeleteAccess(UserContext userContext, StoreCollection collection)
		{
			Repository repository = this;
			System.Boolean result;
			if (repository.isOwner(userContext))
			{
				result = true;
			}
			else
			{
				SecureObjectLock3 folderLock = repository.getFolderLock(collection);
				result = repository.checkAccess(folderLock, userContext, 4L);
			}
			return result;
		}

		/// <summary>
		/// As for a folder, but checked against the item's own lock.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private System.Boolean doesUserHaveDeleteAccess(UserContext userContext, StoreItem storeItem)
		{
			Repository repository = this;
			System.Boolean result;
			if (repository.isOwner(userContext))
			{
				result = true;
			}
			else
			{
				SecureObjectLock3 itemLock = repository.getItemLock(storeItem);
				result = repository.checkAccess(itemLock, userContext, 4L);
			}
			return result;
		}

		/// <summary>
		/// Owners always pass; everyone else is checked against the folder lock with mask 1, the
		/// mask both read checks use.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private System.Boolean doesUserHaveReadAccess(UserContext userContext, StoreCollection collection)
		{
			Repository repository = this;
			System.Boolean result;
			if (repository.isOwner(userContext))
			{
				result = true;
			}
			else
			{
				SecureObjectLock3 folderLock = repository.getFolderLock(collection);
				result = repository.checkAccess(folderLock, userContext, 1L);
			}
			return result;
		}

		/// <summary>
		/// As for a folder, but checked against the item's own lock.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private System.Boolean doesUserHaveReadAccess(UserContext userContext, StoreItem storeItem)
		{
			Repository repository = this;
			System.Boolean result;
			if (repository.isOwner(userContext))
			{
				result = true;
			}
			else
			{
				SecureObjectLock3 itemLock = repository.getItemLock(storeItem);
				result = repository.checkAccess(itemLock, userContext, 1L);
			}
			return result;
		}

		/// <summary>
		/// Loads the manifest repository by repository until nothing is pending: this repository
		/// fills its own part, every other one through its fillCopyManifest, which stages the items
		/// for this repository's endpoint. The part of a repository that fails is marked
		/// unavailable.
		/// </summary>
		private void loadManifest(UserContext userContext, CopyManifest manifest, IBusyBodyItem busyBody)
		{
			// The unloaded identifiers are fetched again on each pass, so repositories listed
			// after a combine are also loaded; the loop stops only when isComplete returns true.
			while (!manifest.isComplete())
			{
				for (ForwardIterator iterator = manifest.getUnloadedRepositoryIdentifiers().start(); !iterator.atEnd(); )
				{
					RepositoryIdentifier repositoryIdentifier = (RepositoryIdentifier) iterator.nextElement();
					CopyManifest repositoryManifest = manifest.getManifestForRepo(repositoryIdentifier);
					try
					{
						// The local fill passes copyToTemp false; a remote repository receives
						// this process's peer endpoint instead.
						manifest.combine(repositoryIdentifier.Equals(identifier) ? fillCopyManifest(userContext, repositoryManifest, false, busyBody)
							: RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryIdentifier).fillCopyManifest(userContext, repositoryManifest, Orb.getSingleton().getLocalPeerEndPoint(), busyBody));
					}
					catch (System.Exception)
					{
						manifest.combineAsUnavailable(repositoryManifest);
					}
				}
			}
		}

		/// <summary>
		/// As for a copy, with the move manifest and fillMoveManifest.
		/// </summary>
		private void loadManifest(UserContext userContext, MoveManifest manifest, IBusyBodyItem busyBody)
		{
			while (!manifest.isComplete())
			{
				for (ForwardIterator iterator = manifest.getUnloadedRepositoryIdentifiers().start(); !iterator.atEnd(); )
				{
					RepositoryIdentifier repositoryIdentifier = (RepositoryIdentifier) iterator.nextElement();
					MoveManifest repositoryManifest = manifest.getManifestForRepo(repositoryIdentifier);
					try
					{
						// Same branch as the copy loader, with fillMoveManifest on both the local
						// and the remote path.
						manifest.combine(repositoryIdentifier.Equals(identifier) ? fillMoveManifest(userContext, repositoryManifest, false, busyBody)
							: RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryIdentifier).fillMoveManifest(userContext, repositoryManifest, Orb.getSingleton().getLocalPeerEndPoint(), busyBody));
					}
					catch (System.Exception)
					{
						manifest.combineAsUnavailable(repositoryManifest);
					}
				}
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private CopyManifest fillCopyManifest(UserContext userContext, CopyManifest manifestToFill, System.Boolean copyToTemp, IBusyBodyItem busyBody)
		{
			// The manifest is filled in place inside a store transaction that reports progress to
			// busyBody, and the same object is returned.
			IStoreTransaction storeTransactionContainer = new LoadCopyManifestTransaction(this, busyBody, copyToTemp, manifestToFill, userContext);
			this.store.executeTransaction(storeTransactionContainer, new RepositoryProgress(busyBody, true));
			return manifestToFill;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
		private MoveManifest fillMoveManifest(UserContext userContext, MoveManifest manifestToFill, System.Boolean copyToTemp, IBusyBodyItem busyBody)
		{
			// Runs like the copy fill, but passes no progress object to the transaction.
			IStoreTransaction storeTransactionContainer = new LoadMoveManifestTransaction(this, busyBody, copyToTemp, manifestToFill, userContext);
			this.store.executeTransaction(storeTransactionContainer, null);
			return manifestToFill;
		}
	}
}
