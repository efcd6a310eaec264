/*
 * Runs a root object on a thread of its own. initialize hands a ComThread to the application's
 * thread pool, blocks until that thread has run initializeRootObject, then rethrows any
 * RuntimeException or Error it caught. The thread then pumps messages until terminate posts
 * WM_QUIT to it, and calls terminateRootObject. threadId is nonzero only while run is active,
 * which lets initialize assert against a second start and tells terminate where to post.
 */
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
	public abstract partial class ComHost
	{
		public const string PROPERTY_COM = "ComHost";

		private partial class ComThread : java.lang.Runnable
		{

			public volatile bool isInitializationComplete;
			public volatile java.lang.RuntimeException runtimeException;
			public volatile java.lang.Error error;

			private ComHost host;

			public ComThread(ComHost host)
			{
				this.host = host;
			}

			/// <summary>
			/// Creates the root object on this thread, reports that setup is done, then serves this
			/// thread's messages until terminate posts WM_QUIT, and lets the root object go.
			/// </summary>
			public virtual void run()
			{
				host.threadId = com.ms.win32.Kernel32.GetCurrentThreadId();
				try
				{
					try
					{
						host.initializeRootObject();
					}
					catch (java.lang.RuntimeException exception)
					{
						runtimeException = exception;
					}
					catch (java.lang.Error exception)
					{
						error = exception;
					}
					isInitializationComplete = true;
					host.notifier.signalEvent();
					if (runtimeException == null && error == null)
					{
						com.ms.win32.MSG msg = new com.ms.win32.MSG();
						// GetMessage returns false once WM_QUIT arrives, ending the loop; the
						// empty body only drains the queue.
						while (com.ms.win32.User32.GetMessage(msg, 0, 0, 0))
						{
						}
						host.terminateRootObject();
					}
				}
				finally
				{
					host.threadId = 0;
				}
			}
		}
		
		private const int WM_QUIT = 0x0012;
		private EventNotifier notifier;
		private volatile int threadId;
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  initialize()
		{
			int notStarted;
			if (threadId != 0)
				notStarted = 0;
			else
				notStarted = 1;
			ErrorHandling.assert(notStarted != 0);
			int eventMarker = notifier.getEventMarker();
			ComHost.ComThread th = new ComHost.ComThread(this);
			ApplicationContext.getSingleton().getThreadPool().assignThreadTo(th, PROPERTY_COM);
			// This loops until the flag set just before signalEvent is seen, using the marker
			// taken before the thread was handed to the pool.
			while (!th.isInitializationComplete)
			{
				eventMarker = notifier.waitForEvent(eventMarker);
			}
			
			if (th.runtimeException != null)
				throw th.runtimeException;
			if (th.error != null)
				throw th.error;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  terminate()
		{
			if (threadId != 0)
				com.ms.win32.User32.PostThreadMessage(threadId, WM_QUIT, 0, 0);
		}

		public abstract void  initializeRootObject();

		public abstract void  terminateRootObject();

		public ComHost()
		{
			notifier = new EventNotifier();
		}
	}
}
