/*
 * Holds per-user and per-team system data (user info, profiles, publishing settings, teams) for
 * the admin server. It always reads and writes through a file persistor, and also through a
 * database persistor when a registry value chooses one at construction. Most getters look first in
 * preload maps filled by startRestoration, then in a cache of decaying references keyed by
 * CacheKey, and only then in the stores; the private read helpers copy data into whichever store
 * lacks it. Each cache access is bracketed by a Synchronizer obtained for a CacheKey.
 * noteAllUsersLoaded only has an effect between startRestoration and endRestoration.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.repository;
using com.renvonix.repository.server;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.admin.server {

	/// <summary>
	/// Besides its own API, it is a clock observer, so profiling output appears periodically. It is
	/// also the synchronizer callback handed to the file persistor during backup.
	/// </summary>
	public sealed class SystemInfoManager : ISystemInfoSynchronizerCallback, IExtendedObserver
	{
		/// <summary>
		/// Name of the registry value under the local-machine key that the constructor reads to
		/// pick the persistence mode.
		/// </summary>
		private const string SYSTEM_INFO_PERSISTOR_VALUE = "SystemInfoPersistor";
		/// <summary>
		/// Compared case-insensitively with the registry value; only a match, together with a
		/// non-null admin database, turns database persistence on.
		/// </summary>
		private const string DATABASE_PERSISTENCE_VALUE = "Database";
		/// <summary>
		/// Used only in the startup log line; any registry value other than the database one, or
		/// none at all, leads to file-only persistence.
		/// </summary>
		private const string FILE_PERSISTENCE_VALUE = "File";

		/// <summary>
		/// Lifetime handed to DecayingReference for ordinary cache entries: 1000 * 30 = 30,000
		/// units.
		/// </summary>
		private const long RUNTIME_DECAY_TIME = 1000 * 30;
		/// <summary>
		/// Lifetime for entries preloaded by startRestoration: 1000 * 60 * 30 = 1,800,000 units,
		/// sixty times the runtime lifetime.
		/// </summary>
		private const long STARTUP_DECAY_TIME = 1000 * 60 * 30;

		/// <summary>
		/// Path in the user profile of the message forwarding option (a
		/// com.renvonix.messaging.MessagingOptions.FORWARD_* value) that the client's messaging
		/// options page keeps in its "Messaging.Options" sub-profile.
		/// </summary>
		private static readonly String MESSAGE_FORWARDING_KEY = com.renvonix.messaging.MessagingOptions.MSG_OPTIONS_PROFILE_KEY + "\\" + com.renvonix.messaging.MessagingOptions.FORWARD_OPTIONS;

		/// <summary>
		/// Null in file-only mode; hasDatabasePersistence tests exactly this, and every database
		/// call is guarded by it.
		/// </summary>
		private readonly IDatabaseInfoPersistor databasePersistor;
		/// <summary>
		/// Always created, so every read can fall back to files and every mutator writes its result
		/// to files.
		/// </summary>
		private readonly IFileInfoPersistor filePersistor;
		/// <summary>
		/// Non-null only after startRestoration found no publishing in the database and before
		/// endRestoration. While set, readUserSystemInfo records each user newly inserted into the
		/// database here, and noteAllUsersLoaded passes the collected map to persistFromFile.
		/// </summary>
		private HashMap databaseUserInfoMap;
		/// <summary>
		/// Supplies the Synchronizer for a CacheKey. The evictors use the same factory, so eviction
		/// contends on the same lock as the getters and setters for that key.
		/// </summary>
		private readonly SynchronizerFactory synchronizerFactory = new SynchronizerFactory();
		/// <summary>
		/// Targets of the private write helpers, in call order: the database persistor first when
		/// present, then the file persistor.
		/// </summary>
		private readonly Array persistorArray = new Array();
		/// <summary>
		/// Maps CacheKey to DecayingReference. Entries are replaced on every put, dropped by the
		/// evictors or by removeTeam, and may hold a reference whose referent is already gone,
		/// which every reader treats as a miss.
		/// </summary>
		private readonly HashMap cache = new HashMap();
		/// <summary>
		/// Counts clock notifications; update prints profiling data when the count reaches 45 and
		/// resets it.
		/// </summary>
		private int profilingCounter;

		/// <summary>
		/// Filled by the database in startRestoration. Keys are Guid strings: both repository guids
		/// (getRepositoryPublishing) and user principal IDs (getUserPublishedToAll) are looked up
		/// in this one map.
		/// </summary>
		private readonly HashMap collectivePublishingMap = new HashMap();
		/// <summary>
		/// Preloaded user info per BoundUser, filled in startRestoration and consulted without
		/// taking any lock; empty outside restoration.
		/// </summary>
		private readonly HashMap userToInfoMap = new HashMap();
		/// <summary>
		/// Per user, the TeamThumbnail array built in startRestoration from the owned team names;
		/// getUserOwnedTeams returns it as stored.
		/// </summary>
		private readonly HashMap userToTeamThumbnailsMap = new HashMap();
		/// <summary>
		/// Preloaded team, team-info and team-publishing maps keyed by TeamThumbnail; getTeam,
		/// getTeamSystemInfo and getTeamPublishing check them before the cache.
		/// </summary>
		private readonly HashMap teamThumbnailToTeamMap = new HashMap();
		private readonly HashMap teamThumbnailToInfoMap = new HashMap();
		private readonly HashMap teamThumbnailToPublishingMap = new HashMap();

		/// <summary>
		/// Chooses the persistence mode, builds the persistors in write order, and subscribes to
		/// the clock; the instance is observable by the clock once construction ends.
		/// </summary>
		public SystemInfoManager(IAdminDatabase adminDatabase)
		{
			object persistorType = null;
			
			// Any failure while reading the registry is swallowed, leaving persistorType null and
			// so selecting file-only persistence.
			try {
				ApplicationContext.getSingleton();
				com.ms.wfc.app.RegistryKey renvonixRegistryKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
				persistorType = renvonixRegistryKey.getValue(SYSTEM_INFO_PERSISTOR_VALUE);
			}
			catch (Exception) {
			}

			// A registry value that is not a string, such as a DWORD, is treated like a missing
			// one.
			string persistorString = !(persistorType is string) ? null : (string)persistorType;
			// Example: a value of "database" with a non-null adminDatabase gives true; "File", an
			// absent value, or a null adminDatabase gives false.
			bool hasDatabasePersistence = (DATABASE_PERSISTENCE_VALUE.Equals(persistorString, StringComparison.OrdinalIgnoreCase) && (null != adminDatabase)) ? true : false;

			this.databasePersistor = !hasDatabasePersistence ? null : new DatabaseInfoPersistor(adminDatabase);
			this.filePersistor = new FileInfoPersistor();

			ApplicationContext.advise("Server is using "+(!hasDatabasePersistence ? FILE_PERSISTENCE_VALUE : DATABASE_PERSISTENCE_VALUE)+" persistence");

			// Adding the database persistor before the file persistor fixes the order in which the
			// write helpers call them.
			if (this.hasDatabasePersistence())
				this.persistorArray.add(this.databasePersistor);
			
			this.persistorArray.add(this.filePersistor);

            // After this, update is called on every clock notification, since wantUpdate always
            // accepts.
            ApplicationContext.getSingleton().getClock15().addObserver(this);
		}

		/// <summary>
		/// Callback used by the file persistor. The key is always built from the owner with type 1
		/// and no identifier, so the fileType and identifier arguments have no effect. The result
		/// is the same per-user lock that the user-info mutators take.
		/// </summary>
		public Synchronizer getSynchronizer(BoundUser owner, int fileType, object identifier)
		{
			SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, fileType, null);
			Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);

			return synchronizer;
		}
		
		/// <summary>
		/// Accepting every notification lets update count all clock ticks.
		/// </summary>
		public bool wantUpdate(ExtendedObservable observable, object argument)
		{
			return true;
		}

		public void update(ExtendedObservable observable, Object argument)
		{
			// Post-increment compares the old value: calls see 0, 1, …, 45, and only the 46th call
			// prints. The finally block resets the counter to 0 even if printing throws, so output
			// appears once every 46 notifications.
			if (this.profilingCounter++ == 45) {
				try
				{
					this.printProfilingInfo();
				}
				finally
				{
					this.profilingCounter = 0;
				}
			}
		}
		
		/// <summary>
		/// Records a new owned repository in the owner's user info under the type-1 write lock,
		/// then stores its publishing under the type-7 lock. It returns the repository directory
		/// from the file persistor.
		/// </summary>
		public java.io.File addRepository(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "addRepository", new object[] { owner, repositoryIdentifier, publishing });

			try {
				// Type 1 is the owner's UserSystemInfo entry; every mutator of that object uses
				// this key and a write lock.
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					// Cache-or-load step: a missing entry or a decayed referent both give null,
					// and the object is then read from the stores and re-cached with the runtime
					// lifetime. The mutation below then applies to the cached object itself.
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();

					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					// The database is updated before the in-memory object and the file, so an
					// exception there leaves both unchanged.
					if (this.hasDatabasePersistence())
						this.databasePersistor.addOwnedRepository(owner, repositoryIdentifier, publishing);
					
					userSystemInfo.setOwnedRepositoryIdentifier(repositoryIdentifier);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
					// Runs while the user lock is still held, right after the file write that
					// lists the repository.
					this.resetRepositoryNameExternal(owner, repositoryIdentifier);
				}
				finally {
					synchronizer.unlock();
				}

				// Runs after the user lock is released and takes the repository's own type-7 lock,
				// so the two locks are never held together here.
				this.makeRepositoryPublishing(owner, repositoryIdentifier, publishing);
				return this.filePersistor.getRepositoryDirectory(owner, repositoryIdentifier);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Adds the team name to the owner's user info under the user lock. It then creates the
		/// team and its publishing, each under its own team lock, after the user lock is released.
		/// </summary>
		public void addTeam(BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "addTeam", new object[] { owner, teamThumbnail, team, teamSystemInfo, publishing });

			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
				
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					// Only the name is stored in the user info; getUserOwnedTeams rebuilds
					// TeamThumbnail objects from these names.
					userSystemInfo.addOwnedTeamName(teamThumbnail.getTeamName());
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
				
				// makeTeam caches and persists the team and its info before makeTeamPublishing
				// stores the publishing.
				this.makeTeam(owner, teamThumbnail, team, teamSystemInfo);
				this.makeTeamPublishing(owner, teamThumbnail, publishing);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Ignores any cached entry: it always calls readUserSystemInfo, which also writes the user
		/// into whichever store lacks them. The fresh object replaces the cache entry, and its ID
		/// is returned.
		/// </summary>
		public Guid addUser(BoundUser user)
		{
			Object methodTraceState = Tracer.push(this, "addUser", new object[] { user });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(user, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					UserSystemInfo userSystemInfo = this.readUserSystemInfo(user);
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));

					return userSystemInfo.getUserID();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Passes this manager as the callback, so the file persistor can obtain per-user
		/// synchronizers through getSynchronizer while backing up.
		/// </summary>
		public void backup(java.io.File backupDir, User[] users, String serverAlias, RepositoryService repositoryService, Array backupLog) /* throws AdminException */
		{
			this.filePersistor.backup(backupDir, users, serverAlias, repositoryService, backupLog, this);
		}

		/// <summary>
		/// Ends the restoration phase. Afterwards, getters no longer see preloaded data and fall
		/// through to the cache and stores. Startup-lifetime cache entries stay until they decay.
		/// </summary>
		public void endRestoration()
		{
			Object methodTraceState = Tracer.push(this, "endRestoration", new object[0]);

			try {
				if (null != this.databasePersistor)
					this.databasePersistor.endRestoration();


				// Nulling the map stops readUserSystemInfo from collecting users and makes
				// noteAllUsersLoaded a no-op until the next startRestoration.
				if (null != this.databaseUserInfoMap) {
					this.databaseUserInfoMap.clear();
					this.databaseUserInfoMap = null;
				}

				this.collectivePublishingMap.clear();
				this.userToInfoMap.clear();
				this.userToTeamThumbnailsMap.clear();
				this.teamThumbnailToTeamMap.clear();
				this.teamThumbnailToInfoMap.clear();
				this.teamThumbnailToPublishingMap.clear();
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Only the file persistor is flushed; database writes are issued directly by each mutator.
		/// </summary>
		public void flush()
		{
			Object methodTraceState = Tracer.push(this, "flush", new object[0]);
			
			try {
				this.filePersistor.flush();
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Three-step lookup shared by most user getters: the preload map without a lock, then the
		/// type-1 cache entry under a read lock, then the stores. A miss at the second step stores
		/// the loaded object in the cache while only the read lock is held.
		/// </summary>
		public SystemUserCalendar getCalendar(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getCalendar", new object[] { owner });
			
			try {
				// Returns straight from the preload map during restoration; no synchronizer is
				// taken on this path.
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo)
					return userSystemInfo.getCalendar();

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getCalendar();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Delegates to the file persistor and consults no cache or database, unlike
		/// readRepositoryPublishing, which sets the same flag from a file's existence.
		/// </summary>
		public bool getCanPublishRepositoryToAll(BoundUser owner, RepositoryIdentifier repositoryIdentifier)
		{
			return this.filePersistor.getCanPublishRepositoryToAll(owner, repositoryIdentifier);
		}

		public java.io.File getDomainsDirectory()
		{
			return this.filePersistor.getDomainsDirectory();
		}

		public java.io.File getLocalUsersDirectory()
		{
			return this.filePersistor.getLocalUsersDirectory();
		}

		public java.io.File getMailDirectory()
		{
			return this.filePersistor.getMailDirectory();
		}

		/// <summary>
		/// Lookup order: the restoration map keyed by the repository guid string, then the type-7
		/// cache entry keyed by owner and repository, then the stores through
		/// readRepositoryPublishing.
		/// </summary>
		public Publishing3 getRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier)
		{
			Object methodTraceState = Tracer.push(this, "getRepositoryPublishing", new object[] { owner, repositoryIdentifier });
			
			try {
				Publishing3 publishing = (Publishing3) this.collectivePublishingMap.get(repositoryIdentifier.guid.ToString());
				if (null != publishing)
					return publishing;

				// Identifier equality distinguishes repositories, since CacheKey's hash ignores
				// the identifier.
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 7, repositoryIdentifier);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference referenceToPublishing = (DecayingReference) this.cache.get(cacheKey);
					publishing = (null == referenceToPublishing) ? null : (Publishing3) referenceToPublishing.getReferent();
					
					if (null == publishing) {
						// Called while the type-7 synchronizer is held; getUserPrincipalID takes
						// the owner's type-1 read synchronizer inside it.
						Guid ownerPrincipalID = this.getUserPrincipalID(owner);
						publishing = this.readRepositoryPublishing(owner, repositoryIdentifier, ownerPrincipalID);
						
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					}
					
					return publishing;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// The lock is taken on the type-6 key, which is shared with getTeamSystemInfo, setTeam and
		/// makeTeam. The team itself is cached under the type-3 key, so type 6 only names the lock.
		/// </summary>
		public Team3 getTeam(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "getTeam", new object[] { owner, teamThumbnail });
			
			try {
				Team3 team = (Team3) this.teamThumbnailToTeamMap.get(teamThumbnail);
				if (team != null)
					return team;

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 6, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);

				synchronizer.lockRead();
				try {
					// Type 3 holds the Team3 object; removeTeam drops this key along with types 4
					// and 5.
					SystemInfoManager.CacheKey teamKey = new SystemInfoManager.CacheKey(owner, 3, teamThumbnail);
					DecayingReference referenceToTeam = (DecayingReference) this.cache.get(teamKey);
					team = (null == referenceToTeam) ? null : (Team3) referenceToTeam.getReferent();
					
					if (null == team) {
						team = this.readTeam(owner, teamThumbnail);
						
						this.cache.put(teamKey, this.newCacheReference(teamKey, team));
					}

					return team;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Same three-step lookup as getRepositoryPublishing, but keyed by team thumbnail, with
		/// type 5 serving as both lock and cache entry.
		/// </summary>
		public Publishing3 getTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "getTeamPublishing", new object[] { owner, teamThumbnail });
			
			try {
				Publishing3 publishing = (Publishing3) this.teamThumbnailToPublishingMap.get(teamThumbnail);
				if (publishing != null)
					return publishing;

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 5, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference referenceToPublishing = (DecayingReference) this.cache.get(cacheKey);
					publishing = (null == referenceToPublishing) ? null : (Publishing3) referenceToPublishing.getReferent();
					
					if (null == publishing) {
						Guid ownerPrincipalID = this.getUserPrincipalID(owner);
						publishing = this.readTeamPublishing(owner, teamThumbnail, ownerPrincipalID);
						
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					}
					
					return publishing;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Shares the type-6 team lock with getTeam; the TeamSystemInfo is cached under type 4.
		/// </summary>
		public TeamSystemInfo getTeamSystemInfo(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "getTeamSystemInfo", new object[] { owner, teamThumbnail });
			
			try {
				TeamSystemInfo teamSystemInfo = (TeamSystemInfo) this.teamThumbnailToInfoMap.get(teamThumbnail);
				if (teamSystemInfo != null)
					return teamSystemInfo;

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 6, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					SystemInfoManager.CacheKey teamSystemInfoKey = new SystemInfoManager.CacheKey(owner, 4, teamThumbnail);
					DecayingReference referenceToTeamSystemInfo = (DecayingReference) this.cache.get(teamSystemInfoKey);
					teamSystemInfo = (null == referenceToTeamSystemInfo) ? null : (TeamSystemInfo) referenceToTeamSystemInfo.getReferent();
					
					if (null == teamSystemInfo) {
						teamSystemInfo = this.readTeamSystemInfo(owner, teamThumbnail);
						this.cache.put(teamSystemInfoKey, this.newCacheReference(teamSystemInfoKey, teamSystemInfo));
					}

					return teamSystemInfo;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Uses the getCalendar lookup; the set returned is whatever the UserSystemInfo object
		/// holds.
		/// </summary>
		public HashSet getUserAddedToContactSet(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserAddedToContactSet", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo)
					return userSystemInfo.getAddedToContactSet();

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getAddedToContactSet();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Same lookup as getUserContactSet, returning the blocked-user set.
		/// </summary>
		public HashSet getUserBlockedUserSet(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserBlockedUserSet", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo)
					return userSystemInfo.getBlockedUserSet();
				
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getBlockedUserSet();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Uses the getCalendar lookup and returns the contact set of the cached UserSystemInfo.
		/// </summary>
		public HashSet getUserContactSet(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserContactSet", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo)
					return userSystemInfo.getContactSet();

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getContactSet();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Prefers the database value. Otherwise it reads the option from the user profile, cached
		/// under type 0, and copies the result into the database so later calls find it there.
		/// </summary>
		public int getUserForwardingOptions(BoundUser owner) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "getUserForwardingOptions", new object[] { owner });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 0, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);

				synchronizer.lockRead();
				try {
					int value = 0;
					// In file-only mode there is no database value, so the profile path below is
					// always taken.
					object property = (null == this.databasePersistor) ? null : this.databasePersistor.readUserForwardingOptions(owner);
					
					if (null == property) {
						DecayingReference referenceToUserProfile = (DecayingReference) this.cache.get(cacheKey);
						Profile userProfile = (null == referenceToUserProfile) ? null : (Profile) referenceToUserProfile.getReferent();
						
						if (null == userProfile) {
							userProfile = this.filePersistor.getUserProfile(owner);
							this.cache.put(cacheKey, this.newCacheReference(cacheKey, userProfile));
						}
						
						// Example: a profile with no Integer at the forwarding key yields 0, and
						// that 0 is also written to the database when one is in use.
						property = userProfile.getValue(MESSAGE_FORWARDING_KEY);
						if (property is java.lang.Integer)
							value = ((java.lang.Integer) property).intValue();
						
						if (this.hasDatabasePersistence())
							this.databasePersistor.setUserForwardingOptions(owner, value);
					}
					else
						value = ((java.lang.Integer) property).intValue();

					return value;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Copies the owned repository identifiers into a new array in sequence order, from the
		/// preload map or the cached user info; a user owning none gets an empty array.
		/// </summary>
		public RepositoryIdentifier[] getUserOwnedRepositories(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserOwnedRepositories", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo) {
					Sequence identifierHashSet = userSystemInfo.getOwnedRepositoryIdentifiers();			
					int size = identifierHashSet.size();
					RepositoryIdentifier[] ownedRepositoryIdentifiers = new RepositoryIdentifier[size];

					for (int index = 0; index < ownedRepositoryIdentifiers.Length; index++)
						ownedRepositoryIdentifiers[index] = (RepositoryIdentifier) identifierHashSet.at(index);
	
					return ownedRepositoryIdentifiers;
				}
				
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
							
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					Sequence identifierHashSet = userSystemInfo.getOwnedRepositoryIdentifiers();			
					int size = identifierHashSet.size();
					RepositoryIdentifier[] ownedRepositoryIdentifiers = new RepositoryIdentifier[size];

					for (int index = 0; index < ownedRepositoryIdentifiers.Length; index++)
						ownedRepositoryIdentifiers[index] = (RepositoryIdentifier) identifierHashSet.at(index);

					return ownedRepositoryIdentifiers;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// During restoration, returns the preloaded array itself. Otherwise it builds new
		/// TeamThumbnail objects from the owned team names, each time it is called.
		/// </summary>
		public TeamThumbnail[] getUserOwnedTeams(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserOwnedTeams", new object[] { owner });
			
			try {
				TeamThumbnail[] ownedTeamThumbnails = (TeamThumbnail[]) this.userToTeamThumbnailsMap.get(owner);
				if (ownedTeamThumbnails != null)
					return ownedTeamThumbnails;
				
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					Sequence teamHashSet = userSystemInfo.getOwnedTeamNames();
					int size = teamHashSet.size();
					ownedTeamThumbnails = new TeamThumbnail[size];

					for (int index2 = 0; index2 < ownedTeamThumbnails.Length; index2++)
						ownedTeamThumbnails[index2] = new TeamThumbnail((string)teamHashSet.at(index2));
						
					return ownedTeamThumbnails;
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Uses the same lookup as getCalendar and returns the user ID from UserSystemInfo; the
		/// publishing getters and setters call it to get the owner principal ID.
		/// </summary>
		public Guid getUserPrincipalID(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserPrincipalID", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = (UserSystemInfo) this.userToInfoMap.get(owner);
				if (null != userSystemInfo)
					return userSystemInfo.getUserID();

				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					return userSystemInfo.getUserID();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Skips the preload map and always goes through the type-1 cache under a read lock.
		/// </summary>
		public long getUserPrivileges(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserPrivileges", new object[] { owner });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getUserPrivileges();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Takes the type-0 read lock but reads the profile straight from the file persistor,
		/// without consulting or filling the cache.
		/// </summary>
		public Profile getUserProfile(BoundUser owner) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "getUserProfile", new object[] { owner });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 0, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					return this.filePersistor.getUserProfile(owner);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Cache-or-load under the type-1 read lock, without the preload-map step.
		/// </summary>
		public UserProperties getUserProperties(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserProperties", new object[] { owner });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}
					
					return userSystemInfo.getProperties();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Resolves the principal ID first, outside the type-2 lock, because the restoration map is
		/// keyed by that ID's string. On a miss it loads and caches the user publishing under type
		/// 2.
		/// </summary>
		public bool getUserPublishedToAll(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "getUserPublishedToAll", new object[] { owner });
			
			try {
				Guid ownerPrincipalID = this.getUserPrincipalID(owner);

				Publishing3 publishing = (Publishing3) this.collectivePublishingMap.get(ownerPrincipalID.ToString());				
				if (publishing != null)
					return publishing.getIsPublishedToAll();
				
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 2, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference publishingReference = (DecayingReference) this.cache.get(cacheKey);
					publishing = (null == publishingReference) ? null : (Publishing3) publishingReference.getReferent();
					
					if (null == publishing) {
						publishing = this.readUserPublishing(owner, ownerPrincipalID);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					}

					return publishing.getIsPublishedToAll();
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// True exactly when the constructor created a database persistor.
		/// </summary>
		public bool hasDatabasePersistence()
		{
			return (null != this.databasePersistor) ? true : false;
		}

		/// <summary>
		/// Builds a profile through the file persistor only; nothing is cached or written to the
		/// database here.
		/// </summary>
		public Profile newUserProfile(bool isPublishedToAll, int forwardingOptions) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "newUserProfile", new object[] { new java.lang.Boolean(isPublishedToAll), new java.lang.Integer(forwardingOptions) });
			
			try {
				return this.filePersistor.newUserProfile(isPublishedToAll, forwardingOptions);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Only acts between a startRestoration that found the database empty of publishing and
		/// endRestoration. It passes every user inserted by readUserSystemInfo in that window to
		/// persistFromFile.
		/// </summary>
		public void noteAllUsersLoaded() /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "noteAllUsersLoaded", new object[0]);

			try {
				if (this.hasDatabasePersistence() && (null != this.databaseUserInfoMap))
					this.databasePersistor.persistFromFile(this.databaseUserInfoMap);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Prints the cache size and, in database mode, the database persistor's own statistics to
		/// standard output; update calls it periodically.
		/// </summary>
		public void printProfilingInfo() {
			
			java.lang.System.@out.println("++++++++++++++ SystemInfoManager Profiling ++++++++++++++++++++++++");
			java.lang.System.@out.println("SystemInfoManager::cache.size                          = "+ this.cache.size());
	
			if (this.hasDatabasePersistence())
				this.databasePersistor.printProfilingInfo();
			java.lang.System.@out.println("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
		}

		/// <summary>
		/// Mirrors addRepository under the type-1 write lock: database first, then the cached user
		/// info, then the file.
		/// </summary>
		public void removeRepository(BoundUser owner, RepositoryIdentifier repositoryIdentifier)
		{
			Object methodTraceState = Tracer.push(this, "removeRepository", new object[] { owner, repositoryIdentifier });

			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);

				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();

					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.removeOwnedRepository(owner, repositoryIdentifier);
					
					userSystemInfo.removeOwnedRepositoryIdentifier(repositoryIdentifier);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Removes the team from the database, from the owner's team names and from the files while
		/// holding the user lock. It then drops the team, team-info and team-publishing cache
		/// entries after the lock is released.
		/// </summary>
		public void removeTeam(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "removeTeam", new object[] { owner, teamThumbnail });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.removeTeam(owner, teamThumbnail);				

					userSystemInfo.removeOwnedTeamName(teamThumbnail.getTeamName());
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
					this.filePersistor.removeTeam(owner, teamThumbnail);
				
				}
				finally {
					synchronizer.unlock();
				}
				
				// These three keys cover everything cached per team; type 6 is only a lock key and
				// never holds an entry.
				this.cache.remove(new SystemInfoManager.CacheKey(owner, 3, teamThumbnail));
				this.cache.remove(new SystemInfoManager.CacheKey(owner, 4, teamThumbnail));
				this.cache.remove(new SystemInfoManager.CacheKey(owner, 5, teamThumbnail));
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Only server repositories change the owned-repository list (remove old, add new); the
		/// external name is reset for the new identifier in every case, still under the user write
		/// lock.
		/// </summary>
		public void renameRepository(BoundUser owner, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier, bool isServerRepository)
		{
			Object methodTraceState = Tracer.push(this, "renameRepository", new object[] { owner, currentIdentifier, newIdentifier, new java.lang.Boolean(isServerRepository) });

			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {

					if (isServerRepository) {
						
						DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
						UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
						
						if (null == userSystemInfo)
						{
							userSystemInfo = this.readUserSystemInfo(owner);
							this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
						}
						
						if (this.hasDatabasePersistence())
							this.databasePersistor.renameRepository(owner, currentIdentifier, newIdentifier);
					
						userSystemInfo.removeOwnedRepositoryIdentifier(currentIdentifier);
						userSystemInfo.setOwnedRepositoryIdentifier(newIdentifier);

						this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
					}
					
					// Runs for both server and non-server repositories, using the new identifier.
					this.resetRepositoryNameExternal(owner, newIdentifier);

				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// The restore methods delegate to the file persistor alone; caches and the database are
		/// left as they are.
		/// </summary>
		public java.io.File restoreRepository(BoundUser owner, RepositoryIdentifier repositoryIdentifier) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "restoreRepository", new object[] { owner, repositoryIdentifier });
			
			try {
				return (this.filePersistor.restoreRepository(owner, repositoryIdentifier));
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		public void restoreTeam(BoundUser owner, TeamThumbnail teamThumbnail) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "restoreTeam", new object[] { owner, teamThumbnail });
			
			try {
				this.filePersistor.restoreTeam(owner, teamThumbnail);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		public void restoreUser(BoundUser owner) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "restoreUser", new object[] { owner });
			
			try {
				this.filePersistor.restoreUser(owner);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		public Sequence searchForServerRepositories(BoundUser owner) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "searchForServerRepositories", new object[] { owner });
			
			try {
				return this.filePersistor.searchForServerRepositories(owner);
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Standard user-info mutation: load into the cache if needed, update the database, set the
		/// value on the cached object, then rewrite the file.
		/// </summary>
		public void setCalendar(BoundUser owner, SystemUserCalendar calendar)
		{
			Object methodTraceState = Tracer.push(this, "setCalendar", new object[] { owner, calendar });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setCalendar(owner, calendar);
					
					userSystemInfo.setCalendar(calendar);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Replaces the type-7 cache entry, then writes through every persistor in array order, so
		/// the database sees the change before the file does.
		/// </summary>
		public void setRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "setRepositoryPublishing", new object[] { owner, repositoryIdentifier, publishing });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 7, repositoryIdentifier);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					this.writeRepositoryPublishing(owner, repositoryIdentifier, publishing);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Replaces both cached team objects (types 3 and 4) under the shared type-6 lock, then
		/// writes them through all persistors. oldRoleIDs is passed through to the persistors.
		/// </summary>
		public void setTeam(BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo, HashSet oldRoleIDs)
		{
			Object methodTraceState = Tracer.push(this, "setTeam", new object[] { owner, teamThumbnail, team });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 6, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
							
				synchronizer.lockRead();
				try {
					SystemInfoManager.CacheKey teamKey = new SystemInfoManager.CacheKey(owner, 3, teamThumbnail);
					this.cache.put(teamKey, this.newCacheReference(teamKey, team));
					
					SystemInfoManager.CacheKey teamSystemInfoKey = new SystemInfoManager.CacheKey(owner, 4, teamThumbnail);
					this.cache.put(teamSystemInfoKey, this.newCacheReference(teamSystemInfoKey, teamSystemInfo));
					
					this.writeTeam(owner, teamThumbnail, team, teamSystemInfo, oldRoleIDs);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
			
		}
		
		/// <summary>
		/// Updates the type-5 cache entry first, then writes the team publishing through each
		/// persistor.
		/// </summary>
		public void setTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "setTeamPublishing", new object[] { owner, teamThumbnail, publishing });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 5, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					this.writeTeamPublishing(owner, teamThumbnail, publishing);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Same write-lock pattern as setCalendar, storing the added-to-contact set.
		/// </summary>
		public void setUserAddedToContactSet(BoundUser owner, HashSet addedToContactSet)
		{
			Object methodTraceState = Tracer.push(this, "setUserAddedToContactSet", new object[] { owner, addedToContactSet });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
						
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setUserAddedToContactSet(owner, addedToContactSet);
					
					userSystemInfo.setAddedToContactSet(addedToContactSet);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Same pattern as setUserContactSet, for the blocked-user set.
		/// </summary>
		public void setUserBlockedUserSet(BoundUser owner, HashSet blockedUserSet)
		{
			Object methodTraceState = Tracer.push(this, "setUserBlockedUserSet", new object[] { owner, blockedUserSet });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setUserBlockedUserSet(owner, blockedUserSet);
					
					userSystemInfo.setBlockedUserSet(blockedUserSet);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Database, then the cached UserSystemInfo, then the file, all under the owner's type-1
		/// write lock.
		/// </summary>
		public void setUserContactSet(BoundUser owner, HashSet contactSet)
		{
			Object methodTraceState = Tracer.push(this, "setUserContactSet", new object[] { owner, contactSet });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setUserContactSet(owner, contactSet);
					
					userSystemInfo.setContactSet(contactSet);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Same ordering as the other user-info setters; privileges are written to the database
		/// before the cached object changes.
		/// </summary>
		public void setUserPrivileges(BoundUser owner, long userPrivileges)
		{
			Object methodTraceState = Tracer.push(this, "setUserPrivileges", new object[] { owner, new java.lang.Long(userPrivileges) });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (null == systemInfoReference) ? null : (UserSystemInfo) systemInfoReference.getReferent();
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setUserPrivileges(owner, userPrivileges);
										
					userSystemInfo.setUserPrivileges(userPrivileges);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);				
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Caches the given profile under type 0, which getUserForwardingOptions reads. It copies
		/// the forwarding option to the database, then saves the profile to file.
		/// </summary>
		public void setUserProfile(BoundUser owner, Profile userProfile) /* throws AdminException */
		{
			Object methodTraceState = Tracer.push(this, "setUserProfile", new object[] { owner, userProfile });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 0, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, userProfile));
					
					if (this.hasDatabasePersistence())
					{
						// Only an Integer value is copied; a missing or differently typed value
						// leaves the database option unchanged.
						object value = userProfile.getValue(MESSAGE_FORWARDING_KEY);
						if (value is java.lang.Integer)
							this.databasePersistor.setUserForwardingOptions(owner, ((java.lang.Integer) value).intValue());
					}

					this.filePersistor.setUserProfile(owner, userProfile);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		public void setUserProperties(BoundUser owner, UserProperties userProperties)
		{
			Object methodTraceState = Tracer.push(this, "setUserProperties", new object[] { owner, userProperties });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 1, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockWrite();
				try {
					DecayingReference systemInfoReference = (DecayingReference) this.cache.get(cacheKey);
					UserSystemInfo userSystemInfo = (systemInfoReference != null) ? (UserSystemInfo) systemInfoReference.getReferent() : null;
					
					if (null == userSystemInfo) {
						userSystemInfo = this.readUserSystemInfo(owner);
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, userSystemInfo));
					}

					if (this.hasDatabasePersistence())
						this.databasePersistor.setUserProperties(owner, userProperties);
					
					userSystemInfo.setProperties(userProperties);
					this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Loads or reuses the type-2 user publishing and writes through all persistors only when
		/// the flag actually changes. Setting the current value again does nothing.
		/// </summary>
		public void setUserPublishedToAll(BoundUser owner, bool isPublisedToAll)
		{
			Object methodTraceState = Tracer.push(this, "setUserPublishedToAll", new object[] { owner, new java.lang.Boolean(isPublisedToAll) });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 2, null);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference publishingReference = (DecayingReference) this.cache.get(cacheKey);
					Publishing3 publishing = (null == publishingReference) ? null : (Publishing3) publishingReference.getReferent();
					
					if (null == publishing) {
						Guid ownerPrincipalID = this.getUserPrincipalID(owner);
						publishing = this.readUserPublishing(owner, ownerPrincipalID);
						
						this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					}

					// The cached object is modified in place before being written, so readers see
					// the new flag even if a persistor write fails.
					if (publishing.IsPublishedToAll != isPublisedToAll) {
						publishing.IsPublishedToAll = isPublisedToAll;
						this.writeUserPublishing(owner, publishing);
					}
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// In file-only mode it returns immediately. Otherwise it either preloads everything from
		/// the database or, when the database holds no publishing at all, starts collecting users
		/// to migrate from files.
		/// </summary>
		public void startRestoration() /* throws AdminException */
		{
			bool noOp = true;
			Object methodTraceState = Tracer.push(this, "startRestoration", new object[0]);

			try {
				if (!this.hasDatabasePersistence())
					return;

				this.databasePersistor.collectAllPublishing(this.collectivePublishingMap);				
				// noOp starts true, so it becomes isEmpty XOR true, that is, not isEmpty. Example:
				// if the database returned publishing entries, noOp is true and the preload branch
				// runs; if none came back, the else branch creates the collection map.
				noOp = this.collectivePublishingMap.isEmpty() ^ noOp;
				if(noOp){
					// Fills the user-info map and the three team maps from the database, using the
					// publishing just collected.
					this.databasePersistor.collectAllUsersSystemInfo(this.collectivePublishingMap, this.userToInfoMap, this.teamThumbnailToTeamMap, this.teamThumbnailToInfoMap, this.teamThumbnailToPublishingMap);
				
					// For each preloaded user, builds the owned-team thumbnail array and seeds the
					// type-1 cache entry with the longer startup lifetime.
					ForwardIterator userIterator = this.userToInfoMap.start();
					while(!userIterator.atEnd()){
						Pair pair = (Pair)userIterator.@get();
						BoundUser user = (BoundUser)pair.first;
						UserSystemInfo userSystemInfo = (UserSystemInfo)pair.second;
				
						Sequence teamHashSet = userSystemInfo.getOwnedTeamNames();
						int size = teamHashSet.size();
						TeamThumbnail[] ownedTeamThumbnails = new TeamThumbnail[size];

						for(int index2 = 0; index2 < ownedTeamThumbnails.Length; index2++)
							ownedTeamThumbnails[index2] = new TeamThumbnail((string)teamHashSet.at(index2));
				
						this.userToTeamThumbnailsMap.put(user, ownedTeamThumbnails);
				
						SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(user, 1, null);
						this.cache.put(cacheKey, this.newStartupReference(cacheKey, userSystemInfo));
						userIterator.advance();
					}
		
			
					// Runs after the user loop, completing the team and team-info maps.
					this.databasePersistor.collectAllTeamSystemInfo(this.teamThumbnailToTeamMap, this.teamThumbnailToInfoMap);
				}else{
					// The database has no publishing yet, so users read later are gathered here
					// for noteAllUsersLoaded.
					databaseUserInfoMap = new HashMap();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Identifies one cached item by owner, kind and optional identifier. The kinds used here
		/// are 0 profile, 1 user info, 2 user publishing, 3 team, 4 team info, 5 team publishing, 6
		/// team lock only, and 7 repository publishing.
		/// </summary>
		private class CacheKey {
			public readonly BoundUser owner;
			public readonly int fileType;
			public readonly object identifier;
		
			public CacheKey(BoundUser owner, int fileType, object identifier)
			{
				this.owner = owner;
				this.fileType = fileType;
				this.identifier = identifier;
			}
			
			/// <summary>
			/// Keys are equal when owner and fileType match and the identifiers are both null or
			/// equal by Equals.
			/// </summary>
			public override bool Equals(object that)
			{
				bool equals;
				
				if (!(that is SystemInfoManager.CacheKey))
					equals = false;
				else {
					SystemInfoManager.CacheKey thatKey = (SystemInfoManager.CacheKey) that;
					
					if (!thatKey.owner.Equals(this.owner))
						equals = false;
					
					else if (thatKey.fileType != this.fileType)
						equals = false;
					
					else if (thatKey.identifier == null) {
						// A null identifier on one side matches only a null identifier on the
						// other.
						if (this.identifier != null)
							equals = false;

						else
							equals = true;
					}
					
					else if (!thatKey.identifier.Equals(this.identifier))
						equals = false;
					
					else
						equals = true;
				}
				
				return equals;	
			}
			
			/// <summary>
			/// The identifier is left out of the hash, so all of an owner's teams of one kind share
			/// a hash value and are told apart only by Equals. Example: an owner hashing to 100
			/// gives 103 for every type-3 key.
			/// </summary>
			public override int GetHashCode()
			{
				return this.owner.GetHashCode() + this.fileType;
			}
		}

		/// <summary>
		/// Removal action attached to runtime-lifetime references; it holds the manager and the key
		/// it was created for.
		/// </summary>
		private class RuntimeCacheEvictor : UnaryFunction {
			private readonly SystemInfoManager manager;
			private readonly SystemInfoManager.CacheKey cacheKey;

			internal RuntimeCacheEvictor(SystemInfoManager manager, SystemInfoManager.CacheKey cacheKey)
			{
				this.manager = manager;
				this.cacheKey = cacheKey;
			}

			/// <summary>
			/// Takes the key's read synchronizer and removes the entry only if the cache still
			/// holds this exact reference object, so a newer entry stored under the same key
			/// survives. It always returns null.
			/// </summary>
			public object execute(object reference)
			{
				Synchronizer synchronizer = this.manager.synchronizerFactory.getSynchronizer(this.cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference cachedReference = (DecayingReference) this.manager.cache.get(this.cacheKey);
					if (cachedReference == reference)
						this.manager.cache.remove(this.cacheKey);
				}
				finally {
					synchronizer.unlock();
				}
				
				return null;
			}
		}

		/// <summary>
		/// Same removal logic as RuntimeCacheEvictor; used only for references created by
		/// newStartupReference during restoration.
		/// </summary>
		private class StartupCacheEvictor : UnaryFunction {
			private readonly SystemInfoManager manager;
			private readonly SystemInfoManager.CacheKey cacheKey;

			internal StartupCacheEvictor(SystemInfoManager manager, SystemInfoManager.CacheKey cacheKey)
			{
				this.manager = manager;
				this.cacheKey = cacheKey;
			}

			public object execute(object reference)
			{
				Synchronizer synchronizer = this.manager.synchronizerFactory.getSynchronizer(this.cacheKey);
				
				synchronizer.lockRead();
				try {
					DecayingReference cachedReference = (DecayingReference) this.manager.cache.get(this.cacheKey);
					if (cachedReference == reference)
						this.manager.cache.remove(this.cacheKey);
				}
				finally {
					synchronizer.unlock();
				}
				
				return null;
			}
		}

		/// <summary>
		/// Wraps the referent with the runtime lifetime and an evictor for the given key; every
		/// cache put outside startRestoration goes through here.
		/// </summary>
		private DecayingReference newCacheReference(SystemInfoManager.CacheKey cacheKey, object referent)
		{
			DecayingReference cacheReference = new DecayingReference(referent, SystemInfoManager.RUNTIME_DECAY_TIME, null
                , new SystemInfoManager.RuntimeCacheEvictor(this, cacheKey));

			return cacheReference;
		}

		/// <summary>
		/// Same as newCacheReference but with the startup lifetime and StartupCacheEvictor.
		/// </summary>
		private DecayingReference newStartupReference(SystemInfoManager.CacheKey cacheKey, object referent)
		{
			DecayingReference cacheReference = new DecayingReference(referent, SystemInfoManager.STARTUP_DECAY_TIME, null
                , new SystemInfoManager.StartupCacheEvictor(this, cacheKey));
			
			return cacheReference;
		}		
		
		/// <summary>
		/// Reads from the database when one is in use, falls back to the file, and inserts the file
		/// copy into the database. In every case it then sets canPublishToAll from whether the
		/// publish-to-all file exists.
		/// </summary>
		private Publishing3 readRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Guid ownerPrincipalID)
		{
			Object methodTraceState = Tracer.push(this, "readRepositoryPublishing", new object[] { owner, repositoryIdentifier, ownerPrincipalID });
			
			try {
				Publishing3 publishing = (null == this.databasePersistor) ? null : this.databasePersistor.readRepositoryPublishing(owner, repositoryIdentifier, ownerPrincipalID);
				if (publishing == null) {
					publishing = this.filePersistor.readRepositoryPublishing(owner, repositoryIdentifier, ownerPrincipalID);
					
					if (this.hasDatabasePersistence())
						this.databasePersistor.insertRepositoryPublishing(owner, repositoryIdentifier, publishing);
				}
				// This flag comes from the file system on each read, whichever store supplied the
				// rest of the publishing.
				java.io.File isPublishToAllFile = this.filePersistor.getRepositoryPublishToAllFile(owner, repositoryIdentifier);
				bool canPublishToAll = isPublishToAllFile.exists();
				publishing.setCanPublishToAll(canPublishToAll);
				
				return publishing;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// On a database miss it reads the team from file and, in database mode, also reads the
		/// team info from file, because insertTeam stores both together.
		/// </summary>
		private Team3 readTeam(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "readTeam", new object[] { owner, teamThumbnail });
			
			try {
				Team3 team = (null == this.databasePersistor) ? null : this.databasePersistor.readTeam(owner, teamThumbnail);
				if (null == team) {
					team = this.filePersistor.readTeam(owner, teamThumbnail);
					
					if (this.hasDatabasePersistence()) {
						TeamSystemInfo teamSystemInfo = this.filePersistor.readTeamSystemInfo(owner, teamThumbnail);
						this.databasePersistor.insertTeam(owner, teamThumbnail, team, teamSystemInfo);
					}
				}

				return team;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Database first, then the file; a file result is inserted into the database so the next
		/// read finds it there.
		/// </summary>
		private Publishing3 readTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail, Guid ownerPrincipalID)
		{
			Object methodTraceState = Tracer.push(this, "readTeamPublishing", new object[] { owner, teamThumbnail, ownerPrincipalID });
			
			try {
				Publishing3 publishing = (null == this.databasePersistor) ? null : this.databasePersistor.readTeamPublishing(owner, teamThumbnail, ownerPrincipalID);
				if (null == publishing) {
					publishing = this.filePersistor.readTeamPublishing(owner, teamThumbnail, ownerPrincipalID);
					
					if (this.hasDatabasePersistence())
						this.databasePersistor.insertTeamPublishing(owner, teamThumbnail, publishing);
				}
				
				return publishing;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Mirror of readTeam: on a database miss it also reads the team from file so that
		/// insertTeam receives both objects.
		/// </summary>
		private TeamSystemInfo readTeamSystemInfo(BoundUser owner, TeamThumbnail teamThumbnail)
		{
			Object methodTraceState = Tracer.push(this, "readTeamSystemInfo", new object[] { owner, teamThumbnail });
			
			try {
				TeamSystemInfo teamSystemInfo = (this.databasePersistor == null) ? null : this.databasePersistor.readTeamSystemInfo(owner, teamThumbnail);
				if (teamSystemInfo == null) {
					teamSystemInfo = this.filePersistor.readTeamSystemInfo(owner, teamThumbnail);
					
					if (this.hasDatabasePersistence()) {
						Team3 team = this.filePersistor.readTeam(owner, teamThumbnail);
						this.databasePersistor.insertTeam(owner, teamThumbnail, team, teamSystemInfo);
					}
				}

				return teamSystemInfo;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
	
		/// <summary>
		/// Database first, then the file, with the file result inserted into the database.
		/// </summary>
		private Publishing3 readUserPublishing(BoundUser owner, Guid ownerPrincipalID)
		{
			Object methodTraceState = Tracer.push(this, "readUserPublishing", new object[] { owner, ownerPrincipalID });
			
			try {
				Publishing3 publishing = (null == this.databasePersistor) ? null : this.databasePersistor.readUserPublishing(owner, ownerPrincipalID);
				if (null == publishing) {
					publishing = this.filePersistor.readUserPublishing(owner, ownerPrincipalID);
					
					if (this.hasDatabasePersistence())
						this.databasePersistor.insertUserPublishing(owner, publishing);
				}

				return publishing;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
	
		/// <summary>
		/// In database mode it reads from one store and then copies the user into whichever store
		/// lacked them; in file-only mode it reads the file only.
		/// </summary>
		private UserSystemInfo readUserSystemInfo(BoundUser owner)
		{
			Object methodTraceState = Tracer.push(this, "readUserSystemInfo", new object[] { owner });
			
			try {
				UserSystemInfo userSystemInfo = null;
		
				if (this.hasDatabasePersistence()) {
					bool hasUserInFile = this.filePersistor.hasUserInfo(owner);
					bool hasUserInDatabase = this.databasePersistor.hasUserInfo(owner);
		
					// Cases: only in the database → read the database; in the file (with or
					// without the database) or in neither → read the file.
					userSystemInfo = (!hasUserInFile && hasUserInDatabase) ? this.databasePersistor.readUserSystemInfo(owner) : this.filePersistor.readUserSystemInfo(owner);
		
					// A null result while the database has the user triggers a logged warning and
					// a second read from the file.
					if (hasUserInDatabase && (null == userSystemInfo)) {
						ApplicationContext.advise("!!!!!WARNING!!!!! readUserSystemInfo from database failed for user: "+ owner.toShortestString());
						userSystemInfo = this.filePersistor.readUserSystemInfo(owner);
					}
		
					// A user found only in the database is written to file here, so the file store
					// becomes complete.
					if (!hasUserInFile)
						this.filePersistor.writeUserSystemInfo(owner, userSystemInfo);
		
					// A user missing from the database is inserted; during restoration the user is
					// also queued for noteAllUsersLoaded.
					if (!hasUserInDatabase) {
						this.databasePersistor.insertUserSystemInfo(owner, userSystemInfo);

						if(null != this.databaseUserInfoMap)
							this.databaseUserInfoMap.add(owner,userSystemInfo);
					}
				}
				else
					userSystemInfo = this.filePersistor.readUserSystemInfo(owner);

				return userSystemInfo;
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Delegates to the file persistor only, with trace bracketing.
		/// </summary>
		private void resetRepositoryNameExternal(BoundUser owner, RepositoryIdentifier repositoryIdentifier)
		{
			Object methodTraceState = Tracer.push(this, "resetRepositoryNameExternal", new object[] { owner, repositoryIdentifier });
			
			try {
				this.filePersistor.resetRepositoryNameExternal(owner, repositoryIdentifier);
			}
			finally
			{
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Calls every persistor in persistorArray order: the database first when present, then the
		/// file.
		/// </summary>
		private void writeRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "writeRepositoryPublishing", new object[] { owner, repositoryIdentifier, publishing });
			
			try {
				java.util.Enumeration enumerator = this.persistorArray.elements();
				while (enumerator.hasMoreElements()) {
					ISystemInfoPersistor persistor = (ISystemInfoPersistor) enumerator.nextElement();
					persistor.writeRepositoryPublishing(owner, repositoryIdentifier, publishing);
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Same loop as writeRepositoryPublishing, passing oldRoleIDs to each persistor.
		/// </summary>
		private void writeTeam(BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo, HashSet oldRoleIDs)
		{
			Object methodTraceState = Tracer.push(this, "writeTeam", new object[] { owner, teamThumbnail, team, teamSystemInfo, "oldRoleIDs" });
			
			try {
				java.util.Enumeration enumerator = this.persistorArray.elements();
				while (enumerator.hasMoreElements()) {
					ISystemInfoPersistor persistor = (ISystemInfoPersistor) enumerator.nextElement();
					persistor.writeTeam(owner, teamThumbnail, team, teamSystemInfo, oldRoleIDs);
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Same fan-out as writeRepositoryPublishing, for team publishing.
		/// </summary>
		private void writeTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "writeTeamPublishing", new object[] { owner, teamThumbnail, publishing });
			
			try {
				java.util.Enumeration enumerator = this.persistorArray.elements();
				while (enumerator.hasMoreElements()) {
					ISystemInfoPersistor persistor = (ISystemInfoPersistor) enumerator.nextElement();
					persistor.writeTeamPublishing(owner, teamThumbnail, publishing);
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Fan-out used by setUserPublishedToAll.
		/// </summary>
		private void writeUserPublishing(BoundUser owner, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "writeUserPublishing", new object[] { owner, publishing });
			
			try {
				java.util.Enumeration enumerator = this.persistorArray.elements();
				while (enumerator.hasMoreElements()) {
					ISystemInfoPersistor persistor = (ISystemInfoPersistor) enumerator.nextElement();
					persistor.writeUserPublishing(owner, publishing);
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Creation path: caches the publishing under type 7, then inserts it into the database and
		/// writes it to file, instead of using the update fan-out.
		/// </summary>
		private void makeRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "makeRepositoryPublishing", new object[] { owner, repositoryIdentifier, publishing });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 7, repositoryIdentifier);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
						
				synchronizer.lockRead();
				try {
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));
					
					if (this.hasDatabasePersistence())
						this.databasePersistor.insertRepositoryPublishing(owner, repositoryIdentifier, publishing);
					
					this.filePersistor.writeRepositoryPublishing(owner, repositoryIdentifier, publishing);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}

		/// <summary>
		/// Creation path for a team: caches the team and team info under types 3 and 4 with the
		/// type-6 lock held, inserts them into the database, and writes the files with a null
		/// oldRoleIDs.
		/// </summary>
		private void makeTeam(BoundUser owner, TeamThumbnail teamThumbnail, Team3 team, TeamSystemInfo teamSystemInfo)
		{
			Object methodTraceState = Tracer.push(this, "makeTeam", new object[] { owner, teamThumbnail, team, teamSystemInfo });
			
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 6, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
							
				synchronizer.lockRead();
				try {
					SystemInfoManager.CacheKey teamKey = new SystemInfoManager.CacheKey(owner, 3, teamThumbnail);
					this.cache.put(teamKey, this.newCacheReference(teamKey, team));

					SystemInfoManager.CacheKey teamSystemInfoKey = new SystemInfoManager.CacheKey(owner, 4, teamThumbnail);
					this.cache.put(teamSystemInfoKey, this.newCacheReference(teamSystemInfoKey, teamSystemInfo));
					
					if (this.hasDatabasePersistence())
						this.databasePersistor.insertTeam(owner, teamThumbnail, team, teamSystemInfo);
					
					this.filePersistor.writeTeam(owner, teamThumbnail, team, teamSystemInfo, null);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
		
		/// <summary>
		/// Creation path for team publishing: caches it under type 5, inserts it into the database,
		/// then writes the file.
		/// </summary>
		private void makeTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail, Publishing3 publishing)
		{
			Object methodTraceState = Tracer.push(this, "makeTeamPublishing", new object[] { owner, teamThumbnail, publishing });
			try {
				SystemInfoManager.CacheKey cacheKey = new SystemInfoManager.CacheKey(owner, 5, teamThumbnail);
				Synchronizer synchronizer = this.synchronizerFactory.getSynchronizer(cacheKey);
							
				synchronizer.lockRead();
				try {
					this.cache.put(cacheKey, this.newCacheReference(cacheKey, publishing));

					if (this.hasDatabasePersistence())
						this.databasePersistor.insertTeamPublishing(owner, teamThumbnail, publishing);
					
					this.filePersistor.writeTeamPublishing(owner, teamThumbnail, publishing);
				}
				finally {
					synchronizer.unlock();
				}
			}
			finally {
				Tracer.pop(methodTraceState);
			}
		}
	}
}
