using System;
using com.ms.vjsharp.cor;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository
{
	/// <summary>
	/// Repository contract shared with J# code; every operation reports failure as
	/// RepositoryException, and undo and redo throw a general Exception.
	/// </summary>
	[JavaInterface]
	[JavaInterfaces("1;com/renvonix/net/IRemoteObservable;")]
	public interface IRepository : IRemoteObservable
	{
		/// <summary>
		/// flag used to specify that a security policy should be applied recursively through a collection hierarchy
		/// </summary>
		public const int POLICY_APPLY_RECURSIVELY = 0x1;

		/// <summary>
		/// flag used to specify that a security policy should be applied to all nodes in a collection hierarchy
		/// that are currently owned by the node specified as the policy source. These changes should be made
		/// even when the owner of succeeding nodes does not match the security owner of the policy source node
		/// </summary>
		public const int POLICY_APPLY_TO_EXISTING = 0x2;

		/// <summary>
		/// flag used to successively combine a source security policy with each node's security policy in a
		/// collection hierarchy. This flag is ignored when the owner of a succeeding node does not match the
		/// owner of the policy source when used in conjunction with the POLICY_ONLY_SATISFIED_BY_OWNER flag.
		/// </summary>
		public const int POLICY_COMBINE_WITH_EXISTING = 0x4;

		/// <summary>
		/// for version file names
		/// </summary>
		public const String PROPERTY_VERSION_TIMESTAMP = "Version_Timestamp";

		/// <summary>
		/// Property key for version files, kept with the timestamp key above; the string is stored
		/// as data, so renaming it orphans existing entries.
		/// </summary>
		public const String PROPERTY_VERSION_AUTHOR = "Version_Author";

		public const String PROPERTY_VERSION_COMMENT = "Version_Comment";

		public const String PROPERTY_VERSION_CONSTITUENTS = "constituents";

		public const String PROPERTY_TOTAL_SIZE = "TotalSize";

		public const String PROPERTY_TRANSFER_SIZE = "TransferSize";

		/// <summary>
		/// for recyclebin version file names
		/// </summary>
		public const String PROPERTY_RECYCLEBIN_ORIGINAL_LOCATION = "RecycleBin_OriginalLocation";

		/// <summary>
		/// Recycle bin keys record where and when an entry was deleted so restore can return it to
		/// its original location.
		/// </summary>
		public const String PROPERTY_RECYCLEBIN_TIME_OF_DELETION = "RecycleBin_DeleteTime";

		public const String PROPERTY_RECYCLEBIN_SIZE_IN_BYTES = "RecycleBin_SizeInBytes";

		public const String PROPERTY_RECYCLEBIN_COLLECTION_PATH = "RecycleBin_CollectionPath";

		/// <summary>
		/// for label file names
		/// </summary>
		public const String PROPERTY_LABEL_ID = "Label_ID";

		/// <summary>
		/// Label keys; the stored version number ties a label to one version of an item rather than
		/// to the item as a whole.
		/// </summary>
		public const String PROPERTY_LABEL_TEXT = "Label_Text";

		public const String PROPERTY_LABEL_VERSION_NUMBER = "Label_VersionNumber";

		public const String PROPERTY_LABEL_TIMESTAMP = "Label_Timestamp";

		public const String PROPERTY_LABEL_AUTHOR = "Label_Author";

		/// <summary>
		/// for note file names
		/// </summary>
		public const String PROPERTY_NOTE_ID = "Note_ID";

		/// <summary>
		/// Note keys; the note id is the long that destroyNote takes.
		/// </summary>
		public const String PROPERTY_NOTE_TEXT = "Note_Text";

		public const String PROPERTY_NOTE_SUBJECT = "Note_Subject";

		public const String PROPERTY_NOTE_TIMESTAMP = "Note_Timestamp";

		public const String PROPERTY_NOTE_AUTHOR = "Note_Author";

		/// <summary>
		/// for lock file names
		/// </summary>
		public const String PROPERTY_LOCK_USER = "LockUserID";

		/// <summary>
		/// Lock keys record the holder and time of a lock taken by lockItem or by opening a
		/// workspace.
		/// </summary>
		public const String PROPERTY_LOCK_DATE = "LockDate";

		public const String PROPERTY_SECURE_OBJECT_TYPE = "secureObjectType";

		/// <summary>
		/// Key naming the version an item was checked out from.
		/// </summary>
		public const String PROPERTY_CHECKED_OUT_VERSION = "Checked_Out_Version";

		/// <summary>
		/// for checked out file names
		/// </summary>
		public const String PROPERTY_CREATION_TIME = "Creation_Time";

		/// <summary>
		/// Audit keys for checked out files; their text is persisted, so changing the strings
		/// breaks reading older stores.
		/// </summary>
		public const String PROPERTY_CREATION_AUTHOR = "Creation_Author";

		public const String PROPERTY_LAST_MODIFICATION_TIME = "Last_Modification_Time";

		public const String PROPERTY_LAST_MODIFICATION_AUTHOR = "Last_Modification_Author";

		public const String PROPERTY_LAST_ACCESSED_TIME = "Last_Accessed_Time";

		public const String PROPERTY_LAST_ACCESSED_AUTHOR = "Last_Accessed_Author";

		/// <summary>
		/// special folder constants
		/// </summary>
		/// <summary>
		/// The recycle bin's folder name, one path segment (no "/"): FolderThumbnail takes it as a
		/// plain folder name and isRecycleBin compares names with it, the repository compares
		/// ReferenceParser.getFolderName() with it and adds it to paths with addFolderToPath.
		/// </summary>
		public static readonly String RECYCLE_BIN_FOLDER = "Recycle Bin";

		/// <summary>
		/// Attaches a note with subject and text to the referenced item and returns the created
		/// note.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Note addNote(UserContext userContext, RepositoryReference repoReference, String subject, String note);
		
		/// <summary>
		/// Cancels the work tracked under the given transaction id.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void cancel(UserContext userContext, Guid transactionID);
		
		/// <summary>
		/// Copies folders and items into the target folder under one transaction id so the copy can
		/// be undone; the prompt client is passed in for questions raised during the copy.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Thumbnail[] copy(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences, String targetFolderReference, Guid transactionGUID, IBusyBodyItem busyBody, IPromptClient promptClient);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		FolderThumbnail createFolder(UserContext userContext, Guid browserID, String folderReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail createItem(UserContext userContext, String itemReference, ISerializedWorkspace initialWorkspace, String comment);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail createItem(UserContext userContext, String itemReference, Guid guid, ISerializedWorkspace initialWorkspace, String comment);
		
		/// <summary>
		/// Creates several items in one call; the sequence holds pairs of workspace and comment.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence createItems(UserContext userContext, Sequence pairsOfRVRWorkspaceAndComment);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void deletePermanently(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences);
		
		/// <summary>
		/// Moves folders and items to the recycle bin under a transaction id; deletePermanently
		/// takes no transaction id.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Thumbnail[] deleteToRecycleBin(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences, Guid transactionID);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void destroyNote(UserContext userContext, RepositoryReference repoReference, long id);
		
		/// <summary>
		/// Looks up an item by folder, name and type and returns its reference.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		RepositoryReference doesItemExist(UserContext userContext, String folderReference, String itemName, int itemType);
		
		/// <summary>
		/// Batch existence checks; the results come back as a map.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		HashMap doItemsExist(UserContext userContext, Sequence itemReferences);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		HashMap doVersionsExist(UserContext userContext, Sequence versionReferences);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void emptyRecycleBin(UserContext userContext, Guid browserID);

		/// <summary>
		/// these functions are called on the server repository in prep for a copy
		/// </summary>
		/// <throws>
		///     RepositoryException if something unexpected goes wrong</throws>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		CopyManifest fillCopyManifest(UserContext userContext, CopyManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		MoveManifest fillMoveManifest(UserContext userContext, MoveManifest manifestToFill, PeerEndPoint targetRepoPeerEndPoint, IBusyBodyItem busyBody);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence getConstituents(UserContext userContext, RepositoryReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence getConstituents(UserContext userContext, RepositoryVersionReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ConstituentMap getConstituentMap(UserContext userContext, RepositoryVersionReference reference);
		
		/// <summary>
		/// LocalOnly variants take a sequence of version references.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ConstituentMap getConstituentMapLocalOnly(UserContext userContext, Sequence repoVersionRefs);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ConstituentsTree getConstituentsTree(UserContext userContext, RepositoryVersionReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ConstituentsTree getConstituentsTreeLocalOnly(UserContext userContext, Sequence repoVersionRefs);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		RepositoryVersionReference getCurrentRepositoryReference(UserContext userContext, RepositoryReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		FolderThumbnail getFolder(UserContext userContext, String folderReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		FolderThumbnail getFoldersOnly(UserContext userContext, String folderReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		SecureObjectPolicy getFolderPolicy(UserContext userContext, String folderReference, Out adminOut);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		FolderProperties getFolderProperties(UserContext userContext, String folderReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail getHistory(UserContext userContext, RepositoryReference repoReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail getItem(UserContext userContext, RepositoryReference repoReference);

		/// <summary>
		/// Get the thumbnail for the current version of the item above a repo ref. Always lock the item. (makes sense since we
		/// are opening the serialized workspace (and if forUpdate == true, we are going to edit it)
		/// </summary>
		/// <throws>
		///     RepositoryException if something unexpected goes wrong</throws>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Pair getItemCurrentWorkspace(UserContext userContext, RepositoryReference repoReference, bool forUpdate, bool includeHistory);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		SecureObjectPolicy getItemPolicy(UserContext userContext, RepositoryReference repoReference, Out adminOut);
		
		/// <summary>
		/// forUpdate states the caller intends to edit the returned workspace.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ISerializedWorkspace getItemVersionWorkspace(UserContext userContext, RepositoryReference repoReference, int versionNumber, bool forUpdate);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		HashMap getItemsVersionWorkspace(UserContext userContext, Sequence repoVersionReferences, bool forUpdate);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence getNoteHistory(UserContext userContext, RepositoryReference repoReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		String getReferenceTemplate();
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		RepositoryIdentifier getRepositoryIdentifier();
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		RepositoryVersionReference getSpecifiedVersion(UserContext userContext, RepositoryReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		RepositoryReference getUpdatedReference(UserContext userContext, RepositoryReference reference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence getUsersPerformingCopy();
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		bool isReadOnly();
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void labelByFolder(UserContext userContext, String folderReference, String label);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void labelItem(UserContext userContext, RepositoryReference[] repoReferences, String label);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail[] lockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict);
		
		/// <summary>
		/// Move keeps a transaction id so undoMove can send the references back to their earlier
		/// folder.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Thumbnail[] move(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences, String targetFolderReference, Guid transactionID, IBusyBodyItem busyBody);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		FolderThumbnail openRepository(UserContext userContext);
		
		/// <summary>
		/// Returns an int count.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		int purge(UserContext userContext, RepositoryReference repoReference);
		
		/// <summary>
		/// Undo and redo act on a transaction id recorded by the browser that issued it.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		Object redo(UserContext userContext, Guid browserID, Guid transactionID) /* throws Exception */;

		/// <summary>
		/// these methods are called on the server repository for a remote copy
		/// </summary>
		/// <throws>
		///     RepositoryException if something unexpected goes wrong</throws>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence remoteCopy(UserContext userContext, Sequence references, String tempLocation);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void remoteCopyComplete(UserContext userContext, String tempLocation);

		/// <summary>
		/// these methods are called on the server repository for a remote move
		/// </summary>
		/// <throws>
		///     RepositoryException if something unexpected goes wrong</throws>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void remoteMoveComplete(UserContext userContext, String tempLocation, Sequence folderReferences, Sequence itemReferences, bool removeTempFilesOnly);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void renameFolder(UserContext userContext, Guid browserID, String folderReference, String newFolderName, Guid transactionID);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void renameItem(UserContext userContext, Guid browserID, RepositoryReference repoReference, String newName, Guid transactionID);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void renameRepository(UserContext userContext, RepositoryIdentifier identifier);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Thumbnail[] restore(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences, Guid transactionID);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void rollbackItem(UserContext userContext, RepositoryReference repoReference, int versionNumber);

		/// <summary>
		/// search within a specific folder
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence search(UserContext userContext, String folderReference, Sequence searchCriteriaHandledNatively, Sequence searchCriteriaHandledByExternalApp, int externalAppID, bool isLocalRepository, bool recursive, bool currentVersionOnly, bool handleNatively);
		
		/// <summary>
		/// policyFlags combine the POLICY_ constants with bitwise OR, for example 0x1 | 0x2 gives
		/// 0x3.
		/// </summary>
		[JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/admin/PrincipalsNotFoundException;")]
		void setFolderPolicy(UserContext userContext, String folderReference, SecureObjectPolicy policy, int policyFlags);
		
		[JavaThrownExceptions("2;com/renvonix/repository/RepositoryException;com/renvonix/admin/PrincipalsNotFoundException;")]
		void setItemPolicy(UserContext userContext, RepositoryReference repoReference, SecureObjectPolicy policy);

		/// <summary>
		/// these methods exist because checked in properties have been moved to the constituent manager (as memberships)
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail setItemProperties(UserContext userContext, RepositoryReference reference, Sequence properties);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail setVersionProperties(UserContext userContext, RepositoryVersionReference repoVersionReference, Sequence properties);
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		Object undo(UserContext userContext, Guid browserID, Guid transactionID) /* throws Exception */;
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Pair undoMove(UserContext userContext, MoveManifest undoMoveManifest, String targetFolderReference, Guid transactionGUID, IBusyBodyItem busyBody, String[] folderReferencesToReturn, RepositoryReference[] itemReferencesToReturn, String undoTargetFolderReference);
		
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail[] unlockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict);
		
		/// <summary>
		/// overwriteVersion replaces the current version instead of adding a new one.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace serializedWorkspace, String comment, bool overwriteVersion, bool includeHistory);

		/// <summary>
		/// this is the 'Where Used' function for a given Repository Version Reference
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		Sequence whereUsed(UserContext userContext, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively);
	}
}
