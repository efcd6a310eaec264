/*
 * Keeps an object strongly reachable until it has gone unused for a time-out, then holds it only
 * weakly so the garbage collector may reclaim it. Optional callbacks report each stage. Every
 * instance registers with a shared manager that, on each clock tick, asks each reference to check
 * itself. A lapsed strong hold is dropped on one tick, and a vanished weak referent is noticed on
 * a later one. Callbacks run on threads handed out by ApplicationContext, and the manager forgets
 * a reference once both holds are gone.
 */
using System;
using System.ComponentModel;
namespace com.renvonix.utils
{
	
	public sealed class DecayingReference
	{
		private com.ms.vm.WeakReference weakReference;
		
		[com.ms.vjsharp.cor.JavaFlags((uint)66)]
		private volatile object strongReference;
		
		private readonly long timeOut;
		private readonly com.fenvovio.jgl.UnaryFunction notifyStrongExpiration;
		private readonly com.fenvovio.jgl.UnaryFunction notifyWeakExpiration;
		
		/// <summary>
		/// Refreshed on every getReferent call, and the time-out in milliseconds counts from here.
		/// </summary>
		private long lastAccessTime;
		
		private readonly string className;
		
		
		/// <summary>
		/// Registration with the manager happens during construction, so every instance is watched
		/// from the start. After the manager has shut down, registration is silently skipped.
		/// </summary>
		public DecayingReference(object referent, long timeOut, com.fenvovio.jgl.UnaryFunction notifyStrongExpiration, com.fenvovio.jgl.UnaryFunction notifyWeakExpiration)
		{
			lastAccessTime = java.lang.System.currentTimeMillis();
			strongReference = referent;
			this.timeOut = timeOut;
			this.notifyStrongExpiration = notifyStrongExpiration;
			this.notifyWeakExpiration = notifyWeakExpiration;
			weakReference = new com.ms.vm.WeakReference(referent);
			com.renvonix.utils.DecayingReference.DecayingReferenceManager.getSingleton().addReference(this);
			className = com.ms.vjsharp.lang.ObjectImpl.getClass(referent).getName();
		}
		/// <summary>
		/// Without callbacks the reference still decays, but nothing is notified.
		/// </summary>
		public DecayingReference(object referent, long timeOut)
			: this(referent, timeOut, null, null)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public object getReferent()
		{
			lastAccessTime = java.lang.System.currentTimeMillis();
			if (strongReference == null)
			{
				strongReference = (weakReference != null) ? weakReference.getReferent() : null;
			}
			return strongReference;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private bool checkReference(long currentTime)
		{
			bool result = false;
			bool weakReferenceExpired = false;
			// Only one stage can lapse per call, because a strongly held referent can't be
			// collected. For example, with timeOut 5000 and the last access at 10000, a tick at
			// 15001 drops the strong hold, and a later tick after collection clears the weak one.
			if (strongReference != null)
			{
				if ((currentTime - lastAccessTime) > timeOut)
				{
					strongReference = null;
					result = true;
				}
			}
			else if ((weakReference != null) && (weakReference.getReferent() == null))
			{
				weakReference = null;
				weakReferenceExpired = true;
			}
			// Notifications are passed to separate threads, so the callbacks don't run on the
			// thread that holds this synchronized method's lock.
			if (result && (notifyStrongExpiration != null))
			{
				com.renvonix.utils.ApplicationContext.getSingleton();
				com.renvonix.utils.ApplicationContext.assignThreadTo(new DecayingReference.StrongExpirationNotifier(this), "DecayingReference.checkReference (1)");
			}
			if (weakReferenceExpired && (notifyWeakExpiration != null))
			{
				com.renvonix.utils.ApplicationContext.getSingleton();
				com.renvonix.utils.ApplicationContext.assignThreadTo(new DecayingReference.WeakExpirationNotifier(this), "DecayingReference.checkReference (2)");
			}
			// Returns true while either hold remains.
			return strongReference == null && weakReference == null ? false : true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)42), com.ms.vjsharp.cor.JavaInterfaces(@"2;com/renvonix/utils/IAutoSingleton;com/renvonix/utils/IExtendedObserver;")]
		private class DecayingReferenceManager
			: com.renvonix.utils.IAutoSingleton, com.renvonix.utils.IExtendedObserver
		{
			[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags((uint)32778)]
			private static java.lang.Class managerClass = java.lang.Class.FromType(typeof(DecayingReferenceManager));
			
			private static DecayingReference.DecayingReferenceManager singleton;
			
			private static bool isDestructed = false;
			
			/// <summary>
			/// Live references, guarded by the manager's own monitor.
			/// </summary>
			private readonly com.fenvovio.jgl.SList references;
			
			private DecayingReferenceManager()
			{
				references = new com.fenvovio.jgl.SList();
				com.renvonix.utils.ApplicationContext.getSingleton().registerAutoSingleton(this);
				com.renvonix.utils.ApplicationContext.getSingleton().getClock15().addObserver(this);
			}
			/// <summary>
			/// Shuts the manager down. New registrations are refused from here on and the clock
			/// stops driving checks. Every remaining reference gets its callbacks synchronously on
			/// this thread, with callback exceptions ignored so one failure can't stop the drain.
			/// </summary>
			public virtual void selfDestruct()
			{
				isDestructed = true;
				com.renvonix.utils.ApplicationContext.getSingleton().getClock15().deleteObserver(this);
				object refa = this;
				System.Threading.Monitor.Enter(refa);
				try
				{
					while (!references.isEmpty())
					{
						DecayingReference anotherDReference = (DecayingReference)references.popFront();
						try
						{
							// Unlike during ticks, both callbacks may fire here for the same
							// reference.
							if (anotherDReference.strongReference != null && anotherDReference.notifyStrongExpiration != null)
							{
								anotherDReference.notifyStrongExpiration.execute(anotherDReference);
							}
							if (anotherDReference.weakReference != null && anotherDReference.notifyWeakExpiration != null)
							{
								anotherDReference.notifyWeakExpiration.execute(anotherDReference);
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(refa);
				}
				object refb = java.lang.Class.FromType(typeof(DecayingReference.DecayingReferenceManager));
				System.Threading.Monitor.Enter(refb);
				try
				{
					// Clearing the singleton means a later getSingleton call creates a new manager
					// object.
					singleton = null;
				}
				finally
				{
					System.Threading.Monitor.Exit(refb);
				}
			}
			/// <summary>
			/// Runs on each clock tick at thread priority 1. The list is copied under the lock and
			/// checked outside it, so checkReference, which locks each reference, never runs while
			/// the manager is locked, and additions can continue meanwhile. Dead references are
			/// then removed one at a time under the lock.
			/// </summary>
			public virtual void update(com.renvonix.utils.ExtendedObservable observable, object argument)
			{
				java.lang.Thread.currentThread().setPriority(1);
				com.fenvovio.jgl.SList clonedReferences;
				object refa = this;
				System.Threading.Monitor.Enter(refa);
				try
				{
					if (references.isEmpty())
					{
						return ;
					}
					clonedReferences = (com.fenvovio.jgl.SList)references.MemberwiseClone();
				}
				finally
				{
					System.Threading.Monitor.Exit(refa);
				}
				// One timestamp serves the whole pass, so every reference is judged against the
				// same moment.
				long currentTime = java.lang.System.currentTimeMillis();
				for (java.util.Enumeration e = clonedReferences.elements(); e.hasMoreElements(); )
				{
					DecayingReference aReference = (DecayingReference)e.nextElement();
					if (!aReference.checkReference(currentTime))
					{
						object refb = this;
						System.Threading.Monitor.Enter(refb);
						try
						{
							references.remove(aReference);
						}
						finally
						{
							System.Threading.Monitor.Exit(refb);
						}
					}
				}
			}
			public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object argument)
			{
				return observable is com.renvonix.utils.Clock;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags((uint)40)]
			public static com.renvonix.utils.DecayingReference.DecayingReferenceManager getSingleton()
			{
				object refa = com.renvonix.utils.DecayingReference.DecayingReferenceManager.managerClass;
				System.Threading.Monitor.Enter(refa);
				try
				{
					if (singleton == null)
					{
						singleton = new DecayingReference.DecayingReferenceManager();
					}
					return singleton;
				}
				finally
				{
					System.Threading.Monitor.Exit(refa);
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags((uint)32)]
			public virtual void addReference(DecayingReference reference)
			{
				if (!isDestructed)
				{
					references.add(reference);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags((uint)32), com.ms.vjsharp.cor.JavaInterfaces(@"1;java/lang/Runnable;"), com.ms.vjsharp.cor.InnerAttribute()]
		public class StrongExpirationNotifier
			: java.lang.Runnable
		{
			[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags((uint)32770)]
			private readonly com.renvonix.utils.DecayingReference reference;
			
			public virtual void run()
			{
				reference.notifyStrongExpiration.execute(reference);
			}
			public StrongExpirationNotifier(com.renvonix.utils.DecayingReference reference)
			{
				this.reference = reference;
				if (reference == null) com.ms.vjsharp.lang.ObjectImpl.getClass(reference);
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags((uint)32), com.ms.vjsharp.cor.JavaInterfaces(@"1;java/lang/Runnable;"), com.ms.vjsharp.cor.InnerAttribute()]
		public class WeakExpirationNotifier
			: java.lang.Runnable
		{
			[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags((uint)32770)]
			private readonly com.renvonix.utils.DecayingReference reference;
			
			public virtual void run()
			{
				reference.notifyWeakExpiration.execute(reference);
			}
			public WeakExpirationNotifier(com.renvonix.utils.DecayingReference reference)
			{
				this.reference = reference;
				if (reference == null) com.ms.vjsharp.lang.ObjectImpl.getClass(reference);
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
