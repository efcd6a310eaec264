using System;
using com.renvonix.os;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using java.util;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.admin
{
	
	/// <summary>The  CalendarEvent class encapsulates the necessary data in terms of
	/// the time duration, and publishing policy of a given event.
	/// <BR><BR>
	/// CalendarEvent instances are identified uniquely via the GUID assigned
	/// to the object at construction using OSAdapter.getSingleton().createNewGuid().
	/// </summary>
	
	public abstract class CalendarEvent:CalendarObject
	{
		/// <summary>
		/// Attribute state flags sit inside STATE_MASK, the low 12 bits. EMAIL uses bit 12, which
		/// is outside the state mask but inside RESERVED_MASK.
		/// </summary>
		public const int ORIGINAL = 0x0000001;

		public const int MODIFIED = 0x0000002;

		public const int CANCELED = 0x0000004;

		public const int REMOVED = 0x0000008;

		public const int UNINVITED = 0x0000010;

		public const int EXPIRED = 0x0000020;

		public const int EMAIL = 0x0001000;

		public const int STATE_MASK = 0x00000FFF;
		public const int RESERVED_MASK = 0x0000FFFF;
		private const long serialVersionUID = 4L;
		
		/// <summary> Create a new CalendarEvent associated with an
		/// existing entity.  Each of the data elements may not be null.
		/// No attributes set.
		/// 
		/// </summary>
		/// <param name="identifier">a Guid to uniquely identify the instance
		/// </param>
		/// <param name="block">an Object implementing the CalendarBlockInterface
		/// </param>
		/// <param name="publishing">PublishingPolicy indicating privacy
		/// </param>
		/// <param name="attributes">zerog or more of the ORIGINAL, MODIFIED, CANCELED and reserved/or unused.
		/// </param>
		[JavaFlags(4)]
		public CalendarEvent(Guid identifier, CalendarBlock block, PublishingPolicy publishing, int attributes):base(attributes)
		{
			// The version is the creation time in milliseconds. The copy constructor takes a new
			// value, so a copy always has a different version from the original.
			version = java.lang.System.currentTimeMillis();
			// A null identifier gets a freshly generated Guid, so every event has a non-null
			// identifier.
			this.identifier = (identifier != null)?identifier:OSAdapter.getSingleton().createNewGuid();
			this.block = block;
			this.publishing = publishing;
            reminderArray = new Array();
		}

        [JavaFlags(4)]
        public CalendarEvent(CalendarEvent calendarEvent)
            : base(calendarEvent)
        {
            this.version = java.lang.System.currentTimeMillis();
            // The copy keeps the same identifier, so it compares equal to the original while its
            // reminder list is separate.
            this.identifier = calendarEvent.identifier;
            this.block = calendarEvent.block;
            this.publishing = calendarEvent.publishing;
            // The reminder array is cloned so that adding to or clearing the copy's reminders
            // leaves the original's list untouched.
            reminderArray = (Array)calendarEvent.reminderArray.MemberwiseClone();
        }
		
		public virtual void  addReminder(Reminder reminder)
		{
			reminderArray.add(reminder);
		}

		public virtual void clearReminders()
		{
			reminderArray.clear();
		}

		public override bool Equals(System.Object that)
		{
			if (!(that is CalendarEvent))
				return false;
			else
			{
				CalendarEvent thatEvent = (CalendarEvent) that;
				// Identity is the Guid alone; block, policy, version and reminders are ignored.
				return thatEvent.identifier.Equals(identifier);
			}
		}
		public virtual CalendarBlock getBlock()
		{
			return block;
		}

        public virtual Guid getIdentifier()
        {
			return identifier;
		}

        public virtual PublishingPolicy getPublishingPolicy()
        {
			return publishing;
		}
		
		public virtual Reminder[] getReminders()
		{
			Reminder[] reminders = new Reminder[reminderArray.size()];
			reminderArray.copyTo(reminders);
			return reminders;
		}
		
		public virtual long getVersion()
		{
			return version;
		}

		public override System.Int32 GetHashCode()
		{
			return identifier.GetHashCode();
		}
		private readonly Guid identifier;
		private readonly CalendarBlock block;
		private readonly PublishingPolicy publishing;
		private readonly Array reminderArray;
		private readonly long version;
	}
}
