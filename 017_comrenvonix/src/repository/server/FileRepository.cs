/*
 * Stores items as OLE structured-storage files on the Windows file system, one file per item, with
 * the extension taken from the item type and the metadata kept in the PROP_DATA, CONSTITUENTS and
 * VERSION streams. createItemLocal copies a workspace's storage file into place, and
 * writePropertiesAndConstituents then adds the streams. doesFileExist and checkReference open a
 * file, and readPropertiesAndConstituents turns its streams back into a profile and a version
 * reference. Storages held open in the RepositoryProviderManager singleton act as locks, shared by
 * lockItem, unlockItem, isLocked and updateItem. Constituent graphs are walked recursively to fill
 * copy manifests and constituent maps.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace com.renvonix.repository.server
{
    /// <summary>
    /// This class handles client requests for RenvonixFile objects stored in Windows Filesystem
    /// This a base implementation for every repository that relies upon the Windows FileSystem for storage
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces(
        "2;" + 
        "com/renvonix/repository/IRepository;" +
        "com/renvonix/repository/IFileSystemRepository;")]
    public abstract partial class FileRepository : com.renvonix.repository.IRepository, com.renvonix.repository.IFileSystemRepository
    {
        /// <summary>
        /// Pattern passed to GetFileSystemInfos in getFolderForOwner; the entries it returns are
        /// then split into subfolders and typed files.
        /// </summary>
        private static readonly String ALL_FILES_WILDCARD = "*.*";
        /// <summary>
        /// Entry names are compared with these in getFolderForOwner, so current and parent
        /// directory entries never become folder thumbnails.
        /// </summary>
        private static readonly String CURRENT_DIRECTORY = ".";
        private static readonly String PARENT_DIRECTORY = "..";

        // Several internal values for these classes
        private static readonly String ISTREAM_PROPERTIES   = "PROP_DATA";
        /// <summary>
        /// Stream names inside each item's storage. PROP_DATA holds repeated records of name,
        /// group, type code, value count and values. CONSTITUENTS holds one UTF string per child
        /// reference and is created only when there is at least one. VERSION holds a single UTF
        /// string, the archivable version reference.
        /// </summary>
        private static readonly String ISTREAM_CONSTITUENTS = "CONSTITUENTS";
        private static readonly String ISTREAM_VERSION      = "VERSION";
        /// <summary>
        /// Splits the device part from the rest of a version reference string, and the name from
        /// the value in each standard design property string; in both places only the first
        /// occurrence counts.
        /// </summary>
        private static readonly String VALUE_SEPERATOR      = ":";

        /** property holder  */
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const String PROPERTY_VERSION_REFERENCE = "VersionReference";
    
        /** name of item */
        private const String PROPERTY_NAME = "name";
        
        /** creation author */
        private const String PROPERTY_CREATION_AUTHOR = "Creation_Author";

        /** creation time */
        private const String PROPERTY_CREATION_TIME = "Creation_Time";

        /** total size */
        private const String PROPERTY_TOTAL_SIZE = "TotalSize";
        
        /** transfer size */
        private const String PROPERTY_TRANSFER_SIZE = "TransferSize";

        /** last accessed author */
        private const String PROPERTY_LAST_ACCESSED_AUTHOR = "Last_Accessed_Author";

        /** last accessed time */
        private const String PROPERTY_LAST_ACCESSED_TIME = "Last_Accessed_Time";

        /** time of last modification */
        private const String PROPERTY_LAST_MODIFICATION_TIME = "Last_Modification_Time";

        /** the author of last modification */
        private const String PROPERTY_LAST_MODIFICATION_AUTHOR = "Last_Modification_Author";

        /** version comment */
        private const String PROPERTY_VERSION_COMMENT = "Version_Comment";
        
        /** constituents */
        private const String PROPERTY_CONSTITUENTS = "constituents";
        
        /** constituent minor versions */
        private const String PROPERTY_CONSTITUENT_MINOR_VERSIONS = "__ConstituentMinorVersions";
        
        /** standard design properties */
        private const String PROPERTY_STANDARD_DESIGN_PROPERTIES = "standardDesignProperties";

        /// <summary>
        /// Returned by getOwnerDescription; set once by the constructor and never changed.
        /// </summary>
        private String ownerDescription;
        /// <summary>
        /// Identity of this repository. It keys the temp location in copy manifests and the
        /// unloaded references in constituent maps, and it is compared with each constituent's
        /// identifier to decide whether that constituent is local or left for its own repository.
        /// </summary>
        private RepositoryIdentifier identifier;

	    public FileRepository( RepositoryIdentifier identifier, String ownerDescription )
	    {
            this.identifier = identifier;
		    this.ownerDescription = ownerDescription;
        }

        /// <summary>
        /// Parse an RVR string, look for the "*" in the device name field, replace it with the actual guid and then return the new string.
        /// </summary>
        /// <param name="rvrString">the RVR string to parse</param>
        /// <returns>the translated RVR string</returns>
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static String substituteCurrentFileRepositoryGuid(String rvrString)
        {
            // Rewrites only the device part of a version reference string and keeps the rest as it
            // was. The identifier built from that part decides whether anything changes: only
            // file-system identifiers are rebuilt. Null and empty input come back unchanged
            // without parsing.
            if (rvrString == null || rvrString.Equals(""))
            {
                return rvrString;
            }

            String returnString = rvrString;
            // A failure while parsing is logged and the input is returned, because returnString is
            // reassigned only once the new text is complete.
            try
            {
                // Check if the "*" is in the device name
                int indexOfValueSeperator = rvrString.IndexOf(VALUE_SEPERATOR);
                if (indexOfValueSeperator == -1)
                {
                    return rvrString;
                }

                // Everything before the first ':' is the device name. Example: for "abc : rest"
                // the device is "abc", and for a file-system identifier the result is the new
                // identifier's ToString() followed by ": rest", since the tail is taken from the
                // separator onwards.
                String deviceName = rvrString.Substring(0, indexOfValueSeperator).Trim();
                com.renvonix.repository.RepositoryIdentifier identifier = new com.renvonix.repository.RepositoryIdentifier(deviceName);

                // Long story short, we just have to substitute the "*" with a guid and the string should be parased just fine still
                if (identifier.type == com.renvonix.repository.RepositoryIdentifier.TYPE_FILE_SYSTEM)
                {
                    // Built from the parsed name alone, so the stored device text is replaced by
                    // the string form of the identifier that newFileRepositoryIdentifier returns.
                    com.renvonix.repository.RepositoryIdentifier substituteRepo = com.renvonix.repository.RepositoryIdentifier.newFileRepositoryIdentifier(identifier.name);
                    returnString = substituteRepo.ToString() + rvrString.Substring(indexOfValueSeperator);
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable excep = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.logException(excep);
            }
            return returnString;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.Note addNote(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, String subject, String note)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void cancel(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid transactionID)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.Thumbnail[] copy(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences, String targetFolderReference, com.renvonix.utils.Guid transactionGUID, com.renvonix.utils.IBusyBodyItem busyBody, com.renvonix.repository.IPromptClient promptClient)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.FolderThumbnail createFolder(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String folderReference)
        {
            return null;
        }

        /// <summary>
        /// Uses a newly generated Guid; the overload below does the work and writes version 1.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail createItem(com.renvonix.admin.UserContext userContext, String itemReference, com.renvonix.utils.ISerializedWorkspace initialWorkspace, String comment)
        {
            return createItem(userContext, itemReference, new com.renvonix.utils.Guid(), initialWorkspace, comment);
        }

        /// <summary>
        /// Moves the workspace into this process through the Orb and narrows it to the concrete
        /// SerializedWorkspace that createItemLocal takes. It then writes version 1 of the item
        /// under the given GUID. Only OrbException is translated here; createItemLocal already
        /// reports its own failures as RepositoryException. The Profiling push is paired with a pop
        /// in finally, so the profiling stack stays balanced on every exit, thrown ones included.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail createItem(com.renvonix.admin.UserContext userContext, String itemReference, com.renvonix.utils.Guid guid, com.renvonix.utils.ISerializedWorkspace initialWorkspace, String comment)
        {
            com.renvonix.net.Orb orb = com.renvonix.net.Orb.getSingleton();
            com.renvonix.repository.ItemThumbnail returnItem = null;
            object metaData = null;

            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.createItem");

                orb.moveObjectLocal(initialWorkspace);
                com.renvonix.utils.SerializedWorkspace workspace = (com.renvonix.utils.SerializedWorkspace)orb.narrow(initialWorkspace);

                // Version numbering starts at 1; updateItem counts on from the number stored in
                // the file.
                RepositoryVersionReference rvr = new RepositoryVersionReference(itemReference, guid, 1);

                returnItem = createItemLocal(userContext, rvr, workspace, comment, null);
            }
            catch (com.renvonix.net.OrbException e)
            {
                throw new com.renvonix.repository.RepositoryException("OrbException while trying to create item", false);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
            return returnItem;
        }

        /// <summary>
        /// Creates several items in one call and returns their thumbnails in input order, each
        /// written through createItemLocal exactly as createItem would. Profiling is pushed once
        /// for the whole batch and popped in finally.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence createItems(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence pairsOfRVRWorkspaceAndComment)
        {
            com.renvonix.net.Orb orb = com.renvonix.net.Orb.getSingleton();
            com.fenvovio.jgl.Sequence returnThumbnails = new com.fenvovio.jgl.Array();
            object metaData = null;

            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.createItems");

                com.fenvovio.jgl.ForwardIterator iterator = pairsOfRVRWorkspaceAndComment.start();
                while (!iterator.atEnd())
                {
                    // Each element is Pair(Pair(rvr, workspace), comment). The inner pair gives
                    // the target version reference and the workspace, and the outer second is the
                    // version comment.
                    com.fenvovio.jgl.Pair arrayValue = (com.fenvovio.jgl.Pair)iterator.nextElement();
                    com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)arrayValue.first;

                    com.renvonix.repository.RepositoryVersionReference rvr = (com.renvonix.repository.RepositoryVersionReference)pair.first;
                    com.renvonix.utils.ISerializedWorkspace workspace = (com.renvonix.utils.ISerializedWorkspace)pair.second;
                    String comment = (String)arrayValue.second;

                    // Each workspace is made local and narrowed separately, since every element
                    // may come from a different place.
                    orb.moveObjectLocal(workspace);
                    com.renvonix.utils.SerializedWorkspace serializedWorkspace = (com.renvonix.utils.SerializedWorkspace)orb.narrow(workspace);

                    // Items are written one at a time. If one fails, those before it stay on disk
                    // and the exception ends the whole call without a result.
                    com.renvonix.repository.ItemThumbnail returnItem = createItemLocal(userContext, rvr, serializedWorkspace, comment, null);
                    returnThumbnails.pushBack(returnItem);
                }
            }
            catch (com.renvonix.net.OrbException e)
            {
                throw new com.renvonix.repository.RepositoryException("OrbException while trying to create item", false);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
            return returnThumbnails;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void deletePermanently(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.Thumbnail[] deleteToRecycleBin(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences, com.renvonix.utils.Guid transactionID)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void destroyNote(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, long id)
        {
        }

        /// <summary>
        /// Builds the on-disk path as display folder, then item name, then the extension for
        /// itemType. It returns the version reference stored in that file, or null when no file is
        /// there. Only the one extension of the given type is tried, unlike checkReference with an
        /// untyped reference. A file that exists but cannot be read throws instead of returning
        /// null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.RepositoryReference doesItemExist(com.renvonix.admin.UserContext userContext, String folderReference, String itemName, int itemType)
        {
            String ext = this.getFileExtensionFromItemType(itemType);
            ReferenceParser parsedReference = new ReferenceParser(folderReference);
            parsedReference.setItemName(itemName);
            
            String itemReference = parsedReference.getFolderReferenceForDisplay() + parsedReference.getItemName() + ext;

            return doesFileExist(itemReference, null, false);
        }

        /// <summary>
        /// Returns a map from each input reference that exists here to the version reference found
        /// for it; references that do not exist are simply absent from the map. Any exception,
        /// including a RepositoryException from a file that exists but cannot be read, ends the
        /// call with null rather than a partial map.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.HashMap doItemsExist(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence itemReferences)
        {
            object methodStart = null;
            try
            {
                methodStart = com.renvonix.utils.Profiling.pushMethod("FileREPOSITORY.doItemsExist");
                com.fenvovio.jgl.HashMap returnMap = new com.fenvovio.jgl.HashMap();
                com.fenvovio.jgl.ForwardIterator iterator = itemReferences.start();

                while (!iterator.atEnd())
                {
                    RepositoryReference currRepoReference = (RepositoryReference)iterator.nextElement();
                    // Each item reference is split into folder and name and passed to
                    // doesItemExist, so the same path rule and the reference's own type decide the
                    // lookup.
                    ReferenceParser reader = new ReferenceParser(currRepoReference.getItemReference());
                    
                    String folderRef = reader.getFolderReference();
                    String itemName = reader.getItemName();
                    int itemType = currRepoReference.getItemType();

                    RepositoryReference doesItemExist = this.doesItemExist(userContext, folderRef, itemName, itemType);
                    if (doesItemExist != null)
                    {
                        returnMap.add(currRepoReference, doesItemExist);
                    }
                }

                return returnMap;
            }
            catch (System.Exception e)
            {
                Exception excep = e;
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(methodStart);
            }

            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.HashMap doVersionsExist(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence versionReferences)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void emptyRecycleBin(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID)
        {
        }

        /// <summary>
        /// Gives the manifest a temp location for this repository if it has none, then fills it
        /// through the private overload with copyToTemp set to true. Every failure, a
        /// RepositoryException included, is printed and wrapped into a new RepositoryException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.CopyManifest fillCopyManifest(com.renvonix.admin.UserContext userContext, com.renvonix.repository.CopyManifest manifestToFill, com.renvonix.net.PeerEndPoint targetRepoPeerEndPoint, com.renvonix.utils.IBusyBodyItem busyBody)
        {
            object metaData = null;

            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("REPOSITORY.fillCopyManifest");
                String tempLocation = manifestToFill.getTempLocationForRepo(identifier);

                // Reset temploc on the manifest - this shouldn't happen a lot since the way it is formatted in the getRepository()
                // function won't evaluate code below if the manifest already has a temp loc
                if (tempLocation == null)
                {
                    // The temp location is the current time in milliseconds as a decimal string.
                    // It is written back to the manifest, so later calls for this repository reuse
                    // the same value.
                    tempLocation = java.lang.Long.toString(java.lang.System.currentTimeMillis());
                    manifestToFill.setTempLocationForRepo(identifier, tempLocation);
                }

                return fillCopyManifest(userContext, manifestToFill, true, busyBody);
            }
            catch (Exception e)
            {
                java.lang.Throwable newException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                newException.printStackTrace();
                throw new com.renvonix.repository.RepositoryException(newException);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.MoveManifest fillMoveManifest(com.renvonix.admin.UserContext userContext, com.renvonix.repository.MoveManifest manifestToFill, com.renvonix.net.PeerEndPoint targetRepoPeerEndPoint, com.renvonix.utils.IBusyBodyItem busyBody)
        {
            return null;
        }

        /// <summary>
        /// Returns the constituents of the item's current file as name/value pairs whose values are
        /// archivable version references resolved in this repository. An item without constituents
        /// gives an empty list. A missing item, or a constituent that cannot be found here, throws
        /// RepositoryException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence getConstituents(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference reference)
        {
            object metaData = null;
            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.getConstituents (item)");
                com.fenvovio.jgl.Array profileHolder = new com.fenvovio.jgl.Array();
                // With constituentsOnly set, the holder receives only the constituents profile,
                // which is null when the file has no CONSTITUENTS stream.
                com.renvonix.repository.RepositoryVersionReference rvr = checkReference(reference, profileHolder, true);
                
                if (rvr == null)
                {
                    throw new com.renvonix.repository.RepositoryException("getConstituents: Reference does not exist - " + reference.toShortDisplayString(), false);
                }

                // A missing or null profile means no constituents and yields an empty list rather
                // than an error.
                com.renvonix.utils.Profile profile = (profileHolder.size() <= 0) ? null : (com.renvonix.utils.Profile)profileHolder.at(0);
                if (profile == null)
                {
                    return new com.fenvovio.jgl.SList();
                }
                
                com.fenvovio.jgl.Sequence nameValueList = profile.getFlattenedProfile();
                com.fenvovio.jgl.Sequence rvrConstituents = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator iterator = nameValueList.start();

                while (!iterator.atEnd())
                {
                    com.renvonix.utils.NameValuePair currNameValuePair = (com.renvonix.utils.NameValuePair)iterator.nextElement();
                    // A constituent is stored either as a name with an empty value, the name then
                    // being the reference string, or with the reference string as value; this
                    // picks whichever holds it.
                    String storedValue = (String)((currNameValuePair.getValue().ToString().Length <= 0) ? currNameValuePair.getName() : currNameValuePair.getValue());
                    com.renvonix.repository.RepositoryVersionReference desiredRvr = com.renvonix.repository.RepositoryVersionReference.fromString(storedValue);
                    // Prefers the constituent found relative to the parent's folder and falls back
                    // to its stored location.
                    com.renvonix.repository.RepositoryVersionReference bestRvr = getBestConstituentRvr(rvr, desiredRvr);
                    
                    if (bestRvr != null)
                    {
                        // The entry keeps its original name; only the value becomes the resolved
                        // reference, with the version the found file holds.
                        rvrConstituents.pushBack(new com.renvonix.utils.NameValuePair(currNameValuePair.getName(), bestRvr.toArchivableString()));
                    }
                    else
                    {
                        throw new com.renvonix.repository.RepositoryException("loadConstituentMap: Failed to find constituent " + desiredRvr.toDisplayString(), false);
                    }
                }

                return rvrConstituents;
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
        }

        /// <summary>
        /// The version in the reference is dropped, so the constituents always come from whatever
        /// version the file currently holds.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence getConstituents(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference reference)
        {
            return getConstituents(userContext, reference.getRepositoryItemReference());
        }

        /// <summary>
        /// The constituents of the version as far as they are in this repository; those of other
        /// repositories stay unloaded.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ConstituentMap getConstituentMap(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference reference)
        {
            // Wraps the one reference in a sequence so the batch method does the loading.
            com.fenvovio.jgl.Array references = new com.fenvovio.jgl.Array();
            references.add(reference);
            return getConstituentMapLocalOnly(userContext, references);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ConstituentMap getConstituentMapLocalOnly(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence repoVersionRefs)
        {
            // Repeats loadConstituentMap until the map reports no unloaded references for this
            // repository. A pass can register constituents whose own constituents become the next
            // pass's work, so the local graph is resolved level by level. References of other
            // repositories stay unloaded. The loop ends only when getUnloadedReferencesForRepo
            // returns an empty sequence. Any failure, including a missing constituent or a
            // constituent equal to its parent, is rethrown as RepositoryException carrying only
            // the message.
            object metaData = null;
            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.getConstituentMapLocalOnly");
                com.renvonix.repository.ConstituentMap constituentMap = new com.renvonix.repository.ConstituentMap(repoVersionRefs);
                com.fenvovio.jgl.Sequence unloadedVersions = constituentMap.getUnloadedReferencesForRepo(identifier);
                while (unloadedVersions.size() > 0)
                {
                    loadConstituentMap(userContext, unloadedVersions, constituentMap);
                    unloadedVersions = constituentMap.getUnloadedReferencesForRepo(identifier);
                }
                return constituentMap;
            }
            catch (Exception e)
            {
                Exception exception = e;
                throw new com.renvonix.repository.RepositoryException("Exception executing getConstituentMapLocalOnly : " + exception.Message, false);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ConstituentsTree getConstituentsTree(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference reference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ConstituentsTree getConstituentsTreeLocalOnly(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence repoVersionRefs)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.FolderThumbnail getFolder(com.renvonix.admin.UserContext userContext, String folderReference)
        {
            // Wraps getFolderForOwner in a profiling push and pop; a null result means the folder
            // does not exist on disk.
            object metaData = null;

            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.getFolder");
                return getFolderForOwner(userContext, folderReference);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.FolderThumbnail getFoldersOnly(com.renvonix.admin.UserContext userContext, String folderReference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.admin.SecureObjectPolicy getFolderPolicy(com.renvonix.admin.UserContext userContext, String folderReference, com.renvonix.net.Out adminOut)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.FolderProperties getFolderProperties(com.renvonix.admin.UserContext userContext, String folderReference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail getHistory(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference)
        {
            return null;
        }

        /// <summary>
        /// The thumbnail of the item as it is on disk now, without locking it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail getItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference)
        {
            // Called neither for update nor with history, so no lock is checked or taken; only the
            // thumbnail half of the pair is returned.
            return (com.renvonix.repository.ItemThumbnail)getItemCurrentWorkspace(userContext, repoReference, false, false).first;
        }

        /// <summary>
        /// Returns Pair(thumbnail, workspace) for the file as it is now. With forUpdate the item
        /// must not be locked elsewhere, and it is locked for the caller at the end. The second
        /// flag is passed by callers but the result is built the same way either way.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Pair getItemCurrentWorkspace(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, bool forUpdate, bool includeHistory)
        {
            object metaData = null;

            // If this is being called from item open, prevent the user from opening the item
            // if it is locked by another user.  This should prevent two users from simultaneously
            // saving changes to the same item.
            if (forUpdate)
            {
                // This check runs before the try, so DoNotHaveWritePermissionException reaches the
                // caller unwrapped. Every failure inside the try, including the not-found case
                // below and a lock conflict, is rewrapped as a plain RepositoryException with the
                // original message appended.
                if (isLocked(repoReference))
                {
                    throw new com.renvonix.repository.DoNotHaveWritePermissionException(repoReference.toDisplayString());
                }
            }

            try
            {
                metaData = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.getItemCurrentWorkspace");
                com.renvonix.repository.ItemThumbnail itemThumbnail = null;

                com.fenvovio.jgl.Array profileHolder = new com.fenvovio.jgl.Array();
                // constituentsOnly is false, so the holder receives the full profile: all
                // properties, the item name and the constituents.
                com.renvonix.repository.RepositoryVersionReference rvr = checkReference(repoReference, profileHolder, false);

                if (rvr == null || profileHolder.size() == 0)
                {
                    throw new com.renvonix.repository.RepositoryException("Item does not exist: " + repoReference.toShortDisplayString(), false);
                }

                com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile)profileHolder.at(0);
                // With null metadata the base hook leaves the profile unchanged; a subclass
                // override can add to it here.
                this.copyCommonPropertiesToProfile(null, rvr, profile);
                String totalSizeString = (String)profile.getValue("TotalSize");
                // A missing TotalSize counts as 0. The same figure is passed for both the total
                // and the transfer size of the thumbnail.
                long totalSize = (totalSizeString == null) ? 0 : Int64.Parse(totalSizeString);
                itemThumbnail = new com.renvonix.repository.ItemThumbnail(rvr.getItemReference(), true, null, null, 
                                                                                  rvr.getVersionNumber(), profile, false, rvr, totalSize, totalSize);

                // Make sure there's not an error coming from using the wrong x_t file extension
                com.renvonix.repository.ReferenceParser parsedRef = new com.renvonix.repository.ReferenceParser(repoReference.getItemReference());
                String itemName = parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName();

                // The extension follows the type recorded in the profile, not the type on the
                // caller's reference.
                int itemType = RepositoryReference.determineItemType(profile);
                String ext = this.getFileExtensionFromItemType(itemType);
                String pathWithExt = RepositoryProviderManager.makeWin98Compliant(itemName + ext);

                java.io.File file = new java.io.File(pathWithExt);
                // The workspace pairs the item's own path with the profile just read.
                com.renvonix.utils.ISerializedWorkspace workspace = new com.renvonix.utils.SerializedWorkspace(file, profile);

                if (forUpdate)
                {
                    // Locking comes last, after the item has been read. A
                    // FileLockedByOtherUserException from lockItem is rewrapped by the catch
                    // below, and the workspace built above is then discarded.
                    int arraySize = 1;
                    RepositoryReference[] refs = new RepositoryReference[arraySize];
                    refs[0] = repoReference;
                    lockItem(userContext, refs, true);
                }

                return new com.fenvovio.jgl.Pair(itemThumbnail, workspace);
            }
            catch (System.Exception e)
            {
                Exception excep = e;
                throw new com.renvonix.repository.RepositoryException("Exception in FileRepository.getItemCurrentWorkspace (): " + excep.Message, false);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaData);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.admin.SecureObjectPolicy getItemPolicy(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, com.renvonix.net.Out adminOut)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.utils.ISerializedWorkspace getItemVersionWorkspace(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, int versionNumber, bool forUpdate)
        {
            // Returns the workspace of the file as it is now, read through
            // getItemCurrentWorkspace, and locks it when forUpdate is set.
            com.fenvovio.jgl.Pair pair = getItemCurrentWorkspace(userContext, repoReference, forUpdate, false);
            return (pair != null) ? (com.renvonix.utils.ISerializedWorkspace)pair.second : null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.HashMap getItemsVersionWorkspace(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence repoVersionReferences, bool forUpdate)
        {
            // Maps each requested reference to Pair(workspace, version reference), the latter
            // built from the thumbnail's reference and current version id. Items are handled one
            // at a time; the first failure throws and ends the call, and with forUpdate the items
            // locked before it stay locked.
            com.fenvovio.jgl.HashMap returnMap = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.ForwardIterator iterator = repoVersionReferences.start();

            while (!iterator.atEnd())
            {
                RepositoryVersionReference currRepoVersionReference = (RepositoryVersionReference)iterator.nextElement();
                com.fenvovio.jgl.Pair workspaceRvrPair = getItemCurrentWorkspace(userContext, currRepoVersionReference, forUpdate, false);
                if (workspaceRvrPair != null)
                {
                    com.renvonix.repository.ItemThumbnail thumbnail = (com.renvonix.repository.ItemThumbnail)workspaceRvrPair.first;
                    RepositoryVersionReference rvr = new RepositoryVersionReference(thumbnail.getRepositoryReference(), thumbnail.getCurrentVersionID());

                    returnMap.put(
                        currRepoVersionReference,
                        new com.fenvovio.jgl.Pair(
                            (com.renvonix.utils.ISerializedWorkspace)workspaceRvrPair.second,
                            rvr));
                }
            }
            return returnMap;
        }

        /// <summary>
        /// Makes this repository known to the administration, when this process has one.
        /// </summary>
        public virtual void registerWithAdmin(com.renvonix.admin.UserContext userContext)
        {
            com.renvonix.server.ServerContext serverContext = com.renvonix.server.ServerContext.getSingleton();
            if (serverContext != null && serverContext.haveAdmin())
            {
                serverContext.getAdmin().registerNonServicedRepository(userContext, identifier, this);
            }
        }

        /**
        * returns the description of the administrator or owner of this repository
        */
        public virtual String getOwnerDescription()
        {
            return ownerDescription;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence getNoteHistory(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual String getReferenceTemplate()
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifier()
        {
            return identifier;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.RepositoryVersionReference getSpecifiedVersion(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference reference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.RepositoryReference getUpdatedReference(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference reference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence getUsersPerformingCopy()
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual bool isReadOnly()
        {
            return false;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void labelByFolder(com.renvonix.admin.UserContext userContext, String folderReference, String label)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void labelItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference[] repoReferences, String label)
        {
        }

        /// <summary>
        /// Takes the storage lock of each item's file through the RepositoryProviderManager
        /// singleton. The call is all or nothing: if any typed item cannot be locked, the locks
        /// taken by this call are released and FileLockedByOtherUserException names the first item
        /// that failed. Items whose type cannot be found are skipped, neither locked nor reported.
        /// Returns thumbnails with version 1, no profile and zero sizes, or null when nothing was
        /// locked, for example on empty input.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail[] lockItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference[] repoReferences, bool reportConflict)
        {
            com.renvonix.repository.ItemThumbnail[] returnThumbnails = null;
            com.fenvovio.jgl.Sequence itemsLocked = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence itemsNotLocked = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence pathsLockedNow = new com.fenvovio.jgl.Array();

            for (int i = 0; i < repoReferences.Length; i++)
            {
                RepositoryReference currItem = repoReferences[i];
                int itemType = currItem.getItemType();

                // Try to determine - There was a bug where the copy operation was not setting the item type properly
                // but it did not seem to be very easy to reproduce to hunt down the actual bug.
                if (itemType == RenvonixType.RENVONIX_TYPE_NONE)
                {
                    // setItemType probes the known extensions and stores the type it finds on the
                    // reference itself.
                    itemType = this.setItemType(currItem);
                    if (itemType == RenvonixType.RENVONIX_TYPE_NONE)
                    {
                        // This is bad, but don't destroy the world trying to lock an bad item
                        continue;
                    }
                }

                ReferenceParser parsedRef = new ReferenceParser(currItem.getItemReference());
                String itemName = parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName();

                // Get doc extension so that we can try to lock the storage
                String ext = this.getFileExtensionFromItemType(itemType);
                // The path is folder display form, name and extension, built the same way in
                // unlockItem, isLocked and updateItem, so all of them address the same storage
                // entry.
                String pathWithExt = RepositoryProviderManager.makeWin98Compliant(itemName + ext);
                
                // The storage is already held, so the item counts as locked
                if (RepositoryProviderManager.getSingleton().getStorageForFileItem(pathWithExt) != null)
                {
                    itemsLocked.pushBack(currItem);
                }
                else
                {
                    try
                    {
                        // Any exception from lockStorageForFileItem puts the item on the failure
                        // list instead of ending the loop, so every item is tried before the
                        // outcome is decided.
                        RepositoryProviderManager.getSingleton().lockStorageForFileItem(pathWithExt);
                        itemsLocked.pushBack(currItem);
                        // Only storages opened by this call are remembered, so the rollback below
                        // leaves storages that were held before the call untouched.
                        pathsLockedNow.pushBack(pathWithExt);
                    }
                    catch (System.Exception e)
                    {
                        Exception excep = e;
                        itemsNotLocked.pushBack(currItem);
                    }
                }
            }

            // If at least 1 item wasn't able to be locked, then report it back so user knows,
            // after the storages locked by this call are released again
            if (itemsNotLocked.size() > 0)
            {
                java.util.Enumeration lockedPaths = pathsLockedNow.elements();
                while (lockedPaths.hasMoreElements())
                    RepositoryProviderManager.getSingleton().unlockStorageForFileItem((String)lockedPaths.nextElement());
                // Example: A already held, B locked now, C failing. B is released, A stays held,
                // and the exception names C, the first failure in input order.
                String nameOfFile = ((RepositoryReference)itemsNotLocked.at(0)).toShortDisplayString();
                com.renvonix.repository.FileLockedByOtherUserException excep = new com.renvonix.repository.FileLockedByOtherUserException(nameOfFile);
                throw excep;
            }

            // Fill the returnThumbnails properly
            if (!itemsLocked.isEmpty())
            {
                // One thumbnail per locked item, in input order. An item that was already held
                // appears here just like one locked now.
                int size = itemsLocked.size();
                returnThumbnails = new com.renvonix.repository.ItemThumbnail[size];

                int index = 0;
                
                java.util.Enumeration enumeration = itemsLocked.elements();
                while (enumeration.hasMoreElements())
                {
                    RepositoryReference repoRef = (RepositoryReference)enumeration.nextElement();
                    com.renvonix.repository.ItemThumbnail thumbnail = new com.renvonix.repository.ItemThumbnail(repoRef.getItemReference(), true, null, null, 1, null, false, repoRef, 0, 0);
                    returnThumbnails[index] = thumbnail;
                    index++;
                }
            }

            return returnThumbnails;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.Thumbnail[] move(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences, String targetFolderReference, com.renvonix.utils.Guid transactionID, com.renvonix.utils.IBusyBodyItem busyBody)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.FolderThumbnail openRepository(com.renvonix.admin.UserContext userContext)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual int purge(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference)
        {
            return 0;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "java/lang/Exception;")]
        public virtual Object redo(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, com.renvonix.utils.Guid transactionID)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence remoteCopy(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence references, String tempLocation)
        {
            // For each reference that exists here, gathers one RepositoryCopyVersionData for the
            // file's current version: its workspace, transfer size, comment, author, modification
            // time, version number and constituents. The note history is set to an empty list.
            // References with no file are skipped silently. Any other failure ends the call with a
            // wrapped RepositoryException, including a missing TransferSize, which makes
            // Int64.Parse throw.
            object metaObject = null;

            try
            {
                metaObject = com.renvonix.utils.Profiling.pushMethod("FileREPOSITORY.remoteCopy");
                com.fenvovio.jgl.SList pairList = new com.fenvovio.jgl.SList();
                com.fenvovio.jgl.ForwardIterator iterator = references.start();

                while (!iterator.atEnd())
                {
                    RepositoryReference currRef = (RepositoryReference)iterator.nextElement();
                    RepositoryCopyItemData itemData = new RepositoryCopyItemData(currRef);
                    
                    String reference = currRef.toDisplayString();
                    // Turns the display form into a Windows path and appends the type's extension.
                    // Example: "F/Sub/Item" with an extension ".ext" becomes "F\Sub\Item.ext".
                    reference = reference.Replace('/', '\\');

                    String ext = this.getFileExtensionFromItemType(currRef.getItemType());
                    reference = reference + ext;

                    // Make sure the reference exists
                    RepositoryVersionReference rvr = doesFileExist(reference, null, true);
                    if (rvr == null)
                    {
                        continue;
                    }

                    // Reads the item again with its full profile. It is not for update, so no lock
                    // is checked or taken.
                    com.fenvovio.jgl.Pair workspaceRvrPair = this.getItemCurrentWorkspace(userContext, currRef, false, true);
                    com.renvonix.utils.ISerializedWorkspace serializedWorkspace = (com.renvonix.utils.ISerializedWorkspace)workspaceRvrPair.second;

                    com.renvonix.utils.Profile properties = serializedWorkspace.getProperties();
                    // Null when the item has no constituents; it is passed on as null.
                    com.renvonix.utils.Profile constituents = (com.renvonix.utils.Profile)properties.getValue(PROPERTY_CONSTITUENTS);

                    String modComment = (String)properties.getValue(PROPERTY_VERSION_COMMENT);
                    String modAuthor = (String)properties.getValue(PROPERTY_LAST_MODIFICATION_AUTHOR);
                    String modTime = (String)properties.getValue(PROPERTY_LAST_MODIFICATION_TIME);
                    int versionNo = rvr.getVersionNumber();

                    String transferSizeString = (String)properties.getValue(PROPERTY_TRANSFER_SIZE);
                    long fileSize = Int64.Parse(transferSizeString);

                    RepositoryCopyVersionData versionData = new RepositoryCopyVersionData(serializedWorkspace, fileSize, modComment, modAuthor, modTime, versionNo, constituents);
                    itemData.addVersion(versionData);
                    itemData.setNoteHistory(new com.fenvovio.jgl.Array());

                    pairList.add(itemData);
                }
                return pairList;
            }
            catch (Exception e)
            {
                java.lang.Throwable newException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new com.renvonix.repository.RepositoryException(newException);
            }
            finally
            {
                com.renvonix.utils.Profiling.popMethod(metaObject);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void remoteCopyComplete(com.renvonix.admin.UserContext userContext, String tempLocation)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void remoteMoveComplete(com.renvonix.admin.UserContext userContext, String tempLocation, com.fenvovio.jgl.Sequence folderReferences, com.fenvovio.jgl.Sequence itemReferences, bool removeTempFilesOnly)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void renameFolder(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String folderReference, String newFolderName, com.renvonix.utils.Guid transactionID)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void renameItem(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, com.renvonix.repository.RepositoryReference repoReference, String newName, com.renvonix.utils.Guid transactionID)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void renameRepository(com.renvonix.admin.UserContext userContext, RepositoryIdentifier identifier)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.Thumbnail[] restore(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, String[] folderReferences, com.renvonix.repository.RepositoryReference[] itemReferences, com.renvonix.utils.Guid transactionID)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual void rollbackItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, int versionNumber)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence search(com.renvonix.admin.UserContext userContext, String folderReference, com.fenvovio.jgl.Sequence searchCriteriaHandledNatively, com.fenvovio.jgl.Sequence searchCriteriaHandledByExternalApp, int externalAppID, bool isLocalRepository, bool recursive, bool currentVersionOnly, bool handleNatively)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "2;" +
            "com/renvonix/repository/RepositoryException;" +
            "com/renvonix/admin/PrincipalsNotFoundException;")]
        public virtual void setFolderPolicy(com.renvonix.admin.UserContext userContext, String folderReference, com.renvonix.admin.SecureObjectPolicy policy, int policyFlags)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "2;" +
            "com/renvonix/repository/RepositoryException;" +
            "com/renvonix/admin/PrincipalsNotFoundException;")]
        public virtual void setItemPolicy(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, com.renvonix.admin.SecureObjectPolicy policy)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail setItemProperties(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference reference, com.fenvovio.jgl.Sequence properties)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail setVersionProperties(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference repoVersionReference, com.fenvovio.jgl.Sequence properties)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "java/lang/Exception;")]
        public virtual Object undo(com.renvonix.admin.UserContext userContext, com.renvonix.utils.Guid browserID, com.renvonix.utils.Guid transactionID)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Pair undoMove(
            com.renvonix.admin.UserContext userContext,
            com.renvonix.repository.MoveManifest undoMoveManifest,
            String targetFolderReference,
            com.renvonix.utils.Guid transactionGUID,
            com.renvonix.utils.IBusyBodyItem busyBody,
            String[] folderReferencesToReturn,
            com.renvonix.repository.RepositoryReference[] itemReferencesToReturn,
            String undoTargetFolderReference)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail[] unlockItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference[] repoReferences, bool reportConflict)
        {
            // Releases each typed item's storage through the manager and reports it as unlocked.
            // There is no ownership or conflict check, so a storage is released whoever locked it.
            // Items whose type cannot be found are skipped. Returns null when nothing was
            // processed. An exception from unlockStorageForFileItem ends the call part way, with
            // the earlier items already released.
            com.renvonix.repository.ItemThumbnail[] returnThumbnails = null;
            com.fenvovio.jgl.Sequence itemsUnlocked = new com.fenvovio.jgl.Array();

            for (int i = 0; i < repoReferences.Length; i++)
            {
                RepositoryReference currItem = repoReferences[i];
                int itemType = currItem.getItemType();

                // Try to determine - There was a bug where the copy operation was not setting the item type properly
                // but it did not seem to be very easy to reproduce to hunt down the actual bug.
                if (itemType == RenvonixType.RENVONIX_TYPE_NONE)
                {
                    itemType = this.setItemType(currItem);
                    if (itemType == RenvonixType.RENVONIX_TYPE_NONE)
                    {
                        // This is bad, but don't destroy the world trying to unlock an bad item
                        continue;
                    }
                }

                ReferenceParser parsedRef = new ReferenceParser(currItem.getItemReference());
                String itemName = parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName();

                // Get doc extension so that we can unlock the storage
                String ext = this.getFileExtensionFromItemType(itemType);
                String pathWithExt = RepositoryProviderManager.makeWin98Compliant(itemName + ext);
                // Uses the same path form as lockItem, which is what makes the unlock reach the
                // same storage entry.
                RepositoryProviderManager.getSingleton().unlockStorageForFileItem(pathWithExt);

                itemsUnlocked.pushBack(currItem);
            }

            // Fill the returnThumbnails properly
            if (!itemsUnlocked.isEmpty())
            {
                int size = itemsUnlocked.size();
                returnThumbnails = new com.renvonix.repository.ItemThumbnail[size];

                int index = 0;
                
                java.util.Enumeration enumeration = itemsUnlocked.elements();
                while (enumeration.hasMoreElements())
                {
                    RepositoryReference repoRef = (RepositoryReference)enumeration.nextElement();
                    // Thumbnails carry version 1, no profile and zero sizes, as in lockItem.
                    com.renvonix.repository.ItemThumbnail thumbnail = new com.renvonix.repository.ItemThumbnail(repoRef.getItemReference(), true, null, null, 1, null, false, repoRef, 0, 0);
                    returnThumbnails[index] = thumbnail;
                    index++;
                }
            }

            return returnThumbnails;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.renvonix.repository.ItemThumbnail updateItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryReference repoReference, com.renvonix.utils.ISerializedWorkspace initialWorkspace, String comment, bool overwriteVersion, bool includeHistory)
        {
            // Writes a workspace as the next version of an existing item, or over the current
            // version when overwriteVersion is set. The item must exist at the path derived from
            // the workspace's type. A storage held by the manager is released for the write and
            // taken again in finally, while a file locked elsewhere makes the call fail with
            // ERR_REPO_FILE_LOCKED_BY_OTHER_USER. OrbException is rewrapped; RepositoryException
            // from the checks or from createItemLocal passes through unchanged.
            com.renvonix.net.Orb orb = com.renvonix.net.Orb.getSingleton();
            String pathWithExt = null;
            object metaObject = null;
            bool wasPreviouslyLocked = false;

            com.renvonix.repository.ItemThumbnail returnThumbnail = null;
            
            try
            {
                metaObject = com.renvonix.utils.Profiling.pushMethod("FILEREPOSITORY.updateItem");
                orb.moveObjectLocal(initialWorkspace);
                com.renvonix.utils.SerializedWorkspace workspace = (com.renvonix.utils.SerializedWorkspace)orb.narrow(initialWorkspace);
               
                // parse properties to get the name and determine if it is a doc or asm    
                com.renvonix.utils.Profile properties = workspace.getProperties();
                // The type, and so the extension, comes from the new workspace and not from the
                // reference. A workspace of another type therefore looks for a different file and
                // fails as not existing.
                int itemType = RepositoryReference.determineItemType(properties);

                // Determine what file extension to use for the RenvonixFile
                String ext = this.getFileExtensionFromItemType(itemType);

                com.renvonix.repository.ReferenceParser parsedRef = new com.renvonix.repository.ReferenceParser(repoReference.getItemReference());
                pathWithExt = RepositoryProviderManager.makeWin98Compliant(parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName() + ext);
                
                RepositoryVersionReference rvr = null;
                // Besides the existence check, this reads the version number currently stored in
                // the file.
                if ((rvr = doesFileExist(pathWithExt, null, false)) != null)
                {
                    // Unlock the item, that is why this check is the first step
                    if (RepositoryProviderManager.getSingleton().getStorageForFileItem(pathWithExt) != null)
                    {
                        // Item was already locked by the user who called updateItem()
                        wasPreviouslyLocked = true;
                    }
                    else if (isLocked(repoReference))
                    {
                        throw new com.renvonix.repository.RepositoryException("ERR_REPO_FILE_LOCKED_BY_OTHER_USER", pathWithExt);
                    }

                    if (wasPreviouslyLocked)
                    {
                        RepositoryProviderManager.getSingleton().unlockStorageForFileItem(pathWithExt);
                    }

                    int currVersionNo = rvr.getVersionNumber();
                    // Example: the file holds version 3. Without overwriteVersion the new
                    // reference gets 4; with it, 3 again. Either way createItemLocal rewrites the
                    // single file on disk, so only the newest version is kept.
                    int newVersionNo = (!overwriteVersion) ? (currVersionNo += 1) : currVersionNo;
                    RepositoryVersionReference newVersion = new RepositoryVersionReference(repoReference, newVersionNo);
                    returnThumbnail = createItemLocal(userContext, newVersion, workspace, comment, null);
                }
                else
                {
                    // An update never creates an item; createItem must be used for a new one.
                    throw new com.renvonix.repository.RepositoryException("ERR_REPO_ITEM_DOES_NOT_EXIST", pathWithExt);
                }
            }
            catch (com.renvonix.net.OrbException e)
            {
                com.renvonix.net.OrbException excep = e;
                throw new com.renvonix.repository.RepositoryException("OrbException in UpdateItem: " + excep.getMessage(), false);
            }
            finally
            {
                // The lock is taken again even when the write failed, so a lock held by the caller
                // survives the call.
                if (wasPreviouslyLocked && (pathWithExt != null))
                {
                    RepositoryProviderManager.getSingleton().lockStorageForFileItem(pathWithExt);
                }
                com.renvonix.utils.Profiling.popMethod(metaObject);
            }

            return returnThumbnail;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual com.fenvovio.jgl.Sequence whereUsed(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively)
        {
            return null;
        }

        ///////////////////////////////////////////////////////////////
        //
        // VCM Local Methods Only FROM HERE ON OUT
        //
        ///////////////////////////////////////////////////////////////

        public virtual Boolean addObserver(com.renvonix.net.IRemoteObserver observer)
        {
            return false;
        }

        public virtual Boolean addWeakObserver(com.renvonix.net.IRemoteObserver observer)
        {
            return false;
        }

        public virtual void deleteObserver(com.renvonix.net.IRemoteObserver observer)
        {
        }
        
        /// <summary>
        /// Return the current reference of an item.  The version number will be
        /// for the latest version (highest version number) of the item.
        /// </summary>
        /// <param name="itemReference">the full path reference of the item</param>
        /// <returns>the RVR with the highest version number for this item</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        public virtual RepositoryVersionReference getCurrentRepositoryReference(com.renvonix.admin.UserContext userContext, RepositoryReference itemReference)
        {
            return getCurrentVersion(itemReference);
        }

        public virtual RepositoryVersionReference getCurrentVersion(RepositoryReference itemReference)
        {
            bool constituentsOnly = false;
            // The guid on the reference, when it has one (a reference made from a file path has
            // none), must match the guid stored in the file, otherwise null is returned.
            return checkReference(itemReference, null, constituentsOnly);
        }

        /// <summary>
        /// check the reference for an <see cref ="RepositoryVersionReference"/> and
        /// return the one that is really available.
        /// This method checks only the projection of the name to the filesystem name
        /// itself, it does not check to see if the new name is unique in the underlying
        /// filesystem.
        /// </summary>
        /// <param name ="repoReference">The reference to check</param>
        /// <param name ="profileHolder">Sequence that will hold the profile of the item if specified</param>
        /// <param name ="constituentsOnly">if true only constituent information will be returned for the item</param>
        /// 
        /// <returns>can be either a <see cref ="RepositoryVersionReference"/> for the new version or  null if the repository could
        /// not determine a valid <see cref ="RepositoryVersionReference"/> for the <see cref="RepositoryReference"/></returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual com.renvonix.repository.RepositoryVersionReference checkReference(com.renvonix.repository.RepositoryReference repoReference, com.fenvovio.jgl.Array profileHolder, bool constituentsOnly)
        {
            // A reference without a GUID accepts any file at its path; with a GUID, the GUID
            // stored in the file must match.
            com.renvonix.utils.Guid repoReferenceGuid = repoReference.getGuid();

            ReferenceParser parsedReference = new ReferenceParser(repoReference.getItemReference());
            // The path is built the same way as in lockItem and isLocked, without the extension,
            // which the type supplies below.
            String itemName = parsedReference.getFolderReferenceForDisplay() + parsedReference.getItemName();

            // Need to know how many drawings to look for
            int repoType = repoReference.getItemType();
            if (repoType == RenvonixType.RENVONIX_TYPE_NONE)
            {
                // Package and read types are checked as well
                int[] sizeHolder = { RenvonixType.RENVONIX_TYPE_PART, RenvonixType.RENVONIX_TYPE_ASSEMBLY, RenvonixType.RENVONIX_TYPE_DRAFT, 
                                     RenvonixType.RENVONIX_TYPE_MACHINE, RenvonixType.RENVONIX_TYPE_PANEL, RenvonixType.RENVONIX_TYPE_DATA,
                                     RenvonixType.RENVONIX_TYPE_PACKAGE, RenvonixType.RENVONIX_TYPE_READ };
                // An untyped reference probes the extensions in this fixed order and returns the
                // first file whose GUID matches. Example: if the PART file carries another GUID
                // but the ASSEMBLY file matches, the ASSEMBLY version is returned. A file that
                // exists but cannot be read throws out of doesFileExist rather than being skipped.
                for (int i = 0; i < sizeHolder.Length; i++)
                {
                    String ext = this.getFileExtensionFromItemType(sizeHolder[i]);
                    com.renvonix.repository.RepositoryVersionReference sessionRvr = null;
                    com.renvonix.repository.RepositoryVersionReference rvr = doesFileExist(itemName + ext, profileHolder, constituentsOnly);
                    sessionRvr = rvr;
                    // A matching name alone is not enough; the stored GUID is checked as described
                    // above.
                    if (rvr != null && sessionRvr != null && (repoReferenceGuid == null || repoReferenceGuid.Equals(sessionRvr.getGuid())))
                    {
                        return sessionRvr;
                    }
                }
            }
            else
            {
                // A typed reference tries only its own extension.
                String ext = this.getFileExtensionFromItemType(repoType);

                com.renvonix.repository.RepositoryVersionReference sessionRvr = null;
                com.renvonix.repository.RepositoryVersionReference rvr = doesFileExist(itemName + ext, profileHolder, constituentsOnly);
                sessionRvr = rvr;
                if (rvr != null && sessionRvr != null && (repoReferenceGuid == null || repoReferenceGuid.Equals(sessionRvr.getGuid())))
                {
                    return sessionRvr;
                }
            }
            return null;
        }

        /// <summary>
        /// Copy all the common properties from a file system storage object to the supplied profile.
        /// </summary>
        /// <param name="metaDataObject">Object from which to read property values</param>
        /// <param name="rvr">The reference to the file the copied workspace represents</param>
        /// <param name="profile">The profile to copy the values to</param>
        /// <returns>true if the values were copied</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual bool copyCommonPropertiesToProfile(System.Object metaDataObject, com.renvonix.repository.RepositoryVersionReference rvr, com.renvonix.utils.Profile profile)
        {
            // Does nothing in this class and reports true. Being virtual, it can be overridden to
            // move values from a storage or metadata object into the profile;
            // getItemCurrentWorkspace and createItemLocal both call it.
            return true;
        }

        /// <summary>
        /// Saves a passed in workspace to disk
        /// </summary>
        /// <param name="userContext">RenvonixUser object containing credentials and other items not currently used</param>
        /// <param name="rvr">RepositoryVersionReference specifying the name the file should be saved as</param>
        /// <param name="workspace">RenvonixWorkspace object containing all the info to save on disk</param>
        /// <param name="comment">Version-specific comment, saved with the file</param>
        /// <param name="metaDataProperties">optional system level properties</param>
        /// <returns>ItemThumbnail containing the same data as the ItemThumbnail returned by readThumbnail on the drawing that was just saved</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual com.renvonix.repository.ItemThumbnail createItemLocal(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference rvr, com.renvonix.utils.SerializedWorkspace workspace, String comment, System.Object metaDataProperties)
        {
            // Writes one version of an item. It copies the workspace's storage file over the
            // target path, clears a read-only flag, merges the workspace profile with the name and
            // workflow properties, writes them into the copy's streams and builds the thumbnail
            // from what was written. An existing file at the path is overwritten, which is how
            // updateItem replaces a version. Every failure is rethrown as RepositoryException with
            // the original exception text.
            FileRepository repo = this;
            com.renvonix.repository.ItemThumbnail itemThumbnail = null;
            try
            {
                com.renvonix.utils.Profile profile = workspace.getProperties();
                int dataType = RepositoryReference.determineItemType(profile);
                // The type comes from the workspace profile, not from the caller. It is stored
                // back into rvr, so the caller's reference carries it afterwards and the archived
                // reference written below includes it.
                rvr.setItemType(dataType);

                // The hook runs only when metadata is given.
                if (metaDataProperties != null)
                {
                    this.copyCommonPropertiesToProfile(metaDataProperties, rvr, profile);
                }

                String ext = repo.getFileExtensionFromItemType(dataType);

                com.renvonix.repository.ReferenceParser parsedRef = new com.renvonix.repository.ReferenceParser(rvr.getItemReference());
                String itemName = RepositoryProviderManager.makeWin98Compliant(parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName());
                
                java.io.File path = new java.io.File(itemName + ext);

                java.io.File source = workspace.getStorageFile();

                String sourcePath = source.getAbsolutePath();
                String destPath = path.getAbsolutePath();

                // Overwrite is allowed, so a later version replaces the file of the previous one;
                // the streams added below go into this copy.
                System.IO.File.Copy(sourcePath, destPath, true);

                // Don't carry a read-only flag over to the copy
                System.IO.FileAttributes attributes = System.IO.File.GetAttributes(sourcePath);
                // The source's attributes are applied to the destination with ReadOnly removed,
                // and only when the source had it set; otherwise the copy keeps the attributes
                // File.Copy gave it.
                if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    attributes ^= System.IO.FileAttributes.ReadOnly;
                    System.IO.File.SetAttributes(destPath, attributes);
                }

                com.fenvovio.jgl.HashMap properties = new com.fenvovio.jgl.HashMap();
                // This also rewrites the constituent entries of the workspace profile relative to
                // rvr before storing them.
                repo.getPropertiesFromProfile(profile, rvr, properties);

                // Put after the profile's properties, so the stored name always comes from the
                // reference; getPropertiesFromProfile skips any name key anyway.
                String itemRef = this.getItemName(rvr, metaDataProperties);
                properties.put(PROPERTY_NAME, new com.renvonix.repository.store.StoreProperty(PROPERTY_NAME, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_ORBIT, itemRef));
                
                String formattedDateString = "";
                try
                {
                    // UTC time: day without a leading zero, abbreviated month, year, 24-hour time
                    // and a literal GMT suffix. It uses the invariant culture, so month names do
                    // not depend on the machine's locale.
                    formattedDateString = DateTime.UtcNow.ToString("d MMM yyy HH:mm:ss 'GMT'", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                }
                catch (Exception dotNetException)
                {
                    Exception ex = dotNetException;
                    com.renvonix.utils.ApplicationContext.log("Exception getting time using .NET method: " + ex.ToString());
                    formattedDateString = "";
                }
                finally
                {
                    // If the .NET way failed, fall back to java.util.Date
                    if (formattedDateString == "")
                    {
                        // The finally block runs after the catch, so the Java fallback is tried
                        // whenever the .NET formatting threw. If both fail, the time properties
                        // are stored as an empty string.
                        try
                        {
                            formattedDateString = new java.util.Date().toGMTString();
                        }
                        catch (Exception javaException)
                        {
                            Exception ex = javaException;
                            com.renvonix.utils.ApplicationContext.log("Exception getting time using java method: " + ex.ToString());
                            formattedDateString = "";
                        }
                    }
                }

                String username = userContext.getUser().ToString();

                // Read right after the copy and before the streams are written. TotalSize and
                // TransferSize therefore record the length of the copied workspace file, the same
                // number for both.
                long totalSize = path.length();

                // These workflow properties are put after the profile's own properties and replace
                // any properties of the same names that came from the workspace.
                properties.put(PROPERTY_CREATION_AUTHOR, new com.renvonix.repository.store.StoreProperty(PROPERTY_CREATION_AUTHOR, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, username));
                properties.put(PROPERTY_CREATION_TIME, new com.renvonix.repository.store.StoreProperty(PROPERTY_CREATION_TIME, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, formattedDateString));
                properties.put(PROPERTY_TOTAL_SIZE, new com.renvonix.repository.store.StoreProperty(PROPERTY_TOTAL_SIZE, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, Convert.ToString(totalSize)));
                properties.put(PROPERTY_TRANSFER_SIZE, new com.renvonix.repository.store.StoreProperty(PROPERTY_TRANSFER_SIZE, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, Convert.ToString(totalSize)));
                properties.put(PROPERTY_LAST_ACCESSED_AUTHOR, new com.renvonix.repository.store.StoreProperty(PROPERTY_LAST_ACCESSED_AUTHOR, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, username));
                properties.put(PROPERTY_LAST_MODIFICATION_AUTHOR, new com.renvonix.repository.store.StoreProperty(PROPERTY_LAST_MODIFICATION_AUTHOR, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, username));
                properties.put(PROPERTY_LAST_MODIFICATION_TIME, new com.renvonix.repository.store.StoreProperty(PROPERTY_LAST_MODIFICATION_TIME, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, formattedDateString));
                properties.put(PROPERTY_LAST_ACCESSED_TIME, new com.renvonix.repository.store.StoreProperty(PROPERTY_LAST_ACCESSED_TIME, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, formattedDateString));
                properties.put(PROPERTY_VERSION_COMMENT, new com.renvonix.repository.store.StoreProperty(PROPERTY_VERSION_COMMENT, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, comment));
                // Not written to PROP_DATA: writePropertiesAndConstituents diverts this key to the
                // VERSION stream, which doesFileExist later reads back as the item's version
                // reference.
                properties.put(PROPERTY_VERSION_REFERENCE, new com.renvonix.repository.store.StoreProperty(PROPERTY_VERSION_REFERENCE, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_WORKFLOW, rvr.toArchivableString()));

                // The streams go into the copy at its absolute path. The storage is opened
                // deny-write, so this step fails while another opener has write access, and the
                // already copied file then stays without the new streams.
                repo.writePropertiesAndConstituents(path.getAbsolutePath(), properties);
                
                com.renvonix.utils.Profile holder = new com.renvonix.utils.Profile();

                // Build the thumbnail profile from the stored properties
                java.util.Enumeration enumeration = properties.elements();
                // The thumbnail profile gets constituents and minor versions as nested profiles
                // and the ORBIT-group properties as raw values. Workflow properties such as
                // authors, times and sizes stay out of it.
                while (enumeration.hasMoreElements())
                {
                    com.renvonix.repository.store.StoreProperty property = (com.renvonix.repository.store.StoreProperty)enumeration.nextElement();


                    if (property.getName().Equals(PROPERTY_CONSTITUENTS))
                    {
                        com.renvonix.utils.Profile constituents = Repository.createConstituentsProfile(property);
                        holder.setValue(property.getName(), constituents);
                    }
                    else if (property.getName().Equals(PROPERTY_CONSTITUENT_MINOR_VERSIONS))
                    {
                        com.renvonix.utils.Profile constituentMinorVersions = Repository.createConstituentsMinorVersionProfile(property);
                        holder.setValue(property.getName(), constituentMinorVersions);
                    }
                    else if (property.getGroup() == com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_ORBIT)
                    {
                        holder.setValue(property.getName(), property.getValue());
                    }
                }

                // Total and transfer size both use the length measured above. No lock user, lock
                // date or note is set on a new version.
                itemThumbnail = new com.renvonix.repository.ItemThumbnail(rvr.getItemReference(), true, null, null, rvr.getVersionNumber(), holder, false, rvr, totalSize, totalSize);
            }
            catch (Exception e)
            {
                Exception excep = e;
                throw new com.renvonix.repository.RepositoryException("Exception saving file to disk: " + excep.ToString(), false);
            }

            return itemThumbnail;
        }

        /// <summary>
        /// Determine if the file specified by the parameter exists in the file system.
        /// Used to see if an item already exists with the given name.
        /// </summary>
        /// <param name="filePath">full path to the file, including the file extension</param>
        /// <param name="profileHolder">sequence of profiles to return with relevant info</param>
        /// <param name="constituentsOnly">flag for whether to return only the constituents of the file</param>
        /// <returns></returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual com.renvonix.repository.RepositoryVersionReference doesFileExist(String filePath, com.fenvovio.jgl.Array profileHolder, bool constituentsOnly)
        {
            // Returns null when the file is absent. Otherwise it returns the version reference
            // read from the file's VERSION stream, located at filePath. When a holder is given it
            // also receives one profile: the constituents only, or all properties. A file that
            // exists but cannot be opened or read raises RepositoryException with the underlying
            // message, so absence and unreadability stay apart.
            FileRepository repo = this;
            
            RepositoryVersionReference returnRvr = null;

            String path = RepositoryProviderManager.makeWin98Compliant(filePath);
            java.io.File file = new java.io.File(path);

            if (!file.exists())
            {
                return returnRvr;
            }
            else
            {
                com.renvonix.utils.IStorage storage = null;
                bool needToReleaseStorage = false;

                try
                {
                    // Get the storage we need
                    storage = RepositoryProviderManager.getSingleton().getStorageForFileItem(path);
                    // A storage already held by the manager, as for a locked item, is reused and
                    // left open. Only a storage opened here is released in finally, as tracked by
                    // needToReleaseStorage.
                    if (storage == null)
                    {
                        // Opened read-only, transacted and deny-none, so the read does not block
                        // other readers or writers; nothing is changed through this storage.
                        int flags = (int)(com.renvonix.utils.STGM.STGM_TRANSACTED | com.renvonix.utils.STGM.STGM_SHARE_DENY_NONE | com.renvonix.utils.STGM.STGM_READ);
                        com.renvonix.utils.Ole32API.StgOpenStorage(path, null, (com.renvonix.utils.STGM)flags, System.IntPtr.Zero, 0, ref storage);
                        needToReleaseStorage = true;
                    }

                    // Get the user input name of this item
                    String pathWithoutExt = filePath.Replace('\\', '/');
                    // Example: "dir\Sub\Bracket.ext" becomes "dir/Sub/Bracket.ext", then
                    // "Bracket.ext", then "Bracket". filePath needs a dot after its last
                    // separator; without one, Substring(0, -1) throws and the call fails with
                    // RepositoryException.
                    String user_input_name = pathWithoutExt.Substring(pathWithoutExt.LastIndexOf("/") + 1);
                    int extIndex = user_input_name.LastIndexOf(".");
                    user_input_name = user_input_name.Substring(0, extIndex);
                    
                    // Read in the props, constituents...
                    String itemName = repo.readPropertiesAndConstituents(storage, profileHolder, constituentsOnly, user_input_name);
                    if (itemName != null)
                    {
                        RepositoryVersionReference itemRef = RepositoryVersionReference.fromString(itemName);
                        // The location comes from filePath, while the GUID, version number and
                        // item type come from the stored string.
                        returnRvr = RepositoryVersionReference.getRvrFromFilePath(filePath, itemRef.getGuid(), itemRef.getVersionNumber(), itemRef.getItemType());
                    }
                }
                catch (System.Exception e)
                {
                    System.Exception excep = e;
                    throw new com.renvonix.repository.RepositoryException(excep.Message, false);
                }
                finally
                {
                    if (needToReleaseStorage && (storage != null))
                    {
                        Marshal.ReleaseComObject(storage);
                        storage = null;
                    }
                }
            }

            return returnRvr;
        }
        
        /// <summary>
        /// Get the item name for the passed in reference.  This method assumes GUID is valid and
        /// has been checked previously by checkReference()
        /// </summary>
        /// <param name="rvr">the reference to the item name</param>
        /// <returns>the item name portion of the path/name combination</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual String getItemName(com.renvonix.repository.RepositoryVersionReference rvr, System.Object metaDataObject)
        {
            // The base form ignores metaDataObject and returns the last segment of the reference
            // as ReferenceParser reads it. Being virtual, it can be overridden to take the name
            // from metadata instead.
            ReferenceParser useParser = new ReferenceParser(rvr.getItemReference());
            return useParser.getItemName();
        }

        /// <summary>
        /// Check if item is locked
        /// </summary>
        /// <param name="reference">the RepositoryReference we are checking</param>
        /// <returns>bool if item is locked or not</returns>
        [com.ms.vjsharp.cor.JavaFlags(0x00000004)]
        public virtual bool isLocked(RepositoryReference reference)
        {
            // Reports whether the item's file cannot be opened for writing by this process. A
            // storage already held by the manager means this process holds it, so the answer is
            // false. Otherwise the file is opened read/write with deny-write sharing; success
            // means unlocked, and that probe storage is released at once. An untyped reference
            // with no matching file counts as unlocked, while a failed open, whether it throws or
            // leaves the storage null, counts as locked.
            FileRepository repo = this;
            // Set only when the probe opened a storage itself, so finally never releases a storage
            // owned by the manager.
            bool processed = false;

            com.renvonix.utils.IStorage itemStorage = null;

            try
            {
                int repoType = reference.getItemType();
                if (repoType == RenvonixType.RENVONIX_TYPE_NONE)
                {
                    repoType = this.setItemType(reference);
                    if (repoType == RenvonixType.RENVONIX_TYPE_NONE)
                    {
                        return false;
                    }
                }

                // Get doc extension so that we can try to lock the storage
                com.renvonix.repository.ReferenceParser parsedRef = new com.renvonix.repository.ReferenceParser(reference.getItemReference());
                String itemName = parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName();
                String ext = this.getFileExtensionFromItemType(repoType);
                String pathWithExt = RepositoryProviderManager.makeWin98Compliant(itemName + ext);

                // A storage held by the manager means this process holds the lock, so the item is
                // not locked against it.
                itemStorage = RepositoryProviderManager.getSingleton().getStorageForFileItem(pathWithExt);
                if (itemStorage == null)
                {
                    // Deny-write with read/write access fails while another opener has write
                    // access, which turns the open into a lock test.
                    int flags = (int)(com.renvonix.utils.STGM.STGM_TRANSACTED | com.renvonix.utils.STGM.STGM_SHARE_DENY_WRITE | com.renvonix.utils.STGM.STGM_READWRITE);
                    com.renvonix.utils.Ole32API.StgOpenStorage(pathWithExt, null, (com.renvonix.utils.STGM)flags, System.IntPtr.Zero, 0, ref itemStorage);
                    processed = true;
                    if (itemStorage != null)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (System.Exception e)
            {
                System.Exception excep = e;
                return true;
            }
            finally
            {
                if (processed && (itemStorage != null))
                {
                    Marshal.ReleaseComObject(itemStorage);
                    itemStorage = null;
                }
            }
        }

        /// <summary>
        /// Transforms mapped profiles into a HashMap that relates constitent rvr to minor version numbers
        /// </summary>
        /// <param name="profile">the profile containing the rvr (string) and minor versions mappings (integer)</param>
        /// <returns>the con RVR to minor version mappings</returns>
        private com.fenvovio.jgl.HashMap createConstituentsMinorVersionMap(com.renvonix.utils.Profile profile)
        {
            // Keys are version references parsed from the entry names, and values are Integer
            // minor versions parsed from the entry values; an entry whose value is "2" maps its
            // name's reference to Integer 2. Empty values are logged and skipped, and null values
            // are skipped silently. A non-numeric value lets parseInt's exception escape to the
            // caller.
            com.fenvovio.jgl.HashMap map = new com.fenvovio.jgl.HashMap();
            com.fenvovio.jgl.Sequence list = profile.getFlattenedProfile();
            com.fenvovio.jgl.ForwardIterator iter = list.start();

            while (!iter.atEnd())
            {
                com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)iter.nextElement();

                Object nameObject = pair.getName();
                Object valueObject = pair.getValue();
                if ((nameObject != null) && (valueObject != null) && (valueObject.ToString().Length > 0))
                {
                    map.put(RepositoryVersionReference.fromString(nameObject.ToString()), new java.lang.Integer(java.lang.Integer.parseInt(valueObject.ToString())));
                }
                else if ((valueObject != null) && (valueObject.ToString().Length == 0))
                {
                    com.renvonix.utils.ApplicationContext.log(nameObject + " has Zero Length Minor Version String ");
                }
            }
            return map;
        }

        /// <summary>
        /// return the FolderThumbnail for a particular folder
        /// </summary>
        /// <param name="inputReference">TextualReference for a folder</param>
        /// <returns>the FolderThumbnail for the requested folder</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private com.renvonix.repository.FolderThumbnail createFolderThumbnail(RepositoryReference inputReference)
        {
            // Built from the reference's ToString with the second flag true; the caller sets the
            // loaded flags afterwards.
            return new com.renvonix.repository.FolderThumbnail(inputReference.ToString(), true);
        }

        /// <summary>
        /// returns an ItemThumbnail for the specified filePath
        /// </summary>
        /// <param name="inputFilePath">the filePath you are checking for a valid ItemThumbnail</param>
        /// <returns>ItemThumbnail for filePath if it exists, null otherwise</returns>
        private com.renvonix.repository.ItemThumbnail createItemThumbnail(String inputFilePath)
        {
            // Reads the full profile through doesFileExist and turns the optional LockUserID,
            // LockDate, Note_ID, TotalSize and TransferSize properties into thumbnail fields. Any
            // failure, such as an unreadable file or a date or size that will not parse, yields
            // null, so one bad file is left out of a folder listing instead of failing it.
            try
            {
                com.fenvovio.jgl.Array profileHolder = new com.fenvovio.jgl.Array();
                bool constituentsOnly = false;
                com.renvonix.repository.RepositoryVersionReference rvr = doesFileExist(inputFilePath, profileHolder, constituentsOnly);
                if (rvr == null)
                {
                    return null;
                }
                else
                {
                    Object valueObject = null;
                    com.renvonix.utils.Profile sourcePropFile = (com.renvonix.utils.Profile)profileHolder.at(0);

                    valueObject = sourcePropFile.getValue("LockUserID");
                    com.renvonix.admin.BoundUser lockUser = null;
                    if (valueObject != null)
                    {
                        lockUser = new com.renvonix.admin.BoundUser(valueObject.ToString());
                    }
                    valueObject = sourcePropFile.getValue("LockDate");
                    java.util.Date lockDate = null;
                    if (valueObject != null)
                    {
                        // LockDate is stored as text and parsed with java.util.Date.parse.
                        lockDate = new java.util.Date(java.util.Date.parse(valueObject.ToString()));
                    }
                    valueObject = sourcePropFile.getValue("Note_ID");
                    // Only the presence of Note_ID matters; its value is not read.
                    bool hasNote = (valueObject != null) ? true : false;
                    valueObject = sourcePropFile.getValue(PROPERTY_TOTAL_SIZE);
                    long totalSize = 0;
                    if (valueObject != null)
                    {
                        totalSize = Int64.Parse(valueObject.ToString());
                    }
                    valueObject = sourcePropFile.getValue(PROPERTY_TRANSFER_SIZE);
                    long transferSize = 0;
                    if (valueObject != null)
                    {
                        transferSize = Int64.Parse(valueObject.ToString());
                    }

                    com.renvonix.repository.ItemThumbnail itemThumbnail = new com.renvonix.repository.ItemThumbnail(rvr.getItemReference(), true, lockUser, lockDate,
                                                                                                                                    rvr.getVersionNumber(), sourcePropFile, hasNote, rvr, totalSize, transferSize);
                    return itemThumbnail;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a Profile from a property of a <see cref="Profile"/> and returns that Profile
        /// </summary>
        /// <param name="property">This property is stored like "ACCELERATION:1G" in the string collection</param>
        /// <returns>the Profile that stored the pair</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/store/StoreException;")]
        private com.renvonix.utils.Profile createStdDesignPropertiesProfile(com.renvonix.repository.store.StoreProperty property)
        {
            // Each stored string is split at its first ':'. Example: "A:b:c" gives the name "A"
            // and the value "b:c". A string without ':' makes Substring(0, -1) throw, and the
            // exception propagates out of the read.
            com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();

            int length = property.getLength();
            // Length of the separator text, so the value starts right after it.
            int seperatorLength = ":".Length;
            for (int index = 0; index < length; index++)
            {
                String valueString = property.getValue(index).ToString();
                int indexOfSeperator = valueString.IndexOf(VALUE_SEPERATOR);

                String propName = valueString.Substring(0, indexOfSeperator);
                String propValue = valueString.Substring(indexOfSeperator + seperatorLength);

                profile.setValue(propName, propValue);
            }

            return profile;
        }

        /// <summary>
        /// Returns a property created from a passed in Profile object
        /// </summary>
        /// <param name="stdDesignProperties">the data coming in, it is just a sequence of nameValuePairs</param>
        /// <returns>the property with the information from the Profile passed in</returns>
        private com.renvonix.repository.store.StoreProperty createStdDesignPropertiesProperty(com.renvonix.utils.Profile stdDesignProperties)
        {
            // Inverse of createStdDesignPropertiesProfile: each pair becomes "name:value". A pair
            // survives the round trip only when its name has no ':', since reading splits at the
            // first one; name "x:y" with value "z" comes back as name "x" and value "y:z".
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence nameValPairs = stdDesignProperties.getFlattenedProfile();
            com.fenvovio.jgl.ForwardIterator iter = nameValPairs.start();

            while (!iter.atEnd())
            {
                com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)iter.nextElement();
                Object valueObject = pair.getValue();
                values.add(pair.getName() + VALUE_SEPERATOR + valueObject.ToString());
            }
            
            return new com.renvonix.repository.store.StoreProperty(PROPERTY_STANDARD_DESIGN_PROPERTIES, values);
        }

        /// <summary>
        /// Check whether a non-recursive folder exists
        /// </summary>
        /// <param name="folderPath">The folder to check for</param>
        /// <returns>true if the folder exists, false otherwise</returns>
        private bool doesFolderExist(String folderPath)
        {
            // Directory.Exists also returns false when the path cannot be checked, so an
            // inaccessible folder is treated as missing.
            return (System.IO.Directory.Exists(folderPath));
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private com.renvonix.repository.CopyManifest fillCopyManifest(com.renvonix.admin.UserContext userContext, com.renvonix.repository.CopyManifest manifestToFill, bool copyToTemp, com.renvonix.utils.IBusyBodyItem busyBody)
        {
            // Marks every unloaded non-child item of this repository as loaded in the manifest,
            // keeping its minor version string, and then walks their constituents through
            // loadManyChildReferences. The list of items to copy to temp is passed as null, so
            // none is collected on this path.
            FileRepository repo = this;

            RepositoryProgress progressUpdater = new RepositoryProgress(busyBody);
            // The progress text names this repository.
            progressUpdater.setProgressTextInternal(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST", identifier.name));

            com.fenvovio.jgl.SList bflfReferences = new com.fenvovio.jgl.SList();
            com.fenvovio.jgl.Sequence unloadedNonChildItems = manifestToFill.getUnloadedNonChildItemsForRepo(identifier);
            
            com.fenvovio.jgl.ForwardIterator unloadedNonChildEnum = unloadedNonChildItems.start();
            while (!unloadedNonChildEnum.atEnd())
            {
                com.fenvovio.jgl.Pair currReferencePair = (com.fenvovio.jgl.Pair)unloadedNonChildEnum.nextElement();
                RepositoryReference currReference = (com.renvonix.repository.RepositoryReference)currReferencePair.first;
                // Each item is registered as loaded before the walk starts, paired with the minor
                // version string it came with.
                manifestToFill.addLoadedConstItem(currReference, (String)currReferencePair.second);

                bflfReferences.add(new com.fenvovio.jgl.Pair(currReference, currReferencePair.second));
            }

            repo.loadManyChildReferences(userContext, bflfReferences, manifestToFill, null, progressUpdater);
            return manifestToFill;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        /// <summary>
        /// Finds the type of an item that has none from the file of its name that exists with one
        /// of the known extensions, and stores it in the reference. RENVONIX_TYPE_NONE when no such
        /// file exists.
        /// </summary>
        protected virtual int setItemType(RepositoryReference reference)
        {
            ReferenceParser parsedRef = new ReferenceParser(reference.getItemReference());
            String itemName = parsedRef.getFolderReferenceForDisplay() + parsedRef.getItemName();
            // Same order as the list in checkReference. The first existing file wins and its GUID
            // is not checked, so when files of two types exist for one name, the type earlier in
            // this list is chosen.
            int[] types = { RenvonixType.RENVONIX_TYPE_PART, RenvonixType.RENVONIX_TYPE_ASSEMBLY, RenvonixType.RENVONIX_TYPE_DRAFT,
                            RenvonixType.RENVONIX_TYPE_MACHINE, RenvonixType.RENVONIX_TYPE_PANEL, RenvonixType.RENVONIX_TYPE_DATA,
                            RenvonixType.RENVONIX_TYPE_PACKAGE, RenvonixType.RENVONIX_TYPE_READ };
            for (int i = 0; i < types.Length; i++)
            {
                if (new java.io.File(RepositoryProviderManager.makeWin98Compliant(itemName + this.getFileExtensionFromItemType(types[i]))).exists())
                {
                    // Stored on the caller's reference, so later calls with the same reference
                    // skip the probe.
                    reference.setItemType(types[i]);
                    return types[i];
                }
            }
            return RenvonixType.RENVONIX_TYPE_NONE;
        }

        /// <summary>
        /// The constituent as found for its parent: first in the folder that its path relative to
        /// the parent names, then where it was stored; null when neither holds it.
        /// </summary>
        private RepositoryVersionReference getBestConstituentRvr(RepositoryVersionReference parentRvr, RepositoryVersionReference constituentRvr)
        {
            // Copied through its archivable string, so setFolderPathRelativeToParent changes the
            // copy and not the caller's reference.
            RepositoryVersionReference relocated = RepositoryVersionReference.fromString(constituentRvr.toArchivableString());
            // When this returns false, only the stored location is tried.
            if (relocated.setFolderPathRelativeToParent(parentRvr))
            {
                // getCurrentVersion also requires a GUID match, so a different item of the same
                // name in the parent's folder is passed over.
                RepositoryVersionReference found = getCurrentVersion(relocated);
                if (found != null)
                {
                    return found;
                }
            }
            return getCurrentVersion(constituentRvr);
        }

        private String getFileExtensionFromItemType(int itemType)
        {
            // Single place through which every path in this class gets its extension from a type.
            return RepositoryReference.getFileExtensionFromItemType(itemType);
        }

        /// <summary>
        /// Retrieve a Folder and all of it's children from the file system. If the folder doesn't exist
        /// null will be returned. 
        /// </summary>
        /// <param name="context">User Login Credentials, not used by WinFileSystem</param>
        /// <param name="folderReference">The reference to be retrieved</param>
        /// <returns>a FolderThumbnail representing the folder and the contents</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private com.renvonix.repository.FolderThumbnail getFolderForOwner(com.renvonix.admin.UserContext context, String folderReference)
        {
            // Lists one folder: its subfolders as folder thumbnails and its typed, readable files
            // as item thumbnails. Only the starting pair is ever queued, so the loop runs once;
            // subfolders are added with their loaded flags set, but their contents are not read.
            // Returns null when the folder does not exist. RepositoryException passes through, and
            // other exceptions are wrapped.
            FileRepository repo = this;

            try
            {
                com.renvonix.repository.FolderThumbnail topOfList = new com.renvonix.repository.FolderThumbnail(folderReference, true);

                topOfList.setHaveSubfoldersBeenLoaded(true);
                topOfList.setHaveItemsBeenLoaded(true);

                com.fenvovio.jgl.Queue searchQueue = new com.fenvovio.jgl.Queue();
                ReferenceParser refParser = new ReferenceParser(folderReference);
                // The display form of the folder reference is used as a file-system path once '/'
                // has become '\'.
                String chewedReference = refParser.getFolderReferenceForDisplay();

                searchQueue.push(new com.fenvovio.jgl.Pair(chewedReference, topOfList));

                while (!searchQueue.isEmpty())
                {
                    com.fenvovio.jgl.Pair currPair = (com.fenvovio.jgl.Pair)searchQueue.pop();
                    String currentPath = (String)currPair.first;
                    currentPath = currentPath.Replace('/', '\\');
                    com.renvonix.repository.FolderThumbnail currentList = (com.renvonix.repository.FolderThumbnail)currPair.second;

                    if (!repo.doesFolderExist(currentPath))
                    {
                        return null;
                    }

                    System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(currentPath);
                    
                    System.IO.FileSystemInfo[] filesOrDirs = null;
                    try
                    {
                        // A folder whose entries cannot be enumerated, for example without access
                        // rights, is listed as empty rather than failing.
                        filesOrDirs = dirInfo.GetFileSystemInfos(ALL_FILES_WILDCARD);
                    }
                    catch (Exception)
                    {
                        filesOrDirs = new System.IO.FileSystemInfo[0];
                    }

                    for (int index = 0; index < filesOrDirs.Length; index++)
                    {
                        System.IO.FileSystemInfo fileInfoEntry = filesOrDirs[index];
                        String absolutePath = fileInfoEntry.FullName;

                        if (fileInfoEntry is System.IO.DirectoryInfo)
                        {
                            if (fileInfoEntry.Name.Equals(CURRENT_DIRECTORY) || fileInfoEntry.Name.Equals(PARENT_DIRECTORY))
                            {
                                continue;
                            }

                            // The subfolder's reference is rebuilt from its absolute path.
                            RepositoryReference entryReference = RepositoryReference.createReferenceFromFilePath(absolutePath);

                            com.renvonix.repository.FolderThumbnail folderThumbnail = repo.createFolderThumbnail(entryReference);
                            if (folderThumbnail != null)
                            {
                                folderThumbnail.setHaveItemsBeenLoaded(true);
                                folderThumbnail.setHaveSubfoldersBeenLoaded(true);

                                currentList.addFolder(folderThumbnail);
                            }
                        }
                        else
                        {
                            // First, check that filesOrDirs doesn't pick up temp files from Word or Excel that 
                            // don't have valid extensions such as ~$Report.xlsx
                            // Anything after the last "." in the filename should be a valid type
                            // Use the file extension to find the renvonix type and go on about our way
                            
                            String fileExt = null;
                            
                            // If the file path contains a "."
                            if (absolutePath.IndexOf(".") != -1)
                            {
                                // Only the text after the last "." counts, so "Part.asm.1" yields
                                // ".1". Whether that maps to a type is decided by
                                // getRenvonixFileTypeFromExtension.
                                fileExt = absolutePath.Substring(absolutePath.LastIndexOf("."));
                            }

                            // If file type exists, then continue
                            // Handle session files with .asm.1 "appended"/non-recoverable file extensions
                            if (RepositoryReference.getRenvonixFileTypeFromExtension(fileExt) != com.renvonix.repository.RenvonixType.RENVONIX_TYPE_NONE)
                            {
                                // createItemThumbnail returns null for files that cannot be read,
                                // and those are left out of the listing.
                                com.renvonix.repository.ItemThumbnail tempThumbnail = repo.createItemThumbnail(absolutePath);
                                if (tempThumbnail != null)
                                {
                                    currentList.addItem(tempThumbnail);
                                }
                            }
                        }
                    }
                }

                return topOfList;
            }
            catch (RepositoryException e)
            {
                RepositoryException excep = e;
                throw excep;
            }
            catch (Exception e)
            {
                java.lang.Throwable excep = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new com.renvonix.repository.RepositoryException(excep);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private com.fenvovio.jgl.Sequence getManyChildReferences(com.renvonix.admin.UserContext userContext, com.renvonix.repository.CopyManifest manifest, com.fenvovio.jgl.Sequence referenceList)
        {
            // Splits the references into those that exist here and those that do not, and missing
            // ones go to the manifest as unavailable. For each existing one it returns
            // Pair(version reference from checkReference, array of constituent item references
            // without versions); the array is empty for an item without constituents. Null or
            // empty input gives an empty list.
            com.fenvovio.jgl.SList references = new com.fenvovio.jgl.SList();

            // Loop until we've handled all references given
            if ((referenceList != null) && (referenceList.size() > 0))
            {
                com.fenvovio.jgl.Sequence verifiedList = new com.fenvovio.jgl.SList();

                // Loop through all references and verify that the file exists and is of the right type
                // Remove from list if not, build a list of connstituents if so
                com.fenvovio.jgl.ForwardIterator firstIter = referenceList.start();
                while (!firstIter.atEnd())
                {
                    RepositoryReference curr = (RepositoryReference)firstIter.nextElement();

                    ReferenceParser parsedRef = new ReferenceParser(curr.getItemReference());
                    String folderRef = parsedRef.getFolderReference();
                    String itemName = parsedRef.getItemName();

                    // Check if the item exists in the local repository
                    RepositoryReference realVersion = this.doesItemExist(userContext, folderRef, itemName, curr.getItemType());
                    if (realVersion != null)
                    {
                        verifiedList.add(curr);
                    }
                    else
                        // The file isn't in the repository, so add it to the unloaded constituents
                        // and remove it from the referenceList
                    {
                        // Add it to the unloaded constituents list
                        manifest.addUnavailableItem(curr);
                    }
                }

                // Recursively getManyChildReferences on the verified items
                if (verifiedList.size() > 0)
                {
                    com.fenvovio.jgl.ForwardIterator checkIter = verifiedList.start();
                    
                    while (!checkIter.atEnd())
                    {
                        com.fenvovio.jgl.Array profileHolder = new com.fenvovio.jgl.Array();
                        bool constituentsOnly = false;
                        // Declared as RepositoryReference, so the getConstituents overload taking
                        // a RepositoryReference is the one bound, whatever the runtime type.
                        RepositoryReference rvr = this.checkReference((RepositoryReference)checkIter.nextElement(), profileHolder, constituentsOnly);
                        com.fenvovio.jgl.Sequence constituentSeq = getConstituents(userContext, rvr);

                        if (constituentSeq != null)
                        {
                            RepositoryReference[] refArray = new RepositoryReference[constituentSeq.size()];
                            
                            int arrayIndex = 0;
                            java.util.Enumeration enumeration = constituentSeq.elements();
                            while (enumeration.hasMoreElements())
                            {
                                com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)enumeration.nextElement();

                                Object valueObject = pair.getValue();
                                // An empty value means the name itself is the reference string, as
                                // in getConstituents.
                                String storedValue = (String)((valueObject.ToString().Length <= 0) ? pair.getName() : valueObject);

                                RepositoryVersionReference constVersionRef = com.renvonix.repository.RepositoryVersionReference.fromString(storedValue);
                                // The version is dropped; the walk continues on item references.
                                refArray[arrayIndex++] = constVersionRef.getRepositoryItemReference();
                            }
                            references.add(new com.fenvovio.jgl.Pair(rvr, refArray));
                        }
                        else
                        {
                            references.add(new com.fenvovio.jgl.Pair(rvr, new RepositoryReference[0]));
                        }
                    }
                }
            }

            return references;
        }

        /// <summary>
        /// Extracts a <see cref="Profile"/> and makes a <see cref="StoreProperty"/> out of it
        /// </summary>
        /// <param name="profile">The profile for which the StoreProperty will be made</param>
        /// <param name="storeProperties">HashMap to store the properties in</param>
        private void getPropertiesFromProfile(com.renvonix.utils.Profile profile, com.renvonix.repository.RepositoryVersionReference parentRvr, com.fenvovio.jgl.HashMap storeProperties)
        {
            // Turns each profile entry into a StoreProperty keyed by name. Constituents, minor
            // versions and standard design properties get their own encodings, and everything else
            // goes into the ORBIT group with its raw value. The name key, null values and snapshot
            // entries held as strings are skipped.
            FileRepository repo = this;
            
            java.util.Enumeration jEnumeration = profile.getKeys();

            while (jEnumeration.hasMoreElements())
            {
                String key = (String)jEnumeration.nextElement();

                // Get rid of this, name is handles seperately
                if (key.Equals("name"))
                {
                    continue;
                }
                
                Object value = profile.getValue(key);
                
                // Check for null
                if (value == null)
                {
                    continue;
                }

                // Skip snapshots stored as strings
                if (key.Equals("snapshot") && (value is String))
                {
                    continue;
                }
                
                // make sure the constituents are relative
                if (key.Equals(PROPERTY_CONSTITUENTS))
                {
                    // Rewrites the constituents in place in the given profile, so the caller's
                    // workspace profile also sees the relative references. This has to happen
                    // before the conversion below reads them.
                    repo.updateConstituentProfileWithRelativePath(parentRvr, (com.renvonix.utils.Profile)value);
                }

                if (key.Equals(PROPERTY_CONSTITUENTS))
                {
                    storeProperties.add(key, Repository.createConstituentsProperty((com.renvonix.utils.Profile)value));
                }
                else if (key.Equals(PROPERTY_CONSTITUENT_MINOR_VERSIONS))
                {
                    storeProperties.add(key, Repository.createConstituentsMinorVersionProperty((com.renvonix.utils.Profile)value));
                }
                else if (key.Equals(PROPERTY_STANDARD_DESIGN_PROPERTIES))
                {
                    storeProperties.add(key, repo.createStdDesignPropertiesProperty((com.renvonix.utils.Profile)value));
                }
                else
                {
                    storeProperties.add(key, new com.renvonix.repository.store.StoreProperty(key, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_ORBIT, value));
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private void loadManyChildReferences(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence dataList, com.renvonix.repository.CopyManifest manifest, com.fenvovio.jgl.SList itemsToBeCopiedToTemp, RepositoryProgress progress)
        {
            // Walks the constituent graph depth-first for a copy. Each existing item is marked in
            // the manifest through updateReference. Its constituents in this repository are
            // registered as loaded and walked in turn, and those of other repositories are
            // registered as unloaded for their own repository. When itemsToBeCopiedToTemp is not
            // null, it collects each visited item once.
            FileRepository repo = this;

            if (dataList.size() > 0)
            {
                // Generate a list of itemReferences constructed out of the dataList
                java.util.Hashtable stringMap = new java.util.Hashtable();
                com.fenvovio.jgl.SList itemReferences = new com.fenvovio.jgl.SList();
                com.fenvovio.jgl.ForwardIterator dataIter = dataList.start();
                while (!dataIter.atEnd())
                {
                    com.fenvovio.jgl.Pair currPair = (com.fenvovio.jgl.Pair)dataIter.nextElement();
                    itemReferences.add(currPair.first);
                    // Maps each reference to the minor version string it arrived with; the lookups
                    // below use this map.
                    stringMap.put(currPair.first, currPair.second);
                }

                if (itemReferences.size() > 0)
                {
                    RepositoryReference firstRef = (RepositoryReference)itemReferences.at(0);
                    // Progress names only the first reference of each batch.
                    progress.setProgressTextInternal(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOADING_COPY_MANIFEST_1", firstRef.getItemName()));
                }

                // Get the list of references that have constituents
                com.fenvovio.jgl.Sequence refsToLoad = repo.getManyChildReferences(userContext, manifest, itemReferences);

                // Loop through each of them, getting the const's if not null
                com.fenvovio.jgl.ForwardIterator varsIter = refsToLoad.start();
                while (!varsIter.atEnd())
                {
                    com.fenvovio.jgl.SList childReferences = new com.fenvovio.jgl.SList();
                    com.fenvovio.jgl.Pair currObj = (com.fenvovio.jgl.Pair)varsIter.nextElement();
                    RepositoryReference currRef = (RepositoryReference)currObj.first;

                    // Add the file to the list needed to be returned as temp files
                    if ((itemsToBeCopiedToTemp != null) && !itemsToBeCopiedToTemp.contains(currRef))
                    {
                        itemsToBeCopiedToTemp.add(currRef);
                    }

                    // The manifest needs to know that this item should be loaded
                    manifest.updateReference(currRef);

                    // Members is all the constituents associated with the item
                    RepositoryReference[] members = (RepositoryReference[])currObj.second;

                    String minorVersionString = null;

                    if (currRef is RepositoryVersionReference)
                    {
                        RepositoryReference itemRef = ((RepositoryVersionReference)currRef).getRepositoryItemReference();
                        // checkReference returns version references, so the lookup uses the
                        // versionless item reference, matching the item references that the
                        // recursion passes down as keys.
                        minorVersionString = (String)stringMap.get(itemRef);
                    }
                    else
                    {
                        minorVersionString = (String)stringMap.get(currRef);
                    }

                    // If it has constituents
                    if (members.Length > 0)
                    {
                        for (int memberIndex = 0; memberIndex < members.Length; memberIndex++)
                        {
                            RepositoryReference currentMember = members[memberIndex];

                            if (currentMember.getRepositoryIdentifier().Equals(identifier))
                            {
                                // Every local constituent inherits its parent's minor version
                                // string.
                                manifest.addLoadedConstItem(currentMember, minorVersionString);
                                childReferences.add(new com.fenvovio.jgl.Pair(currentMember, minorVersionString));
                            }
                            else
                            {
                                // If a remote member, add it to the manifest's list of remote refs
                                manifest.addUnloadedConstItem(currentMember, minorVersionString);
                            }
                        }

                        // The recursion covers the local members only.
                        repo.loadManyChildReferences(userContext, childReferences, manifest, itemsToBeCopiedToTemp, progress);
                    }
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "com/renvonix/repository/RepositoryException;")]
        private void loadConstituentMap(com.renvonix.admin.UserContext userContext, com.fenvovio.jgl.Sequence itemsToLoad, com.renvonix.repository.ConstituentMap map)
        {
            // For each reference, starts from the version the map already associates with it and
            // reads that item's file. It records the constituents, minor versions and modification
            // time in the map, and remaps the reference when the file holds another version. A
            // missing item is marked STATUS_ITEM_DOES_NOT_EXIST instead of failing. A constituent
            // that cannot be found, or that resolves to its parent, throws RepositoryException.
            FileRepository repo = this;

            // Copy in the constituents with a recursive instance of this function
            com.fenvovio.jgl.ForwardIterator iterator = itemsToLoad.start();
            while (!iterator.atEnd())
            {
                com.renvonix.repository.RepositoryVersionReference reference = (com.renvonix.repository.RepositoryVersionReference)iterator.nextElement();
                com.renvonix.repository.RepositoryVersionReference currentRef = map.getCurrentVersion(reference);
                if (currentRef == null)
                {
                    currentRef = reference;
                }
                
                com.fenvovio.jgl.Array profileHolder = new com.fenvovio.jgl.Array();
                // Looked up without a version, so whatever version the file holds is read; realRef
                // carries that version.
                com.renvonix.repository.RepositoryVersionReference realRef = checkReference(currentRef.getRepositoryItemReference(), profileHolder, false);
                if (realRef == null)
                {
                    map.setStatus(reference, com.renvonix.repository.ConstituentMap.STATUS_ITEM_DOES_NOT_EXIST);
                }
                else
                {
                    com.fenvovio.jgl.SList list = new com.fenvovio.jgl.SList();

                    com.renvonix.utils.Profile profile = (profileHolder.size() <= 0) ? null : (com.renvonix.utils.Profile)profileHolder.at(0);
                    com.renvonix.utils.Profile constituentsProfile = (profile != null) ? (com.renvonix.utils.Profile)profile.getValue(PROPERTY_CONSTITUENTS) : null;
                    com.renvonix.utils.Profile minorVersionProfile = (profile != null) ? (com.renvonix.utils.Profile)profile.getValue(PROPERTY_CONSTITUENT_MINOR_VERSIONS) : null;
                    com.fenvovio.jgl.HashMap minorVersionMap = null;

                    if (minorVersionProfile != null)
                    {
                        minorVersionMap = repo.createConstituentsMinorVersionMap(minorVersionProfile);
                    }
                    
                    // Create the list of constituent references
                    if (constituentsProfile != null)
                    {
                        com.fenvovio.jgl.Sequence nameValuePairs = constituentsProfile.getFlattenedProfile();

                        com.fenvovio.jgl.ForwardIterator constIter = nameValuePairs.start();
                        while (!constIter.atEnd())
                        {
                            com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)constIter.nextElement();

                            Object valueObject = pair.getValue();
                            // An empty value means the name holds the reference string.
                            String storedValue = (String)((valueObject.ToString().Length <= 0) ? pair.getName() : valueObject);

                            com.renvonix.repository.RepositoryVersionReference versionReference = com.renvonix.repository.RepositoryVersionReference.fromString(storedValue);
                            com.renvonix.repository.RepositoryVersionReference validRef = getBestConstituentRvr(realRef, versionReference);

                            if (validRef != null)
                            {
                                // A constituent that resolves to the parent item itself is
                                // rejected.
                                if (validRef.isSameItem(realRef))
                                {
                                    throw new com.renvonix.repository.RepositoryException("loadConstituentMap: Constitutent same as parent " + versionReference.toDisplayString(), false);
                                }
                                else
                                {
                                    // The list keeps the reference as stored. When it resolved to
                                    // another item, the map also records the stored-to-found
                                    // mapping.
                                    list.add(versionReference);

                                    if (!versionReference.isSameItem(validRef))
                                    {
                                        map.addCurrentVersion(versionReference, validRef);
                                    }
                                }
                            }
                            else
                            {
                                throw new com.renvonix.repository.RepositoryException("loadConstituentMap: Failed to find constituent " + versionReference.toDisplayString(), false);
                            }
                        }
                    }

                    map.addConstituents(reference, list);

                    if (minorVersionMap != null)
                    {
                        map.addReferencedConstituentMinorVersions(reference, minorVersionMap);
                    }

                    String modTimeStr = (profile != null) ? (String)profile.getValue(PROPERTY_LAST_MODIFICATION_TIME) : null;
                    if (modTimeStr != null)
                    {
                        map.setTimeStamp(reference, modTimeStr);
                    }

                    // Because of the way the getBestConstituentRvr function works, we might have associated
                    // a newer version with some constituent first.  Then later on we may have checked out
                    // the "parent" that points to that newer version.  In this case we need to remap the
                    // constituents for the Real reference of that item.
                    int realVersionNumber = realRef.getVersionNumber();

                    // Example: the reference is version 2 and the file holds 5. With no earlier
                    // mapping, currentRef is the reference itself at 2, so 5 > 2 and
                    // putCurrentVersion maps it to 5; had the map already linked it to 6,
                    // addCurrentVersion would be used. Either way the constituents, minor versions
                    // and time are also recorded under realRef, which maps to itself.
                    if (reference.getVersionNumber() != realVersionNumber)
                    {
                        if (realVersionNumber > currentRef.getVersionNumber())
                        {
                            map.putCurrentVersion(reference, realRef);
                        }
                        else
                        {
                            map.addCurrentVersion(reference, realRef);
                        }

                        if (modTimeStr != null)
                        {
                            map.setTimeStamp(realRef, modTimeStr);
                        }

                        map.addConstituents(realRef, list);

                        if (minorVersionMap != null)
                        {
                            map.addReferencedConstituentMinorVersions(realRef, minorVersionMap);
                        }
                        map.addCurrentVersion(realRef, realRef);
                    }
                    else
                    {
                        // The versions agree, so the reference maps to itself.
                        map.addCurrentVersion(reference, reference);
                    }
                }
            }
        }

        /// <summary>
        /// Reads in any constituents and write a list of strings to the profileHolder and returns the ItemName
        /// </summary>
        /// <param name="rootStorage">the <see cref="IStorage"/> for the root file</param>
        /// <param name="profileHolder">array of profile instances to hold the properties</param>
        /// <param name="constituentsOnly">flag for whether to return only the constituent currVersion of an item</param>
        /// <returns>the item name</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "System/Exception;")]
        private String readPropertiesAndConstituents(com.renvonix.utils.IStorage rootStorage, com.fenvovio.jgl.Array profileHolder, bool constituentsOnly, String itemName)
        {
            // With a null holder only the version string is read. With constituentsOnly, the
            // holder gets just the constituents profile, which is null when there are none.
            // Otherwise one profile holds every PROP_DATA property, nested profiles for minor
            // versions and standard design properties, the name from itemName, and the
            // CONSTITUENTS stream added last, so it wins over a same-named property. Exactly one
            // entry is added whenever a holder is given.
            FileRepository repo = this;

            try
            {
                // Check if the caller wants the data back in a profile
                if (profileHolder != null)
                {
                    com.renvonix.utils.Profile constituentsProfile = null;

                    com.renvonix.repository.store.StoreProperty constituents = repo.readConstituents(rootStorage);
                    if (constituents != null)
                    {
                        constituentsProfile = Repository.createConstituentsProfile(constituents);
                    }

                    // Return just the constituents
                    if (constituentsOnly)
                    {
                        profileHolder.add(constituentsProfile);
                    }
                    // Normal usage returns the properties as well
                    else
                    {
                        com.renvonix.utils.Profile returnProfiles = new com.renvonix.utils.Profile();

                        com.fenvovio.jgl.HashMap hashMap = repo.readProperties(rootStorage, itemName);
                        java.util.Enumeration enumeration = hashMap.elements();

                        while (enumeration.hasMoreElements())
                        {
                            com.renvonix.repository.store.StoreProperty property = (com.renvonix.repository.store.StoreProperty)enumeration.nextElement();

                            if (property.getName().Equals(PROPERTY_CONSTITUENT_MINOR_VERSIONS))
                            {
                                com.renvonix.utils.Profile constituentMinorProfiles = Repository.createConstituentsMinorVersionProfile(property);
                                returnProfiles.setValue(property.getName(), constituentMinorProfiles);
                            }
                            else if (property.getName().Equals(PROPERTY_STANDARD_DESIGN_PROPERTIES))
                            {
                                com.renvonix.utils.Profile stdDesignProperties = repo.createStdDesignPropertiesProfile(property);
                                returnProfiles.setValue(PROPERTY_STANDARD_DESIGN_PROPERTIES, stdDesignProperties);
                            }
                            else
                            {
                                // Other properties keep the value StoreProperty.getValue returns,
                                // without conversion.
                                returnProfiles.setValue(property.getName(), property.getValue());
                            }
                        }
                        if (constituentsProfile != null)
                        {
                            returnProfiles.setValue(PROPERTY_CONSTITUENTS, constituentsProfile);
                        }
                        profileHolder.add(returnProfiles);
                    }
                }

                // Now get and return the version string
                return repo.readVersionString(rootStorage);
            }
            catch (Exception e)
            {
                Exception excep = e;
                throw excep;
            }
        }

        /// <summary>
        /// Reads a hashmap of string properties from an <see cref="IStorage"/>. The second parameter is the
        /// name of the file to be inserted into the hashMap as PROPERTY_NAME.
        /// </summary>
        /// <param name="rootStorage">the <see cref="IStorage"/> for the root file</param>
        /// <param name="itemName">the name of the file without the .agf file extension</param>
        /// <returns>Returns a <see cref="HashMap"/> of <see cref="StoreProperty"/> properties for the item</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "System/Exception;")]
        private com.fenvovio.jgl.HashMap readProperties(com.renvonix.utils.IStorage rootStorage, String itemName)
        {
            // Reads PROP_DATA into a map of StoreProperty by name. Records are read until a read
            // fails, which normally means the end of the data; a record that is cut short is
            // dropped, and the ones before it are kept. Failures before the record loop, such as
            // opening the stream, are rethrown.
            IStream stream = null;
            com.fenvovio.jgl.HashMap returnMap = new com.fenvovio.jgl.HashMap();

            try
            {
                // Open the property stream
                rootStorage.OpenStream(ISTREAM_PROPERTIES, System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READ), 0, ref stream);

                // Write the stream out to a MemoryStream first so that we can do java stream reads on it
                com.ms.wfc.io.MemoryStream jStream = new com.ms.wfc.io.MemoryStream();
                // The whole stream is copied into memory and the COM stream is released at once;
                // the records are then parsed with Java-style reads in the format
                // writePropertiesAndConstituents produces.
                com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(stream, jStream);
                jStream.setPosition(0);

                Marshal.ReleaseComObject(stream);
                stream = null;

                // Read till done
                Boolean done = false;
                com.fenvovio.jgl.Array valueList = new com.fenvovio.jgl.Array();
                while (!done)
                {
                    try
                    {
                        // Record layout: UTF name, int group, int type code, int value count, then
                        // that many values. A BINARY value is itself an int length followed by
                        // that many bytes.
                        String name = jStream.readUTF();
                        int group = jStream.readInt();
                        int type = jStream.readInt();

                        int numberOfValues = jStream.readInt();
                        valueList.clear();

                        for (int valueIndex = 0; valueIndex < numberOfValues; valueIndex++)
                        {
                            // The type codes must match the ones writePropertiesAndConstituents
                            // writes for the same kinds of value.
                            switch (type)
                            {
                                // STRING
                                case 20:
                                    {
                                        String value = jStream.readUTF();
                                        valueList.add(value);
                                        break;
                                    }
                                // INTEGER
                                case 10:
                                    {
                                        int val = jStream.readInt();
                                        valueList.add(new java.lang.Integer(val));
                                        break;
                                    }
                                // REAL
                                case 30:
                                    {
                                        double val = jStream.readDouble();
                                        valueList.add(new java.lang.Double(val));
                                        break;
                                    }
                                // BINARY
                                case 40:
                                    {
                                        int numBytes = jStream.readInt();
                                        sbyte[] valueBytes = new sbyte[numBytes];
                                        jStream.readBytes(valueBytes, 0, numBytes);
                                        valueList.add(valueBytes);
                                        break;
                                    }
                            }
                        }

                        com.renvonix.repository.store.StoreProperty storeProp = new com.renvonix.repository.store.StoreProperty(name, group, valueList);
                        returnMap.put(name, storeProp);
                    }
                    catch (Exception e)
                    {
                        Exception excep = e;
                        done = true;
                    }
                }
            }
            catch (Exception e)
            {
                Exception excep = e;
                throw excep;
            }
            finally
            {
                if (stream != null)
                {
                    Marshal.ReleaseComObject(stream);
                    stream = null;
                }
            }

            // The property stream won't have the file name, we should add that
            if (itemName != null)
            {
                // Added after reading, so the file name always wins over any stored name property.
                com.renvonix.repository.store.StoreProperty storeProp = new com.renvonix.repository.store.StoreProperty(FileRepository.PROPERTY_NAME, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_ORBIT, itemName);
                returnMap.put(FileRepository.PROPERTY_NAME, storeProp);
            }

            return returnMap;
        }

        /// <summary>
        /// Reads in an InputStream from a storage and returns a list of strings contained in the stream
        /// </summary>
        /// <param name="rootStorage">the <see cref="IStorage"/> for the root file</param>
        /// <returns>the constituents <see cref="Array">Array</see> of Constituents</returns>
        private com.renvonix.repository.store.StoreProperty readConstituents(com.renvonix.utils.IStorage rootStorage)
        {
            // Returns the CONSTITUENTS stream as a GEOMETRY-group property of its strings, or null
            // when the stream is absent, empty or unreadable. No failure is reported, since the
            // writer creates this stream only when there is at least one constituent.
            IStream stream = null;
            com.renvonix.repository.store.StoreProperty returnProperty = null;

            try
            {
                // Open the property stream
                rootStorage.OpenStream(ISTREAM_CONSTITUENTS, System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READ), 0, ref stream);

                // Write the stream out to a MemoryStream first so that we can do java stream reads on it
                com.ms.wfc.io.MemoryStream jStream = new com.ms.wfc.io.MemoryStream();
                com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(stream, jStream);
                jStream.setPosition(0);

                Marshal.ReleaseComObject(stream);
                stream = null;

                // Read till done
                Boolean done = false;
                com.fenvovio.jgl.Array strList = new com.fenvovio.jgl.Array();

                while (!done)
                {
                    try
                    {
                        String name = jStream.readUTF();
                        strList.add(name);
                    }
                    catch (Exception e)
                    {
                        Exception excep = e;
                        done = true;
                    }
                }

                // Return
                if (strList.size() > 0)
                {
                    // The property takes the strings in stream order, which is the order they were
                    // written.
                    returnProperty = new com.renvonix.repository.store.StoreProperty(FileRepository.PROPERTY_CONSTITUENTS, com.renvonix.repository.store.StoreProperty.PROPERTY_GROUP_GEOMETRY, strList);
                }
            }
            catch (Exception e)
            {
                Exception excep = e;
            }
            finally
            {
                if (stream != null)
                {
                    Marshal.ReleaseComObject(stream);
                    stream = null;
                }
            }

            return returnProperty;
        }

        /// <summary>
        /// Reads in an <see cref="IStream"/> from an <see cref="IStorage"/> and returns the version String enclosed
        /// within the stream.
        /// </summary>
        /// <param name="rootStorage">the <see cref="IStorage"/> for the root file</param>
        /// <returns>version string for the 'file'</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "System/Exception;")]
        private String readVersionString(com.renvonix.utils.IStorage rootStorage)
        {
            // Reads the single UTF string in VERSION and passes it through
            // substituteCurrentFileRepositoryGuid, so a file-system device part is rebuilt before
            // the string is parsed. A missing stream or a failed read is rethrown, and
            // doesFileExist turns it into RepositoryException.
            IStream stream = null;
            String version = null;

            try
            {
                // Open the property stream
                rootStorage.OpenStream(ISTREAM_VERSION, System.IntPtr.Zero, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READ), 0, ref stream);

                // Write the stream out to a MemoryStream first so that we can do java stream reads on it
                com.ms.wfc.io.MemoryStream jStream = new com.ms.wfc.io.MemoryStream();
                com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(stream, jStream);
                jStream.setPosition(0);

                Marshal.ReleaseComObject(stream);
                stream = null;

                // Read version
                version = jStream.readUTF();
                version = FileRepository.substituteCurrentFileRepositoryGuid(version);
            }
            catch (System.Exception e)
            {
                System.Exception excep = e;
                throw excep;
            }
            finally
            {
                if (stream != null)
                {
                    Marshal.ReleaseComObject(stream);
                    stream = null;
                }
            }

            return version;
        }

        /// <summary>
        /// Take in an RVR and a profile with a bunch of relative paths relative to parent then updates them based
        /// on the passed in parentRvr to bring them into the namespace given.
        /// </summary>
        /// 
        /// <param name="parentRvr">the rvr to use when updating constituent entries</param>
        /// <param name="constituents">the profile that contains constituent information for a given item</param>
        /// 
        private void updateConstituentProfileWithRelativePath(RepositoryVersionReference parentRvr, com.renvonix.utils.Profile constituents)
        {
            // For each entry, the reference is taken from the value, or from the name when the
            // value is empty. When it can be expressed relative to parentRvr, its archivable
            // string replaces the value under the same key; entries without a relative form are
            // left alone. Values must be strings, since other value types fail the cast.
            java.util.Enumeration nameEnumeration = constituents.getKeys();
            
            while (nameEnumeration.hasMoreElements())
            {
                String name = (String)nameEnumeration.nextElement();
                
                Object valueObject = constituents.getValue(name);
                String value = (String)valueObject;
                
                RepositoryVersionReference rvr = RepositoryVersionReference.fromString(value.Length <= 0 ? name : value);

                if (rvr.setFolderPathRelativeToParent(parentRvr))
                {
                    constituents.setValue(name, rvr.toArchivableString());
                }
            }
        }
        
        /// <summary>
        /// Writes a list of strings to an IStream in an IStorage.
        /// </summary>
        /// <param name="saveFilePath">the path of the file to write the properties to</param>
        /// <param name="storeProperties">the hashMap of storeProperty representing all properties</param>
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;" +
            "System/Exception;")]
        private void writePropertiesAndConstituents(String saveFilePath, com.fenvovio.jgl.HashMap storeProperties)
        {
            // Serializes everything into byte buffers first: PROP_DATA for all properties except
            // constituents and the version reference, plus CONSTITUENTS and VERSION. Only then
            // does it open the file, so nothing is written if serialization fails. The file must
            // already be a structured-storage file, because StgOpenStorage opens it and does not
            // create it. Streams are created with STGM_CREATE, replacing same-named ones; a stream
            // with nothing to write is not touched, so one already in the file stays.
            com.renvonix.utils.IStorage rootStorage = null;
            IStream outputStream = null;

            com.fenvovio.jgl.Sequence constStrings = null;
            String rvrString = null;

            try
            {
                com.ms.wfc.io.MemoryStream jStream = new com.ms.wfc.io.MemoryStream();

                java.util.Enumeration enumeration = storeProperties.elements();
                while (enumeration.hasMoreElements())
                {
                    com.renvonix.repository.store.StoreProperty property = (com.renvonix.repository.store.StoreProperty)enumeration.nextElement();
                    String name = property.getName();
                    // Name, group, type, count and values are written in the order readProperties
                    // reads them. The count must equal the number of values enumerated, because
                    // the reader trusts it.
                    int type = property.getPropertyType();
                    int length = property.getLength();
                    com.fenvovio.jgl.Sequence values = property.getValues();

                    if (name.Equals(PROPERTY_CONSTITUENTS))
                    {
                        constStrings = values;
                    }
                    // Value that will never get written to the agf that will instead be passed to the new version IStream
                    else if (name.Equals(PROPERTY_VERSION_REFERENCE))
                    {
                        // Only the first value is used as the version string.
                        rvrString = (String)values.at(0);
                    }
                    else
                    {
                        jStream.writeUTF(name);
                        jStream.writeInt(property.getGroup());
                        jStream.writeInt(type);
                        jStream.writeInt(length);
                        // This while loop will execute once for with all other properties except binary (note all binary have an array length of 1),
                        // who can have multiple elements in it's value array.
                        java.util.Enumeration valuesEnumeration = values.elements();
                        while (valuesEnumeration.hasMoreElements())
                        {
                            switch (type)
                            {
                                case 20: // STRING
                                    jStream.writeUTF((String)valuesEnumeration.nextElement());
                                    break;
                                case 10: // INTEGER
                                    jStream.writeInt(((java.lang.Integer)valuesEnumeration.nextElement()).intValue());
                                    break;
                                case 30: // REAL
                                    jStream.writeDouble(((java.lang.Double)valuesEnumeration.nextElement()).doubleValue());
                                    break;
                                case 40: // BINARY
                                    {
                                        sbyte[] value = (sbyte[])valuesEnumeration.nextElement();
                                        jStream.writeInt(value.Length);
                                        jStream.writeBytes(value);
                                        break;
                                    }
                            }
                        }
                    }
                }

                // Close stream to flush it
                jStream.close();

                sbyte[] propertyBytes = jStream.toByteArray();

                // Write constituent stream
                sbyte[] constStringBytes = null;
                if ((constStrings != null) && (constStrings.size() > 0))
                {
                    // Stream out
                    com.ms.wfc.io.MemoryStream constStringStream = new com.ms.wfc.io.MemoryStream();
                    java.util.Enumeration constEnum = constStrings.elements();

                    while (constEnum.hasMoreElements())
                    {
                        constStringStream.writeUTF((String)constEnum.nextElement());
                    }

                    // Close stream to flush it
                    constStringStream.close();
                    constStringBytes = constStringStream.toByteArray();
                }

                // Write the version reference
                sbyte[] rvrStringBytes = null;
                if (rvrString != null)
                {
                    com.ms.wfc.io.MemoryStream rvrStringStream = new com.ms.wfc.io.MemoryStream();
                    rvrStringStream.writeUTF(rvrString);
                    rvrStringStream.close();
                    rvrStringBytes = rvrStringStream.toByteArray();
                }

                // Get the iStorage we are going to use to write out all the properties
                String newPath = RepositoryProviderManager.makeWin98Compliant(saveFilePath);
                // Transacted, deny-write, read/write: changes are staged until rootStorage.Commit,
                // and no other opener may write while this storage is open.
                com.renvonix.utils.Ole32API.StgOpenStorage(newPath, null, com.renvonix.utils.STGM.STGM_TRANSACTED | com.renvonix.utils.STGM.STGM_SHARE_DENY_WRITE | com.renvonix.utils.STGM.STGM_READWRITE, System.IntPtr.Zero, 0, ref rootStorage);

                // Create the property Stream
                rootStorage.CreateStream(ISTREAM_PROPERTIES, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READWRITE), 0, 0, ref outputStream);

                // Each stream is committed and released before the next one is created.
                outputStream.Write(com.renvonix.utils.FileHelper.byteToUbyte(propertyBytes), propertyBytes.Length, System.IntPtr.Zero);
                outputStream.Commit(0);
                Marshal.ReleaseComObject(outputStream);
                outputStream = null;

                // Write the constituent stream IFF there is at least one constituent
                if ((constStrings != null) && (constStrings.size() > 0))
                {
                    rootStorage.CreateStream(ISTREAM_CONSTITUENTS, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READWRITE), 0, 0, ref outputStream);
                    outputStream.Write(com.renvonix.utils.FileHelper.byteToUbyte(constStringBytes), constStringBytes.Length, System.IntPtr.Zero);
                    outputStream.Commit(0);
                    Marshal.ReleaseComObject(outputStream);
                    outputStream = null;
                }

                // Write the version stream iff there is one present
                if (rvrString != null)
                {
                    rootStorage.CreateStream(ISTREAM_VERSION, System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE | com.renvonix.utils.STGM.STGM_READWRITE), 0, 0, ref outputStream);
                    outputStream.Write(com.renvonix.utils.FileHelper.byteToUbyte(rvrStringBytes), rvrStringBytes.Length, System.IntPtr.Zero);
                    outputStream.Commit(0);
                    Marshal.ReleaseComObject(outputStream);
                    outputStream = null;
                }

                // In transacted mode, this commit is what makes the new streams part of the file
                // on disk.
                rootStorage.Commit(0);

                Marshal.ReleaseComObject(rootStorage);
                rootStorage = null;
            }
            catch (System.Exception e)
            {
                System.Exception excep = e;
                throw excep;
            }
            finally
            {
                // On failure, any open stream and the root storage are still committed before
                // release, so streams written before the failure stay in the file.
                if (outputStream != null)
                {
                    outputStream.Commit(0);
                    Marshal.ReleaseComObject(outputStream);
                    outputStream = null;
                }
                if (rootStorage != null)
                {
                    rootStorage.Commit(0);
                    Marshal.ReleaseComObject(rootStorage);
                    rootStorage = null;
                }
            }
        }
    }
}
