/*
 * Server-side repository operations for checking out (locking) items, moving folders and items,
 * opening the root folder, purging old versions, redoing a recorded change, exporting items for a
 * remote copy, cleaning up after a remote copy or move, and renaming folders. Each public method
 * wraps its work in a Tracer push/pop pair and, for most, a Profiling push/pop pair, and reports
 * failures through makeRepositoryException or RepositoryException. Mutating operations refuse to
 * run when readOnlyMode is set and check the caller against the secure lock of the item or folder
 * via checkAccess. Move and rename go through recordChange with a change item keyed by browserID
 * and transactionID, and redo re-applies such an item through getChangeItem. remoteCopy reads
 * items from a temporary location, and remoteCopyComplete and remoteMoveComplete later act on that
 * same location.
 */
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.repository.server {
    public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
    {
        /// <summary>
        /// Checks out a batch of items in three gated phases: every reference must exist, then
        /// every active item must be outside the recycle bin and pass the access check, and only
        /// then does a LockItemsTransaction run. If any phase fails, the whole batch is rejected
        /// before the transaction, so a request never locks part of the batch. It returns one
        /// thumbnail per entry that the transaction put into checkedOut, and for each one that asks
        /// for it, it sends a checkout notification to the item's lock.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual ItemThumbnail[] lockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict) {
            object traceHandle, profileHandle;
            HashMap referenceMap;
            Sequence storeReferences;
            int index;
            StoreItemReference storeReference;
            SList failedReferences, existingReferences;
            HashMap existence;
            ForwardIterator existenceIterator;
            Pair existencePair;
            StoreItemReference existenceReference;
            java.lang.Boolean exists;
            RepositoryReference firstMissing;
            UnableToCheckoutException missingException;
            StoreWhere versionWhere;
            Sequence items;
            HashMap itemLocks;
            string errorKey;
            ForwardIterator itemIterator;
            StoreItem item;
            RepositoryReference recycledReference;
            SecureObjectLock3 itemLock;
            RepositoryReference firstDenied;
            UnableToCheckoutException deniedException;
            SList checkedOut;
            IStoreTransaction transaction;
            int thumbnailIndex;
            ItemThumbnail[] thumbnails;
            ForwardIterator checkedOutIterator;
            Repository.CheckInOutData checkInOutData;
            string userName;
            RepositoryReference thumbnailReference;
            SecureObjectLock3 notifyLock;
            Throwable throwable;

            // The trace records the literal text "repoReferences" in place of the array, and boxes
            // reportConflict as a java.lang.Boolean.
            object[] traceArgs = { userContext, "repoReferences", new java.lang.Boolean(reportConflict) };
            traceHandle = Tracer.push(this, "lockItem", traceArgs);
            profileHandle = null;
            try
            {
                // This guard sits outside the inner try, so the read-only exception skips the
                // makeRepositoryException wrapping and the profiling frame, and reaches the caller
                // as thrown. Only the outer finally runs.
                if (readOnlyMode)
                {
                    throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
                }
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.lockItem");
                    // referenceMap links each store reference built here back to the caller's
                    // RepositoryReference, so failures are reported in the caller's own terms. The
                    // lookup works only if the keys returned by doObjectsExist compare equal to
                    // these.
                    referenceMap = new HashMap();
                    storeReferences = new SList();
                    for (index = 0; index < repoReferences.Length; index++)
                    {
                        storeReference = new StoreItemReference(repoReferences[index].getGuid());
                        storeReferences.@add(storeReference);
                        referenceMap.put(storeReference, repoReferences[index]);
                    }
                    failedReferences = new SList();
                    existingReferences = new SList();
                    // doObjectsExist answers for the whole batch in one call. The result is walked
                    // as pairs of (StoreItemReference, java.lang.Boolean).
                    existence = store.doObjectsExist(storeReferences);
                    existenceIterator = ((Container)existence).start();
                    while (!existenceIterator.atEnd())
                    {
                        existencePair = (Pair)existenceIterator.nextElement();
                        existenceReference = (StoreItemReference)existencePair.first;
                        exists = (java.lang.Boolean)existencePair.second;
                        if (!exists.booleanValue())
                        {
                            failedReferences.@add(referenceMap.@get(existenceReference));
                        }
                        else
                        {
                            existingReferences.@add(existenceReference);
                        }
                    }
                    // Example: three references are passed and the second does not exist. The
                    // exception text names that second reference, and setReferences attaches the
                    // full list of missing ones, here just that one.
                    if (failedReferences.size() > 0)
                    {
                        firstMissing = (RepositoryReference)failedReferences.at(0);
                        missingException = new UnableToCheckoutException(LString.getLocalizedString("SERVER_UNABLE_TO_CHECKOUT", firstMissing.toDisplayString()));
                        missingException.setReferences(failedReferences);
                        throw missingException;
                    }
                    // Only the active version of each existing item is loaded. That version is
                    // what the lock transaction and the thumbnails work from.
                    versionWhere = StoreWhere.@where().isActiveVersion();
                    items = store.getItems(existingReferences, versionWhere, StoreWhere.ALL, StoreWhere.ALL);
                    itemLocks = new HashMap();
                    // errorKey keeps the first failure reason met in the loop. Later failures of
                    // the other kind are still added to failedReferences but do not change the
                    // message key.
                    errorKey = null;
                    itemIterator = items.start();
                    while (!itemIterator.atEnd())
                    {
                        item = (StoreItem)itemIterator.nextElement();
                        // Items in the recycle bin are reported with a reference built specially
                        // for recycle-bin items. They still fall through to the lock and access
                        // check below.
                        if (isInRecycleBin(item.getItemReference()))
                        {
                            if (errorKey == null)
                            {
                                errorKey = "ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN";
                            }
                            recycledReference = createRepositoryReferenceForItemInRecycleBin(item);
                            failedReferences.@add(recycledReference);
                        }
                        // The lock of every item is kept in itemLocks, keyed by the StoreItem, so
                        // that the notification step after the transaction can reuse it without
                        // fetching it again.
                        itemLock = getItemLock(item);
                        itemLocks.put(item, itemLock);
                        // The caller is tested against the item's lock with permission mask 2L.
                        // Any item that fails this test blocks the whole checkout.
                        if (!checkAccess(itemLock, userContext, 2L))
                        {
                            if (errorKey == null)
                            {
                                errorKey = "ERR_REPO_NO_PERMISSION_TO_CHECKOUT";
                            }
                            failedReferences.@add(createRepositoryReference(item.getItemReference()));
                        }
                    }
                    // Example: item A is in the recycle bin and item B fails the access check.
                    // errorKey stays ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN, the message shows
                    // A's display string, and both references are attached.
                    if (failedReferences.size() > 0)
                    {
                        firstDenied = (RepositoryReference)failedReferences.at(0);
                        deniedException = new UnableToCheckoutException(errorKey, firstDenied.toDisplayString());
                        deniedException.setReferences(failedReferences);
                        throw deniedException;
                    }
                    checkedOut = new SList();
                    // The transaction receives all active items and fills checkedOut with
                    // CheckInOutData entries. reportConflict is passed through to it unchanged.
                    transaction = new LockItemsTransaction(this, items, userContext, reportConflict, checkedOut);
                    store.executeTransaction(transaction, null);
                    thumbnailIndex = 0;
                    // The array length follows what the transaction appended to checkedOut, not
                    // the number of references the caller passed in.
                    thumbnails = new ItemThumbnail[checkedOut.size()];
                    checkedOutIterator = checkedOut.start();
                    while (!checkedOutIterator.atEnd())
                    {
                        checkInOutData = (Repository.CheckInOutData)checkedOutIterator.nextElement();
                        thumbnails[thumbnailIndex] = createItemThumbnail(checkInOutData.storeItem);
                        // The user name is read again on each pass. Its value does not depend on
                        // the loop.
                        userName = userContext.getUser().toShortestString();
                        thumbnailReference = thumbnails[thumbnailIndex].getRepositoryReference();
                        // The notification is sent only when the entry asks for it and a lock was
                        // recorded for that StoreItem during the access pass. If the lookup finds
                        // no equal key, nothing is sent.
                        notifyLock = (SecureObjectLock3)itemLocks.@get(checkInOutData.storeItem);
                        if (checkInOutData.notify && notifyLock != null)
                        {
                            notifyIfNecessary(notifyLock, 16L, thumbnailReference, notifyLock.secureObjectType, new StringBuffer().append(userName).append(" checked out the object \"").append(thumbnailReference.toDisplayString()).append("\".").ToString());
                        }
                        thumbnailIndex++;
                    }
                    return thumbnails;
                }
                catch (System.Exception exception)
                {
                    // Every exception from the inner block passes through here, including the
                    // UnableToCheckoutException instances thrown on purpose above. They are
                    // wrapped and then handed to makeRepositoryException with no operation label.
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    throw makeRepositoryException(throwable, null, true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Checks that a move is allowed and then hands it to recordChange as a RepoMoveChangeItem
        /// under the caller's browserID and transactionID. The returned object is cast to
        /// Thumbnail[]. All rules are tested before any change is recorded, and the first violation
        /// stops the move.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual Thumbnail[] move(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, string targetFolderReference, Guid transactionID, IBusyBodyItem busyBody) {
            object traceHandle, profileHandle;
            StoreCollectionReference targetCollection;
            SecureObjectLock3 targetLock;
            ReferenceParser targetParser;
            int folderIndex;
            string folderReference;
            ReferenceParser folderParser;
            string parentReference;
            int itemIndex;
            RepoMoveChangeItem changeItem;
            object result;
            Throwable throwable;

            // The two reference arrays appear in the trace only as the literal names
            // "folderReferences" and "itemReferences".
            object[] traceArgs = { userContext, browserID, "folderReferences", "itemReferences", targetFolderReference, transactionID, busyBody };
            traceHandle = Tracer.push(this, "move", traceArgs);
            profileHandle = null;
            try
            {
                if (readOnlyMode)
                {
                    throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
                }
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.move");
                    // The caller needs permission mask 2L on the destination folder's lock. If
                    // this check fails, the error shows the target folder's display form.
                    targetCollection = createStoreCollectionReference(targetFolderReference);
                    targetLock = getFolderLock(targetCollection);
                    if (!checkAccess(targetLock, userContext, 2L))
                    {
                        targetParser = new ReferenceParser(targetFolderReference);
                        throw new RepositoryUserException("SERVER_UNABLE_TO_PERFORM", targetParser.getFolderReferenceForDisplay());
                    }
                    // A target reference that contains the recycle-bin folder name anywhere is
                    // refused, whatever the folder's position in the path.
                    if (StringImpl.indexOf(targetFolderReference, IRepository.RECYCLE_BIN_FOLDER) != -1)
                    {
                        throw new RepositoryUserException("ERR_REPO_NO_MOVE_FOLDERS_INTO_RECYCLEBIN", true);
                    }
                    for (folderIndex = 0; folderIndex < folderReferences.Length; folderIndex++)
                    {
                        // Moving any folder whose reference contains the recycle-bin name is
                        // refused. This check runs before the subfolder and same-parent checks for
                        // that folder.
                        if (StringImpl.indexOf(folderReferences[folderIndex], IRepository.RECYCLE_BIN_FOLDER) != -1)
                        {
                            throw new RepositoryUserException("ERR_REPO_NO_MOVE_RECYCLEBIN", true);
                        }
                        folderReference = folderReferences[folderIndex];
                        folderParser = new ReferenceParser(folderReference);
                        // The subfolder test is a plain substring search of the source reference
                        // inside the target. For example, if folder reference F appears inside
                        // target reference "xF", the move is rejected. Equal references are
                        // rejected as well.
                        if (StringImpl.equals(targetFolderReference, folderReference) || StringImpl.indexOf(targetFolderReference, folderReference) != -1)
                        {
                            throw new RepositoryUserException("ERR_REPO_DEST_CANNOT_BE_SUBFOLDER_OF_SOURCE", true);
                        }
                        // A root folder has no parent, so the already-in-target test is skipped
                        // for it. A folder whose parent is the target would not move at all, so it
                        // is reported instead.
                        if (!folderParser.isRootFolder())
                        {
                            parentReference = folderParser.getParentFolderReference();
                            if (StringImpl.equals(parentReference, targetFolderReference))
                            {
                                throw new RepositoryUserException("ERR_REPO_FOLDER_ALREADY_IN_TARGET", folderParser.getFolderReferenceForDisplay());
                            }
                        }
                    }
                    for (itemIndex = 0; itemIndex < itemReferences.Length; itemIndex++)
                    {
                        // Items are tested only for the recycle-bin name in their item reference.
                        // No per-item access check is made here.
                        if (StringImpl.indexOf(itemReferences[itemIndex].getItemReference(), IRepository.RECYCLE_BIN_FOLDER) != -1)
                        {
                            throw new RepositoryUserException("ERR_REPO_NO_MOVE_ITEMS_FROM_RECYCLEBIN", true);
                        }
                    }
                    // The change item gets both the raw target reference string and the resolved
                    // targetCollection, along with busyBody, which receives progress.
                    changeItem = new RepoMoveChangeItem(userContext, folderReferences, itemReferences, targetFolderReference, targetCollection, transactionID, this, busyBody);
                    result = recordChange(userContext, browserID, transactionID, changeItem);
                    return (Thumbnail[])result;
                }
                catch (System.Exception exception)
                {
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    // Any failure is wrapped with the localized SERVER_REPO_OP_MOVE label as the
                    // operation name.
                    throw makeRepositoryException(throwable, LString.getLocalizedString("SERVER_REPO_OP_MOVE"), true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Returns the folder thumbnail for the reference given by getReferenceTemplate, which the
        /// rename check below also treats as the root folder. It has no read-only guard and no
        /// profiling frame.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual FolderThumbnail openRepository(UserContext userContext) {
            object traceHandle;
            object[] traceArgs = { userContext };
            traceHandle = Tracer.push(this, "openRepository", traceArgs);
            try
            {
                return getFolder(userContext, getReferenceTemplate());
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Deletes every version of an item except the active one and returns how many were
        /// deleted. It then lowers the item's TotalSize and TransferSize properties by the sizes
        /// recorded on the deleted versions, and sends a purge notification. An item that has only
        /// its active version is left untouched, and the method returns 0.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual int purge(UserContext userContext, RepositoryReference repoReference) {
            object traceHandle, profileHandle;
            long permission;
            StoreItemReference itemReference;
            StoreItem item;
            SecureObjectLock3 itemLock;
            int activeVersion;
            long purgedTotalSize, purgedTransferSize;
            SList purgedVersions;
            Sequence versions;
            ForwardIterator versionIterator;
            StoreVersion version;
            StoreVersionReference versionReference;
            StoreProperty versionProperty, itemProperty;
            int purgedCount;
            long totalSize, transferSize;
            SList newProperties;
            string userName;
            Throwable throwable;

            object[] traceArgs = { userContext, repoReference };
            traceHandle = Tracer.push(this, "purge", traceArgs);
            profileHandle = null;
            try
            {
                if (readOnlyMode)
                {
                    throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
                }
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.purge");
                    // The same mask, 4L, is used both for the access check and as the notification
                    // mask passed to notifyIfNecessary.
                    permission = 4L;
                    itemReference = new StoreItemReference(repoReference.getGuid());
                    // The item is loaded with StoreWhere.ALL for all three filters, so getVersions
                    // below sees every version and not just the active one.
                    item = store.getItem(itemReference, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);
                    itemLock = getItemLock(item);
                    if (!checkAccess(itemLock, userContext, permission))
                    {
                        throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_PURGE", repoReference.toDisplayString());
                    }
                    activeVersion = item.getActiveVersionNumber();
                    purgedTotalSize = 0L;
                    purgedTransferSize = 0L;
                    purgedVersions = new SList();
                    versions = item.getVersions();
                    versionIterator = versions.start();
                    while (!versionIterator.atEnd())
                    {
                        version = (StoreVersion)versionIterator.nextElement();
                        versionReference = version.getVersionReference();
                        // Versions are matched to the active one by version number. Each
                        // non-active version adds its sizes only if it has the property, and a
                        // missing property counts as 0.
                        if (versionReference.getVersionNumber() != activeVersion)
                        {
                            purgedVersions.@add(versionReference);
                            versionProperty = version.getProperty("TotalSize");
                            if (versionProperty != null)
                            {
                                purgedTotalSize += Long.parseLong(__n214b0f1c28eed475ce67c68b.genCastToString(versionProperty.getValue()));
                            }
                            versionProperty = version.getProperty("TransferSize");
                            if (versionProperty != null)
                            {
                                purgedTransferSize += Long.parseLong(__n214b0f1c28eed475ce67c68b.genCastToString(versionProperty.getValue()));
                            }
                        }
                    }
                    purgedCount = purgedVersions.size();
                    // The delete, the property update and the notification happen only when at
                    // least one version was removed.
                    if (purgedCount > 0)
                    {
                        store.deleteObjects(purgedVersions);
                        itemProperty = item.getProperty("TotalSize");
                        // The current item totals come from the item's own properties. If a
                        // property is absent, its total is taken as 0.
                        totalSize = itemProperty != null ? Long.parseLong(__n214b0f1c28eed475ce67c68b.genCastToString(itemProperty.getValue())) : 0L;
                        itemProperty = item.getProperty("TransferSize");
                        transferSize = itemProperty != null ? Long.parseLong(__n214b0f1c28eed475ce67c68b.genCastToString(itemProperty.getValue())) : 0L;
                        newProperties = new SList();
                        // Example: the active version is 3, versions 1 and 2 have TotalSize 100
                        // and 200, and the item's TotalSize is 500. The item is rewritten with
                        // TotalSize 200 and the method returns 2. TransferSize is adjusted the
                        // same way.
                        newProperties.@add(new StoreProperty("TotalSize", 0, Long.toString(totalSize - purgedTotalSize)));
                        newProperties.@add(new StoreProperty("TransferSize", 0, Long.toString(transferSize - purgedTransferSize)));
                        // The store deletes the versions and updates the properties in two
                        // separate calls, not within one transaction.
                        store.setObjectProperties(itemReference, newProperties);
                        userName = userContext.getUser().toShortestString();
                        notifyIfNecessary(itemLock, permission, repoReference, itemLock.secureObjectType, new StringBuffer().append(userName).append(" purged the object \"").append(repoReference.toDisplayString()).append("\".").ToString());
                    }
                    return purgedCount;
                }
                catch (System.Exception exception)
                {
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    throw makeRepositoryException(throwable, null, true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Re-applies the change recorded under this browser and transaction by calling
        /// performApply on it, and returns whatever that produces. There is no read-only guard
        /// here, so any limits on the operation come from the change item itself.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual object redo(UserContext userContext, Guid browserID, Guid transactionID) {
            object traceHandle, profileHandle;
            RepositoryChangeItem changeItem;
            Throwable throwable;

            object[] traceArgs = { userContext, browserID, transactionID };
            traceHandle = Tracer.push(this, "redo", traceArgs);
            profileHandle = null;
            try
            {
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.redo");
                    changeItem = getChangeItem(userContext, browserID, transactionID);
                    return changeItem.performApply();
                }
                catch (System.Exception exception)
                {
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    throw makeRepositoryException(throwable, null, true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Exports items for copying to another repository. Each source reference is mapped to an
        /// item in a temporary store location derived from tempLocation. For every item, the method
        /// collects all versions as SerializedWorkspace objects with their metadata, plus the note
        /// history and an exported lock. It returns one RepositoryCopyItemData per item that the
        /// store returns.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual Sequence remoteCopy(UserContext userContext, Sequence references, string tempLocation) {
            object traceHandle, profileHandle;
            HashMap referencesByPath;
            SList copyData, tempReferences;
            ForwardIterator referenceIterator;
            RepositoryReference repositoryReference;
            StoreItemReference tempReference;
            StoreCollectionReference tempCollection;
            string tempPath;
            Sequence items;
            ForwardIterator itemIterator;
            StoreItem item;
            StoreItemReference itemReference;
            StoreCollectionReference itemCollection;
            string itemPath;
            RepositoryReference sourceReference;
            RepositoryCopyItemData itemData;
            Sequence versions;
            ForwardIterator versionIterator;
            StoreVersion version;
            Profile profile;
            java.io.File versionFile;
            SerializedWorkspace workspace;
            StoreProperty constituentsProperty;
            Profile constituentsProfile;
            string comment;
            string author;
            string timestamp;
            int versionNumber;
            string transferSizeText;
            long transferSize;
            RepositoryCopyVersionData versionData;
            Sequence noteHistory;
            SecureObjectLock3 itemLock, exportedLock;
            Throwable throwable;

            object[] traceArgs = { userContext, references, tempLocation };
            traceHandle = Tracer.push(this, "remoteCopy", traceArgs);
            profileHandle = null;
            try
            {
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.remoteCopy");
                    referencesByPath = new HashMap();
                    copyData = new SList();
                    tempReferences = new SList();
                    referenceIterator = references.start();
                    while (!referenceIterator.atEnd())
                    {
                        repositoryReference = (RepositoryReference)referenceIterator.nextElement();
                        // The temporary reference is derived from both the source reference and
                        // tempLocation. The items read below come from this temporary location,
                        // not from the source reference itself.
                        tempReference = createTempStoreItemReference(repositoryReference, tempLocation);
                        tempReferences.@add(tempReference);
                        tempCollection = tempReference.getCollectionReference();
                        // The key is the collection path, the name and the item type joined with
                        // no separator. For example, path "P", name "N" and type "T" give "PNT".
                        // The same key is rebuilt from each returned item to find its source
                        // reference.
                        tempPath = new StringBuffer().append(tempCollection.getCollectionPath()).append(tempReference.getName()).append(tempReference.getItemType()).ToString();
                        referencesByPath.put(tempPath, repositoryReference);
                    }
                    // Using StoreWhere.ALL for all three filters loads every version of each item,
                    // and all of them are exported.
                    items = store.getItems(tempReferences, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);
                    itemIterator = items.start();
                    while (!itemIterator.atEnd())
                    {
                        item = (StoreItem)itemIterator.nextElement();
                        itemReference = item.getItemReference();
                        itemCollection = itemReference.getCollectionReference();
                        itemPath = new StringBuffer().append(itemCollection.getCollectionPath()).append(itemReference.getName()).append(itemReference.getItemType()).ToString();
                        // If no key matches, sourceReference is null and the
                        // RepositoryCopyItemData is built with null.
                        sourceReference = (RepositoryReference)referencesByPath.@get(itemPath);
                        itemData = new RepositoryCopyItemData(sourceReference);
                        versions = item.getVersions();
                        versionIterator = versions.start();
                        while (!versionIterator.atEnd())
                        {
                            version = (StoreVersion)versionIterator.nextElement();
                            // Each version is packaged as its stored file plus a Profile built
                            // from that version, wrapped in a SerializedWorkspace.
                            profile = createProfile(version);
                            versionFile = version.getFile();
                            workspace = new SerializedWorkspace(versionFile, profile);
                            constituentsProperty = version.getProperty("constituents");
                            // Only "constituents" is optional, and if it is absent the
                            // constituents profile is null. Version_Comment, Version_Author,
                            // Version_Timestamp and TransferSize are read directly, so each
                            // version must carry them, and TransferSize must parse as a long.
                            constituentsProfile = constituentsProperty != null ? createConstituentsProfile(constituentsProperty) : null;
                            comment = __n214b0f1c28eed475ce67c68b.genCastToString(version.getProperty("Version_Comment").getValue());
                            author = __n214b0f1c28eed475ce67c68b.genCastToString(version.getProperty("Version_Author").getValue());
                            timestamp = __n214b0f1c28eed475ce67c68b.genCastToString(version.getProperty("Version_Timestamp").getValue());
                            versionNumber = version.getVersionReference().getVersionNumber();
                            transferSizeText = __n214b0f1c28eed475ce67c68b.genCastToString(version.getProperty("TransferSize").getValue());
                            transferSize = Long.parseLong(transferSizeText);
                            versionData = new RepositoryCopyVersionData(workspace, transferSize, comment, author, timestamp, versionNumber, constituentsProfile);
                            itemData.addVersion(versionData);
                        }
                        // The note history is attached per item, not per version.
                        noteHistory = doGetNoteHistory(item);
                        itemData.setNoteHistory(noteHistory);
                        itemLock = getItemLock(item);
                        // The item's lock is exported through the server context's singleton along
                        // with this repository's owner, so the receiving side gets the exported
                        // form rather than the local lock object.
                        exportedLock = com.renvonix.server.ServerContext.getSingleton().exportLock(itemLock, owner);
                        itemData.setLock(exportedLock);
                        copyData.@add(itemData);
                    }
                    return copyData;
                }
                catch (System.Exception exception)
                {
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    throw makeRepositoryException(throwable, null, true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Hands the completion work for tempLocation to ApplicationContext.assignThreadTo as a
        /// RemoteCopyCompleteTask named "RemoteCopyComplete". This method does no store work
        /// itself.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual void remoteCopyComplete(UserContext userContext, string tempLocation) {
            object traceHandle;
            object[] traceArgs = { userContext, tempLocation };
            traceHandle = Tracer.push(this, "remoteCopyComplete", traceArgs);
            try
            {
                // The return value of getSingleton is discarded, and only the call is made before
                // assignThreadTo.
                ApplicationContext.getSingleton();
                ApplicationContext.assignThreadTo(new Repository.RemoteCopyCompleteTask(this, tempLocation, userContext), "RemoteCopyComplete");
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Finishes a remote move by deleting the temporary collection for tempLocation and, unless
        /// removeTempFilesOnly is set, the moved source folders and items. It then drops the
        /// transfer peer data for the client endpoint. The copy registration for tempLocation is
        /// removed in every case, even when an exception occurs.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual void remoteMoveComplete(UserContext userContext, string tempLocation, Sequence folderReferences, Sequence itemReferences, bool removeTempFilesOnly) {
            object traceHandle, profileHandle;
            SList deleteReferences;
            ForwardIterator folderIterator;
            string folderReference;
            ForwardIterator itemIterator;
            RepositoryReference itemReference;
            Throwable throwable;

            object[] traceArgs = { userContext, tempLocation, folderReferences, itemReferences, new java.lang.Boolean(removeTempFilesOnly) };
            traceHandle = Tracer.push(this, "remoteMoveComplete", traceArgs);
            profileHandle = null;
            try
            {
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.remoteMoveComplete");
                    // When both sequences are empty, nothing is deleted, not even the temporary
                    // collection. The transfer peer data is still removed.
                    if (folderReferences.size() > 0 || itemReferences.size() > 0)
                    {
                        deleteReferences = new SList();
                        // The temporary collection is always the first entry in the delete list.
                        // With removeTempFilesOnly set, it is the only entry.
                        deleteReferences.@add(createTempStoreCollectionReference(tempLocation));
                        if (!removeTempFilesOnly)
                        {
                            folderIterator = folderReferences.start();
                            while (!folderIterator.atEnd())
                            {
                                // Folder entries are strings that resolve to collection
                                // references. Item entries are RepositoryReference objects that
                                // resolve to item references.
                                folderReference = __n214b0f1c28eed475ce67c68b.genCastToString(folderIterator.nextElement());
                                deleteReferences.@add(createStoreCollectionReference(folderReference));
                            }
                            itemIterator = itemReferences.start();
                            while (!itemIterator.atEnd())
                            {
                                itemReference = (RepositoryReference)itemIterator.nextElement();
                                deleteReferences.@add(createStoreItemReference(itemReference));
                            }
                        }
                        // If a collection in the list does not exist, the resulting exception is
                        // swallowed, so the cleanup goes on to removeTransferPeerData. Other store
                        // failures reach the outer catch.
                        try
                        {
                            store.deleteObjects(deleteReferences);
                        }
                        catch (StoreCollectionDoesNotExistException)
                        {
                        }
                    }
                    removeTransferPeerData(userContext.getClientPeerEndPoint(), tempLocation);
                }
                catch (System.Exception exception)
                {
                    // Unlike the other operations, this path prints the stack trace and wraps the
                    // failure directly in a RepositoryException instead of calling
                    // makeRepositoryException.
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    throwable.printStackTrace();
                    throw new RepositoryException(throwable);
                }
                finally
                {
                    // unregisterCopy sits in the finally block, so the copy monitor releases
                    // tempLocation even when deletion or peer cleanup fails.
                    copyUserMonitor.unregisterCopy(tempLocation);
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Renames a folder by recording a RepoRenameFolderChangeItem through recordChange and then
        /// notifying listeners on the folder's lock. It first requires permission mask 2L on the
        /// folder. It rejects recycle-bin folders, new names that contain the recycle-bin name, the
        /// root folder, and any new name that already exists under the same parent.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual void renameFolder(UserContext userContext, Guid browserID, string folderReference, string newFolderName, Guid transactionID) {
            object traceHandle, profileHandle;
            long permission;
            StoreCollectionReference collectionReference;
            StoreCollection collection;
            SecureObjectLock3 folderLock;
            ReferenceParser deniedParser, folderParser;
            string oldFolderName;
            ReferenceParser renamedParser;
            RepoRenameFolderChangeItem changeItem;
            string userName;
            Throwable throwable;

            object[] traceArgs = { userContext, browserID, folderReference, newFolderName, transactionID };
            traceHandle = Tracer.push(this, "renameFolder", traceArgs);
            profileHandle = null;
            try
            {
                if (readOnlyMode)
                {
                    throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
                }
                try
                {
                    profileHandle = Profiling.pushMethod("REPOSITORY.renameFolder");
                    permission = 2L;
                    collectionReference = createStoreCollectionReference(folderReference);
                    // Only the collection itself is fetched, using the ALL and NONE filters in the
                    // order shown. Its lock and its own reference are all this method uses from
                    // it.
                    collection = store.getCollection(collectionReference, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
                    folderLock = getFolderLock(collection);
                    // The access check comes before the recycle-bin and root checks. A caller
                    // without rights therefore always gets the permission error, even for the root
                    // folder.
                    if (!checkAccess(folderLock, userContext, permission))
                    {
                        deniedParser = new ReferenceParser(folderReference);
                        throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_RENAME_FOLDER", deniedParser.getFolderReferenceForDisplay());
                    }
                    if (StringImpl.indexOf(folderReference, IRepository.RECYCLE_BIN_FOLDER) != -1)
                    {
                        throw new RepositoryUserException("ERR_REPO_NO_RENAME_RECYCLEBIN", true);
                    }
                    if (StringImpl.indexOf(newFolderName, IRepository.RECYCLE_BIN_FOLDER) != -1)
                    {
                        throw new RepositoryUserException("ERR_REPO_RECYCLEBIN_IS_RESERVED_NAME", true);
                    }
                    // The root folder is identified by exact string equality with
                    // getReferenceTemplate(), the same reference that openRepository opens.
                    if (StringImpl.equals(folderReference, getReferenceTemplate()))
                    {
                        throw new RepositoryUserException("ERR_REPO_NO_RENAME_ROOT_FOLDER", true);
                    }
                    folderParser = new ReferenceParser(folderReference);
                    oldFolderName = folderParser.getFolderName();
                    // The new reference is built as the old folder's parent path plus
                    // newFolderName. For example, renaming folder X under parent P to Y checks for
                    // P with Y appended.
                    renamedParser = new ReferenceParser(folderParser.getParentFolderReference());
                    renamedParser.addFolderToPath(newFolderName);
                    // After this line, collectionReference points to the proposed new name and is
                    // used only for the existence check. The change item below uses the original
                    // collection's reference.
                    collectionReference = createStoreCollectionReference(renamedParser.getFolderReference());
                    if (store.doesExist(collectionReference))
                    {
                        // The conflict message shows the old folder name, not the new one.
                        throw new RepositoryUserException("SERVER_CANNOT_RENAME", oldFolderName);
                    }
                    changeItem = new RepoRenameFolderChangeItem(collection.getCollectionReference(), newFolderName, this);
                    recordChange(userContext, browserID, transactionID, changeItem);
                    userName = userContext.getUser().toShortestString();
                    // The notification passes null as the repository reference and is sent only
                    // after recordChange returns without throwing.
                    notifyIfNecessary(folderLock, permission, null, folderLock.secureObjectType, new StringBuffer().append(userName).append(" renamed the folder \"").append(folderParser.getFolderReferenceForDisplay()).append("\" to \"").append(newFolderName).append("\".").ToString());
                }
                catch (System.Exception exception)
                {
                    throwable = ThrowableWrapper.wrapThrowable(exception);
                    // Failures are wrapped with the localized SERVER_REPO_OP_RENAME label as the
                    // operation name.
                    throw makeRepositoryException(throwable, LString.getLocalizedString("SERVER_REPO_OP_RENAME"), true);
                }
                finally
                {
                    Profiling.popMethod(profileHandle);
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

    }
}
