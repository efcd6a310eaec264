/*
 * Runs one database connection on its own worker thread and executes the transactions the
 * connector hands to it. The connector calls execute to store a transaction and signal; the run
 * loop wakes, executes it on a connection it opens lazily, then hands itself back through
 * makeConnectionAvailable. A discrete transaction runs either one update or one query, and a
 * query's rows are copied into an AdminDatabaseRecordset. A block transaction runs its statements
 * between beginTrans and commitTrans, and rolls back if any of them fails. A failed attempt closes
 * the connection so the next attempt reopens it, and close stops the loop, which then closes the
 * connection.
 */
using System;
using com.renvonix.utils;

using com.renvonix.admin;

namespace com.renvonix.admin.server
{
	public class AdminDatabaseConnection : IAdminDatabaseConnection, java.lang.Runnable
	{
		/// <summary>
		/// Each transaction gets at most this many attempts, and each attempt after a failure
		/// starts on a freshly opened connection.
		/// </summary>
		private const int ATTEMPT_COUNT = 2;
		/// <summary>
		/// When usageCount reaches this, isUsedUp reports true and the connector replaces this
		/// connection. usageCount rises once per attempt, so a transaction that needs a retry
		/// counts twice.
		/// </summary>
		private const int MAX_TRANSACTION_USAGE = 10;
		
		/// <summary>
		/// This is used when the registry value is missing, is not an Integer, or cannot be read.
		/// </summary>
		private const int DEFAULT_COMMAND_TIMEOUT = 120;
		private const String VALUE_COMMAND_TIMEOUT = "DBCommandTimeout";
		/// <summary>
		/// This shared empty result goes to updates and block transactions, so waitForResults sees
		/// a non-null recordset and returns.
		/// </summary>
		private static readonly AdminDatabaseRecordset NULL_RECORDSET = new AdminDatabaseRecordset(0);

		private readonly com.renvonix.utils.EventNotifier notifier = new com.renvonix.utils.EventNotifier();
		private readonly IAdminDatabaseConnector connector;
		/// <summary>
		/// execute sets this from the caller's thread, and run clears it when the transaction
		/// finishes; null means the connection is idle.
		/// </summary>
		private IAdminDatabaseTransaction transaction;
		private com.ms.wfc.data.Connection databaseConnection;
		private volatile bool isClosed;
		private int usageCount;

		public AdminDatabaseConnection(IAdminDatabaseConnector connector) : base()
		{
			this.connector = connector;
		}
		
		public virtual void  run()
		{
			try
			{
				while (true)
				{
					// The marker is read before the loop checks transaction and isClosed, and
					// waitForEvent is given that marker to compare against.
					int eventMarker = notifier.getEventMarker();
					while (transaction == null && !isClosed)
					{
						eventMarker = notifier.waitForEvent(eventMarker);
					}
					if (isClosed)
					{
						break;
					}
					executeTransaction(transaction);
					// The field is cleared before the connection is offered back, because the
					// connector may call execute with the next transaction as soon as the
					// connection is queued again.
					transaction = null;
					connector.makeConnectionAvailable(this);
				}
			}
			finally
			{
				// This runs whether the loop ends through close or through an exception thrown out
				// of executeTransaction.
				closeConnection();
			}
		}
		
		public virtual void  close()
		{
			isClosed = true;
			notifier.signalEvent();
		}
	
		public virtual void  execute(IAdminDatabaseTransaction transaction)
		{
			this.transaction = transaction;
			notifier.signalEvent();
		}

		public virtual bool  isUsedUp()
		{
            return usageCount >= MAX_TRANSACTION_USAGE;
		}

	    private void  closeConnection()
		{
			if (databaseConnection != null)
			{
				try
				{
					databaseConnection.close();
				}
				catch (System.Exception)
				{
				}
				databaseConnection = null;
			}
		}
		
		private void  executeTransaction(IAdminDatabaseTransaction databaseTransaction)
		{
			java.lang.Throwable exception = null;
			
			for (int i = 0; i < ATTEMPT_COUNT; i++)
			{
				try
				{
					// The count is raised on every attempt, including attempts that fail.
					usageCount++;
					// The connection is opened on first use and again after any failure has closed
					// and nulled it.
					if (databaseConnection == null)
					{
						databaseConnection = new com.ms.wfc.data.Connection();
						int commandTimeout = DEFAULT_COMMAND_TIMEOUT;
						try
						{
							ApplicationContext.getSingleton();
							com.ms.wfc.app.RegistryKey renvonixRegistryKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
							Object registryValue = renvonixRegistryKey.getValue(VALUE_COMMAND_TIMEOUT);
							// Only an Integer registry value replaces the default; any other type,
							// or an exception, leaves the default of 120.
							if (registryValue is java.lang.Integer)
							{
								commandTimeout = ((java.lang.Integer) registryValue).intValue();
							}
						}
						catch (Exception)
						{
						}
						databaseConnection.setCommandTimeout(commandTimeout);
						databaseConnection.open(connector.getConnectionString());
					}
					
					if (databaseTransaction is AdminDatabaseDiscreteTransaction)
					{
						AdminDatabaseDiscreteTransaction discreteTransaction = (AdminDatabaseDiscreteTransaction) databaseTransaction;
						ApplicationContext.debug(discreteTransaction.statement);
						if (!discreteTransaction.isQuery)
						{
							databaseConnection.executeUpdate(discreteTransaction.statement);
							discreteTransaction.setResults(NULL_RECORDSET);
						}
						else
						{
							com.ms.wfc.data.Recordset resultSet = databaseConnection.execute(discreteTransaction.statement);
							int fieldCount = resultSet.getFields().getCount();
							AdminDatabaseRecordset recordset = new AdminDatabaseRecordset(fieldCount);
							// An empty result keeps zero rows, and moveFirst is only called when
							// at least one row exists.
							if (!resultSet.getEOF())
							{
								resultSet.moveFirst();
								while (!resultSet.getEOF())
								{
									recordset.newRow();
									for (int fieldIndex = 0; fieldIndex < fieldCount; fieldIndex++)
									{
										com.ms.wfc.data.Field field = resultSet.getField(fieldIndex);
										{
											// A database null becomes a field that wraps null, so
											// isNull reports true and getString returns NULL.
											AdminDatabaseField fieldValue = new AdminDatabaseField(!field.isNull() ? field.getObject() : null);
											recordset.setField(fieldIndex, fieldValue);
										}
									}
									resultSet.moveNext();
								}
							}
							resultSet.close();
							discreteTransaction.setResults(recordset);
						}
					}
					else
					{
						AdminDatabaseBlockTransaction blockTransaction = (AdminDatabaseBlockTransaction) databaseTransaction;
						com.fenvovio.jgl.Sequence statements = blockTransaction.statements;
						// All statements share one database transaction, so either every statement
						// commits or the rollback below undoes them.
						databaseConnection.beginTrans();
						try
						{
							java.util.Enumeration it = statements.elements();
							while (it.hasMoreElements())
							{
								
								String statement = ((System.String) it.nextElement());
								ApplicationContext.debug(statement);
								databaseConnection.executeUpdate(statement);
							}
							databaseConnection.commitTrans();
							blockTransaction.setResults(NULL_RECORDSET);
						}
						catch (Exception ex)
						{
							java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
							
							try
							{
								databaseConnection.rollbackTrans();
							}
							catch (Exception ex2)
							{
								java.lang.Throwable rollbackTransactionException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex2);
								ApplicationContext.log("AdminDatabaseConnection.executeTransaction: Exception trying to rollback transaction.");
								ApplicationContext.logException(rollbackTransactionException);
							}
							
							// The rethrow reaches the outer catch, which closes the connection and
							// retries the whole block on a new connection.
							throw e;
						}
					}
				}
				catch (Exception ex)
				{
					java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					exception = e;
					closeConnection();
					// The next attempt reopens the connection; once all attempts have failed, the
					// loop exits and the last exception is stored on the transaction.
					continue;
				}
				// On success the method leaves here, so setException is never reached.
				return;
			}
			databaseTransaction.setException(exception);
		}
	}
}
