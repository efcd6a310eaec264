using System;
using com.renvonix.admin;
using java.io;
using java.util;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
	/// <summary>
	/// Undoable restore from the recycle bin. Apply validates destinations, creates any missing
	/// parent folders and moves the entries out, and unapply puts them back in the recycle bin and
	/// destroys the folders that apply created.
	/// </summary>
	public class RepoRestoreChangeItem : RepositoryChangeItem
	{
		/// <summary>Constructor that creates a new undo operation for restoring objects    
		/// </summary>
		/// <param name="folderReferences">   array of folder reference strings that we're restoring</param>
		/// <param name="itemReferences">   array of item references that we're restoring</param>
		/// <param name="repository">   repository that we're working with
		/// </param>
		public RepoRestoreChangeItem(UserContext userContext, System.String[] folderReferences, RepositoryReference[] itemReferences, Repository repository):base(false)
		{
			this.userContext = userContext;
			this.repository = repository;
			this.folderReferences = folderReferences;
			this.itemReferences = itemReferences;
		}

		/// <summary>Performs the actual restore operation </summary>
		public override System.Object implementApply()
		{
			// This list is reset on every apply, including a redo, so it only ever lists folders
			// created by the latest apply and unapply never destroys folders from an earlier run.
			foldersToDelete = new com.fenvovio.jgl.SList();

			// the following lists may already be defined because of a redo operation
			if (applyItemList == null || applyFolderList == null)
			{
				// this is the first time calling this - use parameter arrays to extract
				// item and folder ids to restore - store original names for later re-creation
				recycledItemNames = new System.String[itemReferences.Length];
				// Recycled names stay index-aligned with the reference arrays so that undo can put
				// each entry back under its recycled name.
				recycledFolderNames = new System.String[folderReferences.Length];

				applyItemList = new com.fenvovio.jgl.SList();
				applyFolderList = new com.fenvovio.jgl.SList();

				for (int i = 0; i < folderReferences.Length; i++)
				{
					System.String folderRef = folderReferences[i];

					StoreCollectionReference collectionRef = repository.createStoreCollectionReference(folderRef);
					applyFolderList.add(collectionRef);

					ReferenceParser refParser = new ReferenceParser(folderRef);
					recycledFolderNames[i] = refParser.getFolderName();
				}
				for (int i = 0; i < itemReferences.Length; i++)
				{
					RepositoryReference itemRef = itemReferences[i];
					ReferenceParser refParser = new ReferenceParser(itemRef.getItemReference());

					StoreItemReference storeItemRef = new StoreItemReference(itemRef.getGuid());
					applyItemList.add(storeItemRef);

					recycledItemNames[i] = refParser.getItemName();
				}
			}

			IRepositoryStore store = repository.getStore();

			// collect query results and verify data is valid and that no
			// duplicate items exist at the target location
			com.fenvovio.jgl.SList tmpLocationsList = new com.fenvovio.jgl.SList();

			com.fenvovio.jgl.Sequence tmpItems = null;
			// With an empty list the store is not queried and an empty sequence is used, so the
			// move call still receives both sequences.
			if (applyItemList.size() == 0)
			{
				tmpItems = new com.fenvovio.jgl.SList();
			}
			else
			{
				tmpItems = store.getItems(applyItemList, com.renvonix.repository.store.StoreWhere.where().isActiveVersion(), com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);

				com.fenvovio.jgl.ForwardIterator itemsIter = tmpItems.start();
				while (!itemsIter.atEnd())
				{
					StoreItem tmpStoreItem = (StoreItem)itemsIter.nextElement();
					int tmpItemType = tmpStoreItem.getItemReference().getItemType();

					System.String tmpOriginalLocation = repository.getOriginalLocation(tmpStoreItem);
					if (tmpOriginalLocation != null)
					{
						// The item type is appended to the location, so two items that share a
						// path are treated as a clash only when their types are also equal.
						System.String tmpCheckLocationItemType = tmpOriginalLocation + tmpItemType;
						if (tmpLocationsList.contains(tmpCheckLocationItemType))
						{
							ReferenceParser tmpRefParser = new ReferenceParser(tmpOriginalLocation);
							throw new RepositoryUserException("Could not complete operation because multiple items with\nthe following name are being restored to the same location:\n\n" + tmpRefParser.getItemName(), false);
						}
						else
						{
							tmpLocationsList.add(tmpCheckLocationItemType);

							// check if item already exists                            
							ReferenceParser tmpRefParser = new ReferenceParser(tmpOriginalLocation);
							// An existing item at the original location aborts the whole restore
							// before anything is moved.
							if (repository.doesExist(tmpOriginalLocation, tmpItemType))
							{
								throw new RepositoryUserException("Item already exists:\n" + tmpRefParser.getReferenceForDisplay(), false);
							}

							// A non-null result is taken to be a newly created folder, and it is
							// recorded once so that undo can destroy it.
							System.String tmpDestinationFolderCreated = repository.ensureFolderExists(tmpRefParser.getFolderReference());
							if (tmpDestinationFolderCreated != null && !foldersToDelete.contains(tmpDestinationFolderCreated))
							{
								foldersToDelete.add(tmpDestinationFolderCreated);
							}
						}
					}
				}
			}

			// now repeat for folders
			tmpLocationsList = new com.fenvovio.jgl.SList();

			com.fenvovio.jgl.Sequence tmpFolders = null;
			if (applyFolderList.size() == 0)
			{
				tmpFolders = new com.fenvovio.jgl.SList();
			}
			else
			{
				// Folders go through the same duplicate and existence checks as items, except that
				// the key is the location alone with no type suffix.
				tmpFolders = store.getCollections(applyFolderList, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);

				com.fenvovio.jgl.ForwardIterator foldersIter = tmpFolders.start();
				while (!foldersIter.atEnd())
				{
					StoreCollection tmpStoreCollection = (StoreCollection)foldersIter.nextElement();
					System.String tmpOriginalLocation = repository.getOriginalLocation(tmpStoreCollection);
					if (tmpOriginalLocation != null)
					{
						System.String tmpCheckLocation = tmpOriginalLocation;
						if (tmpLocationsList.contains(tmpCheckLocation))
						{
							ReferenceParser tmpRefParser = new ReferenceParser(tmpOriginalLocation);
							throw new RepositoryUserException("Could not complete operation because multiple folders with\nthe following name are being restored to the same location:\n\n" + tmpRefParser.getFolderName(), false);
						}
						else
						{
							tmpLocationsList.add(tmpCheckLocation);

							// check if item/folder already exists                            
							if (repository.doesExist(repository.createStoreCollectionReference(tmpOriginalLocation)))
							{
								throw new RepositoryUserException("Folder already exists: " + tmpOriginalLocation, false);
							}

							// need to create all folders up to the target location!
							ReferenceParser tmpRefParser = new ReferenceParser(tmpOriginalLocation);
							// The parent is ensured rather than the folder itself, because the
							// restore recreates the folder and the existence check above requires
							// that it does not exist yet.
							System.String tmpDestinationFolderCreated = repository.ensureFolderExists(tmpRefParser.getParentFolderReference());
							if (tmpDestinationFolderCreated != null && !foldersToDelete.contains(tmpDestinationFolderCreated))
							{
								foldersToDelete.add(tmpDestinationFolderCreated);
							}
						}
					}
				}
			}
			
			// perform actual restore
			com.fenvovio.jgl.Sequence tmpRestoreResults = repository.doMoveFromRecycleBin(tmpItems, tmpFolders);
			
			// create manifests
			unapplyItemList = new com.fenvovio.jgl.SList();
			unapplyFolderList = new com.fenvovio.jgl.SList();
			
			// These lists take the references from the restore results and are what unapply moves
			// back to the recycle bin.
			com.fenvovio.jgl.ForwardIterator tmpResultsIter = tmpRestoreResults.start();
			while( !tmpResultsIter.atEnd() )
			{
			    System.Object tmpObj = tmpResultsIter.nextElement();
			    if( tmpObj is StoreItem )
			    {
			        unapplyItemList.add(((StoreItem)tmpObj).getItemReference());
			    }
			    else if( tmpObj is StoreCollection )
			    {
                    unapplyFolderList.add(((StoreCollection)tmpObj).getCollectionReference());
			    }
			}			
			
			return createThumbnails(tmpRestoreResults);
		}
		
		/// <summary>Undo the 'apply' operation </summary>
		public override System.Object implementUnapply()
		{
			// Recycled names come from the first apply, while the references come from the latest
			// apply, so both are needed to recycle exactly what was restored.
			com.fenvovio.jgl.Sequence tmpMoveResults = repository.doMoveReferencesToRecycleBin(unapplyItemList, recycledItemNames, unapplyFolderList, recycledFolderNames);
			
			// Entries are recycled first, so the created folders are empty when they are
			// destroyed.
			repository.doDestroyFolders(foldersToDelete);
			
			return createRecycledThumbnails(tmpMoveResults);
		}
		
		/// <summary>Helper method to create recycled thumbnails list</summary>
		/// <param name="list">   list containg the StoreItem or StoreCollection objects </param>		
		private Thumbnail[] createRecycledThumbnails( Sequence list)
		{
		    int i = 0;
			// Entries that are neither StoreCollection nor StoreItem leave trailing null slots.
			Thumbnail[] thumbArray = new Thumbnail[list.size()];
			
			// loop through and add other thumbnais for StoreItem and StoreCollection
			com.fenvovio.jgl.ForwardIterator listIter = list.start();
			while (!listIter.atEnd())
			{
				Object entry = listIter.nextElement();					
				if (entry is StoreCollection)
				{
				    thumbArray[i++] = repository.createRecycledFolderThumbnail((StoreCollection) entry);
				}
				else if (entry is StoreItem)
				{
				    thumbArray[i++] = repository.createRecycledItemThumbnail((StoreItem) entry);
				}
			}
            return thumbArray;
		}
		
		/// <summary>Helper method to create thumbnails. Loop through list, determine whether the object
		/// is StoreItem or StoreCollection and get thumbnails from it.</summary>
		/// <param name="list">   list of the StoreItem or StoreCollection objects </param>		
		private Thumbnail[] createThumbnails( Sequence list)
		{
            int i = 0;
			Thumbnail[] thumbArray = new Thumbnail[list.size()];
			
			// loop through and add other thumbnais for StoreItem and StoreCollection
			com.fenvovio.jgl.ForwardIterator listIter = list.start();
			while (!listIter.atEnd())
			{
				Object entry = listIter.nextElement();
				if (entry is StoreCollection)
				{
				    // Restored folders get their thumbnail from an absolute folder lookup under
				    // the user context rather than from the collection object.
				    thumbArray[i++] = repository.doGetFoldersOnlyAbsolute(userContext, ((StoreCollection) entry).getCollectionReference());
				}
				else if (entry is StoreItem)
				{
				    thumbArray[i++] = repository.createItemThumbnail((StoreItem) entry);
				}
			}
            return thumbArray;
		}
		
        public virtual System.Object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
        
        public override System.String ToString()
        {
            return base.ToString();
        }

		private Repository repository;
		private UserContext userContext;
		private System.String[] folderReferences;
		private RepositoryReference[] itemReferences;
		private System.String[] recycledItemNames;
		private System.String[] recycledFolderNames;
		
		private com.fenvovio.jgl.Sequence foldersToDelete;
		private com.fenvovio.jgl.Sequence applyItemList;
		private com.fenvovio.jgl.Sequence applyFolderList;
		private com.fenvovio.jgl.Sequence unapplyItemList;
		private com.fenvovio.jgl.Sequence unapplyFolderList;
	}
}
