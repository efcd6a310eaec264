/*
 * Keeps an appointment invite on the server, storing attendees as user Guids and the recipient's
 * reply as a SystemAppointmentAttendeeStatus2, and converts it to and from the client
 * AppointmentInvite through an IPrincipalExchange. The client constructor maps each BoundUser to
 * an ID with userToUserID, and toClient maps each ID back with userIDToUser. A user the
 * authenticator cannot resolve is therefore dropped in either direction. Other constructors build
 * an invite from a SystemAppointmentRequest2 by taking its attendee IDs, or copy another invite
 * with a new status, new reminders or new attributes. The Attendees and AppointmentAttendeeStatus
 * properties expose the same state for XML serialization.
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

namespace com.renvonix.admin.server
{
	/// <summary>
	/// Serialized under the XML type name given here, not under the class name.
	/// </summary>
	[ System.Xml.Serialization.XmlType("SystemAppointmentInvite") ]
	public class SystemAppointmentInvite2 : SystemCalendarEvent2
	{
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public SystemAppointmentInvite2(IPrincipalExchange authenticator, AppointmentInvite invite) : base(authenticator, invite)
		{
			// Holds Guid values in insertion order; addAttendee is the only path that rejects
			// duplicates.
			attendees = new Array();
			attendeeStatus = new SystemAppointmentAttendeeStatus2(authenticator, invite.getAttendeeStatus());
			Enumeration e = invite.getAttendees().elements();
			while (e.hasMoreElements())
			{
				BoundUser user = (BoundUser)e.nextElement();
				Guid id = authenticator.userToUserID(user);
				// Users with no ID are left out rather than stored, so this path never puts a null
				// into attendees.
				if (id != null)
				{
					attendees.add(id);
				}
			}
		}

		/// <summary>
		/// Starts with no attendees; callers fill them through addAttendee or the Attendees setter.
		/// </summary>
		public SystemAppointmentInvite2(SystemAppointmentRequest2 request, SystemAppointmentAttendeeStatus2 attendeeStatus)
			: base(request)
		{
			attendees = new Array();
			this.attendeeStatus = attendeeStatus;
		}

		/// <summary>
		/// Invitee copy: the base keeps the source's identifier, block and publishing but takes
		/// inviteeReminders in place of the source's reminders.
		/// </summary>
		public SystemAppointmentInvite2(SystemAppointmentInvite2 invite, SystemAppointmentAttendeeStatus2 attendeeStatus, Reminder[] inviteeReminders)
			: base(invite, inviteeReminders)
		{
			attendees = new Array();
			this.attendeeStatus = attendeeStatus;
			// Takes a clone of the source invite's attendee collection instead of the same
			// collection object.
			attendees = (Array)(invite.attendees.MemberwiseClone());
		}

		public SystemAppointmentInvite2(SystemAppointmentInvite2 invite, int attributes) : base(invite, attributes)
		{
			attendees = new Array();
			// The status object is the source invite's own instance, not a new one.
			attendeeStatus = invite.attendeeStatus;
			attendees = (Array)(invite.attendees.MemberwiseClone());
		}

		public SystemAppointmentInvite2(SystemAppointmentRequest2 request, int attributes, SystemAppointmentAttendeeStatus2 attendeeStatus)
			: base(request, attributes)
		{
			attendees = new Array();
			this.attendeeStatus = attendeeStatus;
			// Attendees come from the keys of the request's status map, so a request holding
			// statuses for two users yields an invite listing both IDs.
			Guid[] ids = request.getAttendeeIDs();
			for (int i = 0; i < ids.Length; i++)
			{
				attendees.add(ids[i]);
			}
		}

		public SystemAppointmentInvite2()
		{
		attendees = new Array();
		}

		virtual public SystemAppointmentAttendeeStatus2 AppointmentAttendeeStatus
		{
			get
			{
				SystemAppointmentAttendeeStatus2 status;
				status = attendeeStatus;
				return status;
			}
			set
			{
				attendeeStatus = value;
			}
		}

		/// <summary>
		/// The getter wraps each Guid in list order; the setter replaces the whole list and adds
		/// values without a duplicate check.
		/// </summary>
		virtual public GuidXmlWrapper[] Attendees
		{
			get
			{
				GuidXmlWrapper[] wrappers = new GuidXmlWrapper[attendees.size()];
				int i;
				for (i = 0; i < wrappers.Length; i++)
				{
					wrappers[i] = ((Guid)attendees.at(i)).toXmlWrapper();
				}
				return wrappers;
			}
			set
			{
				attendees.clear();
				for (int i = 0; i < value.Length; i++)
				{
					attendees.add(value[i].toWrappedObject());
				}
			}
		}

		/// <summary>
		/// Identity comes from the base class's identifier comparison, and this adds a type check:
		/// a SystemAppointmentRequest2 with the same identifier is not equal when passed here.
		/// </summary>
		override public bool Equals(object that)
		{
			int matches;
			if ((!base.Equals(that)) || (!(that is com.renvonix.admin.server.SystemAppointmentInvite2)))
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
		public virtual void addAttendee(Guid attendeeID)
		{
			// Adding the same Guid twice leaves a single entry.
			if (!attendees.contains(attendeeID))
			{
				attendees.add(attendeeID);
			}
		}

		[JavaFlags(0)]
		public virtual Sequence getAttendees()
		{
			Sequence copy;
			// Hands out a clone instead of the field itself, and toClient enumerates this clone.
			copy = (Sequence)(attendees.MemberwiseClone());
			return copy;
		}

		[JavaFlags(0)]
		public virtual SystemAppointmentAttendeeStatus2 getAttendeeStatus()
		{
			SystemAppointmentAttendeeStatus2 status;
			status = attendeeStatus;
			return status;
		}

		[JavaFlags(0)]
		public virtual void setAppointmentAttendeeStatus(SystemAppointmentAttendeeStatus2 attendeeStatus)
		{
			this.attendeeStatus = attendeeStatus;
		}

		[JavaFlags(0)]
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public override CalendarEvent toClient(IPrincipalExchange authenticator)
		{
			// Builds the client invite from the identifier, block, attributes, the publishing
			// value converted back to a policy, and the converted status; properties and reminders
			// are copied next.
			AppointmentInvite invite = new AppointmentInvite(this.getIdentifier(), this.getBlock(), authenticator.publishingToPolicy(this.getPublishing()), this.getAttributes(), attendeeStatus.toClient(authenticator));
			copyPropertiesToClient(invite);
			copyRemindersToClient(invite);
			Enumeration e = this.getAttendees().elements();
			while (e.hasMoreElements())
			{
				Guid attendeeID = (Guid)e.nextElement();
				// IDs the authenticator cannot turn back into a user are skipped, so the client
				// invite may list fewer attendees than are stored here.
				BoundUser attendee = authenticator.userIDToUser(attendeeID);
				if (attendee != null)
				{
					invite.addAttendee(attendee);
				}
			}
			return invite;
		}

		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(ObjectInputStream stream)
		{
			// After the default field restore, a stream without attendees leaves the field null;
			// an empty Array keeps addAttendee, getAttendees and Attendees from hitting null.
			stream.defaultReadObject();
			if (attendees == null)
			{
				attendees = new Array();
			}
		}

		private const long serialVersionUID = 4L;

		private SystemAppointmentAttendeeStatus2 attendeeStatus;

		private Array attendees;
	}
}
