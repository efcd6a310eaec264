/*
 * Passes command calls through to a wrapped WFC data Command, the ADO-backed counterpart of
 * ADOCommandAdapter.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.data;
using System;
namespace com.renvonix.database {
    public sealed class ADOCommandWrapper : IADOCommand {
        [JavaFlags(16)]
        public readonly com.ms.wfc.data.Command command;
        [JavaFlags(0)]
        public ADOCommandWrapper(com.ms.wfc.data.Command command) {
            this.command = command;
        }
        [JavaFlags(0)]
        public ADOCommandWrapper() :
            this(new com.ms.wfc.data.Command()) {
        }
        public void setActiveConnection(IADOConnection connection) {
            // Only an ADOConnectionWrapper is accepted, and its inner Connection is what the
            // wrapped Command is given; any other connection type fails the cast.
            this.command.setActiveConnection(((ADOConnectionWrapper)connection).connection);
        }
        public void setCommandText(System.String commandText) {
            this.command.setCommandText(commandText);
        }
    }
}
