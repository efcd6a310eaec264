/*
 * Stores repository items as documents in a vault reached through the VaultManager singleton,
 * layered on the file repository base class. Creating or updating an item first makes or locates
 * the vault document. It then records the item through the base class's createItemLocal and writes
 * the item's constituent file paths onto the document. Optionally it checks the document in, and
 * back out, to form a version. Locking and unlocking map to vault check-out and check-in for each
 * document, and a lock call undoes its own check-outs on any conflict. Vault paths are built as
 * the display folder reference, then the item name, then the item type's default extension.
 */
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository.server
{
	/// <summary>
	/// Item type 0 means unknown here; methods resolve it from workspace properties or setItemType
	/// before building a path, because the file extension depends on the type.
	/// </summary>
	public class MFilesRepository : FileRepository, IFileVaultRepository
	{
		public MFilesRepository(RepositoryIdentifier identifier, System.String ownerDescription)
			: base(identifier, ownerDescription)
		{
		}
		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public virtual System.String createEmptyDocument(UserContext userContext, System.String itemName, int itemType, System.String vaultName, System.Object itemMetadata)
		{
			System.String filepath = null;	// path & filename of the new vault document

			// Any failure inside becomes a RepositoryException carrying only the original message,
			// including Substring(1) on an empty or null extension. The extension goes to the
			// vault without its leading dot, so ".ext" becomes "ext".
			try
			{
				VaultManager vaultManager = VaultManager.getSingleton();

				// get default file extension for item type
				System.String fileExtension = RepositoryReference.getFileExtensionFromItemType(itemType);
				// remove '.'
				fileExtension = fileExtension.Substring(1);

				// create new empty vault document
				filepath = vaultManager.createNewDocument(vaultName, itemName, fileExtension, itemMetadata);
			}
			catch (System.Exception x)
			{
                System.Exception ex = x;
                // The original exception type and stack trace are dropped; only the message is
                // kept.
                throw new RepositoryException(ex.Message, false);
			}
			// This check sits outside the try, so its RepositoryException reaches the caller as
			// thrown rather than being rewrapped.
			if (filepath == null)
				throw new RepositoryException("createEmptyItem: Failed to create new vault document", false);

			return filepath;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public virtual ItemThumbnail createItem(UserContext userContext, System.String itemName, int itemType, Guid guid, ISerializedWorkspace initialWorkspace, System.String comment, System.String vaultName, System.Object itemMetadata, bool createVersion, bool keepCheckedout)
		{
			var localthis = this;
			ItemThumbnail itemThumbnail = null;
			Orb orb = Orb.getSingleton();

			try
			{
				orb.moveObjectLocal(initialWorkspace);
				SerializedWorkspace serializedWorkspace = (SerializedWorkspace)orb.narrow(initialWorkspace);
				// A brand-new item always starts at version 1 of the document createEmptyDocument
				// has just made; a RepositoryException from that call is caught below and
				// rewrapped with the same message.
				VaultManager vaultManager = VaultManager.getSingleton();

				// create new (blank) document in vault
				System.String filepath = createEmptyDocument(userContext, itemName, itemType, vaultName, itemMetadata);

				// get repository reference
				RepositoryVersionReference rvr = RepositoryVersionReference.getRvrFromFilePath(filepath, guid, 1, itemType);

				// create new item (this updates db)
				itemThumbnail = base.createItemLocal(userContext, rvr, serializedWorkspace, comment,
													 itemMetadata);
				// Constituent paths are written only when a thumbnail came back; if
				// setupConstituents throws, createItemLocal has already updated the database.
				if (itemThumbnail != null)
					localthis.setupConstituents(rvr, itemThumbnail.getProfile());

				// create new version
				if (createVersion)
				{
                    // A failed check-in is not reported: no version is made, keepCheckedout is
                    // ignored, and the thumbnail is still returned. On success the document is
                    // checked out again so the caller keeps it for editing.
                    bool success = vaultManager.checkin(vaultName, filepath);
					if (success)
						if (keepCheckedout)
                            vaultManager.checkout(vaultName, filepath);
				}
			}
			catch (System.Exception x)
			{
                System.Exception ex = x;
                throw new RepositoryException(ex.Message, false);
			}
            return itemThumbnail;
        }

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public virtual ItemThumbnail updateItem(UserContext userContext, RepositoryReference repoReference, ISerializedWorkspace initialWorkspace, System.String comment, bool verifyItemGuid, System.Object itemMetadata, bool createVersion, bool keepCheckedout, int versionNumber)
		{
			var localthis = this;
			ItemThumbnail itemThumbnail = null;
			Orb orb = Orb.getSingleton();

			try
			{
				// get serialized workspace
				orb.moveObjectLocal(initialWorkspace);
				SerializedWorkspace serializedWorkspace = (SerializedWorkspace)orb.narrow(initialWorkspace);
				VaultManager vaultManager = VaultManager.getSingleton();
				// get vault name from repository reference
				System.String vaultName = vaultManager.getVaultNameFromReference(repoReference);

				// determine item type from repo reference or workspace properties
				int itemType = repoReference.getItemType();
				// An unknown type is resolved from the workspace properties and written back into
				// the caller's reference object, so later users of that object see it too.
				if (itemType == 0)
				{
					Profile trpProfile = serializedWorkspace.getProperties();
					itemType = RepositoryReference.determineItemType(trpProfile);
					repoReference.setItemType(itemType);
				}

				// get 'latest' repository reference
				repoReference = vaultManager.getLatestReference(repoReference);

				// get metadata parser
				ReferenceParser refParser = new ReferenceParser(repoReference.getItemReference());

				// get default file extension for item type
				System.String fileExtension = RepositoryReference.getFileExtensionFromItemType(itemType);

				// get file name
				System.String filepath = refParser.getFolderReferenceForDisplay() + refParser.getItemName() + fileExtension;


				// The path is built from the latest reference returned by the vault and keeps the
				// extension's dot, unlike createEmptyDocument; display folder "F/", name "N" and
				// extension ".ext" give "F/N.ext".
				RepositoryVersionReference rvrFileExists = null;
				int existingVersion = 0;
				RepositoryVersionReference nextRvr = null;
				// With verifyItemGuid the document must already exist and the new version is one
				// past the one found there, so 3 gives 4. Otherwise the caller's versionNumber is
				// used as is, with 0 mapped to 1.
				if (verifyItemGuid)
				{
					// Find guid for latest version in existing document
					if ((rvrFileExists = doesFileExist(filepath, null, false)) != null)
					{
						existingVersion = rvrFileExists.getVersionNumber();
					}
					else
					{
						// Thrown inside the try but passed through unchanged by the
						// RepositoryException catch below, so the caller gets this code and path.
						throw new RepositoryException("ERR_REPO_ITEM_DOES_NOT_EXIST", filepath);
					}

					// get repository reference for next version of existing document
					nextRvr = new RepositoryVersionReference(repoReference, existingVersion + 1);
				}
				else
				{
					// determine version number for new rvr
					existingVersion = versionNumber != 0 ? versionNumber : 1;
					// get repository reference for next version of existing document
					nextRvr = new RepositoryVersionReference(repoReference, existingVersion);
				}

				// create new item (this updates db)
				itemThumbnail = base.createItemLocal(userContext, nextRvr, serializedWorkspace, comment,
													 itemMetadata);
				// Vault document properties are written only when metadata is given, and only
				// after the database record exists.
				if (itemMetadata != null)
				{
					vaultManager.setDocumentProperties(vaultName, filepath, itemMetadata);
				}
				if (itemThumbnail != null)
					localthis.setupConstituents(nextRvr, itemThumbnail.getProfile());

				// create new version
				if (createVersion)
				{
					// As in createItem, a failed check-in is silent and leaves the document as it
					// was.
					bool success = vaultManager.checkin(vaultName, filepath);
					if (success)
						if (keepCheckedout)
							vaultManager.checkout(vaultName, filepath);
				}
			}
			catch (RepositoryException)
			{
				// Caught ahead of the general catch so repository errors keep their own type and
				// details, including the missing-document case and setupConstituents failures.
				throw;
			}
            catch (System.Exception x)
			{
                System.Exception ex = x;
                throw new RepositoryException(ex.Message, false);
			}
			return itemThumbnail;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override ItemThumbnail[] lockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			// Stays null when nothing is locked, including an empty input array.
			ItemThumbnail[] lockedThumbnails = null;
			Sequence lockedList = new Array();
			// Holds only documents this call moved from checked-in to checked-out; on a conflict
			// these, not all locked ones, are checked in again.
			Array checkedOutList = new Array();
			Sequence conflictList = new Array();
			VaultManager vaultManager = VaultManager.getSingleton();

			for (int i = 0; i < repoReferences.Length; i++)
			{
				RepositoryReference repoReference = repoReferences[i];

				// get item type
				int itemType = repoReference.getItemType();
				// A reference whose type cannot be resolved is skipped and lands in no list, so it
				// neither locks nor causes a conflict.
				if (itemType == 0)
				{
					itemType = setItemType(repoReference);
					if (itemType == 0)
						continue;
				}

				// get vault name from repository reference
				System.String vaultName = vaultManager.getVaultNameFromReference(repoReference);

				// get metadata parser
				ReferenceParser refParser = new ReferenceParser(repoReference.getItemReference());

				// get default file extension for item type
				System.String fileExtension = RepositoryReference.getFileExtensionFromItemType(itemType);

				// get file path
				System.String filepath = refParser.getFolderReferenceForDisplay() + refParser.getItemName() + fileExtension;

				// check out document (lock) and accumulate lists of lock return values; a document
				// that was already checked out counts as locked but was not checked out by this call
				bool wasCheckedIn = vaultManager.isCheckedIn(vaultName, filepath);
				bool success = vaultManager.checkout(vaultName, filepath);
				if (success)
				{
					lockedList.add(repoReference);
					if (wasCheckedIn)
						checkedOutList.add(repoReference);
				}
				else
					conflictList.add(repoReference);
			}
			// A single conflict fails the whole call with the first conflicting reference, after
			// the documents checked out by this call are checked in again.
			if (conflictList.size() > 0)
			{
				// Example: A is checked in, B is already checked out and reported as a successful
				// check-out, and C is refused. A is checked in again, B stays checked out, and the
				// exception names C.
				if (!checkedOutList.isEmpty())
				{
					RepositoryReference[] lockedRefs = new RepositoryReference[checkedOutList.size()];
					checkedOutList.copyTo(lockedRefs);
					// unlockItem re-resolves each reference to its latest version before checking
					// it in; its result is discarded here.
					unlockItem(userContext, lockedRefs, reportConflict);
				}
				System.String failedFirstRefForDisplay = ((RepositoryReference)conflictList.at(0)).toShortDisplayString();
				FileLockedByOtherUserException ex = new FileLockedByOtherUserException(failedFirstRefForDisplay);
				throw ex;
			}


			// Now create thumbnails for each locked item
			if (!lockedList.isEmpty())
			{
				// Thumbnails follow the order in which references were added, so entry i matches
				// the i-th locked reference.
				System.Int32 size = lockedList.size();
                lockedThumbnails = new ItemThumbnail[size];
				int i = 0;
				java.util.Enumeration references = lockedList.elements();
                while (references.hasMoreElements())
				{
					RepositoryReference rr = (RepositoryReference)references.nextElement();
					lockedThumbnails[i] = new ItemThumbnail(rr.getItemReference(), true, null, null, 1, null, false, rr, 0, 0);
					i++;
				}
			}

			return lockedThumbnails;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override ItemThumbnail[] unlockItem(UserContext userContext, RepositoryReference[] repoReferences, bool reportConflict)
		{
			// Stays null when nothing is unlocked, including an empty input array.
			ItemThumbnail[] lockedThumbnails = null;
			Sequence unlockedList = new Array();
			VaultManager vaultManager = VaultManager.getSingleton();

			for (int i = 0; i < repoReferences.Length; i++)
			{
				RepositoryReference repoReference = repoReferences[i];

				// get item type
				int itemType = repoReference.getItemType();
				if (itemType == 0)
				{
					itemType = setItemType(repoReference);
					if (itemType == 0)
						continue;
				}

				// get latest repository reference
				repoReference = vaultManager.getLatestReference(repoReference);

				// get vault name from repository reference
				System.String vaultName = vaultManager.getVaultNameFromReference(repoReference);

				// get metadata parser
				ReferenceParser refParser = new ReferenceParser(repoReference.getItemReference());

				// get default file extension for item type
				System.String fileExtension = RepositoryReference.getFileExtensionFromItemType(itemType);
				
				// get file path
				System.String filepath = refParser.getFolderReferenceForDisplay() + refParser.getItemName() + fileExtension;

				// check in document (unlock) and accumulate lists of unlock return values
				bool success = vaultManager.checkin(vaultName, filepath);
				// Failed check-ins are dropped without error; the list and thumbnails hold the
				// latest reference, not the caller's.
				if (success)
					unlockedList.add(repoReference);
			}

			// Now create thumbnails for each unlocked item
			if (!unlockedList.isEmpty())
			{
				System.Int32 size = unlockedList.size();

                lockedThumbnails = new ItemThumbnail[size];
				int i = 0;
				java.util.Enumeration references = unlockedList.elements();
                while (references.hasMoreElements())
				{
					RepositoryReference rr = (RepositoryReference)references.nextElement();
					lockedThumbnails[i] = new ItemThumbnail(rr.getItemReference(), true, null, null, 1, null, false, rr, 0, 0);
					i++;
				}
			}

			return lockedThumbnails;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override bool copyCommonPropertiesToProfile(System.Object metaDataObject, RepositoryVersionReference rvr, Profile profile)
		{
			// Returns false without touching the vault when there is no profile or neither source
			// of properties.
			if ((metaDataObject == null && rvr == null) || profile == null)
				return false;

			try
			{
				VaultManager vaultManager = VaultManager.getSingleton();

				// Supplied metadata wins; the vault is read only when metadata is null, using the
				// document path derived from rvr.
				if (metaDataObject != null)
					return vaultManager.copyCommonPropertiesToProfile(metaDataObject, profile);

				System.String vaultName = vaultManager.getVaultNameFromReference(rvr);
				// A reference that maps to no vault falls through to the final false.
				if (vaultName != null)
				{
					System.String filepath = rvr.getFilepathFromFileReference();
					metaDataObject = vaultManager.getDocumentProperties(vaultName, filepath);
					return vaultManager.copyCommonPropertiesToProfile(metaDataObject, profile);
				}
			}
			catch (System.Exception x)
			{
                System.Exception ex = x;
                throw new RepositoryException(ex.Message, false);
			}
			return false;
		}

		/// <summary>
		/// Tries candidates in order: the constituent reference as given, then its latest
		/// reference. Next come each constituent path recorded for the parent, using the
		/// constituent's guid at version 1. Last is the constituent's folder moved into the
		/// parent's vault. The first candidate for which checkReference returns non-null is
		/// returned. If none does, or anything throws, the original constituentRvr comes back and
		/// the error is only logged.
		/// </summary>
		public virtual RepositoryVersionReference getBestConstituentRvr(RepositoryVersionReference parentRvr, RepositoryVersionReference constituentRvr)
		{
			RepositoryVersionReference bestRvr = null;
			try
			{
				int itemType = constituentRvr.getItemType();
				if (itemType == 0)
				{
					// The resolved type is used only when building candidates from the parent's
					// constituent paths.
					itemType = setItemType(constituentRvr);
				}

				bestRvr = checkReference(constituentRvr, null, false);
				if (bestRvr == null)
				{
					RepositoryReference reference = VaultManager.getSingleton().getLatestReference(constituentRvr);
					if (reference != null)
						bestRvr = checkReference(reference, null, false);
				}
				else
					return bestRvr;

				if (bestRvr == null)
				{
					Sequence otherPaths = VaultManager.getSingleton().getConstituentPaths(parentRvr);
					ForwardIterator iter = otherPaths.start();
					while (!iter.atEnd())
					{
						System.String filepath = (System.String)iter.nextElement();
						bestRvr = RepositoryVersionReference.getRvrFromFilePath(filepath, constituentRvr.getGuid(), 1, itemType);
						bestRvr = checkReference(bestRvr, null, false);
						// A miss leaves bestRvr null, so after the loop the folder-swap step still
						// runs.
						if (bestRvr != null)
							return bestRvr;
					}
				}
				else
					return bestRvr;
				if (bestRvr == null)
				{
					// try swapping folder reference and checkReference again
					ReferenceParser refParser = new ReferenceParser(parentRvr.getItemReference());
					System.String folderPath = refParser.getFolderPath();
					// The vault name is the first folder segment: for "/v1/a/b" IndexOf finds '/'
					// at 3 and Substring(1, 2) gives "v1". A path with no second '/' makes IndexOf
					// return -1 and Substring throw, which ends in the catch and the fallback
					// return.
					System.String vaultName = folderPath.Substring(1, folderPath.IndexOf('/', 1) - 1);
					ReferenceParser refParser2 = new ReferenceParser(constituentRvr.getItemReference());
					System.String folderPath2 = refParser2.getFolderPath();
					System.String vaultName2 = folderPath2.Substring(1, folderPath2.IndexOf('/', 1) - 1);
					if (vaultName != vaultName2)
					{
						// String.Replace swaps every occurrence of the old vault name in the path,
						// so "/v2/x" becomes "/v1/x". The new reference keeps the constituent's
						// version number.
						folderPath2 = folderPath2.Replace(vaultName2, vaultName);
						refParser2.setFolderPath(folderPath2);
						RepositoryVersionReference tempReference = new RepositoryVersionReference(constituentRvr.getRepositoryItemReference(), constituentRvr.getVersionNumber());
						tempReference.setItemReference(refParser2.getItemReference());
						bestRvr = checkReference(tempReference, null, false);
						if (bestRvr != null)
							return bestRvr;
					}
				}
				else
					return bestRvr;
			}
			catch (System.Exception x)
			{
                // Failures are logged by message only and not rethrown, so callers always get a
                // reference back.
                System.Exception t = x;
                com.renvonix.utils.ApplicationContext.getSingleton();
                com.renvonix.utils.ApplicationContext.log(t.Message);
			}
            return constituentRvr;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		public override System.String getItemName(RepositoryVersionReference rvr, System.Object metaDataObject)
		{
			System.String itemName;
			// The vault's name property takes precedence when metadata is available; otherwise the
			// base class derives the name from the reference.
			if (metaDataObject != null)
			{
				itemName = VaultManager.getSingleton().getNameProperty(metaDataObject);
			}
			else
				itemName = base.getItemName(rvr, metaDataObject);

			return itemName;
		}

		/// <exception cref="com.renvonix.repository.RepositoryException"></exception>
		private void setupConstituents(RepositoryVersionReference rvr, Profile completeProfile)
		{
            // Nothing is written when the profile has no "constituents" sub-profile.
            Profile constituentProfile = (Profile)completeProfile.getValue("constituents");
			if (constituentProfile != null)
			{
				Sequence flatList = constituentProfile.getFlattenedProfile();
                Array list = new Array();
                ForwardIterator iter = flatList.start();

                while (!iter.atEnd())
                {
                    NameValuePair nvPair = (NameValuePair)iter.nextElement();
                    System.String value = (System.String)nvPair.getValue();
                    // Each flattened pair names one constituent reference: its value is used
                    // unless empty, in which case the pair's name holds the reference string.
                    System.String property = value.Length <= 0 ? nvPair.getName() : value;
                    RepositoryVersionReference rr = RepositoryVersionReference.fromString(property);
                    if (rr != null)
                    {
                        int itemType = rr.getItemType();
                        // An unknown constituent type or an unparsable string aborts the whole
                        // method, so no list is written, even for the valid entries.
                        if (itemType == 0)
                            throw new RepositoryException("setupConstituents: Failed to get constituent item type", false);

                        ReferenceParser refParser = new ReferenceParser(rr.getItemReference());
                        System.String extension = RepositoryReference.getFileExtensionFromItemType(itemType);

                        // get file name
                        System.String filename = refParser.getFolderReferenceForDisplay() + refParser.getItemName() + extension;
                        // Paths are built the same way as in updateItem and lockItem, so they
                        // match the vault's document paths.
                        list.add(filename);
                    }
                    else
                        throw new RepositoryException("setupConstituents: Failed to construct constituent reference", false);
                }
                // An empty sub-profile writes nothing rather than an empty list.
                if (list.isEmpty())
                    return;

                // The vault's success flag is not checked.
                bool success = VaultManager.getSingleton().setConstituentsProperty(rvr, list);
			}
			return;
		}
	}
}
