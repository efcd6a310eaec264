using System;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vm;
using java.util;

namespace com.renvonix.repository.server
{
	/// <summary>
	/// Undoable move of folders and items into one target folder. Apply performs the move and keeps
	/// the returned manifest, and unapply hands that manifest back to the repository to reverse it.
	/// </summary>
	public class RepoMoveChangeItem : RepositoryChangeItem
	{
		/// <summary> Move change item constructor.
		/// </summary>
		/// <param name="folderReferences">   An array of reference strings of folders that are to be moved </param>
		/// <param name="itemReferences">   An array of references of items that are to be moved </param>
		/// <param name="targetFolderReference">   An target folder that we want to move our children to </param>
		/// <param name="targetCollectionRef">   An StoreCollectionReference of the target folder we want to move our children to </param>
		/// <param name="transactionID"> GUID used to identify the proper editSession to work with
		/// </param>
		/// <param name="busyBody">   Progress indicator interface
		/// </param>
		/// <param name="repository">   Repository we're working with
		/// </param>
		public RepoMoveChangeItem(UserContext userContext, System.String[] folderReferences, RepositoryReference[] itemReferences,
            System.String targetFolderReference, StoreCollectionReference targetCollectionRef,
            com.renvonix.utils.Guid transactionID, Repository repository, IBusyBodyItem busyBody):base(false)
		{
			this.userContext = userContext;
			this.folderReferences = folderReferences;
			this.itemReferences = itemReferences;
			this.targetFolderReference = targetFolderReference;
			this.targetCollectionRef = targetCollectionRef;
			this.repository = repository;
			// The progress indicator is held only weakly, so this change item does not keep it
			// alive; getReferent can therefore yield null by the time apply or unapply runs.
			busyBodyReference = new com.ms.vm.WeakReference(busyBody);
			this.transactionID = transactionID;
			undoMoveData = new UndoMoveData();
		}
		

		/// <summary>Actual method performed by this change item </summary>
		public override System.Object implementApply()
		{			
			// the return object is a pair containg:
			// 1) a list of moved thumbnails
			// 2) a manifest of items/folders that were moved for 'unapply' purposes
			com.fenvovio.jgl.Pair pair = repository.doMove(userContext, folderReferences, itemReferences, targetFolderReference, targetCollectionRef, transactionID, (IBusyBodyItem)busyBodyReference.getReferent(), undoMoveData);
			// Unapply depends on this manifest, so unapply is only meaningful after a successful
			// apply.
			manifest = (MoveManifest)pair.second;
						
			// Only FolderThumbnail and StoreItem entries get a thumbnail, so any other element
			// type leaves a null slot at the end of the returned array.
			return createThumbnails(((Sequence) pair.first));
		}
		
		/// <summary>Undo the 'apply' operation </summary>
		public override System.Object implementUnapply()
		{			
            // does given repository exist?            
            RepositoryIdentifier repId = undoMoveData.getRepositoryIdentifier();
            // The repository is looked up again by the identifier recorded during the move rather
            // than by using the field, so undo fails with a user-facing message when that
            // repository is not available.
            IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, repId);
            if (repo == null)
			{
                throw new RepositoryUserException("Unable to undo move operation because the following repository is not available:\n" + repId.name, false);
			}
            
            
            // a pair of: destinations FolderThumbnails and deleted item/folder guids
            Pair pair = repo.undoMove(userContext, manifest, undoMoveData.getFolderReference(), transactionID, (IBusyBodyItem) busyBodyReference.getReferent(), 
                                                       folderReferences, itemReferences, targetFolderReference);
            
            
			Sequence pairFirst = (Sequence) pair.first;
			// The array is sized from the sequence and every element is cast to Thumbnail, so a
			// non-Thumbnail entry throws InvalidCastException.
			Thumbnail[] tmpResults = new Thumbnail[pairFirst.size()];
			int tmpPairCount = 0;
			
			com.fenvovio.jgl.ForwardIterator pairFirstIter = pairFirst.start();
			while (!pairFirstIter.atEnd())
			{
				tmpResults[tmpPairCount++] = (Thumbnail)pairFirstIter.nextElement();
			}
			// Callers receive the destination thumbnails as an array paired with the deleted item
			// and folder guids.
			return new Pair(tmpResults, pair.second);
		}
		

		/// <summary>Helper method to create thumbnails list</summary>
		///<param name="list">  List containg the FolderThumbnail or StoreItem objects </param>		
		private Thumbnail[] createThumbnails( Sequence list)
		{
			// i advances only for recognised types, so unrecognised entries leave trailing nulls
			// instead of gaps.
			int i = 0;			
			Thumbnail[] thumbArray = new Thumbnail[list.size()];
			
			// loop through and add other thumbnais for StoreItem and StoreCollection
			com.fenvovio.jgl.ForwardIterator listIter = list.start();
			while (!listIter.atEnd())
			{
			    Object entry = listIter.nextElement();
			    					
				if (entry is FolderThumbnail)
				{                    
                    thumbArray[i++] = (FolderThumbnail) entry;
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
        
        private UserContext userContext;
        private System.String[] folderReferences;
        private RepositoryReference[] itemReferences;
        private System.String targetFolderReference;
        private StoreCollectionReference targetCollectionRef;
        private Repository repository;
        private com.ms.vm.WeakReference busyBodyReference;
        private com.renvonix.utils.Guid transactionID;
        private UndoMoveData undoMoveData;
        private MoveManifest manifest;		
	}
}
