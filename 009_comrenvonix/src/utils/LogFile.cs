/*
 * Appends text to a log file that rolls over to numbered backups when its day changes or it grows
 * too large. Each instance opens its file on construction and registers with one shared
 * ClockWatcher, whose timer calls checkDay on every registered file; print and println also call
 * checkDay before writing. checkDay closes the file and reopens it through openLogFile, which
 * moves the existing file down the numbered chain when it was created on an earlier day or is too
 * large, then opens the base path for appending. Writing, flushing and day checks are synchronized
 * on the instance.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
	public sealed class LogFile : Alerter
	{
		[com.ms.vjsharp.cor.JavaFlags(42), com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/util/TimerListener;")]
		private class ClockWatcher : com.ms.util.TimerListener
		{
			private readonly com.ms.util.Timer timer;
			private readonly com.fenvovio.jgl.HashSet currentLogFiles;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ClockWatcher()
			{
				// The timer is started straight away with DAY_CHECK_INTERVAL, so a tick can come
				// before any file is added; the loop then finds an empty set.
				timer = new com.ms.util.Timer(this, DAY_CHECK_INTERVAL, true);
				currentLogFiles = new com.fenvovio.jgl.HashSet();
				this.timer.start();
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public virtual void timeTriggered(com.ms.util.TimerEvent @event)
			{
				// Synchronized with addLogFile so the set is not changed while enumerated. Files
				// are only ever added, so a terminated LogFile stays here and its checkDay returns
				// at once because its file is null.
				for (java.util.Enumeration logFiles = this.currentLogFiles.elements(); logFiles.hasMoreElements(); )
				{
					com.renvonix.utils.LogFile logFile = (com.renvonix.utils.LogFile) logFiles.nextElement();
					logFile.checkDay();
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(32), MethodImpl(MethodImplOptions.Synchronized)]
			public virtual void addLogFile(com.renvonix.utils.LogFile logFile)
			{
				this.currentLogFiles.put(logFile);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		public static readonly java.lang.Integer EVENT_OPEN = new java.lang.Integer(1);
		public const long DAY_CHECK_INTERVAL = 900000L;
		private static LogFile.ClockWatcher clockWatcher;
		private readonly string basePath;
		private readonly int backLog;
		private com.ms.wfc.io.File todaysLogFile;
		private int todaysDay;
		/// <summary>
		/// Opens today's log at basePath, rolling an older or oversized file over to numbered
		/// copies of which backLog are kept, and has the clock check for a new day.
		/// </summary>
		public LogFile(string basePath, int backLog)
		{
			this.basePath = basePath;
			this.backLog = backLog;
			openLogFile();
			registerLogFile(this);
		}
		/// <summary>
		/// Equality and hash use basePath alone, so two instances for the same path count as equal
		/// and as the same key in hashed collections.
		/// </summary>
		public override bool Equals(object that)
		{
			bool result;
			if (!(that is LogFile))
			{
				result = false;
			}
			else
			{
				LogFile other = (LogFile) that;
				result = com.ms.vjsharp.lang.StringImpl.equals(this.basePath, other.basePath);
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void flush()
		{
			if (this.todaysLogFile != null)
			{
				this.todaysLogFile.flush();
			}
		}
		public override int GetHashCode()
		{
			return com.ms.vjsharp.lang.StringImpl.hashCode(this.basePath);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void print(string @string)
		{
			LogFile _this = this;
			// checkDay runs before the write so the text lands in the new day's file rather than
			// in one about to roll over; after terminate the file is null and the text is dropped.
			if (this.todaysLogFile != null)
			{
				this.checkDay();
				_this.write(@string);
			}
		}
		public void println()
		{
			this.println("");
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void println(string message)
		{
			LogFile _this = this;
			if (this.todaysLogFile != null)
			{
				this.checkDay();
				_this.write(new java.lang.StringBuffer().append(message).append("\r\n").ToString());
			}
		}
		public void terminate()
		{
			// After this print, println and flush do nothing, while the instance stays registered
			// with the clock watcher.
			if (this.todaysLogFile != null)
			{
				this.todaysLogFile.close();
				this.todaysLogFile = null;
			}
		}
		public override string ToString()
		{
			return this.basePath;
		}
		[MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags(32)]
		public void checkDay()
		{
			LogFile _this = this;
			if (this.todaysLogFile != null)
			{
				int day = _this.getDayInHistory(new com.ms.wfc.app.Time());
				long sizeK = this.todaysLogFile.getLength() / 1024L;
				if (day != this.todaysDay || sizeK > 100000L)
				{
					this.todaysLogFile.close();
					this.todaysLogFile = null;
					_this.openLogFile();
				}
			}
		}
		private static void registerLogFile(LogFile logFile)
		{
			if (LogFile.clockWatcher == null)
			{
				LogFile.clockWatcher = new LogFile.ClockWatcher();
			}
			LogFile.clockWatcher.addLogFile(logFile);
		}
		private void openLogFile()
		{
			LogFile _this = this;
			com.ms.wfc.app.Time now = new com.ms.wfc.app.Time();
			try
			{
				this.todaysDay = _this.getDayInHistory(now);
				if (com.ms.wfc.io.File.exists(this.basePath))
				{
					// Opened only to read its creation time and length, and closed again before
					// any rename.
					com.ms.wfc.io.File currentFile = new com.ms.wfc.io.File(this.basePath, 3, -2147483648, 1);
					com.ms.wfc.app.Time creation = currentFile.getCreationTime();
					long sizeK = currentFile.getLength() / 1024L;
					currentFile.close();
					int dayCreated = _this.getDayInHistory(creation);
					// Zero only when the file was created on today's day index; any other value,
					// including a creation time ahead of now, triggers the rotation.
					int days = this.todaysDay - dayCreated;
					if (days != 0 || sizeK > 100000L)
					{
						_this.renameFiles(0);
					}
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable jt = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				java.lang.System.@out.println(jt);
			}
			this.todaysLogFile = new com.ms.wfc.io.File(this.basePath, 4, 1073741824, 1);
			// The creation time is reset to now even when an existing file is reused, so later day
			// comparisons measure from this open.
			this.todaysLogFile.setCreationTime(now);
			long length = this.todaysLogFile.getLength();
			// Positioning at the current length makes every write append after existing content.
			this.todaysLogFile.setPosition(length);
			// noteChanges gets EVENT_OPEN after every open: once from the constructor and again on
			// each rollover.
			this.noteChanges(LogFile.EVENT_OPEN);
		}
		/// <summary>
		/// Recurses up to backLog first so each slot is emptied before the file below moves into
		/// it. With backLog 2, renameFiles(0) deletes the .2 copy, moves .1 to .2, then the base
		/// file to .1. The file at index backLog is only ever deleted, so with backLog 0 the base
		/// file itself is deleted.
		/// </summary>
		private void renameFiles(int fileIndex)
		{
			LogFile _this = this;
			if (fileIndex < this.backLog)
			{
				_this.renameFiles(fileIndex + 1);
			}
			string thisPath = _this.getPathName(fileIndex);
			if (com.ms.wfc.io.File.exists(thisPath))
			{
				if (fileIndex >= this.backLog)
				{
					com.ms.wfc.io.File.delete(thisPath);
				}
				else
				{
					// The creation time is read before the rename and written back onto the moved
					// file, so each numbered copy keeps the creation time of the file it came
					// from.
					com.ms.wfc.io.File thisFile = new com.ms.wfc.io.File(thisPath, 3, -2147483648, 1);
					com.ms.wfc.app.Time creation = thisFile.getCreationTime();
					thisFile.close();
					string nextPath = _this.getPathName(fileIndex + 1);
					com.ms.wfc.io.File.rename(thisPath, nextPath);
					com.ms.wfc.io.File nextFile = new com.ms.wfc.io.File(nextPath, 3, 1073741824, 1);
					nextFile.setCreationTime(creation);
					nextFile.close();
				}
			}
		}
		/// <summary>
		/// Divides by the count in one day, 864,000,000,000 (86,400 times 10,000,000), rounding up:
		/// with D that count, a value of exactly D gives 1 and D+1 gives 2. Callers only test two
		/// results for equality.
		/// </summary>
		private int getDayInHistory(com.ms.wfc.app.Time time)
		{
			long asLong = time.toLong();
			long oneDayInWin32 = 864000000000L;
			long plusALittle = asLong + oneDayInWin32 - 1L;
			long dividedByEachDay = plusALittle / 864000000000L;
			return (int) dividedByEachDay;
		}
		/// <summary>
		/// Index 0 is the live file; higher indexes put a dot and the number between the path minus
		/// its extension and the extension itself.
		/// </summary>
		private string getPathName(int logFileIndex)
		{
			string retVal;
			if (logFileIndex == 0)
			{
				retVal = this.basePath;
			}
			else
			{
				string extension = com.ms.wfc.io.File.getExtension(this.basePath);
				string start = com.ms.vjsharp.lang.StringImpl.substring(this.basePath, 0, com.ms.vjsharp.lang.StringImpl.length(this.basePath) - com.ms.vjsharp.lang.StringImpl.length(extension));
				string specific = new java.lang.StringBuffer().append(start).append(".").append(logFileIndex).append(extension).ToString();
				retVal = specific;
			}
			return retVal;
		}
		/// <summary>
		/// Callers hold the instance lock and have already checked that the file is open.
		/// </summary>
		private void write(string @string)
		{
			((com.ms.wfc.io.DataStream) this.todaysLogFile).writeStringChars(@string);
		}
	}
}
