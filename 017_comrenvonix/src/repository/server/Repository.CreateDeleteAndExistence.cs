/*
 * Creates items, deletes folders and items either permanently or by moving them to the recycle
 * bin, removes one note from an item, and tests whether items exist. Most methods wrap their work
 * in a Tracer push/pop and a Profiling push/pop, and turn any failure into an exception via
 * makeRepositoryException. The two delete methods follow the same path: they turn the inputs into
 * store references, filter or reject them with store.doObjectsExist, fetch the collections or the
 * active item versions, and require permission 4 on each one's lock through
 * getFolderLock/getItemLock and checkAccess. Nothing is changed until every check has passed.
 * Permanent deletion accepts only items already inside the recycle bin and skips missing
 * references. Moving to the recycle bin refuses missing or already-binned objects, records one
 * change through recordChange, and then sends notifications.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace com.renvonix.repository.server
{
	public partial class Repository : com.renvonix.net.RemoteObservable, IRepository, com.renvonix.net.IOrbEventSubscriber
	{
		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual ItemThumbnail createItem(com.renvonix.admin.UserContext userContext, System.String itemReference, com.renvonix.utils.Guid guid, com.renvonix.utils.ISerializedWorkspace initialWorkspace, System.String comment)
		{
			// Declared before the try so the finally block can pop whatever pushMethod returned.
			object profilingHandle = null;
			try
			{
				profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.createItem");
				// Passes a trailing null to createItemLocal; this method has no read-only check
				// and no exception wrapping of its own, so anything createItemLocal throws leaves
				// this method unchanged.
				return createItemLocal(userContext, itemReference, guid, initialWorkspace, comment, null);
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(profilingHandle);
			}
		}

		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual void  deletePermanently(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, System.String[] folderReferences, RepositoryReference[] itemReferences)
		{
			// The two arrays are traced as the literal strings "folderReferences" and
			// "itemReferences", not as their contents.
			object traceHandle = com.renvonix.utils.Tracer.push(this, "deletePermanently", new Object[]{userContext, browserID, "folderReferences", "itemReferences"});
			try
			{
				// When readOnlyMode is set, every modifying operation in this class refuses at once with a
				// read-only error, before any profiling or store access.
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				object profilingHandle = null;
				try
				{
					profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.deletePermanently");

					// Runs before any validation, so the change items for this user and browser
					// are cleared even if a later check throws.
					clearChangeItems(userContext, browserID);
					
					// Collects store references (collection references and item references) for
					// doDestroyObjects, not the fetched collection or item objects.
					com.fenvovio.jgl.SList referencesToDelete = new com.fenvovio.jgl.SList();

					// An empty array skips its whole section; a null array fails on Length and is
					// wrapped by the catch below like any other error.
					if (folderReferences.Length > 0)
					{
						com.fenvovio.jgl.SList storeCollectionReferences = new com.fenvovio.jgl.SList();
						for (int i=0; i < folderReferences.Length; i++)
						{
							String folderReference = folderReferences[i];
							com.renvonix.repository.store.StoreCollectionReference scr = createStoreCollectionReference(folderReference);

							// Only a folder whose own name equals ROOT_RECYCLEBIN is refused here;
							// folders nested below the bin pass this check.
							if (scr.getCollectionName().Equals(ROOT_RECYCLEBIN))
							{
								throw new RepositoryUserException("ERR_REPO_NO_DELETE_RECYCLEBIN", true);
							}

							storeCollectionReferences.add(scr);
						}

						// doObjectsExist maps each reference to a Boolean; references marked false
						// are removed from the list, so missing folders are skipped without error.
						com.fenvovio.jgl.HashMap existingFolderReferences = store.doObjectsExist(storeCollectionReferences);
						com.fenvovio.jgl.ForwardIterator existingItr = existingFolderReferences.start();
						while (! existingItr.atEnd())
						{
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)existingItr.nextElement();
							java.lang.Boolean b = (java.lang.Boolean)pair.second;
							if (! b.booleanValue())
							{
								com.renvonix.repository.store.StoreCollectionReference scr = (com.renvonix.repository.store.StoreCollectionReference)pair.first;
								storeCollectionReferences.remove(scr);
							}
						}
						
						com.fenvovio.jgl.Sequence collections = store.getCollections(storeCollectionReferences, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
						com.fenvovio.jgl.ForwardIterator collItr = collections.start();
						while (! collItr.atEnd())
						{
							com.renvonix.repository.store.StoreCollection collection = (com.renvonix.repository.store.StoreCollection)collItr.nextElement();
							com.renvonix.admin.server.SecureObjectLock3 folderLock = getFolderLock(collection);
							// The first folder that lacks permission 4 aborts the call, and
							// because destruction happens only at the end, nothing has been
							// destroyed yet.
							if (! checkAccess(folderLock, userContext, 4L))
							{
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_DELETE_FOLDER", collection.getCollectionReference().getCollectionName());
							}

							referencesToDelete.add(collection.getCollectionReference());
						}
					}

					if (itemReferences.Length > 0)
					{
						com.fenvovio.jgl.HashMap itemReferencesToRepositoryReferences = new com.fenvovio.jgl.HashMap();
						com.fenvovio.jgl.SList storeItemReferences = new com.fenvovio.jgl.SList();
						for (int i=0; i < itemReferences.Length; i++)
						{
							RepositoryReference repositoryReference = itemReferences[i];
							// Items are looked up by Guid alone, so the folder part of each
							// RepositoryReference plays no role in finding them.
							com.renvonix.repository.store.StoreItemReference storeItemReference = new com.renvonix.repository.store.StoreItemReference(repositoryReference.getGuid());
							storeItemReferences.add(storeItemReference);
							itemReferencesToRepositoryReferences.put(storeItemReference, repositoryReference);
						}

						// As with folders, items that do not exist are dropped from the list and
						// skipped without error.
						com.fenvovio.jgl.HashMap existingReferences = store.doObjectsExist(storeItemReferences);
						com.fenvovio.jgl.ForwardIterator existingRefItr = existingReferences.start();
						while (! existingRefItr.atEnd())
						{
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)existingRefItr.nextElement();
							java.lang.Boolean exists = (java.lang.Boolean)pair.second;
							if (! exists.booleanValue())
							{
								com.renvonix.repository.store.StoreItemReference sir = (com.renvonix.repository.store.StoreItemReference)pair.first;
								storeItemReferences.remove(sir);
							}
						}

						// Only the active version of each item is fetched, so the lock and
						// location checks below use that version.
						com.renvonix.repository.store.StoreWhere storeWhere = com.renvonix.repository.store.StoreWhere.where().isActiveVersion();
						com.fenvovio.jgl.Sequence items = store.getItems(storeItemReferences, storeWhere, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
						com.fenvovio.jgl.ForwardIterator itemItr = items.start();
						while (! itemItr.atEnd())
						{
							com.renvonix.repository.store.StoreItem item = (com.renvonix.repository.store.StoreItem)itemItr.nextElement();
							com.renvonix.admin.server.SecureObjectLock3 itemLock = getItemLock(item);
							if (! checkAccess(itemLock, userContext, 4L))
							{
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_DELETE_ITEM", item.getItemReference().getName());
							}

							// Permanent deletion is allowed only for items whose folder path
							// contains ROOT_RECYCLEBIN; any item outside the bin aborts the whole
							// request with SERVER_ITEM_CANNOT_BE.
							if (item.getItemReference().getCollectionReference().getCollectionPath().IndexOf(ROOT_RECYCLEBIN) == -1)
							{
								throw new RepositoryUserException("SERVER_ITEM_CANNOT_BE", item.getItemReference().getName());
							}

							referencesToDelete.add(item.getItemReference());
						}
					}

					// Skipped when nothing is left to destroy, for example when every given
					// reference was missing.
					if (referencesToDelete.size()>0)
					{
						doDestroyObjects(referencesToDelete);
					}
				}
				catch (Exception e)
				{
					// Every exception, including the RepositoryUserException values thrown above,
					// is wrapped as a Throwable and passed to makeRepositoryException with the
					// localized operation name for delete.
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw makeRepositoryException(t, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_DELETE"), true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(profilingHandle);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}

		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual Thumbnail[] deleteToRecycleBin(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, System.String[] folderReferences, RepositoryReference[] itemReferences, com.renvonix.utils.Guid transactionID)
		{
			// Same tracing pattern as deletePermanently, with transactionID also recorded.
			object traceHandle = com.renvonix.utils.Tracer.push(this, "deleteToRecycleBin", new Object[]{userContext, browserID, "folderReferences", "itemReferences", transactionID});
			try
			{
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}

				object profilingHandle = null;
				try
				{
					profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.deleteToRecycleBin");
					// Holds the fetched StoreCollection and StoreItem objects themselves, which
					// RepoDeleteChangeItem receives below.
					com.fenvovio.jgl.SList referencesToDelete = new com.fenvovio.jgl.SList();
					// Each entry pairs either a folder path string or an item RepositoryReference
					// with its lock, for the notifications sent after the change is recorded.
					com.fenvovio.jgl.SList referencesAndLocksToNotify = new com.fenvovio.jgl.SList();

					if (folderReferences.Length > 0)
					{
						com.fenvovio.jgl.SList storeCollectionReferences = new com.fenvovio.jgl.SList();
						for (int i=0; i < folderReferences.Length; i++)
						{
							String folderReference = folderReferences[i];
							com.renvonix.repository.store.StoreCollectionReference scr = createStoreCollectionReference(folderReference);
							// A folder whose path already contains ROOT_RECYCLEBIN is inside the
							// bin, so it cannot be moved there again.
							if (scr.getCollectionPath().IndexOf(ROOT_RECYCLEBIN) != -1)
							{
								throw new RepositoryUserException("SERVER_CANNOT_DELETE_FOLDER", scr.getCollectionName());
							}

							// The folder named ROOT_RECYCLEBIN itself may not be deleted either.
							if (scr.getCollectionName().Equals(ROOT_RECYCLEBIN))
							{
								throw new RepositoryUserException("ERR_REPO_NO_DELETE_RECYCLEBIN", true);
							}

							storeCollectionReferences.add(scr);
						}

						// Unlike deletePermanently, one missing folder aborts the whole call with
						// SERVER_FOLDER_CANNOT_BE instead of being skipped.
						com.fenvovio.jgl.HashMap existingFolderReferences = store.doObjectsExist(storeCollectionReferences);
						com.fenvovio.jgl.ForwardIterator existingItr = existingFolderReferences.start();
						while (! existingItr.atEnd())
						{
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)existingItr.nextElement();
							java.lang.Boolean b = (java.lang.Boolean)pair.second;
							if (! b.booleanValue())
							{
								com.renvonix.repository.store.StoreCollectionReference scr = (com.renvonix.repository.store.StoreCollectionReference)pair.first;
								throw new RepositoryUserException("SERVER_FOLDER_CANNOT_BE", scr.getCollectionName());
							}
						}
					
						com.fenvovio.jgl.Sequence collections = null;
						// For the repository owner, the collections are fetched with 0 and the
						// first argument set; for anyone else, int.MaxValue and ALL in more
						// positions are passed, and the result is checked for items checked out to
						// another user.
						if (owner.Equals(userContext.getUser()))
						{
							collections = store.getCollections(storeCollectionReferences, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
						}
						else
						{
							collections = store.getCollections(storeCollectionReferences, int.MaxValue, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE);

							// If anything in the fetched collections is checked out to someone
							// other than the caller, the move is refused before any permission
							// check.
							if (this.isAnyItemCheckedOutToOther(userContext.getUser(), collections))
							{
								throw new RepositoryUserException("SERVER_UNABLE_TO_MOVE", true);
							}
						}

						com.fenvovio.jgl.ForwardIterator collItr = collections.start();
						while (! collItr.atEnd())
						{
							com.renvonix.repository.store.StoreCollection collection = (com.renvonix.repository.store.StoreCollection)collItr.nextElement();
							com.renvonix.admin.server.SecureObjectLock3 folderLock = getFolderLock(collection);
							// Each folder needs permission 4; once it passes, the collection and
							// its path-and-lock pair are both queued.
							if (! checkAccess(folderLock, userContext, 4L))
							{
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_DELETE_FOLDER", collection.getCollectionReference().getCollectionName());
							}
							referencesToDelete.add(collection);
							// The raw collection path is kept so that a display reference can be
							// rebuilt from it when notifying.
							referencesAndLocksToNotify.add(new com.fenvovio.jgl.Pair(collection.getCollectionReference().getCollectionPath(), folderLock));
						}
					}

					if (itemReferences.Length > 0)
					{
						com.fenvovio.jgl.HashMap itemReferencesToRepositoryReferences = new com.fenvovio.jgl.HashMap();
						com.fenvovio.jgl.SList storeItemReferences = new com.fenvovio.jgl.SList();
						for (int i=0; i < itemReferences.Length; i++)
						{
							RepositoryReference repositoryReference = itemReferences[i];
							com.renvonix.repository.store.StoreItemReference storeItemReference = new com.renvonix.repository.store.StoreItemReference(repositoryReference.getGuid());
							storeItemReferences.add(storeItemReference);
							itemReferencesToRepositoryReferences.put(storeItemReference, repositoryReference);
						}

						// A missing item aborts the call; the map built above finds the caller's
						// RepositoryReference so that the error can show the item name.
						com.fenvovio.jgl.HashMap existingReferences = store.doObjectsExist(storeItemReferences);
						com.fenvovio.jgl.ForwardIterator existingRefItr = existingReferences.start();
						while (! existingRefItr.atEnd())
						{
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)existingRefItr.nextElement();
							java.lang.Boolean exists = (java.lang.Boolean)pair.second;
							if (! exists.booleanValue())
							{
								com.renvonix.repository.store.StoreItemReference sir = (com.renvonix.repository.store.StoreItemReference)pair.first;
								RepositoryReference rr = (RepositoryReference)itemReferencesToRepositoryReferences.get(sir);
								throw new RepositoryUserException("SERVER_ITEM_CANNOT_BE_1", rr.getItemName());
							}
						}

						com.renvonix.repository.store.StoreWhere storeWhere = com.renvonix.repository.store.StoreWhere.where().isActiveVersion();
						com.fenvovio.jgl.Sequence items = store.getItems(storeItemReferences, storeWhere, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.ALL);
						
						// The owner skips the checked-out test for items, just as for folders.
						if ((! owner.Equals(userContext.getUser())) && this.isAnyItemCheckedOutToOther(userContext.getUser(), items))
						{
							throw new RepositoryUserException("SERVER_UNABLE_TO_MOVE_1", true);
						}

						com.fenvovio.jgl.ForwardIterator itemItr = items.start();
						while (! itemItr.atEnd())
						{
							com.renvonix.repository.store.StoreItem item = (com.renvonix.repository.store.StoreItem)itemItr.nextElement();
							com.renvonix.admin.server.SecureObjectLock3 itemLock = getItemLock(item);
							if (! checkAccess(itemLock, userContext, 4L))
							{
								// The error message uses getItemDisplayName, whereas
								// deletePermanently reports the raw item name.
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_DELETE_ITEM", this.getItemDisplayName(item.getItemReference()));
							}

							// Items already in the bin are refused. The message names the item
							// from its RecycleBin_OriginalLocation property when that property
							// exists, and otherwise uses its current stored name.
							if (item.getItemReference().getCollectionReference().getCollectionPath().IndexOf(ROOT_RECYCLEBIN) != -1)
							{
								String itemName = item.getItemReference().getName();
								com.renvonix.repository.store.StoreProperty originalLocationProp = item.getProperty("RecycleBin_OriginalLocation");
								if (originalLocationProp != null)
								{
									ReferenceParser rp = new ReferenceParser(((System.String)originalLocationProp.getValue()));
									itemName = rp.getItemName();
								}
								throw new RepositoryUserException("SERVER_CANNOT_DELETE_ITEM", itemName);
							}

							referencesToDelete.add(item);
							RepositoryReference repositoryReference = createRepositoryReference(item.getItemReference());
							referencesAndLocksToNotify.add(new com.fenvovio.jgl.Pair(repositoryReference, itemLock));
						}
					}

					if (referencesToDelete.size()>0)
					{
						// All queued folders and items go into a single RepoDeleteChangeItem,
						// recorded under browserID and transactionID; the Thumbnail array cast
						// from recordChange's result is what this method returns.
						RepoDeleteChangeItem repoDeleteChangeItem = new RepoDeleteChangeItem(referencesToDelete, this);
						Thumbnail[] thumbnails = (Thumbnail[])this.recordChange(userContext, browserID, transactionID, repoDeleteChangeItem);

						// Notifications are sent only after recordChange returns, so if recording
						// throws, none are sent.
						System.String notifyUser = userContext.getUser().ToString();
						com.fenvovio.jgl.ForwardIterator noticeItr = referencesAndLocksToNotify.start();
						while (! noticeItr.atEnd())
						{
							com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)noticeItr.nextElement();
							com.renvonix.admin.server.SecureObjectLock3 folderSecureObjectLock3 = (com.renvonix.admin.server.SecureObjectLock3)pair.second;

							// The type of pair.first tells the kinds apart: a RepositoryReference
							// marks an item, a String marks a folder path.
							if (pair.first is RepositoryReference)
							{
								RepositoryReference objectReference = (RepositoryReference)pair.first;
								long requiredPermission = 4L;
								// Builds a message of the form user + destroyed the item "display"
								// and hands it, with permission 4 and the item's lock type, to
								// notifyIfNecessary.
								notifyIfNecessary(folderSecureObjectLock3, requiredPermission, null, folderSecureObjectLock3.secureObjectType, new System.Text.StringBuilder(notifyUser).Append(" destroyed the item \"").Append(objectReference.toDisplayString()).Append("\".").ToString());
							}
							else if (pair.first is System.String)
							{
								System.String s2 = (System.String)pair.first;
								// Keeps only the part of the path after the first occurrence of
								// ROOT_MAIN. That part is added to a parser built from this
								// repository's identifier, which gives the folder's display
								// reference.
								s2 = s2.Substring(s2.IndexOf(ROOT_MAIN)+ROOT_MAIN.Length);
								ReferenceParser rp = com.renvonix.repository.ReferenceParser.createParser(identifier.ToString());
								rp.addFolderToPath(s2);
								long requiredPermission = 4L;
								notifyIfNecessary(folderSecureObjectLock3, requiredPermission, null, folderSecureObjectLock3.secureObjectType, new System.Text.StringBuilder(notifyUser).Append(" destroyed the folder \"").Append(rp.getFolderReferenceForDisplay()).Append("\".").ToString());
							}
						}
					
						return thumbnails;
					}

					// Reached when nothing was queued, for example when both input arrays are
					// empty.
					return	new Thumbnail[0];
				}
				catch (Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw makeRepositoryException(t, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_DELETE"), true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(profilingHandle);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}

		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual void  destroyNote(com.renvonix.admin.UserContext userContext, RepositoryReference repoReference, long id)
		{
			// The note id is traced along with the reference.
			object traceHandle = com.renvonix.utils.Tracer.push(this, "destroyNote", new Object[]{userContext, repoReference, id});
			try
			{
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				object profilingHandle = null;
				try
				{
					profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.destroyNote");
					// The item is looked up by its Guid only.
					com.renvonix.repository.store.StoreItemReference itemRef = new com.renvonix.repository.store.StoreItemReference(repoReference.getGuid());
					com.renvonix.repository.store.StoreItem item = store.getItem(itemRef, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE);
					com.renvonix.admin.server.SecureObjectLock3 itemLock = getItemLock(item);
					// Removing a note needs permission 2 on the item's lock, not the 4 that
					// deletion requires.
					if (! checkAccess(itemLock, userContext, 2L))
					{
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_DELETE_NOTE", repoReference.toDisplayString());
					}

					// If the item has no Note_ID property, nothing is changed and the method
					// returns without error.
					com.renvonix.repository.store.StoreProperty prop = item.getProperty("Note_ID");
					if (prop != null)
					{
						// determine if there is a value to remove
						int index = -1;
						for (int i=0; i < prop.getLength(); i++)
						{
							// Note ids are stored as strings and parsed as Int64, and a value that
							// does not parse throws and is wrapped below. Example: values
							// "3","7","9" with id 7 give index 1.
							long val = System.Int64.Parse((System.String)prop.getValue(i));
							if (val == id)
							{
								index = i;
								break;
							}
						}


						if (index == -1)
						{
							throw new RepositoryUserException("ERR_REPO_COULD_NOT_FIND_NOTE", true);
						}

						// remove this value from all note properties
						com.fenvovio.jgl.SList removeProps = new com.fenvovio.jgl.SList();
						
						// The five Note_ properties are parallel lists, so the same index is
						// removed from each to keep every note's id, author, subject, text and
						// timestamp aligned.
						prop = com.renvonix.repository.store.StoreProperty.removeValue(prop, index);
						removeProps.add(prop);
						
						prop = item.getProperty("Note_Author");
						prop = com.renvonix.repository.store.StoreProperty.removeValue(prop, index);
						removeProps.add(prop);

						prop = item.getProperty("Note_Subject");
						prop = com.renvonix.repository.store.StoreProperty.removeValue(prop, index);
						removeProps.add(prop);

						prop = item.getProperty("Note_Text");
						prop = com.renvonix.repository.store.StoreProperty.removeValue(prop, index);
						removeProps.add(prop);
						
						prop = item.getProperty("Note_Timestamp");
						prop = com.renvonix.repository.store.StoreProperty.removeValue(prop, index);
						removeProps.add(prop);

						// All five shortened properties are written back in one
						// setObjectProperties call.
						this.store.setObjectProperties(item.getItemReference(), removeProps);
					}
				}
				catch (Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw makeRepositoryException(t, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_DESTROY_NOTE"), true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(profilingHandle);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}

		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual RepositoryReference doesItemExist(com.renvonix.admin.UserContext userContext, System.String folderReference, System.String itemName, int itemType)
		{
			object traceHandle = com.renvonix.utils.Tracer.push(this, "doesItemExist", new Object[]{userContext, folderReference, itemName, itemType});
			try
			{
				// No readOnlyMode check here, since this method only reads.
				object profilingHandle = null;
				try
				{
					profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.doesItemExist");
					com.renvonix.repository.store.StoreCollectionReference scr = createStoreCollectionReference(folderReference);
					
					// check access to folder
					com.renvonix.repository.store.StoreCollection sc = store.getCollection(scr, 0, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.ALL, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					com.renvonix.admin.server.SecureObjectLock3 folderLock = getFolderLock(sc);
					// Requires permission 1 on the folder; without it, the method throws instead
					// of revealing whether the item exists.
					if (! checkAccess(folderLock, userContext, 1L))
					{
						ReferenceParser rp = new ReferenceParser(folderReference);
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_READ_FOLDER", rp.getFolderReferenceForDisplay());
					}

					// Builds the item reference from the collection reference returned by the
					// store, not from scr.
					com.renvonix.repository.store.StoreCollectionReference scr2 = sc.getCollectionReference();
					com.renvonix.repository.store.StoreItemReference sir = new com.renvonix.repository.store.StoreItemReference(scr2, itemName, itemType);

					// If the store throws StoreException here, or in any earlier store call such
					// as getCollection, the catch below returns null instead of an error.
					com.renvonix.repository.store.StoreItem si = store.getItem(sir, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE, com.renvonix.repository.store.StoreWhere.NONE);
					return createRepositoryReference(si.getItemReference());
				}
				catch (com.renvonix.repository.store.StoreException)
				{
					// no item
					return null;
				}
				catch (Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					// Other failures are wrapped with a null operation name.
					throw makeRepositoryException(t, null, true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(profilingHandle);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}

		/// <exception cref="RepositoryException"> thrown if an exception occurs while making the request 
		/// 	properly
		/// </exception>
		public virtual com.fenvovio.jgl.HashMap doItemsExist(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence itemReferences)
		{
			object traceHandle = com.renvonix.utils.Tracer.push(this, "doItemsExist", new Object[]{userContext, itemReferences});
			try
			{
				object profilingHandle = null;
				try
				{
					profilingHandle = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.doItemsExist");
					com.fenvovio.jgl.SList storeItemReferences = new com.fenvovio.jgl.SList();
					com.fenvovio.jgl.ForwardIterator itemItr = itemReferences.start();
					while (! itemItr.atEnd())
					{
						RepositoryReference rr = (RepositoryReference)itemItr.nextElement();
						// Each item reference string is split into folder and item name and
						// rebuilt as a store reference with the caller's item type; no permission
						// check is made here.
						com.renvonix.repository.ReferenceParser rp = new com.renvonix.repository.ReferenceParser(rr.getItemReference());
						com.renvonix.repository.store.StoreCollectionReference scr = createStoreCollectionReference(rp.getFolderReference());
						com.renvonix.repository.store.StoreItemReference sir = new com.renvonix.repository.store.StoreItemReference(scr, rp.getItemName(), rr.getItemType());
						storeItemReferences.add(sir);
					}

					// All references are resolved in one store call; getNewReferenceFor returns
					// null for those not found.
					com.renvonix.repository.store.StoreMapping sm = store.getFullFledgedItemReferences(storeItemReferences);

					com.fenvovio.jgl.HashMap returnMap = new com.fenvovio.jgl.HashMap();
					itemItr = storeItemReferences.start();
					while (! itemItr.atEnd())
					{
						com.renvonix.repository.store.StoreItemReference sir = (com.renvonix.repository.store.StoreItemReference)itemItr.nextElement();
						com.renvonix.repository.store.StoreItemReference newSir = (com.renvonix.repository.store.StoreItemReference)sm.getNewReferenceFor(sir);
						if (newSir != null)
						{
							RepositoryReference scr = createRepositoryReference(sir);
							RepositoryReference newScr = createRepositoryReference(newSir);
							// Only found items enter the map, keyed by the reference rebuilt from
							// the partial store reference. Example: three inputs with one missing
							// give a map of two entries.
							returnMap.put(scr, newScr);
						}
					}
					
					return returnMap;
				}
				catch (Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw makeRepositoryException(t, null, true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(profilingHandle);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(traceHandle);
			}
		}
	}
}
