using System;

namespace com.renvonix.utils
{
	/// <summary>A change package that can capture and restore state information about new changes. Standard change items can be used in standard
	/// change handlers to support undo / redo excecution. The standard change item also has the generic functionality to observe
	/// changes from a host that implments Notable and convert the ObserverMessage to a standard new object message that the change
	/// item is waiting for. In Changeable UDT's such as the sketcher, standard change items are used as preference-compatible
	/// change packages that redo external handle the ( Object(, Predicate, Method ) ternary within themselves so clients can have a very simple
	/// change management->recording interface, setting minimal state.
	/// @see StandardNewItem
	/// </summary>
    public abstract class StandardNewItem : ChangeItem
    {
        /// <summary>State storage for post restore->undo version</summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Restorer restorer;
		/// <summary>Implements the re-creation of the new item
		/// @undo
		///</summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract void implementNew();

		/// <summary>Implements removal of new item while sotring restorer's reference
		/// @apply
		///</summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public abstract Restorer implementRemove();
        /// <summary>Defau;t constructor</summary>
        public StandardNewItem()
        {
        }
        /// <summary>StandardNewItem for a specific sketcher change performed in a Sketcher</summary>
        /// <param name="undoText">The localized tooltip text that Host UI's display for the undo version of this ChangeItem text (ch ranges 8 )</param>
        /// <param name="redoText">The localized tooltip text that Host UI's display for the undo version of this ChangeItem text (ch ranges 8 )</param>
        public StandardNewItem(System.String undoText, System.String redoText)
            : base(undoText, redoText)
        {
        }
		
		/// <summary>Implements creations or restores underlying objects depending on the state of restorer</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public override object implementApply()
        {
            // The first apply creates the item; a later apply after an undo restores it from the
            // saved restorer.
            if (restorer == null)
            {
                implementNew();
            }
            else
            {
                implementRestore(restorer);
            }
            return null;
        }
		
		/// <summary>Implements a manner to recapture the new object in restorer</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  implementRestore(Restorer restorer)
		{
			restorer.restore();
		}
		
		/// <summary>Performs the necessary actions to remove a new item from its model, such as a sketch
		/// @undo
		///</summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public override object implementUnapply()
        {
            // The removal result is kept so the next apply restores it instead of creating a new
            // item.
            restorer = implementRemove();
            return null;
        }
    }
}
