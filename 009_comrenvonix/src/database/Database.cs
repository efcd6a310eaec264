/*
 * Keeps one on-disk database per normalized path, shared by every connection opened on that path.
 * newConnection creates or reuses a Database in the static map, and closeConnection closes it once
 * its last connection is gone. Each Database guards its TableFactory with a read/write
 * synchronizer: commands, commits, backups and compaction take the write lock, while schema
 * lookups take the read lock. Writable databases observe the application clock; after 15 seconds
 * without operations, onIdle lets the factory do idle work and, at most every five minutes and
 * with no transaction open, rewrites the file into a ".new" copy and rotates the old one to
 * ".bak". The map monitor is always taken before a synchronizer.
 */
using System;
namespace com.renvonix.database
{
	
	using System.ComponentModel;
	using com.fenvovio.jgl;
	using Profiling = com.renvonix.utils.Profiling;
	
	/// <summary> thread safe
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/database/IDiagnostics;com/renvonix/utils/IExtendedObserver;")]
	public sealed class Database : IDiagnostics, com.renvonix.utils.IExtendedObserver
	{
		/// <summary>
		/// Suffix of the previous-generation file. onIdle leaves the old file under this name after
		/// compaction, and backup also archives that file when it exists.
		/// </summary>
		public const string BACKUP_EXTENSION = ".bak";
		
		/// <summary>
		/// Milliseconds without a marked operation after which isIdle reports idle; 15000 ms is 15
		/// seconds.
		/// </summary>
		private const long ASSUME_IDLE_AFTER = 15000L;
		/// <summary>
		/// Minimum milliseconds between compactions in onIdle (five minutes), measured from
		/// lastGarbageCollectionAt. That field starts at zero, so the first idle tick is not held
		/// back by this limit.
		/// </summary>
		private const long GARBAGE_COLLECT_AFTER = 300000L;
		
		/// <summary>
		/// Sentinel stored in lastAccessedAt while an operation runs; isIdle treats it as busy
		/// however much time has passed.
		/// </summary>
		private const long OPERATION_IN_PROGRESS = - 1;
		
		/// <summary>
		/// Suffix of names built by allocateTempFile; TemporaryFileFilter deletes files that carry
		/// it.
		/// </summary>
		private const string TEMP_EXTENSION = ".adb_temp";
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool useIndexing;
		
		/// <summary>
		/// Maps a trimmed, lower-cased path to its DatabaseEntry. Its monitor guards both the map
		/// and every entry's connection set.
		/// </summary>
		private static HashMap databaseMap = new HashMap();
		
		/// <summary>
		/// Read/write lock around tableFactory; every use of the factory happens while it is held.
		/// </summary>
		private readonly com.renvonix.utils.Synchronizer synchronizer;
		private readonly string databaseKey;
		private readonly java.io.File file;
		/// <summary>
		/// Guards only sequence, so naming temp files never waits on the table lock.
		/// </summary>
		private readonly System.Object identifierSynchronizer;
		
		/// <summary>
		/// Set to null by close and replaced by onIdle after compaction.
		/// </summary>
		private TableFactory tableFactory;
		/// <summary>
		/// Part of every temp file name, so Database objects created in different milliseconds
		/// (modulo 32768) produce distinct names.
		/// </summary>
		private short instance;
		private long sequence;
		/// <summary>
		/// Holds either the end time of the last marked operation or OPERATION_IN_PROGRESS. It is
		/// read and written only in synchronized methods.
		/// </summary>
		private long lastAccessedAt;
		private long lastGarbageCollectionAt;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private Database(System.String databaseKey, System.String fileName, bool isReadOnly)
		{
			synchronizer = new com.renvonix.utils.Synchronizer();
			identifierSynchronizer = new System.Object();
			// The mask keeps the low 15 bits, 0 to 32767, so the cast to short never yields a
			// negative value; a clock value of 32773 gives 5.
			instance = (short) (java.lang.System.currentTimeMillis() & 32767L);
			lastAccessedAt = java.lang.System.currentTimeMillis();
			
			file = new java.io.File(fileName);
			this.databaseKey = databaseKey;
			this.tableFactory = new TableFactory(this, fileName, isReadOnly);
			
			java.io.File temporaryDirectory = new java.io.File(com.renvonix.utils.TemporaryFile.getTemporaryDirectoryPath());
			// The filter deletes every leftover temp file as a side effect and accepts none, so
			// the list call only sweeps the directory.
			// Only the first database open in this process sweeps, so no open instance loses its
			// temp files.
			if (databaseMap.isEmpty())
			{
				temporaryDirectory.list(new TemporaryFileFilter(this));
			}

			// Only writable databases observe the clock, so read-only ones never run onIdle or
			// compaction.
			if (!tableFactory.isReadOnly())
			{
				com.renvonix.utils.ApplicationContext.getSingleton().getClock15().addObserver(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public Database(System.String fileName)
		{
			synchronizer = new com.renvonix.utils.Synchronizer();
			identifierSynchronizer = new System.Object();
			instance = (short) (java.lang.System.currentTimeMillis() & 32767L);
			lastAccessedAt = java.lang.System.currentTimeMillis();
			
			file = new java.io.File(fileName);
			this.databaseKey = "";
			this.tableFactory = new TableFactory(fileName);
		}
		
		public static void  log(System.String message)
		{
			com.renvonix.utils.ApplicationContext.logRepository(message);
		}
		
		/// <summary>
		/// Command-line entry point. Expects exactly one argument, the database file name, and
		/// dumps its contents. Any error prints only its message, and ApplicationContext.terminate
		/// runs in every case.
		/// </summary>
		public static void  main(System.String[] arguments)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			com.renvonix.utils.ApplicationContext.initializeClass(new com.renvonix.utils.ProblemReporter());
			
			try
			{
				if (arguments.Length != 1)
				{
					throw new java.lang.Exception("usage: Database <filename>");
				}
				System.String filename = arguments[0];
				Database database = new Database(filename);
				database.dump();
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				System.Console.WriteLine(throwable.getMessage());
			}
			finally
			{
				com.renvonix.utils.ApplicationContext.terminate();
			}
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		
		/// <param name="directoryName">  path to the database
		/// </param>
		/// <returns> DatabaseConnection
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static DatabaseConnection newConnection(System.String directoryName, bool isReadOnly)
		{
			lock (databaseMap)
			{
				DatabaseConnection connection = null;
				
				// Paths that differ only in case or surrounding spaces share one Database; "
				// C:\Data " and "c:\data" both become the key "c:\data".
				System.String databaseKey = directoryName.Trim().ToLower();
				DatabaseEntry entry = (DatabaseEntry) databaseMap.get(databaseKey);
				
				// isReadOnly matters only to the call that creates the entry; later calls reuse
				// the Database as it was first opened.
				if (entry == null)
				{
					entry = new DatabaseEntry(new Database(databaseKey, directoryName, isReadOnly));
					databaseMap.put(databaseKey, entry);
				}
				
				// Each call returns a new connection registered in the entry's set, so each
				// connection needs its own close.
				connection = new DatabaseConnection(entry.database, databaseKey);
				entry.connectionSet.put(connection);
				
				return connection;
			}
		}
		
		/// <summary>
		/// Unregisters one connection and closes the Database when it was the last one. All of this
		/// happens under the map lock, so it cannot interleave with newConnection.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  closeConnection(DatabaseConnection connection)
		{
			lock (databaseMap)
			{
				
				DatabaseEntry entry = (DatabaseEntry) databaseMap.get(connection.databaseKey);
				
				// A remove count of zero means the connection is not registered, so closing the
				// same connection twice throws here.
				if (entry == null || entry.connectionSet.remove(connection) == 0)
				{
					throw new java.lang.Exception("Database.closeConnection: Connection does not exist");
				}
				
				if (entry.connectionSet.isEmpty())
				{
					// The entry is removed before closing, so a later newConnection on the same
					// path opens a fresh Database.
					databaseMap.remove(connection.databaseKey);
					entry.database.close();
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void  dump()
		{
			tableFactory.dump();
		}
		
		//---------------------------------------------------------------------
		// Implements IExtendedObserver
		
		public void  update(com.renvonix.utils.ExtendedObservable observable, System.Object argument)
		{
			if (isIdle())
			{
				onIdle();
			}
		}
		
		public bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, System.Object argument)
		{
			return true;
		}
		
		//---------------------------------------------------------------------
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.io.File allocateTempFile(System.String prefix)
		{
			lock (identifierSynchronizer)
			{
				return new java.io.File(com.renvonix.utils.TemporaryFile.getTemporaryDirectoryPath() + java.io.File.separator + prefix + '_' + instance + '_' + sequence++ + TEMP_EXTENSION);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void  backup(com.renvonix.utils.IBackupArchive archive, com.renvonix.utils.FileSet backedUpSet)
		{
			System.Object profilingIdentifier = Profiling.pushMethod("DATABASE.backup");
			
			synchronizer.lockWrite();
			try
			{
				// Without a set, files are archived but not recorded.
				if (backedUpSet != null)
				{
					backedUpSet.put(file);
				}
				
				java.io.File backupFile = new java.io.File(tableFactory.fileName + BACKUP_EXTENSION);
				if (backupFile.exists())
				{
					com.renvonix.utils.BusyBodyManager.setProgressText(archive, com.renvonix.executive.locale.LString.getLocalizedString("CORE_STORING_FILE", backupFile.getName()));
					
					if (backedUpSet != null)
					{
						backedUpSet.put(backupFile);
					}
					
					java.io.OutputStream stream = null;
					try
					{
						stream = archive.createFileStream(backupFile.getName(), backupFile.length());
						com.renvonix.utils.FileHelper.copyFileToStream(backupFile, stream);
						stream.close();
						
						int fileAttributes = com.ms.wfc.io.File.getAttributes(backupFile.getAbsolutePath());
						fileAttributes &= ~ 0x20; // clear the archive attribute
						com.ms.wfc.io.File.setAttributes(backupFile.getAbsolutePath(), fileAttributes);
					}
					finally
					{
						com.renvonix.utils.FileHelper.closeStream(stream);
					}
				}
				
				com.renvonix.utils.BusyBodyManager.setProgressText(archive, com.renvonix.executive.locale.LString.getLocalizedString("CORE_STORING_FILE", file.getName()));
				
				this.tableFactory.backup(archive);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				if (throwable is java.lang.Exception)
				{
					throw (java.lang.Exception) throwable;
				}
				else
				{
					throw new java.lang.Exception(throwable.getMessage());
				}
			}
			finally
			{
				synchronizer.unlock();
				Profiling.popMethod(profilingIdentifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  commitTransaction(DatabaseConnection connection)
		{
			System.Object profilingIdentifier = Profiling.pushMethod("DATABASE.commitTransaction");
			
			synchronizer.lockWrite();
			noteAccessBegin();
			try
			{
				this.tableFactory.commitTransaction(connection);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				if (throwable is java.lang.Exception)
				{
					throw (java.lang.Exception) throwable;
				}
				else
				{
					throw new java.lang.Exception(throwable.getMessage());
				}
			}
			finally
			{
				noteAccessEnd();
				synchronizer.unlock();
				Profiling.popMethod(profilingIdentifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public RowSet execute(System.String commandText, DatabaseConnection connection)
		{
			System.Object profilingIdentifier = Profiling.pushMethod("DATABASE.execute");
			
			log(commandText);
			
			synchronizer.lockWrite();
			noteAccessBegin();
			try
			{
				try
				{
					CommandProcessor processor = new CommandProcessor(connection, tableFactory, commandText);
					return processor.execute();
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					if (throwable is java.lang.Exception)
					{
						throw (java.lang.Exception) throwable;
					}
					else
					{
						throw new java.lang.Exception(throwable.getMessage());
					}
				}
			}
			finally
			{
				noteAccessEnd();
				synchronizer.unlock();
				Profiling.popMethod(profilingIdentifier);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableDefinition getTableDefinition(System.String tableName)
		{
			synchronizer.lockRead();
			try
			{
				return tableFactory.getTableManager(tableName).tableDefinition;
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Sequence getTableNames()
		{
			synchronizer.lockRead();
			try
			{
				return tableFactory.getTableNames();
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isTableDefined(System.String forTableName)
		{
			synchronizer.lockRead();
			try
			{
				return this.tableFactory.isTableRegistered(forTableName);
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		
		/// <summary>
		/// Returns false when any connection of the entry is inside a transaction, and true when
		/// none is or when no entry exists. When called from onIdle, the map monitor is already
		/// held and is entered again.
		/// </summary>
		private static bool canCollectGarbage(System.String databaseKey)
		{
			lock (databaseMap)
			{
				DatabaseEntry entry = (DatabaseEntry) databaseMap.get(databaseKey);
				
				if (entry != null)
				{
					java.util.Enumeration e = entry.connectionSet.elements();
					while (e.hasMoreElements())
					{
						DatabaseConnection connection = (DatabaseConnection) e.nextElement();
						if (connection.inTransaction())
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// The observer is removed before the lock is taken. A tick already inside update can still
		/// reach onIdle, which then finds tableFactory null and returns.
		/// </summary>
		private void  close()
		{
			com.renvonix.utils.ApplicationContext.getSingleton().getClock15().deleteObserver(this);
			
			synchronizer.lockWrite();
			try
			{
				tableFactory.close();
				tableFactory = null;
			}
			finally
			{
				synchronizer.unlock();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private bool isIdle()
        {
            // If the last operation ended at 100000 and the time is now 116000, the gap of 16000
            // exceeds 15000, so the database is idle; at 115000 it is not.
            return lastAccessedAt != OPERATION_IN_PROGRESS && java.lang.System.currentTimeMillis() - lastAccessedAt > ASSUME_IDLE_AFTER;
        }
		
		/// <summary>
		/// Runs on the clock's notification. Does the factory's idle work, then optionally compacts
		/// the file: it writes a copy to ".new", renames the current file to ".bak" and ".new" to
		/// the original name, and reopens. Errors are reported rather than thrown.
		/// </summary>
		private void onIdle()
		{
			// The map lock is taken before the write lock, in the same order closeConnection uses.
			System.Threading.Monitor.Enter(databaseMap);
			synchronizer.lockWrite();
			System.Object profilingIdentifier = null;
			bool isCollectingGarbage = false;
			
			try
			{
				// The database was closed by close after this tick began.
				if (tableFactory == null)
				{
					return ;
				}
				
				// Factory idle work runs on every idle tick, even when compaction is skipped
				// below.
				tableFactory.onIdle();
				
				long sinceLastGarbageCollection = java.lang.System.currentTimeMillis() - lastGarbageCollectionAt;
				// Compaction needs all three conditions: five minutes since the last attempt, the
				// factory asking for it, and no open transaction on any connection.
				if (sinceLastGarbageCollection < GARBAGE_COLLECT_AFTER || !tableFactory.needToCollectGarbage() || !canCollectGarbage(databaseKey))
				{
					return ;
				}
				
				// From here the database counts as busy until the finally block.
				noteAccessBegin();
				com.renvonix.utils.ApplicationContext.advise("Database.onIdle: collecting garbage (begin), file = " + databaseKey);
				
				java.io.File originalFile = new java.io.File(tableFactory.fileName);
				java.io.File previousGenerationFile = new java.io.File(tableFactory.fileName + BACKUP_EXTENSION);
				java.io.File newFile = new java.io.File(tableFactory.fileName + ".new");
				
				// The old .bak is deleted to free its name for the rename below; if it cannot be
				// deleted, nothing is rewritten.
				if (previousGenerationFile.exists() && !previousGenerationFile.delete())
				{
					com.renvonix.utils.ApplicationContext.advise("Database.onIdle: .bak file exists but cannot be deleted, aborting garbage collection");
					return ;
				}
				
				if (newFile.exists() && !newFile.delete())
				{
					com.renvonix.utils.ApplicationContext.advise("Database.onIdle: .new file exists but cannot be deleted, aborting garbage collection");
					return ;
				}
				
				isCollectingGarbage = true;
				profilingIdentifier = Profiling.pushMethod("DATABASE - Collecting garbage");
				// The new factory at ".new" is built from the current one and closed at once,
				// leaving only its file.
				TableFactory garbageCollectingTableFactory = new TableFactory(this, newFile.getAbsolutePath(), tableFactory);
				garbageCollectingTableFactory.close();
				
				tableFactory.close();
				
				// If the first rename fails, the original file stays in place and ".new" is not
				// moved. The factory is reopened on the original path either way.
				if (!originalFile.renameTo(previousGenerationFile))
				{
					com.renvonix.utils.ApplicationContext.advise("Database.onIdle: .adb rename to .bak failed");
				}
				else if (!newFile.renameTo(originalFile))
				{
					com.renvonix.utils.ApplicationContext.advise("Database.onIdle: .new rename to .adb failed");
				}
				
				// Reads fileName from the closed factory, which still holds the original path, and
				// reopens it writable.
				tableFactory = new TableFactory(this, tableFactory.fileName, /*isReadOnly*/ false);
				
				com.renvonix.utils.ApplicationContext.advise("Database.onIdle: collecting garbage (end), file = " + databaseKey);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.report(throwable, /*propagate*/ false, /*ignoreUserCancel*/ false);
			}
			finally
			{
				// The time is recorded only once compaction has started, including when it then
				// failed, so the next attempt waits five minutes; the early exits leave it
				// unchanged.
				if (isCollectingGarbage)
				{
					Profiling.popMethod(profilingIdentifier);
					lastGarbageCollectionAt = java.lang.System.currentTimeMillis();
				}
				
				// Runs on every exit, including early returns, so each idle tick restarts the
				// 15-second countdown and onIdle runs at most once per 15 seconds of quiet.
				noteAccessEnd();
				synchronizer.unlock();
				System.Threading.Monitor.Exit(databaseMap);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void  noteAccessBegin()
		{
			lastAccessedAt = OPERATION_IN_PROGRESS;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void  noteAccessEnd()
		{
			lastAccessedAt = java.lang.System.currentTimeMillis();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class DatabaseEntry
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly Database database;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly HashSet connectionSet;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DatabaseEntry(Database database)
			{
				this.connectionSet = new HashSet();
				this.database = database;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/io/FilenameFilter;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TemporaryFileFilter : java.io.FilenameFilter
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
			private Database database;
			
			public virtual bool accept(java.io.File dir, System.String name)
			{
				java.io.File temporaryFile = new java.io.File(dir, name);
				// Only regular files with the temp suffix are removed; directories are left alone,
				// and a failed delete is ignored.
				if (name.EndsWith(TEMP_EXTENSION) && temporaryFile.isFile())
				{
					temporaryFile.delete();
				}
				return false;
			}
			
			public TemporaryFileFilter(Database database)
			{
				this.database = database;
				if (database == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(database);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
