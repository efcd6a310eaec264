/*
 * Pools worker connections for one connection string and routes SQL statements through them.
 * execute(String) wraps a statement in a discrete transaction, hands it to the first idle
 * connection taken from connectionQueue, and blocks until results arrive. execute(Sequence) joins
 * update statements into chunks and runs them as one block transaction. Connections return through
 * makeConnectionAvailable, which requeues a connection or replaces a used-up one, then wakes
 * threads waiting in getConnection. connectionQueue also serves as the lock for the backlog counts
 * and the query cache. When caching is on, callers with identical query text share one transaction
 * while it is running or recently finished.
 */
using System;
using com.renvonix.utils;
using com.renvonix.admin;

namespace com.renvonix.admin.server
{
	abstract public class AdminDatabaseConnector : IAdminDatabaseConnector
	{
		/// <summary>
		/// This is the time in milliseconds between sweeps for stale cache entries, which is 10
		/// seconds.
		/// </summary>
		private const long STALE_CHECK_INTERVAL = 10000L;

		/// <summary>
		/// The cache maps statement text to its discrete transaction and is accessed only while
		/// holding the connectionQueue lock.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap queryCache = new com.fenvovio.jgl.HashMap();
		private readonly String connectionString;
        private readonly com.fenvovio.jgl.SList connectionQueue = new com.fenvovio.jgl.SList();

        private readonly com.renvonix.utils.EventNotifier notifier = new com.renvonix.utils.EventNotifier();
		private readonly String identifier;
		private readonly bool cacheQueries;
		private volatile bool isClosed;
		/// <summary>
		/// These IDs are used only in the names of connection threads.
		/// </summary>
		private int lastConnectionID;
		private long lastStaleCheckAt;
		private readonly com.renvonix.utils.Counter queryBacklogCounter;
		private readonly com.renvonix.utils.Counter updateBacklogCounter;
		private readonly com.renvonix.utils.Counter connectionsCounter;
		private readonly com.renvonix.utils.Counter queryCacheCounter;
		/// <summary>
		/// These backlog counts cover transactions that have been created but not yet handed to a
		/// connection, and they feed the backlog counters.
		/// </summary>
		private int queryCount;
		private int updateCount;
		
		public AdminDatabaseConnector(String identifier, String connectionString, int connectionCount, bool cacheQueries) : base()
		{
			this.identifier = identifier;
			this.connectionString = connectionString;
			this.cacheQueries = cacheQueries;
			connectionsCounter = ApplicationContext.getSingleton().getPerformanceMonitor().addAuxiliaryCounter(new System.Text.StringBuilder().Append("DB Connections (").Append(identifier).Append(")").ToString());
			queryBacklogCounter = ApplicationContext.getSingleton().getPerformanceMonitor().addAuxiliaryCounter(new System.Text.StringBuilder().Append("DB Query Backlog (").Append(identifier).Append(")").ToString());
			updateBacklogCounter = ApplicationContext.getSingleton().getPerformanceMonitor().addAuxiliaryCounter(new System.Text.StringBuilder().Append("DB Update Backlog (").Append(identifier).Append(")").ToString());
			queryCacheCounter = !cacheQueries ? null : ApplicationContext.getSingleton().getPerformanceMonitor().addAuxiliaryCounter(new System.Text.StringBuilder().Append("DB Query Cache (").Append(identifier).Append(")").ToString());
			// Each new connection is queued as idle and assigned its own thread.
			for (int i = 0; i < connectionCount; i++)
			{
				startNewConnection();
			}
		}
		
		public virtual void  close()
		{
			// The signal goes out first, so threads waiting in getConnection wake up, see
			// isClosed, and return null.
			isClosed = true;
			notifier.signalEvent();

			// This closes only the connections that are currently idle in the queue.
			lock (connectionQueue)
			{
                java.util.Enumeration it = connectionQueue.elements();
				while (it.hasMoreElements())
				{
					((IAdminDatabaseConnection) it.nextElement()).close();
				}
			}
		}
		
		public virtual String getConnectionString()
		{
			return connectionString;
		}
		
		public virtual void  makeConnectionAvailable(IAdminDatabaseConnection connection)
		{
			// A used-up connection is stopped, and a fresh one takes its place, so the pool keeps
			// the same size.
			if (connection.isUsedUp())
			{
				connection.close();
				startNewConnection();
			}
			else
			{
				// This push happens under the queue lock.
				lock (connectionQueue)
				{
					connectionQueue.pushBack(connection);
				}
			}
			updateCounters();
			// The signal wakes any threads blocked in getConnection so they can take the returned
			// connection.
			notifier.signalEvent();
		}
		
		public override bool Equals(Object that)
		{
			// Equality and hash code depend only on identifier.
			return (that is AdminDatabaseConnector) && ((AdminDatabaseConnector) that).identifier.Equals(identifier);
		}
		
		
		public override int GetHashCode()
		{
			return identifier.GetHashCode();
		}
		
		
		public virtual IAdminDatabaseRecordset execute(String statement)
		{
			try
			{
				AdminDatabaseDiscreteTransaction transaction = null;
				bool newTransaction = false;
				lock (connectionQueue)
				{
					if (cacheQueries)
					{
						// The sweep runs before the lookup, so an expired result is dropped before
						// it can be reused.
						updateQueryCache();
					}
					
					if (SQLHelper.isQueryCommand(statement))
					{
						// A cached transaction is reused whether it is still running or already
						// finished. Stale entries are dropped only by sweeps, which run at most
						// every 10 seconds, so a result can be served for up to about 40 seconds
						// after it completes.
						transaction = !cacheQueries ? null : ((AdminDatabaseDiscreteTransaction) (queryCache.get(statement)));
						if (transaction == null)
						{
							transaction = new AdminDatabaseDiscreteTransaction(statement, true);
							if (cacheQueries)
							{
								queryCache.put(transaction.statement, transaction);
							}
							// queryCount counts only query transactions that are newly created,
							// not cache hits.
							queryCount++;
							newTransaction = true;
						}
					}
					else
					{
						transaction = new AdminDatabaseDiscreteTransaction(statement, false);
						updateCount++;
						newTransaction = true;
					}
					if (newTransaction)
					{
						updateCounters();
					}
				}
				
				// A cache hit skips the pool and only waits on the existing transaction.
				if (newTransaction)
				{
					// This call blocks until a connection is idle, and it returns null only after
					// close.
					IAdminDatabaseConnection connection = getConnection();
					connection.execute(transaction);

                    lock (connectionQueue)
                    {
                        // The backlog count drops as soon as the transaction is handed over, not
                        // when it completes.
                        if (SQLHelper.isQueryCommand(transaction.statement))
                        {
                            queryCount--;
                        }
                        else
                        {
                            updateCount--;
                        }
                        updateCounters();
                    }
				}
				
				// If the transaction failed, this call rethrows the stored exception, which the
				// catch below wraps in an AdminException.
				return transaction.waitForResults();
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				throw new AdminException(new System.Text.StringBuilder().Append("An exception of type ").Append(com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName()).Append(" + occurred, reason: ").Append(e.getMessage()).ToString(), false);
			}
		}
		
		public virtual void  execute(com.fenvovio.jgl.Sequence statements)
		{
			try
			{
				// An empty sequence returns without using the pool.
				if (statements.isEmpty())
				{
					return ;
				}
				System.Text.StringBuilder statementBuilder = new System.Text.StringBuilder();
				
				com.fenvovio.jgl.Array stringBuffers = new com.fenvovio.jgl.Array();
				java.util.Enumeration it = statements.elements();
				while (it.hasMoreElements())
				{
					
					String statement = ((String) it.nextElement());
					
					if (SQLHelper.isQueryCommand(statement))
					{
						// Any query in the sequence fails the whole call before anything runs.
						throw new AdminException("AdminDatabaseBlockTransaction: Query statements are not supported in block transactions.", false);
					}
					
					// A chunk is closed only after it exceeds 4096 characters, and statements are
					// joined with no separator. Example: for three statements of 3000 characters,
					// the second is appended to reach 6000, and the third finds 6000 > 4096, so it
					// flushes that chunk and starts a new one.
					if (statementBuilder.Length > 4 * 1024)
					{
						stringBuffers.add(statementBuilder.ToString());
						statementBuilder.Length=0;
					}
					statementBuilder.Append(statement);
				}
				stringBuffers.add(statementBuilder.ToString());
				lock (connectionQueue)
				{
					// The backlog grows by the number of chunks, not by the number of statements.
					updateCount += stringBuffers.size();
					updateCounters();
				}
				// Every chunk runs on one connection inside one database transaction.
				AdminDatabaseBlockTransaction transaction = new AdminDatabaseBlockTransaction(stringBuffers);

                IAdminDatabaseConnection connection = getConnection();
				connection.execute(transaction);
				
				lock (connectionQueue)
				{
					updateCount -= transaction.statements.size();
					updateCounters();
				}
				
				// This call returns the empty result, or rethrows the stored exception if the
				// block failed.
				transaction.waitForResults();
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                throw new AdminException(new System.Text.StringBuilder().Append("An exception of type ").Append(com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName()).Append(" + occurred, reason: ").Append(e.getMessage()).ToString(), false);
			}
		}
		
		private IAdminDatabaseConnection getConnection()
		{
			// The marker is taken before the queue is checked, and waitForEvent compares against
			// it.
			int eventMarker = notifier.getEventMarker();
			IAdminDatabaseConnection connection = null;
			while (connection == null && !isClosed)
			{
				lock (connectionQueue)
				{
					if (!connectionQueue.isEmpty())
					{
                        // Connections are taken from the front of the queue and returned to the
                        // back.
                        connection = (IAdminDatabaseConnection)connectionQueue.popFront();
					}
				}
				
				if (connection == null)
				{
					eventMarker = notifier.waitForEvent(eventMarker);
				}
			}
			
			return connection;
		}
		
		private void  startNewConnection()
		{
			int connectionID = 0;
			lock (connectionQueue)
			{
				// The ID is taken under the lock because makeConnectionAvailable can call this
				// method from several connection threads at once.
				connectionID = ++lastConnectionID;
			}
			AdminDatabaseConnection connection = new AdminDatabaseConnection(this);
			lock (connectionQueue)
			{
				connectionQueue.pushBack(connection);
			}
			// The thread name combines identifier and the connection ID, for example
			// "DatabaseConnection main (3)".
			ApplicationContext.assignThreadTo(connection, new System.Text.StringBuilder().Append("DatabaseConnection ").Append(identifier).Append(" (").Append(connectionID).Append(")").ToString(), true);
		}
		
		private void  updateCounters()
		{
			lock (connectionQueue)
			{
				queryBacklogCounter.setCount(queryCount);
				updateBacklogCounter.setCount(updateCount);
				connectionsCounter.setCount(connectionQueue.size());
				if (cacheQueries)
				{
					queryCacheCounter.setCount(queryCache.size());
				}
			}
		}
		
		private void  updateQueryCache()
		{
			long currentTime = java.lang.System.currentTimeMillis();
			// The sweep is throttled, so most calls skip it entirely.
			if (currentTime - lastStaleCheckAt > STALE_CHECK_INTERVAL)
			{
				// Stale keys are collected first and removed after the iteration, so the map is
				// not changed while it is being iterated.
				com.fenvovio.jgl.Array stalechecks = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator it = queryCache.start();
				while (!it.atEnd())
				{
					com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) it.get();
					AdminDatabaseDiscreteTransaction transaction = (AdminDatabaseDiscreteTransaction) pair.second;
					// A transaction that has not finished is never treated as stale, so in-flight
					// queries stay shared.
					if (transaction.isStale(currentTime))
					{
						stalechecks.add(pair.first);
					}
					it.advance();
				}
				for (int i = 0; i < stalechecks.size(); i++)
				{
					queryCache.remove(stalechecks.at(i));
				}
				lastStaleCheckAt = currentTime;
			}
		}
		
	}
}
