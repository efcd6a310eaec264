/*
 * An appointment-style calendar event that keeps one status record per attendee, keyed by the user
 * that each status reports through getUser. setAttendeeStatus puts the status under that user.
 * getAttendees lists the map's keys in its iteration order, and getAttendeeStatus looks up the
 * entry for one user.
 */
using System;
using com.fenvovio.jgl;
using java.util;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.admin
{
	public class AppointmentRequest : CalendarEvent
	{
		private const System.Int64 serialVersionUID = 4L;
		private readonly HashMap attendeeStatusMap;
		public AppointmentRequest(com.renvonix.utils.Guid identifier, CalendarBlock block, PublishingPolicy publishing, int attributes) : 
			base(identifier, block, publishing, attributes)
		{
			attendeeStatusMap = new HashMap();
		}
		
		public override bool Equals(System.Object that)
		{
			// Equality rests on CalendarEvent.Equals, which compares identifiers, plus a type
			// test; attendee statuses play no part.
			return (base.Equals(that)) && (that is AppointmentRequest);
		}
		
		public virtual BoundUser[] getAttendees()
		{
			Vector v = new Vector();
			Enumeration keys = attendeeStatusMap.keys();
			while (keys.hasMoreElements())
				v.addElement(keys.nextElement());
            BoundUser[] attendees = new BoundUser[v.size()];
			v.copyInto(attendees);
			return attendees;
		}
		
		public virtual AppointmentAttendeeStatus getAttendeeStatus(BoundUser user)
		{
			return ((AppointmentAttendeeStatus) attendeeStatusMap.get(user));
		}
		
		public virtual void  setAttendeeStatus(AppointmentAttendeeStatus attendeeStatus)
		{
			attendeeStatusMap.put(attendeeStatus.getUser(), attendeeStatus);
		}
	}
}
