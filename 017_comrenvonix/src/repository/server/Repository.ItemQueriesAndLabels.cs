/*
 * Serves repository items to clients as workspaces and applies labels to items and folders. Each
 * method checks the item's security lock through `checkAccess`, where access bit 1 guards reads
 * and bit 2 guards updates. Workspace requests also reject missing items and items in the recycle
 * bin. When the repository is not read-only, the workspace methods post a deferred access-record
 * transaction to the store before building the `SerializedWorkspace` from an uncompressed copy of
 * the version file plus its `Profile`. Most methods wrap their body in `Tracer` and `Profiling`
 * push/pop pairs and turn failures into `makeRepositoryException` results, but read-only
 * rejections are thrown before the inner try and so are not wrapped.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.IO;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;

using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.net;
using com.renvonix.net.dom;
using com.renvonix.server;
using com.renvonix.utils;
using com.renvonix.repository.store;


namespace com.renvonix.repository.server
{
	public partial class Repository : com.renvonix.net.RemoteObservable, IRepository, com.renvonix.net.IOrbEventSubscriber
	{		

		/// <summary>
		/// Returns the item's thumbnail paired with a workspace of its active version. With
		/// `forUpdate` the caller needs write access and the item is locked for them. With
		/// `includeHistory` every version is loaded and the history is added to the thumbnail.
		/// </summary>
		public virtual Pair getItemCurrentWorkspace(UserContext userContext, RepositoryReference repoReference, System.Boolean forUpdate, System.Boolean includeHistory)
		{			
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getItemCurrentWorkspace";
			// The booleans are boxed into `java.lang.Boolean` so the trace receives plain objects;
			// the handle returned here must be popped in the outer finally.
			System.Object[] methodParams = new System.Object[]{userContext, repoReference, new java.lang.Boolean(forUpdate), new java.lang.Boolean(includeHistory)}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				// This runs outside the inner try, so the read-only error reaches the caller as
				// is, without passing through `makeRepositoryException`.
				if (readOnlyMode && forUpdate)
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);

				try
				{
					methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getItemCurrentWorkspace");

					StoreItemReference sitemRef = new StoreItemReference(repoReference.getGuid());

					// Checking existence first gives the caller an error that names the item
					// instead of whatever `getItem` would raise for an unknown reference.
					if (!store.doesExist(sitemRef))
						throw new RepositoryUserException("SERVER_THE_FOLLOWING_ITEM", repoReference.toDisplayString());

					// For example, `includeHistory` false loads only the active version, while
					// true loads every version so `addHistoryToItemThumbnail` has them all to work
					// with.
					StoreWhere storeWhere = !includeHistory ? StoreWhere.where().isActiveVersion() : StoreWhere.ALL;
					StoreItem sitem = store.getItem(sitemRef, storeWhere, StoreWhere.ALL, StoreWhere.ALL);

					// Items in the recycle bin are refused even to users who hold access; the
					// error names the item by its recycle-bin reference.
					if (enclosingInstance.isInRecycleBin(sitem.getItemReference()))
					{
						RepositoryReference repoRefInRecycle = enclosingInstance.createRepositoryReferenceForItemInRecycleBin(sitem);
						throw new RepositoryUserException("ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN", repoRefInRecycle.getItemName());
					}

					SecureObjectLock3 itemLock = enclosingInstance.getItemLock(sitem);

					// Update needs access bit 2 and fails with
					// `DoNotHaveWritePermissionException`; a plain read needs bit 1 and fails with
					// a user exception.
					if (forUpdate)
					{
						if (!enclosingInstance.checkAccess(itemLock, userContext, 2L))
							throw new DoNotHaveWritePermissionException(repoReference.toDisplayString());
					}
					else
					{
						if (!enclosingInstance.checkAccess(itemLock, userContext, 1L))
							throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_GET_READABLE_WORKSPACE", repoReference.toDisplayString());
					}

					// The version is picked by the item's active version number, which matches the
					// version that the active-version filter loaded.
					StoreVersion sversion = sitem.getVersion(sitem.getActiveVersionNumber());

					// In read-only mode neither a lock nor an access record is written;
					// `forUpdate` is always false here then, because of the early check.
					if (!readOnlyMode)
					{
						// Append transaction for activity log later
						if (forUpdate)
							doLockItem(sitem, userContext, true);

						java.util.Date dateTime = new java.util.Date();
						IStoreTransaction transaction = new RecordAccessTransaction(this, dateTime, userContext, sitem, sversion);

						// The access record is handed to the store as a deferred transaction
						// rather than applied inside this call.
						store.postDeferredTransaction(transaction);
					}

					// The thumbnail is built before the history is added, so the history is
					// attached to this same object.
					ItemThumbnail thumbnail = createItemThumbnail(sitem);

					if (includeHistory) 
						enclosingInstance.addHistoryToItemThumbnail(thumbnail, sitem);

					Profile profile = createProfile(sversion);
					// The workspace reads an uncompressed copy of the stored version file, not the
					// stored file itself.
					java.io.File file = getUncompressedFile(sversion.getFile());
					ISerializedWorkspace workspace = new SerializedWorkspace(file, profile);

					return new com.fenvovio.jgl.Pair(thumbnail, workspace);				
				}
				catch (System.Exception ie)
				{
					// Every failure inside the inner try, including the user exceptions thrown
					// above, is rethrown as the exception `makeRepositoryException` builds.
					throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				}
				finally
				{
					com.renvonix.utils.Profiling.popMethod(methodProfile);
				}
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Builds the item's security policy for the user and reports through `adminOut`, when
		/// given, whether that user may change it. Only read access (bit 1) is required to view it.
		/// </summary>
		public virtual SecureObjectPolicy getItemPolicy(UserContext userContext, RepositoryReference repoReference, Out adminOut)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getItemPolicy";
			System.Object[] methodParams = new System.Object[]{userContext, repoReference, adminOut}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getItemPolicy");

				StoreItemReference itemRef = new StoreItemReference(repoReference.getGuid());
				// Unlike the workspace methods, this path makes no existence or recycle-bin check
				// before reading the lock.
				StoreItem item = store.getItem(itemRef, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);

				SecureObjectLock3 itemLock = enclosingInstance.getItemLock(item);

				if (!enclosingInstance.checkAccess(itemLock, userContext, 1L))
					throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_FOR_ITEM_POLICY", repoReference.toDisplayString());

				com.renvonix.admin.BoundUser user = userContext.getUser();
				// The repository owner gets `writePerm` regardless of the lock; anyone else needs
				// access bit 8 on the item lock.
				bool writePerm = user.Equals(enclosingInstance.owner) || enclosingInstance.checkAccess(itemLock, userContext, 8L) ? true : false;

				//Signal client on obj write access
				if (adminOut != null)
					adminOut.setArgument(new java.lang.Boolean(writePerm));

				// The admin service turns the lock into a policy, using the owner, the user and
				// the computed `writePerm`.
				return com.renvonix.server.ServerContext.getSingleton().getAdmin().lockToPolicy(enclosingInstance.owner, user, writePerm, itemLock);
			}
			catch (System.Exception ie)
			{
				throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(methodProfile);
				com.renvonix.utils.Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Returns a workspace for one numbered version rather than the active one. On the update
		/// path only write permission is checked: no lock is taken, and a read-access record is
		/// posted.
		/// </summary>
		public virtual ISerializedWorkspace getItemVersionWorkspace(UserContext userContext, RepositoryReference repoReference, System.Int32 versionNumber, System.Boolean forUpdate)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getItemVersionWorkspace";
			System.Object[] methodParams = new System.Object[]{userContext, repoReference, new java.lang.Integer(versionNumber), new java.lang.Boolean(forUpdate)}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				if (readOnlyMode && forUpdate)
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);

				try
				{
					methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getItemVersionWorkspace");

					StoreItemReference sitemRef = new StoreItemReference(repoReference.getGuid());

					if (!store.doesExist(sitemRef))
						throw new RepositoryUserException("SERVER_THE_FOLLOWING_ITEM", repoReference.toDisplayString());

					// The store filter matches versions by their `__VersionNumber` property
					// against `versionNumber`, so the item is loaded with that version available.
					StoreWhere versionWhere = StoreWhere.where().hasProperty("__VersionNumber", 1, versionNumber);
					StoreItem sitem = store.getItem(sitemRef, versionWhere, StoreWhere.ALL, StoreWhere.ALL);

					if (enclosingInstance.isInRecycleBin(sitem.getItemReference()))
					{
						RepositoryReference repoRefInRecycle = enclosingInstance.createRepositoryReferenceForItemInRecycleBin(sitem);
						throw new RepositoryUserException("ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN", repoRefInRecycle.getItemName());
					}

					SecureObjectLock3 itemLock = enclosingInstance.getItemLock(sitem);

					if (forUpdate)
					{
						if (!enclosingInstance.checkAccess(itemLock, userContext, 2L))
							throw new DoNotHaveWritePermissionException(repoReference.toDisplayString());
					}
					else
					{
						if (!enclosingInstance.checkAccess(itemLock, userContext, 1L))
							throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_GET_READABLE_WORKSPACE", repoReference.toDisplayString());
					}

					// The version comes from the requested number; `sitem.getVersion` is relied on
					// to find the version the filter above loaded.
					StoreVersion sversion = sitem.getVersion(versionNumber);

					if (!readOnlyMode)
					{
						// Append transaction for activity log later
						java.util.Date dateTime = new java.util.Date();
						// Unlike `getItemCurrentWorkspace`, this posts a read-access record even
						// when `forUpdate` is true, and it never calls `doLockItem`.
						IStoreTransaction transaction = new RecordReadAccessTransaction(this, dateTime, userContext, sitem, sversion);

						store.postDeferredTransaction(transaction);
					}

					SerializedWorkspace serializedWorkspace;
					Profile profile = createProfile(sversion);
					java.io.File file = getUncompressedFile(sversion.getFile());
					serializedWorkspace = new SerializedWorkspace(file, profile);

					return serializedWorkspace;
				}
				catch (System.Exception ie)
				{
					throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				}
				finally
				{
					Profiling.popMethod(methodProfile);
				}
			}
			finally
			{
				Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Batch form of `getItemVersionWorkspace`. It groups the requested version references by
		/// item, loads all items in one store call, and checks every item before recording
		/// anything. It returns a map from each caller reference to a pair of workspace and version
		/// reference.
		/// </summary>
		public virtual HashMap getItemsVersionWorkspace(UserContext userContext, Sequence repoVersionReferences, System.Boolean forUpdate)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getItemsVersionWorkspace";
			System.Object[] methodParams = new System.Object[]{userContext, repoVersionReferences, new java.lang.Boolean(forUpdate)}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				if (readOnlyMode && forUpdate)
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);

				try
				{
					methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getItemsVersionWorkspace");

					HashMap workspacePairMap = new HashMap();
					// put a set in a hash map to make sure not to convert a already converted ref twice!
					HashMap storeToClientRVersionHashMap = new HashMap();
					// `sitemRefs` keeps each distinct item once, in first-seen order, for the
					// single `getItems` call.
					com.fenvovio.jgl.Array sitemRefs = new com.fenvovio.jgl.Array();

					ForwardIterator it = repoVersionReferences.start();
					while (!it.atEnd())
					{
						RepositoryVersionReference rvr = (RepositoryVersionReference) it.nextElement();
						StoreItemReference sitemRef = new StoreItemReference(rvr.getGuid());

						// Example: requests A v1, A v2, B v1 and A v1 give `sitemRefs` [A, B] and
						// a map of A to [A v1, A v2] and B to [B v1]; the repeated A v1 is dropped
						// by the `contains` test.
						Sequence repoRefSet = (Sequence) storeToClientRVersionHashMap.get(sitemRef);
						if (repoRefSet == null)
						{
							repoRefSet = new SList();

							storeToClientRVersionHashMap.put(sitemRef, repoRefSet);
							sitemRefs.pushBack(sitemRef);
						}

						if (!repoRefSet.contains(rvr))
							repoRefSet.add(rvr);
					}

					// All three filters are ALL so that every requested version number can be
					// found later with `getVersion`.
					Sequence sitems = store.getItems(sitemRefs, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);

					// First iteration to check permissions
					it = sitems.start();
					// First pass: any recycle-bin or permission failure aborts the whole batch
					// before a transaction is posted or any file is uncompressed.
					while (!it.atEnd())
					{
						StoreItem sitem = (StoreItem) it.nextElement();

						if (enclosingInstance.isInRecycleBin(sitem.getItemReference()))
						{
							RepositoryReference repoRefInRecycle = enclosingInstance.createRepositoryReferenceForItemInRecycleBin(sitem);
							throw new RepositoryUserException("ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN", repoRefInRecycle.getItemName());
						}

						SecureObjectLock3 itemLock = enclosingInstance.getItemLock(sitem);

						if (forUpdate)
						{
							// Here a write denial is a `RepositoryUserException` carrying the item
							// name, unlike the single-item methods, which throw
							// `DoNotHaveWritePermissionException`.
							if (!enclosingInstance.checkAccess(itemLock, userContext, 2L))
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_GET_WRITABLE_WORKSPACE", sitem.getItemReference().getName());
						}
						else
						{
							if (!enclosingInstance.checkAccess(itemLock, userContext, 1L))
								throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_GET_READABLE_WORKSPACE", sitem.getItemReference().getName());
						}
					}

					if (!readOnlyMode)
					{
						// Append transaction for activity log later
						java.util.Date dateTime = new java.util.Date();
						// The transaction receives the grouped map, so it sees every requested
						// version of each item.
						IStoreTransaction transaction = new RecordItemsAccessTransaction(this, sitems, dateTime, userContext, storeToClientRVersionHashMap);

						store.postDeferredTransaction(transaction);
					}

					// Second iteration to retrieve the data
					it = sitems.start();
					while (!it.atEnd())
					{
						StoreItem sitem = (StoreItem) it.nextElement();

						// The lookup depends on the store item's reference being equal, as a hash
						// key, to the `StoreItemReference` built from the GUID in the grouping
						// loop.
						Sequence repoVersionRefs = (Sequence) storeToClientRVersionHashMap.get(sitem.getItemReference());
						ForwardIterator rvrIt = repoVersionRefs.start();
						while (!rvrIt.atEnd())
						{
							RepositoryVersionReference rvr = (RepositoryVersionReference) rvrIt.nextElement();

							StoreVersion sversion;
							int clientVersion = rvr.getVersionNumber();
							sversion = sitem.getVersion(clientVersion);

							Profile profile = createProfile(sversion);
							java.io.File file = getUncompressedFile(sversion.getFile());

							// build the workspace version reference
							RepositoryVersionReference workspaceVersionReference = new RepositoryVersionReference(createRepositoryReference(sitem.getItemReference()), clientVersion);
							workspacePairMap.put(rvr, new Pair(new SerializedWorkspace(file, profile), workspaceVersionReference));
						}
					}

					return workspacePairMap;
				}
				catch (System.Exception ie)
				{
					throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				}
				finally
				{
					Profiling.popMethod(methodProfile);
				}
			}
			finally
			{
				Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Parses the parent version's `CONSTITUENT_MINOR_VERSIONS` values into a map from version
		/// reference to integer. Each value is split at the first delimiter; for example, with
		/// delimiter D, the value "R" + D + "7" maps `fromString("R")` to 7.
		/// </summary>
		public virtual HashMap getMinorVersionMap(StoreVersion parentVersion)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getMinorVersionMap";
			System.Object[] methodParams = new System.Object[]{parentVersion}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				HashMap minorMap = new HashMap();
				// The profile is recorded under the name `getMinorVersionList`, not under this
				// method's name.
				methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getMinorVersionList");
				{

					StoreProperty parentProp = parentVersion.getProperty(Repository.CONSTITUENT_MINOR_VERSIONS);
					// If the parent version lacks the property, an empty map is returned.
					if (parentProp != null)
					{
						int len = parentProp.getLength ();
						int cdslen = CONSTITUENT_DELIMITER.Length;
						for (int i = 0; i < len; i++)
						{
							System.String sv = (System.String) parentProp.getValue(i);
							// If a value has no delimiter, `IndexOf` gives -1 and `Substring`
							// throws; that lands in the catch below.
							int p = sv.IndexOf(CONSTITUENT_DELIMITER, System.StringComparison.Ordinal);
							System.String rVer = sv.Substring(0, p);
							System.String cVer = sv.Substring(p + cdslen);

							minorMap.add(RepositoryVersionReference.fromString(rVer), new java.lang.Integer(java.lang.Integer.parseInt(cVer)));
						}
					}

					return minorMap;
				}
			}
			catch (System.Exception ie)
			{
				// The built exception is not thrown, so on any failure the caller receives null
				// instead of an exception.
				enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				return null;
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(methodProfile);
				com.renvonix.utils.Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Requires read access (bit 1) on the item lock, then hands the loaded item to
		/// `doGetNoteHistory`.
		/// </summary>
		public virtual Sequence getNoteHistory(UserContext userContext, RepositoryReference repoReference)
		{			
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "getNoteHistory";
			System.Object[] methodParams = new System.Object[]{userContext, repoReference}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getNoteHistory");

				StoreItemReference itemRef = new StoreItemReference(repoReference.getGuid());
				StoreItem item = store.getItem(itemRef, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);

				SecureObjectLock3 itemLock = enclosingInstance.getItemLock(item);

				if (!enclosingInstance.checkAccess(itemLock, userContext, 1L))
					throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_GET_NOTES", repoReference.toDisplayString());

				return doGetNoteHistory(item);
			}
			catch (System.Exception ie)
			{
				throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
			}
			finally
			{
				Profiling.popMethod(methodProfile);
				Tracer.pop(methodTrace);
			}
		}

		public virtual System.String getReferenceTemplate()
		{
			// The template is the repository identifier's string followed by ":/".
			return getRepositoryIdentifier().ToString() + ":" + "/";
		}

		public virtual RepositoryIdentifier getRepositoryIdentifier()
		{
			return identifier;
		}

		/// <summary>
		/// Returns the given reference if it already names a version;
		/// otherwise returns the current version of the referenced item.
		/// </summary>
		public virtual RepositoryVersionReference getSpecifiedVersion(UserContext userContext, RepositoryReference reference)
		{
			System.Object methodProfile = null;
			try
			{
				methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.getSpecifiedVersion");

				// A `RepositoryVersionReference` is returned unchanged with no store call; any
				// other reference is resolved through `getCurrentRepositoryReference` for this
				// user.
				return (!(reference is RepositoryVersionReference)) ? getCurrentRepositoryReference(userContext, reference) : (RepositoryVersionReference) reference;
			}
			finally
			{
				com.renvonix.utils.Profiling.popMethod(methodProfile);
			}
		}

		/// <summary>
		/// Returns the reference it was given; the user context is not consulted.
		/// </summary>
		public virtual RepositoryReference getUpdatedReference(UserContext userContext, RepositoryReference reference)
		{
			return reference;
		}

		public virtual Sequence getUsersPerformingCopy()
		{
			// Delegates to `copyUserMonitor`, which holds the set of users currently copying.
			return copyUserMonitor.getUsersPerformingCopy();
		}

		public virtual bool isReadOnly()
		{
			return readOnlyMode;
		}

		/// <summary>
		/// Labels a folder's contents after checking read access (bit 1) on the folder lock. It is
		/// refused when the repository is read-only.
		/// </summary>
		public virtual void  labelByFolder(UserContext userContext, System.String folderReference, System.String label)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "labelByFolder";
			System.Object[] methodParams = new System.Object[]{userContext, folderReference, label}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				if (readOnlyMode)
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);

				try
				{
					methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.labelByFolder");

					StoreCollectionReference scRef = createStoreCollectionReference(folderReference);
					SecureObjectLock3 scLock = enclosingInstance.getFolderLock(scRef);

					if (!enclosingInstance.checkAccess(scLock, userContext, 1L))
					{
						// The parser is used only to produce the display form of the folder for
						// the error message.
						ReferenceParser parser = new ReferenceParser(folderReference);
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_LABEL_FOLDER_READ", parser.getFolderReferenceForDisplay());
					}

					// The collection is loaded with a mix of ALL and NONE filters and handed whole
					// to `doLabelFolder`.
					StoreCollection sc = store.getCollection (scRef, 1, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);

					doLabelFolder(userContext, sc, label);
				}
				catch (System.Exception ie)
				{
					throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				}
				finally
				{
					Profiling.popMethod(methodProfile);
				}
			}
			finally
			{
				Tracer.pop(methodTrace);
			}
		}

		/// <summary>
		/// Applies one label to each reference in turn through `doLabelItem`. A failure stops the
		/// loop at that reference and is rethrown, so references after it are not labeled.
		/// </summary>
		public virtual void  labelItem(UserContext userContext, RepositoryReference[] repoReferences, System.String label)
		{
			Repository enclosingInstance = this;
			Repository repository = this;
			System.String methodName = "labelItem";
			// The trace records the literal text "repoReferences" in place of the array.
			System.Object[] methodParams = new System.Object[]{userContext, "repoReferences", label}; System.Object methodTrace = com.renvonix.utils.Tracer.push(repository, methodName, methodParams);
			System.Object methodProfile = null;
			try
			{
				if (readOnlyMode)
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);

				try
				{
					methodProfile = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.labelItem");

					for (int i = 0; i < repoReferences.Length; i++)
					{
						// Each client reference is turned into a store item reference before
						// labeling; permission checks, if any, happen inside `doLabelItem`.
						StoreItemReference itemRef = createStoreItemReference(repoReferences[i]);
						doLabelItem(userContext, itemRef, label);
					}
				}
				catch (System.Exception ie)
				{
					throw enclosingInstance.makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ie), null, true);
				}
				finally
				{
					Profiling.popMethod(methodProfile);
				}
			}
			finally
			{
				Tracer.pop(methodTrace);
			}
		}
	}
}
