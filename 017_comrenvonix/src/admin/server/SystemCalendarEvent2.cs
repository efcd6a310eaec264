/*
 * Abstract base for server calendar events. It adds an identifier Guid, a CalendarBlock, a
 * Publishing3 value and a Reminder array to the attributes and properties kept by
 * SystemCalendarObject. The client constructor turns the event's publishing policy into a
 * Publishing3 through policyToPublishing. Subclasses' toClient reverses this with
 * publishingToPolicy, then calls copyPropertiesToClient and copyRemindersToClient. Copy
 * constructors carry the four fields over and let the caller replace either the attributes or the
 * reminders. Equality and hashing rest on the identifier alone.
 */
using com.fenvovio.jgl;
using java.io;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.xml;
using com.ms.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.admin.server
{
	[ System.Serializable ]
	abstract public class SystemCalendarEvent2 : SystemCalendarObject
	{
		[JavaFlags(1024)]
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		abstract public CalendarEvent toClient(IPrincipalExchange authenticator);

		[JavaFlags(4)]
		[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
		public SystemCalendarEvent2(IPrincipalExchange authenticator, CalendarEvent calendarEvent) : base(calendarEvent)
		{
			identifier = calendarEvent.getIdentifier();
			block = calendarEvent.getBlock();
			this.publishing = authenticator.policyToPublishing(calendarEvent.getPublishingPolicy());
			// Stores the reminder array reference exactly as the client event returns it.
			reminders = calendarEvent.getReminders();
		}

		[JavaFlags(4)]
		public SystemCalendarEvent2(SystemCalendarEvent2 calendarEvent) : base(calendarEvent)
		{
			identifier = calendarEvent.identifier;
			block = calendarEvent.block;
			this.publishing = calendarEvent.publishing;
			// Assigning the array reference means the copy and the source share the same reminders
			// array.
			reminders = calendarEvent.reminders;
		}

		[JavaFlags(4)]
		public SystemCalendarEvent2(SystemCalendarEvent2 calendarEvent, Reminder[] reminders) : base(calendarEvent)
		{
			identifier = calendarEvent.identifier;
			block = calendarEvent.block;
			this.publishing = calendarEvent.publishing;
			// SystemAppointmentInvite2 uses this to give an invitee its own reminders while
			// keeping the identifier, block and publishing.
			this.reminders = reminders;
		}

		[JavaFlags(4)]
		public SystemCalendarEvent2(SystemCalendarEvent2 calendarEvent, int attributes) : base(calendarEvent, attributes)
		{
			identifier = calendarEvent.identifier;
			block = calendarEvent.block;
			this.publishing = calendarEvent.publishing;
			reminders = calendarEvent.reminders;
		}

		/// <summary>
		/// Leaves identifier, block, publishing and reminders null until the properties or setters
		/// fill them.
		/// </summary>
		public SystemCalendarEvent2()
		{
		}

		/// <summary>
		/// Exposes the Guid to XML in wrapped form; the setter unwraps it back into the field.
		/// </summary>
		virtual public GuidXmlWrapper Identifier
		{
			get
			{
				return new GuidXmlWrapper(identifier);
			}
			set
			{
				identifier = value.toWrappedObject();
			}
		}

		virtual public CalendarBlock CalendarBlock
		{
			get
			{
				CalendarBlock current;
				current = block;
				return current;
			}
			set
			{
				block = value;
			}
		}

		virtual public Publishing3 Publishing
		{
			get
			{
				Publishing3 current;
				current = this.publishing;
				return current;
			}
			set
			{
				this.publishing = value;
			}
		}

		virtual public Reminder[] Reminders
		{
			get
			{
				Reminder[] current;
				current = reminders;
				return current;
			}
			set
			{
				reminders = value;
			}
		}

		/// <summary>
		/// Only the identifier counts, so two events with the same Guid but different blocks or
		/// reminders are equal.
		/// </summary>
		override public bool Equals(object that)
		{
			bool equal;
			if (!(that is com.renvonix.admin.server.SystemCalendarEvent2))
			{
				equal = false;
			}
			else
			{
				SystemCalendarEvent2 other = (SystemCalendarEvent2)that;
				equal = other.identifier.Equals(identifier);
			}
			return equal;
		}

		public override int GetHashCode()
		{
			// Hashes the identifier alone, so events that Equals treats as equal get the same
			// hash.
			return identifier.GetHashCode();
		}

		[JavaFlags(20)]
		public void copyRemindersToClient(CalendarEvent calendarEvent)
		{
			// Adds each reminder to the client event in array order.
			Reminder[] reminders = this.getReminders();
			for (int i = 0; i < reminders.Length; i++)
			{
				calendarEvent.addReminder(reminders[i]);
			}
		}

		[JavaFlags(0)]
		public virtual CalendarBlock getBlock()
		{
			CalendarBlock current;
			current = block;
			return current;
		}

		[JavaFlags(0)]
		public virtual Guid getIdentifier()
		{
			Guid current;
			current = identifier;
			return current;
		}

		[JavaFlags(0)]
		public virtual Publishing3 getPublishing()
		{
			Publishing3 current;
			current = this.publishing;
			return current;
		}

		[JavaFlags(0)]
		public virtual Reminder[] getReminders()
		{
			Reminder[] current;
			current = reminders;
			return current;
		}

		[JavaFlags(0)]
		public virtual void setCalendarBlock(CalendarBlock block)
		{
			this.block = block;
		}

		[JavaFlags(0)]
		public virtual void setIdentifier(Guid identifier)
		{
			this.identifier = identifier;
		}

		[JavaFlags(0)]
		public virtual void setPublishing(Publishing3 publishing)
		{
			this.publishing = publishing;
		}

		[JavaFlags(0)]
		public virtual void setReminders(Reminder[] reminders)
		{
			this.reminders = reminders;
		}

		private const long serialVersionUID = 4L;

		private Reminder[] reminders;

		private com.renvonix.utils.Guid identifier;

		private CalendarBlock block;

		private Publishing3 publishing;
	}
}
