namespace com.renvonix.utils
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	
	
/// <summary>
///  This change item represents a collection of change items which are composed 
///  of each other.
///  
///  DEV NOTE: This class is not intended for porting to other languages.
/// </summary>
public class CompositeChangeItem : ChangeItem
	{
		
		//========================================================
		//		DATA
		//--------------------------------------------------------
		
		/*
		 * A list of changes to be undone and redone
		 */
		private com.fenvovio.jgl.DList changes;
		
		//========================================================
		//		CONSTRUCTORS
		//--------------------------------------------------------
		
		/// <summary>
		/// Constructs a CompositeChangeItem over the given list of changes.
		/// </summary>
		public CompositeChangeItem(com.fenvovio.jgl.DList changes)
		{
			//Please see the general notes for ChangeItem regarding the 
			//"Undo/Redo Text" parameters.  They are not directly related 
			//to this class but rather a consequence of using change items 
			//in general.
			this.changes = changes;
		}
		
		/// <summary>
		/// Both constructors keep the caller's list itself, so later changes to that list alter
		/// what apply, unapply and clear walk.
		/// </summary>
		public CompositeChangeItem(com.fenvovio.jgl.DList changes, string undoText, string redoText):base(undoText, redoText) 
		{
			//Please see the general notes for ChangeItem regarding the 
			//"Undo/Redo Text" parameters.  They are not directly related 
			//to this class but rather a consequence of using change items 
			//in general.
			this.changes = changes;	
		}
		
		//========================================================
		//		METHODS
		//--------------------------------------------------------
		//========================================================
		//		Beginning of implementation of abstract methods
		//--------------------------------------------------------
		
		/// <summary>
		/// See description of implementApply() in ChangeItem.java
		/// </summary>
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public override System.Object implementApply()// throws Exception
		{
            // Items are applied in list order, and an empty list does nothing. An exception from
            // an item propagates, and the items after it are not reached.
            com.fenvovio.jgl.ForwardIterator fIterator = changes.start();
            while (!fIterator.atEnd())
            {
                // Every element must be a ChangeItem; any other element fails this cast.
                ChangeItem anItem = (ChangeItem) fIterator.get();
                anItem.apply();
                fIterator.advance();
            }

			return null;
		}
		
		/// <summary>
		/// See description of implementUnapply() in ChangeItem.java
		/// </summary>
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
public override System.Object implementUnapply()// throws Exception
		{
            // Undo walks a reversed copy, so the last change is undone first and the stored order
            // stays intact for a later apply.
            com.fenvovio.jgl.DList revChanges = new com.fenvovio.jgl.DList();
            com.fenvovio.jgl.algorithms.Reversing.reverseCopy(changes, revChanges);

            com.fenvovio.jgl.ForwardIterator fIterator = revChanges.start();
            while (!fIterator.atEnd())
            {
                ChangeItem anItem = (ChangeItem) fIterator.get();
                anItem.unapply();
                fIterator.advance();
            }

			return null;
		}
		
		/// <summary>
		/// See description of clear() in ChangeItem.java
		/// </summary>
		[JavaFlags(4)]
public override void  clear()
		{
            // Clears each child in list order; the list itself keeps its elements.
            com.fenvovio.jgl.ForwardIterator fIterator = changes.start();
            while (!fIterator.atEnd())
            {
                ChangeItem anItem = (ChangeItem) fIterator.get();
                anItem.clear();
                fIterator.advance();
            }
		}
	}
}
