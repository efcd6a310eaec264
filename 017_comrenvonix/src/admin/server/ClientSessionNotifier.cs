/*
 * Tracks which users are online, busy, away, offline or disabled, and sends these changes to
 * connected client sessions in throttled batches. The user event methods update onlineUserMap or
 * disabledUserSet while holding the object's monitor and push an Update onto updateQueue.
 * getStatus reads the same state. The constructor registers this object as a clock observer, so
 * update runs on each tick. At most once every 200 ms, update drains the queue, adds a clock
 * Update every 15 s, and passes the batch to each registered session. Separately, sessions that
 * need assistant links or objects are collected in a map, which syncClients works through and then
 * empties.
 */
namespace com.renvonix.admin.server {
    using System;
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IExtendedObserver;")]
    public class ClientSessionNotifier : com.renvonix.utils.IExtendedObserver {
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int STATUS_OFFLINE = -1;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int STATUS_DISABLED = -2;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int TYPE_STATUS_CHANGE = 0;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int TYPE_PROPERTIES_CHANGE = 1;
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int TYPE_CLOCK = 2;
        /// <summary>
        /// Minimum gap in milliseconds between two batch deliveries in update; a tick that arrives
        /// sooner does nothing.
        /// </summary>
        private const long UPDATE_INTERVAL = 200L;
        /// <summary>
        /// Minimum gap in milliseconds between two clock Updates.
        /// </summary>
        private const long CLOCK_INTERVAL = 15000L;
        /// <summary>
        /// Shared boxed status values stored in onlineUserMap. Each is STATUS_ONLINE, and the last
        /// three add one extended flag by OR.
        /// </summary>
        private static readonly java.lang.Integer ONLINE = new java.lang.Integer(com.renvonix.admin.UserStatus.STATUS_ONLINE);
        private static readonly java.lang.Integer BUSY = new java.lang.Integer(com.renvonix.admin.UserStatus.STATUS_ONLINE | com.renvonix.admin.UserStatus.EX_STATUS_BUSY);
        private static readonly java.lang.Integer AWAY = new java.lang.Integer(com.renvonix.admin.UserStatus.STATUS_ONLINE | com.renvonix.admin.UserStatus.EX_STATUS_AWAY);
        private static readonly java.lang.Integer APPEAR_OFFLINE = new java.lang.Integer(com.renvonix.admin.UserStatus.STATUS_ONLINE | com.renvonix.admin.UserStatus.EX_STATUS_APPEAR_OFFLINE);
        /// <summary>
        /// Need markers for needyClientSessionMap. Only these three shared instances are ever
        /// stored there, which is why the code compares them with reference ==. NEED_BOTH is stored
        /// once a session has asked for both kinds.
        /// </summary>
        private static readonly java.lang.Integer NEED_AA_LINKS = new java.lang.Integer(1);
        private static readonly java.lang.Integer NEED_OBJECTS = new java.lang.Integer(2);
        private static readonly java.lang.Integer NEED_BOTH = new java.lang.Integer(3);
        /// <summary>
        /// Sessions that receive batched Updates. Only addClientSession and removeClientSession
        /// change it, and noteChanges reads it through a clone.
        /// </summary>
        private readonly com.fenvovio.jgl.HashSet clientSessionSet;
        /// <summary>
        /// Maps each session to a need marker. The two noteSessionNeeds methods fill it, and
        /// syncClients empties it at the end.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap needyClientSessionMap;
        private readonly com.fenvovio.jgl.HashSet disabledUserSet;
        /// <summary>
        /// Maps each user to one of the boxed status values; having a key here is what makes a user
        /// count as online.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap onlineUserMap;
        /// <summary>
        /// Updates waiting for the next batch. The event methods push onto it and update drains it.
        /// </summary>
        private readonly com.fenvovio.jgl.Queue updateQueue;
        /// <summary>
        /// Both timestamps start at 0. The first tick after construction therefore passes both
        /// interval checks, and its batch includes a clock Update.
        /// </summary>
        private long lastClockAt;
        private long lastUpdateAt;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ClientSessionNotifier() {
            this.clientSessionSet = new com.fenvovio.jgl.HashSet();
            this.needyClientSessionMap = new com.fenvovio.jgl.HashMap();
            this.disabledUserSet = new com.fenvovio.jgl.HashSet();
            this.onlineUserMap = new com.fenvovio.jgl.HashMap();
            this.updateQueue = new com.fenvovio.jgl.Queue();
            // From here on update may be called, and wantUpdate decides which observables it
            // accepts.
            com.renvonix.utils.ApplicationContext.getSingleton()
              .getClockPoint2().addObserver(this);
        }
        
        /// <summary>
        /// Example: with lastUpdateAt 20000 and lastClockAt 10000, a tick at 20150 does nothing,
        /// because 150 is not more than 200. A tick at 20300 passes, and since 10300 is not more
        /// than 15000, its batch holds only queued Updates. A tick at 25300 passes both checks: it
        /// puts a clock Update first and sets lastClockAt to 25300.
        /// </summary>
        public virtual void update(com.renvonix.utils.ExtendedObservable observable, object argument) {
            ClientSessionNotifier that = this;
            long now = java.lang.System.currentTimeMillis();
            if (((now - this.lastUpdateAt) 
                        > ClientSessionNotifier.UPDATE_INTERVAL)) {
                this.lastUpdateAt = now;
                // Stays null when there is neither a clock Update nor anything queued, and then
                // nothing is delivered on this tick.
                com.fenvovio.jgl.Array updates = null;
                if (((now - this.lastClockAt) > com.renvonix.admin.server.ClientSessionNotifier.CLOCK_INTERVAL)) {
                    updates = new com.fenvovio.jgl.Array();
                    updates.add(new com.renvonix.admin.server.ClientSessionNotifier.Update(null, com.renvonix.admin.server.ClientSessionNotifier.TYPE_CLOCK));
                    this.lastClockAt = now;
                }
                // Pops until the queue is empty. Queued Updates follow any clock Update, in the
                // order pop returns them.
                lock (this.updateQueue) {
                    if (!this.updateQueue.isEmpty()) {
                        if ((updates == null)) {
                            updates = new com.fenvovio.jgl.Array();
                        }
                        while (!this.updateQueue.isEmpty()) {
                            updates.add(this.updateQueue.pop());
                        }
                    }
                }
                if ((updates != null)) {
                    int n = updates.size();
                    // Copies the batch into a typed array, which is the form that noteChanges and
                    // ClientSession.update take.
                    com.renvonix.admin.server.ClientSessionNotifier.Update[] updateArray = new com.renvonix.admin.server.ClientSessionNotifier.Update[n];
                    updates.copyTo(updateArray);
                    // Delivery happens on the clock's calling thread, after the queue's monitor
                    // has been released.
                    that.noteChanges(updateArray);
                }
            }
        }
        
        public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object argument) {
            // True only for ticks from a Clock, and only while the application is not terminating.
            return ((!com.renvonix.utils.ApplicationContext.isTerminating() 
                        && (observable is com.renvonix.utils.Clock)) ? 1 : 0) != 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void addClientSession(com.renvonix.admin.server.ClientSession clientSession) {
            // Synchronized, like the state-changing methods, so it cannot interleave with the
            // clone taken in noteChanges.
            this.clientSessionSet.put(clientSession);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual int getStatus(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "getStatus", 
                new object[] {
                        user});
            try {
                java.lang.Integer val = ((java.lang.Integer)(this.onlineUserMap.get(user)));
                if ((val != null)) {
                    return val.intValue();
                }
                return ((this.disabledUserSet.get(user) != null) ? com.renvonix.admin.server.ClientSessionNotifier.STATUS_DISABLED : com.renvonix.admin.server.ClientSessionNotifier.STATUS_OFFLINE);
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void noteSessionNeedsRenvonixAssistantLinks(
                    com.renvonix.admin.server.ClientSession clientSession) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "noteSessionNeedsRenvonixAssistantLinks", 
                new object[] {
                        clientSession});
            try {
                java.lang.Integer needType = ((java.lang.Integer)(this.needyClientSessionMap.get(clientSession)));
                if ((needType == null)) {
                    this.needyClientSessionMap.put(clientSession, com.renvonix.admin.server.ClientSessionNotifier.NEED_AA_LINKS);
                }
                else {
                    if ((needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_OBJECTS)) {
                        this.needyClientSessionMap.put(clientSession, com.renvonix.admin.server.ClientSessionNotifier.NEED_BOTH);
                    }
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void noteSessionNeedsObjects(com.renvonix.admin.server.ClientSession clientSession) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "noteNeedClientObjects", 
                new object[] {
                        clientSession});
            try {
                java.lang.Integer needType = ((java.lang.Integer)(this.needyClientSessionMap.get(clientSession)));
                if ((needType == null)) {
                    this.needyClientSessionMap.put(clientSession, com.renvonix.admin.server.ClientSessionNotifier.NEED_OBJECTS);
                }
                else {
                    if ((needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_AA_LINKS)) {
                        this.needyClientSessionMap.put(clientSession, com.renvonix.admin.server.ClientSessionNotifier.NEED_BOTH);
                    }
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserDisabled(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserDisabled", 
                new object[] {
                        user});
            try {
                this.disabledUserSet.put(user);
                this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_STATUS_CHANGE));
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserEnabled(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserEnabled", 
                new object[] {
                        user});
            try {
                this.disabledUserSet.remove(user);
                this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_STATUS_CHANGE));
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserExtendedStatusChange(com.renvonix.admin.BoundUser user, 
                    int extendedStatus) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserExtendedStatusChange", 
                new object[] {
                        user, new java.lang.Integer(extendedStatus)});
            try {
                if ((this.onlineUserMap.get(user) != null)) {
                    switch (extendedStatus) {
                        case 16:
                            this.onlineUserMap.put(user, com.renvonix.admin.server.ClientSessionNotifier.BUSY);
                            break;
                        case 32:
                            this.onlineUserMap.put(user, com.renvonix.admin.server.ClientSessionNotifier.AWAY);
                            break;
                        case 64:
                            this.onlineUserMap.put(user, com.renvonix.admin.server.ClientSessionNotifier.APPEAR_OFFLINE);
                            break;
                        default:
                            this.onlineUserMap.put(user, com.renvonix.admin.server.ClientSessionNotifier.ONLINE);
                            break;
                    }
                    this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_STATUS_CHANGE));
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserOffline(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserOffline", 
                new object[] {
                        user});
            try {
                if (!user.getUserName().Equals("alibremonitor")) {
                    this.onlineUserMap.remove(user);
                    this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_STATUS_CHANGE));
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserOnline(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserOnline", 
                new object[] {
                        user});
            try {
                if (!user.getUserName().Equals("alibremonitor")) {
                    this.onlineUserMap.put(user, com.renvonix.admin.server.ClientSessionNotifier.ONLINE);
                    this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_STATUS_CHANGE));
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void onUserPropertiesChange(com.renvonix.admin.BoundUser user) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "onUserPropertiesChange", 
                new object[] {
                        user});
            try {
                this.updateQueue.push(new com.renvonix.admin.server.ClientSessionNotifier.Update(user, com.renvonix.admin.server.ClientSessionNotifier.TYPE_PROPERTIES_CHANGE));
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void removeClientSession(com.renvonix.admin.server.ClientSession clientSession) {
            this.clientSessionSet.remove(clientSession);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void syncClients(com.renvonix.admin.server.SystemWeb systemWeb) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "syncClients", 
                new object[0]);
            try {
                com.fenvovio.jgl.ForwardIterator iterator = this.needyClientSessionMap.start();
                while (!iterator.atEnd()) {
                    try {
                        com.fenvovio.jgl.Pair pair = ((com.fenvovio.jgl.Pair)(iterator.get()));
                        // Keys are the sessions stored by the noteSessionNeeds methods. A key that
                        // does not implement IClientSessionSynchronous throws here, and the catch
                        // below reports it.
                        com.renvonix.admin.server.IClientSessionSynchronous callback = ((com.renvonix.admin.server.IClientSessionSynchronous)(pair.first));
                        if (systemWeb.doesObjectExist(9, com.renvonix.admin.server.ClientSessionNotifierObjectClass.COMPONENT_SINGLETON_ID, callback)) {
                            object needType = pair.second;
                            // Reference comparison works here because the map holds only the
                            // shared NEED_ instances.
                            if (((needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_AA_LINKS) 
                                        || (needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_BOTH))) {
                                // The spider runs first, and its collected result is then handed
                                // to the session.
                                com.renvonix.admin.server.GetClientRenvonixAssistantLinksSpider aaSpider = new com.renvonix.admin.server.GetClientRenvonixAssistantLinksSpider(callback);
                                systemWeb.runSpider(9, com.renvonix.admin.server.ClientSessionNotifierObjectClass.COMPONENT_SINGLETON_ID, callback, aaSpider);
                                callback.setClientRenvonixAssistantLinks(aaSpider.getClientRenvonixAssistantLinks());
                            }
                            if (((needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_OBJECTS) 
                                        || (needType == com.renvonix.admin.server.ClientSessionNotifier.NEED_BOTH))) {
                                com.renvonix.admin.server.GetClientObjectsSpider objectsSpider = new com.renvonix.admin.server.GetClientObjectsSpider(callback);
                                systemWeb.runSpider(9, com.renvonix.admin.server.ClientSessionNotifierObjectClass.COMPONENT_SINGLETON_ID, callback, objectsSpider);
                                callback.setClientObjects(objectsSpider.getClientObjects());
                            }
                            // Called once per existing session, after the data it needed has been
                            // set.
                            callback.syncClient();
                        }
                    }
                    catch (System.Exception t) {
                        com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t), false, false);
                    }
                    // Advancing outside the try keeps a failing entry from stalling the loop.
                    iterator.advance();
                }
                this.needyClientSessionMap.clear();
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        
        private void noteChanges(com.renvonix.admin.server.ClientSessionNotifier.Update[] updates) {
            ClientSessionNotifier that = this;
            object tracer = com.renvonix.utils.Tracer.push(that, "noteChanges", 
                new object[0]);
            try {
                com.fenvovio.jgl.HashSet clonedClientSessionSet = null;
                lock (this) {
                    // The clone is taken under the same monitor the synchronized methods use, so
                    // add and remove cannot change the set mid-clone. The sessions are then called
                    // without holding that monitor.
                    clonedClientSessionSet = ((com.fenvovio.jgl.HashSet)(this.clientSessionSet.MemberwiseClone()));
                }
                java.util.Enumeration elements = clonedClientSessionSet.elements();
                while (elements.hasMoreElements()) {
                    com.renvonix.admin.server.ClientSession clientSession = ((com.renvonix.admin.server.ClientSession)(elements.nextElement()));
                    // Every session receives the same array and the same Update instances.
                    clientSession.update(updates);
                }
            } finally { com.renvonix.utils.Tracer.pop(tracer); }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            object obj = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        [com.ms.vjsharp.cor.JavaFlags(41)]
        public class Update {
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.admin.BoundUser user;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly int type;
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public Update(com.renvonix.admin.BoundUser user, int type) {
                this.user = user;
                this.type = type;
            }
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions(
                "1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                object obj = com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(1545)]
        [com.ms.vjsharp.cor.JavaInterface]
        public interface ClientSessionNotifier_ICallback {
            void syncClient();
            
            void update(com.renvonix.admin.server.ClientSessionNotifier.Update[] updates);
        }
    }
}
