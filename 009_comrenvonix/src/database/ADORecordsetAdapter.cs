/*
 * Forward-only cursor over a RowSet from the embedded database, filled either at construction or
 * by open from a command adapter. current indexes the row the field getters read; moveNext
 * advances it, and getEOF reports when it reaches the row count. The editing and cursor-setting
 * methods accept calls and do nothing.
 */
using com.ms.vjsharp.cor;
using System.Runtime;
namespace com.renvonix.database {
    public class ADORecordsetAdapter : IADORecordset {
        private com.renvonix.database.RowSet rows;
        /// <summary>
        /// Starts at 0, the first row; an empty RowSet is at EOF at once.
        /// </summary>
        private int current;
        [JavaFlags(0)]
        public ADORecordsetAdapter() {
        }
        [JavaFlags(0)]
        public ADORecordsetAdapter(RowSet rows) {
            this.rows = rows;
        }
        public virtual void addNew() {
        }
        public virtual void close() {
            if (rows != null) {
                rows.close();
                // Clearing rows makes a second close do nothing.
                rows = null;
            }
        }
        public virtual bool getEOF() {
            // EOF only when current equals the count exactly, so loops must test it after each
            // moveNext.
            return this.current == rows.getRowCount() ? true : false;
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual IADOField getField(int index) {
            return new ADOFieldAdapter(rows.getRow(current).getField(index));
        }
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual IADOField getField(System.String columnName) {
            return new ADOFieldAdapter(rows.getRow(current).getField(columnName));
        }
        public virtual IADOProperties getProperties() {
            return null;
        }
        public virtual int getRecordCount() {
            return this.rows.getRowCount();
        }
        public virtual void moveNext() {
            this.current++;
        }
        /// <summary>Runs the command's text on its connection and stands at the first row.</summary>
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void open(System.Object source) {
            ADOCommandAdapter command = (ADOCommandAdapter)source;
            // The command must come from ADOCommandAdapter with an ADOConnectionAdapter already
            // opened, or the casts or the null inner connection fail.
            rows = ((ADOConnectionAdapter)command.getConnection()).getConnection().execute(command.getCommandText());
            // Reset so that reopening starts again at the first row.
            current = 0;
        }
        public virtual void requery() {
        }
        public virtual void setCacheSize(int size) {
        }
        public virtual void setCursorType(int cursorType) {
        }
        public virtual void setLockType(int lockType) {
        }
        public virtual void updateBatch() {
        }
        public virtual void update() {
        }
    }
}
