/*
 * Holds the command text and connection for the embedded-database path; ADORecordsetAdapter.open
 * reads both back to run the command.
 */
using com.ms.vjsharp.cor;
using System;
using System.Runtime;
namespace com.renvonix.database {
    public class ADOCommandAdapter : IADOCommand {
        private ADOConnectionAdapter connection;
        private System.String commandText;
        public virtual void setActiveConnection(IADOConnection connection) {
            // The cast fails for any connection not made as an ADOConnectionAdapter, so the
            // command and the connection must come from the same implementation.
            this.connection = (ADOConnectionAdapter)connection;
        }
        public virtual void setCommandText(System.String commandText) {
            this.commandText = commandText;
        }
        [JavaFlags(0)]
        public virtual System.String getCommandText() {
            return this.commandText;
        }
        [JavaFlags(0)]
        public virtual IADOConnection getConnection() {
            return this.connection;
        }
    }
}
