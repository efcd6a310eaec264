namespace com.renvonix.ui
{
	using System;
	using com.renvonix.executive.locale;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.ms.win32;
	using EventHandler = com.ms.wfc.core.EventHandler;
	
	
	/// <summary> Status bar panel that shows progress, a hint text and a cancel button
	/// in place of the progress dialog.
	/// </summary>
	public partial class ProgressPanel:StatusBarPanel
	{
		/// <summary>
		/// All three items must be non-null, because their controls are read at once. The progress
		/// item's control must be a FlatProgressBar, or the cast throws.
		/// </summary>
		public ProgressPanel(StatusBarItem progressItem, StatusBarItem hintItem, StatusBarItem cancelButtonItem)
		{
			this.cancelProgress = null;
			this.components = new com.ms.wfc.core.Container();
			this.hintItem = hintItem;
			this.progressItem = progressItem;
			this.cancelButtonItem = cancelButtonItem;
			cancelControl = cancelButtonItem.getControl();
			progressBar = (FlatProgressBar) progressItem.getControl();
			
			// The handle is created at once so the panel's controls exist before progress is
			// reported.
			createHandle();
		}
		
		/// <summary> Check to see if the "cancel" button has been pressed.
		/// This is done "manually" by peeking into the window's message queue.
		/// </summary>
		public virtual void  checkCancel()
		{
			// PeekMessage needs a real window handle, so the check is skipped until the cancel
			// control's handle exists.
			if (cancelControl != null && cancelControl.getHandleCreated())
			{
				MSG message = new MSG();
				// Peeks without removing the button-up message, in the same way as
				// ProgressDialog.checkCancel.
				if (User32.PeekMessage(message, this.cancelControl.getHandle(), User32.WM_LBUTTONUP, User32.WM_LBUTTONUP, 0))
				{
					onCancelProgress(Event.EMPTY);
				}
			}
		}
		
		public virtual long getProgress()
		{
			return this.progressBar.getValue();
		}
		
		public virtual StatusBarItem getProgressItem()
		{
			return progressItem;
		}
		
		public virtual FlatProgressBar getProgressBar()
		{
			return progressBar;
		}
		
		public virtual Control getProgressCancelControl()
		{
			return cancelControl;
		}
		
		/// <summary> Resets the progress panel to it's initial state.</summary>
		public virtual void  reset()
		{
			setProgress(0);
			setHint(LString.getLocalizedString("DLG_ProgressDialog_1433"));
		}
		
		public virtual void  showCancelButton(bool show)
		{
			cancelButtonItem.setVisible(show);
		}
		
		public virtual void  setHint(System.String text)
		{
			hintItem.setText(text);
			// update() repaints the item immediately, so the hint shows even while the caller
			// blocks the message loop.
			hintItem.update();
		}
		
		public virtual System.String getHint()
		{
			return hintItem.getText();
		}
		
		public virtual void  setProgress(long progress)
		{
			this.progressBar.setValue(progress);
		}

		public virtual void  setMax(long max)
		{
			this.progressBar.setMaximum(max);
		}
		
		public virtual void  setStep(long increment)
		{
			this.progressBar.setStep(increment);
		}
		
		/// <summary> Adds the event handler for the event that is raised when "cancel" is pressed.</summary>
		/// <param name="handler">The handler to add.
		/// </param>
		public virtual void  addOnCancelProgress(EventHandler handler)
		{
			this.cancelProgress = (EventHandler) com.ms.lang.Delegate.combine(this.cancelProgress, handler);
		}
		
		/// <summary> Removes the event handler from the event that is raised when "cancel" is pressed.</summary>
		/// <param name="handler">The event handler to remove.
		/// </param>
		public virtual void  removeOnCancelProgress(EventHandler handler)
		{
			this.cancelProgress = (EventHandler) com.ms.lang.Delegate.remove(this.cancelProgress, handler);
		}
		
		/// <summary> Raises the event that is raised when the user presses "cancel".</summary>
		/// <param name="event">The description of the event.
		/// </param>
		public virtual void  onCancelProgress(Event @event)
		{
			// Unlike the dialog, the panel doesn't disable its cancel control here, so every click
			// raises the event again.
			if (this.cancelProgress != null)
			{
				this.cancelProgress.invoke(this, @event);
			}
		}
		
		public override void  onLayout(LayoutEvent @event)
		{
			base.onLayout(@event);
			
			//If we do not have progress and cancel then progress text is larger
			if ((!progressItem.getVisible()) || (!cancelButtonItem.getVisible()))
				hintItem.setWidth(this.getWidth());
		}
		
		private void  onProgressCancel(System.Object sender, Event e)
		{
			onCancelProgress(Event.EMPTY);
		}
		
		/// <summary> Ensures that all of the container's resources are disposed.</summary>
		public override void  dispose()
		{
			// Base disposal runs first, then the components container.
			base.dispose();
			this.components.dispose();
		}

		public class ClassInfo:Form.ClassInfo
		{
			public static readonly EventInfo cancelProgress;
			
			public override void  getEvents(IEvents events)
			{
				base.getEvents(events);
				events.add(ClassInfo.cancelProgress);
			}

			public ClassInfo()
			{
			}
		}
		
		private EventHandler cancelProgress;
		private com.ms.wfc.core.Container components;
		private StatusBarItem hintItem;
		private StatusBarItem cancelButtonItem;
		private StatusBarItem progressItem;
		private FlatProgressBar progressBar;
		private Control cancelControl;
	}
}
