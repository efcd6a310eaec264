/*
 * Loads the constituent lists of requested item versions into a ConstituentsTree or a
 * ConstituentMap, flattens a SecureObjectLock3 into store properties, turns store, IO and network
 * failures into repository exceptions, and moves collections and items under a base collection.
 * Both loaders run the same staged filter. One existence query covers each target's item and
 * version, then the surviving items are fetched, and recycled or unreadable ones are marked with a
 * status instead of being loaded. lockToProperties sends any failure through
 * makeRepositoryException. moveFromTemp groups objects by owner path before moving them and
 * records every old-to-new reference.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.net;
using com.renvonix.repository.store;
using com.ms.wfc.io;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository.server {
    public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
    {
        /// <summary>
        /// Fills the tree for each requested version reference. Each target either gets a status
        /// (item missing, version missing, recycled, no read access) or gets its size and
        /// constituent list added. Nothing is thrown for a bad target; the caller reads the outcome
        /// from the tree.
        /// </summary>
        private void loadConstituents(UserContext userContext,
            Sequence itemsToLoad,
            ConstituentsTree tree) {
            Repository _this = this;
            // Keyed by GUID only, so store references coming back from the store can be mapped to
            // the caller's RepositoryVersionReference; two targets for the same item with
            // different versions share one key.
            HashMap lookup = new HashMap();
            SList storeOpList = new SList();
            ForwardIterator iter = itemsToLoad.start();
            while (!iter.atEnd()) {
                RepositoryVersionReference targetRef = (RepositoryVersionReference) iter.nextElement();
                lookup.put(targetRef.getGuid(), targetRef);
                StoreItemReference itemRef =
                        new StoreItemReference(targetRef.getGuid());
                storeOpList.add(itemRef);
                // Each target adds an item reference and a version reference, so a single
                // doObjectsExist call answers both questions for every target.
                storeOpList.add(new StoreVersionReference(itemRef, targetRef.getVersionNumber()));
            }
            SList items = new SList();
            SList versions = new SList();
            SList newPairs = new SList();
            HashMap itemPairs = new HashMap();

            // Iterating the returned HashMap yields Pairs whose first is the queried reference and
            // whose second is a java.lang.Boolean existence flag.
            HashMap existsMap = this.store.doObjectsExist(storeOpList);
            ForwardIterator iter2 = existsMap.start();
            while (!iter2.atEnd()) {
                Pair pair = (Pair) iter2.nextElement();
                if (pair.first is StoreItemReference) {
                    items.add(pair);
                }
                else  // has to be version ref
                {
                    if (pair.first is StoreVersionReference) {
                        StoreVersionReference versionRef = (StoreVersionReference) pair.first;
                        Guid g = versionRef.getItemReference().getGuid();
                        // Version answers are filed under the owning item's GUID so the next stage
                        // can find them from an item reference alone.
                        itemPairs.put(g, pair);
                    }
                }
            }

            // first collect invalid items and place remaining valid ones in collection to
            //  finally collect basic storage size info and all constituents
            ForwardIterator iter3 = items.start();
            while (!iter3.atEnd()) {
                Pair pair = (Pair) iter3.nextElement();
                StoreItemReference itemRef = (StoreItemReference) pair.first;
                java.lang.Boolean exists = (java.lang.Boolean) pair.second;
                RepositoryVersionReference targetRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                // A missing item stops here, so its version is never checked and it gets only the
                // item-missing status.
                if (exists.Equals(java.lang.Boolean.FALSE))
                    tree.setStatus(targetRef, ConstituentsTree.STATUS_ITEM_DOES_NOT_EXIST);
                else
                    versions.add(itemRef);
            }

            ForwardIterator iter3a = versions.start();
            while (!iter3a.atEnd()) {
                StoreItemReference itemRef = (StoreItemReference) iter3a.nextElement();
                // Every target added a version reference with the same GUID as its item, so a
                // version answer is expected for each item that exists.
                Pair pair = (Pair) itemPairs.get(itemRef.getGuid());
                java.lang.Boolean exists = (java.lang.Boolean) pair.second;
                RepositoryVersionReference targetRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                if (exists.Equals(java.lang.Boolean.FALSE))
                    tree.setStatus(targetRef, ConstituentsTree.STATUS_VERSION_DOES_NOT_EXIST);
                else
                    newPairs.add(itemRef);
            }

            SList allItemsList = new SList();

            // Only items that passed both existence checks are fetched, using the NONE, ALL, NONE
            // selectors.
            Sequence items1 = this.store.getItems(newPairs,
                                                  StoreWhere.NONE,
                                                  StoreWhere.ALL,
                                                  StoreWhere.NONE);
            ForwardIterator iter4 = items1.start();
            while (!iter4.atEnd()) {
                StoreItem item = (StoreItem) iter4.nextElement();
                StoreItemReference itemRef = item.getItemReference();
                RepositoryVersionReference targetRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                SecureObjectLock3 itemLock = _this.getItemLock(item);
                // An item in the recycle bin is reported as not existing, the same status as a
                // truly missing item; the access check runs only after that, with mask 1L, and a
                // failure is reported as no read access.
                if (_this.isInRecycleBin(itemRef))
                    tree.setStatus(targetRef, ConstituentsTree.STATUS_ITEM_DOES_NOT_EXIST);
                else if (!_this.checkAccess(itemLock, userContext, 1L))
                    tree.setStatus(targetRef, ConstituentsTree.STATUS_NO_READ_ACCESS);
                else {
                    // TotalSize is stored as a string and parsed with parseLong, so a non-numeric
                    // value throws and aborts the whole load; an absent property just adds no
                    // size.
                    StoreProperty prop = item.getProperty("TotalSize");
                    if (prop != null) {
                        tree.addSizeInBytes(targetRef, java.lang.Long.parseLong(((System.String) prop.getValue())));
                    }
                    // Built from the requested version number, so getVersions below loads the
                    // version the caller asked for, not the item's active one.
                    allItemsList.add(new StoreVersionReference(itemRef, targetRef.getVersionNumber()));
                }
            }

            // Skips the store round trip when every target was filtered out.
            if (allItemsList.size() > 0) {
                Sequence versions1 = this.store.getVersions(allItemsList, StoreWhere.ALL);
                ForwardIterator iter5 = versions1.start();
                while (!iter5.atEnd()) {
                    StoreVersion version = (StoreVersion) iter5.nextElement();
                    Sequence constituentSeq = _this.getConstituentList(version);
                    // The tree key is rebuilt from the loaded store version, not taken from the
                    // caller's targetRef object.
                    RepositoryVersionReference versionRef = _this.createRepositoryVersionReference(version.getVersionReference());
                    tree.addConstituents(versionRef, constituentSeq);
                }
            }
        }

        /// <summary>
        /// Map variant of the loader. It runs the same existence, recycle-bin and access filtering,
        /// then records for each readable item the requested (working) version's constituents,
        /// minor version data and timestamp. When the item's active version differs from the
        /// working one, it records the same data for the active version and links both references
        /// to it.
        /// </summary>
        private void loadConstituents(UserContext userContext, Sequence itemsToLoad,
            ConstituentMap map) {
            Repository _this = this;
            HashMap lookup = new HashMap();
            SList storeOpList = new SList();
            ForwardIterator iter = itemsToLoad.start();
            while (!iter.atEnd()) {
                RepositoryVersionReference targetRef = (RepositoryVersionReference) iter.nextElement();
                lookup.put(targetRef.getGuid(), targetRef);
                StoreItemReference itemRef = new StoreItemReference(targetRef.getGuid());
                storeOpList.add(itemRef);
                storeOpList.add(new StoreVersionReference(itemRef, targetRef.getVersionNumber()));
            }

            SList items = new SList();
            SList versions = new SList();
            SList newPairs = new SList();
            HashMap itemPairs = new HashMap();

            HashMap existsMap = this.store.doObjectsExist(storeOpList);
            ForwardIterator iter2 = existsMap.start();
            while (!iter2.atEnd()) {
                Pair pair = (Pair) iter2.nextElement();
                if (pair.first is StoreItemReference) {
                    items.add(pair);
                }
                else  // has to be version ref
                {
                    if (pair.first is StoreVersionReference) {
                        StoreVersionReference versionRef = (StoreVersionReference) pair.first;
                        Guid g = versionRef.getItemReference().getGuid();
                        itemPairs.put(g, pair);
                    }
                }
            }

            // first collect invalid items and place remaining valid ones in collection
            //  to finally collect basic storage size info and all constituents
            ForwardIterator iter3 = items.start();
            while (!iter3.atEnd()) {
                Pair pair = (Pair) iter3.nextElement();
                StoreItemReference itemRef = (StoreItemReference) pair.first;
                java.lang.Boolean exists = (java.lang.Boolean) pair.second;
                RepositoryVersionReference targetRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                if (exists.Equals(java.lang.Boolean.FALSE))
                    map.setStatus(targetRef, ConstituentMap.STATUS_ITEM_DOES_NOT_EXIST);
                else {
                    versions.add(itemRef);
                }
            }

            ForwardIterator iter3a = versions.start();
            while (!iter3a.atEnd()) {
                StoreItemReference itemRef = (StoreItemReference) iter3a.nextElement();
                Pair pair = (Pair) itemPairs.get(itemRef.getGuid());
                java.lang.Boolean exists = (java.lang.Boolean) pair.second;
                RepositoryVersionReference targetRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                if (exists.Equals(java.lang.Boolean.FALSE))
                    map.setStatus(targetRef, ConstituentMap.STATUS_VERSION_DOES_NOT_EXIST);
                else
                    newPairs.add(itemRef);
            }

            SList allItemsList = new SList();

            // All three selectors are ALL, unlike the tree loader, because version objects and
            // their properties are read from the fetched item itself rather than through a
            // separate getVersions call.
            Sequence items1 = this.store.getItems(newPairs, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);
            ForwardIterator iter4 = items1.start();
            while (!iter4.atEnd()) {
                StoreItem item = (StoreItem) iter4.nextElement();
                StoreItemReference itemRef = item.getItemReference();
                RepositoryVersionReference workingRef = (RepositoryVersionReference) lookup.get(itemRef.getGuid());
                SecureObjectLock3 itemLock = _this.getItemLock(item);

                if (_this.isInRecycleBin(itemRef))
                    map.setStatus(workingRef, ConstituentMap.STATUS_ITEM_DOES_NOT_EXIST);
                else if (!_this.checkAccess(itemLock, userContext, 1L))
                    map.setStatus(workingRef, ConstituentMap.STATUS_NO_READ_ACCESS);
                else {
                    // The working version is the one the caller asked for; the current version is
                    // the item's active version in the store.
                    int workingVersion = workingRef.getVersionNumber();
                    int currentVersion = item.getActiveVersionNumber();

                    StoreVersion workingVersionObj = item.getVersion(workingVersion);
                    Sequence constituentSeq = _this.getConstituentList(workingVersionObj);
                    map.addConstituents(workingRef, constituentSeq);

                    // A null minor version map means nothing is added for referenced constituent
                    // minor versions; the constituents themselves were already recorded.
                    HashMap constituentMinorVersionMap = getMinorVersionMap(workingVersionObj);
                    if (constituentMinorVersionMap != null) {
                        map.addReferencedConstituentMinorVersions(workingRef, constituentMinorVersionMap);
                    }
                    StoreProperty propMinor = workingVersionObj.getProperty(MINOR_VERSION_NUMBER);
                    StoreProperty propStamp = workingVersionObj.getProperty("Version_Timestamp");
                    // The timestamp is stored as the raw string value of the Version_Timestamp
                    // property, without parsing.
                    if (propStamp != null)
                        map.setTimeStamp(workingRef, ((System.String) propStamp.getValue()));
                    if (propMinor != null) {
                      System.String value =  ((System.String)(propMinor.getValue()));  
						  // parseInt throws on a non-numeric minor version string, which aborts
						  // the load for all remaining items.
						  java.lang.Integer mInt = new java.lang.Integer(java.lang.Integer.parseInt(value));
                        map.addCurrentMinorVersion(workingRef, mInt);
                    }

                    // Example: working version 3 with active version 5 loads version 5 too, so the
                    // map holds constituents for both, plus workingRef→v5 and v5→v5.
                    if (workingVersion != currentVersion) // a newer version do get currentSeq
                    {
                        StoreVersion currentVer = item.getVersion(currentVersion);
                        constituentSeq = _this.getConstituentList(currentVer);
                        RepositoryVersionReference currentVerRef = _this.createRepositoryVersionReference(currentVer.getVersionReference());

						// get the minor version property with the list
                        propMinor = currentVer.getProperty(MINOR_VERSION_NUMBER);
                        // When the active version has no minor version property, neither its minor
                        // number nor its minor version map is recorded, even though the working
                        // version's map is recorded regardless of its minor property.
                        if (propMinor != null) {
                            System.String minorValue = propMinor != null ? (System.String) (propMinor.getValue()) : java.lang.Integer.toString(1);
							java.lang.Integer localInt = new java.lang.Integer(java.lang.Integer.parseInt(minorValue));

							// put it in the map
							constituentMinorVersionMap = getMinorVersionMap(currentVer);
							if (constituentMinorVersionMap != null)
								map.addReferencedConstituentMinorVersions(currentVerRef, constituentMinorVersionMap);
							map.addCurrentMinorVersion(currentVerRef,localInt);
                        }
                 
                        StoreProperty propCTime = currentVer.getProperty("Version_Timestamp");
                        if (propCTime != null)
                            map.setTimeStamp(currentVerRef, ((System.String) propCTime.getValue()));
                        map.addConstituents(currentVerRef, constituentSeq);
                        // The working reference points at the active version, and the active
                        // version points at itself, so a lookup from either reference gives the
                        // active version.
                        map.addCurrentVersion(workingRef, currentVerRef);
                        map.addCurrentVersion(currentVerRef, currentVerRef);
                    } else {
                        // When the working version is already active it maps to itself, and no
                        // second version is loaded.
                        map.addCurrentVersion(workingRef, workingRef);
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the lock into 14 StoreProperty entries. Each is a flat array, and later arrays
        /// are cut into groups by the counts stored in earlier ones. A null lock yields an empty
        /// Array, and any failure is rethrown as a RepositoryException.
        /// </summary>
        private Sequence lockToProperties(SecureObjectLock3 @lock)
        {
            Repository _this = this;
            Array result;
            try {
                result = new Array();
                if (@lock != null) {
                    // These arrays stay parallel. Alias, default access, principal count and child
                    // lock count get one entry per alias, the child type, default access and
                    // principal count arrays get one per child lock, and the principal arrays get
                    // one per principal.
                    Array serverAliases = new Array();
                    Array defaultAccess = new Array();
                    Array serverCount = new Array();
                    Array principalID = new Array();
                    Array principalAccess = new Array();
                    Array principalNotification = new Array();
                    Array childServerCount = new Array();
                    Array childObjectType = new Array();
                    Array childDefaultAccess = new Array();
                    Array childPrincipalCount = new Array();
                    Array childPrincipalID = new Array();
                    Array childPrincipalAccess = new Array();
                    Array childPrincipalNotification = new Array();

                    java.util.Enumeration i = @lock.getServerAliases().elements();
                    while (i.hasMoreElements()) {
                        System.String alias = (System.String) i.nextElement();
                        serverAliases.add(alias);
                        // The default access and principal count are recorded for this alias; the
                        // count tells a reader how many following principalID entries belong to
                        // it.
                        defaultAccess.add(new java.lang.Long(@lock.getDefaultUserAccess(alias)));
                        serverCount.add(new java.lang.Integer(@lock.getPrincipalIDCount(alias)));

                        // Principals of every alias go into one shared list in alias order.
                        // Example: alias A with principals p1 and p2, then alias B with p3, gives
                        // principalID [p1,p2,p3] and principal count [2,1].
                        java.util.Enumeration j = @lock.getPrincipalIDs(alias);
                        while (j.hasMoreElements()) {
                            Guid principalId = (Guid) j.nextElement();
                            // The GUID is stored as its string form, with access and notification
                            // values wrapped as java.lang.Long at the same index.
                            principalID.add(principalId.ToString());
                            principalAccess.add(new java.lang.Long(@lock.getPrincipalAccess(alias, principalId)));
                            principalNotification.add(new java.lang.Long(@lock.getPrincipalNotification(alias, principalId)));
                        }

                        // The number of child default locks for this alias, used to split the
                        // child arrays per alias.
                        childServerCount.add(new java.lang.Integer(@lock.getChildDefaultLockCount(alias)));
                        java.util.Enumeration l = @lock.getChildDefaultLocks(alias);
                        while (l.hasMoreElements()) {
                            SecureObjectLock3 childLock = (SecureObjectLock3) l.nextElement();
                            childObjectType.add(new java.lang.Integer(childLock.secureObjectType));
                            // Child values are read for the enclosing alias, so one child lock
                            // contributes separate entries under each alias it is listed for.
                            childDefaultAccess.add(new java.lang.Long(childLock.getDefaultUserAccess(alias)));
                            childPrincipalCount.add(new java.lang.Integer(childLock.getPrincipalIDCount(alias)));

                            // The outer enumerator variable is reused for the child's principals;
                            // the parent loop above has already finished with it.
                            j = childLock.getPrincipalIDs(alias);
                            while (j.hasMoreElements()) {
                                Guid principalId = (Guid) j.nextElement();
                                childPrincipalID.add(principalId.ToString());
                                childPrincipalAccess.add(new java.lang.Long(childLock.getPrincipalAccess(alias, principalId)));
                                childPrincipalNotification.add(new java.lang.Long(childLock.getPrincipalNotification(alias, principalId)));
                            }
                        }
                    }
                    // The order of these adds fixes the layout a reader relies on; the lock's own
                    // object type is the only entry that is not an array.
                    result.add(new StoreProperty(PROPERTY_LOCK_OBJECT_TYPE, StoreType.SEQUENCE, new java.lang.Integer(@lock.secureObjectType)));
                    result.add(new StoreProperty(PROPERTY_LOCK_SERVER_ALIAS, StoreType.SEQUENCE, serverAliases));
                    result.add(new StoreProperty(PROPERTY_LOCK_DEFAULT_ACCESS, StoreType.SEQUENCE, defaultAccess));
                    result.add(new StoreProperty(PROPERTY_LOCK_PRINCIPAL_COUNT, StoreType.SEQUENCE, serverCount));
                    result.add(new StoreProperty(PROPERTY_LOCK_PRINCIPAL_ID, StoreType.SEQUENCE, principalID));
                    result.add(new StoreProperty(PROPERTY_LOCK_PRINCIPAL_ACCESS, StoreType.SEQUENCE, principalAccess));
                    result.add(new StoreProperty(PROPERTY_LOCK_PRINCIPAL_NOTIFICATION, StoreType.SEQUENCE, principalNotification));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_OBJECT_COUNT, StoreType.SEQUENCE, childServerCount));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_OBJECT_TYPE, StoreType.SEQUENCE, childObjectType));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_DEFAULT_ACCESS, StoreType.SEQUENCE, childDefaultAccess));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_PRINCIPAL_COUNT, StoreType.SEQUENCE, childPrincipalCount));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_PRINCIPAL_ID, StoreType.SEQUENCE, childPrincipalID));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_PRINCIPAL_ACCESS, StoreType.SEQUENCE, childPrincipalAccess));
                    result.add(new StoreProperty(PROPERTY_LOCK_CHILD_PRINCIPAL_NOTIFICATION, StoreType.SEQUENCE, childPrincipalNotification));
                }
                return result;
            }
            catch (Exception ex) {
                java.lang.Throwable t1;

                // Wraps the CLR exception as a Throwable so the Throwable overload can classify
                // it, printing the stack trace.
                java.lang.Throwable ex1 = t1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                throw _this.makeRepositoryException(ex1, null, true);
            }
        }

        /// <summary>
        /// Converts a CLR exception to a java.lang.Throwable and delegates to the overload below.
        /// </summary>
        private RepositoryException makeRepositoryException(System.Exception exception, System.String operation, System.Boolean printStackTrace) {
            return makeRepositoryException(java.lang.Throwable.instance(exception), operation, printStackTrace);
        }

        /// <summary>
        /// Maps a failure to the exception callers see. Transaction wrappers are unwrapped
        /// recursively, user cancellation becomes OperationCanceledByUser, and existing
        /// RepositoryExceptions pass through unchanged. Known store, file, Windows IO and network
        /// errors become RepositoryUserException with a message key and arguments, and anything
        /// else is wrapped in a plain RepositoryException.
        /// </summary>
        private RepositoryException makeRepositoryException(java.lang.Throwable exception, System.String operation, System.Boolean printStackTrace) {
            Repository _this = this;
            if (exception is StoreTransactionException) {
                StoreTransactionException storeException = (StoreTransactionException) exception;
                // Recurses on the wrapped target, so nested transaction wrappers are peeled until
                // a classifiable exception remains.
                return _this.makeRepositoryException(storeException.targetException, operation, printStackTrace);
            } else if (exception is UserCanceledOperationException) {
                return new OperationCanceledByUser();
            } else if (exception is RepositoryException) {
                return (RepositoryException) exception;
            } else {
                // The stack trace is printed only for exceptions that are translated here, not for
                // cancellations or pass-through repository exceptions.
                if (printStackTrace)
                    exception.printStackTrace();
                // With a null operation, the localized SERVER_CURRENT text is used as the
                // operation name in every message.
                System.String op = operation != null ? operation : LString.getLocalizedString("SERVER_CURRENT");

                if (exception is StoreIOException) {
                    StoreIOException storeException = (StoreIOException) exception;
                    // The store's numeric error code is turned into system error text; the Windows
                    // IO branch below uses the same message key the same way.
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_10", op, identifier.name,
                        com.ms.wfc.util.Utils.getSystemErrorMessage(storeException.errorCode));
                } else if (exception is java.io.FileNotFoundException) {
                    java.io.FileNotFoundException fnfe = (java.io.FileNotFoundException) exception;
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_11", op, identifier.name);
                } else if (exception is WinIOException) {
                    WinIOException winIO = (WinIOException) exception;
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_10", op, identifier.name,
                        com.ms.wfc.util.Utils.getSystemErrorMessage(winIO.getErrorCode()));
                } else if (exception is StoreItemDoesNotExistException) {
                    StoreItemDoesNotExistException item = (StoreItemDoesNotExistException) exception;
                    // When no display name is found for the item, the message key without an item
                    // name argument is used; the already-exists branch below does the same.
                    System.String itemName = _this.getItemDisplayName(item.itemReference);
                    if (itemName != null) {
                        return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_12", op, itemName);
                    } else {
                        return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_13", op);
                    }
                }
                else if (exception is StoreCollectionDoesNotExistException) {
                    StoreCollectionDoesNotExistException coll = (StoreCollectionDoesNotExistException) exception;
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_14", op, identifier.name,
                            coll.collectionReference.getCollectionName());
                }
                else if (exception is StoreItemAlreadyExistsException) {
                    StoreItemAlreadyExistsException item = (StoreItemAlreadyExistsException) exception;
                    System.String itemName = _this.getItemDisplayName(item.itemReference);
                    if (itemName != null) {
                        return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_15", op,
                            identifier.name, itemName);
                    } else {
                        return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_16", op,
                            identifier.name);
                    }
                } else if (exception is NetException) {
                    NetException net = (NetException) exception;
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_17", op);
                } else if (exception is StoreIsClosedException) {
                    return new RepositoryUserException("SERVER_UNABLE_TO_COMPLETE_18", op,
                        identifier.name);
                } else {
                    // The fallback wraps the original Throwable, keeping it as the cause instead
                    // of a localized message.
                    return new RepositoryException(exception);
                }
            }
        }

        /// <summary>
        /// Moves the given collections and items under baseCollectionRef. A collection whose name
        /// already exists at the destination is not moved; instead it is recorded in
        /// existingCollections and its children are queued through addChildrenToCopyMapForOwner.
        /// The caller's existingCollections and movedFolders sequences are filled as outputs, and
        /// the result carries every old-to-new mapping.
        /// </summary>
        private Repository.LocalCopyResult moveFromTemp(UserContext userContext,
            Sequence storeCollections, Sequence storeItems, StoreCollectionReference baseCollectionRef,
            Sequence existingCollections, Sequence movedFolders)
        {
            Repository _this = this;
            // The empty owner key stands for the base collection itself; other keys from
            // addChildrenToCopyMapForOwner are paths appended to the base path.
            System.String emptyString = "";
            // refMap gets the destination reference of each top-level collection plus the new
            // references of items moved to the base; resultRefMap gets the new reference of every
            // moved object.
            SList refMap = new SList();
            SList resultRefMap = new SList();
            // Maps an owner path suffix to the references to move there, so each destination needs
            // only one moveToCollection call.
            HashMap moveMap = new HashMap();

            ForwardIterator iter = storeCollections.start();
            while (!iter.atEnd()) {
                StoreCollection coll = (StoreCollection) iter.nextElement();
                StoreCollectionReference origCollRef = coll.getCollectionReference();
                StoreCollectionReference newCollRef = new StoreCollectionReference(baseCollectionRef, origCollRef.getCollectionName());
                // Added before the existence check, so refMap lists both merged and moved
                // top-level collections.
                refMap.add(newCollRef);
                if (this.store.doesExist(newCollRef)) {
                    existingCollections.add(newCollRef);
                    // Existing destination collections are merged rather than replaced, with their
                    // children queued under owner keys.
                    _this.addChildrenToCopyMapForOwner(coll, moveMap, emptyString,
                        baseCollectionRef, existingCollections);
                } else {
                    Sequence seq = (Sequence) moveMap.get(emptyString);
                    if (seq == null) {
                        seq = new SList();
                        moveMap.put(emptyString, seq);
                    }
                    // The contains checks stop a reference that is already queued from being moved
                    // twice.
                    if (!seq.contains(origCollRef))
                        seq.add(origCollRef);
                }
            }

            ForwardIterator iter2 = storeItems.start();
            while (!iter2.atEnd()) {
                StoreItem item = (StoreItem) iter2.nextElement();
                StoreItemReference origItemRef = item.getItemReference();
                Sequence seq = (Sequence) moveMap.get(emptyString);
                if (seq == null) {
                    seq = new SList();
                    moveMap.put(emptyString, seq);
                }
                if (!seq.contains(origItemRef))
                    seq.add(origItemRef);
            }

            HashMap resultCopyMap = new HashMap();

            ForwardIterator iter3 = moveMap.start();
            while (!iter3.atEnd()) {
                Pair pair = (Pair) iter3.nextElement();
                System.String owner = (System.String) pair.first;
                Sequence objectsToMove = (Sequence) pair.second;
                // Example: owner "" moves objects straight into the base collection's path, while
                // a non-empty owner appends that suffix to it.
                System.String fullNewOwnerPath = baseCollectionRef.getCollectionPath() + owner;

                // The new owner reference is built from the full path string alone.
                StoreCollectionReference newOwnerRef = new StoreCollectionReference(0, fullNewOwnerPath);

                // The returned mapping gives the new reference for every object moved in this
                // call.
                StoreMapping cMap = this.store.moveToCollection(objectsToMove, newOwnerRef);

                ForwardIterator iterA = objectsToMove.start();
                while (!iterA.atEnd()) {
                    StoreObjectReference origRef = (StoreObjectReference) iterA.nextElement();
                    StoreObjectReference newRef = cMap.getNewReferenceFor(origRef);
                    resultRefMap.add(newRef);
                    if (origRef is StoreCollectionReference)
                        movedFolders.add(origRef);
                }

                // Only items moved directly into the base are added to refMap; top-level
                // collections were added earlier as newCollRef.
                if (StringImpl.equals(owner, emptyString)) {
                    ForwardIterator iterB = objectsToMove.start();
                    while (!iterB.atEnd()) {
                        StoreObjectReference origRef = (StoreObjectReference) iterB.nextElement();
                        if (origRef is StoreItemReference) {
                            StoreObjectReference newRef =
                                    cMap.getNewReferenceFor(origRef);
                            refMap.add(newRef);
                        }
                    }
                }

                // Copies every old-to-new pair from this move into one combined map covering all
                // owner groups.
                ForwardIterator iterC = cMap.start();
                while (!iterC.atEnd()) {
                    Pair pairM = (Pair) iterC.nextElement();
                    StoreObjectReference origRef = (StoreObjectReference) pairM.first;
                    StoreObjectReference newRef = (StoreObjectReference) pairM.second;
                    resultCopyMap.put(origRef, newRef);
                }
            }
            // Bundles the combined mapping with both reference lists for the caller.
            return new Repository.LocalCopyResult(this, resultCopyMap, refMap, resultRefMap);
        }
    }
}
