/*
 * Passes every connection call through to a wrapped WFC data Connection, wrapping the recordsets
 * and properties it returns in this package's wrapper types, so callers only see the shared
 * interfaces. It is the ADO-backed counterpart of ADOConnectionAdapter and differs from it in that
 * backup is refused, while properties, execute options and isolation levels are passed on.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.data;
using System;
namespace com.renvonix.database {
    public sealed class ADOConnectionWrapper : IADOConnection {
        [JavaFlags(16)]
        public readonly com.ms.wfc.data.Connection connection;
        [JavaFlags(0)]
        public ADOConnectionWrapper(com.ms.wfc.data.Connection connection) {
            this.connection = connection;
        }
        [JavaFlags(0)]
        public ADOConnectionWrapper() :
            this(new com.ms.wfc.data.Connection()) {
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public void backup(com.renvonix.utils.IBackupArchive archive, com.renvonix.utils.FileSet backedUpSet) {
            // Always throws; ADOConnectionAdapter is the implementation that forwards backup.
            throw new java.lang.RuntimeException("Backup operation not supported");
        }
        public int beginTrans() {
            return this.connection.beginTrans();
        }
        public void close() {
            this.connection.close();
        }
        public void commitTrans() {
            this.connection.commitTrans();
        }
        public IADORecordset execute(System.String commandText, int options) {
            // Each call returns a new wrapper around the recordset the Connection produced.
            return new ADORecordsetWrapper(this.connection.execute(commandText, options));
        }
        public IADOProperties getProperties() {
            return new ADOPropertiesWrapper(this.connection.getProperties());
        }
        public void open() {
            this.connection.open();
        }
        public void open(System.String connectionString) {
            this.connection.open(connectionString);
        }
        public IADORecordset openSchema(int schema) {
            return new ADORecordsetWrapper(this.connection.openSchema(schema));
        }
        public void rollbackTrans() {
            this.connection.rollbackTrans();
        }
        public void setConnectionString(System.String connectionString) {
            this.connection.setConnectionString(connectionString);
        }
        public void setIsolationLevel(int level) {
            this.connection.setIsolationLevel(level);
        }
    }
}
