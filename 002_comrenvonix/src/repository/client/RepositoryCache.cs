using com.ms.vjsharp.lang;
using com.renvonix.repository;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// Wraps another IRepository and forwards every call to it unchanged, except the three
	/// workspace fetches, which go through the shared RepositoryCacheManager singleton. Callers can
	/// swap this in for the wrapped repository without changing any other behaviour.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IRepository;")]
	public sealed class RepositoryCache : IRepository
	{
		/// <summary>
		/// This is the only state the class holds. It is set once in the constructor and never
		/// reassigned, so one wrapper always forwards to the same target.
		/// </summary>
		private readonly IRepository targetRepository;

		// ********************************************************************
		// Public Constructors
		// ********************************************************************

		public RepositoryCache(IRepository targetRepository)
		{
			// No null check is made here. A null target fails later, on the first forwarded call.
			this.targetRepository = targetRepository;
		}


		// ********************************************************************
		// Public Methods
		// ********************************************************************
		public bool addWeakObserver(IRemoteObserver observer)
		{
			// The target is cast to IRemoteObservable at each call. If the wrapped repository does
			// not implement it, every observer method throws an invalid cast instead of doing
			// nothing.
			bool u = ((com.renvonix.net.IRemoteObservable)targetRepository).addWeakObserver(observer);
			return u;
		}

		/// <summary>
		/// Observers are registered on the target, so events come from the wrapped repository
		/// directly and never pass through this wrapper.
		/// </summary>
		public void deleteObserver(IRemoteObserver observer)
		{
			((com.renvonix.net.IRemoteObservable)targetRepository).deleteObserver(observer);
		}

		public bool addObserver(IRemoteObserver observer)
		{
			bool u = ((com.renvonix.net.IRemoteObservable)targetRepository).addObserver(observer);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Note addNote(UserContext userContext, RepositoryReference repoReference, string subject, string note)
		{
			Note u = targetRepository.addNote(userContext, repoReference, subject, note);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void cancel(UserContext userContext, Guid transactionID)
		{
			targetRepository.cancel(userContext, transactionID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] copy(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, string targetFolderReference, Guid transactionID, IBusyBodyItem busyBody, IPromptClient promptClient)
		{
			Thumbnail[] u = targetRepository.copy(userContext, browserID, folderReferences, itemReferences, targetFolderReference, transactionID, busyBody, promptClient);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail createFolder(UserContext userContext, Guid browserID, string folderReference)
		{
			FolderThumbnail u = targetRepository.createFolder(userContext, browserID, folderReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail createItem(UserContext userContext, string itemReference, ISerializedWorkspace initialWorkspace, string comment)
		{
			ItemThumbnail u = targetRepository.createItem(userContext, itemReference, initialWorkspace, comment);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail createItem(UserContext userContext, string itemReference, Guid guid, ISerializedWorkspace initialWorkspace, string comment)
		{
			ItemThumbnail u = targetRepository.createItem(userContext, itemReference, guid, initialWorkspace, comment);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence createItems(UserContext userContext, Sequence pairsOfRVRWorkspaceAndComment)
		{
			Sequence u = targetRepository.createItems(userContext, pairsOfRVRWorkspaceAndComment);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void deletePermanently(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences)
		{
			targetRepository.deletePermanently(userContext, browserID, folderReferences, itemReferences);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] deleteToRecycleBin(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, Guid transactionID)
		{
			Thumbnail[] u = targetRepository.deleteToRecycleBin(userContext, browserID, folderReferences, itemReferences, transactionID);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void destroyNote(UserContext userContext, RepositoryReference repoReference, long id)
		{
			targetRepository.destroyNote(userContext, repoReference, id);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryReference doesItemExist(UserContext userContext, string folderReference, string itemName, int itemType)
		{
			RepositoryReference u = targetRepository.doesItemExist(userContext, folderReference, itemName, itemType);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap doItemsExist(UserContext userContext, Sequence itemReferences)
		{
			HashMap u = targetRepository.doItemsExist(userContext, itemReferences);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap doVersionsExist(UserContext userContext, Sequence versionReferences)
		{
			HashMap u = targetRepository.doVersionsExist(userContext, versionReferences);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void emptyRecycleBin(UserContext userContext, Guid browserID)
		{
			targetRepository.emptyRecycleBin(userContext, browserID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public CopyManifest fillCopyManifest(UserContext userContext, CopyManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody)
		{
			CopyManifest u = targetRepository.fillCopyManifest(userContext, manifestToFill, targetRepoPeerEndPoint, busyBody);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public MoveManifest fillMoveManifest(UserContext userContext, MoveManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody)
		{
			MoveManifest u = targetRepository.fillMoveManifest(userContext, manifestToFill, targetRepoPeerEndPoint, busyBody);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getConstituents(UserContext userContext, RepositoryReference reference)
		{
			Sequence u = targetRepository.getConstituents(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getConstituents(UserContext userContext, RepositoryVersionReference reference)
		{
			Sequence u = targetRepository.getConstituents(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentMap getConstituentMap(UserContext userContext, RepositoryVersionReference reference)
		{
			ConstituentMap u = targetRepository.getConstituentMap(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentMap getConstituentMapLocalOnly(UserContext userContext, Sequence repoVersionRefs)
		{
			ConstituentMap u = targetRepository.getConstituentMapLocalOnly(userContext, repoVersionRefs);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentsTree getConstituentsTree(UserContext userContext, RepositoryVersionReference reference)
		{
			ConstituentsTree u = targetRepository.getConstituentsTree(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ConstituentsTree getConstituentsTreeLocalOnly(UserContext userContext, Sequence repoVersionRefs)
		{
			ConstituentsTree u = targetRepository.getConstituentsTreeLocalOnly(userContext, repoVersionRefs);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryVersionReference getCurrentRepositoryReference(UserContext userContext, RepositoryReference reference)
		{
			RepositoryVersionReference u = targetRepository.getCurrentRepositoryReference(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail getFolder(UserContext userContext, string folderReference)
		{
			FolderThumbnail u = targetRepository.getFolder(userContext, folderReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail getFoldersOnly(UserContext userContext, string folderReference)
		{
			FolderThumbnail u = targetRepository.getFoldersOnly(userContext, folderReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public SecureObjectPolicy getFolderPolicy(UserContext userContext, string folderReference, Out adminOut)
		{
			SecureObjectPolicy u = targetRepository.getFolderPolicy(userContext, folderReference, adminOut);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderProperties getFolderProperties(UserContext userContext, string folderReference)
		{
			FolderProperties u = targetRepository.getFolderProperties(userContext, folderReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail getHistory(UserContext userContext, RepositoryReference repoReference)
		{
			ItemThumbnail u = targetRepository.getHistory(userContext, repoReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail getItem(UserContext userContext, RepositoryReference repoReference)
		{
			ItemThumbnail u = targetRepository.getItem(userContext, repoReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Pair getItemCurrentWorkspace(UserContext userContext, RepositoryReference repoReference, bool forUpdate, bool includeHistory)
		{
			// Unlike the pass-through methods, userContext is not passed on here. The cache
			// manager gets only the target repository and the reference, so the result cannot
			// depend on which user asked.
			Pair u = RepositoryCacheManager.getSingleton().getItemCurrentWorkspace(targetRepository, repoReference, forUpdate, includeHistory);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public SecureObjectPolicy getItemPolicy(UserContext userContext, RepositoryReference repoReference, Out adminOut)
		{
			SecureObjectPolicy u = targetRepository.getItemPolicy(userContext, repoReference, adminOut);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ISerializedWorkspace getItemVersionWorkspace(UserContext userContext, RepositoryReference repoReference, int versionNumber, bool forUpdate)
		{
			// Routed through the process-wide cache manager rather than the target, so every
			// RepositoryCache instance shares one cache. The userContext, the target repository
			// and forUpdate are all passed along so the manager can tell cached reads apart from
			// fetches for update.
			ISerializedWorkspace u = RepositoryCacheManager.getSingleton().getItemVersionWorkspace(userContext, targetRepository, repoReference, versionNumber, forUpdate);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public HashMap getItemsVersionWorkspace(UserContext userContext, Sequence repoVersionReferences, bool forUpdate)
		{
			// This is the batch form of getItemVersionWorkspace and goes through the same shared
			// cache manager. The returned HashMap comes from the manager, not straight from the
			// target repository.
			HashMap u = RepositoryCacheManager.getSingleton().getItemsVersionWorkspace(userContext, targetRepository, repoVersionReferences, forUpdate);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getNoteHistory(UserContext userContext, RepositoryReference repoReference)
		{
			Sequence u = targetRepository.getNoteHistory(userContext, repoReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public string getReferenceTemplate()
		{
			string u = targetRepository.getReferenceTemplate();
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryIdentifier getRepositoryIdentifier()
		{
			RepositoryIdentifier u = targetRepository.getRepositoryIdentifier();
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryVersionReference getSpecifiedVersion(UserContext userContext, RepositoryReference reference)
		{
			RepositoryVersionReference u = targetRepository.getSpecifiedVersion(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public RepositoryReference getUpdatedReference(UserContext userContext, RepositoryReference reference)
		{
			RepositoryReference u = targetRepository.getUpdatedReference(userContext, reference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence getUsersPerformingCopy()
		{
			Sequence u = targetRepository.getUsersPerformingCopy();
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public bool isReadOnly()
		{
			bool u = targetRepository.isReadOnly();
			return u;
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
			ItemThumbnail[] u = targetRepository.lockItem(userContext, repoReferences, reportConflict);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Thumbnail[] move(UserContext userContext, Guid browserID, string[] folderReferences, RepositoryReference[] itemReferences, string targetFolderReference, Guid transactionID, IBusyBodyItem busyBody)
		{
			Thumbnail[] u = targetRepository.move(userContext, browserID, folderReferences, itemReferences, targetFolderReference, transactionID, busyBody);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public FolderThumbnail openRepository(UserContext userContext)
		{
			FolderThumbnail u = targetRepository.openRepository(userContext);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public int purge(UserContext userContext, RepositoryReference repoReference)
		{
			int u = targetRepository.purge(userContext, repoReference);
			return u;
		}

		/// <summary>
		/// This method and undo declare java/lang/Exception rather than RepositoryException, so
		/// callers must be ready for any exception type from the target.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public object redo(UserContext userContext, Guid browserID, Guid transactionID)
		{
			object u = targetRepository.redo(userContext, browserID, transactionID);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence remoteCopy(UserContext userContext, Sequence references, string tempLocation)
		{
			Sequence u = targetRepository.remoteCopy(userContext, references, tempLocation);
			return u;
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
			Thumbnail[] u = targetRepository.restore(userContext, browserID, folderReferences, itemReferences, transactionID);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public void rollbackItem(UserContext userContext, RepositoryReference repoReference, int versionNumber)
		{
			targetRepository.rollbackItem(userContext, repoReference, versionNumber);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence search(UserContext userContext, string folderReference, Sequence searchCriteriaHandledNatively, Sequence searchCriteriaHandledByExternalApp, int externalAppID, bool isLocalRepository, bool recursive, bool currentVersionOnly, bool handleNatively)
		{
			Sequence u = targetRepository.search(userContext, folderReference, searchCriteriaHandledNatively, searchCriteriaHandledByExternalApp, externalAppID, isLocalRepository, recursive, currentVersionOnly, handleNatively);
			return u;
		}

		/// <summary>
		/// Policy setters may also raise PrincipalsNotFoundException from the admin package, on top
		/// of RepositoryException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/admin/PrincipalsNotFoundException;")]
		public void setFolderPolicy(UserContext userContext, string folderReference, SecureObjectPolicy policy, int policyFlags)
		{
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
			ItemThumbnail u = targetRepository.setItemProperties(userContext, reference, properties);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail setVersionProperties(UserContext userContext, RepositoryVersionReference repoVersionReference, Sequence properties)
		{
			ItemThumbnail u = targetRepository.setVersionProperties(userContext, repoVersionReference, properties);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public object undo(UserContext userContext, Guid browserID, Guid transactionID)
		{
			object u = targetRepository.undo(userContext, browserID, transactionID);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Pair undoMove(UserContext userContext, MoveManifest undoMoveManifest, string targetFolderReference, Guid transactionGUID, IBusyBodyItem busyBody, string[] folderReferencesToReturn, RepositoryReference[] itemReferencesToReturn, string undoTargetFolderReference)
		{
			Pair u = targetRepository.undoMove(userContext, undoMoveManifest, targetFolderReference, transactionGUID, busyBody, folderReferencesToReturn, itemReferencesToReturn, undoTargetFolderReference);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail[] unlockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			ItemThumbnail[] u = targetRepository.unlockItem(userContext, repoReferences, reportConflict);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace serializedWorkspace, string comment, bool overwriteVersion, bool includeHistory)
		{
			ItemThumbnail u = targetRepository.updateItem(userContext, repoReference, serializedWorkspace, comment, overwriteVersion, includeHistory);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public Sequence whereUsed(UserContext userContext, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively)
		{
			Sequence u = targetRepository.whereUsed(userContext, inputRvr, externalAppID, currentVersionOnly, handleNatively);
			return u;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isSameRepository(IRepository repository)
		{
			// Compares the given repository with the wrapped target, not with this wrapper.
			// Passing the RepositoryCache itself is equal only if the target's Equals says so. A
			// null argument throws here, because Equals is called on it.
			bool u = repository.Equals(targetRepository);
			return u;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			// The J# runtime clone check runs before the shallow copy. A clone would share the
			// same targetRepository reference.
			ObjectImpl.clone(this);
			object u = base.MemberwiseClone();
			return u;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			// This uses the J# Object.toString form rather than the .NET default, so the text
			// matches Java-side output.
			string u = ObjectImpl.jloToString(this);
			return u;
		}

	}
}
