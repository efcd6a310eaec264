/*
 * Base for network components that are observable, observe other components, and shut down once
 * through a three-state lifecycle guarded by stateSynchronizer. Incoming updates pass through a
 * lazily built Router whose connectors are registered per event class; anything it hands to the
 * default connector is re-broadcast to this component's own observers through noteChanges.
 * terminate moves the state from alive to terminating to terminated, calls onTerminating and then
 * onTerminated, and finally announces the TerminatedEvent to observers. Static helpers format log
 * lines as class.method:detail, take snapshots of container contents and turn any exception into a
 * NetException.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using java.lang;
using java.util;
using Class = java.lang.Class;

namespace com.renvonix.net
{
	public abstract class NetComponent : ExtendedObservable, IExtendedObserver
	{
		/// <summary>
		/// The lifecycle only moves forward, from 1 to 2 to 3, and every read or write of state
		/// happens while holding stateSynchronizer.
		/// </summary>
		private const int STATE_ALIVE = 1;
		private const int STATE_TERMINATING = 2;
		private const int STATE_TERMINATED = 3;
		private readonly object stateSynchronizer;
		private int state;
		private Router eventRouter;
		/// <summary>
		/// The Router's default connector: any event with no class-specific connector is passed to
		/// the owner's noteChanges, so observers of the owner still receive it.
		/// </summary>
		public class ChangeForwardingConnector : IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NetComponent owner;
			public virtual void execute(object @object, object argument)
			{
				this.owner.noteChanges(@object);
			}
			public ChangeForwardingConnector(NetComponent owner)
			{
				this.owner = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
		}
		public static void logAdvisory(string className, string methodName, Throwable exception)
		{
			ApplicationContext.advise(new StringBuffer().append(className).append('.').append(methodName).append(':').append(exception).ToString());
		}
		public static void logAdvisory(string className, string methodName, string message)
		{
			ApplicationContext.advise(new StringBuffer().append(className).append('.').append(methodName).append(':').append(message).ToString());
		}
		public static void logDebug(string className, string methodName, System.Exception exception)
		{
			ApplicationContext.debug(new StringBuffer().append(className).append('.').append(methodName).append(':').append(exception).ToString());
		}
		public static void logDebug(string className, string methodName, string message)
		{
			ApplicationContext.debug(new StringBuffer().append(className).append('.').append(methodName).append(':').append(message).ToString());
		}
		public static void logTrace(string className, string methodName, Throwable exception)
		{
			ApplicationContext.trace(new StringBuffer().append(className).append('.').append(methodName).append(':').append(exception).ToString());
		}
		public static void logTrace(string className, string methodName, string message)
		{
			ApplicationContext.trace(new StringBuffer().append(className).append('.').append(methodName).append(':').append(message).ToString());
		}
		/// <summary>
		/// This method never returns normally. A ThreadDeath is rethrown as it is, so that stopping
		/// a thread is not turned into a NetException. Everything else is rethrown through
		/// standardException.
		/// </summary>
		public static void standardExceptionHandling(Throwable exception)
		{
			if (exception is ThreadDeath)
			{
				throw (ThreadDeath)exception;
			}
			else
			{
				throw NetComponent.standardException(exception);
			}
		}
		/// <summary>
		/// Holds the container's monitor while copying, so that the size and the enumeration agree
		/// with each other; the resulting array can then be walked without the lock.
		/// </summary>
		public static object[] copyElements(com.fenvovio.jgl.Container container)
		{
			object[] result;
			lock (container)
			{
				result = new object[container.size()];
				Enumeration enumeration = container.elements();
				for (int i = 0; i < container.size(); i++)
				{
					result[i] = enumeration.nextElement();
				}
			}
			return result;
		}
		public static string getShortClassName(Class targetClass)
		{
			string name = targetClass.getName();
			// 46 is the character code for '.', so "a.b.Conn" yields "Conn". A name with no dot is
			// returned whole.
			int lastDot = StringImpl.lastIndexOf(name, 46);
			return (lastDot != -1) ? StringImpl.substring(name, lastDot + 1) : name;
		}
		/// <summary>
		/// An existing NetException is returned as it is, a Throwable is wrapped once, and any
		/// other .NET exception is first placed inside a Throwable with the message "System
		/// exception" and then wrapped.
		/// </summary>
		public static NetException standardException(System.Exception exception)
		{
			NetException result;
			if (exception is NetException)
			{
				result = (NetException)exception;
			}
			else if (exception is Throwable)
			{
				result = new NetException((Throwable)exception);
			}
			else
			{
				result = new NetException(new Throwable("System exception", exception));
			}
			return result;
		}
		[JavaFlags(17)]
		public void update(ExtendedObservable observable, object argument)
		{
			try
			{
				// The Router receives the update's argument as the object it dispatches on and the
				// observable as the extra argument. Any exception is logged at debug level and
				// swallowed, so a faulty connector cannot break the notifying observable.
				this.eventRouter.execute(argument, observable);
			}
			catch (System.Exception exception)
			{
				Throwable throwable;
				Throwable wrapped = throwable = ThrowableWrapper.wrapThrowable(exception);
				NetComponent.logDebug("NetComponent", "update", wrapped);
			}
		}
		public virtual bool wantUpdate(ExtendedObservable observable, object argument)
		{
			return true;
		}
		public virtual void addObserver(NetComponent component)
		{
			// isAlive is true only in state 1, so observers are refused as soon as termination
			// begins, not just after it finishes.
			if (!this.isAlive())
			{
				throw new NetException("Terminated", false);
			}
			base.addObserver(component);
		}
		public virtual void getProperties(PropertyTree propertyTree)
		{
			string[] observersAsStrings = this.getObserversAsStrings();
			// The "Observers" subtree is keyed by the state lock object. Each entry uses the key
			// of a fresh object, so that two observers with the same string form still get
			// separate entries.
			PropertyTree propertyTree2 = propertyTree.addSubtree(PropertyTree.getKeyForObject(this.stateSynchronizer), "Observers");
			int i;
			for (i = 0; i < observersAsStrings.Length; i++)
			{
				propertyTree2.addSubtree(PropertyTree.getKeyForObject(new object()), observersAsStrings[i]);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized), JavaFlags(52)]
		public void registerEventConnector(Class eventClass, IRouteConnector connector)
		{
			// The router is created on the first registration, and its default connector is
			// installed at that moment. The method is synchronized, so concurrent first
			// registrations create only one router.
			if (this.eventRouter == null)
			{
				this.eventRouter = new Router();
				this.eventRouter.setDefaultConnector(new NetComponent.ChangeForwardingConnector(this));
			}
			this.eventRouter.registerConnector(eventClass, connector);
		}
		[JavaFlags(17)]
		public bool isAlive()
		{
			bool result;
			lock (this.stateSynchronizer)
			{
				result = (this.state == 1);
			}
			return result;
		}
		public virtual void terminate()
		{
			// The no-argument form uses reason 0, and the exception form below uses reason 1; both
			// end in terminate(TerminatedEvent).
			this.terminate(0, null);
		}
		public virtual void terminate(NetException exception)
		{
			this.terminate(1, exception);
		}
		public virtual void terminate(int reason, NetException exception)
		{
			this.terminate(new TerminatedEvent(reason, exception));
		}
		[JavaFlags(17)]
		public void terminate(TerminatedEvent terminatedEvent)
		{
			try
			{
				object stateLock = this.stateSynchronizer;
				lock (stateLock)
				{
					// Only the first caller to find the component alive goes on; later or
					// concurrent calls return at once, so each hook runs at most once.
					if (this.state != 1)
					{
						return;
					}
					this.state = 2;
				}
				TerminatingEvent @event = new TerminatingEvent(terminatedEvent.reason, terminatedEvent.exception);
				// The lock is released before the hook runs, so onTerminating can call
				// isTerminating and other state queries without blocking.
				this.onTerminating(@event);
			}
			catch (System.Exception exception)
			{
				// Exceptions thrown by onTerminating are wrapped and discarded, so the component
				// still reaches the terminated state.
				ThrowableWrapper.wrapThrowable(exception);
			}
			try
			{
				object stateLock = this.stateSynchronizer;
				lock (stateLock)
				{
					// The state becomes 3 before onTerminated runs, so isTerminated is already
					// true inside that hook.
					this.state = 3;
				}
				this.onTerminated(terminatedEvent);
			}
			catch (System.Exception exception)
			{
				ThrowableWrapper.wrapThrowable(exception);
			}
			// Observers hear about termination only after both hooks have finished.
			this.noteChanges(terminatedEvent);
		}
		[JavaFlags(20)]
		public bool isTerminated()
		{
			bool result;
			lock (this.stateSynchronizer)
			{
				result = (this.state == 3);
			}
			return result;
		}
		[JavaFlags(20)]
		public bool isTerminating()
		{
			bool result;
			lock (this.stateSynchronizer)
			{
				result = (this.state == 2);
			}
			return result;
		}
		[JavaFlags(4)]
		public virtual void onTerminated(TerminatedEvent @event)
		{
		}
		[JavaFlags(4)]
		public virtual void onTerminating(TerminatingEvent @event)
		{
		}
		[JavaFlags(4)]
		public NetComponent(ThreadPool threadPool, int observableExtensions) : base(threadPool, observableExtensions)
		{
			this.stateSynchronizer = new object();
			// A new component starts alive with no router; the router is created only when a
			// connector is first registered.
			this.state = 1;
			this.eventRouter = null;
		}
		[JavaFlags(4)]
		public NetComponent(ThreadPool threadPool) : base(threadPool)
		{
			this.stateSynchronizer = new object();
			this.state = 1;
			this.eventRouter = null;
		}
	}
}
