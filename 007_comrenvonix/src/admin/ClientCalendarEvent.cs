/*
 * Client notification about a calendar, an event, or one reminder of an event, with type telling
 * which case applies. Each constructor fixes type and sets the unrelated reference to null, and
 * reminderIndex is 0 except in the reminder case.
 */
namespace com.renvonix.admin
{
	public class ClientCalendarEvent: ClientEvent
	{
		public const int TYPE_CALENDAR = 0;
		public const int TYPE_EVENT = 1;
		public const int TYPE_REMINDER = 2;

		public readonly int type;
		public readonly UserCalendar calendar;
        public readonly CalendarEvent calendarEvent;
		public readonly int reminderIndex;

		public ClientCalendarEvent(UserCalendar calendar, bool isInitializationEvent):base(isInitializationEvent)
		{
			this.type = TYPE_CALENDAR;
			this.calendar = calendar;
			this.calendarEvent = null;
			this.reminderIndex = 0;
		}
		public ClientCalendarEvent(CalendarEvent calendarEvent, bool isInitializationEvent):base(isInitializationEvent)
		{
			this.type = TYPE_EVENT;
			this.calendar = null;
			this.calendarEvent = calendarEvent;
			this.reminderIndex = 0;
		}
		public ClientCalendarEvent(CalendarEvent calendarEvent, int reminderIndex, bool isInitializationEvent):base(isInitializationEvent)
		{
			this.type = TYPE_REMINDER;
			this.calendar = null;
			this.calendarEvent = calendarEvent;
			this.reminderIndex = reminderIndex;
		}
	}
}
