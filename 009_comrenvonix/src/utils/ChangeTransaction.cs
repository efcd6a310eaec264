/*
 * Handle for one open ChangeContext transaction, holding the undo stack that was current when it
 * was opened. neutralize detaches the handle and hands that stack back, after which cancel and
 * close do nothing and isActive returns false.
 */
namespace com.renvonix.utils
{
	using System;
    using com.fenvovio.jgl;
    using com.renvonix.executive.locale;

    public class ChangeTransaction
    {
        /// <summary>
        /// undoHistory is the enclosing history to restore, not a list for this transaction's own
        /// items.
        /// </summary>
        public ChangeTransaction(ChangeContext context, DList undoHistory)
        {
            this.context = context;
            this.undoHistory = undoHistory;
            return;
        }

        public ChangeTransaction(ChangeContext context, DList undoHistory, String undoText, String redoText)
        {
            this.context = context;
            this.undoHistory = undoHistory;
            this.undoText = undoText;
            this.redoText = redoText;
            return;
        }

        /// <summary>
        /// Through the context, this also cancels every transaction opened inside this one.
        /// </summary>
        public virtual void cancel()
        {
            if (this.context != null)
            {
                this.context.cancelTransaction(this);
            }
            return;
        }

        public virtual void close()
        {
            if (this.context != null)
            {
                this.context.closeTransaction(this);
            }
            return;
        }

        public virtual String getRedoText()
        {
            return this.redoText != null ? this.redoText : LString.getLocalizedString("CORE_REDO");
        }

        public virtual String getUndoText()
        {
            return this.undoText != null ? this.undoText : LString.getLocalizedString("CORE_UNDO");
        }

        public virtual bool isActive()
        {
            return this.context != null ? true : false;
        }

        /// <summary>
        /// The texts label the single composite undo step closeTransaction builds, so they must be
        /// set before closing.
        /// </summary>
        public virtual void setRedoText(String redoText)
        {
            this.redoText = redoText;
            return;
        }

        public virtual void setUndoText(String undoText)
        {
            this.undoText = undoText;
            return;
        }

        public virtual ChangeContext getContext()
        {
            return this.context;
        }

        /// <summary>
        /// Returns the saved history so the context can make it current again or discard it; a
        /// second call returns the same list.
        /// </summary>
        public virtual DList neutralize()
        {
            this.context = null;
            return this.undoHistory;
        }

        private ChangeContext context = null;
        private DList undoHistory = null;
        private String undoText = null;
        private String redoText = null;
    }

}
