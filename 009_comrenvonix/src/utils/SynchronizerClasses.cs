/*
 * Provides a reentrant read/write lock tied to threads, plus a factory that hands out one shared
 * lock per key. Synchronizer keeps a map from each holding thread to its hold count and mode, and
 * changes it only under the object's own monitor. Waiting callers block on that monitor and are
 * woken by notifyAll from unlock, checkConditions or a completed handoff. Many threads may hold it
 * for read, or one thread for write, and a holder can pass the lock to a chosen thread through
 * setupHandoff and the AcceptHandoff methods. SynchronizerFactory keeps its per-key locks behind
 * weak references and every so often drops keys whose lock has been collected.
 */
using com.renvonix.executive.locale;
using cor = com.ms.vjsharp.cor;   // for embedded Java VJ# annotations
using jcore = com.ms.vjsharp.lang;
using java.lang;
using com.fenvovio.jgl;
using com.ms.vm;
using System.Runtime.CompilerServices;

namespace com.renvonix.utils {



    public sealed class SynchronizerFactory {
        /// <summary>
        /// Maps each key to a WeakReference of its synchronizer, so this map alone does not keep a
        /// lock alive.
        /// </summary>
        private readonly HashMap synchronizerMap;
        /// <summary>
        /// Counts onSynchronizerFinalization calls since the last sweep of the map, and is reset to
        /// 0 after each sweep.
        /// </summary>
        private int finalizedCount;

        

        /// <summary>
        /// Returns the lock tied to key, creating and registering a new one when there is no entry
        /// or its referent has been collected. Callers with equal keys share one lock while some
        /// caller still holds a strong reference to it. Synchronized so two threads asking for the
        /// same new key cannot get different locks.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Synchronizer getSynchronizer(object key) {

            WeakSynchronizer synchronizer = null;

            WeakReference weakReference = (WeakReference) synchronizerMap.get(key);

            if (weakReference != null)

                synchronizer = (WeakSynchronizer) weakReference.getReferent();

            if (synchronizer == null) {

                synchronizer = new WeakSynchronizer(this);

                // The fresh entry replaces any cleared reference stored under the same key.
                synchronizerMap.put(key, new WeakReference(synchronizer));

            }

            return synchronizer;

        }

        //~ Inner Classes --------------------------------------------------------

        private class WeakSynchronizer : Synchronizer {
            private readonly SynchronizerFactory factory;

            public WeakSynchronizer(SynchronizerFactory factory) : base() {
                this.factory = factory;
            }
        }

        /// <summary>
        /// Number of finalization notices that triggers a sweep: calls 1 to 49 only raise the
        /// counter, and call 50 walks the map.
        /// </summary>
        private const int CLEANUP_AT = 50;

        [MethodImpl(MethodImplOptions.Synchronized)]
        [cor.JavaFlags(32)]
        public void onSynchronizerFinalization() {
            Array garbageArray = new Array();

            if (++finalizedCount >= CLEANUP_AT) {

                // Keys with cleared references are gathered first and removed after the loop, so
                // the map is not changed while its iterator walks it.
                for (ForwardIterator i = synchronizerMap.begin(); !i.atEnd();

                        i.advance()) {

                    Pair pair = (Pair) i.get();

                    WeakReference wr = (WeakReference) pair.second;

                    if (wr.getReferent() == null)

                        garbageArray.add(pair.first);
                }
                finalizedCount = 0;
                for (int i = 0; i < garbageArray.size(); ++i)
                    synchronizerMap.remove(garbageArray.at(i));

            }

        }
        /**
         * Creates a new SynchronizerFactory object.
         */
        public SynchronizerFactory() : base() {
            this.synchronizerMap = new HashMap();
        }

        public object MemberwiseClone() {
            jcore.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public override string ToString() {
            return jcore.ObjectImpl.jloToString(this);
        }


    }

    public class Synchronizer {

        /// <summary>
        /// Maps each thread holding the lock to its ThreadInfo. Empty means free, and more than one
        /// entry means shared read holders.
        /// </summary>
        private readonly HashMap lockedThreads;

        [cor.JavaFlags(66)]
        private volatile int lockHandoffID;

        public class TimeoutRuntimeException : LRuntimeException {

            [cor.JavaFlags(0)]
            public TimeoutRuntimeException() : base("Timeout occurred", false) {
            }
            public override object MemberwiseClone() {
                jcore.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

        }

        /// <summary>
        /// Hold record for one thread, with its reentry count and the mode fixed by its first
        /// acquisition.
        /// </summary>
        private class ThreadInfo {
            private int lockCount;

            [cor.JavaFlags(16)]
            public readonly bool isWriteLocking;

            [cor.JavaFlags(0)]

            public ThreadInfo(bool isWriteLocking) :base() {

                // Construction counts as the first acquisition, so the unlock matching a single
                // lock call brings the count to zero.
                this.lockCount = 1;

                this.isWriteLocking = isWriteLocking;

            }

            [cor.JavaFlags(0)]
            public virtual bool decrementLockCount() {
                // True only when this release was the last one: after lock, lock, unlock the count
                // goes from 2 to 1 and this returns false.
                return (this.lockCount += -1)==0; 
            }

            [cor.JavaFlags(0)]

            public virtual void incrementLockCount() {
                this.lockCount = 1 + this.lockCount;

            }

            public virtual object MemberwiseClone() {
                jcore.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return jcore.ObjectImpl.jloToString(this);
            }

        }
        /// <summary>
        /// Wakes all waiters so they re-test their loop conditions, including any cancelIf
        /// predicate, which is checked only before each wait.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void checkConditions() {
            jcore.ObjectImpl.notifyAll(this);
        }




        public Synchronizer() : base() {
            this.lockedThreads = new HashMap();
        }


        /// <summary>
        /// A timeout of 0 means wait without limit, and the void overloads discard the result.
        /// </summary>
        public virtual void lockRead() {
            this.lockRead(0, null, 0);
        }

        public virtual void lockRead(long timeout) {
            this.lockRead(timeout, null, 0);
        }

        /// <summary>
        /// Returns false if cancelIf reports true before some wait. The predicate is re-tested only
        /// when the thread wakes.
        /// </summary>
        public virtual bool lockRead(UnaryPredicate cancelIf) {
            return this.lockRead(0, cancelIf, 0);
        }

        public virtual void lockReadAcceptHandoff(int handoffID) {
            this.lockRead(0, null, handoffID);
        }

        /// <summary>
        /// Shared acquisition used by every read overload. It returns false only when cancelled and
        /// throws TimeoutRuntimeException when the deadline passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool lockRead(long timeout,

                UnaryPredicate cancelIf, int handoffID) {

            try {

                Thread currentThread = Thread.currentThread();

                ThreadInfo threadInfo = (ThreadInfo) this.lockedThreads.get(currentThread);

                // A thread already holding the lock in either mode just raises its count and
                // returns at once, so reading inside one's own write hold is allowed.
                if (threadInfo == null) {

                    threadInfo = new ThreadInfo(false /* writeLocking */);

                } else {

                    threadInfo.incrementLockCount();

                    return true;

                }

                // Absolute deadline: a timeout of 500 at time T gives T+500, and each wakeup waits
                // only for the time that remains.
                long timeoutTime = java.lang.System.currentTimeMillis() + timeout;

                // Blocks while a single writer holds the lock or a handoff is pending for a
                // different ID. Ordinary callers pass 0, so they wait out any pending handoff.
                while (this.isWriteLocked() || this.lockHandoffID != handoffID) {

                    // An interrupt is swallowed and the loop re-checks its conditions, so
                    // interruption never ends the wait.
                    try {

                        if (cancelIf != null && cancelIf.execute(null)) return false;

                        if (timeout == 0) {

                            jcore.ObjectImpl.wait(this);

                        } else {

                            long remainingTimeout = timeoutTime - java.lang.System.currentTimeMillis();

                            if (remainingTimeout <= 0)

                                throw new TimeoutRuntimeException();

                            jcore.ObjectImpl.wait(this, remainingTimeout);

                        }

                    } catch (InterruptedException e) {

                    }

                }

                // The thread is recorded only after the wait loop exits, so a cancelled or
                // timed-out call leaves no entry.
                this.lockedThreads.put(currentThread, threadInfo);
                return true;

            } finally {

                // Runs on every exit path. When the caller was the handoff recipient, this clears
                // the pending ID and wakes the others it was blocking. With handoffID 0 and
                // nothing pending, it only rewrites 0.
                if (this.lockHandoffID == handoffID) {

                    this.lockHandoffID = 0;

                    if (handoffID != 0) jcore.ObjectImpl.notifyAll(this);

                }

            }

        }

        public virtual void lockWrite() {
            this.lockWrite(0, null, 0);
        }

        public virtual void lockWrite(long timeout){
            this.lockWrite(timeout, null, 0);
        }

        public virtual bool lockWrite(UnaryPredicate cancelIf) {
            return this.lockWrite(0, cancelIf, 0);
        }

        public virtual void lockWriteAcceptHandoff(int handoffID) {
            this.lockWrite(0, null, handoffID);
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool lockWrite(long timeout,

            UnaryPredicate cancelIf, int handoffID) {

            try {

                bool _bTrueValue = true /* writeLocking */;

                Thread currentThread = Thread.currentThread();

                ThreadInfo threadInfo = (ThreadInfo) this.lockedThreads.get(currentThread);

                if (threadInfo == null) {

                    threadInfo = new ThreadInfo(true /* writeLocking */);

                } else {

                    // A thread that holds only a read lock is reported through this assertion when
                    // it asks for write, because its entry's mode is read.
                    ErrorHandling.assert((threadInfo.isWriteLocking == _bTrueValue),

                            "Synchronizer.lockWrite: Cannot lock for write when already locked for read");

                    threadInfo.incrementLockCount();

                    return true;

                }

                long timeoutTime = java.lang.System.currentTimeMillis() + timeout;

                // A writer waits until no thread at all holds the lock, and not merely until there
                // is no writer.
                while (this.lockedThreads.size() > 0 || this.lockHandoffID != handoffID) {

                    try {

                        if (cancelIf != null && cancelIf.execute(null)) return false;

                        if (timeout == 0) {

                            jcore.ObjectImpl.wait(this);

                        } else {

                            long remainingTimeout = timeoutTime - java.lang.System.currentTimeMillis();

                            if (remainingTimeout <= 0)

                                throw new TimeoutRuntimeException();

                            jcore.ObjectImpl.wait(this, remainingTimeout);

                        }

                    } catch (InterruptedException e) {

                        // we don't allow interrupts

                    }

                }

                this.lockedThreads.put(currentThread, threadInfo);
                return true;

            } finally {

                if (this.lockHandoffID == handoffID) {

                    this.lockHandoffID = 0;

                    if (handoffID != 0) jcore.ObjectImpl.notifyAll(this);

                }

            }

        }

        /// <summary>
        /// Must be called by a current holder while no handoff is pending. Its result goes to the
        /// recipient's AcceptHandoff call. Until that recipient acquires, every other caller using
        /// ID 0 stays blocked, even after the holder unlocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual int setupHandoff() {

            Thread currentThread = Thread.currentThread();

            ThreadInfo threadInfo = (ThreadInfo) this.lockedThreads.get(currentThread);

            ErrorHandling.assert(threadInfo != null,

                "Synchronizer.setupHandoff: Synchronizer is not locked");

            ErrorHandling.assert(this.lockHandoffID == 0,

                "Synchronizer.setupHandoff: Handoff already initiated");

            // ORing with 1 sets the low bit, so the ID is never 0, the value meaning no handoff: a
            // truncated time of 1000 gives 1001, and 1001 stays 1001.
            this.lockHandoffID = (int) java.lang.System.currentTimeMillis() | 0x00000001; // make odd

            return this.lockHandoffID;

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void unlock() {

            Thread currentThread = Thread.currentThread();

            ThreadInfo threadInfo = (ThreadInfo) this.lockedThreads.get(currentThread);

            ErrorHandling.assert(threadInfo != null,

                "Synchronizer.unlock: Synchronizer is not locked");

            if (threadInfo != null) {

                bool lockCountZero = threadInfo.decrementLockCount();

                // Only the last release removes the entry and wakes waiters. Inner releases of a
                // reentrant hold wake no one.
                if (lockCountZero) {

                    this.lockedThreads.remove(currentThread);

                    jcore.ObjectImpl.notifyAll(this);

                }

            }

        }

        /// <summary>
        /// True only when exactly one thread holds the lock and that hold was taken for write.
        /// Several holders can only be readers.
        /// </summary>
        private bool isWriteLocked() {

            if (this.lockedThreads.size() != 1) return false;

            ThreadInfo _threadInfo = (ThreadInfo)this.lockedThreads.begin().value();           

            return _threadInfo.isWriteLocking;

        }

        public virtual object MemberwiseClone() {
            jcore.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public override string ToString() {
            return jcore.ObjectImpl.jloToString(this);
        }

    }
}
