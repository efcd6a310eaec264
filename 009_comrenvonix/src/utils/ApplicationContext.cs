/*
 * Sets up and holds the process-wide context that captures console output as log messages, owns
 * the shared thread pool, clocks and audio processor, and resolves the program's folders and
 * registry keys. initializeClass builds the single instance under a type lock: the constructor
 * swaps System.out and System.err for line-buffering streams that feed the private log method,
 * then initializeContext starts the thread pool and audio processor, and both monitors are
 * registered. terminate runs destruct, which stops clocks, auto-singletons, auditor, audio and
 * pool, restores the original streams and may start a follow-up process. Static logging and
 * reporting helpers go through the singleton once it exists and fall back to System.out or a
 * default reporter before that. Folder lookups ask the shell or registry once, cache the result in
 * static fields and create missing directories.
 */
using System;
using System.Text;
using com.renvonix.audio;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.fenvovio.jgl;
using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.vm;

namespace com.renvonix.utils
{
	/// <summary>Collects information about initial state and states of internal services.</summary>
	public sealed partial class  ApplicationContext
	{
		/// <summary>
		/// Values stored by setLogLevel; every level rebuilds logMask from the same base, then
		/// ADVISORY adds nothing, TRACE adds bit 4, DEBUG bits 1 and 4, and VERBOSE bits 1, 4 and
		/// 32.
		/// </summary>
		public const int LOG_LEVEL_NONE = 0;
		public const int LOG_LEVEL_ADVISORY = 1;
		public const int LOG_LEVEL_TRACE = 2;
		public const int LOG_LEVEL_DEBUG = 3;
		public const int LOG_LEVEL_VERBOSE = 4;
		
		/// <summary>
		/// Passing this to appendRenvonixRegistryPath yields DEFAULT_RENVONIX_REG_KEY_PATH followed
		/// by \Server.
		/// </summary>
		public const System.String RENVONIX_SERVER_REGKEY = "Server";

		/// <summary>
		/// Passed to the ThreadPool that initializeContext creates.
		/// </summary>
		private const Int32 MAX_IDLE_THREADS = 40;
		/// <summary>
		/// Capacity of every StringBuilder handed to SHGetFolderPath, the Win32 maximum path
		/// length.
		/// </summary>
		private const Int32 MAX_PATH = 260;
		/// <summary>
		/// Shell folder ids for SHGetFolderPath: roaming application data, My Documents, local
		/// application data and the all-users application data folder. The value of CSIDL_APPDATA,
		/// 26, is also reused as the base of logMask.
		/// </summary>
		private const Int32 CSIDL_APPDATA = 0x1A;
		private const Int32 CSIDL_PERSONAL = 0x05;
		private const Int32 CSIDL_LOCAL_APPDATA = 0x1C; // Default LocalProfileProducDataLocation, Local\Users\<user>\Application Data
		const Int32 CSIDL_COMMON_APPDATA = 0x0023;

		/// <summary>
		/// Subkey paths relative to HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER; the trailing backslash
		/// lets DEFAULT_RENVONIX_REG_KEY_PATH append a subkey name directly.
		/// </summary>
		private const System.String RENVONIX_INC_KEY_PATH = @"Software\Renvonix, Inc.\";
		/// <summary>
		/// Built from a const declared below it; consts are compile-time values, so the declaration
		/// order causes no null, and the result is DEFAULT_HOME_DIRECTORY_PATH followed by \Html.
		/// </summary>
		private static readonly System.String DEFAULT_HTML_DIRECTORY_PATH = DEFAULT_HOME_DIRECTORY_PATH + @"\Html";
		private const System.String DEFAULT_HOME_DIRECTORY_PATH = @"c:\Renvonix";
		private static readonly System.String DEFAULT_RENVONIX_REG_KEY_PATH = RENVONIX_INC_KEY_PATH + "Renvonix Design";

		/// <summary>
		/// Folder names joined onto resolved paths: Program goes under the home folder, Lang under
		/// both home\Program and the common-data folder, System Files and Tutorials under common
		/// data, and Temp beside the local profile folder.
		/// </summary>
		private const System.String DIR_PROGRAM = "Program";

		private const System.String DIR_TUTORIALS = "Tutorials";

		private const System.String DIR_SYSTEM_FILES = "System Files";

		private const System.String DIR_LANGUAGE = "Lang";

		private const System.String DIR_TEMP = "Temp";

		private const System.Int32 MAX_QUEUED_LOG_EVENTS = 500;
		private const System.Int32 MAX_QUEUED_PERFORMANCE_EVENTS = 500;

		private const System.Int32 PERFORMANCE_EVENT_INTERVAL = 3000;
		private const System.Int32 GC_INTERVAL = 20;

		/// <summary>
		/// Reporter that log, logException and report use while no singleton exists; the
		/// parameterless constructor also passes it in.
		/// </summary>
		private static readonly ProblemReporter defaultProblemReporter = new ProblemReporter();

		/// <summary>
		/// Built from the default path, so appendRenvonixRegistryPath never moves the help key.
		/// </summary>
		private static readonly System.String RENVONIX_HELP_REGISTRY_KEY_PATH = DEFAULT_RENVONIX_REG_KEY_PATH + @"\Help";
		/// <summary>
		/// Mutable: appendRenvonixRegistryPath rebuilds it from the default on every call, so the
		/// current-user and local-machine key getters follow the last appended subkey, while help
		/// and HomeDirectory lookups keep the default.
		/// </summary>
		private static System.String  RENVONIX_REGISTRY_KEY_PATH = DEFAULT_RENVONIX_REG_KEY_PATH;

		/// <summary>
		/// Set by initializeClass and cleared by terminate; while it is null the static helpers
		/// take their fallback paths.
		/// </summary>
		private static ApplicationContext singleton;

		/// <summary>
		/// System.out and System.err as they were before the constructor redirected them; log
		/// echoes to oldOutStream and destruct restores both.
		/// </summary>
		private readonly java.io.PrintStream oldOutStream;
		private readonly java.io.PrintStream oldErrStream;

		private readonly ProblemReporter problemReporter;
		/// <summary>
		/// When true, every message that passes the mask is also printed to the saved original
		/// System.out.
		/// </summary>
		private readonly System.Boolean echoLogToSystemOut;
		private readonly HashMap instanceProperties = new HashMap();
		private readonly Auditor auditor = new Auditor();
		/// <summary>
		/// Caller ids that currently want the system kept awake; the execution state only changes
		/// when this set goes from empty to non-empty or back.
		/// </summary>
		private readonly HashSet enableSleepingCallerSet = new HashSet();
		private readonly LogMonitor logMonitor;
		private readonly EventNotifier idleNotifier = new EventNotifier();
		private readonly PerformanceMonitor performanceMonitor = new PerformanceMonitor();
		private Clock clock15;
		private Clock clock5;
		private Clock clockPoint2;
		private System.Int32 logLevel;

		/// <summary>
		/// Bit mask a message type must fit inside to be logged. It starts at 26 (bits 2, 8 and
		/// 16), the same base setLogLevel restores, so type-2 lines and the lines redirected from
		/// System.err (8) and System.out (16) are accepted before any level is set.
		/// </summary>
		private System.Int32 logMask = CSIDL_APPDATA;
		private RedirectedStream outStream;
		private RedirectedStream errStream;
		/// <summary>
		/// Registered in order with pushBack and destroyed first-in, first-out by destruct.
		/// </summary>
		private SList autoSingletons = new SList();
		private ThreadPool threadPool;
		private AudioProcessor audioProcessor;
		/// <summary>
		/// When not null, destruct starts this command line as a new process at the end of
		/// shutdown.
		/// </summary>
		private System.String runOnExit;

		private static System.String appPathDirectoryPath;
		private static System.String commonAppDataDirectoryPath;
		private static System.String homeDirectoryPath;
		private static System.String helpDirectoryPath;
		private static System.String userDirectoryPath;
		private static System.String serverHelpLocation;
		private static System.String myDocumentsDirectoryPath;
		private static System.String htmlDirectoryPath;
		private static System.String resourcesDirectoryPath;
		private static System.String tempDirectoryPath;
		private static System.String tutorialDirectoryPath;
		private static System.String systemFilesDirectoryPath;
		private static System.Boolean firstGetHelpDirectoryPathCall;
		/// <summary>
		/// Weak references to objects passed to addTraceableObject, so tracking does not keep them
		/// reachable; cleanTraceables prunes the entries whose objects were collected.
		/// </summary>
		private static Deque traceables = new Deque();
		/// <summary>
		/// Class-count table from the previous dumpTraceableObjects run, kept so the next table can
		/// show per-class deltas.
		/// </summary>
		private static OrderedSet sortedTraceables;

		public const System.Int32 ADVANCED_RENDER_STATE_UNKNOWN = 0;
		public const System.Int32 ADVANCE_RENDER_STATE_ENABLED = 1;
		public const System.Int32 ADVANCE_RENDER_STATE_DISABLED = -1;
		/// <summary>
		/// Starts at 0 (ADVANCED_RENDER_STATE_UNKNOWN); setAdvancedRenderState stores any integer
		/// without checking it against the three constants.
		/// </summary>
		private static System.Int32 advanceRenderState;

		/// <summary>
		/// Kilobyte figures stored by the previous dumpMemoryState call for its Since Last Dump
		/// deltas; both start at 0.
		/// </summary>
		private static System.Int64 lastTotalMemoryState;
		private static System.Int64 lastJVMMemoryState;

		/// <summary>
		/// Set first thing in destruct, so isTerminating reports true while shutdown is still
		/// running.
		/// </summary>
		private System.Boolean done;

		/// <summary>
		/// Win32 call that tells the system whether it may sleep or turn off the display; only
		/// enableSystemSleeping calls it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern System.Int32 SetThreadExecutionState(System.Int32 esFlags);
		/// <summary>
		/// Flag values for SetThreadExecutionState; ES_CONTINUOUS needs unchecked because
		/// 0x80000000 exceeds Int32.MaxValue.
		/// </summary>
		private const System.Int32 ES_SYSTEM_REQUIRED = 0x00000001;
		private const System.Int32 ES_DISPLAY_REQUIRED = 0x00000002;
		private const System.Int32 ES_USER_PRESENT = 0x00000004;
		private const System.Int32 ES_CONTINUOUS = unchecked((System.Int32) 0x80000000);

		/// <summary>
		/// Uses the default reporter and echoes log lines to the original System.out.
		/// </summary>
		private ApplicationContext() :
			this(defaultProblemReporter, true)
		{
		}

		private ApplicationContext(ProblemReporter problemReporter, System.Boolean echoLogToSystemOut) :
			base()
		{
			// Captured before the setOut and setErr calls below, so these hold the pre-redirection
			// streams that destruct restores and log echoes to.
			this.oldOutStream = java.lang.System.@out;
			this.oldErrStream = java.lang.System.err;

			// 16 and 8 are the message types that redirected stdout and stderr lines are logged
			// with; both bits are in the base logMask, so those lines pass at every level.
			this.outStream = new RedirectedStream(this, 16);
			this.errStream = new RedirectedStream(this, 8);

			this.problemReporter = problemReporter;
			this.logMonitor = new LogMonitor();
			// From here on, anything printed to System.out or System.err is collected per line and
			// passed to log instead of going straight to the console.
			java.lang.System.setOut(new java.io.PrintStream(outStream));
			java.lang.System.setErr(new java.io.PrintStream(errStream));
			this.echoLogToSystemOut = echoLogToSystemOut;

			// GetCommandLine returns a pointer to the process command line, which is copied into a
			// managed string. Printing it goes through the redirected System.out, so it is
			// recorded as a type-16 message.
			System.Int32 commandLinePointer = Kernel32.GetCommandLine();
			System.String commandLine = DllLib.ptrToString(commandLinePointer);
			java.lang.System.@out.println(commandLine);
		}

		/// <summary>
		/// Makes sure the Traceable object is being tracked in case we decide to call ApplicationContext.dumpTraceableObjects() method.
		/// </summary>
		public static void  addTraceableObject(System.Object obj)
		{
			// Every add also prunes dead references, so the deque holds only entries added since
			// the last prune or still alive; each add costs time in proportion to the deque's
			// size.
			traceables.add(new com.ms.vm.WeakReference(obj));
			cleanTraceables();
		}

		/// <param name="message">
		/// @see ApplicationContext#debug(String)
		/// </param>
		public static void  advise(System.String message)
		{
			// Before initializeClass or after terminate, messages go straight to System.out with
			// no level filtering.
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 2 is in the base logMask, so advisories are logged at every level, including
			// NONE.
			getSingleton().log(LOG_LEVEL_TRACE, message);
		}

		public static System.Boolean allowBreakpoints()
		{
			try
			{
				System.Boolean breakpoints;
				// Fetching the key creates it when missing. Boolean.valueOf is true only for the
				// text "true" in any letter case, so a stored 1 or "yes" reads as false. Any
				// exception, such as a failed key creation, also yields false.
				System.Object value = getRenvonixRegistryKeyFromLocalMachine(true).getValue("Breakpoints", java.lang.Boolean.FALSE);
				breakpoints = java.lang.Boolean.TRUE.Equals(java.lang.Boolean.valueOf(System.Convert.ToString(value)));
				return breakpoints;
			}
			catch (System.Exception exception)
			{
				//ignore.  If anything wrong, just assume false
			}
			return false;
		}

		/// <summary>Appends a path to the registry path. e.g. appendRenvonixRegistryPath("Server") adds "\\Server" to the path.</summary>
		/// <param name="path">a <code>String</code> containing the path that is to be appended to the existing path
		/// </param>
		public static void  appendRenvonixRegistryPath(System.String path)
		{
			// Replaces rather than accumulates: appending "A" and then "B" gives
			// DEFAULT_RENVONIX_REG_KEY_PATH\B, not \A\B.
			RENVONIX_REGISTRY_KEY_PATH = DEFAULT_RENVONIX_REG_KEY_PATH + "\\" + path;
		}

		/// <summary>
		/// These four overloads pass straight to the singleton's thread pool, so they depend on
		/// initializeClass having run.
		/// </summary>
		public static void  assignThreadTo(java.lang.Runnable runnable)
		{
			getSingleton().getThreadPool().assignThreadTo(runnable);
		}

		public static void  assignThreadTo(java.lang.Runnable runnable, System.String name)
		{
			getSingleton().getThreadPool().assignThreadTo(runnable, name);
		}

		public static void  assignThreadTo(java.lang.Runnable runnable, System.String name, System.Int32 priority)
		{
			getSingleton().getThreadPool().assignThreadTo(runnable, name, priority);
		}

		public static void  assignThreadTo(java.lang.Runnable runnable, System.String name, System.Boolean isOneShot)
		{
			getSingleton().getThreadPool().assignThreadTo(runnable, name, isOneShot);
		}

		/// <param name="message">
		/// @see ApplicationContext#trace(String)
		/// </param>
		public static void  debug(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 1 passes only after setLogLevel chose DEBUG or VERBOSE, the levels that add bit
			// 1 to the mask; at ADVISORY or TRACE, debug messages are dropped.
			getSingleton().log(1, message);
		}

		/// <summary>Dumps the contents of a JGL HashMap object.</summary>
		/// <param name="targetMap">The HashMap object to dump.</param>
		/// <param name="prefix">The prefix preceding the output.  This allows indenting the output for sub-lists, etc.</param>
		public static void  debugDumpHashMap(HashMap targetMap, System.String prefix)
		{
			// A null map prints nothing; a null prefix is treated as empty.
			if (targetMap != null)
			{
				if (prefix == null)
				{
					prefix = "";
				}

				java.lang.System.@out.println(prefix + getShortClassNameAndHash(targetMap));
				// Lines after the header are indented three more spaces than the header, which
				// lets nested dumps stack.
				prefix = prefix + "   ";
				java.lang.System.@out.println(prefix + "size () = " + targetMap.size());

				// JGL iteration: start gives an iterator at the first pair, get reads it and
				// advance moves on; each Pair holds the key in first and the value in second.
				ForwardIterator iterator = targetMap.start();
				while (iterator.hasMoreElements())
				{
					Pair entry = (Pair) iterator.get();
					java.lang.System.@out.println(prefix + "key = " + getShortClassNameAndHash(entry.first) + " | value = " + getShortClassNameAndHash(entry.second));
					iterator.advance();
				}
			}
		}

		public static void  dumpMemoryState()
		{
			dumpMemoryState("");
		}

		/// <summary>Dumps the current memory state of the VM with a specified tag.</summary>
		/// <param name="tag">describes the location in the code to be dumped.</param>
		public static void  dumpMemoryState(System.String tag)
		{
			// Prints when the class is not initialized or the log level is above NONE. With an
			// initialized context at NONE the call does nothing, and the stored totals are not
			// updated either.
			if (!isClassInitialized() || getSingleton().getLogLevel() > LOG_LEVEL_NONE)
			{
				// GlobalMemoryStatus fills this structure with the machine-wide physical and
				// virtual memory counts used below.
				MEMORYSTATUS ms = new MEMORYSTATUS();
				System.Int32 bytesInKilobyte = 1024;

				// Get the Memory State.
				Kernel32.GlobalMemoryStatus(ms);

				// Get the Total and Free memory.
				System.Int64 totalMemory = java.lang.Runtime.getRuntime().totalMemory();
				// Runtime totalMemory minus freeMemory is the heap currently in use by the VM;
				// both are divided by 1024 below to give kilobytes.
				System.Int64 freeMemory = java.lang.Runtime.getRuntime().freeMemory();

				// Windows Memory Calculation: Physical (Lost) + Virtual (Lost / Reserved)
				System.Int64 privateCommonBytes = (ms.dwTotalPhys - ms.dwAvailPhys + ms.dwTotalVirtual - ms.dwTotalVirtual) / bytesInKilobyte;

				// JVM memory Calculation: Total Memory - Free Memory
				System.Int64 totalPrivateBytes = (totalMemory - freeMemory) / bytesInKilobyte;

				// The tag comes first, followed by a newline, so it labels the block.
				java.lang.System.@out.println(tag + "\nApplicationContext.dumpMemoryState: begin *******************************");
				if (lastTotalMemoryState < 0)
				{
					java.lang.System.@out.println("   Total Memory Used:     " + privateCommonBytes + " (KB)");
					java.lang.System.@out.println("   Total JVM Memory Used: " + Value.formatNumber(totalPrivateBytes, 0, 16) + " (KB)");
				}
				else
				{
					// Deltas are this call's kilobyte figures minus those stored by the previous
					// call; for example, 120000 KB now after 118500 KB before prints 1500.
					java.lang.System.@out.println("   Total Memory Used:     " + privateCommonBytes + " (KB)" + "\t - Since Last Dump: " + (privateCommonBytes - lastTotalMemoryState) + " (KB)");
					java.lang.System.@out.println("   Total JVM Memory Used: " + Value.formatNumber(totalPrivateBytes, 0, 16) + " (KB)" + "\t - Since Last Dump: " + Value.formatNumber(totalPrivateBytes - lastJVMMemoryState, 0, 16) + " (KB)");
				}
				java.lang.System.@out.println("ApplicationContext.dumpMemoryState: end *********************************");

				// Stored after printing so the next call measures from this one.
				lastTotalMemoryState = privateCommonBytes;
				lastJVMMemoryState = totalPrivateBytes;
			}
		}

		/// <summary>Dumps the objects queued up in the ApplicationContext.</summary>
		public static void  dumpTraceableObjects()
		{
			System.String methodName = "ApplicationContext.dumpTraceableObjects";

			debug(methodName + ": begin *******************************");

			// Pruning first keeps objects that have already been collected out of the listing.
			cleanTraceables();

			//
			// Force the use of specific objects we suspect are leaking memory.
			//
			System.Boolean forceCheckForSuspectClasses = false;

			// suspectClasses collects the Class of each live referent only when
			// forceCheckForSuspectClasses is set; it feeds the per-class count table further down.
			HashSet suspectClasses = null;
			if (forceCheckForSuspectClasses)
			{
				suspectClasses = new HashSet(true);
			}

			// Held for the whole listing, so addTraceableObject and cleanTraceables, which lock
			// the same deque, cannot change it during the enumeration.
			lock (traceables)
			{
				//
				// List the weak references.
				//
				java.util.Enumeration weakRefEnumerator = traceables.elements();
				while (weakRefEnumerator.hasMoreElements())
				{
					com.ms.vm.WeakReference weakRef = ((com.ms.vm.WeakReference) weakRefEnumerator.nextElement());

					// A null referent means the object was collected after the pruning above, and
					// it is skipped.
					System.Object referent = weakRef.getReferent();
					if (referent != null)
					{
						if (forceCheckForSuspectClasses)
						{
							suspectClasses.add(com.ms.vjsharp.lang.ObjectImpl.getClass(referent));
						}

						// Each live object prints as its full class name, an @ and its hash code.
						// The line goes through debug, so it appears only when type 1 passes the
						// mask.
						debug("    " + com.ms.vjsharp.lang.ObjectImpl.getClass(referent).getName() + "@" + referent.GetHashCode());
					}
				}

				//
				// Dump the class counts.
				//
				if (forceCheckForSuspectClasses)
				{
					ForwardIterator iterator;

					//
					// Save off the previous sorted set
					//
					OrderedSet oldSortedTraceables = null;
					// The first table creates the sorted set. Later tables copy the old set with
					// MemberwiseClone and then clear it, and the copy is read for the delta
					// column.
					if (sortedTraceables == null)
					{
						sortedTraceables = new OrderedSet(new PairNameComparator());
					}
					else
					{
						oldSortedTraceables = ((OrderedSet) sortedTraceables.MemberwiseClone());
						sortedTraceables.clear();
					}

					//
					// Sort the use of each class.
					//
					iterator = suspectClasses.start();
					// Counts consecutive identical Class entries as the iterator returns them;
					// when a different one appears, the finished run is added as a pair of simple
					// class name and count.
					Object tempObj = iterator.get();
					System.Int32 count = 1;
					while (iterator.hasMoreElements())
					{

						Object tempObj2 = iterator.nextElement();

						if (tempObj == tempObj2)
						{
							count = count + 1;
						}
						else
						{
							sortedTraceables.add(new Pair(getSimpleClassName((java.lang.Class) tempObj), count));
							tempObj = tempObj2;
							count = 1;
						}
					}

					ForwardIterator oldSortedTraceableIterator = null;
					Pair oldTraceables = null;
					System.String oldTraceablesName = null;
					// Places a second iterator on the previous table's first pair. It is walked
					// forward in step with the current table, which relies on both sets being
					// ordered by name through PairNameComparator.
					if (oldSortedTraceables != null)
					{
						oldSortedTraceableIterator = oldSortedTraceables.start();
						oldTraceables = (Pair) oldSortedTraceableIterator.get();

						System.Object oldTraceablesFirst = oldTraceables.first;
						oldTraceablesName = ((System.String) oldTraceablesFirst);
					}

					java.lang.System.@out.println(" Class Name                               Current    Delta");
					java.lang.System.@out.println(" --------------------------------------- ---------  ----------");

					java.text.NumberFormat numberFormat = java.text.NumberFormat.getNumberInstance();
					// Walks the current table in name order and prints one aligned row per class.
					iterator = sortedTraceables.start();
					while (iterator.hasMoreElements())
					{
						Pair currentPair = (Pair) iterator.get();
						System.Object currentPairFirst = currentPair.first;
						System.String currentName = ((System.String) currentPairFirst);

						// -1 marks a class with no match in the previous table.
						System.Int32 lastCount = - 1;
						if (currentName.Equals(oldTraceablesName))
						{
							Object oldTraceablesSecond = oldTraceables.second;
							lastCount = (System.Int32)oldTraceablesSecond;
						}
						else if (oldSortedTraceableIterator != null)
						{
							// Advances the old table while the current name sorts after the old
							// name and stops at an exact match. This merges two name-sorted lists;
							// the old iterator is never reset, so it only moves forward.
							while (oldSortedTraceableIterator.hasMoreElements() && System.String.CompareOrdinal(currentName, oldTraceablesName) > 0)
							{
								Object oldSortedTraceableIteratorNext = oldSortedTraceableIterator.nextElement();
								oldTraceables = (Pair) oldSortedTraceableIteratorNext;

								System.Object oldTraceablesFirst = oldTraceables.first;
								oldTraceablesName = ((System.String) oldTraceablesFirst);

								if (oldTraceablesName.Equals(currentName))
								{
									Object oldTraceablesSecond = oldTraceables.second;
									lastCount = (System.Int32)oldTraceablesSecond;

									break;
								}
							}
						}

						// Dot leaders start with one space after odd-length names and two after
						// even ones, so the dots land on the same column parity before the cut to
						// 40 characters. For example, "Foo" becomes "Foo . . ." and "Bars" becomes
						// "Bars  . . .", with both first dots on an even column.
						if (currentName.Length % 2 > 0)
						{
							currentName = currentName + " . . . . . . . . . . . . . . . . . . . . . . . . . . . . . . . ";
						}
						else
						{
							currentName = currentName + "  . . . . . . . . . . . . . . . . . . . . . . . . . . . . . . . ";
						}
						currentName = currentName.Substring(0, 40);

						System.Object currentPairSecond = currentPair.second;
						System.Int32 currentCount = ((System.Int32) currentPairSecond);

						// A missing previous count (-1, or 0) makes the delta equal the current
						// count. For example, 12 now after 9 before gives 3, and 12 with no
						// earlier row gives 12.
						System.Int32 delta = 0;
						if (lastCount > 0)
						{
							delta = currentCount - lastCount;
						}
						else
						{
							delta = currentCount;
						}

						System.String currentCountString = numberFormat.format(currentCount) + ("              ");
						// Counts are padded with spaces and cut to 10 characters, or to 9 when the
						// delta is negative, so the minus sign in the delta column does not push
						// the row out of line.
						if (delta < 0)
						{
							currentCountString = currentCountString.Substring(0, 9);
						}
						else
						{
							currentCountString = currentCountString.Substring(0, 10);
						}

						System.String deltaString = numberFormat.format(delta) + ("              ");
						deltaString = deltaString.Substring(0, 10);

						java.lang.System.@out.println(" " + currentName + "   " + currentCountString + " " + deltaString);

						iterator.advance();
					}
					java.lang.System.@out.println(" ");
				}
			}

			debug(methodName + ": end *********************************");
		}

		public static System.Int32 getAdvancedRenderState()
		{
			return advanceRenderState;
		}

		/// <summary>The registry key for Renvonix Help stuff.</summary>
		/// <returns>the RegistryKey obj for the key</returns>
		public static RegistryKey getRenvonixHelpRegistryKeyFromLocalMachine(System.Boolean @readonly)
		{
			// Opens the Help subkey under HKEY_LOCAL_MACHINE without creating it, so the result
			// can be null when the key is absent.
			return Registry.LOCAL_MACHINE.getSubKey(RENVONIX_HELP_REGISTRY_KEY_PATH, @readonly);
		}

		/// <summary>
		/// The registry key for Renvonix Inc functionality. The key is created if it does not exist yet.
		/// </summary>
		/// <returns>the RegistryKey obj for the key.  Throws if the retrieval or creation failed.</returns>
		public static RegistryKey getRenvonixIncRegistryKeyFromLocalMachine(System.Boolean @readonly)
		{
			// The key is opened first and created only when that returns null. createSubKey takes
			// no readonly flag, so a freshly created key is returned whatever the argument was,
			// and a null from creation becomes a java.lang.Exception with a localized message.
			RegistryKey renvonixIncK = Registry.LOCAL_MACHINE.getSubKey(RENVONIX_INC_KEY_PATH, @readonly);
			if (renvonixIncK != null)
			{
				return renvonixIncK;
			}
			else
			{
				renvonixIncK = Registry.LOCAL_MACHINE.createSubKey(RENVONIX_INC_KEY_PATH);
				if (renvonixIncK == null)
				{
					throw new java.lang.Exception(com.renvonix.executive.locale.LString.getLocalizedString("CORE_COULD_NOT_GET_4"));
				}
				return renvonixIncK;
			}
		}

		/// <summary>The registry key for the authoring stuff.</summary>
		/// <returns>the RegistryKey obj for the key.  Throws if the retrieval or creation failed.</returns>
		public static RegistryKey getRenvonixRegistryKeyFromCurrentUser(System.Boolean @readonly)
		{
			// Same open-or-create pattern under HKEY_CURRENT_USER, using the possibly appended
			// RENVONIX_REGISTRY_KEY_PATH.
			RegistryKey workRegK = Registry.CURRENT_USER.getSubKey(RENVONIX_REGISTRY_KEY_PATH, @readonly);
			if (workRegK != null)
			{
				return workRegK;
			}
			else
			{
				workRegK = Registry.CURRENT_USER.createSubKey(RENVONIX_REGISTRY_KEY_PATH);
				if (workRegK == null)
				{
					throw new java.lang.Exception(com.renvonix.executive.locale.LString.getLocalizedString("CORE_COULD_NOT_GET"));
				}
				return workRegK;
			}
		}

		/// <summary>The registry key for the authoring stuff.</summary>
		/// <returns>the RegistryKey obj for the key.  Throws if the retrieval or creation failed.</returns>
		public static RegistryKey getRenvonixRegistryKeyFromLocalMachine(System.Boolean @readonly)
		{
			// Same pattern under HKEY_LOCAL_MACHINE; allowBreakpoints reaches the key through
			// here, so calling it can create the key.
			RegistryKey renvonixK = Registry.LOCAL_MACHINE.getSubKey(RENVONIX_REGISTRY_KEY_PATH, @readonly);
			if (renvonixK != null)
			{
				return renvonixK;
			}
			else
			{
				renvonixK = Registry.LOCAL_MACHINE.createSubKey(RENVONIX_REGISTRY_KEY_PATH);
				if (renvonixK == null)
				{
					throw new java.lang.Exception(com.renvonix.executive.locale.LString.getLocalizedString("CORE_COULD_NOT_GET_2"));
				}
				return renvonixK;

			}
		}

		/// <summary>The folder where the server keeps its users' data (users, domains, mail): the
		/// product's common application-data folder.</summary>
		public static System.String getUserDirectoryPath()
		{
			return getCommonAppDataDirectoryPath();
		}

		public static System.String getCommonAppDataDirectoryPath()
		{
			// Resolved once and cached in the static field; later calls return the cached path
			// without asking the shell or touching the disk.
			if (commonAppDataDirectoryPath == null)
			{
				try
				{
					System.Text.StringBuilder appDataPath = new System.Text.StringBuilder(MAX_PATH);
					// SHGetFolderPath returns 0 (S_OK) on success and fills the buffer; any other
					// result leaves the field null, so the fallback below applies.
					if (0 == SHGetFolderPath(0, CSIDL_COMMON_APPDATA, 0, 0, appDataPath))
					{
						commonAppDataDirectoryPath = appDataPath.ToString();
					}
				}
				catch (System.Exception exception)
				{
					// An exception from the native call is logged, and the home-directory fallback
					// below is used.
					logException(exception);
				}

				if (commonAppDataDirectoryPath == null)
				{
					// With this fallback, the product subfolder ends up under the installation's
					// home folder.
					commonAppDataDirectoryPath = getHomeDirectoryPath();
				}

				// Every common-data subfolder (Lang, System Files, Tutorials) sits under this
				// "Renvonix Design" folder and is created on first use.
				commonAppDataDirectoryPath = new System.IO.FileInfo(commonAppDataDirectoryPath + "\\Renvonix Design").FullName;
				// FullName normalises the joined path, and checkDirectory creates the folder if it
				// is absent. For example, a shell result of D:\Shared yields D:\Shared\ plus the
				// product folder name.
				commonAppDataDirectoryPath = checkDirectory(commonAppDataDirectoryPath);
			}
			return commonAppDataDirectoryPath;
		}

		/// <summary>The installation's home folder, from the HomeDirectory value of the program's
		/// local machine key, or c:\Renvonix when it is not set, written with this system's separator
		/// as the paths that the callers join to it are.</summary>
		public static System.String getHomeDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				if (homeDirectoryPath == null)
				{
					// Always reads DEFAULT_RENVONIX_REG_KEY_PATH, not the appended path, and never
					// creates the key; a missing key or HomeDirectory value leaves the default.
					RegistryKey key = Registry.LOCAL_MACHINE.getSubKey(DEFAULT_RENVONIX_REG_KEY_PATH, true);
					object home = (key != null) ? key.getValue("HomeDirectory") : null;
					// The default literal uses backslashes; Replace swaps them for the platform
					// separator so that later joins with DirectorySeparatorChar stay consistent.
					// On Windows the text is unchanged.
					homeDirectoryPath = (home != null) ? home.ToString() : DEFAULT_HOME_DIRECTORY_PATH.Replace('\\', System.IO.Path.DirectorySeparatorChar);
				}
				return homeDirectoryPath;
			}
		}

		/// <summary>The help folder named by the Path value of the help key, or null when help is
		/// not installed.</summary>
		public static System.String getHelpDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				// A null result is not cached: while the Path value is missing, each call reads
				// the registry again.
				if (helpDirectoryPath == null)
				{
					RegistryKey key = getRenvonixHelpRegistryKeyFromLocalMachine(true);
					object path = (key != null) ? key.getValue("Path") : null;
					helpDirectoryPath = (path != null) ? path.ToString() : null;
				}
				return helpDirectoryPath;
			}
		}

		/// <summary>Returns the directory where the language properties are located.  This is
		/// actually a path constructed from the Renvonix standard installation directory.</summary>
		public static System.String getLanguageDirectory()
		{
			lock (typeof(ApplicationContext))
			{
				// This is home\Program\Lang, a different folder from getResourcesDirectoryPath,
				// which sits under the common application-data folder.
				return getHomeDirectoryPath() + System.IO.Path.DirectorySeparatorChar + DIR_PROGRAM + System.IO.Path.DirectorySeparatorChar + DIR_LANGUAGE;
			}
		}

		/// <summary>
		/// Not cached: each call asks the shell again and calls Directory.CreateDirectory, which
		/// also creates missing parents and does nothing when the folder already exists.
		/// </summary>
		public static System.String getLocalProfileDataPath()
		{
			System.String appDataPath = null;
			try
			{
				System.Text.StringBuilder temp = new System.Text.StringBuilder(MAX_PATH);
				Int32 hr = SHGetFolderPath(0, CSIDL_LOCAL_APPDATA, 0, 0, temp);
				// A non-zero HRESULT is turned into an exception, so shell failures and native
				// exceptions share the catch below.
				if (hr != 0)
				{
					throw new System.Exception();
				}
				appDataPath = temp.ToString();

			}
			catch (System.Exception exception)
			{
				// The fallback is home\Users\<local user name>, with the name taken from the OS
				// adapter's local user.
				User user = OSAdapter.getSingleton().getLocalUser();
				appDataPath = getHomeDirectoryPath() + System.IO.Path.DirectorySeparatorChar + "Users" + System.IO.Path.DirectorySeparatorChar + user.getUserName();
			}
			System.IO.Directory.CreateDirectory(appDataPath);
			return appDataPath;
		}

		public static System.String getLocalProfileProductDataPath()
		{
			// Appends the product subfolder and creates it if needed; checkDirectory hands back
			// the path without a trailing separator.
			System.String appDataPath = getLocalProfileDataPath() + System.IO.Path.DirectorySeparatorChar + "Renvonix Design";

			return checkDirectory(appDataPath);
		}

		/// <summary>
		/// This gets the My Documents path
		/// </summary>
		/// <returns>The path to the My Documents directory.</returns>
		public static System.String getMyDocumentsDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				// Resolved once; a failing shell call falls back to the home directory.
				if (myDocumentsDirectoryPath == null)
				{
					try
					{
						System.Text.StringBuilder myDocuments = new System.Text.StringBuilder(MAX_PATH);
						if (0 != SHGetFolderPath(0, CSIDL_PERSONAL, 0, 0, myDocuments))
						{
							throw new System.Exception();
						}
						myDocumentsDirectoryPath = myDocuments.ToString();
					}
					catch (System.Exception exception)
					{
						//everything is null, use home dir
						myDocumentsDirectoryPath = getHomeDirectoryPath();
					}

					//strip trailing "\" if there is one
					if (myDocumentsDirectoryPath.EndsWith("\\"))
					{
						// Strips a single trailing backslash; for example, a root such as D:\
						// becomes D:.
						myDocumentsDirectoryPath = myDocumentsDirectoryPath.Substring(0, myDocumentsDirectoryPath.Length - 1);
					}
				}

				return myDocumentsDirectoryPath;
			}
		}

		/// <summary>Returns the program directory of the Renvonix installation.</summary>
		public static System.String getProductDirectory()
		{
			lock (typeof(ApplicationContext))
			{
				return getHomeDirectoryPath() + System.IO.Path.DirectorySeparatorChar + DIR_PROGRAM;
			}
		}

		/// <summary>Returns the directory where the language properties are located.  This is
		/// located in the common application data directory.</summary>
		public static System.String getResourcesDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				if (resourcesDirectoryPath == null)
				{
					// The common-data folder plus Lang, normalised, created on the first call and
					// then cached.
					resourcesDirectoryPath = new System.IO.FileInfo(System.IO.Path.Combine(getCommonAppDataDirectoryPath(), DIR_LANGUAGE)).FullName;
					resourcesDirectoryPath = checkDirectory(resourcesDirectoryPath);
				}

				return resourcesDirectoryPath;
			}
		}

		public static System.String getRoamingProfileDataPath()
		{
			lock (typeof(ApplicationContext))
			{
				// The roaming application-data folder, or the home directory on failure, created
				// if absent and cached in appPathDirectoryPath.
				if (appPathDirectoryPath == null)
				{
					try
					{
						System.Text.StringBuilder appData = new System.Text.StringBuilder(MAX_PATH);
						if (0 != SHGetFolderPath(0, CSIDL_APPDATA, 0, 0, appData))
						{
							throw new System.Exception();
						}
						appPathDirectoryPath = appData.ToString();
					}
					catch (System.Exception exception)
					{
						//everything is null, use home dir
						appPathDirectoryPath = getHomeDirectoryPath();
					}
					appPathDirectoryPath = checkDirectory(appPathDirectoryPath);
				}

				return appPathDirectoryPath;
			}
		}

		public static System.String getRoamingProfileProductDataPath()
		{
			lock (typeof(ApplicationContext))
			{
				// This local shadows the static appPathDirectoryPath, so building the product path
				// leaves the cached roaming path unchanged; the product path itself is rebuilt and
				// checked on every call.
				System.String appPathDirectoryPath = getRoamingProfileDataPath() + System.IO.Path.DirectorySeparatorChar + "Renvonix Design";
				appPathDirectoryPath = checkDirectory(appPathDirectoryPath);
				return appPathDirectoryPath;
			}
		}

		public static System.String getServerHelpUrl()
		{
			// Read from the Configurator's properties, not from this class's registry keys.
			return Configurator.getSingleton().getProperty("HelpURL");
		}

		/// <summary>
		/// Returns the class name after the last dot and the identity hash code; for example, a
		/// java.util.Vector gives "Vector : 1234". Arrays also show their first-dimension length in
		/// brackets.
		/// </summary>
		public static System.String getShortClassNameAndHash(System.Object obj)
		{
			if (obj == null)
			{
				return "null : 0";
			}

			System.String fullName = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();

			// LastIndexOf returns -1 when there is no dot, so Substring(0) keeps the whole name.
			System.Int32 lastDot = fullName.LastIndexOf(".");

			System.String className = fullName.Substring(lastDot + 1);
			if (obj is System.Array)
			{
				System.Int32 len = ((System.Array) obj).GetLength(0);
				// identityHashCode ignores any overridden hashCode, so the printed number
				// identifies the object instance.
				return className + "[" + len + "] : " + java.lang.System.identityHashCode(obj) + ")";
			}
			else
			{
				return className + " : " + java.lang.System.identityHashCode(obj);
			}
		}

		/// <summary>
		/// Same short-name rule as getShortClassNameAndHash, without the hash; null gives "null".
		/// </summary>
		public static System.String getShortClassName(System.Object obj)
		{
			if (obj == null)
			{
				return "null";
			}

			System.String fullName = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();

			System.Int32 lastDot = fullName.LastIndexOf(".");

			return fullName.Substring(lastDot + 1);
		}

		/// <summary>
		/// These boxing overloads convert the value to text with ToString and delegate to the
		/// String overload; the prefixString overloads below follow the same pattern.
		/// </summary>
		public static System.String padString(System.Double target, System.Int32 targetLength)
		{
			return padString(new java.lang.Double(target), targetLength);
		}

		public static System.String padString(java.lang.Double target, System.Int32 targetLength)
		{
			return padString(target.ToString(), targetLength);
		}

		public static System.String padString(System.Int32 target, System.Int32 targetLength)
		{
			return padString(new java.lang.Integer(target), targetLength);
		}

		public static System.String padString(java.lang.Integer target, System.Int32 targetLength)
		{
			return padString(target.ToString(), targetLength);
		}

		public static System.String padString(System.Boolean target, System.Int32 targetLength)
		{
			return padString(new java.lang.Boolean(target), targetLength);
		}

		public static System.String padString(java.lang.Boolean target, System.Int32 targetLength)
		{
			return padString(target.ToString(), targetLength);
		}

		/// <summary>Pads to the right, so, the string is pushed to the left hand side.</summary>
		public static System.String padString(System.String target, System.Int32 targetLength)
		{
			// The padding is cut from this literal of spaces, so the amount needed, targetLength
			// minus the text length, must not exceed the literal's length.
			System.String padAmount = "                                                                           ";
			if (target == null)
			{
				target = "null";
			}

			// Text that is too long keeps targetLength - 3 characters plus "...", so the result is
			// still exactly targetLength characters long; for example, "abcdefgh" at 6 gives
			// "abc...". targetLength must be at least 3 on this path.
			if (target.Length > targetLength)
			{
				return target.Substring(0, targetLength - 3) + "...";
			}
			if (target.Length < targetLength)
			{
				// For example, "ab" at 5 gives "ab" followed by three spaces.
				System.Int32 padFactor = targetLength - target.Length;
				return target + padAmount.Substring(0, padFactor);
			}
			return target;
		}

		//~ Formatters -------------------------------------------------------------

		/// <summary>
		/// Gives a string of target right formatted (right justified) with a leading string to pad it out.
		/// </summary>
		public static System.String formatNumber(System.Double target, System.Int32 numBehindDecimal, System.Int32 totalLength)
		{
			// Setting both the minimum and maximum fraction digits gives exactly numBehindDecimal
			// places, and the text is then right-aligned. For example, 7 with 0 places and length
			// 3 gives "  7"; the default number instance may add grouping separators, as in 1,234.
			java.text.NumberFormat nf = java.text.NumberFormat.getNumberInstance();
			nf.setMaximumFractionDigits(numBehindDecimal);
			nf.setMinimumFractionDigits(numBehindDecimal);
			System.String str = nf.format(target);
			return prefixString(str, totalLength);
		}

		public static System.String prefixString(System.Double target, System.Int32 targetLength)
		{
			return prefixString(new java.lang.Double(target), targetLength);
		}

		public static System.String prefixString(java.lang.Double target, System.Int32 targetLength)
		{
			return prefixString(target.ToString(), targetLength);
		}

		public static System.String prefixString(System.Int32 target, System.Int32 targetLength)
		{
			return prefixString(new java.lang.Integer(target), targetLength);
		}

		public static System.String prefixString(java.lang.Integer target, System.Int32 targetLength)
		{
			return prefixString(target.ToString(), targetLength);
		}

		public static System.String prefixString(System.Boolean target, System.Int32 targetLength)
		{
			return prefixString(new java.lang.Boolean(target), targetLength);
		}

		public static System.String prefixString(java.lang.Boolean target, System.Int32 targetLength)
		{
			return prefixString(target.ToString(), targetLength);
		}

		/// <summary>Pads left, so pushes characters to the right.</summary>
		public static System.String prefixString(System.String target, System.Int32 targetLength)
		{
			System.String padAmount = "                                                                           ";
			if (target == null)
			{
				target = "null";
			}

			// Truncation works as in padString; only the side the spaces go on differs, so "ab" at
			// 5 gives three spaces and then "ab".
			if (target.Length > targetLength)
			{
				return target.Substring(0, targetLength - 3) + "...";
			}
			if (target.Length < targetLength)
			{
				System.Int32 padFactor = targetLength - target.Length;
				return padAmount.Substring(0, padFactor) + target;
			}
			return target;
		}

		public static System.String getColorComponentString(System.Int32 ARGBColorInt)
		{
			// Each of the four components returned by ColorScheme is right-aligned in three
			// columns, so 255, 0, 12 and 128 print as "(255,  0, 12,128)".
			System.Int32[] argb = ColorScheme.getARGBComponentsFromInt(ARGBColorInt);
			String result = "(";
			result += formatNumber(argb[0], 0, 3) + ",";
			result += formatNumber(argb[1], 0, 3) + ",";
			result += formatNumber(argb[2], 0, 3) + ",";
			result += formatNumber(argb[3], 0, 3) + ")";
			return result;
		}

		public static System.String getColorComponentString(Color wfcColor)
		{
			String result = "(";
			// Same layout, with only red, green and blue.
			result += formatNumber(wfcColor.getRed(), 0, 3) + ",";
			result += formatNumber(wfcColor.getGreen(), 0, 3) + ",";
			result += formatNumber(wfcColor.getBlue(), 0, 3) + ")";
			return result;
		}

		/// <summary>
		/// Gets the system singleton. It must be initialized before this method is called.
		///
		/// @see com.renvonix.utils.ApplicationContext#initializeClass(ProblemReporter)
		/// </summary>
		public static ApplicationContext getSingleton()
		{
			// Runs under the type lock. The assertion receives false when no singleton exists; if
			// it returns, the field is returned as it stands.
			lock (typeof(ApplicationContext))
			{
				System.Boolean asserted;
				if (singleton == null)
				{
					asserted = false;
				}
				else
				{
					asserted = true;
				}
				ErrorHandling.assert(asserted, "ApplicationContext has not been initialized");
				return singleton;
			}
		}

		/// <summary>Returns the directory where the system files are located.  This is
		/// located in the common application data directory.</summary>
		public static System.String getSystemFilesDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				if (systemFilesDirectoryPath == null)
				{
					// The common-data folder plus System Files, created and cached on the first
					// call.
					systemFilesDirectoryPath = new System.IO.FileInfo(System.IO.Path.Combine(getCommonAppDataDirectoryPath(), DIR_SYSTEM_FILES)).FullName;
					systemFilesDirectoryPath = checkDirectory(systemFilesDirectoryPath);
				}
				return systemFilesDirectoryPath;
			}
		}

		/// <summary>
		/// Returns the directory where temporary stuff should be located.
		/// For High Integrity conversion, this property should be completely determined from the properties file 
		/// and not constructed by the system.
		/// </summary>
		public static System.String getTempDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				if (tempDirectoryPath == null)
				{
					// DirectoryName is the parent of the local profile data folder, so Temp
					// becomes a sibling of that folder; for example, parent\Local gives
					// parent\Temp.
					System.IO.FileInfo tempDirFile = new System.IO.FileInfo(getLocalProfileDataPath());
					tempDirectoryPath = tempDirFile.DirectoryName + System.IO.Path.DirectorySeparatorChar + DIR_TEMP;
					// The return value is discarded, so the cached path is the one built above.
					checkDirectory(tempDirectoryPath);
				}
				return tempDirectoryPath;
			}
		}

		/// <summary>Returns the directory where the tutorial scripts are.</summary>
		public static System.String getTutorialDirectoryPath()
		{
			lock (typeof(ApplicationContext))
			{
				if (tutorialDirectoryPath == null)
				{
					// The common-data folder plus Tutorials, created and cached on the first call.
					tutorialDirectoryPath = new System.IO.FileInfo(System.IO.Path.Combine(getCommonAppDataDirectoryPath(), DIR_TUTORIALS)).FullName;
					tutorialDirectoryPath = checkDirectory(tutorialDirectoryPath);
				}

				return tutorialDirectoryPath;
			}
		}

		/// <summary>Initializes the static singleton using a delegate.</summary>
		public static void  initializeClass(ProblemReporter problemReporter)
		{
			// Echoes log lines to System.out by default.
			initializeClass(problemReporter, true);
		}

		/// <summary>Initializes the static singleton using a delegate. If "echo
		/// log output to System.out" is disabled, then note that ApplicationContext 
		/// will continue to redirect System.out and System.Err.
		/// </summary>
		public static void  initializeClass(ProblemReporter problemReporter, System.Boolean echoLogToSystemOut)
		{
			// The whole setup runs under the type lock, so isClassInitialized and getSingleton on
			// other threads wait until it has finished.
			lock (typeof(ApplicationContext))
			{
				System.Boolean asserted;
				if (singleton != null)
				{
					asserted = false;
				}
				else
				{
					asserted = true;
				}
				// A second call fails this assertion; terminate must clear the singleton before
				// the class can be initialized again.
				ErrorHandling.assert(asserted, "ApplicationContext has already been initialized");

				// Order: the constructor redirects the streams, initializeContext creates the
				// thread pool and audio processor and logs the version, and only then is the
				// reporter initialized and both monitors registered.
				singleton = new ApplicationContext(problemReporter, echoLogToSystemOut);
				singleton.initializeContext();

				problemReporter.initialize();

				ApplicationMonitor.getSingleton().registerMonitorable(singleton.logMonitor);
				ApplicationMonitor.getSingleton().registerMonitorable(singleton.performanceMonitor);
			}
		}

		/// <returns> True if the class has been initialized.
		/// @see initialize()
		/// @see getSingleton()
		/// </returns>
		public static System.Boolean isClassInitialized()
		{
			lock (typeof(ApplicationContext))
			{
				System.Boolean isInitialized;
				if (singleton == null)
				{
					isInitialized = false;
				}
				else
				{
					isInitialized = true;
				}
				return isInitialized;
			}
		}

		/// <returns> True if the Help Path has been set in the registry.
		/// @see initialize()
		/// @see getSingleton()
		///
		/// @deprecated "Use Client Configurator.isHelpAvailable"
		/// </returns>
		public static System.Boolean isHelpAvailable()
		{
			lock (typeof(ApplicationContext))
			{
				System.String helpPath = getHelpDirectoryPath();

				if (helpPath == null)
				{
					return false;
				}
				// A Path value that is empty or only whitespace also counts as help not being
				// installed.
				if (helpPath.Trim().Length == 0)
				{
					return false;
				}
				return true;
			}
		}

		/// <returns> True if the process is terminating.
		/// @see getSingleton()
		/// </returns>
		public static System.Boolean isTerminating()
		{
			lock (typeof(ApplicationContext))
			{
				// With no singleton, either before initialization or after terminate, this reports
				// true.
				return (singleton != null ? singleton.done : true);
			}
		}

		/// <summary>Logs the message through the current problem reporter.</summary>
		public static void  log(System.String message)
		{
			// Unlike the level helpers, this goes straight to the reporter and bypasses logMask,
			// the log monitor and the echo.
			if (!isClassInitialized())
			{
				defaultProblemReporter.log(message);
				return ;
			}
            getSingleton().getProblemReporter().log(message);
		}

		/// <summary>Logs the exception to the current output stream.</summary>
		public static void  logException(java.lang.Throwable exception)
		{
			// Falls back to the static default reporter when no context exists; the other
			// logException and report overloads behave the same way.
			if (!isClassInitialized())
			{
				defaultProblemReporter.logException(exception);
				return ;
			}
            getSingleton().getProblemReporter().logException(exception);
		}

		/// <summary>Logs the exception to the current output stream.</summary>
		public static void  logException(System.Exception exception)
		{
			if (!isClassInitialized())
			{
				defaultProblemReporter.logException(exception);
				return ;
			}
            getSingleton().getProblemReporter().logException(exception);
		}

		/// <param name="message">
		/// @see ApplicationContext#log(String)
		/// </param>
		public static void  logProfiling(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 256 is an extended bit that only setExtendedLogging sets; setLogLevel keeps it
			// when the level changes.
			getSingleton().log(256, message);
		}

		/// <param name="message">
		/// @see ApplicationContext#trace(String)
		/// </param>
		public static void  logReplication(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 64 passes only while REPLICATION extended logging is on.
			getSingleton().log(64, message);
		}

		/// <param name="message">
		/// @see ApplicationContext#trace(String)
		/// </param>
		public static void  logRepository(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 128 passes only while REPOSITORY extended logging is on.
			getSingleton().log(128, message);
		}

		/// <param name="message">
		/// @see ApplicationContext#debug(String)
		/// </param>
		public static void  logVerbose(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// Type 32 is added to the mask only by the VERBOSE level.
			getSingleton().log(32, message);
		}

		/// <summary>Sends a report to the current delegated problem reporter.</summary>
		public static void  report(java.lang.Throwable exception)
		{
			if (!isClassInitialized())
			{
				defaultProblemReporter.report(exception);
				return ;
			}
            getSingleton().getProblemReporter().report(exception);
		}

		/// <summary>Sends a report to the current delegated problem reporter.</summary>
		public static void  report(System.Exception exception)
		{
			if (!isClassInitialized())
			{
				defaultProblemReporter.report(exception);
				return ;
			}
            getSingleton().getProblemReporter().report(exception);
		}

		/// <summary>Sends a report to the current delegated problem reporter.</summary>
		public static void  report(java.lang.Throwable exception, System.Boolean hintToConfirm, System.Boolean hintToAbort)
		{
			if (!isClassInitialized())
			{
				defaultProblemReporter.report(exception, hintToConfirm, hintToAbort);
				return ;
			}
            // The confirm and abort hints are passed through unchanged for the reporter to
            // interpret.
            getSingleton().getProblemReporter().report(exception, hintToConfirm, hintToAbort);
		}

		/// <summary>Sends a report to the current delegated problem reporter.</summary>
		public static void  report(System.Exception exception, System.Boolean hintToConfirm, System.Boolean hintToAbort)
		{
			if (!isClassInitialized())
			{
				defaultProblemReporter.report(exception, hintToConfirm, hintToAbort);
				return ;
			}
            getSingleton().getProblemReporter().report(exception, hintToConfirm, hintToAbort);
		}

		public static void  setAdvancedRenderState(System.Int32 targetVal)
		{
			advanceRenderState = targetVal;
		}

		/// <summary>Sets the server help location.</summary>
		public static void  setServerHelpLocation(System.String helpURL)
		{
			serverHelpLocation = helpURL;
		}

		/// <summary>Calls the destructor for this class (singleton).</summary>
		public static void  terminate()
		{
			// Not under the type lock. destruct runs first, so isTerminating is already true
			// through done while shutdown runs, and clearing the field afterwards keeps it true.
			if (singleton != null)
			{
				singleton.destruct();
				singleton = null;
			}
		}

		/// <param name="message">
		/// @see ApplicationContext#log(String)
		/// </param>
		public static void  trace(System.String message)
		{
			if (!isClassInitialized())
			{
				java.lang.System.@out.println(message);
				return ;
			}
			// LOG_LEVEL_VERBOSE (4) is used here as a message type; bit 4 is set by the TRACE,
			// DEBUG and VERBOSE levels, so trace lines pass at those three.
			getSingleton().log(LOG_LEVEL_VERBOSE, message);
		}

		/// <summary>
		/// Keeps the system awake while any caller has asked for it. Example: A disables, giving
		/// {A}, and the required flags are set; B disables, giving {A, B}, with no call; A enables,
		/// giving {B}, with no call; B enables, the set empties and ES_CONTINUOUS alone clears the
		/// requirement. Errors are swallowed.
		/// </summary>
		public void  enableSystemSleeping(System.Object callerID, System.Boolean enable)
		{
			lock (this)
			{
				try
				{
					System.Boolean wasEmpty = enableSleepingCallerSet.isEmpty();

					if (enable)
					{
						// Removing an id that is not in the set leaves it unchanged, so repeated
						// enables cause no state change.
						enableSleepingCallerSet.remove(callerID);
					}
					else
					{
						enableSleepingCallerSet.put(callerID);
					}

					System.Boolean nowEmpty = enableSleepingCallerSet.isEmpty();

					if (!wasEmpty && nowEmpty != false)
					{
						// ES_CONTINUOUS without the other flags clears the continuous requirement
						// set earlier.
						SetThreadExecutionState(ES_CONTINUOUS);
						trace("ApplicationContext: System sleeping is enabled");
					}
					else if (wasEmpty && !nowEmpty)
					{
						// Continuous together with the system- and display-required flags keeps
						// both awake until cleared.
						SetThreadExecutionState((ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED));
						trace("ApplicationContext: System sleeping is disabled");
					}
				}
				catch (System.Exception t)
				{
					//ignore errors. Any error here is most likely due to Windows being deficient
				}
			}
		}

		public AudioProcessor getAudioProcessor()
		{
			return audioProcessor;
		}

		/// <summary>Gets the auditor of the system.</summary>
		public Auditor getAuditor()
		{
			return auditor;
		}

		/// <summary>
		/// Created lazily under the instance lock, so each context has at most one Clock per
		/// period; destruct terminates only the clocks that were actually created.
		/// </summary>
		public Clock getClock15()
		{
			lock (this)
			{
				if (clock15 == null)
				{
					// Argument 15000; getClock5 and getClockPoint2 pass 5000 and 200.
					clock15 = new Clock(15000);
				}
				return clock15;
			}
		}

		public Clock getClock5()
		{
			lock (this)
			{
				if (clock5 == null)
				{
					clock5 = new Clock(5000);
				}
				return clock5;
			}
		}

		public Clock getClockPoint2()
		{
			lock (this)
			{
				if (clockPoint2 == null)
				{
					clockPoint2 = new Clock(200);
				}
				return clockPoint2;
			}
		}

		public System.Int32 getExtendedLogging()
		{
			// 448 is 64 + 128 + 256, the replication, repository and profiling bits.
			return (logMask & 448);
		}

		/// <summary>Loads a file resource from the class loader using the same rules as java.lang.Class.getResourceAsStream.</summary>
		public java.io.InputStream getFileResourceAsStream(System.String name)
		{
			//
			// Fix the name.
			//
			name = name.Replace('\\', '/');

			//
			// Load the object file.
			//
			java.io.InputStream resourceStream;

			// Backslashes were turned into slashes above, so data\a.txt is looked up as
			// data/a.txt. A null class loader means the system loader is asked instead, and a
			// missing resource comes back as null.
			java.lang.ClassLoader classLoader = com.ms.vjsharp.lang.ObjectImpl.getClass(this).getClassLoader();
			if (classLoader == null)
			{
				resourceStream = java.lang.ClassLoader.getSystemResourceAsStream(name);
			}
			else
			{
				resourceStream = classLoader.getResourceAsStream(name);
			}

			return resourceStream;
		}

		/// <summary>Gets the notifier that is signalled when the application is idle.</summary>
		public EventNotifier getIdleNotifier()
		{
			return idleNotifier;
		}

		public System.Object getInstanceProperty(System.String name)
		{
			return instanceProperties.get(name);
		}

		/// <summary>Returns the current log level, one of LOG_LEVEL_NONE, LOG_LEVEL_ADVISORY, LOG_LEVEL_TRACE,
		/// LOG_LEVEL_DEBUG, or LOG_LEVEL_VERBOSE.</summary>
		///
		/// @see ApplicationContext#setLogLevel(int)
		public System.Int32 getLogLevel()
		{
			return logLevel;
		}

		public PerformanceMonitor getPerformanceMonitor()
		{
			return performanceMonitor;
		}

		public ProblemReporter getProblemReporter()
		{
			return problemReporter;
		}

		/// <summary>Gets the application's thread pool.</summary>
		public ThreadPool getThreadPool()
		{
			return threadPool;
		}

		/// <summary>Called by the lowest priority threads when they've waited in idle situations.</summary>
		public void  noteIdle()
		{
			idleNotifier.signalEvent();
		}

		public void  registerAutoSingleton(IAutoSingleton autoSingleton)
		{
			autoSingletons.pushBack(autoSingleton);
		}

		public void  setExtendedLogging(System.Int32 extended)
		{
			// Only the 64, 128 and 256 bits of the argument are kept; the level bits below them
			// are left untouched.
			System.Int32 oldExtended = logMask & 448;

			logMask = (logMask & ~448); //64+128+256
			logMask = logMask | (extended & 448);
			// The message is logged when the argument differs from the previous extended bits. For
			// example, 320 (256 + 64) logs "Extended logging is enabled for PROFILING and
			// REPLICATION", and all three bits give "PROFILING, REPLICATION and REPOSITORY".
			if (extended != oldExtended)
			{
				if (extended == 0)
				{
					// Type 2 is always in the mask, so this notice is logged at any level.
					log(2, "Extended logging is disabled.");
				}
				else
				{
					com.fenvovio.jgl.Array extendedStrings = new com.fenvovio.jgl.Array();
					if ((extended & 256) != 0)
					{
						extendedStrings.add("PROFILING");
					}
					if ((extended & 64) != 0)
					{
						extendedStrings.add("REPLICATION");
					}
					if ((extended & 128) != 0)
					{
						extendedStrings.add("REPOSITORY");
					}

					StringBuilder str = new StringBuilder("Extended logging is enabled for ");
					for (System.Int32 i = 0; i < extendedStrings.size(); i++)
					{
						System.Object extendedName = extendedStrings.at(i);
						System.String thisString = ((System.String) extendedName);
						str.Append(thisString);
						// size - i counts the names still to print, including this one: 1 means
						// the last name, with nothing after it; 2 means one more follows, joined
						// with " and "; anything larger adds a comma.
						switch (extendedStrings.size() - i)
						{
							case 1:
								continue;
	  
							case 2:
								str.Append(" and ");
								break;
	  
							default:
								str.Append(", ");
								break;
	  
						}
					}

					log(2, str.ToString());
				}
			}
		}

		public void  setInstanceProperty(System.String name, System.Object value)
		{
			instanceProperties.put(name, value);
		}

		public void  setLogLevel(System.Int32 logLevel)
		{
			// logMask is rebuilt from the base 26 plus the kept extended bits, so lowering the
			// level removes the bits a higher level had added.
			this.logLevel = logLevel;
			System.Int32 oldExtented = logMask & 448;
			logMask = CSIDL_APPDATA | oldExtented;
			// Each announcement's type has the sign bit set; log masks it off, leaving 2, 4, 1 or
			// 32 respectively, and the newly built mask contains that bit, so the notice is always
			// recorded. The log monitor still receives the full value.
			switch (logLevel)
			{
				case LOG_LEVEL_ADVISORY : 
					log(-2147483646, "Log level set to ADVISORY.");
					break;

				case LOG_LEVEL_TRACE : 
					logMask = logMask | 4;
					log(-2147483644, "Log level set to TRACE.");
					break;

				case LOG_LEVEL_DEBUG : 
					logMask = logMask | 5;
					log(-2147483647, "Log level set to DEBUG.");
					break;

				case LOG_LEVEL_VERBOSE : 
					logMask = logMask | 37;
					log(-2147483616, "Log level set to VERBOSE.");
					break;

				// Unknown levels keep only the base mask, as ADVISORY does, and record the number
				// that was passed.
				default : 
					log(-2147483646, "Log level set to " + logLevel + ".");
					break;

			}
		}

		public void  setRunOnExit(System.String commandLine)
		{
			runOnExit = commandLine;
		}

		/// <summary>
		/// Strips one trailing separator, then creates the folder unless something already exists
		/// at that path. FileInfo.Exists is false for directories, so Directory.Exists is the check
		/// that finds an existing folder; a file with that name also counts as existing. Null is
		/// returned unchanged, and the stripped path, not FullName, is returned.
		/// </summary>
		private static System.String checkDirectory(System.String directoryPath)
		{
			if (directoryPath != null)
			{
				if (directoryPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					directoryPath = directoryPath.Substring(0, directoryPath.Length - 1);
				}

				System.IO.FileInfo directory = new System.IO.FileInfo(directoryPath);
				if (!directory.Exists && !System.IO.Directory.Exists(directory.FullName))
				{
					System.IO.Directory.CreateDirectory(directory.FullName);
				}
			}
			return directoryPath;
		}

		private static void  cleanTraceables()
		{
			lock (traceables)
			{
				// Enumeration walks a MemberwiseClone while removals go to the original deque, so
				// removing entries does not disturb the enumerator.
				Deque traceablesCopy = ((Deque) traceables.MemberwiseClone());
				java.util.Enumeration elements = traceablesCopy.elements();
				while (elements.hasMoreElements())
				{
					com.ms.vm.WeakReference weakRef = ((com.ms.vm.WeakReference) elements.nextElement());
					if (weakRef.getReferent() == null)
					{
						traceables.remove(weakRef);
					}
				}
			}
		}

		private static System.String getSimpleClassName(java.lang.Class target)
		{
			System.String className = target.getName();
			System.Int32 lastDot = className.LastIndexOf(".");

			System.String returnValue;
			// A name with no dot is kept whole; otherwise the text after the last dot is returned.
			if (lastDot == -1 || lastDot == className.Length)
			{
				returnValue = className;
			}
			else
			{
				returnValue = className.Substring(lastDot + 1);
			}
			return returnValue;
		}

		private void  destruct()
		{
			// Set before anything else, so isTerminating turns true at once.
			done = true;

			advise("Application terminating");

			if (clock15 != null)
			{
				clock15.terminate();
			}
			if (clock5 != null)
			{
				clock5.terminate();
			}
			if (clockPoint2 != null)
			{
				clockPoint2.terminate();
			}

			// Auto-singletons are destroyed in registration order, after the clocks stop and
			// before the auditor, audio processor and thread pool.
			while (!autoSingletons.isEmpty())
			{
				IAutoSingleton autoSingleton = (IAutoSingleton) autoSingletons.popFront();
				autoSingleton.selfDestruct();
			}

			auditor.terminate();
			audioProcessor.terminate();
			// The audio processor was built on this pool, so it is stopped before the pool; 20000
			// is passed to the pool's terminate.
			threadPool.terminate(20000);

			// The original streams are restored only after the worker threads have been stopped,
			// so their last output is still logged; later printing goes to the saved streams
			// directly.
			java.lang.System.setOut(oldOutStream);
			java.lang.System.setErr(oldErrStream);

			if (problemReporter != null)
			{
				// The reporter is ended after the redirected streams have stopped feeding it.
				problemReporter.terminate();
			}

			if (runOnExit != null)
			{
				STARTUPINFO si = new STARTUPINFO();
				PROCESS_INFORMATION pi = new PROCESS_INFORMATION();
				// The command line is started as a new process while this one carries on; the
				// process information returned in pi is not read here.
				Kernel32.CreateProcess(null, runOnExit, null, null, false, 32, 0, null, si, pi);
			}
		}

		private void  initializeContext()
		{
			ApplicationContext context = this;

			// The problem reporter's handleThreadException method is registered by name as the
			// handler for thread exceptions raised through the WFC Application.
			Application.addOnThreadException(new ThreadExceptionEventHandler(problemReporter, "handleThreadException"));

			// The pool must exist before the AudioProcessor, which is given it.
			threadPool = new ThreadPool("App", MAX_IDLE_THREADS);
			audioProcessor = new AudioProcessor(threadPool);

			ProductVersion versionControl = new ProductVersion();

			// Type 2 always passes the base mask, so the version is recorded at every level.
			context.log(2, "Product version = " + versionControl.getProductVersion());
		}

		/// <param name="type">
		/// <p>Specifies the type of the entity trying to log the information.
		/// One of LOG_LEVEL_VERBOSE,LOG_LEVEL_TRACE,LOG_LEVEL_DEBUG, or LOG_LEVEL_VERBOSE.</p>
		/// </param>
		/// <param name="message">the content of the log string.</param>
		private void  log(System.Int32 type, System.String message)
		{
			lock (this)
			{
				// Clearing the sign bit lets callers tag a type with 0x80000000 without that bit
				// having to be in the mask.
				System.Int32 unsafeType = type & System.Int32.MaxValue;

				// A message passes only when every one of its bits is in logMask. With a DEBUG
				// mask of 31 (26 | 5), type 1 passes (1 & 31 = 1), but type 32 fails (32 & 31 =
				// 0).
				if ((unsafeType & logMask) == unsafeType)
				{
					problemReporter.log(message);
					logMonitor.addEvent(type, message);
					if (echoLogToSystemOut)
					{
						// Echoes to the saved stream, not to System.out, which is redirected back
						// into this method; printing there would loop.
						oldOutStream.println(message);
					}
				}
			}
		}
		/// <summary>
		/// Output stream installed as System.out or System.err; it gathers bytes into lines and
		/// hands each finished line to the context's log with its fixed type, 16 or 8.
		/// </summary>
		private class RedirectedStream:java.io.OutputStream
		{
			public RedirectedStream(ApplicationContext enclosingInstance, System.Int32 logType)
			{
				InitBlock(enclosingInstance);
				buffer = new System.Text.StringBuilder();
				this.logType = logType;
			}
			private void  InitBlock(ApplicationContext enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ApplicationContext enclosingInstance;

			private System.Int32 logType;
			private System.Text.StringBuilder buffer;

			/// <summary>Write a byte.  Calls the log method when a
			/// '\n' is seen.  This will work with '\r\n' pairs as well, since '\r' is
			/// not appended to the buffer, making it appear that they are reading 'lines'
			/// of charactes.</summary>
			/// <param name="b">character read</param>
			/// <exception cref="java.io.IOException">if the stream can not be written to.</exception>
			public override void  write(System.Int32 b)
			{
				// Locked per byte, which keeps appends and resets of the buffer consistent when
				// several threads write.
				lock (this)
				{
					switch (b)
					{

						// For example, "ab\r\n" logs "ab": the carriage return is dropped, and the
						// newline sends the line and resets the buffer. Text without a newline
						// waits in the buffer for a later one.
						case '\n':
							enclosingInstance.log(logType, buffer.ToString());
							buffer.Length = 0;
							break;

						case '\r':
							break;

						default:
							// Each byte becomes one char, so multi-byte sequences are not decoded
							// here.
							buffer.Append((char) b);
							break;

					}
				}
			}
		}
		/// <summary>
		/// Strict less-than on the ordinal order of each pair's first element as text; this is the
		/// order sortedTraceables keeps.
		/// </summary>
		public class PairNameComparator:BinaryPredicate
		{
			public virtual System.Boolean execute(System.Object first, System.Object second)
			{
				Pair firstPair = (Pair) first;
				Pair secondPair = (Pair) second;

				return System.String.CompareOrdinal(System.Convert.ToString(firstPair.first), System.Convert.ToString(secondPair.first)) < 0;
			}
		}

		/// <summary>
		/// Called with no window, token or flags; it returns 0 on success and writes the folder
		/// path into the buffer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("ShFolder.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern Int32 SHGetFolderPath(Int32 hwndOwner, Int32 nFolder, Int32 hToken, Int32 dwFlags, System.Text.StringBuilder pszPath);
	}
}
