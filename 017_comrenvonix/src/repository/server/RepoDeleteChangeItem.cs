/*
 * Moves a set of store objects into the recycle bin as an undoable change item. implementApply
 * recycles the objects and records the references of what actually moved in separate item and
 * folder lists, plus their names. It then returns recycled thumbnails. implementUnapply fetches
 * those objects again from the store and moves them back. It also replaces applyList with the
 * restored objects, so a later apply recycles exactly what was restored. Apply must run first,
 * because the undo lists are created there.
 */
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
	public class RepoDeleteChangeItem : RepositoryChangeItem
	{
		private Repository repository;
		private System.String[] folderReferences;
		private RepositoryReference[] itemReferences;
		private Sequence applyList;
		private Sequence unapplyItemList;
		private Sequence unapplyFolderList;
		/// <summary>
		/// Holds one name per moved object, at that object's position in the moved list. It is
		/// passed to the next recycle call as left by the previous apply, and is null on the first.
		/// </summary>
		private System.String[] recycledNames;

		public RepoDeleteChangeItem(Sequence storeObjects, Repository repository)
			: base(false)
		{
			this.repository = repository;
			applyList = storeObjects;
		}

		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override System.Object implementApply()
		{
			Sequence movedList = this.repository.doMoveObjectsToRecycleBin(applyList, recycledNames);
            int x = movedList.size();
			// No array is made when nothing moved, and the null checks below then skip storing
			// names.
			if (x > 0)
			{
				var localthis = this;
				localthis.recycledNames = new System.String[x];
			}
			unapplyItemList = new SList();
			unapplyFolderList = new SList();
			int count = 0;
			ForwardIterator iter = movedList.start();
			while (!iter.atEnd())
			{
				System.Object itemMoved = iter.nextElement();
				if (itemMoved is StoreItem)
				{
					StoreItem item = (StoreItem)itemMoved;
					if (recycledNames != null)
						recycledNames[count] = item.getItemReference().getName();
					unapplyItemList.add(item.getItemReference());
				}
				else
				{
					if (itemMoved is StoreCollection)
					{
						StoreCollection collection = (StoreCollection)itemMoved;
						if (recycledNames != null)
							recycledNames[count] = collection.getCollectionReference().getCollectionName();
						unapplyFolderList.add(collection.getCollectionReference());
					}
				}
				// count advances for every element, so an element of another type leaves its name
				// slot null and keeps later names aligned with the moved list.
				count++;
			}
			return createRecycledThumbnails(movedList);
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		public override System.Object implementUnapply()
		{
			var localthis = this;
			IRepositoryStore store = this.repository.getStore();
			// Empty lists skip the store query; items are fetched only in their active version.
			Sequence items = unapplyItemList.size() <= 0 ? new SList() : store.getItems(unapplyItemList, StoreWhere.@where().isActiveVersion(), StoreWhere.ALL, StoreWhere.ALL);
			Sequence collections = unapplyFolderList.size() <= 0 ? new SList() : store.getCollections(unapplyFolderList, 0, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
			applyList = this.repository.doMoveFromRecycleBin(items, collections);
			return localthis.createThumbnails(applyList);
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		/// <exception cref="com.renvonix.repository.store.StoreException"></exception>
		private Thumbnail[] createRecycledThumbnails(Sequence list)
		{
			int j = 0;
            Thumbnail[] thumbnails;
			System.Int32 listSize = list.size();
			thumbnails = new Thumbnail[listSize];
			ForwardIterator iter = list.start();
			while (!iter.atEnd())
			{
				System.Object itemDeleted = iter.nextElement();
				// Collections are checked first, and both kinds become recycle-bin thumbnails;
				// other entries leave trailing null slots.
				if (itemDeleted is StoreCollection)
				{
				    thumbnails[j++] = this.repository.createRecycledFolderThumbnail((StoreCollection)itemDeleted);
				}
				else
				{
					if (itemDeleted is StoreItem)
					{
					    thumbnails[j++] = this.repository.createRecycledItemThumbnail((StoreItem)itemDeleted);
					}
				}
			}
			return thumbnails;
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
				System.Object itemDeleted = iter.nextElement();
				if (itemDeleted is StoreCollection)
				{
				    // Restored collections are shown through their collection reference as
				    // ordinary folders, not recycled ones.
				    thumbnails[j++] = this.repository.createFolderThumbnail(((StoreCollection)itemDeleted).getCollectionReference());
				}
				else
				{
					if (itemDeleted is StoreItem)
					{
					    thumbnails[j++] = this.repository.createItemThumbnail((StoreItem)itemDeleted);
					}
				}
			}
			return thumbnails;
		}

		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return GetType().FullName + "@" + GetHashCode().ToString("x");
		}
	}
}
