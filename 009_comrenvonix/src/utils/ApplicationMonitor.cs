namespace com.renvonix.utils
{
	using System;
	using System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using com.renvonix.executive.locale;
	using com.renvonix.os;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.win32;
	using com.fenvovio.jgl;
	using java.lang;
	using java.util;
	
	/**
	* The application monitor maintains the application monitoring status information.
	* The application monitor provides the event loop for application monitoring.
	* 
	* The application monitor is a singleton.
	* 
	* @date June 2003
	*/
	[JavaInterfaces("3;com/renvonix/utils/IApplicationMonitor;com/renvonix/utils/IExtendedObserver;com/renvonix/utils/IAutoSingleton;")]
	public sealed class ApplicationMonitor : IApplicationMonitor, IExtendedObserver, IAutoSingleton
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32778)]
		private static java.lang.Class classLock = java.lang.Class.FromType(typeof(ApplicationMonitor));

		/**
		* The application monitor marker.
		 */
		public const string MARKER = "ApplicationMonitor";

		/**
		* The drive buffer length.
		 */
		private const int DRIVE_BUFFER_LENGTH = 100;

		/**
		* The drive type of a fixed disk.
		 */
		private const int DRIVE_FIXED = 3;

		/**
		* The idle state.
		 */
		private const int STATE_IDLE = 0;

		/**
		* The running state.
		 */
		private const int STATE_RUNNING = 1;

		/**
		* The terminated state.
		 */
		private const int STATE_TERMINATED = 2;

		/**
		* The singleton instance.
		 */
		private static ApplicationMonitor singleton;

		/**
		* The notifier.
		 */
		private readonly EventNotifier notifier;

		/**
		* The monitorable map.
		 */
		private readonly com.fenvovio.jgl.HashMap monitorableMap;

		/**
		* The system info provider map.
		 */
		private readonly com.fenvovio.jgl.HashMap systemInfoProviderMap;

		/**
		* The monitoring state.
		 */
		private int state;

		/**
		* The monitoring sequence.
		 */
		private long sequence;

		/**
		* Construct an instance of ApplicationMonitor.
		 */
		private ApplicationMonitor()
		{
			// All three fields are assigned before registration, because registerMonitorable below
			// locks monitorableMap and reads state.
			notifier = new EventNotifier();
			monitorableMap = new com.fenvovio.jgl.HashMap();
			systemInfoProviderMap = new com.fenvovio.jgl.HashMap();
			state = STATE_IDLE;
			// This registers with the application context so that selfDestruct can be called when
			// the context is torn down.
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			// The built-in "Execute" monitor is always present. The state is still idle here, so
			// its initialize is not called at this point.
			registerMonitorable(new ExecuteMonitor());
			return;
		}

		/**
		* Get the singleton instance.
		* 
		* @return The singleton instance.
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static ApplicationMonitor getSingleton()
		{
			lock (classLock)
			{
				// Creation happens lazily on the first call, and again after selfDestruct has
				// cleared the instance.
				if (singleton == null)
				{
					singleton = new ApplicationMonitor();
				}
			}
			return singleton;
		}

		/**
		* Update the application monitoring status.
		* 
		* @param observable The observable object.
		* @param argument The argument object.
		 */
		public void update(ExtendedObservable observable, object argument)
		{
			// Lock the map so that registrations cannot change the set of monitorables while it is
			// being enumerated.
			object mapLock = monitorableMap;
			
			lock (mapLock)
			{
				Enumeration monitorables = monitorableMap.elements();
				while (monitorables.hasMoreElements())
				{
					IMonitorable monitorable = (IMonitorable)monitorables.nextElement();
					// A failure in one monitorable is reported and skipped, so the remaining
					// monitorables still receive this tick.
					try
					{
						monitorable.update(sequence);
					}
					catch (global::System.Exception trowable)
					{
						Throwable exception = ThrowableWrapper.wrapThrowable(trowable);
						ApplicationContext.report(exception, false, false);
					}
				}
				// The sequence advances once per update pass, even if some monitorables failed.
				sequence++;
			}
			return;
		}

		/**
		* Check if an update is wanted from the specified observable.
		* 
		* @param observable The observable object.
		* @param argument The argument object.
		* 
		* @return True if update is wanted.
		 */
		public bool wantUpdate(ExtendedObservable observable, object argument)
		{
			// Updates are accepted only while the state is running and only from a Clock, so other
			// observables never drive the monitor loop.
			return state == STATE_RUNNING && observable is Clock;
		}

		/**
		* Cause deletion of this object. Required by IAutoSingleton.
	 */
		public void selfDestruct()
		{
			// Terminating first detaches the monitor from the clock before the singleton reference
			// is cleared.
			terminate();
			singleton = null;
			return;
		}

		/**
		* Query the application monitor status.
		* 
		* @param lastSequence The last sequence.
		* @param extended The extended query information.
		* 
		* @return The monitoring update.
		 */
		public MonitorUpdate queryMonitors(long lastSequence, MonitorExtendedQueryInfo extended)
		{
			MonitorUpdate update;
			
			object mapLock = monitorableMap;
			
			lock (mapLock)
			{
				// This method returns null whenever the state is not running, and callers must
				// handle that.
				update = null;
				if (state == STATE_RUNNING)
				{
					// The update is stamped with the current sequence and the counter then
					// advances. Each monitorable is passed the advanced value as newSequence, so
					// lastSequence 7 with sequence 10 gives an update stamped 10 and newSequence
					// 11.
					update = new MonitorUpdate(sequence++);
					Enumeration monitorables = monitorableMap.elements();
					while (monitorables.hasMoreElements())
					{
						IMonitorable monitorable = (IMonitorable)monitorables.nextElement();
						try
						{
							monitorable.query(update, lastSequence, sequence, extended);
						}
						catch (global::System.Exception trowable)
						{
							Throwable exception = ThrowableWrapper.wrapThrowable(trowable);
							ApplicationContext.report(exception, false, false);
						}
					}
				}
			}
			return update;
		}

		/**
		* Query the system information.
		* 
		* @return The system information.
		 */
		public SystemInfo querySystemInfo()
		{
			string version = OSAdapter.getSingleton().getVersionText();
			MEMORYSTATUS memoryStatus = new MEMORYSTATUS();
			Kernel32.GlobalMemoryStatus(memoryStatus);
			// The value is passed to SystemInfo unchanged, with no unit conversion applied here.
			int totalMemoryK = memoryStatus.dwTotalPhys;
			char[] driveStrings = new char[DRIVE_BUFFER_LENGTH];
			// GetLogicalDriveStrings fills the buffer with entries ending in a null character. A
			// result of 0 means failure, and a result at or above the buffer length means the
			// buffer was too small, so in both cases the drive list is left empty.
			int length = Kernel32.GetLogicalDriveStrings(DRIVE_BUFFER_LENGTH, driveStrings);
			com.fenvovio.jgl.Array driveInfos = new com.fenvovio.jgl.Array();
			if (length > 0 && length < DRIVE_BUFFER_LENGTH)
			{
				int begin = 0;
				int index = 0;
				while (index < length)
				{
					// A null character ends one drive root string, such as "C:\", and that root is
					// the part of the buffer from begin up to this index.
					if (driveStrings[index] == 0)
					{
						int drvLength = index - begin;
						if (drvLength > 0)
						{
							string drive = StringImpl.createString(driveStrings, begin, drvLength);
							// Only fixed disks are reported, so removable, network and optical
							// drives are skipped.
							if (Kernel32.GetDriveType(drive) == DRIVE_FIXED)
							{
								long[] freeBytesAvailableToCaller = new long[1];
								long[] totalNumberOfBytes = new long[1];
								long[] totalNumberOfFreeBytes = new long[1];
								Kernel32.GetDiskFreeSpaceEx(drive, freeBytesAvailableToCaller, totalNumberOfBytes, totalNumberOfFreeBytes);
								driveInfos.add(new DiskDriveInfo(drive, totalNumberOfBytes[0], totalNumberOfFreeBytes[0]));
							}
							// The next entry starts just after this null character.
							begin = index+1;
						}
					}
					index++;
				}
			}
			int numDiskDrivesK = driveInfos.size();
			
			DiskDriveInfo[] diskDriveInfos = new DiskDriveInfo[numDiskDrivesK];
			driveInfos.copyTo(diskDriveInfos);
			int processId = Kernel32.GetCurrentProcessId();
			SystemInfo systemInfo = new SystemInfo(version, totalMemoryK, diskDriveInfos, processId);
			// The extended providers are run after the base information is built, under a lock on
			// the provider map.
			object providerLock = systemInfoProviderMap;
			
			lock (providerLock)
			{
				InputIterator iter = systemInfoProviderMap.start();
				while (iter.atEnd() == false)
				{
					Pair entry = (Pair)iter.get();
					
						string key = (string)entry.first;
					
						UnaryFunction provider = (UnaryFunction)entry.second;
					// A failing provider is reported and its key is left out of the result, while
					// the other providers still run.
					try
					{
						// Each provider is called with null and must return a Serializable value,
						// otherwise the cast throws and the error is reported.
						systemInfo.addExtendedInfo(key, (java.io.Serializable)provider.execute(null));
					}
					catch (global::System.Exception trowable)
					{
						Throwable exception = ThrowableWrapper.wrapThrowable(trowable);
						ApplicationContext.report(exception, false, false);
					}
					iter.advance();
				}
			}
			return systemInfo;
		}

		/**
		* Set the log level which is described in the class definition of class LogLevel.
		 */
		public void setLogLevel(int logLevel)
		{
			ApplicationContext.getSingleton().setLogLevel(logLevel);
			return;
		}

		/**
		* Register a provider of extended system information.
		* 
		* @param identifier The information identifier.
		* @param provider The information provider.
		 */
		public void registerSystemInfoProvider(string identifier, UnaryFunction provider)
		{
			// Registering an identifier that already exists replaces the earlier provider.
			systemInfoProviderMap.put(identifier, provider);
			return;
		}

		/**
		* Register a monitorable object for the application monitoring.
		* 
		* @param monitorable The monitorable object.
		 */
		public void registerMonitorable(IMonitorable monitorable)
		{
			object mapLock = monitorableMap;
			
			lock (mapLock)
			{
				// Monitorables are keyed by identifier, so a second registration under the same
				// identifier replaces the first.
				monitorableMap.put(monitorable.getIdentifier(), monitorable);
				// A monitorable added while monitoring is running starts from the current
				// sequence, and one added earlier is not initialized here.
				if (state == STATE_RUNNING)
				{
					monitorable.initialize(sequence);
				}
			}
			return;
		}

		/**
		* Start the application monitoring: each monitorable starts from the current sequence,
		* and the clock's ticks then drive update.
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void start()
		{
			lock (monitorableMap)
			{
				if (state == STATE_RUNNING)
				{
					return;
				}
				state = STATE_RUNNING;
				Enumeration monitorables = monitorableMap.elements();
				while (monitorables.hasMoreElements())
				{
					((IMonitorable)monitorables.nextElement()).initialize(sequence);
				}
			}
			ApplicationContext.getSingleton().getClock5().addObserver(this);
			return;
		}

		/**
		* Terminate the application monitoring.
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void terminate()
		{
			// The state is set to terminated first, so wantUpdate rejects any clock tick that
			// arrives during detachment.
			state = STATE_TERMINATED;
			ApplicationContext.getSingleton().getClock5().deleteObserver(this);
			return;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/**
		* An execute monitor.
	 */
		[JavaFlags(42)]
		[JavaInterfaces("1;com/renvonix/utils/IMonitorable;")]
		private class ExecuteMonitor : IMonitorable
		{
			/**
			* The monitor identifier.
		 */
			private const string IDENTIFIER = "Execute";

			/**
			* The source hash check.
		 */
			private const int HASH_CHECK = 1726062651;

			/**
			* Get the monitor identifier.
			* 
			* @return The monitor identifier.
		 */
			public virtual string getIdentifier()
			{
				return IDENTIFIER;
			}

			/**
			* Initialize the monitor.
			* 
			* @param sequence The sequence.
		 */
			public virtual void initialize(long sequence)
			{
				// The execute monitor tracks no state, so initialize, query and update do nothing.
				return;
			}

			/**
			* Query the monitor update information.
			* 
			* @param update The monitor update.
			* @param lastSequence The last sequence.
			* @param newSequence The current sequence.
			* @param extended The extended information.
		 */
			public virtual void query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended)
			{
				return;
			}

			/**
			* Update the monitor.
			* 
			* @param sequence The sequence.
		 */
			public virtual void update(long sequence)
			{
				return;
			}

			[JavaFlags(2)]
			public ExecuteMonitor()
			{
				return;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

		} // ExecuteMonitor

	} // ApplicationMonitor

} // com.renvonix.utils
