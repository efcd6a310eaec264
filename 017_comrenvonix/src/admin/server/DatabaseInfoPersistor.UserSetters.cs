/*
 * Writes a user's stored data to the database and loads a user's appointments back from it. The
 * setters resolve the owner to a user ID, build SQL text with the class's create*Statement helpers
 * and pass it to connector.execute. The contact and blocked-contact setters replace a whole list
 * by sending one batch that deletes the owner's rows and then inserts one row per member.
 * Forwarding options are also written to the cache or, before initialization, to
 * userToForwardingOptionMap. collectUserInfoAppointments reads one user's appointment rows,
 * rebuilds request or invite objects and sets them on that user's calendar. Every method logs and
 * swallows exceptions rather than throwing, and pairs Tracer.push with a Tracer.pop in finally.
 */
using com.ms.wfc.app;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.admin.server
{
	public sealed partial class DatabaseInfoPersistor : IDatabaseInfoPersistor,IDatabaseInfoConstants
	{
		//  Public methods 
		public void setUserBlockedUserSet(BoundUser owner,HashSet blockedUserSet)
		{
			// Tracer.push returns a token that the finally block hands back to Tracer.pop, so the
			// trace frame is closed both on success and on every caught exception.
			object traceToken = Tracer.push(this,"setUserBlockedUserSet",new object []{owner,blockedUserSet});
			try{
				// If the owner cannot be resolved, the outer catch logs the failure and no
				// statement runs.
				string ownerUserID=getUserIDForUser(owner,false);
				Array sql=new Array();
				// The delete comes first in the batch so that the inserts after it replace the
				// owner's whole blocked list; an empty set leaves only the delete, which clears
				// the list.
				sql.add(createDeleteStatement("RenvonixServer_User_To_BlockedContact",new string [] {"userID"},new string [] {ownerUserID}));
				
				java.util.Enumeration e = blockedUserSet.elements();
				while(e.hasMoreElements())
				{
					BoundUser blockedContact=(BoundUser)e.nextElement();
					try
					{
						// Each contact is resolved inside its own try, so one unresolvable entry
						// is skipped with a warning instead of aborting the rest.
						string blockedContactID=getUserIDForUser(blockedContact,false);
						sql.add(createInsertStatement("RenvonixServer_User_To_BlockedContact",new string [] {"userID","blockedContactID"},new string [] {ownerUserID,blockedContactID}));
					}
					catch(System.Exception __dummyCatchVar0)
					{
						Throwable ex1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar0);
						{
							ApplicationContext.advise("WARNING: "+blockedContact+" in "+owner+"'s blocked contact list does not exist");
						}
					}
				}
				// The delete and all the inserts go to the connector in one call, after the loop
				// has built the whole batch.
				connector.execute(sql);
			}
			catch(System.Exception __dummyCatchVar1)
			{
				// The caught exception is wrapped as a Throwable so it can be passed to
				// ApplicationContext.logException.
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar1);
				{
					ApplicationContext.log("DatabaseInfoPersistor.setUserBlockedUserSet: Could not set blocked contacts for user: "+owner.toShortestString());
					ApplicationContext.logException(ex);
				}
			}
			finally
			{
				Tracer.pop(traceToken);
			}
		}
		
		public void setUserContactSet(BoundUser owner,HashSet contactSet)
		{
			object traceToken = Tracer.push(this,"setUserContactSet",new object []{owner,contactSet});
			try{
				string ownerUserID=getUserIDForUser(owner,false);
				Array sql=new Array();
				// Same delete-then-insert replacement as the blocked list, against the contact
				// table with a contactID column; for example, a set of two resolvable contacts
				// yields three statements.
				sql.add(createDeleteStatement("RenvonixServer_User_To_Contact",new string [] {"userID"},new string [] {ownerUserID}));

				java.util.Enumeration e = contactSet.elements();
				while(e.hasMoreElements())
				{
					BoundUser contact=(BoundUser)e.nextElement();
					try
					{
						// A failed lookup only drops that contact from the batch, with a warning.
						string contactUserID=getUserIDForUser(contact,false);
						sql.add(createInsertStatement("RenvonixServer_User_To_Contact",new string [] {"userID","contactID"},new string [] {ownerUserID,contactUserID}));
					}
					catch(System.Exception __dummyCatchVar2)
					{
						Throwable ex1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar2);
						{
							ApplicationContext.advise("WARNING: "+contact+" in "+owner+"'s contact list does not exist");
						}
					}
				}
				connector.execute(sql);
			}
			catch(System.Exception __dummyCatchVar3)
			{
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar3);
				{
					ApplicationContext.log("DatabaseInfoPersistor.setUserContactSet: Could set contacts for user: "+owner.toShortestString());
					ApplicationContext.logException(ex);
				}
			}
			finally
			{
				Tracer.pop(traceToken);
			}
		}
		
		public void setUserForwardingOptions(BoundUser owner,int forwardingOptions)
		{
			object traceToken = Tracer.push(this,"setUserForwardingOptions",new object []{owner,new Integer(forwardingOptions)});
			try{
                string sUserID = getUserIDForUser(owner, false);
                // Only the userForwardingOptions column of the owner's row is updated, with the
                // integer written as its decimal string.
                string sSQL = createUpdateStatement("RenvonixServer_User", new string[] { "userForwardingOptions" }, new string[] { Integer.toString(forwardingOptions) }, new string[] { "userID" }, new string[] { sUserID });
                connector.execute(sSQL);
				// Update cache
				if (isInitialized)
				{
					// The cache is touched only after the update statement succeeds; if execute
					// throws, control jumps to the catch and neither the cache nor the map
					// changes. Once initialized, the new value replaces the cached entry under a
					// key made from the owner's string form and 2.
					CacheKey key=new CacheKey(owner.ToString(),2);
					cache.put(key,newCacheReference(key,new Integer(forwardingOptions)));
				}
				else 
				{
					// Before initialization the value goes into userToForwardingOptionMap, keyed
					// by the BoundUser itself rather than by a CacheKey.
					userToForwardingOptionMap.put(owner,new Integer(forwardingOptions));
				} // if -- else
			}
			catch(System.Exception __dummyCatchVar4)
			{
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar4);
				{
					ApplicationContext.log("DatabaseInfoPersistor.setUserForwardingOptions: Could not set user forwarding options for user: "+owner.toShortestString());
					ApplicationContext.logException(ex);
				}
			}
			finally
			{
				Tracer.pop(traceToken);
			}
		}
		public void setUserPrivileges(BoundUser owner,long userPrivileges)
		{
			object traceToken = Tracer.push(this,"setUserPrivileges",new object []{owner,new Long(userPrivileges)});
			try
			{
                string sUserID = getUserIDForUser(owner, false);
                // Privileges are written as the decimal string of the long; unlike forwarding
                // options, no cache or map is updated here.
                string sSQL = createUpdateStatement("RenvonixServer_User", new string[] { "userPrivileges" }, new string[] { Long.toString(userPrivileges) }, new string[] {"userID"}, new string[] {sUserID});
				connector.execute(sSQL);
			}
			catch(System.Exception __dummyCatchVar5)
			{
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar5);
				{
					ApplicationContext.log("DatabaseInfoPersistor.setUserPrivileges: Could not set user priviliges for user: "+owner.toShortestString());
					ApplicationContext.logException(ex);
				}
			}
			finally{
				Tracer.pop(traceToken);
			}
		}
		
		public void setUserProperties(BoundUser owner,UserProperties userProperties)
		{
			object traceToken = Tracer.push(this,"setUserProperties",new object []{owner,userProperties});
			try{
                string ownerUserID = getUserIDForUser(owner, false);
				
				// Create coupled collection
				Array userPropertyWrapperArray=new Array();
				// Only properties listed in WELL_KNWON_PROPERTIES are written, and a definition
				// for which the owner has no property is not part of the update at all.
				UserPropertyDefinition[] wellKnownProperties=UserPropertyDefinition.WELL_KNWON_PROPERTIES;
				for (int i=0;i < wellKnownProperties.Length ;i++) 
				{
					UserProperty userProperty=userProperties.getProperty(wellKnownProperties[i]);
					if (userProperty != null)
						userPropertyWrapperArray.add(new UserPropertyWrapper(userProperty));
				} // for
				
				// Create values to use in insert
				int pairCount=userPropertyWrapperArray.size()*2;
				// Each property takes two columns, its value column and its attribute column; with
				// three properties present, pairCount is 6 and columnNames becomes value1, attr1,
				// value2, attr2, value3, attr3.
				string [] columnNames=new string [pairCount];
				string [] values=new string [pairCount];
				
				// 1) Collect all of the column names into an array
				int index=0;
				// Both loops walk the same Array in the same order with their own index, so
				// values[k] always belongs to columnNames[k].
				java.util.Enumeration columnNameEnum=userPropertyWrapperArray.elements();
				while (columnNameEnum.hasMoreElements()) 
				{
					UserPropertyWrapper userPropertyWrapper=(UserPropertyWrapper)columnNameEnum.nextElement();
					columnNames[index++]=userPropertyWrapper.columnName;
					columnNames[index++]=userPropertyWrapper.attributeColumnName;
				} // for
				
				// 2) Collect all of the values into array
				index=0;
				java.util.Enumeration valueEnum=userPropertyWrapperArray.elements();
				while (valueEnum.hasMoreElements()) 
				{
					UserPropertyWrapper userPropertyWrapper=(UserPropertyWrapper)valueEnum.nextElement();
					values[index++]=userPropertyWrapper.value;
					// Attributes are stored as the decimal string of the wrapper's integer
					// attributes.
					values[index++]=Integer.toString(userPropertyWrapper.attributes);
				} // for
				
				// Create the statement
				string statement=createUpdateStatement("RenvonixServer_User",columnNames,values,new string [] {"userID"},new string [] {ownerUserID});
				connector.execute(statement);
			}
			catch(System.Exception __dummyCatchVar6)
			{
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar6);
				{
					ApplicationContext.log("DatabaseInfoPersistor.setUserProperties: Could not set user propeties for user: "+owner.toShortestString());
					ApplicationContext.logException(ex);
				}
			}
			finally{
				Tracer.pop(traceToken);
			}
		}
		
		//  Private methods 
		private void collectUserInfoAppointments(UserSystemInfo userSystemInfo)
		{
			object traceToken = Tracer.push(this, "collectUserInfoAppointments", new object[] { userSystemInfo });
			try
			{
				string ownerUserID = userSystemInfo.getUserID().ToString();
				// Users with no entry in userIDToEventMapMap are skipped before any query, and
				// their calendar is left untouched.
				if (userIDToEventMapMap.get(ownerUserID) == null) return;
				HashSet eventSet = new HashSet();
				string[] columnNames = new string[] { "calendarEventID", "attendeeUserID", "appointmentType", "eventAttributes", "attendeeStatusAttributes", "sender", "message", "subject", "startTime", "endTime", "reminderMinutes", "reminderAttributes", "repositoryData", "sessionType", "allowCaching", "impersonationUserName", "impersonationID", "publishingID" };
				// Rows are selected by attendeeUserID, and each record holds its columns in the
				// order of columnNames, so the indexes below depend on that order.
				string sql = createSelectStatement(new string[] { "RenvonixServer_AppointmentEvent" }, columnNames, new string[] { "attendeeUserID" }, new string[] { ownerUserID }, null);
				java.util.Enumeration recordEnum = getRecords(connector.execute(sql)).elements();
				while (recordEnum.hasMoreElements())
				{
					object[] record = (object[])recordEnum.nextElement();
					try
					{
						#region FILL-IN APPOINTMENT (or APPOINTMENT REQUEST) INFORMATION
						string id = (string)record[0];
						int appointmentType = ((Integer)record[2]).intValue();
						int eventAttributes = ((Integer)record[3]).intValue();
						int attendeeStatusAttributes = ((Integer)record[4]).intValue();
						string sender = (string)record[5];
						string message = (string)record[6];
						string subject = (string)record[7];
						object startTime = record[8];
						object endTime = record[9];
						int reminderMinutes = ((Integer)record[10]).intValue();
						int reminderAttributes = ((Integer)record[11]).intValue();
						string data = (string)record[12];
						Integer sessiontype = (Integer)record[13];
						java.lang.Boolean allowCaching = (java.lang.Boolean)record[14];
						string impersonationUserName = (string)record[15];
						string impersonationID = (string)record[16];
						string publishingID = (string)record[17];
						// The time columns may come back as BigDecimal or as Long, so both forms
						// are reduced to a long before Time.fromFileTime converts the stored
						// ticks.
						long ticks1 = !(startTime is java.math.BigDecimal) ? ((Long)startTime).longValue() : ((java.math.BigDecimal)startTime).longValue();
						Time startTimeObject = Time.fromFileTime(ticks1);
						long ticks2 = !(endTime is java.math.BigDecimal) ? ((Long)endTime).longValue() : ((java.math.BigDecimal)endTime).longValue();
						Time endTimeObject = Time.fromFileTime(ticks2);

						// Create impersonation context
						ImpersonationContext impersonationContext = null;
						// An impersonation context is built only when caching is allowed and both
						// the impersonation name and the ID are non-empty; otherwise no
						// ImpersonationContext property is added.
						if (allowCaching.booleanValue() == true && StringUtil.isEmpty(impersonationUserName) == false && StringUtil.isEmpty(impersonationID) == false)
						{
							impersonationContext = new ImpersonationContext(new BoundUser(impersonationUserName), new Guid(impersonationID));
						} // if

						// Create AppointmentEvent
						bool isAppointmentRequest = (appointmentType == System.Int32.Parse("1"));
						// An appointmentType of 1 marks a request and yields
						// SystemAppointmentRequest2; any other value yields
						// SystemAppointmentInvite2.
						SystemCalendarEvent2 systemCalendarEvent = null;

						// get proper request type
						if (isAppointmentRequest == true) systemCalendarEvent = new SystemAppointmentRequest2();
						else systemCalendarEvent = new SystemAppointmentInvite2();

						// Both Request and Invite have these
						systemCalendarEvent.setIdentifier(new Guid(id));
						systemCalendarEvent.setAttributes(eventAttributes);
						if (isAppointmentRequest == false)
						{
							// An invite carries only the owner's own status, built from the
							// owner's user ID parsed as a Guid and the stored attendee status
							// attributes.
							SystemAppointmentAttendeeStatus2 selfStatus = new SystemAppointmentAttendeeStatus2(new Guid(ownerUserID), attendeeStatusAttributes);
							((SystemAppointmentInvite2)systemCalendarEvent).setAppointmentAttendeeStatus(selfStatus);
						} // if

						// Sender, Subject, Message, Data, Type and AllowCaching are always set as
						// named pairs in that order, with ImpersonationContext appended last when
						// one was built.
						Array propertiesArray = new Array();
						propertiesArray.add(new Pair("Sender", sender));
						propertiesArray.add(new Pair("Subject", subject));
						propertiesArray.add(new Pair("Message", message));
						propertiesArray.add(new Pair("Data", data));
						propertiesArray.add(new Pair("Type", sessiontype));
						propertiesArray.add(new Pair("AllowCaching", allowCaching));
						if (impersonationContext != null) propertiesArray.add(new Pair("ImpersonationContext", impersonationContext));
						Pair[] properties = new Pair[propertiesArray.size()];
						propertiesArray.copyTo(properties);
						systemCalendarEvent.setProperties(properties);

						CalendarBlockDiscrete calendarBlockDiscrete = new CalendarBlockDiscrete(startTimeObject, endTimeObject);
						systemCalendarEvent.setCalendarBlock(calendarBlockDiscrete);
						// A reminderMinutes of 0 means no reminder and gives an empty array; any
						// other value gives one reminder with the stored attributes and minutes.
						Reminder[] reminders = reminderMinutes == 0 ? new Reminder[] {} : new Reminder[] { new Reminder(reminderAttributes, reminderMinutes) };
						systemCalendarEvent.setReminders(reminders);

						// Set publishing
						Publishing3 publishing3 = getPublishing3(publishingID);
						// A missing publishing record only produces a warning; the event is still
						// added without it.
						if (publishing3 != null)
						{
							systemCalendarEvent.setPublishing(publishing3);
						} // if
						else
						{
							ApplicationContext.advise("WARNING: No publishing information found for AppointmentEvent: " + id + ", publishingID: " + publishingID);
						} // if -- else

						// If it is a request, create event attendee status records
						if (isAppointmentRequest == true)
						{
							// Requests take their attendee statuses from eventIDToStatusArrayMap,
							// keyed by the event ID string; with no entry, setAttendeeStatuses is
							// not called.
							Array statuses = (Array)eventIDToStatusArrayMap.get(id);
							if (statuses != null)
							{
								SystemAppointmentAttendeeStatus2[] attendeeStatuses = new SystemAppointmentAttendeeStatus2[statuses.size()];
								statuses.copyTo(attendeeStatuses);
								((SystemAppointmentRequest2)systemCalendarEvent).setAttendeeStatuses(attendeeStatuses);
							}
						}

						// Add event to result set
						eventSet.put(systemCalendarEvent);
						#endregion
					}
					catch (System.Exception __dummyCatchVar8)
					{
						// A record that fails to convert, for example on a bad cast or an
						// unparsable Guid, is logged and skipped, so the remaining events still
						// load.
						Throwable ex3 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar8);
						{
							ApplicationContext.logException(ex3);
						}
					}
				}
				// Update the users calendar
				try
				{
					// The set is copied into an array in enumeration order and passed to
					// setCalendarEvents; this has its own try, so a failure here is logged apart
					// from query errors.
					SystemUserCalendar calendar = userSystemInfo.getCalendar();
					int index = 0;
					SystemCalendarEvent2[] events = new SystemCalendarEvent2[eventSet.size()];
					java.util.Enumeration e = eventSet.elements();
					while (e.hasMoreElements()) events[index++] = (SystemCalendarEvent2)e.nextElement();
					calendar.setCalendarEvents(events);
				}
				catch (System.Exception __dummyCatchVar9)
				{
					Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar9);
					{
						ApplicationContext.logException(ex);
					}
				}
			}
			catch (System.Exception __dummyCatchVar10)
			{
				// Errors outside the per-record and calendar blocks, such as a failed query, are
				// logged and the calendar is not updated.
				Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__dummyCatchVar10);
				{
					ApplicationContext.logException(ex);
				}
			}
			finally
			{
				Tracer.pop(traceToken);
			}
		}
	}
}
