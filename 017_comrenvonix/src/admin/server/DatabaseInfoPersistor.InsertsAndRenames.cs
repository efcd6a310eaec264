/*
 * Writes user, team, publishing, repository, calendar and contact data through the shared
 * connector, and keeps the IDs and event data it writes in lookup state for later calls. Most
 * methods build SQL strings with createInsertStatement, createUpdateStatement or
 * createDeleteStatement, collect them in a jgl Array, and hand the whole list to connector.execute
 * in a single call at the end. Every method except printProfilingInfo pushes a Tracer token and
 * pops it in a finally block. The database methods catch System.Exception, log it and return
 * without rethrowing, so callers get no failure signal. insertTeam and insertUserSystemInfo record
 * the new ID in the cache or in a plain map depending on isInitialized, and setCalendar replaces
 * its per-user event map after a successful execute.
 */
namespace com.renvonix.admin.server
{
    using System;
    
    using Enumeration = java.util.Enumeration;
    
    public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants
    {
        /// <summary>
        /// Builds one team row, one member row for each member whose lookups succeed, one row for
        /// each role listed in teamSystemInfo, and one role-to-member row for each member holding a
        /// listed role, then executes them together. If anything for a member throws, a warning is
        /// logged and the loop moves on, and any row already added for that member stays in the
        /// list. Example: members A (roles x, y) and B (role x), listed roles x and z: rows Team,
        /// A, B, role x, x-&gt;A, x-&gt;B, role z; y is dropped.
        /// </summary>
        public void insertTeam(com.renvonix.admin.BoundUser owner, com.renvonix.admin.TeamThumbnail teamThumbnail, com.renvonix.admin.Team3 team, com.renvonix.admin.server.TeamSystemInfo teamSystemInfo)
        {
            // The token is pushed before the outer try and popped in its finally, so every exit,
            // including a logged failure, unwinds the trace.
            object traceToken = com.renvonix.utils.Tracer.push(this, "insertTeam", new object[] {owner, teamThumbnail, team, teamSystemInfo});
            try
            {
                try
                {
                    // A throw here skips the member catch and lands in the outer catch, so nothing
                    // is executed for this team.
                    String ownerUserID = this.getUserIDForUser(owner, false);
                    // The same teamIDString goes into the team, member and role rows, which ties
                    // all rows of one call to one team.
                    string teamIDString = teamSystemInfo.getTeamID().ToString();
                    // Statements only accumulate here and reach the database in the single execute
                    // call below.
                    com.fenvovio.jgl.Array statements = new com.fenvovio.jgl.Array();
                    statements.add(this.createInsertStatement("RenvonixServer_Team", new string[] {"teamID", "teamName", "ownerID"}, new string[] {teamIDString, teamThumbnail.getTeamName(), ownerUserID}));
                    // Maps a role name to the set of member user IDs that hold it. The member loop
                    // fills it and the role loop reads it, so the two loops must run in this
                    // order.
                    com.fenvovio.jgl.HashMap roleNameToUserIDSetMap = new com.fenvovio.jgl.HashMap();
                    Enumeration memberElements = team.getMembers().elements();
                    while (memberElements.hasMoreElements())
                    {
                        BoundUser member = (BoundUser)memberElements.nextElement();
                        try
                        {
                            String memberUserID = this.getUserIDForUser(member, false);
                            int memberPrivileges = team.getPrivileges(member);
                            statements.add(this.createInsertStatement("RenvonixServer_Team_To_Member", new string[] {"teamID", "memberID", "memberPrivileges"}, new string[] {teamIDString, memberUserID, System.Convert.ToString(memberPrivileges)}));
                            Enumeration memberRoleElements = team.getRolesForMember(member).elements();
                            while (memberRoleElements.hasMoreElements())
                            {
                                string memberRole = (string)memberRoleElements.nextElement();
                                // The first sighting of a role creates a new set. The put below
                                // runs on every pass, and for a known role it stores the same set
                                // object again, so the map stays consistent.
                                com.fenvovio.jgl.HashSet userIDSet = (com.fenvovio.jgl.HashSet)roleNameToUserIDSetMap.get(memberRole);
                                if (userIDSet == null)
                                {
                                    userIDSet = new com.fenvovio.jgl.HashSet();
                                }
                                
                                // Because this is a set, a member that reports the same role twice
                                // yields only one role-to-member row.
                                userIDSet.add(memberUserID);
                                roleNameToUserIDSetMap.put(memberRole, userIDSet);
                            }
                        }
                        catch (System.Exception)
                        {
                            // The catch takes any exception from this member's lookups, and the
                            // insert continues with the remaining members.
                            com.renvonix.utils.ApplicationContext.advise(new System.Text.StringBuilder().Append("WARNING: ").Append(member).Append(" in ").Append(owner).Append("'s ").Append(teamThumbnail.getTeamName()).Append(" team does not exist").ToString());
                        }
                    }

                    Enumeration teamRoleNameElements = teamSystemInfo.getRoleNames().elements();
                    while (teamRoleNameElements.hasMoreElements())
                    {
                        string teamRoleName = (string)teamRoleNameElements.nextElement();
                        // roleIDString is used both for the role row and for every role-to-member
                        // row of that role.
                        string roleIDString = (teamSystemInfo.getRoleID(teamRoleName)).ToString();
                        statements.add(this.createInsertStatement("RenvonixServer_Role", new string[] {"roleID", "teamID", "roleName"}, new string[] {roleIDString, teamIDString, teamRoleName}));
                        // Only roles named in teamSystemInfo get rows. A role held by a member but
                        // not listed in getRoleNames has its user IDs collected in the map and
                        // then dropped. A listed role that no member holds gets a
                        // RenvonixServer_Role row and no member rows.
                        com.fenvovio.jgl.HashSet userIDSet = (com.fenvovio.jgl.HashSet)roleNameToUserIDSetMap.get(teamRoleName);
                        if (userIDSet != null)
                        {
                            for (Enumeration e = userIDSet.elements(); e.hasMoreElements(); )
                            {
                                statements.add(this.createInsertStatement("RenvonixServer_Role_To_Member", new string[] {"roleID", "userID"}, new string[] {roleIDString, (string)e.nextElement()}));
                            }
                        }
                    }

                    // The ID is recorded below only if this call returns normally, because a throw
                    // jumps to the outer catch.
                    this.connector.execute(statements);

                    // Before initialization the ID goes into teamThumbnailToTeamIDMap. Afterwards
                    // it goes into the cache under the thumbnail's string form with second
                    // argument 1, where insertUserSystemInfo uses 0.
                    if (this.isInitialized)
                    {
                        CacheKey cacheKey = new CacheKey(teamThumbnail.ToString(), 1);
                        this.cache.put(cacheKey, this.newCacheReference(cacheKey, teamIDString));
                    }
                    else
                    {
                        this.teamThumbnailToTeamIDMap.add(teamThumbnail, teamIDString);
                    }
                }
                catch (System.Exception exception)
                {
                    // Wraps the caught exception as a java Throwable so that it can be passed to
                    // logException.
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.insertTeam: Could not insert team data for user: ").Append(owner.toShortestString()).Append(", team name: ").Append(teamThumbnail.getTeamName()).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Looks up the team ID and delegates the writing to insertPublishing3 with "2".
        /// insertUserPublishing passes a user ID and "1" to the same helper.
        /// </summary>
        public void insertTeamPublishing(com.renvonix.admin.BoundUser owner, com.renvonix.admin.TeamThumbnail teamThumbnail, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "insertTeamPublishing", new object[] {owner, teamThumbnail, publishing});
            try
            {
                try
                {
                    // If this lookup throws, insertPublishing3 is not called, and the log names
                    // the owner and the team.
                    String teamID = this.getTeamIDForTeam(owner, teamThumbnail, false);
                    this.insertPublishing3(teamID, publishing, "2");
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.insertTeamPublishing: Could not insert team publishing for user: ").Append(owner.toShortestString()).Append(", team name: ").Append(teamThumbnail.getTeamName()).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Same shape as insertTeamPublishing, but it is keyed by the owner's user ID and passes
        /// "1".
        /// </summary>
        public void insertUserPublishing(com.renvonix.admin.BoundUser owner, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "insertUserPublishing", new object[] {owner, publishing});
            try
            {
                try
                {
                    String userID = this.getUserIDForUser(owner, false);
                    this.insertPublishing3(userID, publishing, "1");
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.insertUserPublishing: Could not insert user publishing for user: ").Append(owner.toShortestString()).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Writes one RenvonixServer_User row and one active repository row per owned repository,
        /// executes them together, and then records the user ID. The user row has four fixed
        /// columns plus two columns for each well-known property the user has.
        /// </summary>
        public void insertUserSystemInfo(com.renvonix.admin.BoundUser owner, com.renvonix.admin.server.UserSystemInfo userSystemInfo)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "insertUserSystemInfo", new object[] {owner, userSystemInfo});
            try
            {
                try
                {
                    string userIDString = userSystemInfo.getUserID().ToString();
                    com.fenvovio.jgl.Array statements = new com.fenvovio.jgl.Array();
                    UserProperties userProperties = userSystemInfo.getProperties();
                    com.fenvovio.jgl.Array wellKnownUserProperties = new com.fenvovio.jgl.Array();
                    // Only properties for which getProperty returns non-null get columns, so the
                    // column set varies from user to user. Their order follows
                    // WELL_KNWON_PROPERTIES.
                    UserPropertyDefinition[] userPropertyDefinitions = UserPropertyDefinition.WELL_KNWON_PROPERTIES;
                    for (int i = 0; i < userPropertyDefinitions.Length; ++i)
                    {
                        UserProperty property = userProperties.getProperty(userPropertyDefinitions[i]);
                        if (property != null)
                        {
                            wellKnownUserProperties.add(new UserPropertyWrapper(property));
                        }
                    }

                    // Example: if 3 well-known properties are present, numColumns = 4 + 3 * 2 =
                    // 10.
                    int numColumns = 4 + (wellKnownUserProperties.size() * 2);
                    string[] columns = new string[numColumns];
                    string[] values = new string[numColumns];
                    int index = 0;

                    columns[index++] = "userID";
                    columns[index++] = "userName";
                    columns[index++] = "userType";
                    columns[index++] = "userPrivileges";

                    // Columns and values are filled in two separate passes over the same list.
                    // Each value lines up with its column only because both passes walk
                    // wellKnownUserProperties in the same order and write two slots per wrapper in
                    // matching order.
                    Enumeration enumeration = wellKnownUserProperties.elements();
                    while (enumeration.hasMoreElements())
                    {
                        UserPropertyWrapper wrapper = (UserPropertyWrapper)enumeration.nextElement();
                        columns[index++] = wrapper.columnName;
                        columns[index++] = wrapper.attributeColumnName;
                    }

                    // Resetting index starts the values at position 0, aligned with the columns.
                    index = 0;
                    values[index++] = userIDString;
                    // userName is owner.ToString(), the same string used for the cache key below.
                    values[index++] = owner.ToString();
                    values[index++] = System.Convert.ToString(userSystemInfo.getUserType());
                    values[index++] = System.Convert.ToString(userSystemInfo.getUserPrivileges());

                    enumeration = wellKnownUserProperties.elements();
                    while (enumeration.hasMoreElements())
                    {
                        UserPropertyWrapper wrapper = (UserPropertyWrapper)enumeration.nextElement();
                        values[index++] = wrapper.value;
                        values[index++] = System.Convert.ToString(wrapper.attributes);
                    }

                    statements.add(this.createInsertStatement("RenvonixServer_User", columns, values));

                    Enumeration repositoryIdentifierElements = userSystemInfo.getOwnedRepositoryIdentifiers().elements();
                    while (repositoryIdentifierElements.hasMoreElements())
                    {
                        com.renvonix.repository.RepositoryIdentifier repositoryIdentifier = (com.renvonix.repository.RepositoryIdentifier)repositoryIdentifierElements.nextElement();
                        // Each repository is inserted with isActive "1" and ownerID set to this
                        // user. removeOwnedRepository later sets isActive to "0" instead of
                        // deleting the row.
                        statements.add(this.createInsertStatement("RenvonixServer_Repository", new string[] {"repositoryID", "name", "V3Name", "type", "isActive", "ownerID"}, new string[] {repositoryIdentifier.guid.ToString(), repositoryIdentifier.name, repositoryIdentifier.v3Name, System.Convert.ToString(repositoryIdentifier.type), "1", userIDString}));
                    }

                    this.connector.execute(statements);

                    // The same cache-or-map split as insertTeam, but keyed by the owner with
                    // second argument 0.
                    if (this.isInitialized)
                    {
                        CacheKey cacheKey = new CacheKey(owner.ToString(), 0);
                        this.cache.put(cacheKey, this.newCacheReference(cacheKey, userIDString));
                    }
                    else
                    {
                        this.userToUserIDMap.add(owner, userIDString);
                    }
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.insertUserSystemInfo: Could not insert UserSystemInfo for user: ").Append(owner.toShortestString()).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// For each user in the map, writes the calendar and three user sets through the setters,
        /// in the order shown. If one call throws, the remaining calls for that user are skipped
        /// and the failure is logged.
        /// </summary>
        public void persistFromFile(com.fenvovio.jgl.HashMap userToInfoMap)
        {
            // The trace receives the literal string "userToInfoMap" rather than the map.
            object traceToken = com.renvonix.utils.Tracer.push(this, "persistFromFile", new object[] {"userToInfoMap"});
            try
            {
                com.fenvovio.jgl.ForwardIterator iterator = userToInfoMap.start();
                while (!iterator.atEnd())
                {
                    com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.get();
                    BoundUser key = (BoundUser)pair.first;
                    UserSystemInfo value = (UserSystemInfo)pair.second;
                    try
                    {
                        this.setCalendar(key, value.getCalendar());
                        this.setUserContactSet(key, value.getContactSet());
                        this.setUserBlockedUserSet(key, value.getBlockedUserSet());
                        this.setUserAddedToContactSet(key, value.getAddedToContactSet());
                    }
                    catch (System.Exception exception)
                    {
                        java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                        com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.persistFromFile: Could not persist UserSystemInfo for user: ").Append(key.toShortestString()).ToString());
                        com.renvonix.utils.ApplicationContext.logException(e);
                    }

                    // advance sits outside the try, so the loop moves to the next user even after
                    // a failure.
                    iterator.advance();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Prints the sizes of the cache and the two calendar maps to standard output. It has no
        /// trace token and no catch.
        /// </summary>
        public void printProfilingInfo()
        {
            java.lang.System.@out.println("DatabaseInfoPersistor::cache.size                      = " + this.cache.size());
            java.lang.System.@out.println("DatabaseInfoPersistor::userIDToEventMapMap.size        = " + this.userIDToEventMapMap.size());
            java.lang.System.@out.println("DatabaseInfoPersistor::eventIDToStatusArrayMap.size    = " + this.eventIDToStatusArrayMap.size());
        }

        /// <summary>
        /// Marks the repository inactive by its guid only. owner appears only in the error log.
        /// </summary>
        public void removeOwnedRepository(com.renvonix.admin.BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "removeOwnedRepository", new object[] {owner, repositoryIdentifier});
            try
            {
                try
                {
                    // The row stays in RenvonixServer_Repository with isActive "0".
                    string sql = this.createUpdateStatement("RenvonixServer_Repository", new string[] {"isActive"}, new string[] {"0"}, new string[] {"repositoryID"}, new string[] {repositoryIdentifier.guid.ToString()});
                    this.connector.execute(sql);
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.removeOwnedRepository: Could not remove owned repository for user: ").Append(owner.toShortestString()).Append(", repositoryIdentifier: ").Append(repositoryIdentifier).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Updates only the name column of the row matched by the current guid. The guid, V3Name
        /// and type of newIdentifier are not written, and owner appears only in the error log.
        /// </summary>
        public void renameRepository(com.renvonix.admin.BoundUser owner, com.renvonix.repository.RepositoryIdentifier currentIdentifier, com.renvonix.repository.RepositoryIdentifier newIdentifier)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "renameRepository", new object[] {owner, currentIdentifier, newIdentifier});
            try
            {
                try
                {
                    string sql = this.createUpdateStatement("RenvonixServer_Repository", new string[] {"name"}, new string[] {newIdentifier.name}, new string[] {"repositoryID"}, new string[] {currentIdentifier.guid.ToString()});
                    this.connector.execute(sql);
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log(new System.Text.StringBuilder().Append("DatabaseInfoPersistor.renameRepository: Could not set rename repository for user: ").Append(owner.toShortestString()).Append(", currentIdentifier: ").Append(currentIdentifier).Append(", newIdentifier: ").Append(newIdentifier).ToString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Replaces the user's calendar in full. It deletes the attendee statuses this user
        /// organized, the events where the user is an attendee, and the publishing rows of events
        /// remembered from the previous call. It then appends the insert statements for each
        /// current event and executes everything in one list.
        /// </summary>
        public void setCalendar(com.renvonix.admin.BoundUser owner, com.renvonix.admin.server.SystemUserCalendar calendar)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "setCalendar", new object[] {owner, calendar});
            try
            {
                try
                {
                    String ownerUserID = this.getUserIDForUser(owner, false);
                    com.fenvovio.jgl.HashMap eventIDToArraySetMap = new com.fenvovio.jgl.HashMap();
                    com.fenvovio.jgl.HashMap statuses = new com.fenvovio.jgl.HashMap();
                    com.fenvovio.jgl.Array statements = new com.fenvovio.jgl.Array();

                    // These deletes come before any insert in the list, so the owner's old rows
                    // are targeted before the new ones are added.
                    statements.add(this.createDeleteStatement("RenvonixServer_AppointmentAttendeeStatus", new string[] {"organizerID"}, new string[] {ownerUserID}));
                    statements.add(this.createDeleteStatement("RenvonixServer_AppointmentEvent", new string[] {"attendeeUserID"}, new string[] {ownerUserID}));

                    // Holds the event map stored by this user's last successful setCalendar, whose
                    // values are event ID strings. It is null on the first call or after a
                    // calendar with no events, and then no publishing rows are deleted.
                    com.fenvovio.jgl.HashMap previousEventIDMap = (com.fenvovio.jgl.HashMap)this.userIDToEventMapMap.get(ownerUserID);
                    if (previousEventIDMap != null)
                    {
                        for (Enumeration enumeration = previousEventIDMap.elements(); enumeration.hasMoreElements(); )
                        {
                            string eventIDString = (string)enumeration.nextElement();
                            statements.add(this.createDeleteStatement("RenvonixServer_Publishing_to_Principal", new string[] {"entityID"}, new string[] {eventIDString}));
                            statements.add(this.createDeleteStatement("RenvonixServer_Publishing", new string[] {"entityID"}, new string[] {eventIDString}));
                        }
                    }

                    for (Enumeration enumeration = calendar.getEvents().elements(); enumeration.hasMoreElements(); )
                    {
                        // createCalendarInsertStatements returns the statements for one event and
                        // also adds entries to eventIDToArraySetMap and statuses, which are used
                        // after execute.
                        com.fenvovio.jgl.Sequence eventStatements = this.createCalendarInsertStatements(ownerUserID, (SystemCalendarEvent2)enumeration.nextElement(), eventIDToArraySetMap, statuses);
                        for (Enumeration e = eventStatements.elements(); e.hasMoreElements(); )
                        {
                            statements.add(e.nextElement());
                        }
                    }

                    // The in-memory maps are updated only after this returns. If it throws, the
                    // old event map stays, and the next call deletes those events' publishing rows
                    // again.
                    this.connector.execute(statements);

                    com.fenvovio.jgl.ForwardIterator iterator = statuses.start();
                    while (!iterator.atEnd())
                    {
                        com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.get();
                        // put overwrites the status entry for an event ID already present. Entries
                        // for events that no longer exist are not removed here.
                        this.eventIDToStatusArrayMap.put(pair.first, pair.second);
                        iterator.advance();
                    }

                    // The old entry is always removed, and a new one is stored only when there are
                    // events, so a user with an empty calendar has no entry.
                    this.userIDToEventMapMap.remove(ownerUserID);
                    if (!eventIDToArraySetMap.isEmpty())
                    {
                        this.userIDToEventMapMap.put(ownerUserID, eventIDToArraySetMap);
                    }
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.setCalendar: Could set calendar for user: " + owner.toShortestString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Replaces the owner's added-to-contact rows: one delete for all of the owner's rows, then
        /// one insert for each contact whose user ID lookup succeeds. A contact whose lookup fails
        /// is reported and skipped. An empty set leaves only the delete, which clears the list.
        /// </summary>
        public void setUserAddedToContactSet(com.renvonix.admin.BoundUser owner, com.fenvovio.jgl.HashSet addedToContactSet)
        {
            object traceToken = com.renvonix.utils.Tracer.push(this, "setUserAddedToContactSet", new object[] {owner, addedToContactSet});
            try
            {
                try
                {
                    // If the owner lookup throws, nothing is executed and the existing rows stay.
                    String ownerUserID = this.getUserIDForUser(owner, false);
                    com.fenvovio.jgl.Array statements = new com.fenvovio.jgl.Array();

                    statements.add(this.createDeleteStatement("RenvonixServer_User_To_AddedToContactUser", new string[] {"userID"}, new string[] {ownerUserID}));
                    Enumeration enumeration = addedToContactSet.elements();
                    while (enumeration.hasMoreElements())
                    {
                        BoundUser addedToContact = (BoundUser)enumeration.nextElement();
                        try
                        {
                            String addedToContactUserID = this.getUserIDForUser(addedToContact, false);
                            statements.add(this.createInsertStatement("RenvonixServer_User_To_AddedToContactUser", new string[] {"userID", "addedToContactID"}, new string[] {ownerUserID, addedToContactUserID}));
                        }
                        catch (System.Exception)
                        {
                            com.renvonix.utils.ApplicationContext.advise(new System.Text.StringBuilder().Append("WARNING: ").Append(addedToContact).Append(" in ").Append(owner).Append("'s added to contact list does not exist").ToString());
                        }
                    }

                    // The delete and the inserts go to the connector together in this single call.
                    this.connector.execute(statements);
                }
                catch (System.Exception exception)
                {
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.setUserAddedToContactSet: Could set added to contacts for user: " + owner.toShortestString());
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
    }
}
