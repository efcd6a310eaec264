/*
 * Presents the embedded database through the shared connection interface. open parses the stored
 * connection string for the file and readonly parameters and opens a DatabaseConnection, which
 * every other method then forwards to. execute and openSchema hand back their rows wrapped in
 * ADORecordsetAdapter. setConnectionString must come before open, and open before any other call,
 * since databaseConnection is only set by open. getProperties returns null and setIsolationLevel
 * does nothing.
 */
using com.ms.vjsharp.cor;
using System;
using System.Runtime;
namespace com.renvonix.database {
    public partial class ADOConnectionAdapter : IADOConnection {
        /// <summary>
        /// Connection-string vocabulary; extractParameter looks up only the file and readonly
        /// names.
        /// </summary>
        public const System.String PROVIDER = "alibredb";
        public const System.String PARAMETER_PROVIDER = "provider";
        public const System.String PARAMETER_FILE = "file";
        public const System.String PARAMETER_READONLY = "readonly";
        public const System.String ASSIGN = "=";
        public const System.String SEPARATOR = ";";
        public const System.String READONLY_TRUE = "yes";
        public const System.String READONLY_FALSE = "no";
        /// <summary>
        /// Kept as given, with its original case, because extractParameter returns values from this
        /// string and searches a lowercased copy only to find the names.
        /// </summary>
        private System.String connectionString;
        /// <summary>
        /// Null until open succeeds; close does not clear it.
        /// </summary>
        private DatabaseConnection databaseConnection;
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void backup(com.renvonix.utils.IBackupArchive archive, com.renvonix.utils.FileSet backedUpSet) {
            databaseConnection.backup(archive, backedUpSet);
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual int beginTrans() {
            databaseConnection.beginTransaction();
            // The embedded database does not nest transactions: the level is always 1.
            return 1;
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void close() {
            databaseConnection.close();
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void commitTrans() {
            databaseConnection.commitTransaction();
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual IADORecordset execute(System.String commandText, int options) {
            // options is not passed on; the command text alone goes to the database.
            return new ADORecordsetAdapter(databaseConnection.execute(commandText));
        }
        public virtual IADOProperties getProperties() {
            // Callers must allow for null here, unlike ADOConnectionWrapper, which always returns
            // a wrapper.
            return null;
        }
        /// <summary>Opens the database named by the file parameter, read-only when the readonly parameter is yes.</summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void open() {
            // Any value other than yes, in any case, opens read-write; a missing readonly
            // parameter throws rather than defaulting.
            bool isReadOnly = extractParameter(PARAMETER_READONLY).ToLower().Equals(READONLY_TRUE);
            databaseConnection = Database.newConnection(extractParameter(PARAMETER_FILE), isReadOnly);
        }
        /// <summary>The tables schema (the one its callers ask for): a TABLE_NAME column, one row a table.</summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual IADORecordset openSchema(int schema) {
            TableDefinition definition = new TableDefinition("TABLES", new ColumnDefinition[] { new ColumnDefinition("TABLE_NAME", ColumnDefinition.TYPE_STRING, 0) });
            // The result rows are backed by a temporary file allocated through the connection.
            RowSet rows = new RowSet(definition, databaseConnection.allocateTempFile("Schema"));
            com.fenvovio.jgl.Sequence tableNames = databaseConnection.getTableNames();
            // One row per name, in the order getTableNames gives them.
            for (int i = 0; i < tableNames.size(); i++) {
                Row row = new Row(definition);
                row.setField(0, tableNames.at(i));
                rows.add(row);
            }
            return new ADORecordsetAdapter(rows);
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void rollbackTrans() {
            databaseConnection.rollbackTransaction();
        }
        public virtual void open(System.String connectionString) {
            // Storing the string first is required, as open reads its parameters from the field.
            setConnectionString(connectionString);
            open();
        }
        public virtual void setConnectionString(System.String connectionString) {
            this.connectionString = connectionString;
        }
        public virtual void setIsolationLevel(int level) {
        }
        [JavaFlags(0)]
        public virtual DatabaseConnection getConnection() {
            return this.databaseConnection;
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private System.String extractParameter(System.String name) {
            // Appending = makes the match a name followed by its value, such as file= rather than
            // file alone.
            name = new java.lang.StringBuffer().append(name).append("=").ToString();
            // Names match in any case; the values keep theirs (a file name's case counts outside Windows).
            int start = this.connectionString.ToLower().IndexOf(name, System.StringComparison.Ordinal);
            // A missing name throws a plain Exception with no message.
            if (start == -1) throw new java.lang.Exception();
            int end = this.connectionString.IndexOf(";", start + name.Length, System.StringComparison.Ordinal);
            // For "Provider=alibredb;File=data.db;ReadOnly=yes", file= is found at 18 and the
            // value runs from 23 up to the next ;, giving data.db; a last parameter with no ;
            // after it runs to the end.
            return end != -1 ? this.connectionString.Substring(start + name.Length, end - (start + name.Length)) : this.connectionString.Substring(start + name.Length);
        }
    }
}
