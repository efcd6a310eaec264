/*
 * Represents an undoable rename of a repository folder. The first apply performs the rename under
 * this item's transaction ID, later applies ask the repository to redo that transaction, and
 * unapply asks it to undo. Each apply or unapply also updates the shared RepositoryContext
 * singleton so its references follow the rename.
 */
using com.renvonix.admin;
using com.renvonix.repository.client;
using com.renvonix.utils;
namespace com.renvonix.repository.app
{
	public class RenameFolderChangeItem : com.renvonix.utils.RepositoryChangeItem
	{
		private com.renvonix.admin.UserContext userContext;

		private string originalReference;

		private string newReference;

		private string newFolderName;

		private string originalName;

		private IRepository repository;

		private RepositoryContext repositoryContext;

		private /* boolean */ bool isFirstApply;

		private com.renvonix.utils.Guid browserID;

		/// <summary>
		/// Builds newReference by replacing the last folder of originalReference with
		/// newFolderName, and keeps the old last folder in originalName for undo.
		/// </summary>
		public RenameFolderChangeItem(com.renvonix.utils.Guid browserID, string undoText, string redoText, com.renvonix.admin.UserContext userContext, string originalReference, string newFolderName, IRepository repository) : base(undoText, redoText, true)
		{
			this.isFirstApply = true;
			this.userContext = userContext;
			this.originalReference = originalReference;
			this.newFolderName = newFolderName;
			this.repository = repository;
			this.browserID = browserID;
			com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(originalReference);
			originalName = parser.getFolderName();
			parser.setFolderPath(parser.getParentFolderPath());
			parser.addFolderToPath(newFolderName);
			newReference = parser.getReference();
			repositoryContext = RepositoryContext.getSingleton();
		}

		public override object implementApply()
		{
			if (isFirstApply)
			{
				repository.renameFolder(userContext, browserID, originalReference, newFolderName, getTransactionID());
				isFirstApply = false;
			}
			else
			{
				repository.redo(userContext, browserID, getTransactionID());
			}
			repositoryContext.renameFolder(originalReference, newFolderName);
			return null;
		}

		public override object implementUnapply()
		{
			repository.undo(userContext, browserID, getTransactionID());
			// Mirrors the apply step by renaming the context entry from newReference back to
			// originalName.
			repositoryContext.renameFolder(newReference, originalName);
			return null;
		}
	}
}
