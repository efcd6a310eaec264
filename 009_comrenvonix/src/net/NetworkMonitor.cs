/*
 * Tracks whether the machine has a network connection and tells observers when that answer
 * changes. A lazily created singleton registers itself with ApplicationContext and subscribes to
 * the clock from getClock15, so update runs on every tick; selfDestruct undoes the subscription
 * and clears the singleton. Each update asks WinINet's InternetGetConnectedState and, outside
 * isWin9xOrNT mode, stores the answer directly. In that mode a positive answer instead starts a
 * background NetworkCheck at most once per poll interval, and that check writes its result back
 * into the monitor's fields. Observers are notified through noteChanges only when the stored value
 * changes.
 */
#pragma warning disable 109
namespace com.renvonix.net {
    using com.renvonix.net.transport;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    [JavaInterfaces("2;com/renvonix/utils/IAutoSingleton;com/renvonix/utils/IExtendedObserver;")]
    public class NetworkMonitor : ExtendedObservable, IAutoSingleton, IExtendedObserver {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32778)]
        private static global::java.lang.Class networkMonitorClass = global::java.lang.Class.FromType(typeof(NetworkMonitor));

        private static NetworkMonitor singleton;

        private static bool isWin9xOrNT;

        /// <summary>
        /// Minimum gap between two background checks started by update: 60000 ms, one minute.
        /// </summary>
        private const long POLL_INTERVAL_MILLISECONDS = 60000L;

        private const string RESOURCE_SERVER_ADDRESS = "ServerName";

        /// <summary>
        /// Set to true by the constructor; when false, update returns at once and
        /// isNetworkAvailable reports false whatever was last seen.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// With runOnce set, update starts no further background check once a completed
        /// NetworkCheck has set haveRunOnce.
        /// </summary>
        private bool runOnce;

        private bool networkAvailable;
        
        /// <summary>
        /// Set before a NetworkCheck is started and cleared by it, so at most one check is
        /// outstanding at a time.
        /// </summary>
        private bool isPolling;
        
        /// <summary>
        /// Starts at 0, so the first check is not held back by POLL_INTERVAL_MILLISECONDS.
        /// </summary>
        private long lastPollAt;
        
        private bool haveRunOnce;
        
        private NetworkMonitor() : 
                base(1) {
            this.enabled = true;
            global::com.renvonix.net.NetworkMonitor vj = this;
            
            int[] connectionFlags = new int[1];
            // The starting state comes straight from WinINet before update runs, so the first
            // update has a previous value to compare against.
            vj.networkAvailable = global::com.renvonix.executive.Wininet.InternetGetConnectedState(connectionFlags, 0);
            ApplicationContext.getSingleton().registerAutoSingleton(this);
            this.update(null, null);
            // update is called once directly above; subscribing here makes every later clock
            // notification call it again.
            ApplicationContext.getSingleton().getClock15().addObserver(this);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static NetworkMonitor getSingleton() {
			// Creation happens under the lock, so two callers cannot each build a monitor.
			lock(global::com.renvonix.net.NetworkMonitor.networkMonitorClass)
			{
				if ((global::com.renvonix.net.NetworkMonitor.singleton == null)) {
					global::com.renvonix.net.NetworkMonitor.singleton = new NetworkMonitor();
				}
				return global::com.renvonix.net.NetworkMonitor.singleton;
			}
        }
        
        public virtual void selfDestruct() {
			lock(global::java.lang.Class.FromType(typeof(global::com.renvonix.net.NetworkMonitor)))
			{
				// Unsubscribes from the clock and clears the static reference, so the next
				// getSingleton call builds and registers a fresh monitor.
				ApplicationContext.getSingleton().getClock15().deleteObserver(this);
				NetworkMonitor.singleton = null;
			}
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void update(ExtendedObservable observable, object argument) {
            if (!this.enabled) {
                return;
            }
            NetworkMonitor vj = this;
            
            bool wasAvailable = this.networkAvailable;
            int[] connectionFlags = new int[1];
            bool network_avail_check = global::com.renvonix.executive.Wininet.InternetGetConnectedState(connectionFlags
                    , 0);
            // Unless isWin9xOrNT is set, or whenever WinINet reports no connection, the answer is
            // stored directly, and observers hear of it only when it differs from the previous
            // value.
            if (!global::com.renvonix.net.NetworkMonitor.isWin9xOrNT || (global::com.renvonix.net.NetworkMonitor.isWin9xOrNT 
                        && !network_avail_check)) {
                this.networkAvailable = network_avail_check;
                if ((this.networkAvailable != wasAvailable)) {
                    vj.noteChanges();
                }
                return;
            }
            // Otherwise a positive answer schedules a NetworkCheck at most once per interval and
            // never while another is running. For example, with lastPollAt at 0, any current time
            // above 60000 starts a check.
            if (network_avail_check && !this.isPolling) {
                if (!this.runOnce || !this.haveRunOnce) {
                    long time = global::java.lang.System.currentTimeMillis();
                    long timeSinceLastPolled = (time - this.lastPollAt);
                    if ((timeSinceLastPolled > global::com.renvonix.net.NetworkMonitor.POLL_INTERVAL_MILLISECONDS)) {
                        this.isPolling = true;
                        {
                            // The value is captured when the check is scheduled, and NetworkCheck
                            // compares its result against it rather than against the field's value
                            // when it finishes.
                            bool availableBeforeCheck = this.networkAvailable;
                            global::java.lang.Runnable thread = new NetworkMonitor.NetworkCheck(this, availableBeforeCheck);
                            ApplicationContext.assignThreadTo(thread, "NetworkMonitor:update");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only clock notifications reach update; other observables are ignored.
        /// </summary>
        public virtual bool wantUpdate(ExtendedObservable observable, object argument) {
			return(observable is Clock);
		}
        
        public virtual bool getEnabled() {
            return this.enabled;
        }
        
        public virtual bool getRunOnce() {
            return this.runOnce;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isNetworkAvailable() {
            return (this.enabled && this.networkAvailable);
        }
        
        public virtual void setEnabled(bool enabled) {
            this.enabled = enabled;
        }
        
        public virtual void setRunOnce(bool runOnce) {
            this.runOnce = runOnce;
        }
        
        [JavaFlags(32)]
        [InnerAttribute()]
        [JavaInterfaces("1;java/lang/Runnable;")]
        public class NetworkCheck : global::java.lang.Runnable {
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private NetworkMonitor monitor;
            
            [JavaFlags(16)]
            public readonly bool wasAvailable;
            
            /// <summary>
            /// Runs on the thread given by ApplicationContext.assignThreadTo. It marks the monitor
            /// as having run once and the network as available, stamps lastPollAt, and clears
            /// isPolling so update may schedule another check. Observers are notified if the result
            /// differs from wasAvailable.
            /// </summary>
            public virtual void run() {
                try {
					{
						(monitor.haveRunOnce) = true;
						(monitor.networkAvailable) = true;
					}
                } catch (System.Exception) {
                    {
                        (monitor.networkAvailable) = false;
                    }
                }
                (monitor.lastPollAt) = global::java.lang.System.currentTimeMillis();
                (monitor.isPolling) = false;
                if ((monitor.networkAvailable != wasAvailable)) {
                    monitor.noteChanges();
                }
            }
            
            public NetworkCheck(NetworkMonitor monitor, bool wasAvailable) {
                this.monitor = monitor;
                if ((monitor) == null) {
                    ObjectImpl.getClass(monitor);
                }
                this.wasAvailable = wasAvailable;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
