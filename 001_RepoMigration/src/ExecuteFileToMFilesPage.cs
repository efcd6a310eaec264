/*
 * Copies recognised design files from a source folder into a document vault and repoints their
 * references to the vault. execute opens the source root as a file repository, scans it and wraps
 * each file in an Item, which is kept by Guid in the static fileItemsMap and in order in
 * fileItems. A vault document is then reserved for every item, and its vault reference is recorded
 * by Guid in repoRvrToVaultRvrMap. Only after all of these are known does copyItems rewrite each
 * item's constituent list and STEP_DATA stream to vault references and update the vault document.
 * Unresolved paths are gathered per item for the closing log summary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

using com.renvonix.repository;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.executive.locale;

using com.fenvovio.jgl;
using com.ms.com;

using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;

public partial class ExecuteFileToMFilesPage : System.Windows.Forms.UserControl, IPage
{
    #region members

    // Private items
    private readonly Context context;
    /// <summary>
    /// Guids of the items in discovery order. copyItems and the log summary walk it by index. Items
    /// found during the constituent rewrite are appended, so the list can grow while the copy loop
    /// runs.
    /// </summary>
    Sequence fileItems = new Array();
    /// <summary>
    /// Static maps, shared by every instance of this page: Guid to Item, Guid to the vault
    /// reference string made by createNewMFilesDocument, and repository identifier to opened source
    /// repository. execute clears the first two at the start of a run. The repository map is kept,
    /// so roots opened in an earlier run are reused.
    /// </summary>
    static HashMap fileItemsMap = new HashMap();
    static HashMap repoRvrToVaultRvrMap = new HashMap();
    static HashMap fileRepositoryMap = new HashMap();

    /// <summary>
    /// Item status values. An Item starts UNPROCESSED. createNewMFilesDocument moves it to
    /// PROCESSING when an existing vault document is reused, or to PROCESSING_NEW when a new one is
    /// made. copyItems copies only those two states, type 5 items aside. A successful copy sets
    /// PROCESSED, and MISSING is set on an item whose constituents could not all be found.
    /// </summary>
    private const int UNPROCESSED = 0;
    private const int PROCESSING  = 1;
    private const int MISSING     = 2;
    private const int PROCESSED   = 3;
    private const int PROCESSING_NEW = 4;
    private const int fileItemsProcessed = 0;
            
    /// <summary>
    /// Built in openFileRepository and rebuilt on each call to it; every repository call in this
    /// page passes it.
    /// </summary>
    private UserContext userContext;
    private RepositoryIdentifier repositoryIdentifier;

    /// <summary>
    /// Vault-side repository set by createMFilesRepository. moveToMfiles updates an item only when
    /// the vault manager reports this repository as a file vault.
    /// </summary>
    private IRepository mFileRepository = null;
    private RepositoryIdentifier fileRepositoryIdentifier;
    private RepositoryIdentifier MfileRepositoryIdentifier;
    /// <summary>
    /// Source repository used for scanning, duplicate checks and reading workspaces. Each
    /// openFileRepository call replaces it with the repository for the root it opened, including
    /// calls made while constituents are rewritten.
    /// </summary>
    private IRepository fileRepository;

    /// <summary>
    /// Current progress-bar value; incrementProgress stops it at the bar's Maximum.
    /// </summary>
    private int progress = 0;
    /// <summary>
    /// Set by cancel. After that, status and progress updates do nothing and copyItems stops before
    /// its next item.
    /// </summary>
    private bool isCancelled = false;
    private java.util.Vector repoInfos = null;

    public System.ComponentModel.Container components = new System.ComponentModel.Container();
    public  System.Windows.Forms.Label overallStatusLabel = new System.Windows.Forms.Label();
    public System.Windows.Forms.Label currentProgressLabel = new System.Windows.Forms.Label();
    public System.Windows.Forms.ProgressBar progressBar = new System.Windows.Forms.ProgressBar();

    private partial class Item
    {
        /// <summary>
        /// One of the page's status constants. moveToMfiles reads PROCESSING_NEW to decide on
        /// publishing, and fixupMFilesProfileConstituents may set MISSING.
        /// </summary>
        public int status;
        /// <summary>
        /// Item reference of the source file, taken from the thumbnail. Its repository name and
        /// folder path become the vault project property.
        /// </summary>
        public String repoRVR;
        public String extn;
        /// <summary>
        /// 1 means copy. checkForDuplicate sets 0 when the vault already holds this Guid at the
        /// same or a newer version and unconditional copying is off. copyToMFiles then skips the
        /// update but still reports success.
        /// </summary>
        public int overWrite;
        public readonly ItemThumbnail thumbnail;
        /// <summary>
        /// Set in copyToMFiles from fileRepositoryMap by this item's repository identifier;
        /// copyExternalItems reads its workspace from it.
        /// </summary>
        public com.renvonix.repository.server.WinFilesRepository repository;
        public readonly RepositoryIdentifier repositoryIdentifier;
        /// <summary>
        /// Display paths of references that had no vault document, gathered from the STEP_DATA
        /// passes and from the constituent list; processMissingPaths prints both in the log.
        /// </summary>
        public Sequence missingPathsFromStepFile;
        public Sequence missingPathsFromConstituents;
        /// <summary>
        /// Set by fixAndCopyWithVersions before copying; the constituent rewrite calls back into
        /// the page through it, while owner is the page that built the item.
        /// </summary>
        public ExecuteFileToMFilesPage executePage;
        private ExecuteFileToMFilesPage owner;

        /// <summary>
        /// Registers the item with its page: the Guid is appended to owner.fileItems and mapped to
        /// this item in the static fileItemsMap. Building an Item is therefore all that is needed
        /// to have it reserved and copied later. The overwrite flag ends at 1.
        /// </summary>
        public Item(ExecuteFileToMFilesPage owner, ItemThumbnail thumbnail)
        {
            this.owner = owner;
            overWrite = 0;
            missingPathsFromStepFile = new Array();
            missingPathsFromConstituents = new Array();

            this.thumbnail = thumbnail;

            this.repoRVR = thumbnail.getReference();
            this.repositoryIdentifier = thumbnail.getRepositoryReference().getRepositoryIdentifier();
            status = UNPROCESSED;
            extn = RepositoryReference.getFileExtensionFromItemType(thumbnail.getItemType());
            overWrite = 1;
            
            owner.fileItems.add(thumbnail.getGuid());

            ExecuteFileToMFilesPage.fileItemsMap.put(thumbnail.getGuid(), this);
        }

        public void setStatus(int itemStatus)
        {
            this.status = itemStatus;
        }

        public void setOverwrite(int overWriteExistingItem)
        {
            this.overWrite = overWriteExistingItem;
        }

        /// <summary>
        /// Copies one prepared item and records the result in the context counters. Success sets
        /// PROCESSED and counts a conversion. A false result from copyToMFiles is counted as a
        /// failure with an empty message, and an exception as a failure with its text. The status
        /// label is cleared and the progress bar advanced in every case.
        /// </summary>
        public void fixAndCopyWithVersions(ExecuteFileToMFilesPage page)
        {
            try
            {
                this.executePage = page;
                if (this.copyToMFiles(this.thumbnail))
                {
                    this.status = PROCESSED;
                    owner.context.noteItemConverted(this.thumbnail.getItemType());
                }
                else
                {
                    owner.context.noteItemFailure(this.thumbnail.getItemType(), this.thumbnail.getName(), "");
                }
            }
            catch (System.Exception ex0)
            {
                // The exception is wrapped as a Java throwable so the stack trace and the logged
                // message come from the same object.
                java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex0);
                ex.printStackTrace();
                owner.context.noteItemFailure(this.thumbnail.getItemType(), this.thumbnail.getName(), ex.getMessage());
            }
            owner.clearCurrentStatus();
            owner.incrementProgress();
        }

        /// <summary>
        /// For item type 5 only. The raw file goes into a new vault document and is checked in,
        /// with no reference fix-up. A failed copy is counted and logged as a failure.
        /// </summary>
        public void copyExternalItems(ExecuteFileToMFilesPage page)
        {
            try
            {
                // Only the workspace storage file and its properties are needed; the file is
                // copied byte for byte.
                Pair pair = repository.getItemCurrentWorkspace(owner.userContext, thumbnail.getRepositoryReference(), false, false);
                SerializedWorkspace serialized = (SerializedWorkspace)pair.second;

                Profile profile = serialized.getProperties();
                java.io.File file = serialized.getStorageFile();

                ReferenceParser parser = new ReferenceParser(repoRVR);
                // The name is split at its last dot: "Spec.v2.pdf" gives extension "pdf" and name
                // "Spec.v2". A name without a dot makes the second Substring throw, which lands in
                // the catch as a failure.
                String extnName = thumbnail.getName().Substring(thumbnail.getName().LastIndexOf(".") + 1);
                String fileName = thumbnail.getName().Substring(0, thumbnail.getName().LastIndexOf("."));

                Object properties = VaultManager.getSingleton().createNewPropertiesSilent(profile, page.context.getDestVaultName());
                VaultManager.getSingleton().setProjectProperty(properties, parser.getRepositoryIdentifier().name + parser.getFolderPath(), page.context.getDestVaultName());
                VaultManager.getSingleton().setNameProperty(properties, fileName, page.context.getDestVaultName());
                // The vault makes the document and returns its local path; the copy then
                // overwrites that file with the source content before check-in.
                String destPath = VaultManager.getSingleton().createNewDocument(page.context.getDestVaultName(), fileName, extnName, properties);
                System.IO.File.Copy(file.getAbsolutePath(), destPath, true);

                VaultManager.getSingleton().checkin(page.context.getDestVaultName(), destPath);

                owner.context.noteItemConverted(thumbnail.getItemType());
            }
            catch (System.Exception ex)
            {
                owner.context.noteItemFailure(thumbnail.getItemType(), thumbnail.getName(), ex.Message);
            }
        }

        /// <summary>
        /// Chooses the destination reference and runs the update. When createNewMFilesDocument
        /// recorded a vault reference for this Guid, that reference is the destination; otherwise
        /// the source reference itself is used. An item whose overwrite flag is 0 is left alone and
        /// reported as success, and any exception gives false.
        /// </summary>
        private bool copyToMFiles(ItemThumbnail itemThumbnail)
        {
            bool returnvalue = true;
            RepositoryReference repoReference = null;

            try
            {
                repository = (com.renvonix.repository.server.WinFilesRepository)ExecuteFileToMFilesPage.fileRepositoryMap.get(this.repositoryIdentifier);
                string vaultRVR = (string)ExecuteFileToMFilesPage.repoRvrToVaultRvrMap.get(itemThumbnail.getGuid());

                //if Item is included Use the repo identifier .
                if(String.IsNullOrEmpty(vaultRVR))
                {
                    repoReference = itemThumbnail.getRepositoryReference();
                }
                else
                {
                    repoReference = new RepositoryReference(vaultRVR, itemThumbnail.getGuid());
                }
                // The two-argument constructor takes no item type, so in both branches the type is
                // set from the thumbnail.
                repoReference.setItemType(itemThumbnail.getItemType());

                if (overWrite == 1)
                {
                    returnvalue = this.moveToMfiles(owner.userContext, itemThumbnail, itemThumbnail.getRepositoryReference(), repoReference);
                }
            }
            catch (System.Exception ex0)
            {
                System.Exception ex = ex0;
                return false;
            }
            return returnvalue;
        }

        /// <summary>
        /// Rewrites the source workspace to point at vault references and pushes it into the vault
        /// document. It reads the workspace from the source repository, rewrites the constituent
        /// list, then rewrites the STEP_DATA stream, which also yields the design properties. It
        /// merges those properties into the vault document's properties, then checks the document
        /// out and updates it. Success means updateItem returned a reference; an exception is shown
        /// in a message box and gives false.
        /// </summary>
        private bool moveToMfiles(UserContext userContext, ItemThumbnail thumbnail, RepositoryReference oldRef, RepositoryReference repoReference)
        {
            ItemThumbnail newReference = null;
            try
            {
                // A document that createNewMFilesDocument had to create (PROCESSING_NEW) is
                // updated without publishing; a reused document is published.
                bool isPublish = true;
                if (this.status == PROCESSING_NEW)
                {
                    isPublish = false;
                }

                Pair pair = owner.fileRepository.getItemCurrentWorkspace(userContext, oldRef, false, false);
                SerializedWorkspace serializedWorkspace = (SerializedWorkspace)pair.second;
                Profile profile = serializedWorkspace.getProperties();
                java.io.File file = serializedWorkspace.getStorageFile();
                ReferenceParser parser = null;

                // Filled by the constituent rewrite with pairs of old reference and newer
                // reference. Every STEP_DATA pass reads it, so a superseded reference is resolved
                // through its newer one before the vault lookup.
                HashMap crossMap = new HashMap(); 

                // Order matters here. The constituent rewrite can create vault documents for
                // constituents found on disk, and the STEP_DATA passes that follow look those up
                // in repoRvrToVaultRvrMap.
                fixupMFilesProfileConstituents(profile, crossMap);
                Profile pr  = fixupMFilesStorageFileConstituents(file, profile, crossMap);

                // The workspace is rebuilt around the same storage file, now rewritten in place,
                // and the rewritten profile.
                serializedWorkspace = new SerializedWorkspace(file, profile);

                VaultManager vault = VaultManager.getSingleton();

                parser = new ReferenceParser(this.repoRVR);

                // Path of the destination vault document; its current properties are fetched so
                // the design properties can be merged into them.
                string filePath = repoReference.getFilepathFromFileReference();
                Object properties = vault.getDocumentProperties(executePage.context.getDestVaultName(), filePath);

                bool propertiesAdded = VaultManager.copyToMVaultPropertiesObject(pr, properties, executePage.context.getDestVaultName());
                // Project property: the repository name followed by the folder path of the source
                // item reference.
                properties = VaultManager.getSingleton().setProjectProperty(properties, parser.getRepositoryIdentifier().name + parser.getFolderPath(), executePage.context.getDestVaultName()); 
               
                if (VaultManager.getSingleton().isFileVault(owner.mFileRepository))
                {
                    // The document must be checked out before updateItem. When the check-out fails
                    // nothing is written and the method returns false.
                    bool checkedout = VaultManager.getSingleton().checkout(executePage.context.getDestVaultName(), filePath);
                    if (checkedout)
                    {
                        newReference = ((IFileVaultRepository)owner.mFileRepository).updateItem(userContext, repoReference, serializedWorkspace, "", isPublish, properties, true, false, thumbnail.getCurrentVersionID());
                    }
                }
            }
            catch (System.Exception ex0)
            {
                System.Exception ex = ex0;
                MessageBox.Show(ex.Message, owner.context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return newReference != null;
        }

        /// <summary>
        /// Replaces the profile's "constituents" sub-profile with one keyed by vault references.
        /// Each old key maps to an empty string or to a newer reference string; the newer one is
        /// used and the pair goes into crossMap. A constituent with no Item that exists as a file
        /// on disk is opened, wrapped in a new Item and given a vault document on the spot. One
        /// that cannot be found marks this item MISSING, is logged and keeps its old key.
        /// </summary>
        private void fixupMFilesProfileConstituents(Profile profile, HashMap crossMap)
        {
            Object constituentsValue = profile.getValue("constituents");
            if (constituentsValue is Profile)
            {
                Profile constituent = (Profile)constituentsValue;

                // extract list of constituent RVR
                Sequence vr = new Array();

                java.util.Enumeration keys = constituent.getKeys();
                while (keys.hasMoreElements())
                {
                    string oldRef = (string)keys.nextElement();
                    string newRef = (string)constituent.getValue(oldRef);

                    RepositoryVersionReference crossRef = null;

                    // An empty value means the key itself is current; a non-empty value is the
                    // newer reference that replaces it.
                    if (newRef.Length == 0)
                    {
                        crossRef = RepositoryVersionReference.fromString(oldRef);
                    }
                    else
                    {
                        RepositoryVersionReference oldRVR = RepositoryVersionReference.fromString(oldRef);
                        crossRef = RepositoryVersionReference.fromString(newRef);
                        crossMap.put(oldRVR, crossRef);
                    }
                    vr.add(crossRef);
                }
                // A fresh profile is built, so a constituent that ends up neither missing nor with
                // a vault reference is not carried into the new list.
                Profile newConstituents = new Profile();

                for (int i = 0; i < vr.size(); i++)
                {
                    RepositoryVersionReference rvr = (RepositoryVersionReference)vr.at(i);
                    ReferenceParser parser = new ReferenceParser(rvr.getItemReference());
                    Guid guid = rvr.getGuid();

                    string vaultRVR = (string)ExecuteFileToMFilesPage.repoRvrToVaultRvrMap.get(guid);
                    Item fileItem = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(guid);
                    if (fileItem != null)
                    {
                        if ( status == MISSING )
                        {
                            string extn = RepositoryReference.getFileExtensionFromItemType(rvr.getItemType());
                            missingPathsFromConstituents.add(parser.getFolderReferenceForDisplay() + parser.getItemName() + extn);
                        }
                    }
                    else
                    {
                        // A constituent with no Item is looked for on disk; only file references
                        // can be found this way.
                        bool isFileExists = this.checkIfFileExists(rvr);
                        bool isFilePathExists = false;

                        if (isFileExists)
                        {
                            // Opening the constituent's root replaces the page's fileRepository
                            // and userContext, so the item lookup and document creation that
                            // follow use that root.
                            executePage.openFileRepository(rvr.getFilepathFromFileReference());

                            // initializeFileItem appends the new Item to fileItems. copyItems
                            // rereads the list size on every pass, so it copies this constituent
                            // later in the same run.
                            isFilePathExists = executePage.initializeFileItem(rvr.getFilepathFromFileReference());
                            if (isFilePathExists)
                            {
                                //here we create the file though userContext
                                executePage.createNewMFilesDocument(rvr.getGuid());
                                // Again Get the repoRVR from Map so as to be updated.
                                vaultRVR = (string)ExecuteFileToMFilesPage.repoRvrToVaultRvrMap.get(guid);
                                fileItem = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(guid);
                            }
                        }

                        if (!isFileExists || !isFilePathExists)
                        {
                            status = MISSING;

                            string extn = RepositoryReference.getFileExtensionFromItemType(rvr.getItemType());
                            missingPathsFromConstituents.add(parser.getFolderReferenceForDisplay() + parser.getItemName() + extn);

                            // The unresolved reference is kept under its own key, so the link
                            // still appears in the vault copy.
                            newConstituents.setValue(rvr.toArchivableString(), "");
                        }
                        
                    }
                    // Version number and item type come from the constituent reference; only the
                    // location is swapped for the vault one.
                    if (vaultRVR != null  && vaultRVR != "")
                    {
                        RepositoryVersionReference reposVaultReference = new RepositoryVersionReference(vaultRVR, guid, rvr.getVersionNumber(), rvr.getItemType());
                        newConstituents.setValue(reposVaultReference.toArchivableString(), "");
                    }
                }
                profile.setValue("constituents", newConstituents);
            }
        }

        /// <summary>
        /// True only for a file reference whose path exists on disk at this moment; other reference
        /// kinds always give false.
        /// </summary>
        private bool checkIfFileExists(RepositoryReference rvr)
        {
            if (rvr.isFileReference())
            {
                string path = rvr.getFilepathFromFileReference();
                if (System.IO.File.Exists(path))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites the STEP_DATA stream of the compound storage file in place. The stream is read
        /// into lines and passed through the reference passes in a fixed order, each pass taking
        /// the previous one's output. The result is written back when any pass reported a change.
        /// Returns the profile with its standardDesignProperties filled, which moveToMfiles merges
        /// into the vault properties. A file that is not a compound file, or that has no such
        /// stream, throws.
        /// </summary>
        private Profile fixupMFilesStorageFileConstituents(java.io.File storageFile, Profile profile, HashMap crossMap)
        {
            // StgIsStorageFile gives S_OK (0) only for a compound file; any other result is
            // refused.
            int resultCode = StgIsStorageFile(storageFile.getAbsolutePath());
            if (resultCode != 0)
            {
                throw new java.lang.Exception("File is not a compound file");
            }
            // Opened with the same mode value as the stream below; a failed open throws from the
            // wrapper instead of returning.
            IStorage rootStorage = StgOpenStorage(storageFile.getAbsolutePath(), 0, 18, 0, 0);
            IStream comStream = null;
            int openResult = rootStorage.OpenStream("STEP_DATA", IntPtr.Zero, 18, 0, ref comStream);
            if (openResult != 0)
            {
                throw new com.ms.com.ComFailException(openResult);
            }

            Array linesIn = new Array();
            Array linesOut = new Array();

            HashMap vaultDataHash = new HashMap();

            streamToArray(comStream, linesIn);

            bool anyUpdates = false;
            // A pass that reports no change has its output discarded in favour of its input. The
            // reference passes write every entry joined onto one line, so this keeps the original
            // line layout wherever nothing was rewritten.
            if (this.processSTRINGVALUEPAIR(linesIn, linesOut, crossMap))
            {
                anyUpdates = true;
            }
            else
            {
                linesOut = linesIn;
            }

            linesIn = linesOut;
            // This step only reads: it collects the design properties into the profile from the
            // lines as they stand after the first pass.
            Profile metaData = this.processStandardDesignproperties(linesIn, crossMap, profile);

            if (metaData != null)
            {
                anyUpdates = true;
            }
            linesIn = linesOut;
            linesOut = new Array();
            if (this.processREPOSITORYVERSIONREFERENCE(linesIn, linesOut, vaultDataHash, crossMap))
            {
                anyUpdates = true;
            }
            else
            {
                linesOut = linesIn;
            }
            linesIn = linesOut;
            linesOut = new Array();
            if (this.processDESIGNINCLUSION(linesIn, linesOut, vaultDataHash, crossMap))
            {
                anyUpdates = true;
            }
            else
            {
                linesOut = linesIn;
            }
            linesIn = linesOut;
            linesOut = new Array();
            if (this.processDIMENSIONPOOL(linesIn, linesOut, crossMap))
            {
                anyUpdates = true;
            }
            else
            {
                linesOut = linesIn;
            }
            linesIn = linesOut;
            linesOut = new Array();
            if (this.processBOMRECORDID(linesIn, linesOut, crossMap))
            {
                anyUpdates = true;
            }
            else
            {
                linesOut = linesIn;
            }

            // The stream is written back only when something changed; arrayToStream truncates it
            // and writes every line.
            if (anyUpdates)
            {
                this.arrayToStream(comStream, linesOut);
            }

            // The stream is released first, then the root storage that contains it.
            ComLib.release(comStream);
            ComLib.release(rootStorage);

            return metaData;
        }

        /// <summary>
        /// Collects every STRINGVALUEPAIR entry that contains the prefix held in propertyName into
        /// a new sub-profile. Each key is the name after the prefix, and each value is the quoted
        /// value unwrapped. Entries that span lines are joined first. The sub-profile replaces
        /// "standardDesignProperties" in the passed profile, which is then returned.
        /// </summary>
        private Profile processStandardDesignproperties(Array linesIn, HashMap crossMap, Profile profile)
        {
            // Extract and copy standardDesignProperties  
            Profile props = new Profile();
            Profile original = profile;
            string startKey = "=STRINGVALUEPAIR(";
            string propertyName = "standardDesignProperties\\\\";

            for (int i = 0; i < linesIn.size(); i++)
            {
                string line = (string)linesIn.at(i);
                if (line.IndexOf(startKey) != -1)
                {
                    string acc = line;
                    while (!acc.EndsWith(";"))
                    {
                        if (++i == linesIn.size())
                        {
                            throw new java.lang.Exception("Unexpected end-of-file");
                        }
                        line = (string)linesIn.at(i);
                        acc += line;
                    }

                    if (acc.IndexOf(propertyName) != -1)
                    {
                        int index = acc.IndexOf(startKey) + startKey.Length;
                        // last cuts the closing ");" of the joined entry, leaving only the
                        // parameter list.
                        int last = acc.Length - 2;
                        string tmp = acc.Substring(index, last - index);
                        string[] parms = parseParms("STRINGVALUEPAIR", tmp);
                        if (parms.Length != 2)
                        {
                            throw new java.lang.Exception("Error parsing STRINGVALUEPAIR entry");
                        }
                        else
                        {
                            // Worked case: a first parameter of a quote, the prefix, Material and
                            // a closing quote, with a second parameter 'Steel', gives key Material
                            // and value Steel. The cut removes the prefix and the closing quote,
                            // and one quote is trimmed from each end of the value. Doubled quotes
                            // inside the value are left as they are.
                            int index1 = parms[0].IndexOf(propertyName) + propertyName.Length;
                            parms[0] = parms[0].Substring(index1, parms[0].Length - 1 - index1);
                            if (parms[1][0] == '\'')
                            {
                                parms[1] = parms[1].Substring(1);
                            }
                            if (parms[1][parms[1].Length - 1] == '\'')
                            {
                                parms[1] = parms[1].Substring(0, parms[1].Length - 1);
                            }
                            props.setValue(parms[0], parms[1]);
                        }
                    }
                }
            }
            original.setValue("standardDesignProperties", props);
            return original;
        }

        private void streamToArray(IStream comStream, Array lines)
        {
            // The whole stream, just opened, is read and split into lines; arrayToStream writes
            // them back with CRLF endings.
            com.ms.wfc.io.MemoryStream memoryStream = new com.ms.wfc.io.MemoryStream();
            com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(comStream, memoryStream);
            // Java's readLine ends a line at LF, CR or CRLF and widens each byte to one char,
            // which matches the ISO8859_1 encoding used when writing back.
            java.io.DataInputStream inStream = new java.io.DataInputStream(new java.io.ByteArrayInputStream(memoryStream.toByteArray()));
            // The target list is emptied first, so the caller's array ends up holding only this
            // stream's lines.
            lines.clear();
            string line;
            while ((line = inStream.readLine()) != null)
            {
                lines.add(line);
            }
        }

        /// <summary>
        /// The vault reference for a reference of the source tree: the newer reference that
        /// crossMap gives for it (if any), moved to the vault document made for its Guid. Null when
        /// no vault document was made for it.
        /// </summary>
        private RepositoryVersionReference toVaultReference(RepositoryVersionReference rvr, HashMap crossMap)
        {
            // Example: if crossMap maps version 2 of a part to version 3, version 3's Guid and
            // version number are used, and the location comes from the vault reference string
            // recorded for that Guid.
            RepositoryVersionReference current = (RepositoryVersionReference)crossMap.get(rvr);
            if (current == null)
            {
                current = rvr;
            }
            string vaultRVR = (string)ExecuteFileToMFilesPage.repoRvrToVaultRvrMap.get(current.getGuid());
            if (String.IsNullOrEmpty(vaultRVR))
            {
                return null;
            }
            return new RepositoryVersionReference(vaultRVR, current.getGuid(), current.getVersionNumber(), current.getItemType());
        }

        /// <summary>
        /// Notes a reference that has no vault document once, as the constituents pass does.
        /// </summary>
        private void noteMissing(RepositoryVersionReference rvr, HashMap missingPaths)
        {
            ReferenceParser parser = new ReferenceParser(rvr.getItemReference());
            string path = parser.getFolderReferenceForDisplay() + parser.getItemName() + RepositoryReference.getFileExtensionFromItemType(rvr.getItemType());
            // missingPaths is a fresh map for most passes. The REPOSITORYVERSIONREFERENCE and
            // DESIGNINCLUSION passes share one, so a path seen by both is listed only once.
            if (missingPaths.get(path) == null)
            {
                missingPaths.put(path, path);
                missingPathsFromStepFile.add(path);
            }
        }

        /// <summary>
        /// The STEP entry that starts at linesIn[i], joined over lines up to its ";"; i is left at
        /// its last line. Running out of lines before that is a corrupt file.
        /// </summary>
        private static string joinEntry(Array linesIn, ref int i)
        {
            string acc = (string)linesIn.at(i);
            while (!acc.EndsWith(";"))
            {
                // The pre-increment moves i onto the next line before the bounds check. i
                // therefore ends on the entry's last line, and the caller's for-loop continues
                // after it.
                if (++i == linesIn.size())
                {
                    throw new java.lang.Exception("Unexpected end-of-file");
                }
                acc += (string)linesIn.at(i);
            }
            return acc;
        }

        /// <summary>
        /// Copies linesIn to linesOut. In each entry of the given STEP entity (joined over lines up
        /// to its ";"), every quoted value that is an archived version reference is replaced by its
        /// vault reference; references without a vault document stay and are noted as missing.
        /// Returns whether any entry changed.
        /// </summary>
        private bool processReferenceStrings(string entity, Array linesIn, Array linesOut, HashMap missingPaths, HashMap crossMap)
        {
            bool changed = false;
            string startKey = "=" + entity + "(";
            for (int i = 0; i < linesIn.size(); i++)
            {
                string line = (string)linesIn.at(i);
                if (line.IndexOf(startKey) == -1)
                {
                    linesOut.add(line);
                    continue;
                }
                string acc = joinEntry(linesIn, ref i);
                int index = acc.IndexOf(startKey) + startKey.Length;
                // Cutting two characters from the end relies on the joined entry ending in ");".
                // Example: "#7=DIMENSIONPOOL('a',5);" yields the list "'a',5".
                string[] parms = parseParms(entity, acc.Substring(index, acc.Length - 2 - index));
                bool entryChanged = false;
                for (int p = 0; p < parms.Length; p++)
                {
                    string parm = parms[p].Trim();
                    // Only quoted parameters can hold a reference; numbers, entity links and
                    // nested lists are skipped.
                    if (parm.Length < 2 || parm[0] != '\'' || parm[parm.Length - 1] != '\'')
                    {
                        continue;
                    }
                    RepositoryVersionReference rvr = null;
                    try
                    {
                        // STEP doubles a quote inside a string, so the doubling is undone before
                        // parsing. A value that is not a reference makes fromString throw or
                        // return no Guid, and it is left as it is.
                        rvr = RepositoryVersionReference.fromString(parm.Substring(1, parm.Length - 2).Replace("''", "'"));
                    }
                    catch (System.Exception)
                    {
                    }
                    if (rvr == null || rvr.getGuid() == null)
                    {
                        continue;
                    }
                    RepositoryVersionReference vaultReference = toVaultReference(rvr, crossMap);
                    if (vaultReference == null)
                    {
                        noteMissing(rvr, missingPaths);
                        continue;
                    }
                    parms[p] = quoteString(vaultReference.toArchivableString());
                    entryChanged = true;
                }
                if (entryChanged)
                {
                    // The entry is rebuilt on one line from its "#n=ENTITY(" head and the
                    // parameters. Unchanged parameters keep their original text, spaces included.
                    acc = acc.Substring(0, index) + String.Join(",", parms) + ");";
                    changed = true;
                }
                // Unchanged entries are also written back joined onto one line, which is why the
                // caller drops the output of a pass that reports no change.
                linesOut.add(acc);
            }
            return changed;
        }

        /// <summary>
        /// Each wrapper names the entity its pass rewrites. This pass and the DIMENSIONPOOL and
        /// BOMRECORDID passes each get a missing-path map of their own.
        /// </summary>
        private bool processSTRINGVALUEPAIR(Array linesIn, Array linesOut, HashMap crossMap)
        {
            return processReferenceStrings("STRINGVALUEPAIR", linesIn, linesOut, new HashMap(), crossMap);
        }

        private bool processDESIGNINCLUSION(Array linesIn, Array linesOut, HashMap missingPaths, HashMap crossMap)
        {
            return processReferenceStrings("DESIGNINCLUSION", linesIn, linesOut, missingPaths, crossMap);
        }

        private bool processDIMENSIONPOOL(Array linesIn, Array linesOut, HashMap crossMap)
        {
            return processReferenceStrings("DIMENSIONPOOL", linesIn, linesOut, new HashMap(), crossMap);
        }

        private bool processBOMRECORDID(Array linesIn, Array linesOut, HashMap crossMap)
        {
            return processReferenceStrings("BOMRECORDID", linesIn, linesOut, new HashMap(), crossMap);
        }

        /// <summary>
        /// A RepositoryVersionReference entry holds its reference in fields, in the order its
        /// sponsor writes them: guid, versionNumber, repositoryName, itemReference, repositoryGuid,
        /// v3RepositoryName, itemType, repositoryType. An entry whose Guid has a vault document is
        /// pointed at it (a file-system reference, so an empty repository guid); the others stay and
        /// are noted as missing.
        /// </summary>
        private bool processREPOSITORYVERSIONREFERENCE(Array linesIn, Array linesOut, HashMap missingPaths, HashMap crossMap)
        {
            bool changed = false;
            string startKey = "=REPOSITORYVERSIONREFERENCE(";
            for (int i = 0; i < linesIn.size(); i++)
            {
                string line = (string)linesIn.at(i);
                if (line.IndexOf(startKey) == -1)
                {
                    linesOut.add(line);
                    continue;
                }
                string acc = joinEntry(linesIn, ref i);
                int index = acc.IndexOf(startKey) + startKey.Length;
                string[] parms = parseParms("REPOSITORYVERSIONREFERENCE", acc.Substring(index, acc.Length - 2 - index));
                // All eight fields are read below, so a shorter entry is a parse error.
                if (parms.Length < 8)
                {
                    throw new java.lang.Exception("Error parsing REPOSITORYVERSIONREFERENCE entry");
                }
                // Read back as the sponsor reads it: an empty repository guid is a file-system
                // repository.
                string repositoryGuid = parms[4].Trim().Trim('\'');
                string repositoryName = parms[2].Trim().Trim('\'').Replace("''", "'");
                // Example: a repository guid field of '' gives a file-system identifier built from
                // the name alone. Otherwise the guid, the name, the v3 name (field 5) and the
                // repository type (field 7) build the identifier.
                RepositoryIdentifier identifier = repositoryGuid.Length == 0 ? RepositoryIdentifier.newFileRepositoryIdentifier(repositoryName)
                    : new RepositoryIdentifier(new Guid(repositoryGuid), repositoryName, parms[5].Trim().Trim('\'').Replace("''", "'"), java.lang.Integer.parseInt(parms[7].Trim()));
                RepositoryVersionReference rvr = new RepositoryVersionReference(identifier, parms[3].Trim().Trim('\'').Replace("''", "'"), new Guid(parms[0].Trim().Trim('\'')), java.lang.Integer.parseInt(parms[1].Trim()));
                rvr.setItemType(java.lang.Integer.parseInt(parms[6].Trim()));
                RepositoryVersionReference vaultReference = toVaultReference(rvr, crossMap);
                if (vaultReference == null)
                {
                    noteMissing(rvr, missingPaths);
                    linesOut.add(acc);
                    continue;
                }
                RepositoryIdentifier vaultIdentifier = vaultReference.getRepositoryIdentifier();
                // Fields 0 (Guid) and 6 (item type) stay as read. Version, name, item reference,
                // v3 name and type are taken from the vault reference and re-quoted with
                // quoteString, so embedded quotes are doubled.
                parms[1] = java.lang.Integer.toString(vaultReference.getVersionNumber());
                parms[2] = quoteString(vaultIdentifier.name);
                parms[3] = quoteString(vaultReference.getRelativeItemReference());
                parms[4] = "''";
                parms[5] = quoteString(vaultIdentifier.v3Name);
                parms[7] = java.lang.Integer.toString(vaultIdentifier.type);
                linesOut.add(acc.Substring(0, index) + String.Join(",", parms) + ");");
                changed = true;
            }
            return changed;
        }

        private void arrayToStream(IStream comStream, Array lines)
        {
            // Seeking to the start and truncating to zero means a shorter rewrite leaves no old
            // bytes at the end.
            comStream.Seek(0L, 0, IntPtr.Zero);
            comStream.SetSize(0L);

            for (int i = 0; i < lines.size(); i++)
            {
                // Each line is written with CRLF endings, one byte a character (Latin-1), as
                // streamToArray read it.
                String lineText = (string)lines.at(i) + "\r\n";
                sbyte[] sbytes = com.ms.vjsharp.lang.StringImpl.getBytes(lineText, "ISO8859_1");
                // The CLR allows an sbyte[] to be cast through object to byte[], since both have
                // one-byte elements.
                comStream.Write((byte[])(object)sbytes, sbytes.Length, IntPtr.Zero);
            }
            // Commit with default flags makes the written content reach the storage file.
            comStream.Commit(0);
        }

        /// <summary>
        /// Wraps a value as a STEP string: it is enclosed in quotes and each inner quote is
        /// doubled, so O'Neil becomes 'O''Neil'.
        /// </summary>
        private string quoteString(string str)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            char[] chars = com.ms.vjsharp.lang.StringImpl.toCharArray(str);
            sb.append('\'');
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                if (c == '\'')
                {
                    sb.append('\'');
                }
                sb.append(c);
            }
            sb.append('\'');
            return sb.ToString();
        }

        /// <summary>
        /// Splits a parameter list at top-level commas; commas inside parentheses or inside a
        /// quoted string are kept. A doubled quote toggles the in-quote count twice, so the split
        /// stays inside the string. Example: 'a,b',(1,2),3 gives 'a,b', then (1,2), then 3. Text is
        /// not trimmed, and an empty parameter after a final comma is not returned.
        /// </summary>
        private string[] parseParms(string what, string parmLine)
        {
            Array parms = new Array();
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            int braceCount = 0, quoteCount = 0;
            char[] chars = com.ms.vjsharp.lang.StringImpl.toCharArray(parmLine);
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                switch (c)
                {
                    case '(':
                        sb.append(c);
                        braceCount++;
                        break;
                    case ')':
                        sb.append(c);
                        braceCount--;
                        break;
                    case '\'':
                        sb.append(c);
                        if (quoteCount == 0)
                        {
                            quoteCount++;
                        }
                        else
                        {
                            quoteCount--;
                        }
                        break;
                    case ',':
                        if ((quoteCount == 0) && (braceCount == 0))
                        {
                            parms.add(sb.ToString());
                            sb.setLength(0);
                        }
                        else
                        {
                            sb.append(c);
                        }
                        break;
                    default:
                        sb.append(c);
                        break;
                }
            }
            if (sb.length() > 0)
            {
                parms.add(sb.ToString());
            }
            string[] rtn = new string[parms.size()];
            parms.copyTo(rtn);
            return rtn;
        }
    }
    #endregion

    #region constructor

    // the constructor for the page takes the context
    // as an argument.
    public ExecuteFileToMFilesPage(Context context)
    {
        this.context = context;
        initForm();
    }

    // IPage method implemented.
    public virtual bool canAdvance()
    {
        // Always true; execute itself turns navigation off while it runs.
        return true;
    }

    // IPage method implemented.
    public virtual bool cancel()
    {
        // Only sets the flag. A copy already inside an item runs to its end, and the phases before
        // copyItems do not look at the flag.
        isCancelled = true;
        return isCancelled;
    }

    // IPage method implemented.
    public virtual bool execute()
    {
        // Runs the whole migration synchronously. Navigation is turned off for the run and turned
        // back on in finally, whether the run ends normally or with an exception. An exception is
        // shown in a message box and returns false.
        try
        {
            context.setNextEnabled(false);
            context.setBackEnabled(false);

            // The bar's range is 100 steps. Each incrementProgress call adds one and stops at 100,
            // however many items there are.
            setupProgress(100);
            incrementProgress();

            // Initialize file log
            String sourceFilePath = context.getSourceRootDir().getAbsolutePath();
            context.initializeLogFile();
            // Only the per-run maps are cleared; fileRepositoryMap keeps roots opened by earlier
            // runs.
            fileItemsMap.clear();
            repoRvrToVaultRvrMap.clear();


            // First open up the initial repository to initialize the items
            openFileRepository(sourceFilePath);

            // Get all files recursively
            getFilesFromFolder(sourceFilePath);

            // Create Out FileRepository
            this.createMFilesRepository();

            //now creating the same structure in MFiles
            this.incrementProgress();
            // Every vault document and its reference must exist before any copy, because rewriting
            // one item looks up the vault references of the others.
            this.InitializeMFilesItems();

            this.incrementProgress();
            this.copyItems(this);

            // Written after all copies, when every item's missing-path lists are complete; the log
            // is closed right after.
            this.createMissingConstituentsLogFile(context.logFile);
            context.logFile.Close();
            return true;
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            MessageBox.Show(e.getMessage(), context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        finally
        {
            context.setNextEnabled(true);
            context.setBackEnabled(true);
        }
    }

    /// <summary>
    /// Scans depth first: subfolders, when the context asks for them, are scanned before the files
    /// of the folder itself, so items from deeper folders come first in fileItems. A folder that
    /// cannot be listed throws up to execute.
    /// </summary>
    public virtual void getFilesFromFolder(string filePath)
    {
        if (context.getIncludeSubFolders())
        {
            String[] folders = System.IO.Directory.GetDirectories(filePath);
            for (int i = 0; i < folders.Length; i++)
            {
                this.getFilesFromFolder(folders[i]);
            }
        }

        String[] files = System.IO.Directory.GetFiles(filePath);
        for (int j = 0; j < files.Length; j++)
        {
            bool res = this.initializeFileItem(files[j]);
        }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Opens a source repository for the drive or server root of path and makes it the page's
    /// fileRepository. Example: C:\src\parts gives root C. Repositories are cached per identifier
    /// in the static fileRepositoryMap. A path with neither a colon nor a UNC prefix makes
    /// Substring throw. That exception is shown in a message box, and the previous fileRepository
    /// is kept.
    /// </summary>
    public virtual void openFileRepository(string path)
    {
        try
        {
            setOverallStatus(LString.getLocalizedString("MIGRATION_FILEPATH") + " " + path + "\n\nOpening files...");
            clearCurrentStatus();

            progressBar.Enabled = false;

            BoundUser boundUser = new BoundUser("Default user", "www.renvonix.com");
            userContext = new UserContext(boundUser, Orb.getSingleton().getLocalPeerEndPoint(), true);

            // For UNC files that have path starting with "\\" then pass the first path like "\\server"
            // For a file path like :  "\\server\share" each directory has to be passed as a diff bookmark
            // to create a RepositoryIdentifier
            string root;
            int pos;
            // For UNC paths the root ends at the first backslash after the leading two. In
            // \\srv\share that backslash is at index 5, giving \\srv, which is then stored as
            // //srv.
            if (path.StartsWith(@"\\"))
            {
                pos = path.IndexOf(@"\", 2);
                root = path.Substring(0, pos);
                 root = root.Replace('\\', '/');
            }
            else
            {
                pos = path.IndexOf(":");
                root = path.Substring(0, pos);
            }

            // The identifier uses the file-system provider's Guid, the root as its name and type
            // 1, the same shape createMFilesRepository uses for the vault drive.
            Guid fileGuid = RepositoryProviderManager.getSingleton().getGuidForFileSytem();
            fileRepositoryIdentifier = new RepositoryIdentifier(fileGuid, root, "", 1);

            String userName = com.ms.wfc.app.SystemInformation.getUserName();
            // A root opened before (the map is static, so also by an earlier copy page) is taken
            // from the map.
            if (fileRepositoryMap.get(fileRepositoryIdentifier) == null)
            {

                RepositoryProviderManager.getSingleton().registerFileRepositoryProvider(new com.renvonix.repository.server.FileRepository.FileRepositoryProvider(userName));
                fileRepository = RepositoryProviderManager.getSingleton().getRepository(userContext, fileRepositoryIdentifier);
                fileRepositoryMap.add(fileRepositoryIdentifier, fileRepository);
            }
            else
            {
                fileRepository = (IRepository)fileRepositoryMap.get(fileRepositoryIdentifier);
            }
        }
        catch (System.Exception ex)
        {
            System.Exception ex1 = ex;
            MessageBox.Show(ex1.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
    }

    /// <summary>
    /// Opens the vault's local drive as a file repository, built the same way as a source root but
    /// named by the vault drive letter. Exceptions are swallowed, leaving mFileRepository as it
    /// was.
    /// </summary>
    private void createMFilesRepository()
    {
        try
        {
            String driveLetter = VaultManager.getSingleton().getMFilesDriveLetter();
            Guid fileGuid = RepositoryProviderManager.getSingleton().getGuidForFileSytem();

            MfileRepositoryIdentifier = new RepositoryIdentifier(fileGuid, driveLetter, "", 1);
            
            String userName = com.ms.wfc.app.SystemInformation.getUserName();
            RepositoryProviderManager.getSingleton().registerFileRepositoryProvider(new com.renvonix.repository.server.FileRepository.FileRepositoryProvider(userName));

            mFileRepository = RepositoryProviderManager.getSingleton().getRepository(userContext, MfileRepositoryIdentifier);

            clearOverallStatus();
        }
        catch (System.Exception ex0)
        {
            System.Exception ex1 = ex0;
        }
    }

    /// <summary>
    /// Appends a paragraph to the detail label. DoEvents processes pending window messages, so the
    /// label repaints while the long synchronous run holds the thread.
    /// </summary>
    private void addToCurrentStatus(String line)
    {
        if (isCancelled) return;

        String cp = currentProgressLabel.Text;
        cp = cp + "\n\n" + line;
        currentProgressLabel.Text = cp;
        Application.DoEvents();
    }

    /// <summary>
    /// Creates an Item for a file the source repository recognises. The file type comes from the
    /// extension after the last dot, and types 5 and 0 return false with no Item. A known type
    /// returns true even when the repository does not find the item, in which case no Item is made.
    /// Any exception, such as a name with no dot, returns false.
    /// </summary>
    private bool initializeFileItem(string fileName)
    {
        // clear overall status
        this.setOverallStatus("");

        // Only deal with Renvonix files
        try
        {
            String extn = fileName.Substring(fileName.LastIndexOf("."));
            int filetype = RepositoryReference.getRenvonixFileTypeFromExtension(extn);

            if (filetype != 5 && filetype != 0)
            {
                RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(fileName);
                ReferenceParser parser = new ReferenceParser(reference.getItemReference());
                // The repository is asked by folder, name and type, so the item's reference comes
                // from the repository rather than from the path.
                reference = fileRepository.doesItemExist(userContext, parser.getFolderReference(), parser.getItemName(), filetype);

                if (reference != null)
                {
                    ItemThumbnail thumbnail = fileRepository.getItem(userContext, reference);
                    new Item(this, thumbnail);
                }
                return true;
            }
        }
        catch (System.Exception ex)
        {
            System.Exception ex1 = ex;
            return false;
        }
        return false;
    }

    private void InitializeMFilesItems()
    {
        // Creating documents adds no items, so fileItems does not change during this pass.
        for (int i = 0; i < this.fileItems.size(); i++)
        {
            object itemGuid = this.fileItems.at(i);
            this.createNewMFilesDocument(itemGuid);
        }
       
    }

    // createNewMFilesDocument - code to get the workspace file from source and create a identical file in metafiles repo
    private void createNewMFilesDocument(object itemGuid)
    {
        // Reserves the vault document for one item and records its vault reference by Guid. Only
        // an UNPROCESSED item that is not type 5 is handled, so repeat calls for the same Guid do
        // nothing. With duplicate checking on, a vault document with the same Guid is reused;
        // otherwise a new one is made from the source properties. Errors are shown and leave the
        // item UNPROCESSED, so copyItems skips it.
        try
        {
            String destPath = null;
            Item item = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(itemGuid);
            ItemThumbnail thumbnail = item.thumbnail;
            RepositoryReference reference = null;

            this.setOverallStatus(LString.getLocalizedString("MIGRATION_FILEPATH") + " " + context.getSourceRootDir() + "\n\n" + LString.getLocalizedString("MIGRATION_INITIALIZING"));
            
            if (item.status == UNPROCESSED && thumbnail.getItemType() != 5)
            {
                reference = thumbnail.getRepositoryReference();

                //we only need the workspace path, so set getLatest value as false.
                Pair pair = fileRepository.getItemCurrentWorkspace(userContext, thumbnail.getRepositoryReference(), false, false);
                SerializedWorkspace serializedWorkspace = (SerializedWorkspace)pair.second;

                Guid guid = reference.getGuid();

                if (context.getChkForDuplicates())
                {
                    // Besides returning the matching path, checkForDuplicate may clear the item's
                    // overwrite flag.
                    destPath = this.checkForDuplicate(item, guid);
                }

                if (String.IsNullOrEmpty(destPath))
                {

                    Object propertyMap = VaultManager.getSingleton().createNewPropertiesSilent(serializedWorkspace.getProperties(), context.getDestVaultName());

                    String ext = RepositoryReference.getFileExtensionFromItemType(thumbnail.getItemType());
                    ext = ext.Substring(1); //remove the .
                    destPath = VaultManager.getSingleton().createNewDocument(context.getDestVaultName(), thumbnail.getName(), ext, propertyMap);
                    item.setStatus(PROCESSING_NEW);
                }
                else
                {
                    item.setStatus(PROCESSING);
                }

                // Worked case: destPath M:\Docs\Sub\Bracket.abc gives docName Bracket. The folder
                // M:\Docs\Sub loses its drive and colon and becomes /Docs/Sub, so the recorded
                // reference is the vault identifier, a colon, then /Docs/Sub/Bracket.
                FileInfo fileInfo = new FileInfo(destPath);
                string docName = fileInfo.Name;
                docName = docName.Substring(0, docName.IndexOf(fileInfo.Extension));

                // Take forward content browser slashes
                destPath = fileInfo.DirectoryName;
                int colonpos = destPath.IndexOf(':');
                destPath = destPath.Substring(colonpos+1).Replace('\\', '/');

                string rvr = MfileRepositoryIdentifier.ToString() + ":" + destPath + '/' + docName;
                // The vault reference string is keyed by the source Guid. copyToMFiles, the
                // constituent rewrite and the STEP_DATA passes all look it up by that Guid.
                repoRvrToVaultRvrMap.add(guid, rvr);
            }
        }
        catch (System.Exception ex0)
        {
            System.Exception ex1 = ex0;
            MessageBox.Show(ex1.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

    }

    /// <summary>
    /// Searches the vault by the item's name and returns the first hit that meets three tests: its
    /// file type is known, it is not an empty document, and the source repository resolves it to an
    /// item with the same Guid. When that copy's version is at least the source's and unconditional
    /// copy is off, the item is flagged not to overwrite. Returns an empty string when nothing
    /// matches or the search throws.
    /// </summary>
    private string checkForDuplicate(Item fileItem, Guid guid)
    {
        String itemPath;

        try
        {
            Array pathResults = VaultManager.getSingleton().searchForObjects(fileItem.thumbnail.getName(), context.getDestVaultName());
            for (int i = 0; i < pathResults.size(); ++i)
            {
                itemPath = (string)pathResults.at(i);

                RepositoryReference reference;

                reference = RepositoryReference.createReferenceFromFilePath(itemPath);

                ReferenceParser parser = new ReferenceParser(reference.getItemReference());
                string extn = itemPath.Substring(itemPath.LastIndexOf("."));
                int filetype = RepositoryReference.getRenvonixFileTypeFromExtension(extn);

                bool isEmpty = VaultManager.getSingleton().isEmptydocument(context.getDestVaultName(), itemPath);

                if (filetype != 0 && !isEmpty)
                {
                    ItemThumbnail thumbnail = null;
                    reference = null;

                    reference = fileRepository.doesItemExist(userContext, parser.getFolderReference(), parser.getItemName(), filetype);

                    if (reference != null)
                    {
                        thumbnail = fileRepository.getItem(userContext, reference);
                        if (thumbnail.getGuid().Equals(guid))
                        {
                            if (thumbnail.getCurrentVersionID() >= fileItem.thumbnail.getCurrentVersionID())
                            {
                                if (!context.getUnConditionalCopy())
                                {
                                    fileItem.setOverwrite(0);
                                }
                            }
                            return (string)pathResults.at(i);
                        }
                    }
                }
            }
        }
        catch (System.Exception ex0)
        {
            System.Exception ex1 = ex0;
            MessageBox.Show(ex1.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return "";
    }
     
    private void clearCurrentStatus()
    {
        // Like the other status and progress helpers, this does nothing once cancel has been
        // called.
        if (isCancelled) return;

        currentProgressLabel.Text = "";
        Application.DoEvents();
    }

    private void clearOverallStatus()
    {
        if (this.isCancelled)
        {
            return;
        }
        else
        {
            this.overallStatusLabel.Text = "";
            Application.DoEvents();
            return;
        }
    }


    /// <summary>
    /// Copies every item in fileItems order. Type 5 items go through copyExternalItems, items with
    /// a reserved vault document go through fixAndCopyWithVersions, and other states are skipped.
    /// The loop bound rereads fileItems.size(), so constituents appended during a rewrite are
    /// copied in this same loop. Cancel stops the loop before the next item and skips the final
    /// reset.
    /// </summary>
    private void copyItems(ExecuteFileToMFilesPage page)
    {
        this.setOverallStatus(LString.getLocalizedString("MIGRATION_FILEPATH") + " " + context.getSourceRootDir() + "\n\n" + LString.getLocalizedString("MIGRATION_COPYING"));
        
        currentProgressLabel.Text = "";
        progressBar.Enabled = false;


        for (int i = 0; i < fileItems.size(); i++)
        {
            if (this.isCancelled)
            {
                return;
            }

            object itemGuid = fileItems.at(i);
            Item fileItem = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(itemGuid);
            this.clearCurrentStatus();
            // The counter shown is the zero-based index i.
            this.addToCurrentStatus(LString.getLocalizedString("MIGRATION_SAVING") + " " + i + " of " + fileItems.size() + ") :");
            this.addToCurrentStatus(fileItem.thumbnail.getRepositoryReference().getFilepathFromFileReference());
            this.addToCurrentStatus(LString.getLocalizedString("MIGRATION_TOTHE_VAULT"));

            if (fileItem.thumbnail.getItemType() == 5)
            {
                fileItem.copyExternalItems(page);
            }
            else if (fileItem.status == PROCESSING || fileItem.status == PROCESSING_NEW)
            {
                fileItem.fixAndCopyWithVersions(page);
            }
        }
        // Reached only when the loop finishes without a cancel: the bar is disabled and the
        // heading cleared.
        setupProgress(0);
        clearOverallStatus();
    }

    private void incrementProgress()
    {
        if (this.isCancelled)
        {
            return;
        }
        else
        {
            // Example: with Maximum 100 the value rises by one per call until it reaches 100, then
            // stays there.
            if (this.progress < this.progressBar.Maximum)
            {
                this.progress++;
            }
            this.progressBar.Value = this.progress;
            return;
        }
    }

    private void setOverallStatus(String status)
    {
        if (isCancelled) return;
        overallStatusLabel.Text = status;
        Application.DoEvents();
    }

    private void setupProgress(int total)
    {
        // A total of 0 disables the bar, as at the end of copying. A positive total resets the
        // value to 0 and sets the range from 0 to total.
        if (isCancelled) return;
        progress = 0;
        progressBar.Value = progress;
        if (total == 0)
        {
            progressBar.Enabled = false;
        }
        else
        {
            progressBar.Enabled = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = total;
        }
        Application.DoEvents();
    }

    private void createMissingConstituentsLogFile(System.IO.StreamWriter logFile)
    {
        // Writes the run summary: the source folder, the success and failure counts from the
        // context, then the missing-file listing grouped by folder.
        logMessage(" Source Folder :" + context.getSourceRootDir(), logFile);
        String separatorLine = "=========================================================================";
        logMessage(separatorLine, logFile);
        logMessage("    ", logFile);
        logMessage(" " + LString.getLocalizedString("MIGRATION_MIGRATED") + context.getSuccessCount(), logFile);
        logMessage("    ", logFile);
        logMessage(" " + LString.getLocalizedString("MIGRATION_FAILED_MIGRATE") + context.getFailureCount(), logFile);
        logMessage("    ", logFile);
        logMessage(" " + LString.getLocalizedString("MIGRATION_FILE_MISSING"), logFile);
        logMessage("    ", logFile);
        this.processMissingPaths(logFile);
    }

    private void processMissingPaths(System.IO.StreamWriter logFile)
    {
        // Groups every item's missing paths by folder. Two passes collect the constituent paths
        // and then the STEP-file paths. They fill folderPathList in first-seen order and
        // fileNameMap with each full path mapped to its folder; for a repeated path the first
        // folder wins. Each folder is then logged with the file names stored against it.
        Array folderPathList = new Array();
        HashMap fileNameMap = new HashMap();
        String folder = "";
        String filename;
        String key = "";

        for (int i = 0; i < this.fileItems.size(); i++)
        {
            Object itemGuid = fileItems.at(i);
            Item fileItem = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(itemGuid);
            for (int j = 0; j < fileItem.missingPathsFromConstituents.size(); j++)
            {
                key = (String)(fileItem.missingPathsFromConstituents.at(j));
                // Example: C:/A/B/part.ext gives folder A/B. The text after the colon and one more
                // character is kept, then cut at the last slash.
                folder = key.Substring(key.IndexOf(":") + 2);

                if (folder.LastIndexOf('/') >= 0)
                {
                    folder = folder.Substring(0, folder.LastIndexOf('/'));
                }

                filename = key;
                if (!folderPathList.contains(folder))
                {
                    folderPathList.add(folder);
                }

                if (fileNameMap.get(filename) == null)
                {
                    fileNameMap.add(filename, folder);
                }
            }
        }
        for (int i = 0; i < this.fileItems.size(); i++)
        {
            Object itemGuid = fileItems.at(i);
            Item fileItem = (Item)ExecuteFileToMFilesPage.fileItemsMap.get(itemGuid);
            for (int j = 0; j < fileItem.missingPathsFromStepFile.size(); j++)
            {
                key = (String)(fileItem.missingPathsFromStepFile.at(j));
                folder = key.Substring(key.IndexOf(":") + 2);

                if (folder.LastIndexOf('/') >= 0)
                {
                    folder = folder.Substring(0, folder.LastIndexOf('/'));
                }
                filename = key;
                if (!folderPathList.contains(folder))
                {
                    folderPathList.add(folder);
                }

                if (fileNameMap.get(filename) == null)
                {
                    fileNameMap.add(filename, folder);
                }
            }
        }

        for (int i = 0; i < folderPathList.size(); i++)
        {
            folder = (String)folderPathList.at(i);
            logMessage("    " + folder, logFile);
            // keys(folder) enumerates the keys whose value is this folder, so each folder lists
            // only its own files, each shown after its last slash.
            java.util.Enumeration filenameEnum = fileNameMap.keys(folder);
            while (filenameEnum.hasMoreElements())
            {
                key = (String)filenameEnum.nextElement();
                logMessage("            - " + key.Substring(key.LastIndexOf("/") + 1), logFile);
            }
            logMessage("    ", logFile);
        }
    }

    private void logMessage(String logMessage, System.IO.TextWriter w)
    {
        // Each line is indented and flushed at once, so the log holds everything written so far
        // even if a later step fails.
        w.WriteLine("    {0}", logMessage);
        w.Flush();
    }

    #endregion

    #region Designer Generated Code

    private void initForm()
    {
        // Stacks the overall label, the detail label and the progress bar in a 450 by 270 control;
        // both labels show a placeholder until the run writes them.
        this.Size = new Size(new Point(450, 270));
        this.Text = "ExecutePage";

        // overallStatusLabel
        this.overallStatusLabel.Location = new System.Drawing.Point(8, 8);
        this.overallStatusLabel.Size = new System.Drawing.Size(new System.Drawing.Point(432, 62));
        this.overallStatusLabel.TabIndex = 1;
        this.overallStatusLabel.TabStop = false;
        this.overallStatusLabel.Text = "Working...";

        // currentProgressLabel
        this.currentProgressLabel.Location = new System.Drawing.Point(8, 104);
        this.currentProgressLabel.Size = new System.Drawing.Size(new System.Drawing.Point(432, 112));
        this.currentProgressLabel.TabIndex = 0;
        this.currentProgressLabel.TabStop = false;
        this.currentProgressLabel.Text = "Working...";

        // progressBar
        this.progressBar.Location = new System.Drawing.Point(8, 224);
        this.progressBar.Size = new System.Drawing.Size(new System.Drawing.Point(432, 16));
        this.progressBar.TabIndex = 2;
        this.progressBar.Text = "progressBar1";

        // ExecutePage
        this.Controls.AddRange(new System.Windows.Forms.Control[] { this.progressBar, this.currentProgressLabel, this.overallStatusLabel });

        this.ResumeLayout(false);
    }
    #endregion

    #region Ole32.dll 

   public static IStorage StgOpenStorage(String name, int priorityStorage, int mode, int snbPtr, int reserved)
   {
       // Thin wrapper over the Ole32 call. It passes no priority storage, casts the mode and the
       // exclusion-list pointer through, and turns any non-zero HRESULT into a ComFailException,
       // so a failed open surfaces as an exception.
       IStorage dummy = null;
       int result = Ole32API.StgOpenStorage(name, null, (STGM)mode, (IntPtr)snbPtr, (uint)reserved, ref dummy);

       if (result != 0)
       {
           throw new com.ms.com.ComFailException(result);
       }
       return dummy;
   }

   public static int StgIsStorageFile(String filename)
   {
       // Returns the raw HRESULT: 0 for a compound file, non-zero otherwise.
       return Ole32API.StgIsStorageFile(filename);
   }
    #endregion
}
