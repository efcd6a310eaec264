/*
 * Collects folder and collection data from the store for moves, copies, constituent remapping and
 * folder listings inside the Repository class. The fillUndoMoveData overloads look through a
 * MoveManifest for the first loaded folder or item, then record its repository identifier and
 * containing folder so a move can be undone. loadCollection walks a store collection tree and
 * records subfolder locks, item locks and child items in a MoveManifest. The constituent helpers
 * turn each name/value pair of a "constituents" property into a version reference, using the name
 * when the value is empty. The listing methods build FolderThumbnail trees: the owner sees every
 * subfolder, while a visitor's subfolders are filtered by lock properties and items by read
 * access.
 */
namespace com.renvonix.repository.server {
    using System;
    
    
    public partial class Repository : com.renvonix.net.RemoteObservable, IRepository, com.renvonix.net.IOrbEventSubscriber {
        
        /// <summary>
        /// Sets undoMoveData from the first manifest entry that yields a repository identifier. It
        /// checks, in order, folders local to this repository, folders remote to it, local items
        /// and remote items. Each loop stops as soon as getRepositoryIdentifier is non-null, so
        /// later entries and later groups are not consulted. For example, with no local folders and
        /// two remote folders, the first remote folder decides and no item is read. If the manifest
        /// has no entries at all, undoMoveData is left as it was.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void fillUndoMoveData(com.renvonix.admin.UserContext userContext, MoveManifest manifest, UndoMoveData undoMoveData) {
            Repository self = this;
            if ((undoMoveData.getRepositoryIdentifier() == null)) {
                // Entries are split into local and remote relative to this repository's own
                // identifier; each entry is a Pair whose first element is the reference.
                com.fenvovio.jgl.Sequence localFolders = manifest.getLoadedFoldersLocalTo(identifier);
                if ((localFolders.size() > 0)) {
                    com.fenvovio.jgl.ForwardIterator localFolderIter = localFolders.start();
                    for (; ((localFolderIter.atEnd() == false) 
                                && (undoMoveData.getRepositoryIdentifier() == null)); ) {
                        com.fenvovio.jgl.Pair localFolderPair = ((com.fenvovio.jgl.Pair)(localFolderIter.nextElement()));
                        // For folders, the first element of the pair is converted to a string and
                        // treated as a folder reference.
                        string localFolderReference = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(localFolderPair.first);
                        self.fillUndoMoveData(userContext, localFolderReference, undoMoveData);
                    }
                }
            }
            if ((undoMoveData.getRepositoryIdentifier() == null)) {
                com.fenvovio.jgl.Sequence remoteFolders = manifest.getLoadedFoldersRemoteTo(identifier);
                if ((remoteFolders.size() > 0)) {
                    com.fenvovio.jgl.ForwardIterator remoteFolderIter = remoteFolders.start();
                    for (; ((remoteFolderIter.atEnd() == false) 
                                && (undoMoveData.getRepositoryIdentifier() == null)); ) {
                        com.fenvovio.jgl.Pair remoteFolderPair = ((com.fenvovio.jgl.Pair)(remoteFolderIter.nextElement()));
                        string remoteFolderReference = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(remoteFolderPair.first);
                        self.fillUndoMoveData(userContext, remoteFolderReference, undoMoveData);
                    }
                }
            }
            // This group has no outer identifier check, but the loop condition still ends the loop
            // at once when an earlier group already set the identifier.
            com.fenvovio.jgl.Sequence localItems = manifest.getLoadedItemsLocalTo(identifier);
            if ((localItems.size() > 0)) {
                com.fenvovio.jgl.ForwardIterator localItemIter = localItems.start();
                for (; ((localItemIter.atEnd() == false) 
                            && (undoMoveData.getRepositoryIdentifier() == null)); ) {
                    com.fenvovio.jgl.Pair localItemPair = ((com.fenvovio.jgl.Pair)(localItemIter.nextElement()));
                    // For items, the first element of the pair is a RepositoryReference rather
                    // than a string.
                    RepositoryReference localItemReference = ((RepositoryReference)(localItemPair.first));
                    self.fillUndoMoveData(userContext, localItemReference, undoMoveData);
                }
            }
            if ((undoMoveData.getRepositoryIdentifier() == null)) {
                com.fenvovio.jgl.Sequence remoteItems = manifest.getLoadedItemsRemoteTo(identifier);
                if ((remoteItems.size() > 0)) {
                    com.fenvovio.jgl.ForwardIterator remoteItemIter = remoteItems.start();
                    for (; ((remoteItemIter.atEnd() == false) 
                                && (undoMoveData.getRepositoryIdentifier() == null)); ) {
                        com.fenvovio.jgl.Pair remoteItemPair = ((com.fenvovio.jgl.Pair)(remoteItemIter.nextElement()));
                        RepositoryReference remoteItemReference = ((RepositoryReference)(remoteItemPair.first));
                        self.fillUndoMoveData(userContext, remoteItemReference, undoMoveData);
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the parent of the moved folder rather than the folder itself, because undoing the
        /// move puts the folder back into the folder that held it. The repository identifier also
        /// comes from the parsed reference.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void fillUndoMoveData(com.renvonix.admin.UserContext userContext, string folderReference, UndoMoveData undoMoveData) {
            ReferenceParser parser = new ReferenceParser(folderReference);
            RepositoryIdentifier repositoryIdentifier = parser.getRepositoryIdentifier();
            undoMoveData.setRepositoryIdentifier(repositoryIdentifier);
            undoMoveData.setFolderReference(parser.getParentFolderReference());
        }
        
        /// <summary>
        /// For an item, the identifier is read directly from the reference. The undo target is the
        /// folder parsed out of the item reference, which is the folder that contained the item.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void fillUndoMoveData(com.renvonix.admin.UserContext userContext, RepositoryReference repoReference, UndoMoveData undoMoveData) {
            RepositoryIdentifier repositoryIdentifier = repoReference.getRepositoryIdentifier();
            undoMoveData.setRepositoryIdentifier(repositoryIdentifier);
            ReferenceParser parser = new ReferenceParser(repoReference.getItemReference());
            undoMoveData.setFolderReference(parser.getFolderReference());
        }
        
        /// <summary>
        /// Recursively records a collection's subfolders and items in the manifest, subfolders
        /// first and then items. Paths are built by appending "/" and the name: with folderPath
        /// "/A" and collection "B", collectionPath is "/A/B" and a subcollection "C" is registered
        /// as "/A/B/C". A subfolder the user may not delete is skipped together with its whole
        /// subtree. The items of every collection reached are added with no access check. Progress
        /// text is updated once per subcollection visited.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private void loadCollection(com.renvonix.admin.UserContext userContext, MoveManifest manifest, com.renvonix.repository.store.StoreCollection collection, string folderPath, com.fenvovio.jgl.SList itemsToBeCopiedToTemp, RepositoryProgress progress) {
            Repository self = this;
            string collectionPath = (folderPath + ("/" + collection.getName()));
            com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
            com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
            for (; (subCollectionIter.atEnd() == false); ) {
                com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.nextElement()));
                progress.setProgressTextInternal(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_MOVE_MANIFEST_1", subCollection.getName()));
                // Loads the subcollection again, one level deep and with all filters set to ALL,
                // so the recursive call can read that subcollection's own subcollections and
                // items.
                subCollection = this.store.getCollection(subCollection.getCollectionReference(), 1, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
                // Delete access decides inclusion: a subfolder that fails the check is not added
                // to the manifest and is not descended into.
                if (self.doesUserHaveDeleteAccess(userContext, subCollection)) {
                    com.renvonix.admin.server.SecureObjectLock3 folderLock = self.getFolderLock(subCollection);
                    // The same path string is the key for both the subfolder entry and its loaded
                    // folder lock, so the two stay paired in the manifest.
                    manifest.addSubfolder((collectionPath
                                    + ("/" + subCollection.getName())), folderLock);
                    manifest.addLoadedFolderLock((collectionPath
                                    + ("/" + subCollection.getName())), folderLock);
                    self.loadCollection(userContext, manifest, subCollection, collectionPath, itemsToBeCopiedToTemp, progress);
                }
            }
            com.fenvovio.jgl.Sequence items = collection.getItems();
            com.fenvovio.jgl.ForwardIterator itemIter = items.start();
            for (; (itemIter.atEnd() == false); ) {
                com.renvonix.repository.store.StoreItem item = ((com.renvonix.repository.store.StoreItem)(itemIter.nextElement()));
                // Each item gets a lock entry and a child entry keyed by its repository reference,
                // with the collection path it was found under.
                RepositoryReference itemReference = createRepositoryReference(item.getItemReference());
                com.renvonix.admin.server.SecureObjectLock3 itemLock = self.getItemLock(item);
                manifest.addItemLock(itemReference, itemLock);
                manifest.addLoadedChildItem(itemReference, collectionPath);
                // itemsToBeCopiedToTemp may be null, in which case nothing is queued. The contains
                // check keeps the list free of duplicates when the same reference is met twice.
                if (((itemsToBeCopiedToTemp != null) 
                            && (itemsToBeCopiedToTemp.contains(itemReference) == false))) {
                    itemsToBeCopiedToTemp.add(itemReference);
                }
            }
        }
        
        /// <summary>
        /// Depth-first, pre-order search of a collection tree that is already loaded; it makes no
        /// store calls. The collection itself is compared first, then each subtree in order, and
        /// the first match found is returned. If nothing matches it returns null.
        /// </summary>
        private com.renvonix.repository.store.StoreCollection findStoreCollection(com.renvonix.repository.store.StoreCollection collection, com.renvonix.repository.store.StoreCollectionReference collRefToFind) {
            Repository self = this;
            com.renvonix.repository.store.StoreCollectionReference collectionReference = collection.getCollectionReference();
            if (collectionReference.Equals(collRefToFind)) {
                return collection;
            }
            com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
            com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
            for (; (subCollectionIter.atEnd() == false); ) {
                com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.nextElement()));
                com.renvonix.repository.store.StoreCollection found = self.findStoreCollection(subCollection, collRefToFind);
                if ((found != null)) {
                    return found;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Appends the reference of the collection and then all of its descendants, pre-order. For
        /// example, root R with children A (which holds A1) and B gives R, A, A1, B. The caller's
        /// list is appended to and never cleared.
        /// </summary>
        private void getAllCollectionRefs(com.renvonix.repository.store.StoreCollection collection, com.fenvovio.jgl.Sequence list) {
            Repository self = this;
            list.add(collection.getCollectionReference());
            com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
            com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
            for (; (subCollectionIter.atEnd() == false); ) {
                com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.nextElement()));
                self.getAllCollectionRefs(subCollection, list);
            }
        }
        
        /// <summary>
        /// Returns Pair(thumbnail, item) for each readable item: first the items of this
        /// collection, then, recursively, the items of each readable subcollection. An unreadable
        /// subcollection removes its whole subtree, even parts the user could read. When
        /// createVersions is true, history is attached to each thumbnail. Any exception ends the
        /// walk, and the pairs gathered up to that point are returned.
        /// </summary>
        private com.fenvovio.jgl.Sequence getAllItemsInCollection(com.renvonix.repository.store.StoreCollection collection, bool createVersions, com.renvonix.admin.UserContext userContext) {
            Repository self = this;
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
            try {
                // The subcollection list is taken before the items, but it is only iterated after
                // this collection's own items have been added.
                com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
                com.fenvovio.jgl.Sequence items = collection.getItems();
                com.fenvovio.jgl.ForwardIterator itemIter = items.start();
                for (; (itemIter.atEnd() == false); ) {
                    com.renvonix.repository.store.StoreItem item = ((com.renvonix.repository.store.StoreItem)(itemIter.nextElement()));
                    if (self.doesUserHaveReadAccess(userContext, item)) {
                        ItemThumbnail thumbnail = createItemThumbnail(item);
                        if (createVersions) {
                            self.addHistoryToItemThumbnail(thumbnail, item);
                        }
                        result.pushBack(new com.fenvovio.jgl.Pair(thumbnail, item));
                    }
                }
                com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
                for (; (subCollectionIter.atEnd() == false); ) {
                    com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.nextElement()));
                    if (self.doesUserHaveReadAccess(userContext, subCollection)) {
                        // The recursive result is flattened into this result, so the returned
                        // sequence holds no nesting.
                        com.fenvovio.jgl.Sequence subItems = self.getAllItemsInCollection(subCollection, createVersions, userContext);
                        com.fenvovio.jgl.ForwardIterator subItemIter = subItems.start();
                        for (; (subItemIter.atEnd() == false); ) {
                            result.pushBack(subItemIter.nextElement());
                        }
                    }
                }
            }
            catch (System.Exception) {
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a change item through three maps: user key (userContext.ToString()), then
        /// browser ID, then transaction ID. Whichever level is missing, it throws the same
        /// RepositoryUserException with this repository's name, so the message does not say which
        /// level failed.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private com.renvonix.utils.RepositoryChangeItem getChangeItem(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, com.renvonix.utils.Guid transactionID) {
            string userKey = userContext.ToString();
            com.fenvovio.jgl.HashMap browserMap = ((com.fenvovio.jgl.HashMap)(repoChangeItemMap.get(userKey)));
            if ((browserMap == null)) {
                throw new RepositoryUserException("SERVER_OPERATION_COULD_NOT", identifier.name);
            }
            com.fenvovio.jgl.HashMap transactionMap = ((com.fenvovio.jgl.HashMap)(browserMap.get(browserID)));
            if ((transactionMap == null)) {
                throw new RepositoryUserException("SERVER_OPERATION_COULD_NOT", identifier.name);
            }
            com.renvonix.utils.RepositoryChangeItem changeItem = ((com.renvonix.utils.RepositoryChangeItem)(transactionMap.get(transactionID)));
            if ((changeItem == null)) {
                throw new RepositoryUserException("SERVER_OPERATION_COULD_NOT", identifier.name);
            }
            return changeItem;
        }
        
        /// <summary>
        /// Converts a version's constituents into RepositoryVersionReference objects, in the order
        /// doGetConstituents returns them.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        private com.fenvovio.jgl.Sequence getConstituentList(com.renvonix.repository.store.StoreVersion version) {
            com.fenvovio.jgl.SList constituentList = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.Sequence constituents = doGetConstituents(version);
            com.fenvovio.jgl.ForwardIterator constituentIter = constituents.start();
            for (; (constituentIter.atEnd() == false); ) {
                com.renvonix.utils.NameValuePair constituent = ((com.renvonix.utils.NameValuePair)(constituentIter.nextElement()));
                // A pair whose value has length 0 falls back to its name as the reference string;
                // otherwise the value is used.
                string referenceString = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString((((com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(constituent.getValue())) <= 0) ? constituent.getName() : constituent.getValue())));
                RepositoryVersionReference versionReference = RepositoryVersionReference.fromString(referenceString);
                constituentList.add(versionReference);
            }
            return constituentList;
        }
        
        /// <summary>
        /// Rewrites constituent references for copied items. constituentMap is looked up by old
        /// item reference and holds new references as values. Only items that can have constituents
        /// are loaded. For each version, every constituent whose item appears in the map is paired
        /// with a reference to the new item at the same version number. Versions with at least one
        /// mapped constituent are passed on as Pair(version, Pair(oldRefs, newRefs)).
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private com.fenvovio.jgl.Sequence getConstituentProperties(com.fenvovio.jgl.Map constituentMap) {
            Repository self = this;
            com.fenvovio.jgl.SList itemReferences = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.ForwardIterator mapIter = constituentMap.start();
            for (; (mapIter.atEnd() == false); ) {
                com.fenvovio.jgl.Pair mapPair = ((com.fenvovio.jgl.Pair)(mapIter.nextElement()));
                RepositoryReference reference = ((RepositoryReference)(mapPair.second));
                // Items that cannot have constituents are left out here, so their versions never
                // reach the store query.
                if (reference.canHaveConstituents()) {
                    com.renvonix.repository.store.StoreItemReference storeItemReference = new com.renvonix.repository.store.StoreItemReference(reference.getGuid());
                    itemReferences.add(storeItemReference);
                }
            }
            // All qualifying items are fetched in a single store call. If none qualify, the list
            // passed to the store is empty.
            com.fenvovio.jgl.Sequence storeItems = this.store.getItems(itemReferences, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL);
            com.fenvovio.jgl.SList versionConstituents = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.ForwardIterator itemIter = storeItems.start();
            for (; (itemIter.atEnd() == false); ) {
                com.renvonix.repository.store.StoreItem storeItem = ((com.renvonix.repository.store.StoreItem)(itemIter.nextElement()));
                com.fenvovio.jgl.Sequence versions = storeItem.getVersions();
                com.fenvovio.jgl.ForwardIterator versionIter = versions.start();
                for (; (versionIter.atEnd() == false); ) {
                    com.renvonix.repository.store.StoreVersion version = ((com.renvonix.repository.store.StoreVersion)(versionIter.nextElement()));
                    com.fenvovio.jgl.Sequence constituents = doGetConstituents(version);
                    com.fenvovio.jgl.SList mappedConstituents = new com.fenvovio.jgl.SList();
                    com.fenvovio.jgl.ForwardIterator constituentIter = constituents.start();
                    for (; (constituentIter.atEnd() == false); ) {
                        com.renvonix.utils.NameValuePair constituent = ((com.renvonix.utils.NameValuePair)(constituentIter.nextElement()));
                        string referenceString = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString((((com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(constituent.getValue())) <= 0) ? constituent.getName() : constituent.getValue())));
                        RepositoryVersionReference oldVersionReference = RepositoryVersionReference.fromString(referenceString);
                        // The version number is kept: an old reference to item X version 3, with X
                        // mapped to Y, becomes a reference to Y version 3.
                        int versionNumber = oldVersionReference.getVersionNumber();
                        RepositoryReference oldItemReference = oldVersionReference.getRepositoryItemReference();
                        RepositoryReference newItemReference = ((RepositoryReference)(constituentMap.get(oldItemReference)));
                        // Constituents whose item is not a key of the map are dropped, and their
                        // reference is not changed.
                        if ((newItemReference != null)) {
                            mappedConstituents.add(new com.fenvovio.jgl.Pair(oldVersionReference, new RepositoryVersionReference(newItemReference, versionNumber)));
                        }
                    }
                    int count = mappedConstituents.size();
                    if ((count > 0)) {
                        // The two arrays are parallel: index i in each holds the old and new
                        // reference of the same constituent.
                        RepositoryVersionReference[] oldReferences = new RepositoryVersionReference[count];
                        RepositoryVersionReference[] newReferences = new RepositoryVersionReference[count];
                        int index = 0;
                        com.fenvovio.jgl.ForwardIterator mappedIter = mappedConstituents.start();
                        for (; (mappedIter.atEnd() == false); ) {
                            com.fenvovio.jgl.Pair mappedPair = ((com.fenvovio.jgl.Pair)(mappedIter.nextElement()));
                            oldReferences[index] = ((RepositoryVersionReference)(mappedPair.first));
                            newReferences[index++] = ((RepositoryVersionReference)(mappedPair.second));
                        }
                        versionConstituents.add(new com.fenvovio.jgl.Pair(version, new com.fenvovio.jgl.Pair(oldReferences, newReferences)));
                    }
                }
            }
            return self.getVersionsConstituents(versionConstituents);
        }
        
        /// <summary>
        /// For each requested reference, returns Pair(itemReference, children) with the item
        /// references of its active version's constituents. Items that do not exist, cannot be
        /// read, or are in the recycle bin are reported through manifest.addUnavailableItem and are
        /// left out of the result. Existence is checked in one batch before any item is loaded.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private com.fenvovio.jgl.Sequence getManyChildReferences(com.renvonix.admin.UserContext userContext, CopyManifest manifest, com.fenvovio.jgl.Sequence referenceList) {
            Repository self = this;
            com.fenvovio.jgl.SList childReferences = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.HashMap referenceMap = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.SList storeReferences = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.ForwardIterator referenceIter = referenceList.start();
            for (; (referenceIter.atEnd() == false); ) {
                RepositoryReference reference = ((RepositoryReference)(referenceIter.nextElement()));
                storeReferences.add(new com.renvonix.repository.store.StoreItemReference(reference.getGuid()));
                // The guid map lets existence results, which are keyed by StoreItemReference, be
                // turned back into the caller's RepositoryReference. If two references share a
                // guid, the later one replaces the earlier.
                referenceMap.put(reference.getGuid(), reference);
            }
            // An empty reference list makes no store calls and returns an empty sequence.
            if ((storeReferences.size() > 0)) {
                com.fenvovio.jgl.SList existingReferences = new com.fenvovio.jgl.SList();
                com.fenvovio.jgl.HashMap existence = this.store.doObjectsExist(storeReferences);
                com.fenvovio.jgl.ForwardIterator existenceIter = existence.start();
                for (; (existenceIter.atEnd() == false); ) {
                    com.fenvovio.jgl.Pair existencePair = ((com.fenvovio.jgl.Pair)(existenceIter.nextElement()));
                    com.renvonix.repository.store.StoreItemReference storeReference = ((com.renvonix.repository.store.StoreItemReference)(existencePair.first));
                    java.lang.Boolean exists = ((java.lang.Boolean)(existencePair.second));
                    if (exists.Equals(java.lang.Boolean.TRUE)) {
                        existingReferences.add(storeReference);
                    }
                    else {
                        // A missing item is reported with the caller's own reference, looked up by
                        // guid, because it has no store item to build a reference from.
                        RepositoryReference missingReference = ((RepositoryReference)(referenceMap.get(storeReference.getGuid())));
                        manifest.addUnavailableItem(missingReference);
                    }
                }
                if ((existingReferences.size() > 0)) {
                    // Only existing items are loaded, filtered to the active version so that
                    // getVersion(getActiveVersionNumber()) below can find it.
                    com.fenvovio.jgl.Sequence storeItems = this.store.getItems(existingReferences, (com.renvonix.repository.store.StoreWhere.where()).isActiveVersion(), com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
                    com.fenvovio.jgl.ForwardIterator itemIter = storeItems.start();
                    for (; (itemIter.atEnd() == false); ) {
                        com.renvonix.repository.store.StoreItem storeItem = ((com.renvonix.repository.store.StoreItem)(itemIter.nextElement()));
                        RepositoryReference itemReference = createRepositoryReference(storeItem.getItemReference());
                        if ((self.doesUserHaveReadAccess(userContext, storeItem) == false)) {
                            manifest.addUnavailableItem(itemReference);
                        }
                        else {
                            // A recycled item is reported with a reference built for its
                            // recycle-bin location rather than its ordinary reference.
                            if (self.isInRecycleBin(storeItem.getItemReference())) {
                                manifest.addUnavailableItem(self.createRepositoryReferenceForItemInRecycleBin(storeItem));
                            }
                            else {
                                com.renvonix.repository.store.StoreVersion activeVersion = storeItem.getVersion(storeItem.getActiveVersionNumber());
                                com.renvonix.repository.store.StoreProperty constituentsProperty = activeVersion.getProperty("constituents");
                                if ((constituentsProperty != null)) {
                                    com.renvonix.utils.Profile constituentsProfile = createConstituentsProfile(constituentsProperty);
                                    com.fenvovio.jgl.Sequence flattened = constituentsProfile.getFlattenedProfile();
                                    // Each flattened constituent is reduced to its item reference
                                    // and its version number is discarded. The name is used when
                                    // the value is empty, the same rule as in getConstituentList.
                                    RepositoryReference[] children = new RepositoryReference[flattened.size()];
                                    int childIndex = 0;
                                    com.fenvovio.jgl.ForwardIterator childIter = flattened.start();
                                    for (; (childIter.atEnd() == false); ) {
                                        com.renvonix.utils.NameValuePair constituent = ((com.renvonix.utils.NameValuePair)(childIter.nextElement()));
                                        string value = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(constituent.getValue());
                                        string referenceString = ((com.ms.vjsharp.lang.StringImpl.length(value) <= 0) ? constituent.getName() : value);
                                        children[childIndex++] = RepositoryVersionReference.fromString(referenceString).getRepositoryItemReference();
                                    }
                                    childReferences.add(new com.fenvovio.jgl.Pair(itemReference, children));
                                }
                                else {
                                    // An item without a constituents property still appears, with
                                    // a zero-length array, which keeps it apart from an
                                    // unavailable item.
                                    childReferences.add(new com.fenvovio.jgl.Pair(itemReference, new RepositoryReference[0]));
                                }
                            }
                        }
                    }
                }
            }
            return childReferences;
        }
        
        /// <summary>
        /// Lists only the immediate subfolders of a folder for its owner, with no access filtering,
        /// and marks subfolders as loaded. For the root, a recycle bin entry is added as well. When
        /// the reference names the recycle bin, the store is not queried here and the thumbnail has
        /// no subfolders. A non-root folder missing from the store raises
        /// FolderDoesNotExistException. Every exception is passed through makeRepositoryException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private FolderThumbnail getFoldersOnlyForOwner(string folderReference) {
            Repository self = this;
            try {
                FolderThumbnail folder = new FolderThumbnail(folderReference, true);
                folder.setHaveSubfoldersBeenLoaded(true);
                if ((folder.isRecycleBin() == false)) {
                    com.renvonix.repository.store.StoreCollection collection = null;
                    ReferenceParser parser = new ReferenceParser(folderReference);
                    if (parser.isRootFolder()) {
                        // The collection is read one level deep. Only the first filter is ALL and
                        // the rest are NONE, because subfolder names are all this listing reads.
                        com.renvonix.repository.store.StoreWhere rootWhere = com.renvonix.repository.store.StoreWhere.NONE;
                        collection = this.store.getCollection(root, 1, com.renvonix.repository.store.StoreWhere.ALL, rootWhere, rootWhere, rootWhere, rootWhere, rootWhere);
                        FolderThumbnail recycleBin = new FolderThumbnail(IRepository.RECYCLE_BIN_FOLDER, false);
                        folder.addFolder(recycleBin);
                    }
                    else {
                        com.renvonix.repository.store.StoreWhere folderWhere = com.renvonix.repository.store.StoreWhere.NONE;
                        com.renvonix.repository.store.StoreCollectionReference collectionReference = createStoreCollectionReference(folderReference);
                        if ((this.store.doesExist(collectionReference) == false)) {
                            throw new FolderDoesNotExistException(parser.getFolderReferenceForDisplay(), folderReference);
                        }
                        collection = this.store.getCollection(collectionReference, 1, com.renvonix.repository.store.StoreWhere.ALL, folderWhere, folderWhere, folderWhere, folderWhere, folderWhere);
                    }
                    com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
                    com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
                    for (; (subCollectionIter.atEnd() == false); ) {
                        com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.get()));
                        // Owner subfolders are named only by their collection name, unlike the
                        // visitor listing, which builds thumbnails from collection references.
                        FolderThumbnail subFolder = new FolderThumbnail(subCollection.getName(), false);
                        folder.addFolder(subFolder);
                        subCollectionIter.advance();
                    }
                }
                return folder;
            }
            catch (System.Exception ex) {
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                throw self.makeRepositoryException(cause, null, true);
            }
        }
        
        /// <summary>
        /// Lists the subfolders a visitor may reach. Existence is checked first, so a missing
        /// folder fails before any lookup of principals. The store query keeps collections whose
        /// lock properties either match the default access condition or name one of the user's
        /// principal IDs with a matching principal access condition. For the root, the recycle bin
        /// is listed only if the user passes checkAccess on its lock. Every exception is passed
        /// through makeRepositoryException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private FolderThumbnail getFoldersOnlyForVisitor(com.renvonix.admin.UserContext userContext, string folderReference) {
            Repository self = this;
            try {
                com.renvonix.repository.store.StoreCollectionReference collectionReference = createStoreCollectionReference(folderReference);
                if ((this.store.doesExist(collectionReference) == false)) {
                    ReferenceParser missingParser = new ReferenceParser(folderReference);
                    throw new FolderDoesNotExistException(missingParser.getFolderReferenceForDisplay(), folderReference);
                }
                FolderThumbnail folder = new FolderThumbnail(folderReference, true);
                folder.setHaveSubfoldersBeenLoaded(true);
                // Each principal is converted to a string ID so it can be matched against the
                // PROPERTY_LOCK_PRINCIPAL_ID values stored on the collections.
                com.fenvovio.jgl.Sequence principals = com.renvonix.server.ServerContext.getSingleton().getUserPrincipals(userContext);
                com.fenvovio.jgl.Array principalIds = new com.fenvovio.jgl.Array();
                java.util.Enumeration principalEnum = principals.elements();
                for (; principalEnum.hasMoreElements(); ) {
                    principalIds.add(principalEnum.nextElement().ToString());
                }
                com.renvonix.repository.store.StoreWhere accessWhere = (com.renvonix.repository.store.StoreWhere.where()).hasProperty(PROPERTY_LOCK_DEFAULT_ACCESS, 2, 0).or().begin().hasProperty(PROPERTY_LOCK_PRINCIPAL_ID, 0, principalIds).and().hasProperty(PROPERTY_LOCK_PRINCIPAL_ACCESS, 2, 0).end();
                // The depth is int.MaxValue and the access filter is given for the first two
                // filters, so matching collections anywhere below this folder are considered, not
                // only its direct children.
                com.renvonix.repository.store.StoreCollection collection = this.store.getCollection(collectionReference, int.MaxValue, accessWhere, accessWhere, (com.renvonix.repository.store.StoreWhere.where()).isActiveVersion(), com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
                com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
                com.fenvovio.jgl.ForwardIterator subCollectionIter = subCollections.start();
                for (; (subCollectionIter.atEnd() == false); ) {
                    com.renvonix.repository.store.StoreCollection subCollection = ((com.renvonix.repository.store.StoreCollection)(subCollectionIter.nextElement()));
                    com.renvonix.repository.store.StoreCollectionReference subCollectionReference = subCollection.getCollectionReference();
                    FolderThumbnail subFolder = createFolderThumbnail(subCollectionReference);
                    // A subfolder the store included only indirectly is still listed, but with
                    // canRead set to false.
                    subFolder.setCanRead(subCollection.wasIncludedIndirectly() == false);
                    folder.addFolder(subFolder);
                }
                ReferenceParser parser = new ReferenceParser(folderReference);
                if (parser.isRootFolder()) {
                    // The recycle bin is checked against its own lock with access value 1L,
                    // separately from the store filter used for ordinary folders.
                    com.renvonix.admin.server.SecureObjectLock3 recycleBinLock = self.getFolderLock(recycleBinRoot);
                    if (self.checkAccess(recycleBinLock, userContext, 1L)) {
                        folder.addFolder(new FolderThumbnail(IRepository.RECYCLE_BIN_FOLDER, false));
                    }
                }
                return folder;
            }
            catch (System.Exception ex) {
                java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                throw self.makeRepositoryException(cause, null, true);
            }
        }
        
        /// <summary>
        /// Sets the folder's lock in one FolderTransaction. POLICY_APPLY_RECURSIVELY reaches the
        /// subfolders, POLICY_COMBINE_WITH_EXISTING merges into the locks already there, and
        /// POLICY_APPLY_TO_EXISTING sets the items' locks too.
        /// </summary>
        private void setFolderLock(com.renvonix.repository.store.StoreCollectionReference collectionReference, com.renvonix.admin.server.SecureObjectLock3 folderLock, int policyFlags) {
            // Each flag is tested with a bit mask. For example, POLICY_APPLY_RECURSIVELY |
            // POLICY_APPLY_TO_EXISTING gives recursive true, combine false and apply-to-existing
            // true. The whole change runs as a single store transaction.
            this.store.executeTransaction(new FolderTransaction(this, folderLock, (policyFlags & IRepository.POLICY_APPLY_RECURSIVELY) != 0, (policyFlags & IRepository.POLICY_COMBINE_WITH_EXISTING) != 0, collectionReference, (policyFlags & IRepository.POLICY_APPLY_TO_EXISTING) != 0), null);
        }

        /// <summary>
        /// The owner's listing of getFoldersOnlyForOwner with the folder's items added.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private FolderThumbnail getFolderForOwner(string folderReference) {
            // Subfolders are loaded first. Items follow with a null user context, so every item is
            // added without a read check.
            FolderThumbnail folder = getFoldersOnlyForOwner(folderReference);
            addItemsToFolder(folder, folderReference, null);
            return folder;
        }

        /// <summary>
        /// The visitor's listing of getFoldersOnlyForVisitor with the items that the user may read
        /// added.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private FolderThumbnail getFolderForVisitor(com.renvonix.admin.UserContext userContext, string folderReference) {
            // Passing the user context makes addItemsToFolder skip each item that user cannot
            // read.
            FolderThumbnail folder = getFoldersOnlyForVisitor(userContext, folderReference);
            addItemsToFolder(folder, folderReference, userContext);
            return folder;
        }

        /// <summary>
        /// Adds the items of the folder's collection, with their active versions. The recycle bin
        /// lists its recycled folders and items. With a user context only the items that user may
        /// read are added.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void addItemsToFolder(FolderThumbnail folder, string folderReference, com.renvonix.admin.UserContext userContext) {
            try {
                // Chooses the collection to read: recycleBinRoot for the recycle bin, root for the
                // root folder, and otherwise a collection reference built from the folder
                // reference.
                com.renvonix.repository.store.StoreCollectionReference collectionReference = folder.isRecycleBin() ? recycleBinRoot : (new ReferenceParser(folderReference).isRootFolder() ? root : createStoreCollectionReference(folderReference));
                com.renvonix.repository.store.StoreWhere all = com.renvonix.repository.store.StoreWhere.ALL;
                // One level deep, with versions limited to the active one, so each thumbnail is
                // built from the item's active version.
                com.renvonix.repository.store.StoreCollection collection = this.store.getCollection(collectionReference, 1, all, all, com.renvonix.repository.store.StoreWhere.where().isActiveVersion(), all, all, all);
                if (folder.isRecycleBin()) {
                    // The recycle bin also lists its recycled subcollections, as recycled-folder
                    // thumbnails.
                    for (com.fenvovio.jgl.ForwardIterator it = collection.getSubCollections().start(); !it.atEnd(); ) {
                        folder.addFolder(createRecycledFolderThumbnail((com.renvonix.repository.store.StoreCollection)it.nextElement()));
                    }
                }
                for (com.fenvovio.jgl.ForwardIterator it = collection.getItems().start(); !it.atEnd(); ) {
                    com.renvonix.repository.store.StoreItem item = (com.renvonix.repository.store.StoreItem)it.nextElement();
                    // Recycled items are added with no read check; outside the recycle bin, a null
                    // userContext means the owner's listing, which adds every item.
                    if (folder.isRecycleBin()) {
                        folder.addItem(createRecycledItemThumbnail(item));
                    }
                    else if (userContext == null || doesUserHaveReadAccess(userContext, item)) {
                        folder.addItem(createItemThumbnail(item));
                    }
                }
                // The items-loaded flag is set only after every item is added. If an exception
                // occurs, the flag stays unset and the error is passed through
                // makeRepositoryException.
                folder.setHaveItemsBeenLoaded(true);
            }
            catch (System.Exception ex) {
                throw makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex), null, true);
            }
        }

        /// <summary>
        /// Builds the folder's lock from property group 6 of a collection that is already loaded.
        /// If propertiesToLock returns null, a default lock made with createDefaultLock(1) is used
        /// instead.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private com.renvonix.admin.server.SecureObjectLock3 getFolderLock(com.renvonix.repository.store.StoreCollection collection) {
            Repository self = this;
            com.fenvovio.jgl.Sequence lockProperties = collection.getPropertyGroup(6);
            com.renvonix.admin.server.SecureObjectLock3 folderLock = self.propertiesToLock(lockProperties);
            return ((folderLock == null) ? com.renvonix.admin.server.SecureObjectLock3.createDefaultLock(1) : folderLock);
        }
        
        /// <summary>
        /// Does the same as the collection overload, but first fetches property group 6 from the
        /// store by reference. This lets callers such as the recycle-bin check get a lock without
        /// loading the whole collection.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private com.renvonix.admin.server.SecureObjectLock3 getFolderLock(com.renvonix.repository.store.StoreCollectionReference collectionReference) {
            Repository self = this;
            com.renvonix.repository.store.StoreMapping mapping = this.store.getObjectProperties(collectionReference, (com.renvonix.repository.store.StoreWhere.where()).isInGroup(6));
            com.fenvovio.jgl.Sequence lockProperties = mapping.getProperties();
            com.renvonix.admin.server.SecureObjectLock3 folderLock = self.propertiesToLock(lockProperties);
            return ((folderLock == null) ? com.renvonix.admin.server.SecureObjectLock3.createDefaultLock(1) : folderLock);
        }
    }
}
