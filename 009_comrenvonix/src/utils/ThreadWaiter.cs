/*
 * Runs a batch of Runnables, each on its own thread, with at most maximumActiveThreads started at
 * once, and lets a caller block until the batch is done. newThread queues a WaitableThread in
 * pendingThreads, and checkStatus moves queued threads to activeThreads and starts them while
 * below the limit. notifyCompleted takes a finished thread off the active list and keeps the first
 * RuntimeException reported. It then either starts more queued threads or wakes waitForThreads
 * once both lists are empty, and waitForThreads rethrows that exception.
 */
using System.ComponentModel;
using System.Threading;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;


namespace com.renvonix.utils
{
	public class ThreadWaiter
	{
		[InnerAttribute]
		[JavaFlags(0x22)]
		private class WaitableThread : java.lang.Thread
		{
			private java.lang.Runnable runnable;
			private java.lang.RuntimeException exception;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8002)]
			private ThreadWaiter outerWaiter;
			[JavaFlags(0x0)]
			public WaitableThread(ThreadWaiter outer, java.lang.Runnable runnable)
			{
				outerWaiter = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
				this.runnable = runnable;
			}
			[JavaFlags(0x0)]
			public virtual java.lang.RuntimeException getException()
			{
				return exception;
			}
			[JavaFlags(0x408005)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		private const int DEFAULT_MAXIMUM_ACTIVE_THREADS = 10;
		private int maximumActiveThreads;
		private com.fenvovio.jgl.Deque pendingThreads;
		private com.fenvovio.jgl.Deque activeThreads;
		/// <summary>
		/// First failure collected from any thread; later ones are ignored.
		/// </summary>
		private java.lang.RuntimeException caughtException;
		public ThreadWaiter(int maximumActiveThreads)
		{
			pendingThreads = new com.fenvovio.jgl.Deque();
			activeThreads = new com.fenvovio.jgl.Deque();
			this.maximumActiveThreads = maximumActiveThreads;
		}
		public ThreadWaiter() : this(10)
		{
		}
		public virtual void newThread(java.lang.Runnable runnable)
		{
			ThreadWaiter.WaitableThread thread = new ThreadWaiter.WaitableThread(this, runnable);
			pendingThreads.add(thread);
			this.checkStatus();
		}
		public virtual void waitForThreads()
		{
			// All list checks and changes lock activeThreads, the same object that wait and notify
			// use.
			lock (activeThreads)
			{
				// Both lists are checked again after every wake, so an ignored interrupt or an
				// early wake just waits again; wait releases the lock meanwhile so notifyCompleted
				// can enter.
				while (!pendingThreads.isEmpty() || !activeThreads.isEmpty())
				{
					try
					{
						ObjectImpl.wait(activeThreads);
					}
					catch (java.lang.InterruptedException)
					{
					}
				}
			}
			if (caughtException != null)
			{
				throw caughtException;
			}
		}
		private void checkStatus()
		{
			lock (activeThreads)
			{
				// For example, with a limit of 10, 10 running and 3 queued, nothing starts here;
				// each completion then starts one queued thread through this method.
				while (!pendingThreads.isEmpty() && activeThreads.size() < maximumActiveThreads)
				{
					ThreadWaiter.WaitableThread thread = (ThreadWaiter.WaitableThread)pendingThreads.popBack();
					activeThreads.pushFront(thread);
					thread.start();
				}
			}
		}
		private void notifyCompleted(ThreadWaiter.WaitableThread thread)
		{
			lock (activeThreads)
			{
				activeThreads.remove(thread);
				java.lang.RuntimeException exception = thread.getException();
				if (caughtException == null && exception != null)
				{
					caughtException = exception;
				}
				// Only the last completion wakes the waiter; any other completion refills the free
				// slot instead.
				if (pendingThreads.isEmpty() && activeThreads.isEmpty())
				{
					ObjectImpl.notify(activeThreads);
				}
				else
				{
					this.checkStatus();
				}
			}
		}
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
