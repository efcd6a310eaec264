namespace com.renvonix.utils
{

using _System = System;

[System.Serializable()]public partial class ExtendedObservable {
    /**
     * This flag indicates that updates will be made only from a serial queue.
     * <p>
     * Using this flag indicates that Observers may assume that all of their
     * updates will be made from a single thread at a time.  This means that the
     * thread doing the updating has an opportunity to be "sticky.", i.e.
     * each observer can remember its updating thread.  This could be useful
     * for environments where thread switching is expensive.  On the other hand,
     * the unnecessary thread switches will manifest themselves if the Observer is
     * using some other thread, such as the AWT Event Dispatch thread.
     */
    new public const int EX_UPDATES_THREADED_SERIAL = 0x0001;
    
    /**
     * This flag indicates that updates will be made from a free comsumption
     * queue with the same threads that consume ThreadPool segments.  Using
     * this flag guarantees that each update to an Observer will get its own
     * thread, queued from a FIFO.
     */ 
    new public const int EX_UPDATES_THREADED_FREE = 0x0002;
    
    /**
     * This flag indicates that updates will be made from an auxiliary
     * asynchronous queue.  The user must create an instance of an object
     * that implements the AuxiliaryNotifier interface and provide it at
     * construction time.  The notify() method of this interface will be
     * called every time an observer's update() method would have been
     * called from either the serial or free queue.
     * If notify() returns false, the update is placed on the serial queue
     * instead.
     */
    new public const int EX_UPDATES_THREADED_AUX = 0x0004;
    
    /**
     * This flag is the mask for all of the threaded updates flags.
     */
    new public const int EX_UPDATES_THREADED_MASK = 0x0007;

    /**
     * This flag indicates that notification stops after the first observer
     * that accepts an update.
     */ 
    new public const int EX_UPDATE_ONE_ONLY = 0x0010;
    
    /**
     * This flag indicates that observers are to be held weakly by this 
     * mechanism.
     */
    new public const int EX_WEAK_OBSERVERS = 0x0020;
    
    private static readonly System.Object NULL_ARGUMENT = new System.Object();	// Used for a null threaded notifier argument
    private const System.String THREADED_FREE_ARGUMENT = "ThreadedFreeArgument";

    private readonly int extensions;
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private IAuxiliaryNotifier auxiliaryNotifier;
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private bool changed;
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private Synchronizer synchronizer;
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private ThreadPool threadPool;
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private com.fenvovio.jgl.SList observerList; // ObserverEntry instances, each holding an observer and its Notifier
    [com.ms.vjsharp.cor.JavaFlags(130)]
    [System.NonSerialized()]    private com.fenvovio.jgl.SList weaklingList; // keys = Observer instances that are to be held weakly
    
    /**
     * This constructor allows the user to override the defaults.
     * <p>
     * A user specifying the EX_UPDATES_THREADED_AUX flag must provide an argument
     * implementing the inner interface AuxiliaryNotifier.
     * 
     * @see .IAuxiliaryNotifier
     */
    public ExtendedObservable(ThreadPool threadPool, int extensions, IAuxiliaryNotifier auxiliaryNotifier) {
        synchronizer = new Synchronizer();
        observerList = new com.fenvovio.jgl.SList();
        weaklingList = new com.fenvovio.jgl.SList();
        this.threadPool = threadPool;
        this.extensions = extensions;
        this.auxiliaryNotifier = auxiliaryNotifier;
    }

    /**
     * A constructor with a default auxiliary notifier.
     * <p>
     * This constructor calls the primary constructor with a null argument
     * as the final parameter, so it offers no way of passing an
     * AuxiliaryNotifier for the EX_UPDATES_THREADED_AUX flag.
     * 
     * @see .extensions
     */
    public ExtendedObservable(ThreadPool threadPool, int extensions) 
        : this(threadPool, extensions, null) {
    }

    /**
     * This constructor is the typical one.  
     * <p>
     * Updates are consumed from the Observable's {@link com.renvonix.utils.ThreadPool}
     * either serially or with their own threads.
     */
    public ExtendedObservable(ThreadPool threadPool) : this(threadPool, 0, null) {
    }

    /**
     * This constructor is identical to the ExtendedObservable(ThreadPool threadPool, int extensions)
     * except that the ThreadPool used by the Observable is the default ThreadPool found within the
     * Observable's ApplicationContext.
     */
    public ExtendedObservable(int extensions) 
        : this(ApplicationContext.getSingleton().getThreadPool(), extensions, null) {
    }

    /**
     * This is the default ExtendedObservable constructor. 
     * <p>
     * It uses the default ThreadPool from the ApplicationContext in which this
     * Observable is running.  The default value of the extensions is <code>0</code>.
     * <p>
     * @see ApplicationContext#getThreadPool()
     */
    public ExtendedObservable() : this(ApplicationContext.getSingleton().getThreadPool(), 0, null) {
    }
    
    /**
     * This is the add observer method with default parameters.
     * <p>
     * The observer is held strongly, with no thread broker and no
     * asynchronous updates.
     */
    public virtual bool addObserver(IExtendedObserver observer) {
        return addObserver(observer, false, null, false);
    }

    /**
     * This add observer method allows the user to provide a thread broker and
     * to request asynchronous updates.  The observer is held strongly.
     */
    public virtual bool addObserver(IExtendedObserver observer, IThreadBroker threadBroker, bool asyncUpdates) {
        return addObserver(observer, false, threadBroker, asyncUpdates);
    }

    public virtual bool addWeakObserver(IExtendedObserver observer) {
        return addObserver(observer, true, null, false);
    }

    /**
     * Adds an observer.
     * <p>
     * The parameter holdWeakly tells the observable whether the observer is to be
     * entered into the list of weakly held observers.
     */
    public virtual bool addObserver(IExtendedObserver observer, bool holdWeakly, IThreadBroker threadBroker, bool asyncUpdates) {
        bool result;
        // Lookup uses ObserverEntry.Equals, which compares only the observer, so a null notifier
        // in the probe entry is enough to find an existing registration; a second add of the same
        // observer returns false and keeps the first thread broker and weak setting.
        if (observerList.indexOf(new ObserverEntry(this, observer, null)) != -1)
        {
            result = false;
        }
        else
        {
            bool firstElement = false;
            synchronizer.lockWrite();
            try {
                observerList.add(new ObserverEntry(this, observer, new Notifier(this, this, observer, threadBroker, asyncUpdates)));
                // onOneObserver is signalled only on the transition from zero to one, and is
                // called after the write lock is released so an override may call back into this
                // object.
                firstElement = (observerList.size() == 1) ? true : false;
                if (holdWeakly) weaklingList.add(observer); // If specified, enter this into the weak list
            } finally {
                synchronizer.unlock();
            }
            if (firstElement) onOneObserver();
            result = true;
        }
        return result;
    }
    
    public virtual int countObservers() {
        synchronizer.lockRead();
        try {
            return observerList.size();
        } finally {
            synchronizer.unlock();
        }
    }

    public virtual void deleteObserver(IExtendedObserver observer) {
        ExtendedObservable fThis = this;
        bool lastElement = false;
        synchronizer.lockWrite();
        try {
            lastElement = fThis.removeObserver(observer);
        } finally {
            synchronizer.unlock();
        }
        if (lastElement) onZeroObservers();
    }

    public virtual void deleteObservers() {
        ExtendedObservable fThis = this;
        bool lastElement = false;
        synchronizer.lockWrite();
        try {
            // The list is copied before iterating because removeObserver mutates observerList
            // during the loop.
            com.fenvovio.jgl.SList deleteList = (com.fenvovio.jgl.SList) observerList.MemberwiseClone();
            java.util.Enumeration entryIter = deleteList.elements();
            while (entryIter.hasMoreElements()) {
                ObserverEntry entry = ((ObserverEntry) entryIter.nextElement());
                fThis.removeObserver(entry.observer);
                // Set for any removal at all, so onZeroObservers fires once whenever at least one
                // observer existed, even if removeObserver cleared the list early.
                lastElement = true; // As long as we're deleting, we should consider no observers left
            }
        } finally {
            synchronizer.unlock();
        }
        if (lastElement) onZeroObservers();
    }

    public virtual void deleteObservers(com.fenvovio.jgl.UnaryPredicate where) {
        ExtendedObservable fThis = this;
        bool lastElement = false;
        synchronizer.lockWrite();
        try {
            com.fenvovio.jgl.SList deleteList = (com.fenvovio.jgl.SList) observerList.MemberwiseClone();
            java.util.Enumeration entryIter = deleteList.elements();
            while (entryIter.hasMoreElements()) {
                ObserverEntry entry = ((ObserverEntry) entryIter.nextElement());
                if (where.execute(entry.observer)) {
                    // Each removal overwrites the flag, so it reflects only whether the last
                    // matching removal emptied the list.
                    lastElement = fThis.removeObserver(entry.observer);
                }
            }
        } finally {
            synchronizer.unlock();
        }
        if (lastElement) onZeroObservers();
    }

    public virtual bool hasChanged() {
        synchronizer.lockRead();
        try {
            return changed;
        } finally {
            synchronizer.unlock();
        }
    }

    public virtual System.String[] getObserversAsStrings() {
        // A write lock is taken even though nothing is modified, which excludes concurrent readers
        // while the enumeration runs.
        synchronizer.lockWrite();
        try {
            int n = observerList.size();
            System.String[] observers = new System.String[n];
            java.util.Enumeration keys = observerList.elements();
            for (int i = 0; i < n; i++) {
                ObserverEntry key = (ObserverEntry) keys.nextElement();
                observers[i] = key.observer.ToString();
            }
            return observers;
        } finally {
            synchronizer.unlock();
        }
    }

	public virtual bool noteChanges() {
		return noteChanges(null);
	}

	public virtual bool noteChanges(System.Object argument) {
        ExtendedObservable fThis = this;
		setChanged();
		return fThis.notifyObservers(argument, false, 0, null, true);
	}

	public virtual bool noteChanges(System.Object argument, int overrideExtensions) {
        ExtendedObservable fThis = this;
		setChanged();
		return fThis.notifyObservers(argument, true, overrideExtensions, null, true);
	}

    /**
     * @see .hasChanged
     * @see .setChanged
     */
    public virtual bool noteChanges(System.Object argument, bool @override, int overrideExtensions, com.fenvovio.jgl.BinaryPredicate where) {
        ExtendedObservable fThis = this;
        setChanged();
        return fThis.notifyObservers(argument, @override, overrideExtensions, where, false);
    }

	public virtual void notifyObservers() {
		notifyObservers(null);
	}

	public virtual bool notifyObservers(System.Object argument) {
		return notifyObservers(argument, false, 0, null);
	}

	public virtual bool notifyObservers(System.Object argument, int overrideExtensions) {
		return notifyObservers(argument, true, overrideExtensions, null);
	}

	/**
	 * @see .hasChanged
	 * @see .setChanged
	 */
    public virtual bool notifyObservers(System.Object argument, bool @override, int overrideExtensions, com.fenvovio.jgl.BinaryPredicate where) {
        ExtendedObservable fThis = this;
        return fThis.notifyObservers(argument, @override, overrideExtensions, where, false);
    }

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void clearChanged() {
		synchronizer.lockWrite();
		try {
			changed = false;
		} finally {
			synchronizer.unlock();
		}
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void onOneObserver() {
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void onZeroObservers() {
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void resumeObserver(IExtendedObserver observer) {
		com.fenvovio.jgl.UnaryPredicate pred = new ResumeCondition(this, observer);
		// The lock is conditional on ResumeCondition; if lockRead returns false nothing is enabled
		// and the call is silently ignored.
		bool canRead = synchronizer.lockRead(pred);
		if (canRead) {
			try { 
				int iEntry = observerList.indexOf(new ObserverEntry(this, observer, null));
				if (iEntry != -1) { // The observer is observing this observable
					ObserverEntry entry = (ObserverEntry) observerList.at(iEntry);
					// Only existing registrations are touched; enabling affects later update
					// calls, not updates already queued or assigned to a thread.
					if (entry.notifier != null)
                        entry.notifier.enable(true);
				}
			} finally {
				synchronizer.unlock();
			}
		}
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void setChanged() {
		synchronizer.lockWrite();
		try {
			changed = true;
		} finally {
			synchronizer.unlock();
		}
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
    public virtual void suspendObserver(IExtendedObserver observer) {
		com.fenvovio.jgl.UnaryPredicate pred = new SuspendCondition(this, observer);		
		// Same conditional locking as resumeObserver; a suspended observer stays registered and is
		// skipped by Notifier.update until resumed.
		bool canRead = synchronizer.lockRead(pred);
		if (canRead) {
			try {
				int iEntry = observerList.indexOf(new ObserverEntry(this, observer, null));
				if (iEntry != -1) { // The observer is observing this observable
					ObserverEntry entry = (ObserverEntry) observerList.at(iEntry);
					if (entry.notifier != null)
                        entry.notifier.enable(false);
				}
			} finally {
				synchronizer.unlock();
			}
		}
	}
	
	// Private methods...
	
    private bool notifyObservers(System.Object argument, bool @override, int overrideExtensions, com.fenvovio.jgl.BinaryPredicate where, bool forceUpdate) {
        // Override flags replace the constructor's extensions wholesale for this one call, so
        // passing override=true with 0 means "update directly on the calling thread" even when the
        // instance was built with a threaded flag.
        int itsExtensions = @override ? overrideExtensions : extensions;
        Notifier[] notifiers = null;
        synchronizer.lockRead();
        bool okToUpdate;
        int i;
        try {
            // forceUpdate lets noteChanges notify regardless of the flag; since noteChanges has
            // already set changed, both paths reach the snapshot.
            if (changed || forceUpdate) {
            	int n = observerList.size();
            	// The notifiers are copied into an array under the read lock so that update calls,
            	// which may call back into observers, run after the lock is released; an observer
            	// that adds or deletes observers during its update therefore does not disturb this
            	// pass.
            	notifiers = new Notifier[n];
                java.util.Enumeration values = observerList.elements();
                for (i = 0; i < notifiers.Length; i++) {
                    ObserverEntry value = (ObserverEntry) values.nextElement();
                    notifiers[i] = value.notifier;
                }
            }
        } finally {
            // changed is cleared in the finally block on every call, including calls that found it
            // false and notified nobody, so two notifyObservers calls after one setChanged deliver
            // only once.
            changed = false;
            synchronizer.unlock();
        }

        okToUpdate = false;
        if (notifiers != null) {
            for (i = 0; i < notifiers.Length; i++) {
            	// The result is true if at least one notifier accepted the update; with
            	// EX_UPDATE_ONE_ONLY the loop stops at the first acceptance, so list order
            	// (insertion order) decides which observer wins.
            	if (notifiers[i].update(argument, itsExtensions, where)) {
                    okToUpdate = true;
                    if ((itsExtensions & EX_UPDATE_ONE_ONLY) == EX_UPDATE_ONE_ONLY)
                        break;
                }
            }
        }
        
        return okToUpdate;
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("2;java/lang/ClassNotFoundException;java/io/IOException;")]
    private void readObject(java.io.ObjectInputStream stream) {
    	stream.defaultReadObject();
        // Transient state is rebuilt after deserialization: observers are never serialized, so a
        // restored instance starts with none and with the application's default thread pool.
        synchronizer = new Synchronizer();
        threadPool = ApplicationContext.getSingleton().getThreadPool();
        observerList = new com.fenvovio.jgl.SList();
        weaklingList = new com.fenvovio.jgl.SList();
    }

    private bool removeObserver(IExtendedObserver observer) {
        bool lastElement = false;
        // The observer is dropped from the weak list before the search so a weak entry never
        // outlives its registration.
        weaklingList.remove(observer);
        ObserverEntry entry = new ObserverEntry(this, observer, null);
        int i = observerList.indexOf(entry);
        ObserverEntry notifierEntry = null;
        if (i != -1) {
            notifierEntry = (ObserverEntry) observerList.at(i);
            observerList.remove(entry);
        }
        // Waiting callers, such as suspendObserver and resumeObserver blocked in lockRead with a
        // condition, are re-evaluated here because the list has just changed.
        synchronizer.checkConditions();
        if (notifierEntry != null) {
            // The removed notifier is disabled so that queued or in-flight threaded updates
            // already holding it stop calling the observer.
            notifierEntry.notifier.enable(false);
            // When every remaining entry is held weakly, the lists are cleared outright; e.g. 3
            // entries of which 3 are weak means 3 >= 3, so nothing strong is left and the
            // observable reports zero observers.
            if (!weaklingList.isEmpty() && weaklingList.size() >= observerList.size()) {
                // We're only holding onto weak observers
                observerList.clear();
                weaklingList.clear();
            }
            // lastElement is true only when this removal actually found the observer and left the
            // list empty.
            lastElement = observerList.size() == 0  ? true : false;
        }
        return lastElement;
    }

	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[com.ms.vjsharp.cor.JavaFlags(4227077)]
    public virtual System.Object MemberwiseClone() {
		com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
		return base.MemberwiseClone();
	}

	/**
	 * @see java.lang.Object#toString()
	 */
	[com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override System.String ToString() {
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}

    //----- Inner Classes: ObserverEntry

    [com.ms.vjsharp.cor.InnerAttribute()]
[com.ms.vjsharp.cor.JavaFlags(34)]    class ObserverEntry {
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly IExtendedObserver observer;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly Notifier notifier;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]        private ExtendedObservable outer;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ObserverEntry(ExtendedObservable outerInstance, IExtendedObserver observer, Notifier notifier) {
            outer = outerInstance;
            if (outerInstance == null) {
                com.ms.vjsharp.lang.ObjectImpl.getClass(outerInstance);
            }
            this.observer = observer;
            this.notifier = notifier;
        }

        public override bool Equals(System.Object that) {
            bool result;
            if (!(that is ObserverEntry))
            {
                result = false;
            }
            else
            {
                ObserverEntry entry = (ObserverEntry) that;
                result = entry.observer.Equals(observer);
            }
            return result;
        }
        
        public override int GetHashCode() {
            IExtendedObserver c = observer;
            int result = !((System.Object) c is System.String) ? 
                com.ms.vjsharp.lang.ObjectImpl.hashCode(c) : 
                com.ms.vjsharp.lang.StringImpl.hashCode((System.String)(System.Object) c);
            return result;
        }
        
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
			return base.MemberwiseClone();
		}

		/**
		 * @see java.lang.Object#toString()
		 */
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
    }

    //----- Inner Classes: Notifier

    [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
[com.ms.vjsharp.cor.InnerAttribute()]
[com.ms.vjsharp.cor.JavaFlags(34)]    partial class Notifier : java.lang.Runnable {
        private readonly ExtendedObservable observable;
        private readonly System.Object observerReference;
        private readonly IThreadBroker threadBroker;
        private readonly bool asyncUpdates;
        private readonly com.fenvovio.jgl.SList notificationQueue;
        [com.ms.vjsharp.cor.JavaFlags(66)]
        private volatile bool isAlive;
        [com.ms.vjsharp.cor.JavaFlags(66)]
        private volatile bool enabled;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]        private ExtendedObservable outer;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Notifier(ExtendedObservable outerInstance, ExtendedObservable observable, IExtendedObserver observer, IThreadBroker threadBroker, bool asyncUpdates) {
            outer = outerInstance;
            if (outerInstance == null) {
                com.ms.vjsharp.lang.ObjectImpl.getClass(outerInstance);
            }
            notificationQueue = new com.fenvovio.jgl.SList();
            isAlive = false;
            enabled = true;
            this.observable = observable;
            // The weak-or-strong choice is taken from the instance flags at construction, not from
            // the holdWeakly argument of addObserver, which only affects weaklingList.
            observerReference = 
                (outerInstance.extensions & EX_WEAK_OBSERVERS) == 0 ?
                    observer : new com.ms.vm.WeakReference(observer);
            this.threadBroker = threadBroker;
            this.asyncUpdates = asyncUpdates;
        }
        
        public virtual void run() {
        	ExtendedObservable.Notifier fThis = this;
            // Check for the one-off argument that exists when using the free-thread queue
            System.Object argument = ThreadPool.removeThreadProperty(THREADED_FREE_ARGUMENT);
            if (argument != null)
            {
                // NULL_ARGUMENT stands in for a null argument because a thread property cannot
                // carry null; it is mapped back before the observer sees it.
                System.Object notificationArgument = argument.Equals(ExtendedObservable.NULL_ARGUMENT) ?
                    null : argument;
                fThis.updateObserver(notificationArgument);
                return;
            }
            
            // Otherwise, we're on the FIFO-threaded queue
            while (true) {
                System.Object queuedArgument;
	            lock (notificationQueue) {
                    if (notificationQueue.isEmpty()) {
                        // isAlive is cleared inside the queue lock in the same step that sees the
                        // queue empty, so an update pushing afterwards sees isAlive false and
                        // starts a new drain thread rather than leaving an item stranded.
                        isAlive = false; // Whether calling thread knows it or not, it better know that this thread
                                         // is not alive anymore
                        break;
                    }
                    queuedArgument = notificationQueue.popFront();
                }
                fThis.updateObserver(queuedArgument);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void enable(bool enabled) {
            this.enabled = enabled;
        }

        /// <summary>
        /// Hands the argument to the observer, through its thread broker when it has one (waiting
        /// for it, or not when updates are asynchronous), else on this thread. A collected
        /// observer gets nothing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void updateObserver(System.Object argument) {
            IExtendedObserver observer = getObserver();
            if (observer == null) {
                return;
            }
            if (threadBroker == null) {
                new UpdateFunctionA(this, observer, argument).execute(null, null);
            }
            else if (asyncUpdates) {
                threadBroker.executeAsync(observer, new UpdateFunctionB(this, observer, argument), null, null);
            }
            else {
                threadBroker.execute(observer, new UpdateFunctionA(this, observer, argument), null, null);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual IExtendedObserver getObserver() {
            IExtendedObserver result;
            if (observerReference is com.ms.vm.WeakReference) { // The observer is weakly referenced...
                com.ms.vm.WeakReference observer = (com.ms.vm.WeakReference) observerReference;
                // getReferent returns null once a weak observer has been collected, which makes
                // update return false and skip it.
                result = (IExtendedObserver) observer.getReferent();
            }
            else {
                result = (IExtendedObserver) observerReference;
            }
            return result;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual bool update(System.Object argument, int extensions, com.fenvovio.jgl.BinaryPredicate where) {
        	ExtendedObservable.Notifier fThis = this;
			IExtendedObserver observer = getObserver();
            // A collected or suspended observer is skipped, the filter predicate and the
            // observer's own wantUpdate may also refuse; any refusal returns false, which is what
            // EX_UPDATE_ONE_ONLY counts.
            if (observer != null && enabled) {
                if (where == null || where.execute(observer, argument)) {
                    if (observer.wantUpdate(observable, argument)) {
                        System.String msg = ""; 
	                    System.Object obsObj = observer;
	                    if (obsObj is IBridge) { // Bridges proffer more useful debugging info
	                        IBridge bridgeObj = (IBridge) obsObj;
	                        obsObj = bridgeObj.getTarget();
	                        msg +=
	                            bridgeObj.getName() + " - ";
	                    }
	                    msg +=
	                        com.ms.wfc.util.Utils.stripClassName(
	                            com.ms.vjsharp.lang.ObjectImpl.getClass(obsObj).getName());
                        // Only the low three bits select the delivery mode; combining two of them,
                        // e.g. 0x0003, falls to the default branch, prints a message and delivers
                        // nothing, yet still returns true.
                        int updateType = extensions & EX_UPDATES_THREADED_MASK;
                        switch (updateType) {
                            case 0x00: { // No threading flags are set, 0x00 is the default.
                                fThis.updateObserver(argument);
                                break;
                            }
                                
                            case EX_UPDATES_THREADED_SERIAL: {
                                lock (notificationQueue) {
                                    notificationQueue.pushBack(argument);
                                    // One drain thread per notifier at a time: if one is running
                                    // it will pick up this argument, so the updates for this
                                    // observer stay in FIFO order.
                                    if (isAlive)
                                        return true; // This thread is guaranteed to eventually run() and escape
                                    isAlive = true; // Set it to true before the thread gets started, in case this thread 
                                                    // acquires all of the synchronization locks before the thread 
                                                    // gets a chance
                                }
                                // The thread is assigned outside the queue lock so the new thread
                                // can take the lock in run without waiting on this caller.
                                outer.threadPool.assignThreadTo(this, "Notifier (1) - " + msg);
                                break;
                            }

                            case EX_UPDATES_THREADED_FREE: {
                                // Each free-threaded update gets its own pool thread and argument,
                                // so updates to one observer may run concurrently and out of
                                // order.
                                System.Object notificationArgument = (argument != null) ?
                                    argument : ExtendedObservable.NULL_ARGUMENT;
                                outer.threadPool.assignThreadTo(this, "Notifier (2) - " + msg, new ThreadPool.ThreadProperty[] {
                                    new ThreadPool.ThreadProperty(THREADED_FREE_ARGUMENT, notificationArgument, false)
                                });
                                break;
                            }
                                
                            case EX_UPDATES_THREADED_AUX: {
                                // The auxiliary notifier is consulted on every update; true means
                                // it took the update, false falls back to this notifier's serial
                                // queue exactly as in the serial case.
                                if (!outer.auxiliaryNotifier.notify(observer, observable, argument)) {
                                    lock (notificationQueue) {
                                        notificationQueue.pushBack(argument);
                                        if (isAlive)
                                            return true; // This thread is guaranteed to eventually run() and escape
                                        isAlive = true; // Set it to true before the thread gets started, in case this thread 
                                                        // acquires all of the synchronization locks before the thread 
                                                        // gets a chance
                                    }
                                    outer.threadPool.assignThreadTo(this, "Notifier (3) - " + msg);
                                }
                                break;
                            }
                                
                            default: {
                                java.lang.System.@out.println(
                                    "ExtendedObservable.Notifier.run: invalid case");
                                break;
                            }
                        }
                        // true is returned once the update was accepted and dispatched, not when
                        // the observer has finished handling it.
                        return true;
                    }
                }
            }
            return false;
        }

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class UpdateFunctionA : com.fenvovio.jgl.BinaryFunction {
            /// <summary>
            /// Exceptions thrown by the observer are printed and swallowed so one failing observer
            /// does not stop delivery on the current thread; the return value is always null.
            /// </summary>
            public virtual System.Object execute(System.Object dummy1, System.Object dummy2) {
                try {
                    observer.update(notifier.observable, argument);
                } catch (com.renvonix.net.NetException ex) {
                    java.lang.System.@out.println(
                        "ExtendedObservable.Notifier.update: " + ex.getMessage());
                } catch (System.Exception exception) {
                	java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    java.lang.System.@out.println(
                        "ExtendedObservable.Notifier.update: " + t);
                        t.printStackTrace();
                }
                return null;
            }

            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.Object argument;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IExtendedObserver observer;
            public UpdateFunctionA(ExtendedObservable.Notifier notifier, IExtendedObserver observer, System.Object argument) {
                this.notifier = notifier;
                if (notifier == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(notifier);
                }
                this.observer = observer;
                this.argument = argument;
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]            private ExtendedObservable.Notifier notifier;
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class UpdateFunctionB : com.fenvovio.jgl.BinaryFunction {
            public virtual System.Object execute(System.Object dummy1, System.Object dummy2) {
                try {
                    observer.update(notifier.observable, argument);
                } catch (com.renvonix.net.NetException ex) {
                    java.lang.System.@out.println(
                        "ExtendedObservable.Notifier.update: " + ex.getMessage());
                } catch (System.Exception exception) {
                	java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    java.lang.System.@out.println(
                        "ExtendedObservable.Notifier.update: " + t);
                        t.printStackTrace();
                }
                return null;
            }

            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly System.Object argument;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly IExtendedObserver observer;
            public UpdateFunctionB(ExtendedObservable.Notifier notifier, IExtendedObserver observer, System.Object argument) {
                this.notifier = notifier;
                if (notifier == null) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(notifier);
                }
                this.observer = observer;
                this.argument = argument;
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]            private ExtendedObservable.Notifier notifier;
        }
	}


	/**
	 * This inner class is the special UnaryPredicate for validating observers against
	 * a resume request.  We store the observer in order to support ThreadedFree
	 * mechanisms, since we re-initialized the Notifier argument every time an update
	 * is received.
	 */
	[com.ms.vjsharp.cor.InnerAttribute()]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class ResumeCondition : com.fenvovio.jgl.UnaryPredicate {
		public virtual bool execute(System.Object @object) {
                // The condition holds only while the observer is absent from the list, read
                // without taking the lock since it is evaluated inside the synchronizer.
                bool result = (observable.observerList.indexOf(new ObserverEntry(observable, observer, null)) == -1) ?
                    true : false; // Just in case
                return result;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]        private ExtendedObservable observable;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly IExtendedObserver observer;
        public ResumeCondition(ExtendedObservable observable, IExtendedObserver observer) {
            this.observable = observable;
            if (observable == null) {
                com.ms.vjsharp.lang.ObjectImpl.getClass(observable);
            }
            this.observer = observer;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

	/**
	 * This inner class is the special UnaryPredicate for validating observers against
	 * a suspend request.  We store the observer in order to support ThreadedFree
	 * mechanisms, since we re-initialized the Notifier argument every time an update
	 * is received.
	 */
    [com.ms.vjsharp.cor.InnerAttribute()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class SuspendCondition : com.fenvovio.jgl.UnaryPredicate {
        public virtual bool execute(System.Object @object) {
            // Same test as ResumeCondition: true only when the observer is not registered.
            bool result = (observable.observerList.indexOf(new ObserverEntry(observable, observer, null)) == -1) ?
                true : false; // Just in case
            return result;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]        private ExtendedObservable observable;
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly IExtendedObserver observer;
        public SuspendCondition(ExtendedObservable observable, IExtendedObserver observer) {
            this.observable = observable;
            if (observable == null) {
                com.ms.vjsharp.lang.ObjectImpl.getClass(observable);
            }
            this.observer = observer;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // for protected clone() method access
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    

    /**
     * This dependent interface is not utilized by most ExtendedObservable clients.
     * If you do in fact need to implement this interface, it is used when someone
     * sets extensions to EX_UPDATES_THREADED_AUX, which means that the external
     * object would like this observer to be updated on an external queue of some
     * sort.  The return value simply means that the notifier does not need to place
     * into the my internal thread queue.  True is off-board your own queue, false
     * is place it in my internal queue.
     */
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaFlags(1545)]
    public interface IAuxiliaryNotifier {
        /// <summary>
        /// Returning true means the external queue took the update; false makes the notifier queue
        /// it internally on its serial drain thread.
        /// </summary>
        bool notify(IExtendedObserver observer, ExtendedObservable observable, System.Object argument);
    }
}
}
