/*
 * Carries one SQL statement and passes its outcome from a connection thread to the callers waiting
 * on it. setResults or setException stores the outcome, records completedAt, and signals.
 * waitForResults loops until one of the two is set, then returns the recordset or throws. The
 * connector uses completedAt to expire cached queries.
 */
using System;
using com.renvonix.admin;
using com.renvonix.utils;

namespace com.renvonix.admin.server
{
	public class AdminDatabaseDiscreteTransaction : IAdminDatabaseTransaction
	{
		public readonly System.String statement;
		public readonly bool isQuery;
		/// <summary>
		/// A result expires 30 seconds after it completes.
		/// </summary>
		private const long CACHE_LIFESPAN = 30 * 1000;
		private readonly com.renvonix.utils.EventNotifier notifier = new com.renvonix.utils.EventNotifier();
		private volatile IAdminDatabaseRecordset recordset;
		private volatile java.lang.Throwable exception;
		private long completedAt;
		
		public AdminDatabaseDiscreteTransaction(String statement, bool isQuery) : base()
		{
			this.statement = statement;
			this.isQuery = isQuery;
		}
		
		public virtual void  setException(java.lang.Throwable exception)
		{
			this.exception = exception;
			completedAt = java.lang.System.currentTimeMillis();
			notifier.signalEvent();
		}
		
		public virtual void  setResults(IAdminDatabaseRecordset recordset)
		{
			this.recordset = recordset;
			completedAt = java.lang.System.currentTimeMillis();
			notifier.signalEvent();
		}
		
		public virtual IAdminDatabaseRecordset waitForResults()
		{
			int eventMarker = notifier.getEventMarker();
			while (recordset == null && exception == null)
			{
				// The wait runs in 60-second slices, and -1 marks a slice that ended without an
				// event; only then is application shutdown checked.
				int currentEventMarker = notifier.waitForEvent(eventMarker, 60 * 1000);
				if (currentEventMarker != - 1)
				{
					eventMarker = currentEventMarker;
				}
				else if (ApplicationContext.isTerminating())
				{
					throw new ApplicationTerminatedException();
				}
			}
			
			if (recordset != null)
			{
				return recordset;
			}
			else
			{
                // Every waiter rethrows the same stored Throwable.
                throw exception;
			}
		}
		
		public virtual bool isStale(long currentTime)
		{
			// A completedAt of 0 means the transaction has not finished, so it is never treated as
			// stale.
			return completedAt != 0 && currentTime - completedAt > CACHE_LIFESPAN;
		}
	}
}
