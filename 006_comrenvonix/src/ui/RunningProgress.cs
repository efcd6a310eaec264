using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	public class RunningProgress : BusyBodyItem
	{
		public virtual void setProgressDialogText(string text) 
		{
			// Every dialog change is handed to the thread broker so the dialog is only touched on
			// the user-interface thread; the internal methods below assume they run there.
			getThreadBroker().execute(null, new SetTextFunction(this, text), null, null);
		}
		
		/// <summary>
		/// <p> This method will set the cancel button as enabled or disabled.</p>
		/// </summary>
		/// <param name="allowCancel">
		/// <p> This can be set to true or false to set the cancel button
		/// as enabled or disabled.</p>
		/// </param>
		[JavaFlags(4)]
		public override void onAllowCancel(bool allowCancel)
		{
			// Runs later on the user-interface thread, so the button state may change after this
			// returns.
			getThreadBroker().execute(null, new SetAllowCancelFunction(this, allowCancel), null, null);
		}
		
		[JavaFlags(4)]
		public override void onCancel()
		{
		}
		
		/// <summary>
		/// <p> This method is called when the progress dialog's cancel button has
		/// been clicked.</p>
		/// </summary>
		[JavaFlags(4)]
		public virtual void onCancelProgress(object @object, Event @event)
		{
			// Called on the user-interface thread by the dialog's cancel event; it only marks this
			// item as cancelled and leaves closing the dialog to onTerminate.
			this.setCanceled();
		}
		
		[JavaFlags(4)]
		public override void onChangeDisplayAnimation(bool value)
		{
		}
		
		/// <summary>
		/// <p> In this class, this method will cause the progress dialog
		/// to reset its progress to zero.</p>
		/// </summary>
		[JavaFlags(4)]
		public virtual void onReset()
		{
			// A reset is sent as a null update, which internalUpdate turns into progress zero.
			getThreadBroker().execute(null, new RunningProgress.ResetFunction(this), null, null);
		}
		
		/// <summary>
		/// <p> When this is called, the label of the dialog is set to the
		/// supplied text.</p>
		/// </summary>
		/// <param name="text">
		/// <p> This is the text to be placed as the progress label.</p>
		/// </param>
		[JavaFlags(4)]
		public override void onSetProgressText(string text)
		{
			// The text is passed on as a string, which internalUpdate applies to the dialog's
			// label, not to its title.
			getThreadBroker().execute(null, new SetProgressTextFunction(this, text), null, null);
		}
		
		/// <summary>
		/// <p> This method will set the text of the time indication field for
		/// the current operation.</p>
		/// </summary>
		/// <param name="text">
		/// <p> This is the text to be placed as the detailed progress
		/// indication text.</p>
		/// </param>
		[JavaFlags(4)]
		public override void onSetSecondaryText(string text)
		{
			// The text is wrapped in a StringBuffer so internalUpdate can tell it apart from the
			// label text and send it to the time-left field.
			getThreadBroker().execute(null, new SetSecondaryTextFunction(this, text), null, null);
		}
		
		/// <summary>
		/// <p> This method will start the progress meter at zero.</p>
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		public override void onStart()
		{
			// Only queues creation of the dialog; a second start while a dialog exists has no
			// effect.
			getThreadBroker().execute(null, new StartFunction(this), null, null);
		}
		
		/// <summary>
		/// <p> This method stops the progress display and disposes of the
		/// progress dialog.</p>
		/// </summary>
		[JavaFlags(4)]
		public override void onTerminate()
		{
			// Queued after any earlier requests, so updates already queued run before the dialog
			// is disposed.
			getThreadBroker().execute(null, new TerminateFunction(this), null, null);
		}
		
		/// <summary>
		/// <p> This method will update the progress dialog's userinterface to
		/// reflect the current progress.</p>
		/// </summary>
		[JavaFlags(4)]
		public override void onUpdate()
		{
			// The percentage is read when the function runs on the user-interface thread, not when
			// this is called.
			getThreadBroker().execute(null, new RunningProgress.UpdateFunction(this), null, null);
		}
		
		/// <summary>
		/// <p> This method is used to get a reference to the thread broker instance
		/// that is being used</p>
		///
		/// <p> This is synchronized to avoid two threads trying to create separate
		/// thread brokers.</p>
		///
		/// </summary>
		/// <returns>
		/// A class that represents a thread this will schedule stuff to
		/// be execute by the user interface thread.
		/// 
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private IThreadBroker getThreadBroker()
		{
			// Created on first use; the method is synchronized so two threads cannot each create
			// their own broker.
			if (threadBroker == null)
			{
				threadBroker = new UIThreadBroker();
			}
			return threadBroker;
		}
		
		/// <summary>
		/// <p> This method will internally set whether the progress dialog's
		/// cancel button is available.</p>
		/// </summary>
		private void  internalSetAllowCancel(bool allowCancel)
		{
			// Requests that arrive before start or after terminate are ignored.
			if (progressDialog != null)
			{
				// The new state is applied relative to whether the button is currently visible.
				bool curState = progressDialog.getCancelButtonVisible();
				if (curState && !allowCancel)
				{
					progressDialog.enableCancelButton(false);
				}
				else if (curState && allowCancel)
				{
					progressDialog.enableCancelButton(true);
				}
                else if (!curState)
                {
                    // A hidden button is only ever shown here; allowCancel false leaves it hidden.
                    if (allowCancel)
                    {
                        progressDialog.showCancelButton(true);
                    }
                }
			}
		}
		
		private void  internalSetText(string text)
		{
			// Ignored when no dialog exists.
			if (progressDialog != null)
			{
				progressDialog.setText(text);
			}
		}
		
		/// <summary>
		/// <p> This method will internally start the progress dialog.</p>
		/// </summary>
		private void  internalStart()
		{
			// Only one dialog exists at a time; repeated starts reuse it.
			if (progressDialog == null)
			{
				progressDialog = new ProgressDialog();
				progressDialog.showAnimation(true);
				// The cancel button starts hidden and is shown only through onAllowCancel.
				progressDialog.showCancelButton(false);
				progressDialog.showTimeLeftLabel(true);
				// The maximum is 100 because updates send a percentage from getPercentConsumed.
				progressDialog.setMax(100);
				// Detached again in internalTerminate before the dialog is disposed.
				progressDialog.addOnCancelProgress(cancelEventHandler);
				progressDialog.show();
			}
		}
		
		/// <summary>
		/// <p> This method will internally dispose of the progress dialog box.</p>
		/// </summary>
		private void  internalTerminate()
		{
			if (progressDialog != null)
			{
				// The handler is removed before dispose so a late cancel event cannot reach this
				// item through a disposed dialog.
				progressDialog.removeOnCancelProgress(cancelEventHandler);
				progressDialog.dispose();
				// Null marks that no dialog exists, which every other internal method checks.
				progressDialog = null;
			}
		}
		
		/// <summary>
		/// The type of update selects the field: null resets progress to 0, Long sets the
		/// percentage, string sets the label and StringBuffer sets the time-left text.
		/// </summary>
		private void  internalUpdate(object update)
		{
			if (progressDialog != null)
			{
				if (update == null)
				{
					progressDialog.setProgress(0);
				}
				else if (update is Long)
				{
					Long progress = (Long) update;
					// Cancel state is refreshed only with a progress value, not with text changes.
					progressDialog.setProgress(progress.longValue());
					progressDialog.updateCancel();
				}
                else if (update is string)
				{
                    string format = (string) update;
					progressDialog.setLabel(format);
				}
				else if (update is StringBuffer)
				{
					StringBuffer timeLeftText = (StringBuffer) update;
					progressDialog.setTimeLeftLabel(timeLeftText.ToString());
				}
				// The show, repaint and cancel check are skipped while any mouse button is held
				// down; the field values above are still set.
				if (Control.getMouseButtons() == 0)
				{
					progressDialog.setVisible(true);
					progressDialog.update();
					progressDialog.checkCancel();
				}
			}
		}
		
		public RunningProgress()
		{
			// The handler is bound by method name, so renaming onCancelProgress breaks the cancel
			// button without a compile error.
			cancelEventHandler = new com.ms.wfc.core.EventHandler(this, "onCancelProgress");
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			return (base.MemberwiseClone());
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
		}
		
		/// <summary>
		/// <p> This is the handler attached to the progress dialog's cancel
		/// event.</p>
		/// </summary>
		private readonly com.ms.wfc.core.EventHandler cancelEventHandler;
		
		/// <summary>
		/// <p> A thread broker is used to direct actions to the user interface
		/// thread.</p>
		/// </summary>
		private UIThreadBroker threadBroker;
		
		/// <summary>
		/// <p> This is a reference to the actual window that appears to the user
		/// informing them of where we are. A null value means that the window
		/// doesn't exist</p>
		/// </summary>
		private ProgressDialog progressDialog;
		
		/// <summary>
		/// Each function object carries one request to the user-interface thread; the arguments
		/// passed to execute are not used.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[JavaFlags(32), InnerAttribute()]
		public class SetTextFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			[JavaFlags(16)]
			public readonly string text;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				// Exceptions are caught and shown through ApplicationContext.advise so a failing
				// request does not escape into the user-interface thread's loop.
				try
				{
					owner.internalSetText(text);
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public SetTextFunction(RunningProgress paramRunningProgress, string paramString)
			{
				owner = paramRunningProgress;
				text = paramString;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class SetAllowCancelFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			[JavaFlags(16)]
			public readonly bool allowCancel;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalSetAllowCancel(allowCancel);
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public SetAllowCancelFunction(RunningProgress paramRunningProgress, bool paramBoolean)
			{
				owner = paramRunningProgress;
				allowCancel = paramBoolean;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class ResetFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalUpdate(null);
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public ResetFunction(RunningProgress paramRunningProgress)
			{
				owner = paramRunningProgress;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class SetProgressTextFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			[JavaFlags(16)]
			public readonly string text;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalUpdate(text);
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public SetProgressTextFunction(RunningProgress paramRunningProgress, string paramString)
			{
				owner = paramRunningProgress;
				text = paramString;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class SetSecondaryTextFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			[JavaFlags(16)]
			public readonly string text;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalUpdate(new StringBuffer(text));
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public SetSecondaryTextFunction(RunningProgress paramRunningProgress, string paramString)
			{
				owner = paramRunningProgress;
				text = paramString;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class StartFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalStart();
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public StartFunction(RunningProgress paramRunningProgress)
			{
				owner = paramRunningProgress;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class TerminateFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					owner.internalTerminate();
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public TerminateFunction(RunningProgress paramRunningProgress)
			{
				owner = paramRunningProgress;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
		
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class UpdateFunction : BinaryFunction
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private RunningProgress owner;
			
			public virtual object execute(object dummy1, object dummy2)
			{
				try
				{
					// getPercentConsumed is read here, on the user-interface thread, so the value
					// is current at the time of drawing.
					owner.internalUpdate(new Long(owner.getPercentConsumed()));
				}
				catch (System.Exception e)
				{
					Throwable e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.advise(e2.getMessage());
				}
				return null;
			}
			
			public UpdateFunction(RunningProgress paramRunningProgress)
			{
				owner = paramRunningProgress;
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual new object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return (base.MemberwiseClone());
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return (com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
			}
		}
	}
}
