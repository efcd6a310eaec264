/*
 * Rebuilds in-memory user, contact, repository and team state from the RenvonixServer database
 * tables, and writes publishing records back. restoreCoreUserInfo fills the user maps keyed by ID
 * string and by BoundUser. restoreContacts, restoreOwnedRepositories and restoreOwnedTeams then
 * look owners up in userIDToInfoMap, so they only attach data to users that pass already loaded.
 * Every restore method catches failures per record and per query, logs them through
 * ApplicationContext, and carries on. writePublishing3 replaces an entity's publishing rows in one
 * batch, and CacheKey and UserPropertyWrapper supply the equality and hashing used to key maps.
 */
using com.renvonix.repository;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
    public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants
    {
        /// <summary>
        /// Loads three user-to-user link tables (contacts, blocked contacts, added-to contacts)
        /// into per-user sets, then hands each set to the matching UserSystemInfo. It reads
        /// userIDToInfoMap, which restoreCoreUserInfo fills, so a user missing from that map gets a
        /// warning and no set.
        /// </summary>
        private void restoreContacts()
        {
            // The trace frame pushed here is popped in the finally block, so it is removed even
            // when an exception escapes.
            object traceHandle = Tracer.push(this, "restoreContacts", new object[0]);
            try
            {
                // The sets are gathered in these maps, keyed by the userID string, before any are
                // attached. That way all rows for one user land in one set whatever order the rows
                // arrive in.
                HashMap contactsByUser = new HashMap();
                HashMap blockedContactsByUser = new HashMap();
                HashMap addedToContactsByUser = new HashMap();
                // Each table has its own try, so a failed query on one table is logged and the
                // other two tables are still read.
                try
                {
                    string query = createSelectStatement(new string[] { "RenvonixServer_User_To_Contact" }, new string[] { "userID", "contactID" }, null, null, null);
                    // Each record is an object array in the order of the requested columns: index
                    // 0 is userID and index 1 is the linked ID.
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        string userID = (string)record[0];
                        string contactID = (string)record[1];
                        // A user's set is created on that user's first row and reused for later
                        // rows. A user with rows for contacts A and B ends with one set holding
                        // both.
                        HashSet contacts = (HashSet)contactsByUser.get(userID);
                        if (contacts == null)
                        {
                            contacts = new HashSet();
                            contactsByUser.put(userID, contacts);
                        }
                        // A contact ID that getUserForUserID cannot resolve is skipped with a
                        // warning. The rest of that user's contacts are still added.
                        try
                        {
                            contacts.add(getUserForUserID(contactID));
                        }
                        catch (System.Exception)
                        {
                            ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts: Could not add user contact " + contactID + " for user: " + userID);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
                try
                {
                    string query = createSelectStatement(new string[] { "RenvonixServer_User_To_BlockedContact" }, new string[] { "userID", "blockedContactID" }, null, null, null);
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        string userID = (string)record[0];
                        string blockedContactID = (string)record[1];
                        HashSet blockedContacts = (HashSet)blockedContactsByUser.get(userID);
                        if (blockedContacts == null)
                        {
                            blockedContacts = new HashSet();
                            blockedContactsByUser.put(userID, blockedContacts);
                        }
                        try
                        {
                            blockedContacts.add(getUserForUserID(blockedContactID));
                        }
                        catch (System.Exception)
                        {
                            ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts: Could not add blocked contact " + blockedContactID + " for user: " + userID);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
                try
                {
                    string query = createSelectStatement(new string[] { "RenvonixServer_User_To_AddedToContactUser" }, new string[] { "userID", "addedToContactID" }, null, null, null);
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        string userID = (string)record[0];
                        string addedToContactID = (string)record[1];
                        HashSet addedToContacts = (HashSet)addedToContactsByUser.get(userID);
                        if (addedToContacts == null)
                        {
                            addedToContacts = new HashSet();
                            addedToContactsByUser.put(userID, addedToContacts);
                        }
                        try
                        {
                            addedToContacts.add(getUserForUserID(addedToContactID));
                        }
                        catch (System.Exception)
                        {
                            ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts: Could not add added to contact " + addedToContactID + " for user: " + userID);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
                // Second phase: each gathered set replaces the contact set on the user's
                // UserSystemInfo. Users with no rows in a table get no setter call, so whatever
                // set they already held is left as it was.
                ForwardIterator contactIterator = contactsByUser.start();
                while (!contactIterator.atEnd())
                {
                    Pair entry = (Pair)contactIterator.get();
                    string userID = (string)entry.first;
                    UserSystemInfo info = (UserSystemInfo)userIDToInfoMap.get(userID);
                    if (info != null)
                    {
                        info.setContactSet((HashSet)entry.second);
                    }
                    else
                    {
                        ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts: Could not find userSystemInfo for userID: " + userID);
                    }
                    contactIterator.advance();
                }
                ForwardIterator blockedIterator = blockedContactsByUser.start();
                while (!blockedIterator.atEnd())
                {
                    Pair entry = (Pair)blockedIterator.get();
                    string userID = (string)entry.first;
                    UserSystemInfo info = (UserSystemInfo)userIDToInfoMap.get(userID);
                    if (info != null)
                    {
                        info.setBlockedUserSet((HashSet)entry.second);
                    }
                    else
                    {
                        ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts (blocked): Could not find userSystemInfo for userID: " + userID);
                    }
                    blockedIterator.advance();
                }
                ForwardIterator addedIterator = addedToContactsByUser.start();
                while (!addedIterator.atEnd())
                {
                    Pair entry = (Pair)addedIterator.get();
                    string userID = (string)entry.first;
                    UserSystemInfo info = (UserSystemInfo)userIDToInfoMap.get(userID);
                    if (info != null)
                    {
                        info.setAddedToContactSet((HashSet)entry.second);
                    }
                    else
                    {
                        ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreContacts (added): Could not find userSystemInfo for userID: " + userID);
                    }
                    addedIterator.advance();
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Reads every row of RenvonixServer_User and builds, for each user, a UserSystemInfo with
        /// ID, type, privileges and the well-known properties. It registers the user in four maps
        /// that the other restore methods depend on.
        /// </summary>
        private void restoreCoreUserInfo()
        {
            object traceHandle = Tracer.push(this, "restoreCoreUserInfo", new object[0]);
            try
            {
                try
                {
                    // The wrappers are built from placeholder properties (attributes 0, null
                    // value) only to derive each well-known property's value and attribute column
                    // names.
                    Array wrappers = new Array();
                    UserPropertyDefinition[] definitions = UserPropertyDefinition.WELL_KNWON_PROPERTIES;
                    for (int index = 0; index < definitions.Length; index++)
                    {
                        wrappers.add(new UserPropertyWrapper(new UserProperty(definitions[index], 0, null)));
                    }
                    // The first five columns are fixed, and each property adds a value column and
                    // an attributes column. With 3 definitions, columnCount is 5 + 3 * 2 = 11, and
                    // the property columns sit at indexes 5 to 10.
                    int columnCount = 5 + wrappers.size() * 2;
                    string[] columns = new string[columnCount];
                    int column = 0;
                    columns[column++] = "userID";
                    columns[column++] = "userName";
                    columns[column++] = "userType";
                    columns[column++] = "userPrivileges";
                    columns[column++] = "userForwardingOptions";
                    // Wrappers are enumerated in definition order, so the column pair at 5 + 2 * i
                    // belongs to definitions[i]. The read loop below relies on this.
                    java.util.Enumeration wrapperElements = wrappers.elements();
                    while (wrapperElements.hasMoreElements())
                    {
                        UserPropertyWrapper wrapper = (UserPropertyWrapper)wrapperElements.nextElement();
                        columns[column++] = wrapper.columnName;
                        columns[column++] = wrapper.attributeColumnName;
                    }
                    string query = createSelectStatement(new string[] { "RenvonixServer_User" }, columns, null, null, null);
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        // A record that fails to convert is logged and skipped, and later records
                        // are still read.
                        try
                        {
                            string userIDString = (string)record[0];
                            Guid userID = new Guid(userIDString);
                            BoundUser user = new BoundUser((string)record[1]);
                            // userType and forwardingOption are read as java.lang.Integer. A null
                            // forwardingOption is stored as null in userToForwardingOptionMap.
                            int userType = ((java.lang.Integer)record[2]).intValue();
                            object rawPrivileges = record[3];
                            java.lang.Integer forwardingOption = (java.lang.Integer)record[4];
                            UserSystemInfo info = new UserSystemInfo(userType);
                            info.setUserID(userID);
                            // The privileges column may arrive as BigDecimal or as Long, and both
                            // are narrowed to a long. Any other type fails the cast and drops the
                            // record.
                            long privileges = !(rawPrivileges is java.math.BigDecimal) ? ((java.lang.Long)rawPrivileges).longValue() : ((java.math.BigDecimal)rawPrivileges).longValue();
                            info.setUserPrivileges(privileges);
                            UserProperties userProperties = new UserProperties();
                            Array properties = new Array();
                            // valueIndex steps over value columns only: 5, 7, 9 for three
                            // properties, mapping to definitions (5-5)/2 = 0, (7-5)/2 = 1 and
                            // (9-5)/2 = 2. The attributes sit at valueIndex + 1.
                            for (int valueIndex = 5; valueIndex < columnCount; valueIndex += 2)
                            {
                                string value = (string)record[valueIndex];
                                // A null value means the user has no such property. It is left
                                // out, and its attributes column is not read.
                                if (value != null)
                                {
                                    UserPropertyDefinition definition = definitions[(valueIndex - 5) / 2];
                                    properties.add(new UserProperty(definition, ((java.lang.Integer)record[valueIndex + 1]).intValue(), value));
                                }
                            }
                            userProperties.setProperties(properties);
                            info.setProperties(userProperties);
                            // The maps are filled only after every field has parsed, so a record
                            // that throws earlier leaves no partial entry in any of the four maps.
                            userToUserIDMap.put(user, userIDString);
                            userIDToUserMap.put(userIDString, user);
                            userIDToInfoMap.put(userIDString, info);
                            userToForwardingOptionMap.put(user, forwardingOption);
                        }
                        catch (System.Exception ex)
                        {
                            // record[1] is the userName column, used to identify the failed row in
                            // the warning.
                            ApplicationContext.advise("WARNING: DatabaseInfoPersistor: restoreCoreUserInfo. Could not read user data for user: " + record[1]);
                            ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Loads repositories whose isActive column equals 1 and attaches each one's identifier to
        /// its owner's UserSystemInfo. Owners not in userIDToInfoMap only produce a warning.
        /// </summary>
        private void restoreOwnedRepositories()
        {
            object traceHandle = Tracer.push(this, "restoreOwnedRepositories", new object[0]);
            try
            {
                try
                {
                    // The third and fourth arrays form the condition isActive = 1, so inactive
                    // repositories are never restored.
                    string query = createSelectStatement(new string[] { "RenvonixServer_Repository" }, new string[] { "repositoryID", "name", "V3Name", "type", "ownerID" }, new string[] { "isActive" }, new string[] { "1" }, null);
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        try
                        {
                            Guid repositoryID = new Guid((string)record[0]);
                            string name = (string)record[1];
                            string v3Name = (string)record[2];
                            int type = ((java.lang.Integer)record[3]).intValue();
                            RepositoryIdentifier identifier = new RepositoryIdentifier(repositoryID, name, v3Name, type);
                            string ownerID = (string)record[4];
                            UserSystemInfo info = (UserSystemInfo)userIDToInfoMap.get(ownerID);
                            // Each matching repository row calls setOwnedRepositoryIdentifier on
                            // the owner's info.
                            if (info != null)
                            {
                                info.setOwnedRepositoryIdentifier(identifier);
                            }
                            else
                            {
                                ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreOwnedRepositories: Could not find UserSystemInfo for user: " + ownerID);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Rebuilds teams from team rows matched to member rows and fills the caller's three
        /// teamThumbnail maps plus teamThumbnailToTeamIDMap. It moves matching entries out of
        /// collectivePublishingMap.
        /// </summary>
        private void restoreOwnedTeams(HashMap collectivePublishingMap, HashMap teamThumbnailToTeamMap, HashMap teamThumbnailToInfoMap, HashMap teamThumbnailToPublishingMap)
        {
            object traceHandle = Tracer.push(this, "restoreOwnedTeams", new object[0]);
            try
            {
                try
                {
                    // The condition pairs RenvonixServer_Team.teamID with
                    // RenvonixServer_Team_To_Member.teamID, so each record carries one team's
                    // columns alongside one member's memberID and memberPrivileges.
                    string query = createSelectStatement(
                        new string[] { "RenvonixServer_Team", "RenvonixServer_Team_To_Member" },
                        new string[] { "RenvonixServer_Team" + "." + "teamID", "teamName", "ownerID", "memberID", "memberPrivileges" },
                        new string[] { "RenvonixServer_Team" + "." + "teamID" },
                        new string[] { "RenvonixServer_Team_To_Member" + "." + "teamID" },
                        new bool[] { false });
                    java.util.Enumeration records = getRecords(connector.execute(query)).elements();
                    while (records.hasMoreElements())
                    {
                        object[] record = (object[])records.nextElement();
                        try
                        {
                            string teamID = (string)record[0];
                            string teamName = (string)record[1];
                            string ownerID = (string)record[2];
                            TeamThumbnail thumbnail = new TeamThumbnail(teamName);
                            BoundUser owner = getUserForUserID(ownerID);
                            // A team appears in as many records as it has member rows. The Team3,
                            // its ID and its TeamSystemInfo are created only on the first record
                            // whose thumbnail finds no team, and later records add members to that
                            // one object.
                            Team3 team = (Team3)teamThumbnailToTeamMap.get(thumbnail);
                            if (team == null)
                            {
                                team = new Team3(teamName, owner);
                                teamThumbnailToTeamMap.put(thumbnail, team);
                                teamThumbnailToTeamIDMap.put(thumbnail, teamID);
                                TeamSystemInfo teamInfo = new TeamSystemInfo(new Guid(teamID));
                                teamThumbnailToInfoMap.put(thumbnail, teamInfo);
                                // remove both fetches and deletes the publishing entry. After this
                                // method, collectivePublishingMap holds only entries whose teamID
                                // matched no restored team.
                                object publishing = collectivePublishingMap.remove(teamID);
                                if (publishing != null)
                                {
                                    teamThumbnailToPublishingMap.put(thumbnail, publishing);
                                }
                            }
                            string memberID = (string)record[3];
                            // Rows without a member, and rows whose member is the owner (string
                            // value comparison), add nobody. The owner is already passed to the
                            // Team3 constructor.
                            if (memberID != null && memberID != ownerID)
                            {
                                try
                                {
                                    BoundUser member = getUserForUserID(memberID);
                                    // A member that cannot be resolved, whether getUserForUserID
                                    // returns null or throws, is left out of the team. The rest of
                                    // the record is still processed.
                                    if (member != null)
                                    {
                                        team.addMember(member, ((java.lang.Integer)record[4]).intValue());
                                    }
                                }
                                catch (System.Exception)
                                {
                                    ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreOwnedTeams: Could not add member : " + memberID + " to team: " + teamName);
                                }
                            }
                            // This runs for every record, not once per team, so addOwnedTeamName
                            // receives a team's name once per member row.
                            UserSystemInfo ownerInfo = (UserSystemInfo)userIDToInfoMap.get(ownerID);
                            if (ownerInfo != null)
                            {
                                ownerInfo.addOwnedTeamName(teamName);
                            }
                            else
                            {
                                ApplicationContext.advise("WARNING - DatabaseInfoPersistor.restoreOwnedTeams: Could not add team: " + teamName + ". Could not find UserSystemInfo for userID: " + ownerID);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
                }
            }
            finally
            {
                Tracer.pop(traceHandle);
            }
        }

        /// <summary>
        /// Returns null unchanged. Otherwise it returns the SQLHelper.quoteString result prefixed
        /// with N, the SQL marker for a national (Unicode) character literal: if quoteString
        /// returns 'abc', the result is N'abc'.
        /// </summary>
        private string processString(string value)
        {
            return value != null ? "N" + SQLHelper.quoteString(value) : value;
        }

        /// <summary>
        /// Writes a Publishing3 for one entity by collecting a delete, an update and one insert per
        /// principal. It sends them to the connector together in that order.
        /// </summary>
        private void writePublishing3(string entityID, Publishing3 publishing)
        {
            Array statements = new Array();
            // Removing the entity's existing principal links first means the inserts below replace
            // the old list instead of adding to it.
            statements.add(createDeleteStatement("RenvonixServer_Publishing_to_Principal", new string[] { "entityID" }, new string[] { entityID }));
            // The owner and the published-to-all flag are updated in place on the existing
            // RenvonixServer_Publishing row, with the boolean written as "1" or "0".
            statements.add(createUpdateStatement(
                "RenvonixServer_Publishing",
                new string[] { "ownerID", "isPublishedToAll" },
                new string[] { publishing.getOwnerID().ToString(), !publishing.getIsPublishedToAll() ? "0" : "1" },
                new string[] { "entityID" },
                new string[] { entityID }));
            // One link row is inserted per principal ID. With an empty principal list, the entity
            // is left with no link rows.
            java.util.Enumeration principalIDs = publishing.getPrincipalIDs().elements();
            while (principalIDs.hasMoreElements())
            {
                statements.add(createInsertStatement("RenvonixServer_Publishing_to_Principal", new string[] { "entityID", "principalID" }, new string[] { entityID, ((Guid)principalIDs.nextElement()).ToString() }));
            }
            // All statements go to connector.execute as one array, in the order they were added.
            connector.execute(statements);
        }

        /// <summary>
        /// Passes its three arguments straight to AdminDatabaseConnector and fixes the fourth
        /// constructor argument to false.
        /// </summary>
        private class DatabaseConnector : AdminDatabaseConnector
        {
            public DatabaseConnector(string identifier, string initializationString, int connectionCount)
                : base(identifier, initializationString, connectionCount, false)
            {
            }
        }

        /// <summary>
        /// Map key that pairs a string with an object type code. Equality ignores the key's case
        /// but requires the same type code.
        /// </summary>
        private class CacheKey
        {
            public readonly string key;
            public readonly int objectType;

            public CacheKey(string key, int objectType)
            {
                this.key = key;
                this.objectType = objectType;
            }

            public override bool Equals(object that)
            {
                if (!(that is CacheKey))
                {
                    return false;
                }
                CacheKey other = (CacheKey)that;
                // OrdinalIgnoreCase makes ("Alpha", 1) equal to ("ALPHA", 1), while ("Alpha", 2)
                // differs on objectType.
                if (!string.Equals(other.key, key, System.StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                return other.objectType == objectType;
            }

            /// <summary>
            /// Lowercasing the key before hashing gives keys that differ only in case the same
            /// hash, which keeps the hash consistent with the case-insensitive Equals. A null key,
            /// which Equals tolerates, makes ToLower throw here.
            /// </summary>
            public override int GetHashCode()
            {
                return key.ToLower().GetHashCode() + objectType;
            }
        }

        private partial class UserPropertyWrapper
        {
            private static HashMap substitutionMap;
            public readonly UserProperty userProperty;
            public readonly string columnName;
            public readonly string value;
            public readonly string attributeColumnName;
            public readonly int attributes;

            /// <summary>
            /// Copies the property's value and attributes and derives the database column names
            /// from the definition through getSubstitutedName.
            /// </summary>
            public UserPropertyWrapper(UserProperty userProperty)
            {
                this.userProperty = userProperty;
                columnName = getSubstitutedName(userProperty.definition.ToString());
                // The attributes column name is always the value column name plus "_Attributes",
                // which is how restoreCoreUserInfo pairs the two columns.
                attributeColumnName = columnName + "_Attributes";
                value = userProperty.value;
                attributes = userProperty.attributes;
            }

            /// <summary>
            /// Equality is delegated to the wrapped UserProperty, so two wrappers are equal exactly
            /// when their properties are.
            /// </summary>
            public override bool Equals(object that)
            {
                if (!(that is UserPropertyWrapper))
                {
                    return false;
                }
                UserProperty otherProperty = ((UserPropertyWrapper)that).userProperty;
                return otherProperty.Equals(userProperty);
            }

            /// <summary>
            /// The hash is taken from the same UserProperty that Equals compares, so equal wrappers
            /// always hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return userProperty.GetHashCode();
            }
        }
    }
}
