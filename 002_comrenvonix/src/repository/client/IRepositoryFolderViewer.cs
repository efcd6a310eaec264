/*
 * Declares what a folder-tree display must support, with folders identified by string references.
 * The add, move, remove, rename and image-update methods declare RepositoryException. refresh, the
 * selection methods and saveExpandedNodesList declare none, so their callers need no handler for
 * it.
 */
using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.repository;
using com.renvonix.repository.client;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// The interface for any application seeking to display a folder hierarchy
	/// </summary>
	[JavaInterface]
	public interface IRepositoryFolderViewer
	{
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	addCopiedFolder(string parentReference, FolderThumbnail folderToAdd);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	addFolder(string parentReference, FolderThumbnail folderToAdd);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	addRootFolder(FolderThumbnail rootFolderToAdd);
		string 	getSelectedFolderReference();
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	moveFolder(string folderToMoveReference, string targetParentReference, string newFolderName);
		void 	refresh();
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	removeFolder(string folderReference);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	renameFolder(string folderReference, string newName);
		void 	saveExpandedNodesList();
		void 	setSelectedFolder(string folderReference);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	updateTreeNodeImage(string folderReference);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void	updateRecycleBinImage(string recycleBinReference, bool recycleBinIsEmpty);
	}
}
