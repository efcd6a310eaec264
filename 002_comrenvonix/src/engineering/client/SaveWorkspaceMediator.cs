/*
 * Coordinates saving an engineering session and the sub-sessions it depends on to file-system,
 * vault or repository destinations. Construction walks the session tree with buildMap into one
 * SaveWorkspaceData per session. The dialog then reads and edits that data through
 * setCurrentSaveData, setFolderDefaults and the duplicate, existence and checkout checks, and
 * those checks decide canCommit. commitPendingChanges calls save, which recurses into children
 * before parents, swaps each parent's references for the children's new ones, and serializes and
 * queues each workspace under its destination repository. The queue is then written item by item,
 * and a finally step ends an autosave or puts back references whose write did not happen. The
 * shared maps keyed by session or reference carry state between these phases for the life of one
 * mediator.
 */
using System;
using java.lang;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.executive;
using com.renvonix.BOM;
using com.renvonix.repository.client;
using com.renvonix.addon;
using com.renvonix.design;
using com.renvonix.design.rose;
using com.renvonix.drawing;
using com.renvonix.net.collaboration;
using java.io;

namespace com.renvonix.engineering.client
{
	public partial class SaveWorkspaceMediator : com.renvonix.utils.Mediator
	{
		// -----------------------------------------------------------------
		// These defines crossplatform behaviors in Save As dialog.
		// -----------------------------------------------------------------
		public static int FILE_AND_REPOSITORY_TAB;
		/// <summary>
		/// Written as its number text under the MRU key lastSaveTab by setLastSavedFolderReference
		/// when the last save went to a file-system folder; REPOSITORY_TAB is written for any other
		/// repository.
		/// </summary>
		public static int FILE_TAB;
		public static int REPOSITORY_TAB;
		
		static HashSet originallyCreatedReferences;
		 
		private  const int MAX_CONFLICTS_TO_SHOW = 5;
		
		/// <summary>
		/// User-profile key whose value, a java.lang.Short, getDefaultSaveTarget reads as the
		/// preferred target when the vault is available and may be used.
		/// </summary>
		public static System.String DEFAULT_SAVE_TARGET_KEY;
		/// <summary>
		/// Results of getCurrentSaveTarget and getDefaultSaveTarget, set in the static constructor
		/// to -1, 0, 1 and 2; UNKNOWN is returned only when there is no root session.
		/// </summary>
		public static short SAVE_TARGET_UNKNOWN;
		public static short SAVE_TARGET_WINDOWS;
		public static short SAVE_TARGET_VAULT;
		public static short SAVE_TARGET_AD_REPOSITORY;
		
		/// <summary>
		/// Set by the constructor that takes deepSaveAs; the private constructor leaves it null.
		/// </summary>
		private MRUHelper mruHelper;
		
		
		/// <summary>
		/// Busy-body context of the session, under which each progress start, step, text and stop
		/// of a save is reported.
		/// </summary>
		private readonly com.renvonix.utils.IBusyBodyContextObject key;
		/// <summary>
		/// Maps each session reached by buildMap, the root included, to its SaveWorkspaceData; most
		/// queries here walk its keys or values.
		/// </summary>
		private HashMap sessionSaveDataMap;
		/// <summary>
		/// Maps a constituent's original version reference to the reference it was saved as, so
		/// save stores each one once even when several parents hold it.
		/// </summary>
		public HashMap oldNewReferenceMap;
		/// <summary>
		/// Filled by doItemsExist: a temporary reference built from a save data's folder, name and
		/// type, mapped to the existing item its repository found for it.
		/// </summary>
		private HashMap itemsExistHashMap;
		/// <summary>
		/// Save data to the temporary reference doItemsExist built for it; null means the existence
		/// results are stale and are rebuilt on the next isNew or getExistingItem.
		/// </summary>
		private HashMap saveDataTemporaryReferenceMap;
		public com.renvonix.repository.client.RepositoryContext repositoryContext;
		private readonly com.renvonix.admin.UserContext userContext;
		private IEngineeringSession rootSession;
		private SaveWorkspaceData currentSaveData;
		/// <summary>
		/// Root folder last pushed down to the constituents; setCurrentSaveData repeats the push
		/// only when the root's folder differs from it.
		/// </summary>
		private System.String currentRootFolderReference;
		/// <summary>
		/// Set by checkForDuplicates; together with canCheckOutAllItems it decides canCommit.
		/// </summary>
		private bool hasDuplicates;
		// A file reference is dirty if any of its child is dirty.
		private bool dirtyConstituents;
		/// <summary>
		/// This flag and saveForNewVersionNonRenvonixType are derived during construction from
		/// saveAs, the save format, the root reference and dirtyConstituents.
		/// </summary>
		private bool saveForNewVersion;
		private bool saveForNewVersionNonRenvonixType;
		private bool saveAs;
		/// <summary>
		/// False when the root reference given to the constructor is null or temporary; a normal
		/// commit then points the root back to its previous version.
		/// </summary>
		private bool rootExists;
		private bool deepSaveAs;
		
		/// <summary>
		/// Set when commitPendingChanges catches an exception, and cleared by save once it has
		/// finished saving the root session.
		/// </summary>
		private bool exceptionSavingRootSession;
		private System.Exception exception;
		private bool overwriteOnSave;
		/// <summary>
		/// Sessions already prepared by makeSaveSafe, each mapped to itself, so a full workspace is
		/// loaded at most once per mediator.
		/// </summary>
		private HashMap saveSafeMap;
		/// <summary>
		/// Built on the first getUnavailableRepositories call and returned unchanged afterwards.
		/// </summary>
		private com.fenvovio.jgl.Array unavailableRepositories;
		/// <summary>
		/// Format identifier from ExportFileMediator; ExportFileMediator.NATIVE is the native
		/// workspace format.
		/// </summary>
		private int saveFormat;
		private ExportFileMediator exportMediator;
		private bool canCheckOutAllItems;
		private com.fenvovio.jgl.Array references;
		private HashMap repositoryIdentifierVersionReferencesArrayMap;
		/// <summary>
		/// The old map holds the minor version each session had before saving and is handed to
		/// updateConstituentsMinorVersions when replaced references are put back; the new map holds
		/// the minor version each saved reference was given.
		/// </summary>
		private HashMap oldMinorVersionMap;
		private HashMap newMinorVersionMap;
		/// <summary>
		/// New reference to the session it came from; the write loop in commitPendingChanges picks
		/// createItem for a reference in the added map and updateItem for one in the updated map,
		/// and skips references in neither.
		/// </summary>
		private HashMap addedReferenceSessionMap;
		private HashMap updatedReferenceSessionMap;
		/// <summary>
		/// Saved reference mapped to a pair of the reference it replaced in a parent and that
		/// parent session; entries the write loop removes count as written, and the rest are undone
		/// in commitPendingChanges' finally block.
		/// </summary>
		private HashMap replacedVersionMap;
		private int meshProviderHandle;
		/// <summary>
		/// Stored by commit and passed on to the add-ons' data save.
		/// </summary>
		private com.renvonix.utils.IThreadBroker updateThreadBroker;
		private bool bSaveAddOnsData;
		/// <summary>
		/// Given by setAutosaveContext; its restoreAllVersions runs after an autosave.
		/// </summary>
		private AutosaveContext autosaveContext;
		
		private bool autosave;
		private bool backgroundSave;
		
		/// <summary>
		/// Chains to the private constructor with deepSaveAs false and the session's own type as
		/// the save format.
		/// </summary>
		public SaveWorkspaceMediator(IEngineeringSession session, com.renvonix.repository.RepositoryReference reference, bool saveAs, int meshProviderHandle):this(session, reference, saveAs, false, session.getsessionType(), meshProviderHandle)
		{
		}
		
		public SaveWorkspaceMediator(IEngineeringSession session, com.renvonix.repository.RepositoryReference reference, bool saveAs, bool deepSaveAs, int meshProviderHandle):this(session, reference, saveAs, deepSaveAs, session.getsessionType(), meshProviderHandle)
		{
			SaveWorkspaceMediator enclosingInstance = this;
			// buildMap must run before setSaveForNewVersion, which reads the dirtyConstituents
			// flag that buildMap sets while walking the tree; a RepositoryUserException from
			// buildMap escapes this constructor.
			enclosingInstance.buildMap(session, reference);
			enclosingInstance.setSaveForNewVersion(reference);
			
			// Get MRU settings via the MRUHelper
			this.mruHelper = new MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
			
			// The same design-configuration flag is also pushed by the private constructor, so on
			// this path it is set twice.
			bool mayUseDesignConfigurations = com.renvonix.client.ClientContext.getSingleton().mayUseDesignConfigurations();
			com.renvonix.design.rose.DesignWorkspaceSponsor.setMayUseDesignConfigurations(mayUseDesignConfigurations);
		}
		
		/// <summary>
		/// Constructor for saving in a given format: always a save-as and never deep.
		/// </summary>
		public SaveWorkspaceMediator(IEngineeringSession session, com.renvonix.repository.RepositoryReference reference, int saveFormat, int meshProviderHandle):this(session, reference, true, false, saveFormat, meshProviderHandle)
		{
			SaveWorkspaceMediator enclosingInstance = this;
			try
			{
				// Same order as above, but a RepositoryException is swallowed; if buildMap throws,
				// the map keeps the sessions entered before the failure and setSaveForNewVersion
				// is skipped.
				enclosingInstance.buildMap(session, reference);
				enclosingInstance.setSaveForNewVersion(reference);
			}
			catch (RepositoryException)
			{
			}
		}
		
		/// <summary>
		/// Common initialization: each map starts empty, overwriteOnSave comes from the user's
		/// repository options, and canCheckOutAllItems starts true so canCommit passes until
		/// checkoutItems says otherwise.
		/// </summary>
		private SaveWorkspaceMediator(IEngineeringSession session, com.renvonix.repository.RepositoryReference reference, bool saveAs, bool deepSaveAs, int saveFormat, int meshProviderHandle):base(null)
		{
			SaveWorkspaceMediator enclosingInstance = this;
			this.mruHelper = null;
			this.sessionSaveDataMap = new HashMap();
			this.oldNewReferenceMap = new HashMap();
			this.itemsExistHashMap = new HashMap();
			this.repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
			this.deepSaveAs = false;
			this.exception = null;
			this.overwriteOnSave = com.renvonix.repository.RepositoryOptions.getOverwriteOnSave(com.renvonix.client.ClientContext.getSingleton().getUserProfile());
			this.saveSafeMap = new HashMap();
			this.canCheckOutAllItems = true;
			this.repositoryIdentifierVersionReferencesArrayMap = new HashMap();
			this.oldMinorVersionMap = new HashMap();
			this.newMinorVersionMap = new HashMap();
			this.addedReferenceSessionMap = new HashMap();
			this.updatedReferenceSessionMap = new HashMap();
			this.replacedVersionMap = new HashMap();
			this.bSaveAddOnsData = true;
			
			this.rootSession = session;
			this.saveAs = saveAs;
			this.deepSaveAs = deepSaveAs;
			this.autosave = false;
			
			bool mayUseDesignConfigurations = com.renvonix.client.ClientContext.getSingleton().mayUseDesignConfigurations();
			com.renvonix.design.rose.DesignWorkspaceSponsor.setMayUseDesignConfigurations(mayUseDesignConfigurations);
			
			session.getRootSession().setSessionLoadingStatus(true);
			
			// A save-as writes under the client's own user context; a plain save uses the context
			// of the repository the session came from.
			this.userContext = saveAs?ClientContext.getSingleton().getUserContext():session.getRepositoryUserContext(null);
			this.key = session.getBusyBodyContext();
			// A temporary reference belongs to a workspace that was never saved, so it counts as
			// no root, the same as null.
			if (reference == null || (reference is RepositoryVersionReference && ((RepositoryVersionReference) reference).isTemporaryReference()))
			{
				this.rootExists = false;
			}
			else
			{
				this.rootExists = true;
			}
			
			// saveFormat is assigned before the next call, which reads it through isRenvonixType.
			this.saveFormat = saveFormat;
			enclosingInstance.setSaveForNewVersionNonRenvonixType(reference);
			
			this.meshProviderHandle = meshProviderHandle;
		}
		
		public virtual bool areConstituentsDirty()
		{
			return this.dirtyConstituents;
		}
		
		/// <summary>
		/// Commit is refused while two destinations collide or an existing item could not be
		/// checked out; both flags start in the allowing state and change only through
		/// checkForDuplicates and checkoutItems.
		/// </summary>
		public override bool canCommit()
		{
			return !this.hasDuplicates && this.canCheckOutAllItems;
		}
		/// <summary>
		/// Classifies where the root lives now: a never-saved root gets the user's default target;
		/// otherwise the repository provider manager decides vault, then Windows file, and anything
		/// else maps to SAVE_TARGET_AD_REPOSITORY.
		/// </summary>
		public virtual short getCurrentSaveTarget()
		{
			if (this.rootSession != null)
			{
				com.renvonix.repository.RepositoryVersionReference currentReference = this.rootSession.getCurrentVersion();
				com.renvonix.repository.RepositoryProviderManager rpm = com.renvonix.repository.RepositoryProviderManager.getSingleton();
				
				if (currentReference.isTemporaryReference())
					// new part
					return getDefaultSaveTarget();
				else if (rpm.isFileVaultReference(this.userContext, currentReference))
					return SAVE_TARGET_VAULT;
				else if (rpm.isWindowsFileReference(this.userContext, currentReference))
					return SAVE_TARGET_WINDOWS;
				else
					return SAVE_TARGET_AD_REPOSITORY;
			}
			return SAVE_TARGET_UNKNOWN;
		}
		
		/// <summary>
		/// Returns the profile's vault_selected value when the vault is available, and null
		/// otherwise.
		/// </summary>
		public virtual System.String getDefaultVaultname()
		{
			System.String default_vaultname = null;
			
			if (com.renvonix.repository.VaultManager.getSingleton().isMFilesAvailable())
				default_vaultname = (System.String) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("vault_selected");
			
			return default_vaultname;
		}
		
		/// <summary>
		/// Windows unless the vault is available and the client may use it; then a value stored
		/// under DEFAULT_SAVE_TARGET_KEY wins. For example, a stored 1 returns SAVE_TARGET_VAULT,
		/// and no stored value keeps 0.
		/// </summary>
		public virtual short getDefaultSaveTarget()
		{
			short saveTarget = SAVE_TARGET_WINDOWS;
			if (com.renvonix.repository.VaultManager.getSingleton().isMFilesAvailable() && com.renvonix.client.ClientContext.getSingleton().mayUseRenvonixVault())
			{
				java.lang.Short iSaveTarget = (java.lang.Short) (com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(DEFAULT_SAVE_TARGET_KEY));
				if (iSaveTarget != null)
					saveTarget = iSaveTarget.shortValue();
			}
			return saveTarget;
		}
		
		/// <summary>
		/// Returns false only when the format leads to the body check and the root's owned design
		/// is a part without a solid body, after reporting CLIENT_THE_SAVE_OPERATION to the user.
		/// </summary>
		public virtual bool isTypeValid()
		{
			int format = this.getSaveFormat();
			// Format 9 always goes on to the body check; any other format passes at once while
			// onlyDWGAllowed is set, and otherwise passes unless it is one of the listed cases.
			if (format != 9)
			{
				if (ExportFileMediator.onlyDWGAllowed)
				{
					return true;
				}
				switch (format)
				{
					case 3:
					case 5:
					case 8:
					case 15:
					case 17:
					case 20:
					case 21:
					case 22:
					case 23:
					case 34:
					case 35:
					case 36:
						break;
					
					default:
						return true;
				}
			}
			
			int itemType = RepositoryReference.determineItemType(this.rootSession.getEngineeringWorkspace().getProperties());
			// Only item types 1 and 7, or 5 in a design session, are checked further; other item
			// types pass.
			if (itemType != 1 && itemType != 7 && !(itemType == 5 && this.rootSession is IDesignSession))
			{
				return true;
			}
			
			com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignWorkspace) this.rootSession.getEngineeringWorkspace()).getOwnedDesign();
			
			// Only a part can fail the check; any other owned design passes.
			if (design is com.renvonix.design.IDesignPart)
			{
				com.renvonix.design.IDesignPart part = (com.renvonix.design.IDesignPart) design;
				if (!part.isSolidBodyAvailable())
				{
					com.renvonix.utils.GeneralUserException ex = new com.renvonix.utils.GeneralUserException("CLIENT_THE_SAVE_OPERATION", true);
					com.renvonix.utils.ApplicationContext.report(ex);
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Duplicates are checked before checkout so both canCommit flags are current; only the
		/// checkout result is returned, so duplicates are read through canCommit.
		/// </summary>
		public virtual bool checkForDuplicatesAndCheckOut()
		{
			this.checkForDuplicates();
			this.checkoutItems();
			return this.canCheckOutAllItems;
		}
		
		public virtual void  checkForDuplicateItems()
		{
			this.checkForDuplicates();
		}
		
		public virtual void  checkItemsInRepository()
		{
			// Reinitialize saveDataTemporaryReferenceMap so that the next time doesItemExist is called in isNew
			// results are up to date.  If doesItemExistCalled is false isNew must be called before doItemsExist.
			// This is so that isNew no longer will have to call doItemsExist each time it is called which is
			// before and after duplicates are removed.
			this.saveDataTemporaryReferenceMap = null;
		}
		
		/// <summary>
		/// Returns the name of the first new item in map order that has no folder, or null when
		/// each new item has one.
		/// </summary>
		public virtual System.String doAllNewItemsHaveDestination()
		{
			java.util.Enumeration allSaveWorkspaceData = this.sessionSaveDataMap.elements();
			while (allSaveWorkspaceData.hasMoreElements())
			{
				SaveWorkspaceData data = (SaveWorkspaceData) allSaveWorkspaceData.nextElement();
				if (data.isNew() && data.getFolderReference() == null)
				{
					return data.getName();
				}
			}
			return null;
		}
		
		public virtual bool doesRootExist()
		{
			return this.rootExists;
		}
		
		public virtual SaveWorkspaceData getCurrentSaveData()
		{
			// Before init or setCurrentSaveData, falls back to the root's data.
			return this.currentSaveData != null?this.currentSaveData:this.getRootSaveData();
		}
		
		public virtual System.String getExceptionMessage()
		{
			return this.exception == null?null:this.exception.Message;
		}
		
		public virtual System.Exception getException()
		{
			return this.exception;
		}
		
		/// <summary>
		/// Overwrites the first entry of the options for this session type with the product label.
		/// </summary>
		public virtual System.Object[] getExportOptions()
		{
			System.Object[] options = ExportFileMediator.getExportOptions(this.getSessionTypeIdentifier());
			options[0] = "Renvonix";
			return options;
		}
		
		/// <summary>
		/// Lists (display name, folder) pairs for file-system destinations that cannot be written;
		/// clean sessions are skipped unless this is a save-as.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getFilesWithoutWritableLocations()
		{
			com.fenvovio.jgl.Sequence filesWithoutWritableLocations = new com.fenvovio.jgl.Array();
			// Any failure ends the scan and returns the pairs collected so far.
			try
			{
				java.util.Enumeration e = this.sessionSaveDataMap.elements();
				while (e.hasMoreElements())
				{
					SaveWorkspaceData saveData = (SaveWorkspaceData) e.nextElement();
					if (!saveData.isSessionDirty() && !isSaveAs())
					{
						continue;
					}
					RepositoryIdentifier identifier = saveData.getRepository().getRepositoryIdentifier();
					com.renvonix.utils.Guid guidForFileSystem = RepositoryProviderManager.getSingleton().getGuidForFileSytem();
					// Only file-system destinations are probed; vault and repository folders are
					// not.
					if (identifier.guid.Equals(guidForFileSystem))
					{
						System.String folderReference = saveData.getFolderReference();
						ReferenceParser parser = new ReferenceParser(folderReference);
						System.String selectedPath = parser.getFolderReferenceForDisplay();
						// isWritable creates and deletes a real file in the folder, so each
						// file-system save data touches the disk once here.
						if (!isWritable(selectedPath))
						{
							System.String displayName = saveData.getName();
							filesWithoutWritableLocations.add(new com.fenvovio.jgl.Pair(displayName, selectedPath));
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			return filesWithoutWritableLocations;
		}
		
		
		
		/// <summary>
		/// Reads what setLastSavedFolderReference last stored under this key after a file-system
		/// save.
		/// </summary>
		public virtual System.String getLastSavedFileFolderReference()
		{
			return this.mruHelper.getValueFromOthersKey("lastSaveFileFolderReference");
		}
		
		/// <summary>
		/// Counterpart for the last repository folder.
		/// </summary>
		public virtual System.String getLastSavedRepositoryFolderReference()
		{
			return this.mruHelper.getValueFromOthersKey("lastSaveRepositoryFolderReference");
		}
		
		/// <summary>
		/// Swaps or adds the format's extension, and the native format strips a known one. For
		/// example, if the last extension of a.b.k is known, the part from the last dot is cut and
		/// the format's extension is added to a.b; a name without a known extension just gets the
		/// format's extension appended.
		/// </summary>
		public virtual System.String getNameWithSaveAsTypeExtension(System.String fileName, int saveFormat)
		{
			bool nameAlreadyHasKnownExtension = ExportFileMediator.doesNameHaveKnownExtension(fileName);
			System.String extension;
			if (saveFormat == ExportFileMediator.NATIVE)
			{
				if (nameAlreadyHasKnownExtension)
				{
					// Cuts at the last dot, so only the final extension is removed.
					return fileName.Substring(0, fileName.LastIndexOf('.'));
				}
				else
				{
					return fileName;
				}
			}
			extension = ExportFileMediator.getExtensionForFormat(saveFormat);
			if (nameAlreadyHasKnownExtension)
			{
				return fileName.Substring(0, fileName.LastIndexOf('.')) + extension;
			}
			else
			{
				return fileName + extension;
			}
		}
		
		/// <summary>
		/// A file-system repository gives its own owner description; for any other repository, or
		/// when the lookup fails, the current user's name is used.
		/// </summary>
		public virtual System.String getFileRepositoryOwnerName(com.renvonix.repository.RepositoryIdentifier identifier)
		{
			try
			{
				com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(this.userContext, identifier);
				if (repository != null && repository is com.renvonix.repository.IFileSystemRepository)
				{
					return ((com.renvonix.repository.IFileSystemRepository) (repository)).getOwnerDescription();
				}
				else
				{
					return this.userContext.getUser().getUserName();
				}
			}
			catch (System.Exception)
			{
				return this.userContext.getUser().getUserName();
			}
		}
		
		public virtual SaveWorkspaceData getRootSaveData()
		{
			return this.getSaveData(this.rootSession);
		}
		
		public virtual IEngineeringSession getRootSession()
		{
			return this.rootSession;
		}
		
		/// <summary>
		/// Null for a session that buildMap never reached.
		/// </summary>
		public virtual SaveWorkspaceData getSaveData(IEngineeringSession session)
		{
			return (SaveWorkspaceData) this.sessionSaveDataMap.get(session);
		}
		
		public virtual int getSaveFormat()
		{
			return this.saveFormat;
		}
		
		/// <summary>
		/// Maps the root session's kind to the identifier ExportFileMediator uses for format lists:
		/// 1001 unless a design session's owned design is not a part (1002), a drawing session
		/// (1003) or a BOM table session (10).
		/// </summary>
		public virtual int getSessionTypeIdentifier()
		{
			int identifier = 1001;
			if (this.rootSession is IDesignSession)
			{
				if (((IDesignSession) this.rootSession).getWorkspace().getOwnedDesign() is IDesignPart)
				{
					identifier = 1001;
				}
				else
				{
					identifier = 1002;
				}
			}
			else if (this.rootSession is IDrawingSession)
			{
				identifier = 1003;
			}
			else if (this.rootSession is IBOMTableSession)
			{
				identifier = 10;
			}
			
			return identifier;
		}
		
		/// <summary>
		/// Every mapped session except the root that isSessionNeedSave accepts, so the list changes
		/// with dirtiness, save actions, save-as and autosave; its order follows the map's.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getSubSessions()
		{
			java.util.Enumeration all = this.sessionSaveDataMap.keys();
			com.fenvovio.jgl.Array temp = new com.fenvovio.jgl.Array();
			while (all.hasMoreElements())
			{
				IEngineeringSession eng = (IEngineeringSession) all.nextElement();
				if ((System.Object) eng != (System.Object) this.rootSession && (this.isSessionNeedSave(eng)))
				{
					temp.add(eng);
				}
			}
			
			return temp;
		}
		
		/// <summary>
		/// Computed once: collects the distinct repositories of the root's version reference and of
		/// each sub-session's initial reference, skipping temporary ones, and lists each repository
		/// the repository context fails to open.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUnavailableRepositories()
		{
			if (this.unavailableRepositories == null)
			{
				this.unavailableRepositories = new com.fenvovio.jgl.Array();
				
				// List of unique repositories.
				HashSet roots = new HashSet();
				
				SaveWorkspaceData data = this.getRootSaveData();
				
				try
				{
					RepositoryVersionReference reference = data.getVersionReference();
					if (!reference.isTemporaryReference())
					{
						roots.put(reference.getRepositoryIdentifier());
					}
				}
				catch (System.Exception)
				{
				}
				
				// Only sub-sessions that need saving are checked, so a clean constituent's
				// repository is not tested.
				java.util.Enumeration constituents = this.getSubSessions().elements();
				while (constituents.hasMoreElements())
				{
					IEngineeringSession session = (IEngineeringSession) constituents.nextElement();
					data = this.getSaveData(session);
					
					try
					{
						RepositoryReference reference = data.getInitialRepositoryReference();
						if (!reference.isTemporaryReference())
						{
							roots.put(reference.getRepositoryIdentifier());
						}
					}
					catch (System.Exception)
					{
					}
				}
				
				// Each distinct identifier is opened once; success means available, and any
				// exception marks it unavailable.
				java.util.Enumeration uniqueRoots = roots.elements();
				while (uniqueRoots.hasMoreElements())
				{
					RepositoryIdentifier identifier = (RepositoryIdentifier) uniqueRoots.nextElement();
					try
					{
						com.renvonix.repository.client.RepositoryContext.getSingleton().getRepository(identifier);
					}
					catch (System.Exception)
					{
						this.unavailableRepositories.add(identifier);
					}
				}
			}
			
			return this.unavailableRepositories;
		}
		
		public virtual com.renvonix.admin.UserContext getUserContext()
		{
			return this.userContext;
		}
		
		public virtual bool getOverwriteOnSave()
		{
			return this.overwriteOnSave;
		}
		
		public virtual MRUHelper getMRUHelper()
		{
			return this.mruHelper;
		}
		
		/// <summary>
		/// Sets the root as current without noteChanges; with currentSaveData still null, the root
		/// propagation step in setCurrentSaveData is skipped.
		/// </summary>
		public virtual void init()
		{
			// By force, initialize currentSaveData:
			this.setCurrentSaveData(this.getRootSaveData(), false);
		}
		
		/// <summary>
		/// A save data is new when doItemsExist gave it no temporary reference (no folder or no
		/// repository), or when its repository reported no existing item at its folder and name;
		/// results are computed once and reused until checkItemsInRepository clears them.
		/// </summary>
		public virtual bool isNew(SaveWorkspaceData data)
		{
			if (this.saveDataTemporaryReferenceMap == null)
			{
				this.doItemsExist();
			}
			System.Object temp = this.saveDataTemporaryReferenceMap.get(data);
			System.Object exists = (temp == null) ? null : this.itemsExistHashMap.get(temp);
			return exists == null;
		}

		public virtual bool isSaveAs()
		{
			return this.saveAs;
		}
		
		public virtual bool isDeepSaveAs()
		{
			return this.deepSaveAs;
		}
		
		public virtual bool isSaveForNewVersionNonRenvonixType()
		{
			return this.saveForNewVersionNonRenvonixType;
		}
		
		public virtual bool isSaveForNewVersion()
		{
			return this.saveForNewVersion;
		}
		
		/// <summary>
		/// True only for a plain save of an existing, non-temporary reference whose item type is
		/// not 5; a save-as never makes a new version.
		/// </summary>
		public virtual bool isSavedAsNewVersion(com.renvonix.repository.RepositoryReference repositoryReference)
		{
			return !(this.saveAs || repositoryReference == null || repositoryReference.isTemporaryReference() || repositoryReference.getItemType() == 5);
		}
		
		/// <summary>
		/// True if any mapped session, clean ones included, saves to a file reference.
		/// </summary>
		public virtual bool isSavingAnyConstituentToFileSystem()
		{
			java.util.Enumeration allSaveData = this.sessionSaveDataMap.elements();
			while (allSaveData.hasMoreElements())
			{
				SaveWorkspaceData saveData = (SaveWorkspaceData) allSaveData.nextElement();
				if (saveData.isFileReference())
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Probes the folder by creating a file named AlbTmp followed by the first unused number
		/// (AlbTmp0, AlbTmp1 and so on), closing it and deleting it; any exception, such as a
		/// missing folder or denied access, returns false.
		/// </summary>
		public virtual bool isWritable(System.String selectedPath)
		{
			try
			{
				System.String templateName = "AlbTmp";
				int count = 0;
				templateName = templateName + java.lang.Integer.toString(count);
				// Forward slashes in the display path become backslashes before the path is
				// combined.
				selectedPath = selectedPath.Replace('/', '\\');
				System.String testFilename = com.ms.wfc.io.File.combine(selectedPath, templateName);
				while (com.ms.wfc.io.File.exists(testFilename))
				{
					// Increment the name until not found...
					count++;
					templateName = "AlbTmp" + java.lang.Integer.toString(count);
					testFilename = com.ms.wfc.io.File.combine(selectedPath, templateName);
				}
				com.ms.wfc.io.File testStream = new com.ms.wfc.io.File(testFilename, 4, unchecked((System.Int32) 0xc0000000));
				testStream.close();
				com.ms.wfc.io.File.delete(testFilename);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		
		/// <summary>
		/// Re-applies the root's destination to the constituents even when the root folder has not
		/// changed, unlike setCurrentSaveData, and acts only while the root is the current save
		/// data.
		/// </summary>
		public virtual void  refreshConstituentSaveData()
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			SaveWorkspaceData rootSaveData = thisMediator.getRootSaveData();
			try
			{
				if ((System.Object) this.currentSaveData == (System.Object) rootSaveData)
				{
					System.String rootFolderReference = this.currentSaveData.getFolderReference();
					com.renvonix.repository.IRepository rootRepository = this.currentSaveData.getRepository();
					
					// A plain save of an existing root keeps its item, so no match is looked up
					// and each constituent follows the root folder; otherwise the item already at
					// the root's destination, if any, supplies the constituents to match.
					RepositoryVersionReference rootMatch = (!isSaveAs() && doesRootExist()) ? null : thisMediator.findExistingItemWhichMatchesRoot(rootSaveData);
					
					// Null when rootMatch is null or its constituent map cannot be read.
					com.fenvovio.jgl.Sequence allConstituents = thisMediator.getRootConstituents(rootMatch);
					
					com.fenvovio.jgl.ForwardIterator constituentSessions = this.getSubSessions().start();
					while (!constituentSessions.atEnd())
					{
						IEngineeringSession constituentSession = (IEngineeringSession)constituentSessions.nextElement();
						SaveWorkspaceData constituentData = this.getSaveData(constituentSession);
						
						if (rootMatch != null)
						{
							// A constituent whose trimmed name equals a name under the matched
							// root keeps that existing item's folder, with its repository
							// unchanged; the others take the root's folder and repository.
							RepositoryVersionReference constituentMatch = thisMediator.findConstituentMatch(constituentData, allConstituents);
							
							if (constituentMatch == null)
							{
								constituentData.setFolderReferenceAndRepository(rootFolderReference, rootRepository);
							}
							else
							{
								ReferenceParser constituentParser = new ReferenceParser(constituentMatch.ToString());
								
								constituentData.setFolderReference(constituentParser.getFolderReference());
							}
						}
						else
						{
							constituentData.setFolderReferenceAndRepository(rootFolderReference, rootRepository);
						}
					}
					// Recording the folder keeps setCurrentSaveData from repeating this
					// propagation for the same folder.
					this.currentRootFolderReference = rootFolderReference;
				}
			}
			catch (System.Exception e)
			{
				// An exception is printed and stops the pass, leaving later constituents unchanged
				// and currentRootFolderReference not updated.
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
			}
		}
		
		/// <summary>
		/// The one-argument form announces the change through noteChanges.
		/// </summary>
		public virtual void  setCurrentSaveData(SaveWorkspaceData currentSaveData)
		{
			this.setCurrentSaveData(currentSaveData, true);
		}
		
		/// <summary>
		/// If the root was current and its folder changed since the last propagation, first pushes
		/// the root's folder down to the constituents as refreshConstituentSaveData does; then
		/// switches current data, announcing it only when it changed and updateFolderSelection is
		/// set.
		/// </summary>
		public virtual void  setCurrentSaveData(SaveWorkspaceData newSaveData, bool updateFolderSelection)
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			SaveWorkspaceData rootSaveData = thisMediator.getRootSaveData();
			if ((System.Object) this.currentSaveData == (System.Object) rootSaveData)
			{
				System.String rootFolderReference = this.currentSaveData.getFolderReference();
				com.renvonix.repository.IRepository rootRepository = this.currentSaveData.getRepository();
				
				// Only need to update currentRootFolderReference if we've changed names.
				if ((rootFolderReference != null && !(rootFolderReference.Equals(this.currentRootFolderReference))))
				{
					RepositoryVersionReference rootMatch = (!isSaveAs() && doesRootExist()) ? null : thisMediator.findExistingItemWhichMatchesRoot(rootSaveData);
					
					com.fenvovio.jgl.Sequence allConstituents = thisMediator.getRootConstituents(rootMatch);
					
					com.fenvovio.jgl.ForwardIterator constituentSessions = this.getSubSessions().start();
					while (!constituentSessions.atEnd())
					{
						IEngineeringSession constituentSession = (IEngineeringSession)constituentSessions.nextElement();
						
						SaveWorkspaceData constituentData = this.getSaveData(constituentSession);
						
						try
						{
							if (rootMatch != null)
							{
								RepositoryVersionReference constituentMatch = thisMediator.findConstituentMatch(constituentData, allConstituents);
								
								if (constituentMatch != null)
								{
									ReferenceParser constituentParser = new ReferenceParser(constituentMatch.ToString());
									
									constituentData.setFolderReference(constituentParser.getFolderReference());
								}
								else
								{
									constituentData.setFolderReferenceAndRepository(rootFolderReference, rootRepository);
								}
							}
							else
							{
								constituentData.setFolderReferenceAndRepository(rootFolderReference, rootRepository);
							}
						}
						catch (System.Exception)
						{
							// Here a failure for one constituent falls back to the root folder and
							// repository, and the loop goes on.
							constituentData.setFolderReferenceAndRepository(rootFolderReference, rootRepository);
						}
					}
					this.currentRootFolderReference = rootFolderReference;
				}
			}
			
			// Selecting the same data again neither resets nor notifies.
			if ((System.Object) this.currentSaveData != (System.Object) newSaveData)
			{
				this.currentSaveData = newSaveData;
				
				if (updateFolderSelection)
				{
					this.noteChanges((System.Object) this.currentSaveData);
				}
			}
		}
		
		public virtual void  setExportFileMediator(ExportFileMediator exportMediator)
		{
			this.exportMediator = exportMediator;
		}
		
		/// <summary>
		/// Fills only missing folders: the root first, then each sub-session that needs a save;
		/// folders already chosen stay.
		/// </summary>
		public virtual void  setFolderDefaults(System.String folderReference)
		{
			SaveWorkspaceData data = this.getRootSaveData();
			if (data != null)
			{
				if (data.getFolderReference() == null)
				{
					data.setFolderReference(folderReference);
				}
				com.fenvovio.jgl.ForwardIterator constituentSessions = this.getSubSessions().start();
				while (!constituentSessions.atEnd())
				{
					IEngineeringSession constituentSession = (IEngineeringSession)constituentSessions.nextElement();
					
					data = this.getSaveData(constituentSession);
					if (data.getFolderReference() == null)
					{
						data.setFolderReference(folderReference);
					}
				}
			}
		}
		
		public virtual void  setSaveFormat(int selectedIndex)
		{
			// The dialog index becomes a format identifier through the table for this session
			// type, so the same index can mean different formats for different session types.
			this.saveFormat = ExportFileMediator.getSaveFormatIdentifier(this.getSessionTypeIdentifier(), selectedIndex);
		}
		
		public virtual void  setOverwriteOnSave(bool value)
		{
			this.overwriteOnSave = value;
		}
		
		public virtual void  setBackgroundSave(bool value)
		{
			this.backgroundSave = value;
		}
		
		public virtual bool wasExceptionSavingRootSession()
		{
			return this.exceptionSavingRootSession;
		}
		
		/// <summary>
		/// commitPendingChanges reads both fields, so they are stored before base.commit is called.
		/// </summary>
		public virtual void  commit(bool bSaveAddOns, com.renvonix.utils.IThreadBroker threadBroker)
		{
			this.updateThreadBroker = threadBroker;
			this.bSaveAddOnsData = bSaveAddOns;
			base.commit();
		}
		
		public virtual void  autosavePreProcess()
		{
			this.rootSession.beginAutoSave();
		}
		
		public virtual void  autosavePostProcess()
		{
			// restoreAllVersions runs before endAutoSave; autosaveContext must have been given
			// through setAutosaveContext.
			this.autosaveContext.restoreAllVersions(this.rootSession);
			this.rootSession.endAutoSave();
		}
		
		/// <summary>
		/// A null context leaves the mediator in normal save mode; a non-null one switches to
		/// autosave and resets the format to the one at dialog index 0.
		/// </summary>
		public virtual void  setAutosaveContext(AutosaveContext context)
		{
			if (context != null)
			{
				this.autosave = true;
				this.autosaveContext = context;
				this.setSaveFormat(0);
			}
		}
		
		public virtual bool isAutosave()
		{
			return this.autosave;
		}
		
		/// <summary>
		/// Starts progress, commits the root's secure object type, lets save serialize and queue
		/// each session that needs it, then writes the queue repository by repository. Any
		/// exception is logged and recorded for getException and wasExceptionSavingRootSession
		/// instead of being thrown.
		/// </summary>
		public override void  commitPendingChanges()
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			try
			{
				if (this.autosave)
				{
					this.autosavePreProcess();
				}
				// Save all sessions...
				
				com.renvonix.utils.BusyBodyManager.start(this.key, new int[]{com.renvonix.executive.locale.NLS.PLEASE_WAIT, com.renvonix.executive.locale.NLS.SAVING_ELLIPSIS}, this.backgroundSave);
				
				//
				// Let's find the current folder reference here, so we catch repository exceptions.
				// If we catch them in the wrong spot, we don't know where to report things to.
				//
				SaveWorkspaceData rootData = this.getSaveData(this.rootSession);
				
				// Really make sure all the pieces of the save data are good -- e.g. convert BOM
				// to new type if necessary.  This is done at commit time instead of init time
				// because there could be major repercussions if it never gets committed because
				// the user canceled out of the Save As dialog.
				
				rootData.commitSecureObjectType();
				
				// Autosaves leave the remembered last save folder unchanged.
				if (!this.autosave)
				{
					thisMediator.setLastSavedFolderReference(rootData.getFolderReference());
				}
				
				try
				{
					// Two progress steps per session to save: saveToRepository consumes one when
					// it queues a workspace and the write loop consumes the other. For example, a
					// root with three sub-sessions to save gives 8 steps.
					com.renvonix.utils.BusyBodyManager.start(this.key, 2 * thisMediator.getNumberOfSessionsToSave(this.rootSession));
					com.renvonix.utils.BusyBodyManager.setProgressText(this.key, com.renvonix.executive.locale.LString.getLocalizedString("CLIENT_PREPARING_TO_SAVE"));
					HashMap repositoryToPairsOfRVRWorkspaceAndComment = new HashMap();
					
					// The root is passed with a null version reference, so it is neither looked up
					// in nor entered into oldNewReferenceMap.
					thisMediator.save(this.rootSession, null, this.saveFormat, repositoryToPairsOfRVRWorkspaceAndComment, this.meshProviderHandle);
					
					com.fenvovio.jgl.ForwardIterator iterator;
					// The queue maps each destination repository to pairs of ((new reference,
					// serialized workspace), comment), filled by saveToRepository.
					iterator = repositoryToPairsOfRVRWorkspaceAndComment.start();
					while (!iterator.atEnd())
					{
						Pair workspacesInSameRepositoryPair = (Pair)iterator.nextElement();
						com.renvonix.repository.IRepository repository = (com.renvonix.repository.IRepository) workspacesInSameRepositoryPair.first;
						com.fenvovio.jgl.Sequence pairsOfRVRWorkspaceAndComment = (com.fenvovio.jgl.Sequence) workspacesInSameRepositoryPair.second;
						com.fenvovio.jgl.ForwardIterator iterator2 = pairsOfRVRWorkspaceAndComment.start();
						while (!iterator2.atEnd())
						{
							Pair pairOfRVRWorkspaceAndComment = (Pair)iterator2.nextElement();
							Pair RVRAndWorkspacePair = (Pair) pairOfRVRWorkspaceAndComment.first;
							RepositoryVersionReference newRVR = (RepositoryVersionReference) RVRAndWorkspacePair.first;
							com.renvonix.utils.ISerializedWorkspace savedWorkspace = (com.renvonix.utils.ISerializedWorkspace) RVRAndWorkspacePair.second;
							System.String comment = (System.String) pairOfRVRWorkspaceAndComment.second;
							IEngineeringSession engineeringSession = (IEngineeringSession) this.addedReferenceSessionMap.get(newRVR);
							
							bool isNewReference = false;
							if (engineeringSession != null)
							{
								isNewReference = true;
							}
							else
							{
								engineeringSession = (IEngineeringSession) this.updatedReferenceSessionMap.get(newRVR);
							}
							// A reference found in neither session map is skipped without being
							// written.
							if (engineeringSession == null)
							{
								continue;
							}
							
							ItemThumbnail temp = null;
							SaveWorkspaceData saveData = (SaveWorkspaceData) this.sessionSaveDataMap.get(engineeringSession);
							bool isRootSession = (thisMediator.getRootSaveData() == saveData?true:false);
							com.renvonix.utils.BusyBodyManager.setProgressText(this.key, com.renvonix.executive.locale.LString.getLocalizedString("CLIENT_SAVING_0", saveData.getName()));
							// Vault repositories take the vault properties, version, root flag and
							// version number; other repositories create a new item or update an
							// existing one, depending on which map held the reference.
							if (com.renvonix.repository.VaultManager.getSingleton().isFileVault(repository))
							{
								
								temp = ((IFileVaultRepository) repository).updateItem(this.userContext, newRVR, savedWorkspace, comment, false, saveData.getVaultProperties(), saveData.getVersion(), isRootSession, newRVR.getVersionNumber());
							}
							else if (isNewReference)
							{
								temp = repository.createItem(this.userContext, newRVR.getItemReference(), newRVR.getGuid(), savedWorkspace, comment);
							}
							else
							{
								temp = repository.updateItem(this.userContext, newRVR, savedWorkspace, comment, false, false);
							}
							
							// Indicate that the engineeringSession now has state that can be saved.
							if (!this.autosave)
								engineeringSession.clearDirty();
							
							// Removal marks this reference as written, so the finally block does
							// not put it back.
							if (this.replacedVersionMap.get(newRVR) != null)
							{
								// We know what do do here.  This is a situation where
								//  1) we saved a reference (which was updated)
								//  2) we added it to the map so the root could be updated in the not-yet-created repository
								//  3) But it is the root; it was clearly saved (no dependancy)
								//  4) It's already been told what its version number should be
								//  5) SO - LET IT GO!
								this.replacedVersionMap.remove(newRVR);
							}
							com.renvonix.utils.BusyBodyManager.consume(this.key);
						}
					}
					// Save the currentVersion.
					RepositoryReference initialReference = rootData.getInitialRepositoryReference();
					// Moves the file lock from where the root was opened to where it lives now.
					RepositoryReference finalReference = this.rootSession.getCurrentVersion();
					thisMediator.swapFileLocks(initialReference, finalReference);
					
					//  Set the root's session type to the newly saved type
					if (this.rootSession.getsessionType() != this.saveFormat)
					{
						// The root and its current sub-sessions all take the saved format.
						this.rootSession.setSessionType(this.saveFormat);
						com.fenvovio.jgl.ForwardIterator fi = this.getSubSessions().start();
						while (!fi.atEnd())
						{
							IEngineeringSession subSession = (IEngineeringSession)fi.nextElement();
							subSession.setSessionType(this.saveFormat);
						}
					}
					
					// Add-on data is saved last, only when requested and when the client has an
					// add-on context.
					if (this.bSaveAddOnsData)
					{
						ClientContext clientContext = ClientContext.getSingleton();
						if (clientContext != null && clientContext.getAddOnContext() != null)
						{
							clientContext.getAddOnContext().SaveAddOnsData(this.rootSession.getRootSession(), this.updateThreadBroker, this.meshProviderHandle);
						}
					}
				}
				finally
				{
					// Runs even when saving threw: an autosave restores versions through its
					// context; a normal save puts back the references left in replacedVersionMap
					// and, for a root that did not exist, its previous version.
					if (this.autosave)
					{
						this.autosavePostProcess();
					}
					else
					{
						// Each remaining entry maps a saved reference to (reference it replaced,
						// parent session): the parent gets the replaced reference back, refreshes
						// its constituents and minor versions from oldMinorVersionMap and is
						// marked dirty, and the session saved under that reference is pointed back
						// to the replaced one.
						com.fenvovio.jgl.ForwardIterator replacedVersions = this.replacedVersionMap.begin();
						while (!replacedVersions.atEnd())
						{
							Pair replacedVersionPair = (Pair)replacedVersions.nextElement();
							RepositoryVersionReference replacedReference = (RepositoryVersionReference) replacedVersionPair.first;
							Pair newReferenceSessionPair = (Pair) replacedVersionPair.second;
							
							if (newReferenceSessionPair != null)
							{
								RepositoryVersionReference newReference = (RepositoryVersionReference) newReferenceSessionPair.first;
								IEngineeringSession session = (IEngineeringSession) newReferenceSessionPair.second;
                                session.replaceVersion(replacedReference, newReference);
                                session.updateConstituents();
                                session.updateConstituentsMinorVersions(this.oldMinorVersionMap);
								session.makeDirty();
								
								IEngineeringSession oldReferenceSession = (IEngineeringSession) this.addedReferenceSessionMap.get(replacedReference);
								if (oldReferenceSession == null)
								{
									oldReferenceSession = (IEngineeringSession) this.updatedReferenceSessionMap.get(replacedReference);
								}
								if (oldReferenceSession != null)
								{
									oldReferenceSession.setCurrentVersion(newReference);
								}
							}
						}
						
						// Patch up the files that were opened automatically when a constituent was saved
						// in its own 'Save As...' dialog.  Originals of all the files that were automatically
						// opened when a constituent's save dialog was saved are in the session(s) this mediator
						// was constructed with.
						//
						// The root is tricky ... we don't know if we have saved it as a new thing because
						// saveAs is no good here.  I think our checks have to be dependent on
						// what our originally opened references are...
						if (!this.rootExists)
						{
							// We saved as a new item, or the old item didn't survive.
							RepositoryVersionReference originalRootReference = this.rootSession.getPreviousVersion();
							
							// Without a previous version the root keeps the reference it was just
							// given.
							if (originalRootReference != null)
							{
								this.rootSession.setCurrentVersion(originalRootReference);
							}
						}
					}
					com.renvonix.utils.BusyBodyManager.stop(this.key);
				}
				com.renvonix.utils.BusyBodyManager.consume(this.key);
			}
			catch (System.Exception e)
			{
				// Record exception for typical error report...
				com.renvonix.utils.ApplicationContext.logException(e);
				
				// The flag is set for any failure, a constituent's included; save clears it only
				// when it reaches the end of the root.
				this.exceptionSavingRootSession = true;
				this.exception = e;
			}
			finally
			{
				// Progress is stopped even when an exception was caught.
				com.renvonix.utils.BusyBodyManager.stop(this.key);
			}
		}
		
		public virtual void  setCurrentVersion(IEngineeringSession session, com.renvonix.repository.RepositoryVersionReference newReference)
		{
			session.setCurrentVersion(newReference);
		}
		
		/// <summary>
		/// Walks the session tree depth first: the session's version references plus its tool
		/// versions are visited, each one with a loaded sub-session is entered recursively, and the
		/// session's own data goes into sessionSaveDataMap after its children. A session reached
		/// again through another parent gets fresh data that replaces its earlier entry.
		/// </summary>
		private void  buildMap(IEngineeringSession session, com.renvonix.repository.RepositoryReference reference)
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			com.fenvovio.jgl.Container allVersions = session.getAllVersions();
			
			com.fenvovio.jgl.ForwardIterator toolVersions = session.getAllToolVersions().start();
			while (!toolVersions.atEnd())
			{
				RepositoryVersionReference toolReference = (RepositoryVersionReference) (toolVersions.get());
				allVersions.add(toolReference);
				((InputIterator) toolVersions).advance();
			}
			
			com.fenvovio.jgl.ForwardIterator versionIterator = allVersions.start();
			while (!versionIterator.atEnd())
			{
				RepositoryVersionReference versionReference = (RepositoryVersionReference) (versionIterator.get());
				IEngineeringSession subSession = session.getSubSessionForVersion(versionReference, false);
				// A non-native save of a new version keeps only the root; a BOM table session's
				// temporary references are not followed.
				if (subSession != null && !isSaveForNewVersionNonRenvonixType())
				{
					if (!(session is IBOMTableSession && versionReference.isTemporaryReference()))
					{
						thisMediator.buildMap(subSession, versionReference);
					}
				}
				((InputIterator) versionIterator).advance();
			}
			
			// Detect if any children are dirty (when doing a save as or when saving)?
			if ((System.Object) session != (System.Object) this.rootSession && session.isDirty())
			{
				this.dirtyConstituents = true;
			}
			
			RepositoryVersionReference volatileReference = session.getCurrentVersion();
			// A never-saved session (no current version, or a temporary one) uses the reference
			// passed in: the parent's reference to it, or the constructor's root reference.
			RepositoryReference fileReference = (volatileReference == null || volatileReference.isTemporaryReference())?reference:volatileReference;
			
			SaveWorkspaceData data = new SaveWorkspaceData(this, session, fileReference);
			// A plain save of a dirty session whose repository cannot be found fails construction;
			// a save-as is let through.
			if (session.isDirty() && !this.saveAs && data.isRepositoryNotFound())
			{
				throw new com.renvonix.repository.RepositoryUserException("CLIENT_UNABLE_TO_SAVE", fileReference.toDisplayString());
			}
			
			this.sessionSaveDataMap.put(session, data);
		}
		
		/// <summary>
		/// Returns the first constituent whose trimmed item name equals the save data's trimmed
		/// name; the comparison is case sensitive, and null arguments or any exception give null.
		/// </summary>
		private RepositoryVersionReference findConstituentMatch(SaveWorkspaceData currentSessionSaveData, com.fenvovio.jgl.Sequence allConstituents)
		{
			try
			{
				if ((currentSessionSaveData == null) || (allConstituents == null))
				{
					return null;
				}
				System.String currentName = currentSessionSaveData.getName().Trim();
				com.fenvovio.jgl.ForwardIterator targetConstituents = (allConstituents.start());
				while (!(targetConstituents.atEnd()))
				{
					RepositoryVersionReference constituentReference = (RepositoryVersionReference)targetConstituents.nextElement();
					if (constituentReference.getItemName().Trim().Equals(currentName))
					{
						return constituentReference;
					}
				}
			}
			catch (System.Exception)
			{
			}
			return null;
		}
		
		/// <summary>
		/// Asks the root's chosen repository whether an item of the root's type already exists at
		/// the chosen folder and name, and if so returns a reference to that item's current
		/// version; null when nothing is there or the lookup fails, in which case the exception is
		/// printed.
		/// </summary>
		private RepositoryVersionReference findExistingItemWhichMatchesRoot(SaveWorkspaceData newSaveData)
		{
			try
			{
				if (newSaveData == null)
				{
					return null;
				}
				RepositoryVersionReference currentReference = this.rootSession.getCurrentVersion();
				System.String currentFolder = newSaveData.getFolderReference();
				System.String currentName = newSaveData.getName();
				if (currentName == null)
				{
					currentName = currentReference.getName();
				}
				com.renvonix.repository.IRepository currentRepository = newSaveData.getRepository();
				RepositoryReference rootMatch = currentRepository.doesItemExist(this.userContext, newSaveData.getFolderReference(), newSaveData.getName(), newSaveData.getItemType());
				
				if (rootMatch != null)
				{
					ItemThumbnail thumbnail = currentRepository.getItem(this.userContext, rootMatch);
					return new RepositoryVersionReference(rootMatch, thumbnail.getCurrentVersionID());
				}
				return null;
			}
			catch (System.Exception e)
			{
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
				return null;
			}
		}
		
		/// <summary>
		/// Reads the __MinorVersionNumber workspace property; a missing property counts as 1, and
		/// "3" gives 3. Text that is not a number makes parseInt throw.
		/// </summary>
		private Integer getMinorVersionForSession(IEngineeringSession session)
		{
			System.String minorVersionString = (System.String) session.getEngineeringWorkspace().getProperty("__MinorVersionNumber");
			Integer minorVersion = null;
			if (minorVersionString != null)
			{
				minorVersion = new Integer(java.lang.Integer.parseInt(minorVersionString));
			}
			else
			{
				minorVersion = new Integer(1);
			}
			
			return minorVersion;
		}
		
		/* Using the MinorVersionNumber:
		*  - New things (saving as, FSM file not on the filesystem, etc) have Minor Versions of 1
		*  - New versions (not saving as when file exists on the filesystem) get a sequential
		*  -   MinorVersionNumber
		*  - Renvonix should not have any two MinorVersionNumbers in the same FMM data stream the
		*  -   same - except for the case of new items and the first new version.
		*
		*/
		private Integer getNewMinorVersion(SaveWorkspaceData dataToBeSaved, Integer oldMinorVersion)
		{
			if (oldMinorVersion == null)
			{
				return new Integer(1);
			}
			int oldMinorVersionInt = oldMinorVersion.intValue();
			
			if (dataToBeSaved.isNew())
			{
				return new Integer(1);
			}
			else if (dataToBeSaved.isFileReference())
			{
				// Always 1 when saving files over files, regardless of the Overwrite option
				return new Integer(1);
			}
			else if (!dataToBeSaved.isFileReference() && this.overwriteOnSave)
			{
				// For example, an existing repository item at minor version 3 saved with
				// overwriteOnSave set gets 4; without overwriteOnSave it restarts at 1.
				return new Integer(oldMinorVersionInt + 1);
			}
			else
			{
				return new Integer(1);
			}
		}
		
		/// <summary>
		/// One for the session plus each sub-session that needs a save, whatever session is passed.
		/// </summary>
		private int getNumberOfSessionsToSave(IEngineeringSession session)
		{
			return 1 + this.getSubSessions().size();
		}
		
		/// <summary>
		/// Counts mapped sessions whose data is dirty or carries one of the four pre-save actions:
		/// name, folder or description change, or new.
		/// </summary>
		public virtual int getItemCountToBeSaved()
		{
			int retValue = 0;
			java.util.Enumeration saveData = this.sessionSaveDataMap.elements();
			while (saveData.hasMoreElements())
			{
				SaveWorkspaceData data = (SaveWorkspaceData) saveData.nextElement();
				
				bool isPresaved = data.getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_NAME_CHANGE || data.getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_FOLDER_CHANGE || data.getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_NEW || data.getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_DESCRIPTION_CHANGE;
				if (data.isSessionDirty() || isPresaved)
				{
					retValue++;
				}
			}
			
			return retValue;
		}
		
		/// <summary>
		/// Lists the constituents available under the matched root's constituent map; null for no
		/// match or any repository error.
		/// </summary>
		private com.fenvovio.jgl.Sequence getRootConstituents(RepositoryVersionReference rootMatch)
		{
			if (rootMatch == null)
			{
				return null;
			}
			try
			{
				com.renvonix.repository.IRepository repository = RepositoryProviderManager.getSingleton().getRepository(this.userContext, rootMatch.getRepositoryIdentifier());
				ConstituentMap map = repository.getConstituentMap(this.userContext, rootMatch);
				return map.getAllAvailableConstituents(rootMatch);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
		
		private bool isRenvonixType()
		{
			return this.saveFormat == ExportFileMediator.NATIVE;
		}
		
		/// <summary>
		/// Decides in order: a dirty session saves; a pending name, folder, description or new
		/// action saves except in an autosave; in a save-as outside autosave a clean session saves
		/// only when deepSaveAs; everything else is skipped.
		/// </summary>
		public virtual bool isSessionNeedSave(IEngineeringSession session)
		{
			if (session == null)
			{
				return false;
			}
			
			if (session.isDirty())
			{
				return true;
			}
			
			if ((this.getSaveData(session).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_FOLDER_CHANGE) || (this.getSaveData(session).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_NEW) || (this.getSaveData(session).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_NAME_CHANGE) || (this.getSaveData(session).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_DESCRIPTION_CHANGE))
			{
				if (!this.autosave)
				{
					return true;
				}
			}
			if (this.saveAs && !this.autosave)
			{
				return this.deepSaveAs;
			}

			return false;
		}
		
		/// <summary>
		/// True only in autosave mode, and then by the session's own dirty-since-autosave flag.
		/// </summary>
		public virtual bool isSessionNeedAutoSave(IEngineeringSession session)
		{
			if (session == null)
			{
				return false;
			}
			
			if (!this.autosave)
			{
				return false;
			}
			
			return session.isDirtyAfterAutosave();
		}
		
		/// <summary>
		/// Saves one session after its children and returns its new reference; versionReference is
		/// the reference the parent holds, null for the root.
		/// </summary>
		private com.renvonix.repository.RepositoryVersionReference save(IEngineeringSession session, com.renvonix.repository.RepositoryVersionReference versionReference, int saveFormat, HashMap repositoryToPairsOfRVRWorkspaceAndComment, int meshProviderHandle)
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			try
			{
				java.lang.System.@out.println("Saving session ...");
				// A reference already in oldNewReferenceMap was saved through another parent, and
				// its new reference is reused.
				RepositoryVersionReference existingReference = versionReference != null ? (RepositoryVersionReference) this.oldNewReferenceMap.get(versionReference) : null;
				if (existingReference != null)
				{
					return existingReference; // we have already saved this one
				}
				
				// The root's autosave bracket is opened in autosavePreProcess; each other session
				// gets its own here, closed in the finally block.
				if (this.autosave && session != this.rootSession)
					session.beginAutoSave();
				
				// Only the native format walks constituents; other formats serialize the session
				// alone.
				if (thisMediator.isRenvonixType())
				{
					com.fenvovio.jgl.Container v = session.getAllVersions();
					
					com.fenvovio.jgl.ForwardIterator toolVersions = session.getAllToolVersions().start();
					while (!toolVersions.atEnd())
					{
						RepositoryVersionReference toolReference = (RepositoryVersionReference) (toolVersions.get());
						v.add(toolReference);
						((InputIterator) toolVersions).advance();
					}
					
					com.fenvovio.jgl.ForwardIterator i = v.start();
					while (!i.atEnd())
					{
						RepositoryVersionReference subReference = (RepositoryVersionReference)i.get();
						// Children are looked up on the root session rather than on this one.
						IEngineeringSession child = this.rootSession.getSubSessionForVersion(subReference, false);
						RepositoryVersionReference savedReference = subReference != null ? (RepositoryVersionReference) this.oldNewReferenceMap.get(subReference) : null;
						if (child != null)
						{
							// A child that needs saving and has not been saved is saved first,
							// recursively, so its new reference exists before this session is
							// serialized; otherwise the child's current minor version is recorded
							// as both old and new.
							if (thisMediator.isSessionNeedSave(child) && savedReference == null)
							{
								savedReference = thisMediator.save(child, subReference, saveFormat, repositoryToPairsOfRVRWorkspaceAndComment, meshProviderHandle);
							}
							else
							{
								// Update minor version for constituents.
								Integer minorVersion = thisMediator.getMinorVersionForSession(child);
								if (minorVersion != null && subReference != null)
								{
									this.oldMinorVersionMap.put(subReference, minorVersion);
									this.newMinorVersionMap.put(subReference, minorVersion);
								}
							}
						}
						
						if (savedReference != null)
						{
							if (savedReference.isTemporaryReference())
							{
								java.lang.System.@out.println("SAVED REFERENCE IS A TEMPORARY REFERENCE!!!");
							}
                            // The parent now holds the child's new reference, and the swap is
                            // recorded so commitPendingChanges can put it back if the child's
                            // write does not happen.
                            session.replaceVersion(subReference, savedReference);
							this.replacedVersionMap.add(savedReference, new Pair(subReference, session));
						}
						
						
						((InputIterator) i).advance();
					}
					// The version's "constituents" (where-used, constituent maps) are the references it holds now.
					((IEngineeringSessionReplicated) session).updateConstituents();
				}
				
				
				// A design session's full workspace is loaded once, before its properties are read
				// and it is serialized.
				if (this.saveSafeMap.get(session) == null)
				{
					thisMediator.makeSaveSafe(session);
				}
				
				// The old minor version is recorded under the parent's reference to this session
				// and is used when replaced references are put back.
				Integer oldMinorVersionNumber = thisMediator.getMinorVersionForSession(session);
				if (oldMinorVersionNumber != null && versionReference != null)
				{
					this.oldMinorVersionMap.put(versionReference, oldMinorVersionNumber);
				}
				
				SaveWorkspaceData saveData = (SaveWorkspaceData) this.sessionSaveDataMap.get(session);
				Integer newMinorVersion = thisMediator.getNewMinorVersion(saveData, oldMinorVersionNumber);
				RepositoryVersionReference newReference;
				// Data marked presaved that already has a version reference reuses it and is
				// neither serialized nor queued again.
				if (saveData.isPresaved() && saveData.getVersionReference() != null)
					newReference = saveData.getVersionReference();
				else
					newReference = thisMediator.saveToRepository(session, saveFormat, repositoryToPairsOfRVRWorkspaceAndComment, meshProviderHandle, newMinorVersion);
				
				if (newMinorVersion != null)
				{
					this.newMinorVersionMap.put(newReference, newMinorVersion);
				}
				
				if (versionReference != null)
				{
					this.oldNewReferenceMap.put(versionReference, newReference);
				}
				
				// We need to save off a reference to the original version so when committing the autosave,
				// the workspace can be saved correctly.
				if (this.autosave)
					newReference.setOriginalReference(session.getCurrentVersion());
				// The session moves to its new reference before any repository write; the finally
				// step of commitPendingChanges can point it back.
				session.setCurrentVersion(newReference);
				// The save data hands the new version to the callers that commit (SaveWorkspaceCommand, automation).
				saveData.setVersionReference(newReference);
				
				if (session.Equals(this.rootSession))
				{
					// We got far enough with the TRUTH that we do not believe the previous exception
					// is important to show ( can clear it ) - think about Licensing exception.
					this.exceptionSavingRootSession = false;
				}
				return newReference;
			}
			finally
			{
				if (this.autosave && session != this.rootSession)
					session.endAutoSave();
			}
		}
		
		/// <summary>
		/// Marks as duplicates the save data that would go to the same item, the same name in the
		/// same folder whatever the case, so that canCommit refuses until they differ.
		/// </summary>
		private void  checkForDuplicates()
		{
			// Each run starts clean, so resolving a collision clears the flags. For example, two
			// data whose full names differ only in letter case are both marked; data without a
			// folder is never a duplicate.
			this.hasDuplicates = false;
			HashMap destinations = new HashMap();
			java.util.Enumeration all = this.sessionSaveDataMap.elements();
			while (all.hasMoreElements())
			{
				SaveWorkspaceData data = (SaveWorkspaceData) all.nextElement();
				data.setDuplicate(false);
				if (data.getFolderReference() == null)
				{
					continue;
				}
				System.String destination = data.getFullName().ToLowerInvariant();
				SaveWorkspaceData other = (SaveWorkspaceData) destinations.get(destination);
				if (other != null)
				{
					other.setDuplicate(true);
					data.setDuplicate(true);
					this.hasDuplicates = true;
				}
				else
				{
					destinations.put(destination, data);
				}
			}
		}
		
		/// <summary>
		/// Checks out to the user the existing items that this save writes over, in repositories
		/// other than the file system; canCheckOutAllItems tells whether that worked for all.
		/// </summary>
		private void  checkoutItems()
		{
			this.canCheckOutAllItems = true;
			java.util.Enumeration all = this.sessionSaveDataMap.keys();
			while (all.hasMoreElements())
			{
				IEngineeringSession session = (IEngineeringSession) all.nextElement();
				SaveWorkspaceData data = this.getSaveData(session);
				IRepository repository = this.getDestinationRepository(data);
				// Skipped: no repository, file-system destinations, new items and sessions that
				// need no save; each other destination's existing item is locked for checkout.
				if (repository == null || repository.getRepositoryIdentifier().type == RepositoryIdentifier.TYPE_FILE_SYSTEM || data.isNew() || !this.isSessionNeedSave(session))
				{
					continue;
				}
				try
				{
					repository.lockItem(this.userContext, new RepositoryReference[]{this.getExistingItem(data)}, true);
				}
				catch (System.Exception e)
				{
					// A failure is logged and blocks commit through canCommit, but the remaining
					// items are still tried.
					com.renvonix.utils.ApplicationContext.logException(e);
					this.canCheckOutAllItems = false;
				}
			}
		}
		
		/// <summary>
		/// For each save data with a destination, makes a temporary reference to the item its
		/// folder and name give, and asks each repository in one call which of them exist;
		/// itemsExistHashMap maps each found one to the existing item.
		/// </summary>
		private void  doItemsExist()
		{
			// Both maps are replaced, so results from an earlier folder or name choice are
			// dropped.
			this.saveDataTemporaryReferenceMap = new HashMap();
			this.itemsExistHashMap = new HashMap();
			HashMap repositoryReferences = new HashMap();
			java.util.Enumeration all = this.sessionSaveDataMap.elements();
			while (all.hasMoreElements())
			{
				SaveWorkspaceData data = (SaveWorkspaceData) all.nextElement();
				IRepository repository = this.getDestinationRepository(data);
				// Data without a folder or repository gets no temporary reference, which isNew
				// reads as new.
				if (repository == null || data.getFolderReference() == null)
				{
					continue;
				}
				RepositoryReference temporary = new RepositoryReference(data.getFolderReference(), data.getName(), data.getItemType());
				this.saveDataTemporaryReferenceMap.put(data, temporary);
				com.fenvovio.jgl.Sequence references = (com.fenvovio.jgl.Sequence) repositoryReferences.get(repository);
				if (references == null)
				{
					references = new com.fenvovio.jgl.Array();
					repositoryReferences.put(repository, references);
				}
				references.add(temporary);
			}
			com.fenvovio.jgl.ForwardIterator repositories = repositoryReferences.start();
			while (!repositories.atEnd())
			{
				Pair repositoryPair = (Pair)repositories.nextElement();
				// One call per repository; the returned map is iterated as (temporary reference,
				// existing item) pairs and merged.
				HashMap found = ((IRepository) repositoryPair.first).doItemsExist(this.userContext, (com.fenvovio.jgl.Sequence) repositoryPair.second);
				com.fenvovio.jgl.ForwardIterator items = found.start();
				while (!items.atEnd())
				{
					Pair item = (Pair)items.nextElement();
					this.itemsExistHashMap.put(item.first, item.second);
				}
			}
		}
		
		/// <summary>The repository that holds the destination folder of the save data, such as the restore folder of an autosave.</summary>
		private IRepository getDestinationRepository(SaveWorkspaceData data)
		{
			// A chosen folder decides the repository; without one, the data's own repository is
			// used.
			return (data.getFolderReference() == null) ? data.getRepository() : RepositoryProviderManager.getSingleton().getRepository(this.userContext, new ReferenceParser(data.getFolderReference()).getRepositoryIdentifier());
		}
		
		/// <summary>The item that an existing save data writes to: the item found at its destination, or the one it came from.</summary>
		private RepositoryReference getExistingItem(SaveWorkspaceData data)
		{
			if (this.saveDataTemporaryReferenceMap == null)
			{
				this.doItemsExist();
			}
			System.Object temporary = this.saveDataTemporaryReferenceMap.get(data);
			RepositoryReference existing = (temporary == null) ? null : (RepositoryReference) this.itemsExistHashMap.get(temporary);
			// Falls back to the item the session was opened from when nothing was found at the
			// destination.
			return (existing != null) ? existing : data.getInitialRepositoryReference();
		}
		
		/// <summary>
		/// A design session may hold only a light copy of its workspace, which cannot be
		/// serialized in full, so its full workspace is loaded first. Each session is prepared
		/// once per save.
		/// </summary>
		private void  makeSaveSafe(IEngineeringSession session)
		{
			if (session is IDesignSession)
			{
				((IDesignSessionReplicated) session).loadFullWorkspace();
			}
			this.saveSafeMap.put(session, session);
		}
		
		/// <summary>
		/// Serializes the session with its save properties written in and queues it, with its
		/// comment, under its repository for the writes in commitPendingChanges. A new item gets a
		/// reference of its own, with a new guid, at version 1 in its folder; an existing item the
		/// version after its current one. If serializing fails the properties are put back.
		/// </summary>
		private RepositoryVersionReference saveToRepository(IEngineeringSession session, int saveFormat, HashMap repositoryToPairsOfRVRWorkspaceAndComment, int meshProviderHandle, Integer newMinorVersion)
		{
			SaveWorkspaceData saveData = this.getSaveData(session);
			// The returned profile holds the previous values of the properties written; it is null
			// in autosave, and after a vault copy that copied nothing.
			com.renvonix.utils.Profile oldValues = saveData.isVaultReference() ? this.updateWorkspacePropertiesFromVault(session, saveData, newMinorVersion) : this.updateWorkspaceProperties(session, saveData, newMinorVersion);
			com.renvonix.utils.ISerializedWorkspace workspace;
			try
			{
				workspace = this.newSerializedWorkspace(session, saveFormat, meshProviderHandle);
			}
			catch (System.Exception)
			{
				// A failed serialization restores the previous properties before rethrowing, so
				// the session does not keep the dialog's values.
				if (oldValues != null)
				{
                    session.setWorkspaceProperties(oldValues);
				}
				throw;
			}
			RepositoryVersionReference newReference;
			if (saveData.isNew())
			{
				ReferenceParser parser = new ReferenceParser(saveData.getFolderReference());
				parser.setItemName(saveData.getName());
				// A new item always starts at version 1 with a fresh guid, in the chosen folder
				// under the chosen name.
				newReference = new RepositoryVersionReference(parser.getItemReference(), new com.renvonix.utils.Guid(), 1, saveData.getItemType());
				this.addedReferenceSessionMap.put(newReference, session);
			}
			else
			{
				RepositoryReference item = this.getExistingItem(saveData);
				RepositoryVersionReference current = this.getDestinationRepository(saveData).getCurrentRepositoryReference(this.userContext, item);
				// For example, an existing item whose current version is 4 gets version 5; no
				// current version gives 1.
				newReference = new RepositoryVersionReference(item, (current == null) ? 1 : current.getVersionNumber() + 1);
				this.updatedReferenceSessionMap.put(newReference, session);
			}
			IRepository repository = this.getDestinationRepository(saveData);
			com.fenvovio.jgl.Sequence pairs = (com.fenvovio.jgl.Sequence) repositoryToPairsOfRVRWorkspaceAndComment.get(repository);
			if (pairs == null)
			{
				pairs = new com.fenvovio.jgl.Array();
				repositoryToPairsOfRVRWorkspaceAndComment.put(repository, pairs);
			}
			// Items are appended in the order save queues them, children before their parents, and
			// the write loop keeps that order within each repository.
			pairs.add(new Pair(new Pair(newReference, workspace), saveData.getComment()));
			// The first of the two progress steps per session.
			com.renvonix.utils.BusyBodyManager.consume(this.key);
			return newReference;
		}
		
		/// <summary>
		/// The native form of each kind of session; another format is written by the export
		/// mediator to a file of its own, which is stored with the workspace properties.
		/// </summary>
		private com.renvonix.utils.ISerializedWorkspace newSerializedWorkspace(IEngineeringSession session, int saveFormat, int meshProviderHandle)
		{
			// Exports through the mediator given by setExportFileMediator, or a new one for this
			// session, into a temporary file named with the format's extension.
			if (saveFormat != ExportFileMediator.NATIVE)
			{
				java.io.File file = java.io.File.createTempFile("save", ExportFileMediator.getExtensionForFormat(saveFormat));
				(this.exportMediator != null ? this.exportMediator : new ExportFileMediator(session)).export(saveFormat, file.getPath());
				// The exported file is stored with the session's current workspace properties.
				return new com.renvonix.utils.SerializedWorkspace(file, session.getEngineeringWorkspace().getProperties());
			}
			if (session is IDesignSession)
			{
				return ((IDesignSession) session).newSerializedWorkspace(meshProviderHandle, null);
			}
			if (session is IDrawingSession)
			{
				return ((IDrawingSession) session).newSerializedWorkspace();
			}
			if (session is IBOMTableSession)
			{
				return ((IBOMTableSession) session).newSerializedWorkspace();
			}
			// Any other session is cast to a block definition session.
			return ((IBlockDefinitionSession) session).newSerializedWorkspace();
		}
		
		private void  setLastSavedFolderReference(System.String lastSavedFolderRef)
		{
			// Nothing is recorded for a null folder or when saving a new version.
			if (lastSavedFolderRef != null && !isSaveForNewVersion())
			{
				try
				{
					ReferenceParser parser = new ReferenceParser(lastSavedFolderRef);
					RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
					// The tab and folder key depend on the kind of repository; for example, a
					// file-system folder stores lastSaveTab "1" and lastSaveFileFolderReference.
					if (identifier.type == RepositoryIdentifier.TYPE_FILE_SYSTEM)
					{
						Integer lastSaveTab = new Integer(FILE_TAB);
						this.mruHelper.setValueInOthersKey("lastSaveTab", lastSaveTab.ToString());
						this.mruHelper.setValueInOthersKey("lastSaveFileFolderReference", lastSavedFolderRef);
					}
					else
					{
						Integer lastSaveTab = new Integer(REPOSITORY_TAB);
						this.mruHelper.setValueInOthersKey("lastSaveTab", lastSaveTab.ToString());
						this.mruHelper.setValueInOthersKey("lastSaveRepositoryFolderReference", lastSavedFolderRef);
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// In a normal save, writes the dialog's comment, description, name, number and new minor
		/// version into the workspace and returns the earlier values for undo; only properties that
		/// already had a value go into the undo profile. In an autosave it only makes sure
		/// Version_Comment exists, as an empty string, and returns null.
		/// </summary>
		public virtual com.renvonix.utils.Profile updateWorkspaceProperties(IEngineeringSession session, SaveWorkspaceData saveData, Integer newMinorVersion)
		{
			// Profile to save (and update the workspace we're saving to)...
			
			// Normal saves...
			if (!this.autosave)
			{
				com.renvonix.utils.Profile comparisonProfile = new com.renvonix.utils.Profile();
				comparisonProfile.setValue("Version_Comment", saveData.getComment());
				comparisonProfile.setValue("description", saveData.getDescription());
				comparisonProfile.setValue("name", saveData.getName());
				comparisonProfile.setValue("number", saveData.getNumber());
				
				if (newMinorVersion != null)
				{
					comparisonProfile.setValue("__MinorVersionNumber", newMinorVersion.ToString());
				}
				// Profile that is to be passed to 'Undo' the writes here.
				com.renvonix.utils.Profile oldValues = new com.renvonix.utils.Profile();
				
				// Before updating, find the old values and save them...
				System.Object temporary = session.getEngineeringWorkspace().getProperty("Version_Comment");
				if (temporary != null)
				{
					oldValues.setValue("Version_Comment", temporary);
				}
				temporary = session.getEngineeringWorkspace().getProperty("description");
				if (temporary != null)
				{
					oldValues.setValue("description", temporary);
				}
				temporary = session.getEngineeringWorkspace().getProperty("name");
				if (temporary != null)
				{
					oldValues.setValue("name", temporary);
				}
				temporary = session.getEngineeringWorkspace().getProperty("number");
				if (temporary != null)
				{
					oldValues.setValue("number", temporary);
				}
				
				temporary = session.getEngineeringWorkspace().getProperty("__MinorVersionNumber");
				if (temporary != null)
				{
					oldValues.setValue("__MinorVersionNumber", temporary);
				}

                // Written before serializing, so the saved workspace carries these values.
                session.setWorkspaceProperties(comparisonProfile);
				
				return oldValues;
			}
			
			// Autosaves...
			
			IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
			
			// Comment first ...
			System.String existing = (System.String) workspace.getProperty("Version_Comment");
			if (existing == null)
			{
                session.setWorkspaceProperty("Version_Comment", "");
			}
			
			return null;
		}
		
		/// <summary>
		/// Like updateWorkspaceProperties, but the values written are the vault's common
		/// properties; if the vault copies nothing, no property changes and null is returned, so
		/// there is nothing to undo.
		/// </summary>
		public virtual com.renvonix.utils.Profile updateWorkspacePropertiesFromVault(IEngineeringSession session, SaveWorkspaceData saveData, Integer newMinorVersion)
		{
			// Profile to save (and update the workspace we're saving to)...
			
			// Normal saves...
			if (!this.autosave)
			{
				com.renvonix.utils.Profile comparisonProfile = new com.renvonix.utils.Profile();
				bool vaultPropertiesCopied = com.renvonix.repository.VaultManager.getSingleton().copyCommonPropertiesToProfile(saveData.getVaultProperties(), comparisonProfile);
				
				if (vaultPropertiesCopied)
				{
					if (newMinorVersion != null)
					{
						comparisonProfile.setValue("__MinorVersionNumber", newMinorVersion.ToString());
					}
					// Profile that is to be passed to 'Undo' the writes here.
					com.renvonix.utils.Profile oldValues = new com.renvonix.utils.Profile();
					
					// Before updating, find the old values and save them...
					System.Object temporary = session.getEngineeringWorkspace().getProperty("Version_Comment");
					if (temporary != null)
					{
						oldValues.setValue("Version_Comment", temporary);
					}
					temporary = session.getEngineeringWorkspace().getProperty("description");
					if (temporary != null)
					{
						oldValues.setValue("description", temporary);
					}
					temporary = session.getEngineeringWorkspace().getProperty("name");
					if (temporary != null)
					{
						oldValues.setValue("name", temporary);
					}
					temporary = session.getEngineeringWorkspace().getProperty("number");
					if (temporary != null)
					{
						oldValues.setValue("number", temporary);
					}
					
					temporary = session.getEngineeringWorkspace().getProperty("__MinorVersionNumber");
					if (temporary != null)
					{
						oldValues.setValue("__MinorVersionNumber", temporary);
					}

                    session.setWorkspaceProperties(comparisonProfile);
					
					return oldValues;
				}
			}
			else
			{
				IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
				
				// Comment first ...
				System.String existing = (System.String) workspace.getProperty("Version_Comment");
				if (existing == null)
				{
                    session.setWorkspaceProperty("Version_Comment", "");
				}
				
				return null;
			}
			return null;
		}
		
		/// <summary>
		/// Returns true with no other effect.
		/// </summary>
		public virtual bool commitOpenSketchSessions()
		{
			return true;
		}
		
		private void  setSaveForNewVersionNonRenvonixType(com.renvonix.repository.RepositoryReference rootRepositoryReference)
		{
			SaveWorkspaceMediator thisMediator = this; // FOR JAVA
			// True for a non-native plain save of a root that was already saved; buildMap then
			// stops at the root.
			this.saveForNewVersionNonRenvonixType = !(thisMediator.isRenvonixType() || this.saveAs || rootRepositoryReference.isTemporaryReference());
		}
		
		/// <summary>
		/// A non-native save of an existing root always counts as a new version; otherwise it
		/// counts only for a plain save of an existing root with no dirty constituents.
		/// </summary>
		private void  setSaveForNewVersion(com.renvonix.repository.RepositoryReference rootRepositoryReference)
		{
			if (this.isSaveForNewVersionNonRenvonixType())
			{
				this.saveForNewVersion = true;
			}
			else
			{
				SaveWorkspaceMediator thisMediator = this; // FOR JAVA
				this.saveForNewVersion = !(this.saveAs || !thisMediator.doesRootExist() || thisMediator.areConstituentsDirty());
			}
		}
		
		/// <summary>
		/// True only for a plain save of a saved root with clean constituents where no mapped
		/// session carries a name, folder, description or new action.
		/// </summary>
		public virtual bool isSilentSave()
		{
			if (!this.isSaveAs() && !this.areConstituentsDirty() && !(this.rootSession.getCurrentVersion().isTemporaryReference()))
			{
				java.util.Enumeration all = this.sessionSaveDataMap.keys();
				while (all.hasMoreElements())
				{
					IEngineeringSession eng = (IEngineeringSession) all.nextElement();
					if ((this.getSaveData(eng).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_FOLDER_CHANGE) || (this.getSaveData(eng).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_NEW) || (this.getSaveData(eng).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_NAME_CHANGE) || (this.getSaveData(eng).getSaveAction() == SaveWorkspaceData.SAVE_ACTION_FOR_ONLY_DESCRIPTION_CHANGE))
					{
						return false;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Releases the lock on the old root file and takes one on the new root file; temporary and
		/// non-file references are left alone, and when both are the same locked file it is
		/// unlocked and then locked again.
		/// </summary>
		private void  swapFileLocks(com.renvonix.repository.RepositoryReference oldRootReference, com.renvonix.repository.RepositoryReference newRootReference)
		{
			if ((!oldRootReference.isTemporaryReference()) && oldRootReference.isFileReference() && com.renvonix.repository.client.FileRepositoryHelper.getSingleton().isLockedNow(oldRootReference))
			{
				com.renvonix.repository.client.FileRepositoryHelper.getSingleton().unlockItem(oldRootReference, false);
			}
			
			// If we saved as an FSM file ... lock it.
			if ((!newRootReference.isTemporaryReference()) && newRootReference.isFileReference() && !com.renvonix.repository.client.FileRepositoryHelper.getSingleton().isLockedNow(newRootReference))
			{
				// We know we own this lock ... so no prompt here.
				com.renvonix.repository.client.FileRepositoryHelper.getSingleton().lockItem(newRootReference, false);
			}
		}
		
		/// <summary>
		/// Builds a profile with just nine keys copied from the given one, so every other property
		/// is dropped; a key missing from the source is copied as whatever getValue returns for it.
		/// </summary>
		public static com.renvonix.utils.Profile makePropertiesSerializable(com.renvonix.utils.Profile profile)
		{
			com.renvonix.utils.Profile realProfile = new com.renvonix.utils.Profile();
			
			realProfile.setValue("description", profile.getValue("description"));
			realProfile.setValue("number", profile.getValue("number"));
			realProfile.setValue("snapshot", profile.getValue("snapshot"));
			realProfile.setValue("name", profile.getValue("name"));
			realProfile.setValue("Version_Comment", profile.getValue("Version_Comment"));
			realProfile.setValue("secureObjectType", profile.getValue("secureObjectType"));
			realProfile.setValue("subType", profile.getValue("subType"));
			realProfile.setValue("stepFileVersion", profile.getValue("stepFileVersion"));
			realProfile.setValue("constituents", profile.getValue("constituents"));
			
			return realProfile;
		}
		
		/// <summary>
		/// Initializes the save target codes, their profile key and the tab numbers used by
		/// setLastSavedFolderReference.
		/// </summary>
		static SaveWorkspaceMediator()
		{
			DEFAULT_SAVE_TARGET_KEY = "Default_Save_Target";
			SAVE_TARGET_UNKNOWN = - 1;
			SAVE_TARGET_WINDOWS = 0;
			SAVE_TARGET_VAULT = 1;
			SAVE_TARGET_AD_REPOSITORY = 2;
			{
				originallyCreatedReferences = new HashSet();
				
				FILE_AND_REPOSITORY_TAB = 0;
				FILE_TAB = 1;
				REPOSITORY_TAB = 2;
			}
		}
	}
}
