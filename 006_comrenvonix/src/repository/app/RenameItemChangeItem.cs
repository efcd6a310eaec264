/*
 * Records the rename of one repository item as an undoable change, carrying it out both in the
 * repository and in the client-side repository context. The first apply issues the rename under
 * the change's transaction ID. Later applies replay it through redo, and unapply calls undo with
 * the same ID before restoring the original name in the context.
 */
using System;
using java.lang;
namespace com.renvonix.repository.app
{
	public class RenameItemChangeItem : com.renvonix.utils.RepositoryChangeItem
	{
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenameItemChangeItem(com.renvonix.utils.Guid browserID, string undoText, string redoText, com.renvonix.admin.UserContext userContext, RepositoryReference repoReference, string originalItemName, string newItemName, IRepository repository) : base(undoText, redoText, true)
		{
			isFirstApply = true;
			this.userContext = userContext;
			this.browserID = browserID;
			this.repoReference = repoReference;
			this.originalItemName = originalItemName;
			this.newItemName = newItemName;
			this.repository = repository;
			// The context is fetched once from its singleton here and reused by every apply and
			// unapply.
			repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
		}

		/// <exception cref="System.Exception"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object implementApply()
		{
			if (isFirstApply)
			{
				repository.renameItem(userContext, browserID, repoReference, newItemName, getTransactionID());
				// Cleared only after renameItem returns, so if that call throws, the next apply
				// tries renameItem again rather than redo.
				isFirstApply = false;
				repositoryContext.renameItem(repoReference, newItemName);
			}
			else
			{
				repository.redo(userContext, browserID, getTransactionID());
				// A RepositoryException from updating the context is caught and dropped, so the
				// method still returns null once the repository redo has gone through.
				try
				{
					repositoryContext.renameItem(repoReference, newItemName);
				}
				catch (RepositoryException e)
				{
				}
			}
			return null;
		}

		/// <exception cref="System.Exception"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override object implementUnapply()
		{
			repository.undo(userContext, browserID, getTransactionID());
			try
			{
				repositoryContext.renameItem(repoReference, originalItemName);
			}
			catch (RepositoryException e)
			{
			}
			return null;
		}

		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private com.renvonix.admin.UserContext userContext;

		private string newItemName;

		private string originalItemName;

		private RepositoryReference repoReference;

		private IRepository repository;

		private com.renvonix.repository.client.RepositoryContext repositoryContext;

		private bool isFirstApply;

		private com.renvonix.utils.Guid browserID;
	}
}
