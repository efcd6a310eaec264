/*
 * Runs queued Runnable tasks on at most maxConcurrent worker threads, each worker being this
 * object's own run() loop handed to ApplicationContext.assignThreadTo. queue() and enable() change
 * the queue or the enabled flag under the instance lock and then call checkState(), which starts
 * just enough workers. Each worker pops tasks under the same lock and runs them outside it. It
 * exits once the queue is empty or disabled, decrementing threadCount and signalling the notifier.
 * waitUntilDone() waits on that notifier until no tasks and no workers remain.
 */
namespace com.renvonix.utils{
    using System;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp;
    
    
    public class RunnableQueue : java.lang.Runnable {
        
        public readonly int maxConcurrent;
        
        private readonly com.fenvovio.jgl.Queue runQueue;
        
        private readonly com.renvonix.utils.EventNotifier notifier;
        
        private volatile bool enabled;
        
        private volatile int threadCount;
        
        public RunnableQueue(int maxConcurrent, bool enabled) {
            this.runQueue = new com.fenvovio.jgl.Queue();
            this.notifier = new com.renvonix.utils.EventNotifier();
            this.maxConcurrent = maxConcurrent;
            this.enabled = enabled;
        }
        
        public RunnableQueue():this(1, true) {
        }
        
        public virtual void run() {
            for (; ; ) {
                java.lang.Runnable runnable = null;
                object __monitor0 = this;
                Monitor.Enter(__monitor0);
                try {
                    if (this.enabled && !this.runQueue.isEmpty()) {
                        runnable = ((java.lang.Runnable)(this.runQueue.pop()));
                    }
                    else {
                        // Decrementing while still holding the lock keeps threadCount in step with
                        // the empty-queue check, so a later synchronized queue() call sees the
                        // lower count and starts a new worker.
                        this.threadCount += -1;
                        this.notifier.signalEvent();
                        break;
                    }
                }
                finally {
                    Monitor.Exit(__monitor0);
                }
                // The task runs outside the lock so queue(), enable() and other workers are not
                // blocked while it executes.
                this.execute(runnable);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void queue(java.lang.Runnable runnable) {
            this.runQueue.push(runnable);
            this.checkState();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void enable(bool enable) {
            this.enabled = enable;
            this.checkState();
        }
        
        public virtual int size() {
            return this.runQueue.size();
        }
        
        public virtual void waitUntilDone(long timeOut) {
            long startTime = java.lang.System.currentTimeMillis();
            int eventMarker = this.notifier.getEventMarker();
            // With the queue disabled and items pending, this condition stays true until
            // enable(true) lets workers drain them.
            while (!(this.runQueue.isEmpty() && (this.threadCount == 0)))             {
                if (timeOut == 0) {
                    eventMarker = this.notifier.waitForEvent(eventMarker);
                }
                else {
                    // A nonzero timeOut is checked only between 500 ms waits, so it can be
                    // overshot by up to about half a second, and returning on timeout gives no
                    // sign that work remains.
                    eventMarker = this.notifier.waitForEvent(eventMarker, 500);
                    if (((java.lang.System.currentTimeMillis() - startTime) >= timeOut)) {
                        break;
                    }
                }
            }
        }
        
        public virtual void waitUntilDone() {
            this.waitUntilDone(0);
        }
        
        private void checkState() {
            if (this.enabled) {
                // Before ApplicationContext is initialized no worker threads are used: every
                // queued task runs here on the caller's thread while the caller still holds the
                // lock.
                if (!com.renvonix.utils.ApplicationContext.isClassInitialized()) {
                    java.lang.Runnable nextRunnable;
                    while (!this.runQueue.isEmpty())                     {
                        nextRunnable = ((java.lang.Runnable)(this.runQueue.pop()));
                        this.execute(nextRunnable);
                    }
                }
                else {
                    // For example, maxConcurrent 3, threadCount 1 and 5 queued tasks start 2
                    // workers, and 1 queued task starts 1. Once threadCount reaches maxConcurrent
                    // the count is zero or negative and none start.
                    int queueableCount = java.lang.Math.min((this.maxConcurrent - this.threadCount), this.runQueue.size());
                    for (int i = 0; (i < queueableCount); i++) {
                        com.renvonix.utils.ApplicationContext.assignThreadTo(this, "RunnableQueue");
                        this.threadCount += 1;
                    }
                }
            }
        }
        
        private void execute(java.lang.Runnable runnable) {
            try {
                // Exceptions are reported rather than rethrown, so a failing task neither ends its
                // worker loop nor stops the drain in checkState.
                runnable.run();
            }
            catch (System.Exception ex) {
                java.lang.Throwable throwable;
                throwable = throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                com.renvonix.utils.ApplicationContext.report(throwable, false, false);
            }
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
