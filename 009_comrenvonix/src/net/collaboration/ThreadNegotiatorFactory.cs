/*
 * A process-wide factory that produces thread negotiators, using a producer that can be replaced.
 * Each default negotiator combines a read/write Synchronizer, which it exposes as lock, handoff
 * and unlock calls, with a queue of pending observer notifications. The factory is created lazily,
 * registers itself with the application context as an auto-singleton, and forgets the instance
 * when selfDestruct is called.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
	public sealed class ThreadNegotiatorFactory : IAutoSingleton
	{
		/// <summary>
		/// Besides the lock it wraps, this negotiator holds client notifications in a queue until
		/// flushClientNotifications is called. Flushing passes each notification to this
		/// RunnableQueue, which runs the observer callback.
		/// </summary>
		private class DefaultThreadNegotiator : RunnableQueue, IThreadNegotiator
		{
			public class NotificationRunner : Runnable
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private ThreadNegotiatorFactory.DefaultThreadNegotiator owner;
				public readonly ThreadNegotiatorFactory.ClientNotification notification;
				public virtual void run()
				{
					this.notification.update();
				}
				public NotificationRunner(ThreadNegotiatorFactory.DefaultThreadNegotiator owner, ThreadNegotiatorFactory.ClientNotification notification)
				{
					this.owner = owner;
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
					this.notification = notification;
				}
			}

			private readonly Synchronizer synchronizer;
			private readonly Queue notificationQueue;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ThreadNegotiatorFactory outer;
			/// <summary>
			/// Removes one notification at a time while holding this object's monitor, the same
			/// monitor that the synchronized queueClientNotification uses. It hands the
			/// notification to the run queue after releasing the monitor, so observer callbacks
			/// never run while the lock is held. The loop stops once the queue is empty.
			/// </summary>
			public virtual void flushClientNotifications()
			{
				ApplicationContext.getSingleton();
				ApplicationContext.logReplication("flush pending notifications");
				while (true)
				{
					ThreadNegotiatorFactory.ClientNotification clientNotification = null;
					lock (this)
					{
						if (this.notificationQueue.isEmpty())
						{
							break;
						}
						clientNotification = (ThreadNegotiatorFactory.ClientNotification)this.notificationQueue.pop();
					}
					ThreadNegotiatorFactory.ClientNotification clientNotification2 = clientNotification;
					ApplicationContext.getSingleton();
					ApplicationContext.logReplication(new StringBuffer().append("sending queued non-intra-session notification: ").append(clientNotification).ToString());
					this.queue(new ThreadNegotiatorFactory.DefaultThreadNegotiator.NotificationRunner(this, clientNotification2));
				}
			}
			public virtual void @lock()
			{
				this.synchronizer.lockWrite();
			}
			public virtual void lockAcceptHandoff(int handoffID)
			{
				// This completes a handoff prepared by setupHandoff, identified by the ID that
				// setupHandoff returned.
				this.synchronizer.lockWriteAcceptHandoff(handoffID);
			}
			public DefaultThreadNegotiator(ThreadNegotiatorFactory outer)
			{
				this.outer = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
				this.synchronizer = new Synchronizer();
				this.notificationQueue = new Queue();
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public virtual void queueClientNotification(IRemoteObserver observer, IRemoteObservable observable, object argument)
			{
				// The notification is only stored here; nothing reaches the observer until
				// flushClientNotifications is called.
				this.notificationQueue.push(new ThreadNegotiatorFactory.ClientNotification(observer, observable, argument));
			}
			public virtual int setupHandoff()
			{
				return this.synchronizer.setupHandoff();
			}
			public virtual void unlock()
			{
				this.synchronizer.unlock();
			}
		}

		private class DefaultProducer : ThreadNegotiatorFactory.IProducer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ThreadNegotiatorFactory outer;
			public virtual IThreadNegotiator newNegotiator()
			{
				return new ThreadNegotiatorFactory.DefaultThreadNegotiator(this.outer);
			}
			public DefaultProducer(ThreadNegotiatorFactory outer)
			{
				this.outer = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
			}
		}

		/// <summary>
		/// A fixed record of observer, observable and argument; update replays
		/// observer.update(observable, argument).
		/// </summary>
		private class ClientNotification
		{
			public readonly IRemoteObserver observer;
			public readonly IRemoteObservable observable;
			public readonly object argument;
			public ClientNotification(IRemoteObserver observer, IRemoteObservable observable, object argument)
			{
				this.observer = observer;
				this.observable = observable;
				this.argument = argument;
			}
			public override string ToString()
			{
				return new StringBuffer().append("argument=").append(this.argument).append(",observable=").append(this.observable).append(",observer=").append(this.observer).ToString();
			}
			public virtual void update()
			{
				this.observer.update(this.observable, this.argument);
			}
		}

		[JavaInterface]
		public interface IProducer
		{
			IThreadNegotiator newNegotiator();
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32778)]
		private static Class factoryClass = java.lang.Class.FromType(typeof(ThreadNegotiatorFactory));

		private static ThreadNegotiatorFactory singleton;

		private ThreadNegotiatorFactory.IProducer producer;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static ThreadNegotiatorFactory getSingleton()
		{
			// The instance is created once, under the factory class's lock, and every caller gets
			// that same instance until selfDestruct clears it.
			lock (ThreadNegotiatorFactory.factoryClass)
			{
				if (ThreadNegotiatorFactory.singleton == null)
				{
					ThreadNegotiatorFactory.singleton = new ThreadNegotiatorFactory();
				}
				return ThreadNegotiatorFactory.singleton;
			}
		}
		public void selfDestruct()
		{
			Class ownClass = ObjectImpl.getClass(this);
			lock (ownClass)
			{
				// After this, the next getSingleton call builds a new factory, which has the
				// default producer again.
				ThreadNegotiatorFactory.singleton = null;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IThreadNegotiator newNegotiator()
		{
			return this.producer.newNegotiator();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setProducer(ThreadNegotiatorFactory.IProducer producer)
		{
			this.producer = producer;
		}
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private ThreadNegotiatorFactory()
		{
			this.producer = new ThreadNegotiatorFactory.DefaultProducer(this);
			// Registration happens inside the constructor, so every new instance is known to the
			// application context as soon as it exists.
			ApplicationContext.getSingleton().registerAutoSingleton(this);
		}
	}
}
