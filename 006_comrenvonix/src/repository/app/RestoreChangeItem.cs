/*
 * Undoable change that restores items and folders from a repository's Recycle Bin and keeps the
 * shared RepositoryContext in step so browsers see the result. The constructor derives the Recycle
 * Bin folder reference from the first item, or else the first folder. implementApply calls restore
 * on its first run and redo after that, clears the given references from the context, and places
 * the returned thumbnails while noting any placeholder folders the context creates.
 * implementUnapply calls undo, moves the thumbnails back under the Recycle Bin and removes those
 * placeholders, so it depends on an earlier apply having filled foldersToDelete.
 */
using System;

using com.renvonix.utils;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.repository.client;

namespace com.renvonix.repository.app
{
    
		
	/// <summary> Change item that restores items and folders from the Recycle Bin. </summary>
	public class RestoreChangeItem : RepositoryChangeItem
	{
		private IRepository repository;
		private RepositoryContext repositoryContext;
		
		/// <summary>
		/// The first apply performs the restore; every later apply replays it through redo using
		/// the same transaction ID.
		/// </summary>
		private Boolean isFirstApply = true;
        
		private String recycleBinReference;
		private com.renvonix.repository.RepositoryReference[] itemReferences;
		private String[] folderReferences;
		private com.fenvovio.jgl.Sequence foldersToDelete;
		private UserContext userContext;
		private com.renvonix.utils.Guid browserID;
		
		/// <summary> Constructor for RestoreChangeItem</summary>
		public RestoreChangeItem(com.renvonix.utils.Guid browserID, String undoText, String redoText, com.renvonix.repository.RepositoryReference[] itemReferences, String[] folderReferences, IRepository repository) : base(undoText, redoText, true)
		{
			this.repository = repository;
			this.browserID = browserID;
			this.itemReferences = itemReferences;
			this.folderReferences = folderReferences;
			repositoryContext = RepositoryContext.getSingleton();
			userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
			// see if restoring items or folders and then determine the reference of the Recycle Bin folder
			if (itemReferences.Length > 0)
			{
				// Only the first item's repository identifier is used, so all references are
				// treated as belonging to that one repository's Recycle Bin.
				ReferenceParser itemParser = ReferenceParser.createParser(itemReferences[0].getRepositoryIdentifier().ToString());
				itemParser.addFolderToPath(IRepository.RECYCLE_BIN_FOLDER);
				recycleBinReference = itemParser.getReference();
			}
			else if (folderReferences.Length > 0)
			{
				// Folder references arrive as strings and are parsed first to reach their
				// repository identifier.
				ReferenceParser folderParser = new ReferenceParser(folderReferences[0]);				
				ReferenceParser repositoryContextParser = ReferenceParser.createParser(folderParser.getRepositoryIdentifier().ToString());
				repositoryContextParser.addFolderToPath(IRepository.RECYCLE_BIN_FOLDER);				
				recycleBinReference = repositoryContextParser.getReference();
			}
			else
			{
				// With both arrays empty there is nothing to restore, so construction fails rather
				// than leaving recycleBinReference unset.
				throw new RepositoryException("ERR_REPO_NO_ITEM_OR_FOLDER_REFERENCES", true); 
			}
		}

		public override System.Object implementApply()
		{
			// get thumbnail list form repository
			Thumbnail[] thumbnails = null;
			if (isFirstApply)
			{
				isFirstApply = false;
				thumbnails = repository.restore(userContext, browserID, folderReferences, itemReferences, getTransactionID());
			}
			else
			{
				thumbnails = (Thumbnail[])repository.redo(userContext, browserID, getTransactionID());				
			}
			// remove folders from repository context
			int i;
			// The references passed in are dropped from the context before the restored thumbnails
			// are placed at their new locations below.
			for (i = 0; i < folderReferences.Length; i++)
			{
				repositoryContext.removeFolder(folderReferences[i]);
			}
			// remove items from repository context
			repositoryContext.removeItems(itemReferences);

			// place thumbnails and folders on repository context so they are seen by the repostory browsers
			foldersToDelete = new com.fenvovio.jgl.SList();
			for (i = 0; i < thumbnails.Length; i++)
			{
				Thumbnail thumbnail = thumbnails[i];
				if (thumbnail is ItemThumbnail)
				{
					ItemThumbnail itemThumbnail = (ItemThumbnail) thumbnail;
					ReferenceParser parser = new ReferenceParser(itemThumbnail.getReference());
					// restoreItem returns a placeholder folder reference or null; the contains
					// check keeps each placeholder listed once, so undo removes it only once.
					String placeHolderFolderReference = repositoryContext.restoreItem(parser.getFolderReference(), itemThumbnail);
					if (placeHolderFolderReference != null && !foldersToDelete.contains(placeHolderFolderReference))
					{
						foldersToDelete.add(placeHolderFolderReference);
					}
				}
				else if (thumbnail is FolderThumbnail)
				{
					FolderThumbnail folderThumbnail = (FolderThumbnail)thumbnail;
					ReferenceParser parser = new ReferenceParser(folderThumbnail.getReference());
					// Folders are placed under their parent folder's reference, whereas items are
					// placed under the folder that holds them.
					String placeHolderFolderReference = repositoryContext.restoreFolder(parser.getParentFolderReference(), folderThumbnail);
					if (placeHolderFolderReference != null && !foldersToDelete.contains(placeHolderFolderReference))
					{
						foldersToDelete.add(placeHolderFolderReference);
					}
				}
			}
			return null;
		}

		public override System.Object implementUnapply()
		{
			// Restored items are moved back into the Recycle Bin. The returned folders carry their
			// Recycle Bin reference, so each is removed from its original location first.
			Thumbnail[] thumbnails = (Thumbnail[])repository.undo(userContext, browserID, getTransactionID());
			foreach (Thumbnail thumbnail in thumbnails)
			{
				if (thumbnail is ItemThumbnail)
				{
					ItemThumbnail itemThumbnail = (ItemThumbnail) thumbnail;
					repositoryContext.removeItem(itemThumbnail.getRepositoryReference());
					// Each item is removed at its current reference and re-added under the Recycle
					// Bin reference found by the constructor.
					repositoryContext.addItem(recycleBinReference, itemThumbnail);
				}
				else if (thumbnail is FolderThumbnail)
				{					
					FolderThumbnail folderThumbnail = (FolderThumbnail)thumbnail;
					repositoryContext.removeFolder(((RecycledFolderThumbnail)folderThumbnail).getOriginalLocation());
					repositoryContext.addCopiedFolder(recycleBinReference, folderThumbnail);
				}				
			}
			
			// nextElement both returns the current folder reference and advances the iterator,
			// which is why the loop header has no step.
			for (com.fenvovio.jgl.ForwardIterator iter = foldersToDelete.start(); !iter.atEnd();)
			{
				
				String folderRef = ((String)iter.nextElement());
				repositoryContext.removeFolder(folderRef);
			}
			return null;
		}
	}
}
