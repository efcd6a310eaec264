/*
 * Answers per-folder and per-item questions for the repository by reading collections, items and
 * properties from the store: recursive folder size and content totals, display names, effective
 * security locks, checkout state and the copy manifest of a folder tree. Folder walks skip any
 * path that contains the recycle-bin marker. Lock lookups prefer a lock stored in property group 6
 * and otherwise fall back to a default lock chosen by item type. The copy-manifest methods recurse
 * first through subfolders and then through constituent references, filling one shared
 * CopyManifest and an optional list of references to copy to temporary storage.
 */
using System;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.dcm;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
    public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
    {
	/// <summary>
	/// Adds the contents of one folder and, recursively, its readable subfolders into the shared
	/// FolderProperties. It returns false without touching the totals when the folder path contains
	/// the recycle-bin folder name. The return value is what lets the caller decide whether to
	/// count a subfolder.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private bool getFolderProperties(UserContext userContext, StoreCollectionReference collectionRef, FolderProperties folderProperties)
        {
            Repository repository = this;
            string folderPath = collectionRef.getFolderPath();
            StoreCollection collection;
            ForwardIterator forwardIterator;
            StoreProperty property;
            StoreCollection subCollection;
            bool result;
            if (folderPath.IndexOf(IRepository.RECYCLE_BIN_FOLDER, StringComparison.Ordinal) == -1)
            {
                // Loads one level of the folder (depth 1) so that its items and direct
                // subcollections are available; deeper levels are reached by the recursive call
                // below.
                collection = this.store.getCollection(collectionRef, 1, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);
                Sequence all = collection.getItems();
                forwardIterator = all.start();
                while (forwardIterator.atEnd() == false)
                {
                    StoreItem item = (StoreItem)forwardIterator.nextElement();
                    folderProperties.addItemType(item.getItemReference().getItemType());
                    // TotalSize is stored as a string and parsed as a long; items without it add
                    // nothing, and a non-numeric value makes parseLong throw.
                    property = item.getProperty("TotalSize");
                    if (property != null)
                    {
                        folderProperties.addToSize(java.lang.Long.parseLong((string)property.getValue()));
                    }
                }
                Sequence subCollections = collection.getSubCollections();
                forwardIterator = subCollections.start();
                while (forwardIterator.atEnd() == false)
                {
                    subCollection = (StoreCollection)forwardIterator.nextElement();
                    StoreCollectionReference collectionReference = subCollection.getCollectionReference();
                    SecureObjectLock3 folderLock = repository.getFolderLock(collectionReference);
                    // The && short-circuits, so the recursive walk runs only for subfolders that
                    // pass the access check with flag 1. A subfolder is counted only if it is
                    // readable and its own call returned true, so recycle-bin subfolders are
                    // neither counted nor descended into.
                    if ((repository.checkAccess(folderLock, userContext, 1L) && repository.getFolderProperties(userContext, collectionReference, folderProperties)) != false)
                    {
                        folderProperties.incrementFolderCount();
                    }
                }
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

	/// <summary>
	/// Returns the summed TotalSize of every item in the folder and all its subfolders. A folder
	/// reference containing the recycle-bin name yields 0, which also drops that whole branch from
	/// a parent's total.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private long getFolderSize(string folderReference)
        {
            Repository repository = this;
            long totalSize = 0L;
            StoreCollectionReference reference;
            StoreCollection collection;
            ForwardIterator forwardIterator;
            StoreProperty property;
            StoreCollection subCollection;
            ReferenceParser parser;
            long result;
            if (folderReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER, StringComparison.Ordinal) == -1)
            {
                reference = this.createStoreCollectionReference(folderReference);
                collection = this.store.getCollection(reference, 1, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);
                Sequence all = collection.getItems();
                forwardIterator = all.start();
                while (forwardIterator.atEnd() == false)
                {
                    StoreItem item = (StoreItem)forwardIterator.nextElement();
                    property = item.getProperty("TotalSize");
                    if (property != null)
                    {
                        totalSize += java.lang.Long.parseLong((string)property.getValue());
                    }
                }
                Sequence subCollections = collection.getSubCollections();
                forwardIterator = subCollections.start();
                while (forwardIterator.atEnd() == false)
                {
                    subCollection = (StoreCollection)forwardIterator.nextElement();
                    // Each subfolder is turned back into a folder reference string through a fresh
                    // parser bound to this repository's identifier, because the recursive call
                    // takes a string rather than a collection reference.
                    parser = ReferenceParser.createParser(this.identifier.ToString());
                    parser.setFolderPath(subCollection.getCollectionReference().getFolderPath());
                    string subFolderReference = parser.getFolderReference();
                    // Example: a folder with items of TotalSize "100" and "50" and one subfolder
                    // totalling 30 returns 180.
                    totalSize += repository.getFolderSize(subFolderReference);
                }
            }
            result = totalSize;
            return result;
        }

        /// <summary>
        /// Builds the user-facing name of an item from its folder path and item name. It returns
        /// null when the item has no collection reference.
        /// </summary>
        private string getItemDisplayName(StoreItemReference itemReference)
        {
            Repository repository = this;
            StoreCollectionReference reference;
            bool inRecycleBin;
            ReferenceParser parser;
            string name = null;
            string displayReference;
            try
            {
                reference = itemReference.getCollectionReference();
                if (reference == null)
                {
                    return null;
                }
                inRecycleBin = repository.isInRecycleBin(itemReference);
                parser = ReferenceParser.createParser(this.identifier.ToString());
                // Items in the recycle bin are resolved against the collection path, and items
                // elsewhere against the folder path.
                parser.setFolderPath((inRecycleBin != false) ? reference.getCollectionPath() : reference.getFolderPath());
                parser.setItemName(itemReference.getName());
                displayReference = parser.getReferenceForDisplay();
                // For recycle-bin items the last 13 characters of the display reference are cut
                // off; for example, a 20-character result keeps its first 7 characters. A shorter
                // string would make Substring throw.
                return (inRecycleBin == false) ? displayReference : displayReference.Substring(0, displayReference.Length - 13);
            }
            catch (RepositoryException)
            {
                // If the parser throws RepositoryException, the bare item name is used instead,
                // with the same 13-character trim for recycle-bin items.
                name = itemReference.getName();
                inRecycleBin = repository.isInRecycleBin(itemReference);
                return (inRecycleBin == false) ? name : name.Substring(0, name.Length - 13);
            }
        }
	
	/// <summary>
	/// Returns the item's stored lock when property group 6 converts to one. Otherwise it returns a
	/// default lock keyed by item type: types 1, 2, 7, 8 and 9 get 2, type 3 gets 4, type 6 gets
	/// 0x40, type 4 gets 8, and every other type, including 5, gets 0x20.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private SecureObjectLock3 getItemLock(StoreItemReference storeItemRef)
        {
            Repository repository = this;
            // This overload fetches only the group-6 properties from the store, so it works from a
            // bare reference without a loaded item.
            StoreMapping mapping = this.store.getObjectProperties(storeItemRef, StoreWhere.where().isInGroup(6));
            Sequence properties = mapping.getProperties();
            SecureObjectLock3 itemLock = repository.propertiesToLock(properties);
            if (itemLock != null)
            {
                return itemLock;
            }
            int itemType = storeItemRef.getItemType();
            if ((((itemType != 2) && (itemType != 1)) && (itemType != 7)) && ((itemType != 9) && (itemType != 8)))
            {
                if (itemType == 3)
                {
                    return SecureObjectLock3.createDefaultLock(4);
                }
                if (itemType == 6)
                {
                    return SecureObjectLock3.createDefaultLock(0x40);
                }
                if (itemType == 4)
                {
                    return SecureObjectLock3.createDefaultLock(8);
                }
                return SecureObjectLock3.createDefaultLock(0x20);
            }
            return SecureObjectLock3.createDefaultLock(2);
        }

        /// <summary>
        /// Same lock resolution and type-to-default table as the reference overload, but it reads
        /// group 6 from an already loaded StoreItem instead of querying the store.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private SecureObjectLock3 getItemLock(StoreItem storeItem)
        {
            Repository repository = this;
            Sequence groupProperties = storeItem.getPropertyGroup(6);
            SecureObjectLock3 itemLock = repository.propertiesToLock(groupProperties);
            if (itemLock != null)
            {
                return itemLock;
            }
            int itemType = storeItem.getItemReference().getItemType();
            if ((((itemType != 2) && (itemType != 1)) && (itemType != 7)) && ((itemType != 9) && (itemType != 8)))
            {
                if (itemType == 3)
                {
                    return SecureObjectLock3.createDefaultLock(4);
                }
                if (itemType == 6)
                {
                    return SecureObjectLock3.createDefaultLock(0x40);
                }
                if (itemType == 4)
                {
                    return SecureObjectLock3.createDefaultLock(8);
                }
                return SecureObjectLock3.createDefaultLock(0x20);
            }
            return SecureObjectLock3.createDefaultLock(2);
        }

	/// <summary>
	/// Finds the effective lock for a folder by walking up the parent chain until the map has an
	/// entry. The walk returns null only when even the root has no entry. The recursion is as deep
	/// as the folder is from the root, and a root that has an entry returns it normally.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        private SecureObjectLock3 getLockFromSecurityMap(Map lockMap, StoreCollectionReference collectionRef)
        {
            Repository repository = this;
            SecureObjectLock3 locks = (SecureObjectLock3)lockMap.get(collectionRef);
            if (locks == null)
            {
                if (collectionRef.isRootReference() != false)
                {
                    return null;
                }
                StoreCollectionReference parentReference = collectionRef.getParentReference();
                locks = repository.getLockFromSecurityMap(lockMap, parentReference);
            }
            return locks;
        }

        /// <summary>
        /// Flattens a note history into five multi-valued properties (ID, text, subject, GMT
        /// timestamp, author). The i-th value of each property belongs to the i-th note, so the
        /// five properties stay index-aligned. An empty history returns null, not an empty list.
        /// </summary>
        private Sequence getNoteHistoryProperties(Sequence noteHistory)
        {
            Sequence properties = null;
            StoreProperty idProp = null;
            StoreProperty textProp = null;
            StoreProperty subjectProp = null;
            StoreProperty timestampProp = null;
            StoreProperty authorProp = null;

            if (noteHistory.size() > 0)
            {
                for (int i = 0; i < noteHistory.size(); i++)
                {
                    Note note = (Note)noteHistory.at(i);
                    if (idProp == null)
                    {
                        // The first note creates each property. Later notes append through
                        // addValue, whose return value replaces the held property.
                        idProp = new StoreProperty("Note_ID", 5, note.getID().ToString());
                        textProp = new StoreProperty("Note_Text", 5, note.getNote());
                        subjectProp = new StoreProperty("Note_Subject", 5, note.getSubject());
                        timestampProp = new StoreProperty("Note_Timestamp", 5, note.getDate().toGMTString());
                        authorProp = new StoreProperty("Note_Author", 5, note.getAuthor());
                    }
                    else
                    {
                        idProp = StoreProperty.addValue(idProp, note.getID().ToString());
                        textProp = StoreProperty.addValue(textProp, note.getNote());
                        subjectProp = StoreProperty.addValue(subjectProp, note.getSubject());
                        timestampProp = StoreProperty.addValue(timestampProp, note.getDate().toGMTString());
                        authorProp = StoreProperty.addValue(authorProp, note.getAuthor());
                    }
                }
                properties = new SList();
                properties.add(idProp);
                properties.add(textProp);
                properties.add(subjectProp);
                properties.add(timestampProp);
                properties.add(authorProp);
            }
            return properties;
        }

	/// <summary>
	/// Converts a Profile into a list of store properties. A separately supplied constituents
	/// profile is added first, and only when its conversion is non-null. The "name" key and null
	/// values are always skipped.
	/// </summary>
	private SList getPropertiesFromProfile(Profile profile, Profile constituentsProfile)
        {
            SList list = new SList();
            StoreProperty property;
            if (constituentsProfile != null)
            {
                property = Repository.createConstituentsProperty(constituentsProfile);
                if (property != null)
                {
                    list.add(property);
                }
            }
            java.util.Enumeration keys = profile.getKeys();
            while (keys.hasMoreElements())
            {
                string propName = (string)keys.nextElement();
                if ("name".Equals(propName))
                {
                    continue;
                }
                object valueObj = profile.getValue(propName);
                if (valueObj != null)
                {
                    // The profile's own "constituents" entry is used only when no separate
                    // constituents profile was passed, so the constituents property is not added
                    // twice.
                    if (propName.Equals("constituents") != false)
                    {
                        if (constituentsProfile == null)
                        {
                            list.add(Repository.createConstituentsProperty((Profile)valueObj));
                        }
                    }
                    else if (propName.Equals("__ConstituentMinorVersions") != false)
                    {
                        list.add(Repository.createConstituentsMinorVersionProperty((Profile)valueObj));
                    }
                    else if ((propName.Equals("snapshot") == false) || (valueObj is string) == false)
                    {
                        list.add(new StoreProperty(propName, 1, valueObj));
                    }
                }
            }
            return list;
        }

	/// <summary>
	/// Pairs each folder or item reference with the properties of its effective lock, taken from
	/// the nearest entry in lockMap. References with no lock found anywhere up the chain are left
	/// out, and elements that are neither folder nor item references are ignored.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private Sequence getSecurityProperties(Map lockMap, Sequence foldersAndItems)
        {
            Repository repository = this;
            SList list = new SList();
            ForwardIterator iterator = foldersAndItems.start();
            while (iterator.atEnd() == false)
            {
                Object folderOrItem = iterator.nextElement();
                if (folderOrItem is StoreCollectionReference)
                {
                    StoreCollectionReference destFolderRef = (StoreCollectionReference)folderOrItem;
                    SecureObjectLock3 parentLock = repository.getLockFromSecurityMap(lockMap, destFolderRef);
                    if (parentLock != null)
                    {
                        // Folders receive the inherited folder lock itself.
                        Sequence propList = repository.lockToProperties(parentLock);
                        list.add(new Pair(destFolderRef, propList));
                    }
                }
                else if (folderOrItem is StoreItemReference)
                {
                    StoreItemReference itemRef = (StoreItemReference)folderOrItem;
                    SecureObjectLock3 parentLock2 = repository.getLockFromSecurityMap(lockMap, itemRef.getCollectionReference());
                    if (parentLock2 != null)
                    {
                        int itemType = itemRef.getItemType();
                        SecureObjectLock3 childLock = null;
                        // Items receive the parent lock's child default for their type, using the
                        // same mapping as getItemLock except that only type 5 gets 0x20. Any other
                        // unlisted type leaves childLock null, so that item gets no entry in the
                        // result.
                        if ((((itemType != 2) && (itemType != 1)) && (itemType != 7)) && ((itemType != 9) && (itemType != 8)))
                        {
                            if (itemType == 3)
                            {
                                childLock = parentLock2.getChildDefaultLock(4);
                            }
                            else if (itemType == 6)
                            {
                                childLock = parentLock2.getChildDefaultLock(0x40);
                            }
                            else if (itemType == 5)
                            {
                                childLock = parentLock2.getChildDefaultLock(0x20);
                            }
                            else if (itemType == 4)
                            {
                                childLock = parentLock2.getChildDefaultLock(8);
                            }
                        }
                        else
                        {
                            childLock = parentLock2.getChildDefaultLock(2);
                        }
                        if (childLock != null)
                        {
                            Sequence locks = repository.lockToProperties(childLock);
                            list.add(new Pair(itemRef, locks));
                        }
                    }
                }
            }
            return list;
        }

	/// <summary>
	/// Rewrites the constituent references of versions. Each input element is a Pair of a
	/// StoreVersion and a Pair of two parallel arrays: old references and their replacements at the
	/// same index. The output pairs each version reference with the new constituents property and,
	/// when the version had one, a rebuilt minor-versions property.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private Sequence getVersionsConstituents(Sequence list)
        {
            SList newList = new SList();
            for (int i = 0; i < list.size(); i++)
            {
                Pair pair1 = (Pair)list.at(i);
                StoreVersion version2 = (StoreVersion)pair1.first;
                Pair pair2 = (Pair)pair1.second;
                RepositoryVersionReference[] references = (RepositoryVersionReference[])pair2.first;
                RepositoryVersionReference[] referenceArray2 = (RepositoryVersionReference[])pair2.second;
                StoreProperty property1 = version2.getProperty("constituents");
                Profile profile1 = Repository.createConstituentsProfile(property1);
                StoreProperty property2 = version2.getProperty("__ConstituentMinorVersions");
                Profile profile2 = (property2 != null) ? Repository.createConstituentsMinorVersionProfile(property2) : null;
                // profile3 is a fresh profile, not a copy. Minor-version entries for constituents
                // that are not in the old-reference array are therefore dropped from the rebuilt
                // property.
                Profile profile3 = (property2 != null) ? new Profile() : null;
                for (int j = 0; j < references.Length; j++)
                {
                    string archString = references[j].toArchivableString();
                    object valueObj = profile1.getValue(archString);
                    if (valueObj != null)
                    {
                        // When the old reference's archivable string is a key in the profile, the
                        // key stays and only its value becomes the new reference string.
                        profile1.setValue(archString, referenceArray2[j].toArchivableString());
                    }
                    else
                    {
                        bool found = false;
                        Sequence flattenedProfile = profile1.getFlattenedProfile();
                        // Otherwise the flattened profile is searched for an entry whose value, or
                        // whose name when the value is empty, parses to an equal reference. The
                        // search stops at the first match, so at most one entry is rewritten per
                        // old reference.
                        for (int k = 0; k < flattenedProfile.size() && found == false; k++)
                        {
                            NameValuePair pair3 = (NameValuePair)flattenedProfile.at(k);
                            string referenceString = ((((string)pair3.getValue()).Length <= 0) ? pair3.getName() : ((string)pair3.getValue()));
                            RepositoryVersionReference version = RepositoryVersionReference.fromString(referenceString);
                            if (version.Equals(references[j]))
                            {
                                profile1.setValue(pair3.getName(), referenceArray2[j].toArchivableString());
                                found = true;
                            }
                        }
                    }
                    if (profile2 != null)
                    {
                        object minorVersion = profile2.getValue(archString);
                        if (minorVersion != null)
                        {
                            // Minor versions are re-keyed under the new reference. For example, if
                            // old reference A maps to "3", profile3 gets newRef → "3".
                            profile3.setValue(referenceArray2[j].toArchivableString(), minorVersion);
                        }
                    }
                }
                SList list2 = new SList();
                list2.add(Repository.createConstituentsProperty(profile1));
                if (profile3 != null)
                {
                    list2.add(Repository.createConstituentsMinorVersionProperty(profile3));
                }
                newList.add(new Pair(version2.getVersionReference(), list2));
            }
            return newList;
        }

        /// <summary>
        /// Returns true as soon as any item, directly in the list or anywhere inside a listed
        /// collection's tree, carries a LockUserID that differs from the given user. Items that are
        /// unlocked or locked by that same user do not count, and elements of other types are
        /// ignored.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        private bool isAnyItemCheckedOutToOther(BoundUser user, Sequence objectList)
        {
            Repository repository = this;
            ForwardIterator iterator = objectList.start();
            while (iterator.atEnd() == false)
            {
                Object element = iterator.nextElement();
                if (element is StoreItem)
                {
                    StoreItem item = (StoreItem)element;
                    BoundUser user1 = repository.isItemLocked(item);
                    if ((user1 != null) && (user1.Equals(user) == false))
                    {
                        return true;
                    }
                }
                else if (element is StoreCollection)
                {
                    // A collection's own items are checked before its subcollections, which are
                    // searched recursively. Empty subcollection lists skip the call.
                    StoreCollection collection = (StoreCollection)element;
                    Sequence sequence1 = collection.getItems();
                    ForwardIterator iterator2 = sequence1.start();
                    while (iterator2.atEnd() == false)
                    {
                        StoreItem item2 = (StoreItem)iterator2.nextElement();
                        BoundUser user2 = repository.isItemLocked(item2);
                        if ((user2 != null) && (user2.Equals(user) == false))
                        {
                            return true;
                        }
                    }
                    Sequence sequence2 = collection.getSubCollections();
                    if (((sequence2.size() > 0) && (repository.isAnyItemCheckedOutToOther(user, sequence2) != false)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides recycle-bin membership by an ordinal, case-sensitive search for "RecycleBin" in
        /// the item's collection path. A missing collection reference or a null path counts as not
        /// in the bin.
        /// </summary>
        private bool isInRecycleBin(StoreItemReference storeItemRef)
        {
            StoreCollectionReference reference1 = storeItemRef.getCollectionReference();
            string collectionPath;
            bool result;
            if (reference1 == null)
            {
                result = false;
            }
            else
            {
                collectionPath = reference1.getCollectionPath();
                if (collectionPath == null)
                {
                    result = false;
                }
                else
                {
                    int inRecycleBin;
                    if (collectionPath.IndexOf("RecycleBin", StringComparison.Ordinal) == -1)
                    {
                        inRecycleBin = 0;
                    }
                    else
                    {
                        inRecycleBin = 1;
                    }
                    result = inRecycleBin != 0;
                }
            }
            return result;
        }

	/// <summary>
	/// Returns the user holding the item's lock from the loaded item's LockUserID property, or null
	/// when the property is absent.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        private BoundUser isItemLocked(StoreItem storeItem)
        {
            StoreProperty property1 = storeItem.getProperty("LockUserID");
            return (property1 != null) ? new BoundUser((string)property1.getValue()) : null;
        }

	/// <summary>
	/// Same result as the StoreItem overload, but it queries the store for just the LockUserID
	/// property of the referenced item.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
        private BoundUser isItemLocked(StoreItemReference storeItemRef)
        {
            StoreMapping mapping = this.store.getObjectProperties(storeItemRef, StoreWhere.where().nameEquals("LockUserID"));
            StoreProperty property = mapping.getProperty("LockUserID");
            return (property != null) ? new BoundUser((string)property.getValue()) : null;
        }

        /// <summary>
        /// Ownership is decided by the owner object's Equals against the context's user.
        /// </summary>
        private bool isOwner(UserContext userContext)
        {
            return this.owner.Equals(userContext.getUser());
        }

        /// <summary>
        /// Adds constituents to the copy manifest, one level per call. dataList holds Pairs of a
        /// reference and the folder path it will be copied under. Constituents from this repository
        /// are recorded as loaded and fed into the next recursive round; constituents from other
        /// repositories are recorded as unloaded and not followed. An empty dataList returns at
        /// once, which ends the recursion.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private void loadManyChildReferences(UserContext userContext, Sequence dataList, CopyManifest manifest, SList itemsToBeCopiedToTemp, RepositoryProgress progress)
        {
            Repository repository = this;
            if (dataList.size() > 0)
            {
                HashMap map1 = new HashMap();
                SList list1 = new SList();
                for (int i = 0; i < dataList.size(); i++)
                {
                    Pair pair1 = (Pair)dataList.at(i);
                    list1.add(pair1.first);
                    // The map lets each loaded reference find its folder path again below. That
                    // lookup relies on the returned references matching the inputs under the map's
                    // equality.
                    map1.put(pair1.first, pair1.second);
                }
                if (list1.size() > 0)
                {
                    RepositoryReference reference = (RepositoryReference)list1.at(0);
                    progress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST_1", reference.getItemName()));
                }
                Sequence references = repository.getManyChildReferences(userContext, manifest, list1);
                for (int j = 0; j < references.size(); j++)
                {
                    SList postCopyManifest = new SList();
                    Pair loadedRefList = (Pair)references.at(j);
                    RepositoryReference loadedRef = (RepositoryReference)loadedRefList.first;
                    // A loaded reference is added to itemsToBeCopiedToTemp only if it is not
                    // already there, so shared constituents are queued once. A null list disables
                    // this queuing.
                    if ((itemsToBeCopiedToTemp != null) && (itemsToBeCopiedToTemp.contains(loadedRef) == false))
                    {
                        itemsToBeCopiedToTemp.add(loadedRef);
                    }
                    manifest.updateReference(loadedRef);
                    RepositoryReference[] references1 = (RepositoryReference[])loadedRefList.second;
                    string folderPath = ((string)map1.get(loadedRef));
                    if (references1.Length > 0)
                    {
                        for (int k = 0; k < references1.Length; k++)
                        {
                            RepositoryReference reference3 = references1[k];
                            // Constituents inherit the parent's folder path. Only those whose
                            // repository identifier equals this repository's go into the next
                            // round.
                            if (reference3.getRepositoryIdentifier().Equals(this.identifier) != false)
                            {
                                manifest.addLoadedConstItem(reference3, folderPath);
                                postCopyManifest.add(new Pair(reference3, folderPath));
                            }
                            else
                            {
                                manifest.addUnloadedConstItem(reference3, folderPath);
                            }
                        }
                        // The recursion runs once per loaded reference that has constituents, each
                        // time with only that reference's same-repository constituents.
                        repository.loadManyChildReferences(userContext, postCopyManifest, manifest, itemsToBeCopiedToTemp, progress);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the copy manifest for one collection, depth-first: readable subfolders are handled
        /// before this collection's own items. Unreadable subfolders are skipped together with
        /// everything beneath them. The items are then passed to loadManyChildReferences to follow
        /// their constituents.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
        private void loadCollectionItems(UserContext userContext, CopyManifest manifest, StoreCollection collection, string folderPath, SList itemsToBeCopiedToTemp, RepositoryProgress progress)
        {
            Repository repository = this;
            // Folder paths are built by joining with "/". For example, folderPath "/a" and
            // collection "b" give "/a/b", and a subfolder "c" is recorded as "/a/b/c".
            string folder = folderPath + @"/" + collection.getName();
            Sequence subCollections = collection.getSubCollections();

            for (int i = 0; i < subCollections.size(); i++)
            {
                StoreCollection subCollection = (StoreCollection)subCollections.at(i);
                progress.setProgressTextInternal(LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST_1", subCollection.getName()));
                // Each subcollection is reloaded with every StoreWhere filter set to ALL before
                // the read-access check and the recursive call use it.
                subCollection = this.store.getCollection(subCollection.getCollectionReference(), 1, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);
                if (repository.doesUserHaveReadAccess(userContext, subCollection) != false)
                {
                    manifest.addSubfolder(folder + "/" + subCollection.getName());
                    repository.loadCollectionItems(userContext, manifest, subCollection, folder, itemsToBeCopiedToTemp, progress);
                }
            }
            SList childrenRefs = new SList();
            Sequence items = collection.getItems();
            for (int j = 0; j < items.size(); j++)
            {
                StoreItem item = (StoreItem)items.at(j);
                RepositoryReference reference = this.createRepositoryReference(item.getItemReference());
                // Every item of this collection is recorded as a loaded child under the folder
                // path and also queued with that path for constituent loading.
                manifest.addLoadedChildItem(reference, folder);
                childrenRefs.add(new Pair(reference, folder));
            }
            repository.loadManyChildReferences(userContext, childrenRefs, manifest, itemsToBeCopiedToTemp, progress);
        }
    }
}
