/*
 * Migrates design items from the repositories selected in the wizard context into a destination
 * vault, one source repository at a time, driven by execute. For each repository it opens the
 * source, gets a file-backed repository for the vault drive, and walks the folder tree. The walk
 * builds Item objects that register themselves in a static guid-keyed map. It then creates or
 * finds a vault document for each item, records the guid-to-vault-reference mapping, and copies
 * every item, rewriting constituent references in profiles and storage streams through that
 * mapping. All work runs on the UI thread: labels and the progress bar are refreshed with
 * Application.DoEvents, and a cancel flag stops loops and UI updates. Per-repository counts and
 * unresolved constituents go to the context's log file.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace Renvonix.MigrationToVault
{
    public partial class ExecuteMFilesPage : System.Windows.Forms.UserControl, IPage
    {
        /// <summary>
        /// Wizard state shared with other pages: it supplies the selected repositories, the log
        /// file, the destination vault name, the duplicate-check option and the success and failure
        /// counters read in createMissingConstituentsLogFile.
        /// </summary>
        Context context = null;
        /// <summary>
        /// Guid to Item for every item registered during one execute run. Item's constructor writes
        /// into it, which is why it is static and reached by class name. It is recreated at the
        /// start of execute but not between repositories, so items from earlier repositories stay
        /// resolvable.
        /// </summary>
        static System.Collections.Hashtable repoItemsMap = null;
        /// <summary>
        /// Repository identifier to the opened server Repository. openRepository adds an entry only
        /// when none exists. copyExternalItems reads it to switch back to an item's own repository,
        /// and the constituent fixup uses ContainsKey to decide whether a referenced repository
        /// still has to be opened.
        /// </summary>
        readonly Hashtable repositoryMap = new Hashtable();
        /// <summary>
        /// Source item guid to the vault reference string built in createNewMFilesDocument.
        /// Hashtable.Add throws for a guid already present, and that exception is caught there. It
        /// is recreated once per execute run.
        /// </summary>
        static System.Collections.Hashtable repoRvrToVaultRvrMap = null;
        /// <summary>
        /// Guids of registered items in discovery order. copyItems and processMissingPaths walk it
        /// by index. Items pulled in from other repositories during the constituent fixup are
        /// appended here while copyItems is still looping.
        /// </summary>
        System.Collections.ArrayList repoItems = new System.Collections.ArrayList();
        /// <summary>
        /// Current progress bar value; incrementProgress keeps it at or below the bar's Maximum.
        /// </summary>
        int progress = 0;
        /// <summary>
        /// Set only by cancel. Once it is true, execute and copyItems stop at their next check and
        /// every status or progress update here returns early.
        /// </summary>
        bool isCancelled = false;

        ArrayList repoInfos = null;

        public System.ComponentModel.Container components = new System.ComponentModel.Container();
        public System.Windows.Forms.Label overallStatusLabel = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label currentProgressLabel = new System.Windows.Forms.Label();
        public System.Windows.Forms.ProgressBar progressBar = new System.Windows.Forms.ProgressBar();

        /// <summary>
        /// The next four fields describe the "current" source repository. openRepository replaces
        /// all of them, including when the constituent fixup opens another repository in the middle
        /// of copying. Code that reads repository therefore acts on whichever repository was opened
        /// last.
        /// </summary>
        Renvonix.Admin.UserContext userContext = null;
        Renvonix.Repository.Server.RepositoryService service = null;
        Renvonix.Repository.RepositoryIdentifier repositoryIdentifier = null;
        Renvonix.Repository.Server.Repository repository = null;

        /// <summary>
        /// Identifier and repository for the vault drive, set by createMFilesRepository. The vault
        /// reference strings in repoRvrToVaultRvrMap start with this identifier.
        /// </summary>
        Renvonix.Repository.RepositoryIdentifier fileRepositoryIdentifier = null;
        Renvonix.Repository.IRepository fileRepository = null;

        /// <summary>
        /// Running totals across repositories. createMissingConstituentsLogFile subtracts them from
        /// the context counters to get one repository's counts.
        /// </summary>
        static int totalMigratedFileCount = 0;
        static int totalFailedFileCount = 0;

        /// <summary>
        /// Item.status values. UNPROCESSED is set on construction, PROCESSING when an existing
        /// vault document was found, PROCESSING_NEW when one was created, PROCESSED after a
        /// successful copy, and MISSING once a constituent could not be resolved.
        /// </summary>
        const int UNPROCESSED = 0;
        const int PROCESSING = 1;
        const int MISSING = 2;
        const int PROCESSED = 3;
        const int PROCESSING_NEW = 4;
        const int repoItemsProcessed = 0;
        /// <summary>
        /// Item type copied as a plain file by copyExternalItems, with no document pre-created and
        /// no constituent rewriting.
        /// </summary>
        const int EXTERNAL_FILE_TYPE = 5;
        /// <summary>
        /// Root of the folder tree last built. Building it also fills repoItems and repoItemsMap,
        /// which is the part later steps rely on.
        /// </summary>
        Folder tree = null;

        /// <summary>
        /// Native check for compound files; a zero (S_OK) result means the file is a structured
        /// storage file.
        /// </summary>
        [DllImport("Ole32", EntryPoint = "StgIsStorageFile", CharSet = CharSet.Unicode)]
        private static extern int nativeStgIsStorageFile(String filename);

        /// <summary>
        /// Native open of a compound file. It is reached only through the StgOpenStorage wrapper
        /// below, which turns a non-zero HRESULT into an exception.
        /// </summary>
        [DllImport("Ole32", EntryPoint = "StgOpenStorage", CharSet = CharSet.Auto)]
        private static extern int nativeStgOpenStorage([MarshalAs(UnmanagedType.BStr)]String name, int priorityStorage, int mode, int snbPtr, int reserved, [MarshalAs(UnmanagedType.Interface)]out com.ms.com.ILWrappers.IStorage dummy);

        /// <summary>
        /// Keeps the context and builds the three controls; no repository work happens until
        /// execute.
        /// </summary>
        public ExecuteMFilesPage(Context context)
        {
            this.context = context;
            initForm();
        }

        /*IPage*/

        public virtual bool canAdvance()
        {
            // This page never blocks the wizard's Next button on its own; execute disables
            // navigation while it runs.
            return true;
        }

        /// <summary>
        /// Only raises the flag. A call that is already running is not interrupted; the effect
        /// shows at the next isCancelled check.
        /// </summary>
        public virtual bool cancel()
        {
            isCancelled = true;

            return isCancelled;
        }

        /// <summary>
        /// Runs the whole migration synchronously. The per-repository order matters: open the
        /// source, get the vault repository, build the item tree, create vault documents, copy,
        /// then log. Vault documents are created for every item before any copy starts, so the
        /// constituent fixup can find vault references for items later in the list. It returns true
        /// when the loop completes and false after showing the first exception that escapes.
        /// </summary>
        public virtual bool execute()
        {
            try
            {
                // Navigation is disabled for the run; the finally block re-enables it whether the
                // run succeeds or fails.
                context.setNextEnabled(false);
                context.setBackEnabled(false);
                // A provisional scale of 100; InitializeRepoItems later resets it to 3 plus the
                // item count.
                setupProgress(100);
                incrementProgress();
                // The log file must exist before the first logMessage call in the loop.
                context.initializeLogFile();
                repoInfos = context.getSelectedRepos();
                // Both maps are fresh per run but shared by all repositories in the run, so a
                // constituent migrated from an earlier repository is still found.
                repoRvrToVaultRvrMap = new System.Collections.Hashtable();
                repoItemsMap = new System.Collections.Hashtable();
                // Resetting the totals makes the first repository's logged counts start from zero.
                totalMigratedFileCount = 0;
                totalFailedFileCount = 0;
                for (int i = 0; i < repoInfos.Count; i++)
                {
                    RepositoryInformation repoInfo = (RepositoryInformation)repoInfos[i];
                    // Cancellation is checked here only between repositories; copyItems checks it
                    // again for each item.
                    if (isCancelled)
                    {
                        break;
                    }
                    // InitializeRepoItems and createMissingConstituentsLogFile read the selected
                    // repository back from the context, so it must be set first.
                    context.setSelectedRepository(repoInfo);
                    string statusMessage = " " + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_PROCESSING") + " " + repoInfo.identifier.getLocalizedName();
                    logMessage(statusMessage, context.logFile);
                    statusMessage = "=========================================================================";
                    logMessage(statusMessage, context.logFile);
                    // openRepository reports its own errors and does not rethrow. If it fails, the
                    // steps below run against the fields left by the previous call.
                    openRepository(repoInfo);
                    createMFilesRepository();
                    incrementProgress();
                    InitializeRepoItems();
                    InitializeMFilesItems();
                    incrementProgress();
                    copyItems(this);
                    createMissingConstituentsLogFile(context.logFile);
                    // Only the guid list is cleared, so the next repository copies just its own
                    // items, while repoItemsMap keeps earlier entries for lookups.
                    repoItems.Clear();
                }
                // The log file is closed here only when the loop finishes without an exception.
                context.logFile.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception that escapes a step ends the whole run, is shown as a warning, and
                // makes execute return false.
                MessageBox.Show(ex.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                context.setNextEnabled(true);
                context.setBackEnabled(true);
                // Closes only the repository named by repositoryIdentifier, which is the one
                // opened last; closeRepository ignores its own errors.
                closeRepository();
            }
        }

        /// <summary>
        /// Makes repoInfo's repository the current one. It builds a bound user from the owner, a
        /// user context on the local peer endpoint and a new RepositoryService, then opens the
        /// repository at the location's absolute path. Failures are shown in a message box and
        /// swallowed, so callers continue with the previous fields.
        /// </summary>
        public virtual void openRepository(RepositoryInformation repoInfo)
        {
            try
            {
                setOverallStatus("Repository : " + repoInfo.identifier.getLocalizedName() + "\n\n" + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_OPEN_REPOS"));
                // The bar stays disabled while opening; setupProgress enables it again.
                progressBar.Enabled = false;
                repositoryIdentifier = repoInfo.identifier;

                Renvonix.Admin.BoundUser boundUser = new Renvonix.Admin.BoundUser(repoInfo.owner, "www.cadvendor.example");
                userContext = new Renvonix.Admin.UserContext(boundUser, Renvonix.Net.Orb.GetSingleton().LocalPeerEndPoint, true);
                service = new Renvonix.Repository.Server.RepositoryService(new string[0]);

                Renvonix.Repository.DesignRepositoryThumbnail repo = service.openRepository(boundUser, repoInfo.identifier, repoInfo.location.AbsolutePath, (Renvonix.Repository.IRepositoryRenameHandler)null, true, false);
                // The cast to the server Repository type gives access to GetFolder, GetItem and
                // the workspace calls used later.
                repository = (Renvonix.Repository.Server.Repository)repo.DesignRepository;
                // The first Repository opened for an identifier is the one kept in the map; later
                // openings of the same identifier do not replace it.
                if (repositoryMap[repoInfo.identifier] == null)
                {
                    repositoryMap.Add(repoInfo.identifier, repository);
                }
            }
            catch (System.Exception exception1)
            {
                System.Exception exception = exception1;
                MessageBox.Show(exception.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds an identifier from the vault drive letter and the file-system provider guid,
        /// registers a file repository provider named after the Windows user, and asks the provider
        /// manager for that repository. It uses userContext, so it must run after openRepository.
        /// Exceptions are swallowed silently, which leaves fileRepository as it was.
        /// </summary>
        private void createMFilesRepository()
        {
            try
            {
                string driveLetter = Renvonix.Repository.VaultManager.getSingleton().GetMFilesDriveLetter();
                Renvonix.Utils.Guid guid = Renvonix.Repository.RepositoryProviderManager.getSingleton().GetGuidForFileSytem();
                fileRepositoryIdentifier = new Renvonix.Repository.RepositoryIdentifier(guid, driveLetter, "", 1);
                string fileName = SystemInformation.UserName;
                Renvonix.Repository.RepositoryProviderManager.getSingleton().registerFileRepositoryProvider(new Renvonix.Repository.Server.FileRepository.FileRepositoryProvider(fileName));
                fileRepository = Renvonix.Repository.RepositoryProviderManager.getSingleton().getRepository(userContext, fileRepositoryIdentifier);
            }
            catch (System.Exception exception1)
            {
                System.Exception exception = exception1;
            }
        }

        /// <summary>
        /// Appends a line after a blank line to the detail label and pumps messages so the label
        /// repaints during the synchronous work.
        /// </summary>
        private void addToCurrentStatus(string line)
        {
            if (isCancelled)
            {
                return;
            }
            string status = currentProgressLabel.Text;
            status = status + "\n\n" + line;
            currentProgressLabel.Text = status;
            Application.DoEvents();
        }


        /// <summary>
        /// Builds the folder tree from the root reference "&lt;identifier&gt;:/" of the selected
        /// repository; constructing Folder registers every item it finds.
        /// </summary>
        private void InitializeRepoItems()
        {
            currentProgressLabel.Text = "";
            string s = context.getSelectedRepository().identifier + ":" + "/";
            Renvonix.Repository.FolderThumbnail folderThumbnail = repository.GetFolder(userContext, s);
            tree = (new Folder(this, folderThumbnail));
            // repoItemsMap holds the items of every repository processed so far in this run. For
            // example, with 10 earlier items and 5 new ones the Maximum becomes 18, and the three
            // increments below leave the bar at 3.
            setupProgress(3 + repoItemsMap.Count);
            incrementProgress();
            incrementProgress();
            incrementProgress();
        }

        /// <summary>
        /// Creates or finds a vault document for each registered guid in discovery order. This must
        /// finish before copyItems, because the constituent fixup looks up these vault references.
        /// </summary>
        private void InitializeMFilesItems()
        {
            for (int i = 0; i < repoItems.Count; i++)
            {
                Object guid = repoItems[i];
                createNewMFilesDocument(guid);
            }
        }

        private partial class Item
        {
            /// <summary>
            /// One of the status constants above. copyItems uses it to decide whether the item is
            /// copied.
            /// </summary>
            public int status;
            /// <summary>
            /// Source reference string of the item. The project property written to the vault is
            /// derived from it.
            /// </summary>
            public String repoRVR;
            public String extn;
            public readonly Renvonix.Repository.ItemThumbnail thumbnail = null;
            public readonly Renvonix.Repository.RepositoryIdentifier repositoryIdentifier = null;
            /// <summary>
            /// Both lists are read by processMissingPaths; missingPathsFromConstituents is filled
            /// by fixupMFilesProfileConstituents.
            /// </summary>
            public System.Collections.ArrayList missingPathsFromStepFile = new System.Collections.ArrayList();
            public System.Collections.ArrayList missingPathsFromConstituents = new System.Collections.ArrayList();
            /// <summary>
            /// outerInstance is set at construction. executePage is set only by
            /// fixAndCopyWithVersions, and moveToMfiles, the fixups and checkIfRepoExists read it,
            /// so they depend on that call having run first.
            /// </summary>
            private ExecuteMFilesPage outerInstance;
            public ExecuteMFilesPage executePage = null;

            /// <summary>
            /// Registering happens here: the guid is appended to the page's repoItems and the map
            /// entry is overwritten with this Item. A guid constructed twice therefore appears
            /// twice in the list but maps to the newer Item.
            /// </summary>
            public Item(ExecuteMFilesPage outerInstance, Renvonix.Repository.ItemThumbnail thumbnail)
            {
                this.outerInstance = outerInstance;
                this.thumbnail = thumbnail;
                repoRVR = thumbnail.Reference;
                repositoryIdentifier = thumbnail.RepositoryReference.RepositoryIdentifier;
                status = UNPROCESSED;
                // Extension derived from the item type; it is used when listing missing
                // constituents.
                extn = Renvonix.Repository.RepositoryReference.GetFileExtensionFromItemType(thumbnail.ItemType);
                outerInstance.repoItems.Add(thumbnail.Guid);
                ExecuteMFilesPage.repoItemsMap[thumbnail.Guid] = this;
            }

            public void setStatus(int itemStatus)
            {
                status = itemStatus;
            }

            /// <summary>
            /// Copies a PROCESSING or PROCESSING_NEW item. A true result from getVersions marks it
            /// PROCESSED and counts a conversion. A false result or any exception counts a failure,
            /// with the exception message when there is one. In every case the detail label is
            /// cleared and the bar advances by one.
            /// </summary>
            public void fixAndCopyWithVersions(ExecuteMFilesPage page)
            {
                try
                {
                    // Set before getVersions so the methods in this class that read executePage
                    // have the page.
                    executePage = page;
                    if (getVersions(thumbnail))
                    {
                        status = PROCESSED;
                        outerInstance.context.noteItemConverted(thumbnail.ItemType);
                    }
                    else
                    {
                        outerInstance.context.noteItemFailure(thumbnail.ItemType, thumbnail.Name, "");
                    }
                }
                catch (System.Exception throwable)
                {
                    // The full exception goes to standard error; the context only receives its
                    // message.
                    Console.Error.WriteLine(throwable);
                    outerInstance.context.noteItemFailure(thumbnail.ItemType, thumbnail.Name, throwable.Message);
                }
                outerInstance.clearCurrentStatus();
                outerInstance.incrementProgress();
            }

            /// <summary>
            /// Copies an external item without touching references. It takes the current
            /// workspace's storage file and creates a new vault document whose properties come from
            /// the source profile plus project and name. It copies the file over the returned path
            /// and checks it in. Any exception is recorded as a failure for this item.
            /// </summary>
            public void copyExternalItems(ExecuteMFilesPage page)
            {
                try
                {
                    // Switches the page back to the item's own repository, because the constituent
                    // fixup may have opened a different one since this item was registered.
                    outerInstance.repository = (Renvonix.Repository.Server.Repository)outerInstance.repositoryMap[repositoryIdentifier];
                    object[] jItemCurrentWorkspace = outerInstance.repository.getItemCurrentWorkspace(outerInstance.userContext, thumbnail.RepositoryReference, false, false);
                    // Element 1 of the returned array is the workspace; the other elements are not
                    // used here.
                    Renvonix.Utils.SerializedWorkspace workspace = (Renvonix.Utils.SerializedWorkspace)jItemCurrentWorkspace[1];
                    Renvonix.Utils.Profile properties = workspace.getProperties();
                    FileInfo file = workspace.getStorageFile();
                    Renvonix.Repository.ReferenceParser parser = new Renvonix.Repository.ReferenceParser(repoRVR);

                    // Create temporary MFiles Vault Document for the same item.
                    String extention = thumbnail.Name.Substring(thumbnail.Name.LastIndexOf(".") + 1);
                    // The name splits at the last dot: "bracket.dat" gives name "bracket" and
                    // extension "dat". A name with no dot makes this Substring(0, -1) throw, which
                    // ends up as a recorded failure.
                    String name = thumbnail.Name.Substring(0, thumbnail.Name.LastIndexOf("."));
                    Object properties1 = Renvonix.Repository.VaultManager.getSingleton().createNewPropertiesSilent(properties, page.context.getDestVaultName());
                    // The project property is the source repository name followed by the item's
                    // folder path, parsed from repoRVR.
                    Renvonix.Repository.VaultManager.getSingleton().setProjectProperty(properties1, parser.RepositoryIdentifier.name + parser.FolderPath, page.context.getDestVaultName());
                    Renvonix.Repository.VaultManager.getSingleton().setNameProperty(properties1, name, page.context.getDestVaultName());
                    String pathName = Renvonix.Repository.VaultManager.getSingleton().createNewDocument(page.context.getDestVaultName(), name, extention, properties1);

                    //Make Actual toplevel file in MFiles Vault also.
                    com.ms.wfc.io.File.copyOver(file.FullName, pathName);
                    // Checkin follows the copy so the vault records the new file contents.
                    Renvonix.Repository.VaultManager.getSingleton().Checkin(page.context.getDestVaultName(), pathName);
                    outerInstance.context.noteItemConverted(thumbnail.ItemType);
                }
                catch (System.Exception exception1)
                {
                    System.Exception exception = exception1;
                    outerInstance.context.noteItemFailure(thumbnail.ItemType, thumbnail.Name, exception.Message);
                }
            }


            /// <summary>
            /// Moves one version of an item into its existing vault document. It loads that
            /// version's workspace, rewrites constituent references in the profile and then in the
            /// storage file, and copies the profile into the vault document's properties with the
            /// project set. If the file repository is a file vault, it checks the document out and
            /// updates it with the given version number. The result is null when the repository is
            /// not a file vault, when checkout fails or after an exception, which is shown in a
            /// message box.
            /// </summary>
            private Renvonix.Repository.RepositoryReference moveToMfiles(Renvonix.Admin.UserContext userContext, Renvonix.Repository.RepositoryReference oldRef, Renvonix.Repository.RepositoryReference repoReference, int versionNumber, bool isNew)
            {
                Renvonix.Repository.ItemThumbnail newThumbnail = null;
                try
                {
                    bool state = true;
                    // Items whose vault document was just created pass false as updateItem's flag
                    // argument; items matched to an existing document pass true.
                    if (status == PROCESSING_NEW)
                    {
                        state = false;
                    }

                    Renvonix.Utils.SerializedWorkspace workspace = (Renvonix.Utils.SerializedWorkspace)outerInstance.repository.getItemVersionWorkspace(userContext, oldRef, versionNumber, false);
                    Renvonix.Utils.Profile properties = workspace.getProperties();
                    FileInfo file = workspace.getStorageFile();
                    Renvonix.Repository.ReferenceParser parser = null;
                    // Step 1: Properties : Update Profiles related to constituents.
                    //          Also create a cross reference table of old vs. new RVRs for the item constituents.
                    Hashtable crossReferenceMap = new Hashtable();

                    // The profile pass must come first because it fills crossReferenceMap, which
                    // every storage-file pass reads.
                    fixupMFilesProfileConstituents(properties, crossReferenceMap);

                    // Step 2: StorageFile : Update the References using crossReferenceMap.
                    properties = fixupMFilesStorageFileConstituents(file, properties, crossReferenceMap);
                    // The storage file has been edited in place, so the rebuilt workspace pairs
                    // the same file with the profile returned by the storage-file pass.
                    workspace = new Renvonix.Utils.SerializedWorkspace(file, properties);

                    // Step 3: Move the updated design to the MVault for the destination project(s).
                    // Also Create new property sets for the fixed up data.
                    Renvonix.Repository.VaultManager vm = Renvonix.Repository.VaultManager.getSingleton();

                    // Create new property sets for the destination project(s)
                    // Old properties from the source repository cannot be used for the destination vault.

                    parser = new Renvonix.Repository.ReferenceParser(repoRVR);
                    String itemPath = repoReference.FilepathFromFileReference;
                    // The vault document's current properties are the target; values from the
                    // source profile are copied into them and the project property is set on the
                    // result.
                    Object mProperties = vm.getDocumentProperties(executePage.context.getDestVaultName(), itemPath);
                    bool copyDone = Renvonix.Repository.VaultManager.copyToMVaultPropertiesObject(properties, mProperties, executePage.context.getDestVaultName());
                    mProperties = Renvonix.Repository.VaultManager.getSingleton().setProjectProperty(mProperties, parser.RepositoryIdentifier.name + parser.FolderPath, executePage.context.getDestVaultName());
                    // Checkout and update happen only for a file vault; for any other repository
                    // type this method returns null without writing.
                    if (Renvonix.Repository.VaultManager.getSingleton().isFileVault(outerInstance.fileRepository))
                    {
                        bool status1 = Renvonix.Repository.VaultManager.getSingleton().checkout(executePage.context.getDestVaultName(), itemPath);
                        if (status1)
                        {
                            newThumbnail = ((Renvonix.Repository.IFileVaultRepository)outerInstance.fileRepository).updateItem(userContext, repoReference, (Renvonix.Utils.ISerializedWorkspace)workspace, "", state, mProperties, true, false, versionNumber);
                        }
                    }
                }
                catch (System.Exception exception1)
                {
                    System.Exception exception = exception1;
                    MessageBox.Show(exception.Message, outerInstance.context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return newThumbnail == null ? null : newThumbnail.RepositoryReference;
            }

            /// <summary>
            /// Rewrites the "constituents" sub-profile so each constituent points at its vault
            /// reference. Keys are reference strings, and a non-empty value names a replacement
            /// reference. For example {A: "", B: B2} yields the list [A, B2] and crossMap {B→B2}.
            /// Constituents whose guid has no vault reference are resolved, if possible, by opening
            /// their repository and registering just that item. Otherwise they are kept with their
            /// old reference and this item becomes MISSING. A profile without a Profile under
            /// "constituents" is left unchanged.
            /// </summary>
            private void fixupMFilesProfileConstituents(Renvonix.Utils.Profile profile, Hashtable crossMap)
            {
                object value = profile.getValue("constituents");
                if (value is Renvonix.Utils.Profile)
                {
                    Renvonix.Utils.Profile profile1 = (Renvonix.Utils.Profile)value;

                    // NOTE: Start by ensuring that constituent repositories exist.
                    ArrayList constituents = new ArrayList();
                    System.Collections.IEnumerator keys = profile1.getKeys();
                    while (keys.MoveNext())
                    {
                        string key = (string)keys.Current;
                        // Values are cast to string, so a non-string value throws and aborts the
                        // whole move.
                        string constVersionNo = (string)profile1.getValue(key);

                        Renvonix.Repository.RepositoryVersionReference referenceRVR = null;
                        if (constVersionNo.Length == 0)
                        {
                            referenceRVR = Renvonix.Repository.RepositoryVersionReference.FromString(key);
                        }
                        else
                        {
                            Renvonix.Repository.RepositoryVersionReference oldConstituentRVR = Renvonix.Repository.RepositoryVersionReference.FromString(key);
                            referenceRVR = Renvonix.Repository.RepositoryVersionReference.FromString(constVersionNo);
                            crossMap[oldConstituentRVR] = referenceRVR;
                        }
                        constituents.Add(referenceRVR);
                    }

                    Renvonix.Utils.Profile newProfile = new Renvonix.Utils.Profile();

                    for (int i = 0; i < constituents.Count; i++)
                    {
                        Renvonix.Repository.RepositoryVersionReference rvr = (Renvonix.Repository.RepositoryVersionReference)constituents[i];
                        Renvonix.Repository.ReferenceParser parser = new Renvonix.Repository.ReferenceParser(rvr.ItemReference);
                        Renvonix.Utils.Guid guid = rvr.Guid;
                        // Null when the guid has no vault document yet, for example when it
                        // belongs to a repository not processed in this run.
                        string vaultRvr = (string)ExecuteMFilesPage.repoRvrToVaultRvrMap[guid];

                        Item repoItem = (Item)ExecuteMFilesPage.repoItemsMap[guid];
                        if (null != repoItem)
                        {
                            // When a constituent is a registered item but this item is already
                            // MISSING because of an earlier constituent, its path is listed as
                            // missing too.
                            if (status == MISSING)
                            {
                                String extn = Renvonix.Repository.RepositoryReference.GetFileExtensionFromItemType(rvr.ItemType);
                                missingPathsFromConstituents.Add(parser.FolderReferenceForDisplay + parser.ItemName + extn);
                            }
                        }
                        else
                        {
                            RepositoryInformation repoInfo = checkIfRepoExists(rvr.RepositoryIdentifier);
                            bool stop = false;
                            // Opening the constituent's repository makes it the page's current
                            // repository, and it stays current for the rest of the copy.
                            if (repoInfo != null && executePage.repositoryMap.ContainsKey(repoInfo.identifier) == false)
                            {
                                // We have not processed this repo.
                                executePage.openRepository(repoInfo);
                                // True only when the guid ended up in repoItemsMap after walking
                                // that repository; in that case a vault document is created and
                                // both lookups are repeated.
                                stop = executePage.InitializeRepoItem(rvr);
                                if (stop)
                                {
                                    executePage.createNewMFilesDocument(rvr.Guid);
                                    vaultRvr = (string)ExecuteMFilesPage.repoRvrToVaultRvrMap[guid];
                                    repoItem = (Item)ExecuteMFilesPage.repoItemsMap[guid];
                                }
                            }
                            // A constituent stays unresolved when its repository is not in the
                            // context, or when the repository is already in repositoryMap. In that
                            // second case stop stays false, so an item missing from an opened
                            // repository is also reported.
                            if (repoInfo == null || stop == false)
                            {
                                status = MISSING;
                                String extn = Renvonix.Repository.RepositoryReference.GetFileExtensionFromItemType(rvr.ItemType);
                                missingPathsFromConstituents.Add(parser.FolderReferenceForDisplay + parser.ItemName + extn);
                                // The unresolved constituent is kept under its old reference;
                                // vaultRvr is still null here, so no second entry is written for
                                // it below.
                                newProfile.setValue(rvr.ToArchivableString(), "");
                            }
                        }

                        if (vaultRvr != null && vaultRvr != "")
                        {
                            // The new reference keeps the constituent's guid, version number and
                            // item type and changes only the location to the vault reference.
                            Renvonix.Repository.RepositoryVersionReference newRvr = new Renvonix.Repository.RepositoryVersionReference(vaultRvr, guid, rvr.VersionNumber, rvr.ItemType);
                            newProfile.setValue(newRvr.ToArchivableString(), "");
                        }
                    }
                    profile.setValue("constituents", newProfile);
                }
            }

            /// <summary>
            /// Linear search over the context's repositories by identifier equality; returns null
            /// when none matches.
            /// </summary>
            private RepositoryInformation checkIfRepoExists(Renvonix.Repository.RepositoryIdentifier repoId)
            {
                IEnumerator en = executePage.context.getRepositories();
                while (en.MoveNext())
                {
                    RepositoryInformation repoInfo = (RepositoryInformation)en.Current;
                    if (repoInfo.identifier.Equals(repoId))
                    {
                        return repoInfo;
                    }
                }
                return null;
            }

            /// <summary>
            /// Rewrites references inside the item's compound file. It reads the STEP_DATA stream
            /// into lines and runs a fixed sequence of passes, each reading the previous pass's
            /// output. A pass that reports no change carries its input forward unchanged. The
            /// stream is written back only when something changed. The returned profile is the one
            /// produced by the standard-properties step.
            /// </summary>
            private Renvonix.Utils.Profile fixupMFilesStorageFileConstituents(FileInfo storageFile, Renvonix.Utils.Profile profile, Hashtable crossMap)
            {
                // 1. Open the compound file or structured storage
                int storageCheck = ExecuteMFilesPage.StgIsStorageFile(storageFile.FullName);
                // A non-compound file throws; in moveToMfiles this surfaces as a message box and a
                // null result.
                if (storageCheck != 0)
                {
                    throw new Exception("File is not a compound file");
                }
                // The storage and the stream are opened with the same mode value; both are
                // released at the end of this method.
                com.ms.com.IStorage storage = ExecuteMFilesPage.StgOpenStorage(storageFile.FullName, 0, 18, 0, 0);
                com.ms.com.IStream comStream = storage.OpenStream("STEP_DATA", 0, 18, 0);

                // 2. Read the STEP_DATA file into lines
                ArrayList linesIn = new ArrayList();
                ArrayList linesOut = new ArrayList();
                Hashtable repoIdMap = new Hashtable();
                streamToArray(comStream, linesIn);

                // 3. Process each line one by one
                bool changedFileContents = false;

                // 3.1 Process STRINGVALUEPAIR entries first. Change standard properties.
                if (processSTRINGVALUEPAIR(linesIn, linesOut, crossMap))
                {
                    changedFileContents = true;
                }
                else
                {
                    // With no change the input list is reused, so the next pass reads the same
                    // lines.
                    linesOut = linesIn;
                }
                linesIn = linesOut;
                // processStandardDesignproperties returns the profile it was given, so this branch
                // is taken whenever it returns and the stream is always written back.
                Renvonix.Utils.Profile newProfile = processStandardDesignproperties(linesIn, crossMap, profile);
                if (newProfile != null)
                {
                    changedFileContents = true;
                }

                // 3.2 Process REPOSITORYVERSIONREFERENCE entries
                linesIn = linesOut;
                linesOut = new ArrayList();
                if (processREPOSITORYVERSIONREFERENCE(linesIn, linesOut, repoIdMap, crossMap))
                {
                    changedFileContents = true;
                }
                else
                {
                    linesOut = linesIn;
                }

                // 3.3 Process DESIGNINCLUSION entries
                linesIn = linesOut;
                linesOut = new ArrayList();
                if (processDESIGNINCLUSION(linesIn, linesOut, repoIdMap, crossMap))
                {
                    changedFileContents = true;
                }
                else
                {
                    linesOut = linesIn;
                }

                // 3.4 Process DIMENSIONPOOL entries
                linesIn = linesOut;
                linesOut = new ArrayList();
                if (processDIMENSIONPOOL(linesIn, linesOut, crossMap))
                {
                    changedFileContents = true;
                }
                else
                {
                    linesOut = linesIn;
                }

                // 3.5 Process BOMRECORDID entries
                linesIn = linesOut;
                linesOut = new ArrayList();
                if (processBOMRECORDID(linesIn, linesOut, crossMap))
                {
                    changedFileContents = true;
                }
                else
                {
                    linesOut = linesIn;
                }

                // 4. Write the changed lines back
                if (changedFileContents)
                {
                    // Replaces the whole stream with the final lines.
                    arrayToStream(comStream, linesOut);
                }
                com.ms.com.ComLib.release(comStream);
                com.ms.com.ComLib.release(storage);
                return newProfile;
            }

            /// <summary>
            /// Builds a new profile holding only name, number, description and Version_Comment
            /// copied from p. Each value is cast to string, so a non-string value throws.
            /// </summary>
            private Renvonix.Utils.Profile getStandardProperties(Renvonix.Utils.Profile p)
            {
                Renvonix.Utils.Profile stdp = new Renvonix.Utils.Profile();
                string name = ((string)p.getValue("name"));
                stdp.setValue("name", name);
                string number = ((string)p.getValue("number"));
                stdp.setValue("number", number);
                string description = ((string)p.getValue("description"));
                stdp.setValue("description", description);
                string versionComment = ((string)p.getValue("Version_Comment"));
                stdp.setValue("Version_Comment", versionComment);

                return stdp;
            }

            /// <summary>
            /// Collects standard design properties from the STEP lines. For each line containing
            /// "=STRINGVALUEPAIR(", it joins following lines until the text ends with ';'. When the
            /// joined text contains the standardDesignProperties marker, it parses the key and
            /// value into a sub-profile. The sub-profile is stored under "standardDesignProperties"
            /// in the given profile, and that same profile object is returned, so a null profile
            /// throws here.
            /// </summary>
            private Renvonix.Utils.Profile processStandardDesignproperties(System.Collections.ArrayList linesIn, Hashtable crossMap, Renvonix.Utils.Profile profile)
            {
                Renvonix.Utils.Profile stdP = new Renvonix.Utils.Profile();
                Renvonix.Utils.Profile extP = profile;
                string STRINGVALUEPAIR = "=STRINGVALUEPAIR(";
                string STDPROP = "standardDesignProperties\\\\";

                for (int i = 0; i < linesIn.Count; i++)
                {
                    String line = (string)linesIn[i];
                    if (line.IndexOf(STRINGVALUEPAIR) != -1)
                    {
                        String temp = line;
                        // Continuation lines are consumed by advancing the outer index, so they
                        // are not scanned again as entries of their own.
                        while (temp.EndsWith(";") == false)
                        {
                            i = i + 1;
                            if (i == linesIn.Count)
                            {
                                throw new System.Exception("Unexpected end-of-file");
                            }
                            else
                            {
                                line = (string)linesIn[i];
                                temp = temp + line;
                            }
                        }

                        int x = temp.IndexOf(STDPROP);
                        if (x != -1)
                        {
                            // Extract the string
                            int x1 = temp.IndexOf(STRINGVALUEPAIR) + STRINGVALUEPAIR.Length;
                            // Drops the last two characters, ");" in a well-formed entry. For the
                            // text =STRINGVALUEPAIR('standardDesignProperties\\name','Bolt'); the
                            // parameters are 'standardDesignProperties\\name' and 'Bolt'.
                            int x2 = temp.Length - 2;
                            string parmLine = temp.Substring(x1, (x2) - (x1));

                            // "standardDesignProperties\\name,'Flamingo_to_the_beach'"
                            string[] parms = parseParms("STRINGVALUEPAIR", parmLine);
                            // Exactly two top-level parameters are required; anything else aborts
                            // the file rewrite.
                            if (parms.Length != 2)
                            {
                                throw new System.Exception("Error parsing STRINGVALUEPAIR entry");
                            }

                            x = parms[0].IndexOf(STDPROP);
                            // Keeps the text after the marker without its last character. In the
                            // example that strips the closing quote and leaves "name".
                            parms[0] = parms[0].Substring(x + STDPROP.Length, (parms[0].Length - 1) - (x + STDPROP.Length));
                            // Quotes are removed from the value separately, giving "Bolt" in the
                            // example. An empty value throws on this index.
                            if (parms[1][0] == '\'')
                            {
                                parms[1] = parms[1].Substring(1);
                            }
                            if (parms[1][parms[1].Length - 1] == '\'')
                            {
                                parms[1] = parms[1].Substring(0, parms[1].Length - 1);
                            }
                            string name = parms[0];
                            string value = parms[1];

                            stdP.setValue(name, value);
                        }
                    }
                }
                extP.setValue("standardDesignProperties", stdP);
                return extP;
            }

            /// <summary>
            /// Reads the whole stream into lines. Stat gives the size, and the loop reads at most
            /// 4096 bytes at a time until that size is consumed. For 10000 bytes that is reads of
            /// 4096, 4096 and 1808. A read of zero or less before the end throws. The bytes are
            /// decoded with a fixed code page and split with ReadLine, which accepts CRLF, LF or CR
            /// endings.
            /// </summary>
            private void streamToArray(com.ms.com.IStream comStream, System.Collections.ArrayList lines)
            {
                com.ms.com.STATSTG stats = new com.ms.com.STATSTG();
                comStream.Stat(stats, 1);
                sbyte[] buffer = new sbyte[4096];

                MemoryStream stream = new MemoryStream();

                int sizeRead = (int)stats.cbSize;
                while (sizeRead > 0)
                {
                    int numRead = comStream.Read(buffer, 0, (sizeRead < buffer.Length) ? sizeRead : buffer.Length);
                    if (numRead <= 0)
                    {
                        throw new Exception("Unexpected end-of-file");
                    }
                    stream.Write((byte[])(object)buffer, 0, numRead);
                    sizeRead -= numRead;
                }

                byte[] bytes = stream.ToArray();
                MemoryStream bytesStream = new MemoryStream(bytes);
                StreamReader reader = new StreamReader(bytesStream, Encoding.GetEncoding(28591));

                // The caller's list is emptied first, so it holds only this stream's lines.
                lines.Clear();
                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    lines.Add(line);
                }
            }
            /// <summary>
            /// Rewinds and truncates the stream, then writes every line followed by CRLF using the
            /// same code page as streamToArray and commits. The last line always ends with CRLF,
            /// whatever the original ending was.
            /// </summary>
            private void arrayToStream(com.ms.com.IStream comStream, System.Collections.ArrayList lines)
            {
                // Write the new data out.
                comStream.Seek(0, 0);
                comStream.SetSize(0);
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = ((string)lines[i]) + "\r\n";
                    sbyte[] bytesOut = (sbyte[])(object)Encoding.GetEncoding(28591).GetBytes(line);
                    comStream.Write(bytesOut, 0, bytesOut.Length);
                }
                comStream.Commit(0);
            }

            /// <summary>
            /// Wraps the text in single quotes and doubles each embedded quote: it's becomes
            /// 'it''s'.
            /// </summary>
            private string quoteString(string @string)
            {
                StringBuilder buf = new StringBuilder();
                char[] chars = @string.ToCharArray();
                buf.Append('\'');
                for (int i = 0; i < chars.Length; i++)
                {
                    char one = chars[i];
                    if (one == '\'')
                    {
                        buf.Append('\'');
                    }
                    buf.Append(one);
                }
                buf.Append('\'');
                return buf.ToString();
            }

            /// <summary>
            /// Splits a parameter list on commas that are outside parentheses and outside single
            /// quotes, keeping the brackets and quotes in each part. "'a,b',(1,2),x" gives ['a,b'],
            /// [(1,2)] and [x]. A doubled quote toggles the quote state twice and stays neutral. An
            /// empty final part is dropped, so "a," gives one part.
            /// </summary>
            private string[] parseParms(string what, string parmLine)
            {
                System.Collections.ArrayList parmList = new System.Collections.ArrayList();
                StringBuilder buf = new StringBuilder();
                int nested = 0;
                int nestedQuotes = 0;
                char[] it = parmLine.ToCharArray();

                for (int index = 0; index < it.Length; index++)
                {
                    char c = it[index];

                    switch (c)
                    {
                        case '(':
                            buf.Append(c);
                            nested++;
                            continue;
                        case ')':
                            buf.Append(c);
                            nested--;
                            continue;
                        case '\'':
                            buf.Append(c);
                            if (nestedQuotes == 0)
                            {
                                nestedQuotes++;
                            }
                            else
                            {
                                nestedQuotes--;
                            }
                            continue;
                        case ',':
                            if (nestedQuotes == 0 && nested == 0)
                            {
                                parmList.Add(buf.ToString());
                                buf.Length = 0;
                            }
                            else
                            {
                                buf.Append(c);
                            }
                            continue;
                    }

                    buf.Append(c);
                }

                if (buf.Length > 0)
                {
                    parmList.Add(buf.ToString());
                }

                string[] parmArray = new string[parmList.Count];
                parmList.CopyTo(parmArray);

                return parmArray;
            }
        }

        /// <summary>
        /// Eager copy of a repository folder tree. Construction recurses into every non-recycle-bin
        /// subfolder and creates Items, which register themselves with the page. It reads
        /// outerInstance.repository at construction time, so the intended repository must be
        /// current.
        /// </summary>
        private class Folder
        {
            public readonly Renvonix.Repository.FolderThumbnail thumbnail = null;
            public readonly System.Collections.ArrayList folders = null;
            public readonly System.Collections.ArrayList items = null;
            private ExecuteMFilesPage outerInstance;

            public Folder(ExecuteMFilesPage outerInstance, Renvonix.Repository.FolderThumbnail thumbnail)
            {
                this.outerInstance = outerInstance;
                folders = new System.Collections.ArrayList();
                items = new System.Collections.ArrayList();
                this.thumbnail = thumbnail;
                System.Collections.ArrayList TempFolders = thumbnail.Folders;
                for (int i = 0; i < TempFolders.Count; i++)
                {
                    Renvonix.Repository.FolderThumbnail folderThumbNail = (Renvonix.Repository.FolderThumbnail)TempFolders[i];
                    if (folderThumbNail.IsRecycleBin)
                        continue;
                    String path = folderThumbNail.Reference;
                    // The child is fetched again by its reference, and that fetched thumbnail is
                    // what the recursive Folder walks.
                    folderThumbNail = outerInstance.repository.GetFolder(outerInstance.userContext, path);
                    folders.Add(new Folder(this.outerInstance, folderThumbNail));

                }
                // add all of our items
                System.Collections.ArrayList TempItems = thumbnail.Items;
                for (int i = 0; i < TempItems.Count; i++)
                {
                    Renvonix.Repository.ItemThumbnail item = (Renvonix.Repository.ItemThumbnail)TempItems[i];
                    Renvonix.Repository.RepositoryReference repoReference = item.RepositoryReference;
                    // Each item is fetched again by its reference before the Item is built, and
                    // that fetched thumbnail is what gets registered.
                    item = outerInstance.repository.GetItem(outerInstance.userContext, repoReference);
                    items.Add(new Item(this.outerInstance, item));

                }
            }

            /// <summary>
            /// Same walk as the other constructor, but only the item whose guid equals rvr's guid
            /// is fetched and registered. Every folder is still visited, so the cost grows with the
            /// repository's size, not with the one item.
            /// </summary>
            public Folder(ExecuteMFilesPage outerInstance, Renvonix.Repository.FolderThumbnail thumbnail, Renvonix.Repository.RepositoryVersionReference rvr)
            {
                this.outerInstance = outerInstance;
                folders = new System.Collections.ArrayList();
                items = new System.Collections.ArrayList();
                this.thumbnail = thumbnail;
                System.Collections.ArrayList TempFolders = thumbnail.Folders;
                for (int i = 0; i < TempFolders.Count; i++)
                {
                    Renvonix.Repository.FolderThumbnail folderThumbNail = (Renvonix.Repository.FolderThumbnail)TempFolders[i];
                    if (folderThumbNail.IsRecycleBin)
                        continue;
                    String path = folderThumbNail.Reference;
                    folderThumbNail = outerInstance.repository.GetFolder(outerInstance.userContext, path);
                    folders.Add(new Folder(this.outerInstance, folderThumbNail, rvr));

                }
                // add all of our items
                System.Collections.ArrayList TempItems = thumbnail.Items;
                for (int i = 0; i < TempItems.Count; i++)
                {
                    Renvonix.Repository.ItemThumbnail item = (Renvonix.Repository.ItemThumbnail)TempItems[i];
                    if (item.Guid.Equals(rvr.Guid))
                    {
                        Renvonix.Repository.RepositoryReference repoReference = item.RepositoryReference;
                        item = outerInstance.repository.GetItem(outerInstance.userContext, repoReference);
                        items.Add(new Item(this.outerInstance, item));
                    }
                }
            }

        }

        /// <summary>
        /// Never moves past Maximum. With a Maximum of 3, a fourth call leaves the value at 3.
        /// </summary>
        void incrementProgress()
        {
            if (isCancelled)
            {
                return;
            }
            if (progress < progressBar.Maximum)
                progress++;
            progressBar.Value = progress;
        }

        void setOverallStatus(string status)
        {
            if (isCancelled)
            {
                return;
            }
            overallStatusLabel.Text = status;
            Application.DoEvents();
        }

        /// <summary>
        /// Value is reset to 0 before Maximum changes, so it stays in range when the new Maximum is
        /// smaller. A total of 0 only disables the bar and leaves the old Maximum in place.
        /// </summary>
        void setupProgress(int total)
        {
            if (isCancelled)
            {
                return;
            }
            progress = 0;
            progressBar.Value = progress;
            if (total == 0)
                progressBar.Enabled = false;
            else
            {
                progressBar.Enabled = true;
                progressBar.Minimum = 0;
                progressBar.Maximum = total;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Gives one UNPROCESSED, non-external item a vault document and records its vault
        /// reference. It reuses a matching document when the duplicate check is on and finds one
        /// (status PROCESSING). Otherwise it creates a document from the current workspace's
        /// properties (status PROCESSING_NEW). Other items are skipped, so external and already
        /// handled items get no map entry. Errors, including an unregistered guid or a guid already
        /// mapped, are shown and leave the status unchanged.
        /// </summary>
        private void createNewMFilesDocument(Object itemGuid)
        {
            string undumpedFile = null;
            try
            {
                Item item = (Item)repoItemsMap[itemGuid];
                Renvonix.Repository.ItemThumbnail thumbnail = item.thumbnail;
                setOverallStatus("Repository : " + repository.RepositoryIdentifier.getLocalizedName() + "\n\n" + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_INITIALIZING"));
                if (item.status == UNPROCESSED && thumbnail.ItemType != EXTERNAL_FILE_TYPE)
                {
                    Renvonix.Repository.RepositoryReference repoRef = thumbnail.RepositoryReference;

                    object[] results = repository.getItemCurrentWorkspace(userContext, thumbnail.RepositoryReference, false, false);
                    Renvonix.Utils.SerializedWorkspace workspace = (Renvonix.Utils.SerializedWorkspace)results[1];
                    Renvonix.Utils.Guid guid = repoRef.Guid;

                    if (context.getChkForDuplicates() == true)
                    {
                        undumpedFile = checkForDuplicate(thumbnail.Name, guid);
                    }
                    // checkForDuplicate returns "" when nothing matches, and the variable is null
                    // when the check is off; both lead to creating a new document.
                    if (String.IsNullOrEmpty(undumpedFile))
                    {
                        // 2. Create a new document for the item in the MFiles Vault.
                        Object newExtProps = Renvonix.Repository.VaultManager.getSingleton().createNewPropertiesSilent(workspace.getProperties(), context.getDestVaultName());

                        String extension = Renvonix.Repository.RepositoryReference.GetFileExtensionFromItemType(thumbnail.ItemType);
                        // The item-type extension starts with a dot, which is dropped before it is
                        // passed to createNewDocument.
                        extension = extension.Substring(1);
                        undumpedFile = Renvonix.Repository.VaultManager.getSingleton().createNewDocument(context.getDestVaultName(), thumbnail.Name, extension, newExtProps);
                        item.setStatus(PROCESSING_NEW);
                    }
                    else
                    {
                        item.setStatus(PROCESSING);
                    }
                    FileInfo file = new FileInfo(undumpedFile);
                    String justFileName = file.Name;
                    // Removes the extension by its first occurrence in the name. With no
                    // extension, Extension is empty, IndexOf returns 0 and the name becomes empty.
                    justFileName = justFileName.Substring(0, justFileName.IndexOf(file.Extension));
                    undumpedFile = file.DirectoryName;
                    int indexOfColon = undumpedFile.IndexOf(':');
                    undumpedFile = (undumpedFile.Substring(indexOfColon + 1)).Replace('\\', '/');
                    string hitFile = fileRepositoryIdentifier + ":" + undumpedFile + '/' + justFileName;

                    // 3. Update the repoRvrToVaultRvr Map
                    repoRvrToVaultRvrMap.Add(guid, hitFile);
                }
            }
            catch (System.Exception exception1)
            {
                System.Exception exception = exception1;
                MessageBox.Show(exception.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Searches the destination vault for documents matching the name and returns the first
        /// path whose file-repository item has the same guid, or "" when none does. Matches whose
        /// extension maps to item type 0, or that are empty documents, are skipped. A path without
        /// a dot makes Substring(-1) throw, which ends the search with a message box and "".
        /// </summary>
        private string checkForDuplicate(string name, Renvonix.Utils.Guid guid)
        {
            string fileName;
            try
            {
                Renvonix.Repository.RepositoryReference rr;
                Renvonix.Repository.ReferenceParser referenceParser;
                String filetype;
                Renvonix.Repository.ItemThumbnail thumb;
                int itemType;
                bool isEmpty;
                System.Collections.ArrayList matchingElements = Renvonix.Repository.VaultManager.getSingleton().searchForObjects(name, context.getDestVaultName());

                for (int i = 0; i < matchingElements.Count; ++i)
                {
                    fileName = (string)matchingElements[i];
                    rr = Renvonix.Repository.RepositoryReference.CreateReferenceFromFilePath(fileName);
                    referenceParser = new Renvonix.Repository.ReferenceParser(rr.ItemReference);
                    filetype = fileName.Substring(fileName.LastIndexOf(".")); // Extract ".ASM"
                    itemType = Renvonix.Repository.RepositoryReference.GetRenvonixFileTypeFromExtension(filetype);
                    isEmpty = Renvonix.Repository.VaultManager.getSingleton().isEmptydocument(context.getDestVaultName(), fileName);
                    if (itemType == 0 || isEmpty)
                    {
                        // Empty File. Skip
                        continue;
                    }

                    thumb = null;
                    rr = null;

                    rr = fileRepository.doesItemExist(userContext, referenceParser.FolderReference, referenceParser.ItemName, itemType);

                    if (rr != null)
                    {
                        thumb = fileRepository.GetItem(userContext, rr);
                        if (thumb.Guid.Equals(guid))
                        {
                            return (string)matchingElements[i];
                        }
                    }
                }
            }
            catch (System.Exception exception1)
            {
                System.Exception exception = exception1;
                MessageBox.Show(exception.Message, context.getTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return "";
        }

        /// <summary>
        /// Makes the item behind oldRvr known without registering the rest of its repository. It
        /// walks the current repository from its root but registers only the matching guid, and
        /// replaces tree. It returns true when the guid is in repoItemsMap afterwards, and false on
        /// any exception. It must run after openRepository for that repository.
        /// </summary>
        private bool InitializeRepoItem(Renvonix.Repository.RepositoryVersionReference oldRvr)
        {
            try
            {
                string s = ((Renvonix.Repository.RepositoryReference)oldRvr).RepositoryIdentifier + ":" + "/";
                Renvonix.Repository.FolderThumbnail folderThumbnail = repository.GetFolder(userContext, s);
                tree = new Folder(this, folderThumbnail, oldRvr);
                if (repoItemsMap[((Renvonix.Repository.RepositoryReference)oldRvr).Guid] != null)
                {
                    return true;
                }
            }
            catch (System.Exception throwable)
            {
                return false;
            }
            return false;

        }

        void clearCurrentStatus()
        {
            if (isCancelled)
            {
                return;
            }
            currentProgressLabel.Text = "";
            Application.DoEvents();
        }

        void clearOverallStatus()
        {
            if (isCancelled)
            {
                return;
            }
            overallStatusLabel.Text = "";
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the repository named by repositoryIdentifier, if any; errors from closing are
        /// ignored.
        /// </summary>
        void closeRepository()
        {
            try
            {
                if (service != null && repositoryIdentifier != null)
                {
                    service.closeRepository(repositoryIdentifier);
                }
            }
            catch (System.Exception e)
            {
            }

        }

        /// <summary>
        /// Copies every registered item in list order and checks for cancellation before each one.
        /// External items are copied as plain files. PROCESSING and PROCESSING_NEW items go through
        /// the versioned copy. Items left UNPROCESSED, for example after a failed document
        /// creation, are skipped. The loop re-reads repoItems.Count on each pass, so items appended
        /// by the constituent fixup during the loop are copied in the same run.
        /// </summary>
        private void copyItems(ExecuteMFilesPage page)
        {
            setOverallStatus("Repository : " + repository.RepositoryIdentifier.getLocalizedName() + "\n\n" + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_COPYING_REPOS"));
            currentProgressLabel.Text = "";
            // The bar is disabled here, although fixAndCopyWithVersions still advances its value.
            progressBar.Enabled = false;
            for (int i = 0; i < repoItems.Count; i++)
            {
                if (isCancelled == true)
                {
                    return;
                }
                Object o = repoItems[i];
                Item item = (Item)repoItemsMap[o];
                clearCurrentStatus();
                // The counter shown is the zero-based index, so the first item reads as 0 of the
                // total.
                addToCurrentStatus(Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_SAVING") + " " + (i) + " of " + repoItems.Count + ") :");
                addToCurrentStatus(item.thumbnail.Name);
                addToCurrentStatus(Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_TOTHE_VAULT"));

                if (item.thumbnail.ItemType == EXTERNAL_FILE_TYPE)
                {
                    item.copyExternalItems(page);
                }
                else if (item.status == PROCESSING || item.status == PROCESSING_NEW)
                {
                    item.fixAndCopyWithVersions(page);
                }
            }
            // A total of 0 disables the bar once copying ends.
            setupProgress(0);
            clearOverallStatus();

        }

        /// <summary>
        /// Logs this repository's migrated and failed counts, then its missing constituents. The
        /// counts are differences from the totals saved after the previous repository. If the
        /// context counters read 7 after the first repository and 12 after the second, the second
        /// logs 5 migrated.
        /// </summary>
        void createMissingConstituentsLogFile(StreamWriter logFile)
        {
            int migrated = context.getSuccessCount() - totalMigratedFileCount;
            int failed = context.getFailureCount() - totalFailedFileCount;
            totalMigratedFileCount = context.getSuccessCount();
            totalFailedFileCount = context.getFailureCount();

            logMessage(" " + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_MIGRATED") + migrated, logFile);
            logMessage("    ", logFile);
            logMessage(" " + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_FAILED_MIGRATE") + failed, logFile);
            logMessage("    ", logFile);
            logMessage(" " + Renvonix.Executive.Locale.LString.getLocalizedString("MIGRATION_MISSING_IN_REPOS") + context.getSelectedRepository().identifier.getLocalizedName(), logFile);
            logMessage("    ", logFile);
            processMissingPaths(logFile);
        }

        /// <summary>
        /// Groups missing paths by folder, taking everything before the last '/'; a path without
        /// '/' is its own folder. Folders are kept in first-seen order without duplicates and each
        /// path is kept once. Each folder is then logged followed by the last segment of its paths.
        /// For "/A/x.prt", "/A/y.asm" and "/B/z.prt" it logs /A with x.prt and y.asm, then /B with
        /// z.prt. Hashtable order leaves the order of names within a folder unspecified.
        /// </summary>
        private void processMissingPaths(StreamWriter logFile)
        {
            System.Collections.ArrayList data = new System.Collections.ArrayList();
            Hashtable paths = new Hashtable();

            string folderPath = "";
            string node = "";
            string key = "";
            for (int i = 0; i < repoItems.Count; i++)
            {
                Object repoItem = repoItems[i];
                Item item = (Item)repoItemsMap[repoItem];
                for (int j = 0; j < item.missingPathsFromConstituents.Count; j++)
                {
                    node = (string)item.missingPathsFromConstituents[j];
                    folderPath = node;
                    if (folderPath.LastIndexOf('/') >= 0)
                    {
                        folderPath = folderPath.Substring(0, folderPath.LastIndexOf('/'));
                    }
                    key = node;
                    if (false == data.Contains(folderPath))
                    {
                        data.Add(folderPath);
                    }
                    if (paths[key] == null)
                    {
                        paths.Add(key, folderPath);
                    }
                }
            }

            for (int i = 0; i < repoItems.Count; i++)
            {
                Object repoItem = repoItems[i];
                Item item = (Item)repoItemsMap[repoItem];
                for (int j = 0; j < item.missingPathsFromStepFile.Count; j++)
                {
                    node = (string)item.missingPathsFromStepFile[j];
                    folderPath = node;
                    if (folderPath.LastIndexOf('/') >= 0)
                    {
                        folderPath = folderPath.Substring(0, folderPath.LastIndexOf('/'));
                    }
                    key = node;
                    if (false == data.Contains(folderPath))
                    {
                        data.Add(folderPath);
                    }
                    if (paths[key] == null)
                    {
                        paths.Add(key, folderPath);
                    }
                }
            }

            for (int i = 0; i < data.Count; i++)
            {
                string folder = (string)data[i];
                logMessage("    " + folder, logFile);
                System.Collections.IEnumerator keys = paths.Keys.GetEnumerator();
                while (keys.MoveNext())
                {
                    node = (string)keys.Current;
                    if (folder.Equals(paths[node]))
                    {
                        logMessage("            - " + node.Substring(node.LastIndexOf("/") + 1), logFile);
                    }
                }
            }
        }

        /// <summary>
        /// Indents every line by two spaces and flushes immediately, so lines already logged reach
        /// the file even if a later step throws.
        /// </summary>
        private void logMessage(string logMessage, TextWriter w) {
            w.WriteLine("  {0}", logMessage);
            w.Flush();
        }

        /// <summary>
        /// Opens a compound file and throws ComFailException carrying the HRESULT for any non-zero
        /// result, then wraps the returned interface for the stream code above.
        /// </summary>
        public static com.ms.com.IStorage StgOpenStorage(string name, int priorityStorage, int mode, int snbPtr, int reserved)
        {
            com.ms.com.ILWrappers.IStorage storage;
            int result = nativeStgOpenStorage(name, priorityStorage, mode, snbPtr, reserved, out storage);
            if (result != 0)
            {
                throw new com.ms.com.ComFailException(result);
            }
            return com.ms.com.JCW.__IStorage_Helper.getJavaCOMInterfaceWrapper(storage);
        }

        public static int StgIsStorageFile(string filename)
        {
            return nativeStgIsStorageFile(filename);
        }

        /// <summary>
        /// Fixed layout of the page: the overall status label at the top, the detail label below it
        /// and the progress bar at the bottom, all inside a 450 by 270 control.
        /// </summary>
        private void initForm()
        {
            this.Size = new Size(new Point(450, 270));
            this.Text = "ExecutePage";

            this.overallStatusLabel.Location = new System.Drawing.Point(8, 8);
            this.overallStatusLabel.Size = new Size(new Point(432, 62));
            this.overallStatusLabel.TabIndex = 1;
            this.overallStatusLabel.TabStop = false;
            this.overallStatusLabel.Text = "Working...";

            this.currentProgressLabel.Location = new System.Drawing.Point(8, 104);
            this.currentProgressLabel.Size = new Size(new Point(432, 112));
            this.currentProgressLabel.TabIndex = 0;
            this.currentProgressLabel.TabStop = false;
            this.currentProgressLabel.Text = "Working...";

            this.progressBar.Location = new System.Drawing.Point(8, 224);
            this.progressBar.Size = new Size(new Point(432, 16));
            this.progressBar.TabIndex = 2;
            this.progressBar.Text = "progressBar1";

            this.Controls.AddRange(new Control[]
				{
					this.progressBar,
					this.currentProgressLabel,
					this.overallStatusLabel
				});
            this.ResumeLayout(false);
        }
    }
}
