// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Thread over a System.Threading.Thread.</summary>
	public class Thread : Runnable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public const int MIN_PRIORITY = 1;

		public const int NORM_PRIORITY = 5;

		public const int MAX_PRIORITY = 10;

		private static int count;

		[global::System.ThreadStatic]
		private static Thread current;

		private readonly Runnable target;

		private global::System.Threading.Thread thread;

		private string name;

		private int priority = NORM_PRIORITY;

		private bool daemon;

		private volatile bool interruptFlag;

		public Thread() : this((Runnable)null, (string)null) { }

		public Thread(Runnable target) : this(target, (string)null) { }

		public Thread(string name) : this((Runnable)null, name) { }

		public Thread(ThreadGroup group, Runnable target) : this(target, (string)null) { }

		public Thread(ThreadGroup group, string name) : this((Runnable)null, name) { }

		public Thread(ThreadGroup group, Runnable target, string name) : this(target, name) { }

		public Thread(Runnable target, string name)
		{
			this.target = target;
			this.name = name ?? "Thread-" + global::System.Threading.Interlocked.Increment(ref count);
		}

		private Thread(global::System.Threading.Thread existing)
		{
			thread = existing;
			name = existing.Name ?? "main";
		}

		public static Thread currentThread()
		{
			if (current == null)
			{
				current = new Thread(global::System.Threading.Thread.CurrentThread);
			}
			return current;
		}

		public virtual void run()
		{
			if (target != null)
			{
				target.run();
			}
		}

		public virtual void start()
		{
			lock (this)
			{
				if (thread != null)
				{
					throw new IllegalThreadStateException();
				}
				thread = new global::System.Threading.Thread(() =>
				{
					current = this;
					try
					{
						run();
					}
					catch (global::System.Threading.ThreadAbortException)
					{
					}
					catch (global::System.Exception e)
					{
						global::System.Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
					}
				});
				thread.Name = name;
				thread.IsBackground = daemon || global::com.ms.lang.SystemX.isExitingAfterMainThread();
				thread.Priority = toDotNet(priority);
			}
			thread.Start();
		}

		private static global::System.Threading.ThreadPriority toDotNet(int p)
		{
			if (p <= 2) return global::System.Threading.ThreadPriority.Lowest;
			if (p <= 4) return global::System.Threading.ThreadPriority.BelowNormal;
			if (p == 5) return global::System.Threading.ThreadPriority.Normal;
			if (p <= 8) return global::System.Threading.ThreadPriority.AboveNormal;
			return global::System.Threading.ThreadPriority.Highest;
		}

		public static void sleep(long millis)
		{
			if (millis < 0)
			{
				throw new IllegalArgumentException("timeout value is negative");
			}
			try
			{
				global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis));
			}
			catch (global::System.Threading.ThreadInterruptedException)
			{
				throw new InterruptedException("sleep interrupted");
			}
		}

		public static void sleep(long millis, int nanos) => sleep(millis);

		public static void yield() => global::System.Threading.Thread.Yield();

		public static bool interrupted()
		{
			Thread t = currentThread();
			bool was = t.interruptFlag;
			t.interruptFlag = false;
			return was;
		}

		public virtual void interrupt()
		{
			interruptFlag = true;
			if (thread != null && thread.IsAlive)
			{
				thread.Interrupt();
			}
		}

		public bool isInterrupted() => interruptFlag;

		public bool isAlive() => thread != null && thread.IsAlive;

		public void join()
		{
			if (thread != null && thread != global::System.Threading.Thread.CurrentThread && (thread.ThreadState & global::System.Threading.ThreadState.Unstarted) == 0)
			{
				thread.Join();
			}
		}

		public void join(long millis)
		{
			if (millis == 0)
			{
				join();
			}
			else if (thread != null && (thread.ThreadState & global::System.Threading.ThreadState.Unstarted) == 0)
			{
				thread.Join(global::System.TimeSpan.FromMilliseconds(millis));
			}
		}

		public void stop()
		{
			if (thread != null && thread.IsAlive)
			{
				thread.Abort();
			}
		}

		/// <summary>Destroys the thread without cleanup; the base thread has nothing to do (as in Java), subclasses may stop themselves.</summary>
		public virtual void destroy()
		{
		}

		public void setDaemon(bool on)
		{
			daemon = on;
			if (thread != null)
			{
				thread.IsBackground = on;
			}
		}

		public void setPriority(int p)
		{
			if (p < MIN_PRIORITY || p > MAX_PRIORITY)
			{
				throw new IllegalArgumentException();
			}
			priority = p;
			if (thread != null && thread.IsAlive)
			{
				thread.Priority = toDotNet(p);
			}
		}

		public int getPriority() => priority;

		public void setName(string n)
		{
			name = n;
			if (thread != null && thread.Name == null)
			{
				thread.Name = n;
			}
		}

		public string getName() => name;

		public ThreadGroup getThreadGroup() => ThreadGroup.main;

		public override string ToString() => "Thread[" + name + "," + priority + ",main]";
	}
}
