/*
 * Holds nested helper types of the repository server. PeerData tracks, for one peer, the temp
 * directories that must outlive its subscription and any undo/redo user context. The two transfer
 * agents pull items from other repositories into a local temporary collection. Each agent makes
 * sure the target subcollections exist, groups the requested references by source repository, and
 * calls remoteCopy once per source into the manifest's temp location. It then recreates each
 * returned item and its versions through the enclosing repository's doCreateItem and
 * doCreateVersion, and returns a map from each new local item reference to its source reference.
 * LocalCopyResult only bundles three values handed to its constructor.
 */
namespace com.renvonix.repository.server
{
	using System;
	using com.renvonix.acis;
	using com.renvonix.admin;
	using com.renvonix.admin.server;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.net;
	using com.renvonix.repository;
	using com.renvonix.repository.store;
	using com.renvonix.server;
	using com.renvonix.utils;
	using com.ms.lang;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;

	/// <include file='repositmd.xml' path='comments/comment[@name="Repository"]/doc' />
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		/**
		 * A place were we can keep pending temp directorys that are outstanding
		 * until they are unsubscribed.
		 */
		/// <include file='repositmd.xml' path='comments/comment[@name="Class"]/doc' />
		[Inner]
		[JavaFlags(34)]
		private class PeerData
		{
			private Repository enclosing_instance = null;
		
			/// <include file='repositmd.xml' path='comments/comment[@name="addTempDirectory"]/doc' />
			public virtual void addTempDirectory(String tempDirectory)
			{
				// Duplicates are skipped, so a directory appears in the list at most once however
				// often it is added.
				if (!tempDirList.contains(tempDirectory))
					tempDirList.add(tempDirectory);
			}
		
			public virtual void addUndoRedoChangeHistory(UserContext userContext)
			{
				// Only one context is kept, and a later call replaces the earlier one; while it is
				// non-null, canUnsubscribe returns false.
				this.userContext = userContext;
			}
		
		    /// <include file='repositmd.xml' path='comments/comment[@name="canUnsubscribe"]/doc' />
			public virtual bool canUnsubscribe()
			{
				// Both conditions must hold: for example, one directory still listed, or a stored
				// user context, each make this return false.
				return tempDirList.size() == 0 && userContext == null;
			}
		    /// <include file='repositmd.xml' path='comments/comment[@name="getTempDirectories"]/doc' />
			public virtual Sequence getTempDirectories()
			{
				// Returns the live list rather than a copy, so a caller that changes the sequence
				// changes this peer's state.
				return tempDirList;
			}
		
			public virtual UserContext getUserContext()
			{
				return userContext;
			}
		
			public virtual bool hasUndoRedoChangeHistory()
			{
				// Uses the same null test that canUnsubscribe applies as its second condition.
				return userContext != null;
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="removeTempDirectory"]/doc' />
			public virtual void removeTempDirectory(String directoryToRemove)
			{
				// Once the list is empty and no user context is held, canUnsubscribe starts
				// returning true.
				tempDirList.remove(directoryToRemove);
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="Constructor"]/doc' />
			[JavaFlags(2)]
			public PeerData(Repository _enclosing_instance)
			{
				enclosing_instance = _enclosing_instance;
				// The list starts empty and userContext starts null, so a freshly built peer can
				// unsubscribe at once.
				tempDirList = new SList();
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				// MemberwiseClone copies fields shallowly, so a clone shares the same tempDirList
				// sequence with this object.
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// A list of directories that cannot be deleted yet, since
			/// they could be in use until a peer unsubscribes.
			/// </summary>
			private Sequence tempDirList;
		
			/// <summary>
			/// The client that did an undo or redo.
			/// </summary>
			private UserContext userContext;
		}

		/// <include file='repositmd.xml' path='comments/comment[@name="copyRemoteItems"]/doc' />
		[Inner]
		[JavaInterfaces("1;com/renvonix/net/IRemoteFileCallback;")]
		[JavaFlags(34)]
		private class RemoteCopyTransferAgent : IRemoteFileCallback
		{
			/// <summary>
			/// Stores everything transfer needs. remoteItems holds pairs of a source
			/// RepositoryReference and the name, relative to collectionRef, under which the item is
			/// created locally.
			/// </summary>
			internal RemoteCopyTransferAgent(Repository enclosing_instance, UserContext userContext, CopyManifest manifest, Sequence remoteItems, com.renvonix.repository.store.StoreCollectionReference collectionRef, com.renvonix.utils.Guid transactionID, RepositoryProgress progress)
			{
				this.enclosing_instance = enclosing_instance;
				this.itemList = remoteItems;
				this.collectionRef = collectionRef;
				this.manifest = manifest;
				this.transactionID = transactionID;
				this.progress = progress;
				this.serverContext = null;
				this.serverContext = ServerContext.getSingleton();
				this.userContext = userContext;
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onBeginTransfer"]/doc' />
			public virtual void onBeginTransfer(long fileSize)
			{
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onEndTransfer"]/doc' />
			public virtual void onEndTransfer()
			{
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onSegmentTransfered"]/doc' />
			public virtual bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize)
			{
				// Runs as workspace data streams in, because transfer registers this agent as each
				// workspace's callback. Returning false signals that the transfer should stop,
				// which happens when checkTransactionForCancel throws a RepositoryException.
				try
				{
					// The cancel check comes before the progress update, so a segment that arrives
					// after cancellation is not counted.
					enclosing_instance.checkTransactionForCancel(transactionID);
					// bytesJustTransfered is a delta, so each call adds only the new bytes, for
					// example 4096 for a 4 KB segment, against the total set by startInternal.
					progress.consumeInternal(bytesJustTransfered);
					return true;
				}
				catch (RepositoryException e)
				{
					return false;
				}
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="transfer"]/doc' />
			[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
			public virtual Map transfer()
			{
				Map requestIdMap;
				try
				{
					// Keys are new local item references and values are their source references;
					// each item is added once, at its first version.
					requestIdMap = new HashMap();
					// Sizes the progress to the manifest's total byte count, which the per-segment
					// consumeInternal calls then advance against.
					progress.startInternal(manifest.getTotalTransferSizeInBytes());
					// Collects the distinct temp subcollections: one per item destination path and
					// one per manifest subfolder.
					SList tempCollections = new SList();
					com.fenvovio.jgl.ForwardIterator iter = itemList.start();
					while (!iter.atEnd())
					{
						Pair itemPair = (Pair)iter.nextElement();
						String nameInOldest = (String)itemPair.second;
						// Paths are joined by plain concatenation with no separator added:
						// collection path "/t" and name "/a" give "/t/a", so the name has to carry
						// its own leading slash.
						String tempSubfolder = collectionRef.getCollectionPath() + nameInOldest;
						com.renvonix.repository.store.StoreCollectionReference tempSubfolderRef = new com.renvonix.repository.store.StoreCollectionReference(0, tempSubfolder);
						// A path already listed is skipped, so each temp collection is passed to
						// ensureTempFoldersExist once.
						if (!tempCollections.contains(tempSubfolderRef))
							tempCollections.add(tempSubfolderRef);
					}
					// In a copy manifest the subfolders are plain strings, joined to the
					// collection path the same way as item names.
					com.fenvovio.jgl.ForwardIterator folderIter = manifest.getSubfolders().start();
					while (!folderIter.atEnd())
					{
						String subfolderName = (String)folderIter.nextElement();
						String tempSubfolder = collectionRef.getCollectionPath() + subfolderName;
						com.renvonix.repository.store.StoreCollectionReference tempSubfolderRef = new com.renvonix.repository.store.StoreCollectionReference(0, tempSubfolder);
						if (!tempCollections.contains(tempSubfolderRef))
							tempCollections.add(tempSubfolderRef);
					}
					// Every folder is created before any item is written into it.
					enclosing_instance.ensureTempFoldersExist(tempCollections);
					// repoMap groups references by source repository so each repository receives
					// one remoteCopy call; refNameMap lets returned results be matched back to
					// their destination names.
					Map repoMap = new HashMap();
					Map refNameMap = new HashMap();
					com.fenvovio.jgl.ForwardIterator itemIter = itemList.start();
					while (!itemIter.atEnd())
					{
						Pair itemPair = (Pair)itemIter.nextElement();
						RepositoryReference ref_Renamed = (RepositoryReference) itemPair.first;
						String menuName = (String) itemPair.second;
						refNameMap.put(ref_Renamed, menuName);
						RepositoryIdentifier repoId = ref_Renamed.getRepositoryIdentifier();
						Sequence list = (Sequence) repoMap.get(repoId);
						if (list == null)
						{
							list = new SList();
							repoMap.put(repoId, list);
						}
						list.add(ref_Renamed);
					}
					com.fenvovio.jgl.ForwardIterator repoIter = repoMap.start();
					while (!repoIter.atEnd())
					{
						Pair itemPair = (Pair)repoIter.nextElement();
						RepositoryIdentifier repositoryId = (RepositoryIdentifier) itemPair.first;
						Sequence repoItemList = (Sequence) itemPair.second;
						IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryId);
						String tempLocation = manifest.getTempLocationForRepo(repositoryId);
						// A source repository without a temp location in the manifest aborts the
						// whole transfer; the catch below rewraps the exception and the finally
						// block still notifies the repositories.
						if (tempLocation == null)
							throw new RepositoryException("SERVER_NO_TEMPLOCATI_FOR", repositoryId.name);
						// Each element of the result is a RepositoryCopyItemData carrying the
						// source reference and that item's version list.
						Sequence resultList = repository.remoteCopy(userContext, repoItemList, tempLocation);
						com.fenvovio.jgl.ForwardIterator resultIter = resultList.start();
						while (!resultIter.atEnd())
						{
							RepositoryCopyItemData itemData = (RepositoryCopyItemData)resultIter.nextElement();
							RepositoryReference ref_Renamed = itemData.getRepositoryReference();
							// The lookup relies on the returned reference being equal to the key
							// stored in refNameMap when the request list was built.
							String nameInOldest = (String) refNameMap.get(ref_Renamed);
							String pathToParentCollection = collectionRef.getCollectionPath();
							pathToParentCollection += nameInOldest;
							com.renvonix.repository.store.StoreCollectionReference tempCollectionRef = new com.renvonix.repository.store.StoreCollectionReference(0, pathToParentCollection);
							// metaItem stays null until the first version. That version creates
							// the item with its note history, and later versions are appended to
							// it: an item with three versions gives one doCreateItem and two
							// doCreateVersion calls.
							com.renvonix.repository.store.StoreItem metaItem = null;
							Sequence versionList = itemData.getVersionData();
							com.fenvovio.jgl.ForwardIterator versionIter = versionList.start();
							while (!versionIter.atEnd())
							{
								// Cancellation is checked before every version as well as on each
								// reported segment.
								enclosing_instance.checkTransactionForCancel(transactionID);
								com.renvonix.repository.store.StoreVersionReference requestId = null;
								RepositoryCopyVersionData versionData = (RepositoryCopyVersionData)versionIter.nextElement();
								if (metaItem == null)
								{
									String itemName = ref_Renamed.getItemName();
									ISerializedWorkspace workspace = versionData.getWorkspace();
									// Routes the workspace's segment callbacks to
									// onSegmentTransfered so progress and cancellation follow the
									// byte stream.
									workspace.setCallback(this);
									long fileSize = versionData.getBlobUncompressedSize();
									String comment = versionData.getComment();
									String author = versionData.getAuthor();
									String timestamp = versionData.getTimestamp();
									Sequence noteHistoryList = enclosing_instance.getNoteHistoryProperties(itemData.getNoteHistory());
									Profile profile = versionData.getConstituents();
									int versionNumber = versionData.getVersionNumber();
									// Here the guid and lock arguments are null, whereas the move
									// agent fills them from the source item.
									metaItem = enclosing_instance.doCreateItem(itemName, tempCollectionRef, null, workspace, fileSize, null, comment, author, timestamp, null, noteHistoryList, profile, versionNumber, true);
									requestId = metaItem.getVersion(metaItem.getActiveVersionNumber()).getVersionReference();
									requestIdMap.put(metaItem.getItemReference(), ref_Renamed);
								}
								else
								{
									ISerializedWorkspace workspace2 = versionData.getWorkspace();
									workspace2.setCallback(this);
									long fileSize2 = versionData.getBlobUncompressedSize();
									String comment2 = versionData.getComment();
									String author2 = versionData.getAuthor();
									String timestamp2 = versionData.getTimestamp();
									Profile profile2 = versionData.getConstituents();
									int versionNumber2 = versionData.getVersionNumber();
									StoreVersion version = enclosing_instance.doCreateVersion(metaItem, workspace2, fileSize2, comment2, author2, timestamp2, profile2, versionNumber2);
									requestId = version.getVersionReference();
								}
							}
						}
					}
					// Reached only after every item and version of every source repository was
					// created.
					progress.stopInternal();
					return requestIdMap;
				}
				catch (System.Exception e)
				{
					// Any exception, including a cancellation or missing temp location, is wrapped
					// and rethrown through makeRepositoryException with no operation name.
					java.lang.Throwable t;
					t = ThrowableWrapper.wrapThrowable(e);
					throw enclosing_instance.makeRepositoryException(t, null, true);
				}
				finally
				{
					// Runs on both success and failure, so the source repositories are told the
					// copy is over either way.
					enclosing_instance.notifyReposThatCopyIsComplete(manifest, userContext);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			private Repository enclosing_instance = null;
			/// <summary>
			/// Identity used to resolve each source repository and to call remoteCopy on it.
			/// </summary>
			private UserContext userContext;
			private ServerContext serverContext;
			private Sequence itemList;
			/// <summary>
			/// Parent temp collection; every destination path is this collection's path plus a
			/// relative name.
			/// </summary>
			private com.renvonix.repository.store.StoreCollectionReference collectionRef;
			private CopyManifest manifest;
			private RepositoryProgress progress;
			private com.renvonix.utils.Guid transactionID;
		}

		/// <include file='repositmd.xml' path='comments/comment[@name="transferToRemote_MoveOrCopy"]/doc' />
		[Inner]
		[JavaInterfaces("1;com/renvonix/net/IRemoteFileCallback;")]
		[JavaFlags(34)]
		private class RemoteMoveTransferAgent : IRemoteFileCallback
		{
			/// <include file='repositmd.xml' path='comments/comment[@name="_ctor"]/doc' />
			internal RemoteMoveTransferAgent(Repository enclosing_instance, UserContext userContext, MoveManifest manifest, Sequence remoteItems, Sequence remoteFolders, com.renvonix.repository.store.StoreCollectionReference collectionRef, com.renvonix.utils.Guid transactionID, RepositoryProgress progress)
			{
				// remoteFolders holds pairs of a folder path and either a SecureObjectLock3 or a
				// pair of host name and lock, as transfer unpacks them.
				this.enclosing_instance = enclosing_instance;
				this.itemList = remoteItems;
				this.folderList = remoteFolders;
				this.collectionRef = collectionRef;
				this.manifest = manifest;
				this.transactionID = transactionID;
				this.progress = progress;
				this.serverContext = null;
				this.serverContext = ServerContext.getSingleton();
				this.userContext = userContext;
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onBeginTransfer"]/doc' />
			public virtual void onBeginTransfer(long fileSize)
			{
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onEndTransfer"]/doc' />
			public virtual void onEndTransfer()
			{
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="onSegmentTransfered"]/doc' />
			public virtual bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize)
			{
				try
				{
					// Same cancel-then-count order as the copy agent: a cancelled transaction
					// makes this return false without advancing progress.
					enclosing_instance.checkTransactionForCancel(transactionID);
					progress.consumeInternal(bytesJustTransfered);
					return true;
				}
				catch (RepositoryException e)
				{
					return false;
				}
			}
		
			/// <include file='repositmd.xml' path='comments/comment[@name="transfer"]/doc' />
			[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
			public virtual Map transfer()
			{
				Map returnValue;
				try
				{
					returnValue = new HashMap();
					// Sizes progress to the move manifest's total byte count.
					progress.startInternal(manifest.getTotalTransferSizeInBytes());
					SList tempCollections = new SList();
					com.fenvovio.jgl.ForwardIterator folderIter = folderList.start();
					while (!folderIter.atEnd())
					{
						Pair itemPair = (Pair)folderIter.nextElement();
						String folderPath = (String) itemPair.first;
						ReferenceParser parser = new ReferenceParser(folderPath);
						SecureObjectLock3 entry = null;
						String host = null;
						// The second element is either a lock alone or a host and lock pair; a
						// host adds one extra path level.
						if (itemPair.second is SecureObjectLock3)
						{
							entry = (SecureObjectLock3) itemPair.second;
						}
						else
						{
							Pair hostPair = (Pair) itemPair.second;
							host = (String) hostPair.first;
							entry = (SecureObjectLock3) hostPair.second;
						}
						// Unlike the copy agent, a "/" is inserted here: collection "/t", host "h"
						// and folder name "f" give "/t/h/f", and without a host "/t/f".
						String tempSubfolder = collectionRef.getCollectionPath() + "/";
						if (host != null)
							tempSubfolder += host + "/";
						tempSubfolder += parser.getFolderName();
						com.renvonix.repository.store.StoreCollectionReference tempSubfolderRef = new com.renvonix.repository.store.StoreCollectionReference(0, tempSubfolder);
						// Entries here are pairs of a collection reference and the lock to apply
						// to it.
						if (!tempCollections.contains(tempSubfolderRef))
							tempCollections.add(new Pair(tempSubfolderRef, entry));
					}
					com.fenvovio.jgl.ForwardIterator subIter = manifest.getSubfolders().start();
					while (!subIter.atEnd())
					{
						Pair itemPair = (Pair)subIter.nextElement();
						String subfolderName = (String) itemPair.first;
						// In a move manifest the subfolders are pairs of name and lock, not plain
						// strings as in the copy manifest.
						SecureObjectLock3 entry = (SecureObjectLock3) itemPair.second;
						String tempSubfolder = collectionRef.getCollectionPath() + subfolderName;
						com.renvonix.repository.store.StoreCollectionReference tempSubfolderRef = new com.renvonix.repository.store.StoreCollectionReference(0, tempSubfolder);
						if (!tempCollections.contains(tempSubfolderRef))
							tempCollections.add(new Pair(tempSubfolderRef, entry));
					}
					// Only the top collection is ensured here; the subcollections are created with
					// their locks by the two loops below.
					enclosing_instance.ensureTempFolderExists(collectionRef);
					SList orderedTempCollections = new SList();
					String collectionPath = collectionRef.getCollectionPath();
					// First pass: a folder lock the manifest records for the path relative to
					// collectionRef overrides the lock carried in the pair.
					com.fenvovio.jgl.ForwardIterator tempIter = tempCollections.start();
					while (!tempIter.atEnd())
					{
						Pair collPair = (Pair)tempIter.nextElement();
						com.renvonix.repository.store.StoreCollectionReference tempColRef = (com.renvonix.repository.store.StoreCollectionReference) collPair.first;
						SecureObjectLock3 sLock = (SecureObjectLock3) collPair.second;
						String currPath = tempColRef.getCollectionPath();
						if (StringImpl.startsWith(currPath, collectionPath))
						{
							// Strips the parent prefix: collectionPath "/t" and currPath "/t/a/b"
							// give itemPath "/a/b", the key for getFolderLock.
							String itemPath = StringImpl.substring(currPath, StringImpl.length(collectionPath));
							SecureObjectLock3 newLock = (SecureObjectLock3) manifest.getFolderLock(itemPath);
							if (newLock != null)
								sLock = newLock;
						}
						// A collection whose path does not start with collectionPath keeps the
						// lock from its pair.
						enclosing_instance.ensureCollectionExists(tempColRef, sLock);
						// pushFront prepends, so orderedTempCollections ends up in the reverse
						// order of tempCollections.
						orderedTempCollections.pushFront(collPair);
					}
					// Second pass: repeats ensureCollectionExists over the reversed list with the
					// same lock override rule.
					com.fenvovio.jgl.ForwardIterator tempIter2 = orderedTempCollections.start();
					while (!tempIter2.atEnd())
					{
						Pair collPair = (Pair)tempIter2.nextElement();
						com.renvonix.repository.store.StoreCollectionReference tempColRef = (com.renvonix.repository.store.StoreCollectionReference) collPair.first;
						SecureObjectLock3 sLock = (SecureObjectLock3) collPair.second;
						String currPath = tempColRef.getCollectionPath();
						if (StringImpl.startsWith(currPath, collectionPath))
						{
							String itemPath = StringImpl.substring(currPath, StringImpl.length(collectionPath));
							SecureObjectLock3 newLock = (SecureObjectLock3) manifest.getFolderLock(itemPath);
							if (newLock != null)
								sLock = newLock;
						}
						enclosing_instance.ensureCollectionExists(tempColRef, sLock);
					}
					// As in the copy agent, references are grouped by source repository and their
					// destination names kept for matching results.
					Map repoMap = new HashMap();
					Map refNameMap = new HashMap();
					com.fenvovio.jgl.ForwardIterator iter = itemList.start();
					while (!iter.atEnd())
					{
						Pair itemPair = (Pair)iter.nextElement();
						RepositoryReference ref_Renamed = (RepositoryReference) itemPair.first;
						String menuName = (String) itemPair.second;
						refNameMap.put(ref_Renamed, menuName);
						RepositoryIdentifier repoId = ref_Renamed.getRepositoryIdentifier();
						Sequence list = (Sequence) repoMap.get(repoId);
						if (list == null)
						{
							list = new SList();
							repoMap.put(repoId, list);
						}
						list.add(ref_Renamed);
					}
					com.fenvovio.jgl.ForwardIterator repoIter = repoMap.start();
					while (!repoIter.atEnd())
					{
						Pair itemPair = (Pair)repoIter.nextElement();
						RepositoryIdentifier repositoryId = (RepositoryIdentifier) itemPair.first;
						Sequence repoItemList = (Sequence) itemPair.second;
						IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, repositoryId);
						String tempLocation = manifest.getTempLocationForRepo(repositoryId);
						// A missing temp location aborts the move; the catch then rewraps this
						// exception with the localized move operation name.
						if (tempLocation == null)
						{
							throw new RepositoryException("No tempLocation for repository: " + repositoryId.name, false);
						}
						Sequence resultList = repository.remoteCopy(userContext, repoItemList, tempLocation);
						com.fenvovio.jgl.ForwardIterator resultIter = resultList.start();
						while (!resultIter.atEnd())
						{
							RepositoryCopyItemData itemData = (RepositoryCopyItemData)resultIter.nextElement();
							RepositoryReference ref_Renamed = itemData.getRepositoryReference();
							String nameInOldest = (String) refNameMap.get(ref_Renamed);
							String pathToParentCollection = collectionRef.getCollectionPath();
							pathToParentCollection += nameInOldest;
							com.renvonix.repository.store.StoreCollectionReference tempCollectionRef = new com.renvonix.repository.store.StoreCollectionReference(0, pathToParentCollection);
							com.renvonix.repository.store.StoreItem metaItem = null;
							Sequence versionList = itemData.getVersionData();
							com.fenvovio.jgl.ForwardIterator versionIter = versionList.start();
							while (!versionIter.atEnd())
							{
								// Cancellation is checked before each version in addition to the
								// per-segment checks.
								enclosing_instance.checkTransactionForCancel(transactionID);
								com.renvonix.repository.store.StoreVersionReference requestId = null;
								RepositoryCopyVersionData versionData = (RepositoryCopyVersionData)versionIter.nextElement();
								// First version creates the item, later ones are appended with
								// doCreateVersion, exactly as in the copy agent.
								if (metaItem == null)
								{
									String itemName = ref_Renamed.getItemName();
									ISerializedWorkspace workspace = versionData.getWorkspace();
									workspace.setCallback(this);
									long fileSize = versionData.getBlobUncompressedSize();
									String comment = versionData.getComment();
									String author = versionData.getAuthor();
									String timestamp = versionData.getTimestamp();
									Sequence noteHistoryList = enclosing_instance.getNoteHistoryProperties(itemData.getNoteHistory());
									Profile profile = versionData.getConstituents();
									int versionNumber = versionData.getVersionNumber();
									// The local item is created with the source reference's Guid,
									// so it keeps the same identity after the move.
									com.renvonix.utils.Guid itemGuid = itemData.getRepositoryReference().getGuid();
									SecureObjectLock3 @lock = null;
									// A lock supplied through setItemLockMap for this reference
									// wins; if the map is null or holds nothing for it, the source
									// item's lock is imported under the enclosing repository's
									// owner.
									if (itemLockMap != null)
									{
										@lock = (SecureObjectLock3) itemLockMap.get(ref_Renamed);
									}
									if (@lock == null)
									{
										@lock = serverContext.importLock((SecureObjectLock3) itemData.getLock(), enclosing_instance.owner);
									}
									metaItem = enclosing_instance.doCreateItem(itemName, tempCollectionRef, null, workspace, fileSize, itemGuid, comment, author, timestamp, @lock, noteHistoryList, profile, versionNumber, true);
									requestId = metaItem.getVersion(metaItem.getActiveVersionNumber()).getVersionReference();
									// Same map shape as the copy agent: new local item reference
									// to source reference.
									returnValue.put(metaItem.getItemReference(), ref_Renamed);
								}
								else
								{
									ISerializedWorkspace workspace2 = versionData.getWorkspace();
									workspace2.setCallback(this);
									long fileSize2 = versionData.getBlobUncompressedSize();
									String comment2 = versionData.getComment();
									String author2 = versionData.getAuthor();
									String timestamp2 = versionData.getTimestamp();
									Profile profile2 = versionData.getConstituents();
									int versionNumber2 = versionData.getVersionNumber();
									StoreVersion version = enclosing_instance.doCreateVersion(metaItem, workspace2, fileSize2, comment2, author2, timestamp2, profile2, versionNumber2);
									requestId = version.getVersionReference();
								}
							}
						}
					}
					progress.stopInternal();
					return returnValue;
				}
				catch (System.Exception e)
				{
					// Any failure becomes a RepositoryException tagged with the localized move
					// operation name; there is no finally here, so no completion notification is
					// sent from this method.
					java.lang.Throwable t;
					t = ThrowableWrapper.wrapThrowable(e);
					throw enclosing_instance.makeRepositoryException(t, LString.getLocalizedString("SERVER_REPO_OP_MOVE"), true);
				}
			}

			/// <summary>
			/// Has to be called before transfer to have any effect; left unset, every item lock is
			/// imported from the source.
			/// </summary>
			public virtual void setItemLockMap(HashMap map)
			{
				itemLockMap = map;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			private Repository enclosing_instance = null;
			private UserContext userContext;
			private ServerContext serverContext;
			private Sequence itemList;
			/// <summary>
			/// Folder pairs of path and either a lock or a host and lock pair, as read in transfer.
			/// </summary>
			private Sequence folderList;
			private com.renvonix.repository.store.StoreCollectionReference collectionRef;
			private MoveManifest manifest;
			private RepositoryProgress progress;
			private com.renvonix.utils.Guid transactionID;
			/// <summary>
			/// Keyed by source RepositoryReference, valued by the SecureObjectLock3 to give the
			/// recreated item.
			/// </summary>
			private HashMap itemLockMap;
		}

		/// <include file='repositmd.xml' path='comments/comment[@name="Class"]/doc' />
		private partial class CopyUserMonitor
		{
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <include file='repositmd.xml' path='comments/comment[@name="createStoragePaths"]/doc' />
		[Inner]
		[JavaFlags(34)]
		private class LocalCopyResult
		{
			
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private Repository enclosing_instance = null;
			
			/// <include file='repositmd.xml' path='comments/comment[@name="_ctor"]/doc' />
			public LocalCopyResult(Repository enclosing_instance, Map constituentMap, Sequence createList, Sequence undoList)
			{
				this.enclosing_instance = enclosing_instance;
				if (enclosing_instance == null)
				{
					ObjectImpl.getClass(enclosing_instance);
				}
				
				// Keeps the given map and sequences themselves, so later changes made through the
				// caller's references are visible here.
				this.constituentMap = constituentMap;
				this.createList = createList;
				this.undoList = undoList;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Public fields read directly by users of the result; there are no accessors.
			/// </summary>
			public Map constituentMap;
			public Sequence createList;
			public Sequence undoList;
		}
	}
}
