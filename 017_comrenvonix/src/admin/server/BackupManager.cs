using System;

using java.lang;
using java.io;

using com.ms.wfc.app;
using com.ms.wfc.core;

using com.renvonix.utils;
using com.renvonix.server;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.repository.server;

namespace com.renvonix.admin.server
{
	/// <summary>
	///  Sets up the backup schedule and performs the backup.
	/// </summary>
	public class BackupManager : IExtendedObserver, Runnable
	{
		private const String BACKUP_DIRECTORY = "Backup";

		// The clock ticks every 15 minutes; checks for a pending
		// backup are made at most once per this interval.
		private const long BACKUP_CHECK_INTERVAL = 2 * 60 * 1000;

		// Backup schedule properties that are refreshed from the
		// configuration before each check.
		private static readonly String[] BACKUP_PROPERTIES =
		{
			"*BackupInterval",
			"*BackupBase",
			"*BackupNow"
		};

		// -- States of the backup engine
		private const int STATE_IDLE = 0x0; // we're not doing backups
		private const int STATE_CHECKING = 0x1; // we're checking if we need backup
		private const int STATE_BACKUP = 0x2; // we're doing a backup

	
		// -- Synchronization state
		private readonly Object stateSynchronizer = new Object();

		/// <summary>
		/// The state runs IDLE, then CHECKING, then BACKUP, then back to IDLE. Every change is made
		/// under stateSynchronizer. A tick that arrives while not IDLE is dropped, so only one
		/// check or backup runs at a time.
		/// </summary>
		private volatile int state = STATE_IDLE; // initial state
		/// <summary>
		/// A BackupNow stamp must be later than this moment to count. A request left in the
		/// configuration from before the process started is therefore never run.
		/// </summary>
		private readonly Time startedAt = new Time(); // backup won't be done until it has run

		// -- backup data sources
		private readonly SystemInfoManager systemInfoManager;
		private readonly MailboxManager mailBoxManager;

		// -- Callback interface
		private readonly BackupManager_ICallback callback;
	
		// -- Configuration Name for Multiple Configurations
		// -- Will be NULL for regular Servers
		private readonly String configuration;
	
		// -- Home Directory
		private readonly File backupDir;

		// -- Tick Counting
		private long lastClockUpdateAt;

		// -- Time of Last Backup. NULL if there was no backup
		private volatile Time lastBackupCompletedAt;

		public BackupManager(SystemInfoManager systemInfoManager, MailboxManager mailBoxManager, BackupManager_ICallback callback)
		{
			this.systemInfoManager = systemInfoManager;
			this.mailBoxManager = mailBoxManager;
			this.callback = callback;
		
			// -- Get the Configuration Name --
			configuration = (ServerContext.isClassInitialized() ? ServerContext.getSingleton().getConfigurationName() : null);			
		
			// The mkdirs result is not checked. If the directory already exists, nothing changes.
			backupDir = new File(ApplicationContext.getHomeDirectoryPath(), BACKUP_DIRECTORY);
			backupDir.mkdirs();
		}
		
	    /// <summary> Called by the 15-minute tick of the main clock. 
	    /// Please don't make this method work for longer than ~1s.
	    /// </summary>
		public virtual void  update(ExtendedObservable observable, Object argument)
		{
			// -- Set to true if a backup should be done
			bool shouldBackup = false;
		
			// -- Do not proceed if the thread's not idle
			lock (stateSynchronizer)
			{
				if (state != STATE_IDLE)
				{
					return ;
				}
			
				state = STATE_CHECKING;
			}
		
			try
			{
				// -- Check if a backup is scheduled --
				Configurator configurator = Configurator.getSingleton();
			
				// -- This will ensure that we pick up changes to the backup schedule
				//    without the need to restart the system, for multiple configurations
				if ( configuration != null )
				{
					configurator.refreshConfigurationProperties(configuration, BACKUP_PROPERTIES );
				}
			
			
				// -- Interval --
				String backupInterval = configurator.getProperty("BackupInterval");
			
				// -- Base --
				String backupBase = configurator.getProperty("BackupBase");
			
				// -- Backup Now --
				String backupNow = configurator.getProperty("BackupNow");
			
				// -- Calculated interval --
				int sInterval = 0;
			
				// An empty or unrecognised interval leaves sInterval at 0. That turns off
				// scheduled backups, but BackupNow requests still work.
				if (backupInterval != null && backupInterval.Length > 0)
				{
					if (String.Equals("BackupEveryHour", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 1;
					}
					else if (String.Equals("BackupEvery2Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 2;
					}
					else if (String.Equals("BackupEvery4Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 4;
					}
					else if (String.Equals("BackupEvery6Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 6;
					}
					else if (String.Equals("BackupEvery8Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 8;
					}
					else if (String.Equals("BackupEvery12Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 12;
					}
					else if (String.Equals("BackupEvery24Hours", backupInterval, StringComparison.OrdinalIgnoreCase))
					{
						sInterval = 24;
					}
				}
			
				// -- Calculated start hour --
				int sStart = 0;
			
				if (sInterval != 0 && backupBase != null && backupBase.Length > 0)
				{
					try
					{
						sStart = Integer.parseInt(backupBase);
					}
					catch (System.Exception)
					{
						// -- Safety code -- Number wasn't valid
					}
				
					// A base outside 0..interval-1 falls back to 0. For example, interval 6 with
					// base 2 gives backups at hours 2, 8, 14 and 20.
					if (sStart < 0 || sStart >= sInterval)
					{
						sStart = 0;
					}
				}
			
				Time backupNowTime = null;
				try
				{
					if (backupNow != null && backupNow.Length > 0)
					{
						// BackupNow holds a millisecond time stamp. A value that won't parse is
						// ignored, the same as an empty one.
						backupNowTime = new Time(Long.parseLong(backupNow));
					}
				}
				catch (System.Exception)
				{
					// -- Safety code -- Number wasn't valid
				}
				if (backupNowTime != null && backupNowTime.compareTo(startedAt) > 0)
				{
					// A request is handled once. After a backup completes, the same stamp no
					// longer compares as later.
					if ((lastBackupCompletedAt == null) || (backupNowTime.compareTo(lastBackupCompletedAt) > 0))
					{
						shouldBackup = true;
					}
				}

				// -- Other Scheduled Operations
				if (!shouldBackup && sInterval != 0)
				{
					Time now = new Time();
					int minute = now.getMinute();
					int hour = now.getHour();
					// Only the first quarter hour of a matching hour qualifies. The check below on
					// day and hour stops a second backup when more than one tick lands in that
					// window.
					if (minute < 15)
					{
						// With interval 6 and base 2, hour 20 gives 18 % 6 = 0, so it matches.
						// Hour 0 gives -2 % 6 = -2 in C#, so it does not.
						if ((hour - sStart) % sInterval == 0)
						{
							if (lastBackupCompletedAt == null || (lastBackupCompletedAt.getDayOfYear() != now.getDayOfYear()) || (lastBackupCompletedAt.getHour() != now.getHour()))
							{
								shouldBackup = true;
							}
						}
					}
				}

				if (shouldBackup)
				{
					// -- Now can start the thread --
					lock (stateSynchronizer)
					{
						// Setting BACKUP here keeps the IDLE reset below from running. From this
						// point run() owns the state and sets it back to IDLE in its finally
						// block.
						state = STATE_BACKUP;
					}
				
					// -- Assign the thread --
					ApplicationContext.assignThreadTo(this, "BackupManager");
				}
			}
			catch (System.Exception e2)
			{
				// -- Safety code - ignore all exceptions in backup check
				ApplicationContext.report(e2, false, false);
			}
		
			if (!shouldBackup)
			{
				lock (stateSynchronizer)
				{
					state = STATE_IDLE;
				}
			}
		}

	    /// <summary> Called by the observable object to see if he needs an update. /// The result of this method is used to optimize the notification /// process of observable objects.
	    /// </summary>
		public virtual bool  wantUpdate(ExtendedObservable observable, Object argument)
		{
			// -- We restrict the clock tick based calls to no more than
			//    one per 2 minutes. No need to screw the system up and
			//    park the thread checking for backups.
			long currentTime = java.lang.System.currentTimeMillis();
			// lastClockUpdateAt starts at 0, so the first call always passes. This method also
			// records the time, so it is not a pure query.
			if (currentTime - lastClockUpdateAt < BACKUP_CHECK_INTERVAL)
			{
				return false;
			}
			else
			{
				lastClockUpdateAt = currentTime;
				return true;
			}
		}
	
	    /// <summary> Called when a thread is assigned to the backup manager.
	    /// </summary>
		public virtual void  run()
		{
			try
			{
				// -- Announce the backup beginning --
				ApplicationContext.advise("Backup started");
			
				// -- Users --
				User[] users = callback.getAllUsers();
			
				// -- Get the server Alias from the callback --
				String serverAlias = callback.getServerAlias();
			
				// -- Get the Repository Service --
				RepositoryService repositoryService = callback.getRepositoryService();
			
				// -- This is the array of all files written to by the backup procedures --
				com.fenvovio.jgl.Array paths = new com.fenvovio.jgl.Array();
			
				// -- This is all the mailbox databases --
				mailBoxManager.backup(backupDir, users, paths);
			
				// -- This is the System Information Database --
				systemInfoManager.backup(backupDir, users, serverAlias, repositoryService, paths);
			
				// -- Dump the backup to log --
				ApplicationContext.advise("----- Backup log begins -----------------------------------");
			
				// The paths list holds every file written by both the mailbox and system info
				// backups.
				for (int i = 0; i < paths.size(); i++)
				{
					ApplicationContext.advise(new StringBuffer().append("Backup: ").append(paths.at(i)).ToString());
				}
			
				// -- DONE --
				ApplicationContext.advise("----- Backup log ends -------------------------------------");
			
				// -- Announce the backup completion --
				ApplicationContext.advise("Backup completed");
			}
			catch (System.Exception e)
			{
				// -- Exception during backup -- Report and abort thread
				ApplicationContext.report(e, false, false);
				ApplicationContext.advise("Backup aborted");
			}
			finally
			{
				// -- Release the thread assigned to this --
				lock (stateSynchronizer)
				{
					// -- Record completion so that a pending manual backup is not repeated --
					lastBackupCompletedAt = new Time();
			
					state = STATE_IDLE;
				}
			}
		}

		/// <summary>
		/// Enables or disables the backup manager. This may not be immediate, but
		/// as soon as the next 15 tick occurs
		/// </summary>
		public virtual void enable(bool enable)
		{
			if (enable)
			{
				// Backups are only checked while this object observes the 15-minute clock.
				ApplicationContext.getSingleton().getClock15().addObserver(this);
			}
			else
			{
				ApplicationContext.getSingleton().getClock15().deleteObserver(this);
			}
		}

		/// <summary>
		/// Supplies the data the backup needs from its owner.
		/// </summary>
		public interface BackupManager_ICallback
		{
			RepositoryService getRepositoryService();

			User[] getAllUsers();

			String getServerAlias();
		}
	}
}
