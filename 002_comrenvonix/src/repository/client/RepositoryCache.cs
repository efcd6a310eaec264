/*
 * Wraps another IRepository and exposes the same interface. Nearly every call goes straight to the
 * wrapped repository with its arguments unchanged, and that repository's result comes back as is.
 * Three workspace fetches take a different path: one item's current workspace, one version's
 * workspace and a batch of version workspaces. These go to the object returned by
 * RepositoryCacheManager.getSingleton(), which is handed the wrapped repository along with the
 * request. The only state is that wrapped reference, set once at construction. No call is caught
 * or translated, so exceptions from the target or the manager reach the caller unchanged.
 */
using com.ms.vjsharp.lang;
using com.renvonix.repository;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.repository.client
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IRepository;")]
	public sealed class RepositoryCache : IRepository
	{
		/// <summary>
		/// Every forwarded call goes to this repository, and it is also the repository passed to
		/// the cache manager for the three workspace fetches. It is readonly and assigned only in
		/// the constructor, so one wrapper always addresses the same target, and a shallow clone
		/// shares the same reference.
		/// </summary>
		private readonly IRepository targetRepository;

		// ********************************************************************
		// Public Constructors
		// ********************************************************************

		public RepositoryCache(IRepository targetRepository)
		{
			// Stored as given, with no null check. With a null target, directly forwarded calls
			// fail with a NullReferenceException at first use, while the three workspace fetches
			// pass null on to the cache manager.
			this.targetRepository = targetRepository;
		}


		// ********************************************************************
		// Public Methods
		// ********************************************************************
		public bool addWeakObserver(IRemoteObserver observer)
		{
			// Observers are registered on the target itself, and this wrapper keeps no observer
			// list of its own. Notifications therefore come from the target, and the returned bool
			// is whatever the target reports.
			return targetRepository.addWeakObserver(observer);
		}

		/// <summary>
		/// Removal also goes to the target. An observer added through another wrapper around the
		/// same target instance is removed from that same target here.
		/// </summary>
		public void deleteObserver(IRemoteObserver observer)
		{
            targetRepository.deleteObserver(observer);
		}

		/// <summary>
		/// Forwarded exactly like addWeakObserver. Whether the registration is weak or strong is
		/// handled entirely by the target.
		/// </summary>
		public bool addObserver(IRemoteObserver observer)
		{
			return targetRepository.addObserver(observer);
		}

		/// <summary>
		/// RepositoryException is the listed checked exception. Here and in every method below with
		/// the same attribute, it propagates from the target uncaught.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Note addNote(UserContext userContext, RepositoryReference repoReference, string subject, string note)
		{
			return targetRepository.addNote(userContext, repoReference, subject, note);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void cancel(UserContext userContext, Guid transactionID)
		{
			targetRepository.cancel(userContext, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] copy(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, string targetFolderReference, Guid transactionID, IBusyBodyItem busyBody, IPromptClient promptClient)
		{
			// All eight arguments pass through unchanged, including the busy-body and prompt
			// callbacks. The target, not the wrapper, reports progress and raises prompts during
			// the copy.
			return targetRepository.copy(userContext, browserID, folderReferences, itemReferences, targetFolderReference, transactionID, busyBody, promptClient);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail createFolder(UserContext userContext, Guid browserID, string folderReference)
		{
			return targetRepository.createFolder(userContext, browserID, folderReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail createItem(UserContext userContext, string itemReference, ISerializedWorkspace initialWorkspace, string comment)
		{
			return targetRepository.createItem(userContext, itemReference, initialWorkspace, comment);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail createItem(UserContext userContext, string itemReference, Guid guid, ISerializedWorkspace initialWorkspace, string comment)
		{
			// Unlike the overload above, this one passes the caller's guid through to the target.
			// Without a guid, choosing the new item's identifier is left to the target.
			return targetRepository.createItem(userContext, itemReference, guid, initialWorkspace, comment);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence createItems(UserContext userContext, Sequence pairsOfRVRWorkspaceAndComment)
		{
			// The Sequence of pairs is passed as is. The target interprets how its entries are
			// paired, and the result Sequence is returned without inspection.
			return targetRepository.createItems(userContext, pairsOfRVRWorkspaceAndComment);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void deletePermanently(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences)
		{
			// Neither array is checked for null or emptiness here. Whatever the target does with
			// empty or missing arguments is what the caller gets.
			targetRepository.deletePermanently(userContext, browserID, folderReferences, itemReferences);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] deleteToRecycleBin(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, Guid transactionID)
		{
			return targetRepository.deleteToRecycleBin(userContext, browserID, folderReferences, itemReferences, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void destroyNote(UserContext userContext, RepositoryReference repoReference, long id)
		{
			targetRepository.destroyNote(userContext, repoReference, id);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryReference doesItemExist(UserContext userContext, string folderReference, string itemName, int itemType)
		{
			return targetRepository.doesItemExist(userContext, folderReference, itemName, itemType);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap doItemsExist(UserContext userContext, Sequence itemReferences)
		{
			// The batch is answered by the target in one call, and its HashMap is returned
			// unmodified. Existence checks never go through the cache manager.
			return targetRepository.doItemsExist(userContext, itemReferences);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap doVersionsExist(UserContext userContext, Sequence versionReferences)
		{
			return targetRepository.doVersionsExist(userContext, versionReferences);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void emptyRecycleBin(UserContext userContext, Guid browserID)
		{
			targetRepository.emptyRecycleBin(userContext, browserID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public CopyManifest fillCopyManifest(UserContext userContext, CopyManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody)
		{
			// The manifest is handed over and the target's returned manifest is passed back.
			// Whether it is the same instance filled in place is decided by the target.
			return targetRepository.fillCopyManifest(userContext, manifestToFill, targetRepoPeerEndPoint, busyBody);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public MoveManifest fillMoveManifest(UserContext userContext, MoveManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody)
		{
			return targetRepository.fillMoveManifest(userContext, manifestToFill, targetRepoPeerEndPoint, busyBody);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getConstituents(UserContext userContext, RepositoryReference reference)
		{
			return targetRepository.getConstituents(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getConstituents(UserContext userContext, RepositoryVersionReference reference)
		{
			return targetRepository.getConstituents(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentMap getConstituentMap(UserContext userContext, RepositoryVersionReference reference)
		{
			return targetRepository.getConstituentMap(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentMap getConstituentMapLocalOnly(UserContext userContext, Sequence repoVersionRefs)
		{
			// The local-only variants forward exactly like the non-local ones. Any difference in
			// scope comes from the target.
			return targetRepository.getConstituentMapLocalOnly(userContext, repoVersionRefs);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentsTree getConstituentsTree(UserContext userContext, RepositoryVersionReference reference)
		{
			return targetRepository.getConstituentsTree(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentsTree getConstituentsTreeLocalOnly(UserContext userContext, Sequence repoVersionRefs)
		{
			return targetRepository.getConstituentsTreeLocalOnly(userContext, repoVersionRefs);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryVersionReference getCurrentRepositoryReference(UserContext userContext, RepositoryReference reference)
		{
			return targetRepository.getCurrentRepositoryReference(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail getFolder(UserContext userContext, string folderReference)
		{
			return targetRepository.getFolder(userContext, folderReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail getFoldersOnly(UserContext userContext, string folderReference)
		{
			return targetRepository.getFoldersOnly(userContext, folderReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public SecureObjectPolicy getFolderPolicy(UserContext userContext, string folderReference, Out adminOut)
		{
			// The wrapper neither reads nor resets adminOut. After the call it holds whatever the
			// target left in it.
			return targetRepository.getFolderPolicy(userContext, folderReference, adminOut);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderProperties getFolderProperties(UserContext userContext, string folderReference)
		{
			return targetRepository.getFolderProperties(userContext, folderReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail getHistory(UserContext userContext, RepositoryReference repoReference)
		{
			return targetRepository.getHistory(userContext, repoReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail getItem(UserContext userContext, RepositoryReference repoReference)
		{
			// Item thumbnails are fetched from the target on every call. Only the three workspace
			// methods go through the cache manager.
			return targetRepository.getItem(userContext, repoReference);
		}

		/// <summary>
		/// The manager's Pair is returned as is, with forUpdate and includeHistory passed through
		/// unchanged. No locking or copying is added around the call.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Pair getItemCurrentWorkspace(UserContext userContext, RepositoryReference repoReference, bool forUpdate, bool includeHistory)
		{
			// Routed through the shared cache manager, with the userContext passed along as for
			// the version fetches below.
			return RepositoryCacheManager.getSingleton().getItemCurrentWorkspace(userContext, targetRepository, repoReference, forUpdate, includeHistory);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public SecureObjectPolicy getItemPolicy(UserContext userContext, RepositoryReference repoReference, Out adminOut)
		{
			return targetRepository.getItemPolicy(userContext, repoReference, adminOut);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ISerializedWorkspace getItemVersionWorkspace(UserContext userContext, RepositoryReference repoReference, int versionNumber, bool forUpdate)
		{
			// The wrapped repository is handed to the manager together with the version number and
			// forUpdate. When and how the target is called for this fetch is decided outside this
			// class.
			return RepositoryCacheManager.getSingleton().getItemVersionWorkspace(userContext, targetRepository, repoReference, versionNumber, forUpdate);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap getItemsVersionWorkspace(UserContext userContext, Sequence repoVersionReferences, bool forUpdate)
		{
			// Batch form of the single-version fetch. The whole Sequence goes to the manager in
			// one call with a single forUpdate flag for every reference, and the HashMap result is
			// returned without inspection.
			return RepositoryCacheManager.getSingleton().getItemsVersionWorkspace(userContext, targetRepository, repoVersionReferences, forUpdate);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getNoteHistory(UserContext userContext, RepositoryReference repoReference)
		{
			return targetRepository.getNoteHistory(userContext, repoReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public string getReferenceTemplate()
		{
			// Takes no UserContext, so no per-user information reaches the target for this call.
			return targetRepository.getReferenceTemplate();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryIdentifier getRepositoryIdentifier()
		{
			return targetRepository.getRepositoryIdentifier();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryVersionReference getSpecifiedVersion(UserContext userContext, RepositoryReference reference)
		{
			return targetRepository.getSpecifiedVersion(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryReference getUpdatedReference(UserContext userContext, RepositoryReference reference)
		{
			return targetRepository.getUpdatedReference(userContext, reference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getUsersPerformingCopy()
		{
			return targetRepository.getUsersPerformingCopy();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public bool isReadOnly()
		{
			// Read-only status comes from the target. The wrapper does not block any write method
			// itself, so refusing a write on a read-only repository is left to the target.
			return targetRepository.isReadOnly();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void labelByFolder(UserContext userContext, string folderReference, string label)
		{
			targetRepository.labelByFolder(userContext, folderReference, label);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void labelItem(UserContext userContext, RepositoryReference[] repoReferences, string label)
		{
			targetRepository.labelItem(userContext, repoReferences, label);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail[] lockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			// Lock state lives in the target. The reportConflict flag and the returned thumbnails
			// are passed through untouched.
			return targetRepository.lockItem(userContext, repoReferences, reportConflict);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] move(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, string targetFolderReference, Guid transactionID, IBusyBodyItem busyBody)
		{
			return targetRepository.move(userContext, browserID, folderReferences, itemReferences, targetFolderReference, transactionID, busyBody);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail openRepository(UserContext userContext)
		{
			return targetRepository.openRepository(userContext);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public int purge(UserContext userContext, RepositoryReference repoReference)
		{
			// The int result is the target's value, returned unchanged.
			return targetRepository.purge(userContext, repoReference);
		}

		/// <summary>
		/// Declares java.lang.Exception rather than RepositoryException, as undo does. Callers must
		/// therefore be prepared for any exception type, and the returned object's type is whatever
		/// the target produces.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public object redo(UserContext userContext, Guid browserID, Guid transactionID)
		{
			return targetRepository.redo(userContext, browserID, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence remoteCopy(UserContext userContext, Sequence references, string tempLocation)
		{
			return targetRepository.remoteCopy(userContext, references, tempLocation);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void remoteCopyComplete(UserContext userContext, string tempLocation)
		{
			targetRepository.remoteCopyComplete(userContext, tempLocation);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void remoteMoveComplete(UserContext userContext, string tempLocation, Sequence folderReferences, Sequence itemReferences, bool removeTempFilesOnly)
		{
			targetRepository.remoteMoveComplete(userContext, tempLocation, folderReferences, itemReferences, removeTempFilesOnly);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void renameFolder(UserContext userContext, Guid browserID, string folderReference, string newFolderName, Guid transactionID)
		{
			targetRepository.renameFolder(userContext, browserID, folderReference, newFolderName, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void renameItem(UserContext userContext, Guid browserID, RepositoryReference repoReference, string newName, Guid transactionID)
		{
			targetRepository.renameItem(userContext, browserID, repoReference, newName, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void renameRepository(UserContext userContext, RepositoryIdentifier identifier)
		{
			targetRepository.renameRepository(userContext, identifier);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] restore(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, Guid transactionID)
		{
			return targetRepository.restore(userContext, browserID, folderReferences, itemReferences, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void rollbackItem(UserContext userContext, RepositoryReference repoReference, int versionNumber)
		{
			// Like updateItem and purge, this changes item content but makes no
			// RepositoryCacheManager call here. Any state the manager holds for repoReference is
			// not touched by this wrapper.
			targetRepository.rollbackItem(userContext, repoReference, versionNumber);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence search(UserContext userContext, string folderReference, Sequence searchCriteriaHandledNatively, Sequence searchCriteriaHandledByExternalApp, int externalAppID, bool isLocalRepository, bool recursive, bool currentVersionOnly, bool handleNatively)
		{
			return targetRepository.search(userContext, folderReference, searchCriteriaHandledNatively, searchCriteriaHandledByExternalApp, externalAppID, isLocalRepository, recursive, currentVersionOnly, handleNatively);
		}

		/// <summary>
		/// Also lists PrincipalsNotFoundException, as setItemPolicy does, so both checked exception
		/// types can reach the caller from the target.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public void setFolderPolicy(UserContext userContext, string folderReference, SecureObjectPolicy policy, int policyFlags)
		{
			// policyFlags is forwarded as a raw int without interpretation.
			targetRepository.setFolderPolicy(userContext, folderReference, policy, policyFlags);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public void setItemPolicy(UserContext userContext, RepositoryReference repoReference, SecureObjectPolicy policy)
		{
			targetRepository.setItemPolicy(userContext, repoReference, policy);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail setItemProperties(UserContext userContext, RepositoryReference reference, Sequence properties)
		{
			return targetRepository.setItemProperties(userContext, reference, properties);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail setVersionProperties(UserContext userContext, RepositoryVersionReference repoVersionReference, Sequence properties)
		{
			return targetRepository.setVersionProperties(userContext, repoVersionReference, properties);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public object undo(UserContext userContext, Guid browserID, Guid transactionID)
		{
			return targetRepository.undo(userContext, browserID, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Pair undoMove(UserContext userContext, MoveManifest undoMoveManifest, string targetFolderReference, Guid transactionGUID, IBusyBodyItem busyBody, string[] folderReferencesToReturn, RepositoryReference[] itemReferencesToReturn, string undoTargetFolderReference)
		{
			// All eight arguments, including the return-reference arrays and both folder
			// references, pass through unchanged. The Pair built by the target is returned as is.
			return targetRepository.undoMove(userContext, undoMoveManifest, targetFolderReference, transactionGUID, busyBody, folderReferencesToReturn, itemReferencesToReturn, undoTargetFolderReference);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail[] unlockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			return targetRepository.unlockItem(userContext, repoReferences, reportConflict);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace serializedWorkspace, string comment, bool overwriteVersion, bool includeHistory)
		{
			// The update goes straight to the target, and this wrapper makes no cache manager call
			// for it. After this returns, the wrapper itself has not cleared any previously
			// fetched workspace for repoReference.
			return targetRepository.updateItem(userContext, repoReference, serializedWorkspace, comment, overwriteVersion, includeHistory);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence whereUsed(UserContext userContext, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively)
		{
			// Search and where-used queries are answered directly by the target every time. The
			// external application id and the mode flags are not interpreted here.
			return targetRepository.whereUsed(userContext, inputRvr, externalAppID, currentVersionOnly, handleNatively);
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isSameRepository(IRepository repository)
		{
			// Compares against the wrapped target, not against this wrapper. The argument's own
			// Equals decides the result, and a null argument throws. Passing this wrapper itself
			// gives false, because RepositoryCache does not override Equals and so inherits
			// reference equality.
			return repository.Equals(targetRepository);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			// ObjectImpl.clone runs first and its return value is discarded. Only a
			// CloneNotSupportedException it may raise affects the outcome.
			ObjectImpl.clone(this);
			// The shallow copy shares targetRepository with the original, so both wrappers forward
			// to the same repository.
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			// The text comes from ObjectImpl.jloToString for this wrapper object and is not taken
			// from targetRepository.
			return ObjectImpl.jloToString(this);
		}

	}
}
