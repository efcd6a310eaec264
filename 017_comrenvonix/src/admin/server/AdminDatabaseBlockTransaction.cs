/*
 * Holds a sequence of statements together with a place for its outcome, so one thread can block in
 * waitForResults until another thread supplies a recordset through setResults or an error through
 * setException. Each setter stores its value and then signals the EventNotifier. The waiter checks
 * the volatile fields again after every wake-up, and each timed-out wait leads to a check on
 * whether the application is terminating.
 */
namespace com.renvonix.admin.server
{
    public class AdminDatabaseBlockTransaction : com.renvonix.admin.IAdminDatabaseTransaction
    {
        public AdminDatabaseBlockTransaction(com.fenvovio.jgl.Sequence statements)
        {
            notifier         = new com.renvonix.utils.EventNotifier();
            this.statements  = statements;
        }

        public void setException(java.lang.Throwable exception)
        {
            this.exception  = exception;

            notifier.signalEvent();
        }

        public void setResults(com.renvonix.admin.IAdminDatabaseRecordset recordset)
        {
            this.recordset = recordset;

            notifier.signalEvent();
        }

        public com.renvonix.admin.IAdminDatabaseRecordset waitForResults()
        {
            // The marker is read before the loop so that later waits compare against the state at
            // entry.
            int markerValue = notifier.getEventMarker();

            for (; (recordset == null) && (exception == null); )
            {
                // A return of -1 leads to the termination check; any other value becomes the
                // marker for the next wait.
                int _markerValue = notifier.waitForEvent(markerValue,AdminDatabaseADO.TERMINATE_CHECK_INTERVAL);

                if (_markerValue != -1)
                {
                    markerValue = _markerValue;
                }
                else if (com.renvonix.utils.ApplicationContext.isTerminating())
                {
                    throw new com.renvonix.utils.ApplicationTerminatedException();
                }
            }
            // If both a recordset and an exception were set, the recordset wins.
            if (recordset != null)
            {
                return (recordset);
            }
            throw exception;
        }

        public readonly com.fenvovio.jgl.Sequence     statements;

        private readonly com.renvonix.utils.EventNotifier         notifier;

        /// <summary>
        /// Volatile so values written by the setting thread are seen by the waiting loop without a
        /// lock.
        /// </summary>
        private volatile com.renvonix.admin.IAdminDatabaseRecordset recordset = null;

        private volatile java.lang.Throwable       exception = null;
    }
}
