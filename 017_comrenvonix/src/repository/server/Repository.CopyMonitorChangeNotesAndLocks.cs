/*
 * Keeps the Repository's bookkeeping for copies, moves, change notes and security locks.
 * CopyUserMonitor records which users hold which copy keys, and peerDisconnect releases those keys
 * and deletes the peer's temp collections when the peer goes away. moveLocal groups source
 * references into buckets keyed by a relative path, hands each bucket to the store's
 * moveToCollection, and gathers the old-to-new mapping and the references to reload into a
 * LocalCopyResult. propertiesToLock rebuilds a SecureObjectLock3 from flat multi-valued store
 * properties, and transformLock copies one lock's state onto another. Other helpers notify lock
 * principals, manage the per-browser change-item map, and tell foreign repositories that a copy or
 * move has finished.
 */
using System;
using System.Resources;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.net;
using com.renvonix.messaging;

using com.renvonix.repository.store;

using com.renvonix.admin.server;
using com.renvonix.server;


using System.Xml.Schema;
using System.Xml.Xsl;

using com.fenvovio.jgl;
using Enumeration = java.util.Enumeration;
using Integer = java.lang.Integer;
using Long = java.lang.Long;
using Throwable = java.lang.Throwable;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository.server
{
    public partial class Repository: RemoteObservable, IRepository, IOrbEventSubscriber
    {
        /// <summary>
        /// Tracks the users that are performing copies on a repository.
        /// </summary>
        private partial class CopyUserMonitor
        {
            /// <summary>
            /// Starts with an empty list of (copyKey, user) pairs; owner is kept only to name the
            /// repository in the message that unregisterCopy prints.
            /// </summary>
            public CopyUserMonitor(Repository owner)
            {
                this.owner = owner;
                copyTransactionList = new SList();
            }

            /// <remarks>
            /// Register that transactionUser is performing a copy with key copyKey.
            /// The same user can register the same copyKey any number of times.
            /// </remarks>
            public virtual void registerCopy(Object copyKey, BoundUser user)
            {
                // Every public method of the monitor locks on the monitor itself, so registration,
                // removal and listing never interleave on copyTransactionList.
                lock(this)
                {
                    Pair transactionPair = new Pair(copyKey, user);
                    // A pair already in the list is not added again, so repeat registrations of
                    // the same key by the same user leave a single entry.
                    if (!(copyTransactionList.contains(transactionPair)))
                    {
                        copyTransactionList.add(transactionPair);
                    }
                }
            }

            /// <remarks>
            /// Unregister that a BoundUser has finished the copy transaction copyKey.
            /// </remarks>
            public virtual void unregisterCopy(Object copyKey)
            {
                lock (this)
                {
                    // The scan matches on the key alone, ignoring the user stored in the pair.
                    ForwardIterator e = copyTransactionList.start();
                    while (!e.atEnd())
                    {
                        Pair transactionPair = (Pair)e.nextElement();
                        // Only the first pair with a matching key is removed before returning. If
                        // the same key was registered by two different users, two calls are needed
                        // to clear both.
                        if (transactionPair.first.Equals(copyKey))
                        {
                            copyTransactionList.remove(transactionPair);
                            return;
                        }
                    }
                    // A key that is not found is not an error; the method just prints a line to
                    // standard output naming the owner repository, and returns.
                    Console.Out.WriteLine("CopyUserMonitor could not find copyKey on " + owner.identifier.name);
                }
            }

            /// <remarks>
            /// Return an unordered Sequence of all Users currently performing a copy on this repo.
            /// </remarks>
            public virtual Sequence getUsersPerformingCopy()
            {
                lock (this)
                {
                    // A new list is built on each call, so callers never receive the monitor's own
                    // list and cannot change it.
                    SList userList = new SList();
                    ForwardIterator e = copyTransactionList.start();
                    while (!e.atEnd())
                    {
                        Pair transactionPair = (Pair)e.nextElement();
                        BoundUser user = (BoundUser) transactionPair.second;
                        // Duplicates are dropped. For example, pairs (k1, A), (k2, A) and (k3, B)
                        // give the result [A, B], in first-seen order.
                        if (!userList.contains(user))
                        {
                            userList.add(user);
                        }
                    }
                    return userList;
                }
            }
            /// <summary>
            /// Holds Pair objects with the copy key as first and the BoundUser as second. It is
            /// read and written only while holding the monitor's lock.
            /// </summary>
            private SList copyTransactionList;
            private Repository owner;
        }

        /// <summary>
        /// Moves the given store collections and items under baseCollectionRef in this same store.
        /// It fills the caller's existingCollections, movedFolders and, if not null,
        /// collectionRefsToBeDeleted lists, and returns the old-to-new reference map together with
        /// the collection and item references to reload.
        /// </summary>
        private Repository.LocalCopyResult moveLocal(UserContext userContext, Sequence storeCollections, Sequence storeItems, StoreCollectionReference baseCollectionRef,
                                                    Sequence existingCollections, Sequence movedFolders, Sequence collectionRefsToBeDeleted)
        {
            // This is the key of the top-level bucket in moveMap. Appending it to the base path in
            // the move loop gives the base collection's own path.
            String ownerKey = "";

            SList loadCollectionRefs = new SList();
            SList loadItemRefs = new SList();
            // Maps a path relative to the base collection to the sequence of source references
            // that will move into it.
            HashMap moveMap = new HashMap();

            ForwardIterator iterStoreCollections = storeCollections.start();
            while (!iterStoreCollections.atEnd())
            {
                StoreCollection storeCollection = (StoreCollection) iterStoreCollections.nextElement();
                StoreCollectionReference existingRef = storeCollection.getCollectionReference();
                // This is where the source collection would land: a child of the base collection
                // that keeps the source collection's name.
                StoreCollectionReference destRef = new StoreCollectionReference(baseCollectionRef, existingRef.getCollectionName());


                // The destination is queued for reload whether it already exists or will be
                // created by the move.
                loadCollectionRefs.add(destRef);
                // When a collection of the same name already exists at the destination, the source
                // is not moved as a whole. The destination is reported as existing, the source is
                // queued for deletion, and the source's children are passed to
                // addChildrenToCopyMapForOwner together with the same moveMap.
                if (this.store.doesExist(destRef))
                {
                    existingCollections.add(destRef);

                    if (collectionRefsToBeDeleted != null) collectionRefsToBeDeleted.add(existingRef);

                    addChildrenToCopyMapForOwner(storeCollection, moveMap, ownerKey, baseCollectionRef, existingCollections);
                }
                else
                {
                    // The bucket is created lazily the first time a reference is added to it.
                    Sequence seq = (Sequence) moveMap.get(ownerKey);
                    if (seq == null)
                    {
                        seq = new SList();
                        moveMap.put(ownerKey, seq);
                    }

                    // The contains check keeps one reference from being moved twice when it
                    // appears more than once in the input.
                    if (!(seq.contains(existingRef)))
                    {
                        seq.add(existingRef);
                    }
                }
            }

            // Items are always put in the top-level bucket, so each lands directly in the base
            // collection.
            ForwardIterator iterStoreItems = storeItems.start();
            while (!iterStoreItems.atEnd())
            {
                StoreItem storeItem = (StoreItem) iterStoreItems.nextElement();
                StoreItemReference existingItemRef = storeItem.getItemReference();

                Sequence seq = (Sequence) moveMap.get(ownerKey);
                if (seq == null)
                {
                    seq = new SList();
                    moveMap.put(ownerKey, seq);
                }

                if (!(seq.contains(existingItemRef)))
                {
                    seq.add(existingItemRef);
                }
            }

            //call moveToCollection for each store collection
            HashMap copyResults = new HashMap();
            // Each entry is one call to moveToCollection. For example, a key of "" with a base
            // path of P moves that bucket into the collection at P itself.
            ForwardIterator iterMap = moveMap.start();
            while (!iterMap.atEnd())
            {
                Pair pair = (Pair) iterMap.nextElement();
                String collectionPath = (String) pair.first;
                Sequence objectReferences = (Sequence) pair.second;

                String storeCollectionPathString = baseCollectionRef.getCollectionPath() + collectionPath;
                StoreCollectionReference storeCollectionRef = new StoreCollectionReference(0, storeCollectionPathString);
                // The returned mapping is used twice below: to find each moved reference's new
                // reference, and to copy every old/new pair into copyResults.
                StoreMapping mapping = this.store.moveToCollection(objectReferences, storeCollectionRef);

                ForwardIterator iterObjectReferences = objectReferences.start();
                while (!iterObjectReferences.atEnd())
                {
                    StoreObjectReference objectRef = (StoreObjectReference) iterObjectReferences.nextElement();
                    StoreObjectReference newRef = mapping.getNewReferenceFor(objectRef);
                    // Every new reference goes into loadItemRefs, including the new references of
                    // moved collections.
                    loadItemRefs.add(newRef);

                    if (objectRef is StoreCollectionReference)
                    {
                        // movedFolders receives the old, pre-move reference of each collection,
                        // not its new one.
                        movedFolders.add(objectRef);
                    }
                }

                // Only for the top-level bucket, the new references of moved items are also added
                // to loadCollectionRefs.
                if ((ownerKey).Equals(collectionPath))
                {
                    ForwardIterator iterObjectReferences2 = objectReferences.start();
                    while (!iterObjectReferences2.atEnd())
                    {
                        StoreObjectReference objectRef2 = (StoreObjectReference) iterObjectReferences2.nextElement();
                        if (objectRef2 is StoreItemReference)
                        {
                            StoreObjectReference newItemRef = mapping.getNewReferenceFor(objectRef2);
                            loadCollectionRefs.add(newItemRef);
                        }
                    }
                }

                // Copies every old/new pair the store reports into copyResults, which may include
                // pairs for objects nested inside the moved collections.
                ForwardIterator iterMapping = mapping.start();
                while (!iterMapping.atEnd())
                {
                    Pair p = (Pair) iterMapping.nextElement();
                    StoreObjectReference oldRef = (StoreObjectReference) p.first;
                    StoreObjectReference newRef = (StoreObjectReference) p.second;
                    copyResults.put(oldRef, newRef);
                }
            }

            return new LocalCopyResult(this, copyResults, loadCollectionRefs, loadItemRefs);
        }


        /// <summary>
        /// Marks this repository changed, then notifies observers with changedObject as the
        /// argument.
        /// </summary>
        private void noteChanges(Object changedObject)
        {
            setChanged();
            notifyObservers(changedObject);
        }


        /// <remarks>
        /// Send a repository message to the principals of the given lock that are to be notified for accessMask.
        /// </remarks>
        private void notifyIfNecessary(SecureObjectLock3 securityLock, long accessMask, RepositoryReference repositoryReference, int secureObjectType, String notificationText)
        {
            // Any failure while building or sending the message is reported through
            // ApplicationContext and is not passed on to the caller.
            try
            {
                // Nothing is sent while the Orb singleton's mode is 0.
                if (Orb.getSingleton().getMode() == 0)
                {
                    return;
                }

                // Only the principals on this lock whose notification settings match accessMask
                // are asked for; when there are none, no message is built.
                Sequence principalIDs = securityLock.getPrincipalIDsToNotify(accessMask);
                if (principalIDs == null || principalIDs.size() <= 0)
                {
                    return;
                }

                Message message = new Message();
                // The message is sent as the ROOT_MAIN user. Its text and its subject both carry
                // notificationText.
                message.setSender(new BoundUser(ROOT_MAIN));
                message.setTextMessage(notificationText);
                message.setRepositoryReference(repositoryReference);
                message.setMessageMask(accessMask);
                message.setSecureObjectType(secureObjectType);
                message.setSubject(notificationText);
                ServerContext.getSingleton().getAdmin().sendRepositoryMessage(message, principalIDs);
            }
            catch (Exception e1)
            {
                Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
                ApplicationContext.report(e, false, false);
            }
        }


        /// <summary>
        /// Prints a policy to standard output and then, recursively, each of its default child
        /// policies. Only the top-level call prints the separator lines. Every nested level uses
        /// the same four-space indent, so depth is not shown by the indent. The Type line is never
        /// indented.
        /// </summary>
        private void dumpPolicy(SecureObjectPolicy policy, bool isTop)
        {
			Repository enclosingInstance = this;
            if (isTop) System.Console.Out.WriteLine("---------------------------------------");

            System.Console.Out.WriteLine("Type: " + policy.secureObjectType);

            String indent = isTop ? "" : "    ";

            // Each access or notification mask is printed as a raw long number, not broken into
            // flags.
            long access = policy.getDefaultUserAccessMask();
            System.Console.Out.WriteLine(indent + "defaultUserAccess = " + access);

            Enumeration teams = policy.getTeamNames();
            while (teams.hasMoreElements())
            {
                String teamName = (String) teams.nextElement();
                long teamAccess = policy.getTeamAccess(teamName);
                long teamNotification = policy.getTeamNotification(teamName);
                System.Console.Out.WriteLine(indent + "Team " + teamName + " " + teamAccess + " " + teamNotification);
            }

            Enumeration roles = policy.getRoles();
            while (roles.hasMoreElements())
            {
                Role role = (Role) roles.nextElement();
                long roleAccess = policy.getRoleAccess(role);
                long roleNotification = policy.getRoleNotification(role);
                System.Console.Out.WriteLine(indent + "Role " + role + " " + roleAccess + " " + roleNotification);
            }

            Enumeration users = policy.getUsers();
            while (users.hasMoreElements())
            {
                BoundUser user = (BoundUser) users.nextElement();
                long userAccess = policy.getUserAccess(user);
                long userNotification = policy.getUserNotification(user);
                System.Console.Out.WriteLine(indent + "User " + user + " " + userAccess + " " + userNotification);
            }

            // The explicitly removed lists are printed without the indent, so their lines do not
            // show which level of the policy tree they came from.
            ForwardIterator xte = policy.getExplicitlyRemovedTeams().start();

            while (!xte.atEnd())
            {
                System.Console.Out.WriteLine("xTeam: " + xte.nextElement());
            }
            ForwardIterator xre = policy.getExplicitlyRemovedRoles().start();

            while (!xre.atEnd())
            {
                System.Console.Out.WriteLine("xRole: " + xre.nextElement());
            }
            ForwardIterator xue = policy.getExplicitlyRemovedRoles().start();

            while (!xue.atEnd())
            {
                System.Console.Out.WriteLine("xUser: " + xue.nextElement());
            }

            // A null child list ends the recursion at this level.
            Sequence children = policy.getDefaultChildPolicies();
            if (children != null)
            {
                ForwardIterator cit = children.start();
                while (!cit.atEnd())
                {
                    SecureObjectPolicy child = (SecureObjectPolicy) cit.nextElement();
                    // Children are dumped with isTop false, so they print no separators of their
                    // own.
                    enclosingInstance.dumpPolicy(child, false);
                }
            }

            if (isTop) System.Console.Out.WriteLine("---------------------------------------");

        }



        /// <remarks>
        /// Compare the target lock against the new state described by newLock and transform
        /// it to match the new state.  The caller should handle the newLock and its child
        /// locks as well as the targetLock, calling this method repeatedly for each pair of
        /// existing and new locks that are expected to be in the same state.  The transformChildLocks
        /// parameter is to avoid recursing down the children lock hierarchy.
        /// </remarks>
        private void transformLock(SecureObjectLock3 targetLock, SecureObjectLock3 newLock, bool transformChildLocks)
        {
			// Because explicit principals are applied before the removed ones, a principal ID that
			// appears in both ends with access 0 and notification 0. Principals on targetLock that
			// newLock does not mention at all keep their current settings.
			Repository enclosingInstance = this;
            // update default user access
            targetLock.setDefaultUserAccess(newLock.getDefaultUserAccess());

            // set access for all explicitly listed entities
            Enumeration entities = newLock.getPrincipalIDs();
            while (entities.hasMoreElements())
            {
                Guid entityID = (Guid) entities.nextElement();
                long entityAccess = newLock.getPrincipalAccess(entityID);
                long entityNotification = newLock.getPrincipalNotification(entityID);
                targetLock.setPrincipalPolicy(entityID, entityAccess, entityNotification);
            }

            // remove access for all entities that are no longer being used explicitly
            Enumeration removedEntitys = newLock.getExplicitlyRemovedPrincipalIDs().elements();
	    	// A removed principal is not deleted from targetLock; its policy is set to zero access
	    	// and zero notification.
	    	while (removedEntitys.hasMoreElements()) {
                Guid removedEntityID = (Guid) removedEntitys.nextElement();
    	    	targetLock.setPrincipalPolicy(removedEntityID, 0L, 0L);
	    	}

            // The recursive calls pass false, so only the four child default locks directly under
            // targetLock are transformed, and their own children are left alone.
            if (transformChildLocks)
            {
                SecureObjectLock3 targetFolderChildLock = targetLock.getChildDefaultLock(2);
                SecureObjectLock3 newFolderChildLock = newLock.getChildDefaultLock(2);
                enclosingInstance.transformLock(targetFolderChildLock, newFolderChildLock, false);
                // The transformed child is stored back with setChildDefaultLock, so the change
                // holds even if getChildDefaultLock returned a copy.
                targetLock.setChildDefaultLock(2, targetFolderChildLock);

                targetFolderChildLock = targetLock.getChildDefaultLock(4);
                newFolderChildLock = newLock.getChildDefaultLock(4);
                enclosingInstance.transformLock(targetFolderChildLock, newFolderChildLock, false);
                targetLock.setChildDefaultLock(4, targetFolderChildLock);

                targetFolderChildLock = targetLock.getChildDefaultLock(64);
                newFolderChildLock = newLock.getChildDefaultLock(64);
                enclosingInstance.transformLock(targetFolderChildLock, newFolderChildLock, false);
                targetLock.setChildDefaultLock(64, targetFolderChildLock);

                targetFolderChildLock = targetLock.getChildDefaultLock(32);
                newFolderChildLock = newLock.getChildDefaultLock(32);
                enclosingInstance.transformLock(targetFolderChildLock, newFolderChildLock, false);
                targetLock.setChildDefaultLock(32, targetFolderChildLock);
            }
        }


        /// <remarks>
        /// Create a SecureObjectLock3 with the state taken from the Collection of th given StoreProperty objects.
        /// </remarks>
        private SecureObjectLock3 propertiesToLock(Sequence properties)
        {
            // Stays null, and is returned as null, unless the lock-type property is present and
            // every length check below passes.
            SecureObjectLock3 newLock = null;

            // parse out all of the lock StoreProperty objects and give them convenient view
            StoreProperty objectTypeProperty = null;
            StoreProperty serverAliasProperty = null;
            StoreProperty defaultAccessProperty = null;
            StoreProperty principalCountProperty = null;
            StoreProperty principalIDProperty = null;
            StoreProperty principalAccessProperty = null;
            StoreProperty principalNotificationProperty = null;
            StoreProperty childObjectCountProperty = null;
            StoreProperty childObjectTypeProperty = null;
            StoreProperty childDefaultAccessProperty = null;
            StoreProperty childPrincipalCountProperty = null;
            StoreProperty childPrincipalIDProperty = null;
            StoreProperty childPrincipalAccessProperty = null;
            StoreProperty childPrincipalNotificationProperty = null;


            // Any exception from parsing, such as a cast failure or an index past the end of a
            // property, is reported and whatever newLock holds at that point is returned: null if
            // the failure came before the lock was created.
            try
            {
            ForwardIterator iterProperties = properties.start();
            while (!iterProperties.atEnd())
            {
                StoreProperty property = (StoreProperty) iterProperties.nextElement();
                // Properties are recognised by name. If a name appears more than once, the last
                // one wins, and names that match none of the lock constants are ignored.
                if ((Repository.PROPERTY_LOCK_OBJECT_TYPE).Equals(property.getName()))
                {
                    objectTypeProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_SERVER_ALIAS).Equals(property.getName()))
                {
                    serverAliasProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_DEFAULT_ACCESS).Equals(property.getName()))
                {
                    defaultAccessProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_PRINCIPAL_COUNT).Equals(property.getName()))
                {
                    principalCountProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_PRINCIPAL_ID).Equals(property.getName()))
                {
                    principalIDProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_PRINCIPAL_ACCESS).Equals(property.getName()))
                {
                    principalAccessProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_PRINCIPAL_NOTIFICATION).Equals(property.getName()))
                {
                    principalNotificationProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_OBJECT_COUNT).Equals(property.getName()))
                {
                    childObjectCountProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_OBJECT_TYPE).Equals(property.getName()))
                {
                    childObjectTypeProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_DEFAULT_ACCESS).Equals(property.getName()))
                {
                    childDefaultAccessProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_PRINCIPAL_COUNT).Equals(property.getName()))
                {
                    childPrincipalCountProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_PRINCIPAL_ID).Equals(property.getName()))
                {
                    childPrincipalIDProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_PRINCIPAL_ACCESS).Equals(property.getName()))
                {
                    childPrincipalAccessProperty = property;
                }
                else if ((Repository.PROPERTY_LOCK_CHILD_PRINCIPAL_NOTIFICATION).Equals(property.getName()))
                {
                    childPrincipalNotificationProperty = property;
                }
            }

                // Without an object-type property no lock is built, and null is returned.
                if (objectTypeProperty != null)
                {
                    // The server-alias property sets the number of servers. Each per-server
                    // property has one value per server, and a missing property counts as length
                    // 0.
                    int serverCount = (serverAliasProperty != null) ?
                        serverAliasProperty.getLength() : 0;
                    int defaultAccessCount = (defaultAccessProperty != null) ?
                        defaultAccessProperty.getLength() : 0;
                    int principalCount = (principalCountProperty != null) ?
                        principalCountProperty.getLength() : 0;
                    int totalPrincipalPolicyCount = 0;
                    for (int i = 0; i < principalCount; i++)
                    {
                        // The per-server principal counts are summed to find how many principal
                        // ID, access and notification values must exist. For example, counts [2,
                        // 1] give a total of 3, so each of those three properties needs 3 values.
                        totalPrincipalPolicyCount += ((Integer)principalCountProperty.getValue(i)).intValue();
                    }
                    int principalIDCount = (principalIDProperty != null) ?
                        principalIDProperty.getLength() : 0;
                    int principalAccessCount = (principalAccessProperty != null) ?
                        principalAccessProperty.getLength() : 0;
                    int principalNotificationCount = (principalNotificationProperty != null) ?
                        principalNotificationProperty.getLength() : 0;

                    int childObjectCount = (childObjectCountProperty != null) ?
                        childObjectCountProperty.getLength() : 0;
                    int totalChildObjectCount = 0;
                    for (int i = 0; i < childObjectCount; i++)
                    {
                        // In the same way, the per-server child object counts are summed to give
                        // the expected number of child types and child default accesses.
                        totalChildObjectCount += ((Integer)childObjectCountProperty.getValue(i)).intValue();
                    }
                    int childObjectTypeCount = (childObjectTypeProperty != null) ?
                        childObjectTypeProperty.getLength() : 0;
                    int childDefaultAccessCount = (childDefaultAccessProperty != null) ?
                        childDefaultAccessProperty.getLength() : 0;
                    int childPrincipalCount = (childPrincipalCountProperty != null) ?
                        childPrincipalCountProperty.getLength() : 0;
                    int totalChildPrincipalPolicyCount = 0;
                    for (int i = 0; i < childPrincipalCount; i++)
                    {
                        // The child principal counts are summed to give the expected length of the
                        // child principal ID, access and notification properties.
                        totalChildPrincipalPolicyCount += ((Integer)childPrincipalCountProperty.getValue(i)).intValue();
                    }
                    int childPrincipalIDCount = (childPrincipalIDProperty != null) ?
                        childPrincipalIDProperty.getLength() : 0;
                    int childPrincipalAccessCount = (childPrincipalAccessProperty != null) ?
                        childPrincipalAccessProperty.getLength() : 0;
                    int childPrincipalNotificationCount = (childPrincipalNotificationProperty != null) ?
                        childPrincipalNotificationProperty.getLength() : 0;

                    // The parallel lists are only walked if their lengths agree with the counts.
                    // If any check fails, the method returns null without raising an error.
                    if (
                        (defaultAccessCount == serverCount) &&
                        (principalIDCount == totalPrincipalPolicyCount) &&
                        (principalAccessCount == totalPrincipalPolicyCount) &&
                        (principalNotificationCount == totalPrincipalPolicyCount) &&
                        (childObjectTypeCount == totalChildObjectCount) &&
                        (childDefaultAccessCount == totalChildObjectCount) &&
                        (childPrincipalIDCount == totalChildPrincipalPolicyCount) &&
                        (childPrincipalAccessCount == totalChildPrincipalPolicyCount) &&
                        (childPrincipalNotificationCount == totalChildPrincipalPolicyCount)
                        )
                    {
                        newLock = SecureObjectLock3.createDefaultLock(((Integer) objectTypeProperty.getValue()).intValue());
                        // The three pointers walk the flat lists across all servers. With
                        // principal counts [2, 1], server 0 reads principal entries 0 and 1, and
                        // server 1 reads entry 2.
                        int principalIDPointer = 0;
                        int childLockPointer = 0;
                        int childPrincipalIDPointer = 0;
                        for (int i = 0; i < serverCount; i++)
                        {
                            String server = (String) serverAliasProperty.getValue(i);
                            long access = ((Long)defaultAccessProperty.getValue(i)).longValue();
                            // Each server's default access and principal policies are set under
                            // that server's alias. The lock's object type is shared by all
                            // servers.
                            newLock.setDefaultUserAccess(server, access);
                            int serverPolicyCount = ((Integer)principalCountProperty.getValue(i)).intValue();
                            for (int j = 0; j < serverPolicyCount; j++)
                            {
                                // Principal IDs are stored as strings and turned back into Guid
                                // objects here.
                                Guid guid = new Guid((String) principalIDProperty.getValue(principalIDPointer));
                                long principalAccess = ((Long)principalAccessProperty.getValue(principalIDPointer)).longValue();
                                long principalNotification = ((Long)principalNotificationProperty.getValue(principalIDPointer)).longValue();
                                newLock.setPrincipalPolicy(server, guid, principalAccess, principalNotification);
                                principalIDPointer++;
                            }
                            // The child loop runs the per-server child object count times for each
                            // server, and childLockPointer keeps advancing and is never reset, so
                            // server i reads the child slice that follows those of earlier servers.
                            int serverChildCount = (i < childObjectCount) ?
                                ((Integer) childObjectCountProperty.getValue(i)).intValue() : 0;
                            for (int j = 0; j < serverChildCount; j++)
                            {
                                int childObjectType = ((Integer) childObjectTypeProperty.getValue(childLockPointer)).intValue();
                                SecureObjectLock3 child = SecureObjectLock3.createDefaultLock(childObjectType);
                                long childDefaultAccess = ((Long)childDefaultAccessProperty.getValue(childLockPointer)).longValue();
                                child.setDefaultUserAccess(childDefaultAccess);
                                // The child principal count is read at childLockPointer, so that
                                // property holds one count per child lock, in the same order as
                                // the child types.
                                int childPrincipalIDsLeftToAdd = ((Integer)childPrincipalCountProperty.getValue(childLockPointer)).intValue();
                                for (int k = 0; k < childPrincipalIDsLeftToAdd; k++)
                                {
                                    Guid childGuid = new Guid((String) childPrincipalIDProperty.getValue(childPrincipalIDPointer));
                                    long childPrincipalAccess = ((Long)childPrincipalAccessProperty.getValue(childPrincipalIDPointer)).longValue();
                                    long childPrincipalNotification = ((Long)childPrincipalNotificationProperty.getValue(childPrincipalIDPointer)).longValue();
                                    child.setPrincipalPolicy(server, childGuid, childPrincipalAccess, childPrincipalNotification);
                                    childPrincipalIDPointer++;
                                }
                                // The child lock is attached under both the server alias and its
                                // own object type.
                                newLock.setChildDefaultLock(server, childObjectType, child);
                                childLockPointer++;
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e1);
                ApplicationContext.getSingleton();
                ApplicationContext.report(e, false, false);
            }
            return newLock;
        }


        /// <remarks>
        /// Record that the specified RepositoryChangeItem has been performed for the given RepositoryUser.
        /// </remarks>
        private Object recordChange(UserContext userContext, Guid browserID, Guid transactionID, RepositoryChangeItem changeItem)
        {
            // The item is added to the change-item bookkeeping first and then applied; the value
            // returned by performApply is passed back to the caller.
            addChangeItem(userContext, browserID, transactionID, changeItem);
            return changeItem.performApply();
        }


        /// <remarks>
        /// set a SecureObjectLock3 on the given StoreItemReference
        /// </remarks>
        private void setItemLock(StoreItemReference storeItemRef, SecureObjectLock3 securityLock)
        {
			Repository enclosingInstance = this;
            // The lock is flattened into store properties by lockToProperties and written onto the
            // item in a single setObjectProperties call.
            Sequence properties = enclosingInstance.lockToProperties(securityLock);
            this.store.setObjectProperties(storeItemRef, properties);
        }


        /// <remarks>
        /// Record that the specified RepositoryChangeItem has been removed for the given RepositoryUser.
        /// </remarks>
        private RepositoryChangeItem removeChangeItem(UserContext userContext, Guid browserID, Guid transactionID)
        {
            // The map has three levels: the user context's string form, then the browser ID, then
            // the transaction ID.
            String contextKey = userContext.ToString();
            HashMap changeItemMap = (HashMap) repoChangeItemMap.get(contextKey);
            // A missing level at any depth means there is nothing to remove, and null is returned.
            // Inner maps left empty by the removal stay in place.
            if (changeItemMap != null)
            {
                HashMap browserTransactions = (HashMap) changeItemMap.get(browserID);
                if (browserTransactions != null)
                {
                    return (RepositoryChangeItem) browserTransactions.remove(transactionID);
                }
            }
            return null;
        }


        /// <remarks>
        /// Remove the given directory name from the PeerData bound to the given peer.  Unsubscribe if the
        /// PeerData object is empty.
        /// </remarks>
        private void removeTransferPeerData(PeerEndPoint peerEndPoint, String directoryToRemove)
        {
            // A peer with no PeerData entry is ignored.
            Repository.PeerData peerData = (Repository.PeerData) peerDataMap.get(peerEndPoint);
            if (peerData != null)
            {
                peerData.removeTempDirectory(directoryToRemove);
                // The peer's entry is dropped, and its Orb event subscription cancelled, only once
                // the PeerData reports that it can be unsubscribed after this directory is
                // removed.
                if (peerData.canUnsubscribe())
                {
                    peerDataMap.remove(peerEndPoint);
                    Orb.getSingleton().unsubscribeToEvents(this, peerEndPoint);
                }
            }
        }


        private void peerDisconnect(PeerEndPoint peerEndPoint)
        {
			Repository enclosingInstance = this;
            // The entry is removed before any cleanup, so this peer is no longer in peerDataMap
            // even if the store calls below fail.
            PeerData peerData = (PeerData) peerDataMap.remove(peerEndPoint);
            if (peerData != null)
            {
                Orb.getSingleton().unsubscribeToEvents(this, peerEndPoint);

                Sequence directories = peerData.getTempDirectories();
                if (directories.size() > 0)
                {
                    SList tempRefs = new SList();
                    ForwardIterator iterDir = directories.start();
                    while (!iterDir.atEnd())
                    {
                        String dir = (String) iterDir.nextElement();
                        tempRefs.add(enclosingInstance.createTempStoreCollectionReference(dir));
                    }
                    // All of the peer's temp collections are deleted in one store call, built from
                    // the directory names.
                    this.store.deleteObjects(tempRefs);

                    ForwardIterator users = directories.start();
                    while (!users.atEnd())
                    {
                        String directoryName = (String) users.nextElement();
                        // Each temp directory name is also used as a copy key, so these unregister
                        // calls match only copies that were registered with the same directory
                        // string. A name that does not match only causes a message to be printed.
                        copyUserMonitor.unregisterCopy(directoryName);
                    }
                }

                // Change items are cleared only when the peer had undo/redo history.
                if (peerData.hasUndoRedoChangeHistory()) 
                {
                    enclosingInstance.clearChangeItems(peerData.getUserContext());
                }
            }

        }


        private void notifyReposThatCopyIsComplete(CopyManifest manifest, UserContext userContext)
        {
            // Tells each foreign repository listed in the manifest that the copy is done, passing
            // the temp location the manifest recorded for it.
            Enumeration identifiers = manifest.getTempRepositoryIdentifiers();
            while (identifiers.hasMoreElements())
            {
                try
                {
                    RepositoryIdentifier identifier = (RepositoryIdentifier) identifiers.nextElement();
                    String foreignRelativeRootPath = manifest.getTempLocationForRepo(identifier);
                    IRepository foreignRepo = RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);

                    // let them clean up as they wish
                    foreignRepo.remoteCopyComplete(userContext, foreignRelativeRootPath);
                }
                catch (NetException)
                {
                    // A NetException stops the loop and is rethrown, so repositories later in the
                    // list are not notified. Any other exception is ignored, and the loop moves on
                    // to the next repository.
                    throw;
                }
                catch (Exception)
                {
                }
            }
        }

        private void notifyReposThatMoveIsComplete(MoveManifest manifest, UserContext userContext, bool removeTempFilesOnly)
        {
            // This loop has no exception handling, so a failure for one repository stops
            // notification of all the repositories after it.
            Enumeration identifiers = manifest.getTempRepositoryIdentifiers();
            while (identifiers.hasMoreElements())
            {
                RepositoryIdentifier identifier = (RepositoryIdentifier) identifiers.nextElement();
                String foreignRelativeRootPath = manifest.getTempLocationForRepo(identifier);
                IRepository foreignRepo = RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);

                Sequence loadedFoldersLocalTo = manifest.getLoadedFoldersLocalTo(identifier);
                SList loadedFoldersDestRoot = new SList();
                // Only the first element of each loaded-folder pair is sent to the foreign
                // repository.
                ForwardIterator iterLoadedFolders = loadedFoldersLocalTo.start();
                while (!iterLoadedFolders.atEnd())
                {
                    Pair pair = (Pair) iterLoadedFolders.nextElement();
                    loadedFoldersDestRoot.add(pair.first);
                }

                Sequence loadedItemsLocalTo = manifest.getLoadedItemsLocalTo(identifier);
                SList loadedItemsDestRoot = new SList();
                // Loaded items are reduced the same way, keeping only the first element of each
                // pair.
                ForwardIterator iterLoadedItems = loadedItemsLocalTo.start();
                while (!iterLoadedItems.atEnd())
                {
                    Pair pair = (Pair) iterLoadedItems.nextElement();
                    loadedItemsDestRoot.add(pair.first);
                }

                // removeTempFilesOnly is passed through unchanged, so the foreign repository
                // decides what cleanup that flag means.
                foreignRepo.remoteMoveComplete(userContext, foreignRelativeRootPath, loadedFoldersDestRoot, loadedItemsDestRoot, removeTempFilesOnly);
            }
        }


        /// <summary>
        /// Pairs a StoreItem with a flag for whether to notify, and keeps a reference to the owning
        /// repository.
        /// </summary>
        private class CheckInOutData
        {
            private Repository enclosing_instance;
            public CheckInOutData(Repository enclosing_instance, StoreItem storeItem, bool notify)
            {
                this.enclosing_instance = enclosing_instance;
                this.storeItem = storeItem;
                this.notify = notify;
            }
            public StoreItem storeItem;
            public bool notify;
        }
    }

}
