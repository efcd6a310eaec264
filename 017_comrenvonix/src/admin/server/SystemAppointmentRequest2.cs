/*
 * Keeps an appointment request on the server, with one SystemAppointmentAttendeeStatus2 per
 * attendee in a HashMap keyed by that status's user ID. The client constructor wraps each
 * attendee's AppointmentAttendeeStatus through the IPrincipalExchange. toClient turns each stored
 * status back and keeps only those whose client status still has a user. The attendee ID list and
 * the status array are both read from this one map, so the map is the only record of who is
 * invited. SystemAppointmentInvite2 reads getAttendeeIDs when it is built from a request.
 */
using com.fenvovio.jgl;
using java.io;
using java.util;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.xml;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.admin.server
{
	[ System.Xml.Serialization.XmlType("SystemAppointmentRequest") ]
	public class SystemAppointmentRequest2 : SystemCalendarEvent2
	{
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public SystemAppointmentRequest2(IPrincipalExchange authenticator, AppointmentRequest request) : base(authenticator, request)
		{
			attendeeStatusMap = new HashMap();
			BoundUser[] attendees = request.getAttendees();
			for (int i = 0; i < attendees.Length; i++)
			{
				AppointmentAttendeeStatus status = request.getAttendeeStatus(attendees[i]);
				SystemAppointmentAttendeeStatus2 wrappedStatus = new SystemAppointmentAttendeeStatus2(authenticator, status);
				// Keyed by the ID the wrapped status reports, not by the BoundUser, so
				// getAttendeeStatus can find it by Guid.
				attendeeStatusMap.put(wrappedStatus.getUserID(), wrappedStatus);
			}
		}

		public SystemAppointmentRequest2(SystemAppointmentRequest2 request, int attributes) : base(request, attributes)
		{
			// Copy with new attributes; the status map is a clone of the source's map, not the
			// same map object.
			attendeeStatusMap = (HashMap)(request.attendeeStatusMap.MemberwiseClone());
		}

		public SystemAppointmentRequest2()
		{
		attendeeStatusMap = new HashMap();
		}

		virtual public SystemAppointmentAttendeeStatus2[] AttendeeStatuses
		{
			get
			{
				return getAttendeeStatuses();
			}
			set
			{
				// Replaces every status, the same way setAttendeeStatuses does.
				attendeeStatusMap.clear();
				for (int i = 0; i < value.Length; i++)
				{
					attendeeStatusMap.put(value[i].getUserID(), value[i]);
				}
			}
		}

		override public bool Equals(object that)
		{
			int matches;
			// An invite with the same identifier fails the type check, so it is not equal to a
			// request.
			if ((!base.Equals(that)) || (!(that is com.renvonix.admin.server.SystemAppointmentRequest2)))
			{
				matches = 0;
			}
			else
			{
				matches = 1;
			}
			return (matches != 0) ? true : false;
		}

		[JavaFlags(0)]
		public virtual void clearAttendeeStatus()
		{
			attendeeStatusMap.clear();
		}

		[JavaFlags(0)]
		public virtual Guid[] getAttendeeIDs()
		{
			// The map yields only an Enumeration of keys, so they are gathered into an Array first
			// and then copied into a Guid array sized to the count; an empty map gives a
			// zero-length array.
			Array keys = new Array();
			Enumeration e = attendeeStatusMap.keys();
			while (e.hasMoreElements())
			{
				keys.add(e.nextElement());
			}
			Guid[] ids = new Guid[keys.size()];
			keys.copyTo(ids);
			return ids;
		}

		[JavaFlags(0)]
		public virtual SystemAppointmentAttendeeStatus2 getAttendeeStatus(Guid userID)
		{
			return (SystemAppointmentAttendeeStatus2)attendeeStatusMap.get(userID);
		}

		[JavaFlags(0)]
		public virtual SystemAppointmentAttendeeStatus2[] getAttendeeStatuses()
		{
			// The array is sized from size() and the loop is bounded by that size, so nextElement
			// is called once per stored status; order follows the map's enumeration.
			SystemAppointmentAttendeeStatus2[] statuses = new SystemAppointmentAttendeeStatus2[attendeeStatusMap.size()];
			Enumeration e = attendeeStatusMap.elements();
			for (int i = 0; i < statuses.Length; i++)
			{
				statuses[i] = (SystemAppointmentAttendeeStatus2)e.nextElement();
			}
			return statuses;
		}

		[JavaFlags(0)]
		public virtual void setAttendeeStatus(SystemAppointmentAttendeeStatus2 attendeeStatus)
		{
			// Filed under the status's own user ID, which is the key getAttendeeStatus uses to
			// find it.
			attendeeStatusMap.put(attendeeStatus.getUserID(), attendeeStatus);
		}

		[JavaFlags(0)]
		public virtual void setAttendeeStatuses(SystemAppointmentAttendeeStatus2[] statuses)
		{
			attendeeStatusMap.clear();
			for (int i = 0; i < statuses.Length; i++)
			{
				attendeeStatusMap.put(statuses[i].getUserID(), statuses[i]);
			}
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public override CalendarEvent toClient(IPrincipalExchange authenticator)
		{
			AppointmentRequest request = new AppointmentRequest(this.getIdentifier(), this.getBlock(), authenticator.publishingToPolicy(this.getPublishing()), this.getAttributes());
			copyPropertiesToClient(request);
			copyRemindersToClient(request);
			Guid[] attendeeIDs = this.getAttendeeIDs();
			for (int i = 0; i < attendeeIDs.Length; i++)
			{
				// Each ID came from the map's own keys, so a status is stored for it.
				SystemAppointmentAttendeeStatus2 wrappedStatus = this.getAttendeeStatus(attendeeIDs[i]);
				AppointmentAttendeeStatus status = wrappedStatus.toClient(authenticator);
				// Statuses whose user could not be resolved for the client are left off the
				// request.
				if (status.getUser() != null)
				{
					request.setAttendeeStatus(status);
				}
			}
			return request;
		}

		private const long serialVersionUID = 4L;

		private HashMap attendeeStatusMap;
	}
}
