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

		private const int MAX_QUEUED_PERFORMANCE_EVENTS = 100;

		private const int DRIVE_BUFFER_LENGTH = 100;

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

		private const int PDH_FMT_DOUBLE = 512;

		private const int PDH_FMT_LARGE = 1024;

		private const int PDH_FMT_LONG = 256;

		private const int PDH_FMT_NOSCALE = 4096;

		private const int PDH_FMT_1000 = 8192;

		private readonly com.fenvovio.jgl.Array auxiliaryCounters;

		private bool areResourceCountsAvailable;

		private bool arePerformanceCountersAvailable;

		private com.fenvovio.jgl.Queue eventQueue;

		private long[] resourceCounts;

		private long[] freeBytesAvailableOut;

		private long[] totalNumberOfBytesOut;

		private long[] totalNumberOfFreeBytesOut;

		private long lastBytesRead;

		private long lastBytesWritten;

		private long sequence;

		private DiskDriveInfo[] diskDriveInfo;

		private PDH_FMT_COUNTERVALUE counterValue;

		private int hProcessQuery;

		private int hProcessPidCounter;

		private int hProcessPercentProcessorTimeCounter;

		private int hProcessHandleCounter;

		private int hProcessThreadCounter;

		private int hProcessWorkingSetCounter;

		private int hProcessWorkingSetPeakCounter;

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
			// The same key is used for update.setData in query.
			string s = "PerformanceMonitor";
			return s;
		}

		public void initialize(long sequence)
		{
			// sequence is guarded by the eventQueue lock, which also covers update and query.
			lock (eventQueue)
			{
				this.sequence = sequence;
			}
			try
			{
				// A trial read of the GUI counts. If it throws, resource counts are never read in
				// update.
				long[] counts = new long[2];
				OSAdapter.getSingleton().getGuiResourceInUseCounts(counts);
				setlocale(0, 0);
				areResourceCountsAvailable = true;
			}
			catch (Exception)
			{
				areResourceCountsAvailable = false;
			}
			char[] array = new char[100];
			int logicalDriveStrings = Kernel32.GetLogicalDriveStrings(100, array);
			com.fenvovio.jgl.Array arrayList = new com.fenvovio.jgl.Array();
			// The list is parsed only when it fit into the buffer (length 1 to 99); otherwise no
			// drives are watched. Entries are NUL-separated: "C:\\\0D:\\\0" yields "C:\\" and
			// "D:\\".
			if (logicalDriveStrings > 0 && logicalDriveStrings < 100)
			{
				int num = 0;
				for (int i = 0; i < logicalDriveStrings; i++)
				{
					if (array[i] == 0)
					{
						int num2 = i - num;
						if (num2 > 0)
						{
							string rootPathName = new string(array, num, num2);
							if (Kernel32.GetDriveType(rootPathName) == 3)
							{
								// The three out arrays are shared one-element buffers reused for
								// every drive. Only the total and free values are kept.
								Kernel32.GetDiskFreeSpaceEx(rootPathName, freeBytesAvailableOut, totalNumberOfBytesOut, totalNumberOfFreeBytesOut);
								arrayList.add(new DiskDriveInfo(rootPathName, totalNumberOfBytesOut[0], totalNumberOfFreeBytesOut[0]));
							}
							num = i + 1;
						}
					}
				}
			}
			this.diskDriveInfo = new DiskDriveInfo[arrayList.size()];
			arrayList.copyTo(this.diskDriveInfo);
			try
			{
				if (isPerformanceMonitorSupported())
				{
					int[] queryHandle = new int[1];
					// A query is opened and closed once as a probe. Only an exception from the
					// check or the probe leaves the counters marked unavailable.
					int num3 = PerformanceMonitor.PdhOpenQuery(null, 0, queryHandle);
					if (num3 == 0)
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

		public void query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended)
		{
			com.fenvovio.jgl.Array arrayList = new com.fenvovio.jgl.Array();
			lock (eventQueue)
			{
				java.util.Enumeration enumeration = eventQueue.elements();
				while (enumeration.hasMoreElements())
				{
					PerformanceEvent performanceEvent = (PerformanceEvent)enumeration.nextElement();
					// Only events newer than the caller's last seen sequence are returned. For
					// example, a lastSequence of 0 returns the whole history.
					if (performanceEvent.sequence > lastSequence)
					{
						arrayList.add(performanceEvent);
					}
				}
				sequence = newSequence;
			}
			update.setData("PerformanceMonitor", arrayList);
		}

		public void update(long sequence)
		{
			lock (eventQueue)
			{
				this.sequence = sequence;
				long num = java.lang.Runtime.getRuntime().totalMemory();
				long num2 = java.lang.Runtime.getRuntime().freeMemory();
				long num3 = 0L;
				long num4 = 0L;
				if (Orb.isClassInitialized())
				{
					long totalBytesReceived = Orb.getSingleton().getTotalBytesReceived();
					// The counts are deltas since the previous update. The first update after the
					// Orb starts reports everything since start, because the last values begin at
					// 0.
					num3 = totalBytesReceived - lastBytesRead;
					lastBytesRead = totalBytesReceived;
					long totalBytesSent = Orb.getSingleton().getTotalBytesSent();
					num4 = totalBytesSent - lastBytesWritten;
					lastBytesWritten = totalBytesSent;
				}
				int totalActiveThreadCount = ThreadPool.getTotalActiveThreadCount();
				if (areResourceCountsAvailable)
				{
					// When the GUI counts are unavailable, resourceCounts keeps its initial zeros.
					OSAdapter.getSingleton().getGuiResourceInUseCounts(resourceCounts);
				}
				for (int i = 0; i < diskDriveInfo.Length; i++)
				{
					Kernel32.GetDiskFreeSpaceEx(diskDriveInfo[i].rootDirectory, freeBytesAvailableOut, totalNumberOfBytesOut, totalNumberOfFreeBytesOut);
					diskDriveInfo[i] = new DiskDriveInfo(diskDriveInfo[i].rootDirectory, totalNumberOfBytesOut[0], totalNumberOfFreeBytesOut[0]);
				}
				if (arePerformanceCountersAvailable)
				{
					updateProcessCounters();
				}
				NameValuePair[] array = null;
				// Lock order is eventQueue, then auxiliaryCounters. addAuxiliaryCounter takes only
				// the inner lock, so the two cannot deadlock.
				lock (auxiliaryCounters)
				{
					int size = auxiliaryCounters.size();
					array = new NameValuePair[size];
					for (int j = 0; j < array.Length; j++)
					{
						AuxiliaryCounter auxiliaryCounter = (AuxiliaryCounter)auxiliaryCounters.at(j);
						array[j] = auxiliaryCounter.toNameValuePair();
					}
				}
				// The drive array is cloned because later updates replace its entries, and each
				// queued event must keep its own snapshot.
				eventQueue.push(new PerformanceEvent(sequence, totalActiveThreadCount, num, num2, num3, num4, resourceCounts[0], resourceCounts[1], (DiskDriveInfo[])diskDriveInfo.Clone(), currentProcessPercentProcessorTime, currentProcessHandleCount, currentProcessThreadCount, currentProcessWorkingSet, currentProcessWorkingSetPeak, array));
				// Keeps at most MAX_QUEUED_PERFORMANCE_EVENTS (100) events. pop drops the oldest,
				// and back() in getLastPerformanceEvent is the newest.
				while (eventQueue.size() > 100)
				{
					eventQueue.pop();
				}
			}
		}

		public AuxiliaryCounter addAuxiliaryCounter(string name)
		{
			AuxiliaryCounter auxiliaryCounter = null;
			lock (auxiliaryCounters)
			{
				int num = 0;
				int num2;
				do
				{
					// Names stay unique by appending a number: "cpu", then "cpu1", "cpu2". This
					// relies on AuxiliaryCounter equality being by name.
					string name2 = ((num == 0) ? name : (name + num));
					auxiliaryCounter = new AuxiliaryCounter(name2);
					num2 = auxiliaryCounters.indexOf(auxiliaryCounter);
					if (num2 == -1)
					{
						auxiliaryCounters.add(auxiliaryCounter);
						break;
					}
					num++;
				}
				while (num2 != -1);
			}
			return auxiliaryCounter;
		}

		public PerformanceEvent getLastPerformanceEvent()
		{
			lock (eventQueue)
			{
				return (!eventQueue.isEmpty()) ? ((PerformanceEvent)eventQueue.back()) : null;
			}
		}

		private void updateProcessCounters()
		{
			try
			{
				int num = 0;
				// Instance names can move to another process when processes with the same name
				// start or exit. The query is rebuilt up to three times until the ID Process
				// counter matches our own PID.
				for (int i = 0; i < 3; i++)
				{
					if (hProcessQuery == 0)
					{
						createProcessQuery();
					}
					num = PerformanceMonitor.PdhCollectQueryData(hProcessQuery);
					if (num != 0)
					{
						throw new Exception("PdhCollectQueryData");
					}
					// 4352 is PDH_FMT_LONG | PDH_FMT_NOSCALE (256 + 4096). Every formatted read in
					// this class uses the same flags.
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessPidCounter, 4352, null, counterValue);
					if (num != 0)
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
				// createProcessQuery throws instead of returning false, so reaching here with no
				// query means the counters are switched off for later updates.
				if (hProcessQuery == 0)
				{
					arePerformanceCountersAvailable = false;
				}
				else
				{
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessPercentProcessorTimeCounter, 4352, null, counterValue);
					// A PDH_INVALID_DATA status from % Processor Time is accepted as success. Only
					// the other counters must return zero, and the value read is whatever
					// counterValue holds after the call.
					if (num == -1073738810)
					{
						num = 0;
					}
					if (num != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessPercentProcessorTime = counterValue.getIntData();
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessHandleCounter, 4352, null, counterValue);
					if (num != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessHandleCount = counterValue.getIntData();
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessThreadCounter, 4352, null, counterValue);
					if (num != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessThreadCount = counterValue.getIntData();
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessWorkingSetCounter, 4352, null, counterValue);
					if (num != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessWorkingSet = counterValue.getIntData();
					num = PerformanceMonitor.PdhGetFormattedCounterValue(hProcessWorkingSetPeakCounter, 4352, null, counterValue);
					if (num != 0)
					{
						throw new Exception("PdhGetFormattedCounterValue");
					}
					currentProcessWorkingSetPeak = counterValue.getIntData();
				}
			}
			catch (Exception)
			{
				// Any failure drops the query. On the next update the zero handle makes the loop
				// above build it again.
				destroyProcessQuery();
			}
		}

		private bool createProcessQuery()
		{
			int num = 0;
			// The current locale is saved here and restored in finally, so the setlocale calls
			// bracket all the PDH work.
			int locale = PerformanceMonitor.setlocale(0, 0);
			try
			{
				int currentProcess = Kernel32.GetCurrentProcess();
				int moduleHandle = Kernel32.GetModuleHandle(null);
				int num2 = 80;
				num = DllLib.allocHGlobal(num2 * 2);
				int num3 = PerformanceMonitor.GetModuleBaseName(currentProcess, moduleHandle, num, num2);
				if (num3 == 0)
				{
					throw new Exception("GetModuleBaseName");
				}
				string lower = DllLib.ptrToString(num).ToLower();
				string text = lower;
				// First attempt: at most 15 characters, with ".exe" removed only from shorter
				// names. For example, "app.exe" becomes "app", and a 22-character name is cut to
				// its first 15 characters.
				if (text.Length > 15)
				{
					text = text.Substring(0, 15);
				}
				else if (text.EndsWith(".exe"))
				{
					text = text.Substring(0, text.Length - 4);
				}
				// Second attempt: the full lower-case name without ".exe".
				if (!buildQuery(text))
				{
					destroyProcessQuery();
					text = lower;
					if (text.EndsWith(".exe"))
					{
						text = text.Substring(0, text.Length - 4);
					}
					if (!buildQuery(text))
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
				DllLib.freeHGlobal(num);
			}
			return true;
		}

		private bool buildQuery(string name)
		{
			int num = 0;
			// Tries "name", then "name#1", "name#2" and so on, opening a fresh query each time,
			// until the instance's ID Process equals our PID. PDH_NO_DATA means the instance does
			// not exist, so the search stops.
			while (true)
			{
				int[] array = new int[1];
				int num2 = PerformanceMonitor.PdhOpenQuery(null, 0, array);
				if (num2 != 0)
				{
					throw new Exception("PdhOpenQuery");
				}
				hProcessQuery = array[0];
				string text = name;
				if (num != 0)
				{
					text += "#" + num;
				}
				string pidPath = "\\Process(" + text + ")\\ID Process";
				int[] array2 = new int[1];
				num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, pidPath, 0, array2);
				if (num2 != 0)
				{
					throw new Exception("PdhAddCounter");
				}
				num2 = PerformanceMonitor.PdhCollectQueryData(hProcessQuery);
				if (num2 == -2147481643)
				{
					return false;
				}
				if (num2 != 0)
				{
					throw new Exception("PdhCollectQueryData");
				}
				num2 = PerformanceMonitor.PdhGetFormattedCounterValue(array2[0], 4352, null, counterValue);
				if (num2 != 0)
				{
					throw new Exception("PdhGetFormattedCounterValue");
				}
				int intData = counterValue.getIntData();
				if (intData == Kernel32.GetCurrentProcessId())
				{
					string handleCountPath = "\\Process(" + text + ")\\Handle Count";
					int[] array3 = new int[1];
					num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, handleCountPath, 0, array3);
					if (num2 != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string processorTimePath = "\\Process(" + text + ")\\% Processor Time";
					int[] array4 = new int[1];
					num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, processorTimePath, 0, array4);
					if (num2 != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string threadCountPath = "\\Process(" + text + ")\\Thread Count";
					int[] array5 = new int[1];
					num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, threadCountPath, 0, array5);
					if (num2 != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string workingSetPath = "\\Process(" + text + ")\\Working Set";
					int[] array6 = new int[1];
					num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, workingSetPath, 0, array6);
					if (num2 != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					string workingSetPeakPath = "\\Process(" + text + ")\\Working Set Peak";
					int[] array7 = new int[1];
					num2 = PerformanceMonitor.PdhAddCounter(hProcessQuery, workingSetPeakPath, 0, array7);
					if (num2 != 0)
					{
						throw new Exception("PdhAddCounter");
					}
					// Handles are stored only after all six counters were added. A throw part way
					// leaves the old handle fields and the open hProcessQuery for the caller to
					// close.
					hProcessPidCounter = array2[0];
					hProcessHandleCounter = array3[0];
					hProcessPercentProcessorTimeCounter = array4[0];
					hProcessThreadCounter = array5[0];
					hProcessWorkingSetCounter = array6[0];
					hProcessWorkingSetPeakCounter = array7[0];
					return true;
				}
				destroyProcessQuery();
				num++;
			}
		}

		private void destroyProcessQuery()
		{
			if (hProcessQuery != 0)
			{
				int num = PerformanceMonitor.PdhCloseQuery(hProcessQuery);
				if (num != 0)
				{
					java.lang.System.@out.println("PdhCloseQuery failed, errorCode = " + num);
				}
			}
			// The handles and last values are zeroed even when PdhCloseQuery fails, so later
			// events report 0 until a new query succeeds.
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

		private bool isPerformanceMonitorSupported()
		{
			bool result = false;
			try
			{
				// Counters need Windows 2000 or later. They are also turned off when a specific
				// version of CORPerfMonExt.dll is found under the .NET InstallRoot.
				if (OSAdapter.getSingleton().isWindows2000orLater())
				{
					result = true;
					RegistryKey subKey = Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\Microsoft\\.NETFramework", true);
					if (subKey != null)
					{
						string text = (string)subKey.getValue("InstallRoot", null);
						if (text != null)
						{
							string path = File.combine(File.combine(text, "v1.0.3705"), "CORPerfMonExt.dll");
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
				// Any error while checking is logged and disables the counters rather than failing
				// initialize.
				ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc));
				result = false;
			}
			return result;
		}

		private static int PdhAddCounter(int hQuery, string szFullCounterPath, int dwUserData, int[] phCounter)
		{
			int result = PerformanceMonitor.PdhAddCounterNative(hQuery, szFullCounterPath, dwUserData, phCounter);
			return result;
		}

		private static int PdhGetFormattedCounterValue(int hCounter, int dwFormat, int[] lpdwType, PDH_FMT_COUNTERVALUE pFormattedData)
		{
			int num = hCounter;
			int dwFormat2 = dwFormat;
			int[] lpdwType2 = lpdwType;
			PDH_FMT_COUNTERVALUE pFormattedData2 = pFormattedData;
			// The helper is filled from the managed fields before the call and copied back after
			// it, so counterValue reflects what was left in the helper.
			PDH_FMT_COUNTERVALUE.PDH_FMT_COUNTERVALUEHelper pDH_FMT_COUNTERVALUEHelper = ((pFormattedData != null) ? ((PDH_FMT_COUNTERVALUE.PDH_FMT_COUNTERVALUEHelper)pFormattedData2.getUrtStruct()) : null);
			int num2 = PerformanceMonitor.PdhGetFormattedCounterValueNative(num, dwFormat2, lpdwType2, pDH_FMT_COUNTERVALUEHelper);
			if (pFormattedData != null)
			{
				pFormattedData.copyToJavaStruct(pDH_FMT_COUNTERVALUEHelper);
			}
			return num2;
		}

		private static int PdhOpenQuery(string szDataSource, int dwUserData, int[] phQuery)
		{
			int result = PerformanceMonitor.PdhOpenQueryNative(szDataSource, dwUserData, phQuery);
			return result;
		}

		public PerformanceMonitor()
		{
			auxiliaryCounters = new com.fenvovio.jgl.Array();
			eventQueue = new com.fenvovio.jgl.Queue();
			resourceCounts = new long[2];
			freeBytesAvailableOut = new long[1];
			totalNumberOfBytesOut = new long[1];
			totalNumberOfFreeBytesOut = new long[1];
			// An empty drive array and zero resource counts let update run before initialize.
			diskDriveInfo = new DiskDriveInfo[0];
			counterValue = new PDH_FMT_COUNTERVALUE(this);
		}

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

			public virtual int getIntData()
			{
				// Narrows the 64-bit value. Values above int.MaxValue wrap, so 3,000,000,000 reads
				// as -1,294,967,296.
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

			public virtual void copyToJavaStruct(object newData)
			{
				PDH_FMT_COUNTERVALUEHelper source = newData as PDH_FMT_COUNTERVALUEHelper;
				if (source == null)
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.utils.PerformanceMonitor+PDH_FMT_COUNTERVALUE+PDH_FMT_COUNTERVALUEHelper");
				}
				// copying guards against re-entering the copy while a copy is in progress.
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

			public virtual IntPtr getAddr()
			{
				if (structAddress == IntPtr.Zero)
				{
					// The helper is pinned on first use and stays pinned, so the returned address
					// remains valid between calls.
					structHandle = GCHandle.Alloc(helperStruct, GCHandleType.Pinned);
					structAddress = structHandle.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(helperStruct, structAddress, false);
				return structAddress;
			}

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
			/// Sequential layout with Pack 8 puts CStatus at offset 0 and data at offset 8, with 4
			/// bytes of padding between them.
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

		public class AuxiliaryCounter : Counter
		{
			public readonly string name;

			internal AuxiliaryCounter(string name)
			{
				this.name = name;
			}

			/// <summary>
			/// Equality and hash use only the name, which is what lets the indexOf lookup in
			/// addAuxiliaryCounter detect duplicates.
			/// </summary>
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

			[MethodImpl(MethodImplOptions.Synchronized)]
			public virtual NameValuePair toNameValuePair()
			{
				return new NameValuePair(name, new java.lang.Long(getCount()));
			}
		}
	}
}
