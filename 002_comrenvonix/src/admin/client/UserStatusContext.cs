/*
 * Keeps a client-side cache of other users' presence statuses, peer transfer rates, assistant
 * assignments and the calendar. The cache is filled by server push callbacks (the on* methods) and
 * by on-demand admin calls, and observers are told through noteChanges. One lazily created
 * singleton observes ClientContext: going online resumes work, and going offline clears the cached
 * state. Users whose status is looked up are queued once each to a background runnable, which asks
 * the admin service to monitor them in batches. A timer samples the system's last input time, and
 * a second runnable refreshes transfer rates on a pooled thread.
 */
using System.Runtime.CompilerServices;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.repository.client;
using com.renvonix.utils;
using com.ms.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.admin.client
{
    /// <summary>
    /// Public methods mostly fetch ClientContext.getSingleton() on each call, so they need the
    /// client context to exist even when it was absent at construction.
    /// </summary>
    [JavaInterfaces("3;com/renvonix/utils/IAutoSingleton;com/renvonix/utils/IExtendedObserver;com/ms/util/TimerListener;")]
    public sealed class UserStatusContext : ExtendedObservable, IAutoSingleton, IExtendedObserver, TimerListener
    {
        /// <summary>
        /// Lock object shared by getSingleton and initializeClass, so the check-then-create of the
        /// singleton happens under one lock.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(32778)]
        private static java.lang.Class classLock = java.lang.Class.FromType(typeof(UserStatusContext));

        /// <summary>
        /// Set by getSingleton and cleared by selfDestruct, so the next getSingleton after a
        /// selfDestruct builds a fresh instance.
        /// </summary>
        private static UserStatusContext singleton;

        public const string CONTEXT_AWAY_STATUS = "UserAwayStatus";
        /// <summary>
        /// Same key string that setExtendedStatus writes as a standard context item.
        /// </summary>
        public const string CONTEXT_EXTENDED_STATUS = "UserExtendedStatus";
        /// <summary>
        /// These values in milliseconds match literals used in the constructor and timeTriggered:
        /// 15000 is the timer period the constructor sets, 1000 is the other period timeTriggered
        /// tests for, and 300000 ms is five minutes of unchanged input.
        /// </summary>
        private const long POLL_INTERVAL_NOT_AWAY = 15000L;
        private const long POLL_INTERVAL_AWAY = 1000L;
        private const long CONSIDER_INACTIVE_AFTER = 300000L;
        
        /// <summary>
        /// Batches requests to the admin service to monitor users. add queues each user at most
        /// once, and a single pooled thread, started on demand, drains the queue until it is empty,
        /// the client is offline or terminate is called.
        /// </summary>
        [JavaFlags(42)]
        [JavaInterfaces("1;java/lang/Runnable;")]
        private class MonitoredUserRequestQueue : java.lang.Runnable
        {
            /// <summary>
            /// Wait in milliseconds passed to the notifier before each batch is sent.
            /// </summary>
            private const long DELAY_INTERVAL = 200L;

            private readonly EventNotifier notifier;

            /// <summary>
            /// Every user ever passed to add. Entries are never removed, so a user is sent for
            /// monitoring only once over the queue's life, even if that batch's call failed.
            /// </summary>
            private readonly HashSet requestedSet;

            /// <summary>
            /// Users waiting for the next batch. It is only read or changed while holding the lock
            /// on this queue.
            /// </summary>
            private readonly HashSet addSet;

            /// <summary>
            /// True from the moment checkQueue hands run to the thread pool until run decides to
            /// exit under the lock. This stops a second worker from starting while one is active.
            /// </summary>
            [JavaFlags(66)]
            private volatile bool isAlive;

            [JavaFlags(66)]
            private volatile bool isTerminated;

            /// <summary>
            /// The exit test and the clearing of isAlive happen together under the lock. An add
            /// racing with exit then either sees isAlive false and starts a new worker, or is seen
            /// by this check before the worker leaves.
            /// </summary>
            public virtual void run()
            {
                ClientContext clientContext = ClientContext.getSingleton();
                do
                {
                    lock (this)
                    {
                        if (isTerminated || !clientContext.isOnline() || addSet.isEmpty())
                        {
                            isAlive = false;
                            return;
                        }
                    }
                    // Any result other than -1 restarts the loop, so the exit conditions are
                    // checked again before another wait. Only a result of -1 goes on to send the
                    // pending users.
                    if (notifier.waitForEvent(DELAY_INTERVAL) != -1)
                    {
                        continue;
                    }
                    BoundUser[] usersToMonitor;
                    // The pending users are copied and cleared under the lock, then the remote
                    // call runs outside it, so add callers are not held up by the network call.
                    lock (this)
                    {
                        usersToMonitor = new BoundUser[addSet.size()];
                        java.util.Enumeration enumeration = addSet.elements();
                        for (int i = 0; i < usersToMonitor.Length; i++)
                        {
                            usersToMonitor[i] = (BoundUser)enumeration.nextElement();
                        }
                        addSet.clear();
                    }
                    try
                    {
                        // A failed batch is reported and dropped. Its users stay in requestedSet,
                        // so add will not queue them again.
                        clientContext.getAdmin().monitorUsers(clientContext.getUserContext(), usersToMonitor);
                        continue;
                    }
                    catch (System.Exception exception)
                    {
                        java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                        ApplicationContext.report(ex, false, false);
                        continue;
                    }
                }
                while (true);
            }
            /// <summary>
            /// Called from getUserStatus on every non-assistant lookup. Repeat calls for a known
            /// user cost only a set lookup.
            /// </summary>
            [JavaFlags(32)]
            public virtual void add(BoundUser user)
            {
                lock (this)
                {
                    if (requestedSet.get(user) == null)
                    {
                        requestedSet.put(user);
                        addSet.put(user);
                        checkQueue();
                    }
                }
            }

            /// <summary>
            /// Restarts draining after the client comes online. A worker that exited because the
            /// client was offline leaves its pending users in addSet.
            /// </summary>
            [JavaFlags(0)]
            public virtual void resume()
            {
                lock (this)
                {
                    if (!isTerminated && !addSet.isEmpty())
                    {
                        checkQueue();
                    }
                }
            }

            /// <summary>
            /// Sets the flag without taking the lock. The worker sees it at its next locked check,
            /// and the signal makes it reach that check.
            /// </summary>
            [JavaFlags(0)]
            public virtual void terminate()
            {
                isTerminated = true;
                notifier.signalEvent();
            }

            /// <summary>
            /// Both callers already hold the lock on this queue. If a worker is running it is
            /// woken; otherwise the flag is set before the pool assignment, so a concurrent add
            /// sees a live worker.
            /// </summary>
            private void checkQueue()
            {
                if (isAlive)
                {
                    notifier.signalEvent();
                }
                else
                {
                    isAlive = true;
                    ApplicationContext.getSingleton().getThreadPool().assignThreadTo(this, "UserStatusContext.onitoredUserRequestQueue");
                }
            }

            [JavaFlags(2)]
            public MonitoredUserRequestQueue()
            {
                notifier = new EventNotifier();
                requestedSet = new HashSet();
                addSet = new HashSet();
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Runnable used by updatePeerEffectiveTransferRates to measure transfer rates off the
        /// caller's thread, one user after another.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;java/lang/Runnable;")]
        public class UpdatePeerEffectiveTransferRateThread : java.lang.Runnable
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private UserStatusContext outer;

            [JavaFlags(16)]
            public readonly Sequence users;

            public virtual void run()
            {
                // The online and initialization checks run for each user, so going offline partway
                // through skips the remaining users without stopping the loop. A failure for one
                // user is reported and the loop moves on to the next.
                for (int i = 0; i < users.size(); i++)
                {
                    try
                    {
                        if (ApplicationContext.isClassInitialized() && ClientContext.getSingleton().isOnline())
                        {
                            BoundUser user = (BoundUser)users.at(i);
                            // Passing wait as true forces a new measurement even when a rate is
                            // cached. noteChanges(user) then tells observers about this particular
                            // user.
                            outer.getPeerEffectiveTransferRate(user, true, null);
                            outer.noteChanges(user);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                        ApplicationContext.report(ex, false, false);
                    }
                }
            }

            public UpdatePeerEffectiveTransferRateThread(UserStatusContext outer, Sequence users)
            {
                this.outer = outer;
                this.users = users;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Maps BoundUser to UserStatus. It is filled by onUserStatusUpdate and by getUserStatus
        /// with wait true, and cleared when the client goes offline. The methods that enumerate it
        /// lock on it.
        /// </summary>
        private readonly HashMap boundUserToStatusMap;

        /// <summary>
        /// Maps BoundUser to a java.lang.Long rate written by getPeerEffectiveTransferRate. An
        /// entry is dropped when a user's status goes offline or arrives with bit 4096 set.
        /// </summary>
        private readonly HashMap boundUserToTransferRateMap;

        /// <summary>
        /// Users already prompted while their status carries bit 1024. Removing a user when the bit
        /// clears lets a later set bit prompt again.
        /// </summary>
        private readonly HashSet addedToAnothersQueryPerfomedSet;

        private readonly MonitoredUserRequestQueue monitoredUserRequestQueue;

        private readonly Timer inactivityTimer;

        /// <summary>
        /// Assistants last reported by onAssistantAvailability. The whole set is replaced on each
        /// report.
        /// </summary>
        private readonly HashSet availableRenvonixAssistantSet;

        private readonly HashSet userIsRenvonixAssistantSet;

        /// <summary>
        /// Maps RenvonixAssistant to the BoundUser the server assigned to it. It caches
        /// assignRenvonixAssistantUser, and entries are removed by onAssistantReset or by going
        /// offline.
        /// </summary>
        private readonly HashMap boundRenvonixAssistantMap;

        private UserCalendar calendar;

        private bool isRenvonixAssistantAvailable;

        /// <summary>
        /// Meaningful only while userIsRenvonixAssistantSet is non-empty;
        /// getRenvonixAssistantStatus returns -1 otherwise.
        /// </summary>
        private int renvonixAssistantStatus;

        /// <summary>
        /// The signed-in user's own extended status. It is copied from that user's entries in
        /// onUserStatusUpdate, reset to 0 when the client goes offline, and merged into the user's
        /// own status by getUserStatus.
        /// </summary>
        private int extendedStatus;

        /// <summary>
        /// Last input time seen by timeTriggered, and the wall-clock time in milliseconds at which
        /// that value was first seen.
        /// </summary>
        private long lastSavedInputTime;

        private long lastSavedInputTimeAt;

        private UserStatusContext()
        {
            boundUserToStatusMap = new HashMap();
            boundUserToTransferRateMap = new HashMap();
            addedToAnothersQueryPerfomedSet = new HashSet();
            monitoredUserRequestQueue = new MonitoredUserRequestQueue();
            availableRenvonixAssistantSet = new HashSet();
            userIsRenvonixAssistantSet = new HashSet();
            boundRenvonixAssistantMap = new HashMap();
            calendar = new UserCalendar();
            // The observer is only registered when ClientContext is already initialized. Without
            // it, update never runs, so going online or offline has no effect here.
            if (ClientContext.isClassInitialized())
            {
                ClientContext.getSingleton().addObserver(this);
            }
            // The 15000 ms period is the value timeTriggered compares getPeriod against.
            inactivityTimer = new Timer(this, 15000L, true);
        }
        
        /// <summary>
        /// Acts on the static singleton rather than on this. It stops the timer, makes the
        /// monitoring worker exit at its next check, and clears the reference so that getSingleton
        /// creates a new instance.
        /// </summary>
        public void selfDestruct()
        {
            singleton.inactivityTimer.stop();
            singleton.monitoredUserRequestQueue.terminate();
            singleton = null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static UserStatusContext getSingleton()
        {
            // Creates the instance once. It is registered with ApplicationContext as an
            // auto-singleton only if that class is initialized at the time of creation.
            lock (classLock)
            {
                if (singleton == null)
                {
                    singleton = new UserStatusContext();
                    if (ApplicationContext.isClassInitialized())
                    {
                        ApplicationContext.getSingleton().registerAutoSingleton(singleton);
                    }
                }
                return singleton;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void initializeClass()
        {
            lock (classLock)
            {
                getSingleton();
            }
        }

        /// <summary>
        /// Only ClientContext notifications are handled. Other observables are ignored even though
        /// wantUpdate accepts every notification.
        /// </summary>
        public void update(ExtendedObservable observable, System.Object argument)
        {
            if (observable is ClientContext)
            {
                if (ClientContext.isClassInitialized())
                {
                    ClientContext clientContext = ClientContext.getSingleton();
                    if (clientContext.isOnline())
                    {
                        // On going online, pending prompts for cached statuses with bit 1024 are
                        // shown first, and then the monitoring worker is restarted for users
                        // queued while offline.
                        checkAddedToAnothersContacts();
                        monitoredUserRequestQueue.resume();
                    }
                    else
                    {
                        // On going offline, statuses, assistant assignments and prompt markers are
                        // dropped, so everything is fetched or prompted again after reconnecting.
                        // The inactivity timer is stopped.
                        boundUserToStatusMap.clear();
                        boundRenvonixAssistantMap.clear();
                        addedToAnothersQueryPerfomedSet.clear();
                        extendedStatus = 0;
                        inactivityTimer.stop();
                    }
                }
                // Observers are notified after any ClientContext change, even when ClientContext
                // reports itself uninitialized.
                noteChanges();
            }
        }

        public bool wantUpdate(ExtendedObservable observable, System.Object argument)
        {
            return true;
        }

        public void timeTriggered(TimerEvent @event)
        {
            try
            {
                // A last input time of 0 stops the timer.
                long lastInputTime = SystemActivityHook.getLastInputTime();
                if (lastInputTime == 0L)
                {
                    inactivityTimer.stop();
                    return;
                }
                long time;
                // A changed input time records the moment the change was seen. An unchanged one
                // measures the time since then: for example, with input unchanged over ticks every
                // 15000 ms, time reads 15000, then 30000, and exceeds 300000 after 21 ticks.
                if (lastInputTime != lastSavedInputTime)
                {
                    lastSavedInputTime = lastInputTime;
                    lastSavedInputTimeAt = java.lang.System.currentTimeMillis();
                    if (inactivityTimer.getPeriod() == 1000L)
                    {
                    }
                }
                else
                {
                    time = java.lang.System.currentTimeMillis() - lastSavedInputTimeAt;
                    if (inactivityTimer.getPeriod() == 15000L && time > 300000L && extendedStatus == 0)
                    {
                    }
                }
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.report(ex, false, false);
            }
        }

        /// <summary>
        /// A null argument asks whether the user acts as any assistant at all. Otherwise it checks
        /// membership of that one assistant.
        /// </summary>
        public bool amIAnRenvonixAssistant(RenvonixAssistant renvonixAssistant)
        {
            return renvonixAssistant == null ? !userIsRenvonixAssistantSet.isEmpty() : userIsRenvonixAssistantSet.get(renvonixAssistant) != null;
        }

        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public BoundUser assignRenvonixAssistantUser(RenvonixAssistant renvonixAssistant)
        {
            // The server is asked only once per assistant. Later calls return the cached user
            // until onAssistantReset removes it or the client goes offline. If the server call
            // throws AdminException, nothing is cached.
            BoundUser boundUser = (BoundUser)boundRenvonixAssistantMap.get(renvonixAssistant);
            if (boundUser == null)
            {
                ClientContext clientContext = ClientContext.getSingleton();
                boundUser = clientContext.getAdmin().assignRenvonixAssistantToUser(clientContext.getUserContext(), renvonixAssistant);
                boundRenvonixAssistantMap.put(renvonixAssistant, boundUser);
            }
            return boundUser;
        }

        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public void blockUsers(Sequence targetUsers, bool block)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            UserContext userContext = clientContext.getUserContext();
            clientContext.getAdmin().blockUsers(userContext, targetUsers, block);
        }

        /// <summary>
        /// Returns true when firstUser sorts before secondUser. Assistants come before people, and
        /// the one whose text is "Renvonix Assistant" comes first among assistants. People who are
        /// online, apart from extended status 64, come before the rest, and ties are broken by user
        /// name. Any exception gives false.
        /// </summary>
        public bool compareUsers(BoundUser firstUser, BoundUser secondUser)
        {
            bool sortsBefore;
            try
            {
                sortsBefore = false;
                bool firstIsAssistant = firstUser is RenvonixAssistant;
                bool secondIsAssistant = secondUser is RenvonixAssistant;
                if (firstIsAssistant && secondIsAssistant)
                {
                    RenvonixAssistant firstAssistant = (RenvonixAssistant)firstUser;
                    RenvonixAssistant secondAssistant = (RenvonixAssistant)secondUser;
                    System.String firstText = firstAssistant.ToString();
                    System.String secondText = secondAssistant.ToString();
                    if (StringImpl.equals(firstText, "Renvonix Assistant"))
                    {
                        sortsBefore = true;
                    }
                    else if (StringImpl.equals(secondText, "Renvonix Assistant"))
                    {
                        sortsBefore = false;
                    }
                    else
                    {
                        sortsBefore = StringImpl.compareTo(firstText, secondText) < 0;
                    }
                }
                else if (firstIsAssistant)
                {
                    sortsBefore = true;
                }
                else if (secondIsAssistant)
                {
                    sortsBefore = false;
                }
                else
                {
                    // With wait false these lookups make no server call. An uncached user gets a
                    // new UserStatus(user) that is not stored, and each lookup also queues the
                    // user for monitoring as a side effect.
                    UserStatus userStatus = getUserStatus(firstUser, false);
                    UserStatus userStatus2 = getUserStatus(secondUser, false);
                    bool firstIsOnline = userStatus.isOnline() && userStatus.getExtendedStatus() != 64;
                    bool secondIsOnline = userStatus2.isOnline() && userStatus2.getExtendedStatus() != 64;
                    if (firstIsOnline == secondIsOnline)
                    {
                        sortsBefore = StringImpl.compareTo(firstUser.getUserName(), secondUser.getUserName()) < 0;
                    }
                    else if (firstIsOnline && !secondIsOnline)
                    {
                        sortsBefore = true;
                    }
                    else if (!firstIsOnline)
                    {
                        sortsBefore = false;
                    }
                }
                return sortsBefore;
            }
            catch (System.Exception exception)
            {
                ThrowableWrapper.wrapThrowable(exception);
                return false;
            }
        }

        public int getRenvonixAssistantStatus()
        {
            // For example, after onAssistantStatus with an empty array and status 5, this returns
            // -1. With one assistant in the array, it returns 5.
            return !userIsRenvonixAssistantSet.isEmpty() ? renvonixAssistantStatus : -1;
        }

        public Sequence getCalenderEvents()
        {
            return calendar.getCalendarEvents();
        }

        public Sequence getContacts()
        {
            // Returns a new Array, so callers may change it. checkAddedToAnothersContacts adds to
            // it and sends it back through setContacts.
            Array contacts = new Array();
            lock (boundUserToStatusMap)
            {
                java.util.Enumeration enumeration = boundUserToStatusMap.elements();
                while (enumeration.hasMoreElements())
                {
                    UserStatus userStatus = (UserStatus)enumeration.nextElement();
                    if (userStatus.isContact())
                    {
                        contacts.add(userStatus.user);
                    }
                }
            }
            return contacts;
        }

        public Sequence getCurrentUserStatuses()
        {
            Array userStatuses = new Array();
            lock (boundUserToStatusMap)
            {
                java.util.Enumeration enumeration = boundUserToStatusMap.elements();
                while (enumeration.hasMoreElements())
                {
                    userStatuses.add(enumeration.nextElement());
                }
            }
            return userStatuses;
        }

        public int getExtendedStatus()
        {
            return extendedStatus;
        }

        [JavaThrownExceptions("1;java/lang/Exception;")]
        public long getPeerEffectiveTransferRate(BoundUser user, bool wait, IPeerEffectiveTransferRateProgress progressCallback)
        {
            java.lang.Long @long;
            long transferRate;
            // An assistant is measured through the user assigned to it. An assistant with no
            // assignment yields 0 without any network call.
            if (user is RenvonixAssistant)
            {
                user = (BoundUser)boundRenvonixAssistantMap.get(user);
                if (user == null)
                {
                    return 0L;
                }
            }
            @long = (java.lang.Long)boundUserToTransferRateMap.get(user);
            // With wait false no measurement is made: a cached rate is returned, or -1 if none is
            // cached. With wait true a new measurement is always taken and replaces any cached
            // rate.
            if (@long != null && !wait)
            {
                transferRate = @long.longValue();
            }
            else if (@long == null && !wait)
            {
                transferRate = -1L;
            }
            else
            {
                PeerEndPoint userPeerEndPoint = ClientContext.getSingleton().getAdmin().getUserPeerEndPoint(user);
                // No endpoint, or the local endpoint itself, gives 0, and that 0 is not cached.
                if (userPeerEndPoint == null || Orb.getSingleton().getLocalPeerEndPoint().Equals(userPeerEndPoint))
                {
                    transferRate = 0L;
                }
                else
                {
                    long peerEffectiveTransferRate = Orb.getSingleton().getPeerEffectiveTransferRate(userPeerEndPoint, progressCallback);
                    @long = new java.lang.Long(peerEffectiveTransferRate);
                    boundUserToTransferRateMap.put(user, @long);
                    noteChanges();
                    transferRate = @long.longValue();
                }
            }
            return transferRate;
        }

        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public UserStatus getUserStatus(BoundUser user, bool wait)
        {
            UserStatus userStatus;
            if (user is RenvonixAssistant)
            {
                // Assistants get a new status of 258 with empty properties on every call. They are
                // neither cached nor queued for monitoring.
                userStatus = new UserStatus(user, 258, new UserProperties());
            }
            else
            {
                ClientContext clientContext = ClientContext.getSingleton();
                monitoredUserRequestQueue.add(user);
                UserStatus userStatus2 = (UserStatus)boundUserToStatusMap.get(user);
                // An uncached user with wait false gets a placeholder that is not stored, so later
                // calls keep returning placeholders until the server pushes a status or a call
                // passes wait true.
                if (userStatus2 == null)
                {
                    if (!wait)
                    {
                        userStatus2 = new UserStatus(user);
                    }
                    else
                    {
                        userStatus2 = clientContext.getAdmin().getUserStatus(clientContext.getUserContext(), user);
                        boundUserToStatusMap.put(user, userStatus2);
                    }
                }
                // The signed-in user's own status is rebuilt from local state while keeping the
                // cached properties. For example, if online with extendedStatus 64 the status is 2
                // | 64 = 66; if offline it is 1.
                if (clientContext.getUserContext().getUser().Equals(user))
                {
                    int ownStatus = clientContext.isOnline() ? (2 | extendedStatus) : 1;
                    userStatus2 = new UserStatus(user, ownStatus, userStatus2.userProperties);
                }
                userStatus = userStatus2;
            }
            return userStatus;
        }

        public bool isRenvonixAssistantAssigned(RenvonixAssistant renvonixAssistant)
        {
            return boundRenvonixAssistantMap.get(renvonixAssistant) != null;
        }

        public RenvonixAssistant[] getRenvonixAssistants()
        {
            // Combines the available assistants, those the user acts as and those with an
            // assignment. The HashSet removes assistants that appear in more than one source, and
            // the order of the result follows the set's enumeration.
            HashSet hashSet = new HashSet();
            java.util.Enumeration enumeration = availableRenvonixAssistantSet.elements();
            while (enumeration.hasMoreElements())
            {
                hashSet.put(enumeration.nextElement());
            }
            enumeration = userIsRenvonixAssistantSet.elements();
            while (enumeration.hasMoreElements())
            {
                hashSet.put(enumeration.nextElement());
            }
            enumeration = boundRenvonixAssistantMap.keys();
            while (enumeration.hasMoreElements())
            {
                hashSet.put(enumeration.nextElement());
            }
            RenvonixAssistant[] assistants = new RenvonixAssistant[hashSet.size()];
            enumeration = hashSet.elements();
            for (int i = 0; i < assistants.Length; i++)
            {
                assistants[i] = (RenvonixAssistant)enumeration.nextElement();
            }
            return assistants;
        }

        public void onAssistantAvailability(RenvonixAssistant[] renvonixAssistants)
        {
            availableRenvonixAssistantSet.clear();
            for (int i = 0; i < renvonixAssistants.Length; i++)
            {
                availableRenvonixAssistantSet.put(renvonixAssistants[i]);
            }
            noteChanges();
        }

        public void onAssistantReset(RenvonixAssistant[] renvonixAssistants)
        {
            // Removing the assignment means the next assignRenvonixAssistantUser call asks the
            // server again, and getPeerEffectiveTransferRate returns 0 for these assistants until
            // then.
            for (int i = 0; i < renvonixAssistants.Length; i++)
            {
                boundRenvonixAssistantMap.remove(renvonixAssistants[i]);
            }
            noteChanges();
        }

        public void onAssistantStatus(RenvonixAssistant[] renvonixAssistants, int status)
        {
            // This replaces the set of assistants the user acts as. An empty array makes
            // getRenvonixAssistantStatus return -1.
            userIsRenvonixAssistantSet.clear();
            for (int i = 0; i < renvonixAssistants.Length; i++)
            {
                userIsRenvonixAssistantSet.put(renvonixAssistants[i]);
            }
            renvonixAssistantStatus = status;
            noteChanges();
        }

        public void onCalendar(UserCalendar calendar)
        {
            // Cached repository settings are pruned against the identifiers of the incoming
            // calendar before it replaces the current one. Settings owned by events that no longer
            // exist are removed.
            Array eventIdentifiers = new Array();
            java.util.Enumeration enumeration = calendar.getCalendarEvents().elements();
            while (enumeration.hasMoreElements())
            {
                CalendarEvent calendarEvent = (CalendarEvent)enumeration.nextElement();
                eventIdentifiers.add(calendarEvent.getIdentifier());
            }
            Guid[] eventIdArray = new Guid[eventIdentifiers.size()];
            eventIdentifiers.copyTo(eventIdArray);
            RepositoryCacheManager.getSingleton().removeAllSettingsNotOwnedBy(eventIdArray);
            this.calendar = calendar;
            noteChanges(calendar);
        }

        public void onCalendarEvent(CalendarEvent @event)
        {
            // If either bit 4 or bit 8 of the attributes is set, the cached settings for this
            // event are removed before the calendar is updated.
            if ((@event.getAttributes() & 12) != 0)
            {
                RepositoryCacheManager.getSingleton().removeAllSettingsFor(@event.getIdentifier());
            }
            calendar.update(@event);
            noteChanges(@event);
        }

        public void onCalendarReminder(CalendarEvent @event, int reminderIndex) 
        {
            ClientContext.getSingleton().issueClientAlert(new CalendarReminderAlert(@event, reminderIndex));
        }

        public void onUserStatusUpdate(UserStatus[] userStatusList, bool isInitializationEvent)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            int i;
            for (i = 0; i < userStatusList.Length; i++)
            {
                UserStatus userStatus = userStatusList[i];
                // A status with bit 4096 set is stored exactly as received and its cached rate is
                // dropped. The property merge, own-status copy, online flag and alert steps are
                // all skipped for it.
                if ((userStatus.status & 4096) != 0)
                {
                    boundUserToStatusMap.put(userStatus.user, userStatus);
                    boundUserToTransferRateMap.remove(userStatus.user);
                }
                else
                {
                    UserStatus userStatus2 = (UserStatus)boundUserToStatusMap.get(userStatus.user);
                    // When the incoming status has no properties, the previously cached properties
                    // are carried over, or empty ones if none were cached. The stored status then
                    // always has non-null properties.
                    UserProperties userProperties = (userStatus2 != null && userStatus2.userProperties != null) ? userStatus2.userProperties : new UserProperties();
                    if (userStatus.userProperties == null)
                    {
                        userStatus = new UserStatus(userStatus.user, userStatus.status, userProperties);
                    }
                    boundUserToStatusMap.put(userStatus.user, userStatus);
                    if (userStatus.user.Equals(ClientContext.getSingleton().getUserContext().getUser()))
                    {
                        extendedStatus = userStatus.getExtendedStatus();
                    }
                    // The 8192 flag is added only to the caller's array passed to observers, not
                    // to the stored status, and only on an offline-to-online change of a user who
                    // was already cached.
                    if (userStatus2 != null && userStatus2.isOffline() && userStatus.isOnline())
                    {
                        userStatusList[i] = new UserStatus(userStatus.user, userStatus.status | 8192, userStatus.userProperties);
                    }
                    if (!isInitializationEvent)
                    {
                        // Since && binds tighter than ||, a user seen for the first time always
                        // raises an alert. A known user raises one only when online-ness changed
                        // and bit 64 is clear in the new status.
                        if (userStatus2 == null || userStatus2.isOnline() != userStatus.isOnline() && (userStatus.status & 64) == 0)
                        {
                            clientContext.issueClientAlert(new UserStatusAlert(userStatus));
                        }
                    }
                    if (!userStatus.isOnline())
                    {
                        boundUserToTransferRateMap.remove(userStatus.user);
                    }
                    if (extendedStatus == 0)
                    {
                    }
                }
            }
            // Runs after the whole batch is stored, so prompts see the updated 1024 bits.
            // Observers then receive the array, including any entries rewritten with 8192.
            checkAddedToAnothersContacts();
            noteChanges(userStatusList);
        }

        /// <summary>
        /// An AdminException is reported and swallowed, while any other exception reaches the
        /// caller. The local renvonixAssistantStatus is left unchanged here; only onAssistantStatus
        /// sets it.
        /// </summary>
        public void setRenvonixAssistantStatus(int status)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            try
            {
                clientContext.getAdmin().setRenvonixAssistantStatus(clientContext.getUserContext(), status);
            }
            catch (AdminException ex)
            {
                AdminException t;
                AdminException ex2 = t = ex;
                ApplicationContext.report(t, false, false);
                return;
            }
        }

        [JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/admin/PrincipalsNotFoundException;")]
        public void setContacts(Sequence users)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            clientContext.getAdmin().setContacts(clientContext.getUserContext(), users);
        }

        /// <summary>
        /// The context item is written only after the admin call succeeds. The local extendedStatus
        /// is updated only when the server's status for the signed-in user comes back through
        /// onUserStatusUpdate.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public void setExtendedStatus(int status)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            clientContext.getAdmin().setUserExtendedStatus(clientContext.getUserContext(), status);
            Disco.getSingleton().setStandardContextItem("UserExtendedStatus", java.lang.Integer.toString(status));
        }

        public void setUserProperties(UserProperties userProperties)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            clientContext.getAdmin().setUserProperties(clientContext.getUserContext(), userProperties);
        }

        /// <summary>
        /// Returns at once. The measurements and per-user notifications happen on a pooled thread
        /// through UpdatePeerEffectiveTransferRateThread.
        /// </summary>
        public void updatePeerEffectiveTransferRates(Sequence users)
        {
            ApplicationContext.getSingleton().getThreadPool().assignThreadTo(new UpdatePeerEffectiveTransferRateThread(this, users), "updatePeerEffectiveTransferRates");
        }

        private void checkAddedToAnothersContacts()
        {
            if (!ClientContext.getSingleton().isSafeForQueries())
            {
                return;
            }
            // The statuses are copied under the lock, and the prompts and admin calls run after it
            // is released, so a dialog waiting on the user does not hold the map lock.
            Array statusSnapshot = new Array();
            lock (boundUserToStatusMap)
            {
                java.util.Enumeration enumeration = boundUserToStatusMap.elements();
                while (enumeration.hasMoreElements())
                {
                    statusSnapshot.add(enumeration.nextElement());
                }
            }
            for (int i = 0; i < statusSnapshot.size(); i++)
            {
                UserStatus userStatus = (UserStatus)statusSnapshot.at(i);
                // A cleared 1024 bit removes the marker, and a set bit with no marker prompts
                // once. The marker is added before the prompt, so a failing prompt or admin call
                // is not retried on the next pass.
                if ((userStatus.status & 1024) == 0 && addedToAnothersQueryPerfomedSet.get(userStatus.user) != null)
                {
                    addedToAnothersQueryPerfomedSet.remove(userStatus.user);
                }
                else if ((userStatus.status & 1024) != 0 && addedToAnothersQueryPerfomedSet.get(userStatus.user) == null)
                {
                    addedToAnothersQueryPerfomedSet.put(userStatus.user);
                    try
                    {
                        UserProperty property = userStatus.userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
                        
                        System.String fullName = (property != null) ? property.value : null;

                        bool[] blockContactOut = new bool[1];
                        bool[] addToContactsOut = new bool[1];
                        // blockContactOut[0] and addToContactsOut[0] are out-parameters filled by the
                        // dialog. addToContactsOut[0] means add as a contact, and blockContactOut[0] is
                        // passed on as the block setting. Both are used only when the query returns true.
                        if (ClientContext.getSingleton().queryConfirmAddedToAnothersContacts(userStatus.user, fullName, blockContactOut, addToContactsOut))
                        {
                            if (addToContactsOut[0])
                            {
                                // The user is appended only if absent, so accepting twice does not
                                // send a duplicate contact list.
                                Sequence sequence = getContacts();
                                if (!sequence.contains(userStatus.user))
                                {
                                    sequence.add(userStatus.user);
                                    setContacts(sequence);
                                }
                            }
                            // The block call is made whenever the query returns true, even when
                            // the user was not added as a contact. The flag decides whether the
                            // user is blocked or unblocked.
                            blockUsers(new Array(new System.Object[]
							{
								userStatus.user
							}), blockContactOut[0]);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                        ApplicationContext.report(ex, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// The clone call runs before the shallow copy, so it can throw CloneNotSupportedException
        /// before any copy is made.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            System.Object @Object = base.MemberwiseClone();
            return @Object;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
