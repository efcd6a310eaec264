/*
 * Keeps a user's calendar events in a HashSet and adds or drops each one as update receives it.
 * getCalendarEvents copies the set's elements into a new Array, and both methods lock on the
 * instance.
 */
using System.Runtime.CompilerServices;
using com.fenvovio.jgl;

namespace com.renvonix.admin
{
    [System.Serializable]
    public class UserCalendar
    {
        private readonly HashSet calenderEventSet;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void update(CalendarEvent @event){
            // Events with the bit of value 8 set in their attributes are removed from the set, and
            // all others are put into it.
            if ((@event.getAttributes() & 8) != 0){

                // remove event from event list.
                calenderEventSet.remove(@event);
            } else {

                // add or update this event in event list.
                calenderEventSet.put(@event);
            }
        } //update()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence getCalendarEvents()
        {
            Array calendarEvents = new Array();

            java.util.Enumeration events = calenderEventSet.elements();
            while (events.hasMoreElements()) {
                calendarEvents.add(events.nextElement());
            }

            return calendarEvents;
        } //getCalendarEvents()

        public UserCalendar() {
            calenderEventSet = new HashSet();
        }
    }
}
