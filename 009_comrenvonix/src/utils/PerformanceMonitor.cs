/*
 * Samples health statistics for the running process and keeps the most recent samples as
 * PerformanceEvent objects in a bounded queue. initialize records the fixed disk drives and
 * decides whether GUI resource counts and Windows PDH process counters can be read. update, called
 * with a new sequence number, gathers memory, network byte deltas, thread, disk, PDH and
 * auxiliary-counter values into one event, and query returns every queued event newer than the
 * caller's last sequence. The PDH query for this process is built lazily, checked against the
 * current process ID on each sample, and torn down and rebuilt when it stops matching. All
 * sampling and queue access is serialized on the eventQueue lock, while auxiliary counters have
 * their own lock.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using com.ms.vjsharp.@struct;
using DllLib = com.ms.dll.DllLib;
using File = com.ms.wfc.io.File;
using Kernel32 = com.ms.win32.Kernel32;
using Orb = com.renvonix.net.Orb;
using OSAdapter = com.renvonix.os.OSAdapter;
using Registrar = com.renvonix.executive.setup.Registrar;
using Registry = com.ms.wfc.app.Registry;
using RegistryKey = com.ms.wfc.app.RegistryKey;

namespace com.renvonix.utils
{
	public sealed partial class PerformanceMonitor : IMonitorable
	{
		public const string IDENTIFIER = "PerformanceMonitor";

		/// <summary>
		/// Matches the literal 100 used by update's trim loop, so the queue holds at most this many
		/// events after each update.
		/// </summary>
		private const int MAX_QUEUED_PERFORMANCE_EVENTS = 100;

		private const int DRIVE_BUFFER_LENGTH = 100;

		/// <summary>
		/// PDH status codes; the code compares against literals equal to PDH_INVALID_DATA and
		/// PDH_NO_DATA rather than these names.
		/// </summary>
		private const int ERROR_SUCCESS = 0;

		private const int PDH_INVALID_ARGUMENT = -1073738819;

		private const int PDH_INVALID_DATA = -1073738810;

		private const int PDH_INVALID_HANDLE = -1073738820;

		private const int PDH_NO_DATA = -2147481643;

		private const int PDH_MEMORY_ALLOCATION_FAILURE = -1073738821;

		private const int PDH_CSTATUS_BAD_COUNTERNAME = -1073738816;

		private const int PDH_CSTATUS_NO_COUNTER = -1073738823;

		private const int PDH_CSTATUS_NO_COUNTERNAME = -1073738817;

		private const int PDH_CSTATUS_NO_MACHINE = -2147481648;

		private const int PDH_CSTATUS_NO_OBJECT = -1073738824;

		private const int PDH_FUNCTION_NOT_FOUND = -1073738818;

		/// <summary>
		/// Format flags; the literal 4352 passed to PdhGetFormattedCounterValue is PDH_FMT_LONG
		/// plus PDH_FMT_NOSCALE (256 + 4096).
		/// </summary>
		private const int PDH_FMT_DOUBLE = 512;

		private const int PDH_FMT_LARGE = 1024;

		private const int PDH_FMT_LONG = 256;

		private const int PDH_FMT_NOSCALE = 4096;

		private const int PDH_FMT_1000 = 8192;

		/// <summary>
		/// Holds AuxiliaryCounter objects whose names are unique; addAuxiliaryCounter and update
		/// both lock on this array.
		/// </summary>
		private readonly com.fenvovio.jgl.Array auxiliaryCounters;

		/// <summary>
		/// Both availability flags are set in initialize; arePerformanceCountersAvailable can also
		/// be cleared later when the process query cannot be rebuilt.
		/// </summary>
		private bool areResourceCountsAvailable;

		private bool arePerformanceCountersAvailable;

		/// <summary>
		/// Also serves as the lock for sequence, sampling state and the shared PDH scratch buffer,
		/// so it must exist before initialize runs.
		/// </summary>
		private com.fenvovio.jgl.Queue eventQueue;

		/// <summary>
		/// Two GUI resource counts filled by the OS adapter; they stay zero when the counts are not
		/// available.
		/// </summary>
		private long[] resourceCounts;

		/// <summary>
		/// One-element out arrays reused for every GetDiskFreeSpaceEx call, so drive queries must
		/// happen under the eventQueue lock or in initialize.
		/// </summary>
		private long[] freeBytesAvailableOut;

		private long[] totalNumberOfBytesOut;

		private long[] totalNumberOfFreeBytesOut;

		/// <summary>
		/// Running totals from the Orb, used to turn its cumulative byte counts into per-update
		/// deltas.
		/// </summary>
		private long lastBytesRead;

		private long lastBytesWritten;

		/// <summary>
		/// Last sequence number set by initialize, update or query.
		/// </summary>
		private long sequence;

		private DiskDriveInfo[] diskDriveInfo;

		/// <summary>
		/// Single scratch buffer for every formatted PDH read; its value is overwritten by each
		/// call.
		/// </summary>
		private PDH_FMT_COUNTERVALUE counterValue;

		/// <summary>
		/// PDH handles for the process query and its counters; zero means no query is open.
		/// </summary>
		private int hProcessQuery;

		private int hProcessPidCounter;

		private int hProcessPercentProcessorTimeCounter;

		private int hProcessHandleCounter;

		private int hProcessThreadCounter;

		private int hProcessWorkingSetCounter;

		private int hProcessWorkingSetPeakCounter;

		/// <summary>
		/// Latest process counter values copied into each event; destroyProcessQuery resets them to
		/// zero.
		/// </summary>
		private int currentProcessPercentProcessorTime;

		private int currentProcessHandleCount;

		private int currentProcessThreadCount;

		private int currentProcessWorkingSet;

		private int currentProcessWorkingSetPeak;

		[DllImport("psapi", EntryPoint = "GetModuleBaseName", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int GetModuleBaseName(int hProcess, int hModule, int lpBaseName, int size);

		[DllImport("pdh", EntryPoint = "PdhCloseQuery", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int PdhCloseQuery(int hQuery);

		[DllImport("pdh", EntryPoint = "PdhCollectQueryData", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int PdhCollectQueryData(int hQuery);

		[DllImport("pdh", EntryPoint = "PdhGetFormattedCounterValue", CharSet = CharSet.Unicode, SetLastError = true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int PdhGetFormattedCounterValueNative(int hCounter, int dwFormat, [In][Out] int[] lpdwType, [In][Out] PDH_FMT_COUNTERVALUE.PDH_FMT_COUNTERVALUEHelper pValue);

		/// <summary>
		/// Called with a null locale to read the current C runtime locale so createProcessQuery can
		/// restore it afterwards.
		/// </summary>
		[DllImport("MSVCRT", EntryPoint = "setlocale", CharSet = CharSet.Ansi)]
		private static extern int setlocale(int i, int locale);

		[DllImport("pdh", EntryPoint = "PdhAddCounter", CharSet = CharSet.Unicode, SetLastError = true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int PdhAddCounterNative(int hQuery, string szFullCounterPath, int dwUserData, [In][Out] int[] phCounter);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DllImport("pdh", EntryPoint = "PdhOpenQuery", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern int PdhOpenQueryNative(string szDataSource, int dwUserData, [In][Out] int[] phQuery);

		public string getIdentifier()
		{
			return "PerformanceMonitor";
		}

		/// <summary>
		/// Must run before update or query rely on drive data or the availability flags; the
		/// constructor leaves the drive list empty and both flags false.
		/// </summary>
		public void initialize(long sequence)
		{
			lock (eventQueue)
			{
				this.sequence = sequence;
			}
			try
			{
				// A trial call: if reading the GUI counts throws, those counts are left at zero in
				// every event.
				long[] counts = new long[2];
				OSAdapter.getSingleton().getGuiResourceInUseCounts(counts);
				setlocale(0, 0);
				areResourceCountsAvailable = true;
			}
			catch (Exception)
			{
				areResourceCountsAvailable = false;
			}
			// GetLogicalDriveStrings returns the length without the final null; a result of 100 or
			// more means the buffer was too small, and then no drives are recorded.
			char[] driveStrings = new char[100];
			int logicalDriveStrings = Kernel32.GetLogicalDriveStrings(100, driveStrings);
			com.fenvovio.jgl.Array arrayList = new com.fenvovio.jgl.Array();
			if (logicalDriveStrings > 0 && logicalDriveStrings < 100)
			{
				int entryStart = 0;
				for (int i = 0; i < logicalDriveStrings; i++)
				{
					// Entries are null-separated, e.g. "C:\", null, "D:\", null returns 8 and
					// yields roots "C:\" and "D:\".
					if (driveStrings[i] == 0)
					{
						int entryLength = i - entryStart;
						if (entryLength > 0)
						{
							string rootPathName = new string(driveStrings, entryStart, entryLength);
							// Drive type 3 is a fixed disk per the Win32 GetDriveType values;
							// other drive types are skipped.
							if (Kernel32.GetDriveType(rootPathName) == 3)
							{
								Kernel32.GetDiskFreeSpaceEx(rootPathName, freeBytesAvailableOut, totalNumberOfBytesOut, totalNumberOfFreeBytesOut);
								arrayList.add(new DiskDriveInfo(rootPathName, totalNumberOfBytesOut[0], totalNumberOfFreeBytesOut[0]));
							}
							entryStart = i + 1;
						}
					}
				}
			}
			// Fixed for the object's lifetime: update refreshes sizes for these roots but never
			// adds or removes drives.
			this.diskDriveInfo = new DiskDriveInfo[arrayList.size()];
			arrayList.copyTo(this.diskDriveInfo);
			try
			{
				if (isPerformanceMonitorSupported())
				{
					// Opens and closes a throwaway query only to see whether PDH can be called;
					// only an exception, not a nonzero status, clears the flag.
					int[] queryHandle = new int[1];
					int probeStatus = PerformanceMonitor.PdhOpenQuery(null, 0, queryHandle);
					if (probeStatus == 0)
					{
						PerformanceMonitor.PdhCloseQuery(queryHandle[0]);
					}
					arePerformanceCountersAvailable = true;
				}
			}
			catch (Exception)
			{
				arePerformanceCountersAvailable = false;
			}
		}

		/// <summary>
		/// Returns all queued events with a sequence greater than lastSequence, oldest first, and
		/// records newSequence; events older than the queue's last 100 are not recoverable.
		/// </summary>
		public void query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended)
		{
			com.fenvovio.jgl.Array arrayList = new com.fenvovio.jgl.Array();
			lock (eventQueue)
			{
				java.util.Enumeration enumeration = eventQueue.elements();
				while (enumeration.hasMoreElements())
				{
					PerformanceEvent performanceEvent = (PerformanceEvent)enumeration.nextElement();
					if (performanceEvent.sequence > lastSequence)
					{
						arrayList.add(performanceEvent);
					}
				}
				sequence = newSequence;
			}
			update.setData("PerformanceMonitor", arrayList);
		}

		/// <summary>
		/// Takes one sample and appends it as an event; every read runs under the eventQueue lock,
		/// so concurrent updates and queries see whole events.
		/// </summary>
		public void update(long sequence)
		{
			lock (eventQueue)
			{
				this.sequence = sequence;
				long totalMemoryBytes = java.lang.Runtime.getRuntime().totalMemory();
				long freeMemoryBytes = java.lang.Runtime.getRuntime().freeMemory();
				long bytesReadDelta = 0L;
				long bytesWrittenDelta = 0L;
				// Deltas stay zero until the Orb class exists; the first sample after that reports
				// its whole cumulative total, since the last totals start at zero.
				if (Orb.isClassInitialized())
				{
					long totalBytesReceived = Orb.getSingleton().getTotalBytesReceived();
					bytesReadDelta = totalBytesReceived - lastBytesRead;
					lastBytesRead = totalBytesReceived;
					long totalBytesSent = Orb.getSingleton().getTotalBytesSent();
					bytesWrittenDelta = totalBytesSent - lastBytesWritten;
					lastBytesWritten = totalBytesSent;
				}
				int totalActiveThreadCount = ThreadPool.getTotalActiveThreadCount();
				if (areResourceCountsAvailable)
				{
					OSAdapter.getSingleton().getGuiResourceInUseCounts(resourceCounts);
				}
				// Each drive gets a new DiskDriveInfo, so arrays cloned into earlier events keep
				// their old objects and values.
				for (int i = 0; i < diskDriveInfo.Length; i++)
				{
					Kernel32.GetDiskFreeSpaceEx(diskDriveInfo[i].rootDirectory, freeBytesAvailableOut, totalNumberOfBytesOut, totalNumberOfFreeBytesOut);
					diskDriveInfo[i] = new DiskDriveInfo(diskDriveInfo[i].rootDirectory, totalNumberOfBytesOut[0], totalNumberOfFreeBytesOut[0]);
				}
				if (arePerformanceCountersAvailable)
				{
					updateProcessCounters();
				}
				NameValuePair[] auxiliaryValues = null;
				// Nested lock order is eventQueue then auxiliaryCounters; addAuxiliaryCounter
				// takes only the inner lock.
				lock (auxiliaryCounters)
				{
					int size = auxiliaryCounters.size();
					auxiliaryValues = new NameValuePair[size];
					for (int j = 0; j < auxiliaryValues.Length; j++)
					{
						AuxiliaryCounter auxiliaryCounter = (AuxiliaryCounter)auxiliaryCounters.at(j);
						auxiliaryValues[j] = auxiliaryCounter.toNameValuePair();
					}
				}
				// The clone gives each event its own drive array, which later updates do not
				// rewrite.
				eventQueue.push(new PerformanceEvent(sequence, totalActiveThreadCount, totalMemoryBytes, freeMemoryBytes, bytesReadDelta, bytesWrittenDelta, resourceCounts[0], resourceCounts[1], (DiskDriveInfo[])diskDriveInfo.Clone(), currentProcessPercentProcessorTime, currentProcessHandleCount, currentProcessThreadCount, currentProcessWorkingSet, currentProcessWorkingSetPeak, auxiliaryValues));
				// Trims the queue back to 100 entries by popping after each push.
				while (eventQueue.size() > 100)
				{
					eventQueue.pop();
				}
			}
		}

		/// <summary>
		/// Returns a new counter with a unique name: if "disk" is taken the next tries are "disk1",
		/// "disk2" and so on, compared by name only.
		/// </summary>
		public AuxiliaryCounter addAuxiliaryCounter(string name)
		{
			AuxiliaryCounter auxiliaryCounter = null;
			lock (auxiliaryCounters)
			{
				int suffix = 0;
				int existingIndex;
				do
				{
					string name2 = ((suffix == 0) ? name : (name + suffix));
					auxiliaryCounter = new AuxiliaryCounter(name2);
					existingIndex = auxiliaryCounters.indexOf(auxiliaryCounter);
					if (existingIndex == -1)
					{
						auxiliaryCounters.add(auxiliaryCounter);
						break;
					}
					suffix++;
				}
				while (existingIndex != -1);
			}
			return auxiliaryCounter;
		}

		/// <summary>
		/// Returns null when nothing has been sampled yet.
		/// </summary>
		public PerformanceEvent getLastPerformanceEvent()
		{
			lock (eventQueue)
			{
				return (!eventQueue.isEmpty()) ? ((PerformanceEvent)eventQueue.back()) : null;
			}
		}

		/// <summary>
		/// Reads the five process counters into the current* fields; any failure closes the query
		/// and zeroes them, and the next update retries from scratch.
		/// </summary>
		private void updateProcessCounters()
		{
			try
			{
				int pdhStatus = 0;
				// Up to three passes: if the instance bound to the query no longer reports this
				// process's ID, the query is rebuilt and checked again.
				for (int i = 0; i < 3; i++)
				{
					if (hProcessQuery == 0)
					{
						createProcessQuery();
					}
					pdhStatus = PerformanceMonitor.PdhCollectQueryData(hProcessQuery);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhCollectQueryData");
					}
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessPidCounter, 4352, null, counterValue);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					int intData = counterValue.getIntData();
					if (intData == Kernel32.GetCurrentProcessId())
					{
						break;
					}
					destroyProcessQuery();
					createProcessQuery();
				}
				// Any exception from createProcessQuery skips this block via the catch, so this
				// branch covers the query handle still being zero after the loop.
				if (hProcessQuery == 0)
				{
					arePerformanceCountersAvailable = false;
				}
				else
				{
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessPercentProcessorTimeCounter, 4352, null, counterValue);
					// A PDH_INVALID_DATA result for processor time is accepted as success, so the
					// value left in the scratch buffer is stored instead of dropping the query.
					if (pdhStatus == -1073738810)
					{
						pdhStatus = 0;
					}
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessPercentProcessorTime = counterValue.getIntData();
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessHandleCounter, 4352, null, counterValue);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessHandleCount = counterValue.getIntData();
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessThreadCounter, 4352, null, counterValue);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessThreadCount = counterValue.getIntData();
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessWorkingSetCounter, 4352, null, counterValue);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessWorkingSet = counterValue.getIntData();
					pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessWorkingSetPeakCounter, 4352, null, counterValue);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessWorkingSetPeak = counterValue.getIntData();
				}
			}
			catch (Exception)
			{
				destroyProcessQuery();
			}
		}

		/// <summary>
		/// Finds this process's PDH instance name from its module base name and builds the counter
		/// query; on any failure it closes the query, restores the locale and rethrows.
		/// </summary>
		private bool createProcessQuery()
		{
			int nameBuffer = 0;
			// Saves the C runtime locale so the finally block can put it back after PDH calls.
			int locale = PerformanceMonitor.setlocale(0, 0);
			try
			{
				int currentProcess = Kernel32.GetCurrentProcess();
				int moduleHandle = Kernel32.GetModuleHandle(null);
				int bufferChars = 80;
				// Buffer of 80 UTF-16 characters, 160 bytes, for the module name; always freed in
				// finally.
				nameBuffer = DllLib.allocHGlobal(bufferChars * 2);
				int nameLength = PerformanceMonitor.GetModuleBaseName(currentProcess, moduleHandle, nameBuffer, bufferChars);
				if (nameLength == 0)
				{
					throw new Exception("GetModuleBaseName");
				}
				string lower = DllLib.ptrToString(nameBuffer).ToLower();
				string instanceName = lower;
				// First try: names over 15 characters are cut to 15, e.g. "myapplication.exe"
				// becomes "myapplication.e"; shorter names just lose ".exe", e.g. "app.exe"
				// becomes "app".
				if (instanceName.Length > 15)
				{
					instanceName = instanceName.Substring(0, 15);
				}
				else if (instanceName.EndsWith(".exe"))
				{
					instanceName = instanceName.Substring(0, instanceName.Length - 4);
				}
				// A false result leaves a query open, so it is closed before the second try with
				// the full lowercase name minus ".exe", e.g. "myapplication".
				if (!buildQuery(instanceName))
				{
					destroyProcessQuery();
					instanceName = lower;
					if (instanceName.EndsWith(".exe"))
					{
						instanceName = instanceName.Substring(0, instanceName.Length - 4);
					}
					if (!buildQuery(instanceName))
					{
						arePerformanceCountersAvailable = false;
						throw new Exception("Unable to initialize performance counters.");
					}
				}
			}
			catch (Exception)
			{
				destroyProcessQuery();
				throw;
			}
			finally
			{
				PerformanceMonitor.setlocale(0, locale);
				DllLib.freeHGlobal(nameBuffer);
			}
			return true;
		}

		/// <summary>
		/// Tries instances name, name#1, name#2 and so on, opening a new query per try, until one
		/// reports this process's ID; PDH_NO_DATA means no such instance and returns false with the
		/// query still open.
		/// </summary>
		private bool buildQuery(string name)
		{
			int instanceIndex = 0;
			while (true)
			{
				int[] queryHandleOut = new int[1];
				int pdhStatus = PerformanceMonitor.PdhOpenQuery(null, 0, queryHandleOut);
				if (pdhStatus != 0)
				{
					throw new Exception("PdhOpenQuery");
				}
				hProcessQuery = queryHandleOut[0];
				string instanceName = name;
				// PDH numbers duplicate process names as "name#1", "name#2" and so on.
				if (instanceIndex != 0)
				{
					instanceName += "#" + instanceIndex;
				}
				string pidPath = "\\Process(" + instanceName + ")\\ID Process";
				int[] pidCounter = new int[1];
				pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, pidPath, 0, pidCounter);
				if (pdhStatus != 0)
				{
					throw new Exception("PdhAddCounter");
				}
				pdhStatus = PerformanceMonitor.PdhCollectQueryData(hProcessQuery);
				// Equal to PDH_NO_DATA: the instance does not exist, so further indexes are not
				// tried.
				if (pdhStatus == -2147481643)
				{
					return false;
				}
				if (pdhStatus != 0)
				{
					throw new Exception("PdhCollectQueryData");
				}
				pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValue(pidCounter[0], 4352, null, counterValue);
				if (pdhStatus != 0)
				{
					throw new Exception("PdhGetFormattedCounterValue");
				}
				int intData = counterValue.getIntData();
				// Only on an ID match are the other counters added and all handles stored; a
				// PdhAddCounter failure throws before any handle field is changed.
				if (intData == Kernel32.GetCurrentProcessId())
				{
					string handleCountPath = "\\Process(" + instanceName + ")\\Handle Count";
					int[] handleCountCounter = new int[1];
					pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, handleCountPath, 0, handleCountCounter);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string processorTimePath = "\\Process(" + instanceName + ")\\% Processor Time";
					int[] processorTimeCounter = new int[1];
					pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, processorTimePath, 0, processorTimeCounter);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string threadCountPath = "\\Process(" + instanceName + ")\\Thread Count";
					int[] threadCountCounter = new int[1];
					pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, threadCountPath, 0, threadCountCounter);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string workingSetPath = "\\Process(" + instanceName + ")\\Working Set";
					int[] workingSetCounter = new int[1];
					pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, workingSetPath, 0, workingSetCounter);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string workingSetPeakPath = "\\Process(" + instanceName + ")\\Working Set Peak";
					int[] workingSetPeakCounter = new int[1];
					pdhStatus = PerformanceMonitor.PdhAddCounter(hProcessQuery, workingSetPeakPath, 0, workingSetPeakCounter);
					if (pdhStatus != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					hProcessPidCounter = pidCounter[0];
					hProcessHandleCounter = handleCountCounter[0];
					hProcessPercentProcessorTimeCounter = processorTimeCounter[0];
					hProcessThreadCounter = threadCountCounter[0];
					hProcessWorkingSetCounter = workingSetCounter[0];
					hProcessWorkingSetPeakCounter = workingSetPeakCounter[0];
					return true;
				}
				// Not this process: close the query and move to the next instance index.
				destroyProcessQuery();
				instanceIndex++;
			}
		}

		/// <summary>
		/// Closes the query if one is open and clears every handle and cached value, so later
		/// events report zero until a new query is built.
		/// </summary>
		private void destroyProcessQuery()
		{
			if (hProcessQuery != 0)
			{
				int closeStatus = PerformanceMonitor.PdhCloseQuery(hProcessQuery);
				if (closeStatus != 0)
				{
					java.lang.System.@out.println("PdhCloseQuery failed, errorCode = " + closeStatus);
				}
			}
			// Fields are reset even when closing fails; the failure is only printed.
			hProcessQuery = 0;
			hProcessPidCounter = 0;
			hProcessPercentProcessorTimeCounter = 0;
			hProcessHandleCounter = 0;
			hProcessThreadCounter = 0;
			hProcessWorkingSetCounter = 0;
			hProcessWorkingSetPeakCounter = 0;
			currentProcessPercentProcessorTime = 0;
			currentProcessHandleCount = 0;
			currentProcessThreadCount = 0;
			currentProcessWorkingSet = 0;
			currentProcessWorkingSetPeak = 0;
		}

		/// <summary>
		/// True on Windows 2000 or later, unless CORPerfMonExt.dll under the .NET Framework
		/// v1.0.3705 folder has file version 1,0,3705,0; any exception is logged and gives false.
		/// </summary>
		private bool isPerformanceMonitorSupported()
		{
			bool result = false;
			try
			{
				if (OSAdapter.getSingleton().isWindows2000orLater())
				{
					result = true;
					RegistryKey subKey = Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\Microsoft\\.NETFramework", true);
					if (subKey != null)
					{
						string installRoot = (string)subKey.getValue("InstallRoot", null);
						if (installRoot != null)
						{
							// Builds the path InstallRoot\v1.0.3705\CORPerfMonExt.dll from the
							// registry value.
							string path = File.combine(File.combine(installRoot, "v1.0.3705"), "CORPerfMonExt.dll");
							if (File.exists(path))
							{
								string fileVersion = Registrar.getFileVersion(path);
								if (fileVersion != null && fileVersion.Equals("1,0,3705,0"))
								{
									result = false;
								}
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
				result = false;
			}
			return result;
		}

		private static int PdhAddCounter(int hQuery, string szFullCounterPath, int dwUserData, int[] phCounter)
		{
			return PerformanceMonitor.PdhAddCounterNative(hQuery, szFullCounterPath, dwUserData, phCounter);
		}

		/// <summary>
		/// Copies the managed fields into the helper struct, passes the helper to the native call,
		/// then copies the native result back into pFormattedData.
		/// </summary>
		private static int PdhGetFormattedCounterValue(int hCounter, int dwFormat, int[] lpdwType, PDH_FMT_COUNTERVALUE pFormattedData)
		{
			int num = hCounter;
			int dwFormat2 = dwFormat;
			int[] lpdwType2 = lpdwType;
			PDH_FMT_COUNTERVALUE pFormattedData2 = pFormattedData;
			// With a null pFormattedData a null helper is passed and nothing is copied back.
			PDH_FMT_COUNTERVALUE.PDH_FMT_COUNTERVALUEHelper pDH_FMT_COUNTERVALUEHelper = ((pFormattedData != null) ? ((PDH_FMT_COUNTERVALUE.PDH_FMT_COUNTERVALUEHelper)pFormattedData2.getUrtStruct()) : null);
			int pdhStatus = PerformanceMonitor.PdhGetFormattedCounterValueNative(num, dwFormat2, lpdwType2, pDH_FMT_COUNTERVALUEHelper);
			if (pFormattedData != null)
			{
				pFormattedData.copyToJavaStruct(pDH_FMT_COUNTERVALUEHelper);
			}
			return pdhStatus;
		}

		private static int PdhOpenQuery(string szDataSource, int dwUserData, int[] phQuery)
		{
			return PerformanceMonitor.PdhOpenQueryNative(szDataSource, dwUserData, phQuery);
		}

		/// <summary>
		/// Allocates every shared buffer and lock object; initialize must still run to discover
		/// drives and availability.
		/// </summary>
		public PerformanceMonitor()
		{
			auxiliaryCounters = new com.fenvovio.jgl.Array();
			eventQueue = new com.fenvovio.jgl.Queue();
			resourceCounts = new long[2];
			freeBytesAvailableOut = new long[1];
			totalNumberOfBytesOut = new long[1];
			totalNumberOfFreeBytesOut = new long[1];
			diskDriveInfo = new DiskDriveInfo[0];
			counterValue = new PDH_FMT_COUNTERVALUE(this);
		}

		/// <summary>
		/// Managed copy of the native PDH formatted counter value, paired with a blittable helper
		/// that is what is actually marshalled.
		/// </summary>
		private class PDH_FMT_COUNTERVALUE : IJavaStruct
		{
			public int CStatus;

			public long data;

			[NonSerialized]
			private PDH_FMT_COUNTERVALUEHelper helperStruct;

			[NonSerialized]
			private bool copying;

			[NonSerialized]
			private IntPtr structAddress;

			[NonSerialized]
			private GCHandle structHandle;

			private PerformanceMonitor owner;

			/// <summary>
			/// Truncates the 64-bit data to int, e.g. a working set of 5,000,000,000 bytes would
			/// wrap.
			/// </summary>
			public virtual int getIntData()
			{
				return (int)data;
			}

			public PDH_FMT_COUNTERVALUE(PerformanceMonitor owner)
			{
				this.owner = owner;
				helperStruct = new PDH_FMT_COUNTERVALUEHelper();
				copying = false;
				initStructHelper(helperStruct);
			}

			private PDH_FMT_COUNTERVALUE(PerformanceMonitor owner, PDH_FMT_COUNTERVALUEHelper helper)
			{
				helperStruct = helper;
			}

			/// <summary>
			/// Copies status and data from a native helper into both the owned helper and the
			/// public fields; the copying flag skips nested copies.
			/// </summary>
			public virtual void copyToJavaStruct(object newData)
			{
				PDH_FMT_COUNTERVALUEHelper source = newData as PDH_FMT_COUNTERVALUEHelper;
				if (source == null)
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.utils.PerformanceMonitor+PDH_FMT_COUNTERVALUE+PDH_FMT_COUNTERVALUEHelper");
				}
				if (!copying)
				{
					copying = true;
					helperStruct.CStatus = source.CStatus;
					helperStruct.data = source.data;
					CStatus = helperStruct.CStatus;
					data = helperStruct.data;
					copying = false;
				}
			}

			/// <summary>
			/// Pins the helper once and reuses that address on later calls, writing the current
			/// helper contents to it each time.
			/// </summary>
			public virtual IntPtr getAddr()
			{
				if (structAddress == IntPtr.Zero)
				{
					structHandle = GCHandle.Alloc(helperStruct, GCHandleType.Pinned);
					structAddress = structHandle.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(helperStruct, structAddress, false);
				return structAddress;
			}

			/// <summary>
			/// Pushes the public fields into the helper before it is handed to native code.
			/// </summary>
			public virtual object getUrtStruct()
			{
				if (!copying)
				{
					copying = true;
					helperStruct.CStatus = CStatus;
					helperStruct.data = data;
					copying = false;
				}
				return helperStruct;
			}

			public virtual void initStructHelper(object structHelper)
			{
				helperStruct = (PDH_FMT_COUNTERVALUEHelper)structHelper;
			}

			/// <summary>
			/// Builds a new value from a native pointer or an existing helper; this path leaves the
			/// owner null.
			/// </summary>
			public static object toJavaStruct(object obj)
			{
				if (obj == null)
				{
					return null;
				}
				object helper = (obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(PDH_FMT_COUNTERVALUE)), (IntPtr)obj) : obj;
				PDH_FMT_COUNTERVALUE value = new PDH_FMT_COUNTERVALUE(null, (PDH_FMT_COUNTERVALUEHelper)helper);
				value.copyToJavaStruct(value.helperStruct);
				return value;
			}

			/// <summary>
			/// Sequential layout with 8-byte packing puts the long at offset 8 after the int, so
			/// the helper is 16 bytes.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
			internal class PDH_FMT_COUNTERVALUEHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				public int CStatus;

				[MarshalAs(UnmanagedType.I8)]
				public long data;
			}
		}

		/// <summary>
		/// Named counter reported with each sample; equality and hashing use the name alone, which
		/// addAuxiliaryCounter relies on for uniqueness.
		/// </summary>
		public class AuxiliaryCounter : Counter
		{
			public readonly string name;

			internal AuxiliaryCounter(string name)
			{
				this.name = name;
			}

			public override bool Equals(object that)
			{
				AuxiliaryCounter other = that as AuxiliaryCounter;
				if (other == null)
				{
					return false;
				}
				return other.name.Equals(name);
			}

			public override int GetHashCode()
			{
				return name.GetHashCode();
			}

			/// <summary>
			/// Synchronized on the counter so the name and count are read together; the count is
			/// boxed as a java.lang.Long.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public virtual NameValuePair toNameValuePair()
			{
				return new NameValuePair(name, new java.lang.Long(getCount()));
			}
		}
	}
}
