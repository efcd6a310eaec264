/*
 * Nested in Repository, these classes each hold the inputs for one repository operation and carry
 * it out when execute is called with an IRepositoryStore: creating a batch of items, stamping the
 * last-access time and author on items and versions, or locking and unlocking items. Each
 * constructor here takes the owning Repository plus the operation's inputs. Output holders such as
 * thumbnails, errors and results come from the caller and are filled in place, so the caller reads
 * the outcome from those same objects after execution. The access-recording transactions gather
 * all property writes into a single setObjectsProperties call. RemoteCopyCompleteTask is a
 * Runnable that cleans up after a remote copy by deleting its temporary store collection, removing
 * transfer peer data and unregistering the copy.
 */
using System;
using System.ComponentModel;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.repository.store;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.repository.server
{
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		/// <summary>
		/// Creates a batch of items inside one store transaction. Each element of entries is a Pair
		/// whose first is a Pair of RepositoryVersionReference and ISerializedWorkspace, and whose
		/// second is the item name string.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		[JavaFlags(32)]
		public class CreateItemsTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  RepositoryException[] errors;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence thumbnails;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence entries;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore repositoryStore)
			{
				// Makes two passes over entries. The first collects every version reference so
				// checkFutureItemReferences runs once for the whole batch. The resulting map then
				// goes to every createItemLocal call in the second pass.
				try
				{
					Sequence references = new com.fenvovio.jgl.Array();
					ForwardIterator iterator = entries.start();
					while (!iterator.atEnd())
					{
						Pair pair = (Pair) iterator.nextElement();
						Pair pair2 = (Pair) pair.first;
						com.renvonix.repository.RepositoryVersionReference repositoryVersionReference = (com.renvonix.repository.RepositoryVersionReference) pair2.first;
						references.pushBack(repositoryVersionReference);
					}
					// With entries A and B, references is [A's ref, B's ref], and the same
					// futureReferences map is used while creating both A and B. An empty entries
					// sequence still makes this call, with an empty list, and creates nothing.
					com.fenvovio.jgl.HashMap futureReferences = repository.checkFutureItemReferences(userContext, references);
					ForwardIterator iterator2 = entries.start();
					while (!iterator2.atEnd())
					{
						Pair pair3 = (Pair) iterator2.nextElement();
						Pair pair4 = (Pair) pair3.first;
						com.renvonix.repository.RepositoryVersionReference repositoryVersionReference2 = (com.renvonix.repository.RepositoryVersionReference) pair4.first;
						com.renvonix.utils.ISerializedWorkspace iSerializedWorkspace = (com.renvonix.utils.ISerializedWorkspace) pair4.second;
						string itemName = (string)pair3.second;
						// The item reference and guid both come from the same version reference
						// that the first pass collected for this entry.
						com.renvonix.repository.ItemThumbnail itemThumbnail = repository.createItemLocal(userContext, repositoryVersionReference2.getItemReference(), repositoryVersionReference2.getGuid(), iSerializedWorkspace, itemName, futureReferences);
						// If createItemLocal throws partway, thumbnails keeps the entries already
						// pushed for earlier items, and later entries are not attempted.
						thumbnails.pushBack(itemThumbnail);
					}
				}
				catch (RepositoryException exception)
				{
					// Only RepositoryException is caught here; exceptions of other types still
					// leave execute.
					errors[0] = exception;
				}
			}

			public CreateItemsTransaction(Repository _paramRepository, com.fenvovio.jgl.Sequence paramSequence1, com.renvonix.admin.UserContext paramUserContext, com.fenvovio.jgl.Sequence paramSequence2, RepositoryException[] paramArrayOfRepositoryException)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.entries = paramSequence1;
				this.userContext = paramUserContext;
				this.thumbnails = paramSequence2;
				this.errors = paramArrayOfRepositoryException;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Stamps Last_Accessed_Time and Last_Accessed_Author on one item and on one of its
		/// versions, sending both through a single setObjectsProperties call.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		[JavaFlags(32)]
		public class RecordAccessTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  Date accessTime;

			[JavaFlags(16)]
			public readonly  com.renvonix.repository.store.StoreItem item;

			[JavaFlags(16)]
			public readonly  com.renvonix.repository.store.StoreVersion version;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				SList slist = new SList();
				// The time is written as accessTime.toGMTString() and the author as the user name
				// from userContext. The item and the version each get their own freshly built
				// property list rather than sharing one.
				slist.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
				slist.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
				SList slist2 = new SList();
				slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
				slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
				SList slist3 = new SList();
				// slist3 pairs each object reference with its property list: the item by
				// getItemReference and the version by getVersionReference.
				slist3.add(new Pair(item.getItemReference(), slist));
				slist3.add(new Pair(version.getVersionReference(), slist2));
				store.setObjectsProperties(slist3);
			}

			public RecordAccessTransaction(Repository _paramRepository, Date paramDate, com.renvonix.admin.UserContext paramUserContext, com.renvonix.repository.store.StoreItem paramStoreItem, com.renvonix.repository.store.StoreVersion paramStoreVersion)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.accessTime = paramDate;
				this.userContext = paramUserContext;
				this.item = paramStoreItem;
				this.version = paramStoreVersion;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Performs exactly the same writes as RecordAccessTransaction: the same two property names
		/// and values on one item and one version, in one store call.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public class RecordReadAccessTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  Date accessTime;

			[JavaFlags(16)]
			public readonly  com.renvonix.repository.store.StoreItem item;

			[JavaFlags(16)]
			public readonly  com.renvonix.repository.store.StoreVersion version;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				SList slist = new SList();
				// The values match those written for the item, so the item and the version record
				// the same access time and author.
				slist.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
				slist.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
				SList slist2 = new SList();
				slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
				slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
				SList slist3 = new SList();
				slist3.add(new Pair(item.getItemReference(), slist));
				slist3.add(new Pair(version.getVersionReference(), slist2));
				store.setObjectsProperties(slist3);
			}

			public RecordReadAccessTransaction(Repository _paramRepository, Date paramDate, com.renvonix.admin.UserContext paramUserContext, com.renvonix.repository.store.StoreItem paramStoreItem, com.renvonix.repository.store.StoreVersion paramStoreVersion)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.accessTime = paramDate;
				this.userContext = paramUserContext;
				this.item = paramStoreItem;
				this.version = paramStoreVersion;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Stamps access properties on many items and on selected versions of each. Everything is
		/// collected into one list so the store receives a single setObjectsProperties call.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class RecordItemsAccessTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  Date accessTime;

			/// <summary>
			/// Maps an item reference to a Sequence of RepositoryVersionReference. It must hold an
			/// entry for every element of items, because the looked-up sequence is iterated without
			/// a null check.
			/// </summary>
			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.HashMap versionsByItem;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence items;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				SList slist = new SList();
				ForwardIterator itemIterator = items.start();
				while (!itemIterator.atEnd())
				{
					com.renvonix.repository.store.StoreItem storeItem = (com.renvonix.repository.store.StoreItem) itemIterator.nextElement();
					SList slist2 = new SList();
					slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
					slist2.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
					// Each item's pair is added before its versions. For item A with versions 1
					// and 2, the list reads (A), (A v1), (A v2), giving three pairs.
					slist.add(new Pair(storeItem.getItemReference(), slist2));
					Sequence versions = (Sequence) versionsByItem.get(storeItem.getItemReference());
					ForwardIterator versionIterator = versions.start();
					while (!versionIterator.atEnd())
					{
						com.renvonix.repository.RepositoryVersionReference repositoryVersionReference = (com.renvonix.repository.RepositoryVersionReference) versionIterator.nextElement();
						// Only the version number is taken from the reference; the StoreVersion
						// itself is resolved through the item that owns it.
						com.renvonix.repository.store.StoreVersion version = storeItem.getVersion(repositoryVersionReference.getVersionNumber());
						SList slist3 = new SList();
						slist3.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Time", 0, accessTime.toGMTString()));
						slist3.add(new com.renvonix.repository.store.StoreProperty("Last_Accessed_Author", 0, userContext.getUser().getUserName()));
						slist.add(new Pair(version.getVersionReference(), slist3));
					}
				}
				// Nothing is written until every item and version has been gathered, so an
				// exception while gathering means no properties are set at all.
				store.setObjectsProperties(slist);
			}

			public RecordItemsAccessTransaction(Repository _paramRepository, com.fenvovio.jgl.Sequence paramSequence, Date paramDate, com.renvonix.admin.UserContext paramUserContext, com.fenvovio.jgl.HashMap paramHashMap)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.items = paramSequence;
				this.accessTime = paramDate;
				this.userContext = paramUserContext;
				this.versionsByItem = paramHashMap;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Locks items through the enclosing repository's doLockItems, not through the store
		/// argument, and copies its outcome into the caller's results list.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		[InnerAttribute]
		public class LockItemsTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  bool lockOption;

			/// <summary>
			/// Caller-owned list. execute appends each element returned by doLockItems, in order,
			/// after anything already in the list.
			/// </summary>
			[JavaFlags(16)]
			public readonly  SList results;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence items;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// lockOption and the full userContext are passed through unchanged; their effect
				// is decided inside doLockItems.
				Sequence sequence = repository.doLockItems(items, userContext, lockOption);
				ForwardIterator iterator = sequence.start();
				while (!iterator.atEnd())
				{
					results.add(iterator.nextElement());
				}
			}

			public LockItemsTransaction(Repository _paramRepository, com.fenvovio.jgl.Sequence paramSequence, com.renvonix.admin.UserContext paramUserContext, bool paramBoolean, SList paramSList)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.items = paramSequence;
				this.userContext = paramUserContext;
				this.lockOption = paramBoolean;
				this.results = paramSList;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Runnable that cleans up after the remote copy identified by copyId, using the client
		/// peer end point taken from userContext.
		/// </summary>
		[JavaInterfaces("1;java/lang/Runnable;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class RemoteCopyCompleteTask : java.lang.Runnable
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  string copyId;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			public virtual  void run()
			{
				// Starts as null so the finally block has a value to hand to popMethod even if
				// pushMethod throws.
				object profileObject = null;
				try
				{
					profileObject = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.remoteCopyComplete");
					SList slist = new SList();
					// The temporary collection reference is derived from copyId and deleted as a
					// one-element list.
					slist.add(repository.createTempStoreCollectionReference(copyId));
					// A missing collection counts as already cleaned up:
					// StoreCollectionDoesNotExistException is swallowed so that removing the
					// transfer peer data still runs.
					try
					{
						repository.store.deleteObjects(slist);
					}
					catch (com.renvonix.repository.store.StoreCollectionDoesNotExistException)
					{
					}
					// The peer data is keyed by the client's peer end point together with copyId.
					repository.removeTransferPeerData(userContext.getClientPeerEndPoint(), copyId);
				}
				catch (System.Exception exception)
				{
					// Any other failure is printed as a stack trace and not rethrown, so run
					// returns normally.
					ThrowableWrapper.wrapThrowable(exception).printStackTrace();
				}
				finally
				{
					// Runs whether or not cleanup succeeded, so the copy's registration in
					// copyUserMonitor is released and the profiling frame popped even after a
					// failure.
					repository.copyUserMonitor.unregisterCopy(copyId);
					com.renvonix.utils.Profiling.popMethod(profileObject);
				}
			}

			public RemoteCopyCompleteTask(Repository _paramRepository, string paramString, com.renvonix.admin.UserContext paramUserContext)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.copyId = paramString;
				this.userContext = paramUserContext;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Mirrors LockItemsTransaction but calls doUnlockItem, which receives only the user from
		/// userContext rather than the whole context.
		/// </summary>
		[InnerAttribute]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public class UnlockItemsTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			[JavaFlags(16)]
			public readonly  bool unlockOption;

			/// <summary>
			/// Caller-owned list; execute appends each element returned by doUnlockItem, in order.
			/// </summary>
			[JavaFlags(16)]
			public readonly  SList results;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence items;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual  void execute(com.renvonix.repository.store.IRepositoryStore store)
			{
				// unlockOption is passed through unchanged; its effect is decided inside
				// doUnlockItem.
				Sequence sequence = repository.doUnlockItem(items, userContext.getUser(), unlockOption);
				ForwardIterator iterator = sequence.start();
				while (!iterator.atEnd())
				{
					results.add(iterator.nextElement());
				}
			}

			public UnlockItemsTransaction(Repository _paramRepository, com.fenvovio.jgl.Sequence paramSequence, com.renvonix.admin.UserContext paramUserContext, bool paramBoolean, SList paramSList)
			{
				if ((repository = _paramRepository) == null)
				{
					ObjectImpl.getClass(_paramRepository);
				}
				this.items = paramSequence;
				this.userContext = paramUserContext;
				this.unlockOption = paramBoolean;
				this.results = paramSList;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/repository/store/IStoreTransaction;")]
		public partial class CopyTransaction : com.renvonix.repository.store.IStoreTransaction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Repository repository;

			/// <summary>
			/// readonly fixes only which SList is referenced; the contents of results, like those
			/// of thumbnails and references, can still change through it.
			/// </summary>
			[JavaFlags(16)]
			public readonly  SList results;

			[JavaFlags(16)]
			public readonly  Pair sourcePair;

			[JavaFlags(16)]
			public readonly  CopyManifest manifest;

			[JavaFlags(16)]
			public readonly  SList references;

			[JavaFlags(16)]
			public readonly  RepositoryProgress progress;

			[JavaFlags(16)]
			public readonly  SList thumbnails;

			[JavaFlags(16)]
			public readonly  com.renvonix.repository.store.StoreCollectionReference collectionReference;

			[JavaFlags(16)]
			public readonly  com.renvonix.utils.Guid copyGuid;

			[JavaFlags(16)]
			public readonly  com.fenvovio.jgl.Sequence items;

			[JavaFlags(16)]
			public readonly  com.renvonix.admin.UserContext userContext;
		}
	}
}
