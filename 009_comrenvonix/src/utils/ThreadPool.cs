/*
 * Keeps a reusable set of worker threads in one thread group and runs callers' jobs on them.
 * assignThreadTo packs its arguments into a ThreadStartInfo for createThread. createThread reuses
 * the longest-idle worker or makes a new one, records it as active both in this pool and in the
 * static set shared by all pools, and hands the job over through execute and the worker's
 * EventNotifier. When a job ends, the worker clears its thread properties and calls
 * makeThreadAvailable, which either parks it on the idle list or lets it exit. A static map keyed
 * by Thread carries named properties for each thread. terminate stops the active workers and
 * starts a thread that runs this pool's run, which waits for a while and then destroys every
 * remaining worker.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;


namespace com.renvonix.utils
{
	[JavaInterfaces("1;java/lang/Runnable;")]
	public sealed partial class ThreadPool : java.lang.Runnable
	{
		/// <summary>
		/// Read-only snapshot that a worker's getInfo builds, so the listing cannot change a live
		/// thread.
		/// </summary>
		[Serializable]
		[JavaFlags(0x29)]
		public class PooledThreadInfo
		{
			public readonly int threadID;
			public readonly string name;
			public readonly long createdAt;
			public readonly long ranAt;
			public readonly int useCount;
			public readonly int time;
			public PooledThreadInfo(int threadID, string name, long createdAt, long ranAt, int useCount, int time)
			{
				this.threadID = threadID;
				this.name = name;
				this.createdAt = createdAt;
				this.ranAt = ranAt;
				this.useCount = useCount;
				this.time = time;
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
		[JavaFlags(0x22)]
		[InnerAttribute]
		private partial class PooledThread : java.lang.Thread
		{
			/// <summary>
			/// Pool that the worker reports back to through makeThreadAvailable; createThread
			/// passes the same pool here and as outer.
			/// </summary>
			private readonly ThreadPool parentThreadPool;
			/// <summary>
			/// Wakes the worker when execute hands over a job or terminate asks it to stop.
			/// </summary>
			private readonly EventNotifier notifier;
			[JavaFlags(0x42)]
			private volatile bool wantToLive;
			[JavaFlags(0x42)]
			private volatile java.lang.Runnable runnable;
			[JavaFlags(0x42)]
			private volatile ThreadPool.ThreadProperty[] properties;
			/// <summary>
			/// Counts every job ever handed to this thread; isUsedUp compares it with
			/// DEFAULT_MAX_THREAD_USAGE.
			/// </summary>
			[JavaFlags(0x42)]
			private volatile int useCount;
			private long createdAt;
			private long ranAt;
			private int threadID;
			[JavaFlags(0x0)]
			public PooledThread(ThreadPool outer, ThreadPool parentThreadPool, bool isOneShot) : base(parentThreadPool.threadGroup, "")
			{
				outerPool = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
				notifier = new EventNotifier();
				wantToLive = true;
				createdAt = java.lang.System.currentTimeMillis();
				this.parentThreadPool = parentThreadPool;
			}
			/// <summary>
			/// A snapshot of this thread for the pool's listing; time is how long its current job
			/// has run, in milliseconds, or 0 when it is idle.
			/// </summary>
			public virtual ThreadPool.PooledThreadInfo getInfo()
			{
				java.lang.Runnable current = runnable;
				int time = current == null ? 0 : (int)(java.lang.System.currentTimeMillis() - ranAt);
				return new ThreadPool.PooledThreadInfo(threadID, getName(), createdAt, ranAt, useCount, time);
			}
			/// <summary>
			/// Stops the thread outright, so the pool's run can end workers that are still busy or
			/// idle.
			/// </summary>
			public override void destroy()
			{
				this.stop();
			}
			[JavaFlags(0x0)]
			public virtual void execute(java.lang.Runnable runnable, string name, ThreadPool.ThreadProperty[] properties)
			{
				this.setName(new java.lang.StringBuffer().append(outerPool.threadGroup.getName()).append(": ").append(name).ToString());
				this.runnable = runnable;
				this.properties = properties;
				useCount++;
				notifier.signalEvent();
			}
			/// <summary>
			/// Runs each job that execute hands over, under the thread properties given with it,
			/// then offers this thread back to the pool; ends when terminated or when the pool
			/// keeps it no longer. A failing job is reported and does not end the thread.
			/// </summary>
			public override void run()
			{
				while (wantToLive)
				{
					// The marker is taken before the job is read, so a signal from execute in
					// between is not lost.
					int eventMarker = notifier.getEventMarker();
					java.lang.Runnable job = runnable;
					if (job == null)
					{
						notifier.waitForEvent(eventMarker);
						continue;
					}
					ranAt = java.lang.System.currentTimeMillis();
					// Properties are set on the worker's own thread, so the job's
					// getThreadProperty calls see them.
					if (properties != null)
					{
						ThreadPool.setThreadProperties(properties);
					}
					try
					{
						job.run();
					}
					catch (System.Exception e)
					{
						ApplicationContext.report(ThrowableWrapper.wrapThrowable(e), false, false);
					}
					finally
					{
						// Clears every property of this thread, including any the job set, so
						// nothing carries over to the next job on this reused thread.
						ThreadPool.removeAllThreadProperties();
						runnable = null;
						properties = null;
					}
					// True means the pool keeps this thread no longer; false loops back to wait
					// for the next execute.
					if (parentThreadPool.makeThreadAvailable(this))
					{
						break;
					}
				}
			}
			[JavaFlags(0x0)]
			public virtual bool isUsedUp()
			{
				return useCount >= ThreadPool.DEFAULT_MAX_THREAD_USAGE;
			}
			[JavaFlags(0x0)]
			public virtual void terminate()
			{
				wantToLive = false;
				notifier.signalEvent();
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(0x8002)]
			private ThreadPool outerPool;
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		/// <summary>
		/// One named value for the per-thread map; inheritable is stored as given.
		/// </summary>
		[JavaFlags(0x29)]
		public class ThreadProperty
		{
			public readonly string name;
			public readonly object value;
			public readonly bool inheritable;
			public ThreadProperty(string name, object value, bool inheritable)
			{
				this.name = name;
				this.value = value;
				this.inheritable = inheritable;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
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
		[JavaFlags(0x2A)]
		private class ThreadStartInfo
		{
			[JavaFlags(0x10)]
			public readonly java.lang.Runnable runnable;
			[JavaFlags(0x10)]
			public readonly string name;
			[JavaFlags(0x10)]
			public readonly int priority;
			[JavaFlags(0x10)]
			public readonly bool isOneShot;
			[JavaFlags(0x10)]
			public readonly ThreadPool.ThreadProperty[] properties;
			[JavaFlags(0x0)]
			public ThreadStartInfo(java.lang.Runnable runnable, string name, int priority, bool isOneShot, ThreadPool.ThreadProperty[] properties)
			{
				this.runnable = runnable;
				this.name = name;
				this.priority = priority;
				this.isOneShot = isOneShot;
				this.properties = properties;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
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
		private const int DEFAULT_MAX_IDLE_THREADS = 20;
		/// <summary>
		/// Number of jobs one worker runs before it is retired.
		/// </summary>
		private const int DEFAULT_MAX_THREAD_USAGE = 10;
		/// <summary>
		/// Milliseconds per sleep in nap while the pool's run waits for workers to finish.
		/// </summary>
		private const int NAP_TIME = 200;
		private const int MIN_GC_INTERVAL = 10000;
		private const int RECOVERY_INTERVAL = 200;
		/// <summary>
		/// Maps each Thread to its own HashMap of property name to ThreadProperty; every access
		/// locks this map.
		/// </summary>
		private static readonly com.fenvovio.jgl.HashMap threadPropertyMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Active workers of all pools, used by getActiveThreadInfo and getTotalActiveThreadCount.
		/// </summary>
		private static readonly com.fenvovio.jgl.HashSet allActiveThreadSet = new com.fenvovio.jgl.HashSet();
		private readonly java.lang.ThreadGroup threadGroup;
		/// <summary>
		/// Workers of this pool that currently hold a job.
		/// </summary>
		private readonly com.fenvovio.jgl.HashSet activeThreads;
		/// <summary>
		/// Idle workers; createThread takes from the front and makeThreadAvailable appends at the
		/// back, so the longest-idle one is reused first.
		/// </summary>
		private readonly com.fenvovio.jgl.DList availableThreads;
		private int maxIdleThreads;
		private bool isTerminated;
		private long terminateWait;
		/// <summary>
		/// Binds the Win32 OpenThread function from Kernel32; the handle comes back as an int.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint="OpenThread", CharSet=CharSet.Ansi)]
		[JavaFlags(0x109)]
		public static extern int OpenThread(int dwDesiredAccess, bool bInheritHandle, int dwThreadId);
		public ThreadPool(string threadGroupName, int maxIdleThreads)
		{
			activeThreads = new com.fenvovio.jgl.HashSet();
			availableThreads = new com.fenvovio.jgl.DList();
			this.threadGroup = new java.lang.ThreadGroup(threadGroupName);
			// The idle limit starts at the maxIdleThreads argument until
			// setMaxIdleThreads is called.
			this.setMaxIdleThreads(maxIdleThreads);
		}
		public ThreadPool(string threadGroupName) : this(threadGroupName, 20)
		{
		}
		/// <summary>
		/// Sizes the array to the shared set and fills it while holding the set's lock; each entry
		/// is that worker's getInfo at this moment.
		/// </summary>
		public static ThreadPool.PooledThreadInfo[] getActiveThreadInfo()
		{
			lock (allActiveThreadSet)
			{
				ThreadPool.PooledThreadInfo[] infos = new ThreadPool.PooledThreadInfo[allActiveThreadSet.size()];
				java.util.Enumeration threads = allActiveThreadSet.elements();
				for (int i = 0; i < infos.Length; i++)
				{
					ThreadPool.PooledThread thread = (ThreadPool.PooledThread)threads.nextElement();
					infos[i] = thread.getInfo();
				}
				return infos;
			}
		}
		/// <summary>
		/// Looks only at the calling thread's map; null means no map, no such name, or a stored
		/// null value.
		/// </summary>
		public static object getThreadProperty(string name)
		{
			lock (threadPropertyMap)
			{
				com.fenvovio.jgl.HashMap properties = (com.fenvovio.jgl.HashMap)threadPropertyMap.get(java.lang.Thread.currentThread());
				ThreadPool.ThreadProperty property = properties != null ? (ThreadPool.ThreadProperty)properties.get(name) : null;
				return property != null ? property.value : null;
			}
		}
		/// <summary>
		/// Counts workers across every pool; workers of a terminated pool are already taken out of
		/// this set.
		/// </summary>
		public static int getTotalActiveThreadCount()
		{
			return allActiveThreadSet.size();
		}
		public static void removeAllThreadProperties()
		{
			lock (threadPropertyMap)
			{
				threadPropertyMap.remove(java.lang.Thread.currentThread());
			}
		}
		/// <summary>
		/// Drops the thread's inner map once its last entry goes, so the outer map holds no empty
		/// maps.
		/// </summary>
		public static object removeThreadProperty(string name)
		{
			lock (threadPropertyMap)
			{
				com.fenvovio.jgl.HashMap properties = (com.fenvovio.jgl.HashMap)threadPropertyMap.get(java.lang.Thread.currentThread());
				if (properties == null)
				{
					return null;
				}
				ThreadPool.ThreadProperty property = (ThreadPool.ThreadProperty)properties.remove(name);
				if (properties.isEmpty())
				{
					threadPropertyMap.remove(java.lang.Thread.currentThread());
				}
				return property != null ? property.value : null;
			}
		}
		public static void setThreadProperty(string name, object value, bool inheritable)
		{
			ThreadPool.ThreadProperty[] properties = new ThreadPool.ThreadProperty[1];
			properties[0] = new ThreadPool.ThreadProperty(name, value, inheritable);
			setThreadProperties(properties);
		}
		public static void setThreadProperty(ThreadPool.ThreadProperty threadProperty)
		{
			ThreadPool.ThreadProperty[] properties = new ThreadPool.ThreadProperty[1];
			properties[0] = threadProperty;
			setThreadProperties(properties);
		}
		/// <summary>
		/// Creates the calling thread's map on first use and stores each property under its name;
		/// entries stay until removed, since only pool workers clear theirs after each job.
		/// </summary>
		public static void setThreadProperties(ThreadPool.ThreadProperty[] threadProperties)
		{
			lock (threadPropertyMap)
			{
				com.fenvovio.jgl.HashMap properties = (com.fenvovio.jgl.HashMap)threadPropertyMap.get(java.lang.Thread.currentThread());
				if (properties == null)
				{
					properties = new com.fenvovio.jgl.HashMap();
					threadPropertyMap.put(java.lang.Thread.currentThread(), properties);
				}
				for (int i = 0; i < threadProperties.Length; i++)
				{
					ThreadPool.ThreadProperty property = threadProperties[i];
					properties.put(property.name, property);
				}
			}
		}
		/// <summary>
		/// Runs on the thread that terminate starts. It waits up to terminateWait for active
		/// workers to finish and then destroys every worker still listed.
		/// </summary>
		public void run()
		{
			// For example, a wait of 1000 allows up to five 200 ms naps, checked at 0, 200, 400,
			// 600 and 800; the loop ends early once no worker is active.
			for (long waited = 0L; waited < terminateWait; waited += NAP_TIME)
			{
				lock (this)
				{
					if (activeThreads.isEmpty())
					{
						break;
					}
					this.nap();
				}
			}
			// Destroys active and idle workers alike, so workers still busy after the wait are
			// stopped.
			lock (this)
			{
				java.util.Enumeration threads = activeThreads.elements();
				while (threads.hasMoreElements())
				{
					ThreadPool.PooledThread thread = (ThreadPool.PooledThread)threads.nextElement();
					thread.destroy();
				}
				threads = availableThreads.elements();
				while (threads.hasMoreElements())
				{
					ThreadPool.PooledThread thread = (ThreadPool.PooledThread)threads.nextElement();
					thread.destroy();
				}
			}
		}
		public int getActiveThreadCount()
		{
			return activeThreads.size();
		}
		/// <summary>
		/// Every overload fills in the missing arguments: name "Anonymous", priority 5 (Java's
		/// normal priority), not one-shot, no properties.
		/// </summary>
		public void assignThreadTo(java.lang.Runnable runnable)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, "Anonymous", 5, false, null));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, 5, false, null));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name, bool isOneShot)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, 5, isOneShot, null));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name, int priority)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, priority, false, null));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name, ThreadPool.ThreadProperty[] properties)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, 5, false, properties));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name, int priority, ThreadPool.ThreadProperty[] properties)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, priority, false, properties));
		}
		public void assignThreadTo(java.lang.Runnable runnable, string name, int priority, bool isOneShot, ThreadPool.ThreadProperty[] properties)
		{
			this.createThread(new ThreadPool.ThreadStartInfo(runnable, name, priority, isOneShot, properties));
		}
		public void setMaxIdleThreads(int maxIdleThreads)
		{
			this.maxIdleThreads = maxIdleThreads;
		}
		/// <summary>
		/// Under the pool lock, marks the pool terminated so createThread drops further jobs, takes
		/// active workers out of the shared set and tells them to stop. Idle workers are left to
		/// the destroy step in run.
		/// </summary>
		public void terminate(long wait)
		{
			lock (this)
			{
				isTerminated = true;
				java.util.Enumeration threads = activeThreads.elements();
				while (threads.hasMoreElements())
				{
					ThreadPool.PooledThread thread = (ThreadPool.PooledThread)threads.nextElement();
					allActiveThreadSet.remove(thread);
					thread.terminate();
				}
			}
			terminateWait = wait;
			new java.lang.Thread(this, "ThreadPool assassin").start();
		}
		/// <summary>
		/// Choosing and registering the worker happens under the pool lock; starting it and handing
		/// over the job happen outside it.
		/// </summary>
		private void createThread(ThreadPool.ThreadStartInfo threadStartInfo)
		{
			// After terminate, the job is dropped without running.
			if (isTerminated)
			{
				return;
			}
			bool isNewThread = false;
			ThreadPool.PooledThread thread = null;
			try
			{
				lock (this)
				{
					if (!availableThreads.isEmpty())
					{
						thread = (ThreadPool.PooledThread)availableThreads.popFront();
					}
					else
					{
						thread = new ThreadPool.PooledThread(this, this, threadStartInfo.isOneShot);
						isNewThread = true;
					}
					activeThreads.put(thread);
					allActiveThreadSet.put(thread);
				}
				// A new worker enters run and, finding no job, waits on its marker until the
				// execute below signals it.
				if (isNewThread)
				{
					thread.start();
				}
				thread.setPriority(threadStartInfo.priority);
				// Any exception while assigning is reported, and the job does not run.
				thread.execute(threadStartInfo.runnable, threadStartInfo.name, threadStartInfo.properties);
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(ThrowableWrapper.wrapThrowable(e), false, false);
			}
		}
		/// <summary>
		/// Synchronized on the pool, so it does not interleave with createThread or terminate,
		/// which lock the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool makeThreadAvailable(ThreadPool.PooledThread thread)
		{
			// Only a thread that was still listed as active is parked or retired; otherwise false
			// keeps it looping.
			if (activeThreads.remove(thread) == 1)
			{
				allActiveThreadSet.remove(thread);
				// The size check comes before the push, so with a limit of 20 a thread that finds
				// 20 idle threads is still kept, making 21.
				if (availableThreads.size() > maxIdleThreads || thread.isUsedUp())
				{
					return true;
				}
				availableThreads.pushBack(thread);
			}
			return false;
		}
		/// <summary>
		/// An interrupted sleep just ends the nap early.
		/// </summary>
		private void nap()
		{
			try
			{
				java.lang.Thread.sleep(NAP_TIME);
			}
			catch (System.Exception)
			{
			}
		}
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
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
