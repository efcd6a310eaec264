/*
 * Implements the repository's operations for checking items back in, saving a new or replacement
 * version of a checked-out item, searching folders, finding which items list a given item as a
 * constituent, backing up and closing the store, recording notes, and copying, moving or creating
 * folders. Most operations turn GUIDs or folder paths into store references, read the store
 * objects, and check the caller's rights against each object's SecureObjectLock3. Changes are
 * written either directly on the store or through a store transaction object that fills result
 * lists given to it. The results are then turned into thumbnails or store objects for the caller.
 * The public entry points share one pattern: push a Tracer token, often a profiling token as well,
 * turn any failure into a repository exception with makeRepositoryException, and pop the tokens in
 * finally blocks.
 */
using System;

using System.Runtime.Remoting;

using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.server;
using com.renvonix.repository.store;

using Enumeration = java.util.Enumeration;
using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.server
{
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		/// <summary>
		/// Checks in the referenced items in one store transaction and returns a thumbnail for each
		/// CheckInOutData the transaction puts in its result list. Every item is checked before the
		/// transaction starts, so a single item in the recycle bin or without rights with mask 2
		/// stops the whole call. In that case nothing is unlocked. The result array can be shorter
		/// than repoReferences when the transaction reports fewer items than were asked for.
		/// </summary>
		public virtual ItemThumbnail[] unlockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			string cls = "unlockItem";
			object tok = Tracer.push (this, cls, new object [] { userContext, "repoReferences", new java.lang.Boolean (reportConflict) });
			object profiling_tok = null;
			try
			{
				// This check sits outside the inner try, so the read-only exception reaches the
				// caller as it is, without being wrapped by makeRepositoryException.
				if ( readOnlyMode ) {
					throw new RepositoryUserException ("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}

				try
				{
					profiling_tok = Profiling.pushMethod ("REPOSITORY.unlockItem");

					// Only the GUID of each reference is used to find the item, so an item is
					// still found when the path text in the reference is out of date.
					Sequence storeItemReferences = new SList ();
					for (int i = 0; i < repoReferences.Length; ++i) {
						storeItemReferences.add (new StoreItemReference (repoReferences[i].getGuid ()));
					}

					// Only the active version is fetched, with all properties and property values,
					// because the lock and the thumbnails are built from that version.
					StoreWhere where = StoreWhere.@where ().isActiveVersion ();
					Sequence items =
					  store.getItems (storeItemReferences, where,
									  StoreWhere.ALL,   // properties
									  StoreWhere.ALL);  // property values

					SecureObjectLock3[] locks = new SecureObjectLock3[repoReferences.Length];
					// Holds each item's lock so that the lock read during the access check can be
					// found again after the transaction, when notifications are sent.
					HashMap copyOfLocks = new HashMap ();
					ForwardIterator iter = items.start ();
					while (!iter.atEnd ())
					{
						StoreItem item = (StoreItem) iter.nextElement ();
						if (isInRecycleBin (item.getItemReference ()))
						{
							RepositoryReference reference = createRepositoryReferenceForItemInRecycleBin (item);
							throw new RepositoryUserException ("ERR_REPO_NO_ACCESS_TO_ITEMS_IN_RECYCLEBIN",
															   reference.getItemName ());
						}

						SecureObjectLock3 @lock = getItemLock (item);
						copyOfLocks.put (item, @lock);
						// Rights mask 2 is the one updateItem names updateAccess; without it, the
						// error reported is the one for checking out.
						if (!checkAccess (@lock, userContext, 2L))
						{
							RepositoryReference reference = createRepositoryReference (item.getItemReference ());

							throw new RepositoryUserException ("ERR_REPO_NO_PERMISSION_TO_CHECKOUT",
															   reference.toDisplayString ());
						}
					}

					SList returningList = new SList ();

					// The transaction writes one CheckInOutData into returningList for each item
					// it unlocks; reportConflict is passed on to it unchanged.
					IStoreTransaction transaction =
					  new UnlockItemsTransaction (this, items, userContext, reportConflict, returningList);

					store.executeTransaction (transaction, null);

					int loopCount = 0;
					ItemThumbnail[] thumbnails = new ItemThumbnail[returningList.size ()];
					ForwardIterator iter2 = returningList.start ();
					while (!iter2.atEnd ())
					{
						CheckInOutData checkInOut = (CheckInOutData) iter2.nextElement ();
						thumbnails[loopCount] = createItemThumbnail (checkInOut.storeItem);
						String actingUser = userContext.getUser ().toShortestString ();
						RepositoryReference reference = thumbnails[loopCount].getRepositoryReference ();
						// The lookup uses checkInOut.storeItem as its key. When that object is not
						// a key put in copyOfLocks earlier, the lock is null and no notification
						// is sent for that item.
						SecureObjectLock3 itemLock = (SecureObjectLock3) copyOfLocks.get (checkInOut.storeItem);

						if (checkInOut.notify && itemLock != null)
						{
							// Notification uses mask 32, unlike the mask 2 used for the access
							// check, so it goes to whoever the lock marks for that other right.
							notifyIfNecessary (itemLock, 32L, reference, itemLock.secureObjectType,
											   actingUser + " checked in the object \"" + reference.toDisplayString () + "\".");
						}

						++loopCount;
					}

					return thumbnails;
				}
				catch (Exception e) 
				{
					java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
					// Every failure, including the user errors thrown above, is wrapped with the
					// localized name of the unlock operation.
					throw makeRepositoryException (thr, LString.getLocalizedString ("SERVER_REPO_OP_UNLOCK"), true);
				}
				finally
				{
					Profiling.popMethod (profiling_tok);
				}
			}
			finally
			{
				Tracer.pop (tok);
			}
		}

		/// <summary>
		/// Stores the given workspace as the content of an item that the calling user has checked
		/// out. Depending on overwriteVersion and on whether the item has gained versions since
		/// check-out, it either replaces the active version or adds a version and makes it active.
		/// It then notifies subscribers, records an ItemEvent, and returns the item's updated
		/// thumbnail, which includes the version history when includeHistory is set.
		/// </summary>
		public virtual ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace workspace, string comment, bool overwriteVersion, bool includeHistory)
		{
			string cls = "updateItem";
			object tok = Tracer.push (this, cls, new object [] { userContext, repoReference, workspace, comment, new java.lang.Boolean (overwriteVersion), new java.lang.Boolean (includeHistory) });
			object profiling_tok = null;
			try
			{
				if ( readOnlyMode ) {
					throw new RepositoryUserException ("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}

				try
				{
					profiling_tok = Profiling.pushMethod ("REPOSITORY.updateItem");

					long updateAccess = 2L;
					StoreItemReference itemReference = new StoreItemReference (repoReference.getGuid ());
					// With includeHistory every version is loaded, so addHistoryToItemThumbnail
					// can list them at the end; otherwise only the active version is read.
					StoreWhere verWhere = (!includeHistory) ? StoreWhere.@where ().isActiveVersion () : StoreWhere.ALL;
					StoreItem item =
					  store.getItem (itemReference, verWhere,
									 StoreWhere.ALL,   // properties
									 StoreWhere.ALL);  // property values

					// Check access
					SecureObjectLock3 itemLock = getItemLock (item);
					if (!checkAccess (itemLock, userContext, updateAccess))
					{
						throw new RepositoryUserException ("ERR_REPO_NO_PERMISSION_TO_UPDATE", repoReference.toDisplayString ());
					}

					// Make sure it is checked out by the calling user,
					BoundUser lockingUser = isItemLocked (item);
					if (lockingUser == null)
					{
						throw new RepositoryUserException ("SERVER_ITEM_MUST_BE", repoReference.toDisplayString ());
					}
					if (!ServerContext.getSingleton().getUsersForContext (userContext).contains (lockingUser))
					{
						throw new RepositoryUserException (
						  "SERVER_ITEM_CANNOT_BE_2",
						  lockingUser.toShortestString (),
						  repoReference.toDisplayString ());
					}

					String author = userContext.getUser ().ToString ();
					String createdTime = new java.util.Date ().toGMTString ();

					// get the checked out version and the max version
					StoreProperty checkedOutProperty = item.getProperty ("Checked_Out_Version");
					// When the item has no Checked_Out_Version property, int.MaxValue is used. No
					// active number can exceed it, so moreVersionsCreated is false and a new
					// version is always added.
					int checkedOutVersion = (checkedOutProperty != null) ? ((java.lang.Integer) checkedOutProperty.getValue ()).intValue () : int.MaxValue;
					int currentVersionCount = item.getActiveVersionNumber ();

					// For example, an item checked out at version 3 whose active number is now 5
					// gives true. With overwriteVersion, version 5 is then replaced in place. An
					// item checked out at 5 and still at 5 gives false, so a sixth version is
					// added even when overwriteVersion is set.
					bool moreVersionsCreated = (currentVersionCount > checkedOutVersion);

					// There are two cases to deal with if multiple versions were created.
					// 
					// The first case is "Overwrite*"
					//   In this case, the max version # was incremented since it was checked out, but we undo those
					//   changes and go to an older version.  The new one becomes the max again.
					//
					// The other case is "Save As New"
					//   In this case, we never switch to the "top" version, but simply put a new version in at the 
					//   active version and make it the new "top" version of the item.
					if (overwriteVersion && moreVersionsCreated)
					{
						// replace the version at the active version number (without changing to top version)
						StoreVersion version =
							doOverwriteVersion (item, workspace, comment, author, createdTime, currentVersionCount);
						item.replaceVersion (version);
					}
					else
					{
						// add a new version
						StoreVersion version =
							doCreateVersion (item, workspace, 0, comment, author, createdTime, null, -1);

						item.addVersion (version);
						// Adding the version does not make it active by itself; this call moves
						// the active number to the new version so that later reads and the
						// returned thumbnail use it.
						item.setActiveVersionNumber (version.getVersionReference ().getVersionNumber ());
					}

					String actingUser = userContext.getUser ().toShortestString ();
					// The notification mask is updateAccess, the same mask used for the access
					// check above.
					notifyIfNecessary (itemLock, updateAccess, repoReference, itemLock.secureObjectType,
									   actingUser + " updated the object \"" + repoReference.toDisplayString () + "\".");
					// Event code 0 with the single reference is the change recorded for an update.
					noteChanges (new ItemEvent (0, new Object [] { repoReference }));
					ItemThumbnail updatedThumb = createItemThumbnail (item);

					// if we have include history, lets add it.
					if (includeHistory)
						addHistoryToItemThumbnail (updatedThumb, item);

					return updatedThumb;
				}
				catch (Exception e) 
				{
					java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
					// Unlike unlockItem, no operation name is passed, so the wrapped exception
					// carries only the original failure.
					throw makeRepositoryException (thr, null, true);
				}
				finally
				{
					Profiling.popMethod (profiling_tok);
				}
			}
			finally
			{
				Tracer.pop (tok);
			}
		}

		/// <summary>
		/// Searches the folder, and its subfolders when recursive, among the items the user can
		/// read. An item is kept when it meets every native criterion (name-value pairs): values with
		/// "*" are wildcard patterns, other values of text properties are words to find, and the
		/// date and size criteria are ranges. Each answer is an item thumbnail whose history holds
		/// the matching versions. Criteria for an external application are not handled here, and
		/// without handleNatively the result is empty, as in whereUsed.
		/// </summary>
		public virtual Sequence search(UserContext userContext, string folderReference, Sequence searchCriteriaHandledNatively, Sequence searchCriteriaHandledByExternalApp, int externalAppID, bool isLocalRepository, bool recursive, bool currentVersionOnly, bool handleNatively)
		{
			object tok = Tracer.push (this, "search", new object [] { userContext, folderReference, searchCriteriaHandledNatively, new java.lang.Boolean (recursive) });
			Sequence answers = new com.fenvovio.jgl.Array();
			try
			{
				// Returning from inside the try still runs the finally block, so the trace token
				// is popped on this path too.
				if (!handleNatively)
					return answers;
				// Recursive searches load the whole subtree (depth int.MaxValue); otherwise depth
				// 0 is passed.
				StoreCollection collection = store.getCollection (createStoreCollectionReference (folderReference), recursive ? int.MaxValue : 0,
					StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.ALL);
				Sequence items = new com.fenvovio.jgl.Array();
				// The false argument and the user context are passed to getAllItemsInCollection.
				// Each element it yields is a Pair of the item's thumbnail and its StoreItem.
				for (ForwardIterator iter = getAllItemsInCollection (collection, false, userContext).start (); !iter.atEnd (); )
				{
					Pair thumbnailAndItem = (Pair) iter.nextElement ();
					// Each entry is repacked as ((thumbnail, versions), item). The filters below
					// can then narrow the version list for each item while keeping the item itself
					// at hand.
					items.pushBack (new Pair (new Pair (thumbnailAndItem.first, ((StoreItem) thumbnailAndItem.second).getVersions ()), thumbnailAndItem.second));
				}
				HashMap wildCards = new HashMap ();
				for (int index = 0; index < searchCriteriaHandledNatively.size (); index++)
				{
					com.renvonix.utils.NameValuePair criterion = (com.renvonix.utils.NameValuePair) searchCriteriaHandledNatively.at (index);
					// Only string values that contain "*" become wildcard criteria; the other
					// criteria are left to the text and additional-parameter filters.
					if (criterion.getValue () is string && ((string) criterion.getValue ()).IndexOf ("*") != -1)
					{
						WildCardSearchParametersHolder holder = new WildCardSearchParametersHolder ();
						// The two one-element arrays act as out parameters, through which the
						// helper reports whether the pattern starts or ends with a wildcard.
						bool[] startsWith = new bool[1], endsWith = new bool[1];
						holder.subStringsForSearch = RenvonixSearchAdapter.getSubStringsForWildCardSearch ("*", (string) criterion.getValue (), startsWith, endsWith);
						holder.searchStartsWithWildCard = startsWith[0];
						holder.searchEndsWithWildCard = endsWith[0];
						// Keyed by property name, so when two wildcard criteria name the same
						// property, only the later one is kept.
						wildCards.put (criterion.getName (), holder);
					}
				}
				// The filters run in sequence, each working only on what the previous one kept.
				// The wildcard pass is skipped when no criterion has a "*".
				if (wildCards.size () > 0)
					items = RenvonixSearchAdapter.searchItemPropertiesUsingWildCharSearch (items, currentVersionOnly, wildCards, this);
				items = RenvonixSearchAdapter.searchItemsForTextProperties (items, searchCriteriaHandledNatively, currentVersionOnly, this);
				items = RenvonixSearchAdapter.searchItemsForAdditionalSearchParameters (searchCriteriaHandledNatively, items, currentVersionOnly, this);
				for (ForwardIterator iter = items.start (); !iter.atEnd (); )
				{
					// Only the inner (thumbnail, versions) pair is needed here; the versions are
					// the ones that survived the filters.
					Pair repoItem = (Pair) ((Pair) iter.nextElement ()).first;
					ItemThumbnail itemThumbnail = (ItemThumbnail) repoItem.first;
					// Each version left after filtering becomes one history entry on the item's
					// thumbnail.
					for (Enumeration versions = ((Sequence) repoItem.second).elements (); versions.hasMoreElements (); )
						itemThumbnail.addHistoryItem (createVersionThumbnail((StoreVersion)versions.nextElement()));
					answers.pushBack (itemThumbnail);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
				throw makeRepositoryException (thr, null, true);
			}
			finally
			{
				Tracer.pop (tok);
			}
			return answers;
		}

		/// <summary>
		/// Returns one thumbnail for each version of an item, anywhere under the root, whose
		/// constituent list holds a reference to the same repository item as inputRvr. Each
		/// thumbnail's single history entry is the matching version. Only the item reference of
		/// inputRvr is compared, so its version does not narrow the search. Without handleNatively
		/// the result is empty.
		/// </summary>
		public virtual Sequence whereUsed(UserContext userContext, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively)
		{
			// Always true, so the flag passed below is simply the negation of currentVersionOnly.
			bool includeHistory = true;

			string cls = "whereUsed";
			object tok = Tracer.push (this, cls, new object [] { userContext, inputRvr, new java.lang.Integer (externalAppID), new java.lang.Boolean (handleNatively) });
			object profiling_tok = null;
			Sequence answers = new com.fenvovio.jgl.Array();
			try
			{
				profiling_tok = Profiling.pushMethod ("REPOSITORY.whereUsed");
					
				StoreCollection theCollection	= null;
				Sequence itemThumbnailsAndstoreItems	= null;
					
				if (handleNatively) {
					StoreCollectionReference rootSC = root;
					// Depth int.MaxValue loads the whole tree under the root, so every item in the
					// repository is examined.
					theCollection = store.getCollection (rootSC, int.MaxValue, 
						StoreWhere.ALL, StoreWhere.ALL,  // properties
						StoreWhere.ALL, StoreWhere.ALL, 
						StoreWhere.ALL, StoreWhere.ALL);

					// The second arg above signifies latest.. we just say latest= true because of course repo rrefs are latest...
					itemThumbnailsAndstoreItems = getAllItemsInCollection (theCollection, currentVersionOnly ^ includeHistory, userContext);

					if (itemThumbnailsAndstoreItems != null &&
						itemThumbnailsAndstoreItems.size () > 0)
					{
						ForwardIterator iter = itemThumbnailsAndstoreItems.start ();
						while (!iter.atEnd ())
						{
							Pair	anItemThumbnailAndStoreItem	= (Pair) iter.nextElement ();
							ItemThumbnail	itemThumbnail		= (ItemThumbnail) anItemThumbnailAndStoreItem.first;
							// Items whose reference cannot have constituents cannot use inputRvr
							// and are skipped before any constituent map is loaded.
							if ( !itemThumbnail.getRepositoryReference().canHaveConstituents() ) {
								continue;
							}
 									
							StoreItem		item			= (StoreItem) anItemThumbnailAndStoreItem.second;
							Sequence repoVersionsToConsider = new com.fenvovio.jgl.Array ();
							// Only the current version is examined when currentVersionOnly is set;
							// otherwise every VersionThumbnail in the thumbnail's history is
							// examined, and other history entries are ignored.
							if (currentVersionOnly) {
								RepositoryVersionReference repoVersionReference = new RepositoryVersionReference (
									itemThumbnail.getRepositoryReference (), itemThumbnail.getCurrentVersionID ());
								repoVersionsToConsider.pushBack (repoVersionReference);
							}
							else { // All versions ...
								Sequence history = itemThumbnail.getHistory ();
								Enumeration elements = history.elements ();
								while (elements.hasMoreElements ()) {
									Object element = elements.nextElement();
									if (element is VersionThumbnail) {
										RepositoryVersionReference reqRVR = new RepositoryVersionReference (
											itemThumbnail.getRepositoryReference (), ((VersionThumbnail) element).getVersionID ());
										repoVersionsToConsider.pushBack (reqRVR);
									}
								}
							}

							ForwardIterator petserator = repoVersionsToConsider.start ();

							while (!petserator.atEnd ()) { 
								RepositoryVersionReference consRef =
									(RepositoryVersionReference) petserator.nextElement ();
								ConstituentMap constituents = getConstituentMap (userContext, consRef);
								Object whats =
									constituents.getConstituents (consRef);
								// A version with no constituent list, or with something other than
								// a Sequence, uses nothing and is skipped.
								if (whats == null || !(whats is Sequence))
									continue;

								Sequence references = (Sequence) whats;
								Enumeration seq = references.elements ();
								while (seq.hasMoreElements ()) {
									Object listedReference = seq.nextElement ();
									RepositoryVersionReference ref2 =
										null;
									// Entries that are not RepositoryVersionReference objects are
									// ignored.
									if (listedReference is RepositoryVersionReference)
										ref2 = (RepositoryVersionReference) listedReference;

									if (ref2 == null)
										continue;

									// The comparison is between item references, so a constituent
									// pointing at any version of the input item counts as a use.
									if (inputRvr.getRepositoryItemReference ().Equals (ref2.getRepositoryItemReference ())) {
										ItemThumbnail itemThumb =
											createItemThumbnail (
												createStoreItemReference (
												  consRef.getRepositoryItemReference ()));

										VersionThumbnail verThumb =
											createVersionThumbnail (
												item.getVersion (
												  consRef.getVersionNumber ()));

										itemThumb.addHistoryItem (verThumb);
										answers.pushBack (itemThumb);

										// After the first match the version is done, so each
										// version gives at most one answer. An item can still
										// appear several times, once for each matching version.
										break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e) 
			{
				java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
				throw makeRepositoryException (thr, null, true);
			}
			finally
			{
				// The profiling token and the trace token are popped together, whichever way the
				// method ends.
				Profiling.popMethod (profiling_tok);
				Tracer.pop (tok);
			}
			return answers;
		}

		/// <summary>
		/// Writes the repository identifier to an archive entry named "Identifier" and then has the
		/// store back up its own data to the same archive.
		/// </summary>
		public virtual void backup (IBackupArchive archive, bool incremental, FileSet backedUpSet)
		{
			try
			{
				java.io.OutputStream identifierStream = null;
				try
				{
					// The identifier entry is written first. When that fails, the store backup is
					// not attempted.
					identifierStream = archive.createFileStream ("Identifier", 0L);
					identifier.toStream (identifierStream);
				}
				finally
				{
					// The stream is closed even when writing the identifier fails.
					FileHelper.closeStream (identifierStream);
				}

				store.backup (archive, incremental, backedUpSet);
			}
			catch (Exception e)
			{
				java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
				throw makeRepositoryException (thr, null, true);
			}
		}

		/// <summary>
		/// Closes the store; a failure is only printed and not passed to the caller.
		/// </summary>
		public virtual void close ()
		{
			try
			{
				store.closeStore ();
			}
			catch (Exception e)
			{
				java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable (e);
				thr.printStackTrace ();
			}
		}

		/// <summary>
		/// Records a note on the item as five parallel properties: ID, text, subject, timestamp and
		/// author. When Note_ID already exists, each value is appended to the item's existing
		/// properties; otherwise all five are created with type 5. Appending all five together
		/// keeps the value lists in step, so the nth value of each property belongs to the same
		/// note.
		/// </summary>
		public virtual void doAddNote (StoreItem storeItem, Note note)
		{
			SList properties = new SList ();
			// Only Note_ID is tested; the other four are expected to exist whenever it does.
			StoreProperty property = storeItem.getProperty ("Note_ID");
			if (property != null)
			{
				StoreProperty updated = StoreProperty.addValue (property, java.lang.Long.toString (note.getID ()));
				properties.add (updated);

				property = storeItem.getProperty ("Note_Text");
				updated = StoreProperty.addValue (property, note.getNote ());
				properties.add (updated);

				property = storeItem.getProperty ("Note_Subject");
				updated = StoreProperty.addValue (property, note.getSubject ());
				properties.add (updated);

				property = storeItem.getProperty ("Note_Timestamp");
				// Dates are stored as GMT text; the creation branch below uses the same format.
				updated = StoreProperty.addValue (property, note.getDate ().toGMTString ());
				properties.add (updated);

				property = storeItem.getProperty ("Note_Author");
				updated = StoreProperty.addValue (property, note.getAuthor ());
				properties.add (updated);
			}
			else
			{
				properties.add (new StoreProperty ("Note_ID", 5, java.lang.Long.toString (note.getID ())));
				properties.add (new StoreProperty ("Note_Text", 5, note.getNote ()));
				properties.add (new StoreProperty ("Note_Subject", 5, note.getSubject ()));
				properties.add (new StoreProperty ("Note_Timestamp", 5, note.getDate ().toGMTString ()));
				properties.add (new StoreProperty ("Note_Author", 5, note.getAuthor ()));
			}

			// All five properties are written in one call, after both branches have built them.
			store.setObjectProperties (storeItem.getItemReference (), properties);
		}
	
		/// <summary>
		/// Moves the folders and items into the target folder in one store transaction, as doCopy
		/// copies them. Returns a Pair: the moved objects (StoreItems, then FolderThumbnails), and a
		/// manifest naming them at their new place, from which the move is undone.
		/// </summary>
		public virtual Pair doMove (UserContext userContext, String [] folderReferences, RepositoryReference [] itemReferences,
									String targetFolderReference, StoreCollectionReference targetCollectionRef,
									com.renvonix.utils.Guid transactionID, IBusyBodyItem busyBody, UndoMoveData undoMoveData)
		{
			// The progress bar has three phases weighted 5, 85 and 10. Each consumeInternal(1)
			// completes one phase: loading, the transaction, and building the results.
			MoveManifest manifest = new MoveManifest(folderReferences, itemReferences);
			RepositoryProgress progress = new RepositoryProgress(busyBody);
			progress.startInternal (new int [] {5, 85, 10});
			progress.setProgressTextInternal(LString.getLocalizedString("SERVER_PREPARING_TO_LOAD"));
			loadManifest(userContext, manifest, busyBody);
			// The undo data is filled from the loaded manifest before anything moves, so it
			// describes the objects at their old places.
			fillUndoMoveData(userContext, manifest, undoMoveData);
			progress.consumeInternal(1);

			String [] movedFolders = new String [folderReferences.Length];
			// Each moved folder's new path is the target folder's path with the folder's own name
			// added to it.
			for (int i = 0; i < folderReferences.Length; i++)
			{
				ReferenceParser parser = new ReferenceParser(targetFolderReference);
				parser.addFolderToPath(new ReferenceParser(folderReferences[i]).getFolderName());
				movedFolders[i] = parser.getFolderReference();
			}
			RepositoryReference [] movedItems = new RepositoryReference [itemReferences.Length];
			for (int i = 0; i < itemReferences.Length; i++)
			{
				ReferenceParser parser = new ReferenceParser(targetFolderReference);
				parser.setItemName(new ReferenceParser(itemReferences[i].getItemReference()).getItemName());
				// A moved item gets a new item reference under the target folder but keeps its
				// GUID, access mask and item type, so the store object is still the same one.
				movedItems[i] = new RepositoryReference(parser.getItemReference(), itemReferences[i].getGuid(), itemReferences[i].getAccessMask(), itemReferences[i].getItemType());
			}
			MoveManifest movedManifest = new MoveManifest(movedFolders, movedItems);

			SList createdObjects = new SList();
			SList undoObjects = new SList();
			// The transaction receives both the source manifest and the manifest of new places,
			// and fills createdObjects with references to what it moved.
			store.executeTransaction(new DoMoveTransaction(this, manifest, progress, userContext, transactionID, targetCollectionRef, movedManifest, createdObjects, undoObjects), progress);
			progress.consumeInternal(1);

			progress.setProgressTextInternal(LString.getLocalizedString("SERVER_CREATING_THUMBNAILS"));
			SList itemRefs = new SList();
			SList folders = new SList();
			for (Enumeration e = createdObjects.elements(); e.hasMoreElements(); )
			{
				Object createdObject = e.nextElement();
				// Item references are collected so that they can be read in one store call; folder
				// references are turned into folder thumbnails one at a time.
				if (createdObject is StoreItemReference)
					itemRefs.add(createdObject);
				else if (createdObject is StoreCollectionReference)
					folders.add(doGetFoldersOnlyAbsolute(userContext, (StoreCollectionReference) createdObject));
			}
			SList moved = new SList();
			// Store items come first in the result list, followed by the folders.
			for (ForwardIterator it = store.getItems(itemRefs, StoreWhere.@where().isActiveVersion(), StoreWhere.ALL, StoreWhere.ALL).start(); !it.atEnd(); )
				moved.add(it.nextElement());
			for (ForwardIterator it = folders.start(); !it.atEnd(); )
				moved.add(it.nextElement());
			progress.consumeInternal(1);
			progress.stopInternal();
			return new Pair(moved, movedManifest);
		}

		/// <summary>
		/// Method doCopy
		/// </summary>
		/// <param name="userContext"></param>
		/// <param name="folderReferences"></param>
		/// <param name="itemReferences"></param>
		/// <param name="targetFolderReference"></param>
		/// <param name="undoList"></param>
		/// <param name="promptClient"></param>
		/// <returns></returns>
		/// <exception cref="com.renvonix.repository.RepositoryException">RepositoryException</exception>
		/// <exception cref="com.renvonix.repository.store.StoreException">StoreException
		/// </exception>
		public virtual Sequence doCopy (UserContext userContext, String [] folderReferences, RepositoryReference [] itemReferences, 
										String targetFolderReference, StoreCollectionReference targetCollectionRef, Sequence undoList, 
										com.renvonix.utils.Guid transactionID, IBusyBodyItem busyBody, IPromptClient promptClient)
		{
			// Copies folders and items into the target folder in one store transaction, after
			// checking that everything selected can be loaded and that no names clash. The
			// returned list holds the copied store items, read at their active version, followed
			// by folder thumbnails. Any unavailable selected folder or item, and any name
			// conflict, ends the copy with a user error before the transaction runs.
			CopyManifest manifest = new CopyManifest(folderReferences, itemReferences);
			// The flag starts as FALSE and is handed to the transaction. The finally block sends
			// the copy-complete notice only when it is still FALSE.
			Pair threadCtrl = new Pair(java.lang.Boolean.FALSE, null);
			
			try 
			{
				// The copy is registered under its transaction ID here and unregistered in the
				// finally block whatever the outcome.
				copyUserMonitor.registerCopy(transactionID, userContext.getUser ());
				
				RepositoryProgress progress = new RepositoryProgress(busyBody);
			
				// 1) load manifest
				// 
				// 2) check for name conflicts
				// 
				// 3) setModification on target
				// 
				// 4) for each folder in manifest
				//		 - create in target
				//		 - set properties
				// 
				// 5) for each item in manifest
				//		 - create in target
				//		 - set locked and modification properties
				//		 - setModfied on parent collection
				progress.startInternal (
					new int [] {3, 7, 5, 72, 3, 4, 4, 2});
				// The progress bar has eight weighted phases; each consumeInternal(1) below
				// completes one of them.
				progress.setProgressTextInternal(LString.getLocalizedString("SERVER_PREPARING_TO_LOAD"));
				progress.consumeInternal(1);
				
				// fetch the items in the manifest from the store and dump them 
				// where Copy can find them
				loadManifest(userContext, manifest, busyBody);
				
				Sequence unavailableSelectedFolders = manifest.getUnavailableSelectedFolders();

				// Unlike the item lists below, every unavailable folder is named in the message,
				// with no cap.
				if (unavailableSelectedFolders.size() > 0)
				{
					String message = LString.getLocalizedString("SERVER_THE_FOLLOWING_FOLDERS");
					for(Enumeration e = unavailableSelectedFolders.elements(); e.hasMoreElements(); )
					{
						String refStr = (String) e.nextElement();
						ReferenceParser parser = new ReferenceParser(refStr);
						message += "\n" + parser.getFolderReferenceForDisplay();
					}

					throw new RepositoryUserException(message, false);
				}
				
				Sequence unavailableSelectedItems = manifest.getUnavailableSelectedItems();
				int unavailCount = unavailableSelectedItems.size();
				if (unavailCount > 0)
				{
					String message = LString.getLocalizedString("SERVER_THE_FOLLOWING_ITEMS");
					// At most five entries are named. For example, 8 unavailable items list five
					// and then add a line that counts the other 3.
					int upperbound = (5 < unavailCount) ? 5 : unavailCount;
					Enumeration selectedItems = unavailableSelectedItems.elements();
					for(int i = 0;  i < upperbound; i++)
					{
						RepositoryReference reference = (RepositoryReference) selectedItems.nextElement();
						message += "\n" + reference.toDisplayString();
					}

					if (unavailCount > 5)
					{
						message += LString.getLocalizedString("SERVER_NNUNLIST_ITEMS", new java.lang.Integer(unavailCount - 5));
					}

					throw new RepositoryUserException(message, false);
				}

				Sequence unavailable = manifest.getUnavailableItems();
				unavailCount = unavailable.size();
				// Unavailable constituents are only raised when a prompt client exists. Without
				// one the copy goes on, and with one, answering no cancels it.
				if(unavailCount > 0 && promptClient != null)
				{
					String message = LString.getLocalizedString("SERVER_THE_FOLLOWING_CONSTITUEN");
					int upperbound = (5 < unavailCount) ? 5 : unavailCount;
					Enumeration unavailableItems = unavailable.elements();
					for(int i = 0; i < upperbound; i++)
					{
						RepositoryReference reference = (RepositoryReference) unavailableItems.nextElement();
						message += "\n" + reference.toDisplayString();
					}

					if (unavailCount > 5)
					{
						message += LString.getLocalizedString("SERVER_NNUNLIST_CONSTITUEN", new java.lang.Integer(unavailCount - 5));
					}			
					message += LString.getLocalizedString("SERVER_NNTHE_UNAVAILABL_CONSTITUEN");
					
					if(!promptClient.askUserYesNo(message, LString.getLocalizedString("SERVER_CONSTITUEN_UNAVAILABL")))
						throw new OperationCanceledByUser();
				}

				Sequence nameConflicts = manifest.checkForNameConflicts();
				// A null result means no conflicts; this check does not test the size of the
				// result.
				if (nameConflicts != null)
				{
					String message = LString.getLocalizedString("SERVER_THE_COPY_OPERATION");
					for(Enumeration e = nameConflicts.elements(); e.hasMoreElements(); )
					{
						RepositoryReference reference = (RepositoryReference) e.nextElement(); 
						message += "\n" + reference.toDisplayString();
					}

					throw new RepositoryUserException(message, false);
				}

				progress.consumeInternal(1);

				progress.setProgressTextInternal(LString.getLocalizedString("SERVER_CHECKING_FOR_CONFLICTS"));

				Sequence itemSeq = manifest.getAllLoadedItems ();
				// This second check compares the loaded items with what already exists in the
				// target folder, and caps its message at five entries as above.
				Sequence conflicts =
					checkForNameConflicts (itemSeq, targetFolderReference, manifest);

				if (conflicts.size () > 0)
				{
					String message =
						LString.getLocalizedString ("SERVER_THE_COPY_OPERATION_1");
					int upperbound =
						(5 < conflicts.size ()) ? 5 : conflicts.size ();
					Enumeration conflictElements = conflicts.elements ();
					for (int i = 0; i < upperbound; i++)
					{
						message += "\n" + conflictElements.nextElement ();
					}

					if (conflicts.size () > 5)
					{
						message +=
							LString.getLocalizedString ("SERVER_NNUNLIST_CONFLICTS", new java.lang.Integer (conflicts.size () - 5));
					}

					throw new RepositoryUserException (message, false);
				}
				
				progress.consumeInternal(1);
				
				SList copiedReferences = new SList();
				SList undoObjects = new SList();
				SList createdCollections = new SList ();

				// The target collection is put in this list before the transaction runs, and the
				// transaction receives the list.
				createdCollections.add (targetCollectionRef); 
	    
				IStoreTransaction transaction =
					new CopyTransaction (this, manifest, progress, userContext, transactionID, threadCtrl,
										 targetCollectionRef, createdCollections, copiedReferences, undoList, undoObjects);

				store.executeTransaction(transaction, progress);

				progress.setProgressTextInternal(LString.getLocalizedString("SERVER_CREATING_THUMBNAILS"));

				SList dummyList = new SList();
				SList realList = new SList();

				// The transaction fills copiedReferences with store item references and collection
				// references; any other kind of entry is ignored.
				for(Enumeration e = copiedReferences.elements(); e.hasMoreElements();)
				{
					Object copiedReference = e.nextElement();
					if(copiedReference is StoreItemReference)
						realList.add(copiedReference);
					else if(copiedReference is StoreCollectionReference)
					{
						StoreCollectionReference collectionRef = (StoreCollectionReference) copiedReference;
						dummyList.add(doGetFoldersOnlyAbsolute(userContext, collectionRef));
					}
				}

				Sequence itemPairs = 
					store.getItems(realList, 
								   StoreWhere.@where().isActiveVersion(), // version property
								   StoreWhere.ALL, StoreWhere.ALL);       // property values

				Sequence thumbnails = new SList();

				ForwardIterator itemIter = itemPairs.start ();
				while (!itemIter.atEnd ())
				{
					thumbnails.add (itemIter.nextElement ());
				}

				ForwardIterator folderIter = dummyList.start ();
				while (!folderIter.atEnd ())
				{
					thumbnails.add (folderIter.nextElement ());
				}

				progress.consumeInternal(1);
				progress.stopInternal();    
	    	
				return thumbnails;
			}
			finally
			{
				// Runs on every exit, including the user errors thrown above, so the notice is
				// sent even for copies that stopped early, unless the flag was changed.
				if (threadCtrl.first.Equals (java.lang.Boolean.FALSE)) 
				{
					notifyReposThatCopyIsComplete (manifest, userContext);
				}

				copyUserMonitor.unregisterCopy(transactionID);
			}

		}
	

		/// <summary>
		/// Method doCreateFolder
		/// </summary>
		/// <param name="folderReference"></param>
		/// <param name="folderLock"></param>
		/// <returns></returns>
		/// <exception cref="com.renvonix.repository.RepositoryException">RepositoryException
		/// </exception>
		public virtual StoreCollectionReference doCreateFolder (String folderReference, SecureObjectLock3 folderLock)
		{
			// Creates a folder at the given path, with the properties derived from folderLock. A
			// top-level folder is created directly under the root reference; a deeper folder is
			// created under the collection reference resolved from its parent path.
			try
			{
				Sequence parameters = lockToProperties (folderLock);

				ReferenceParser parser = new ReferenceParser (folderReference);
				ReferenceParser parentParser = new ReferenceParser (parser.getParentFolderReference ());

				// When the parent is the root folder, the stored root reference is used instead of
				// resolving the root path.
				if (parentParser.isRootFolder ())
				{
					return store.createCollection (root, parser.getFolderName (), parameters);
				}
				else
				{
					StoreCollectionReference parentRef =
						createStoreCollectionReference (parser.getParentFolderReference ());
				
					return store.createCollection (parentRef, parser.getFolderName (), parameters);
				}
			}
			catch (com.renvonix.repository.store.StoreException e)
			{
				// Only StoreException is caught here; it is printed and wrapped in a
				// RepositoryException, and other exceptions pass to the caller unchanged.
				StoreException exception = e;
				exception.printStackTrace ();
				throw new RepositoryException (exception);
			}
		}
	}
}
