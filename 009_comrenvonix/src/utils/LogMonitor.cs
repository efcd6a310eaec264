/*
 * Keeps a bounded, time-limited queue of recent log events and hands those newer than a caller's
 * sequence number to a MonitorUpdate. The queue object is also the lock for both the queue and the
 * current sequence, which stamps every new event and is replaced by initialize, update and query.
 */
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IMonitorable;")]
	public sealed class LogMonitor : IMonitorable
	{
		public const string IDENTIFIER = "LogMonitor";
		private const int MIN_QUEUED_LOG_EVENTS = 100;
		private const int MAX_QUEUED_LOG_EVENTS = 1000;
		private const long MAX_LOG_EVENT_AGE = 30000L;
		private readonly com.fenvovio.jgl.Queue eventQueue;
		private long sequence;
		public string getIdentifier()
		{
			return IDENTIFIER;
		}
		public void initialize(long sequence)
		{
			object queueLock = this.eventQueue;
			System.Threading.Monitor.Enter(queueLock);
			try
			{
				this.sequence = sequence;
			}
			finally
			{
				System.Threading.Monitor.Exit(queueLock);
			}
		}
		/// <summary>
		/// Events stay queued after a query, so a later query with an older lastSequence returns
		/// them again. The result is built under the lock, but setData is called after the lock is
		/// released.
		/// </summary>
		public void query(com.renvonix.utils.MonitorUpdate update, long lastSequence, long newSequence, com.renvonix.utils.MonitorExtendedQueryInfo extended)
		{
			com.fenvovio.jgl.Array eventArray = new com.fenvovio.jgl.Array();
			object queueLock = this.eventQueue;
			System.Threading.Monitor.Enter(queueLock);
			try
			{
				for (java.util.Enumeration events = this.eventQueue.elements(); events.hasMoreElements(); )
				{
					com.renvonix.utils.LogEvent logEvent = (com.renvonix.utils.LogEvent) events.nextElement();
					if (logEvent.sequence > lastSequence)
					{
						eventArray.add(logEvent);
					}
				}
				this.sequence = newSequence;
			}
			finally
			{
				System.Threading.Monitor.Exit(queueLock);
			}
			update.setData(IDENTIFIER, eventArray);
		}
		public void update(long sequence)
		{
			object queueLock = this.eventQueue;
			System.Threading.Monitor.Enter(queueLock);
			try
			{
				this.sequence = sequence;
			}
			finally
			{
				System.Threading.Monitor.Exit(queueLock);
			}
		}
		public void addEvent(int type, string message)
		{
			// Read in milliseconds before taking the lock and compared against each event's
			// construction time.
			long time = new java.util.Date().getTime();
			object queueLock = this.eventQueue;
			System.Threading.Monitor.Enter(queueLock);
			try
			{
				this.eventQueue.push(new com.renvonix.utils.LogEvent(this.sequence, type, message));
				// Hard cap of 1000 first, popping from the front where the oldest events sit.
				while (this.eventQueue.size() > 1000)
				{
					this.eventQueue.pop();
				}
				// Then events older than 30,000 ms are dropped from the front, but never below
				// 100. Example: 150 queued with the 60 oldest expired pops 50 and stops at 100,
				// keeping 10 expired ones.
				while (this.eventQueue.size() > 100)
				{
					com.renvonix.utils.LogEvent oldestEvent = (com.renvonix.utils.LogEvent) this.eventQueue.front();
					if (time - oldestEvent.timestamp.getTime() < 30000L)
					{
						break;
					}
					this.eventQueue.pop();
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(queueLock);
			}
		}
		public LogMonitor()
		{
			this.eventQueue = new com.fenvovio.jgl.Queue();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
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
}
