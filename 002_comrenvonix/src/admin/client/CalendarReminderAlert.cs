/*
 * Client alert for one reminder of a calendar event, identified by its position in the event's
 * reminders array.
 */
namespace com.renvonix.admin.client
{
    public class CalendarReminderAlert : com.renvonix.client.ClientAlert
    {
        
        public readonly CalendarEvent @event;
        
        /// <summary>
        /// Not range-checked here. An index outside the reminders array throws only when
        /// getReminder runs.
        /// </summary>
        public readonly int reminderIndex;
        
        public CalendarReminderAlert(CalendarEvent @event, int reminderIndex)
        {
            this.@event = @event;
            this.reminderIndex = reminderIndex;
        }
        
        public virtual Reminder getReminder()
        {
            // Looks the reminder up on each call, so it reflects the event's current reminders
            // array.
            return this.@event.getReminders()[this.reminderIndex];
        }
    }
}
