/*
 * Undoable removal step: applying it runs the subclass's implementRemove and keeps the Restorer
 * that call returns. Unapplying hands that Restorer to implementRestore, whose default calls
 * restore on it, so apply must run before unapply.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.utils
{
    public abstract class StandardRemoveItem : ChangeItem
    {
        private Restorer restorer;
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract Restorer implementRemove();
        public StandardRemoveItem()
        {
        }
        public StandardRemoveItem(string undoText, string redoText) : base(undoText, redoText)
        {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public sealed override object implementApply()
        {
            // Each apply replaces the stored Restorer, so unapply restores only the latest
            // removal.
            restorer = implementRemove();
            return null;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void implementRestore(Restorer restorer)
        {
            restorer.restore();
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(20)]
        public sealed override object implementUnapply()
        {
            // Uses the Restorer saved by implementApply; before any apply the field is still null.
            implementRestore(restorer);
            return null;
        }
    }
}
