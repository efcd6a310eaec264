/*
 * Client alert that carries the calendar event it reports, fixed at construction.
 */
namespace com.renvonix.admin.client
{
    public class CalendarEventAlert : com.renvonix.client.ClientAlert
    {
        
        public readonly CalendarEvent @event;
        
        public CalendarEventAlert(CalendarEvent @event)
        {
            this.@event = @event;
        }
    }
}
