/*
 * Wraps a copy of folders and items into a target folder as a change item that can be applied and
 * undone. implementApply calls the repository's doCopy with a fresh undo list and turns the list
 * doCopy returns into thumbnails. implementUnapply destroys whatever doCopy left in the undo list
 * and reports those objects' references. Apply must run before unapply, because the undo list only
 * exists once apply has run.
 */
using com.renvonix.admin;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
	public class RepoCopyChangeItem : RepositoryChangeItem
	{
		private UserContext userContext;
		private System.String[] folderReferences;
		private RepositoryReference[] itemReferences;
		private System.String targetFolderReference;
		private StoreCollectionReference targetCollectionRef;
		private Repository repository;
		private Sequence referenceList;
		private Sequence undoList;
		/// <summary>
		/// Held weakly so this change item does not keep the busy indicator alive; the referent
		/// handed to doCopy can therefore be null.
		/// </summary>
		private com.ms.vm.WeakReference busyBodyReference;
		private IPromptClient promptClient;
		private Guid transactionID;

		public RepoCopyChangeItem(UserContext userContext, System.String[] folderReferences, RepositoryReference[] itemReferences, System.String targetFolderReference, StoreCollectionReference targetCollectionRef, Guid transactionID, Repository repository, com.renvonix.utils.IBusyBodyItem busyBody, IPromptClient promptClient)
			: base(false)
		{
			this.userContext = userContext;
			this.folderReferences = folderReferences;
			this.itemReferences = itemReferences;
			this.targetFolderReference = targetFolderReference;
			this.targetCollectionRef = targetCollectionRef;
			this.repository = repository;
			this.busyBodyReference = new com.ms.vm.WeakReference(busyBody);
			this.promptClient = promptClient;
			this.transactionID = transactionID;
		}

		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override System.Object implementApply()
		{
			// A new list is made on each apply, so an undo only covers the most recent apply.
			undoList = new SList();
			referenceList = this.repository.doCopy(userContext, folderReferences, itemReferences, targetFolderReference, targetCollectionRef, undoList, transactionID, (com.renvonix.utils.IBusyBodyItem)busyBodyReference.getReferent(), promptClient);
			return createThumbnails(referenceList);
		}

		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override System.Object implementUnapply()
		{
			this.repository.doDestroyObjects(undoList);
			return createReferences(undoList);
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		private Thumbnail[] createThumbnails(Sequence list)
		{
			int j = 0;
            Thumbnail[] thumbnails;
			System.Int32 listSize = list.size();
			thumbnails = new Thumbnail[listSize];
			ForwardIterator iter = list.start();
			while (!iter.atEnd())
			{
				System.Object itemCopied = iter.nextElement();
				// Folders come back from doCopy already as thumbnails, while store items are
				// converted. Other entries are skipped, leaving null slots at the end of the
				// array.
				if (itemCopied is FolderThumbnail)
				{
				    thumbnails[j++] = (FolderThumbnail)itemCopied;
				}
				else
				{
					if (itemCopied is StoreItem)
					{
					    thumbnails[j++] = this.repository.createItemThumbnail((StoreItem)itemCopied);
					}
				}
			}
			return thumbnails;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		private System.Object[] createReferences(Sequence list)
		{
			int j = 0;
            System.Object[] references;
			System.Int32 listSize = list.size();
			references = new System.Object[listSize];
			ForwardIterator iter = list.start();
			while (!iter.atEnd())
			{
				System.Object itemCopied = iter.nextElement();
				if (itemCopied is StoreCollectionReference)
				{
					StoreCollectionReference storeRef = (StoreCollectionReference)itemCopied;
					// A parser seeded with the repository identifier yields a folder reference in
					// this repository for the collection's folder path.
					ReferenceParser parser = ReferenceParser.createParser(this.repository.getIdentifier().ToString());
					parser.setFolderPath(storeRef.getFolderPath());
				    references[j++] = parser.getFolderReference();
				}
				else
				{
					if (itemCopied is StoreItemReference)
					{
						StoreItemReference storeRef = (StoreItemReference)itemCopied;
					    references[j++] = this.repository.createRepositoryReference(storeRef);
					}
				}
			}
			return references;
		}

		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			// A hash code of 255 prints as the full type name followed by "@ff".
			return GetType().FullName + "@" + GetHashCode().ToString("x");
		}
	}
}
