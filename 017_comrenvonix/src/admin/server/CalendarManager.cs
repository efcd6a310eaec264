/*
 * Keeps per-user calendars held by SystemInfoManager in step with appointments and timed calendar
 * events. A background pass collects reminder and expiration events. Request methods create,
 * modify, cancel, answer and remove appointments across the owner's and invitees' calendars. Each
 * changing operation takes the Synchronizer write lock, loads calendars, changes them, stores them
 * back through setCalendar, and queues ClientCalendarEvent records; the queue goes to the callback
 * only after the lock is released. The clock observable drives the background pass: wantUpdate
 * gates it, update marks it running and hands this object to a thread that calls run.
 */
namespace com.renvonix.admin.server {
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/utils/IExtendedObserver;java/lang/Runnable;")]
    public sealed class CalendarManager : com.renvonix.utils.IExtendedObserver, java.lang.Runnable {
        [com.ms.vjsharp.cor.JavaFlags(0x18)]
        public const int TYPE_UPDATE = 1;
        [com.ms.vjsharp.cor.JavaFlags(0x18)]
        public const int TYPE_REMINDER = 2;
        [com.ms.vjsharp.cor.JavaFlags(0x18)]
        public const int TYPE_EXPIRATION = 3;
        /// <summary>
        /// Minimum gap in milliseconds between background passes. wantUpdate needs the elapsed time
        /// to be strictly greater, so a pass that ends at t can start again from t + 60001.
        /// </summary>
        private const long UPDATE_INTERVAL = 60000L;
        /// <summary>
        /// Write lock around every load-change-store of calendars here; getCalendar reads without
        /// it.
        /// </summary>
        private readonly com.renvonix.utils.Synchronizer synchronizer;
        private readonly SystemInfoManager systemInfoManager;
        private readonly CalendarManager.CalendarManager_ICallback callback;
        /// <summary>
        /// End time of the last background pass, or construction time before the first pass. run
        /// sets it even when the user lookup fails, so a failing lookup waits a full interval
        /// before it is tried again.
        /// </summary>
        private long lastUpdateAt;
        [com.ms.vjsharp.cor.JavaFlags(0x42)]
        private volatile bool isRunning;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public CalendarManager(SystemInfoManager systemInfoManager, CalendarManager.CalendarManager_ICallback callback) {
            synchronizer = new com.renvonix.utils.Synchronizer();
            // Starting from construction time delays the first background pass by more than
            // UPDATE_INTERVAL.
            lastUpdateAt = java.lang.System.currentTimeMillis();
            this.systemInfoManager = systemInfoManager;
            this.callback = callback;
            // From here on the clock observable can call wantUpdate and update on this object.
            com.renvonix.utils.ApplicationContext.getSingleton().getClock15().addObserver(this);
        }
        /// <summary>
        /// Starts a background pass by passing this Runnable to ApplicationContext.assignThreadTo
        /// under the name "Calendar Manager"; run clears isRunning when it finishes.
        /// </summary>
        public void update(com.renvonix.utils.ExtendedObservable observable, object argument) {
            object traceToken = com.renvonix.utils.Tracer.push(this, "update", new object[] { observable, argument });
            try {
                // Set before the hand-off so wantUpdate returns false even before run has started,
                // which stops a second pass from being queued.
                isRunning = true;
                com.renvonix.utils.ApplicationContext.assignThreadTo(this, "Calendar Manager");
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        /// <summary>
        /// True only when no pass is running and more than UPDATE_INTERVAL has passed. Example:
        /// lastUpdateAt 1000 and now 61000 gives 60000, not greater, so false; at 61001 it is true.
        /// </summary>
        public bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object argument) {
            object traceToken = com.renvonix.utils.Tracer.push(this, "wantUpdate", new object[] { observable, argument });
            try {
                return !isRunning && java.lang.System.currentTimeMillis() - lastUpdateAt > UPDATE_INTERVAL;
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        /// <summary>
        /// Background pass. It asks the callback for the users to scan, then under the write lock
        /// collects each user's reminder and expired events. A calendar is stored back only when
        /// one of the two getters returned an array, even an empty one. The finally block releases
        /// the lock, stamps the time, clears isRunning and delivers the collected events.
        /// </summary>
        public void run() {
            object traceToken = com.renvonix.utils.Tracer.push(this, "run", new object[0]);
            BoundUser[] users;
            try {
                users = null;
                try {
                    users = callback.getUsersWithCalendarEvents();
                } catch (System.Exception) {
                    // A failed user lookup still advances the timestamp and clears the running
                    // flag, so the next attempt waits another interval; no lock has been taken
                    // yet.
                    lastUpdateAt = java.lang.System.currentTimeMillis();
                    isRunning = false;
                    return;
                }
                // Events from all users build up here and are delivered in one call after the lock
                // is released.
                com.fenvovio.jgl.Array events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    for (int i = 0; i < users.Length; i++) {
                        // Per-user guard: a failure is reported and the loop moves on to the next
                        // user. Events already queued for that user stay in the list, and that
                        // user's calendar is not stored.
                        try {
                            BoundUser user = users[i];
                            SystemUserCalendar calendar = systemInfoManager.getCalendar(user);
                            // Becomes true when either getter returned a non-null array; only then
                            // is the calendar stored.
                            bool standby = false;
                            SystemUserCalendar.ReminderEvent[] reminders = calendar.getReminderEvents();
                            if (reminders != null) {
                                standby = true;
                                for (int j = 0; j < reminders.Length; j++) {
                                    // Each reminder carries its own client event and
                                    // reminderIndex, and both are passed on so the receiver can
                                    // tell which reminder fired.
                                    CalendarEvent @event = reminders[j].clientEvent.toClient(callback);
                                    events.add(new CalendarManager.ClientCalendarEvent(user, @event, TYPE_REMINDER, reminders[j].reminderIndex));
                                }
                            }
                            SystemCalendarEvent2[] expired = calendar.getExpiredEvents();
                            if (expired != null) {
                                standby = true;
                                for (int j = 0; j < expired.Length; j++) {
                                    CalendarEvent @event = expired[j].toClient(callback);
                                    events.add(new CalendarManager.ClientCalendarEvent(user, @event, TYPE_EXPIRATION, 0));
                                }
                            }
                            if (standby) {
                                setCalendar(user, calendar);
                            }
                        } catch (System.Exception e) {
                            com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                        }
                    }
                } finally {
                    // Unlock comes first so the callback in issueClientCalendarEvents runs without
                    // the lock. This block also runs if the loop throws.
                    synchronizer.unlock();
                    lastUpdateAt = java.lang.System.currentTimeMillis();
                    isRunning = false;
                    // Unlike the request methods, the background pass skips delivery when nothing
                    // was collected.
                    if (!events.isEmpty()) {
                        issueClientCalendarEvents(events);
                    }
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
        public void answerAppointmentInvite(UserContext userContext, com.renvonix.utils.Guid identifier, bool accept, int attributes, com.fenvovio.jgl.Sequence properties, Reminder[] inviteeReminders) {
            object traceToken = com.renvonix.utils.Tracer.push(this, "answerAppointmentInvite", new object[] { userContext, identifier, new java.lang.Boolean(accept), new java.lang.Integer(attributes), properties, inviteeReminders });
            try {
                BoundUser user = userContext.getUser();
                com.fenvovio.jgl.Array events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    SystemUserCalendar userCalendar = systemInfoManager.getCalendar(user);
                    SystemAppointmentInvite2 invite = userCalendar.answerAppointmentInvite(identifier, accept, attributes, properties, inviteeReminders);
                    // A null result means the caller's calendar holds no invite with this
                    // identifier.
                    if (invite == null) {
                        throw new AdminException("The appointment invitation does not exist.", false);
                    }
                    // The invitee's calendar is stored before the owner is looked up, so a failure
                    // in the owner steps leaves the answer stored with no event issued.
                    setCalendar(user, userCalendar);
                    CalendarEvent userEvent = invite.toClient(callback);
                    events.add(new CalendarManager.ClientCalendarEvent(user, userEvent, TYPE_UPDATE, 0));
                    com.renvonix.utils.Guid ownerID = invite.getPublishing().getOwnerID();
                    BoundUser owner = callback.userIDToUser(ownerID);
                    SystemUserCalendar ownerCalendar = systemInfoManager.getCalendar(owner);
                    SystemAppointmentRequest2 request = ownerCalendar.noteAnsweredAppointmentInvite(invite);
                    if (request != null) {
                        setCalendar(owner, ownerCalendar);
                        AppointmentRequest requestEvent = (AppointmentRequest) request.toClient(callback);
                        events.add(new CalendarManager.ClientCalendarEvent(owner, requestEvent, TYPE_UPDATE, 0));
                    }
                } finally {
                    synchronizer.unlock();
                }
                // Called after the lock is released, even when only the invitee's event was
                // queued.
                issueClientCalendarEvents(events);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public void cancelAppointment(UserContext userContext, com.renvonix.utils.Guid identifier, int attributes, com.fenvovio.jgl.Sequence properties) {
            AppointmentRequest requestEvent = null;
            object traceToken = com.renvonix.utils.Tracer.push(this, "cancelAppointment", new object[] { userContext, identifier, new java.lang.Integer(attributes), properties });
            try {
                com.fenvovio.jgl.Array events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    BoundUser user = userContext.getUser();
                    SystemUserCalendar userCalendar = systemInfoManager.getCalendar(user);
                    SystemCalendarEvent2 event1 = userCalendar.getEvent(identifier);
                    if (event1 == null) {
                        throw new AdminException("This calendar event does not exist.", false);
                    }
                    if (!(event1 is SystemAppointmentRequest2)) {
                        throw new AdminException("This calendar event is not an appointment.", false);
                    }
                    SystemAppointmentRequest2 request = (SystemAppointmentRequest2) event1;
                    BoundUser[] users = callback.getUsersForPublishing(request.getPublishing());
                    // Attendee list: the owner ID first, then each invitee ID in publishing order.
                    // Every cancelled invite receives the full list, including the invitee's own
                    // ID.
                    com.fenvovio.jgl.Array ownerAndUsers = new com.fenvovio.jgl.Array();
                    ownerAndUsers.add(request.getPublishing().getOwnerID());
                    // ID resolution is outside the per-invitee guard, so a failure here stops the
                    // whole cancellation before any calendar changes.
                    for (int i = 0; i < users.Length; i++) {
                        com.renvonix.utils.Guid userID = callback.userToUserID(users[i]);
                        ownerAndUsers.add(userID);
                    }
                    for (int i = 0; i < users.Length; i++) {
                        BoundUser invitee = users[i];
                        // Per-invitee guard: one invitee's failure is reported and does not stop
                        // the others or the owner's cancellation.
                        try {
                            SystemUserCalendar inviteeCalendar = systemInfoManager.getCalendar(invitee);
                            SystemAppointmentInvite2 invite = inviteeCalendar.cancelAppointmentInvite(identifier, attributes, properties);
                            // Null means this invitee's calendar had no matching invite; no event
                            // or message is produced for them.
                            if (invite != null) {
                                for (int j = 0; j < ownerAndUsers.size(); j++) {
                                    invite.addAttendee((com.renvonix.utils.Guid) ownerAndUsers.at(j));
                                }
                                setCalendar(invitee, inviteeCalendar);
                                AppointmentInvite inviteEvent = (AppointmentInvite) invite.toClient(callback);
                                events.add(new CalendarManager.ClientCalendarEvent(invitee, inviteEvent, TYPE_UPDATE, 0));
                                // The message is sent while the write lock is still held;
                                // sendCalendarEventMessage reports its own failures and does not
                                // throw.
                                sendCalendarEventMessage(userContext, inviteEvent, "Canceled: ", invitee);
                            }
                        } catch (System.Exception e) {
                            com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                        }
                    }
                    // The owner's request is cancelled only after all invitees have been handled.
                    request = userCalendar.cancelAppointmentRequest(identifier, attributes, properties);
                    setCalendar(user, userCalendar);
                    requestEvent = (AppointmentRequest) request.toClient(callback);
                    events.add(new CalendarManager.ClientCalendarEvent(user, requestEvent, TYPE_UPDATE, 0));
                } catch (com.renvonix.utils.UserNotFoundException e) {
                    throw new AdminException(e);
                } finally {
                    synchronizer.unlock();
                }
                issueClientCalendarEvents(events);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public UserCalendar getCalendar(BoundUser user) {
            object traceToken = com.renvonix.utils.Tracer.push(this, "getCalendar", new object[] { user });
            try {
                SystemUserCalendar calendar = systemInfoManager.getCalendar(user);
                return calendar.toClient(callback);
            } catch (System.Exception) {
                return new UserCalendar();
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
        public AppointmentRequest modifyAppointment(UserContext userContext, AppointmentRequest clientRequest, bool commit) {
            ImpersonationContext context = null;
            ImpersonationConstraints constraints = null;
            object allowCaching;
            SystemAppointmentRequest2 request;
            com.fenvovio.jgl.Array events;
            object traceToken = com.renvonix.utils.Tracer.push(this, "modifyAppointment", new object[] { userContext, clientRequest, new java.lang.Boolean(commit) });
            try {
                // Only the publishing policy owner may change the appointment.
                if (!userContext.getUser().Equals(clientRequest.getPublishingPolicy().owner)) {
                    throw new AdminException("Invalid owner in publishing policy.", false);
                }
                allowCaching = clientRequest.getProperty("AllowCaching");
                // An impersonation context is created only for a committed change whose
                // AllowCaching property is Boolean.TRUE. It is stored as a property on the request
                // so it travels into the calendars, and it is registered with the callback only
                // after the events are issued.
                if (commit && java.lang.Boolean.TRUE.Equals(allowCaching)) {
                    context = new ImpersonationContext(userContext.getUser(), clientRequest.getIdentifier());
                    constraints = new ImpersonationConstraints(context, 1L);
                    clientRequest.setProperty("ImpersonationContext", context);
                }
                request = new SystemAppointmentRequest2(callback, clientRequest);
                events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    BoundUser user = userContext.getUser();
                    SystemUserCalendar userCalendar = systemInfoManager.getCalendar(user);
                    SystemCalendarEvent2 event1 = userCalendar.getEvent(clientRequest.getIdentifier());
                    if (event1 == null) {
                        throw new AdminException("This calendar event does not exist.", false);
                    }
                    if (!(event1 is SystemAppointmentRequest2)) {
                        throw new AdminException("This calendar event is not an appointment.", false);
                    }
                    SystemAppointmentRequest2 oldRequest = (SystemAppointmentRequest2) event1;
                    com.fenvovio.jgl.HashSet subscribers = new com.fenvovio.jgl.HashSet();
                    // Attendee status is cleared and then filled from each invitee's result, so it
                    // reflects the new invitee list only.
                    request.clearAttendeeStatus();
                    BoundUser[] users = callback.getUsersForPublishing(request.getPublishing());
                    com.fenvovio.jgl.Array ownerAndUsers = new com.fenvovio.jgl.Array();
                    ownerAndUsers.add(request.getPublishing().getOwnerID());
                    for (int i = 0; i < users.Length; i++) {
                        com.renvonix.utils.Guid userID = callback.userToUserID(users[i]);
                        ownerAndUsers.add(userID);
                    }
                    for (int i = 0; i < users.Length; i++) {
                        BoundUser invitee = users[i];
                        // The invitee is recorded before the guarded update, so an invitee whose
                        // update fails is still not treated as removed in the uninvite step.
                        subscribers.put(invitee);
                        try {
                            SystemUserCalendar inviteeCalendar = systemInfoManager.getCalendar(invitee);
                            SystemAppointmentInvite2 invite = inviteeCalendar.modifyAppointmentInvite(request, callback.userToUserID(invitee), commit);
                            request.setAttendeeStatus(invite.getAttendeeStatus());
                            for (int j = 0; j < ownerAndUsers.size(); j++) {
                                invite.addAttendee((com.renvonix.utils.Guid) ownerAndUsers.at(j));
                            }
                            if (commit) {
                                setCalendar(invitee, inviteeCalendar);
                                AppointmentInvite inviteEvent = (AppointmentInvite) invite.toClient(callback);
                                events.add(new CalendarManager.ClientCalendarEvent(invitee, inviteEvent, TYPE_UPDATE, 0));
                                sendCalendarEventMessage(userContext, inviteEvent, "Updated: ", invitee);
                            }
                        } catch (System.Exception e) {
                            com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                        }
                    }
                    // Former invitees are those in the old request's publishing who are absent
                    // from subscribers. This loop has no per-user guard, so a failure leaves the
                    // method after unlocking, and no events are issued or context registered.
                    if (commit) {
                        foreach (BoundUser formerInvitee in callback.getUsersForPublishing(oldRequest.getPublishing())) {
                            if (subscribers.@get(formerInvitee) == null) {
                                SystemUserCalendar formerInviteeCalendar = systemInfoManager.getCalendar(formerInvitee);
                                SystemAppointmentInvite2 invite = formerInviteeCalendar.uninviteFromAppointment(request);
                                setCalendar(formerInvitee, formerInviteeCalendar);
                                AppointmentInvite inviteEvent = (AppointmentInvite) invite.toClient(callback);
                                events.add(new CalendarManager.ClientCalendarEvent(formerInvitee, inviteEvent, TYPE_UPDATE, 0));
                                sendCalendarEventMessage(userContext, inviteEvent, "Canceled: ", formerInvitee);
                            }
                        }
                    }
                    // The caller's request is updated last, with the attendee status gathered from
                    // the invitees.
                    request = userCalendar.modifyAppointmentRequest(request, commit);
                    if (commit) {
                        setCalendar(user, userCalendar);
                        clientRequest = (AppointmentRequest) request.toClient(callback);
                        events.add(new CalendarManager.ClientCalendarEvent(user, clientRequest, TYPE_UPDATE, 0));
                    }
                } catch (com.renvonix.utils.UserNotFoundException e) {
                    throw new AdminException(e);
                } finally {
                    synchronizer.unlock();
                }
                issueClientCalendarEvents(events);
                // Reached only when everything above succeeded; after an exception the context
                // stays on clientRequest as a property but is never registered.
                if (context != null) {
                    callback.setImpersonationContext(this, context, constraints);
                }
                // Converts the returned system request again, in both the commit and the preview
                // case.
                return (AppointmentRequest) request.toClient(callback);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
        public AppointmentRequest newAppointment(UserContext userContext, AppointmentRequest clientRequest, bool commit) {
            ImpersonationContext context = null;
            ImpersonationConstraints constraints = null;
            object allowCaching;
            SystemAppointmentRequest2 request;
            com.fenvovio.jgl.Array events;
            object traceToken = com.renvonix.utils.Tracer.push(this, "newAppointment", new object[] { userContext, clientRequest, new java.lang.Boolean(commit) });
            try {
                if (!userContext.getUser().Equals(clientRequest.getPublishingPolicy().owner)) {
                    throw new AdminException("Invalid owner in publishing policy.", false);
                }
                allowCaching = clientRequest.getProperty("AllowCaching");
                if (commit && java.lang.Boolean.TRUE.Equals(allowCaching)) {
                    context = new ImpersonationContext(userContext.getUser(), clientRequest.getIdentifier());
                    constraints = new ImpersonationConstraints(context, 1L);
                    clientRequest.setProperty("ImpersonationContext", context);
                }
                request = new SystemAppointmentRequest2(callback, clientRequest);
                events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    BoundUser user = userContext.getUser();
                    SystemUserCalendar userCalendar = systemInfoManager.getCalendar(user);
                    // Duplicate identifiers are refused before any invitee calendar is touched.
                    if (userCalendar.getEvent(clientRequest.getIdentifier()) != null) {
                        throw new AdminException("This calendar event already exists.", false);
                    }
                    request.clearAttendeeStatus();
                    BoundUser[] users = callback.getUsersForPublishing(request.getPublishing());
                    com.fenvovio.jgl.Array ownerAndUsers = new com.fenvovio.jgl.Array();
                    ownerAndUsers.add(request.getPublishing().getOwnerID());
                    for (int i = 0; i < users.Length; i++) {
                        com.renvonix.utils.Guid userID = callback.userToUserID(users[i]);
                        ownerAndUsers.add(userID);
                    }
                    for (int i = 0; i < users.Length; i++) {
                        BoundUser invitee = users[i];
                        try {
                            SystemUserCalendar inviteeCalendar = systemInfoManager.getCalendar(invitee);
                            SystemAppointmentInvite2 invite = inviteeCalendar.addAppointmentInvite(request, callback.userToUserID(invitee), commit);
                            request.setAttendeeStatus(invite.getAttendeeStatus());
                            for (int j = 0; j < ownerAndUsers.size(); j++) {
                                invite.addAttendee((com.renvonix.utils.Guid) ownerAndUsers.at(j));
                            }
                            if (commit) {
                                setCalendar(invitee, inviteeCalendar);
                                AppointmentInvite inviteEvent = (AppointmentInvite) invite.toClient(callback);
                                events.add(new CalendarManager.ClientCalendarEvent(invitee, inviteEvent, TYPE_UPDATE, 0));
                                // An empty prefix leaves the event's subject unchanged for a new
                                // invitation.
                                sendCalendarEventMessage(userContext, inviteEvent, "", invitee);
                            }
                        } catch (System.Exception e) {
                            com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                        }
                    }
                    // The owner's request is added only after every invitee has been tried;
                    // invitees whose step failed are left out of the attendee status.
                    request = userCalendar.addAppointmentRequest(request, commit);
                    if (commit) {
                        setCalendar(user, userCalendar);
                        clientRequest = (AppointmentRequest) request.toClient(callback);
                        events.add(new CalendarManager.ClientCalendarEvent(user, clientRequest, TYPE_UPDATE, 0));
                    }
                } catch (com.renvonix.utils.UserNotFoundException e) {
                    throw new AdminException(e);
                } finally {
                    synchronizer.unlock();
                }
                issueClientCalendarEvents(events);
                if (context != null) {
                    callback.setImpersonationContext(this, context, constraints);
                }
                return (AppointmentRequest) request.toClient(callback);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
        public void removeCalendarEvent(UserContext userContext, com.renvonix.utils.Guid identifier) {
            ImpersonationContext context = null;
            object traceToken = com.renvonix.utils.Tracer.push(this, "removeCalendarEvent", new object[] { userContext, identifier });
            try {
                com.fenvovio.jgl.Array events = new com.fenvovio.jgl.Array();
                synchronizer.lockWrite();
                try {
                    BoundUser user = userContext.getUser();
                    SystemUserCalendar userCalendar = systemInfoManager.getCalendar(user);
                    SystemCalendarEvent2 @event = userCalendar.removeEvent(identifier);
                    if (@event != null) {
                        object contextProperty = @event.getProperty("ImpersonationContext");
                        // Both checks are needed: other event types and property values that are
                        // not contexts leave context null.
                        if (@event is SystemAppointmentRequest2 && contextProperty is ImpersonationContext) {
                            context = (ImpersonationContext) contextProperty;
                        }
                        setCalendar(user, userCalendar);
                        CalendarEvent userEvent = @event.toClient(callback);
                        events.add(new CalendarManager.ClientCalendarEvent(user, userEvent, TYPE_UPDATE, 0));
                    }
                } finally {
                    synchronizer.unlock();
                }
                issueClientCalendarEvents(events);
                if (context != null) {
                    callback.removeImpersonationContext(this, context);
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        /// <summary>
        /// Copies the queued records into a typed array of exactly the list's size and passes it to
        /// the callback. Every caller here calls it after releasing the write lock.
        /// </summary>
        private void issueClientCalendarEvents(com.fenvovio.jgl.Array eventArray) {
            CalendarManager.ClientCalendarEvent[] eventSeq;
            object traceToken = com.renvonix.utils.Tracer.push(this, "issueClientCalendarEvents", new object[] { eventArray });
            try {
                eventSeq = new CalendarManager.ClientCalendarEvent[eventArray.size()];
                eventArray.copyTo(eventSeq);
                callback.issueCalendarEvents(eventSeq);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        /// <summary>
        /// Builds a message from the caller to one recipient. The subject is the prefix plus the
        /// event's "Subject" property, the event is attached, and the body is its "Message"
        /// property. A null subject gives just the prefix, since C# string concatenation treats
        /// null as empty. Any failure, such as a property that is not a string, is reported and not
        /// thrown, so one bad message does not stop an appointment operation.
        /// </summary>
        private void sendCalendarEventMessage(UserContext userContext, CalendarEvent @event, string prefix, BoundUser recipient) {
            com.renvonix.messaging.Message message;
            object traceToken = com.renvonix.utils.Tracer.push(this, "sendCalendarEventMessage", new object[] { userContext, @event, prefix, recipient });
            try {
                try {
                    message = new com.renvonix.messaging.Message();
                    message.setSender(userContext.getUser());
                    message.addUserRecipient(recipient);
                    string subject = (string)@event.getProperty("Subject");
                    message.setSubject(prefix + subject);
                    message.addAttachment(@event);
                    message.setTextMessage((string)@event.getProperty("Message"));
                    callback.sendUserMessage(message);
                } catch (System.Exception e) {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        /// <summary>
        /// The only place calendars are written back, so the callback's has-events flag is
        /// refreshed with each store. The flag is true when the calendar's event collection is not
        /// empty.
        /// </summary>
        private void setCalendar(BoundUser owner, SystemUserCalendar calendar) {
            bool hasCalendarEvents;
            object traceToken = com.renvonix.utils.Tracer.push(this, "setCalendar", new object[] { owner, calendar });
            try {
                systemInfoManager.setCalendar(owner, calendar);
                hasCalendarEvents = !calendar.getEvents().isEmpty();
                callback.setUserHasCalendarEvents(owner, hasCalendarEvents);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0x28)]
        public class ClientCalendarEvent {
            [com.ms.vjsharp.cor.JavaFlags(0x10)]
            public readonly BoundUser user;
            [com.ms.vjsharp.cor.JavaFlags(0x10)]
            public readonly CalendarEvent @event;
            [com.ms.vjsharp.cor.JavaFlags(0x10)]
            public readonly int type;
            [com.ms.vjsharp.cor.JavaFlags(0x10)]
            public readonly int reminderIndex;
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public ClientCalendarEvent(BoundUser user, CalendarEvent @event, int type, int reminderIndex) {
                object traceToken = com.renvonix.utils.Tracer.push(this, "ClientCalendarEvent", new object[] { user, @event, new java.lang.Integer(type), new java.lang.Integer(reminderIndex) });
                try {
                    this.user = user;
                    this.@event = @event;
                    this.type = type;
                    this.reminderIndex = reminderIndex;
                } finally {
                    com.renvonix.utils.Tracer.pop(traceToken);
                }
            }
        }
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/admin/server/IPrincipalExchange;")]
        [com.ms.vjsharp.cor.JavaFlags(1544)]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface CalendarManager_ICallback : IPrincipalExchange {
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
            BoundUser[] getUsersForPublishing(Publishing3 publishing);
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
            BoundUser[] getUsersWithCalendarEvents();
            /// <summary>
            /// Receives queued events; every call from this class is made after the write lock has
            /// been released.
            /// </summary>
            void issueCalendarEvents(CalendarManager.ClientCalendarEvent[] events);
            /// <summary>
            /// The manager passes itself as owner, matching the owner it gives to
            /// setImpersonationContext.
            /// </summary>
            void removeImpersonationContext(object owner, ImpersonationContext context);
            void sendUserMessage(com.renvonix.messaging.Message message);
            void setImpersonationContext(object owner, ImpersonationContext context, ImpersonationConstraints constraints);
            /// <summary>
            /// Called after each calendar is stored, with true when the calendar still holds
            /// events.
            /// </summary>
            void setUserHasCalendarEvents(BoundUser user, bool hasCalendarEvents);
        }
    }
}
