/*
 * Keeps local disk copies of repository item workspaces so they can be served without being
 * fetched again, guided by per-owner folder and item cache settings saved to a cache.dat file. A
 * singleton manager wraps remote repositories in RepositoryCache objects and answers status
 * queries. A background thread starts when the timer finds the cache stale, or when a request or
 * settings change calls timeTriggered. That thread walks a tree of CacheNode objects, from
 * settings nodes to shared item nodes to version and constituent nodes, each refreshing itself
 * under a work budget kept in CacheContext; a pass that is cut short resumes after a pause.
 * enableCacheForUser must succeed first; until then, settings, status and wrapping calls fall back
 * to defaults, not-cached results or the unwrapped input.
 */
using System;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using Array = com.fenvovio.jgl.Array;
using Enumeration = java.util.Enumeration;
using File = java.io.File;
using FilenameFilter = java.io.FilenameFilter;
using Guid = com.renvonix.utils.Guid;
using Integer = java.lang.Integer;
using Runnable = java.lang.Runnable;
using Thread = java.lang.Thread;
using Throwable = java.lang.Throwable;

namespace com.renvonix.repository.client
{
	/// <summary>
	/// Implements Runnable for the background pass, TimerListener for the periodic check,
	/// IOrbEventSubscriber to react to Orb event type 16, and IRepositoryProvider so that
	/// repository lookups for impersonation contexts can be answered from the cache.
	/// </summary>
	sealed public class RepositoryCacheManager : ExtendedObservable, IAutoSingleton, Runnable, com.ms.util.TimerListener, IOrbEventSubscriber, IRepositoryProvider
	{
		// statuses
		public const int STATUS_ITEM_REQUESTED				= 0x01;
		/// <summary>
		/// The low bits record what a node has been asked to cache. The matching cached bit sits
		/// STATUS_CACHED_SHIFT_LEFT (8) bits higher, so 0x02 requested pairs with 0x200 cached.
		/// </summary>
		public const int STATUS_CONSTITUENTS_REQUESTED		= 0x02;
		public const int STATUS_VERSION_HISTORY_REQUESTED	= 0x04;
		public const int STATUS_CACHED_SHIFT_LEFT			= 8;
		
		/// <summary>
		/// A status combines both kinds. An item asked for its history starts at 0x01|0x04 = 0x05,
		/// and once its current and older versions are all on disk it reads 0x505.
		/// </summary>
		public const int STATUS_ITEM_NOT_CACHED				= 0x000;
		public const int STATUS_ITEM_CACHED					= 0x100;
		public const int STATUS_CONSTITUENTS_CACHED			= 0x200;
		public const int STATUS_VERSION_HISTORY_CACHED		= 0x400;
		
		/// <summary>
		/// STATUS_REQUESTED_MASK keeps bits 0x1 to 0x4. STATUS_CACHED_MASK, which is 0x7 shifted by
		/// 8 (0x700), keeps 0x100 to 0x400, so 0x505 &amp; 0x700 gives 0x500.
		/// </summary>
		public const int STATUS_REQUESTED_MASK				= 0x0007;
		public const int STATUS_CACHED_MASK					= 0x7 << STATUS_CACHED_SHIFT_LEFT;
		
		
		/// <summary>
		/// Created lazily by getSingleton and cleared by selfDestruct, after which the next
		/// getSingleton call builds a fresh manager.
		/// </summary>
		private static RepositoryCacheManager singleton = null;
		/// <summary>
		/// Each cached version is stored as two files with one base name: the workspace under .w
		/// and its serialized properties under .p. Both must exist for the version to count as
		/// cached.
		/// </summary>
		private const String WORKSPACE_EXTENSION = ".w";
		private const String PROPERTIES_EXTENSION = ".p";
		/// <summary>
		/// Shared serialVersionUID of the settings classes that are written to cache.dat and read
		/// back by restoreCacheControl.
		/// </summary>
		private const long SERIAL_VERSION_ID = 1000;
		/// <summary>
		/// The timer fires every 60000 ms, but a timer tick starts a pass only once more than
		/// 300000 ms (EXPIRE_INTERVAL) have passed since the last slice ended, or once a settings
		/// save has forced staleness.
		/// </summary>
		private const long TIMER_INTERVAL = 60 * 1000;
		private const long EXPIRE_INTERVAL = 5 * TIMER_INTERVAL;
		/// <summary>
		/// Pause between the slices of a pass that was cut short; a settings save sets dontPause to
		/// skip the next one.
		/// </summary>
		private const long PAUSE_TIME = 5 * 1000; // 5 seconds between scans
		private const String CACHE_FILE_NAME = "cache.dat";
		/// <summary>
		/// Work budget per slice, checked by CacheContext.canDoWork before each repository call.
		/// Costs are charged after the call, so with 95 units spent a workspace download (10) still
		/// runs and the slice ends at 105.
		/// </summary>
		private const int MAX_ITERATION_WORK_UNITS = 100;
		/// <summary>
		/// Folder listings and workspace downloads cost 10 units, history lookups cost 2 and
		/// constituent lists cost 1.
		/// </summary>
		private const int WORK_GET_FOLDER = 10;
		private const int WORK_GET_HISTORY = 2;
		private const int WORK_GET_CONSTITUENTS = 1;
		private const int WORK_GET_ITEM = 10;
		/// <summary>
		/// Built once, when the class is initialized, from the client's user at that moment.
		/// CacheTree refreshes settings filed under it with the live user context, and run never
		/// prunes it.
		/// </summary>
		private static readonly ImpersonationContext CURRENT_USER = new ImpersonationContext(ClientContext.getSingleton().getUserContext().getUser(), Guid.NULL_GUID);
		
		/// <summary>
		/// Lets the run loop's pause end early; selfDestruct signals it so that a waiting thread
		/// sees isTerminating at once.
		/// </summary>
		private readonly EventNotifier notifier;
		/// <summary>
		/// Second lock, taken inside lock(this) by enableCaching around the caller set.
		/// </summary>
		private readonly Object synchronizer;
		/// <summary>
		/// Holds the callers that currently have caching disabled; background passes start only
		/// while this set is empty.
		/// </summary>
		private readonly HashSet enableCachingCallerSet;
		
		/// <summary>
		/// cacheControl holds the persisted settings, while cacheTree works on its own copy taken
		/// in run through setCacheControl. All of these stay null until enableCacheForUser
		/// succeeds, and go back to null if it fails.
		/// </summary>
		private File cacheControlFile;
		private CacheControl cacheControl;
		private com.ms.util.Timer timer;
		private CacheContext cacheContext;
		private CacheTree cacheTree;

		/// <summary>
		/// threadIsActive is set before a thread is assigned and cleared in run's finally block,
		/// which allows one background pass at a time. isTerminating is set by selfDestruct to stop
		/// the loop.
		/// </summary>
		private volatile bool threadIsActive;
		private volatile bool isTerminating;
		/// <summary>
		/// firstGetItemStatusCall makes the first status query start a pass. dontPause, set by
		/// saveCacheControl, skips the next pause so that new settings are applied without waiting.
		/// </summary>
		private bool firstGetItemStatusCall;
		private bool dontPause;
		
		// -- Constructors
		private RepositoryCacheManager() : base()
		{
			notifier = new EventNotifier();
			synchronizer = new Object();
			enableCachingCallerSet = new HashSet();
			firstGetItemStatusCall = true;
			// Registration happens here, so the manager becomes a repository provider and an Orb
			// event subscriber as soon as getSingleton first creates it, even before caching is
			// enabled.
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			RepositoryProviderManager.getSingleton().registerProvider(this, true);
			Orb.getSingleton().subscribeToEvents(this, 16, null);
		}
		
		/// <summary>
		/// Locks on the type object, so concurrent first calls create only one instance.
		/// </summary>
		static private Object oi = typeof(RepositoryCacheManager); public static RepositoryCacheManager getSingleton() { lock (oi) { 
			
			if (singleton == null)
			{
				singleton = new RepositoryCacheManager();
			}
			
			return singleton;
			
		} }
		
		/// <summary>
		/// Reports whether an instance exists without creating one.
		/// </summary>
		static public bool isClassInitialized()
		{
			return singleton != null;
		}
		
		public void selfDestruct()
		{
			// Shutdown of the background work only applies once caching is enabled. Stopping the
			// timer and cancelling the iteration prevent new work, and signalling the notifier
			// wakes a run loop paused in waitForEvent so that it checks isTerminating.
			if (cacheContext != null)
			{
				timer.stop();
				cacheContext.cancelIteration();
				isTerminating = true;
				notifier.signalEvent();
			}
			
			// Cleared even when caching was never enabled.
			singleton = null;
		}
		
		/// <summary>
		/// Also called directly with null to force a pass. A null event skips the staleness check,
		/// while a real timer event starts a pass only when cacheContext.isStale agrees. Nothing
		/// starts while a pass is running or while any caller has caching disabled.
		/// </summary>
		public void timeTriggered(com.ms.util.TimerEvent e)
		{
			if (!threadIsActive && enableCachingCallerSet.isEmpty())
			{
				// isStale consumes a pending forceStale flag here, so when a timer tick triggers
				// the pass, the run loop's own isStale check then goes by elapsed time alone.
				if (e == null || cacheContext.isStale())
				{
					// Set before the hand-off so that a second trigger during thread assignment
					// already finds it set.
					threadIsActive = true;
					ApplicationContext.getSingleton().getThreadPool().assignThreadTo(this, "Repository Cache Manager");
				}
			}
		}
		
		/// <summary>
		/// Body of the background thread, which timeTriggered hands to the application's thread
		/// pool.
		/// </summary>
		public void run()
		{
			try
			{
				// Lowest priority, so the cache work yields to other threads.
				Thread.currentThread().setPriority(Thread.MIN_PRIORITY);

				// remove all settings for impersonation contexts that are no longer valid
				
				Enumeration ec = cacheControl.getAllImpersonationContexts().elements();
				
				// Settings held for impersonation contexts that the admin no longer accepts are
				// dropped and saved; the current user's context is always kept. Each removal
				// rewrites cache.dat, and the timeTriggered call inside that save does nothing
				// because threadIsActive is already set.
				while (ec.hasMoreElements())
				{
					ImpersonationContext impersonationContext = (ImpersonationContext)ec.nextElement();
					
					if (!impersonationContext.Equals(CURRENT_USER)
						&& !ClientContext.getSingleton().getAdmin().isValidImpersonationContext(impersonationContext))
					{
						removeAllSettingsFor(impersonationContext);
					}
				}
				
				// loop over cache tree
				
				bool keepGoing = true;
				
				// Each turn of this loop is one budgeted slice of a pass.
				while (keepGoing && !isTerminating)
				{
					// beginIteration resets the cancel flag, so a cancelIteration made before this
					// point does not affect this slice.
					cacheContext.beginIteration();
					Throwable exception;
					try
					{
						// refresh cache tree
						
						if (cacheContext.isStale())
						{
							// When the cache is stale, every node is marked stale so the whole
							// tree is fetched again. Otherwise only nodes left stale from earlier
							// slices, or made stale by new settings, do any work.
							cacheTree.expire();
						}
						// Takes a fresh copy of the settings only when their lastUpdateTime has
						// changed; that marks the root stale so its children are rebuilt from the
						// new settings.
						cacheTree.setCacheControl(cacheControl);
						cacheTree.refresh();
						// Recomputes the status bits of the whole tree after the refresh, even
						// when the refresh was cut short.
						cacheTree.updateStatus();
						
						// The loop repeats only when the iteration was cut short, by the work
						// budget or by cancelIteration, while caching is enabled. A pass that visits
						// the whole tree, or one cut short by disabling caching, ends the thread
						// until the timer, a cache request or enabling caching starts it again.
						keepGoing = cacheContext.isIterationCancelled() && enableCachingCallerSet.isEmpty();
					}
					catch (Exception e)
					{
						// A failure is logged and ends this thread; the next trigger starts a new
						// pass from the top.
						exception = Throwable.instance(e);
						keepGoing = false;
						ApplicationContext.debug("RepositoryCacheManager.run: " + exception);
					}
					finally
					{
						// Always runs, even after a failure. It prunes unreferenced nodes, resets
						// the budget and sends any pending change notification.
						cacheContext.endIteration();
						
						// remove cache settings for owned objects that were not found
						
						Sequence notFounds = cacheContext.getNotFounds();
						
						// Folders and items reported missing during the slice lose their settings.
						// This changes lastUpdateTime, so the next slice's setCacheControl takes a
						// new copy, but saveCacheControl is not called here.
						lock (this) { cacheControl.removeAllSettingsForObjects(notFounds); }
					}
					
					// Waits up to PAUSE_TIME between slices unless a settings save asked not to;
					// signalEvent ends the wait early.
					if (keepGoing && !dontPause)
					{
						notifier.waitForEvent(PAUSE_TIME);
					}
					
					// dontPause applies to one pause only.
					dontPause = false;
				}
			}
			finally
			{
				// Cleared even on an exception, so that later triggers can start a new thread.
				threadIsActive = false;
			}
		}
		
		public void onOrbEvent(OrbEvent e)
		{
			// For event type 16, the registered repository caches are dropped when the Orb mode is
			// 0, and the timer is then started or stopped to match the mode. Nothing happens
			// before caching is enabled.
			switch (e.type)
			{
				case 16:
					if (Orb.getSingleton().getMode() == 0 && cacheContext != null)
					{
						cacheContext.clearRepositories();
					}
					if (cacheContext != null)
					{
						checkTimer();
					}
					break;
			}
		}
		
		/// <summary>
		/// Provider hook: only ImpersonationContext lookups are served, through
		/// CacheContext.getRepository. Other contexts, and every lookup made before caching is
		/// enabled, return null.
		/// </summary>
		public IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier)
		{
			return (cacheContext != null && userContext is ImpersonationContext) ? cacheContext.getRepository(userContext, identifier) : null;
		}
		
		/**** cache specific thumbnail ****/
		
		public DesignRepositoryThumbnail cacheRepository(DesignRepositoryThumbnail thumbnail)  { lock(this) {
		
			// Wraps a remote design repository in a RepositoryCache registered for the current
			// user context and identifier. The registered cache is reused while it still wraps the
			// same repository. Local repositories, and any call made before caching is enabled,
			// return the thumbnail unchanged.
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			IRepository rep = thumbnail.getDesignRepository();
			
			if (cacheContext != null && !Orb.getSingleton().isLocalObject(rep))
			{
				RepositoryIdentifier ident = thumbnail.getIdentifier();
				RepositoryCache repositoryCache = cacheContext.getRepository(ClientContext.getSingleton().getUserContext(), ident);
				
				if (repositoryCache == null || !repositoryCache.isSameRepository(thumbnail.getDesignRepository()))
				{
					repositoryCache = new RepositoryCache(rep);
					cacheContext.registerRepository(userContext, ident, repositoryCache);
					ApplicationContext.trace("DesignRepositoryThumbnail.cacheRepository: " + ident.name);
				}
				
				// The replacement thumbnail keeps the identifier, owner, read-only flag and peer
				// endpoint, but hands out the RepositoryCache as its repository; a pass is then
				// started.
				thumbnail = new CachedRepositoryThumbnail(thumbnail, repositoryCache);
				this.timeTriggered(null);
			}
			return thumbnail;
			
		} }
		
		/// <summary>
		/// Same rules as the thumbnail overload, but returns the RepositoryCache itself in place of
		/// the repository.
		/// </summary>
		public IRepository cacheRepository(RepositoryIdentifier identifier, IRepository repository) { lock(this) {
			
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			
			if (cacheContext != null && !Orb.getSingleton().isLocalObject(repository))
			{
				RepositoryCache repositoryCache = cacheContext.getRepository(userContext, identifier);
				
				if (repositoryCache == null || !repositoryCache.isSameRepository(repository))
				{
					repositoryCache = new RepositoryCache(repository);
					
					cacheContext.registerRepository(userContext, identifier, repositoryCache);
					ApplicationContext.trace("RepositoryCacheManager.cacheRepository: " + identifier.name);
				}
				
				repository = repositoryCache;
				this.timeTriggered(null);
			}
			return repository;
			
		} }
		
		
		/**** user settable options ****/
		
		public void enableCacheForUser(BoundUser user)
		{
		    lock(this)
		    {
			    // Setup runs only once; while cacheContext is set, later calls just re-check the
			    // timer.
			    if (this.cacheContext == null)
			    {
			        File cacheStorageDir;
			        String cacheControlFileName;

					try
					{
						cacheStorageDir = ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(true);
						cacheStorageDir = new File(cacheStorageDir  , "Cache");

						// Creates the Cache directory under the user's non-roaming directory if
						// needed; cache.dat and every .w/.p file live there.
						cacheStorageDir.mkdirs();
						cacheControlFileName = cacheStorageDir.getAbsolutePath() + File.separatorChar + CACHE_FILE_NAME;

						this.cacheControlFile = new File(cacheControlFileName);
						// A missing or unreadable cache.dat yields empty settings instead of an
						// error.
						this.cacheControl = this.restoreCacheControl();
						this.cacheContext = new CacheContext(cacheStorageDir, new ChangeNotifier(this));
						this.cacheTree = new CacheTree(this.cacheContext, this.cacheControl);
						// Created last, so an earlier failure leaves timer null and the checkTimer
						// call below is skipped.
						this.timer = new com.ms.util.Timer(this, TIMER_INTERVAL, true);
					}
					catch (Exception e)
					{
					    Throwable exception;
					    
					    exception = Throwable.instance(e);
					    // Any failure resets the fields, so the manager behaves as if caching had
					    // never been enabled and a later call can try again.
					    this.cacheControlFile  = null;
					    this.cacheControl = null;
					    this.cacheContext = null;
					    this.cacheTree = null;
					}
			    }
			}
			// Outside the lock: starts or stops the timer according to the Orb mode.
			if (this.timer != null) { this.checkTimer(); }
		}
		
		public void enableCaching(Object callerID, bool enable) { lock(this) {
			
			if (cacheContext != null)
			{
				lock (synchronizer)
				{
					// The set holds callers that have disabled caching, and caching runs only
					// while it is empty. enable removes the caller and disable adds it; a disable
					// cuts the running pass short, and the last enable starts a new one.
					bool callerSetWasEmpty = enableCachingCallerSet.isEmpty();

					if (enable)
					{
						enableCachingCallerSet.remove(callerID);
					}
					else
					{
						enableCachingCallerSet.put(callerID);
					}
					
					bool callerSetIsEmpty = enableCachingCallerSet.isEmpty();
					
					// While any caller has caching disabled, the running slice is cancelled. When
					// the set becomes empty again, timeTriggered(null) starts a pass. Example:
					// callers A and B disable caching, then A enables it; B is still in the set,
					// so nothing starts until B enables it too.
					if (!callerSetIsEmpty)
					{
						cacheContext.cancelIteration();
					}
					else if (!callerSetWasEmpty)
					{
						this.timeTriggered(null);
					}
					
					// Traces only when the overall state actually flips, not on repeated calls by
					// the same caller or by other callers.
					if (callerSetWasEmpty != callerSetIsEmpty)
					{
						ApplicationContext.trace("RepositoryCacheManager: caching is " + (enableCachingCallerSet.isEmpty() ? "enabled" : "disabled"));
					}
				}
			}
			
		} }
		
		/// <summary>
		/// Never returns null: with no stored settings, or before caching is enabled, a fresh
		/// CacheFolderSettings for the reference is returned.
		/// </summary>
		public CacheFolderSettings getCacheFolderSettings(Guid owner, String folderReference)  { lock(this) {
		
			CacheFolderSettings cacheFolderSettings = cacheControl != null ? cacheControl.getCacheFolderSettings(owner, folderReference) : null;
			cacheFolderSettings = cacheFolderSettings != null ? cacheFolderSettings : new CacheFolderSettings(folderReference);
			
			return cacheFolderSettings;
			
		} }
		
		/// <summary>
		/// Looks up the current user's own settings only; settings that other owners hold for the
		/// same folder are not consulted.
		/// </summary>
		public CacheFolderSettings getCacheFolderSettings(String folderReference)
		{
			return this.getCacheFolderSettings(CURRENT_USER.identifier, folderReference);
		}

		/// <summary>
		/// Same fallback as for folders. The owner entry also treats a stored entry whose reference
		/// names another repository identifier as absent.
		/// </summary>
		public CacheItemSettings getCacheItemSettings(Guid owner, RepositoryReference itemReference)  { lock(this) {
		
			CacheItemSettings cacheItemSettings = cacheControl != null ? cacheControl.getCacheItemSettings(owner, itemReference) : null;
			cacheItemSettings = cacheItemSettings != null ? cacheItemSettings : new CacheItemSettings(itemReference);
			
			return cacheItemSettings;
			
		} }
		
		public CacheItemSettings getCacheItemSettings(RepositoryReference itemReference)
		{
			return this.getCacheItemSettings(CURRENT_USER.identifier, itemReference);
		}
		
		
		/**** cache status ****/
		
		public int getFolderStatus(FolderThumbnail folderThumbnail) { lock(this) {
		
			// Reports only whether the current user has caching enabled for the folder, as
			// ITEM_CACHED or NOT_CACHED; no files on disk are checked.
			CacheFolderSettings cacheFolderSettings = this.getCacheFolderSettings(folderThumbnail.getReference());
			
			return cacheFolderSettings == null || !cacheFolderSettings.isCachingEnabled ? STATUS_ITEM_NOT_CACHED : STATUS_ITEM_CACHED;
			
		} }
		
		public int getItemStatus(ItemThumbnail itemThumbnail)
		{
			// Both overloads reduce to an item reference plus a version number: the thumbnail's
			// current version ID or the version reference's own number.
			return this.getItemStatus(itemThumbnail.getRepositoryReference(), itemThumbnail.getCurrentVersionID());
		}
		
		public int getItemStatus(RepositoryVersionReference versionReference)
		{
			return this.getItemStatus(versionReference.getRepositoryItemReference(), versionReference.getVersionNumber());
		}
		
		public int getItemStatus(RepositoryReference itemReference, int versionID)  { lock(this) {
		
			int status;
			
			if (cacheContext == null)
			{
				status = STATUS_ITEM_NOT_CACHED;
			}
			else
			{
				// The first status query after caching is enabled starts a pass, so statuses begin
				// to fill in without waiting for a stale timer tick.
				if (firstGetItemStatusCall)
				{
					this.timeTriggered(null);
					firstGetItemStatusCall = false;
				}
				// The result ORs together the statuses that every owner holds for the item.
				status = cacheContext.getItemStatus(itemReference, versionID);
			}
			return status;
			
		} }
		
		// abandons all cache settings for this owner
		public void removeAllSettingsFor(Guid owner) { lock(this) {
		
			// Each settings change below is written to cache.dat at once. Through saveCacheControl
			// it also sets forceStale and forceNotifyNextTime and starts a pass.
			if (cacheControl != null)
			{
				cacheControl.removeAllSettingsFor(owner);
				saveCacheControl();
			}
			
		} }
		
		// abandons all cache settings for this impersonation context
		public void removeAllSettingsFor(ImpersonationContext impersonationContext) { lock(this) {
		
			if (cacheControl != null)
			{
				cacheControl.removeAllSettingsFor(impersonationContext);
				saveCacheControl();
			}
			
		} }
		
		// abandons all cache settings for owners not in this set
		public void removeAllSettingsNotOwnedBy(Guid[] owners) { lock(this) {
		
			if (cacheControl != null)
			{
				// The current user's entry survives regardless of the owners array.
				cacheControl.removeAllSettingsNotOwnedBy(owners);
				saveCacheControl();
			}
			
		} }
		
		public void setCacheFolderSettings(Guid owner, UserContext userContext, CacheFolderSettings cacheFolderSettings) { lock(this) {
		
			// Any user context that is not an ImpersonationContext is filed under CURRENT_USER.
			ImpersonationContext impersonationContext = userContext is ImpersonationContext ? (ImpersonationContext)userContext : CURRENT_USER;
			
			if (cacheControl != null)
			{
				cacheControl.setCacheFolderSettings(owner, impersonationContext, cacheFolderSettings);
				saveCacheControl();
			}
			
		} }
		
		public void setCacheFolderSettings(CacheFolderSettings cacheFolderSettings)
		{
			// Stores the settings with the current user as both owner and context.
			this.setCacheFolderSettings(CURRENT_USER.identifier, CURRENT_USER, cacheFolderSettings);
		}
		
		public void setCacheItemSettings(Guid owner, UserContext userContext, CacheItemSettings cacheItemSettings) { lock(this) {
		
			ImpersonationContext impersonationContext = userContext is ImpersonationContext ? (ImpersonationContext)userContext : CURRENT_USER;
			
			if (cacheControl != null)
			{
				cacheControl.setCacheItemSettings(owner, impersonationContext, cacheItemSettings);
				saveCacheControl();
			}
			
		} }
		
		public void setCacheItemSettings(CacheItemSettings cacheItemSettings)
		{
			this.setCacheItemSettings(CURRENT_USER.identifier, CURRENT_USER, cacheItemSettings);
		}
		
		/**** repository wrappers ****/
		
		public Pair getItemCurrentWorkspace(UserContext userContext, IRepository repository, RepositoryReference repositoryReference, bool forUpdate, bool includeHistory)
		{
			// Asks the repository for the item's history to learn the current version, then serves
			// that version from disk when both of its cache files exist. The history call is made
			// even when the cache has the version.
			try
			{
				ItemThumbnail itemThumbnail = repository.getHistory(userContext, repositoryReference);
				RepositoryVersionReference versionReference = itemThumbnail.getCurrentVersion().getRepositoryReference();
				ISerializedWorkspace serializedWorkspace = getItemFromCache(versionReference);
				
				if (serializedWorkspace != null)
				{
					// On a cache hit for update, the item is locked on the repository before the
					// cached copy is returned.
					if (forUpdate)
					{
						repository.lockItem(userContext, new RepositoryReference[] { repositoryReference }, true);
					}
				}
				
				if (serializedWorkspace != null)
				{
					// Returns the thumbnail and the cached workspace as a Pair. The repository's
					// own getItemCurrentWorkspace is not called, so includeHistory has no effect
					// on a hit.
					return new Pair(itemThumbnail, serializedWorkspace);
				}
				
			}
			catch (Exception e)
			{
				Throwable exception = Throwable.instance(e);
				ApplicationContext.debug("DesignRepositoryThumbnail.getItemCurrentWorkspace: repositoryReference=" + repositoryReference + ",exception=" + exception);
			}
			
			// A cache miss, or any exception including a failed lock, falls through to the
			// repository.
			return repository.getItemCurrentWorkspace(userContext, repositoryReference, forUpdate, includeHistory);
		}
		
		public ISerializedWorkspace getItemVersionWorkspace(UserContext userContext, IRepository repository, RepositoryReference repositoryReference, int versionNumber, bool forUpdate)
		{
			ISerializedWorkspace serializedWorkspace = null;
			
			try
			{
				// Looks up the exact version on disk; on a miss or an exception before the lookup
				// returns, the repository is asked instead.
				RepositoryVersionReference versionReference = new RepositoryVersionReference(repositoryReference, versionNumber);
				
				serializedWorkspace = getItemFromCache(versionReference);
				
				if (serializedWorkspace != null)
				{
					if (forUpdate)
					{
						repository.lockItem(userContext, new RepositoryReference[] { repositoryReference }, true);
					}
				}
			}
			catch (Exception e)
			{
				Throwable exception = Throwable.instance(e);
				ApplicationContext.debug("RepositoryCacheManager.getItemCurrentWorkspace: repositoryReference=" + repositoryReference + ",exception=" + exception);
			}
			
			if (serializedWorkspace == null)
			{
				serializedWorkspace = repository.getItemVersionWorkspace(userContext, repositoryReference, versionNumber, forUpdate);
			}
			
			return serializedWorkspace;
		}
		
		/// <summary>
		/// Serves each requested version from disk where possible and fetches all the rest in one
		/// repository call. A cache hit maps the version reference to a Pair of workspace and
		/// reference, and the repository's entries are copied in afterwards. Example: for versions
		/// A, B and C where only B is missing on disk, the repository gets one request for [B].
		/// </summary>
		public HashMap getItemsVersionWorkspace(UserContext userContext, IRepository repository, Sequence repositoryVersionReferences, bool forUpdate)
		{
			HashMap workspaceNamedPropsMap = new HashMap();
			Array notFoundInCacheArray = new Array();
			
			ForwardIterator i = repositoryVersionReferences.start();
			
			while (!i.atEnd())
			{
				RepositoryVersionReference repositoryVersionReference = (RepositoryVersionReference)i.nextElement();
				
				try
				{
					ISerializedWorkspace serializedWorkspace = getItemFromCache(repositoryVersionReference);
					
					if (serializedWorkspace != null)
					{
						workspaceNamedPropsMap.put(repositoryVersionReference, new Pair(serializedWorkspace, repositoryVersionReference));
						
						if (forUpdate)
						{
							repository.lockItem(userContext, new RepositoryReference[] { repositoryVersionReference }, true);
						}
					}
					else
					{
						notFoundInCacheArray.pushBack(repositoryVersionReference);
					}
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
					ApplicationContext.debug("RepositoryCacheManager.getItemsCurrentWorkspace: repositoryReference=" + repositoryVersionReference + ",exception=" + exception);
					
					// If the failure came after the hit was stored, for instance in lockItem, the
					// cached entry stays in the map and the version is not requested again.
					if (workspaceNamedPropsMap.get(repositoryVersionReference) == null)
					{
						notFoundInCacheArray.pushBack(repositoryVersionReference);
					}
				}
			}
			
			HashMap repositoryMap = null;
			
			// No repository call is made when every version was served from the cache.
			if (!notFoundInCacheArray.isEmpty())
			{
				repositoryMap = repository.getItemsVersionWorkspace(userContext, notFoundInCacheArray, forUpdate);
			}
			
			if (repositoryMap != null)
			{
				ForwardIterator j;
				
				j = repositoryMap.start();
				while (!j.atEnd())
				{
					Pair entry = (Pair)j.nextElement();
					
					workspaceNamedPropsMap.put(entry.first, entry.second);
				}
			}
			
			return workspaceNamedPropsMap;
		}
		
		/// <summary>
		/// Compares only the repository identifiers of the two references; any exception counts as
		/// a mismatch.
		/// </summary>
		private static bool compareRepositoryIdentifiers(RepositoryReference reference1, RepositoryReference reference2)
		{
			try
			{
				return reference1.getRepositoryIdentifier().Equals(reference2.getRepositoryIdentifier());
			}
			catch (Exception e)
			{
				Throwable throwable = Throwable.instance(e);
			}
			return false;
		}
		
		/**** private methods ****/
		
		private void checkTimer()
		{
			// Runs the timer whenever the Orb mode is not 0 and stops it at mode 0. Called after
			// enabling caching and on Orb event 16.
			if (Orb.getSingleton().getMode() != 0)
			{
				this.timer.start();
			}
			else
			{
				this.timer.stop();
			}
		}
		
		/// <summary>
		/// Builds the two file names for the version. When both files exist, it deserializes the
		/// properties from .p and wraps the .w file. Read errors propagate to the callers, which
		/// treat them as a miss.
		/// </summary>
		private SerializedWorkspace getItemFromCache(RepositoryVersionReference reference)
		{
			SerializedWorkspace serializedWorkspace = null;
			CacheFiles cacheFiles = new CacheFiles(cacheContext, reference);
			
			if (cacheFiles.exists())
			{
				Profile workspaceProperties = (Profile)FileHelper.readObjectFromFile(cacheFiles.propertiesFile);

				serializedWorkspace = new SerializedWorkspace(cacheFiles.workspaceFile, workspaceProperties);
			}
			
			return serializedWorkspace;
		}
		
		/// <summary>
		/// Any failure to read or cast cache.dat is logged and replaced by an empty CacheControl;
		/// the next save then overwrites the file with the new settings.
		/// </summary>
		private CacheControl restoreCacheControl()
		{
			try
			{
				return (CacheControl)FileHelper.readObjectFromFile(cacheControlFile);
			}
			catch (Exception e)
			{
				Throwable exception = Throwable.instance(e);
				ApplicationContext.debug("RepositoryCacheManager.restoreCacheControl: " + exception);
				return new CacheControl();
			}
		}

		/// <summary>
		/// Every public settings method calls this with the manager lock held. A successful write
		/// calls noteCacheUpdated, which forces both a change notification and staleness, and sets
		/// dontPause to skip the next pause. A pass is started even when the write fails.
		/// </summary>
		private void saveCacheControl()
		{
			try
			{
				FileHelper.writeObjectToFile(cacheControl, cacheControlFile);
				cacheContext.noteCacheUpdated();
				dontPause = true;
			}
			catch (Exception e)
			{
				Throwable exception = Throwable.instance(e);
				ApplicationContext.debug("RepositoryCacheManager.saveCacheControl: " + exception);
			}
			timeTriggered(null);
		}
		
		
		/// <summary>
		/// Thumbnail whose repository is the RepositoryCache. Because the base is built from the
		/// cache and not from the wrapped thumbnail, the peer endpoint is copied from the wrapped
		/// thumbnail and returned by the override.
		/// </summary>
		private class CachedRepositoryThumbnail : DesignRepositoryThumbnail
		{
			private readonly PeerEndPoint peerEndPoint;
			
			public CachedRepositoryThumbnail(DesignRepositoryThumbnail thumbnail, RepositoryCache repositoryCache) : base(thumbnail.getIdentifier(), repositoryCache, thumbnail.getOwner(), thumbnail.isReadOnly())
			{
				this.peerEndPoint = thumbnail.getPeerEndPoint();
			}
			
			public override PeerEndPoint getPeerEndPoint()
			{
				return this.peerEndPoint;
			}
		}

		/// <summary>
		/// Persisted settings, mapping owner Guid to CacheControlOwnerEntry. Every mutator stamps
		/// lastUpdateTime, which CacheTree.setCacheControl compares to decide whether to take a new
		/// copy. All members except getLastUpdateTime lock the instance.
		/// </summary>
		[Serializable()]
		private sealed class CacheControl
		{
			private const long serialVersionUID = SERIAL_VERSION_ID;
			
			private readonly HashMap ownerEntryMap;
			private long lastUpdateTime;
			
			internal CacheControl()
			{
				ownerEntryMap = new HashMap();
			}
			
			/// <summary>
			/// Builds the snapshot the cache tree works from. Locking the source keeps concurrent
			/// setters out while its entries and timestamp are read, and each owner entry is
			/// rebuilt through its own copy constructor.
			/// </summary>
			internal CacheControl(CacheControl source)
			{
				ownerEntryMap = new HashMap();
				
				lock (source)
				{
					ForwardIterator i = source.ownerEntryMap.begin();
					
					while (!i.atEnd())
					{
						Pair entry = (Pair)i.get();
						Guid owner = (Guid)entry.first;
						CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)entry.second;
						
						ownerEntryMap.put(owner, new CacheControlOwnerEntry(ownerEntry));
						
						i.advance();
					}
					
					lastUpdateTime = source.lastUpdateTime;
				}
			}
			
			/// <summary>
			/// Flattens one owner's folder settings into OwnerSettings records that also carry the
			/// impersonation context. An unknown owner yields an empty sequence.
			/// </summary>
			internal Sequence getAllCacheFolderOwnerSettings(Guid owner) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					return new ObjectArray(new Object[0]);
				}
				
				Array settings = new Array();
				Enumeration ec = ownerEntry.getAllCacheFolderSettings().elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)ec.nextElement();
					
					settings.add(new OwnerSettings(owner, contextSettings.impersonationContext, contextSettings.settings));
				}
				
				return settings;
				
			} }
			
			/// <summary>
			/// Item counterpart of getAllCacheFolderOwnerSettings, with the same empty result for
			/// an unknown owner.
			/// </summary>
			internal Sequence getAllCacheItemOwnerSettings(Guid owner) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					return new ObjectArray(new Object[0]);
				}
				
				Array settings = new Array();
				Enumeration ec = ownerEntry.getAllCacheItemSettings().elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)ec.nextElement();
					
					settings.add(new OwnerSettings(owner, contextSettings.impersonationContext, contextSettings.settings));
				}
				
				return settings;
				
			} }
			
			/// <summary>
			/// Gathers each distinct impersonation context used by any folder or item setting of
			/// any owner; the HashSet removes duplicates before they are copied into a list.
			/// </summary>
			internal Sequence getAllImpersonationContexts() { lock(this) {
		
				HashSet impersonationContextSet = new HashSet();
				Enumeration ec = ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ec.nextElement();
					
					ownerEntry.collectImpersonationContexts(impersonationContextSet);
				}
				
				Array list = new Array();
				Enumeration ei = impersonationContextSet.elements();
				
				while (ei.hasMoreElements())
				{
					list.add(ei.nextElement());
				}
				
				return list;
				
			} }
			
			/*** public endpoints ***/
			
			internal Sequence getAllOwners() { lock(this) {
		
				Array owners = new Array();
				Enumeration ek = ownerEntryMap.keys();
				
				while (ek.hasMoreElements())
				{
					owners.add(ek.nextElement());
				}
				
				return owners;
				
			} }
			
			internal CacheFolderSettings getCacheFolderSettings(Guid owner, String folderReference) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					return null;
				}
				
				CacheControlContextSettings contextSettings = ownerEntry.getCacheFolderSettings(folderReference);
				
				return contextSettings == null ? null : (CacheFolderSettings)contextSettings.settings;
				
			} }

			internal CacheItemSettings getCacheItemSettings(Guid owner, RepositoryReference itemReference) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					return null;
				}
				
				CacheControlContextSettings contextSettings = ownerEntry.getCacheItemSettings(itemReference);
				
				return contextSettings == null ? null : (CacheItemSettings)contextSettings.settings;
				
			} }

			internal long getLastUpdateTime()
			{
				return lastUpdateTime;
			}
			
			/// <summary>
			/// Removes, across all owners, every folder or item setting whose key appears in the
			/// sequence.
			/// </summary>
			internal void removeAllSettingsForObjects(Sequence sequence) { lock(this) {

				Enumeration ec = ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ec.nextElement();
					
					ownerEntry.removeAllSettingsForObjects(sequence);
				}
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }

			/// <summary>
			/// Drops the owner's whole entry, both folders and items.
			/// </summary>
			internal void removeAllSettingsFor(Guid owner) { lock(this) {
		
				ownerEntryMap.remove(owner);
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }

			internal void removeAllSettingsFor(ImpersonationContext impersonationContext) { lock(this) {

				Enumeration ec = ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ec.nextElement();
					
					ownerEntry.removeAllSettingsFor(impersonationContext);
				}
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }
			
			internal void removeAllSettingsNotOwnedBy(Guid[] owners) { lock(this) {
				
				// Keys are collected first and removed afterwards, so the map is not changed while
				// its key enumeration is live. CURRENT_USER's entry is never removed.
				SList removeList = new SList();
				ObjectArray ownerArray = new ObjectArray(owners);
				Enumeration ek = ownerEntryMap.keys();
				
				while (ek.hasMoreElements())
				{
					Guid ownerEntryOwner = (Guid)ek.nextElement();
					
					if (!ownerEntryOwner.Equals(CURRENT_USER.identifier) && !ownerArray.contains(ownerEntryOwner))
					{
						removeList.add(ownerEntryOwner);
					}
				}
				
				while (!removeList.isEmpty())
				{
					ownerEntryMap.remove(removeList.popFront());
				}
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }
			
			/// <summary>
			/// Creates the owner entry on first use. The entry itself then stores or removes the
			/// setting depending on isCachingEnabled.
			/// </summary>
			internal void setCacheFolderSettings(Guid owner, ImpersonationContext impersonationContext, CacheFolderSettings cacheFolderSettings) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					ownerEntry = new CacheControlOwnerEntry();
					ownerEntryMap.put(owner, ownerEntry);
				}
				
				ownerEntry.setCacheFolderSettings(impersonationContext, cacheFolderSettings);
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }

			internal void setCacheItemSettings(Guid owner, ImpersonationContext impersonationContext, CacheItemSettings cacheItemSettings) { lock(this) {
		
				CacheControlOwnerEntry ownerEntry = (CacheControlOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					ownerEntry = new CacheControlOwnerEntry();
					ownerEntryMap.put(owner, ownerEntry);
				}
				
				ownerEntry.setCacheItemSettings(impersonationContext, cacheItemSettings);
				
				lastUpdateTime = java.lang.System.currentTimeMillis();
				
			} }
		}
		
		/// <summary>
		/// Pairs a stored folder or item settings object with the impersonation context it was set
		/// under. run uses the context to prune contexts the admin rejects, and CacheTree uses it
		/// as the user context for fetching.
		/// </summary>
		[Serializable()]
		private sealed class CacheControlContextSettings
		{
			private const long serialVersionUID = SERIAL_VERSION_ID;
			
			public readonly ImpersonationContext impersonationContext;
			public readonly Object settings;
			
			internal CacheControlContextSettings(ImpersonationContext impersonationContext, Object settings)
			{
				this.impersonationContext = impersonationContext;
				this.settings = settings;
			}
		}
		
		/// <summary>
		/// One owner's settings: folder reference strings and item references each map to a
		/// CacheControlContextSettings. Only enabled settings are kept, because the setters remove
		/// the entry when caching is turned off.
		/// </summary>
		[Serializable()]
		private sealed class CacheControlOwnerEntry
		{
			private const long serialVersionUID = SERIAL_VERSION_ID;
			
			private readonly HashMap itemMap;
			private readonly HashMap folderMap;
			
			internal CacheControlOwnerEntry()
			{
				itemMap = new HashMap();
				folderMap = new HashMap();
			}
			
			internal CacheControlOwnerEntry(CacheControlOwnerEntry source)
			{
				itemMap = (HashMap)source.itemMap.MemberwiseClone();
				folderMap = (HashMap)source.folderMap.MemberwiseClone();
			}
			
			internal void collectImpersonationContexts(HashSet impersonationContextSet)
			{
				Enumeration ec;
				
				ec = folderMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)ec.nextElement();
					
					impersonationContextSet.put(contextSettings.impersonationContext);
				}
				
				ec = itemMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)ec.nextElement();
					
					impersonationContextSet.put(contextSettings.impersonationContext);
				}
			}

			internal Sequence getAllCacheFolderSettings()
			{
				Array list = new Array();
				Enumeration ec = folderMap.elements();
				
				while (ec.hasMoreElements())
				{
					list.add(ec.nextElement());
				}
				
				return list;
			}

			internal Sequence getAllCacheItemSettings()
			{
				Array list = new Array();
				Enumeration ec = itemMap.elements();
				
				while (ec.hasMoreElements())
				{
					list.add(ec.nextElement());
				}
				
				return list;
			}

			internal CacheControlContextSettings getCacheFolderSettings(String folderReference)
			{
				CacheControlContextSettings contextSettings = (CacheControlContextSettings)folderMap.get(folderReference);
				
				return contextSettings;
			}

			/// <summary>
			/// A stored entry whose own item reference names a different repository identifier than
			/// the lookup reference is treated as absent.
			/// </summary>
			internal CacheControlContextSettings getCacheItemSettings(RepositoryReference itemReference)
			{
				CacheControlContextSettings contextSettings = (CacheControlContextSettings)itemMap.get(itemReference);
				
				if (contextSettings != null)
				{
					CacheItemSettings itemSettings = (CacheItemSettings)contextSettings.settings;
					
					if (!compareRepositoryIdentifiers(itemSettings.itemReference, itemReference))
					{
						contextSettings = null;
					}
				}
				return contextSettings;
			}

			/// <summary>
			/// Drops every folder and item setting that was made under the given context.
			/// </summary>
			internal void removeAllSettingsFor(ImpersonationContext impersonationContext)
			{
				SList removeList = new SList();
				ForwardIterator ei = folderMap.begin();
				
				while (!ei.atEnd())
				{
					Pair entry = (Pair)ei.get();
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)entry.second;
					
					if (contextSettings.impersonationContext.Equals(impersonationContext))
					{
						removeList.add(entry.first);
					}
					ei.advance();
				}
				
				// do this to avoid mutability problems
				
				while (!removeList.isEmpty())
				{
					folderMap.remove(removeList.popFront());
				}
				
				// The popFront loop above leaves removeList empty, so the same list is reused for
				// the item keys.
				ForwardIterator ec = itemMap.begin();
				
				while (!ec.atEnd())
				{
					Pair entry = (Pair)ec.get();
					CacheControlContextSettings contextSettings = (CacheControlContextSettings)entry.second;
					
					if (contextSettings.impersonationContext.Equals(impersonationContext))
					{
						removeList.add(entry.first);
					}
					ec.advance();
				}
				
				// do this to avoid mutability problems
				
				for (int i = 0; i < removeList.size(); i++)
				{
					itemMap.remove(removeList.at(i));
				}
			}

			/// <summary>
			/// Keys are matched with contains, so the mix of folder references and item references
			/// from getNotFounds is removed from whichever map holds each one.
			/// </summary>
			internal void removeAllSettingsForObjects(Sequence sequence)
			{
				SList removeList = new SList();
				Enumeration ek;
				
				ek = folderMap.keys();
				
				while (ek.hasMoreElements())
				{
					Object key = ek.nextElement();
					
					if (sequence.contains(key))
					{
						removeList.add(key);
					}
				}
				
				// do this to avoid mutability problems
				
				while (!removeList.isEmpty())
				{
					folderMap.remove(removeList.popFront());
				}
				
				ek = itemMap.keys();
				
				while (ek.hasMoreElements())
				{
					Object key = ek.nextElement();
					
					if (sequence.contains(key))
					{
						removeList.add(key);
					}
				}
				
				// do this to avoid mutability problems
				
				while (!removeList.isEmpty())
				{
					itemMap.remove(removeList.popFront());
				}
			}
			
			/// <summary>
			/// Turning caching off removes the folder's entry instead of storing a disabled
			/// setting; items follow the same rule below through their nested cacheSettings.
			/// </summary>
			internal void setCacheFolderSettings(ImpersonationContext impersonationContext, CacheFolderSettings cacheFolderSettings)
			{
				if (cacheFolderSettings.isCachingEnabled)
				{
					folderMap.put(cacheFolderSettings.folderReference, new CacheControlContextSettings(impersonationContext, cacheFolderSettings));
				}
				else
				{
					folderMap.remove(cacheFolderSettings.folderReference);
				}
			}

			internal void setCacheItemSettings(ImpersonationContext impersonationContext, CacheItemSettings cacheItemSettings)
			{
				if (cacheItemSettings.cacheSettings.isCachingEnabled)
				{
					itemMap.put(cacheItemSettings.itemReference, new CacheControlContextSettings(impersonationContext, cacheItemSettings));
				}
				else
				{
					itemMap.remove(cacheItemSettings.itemReference);
				}
			}
		}
		
		/// <summary>
		/// Base of the cache tree. Nodes are shared: CacheContext hands out one item or version
		/// node per owner and reference, so a node can sit under several parents, and
		/// referenceCount counts the child maps that hold it. A node starts stale and keeps calling
		/// onRefresh until that returns true.
		/// </summary>
		private abstract class CacheNode
		{
			public readonly CacheContext context;
			public readonly Guid owner;
			public readonly UserContext userContext;
			
			/// <summary>
			/// isMarked is set by markChildren and cleared by addChild or clearMark; children still
			/// marked when removeMarkedChildren runs are dropped.
			/// </summary>
			private bool isStale;
			private HashMap normalPriorityChildMap;
			private HashMap highPriorityChildMap;
			private bool isMarked;
			private int referenceCount;
			
			/// <summary>
			/// Returns true when the node's own work is done; false leaves the node stale, to be
			/// retried on a later slice or pass.
			/// </summary>
			public abstract bool onRefresh();
			
			public CacheNode(CacheContext context, Guid owner, UserContext userContext)
			{
				this.isStale = true;
				this.context = context;
				this.owner = owner;
				this.userContext = userContext;
			}
			
			/// <summary>
			/// Marks the node and its whole subtree stale; a node shared by several parents is
			/// visited once for each parent.
			/// </summary>
			public void expire() { lock(this) {
				
				this.setStale();
				this.expire(highPriorityChildMap);
				this.expire(normalPriorityChildMap);
				
			} }
			
			/// <summary>
			/// Key under which CacheContextOwnerEntry stores the node; the base returns null, and
			/// item and version nodes override it.
			/// </summary>
			public virtual Object getKey()
			{
				return null;
			}
			
			public int getReferenceCount() { lock(this) {
				
				return referenceCount;
				
			} }
			
			/// <summary>
			/// Depth-first: the node's own work, then its high priority children, then its normal
			/// ones, with each step skipped once the slice is cancelled. An exception is logged
			/// here; it leaves this node stale and skips its children, while the parent goes on
			/// with the siblings.
			/// </summary>
			public void refresh() { lock(this) {
				
				try
				{
					if (isStale)
					{
						isStale = !onRefresh();
						
						if (!isStale)
						{
							// Flags a change, so endIteration sends a notification.
							context.setCacheUpdated();
						}
					}
					
					if (!context.isIterationCancelled())
					{
						this.refresh(highPriorityChildMap);
					}
					
					if (!context.isIterationCancelled())
					{
						this.refresh(normalPriorityChildMap);
					}
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
					ApplicationContext.debug(this.GetType().FullName + ".refresh: exception=" + exception);
				}
				
			} }
			
			/// <summary>
			/// Computes this node's status before its children's, and is not cut short by
			/// cancellation.
			/// </summary>
			public void updateStatus() { lock(this) {
				
				try
				{
					onUpdateStatus();
					this.updateStatus(highPriorityChildMap);
					this.updateStatus(normalPriorityChildMap);
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
					ApplicationContext.debug(this.GetType().FullName + ".updateStatus: exception=" + exception);
				}
				
			} }
			
			/// <summary>
			/// Places the node under the key in the chosen priority map, after removing any entry
			/// under that key from both maps. Each removal decrements the new node's count, so
			/// re-adding the same node keeps its count: a node in the normal map with count 1,
			/// re-added as high priority, drops to 0 and rises back to 1. Clearing the mark keeps
			/// it through the sweep.
			/// </summary>
			public void addChild(Object childKey, CacheNode childNode, bool isHighPriority) { lock(this) {
				
				if (highPriorityChildMap != null && highPriorityChildMap.remove(childKey) != null)
				{
					childNode.referenceCount--;
				}
				
				if (normalPriorityChildMap != null && normalPriorityChildMap.remove(childKey) != null)
				{
					childNode.referenceCount--;
				}
				
				if (isHighPriority)
				{
					if (highPriorityChildMap == null)
					{
						highPriorityChildMap = new HashMap();
					}
					highPriorityChildMap.put(childKey, childNode);
				}
				else
				{
					if (normalPriorityChildMap == null)
					{
						normalPriorityChildMap = new HashMap();
					}
					normalPriorityChildMap.put(childKey, childNode);
				}
				
				childNode.referenceCount++;
				childNode.isMarked = false;
				
			} }
			
			public void addChild(Object childKey, CacheNode childNode) { lock(this) {
				
				this.addChild(childKey, childNode, false);
				
			} }
			
			public void clearMark() { lock(this) {
				
				isMarked = false;
				
			} }
			
			/// <summary>
			/// Returns a snapshot, so callers can iterate without holding the lock; high priority
			/// children come first.
			/// </summary>
			public Enumeration enumerateChildren() { lock(this) {
				
				Array children = new Array();
				
				if (highPriorityChildMap != null)
				{
					Enumeration eh = highPriorityChildMap.elements();
					
					while (eh.hasMoreElements())
					{
						children.add(eh.nextElement());
					}
				}
				
				if (normalPriorityChildMap != null)
				{
					Enumeration en = normalPriorityChildMap.elements();
					
					while (en.hasMoreElements())
					{
						children.add(en.nextElement());
					}
				}
				
				return children.elements();
				
			} }
			
			/// <summary>
			/// Looks in the normal map first, then in the high priority one.
			/// </summary>
			public CacheNode getChild(Object childKey) { lock(this) {
				
				CacheNode child = null;
				
				if (normalPriorityChildMap != null)
				{
					child = (CacheNode)normalPriorityChildMap.get(childKey);
				}
				
				if (child == null && highPriorityChildMap != null)
				{
					child = (CacheNode)highPriorityChildMap.get(childKey);
				}
				
				return child;
				
			} }
			
			/// <summary>
			/// Starts the sweep used by each onRefresh: mark all children, re-add or clearMark the
			/// ones still wanted, then call removeMarkedChildren.
			/// </summary>
			public void markChildren() { lock(this) {
				
				this.markChildren(highPriorityChildMap);
				this.markChildren(normalPriorityChildMap);
				
			} }
			
			public virtual void onUpdateStatus()
			{
			}
			
			public void removeMarkedChildren() { lock(this) {
				
				this.removeMarkedChildren(highPriorityChildMap);
				this.removeMarkedChildren(normalPriorityChildMap);
				
			} }
			
			public void setStale() { lock(this) {
				
				isStale = true;
				
			} }
			
			private void expire(HashMap childMap)
			{
				if (childMap != null)
				{
					Enumeration ec = childMap.elements();
					
					while (ec.hasMoreElements())
					{
						CacheNode childNode = (CacheNode)ec.nextElement();
						childNode.expire();
					}
				}
			}
			
			private void markChildren(HashMap childMap)
			{
				if (childMap != null)
				{
					Enumeration ec = childMap.elements();
					
					while (ec.hasMoreElements())
					{
						CacheNode childNode = (CacheNode)ec.nextElement();
						childNode.isMarked = true;
					}
				}
			}
			
			private void refresh(HashMap childMap)
			{
				if (childMap != null)
				{
					Enumeration ec = childMap.elements();
					
					while (!context.isIterationCancelled() && ec.hasMoreElements())
					{
						CacheNode childNode = (CacheNode)ec.nextElement();
						childNode.refresh();
					}
				}
			}
			
			/// <summary>
			/// Releases every child once this node's last parent has dropped it. A child that loses
			/// its final reference releases its own children in turn, and both maps are replaced by
			/// null.
			/// </summary>
			private void removeChildren()
			{
				highPriorityChildMap = this.removeChildren(highPriorityChildMap);
				normalPriorityChildMap = this.removeChildren(normalPriorityChildMap);
			}
			
			private HashMap removeChildren(HashMap childMap)
			{
				if (childMap != null)
				{
					Enumeration ec = childMap.elements();
					
					while (ec.hasMoreElements())
					{
						CacheNode childNode = (CacheNode)ec.nextElement();
						
						if (--childNode.referenceCount == 0)
						{
							childNode.removeChildren();
						}
					}
				}
				
				return null;
			}
			
			/// <summary>
			/// Copies the keys first so entries can be removed during the walk. A dropped child's
			/// count falls by one, and at zero it releases its subtree;
			/// CacheContextOwnerEntry.removeUnreferencedNodes later forgets it.
			/// </summary>
			private void removeMarkedChildren(HashMap childMap)
			{
				if (childMap != null)
				{
					Array keys = new Array();
					Enumeration ek = childMap.keys();
					
					while (ek.hasMoreElements())
					{
						keys.add(ek.nextElement());
					}
					
					for (int i = 0; i < keys.size(); i++)
					{
						Object key = keys.at(i);
						CacheNode childNode = (CacheNode)childMap.get(key);
						
						if (childNode.isMarked)
						{
							childMap.remove(key);
							
							if (--childNode.referenceCount == 0)
							{
								childNode.removeChildren();
							}
						}
					}
				}
			}
			
			private void updateStatus(HashMap childMap)
			{
				if (childMap != null)
				{
					Enumeration ec = childMap.elements();
					
					while (ec.hasMoreElements())
					{
						CacheNode childNode = (CacheNode)ec.nextElement();
						childNode.updateStatus();
					}
				}
			}
		}
		
		/// <summary>
		/// Key for CacheTree children. Equality uses the owner and the settings, ignoring the
		/// impersonation context, and the hash uses only the owner. A setting therefore finds the
		/// same node across passes while its settings object stays equal.
		/// </summary>
		private class OwnerSettings
		{
			public readonly Guid owner;
			public readonly ImpersonationContext impersonationContext;
			public readonly Object settings;
			
			internal OwnerSettings(Guid owner, ImpersonationContext impersonationContext, Object settings)
			{
				this.owner = owner;
				this.impersonationContext = impersonationContext;
				this.settings = settings;
			}
			
			public override bool Equals(Object that)
			{
				return that is OwnerSettings && ((OwnerSettings)that).owner.Equals(this.owner) && ((OwnerSettings)that).settings.Equals(this.settings);
			}
			
			public override int GetHashCode()
			{
				return owner.GetHashCode();
			}
		}
		
		/// <summary>
		/// Root node with no owner or user context; its children are FolderSettingsCacheNode and
		/// ItemSettingsCacheNode objects, one per stored setting.
		/// </summary>
		private class CacheTree : CacheNode
		{
			private CacheControl cacheControl;
			
			internal CacheTree(CacheContext context, CacheControl cacheControl) : base(context, null, null)
			{
				this.setCacheControl(cacheControl);
			}
			
			internal void setCacheControl(CacheControl cacheControl)
			{
				// lastUpdateTime serves as a version stamp. An unchanged stamp keeps the current
				// copy and the tree as they are, while a new stamp replaces the copy and marks the
				// root stale so that onRefresh rebuilds its children.
				if (this.cacheControl == null || this.cacheControl.getLastUpdateTime() != cacheControl.getLastUpdateTime())
				{
					this.cacheControl = new CacheControl(cacheControl);
					this.setStale();
				}
			}
			
			/**** implements CacheNode ****/
			
			public override bool onRefresh()
			{
				// Walks every owner's folder and item settings in the snapshot, reusing the child
				// whose OwnerSettings key matches and creating one otherwise; unmatched children
				// are swept at the end. The walk always succeeds, so the root stays fresh until
				// the next settings change or expiry.
				markChildren();
				
				Enumeration eo = cacheControl.getAllOwners().elements();
				
				while (eo.hasMoreElements())
				{
					Guid settingsOwner = (Guid)eo.nextElement();
					Enumeration ef = cacheControl.getAllCacheFolderOwnerSettings(settingsOwner).elements();
					
					while (ef.hasMoreElements())
					{
						OwnerSettings ownerSettings = (OwnerSettings)ef.nextElement();
						CacheFolderSettings cacheFolderSettings = (CacheFolderSettings)ownerSettings.settings;
						// Settings filed under CURRENT_USER use the client's current user context;
						// all others use their stored impersonation context.
						UserContext settingsUserContext = ownerSettings.impersonationContext.Equals(CURRENT_USER) ? ClientContext.getSingleton().getUserContext() : ownerSettings.impersonationContext;
						FolderSettingsCacheNode folderNode = (FolderSettingsCacheNode)getChild(ownerSettings);
						
						if (folderNode != null)
						{
							folderNode.clearMark();
							folderNode.updateCacheSettings(cacheFolderSettings);
						}
						else
						{
							folderNode = new FolderSettingsCacheNode(context, settingsOwner, settingsUserContext, cacheFolderSettings);
							// Settings nodes are always added at normal priority.
							this.addChild(ownerSettings, folderNode);
						}
					}
					
					Enumeration ei = cacheControl.getAllCacheItemOwnerSettings(settingsOwner).elements();
					
					while (ei.hasMoreElements())
					{
						OwnerSettings ownerSettings = (OwnerSettings)ei.nextElement();
						CacheItemSettings cacheItemSettings = (CacheItemSettings)ownerSettings.settings;
						UserContext settingsUserContext = ownerSettings.impersonationContext.Equals(CURRENT_USER) ? ClientContext.getSingleton().getUserContext() : ownerSettings.impersonationContext;
						ItemSettingsCacheNode itemNode = (ItemSettingsCacheNode)getChild(ownerSettings);
						
						if (itemNode != null)
						{
							itemNode.clearMark();
							itemNode.updateCacheSettings(cacheItemSettings);
						}
						else
						{
							itemNode = new ItemSettingsCacheNode(context, settingsOwner, settingsUserContext, cacheItemSettings);
							this.addChild(ownerSettings, itemNode);
						}
					}
				}
				
				removeMarkedChildren();
				
				return true;
			}
		}
		
		/// <summary>
		/// Expands one folder setting into item nodes for the folder's items.
		/// </summary>
		sealed private class FolderSettingsCacheNode : CacheNode
		{
			private CacheFolderSettings cacheFolderSettings;
			
			public FolderSettingsCacheNode(CacheContext cacheContext, Guid owner, UserContext userContext, CacheFolderSettings cacheFolderSettings) : base(cacheContext, owner, userContext)
			{
				this.cacheFolderSettings = cacheFolderSettings;
			}
			
			/// <summary>
			/// Marks the node stale only when the new settings differ by Equals.
			/// </summary>
			public void updateCacheSettings(CacheFolderSettings cacheFolderSettings)
			{
				if (!this.cacheFolderSettings.Equals(cacheFolderSettings))
				{
					this.cacheFolderSettings = cacheFolderSettings;
					this.setStale();
				}
			}
			
			/**** implements CacheNode ****/
			
			public override bool onRefresh()
			{
				bool result = true;
				
				try
				{
					// The folder reference is parsed to find its repository; with no repository,
					// or no budget left, the node stays stale. After the listing, each item whose
					// secureObjectType has caching enabled in the folder's per-type settings is
					// linked to the shared ItemCacheNode at that type's priority. Items no longer
					// listed or no longer enabled are swept.
					ReferenceParser referenceParser = new ReferenceParser(cacheFolderSettings.folderReference);
					IRepository repository = context.getRepository(userContext, referenceParser.getRepositoryIdentifier());
					
					if (repository == null || !context.canDoWork(WORK_GET_FOLDER))
					{
						return false;
					}
					
					FolderThumbnail folder = repository.getFolder(userContext, cacheFolderSettings.folderReference);
					
					context.reportWork(WORK_GET_FOLDER);
					
					// recursion depth-first search loop
					
					this.markChildren();
					
					Enumeration ec = folder.getItems().elements();
					
					while (ec.hasMoreElements())
					{
						ItemThumbnail child = (ItemThumbnail)ec.nextElement();
						
						Integer secureObjectType = (Integer)child.getProfile().getValue("secureObjectType");
						CacheSettings cacheSettings = cacheFolderSettings.getObjectCacheSettings(secureObjectType.intValue());
						
						if (cacheSettings.isCachingEnabled)
						{
							RepositoryReference itemReference = child.getRepositoryReference();

							ItemCacheNode itemCacheNode = context.getItemCacheNode(owner, userContext, itemReference);
							
							// setOptions only switches options on, so an item node shared with a
							// broader setting keeps the broader options. latestVersionOnly off
							// turns version history caching on.
							itemCacheNode.setOptions(cacheSettings.cacheConstituents, !cacheSettings.latestVersionOnly);
							
							itemCacheNode.clearMark();
							this.addChild(itemReference, itemCacheNode, cacheSettings.highPriority);
						}
					}
					
					this.removeMarkedChildren();
				}
				catch (FolderDoesNotExistException e)
				{
					Throwable throwable = Throwable.instance(e);
					// A missing folder is recorded so that run drops its settings after the slice.
					// The exception is then rethrown for CacheNode.refresh to log, and the node
					// stays stale.
					context.addNotFound(cacheFolderSettings.folderReference);
					throw (FolderDoesNotExistException)throwable;
				}
				
				return result;
			}
		}

		/// <summary>
		/// Links one item setting to the shared ItemCacheNode for that item; it makes no repository
		/// call and spends no budget.
		/// </summary>
		sealed private class ItemSettingsCacheNode : CacheNode
		{
			private CacheItemSettings cacheItemSettings;
			
			public ItemSettingsCacheNode(CacheContext context, Guid owner, UserContext userContext, CacheItemSettings cacheItemSettings) : base(context, owner, userContext)
			{
				this.cacheItemSettings = cacheItemSettings;
			}
			
			public void updateCacheSettings(CacheItemSettings cacheItemSettings)
			{
				if (!this.cacheItemSettings.Equals(cacheItemSettings))
				{
					this.cacheItemSettings = cacheItemSettings;
					this.setStale();
				}
			}
			
			/**** implements CacheNode ****/
			
			public override bool onRefresh()
			{
				bool doneWithWork = true;
				
				markChildren();
				
				ItemCacheNode cacheItemNode = context.getItemCacheNode(owner, userContext, cacheItemSettings.itemReference);

				cacheItemNode.setOptions(cacheItemSettings.cacheSettings.cacheConstituents, !cacheItemSettings.cacheSettings.latestVersionOnly);
				
				cacheItemNode.clearMark();
				this.addChild(cacheItemSettings.itemReference, cacheItemNode, cacheItemSettings.cacheSettings.highPriority);
				
				removeMarkedChildren();
				
				return doneWithWork;
			}
		}
		
		/// <summary>
		/// One node per owner and item reference, whose children are version nodes from the item's
		/// history. status keeps the requested bits it has collected, while onUpdateStatus
		/// recomputes the cached bits.
		/// </summary>
		sealed private class ItemCacheNode : CacheNode
		{
			public readonly RepositoryReference itemReference;
			public readonly bool isLocal;
			
			private int status;
			private bool cacheVersionHistory;
			private bool cacheConstituents;
			private RepositoryVersionReference currentReference;

			public ItemCacheNode(CacheContext context, Guid owner, UserContext userContext, RepositoryReference itemReference) : base(context, owner, userContext)
			{
				this.itemReference = itemReference;
				
				this.status = STATUS_ITEM_REQUESTED;
				
				// Items of local repositories are never reported as cached; a failed lookup counts
				// as not local.
				bool isLocal = false;
				try
				{
					isLocal = RepositoryContext.getSingleton().isLocalRepository(itemReference.getRepositoryIdentifier());
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
				}
				this.isLocal = isLocal;
			}
			
			public override Object getKey()
			{
				return this.itemReference;
			}
			
			public int getStatus()
			{
				return this.status;
			}
			
			/// <summary>
			/// Options only switch on. Each newly enabled option adds its requested bit and makes
			/// the node stale, so onRefresh fetches the extra versions; passing false never clears
			/// them.
			/// </summary>
			public void setOptions(bool cacheConstituents, bool cacheVersionHistory)
			{
				if (!this.cacheConstituents && cacheConstituents)
				{
					this.cacheConstituents = cacheConstituents;
					this.status |= STATUS_CONSTITUENTS_REQUESTED;
					this.setStale();
				}
				
				if (!this.cacheVersionHistory && cacheVersionHistory)
				{
					this.cacheVersionHistory = cacheVersionHistory;
					this.status |= STATUS_VERSION_HISTORY_REQUESTED;
					this.setStale();
				}
			}
			
			/**** implements CacheNode ****/
			
			public override bool onRefresh()
			{
				try
				{
					// Cleared first, so a refresh that gives up or fails leaves no current
					// version, and onUpdateStatus then reports nothing cached.
					this.currentReference = null;
					
					IRepository repository = context.getRepository(userContext, itemReference.getRepositoryIdentifier());
					
					if (repository == null || !context.canDoWork(WORK_GET_HISTORY))
					{
						return false;
					}
					
					ItemThumbnail item = repository.getHistory(userContext, itemReference);
					
					context.reportWork(WORK_GET_HISTORY);
					
					currentReference = item.getCurrentVersion().getRepositoryReference();
					
					this.markChildren();
					
					// Version children follow the history's order. Only the first VersionThumbnail
					// gets the constituents option, and without history caching the loop stops
					// after that one, keeping a single version. Entries that are not versions are
					// skipped.
					Enumeration ec = item.getHistory().elements();
					bool first = true;
					
					// recursion depth-first search loop
					
					while (ec.hasMoreElements())
					{
						object child = ec.nextElement();
						
						if (child is VersionThumbnail)
						{
							VersionThumbnail versionThumbnail = (VersionThumbnail)child;
							RepositoryVersionReference versionReference = versionThumbnail.getRepositoryReference();
							VersionCacheNode versionCacheNode = context.getVersionCacheNode(owner, userContext, versionReference);
							
							versionCacheNode.clearMark();
							this.addChild(versionReference, versionCacheNode);
							
							if (first)
							{
								versionCacheNode.setOptions(cacheConstituents);
								first = false;
							}
							
							if (!cacheVersionHistory)
							{
								break;
							}
						}
					}
					
					this.removeMarkedChildren();
				}
				catch (ItemDoesNotExistException e)
				{
					Throwable throwable = Throwable.instance(e);
					// A missing item is recorded so that run drops its settings, then the
					// exception is rethrown; the node stays stale.
					context.addNotFound(itemReference);
					throw (ItemDoesNotExistException)throwable;
				}
				
				return true;
			}
			
			/// <summary>
			/// Clears the three cached bits and keeps the requested ones. ITEM_CACHED follows the
			/// current version node's files, CONSTITUENTS_CACHED needs constituents requested and
			/// all of them cached, and VERSION_HISTORY_CACHED needs every other version child
			/// cached. Example: requested bits 0x05 with every version on disk give 0x505.
			/// </summary>
			public override void onUpdateStatus()
			{
				status &= ~ (STATUS_ITEM_CACHED | STATUS_CONSTITUENTS_CACHED | STATUS_VERSION_HISTORY_CACHED);
				
				if (!isLocal)
				{
					if (currentReference != null)
					{
						VersionCacheNode versionCacheNode = (VersionCacheNode)getChild(currentReference);
						
						if (versionCacheNode != null)
						{
							if (versionCacheNode.isCached())
							{
								status |= STATUS_ITEM_CACHED;
							}
							
							if (cacheConstituents && versionCacheNode.areConstituentsCached())
							{
								status |= STATUS_CONSTITUENTS_CACHED;
							}
							
							if (cacheVersionHistory)
							{
								bool ok = true;
								Enumeration ec = enumerateChildren();
								
								while (ec.hasMoreElements())
								{
									VersionCacheNode childNode = (VersionCacheNode)ec.nextElement();
									
									// The current version is judged above, so it is skipped here.
									if (!childNode.versionReference.Equals(currentReference) && !childNode.isCached())
									{
										ok = false;
										break;
									}
								}
								
								if (ok)
								{
									status |= STATUS_VERSION_HISTORY_CACHED;
								}
							}
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// One node per owner and version reference. It downloads that version's workspace into the
		/// cache and, when asked, links nodes for its constituent versions as children. ok records
		/// whether both cache files were found or written.
		/// </summary>
		sealed private class VersionCacheNode : CacheNode
		{
			public readonly RepositoryVersionReference versionReference;
			public readonly bool isLocal;
			
			private int status;
			private bool cacheConstituents;
			private Array constituentList;
			private bool ok;

			public VersionCacheNode(CacheContext context, Guid owner, UserContext userContext, RepositoryVersionReference versionReference) : base(context, owner, userContext)
			{
				this.versionReference = versionReference;
				
				// Only ITEM_REQUESTED is set; a version node never gets the constituents requested
				// bit.
				this.status = STATUS_ITEM_REQUESTED;

				
				bool isLocal = false;
				try
				{
					isLocal = RepositoryContext.getSingleton().isLocalRepository(versionReference.getRepositoryIdentifier());
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
				}
				this.isLocal = isLocal;
			}
			
			/// <summary>
			/// Walks the constituents recursively. A non-local constituent without its files fails
			/// the check; a local one is not checked itself, but its own constituents still are.
			/// With no children the answer is true.
			/// </summary>
			public bool areConstituentsCached()
			{
				Enumeration ec = enumerateChildren();
				
				while (ec.hasMoreElements())
				{
					VersionCacheNode childNode = (VersionCacheNode)ec.nextElement();
					
					if (!childNode.isLocal && !childNode.isCached())
					{
						return false;
					}
					
					if (!childNode.areConstituentsCached())
					{
						return false;
					}
				}
				
				return true;
			}
			
			public override Object getKey()
			{
				return this.versionReference;
			}
			
			public int getStatus()
			{
				return this.status;
			}
			
			/// <summary>
			/// Reflects the last checkCached result rather than a fresh look at the disk.
			/// </summary>
			public bool isCached()
			{
				return this.ok;
			}
			
			/// <summary>
			/// Same one-way switch as ItemCacheNode.setOptions.
			/// </summary>
			public void setOptions(bool cacheConstituents)
			{
				if (!this.cacheConstituents && cacheConstituents)
				{
					this.cacheConstituents = cacheConstituents;
					this.setStale();
				}
			}
			
			/**** implements CacheNode ****/
			
			public override bool onRefresh()
			{
				try
				{
					if (cacheConstituents)
					{
						// The constituent list is fetched once per node and reused on later
						// refreshes; only the child links are rebuilt.
						if (constituentList == null)
						{
							IRepository repository = context.getRepository(userContext, versionReference.getRepositoryItemReference().getRepositoryIdentifier());
							
							if (repository == null || !context.canDoWork(WORK_GET_CONSTITUENTS))
							{
								return false;
							}
							
							constituentList = new Array();
							Enumeration ec = repository.getConstituents(userContext, versionReference).elements();
							
							context.reportWork(WORK_GET_CONSTITUENTS);
							
							while (ec.hasMoreElements())
							{
								NameValuePair nameValuePair = (NameValuePair)ec.nextElement();
								// A constituent is named by its value when that has non-empty
								// text, otherwise by its name, and the result is parsed as a
								// version reference.
								String s = "" + (("" + nameValuePair.getValue()).Length > 0 ? nameValuePair.getValue() : nameValuePair.getName());
								RepositoryVersionReference reference = RepositoryVersionReference.fromString(s);
								
								constituentList.add(reference);
							}
						}
						
						this.markChildren();
						
						// recursion depth-first search loop
						
						Enumeration em = constituentList.elements();
						
						while (em.hasMoreElements())
						{
							Object constituent = em.nextElement();
							
							if (constituent is RepositoryVersionReference)
							{
								RepositoryVersionReference constituentReference = (RepositoryVersionReference)constituent;
								VersionCacheNode versionCacheNode = context.getVersionCacheNode(owner, userContext, constituentReference);
								
								// The constituents option is passed down, so constituents of
								// constituents are cached too.
								versionCacheNode.setOptions(cacheConstituents);
								
								versionCacheNode.clearMark();
								this.addChild(constituentReference, versionCacheNode);
							}
						}
						
						this.removeMarkedChildren();
					}

					// Local versions need no files; any other version succeeds only when
					// checkCached finds or downloads its files.
					if (isLocal || this.checkCached())
					{
						return true;
					}
				}
				catch (Exception e)
				{
					Throwable exception = Throwable.instance(e);
					// Any failure is logged and returns false, which leaves the node stale for a
					// later slice.
					ApplicationContext.debug("RepositoryCacheManager.VersionCacheNode.onRefresh: exception=" + exception);
				}
				
				return false;
			}
			
			/// <summary>
			/// Clears and recomputes the item and constituents cached bits; local versions show
			/// neither.
			/// </summary>
			public override void onUpdateStatus()
			{
				status &= ~ (STATUS_ITEM_CACHED | STATUS_CONSTITUENTS_CACHED);
				
				if (!isLocal)
				{
					if (isCached())
					{
						status |= STATUS_ITEM_CACHED;
					}
					
					if (areConstituentsCached())
					{
						status |= STATUS_CONSTITUENTS_CACHED;
					}
				}
			}
			
			/// <summary>
			/// Existing files count as cached with no repository call. Otherwise the workspace is
			/// fetched, its storage file is copied to .w, its properties are written to .p, and 10
			/// units are charged. exists needs both files and .p is written last, so an interrupted
			/// download leaves the version uncached and it is fetched again.
			/// </summary>
			private bool checkCached()
			{
				CacheFiles cacheFiles = new CacheFiles(context, versionReference);
				
				if (cacheFiles.exists())
				{
					ok = true;
				}
				else
				{
					ok = false;
					
					IRepository repository = context.getRepository(userContext, versionReference.getRepositoryIdentifier());
					
					if (repository != null && context.canDoWork(WORK_GET_ITEM))
					{
						ISerializedWorkspace serializedWorkspace = repository.getItemVersionWorkspace(userContext, versionReference, versionReference.getVersionNumber(), false);
						
						// The fetched workspace is moved into this process and narrowed to
						// SerializedWorkspace so that its storage file can be copied.
						Orb.getSingleton().moveObjectLocal(serializedWorkspace);

						SerializedWorkspace serializedWorkspaceLocal = (SerializedWorkspace)Orb.getSingleton().narrow(serializedWorkspace);
						
						com.ms.wfc.io.File.copy(serializedWorkspaceLocal.getStorageFile().getAbsolutePath(), cacheFiles.workspaceFile.getAbsolutePath());
						FileHelper.writeObjectToFile(serializedWorkspaceLocal.getProperties(), cacheFiles.propertiesFile);
						context.reportWork(WORK_GET_ITEM);
						context.setCacheUpdated();
						ok = true;
					}
				}
				return ok;
			}
		}
		
		/// <summary>
		/// Names the .w and .p files of one cached version: the cache directory, then the
		/// repository identifier's guid, the item guid and the version number run together, then
		/// the extension.
		/// </summary>
		sealed private class CacheFiles
		{
			public readonly File workspaceFile;
			public readonly File propertiesFile;
			
			public CacheFiles(CacheContext context, RepositoryVersionReference reference)
			{
				String fileName = context.cacheDir.getAbsolutePath() + File.separatorChar + reference.getRepositoryIdentifier().guid.ToString() + reference.getGuid() + reference.getVersionNumber();
				workspaceFile = new File(fileName + WORKSPACE_EXTENSION);
				propertiesFile = new File(fileName + PROPERTIES_EXTENSION);
			}
			
			/// <summary>
			/// Rebuilds the pair from a listed workspace file name by cutting off the two-character
			/// .w extension, so "Abc.w" gives the base "Abc".
			/// </summary>
			public CacheFiles(CacheContext context, String workspaceFileName)
			{
				
				String fileName = context.cacheDir.getAbsolutePath() + File.separatorChar + workspaceFileName.Substring(0, workspaceFileName.Length - WORKSPACE_EXTENSION.Length);
				
				workspaceFile = new File(fileName + WORKSPACE_EXTENSION);
				propertiesFile = new File(fileName + PROPERTIES_EXTENSION);
				
			}
			
			/// <summary>
			/// Equality and hash use only the workspace file, so entries built from the directory
			/// listing and from live version references match in a HashSet.
			/// </summary>
			public override bool Equals(Object that)
			{
				return that is CacheFiles && ((CacheFiles)that).workspaceFile.Equals(this.workspaceFile);
			}
			
			public override int GetHashCode()
			{
				return workspaceFile.GetHashCode();
			}
			
			public void delete()
			{
				workspaceFile.delete();
				propertiesFile.delete();
			}
			
			public bool exists()
			{
				return workspaceFile.exists() && propertiesFile.exists();
			}
		}
		
		/// <summary>
		/// Per user context, maps each repository identifier to a weak reference to the registered
		/// RepositoryCache. getRepository returns null when the identifier was never registered or
		/// the referent is gone.
		/// </summary>
		private class CacheContextUserContextEntry
		{
			readonly private HashMap weakRepositoryMap;
			
			public void clearRepositories()
			{
				this.weakRepositoryMap.clear();
			}
			
			public RepositoryCache getRepository(RepositoryIdentifier identifier)
			{
				com.ms.vm.WeakReference weakReference = (com.ms.vm.WeakReference)this.weakRepositoryMap.get(identifier);
				return weakReference == null ? null : (RepositoryCache)weakReference.getReferent();
			}
			
			/// <summary>
			/// True when any registered identifier has the given guid, whether or not its cache is
			/// still alive.
			/// </summary>
			public bool haveRepository(Guid forGuid)
			{
				Enumeration ec = weakRepositoryMap.keys();
				
				while (ec.hasMoreElements())
				{
					RepositoryIdentifier identifier = (RepositoryIdentifier)ec.nextElement();
					
					if (identifier.guid.Equals(forGuid))
					{
						return true;
					}
				}
				return false;
			}

			public void registerRepository(RepositoryIdentifier identifier, RepositoryCache repositoryCache)
			{
				weakRepositoryMap.put(identifier, new com.ms.vm.WeakReference(repositoryCache));
			}
			
			internal CacheContextUserContextEntry() : base()
			{
				this.weakRepositoryMap = new HashMap();
			}
		}

		/// <summary>
		/// Per-owner registry of shared nodes: itemMap is keyed by item reference and versionMap by
		/// version reference. The getters create a node on first request, so every parent asking
		/// for the same reference gets the same node.
		/// </summary>
		private class CacheContextOwnerEntry
		{
			readonly private HashMap itemMap;
			readonly private HashMap versionMap;
			
			public void collectActiveVersions(HashSet activeVersions)
			{
				Enumeration ec = versionMap.keys();
				
				while (ec.hasMoreElements())
				{
					activeVersions.put(ec.nextElement());
				}
			}
			
			/// <summary>
			/// needToNotifyOut is a one-element out flag, set when a new node is created.
			/// </summary>
			public ItemCacheNode getItemCacheNode(CacheContext context, Guid owner, UserContext userContext, RepositoryReference itemReference, bool[] needToNotifyOut)
			{
				ItemCacheNode itemCacheNode = (ItemCacheNode)itemMap.get(itemReference);
				
				if (itemCacheNode == null)
				{
					itemCacheNode = new ItemCacheNode(context, owner, userContext, itemReference);
					itemMap.put(itemReference, itemCacheNode);
					needToNotifyOut[0] = true;
				}
				
				return itemCacheNode;
			}
			
			/// <summary>
			/// Prefers the item node; only when there is none does it fall back to the version node
			/// for that item and versionID. Either match counts only when its repository identifier
			/// agrees.
			/// </summary>
			public int getItemStatus(RepositoryReference itemReference, int versionID)
			{
				int status;
				
				ItemCacheNode itemCacheNode = (ItemCacheNode)itemMap.get(itemReference);
				
				if (itemCacheNode != null)
				{
					status = !compareRepositoryIdentifiers(itemCacheNode.itemReference, itemReference) ? STATUS_ITEM_NOT_CACHED : itemCacheNode.getStatus();
				}
				else
				{
					RepositoryVersionReference versionReference = new RepositoryVersionReference(itemReference, versionID);
					VersionCacheNode versionCacheNode = (VersionCacheNode)versionMap.get(versionReference);
					
					status = versionCacheNode != null && compareRepositoryIdentifiers(versionCacheNode.versionReference, itemReference) ? versionCacheNode.getStatus() : STATUS_ITEM_NOT_CACHED;
					
				}
				return status;
			}
			
			public VersionCacheNode getVersionCacheNode(CacheContext context, Guid owner, UserContext userContext, RepositoryVersionReference versionReference)
			{
				VersionCacheNode versionCacheNode = (VersionCacheNode)versionMap.get(versionReference);
				
				if (versionCacheNode == null)
				{
					versionCacheNode = new VersionCacheNode(context, owner, userContext, versionReference);
					versionMap.put(versionReference, versionCacheNode);
				}
				return versionCacheNode;
			}
			
			/// <summary>
			/// Forgets nodes that no parent holds any more, using getKey to find their map entries.
			/// Returns true if any were removed, so that endIteration can flag a change.
			/// </summary>
			public bool removeUnreferencedNodes()
			{
				bool result = false;
				
				if(removeUnreferencedNodes(itemMap)) result = true;
				if(removeUnreferencedNodes(versionMap)) result = true;
				
				return result;
			}
			
			private bool removeUnreferencedNodes(HashMap map)
			{
				bool result = false;
				Array removeList = new Array();
				Enumeration ec = map.elements();
				
				while (ec.hasMoreElements())
				{
					CacheNode node = (CacheNode)ec.nextElement();
					
					if (node.getReferenceCount() < 1)
					{
						removeList.add(node.getKey());
					}
				}
				
				for (int i = 0; i < removeList.size(); i++)
				{
					map.remove(removeList.at(i));
					result = true;
				}
				
				return result;
			}
			
			internal CacheContextOwnerEntry() : base()
			{
				this.itemMap = new HashMap();
				this.versionMap = new HashMap();
			}
		}

		/// <summary>
		/// Shared state for passes: the cache directory, per-owner node registries,
		/// per-user-context repository caches, the work budget and cancel flag of the current
		/// slice, timestamps for staleness, and the list of missing folders and items. Most members
		/// lock the instance, as both the background thread and the manager's public methods use
		/// it.
		/// </summary>
		sealed private class CacheContext
		{
			readonly public File cacheDir;
			readonly private HashMap ownerEntryMap;
			readonly private HashMap userContextEntryMap;
			readonly private UnaryFunction changeNotifier;

			private bool isTerminatingIteration = false;
			private bool wasCacheUpdated = false;
			private long lastIterationCompleteTime;
			private long lastFullUpdateTime;
			private int workUnits;

			/// <summary>
			/// inGetRepository guards getRepository against nested calls; forceNotifyNextTime and
			/// forceStale are one-shot flags set by noteCacheUpdated.
			/// </summary>
			public bool inGetRepository = false;
			public bool forceNotifyNextTime = false;
			public bool forceStale = false;
			
			/// <summary>
			/// Folder references and item references found missing; getNotFounds takes and clears
			/// them.
			/// </summary>
			private Array notFounds = new Array();
			
			public CacheContext(File cacheDir, UnaryFunction changeNotifier)
			{
				this.ownerEntryMap = new HashMap();
				this.userContextEntryMap = new HashMap();
				this.cacheDir = cacheDir;
				this.changeNotifier = changeNotifier;
			}
			
			public void addNotFound(Object @object) { lock(this) {
		
				notFounds.add(@object);
				
			} }

			/// <summary>
			/// workUnits is reset only by endIteration, so one slice must end before the next
			/// begins. The cancel and updated flags are cleared here, which discards any
			/// cancelIteration made between slices.
			/// </summary>
			public void beginIteration() { lock(this) {
		
				ErrorHandling.assert(this.workUnits == 0, "Cache iteration already in progress");
				this.wasCacheUpdated = this.isTerminatingIteration = false;
				
			} }

			public void cancelIteration() { lock(this) {
		
				this.isTerminatingIteration = true;
				
			} }

			/// <summary>
			/// Checks the units already spent, not the cost of the coming call. Once spending
			/// exceeds MAX_ITERATION_WORK_UNITS it cancels the slice, and every refresh loop then
			/// sees the cancellation.
			/// </summary>
			public bool canDoWork(int units) { lock(this) {

				if (this.workUnits > MAX_ITERATION_WORK_UNITS)
				{
					this.cancelIteration();
					return false;
				}
				
				return true;
				
			} }

			public void clearRepositories() { lock(this) {
				
				Enumeration ec = this.userContextEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheContextUserContextEntry userContextEntry = (CacheContextUserContextEntry)ec.nextElement();
					userContextEntry.clearRepositories();
				}
				
			} }
			
			/// <summary>
			/// Prunes nodes that no parent holds and stamps lastIterationCompleteTime, which
			/// isStale measures from. Only a slice that was not cancelled counts as a complete
			/// pass: it removes leftover cache files, and the first complete pass always notifies.
			/// Then the budget resets, and a notification goes out if anything changed or one was
			/// forced.
			/// </summary>
			public void endIteration() { lock(this) {
		
				bool removed = false;
				Enumeration ec = this.ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheContextOwnerEntry ownerEntry = (CacheContextOwnerEntry)ec.nextElement();
					
					if (ownerEntry.removeUnreferencedNodes())
					{
						removed = true;
					}
				}
				
				if (removed)
				{
					setCacheUpdated();
				}
				
				this.lastIterationCompleteTime = java.lang.System.currentTimeMillis();
				
				if (!this.isTerminatingIteration)
				{
					// complete
					
					this.removeUnreferencedFiles();
					
					if (this.lastFullUpdateTime == 0)
					{
						// first time - notify immediately so that UI knows about everything
						this.setCacheUpdated();
					}
					this.lastFullUpdateTime = this.lastIterationCompleteTime;
				}
				
				this.workUnits = 0;
				this.notifyOfChanges(this.forceNotifyNextTime);
				this.forceNotifyNextTime = false;
				
			} }
			
			/// <summary>
			/// ORs the statuses across owners, so the result can mix bits from different owners:
			/// 0x101 from one and 0x003 from another read as 0x103.
			/// </summary>
			public int getItemStatus(RepositoryReference itemReference, int versionID)
			{
				int result = RepositoryCacheManager.STATUS_ITEM_NOT_CACHED;
				Enumeration ec = this.ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheContextOwnerEntry ownerEntry = (CacheContextOwnerEntry)ec.nextElement();
					
					result |= ownerEntry.getItemStatus(itemReference, versionID);
				}
				
				return result;
			}
			
			/// <summary>
			/// Creating a new item node sends a change notification at once, so listeners learn of
			/// the new requested status without waiting for the slice to end.
			/// </summary>
			public ItemCacheNode getItemCacheNode(Guid owner, UserContext userContext, RepositoryReference itemReference) { lock(this) {
		
				CacheContextOwnerEntry ownerEntry = (CacheContextOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					ownerEntry = new CacheContextOwnerEntry();
					ownerEntryMap.put(owner, ownerEntry);
				}
				
				bool[] needToNotifyOut = new bool[1] { false };
				ItemCacheNode itemCacheNode = ownerEntry.getItemCacheNode(this, owner, userContext, itemReference, needToNotifyOut);

				if (needToNotifyOut[0])
				{
					this.notifyOfChanges(true);
				}
				
				return itemCacheNode;

			} }

			/// <summary>
			/// Hands back a copy and clears the list, so each missing reference is passed to run
			/// once.
			/// </summary>
			public Sequence getNotFounds() { lock(this) {
								
				Sequence result = (Sequence)notFounds.MemberwiseClone();
				notFounds.clear();
				return result;

			} }
			
			internal VersionCacheNode getVersionCacheNode(Guid owner, UserContext userContext, RepositoryVersionReference versionReference) { lock(this) {
		
				CacheContextOwnerEntry ownerEntry = (CacheContextOwnerEntry)ownerEntryMap.get(owner);
				
				if (ownerEntry == null)
				{
					ownerEntry = new CacheContextOwnerEntry();
					ownerEntryMap.put(owner, ownerEntry);
				}
				
				return ownerEntry.getVersionCacheNode(this, owner, userContext, versionReference);
				
			} }
			
			/// <summary>
			/// The manager is itself a registered provider whose getRepository ends here, so the
			/// provider lookup below can lead back into this method; the flag makes that nested
			/// call return null. A registered cache is preferred. Otherwise, for impersonation
			/// contexts, a new unregistered RepositoryCache wraps the provider's repository, and
			/// any failure yields null.
			/// </summary>
			public RepositoryCache getRepository(UserContext userContext, RepositoryIdentifier identifier) { lock(this) {
		
				if (inGetRepository)
				{
					return null;
				}
				try
				{
					inGetRepository = true;

					CacheContextUserContextEntry userContextEntry = (CacheContextUserContextEntry)userContextEntryMap.get(userContext);
					
					RepositoryCache repositoryCache = userContextEntry == null ? null : userContextEntry.getRepository(identifier);

					if (repositoryCache == null && userContext is ImpersonationContext)
					{
						try
						{
							IRepository rep = RepositoryProviderManager.getSingleton().getRepository(userContext, identifier);
							repositoryCache = new RepositoryCache(rep);
						}
						catch(Exception e)
						{
							Throwable exception = Throwable.instance(e);
						}
					}
					return repositoryCache;
				}
				finally
				{
					inGetRepository = false;
				}
			} }
			
			public bool isIterationCancelled() { lock(this) {
		
				return this.isTerminatingIteration;
				
			} }

			/// <summary>
			/// A pending forceStale counts once and is cleared by this check. Otherwise the cache
			/// is stale when more than 300000 ms have passed since the last slice ended; before any
			/// slice the stamp is 0, so the first check reports stale.
			/// </summary>
			public bool isStale()
			{
				if (this.forceStale)
				{
					this.forceStale = false;
					return true;
				}
				
				return (java.lang.System.currentTimeMillis() - this.lastIterationCompleteTime) > EXPIRE_INTERVAL;
			}
			
			public void noteCacheUpdated() { lock(this) {
		
				this.forceNotifyNextTime = this.forceStale = true;
				
			} }

			/// <summary>
			/// Sends a RepositoryCacheEvent through the change notifier when the updated flag or
			/// force is set, then clears the flag.
			/// </summary>
			public void notifyOfChanges(bool force) { lock(this) {
		
				if (this.wasCacheUpdated || force)
				{
					this.changeNotifier.execute(new RepositoryCacheEvent());
					this.wasCacheUpdated = false;
				}
				
			} }

			/// <summary>
			/// A user context entry is created on the first registration for that context.
			/// </summary>
			public void registerRepository(UserContext userContext, RepositoryIdentifier identifier, RepositoryCache repositoryCache) { lock(this) {
		
				CacheContextUserContextEntry userContextEntry = (CacheContextUserContextEntry)userContextEntryMap.get(userContext);
				
				if (userContextEntry == null)
				{
					userContextEntry = new CacheContextUserContextEntry();
					userContextEntryMap.put(userContext, userContextEntry);
				}
				
				userContextEntry.registerRepository(identifier, repositoryCache);
				
			} }

			public void reportWork(int units) { lock(this) {
		
				this.workUnits += units;
				
			} }

			public void setCacheUpdated() { lock(this) {
		
				this.wasCacheUpdated = true;
				
			} }
			
			private bool haveRepository(Guid forGuid)
			{
				Enumeration ec = userContextEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheContextUserContextEntry userContextEntry = (CacheContextUserContextEntry)ec.nextElement();
					
					if (userContextEntry.haveRepository(forGuid))
					{
						return true;
					}
				}
				return false;
			}
			
			/// <summary>
			/// Lists the .w files and sets aside those whose version still has a node in any
			/// owner's registry. A leftover is deleted when the guid before the first '}' of its
			/// name belongs to a repository registered in any user context. A name that does not
			/// parse, or whose repository is not registered, stays on disk. Each leftover sets the
			/// updated flag, deleted or not.
			/// </summary>
			private void removeUnreferencedFiles()
			{
				String[] workspaceFileNames = this.cacheDir.list(new WorkspaceFileFilter(this));
				HashSet cacheFilesSet = new HashSet();
				
				for (int i = 0; workspaceFileNames != null && i < workspaceFileNames.Length; i++)
				{
					try
					{
						CacheFiles fileEntry = new CacheFiles(this, workspaceFileNames[i]);
						cacheFilesSet.put(fileEntry);
					}
					catch (Exception e)
					{
						Throwable exception = Throwable.instance(e);
						ApplicationContext.debug("CacheContext.removeUnreferencedFiles: exception=" + exception);
					}
				}
				
				HashSet activeVersionSet = new HashSet();
				Enumeration ec = ownerEntryMap.elements();
				
				while (ec.hasMoreElements())
				{
					CacheContextOwnerEntry ownerEntry = (CacheContextOwnerEntry)ec.nextElement();
					ownerEntry.collectActiveVersions(activeVersionSet);
				}
				
				Enumeration ea = activeVersionSet.elements();
				
				while (ea.hasMoreElements())
				{
					RepositoryVersionReference reference = (RepositoryVersionReference)ea.nextElement();
					
					try
					{
						CacheFiles fileEntry = new CacheFiles(this, reference);
						cacheFilesSet.remove(fileEntry);
					}
					catch (Exception e)
					{
						Throwable exception = Throwable.instance(e);
						ApplicationContext.debug("CacheContext.removeUnreferencedFiles: exception=" + exception);
					}
				}
				
				Enumeration ee = cacheFilesSet.elements();
				
				while (ee.hasMoreElements())
				{
					CacheFiles fileEntry = (CacheFiles)ee.nextElement();
					bool ok = false;

					try
					{
						String name = fileEntry.workspaceFile.getName();
						int index = name.IndexOf('}');
						String sg = name.Substring(0, index + 1);
						Guid id = new Guid(sg);
						
						ok = this.haveRepository(id);
					}
					catch (Exception e)
					{
						Throwable exception;
						exception = Throwable.instance(e);
					}
					if (ok)
					{
						fileEntry.delete();
					}
					this.setCacheUpdated();
				}
			}
			
			/// <summary>
			/// Accepts names ending in .w, so each cached version appears once in the listing
			/// whatever the state of its .p file.
			/// </summary>
			private class WorkspaceFileFilter : FilenameFilter
			{
				private readonly CacheContext context;
				
				public WorkspaceFileFilter(CacheContext context)
				{
					this.context = context;
				}
				
				public bool accept(File dir, String name)
				{
					return name.EndsWith(WORKSPACE_EXTENSION);
				}
			}
		}
		
		/// <summary>
		/// Passes every object given to execute on to the manager's noteChanges and returns null;
		/// CacheContext sends its RepositoryCacheEvent objects through it.
		/// </summary>
		private class ChangeNotifier : UnaryFunction
		{
			private readonly RepositoryCacheManager manager;
			
			public ChangeNotifier(RepositoryCacheManager manager)
			{
				this.manager = manager;
			}
			
			public Object execute(Object @object)
			{
				manager.noteChanges(@object);
				return null;
			}
		}
    }
}
