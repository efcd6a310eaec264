/*
 * Reads one user's stored data from the database into a UserSystemInfo, and builds the SQL text
 * used to insert and delete calendar and publishing rows. collectUserInfoCore creates the
 * UserSystemInfo from its single user row; collectUserInfoContacts, collectUserInfoRepositories
 * and collectUserInfoTeams then fill in related sets from link tables, keyed by the same user ID.
 * Each reader builds a SELECT with createSelectStatement, runs it through connector, walks the
 * rows from getRecords, and logs failures instead of throwing. createCalendarInsertStatements only
 * collects INSERT strings produced by createInsertStatement; executing them is left to the caller.
 */
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.os;
using com.renvonix.repository;
using com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
    public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants
    {
        /// <summary>
        /// Fills three sets on the given user (contacts, blocked contacts, and users this user was
        /// added to as a contact) from three link tables. Each set is loaded in its own try block,
        /// so a failed query for one set is logged and the other two are still loaded. When a query
        /// fails, that setter is never called and whatever set the object already held stays in
        /// place. The user ID must already be set, because every query filters on it.
        /// </summary>
        private void collectUserInfoContacts(UserSystemInfo userSystemInfo)
        {
            // The token from push is handed back to Tracer.pop in the finally block, so the trace
            // entry is closed even when an exception escapes.
            object traceToken = Tracer.push(this, "collectUserInfoContacts", new object[] { userSystemInfo });
            try
            {
                System.String userID = userSystemInfo.getUserID().ToString();
                HashSet hashSet;
                java.util.Enumeration enumeration;
                try
                {
                    // A fresh set is created for each of the three lists, so entries from one
                    // table never leak into the next one.
                    hashSet = new HashSet();
                    System.String sqlStatement = createSelectStatement(new System.String[] { "RenvonixServer_User_To_Contact" }, new System.String[] { "contactID" }, new System.String[] { "userID" }, new System.String[] { userID }, null);
                    enumeration = getRecords(connector.execute(sqlStatement)).elements();
                    while (enumeration.hasMoreElements())
                    {
                        object[] record = (object[])enumeration.nextElement();
                        // Only one column was selected, so the contact's user ID is always at
                        // index 0.
                        System.String property = (System.String)record[0];
                        try
                        {
                            // A contact ID that getUserForUserID cannot resolve only produces a
                            // warning and is skipped. The remaining rows still go into the set.
                            hashSet.add(getUserForUserID(property));
                        }
                        catch (System.Exception e)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                            ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING - DatabaseInfoPersistor.collectUserInfoContacts: Could not add user contact ").append(property).append(" for user: ").append(userID).ToString());
                        }
                    }
                    // The setter runs only after every row has been read, so the user gets either
                    // a complete set or, if the query failed, no new set at all.
                    userSystemInfo.setContactSet(hashSet);
                }
                catch (System.Exception e2)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e2);
                    ApplicationContext.logException(throwable);
                }
                try
                {
                    hashSet = new HashSet();
                    // Same pattern as the contact set, but it reads blockedContactID and fills the
                    // blocked-user set.
                    System.String sqlStatement2 = createSelectStatement(new System.String[] { "RenvonixServer_User_To_BlockedContact" }, new System.String[] { "blockedContactID" }, new System.String[] { "userID" }, new System.String[] { userID }, null);
                    enumeration = getRecords(connector.execute(sqlStatement2)).elements();
                    while (enumeration.hasMoreElements())
                    {
                        object[] record = (object[])enumeration.nextElement();
                        System.String property = (System.String)record[0];
                        try
                        {
                            hashSet.add(getUserForUserID(property));
                        }
                        catch (System.Exception e3)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e3);
                            ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING - DatabaseInfoPersistor.collectUserInfoContacts: Could not add blocked contact ").append(property).append(" for user: ").append(userID).ToString());
                        }
                    }
                    userSystemInfo.setBlockedUserSet(hashSet);
                }
                catch (System.Exception e4)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e4);
                    ApplicationContext.logException(throwable);
                }
                try
                {
                    hashSet = new HashSet();
                    // Same pattern again for the addedToContactID column. The result goes to the
                    // added-to-contact set.
                    System.String sqlStatement3 = createSelectStatement(new System.String[] { "RenvonixServer_User_To_AddedToContactUser" }, new System.String[] { "addedToContactID" }, new System.String[] { "userID" }, new System.String[] { userID }, null);
                    enumeration = getRecords(connector.execute(sqlStatement3)).elements();
                    while (enumeration.hasMoreElements())
                    {
                        object[] record = (object[])enumeration.nextElement();
                        System.String property = (System.String)record[0];
                        try
                        {
                            hashSet.add(getUserForUserID(property));
                        }
                        catch (System.Exception e5)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e5);
                            ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING - DatabaseInfoPersistor.collectUserInfoContacts: Could not add added to contact ").append(property).append(" for user: ").append(userID).ToString());
                        }
                    }
                    userSystemInfo.setAddedToContactSet(hashSet);
                }
                catch (System.Exception e6)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e6);
                    ApplicationContext.logException(throwable);
                }
            }
            finally
            {
                Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Builds a UserSystemInfo from the RenvonixServer_User row whose userID matches. It
        /// returns null when no row is found or when reading the row fails before the object is
        /// constructed. If a failure happens after construction, for example while reading
        /// properties, that partly filled object is still returned. Only the first matching row is
        /// used. Both levels of failure are logged rather than thrown.
        /// </summary>
        private UserSystemInfo collectUserInfoCore(System.String userID)
        {
            object traceToken = Tracer.push(this, "collectCoreUserInfo", new object[] { userID });
            try
            {
                UserSystemInfo userSystemInfo = null;
                try
                {
                    // A wrapper is built around each well-known property definition, using
                    // attributes 0 and a null value. Only the wrappers' column names are needed,
                    // to name the SELECT columns.
                    Array propertyWrappers = new Array();
                    UserPropertyDefinition[] wellKnownProperties = UserPropertyDefinition.WELL_KNWON_PROPERTIES;
                    for (int propertyIndex = 0; propertyIndex < wellKnownProperties.Length; propertyIndex++)
                    {
                        propertyWrappers.add(new UserPropertyWrapper(new UserProperty(wellKnownProperties[propertyIndex], 0, null)));
                    }
                    // There are five fixed columns, then a value column and an attribute column
                    // for each well-known property. With three properties, for example,
                    // columnCount is 5 + 3 * 2 = 11.
                    int columnCount = 5 + propertyWrappers.size() * 2;
                    System.String[] colNames = new System.String[columnCount];
                    int columnIndex = 0;
                    // The order of these five names sets the record indexes read below: 0 userID,
                    // 1 userName, 2 userType, 3 userPrivileges, 4 userForwardingOptions.
                    colNames[columnIndex++] = "userID";
                    colNames[columnIndex++] = "userName";
                    colNames[columnIndex++] = "userType";
                    colNames[columnIndex++] = "userPrivileges";
                    colNames[columnIndex++] = "userForwardingOptions";
                    java.util.Enumeration enumeration = propertyWrappers.elements();
                    while (enumeration.hasMoreElements())
                    {
                        UserPropertyWrapper userPropertyWrapper = (UserPropertyWrapper)enumeration.nextElement();
                        // Value and attribute names are written in pairs, so a property's value
                        // sits at an odd index from 5 up and its attribute sits at the next index.
                        colNames[columnIndex++] = userPropertyWrapper.columnName;
                        colNames[columnIndex++] = userPropertyWrapper.attributeColumnName;
                    }
                    System.String sqlStatement = createSelectStatement(new System.String[] { "RenvonixServer_User" }, colNames, new System.String[] { "userID" }, new System.String[] { userID }, null);
                    java.util.Enumeration enumeration2 = getRecords(connector.execute(sqlStatement)).elements();
                    if (enumeration2.hasMoreElements())
                    {
                        object[] record = (object[])enumeration2.nextElement();
                        try
                        {
                            // The stored user ID must parse as a Guid. If it does not, the
                            // exception is caught below and null is returned.
                            Guid guid = new Guid(userID);
                            BoundUser boundUser = new BoundUser((System.String)record[1]);
                            int userType = ((java.lang.Integer)record[2]).intValue();
                            object privileges = record[3];
                            java.lang.Integer userSecondaryType = (java.lang.Integer)record[4];
                            userSystemInfo = new UserSystemInfo(userType);
                            userSystemInfo.setUserID(guid);
                            // The privileges column can come back as a BigDecimal or a Long; both
                            // are reduced to a long. Any other type throws a cast exception, which
                            // the inner catch handles.
                            long userPrivileges = (!(privileges is java.math.BigDecimal)) ? ((java.lang.Long)privileges).longValue() : ((java.math.BigDecimal)privileges).longValue();
                            userSystemInfo.setUserPrivileges(userPrivileges);
                            UserProperties userProperties = new UserProperties();
                            Array properties = new Array();
                            // Steps over the value columns two at a time. With 11 columns,
                            // valueColumn takes 5, 7 and 9; the matching attribute columns are 6,
                            // 8 and 10.
                            for (int valueColumn = 5; valueColumn < columnCount; valueColumn += 2)
                            {
                                System.String value = (System.String)record[valueColumn];
                                // A property whose value column is null is left out of the user's
                                // properties entirely. Its attribute column is then never read.
                                if (value != null)
                                {
                                    // Maps a value column back to its definition: (5 - 5) / 2 = 0,
                                    // (7 - 5) / 2 = 1, (9 - 5) / 2 = 2. This matches the order in
                                    // which the names were appended.
                                    UserPropertyDefinition wellKnownProperty = wellKnownProperties[(valueColumn - 5) / 2];
                                    properties.add(new UserProperty(wellKnownProperty, ((java.lang.Integer)record[valueColumn + 1]).intValue(), value));
                                }
                            }
                            userProperties.setProperties(properties);
                            userSystemInfo.setProperties(userProperties);
                        }
                        catch (System.Exception e)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                            // The warning names the user by the userName column, because the ID
                            // may be the value that failed to parse.
                            ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING: DatabaseInfoPersistor: collectUserInfoCore. Could not read user data for user: ").append(record[1]).ToString());
                            ApplicationContext.logException(throwable);
                        }
                    }
                }
                catch (System.Exception e2)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e2);
                    ApplicationContext.logException(throwable);
                }
                return userSystemInfo;
            }
            finally
            {
                Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Adds an identifier to the user for every active repository it owns, that is, rows with
        /// its ID as ownerID and isActive equal to "1". A row that cannot be converted is logged
        /// and skipped, and the other rows are still processed. A failed query is logged and adds
        /// nothing.
        /// </summary>
        private void collectUserInfoRepositories(UserSystemInfo userSystemInfo)
        {
            object traceToken = Tracer.push(this, "collectUserInfoRepositories", new object[] { userSystemInfo });
            try
            {
                try
                {
                    System.String userID = userSystemInfo.getUserID().ToString();
                    System.String sqlStatement = createSelectStatement(new System.String[] { "RenvonixServer_Repository" }, new System.String[] { "repositoryID", "name", "V3Name", "type" }, new System.String[] { "ownerID", "isActive" }, new System.String[] { userID, "1" }, null);
                    java.util.Enumeration enumeration = getRecords(connector.execute(sqlStatement)).elements();
                    while (enumeration.hasMoreElements())
                    {
                        object[] record = (object[])enumeration.nextElement();
                        try
                        {
                            // The record indexes follow the selected columns: repositoryID, name,
                            // V3Name, type. The ID must parse as a Guid and type must be an
                            // Integer, or the row is skipped.
                            Guid repositoryID = new Guid((System.String)record[0]);
                            System.String name = (System.String)record[1];
                            System.String V3Name = (System.String)record[2];
                            int type = ((java.lang.Integer)record[3]).intValue();
                            RepositoryIdentifier identifier = new RepositoryIdentifier(repositoryID, name, V3Name, type);
                            // This is called once per row, so a user who owns several active
                            // repositories triggers several calls.
                            userSystemInfo.setOwnedRepositoryIdentifier(identifier);
                        }
                        catch (System.Exception e)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                            ApplicationContext.logException(throwable);
                        }
                    }
                }
                catch (System.Exception e2)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e2);
                    ApplicationContext.logException(throwable);
                }
            }
            finally
            {
                Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Adds to the user the name of every team it owns, from RenvonixServer_Team rows whose
        /// ownerID is the user's ID. As in the other readers, a failed row or a failed query is
        /// logged and not thrown.
        /// </summary>
        private void collectUserInfoTeams(UserSystemInfo userSystemInfo)
        {
            object traceToken = Tracer.push(this, "collectUserInfoTeams", new object[] { userSystemInfo });
            try
            {
                try
                {
                    System.String sqlStatement = createSelectStatement(new System.String[] { "RenvonixServer_Team" }, new System.String[] { "teamName" }, new System.String[] { "ownerID" }, new System.String[] { userSystemInfo.getUserID().ToString() }, null);
                    java.util.Enumeration enumeration = getRecords(connector.execute(sqlStatement)).elements();
                    while (enumeration.hasMoreElements())
                    {
                        object[] record = (object[])enumeration.nextElement();
                        try
                        {
                            userSystemInfo.addOwnedTeamName((System.String)record[0]);
                        }
                        catch (System.Exception e)
                        {
                            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                            ApplicationContext.logException(throwable);
                        }
                    }
                }
                catch (System.Exception e2)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(e2);
                    ApplicationContext.logException(throwable);
                }
            }
            finally
            {
                Tracer.pop(traceToken);
            }
        }

        /// <summary>
        /// Returns, without executing them, the INSERT statements that store one calendar event for
        /// one attendee. The order is: status rows (requests only), one publishing row, one row per
        /// publishing principal, then the appointment event row. As side effects, newEventMap gets
        /// the attendee/event key paired with its publishing ID, and for requests
        /// newEventIDToStatusArrayMap gets the event ID mapped to its status list. An event that is
        /// not a SystemAppointmentRequest2 must be a SystemAppointmentInvite2, and every event's
        /// block must be a CalendarBlockDiscrete, or a cast exception is thrown.
        /// </summary>
        private Sequence createCalendarInsertStatements(System.String attendeeID, SystemCalendarEvent2 @event, HashMap newEventMap, HashMap newEventIDToStatusArrayMap)
        {
            Array insertStatements = new Array();
            bool isRequest = @event is SystemAppointmentRequest2;
            System.String inviteID = @event.getIdentifier().ToString();
            if (isRequest)
            {
                // For a request, one status row is written per attendee status. Each row records
                // the passed attendeeID in the organizerID column. The same status objects are
                // gathered into the list that is stored under the event ID.
                Array attendeeStatusList = new Array();
                SystemAppointmentRequest2 systemAppointmentRequest = (SystemAppointmentRequest2)@event;
                SystemAppointmentAttendeeStatus2[] attendeeStatuses = systemAppointmentRequest.getAttendeeStatuses();
                int statusCount = attendeeStatuses.Length;
                for (int j = 0; j < statusCount; j++)
                {
                    SystemAppointmentAttendeeStatus2 systemAppointmentAttendeeStatus = attendeeStatuses[j];
                    System.String[] columnNames = new System.String[] { "calendarEventID", "attendeeUserID", "organizerID", "attendeeStatusAttributes" };
                    System.String[] columnValues = new System.String[] { inviteID, systemAppointmentAttendeeStatus.getUserID().ToString(), attendeeID, java.lang.Integer.toString(systemAppointmentAttendeeStatus.getAttributes()) };
                    insertStatements.add(createInsertStatement("RenvonixServer_AppointmentAttendeeStatus", columnNames, columnValues));
                    attendeeStatusList.add(systemAppointmentAttendeeStatus);
                }
                newEventIDToStatusArrayMap.put(inviteID, attendeeStatusList);
            }
            UserAppointmentWrapper userAppointmentWrapper = new UserAppointmentWrapper(inviteID, attendeeID);
            // If userIDToEventMapMap already holds a publishing ID for this event and attendee
            // pair, it is reused. Otherwise a new Guid is created. Reuse keeps the publishing ID
            // the same when an existing event is written again.
            HashMap hashMap = (HashMap)userIDToEventMapMap.get(attendeeID);
            System.String publishingID = (hashMap == null) ? null : (System.String)hashMap.get(userAppointmentWrapper);
            publishingID = (publishingID == null) ? OSAdapter.getSingleton().createNewGuid().ToString() : publishingID;
            newEventMap.add(userAppointmentWrapper, publishingID);
            Publishing3 publishing = @event.getPublishing();
            System.String[] columnNames1 = new System.String[] { "entityID", "ownerID", "isPublishedToAll", "publishingType" };
            System.String[] columnValues1 = new System.String[4];
            columnValues1[0] = publishingID;
            columnValues1[1] = publishing.getOwnerID().ToString();
            // Booleans are stored as the strings "0" and "1". publishingType is "4" for a request
            // and "5" otherwise.
            columnValues1[2] = (!publishing.getIsPublishedToAll()) ? "0" : "1";
            columnValues1[3] = (!isRequest) ? "5" : "4";
            insertStatements.add(createInsertStatement("RenvonixServer_Publishing", columnNames1, columnValues1));
            // Every principal ID in the publishing is expected to be a Guid; it is written as one
            // publishing-to-principal row linked by publishingID.
            java.util.Enumeration enumeration = publishing.getPrincipalIDs().elements();
            while (enumeration.hasMoreElements())
            {
                System.String[] columnNames2 = new System.String[] { "entityID", "principalID" };
                System.String[] columnValues2 = new System.String[] { publishingID, ((Guid)enumeration.nextElement()).ToString() };
                insertStatements.add(createInsertStatement("RenvonixServer_Publishing_to_Principal", columnNames2, columnValues2));
            }
            // appointmentType is "1" for a request and "2" otherwise, the reverse order of the
            // publishingType choice above.
            System.String appointmentType = !isRequest ? "2" : "1";
            System.String sender = (System.String)@event.getProperty("Sender");
            System.String subject = (System.String)@event.getProperty("Subject");
            System.String message = (System.String)@event.getProperty("Message");
            System.String repositoryData = (System.String)@event.getProperty("Data");
            java.lang.Integer type = (java.lang.Integer)@event.getProperty("Type");
            // A missing Type property is stored as session type 0.
            int sessionType = (type == null) ? 0 : type.intValue();
            // For a request this column is 0. For an invite it holds the attendee's own status
            // attributes.
            int attendeeStatusAttributes = isRequest ? 0 : ((SystemAppointmentInvite2)@event).getAttendeeStatus().getAttributes();
            CalendarBlockDiscrete calendarBlockDiscrete = (CalendarBlockDiscrete)@event.getBlock();
            // Start and end times are stored as decimal strings of toFileTime values.
            System.String startTime = java.lang.Long.toString(calendarBlockDiscrete.getStartDateTime().toFileTime());
            System.String endTime = java.lang.Long.toString(calendarBlockDiscrete.getEndsDateTime().toFileTime());
            Reminder reminder = null;
            Reminder[] reminders = @event.getReminders();
            // Only the first reminder is stored. With no reminders, or a null array, both reminder
            // columns become "0".
            if (reminders != null && reminders.Length > 0)
            {
                reminder = reminders[0];
            }
            ImpersonationContext impersonationContext = null;
            System.String allowCaching = "0";
            System.String impersonationUserName = "";
            System.String impersonationID = "";
            object allowCachingValue = @event.getProperty("AllowCaching");
            // Impersonation data is written only when the AllowCaching property is exactly Boolean
            // TRUE and an ImpersonationContext is present. A missing or non-Boolean value leaves
            // allowCaching as "0" and both impersonation columns empty.
            if (java.lang.Boolean.TRUE.Equals(allowCachingValue))
            {
                allowCaching = "1";
                impersonationContext = (ImpersonationContext)@event.getProperty("ImpersonationContext");
                if (impersonationContext != null)
                {
                    impersonationUserName = impersonationContext.getUser().ToString();
                    impersonationID = impersonationContext.identifier.ToString();
                }
            }
            // The 18 names here and the 18 values below are matched by position, so a column added
            // to one array has to be added at the same index in the other.
            System.String[] strArray2 = new System.String[18];
            strArray2[0] = "calendarEventID";
            strArray2[1] = "attendeeUserID";
            strArray2[2] = "appointmentType";
            strArray2[3] = "eventAttributes";
            strArray2[4] = "attendeeStatusAttributes";
            strArray2[5] = "sender";
            strArray2[6] = "message";
            strArray2[7] = "subject";
            strArray2[8] = "startTime";
            strArray2[9] = "endTime";
            strArray2[10] = "reminderMinutes";
            strArray2[11] = "reminderAttributes";
            strArray2[12] = "repositoryData";
            strArray2[13] = "sessionType";
            strArray2[14] = "allowCaching";
            strArray2[15] = "impersonationUserName";
            strArray2[16] = "impersonationID";
            strArray2[17] = "publishingID";
            System.String[] columnNames3 = strArray2;
            System.String[] strArray3 = new System.String[18];
            strArray3[0] = inviteID;
            strArray3[1] = attendeeID;
            strArray3[2] = appointmentType;
            strArray3[3] = java.lang.Integer.toString(@event.getAttributes());
            strArray3[4] = java.lang.Integer.toString(attendeeStatusAttributes);
            // Null text properties are stored as empty strings, and the message is also trimmed
            // before storage.
            strArray3[5] = (sender == null) ? "" : sender;
            strArray3[6] = (message == null) ? "" : StringImpl.trim(message);
            strArray3[7] = (subject == null) ? "" : subject;
            strArray3[8] = startTime;
            strArray3[9] = endTime;
            strArray3[10] = (reminder == null) ? "0" : java.lang.Integer.toString(reminder.getMinutes());
            strArray3[11] = (reminder == null) ? "0" : java.lang.Integer.toString(reminder.getAttributes());
            strArray3[12] = (repositoryData == null) ? "" : repositoryData;
            strArray3[13] = java.lang.Integer.toString(sessionType);
            strArray3[14] = allowCaching;
            strArray3[15] = impersonationUserName;
            strArray3[16] = impersonationID;
            strArray3[17] = publishingID;
            System.String[] columnValues3 = strArray3;
            insertStatements.add(createInsertStatement("RenvonixServer_AppointmentEvent", columnNames3, columnValues3));
            return insertStatements;
        }

        /// <summary>
        /// Builds "DELETE FROM  table WHERE c1 = v1 AND c2 = v2;" with every value passed through
        /// processString. For example, columns {"a","b"} give "DELETE FROM  T WHERE a =
        /// &lt;processString(x)&gt; AND b = &lt;processString(y)&gt;;". With an empty column array,
        /// nothing follows WHERE except the semicolon. conditionValues must have at least as many
        /// entries as conditionColumns, or indexing throws.
        /// </summary>
        private System.String createDeleteStatement(System.String tableName, System.String[] conditionColumns, System.String[] conditionValues)
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append(new java.lang.StringBuffer().append("DELETE FROM  ").append(tableName).ToString());
            stringBuffer.append(" WHERE ");
            // The first flag puts " AND " only between conditions, never before the first one.
            bool first = true;
            for (int j = 0; j < conditionColumns.Length; j++)
            {
                if (!first)
                {
                    stringBuffer.append(" AND ");
                }
                stringBuffer.append(new java.lang.StringBuffer().append(conditionColumns[j]).append(" = ").append(processString(conditionValues[j])).ToString());
                first = false;
            }
            stringBuffer.append(";");
            return stringBuffer.ToString();
        }

        /// <summary>
        /// Builds "INSERT INTO table(c1,c2) VALUES(v1,v2);". Each value goes through processString,
        /// and the column names are written as given. Names and values are walked in two separate
        /// loops, so callers must pass arrays of equal length to keep each value under its column.
        /// For example, columns {"a","b"} with values {x,y} give "INSERT INTO T(a,b)
        /// VALUES(&lt;processString(x)&gt;,&lt;processString(y)&gt;);".
        /// </summary>
        private System.String createInsertStatement(System.String tableName, System.String[] columnNames, System.String[] columnValues)
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append(new java.lang.StringBuffer().append("INSERT INTO ").append(tableName).ToString());
            stringBuffer.append("(");
            bool first = true;
            for (int j = 0; j < columnNames.Length; j++)
            {
                if (!first)
                {
                    stringBuffer.append(",");
                }
                stringBuffer.append(columnNames[j]);
                first = false;
            }
            stringBuffer.append(")");
            stringBuffer.append(" VALUES(");
            // The first flag is reset so that the value list, like the column list, gets commas
            // only between entries.
            first = true;
            for (int k = 0; k < columnValues.Length; k++)
            {
                if (!first)
                {
                    stringBuffer.append(",");
                }
                stringBuffer.append(processString(columnValues[k]));
                first = false;
            }
            stringBuffer.append(");");
            return stringBuffer.ToString();
        }
    }
}
