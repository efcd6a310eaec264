/*
 * Keeps one user's calendar on the server as a map from event identifier to
 * SystemAppointmentRequest2 or SystemAppointmentInvite2 objects, built either empty or from a
 * client UserCalendar. Each change (add, modify, answer, cancel, uninvite, remove) builds a new
 * event object with a recomputed attribute bit set, and usually puts it under the same identifier,
 * so a returned object and the stored entry can differ. The add and modify paths call
 * isConflictingWithAnother and set bit 256 when the event's time block overlaps another stored
 * event. getExpiredEvents and getReminderEvents set bit 32 on events and bit 1 on reminders, and
 * report only items that are still within 5 minutes of being due. toClient turns the map back into
 * a UserCalendar, and the synchronized methods lock the instance while they use the shared map.
 */
#region Using directives
using System;

using com.fenvovio.jgl; // Microsoft Hashtable not serializable
#endregion
namespace com.renvonix.admin.server{
	/// <summary>
	/// Java Namespace: com.renvonix.admin.server  Java Class: SystemUserCalendar
	/// </summary>
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public class SystemUserCalendar : com.renvonix.xml.IXmlSerializable
	{
// access to internals of this class is highly restricted!!
// get a copy after serialization:
// getEvents()
// change a reference here:
// setCalendarEvents()

private const long serialVersionUID = 4;

/// <summary>
/// Holds the stored events, keyed by their getIdentifier() value; putting an event under an
/// existing key replaces the older one, which is how every update method overwrites an event in
/// place.
/// </summary>
private readonly HashMap calendarEventMap;

/// <summary>
/// Converts a client calendar: only AppointmentRequest and AppointmentInvite entries are wrapped
/// with the authenticator and kept, and any other event type is skipped without error. The declared
/// AdminException or UserNotFoundException may come from building those wrappers.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(0)]
[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
public SystemUserCalendar(IPrincipalExchange authenticator, UserCalendar calendar)
{
    this.calendarEventMap = new HashMap();
    // Events are read in the order the client calendar's enumeration returns them; if two wrapped
    // events share an identifier, the later one replaces the earlier in the map.
    java.util.Enumeration it = calendar.getCalendarEvents().elements();
    while (it.hasMoreElements()) {
        object calendarEvent = it.nextElement();
        // AppointmentRequest is tested first, so an object that matches both types is stored as a
        // request.
        if (calendarEvent is AppointmentRequest) {
            AppointmentRequest appointmentRequest = ((AppointmentRequest)calendarEvent);
            SystemAppointmentRequest2 systemAppointmentRequest = new SystemAppointmentRequest2(authenticator, appointmentRequest);
            this.calendarEventMap.put(systemAppointmentRequest.getIdentifier(), systemAppointmentRequest);
        } else if (calendarEvent is AppointmentInvite) {
            AppointmentInvite appointmentInvite = ((AppointmentInvite)calendarEvent);
            SystemAppointmentInvite2 systemAppointmentInvite = new SystemAppointmentInvite2(authenticator, appointmentInvite);
            this.calendarEventMap.put(systemAppointmentInvite.getIdentifier(), systemAppointmentInvite);
        }
    }
}
/// <summary>
/// Starts with an empty map; events can then be loaded through setCalendarEvents or the
/// CalendarEvents setter.
/// </summary>
public SystemUserCalendar()
{
    this.calendarEventMap = new HashMap();
}

/**
* @return non null but possibly empty array of SystemCalendarEvent2
*/
public virtual SystemCalendarEvent2[] CalendarEvents
{
	// Builds a new array sized to the map, so an empty calendar yields a zero-length array rather
	// than null; the element order follows the map's enumeration.
	get
	{
SystemCalendarEvent2[] events;
java.util.Enumeration it;
int i;

    {
        // The size is read before enumerating, so the loop below fills exactly that many slots.
        int size = this.calendarEventMap.size();
        events = new SystemCalendarEvent2[size];
    }
    it = this.calendarEventMap.elements();
    i = 0;
    while (it.hasMoreElements()) {
        events[i] = ((SystemCalendarEvent2)it.nextElement());
        i++;
    }
    return events;
	}
	// Replaces the whole content: the map is cleared first, then each element is stored by
	// identifier, so duplicates keep the last one. A null array fails at value.Length, after the
	// map has already been cleared.
	set
	{
		this.calendarEventMap.clear();
    {
        int i = 0;
        while (i < value.Length) {
            this.calendarEventMap.put(value[i].getIdentifier(), value[i]);
            i++;
        }
    }
	}

}

/// <summary>
/// Does nothing; present only to meet the IXmlSerializable interface.
/// </summary>
public virtual void onXmlSerializedClassRegistration()
{
}

/// <summary>
/// Writes the calendar to standard output for inspection: a heading, then for each map entry its
/// key, the event's string form and the event's own dump output.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(0)]
public virtual void dump()
{
    java.lang.System.@out.println("Calendar");
    com.fenvovio.jgl.ForwardIterator it = this.calendarEventMap.start();
    while (!it.atEnd()) {
        // Each iteration position yields a key/value Pair; the value is cast to
        // SystemCalendarObject, so every stored event must be of that type for the cast to
        // succeed.
        object entry = (com.fenvovio.jgl.Pair)it.get();
        java.lang.System.@out.println(((com.fenvovio.jgl.Pair)entry).first);
        SystemCalendarObject sco = (SystemCalendarObject)((com.fenvovio.jgl.Pair)entry).second;
        java.lang.System.@out.println(sco);
        sco.dump();
        it.advance();
    }
}

/// <summary>
/// Builds an invite for one invitee from the request. The attendee status carries only bit 256, set
/// when the request overlaps another stored event, so any earlier answer bits are not carried over.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentInvite2 addAppointmentInvite(SystemAppointmentRequest2 request, com.renvonix.utils.Guid invitee, bool commit)
{
    bool overlaps = isConflictingWithAnother(request);
    // Example: when a stored event runs 10:00 to 11:00 and the request starts at 10:30, overlaps
    // is true and attributes becomes 256; with no overlap it stays 0.
    int attributes = (overlaps ? 256 : 0);
    SystemAppointmentInvite2 appointmentInviteCustom = new SystemAppointmentInvite2(request, new SystemAppointmentAttendeeStatus2(invitee, attributes));
    // With commit false the invite is computed and returned but the map is left unchanged, so
    // callers can preview the result.
    if (commit) {
        this.calendarEventMap.put(appointmentInviteCustom.getIdentifier(), appointmentInviteCustom);
    }
    return appointmentInviteCustom;
        }

/// <summary>
/// Builds a copy of the request whose attributes keep only the caller's bits from 4096 upward, add
/// bit 1, and add bit 256 on overlap.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentRequest2 addAppointmentRequest(SystemAppointmentRequest2 request, bool commit)
{
    bool overlaps = isConflictingWithAnother(request);
    int attributes = (overlaps ? 256 : 0);
    // The mask -4096 clears the low twelve bits; for example request attributes 0x3007 keep
    // 0x3000, giving 0x3101 after the conflict and add bits are combined.
    attributes |= request.getAttributes() & -4096;
    attributes |= 1;
    SystemAppointmentRequest2 newRequest = new SystemAppointmentRequest2(request, attributes);
    // On commit the map stores the passed request object under its identifier, while the returned
    // newRequest is the one carrying the computed attributes.
    if (commit) {
        this.calendarEventMap.put(request.getIdentifier(), request);
    }
    return newRequest;
}

/// <summary>
/// Records the local user's answer to a stored invite. It returns null and changes nothing when the
/// identifier is absent or maps to something other than an invite.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentInvite2 answerAppointmentInvite(com.renvonix.utils.Guid identifier, bool accept, int attributes, Sequence properties, Reminder[] inviteeReminders)
{
SystemAppointmentInvite2 result;

	result = null;
    // The cast runs before the type test, so any stored value must be a SystemCalendarEvent2.
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(identifier));
    if (calendarEvent is SystemAppointmentInvite2) {
        SystemAppointmentInvite2 systemAppointmentInviteCustom = (SystemAppointmentInvite2)calendarEvent;
        // Clears the caller's low eight bits so only one of the answer bits below can be set; for
        // example 0x1FF becomes 0x100.
        attributes &= -256;
        // Bit 1 marks acceptance and bit 2 marks decline; getExpiredEvents and getReminderEvents
        // skip invites whose attendee status has bit 2 set.
        attributes |= (accept ? 1 : 2);
        // The user ID is taken from the stored invite's attendee status, not from the caller, so
        // the answer always belongs to the invite's own attendee.
        SystemAppointmentAttendeeStatus2 attendeeStatus = new SystemAppointmentAttendeeStatus2(systemAppointmentInviteCustom.getAttendeeStatus().getUserID(), attributes);
        // A null properties sequence is allowed and adds nothing; entries that are not
        // NameValuePair are skipped.
        if (properties != null) {
            java.util.Enumeration e = properties.elements();
            while (e.hasMoreElements()) {
                object property = e.nextElement();
                if (property is com.renvonix.utils.NameValuePair) {
                    com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)property;
                    attendeeStatus.setProperty(pair.getName(), pair.getValue());
                }
            }
        }
        // The new invite combines the stored one with the fresh attendee status and the invitee's
        // reminders, and replaces the stored entry under the same identifier.
        result = new SystemAppointmentInvite2(systemAppointmentInviteCustom, attendeeStatus, inviteeReminders);
        this.calendarEventMap.put(result.getIdentifier(), result);
    }
    return result;
}

/// <summary>
/// Marks a stored invite with bit 4 and the given properties, replacing the stored entry; it
/// returns null and changes nothing when the identifier maps to anything other than an invite.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentInvite2 cancelAppointmentInvite(com.renvonix.utils.Guid identifier, int attributes, Sequence properties)
{
SystemAppointmentInvite2 result;

	result = null;
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(identifier));
    if (calendarEvent is SystemAppointmentInvite2) {
        SystemAppointmentInvite2 systemAppointmentInviteCustom = (SystemAppointmentInvite2)calendarEvent;
        // The high bits come from the caller's attributes argument, not from the stored invite:
        // 0x3005 keeps 0x3000 and becomes 0x3004.
        attributes &= -4096;
        attributes |= 4;
        result = new SystemAppointmentInvite2(systemAppointmentInviteCustom, attributes);
        if (properties != null) {
            java.util.Enumeration e = properties.elements();
            while (e.hasMoreElements()) {
                object property = e.nextElement();
                if (property is com.renvonix.utils.NameValuePair) {
                    com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)property;
                    result.setProperty(pair.getName(), pair.getValue());
                }
            }
        }
        // Properties are applied to the new invite before it is stored, so the map entry already
        // carries them.
        this.calendarEventMap.put(result.getIdentifier(), result);
    }
    return result;
}

/// <summary>
/// Same steps as cancelAppointmentInvite but for stored requests: keeps the caller's bits from 4096
/// upward, adds bit 4, applies NameValuePair properties and replaces the entry; it returns null
/// when the stored value is not a request.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentRequest2 cancelAppointmentRequest(com.renvonix.utils.Guid identifier, int attributes, Sequence properties)
{
SystemAppointmentRequest2 result;

	result = null;
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(identifier));
    if (calendarEvent is SystemAppointmentRequest2) {
        SystemAppointmentRequest2 systemAppointmentRequestCustom = (SystemAppointmentRequest2)calendarEvent;
        // Bit 4 is what getExpiredEvents and getReminderEvents test to leave a cancelled request
        // out of notifications.
        attributes &= -4096;
        attributes |= 4;
        result = new SystemAppointmentRequest2(systemAppointmentRequestCustom, attributes);
        if (properties != null) {
            java.util.Enumeration e = properties.elements();
            while (e.hasMoreElements()) {
                object property = e.nextElement();
                if (property is com.renvonix.utils.NameValuePair) {
                    com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)property;
                    result.setProperty(pair.getName(), pair.getValue());
                }
            }
        }
        this.calendarEventMap.put(result.getIdentifier(), result);
    }
    return result;
}

/// <summary>
/// Looks up a single event by identifier and casts it, without changing any state.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemCalendarEvent2 getEvent(com.renvonix.utils.Guid identifier)
{
    return ((SystemCalendarEvent2)this.calendarEventMap.get(identifier));
}
/**
* @return Sequence of CalendarEvent
*/

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual Sequence getEvents()
{
    // A new list is built on each call, so adding to or removing from it does not alter the map.
    com.fenvovio.jgl.Array eventList = new com.fenvovio.jgl.Array();
    java.util.Enumeration e = this.calendarEventMap.elements();
    while (e.hasMoreElements()) {
        eventList.add(e.nextElement());
    }
    return eventList;
}
/**
* @return null or zero or more SystemCalendarEvent2 whose start time has passed,
* now marked as sent; cancelled, removed or declined events are left out
*/

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemCalendarEvent2[] getExpiredEvents()
{
com.fenvovio.jgl.Array result;

	result = null;
    // The current time and each event's start are both read through toLong(), so the two values
    // below are directly comparable.
    long nowMinutes = new com.ms.wfc.app.Time().toLong();
    // Events are first copied into a separate list because the loop below puts replacement events
    // into the map, and the copy keeps that from changing the collection being walked.
    com.fenvovio.jgl.Array copy = new com.fenvovio.jgl.Array();
    {
        java.util.Enumeration e = this.calendarEventMap.elements();
        while (e.hasMoreElements()) {
            copy.add(e.nextElement());
        }
    }
    {
        {
            int i = 0;
            while (i < copy.size()) {
                SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)copy.at(i));
                CalendarBlockDiscrete block = (CalendarBlockDiscrete)calendarEvent.getBlock();
                long startMinutes = block.getStartDateTime().toLong();
                // The difference is divided by 600000000, which the code treats as minutes;
                // integer division truncates toward zero, so a difference of 1800000000 gives 3
                // and -599999999 gives 0.
                long minutesToStart = (startMinutes - nowMinutes) / 600000000;
                bool notSent = (calendarEvent.getAttributes() & 32) == 0;
                // An event is handled once its start is reached (0 or less) and bit 32 is still
                // clear; events already carrying bit 32 are skipped on later calls.
                if (notSent && minutesToStart <= 0) {
                    // The list is created as soon as one event qualifies, even if it is then left
                    // out, so the method can return an empty array rather than null.
                    if (result == null) {
                        result = new com.fenvovio.jgl.Array();
                    }
                    {
                        {
                            SystemCalendarEvent2 removed = null;
                            bool mayNotify = true; // unless request is canceled
                            if (calendarEvent is SystemAppointmentRequest2) {
                                SystemAppointmentRequest2 request = (SystemAppointmentRequest2)calendarEvent;
                                int requestAttributes = request.getAttributes();
                                if ((requestAttributes & 4) == 4) {
                                    mayNotify = false;
                                }
                                // Bit 32 is set on every qualifying request, including cancelled
                                // ones, so a cancelled request is also handled only once even
                                // though it is never reported.
                                removed = new SystemAppointmentRequest2(request, 32 | request.getAttributes());
                                this.calendarEventMap.put(removed.getIdentifier(), removed);
                                // report to host only if has not passed sending deadline (in case of sudden server crash) 
                                if (mayNotify && minutesToStart >= -5) {
                                    result.add(removed);
                                }
                            } else if (calendarEvent is SystemAppointmentInvite2) {
                                SystemAppointmentInvite2 invite = (SystemAppointmentInvite2)calendarEvent;
                                int inviteAttributes = invite.getAttributes();
                                int inviteeAttributes = invite.getAttendeeStatus().getAttributes();
                                // An invite is not reported when it carries bit 16 (set by
                                // uninviteFromAppointment) or bit 4 (set by
                                // cancelAppointmentInvite), or when its attendee status carries
                                // bit 2 (a declined answer).
                                if ((inviteAttributes & 16) == 16 || (inviteAttributes & 4) == 4 || (inviteeAttributes & 2) == 2) {
                                    mayNotify = false;
                                }
                                removed = new SystemAppointmentInvite2(invite, 32 | invite.getAttributes());
                                this.calendarEventMap.put(removed.getIdentifier(), removed);
                                // report to host only if has not passed sending deadline (in case of sudden server crash)
                                if (mayNotify && minutesToStart >= -5) {
                                    // Example: a start 3 minutes ago gives -3 and is reported; one
                                    // 10 minutes ago gives -10 and is marked with bit 32 but not
                                    // reported.
                                    result.add(removed);
                                }
                            }
                        }
                    }
                }
                i++;
            }
        }
    }
    // Returns null only when no event qualified at all; otherwise the list is copied into a typed
    // array.
    if (result == null) {
        return null;
    } else {
        int size = result.size();
        SystemCalendarEvent2[] events = new SystemCalendarEvent2[size];
        result.copyTo(events);
        return events;
    }
}
/**
* @return null or array of non null ReminderEvent
*/

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemUserCalendar.ReminderEvent[] getReminderEvents()
{
com.fenvovio.jgl.Array result;

	result = null;
    // Uses the same time base and minute division as getExpiredEvents.
    long nowMinutes = new com.ms.wfc.app.Time().toLong();
    java.util.Enumeration e = this.calendarEventMap.elements();
    while (e.hasMoreElements()) {
        bool enabled = true;
        // Each event is treated as enabled unless the same cancel, uninvite or decline bits tested
        // in getExpiredEvents are found.
        SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)e.nextElement());
        if (calendarEvent is SystemAppointmentRequest2) {
            SystemAppointmentRequest2 request = (SystemAppointmentRequest2)calendarEvent;
            int requestAttributes = request.getAttributes();
            if ((requestAttributes & 4) == 4) {
                enabled = false;
            }
        } else if (calendarEvent is SystemAppointmentInvite2) {
            SystemAppointmentInvite2 invite = (SystemAppointmentInvite2)calendarEvent;
            int inviteAttributes = invite.getAttributes();
            int inviteeAttributes = invite.getAttendeeStatus().getAttributes();
            if ((inviteAttributes & 16) == 16 || (inviteAttributes & 4) == 4 || (inviteeAttributes & 2) == 2) {
                enabled = false;
            }
        }
        if (enabled) {
            // The cast to CalendarBlockDiscrete means every enabled event's block must be of that
            // type.
            CalendarBlockDiscrete block = (CalendarBlockDiscrete)calendarEvent.getBlock();
            long startMinutes = block.getStartDateTime().toLong();
            long minutesToStart = (startMinutes - nowMinutes) / 600000000;
            Reminder[] reminders = calendarEvent.getReminders();
            {
                int i = 0;
                while (i < reminders.Length) {
                    // Bit 1 on a reminder marks it as already fired, so it is skipped on later
                    // passes.
                    if ((reminders[i].getAttributes() & 1) == 0) {
                        // A reminder is due when its minutes exceed the time left to the start;
                        // for example a 15-minute reminder fires once minutesToStart drops to 14.
                        if (reminders[i].getMinutes() > minutesToStart) {
                            // The list is created for any due reminder, so an empty array can be
                            // returned when all due reminders are past the 5-minute window.
                            if (result == null) {
                                result = new com.fenvovio.jgl.Array();
                            }
                            // The fired reminder is written back into the array that
                            // getReminders() returned, with bit 1 added and the same minutes.
                            reminders[i] = new Reminder(reminders[i].getAttributes() | 1, reminders[i].getMinutes());
                            // report only if the reminder time has not passed by more than 5 minutes
                            if (reminders[i].getMinutes() - minutesToStart <= 5) {
                                // Example: reminder 15 with minutesToStart 12 gives 3 and is
                                // reported; with minutesToStart 8 it gives 7 and is only marked.
                                // The ReminderEvent records the index into the reminders array.
                                result.add(new SystemUserCalendar.ReminderEvent(calendarEvent, i));
                            }
                        }
                    }
                    i++;
                }
            }
        }
    }
    // Returns null when no reminder was due; otherwise copies the collected entries into a typed
    // array.
    if (result == null) {
        return null;
    } else {
        int size = result.size();
        ReminderEvent[] reminderEvents = new ReminderEvent[size];
        result.copyTo(reminderEvents);
        return reminderEvents;
    }
}

/// <summary>
/// Rebuilds the local invite after the organiser changed the request, keeping the attendee's
/// properties and high status bits but clearing its answer.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentInvite2 modifyAppointmentInvite(SystemAppointmentRequest2 request, com.renvonix.utils.Guid invitee, bool commit)
{
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(request.getIdentifier()));
    // When nothing is stored under the request's identifier, or the stored value is not an invite,
    // a new invite with status attributes 0 for the given invitee is used as the base.
    SystemAppointmentInvite2 invite = (!(calendarEvent is SystemAppointmentInvite2))
         ? new SystemAppointmentInvite2(request, new SystemAppointmentAttendeeStatus2(invitee, 0))
         : ((SystemAppointmentInvite2)calendarEvent);
    // 511 covers bits 0 through 8, so the answer bits 1 and 2 and the overlap bit 256 are all
    // cleared; for example 0x703 keeps 0x600.
    int attribMask = 511;
    int attrib = invite.getAttendeeStatus().getAttributes() & ~attribMask;
    bool overlaps = isConflictingWithAnother(request);
    if (overlaps) {
        attrib |= 256;
    }
    // The user ID comes from the base invite's attendee status, which is the invitee argument only
    // when a new base invite was built above.
    SystemAppointmentAttendeeStatus2 attendeeStatus = new SystemAppointmentAttendeeStatus2(invite.getAttendeeStatus().getUserID(), attrib);
    // Each property key of the old attendee status is copied with its value into the new status.
    string[] props = invite.getAttendeeStatus().getPropertyKeys();
    {
        {
            int i = 0;
            while (i < props.Length) {
                attendeeStatus.setProperty(props[i], invite.getAttendeeStatus().getProperty(props[i]));
                i++;
            }
        }
    }
    // The result is built from the modified request, so its schedule data comes from that request
    // while the attendee status comes from the stored invite.
    SystemAppointmentInvite2 updatedEvent = new SystemAppointmentInvite2(request, attendeeStatus);
    if (commit) {
        this.calendarEventMap.put(updatedEvent.getIdentifier(), updatedEvent);
    }
    return updatedEvent;
}

/// <summary>
/// Builds the organiser's modified copy: the caller's bits from 4096 upward, plus bit 2, and an
/// attendee status for the publishing owner that holds only the overlap bit 256.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentRequest2 modifyAppointmentRequest(SystemAppointmentRequest2 request, bool commit)
{
    bool overlaps = isConflictingWithAnother(request);
    int conflictAttributes = (overlaps ? 256 : 0);
    // Example: request attributes 0x2001 keep 0x2000, and bit 2 makes 0x2002.
    int attributes = request.getAttributes() & -4096;
    attributes |= 2;
    SystemAppointmentRequest2 modifiedEvent = new SystemAppointmentRequest2(request, attributes);
    modifiedEvent.setAttendeeStatus(new SystemAppointmentAttendeeStatus2(request.getPublishing().getOwnerID(), conflictAttributes));
    // On commit the map stores the passed request object, while the returned modifiedEvent carries
    // the new attributes and attendee status.
    if (commit) {
        this.calendarEventMap.put(request.getIdentifier(), request);
    }
    return modifiedEvent;
}

/// <summary>
/// Updates the organiser's stored request when an invitee's answer arrives, matching by the
/// invite's identifier; returns null when the stored value is not a request.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentRequest2 noteAnsweredAppointmentInvite(SystemAppointmentInvite2 invite)
{
SystemAppointmentRequest2 result;

	result = null;
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(invite.getIdentifier()));
    if (calendarEvent is SystemAppointmentRequest2) {
        // update local copy with latest info
        result = (SystemAppointmentRequest2)calendarEvent;
        // The stored request object itself is changed through setAttendeeStatus, so anyone already
        // holding that object sees the new status.
        result.setAttendeeStatus(invite.getAttendeeStatus());
        this.calendarEventMap.put(result.getIdentifier(), result);
    }
    return result;
}

/// <summary>
/// Removes an event by identifier and returns a copy marked with bit 8 on top of the stored bits
/// from 4096 upward, so the caller can pass on the removal.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemCalendarEvent2 removeEvent(com.renvonix.utils.Guid identifier)
{
SystemCalendarEvent2 result;

    // The entry is removed before the type test, so it is gone from the map even when the method
    // then returns null.
    result = ((SystemCalendarEvent2)this.calendarEventMap.remove(identifier));
    if (result != null) {
        int attributes = result.getAttributes() & -4096;
        attributes |= 8;
        if (result is SystemAppointmentRequest2) {
            result = new SystemAppointmentRequest2((SystemAppointmentRequest2)result, attributes);
        } else if (result is SystemAppointmentInvite2) {
            result = new SystemAppointmentInvite2((SystemAppointmentInvite2)result, attributes);
        } else {
            // Stored values of any other type give a null result, the same as a missing
            // identifier.
            result = null;
        }
    }
    return result;
}

/// <summary>
/// Replaces all events the same way the CalendarEvents setter does: clear, then store each by
/// identifier, the last duplicate winning. events must not be null.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual void setCalendarEvents(SystemCalendarEvent2[] events)
{
    this.calendarEventMap.clear();
    {
        int i = 0;
        while (i < events.Length) {
            this.calendarEventMap.put(events[i].getIdentifier(), events[i]);
            i++;
        }
    }
}

/// <summary>
/// Converts each stored event with the authenticator and merges it into a new UserCalendar through
/// update; the declared exceptions come from those conversions.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
public virtual UserCalendar toClient(IPrincipalExchange authenticator)
{
    UserCalendar clientCalendar = new UserCalendar();
    java.util.Enumeration e = this.calendarEventMap.elements();
    while (e.hasMoreElements()) {
        SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)e.nextElement());
        clientCalendar.update(calendarEvent.toClient(authenticator));
    }
    return clientCalendar;
}

/// <summary>
/// Marks the local invite as uninvited with bit 16, using the modified request for its content and
/// keeping the stored attendee status; returns null when no invite is stored under that identifier.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
[com.ms.vjsharp.cor.JavaFlags(32)]
public virtual SystemAppointmentInvite2 uninviteFromAppointment(SystemAppointmentRequest2 modifiedRequest)
{
SystemAppointmentInvite2 result;

    result = null;
    SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)this.calendarEventMap.get(modifiedRequest.getIdentifier()));
    if (calendarEvent is SystemAppointmentInvite2) {
        SystemAppointmentInvite2 invite = (SystemAppointmentInvite2)calendarEvent;
        int attributes = invite.getAttributes();
        // The high bits come from the stored invite, not from the modified request; 0x1005 becomes
        // 0x1000, then 0x1010.
        attributes &= -4096;
        attributes |= 16;
        result = new SystemAppointmentInvite2(modifiedRequest, attributes, invite.getAttendeeStatus());
        this.calendarEventMap.put(result.getIdentifier(), result);
    }
    return result;
}
/**
* @param testEvent any incoming event to check for overlapping schedule
*
* @return true if testEvent overlaps an existing calendar event
*/

private bool isConflictingWithAnother(SystemCalendarEvent2 testEvent)
{
bool result;

	result = false;
    // An all-day test event never counts as overlapping and skips the scan; stored all-day events
    // are still compared by their start and end times.
    CalendarBlockDiscrete testBlock = (CalendarBlockDiscrete)testEvent.getBlock();
    if (testBlock.isAllDayEvent()) {
        return false;
    }
    {
        java.util.Enumeration e = this.calendarEventMap.elements();
        // The scan ends at the first overlap, so at most one match is needed to return true.
        while (!result && e.hasMoreElements()) {
            SystemCalendarEvent2 calendarEvent = ((SystemCalendarEvent2)e.nextElement());
            // Any stored event that Equals the test event is skipped, so an event is not reported
            // as overlapping itself.
            if (testEvent.Equals(calendarEvent)) {
            } else {
                CalendarBlockDiscrete block = (CalendarBlockDiscrete)calendarEvent.getBlock();
                long startTimeRequest = testBlock.getStartDateTime().toLong();
                long stopTimeRequest = testBlock.getEndsDateTime().toLong();
                long startTimeScheduled = block.getStartDateTime().toLong();
                long stopTimeScheduled = block.getEndsDateTime().toLong();
                // Endpoints are inclusive: a stored event ending at 11:00 and a test event
                // starting at 11:00 count as overlapping, because the stored stop time falls
                // inside the test range.
                if ((startTimeRequest >= startTimeScheduled && startTimeRequest <= stopTimeScheduled) || (stopTimeRequest >= startTimeScheduled && stopTimeRequest <= stopTimeScheduled) || (startTimeScheduled >= startTimeRequest && startTimeScheduled <= stopTimeRequest) || (stopTimeScheduled >= startTimeRequest && stopTimeScheduled <= stopTimeRequest)) {
                    result = true;
                    break;
                }
            }
        }
    }
    return result;
}

/// <summary>
/// Restores the fields with the stream's default reading and adds no extra checks.
/// </summary>
[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
private void readObject(java.io.ObjectInputStream stream)
{
    stream.defaultReadObject();
}

/// <summary>
/// Calls the runtime's clone helper before returning the shallow copy from base.MemberwiseClone, so
/// the copy shares the same event map.
/// </summary>
[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[com.ms.vjsharp.cor.JavaFlags(4227077)]
public virtual object MemberwiseClone()
{
    com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
}

/// <summary>
/// Delegates the string form to the runtime's default object text rather than listing events.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(4227073)]
public override string ToString()
{
    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}


	/// <summary>
	/// Pairs one event with the position of a due reminder in that event's reminder array, as
	/// produced by getReminderEvents.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(40)]
	public class ReminderEvent
	{
		/// <summary>
		/// The event the reminder belongs to, as stored in the map when the reminder was found due.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly SystemCalendarEvent2 clientEvent;
		/// <summary>
		/// Index into the array returned by clientEvent.getReminders(); it is valid only while that
		/// array keeps the same order and length.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int reminderIndex;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ReminderEvent(SystemCalendarEvent2 clientEvent, int reminderIndex)
		{
this.clientEvent = clientEvent;
this.reminderIndex = reminderIndex;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

	}


	}
}
