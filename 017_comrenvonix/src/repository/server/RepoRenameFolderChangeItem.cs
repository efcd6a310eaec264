using System;
using com.renvonix.repository;
using com.renvonix.repository.store;
using com.renvonix.utils;

namespace com.renvonix.repository.server
{
	/// <summary>
	/// Undoable folder rename. Unapply renames the new reference back to the name captured from the
	/// original reference, so it needs a prior apply to have set newCollectionRef.
	/// </summary>
	public class RepoRenameFolderChangeItem : RepositoryChangeItem
	{			
		/// <summary>Constructor that creates a new undo operation for renaming a folder
		/// </summary>
		/// <param name="originalCollectionRef">   StoreCollectionReference of the folder we're renaming</param>
		/// <param name="newFolderName">   new folder name        
		/// </param>
		public RepoRenameFolderChangeItem(com.renvonix.repository.store.StoreCollectionReference originalCollectionRef, 
			System.String newFolderName, Repository repository) : base(false)
		{
			this.originalCollectionRef = originalCollectionRef;
			this.newFolderName = newFolderName;
			this.repository = repository;
		}

		/// <summary>Performs the actual rename action</summary>
		public override System.Object implementApply()
		{
			// Renaming yields a new reference, and undo must target this one because the original
			// no longer points at the renamed folder.
			newCollectionRef = repository.doRenameFolder(originalCollectionRef, newFolderName);			
			return null;
		}
		
		/// <summary>Undo the 'apply' operation </summary>
		public override System.Object implementUnapply()
		{
			// If apply never ran, newCollectionRef is still null here.
			repository.doRenameFolder(newCollectionRef, originalCollectionRef.getCollectionName());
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

		StoreCollectionReference originalCollectionRef;
		StoreCollectionReference newCollectionRef;
		System.String newFolderName;
		Repository repository;
	}
}
