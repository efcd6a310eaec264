/*
 * Helpers on the repository server that collect readable store items for a copy, build a
 * thumbnail's version and label history, keep per-peer data, rewrite temporary references through
 * a constituent map, check folder access, find name conflicts at a copy target, validate
 * references for items about to be created, honour transaction cancellation and clear per-user
 * change items. Most methods query the `store` field and turn RepositoryReference values into
 * store collection and item references. State is shared through peerDataMap keyed by peer
 * endpoint, transactionMap keyed by transaction Guid, and repoChangeItemMap keyed by user-context
 * string and then by browser Guid.
 */
using System;
namespace com.renvonix.repository.server
{
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.server;
using com.renvonix.utils;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
public partial class Repository : com.renvonix.net.RemoteObservable, IRepository, com.renvonix.net.IOrbEventSubscriber
{

	/// <summary>
	/// Recursively walks a collection for a copy: copyMap maps each relative path to the item
	/// references the user can read there, and existingCollections collects absolute references of
	/// readable subcollections already in the store. For example, collectionsRelativePath "" and
	/// collection "A" give the key "/A", and a readable subcollection "B" is then visited with
	/// relativePath "/A", giving the key "/A/B".
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
	private void addChildrenToCopyMapForVisitor(UserContext userContext, StoreCollection collection, com.fenvovio.jgl.HashMap copyMap, string collectionsRelativePath, StoreCollectionReference baseCollectionRef, com.fenvovio.jgl.Sequence existingCollections)
	{
		Repository self = this;
		string relativePath = collectionsRelativePath + "/" + collection.getName();
		// Reusing an existing list merges repeated visits of the same path; the contains check
		// below keeps each item reference at most once.
		com.fenvovio.jgl.Sequence itemReferences = (com.fenvovio.jgl.Sequence)copyMap.get(relativePath);
		if (itemReferences == null)
		{
			itemReferences = new com.fenvovio.jgl.SList();
			copyMap.put(relativePath, itemReferences);
		}
		com.fenvovio.jgl.Sequence items = collection.getItems();

		com.fenvovio.jgl.ForwardIterator fi = items.start();
		while (!fi.atEnd())
		{
			StoreItem item = (StoreItem)fi.nextElement();
			// Items the user cannot read are left out of the copy map.
			if (doesUserHaveReadAccess(userContext, item))
			{
				StoreItemReference itemReference = item.getItemReference();
				if (!itemReferences.contains(itemReference))
				{
					itemReferences.add(itemReference);
				}
			}
		}

		com.fenvovio.jgl.Sequence subCollections = collection.getSubCollections();
		com.fenvovio.jgl.ForwardIterator fsc = subCollections.start();
		while (!fsc.atEnd())
		{
			StoreCollection subCollection = (StoreCollection)fsc.nextElement();
			if (doesUserHaveReadAccess(userContext, subCollection))
			{
				// The absolute path is the base collection path concatenated with the relative
				// path; a base path "/T" gives "/T/A/B" for the example above.
				string sub_relativePath = baseCollectionRef.getCollectionPath() + relativePath + "/" + subCollection.getName();
				StoreCollectionReference scr = new StoreCollectionReference(0, sub_relativePath);
				if (store.doesExist(scr))
				{
					existingCollections.add(scr);
				}
				// Unreadable subcollections are skipped together with their whole subtree, because
				// recursion only happens inside this check.
				self.addChildrenToCopyMapForVisitor(userContext, subCollection, copyMap, relativePath, baseCollectionRef, existingCollections);
			}
		}
	}

	/// <summary>
	/// Adds one history entry per store version, in the store's order, and then one LabelThumbnail
	/// per label. Labels are read from parallel multi-valued properties indexed by the same
	/// position, so the Label_ID length drives the loop and each of the other label properties
	/// needs at least that many values. An item without a Label_ID property gets versions only.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
	private void addHistoryToItemThumbnail(ItemThumbnail itemThumbnail, StoreItem storeItem)
	{
		com.fenvovio.jgl.Sequence storeVersions = storeItem.getVersions();
		com.fenvovio.jgl.ForwardIterator fsv = storeVersions.start();
		StoreVersion storeVersion;
		while (!fsv.atEnd())
		{
			storeVersion = (StoreVersion)fsv.nextElement();
			itemThumbnail.addHistoryItem(createVersionThumbnail(storeVersion));
		}

		StoreProperty label_IDs = storeItem.getProperty("Label_ID");
		if (label_IDs != null)
		{
			StoreProperty label_Texts = storeItem.getProperty("Label_Text");
			StoreProperty label_VersionNumbers = storeItem.getProperty("Label_VersionNumber");
			StoreProperty label_Timestamps = storeItem.getProperty("Label_Timestamp");
			StoreProperty label_Authors = storeItem.getProperty("Label_Author");
			for (int i = 0; i < label_IDs.getLength(); i++)
			{
				long label_ID = java.lang.Long.parseLong(label_IDs.getValue(i).ToString());
				// The version number value has to be a java.lang.Integer, or the cast throws.
				int label_VersionNumber = ((java.lang.Integer)label_VersionNumbers.getValue(i)).intValue();
				// The timestamp is parsed from the value's string form with the java.util.Date
				// string constructor.
				java.util.Date label_Timestamp = new java.util.Date(label_Timestamps.getValue(i).ToString());
				BoundUser label_Author = new BoundUser(label_Authors.getValue(i).ToString());
				string label_Text = label_Texts.getValue(i).ToString();
				LabelThumbnail labelThumbProp = new LabelThumbnail(label_VersionNumber, label_Timestamp, label_Author, label_Text);
				itemThumbnail.addHistoryItem(labelThumbProp);

			}
		}
	}


	/// <summary>
	/// The first call for a peer creates its PeerData, subscribes to Orb events for that endpoint
	/// and stores it; later calls reuse the entry. It shares peerDataMap with addTransferPeerData,
	/// so each peer gets one PeerData and one subscription whichever method runs first.
	/// </summary>
	private void addRecordChangePeerData(UserContext userContext)
	{
		PeerEndPoint peerEndPoint = userContext.getPeerEndPoint();

		Repository.PeerData peerData = (Repository.PeerData)peerDataMap.get(peerEndPoint);
		if (peerData == null)
		{
			peerData = new Repository.PeerData(this);
			Orb.getSingleton().subscribeToEvents(this, 2, peerEndPoint);
			peerDataMap.put(peerEndPoint, peerData);
		}
		peerData.addUndoRedoChangeHistory(userContext);
	}

	/// <summary>
	/// Same lookup-or-create pattern as addRecordChangePeerData, recording a temporary directory
	/// instead of undo/redo history.
	/// </summary>
	private void addTransferPeerData(PeerEndPoint peerEndPoint, string tempDirectory)
	{
		Repository.PeerData peerData = (Repository.PeerData)peerDataMap.get(peerEndPoint);
		if (peerData == null)
		{
			peerData = new Repository.PeerData(this);
			Orb.getSingleton().subscribeToEvents(this, 2, peerEndPoint);
			peerDataMap.put(peerEndPoint, peerData);
		}
		peerData.addTempDirectory(tempDirectory);
	}

	/// <summary>
	/// Maps a temporary collection reference to its final one. A direct hit in constituentMap is
	/// returned as it is; otherwise the method climbs parent references until an ancestor is mapped
	/// and swaps that ancestor part of a new reference built from the given one. For example, with
	/// "/tmp/x" mapped to "/dst/x", "/tmp/x/y" is rewritten through its parent entry.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
	private StoreCollectionReference buildUpdatedCollectionRef(com.fenvovio.jgl.Map constituentMap, StoreCollectionReference tempStoreCollRef)
	{
		StoreCollectionReference retStoreCollRef = new StoreCollectionReference(tempStoreCollRef);
		StoreCollectionReference oldStoreCollRef = (StoreCollectionReference)constituentMap.get(retStoreCollRef);
		if (oldStoreCollRef != null)
			return oldStoreCollRef;
					
		StoreCollectionReference scr = retStoreCollRef;

		// The loop exits only once some ancestor is found in the map, so the map is expected to
		// hold an ancestor of every reference passed in.
		while (oldStoreCollRef == null)
		{
			StoreCollectionReference parentStoreCollRef = scr.getParentReference();
			oldStoreCollRef = (StoreCollectionReference)constituentMap.get(parentStoreCollRef);
			if (oldStoreCollRef != null)
			{
				// After the swap oldStoreCollRef is non-null, which ends the loop; scr only
				// advances while nothing has matched.
				retStoreCollRef.replaceCollectionPath(parentStoreCollRef, oldStoreCollRef);
			}
			else
			{
				scr = parentStoreCollRef;
			}
		}
		return retStoreCollRef;
					
	}

	/// <summary>
	/// Works like buildUpdatedCollectionRef, but on the collection part of an item reference: a
	/// mapped collection replaces it whole, otherwise the nearest mapped ancestor's part of the
	/// path is replaced.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/store/StoreException;")]
	private StoreItemReference buildUpdatedItemReference(com.fenvovio.jgl.Map constituentMap, StoreItemReference tempStoreItemRef)
	{
		StoreItemReference retStoreItemRef = new StoreItemReference(tempStoreItemRef);
		StoreCollectionReference retScr = retStoreItemRef.getCollectionReference();
		StoreCollectionReference scr = (StoreCollectionReference)constituentMap.get(retScr);
		if (scr != null)
		{
			retStoreItemRef.setStoreCollectionReference(scr);
		}
		else
		{
			StoreCollectionReference tempRetScr = retScr;

			while (scr == null)
			{
				StoreCollectionReference parentStoreCollRef = tempRetScr.getParentReference();
				scr = (StoreCollectionReference)constituentMap.get(parentStoreCollRef);
				if (scr != null)
				{
					retStoreItemRef.getCollectionReference().replaceCollectionPath(parentStoreCollRef, scr);
				}
				else
				{
					tempRetScr = parentStoreCollRef;
				}

			}
		}

		return retStoreItemRef;
	}

	/// <summary>
	/// Records a cancel request as Boolean.TRUE under the transaction ID; a null ID is ignored. The
	/// request takes effect only when checkTransactionForCancel next runs for that ID.
	/// </summary>
	private void cancelTransaction(com.renvonix.utils.Guid transactionID)
	{
		if (transactionID == null)
			return;
		transactionMap.put(transactionID, java.lang.Boolean.TRUE);
	}

	/// <summary>
	/// The repository owner acting as itself passes without any further check; impersonation
	/// contexts and every other user go through ServerContext with this repository's identifier and
	/// owner. Any exception is printed and rethrown wrapped in a RepositoryException.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
	private bool checkAccess(SecureObjectLock3 @lock, UserContext userContext, long requestedAccess)
	{
		try
		{
			if ((userContext is ImpersonationContext) || (userContext.getUser().Equals(owner) == false))
				return ServerContext.getSingleton().checkAccess(@lock, userContext, identifier, owner, requestedAccess);

			return true;

		}
		catch (System.Exception e)
		{
			java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			t.printStackTrace();
			throw new RepositoryException(t);
		}
	}


	/// <summary>
	/// Each pair in items holds a source RepositoryReference and a destination path relative to
	/// targetFolderReference. The method builds the store item reference each source would get,
	/// asks the store which already exist, and returns localized conflict messages, or an empty
	/// sequence when nothing clashes. An existing target whose Guid equals the source's is the same
	/// item, so it is removed from the manifest instead of being reported.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
	private com.fenvovio.jgl.Sequence checkForNameConflicts(com.fenvovio.jgl.Sequence items, string targetFolderReference, CopyManifest manifest)
	{
		com.fenvovio.jgl.HashMap repoItemReferenceMap = new com.fenvovio.jgl.HashMap();
		com.fenvovio.jgl.SList anticpatedItemReferences = new com.fenvovio.jgl.SList();

		com.fenvovio.jgl.ForwardIterator fe = items.start();
		while (!fe.atEnd())
		{
			com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)fe.nextElement();
			RepositoryReference repositoryReference = (RepositoryReference)p.first;
			string destinationPath = p.second.ToString();
			ReferenceParser parser = new ReferenceParser(targetFolderReference);
			parser.addFolderToPath(destinationPath);

			StoreCollectionReference storeCollectionReferenece = createStoreCollectionReference(parser.getFolderReference());
			StoreItemReference sitemRef = new StoreItemReference(storeCollectionReferenece, repositoryReference.getItemName(), repositoryReference.getItemType());
			anticpatedItemReferences.add(sitemRef);
			// The key joins collection path and name without a separator, and the loop below
			// builds the same key from the store's references so the two match. Two sources aimed
			// at the same target share a key, and the later one wins.
			string relativeRef = sitemRef.getCollectionReference().getCollectionPath() + sitemRef.getName();
			repoItemReferenceMap.put(relativeRef, repositoryReference);
		}

		com.fenvovio.jgl.HashMap existMap = store.doObjectsExist(anticpatedItemReferences);

		com.fenvovio.jgl.SList reduceAnticipatedItemReferences = new com.fenvovio.jgl.SList();
		com.fenvovio.jgl.ForwardIterator fa = anticpatedItemReferences.start();
		while (!fa.atEnd())
		{
			StoreItemReference item = (StoreItemReference)fa.nextElement();
			java.lang.Boolean exist = (java.lang.Boolean)existMap.get(item);
			if (exist.booleanValue())
			{
				reduceAnticipatedItemReferences.add(item);
			}
		}

		com.fenvovio.jgl.Sequence retConflicts = new com.fenvovio.jgl.SList();

		// The store is asked for full references only when at least one target exists.
		if (reduceAnticipatedItemReferences.size() > 0)
		{
			// The store's references carry a Guid, which the anticipated references built above do
			// not get, so the same-item test uses these.
			StoreMapping storeMapping = store.getFullFledgedItemReferences(reduceAnticipatedItemReferences);
			com.fenvovio.jgl.Sequence repairedReferences = storeMapping.getNewReferences();
			com.fenvovio.jgl.ForwardIterator fr = repairedReferences.start();
			while (!fr.atEnd())
			{
				StoreItemReference sitemRef = (StoreItemReference)fr.nextElement();
				string relativeRef = sitemRef.getCollectionReference().getCollectionPath() + sitemRef.getName();

				RepositoryReference wrongRef = (RepositoryReference)repoItemReferenceMap.get(relativeRef);
				if (wrongRef.getGuid().Equals(sitemRef.getGuid()))
				{
					manifest.removeLoadedItem(wrongRef);
					continue;
				}

				RepositoryReference givenRef = createRepositoryReference(sitemRef);
				retConflicts.add(LString.getLocalizedString("SERVER__CONFLICTS_WITHNT", wrongRef.toDisplayString(), givenRef.toDisplayString()));
			}
		}
		return retConflicts;
	}

	/// <summary>
	/// Same as the overload taking a manifest, except that every existing target is reported as a
	/// conflict, even when it is the source item itself.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/repository/store/StoreException;")]
	private com.fenvovio.jgl.Sequence checkForNameConflicts(com.fenvovio.jgl.Sequence items, string targetFolderReference)
	{
		com.fenvovio.jgl.HashMap repoItemReferenceMap = new com.fenvovio.jgl.HashMap();
		com.fenvovio.jgl.SList anticpatedItemReferences = new com.fenvovio.jgl.SList();

		com.fenvovio.jgl.ForwardIterator fe = items.start();
		while (!fe.atEnd())
		{
			com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)fe.nextElement();
			RepositoryReference repositoryReference = (RepositoryReference)p.first;
			string destinationPath = p.second.ToString();
			ReferenceParser parser = new ReferenceParser(targetFolderReference);
			parser.addFolderToPath(destinationPath);

			StoreCollectionReference storeCollectionReferenece = createStoreCollectionReference(parser.getFolderReference());
			StoreItemReference sitemRef = new StoreItemReference(storeCollectionReferenece, repositoryReference.getItemName(), repositoryReference.getItemType());
			anticpatedItemReferences.add(sitemRef);
			string relativeRef = sitemRef.getCollectionReference().getCollectionPath() + sitemRef.getName();
			repoItemReferenceMap.put(relativeRef, repositoryReference);
		}

		com.fenvovio.jgl.HashMap existMap = store.doObjectsExist(anticpatedItemReferences);

		com.fenvovio.jgl.SList reduceAnticipatedItemReferences = new com.fenvovio.jgl.SList();
		com.fenvovio.jgl.ForwardIterator fa = anticpatedItemReferences.start();
		while (!fa.atEnd())
		{
			StoreItemReference item = (StoreItemReference)fa.nextElement();
			java.lang.Boolean exist = (java.lang.Boolean)existMap.get(item);
			if (exist.booleanValue())
			{
				reduceAnticipatedItemReferences.add(item);
			}
		}

		com.fenvovio.jgl.Sequence retConflicts = new com.fenvovio.jgl.SList();

		if (reduceAnticipatedItemReferences.size() > 0)
		{
			StoreMapping storeMapping = store.getFullFledgedItemReferences(reduceAnticipatedItemReferences);
			com.fenvovio.jgl.Sequence repairedReferences = storeMapping.getNewReferences();
			com.fenvovio.jgl.ForwardIterator fr = repairedReferences.start();
			while (!fr.atEnd())
			{
				StoreItemReference sitemRef = (StoreItemReference)fr.nextElement();
				string relativeRef = sitemRef.getCollectionReference().getCollectionPath() + sitemRef.getName();

				RepositoryReference wrongRef = (RepositoryReference)repoItemReferenceMap.get(relativeRef);
				RepositoryReference givenRef = createRepositoryReference(sitemRef);
				retConflicts.add(LString.getLocalizedString("SERVER__CONFLICTS_WITHNT", wrongRef.toDisplayString(), givenRef.toDisplayString()));
			}
		}
		return retConflicts;
	}

	/// <summary>
	/// Checks items that are about to be created, in three stages that each throw a
	/// RepositoryUserException on the first failure: every parent folder must exist, the user must
	/// pass checkAccess at level 2 on each folder's lock, and no target item may exist yet. It
	/// returns a map from each parent collection reference to its folder lock; a StoreException is
	/// wrapped in a RepositoryException.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
	private com.fenvovio.jgl.HashMap checkFutureItemReferences(UserContext userContext, com.fenvovio.jgl.Sequence reposiotryVersionReferences)
	{
		Repository self = this;
		try
		{
			com.fenvovio.jgl.SList colReferences = new com.fenvovio.jgl.SList();
			com.fenvovio.jgl.HashMap rrRecouceMap = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.Sequence sitemRefs = new com.fenvovio.jgl.Array();

			com.fenvovio.jgl.ForwardIterator fs = reposiotryVersionReferences.start();
			while (!fs.atEnd())
			{
				RepositoryVersionReference repoVersionReference = (RepositoryVersionReference)fs.nextElement();
				int repoItemType = repoVersionReference.getItemType();
				string repoItemReference = repoVersionReference.getItemReference();
				ReferenceParser parser = new ReferenceParser(repoItemReference);
				StoreCollectionReference storeParentCollectionReference = createStoreCollectionReference(parser.getFolderReference());
				StoreItemReference sItemRef = new StoreItemReference(storeParentCollectionReference, parser.getItemName(), repoItemType);
				sitemRefs.pushBack(sItemRef);
				// Each parent folder is listed once, and rrRecouceMap keeps the first version
				// reference seen for it, which is used only to name an item in the permission
				// error. For example, "/A/x" and "/A/y" give one folder "/A", and a denial names
				// "x".
				if (colReferences.contains(storeParentCollectionReference) == false)
				{
					colReferences.add(storeParentCollectionReference);
					rrRecouceMap.put(storeParentCollectionReference, repoVersionReference);
				}
			}

			com.fenvovio.jgl.HashMap existMap = this.store.doObjectsExist(colReferences);
			com.fenvovio.jgl.ForwardIterator fcr = existMap.start();
			while (!fcr.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)fcr.nextElement();
				StoreCollectionReference storeCollRef = (StoreCollectionReference)p.first;
				java.lang.Boolean exist = (java.lang.Boolean)p.second;
				if (exist.booleanValue() == false)
				{
					throw new RepositoryUserException("SERVER_UNABLE_TO_CREATE_3", storeCollRef.getCollectionName());
				}
			}

			long accessLevel = 2L;
			com.fenvovio.jgl.HashMap colRefLocksMap = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.Sequence storeCollections = this.store.getCollections(colReferences, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
			com.fenvovio.jgl.ForwardIterator fsc = storeCollections.start();
			while (!fsc.atEnd())
			{
				StoreCollection collection = (StoreCollection)fsc.nextElement();
				SecureObjectLock3 folderLock = self.getFolderLock(collection);
				if (self.checkAccess(folderLock, userContext, accessLevel) == false)
				{
					RepositoryVersionReference repoVersionReference = (RepositoryVersionReference)rrRecouceMap.get(collection.getCollectionReference());
					ReferenceParser parser = new ReferenceParser(repoVersionReference.getItemReference());
                    throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_CREATE_ITEM", new object[] { parser.getItemName(), parser.getFolderReferenceForDisplay() });
				}
				colRefLocksMap.put(collection.getCollectionReference(), folderLock);
			}

			// Item existence is checked last, only after every folder has passed the access check.
			existMap = this.store.doObjectsExist(sitemRefs);
			com.fenvovio.jgl.ForwardIterator fir = existMap.start();
			while (!fir.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)fir.nextElement();
				StoreItemReference storeItemRef = (StoreItemReference)p.first;
				java.lang.Boolean exist = (java.lang.Boolean)p.second;
				if (exist.booleanValue())
				{
					throw new RepositoryUserException("SERVER_UNABLE_TO_CREATE_4", storeItemRef.getName());
				}
			}
			return colRefLocksMap;
		}
		catch (com.renvonix.repository.store.StoreException se)
		{
			se.printStackTrace();
			throw new RepositoryException(se);
		}
	}


	/// <summary>
	/// Throws OperationCanceledByUser when cancelTransaction has marked the ID, removing the mark
	/// first so the cancel is raised only once. A null ID, no entry or an entry that is not a
	/// Boolean lets the operation continue.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
	private void checkTransactionForCancel(com.renvonix.utils.Guid transactionID)
	{
		if (transactionID == null)
			return;
		object val = transactionMap.get(transactionID);
		if (val != null)
		{
			if (val is java.lang.Boolean)
			{
				transactionMap.remove(transactionID);
				throw new OperationCanceledByUser();
			}
		}
	}


	/// <summary>
	/// repoChangeItemMap is keyed by the user context's string form and then by browser Guid. Only
	/// the map of the given browser is emptied; its entry stays in place, and an unknown user or
	/// browser is ignored.
	/// </summary>
	private void clearChangeItems(UserContext userContext, com.renvonix.utils.Guid browserID)
	{
		string statrupgUser = userContext.ToString();
		com.fenvovio.jgl.HashMap hmap = (com.fenvovio.jgl.HashMap)repoChangeItemMap.get(statrupgUser);
		if (hmap != null)
		{
			com.fenvovio.jgl.HashMap bHmap = (com.fenvovio.jgl.HashMap)hmap.get(browserID);
			if (bHmap != null)
			{
				bHmap.clear();
			}
		}
	}

	/// <summary>
	/// Empties the change map of every browser for this user and then the user's browser map
	/// itself; the user's entry remains in repoChangeItemMap as an empty map.
	/// </summary>
	private void clearChangeItems(UserContext userContext)
	{
		string statrupgUser = userContext.ToString();
		com.fenvovio.jgl.HashMap hmap = (com.fenvovio.jgl.HashMap)repoChangeItemMap.get(statrupgUser);
		if (hmap != null)
		{
			com.fenvovio.jgl.ForwardIterator f = hmap.start();
			while (!f.atEnd())
			{
				com.fenvovio.jgl.Pair item = (com.fenvovio.jgl.Pair)f.nextElement();
				com.fenvovio.jgl.HashMap bHmap = (com.fenvovio.jgl.HashMap)item.second;
				bHmap.clear();
			}
			hmap.clear();
		}
	}
}
}
