using System;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;

namespace com.renvonix.repository.server
{
	/// <summary>
	/// Undoable item rename. It mirrors the folder rename, and undo restores the name taken from
	/// the original reference.
	/// </summary>
	public class RepoRenameItemChangeItem : RepositoryChangeItem
	{
		/// <summary>Constructor that creates a new undo operation for renaming an item
		/// </summary>
		/// <param name="originalStoreItemRef">   StoreItemReference of the item we're renaming</param>
		/// <param name="newItemName">   new item name        
		/// </param>
		public RepoRenameItemChangeItem(com.renvonix.repository.store.StoreItemReference originalStoreItemRef, 
            System.String newItemName, Repository repository) : base(false)
		{			
			this.originalStoreItemRef = originalStoreItemRef;
			this.newItemName = newItemName;
			this.repository = repository;
		}

		/// <summary>Performs the actual rename action</summary>
		public override System.Object implementApply()
		{
			// The returned reference identifies the renamed item, and unapply must use it instead
			// of the original reference.
			newStoreItemRef = repository.doRenameItem(originalStoreItemRef, newItemName);	
			return null;		
		}
		
		/// <summary>Undoes the rename action </summary>
		public override System.Object implementUnapply()
		{
			repository.doRenameItem(newStoreItemRef, originalStoreItemRef.getName());
			return null;
		}
		
        public virtual System.Object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
        
        public override System.String ToString()
        {
            return base.ToString();
        }

		Repository repository;
		StoreItemReference originalStoreItemRef;
		StoreItemReference newStoreItemRef;
		System.String newItemName;
	}
}
