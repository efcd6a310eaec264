using System;
using com.fenvovio.jgl;

using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.repository.store;
using com.renvonix.server;
using com.renvonix.utils;

namespace com.renvonix.repository.server
{
	// ***** com.renvonix.repository.server.Repository *****

	/**A Repository object stores and manages the version control of files.
	@POP_ALERT_NONE
	@version 2.1.0
	*/
	public partial class Repository: com.renvonix.net.RemoteObservable, com.renvonix.repository.IRepository, com.renvonix.net.IOrbEventSubscriber
	{
		/**Renames the file and/or folder specified by the given repository reference to the given new name.
		@param userContext the current user context
		@param repoReference the file or folder to be renamed
		@param newName the new name for the item
		@param transactionID the ID that identifies a set of changes to the repository
		@exception RepositoryException if an error occurs
		@exception RepositoryUserException if access is denied
		@version 2.1.0
		@POP_ALERT_NONE
		*/
		public virtual void renameItem
		(	com.renvonix.admin.UserContext userContext
		,	com.renvonix.utils.Guid browserID
		,	RepositoryReference repoReference
		,	string newName
		,	com.renvonix.utils.Guid transactionID
		)
		{
			// Trace and profiling are popped in nested finally blocks, so both stacks stay
			// balanced even when the read-only check throws before profiling begins; the profiling
			// token starts null for that case.
			object _f = Tracer.push(this,"renameItem",new object[] {userContext,browserID,repoReference,newName,transactionID});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.renameItem");

					// Rename needs access right 2, the same right that setItemProperties and
					// setVersionProperties demand; notifyIfNecessary is passed the same value so
					// notification matches the right that was checked.
					long accessRight = 2L;

					StoreItemReference itemr = new StoreItemReference(repoReference.getGuid());
					// The lock is read from the item as fetched here, before any change, so
					// permission is judged against the item's current policy.
					StoreItem item = store.getItem(itemr, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);

					// check access rights
					SecureObjectLock3 @lock = getItemLock(item);
					if (!checkAccess(@lock, userContext, accessRight))
					{
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_RENAME_ITEM", repoReference.toDisplayString());
					}

					// The item's own reference replaces the GUID-only reference so that the folder
					// and item type are known for the duplicate-name check.
					itemr = item.getItemReference();
					StoreCollectionReference colr = itemr.getCollectionReference();

					// ensure that the proposed name doesn't already exist as a file in this folder
					itemr = new StoreItemReference(colr, newName, itemr.getItemType());
					if (store.doesExist(itemr))
					{
						// This message is a literal sentence rather than a key, unlike the other
						// user exceptions here, and is passed with false as its second argument.
						throw new RepositoryUserException("Cannot rename " + repoReference.getItemName() + ".\nA file with the name you specified already exists. Specify a different filename.", false);
					}

					// record the change
					RepoRenameItemChangeItem change = new RepoRenameItemChangeItem(item.getItemReference(), newName, this);
					// The rename is applied through recordChange with the browser and transaction
					// IDs, so it can later be found again by undo for that same pair.
					recordChange(userContext, browserID, transactionID, change);

					string userNameAndDisplay = userContext.getUser().toShortestString();

					// Notification is sent only after the change is recorded, so a failed rename
					// never produces a "renamed" message.
					notifyIfNecessary(@lock, accessRight, repoReference, @lock.secureObjectType, userNameAndDisplay + " renamed the object \"" + repoReference.toDisplayString() + "\" to \"" + newName + "\".");
				}
				catch (System.Exception ex)
				{
					// Any failure, including the user exceptions thrown above, is passed through
					// makeRepositoryException with the localized operation name.
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_RENAME"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Renames the repository to the given new identifier.
		@param userContext the current user context
		@param identifier the new RepositoryIdentifier of this Repository
		@exception RepositoryException if an error occurs
		@exception RepositoryUserException if the user context does not match the repository owner
		@version 2.1.0
		@POP_ALERT_NONE
		*/
		public virtual void renameRepository
		(	com.renvonix.admin.UserContext userContext
		,	RepositoryIdentifier identifier
		)
		{
			object _f = Tracer.push(this,"renameRepository",new object[] {userContext,identifier});
			try
			{
				// only the owner can rename the repository
				if (!userContext.getUser().Equals(this.owner))
				{
					throw new RepositoryUserException("ERR_REPO_REPO_RENAME_NOT_OWNER", true);
				}
				if (repositoryRenameHandler != null)
				{
					// The handler receives the old identifier (this.identifier) and the new one
					// before the field is overwritten; if the handler throws, the identifier stays
					// unchanged.
					repositoryRenameHandler.execute(owner, this.identifier, identifier);
				}
				this.identifier = identifier;
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Restores the folders and items specified by the given reference lists to their original locations in the store.
		@param userContext the current user context
		@param browserID used to identify the distributed browser in an event
		@param folderReferences an array of strings representing references to folders
		@param itemReferences an array of strings representing references to files
		@param transactionID the ID that identifies a set of changes to the repository
		@return a thumbnail for each item that has been restored
		@exception RepositoryException if an error occurs
		*/
		public virtual Thumbnail[] restore
		(	com.renvonix.admin.UserContext userContext
		,	com.renvonix.utils.Guid browserID
		,	String[] folderReferences
		,	RepositoryReference[] itemReferences
		,	com.renvonix.utils.Guid transactionID
		)
		{
			// The two reference arrays are logged by name rather than by content.
			object _f = Tracer.push(this,"restore",new object[] {userContext,browserID,"folderReferences","itemReferences",transactionID});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.restore");

					// record the change
					RepoRestoreChangeItem change = new RepoRestoreChangeItem(userContext, folderReferences, itemReferences, this);
					// The change item performs the restore; its result is cast to the thumbnail
					// array returned to the caller, one thumbnail per restored item.
					return (Thumbnail[]) recordChange(userContext, browserID, transactionID, change);
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_RESTORE"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Rolls back the given repository item to the given version number.
		@param userContext the current user context
		@param repoReference the repository item to be rolled back
		@param versionNumber the number of the version to which the item should be rolled back
		@exception RepositoryException if an error occurs
		@exception RepositoryUserException if access is denied
		@version 2.1.0
		@POP_ALERT_NONE
		*/
		public virtual void rollbackItem
			(com.renvonix.admin.UserContext userContext,
			 RepositoryReference repoReference,
			 int versionNumber)
		{
			// The int version number is boxed as a Java Integer so it can be logged.
			object _f = Tracer.push(this,"rollbackItem",new object[] {userContext,repoReference,new java.lang.Integer(versionNumber)});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.rollbackItem");

					StoreItemReference item_ref = new StoreItemReference(repoReference.getGuid());
					// All versions are loaded, because every version newer than the target must be
					// found and its sizes summed.
					StoreItem item = store.getItem(item_ref,
						StoreWhere.ALL,
						StoreWhere.ALL,
						StoreWhere.ALL);

					// check access rights
					SecureObjectLock3 @lock = getItemLock(item);
					// Rollback needs access right 4.
					if (!checkAccess(@lock, userContext, 4L))
					{
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_ROLLBACK", repoReference.toDisplayString());
					}

					// Determine if the rollback is to be performed on a checked out object, which is not allowed. If the rollback is to be performed on
					// a object that is checked out, then the rollback must be canceled as a rollback of a checked out object could violate the integrity
					// of the repository. Rollback does not release the lock on a checked out subassembly.
					BoundUser boundUser = this.isItemLocked(item);
					if (boundUser != null)
					{
						throw new RepositoryUserException("SERVER_ROLLBACK_CANNOT_BE", repoReference.toDisplayString());
					}

					// These running totals collect the sizes of the versions being removed so the
					// item-level totals can be reduced by them; a version that lacks a size
					// property adds nothing.
					long deltaTotalSize = 0L;
					long deltaTransferSize = 0L;

					SList delVersions = new SList();
					Sequence versions = item.getVersions();
					ForwardIterator iter = versions.start();
					while(!iter.atEnd())
					{
						StoreVersion storeVersion = (StoreVersion) iter.nextElement();
						StoreVersionReference objr = storeVersion.getVersionReference();
						// Only versions strictly above versionNumber are removed; the target
						// version itself is kept. If versionNumber is at or above the newest
						// version, nothing is deleted and the sizes are rewritten unchanged.
						if (objr.getVersionNumber() > versionNumber)
						{
							delVersions.add(objr);
							StoreProperty prop = storeVersion.getProperty("TotalSize");
							if (prop != null)
							{
								// Size properties are stored as strings; a non-numeric value
								// throws and aborts the rollback before anything is deleted.
								deltaTotalSize += java.lang.Long.parseLong((System.String) prop.getValue());
							}
							prop = storeVersion.getProperty("TransferSize");
							if (prop != null)
							{
								deltaTransferSize += java.lang.Long.parseLong((System.String) prop.getValue());
							}
						}
					}

					// Versions are deleted before the item's size properties are rewritten; if the
					// property update fails, the versions are already gone.
					store.deleteObjects(delVersions);

					StoreProperty prop2 = item.getProperty("TotalSize");
					// A missing item-level size counts as 0. Example: a TotalSize of 900 with
					// removed versions of 300 and 200 becomes 400. The result can go negative if
					// the item's total is smaller than the sum of its versions.
					long totalSize = prop2 == null ? 0 : java.lang.Long.parseLong((System.String) prop2.getValue());
					prop2 = item.getProperty("TransferSize");
					long transferSize = prop2 == null ? 0 : java.lang.Long.parseLong((System.String) prop2.getValue());

					SList newProperties = new SList();
					newProperties.add(new StoreProperty("TotalSize",
						0,
						System.Convert.ToString(totalSize - deltaTotalSize)));
					newProperties.add(new StoreProperty("TransferSize",
						0,
						System.Convert.ToString(transferSize - deltaTransferSize)));

					store.setObjectProperties(item_ref, newProperties);
					// Listeners are told the item changed only after both the deletion and the
					// size update succeed.
					noteChanges(new ItemEvent(ItemEvent.TYPE_ITEM_UPDATE, new Object[] {repoReference}));

				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_ROLLBACK"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Sets the folder-level SecureObjectLock for the given folder.
		* The two bits of policyFlags correspond to access and notification,
		* respectively. A bit set to '0' means that the corresponding policy
		* will not be changed (i.e. keep the policy bound to the folder, if
		* it exists, otherwise append the new policy); while a bit set to '1'
		* means that the corresponding policy should be cleared for the folder
		* before applying the new policy.
		@param userContext the current user context
		@param folderReference a colon-delimited string representing the repository structure of the target folder, obtained from ReferenceParser.getStoreCollectionReference()
		@param policy an array of various policies
		@param policyFlags to specify which policy(s) should be cleared
		@exception RepositoryException if an error occurs
		@exception RepositoryUserException if access is denied
		@version 4.2.2
		@POP_ALERT_NONE
		*/
		public virtual void setFolderPolicy
			(com.renvonix.admin.UserContext userContext,
			 String folderReference,
			 SecureObjectPolicy policy,
			 int policyFlags)
		{
			object _f = Tracer.push(this,"setFolderPolicy",new object[] {userContext,folderReference,policy,new java.lang.Integer(policyFlags)});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.setFolderPolicy");

					// Folder and item policy changes both require access right 8, which is also
					// the right reported to notifyIfNecessary.
					long accessRight = 8L;

					StoreCollectionReference colr = createStoreCollectionReference(folderReference);
					StoreCollection col = store.getCollection(colr, 0,
						StoreWhere.ALL,
						StoreWhere.NONE,
						StoreWhere.NONE,
						StoreWhere.ALL,
						StoreWhere.NONE,
						StoreWhere.NONE);

					// check access rights
					SecureObjectLock3 @lock = getFolderLock(col);
					// Permission is judged against the folder's existing lock, not against the new
					// policy being applied.
					if (!checkAccess(@lock, userContext, accessRight))
					{
						ReferenceParser cp = new ReferenceParser(folderReference);
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_AS_ADMIN_FOR_FOLDER", cp.getFolderReferenceForDisplay());
					}

					// set the lock for the given folder and its descendants
					SecureObjectLock3 policyLock = com.renvonix.server.ServerContext.getSingleton().getAdmin().policyToLock(owner, policy);
					// policyFlags decides, for access and notification separately, whether the
					// existing folder policy is cleared before the new one is applied.
					setFolderLock(colr, policyLock, policyFlags);

					string userNameAndDisplay = userContext.getUser().toShortestString();
					ReferenceParser parser = new ReferenceParser(folderReference);
					notifyIfNecessary(@lock, accessRight, null, @lock.secureObjectType, userNameAndDisplay + " modified the Access/Notification policy for the folder \"" + parser.getFolderReferenceForDisplay() + "\"");
				}
				catch (PrincipalsNotFoundException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_SET_FOLDER_POLICY"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Sets the item-level SecureObjectLock for the item specified by the given repository reference.
		@param userContext the current user context
		@param repoReference the repository reference of the item
		@param policy an array of various policies
		@exception RepositoryException if an error occurs
		@exception RepositoryUserException if access is denied
		@version 2.1.1
		@POP_ALERT_NONE
		*/
		public virtual void setItemPolicy
			(com.renvonix.admin.UserContext userContext,
			 RepositoryReference repoReference,
			 SecureObjectPolicy policy)
		{
			object _f = Tracer.push(this,"setItemPolicy",new object[] {userContext,repoReference,policy});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.setItemPolicy");

					long accessRight = 8L;

					StoreItemReference itemr = new StoreItemReference(repoReference.getGuid());
					StoreItem item = store.getItem(itemr,
						StoreWhere.NONE,
						StoreWhere.ALL,
						StoreWhere.NONE);

					// check access rights
					SecureObjectLock3 @lock = getItemLock(item);
					if (!checkAccess(@lock, userContext, accessRight))
					{
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_AS_ADMIN_FOR_ITEM", repoReference.toDisplayString());
					}

					// set the lock for the given item and its versions
					SecureObjectLock3 policyLock = com.renvonix.server.ServerContext.getSingleton().getAdmin().policyToLock(owner, policy);
					// The new lock is written with the GUID-only item reference built at the start
					// of the method.
					setItemLock(itemr, policyLock);

					string userNameAndDisplay = userContext.getUser().toShortestString();
					notifyIfNecessary(@lock, accessRight, repoReference, @lock.secureObjectType, userNameAndDisplay + " modified the Access/Notification policy for the object \"" + repoReference.toDisplayString() + "\".");
				}
				catch (PrincipalsNotFoundException)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_SET_ITEM_POLICY"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Changes the properties of a repository item.
		@param userContext the current user context
		@param repoReference the repository reference of this item
		@param properties the properties to be changed
		@return a thumbnail for the changed item
		@exception RepositoryException if an error occurs
		*/
		public virtual ItemThumbnail setItemProperties
		(	UserContext userContext
		,	RepositoryReference repoReference
		,	com.fenvovio.jgl.Sequence properties
		)
		{
			object _f = Tracer.push(this,"setItemProperties",new object[] {userContext,repoReference,properties});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.setItemProperties");
					StoreItemReference itemr = new StoreItemReference(repoReference.getGuid());
					// Only the active version is loaded, because its properties are the ones being
					// changed.
					StoreWhere where = StoreWhere.@where().isActiveVersion();
					StoreItem item = store.getItem(itemr, where, StoreWhere.ALL, StoreWhere.ALL);

					// check access rights
					SecureObjectLock3 @lock = getItemLock(item);
					if (!checkAccess(@lock, userContext, 2L))
					{
						throw new RepositoryUserException("SERVER_UNABLE_TO_CHANGE", repoReference.toDisplayString());
					}

					SList newProperties = new SList();

					ForwardIterator iter1 = properties.start();
					while(!iter1.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) iter1.nextElement();
						// Each pair becomes a property named by its first element, holding its
						// second; a non-string first element fails the cast and aborts the whole
						// call.
						StoreProperty prop = new StoreProperty((System.String) pair.first, 1, pair.second);
						newProperties.add(prop);
					}

					StoreVersion version = item.getVersion(item.getActiveVersionNumber());
					// Properties are written to the store first, then copied into the loaded
					// version, so the returned thumbnail reflects them.
					store.setObjectProperties(version.getVersionReference(), newProperties);

					version.updateProperties(newProperties);

					return createItemThumbnail(item);
				}
				catch (System.Exception ex)
				{
					// No operation name is given to makeRepositoryException here, unlike most
					// other methods.
					throw makeRepositoryException(ex, null, true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Sets the properties of a specific version of a repository item.
		@param userContext the current user context
		@param repoReference a repository reference to one version of a repository item
		@param properties the properties to be set
		@return a thumbnail for the chaged version
		@exception RepositoryException if an error occurs
		*/
		public virtual ItemThumbnail setVersionProperties
		(	UserContext userContext
		,	RepositoryVersionReference repoReference
		,	com.fenvovio.jgl.Sequence properties
		)
		{
			object _f = Tracer.push(this,"setVersionProperties",new object[] {userContext,repoReference,properties});
			object _profilingToken = null;
			try
			{
				// check if the repository is read-only
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.setVersionProperties");

					StoreItemReference itemr = new StoreItemReference(repoReference.getGuid());
					StoreItem item = store.getItem(itemr, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);

					// check access rights
					SecureObjectLock3 @lock = getItemLock(item);
					if (!checkAccess(@lock, userContext, 2L))
					{
						throw new RepositoryUserException("SERVER_UNABLE_TO_CHANGE", repoReference.toDisplayString());
					}

					SList newProperties = new SList();

					ForwardIterator iter1 = properties.start();
					while(!iter1.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) iter1.nextElement();
						StoreProperty prop = new StoreProperty((System.String) pair.first, 1, pair.second);
						newProperties.add(prop);
					}

					// The version is chosen from the reference's version number rather than the
					// active version; all versions were loaded so that any one can be found.
					StoreVersion version = item.getVersion(repoReference.getVersionNumber());
					store.setObjectProperties(version.getVersionReference(), newProperties);

					version.updateProperties(newProperties);

					ItemThumbnail thumb = createItemThumbnail(item);
					// History is added to the thumbnail here, because a change to a non-active
					// version shows only in the history.
					addHistoryToItemThumbnail(thumb, item);
					return thumb;
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, null, true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Undoes the chosen repository operation
		@param userContext the current user context
		@param browserID the ID of the browser who stack this change item on the undo stack
		@param transactionID an integer that identifies a set of changes to the repository from the main view
		@return a value specific to the repository change item(may be nothing)
		@exception Exception if an error occurs
		*/
		public virtual System.Object undo
		(	UserContext userContext
		,	com.renvonix.utils.Guid browserID
		,	com.renvonix.utils.Guid transactionID
		)
		{
			object _f = Tracer.push(this,"undo",new object[] {userContext,browserID,transactionID});
			object _profilingToken = null;
			try
			{
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.undo");
					// The change item is found by user, browser and transaction, matching the IDs
					// that recordChange was given; undo performs no read-only or access check of
					// its own.
					RepositoryChangeItem changeItem = getChangeItem(userContext, browserID, transactionID);
					return changeItem.performUnapply();
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_UNDO"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}

		/**Undo the given operation.
		@param userContext the current user context
		@param undoMoveManifest contains references to all items affected by undoing a given move operation
		@param targetFolderReference a colon-delimited string representing the repository structure of the target folder, obtained from ReferenceParser.getStoreCollectionReference()
		@param transactionGUID the ID that identifies a set of changes to the repository
		@return the manifest data requires to redo the given undo operation
		@exception RepositoryException if a problem occurs
		*/
		public virtual com.fenvovio.jgl.Pair undoMove
		(	UserContext userContext
		,   MoveManifest undoMoveManifest
		,	String targetFolderReference
		,	com.renvonix.utils.Guid transactionGUID
		,	IBusyBodyItem busyBody
		,	String[] folderReferencesToReturn
		,	RepositoryReference[] itemReferencesToReturn
		,	String undoTargetFolderReference
		)
		{
			object _f = Tracer.push(this,"undoMove",new object[] {userContext,undoMoveManifest,targetFolderReference,transactionGUID,busyBody,"folderReferencesToReturn","itemReferencesToReturn",undoTargetFolderReference});
			object _profilingToken = null;
			try
			{
				try
				{
					_profilingToken = Profiling.pushMethod("REPOSITORY.undoMove");

					// The two reference arrays and the undo target folder are handed on unchanged
					// to doUndoMove, whose result is the manifest needed to redo.
					return doUndoMove(userContext, undoMoveManifest, targetFolderReference, transactionGUID, busyBody, folderReferencesToReturn, itemReferencesToReturn, undoTargetFolderReference);
				}
				catch (System.Exception ex)
				{
					throw makeRepositoryException(ex, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_REPO_OP_UNDO"), true);
				}
				finally
				{
					Profiling.popMethod(_profilingToken);
				}
			}
			finally
			{
				Tracer.pop(_f);
			}
		}
	}
}
