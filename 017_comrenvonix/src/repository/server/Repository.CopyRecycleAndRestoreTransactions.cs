/*
 * Copies, moves, recycles and restores repository objects as store transactions, each run through
 * `execute(IRepositoryStore)`. `CopyTransaction` and `DoMoveTransaction` work in stages. First,
 * any sources held by other repositories are pulled by a transfer agent into a collection under
 * `temporaryRoot` named after the current millisecond time. Those contents are moved into the
 * destination and the temporary collection is deleted. Local sources are then handled, and
 * constituent properties are rewritten so references point at the new locations. Results are added
 * to lists handed in by the caller, who reads them after `execute`. `RecycleTransaction` renames,
 * updates properties and moves objects under `recycleBinRoot`, while `RestoreTransaction` applies
 * one `RestoreInformation` record per object.
 */
using System;
using System.Xml.XPath;

using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;

namespace com.renvonix.repository.server
{
	public partial class Repository:RemoteObservable, IRepository, IOrbEventSubscriber
	{
		public partial class CopyTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			/// <summary>
			/// Owning repository; supplies `identifier`, `temporaryRoot` and every helper used to
			/// move, copy and rebuild references.
			/// </summary>
			private readonly Repository ownerRepository;
			private readonly com.renvonix.repository.CopyManifest copyManifest;
			private readonly RepositoryProgress copyProgress;
			private readonly UserContext copyUserContext;
			private readonly com.renvonix.utils.Guid transactionId;
			/// <summary>
			/// Shared with the caller; `execute` sets `first` to `Boolean.TRUE` just before the
			/// remote transfer begins, and leaves it untouched when no source is remote.
			/// </summary>
			private readonly com.fenvovio.jgl.Pair transferState;
			private readonly com.renvonix.repository.store.StoreCollectionReference destination;
			/// <summary>
			/// Destination collections; passed to `copyLocal` and `moveFromTemp`, and read at depth
			/// 0 at the end to pick up each one's folder lock.
			/// </summary>
			private readonly com.fenvovio.jgl.SList destinationCollections;
			/// <summary>
			/// Caller-owned list of created objects; every stage adds an entry only if `contains`
			/// says it is not already there.
			/// </summary>
			private readonly com.fenvovio.jgl.SList createdObjects;
			/// <summary>
			/// Caller-owned undo entries, appended from the remote stage and then the local stage
			/// in that order, with no duplicate check.
			/// </summary>
			private readonly com.fenvovio.jgl.Sequence undoList;
			/// <summary>
			/// References of objects that arrived through the remote transfer, in their final
			/// locations; they are passed to `copyLocal` and later to `getSecurityProperties`.
			/// </summary>
			private readonly com.fenvovio.jgl.SList copiedReferences;

			/// <summary>
			/// Runs the remote stage (if any), the local copy, the constituent-reference rewrite
			/// and the security update, then writes all property updates in one
			/// `setObjectsProperties` call.
			/// </summary>
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// Maps each source `RepositoryReference` to the reference of its new copy; both
				// stages fill it before `getConstituentProperties` reads it.
				com.fenvovio.jgl.HashMap newReferenceMap = new com.fenvovio.jgl.HashMap();
				com.fenvovio.jgl.Sequence sourceFolders = copyManifest.getLoadedFoldersForLocalCopy(ownerRepository.identifier);
				com.fenvovio.jgl.Sequence sourceItems = copyManifest.getLoadedItemsForLocalCopy(ownerRepository.identifier);
				com.fenvovio.jgl.Sequence remoteSources = copyManifest.getLoadedItemsRemoteTo(ownerRepository.identifier);
				// True only when both a remote and a local stage will run. For example, 3 remote
				// items plus 1 local folder gives true and starts a 2-step sub-range. With 3
				// remote items alone it is false and no sub-range is started.
				bool finishing = remoteSources.size() > 0 && (sourceFolders.size() > 0 || sourceItems.size() > 0);
				if (finishing)
				{
					copyProgress.startInternal(2);
				}
				if (remoteSources.size() > 0)
				{
					copyProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_TRANSFERIN"));
					// The temporary collection is named with the current millisecond count and
					// created under `temporaryRoot`; it is deleted again once its contents are
					// moved out.
					System.String destinationRootSubName = System.Convert.ToString(java.lang.System.currentTimeMillis());
					com.renvonix.repository.store.StoreCollectionReference destinationRoot = store.createCollection(ownerRepository.temporaryRoot, destinationRootSubName, null);
					RemoteCopyTransferAgent transferAgent = new RemoteCopyTransferAgent(ownerRepository, copyUserContext, copyManifest, remoteSources, destinationRoot, transactionId, copyProgress);
					transferState.first = java.lang.Boolean.TRUE;
					// The returned map pairs each transferred item's `StoreItemReference` in the
					// temporary tree (first) with its source `RepositoryReference` (second), as
					// the casts below read it.
					com.fenvovio.jgl.Map constituentMap = transferAgent.transfer();
					// Depth `Int32.MaxValue` loads the whole temporary tree, so every nested item
					// and sub-collection is available to `moveFromTemp` and to
					// `findStoreCollection` below.
					com.renvonix.repository.store.StoreCollection recStoreCol = store.getCollection(destinationRoot, System.Int32.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					com.fenvovio.jgl.Sequence transferredItems = recStoreCol.getItems();
					com.fenvovio.jgl.Sequence transferredCollections = recStoreCol.getSubCollections();
					com.fenvovio.jgl.SList createdCollections = new com.fenvovio.jgl.SList();
					// Moves the temporary contents into the destination. Collections it creates go
					// into `createdCollections`. Its `constituentMap` translates temporary
					// references to final ones, and the loops below rely on that translation.
					LocalCopyResult result = ownerRepository.moveFromTemp(copyUserContext, transferredCollections, transferredItems, destination, destinationCollections, createdCollections);
					com.fenvovio.jgl.ForwardIterator createdIterator = result.createList.start();
					while (!createdIterator.atEnd())
					{
						object nextObject = createdIterator.nextElement();
						if (!createdObjects.contains(nextObject))
							createdObjects.add(nextObject);
					}
					com.fenvovio.jgl.ForwardIterator undoIterator = result.undoList.start();
					while (!undoIterator.atEnd())
					{
						undoList.add(undoIterator.nextElement());
					}
					// For each collection created by the move, every nested collection reference
					// in the temporary tree is translated to its final location and recorded in
					// `copiedReferences`; a collection not found in the temporary tree is skipped.
					com.fenvovio.jgl.ForwardIterator tCollIterator = createdCollections.start();
					while (!tCollIterator.atEnd())
					{
						com.renvonix.repository.store.StoreCollectionReference anRef = (com.renvonix.repository.store.StoreCollectionReference) tCollIterator.nextElement();
						com.renvonix.repository.store.StoreCollection collObject = ownerRepository.findStoreCollection(recStoreCol, anRef);
						if (collObject != null)
						{
							com.fenvovio.jgl.SList moveRefs = new com.fenvovio.jgl.SList();
							ownerRepository.getAllCollectionRefs(collObject, moveRefs);
							com.fenvovio.jgl.ForwardIterator mIterator = moveRefs.start();
							while (!mIterator.atEnd())
							{
								com.renvonix.repository.store.StoreCollectionReference aMovable = (com.renvonix.repository.store.StoreCollectionReference) mIterator.nextElement();
								com.renvonix.repository.store.StoreCollectionReference updatedRef = ownerRepository.buildUpdatedCollectionRef(result.constituentMap, aMovable);
								copiedReferences.add(updatedRef);
							}
						}
					}
					// For each transferred item, a direct lookup in the move result gives its
					// final reference. When absent, `buildUpdatedItemReference` derives it from
					// the same map. The source reference is then mapped to the new local one.
					com.fenvovio.jgl.ForwardIterator resultMapIterator = constituentMap.start();
					while (!resultMapIterator.atEnd())
					{
						com.fenvovio.jgl.Pair aPair = (com.fenvovio.jgl.Pair) resultMapIterator.nextElement();
						com.renvonix.repository.store.StoreItemReference key = (com.renvonix.repository.store.StoreItemReference) aPair.first;
						com.renvonix.repository.store.StoreItemReference finalVal = (com.renvonix.repository.store.StoreItemReference) result.constituentMap.get(key);
						if (finalVal == null)
							finalVal = ownerRepository.buildUpdatedItemReference(result.constituentMap, key);
						RepositoryReference remoteRef = ownerRepository.createRepositoryReference(finalVal);
						newReferenceMap.put((RepositoryReference) aPair.second, remoteRef);
						copiedReferences.add(finalVal);
					}
					com.fenvovio.jgl.SList deleteMe = new com.fenvovio.jgl.SList();
					deleteMe.add(destinationRoot);
					store.deleteObjects(deleteMe);
				}
				// make the local copy...
				if (finishing)
					copyProgress.consumeInternal(1);
				copyProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_COPYING"));
				// `copiedReferences` already holds the references added by the remote stage when
				// `copyLocal` receives it.
				LocalCopyResult localResult = ownerRepository.copyLocal(copyUserContext, sourceFolders, sourceItems, destination, destinationCollections, copiedReferences, copyProgress);
				com.fenvovio.jgl.ForwardIterator createdIt = localResult.createList.start();
				while (!createdIt.atEnd())
				{
					object tObject = createdIt.nextElement();
					if (!createdObjects.contains(tObject))
						createdObjects.add(tObject);
				}
				com.fenvovio.jgl.ForwardIterator undoIt1 = localResult.undoList.start();
				while (!undoIt1.atEnd())
				{
					undoList.add(undoIt1.nextElement());
				}
				// Local copy pairs go into `newReferenceMap` as they are, with no translation,
				// unlike the remote pairs above.
				com.fenvovio.jgl.ForwardIterator executedIterator = localResult.constituentMap.start();
				while (!executedIterator.atEnd())
				{
					com.fenvovio.jgl.Pair itemMapping = (com.fenvovio.jgl.Pair) executedIterator.nextElement();
					newReferenceMap.put(itemMapping.first, itemMapping.second);
				}
				// Ends the 2-step sub-range, then advances the outer progress; with no sub-range
				// only the outer step is consumed.
				if (finishing)
					copyProgress.stopInternal();
				copyProgress.consumeInternal(1);
				copyProgress.setProgressTextInternal(LString.getLocalizedString("SERVER_UPDATING_CONSTITUEN"));
				// Builds property updates from `newReferenceMap`; they are not written until the
				// final `setObjectsProperties` call.
				com.fenvovio.jgl.Sequence updatedConstProps = ownerRepository.getConstituentProperties(newReferenceMap);
				copyProgress.consumeInternal(1);
				//* finally, set the security objects on additions to the selected collection:
				com.fenvovio.jgl.HashMap collectionLockReferences = new com.fenvovio.jgl.HashMap();
				// Depth 0 reads only the destination collections themselves, each yielding the
				// folder lock keyed by its collection reference.
				com.fenvovio.jgl.Sequence storeCollectionParents = store.getCollections(destinationCollections, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
				com.fenvovio.jgl.ForwardIterator scpIter = storeCollectionParents.start();
				while (!scpIter.atEnd())
				{
					com.renvonix.repository.store.StoreCollection aCollection = (com.renvonix.repository.store.StoreCollection) scpIter.nextElement();
					SecureObjectLock3 folderLock = ownerRepository.getFolderLock(aCollection);
					collectionLockReferences.put(aCollection.getCollectionReference(), folderLock);
				}
				// Security updates are appended to the constituent updates so that one store call
				// writes both sets.
				com.fenvovio.jgl.Sequence securedStates = ownerRepository.getSecurityProperties(collectionLockReferences, copiedReferences);
				com.fenvovio.jgl.ForwardIterator secureIter = securedStates.start();
				while (!secureIter.atEnd())
				{
					updatedConstProps.add(secureIter.nextElement());
				}
				// okay, set the security and other properties...
				copyProgress.consumeInternal(1);
				store.setObjectsProperties(updatedConstProps);
				copyProgress.consumeInternal(1);
			}

			/// <summary>
			/// The lists are stored as given, not copied, so additions made by `execute` are
			/// visible to whoever created them; a null owner throws `NullReferenceException`.
			/// </summary>
			public CopyTransaction(Repository enclosingInstance, com.renvonix.repository.CopyManifest manifest, RepositoryProgress progress, UserContext userContext, com.renvonix.utils.Guid transactionId, com.fenvovio.jgl.Pair transferState, com.renvonix.repository.store.StoreCollectionReference destination, com.fenvovio.jgl.SList destinationCollections, com.fenvovio.jgl.SList createdObjects, com.fenvovio.jgl.Sequence undoList, com.fenvovio.jgl.SList copiedReferences)
			{
				this.ownerRepository = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
				this.copyManifest = manifest;
				this.copyProgress = progress;
				this.copyUserContext = userContext;
				this.transactionId = transactionId;
				this.transferState = transferState;
				this.destination = destination;
				this.destinationCollections = destinationCollections;
				this.createdObjects = createdObjects;
				this.undoList = undoList;
				this.copiedReferences = copiedReferences;
			}
		} // end of Inner CopyTransaction
		/// <summary>
		/// Moves objects into `destinationRef`. Remote sources are transferred through a temporary
		/// collection and local sources are moved with `moveLocal`. Subfolders created by a remote
		/// move are recorded in `targetManifest` with their folder locks.
		/// </summary>
		public class DoMoveTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			private Repository owner;
			public readonly MoveManifest sourceManifest;
			public readonly RepositoryProgress progress;
			public readonly com.fenvovio.jgl.SList createdObjects;
			public readonly com.renvonix.repository.store.StoreCollectionReference destinationRef;
			public readonly com.renvonix.utils.Guid transactionId;
			public readonly com.fenvovio.jgl.SList undoObjects;
			/// <summary>
			/// Receives each subfolder created under `destinationRef` by the remote move, as a path
			/// relative to the destination plus that folder's lock.
			/// </summary>
			public readonly MoveManifest targetManifest;
			public readonly UserContext userContext;
			/// <summary>
			/// `result` and `constituentMap` stay null unless remote sources exist, which later
			/// decides whether constituent properties are rewritten.
			/// </summary>
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				LocalCopyResult result = null;
				com.fenvovio.jgl.Map constituentMap = null;
				com.fenvovio.jgl.Sequence remoteSources = sourceManifest.getLoadedItemsRemoteTo(owner.identifier);
				if (remoteSources.size() > 0)
				{
					progress.setProgressTextInternal(LString.getLocalizedString("SERVER_TRANSFERIN"));
					// Progress sub-range: 95 for the transfer, 5 for moving out of and deleting
					// the temporary collection.
					progress.startInternal(new int[]{95, 5});
					System.String destinationRootSubName = System.Convert.ToString(java.lang.System.currentTimeMillis());
					com.renvonix.repository.store.StoreCollectionReference destinationRoot = store.createCollection(owner.temporaryRoot, destinationRootSubName, null);
					// Unlike the copy agent, the move agent also receives the folders remote to
					// this repository.
					RemoteMoveTransferAgent transferAgent = new RemoteMoveTransferAgent(owner, userContext, sourceManifest, remoteSources, sourceManifest.getLoadedFoldersRemoteTo(owner.identifier), destinationRoot, transactionId, progress);
					constituentMap = transferAgent.transfer();
					progress.consumeInternal(1);
					com.renvonix.repository.store.StoreCollection transferedStoreCol = store.getCollection(destinationRoot, System.Int32.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					com.fenvovio.jgl.Sequence transferredItems = transferedStoreCol.getItems();
					com.fenvovio.jgl.Sequence transferredCollections = transferedStoreCol.getSubCollections();
					progress.setProgressTextInternal(LString.getLocalizedString("SERVER_MOVING_FILES_FROM"));
					com.fenvovio.jgl.SList createdCollections = new com.fenvovio.jgl.SList();
					// Seeded with `destinationRef` so the loop below can recognise and skip the
					// destination itself.
					createdCollections.add(destinationRef);
					com.fenvovio.jgl.SList collectionsWhichShouldntBeCopied = new com.fenvovio.jgl.SList();
					// `createdCollections` goes where `CopyTransaction` passes its destination
					// collections, and `collectionsWhichShouldntBeCopied` goes where it passes its
					// created-collections list. Both lists are read after the call.
					result = owner.moveFromTemp(userContext, transferredCollections, transferredItems, destinationRef, createdCollections, collectionsWhichShouldntBeCopied);
					com.fenvovio.jgl.ForwardIterator mergedFoldersIterator = createdCollections.start();
					while (!mergedFoldersIterator.atEnd())
					{
						com.renvonix.repository.store.StoreCollectionReference aRef = (com.renvonix.repository.store.StoreCollectionReference) mergedFoldersIterator.nextElement();
						// For a collection whose path contains the destination path, the text
						// after the destination path's length becomes the subfolder. For example,
						// destination `/a/b` and collection `/a/b/c/d` give `/c/d`; a path without
						// a match is skipped.
						if (!aRef.Equals(destinationRef))
						{
							System.String versionSelectedFolderPath = aRef.getCollectionPath();
							System.String userFolderDestinationFolderRefPath = destinationRef.getCollectionPath();
							int foldPathStart = versionSelectedFolderPath.IndexOf(userFolderDestinationFolderRefPath, System.StringComparison.Ordinal);
							if (foldPathStart != -1)
							{
								System.String subDirectory = versionSelectedFolderPath.Substring(userFolderDestinationFolderRefPath.Length);
								SecureObjectLock3 folderLock = owner.getFolderLock(aRef);
								targetManifest.addSubfolder(subDirectory, folderLock);
							}
						}
					}
					// Each reference is translated through the move result to its final location
					// and added to `createdObjects` without a duplicate check.
					com.fenvovio.jgl.ForwardIterator createdIterator = collectionsWhichShouldntBeCopied.start();
					while (!createdIterator.atEnd())
					{
						com.renvonix.repository.store.StoreCollectionReference intermediateItemRef = (com.renvonix.repository.store.StoreCollectionReference) createdIterator.nextElement();
						com.renvonix.repository.store.StoreCollectionReference updatedItemRef = owner.buildUpdatedCollectionRef(result.constituentMap, intermediateItemRef);
						createdObjects.add(updatedItemRef);
					}
					com.fenvovio.jgl.ForwardIterator createdIt = result.createList.start();
					while (!createdIt.atEnd())
					{
						object nextObject = createdIt.nextElement();
						if (!createdObjects.contains(nextObject))
							createdObjects.add(nextObject);
					}
					com.fenvovio.jgl.ForwardIterator undoIterator = result.undoList.start();
					while (!undoIterator.atEnd())
					{
						undoObjects.add(undoIterator.nextElement());
					}
					// The temporary collection is removed after its contents have been moved and
					// recorded; this completes the 5-part and ends the sub-range.
					com.fenvovio.jgl.SList deleteMe = new com.fenvovio.jgl.SList();
					deleteMe.add(destinationRoot);
					progress.setProgressTextInternal(LString.getLocalizedString("SERVER_DELETING_TEMP_FILES"));
					store.deleteObjects(deleteMe);
					progress.consumeInternal(1);
					progress.stopInternal();
				}
				com.fenvovio.jgl.Sequence localSourcesFolders = sourceManifest.getLoadedFoldersLocalTo(owner.identifier);
				com.fenvovio.jgl.Sequence localSourcesItems = sourceManifest.getLoadedItemsLocalTo(owner.identifier);
				// The local stage runs only when the manifest lists local folders or items, in
				// three parts: 30 for loading items, 30 for loading collections, 40 for
				// `moveLocal`.
				if (localSourcesFolders.size() > 0 || localSourcesItems.size() > 0)
				{
					progress.setProgressTextInternal(LString.getLocalizedString("SERVER_MOVING"));
					progress.startInternal(new int[]{30, 30, 40});
					com.fenvovio.jgl.Sequence localSourceItems = new com.fenvovio.jgl.SList();
					if (localSourcesItems.size() > 0)
					{
						com.fenvovio.jgl.SList storeRefsItem = new com.fenvovio.jgl.SList();
						com.fenvovio.jgl.ForwardIterator locSrcItr = localSourcesItems.start();
						while (!locSrcItr.atEnd())
						{
							com.fenvovio.jgl.Pair aPair = (com.fenvovio.jgl.Pair) locSrcItr.nextElement();
							// Item entries carry a `RepositoryReference` as `first`, converted to
							// a store reference for the bulk lookup.
							RepositoryReference anItemRef = (RepositoryReference) aPair.first;
							storeRefsItem.add(owner.createStoreItemReference(anItemRef));
						}
						// Only active versions of the listed items are loaded; with no local items
						// the list stays empty.
						localSourceItems = store.getItems(storeRefsItem, com.renvonix.repository.store.StoreWhere.@where().isActiveVersion(), com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					}
					progress.consumeInternal(1);
					com.fenvovio.jgl.Sequence localSourcesColl = new com.fenvovio.jgl.SList();
					if (localSourcesFolders.size() > 0)
					{
						com.fenvovio.jgl.SList storeRefsItem1 = new com.fenvovio.jgl.SList();
						com.fenvovio.jgl.ForwardIterator locSrcItr1 = localSourcesFolders.start();
						while (!locSrcItr1.atEnd())
						{
							com.fenvovio.jgl.Pair aPair = (com.fenvovio.jgl.Pair) locSrcItr1.nextElement();
							// Folder entries carry a string key as `first`, converted to a
							// collection reference.
							System.String kString = (System.String) aPair.first;
							storeRefsItem1.add(owner.createStoreCollectionReference(kString));
						}
						// Collections are loaded to full depth so `moveLocal` receives their whole
						// contents.
						localSourcesColl = store.getCollections(storeRefsItem1, System.Int32.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					}
					progress.consumeInternal(1);
					com.fenvovio.jgl.SList createdItems = new com.fenvovio.jgl.SList();
					com.fenvovio.jgl.SList createdCollections1 = new com.fenvovio.jgl.SList();
					com.fenvovio.jgl.SList removableItems = new com.fenvovio.jgl.SList();
					// `moveLocal` reports created items, created collections and references that
					// can be removed; the removable ones are deleted after the move.
					LocalCopyResult result1 = owner.moveLocal(userContext, localSourcesColl, localSourceItems, destinationRef, createdItems, createdCollections1, removableItems);
					progress.consumeInternal(1);
					progress.stopInternal();
					com.fenvovio.jgl.ForwardIterator removableIterator = removableItems.start();
					while (!removableIterator.atEnd())
					{
						com.renvonix.repository.store.StoreCollectionReference referenceTarget = (com.renvonix.repository.store.StoreCollectionReference) removableIterator.nextElement();
					}
					// All removable references are deleted in one call; an empty list makes no
					// store call.
					if (removableItems.size() > 0)
					{
						store.deleteObjects(removableItems);
					}
					com.fenvovio.jgl.ForwardIterator createdIt = result1.createList.start();
					while (!createdIt.atEnd())
					{
						object nextObject = createdIt.nextElement();
						if (!createdObjects.contains(nextObject))
							createdObjects.add(nextObject);
					}
					com.fenvovio.jgl.ForwardIterator undoIterator = result1.undoList.start();
					while (!undoIterator.atEnd())
					{
						undoObjects.add(undoIterator.nextElement());
					}
				}
				progress.consumeInternal(1);
				progress.setProgressTextInternal(LString.getLocalizedString("SERVER_UPDATING_CONSTITUEN"));
				// Both values are set only by the remote stage, so a move with only local sources
				// skips the constituent rewrite.
				if (result != null && constituentMap != null)
				{
					// Same translation as in `CopyTransaction`: each temporary item reference is
					// resolved to its final reference and its source reference is mapped to it.
					// Here the updates are written immediately.
					com.fenvovio.jgl.HashMap updatedReferenceMap = new com.fenvovio.jgl.HashMap();
					com.fenvovio.jgl.ForwardIterator resultMapIterator = constituentMap.start();
					while (!resultMapIterator.atEnd())
					{
						com.fenvovio.jgl.Pair aPair = (com.fenvovio.jgl.Pair) resultMapIterator.nextElement();
						com.renvonix.repository.store.StoreItemReference key = (com.renvonix.repository.store.StoreItemReference) aPair.first;
						com.renvonix.repository.store.StoreItemReference finalVal = (com.renvonix.repository.store.StoreItemReference) result.constituentMap.get(key);
						if (finalVal == null)
							finalVal = owner.buildUpdatedItemReference(result.constituentMap, key);
						RepositoryReference remoteRef = owner.createRepositoryReference(finalVal);
						updatedReferenceMap.put((RepositoryReference) aPair.second, remoteRef);
					}
					com.fenvovio.jgl.Sequence constituentPropertyUpdateValues = owner.getConstituentProperties(updatedReferenceMap);
					store.setObjectsProperties(constituentPropertyUpdateValues);
				}
				progress.consumeInternal(1);
				progress.setProgressTextInternal(LString.getLocalizedString("SERVER_REMOVING_FILES_FROM"));
			}

			public DoMoveTransaction(Repository enclosingInstance, MoveManifest sourceManifest, RepositoryProgress progress, UserContext userContext, com.renvonix.utils.Guid transactionId, com.renvonix.repository.store.StoreCollectionReference destinationRef, MoveManifest targetManifest, com.fenvovio.jgl.SList createdObjects, com.fenvovio.jgl.SList undoObjects)
			{
				this.owner = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
				this.sourceManifest = sourceManifest;
				this.progress = progress;
				this.userContext = userContext;
				this.transactionId = transactionId;
				this.destinationRef = destinationRef;
				this.targetManifest = targetManifest;
				this.createdObjects = createdObjects;
				this.undoObjects = undoObjects;
			}
		} // end of Inner DoMoveTransaction
		/// <summary>
		/// Sends objects to the recycle bin: the caller prepares renames and property updates, and
		/// `execute` applies them and then moves the objects.
		/// </summary>
		public class RecycleTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			private Repository owner;
			public readonly com.fenvovio.jgl.SList propertyUpdates;
			public readonly com.fenvovio.jgl.SList recycledObjects;
			public readonly com.fenvovio.jgl.SList collectionRenames;
			public readonly com.fenvovio.jgl.SList itemRenames;
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// Order is item renames, collection renames, property updates, then the move of
				// `recycledObjects` under `recycleBinRoot`.
				store.renameItems(itemRenames);
				store.renameCollections(collectionRenames);
				store.setObjectsProperties(propertyUpdates);
				com.renvonix.repository.store.StoreMapping mapping = store.moveToCollection(recycledObjects, owner.recycleBinRoot);
			}

			public RecycleTransaction(Repository enclosingInstance, com.fenvovio.jgl.SList itemRenames, com.fenvovio.jgl.SList collectionRenames, com.fenvovio.jgl.SList propertyUpdates, com.fenvovio.jgl.SList recycledObjects)
			{
				this.owner = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
				this.itemRenames = itemRenames;
				this.collectionRenames = collectionRenames;
				this.propertyUpdates = propertyUpdates;
				this.recycledObjects = recycledObjects;
			}
		} // end of Inner RecycleTransaction
		/// <summary>
		/// Brings objects back from the recycle bin using one `RestoreInformation` per object,
		/// removing the `removedProperties` from each.
		/// </summary>
		public class RestoreTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			private Repository owner;
			public readonly com.fenvovio.jgl.SList removedProperties;
			public readonly com.fenvovio.jgl.SList renameEntries;
			public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// Entries are handled one at a time; each one is renamed, reparented, stripped of
				// `removedProperties` and moved to its `targetCollectionRef`.
				java.util.Enumeration keysEnum = renameEntries.elements();
				while (keysEnum.hasMoreElements())
				{
					RestoreInformation entry = (RestoreInformation) keysEnum.nextElement();
					// A `StoreCollection` is handled here; anything else is cast to `StoreItem`
					// below, so any other object type throws `InvalidCastException`.
					if (entry.@object is com.renvonix.repository.store.StoreCollection)
					{
						//* first case of rename is that it is a collection..
						com.renvonix.repository.store.StoreCollection sCollection = (com.renvonix.repository.store.StoreCollection) entry.@object;
						com.renvonix.repository.store.StoreCollectionReference oldRef = (com.renvonix.repository.store.StoreCollectionReference) entry.oldObjectRef;
						// Renaming the in-memory object yields the reference used by the later
						// store calls, and the object is also reparented and stripped locally.
						com.renvonix.repository.store.StoreCollectionReference newRef = new com.renvonix.repository.store.StoreCollectionReference(sCollection.rename(entry.newName));
						sCollection.setParentStoreCollectionReference(entry.targetCollectionRef);
						sCollection.removeProperties(removedProperties);
						// The store rename uses the old reference and must run first; the property
						// deletion and the move address the object by `newRef`.
						store.renameCollection(oldRef, entry.newName);
						com.fenvovio.jgl.Array removeProps = new com.fenvovio.jgl.Array();
						com.fenvovio.jgl.Pair p = new com.fenvovio.jgl.Pair(newRef, removedProperties);
						removeProps.add(p);
						store.deleteObjectsProperties(removeProps);
						com.fenvovio.jgl.Array refList = new com.fenvovio.jgl.Array();
						refList.add(newRef);
						store.moveToCollection(refList, entry.targetCollectionRef);
					}
					else
					{
						//* yikes, time to rename an item..
						com.renvonix.repository.store.StoreItem sItem = (com.renvonix.repository.store.StoreItem) entry.@object;
						com.renvonix.repository.store.StoreItemReference oldRef = (com.renvonix.repository.store.StoreItemReference) entry.oldObjectRef;
						// Same sequence as for collections, using the item rename methods: rename
						// in memory, reparent, strip properties, then rename, delete properties
						// and move in the store.
						com.renvonix.repository.store.StoreItemReference newRef = new com.renvonix.repository.store.StoreItemReference(sItem.rename(entry.newName));
						sItem.setStoreCollectionReference(entry.targetCollectionRef);
						sItem.removeProperties(removedProperties);
						store.renameItem(oldRef, entry.newName);
						com.fenvovio.jgl.Array removeProps = new com.fenvovio.jgl.Array();
						com.fenvovio.jgl.Pair p = new com.fenvovio.jgl.Pair(newRef, removedProperties);
						removeProps.add(p);
						store.deleteObjectsProperties(removeProps);
						com.fenvovio.jgl.Array refList = new com.fenvovio.jgl.Array();
						refList.add(newRef);
						store.moveToCollection(refList, entry.targetCollectionRef);
					}
				}
			}

			public RestoreTransaction(Repository enclosingInstance, com.fenvovio.jgl.SList renameEntries, com.fenvovio.jgl.SList removedProperties)
			{
				this.owner = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
				this.renameEntries = renameEntries;
				this.removedProperties = removedProperties;
			}
		} // end of Inner RestoreTransaction
		/// <summary>
		/// Plain record of one object to restore: the object, the collection to move it into, its
		/// new name and its current reference.
		/// </summary>
		public class RestoreInformation
		{
			private Repository owner;
			public com.renvonix.repository.store.StoreObject @object;
			public com.renvonix.repository.store.StoreCollectionReference targetCollectionRef;
			public System.String newName;
			public com.renvonix.repository.store.StoreObjectReference oldObjectRef;
			public RestoreInformation(Repository enclosingInstance)
			{
				this.owner = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}
		} // end of Inner RestoreInformation
	}
}
