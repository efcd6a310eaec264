/*
 * Gives remote observers an observable whose work is done by a private ExtendedObservable subclass
 * held in observableAdapter, to which observer management and notification calls forward.
 * Observers, filter predicates and the optional auxiliary notifier are wrapped in inner adapters
 * on the way in and unwrapped on the way out, so callers see IRemoteObserver instances and this
 * RemoteObservable rather than the ExtendedObservable types. When the adapter's onOneObserver or
 * onZeroObservers callbacks fire, it registers or unregisters this object with the Orb singleton
 * and then runs the overridable hooks of the same names. Notification calls are skipped while
 * suppressObserverNotification is set.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

#endregion

namespace com.renvonix.net
{
    [JavaInterfaces("1;com/renvonix/net/IRemoteObservable;")]
    [Serializable()]
    public abstract class RemoteObservable : IRemoteObservable
    {
        #region Methods

        [JavaFlags(4)]
        public RemoteObservable(ThreadPool threadPool, int extensions, IRemoteAuxiliaryNotifier auxiliaryNotifier)
            : base()
        {
            // The auxiliary notifier is wrapped only when one is given; with null, null is passed
            // on and the ExtendedObservable gets no notifier. The adapter keeps a reference back
            // to this object, which it hands to observers and to the Orb.
            this.observableAdapter = new ObservableAdapter(this, threadPool, extensions, ((auxiliaryNotifier == null) ? null : new AuxiliaryNotifierAdapter(this, auxiliaryNotifier)));
        }

        /// <summary>
        /// Uses 1 for extensions and no auxiliary notifier.
        /// </summary>
        [JavaFlags(4)]
        public RemoteObservable(ThreadPool threadPool)
            : this(threadPool, 1, null)
        {
        }

        /// <summary>
        /// The thread pool is fetched from ApplicationContext.getSingleton() at construction time,
        /// not later.
        /// </summary>
        [JavaFlags(4)]
        public RemoteObservable(int extensions)
            : this(ApplicationContext.getSingleton().getThreadPool(), extensions, null)
        {
        }

        /// <summary>
        /// Sets extensions to 4 instead of the 1 used by the other convenience overloads, and
        /// passes the notifier on for wrapping.
        /// </summary>
        [JavaFlags(4)]
        public RemoteObservable(IRemoteAuxiliaryNotifier auxiliaryNotifier)
            : this(ApplicationContext.getSingleton().getThreadPool(), 4, auxiliaryNotifier)
        {
        }

        /// <summary>
        /// Same as RemoteObservable(int) with extensions 1.
        /// </summary>
        [JavaFlags(4)]
        public RemoteObservable()
            : this(ApplicationContext.getSingleton().getThreadPool(), 1, null)
        {
        }

        [JavaFlags(4)]
        public virtual void clearChanged()
        {
            observableAdapter.clearChanged();
        }

        /// <summary>
        /// Hook for subclasses, run by the adapter after this object has been registered with the
        /// Orb; it is not run when Orb.getSingleton() returns null.
        /// </summary>
        [JavaFlags(4)]
        public virtual void onOneObserver()
        {
        }

        /// <summary>
        /// Hook for subclasses, run after this object has been unregistered from the Orb, and
        /// likewise skipped when there is no Orb singleton.
        /// </summary>
        [JavaFlags(4)]
        public virtual void onZeroObservers()
        {
        }

        [JavaFlags(4)]
        public virtual void resumeObserver(IRemoteObserver observer)
        {
            // The adapter wraps the observer in a new ObserverAdapter before passing it on; this
            // finds the stored entry because wrappers compare equal by the observer they hold.
            observableAdapter.resumeObserver(observer);
        }

        [JavaFlags(4)]
        public virtual void setChanged()
        {
            observableAdapter.setChanged();
        }

        /// <summary>
        /// Synchronized on this instance, as terminate is; the other forwarding methods take no
        /// lock at this level.
        /// </summary>
        [JavaFlags(36)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void suspendObserver(IRemoteObserver observer)
        {
            observableAdapter.suspendObserver(observer);
        }

        [JavaFlags(32)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void terminate()
        {
            // Removes every observer; nothing else is shut down here.
            this.deleteObservers();
        }

        public virtual bool addObserver(IRemoteObserver observer)
        {
            // Each registration wraps the observer in a new ObserverAdapter, which lets the
            // auxiliary notifier and the predicate wrappers cast back and recover the original
            // observer.
            return observableAdapter.addObserver(new ObserverAdapter(this, observer));
        }

        public virtual bool addWeakObserver(IRemoteObserver observer)
        {
            // Same wrapping as addObserver; how the reference is then held is left to
            // ExtendedObservable.addWeakObserver.
            return observableAdapter.addWeakObserver(new ObserverAdapter(this, observer));
        }

        public virtual void deleteObserver(IRemoteObserver observer)
        {
            // The fresh wrapper matches the registered one because ObserverAdapter.Equals and
            // GetHashCode look only at the wrapped observer.
            observableAdapter.deleteObserver(new ObserverAdapter(this, observer));
        }

        public virtual int countObservers()
        {
            return observableAdapter.countObservers();
        }

        public virtual void deleteObservers()
        {
            observableAdapter.deleteObservers();
        }

        public virtual void deleteObservers(UnaryPredicate where)
        {
            // The caller's predicate is wrapped so it receives the original IRemoteObserver rather
            // than the ObserverAdapter stored in the adapter.
            observableAdapter.deleteObservers(new ObserverUnaryPredicate(this, where));
        }

        public virtual bool getSuppressObserverNotification()
        {
            return this.suppressObserverNotification;
        }

        public virtual bool hasChanged()
        {
            return observableAdapter.hasChanged();
        }

        public virtual void notifyObservers()
        {
            // While suppression is on the adapter is not called at all, so whatever setChanged
            // recorded is left as it was.
            if (!suppressObserverNotification)
            {
                observableAdapter.notifyObservers();
            }
        }

        public virtual void notifyObservers(object argument)
        {
            if (!suppressObserverNotification)
            {
                observableAdapter.notifyObservers(argument);
            }
        }

        public virtual void notifyObservers(object argument, bool @override, int overrideExtensions, BinaryPredicate where)
        {
            if (!suppressObserverNotification)
            {
                // override and overrideExtensions are handed through untouched; only the filter is
                // wrapped, so where sees the original observer together with the argument.
                observableAdapter.notifyObservers(argument, @override, overrideExtensions, new ObserverBinaryPredicate(this, where));
            }

        }

        /// <seealso cref="getSuppressObserverNotification"/>
        public virtual void setSuppressObserverNotification(bool suppressObserverNotification)
        {
            // Takes effect on the next notifyObservers call; observers can still be added, removed
            // and marked changed while it is set.
            this.suppressObserverNotification = suppressObserverNotification;
        }

        #endregion

        #region Method references generator

        /// <summary>
        /// Hides object.MemberwiseClone with a public version: ObjectImpl.clone is called first and
        /// its result dropped, then a shallow copy is returned, so the copy shares this object's
        /// observableAdapter and therefore its observers.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Text comes from ObjectImpl.jloToString rather than the default .NET type name.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Bridges an IRemoteAuxiliaryNotifier to the ExtendedObservable.IAuxiliaryNotifier
        /// contract the adapter takes, translating arguments back to the remote-facing types.
        /// </summary>
        [JavaFlags(34)]
        [JavaInterfaces("1;com/renvonix/utils/ExtendedObservable+IAuxiliaryNotifier;")]
        [InnerAttribute()]
        private class AuxiliaryNotifierAdapter : ExtendedObservable.IAuxiliaryNotifier
        {
            private readonly IRemoteAuxiliaryNotifier auxiliaryNotifier;

            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private RemoteObservable outer;

            [JavaFlags(0)]
            public AuxiliaryNotifierAdapter(RemoteObservable outer, IRemoteAuxiliaryNotifier auxiliaryNotifier)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.auxiliaryNotifier = auxiliaryNotifier;
            }

            public virtual bool notify(IExtendedObserver observer, ExtendedObservable observable, object argument)
            {
                // Observers are stored by this class wrapped in ObserverAdapter, so the cast
                // recovers the wrapper; the ExtendedObservable argument is replaced by outer when
                // calling the remote notifier.
                RemoteObservable.ObserverAdapter observerAdapter = (RemoteObservable.ObserverAdapter)((object)observer);
                // The remote notifier's boolean is returned unchanged to ExtendedObservable.
                return auxiliaryNotifier.notify(observerAdapter.observer, outer, argument);
            }

            #region Method references generator

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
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

            #endregion
        }

        /// <summary>
        /// The ExtendedObservable that actually stores observers and changed state for the outer
        /// RemoteObservable, and reports first and last observer events back to it.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute()]
        private class ObservableAdapter : ExtendedObservable
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private RemoteObservable outer;

            [JavaFlags(0)]
            public ObservableAdapter(RemoteObservable outer, ThreadPool threadPool, int extensions, AuxiliaryNotifierAdapter auxiliaryNotifierAdapter)
                : base(threadPool, extensions, auxiliaryNotifierAdapter)
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            [JavaFlags(0)]
            public ObservableAdapter(RemoteObservable outer, ThreadPool threadPool)
                : base(threadPool)
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            [JavaFlags(0)]
            public ObservableAdapter(RemoteObservable outer, int extensions)
                : base(extensions)
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            [JavaFlags(0)]
            public ObservableAdapter(RemoteObservable outer)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
            }

            public override void clearChanged()
            {
                base.clearChanged();
            }

            public virtual void resumeObserver(IRemoteObserver observer)
            {
                // Wraps here as well, so the ExtendedObservable is handed the same wrapper type it
                // stores.
                base.resumeObserver(new ObserverAdapter(outer, observer));
            }

            public override void setChanged()
            {
                base.setChanged();
            }

            public virtual void suspendObserver(IRemoteObserver observer)
            {
                base.suspendObserver(new ObserverAdapter(outer, observer));
            }

            [JavaFlags(4)]
            public override void onOneObserver()
            {
                // Registration with the Orb and the outer hook both depend on the singleton
                // existing; with no Orb, neither happens.
                Orb orb = Orb.getSingleton();
                if (orb != null)
                {
                    // Registering before the hook runs means the outer hook sees this object
                    // already known to the Orb.
                    orb.registerObservable(outer);
                    outer.onOneObserver();
                }
            }

            [JavaFlags(4)]
            public override void onZeroObservers()
            {
                Orb orb = Orb.getSingleton();
                if (orb != null)
                {
                    // Unregisters first, then lets the outer hook run.
                    orb.unregisterObservable(outer);
                    outer.onZeroObservers();
                }
            }
        }

        /// <summary>
        /// Wraps one IRemoteObserver so it can be stored in the ExtendedObservable; identity is
        /// taken from the wrapped observer, not the wrapper.
        /// </summary>
        [JavaFlags(34)]
        [JavaInterfaces("2;com/renvonix/utils/IExtendedObserver;com/renvonix/utils/IBridge;")]
        [InnerAttribute()]
        private class ObserverAdapter : IExtendedObserver, IBridge
        {
            [JavaFlags(16)]
            public readonly IRemoteObserver observer;

            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private RemoteObservable outer;

            [JavaFlags(0)]
            public ObserverAdapter(RemoteObservable outer, IRemoteObserver observer)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.observer = observer;
            }

            public virtual void update(ExtendedObservable observable, object argument)
            {
                // The ExtendedObservable passed in is dropped and outer is sent instead, so
                // observers only ever see this RemoteObservable.
                observer.update(outer, argument);
            }

            public virtual bool wantUpdate(ExtendedObservable observable, object argument)
            {
                // No filtering at this level: every wrapper accepts every update, and selection is
                // left to the predicates given to notifyObservers.
                return true;
            }

            public virtual string getName()
            {
                return "RemoteObserverAdapter";
            }

            public virtual object getTarget()
            {
                // Exposes the wrapped observer through IBridge.
                return observer;
            }

            public override bool Equals(object that)
            {
                // Two wrappers are equal when their observers are, whichever RemoteObservable each
                // was built for.
                RemoteObservable.ObserverAdapter observerAdapter = (RemoteObservable.ObserverAdapter)that;
                return observerAdapter.observer.Equals(observer);
            }

            public override int GetHashCode()
            {
                IRemoteObserver observerI = observer;
                // Hash comes from the wrapped observer, using StringImpl.hashCode for strings and
                // ObjectImpl.hashCode otherwise, so two wrappers of one observer hash alike.
                return (((object)observerI is String) ? StringImpl.hashCode((string)(object)observerI) : ObjectImpl.hashCode(observerI));
            }

            #region Method references generator

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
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

            #endregion
        }

        /// <summary>
        /// Adapts a caller's UnaryPredicate to the wrappers the adapter stores.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [InnerAttribute()]
        public class ObserverUnaryPredicate : UnaryPredicate
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private RemoteObservable outer;

            [JavaFlags(16)]
            public readonly UnaryPredicate predicate;

            public virtual bool execute(object @object)
            {
                // Elements tested are the stored ObserverAdapter wrappers; the cast unwraps one so
                // the caller's predicate receives the IRemoteObserver.
                RemoteObservable.ObserverAdapter observerAdapter = (RemoteObservable.ObserverAdapter)@object;
                return predicate.execute(observerAdapter.observer);
            }

            public ObserverUnaryPredicate(RemoteObservable outer, UnaryPredicate predicate)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.predicate = predicate;
            }

            #region Method references generator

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

            #endregion
        }

        /// <summary>
        /// Adapts a caller's BinaryPredicate to the wrappers the adapter stores.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        [InnerAttribute()]
        public class ObserverBinaryPredicate : BinaryPredicate
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private RemoteObservable outer;

            [JavaFlags(16)]
            public readonly BinaryPredicate predicate;

            public virtual bool execute(object observerObject, object argumentObject)
            {
                RemoteObservable.ObserverAdapter observerAdapter = (RemoteObservable.ObserverAdapter)observerObject;
                // Only the observer is unwrapped; the notification argument is passed through as
                // is.
                return predicate.execute(observerAdapter.observer, argumentObject);
            }

            public ObserverBinaryPredicate(RemoteObservable outer, BinaryPredicate predicate)
                : base()
            {
                this.outer = outer;
                if (outer == null)
                {
                    ObjectImpl.getClass(outer);
                }
                this.predicate = predicate;
            }

            #region Method references generator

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

            #endregion
        }

        /// <summary>
        /// Remote-facing notifier: it receives the unwrapped observer and this RemoteObservable,
        /// and its boolean result goes back to ExtendedObservable through
        /// AuxiliaryNotifierAdapter.notify.
        /// </summary>
        [JavaFlags(1545)]
        [JavaInterface()]
        [JavaInterfaces("1;com/renvonix/net/IRemote;")]
        public interface IRemoteAuxiliaryNotifier : IRemote
        {
            bool notify(IRemoteObserver observer, IRemoteObservable observable, object argument);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Reference to the remote observable adapter.
        /// </summary>
        private readonly ObservableAdapter observableAdapter;

        #endregion

        /// <summary>
        /// Starts false, so notifications go through until setSuppressObserverNotification(true) is
        /// called.
        /// </summary>
        private bool suppressObserverNotification;
    }
}
