/*
 * Keeps bounded undo and redo histories of ChangeItem objects, each with its most recent entry at
 * the front. Recording a change empties redo and caps undo at maxNumberOfViews. Undo and redo call
 * unapply or apply on one item and move it to the front of the other list. Each mutating method
 * then calls the inherited noteChanges with null, and those methods are synchronized on the
 * instance.
 */
using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.ms.vjsharp.lang;
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
    public class ViewChangeContext:Alerter
    {
	    private DList redoHistory;
	    private DList undoHistory;

	    private int maxNumberOfViews;

	    //===============================================================================
	    // Constructor
	    //===============================================================================
	    public ViewChangeContext(int maxNumberOfViews) {
		    redoHistory = new DList();
		    undoHistory = new DList();
		    this.maxNumberOfViews = maxNumberOfViews;
	    }
	    
	    public virtual bool canRedo() {
		    bool result = (redoHistory.size() > 0);
		     return result;
	    }
	    
	    public virtual bool canUndo() {
		    bool result = (undoHistory.size() > 0);
		     return result;
	    }
	    
	    public virtual ChangeItem getCurrentUndo() {
		    ChangeItem result = (ChangeItem) undoHistory.front();
		     return result;
	    }
	    
	    public virtual ChangeItem getCurrentRedo() {
		    ChangeItem result = (ChangeItem) redoHistory.front();
		     return result;
	    }

	    /// <summary>
	    /// A new limit does not trim existing history; later recordChange calls trim it one entry
	    /// at a time.
	    /// </summary>
	    public virtual void  setMaxNumberOfViews(int maxNumberOfViews) {
	        this.maxNumberOfViews = maxNumberOfViews;
	    }

        /// <exception cref="Exception">
        /// </exception>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public virtual System.Object recordChange(ChangeItem item) {
		    // A new change makes everything undone so far unreachable, so redo is emptied before
		    // the push.
		    redoHistory.clear();
		    undoHistory.pushFront(item);
		    
		    // Drops the oldest entry, one per call. With a limit of 3, a fourth record drops the
		    // first; with a limit of 0, the item just pushed is removed at once.
		    if (undoHistory.size() > maxNumberOfViews) {
			    undoHistory.popBack();
		    }
		    noteChanges(null);
		     return null;
	    }

        /// <exception cref="Exception">
        /// </exception>
        
        [MethodImpl(MethodImplOptions.Synchronized)]
	    public virtual System.Object redo() {
		    ErrorHandling.assert(canRedo());
		    
		    // The item leaves redo before apply runs, so if apply throws it is in neither list.
		    ChangeItem changeItem = (ChangeItem) redoHistory.popFront();
		    System.Object redoReturnValue = changeItem.apply();
		    undoHistory.pushFront(changeItem);
		    
		    noteChanges(null);
		     return redoReturnValue;
	    }

        [MethodImpl(MethodImplOptions.Synchronized)]
	    public virtual void  reset() {
		    redoHistory.clear();
		    undoHistory.clear();
		    noteChanges(null);
	    }

        /// <exception cref="Exception">
        /// </exception>
        
        [MethodImpl(MethodImplOptions.Synchronized)]
	    public virtual System.Object undo() {
		    ErrorHandling.assert(canUndo());
		    
		    // The item is popped before unapply runs; on success it goes to the front of redo, so
		    // redo replays the most recently undone change first.
		    ChangeItem changeItem = (ChangeItem) undoHistory.popFront();
		    System.Object undoReturnValue = changeItem.unapply();
		    redoHistory.pushFront(changeItem);
		    
		    noteChanges(null);
		     return undoReturnValue;
	    }
	} //--ViewChangeContext
}
