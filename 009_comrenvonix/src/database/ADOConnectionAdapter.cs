using com.ms.vjsharp.cor;
using System;
using System.Runtime;
namespace com.renvonix.database {
    public partial class ADOConnectionAdapter : IADOConnection {
        public const System.String PROVIDER = "alibredb";
        public const System.String PARAMETER_PROVIDER = "provider";
        public const System.String PARAMETER_FILE = "file";
        public const System.String PARAMETER_READONLY = "readonly";
        public const System.String ASSIGN = "=";
        public const System.String SEPARATOR = ";";
        public const System.String READONLY_TRUE = "yes";
        public const System.String READONLY_FALSE = "no";
        private System.String connectionString;
        private DatabaseConnection databaseConnection;
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void backup(com.renvonix.utils.IBackupArchive archive, com.renvonix.utils.FileSet backedUpSet) {
            databaseConnection.backup(archive, backedUpSet);
        }
        public virtual IADOProperties getProperties() {
            return null;
        }
        public virtual void open(System.String connectionString) {
            setConnectionString(connectionString);
            open();
        }
        public virtual void setConnectionString(System.String connectionString) {
            this.connectionString = connectionString.ToLower();
        }
        public virtual void setIsolationLevel(int level) {
        }
        [JavaFlags(0)]
        public virtual DatabaseConnection getConnection() {
            return this.databaseConnection;
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        private System.String extractParameter(System.String name) {
            name = new java.lang.StringBuffer().append(name).append("=").ToString();
            int start = this.connectionString.IndexOf(name, System.StringComparison.Ordinal);
            if (start == -1) throw new java.lang.Exception();
            int end = this.connectionString.IndexOf(";", start + name.Length, System.StringComparison.Ordinal);
            System.String value = end != -1 ? this.connectionString.Substring(start + name.Length, end - (start + name.Length)) : this.connectionString.Substring(start + name.Length);
            return value;
        }
    }
}
