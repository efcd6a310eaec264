using System;

using com.fenvovio.jgl;
using com.renvonix.repository.store;

using com.renvonix.admin;
using com.renvonix.admin.server;

using com.renvonix.net;
using com.renvonix.utils;

using com.renvonix.executive.locale;

using com.renvonix.repository;

using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository.server
{
	/// <summary>This class provides a user mode interface to the data base repository functions.</summary>
	// *****************************************************************
	// *****************************************************************
	public partial class Repository : RemoteObservable, IRepository, IOrbEventSubscriber
	{
		// Class/Static methods /////////////////////////////////////////

		/// <summary>
		/// Given a root directory, returns the directory
		/// where the binary content for that local design repository is found.
		/// </summary>
		public static String getBinariesDirectory(String rootRepoDirectory)
		{
			// This avoids a doubled separator when the root already ends with one. Both "C:\r\"
			// and "C:\r" give "C:\r\binaries".
			if (rootRepoDirectory.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				return rootRepoDirectory + Repository.BINARIES_DIR_NAME;
			}
			return rootRepoDirectory + System.IO.Path.DirectorySeparatorChar + Repository.BINARIES_DIR_NAME;
		}
		// *****************************************************************

		/// <summary>
		/// Creates a com.renvonix.utils.Profile of the constituent strings that are
		/// stored in the form:
		/// {individual constituent name}CONSTITUENT_DELIMITER + {maybe empty} value, ...
		/// which is the format used when storing constituent info in the database
		/// </summary>
		public static com.renvonix.utils.Profile createConstituentsProfile(StoreProperty property) /*throws StoreException*/
		{
			int count = property.getLength();
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();

			for (int i = 0; i < count; i++)
			{
				String value = (String) property.getValue(i);
				int delimiterIndex = value.IndexOf(Repository.CONSTITUENT_DELIMITER);
				if (delimiterIndex != -1)
				{
					// Everything before the first delimiter is the name, so a name can never
					// contain the delimiter. Later occurrences stay in the value.
					String name = value.Substring(0, (delimiterIndex) - (0));
					String constituentValue = "";
					// Assumption that constituent value will be empty for the most
					// common case, optimize for that
					if (value.Length > (delimiterIndex + Repository.CONSTITUENT_DELIMITER.Length))
					{
						constituentValue = value.Substring(delimiterIndex + Repository.CONSTITUENT_DELIMITER.Length);
					}

					// Both name and value pass through the same GUID substitution, so a reference
					// in either position resolves against the current file repository.
					name = FileRepository.substituteCurrentFileRepositoryGuid(name);
					constituentValue = FileRepository.substituteCurrentFileRepositoryGuid(constituentValue);

					profile.setValue(name, constituentValue);
				}
				else
				{
					// An entry without the delimiter is read as a pair: this entry is the name and
					// the next entry is its value, so the post-increment consumes two slots and
					// the loop skips the value slot. With entries "A", "B" the profile gets A =
					// "B".
					profile.setValue((String) property.getValue(i++), property.getValue(i));
				}
			}

			return profile;
		}
		// *****************************************************************

		/// <summary>
		/// Creates a com.renvonix.utils.Profile of the constituent strings that are
		/// stored in the form:
		/// {individual constituent name}CONSTITUENT_DELIMITER + {maybe empty} value, ...
		/// which is the format used when storing constituent minor version numbers
		/// in the database
		/// </summary>
		public static Profile createConstituentsMinorVersionProfile(StoreProperty property) /*throws StoreException*/
		{
			int count = property.getLength();
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();

			int delimiterLength = Repository.CONSTITUENT_DELIMITER.Length;
			for (int i = 0; i < count; i++)
			{
				String value = (String) property.getValue(i);
				int delimiterIndex = value.IndexOf(Repository.CONSTITUENT_DELIMITER);
				// Each entry here is expected to hold the delimiter; unlike the constituents
				// profile, there is no pairwise fallback.
				String name = value.Substring(0, (delimiterIndex) - (0));
				// The version stays a string in the profile; for "part:?/3" the name is "part" and
				// the version is "3".
				String version = value.Substring((delimiterIndex + delimiterLength));

				profile.setValue(name, version);
			}

			return profile;
		}
		// *****************************************************************

		/// <summary>
		/// Takes a com.renvonix.utils.Profile with either a) an empty constituent's value b) or a constituent's value to
		/// create a com.renvonix.repository.store.StoreProperty named "constituents".
		/// <p>
		/// The name and value in the the com.renvonix.utils.Profile is processed to create strings of the form:
		/// constituent name + CONSTITUENT_DELIMITER + constituent's value
		/// </p>
		/// </summary>
		public static com.renvonix.repository.store.StoreProperty createConstituentsProperty(com.renvonix.utils.Profile profile)
		{
			SList strings = new SList();
			Sequence nvps = profile.getFlattenedProfile();
			ForwardIterator iter = nvps.start();
			while (!iter.atEnd())
			{
				NameValuePair nvp = (NameValuePair)iter.nextElement();
				Object value = nvp.getValue();
				// A null value is written as an empty string after the delimiter, which
				// createConstituentsProfile reads back as "".
				strings.add(nvp.getName() + Repository.CONSTITUENT_DELIMITER + (value != null ? value.ToString() : ""));
			}

			// The property is named "constituents"; createConstituentsProfile is its reader and
			// relies on the name + delimiter + value layout built above.
			return new StoreProperty("constituents", 2, strings);
		}
		// *****************************************************************

		/// <summary>
		/// Takes a com.renvonix.utils.Profile with a constituent's minor version number to
		/// create a com.renvonix.repository.store.StoreProperty named CONSTITUENT_MINOR_VERSIONS.
		/// <p>
		/// The name and value in the the com.renvonix.utils.Profile is processed to create strings of the form:
		/// constituent name + CONSTITUENT_DELIMITER + constituent's version number, where a missing version number becomes 1
		/// </p>
		/// </summary>
		public static com.renvonix.repository.store.StoreProperty createConstituentsMinorVersionProperty(com.renvonix.utils.Profile profile)
		{
			SList strings = new SList();
			Sequence nvps = profile.getFlattenedProfile();
			ForwardIterator iter = nvps.start();
			while (!iter.atEnd())
			{
				NameValuePair nvp = (NameValuePair)iter.nextElement();
				Object value = nvp.getValue();
				// A null version is stored as "1", so a constituent that was never versioned reads
				// back as minor version 1.
				strings.add(nvp.getName() + Repository.CONSTITUENT_DELIMITER + (value != null ? value.ToString() : Convert.ToString(1)));
			}

			return new StoreProperty(Repository.CONSTITUENT_MINOR_VERSIONS, strings);
		}
		// *****************************************************************

		/// <summary>Creates a compressed file in a temporary location.</summary>
		public static java.io.File getCompressedFile(java.io.File file) /*throws RepositoryException*/
		{
			Object thisMethodProfile = Profiling.pushMethod("REPOSITORY.getCompressedFile");
			try
			{
				java.io.FileInputStream fis = null;
				java.io.BufferedInputStream bis = null;
				java.io.FileOutputStream fos = null;
				java.util.zip.ZipOutputStream zos = null;
				try
				{
					java.io.File tmpFile = TemporaryFile.newTemporaryFile();
					sbyte[] buffer = new sbyte[ZIP_BUFFER_SIZE];
					fis = new java.io.FileInputStream(file);
					bis = new java.io.BufferedInputStream(fis);
					fos = new java.io.FileOutputStream(tmpFile);
					zos = new java.util.zip.ZipOutputStream(fos);
					// The archive always holds exactly one entry with this fixed name, whatever
					// the source file is called.
					java.util.zip.ZipEntry ze = new java.util.zip.ZipEntry("Renvonix Design Data.stp");
					zos.putNextEntry(ze);
					// A read returns -1 at end of stream, which ends the loop; a short read still
					// writes exactly bytesRead bytes.
					int bytesRead = bis.read(buffer, 0, ZIP_BUFFER_SIZE);
					while (bytesRead != END_OF_ZIP_FILE)
					{
						zos.write(buffer, 0, bytesRead);
						bytesRead = bis.read(buffer, 0, ZIP_BUFFER_SIZE);
					}

					// Assume that reads and compressed writes will be equal, relatively or absolutely doesn't matter
					RepositoryAuditable.getSingleton().reportFileWrite(file.length());

					return tmpFile;
				}
				catch (Exception e)
				{
					java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					t.printStackTrace();
					// Any failure, including one from creating the temporary file, is printed and
					// rethrown as a RepositoryException wrapping the original.
					throw new RepositoryException(t);
				}
				finally
				{
					// Streams are closed in every case, including on failure. Closing zos finishes
					// the zip entry before fos is closed.
					FileHelper.closeStream(bis);
					FileHelper.closeStream(fis);
					FileHelper.closeStream(zos);
					FileHelper.closeStream(fos);
				}
			}
			finally
			{
				Profiling.popMethod(thisMethodProfile);
			}
		}
		// *****************************************************************

		/// <summary>Handles peer disconnection</summary>
		public virtual void onOrbEvent(OrbEvent orbEvent)
		{
			Object trace = Tracer.push(this, "onOrbEvent", new Object[]{orbEvent});
			try
			{
				switch (orbEvent.type)
				{
					// Only event type 2 is handled, by releasing that peer's state. Other event
					// types are ignored.
					case 2:
						peerDisconnect(orbEvent.originPeerEndPoint);
						break;
				}
			}
			catch (Exception e)
			{
				// Errors are printed and swallowed so that event delivery to other subscribers
				// goes on.
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		// *****************************************************************

		// Instance methods /////////////////////////////////////////////

		// ********************* Instance Variables ********************
		private IRepositoryStore store = null;
		// The root collections are kept in memory since they are very
		//  frequently requested
		private StoreCollectionReference root = null;
		private StoreCollectionReference recycleBinRoot = null;
		private StoreCollectionReference temporaryRoot = null;

		// If this is set to true, you can't make changes to this repository
		private readonly bool readOnlyMode;
		private RepositoryIdentifier identifier;
		private String location;
		private BoundUser owner;
		// ********************* END Instance Variables ********************

		/// <summary>Constructor to get localized with a specific store type</summary>
		public Repository(RepositoryIdentifier identifier, String location, BoundUser owner, bool isReadOnly) /*throws com.renvonix.repository.RepositoryException*/
		{
			// The copy monitor is created first and unconditionally so that the readonly field is
			// assigned even when opening the store throws.
			copyUserMonitor = new Repository.CopyUserMonitor(this);
			readOnlyMode = isReadOnly;
			this.identifier = identifier;
			this.location = location;
			this.owner = owner;

			try
			{
				java.io.File tmpFile = new java.io.File(location);
				if (!tmpFile.exists())
				{
					tmpFile.mkdirs();
				}

				java.io.File binary = new java.io.File(Repository.getBinariesDirectory(tmpFile.getAbsolutePath()));
				binary.mkdirs();

				String acc2AuthFile = new java.io.File(tmpFile, "obnofen.adb").getAbsolutePath();

				String readOnly = isReadOnly ? "yes" : "no";
				String options = "provider=alibredb;" + "file=" + acc2AuthFile + ";" + "readonly=" + readOnly;
				this.store = new com.renvonix.repository.sql.SQLRepositoryStore(tmpFile, binary, 
					options, 1);

				StoreRepositoryReference srr = this.store.getRepositoryReference();
				if (srr == null)
				{
					// A new read-only database gets no repository info, because writes are not
					// allowed in that mode.
					if (!isReadOnly)
					{
						this.store.setRepositoryInfo(identifier.guid.ToString());
					}
				}
				else if (!srr.repositoryGuid.Equals(identifier.guid))
				{
					// When the database already records a different repository GUID, the stored
					// one wins and only the name fields are kept from the caller. This keeps the
					// identifier matching the on-disk data.
					this.identifier = new RepositoryIdentifier(srr.repositoryGuid, identifier.name, identifier.v3Name);
				}

				root = this.store.getRepositoryRootCollection(Repository.ROOT_MAIN, Repository.FOLDER_TYPE);
				recycleBinRoot = this.store.getRepositoryRootCollection(Repository.ROOT_RECYCLEBIN, Repository.FOLDER_TYPE);
				temporaryRoot = this.store.getRepositoryRootCollection(Repository.ROOT_TEMPORARY, Repository.FOLDER_TYPE);

				// Clean up any items in the temporary directory
				bool hasItems = this.store.hasItems(temporaryRoot);
				bool hasSubCollections = this.store.hasSubCollections(temporaryRoot);
				if (hasItems || hasSubCollections)
				{
					SList itemsAndCollectionsToDelete = new SList();
					StoreCollection collection = this.store.getCollection(temporaryRoot, 1, StoreWhere.ALL, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.NONE);
					Sequence elements = collection.getItems();
					ForwardIterator items = elements.start();
					while (!items.atEnd())
					{
						itemsAndCollectionsToDelete.add(((StoreItem)items.nextElement()).getItemReference());
					}

					elements = collection.getSubCollections();
					ForwardIterator subcollections = elements.start();
					while (!subcollections.atEnd())
					{
						//Items within subcollections will automatically be deleted, so it is not necessary to recursively dive it
						itemsAndCollectionsToDelete.add(((StoreCollection)subcollections.nextElement()).getCollectionReference());
					}

					// All items and top-level subcollections are deleted in a single call;
					// deleting a subcollection also removes its contents.
					this.store.deleteObjects(itemsAndCollectionsToDelete);
				}
			}
			catch (StoreException ex)
			{
				// A StoreException raised before the main root is loaded is taken to mean the
				// database does not exist yet, so a fresh repository is created. A failure after
				// the root is known is reported to the caller instead.
				if (root == null)
				{
					// This is a brand new repository
					createRepository();
				}
				else
				{
					throw makeRepositoryException(ex, null, true);
				}
			}
		}
		// ****************************************************************

		/// <summary>Has to be in this case, because a part of it must be created within a transaction and another part outside of that
		/// same transaction</summary>
		public virtual Note addNote(UserContext userContext, RepositoryReference repoReference, String subject, String text) /*throws com.renvonix.repository.RepositoryException*/
		{
			Object trace = Tracer.push(this, "addNote", new Object[]{userContext, repoReference, subject, text});
			try
			{
				// Every mutating entry point rejects read-only repositories before doing any store
				// work.
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				Object thisMethodProfile = null;
				try
				{
					thisMethodProfile = Profiling.pushMethod("REPOSITORY.addNote");
					StoreItemReference sir = new StoreItemReference(repoReference.getGuid());
					StoreItem si = store.getItem(sir, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE);
					SecureObjectLock3 itemLock = getItemLock(si);
					// Adding a note requires access flag 2 on the item's lock.
					if (!checkAccess(itemLock, userContext, 2L))
					{
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_ADD_NOTE", repoReference.toDisplayString());
					}

					String theUser = userContext.getUser().ToString();

					Note n = new Note(theUser, subject, text);
					// The note is stored through doAddNote, which the summary says must be split
					// across a transaction boundary.
					doAddNote(si, n);
					return n;
				}
				catch (Exception x)
				{
					throw makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(x), LString.getLocalizedString("SERVER_REPO_OP_ADD_NOTE"), true);
				}
				finally
				{
					Profiling.popMethod(thisMethodProfile);
				}
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		// ****************************************************************

		/// <summary> user hit "Cancel" to get out of operation that has been in progress</summary>
		public virtual void cancel(UserContext userContext, Guid transactionID) /*throws RepositoryException*/
		{
			Object trace = Tracer.push(this, "cancel", new Object[]{userContext, transactionID});
			try
			{
				// Cancelling is keyed only by transaction ID; the user context is not checked
				// here.
				cancelTransaction(transactionID);
			}
			catch (Exception ex)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				t.printStackTrace();
				throw new RepositoryException(t);
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		// ****************************************************************

		/// <summary>Copies folders and items into the target folder without removing the originals</summary>
		public virtual Thumbnail[] copy(UserContext userContext, Guid browserID, String[] folderReferences, RepositoryReference[] itemReferences, String targetFolderReference, Guid transactionID, IBusyBodyItem busyBody, IPromptClient promptClient) /*throws RepositoryException*/
		{
			// The reference arrays are traced as placeholder strings rather than their contents.
			Object trace = Tracer.push(this, "copy", new Object[]{userContext, browserID, "folderReferences", "itemReferences", targetFolderReference, transactionID, busyBody, promptClient});
			try
			{
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				Object thisMethodProfile = null;
				try
				{
					thisMethodProfile = Profiling.pushMethod("REPOSITORY.copy");
					StoreCollectionReference target = createStoreCollectionReference(targetFolderReference);
					SecureObjectLock3 targetCollectionLock = getFolderLock(target);
					// The caller needs access flag 2 on the target folder before any source is
					// examined.
					if (!checkAccess(targetCollectionLock, userContext, 2L))
					{
						ReferenceParser parser = new ReferenceParser(targetFolderReference);
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_COPY_FOLDER", parser.getFolderReferenceForDisplay());
					}

					// The recycle bin is detected by substring match anywhere in the reference, so
					// any path below it is also refused.
					if (targetFolderReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
					{
						throw new RepositoryUserException("ERR_REPO_NO_COPY_FOLDERS_INTO_RECYCLEBIN", true);
					}

					for (int i = 0; i < folderReferences.Length; i++)
					{
						// Check for the recycle bin
						if (folderReferences[i].IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
						{
							throw new RepositoryUserException("ERR_REPO_NO_COPY_RECYCLEBIN", true);
						}

						String folderRef = folderReferences[i];
						ReferenceParser parser = new ReferenceParser(folderRef);

						// Target reference can neither be the source folder nor lie within it
						if (targetFolderReference.Equals(folderRef) || targetFolderReference.IndexOf(folderRef) != -1)
						{
							throw new RepositoryUserException("ERR_REPO_DEST_CANNOT_BE_SUBFOLDER_OF_SOURCE", true);
						}

						//make sure the folders being copied are not in the target folder
						if (!parser.isRootFolder())
						{
							String parentFolderReference = parser.getParentFolderReference();
							if (parentFolderReference.Equals(targetFolderReference))
							{
								throw new RepositoryUserException("ERR_REPO_FOLDER_ALREADY_IN_TARGET", parser.getFolderReferenceForDisplay());
							}
						}
					}

					for (int i = 0; i < itemReferences.Length; i++)
					{
						if (itemReferences[i].getItemReference().IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
						{
							throw new RepositoryUserException("ERR_REPO_NO_COPY_ITEMS_FROM_RECYCLEBIN", true);
						}
					}

					// All validation finishes before the change is recorded, so a rejected copy
					// leaves nothing queued.
					RepoCopyChangeItem change = new RepoCopyChangeItem(userContext, folderReferences, itemReferences, targetFolderReference, target, transactionID, this, busyBody, promptClient);
					Object result = recordChange(userContext, browserID, transactionID, change);
					// The recorded change returns the thumbnails of the copied objects.
					return (Thumbnail[]) result;
				}
				catch (Exception ex)
				{
					RepositoryException rex = makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex), LString.getLocalizedString("SERVER_REPO_OP_COPY"), true);
					throw rex;
				}
				finally
				{
					Profiling.popMethod(thisMethodProfile);
				}
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		// ****************************************************************

		public virtual FolderThumbnail createFolder(UserContext userContext, Guid browserID, String folderReference) /*throws RepositoryException*/
		{
			Object trace = Tracer.push(this, "createFolder", new Object[]{userContext, browserID, folderReference});
			try
			{
				if (readOnlyMode)
				{
					throw new RepositoryUserException("ERR_REPO_REPO_IS_READONLY", identifier.name);
				}
				Object thisMethodProfile = null;
				try
				{
					thisMethodProfile = Profiling.pushMethod("REPOSITORY.createFolder");
					ReferenceParser parser = new ReferenceParser(folderReference);
					StoreCollectionReference newFolder = createStoreCollectionReference(folderReference);
					// An existing folder with the same reference is rejected before any permission
					// check.
					if (store.doesExist(newFolder))
					{
						//We already have such a subfolder defined
						throw new RepositoryUserException("SERVER_UNABLE_TO_CREATE_2", parser.getFolderReferenceForDisplay());
					}

					// Check read/write access on parent folder
					long addlAccessNeeded = 2L;
					StoreCollectionReference parentFolderReference =
						createStoreCollectionReference(parser.getParentFolderReference());
					// The parent collection is fetched only to read its lock; creation needs flag
					// 2 on the parent.
					StoreCollection folder = store.getCollection(parentFolderReference, 0,
						StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE, StoreWhere.ALL, StoreWhere.NONE, StoreWhere.NONE);
					SecureObjectLock3 parent = getFolderLock(folder);
					if (!checkAccess(parent, userContext, addlAccessNeeded))
					{
						ReferenceParser pParser = new ReferenceParser(parser.getParentFolderReference());
						throw new RepositoryUserException("ERR_REPO_NO_PERMISSION_TO_CREATE_FOLDER", pParser.getFolderReferenceForDisplay());
					}

					// The reserved-name check runs after the permission check, so an unauthorised
					// user sees a permission error first.
					if (folderReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
					{
						throw new RepositoryUserException("ERR_REPO_RECYCLEBIN_IS_RESERVED_NAME", true);
					}

					newFolder = doCreateFolder(folderReference, parent);
					String userAsString = userContext.getUser().toShortestString();
					String newFolderRef = parser.getRepositoryIdentifier().name + parser.getFolderPath();
					// Watchers of the parent are notified with a message naming the new folder.
					notifyIfNecessary(parent, addlAccessNeeded, null, parent.secureObjectType, userAsString + " created the subfolder \"" + newFolderRef + "\".");

					// create the folder thumbnail and indicate that it is fully expanded
					FolderThumbnail thumbnail = createFolderThumbnail(newFolder);
					// A new folder is empty, so the thumbnail is marked fully loaded and expanded
					// to spare the client a fetch.
					thumbnail.setHaveItemsBeenLoaded(true);
					thumbnail.setHaveSubfoldersBeenLoaded(true);
					thumbnail.wasExpanded();

					return thumbnail;
				}
				catch (Exception ex)
				{
					RepositoryException rex = makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex), LString.getLocalizedString("SERVER_REPO_OP_CREATE_FOLDER"), true);
					throw rex;
				}
				finally
				{
					Profiling.popMethod(thisMethodProfile);
				}
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		// ****************************************************************

		public virtual Sequence createItems(UserContext userContext, Sequence pairsOfRVRWorkspaceAndComment) /*throws RepositoryException*/
		{
			Object trace = Tracer.push(this, "createItems", new Object[]{userContext, pairsOfRVRWorkspaceAndComment});
			Object thisMethodProfile = null;
			try
			{
				// The transaction cannot throw a checked exception out, so it reports one through
				// this one-slot array; it is rethrown after the transaction ends.
				RepositoryException[] problem = new RepositoryException[1];
				Sequence result = new com.fenvovio.jgl.Array();
				thisMethodProfile = Profiling.pushMethod("REPOSITORY.createItems");
				// All items are created in one store transaction, and result is filled inside it.
				store.executeTransaction(new Repository.CreateItemsTransaction(this, pairsOfRVRWorkspaceAndComment, userContext, result, problem), null);
				if (problem[0] != null)
				{
					throw problem[0];
				}
				return result;
			}
			catch (Exception x)
			{
				RepositoryException rex = makeRepositoryException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(x), null, true);
				throw rex;
			}
			finally
			{
				Profiling.popMethod(thisMethodProfile);
				Tracer.pop(trace);
			}
		}
		// ****************************************************************

		/// <summary> User has connected over a remote orb interface, and
		/// selected file import source as Repository.
		/// Client will request this API to create an item, and then use
		/// task provided com.renvonix.repository.remote.RItem to set properties.
		/// </summary>
		public virtual ItemThumbnail createItem(com.renvonix.admin.UserContext userContext, String itemReference, com.renvonix.utils.ISerializedWorkspace initialWorkspace, String comment) //throws com.renvonix.repository.RepositoryException
		{
			Object trace = com.renvonix.utils.Tracer.push(this, "createItem", new Object[]{userContext, itemReference, initialWorkspace, comment});
			try
			{
				// This overload passes a null GUID to the full createItem.
				return createItem(userContext, itemReference, null, initialWorkspace, comment);
			}
			finally
			{
				com.renvonix.utils.Tracer.pop(trace);
			}
		}
		// Class/Static variables //////////////////////////////////////

		private const int ZIP_BUFFER_SIZE = 1024;
		private const int END_OF_ZIP_FILE = -1;
		private const int MAX_CONFLICTS_TO_SHOW = 5;

		/// <summary>Name of the main root folder.</summary>
		public const String ROOT_MAIN = "Renvonix";
		/// <summary>The root directory name that denotes the RecycleBin for deleted items and SHOULD NOT be tampered with.
		///

		/// The Recycle Bin is at the same level in the repository hierarchy as the main root ({@link #ROOT_MAIN "Renvonix"} folder) -- the
		/// two directories at this level in the tree are siblings.</summary>
		public const String ROOT_RECYCLEBIN = "RecycleBin";
		/// <summary>This is the name of the sibling folder to the main root that holds temporary content;
		/// its contents are removed whenever the repository is opened.</summary>
		public const String ROOT_TEMPORARY = "Temporary";

		/// <summary>Directory name under which all content/binaries are stored by the repository.</summary>
		public const String BINARIES_DIR_NAME = "binaries";

		/// <summary>String used as to delimit a constituent and storable key string.</summary>
		public const String CONSTITUENT_DELIMITER = ":?/";

		public const String PROPERTY_LOCK_SERVER_ALIAS = "LockServerAlias";
		public const String PROPERTY_LOCK_OBJECT_TYPE = "LockObjectType";
		/// <summary>The default value that determines access if no principal-specific flags exist for a particular Renvonix user</summary>
		public const String PROPERTY_LOCK_DEFAULT_ACCESS = "LockDefaultAccess";
		/// <summary>Number of flag and principal combinations we know about so far</summary>
		public const String PROPERTY_LOCK_PRINCIPAL_COUNT = "LockPrincipalCount";
		/// <summary>Individual array position within the com.renvonix.utils.Profile </summary>
		public const String PROPERTY_LOCK_PRINCIPAL_ID = "LockPrincipalID";
		/// <summary>Individual array position within the com.renvonix.utils.Profile </summary>
		public const String PROPERTY_LOCK_PRINCIPAL_ACCESS = "LockPrincipalAccess";
		/// <summary>Individual array position within the com.renvonix.utils.Profile </summary>
		public const String PROPERTY_LOCK_PRINCIPAL_NOTIFICATION = "LockPrincipalNotification";
		/// <summary>Stores the count of how many child objects there are for this people and their permissions, in case some are set</summary>
		public const String PROPERTY_LOCK_CHILD_OBJECT_COUNT = "LockChildObjectCount";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_OBJECT_TYPE = "LockChildObjectType";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_DEFAULT_ACCESS = "LockChildDefaultAccess";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_PRINCIPAL_COUNT = "LockChildPrincipalCount";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_PRINCIPAL_ID = "LockChildPrincipalID";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_PRINCIPAL_ACCESS = "LockChildPrincipalAccess";
		/// <summary>Individual prop in com.renvonix.utils.Profile for the child objects' permissions</summary>
		public const String PROPERTY_LOCK_CHILD_PRINCIPAL_NOTIFICATION = "LockChildPrincipalNotification";

		/// <summary>Property name for storing version numbers on items in a repository</summary>
		public const String MINOR_VERSION_NUMBER = "__MinorVersionNumber";
		public const String CONSTITUENT_MINOR_VERSIONS = "__ConstituentMinorVersions";
		// ***************************************************************

		// ********************* Class/Static Variables ********************
		public const int GROUP_NONE = 0;
		public const int GROUP_PROPERTIES = 1;
		public const int GROUP_CONSTITUENTS = 2;
		public const int GROUP_RECYCLEBIN = 3;
		public const int GROUP_LABEL = 4;
		public const int GROUP_NOTE = 5;
		public const int GROUP_SECURITY = 6;

		public const int FOLDER_TYPE = 0;
		// ********************* END Class/Static Variables ********************
		// ********************* Instance Variables ********************
		private com.fenvovio.jgl.HashMap repoChangeItemMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.HashMap transactionMap = new com.fenvovio.jgl.HashMap();
		private readonly CopyUserMonitor copyUserMonitor;
		private readonly com.fenvovio.jgl.HashMap peerDataMap = new com.fenvovio.jgl.HashMap();
		private IRepositoryRenameHandler repositoryRenameHandler;
		// ********************* Instance Variables ********************
	}
}
