/*
 * Applies a lock to a store collection and, optionally, to chosen item kinds inside it, as one
 * store transaction. execute turns the lock into a property sequence and writes it to matching
 * collections through setCollectionProperties. When includeItems is set, it then asks the lock for
 * child default locks under four masks and writes each one found to items of the matching type
 * codes. The two nested transformers are handed to the store and decide, per stored property set,
 * whether the new properties replace the old ones or are merged into the lock already there. Both
 * transformers reach the owning repository through the transaction they were built with.
 */
namespace com.renvonix.repository.server
{
    public partial class Repository : com.renvonix.net.RemoteObservable, com.renvonix.repository.IRepository, com.renvonix.net.IOrbEventSubscriber
    {
        public partial class FolderTransaction : com.renvonix.repository.store.IStoreTransaction
        {
        	/// <summary>
        	/// Every conversion between locks and property sequences, and every lock merge, goes
        	/// through this repository, including the calls made from the nested transformers.
        	/// </summary>
        	private Repository ownerRepository;
        	/// <summary>
        	/// Written to the collections as is; its child default locks supply what is written to
        	/// items. It is also passed to the store as the transformer argument.
        	/// </summary>
        	private com.renvonix.admin.server.SecureObjectLock3 lockToApply;
        	private bool propagateCategories;
        	private bool propagateAccessControl;
        	private com.renvonix.repository.store.StoreCollectionReference targetCollection;
        	private bool includeItems;
            /// <summary>
            /// Collections are updated first, then up to four item groups; a group whose child
            /// default lock is null is skipped and its items are left as they were.
            /// </summary>
            public virtual void execute(com.renvonix.repository.store.IRepositoryStore store)
            {
                com.fenvovio.jgl.Sequence lockProperties = ownerRepository.lockToProperties(lockToApply);
                // Limits the collection update to collections of type code 0.
                com.renvonix.repository.store.StoreWhere where = com.renvonix.repository.store.StoreWhere.where().isCollectionOfType(0);
                // Bit 1 is set for propagateCategories and bit 2 for propagateAccessControl, so
                // both true gives 3 and only access control gives 2.
                int propagateFlags = 0;
                if (propagateCategories) {
                    propagateFlags |= 1;
                }
                if (propagateAccessControl) {
                    propagateFlags |= 2;
                }
                com.renvonix.repository.store.IPropertySetTransformer collectionTransformer = new Repository.FolderTransaction.CollectionLockTransformer(this);
                com.renvonix.repository.store.IPropertySetTransformer itemTransformer = new Repository.FolderTransaction.ItemLockTransformer(this);
                // lockToApply is the final argument, which CollectionLockTransformer casts back to
                // SecureObjectLock3, so whatever is passed here must be of that type.
                store.setCollectionProperties(targetCollection, where, lockProperties, propagateFlags, collectionTransformer, lockToApply);
                if (includeItems) {
                    // The lock under mask 2 is applied to items of types 2, 1, 8, 7 and 9,
                    // combined with or().
                    com.renvonix.admin.server.SecureObjectLock3 childLock = lockToApply.getChildDefaultLock(2);
                    if (childLock != null) {
                        com.fenvovio.jgl.Sequence viewProperties = ownerRepository.lockToProperties(childLock);
                        where = com.renvonix.repository.store.StoreWhere.where().isItemOfType(2);
                        where = where.or().isItemOfType(1);
                        where = where.or().isItemOfType(8);
                        where = where.or().isItemOfType(7);
                        where = where.or().isItemOfType(9);
                        // The filter was rebuilt from a fresh where() just above rather than
                        // extended from the collection filter, so only items of the five listed
                        // type codes match.
                        store.setItemProperties(targetCollection, where, viewProperties, propagateFlags, itemTransformer, childLock);
                    }
                    // The same variable is reused for each remaining mask; masks 4, 64 and 32 each
                    // map to a single item type code, 3, 6 and 5 in turn.
                    childLock = lockToApply.getChildDefaultLock(4);
                    if (childLock != null) {
                        com.fenvovio.jgl.Sequence drawingProperties = ownerRepository.lockToProperties(childLock);
                        where = com.renvonix.repository.store.StoreWhere.where().isItemOfType(3);
                        store.setItemProperties(targetCollection, where, drawingProperties, propagateFlags, itemTransformer, childLock);
                    }
                    childLock = lockToApply.getChildDefaultLock(64);
                    if (childLock != null) {
                        com.fenvovio.jgl.Sequence sheetMetalProperties = ownerRepository.lockToProperties(childLock);
                        where = com.renvonix.repository.store.StoreWhere.where().isItemOfType(6);
                        store.setItemProperties(targetCollection, where, sheetMetalProperties, propagateFlags, itemTransformer, childLock);
                    }
                    childLock = lockToApply.getChildDefaultLock(32);
                    if (childLock != null) {
                        com.fenvovio.jgl.Sequence fileProperties = ownerRepository.lockToProperties(childLock);
                        where = com.renvonix.repository.store.StoreWhere.where().isItemOfType(5);
                        store.setItemProperties(targetCollection, where, fileProperties, propagateFlags, itemTransformer, childLock);
                    }
                }
            }

            /// <summary>
            /// Only stores its arguments; nothing reaches the store until execute runs.
            /// </summary>
            public FolderTransaction(Repository owner, com.renvonix.admin.server.SecureObjectLock3 lockValue, bool propagateCategories, bool propagateAccessControl, com.renvonix.repository.store.StoreCollectionReference collection, bool includeItems) {
                ownerRepository = owner;
                lockToApply = lockValue;
                this.propagateCategories = propagateCategories;
                this.propagateAccessControl = propagateAccessControl;
                targetCollection = collection;
                this.includeItems = includeItems;
            }

            /// <summary>
            /// Store callback used for collections; it merges the new lock into the lock already
            /// stored, with the collection setting of transformLock.
            /// </summary>
            public class CollectionLockTransformer : com.renvonix.repository.store.IPropertySetTransformer
            {
                private Repository.FolderTransaction transaction;

                public virtual com.fenvovio.jgl.Sequence transform(com.fenvovio.jgl.Sequence oldProperties, com.fenvovio.jgl.Sequence newProperties, bool isRootLevel, object argument)
                {
                    // At the root level, or where nothing is stored yet, the new properties
                    // replace the old ones outright; everywhere else the two are merged.
                    if (isRootLevel || oldProperties.isEmpty()) {
                        return newProperties;
                    }
                    else {
                        com.renvonix.admin.server.SecureObjectLock3 newLock = (com.renvonix.admin.server.SecureObjectLock3)argument;
                        try {
                            // The stored properties are turned back into a lock so that
                            // transformLock can merge the new lock into it.
                            com.renvonix.admin.server.SecureObjectLock3 existingLock = transaction.ownerRepository.propertiesToLock(oldProperties);
                            if (existingLock != null) {
                                transaction.ownerRepository.transformLock(existingLock, newLock, true);
                            }
                            // The result is the existing lock after the merge, not the new lock,
                            // so settings from the stored lock that the merge keeps are preserved.
                            return transaction.ownerRepository.lockToProperties(existingLock);
                        }
                        catch (System.Exception ex) {
                            // Any failure in conversion or merging reaches the store as a
                            // StoreException wrapping the original exception.
                            throw new com.renvonix.repository.store.StoreException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                        }
                    }
                }

                public CollectionLockTransformer(Repository.FolderTransaction transaction) {
                    this.transaction = transaction;
                }
            }

            /// <summary>
            /// Store callback used for items; identical to CollectionLockTransformer except that it
            /// calls transformLock with false as the third argument.
            /// </summary>
            public class ItemLockTransformer : com.renvonix.repository.store.IPropertySetTransformer
            {
                private Repository.FolderTransaction transaction;

                public virtual com.fenvovio.jgl.Sequence transform(com.fenvovio.jgl.Sequence oldProperties, com.fenvovio.jgl.Sequence newProperties, bool isRootLevel, object argument)
                {
                    if (isRootLevel || oldProperties.isEmpty()) {
                        return newProperties;
                    }
                    else {
                        com.renvonix.admin.server.SecureObjectLock3 newLock = (com.renvonix.admin.server.SecureObjectLock3)argument;
                        try {
                            com.renvonix.admin.server.SecureObjectLock3 existingLock = transaction.ownerRepository.propertiesToLock(oldProperties);
                            if (existingLock != null) {
                                // false is the only difference from the collection transformer's
                                // call.
                                transaction.ownerRepository.transformLock(existingLock, newLock, false);
                            }
                            return transaction.ownerRepository.lockToProperties(existingLock);
                        }
                        catch (System.Exception ex) {
                            throw new com.renvonix.repository.store.StoreException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                        }
                    }
                }

                public ItemLockTransformer(Repository.FolderTransaction transaction) {
                    this.transaction = transaction;
                }
            }
        }
    }
}
