/*
 * Wraps edits to a parameter table in an undoable transaction. Each public setter or factory reads
 * the parameter's current state and passes a change item holding the old and new state to a change
 * context, which the constructor opens. The nested item classes call back into the transaction's
 * private implement methods, which change the parameter and, for most kinds of change, re-evaluate
 * the whole table. Value and external-driving changes also notify the parameter's owner first, or
 * the owning design's configuration context when the parameter has no owner. After the edits,
 * close ends the context's transaction and has the table update its owners.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.parametrics.server
{
	public sealed class ParameterTransaction : ReplicatableObject, IParameterTransaction
	{
		/// <summary>
		/// Holds every item recorded through this transaction. isOpen reads its current transaction
		/// to tell whether edits can still be made.
		/// </summary>
		private ChangeContext changes;
		
		/// <summary>
		/// Every parameter created, renamed, removed or evaluated here lives in this table. The
		/// nested items reach it through their transaction reference.
		/// </summary>
		private ParameterTable table;

		
		/// <summary>
		/// The constructor opens a transaction on a new change context, so the object accepts edits
		/// as soon as it is built and needs no separate begin call.
		/// </summary>
		public ParameterTransaction(ParameterTable table)
		{
			this.changes = new ChangeContext();
			this.table = table;
			this.changes.openTransaction();
		}
		
		public bool isOpen()
		{
			return this.changes.getCurrentTransaction() != null;
		}
		
		public void  applyScale(Parameter parameter, double scaleFactor)
		{
			// Only double parameters without an equation are scaled, and parameters of any other
			// type are ignored. For example, a value of 2.5 with a factor of 4 goes through
			// setValue as 10.0, so the scaling is recorded and undoable like any other value
			// change.
			if (parameter is DoubleParameter && !parameter.hasEquation())
			{
				setValue(parameter, new java.lang.Double(parameter.getDoubleValue() * scaleFactor));
			}
		}
		
		public void  close()
		{
			// The context's transaction is closed before the table pushes its owner updates.
			this.changes.closeTransaction();
			this.table.updateOwners();
		}
		
		/// <summary>
		/// Undoes every change recorded in this transaction and drops it, so the table is left as
		/// it was when the transaction opened. The values are back to their old ones, so the
		/// owner updates flagged by the re-evaluations are dropped rather than sent. Cancelling a
		/// closed transaction does nothing.
		/// </summary>
		public void  cancel()
		{
			if (isOpen())
			{
				this.changes.cancelTransaction();
			}
			this.table.cancelOwnerUpdates();
		}
		
		public ChangeContext getChanges()
		{
			return this.changes;
		}
		
		public AngleParameter newAngleParameter(System.String name, System.String equation, AngleUV value)
		{
			// The short overloads pass null for the user-entered expression, and the
			// three-argument form also passes true for evaluate.
			return newAngleParameter(name, equation, value, null, true);
		}
		
		public AngleParameter newAngleParameter(System.String name, System.String equation, AngleUV value, bool evaluate)
		{
			return newAngleParameter(name, equation, value, null, evaluate);
		}
		
		public AngleParameter newAngleParameter(System.String name, System.String equation, AngleUV value, System.String expressionEnteredByUser, bool evaluate)
		{
			// The table builds the parameter. If it returns null, recordNewParameter records
			// nothing and the caller gets null back.
			AngleParameter tempParameter = this.table.newAngleParameter(name, equation, value, expressionEnteredByUser, evaluate);
			recordNewParameter(tempParameter);
			return tempParameter;
		}
		
		public DoubleParameter newDistanceParameter(System.String name, System.String equation, java.lang.Double value)
		{
			return newDistanceParameter(name, equation, value, null, true);
		}
		
		public DoubleParameter newDistanceParameter(System.String name, System.String equation, java.lang.Double value, bool evaluate)
		{
			return newDistanceParameter(name, equation, value, null, evaluate);
		}
		
		public DoubleParameter newDistanceParameter(System.String name, System.String equation, java.lang.Double value, System.String expressionEnteredByUser, bool evaluate)
		{
			DoubleParameter tempParameter = this.table.newDistanceParameter(name, equation, value, expressionEnteredByUser, evaluate);
			recordNewParameter(tempParameter);
			return tempParameter;
		}
		
		public IntegerParameter newIntegerParameter(System.String name, System.String equation, java.lang.Integer value)
		{
			return newIntegerParameter(name, equation, value, null, true);
		}
		
		public IntegerParameter newIntegerParameter(System.String name, System.String equation, java.lang.Integer value, bool evaluate)
		{
			return newIntegerParameter(name, equation, value, null, evaluate);
		}
		
		public IntegerParameter newIntegerParameter(System.String name, System.String equation, java.lang.Integer value, System.String expressionEnteredByUser, bool evaluate)
		{
			IntegerParameter tempParameter = this.table.newIntegerParameter(name, equation, value, expressionEnteredByUser, evaluate);
			recordNewParameter(tempParameter);
			return tempParameter;
		}
		
		public DoubleParameter newScaleParameter(System.String name, System.String equation, java.lang.Double value)
		{
			return newScaleParameter(name, equation, value, null, true);
		}
		
		public DoubleParameter newScaleParameter(System.String name, System.String equation, java.lang.Double value, bool evaluate)
		{
			return newScaleParameter(name, equation, value, null, evaluate);
		}
		
		public DoubleParameter newScaleParameter(System.String name, System.String equation, java.lang.Double value, System.String expressionEnteredByUser, bool evaluate)
		{
			DoubleParameter tempParameter = this.table.newScaleParameter(name, equation, value, expressionEnteredByUser, evaluate);
			recordNewParameter(tempParameter);
			return tempParameter;
		}
		
		public void  removeParameter(Parameter parameter)
		{
			// Removal is recorded as a remove item whose implementRemove hands back the table's
			// Restorer.
			recordChange(new RemoveParameterItem(this, parameter));
		}
		
		public void  setComment(Parameter parameter, System.String newComment)
		{
			System.String oldComment = parameter.getComment();
			// The current comment is captured before the item is built, so unapply can put it
			// back.
			recordChange(new SetCommentItem(this, parameter, newComment, oldComment));
		}
		
		public void  setUserExpression(Parameter parameter, System.String newUserExpression)
		{
			System.String oldUserExpression = parameter.getUserExpression();
			recordChange(new SetUserExpressionItem(this, parameter, newUserExpression, oldUserExpression));
		}
		
		public void  setExternallyDriven(Parameter parameter, bool newFlag)
		{
			bool oldFlag = parameter.isExternallyDriven();
			recordChange(new SetExternallyDrivenItem(this, parameter, newFlag, oldFlag));
		}
		
		public void  setExternalDriver(Parameter parameter, ExternalParameterDriver newDriver)
		{
			ExternalParameterDriver oldDriver = parameter.getExternalDriver();
			recordChange(new SetExternalDriverItem(this, parameter, newDriver, oldDriver));
		}
		
		public void  setName(Parameter parameter, System.String name)
		{
			System.String oldName = parameter.getName();
			bool tempBool;
			// If the names match ignoring case, the rename is recorded only when the case differs:
			// "width" to "Width" is recorded, while "width" to "width" is skipped. A case-only
			// rename never looks the name up in the table. Any other new name is recorded only if
			// findParameter finds no parameter with it, so a clash is dropped without an error.
			if (System.String.Equals(oldName, name, StringComparison.OrdinalIgnoreCase))
				tempBool = !System.String.Equals(oldName, name);
			else
				tempBool = this.table.findParameter(name) == null;
			if (tempBool)
			{
				recordChange(new SetNameItem(this, parameter, name, oldName));
			}
		}
		
		public void  setUnits(Parameter parameter, System.Int32 newUnits)
		{
			// Setting the units a parameter already has records nothing.
			if (parameter.getUnits() != newUnits)
			{
				System.Int32 oldUnits = parameter.getUnits();
				recordChange(new SetUnitsItem(this, parameter, newUnits, oldUnits));
			}
		}
		
		public void  setValue(Parameter parameter, System.Object newValue)
		{
			// A change is recorded when the value differs or when the parameter is not valid. This
			// means setting the same value again on an invalid parameter still reapplies it and
			// re-evaluates the table.
			if (!parameter.equalsValue(newValue) || !parameter.isValid())
			{
				System.String userExpression = parameter.getUserExpression();
				
				// the _existing_ Parameter computed value expression, not the
				// value that is soon to be put there
				System.String oldEquation = parameter.getEquation();
				
				// For a parameter that has an equation, the old value kept for undo is a Pair of
				// the equation and the user expression, not the computed number. If the equation
				// "a*2" currently yields 6, undo restores "a*2" through the Pair branch of
				// implementSetValue rather than fixing the value at 6.
				System.Object oldValue = ((!parameter.hasEquation())?parameter.getValue():new Pair(oldEquation, userExpression));
				
                IParameterOwner owner = parameter.getOwner();
				recordChange(new SetValueItem(this, newValue, parameter, oldValue));
			}
		}
		
		private void  implementSetAsExternal(Parameter parameter, bool isExternal)
		{
			parameter.setExternallyDriven(isExternal);
			// The whole table is re-evaluated so that parameters depending on this one see the new
			// flag.
			this.table.evaluateAll(false);
		}
		private void  implementSetComment(Parameter parameter, System.String comment)
		{
			parameter.setComment(comment);
		}
		private void  implementSetDriver(Parameter parameter, ExternalParameterDriver driver)
		{
			parameter.setExternalDriver(driver);
			this.table.evaluateAll(false);
		}
		private void  implementSetUnits(Parameter parameter, int units)
		{
			parameter.setUnits(units);
			// Units changes also re-evaluate the table, whereas comment changes do not.
			this.table.evaluateAll(false);
		}
		/** will be an expression, or a {@link com.fenvovio.jgl.Pair}, where the first item is a {@link java.lang.String} and the
		* later is the expression from the user
		*/
		private void  implementSetValue(Parameter parameter, System.Object value)
		{
			// Setting an actual value ALWAYS clears user expression
			parameter.setUserExpression(null);
			// In a Pair, the first item is the equation passed to setValue. The second item, the
			// user's expression, is kept only if it is non-blank after trimming. A whitespace-only
			// string such as "  " leaves the expression cleared.
			if (value is com.fenvovio.jgl.Pair)
			{
				System.String equation = (System.String) ((com.fenvovio.jgl.Pair) value).first;
				System.String expression = (System.String) ((com.fenvovio.jgl.Pair) value).second;
				if (expression != null)
				{
					if (expression.Trim().Length > 0)
					{
						parameter.setUserExpression(expression);
					}
				}
				
				parameter.setValue(equation);
			}
			else
			{
				parameter.setValue(value);
			}
			// Both branches end with a full evaluation, so dependents pick up the new value or
			// equation.
			this.table.evaluateAll(false);
		}
		/// <summary>
		/// Applies the change and keeps it in this transaction's change context for undo.
		/// </summary>
		private void  recordChange(ChangeItem item)
		{
			this.changes.recordChange(item);
		}
		private void  recordNewParameter(Parameter parameter)
		{
			// A null parameter from the table produces no change item.
			if (parameter != null)
			{
				recordChange(new NewParameterItem(this, parameter));
			}
		}
		
		/**
		* Allows a signaling to the parameter owner that a parameter has changed
		*/
		private void  updateOwnerForExternallyDrivenParameter(Parameter parameter, System.Object changedObject)
		{
			// changedObject is a Boolean when this is called from SetExternallyDrivenItem and a
			// driver, possibly null, when called from SetExternalDriverItem. Both items call this
			// before changing the parameter, so getValue and getExternalDriver still return the
			// parameter's state before the change.
			IParameterOwner owner = parameter.getOwner();
			System.Object newValue = null;
			if (changedObject is java.lang.Boolean)
			{
				java.lang.Boolean isExternal = (java.lang.Boolean) changedObject;
				// Turning external driving on sends the current value wrapped with the current
				// driver, or the bare value if there is no driver. Turning it off sends the bare
				// value.
				if (isExternal.booleanValue())
				{
					// must rebuild the object with the existing
					// value and the new external driver
					ExternalParameterDriver driver = parameter.getExternalDriver();
					if (driver != null)
					{
						newValue = new DrivenParameterDataHolder(parameter.getValue(), driver);
					}
					else
					{
						newValue = parameter.getValue();
					}
				}
				else
				{
					// change operation doesnt actually
					// use this value unless we're making
					// the parameter external
					newValue = parameter.getValue();
				}
			}
			else if (changedObject == null)
			{
				// same as above about unnecessary information,
				// but in addition here we have a parameter
				// change (on internally driven params),
				// so the information IS essential
				newValue = parameter.getValue();
			}
			else
			{
				// A new non-null driver is sent wrapped with the current value. A null driver
				// falls into the branch above and sends only the value.
				newValue = new DrivenParameterDataHolder(parameter.getValue(), (ExternalParameterDriver) changedObject);
			}
			
			// The owner is notified first, then the design's configuration context if the
			// parameter has no owner. With neither, no one is told. The Restorer that
			// onParameterChanging returns is discarded here, unlike in SetValueItem.
			if (owner != null)
			{
				owner.onParameterChanging(parameter, newValue);
			}
			else if (this.table.getOwningDesign() != null)
			{
				this.table.getOwningDesign().getConfigurationContext().onParameterChanging(parameter, newValue);
			}
		}
		
		/// <summary>
		/// Only the removal is written here. The Restorer returned by the table is handed to the
		/// StandardRemoveItem base.
		/// </summary>
		public class RemoveParameterItem : StandardRemoveItem
		{
			private ParameterTransaction transaction;
			
			private readonly Parameter parameter;
			
			public RemoveParameterItem(ParameterTransaction transaction, Parameter parameter)
			{
				this.transaction = transaction;
				this.parameter = parameter;
			}
			
			public override Restorer implementRemove()
			{
				return this.transaction.table.removeParameter(this.parameter);
			}
		}
		
		public class SetCommentItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly System.String newComment;
			
			private readonly System.String oldComment;
			
			private readonly Parameter parameter;
			
			public SetCommentItem(ParameterTransaction transaction, Parameter parameter, System.String newComment, System.String oldComment)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newComment = newComment;
				this.oldComment = oldComment;
			}
			
			public override System.Object implementApply()
			{
				this.transaction.implementSetComment(this.parameter, this.newComment);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.transaction.implementSetComment(this.parameter, this.oldComment);
				return null;
			}
		}
		
		public class SetUserExpressionItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly System.String newUserExpression;
			
			private readonly System.String oldUserExpression;
			
			private readonly Parameter parameter;
			
			public SetUserExpressionItem(ParameterTransaction transaction, Parameter parameter, System.String newUserExpression, System.String oldUserExpression)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newUserExpression = newUserExpression;
				this.oldUserExpression = oldUserExpression;
			}
			
			public override System.Object implementApply()
			{
				// The user expression is set directly on the parameter with no re-evaluation,
				// unlike the value, units and driver items.
				this.parameter.setUserExpression(this.newUserExpression);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.parameter.setUserExpression(this.oldUserExpression);
				return null;
			}
		}
		
		public class SetExternallyDrivenItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly bool newFlag;
			
			private readonly bool oldFlag;
			
			private readonly Parameter parameter;
			
			public SetExternallyDrivenItem(ParameterTransaction transaction, Parameter parameter, bool newFlag, bool oldFlag)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newFlag = newFlag;
				this.oldFlag = oldFlag;
			}
			
			public override System.Object implementApply()
			{
				// The owner is told before the flag changes. Unapply resets the flag without any
				// notification.
				this.transaction.updateOwnerForExternallyDrivenParameter(this.parameter, new java.lang.Boolean(this.newFlag));
				this.transaction.implementSetAsExternal(this.parameter, this.newFlag);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.transaction.implementSetAsExternal(this.parameter, this.oldFlag);
				return null;
			}
		}
		
		public class SetExternalDriverItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly ExternalParameterDriver newDriver;
			
			private readonly ExternalParameterDriver oldDriver;
			
			private readonly Parameter parameter;
			
			public SetExternalDriverItem(ParameterTransaction transaction, Parameter parameter, ExternalParameterDriver newDriver, ExternalParameterDriver oldDriver)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newDriver = newDriver;
				this.oldDriver = oldDriver;
			}
			
			public override System.Object implementApply()
			{
				// As with the flag item, the owner is notified only when the item is applied,
				// never when it is unapplied.
				this.transaction.updateOwnerForExternallyDrivenParameter(this.parameter, this.newDriver);
				this.transaction.implementSetDriver(this.parameter, this.newDriver);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.transaction.implementSetDriver(this.parameter, this.oldDriver);
				return null;
			}
		}
		
		public class SetNameItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly System.String newName;
			
			private readonly System.String oldName;
			
			private readonly Parameter parameter;
			
			public SetNameItem(ParameterTransaction transaction, Parameter parameter, System.String newName, System.String oldName)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newName = newName;
				this.oldName = oldName;
			}
			
			public override System.Object implementApply()
			{
				// Renames go through the table's setParameterName rather than being set on the
				// parameter itself, in both directions.
				this.transaction.table.setParameterName(this.parameter, this.newName);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.transaction.table.setParameterName(this.parameter, this.oldName);
				return null;
			}
		}
		
		public class SetUnitsItem : ChangeItem
		{
			private ParameterTransaction transaction;
			
			private readonly int newUnits;
			
			private readonly int oldUnits;
			
			private readonly Parameter parameter;
			
			public SetUnitsItem(ParameterTransaction transaction, Parameter parameter, int newUnits, int oldUnits)
			{
				this.transaction = transaction;
				this.parameter = parameter;
				this.newUnits = newUnits;
				this.oldUnits = oldUnits;
			}
			
			public override System.Object implementApply()
			{
				this.transaction.implementSetUnits(this.parameter, this.newUnits);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				this.transaction.implementSetUnits(this.parameter, this.oldUnits);
				return null;
			}
		}
		
		public class SetValueItem : ChangeItem
		{
			/// <summary>
			/// Stays null until the first apply gets a Restorer from an owner or configuration
			/// context. It stays null for good if newValue is null or there is nothing to notify.
			/// </summary>
			private Restorer togglingRestorer;
			
			private ParameterTransaction transaction;
			
			private readonly System.Object newValue;
			
			private readonly System.Object oldValue;
			
			private readonly Parameter parameter;
			
			public SetValueItem(ParameterTransaction transaction, System.Object newValue, Parameter parameter, System.Object oldValue)
			{
				this.transaction = transaction;
				this.newValue = newValue;
				this.parameter = parameter;
				this.oldValue = oldValue;
				this.togglingRestorer = null;
			}
			
			public override System.Object implementApply()
			{
				// Only the first apply calls onParameterChanging. Every later apply and every
				// unapply calls restore on the same Restorer, so redo and undo go through it
				// rather than sending a fresh notification.
				if (this.togglingRestorer == null)
				{
					if (this.newValue != null)
					{
						IParameterOwner owner = this.parameter.getOwner();
						if (owner != null)
						{
							this.togglingRestorer = owner.onParameterChanging(this.parameter, this.newValue);
						}
						else if (this.transaction.table.getOwningDesign() != null)
						{
							this.togglingRestorer = this.transaction.table.getOwningDesign().getConfigurationContext().onParameterChanging(this.parameter, this.newValue);
						}
					}
				}
				else
				{
					this.togglingRestorer.restore();
				}
				// The value itself is applied on every apply, whether or not anyone was notified.
				this.transaction.implementSetValue(this.parameter, this.newValue);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				if (this.togglingRestorer != null)
				{
					this.togglingRestorer.restore();
				}
				// oldValue may be a Pair holding the equation, which restores the formula rather
				// than a fixed number.
				this.transaction.implementSetValue(this.parameter, this.oldValue);
				return null;
			}
		}
		
		/// <summary>
		/// The table has already created the parameter before this item is recorded, so
		/// implementNew only re-evaluates the table. implementRemove takes the parameter back out.
		/// </summary>
		public class NewParameterItem : StandardNewItem
		{
			private ParameterTransaction transaction;
			
			private readonly Parameter parameter;
			
			public NewParameterItem(ParameterTransaction transaction, Parameter parameter)
			{
				this.transaction = transaction;
				this.parameter = parameter;
			}
			
			public override void  implementNew()
			{
				this.transaction.table.evaluateAll(false);
			}
			
			public override Restorer implementRemove()
			{
				Restorer tempRestorer = this.transaction.table.removeParameter(this.parameter);
				// The table is re-evaluated after removal so that dependents no longer see the
				// parameter. The table's Restorer is returned to the StandardNewItem base.
				this.transaction.table.evaluateAll(false);
				return tempRestorer;
			}
		}
	}
}
