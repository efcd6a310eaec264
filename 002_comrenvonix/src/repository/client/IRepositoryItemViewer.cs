/*
 * Declares what an item-list display must support: adding, renaming, updating and removing items
 * within the current folder, including recycled items and folders. The add, remove-sequence,
 * recycled, rename and update methods declare RepositoryException. beforeRefresh, afterRefresh,
 * getCurrentFolderReference and removeAllItems declare none.
 */
using java.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.repository;
using com.renvonix.repository.client;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// The interface for any application seeking to display a repository item hierarchy
	/// </summary>
	[JavaInterface]
	public interface IRepositoryItemViewer
	{
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void	addItem(string parentReference, Thumbnail itemToAdd);	
		/// <summary>
		/// These are two separate hooks with no exception declared; nothing in the interface itself
		/// links or orders them.
		/// </summary>
		void 	beforeRefresh();
		void	afterRefresh();
		string	getCurrentFolderReference();
		void	removeAllItems(string reference);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	removeFolderItems(Sequence itemsToRemove);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	removeRecycledItems(Sequence itemsToRemove);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void 	removeRecycledFolder(RecycledFolderThumbnail folderToRemove);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void	renameItem(ItemThumbnail toBeRenamed, string newName);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void	updateCurrentFolder(FolderThumbnail folder);
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		void	updateItem(ItemThumbnail updatedItem);
	}
}
