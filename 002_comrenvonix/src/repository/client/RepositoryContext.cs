namespace com.renvonix.repository.client
{

using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using java.io;
using java.lang;
using java.util;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.utils;
using com.fenvovio.jgl;
using HashMap = com.fenvovio.jgl.HashMap;

/// <summary> Manages local caches for remote repositories, tracks information about
///		local repositories, allows clients to create and open local repositories,
///		and wraps repository services.
///
///  A repository client makes a request for repository information to a
///  {@link com.renvonix.repository.IRepositoryProvider RepositoryProvider}.
///
///  <p> This is a singleton class which automatically subscribes to connection events.
///  </summary>
///  <seealso cref="com.renvonix.net.IOrbEventSubscriber">IOrbEventSubscriber</seealso>
///  <seealso cref="com.renvonix.utils.IAutoSingleton">IAutoSingleton</seealso>
///  <seealso cref="com.renvonix.net.IRemoteObserver">IRemoteObserver</seealso>

[JavaInterfaces("4;com/renvonix/utils/IAutoSingleton;com/renvonix/net/IRemoteObserver;com/renvonix/net/IOrbEventSubscriber;com/renvonix/repository/IRepositoryProvider;")]
public partial class RepositoryContext : IAutoSingleton, IRemoteObserver, IOrbEventSubscriber, IRepositoryProvider
{
	/// <summary> Lock object for the static singleton methods. </summary>

	private static java.lang.Class classLock = java.lang.Class.FromType(typeof(RepositoryContext));

	/// <summary> Name of the subdirectory in which the binary files are stored in a repository
	/// directory.  This follows the parent directory of the repository while being
	/// archived, so it must be a valid FAT12 directory name. </summary>

	public const string BINARIES_DIR_NAME = "binaries";
	/// <summary> The {@link com.renvonix.repository.server.RepositoryDatabase} file name as
	///	it appears in a repository directory.  This will be archived, so it must have
	///	a valid FAT12 filename. </summary>

	public const string DATABASE_NAME = "obnofen.adb";
	/// <summary> Used to indicate getting the top level assembly in whereUsed. </summary>

	public const int WHERE_USED_ID_TOP_LEVEL_ASM = 1;
	/// <summary> Used to indicate getting the immediate parent assembly in whereUsed. </summary>

	public const int WHERE_USED_ID_IMMEDIATE_PARENT_ASM = 2;
	/// <summary> Used to indicate getting drawings that use the parts. </summary>

	public const int WHERE_USED_ID_DRAWINGS = 3;
	/// <summary> Used to indicate getting BOM that use the parts. </summary>

	public const int WHERE_USED_ID_BOMS = 4;

	/// <summary> Property name for the queue of events for an intialization thread. </summary>

	private const string PROPERTY_QUEUE = "Queue";

	/// <summary> File name for the repository registry file. </summary>

	private const string REGISTRY_FILENAME = "LocalRepositories.cfg";
	
	/// <summary> The instance of this singleton. </summary>

    private static RepositoryContext singleton;

	/// <summary> Initialization threads broker. </summary>

	private readonly Initializer initializer;

	/// <summary> Repositories that are currently available.  It is locked on because it
	///	is used by multithreaded code.	</summary>

	private readonly HashMap activeRepositories;

	/// <summary> Repository rename event handler. </summary>

	private readonly RepositoryRenameHandler repositoryRenameHandler;

	/// <summary> List of repository root folder references for all open repositories. </summary>

	private SList rootReferenceList;

	/// <summary> The repository map.  This maps {@link RepositoryIdentifier} to
	///	{@link RepositoryContext.RepositoryData}.	</summary>

	private HashMap repositoryMap;

	/// <summary> Thumbnail map.  This maps repository item reference to {@link Thumbnail}.	</summary>

	private HashMap thumbnailMap;

	/// <summary> The folder alerter for UI callbacks. </summary>

	private ExtendedObservable folderAlerter;

	/// <summary> The item alerter for UI callbacks. </summary>

	private ExtendedObservable itemAlerter;

	/// <summary> Context for use of this repository by a user process. </summary>

	private UserContext userContext;

	/// <summary> Flag indicating we are on or off line. </summary>

	private bool inSyncWithServer;

	/// <summary> Place to cache nativeutils search results so that clone part results
	///	can be updated properly. </summary>

	private object cachedSearchResults;

	/// <summary> Place to cache repositories used for nativeutils searches so that
	///	clone part results can be updated properly. </summary>

	private object[] cachedSearchRepositories;
	/// <summary> Not invokable. </summary>

	private RepositoryContext()
	{
		initializer = new Initializer(this);
		activeRepositories = new HashMap();
		repositoryRenameHandler = new RepositoryRenameHandler(this);
		folderAlerter = new ExtendedObservable();
		itemAlerter = new ExtendedObservable();
		cachedSearchResults = null;
		cachedSearchRepositories = null;
		{
			//register as an auto singleton and as a RepositoryProvider with the
			//com.renvonix.repository.RepositoryProviderManager singleton
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			// Registration happens before initializeRepositories. At this point singleton is still
			// null, because the constructor has not returned yet.
			RepositoryProviderManager.getSingleton().registerProvider(this, true);
			//get the user context
			userContext = ClientContext.getSingleton().getUserContext();
			//sign up to receive connection events from the ORB
			Orb.getSingleton().subscribeToEvents(this, 16, null);
			//initialize repositories
			initializeRepositories();
		}
	}
	
	/// <summary> Sets the singleton to null, so that a new singleton will be created
	/// on the next access.
	/// </summary>
	public virtual void  selfDestruct()
	{
		// Observers and registrations made by the old instance are left in place. The next
		// getSingleton call builds and registers a new instance.
		singleton = null;
	}
	/// <summary> Called by {@link com.renvonix.net.Orb} when an event occurrs.  This implementation
	/// handles connection events only.  When the ORB is online, the client is marked as
	/// synchronized and any repositories that are not local are removed.  Otherwise the
	/// client is marked as not synchronized.
	/// </summary>
	public virtual void  onOrbEvent(OrbEvent @event)
	{
		// 16 is the event type that this class subscribes to in its constructor. Events of any
		// other type are ignored.
		if (@event.type != 16)
		{
			//Nothing to do.
		}
		else if (Orb.getSingleton().getMode() == 0)
		{
			initializer.setClientSynchronized(true);
			lock (this)
			{
				//Weed out any repositories that are not local.
				HashMap localRepositories = (HashMap) activeRepositories.MemberwiseClone();
				Enumeration repositories = localRepositories.elements();
				while (repositories.hasMoreElements())
				{
					DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) repositories.nextElement();
					IRepository repository = thumbnail.getDesignRepository();
					if (!isLocalRepository(repository))
					{
						onRemoveRepository(thumbnail);
					}
				}
			}
		}
		else
		{
			//Mark the client as not synchronized while it is off-line.
			initializer.setClientSynchronized(false);
		}
	}
	/// <summary> Provides the {@link com.renvonix.repository.IRepositoryProvider IRepositoryProvider} interface that allows a client to load a repository. </summary>
	/// <throws>  Exception </throws>
	public virtual IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier)
	{
		return getRepository(identifier);
	}
	/// <summary> Gets the singleton for this class. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public static RepositoryContext getSingleton()
	{
		// The lock and the null check together make sure only one instance is created, even when
		// several threads call this at the same time.
		lock (classLock)
		{
			if (singleton == null)
			{
				singleton = new RepositoryContext();
			}
			return singleton;
		}
	}
	
	/// <summary> Initializes the singleton. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void  initializeClass()
	{
		lock (classLock)
		{
			if (singleton == null)
			{
				singleton = new RepositoryContext();
			}
		}
	}
	
	/// <summary> Determines if the class is initialized. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public static bool isClassInitialized()
	{
		lock (classLock)
		{
            return !(singleton == null);
		}
	}
	/// <summary> Called by {@link com.renvonix.net.util.RemoteObservable#notifyObservers} when something
	///	about which the remote object has indicated it is interested occurs.  This is a no-op
	///	in this case because {@link RepositoryContext} doesn't observe anything.	</summary>

	public virtual void  update(IRemoteObservable sender, object argument)
	{
	}
	/// <summary> Backup a repository.
	///
	/// </summary>
	/// <param name="identifier">Identifies the repository to be backed up by
	/// name and GUID.
	/// </param>
	/// <param name="archive">Archive to hold backup contents.
	/// </param>
	/// <throws>  Exception if anything bad happens while processing the request. </throws>

	public virtual void  backupRepository(RepositoryIdentifier identifier, IBackupArchive archive)
	{
		//Get a reference to the ORBs RepositoryService.
		com.renvonix.repository.server.RepositoryService service = (com.renvonix.repository.server.RepositoryService) Orb.getSingleton().lookup(null, "RepositoryService");

		//Call the repository service to write the backup.
		service.backupRepository(identifier, archive, false, null);
	}


	/// <summary> Gets file for registry of client local repositories for current user. </summary>

	public virtual File getRepositoryRegistryFileForCurrentUser()
	{
		File roamingDirectory = ClientContext.getSingleton().getCurrentUserRoamingDirectory();
		roamingDirectory.mkdirs();
		return new File(roamingDirectory, REGISTRY_FILENAME);
	}

	/// <summary> Gets file for registry of client local repositories for default user. </summary>

	public virtual File getRepositoryRegistryFileForDefaultUser()
	{
		File roamingDirectory = ClientContext.getSingleton().getDefaultUserRoamingDirectory();
		roamingDirectory.mkdirs();
		return new File(roamingDirectory, REGISTRY_FILENAME);
	}
	
	/// <summary> Returns true if the repository is managed locally. </summary>

	public virtual bool isLocalRepository(IRepository repository)
	{
		bool isLocal;
		if (Orb.getSingleton().isLocalObject(repository))
		{
			// A RepositoryCache is a local object, but it stands in for a remote repository, so it
			// counts as non-local.
			isLocal = !(repository is RepositoryCache);
		}
		else
		{
			//It's a remote object.  Therefore, it's not local.
			isLocal = false;
		}
		return isLocal;
	}

	/// <summary>Returns true if parameter identifies a repository managed locally. </summary>

	public virtual bool isLocalRepository(RepositoryIdentifier identifier)
	{
		IRepository repository = getRepository(identifier);
		return isLocalRepository(repository);
	}

	/// <summary>Returns true if the item's history is cached locally.
	///
	/// </summary>
	/// <param name="repoReference">Repository-centric reference to the item at issue.
	/// </param>
	/// <throws>  RepositoryException if the key cannot be built. </throws>

	public virtual bool isItemHistoryCached(RepositoryReference repoReference)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(repoReference);
		ItemThumbnail currentItem = (ItemThumbnail) thumbnailMap.get(key);
		bool isCachedAndNotEmptyHistory;
		if (currentItem == null)
		{
			isCachedAndNotEmptyHistory = false;
		}
		else
		{
			// An item whose cached history is empty is treated the same as an item that is not
			// cached at all.
			isCachedAndNotEmptyHistory = currentItem.getHistory().size() == 0?false:true;
		}
		return isCachedAndNotEmptyHistory;
	}

	/// <summary>Returns true if the current user is the owner of the repository. </summary>

	public virtual bool isOwner(RepositoryIdentifier repoID)
	{
		DesignRepositoryThumbnail thumbnail = getRepositoryThumbnail(repoID);
		bool isOwner;
		if (thumbnail != null)
		{
			BoundUser owner = thumbnail.getOwner();
			// If the repository is not active, no thumbnail is found, and the current user is then
			// treated as the owner.
			isOwner = owner.Equals(userContext.getUser());
		}
		else
		{
			isOwner = true;
		}
		return isOwner;
	}

	/// <summary>Registers a folder that was copied in a {@link #addFolder} operation. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addCopiedFolder(string parentReference, FolderThumbnail folderToAdd)
	{
		RepositoryContext _this = this;
		try
		{
			{
				FolderThumbnail parentFolder = getFolder(parentReference);
				parentFolder.addFolder(folderToAdd);
				// The parent is marked as expanded before the copied subtree is registered.
				parentFolder.wasExpanded();
				
				// The folder itself is registered first, then everything below it. A key already
				// in the map throws ERR_REPO_MAP_COLLISION_FOLDER, and that exception is swallowed
				// below.
				_this.registerFolder(folderToAdd);
				_this.registerChildren(folderToAdd);
				CopyFolderEvent event_Renamed = new CopyFolderEvent(parentReference, folderToAdd);
				folderAlerter.noteChanges(event_Renamed);
				itemAlerter.noteChanges(event_Renamed);
				
				// Adding anything to the recycle bin switches its icon to the non-empty image.
				if (parentFolder.isRecycleBin())
				{
					folderAlerter.noteChanges(new RecycleBinImageEvent(parentFolder.getReference(), false));
				}
			}
		}
		catch (RepositoryException)
		{
			//do nothing
		}
	}

	/// <summary>Registers a new folder thumbnail. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addFolder(string parentReference, FolderThumbnail folderToAdd)
	{
		RepositoryContext _this = this;
		FolderThumbnail parentFolder = getFolder(parentReference);
		parentFolder.addFolder(folderToAdd);
		_this.registerFolder(folderToAdd);
		
		// Only the folder's direct items are registered here. Subfolders are not descended into,
		// unlike in addCopiedFolder.
		ForwardIterator items = folderToAdd.getItems().start();
		
		while (! items.atEnd())
		{
			ItemThumbnail childItem = (ItemThumbnail) items.get();
			_this.registerItem(childItem);
			items.advance();
		}
		
		AddFolderEvent event_Renamed = new AddFolderEvent(parentReference, folderToAdd);
		folderAlerter.noteChanges(event_Renamed);
		itemAlerter.noteChanges(event_Renamed);
	}

	/// <summary>Adds an observer. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addFolderObserver(IExtendedObserver observer, IThreadBroker threadBroker)
	{
		folderAlerter.addObserver(observer, threadBroker, true);
	}

	/// <summary>Registers a new item thumbnail. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addItem(string parentReference, ItemThumbnail itemToAdd)
	{
		RepositoryContext _this = this;
		try
		{
			{
				FolderThumbnail parentFolder = getFolder(parentReference);
				parentFolder.addItem(itemToAdd);
				_this.registerItem(itemToAdd);
				
				itemAlerter.noteChanges(new AddItemEvent(parentReference, itemToAdd));
				
				if (parentFolder.isRecycleBin())
				{
					folderAlerter.noteChanges(new RecycleBinImageEvent(parentFolder.getReference(), false));
				}
			}
		}
		catch (RepositoryException)
		{
			//do nothing
		}
	}

	/// <summary>Adds an observer. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  addItemObserver(IExtendedObserver observer, IThreadBroker threadBroker)
	{
		itemAlerter.addObserver(observer, threadBroker, true);
	}

	/// <summary>Finds copies in progress on any open repository.
	///
	/// </summary>
	/// <returns> a sequence of user names
	/// </returns>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual Sequence areLocalCopiesInProgress()
	{
		try
		{
				SList usersPerformingCopy = new SList();
				Sequence activeRepositories = getActiveRepositories();
				ForwardIterator repositoryThumbnails = activeRepositories.start();
				while (! repositoryThumbnails.atEnd())
				{
					DesignRepositoryThumbnail repositoryThumbnail = (DesignRepositoryThumbnail) repositoryThumbnails.nextElement();
					IRepository repository = repositoryThumbnail.getDesignRepository();
					if (isLocalRepository(repository))
					{
						// Only local repositories are asked which users are copying. Any failure
						// returns an empty list.
						Sequence usersInRepository = repository.getUsersPerformingCopy();
						ForwardIterator users = usersInRepository.start();
						while (! users.atEnd())
						{
							object user = users.nextElement();
							usersPerformingCopy.add(user);
						}
					}
				}
				return usersPerformingCopy;
		}
		catch (global::System.Exception e)
		{
			java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
			//Failure is not considered significant.
			return new SList();
		}
	}

	/// <summary>Caches the results from the last global search. </summary>

	/// <param name="searchListItems">Cache the search results with this variable.
	/// </param>
	public virtual void  cacheLastSearchResults(object searchListItems)
	{
		this.cachedSearchResults = searchListItems;
	}

	/// <summary>Caches the repositories for the last global search. </summary>

	/// <param name="searchRepositories">Cache the repositories for a nativeutils search.
	/// </param>
	public virtual void  cacheLastSearchRepositories(object[] searchRepositories)
	{
		this.cachedSearchRepositories = searchRepositories;
	}
	/// <summary>Checks in an item and replaces it with a new thumbnail.
	///
	/// </summary>
	/// <param name="item">Thumbnail for item to be checked in.
	/// </param>
	/// <param name="reportConflict">True means you can notify a conflict. False means you will have
	/// to copy the workspace to a new item if needed.
	/// </param>
	/// <returns> a thumbnail for the new version of item.</returns>
	/// <throws>  RepositoryException if any errors occur. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail checkInItem(ItemThumbnail item, bool reportConflict)
	{
		ItemThumbnail[] items = new ItemThumbnail[] { item };
		
		// The single-item overloads wrap the array form of checkInItem and return its first
		// element.
		return this.checkInItem(items, reportConflict)[0];
	}
	/// <summary>Checks in an item and replaces it with a new thumbnail.
	///
	/// </summary>
	/// <param name="reference">Reference to item to be checked in.
	/// </param>
	/// <param name="reportConflict">True means you can notify a conflict. False means you will have
	/// to copy the workspace to a new item if needed.
	/// </param>
	/// <returns> a thumbnail for the new version of item.</returns>
	/// <throws>  RepositoryException if any errors occur. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail checkInItem(RepositoryReference reference, bool reportConflict)
	{
		RepositoryReference[] references = new RepositoryReference[] { reference };
		
		return this.checkInItem(references, reportConflict)[0];
	}
	/// <summary>Checks out and item and replaces its thumbnail with a new thumbnail containing
	///		history, status and a 'checked-out' attribute all set.
	///
	/// </summary>
	/// <param name="item">Thumbnail for item to be checked out.
	/// </param>
	/// <param name="reportConflict">True means you can notify a conflict. False means you will have
	/// to copy the workspace to a new item if needed.
	/// </param>
	/// <returns> another thumbnail containing the updated item history.</returns>
	/// <throws>  RepositoryException if any errors occur. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail checkOutItem(ItemThumbnail item, bool reportConflict)
	{
		ItemThumbnail[] items = new ItemThumbnail[] { item };
		
		return this.checkOutItem(items, reportConflict)[0];
	}
	/// <summary>Checks out and item and replaces its thumbnail with a new thumbnail containing
	///		history, status and a 'checked-out' attribute all set.
	/// </summary>
	/// <param name="reference">Reference to item to be checked out.
	/// </param>
	/// <param name="reportConflict">True means you can notify a conflict. False means you will have
	/// to copy the workspace to a new item if needed.
	/// </param>
	/// <returns> another thumbnail containing the updated item history.</returns>
	/// <throws>  RepositoryException if any errors occur. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail checkOutItem(RepositoryReference reference, bool reportConflict)
	{
		RepositoryReference[] references = new RepositoryReference[] { reference };
		
		return this.checkOutItem(references, reportConflict)[0];
	}

	/// <summary>Checks in items; each thumbnail comes back in the place of its item. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail[] checkInItem(ItemThumbnail[] items, bool reportConflict)
	{
		return this.checkInItem(getRepositoryReferences(items), reportConflict);
	}

	/// <summary>Checks in items: each repository releases the user's lock on its items. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail[] checkInItem(RepositoryReference[] references, bool reportConflict)
	{
		return this.lockItems(userContext, references, reportConflict, false);
	}

	/// <summary>Checks out items; each thumbnail comes back in the place of its item. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail[] checkOutItem(ItemThumbnail[] items, bool reportConflict)
	{
		return this.checkOutItem(getRepositoryReferences(items), reportConflict);
	}

	/// <summary>Checks out items: each repository locks its items to the user. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail[] checkOutItem(RepositoryReference[] references, bool reportConflict)
	{
		return this.lockItems(userContext, references, reportConflict, true);
	}

	/// <summary>Checks out an item for the specified user. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail checkOutItem(UserContext callerContext, RepositoryReference reference, bool reportConflict)
	{
		return this.lockItems(callerContext, new RepositoryReference[] { reference }, reportConflict, true)[0];
	}

	private static RepositoryReference[] getRepositoryReferences(ItemThumbnail[] items)
	{
		RepositoryReference[] references = new RepositoryReference[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			references[i] = items[i].getRepositoryReference();
		}
		return references;
	}

	private ItemThumbnail[] lockItems(UserContext callerContext, RepositoryReference[] references, bool reportConflict, bool lockThem)
	{
		ItemThumbnail[] thumbnails = new ItemThumbnail[references.Length];
		for (int i = 0; i < references.Length; i++)
		{
			IRepository repository = RepositoryProviderManager.getSingleton().getRepository(callerContext, references[i].getRepositoryIdentifier());
			RepositoryReference[] item = new RepositoryReference[] { references[i] };
			thumbnails[i] = (lockThem ? repository.lockItem(callerContext, item, reportConflict) : repository.unlockItem(callerContext, item, reportConflict))[0];
			this.updateItem(thumbnails[i]);
		}
		return thumbnails;
	}

	/// <summary>Close a local local repository. </summary>
	/// <param name="identifier">Identifies the repository to be closed by
	///		name and GUID.
	/// </param>
	/// <throws>  Exception if anything bad happens while closing the repository. </throws>

	public virtual void  closeLocalRepository(RepositoryIdentifier identifier)
	{
		//Get a reference to the ORBs RepositoryService.
		IRepositoryService service = (IRepositoryService) Orb.getSingleton().lookup(null, "RepositoryService");
		Sequence repositoryList = service.getRepositoryThumbnails(false);
		Enumeration repositoryEnum = repositoryList.elements();
		while (repositoryEnum.hasMoreElements())
		{
			DesignRepositoryThumbnail repositoryThumbnail = (DesignRepositoryThumbnail) repositoryEnum.nextElement();
			// The repository is removed from this client first and then closed on the server. If
			// no repository matches, the failure is reported and no exception is thrown.
			if (identifier.Equals(repositoryThumbnail.getIdentifier()))
			{
				//close the repository in this client by removing all thumbnails
				onRemoveRepository(repositoryThumbnail);
				//close the repository on the server
				service.closeRepository(repositoryThumbnail);
				return ;
			}
		}
		ApplicationContext.advise("Attempt to close repository '" + identifier.name + "' failed because the repository was not found.");
	}
	/// <summary> Create a local repository.
	///
	/// </summary>
	/// <param name="repositoryName">Name of repository to be created.
	/// </param>
	/// <param name="repositoryLocation">Path where the repository directory will be created.
	/// </param>
	/// <throws>  Exception if anything bad happens while processing the request. </throws>
	public virtual void  createLocalRepository(string repositoryName, string repositoryLocation)
	{
		RepositoryContext _this = this;
		// Creation is refused when the location already holds a database repository.
		if (com.renvonix.repository.server.RepositoryUtil.isDBRepository(repositoryLocation))
		{
			throw new RepositoryUserException("CLIENT_UNABLE_TO_CREATE_0", repositoryLocation);
		}
		RepositoryIdentifier identifier = new RepositoryIdentifier(OSAdapter.getSingleton().createNewGuid(), repositoryName);
		//The created repository goes into a directory with the repository's GUID name.
		File tempFile = new File(repositoryLocation);
		// A new repository always gets its own directory named after its new GUID, under the
		// chosen location. For example, "C:\Repos" becomes "C:\Repos\<guid>".
		File repositoryGuidFile = new File(tempFile, identifier.guid.ToString());
		repositoryGuidFile.mkdirs();
		RepositoryContext.RegistryFile registryFile = _this.getRegistryForCurrentUser();
		// The registry is saved before the repository is opened. If opening fails, the entry stays
		// registered.
		registryFile.registry.add(new LocalRepositoryInfo(identifier, repositoryGuidFile.getAbsolutePath()));
		registryFile.registry.saveToFile(registryFile.file);
		
		//on client, open repository
		_this.openLocalRepository(identifier, repositoryGuidFile.getAbsolutePath());
		
		//save the repository name (for windows explorer)
		_this.resetRepositoryNameExternal(repositoryGuidFile, identifier);
	}
	/// <summary>Unregisters an observer. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  deleteFolderObserver(IExtendedObserver observer)
	{
		folderAlerter.deleteObserver(observer);
	}
	/// <summary>Unregisters an observer. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  deleteItemObserver(IExtendedObserver observer)
	{
		itemAlerter.deleteObserver(observer);
	}
	/// <summary>Deletes a repository. </summary>

	/// <param name="repository">Object representing the repository to be deleted.
	/// </param>
	/// <throws>  Exception if an error occurs. </throws>
	public virtual void  deleteRepository(IRepository repository)
	{
		RepositoryContext _this = this;
		// Local repositories are deleted from disk. Any other repository only shows the user a
		// message.
		if (RepositoryContext.getSingleton().isLocalRepository(repository))
		{
			_this.deleteLocalRepository(repository);
		}
		else
		{
			_this.deleteForiegnRepository(repository);
		}
	}
	/// <summary>Deletes a local local repository. </summary>
	/// <param name="identifier">Identifies the repository to be deleted by
	///		name and GUID.
	/// </param>
	/// <throws>  Exception if anything bad happens while closing the repository. </throws>
	public virtual void  deleteRepository(RepositoryIdentifier identifier)
	{
		RepositoryContext _this = this;
		_this.deleteLocalRepository(identifier);
	}
	/// <summary>Find out if folder exists in the thumbnail map. </summary>

	/// <param name="folderReference">Folders reference to be searched for.
	/// </param>
	public virtual bool doesFolderExist(string folderReference)
	{
		RepositoryContext _this = this;
		string key;
		java.lang.Throwable ex;
		try
		{
			{
				key = _this.getFolderKey(folderReference);
				bool isKey;
				if (thumbnailMap.get(key) == null)
				{
					isKey = false;
				}
				else
				{
					isKey = true;
				}
				return isKey;
			}
		}
		catch (global::System.Exception e)
		{
			ex = ThrowableWrapper.wrapThrowable(e);
			ex.printStackTrace();
			return false;
		}
	}
	/// <summary>Find out if item exists in the item or history thumbnail map. </summary>
	/// <param name="folderReference">Folder reference where the item/version reference is suppose to be located.
	/// </param>
	/// <param name="itemName">Item/version name to be searched for.
	/// </param>
	/// <param name="itemType">Type of item/version to be searched for.
	/// </param>
	public virtual RepositoryReference doesItemExist(string folderReference, string itemName, int itemType)
	{
		RepositoryContext _this = this;
		//first search in cached folder
		FolderThumbnail folder;
		try
		{
			{
				folder = getFolder(folderReference);
				//get the items
				Sequence itemList = folder.getItems();
				ForwardIterator items = itemList.start();
				while (! items.atEnd())
				{
					ItemThumbnail itemThumb = (ItemThumbnail) items.get();
					// Both the name and the item type have to match. Two items with the same name
					// but different types are distinct.
					if (itemThumb.getName().Equals(itemName) && itemThumb.getItemType() == itemType)
					{
						//item or version found
						return itemThumb.getRepositoryReference();
					}
					else
					{
						items.advance();
					}
				}
			}
		}
		catch (RepositoryException)
		{
			//do nothing - not in map
		}
		
		//not found, get repository and search to server
		try
		{
			ReferenceParser parser = new ReferenceParser(folderReference);
			IRepository repository = _this.getRepository(parser.getRepositoryIdentifier());
			return repository.doesItemExist(userContext, folderReference, itemName, itemType);
		}
		catch (RepositoryException)
		{
		}
		return null;
	}
	/// <summary> Does an item or version exist? </summary>
	/// <param name="repoReference">Reference used to search for item/version.
	///
	/// </param>
	/// <returns> Returns true if item/version exists.
	///
	/// </returns>
	public virtual bool doesItemExist(RepositoryReference repoReference)
	{
		IRepository repo;
		java.lang.Throwable ex;
		try
		{
			{
				ReferenceParser parser = new ReferenceParser(repoReference.getItemReference());
				RepositoryIdentifier repositoryID = parser.getRepositoryIdentifier();
				repo = getRepository(repositoryID);
				if (repo != null)
				{
					bool bSuccess;
					if (repo.doesItemExist(userContext, parser.getFolderReference(), parser.getItemName(), repoReference.getItemType()) == null)
					{
						bSuccess = false;
					}
					else
					{
						bSuccess = true;
					}
					return bSuccess;
				}
				else
				{
					return false;
				}
			}
		}
		catch (global::System.Exception e)
		{
			ex = ThrowableWrapper.wrapThrowable(e);
			return false;
		}
	}
	/// <summary> Rip through a sequence of repositories and find which items exist. </summary>
	/// <param name="itemReferences">Sequence of repository references holding references to
	///  items.
	///
	/// </param>
	/// <returns> Returns a Hashmap where key is the item requested, and value is what's
	/// returned from the server.  If not found, the value is null.
	///
	/// </returns>
	public virtual HashMap doItemsExist(Sequence itemReferences)
	{
		RepositoryContext _this = this;
		try
		{
			HashMap repositoryReferences = new HashMap();
			ForwardIterator references = itemReferences.start();
			while (! references.atEnd())
			{
				RepositoryReference next = (RepositoryReference) references.nextElement();
				ReferenceParser parser = new ReferenceParser(next.getItemReference());
				RepositoryIdentifier repositoryID = parser.getRepositoryIdentifier();
				// References are first grouped by repository, so each repository receives one
				// doItemsExist call.
				Sequence repositoryList = (Sequence) repositoryReferences.get(repositoryID);
				if (repositoryList == null)
				{
					repositoryList = new SList();
					repositoryReferences.put(repositoryID, repositoryList);
				}
				repositoryList.add(next);
			}
			HashMap returnResults = new HashMap();
			Enumeration identifierIterator = repositoryReferences.keys();
			while (identifierIterator.hasMoreElements())
			{
				RepositoryIdentifier identifier = (RepositoryIdentifier) identifierIterator.nextElement();
				Sequence requestList = (Sequence) repositoryReferences.get(identifier);
				IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);
				//get results from server
				HashMap results = repo.doItemsExist(userContext, requestList);
				Enumeration resultIterator = results.keys();
				while (resultIterator.hasMoreElements())
				{
					RepositoryReference requested = (RepositoryReference) resultIterator.nextElement();
					RepositoryReference serverRef = (RepositoryReference) results.get(requested);
					returnResults.put(requested, serverRef);
				}
			}
			return returnResults;
		}
		catch (global::System.Exception e)
		{
			java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
			return new HashMap();
		}
	}
	/// <summary>Expands the folder. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual FolderThumbnail expandFolder(string folderReference)
	{
		RepositoryContext _this = this;
		ReferenceParser parser = new ReferenceParser(folderReference);
		IRepository repository = _this.getRepository(parser.getRepositoryIdentifier());
		if (repository == null)
		{
			throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", folderReference);
		}
		FolderThumbnail folder = _this.getFolder(folderReference);
		FolderThumbnail updatedFolder;
		// The recycle bin is fetched in full with its items. Other folders fetch only their
		// subfolders.
		if (folder.isRecycleBin())
		{
			FolderThumbnail updatedRecycleBin = repository.getFolder(userContext, folderReference);
			FolderThumbnail cachedFolder = _this.updateFolder(updatedRecycleBin);
			updatedFolder = cachedFolder;
		}
		else
		{
			FolderThumbnail updatedFolderOnly = repository.getFoldersOnly(userContext, folderReference);
			FolderThumbnail cachedFolder = _this.updateFolder(updatedFolderOnly);
			updatedFolder = cachedFolder;
		}
		return updatedFolder;
	}

	/// <summary>Gets the sequence of active repositories.
	///
	/// </summary>
	/// <param name="waitForInitialization">If set, this waits until the client synchronizes
	/// before returning repositories.
	/// </param>
	/// <returns> a Sequence of {@link DesignRepositoryThumbnail}
	/// </returns>
	public virtual Sequence getActiveRepositories(bool waitForInitialization)
	{
		if (waitForInitialization)
		{
			initializer.waitUntilSynchronized();
		}
		Array repositoryThumbnailed = new Array();
		// The snapshot is copied under the lock, so callers can iterate it while the map keeps
		// changing.
		lock (activeRepositories)
		{
			Enumeration repositoryThumbs = activeRepositories.elements();
			while (repositoryThumbs.hasMoreElements())
			{
				repositoryThumbnailed.add(repositoryThumbs.nextElement());
			}
		}
		
		return repositoryThumbnailed;
	}
	public virtual Sequence getActiveRepositories()
	{
		return getActiveRepositories(false);
	}
	/// <summary>Gets the cached search results. </summary>

	/// <returns> Var containing search items.
	/// </returns>
	public virtual object getCachedSearchResults()
	{
        object items = this.cachedSearchResults;
		return items;
	}
	/// <summary>Gets cached repositories for a nativeutils search. </summary>

	public virtual object[] getCachedSearchRepositories()
	{
        object[] items = this.cachedSearchRepositories;
		return items;
	}
	/// <summary>Gets the repository's current {@link RepositoryIdentifier repository identifier}
	///		based on it's GUID.
	/// </summary>
	/// <param name="identifier">Identifier of the repository to find the current instance for.
	///		This only matters if the repository has been renamed.
	/// </param>
	/// <returns> id of the repository or null if no open local repository of that guid is open.
	///
	/// </returns>
	/// <throws>  Exception if processing fails. </throws>
	public virtual RepositoryIdentifier getCurrentIdentifier(RepositoryIdentifier identifier)
	{
		ForwardIterator repositories = repositoryMap.start();
		while (! repositories.atEnd())
		{
			Pair repositoryPair = (Pair) repositories.get();
			RepositoryIdentifier localIdentifier = (RepositoryIdentifier) repositoryPair.first;
			RepositoryContext.RepositoryData data = (RepositoryContext.RepositoryData) repositoryPair.second;
			// Equals on identifiers is used here, so the name a caller passes may be stale. The
			// result also has to be a local repository.
			if (localIdentifier.Equals(identifier) && isLocalRepository(data.repository))
			{
				return localIdentifier;
			}
			else
			{
				repositories.advance();
			}
		}
		return null;
	}

	/// <summary>Returns a reference to the current version. </summary>

	public virtual RepositoryVersionReference getCurrentVersion(RepositoryReference reference)
	{
		//The algorithm is:
		//repeat
		//{
		//	find the repository named in the next reference
		//	if the repository raises ForwardingAddressException
		//		forward to the new repositoryVersionReference
		//	else
		//		return the result.
		//}
		while (true)
		{
			try
			{
				IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, reference.getRepositoryIdentifier());
				// A forwarding exception replaces the reference and retries. A forwarding cycle
				// would loop here forever.
				return repository.getCurrentRepositoryReference(userContext, reference);
			}
			catch (ForwardingAddressException e)
			{
				reference = e.getRepositoryReference();
			}
		}
	}
	/// <summary>Gets a workspace from the (possibly new) version contained in the
	///		thumbnail. </summary>
	/// <param name="repoReference">Holds the repository version reference.
	/// </param>
	/// <param name="forUpdate">Pass true if this will be used for update, so
	///		it can be checked out at the same time, otherwise false.
	///
	/// </param>
	/// <returns> the updated workspace, which should contain the revised item
	/// history and be checked out and locked if forUpdate was true
	///
	/// </returns>
	/// <throws>  RepositoryException if any errors occur. </throws>
	public virtual ISerializedWorkspace getCurrentWorkspace(RepositoryReference repoReference, bool forUpdate)
	{
		RepositoryContext _this = this;
		IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, repoReference.getRepositoryIdentifier());
		bool cachedHistory = false;
		try
		{
			{
				ItemThumbnail item = _this.getItem(repoReference);
				//if fetch item worked with no exceptions, then we know item is in cache
				Sequence history = item.getHistory();
				// The server is told whether the client already has history, so it can avoid
				// resending it.
				cachedHistory = history.size() > 0;
			}
		}
		catch (global::System.Exception e)
		{
			java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
		}
		{
			if (forUpdate)
			{
				// With forUpdate set, the item is checked out before its workspace is fetched.
				_this.checkOutItem(repoReference, true);
			}
		}
		Pair workspacePair = repo.getItemCurrentWorkspace(userContext, repoReference, forUpdate, cachedHistory);
		ItemThumbnail thumbnail = (ItemThumbnail) workspacePair.first;
		// A freshly fetched thumbnail replaces the cached one only if the item is already cached.
		// Uncached items are not added here.
		if (_this.isItemCached(thumbnail.getRepositoryReference()))
		//if the item is cached, update the cached thumbnail
		{
			_this.updateItem(thumbnail);
		}
		
		return (ISerializedWorkspace) workspacePair.second;
	}

	/// <summary>Returns the path name of the directory in which repositories should be
	///	created when there is no previous or known selection otherwise.  This path is the
	///	"Repositories" directory in the current user's non-roaming directory.
	/// </summary>
	/// <throws>  Exception if the value cannot be obtained
	///
	/// </throws>
	/// <returns> path name to the desired directory.
	///
	/// </returns>
	public virtual string getDefaultRepositoriesLocation()
	{
		File nonRoamingDirectory = ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(false);
		File repositoriesDirectory = new File(nonRoamingDirectory, "Repositories");
		return repositoriesDirectory.getAbsolutePath();
	}
	/// <summary>Gets a folder (and any contained folder thumbnails, but not item thumbnails).
	///
	/// </summary>
	/// <param name="folderReference">String representing the repository-centric reference
	///		to the folder that is to be retrieved.
	/// </param>
	/// <returns> the folder thumbnail, containing any FolderThumbnails but not any ItemThumbnails.
	///
	/// </returns>
	/// <throws>  RepositoryException if the folder is not in the repository. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual FolderThumbnail getFolder(string folderReference)
	{
		RepositoryContext _this = this;
		string key = _this.getFolderKey(folderReference);
		
		FolderThumbnail folder = (FolderThumbnail) thumbnailMap.get(key);
		if (folder == null)
		{
			ReferenceParser parser = new ReferenceParser(folderReference);
			RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
			// An unknown repository turns into RepositoryNotActiveException. A known repository
			// whose folder is missing throws ERR_REPO_FOLDER_NOT_IN_MAP.
			try
			{
				IRepository repository = _this.getRepository(identifier);
			}
			catch (RepositoryUserException)
			{
				throw new RepositoryNotActiveException();
			}
			throw new RepositoryException("ERR_REPO_FOLDER_NOT_IN_MAP", folderReference);
		}
		
		return folder;
	}
	/// <summary>Gets a folder and its items (but not its subfolders).  If the folder is already
	///		known and has fully loaded items, then this just returns the folder in the repository
	///		cache.  Otherwise the cache is populated with the full folder and its items from the
	///		repository.
	///
	/// </summary>
	/// <param name="folderReference">String representing the repository-centric reference
	///		to the folder that is to be retrieved.
	/// </param>
	/// <returns> the folder thumbnail containing ItemThumbnails but not any subfolders.
	///
	/// </returns>
	/// <throws>  RepositoryException if the folder is not in the repository. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual FolderThumbnail getFoldersItems(string folderReference)
	{
		RepositoryContext _this = this;
		FolderThumbnail folder = _this.getAnyFolder(folderReference);
		FolderThumbnail folderWithItems;
		// Items are fetched from the repository only once per folder, tracked by the items-loaded
		// flag.
		if (!folder.haveItemsBeenLoaded())
		{
			ReferenceParser parser = new ReferenceParser(folderReference);
			IRepository repository = _this.getRepository(parser.getRepositoryIdentifier());
			if (repository == null)
			{
				throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", folderReference);
			}
			FolderThumbnail updatedFolder = repository.getFolder(userContext, folderReference);
			folderWithItems = _this.updateFoldersItems(updatedFolder);
		}
		else
		{
			folderWithItems = folder;
		}
		return folderWithItems;
	}
	/// <summary>Gets an item thumbnail from the cache.  The thumbnail may not contain a
	///		full history.
	///
	/// </summary>
	/// <param name="repoReference">Reference used to find an item in the cache
	/// </param>
	/// <returns> the cached item
	///
	/// </returns>
	/// <throws>  RepositoryException if the item is not cached. </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail getItem(RepositoryReference repoReference)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(repoReference);
		
		ItemThumbnail item = (ItemThumbnail) thumbnailMap.get(key);
		if (item == null)
		{
			throw new RepositoryException("ERR_REPO_ITEM_NOT_IN_MAP", repoReference.getItemReference());
		}
		
		return item;
	}
	/// <summary>If the item exists in the cache, return it.  If not,
	///		get it from the repository.
	///
	/// </summary>
	/// <param name="repoReference">Reference of item to get.
	/// </param>
	/// <returns> Returns an item thumbnail.
	///
	/// </returns>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail getItemFromRepo(RepositoryReference repoReference)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(repoReference);
		
		ItemThumbnail item = (ItemThumbnail) thumbnailMap.get(key);
		if (item == null)
		{
			//grab the item from the repository
            IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, repoReference.getRepositoryIdentifier());
			item = repo.getItem(userContext, repoReference);
		}
		return item;
	}
	/// <summary>Gets the path of a local repository given its |identifier|.  |identifier| must correspond
	/// to an existing local repository.
	/// </summary>

	public virtual string getLocalRepositoryPath(RepositoryIdentifier identifier)
	{
		RepositoryContext _this = this;
		RepositoryContext.RegistryFile registryFile = _this.getRegistryForIdentifier(identifier);
		// This throws if the identifier has no registry entry. That is why it has to name an
		// existing local repository.
		LocalRepositoryInfo info = registryFile.registry.get(identifier);
		return info.location;
	}

	/// <summary>Scans all active repositories for a match and returns a reference template
	/// for it.
	/// </summary>

	public virtual string getReferenceTemplate(IRepository repository)
	{
		RepositoryContext _this = this;
		ForwardIterator repositories = activeRepositories.start();
		while (! repositories.atEnd())
		{
			Pair repositoryPair = (Pair) repositories.nextElement();
			DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) repositoryPair.second;
			// Repositories are compared by reference, so a proxy or cached wrapper will not match
			// its underlying repository.
			if (thumbnail.getDesignRepository() == repository)
			{
				return _this.createReferenceTemplate(thumbnail.getIdentifier());
			}
		}
		return repository.getReferenceTemplate();
	}
	/// <summary>
	/// Searches each repository (a DesignRepositoryThumbnail) from its root folder down, and gathers
	/// the hits in one sequence. Criteria handled by the external search program externalAppID go to
	/// it; the browser that asked is not told apart here (the caller shows the hits itself).
	/// </summary>
	public virtual Sequence searchRepositories(Sequence repositories, Sequence searchCriteria, Sequence searchCriteriaHandledByExternalApp, com.renvonix.utils.Guid browserID, int externalAppID, bool handleNatively, bool currentVersionOnly)
	{
		com.fenvovio.jgl.Array results = new com.fenvovio.jgl.Array();
		ForwardIterator iterator = repositories.start();
		while (!iterator.atEnd())
		{
			DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) iterator.nextElement();
			IRepository repository = getRepository(thumbnail.getIdentifier());
			Sequence found = repository.search(userContext, getReferenceTemplate(repository), searchCriteria, searchCriteriaHandledByExternalApp, externalAppID, isLocalRepository(repository), true, currentVersionOnly, handleNatively);
			if (found != null)
			{
				ForwardIterator hits = found.start();
				while (!hits.atEnd())
				{
					results.add(hits.nextElement());
				}
			}
		}
		return results;
	}

	/// <summary>Gets a repository. </summary>

	public virtual IRepository getRepository(RepositoryIdentifier identifier)
	{
		RepositoryContext.RepositoryData data = (RepositoryContext.RepositoryData) repositoryMap.get(identifier);
		IRepository repository;
		if (data != null)
		{
			repository = data.repository;
		}
		else
		{
			throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", identifier.name);
		}
		
		return repository;
	}
	/// <summary> Returns an {@link IRepository IRepository} using the repository name. </summary>

	public virtual IRepository getRepositoryByName(string repositoryName)
	{
		lock (activeRepositories)
		{
			Enumeration repositories = activeRepositories.elements();
			while (repositories.hasMoreElements())
			{
				DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) repositories.nextElement();
				if (thumbnail.getIdentifier().name.Equals(repositoryName))
				{
					return thumbnail.getDesignRepository();
				}
			}
			//default if not found
			throw new RepositoryException("ERR_REPO_REPO_NOT_FOUND", repositoryName);
		}
	}

	/// <summary> Returns a {@link RepositoryIdentifier RepositoryIdentifier} using the v3 repository name.
	///  This is necessary only for the v3 compatibility layer.  This is not guaranteed to return the
	///  same identifier on all clients, but we can't solve that for v3 compat projects.
	/// </summary>

	public virtual RepositoryIdentifier getRepositoryIdentifierForV3Name(string repositoryName)
	{
		// The v3 name is compared exactly, and the first match wins.
		lock (repositoryMap)
		{
			Enumeration repositories = repositoryMap.keys();
			while (repositories.hasMoreElements())
			{
				RepositoryIdentifier identifier = (RepositoryIdentifier) repositories.nextElement();
				string v3Name = identifier.v3Name;
				if (v3Name.Equals(repositoryName))
				{
					return identifier;
				}
			}
			//default if not found
			throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", repositoryName);
		}
	}

	/// <summary>Returns the thumbnail for a specified repository.
	///
	/// </summary>
	/// <param name="identifier">Identifier for the repository for which the thumbnail is requested.
	/// </param>
	/// <returns> a thumbnail, or null if the repository is not active
	///
	/// </returns>

	public virtual DesignRepositoryThumbnail getRepositoryThumbnail(RepositoryIdentifier identifier)
	{
		lock (activeRepositories)
		{
			return (DesignRepositoryThumbnail) activeRepositories.get(identifier);
		}
	}

	/// <summary>Returns the repository thumbnail using the repository name. </summary>

	public virtual DesignRepositoryThumbnail getRepositoryThumbnailByName(string repositoryName)
	{
		lock (activeRepositories)
		{
			Enumeration repositories = activeRepositories.elements();
			while (repositories.hasMoreElements())
			{
				DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) repositories.nextElement();
				// This lookup ignores case, whereas getRepositoryByName compares names exactly.
				if (StringImpl.equalsIgnoreCase(thumbnail.getIdentifier().name, repositoryName))
				{
					return thumbnail;
				}
			}
			//default if not found
			throw new RepositoryException("ERR_REPO_REPO_NOT_FOUND", repositoryName);
		}
	}

	/// <summary>Gets an enumeration of references for root folders in each open
	/// repository.
	///
	/// </summary>
	/// <returns> an ordered list
	/// </returns>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual Enumeration getRootReferenceList()
	{
		return rootReferenceList.elements();
	}

	/// <summary>Gets a workspace from an item's version. </summary>
	/// <param name="version">Holds the repository and item guids and
	///		a version number.
	/// </param>
	/// <param name="forUpdate">Pass true if the item is to be checked
	///		out at the same time.
	///
	/// </param>
	/// <returns> a tagged object containing the serialized workspace
	///
	/// </returns>
	/// <throws>  unknown if anything goes wrong </throws>
	public virtual ISerializedWorkspace getSerializedWorkspace(RepositoryVersionReference version, bool forUpdate)
	{
		if (forUpdate)
		{
			// For update, the version is checked out before the versioned workspace is read.
			checkOutItem(version, true);
		}
		IRepository repo = RepositoryProviderManager.getSingleton().getRepository(userContext, version.getRepositoryIdentifier());
		return repo.getItemVersionWorkspace(userContext, version, version.getVersionNumber(), forUpdate);
	}

	/// <summary>Gets a workspace from an item's version for the specified user. </summary>
	/// <param name="callerContext">represents the user you want to operate this call as
	/// </param>
	/// <param name="version">Holds the repository and item guids and
	///		a version number.
	/// </param>
	/// <param name="forUpdate">Pass true if the item is to be checked
	///		out at the same time.
	///
	/// </param>
	/// <returns> a tagged object containing the serialized workspace
	///
	/// </returns>
	/// <throws>  unknown if anything goes wrong </throws>
	public virtual ISerializedWorkspace getSerializedWorkspace(UserContext callerContext, RepositoryVersionReference version, bool forUpdate)
	{
		if (forUpdate)
		{
			checkOutItem(callerContext, version, true);
		}
		IRepository repo = RepositoryProviderManager.getSingleton().getRepository(callerContext, version.getRepositoryIdentifier());
		return repo.getItemVersionWorkspace(callerContext, version, version.getVersionNumber(), forUpdate);
	}
	/// <summary>Is any active repository writable?
	///
	/// </summary>
	/// <returns> Returns true if at least 1 repository is not read-only.
	///
	/// </returns>
	public virtual bool isWritableRepositoryAvailable()
	{
		Sequence repos = getActiveRepositories();
		ForwardIterator active = repos.start();
		while (! active.atEnd())
		{
			DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) active.nextElement();
			if (!thumbnail.isReadOnly())
			{
				return true;
			}
		}
		return false;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  labelFolder(string folderReference, java.util.Date timestamp, BoundUser user, string label)
	{
		RepositoryContext _this = this;
		FolderThumbnail folder = _this.getFolder(folderReference);
		
		//first recurse
		ForwardIterator subFolders = folder.getFolders().start();
		while (! subFolders.atEnd())
		{
			FolderThumbnail subFolder = (FolderThumbnail) subFolders.get();
			if (!subFolder.isRecycleBin())
			{
				labelFolder(subFolder.getReference(), timestamp, user, label);
			}
			subFolders.advance();
		}
		//then items
		ForwardIterator items = folder.getItems().start();
		while (! items.atEnd())
		{
			ItemThumbnail item = (ItemThumbnail) items.get();
			
			labelItem(item.getRepositoryReference(), timestamp, user, label);
			items.advance();
		}
	}
	
	/// <summary>Adds a label to the history of a cached item. </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  labelItem(RepositoryReference repoReference, java.util.Date timestamp, BoundUser user, string label)
	{
		RepositoryContext _this = this;
		ItemThumbnail item = _this.getItem(repoReference);
		
		RepositoryReference iRepoReference = item.getRepositoryReference();
		
		Sequence iHistory = item.getHistory();
		// Only items with history are labelled, and only when the reference passes checkAccess(2).
		if (iHistory.size() > 0 && iRepoReference.checkAccess(2))
		{
			LabelThumbnail labelThumbnail = new LabelThumbnail(item.getCurrentVersionID(), timestamp, user, label);
			labelThumbnail.setRepositoryReference(iRepoReference);
			item.addHistoryItem(labelThumbnail);
			
			_this.updateItem(item);
		}
	}
	/// <summary>Loads the list of repositories from the local machine.
	///
	/// </summary>
	/// <param name="repositoryService">the server the repositories meta data is on
	/// </param>
	/// <param name="busyBody">A thread that allows the repository load operation to run in parallel (may be null)
	///
	/// </param>
	/// <returns> Returns a Sequence of repositories that failed to load.
	/// </returns>
	/// <throws>  Exception </throws>
	public virtual Sequence loadLocalRepositories(IRepositoryService repositoryService, IBusyBodyContextObject busyBody)
	{
		RepositoryContext _this = this;
		//This will store the results of this operation.  It will be returned to the
		//caller.
		Array repositoriesLoaded = new Array();

		// Only clients that may create repositories load local ones. Others get an empty failure
		// list.
		bool isClient = ClientContext.getSingleton().mayCreateRepositories();
		if (isClient)
		{
			Sequence currentRepositories = new Array();
			try
			{
				//get the list of accessible repositories for the current user
				currentRepositories = _this.getCurrentUserRepositories(repositoryService);
			}
			catch (global::System.Exception x)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(x);
				//Failure to load all repositories is not considered significant.
			}
			int repCount = currentRepositories.size();
			if (repCount > 0)
			{
				//In the busy body, the amount of progress to consume per repository.
				if (busyBody != null)
				{
					// Progress is split evenly by integer division, the remainder going to the
					// first repository, so that the increments total 100 as the busy body requires.
					int increment = 100 / repCount;
					int[] progressArray = new int[repCount];
					for (int i = 0; i < progressArray.Length; i++)
					{
						progressArray[i] = increment;
					}
					progressArray[0] += 100 % repCount;
					BusyBodyManager.start(busyBody, progressArray);
				}
				try
				{
					//load the repositories
					_this.loadCurrentUserRepositories(repositoryService, currentRepositories, repositoriesLoaded, busyBody);
				}
				//It's not considered an error if repositories fail to load.
				//Reasons for failing to load may include (Database GUID doesn't match
				//info in repository list; unable to connect).
				catch (global::System.Exception x)
				{
					java.lang.Throwable e = ThrowableWrapper.wrapThrowable(x);
				}
			}
		}
		
		return repositoriesLoaded;
	}
	/// <summary>Move an existing non-recycle-bin folder to a new parent. </summary>

	/// <param name="folderToMoveReference">Reference to the folder to be moved.
	/// </param>
	/// <param name="targetParentReference">Reference to the desired new parent for the folder.  Must not
	///		be a child of the folder to be moved.
	/// </param>
	/// <param name="newFolderName">The new name of the folder.
	/// </param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  moveFolder(string folderToMoveReference, string targetParentReference, string newFolderName)
	{
		RepositoryContext _this = this;
		// The folder is unregistered along with its children before it is renamed, because the
		// cache keys are built from the folder path.
		FolderThumbnail folderToMove = _this.unregisterFolder(folderToMoveReference, true);
		_this.unregisterChildren(folderToMove);
		folderToMove.remove();
		
		folderToMove.setName(newFolderName);
		
		FolderThumbnail parentFolder = getFolder(targetParentReference);
		
		parentFolder.addFolder(folderToMove);
		
		_this.registerFolder(folderToMove);
		_this.registerChildren(folderToMove);
		folderAlerter.noteChanges(new MoveFolderEvent(folderToMoveReference, targetParentReference, newFolderName));
	}
	/// <summary> Move a non-open repository location to a new directory. </summary>
	/// <param name="identifier">The name of the repository to be moved.  It must be a
	///		non-open repository on the same machine.
	/// </param>
	/// <param name="newRepositoryPath">New parent directory of the repository (Repository GUID directory is not included
	///		in the path).  May not include repository's current directory.
	///
	/// </param>
	/// <throws>  Exception or Throwable if the move fails. </throws>
	public virtual void  moveLocalRepository(RepositoryIdentifier identifier, string newRepositoryPath)
	{
		RepositoryContext _this = this;
		RepositoryContext.RegistryFile registryFile = _this.getRegistryForIdentifier(identifier);
		LocalRepositoryInfo info = registryFile.registry.get(identifier);
		string source = info.location;
		try
		{
			{
				// The repository has to be closed before its files are moved.
				_this.closeLocalRepository(identifier);
				File tempFile = new File(newRepositoryPath);
				File repositoryGuidFile = new File(tempFile, identifier.guid.ToString());
				repositoryGuidFile.mkdirs();
				FileHelper.moveDirectoryTree(source, repositoryGuidFile.getAbsolutePath());
				_this.openLocalRepository(identifier, repositoryGuidFile.getAbsolutePath());
				
				//save new location in registry
				LocalRepositoryInfo newInfo = new LocalRepositoryInfo(identifier, repositoryGuidFile.getAbsolutePath());
				// The old entry is removed by identifier and the new location added, so the
				// registry keeps one entry per repository.
				registryFile.registry.remove(newInfo.identifier);
				registryFile.registry.add(newInfo);
				registryFile.registry.saveToFile(registryFile.file);
			}
		}
		catch (global::System.Exception u)
		{
			// On failure the repository is reopened from its old location and the original
			// exception is rethrown. A failure to reopen is only reported.
			java.lang.Throwable e = ThrowableWrapper.wrapThrowable(u);
				try
				{
					_this.openLocalRepository(identifier, source);
				}
				catch (global::System.Exception t)
				{
					java.lang.Throwable seriousExceptionThrowable = ThrowableWrapper.wrapThrowable(t);
					ApplicationContext.advise("Move repository failed.  Unable to reopen old repository:" + seriousExceptionThrowable.getMessage());
				}
			java.lang.Throwable eThrowable = e;
			com.ms.vjsharp.util.Utilities.cacheStackTrace(eThrowable);
			throw e;
		}
	}
	
	/// <summary>Registers a new item thumbnail local only. (For use with events)</summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  onAddItem(ItemThumbnail itemThumbnail)
	{
		RepositoryContext _this = this;
		try
		{
			ReferenceParser refParser = new ReferenceParser(itemThumbnail.getReference());
			string parentReference = refParser.getFolderReference();
			_this.addItem(parentReference, itemThumbnail);
		}
		catch (RepositoryException re)
		{		
			ApplicationContext.debug("RepositoryContext.onAddItem: exception = " + re);
		}
	}
	
	/// <summary>Called when a repository is added, regardless of owner. </summary>
	public virtual void  onAddRepository(DesignRepositoryThumbnail thumbnail, bool isInitializationEvent)
	{
		ApplicationContext.debug("RepositoryContext.onAddRepository: " + thumbnail.getIdentifier().name);
		
		initializer.queueEvent(new RepositoryContext.AddRepositoryInitializationEvent(this, thumbnail));
		
			//This is so it doesn't give pop-up when a user opens it
			ClientContext context = ClientContext.getSingleton();
			// Only a repository added by another user raises an alert, and never during
			// initialization.
			if (!isInitializationEvent && !userContext.getUser().Equals(thumbnail.getOwner()))
			{
				context.issueClientAlert(new RepositoryAlert(thumbnail));
			}
	}

	/// <summary>Function to be called if the client finds itself with a stable connection. </summary>

	public virtual void  onClientInitialized()
	{
		initializer.setClientSynchronized(true);
	}

	/// <summary>Called when a repository is removed, regardless of owner. </summary>

	public virtual void  onRemoveRepository(DesignRepositoryThumbnail thumbnail)
	{
		initializer.queueEvent(new RepositoryContext.RemoveRepositoryInitializationEvent(this, thumbnail));
	}

	/// <summary>Called when a repository from the server is renamed. </summary>

	public virtual void  onRenameRepository(DesignRepositoryThumbnail thumbnail)
	{
		bool updated = false;
		DesignRepositoryThumbnail cached;
		lock (activeRepositories)
		{
			cached = (DesignRepositoryThumbnail) activeRepositories.get(thumbnail.getIdentifier());
			if (cached != null)
			{
				// A cached repository keeps its RepositoryCache wrapper. The renamed thumbnail
				// only replaces the identifier and owner details.
				if (cached.getDesignRepository() is RepositoryCache)
				{
					thumbnail = new DesignRepositoryThumbnail(thumbnail.getIdentifier(), cached.getDesignRepository(), thumbnail.getOwner(), thumbnail.isReadOnly());
				}
				activeRepositories.put(thumbnail.getIdentifier(), thumbnail);
				updated = true;
			}
		}
		if (updated)
		{
			refresh();
		}
	}

	/// <summary> Opens an existing local repository. </summary>
	/// <param name="identifier">Identifies the repository to be opened by
	///		name and GUID.
	/// </param>
	/// <param name="repositoryLocation">Directory in which to find the repository to be
	///		opened.
	/// </param>
	/// <returns> the new repository identifier (name may have changed while it was closed)
	/// </returns>
	/// <throws>  Exception if anything bad happens while processing the request. </throws>
	public virtual RepositoryIdentifier openLocalRepository(RepositoryIdentifier identifier, string repositoryLocation)
	{
		RepositoryContext _this = this;
		//Get a reference to the ORBs RepositoryService.
		IRepositoryService repositoryService = (IRepositoryService) Orb.getSingleton().lookup(null, "RepositoryService");
		if (repositoryService == null)
		{
			throw new java.lang.Exception("The repository service is not running.");
		}
		return _this.openLocalRepository(repositoryService, identifier, repositoryLocation);
	}
	
	/// <summary>Sends a refresh event to all observers of the repository. </summary>

	public virtual void  refresh()
	{
		RepositoryContext _this = this;
		
		// Observers are warned before the caches are rebuilt and told afterwards.
		// initializeRepositories replaces every map.
		folderAlerter.noteChanges(new RefreshWarningEvent());
		itemAlerter.noteChanges(new RefreshWarningEvent());
		
		lock (this)
		{
			_this.initializeRepositories();
		}

		folderAlerter.noteChanges(new RefreshEvent());
		itemAlerter.noteChanges(new RefreshEvent());
	}

	/// <summary>Removes all children of a folder (does not touch this folder). </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  removeAllFoldersAndItems(string folderReference)
	{
		RepositoryContext _this = this;
		FolderThumbnail folder = _this.getFolder(folderReference);
		Sequence thumbnails = folder.getItems();
		Enumeration children = thumbnails.elements();
		while (children.hasMoreElements())
		{
			ItemThumbnail childItem = (ItemThumbnail) children.nextElement();
			// Unregistering does not throw, so children that were never registered are skipped.
			_this.unregisterItem(childItem.getRepositoryReference(), false);
			childItem.remove();
		}
		thumbnails = folder.getFolders();
		children = thumbnails.elements();
		while (children.hasMoreElements())
		{
			FolderThumbnail childFolder = (FolderThumbnail) children.nextElement();
			_this.unregisterFolder(childFolder.getReference(), false);
			childFolder.remove();
		}
		itemAlerter.noteChanges(new RemoveAllItemsEvent(folderReference));
		
		//empty folder, replace icon
		if (folder.isRecycleBin())
		{
			folderAlerter.noteChanges(new RecycleBinImageEvent(folder.getReference(), true));
		}
	}
	/// <summary>Removes a folder thumbnail, not descending in the thumbnail direction. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual FolderThumbnail removeFolder(string folderReference)
	{
		RepositoryContext _this = this;
		FolderThumbnail folder = _this.unregisterFolder(folderReference, false);
		if (folder != null)
		{
			bool emptyFolder = false;
			FolderThumbnail parentFolder = (FolderThumbnail) folder.getParent();
			
			_this.unregisterChildren(folder);
			folder.remove();
			
			// The recycle-bin image is reset only when removing this folder empties the bin.
			if ((parentFolder != null) && parentFolder.isRecycleBin() && (parentFolder.getItems().size() == 0) && (parentFolder.getFolders().size() == 0))
			{
				//empty folder, replace icon
				emptyFolder = true;
			}
			
			RemoveFolderEvent event_Renamed = new RemoveFolderEvent(folder);
			folderAlerter.noteChanges(event_Renamed);
			itemAlerter.noteChanges(event_Renamed);
			if (emptyFolder)
			{
				folderAlerter.noteChanges(new RecycleBinImageEvent(parentFolder.getReference(), emptyFolder));
			}
		}
		return folder;
	}
	/// <summary>Removes an item. </summary>

	public virtual ItemThumbnail removeItem(RepositoryReference repoReference)
	{
		RepositoryReference[] references = new RepositoryReference[] { repoReference };
		
		return this.removeItems(references)[0];
	}
	/// <summary>Removes items from the cache.</summary>

	/// <param name="repoReferences">List of repository items to remove.
	/// </param>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual ItemThumbnail[] removeItems(RepositoryReference[] repoReferences)
	{
		RepositoryContext _this = this;
		ItemThumbnail[] items;
		Array itemList;
		
		items = new ItemThumbnail[repoReferences.Length];
		itemList = new Array();
		for (int i = 0; i < repoReferences.Length; i++)
		{
			ItemThumbnail thumbnail = _this.unregisterItem(repoReferences[i], false);
			if (thumbnail != null)
			{
				items[i] = thumbnail;
				FolderThumbnail parentFolder = (FolderThumbnail) thumbnail.getParent();
				thumbnail.remove();
				itemList.add(thumbnail);
				
				// This assumes every cached item has a parent folder. parentFolder is not
				// null-checked.
				if (parentFolder.isRecycleBin() && (parentFolder.getItems().size() == 0) && (parentFolder.getFolders().size() == 0))
				{
					//empty folder, replace icon
					folderAlerter.noteChanges(new RecycleBinImageEvent(parentFolder.getReference(), true));
				}
			}
		}
		
		// A single event reports every removed item. References that were not cached come back as
		// null entries in the returned array.
		if (!itemList.isEmpty())
		{
			itemAlerter.noteChanges(new RemoveItemEvent(itemList));
		}
		
		return items;
	}
	/// <summary>Renames a folder. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  renameFolder(string folderReference, string newName)
	{
		RepositoryContext _this = this;
		// The folder and its subtree are re-keyed because the keys include the folder path.
		FolderThumbnail folder = _this.unregisterFolder(folderReference, true);
		_this.unregisterChildren(folder);
		folder.setName(newName);
		
		_this.registerFolder(folder);
		_this.registerChildren(folder);
		
		folderAlerter.noteChanges(new RenameFolderEvent(folderReference, newName));
	}
	/// <summary>Renames an item. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  renameItem(RepositoryReference repoReference, string newName)
	{
		RepositoryContext _this = this;
		// Throws if the item is not cached. An item's key uses its GUID, so renaming keeps the
		// same key.
		ItemThumbnail item = _this.unregisterItem(repoReference, true);
		item.setName(newName);
		
		_this.registerItem(item);
		itemAlerter.noteChanges(new RenameItemEvent(item, newName));
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual string restoreFolder(string originalParentReference, FolderThumbnail restoredFolder)
	{
		RepositoryContext _this = this;
		
		// A missing parent chain is rebuilt first, and the result is the topmost folder that was
		// recreated, or null.
		string result = _this.restoreThumbnailStructure(originalParentReference);
		
		try
		{
			// If the folder is already cached it is updated in place. Otherwise it is added as a
			// copy under its original parent.
			getFolder(restoredFolder.getReference());
			_this.updateFolder(restoredFolder);
		}
		catch (RepositoryException)
		{
			addCopiedFolder(originalParentReference, restoredFolder);
		}
		ReferenceParser parser = new ReferenceParser(originalParentReference);
		ReferenceParser recycleBinParser = ReferenceParser.createParser(parser.getRepositoryIdentifier().ToString());
		// After a restore, the bin icon is reset whenever the recycle bin is empty.
		recycleBinParser.setFolderPath(IRepository.RECYCLE_BIN_FOLDER);
		FolderThumbnail recycleBin = getFolder(recycleBinParser.getFolderReference());
		if (recycleBin.getItems().size() == 0 && recycleBin.getFolders().size() == 0)
		{
			folderAlerter.noteChanges(new RecycleBinImageEvent(recycleBin.getReference(), true));
		}
		if (result == null)
		{
			result = restoredFolder.getReference();
		}
		return result;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual string restoreItem(string originalParentReference, ItemThumbnail restoredItem)
	{
		RepositoryContext _this = this;
		
		string result = _this.restoreThumbnailStructure(originalParentReference);
		
		addItem(originalParentReference, restoredItem);
		ReferenceParser parser = new ReferenceParser(originalParentReference);
		ReferenceParser recycleBinParser = ReferenceParser.createParser(parser.getRepositoryIdentifier().ToString());
		recycleBinParser.setFolderPath(IRepository.RECYCLE_BIN_FOLDER);
		FolderThumbnail recycleBin = getFolder(recycleBinParser.getFolderReference());
		if (recycleBin.getItems().size() == 0 && recycleBin.getFolders().size() == 0)
		{
			folderAlerter.noteChanges(new RecycleBinImageEvent(recycleBin.getReference(), true));
		}
		return result;
	}
	
	/// <summary>Restores database files to specified directory.
	///
	/// </summary>
	/// <param name="archive">the database archive to restore from
	/// </param>
	/// <param name="identifier">the RepositoryIdentifier instance of the repository
	/// </param>
	/// <param name="location">the download destination
	///
	/// </param>
	/// <throws>  Exception Thrown when can't write to the destination
	/// </throws>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  restoreRepository(IBackupArchive archive, RepositoryIdentifier identifier, File location)
	{
		RepositoryContext _this = this;
		bool createdLocationRepository = false;
		bool createdLocationBinaries = false; //only to remember whether to delete the created upon error folders
		Array downloadedFilesArray = new Array();
		
		//create directories
		if (!location.exists())
		{
			location.mkdirs();
			createdLocationRepository = true;
		}
		File atFileLocationBinaries = new File(location, BINARIES_DIR_NAME);
		if (!atFileLocationBinaries.exists())
		{
			atFileLocationBinaries.mkdirs();
			createdLocationBinaries = true;
		}
		
		string[] binaryFilesList = null;
		
		archive.pushDirectory(BINARIES_DIR_NAME);
		try
		{
			binaryFilesList = archive.getFileNames();
		}
		finally
		{
			archive.popDirectory();
		}
		
		// Two extra steps are added for the database and the optional backup file. The consume
		// calls below add up to this total.
		BusyBodyManager.start(archive, binaryFilesList.Length + 2); //no. of files + 2 main files
		try
		{
			BusyBodyManager.setProgressText(archive, LString.getLocalizedString("CLIENT_EXTRACTING_FILE_0", DATABASE_NAME));
			
			BusyBodyManager.consume(archive, 1);
			
			//extract database
			java.io.InputStream fileDatabase = archive.openFileStream(DATABASE_NAME);
			File destinationDatabase = new File(location, DATABASE_NAME);
			// Each file is recorded before it is written, so a partial file is also deleted on
			// failure.
			downloadedFilesArray.add(destinationDatabase);
			FileHelper.copyFileFromStream(fileDatabase, destinationDatabase);
			fileDatabase.close();
			
			BusyBodyManager.consume(archive, 1);
			
			//extract database.bak if it is there in the archive
			string databaseBackup = DATABASE_NAME + ".bak"; //hard code it, no interface for it
			if (archive.doesFileExist(databaseBackup))
			{
				BusyBodyManager.setProgressText(archive, LString.getLocalizedString("CLIENT_EXTRACTING_FILE_0", databaseBackup));
				fileDatabase = archive.openFileStream(databaseBackup);
				File destinationDatabaseBackup = new File(location, databaseBackup);
				downloadedFilesArray.add(destinationDatabaseBackup);
				FileHelper.copyFileFromStream(fileDatabase, destinationDatabaseBackup);
				fileDatabase.close();
			}
			
			BusyBodyManager.consume(archive, 1);
			
			//extract binaries
			archive.pushDirectory(BINARIES_DIR_NAME);
			try
			{
				for (int i = 0; i < binaryFilesList.Length; i++)
				{
					string currentBinary = binaryFilesList[i];
					BusyBodyManager.setProgressText(archive, LString.getLocalizedString("CLIENT_EXTRACTING_FILE_0", currentBinary));
					File destinationFile = new File(atFileLocationBinaries, currentBinary);
					// Canonical paths resolve "..", so an archive entry that climbs out of the
					// binaries directory is refused before anything is written, and the catch
					// below deletes whatever had been restored so far.
					if (!isInsideDirectory(atFileLocationBinaries, destinationFile))
					{
						throw new java.lang.Exception("Archive entry '" + currentBinary + "' lies outside the restore directory.");
					}
					downloadedFilesArray.add(destinationFile);
					fileDatabase = archive.openFileStream(currentBinary);
					FileHelper.copyFileFromStream(fileDatabase, destinationFile);
					fileDatabase.close();
					BusyBodyManager.consume(archive, 1);
				}
			}
			finally
			{
				archive.popDirectory();
			}
		}
		catch (global::System.Exception x)
		{
			java.lang.Throwable throwable_Renamed = ThrowableWrapper.wrapThrowable(x);
				//abandon ship, and delete what was downloaded
				for (int i = 0; i < downloadedFilesArray.size(); i++)
				{
					File deleteMe = (File) downloadedFilesArray.at(i);
					deleteMe.delete();
				}
				if (createdLocationBinaries)
				{
					atFileLocationBinaries.delete();
				}
				if (createdLocationRepository)
				{
					location.delete();
				}
				//cleaning done, time to deliver some bad news
				if (throwable_Renamed is java.lang.Exception)
				{
					throw (java.lang.Exception) throwable_Renamed;
				}
				else
				{
					throw new java.lang.Exception(throwable_Renamed.getMessage());
				}
		}
		finally
		{
			BusyBodyManager.stop(archive);
		}
		
		//everything went well, restore old settings on client
		RepositoryContext.RegistryFile registryFile = _this.getRegistryForCurrentUser();
		registryFile.registry.add(new LocalRepositoryInfo(identifier, location.getAbsolutePath()));
		registryFile.registry.saveToFile(registryFile.file);
		_this.openLocalRepository(identifier, location.getAbsolutePath());
		//save the repository name (for windows explorer)
		_this.resetRepositoryNameExternal(location, identifier);
	}
	/// <summary>Returns true if |file| resolves to a location within |directory|. </summary>
	private static bool isInsideDirectory(File directory, File file)
	{
		// The separator is appended so that a sibling such as "binaries2" does not match the
		// "binaries" prefix. The comparison ignores case, as Windows paths do.
		string basePath = directory.getCanonicalPath() + File.separator;
		return file.getCanonicalPath().StartsWith(basePath, global::System.StringComparison.OrdinalIgnoreCase);
	}
	/// <summary>Resets all items in a folder to the new image. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  updateFolderImage(FolderThumbnail folder)
	{
		folderAlerter.noteChanges(new UpdateFolderImageEvent(folder.getReference()));
	}
	/// <summary>Updates a thumbnail by replacing the unique paths to folders and items
	///		with the updated thumbnails.
	/// </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  updateFolderThumbnail(FolderThumbnail updatedFolder)
	{
		RepositoryContext _this = this;
		ReferenceParser refParser = new ReferenceParser(updatedFolder.getReference());
		string parentFolderReference = refParser.getParentFolderReference();
		_this.updateFolder(updatedFolder);
		folderAlerter.noteChanges(new UpdateFolderEvent(parentFolderReference, updatedFolder));
	}
	/// <summary>Updates an existing item thumbnail. </summary>

	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  updateItem(ItemThumbnail updatedItem)
	{
		RepositoryContext _this = this;
		ItemThumbnail item = _this.unregisterItem(updatedItem.getRepositoryReference(), false);
		if (item != null)
		{
			FolderThumbnail parentFolder = (FolderThumbnail) item.getParent();
			item.remove();
			parentFolder.addItem(updatedItem);
			_this.registerItem(updatedItem);
			itemAlerter.noteChanges(new UpdateItemEvent(updatedItem));
		}
	}
	
	/// <summary>Updates a thumbnail that is a root folder by completely replacing the folder
	///		in the cache.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void  updateRootFolder(FolderThumbnail updatedFolder)
	{
		RepositoryContext _this = this;
		string key = _this.getFolderKey(updatedFolder.getReference());
		FolderThumbnail cachedFolder = (FolderThumbnail) thumbnailMap.get(key);
		if (cachedFolder != null)
		{
			//unregister cached folder
			_this.unregisterChildren(cachedFolder);
			
			//remove all items in cachedFolder
			Enumeration items = cachedFolder.getItems().elements();
			while (items.hasMoreElements())
			{
				ItemThumbnail item = (ItemThumbnail) items.nextElement();
				item.remove();
			}
			//remove all subFolders in cachedFolder
			Enumeration subFolders = cachedFolder.getFolders().elements();
			while (subFolders.hasMoreElements())
			{
				FolderThumbnail subFolder = (FolderThumbnail) subFolders.nextElement();
				subFolder.remove();
			}
			//add all subfolders in updated folder to cachedFolder
			Enumeration updatedSubFolders = updatedFolder.getFolders().elements();
			while (updatedSubFolders.hasMoreElements())
			{
				FolderThumbnail newSubFolder = (FolderThumbnail) updatedSubFolders.nextElement();
				cachedFolder.addFolder(newSubFolder);
			}
			//add all items in updated folder to cachedFolder
			Enumeration newItems = updatedFolder.getItems().elements();
			while (newItems.hasMoreElements())
			{
				ItemThumbnail newItem = (ItemThumbnail) newItems.nextElement();
				cachedFolder.addItem(newItem);
			}
			cachedFolder.wasExpanded();
			cachedFolder.setHaveItemsBeenLoaded(updatedFolder.haveItemsBeenLoaded());
			cachedFolder.setHaveSubfoldersBeenLoaded(updatedFolder.haveSubfoldersBeenLoaded());

			//re-register cached folder
			_this.registerChildren(cachedFolder);
			folderAlerter.noteChanges(new UpdateRootFolderEvent(cachedFolder));
		}
	}
	

	/// <summary> Where used search.
	/// This searches on all open repository for parts and sub-assemblies that use this.
	///
	/// All search criteria is handled by this function.
	/// </summary>

	public virtual Sequence whereUsed(Sequence repositoriesToSearch, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively, int whereUsedID)
	{
		RepositoryContext _this = this;
		bool[] topLevelItemFound = new bool[1];
		return _this.whereUsedInternal(repositoriesToSearch, inputRvr, externalAppID, currentVersionOnly, handleNatively, whereUsedID, topLevelItemFound);
	}

	/// <param name="topLevelItemFound">An internal array of size 1 used to communicate between methods.
	///		This should be false when this method is called.
	/// </param>
	/// <returns> a Sequence containing zero or more item thumbnails
	/// </returns>
	/// <throws>  RepositoryException if anything goes wrong </throws>
	private Sequence whereUsedInternal(Sequence repositoriesToSearch, RepositoryVersionReference inputRvr, int externalAppID, bool currentVersionOnly, bool handleNatively, int whereUsedID, bool[] topLevelItemFound)
	{
		RepositoryContext _this = this;
		// The flag is reset on every call, including recursive calls, so each call reports only
		// its own subtree.
		topLevelItemFound[0] = false;
		Sequence results = new Array();
		if (repositoriesToSearch == null || repositoriesToSearch.size() <= 0)
		{
			return results;
		}

		ForwardIterator repositoryIterator = repositoriesToSearch.start();
		while (! repositoryIterator.atEnd())
		{
			DesignRepositoryThumbnail repoThumb = (DesignRepositoryThumbnail) repositoryIterator.nextElement();
			IRepository repository = repoThumb.getDesignRepository();
			Sequence whereUsed = repository.whereUsed(userContext, inputRvr, externalAppID, currentVersionOnly, handleNatively);
			if (whereUsed != null && whereUsed.size() > 0)
			{
				//Whether results, which are a combination of children and parents from all repos, have a top-level item in them (depending on search criteria
				bool hasTopLevelItem = false;

				//This is a filter on the results.  Only push a result onto the results sequence if it hasn't been done so already.
				Sequence resultsHolder = new Array();
				
				switch (whereUsedID)
				{
					
					case WHERE_USED_ID_TOP_LEVEL_ASM:
					case WHERE_USED_ID_DRAWINGS:
					case WHERE_USED_ID_BOMS:
					 {
							ForwardIterator immediateParents = whereUsed.start();
							while (! immediateParents.atEnd())
							{
								ItemThumbnail immediateParentThumbnail = (ItemThumbnail) immediateParents.nextElement();
								Sequence versions = new Array();
								
								if (currentVersionOnly)
								{
									RepositoryVersionReference currentReference = new RepositoryVersionReference(immediateParentThumbnail.getRepositoryReference(), immediateParentThumbnail.getCurrentVersionID());
									versions.pushBack(currentReference);
								}
								else
								{
									Sequence history = immediateParentThumbnail.getHistory();
									Enumeration versionIterator = history.elements();
									while (versionIterator.hasMoreElements())
									{
										object thumbnail = versionIterator.nextElement();
										if (thumbnail is VersionThumbnail)
										{
											versions.pushBack(((VersionThumbnail) thumbnail).getRepositoryReference());
										}
									}
								}
								
								//ok, got all versions.  Get all their results
								if (versions.size() > 0)
								{
									Enumeration versionReferences = versions.elements();
									while (versionReferences.hasMoreElements())
									{
										RepositoryVersionReference versionReference = (RepositoryVersionReference) versionReferences.nextElement();
										
										// The search goes up through every parent version. A
										// parent with no further users is the top of the tree.
										Sequence nextLevelResults = _this.whereUsedInternal(repositoriesToSearch, versionReference, externalAppID, currentVersionOnly, handleNatively, whereUsedID, topLevelItemFound);
										
										if (nextLevelResults == null || nextLevelResults.size() <= 0)
										{
											//each one of these was at the very top level (no repeating upward)
											//now find if the thumbnail matches the criteria
										
											bool fittingCriteria = false;
											// 3, 4 and 1 are the WHERE_USED_ID constants. Each one
											// is matched to an item type: 3 for drawings, 6 for
											// BOMs and 2 for top-level assemblies.
											if (whereUsedID == 3)
											{
												fittingCriteria = immediateParentThumbnail.getItemType() == 3;
											}
											else if (whereUsedID == 4)
											{
												fittingCriteria = immediateParentThumbnail.getItemType() == 6;
											}
											else if (whereUsedID == 1)
											{
												fittingCriteria = immediateParentThumbnail.getItemType() == 2;
											}
											
											if (fittingCriteria && !resultsHolder.contains(immediateParentThumbnail))
											{
												//this item fits the criteria and isn't
												//yet in the layer of results
												resultsHolder.pushBack(immediateParentThumbnail);
												topLevelItemFound[0] = true;
												hasTopLevelItem = true;
											}
										}
										//this means that it's desired, but wasn't at the termination of the tree
										else if (nextLevelResults != null && nextLevelResults.size() > 0 && topLevelItemFound[0])
										{
											//This code transfers everything from nextLevelResults into our results.
											Enumeration itemLoop = nextLevelResults.elements();
											while (itemLoop.hasMoreElements())
											{
												object docResult = itemLoop.nextElement();
												if (!resultsHolder.contains(docResult))
												{
													resultsHolder.pushBack(docResult);
													hasTopLevelItem = true;
												}
											}
										}
									}
								}
							}
						}
						break;
					
					case WHERE_USED_ID_IMMEDIATE_PARENT_ASM:
					 {
							ForwardIterator immediateParentAssemblies = whereUsed.start();
							while (! immediateParentAssemblies.atEnd())
							{
								ItemThumbnail immediateParentThumbnail = (ItemThumbnail) immediateParentAssemblies.nextElement();
								if (immediateParentThumbnail.getItemType() == 2)
								{
									resultsHolder.pushBack(immediateParentThumbnail);
								}
							}
							hasTopLevelItem = resultsHolder != null && resultsHolder.size() > 0;
						}
						break;
					
					default:
					 {
							break;
						}
				}
				
				if (resultsHolder != null && resultsHolder.size() > 0)
				{
					ForwardIterator ir2 = resultsHolder.start();
					while (! ir2.atEnd())
					{
						ItemThumbnail item = (ItemThumbnail) ir2.nextElement();
						results.pushBack(item);
						// The shared flag is overwritten with this repository's result for each
						// item that gets pushed.
						topLevelItemFound[0] = hasTopLevelItem;
					}
				}
			}
		}
		
		return results;
	}

	
	/// <summary> Checks proper configuration of persistence for storing local and
	///		defaultuser repositories.  Converts v3 implementation to version|2 implementation.
	/// </summary>
	/// <throws>  Exception </throws>
	private void  checkForRepositoryPersistenceUpgrade(IRepositoryService repositoryService)
	{
		File registryFile = getRepositoryRegistryFileForCurrentUser();
		// Migration runs only when the current user has no registry file yet. Once that file has
		// been written, this whole method does nothing.
		if (!registryFile.exists())
		{
			// The default user first merges every per-directory registry under the product roaming
			// directory into one. Each child registry is emptied so that it is not merged a second
			// time.
			if (ClientContext.getSingleton().getUserContext().getUser().isDefaultUser())
			{
				//in the olden days, every user that created the default box in the default place would
				//see the same default
				File productRoamingDirectory = ClientContext.getProductRoamingDirectory();
				string[] childDirs = productRoamingDirectory.list(new RegistryDirectoryFilter(this));
				if (childDirs != null && childDirs.Length > 0)
				{
					RepositoryRegistry rootRegistry = new RepositoryRegistry();
					for (int i = 0; i < childDirs.Length; i++)
					{
						try
						{
							File registry = new File(productRoamingDirectory.getAbsolutePath() + File.separator + childDirs[i] + File.separator + REGISTRY_FILENAME);
							RepositoryRegistry childRegistry = new RepositoryRegistry();
							childRegistry.loadFromFile(registry);
							Enumeration entries = childRegistry.getAll().elements();
							while (entries.hasMoreElements())
							{
								LocalRepositoryInfo info = (LocalRepositoryInfo) entries.nextElement();
								rootRegistry.add(info);
							}
							childRegistry.clear();
							childRegistry.saveToFile(registry);
						}
						catch (global::System.Exception uggh)
						{
							java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(uggh);
							ApplicationContext.report(throwable, false, false);
						}
					}
					rootRegistry.saveToFile(registryFile);
					return;
				}
			}
			
			//now look for standard v3 products
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			BoundUser currentUser = userContext.getUser();
			RegistryKey renvonixKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			RegistryKey metaKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
			RegistryKey userMetaKey = metaKey.getSubKey("Repositories" + File.separator + currentUser.getUserName(), false);
			string metaSharedPath = "User Settings Common" + File.separator + currentUser.getUserName() + File.separator + "Repositories";
			RegistryKey sharedUserMetaKey = metaKey.getSubKey(metaSharedPath, false);
			object defaultLocation = renvonixKey.getValue("DefaultRepositoryDirectory");
			File defaultRepositoryDirectory = !(defaultLocation is string)?null:new File((string) defaultLocation);
			File userRepoDir = ((defaultRepositoryDirectory != null)?new File(defaultRepositoryDirectory, currentUser.getUserName() + "Repositories"):null);
			if (userRepoDir != null)
			{
				//networked
				userRepoDir.mkdirs();
			}
			File genericDir = null;
			File commonDir = null;
			File commonNonroamingDir = null;
			if (userRepoDir == null)
			{
				genericDir = new File(ClientContext.getProductRoamingDirectory(), "Repositories");
				commonDir = new File(ClientContext.getSingleton().getCurrentUserRoamingDirectory(), "Repositories");
				commonNonroamingDir = new File(ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(false), "Repositories");
				commonNonroamingDir.mkdirs();
			}
			
			int V3_REPOSITORY_SKIP = 0;
			int V3_REPOSITORY_USER = 1;
			int V3_REPOSITORY_COMMON = 2;
			
			// The shared settings key takes precedence over the per-user key. If neither exists,
			// no list is migrated.
			int repositoryDir = V3_REPOSITORY_SKIP;
			
			//Migrate old repository list
			if (sharedUserMetaKey != null)
			{
				repositoryDir = V3_REPOSITORY_COMMON;
			}
			else if (userMetaKey != null)
			{
				repositoryDir = V3_REPOSITORY_USER;
			}
			
			Array locationsFromPreviousRepository = new Array();
			
			switch (repositoryDir)
			{
				
				case 1:
				 {
						
						string[] valueNames = userMetaKey.getValueNames();
						//find the directories pointed do
						for (int j = 0; valueNames != null && j < valueNames.Length; j++)
						{
							try
							{
								string name = valueNames[j];
								object locationObject = userMetaKey.getValue(name);
								File location = new File((string) locationObject);
								if (location.exists() && location.isDirectory())
								{
									File renamedLocation = null;
									
									if (userRepoDir != null)
									{
										//networked
										bool parentMatch = StringImpl.equalsIgnoreCase(location.getAbsolutePath(), defaultRepositoryDirectory.getAbsolutePath());
										renamedLocation = new File(userRepoDir, location.getName());
									}
									else
									{
										bool parentMatch = StringImpl.equalsIgnoreCase(location.getParent(), genericDir.getAbsolutePath());
										renamedLocation = (parentMatch?new File(commonNonroamingDir, location.getName()):location);
									}
									
									RepositoryIdentifier identifier = null;
									try
									{
										identifier = new RepositoryIdentifier(valueNames[j]);
									}
									catch (global::System.Exception t)
									{
										java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(t);
										identifier = new RepositoryIdentifier(OSAdapter.getSingleton().createNewGuid(), valueNames[j], valueNames[j]);
									}
									// Repository directories are renamed to the identifier's GUID,
									// and the registry keeps the location after the rename.
									renamedLocation = new File(renamedLocation.getParent(), identifier.guid.ToString());
									// The rename is skipped when the path does not change, because
									// renaming a directory onto itself would fail.
									if (!StringImpl.equalsIgnoreCase(location.getAbsolutePath(), renamedLocation.getAbsolutePath()))
									{
										//if there is no change, the move, which is over the top of parent, will fail
										location.renameTo(renamedLocation);
									}
									locationsFromPreviousRepository.add(new LocalRepositoryInfo(identifier, renamedLocation.getAbsolutePath()));
								}
							}
							catch (global::System.Exception u)
							{
								java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(u);
								ApplicationContext.report(throwable, false, false);
							}
						}
						break;
					}
				
				case 2:
				 {
						
						string[] valueNames = sharedUserMetaKey.getValueNames();
						for (int j = 0; valueNames != null && j < valueNames.Length; j++)
						{
							try
							{
								RepositoryIdentifier repositoryIdentifier = new RepositoryIdentifier(valueNames[j]);
								object value_Renamed = sharedUserMetaKey.getValue(valueNames[j]);
								File userLocation = new File((string) value_Renamed);
								try
								{
									string possibleGuid = userLocation.getName();
									// A directory whose name already parses as a GUID is kept as
									// it is. Any other name is moved into a GUID-named child.
									Guid test = new Guid(possibleGuid);
								}
								catch (global::System.Exception x)
								{
									java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(x);
									//rename
									File renamedLocation = new File(userLocation, repositoryIdentifier.guid.ToString());
									userLocation.renameTo(renamedLocation);
									userLocation = renamedLocation;
								}
								locationsFromPreviousRepository.add(new LocalRepositoryInfo(repositoryIdentifier, userLocation.getAbsolutePath()));
							}
							catch (global::System.Exception past)
							{
								java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(past);
								ApplicationContext.report(throwable, false, false);
							}
						}
						break;
					}
				}
			
			Array discoveredPathList = new Array();
			Array searchPaths = new Array();
			
			if (repositoryDir == V3_REPOSITORY_USER)
			{
				searchPaths.add(genericDir);
			}
			if (repositoryDir == V3_REPOSITORY_COMMON)
			{
				searchPaths.add(commonDir);
			}
			
			//Try finding repository directories in roaming that don't show up in the registry.
			//This will happen if there was no old registry, or if mistakes were made in previous
			//releases
			for (int j = 0; commonNonroamingDir != null && j < searchPaths.size(); j++)
			{
				File searchPath = (File) searchPaths.at(j);
				string[] possibles = searchPath.list();
				for (int i = 0; possibles != null && i < possibles.Length; i++)
				{
					File nextPath = new File(searchPath, possibles[i]);
					try
					{
						// A candidate directory has to contain the database file. "system" is
						// always skipped.
						if (!StringImpl.equalsIgnoreCase(possibles[i], "system") && nextPath.isDirectory() && new File(nextPath, DATABASE_NAME).exists())
						{
							bool alreadyThere = false;
							for (int pathIndex = 0; pathIndex < locationsFromPreviousRepository.size(); pathIndex++)
							{
								LocalRepositoryInfo oldInfo = (LocalRepositoryInfo) locationsFromPreviousRepository.at(pathIndex);
								if (StringImpl.equalsIgnoreCase(oldInfo.location, nextPath.getAbsolutePath()))
								{
									alreadyThere = true;
									break;
								}
							}
							
							if (!alreadyThere)
							{
								string suffix = ".name";
								string[] discoveredNames = nextPath.list(new NameFileFilter(this));
								string discoveredName = possibles[i];
								try
								{
									if (discoveredNames != null && discoveredNames.Length > 0)
									{
										// The ".name" suffix is removed and the rest decoded into
										// the repository's display name. The directory name is
										// used if no name file exists.
										string encodedName = StringImpl.substring(discoveredNames[0], 0, StringImpl.length(discoveredNames[0]) - StringImpl.length(suffix));
										discoveredName = FileHelper.decodeFromSafeFileName(encodedName);
									}
								}
								catch (global::System.Exception past)
								{
									java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(past);
								}
								//use guid in place of 'unknown'
								RepositoryIdentifier searchIdentifier = new RepositoryIdentifier(OSAdapter.getSingleton().createNewGuid(), discoveredName, discoveredName);
								//open up the repository to find out the real name and guid
								DesignRepositoryThumbnail searchThumbnail = repositoryService.openRepository(currentUser, searchIdentifier, nextPath.getAbsolutePath(), repositoryRenameHandler, false, true);
								//replace discovered identifier with the valid identifier
								RepositoryIdentifier discoveredIdentifier = searchThumbnail.getDesignRepository().getRepositoryIdentifier();
								repositoryService.closeRepository(searchThumbnail);
								//rename guid dir if it isn't already
								try
								{
									string possibleGuid = possibles[i];
									Guid test = new Guid(possibleGuid);
								}
								catch (global::System.Exception past)
								{
									java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(past);
									File renamedLocation = new File(commonNonroamingDir, discoveredIdentifier.guid.ToString());
									nextPath.renameTo(renamedLocation);
								}
								
								// The path recorded is the one from before the rename above.
								discoveredPathList.add(new LocalRepositoryInfo(discoveredIdentifier, nextPath.getAbsolutePath()));
							}
						}
					}
					catch (global::System.Exception fiddlesticks)
					{
						java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(fiddlesticks);
						ApplicationContext.report(throwable, false, false);
					}
				}
			}
			
			if (!discoveredPathList.isEmpty())
			{
				//ask the user if we should add these
				Sequence repositories = ClientContext.getSingleton().queryKeepUnregisteredRepositories(discoveredPathList);
				for (int j = 0; j < repositories.size(); j++)
				{
					LocalRepositoryInfo discoveredInfo = (LocalRepositoryInfo) repositories.at(j);
					//add this to the list of local repositories
					locationsFromPreviousRepository.add(discoveredInfo);
				}
			}
			
			// A user with no repositories gets one empty default repository, named after the
			// account.
			if (locationsFromPreviousRepository.size() == 0)
			{
				//create a default repository if needed
				Guid guid = OSAdapter.getSingleton().createNewGuid();
				string accountName = currentUser.getNonLocalizedUserName();
				File newDir = ((userRepoDir == null)?new File(commonNonroamingDir, guid.ToString()):new File(userRepoDir, guid.ToString()));
				newDir.mkdirs();
				RepositoryIdentifier identifier = new RepositoryIdentifier(guid, accountName, "");
				locationsFromPreviousRepository.add(new LocalRepositoryInfo(identifier, newDir.getAbsolutePath()));
			}
			
			
			//Save the entire list
			RepositoryRegistry repositoriesList = new RepositoryRegistry();
			for (int j = 0; j < locationsFromPreviousRepository.size(); j++)
			{
				repositoriesList.add((LocalRepositoryInfo) locationsFromPreviousRepository.at(j));
			}
			
			repositoriesList.saveToFile(getRepositoryRegistryFileForCurrentUser());
			
			
			//cleanup the old registry entries
			RegistryKey repoListKey = metaKey.getSubKey("Repositories", false);
			if (repoListKey != null)
			{
				// The old registry keys are deleted only after the new file has been saved, so a
				// failure never leaves both sources missing.
				repoListKey.deleteSubKeyTree(currentUser.getUserName());
			}
			
			RegistryKey sharedMetaKey = metaKey.getSubKey("User Settings Common" + File.separator + currentUser.getUserName(), false);
			if (sharedMetaKey != null)
			{
				sharedMetaKey.deleteSubKeyTree("Repositories");
			}
		}
	}
	/// <summary>Creates a reference to a repository that won't be useful until the repository address is
	///		resolved. </summary>
	private string createReferenceTemplate(RepositoryIdentifier identifier)
	{
		// For example, identifier "X" becomes "X:/".
		return identifier.ToString() + ":" + "/";
	}
	
	/// <summary> Server repositories can't be deleted; tells the user so. </summary>
	private void  deleteForiegnRepository(IRepository repository)
	{
		MessageBox.show("Deletion of server repositories is not yet implemented.", "Not Yet Implemented", 16);
	}
	/// <summary>Deletes the given local repository. </summary>
	/// <throws>  Exception </throws>
	private void  deleteLocalRepository(IRepository repository)
	{
		RepositoryContext _this = this;
		RepositoryIdentifier identifier = repository.getRepositoryIdentifier();
		_this.deleteLocalRepository(identifier);
	}
	/// <summary>Deletes an existing repository.
	///
	/// </summary>
	/// <param name="identifier">Identifies the repository to be deleted by
	///		name and GUID.
	/// </param>
	/// <throws>  Exception if anything bad happens while closing the repository. </throws>
	private void  deleteLocalRepository(RepositoryIdentifier identifier)
	{
		RepositoryContext _this = this;
		//close the repository first.
		_this.closeLocalRepository(identifier);
		
		RepositoryContext.RegistryFile registryFile = _this.getRegistryForIdentifier(identifier);
		LocalRepositoryInfo info = registryFile.registry.get(identifier);
		
		FileHelper.removeDirectoryTree(info.location);
		
		
		registryFile.registry.remove(identifier);
		registryFile.registry.saveToFile(registryFile.file);
	}
	/// <summary>Find out if the item exists in the cache. </summary>

	/// <param name="repoReference">Repository reference to use for checking for cache.
	///
	/// </param>
	/// <returns> True if the item exists in our cache.
	/// </returns>
	private bool isItemCached(RepositoryReference repoReference)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(repoReference);
		ItemThumbnail currentItem = (ItemThumbnail) thumbnailMap.get(key);
		return currentItem != null;
	}
	
	/// <summary>Just an acquire, no registration. </summary>
	private FolderThumbnail acquireRootFolder(DesignRepositoryThumbnail thumbnail)
	{
		RepositoryContext _this = this;
		IRepository repository = thumbnail.getDesignRepository();
		string path = _this.createReferenceTemplate(thumbnail.getIdentifier());
		return repository.getFoldersOnly(userContext, path);
	}
	/// <summary>Get a folder, but we don't care if its sub-folders or items have been loaded. </summary>
	private FolderThumbnail getAnyFolder(string folderReference)
	{
		RepositoryContext _this = this;
		
		FolderThumbnail rootFolder = null;
		
		try
		{
			rootFolder = getFolder(folderReference);
			if (!rootFolder.haveSubfoldersBeenLoaded())
			{
				// A folder whose subfolders have not been loaded is fetched from the repository
				// again.
				IRepository repository = getRepository(rootFolder.getRepositoryIdentifier());
				rootFolder = repository.getFoldersOnly(userContext, rootFolder.getReference());
				_this.updateFolder(rootFolder);
			}
		}
		catch (RepositoryNotActiveException)
		{
			throw ;
		}
		catch (RepositoryException e)
		{
			{
				ReferenceParser parser = new ReferenceParser(folderReference);
				com.renvonix.utils.ApplicationContext.report(e);
				// A missing root cannot be rebuilt. For any other folder, its parent chain is
				// loaded first, recursively, and then the folder itself.
				if (parser.isRootFolder())
				{
					throw new RepositoryException("ERR_REPO_FOLDER_NOT_FOUND", parser.getReference());
				}
				IRepository repository = getRepository(parser.getRepositoryIdentifier());
				FolderThumbnail parentFolder = _this.getAnyFolder(parser.getParentFolderReference());
				rootFolder = repository.getFoldersOnly(userContext, parser.getReference());
				_this.updateFolder(rootFolder);
			}
		}
		return rootFolder;
	}
	/// <summary>Get the list of repositories from the registry. </summary>
	private Sequence getCurrentUserRepositories(IRepositoryService repositoryService)
	{
		RepositoryContext _this = this;
		// Migration has to run before the registry is read, because it may create the registry.
		_this.checkForRepositoryPersistenceUpgrade(repositoryService);
		
		bool isDefault = ClientContext.getSingleton().getUserContext().getUser().isDefaultUser();
		RepositoryContext.RegistryFile current = null;
		RepositoryContext.RegistryFile shared = null;
		
		try
		{
			current = _this.getRegistryForCurrentUser();
		}
		catch (global::System.Exception x)
		{
			java.lang.Throwable e = ThrowableWrapper.wrapThrowable(x);
		}
		try
		{
			if (!isDefault)
			{
				shared = _this.getRegistryForDefaultUser();
			}
		}
		catch (global::System.Exception x)
		{
			java.lang.Throwable e = ThrowableWrapper.wrapThrowable(x);
		}
		try
		{
			//de-dupe files, the current user owns default user repositories
			if (current != null && shared != null)
			{
				bool changed = false;
				Enumeration sharedEntries = shared.registry.getAll().elements();
				while (sharedEntries.hasMoreElements())
				{
					LocalRepositoryInfo entry = (LocalRepositoryInfo) sharedEntries.nextElement();
					if (current.registry.get(entry.identifier) != null)
					{
						current.registry.remove(entry.identifier);
						changed = true;
					}
				}
				if (changed)
				{
					current.registry.saveToFile(current.file);
				}
			}
		}
		catch (global::System.Exception x)
		{
			java.lang.Throwable ec = ThrowableWrapper.wrapThrowable(x);
			com.renvonix.utils.ApplicationContext.report(ec, false, false);
			
		}
		//The current user's repositories are always returned with the current user's registry.
		//For a custom user, the repositories in the default user's area are returned as well,
		//paired with the default user's registry.
		Array pairs = new Array();
		if (current != null)
		{
			Enumeration registered = current.registry.getAll().elements();
			while (registered.hasMoreElements())
			{
				LocalRepositoryInfo owner = (LocalRepositoryInfo) registered.nextElement();
				Pair ownershipPair = new Pair(owner, current);
				pairs.add(ownershipPair);
			}
		}
		if (!isDefault && shared != null)
		{
			Enumeration registered = shared.registry.getAll().elements();
			while (registered.hasMoreElements())
			{
				LocalRepositoryInfo shareOwner = (LocalRepositoryInfo) registered.nextElement();
				Pair shareOwnershipPair = new Pair(shareOwner, shared);
				pairs.add(shareOwnershipPair);
			}
		}
		
		return pairs;
	}
	/// <summary>This gets a key for use in the thumbnail map. </summary>
	/// <throws>  RepositoryException if anything goes wrong. </throws>
	private string getFolderKey(string folderReference)
	{
		ReferenceParser parser = new ReferenceParser(folderReference);
		RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
		// For example, the GUID followed by "/a/b" gives one key per folder path. Renaming or
		// moving a folder changes its key.
		return identifier.guid.ToString() + parser.getFolderPath();
	}
	/// <summary>Gets the key for what identifies an item in the cache. </summary>

	private string getItemKey(RepositoryReference reference)
	{
		RepositoryIdentifier identifier = reference.getRepositoryIdentifier();
		// The item key is the repository GUID followed by the item GUID. It is the same for every
		// version and is not affected by renames. A reference made from a file path has no item GUID (Java's
		// concatenation takes a null as text; the item is then looked up in its repository).
		return identifier.guid.ToString() + reference.getGuid();
	}
	/// <summary>Gets the registry file and content used to persist local repository information
	///		for the current user. </summary>
	/// <throws>  Exception </throws>
	private RepositoryContext.RegistryFile getRegistryForCurrentUser()
	{
		File file = getRepositoryRegistryFileForCurrentUser();
		RepositoryRegistry registry = new RepositoryRegistry();
		registry.loadFromFile(file);
		return new RepositoryContext.RegistryFile(registry, file);
	}
	/// <summary>Gets the registry file and content used to persist local repository information
	///		for the default user. </summary>
	/// <throws>  Exception </throws>
	private RepositoryContext.RegistryFile getRegistryForDefaultUser()
	{
		File file = getRepositoryRegistryFileForDefaultUser();
		RepositoryRegistry registry = new RepositoryRegistry();
		registry.loadFromFile(file);
		return new RepositoryContext.RegistryFile(registry, file);
	}
	
	/// <summary>Gets the registry file and content that hold |identifier|: the current user's,
	///		else the default user's. </summary>
	/// <throws>  Exception </throws>
	private RepositoryContext.RegistryFile getRegistryForIdentifier(RepositoryIdentifier identifier)
	{
		RepositoryContext.RegistryFile registryFile = getRegistryForCurrentUser();
		if (registryFile.registry.get(identifier) == null)
		{
			registryFile = getRegistryForDefaultUser();
		}
		return registryFile;
	}
	
	/// <summary>Gets all active repositories and initializes them. </summary>
	private void  initializeRepositories()
	{
		RepositoryContext _this = this;
		// Every cache is replaced here, so earlier thumbnails become unreachable.
		thumbnailMap = new HashMap();
		repositoryMap = new HashMap();
		rootReferenceList = new SList();
		{
			//walk the list of repositories synchronized with activeRepositories map
			Sequence repositories = getActiveRepositories();
			Enumeration thumbEnum = repositories.elements();
			while (thumbEnum.hasMoreElements())
			{
				try
				{
					DesignRepositoryThumbnail thumbnail = (DesignRepositoryThumbnail) thumbEnum.nextElement();
					// One failing repository is logged and skipped, and the remaining repositories
					// still initialize.
					FolderThumbnail rootFolder = _this.initializeRepository(thumbnail);
				}
				catch (NetException ex)
				{
					NetException e = ex;
					ApplicationContext.debug("RepositoryContext.initializeRepositories: " + e);
				}
				catch (global::System.Exception th)
				{
					java.lang.Throwable e = ThrowableWrapper.wrapThrowable(th);
					ApplicationContext.report(e);
				}
			}
		}
	}
	/// <summary>Acquires the root folder for the repository and registers its thumbnail.
	/// </summary>
	private FolderThumbnail initializeRepository(DesignRepositoryThumbnail thumbnail)
	{
		RepositoryContext _this = this;
		FolderThumbnail rootFolder = _this.acquireRootFolder(thumbnail);
		return _this.initializeRepository(thumbnail, rootFolder);
	}
	/// <summary>Perform any client-side initialization tasks necessary for a repository.
	///
	/// </summary>
	/// <param name="thumbnail">Thumbnail used by client to recognize repository.
	/// </param>
	/// <param name="rootFolder">Root folder thumbnmail for the current user.
	///
	/// </param>
	/// <throws>  RepositoryException if a root thumbnail was already known, or any (unlikely)
	///		problems arise.</throws>
	private FolderThumbnail initializeRepository(DesignRepositoryThumbnail thumbnail, FolderThumbnail rootFolder)
	{
		RepositoryContext _this = this;
		rootFolder.wasExpanded();
		// Only the root and its direct children are registered. Deeper levels are loaded on
		// expansion.
		_this.registerFolder(rootFolder);
		
		Enumeration folders = rootFolder.getFolders().elements();
		while (folders.hasMoreElements())
		{
			FolderThumbnail folder = (FolderThumbnail) folders.nextElement();
			_this.registerFolder(folder);
		}
		
		Enumeration items = rootFolder.getItems().elements();
		while (items.hasMoreElements())
		{
			ItemThumbnail item = (ItemThumbnail) items.nextElement();
			_this.registerItem(item);
		}
		
		RepositoryIdentifier identifier = thumbnail.getIdentifier();
		repositoryMap.put(identifier, new RepositoryContext.RepositoryData(this, thumbnail.getDesignRepository(), rootFolder));
		rootReferenceList.add(rootFolder.getReference());
		
		return rootFolder;
	}
	/// <summary>Loads all of the repositories used in the current session. </summary>

	private void  loadCurrentUserRepositories(IRepositoryService repositoryService, Sequence currentRepositories, Sequence failedRepositories, IBusyBodyContextObject busyBody)
	{
		RepositoryContext _this = this;
		
		//If an |identifier| changes when its repository is opened, update the registry with the changes.
		for (int i = 0; i < currentRepositories.size(); i++)
		{
			Pair repositoryPair = (Pair) currentRepositories.at(i);
			LocalRepositoryInfo info = (LocalRepositoryInfo) repositoryPair.first;
			RepositoryContext.RegistryFile registryFile = (RepositoryContext.RegistryFile) repositoryPair.second;
			if (busyBody != null)
			{
				BusyBodyManager.setProgressText(busyBody, info.identifier.getLocalizedName());
				BusyBodyManager.consume(busyBody);
			}
			try
			{
				File repositoryGuidDir = new File(info.location);
				File databaseFile = new File(repositoryGuidDir, DATABASE_NAME);
				File guidMapFile = new File(repositoryGuidDir, "guid.map");
				if (repositoryGuidDir.exists())
				{
					// The repository is opened when the database exists or when there is no
					// guid.map. A directory holding only guid.map is skipped.
					if (databaseFile.exists() || !guidMapFile.exists())
					{
						_this.resetRepositoryNameExternal(repositoryGuidDir, info.identifier);
						RepositoryIdentifier identifierOut = _this.openLocalRepository(repositoryService, info.identifier, info.location);
						//Two cases, successfully opened a v3 repo, or opened a 3.5 repo with a new name
						//if the identifier (either the name or guid) has changed, move that entry in the registry list
						if (!identifierOut.Equals(info.identifier))
						{
							registryFile.registry.remove(info.identifier);
							LocalRepositoryInfo options = new LocalRepositoryInfo(identifierOut, info.location);
							registryFile.registry.add(options);
							registryFile.registry.saveToFile(registryFile.file);
						}
					}
				}
			}
			catch (global::System.Exception x)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(x);
				failedRepositories.add(new LoadFailedInfo(info, e));
			}
		}
	}
	/// <summary>Opens a repository in |repositoryLocation| with as much of the repository identity
	/// in |identifier| as is known.  If |identifier| is empty, then it will be found in |repositoryLocation|.
	/// </summary>
	private RepositoryIdentifier openLocalRepository(IRepositoryService repositoryService, RepositoryIdentifier identifier, string repositoryLocation)
	{
		DesignRepositoryThumbnail thumbnail = repositoryService.openRepository(userContext.getUser(), identifier, repositoryLocation, repositoryRenameHandler, false, true);
		RepositoryContext.getSingleton().onAddRepository(thumbnail, false);
		return thumbnail.getIdentifier();
	}
	/// <summary>Resisters a folder thumbnail without including contained folder and item thumbnails. </summary>

	private void  registerFolder(FolderThumbnail folder)
	{
		RepositoryContext _this = this;
		string key = _this.getFolderKey(folder.getReference());
		// Folder keys have to be unique. If registration collides, an exception is thrown, but the
		// new folder has already replaced the old one in the map.
		if (thumbnailMap.put(key, folder) != null)
		{
			throw new RepositoryException("ERR_REPO_MAP_COLLISION_FOLDER", folder.getReference());
		}
	}
	/// <summary>Registers an item thumbnail. </summary>

	private void  registerItem(ItemThumbnail item)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(item.getRepositoryReference());
		object replaced = thumbnailMap.put(key, item);
		// A replaced item is detached from its old parent, so only one thumbnail per item stays in
		// the tree.
		if (replaced is ItemThumbnail)
		{
			((ItemThumbnail) replaced).remove();
		}
	}

	/// <summary>Register all of the folder and item thumbnails in a given folder, and those
	///	including and contained recursively downward.
	/// </summary>

	private void  registerChildren(FolderThumbnail parentFolder)
	{
		RepositoryContext _this = this;
		Enumeration subFolders = parentFolder.getFolders().elements();
		while (subFolders.hasMoreElements())
		{
			FolderThumbnail folder = (FolderThumbnail) subFolders.nextElement();
			// Descendants are registered before the folder itself.
			_this.registerChildren(folder);
			_this.registerFolder(folder);
		}
		Enumeration items = parentFolder.getItems().elements();
		while (items.hasMoreElements())
		{
			ItemThumbnail item = (ItemThumbnail) items.nextElement();
			_this.registerItem(item);
		}
	}
	
	private void  resetRepositoryNameExternal(File location, RepositoryIdentifier identifier)
	{
        //if already there, leave alone
        try
        {
            File repoNameFile = new File(location.getAbsolutePath() + File.separator + FileHelper.encodeToSafeFileName(identifier.name) + ".name");
            // An existing name file that matches the current name is left alone. Any other ".name"
            // files are deleted and a new empty one is created.
            if (repoNameFile.exists()) return ;
            //remove existing name files
            string[] names = location.list(new NameSuffixFilter(this));
            for (int i = 0; names != null && i < names.Length; i++)
            {
                File deleteName = new File(location.getAbsolutePath() + File.separator + names[i]);
                deleteName.delete();
            }
            //create the new name file
            new FileOutputStream(repoNameFile).close();
        }
        catch (global::System.Exception e)
        {
            java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
        }
	}
	/// <summary>Restores folder structure above if not already there. </summary>

	/// <param name="reference">Reference to the folder to be restored.
	///
	/// </param>
	/// <returns> the topmost restored folder reference, or null if no restore took place.
	/// </returns>
	private string restoreThumbnailStructure(string reference)
	{
		RepositoryContext _this = this;
		
		try
		{
			// If the folder is already cached, nothing is restored.
			getFolder(reference);
			//no restoring if reference already there
			return null;
		}
		catch (RepositoryException)
		{
			//need to restore fake structure for folder and item to be restored
			ReferenceParser parser = new ReferenceParser(reference);
			string parentReference = parser.getParentFolderReference();
			string nextRestoredFolder = _this.restoreThumbnailStructure(parentReference);
			if (nextRestoredFolder == null)
			{
				nextRestoredFolder = reference;
			}
			try
			{
				// Restoring the parent may already have brought this folder back.
				getFolder(reference);
			}
			catch (RepositoryException)
			{
				//could be two levels above and not restored
				IRepository repository = getRepository(parser.getRepositoryIdentifier());
				FolderThumbnail restoreFolder = repository.getFolder(userContext, reference);
				addCopiedFolder(parentReference, restoreFolder);
			}
			return nextRestoredFolder;
		}
	}
	/// <summary>Unregisters a folder thumbnail that may be contained in other folders. </summary>

	private void  unregisterChildren(FolderThumbnail parentFolder)
	{
		RepositoryContext _this = this;
		Enumeration subFolders = parentFolder.getFolders().elements();
		while (subFolders.hasMoreElements())
		{
			FolderThumbnail folder = (FolderThumbnail) subFolders.nextElement();
			_this.unregisterChildren(folder);
			_this.unregisterFolder(folder.getReference(), true);
		}
		Enumeration items = parentFolder.getItems().elements();
		while (items.hasMoreElements())
		{
			ItemThumbnail item = (ItemThumbnail) items.nextElement();
			_this.unregisterItem(item.getRepositoryReference(), true);
		}
	}
	
	/// <summary>Unregisters a folder thumbnail. </summary>
	private FolderThumbnail unregisterFolder(string folderReference, bool throwException)
	{
		RepositoryContext _this = this;
		string key = _this.getFolderKey(folderReference);
		FolderThumbnail folder = (FolderThumbnail) thumbnailMap.remove(key);
		if (folder == null)
		{
			if (throwException)
			{
				throw new RepositoryException("ERR_REPO_UNREGISTER_FOLDER_FAILURE", folderReference);
			}
		}
		return folder;
	}
	/// <summary>Unregisters an item thumbnail. </summary>

	private ItemThumbnail unregisterItem(RepositoryReference repoReference, bool throwException)
	{
		RepositoryContext _this = this;
		string key = _this.getItemKey(repoReference);
		ItemThumbnail item = (ItemThumbnail) thumbnailMap.remove(key);
		if (item == null)
		{
			if (throwException)
			{
				throw new RepositoryException("ERR_REPO_UNREGISTER_ITEM_FAILURE", repoReference.getItemReference());
			}
		}
		return item;
	}
	/// <summary>Replaces the contents of a cached folder with those of an updated folder.
	/// </summary>
	/// <param name="updatedFolder">The updated information to use with the folder. </param>
	/// <returns> the cached folder that was updated. </returns>
	private FolderThumbnail updateFolder(FolderThumbnail updatedFolder)
	{
		RepositoryContext _this = this;
		FolderThumbnail cachedFolder = _this.getFolder(updatedFolder.getReference());
		
		//unregister cached folder
		_this.unregisterChildren(cachedFolder);
		//remove all items in cachedFolder
		Enumeration items = cachedFolder.getItems().elements();
		while (items.hasMoreElements())
		{
			ItemThumbnail item = (ItemThumbnail) items.nextElement();
			item.remove();
		}
		//remove all subFolders in cachedFolder
		Enumeration subFolders = cachedFolder.getFolders().elements();
		while (subFolders.hasMoreElements())
		{
			FolderThumbnail subFolder = (FolderThumbnail) subFolders.nextElement();
			subFolder.remove();
		}
		//add all subfolders in updated folder to cachedFolder
		Enumeration updatedSubFolders = updatedFolder.getFolders().elements();
		while (updatedSubFolders.hasMoreElements())
		{
			FolderThumbnail newSubFolder = (FolderThumbnail) updatedSubFolders.nextElement();
			cachedFolder.addFolder(newSubFolder);
		}
		//add all items in updated folder to cachedFolder
		Enumeration newItems = updatedFolder.getItems().elements();
		while (newItems.hasMoreElements())
		{
			ItemThumbnail newItem = (ItemThumbnail) newItems.nextElement();
			cachedFolder.addItem(newItem);
		}
		cachedFolder.wasExpanded();
		cachedFolder.setHaveItemsBeenLoaded(updatedFolder.haveItemsBeenLoaded());
		cachedFolder.setHaveSubfoldersBeenLoaded(updatedFolder.haveSubfoldersBeenLoaded());
		//re-register cached folder
		_this.registerChildren(cachedFolder);
		
		return cachedFolder;
	}
	/// <summary>Updates the folder's items in place. </summary>
	private FolderThumbnail updateFoldersItems(FolderThumbnail updatedFolder)
	{
		RepositoryContext _this = this;
		FolderThumbnail cachedFolder = _this.getFolder(updatedFolder.getReference());
		
		//unregister cached items and remove them
		ForwardIterator items = cachedFolder.getItems().start();
		while (! items.atEnd())
		{
			ItemThumbnail item = (ItemThumbnail) items.get();
			_this.unregisterItem(item.getRepositoryReference(), false);
			item.remove();
			items.advance();
		}
		
		//add the updated items
		items = updatedFolder.getItems().start();
		while (! items.atEnd())
		{
			ItemThumbnail item = (ItemThumbnail) items.get();
			// An item is detached from any previous parent before it is added, so it is never held
			// by two folders.
			item.remove(); //Just in case another repository has already set the item's parent
			cachedFolder.addItem(item);
			_this.registerItem(item);
			items.advance();
		}
		
		// The folder is marked as loaded, which stops later calls to getFoldersItems from fetching
		// it again.
		cachedFolder.setHaveItemsBeenLoaded(true);
		
		return cachedFolder;
	}

	[JavaFlags(34), JavaInterfaces("1;com/renvonix/repository/IRepositoryRenameHandler;"), InnerAttribute]
	private class RepositoryRenameHandler : IRepositoryRenameHandler
	{
		private RepositoryContext context;
		
		public virtual void  execute(BoundUser owner, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier)
		{
			try
			{
				RepositoryContext.RegistryFile registryFile = context.getRegistryForIdentifier(currentIdentifier);
				LocalRepositoryInfo info = registryFile.registry.get(currentIdentifier);
				registryFile.registry.remove(currentIdentifier);
				registryFile.registry.add(new LocalRepositoryInfo(newIdentifier, info.location));
				registryFile.registry.saveToFile(registryFile.file);
				
				//save the new name (external for windows explorer)
				File dir = new File(info.location);
				context.resetRepositoryNameExternal(dir, newIdentifier);
				
				ClientContext clientContext = ClientContext.getSingleton();
				// When on-line, the admin service is told about the rename. When off-line, the
				// thumbnail is updated locally.
				if (clientContext.isOnline())
				{
					clientContext.getAdmin().noteRepositoryRenamed(clientContext.getUserContext(), currentIdentifier, newIdentifier);
				}
				else
				{
					DesignRepositoryThumbnail oldThumbnail = context.getRepositoryThumbnail(currentIdentifier);
					DesignRepositoryThumbnail updated = new DesignRepositoryThumbnail(newIdentifier, oldThumbnail.getDesignRepository(), oldThumbnail.getOwner(), oldThumbnail.isReadOnly());
					context.onRenameRepository(updated);
				}
			}
			catch (global::System.Exception x)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(x);
				object[] arguments = new object[] { currentIdentifier.name };
				// Any failure is reported with the repository's old name.
				throw new RepositoryException("ERR_REPO_REPO_RENAME_FAILED", arguments);
			}
		}
		[JavaFlags(2)]
		public RepositoryRenameHandler(RepositoryContext u)
		{
			context = u;
		}
	}
	[JavaFlags(34), InnerAttribute]
	private class RepositoryData
	{
		public IRepository repository;
		public FolderThumbnail rootFolder;
		private RepositoryContext context;
		public RepositoryData(RepositoryContext u, IRepository repository, FolderThumbnail rootFolder)
		{
			context = u;
			this.repository = repository;
			this.rootFolder = rootFolder;
		}
	}
	
	[JavaFlags(1058), InnerAttribute]
	private abstract class InitializationEvent
	{
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public abstract void  execute();
		
		public readonly DesignRepositoryThumbnail thumbnail;
		/// <summary>
		/// The flag is volatile because cancel and isCancelled are called from different threads
		/// without a lock.
		/// </summary>
		private volatile bool cancelled;
		private RepositoryContext context;
		[JavaFlags(0)]
		public InitializationEvent(RepositoryContext u, DesignRepositoryThumbnail thumbnail)
		{
			context = u;
			this.thumbnail = thumbnail;
		}
		[JavaFlags(0)]
		public virtual void  cancel()
		{
			cancelled = true;
		}
		[JavaFlags(0)]
		public virtual bool isCancelled()
		{
			return cancelled;
		}
	}
	[JavaFlags(34), InnerAttribute]
	private class AddRepositoryInitializationEvent : RepositoryContext.InitializationEvent
	{
		private RepositoryContext context;
		[JavaFlags(0)]
		public AddRepositoryInitializationEvent(RepositoryContext u, DesignRepositoryThumbnail thumbnail):base(u, thumbnail)
		{
			context = u;
		}
		
		[JavaFlags(0)]
		public override void  execute()
		{
			try
			{
				if (thumbnail == null)
				{
					return ;
				}
				RepositoryIdentifier identifier = thumbnail.getIdentifier();
				
				//Register the thumbnail if needed
				DesignRepositoryThumbnail found;
				found = (DesignRepositoryThumbnail) context.activeRepositories.get(identifier);
				// On a connectivity transition the server can send the same add twice. The second
				// add is dropped once the repository is already active.
				if (isCancelled() || found != null)
				{
					//duplicate--normal on connectivity transitions.
					if (found != null)
					{
						ApplicationContext.advise("The server sent an add repository event for " + thumbnail.getPeerEndPoint() + " " + thumbnail.ToString() + ", but the repository was already open at " + found.getPeerEndPoint() + ".");
					}
					return ;
				}
				//get the cached form of the repository
				DesignRepositoryThumbnail cached = RepositoryCacheManager.getSingleton().cacheRepository(thumbnail);
				
				FolderThumbnail root = null;
				try
				{
					root = context.acquireRootFolder(cached);
				}
				catch (global::System.Exception x)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(x);
					ApplicationContext.advise("RepositoryContext.AddRepositoryInitializationEvent was unable to acquire root folder for " + identifier.name + " at " + thumbnail.getPeerEndPoint() + ".");
					com.ms.vjsharp.util.Utilities.cacheStackTrace(throwable);
					throw throwable;
				}
				if (isCancelled() || root == null)
				{
					return ;
				}
				try
				{
					context.initializeRepository(cached, root);
				}
				catch (global::System.Exception x)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(x);
					ApplicationContext.advise("RepositoryContext.AddRepositoryInitializationEvent was unable to initialize " + identifier.name + " at " + thumbnail.getPeerEndPoint() + ".");
					com.ms.vjsharp.util.Utilities.cacheStackTrace(throwable);
					throw throwable;
				}
				// The cancel check and the put happen under one lock. A newer add for the same
				// repository can therefore cancel this one right up to the moment it is published.
				lock (this)
				{
					if (isCancelled())
					{
						return ;
					}
					context.activeRepositories.put(cached.getIdentifier(), cached);
				}
				context.folderAlerter.noteChanges(new AddRepositoryEvent(root));
			}
			catch (global::System.Exception u)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(u);
				ApplicationContext.logException(throwable);
			}
		}
	}
	[JavaFlags(34), InnerAttribute]
	private class RemoveRepositoryInitializationEvent : RepositoryContext.InitializationEvent
	{
		private RepositoryContext context;
		[JavaFlags(0)]
		public RemoveRepositoryInitializationEvent(RepositoryContext u, DesignRepositoryThumbnail thumbnail):base(u, thumbnail)
		{
			context = u;
		}
		
		[JavaFlags(0)]
		public override void  execute()
		{
			if (thumbnail == null)
			{
				return ;
			}
			try
			{
				ApplicationContext.debug("RepositoryContext.onRemoveRepository: " + thumbnail.ToString() + " " + thumbnail.getPeerEndPoint());
				RepositoryIdentifier identifier = thumbnail.getIdentifier();
				RemoveRepositoryEvent event_Renamed = null;
				lock (context.activeRepositories)
				{
					DesignRepositoryThumbnail found = (DesignRepositoryThumbnail) context.activeRepositories.get(identifier);
					if (found != null)
					{
						context.activeRepositories.remove(identifier);
						RepositoryContext.RepositoryData data = (RepositoryContext.RepositoryData) context.repositoryMap.remove(identifier);
						if (data != null)
						{
							string reference = data.rootFolder.getReference();
							event_Renamed = new RemoveRepositoryEvent(reference);
							bool notFound = true;
							SListIterator references = context.rootReferenceList.begin();
							// The loop stops at the first root reference equal to this
							// repository's root.
							while (! references.atEnd() && notFound != false)
							{
								if (StringImpl.equals(reference, references.get()))
								{
									notFound = false;
								}
								else
								{
									references.advance();
								}
							}
							// The repository data is put back before the exception is thrown, so
							// repositoryMap and rootReferenceList still agree after the failure.
							if (notFound)
							{
								context.repositoryMap.put(identifier, data);
								throw new RepositoryException("ERR_REPO_REFERENCE_NOT_FOUND", reference);
							}
							// Removal is by the iterator position found above. A matching
							// reference is guaranteed to exist at this point.
							context.rootReferenceList.remove(references.index());
							// Children are unregistered before the root, so no descendant key is
							// left behind in thumbnailMap.
							context.unregisterChildren(data.rootFolder);
							context.unregisterFolder(data.rootFolder.getReference(), false);
						}
					}
					else
					{
						ApplicationContext.advise("The server sent a remove repository event for " + identifier.name + " at " + thumbnail.getPeerEndPoint() + " but that repository was not active.");
					}
				}
				if (event_Renamed != null)
				{
					context.folderAlerter.noteChanges(event_Renamed);
				}
			}
			catch (global::System.Exception u)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(u);
				ApplicationContext.report(throwable);
			}
		}
	}
	[JavaInterfaces("1;java/lang/Runnable;"), InnerAttribute, JavaFlags(34)]
	private class Initializer : java.lang.Runnable
	{
		private readonly EventNotifier notifier;
		private readonly HashMap queueMap;
		private bool isClientSynchronized;
		private RepositoryContext context;
		public virtual void  run()
		{
			// Each worker thread carries the identifier of the repository whose queue it drains.
			// queueEvent sets this identifier as a thread property.
			RepositoryIdentifier queueIdentifier = (RepositoryIdentifier) ThreadPool.getThreadProperty(PROPERTY_QUEUE);
			Queue queue = (Queue) queueMap.get(queueIdentifier);
			while (! queue.isEmpty())
			{
				RepositoryContext.InitializationEvent evt;
				try
				{
					evt = null;
					lock (queue)
					{
						evt = (RepositoryContext.InitializationEvent) queue.front();
						if (evt.isCancelled())
						{
							evt = null;
						}
					}
					if (evt != null)
					{
						evt.execute();
					}
				}
				catch (global::System.Exception x)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(x);
					ApplicationContext.advise("Exception caught in RepositoryContext initialization thread:");
					ApplicationContext.logException(throwable);
				}
				// The event is popped only after it has run. The queue therefore stays non-empty
				// while the event executes, which keeps queueEvent from starting a second worker
				// for the same repository.
				lock (queue)
				{
					queue.pop();
					// An empty queue is removed from queueMap so that waitUntilSynchronized can
					// see that all initialization has finished. The next event for this repository
					// creates a fresh queue.
					if (queue.isEmpty())
					{
						lock (queueMap)
						{
							queueMap.remove(queueIdentifier);
						}
					}
				}
			}
			// Waiters in waitUntilSynchronized are woken each time a worker finishes, and they
			// re-check both conditions.
			notifier.signalEvent();
		}
		[JavaFlags(0)]
		public virtual void  queueEvent(RepositoryContext.InitializationEvent evt)
		{
			RepositoryIdentifier key = evt.thumbnail.getIdentifier();
			Queue queue = null;
			RepositoryContext.InitializationEvent lastEvt;
			lock (queueMap)
			{
				queue = (Queue) queueMap.get(key);
				if (queue == null)
				{
					queue = new Queue();
					queueMap.put(key, queue);
				}
			}
			lock (queue)
			{
				queue.push(evt);
				// A worker thread is started only when the queue goes from empty to one event.
				// While that thread runs, it drains every later event for the same repository in
				// order, so each repository has at most one worker at a time.
				if (queue.size() == 1)
				{
					ThreadPool tp = ApplicationContext.getSingleton().getThreadPool();
					RepositoryContext.Initializer _this = this;
					string name = "RepositoryInitializationThread";
					ThreadPool.ThreadProperty[] threadProperties = new ThreadPool.ThreadProperty[] { new ThreadPool.ThreadProperty(PROPERTY_QUEUE, key, false) };
					tp.assignThreadTo(_this, name, threadProperties);
				}
				else
				{
					// front() is the event that the worker is running or is about to run. An older
					// add becomes redundant when a newer add arrives, so only the older one is
					// cancelled and the newer one proceeds.
					lastEvt = (RepositoryContext.InitializationEvent) queue.front();
					if (evt is RepositoryContext.AddRepositoryInitializationEvent && lastEvt is RepositoryContext.AddRepositoryInitializationEvent)
					{
						lastEvt.cancel();
					}
				}
			}
		}
		[JavaFlags(0)]
		public virtual void  setClientSynchronized(bool isClientSynchronized)
		{
			this.isClientSynchronized = isClientSynchronized;
			notifier.signalEvent();
		}
		[JavaFlags(0)]
		public virtual void  waitUntilSynchronized()
		{
			// The marker is taken before the conditions are tested, so a signal that arrives
			// between the test and the wait is not lost.
			int marker = notifier.getEventMarker();
			// The caller waits until the client is online and every per-repository event queue has
			// drained.
			while (!isClientSynchronized || ! queueMap.isEmpty())
			{
				notifier.waitForEvent(marker);
			}
		}
		[JavaFlags(2)]
		public Initializer(RepositoryContext u)
		{
			context = u;
			notifier = new EventNotifier();
			queueMap = new HashMap();
			// The client starts out synchronized, so callers do not block until an off-line ORB
			// event clears the flag.
			isClientSynchronized = true;
		}
	}
	[JavaFlags(42)]
	private class RegistryFile
	{
		[JavaFlags(16)]
		public readonly RepositoryRegistry registry;
		[JavaFlags(16)]
		public readonly File file;
		[JavaFlags(0)]
		public RegistryFile(RepositoryRegistry registry, File file)
		{
			this.registry = registry;
			this.file = file;
		}
	}
	
	[JavaFlags(32), InnerAttribute]
	[JavaInterfaces("1;java/io/FilenameFilter;")]
	public class RegistryDirectoryFilter : java.io.FilenameFilter
	{
		private RepositoryContext context;
		public virtual bool accept(File dir, string name)
		{
			// A directory is accepted when it contains a registry file.
			File subdir = new File(dir.getAbsolutePath() + File.separator + name + File.separator + REGISTRY_FILENAME);
			return subdir.exists();
		}
		public RegistryDirectoryFilter(RepositoryContext u)
		{
			context = u;
		}
	}
	[JavaFlags(32), InnerAttribute]
	[JavaInterfaces("1;java/io/FilenameFilter;")]
	public class NameFileFilter : java.io.FilenameFilter
	{
		private RepositoryContext context;
		public virtual bool accept(File dir, string name)
		{
			int result;
			// Only regular files whose name ends in ".name" are accepted.
			if (!new File(dir, name).isFile() || !StringImpl.endsWith(name, ".name"))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}
		public NameFileFilter(RepositoryContext u)
		{
			context = u;
		}
	}
	[JavaFlags(32), InnerAttribute]
	[JavaInterfaces("1;java/io/FilenameFilter;")]
	public class NameSuffixFilter : java.io.FilenameFilter
	{
		private RepositoryContext context;
		public virtual bool accept(File directory, string name)
		{
			return StringImpl.endsWith(name, ".name");
		}
		public NameSuffixFilter(RepositoryContext u)
		{
			context = u;
		}
	}
}
}
