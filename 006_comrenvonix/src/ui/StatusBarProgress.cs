using System;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/// <summary>
	/// StatusBarProgress is a status bar service that shows progress indicator (bar).
	/// </summary>
	/// <version> 1.0 </version>
	/// <date> 03/01/1999 </date>
	public class StatusBarProgress : BusyBodyItem
	{
		private StandardBrowser browser;

		/// <summary>
		/// The panel with progress indicator, progress text and cancel button.
		/// </summary>
		private ProgressPanel progressPanel;

		/// <summary>
		/// The company panel that holds the animated icon.
		/// </summary>
		private AnimationPanel animationPanel;

		/// <summary>
		/// Native window handle to the browser.
		/// </summary>        
		private int browserHandle;

		/// <summary>
		/// Indicate if progress indicator is the part of the status bar.
		/// </summary>
		private bool progressItemVisible;

		/// <summary>
		/// Indicates whether the animated icon is displayed in the status bar.
		/// </summary>
		private bool animationItemVisible = false;

		/// <summary>
		/// True to display the animated icon.
		/// </summary>
		private bool enableAnimation = true;

		private bool okToShowProgress;
		private const int ANIMATION_PANEL = 1;

		private MethodInvoker terminateInvoker;
		private MethodInvoker showProgressInvoker;
		private BooleanInvoker setAllowCancelInvoker;
		private BooleanInvoker setAnimationFlagInvoker;

		/// <summary>
		/// Creates the invokers once, by method name, so that calls arriving from non-UI threads
		/// can be marshalled onto the browser's thread without a new delegate per call.
		/// </summary>
		public StatusBarProgress(StandardBrowser browser)
		{
			this.browser = browser;

			terminateInvoker = new MethodInvoker(this, "internalTerminate");
			showProgressInvoker = new MethodInvoker(this, "displayProgressItem");
			setAllowCancelInvoker = new BooleanInvoker(this, "internalSetAllowCancel");
			setAnimationFlagInvoker = new BooleanInvoker(this, "internalChangeAnimationFlag");

			progressPanel = browser.getProgressPanel();
			animationPanel = (AnimationPanel)browser.getAnimationPanel();

			// Progress values are treated as percentages, so the panel's range is fixed at 0 to
			// 100.
			progressPanel.setMax(100);

			// Add event handler so we know when cancel button is clicked
			progressPanel.addOnCancelProgress(new com.ms.wfc.core.EventHandler(this, "onCancelProgress"));
		}

		/// <summary>
		/// Adds callback function to the callback queue.
		/// </summary>
		/// <param name="function">Callback function to be added to the queue.</param>
		/// <seealso cref="com.fenvovio.jgl.BinaryFunction">
		/// </seealso>
		/// <seealso cref="removeOnCancelCallback">
		/// </seealso>
		public override void addOnCancelCallback(BinaryFunction function)
		{
			// Holding the lock on this instance keeps callback registration from interleaving with
			// showing or terminating the progress item.
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				browser.addOnCancelCallback(function);
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		/// <summary>
		/// Removes callback function from the callback queue.
		/// </summary>
		/// <param name="function">Callback function to be removed from the queue.</param>
		/// <seealso cref="com.fenvovio.jgl.BinaryFunction">
		/// </seealso>
		/// <seealso cref="addOnCancelCallback">
		/// </seealso>
		public override void removeOnCancelCallback(BinaryFunction function)
		{
			// Takes the same lock as addOnCancelCallback so that adding and removing callbacks
			// cannot overlap.
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				browser.removeOnCancelCallback(function);
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		/// <summary>
		/// Shows the progress indicator; the display is handed to the browser's thread.
		/// </summary>
		public override void onStart()
		{
			okToShowProgress = true;
			browser.invokeAsync(showProgressInvoker);
		}

		/// <summary>
		/// Hides the progress indicator, on the browser's thread.
		/// </summary>
		public override void onTerminate()
		{
			browser.invokeAsync(terminateInvoker);
		}

		/// <summary>
		/// Shows the share of the work done (0 to 100) once the indicator is up.
		/// </summary>
		public override void onUpdate()
		{
			if (progressItemVisible)
			{
				progressPanel.setProgress(getPercentConsumed());
			}
		}

		public override void onSetProgressText(System.String text)
		{
			progressPanel.setHint(text);
		}

		public override void onAllowCancel(bool allowCancel)
		{
			browser.invokeAsync(setAllowCancelInvoker, new object[] { new java.lang.Boolean(allowCancel) });
		}

		public override void onChangeDisplayAnimation(bool value)
		{
			browser.invokeAsync(setAnimationFlagInvoker, new object[] { new java.lang.Boolean(value) });
		}

		public virtual StandardBrowser getBrowser()
		{
			return browser;
		}

		/// <summary>
		/// Changes the text in the progress indicator.
		/// </summary>
		/// <param name="text">
		/// </param>
		public override void onSetSecondaryText(System.String text)
		{
			// Null or empty text is ignored, so the current progress text stays in place rather
			// than being cleared.
			if (text != null && text.Length > 0)
			{
				onSetProgressText(text);
			}
		}

		/// <summary>
		/// Left empty on purpose; cancellation from the button goes through onCancelProgress
		/// instead.
		/// </summary>
		public override void onCancel()
		{

		}

		/// <summary>
		/// Internal event handler, called when cancel button is clicked
		/// </summary>
		public virtual void onCancelProgress(Object @object, Event @event)
		{
			// Marks the operation as canceled; the work itself stops only when the code running it
			// checks that state.
			setCanceled();
		}

		/// <summary>
		/// Displays progress indicator and captures all messages.
		/// This method can be called from non-ui thread.
		/// </summary>
    public virtual void displayProgressItem()
		{
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				// The visibility flag makes repeated calls harmless, so capture and animation are
				// set up only once per display.
				if (!progressItemVisible)
				{
					progressPanel.getProgressItem().setVisible(true);
					progressPanel.showCancelButton(getAllowCancel());
					progressPanel.setHint(progressText);
					progressItemVisible = true;

					// Message Filter must be setup after the progress item is visible, otherwise MouseCapture fails
					setupMessageFilter();

					// Resets the panel after it is shown, so a new operation starts from an empty
					// bar and does not keep the previous value.
					progressPanel.reset();

					// Start animation
					startAnimation();
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		/// <summary>
		/// Hides progress indicator and stops all message filtering,
		/// sets cursor to default cursor.
		/// This method can be called from non-ui thread.
		/// </summary>
		public virtual void internalTerminate()
		{
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				// Capture and the wait cursor are released before the item is hidden, so input
				// returns to the browser even if hiding fails.
				terminateMessageFilter();

				progressPanel.setHint("");
				progressPanel.getProgressItem().setVisible(false);

				progressItemVisible = false;
				// Clears the flag so the next operation has to request display again.
				okToShowProgress = false;

				// Stop animation
				stopAnimation();
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		/// <summary>
		/// Receives a boxed Boolean because it is called through BooleanInvoker.
		/// </summary>
		public virtual void internalSetAllowCancel(java.lang.Boolean allowCancel)
		{
			progressPanel.showCancelButton(allowCancel.booleanValue());
		}

		/// <summary>
		/// Only affects later start or stop calls; an animation that is already running keeps
		/// going.
		/// </summary>
		public virtual void internalChangeAnimationFlag(java.lang.Boolean value)
		{
			enableAnimation = value.booleanValue();
		}

		/// <summary>
		/// Displays company animation icon.
		/// Called automatically when the progress bar is displayed.
		/// </summary>
    public virtual void startAnimation()
		{
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				// The status bar can only be changed once the browser's native window exists;
				// before that this call does nothing.
				if ((browser != null) && (browser.getHandleCreated()))
				{
					// Inserts the icon at panel index 1, next to the first panel, and calls update
					// so it is drawn straight away.
					if (!animationItemVisible && enableAnimation && (animationPanel.isInitialized()))
					{
						animationItemVisible = true;
						browser.getStatusBar().insertPanel(ANIMATION_PANEL, animationPanel);
						browser.getStatusBar().update();
						animationPanel.startAnimation();
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		/// <summary>
		/// Hides the company animation icon.
		/// The method is called automatically when the progress bar is hidden.
		/// </summary>
    public virtual void stopAnimation()
		{
			System.Object syncObject = this;
			System.Threading.Monitor.Enter(syncObject);
			try
			{
				if ((browser != null) && (browser.getHandleCreated()))
				{
					// Requires enableAnimation as well, so if the flag is turned off while the
					// icon is shown, the icon stays until the flag is turned back on.
					if (animationItemVisible && enableAnimation && (animationPanel.isInitialized()))
					{
						animationItemVisible = false;
						animationPanel.stopAnimation();
						browser.getStatusBar().removePanel(animationPanel, false);
						browser.getStatusBar().update();
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(syncObject);
			}
		}

		private void setupMessageFilter()
		{
			// Background processes leave the mouse and cursor alone so the user can keep working
			// while they run.
			if (!IsBackgroundProcess())
			{
				browser.setCapture(true);
				browser.setCursor(Cursor.WAIT);
			}
		}

		private void terminateMessageFilter()
		{
			browser.setCursor(Cursor.DEFAULT);
			browser.setCapture(false);
		}

		private sealed class StringInvoker : com.ms.lang.Delegate
		{
			/// <summary>
			/// Each invoker binds to a method by name; the helper type name passed to
			/// CreateDelegate must match the nested type exactly.
			/// </summary>
			public StringInvoker(System.Object @object, String method) : base(@object, method, "()V")
			{
			}
			internal delegate void Handler(System.String text);
			public void invoke(System.String text)
			{
				((Handler)__sysDelegate)(text);
			}
			public override System.Delegate createDelegateHelper(System.Object @object, String method)
			{
				return System.Delegate.CreateDelegate(typeof(Handler), @object, method ?? throw new java.lang.NullPointerException());
			}
			public override System.Object dynamicInvokeHelper(Object[] args)
			{
				Object[] objArray = new Object[args.Length];
				Handler handler = (Handler)__sysDelegate;
				objArray[0] = args[0];
				return handler.DynamicInvoke(objArray);
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		private sealed class LongInvoker : com.ms.lang.Delegate
		{
			public LongInvoker(System.Object @object, String method) : base(@object, method, "()V")
			{
			}
			internal delegate void Handler(System.Int64 value);
			public void invoke(System.Int64 value)
			{
				((Handler)__sysDelegate)(value);
			}
			public override System.Delegate createDelegateHelper(System.Object @object, String method)
			{
				return System.Delegate.CreateDelegate(typeof(Handler), @object, method ?? throw new java.lang.NullPointerException());
			}
			public override System.Object dynamicInvokeHelper(Object[] args)
			{
				Object[] objArray = new Object[args.Length];
				Handler handler = (Handler)__sysDelegate;
				// Unboxes java.lang.Long into Int64 so that the argument matches the Handler
				// signature.
				objArray[0] = ((java.lang.Long)args[0]).longValue();
				return handler.DynamicInvoke(objArray);
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		private sealed class BooleanInvoker : com.ms.lang.Delegate
		{
			public BooleanInvoker(System.Object @object, String method) : base(@object, method, "()V")
			{
			}
			internal delegate void Handler(java.lang.Boolean value);
			public void invoke(java.lang.Boolean value)
			{
				((Handler)__sysDelegate)(value);
			}
			public override System.Delegate createDelegateHelper(System.Object @object, String method)
			{
				return System.Delegate.CreateDelegate(typeof(Handler), @object, method ?? throw new java.lang.NullPointerException());
			}
			public override System.Object dynamicInvokeHelper(Object[] args)
			{
				Object[] objArray = new Object[args.Length];
				Handler handler = (Handler)__sysDelegate;
				objArray[0] = args[0];
				return handler.DynamicInvoke(objArray);
			}
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
