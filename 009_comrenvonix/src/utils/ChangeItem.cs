namespace com.renvonix.utils
{
	using System;
    using com.renvonix.executive.locale;
	
    /// <summary>
    /// apply and unapply are not virtual, so subclasses supply their behavior only through the
    /// implement methods.
    /// </summary>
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

        public virtual String getRedoText()
        {
            // With no text given, the localized default text is used.
            String redoText = this.redoText != null ? this.redoText : LString.getLocalizedString("CORE_REDO");
            return redoText;
        }

        public virtual String getUndoText()
        {
            String undoText = this.undoText != null ? this.undoText : LString.getLocalizedString("CORE_UNDO");
            return undoText;
        }

        public virtual void clear()
        {
        }

        public Object apply()
        {
            Object ret = this.implementApply();
            return ret;
        }

        public abstract Object implementApply();

        public Object unapply()
        {
            Object ret = this.implementUnapply();
            return ret;
        }

        public abstract Object implementUnapply();

        private String undoText = null;

        private String redoText = null;
    }
}
