/*
 * Base for one reversible change held by ChangeContext: apply and unapply delegate to the abstract
 * implementApply and implementUnapply and hand their results back to the caller.
 */
namespace com.renvonix.utils
{
	using System;
    using com.renvonix.executive.locale;
	
    public abstract class ChangeItem
    {
        public ChangeItem()
        {
        }

        public ChangeItem(String undoText, String redoText)
        {
            this.undoText = undoText;
            this.redoText = redoText;
            return;
        }

        /// <summary>
        /// A null text falls back to the localized CORE_REDO or CORE_UNDO string.
        /// </summary>
        public virtual String getRedoText()
        {
            return this.redoText != null ? this.redoText : LString.getLocalizedString("CORE_REDO");
        }

        public virtual String getUndoText()
        {
            return this.undoText != null ? this.undoText : LString.getLocalizedString("CORE_UNDO");
        }

        /// <summary>
        /// No-op hook; ChangeContext calls it on each item it discards from a history.
        /// </summary>
        public virtual void clear()
        {
        }

        public Object apply()
        {
            return this.implementApply();
        }

        public abstract Object implementApply();

        public Object unapply()
        {
            return this.implementUnapply();
        }

        public abstract Object implementUnapply();

        private String undoText = null;

        private String redoText = null;
    }
}
