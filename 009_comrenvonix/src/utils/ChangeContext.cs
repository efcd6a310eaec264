/*
 * Keeps an undo stack and a redo stack of ChangeItem objects plus a stack of nested transactions,
 * each a DList whose front is its newest entry. openTransaction saves the current undo stack in a
 * ChangeTransaction and starts an empty one, and recordChange, undo and redo move items between
 * the stacks. closeTransaction folds a transaction's items into one CompositeChangeItem on the
 * saved stack, while cancelTransaction unapplies them and restores that stack. Mutators lock this,
 * and nested calls re-enter the same monitor.
 */
namespace com.renvonix.utils
{
	using System;
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.algorithms;
	
	public class ChangeContext : Alerter
	{
		public virtual bool canRedo()
		{
			return this.redoHistory.size() > 0;
		}
		
		public virtual bool canUndo()
		{
			return this.undoHistory.size() > 0;
		}
		
		/// <summary>Cancels the changes applies durint the current open transaction.  Caller must have called
		/// openTransaction prior to calling this method.  It is still callers responsibility to close the 
		/// transaction using close().
		/// 
		/// </summary>
		public virtual void  cancelTransaction()
		{
            lock (this)
            {
                ErrorHandling.assert(countTransactions() > 0);
                // While a transaction is open, undoHistory holds only its own items, so this loop
                // unapplies exactly the transaction's changes, newest first, moving each onto the
                // redo stack.
                while (canUndo())
                {
                    undo();
                }
                // Those items are then discarded, each getting its clear() call, so the canceled
                // work cannot be redone.
                clearHistory(redoHistory);
                // Pops the innermost transaction, detaches it from this context and makes the undo
                // stack it saved at open current again.
                undoHistory = ((ChangeTransaction)transactions.popFront()).neutralize();
                if (countTransactions() == 0)
                {
                    noteChanges(null);
                }
                return;
            }
		}
		
		/// <summary>Cancels every open transaction, innermost first.</summary>
		public virtual void  cancelAllTransactions()
		{
			lock (this)
			{
				while (countTransactions() > 0)
				{
					cancelTransaction();
				}
			}
		}
		
		/// <summary>
		/// Cancels target with every transaction opened inside it, innermost first; with T3, T2, T1
		/// open and target T2, T3 then T2 are canceled and T1 stays open. A target already detached
		/// by neutralize is ignored.
		/// </summary>
		public virtual void  cancelTransaction(ChangeTransaction target)
		{
            lock (this)
            {
                if (target.getContext() != null)
                {
                    ErrorHandling.assert(this == target.getContext());
                    ErrorHandling.assert(transactions.indexOf(target) >= 0);
                    while (true)
                    {
                        // Read before canceling because cancelTransaction pops it; comparing it
                        // afterwards tells whether target has just been reached.
                        ChangeTransaction currentTransaction = getCurrentTransaction();
                        cancelTransaction();
                        if (currentTransaction == target)
                        {
                            break;
                        }
                    }
                }
                return;
            }
		}
		
		/// <summary>
		/// Not only clears the flag: reset discards both histories and every open transaction.
		/// </summary>
		public virtual void  clearDirty()
		{
			reset();
		}
		
		public virtual void  clearDirtyAfterAutosave()
		{
			this.dirtyAfterAutosave = false;
		}
		
		/// <summary> Close the current transaction.  Caller must have called
		/// openTransaction prior to calling this method.  It is still callers 
		/// responsibility to close the transaction using close().
		/// </summary>
		public virtual void  closeTransaction()
		{
            lock (this)
            {
                ErrorHandling.assert(countTransactions() > 0);
                clearHistory(redoHistory);
                // The undo stack lists items newest first, so reversing restores recording order:
                // A then B recorded gives B,A, reversed to A,B before wrapping.
                Reversing.reverse(undoHistory);
                ChangeTransaction transaction = (ChangeTransaction) transactions.popFront();
                // An empty transaction yields no item, leaving the outer history unchanged;
                // otherwise all its items become one undo step labelled with the transaction's
                // texts.
                CompositeChangeItem undoItem = undoHistory.size() <= 0 ? null : new CompositeChangeItem(undoHistory, transaction.getUndoText(), transaction.getRedoText());
                // Restores the undo stack saved at open and marks the transaction inactive.
                undoHistory = transaction.neutralize();
                if (undoItem != null)
                {
                    undoHistory.pushFront(undoItem);
                }
                if (countTransactions() == 0)
                {
                    noteChanges(null);
                }
                return ;
            }
		}
		
        /// <summary>
        /// Closes target and every transaction nested inside it; each inner close folds its items
        /// into the next outer history, so target's final composite also holds them.
        /// </summary>
        public virtual void  closeTransaction(ChangeTransaction target)
		{
            lock (this)
            {
                if (target.getContext() != null)
                {
                    ErrorHandling.assert(this == target.getContext());
                    ErrorHandling.assert(transactions.indexOf(target) >= 0);
                    while (true)
                    {
                        ChangeTransaction currentTransaction = getCurrentTransaction();
                        closeTransaction();
                        if (currentTransaction == target)
                        {
                            break;
                        }
                    }
                }
                return ;
            }
		}
		
		public virtual int countTransactions()
		{
			return transactions.size();
		}
		
		/// <summary>
		/// Index 0 is the innermost, most recently opened transaction, since openTransaction pushes
		/// at the front.
		/// </summary>
		public virtual ChangeTransaction getTransaction(int index)
		{
			return (ChangeTransaction) transactions.at(index);
		}
		
		public virtual ChangeItem getCurrentUndo()
		{
			return (ChangeItem) undoHistory.front();
		}
		
		public virtual ChangeTransaction getCurrentTransaction()
		{
			return transactions.isEmpty() ? null : (ChangeTransaction) transactions.front();
		}
		
		public virtual ChangeItem getCurrentRedo()
		{
			return (ChangeItem) redoHistory.front();
		}
		
		public virtual bool isDirty()
		{
			return this.dirty;
		}
		
		public virtual bool isDirtyAfterAutosave()
		{
			return this.dirtyAfterAutosave;
		}
		
        public virtual ChangeTransaction openTransaction()
		{
            lock(this)
            {
                // The transaction keeps the current undo stack so close or cancel can restore it;
                // changes recorded from now on go into the new empty list.
                ChangeTransaction transaction = new ChangeTransaction(this, undoHistory);
                transactions.pushFront(transaction);
                undoHistory = new DList();
                clearHistory(redoHistory);
                noteChanges(null);
            
                return transaction;
            }
		}
		
		/// <summary>
		/// Redo entries are dropped first, as a new change invalidates them; if apply throws, the
		/// item is not pushed onto the undo stack.
		/// </summary>
		public virtual System.Object recordChange(ChangeItem item)
		{
			System.Object result;
            lock (this)
            {
                clearHistory(redoHistory);
                result = item.apply();
                undoHistory.pushFront(item);
                setIsDirty(!undoHistory.isEmpty());
                noteChanges(null);
                return result;
            }
		}
		
		/// <summary>
		/// Moves the newest undo entry to the redo stack without calling unapply, so its change
		/// stays in effect.
		/// </summary>
		public virtual void  moveCurrentUndoToRedoStack()
		{
            lock (this)
            {
                ErrorHandling.assert(canUndo());
                ChangeItem item = (ChangeItem)undoHistory.popFront();
                redoHistory.pushFront(item);
                setIsDirty(!redoHistory.isEmpty());
                noteChanges(null);
            }
		}
		
		/// <summary>
		/// noteChanges sits in finally, so it runs even when the assert or apply throws.
		/// </summary>
		public virtual System.Object redo()
		{
			System.Object result;
            lock (this)
            {
                try
                {
                    ErrorHandling.assert(canRedo());
                    ChangeItem item = (ChangeItem)redoHistory.popFront();
                    result = item.apply();
                    undoHistory.pushFront(item);
                    setIsDirty(!undoHistory.isEmpty());
                    return result;
                }
                finally
                {
                    noteChanges(null);
                }
            }
        }
		
		public virtual void  reset()
		{
            lock (this)
            {
                clearHistory(redoHistory);
                clearHistory(undoHistory);
                // Open transactions are neutralized before being dropped, so any
                // ChangeTransaction still held loses its context.
                while (!transactions.isEmpty())
                {
                    clearHistory(((ChangeTransaction)transactions.popFront()).neutralize());
                }
                setIsDirty(false);
                noteChanges(null);
            }
		}
		
		/// <summary>
		/// Unapplies the newest undo entry and makes it the newest redo entry; dirty turns false
		/// once the undo stack is empty.
		/// </summary>
		public virtual System.Object undo()
		{
            lock (this)
            {
                try
                {
                    ErrorHandling.assert(canUndo());
                    ChangeItem item = (ChangeItem)undoHistory.popFront();
                    System.Object result = item.unapply();
                    redoHistory.pushFront(item);
                    setIsDirty(!undoHistory.isEmpty());
                    return result;
                }
                finally
                {
                    noteChanges(null);
                }
            }
        }
		
		/// <summary>
		/// Like undo, but the unapplied item is kept on neither stack and the redo stack is left as
		/// it is.
		/// </summary>
		public virtual System.Object undoWithoutRedo()
		{
            lock (this)
            {
                try
                {
                    ErrorHandling.assert(canUndo());
                    ChangeItem item = (ChangeItem)undoHistory.popFront();
                    System.Object result = item.unapply();
                    setIsDirty(!undoHistory.isEmpty());
                    return result;
                }
                finally
                {
                    noteChanges(null);
                }
            }
        }
		
		private void  clearHistory(DList history)
		{
			while (!history.isEmpty())
			{
				((ChangeItem) history.popFront()).clear();
			}

			history.clear();
		}
		
		/// <summary>
		/// Sets both flags together, so any change, undo or redo that marks the context dirty also
		/// marks it dirty since the last autosave.
		/// </summary>
		private void  setIsDirty(bool dirty)
		{
			this.dirty = dirty;
			this.dirtyAfterAutosave = dirty;
		}
		
		private DList redoHistory;
		/// <summary>
		/// While a transaction is open this holds only that transaction's items; the enclosing
		/// history lives in the ChangeTransaction.
		/// </summary>
		private DList undoHistory;
		private DList transactions;
		private bool dirty;
		private bool dirtyAfterAutosave;
		
		public ChangeContext()
		{
			this.redoHistory = new DList();
			this.undoHistory = new DList();
			this.transactions = new DList();
		}
	}
}
