/*
 * Defines the "Calendar" event class, id 106, passed to the WebEventClass constructor, along with
 * three type codes and an EventData holder that pairs a CalendarEvent with one of those codes and
 * a reminder index.
 */
using System;
using com.renvonix.objectWeb;
using com.renvonix.repository.server;

namespace com.renvonix.admin.server
{

	/// <summary>
	/// CalendarEventClass
	/// </summary>
	public class CalendarEventClass : WebEventClass
	{
    	public const  String EVENT_CLASS_NAME = "Calendar";
		public const  int EVENT_CLASS_ID = 106;

    	/// <summary>
    	/// Values for EventData.type; the constructor does not check them.
    	/// </summary>
    	public const  int TYPE_UPDATE = 1;
    	public const  int TYPE_REMINDER = 2;
    	public const  int TYPE_EXPIRATION = 3;

        public CalendarEventClass() : base(EVENT_CLASS_NAME, EVENT_CLASS_ID)
        {
        }

    	/// <summary>
    	/// All three fields are readonly and set only by the constructor.
    	/// </summary>
    	public class EventData
    	{
            public readonly CalendarEvent calendarEvent;
    	    public readonly int type;
    	    public readonly int reminderIndex;

    	    public EventData(CalendarEvent calendarEvent, int type, int reminderIndex)
    	    {
    	        this.calendarEvent = calendarEvent;
    	        this.type = type;
    	        this.reminderIndex = reminderIndex;
    	    }
        }
	}
}
