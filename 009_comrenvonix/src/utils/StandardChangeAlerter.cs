namespace com.renvonix.utils
{
	/// <summary>Sponsor for StandardChangeHandler instances. The changeable application informs the change handler when its state
	/// changes through the check method. The change handler implements cutom undoer and redoer methods and future-proof change
	/// notification features. For example, to implement undo support in the sketcher, a custom notification
	/// handler called SketcherChangeHandler is installed on a change alerter that is set with the sketcher changeable state.
	/// @see StandardChangeHandler
	/// @see Changeable
	/// @see AlertObserver
	/// </summary>
	public sealed class StandardChangeAlerter:Alerter
	{
		#region AlerterImpl implementation

		/// <summary>
		/// Cleared before every undo, redo and reset, so no selected element refers to state the
		/// change replaced.
		/// </summary>
		private Selection selection;
		private IStandardChangeHandler handler;
		
		private bool availableUndo = false;
		private bool availableRedo = false;
		
		/// <summary> Polls the change handler to infer whether an undo or redo change is available. It will then alert its observers when
			/// there is a change in the state of the changeable. For example, if a check is performed after a change
			/// in the changeable's state, such as the addition of a new sketcher element to the model, the this change alerter will
			/// submit the case that the sketcher has changeable elements as a result of the sketcher element change. The handler
			/// keeps track of the changes, so a toolbar button, for example, would know whether to be enabled or disabled.
		///</summary>
		public void  check()
		{
			// A null handler means neither undo nor redo is available.
			bool newAvailableUndo = (handler == null) ? false : handler.canUndo();
			bool newAvailableRedo = (handler == null) ? false : handler.canRedo();
			
			// Observers are notified only when either flag actually changes, so repeated checks
			// with no change send nothing.
			if (availableUndo != newAvailableUndo || availableRedo != newAvailableRedo)
			{
				availableUndo = newAvailableUndo;
				availableRedo = newAvailableRedo;
				noteChanges();
			}
		}
		/// <summary>Gets the status of any redo changes</summary>
		/// <returns>True if a redo change is available, false otherwise</returns>
		public bool canRedo()
		{
			return availableRedo;
		}
		/// <summary>Gets the status of any undo changes</summary>
		/// <returns>True if an undo change is available, false otherwise</returns>
		public bool canUndo()
		{
			return availableUndo;
		}
		/// <summary>Tells the handler to perform the redo change</summary>
		public void  redo()
		{
			// The selection is cleared before the handler runs, even when there is no handler.
			clearSelections();
			if (handler != null) handler.redoChange();
		}
		/// <summary>Resets the change handler if it exists, clearing all undo and redo data.</summary>
		public void  reset()
		{
			clearSelections();
			if (handler != null) handler.resetChanges();
		}
		/// <summary> Sets up the standard change alerter with its standard change handler->selection object. After using this method, the developer should
			/// call check if he wants the current status of the standard change handler to be relayed to the change alerter observer(s).
			/// In the sketcher, for example, the sketcher relies on the change alerter do express the undo and sketcher change states to update UI
			/// toolbar controls  such as undo and redo buttons.
			/// @param selection A selection object that has any changed element selections cleared after a redo or undo change 
			/// @param handler This standard change handler determines how to implement the undo, redo, and reset change methods that are
			/// being tracked by this alerter. For example, the sketcher has a changeHandler that implments custom undo and redo methods.
		///</summary>
		public void  setup(Selection selection, IStandardChangeHandler handler)
		{
			this.selection = selection;
			this.handler = handler;
			// Calling check here publishes the new handler's state at once; without it the old
			// cached flags would remain.
			check();
		}
		/// <summary>Tells the change handler to perform an udnno change</summary>
		public void  undo()
		{
			clearSelections();
			if (handler != null) handler.undoChange();
		}

		/// <summary>Resets selections that might have been changed.</summary>
		private void  clearSelections()
		{
			if (selection != null) selection.clear();
		}
		#endregion

	}
}
