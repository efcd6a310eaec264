/*
 * Writes team membership and roles, user and team publishing, and owned repositories as SQL
 * statements run through the shared connector, and reads publishing and role rows back while the
 * server restores its state at startup. Write methods first resolve the stored ID of the user or
 * team, then build statements with the create*Statement helpers and execute them, logging failures
 * instead of throwing. During restoration, collectAllTeamSystemInfo and collectAllUsersSystemInfo
 * read instance lookup maps such as teamThumbnailToTeamIDMap and userIDToInfoMap. endRestoration
 * then copies the lookup maps into the cache, sets isInitialized and clears them, so the collect
 * methods must run before it.
 */
namespace com.renvonix.admin.server
{
    using System;

    // Class com.renvonix.admin.server.DatabaseInfoPersistor

    public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants
    {
        /// <summary>
        /// Replaces a team's stored membership and roles with one batch of statements, run in a
        /// single connector.execute call. The batch first deletes every member row of the team,
        /// then the role-member rows of each old role, then the old role rows. It then inserts one
        /// member row per resolvable member and one role row per role name in teamSystemInfo. Last
        /// it adds link rows joining each role to the members who hold it.
        /// </summary>
        public void writeTeam(com.renvonix.admin.BoundUser owner, com.renvonix.admin.TeamThumbnail teamThumbnail, com.renvonix.admin.Team3 team, com.renvonix.admin.server.TeamSystemInfo teamSystemInfo, com.fenvovio.jgl.HashSet oldRolesGuidSet)
        {
            // The matching Tracer.pop is in the finally block, so the trace stack stays balanced
            // even when an exception escapes.
            object traceContext = com.renvonix.utils.Tracer.push(this, "writeTeam", new object[] { owner, teamThumbnail, team });
            try
            {
                try
                {
                    // If the team ID cannot be resolved, the outer catch logs the failure and no
                    // statement is executed.
                    string teamID = this.getTeamIDForTeam(owner, teamThumbnail, false);
                    com.fenvovio.jgl.Array statements = new com.fenvovio.jgl.Array();
                    // Deleting every member row first makes the inserts below replace the stored
                    // membership instead of adding to it.
                    statements.add(this.createDeleteStatement("RenvonixServer_Team_To_Member", new System.String[] { "teamID" }, new System.String[] { teamID }));
                    // The old role GUIDs are walked twice. This pass removes the role-member link
                    // rows, and the second pass removes the role rows, so link rows are always
                    // queued before the role they name. With two old roles the batch gains four
                    // deletes.
                    java.util.Enumeration rolesGuidElem = oldRolesGuidSet.elements();
                    while (rolesGuidElem.hasMoreElements())
                    {
                        com.renvonix.utils.Guid roleGuid = (com.renvonix.utils.Guid)rolesGuidElem.nextElement();
                        statements.add(this.createDeleteStatement("RenvonixServer_Role_To_Member", new System.String[] { "roleID" }, new System.String[] { roleGuid.ToString() }));
                    }
                    rolesGuidElem = oldRolesGuidSet.elements();
                    while (rolesGuidElem.hasMoreElements())
                    {
                        com.renvonix.utils.Guid roleGuid = (com.renvonix.utils.Guid)rolesGuidElem.nextElement();
                        statements.add(this.createDeleteStatement("RenvonixServer_Role", new System.String[] { "roleID" }, new System.String[] { roleGuid.ToString() }));
                    }
                    // Maps each role name to the set of user IDs holding it. The map is filled
                    // while members are walked and read later when role rows are written, because
                    // role IDs come from teamSystemInfo and not from the members.
                    com.fenvovio.jgl.HashMap roleToUserIDSetMap = new com.fenvovio.jgl.HashMap();
                    java.util.Enumeration memberElem = team.getMembers().elements();
                    int privileges = 0;
                    string roleName = "";
                    java.util.Enumeration roleElem;
                    while (memberElem.hasMoreElements())
                    {
                        com.renvonix.admin.BoundUser member = (com.renvonix.admin.BoundUser)memberElem.nextElement();
                        // A failure for one member, such as an unresolvable user ID, only logs a
                        // warning and the loop moves on to the next member. Statements already
                        // queued for that member before the failure stay in the batch.
                        try
                        {
                            string userID = this.getUserIDForUser(member, false);
                            privileges = team.getPrivileges(member);
                            // Privileges are stored as a decimal string, so a value of 5 is
                            // written as "5".
                            statements.add(this.createInsertStatement("RenvonixServer_Team_To_Member", new System.String[] { "teamID", "memberID", "memberPrivileges" }, new System.String[] { teamID, userID, System.Convert.ToString(privileges) }));
                            roleElem = team.getRolesForMember(member).elements();
                            while (roleElem.hasMoreElements())
                            {
                                roleName = (System.String)roleElem.nextElement();
                                // The HashSet removes duplicates, so a user listed twice for the
                                // same role yields only one link row.
                                com.fenvovio.jgl.HashSet userIDSet = (com.fenvovio.jgl.HashSet)roleToUserIDSetMap.@get(roleName);
                                if (userIDSet == null)
                                {
                                    userIDSet = new com.fenvovio.jgl.HashSet();
                                    roleToUserIDSetMap.put(roleName, userIDSet);
                                }
                                userIDSet.add(userID);
                            }
                        }
                        catch (System.Exception)
                        {
                            com.renvonix.utils.ApplicationContext.advise("WARNING: " + member + " in " + owner + "'s " + teamThumbnail.getTeamName() + " team does not exist");
                        }
                    }
                    // Only role names known to teamSystemInfo get a role row. If a member holds a
                    // role name missing from teamSystemInfo, that name's entry in
                    // roleToUserIDSetMap is never read, so no link row is written for it.
                    java.util.Enumeration roleNameElem = teamSystemInfo.getRoleNames().elements();
                    while (roleNameElem.hasMoreElements())
                    {
                        roleName = (System.String)roleNameElem.nextElement();
                        System.String roleID = teamSystemInfo.getRoleID(roleName).ToString();
                        statements.add(this.createInsertStatement("RenvonixServer_Role", new System.String[] { "roleID", "teamID", "roleName" }, new System.String[] { roleID, teamID, roleName }));
                        com.fenvovio.jgl.HashSet userIDSet = (com.fenvovio.jgl.HashSet)roleToUserIDSetMap.@get(roleName);
                        // A role that no member holds has no set in the map, so only its role row
                        // is inserted.
                        if (userIDSet != null)
                        {
                            java.util.Enumeration userIDElem = userIDSet.elements();
                            while (userIDElem.hasMoreElements())
                            {
                                System.String userID = (System.String)userIDElem.nextElement();
                                statements.add(this.createInsertStatement("RenvonixServer_Role_To_Member", new System.String[] { "roleID", "userID" }, new System.String[] { roleID, userID }));
                            }
                        }
                    }
                    // All queued deletes and inserts go to the connector in one call. Any
                    // exception while building or executing the batch reaches the catch below,
                    // which logs the owner and team name, and the caller receives no exception.
                    connector.execute(statements);
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.writeTeam: Could not insert team data for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Resolves the team's stored ID and passes it as the entity key to writePublishing3.
        /// Resolution and write failures are logged and not rethrown.
        /// </summary>
        public void writeTeamPublishing(com.renvonix.admin.BoundUser owner, com.renvonix.admin.TeamThumbnail teamThumbnail, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "writeTeamPublishing", new object[] { owner, teamThumbnail, publishing });
            try
            {
                string teamID;
                try
                {
                    teamID = this.getTeamIDForTeam(owner, teamThumbnail, false);
                    this.writePublishing3(teamID, publishing);
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.writeTeamPublishing: Could not write team publishing for user: " + owner.toShortestString() + ", team name: " + teamThumbnail.getTeamName());
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Resolves the user's stored ID and passes it as the entity key to writePublishing3.
        /// Failures are logged and not rethrown.
        /// </summary>
        public void writeUserPublishing(com.renvonix.admin.BoundUser owner, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "writeUserPublishing", new object[] { owner, publishing });
            try
            {
                string userID;
                try
                {
                    userID = this.getUserIDForUser(owner, false);
                    this.writePublishing3(userID, publishing);
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.writeUserPublishing: Could not write user publishing for user: " + owner.toShortestString());
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Stores a repository row for the owner and then its publishing, each as
        /// insert-then-update. A failed insert, for example because the row already exists, falls
        /// back to an update of the same values keyed by the repository GUID. If both attempts
        /// fail, both exceptions are logged. If the owner's user ID cannot be resolved, the outer
        /// catch logs the exception and nothing is written.
        /// </summary>
        public void addOwnedRepository(com.renvonix.admin.BoundUser owner, com.renvonix.repository.RepositoryIdentifier identifier, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "addOwnedRepository", new object[] { owner, identifier, publishing });
            try
            {
                try
                {
                    string userID = this.getUserIDForUser(owner, false);
                    try
                    {
                        // The repository GUID string is the key, the type number is written as a
                        // decimal string, and isActive is always set to "1" on insert.
                        System.String statement = this.createInsertStatement("RenvonixServer_Repository", new System.String[] { "repositoryID", "name", "V3Name", "type", "isActive", "ownerID" }, new System.String[] { identifier.guid.ToString(), identifier.name, identifier.v3Name, System.Convert.ToString(identifier.type), "1", userID });
                        connector.execute(statement);
                    }
                    catch (System.Exception e)
                    {
                        try
                        {
                            // The update writes the same columns as the insert, apart from
                            // repositoryID, which becomes the where condition. A re-added
                            // repository is therefore made active again and reassigned to this
                            // owner.
                            System.String statement = this.createUpdateStatement("RenvonixServer_Repository", new System.String[] { "name", "V3Name", "type", "isActive", "ownerID" }, new System.String[] { identifier.name, identifier.v3Name, System.Convert.ToString(identifier.type), "1", userID }, new System.String[] { "repositoryID" }, new System.String[] { identifier.guid.ToString() });
                            connector.execute(statement);
                        }
                        catch (System.Exception e2)
                        {
                            // The update's exception is logged before the insert's exception.
                            com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.addOwnedRepository: Could not insert nor update repository identifier for user: " + userID + ", identifier: " + identifier);
                            com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e2));
                            com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                        }
                    }
                    // The publishing step runs even when both the repository insert and the update
                    // failed.
                    try
                    {
                        // Passes "3" in the same way insertRepositoryPublishing does. If the
                        // insert fails, writePublishing3 is tried with the same GUID key.
                        this.insertPublishing3(identifier.guid.ToString(), publishing, "3");
                    }
                    catch (System.Exception e)
                    {
                        try
                        {
                            this.writePublishing3(identifier.guid.ToString(), publishing);
                        }
                        catch (System.Exception e2)
                        {
                            com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.addOwnedRepository: Could not insert nor update repository publishing for user: " + userID + ", identifier: " + identifier);
                            com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e2));
                            com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Reads every publishing row joined with its principal rows and merges the results into
        /// the caller's map, keyed by entity ID. Entries already in the map gain principals instead
        /// of being replaced.
        /// </summary>
        public void collectAllPublishing(com.fenvovio.jgl.HashMap collectivePublishingMap)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "collectAllPublishing", new object[0]);
            try
            {
                try
                {
                    // The single join matches entityID across the two tables, and its inner-join
                    // flag is false. The loop below accepts a null principalID.
                    System.String[] selectTableArray = new System.String[] { "RenvonixServer_Publishing", "RenvonixServer_Publishing_to_Principal" };
                    System.String[] selectColumnArray = new System.String[] { "RenvonixServer_Publishing" + "." + "entityID", "ownerID", "isPublishedToAll", "principalID" };
                    System.String[] whereColumnArray = new System.String[] { "RenvonixServer_Publishing" + "." + "entityID" };
                    System.String[] fromColumnArray = new System.String[] { "RenvonixServer_Publishing_to_Principal" + "." + "entityID" };
                    bool[] innerJoinArray = new bool[] { false };
                    System.String statement = this.createSelectStatement(selectTableArray, selectColumnArray, whereColumnArray, fromColumnArray, innerJoinArray);
                    java.util.Enumeration recordElem = getRecords(connector.execute(statement)).elements();
                    while (recordElem.hasMoreElements())
                    {
                        // Record fields follow selectColumnArray order: 0 is the entity ID, 1 the
                        // owner ID, 2 isPublishedToAll and 3 the principal ID.
                        System.Object[] record = (System.Object[])recordElem.nextElement();
                        // A row that fails here, for example a bad cast or a malformed GUID, is
                        // logged and skipped, and the remaining rows are still read.
                        try
                        {
                            System.String entityID = (System.String)record[0];
                            com.renvonix.admin.server.Publishing3 collectivePublishing = (com.renvonix.admin.server.Publishing3)collectivePublishingMap.@get(entityID);
                            // Only the first row seen for an entity creates its Publishing3 from
                            // the owner and published-to-all columns. Later rows for that entity
                            // only add principals. An entity with principals P1 and P2 comes back
                            // as two rows and ends up as one object holding both.
                            if (collectivePublishing == null)
                            {
                                collectivePublishing = new com.renvonix.admin.server.Publishing3(new com.renvonix.utils.Guid((System.String)record[1]), ((java.lang.Boolean)record[2]).booleanValue());
                                collectivePublishingMap.put(entityID, collectivePublishing);
                            }
                            System.String principalID = (System.String)record[3];
                            if (principalID != null)
                            {
                                collectivePublishing.addPrincipalID(new com.renvonix.utils.Guid(principalID));
                            }
                        }
                        catch (System.Exception e)
                        {
                            com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.collectAllPublishing: Could not retrieve all Publishing3 data");
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Rebuilds the roles of teams from the role table joined with role-member rows. Each row
        /// adds the role, and the member's role when a user is present, to the team's Team3, and
        /// adds a role name to role ID pair to its TeamSystemInfo. The team thumbnail is found
        /// through teamThumbnailToTeamIDMap, so this must run before endRestoration clears that
        /// map.
        /// </summary>
        public void collectAllTeamSystemInfo(com.fenvovio.jgl.HashMap teamThumbnailToTeamMap, com.fenvovio.jgl.HashMap teamThumbnailToInfoMap)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "collectAllTeamSystemInfo", new object[0]);
            try
            {
                try
                {
                    System.String[] selectTableArray = new System.String[] { "RenvonixServer_Role", "RenvonixServer_Role_To_Member" };
                    System.String[] selectColumnArray = new System.String[] { "RenvonixServer_Role" + "." + "roleID", "teamID", "roleName", "userID" };
                    System.String[] whereColumnArray = new System.String[] { "RenvonixServer_Role" + "." + "roleID" };
                    System.String[] fromColumnArray = new System.String[] { "RenvonixServer_Role_To_Member" + "." + "roleID" };
                    bool[] innerJoinArray = new bool[] { false };
                    System.String statement = this.createSelectStatement(selectTableArray, selectColumnArray, whereColumnArray, fromColumnArray, innerJoinArray);
                    // There is no per-row catch here. A failed cast or a malformed role GUID ends
                    // the whole loop at the outer catch, and rows already processed keep their
                    // effect.
                    java.util.Enumeration recordElem = getRecords(connector.execute(statement)).elements();
                    while (recordElem.hasMoreElements())
                    {
                        System.Object[] record = (System.Object[])recordElem.nextElement();
                        // Fields follow selectColumnArray order: role ID, team ID, role name and
                        // user ID.
                        System.String roleID = (System.String)record[0];
                        System.String teamID = (System.String)record[1];
                        System.String roleName = (System.String)record[2];
                        System.String userID = (System.String)record[3];
                        // Looks up the thumbnails mapped to this team ID and uses only the first.
                        // A team ID with no thumbnail is skipped without a warning.
                        java.util.Enumeration teamThumbnailEnum = teamThumbnailToTeamIDMap.keys(teamID);
                        if (teamThumbnailEnum.hasMoreElements())
                        {
                            com.renvonix.admin.TeamThumbnail teamThumbnail = (com.renvonix.admin.TeamThumbnail)teamThumbnailEnum.nextElement();
                            com.renvonix.admin.Team3 team = (com.renvonix.admin.Team3)teamThumbnailToTeamMap.@get(teamThumbnail);
                            if (team != null)
                            {
                                // This runs once per row, so a role with three members is added
                                // three times. The role-ID pair below is likewise added once per
                                // row.
                                team.addRole(roleName);
                                if (userID != null)
                                {
                                    // If the user cannot be found, only a warning is logged. The
                                    // role itself has already been added to the team.
                                    try
                                    {
                                        com.renvonix.admin.BoundUser member = this.getUserForUserID(userID);
                                        team.addRoleToMember(member, roleName);
                                    }
                                    catch (System.Exception)
                                    {
                                        com.renvonix.utils.ApplicationContext.advise("WARNING - DatabaseInfoPersistor.collectAllTeamSystemInfo: Could not add roleMemberID : " + userID + " to role: " + roleName + " of team: " + teamID);
                                    }
                                }
                            }
                            else
                            {
                                com.renvonix.utils.ApplicationContext.advise("WARNING - DatabaseInfoPersistor.collectAllTeamSystemInfo: Could not find team for teamID: " + teamID);
                            }
                            // The TeamSystemInfo is updated whether or not a Team3 was found for
                            // the thumbnail.
                            com.renvonix.admin.server.TeamSystemInfo teamSystemInfo = (com.renvonix.admin.server.TeamSystemInfo)teamThumbnailToInfoMap.@get(teamThumbnail);
                            if (teamSystemInfo != null)
                            {
                                teamSystemInfo.addRoleToRoleIDPair(new com.fenvovio.jgl.Pair(roleName, new com.renvonix.utils.Guid(roleID)));
                            }
                            else
                            {
                                com.renvonix.utils.ApplicationContext.advise("WARNING - DatabaseInfoPersistor.collectAllTeamSystemInfo: Could not find TeamSystemInfo for teamID: " + teamID);
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Runs the restore steps in a fixed order, ending with owned teams, which takes the
        /// publishing and team maps. It then re-keys userIDToInfoMap by BoundUser through
        /// userIDToUserMap into the caller's userToInfoMap. Nothing is caught here, so an exception
        /// from any step reaches the caller after the trace is popped.
        /// </summary>
        public void collectAllUsersSystemInfo(com.fenvovio.jgl.HashMap collectivePublishingMap, com.fenvovio.jgl.HashMap userToInfoMap, com.fenvovio.jgl.HashMap teamThumbnailToTeamMap, com.fenvovio.jgl.HashMap teamThumbnailToInfoMap, com.fenvovio.jgl.HashMap teamThumbnailToPublishingMap)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "collectAllUsersSystemInfo", new object[0]);
            try
            {
                this.restoreCoreUserInfo();
                this.restoreContacts();
                this.restoreAppointments(collectivePublishingMap);
                this.restoreOwnedRepositories();
                this.restoreOwnedTeams(collectivePublishingMap, teamThumbnailToTeamMap, teamThumbnailToInfoMap, teamThumbnailToPublishingMap);
                // userIDToInfoMap and userIDToUserMap are instance maps that endRestoration
                // clears, so this loop finds nothing once restoration has ended.
                com.fenvovio.jgl.ForwardIterator iter = userIDToInfoMap.start();
                while (!iter.atEnd())
                {
                    com.fenvovio.jgl.Pair element = (com.fenvovio.jgl.Pair)iter.@get();
                    userToInfoMap.put(userIDToUserMap.@get(element.first), element.second);
                    iter.advance();
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Moves the restoration lookup maps into the cache as startup references. It then sets
        /// isInitialized and clears all five lookup maps.
        /// </summary>
        public void endRestoration()
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "endRestoration", new object[0]);
            try
            {
                {
                    com.fenvovio.jgl.ForwardIterator iter = userToUserIDMap.start();
                    while (!iter.atEnd())
                    {
                        com.fenvovio.jgl.Pair element = (com.fenvovio.jgl.Pair)iter.@get();
                        com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser)element.first;
                        System.String userID = (System.String)element.second;
                        // Cache keys pair an object's string form with a kind: 0 for user to user
                        // ID, 1 for team thumbnail to team ID, and 2 for user to forwarding
                        // option. The same user therefore gets separate entries under kinds 0 and
                        // 2, while two objects with equal strings in one kind share a key.
                        DatabaseInfoPersistor.CacheKey key = new DatabaseInfoPersistor.CacheKey(user.ToString(), 0);
                        cache.put(key, this.newStartupReference(key, userID));
                        iter.advance();
                    }
                }
                {
                    com.fenvovio.jgl.ForwardIterator iter = teamThumbnailToTeamIDMap.start();
                    while (!iter.atEnd())
                    {
                        com.fenvovio.jgl.Pair element = (com.fenvovio.jgl.Pair)iter.@get();
                        com.renvonix.admin.TeamThumbnail teamThumbnail = (com.renvonix.admin.TeamThumbnail)element.first;
                        System.String teamID = (System.String)element.second;
                        DatabaseInfoPersistor.CacheKey key = new DatabaseInfoPersistor.CacheKey(teamThumbnail.ToString(), 1);
                        cache.put(key, this.newStartupReference(key, teamID));
                        iter.advance();
                    }
                }
                {
                    com.fenvovio.jgl.ForwardIterator iter = userToForwardingOptionMap.start();
                    while (!iter.atEnd())
                    {
                        com.fenvovio.jgl.Pair element = (com.fenvovio.jgl.Pair)iter.@get();
                        com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser)element.first;
                        java.lang.Integer forwardingOption = (java.lang.Integer)element.second;
                        DatabaseInfoPersistor.CacheKey key = new DatabaseInfoPersistor.CacheKey(user.ToString(), 2);
                        cache.put(key, this.newStartupReference(key, forwardingOption));
                        iter.advance();
                    }
                }
                // The flag is set only after all three cache passes have finished.
                isInitialized = true;
                // After these clears, collectAllTeamSystemInfo would match no team ID and
                // collectAllUsersSystemInfo would copy no info.
                userToUserIDMap.clear();
                teamThumbnailToTeamIDMap.clear();
                userToForwardingOptionMap.clear();
                userIDToUserMap.clear();
                userIDToInfoMap.clear();
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }

        /// <summary>
        /// Inserts publishing for a repository's GUID. Unlike addOwnedRepository, it does not fall
        /// back to writePublishing3, so on any failure the stored publishing is left as it is. Only
        /// a message is logged, without the exception.
        /// </summary>
        public void insertRepositoryPublishing(com.renvonix.admin.BoundUser owner, com.renvonix.repository.RepositoryIdentifier repositoryIdentifier, com.renvonix.admin.server.Publishing3 publishing)
        {
            object traceContext = com.renvonix.utils.Tracer.push(this, "insertRepositoryPublishing", new object[] { owner, repositoryIdentifier, publishing });
            try
            {
                try
                {
                    this.insertPublishing3(repositoryIdentifier.guid.ToString(), publishing, "3");
                }
                catch (System.Exception)
                {
                    com.renvonix.utils.ApplicationContext.log("DatabaseInfoPersistor.insertRepositoryPublishing: Repository publishing exits for user: " + owner.toShortestString() + ", repositoryIdentifier: " + repositoryIdentifier.ToString());
                }
            }
            finally
            {
                com.renvonix.utils.Tracer.pop(traceContext);
            }
        }
    }
}
