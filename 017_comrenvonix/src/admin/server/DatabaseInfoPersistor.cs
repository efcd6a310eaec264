/*
 * Reads, writes and deletes user, team, repository and publishing data through a DatabaseConnector
 * that the constructor creates and registers with the admin database. Most public methods bracket
 * their work with Tracer.push and Tracer.pop, and turn failures into a log entry plus a null,
 * false or no-op rather than an exception. Reads first resolve a user or team to its database ID,
 * then run select queries built from parallel arrays of tables, columns, condition columns and
 * values. Forwarding options are served from a keyed cache guarded by per-key synchronizers when
 * isInitialized is set, and from an in-memory map otherwise.
 */
namespace com.renvonix.admin.server
{
	using com.renvonix.acis;
	using com.renvonix.server;
	using com.renvonix.admin;
	using com.renvonix.repository;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
   using com.ms.vjsharp.lang;

	[JavaInterfaces("2;com/renvonix/admin/server/IDatabaseInfoPersistor;com/renvonix/admin/server/IDatabaseInfoConstants;")]
	public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants
	{
		/// <summary>
		/// Every map starts empty. The connector is built from the admin database's initialization
		/// string, so adminDatabase must be non-null. It is then registered under the same
		/// CONNECTION_IDENTIFIER it was created with.
		/// </summary>
		public DatabaseInfoPersistor(IAdminDatabase adminDatabase)
			
		{
			this.synchronizerFactory = new SynchronizerFactory();
			this.cache = new com.fenvovio.jgl.HashMap();
			this.userIDToEventMapMap = new com.fenvovio.jgl.HashMap();
			this.eventIDToStatusArrayMap = new com.fenvovio.jgl.HashMap();
			this.userToUserIDMap = new com.fenvovio.jgl.HashMap();
			this.teamThumbnailToTeamIDMap = new com.fenvovio.jgl.HashMap();
			this.userToForwardingOptionMap = new com.fenvovio.jgl.HashMap();
			this.userIDToUserMap = new com.fenvovio.jgl.HashMap();
			this.userIDToInfoMap = new com.fenvovio.jgl.HashMap();			
			this.adminDatabase = adminDatabase;
			connector = new DatabaseConnector(CONNECTION_IDENTIFIER, adminDatabase.getInitializationString(), CONNECTION_COUNT);
			adminDatabase.registerConnector(CONNECTION_IDENTIFIER, connector);
		}
		/// <summary>
		/// Reports true only when the ID lookup with a true flag yields a non-null ID. Any
		/// exception, including one from the lookup, yields false instead of propagating.
		/// </summary>
		public bool hasUserInfo(BoundUser owner)
			
		{
			object trace = Tracer.push(this, "hasUserInfo", new object[] { owner });
			try
			{
				return this.getUserIDForUser(owner, true) != null;
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				return false;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// The repository GUID's string form serves as the publishing entity ID, the same key
		/// writeRepositoryPublishing writes under. Any failure is logged and returns null.
		/// </summary>
		public Publishing3 readRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Guid ownerPrincipalID)
			
		{
			object trace = Tracer.push(this, "readRepositoryPublishing", new object[] { owner, repositoryIdentifier, ownerPrincipalID });
			try
			{
				string repositoryID = repositoryIdentifier.guid.ToString();
				return getPublishing3(repositoryID);
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				ApplicationContext.log("DatabaseInfoPersistor.readRepositoryPublishing: Could not read repository publishing for user: " + owner.toShortestString() + ", repositoryIdentifier: " + repositoryIdentifier);
				ApplicationContext.logException(t0);
				return null;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Returns null when the team ID cannot be resolved or a query fails. Otherwise it builds
		/// the team in two passes: members with their privileges, then roles and the members
		/// holding them.
		/// </summary>
		public Team3 readTeam(BoundUser owner, TeamThumbnail teamThumbnail)
			
		{
			object trace = Tracer.push(this, "readTeam", new object[] { owner, teamThumbnail });
			try
			{
				string teamID = getTeamIDForTeam(owner, teamThumbnail, true);
				if (teamID == null) return null;
				Team3 team = new Team3(teamThumbnail.getTeamName(), owner);
				{
					string query =
						createSelectStatement
						(										
							new string[] { "RenvonixServer_Team_To_Member" },
							new string[] { "memberID", "memberPrivileges" },
							new string[] { "teamID" },
							new string[] { teamID },
							null
						); 
					// Each record is an object array ordered like the requested columns: memberID
					// at index 0, memberPrivileges at index 1.
					com.fenvovio.jgl.Sequence records = getRecords(connector.execute(query));
					java.util.Enumeration recordEnumeration = records.elements();
					while (recordEnumeration.hasMoreElements())
					{
						object[] record = (object[]) recordEnumeration.nextElement();
						string linkID = (string) record[0];
						int memberPrivileges = ((java.lang.Integer) record[1]).intValue();
						// Each member is added in its own try, so a member ID that cannot be
						// resolved gives one warning and the remaining members still load.
						try
						{
							team.addMember(getUserForUserID(linkID), memberPrivileges);
						}
						catch (System.Exception e0)
						{
							java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
							ApplicationContext.advise("WARNING - DatabaseInfoPersistor.readTeam: Could not add member : " + linkID + " to team: " + teamThumbnail.getTeamName());
						}
					} 
				}
				{ 
					// The second condition compares Role.roleID with the qualified column
					// Role_To_Member.roleID rather than with a literal. The flag array holds one
					// entry per condition.
					string query =
						createSelectStatement
						(
							new string[] { "RenvonixServer_Role", "RenvonixServer_Role_To_Member" },
							new string[] { "roleName", "userID" },
							new string[] { "teamID", "RenvonixServer_Role" + QUALIFIER + "roleID" },
							new string[] { teamID, "RenvonixServer_Role_To_Member" + QUALIFIER + "roleID" },
							new bool[] { true, false }
						);
					com.fenvovio.jgl.Sequence records = getRecords(connector.execute(query));
					java.util.Enumeration recordEnumeration = records.elements();
					while (recordEnumeration.hasMoreElements())
					{
						object[] record = (object[]) recordEnumeration.nextElement();
						string roleName = (string) record[0];
						string roleMemberID = (string) record[1];
						// addRole runs for every row, before the null check. A role row with no
						// member still registers the role, and a role with two members arrives in
						// two rows, so addRole sees its name twice.
						team.addRole(roleName);
						// roleMemberID can be null here, so only rows carrying a member assign the
						// role to a user.
						if (roleMemberID != null)
						{
							try
							{
								BoundUser roleMember = getUserForUserID(roleMemberID);
								team.addRoleToMember(roleMember, roleName);
							}
							catch (System.Exception e0)
							{
								java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
								ApplicationContext.advise("WARNING - DatabaseInfoPersistor.readTeam: Could not add roleMemberID : " + roleMemberID + " to role: " + roleName + " of team: " + teamID);
							}
						} 
					} 
				} 
				return team;
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				ApplicationContext.log("DatabaseInfoPersistor.insertTeam: Could not insert team data for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
				ApplicationContext.logException(t0);
				return null;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Resolves the team ID with a false flag and passes it straight to getPublishing3;
		/// failures are logged and give null.
		/// </summary>
		public Publishing3 readTeamPublishing(BoundUser owner, TeamThumbnail teamThumbnail, Guid ownerPrincipalID)
			
		{
			object trace = Tracer.push(this, "readTeamPublishing", new object[] { owner, teamThumbnail, ownerPrincipalID });
			try
			{
				string teamID = getTeamIDForTeam(owner, teamThumbnail, false);
				return getPublishing3(teamID);
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				ApplicationContext.log("DatabaseInfoPersistor.readTeamPublishing: Could not read user publishing for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
				ApplicationContext.logException(t0);
				return null;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Builds a TeamSystemInfo holding the team's GUID and one (roleName, roleID) pair per role
		/// row. Any failure, including an unresolvable team ID, is logged and returns null.
		/// </summary>
		public TeamSystemInfo readTeamSystemInfo(BoundUser owner, TeamThumbnail teamThumbnail)
			
		{
			object trace = Tracer.push(this, "readTeamSystemInfo", new object[] { owner, teamThumbnail });
			try
			{
				TeamSystemInfo teamSystemInfo = new TeamSystemInfo();
				string teamID = getTeamIDForTeam(owner, teamThumbnail, false);
				teamSystemInfo.setTeamID(new Guid(teamID));
				string query =
					createSelectStatement
					(
						new string[] { "RenvonixServer_Role" },
						new string[] { "roleName", "roleID" },
						new string[] { "teamID" },
						new string[] { teamID },
						null
					);
				com.fenvovio.jgl.Sequence records = getRecords(connector.execute(query));
				int size = records.size();
				// The array is sized from the result count, so each row fills exactly one slot.
				// For example, three role rows give Pair[3] holding three (name, Guid) pairs in
				// enumeration order.
				com.fenvovio.jgl.Pair[] roleToRoleIDPairs = new com.fenvovio.jgl.Pair[size];
				int index = 0;
				java.util.Enumeration recordEnumeration = records.elements();
				while (recordEnumeration.hasMoreElements())
				{
					object[] record = (object[]) recordEnumeration.nextElement();
					string roleName = (string) record[0];
					Guid roleID = new Guid((string) record[1]);
					roleToRoleIDPairs[index++] = new com.fenvovio.jgl.Pair(roleName, roleID);
				}
				teamSystemInfo.setRoleToRoleIDPairs(roleToRoleIDPairs);
				return teamSystemInfo;
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				ApplicationContext.log("DatabaseInfoPersistor.readTeamSystemInfo: Could not read TeamSystemInfo for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
				ApplicationContext.logException(t0);
				return null;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Only AdminException is caught here, and only around the database step. Any other
		/// exception reaches the caller after the trace is popped.
		/// </summary>
		public java.lang.Integer readUserForwardingOptions(BoundUser owner)
			
		{
			object trace = Tracer.push(this, "readUserForwardingOptions", new object[] { owner });
			try
			{
				java.lang.Integer forwardingOption = null;
				if (isInitialized)
				{
					CacheKey cacheKey = new CacheKey(owner.ToString(), ID_USER_FORWARDING);
					// The synchronizer is tied to this cache key, and the read lock covers only
					// the cache lookup. It is released before any database work begins.
					Synchronizer synchronizer = synchronizerFactory.getSynchronizer(cacheKey);
					synchronizer.lockRead();
					try
					{
						DecayingReference decayingReference = (DecayingReference) cache.get(cacheKey);
						forwardingOption = (decayingReference != null) ? (java.lang.Integer) decayingReference.getReferent() : null;
						// A cached non-null Integer short-circuits the method; a missing or
						// cleared reference falls through to the database.
						if (forwardingOption != null) return forwardingOption;
					}
					finally
					{
						synchronizer.unlock();
					}
					try
					{
						// If resolving the user ID throws AdminException, the query below is
						// skipped and the method returns null.
						string userID = getUserIDForUser(owner, false);
						{
							string query = createSelectStatement(new string[] {"RenvonixServer_User"}, new string[] { "userForwardingOptions" }, new string[] { "userName" }, new string[] { owner.ToString() }, null);
							com.fenvovio.jgl.Array result = getRecords(connector.execute(query));
							// An empty result leaves forwardingOption null and caches nothing, so
							// the next call queries the database again.
							if (!result.isEmpty())
							{
								object[] first = (object[]) result.at(0);
								forwardingOption = ((java.lang.Integer) first[0]);
								cache.put(cacheKey, newCacheReference(cacheKey, forwardingOption));
							} 
						} 
					}
					catch (AdminException)
					{
					}
					return forwardingOption;
				} 
				else
				{
					// Without initialization only the in-memory map is used. A stored -1
					// (FORWARDING_OPTION_UNDEFINED) is returned as null, so callers cannot tell it
					// apart from a missing entry.
					forwardingOption = (java.lang.Integer) userToForwardingOptionMap.get(owner);
					return ((forwardingOption != null) && (forwardingOption.intValue() != FORWARDING_OPTION_UNDEFINED)) ? forwardingOption : null;
				} 
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Looks up the user ID with a false flag and reads that ID's publishing; failures are
		/// logged and return null.
		/// </summary>
		public Publishing3 readUserPublishing(BoundUser owner, Guid userPrincipalID)
			
		{		   
			object trace = Tracer.push(this, "readUserPublishing", new object[] { owner, userPrincipalID });
			try
			{
				string userID = getUserIDForUser(owner, false);
				return getPublishing3(userID);
			}
			catch (System.Exception e0)
			{
				java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
				ApplicationContext.log("DatabaseInfoPersistor.readUserPublishing: Could not read user publishing for user: " + owner.toShortestString());
				ApplicationContext.logException(t0);
				return null;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Returns null when the user ID is not found. The core step creates the UserSystemInfo,
		/// and the later steps add contacts, appointments, repositories and teams to it in that
		/// order.
		/// </summary>
		public UserSystemInfo readUserSystemInfo(BoundUser owner)
			
		{
			object trace = Tracer.push(this, "readUserSystemInfo", new object[] { owner });
			try
			{
				ApplicationContext.advise("Started reading UserSystemInfo from database for user: " + owner.toShortestString());
				UserSystemInfo userInfo = null;
				try
				{
					string userID = getUserIDForUser(owner, false);
					if (userID == null) return null;
					userInfo = collectUserInfoCore(userID);
					collectUserInfoContacts(userInfo);
					collectUserInfoAppointments(userInfo);
					collectUserInfoRepositories(userInfo);
					collectUserInfoTeams(userInfo);
				}
				catch (System.Exception e0)
				{
					// userInfo is already assigned once the core step succeeds. A failure in a
					// later step therefore still returns the object, holding whatever the earlier
					// steps added.
					java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
					ApplicationContext.log("DatabaseInfoPersistor.readUserSystemInfo: Could not read UserSystemInfo for user: " + owner.toShortestString());
					ApplicationContext.logException(t0);
				}
				finally
				{
					// The finishing advise also runs on the early null return, so start and finish
					// messages always appear in pairs.
					ApplicationContext.advise("Finished reading UserSystemInfo from database for user: " + owner.toShortestString());
				} 
				return userInfo;
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Does nothing when the team cannot be resolved. Otherwise it queues every delete and
		/// sends them to the connector in one execute call. Failures are logged and never thrown.
		/// </summary>
		public void removeTeam(BoundUser owner, TeamThumbnail teamThumbnail)
			
		{
			object trace = Tracer.push(this, "removeTeam", new object[] { owner, teamThumbnail });
			try
			{
				try
				{
					string teamID = getTeamIDForTeam(owner, teamThumbnail, true);
					if (teamID == null) return;
					com.fenvovio.jgl.Array commands = new com.fenvovio.jgl.Array();
					// Role IDs must be read before any delete is queued. Role-to-member rows are
					// keyed by roleID, not teamID, so they cannot be found once the
					// RenvonixServer_Role rows are gone.
					string roleIDQuery = createSelectStatement(new string[] { "RenvonixServer_Role" },  new string[] { "roleID" }, new string[] { "teamID" }, new string[] { teamID }, null);
					java.util.Enumeration roleIDs = getRecords(connector.execute(roleIDQuery)).elements();
					while (roleIDs.hasMoreElements())
					{
						object[] roleIDRecord = (object[]) roleIDs.nextElement();
						string roleID = (string) roleIDRecord[0];
						// One delete is queued per role. For example, a team with two roles queues
						// two Role_To_Member deletes plus the six fixed deletes below, eight
						// commands in all.
						commands.add(createDeleteStatement("RenvonixServer_Role_To_Member", new string[] { "roleID" }, new string[] { roleID }));
					} 
					// Child rows are queued before their parents: roles, then team memberships,
					// then the team, then principal links before publishing. Publishing rows are
					// keyed by the team ID as entityID, the same key readTeamPublishing reads.
					commands.add(createDeleteStatement("RenvonixServer_Role", new string[] { "teamID" }, new string[] { teamID }));
					commands.add(createDeleteStatement("RenvonixServer_Team_To_Member", new string[] { "teamID" }, new string[] { teamID }));
					commands.add(createDeleteStatement("RenvonixServer_Team" , new string[] { "teamID" }, new string[] { teamID }));
					commands.add(createDeleteStatement("RenvonixServer_Publishing_to_Principal", new string[] { "entityID" }, new string[] { teamID }));
					commands.add(createDeleteStatement("RenvonixServer_Publishing", new string[] { "entityID" }, new string[] { teamID }));
					connector.execute(commands);
				}
				catch (System.Exception e0)
				{
					java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
					ApplicationContext.log("DatabaseInfoPersistor.insertTeam: Could not insert team data for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
					ApplicationContext.logException(t0);
				}
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		/// <summary>
		/// Writes under the repository GUID string, the key readRepositoryPublishing reads back.
		/// Errors are logged rather than returned to the caller.
		/// </summary>
		public void writeRepositoryPublishing(BoundUser owner, RepositoryIdentifier repositoryIdentifier, Publishing3 publishing)
			
		{
			object trace = Tracer.push(this, "writeRepositoryPublishing", new object[] { owner, repositoryIdentifier, publishing });
			try
			{
				try
				{
					writePublishing3(repositoryIdentifier.guid.ToString(), publishing);
				}
				catch (System.Exception e0)
				{
					java.lang.Throwable t0 = ThrowableWrapper.wrapThrowable(e0);
					ApplicationContext.log("DatabaseInfoPersistor.writeRepositoryPublishing: Could not write repository publishing for user: " + owner.toShortestString() + ", repositoryIdentifier: " + repositoryIdentifier.ToString());
					ApplicationContext.logException(t0);
				}
			}
			finally
			{
				Tracer.pop(trace);
			}
		}
		
		private const int CONNECTION_COUNT = 10;
		/// <summary>
		/// Names the connector both when it is created and when it is registered with the admin
		/// database.
		/// </summary>
		private const string CONNECTION_IDENTIFIER = "Persistor";
		/// <summary>
		/// Joins a table name to a column name in queries, for example
		/// "RenvonixServer_Role.roleID".
		/// </summary>
		private const string QUALIFIER = ".";
		private const string UNICODE_IDENTIFIER = "N";
		private const string TRUE = "1";
		private const string FALSE = "0";
		private const string APPOINTMENT_TYPE_REQUEST = "1";
		private const string APPOINTMENT_TYPE_INVITE = "2";
		private const string PUBLISHING_TYPE_USER = "1";
		private const string PUBLISHING_TYPE_TEAM = "2";
		private const string PUBLISHING_TYPE_REPOSITORY = "3";
		private const string PUBLISHING_TYPE_APPT_REQUEST = "4";
		private const string PUBLISHING_TYPE_APPT_INVITE = "5";
		/// <summary>
		/// These values form the second part of a CacheKey, so one string key can hold separate
		/// entries. readUserForwardingOptions pairs the user's string with ID_USER_FORWARDING.
		/// </summary>
		private const int ID_BOUND_USER = 0;
		private const int ID_TEAM_THUMBNAIL = 1;
		private const int ID_USER_FORWARDING = 2;
		private const string NULL_REMINDER = "0";
		/// <summary>
		/// Sentinel in userToForwardingOptionMap that readUserForwardingOptions reports as no
		/// option (null).
		/// </summary>
		private const int FORWARDING_OPTION_UNDEFINED = -1;
		private const long RUNTIME_DECAY_TIME = 600000L;
		private const long STARTUP_DECAY_TIME = 1800000L;
		/// <summary>
		/// Hands out the Synchronizer for a given CacheKey, which guards reads of that entry in
		/// cache.
		/// </summary>
		private readonly SynchronizerFactory synchronizerFactory;
		private readonly IAdminDatabase adminDatabase;
		private readonly DatabaseConnector connector;
		/// <summary>
		/// Starts false. It selects the cache-and-database path over the map-only path in
		/// readUserForwardingOptions.
		/// </summary>
		private bool isInitialized;

		// Cache Maps
		private readonly com.fenvovio.jgl.HashMap cache;
		private readonly com.fenvovio.jgl.HashMap userIDToEventMapMap;
		private readonly com.fenvovio.jgl.HashMap eventIDToStatusArrayMap;
		private readonly com.fenvovio.jgl.HashMap userToUserIDMap;
		private readonly com.fenvovio.jgl.HashMap teamThumbnailToTeamIDMap;
		/// <summary>
		/// Read by readUserForwardingOptions when isInitialized is false; its values are
		/// java.lang.Integer.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap userToForwardingOptionMap;
		private readonly com.fenvovio.jgl.HashMap userIDToUserMap;
		private readonly com.fenvovio.jgl.HashMap userIDToInfoMap;
	}
}
