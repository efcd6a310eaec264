/*
 * Keeps, per operating-system thread, a stack of open method frames that instrumented code pushes
 * and pops, and folds each closed frame's own time and total time into per-method statistics and
 * per-interval call counts. All of this state lives in one lazily created instance, and the static
 * push and pop calls serialize on the Tracer type lock, which the clock callback also takes.
 * Nothing is recorded until start() subscribes the instance to the application clock. Each clock
 * notification then rereads the trace level from the registry at most every 120000 ms, appends a
 * text report to a dated log file when file tracing is on, and writes a serialized snapshot when
 * snapshot tracing is on. Thread names can also be tagged with a suffix while thread-name tracing
 * is on.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using java.io;
using com.ms.win32;
namespace com.renvonix.utils 
{

/// <summary>
/// Tracer is the singleton instance of the class that can be used to 
/// trace code during development to aid in finding memory leaks and 
/// performance restrictions. The typical use should be via calls
/// like these:
/// <p></p>
/// <blockquote><pre>
/// // do trace time...
/// void someMethod(String testString)
/// {
/// java.lang.Object traceContext;
/// try
/// {
/// traceContext = Tracer.push(this, "someMethod", new Object[] { (java.lang.Object)testString });
/// // do regular method procedure...
/// }
/// finally
/// {
/// Tracer.pop(traceContext);
/// }
/// }
/// </pre></blockquote>
/// </summary>
public sealed class Tracer : IAutoSingleton, IExtendedObserver
{
    /// <summary>
    /// Trace levels are bit flags combined with OR; a level of 3 turns on both the file report and
    /// the snapshot. Frame recording by push and pop depends only on start(), not on the level, so
    /// even level 0 keeps recording frames.
    /// </summary>
    public const int TRACE_DISABLED = 0;
    public const int TRACE_FILE = 1;
    public const int TRACE_SNAPSHOT = 2;
    public const int TRACE_THREAD_NAME = 4;
    /// <summary>
    /// Name of the registry value that UpdateTraceLevel reads as an integer from the application's
    /// local-machine key.
    /// </summary>
    private const String VALUE_TRACE_LEVEL = "TracerLevel";
    /// <summary>
    /// Milliseconds that must pass between registry reads of the trace level; it is checked on each
    /// clock notification.
    /// </summary>
    private const int UPDATE_TRACE_LEVEL_INTERVAL = 120000;
    /// <summary>
    /// Periodic reports fire when the wall-clock minute is a multiple of this value. The same
    /// constant also sets the 10-character width of every numeric report column.
    /// </summary>
    private const int PERIODIC_STATUS_INTERVAL_MINUTES = 10;
    /// <summary>
    /// A ThreadInfo older than this many milliseconds, meaning its thread has kept at least one
    /// traced frame open for over a minute, triggers a warning report.
    /// </summary>
    private const int CONSIDER_THREAD_OLD = 60000;
    private const String LOG_FILE_PREFIX = "RenvonixTrace";
    private const String LOG_FILE_EXTENSION = ".log";

    /// <summary>
    /// Created lazily by the Singleton property and cleared by selfDestruct.
    /// </summary>
    private static Tracer singleton;
    /// <summary>
    /// Maps a java.lang.Integer OS thread ID to its ThreadInfo. An entry exists only while that
    /// thread has at least one open frame, because PopWorker removes the entry once the stack
    /// empties or an integrity error occurs.
    /// </summary>
    private readonly com.fenvovio.jgl.HashMap threadMap = new com.fenvovio.jgl.HashMap();
    /// <summary>
    /// Maps a "ClassName.method" key to its cumulative MethodInfo. Entries are never removed, so
    /// the method profile covers everything since this instance was created.
    /// </summary>
    private readonly com.fenvovio.jgl.HashMap methodMap = new com.fenvovio.jgl.HashMap();
    /// <summary>
    /// Uses the same keys as methodMap but holds call counts that Report clears after each write,
    /// so each report shows only the calls closed since the previous report.
    /// </summary>
    private readonly com.fenvovio.jgl.HashMap incrementalMap = new com.fenvovio.jgl.HashMap();
    /// <summary>
    /// Minute of the last periodic report. It starts at -1, which no minute from 0 to 59 equals, so
    /// the first qualifying minute always reports.
    /// </summary>
    private int lastPeriodicStatusAtMinutes = -1;
    /// <summary>
    /// Counter behind the trace context objects; it wraps to 0 when it reaches long.MaxValue.
    /// </summary>
    private long nextTraceContextID;
    /// <summary>
    /// Starts at 0, so the first clock notification always reads the registry.
    /// </summary>
    private long lastTraceLevelUpdateAt;
    /// <summary>
    /// Set once by StartWorker; push and pop do nothing until then.
    /// </summary>
    private bool isStarted;
    /// <summary>
    /// Until the registry is read or setTraceLevel is called, no report, snapshot or thread-name
    /// tag is produced.
    /// </summary>
    private int traceLevel = TRACE_DISABLED;

    /// <summary>
    /// Only the Singleton property constructs this, on first access.
    /// </summary>
    private Tracer()
      :
        base()
    {
        ApplicationContext.getSingleton().registerAutoSingleton(this);
    }
    
    /// <summary>
    /// Unsubscribes from the clock so that update stops, and clears the static reference. The next
    /// static call then builds a fresh instance with empty maps, trace level 0 and no clock
    /// subscription, so start() must be called again.
    /// </summary>
    public void selfDestruct()
    {
        lock(typeof(Tracer))
        {
            ApplicationContext.getSingleton().getClock15().deleteObserver(this);
            singleton = null;
        }
    }

    /// <summary>
    /// Runs on every notification from the clock that StartWorker subscribed to. It holds the same
    /// type lock as push and pop, so frames are not added or removed while the maps are iterated.
    /// The steps run in order (level refresh, file report, snapshot), so a level change read from
    /// the registry takes effect in this same call.
    /// </summary>
    public void update(ExtendedObservable observable, Object argument)
    {
        lock(typeof(Tracer))
        {
            // check for a trace level change...
            long time = java.lang.System.currentTimeMillis();
            // Example: if the last read was at t=1,000,000 ms, a tick at t=1,100,000 skips the
            // read, and a tick at t=1,120,001 rereads the level and records that time.
            if (time - lastTraceLevelUpdateAt > UPDATE_TRACE_LEVEL_INTERVAL)
            {
                UpdateTraceLevel();
                lastTraceLevelUpdateAt = time;
            }
        
            if ((traceLevel & TRACE_FILE) != 0)
            {   
                // see if we need to do a periodic status report...
                com.ms.wfc.app.Time now = new com.ms.wfc.app.Time();
                // Periodic reports are keyed on the minute of the hour, so they fall at minutes 0,
                // 10, 20, 30, 40 and 50. Several ticks during minute 20 produce one report,
                // because the first tick sets lastPeriodicStatusAtMinutes to 20.
                int nowMinute = now.getMinute();
                bool periodicReport = (nowMinute % PERIODIC_STATUS_INTERVAL_MINUTES == 0) && (nowMinute != lastPeriodicStatusAtMinutes);
                
                // see if any traced thread has become old...
                bool thresholdReached = false;
                // The loop stops at the first thread older than CONSIDER_THREAD_OLD. While such a
                // thread stays in the map, every tick with file tracing on writes another warning
                // report.
                java.util.Enumeration iterator = threadMap.elements();
                while(iterator.hasMoreElements())
                {
                    ThreadInfo threadInfo = (ThreadInfo)iterator.nextElement();
                    if (time - threadInfo.createdAt > CONSIDER_THREAD_OLD)
                    {
                        thresholdReached = true;
                        break;
                    }
                }
                
                // see if we should do a report...
                if (periodicReport || thresholdReached)
                {
                    // A report that is both periodic and over the threshold is written once, under
                    // the warning heading.
                    Report(thresholdReached);
                    
                    // if this was a periodic report, mark the last time we did one
                    if (periodicReport)
                        lastPeriodicStatusAtMinutes = nowMinute;
                }
            }
            
            // see if we should log a snapshot...
            if ((traceLevel & TRACE_SNAPSHOT) != 0)
                TakeSnapshot();
        }
    }

    /// <summary>
    /// Accepts every notification, so update decides on each tick what work to do.
    /// </summary>
    public bool wantUpdate(ExtendedObservable observable, Object argument)
    {
        return true;
    }

    /// <summary>
    /// Returns a new java.lang.Long holding the counter value after it has been advanced, for
    /// example 5 when the counter was 4. PopWorker compares these objects by reference, not by
    /// value, so each push gets a distinct object even if the numbers repeat after wrapping.
    /// </summary>
    private Object NewTraceContext()
    {
        // get the next ID
        long id = nextTraceContextID++;
        
        // if we have overrun, just start over
        if (id == long.MaxValue) 
            nextTraceContextID = 0;

        // and return the ID in the form of an object
        return new java.lang.Long(nextTraceContextID);
    }
    
    /// <summary>
    /// Expects the given context to belong to the top frame of the calling thread. PopFrame records
    /// the popped frame's timings before the context is checked, so even a mismatched pop adds to
    /// the method profile.
    /// </summary>
    private void PopWorker(Object traceContext)
    { 
        // if we are not running, do nothing
        if (!isStarted)
            return;
    
        // get the thread ID
        int threadID = Kernel32.GetCurrentThreadId();
                                          
        // get the thread info
        java.lang.Integer threadKey = new java.lang.Integer(threadID);
        // No entry means this thread has no open frame here: it never pushed since start, it
        // already popped everything, or it lost its history after an integrity error. The message
        // is printed and nothing else changes.
        ThreadInfo threadInfo = (ThreadInfo)threadMap.get(threadKey);
        if (threadInfo == null)
        {
            Console.WriteLine("Tracer.popWorker: trace integrity error (1)");
            return;
        }
        
        // pop the current frame info 
        FrameInfo frameInfo = threadInfo.PopFrame();
        
        // check for trace integrity error
        if (traceContext != frameInfo.traceContext)
        {
            // The context does not belong to the top frame, for example when an inner pop was
            // missed. Dropping the whole entry discards the thread's remaining frames, and later
            // pops on this thread hit error (1) until a new push creates a fresh entry.
            Console.WriteLine("Tracer.popWorker: trace integrity error (2)");
            
            // something went wrong - clear away our tracer history for this thread...
            threadMap.remove(threadKey);
            return;
        }

        // if we have finished tracing this thread, clear away the history...
        if (threadInfo.IsEmpty())
            threadMap.remove(threadKey);
    }
    
    /// <summary>
    /// Pass back exactly the object that the matching push returned. A null context from a push
    /// made before start prints an integrity message if start happens before this pop.
    /// </summary>
    public static void pop(Object traceContext)
    { 
        // synchronize on the class...
        lock(typeof(Tracer))
        {
        	Tracer.Singleton.PopWorker(traceContext);
        } // synchronize on the class...
    }

    /// <summary>
    /// Creates the thread's entry on its first frame, so ThreadInfo.createdAt marks when the thread
    /// began its current run of open frames. Before start it returns null and records nothing.
    /// </summary>
    private object PushWorker(Object caller, String method, Object[] parameters)
    {
        // if we are not running, do nothing
        if (!isStarted)
            return null;
    
        // get the thread ID
        int threadID = Kernel32.GetCurrentThreadId();
                                          
        // get the thread info
        java.lang.Integer threadKey = new java.lang.Integer(threadID);
        ThreadInfo threadInfo = (ThreadInfo)threadMap.get(threadKey);
        if (threadInfo == null)
        {
            threadInfo = new ThreadInfo(this, threadID);
            threadMap.put(threadKey, threadInfo);
        }
        
        // create a new frame info
        FrameInfo frameInfo = new FrameInfo(this, NewTraceContext(), caller, method, parameters);
        
        // push onto the stack
        threadInfo.PushFrame(frameInfo);

        // return the trace context
        return frameInfo.traceContext;
    }

    /// <summary>
    /// This method should be called before the tracer's pop() method: 
    /// at the beginning of the method or some equivalent place.
    /// </summary>
    public static Object push(Object caller, String method, Object[] parameters)
    { 
        // synchronize on the class...
        lock(typeof(Tracer))
        {
        	// push, pop and update all take the type lock, so frames are never added while a
        	// report or snapshot iterates the maps.
        	return Tracer.Singleton.PushWorker(caller, method, parameters);
        } // synchronize on the class...
    }

    /// <summary>
    /// Undoes setThreadExtra by cutting the thread name back to baseLength characters, which should
    /// be the value setThreadExtra returned. Names that are not longer are left alone. For example,
    /// "Worker/job" with 6 becomes "Worker". It does nothing unless TRACE_THREAD_NAME is set.
    /// </summary>
    public static void removeThreadExtra(int baseLength)
    {
        Singleton.RemoveThreadExtraWorker(baseLength);
    }
    
    private void RemoveThreadExtraWorker(int baseLength)
    {
        // if we are not tracing threads, do nothing
        if ((traceLevel & TRACE_THREAD_NAME) == 0)
            return;
            
        // Any exception from reading or renaming the thread is swallowed, including one from
        // Substring when baseLength is negative, so tagging never disturbs the traced code.
        try
        {
            java.lang.Thread currentThread = java.lang.Thread.currentThread();
            String threadName = currentThread.getName();
            if (threadName.Length > baseLength)
            {
                threadName = threadName.Substring(0, baseLength); 
                currentThread.setName(threadName);            
            }
        }
        catch(System.Exception)
        {
            // the thread name is only informational
        }        
    }
    
    /// <summary>
    /// Passes a base length of 0, so none of the current name is kept. With extra "job", a thread
    /// named Worker becomes "/job", and 0 is returned.
    /// </summary>
    public static int setThreadExtra(String extra)
    {
        return Singleton.SetThreadExtraWorker(0, extra);
    }
    
    public static int setThreadExtra(int baseLength, String extra)
    {
        return Singleton.SetThreadExtraWorker(baseLength, extra);
    }
    
    /// <summary>
    /// Keeps the first baseLength characters of the current name, appends "/" and the extra text,
    /// and returns the kept length for later calls. Example: for the name Worker-3, baseLength 8
    /// and extra "a" give Worker-3/a and return 8; calling again with 8 and "b" gives Worker-3/b,
    /// not Worker-3/a/b. A negative baseLength keeps the whole name, so suffixes stack. With
    /// thread-name tracing off, the name is untouched and baseLength is returned unchanged.
    /// </summary>
    private int SetThreadExtraWorker(int baseLength, String extra)
    {
        // if we are not tracing threads, do nothing
        if ((traceLevel & TRACE_THREAD_NAME) == 0)
            return baseLength;
    
        try
        {
            java.lang.Thread currentThread = java.lang.Thread.currentThread();
            String threadName = currentThread.getName();
            if (baseLength >= 0 && threadName.Length > baseLength)
                threadName = threadName.Substring(0, baseLength);
                
            baseLength = threadName.Length;
            // A null extra is written as the text null.
            threadName = threadName + "/" + (extra != null ? extra : "null");
            currentThread.setName(threadName);
        }
        catch(System.Exception)
        {
            // the thread name is only informational
        }
        // After an exception, the returned value is whatever baseLength held when the exception
        // was thrown; if setName threw, that is already the kept length.
        return baseLength;
    }
    
    /// <summary>
    /// The level set here lasts until the next registry read, at most 120000 ms later on a clock
    /// tick. That read replaces it whenever the registry holds a different integer.
    /// </summary>
    public static void setTraceLevel(int traceLevel)
    {
        Singleton.SetTraceLevelWorker(traceLevel);
    }
    
    private void SetTraceLevelWorker(int traceLevel)
    {
        this.traceLevel = traceLevel;
    }

    /// <summary>
    /// Subscribes to the clock. Until this runs, push returns null, pop does nothing and update is
    /// never called.
    /// </summary>
    public static void start()
    {
        Singleton.StartWorker();
    }

    /// <summary>
    /// This appends to a per-day log file in the home directory, such as RenvonixTrace20240131.log.
    /// The file is opened and closed on every report. Any failure is reported and swallowed, so
    /// tracing continues.
    /// </summary>
    private void Report(bool isWarning)
    {
        // Both writers are declared outside the try so that the finally block can close whichever
        // ones were created.
        FileWriter fileStream = null;
        PrintWriter printWriter = null;
        try
        {
            java.util.Date date = new java.util.Date();
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            buffer.Append(ApplicationContext.getHomeDirectoryPath());
            buffer.Append(java.io.File.separator);
            buffer.Append(LOG_FILE_PREFIX);
            buffer.Append(new java.text.SimpleDateFormat("yyyyMMdd").format(date));
            buffer.Append(LOG_FILE_EXTENSION);
            String logFilePath = buffer.ToString();

            fileStream = new FileWriter(logFilePath, true);
            printWriter = new PrintWriter(fileStream);
            if (isWarning)
                printWriter.println("***** Warning ********************************************************************");
            else
                printWriter.println("***** Periodic Update ************************************************************");
            printWriter.println(date);
            printWriter.println();
            
            printWriter.println("***** Current Threads *****");
            // Lists each thread that currently has open frames, with its age and its frames.
            java.util.Enumeration keys = threadMap.elements();
            while(keys.hasMoreElements())
            {
                ThreadInfo threadInfo = (ThreadInfo)keys.nextElement();
                threadInfo.Report(printWriter);
                printWriter.println();
            }
            
            printWriter.println();
            printWriter.println("***** Method Profile *****");
            MethodInfo.ReportHeader(printWriter);
            
            // The map values are copied into an array because they must be sorted by name before
            // printing. The same array is cleared and reused for the incremental section.
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            keys = methodMap.elements();
            while(keys.hasMoreElements())
                values.add(keys.nextElement());
                
            // Sorts in ascending ordinal order of the "Class.method" key, so upper-case names come
            // before lower-case ones.
            com.fenvovio.jgl.algorithms.Sorting.sort(values, new MethodInfoNameOrder(this));
                
            for (int i=0; i<values.size(); i++)
            {
                MethodInfo methodInfo = (MethodInfo)values.at(i);
                methodInfo.Report(printWriter);
            }
            printWriter.println();
            
            printWriter.println("***** Incremental Profile *****");
            // The performance counter block comes before the incremental header and moves the
            // static baselines forward, so each report shows the change since the previous report
            // that had a performance event.
            IncrementalInfo.ReportData(printWriter);
            printWriter.println();
            IncrementalInfo.ReportHeader(printWriter);
            
            values.clear();
            keys = incrementalMap.elements();
            while(keys.hasMoreElements())
                values.add(keys.nextElement());
                
            com.fenvovio.jgl.algorithms.Sorting.sort(values, new IncrementalInfoNameOrder(this));
                
            for (int i=0; i<values.size(); i++)
            {
                IncrementalInfo incrementalInfo = (IncrementalInfo)values.at(i);
                incrementalInfo.Report(printWriter);
            }
            // Clearing after printing starts the next interval's counts from zero; the method
            // profile is not cleared.
            incrementalMap.clear();
            
            printWriter.println();
        }
        catch(System.Exception exception)
        {
            // Failures are reported through the application context instead of being thrown, so
            // update keeps running on later ticks.
            ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception), false, false);
        }
        finally
        {
            FileHelper.closeStream(printWriter);
            FileHelper.closeStream(fileStream);
        }
    } 
    
    /// <summary>
    /// Copies the pooled-thread state, every method profile and every thread's open frames into
    /// plain serializable objects and writes them to a fixed file path. It runs on every tick while
    /// TRACE_SNAPSHOT is set, and any failure is reported, not thrown.
    /// </summary>
    private void TakeSnapshot()
    {
        try
        {
            // first, take a snapshot of the pooled thread states...
            ThreadPool.PooledThreadInfo[] pooledThreads = ThreadPool.getActiveThreadInfo();
            
            // then take a snapshot of all our method profiles...
            java.util.Enumeration enumeration = methodMap.elements();
            // The array is sized from the map size and then filled from the map's enumeration.
            // This relies on the map not changing in between, which the type lock held by update
            // provides.
            Tracer.SnapshotMethodInfo[] methods = new Tracer.SnapshotMethodInfo[methodMap.size()];
            for (int i=0; i<methods.Length; i++)
            {
                Tracer.MethodInfo methodInfo = (Tracer.MethodInfo)enumeration.nextElement();
                methods[i] = methodInfo.GetSnapshot();
            }
            
            Tracer.SnapshotThreadInfo[] threads = new Tracer.SnapshotThreadInfo[threadMap.size()];
            enumeration = threadMap.elements();
            for (int i=0; i<threads.Length; i++)
            {
                Tracer.ThreadInfo threadInfo = (Tracer.ThreadInfo)enumeration.nextElement();
                threads[i] = threadInfo.GetSnapshot();
            }

            Tracer.Snapshot snapshot = new Tracer.Snapshot(pooledThreads, methods, threads);
            FileHelper.writeObjectToFile(snapshot, "c:\\ObnoFenServer.snapshot");
        }
        catch(System.Exception exception)
        {
            ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception), false, false);
        }
    }
    
    // used for initial setup only...
    [MethodImpl(MethodImplOptions.Synchronized)]
    private void StartWorker()
    {
        // The Synchronized attribute locks this instance, not the Tracer type that push, pop and
        // update lock on. The isStarted check keeps a second call from adding the observer again.
        if (!isStarted)
        {
            ApplicationContext.getSingleton().getClock15().addObserver(this);
            isStarted = true;
        }
    }

    /// <summary>
    /// Reads the TracerLevel registry value. A missing or non-integer value, or any exception,
    /// leaves the level as it is. A change is announced through ApplicationContext.advise with the
    /// new number.
    /// </summary>
    private void UpdateTraceLevel()
    {
        try
        {
            ApplicationContext context = ApplicationContext.getSingleton();
            com.ms.wfc.app.RegistryKey registryKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
            object value = registryKey.getValue(VALUE_TRACE_LEVEL);
            if (value is java.lang.Integer)
            {
                int currentTraceLevel = ((java.lang.Integer)value).intValue();
                if (currentTraceLevel != traceLevel)
                {
                    traceLevel = currentTraceLevel;
                    ApplicationContext.advise("Tracer trace level changed to " + this.traceLevel);
                }
            }
            registryKey.close();
        }
        catch(System.Exception)
        {
            // keep the current trace level
        }
    }

    /** @keep */
    [System.Serializable()]
    public class Snapshot
    {
        /// <summary>
        /// The construction time in milliseconds since the epoch, so the written file records when
        /// the snapshot was taken.
        /// </summary>
        public readonly long currentTime;
        public readonly ThreadPool.PooledThreadInfo[] pooledThreads;
        public readonly SnapshotMethodInfo[] methods;
        public readonly SnapshotThreadInfo[] threads;

        public Snapshot(ThreadPool.PooledThreadInfo[] pooledThreads, SnapshotMethodInfo[] methods, SnapshotThreadInfo[] threads)
        {
            this.currentTime = java.lang.System.currentTimeMillis();
            this.pooledThreads = pooledThreads;
            this.methods = methods;
            this.threads = threads;
        }
    } // class Snapshot

    /** @keep */
    [System.Serializable()]
    public class SnapshotMethodInfo
    {
        /// <summary>
        /// Copied field by field from MethodInfo. The minimum fields would read long.MaxValue only
        /// for a profile with no calls, and that does not occur, because each profile gets its
        /// first LogCall right after it is created.
        /// </summary>
        public readonly String name;
        public readonly long callCount;
        public readonly long minMethodTime;
        public readonly long maxMethodTime;
        public readonly long totalMethodTime;
        public readonly long totalMethodPlusDescendantTime;
        public readonly long minMethodPlusDescendantTime;
        public readonly long maxMethodPlusDescendantTime;
    
        public SnapshotMethodInfo(String name, long callCount, long minMethodTime, long maxMethodTime, long totalMethodTime, long totalMethodPlusDescendantTime, long minMethodPlusDescendantTime, long maxMethodPlusDescendantTime)
        {
            this.name = name;
            this.callCount = callCount;
            this.minMethodTime = minMethodTime;
            this.maxMethodTime = maxMethodTime;
            this.totalMethodTime = totalMethodTime;
            this.totalMethodPlusDescendantTime = totalMethodPlusDescendantTime;
            this.minMethodPlusDescendantTime = minMethodPlusDescendantTime;
            this.maxMethodPlusDescendantTime = maxMethodPlusDescendantTime;
        }
    } // class SnapshotMethodInfo
    
    /** @keep */
    [System.Serializable()]
    public class SnapshotThreadInfo
    {
        /// <summary>
        /// When the thread's current run of open frames began, not when the OS thread started.
        /// </summary>
        public readonly long createdAt;
        public readonly int threadID;
        public readonly SnapshotFrameInfo[] frame;
        
        public SnapshotThreadInfo(long createdAt, int threadID, SnapshotFrameInfo[] frame)
        {
            this.createdAt = createdAt;
            this.threadID = threadID;
            this.frame = frame;
        }
    } // class SnapshotThreadInfo
    
    /** @keep */
    [System.Serializable()]
    public class SnapshotFrameInfo
    {
        public readonly long createdAt;
        public readonly String caller;
        public readonly String method;
        /// <summary>
        /// Parameters are already rendered to strings: null as "null", arrays by class name, and
        /// other values by ToString.
        /// </summary>
        public readonly String[] parameters;

        public SnapshotFrameInfo(long createdAt, String caller, String method, String[] parameters)
        {
            this.createdAt = createdAt;
            this.caller = caller;
            this.method = method;
            this.parameters = parameters;
        }
    } // class SnapshotFrameInfo
    
    /// <summary>
    /// Holds one thread's stack of open frames and passes the own-time clock between parent and
    /// child frames on push and pop.
    /// </summary>
    private class ThreadInfo
    {
        public readonly long createdAt;
        private com.fenvovio.jgl.Stack stackFrame;
        private readonly int threadID;

        public ThreadInfo(Tracer tracer, int threadID)
        {
            createdAt = java.lang.System.currentTimeMillis();
            stackFrame = new com.fenvovio.jgl.Stack();
            this.threadID = threadID;
            
        } 

        public SnapshotThreadInfo GetSnapshot()
        {
            int size = stackFrame.size();
            SnapshotFrameInfo[] frame = new SnapshotFrameInfo[size];
            java.util.Enumeration enumeration = stackFrame.elements();
            for (int i=0; i<frame.Length; i++)
            {
                FrameInfo currentFrame = (FrameInfo)enumeration.nextElement();
                frame[i] = currentFrame.GetSnapshot();
            }
            return new SnapshotThreadInfo(createdAt, threadID, frame);
        }

        public bool IsEmpty()
        {
            return stackFrame.isEmpty();
        }

        /// <summary>
        /// Assumes a non-empty stack. This holds because PopWorker calls it only for a mapped
        /// thread, and a thread's entry is removed as soon as its stack empties.
        /// </summary>
        public FrameInfo PopFrame()
        {
            // get the current frame info 
            FrameInfo frameInfo = (FrameInfo)stackFrame.pop();
            // The popped frame is closed first, so its timing is logged up to now. Then the parent
            // resumes counting its own time from now.
            frameInfo.OnDestruct();
                  
            // tell the new current frame that it has a new descendant
            if (!stackFrame.isEmpty())
            {
                FrameInfo currentFrame = (FrameInfo)stackFrame.top();
                currentFrame.OnPopDescendant();
            }
        
            return frameInfo;
        }

        /// <summary>
        /// The parent's own time is banked before the child goes on top, so time spent in the child
        /// is not counted as the parent's own time.
        /// </summary>
        public void PushFrame(Tracer.FrameInfo frameInfo)
        {
            // tell the current frame that it has a new descendant
            if (!stackFrame.isEmpty())
            {
                FrameInfo currentFrame = (FrameInfo)stackFrame.top();
                currentFrame.OnPushDescendant();
            }   
            
            // push the new current frame
            stackFrame.push(frameInfo);
        }
        
        /// <summary>
        /// Age is measured from when this entry was created, the same value that update compares
        /// with CONSIDER_THREAD_OLD.
        /// </summary>
        public void Report(PrintWriter printWriter)
        {
            long age = java.lang.System.currentTimeMillis() - createdAt;
            printWriter.println("Thread ID = " + threadID + ", age = " + age);
            java.util.Enumeration frames = stackFrame.elements();
            while(frames.hasMoreElements())
            {
                FrameInfo frameInfo = (FrameInfo)frames.nextElement();
                frameInfo.Report(printWriter);
            }
        }
    }
    
    private class FrameInfo
    {
        public readonly Object traceContext;
        public readonly Object caller;
        public readonly String method;
        public readonly Object[] parameters;
        private readonly long createdAt;
        /// <summary>
        /// Start of the current stretch in which this frame is on top of its thread's stack; it is
        /// reset when a child frame is popped.
        /// </summary>
        private long lastActivatedAt;
        /// <summary>
        /// Own time in milliseconds, excluding the time while a child frame was open.
        /// </summary>
        private long totalMethodTime;
        private readonly Tracer tracer;
      
        public FrameInfo(Tracer tracer, Object traceContext, Object caller, String method, Object[] parameters)
        {
            this.tracer = tracer;
            createdAt = java.lang.System.currentTimeMillis();
            lastActivatedAt = createdAt;
            this.traceContext = traceContext;
            this.caller = caller;
            this.method = method;
            this.parameters = parameters;
        }
    
        /// <summary>
        /// Renders the caller and the parameters to strings, so the snapshot holds no references to
        /// live objects.
        /// </summary>
        public SnapshotFrameInfo GetSnapshot()
        {
            String className = null;
            if (caller == null)
                className = "<static>";
            else
                className = com.ms.wfc.util.Utils.stripClassName(java.lang.Class.FromType(caller.GetType()).getName());
    
            String[] parameters2 = new String[parameters.Length];
            for (int i=0; i<parameters.Length; i++)
            {
                if (parameters[i] == null)
                    parameters2[i] = "null";
                else
                {
                    java.lang.Class clazz = java.lang.Class.FromType(parameters[i].GetType());
                    if (!clazz.isArray())
                        parameters2[i] = parameters[i].ToString();
                    else
                        parameters2[i] = clazz.getName();
                }
            }
            return new SnapshotFrameInfo(createdAt, className, method, parameters2);
        }
        
        /// <summary>
        /// Example: a frame created at t=0 pushes a child at t=30, and the child pops at t=80; when
        /// this frame pops at t=100, its own time is 30 + 20 = 50 ms and its time with descendants
        /// is 100 ms. The key joins the caller's stripped class name, or &lt;static&gt; for a null
        /// caller, with the method name, so calls on different instances of one class share a
        /// profile.
        /// </summary>
        public void OnDestruct()
        {
            long now = java.lang.System.currentTimeMillis();
            totalMethodTime += now - lastActivatedAt;
            long totalMethodPlusDescendantTime = now - createdAt;
            StringBuilder buffer = new StringBuilder();
            
            // get the caller's class name...
            if (caller == null)
                buffer.Append("<static>");
            else
                buffer.Append(com.ms.wfc.util.Utils.stripClassName(java.lang.Class.FromType(caller.GetType()).getName()));
            buffer.Append('.');
            buffer.Append(method);
            String key = buffer.ToString();

            // get the profile object
            MethodInfo methodInfo = (MethodInfo)tracer.methodMap.get(key);
            if (methodInfo == null)
            {
                methodInfo = new MethodInfo(key);
                tracer.methodMap.put(key, methodInfo);
            }
            methodInfo.LogCall(totalMethodTime, totalMethodPlusDescendantTime);
            
            // get the incremental object
            IncrementalInfo incrementalInfo = (IncrementalInfo)tracer.incrementalMap.get(key);
            if (incrementalInfo == null)
            {
                incrementalInfo = new IncrementalInfo(key);
                tracer.incrementalMap.put(key, incrementalInfo);
            }
            incrementalInfo.IncrementCount();
        }
        
        public void OnPopDescendant()
        {
            lastActivatedAt = java.lang.System.currentTimeMillis();
        }
        
        public void OnPushDescendant()
        {
            totalMethodTime = totalMethodTime + java.lang.System.currentTimeMillis() - lastActivatedAt;
        }
        
        /// <summary>
        /// Prints "ClassName.method (arg1, arg2)" on one line, with arrays shown by class name and
        /// nulls as null.
        /// </summary>
        public void Report(PrintWriter printWriter)
        {
            StringBuilder buffer = new StringBuilder();
            if (caller == null)
                buffer.Append("<static>");
            else
                buffer.Append(com.ms.wfc.util.Utils.stripClassName(java.lang.Class.FromType(caller.GetType()).getName()));
            buffer.Append('.');
            buffer.Append(method);
            buffer.Append(" (");
            for (int i=0; i<parameters.Length; i++)
            {
                if (i > 0)
                    buffer.Append(", ");
                
                String toPrint = null;
                Object parameter = parameters[i];
                if (parameter == null)
                    toPrint = "null";
                else
                {
                    java.lang.Class clazz = java.lang.Class.FromType(parameter.GetType());
                    if (!clazz.isArray())
                        toPrint = parameter.ToString();
                    else
                        toPrint = clazz.getName();
                }
                buffer.Append(toPrint);
            }
            buffer.Append(")");
            printWriter.println(buffer.ToString());
        }
    }
  
    /// <summary>
    /// Cumulative timing for one key since this instance was created. All times are milliseconds
    /// from System.currentTimeMillis.
    /// </summary>
    private class MethodInfo
    {
        public readonly String name;
        private long callCount;
        private long minMethodTime;
        private long maxMethodTime;
        private long totalMethodTime;
        private long totalMethodPlusDescendantTime;
        private long minMethodPlusDescendantTime;
        private long maxMethodPlusDescendantTime;

        public MethodInfo(String name)
        {
            // Starting the minimums at long.MaxValue lets the first LogCall set them; the maximums
            // start at 0.
            minMethodTime = long.MaxValue;
            minMethodPlusDescendantTime = long.MaxValue;
            this.name = name;
        }

        /// <summary>
        /// Column headers by position: M is own time, M+D is own plus descendant time, and (a), (-)
        /// and (+) are average, minimum and maximum, in the order Report prints them.
        /// </summary>
        public static void ReportHeader(PrintWriter printWriter)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("Method", 50));
            buffer.Append(Tracer.PadRight("Calls", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M(a)", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M(-)", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M(+)", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M+D(a)", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M+D(-)", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("M+D(+)", PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());

            buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("-------------------------------------", 50));
            buffer.Append(Tracer.PadRight("-----", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("----", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("----", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("----", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("------", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("------", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("------", PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());
        }

        public SnapshotMethodInfo GetSnapshot()
        {
            return new SnapshotMethodInfo(name, callCount, minMethodTime, maxMethodTime, totalMethodTime, totalMethodPlusDescendantTime, minMethodPlusDescendantTime, maxMethodPlusDescendantTime);
        }

        public void LogCall(long methodTime, long methodPlusDescendantTime)
        {
            callCount++;
            totalMethodTime += methodTime;
            totalMethodPlusDescendantTime += methodPlusDescendantTime;
            
            if (methodTime < minMethodTime)
                minMethodTime = methodTime;
                
            if (methodTime > maxMethodTime)
                maxMethodTime = methodTime;
            
            if (methodPlusDescendantTime < minMethodPlusDescendantTime)
                minMethodPlusDescendantTime = methodPlusDescendantTime;
                
            if (methodPlusDescendantTime > maxMethodPlusDescendantTime)
                maxMethodPlusDescendantTime = methodPlusDescendantTime;
        } 

        public void Report(PrintWriter printWriter)
        {
            // Integer division truncates; totals of 25 ms over 4 calls print an average of 6.
            long averageMethodTime = totalMethodTime / callCount;
            long averageMethodPlusDescendantTime = totalMethodPlusDescendantTime / callCount;
            StringBuilder buffer = new StringBuilder();
            // PadLeft cuts names longer than 50 characters to 50.
            buffer.Append(Tracer.PadLeft(name, 50));
            buffer.Append(Tracer.PadRight(callCount.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(averageMethodTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(minMethodTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(maxMethodTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(averageMethodPlusDescendantTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(minMethodPlusDescendantTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight(maxMethodPlusDescendantTime.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());
        }
    }
    
    /// <summary>
    /// Call count for one key since the last report, plus static baselines for process handle count
    /// and working set that all instances share.
    /// </summary>
    private class IncrementalInfo
    {
        public readonly String name;
        /// <summary>
        /// The static baselines start at 0, so the first report's change column equals the current
        /// value.
        /// </summary>
        private static int lastNotedHandleCount;
        private static int lastNotedWorkingSet;
        private static int sequence;
        private long callCount;

        public IncrementalInfo(String name)
        {
            this.name = name;
        }

        public static void ReportHeader(PrintWriter printWriter)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("Method", 50));
            buffer.Append(Tracer.PadRight("Calls", PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());

            buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("-------------------------------------", 50));
            buffer.Append(Tracer.PadRight("-----", PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());
        }
        
        /// <summary>
        /// Prints the performance counter table and then moves the baselines to the latest event's
        /// values. With no event yet, only the headers print and the baselines stay as they were.
        /// Example: a handle count of 500 at the previous report and 540 now prints 40, 500 and
        /// 540.
        /// </summary>
        public static void ReportData(PrintWriter printWriter)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("Performance Counter", 50));
            buffer.Append(Tracer.PadRight("Change", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("Previous", 12));
            buffer.Append(Tracer.PadRight("Current", 12));
            printWriter.println(buffer.ToString());

            buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft("-------------------------------------", 50));
            buffer.Append(Tracer.PadRight("------", PERIODIC_STATUS_INTERVAL_MINUTES));
            buffer.Append(Tracer.PadRight("--------", 12));
            buffer.Append(Tracer.PadRight("-------", 12));
            printWriter.println(buffer.ToString());
            
            try
            {
                PerformanceMonitor performanceMonitor = ApplicationContext.getSingleton().getPerformanceMonitor();
                PerformanceEvent lastEvent = performanceMonitor.getLastPerformanceEvent();
                if (lastEvent != null)
                {
                    buffer = new StringBuilder();
                    buffer.Append(Tracer.PadLeft("Handle Count", 50));
                    buffer.Append(Tracer.PadRight((lastEvent.processHandleCount - lastNotedHandleCount).ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
                    buffer.Append(Tracer.PadRight((lastNotedHandleCount).ToString(), 12));
                    buffer.Append(Tracer.PadRight((lastEvent.processHandleCount).ToString(), 12));
                    printWriter.println(buffer.ToString());
                    
                    buffer = new StringBuilder();
                    buffer.Append(Tracer.PadLeft("Working Set", 50));
                    // Working set values go through FormatNumber; for example, 12345 prints as
                    // 12.345 K.
                    buffer.Append(Tracer.PadRight(Tracer.FormatNumber(lastEvent.processWorkingSet - lastNotedWorkingSet), PERIODIC_STATUS_INTERVAL_MINUTES));
                    buffer.Append(Tracer.PadRight(Tracer.FormatNumber(lastNotedWorkingSet), 12));
                    buffer.Append(Tracer.PadRight(Tracer.FormatNumber(lastEvent.processWorkingSet), 12));
                    printWriter.println(buffer.ToString());

                    lastNotedHandleCount = lastEvent.processHandleCount;
                    lastNotedWorkingSet = lastEvent.processWorkingSet;
                }
            }
            catch(System.Exception exception)
            {
                ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception), false, false);
            }
        }
        
        public void IncrementCount()
        {
            callCount++;
        }

        public void Report(PrintWriter printWriter)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Tracer.PadLeft(name, 50));
            buffer.Append(Tracer.PadRight(callCount.ToString(), PERIODIC_STATUS_INTERVAL_MINUTES));
            printWriter.println(buffer.ToString());
        }
    }
    
    /// <summary>
    /// Left-aligns text in a field of size characters by appending spaces, and cuts longer text to
    /// size. For example, ("abc", 5) gives "abc  " and ("abcdef", 5) gives "abcde".
    /// </summary>
    private static String PadLeft(String string1, int size)
    {
        // make sure we are initially big enough...
        int length = string1.Length;
        if (length > size)
            return string1.Substring(0, size);

        // add the characters...        
        StringBuilder buffer = new StringBuilder(string1);
        for (int i=length; i<size; i++)
            buffer.Append(' ');
            
        return buffer.ToString();
    }
    
    /// <summary>
    /// Right-aligns text by putting spaces in front. Text of size characters or longer is returned
    /// whole, so a wide value pushes later columns to the right. Example: ("42", 10) gives eight
    /// spaces followed by 42.
    /// </summary>
    private static String PadRight(String string1, int size)
    {
        // make sure we are initially big enough...
        int length = string1.Length;
            
        // add the characters...        
        StringBuilder buffer = new StringBuilder();
        for (int i=length; i<size; i++)
            buffer.Append(' ');
        buffer.Append(string1);
        
        return buffer.ToString();
    }

    /// <summary>
    /// Groups digits with '.' every three from the left-hand group onward and adds a K, M or G tag
    /// by length. For M and G, the last three or six digits are dropped, not rounded. Examples:
    /// 12345 gives 12.345 K, 1234567 gives 1.234 M, 1234567890 gives 1.234 G, and 999 gives 999.
    /// </summary>
    private static String FormatNumber(long number)
    {
        // we use a plain type number separator
        String numberString = number.ToString();

        StringBuilder buffer = new StringBuilder();

        // figure out how many leading characters to skip so that
        // the rest of the digits are displayed in groupings of
        // three characters
        int remainder = numberString.Length % 3;
        
        // scale the number...
        String scale = "";
        int length = numberString.Length;
        char numberSeparator = '.';
        if (length > 9)
        {
            scale = " G";
            length = length - 6;
        }
        else if (length > 6)
        {
            scale = " M";
            length = length - 3;
        }
        else if (length > 3)
        {
            scale = " K";
        }    
        
        // append the number...
        for (int i=0; i<length; i++)
        {
            if ((i % 3) == remainder && i != 0)
                buffer.Append(numberSeparator);
            buffer.Append(numberString[i]);
        }
        buffer.Append(scale);
        
        // return the result
        return buffer.ToString();
    }
    
    /// <summary>
    /// Creates the instance on first use. push and pop reach it under the type lock, while the
    /// thread-name and level methods reach it without taking a lock.
    /// </summary>
    private static Tracer Singleton
    {
        get
        {
            if (singleton == null)
                singleton = new Tracer();
            return singleton;
        }
    }

    /// <summary>
    /// Sort predicate: returns true when the left name sorts before the right name by ordinal
    /// comparison, and false for equal names.
    /// </summary>
    public class MethodInfoNameOrder:com.fenvovio.jgl.BinaryPredicate
    {
        public virtual bool execute(Object left, Object right)
        {
            MethodInfo methodInfo1 = (MethodInfo)left;
            MethodInfo methodInfo2 = (MethodInfo)right;
            bool result = false;
            if (String.CompareOrdinal(methodInfo1.name, methodInfo2.name) < 0)
                result = true;
            return result;
        }

        public MethodInfoNameOrder(Tracer tracer)
            : base()
        {
        }
    } // class MethodInfoNameOrder

    /// <summary>
    /// Gives the same ordering as MethodInfoNameOrder, applied to the incremental counts.
    /// </summary>
    public class IncrementalInfoNameOrder:com.fenvovio.jgl.BinaryPredicate
    {
        public virtual bool execute(Object left, Object right)
        {
            IncrementalInfo incrementalInfo1 = (IncrementalInfo)left;
            IncrementalInfo incrementalInfo2 = (IncrementalInfo)right;
            bool result = false;
            if (String.CompareOrdinal(incrementalInfo1.name, incrementalInfo2.name) < 0)
                result = true;
            return result;
        }

        public IncrementalInfoNameOrder(Tracer tracer)
            : base()
        {
        }
    } // class IncrementalInfoNameOrder

}
}
