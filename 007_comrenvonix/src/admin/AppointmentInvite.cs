/*
 * Calendar event for an invitation that adds the invitee's AppointmentAttendeeStatus and a list of
 * attendees to what CalendarEvent holds. Each constructor starts the list empty, addAttendee grows
 * it without duplicates, and getAttendees hands out the result of MemberwiseClone on it rather
 * than the field itself.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.admin
{
	public class AppointmentInvite : CalendarEvent
	{
		private const long serialVersionUID = 4L;
		private readonly AppointmentAttendeeStatus attendeeStatus;
		private readonly com.fenvovio.jgl.Array attendees;
/*---------------------------------------- Constructors -----------------------------------------*/
/*-------------------------------------- Constructor 1 ------------------------------------------*/
		public AppointmentInvite(AppointmentRequest appointmentRequest, AppointmentAttendeeStatus attendeeStatus) : base(appointmentRequest)
		{
			// Both constructors create the list here, so attendees is never null, even before any
			// addAttendee call.
			attendees = new com.fenvovio.jgl.Array();
			this.attendeeStatus = attendeeStatus;
		} //constructor
/*-------------------------------------- Constructor 2 ------------------------------------------*/
		public AppointmentInvite(com.renvonix.utils.Guid identifier, CalendarBlock block, PublishingPolicy publishing, int attributes, AppointmentAttendeeStatus attendeeStatus) : base(identifier, block, publishing, attributes)
		{
			attendees = new com.fenvovio.jgl.Array();
			this.attendeeStatus = attendeeStatus;
		} //constructor
/*---------------------------------------- InstanceMethods --------------------------------------*/
		public virtual void addAttendee(BoundUser attendee)
		{
			// Add the attendee if it is not already in the sequence
			if (!attendees.contains(attendee))
				attendees.add(attendee);
		} //method addAttendee
		public override bool Equals(Object that)
		{
			bool dummy1 = false;
			// True only when CalendarEvent.Equals holds and that is also an AppointmentInvite;
			// attendees and attendeeStatus play no part, so invites that differ in them can still
			// be equal.
			if ((!(base.Equals(that))) || (!(that is AppointmentInvite)))
				dummy1 = false;
			else
				dummy1 = true;
			return dummy1;
		} //method Equals
		public virtual Sequence getAttendees()
		{
			Sequence dummy2 = default(Sequence);
			dummy2 = (Sequence) this.attendees.MemberwiseClone();
			return dummy2;
		} //method getAttendees
		public virtual AppointmentAttendeeStatus getAttendeeStatus()
		{
			AppointmentAttendeeStatus dummy3 = default(AppointmentAttendeeStatus);
			dummy3 = this.attendeeStatus;
			return dummy3;
		} //method getAttendeeStatus
	} //class AppointmentInvite
} //namespace com.renvonix.admin
