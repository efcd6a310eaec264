/*
 * Builds SQL text for lookups and updates, runs it through connector, and turns each recordset
 * into an Array of Object[] rows. Select and update strings are built by concatenation, with
 * values passed through processString, and getRecords reads a recordset while holding its lock.
 * User and team ID lookups try an in-memory map first, then the shared decaying cache under a read
 * lock from synchronizerFactory, and then the database; a database hit becomes a cache entry whose
 * CacheEntryRemover deletes it from cache when run. restoreAppointments rebuilds calendar events
 * in a fixed order: attendee statuses first, then events, then one event array per user.
 */
namespace com.renvonix.admin.server {
using System;
using com.ms.wfc.io;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.util;
using com.renvonix.admin;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using java.math;

using com.renvonix.utils;

using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using Guid = com.renvonix.utils.Guid;

sealed public partial class DatabaseInfoPersistor : IDatabaseInfoPersistor, IDatabaseInfoConstants {

	/// <summary>
	/// Builds "SELECT cols FROM tables[ WHERE ...];" with columns and tables joined by commas in
	/// array order and conditions joined by AND. conditionValues, and quoteConditions when given,
	/// must be at least as long as conditionColumns. Example: tables {"T"}, columns {"a","b"},
	/// conditions {"c"} with value v and quoteConditions null give "SELECT a,b FROM T WHERE c = " +
	/// processString(v) + ";".
	/// </summary>
	private string createSelectStatement(string[] tableNames, String[] columnNames, String[] conditionColumns, 
		String[] conditionValues, bool[] quoteConditions) {
		
		StringBuffer buf = new StringBuffer();
		
		buf.append("SELECT ");
		bool isFirst = true;
		for(int i=0; i<columnNames.Length; i++) {
			if(!isFirst) buf.append(",");
			buf.append(columnNames[i]);
			isFirst = false;
		}
		
		buf.append(" FROM ");
		isFirst = true;
		for(int i=0; i<tableNames.Length; i++) {
			if(!isFirst) buf.append(",");
			buf.append(tableNames[i]);
			isFirst = false;
		}
		
		// A null conditionColumns leaves out the WHERE clause, which is how restoreAppointments
		// reads whole tables; conditionValues is then never read.
		if(conditionColumns != null) {
			buf.append(" WHERE ");
			// With quoteConditions null, every condition below takes the true branch, so every
			// value goes through processString and is compared with " = ".
			bool quote = quoteConditions == null ? true : false;
			isFirst = true;
			for(int i=0; i<conditionColumns.Length; i++) {
				if(!isFirst)
					buf.append(" AND ");
				
				// A false entry inserts the value raw, as a column reference, with the " *= "
				// operator; a true entry processes the value and uses " = ".
				bool outerJoin = quote || quoteConditions[i];
				
				String value = outerJoin ? 
					this.processString(conditionValues[i]) 
					: conditionValues[i];
				buf.append(conditionColumns[i] + (!outerJoin ? " *= " : " = ") + value);
				isFirst = false;
			}
		}
		
		buf.append(";");
		
		return buf.ToString();
	}

	/// <summary>
	/// Builds "UPDATE table SET c1 = v1,... WHERE k1 = w1 AND ...;" with every SET and WHERE value
	/// passed through processString. There is no null check here, so conditionColumns must be
	/// non-null, and each value array must be at least as long as its column array.
	/// </summary>
	private string createUpdateStatement(String tableName, String[] columnNames, String[] columnValues, 
		String[] conditionColumns, String[] conditionValues) {
		
		StringBuffer buf = new StringBuffer();
		
		buf.append("UPDATE " + tableName);
		buf.append(" SET ");
		bool isFirst = true;
		for(int i=0; i<columnNames.Length; i++) {
			if(!isFirst) buf.append(",");
			buf.append(columnNames[i] + " = " + this.processString(columnValues[i]));
			isFirst = false;
		}
		
		buf.append(" WHERE ");
		isFirst = true;
		for(int i=0; i<conditionColumns.Length; i++) {
			if(!isFirst) buf.append(" AND ");
			
			String value = this.processString(conditionValues[i]);
			buf.append(conditionColumns[i] + " = " + value);
			isFirst = false;
		}
		buf.append(";");
		
		return buf.ToString();
	}

	/// Gets the publishing information (owner, principals) for the given entityID.
	/// "null" if none.
	/// @throws com.renvonix.admin.AdminException
/*throws AdminException*/ private Publishing3 getPublishing3(String entityID)  {
		String[] columnNames = new String[] { "ownerID","isPublishedToAll" ,"principalID" };
		String[] tableNames = new String[] { "RenvonixServer_Publishing", "RenvonixServer_Publishing_to_Principal" };
		String[] joinConditionColumns = new String[] { "RenvonixServer_Publishing" + "." + "entityID", "RenvonixServer_Publishing" + "." + "entityID" };
		String[] joinConditionValues = new String[] { "RenvonixServer_Publishing_to_Principal" + "." + "entityID", entityID };
		bool[] joinIsOuter = new bool[] { false, true };

		// With joinIsOuter { false, true } this builds "... WHERE
		// RenvonixServer_Publishing.entityID *= RenvonixServer_Publishing_to_Principal.entityID AND
		// RenvonixServer_Publishing.entityID = " followed by the processed entityID, so a
		// publishing with no principals still returns one row.
		String stmt = createSelectStatement(tableNames, columnNames, joinConditionColumns, joinConditionValues, joinIsOuter);
		Array records = getRecords(connector.execute(stmt));
		if(records.isEmpty())
			return null;
		
		// ownerID and isPublishedToAll come from the first row only; indices follow columnNames: 0
		// is ownerID, 1 is isPublishedToAll, 2 is principalID.
		Object[] record = (Object[])records.at(0);
		Guid ownerAccountID = new Guid((String)record[0]);
		bool allUsers = ((java.lang.Boolean)record[1]).booleanValue();
		
		Publishing3 ret = new Publishing3(ownerAccountID, allUsers);
		// The loop starts at row 0 again, so the first row's principal is counted too. Rows with a
		// null principalID, which the *= condition yields when there are no principal rows, are
		// skipped, leaving the principal list empty.
		for(int i=0; i<records.size(); i++) {
			record = (Object[])records.at(i);
			String userID = (String)record[2];
			if(userID != null)
				ret.addPrincipalID(new Guid(userID));
		}
		return ret;
	}

	/// <summary>
	/// Copies every row into an Array of Object[], one element per field in column order; a
	/// recordset with no rows gives an empty Array. Holding the recordset's lock for the whole
	/// moveFirst/moveNext walk keeps other code that locks the same object from moving the cursor
	/// meanwhile.
	/// </summary>
	private Array getRecords(IAdminDatabaseRecordset records)  {
		Array ret = new Array();
		lock (records) {  
			records.moveFirst();  
			while(!records.getEOF()) {  
				// The field count is read again for each row, so each Object[] is sized from the
				// recordset as it stands at that row.
				int colCount = records.getFieldCount();
				Object[] fields = new Object[colCount];
				for(int i=0; i<fields.Length; i++)
					fields[i] = records.getField(i).getObject();
			
				ret.add(fields);
				records.moveNext();
			}  
		}
		return ret;
	}

	/// Gets the teamID for the given team, from the corresponding database record.
	/// @throws com.renvonix.admin.AdminException
/*throws AdminException*/ private String getTeamIDForTeam(BoundUser owner, TeamThumbnail teamThumbnail, bool canBeNull) {
		// Check to see if we have it cached already
		String teamID = (String)teamThumbnailToTeamIDMap.get(teamThumbnail);
		if (teamID != null)
			return teamID;
		
		// Second tier is the shared cache, keyed by the thumbnail's string form. The
		// synchronizer's read lock covers only the cache read and is released in finally, even on
		// the early return.
		CacheKey cacheKey = 
			new CacheKey(teamThumbnail.ToString(), 1);
		Synchronizer synchronizer = synchronizerFactory.getSynchronizer(cacheKey);
		synchronizer.lockRead();
		try {
			DecayingReference reference = (DecayingReference)cache.get(cacheKey);
			teamID = (String)(reference != null ? 
					reference.getReferent() : null);
			if(teamID != null)
				return teamID;
		} finally {
			synchronizer.unlock();
		}

		// Third tier queries by team name. Thumbnails with the same name therefore resolve to the
		// same ID, and when several rows match, the first one is used.
		String[] columnNames = new String[] { "teamID" };
		String[] tableNames = new String[] { "RenvonixServer_Team" };
		String[] whereConditions = new String[] { "teamName" };
		String[] whereValues = new String[] { teamThumbnail.getTeamName() };

		String stmt = createSelectStatement(tableNames, columnNames, whereConditions, whereValues, null);
		Array records = getRecords(connector.execute(stmt));
		if(records.isEmpty()) {
			// With canBeNull set, an unknown team gives the caller null; otherwise the miss
			// becomes an AdminException naming the owner and the team.
			if (canBeNull) {
				return null;
			} else {
				throw new AdminException("DatabaseInfoPersistor.getTeamIDForTeam: No record exists in "
					+ "RenvonixServer_Team" + " table for user: " + owner.toShortestString() +
					", team name: " + teamThumbnail.getTeamName(), false);
			}
		}
		
		Object[] record = (Object[])records.at(0);
		teamID = (String)record[0];
		// Only cache is filled here, not teamThumbnailToTeamIDMap, and the put runs after the read
		// lock has been released.
		cache.put(cacheKey, newCacheReference(cacheKey, teamID));
		return teamID;
	}

	/// Gets the user from the server, from the corresponding database record.
	/// @throws com.renvonix.admin.AdminException
/*throws AdminException*/ private BoundUser getUserForUserID(String userID)  {
		// Check to see if we have it cached already
		BoundUser user = (BoundUser)userIDToUserMap.get(userID);
		if(user != null)
			return user;
					
		// Falls back to the database when userIDToUserMap has no entry. An unknown ID always
		// throws, since this method has no canBeNull option.
		String[] columnNames = new String[] { "userName" };
		String[] tableNames = new String[] { "RenvonixServer_User" };
		String[] whereConditions = new String[] { "userID" };
		String[] whereValues = new String[] { userID };

		String stmt = createSelectStatement(tableNames, columnNames, whereConditions, whereValues, null);
		Array records = getRecords(connector.execute(stmt));
		if(records.isEmpty())
			throw new AdminException("DatabaseInfoPersistor.getUserIDForUser: No record exists in "
				+ "RenvonixServer_User" + " table for user: " + userID, false);
		
		Object[] record = (Object[])records.at(0);
		user = new BoundUser((String)record[0]);
		
		// Stores the ID under CacheKey(user.ToString(), 0), the key getUserIDForUser reads, so a
		// later name-to-ID lookup for this user is served from cache. The BoundUser itself is not
		// cached, so a repeat call for an ID missing from userIDToUserMap queries again.
		CacheKey cacheKey = new CacheKey(user.ToString(), 0);
		cache.put(cacheKey, newCacheReference(cacheKey, userID));
		return user;
	}

	/// Gets the userID for the given user, from the corresponding database record.
	/// @throws com.renvonix.admin.AdminException
/*throws AdminException*/ private String getUserIDForUser(BoundUser user, bool canBeNull) {
		// Check to see if we have it cached already
		String userID = (String)userToUserIDMap.get(user);
		if(userID != null)
			return userID;
		
		// Same three tiers as getTeamIDForTeam: userToUserIDMap, then the cache entry under this
		// key (which getUserForUserID also fills), then a query on userName, with canBeNull
		// choosing between null and an AdminException.
		CacheKey cacheKey = new CacheKey(user.ToString(), 0);
		Synchronizer synchronizer = synchronizerFactory.getSynchronizer(cacheKey);
		synchronizer.lockRead();
		try {
			DecayingReference reference = (DecayingReference)cache.get(cacheKey);
			userID = (String)(reference != null ? 
				reference.getReferent() : null);
			if(userID != null)
				return userID;
		} finally {
			synchronizer.unlock();
		}
		
		String[] columnNames = new String[] { "userID" };
		String[] tableNames = new String[] { "RenvonixServer_User" };
		String[] whereConditions = new String[] { "userName" };
		String[] whereValues = new String[] { user.ToString() };

		String stmt = createSelectStatement(tableNames, columnNames, whereConditions, whereValues, null);
		Array records = getRecords(connector.execute(stmt));
		if(records.isEmpty()) {
			if (canBeNull) {
				return null;
			} else {
				throw new AdminException("DatabaseInfoPersistor.getUserIDForUser: No record exists in "
					+ "RenvonixServer_User" + " table for user: " + user.toShortestString(), false);
			}
		}
		
		Object[] record = (Object[])records.at(0);
		userID = (String)record[0];
		cache.put(cacheKey, newCacheReference(cacheKey, userID));
		return userID;
	}

	/// Inserts the Publishing into the database.
	/// @throws com.renvonix.admin.AdminException
/*throws AdminException*/ private void insertPublishing3(String entityID, Publishing3 publishing, String publishingType) {
		Guid ownerAccountID = publishing.getOwnerID();
		Sequence principalIDs = publishing.getPrincipalIDs();
		
		// A publishing without an owner is not written at all, not even its principal rows.
		if (ownerAccountID == null) {
			return;
		}
		
		// One insert for the publishing row, with isPublishedToAll written as "1" or "0", then one
		// insert per principal; an owner with two principals yields three statements.
		Array statements = new Array();
		statements.add(createInsertStatement(
			"RenvonixServer_Publishing", 
			new String[] {"entityID", 
							 "ownerID",
							 "isPublishedToAll",
							 "publishingType"},
			new String[] { entityID, 
							 ownerAccountID.ToString(), 
							 publishing.getIsPublishedToAll() ? "1" : "0", 
							 publishingType}));
		
		// When principalIDs is null, only the publishing row is inserted; each element is cast to
		// Guid before its string form is stored.
		if(principalIDs != null) {
			java.util.Enumeration principlals = principalIDs.elements();
			while(principlals.hasMoreElements()) {
				statements.add(createInsertStatement(
					"RenvonixServer_Publishing_to_Principal", 
					new String[] {"entityID", 
									 "principalID"},
					new String[] { entityID, 
									   ((Guid)principlals.nextElement()).ToString() }));
			}
		}
		
		// All statements are handed to the connector in a single execute call, after every one has
		// been built.
		this.connector.execute(statements);
	}

	/// <summary>
	/// Wraps a cache value so it decays after RUNTIME_DECAY_TIME, with a CacheEntryRemover that
	/// removes cacheKey from cache when executed. newStartupReference differs only in using
	/// STARTUP_DECAY_TIME.
	/// </summary>
	private DecayingReference newCacheReference(CacheKey cacheKey, Object referent) {
		return new DecayingReference(referent, 
				RUNTIME_DECAY_TIME, null, new CacheEntryRemover(this, cacheKey));
	}

	private DecayingReference newStartupReference(CacheKey cacheKey, Object referent) {
		return new DecayingReference(referent, 
				STARTUP_DECAY_TIME, null, new CacheEntryRemover(this, cacheKey));
	}

	/// <summary>
	/// Status rows must be loaded into eventIDToStatusArrayMap before events are read, because
	/// request events take their statuses from that map. userIDToInfoMap must already hold each
	/// user's UserSystemInfo, or that user's events are only reported with a warning. Exceptions
	/// are caught per row, per user and for the whole method, so one bad row does not stop the
	/// rest.
	/// </summary>
	private void restoreAppointments(HashMap collectivePublishingMap) {
		Object traceContext = Tracer.push(this, "restoreAppointments", new Object[0]);
		try {
			HashMap userIDToEventSetMap = new HashMap();

			// Populate AppointmentAttendeeStatus objects (for invitations)
			String stmt = this.createSelectStatement(
					new String[] {"RenvonixServer_AppointmentAttendeeStatus" },
					new String[] { "calendarEventID", "attendeeUserID", "attendeeStatusAttributes" },
					null, null, null);
			// Groups status rows by calendarEventID: two rows for event E with attendees A and B
			// give E -> [status(A), status(B)].
			Enumeration records = getRecords(connector.execute(stmt)).elements();
			while(records.hasMoreElements()) {
				Object[] record = (Object[])records.nextElement();
				// A failing row, such as one with a null integer or a bad Guid string, is logged
				// and skipped while the others are still added.
				try {
					String calendarEventID = (String)record[0];
					String attendeeUserID = (String)record[1];
					int attendeeStatusAttributes = ((Integer)record[2]).intValue();
					
					Array statusArray = (Array)eventIDToStatusArrayMap.get(calendarEventID);
					if(statusArray == null) {
						statusArray = new Array();
						this.eventIDToStatusArrayMap.add(calendarEventID, statusArray);
					}
					statusArray.add(new SystemAppointmentAttendeeStatus2(new Guid(attendeeUserID), attendeeStatusAttributes));
				} catch(global::System.Exception exception) {
					ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
				}
			}
			
			// Populate appointments into UserSystemInfo.CalendarInfo objects
			String[] properties = new String[] { 
					"calendarEventID" , 
					"attendeeUserID", 
					"appointmentType", 
					"eventAttributes", 
					"attendeeStatusAttributes", 
					"sender", 
					"message", 
					"subject", 
					"startTime", 
					"endTime", 
					"reminderMinutes", 
					"reminderAttributes",
					"repositoryData",
					"sessionType",
					"allowCaching",
					"impersonationUserName",
					"impersonationID",
					"publishingID" };
			// The indices used below follow the order of properties, from record[0]
			// calendarEventID to record[17] publishingID.
			stmt = this.createSelectStatement(
					new String[] { "RenvonixServer_AppointmentEvent" }, properties, null, null, null);
			records = getRecords(connector.execute(stmt)).elements();
			while(records.hasMoreElements()) {
				Object[] record = (Object[])records.nextElement();
				try {
				  String calendarEventID = (String)record[0];
				  String attendeeUserID = (String)record[1];
				  int appointmentType = ((Integer)record[2]).intValue();
				  int eventAttributes = ((Integer)record[3]).intValue();
				  int attendeeStatusAttributes = ((Integer)record[4]).intValue();
				  String sender = (String)record[5];
				  String message = (String)record[6];
				  String subject = (String)record[7];
				  Object startTimeOb = record[8];
				  Object endTimeOb = record[9];
				  int reminderMinutes = ((Integer)record[10]).intValue();
				  int reminderAttributes = ((Integer)record[11]).intValue();
				  String repositoryData = (String)record[12];
				  java.lang.Integer sessionType = (java.lang.Integer)record[13];
				  java.lang.Boolean allowCachingOB = (java.lang.Boolean)record[14];
				  String impersonationUserName = (String)record[15];
				  String impersonationID = (String)record[16];
				  String publishingID = (String)record[17];

				  // The time columns may arrive as BigDecimal or as Long, and either is reduced to
				  // a long for Time.fromFileTime. A null or any other type throws, and the row is
				  // skipped.
				  long startTimeLong = (startTimeOb is java.math.BigDecimal ? ((java.math.BigDecimal)startTimeOb).longValue() : ((java.lang.Long)startTimeOb).longValue());
				  Time startTime = Time.fromFileTime(startTimeLong);
				  long endTimeLong = (endTimeOb is java.math.BigDecimal ? ((java.math.BigDecimal)endTimeOb).longValue() : ((java.lang.Long)endTimeOb).longValue());
				  Time endTime = Time.fromFileTime(endTimeLong);
				  
				  // Impersonation is attached only when allowCaching is true and both the name and
				  // the ID are non-empty. A null allowCaching value throws, and the catch below
				  // drops the row.
				  ImpersonationContext impersonationContext = (allowCachingOB.booleanValue() && !StringUtil.isEmpty(impersonationUserName) &&
				  	   !StringUtil.isEmpty(impersonationID)) ? new ImpersonationContext(new BoundUser(impersonationUserName),
				  	   		new Guid(impersonationID)) : null;
				  
				  // appointmentType 1 makes a request, which later receives every status for its
				  // event. Any other value makes an invite that carries just this row's own
				  // attendee status.
				  bool isRequest = (appointmentType == Integer.parseInt("1"));
				  SystemCalendarEvent2 appointment = null;
				  if(isRequest)
				  	appointment = new SystemAppointmentRequest2();
				  else
				  	appointment = new SystemAppointmentInvite2();

				  appointment.setIdentifier(new Guid(calendarEventID));
				  appointment.setAttributes(eventAttributes);
				  if(!isRequest) {
				    SystemAppointmentAttendeeStatus2 attendeeStatus = 
				      new SystemAppointmentAttendeeStatus2(new Guid(attendeeUserID), attendeeStatusAttributes);
	  			  ((SystemAppointmentInvite2)appointment).setAppointmentAttendeeStatus(attendeeStatus);
				  }
				  // The ImpersonationContext pair is appended only when present, so the Pair array
				  // has six or seven entries.
				  Array props = new Array();
				  props.add(new Pair("Sender", sender));
				  props.add(new Pair("Subject", subject));
				  props.add(new Pair("Message", message));
				  props.add(new Pair("Data", repositoryData));
				  props.add(new Pair("Type", sessionType));
				  props.add(new Pair("AllowCaching", allowCachingOB));
				  if(impersonationContext != null)
				  	props.add(new Pair("ImpersonationContext", impersonationContext));
				  Pair[] pairs = new Pair[props.size()];
				  props.copyTo(pairs);
				  appointment.setProperties(pairs);
				  CalendarBlockDiscrete calendarBlock = new CalendarBlockDiscrete(startTime, endTime);
				  appointment.setCalendarBlock(calendarBlock);
				  Reminder[] reminders;
				  // A reminderMinutes of zero means no reminder; any other value yields one
				  // Reminder with the stored attributes.
				  if(reminderMinutes == 0) 
				    reminders = new Reminder[0];
				  else {
				    reminders = new Reminder[1];
				    reminders[0] = new Reminder(reminderAttributes,reminderMinutes);
				  }
				  appointment.setReminders(reminders);
					
					// Set Publishing Stuff
					Publishing3 publishing = (Publishing3)collectivePublishingMap.get(publishingID);
					// When publishingID has no entry, the appointment is still kept, without
					// publishing, and a warning is logged.
					if(publishing != null)
						appointment.setPublishing(publishing);
					else
						ApplicationContext.advise("WARNING: No publishing information found for " +
							"AppointmentRequest: " + calendarEventID + ", publishingID: " + publishingID);
				  
				  if(isRequest) {
					// A request with no status rows never has setAttendeeStatuses called.
					Array statusArray = (Array)eventIDToStatusArrayMap.get(calendarEventID);
					if(statusArray != null) {
					  int attendeeCount = statusArray.size();
					  SystemAppointmentAttendeeStatus2[] statuses = new SystemAppointmentAttendeeStatus2[attendeeCount];
					  statusArray.copyTo(statuses);
					  ((SystemAppointmentRequest2)appointment).setAttendeeStatuses(statuses);
				    }
				  }
				  
				  // Collects each appointment into a set per attendeeUserID for the final pass.
				  // userIDToEventMapMap separately records, per attendee, the publishingID of each
				  // event-and-user pair.
				  HashSet eventSet = (HashSet)userIDToEventSetMap.get(attendeeUserID);
				  if(eventSet == null) {
				    eventSet = new HashSet();
				    userIDToEventSetMap.add(attendeeUserID, eventSet);
				  }
				  eventSet.put(appointment);
				  
				  UserAppointmentWrapper wrapper = new UserAppointmentWrapper(calendarEventID, attendeeUserID);
				  HashMap eventMap = (HashMap)userIDToEventMapMap.get(attendeeUserID);
				  if(eventMap == null) {
				    eventMap = new HashMap();
				    userIDToEventMapMap.add(attendeeUserID, eventMap);
				  }
				  eventMap.put(wrapper, publishingID);
				} catch(global::System.Exception exception) {
				  ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
				}
			}
			// Final pass: for each attendee, copies that user's set into an array and passes it to
			// the user's calendar through setCalendarEvents.
			InputIterator userIDKeys = userIDToEventSetMap.start();
			while(!userIDKeys.atEnd()) {
				Pair entry = (Pair)userIDKeys.get();
				String userID = (String)entry.first;
				HashSet set = (HashSet)entry.second;
				try {
					UserSystemInfo userInfo = (UserSystemInfo)userIDToInfoMap.get(userID);
					if(userInfo != null) {
						SystemUserCalendar calendarInfo = userInfo.getCalendar();
						
						int i = 0;
						SystemCalendarEvent2[] events = new SystemCalendarEvent2[set.size()];
						Enumeration eventEnum = set.elements();
						while(eventEnum.hasMoreElements())
							events[i++] = (SystemCalendarEvent2)eventEnum.nextElement();
					  								
						calendarInfo.setCalendarEvents(events);
					} else {
						ApplicationContext.advise("WARNING: Appointments exist but UserSystemInfo could not be located for userID: " + userID);
					}
				} catch(global::System.Exception exception) {
					ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
				}
				userIDKeys.advance();
			}
		} catch(global::System.Exception exception) {
			ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
		} finally {
			Tracer.pop(traceContext);
		}
	}

	/// <summary>
	/// Removal callback for each DecayingReference made by newCacheReference and
	/// newStartupReference; it holds the persistor and the key so that execute can delete that key
	/// from the persistor's cache.
	/// </summary>
	private sealed class CacheEntryRemover : UnaryFunction {
		readonly private DatabaseInfoPersistor persistor;
		readonly private CacheKey cacheKey;

		public CacheEntryRemover(DatabaseInfoPersistor persistor, CacheKey cacheKey) {
			this.persistor = persistor;
			this.cacheKey = cacheKey;
		}

		public Object execute(Object obj) {
			// The lock is on this remover, and there is one remover per cache entry, so it only
			// serializes repeated execute calls on the same remover, not access to cache as a
			// whole.
			lock(this) {
				persistor.cache.remove(cacheKey);
			}
			return "";
		}
	}

}

}
