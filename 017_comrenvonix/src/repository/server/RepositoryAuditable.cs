/*
 * Keeps counts of file reads and writes and their byte totals, split into three groups by the
 * Orb's mode, and reports them to the application auditor. One lazily created instance registers
 * itself with the auditor when the application context exists. reportFileRead and reportFileWrite
 * add to the group for the mode current at the time of each call. getAuditItems returns the four
 * named values for the mode current at audit time, so counts held for other modes are not reported
 * while the mode differs.
 */
namespace com.renvonix.repository.server
{
    public class RepositoryAuditable : com.renvonix.utils.IAutoSingleton, com.renvonix.utils.IAuditable
    {
        /// <summary>
        /// Created by getSingleton and cleared by selfDestruct.
        /// </summary>
        private static RepositoryAuditable singleton;
        /// <summary>
        /// Each label is the name under which one counter's value appears in an audit item; labels
        /// and counters pair up by name.
        /// </summary>
        private const string AUDIT_CLIENT_OFFLINE_READ_FILES = "Client Offline Read Files";
        private const string AUDIT_CLIENT_OFFLINE_READ_BYTES = "Client Offline Read Bytes";
        private const string AUDIT_CLIENT_OFFLINE_WRITE_FILES = "Client Offline Write Files";
        private const string AUDIT_CLIENT_OFFLINE_WRITE_BYTES = "Client Offline Write Bytes";
        private const string AUDIT_CLIENT_ONLINE_READ_FILES = "Client Online Read Files";
        private const string AUDIT_CLIENT_ONLINE_READ_BYTES = "Client Online Read Bytes";
        private const string AUDIT_CLIENT_ONLINE_WRITE_FILES = "Client Online Write Files";
        private const string AUDIT_CLIENT_ONLINE_WRITE_BYTES = "Client Online Write Bytes";
        private const string AUDIT_SERVER_READ_FILES = "Server Read Files";
        private const string AUDIT_SERVER_READ_BYTES = "Server Read Bytes";
        private const string AUDIT_SERVER_WRITE_FILES = "Server Write Files";
        private const string AUDIT_SERVER_WRITE_BYTES = "Server Write Bytes";
        /// <summary>
        /// Twelve counters, four per mode: files and bytes, for reads and for writes.
        /// </summary>
        private readonly com.renvonix.utils.Counter clientOfflineReadFileCounter;
        private readonly com.renvonix.utils.Counter clientOfflineReadByteCounter;
        private readonly com.renvonix.utils.Counter clientOfflineWriteFileCounter;
        private readonly com.renvonix.utils.Counter clientOfflineWriteByteCounter;
        private readonly com.renvonix.utils.Counter clientOnlineReadFileCounter;
        private readonly com.renvonix.utils.Counter clientOnlineReadByteCounter;
        private readonly com.renvonix.utils.Counter clientOnlineWriteFileCounter;
        private readonly com.renvonix.utils.Counter clientOnlineWriteByteCounter;
        private readonly com.renvonix.utils.Counter serverReadFileCounter;
        private readonly com.renvonix.utils.Counter serverReadByteCounter;
        private readonly com.renvonix.utils.Counter serverWriteFileCounter;
        private readonly com.renvonix.utils.Counter serverWriteByteCounter;

        /// <summary>
        /// Reached only through getSingleton. Registration happens only when the ApplicationContext
        /// class is initialized; otherwise the counters still count, but no auditor holds this
        /// instance to ask for them.
        /// </summary>
        private RepositoryAuditable() {
            clientOfflineReadFileCounter = new com.renvonix.utils.Counter();
            clientOfflineReadByteCounter = new com.renvonix.utils.Counter();
            clientOfflineWriteFileCounter = new com.renvonix.utils.Counter();
            clientOfflineWriteByteCounter = new com.renvonix.utils.Counter();
            clientOnlineReadFileCounter = new com.renvonix.utils.Counter();
            clientOnlineReadByteCounter = new com.renvonix.utils.Counter();
            clientOnlineWriteFileCounter = new com.renvonix.utils.Counter();
            clientOnlineWriteByteCounter = new com.renvonix.utils.Counter();
            serverReadFileCounter = new com.renvonix.utils.Counter();
            serverReadByteCounter = new com.renvonix.utils.Counter();
            serverWriteFileCounter = new com.renvonix.utils.Counter();
            serverWriteByteCounter = new com.renvonix.utils.Counter();
            if (com.renvonix.utils.ApplicationContext.isClassInitialized()) {
                com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().registerAuditable(this);
            }
        }

        public static RepositoryAuditable getSingleton()
        {
            // Locking on the type object serializes first calls, so two threads cannot each
            // construct an instance and register it twice.
            lock (typeof(RepositoryAuditable)) {
                if (singleton == null) {
                    singleton = new RepositoryAuditable();
                }
                return singleton;
            }
        }

        /// <summary>
        /// Only drops the static reference; the next getSingleton builds a new instance with new
        /// counters and registers it again, while callers holding the old instance keep updating
        /// it.
        /// </summary>
        public virtual void selfDestruct()
        {
            singleton = null;
        }

        public virtual com.fenvovio.jgl.Sequence getAuditItems(com.renvonix.utils.Auditor auditor)
        {
            com.fenvovio.jgl.Array items = new com.fenvovio.jgl.Array();
            // If the Orb class is not initialized, or its mode is not 0, 1 or 2, an empty array is
            // returned.
            if (com.renvonix.net.Orb.isClassInitialized()) {
                int mode = com.renvonix.net.Orb.getSingleton().getMode();
                switch (mode) {
                    // Mode 0 reports the four counters under the client offline labels, mode 1
                    // under the client online labels, mode 2 under the server labels.
                    case 0:
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_READ_FILES, clientOfflineReadFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_READ_BYTES, clientOfflineReadByteCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_WRITE_FILES, clientOfflineWriteFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_WRITE_BYTES, clientOfflineWriteByteCounter.getCount()));
                        break;
                    case 1:
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_READ_FILES, clientOnlineReadFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_READ_BYTES, clientOnlineReadByteCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_WRITE_FILES, clientOnlineWriteFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_WRITE_BYTES, clientOnlineWriteByteCounter.getCount()));
                        break;
                    case 2:
                        items.add(auditor.newAuditItem(AUDIT_SERVER_READ_FILES, serverReadFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_SERVER_READ_BYTES, serverReadByteCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_SERVER_WRITE_FILES, serverWriteFileCounter.getCount()));
                        items.add(auditor.newAuditItem(AUDIT_SERVER_WRITE_BYTES, serverWriteByteCounter.getCount()));
                        break;
                }
            }
            return items;
        }

        /// <summary>
        /// Each call counts one file and adds length to the byte total for the current mode; in
        /// mode 2, reads of 100 and 250 bytes give Server Read Files 2 and Server Read Bytes 350.
        /// Any other mode value counts nothing.
        /// </summary>
        public virtual void reportFileRead(long length)
        {
            switch (com.renvonix.net.Orb.getSingleton().getMode()) {
                case 0:
                    clientOfflineReadFileCounter.add(1);
                    clientOfflineReadByteCounter.add(length);
                    break;
                case 1:
                    clientOnlineReadFileCounter.add(1);
                    clientOnlineReadByteCounter.add(length);
                    break;
                case 2:
                    serverReadFileCounter.add(1);
                    serverReadByteCounter.add(length);
                    break;
            }
        }

        /// <summary>
        /// Same scheme as reportFileRead, applied to the write counters.
        /// </summary>
        public virtual void reportFileWrite(long length)
        {
            switch (com.renvonix.net.Orb.getSingleton().getMode()) {
                case 0:
                    clientOfflineWriteFileCounter.add(1);
                    clientOfflineWriteByteCounter.add(length);
                    break;
                case 1:
                    clientOnlineWriteFileCounter.add(1);
                    clientOnlineWriteByteCounter.add(length);
                    break;
                case 2:
                    serverWriteFileCounter.add(1);
                    serverWriteByteCounter.add(length);
                    break;
            }
        }
    }
}
