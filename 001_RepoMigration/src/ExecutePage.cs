/*
 * Migrates the selected design repository into a file-system repository as one wizard step,
 * reporting progress on two labels and a progress bar. execute opens the source repository and a
 * file repository whose identifier comes from the root directory's drive or share. It builds an
 * in-memory tree of Folder and Item objects that mirrors the source folders, creates matching
 * directories, then copies the items depth-first. Items register themselves by GUID in shared maps
 * while the tree is built, so later rewriting of constituent references can find any item in the
 * tree. Items of type 5 are copied as is. Others have their profile and STEP_DATA stream
 * rewritten, and references that match no item are listed in the log after the counts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using com.renvonix.repository;
using com.renvonix.repository.server;
using com.renvonix.admin;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.com;
using Array = com.fenvovio.jgl.Array;


public partial class ExecutePage : System.Windows.Forms.UserControl, IPage
{
	/// <summary>
	/// HRESULT and flag values for the OLE32 structured-storage calls; the two STGM flags are ORed
	/// together to open both the storage and its stream for exclusive read/write.
	/// </summary>
	private const int S_OK = 0;
	private const int STGM_READWRITE = 0x00000002;
	private const int STGM_SHARE_EXCLUSIVE = 0x00000010;
	private const int STATFLAG_NONAME = 1;
	private const int STREAM_SEEK_SET = 0;
	private const int STGC_DEFAULT = 0;

	private Context context;
	/// <summary>
	/// Maps each item's GUID to its Item. The Item constructor fills it while the tree is built,
	/// and it is read when constituent references are resolved and when missing paths are listed.
	/// </summary>
	private HashMap itemMap = new HashMap();
	/// <summary>
	/// GUIDs in the order the items were constructed, giving processMissingPaths a fixed walk over
	/// itemMap.
	/// </summary>
	private Sequence repoItems = new Array();
	private static HashMap mFilesPathMap = null;
	private UserContext userContext;
	private RepositoryService service;
	private RepositoryIdentifier repositoryIdentifier;
	private com.renvonix.repository.server.Repository repository;
	private RepositoryIdentifier fileRepositoryIdentifier;
	private IRepository fileRepository;
	private Folder tree;
	private int progress;
	/// <summary>
	/// Snapshot of the context's success and failure counts at the last summary; the summary
	/// reports only what was added since this snapshot.
	/// </summary>
	private static int totalMigratedFileCount;
	private static int totalFailedFileCount;

	public System.ComponentModel.Container components = new System.ComponentModel.Container();
	public System.Windows.Forms.Label overallStatusLabel = new System.Windows.Forms.Label();
	public System.Windows.Forms.Label currentProgressLabel = new System.Windows.Forms.Label();
	public System.Windows.Forms.ProgressBar progressBar = new System.Windows.Forms.ProgressBar();

	/// <summary>
	/// Returns the raw HRESULT; callers compare it with S_OK rather than treating it as a boolean.
	/// </summary>
	[DllImport("OLE32", EntryPoint = "StgIsStorageFile", CharSet = CharSet.Unicode)]
	private static extern int NativeStgIsStorageFile(string filename);

	[DllImport("OLE32", EntryPoint = "StgOpenStorage", CharSet = CharSet.Auto)]
	private static extern int NativeStgOpenStorage([MarshalAs(UnmanagedType.BStr)] string name, int priorityStorage, int mode, int snbPtr, int reserved, [MarshalAs(UnmanagedType.Interface)] out com.ms.com.ILWrappers.IStorage storage);


	public ExecutePage(Context context)
	{
		this.context = context;
		initForm();
	}

	#region IPage Members

	/// <summary>
	/// Advancing is not blocked here; execute disables and re-enables the Next button itself around
	/// the run.
	/// </summary>
	public virtual bool canAdvance()
	{
		return true;
	}

	private Boolean isCancelled = false;
	/// <summary>
	/// Only raises a flag. The status helpers stop touching the UI and Folder.copyItems stops
	/// before the next item or folder; an item already being copied finishes, and makeDirs does not
	/// check the flag.
	/// </summary>
	public virtual bool cancel()
	{
		isCancelled = true;
		return isCancelled;
	}

	#endregion


	/// <summary>
	/// Runs the whole migration synchronously, relying on Application.DoEvents in the status
	/// helpers to keep the form responsive. Order matters: openRepository sets the repository, user
	/// context and file repository identifier that building the tree needs. The tree must exist
	/// before directories are made and items copied, and the summary reads lists that are filled
	/// during copying. Any exception is shown in a message box and gives false.
	/// </summary>
	public virtual bool execute()
	{
		try
		{
			context.setNextEnabled(false);
			context.setBackEnabled(false);
			context.initializeLogFile();
			// A provisional 100-step bar for the opening phase; buildTree replaces it with one
			// sized to the item count.
			setupProgress(100);
			incrementProgress();

			// With both snapshots at zero, this run's summary reports the context's full success
			// and failure counts.
			totalMigratedFileCount = 0;
			totalFailedFileCount = 0;

			RepositoryInformation ri = context.getSelectedRepository();
			string message = " " + com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_PROCESSING") + " " + ri.identifier.getLocalizedName();
			logMessage(message, context.logFile);
			message = "=========================================================================";
			logMessage(message, context.logFile);

			openRepository();
			incrementProgress();

			buildTree();
			incrementProgress();

			makeFileSystem();
			copyItems();

			// Runs after copyItems because the missing-constituent lists it prints are filled
			// while items are copied; the log is closed only on this path.
			createMissingConstituentsLogFile(context.logFile);
			context.logFile.Close();

			return true;
		}
		catch (Exception exception)
		{
			System.Windows.Forms.MessageBox.Show(exception.Message, context.getTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return false;
		}
		finally
		{
			// Runs on success and failure alike, so the wizard buttons come back and the source
			// repository is closed even when a step throws.
			context.setNextEnabled(true);
			context.setBackEnabled(true);
			closeRepository();
		}
	} 

	/// <summary>
	/// Logs the migrated and failed counts as differences between the context's counters and the
	/// static snapshot, then moves the snapshot forward. For example, a success count of 12 with a
	/// snapshot of 0 logs 12 and stores 12.
	/// </summary>
	private void createMissingConstituentsLogFile(StreamWriter logFile)
	{	
		int numberMigrated;
		int numberNotMigrated;

		numberMigrated = context.getSuccessCount() - totalMigratedFileCount;
		numberNotMigrated = context.getFailureCount() - totalFailedFileCount;
		totalMigratedFileCount = context.getSuccessCount();
		totalFailedFileCount = context.getFailureCount();
		logMessage(" " + com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_MIGRATED") + numberMigrated, logFile);
		logMessage("    ", logFile);
		logMessage(" " + com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_FAILED_MIGRATE") + numberNotMigrated, logFile);
		logMessage("    ", logFile);
		logMessage(" " + com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_MISSING_IN_REPOS") + context.getSelectedRepository().identifier.getLocalizedName(), logFile);
		logMessage("    ", logFile);

		processMissingPaths(logFile);
	}

	/// <summary>
	/// Groups every missing reference by folder and logs each folder followed by the names missing
	/// from it. Both loops in step 1 take the folder as the text before the last '/', so
	/// 'r:/a/b/part.ext' gives 'r:/a/b', and a reference with no '/' is its own folder. folderList
	/// keeps the folders unique in first-seen order, and the cross-reference map keeps the first
	/// folder recorded for each full reference.
	/// </summary>
	private void processMissingPaths(StreamWriter logFile)
	{
		//Step 1 - get unique Folder list from references:
		Array folderList = new Array();
		HashMap missingPathCrossReference = new HashMap();
		string missingPathName = "";
		string fullReference = "";
		string folderReference = "";

		for (int iIndex = 0; iIndex < repoItems.size(); iIndex++)
		{
			object o = repoItems.at(iIndex);
			Item repoItem = (Item) itemMap.get(o);

			for (int iParmPathsIndex = 0; iParmPathsIndex < repoItem.missingPathsFromConstituents.size(); iParmPathsIndex++)
			{
				fullReference = (string) repoItem.missingPathsFromConstituents.at(iParmPathsIndex);
				missingPathName = fullReference;
				if (missingPathName.LastIndexOf('/') >= 0)
				{
					missingPathName = missingPathName.Substring(0, (missingPathName.LastIndexOf('/')));
				}

				folderReference = fullReference;
				if (!folderList.contains(missingPathName))
				{
					folderList.add(missingPathName);
				}
				if (missingPathCrossReference.get(folderReference) == null)
				{
					missingPathCrossReference.add(folderReference, missingPathName);
				}
			}
		}

		for (int iIndex = 0; iIndex < repoItems.size(); iIndex++)
		{
			object o = repoItems.at(iIndex);
			Item repoItem = (Item) itemMap.get(o);

			for (int iReferences = 0; iReferences < repoItem.missingPathsFromStepFile.size(); iReferences++)
			{
				fullReference = (string) repoItem.missingPathsFromStepFile.at(iReferences);
				missingPathName = fullReference;
				if (missingPathName.LastIndexOf('/') >= 0)
				{
					missingPathName = missingPathName.Substring(0, (missingPathName.LastIndexOf('/')));
				}

				folderReference = fullReference;
				if (!folderList.contains(missingPathName))
				{
					folderList.add(missingPathName);
				}
				if (missingPathCrossReference.get(folderReference) == null)
				{
					missingPathCrossReference.add(folderReference, missingPathName);
				}
			}
		}


		//Step 2 print out folder's and their missing parts
		for(int folderIndex = 0; folderIndex < folderList.size(); folderIndex++)
		{
			string paths = (String)folderList.at(folderIndex);
			logMessage("    " + paths, logFile);

			// Enumerates the references the map yields for this folder. Each is printed as the
			// text after its last '/', so 'r:/a/b/part.ext' prints 'part.ext', and a reference
			// with no '/' prints whole because LastIndexOf gives -1.
			java.util.Enumeration enu = missingPathCrossReference.keys(paths);
			while (enu.hasMoreElements())
			{
				folderReference = (string)enu.nextElement();
				logMessage("            - " + folderReference.Substring(folderReference.LastIndexOf('/')+1), logFile);
			}
		}
	} 

	/// <summary>
	/// Indents every line by two spaces and flushes at once, so the log keeps what was written if a
	/// later step throws.
	/// </summary>
	private void logMessage(string logMessage, TextWriter w)
	{
		w.WriteLine("  {0}", logMessage);
		w.Flush();
	}

	/// <summary>
	/// Appends the line after a blank line to the running status text, then pumps messages so the
	/// label repaints during the long copy; does nothing once cancelled.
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
		System.Windows.Forms.Application.DoEvents();
	} 

	/// <summary>
	/// Building the root Folder loads the whole tree and fills itemMap and repoItems, so the bar
	/// can then be sized to three setup steps plus one per item. For example, 10 items give a
	/// maximum of 13: the three increments below reach 3, and each copyItem adds one to reach 13.
	/// </summary>
	private void buildTree()
	{
		currentProgressLabel.Text = "";
		string rootReference = context.getSelectedRepository().identifier.ToString() + ":" + "/";
		FolderThumbnail rootFolder = repository.getFolder(userContext, rootReference);
		tree = new Folder(this, context.getRootDir(), rootFolder);

		setupProgress(3 + itemMap.size());
		incrementProgress();  // tell user we're really started!
		incrementProgress();  // to compensate for collecting folder names
		incrementProgress();  // and building tree...
        
		clearOverallStatus();
	} 

	private void clearCurrentStatus()
	{
		if (isCancelled)
		{
			return;
		}

		currentProgressLabel.Text = "";
		System.Windows.Forms.Application.DoEvents();
	}

	private void clearOverallStatus()
	{
		if (isCancelled)
		{
			return;
		}

		this.overallStatusLabel.Text = "";
		System.Windows.Forms.Application.DoEvents();
	}

	/// <summary>
	/// Ignores any failure to close, so closing from execute's finally block cannot throw.
	/// </summary>
	private void closeRepository()
	{
		try
		{
			if (service != null && repositoryIdentifier != null)
			{
				service.closeRepository(repositoryIdentifier);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Copies the items depth-first through the tree, then resets the bar with a total of zero,
	/// which disables it.
	/// </summary>
	private void copyItems()
	{
		setOverallStatus("Repository : " + repository.getRepositoryIdentifier().getLocalizedName()
			 + "\n\n" + com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_REPO_FILE"));
		currentProgressLabel.Text = "";
		progressBar.Enabled = false;

		java.io.File rootDir = context.getRootDir();
		tree.copyItems();

		setupProgress(0);
		clearOverallStatus();
	}

	/// <summary>
	/// Caps the count at the bar's Maximum, so surplus calls cannot set Value out of range.
	/// </summary>
	private void incrementProgress()
	{

		if (isCancelled)
		{
			return;
		}

		if (progress < progressBar.Maximum)
		{
			progress++;
		}
			
		progressBar.Value = progress;
	}

	/// <summary>
	/// Creates the target directories from the tree before any item is written into them.
	/// </summary>
	private void makeFileSystem()
	{
		setOverallStatus(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_CREATE_FOLDERS"));
		currentProgressLabel.Text = "";
		progressBar.Enabled = false;

		tree.makeDirs();

		clearOverallStatus();
	}

	/// <summary>
	/// Opens the selected source repository as its owner and prepares the file repository that
	/// receives the items. The service address comes from the root directory: a share path such as
	/// \\srv\share\out gives //srv, and a drive path such as C:\out gives C.
	/// </summary>
	private void openRepository()
	{
		setOverallStatus(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_OPEN_REPOS"));
		clearCurrentStatus();
		progressBar.Enabled = false;

		RepositoryInformation ri = context.getSelectedRepository();
		repositoryIdentifier = ri.identifier;
		BoundUser u = new BoundUser(ri.owner, "www.vendor.example");
		userContext = new UserContext(u, com.renvonix.net.Orb.getSingleton().getLocalPeerEndPoint(), true);

		service = new RepositoryService(new string[0]);
		DesignRepositoryThumbnail drt = service.openRepository(u, ri.identifier, ri.location.getAbsolutePath(),
			null, true, false);
		repository = (com.renvonix.repository.server.Repository) drt.getDesignRepository();

		String filesPath = context.getRootDir().getAbsolutePath();
		com.renvonix.utils.Guid guidForFileSystem = RepositoryProviderManager.getSingleton().getGuidForFileSytem();
		string serviceAddr;
		int nDirDelim;
		// A share path needs a backslash after the server name and a drive path needs a colon;
		// otherwise IndexOf returns -1 and Substring throws.
		if(filesPath.StartsWith(@"\\")) // registered share uri?
		{
			nDirDelim = filesPath.IndexOf(@"\", 2);
			serviceAddr = filesPath.Substring(0, nDirDelim);
			serviceAddr = serviceAddr.Replace('\\', '/');
		}
		else
		{
			nDirDelim = filesPath.IndexOf(":");
			serviceAddr = filesPath.Substring(0, nDirDelim);
		}

		fileRepositoryIdentifier =
			new RepositoryIdentifier(
			guidForFileSystem,
			serviceAddr,
			"", 1 );

		string userName = com.ms.wfc.app.SystemInformation.getUserName();
		// The file repository provider is registered under the user name from SystemInformation
		// before the repository is requested from the provider manager.
		RepositoryProviderManager.getSingleton().registerFileRepositoryProvider( new com.renvonix.repository.server.FileRepository.FileRepositoryProvider(userName) ) ;
		fileRepository = RepositoryProviderManager.getSingleton().getRepository( userContext, fileRepositoryIdentifier ) ;

		clearOverallStatus();
	} 

	private void setOverallStatus(string status)
	{
		if (isCancelled)
		{
			return;
		}

		this.overallStatusLabel.Text = status;
		System.Windows.Forms.Application.DoEvents();
	}

	/// <summary>
	/// Restarts the bar at zero. A total of zero disables it and leaves Minimum and Maximum as they
	/// were; any other total becomes the new Maximum.
	/// </summary>
	private void setupProgress(int total)
	{
		if (isCancelled)
		{
			return;
		}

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
		System.Windows.Forms.Application.DoEvents();
	}

	/// <summary>
	/// Opens a compound file and returns its wrapped IStorage; a failing HRESULT is thrown as
	/// ComFailException carrying that code instead of being returned.
	/// </summary>
	public static IStorage StgOpenStorage(string name, int priorityStorage, int mode, int snbPtr, int reserved)
	{
		com.ms.com.ILWrappers.IStorage storage;
		int result = NativeStgOpenStorage(name, priorityStorage, mode, snbPtr, reserved, out storage);
		if (result != S_OK)
		{
			throw new ComFailException(result);
		}
		return com.ms.com.JCW.__IStorage_Helper.getJavaCOMInterfaceWrapper(storage);
	}

	public static int StgIsStorageFile(string filename)
	{
		return NativeStgIsStorageFile(filename);
	}

	/// <summary>
	/// Lays out the fixed-size page with the overall status at the top, the per-item status in the
	/// middle and the progress bar along the bottom. Both labels show 'Working...' until the first
	/// status call.
	/// </summary>
	private void initForm()
	{
		this.Size = new System.Drawing.Size(450, 270);
		this.Text = "ExecutePage";

		overallStatusLabel.Location = new System.Drawing.Point(8, 8);
		overallStatusLabel.Size = new System.Drawing.Size(432, 62);
		overallStatusLabel.TabIndex = 1;
		overallStatusLabel.TabStop = false;
		overallStatusLabel.Text = "Working...";

		currentProgressLabel.Location = new System.Drawing.Point(8, 104);
		currentProgressLabel.Size = new System.Drawing.Size(432, 112);
		currentProgressLabel.TabIndex = 0;
		currentProgressLabel.TabStop = false;
		currentProgressLabel.Text = "Working...";

		progressBar.Location = new System.Drawing.Point(8, 224);
		progressBar.Size = new System.Drawing.Size(432, 16);
		progressBar.TabIndex = 2;

		this.Controls.AddRange(new System.Windows.Forms.Control[] {
			progressBar,
			currentProgressLabel,
			overallStatusLabel});
		this.ResumeLayout(false);
	}

	
	/// <summary>
	/// One source folder and its contents, mirrored to a directory. Its constructor recursively
	/// builds the child Folders and Items, so constructing the root loads the whole repository tree
	/// before anything is written.
	/// </summary>
	private class Folder : Object
	{
		private ExecutePage _enclosing;
		public readonly java.io.File thisDir;
		public readonly FolderThumbnail thumbnail;
		public readonly Array folders;
		public readonly Array items;

		/// <summary>
		/// Recycle-bin folders are skipped, so their contents are neither created nor copied. Each
		/// child folder and each item is fetched again from the repository by reference before use,
		/// and each child directory is named after the fetched folder.
		/// </summary>
		public Folder(ExecutePage enclosingInstance, java.io.File thisDir, FolderThumbnail thumbnail):base()
		{
			this._enclosing = enclosingInstance;
			this.folders = new Array();
			this.items = new Array();
			this.thisDir = thisDir;
			this.thumbnail = thumbnail;

			//collect sub folders
			Sequence subFolders = thumbnail.getFolders();
			for (int ifolder = 0; ifolder < subFolders.size(); ifolder++)
			{
				FolderThumbnail folderThumbnail = (FolderThumbnail) subFolders.at(ifolder);
				if (folderThumbnail.isRecycleBin())
				{
					continue;
				}

				String reference = folderThumbnail.getReference();
				folderThumbnail = enclosingInstance.repository.getFolder(enclosingInstance.userContext, reference);

				java.io.File folderDir = new java.io.File(thisDir, folderThumbnail.getName());
				folders.add(new Folder(enclosingInstance, folderDir, folderThumbnail));
			}

			//collect items
			Sequence itemThumbnails = thumbnail.getItems();
			for (int iitem = 0; iitem < itemThumbnails.size(); iitem++)
			{
				ItemThumbnail itemThumbnail = (ItemThumbnail) itemThumbnails.at(iitem);
				RepositoryReference reference = itemThumbnail.getRepositoryReference();
				itemThumbnail = enclosingInstance.repository.getItem(enclosingInstance.userContext, reference);
				items.add(new Item(enclosingInstance, thisDir, itemThumbnail));
			}
		} // end of constructor

		/// <summary>
		/// Copies this folder's items before descending into its subfolders. Cancellation is
		/// checked before each item and each subfolder; once a nested call returns on cancel, each
		/// parent loop also returns at its next check.
		/// </summary>
		public virtual void copyItems()
		{
			for (int iitem = 0; iitem < items.size(); iitem++)
			{
				if (_enclosing.isCancelled)
				{
					return;
				}
				Item item = (Item) items.at(iitem);
				item.copyItem();
			}

			for (int ifolder = 0; ifolder < folders.size(); ifolder++)
			{
				if (_enclosing.isCancelled)
				{
					return;
				}
				Folder folder = (Folder) folders.at(ifolder);
				String name = folder.thumbnail.getName();
				folder.copyItems();
			}
		}

		/// <summary>
		/// Creates this directory before its children because mkdir makes only one level. The
		/// result of mkdir is not checked, so an existing directory is simply reused.
		/// </summary>
		public virtual void makeDirs()
		{
			thisDir.mkdir();
			for (int ifolder = 0; ifolder < folders.size(); ifolder++)
			{
				Folder folder = (Folder) folders.at(ifolder);
				String name = folder.thumbnail.getName();
				folder.makeDirs();
			}
		}


	} //End of Folder (Private Class)

	private partial class Item : Object
	{
		private ExecutePage _enclosing;	
		//
		public readonly java.io.File parentDir;
		public readonly ItemThumbnail thumbnail;
		/// <summary>
		/// The item's reference in the file repository, built in the constructor;
		/// fixupProfileConstituents of other items points their constituents at it.
		/// </summary>
		public readonly String itemReference;
		/// <summary>
		/// Missing-reference lists that processMissingPaths reads after copying.
		/// fixupProfileConstituents adds to missingPathsFromConstituents the display path of each
		/// constituent whose GUID matches no item.
		/// </summary>
		public Sequence missingPathsFromStepFile = new Array();
		public Sequence missingPathsFromConstituents = new Array();


		/// <summary>
		/// Registers the item by GUID first, so every item in the tree can be found once the root
		/// Folder is built. The parent path relative to its drive or share becomes part of the
		/// reference: C:\out\sub gives /out/sub and \\srv\share\sub gives /share/sub. An item named
		/// part therefore gets the file repository identifier followed by :/out/sub/part.
		/// </summary>
		public Item(ExecutePage enclosingInstance, java.io.File parentDir, ItemThumbnail thumbnail):base()
		{
			this._enclosing = enclosingInstance;
			this.parentDir = parentDir;
			this.thumbnail = thumbnail;

			enclosingInstance.repoItems.add(thumbnail.getGuid());
			enclosingInstance.itemMap.put(thumbnail.getGuid(), this);

			String partialFilePath = null;
			partialFilePath = parentDir.getAbsolutePath();
			int nDirDelim;
			String serviceAddr;
			if (partialFilePath.StartsWith(@"\\")) // registered share uri?
			{
				nDirDelim = partialFilePath.IndexOf(@"\", 2);
				serviceAddr = partialFilePath.Substring(0, nDirDelim);
				serviceAddr = serviceAddr.Replace('\\', '/');
				partialFilePath = partialFilePath.Substring(partialFilePath.IndexOf(@"\", 2));
				partialFilePath = partialFilePath.Replace('\\', '/');
			}
			else
			{
				nDirDelim = partialFilePath.IndexOf(":");
				serviceAddr = partialFilePath.Substring(0, nDirDelim);
				partialFilePath = partialFilePath.Substring(partialFilePath.IndexOf(":") + 1);
				partialFilePath = partialFilePath.Replace('\\', '/');
			}

			itemReference = enclosingInstance.fileRepositoryIdentifier.ToString() + ":" + partialFilePath + '/' + thumbnail.getName();
		} // end of constructor

		/// <summary>
		/// Copies one item and records the outcome in the context. Any exception is written to
		/// standard error and noted as a failure instead of stopping the run. Progress advances
		/// once per item either way, which fills the per-item slots that buildTree reserved.
		/// </summary>
		public virtual void copyItem()
		{
			try
			{
				// The workspace is the second element of the returned pair; its properties and
				// storage file are what get rewritten below.
				Pair p = _enclosing.repository.getItemCurrentWorkspace(_enclosing.userContext, thumbnail.getRepositoryReference(), false, false);
				SerializedWorkspace workspace = (SerializedWorkspace) p.second;
				Profile profile = workspace.getProperties();
				java.io.File storageFile = workspace.getStorageFile();

				_enclosing.addToCurrentStatus(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_SAVINGFILE"));
				_enclosing.addToCurrentStatus(thumbnail.getName());
				_enclosing.addToCurrentStatus(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOTHE_FILE"));

				#region if file type is a STEP file - no need to fix up constituents
				if (thumbnail.getItemType() == 5)
				{
					//copy file as is to new location
					com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(this.itemReference);
					// Type 5 items are copied byte for byte, overwriting any existing file at the
					// display path derived from this item's file-repository reference.
					string newFilePath = referenceParser.getFolderReferenceForDisplay() + referenceParser.getItemName();
					com.ms.wfc.io.File.copyOver(storageFile.getAbsolutePath(), newFilePath);
				} 
					#endregion
				else
				{
					//create map of old to new references
					HashMap crossMap = new HashMap();


					//first change profile to contain correct constituentReferences
					fixupProfileConstituents(profile, crossMap);

					//then go through STEP file to change the references internal to the file
					fixupStorageFileConstituents( storageFile, crossMap );
				
					//then save it out to the new repository
					workspace = new SerializedWorkspace(storageFile, profile);
					// The profile fix-up runs before the storage-file fix-up because it fills
					// crossMap, which the stream passes use. The new item is created under the
					// same GUID that other items' rewritten references carry.
					_enclosing.fileRepository.createItem(_enclosing.userContext, itemReference, 
						thumbnail.getGuid(), workspace, "");
				}

				// Reached only when no exception occurred above, so this counts successes only.
				_enclosing.context.noteItemConverted(thumbnail.getItemType());

			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.ToString());
				_enclosing.context.noteItemFailure(thumbnail.getItemType(), thumbnail.getName(), e.Message);
			}
			_enclosing.clearCurrentStatus();
			_enclosing.incrementProgress();
		}

		/// <summary>
		/// Rebuilds the profile's 'constituents' entry. Keys are old references: a non-empty value
		/// is a replacement, recorded in crossMap as old to new and used in place of the key, and
		/// an empty value keeps the old reference. Each result is matched by GUID against itemMap.
		/// A match is rewritten to that item's file-repository reference with the same GUID,
		/// version and type. No match keeps the reference and adds its display path plus type
		/// extension to missingPathsFromConstituents. If the entry is not a Profile, nothing
		/// changes.
		/// </summary>
		private void fixupProfileConstituents(Profile profile, HashMap crossMap)
		{
			Object o = profile.getValue("constituents");
			Object designproperties = profile.getValue("standardDesignProperties");
			if (o is Profile)
			{
				Profile constituents = (Profile) o;
				Array newRefs = new Array();
								
				#region Create Array of new parts (going missing too)
				java.util.Enumeration parmReferences = constituents.getKeys();
				while (parmReferences.hasMoreElements())
				{
					String parmReference = (String) parmReferences.nextElement();
					String newReference = (String) constituents.getValue(parmReference);
					
					RepositoryVersionReference newRepositoryVersionReference = null;
					if (newReference.Length == 0)
					{
						newRepositoryVersionReference = RepositoryVersionReference.fromString(parmReference);
					}
					else
					{
						RepositoryVersionReference serverRepositoryVersionReference = RepositoryVersionReference.fromString(parmReference);
						newRepositoryVersionReference = RepositoryVersionReference.fromString(newReference);
						crossMap.put(serverRepositoryVersionReference, newRepositoryVersionReference);
					}
					newRefs.add(newRepositoryVersionReference);             
				}
				#endregion

				//Overwrite the old design's profile parts name
				//with their new names (if no new name associated with the part name [e.g. part doesn't exist] use empty string)
				Profile newConstituents = new Profile();
				for (int refIndex = 0; refIndex < newRefs.size(); refIndex++)
				{
					RepositoryVersionReference reference = (RepositoryVersionReference) newRefs.at(refIndex);
					com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(reference.getItemReference());

					com.renvonix.utils.Guid uniqueKey = reference.getGuid();
					Item item = (Item) _enclosing.itemMap.get(uniqueKey);
					if (item == null)  //then there was no match found - need to add missing reference to update tree
					{
						//Generate a proper itemReference (item may be a drawingRef)
						String fileExtension = RepositoryReference.getFileExtensionFromItemType(reference.getItemType());
						missingPathsFromConstituents.add(referenceParser.getFolderReferenceForDisplay() + referenceParser.getItemName() + fileExtension);
						newConstituents.setValue(reference.toArchivableString(), "");
					}
					else
					{
						RepositoryVersionReference newReference = new RepositoryVersionReference(item.itemReference,
							uniqueKey, reference.getVersionNumber(), reference.getItemType());
						newConstituents.setValue(newReference.toArchivableString(), "");
					}
				}

				// Every new reference is stored as a key with an empty value, so the old-to-new
				// mapping survives only in crossMap.
				profile.setValue("constituents", newConstituents);
			}
		}

		/// <summary>
		/// Rewrites the STEP_DATA stream in five chained passes. A pass that changes something
		/// returns true with its output in newBuffer; otherwise buffer is carried on unchanged, so
		/// each pass sees the latest text. The stream is rewritten only if at least one pass
		/// changed it. A file that is not a compound file throws, and copyItem records that as a
		/// failure.
		/// </summary>
		private void fixupStorageFileConstituents(java.io.File storageFile, HashMap crossMap)
		{
			if (ExecutePage.StgIsStorageFile(storageFile.getAbsolutePath()) != S_OK)
			{
				throw new System.Exception("File is not a compound file");
			}

			// The storage and its stream are both opened with exclusive share mode, so no other
			// opener can share the file until both are released below.
			IStorage storage = ExecutePage.StgOpenStorage(storageFile.getAbsolutePath(), 0, STGM_READWRITE | STGM_SHARE_EXCLUSIVE, 0, 0);
			IStream dataStream = storage.OpenStream("STEP_DATA", 0, STGM_READWRITE | STGM_SHARE_EXCLUSIVE, 0);
			Array buffer = new Array();
			Array newBuffer = new Array();
			// Shared by the reference pass and the inclusion pass.
			HashMap missingPaths = new HashMap();

			streamToArray(dataStream, buffer);
			bool isModified = false;

			//1. process STRING_VALUE_PAIRS
			if (processSTRINGVALUEPAIR(buffer, newBuffer, crossMap) == true)
			{
				isModified = true;
			}
			else
			{
				newBuffer = buffer;
			}
			buffer = newBuffer;
			newBuffer = new Array();

			//2. Process REPOSITORY_VERSION_REFERENCE
			if (processREPOSITORYVERSIONREFERENCE(buffer, newBuffer, missingPaths, crossMap) == true)
			{
				isModified = true;
			}
			else
			{
				newBuffer = buffer;
			}
			buffer = newBuffer;
			newBuffer = new Array();

			//3. Process DESIGN_INCLUSION
			if (processDESIGNINCLUSION(buffer, newBuffer, missingPaths, crossMap) == true)
			{
				isModified = true;
			}
			else
			{
				newBuffer = buffer;
			}
			buffer = newBuffer;
			newBuffer = new Array();

			//4. Process DIMENSION_POOL
			if (processDIMENSIONPOOL(buffer, newBuffer, crossMap) == true)
			{
				isModified = true;
			}
			else
			{
				newBuffer = buffer;
			}
			buffer = newBuffer;
			newBuffer = new Array();

			//5. Process BOM_RECORD_ID
			if (processBOMRECORDID(buffer, newBuffer, crossMap) == true)
			{
				isModified = true;
			}
			else
			{
				newBuffer = buffer;
			}

			if (isModified == true)
			{
				arrayToStream(dataStream, newBuffer);
			}

			ComLib.release(dataStream);
			ComLib.release(storage);
		}

		/// <summary>
		/// Reads the stream's full size, taken from Stat, in chunks of up to 4096 bytes, then
		/// splits the bytes into lines, replacing any earlier contents of lines. The lines come
		/// back without terminators, and arrayToStream adds CRLF again.
		/// </summary>
		private void streamToArray(IStream comStream, Array lines)
		{
			STATSTG ss = new STATSTG();
			comStream.Stat(ss, STATFLAG_NONAME);

			sbyte[] bytes = new sbyte[4096];
			java.io.ByteArrayOutputStream byteArrayOutputStream = new java.io.ByteArrayOutputStream();
			int nRead = 0;

			// The size is narrowed to int, so the loop assumes the stream length fits in an int.
			int nToRead = (int)ss.cbSize;
			while (nToRead > 0)
			{
				nRead = comStream.Read(bytes, 0, nToRead >= bytes.Length ? bytes.Length : nToRead);
				// A read count of -1 is treated as the stream ending before its reported size.
				if (nRead == -1)
				{
					throw new System.Exception("Unexpected end-of-file");
				}

				byteArrayOutputStream.write(bytes, 0, nRead);

				nToRead -= nRead;
			}
			sbyte [] javaStyleBytes = byteArrayOutputStream.toByteArray();

			java.io.ByteArrayInputStream byteArrayInputStream = new java.io.ByteArrayInputStream(javaStyleBytes);
			java.io.DataInputStream inStream = new java.io.DataInputStream(byteArrayInputStream);

			// Read in all the lines
			lines.clear();
			String line;
			while ((line = inStream.readLine()) != null)
			{
				lines.add(line);
			}
		}

		/// <summary>
		/// Truncates the stream, writes each line followed by CRLF using code page 28591, then
		/// commits. Every line ends with CRLF, including the last.
		/// </summary>
		private void arrayToStream(IStream comStream, Array lines)
		{
			comStream.Seek(0, STREAM_SEEK_SET);
			comStream.SetSize(0);

			for (int lineindex = 0; lineindex < lines.size(); lineindex++)
			{
				String line = (String) lines.at(lineindex);
				line = line + "\r\n";
				sbyte[] lineBytes = (sbyte[])(object)Encoding.GetEncoding(28591).GetBytes(line);
				comStream.Write(lineBytes, 0, lineBytes.Length);
			}

			comStream.Commit(STGC_DEFAULT);
		}

		/// <summary>
		/// Wraps the text in single quotes and doubles any embedded quote, so it's becomes 'it''s'.
		/// </summary>
		private String quoteString(String text)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			char[] chars = text.ToCharArray();
			stringBuffer.append('\'');
			for (int i = 0; i < chars.Length; i++)
			{
				char c = chars[i];
				if (c == '\'')
				{
					stringBuffer.append('\'');
				}
				stringBuffer.append(c);
			}
			stringBuffer.append('\'');
			return stringBuffer.ToString();
		}

		/// <summary>
		/// Splits a parameter list on commas that are outside quotes and outside parentheses. For
		/// example, a,(b,c),'d,e' gives three parts: a, (b,c) and 'd,e'. A doubled quote toggles
		/// the quote state twice and leaves it unchanged, matching quoteString. An empty trailing
		/// part is dropped, so a followed by a comma gives one part, and empty input gives none.
		/// </summary>
		private String[] parseParms(String what, string parmLine)
		{
			// get the parameters delimited by commas quote aware
			Array parms = new Array();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			int nParen         = 0;
			int nQuote         = 0;
			char[] parmChars = parmLine.ToCharArray();
			for (int index = 0; index < parmChars.Length; index++)
			{
				char c = parmChars[index];
				switch (c)
				{
					case '(':
						stringBuffer.append(c);
						nParen++;
						break;
					case ')':
						stringBuffer.append(c);
						nParen--;
						break;
					case '\'':
						stringBuffer.append(c);
						if (nQuote == 0) nQuote++; else nQuote--;
						break;
					case ',':
						// Parentheses inside quotes are still counted, because the depth counter
						// changes whatever the quote state is.
						if (nQuote == 0 && nParen == 0)
						{
							parms.add(stringBuffer.ToString());
							stringBuffer.setLength(0);
						}
						else
						{
							stringBuffer.append(c);
						}
						break;
					default:
						stringBuffer.append(c);
						break;
				}
			} // end of for (int index...
			if (stringBuffer.length() > 0)
			{
				parms.add(stringBuffer.ToString());
			}

			int parmCount = parms.size();
			String[] strings = new String[parmCount];
			parms.copyTo(strings);
			return strings;
		}

	} // End of Item (Private Class)
} // End of ExecutePage
