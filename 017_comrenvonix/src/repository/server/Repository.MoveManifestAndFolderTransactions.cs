/*
 * Three store transactions carry out the repository side of moving and copying content, and a
 * fourth type holds a collection reference, a folder lock and three flags.
 * LoadCopyManifestTransaction and LoadMoveManifestTransaction walk a manifest's unloaded folders
 * and items and check the user's read or delete access. They record each entry in the manifest as
 * loaded or unavailable, and the move loader also records locks. When a temp location is
 * requested, they copy the accepted items there and add the size to the manifest. MoveTransaction
 * reads back the loaded entries the move manifest holds for this repository, brings remote items
 * in through a temp collection, and moves local folders and items under the target. It then tells
 * the other repositories whether the move finished.
 */
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.admin.server;
using com.renvonix.net;
using com.renvonix.repository.store;
using com.renvonix.executive.locale;
using com.renvonix.admin;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using System;
using System.ComponentModel;

namespace com.renvonix.repository.server
{
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		/// <summary>
		/// Runs one move for one repository in two phases. The first phase handles entries the
		/// manifest lists as remote to this repository's identifier, and the second handles entries
		/// listed as local to it. Either phase is skipped when its sequences are empty.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;"), JavaFlags(32), InnerAttribute]
		public class MoveTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[JavaThrownExceptions("1;java/lang/Throwable;")]
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// Stays false unless the catch block sets it, and the finally block reports it.
				bool moveFailed = false;
				try
				{
					Repository.LocalCopyResult localCopyResult = null;
					Map map = null;
					// An empty sequence skips the whole remote phase, so there is no temp
					// collection, transfer or progress start.
					Sequence loadedItemsRemoteTo = this.moveManifest.getLoadedItemsRemoteTo(this.repository.identifier);
					if (loadedItemsRemoteTo.size() > 0)
					{
						this.repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_TRANSFERIN"));
						// Three weights are given here, and three consumeInternal(1L) calls
						// follow: after the transfer, after the temp delete and after the
						// constituent update.
						this.repositoryProgress.startInternal(new int[]{90, 5, 5});
						// The name is the current time in milliseconds as decimal text; for
						// example, 12345 ms gives the collection name "12345" under temporaryRoot.
						string tempCollectionName = java.lang.Long.toString(java.lang.System.currentTimeMillis());
						com.renvonix.repository.store.StoreCollectionReference storeCollectionReference = store.createCollection(this.repository.temporaryRoot, tempCollectionName, null);
						// The agent gets the remote items and folders, the temp collection, the
						// guid and the shared progress object. The temp collection is read back
						// right after transfer, so the transferred content is expected to be
						// there.
						com.renvonix.repository.server.Repository.RemoteMoveTransferAgent remoteMoveTransferAgent = new com.renvonix.repository.server.Repository.RemoteMoveTransferAgent(this.repository, this.userContext, this.moveManifest, loadedItemsRemoteTo, this.moveManifest.getLoadedFoldersRemoteTo(this.repository.identifier), storeCollectionReference, this.guid, this.repositoryProgress);
						// The manifest's item locks must be handed over before transfer is called.
						remoteMoveTransferAgent.setItemLockMap(this.moveManifest.getItemLockMap());
						// Each entry of the returned map has a StoreItemReference as first and a
						// RepositoryReference as second, and both sides are used in the
						// constituent update below.
						map = remoteMoveTransferAgent.transfer();
						this.repositoryProgress.consumeInternal(1L);
						this.repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_MOVING_FILES_FROM"));
						// A depth of int.MaxValue reads the whole temp tree, and only the first
						// two filters select anything.
						com.renvonix.repository.store.StoreCollection collection = store.getCollection(storeCollectionReference, int.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
						Sequence items = collection.getItems();
						Sequence subCollections = collection.getSubCollections();
						// The target collection list holds just targetCollection, and
						// constituentsToAddProperties starts empty for moveFromTemp to use.
						SList sList = new SList();
						sList.add(this.targetCollection);
						SList constituentsToAddProperties = new SList();
						// The returned constituentMap maps references from the temp content to the
						// references they have after the move.
						localCopyResult = this.repository.moveFromTemp(this.userContext, subCollections, items, this.targetCollection, sList, constituentsToAddProperties);
						this.repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_DELETING_TEMP_FILES"));
						SList sList2 = new SList();
						sList2.add(storeCollectionReference);
						// The temp collection is deleted after moveFromTemp and before
						// constituents are updated, so the update works only from map and
						// constituentMap.
						store.deleteObjects(sList2);
						this.repositoryProgress.consumeInternal(1L);
						this.repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_UPDATING_CONSTITUEN"));
						// If either result is null, the constituent update is skipped, but the
						// progress slot is still consumed and the progress is stopped.
						if (localCopyResult != null && map != null)
						{
							HashMap hashMap = new HashMap();
							ForwardIterator forwardIterator = map.start();
							while (!forwardIterator.atEnd())
							{
								Pair pair = (Pair)forwardIterator.nextElement();
								com.renvonix.repository.store.StoreItemReference key = (com.renvonix.repository.store.StoreItemReference)pair.first;
								// For example, if the transfer map holds s1 → r1 and
								// constituentMap holds s1 → s2, then r1 is paired with a reference
								// made from s2. When s1 has no entry, buildUpdatedItemReference
								// derives one from the whole constituentMap.
								com.renvonix.repository.store.StoreItemReference storeItemReference = (com.renvonix.repository.store.StoreItemReference)localCopyResult.constituentMap.get(key);
								if (storeItemReference == null)
								{
									storeItemReference = this.repository.buildUpdatedItemReference(localCopyResult.constituentMap, key);
								}
								RepositoryReference value = this.repository.createRepositoryReference(storeItemReference);
								// Keyed by the transferred RepositoryReference, so a repeated
								// second value keeps only the last new reference.
								hashMap.put((RepositoryReference)pair.second, value);
							}
							Sequence constituentProperties = this.repository.getConstituentProperties(hashMap);
							// All constituent property changes are written in one store call.
							store.setObjectsProperties(constituentProperties);
						}
						this.repositoryProgress.consumeInternal(1L);
						// An exception earlier in the remote phase skips this stop call; the
						// finally block still runs.
						this.repositoryProgress.stopInternal();
					}
					// The local phase runs whether or not the remote phase ran.
					Sequence loadedFoldersLocalTo = this.moveManifest.getLoadedFoldersLocalTo(this.repository.identifier);
					Sequence loadedItemsLocalTo = this.moveManifest.getLoadedItemsLocalTo(this.repository.identifier);
					if (loadedFoldersLocalTo.size() > 0 || loadedItemsLocalTo.size() > 0)
					{
						// Each entry pairs a folder name with its lock. A RepositoryException for
						// one folder is ignored, so the remaining folders are still ensured.
						ForwardIterator forwardIterator2 = this.moveManifest.getFolderLockMap().start();
						while (!forwardIterator2.atEnd())
						{
							Pair pair2 = (Pair)forwardIterator2.nextElement();
							string name = (string)pair2.first;
							SecureObjectLock3 secureObjectLock = (SecureObjectLock3)pair2.second;
							try
							{
								com.renvonix.repository.store.StoreCollectionReference tempStoreReference = this.repository.createStoreCollectionReference(name);
								this.repository.ensureCollectionExists(tempStoreReference, secureObjectLock);
							}
							catch (RepositoryException)
							{
							}
						}
						// Each subfolder path is appended to targetFolderName and created with its
						// lock if needed. Unlike the loop above, an exception here ends the move
						// and sets moveFailed.
						ForwardIterator forwardIterator3 = this.moveManifest.getSubfolders().start();
						while (!forwardIterator3.atEnd())
						{
							Pair pair3 = (Pair)forwardIterator3.nextElement();
							string sourceFolderName = (string)pair3.first;
							SecureObjectLock3 secureObjectLock2 = (SecureObjectLock3)pair3.second;
							ReferenceParser referenceParser = new ReferenceParser(this.targetFolderName);
							referenceParser.addFolderToPath(sourceFolderName);
							com.renvonix.repository.store.StoreCollectionReference tempStoreReference2 = this.repository.createStoreCollectionReference(referenceParser.getFolderReference());
							this.repository.ensureCollectionExists(tempStoreReference2, secureObjectLock2);
						}
						// Groups the objects to move by the subfolder name they go under. One list
						// can hold both StoreItemReference and StoreCollectionReference values,
						// which are split apart again by type below.
						HashMap hashMap2 = new HashMap();
						if (loadedItemsLocalTo.size() > 0)
						{
							ForwardIterator forwardIterator4 = loadedItemsLocalTo.start();
							while (!forwardIterator4.atEnd())
							{
								Pair pair4 = (Pair)forwardIterator4.nextElement();
								RepositoryReference repositoryReference = (RepositoryReference)pair4.first;
								com.renvonix.repository.store.StoreItemReference item = this.repository.createStoreItemReference(repositoryReference);
								// For example, two items whose second value is "A" end up in one
								// list under key "A", and a folder whose path is also "A" joins
								// that same list.
								string key2 = (string)pair4.second;
								Sequence sequence = (Sequence)hashMap2.get(key2);
								if (sequence == null)
								{
									sequence = new SList();
									hashMap2.put(key2, sequence);
								}
								sequence.add(item);
							}
						}
						if (loadedFoldersLocalTo.size() > 0)
						{
							ForwardIterator forwardIterator5 = loadedFoldersLocalTo.start();
							while (!forwardIterator5.atEnd())
							{
								Pair pair5 = (Pair)forwardIterator5.nextElement();
								string name2 = (string)pair5.first;
								// The second value is a Pair whose first is the subfolder path,
								// the shape LoadMoveManifestTransaction records for subfolders;
								// the lock in that Pair is not used here.
								Pair pair6 = (Pair)pair5.second;
								string key3 = (string)pair6.first;
								com.renvonix.repository.store.StoreCollectionReference item2 = this.repository.createStoreCollectionReference(name2);
								Sequence sequence2 = (Sequence)hashMap2.get(key3);
								if (sequence2 == null)
								{
									sequence2 = new SList();
									hashMap2.put(key3, sequence2);
								}
								sequence2.add(item2);
							}
						}
						// Gathers every moved folder reference across all groups, so sources are
						// deleted only after every group has been moved.
						Sequence sequence3 = new SList();
						ForwardIterator forwardIterator6 = hashMap2.start();
						while (!forwardIterator6.atEnd())
						{
							Pair pair7 = (Pair)forwardIterator6.nextElement();
							string sourceFolderName2 = (string)pair7.first;
							Sequence sequence4 = (Sequence)pair7.second;
							// Each group's destination is targetFolderName with the group key
							// added as a folder, the same path the subfolder loop above ensured.
							ReferenceParser referenceParser2 = new ReferenceParser(this.targetFolderName);
							referenceParser2.addFolderToPath(sourceFolderName2);
							com.renvonix.repository.store.StoreCollectionReference tempStoreReference3 = this.repository.createStoreCollectionReference(referenceParser2.getFolderReference());
							SList sList3 = new SList();
							SList sList4 = new SList();
							ForwardIterator forwardIterator7 = sequence4.start();
							while (!forwardIterator7.atEnd())
							{
								object movedObject = forwardIterator7.nextElement();
								// Values of any other type are skipped without error.
								if (movedObject is com.renvonix.repository.store.StoreItemReference)
								{
									sList3.add(movedObject as com.renvonix.repository.store.StoreItemReference);
								}
								else if (movedObject is com.renvonix.repository.store.StoreCollectionReference)
								{
									sList4.add(movedObject as com.renvonix.repository.store.StoreCollectionReference);
									sequence3.add(movedObject as com.renvonix.repository.store.StoreCollectionReference);
								}
							}
							// Only active versions of the items are fetched, and the last two
							// filters select nothing.
							Sequence items2 = store.getItems(sList3, StoreWhere.where().isActiveVersion(), com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
							// Folders are read to full depth, with their items and subcollections
							// included.
							Sequence items3 = store.getCollections(sList4, int.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
							SList sList5 = new SList();
							SList sList6 = new SList();
							SList sList7 = new SList();
							// Fresh empty lists are passed for each group, so nothing carries over
							// between groups.
							Repository.LocalCopyResult localCopyResult2 = this.repository.moveLocal(this.userContext, items3, items2, tempStoreReference3, sList5, sList6, sList7);
						}
						// Each moved source folder is checked with doesExist and deleted in its
						// own call, so a folder that no longer exists is skipped.
						if (sequence3.size() > 0)
						{
							ForwardIterator forwardIterator8 = sequence3.start();
							while (!forwardIterator8.atEnd())
							{
								com.renvonix.repository.store.StoreCollectionReference storeCollectionReference2 = (com.renvonix.repository.store.StoreCollectionReference)forwardIterator8.nextElement();
								if (store.doesExist(storeCollectionReference2))
								{
									SList sList8 = new SList();
									sList8.add(storeCollectionReference2);
									store.deleteObjects(sList8);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					// A bare throw rethrows the caught exception with its stack trace intact.
					moveFailed = true;
					throw;
				}
				finally
				{
					// This runs on success and on failure. moveFailed is true only when an exception
					// escaped, so the other repositories learn whether the move completed. The
					// exception is still rethrown.
					this.repository.notifyReposThatMoveIsComplete(this.moveManifest, this.userContext, moveFailed);
				}
			}
			/// <summary>
			/// targetFolderName is the folder name that subfolder paths are built under.
			/// storeCollectionReference is the store collection that remote items land in.
			/// </summary>
			public MoveTransaction(Repository repository, MoveManifest moveManifest, RepositoryProgress repositoryProgress, UserContext userContext, com.renvonix.utils.Guid guid, com.renvonix.repository.store.StoreCollectionReference storeCollectionReference, string targetFolderName)
			{
				this.repository = repository;
				this.moveManifest = moveManifest;
				this.repositoryProgress = repositoryProgress;
				this.userContext = userContext;
				this.guid = guid;
				this.targetCollection = storeCollectionReference;
				this.targetFolderName = targetFolderName;
			}
			/// <summary>
			/// The enclosing Repository, on which every helper call in execute is made.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private Repository repository;
			[JavaFlags(16)]
			public readonly MoveManifest moveManifest;
			[JavaFlags(16)]
			public readonly RepositoryProgress repositoryProgress;
			/// <summary>
			/// Only the remote phase moves into targetCollection; the local phase builds its
			/// destinations from targetFolderName instead.
			/// </summary>
			[JavaFlags(16)]
			public readonly com.renvonix.repository.store.StoreCollectionReference targetCollection;
			[JavaFlags(16)]
			public readonly string targetFolderName;
			/// <summary>
			/// Used only as an argument to the transfer agent.
			/// </summary>
			[JavaFlags(16)]
			public readonly com.renvonix.utils.Guid guid;
			[JavaFlags(16)]
			public readonly UserContext userContext;
			/// <summary>
			/// ObjectImpl.clone is called first, and the object returned is the shallow copy from
			/// base.MemberwiseClone.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				// Delegates the text form to ObjectImpl.jloToString.
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Loads a copy manifest for this repository. Folders need read access, non-child items are
		/// marked loaded before their child references are loaded, and collected items can be
		/// copied to a temp location.
		/// </summary>
		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public class LoadCopyManifestTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// A new progress object is built from busyBodyItem on each execute call.
				RepositoryProgress repositoryProgress = new RepositoryProgress(this.busyBodyItem);
				repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST", (object)this.repository.identifier.name));
				SList sList = null;
				string tempLocationForRepo = null;
				// When useTempLocation is false, sList stays null and is passed down as null, and
				// the temp copy step at the end is skipped.
				if (this.useTempLocation)
				{
					sList = new SList();
					tempLocationForRepo = this.copyManifest.getTempLocationForRepo(this.repository.identifier);
				}
				// Each pair holds a folder reference as first and a string as second; the string
				// is passed to loadCollectionItems and stored with the loaded folder.
				Sequence unloadedFolders = this.copyManifest.getUnloadedFolders();
				ForwardIterator forwardIterator = unloadedFolders.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair)forwardIterator.nextElement();
					string folderReference = (string)pair.first;
					com.renvonix.repository.store.StoreCollectionReference storeCollectionReference = this.repository.createStoreCollectionReference(folderReference);
					repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST_1", storeCollectionReference.getCollectionName()));
					// Depth 1 with every filter set to ALL.
					com.renvonix.repository.store.StoreCollection storeCollection = store.getCollection(storeCollectionReference, 1, StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
					// A folder without read access is recorded as unavailable and not loaded, and
					// the loop moves on.
					if (!this.repository.doesUserHaveReadAccess(this.userContext, storeCollection))
					{
						this.copyManifest.addUnavailableFolder(folderReference);
					}
					else
					{
						this.repository.loadCollectionItems(this.userContext, this.copyManifest, storeCollection, (string)pair.second, sList, repositoryProgress);
						this.copyManifest.addLoadedFolder(folderReference, (string)pair.second);
					}
				}
				SList sList2 = new SList();
				// Each item is marked as a loaded constituent before loadManyChildReferences runs,
				// and is collected as a (reference, string) pair for that call.
				Sequence unloadedNonChildItemsForRepo = this.copyManifest.getUnloadedNonChildItemsForRepo(this.repository.identifier);
				ForwardIterator forwardIterator2 = unloadedNonChildItemsForRepo.start();
				while (!forwardIterator2.atEnd())
				{
					Pair pair2 = (Pair)forwardIterator2.nextElement();
					RepositoryReference rr = (RepositoryReference)pair2.first;
					this.copyManifest.addLoadedConstItem(rr, (string)pair2.second);
					sList2.add(new Pair(rr, pair2.second));
				}
				// This call is made even when sList2 is empty.
				this.repository.loadManyChildReferences(this.userContext, sList2, this.copyManifest, sList, repositoryProgress);
				if (sList != null && sList.size() > 0)
				{
					repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_COPYING_ITEMS_TO", (object)this.repository.identifier.name));
					// The size returned by the copy is added to the manifest's running transfer
					// size.
					long transferSize = this.repository.copyToTempLocation(sList, tempLocationForRepo, repositoryProgress);
					this.copyManifest.addToTransferSize(transferSize);
				}
			}
			public LoadCopyManifestTransaction(Repository repository, com.renvonix.utils.IBusyBodyItem busyBodyItem, bool useTempLocation, CopyManifest copyManifest, UserContext userContext)
			{
				this.repository = repository;
				this.busyBodyItem = busyBodyItem;
				this.useTempLocation = useTempLocation;
				this.copyManifest = copyManifest;
				this.userContext = userContext;
			}
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private Repository repository;
			[JavaFlags(16)]
			public readonly com.renvonix.utils.IBusyBodyItem busyBodyItem;
			[JavaFlags(16)]
			public readonly bool useTempLocation;
			[JavaFlags(16)]
			public readonly CopyManifest copyManifest;
			[JavaFlags(16)]
			public readonly UserContext userContext;
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Loads a move manifest for this repository. It requires delete access, records locks for
		/// loaded folders and items, and marks missing, unreadable or recycle-bin items as
		/// unavailable.
		/// </summary>
		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public class LoadMoveManifestTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				RepositoryProgress repositoryProgress = new RepositoryProgress(this.busyBodyItem);
				repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_MOVE_MANIFEST", (object)this.repository.identifier.name));
				SList sList = null;
				string tempLocationForRepo = null;
				if (this.useTempLocation)
				{
					sList = new SList();
					tempLocationForRepo = this.moveManifest.getTempLocationForRepo(this.repository.identifier);
				}
				Sequence unloadedFolders = this.moveManifest.getUnloadedFolders();
				ForwardIterator forwardIterator = unloadedFolders.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair)forwardIterator.nextElement();
					string folderReference = (string)pair.first;
					com.renvonix.repository.store.StoreCollectionReference storeCollectionReference = this.repository.createStoreCollectionReference(folderReference);
					repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_MOVE_MANIFEST_1", storeCollectionReference.getCollectionName()));
					com.renvonix.repository.store.StoreCollection storeCollection = store.getCollection(storeCollectionReference, 1, StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
					// A move needs delete access on the source folder, not just read access.
					if (!this.repository.doesUserHaveDeleteAccess(this.userContext, storeCollection))
					{
						this.moveManifest.addUnavailableFolder(folderReference);
					}
					else if (pair.second is string)
					{
						string rootFolderName = (string)pair.second;
						this.repository.loadCollection(this.userContext, this.moveManifest, storeCollection, rootFolderName, sList, repositoryProgress);
						SecureObjectLock3 folderLock = this.repository.getFolderLock(storeCollection);
						this.moveManifest.addLoadedFolder(folderReference, folderLock);
						ReferenceParser referenceParser = new ReferenceParser(folderReference);
						// The same lock is also recorded under the folder name with a leading
						// slash; for example, a folder name of "Docs" gives the key "/Docs".
						this.moveManifest.addLoadedFolderLock("/" + referenceParser.getFolderName(), folderLock);
					}
					else
					{
						// The subfolder and the loaded folder, as Pair(path, lock), are recorded
						// before loadCollection runs. That Pair is the shape MoveTransaction reads
						// back.
						string subfolderPath = (string)((Pair)pair.second).first;
						SecureObjectLock3 folderLock2 = this.repository.getFolderLock(storeCollection);
						this.moveManifest.addSubfolder(subfolderPath, folderLock2);
						this.moveManifest.addLoadedFolder(folderReference, new Pair(subfolderPath, folderLock2));
						this.repository.loadCollection(this.userContext, this.moveManifest, storeCollection, subfolderPath, sList, repositoryProgress);
					}
				}
				// sList2 holds store references built from each guid. hashMap maps each guid back
				// to the original RepositoryReference, so missing items can be reported in their
				// original form.
				SList sList2 = new SList();
				HashMap hashMap = new HashMap();
				Sequence unloadedItems = this.moveManifest.getUnloadedItems();
				ForwardIterator forwardIterator2 = unloadedItems.start();
				while (!forwardIterator2.atEnd())
				{
					Pair pair2 = (Pair)forwardIterator2.nextElement();
					RepositoryReference repositoryReference = (RepositoryReference)pair2.first;
					sList2.add(new com.renvonix.repository.store.StoreItemReference(repositoryReference.getGuid()));
					hashMap.put(repositoryReference.getGuid(), repositoryReference);
				}
				if (sList2.size() > 0)
				{
					SList sList3 = new SList();
					// The result maps each store reference to a Boolean telling whether it exists.
					HashMap hashMap2 = store.doObjectsExist(sList2);
					ForwardIterator forwardIterator3 = hashMap2.start();
					while (!forwardIterator3.atEnd())
					{
						Pair pair3 = (Pair)forwardIterator3.nextElement();
						com.renvonix.repository.store.StoreItemReference storeItemReference = (com.renvonix.repository.store.StoreItemReference)pair3.first;
						java.lang.Boolean boolean = (java.lang.Boolean)pair3.second;
						// Any value other than TRUE counts as missing, and the item is reported as
						// unavailable.
						if (boolean.Equals(java.lang.Boolean.TRUE))
						{
							sList3.add(storeItemReference);
						}
						else
						{
							RepositoryReference repositoryReference2 = (RepositoryReference)hashMap.get(storeItemReference.getGuid());
							this.moveManifest.addUnavailableItem(repositoryReference2);
						}
					}
					if (sList3.size() > 0)
					{
						// Only existing items are fetched, in their active version.
						Sequence items = store.getItems(sList3, StoreWhere.where().isActiveVersion(), StoreWhere.ALL, StoreWhere.ALL);
						ForwardIterator forwardIterator4 = items.start();
						while (!forwardIterator4.atEnd())
						{
							com.renvonix.repository.store.StoreItem storeItem = (com.renvonix.repository.store.StoreItem)forwardIterator4.nextElement();
							// The reference is rebuilt from the store item rather than taken from
							// hashMap.
							RepositoryReference repositoryReference3 = this.repository.createRepositoryReference(storeItem.getItemReference());
							// There are three outcomes. Without delete access the item is
							// unavailable, an item in the recycle bin is unavailable under its
							// recycle-bin reference, and otherwise its lock is recorded and it is
							// marked loaded.
							if (!this.repository.doesUserHaveDeleteAccess(this.userContext, storeItem))
							{
								this.moveManifest.addUnavailableItem(repositoryReference3);
							}
							else if (this.repository.isInRecycleBin(storeItem.getItemReference()))
							{
								this.moveManifest.addUnavailableItem(this.repository.createRepositoryReferenceForItemInRecycleBin(storeItem));
							}
							else
							{
								SecureObjectLock3 itemLock = this.repository.getItemLock(storeItem);
								this.moveManifest.addItemLock(repositoryReference3, itemLock);
								this.moveManifest.addLoadedItem(repositoryReference3);
								// The contains check stops an item already queued for the temp
								// copy from being added twice.
								if (sList != null && !sList.contains(repositoryReference3))
								{
									sList.add(repositoryReference3);
								}
							}
						}
					}
				}
				// Runs only when a temp location was requested and at least one item was queued.
				if (sList != null && sList.size() > 0)
				{
					repositoryProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_COPYING_ITEMS_TO", (object)this.repository.identifier.name));
					long transferSize = this.repository.copyToTempLocation(sList, tempLocationForRepo, repositoryProgress);
					this.moveManifest.addToTransferSize(transferSize);
				}
			}
			public LoadMoveManifestTransaction(Repository repository, com.renvonix.utils.IBusyBodyItem busyBodyItem, bool useTempLocation, MoveManifest moveManifest, UserContext userContext)
			{
				this.repository = repository;
				this.busyBodyItem = busyBodyItem;
				this.useTempLocation = useTempLocation;
				this.moveManifest = moveManifest;
				this.userContext = userContext;
			}
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private Repository repository;
			[JavaFlags(16)]
			public readonly com.renvonix.utils.IBusyBodyItem busyBodyItem;
			[JavaFlags(16)]
			public readonly bool useTempLocation;
			[JavaFlags(16)]
			public readonly MoveManifest moveManifest;
			[JavaFlags(16)]
			public readonly UserContext userContext;
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32), InnerAttribute, JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public partial class FolderTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			/// <summary>
			/// Holds the enclosing Repository like the other transactions here; it is private,
			/// while the remaining fields are public readonly.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private Repository repository;
			[JavaFlags(16)]
			public readonly bool firstOption;
			[JavaFlags(16)]
			public readonly com.renvonix.repository.store.StoreCollectionReference collectionReference;
			[JavaFlags(16)]
			public readonly bool secondOption;
			[JavaFlags(16)]
			public readonly bool thirdOption;
			[JavaFlags(16)]
			public readonly SecureObjectLock3 folderLock;
		}
	}
}
