/*
 * Writes a session recording as a stream of serialized objects into a replay file under the home
 * directory. The constructor deletes stale replay files, picks a new numbered file name and writes
 * an Identification first. Each record or note method then appends one object and flushes it, and
 * EventPlayer reads the objects back in the same order. If no file could be opened, objectStream
 * stays null and every record method does nothing.
 */
#define TRACE
#define DEBUG

using System;
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
	public sealed class EventRecorder
	{
		public const string REPLAY_FILE_DIR = "replay";
		public const string FILE_EXTENSION = ".asr";

		private java.io.FileOutputStream fileStream;
		private java.io.ObjectOutputStream objectStream;


		/// <summary>
		/// A file is deleted when its last write lies this many hour numbers or more before the
		/// current one, both computed by getHourInHistory.
		/// </summary>
		private const long REPLAY_FILE_LIFESPAN_IN_HOURS = 2;

		public EventRecorder(int targetObjectType)
		{
			try
			{
				java.io.File replayDir = new java.io.File(getReplayDirPath());

				string[] names = replayDir.list(
					new EventRecorder.ReplayFileFilter()
					);

				com.ms.wfc.app.Time now = new com.ms.wfc.app.Time();
				// The prefix is "v", the build number and "_", then two-digit month and day and
				// "_", then two-digit hour, minute and second and "_". For example, 7 March at
				// 14:05:09 gives "..._0307_140509_".
				java.lang.StringBuffer namePrefix = new java.lang.StringBuffer("v");
				namePrefix.append((new ProductVersion()).getBuildNumber());
				namePrefix.append('_');
				int month = now.getMonth();
				if (month < 10) namePrefix.append('0');
				namePrefix.append(month);
				int day = now.getDay();
				if (day < 10) namePrefix.append('0');
				namePrefix.append(day);
				namePrefix.append('_');
				int hour = now.getHour();
				if (hour < 10) namePrefix.append('0');
				namePrefix.append(hour);
				int minute = now.getMinute();
				if (minute < 10) namePrefix.append('0');
				namePrefix.append(minute);
				int second = now.getSecond();
				if (second < 10) namePrefix.append('0');
				namePrefix.append(second);
				namePrefix.append('_');
				String pattern = namePrefix.ToString();
				long currentHour = getHourInHistory(now);

				int index = 0;
				// Files with the same prefix were created in the same second. For each, the text
				// between the prefix and the extension is parsed, and index ends as the largest
				// number found, or 0 if there is none; names that do not parse are skipped.
				for (int i = 0; names != null && i < names.Length; i++)
				{
					String name = names[i];
					try
					{
						if (name.StartsWith(pattern, StringComparison.Ordinal))
						{
							String indexStr =
								name.Substring(pattern.Length, name.Length - FILE_EXTENSION.Length - pattern.Length);
							int fileIndex = int.Parse(indexStr);
							index = Math.Max(fileIndex, index);
						}
					}
					catch (Exception) { }
					// Every replay file is checked for age, whatever its prefix; failures to open
					// or delete it are ignored.
					try
					{
						String path = replayDir.getAbsolutePath() + java.io.File.separator + name;
						com.ms.wfc.io.File f = new com.ms.wfc.io.File(path, 0x03, int.MinValue, 0x1);
						com.ms.wfc.app.Time lastWriteTime = f.getLastWriteTime();
						f.close();

						long fileHour = getHourInHistory(lastWriteTime);
						if ((currentHour - fileHour) >= REPLAY_FILE_LIFESPAN_IN_HOURS) com.ms.wfc.io.File.delete(path);
					}
					catch (Exception) { }
				}

				Exception ex1 = null;
				// Up to three attempts, each with the next index: if the largest index found was
				// 3, it tries 4, then 5, then 6. After a failed attempt both streams are closed
				// and objectStream is cleared.
				for (int i = 0; i < 3; i++)
				{
					try
					{
						String fileName = namePrefix.ToString() + ++index + FILE_EXTENSION;
						java.io.File file = new java.io.File(getReplayDirPath() + java.io.File.separator + fileName);
						fileStream = new java.io.FileOutputStream(file);
						objectStream = new java.io.ObjectOutputStream(fileStream);
						objectStream.writeObject(new Identification(targetObjectType));
						ex1 = null;
						break;
					}
					catch (Exception ex)
					{
						ex1 = ex;
						FileHelper.closeStream(objectStream);
						objectStream = null;
						FileHelper.closeStream(fileStream);
					}
				}

				// The last failure is rethrown only to reach the outer catch, which logs it
				// through ApplicationContext.debug.
				if (ex1 != null) throw ex1;
			}
			catch (Exception ex)
			{
				Exception e = ex;
				ApplicationContext.debug("EventRecorder: exception = " + e);
			}
		}

		public static string getReplayDirPath()
		{
			ApplicationContext.getSingleton();
			java.io.File dir = new java.io.File(ApplicationContext.getHomeDirectoryPath() +
								java.io.File.separator + REPLAY_FILE_DIR);
			// mkdirs creates the replay directory and any missing parent directories when absent.
			dir.mkdirs();
			return dir.getAbsolutePath();
		}

		public void noteInitialized()
		{
			if (objectStream != null)
			{
				try
				{
					objectStream.writeObject(new InitializedMarker());
					// Each write is flushed at once, so the file holds every object written so
					// far; write failures are reported rather than thrown.
					objectStream.flush();
				}
				catch (Exception exception)
				{
					ApplicationContext.report(exception, false, false);
				}
			}
		}

		public void recordData(Object key1, Object key2, Object data)
		{
			if (objectStream != null)
			{
				try
				{
					objectStream.writeObject(new Data(key1, key2, data));
					objectStream.flush();
				}
				catch (Exception exception)
				{
					ApplicationContext.report(exception, false, false);
				}
			}
		}

		public void recordReplicationUpdate(ReplicationUpdate replicationUpdate)
		{
			if (objectStream != null)
			{
				try
				{
					objectStream.writeObject(replicationUpdate);
					objectStream.flush();
				}
				catch (Exception exception)
				{
					ApplicationContext.report(exception, false, false);
				}
			}
		}

		public void recordSessionMessage(com.renvonix.executive.locale.LStringWithArguments message)
		{
			if (objectStream != null)
			{
				try
				{
					objectStream.writeObject(new SessionMessage(message));
					objectStream.flush();
				}
				catch (Exception exception)
				{
					ApplicationContext.report(exception, false, false);
				}
			}
		}

		private long getHourInHistory(com.ms.wfc.app.Time time)
		{
			long timeInHectonanoseconds = time.toLong();
			long hoursInHistory = 
				(timeInHectonanoseconds + 36000000000L - 1) / 36000000000L;                 
       		return hoursInHistory;
		}

		[Serializable]
		public class Identification
		{
			private const long serialVersionUID = 1L;

			public readonly int targetObjectType;

			public Identification(int targetObjectType)
			{
				this.targetObjectType = targetObjectType;
			}
		}

		[Serializable]
		public class SessionMessage
		{
			private const long serialVersionUID = 1L;

			public readonly com.renvonix.executive.locale.LStringWithArguments message;
			public SessionMessage(com.renvonix.executive.locale.LStringWithArguments message) { this.message = message; }
		}

		[Serializable]
		public class InitializedMarker {}

		[Serializable]
		public class DataKey
		{
			public readonly Object key1;
			public readonly Object key2;

			public DataKey(Object key1, Object key2)
			{
				this.key1 = key1;
				this.key2 = key2;
			}

			/// <summary>
			/// Calls Equals on the compared key's key1 and key2, so both must be non-null.
			/// </summary>
			public override bool Equals(Object that)
			{
				return
					that is DataKey &&
						((DataKey)that).key1.Equals(key1) &&
						((DataKey)that).key2.Equals(key2);
			}

			/// <summary>
			/// Hashes key1 only, which stays consistent with Equals because equal keys have equal
			/// key1; keys that differ only in key2 share a hash.
			/// </summary>
			public override int GetHashCode() { return key1 is String ? key1.GetHashCode() : key1.GetHashCode(); }
		}

		[Serializable]
		public class Data
		{
			public readonly Object key1;
			public readonly Object key2;
			public readonly Object data;

			public Data(Object key1, Object key2, Object data)
			{
				this.key1 = key1;
				this.key2 = key2;
				this.data = data;
			}
		}

		public class ReplayFileFilter : java.io.FilenameFilter
		{
			public virtual bool accept(java.io.File dir, string fileName)
			{
				return fileName.EndsWith(FILE_EXTENSION, StringComparison.Ordinal);
			}
		}
	}
}
