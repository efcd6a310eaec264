/*
 * Connects a mediator to a page shown in a StandardDialog, FloatingDialog or StandardOverlay.
 * Mediator updates are moved onto the page's UI thread and passed to the abstract
 * updatePageHelper. Button enablement asks the mediator's can* methods. OK, Apply and Cancel first
 * remove this observer from the mediator, then call commit, Applycommit or cancel, and OK and
 * Cancel then close the container. The static show* methods build a container, hook
 * onClosingForDialog and, in most overloads, register the container through setDialog or
 * setOverlay so that checkDialogOk and checkDialogApply can reach it.
 */
using System;
using com.ms.vjsharp.cor;

using com.renvonix.utils;
using com.ms.wfc.ui;
namespace com.renvonix.ui
{
	// ---------------------------------------------------------
	/// <summary>
	/// This is a helper class to work in concert with a page container (dialog, floating dialog)
	/// to get all the short code behaviors.
	/// Think of it as a static data definition for observer/dialog/page.
	/// </summary>

	public abstract class PageHelper:MediatorObserver, IExtendedDialogObserver, IOverlayObserver
	{
		/// <summary>
		/// Subclass hook for mediator updates; it always runs on the page's thread, either called
		/// directly or posted through invokeAsync.
		/// </summary>
		public abstract void updatePageHelper(System.Object argument);
		
		/// <summary>
		/// Stays null until setDialog is called; checkDialogOk and checkDialogApply skip it while
		/// it is null.
		/// </summary>
		private StandardDialog dialog;
		[JavaFlags(0x4)]
		public StandardOverlay overlay;
		
		/// <summary>
		/// Set by each cancel path and never reset; onClosingForDialog reads it so that closing the
		/// window without pressing Cancel still cancels the mediator.
		/// </summary>
		private bool isProcessCancelExecuted;
		
		// ---------------------------------------------------------
		/// <summary> This callback from the mediator infuses updates and
		/// redirects them to updatePageHelper.
		/// 
		/// </summary>
		[JavaFlags(0x11)]
		public sealed override void  updateMediatorObserver(Mediator mediator, System.Object argument)
		{
			// Updates that arrive before the page has a window handle are dropped, not queued;
			// onCreateHandleForPage refreshes the OK state once the handle exists.
			if (page.getHandleCreated())
			{
				if (page.getInvokeRequired())
				{
					// The call is posted and does not wait, so updatePageHelper runs later on the
					// page's thread with the same argument.
					page.invokeAsync(updatePageHelperInvoker, new object[] {argument});
				}
				else
				{
					updatePageHelper(argument);
				}
			}
		}
		// --------------------------------------------------------------------------
		// Constructor

		public PageHelper(UserControl page, Mediator mediator):base(mediator)
		{
			// One delegate is built here and reused for every posted update; the string must match
			// the name of invokeUpdatePageHelper exactly.
			updatePageHelperInvoker = new UpdatePageHelperInvoker(this, "invokeUpdatePageHelper");
			
			// Join forces...
			this.page = page;
			
			// allow page to do some actions after its handle is created
			this.page.addOnCreateHandle(new com.ms.wfc.core.EventHandler(this, "onCreateHandleForPage"));
			
			// Get this thing going.
			if (mediator != null)
				mediator.activate();
		}
		
		private UserControl page;
		
		//--------------------------------------------------------------------------
		// definitions needed for the delegate
		private readonly UpdatePageHelperInvoker updatePageHelperInvoker;
		
		//--------------------------------------------------------------------------
		// the invokers
		
		private void  invokeUpdatePageHelper(System.Object argument)
		{
			updatePageHelper(argument);
		}
		
		//------------------------------------------------------------------------
		// singleton delegate
		private sealed class UpdatePageHelperInvoker:com.ms.lang.Delegate
		{
			/// <summary>
			/// The signature string is a JVM method descriptor for a method that takes one Object
			/// and returns void, matching invokeUpdatePageHelper.
			/// </summary>
			public UpdatePageHelperInvoker(System.Object obj, System.String method_name):base(obj, method_name, "(Ljava/lang/Object;)V")
			{
			}
			
			public void  invoke(System.Object argument)
			{
                base.__sysDelegate.DynamicInvoke(new object[] { argument });
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(System.Object obj, System.String method)
			{
                // Binding through bg_updatePageHelper requires the target method to take a single
                // object and return void.
                return System.Delegate.CreateDelegate(typeof(bg_updatePageHelper), obj, method);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override object dynamicInvokeHelper(object[] args)
            {
                // Only the first element of args is forwarded; any further elements are ignored.
                return __sysDelegate.DynamicInvoke(new[]{args[0],});
            }
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			internal delegate void bg_updatePageHelper(System.Object argument);
		}
		
		
		// From IExtendedDialogObserver

		// ----------------------------------------------
		// --For StandardDialog--------------------------

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return getMediator().canCommit();
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
            // Removing the observer first means this helper is no longer observing when the
            // mediator's cancel runs.
            getMediator().deleteObserver(this);
			getMediator().cancel();
			// The flag is set before close(), so if closing raises the closing event,
			// onClosingForDialog sees it and does not cancel a second time.
			isProcessCancelExecuted = true;
			
			// some pages can initiate a cancel when the dialog doesn't exist yet
			// these include file contents changed, altered (or other) notification
			if (dialog != null)
				dialog.close();
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
            Cursor dialogCursor;
            // The original cursor is saved so the finally block can restore it even when commit
            // throws.
            dialogCursor = dialog.getCursor();
            
			try
			{
				dialog.setCursor(Cursor.WAIT);
                
				getMediator().deleteObserver(this);
                getMediator().commit();

				// The dialog closes only if commit returns normally; on an exception the cursor is
				// restored, the dialog stays open and the observer is already removed.
				dialog.close();
			}
			finally
			{
                dialog.setCursor(dialogCursor);
               
			}
			// Always returns true; failures reach the caller only as exceptions.
			return true;
		}
		
		public virtual bool canEnableCancel(StandardDialog dialog)
		{
            // With no mediator, Cancel stays enabled.
            return (getMediator() == null || getMediator().canCancel());
		}
		
		public virtual bool canEnableApply(StandardDialog dialog)
		{
            return (getMediator() == null || getMediator().canApply());
		}
		
		public virtual bool processApply(StandardDialog dialog)
		{
			
			
			Cursor dialogCursor = dialog.getCursor();
			try
			{
				dialog.setCursor(Cursor.WAIT);
				
                // Apply also removes the observer but leaves the dialog open.
                getMediator().deleteObserver(this);
				
                getMediator().Applycommit();
			}
			finally
			{
				dialog.setCursor(dialogCursor);
			}
			return true;
		}
		
		// -----------------------------------------------
		// --For StandardOverlay --------------------------
		
		public virtual void  processCancel(StandardOverlay overlay)
		{
			// The subclass hook runs before the mediator is detached and cancelled, so it still
			// sees the uncommitted state.
			preProcessCancel(overlay);
			
			getMediator().deleteObserver(this);
			getMediator().cancel();
			isProcessCancelExecuted = true;
			
			// we should always have an overlay here
			if (overlay != null)
				overlay.closeOverlay(true);
		}
		
		public virtual void  processCancelStay(StandardOverlay overlay)
		{
		}

        /// <summary>
        /// Same steps as the overlay cancel but without preProcessCancel, and it closes the overlay
        /// stored by setOverlay rather than one passed in.
        /// </summary>
        public virtual void processCancelNotStay()
        {
            getMediator().deleteObserver(this);
            getMediator().cancel();
            isProcessCancelExecuted = true;

            // we should always have an overlay here
            if (overlay != null)
                overlay.closeOverlay(true);


        }

		/// <summary>
		/// Unlike the dialog version, this one sets no wait cursor.
		/// </summary>
		public virtual bool processOk(StandardOverlay overlay)
		{
			try
			{
                getMediator().deleteObserver(this);
                getMediator().commit();
				
				overlay.closeOverlay(true);
			}
			finally
			{
			}
			
			
			return true;
		}
		
		public virtual bool processApply(StandardOverlay overlay)
		{
			try
			{
				
                getMediator().deleteObserver(this);
                getMediator().Applycommit();
			}
			finally
			{
			}
			return true;
		}
		
		
		
		public virtual bool canEnableOk(StandardOverlay overlay)
		{
			return getMediator().canCommit();
		}

        public virtual bool canEnableCancel(StandardOverlay overlay)
        {
            return (getMediator() == null || getMediator().canCancel());
        }
		
		public virtual bool canEnableCancelStay(StandardOverlay overlay)
		{
            return (getMediator() == null || getMediator().canCancel());
		}

        public virtual bool canEnableApply(StandardOverlay overlay)
        {
            // Overlay Apply enablement asks canCommit, while the dialog version asks canApply.
            return (getMediator() == null || getMediator().canCommit());
        }
		
		public virtual bool canEnableAutoApply(StandardOverlay overlay)
		{
			return true;
		}
		public virtual void  processAutoApply(bool autoApply)
		{
		}
		public virtual bool canEnableRefresh(StandardOverlay overlay)
		{
			return true;
		}
		public virtual void  processRefresh(StandardOverlay overlay)
		{

            
		}
		
		public virtual void  preProcessCancel(StandardOverlay overlay)
		{
		}
		
		// ---------------------------------------------------------
		/// <summary> Call to check the Apply button when the data changes
		/// 
		/// </summary>
		[JavaFlags(0x11)]
		public void  checkDialogApply()
		{
			// The dialog is checked only once its handle exists; the overlay is checked whenever
			// it is set.
			if (dialog != null && dialog.getHandleCreated())
				dialog.checkApply();
			if (overlay != null)
				overlay.checkApply();
		}
		
		// ---------------------------------------------------------
		/// <summary> Call to check the Apply and OK button when the data changes
		/// 
		/// </summary>
		[JavaFlags(0x11)]
		public void  checkDialogOk()
		{
			if (dialog != null && dialog.getHandleCreated())
				dialog.checkOk();
			if (overlay != null)
				overlay.checkOk();
		}
		[JavaFlags(0x11)]
		public void  checkCancelStay()
		{
			if (overlay != null)
				overlay.checkCancelStay();
		}
		
		[JavaFlags(0x11)]
		public StandardDialog getDialog()
		{
			return dialog;
		}
		
		// ---------------------------------------------------------
		/// <summary> This method is handled before the dialog actually closes and lets
		/// the page know that on[Cancel/Ok] has not been called.
		/// 
		/// Ignore for overlay, which never 'closes'.  Urgh.  And that leaves the system
		/// in an indeterminate state.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onClosingForDialog(System.Object sender, com.ms.wfc.core.CancelEvent @event)
		{
			// When the window closes without Cancel having run, this cancels with a null dialog,
			// so processCancel skips dialog.close() on a dialog that is already closing.
			if (!isProcessCancelExecuted)
				processCancel((StandardDialog) null);
		}
		
		[JavaFlags(0x4)]
		public virtual void  setDialog(StandardDialog dialog)
		{
			this.dialog = dialog;
		}
		
		[JavaFlags(0x4)]
		public virtual void  setOverlay(StandardOverlay overlay)
		{
			this.overlay = overlay;
		}
		
		// only works for dialog at this point
		public static StandardDialog showPageInDialog(Form owner, StandardPage page, PageHelper helper)
		{
			// Passes the same button value, 3, that the other short overloads use.
			return showPageInDialog(owner, page, helper, 3);
		}
		
		public static StandardDialog showPageInDialog(Form owner, StandardPage page, PageHelper helper, int buttons)
		{
			StandardDialog dialog = new StandardDialog(owner, page, helper, buttons);
			// The closing handler is hooked before the dialog is shown, so any close at all
			// reaches the helper.
			dialog.addOnClosing(new com.ms.wfc.core.CancelEventHandler(helper.onClosingForDialog));
			helper.setDialog(dialog);

            // The dialog is modeless, so this returns the dialog at once while it is still open.
            dialog.showThreadedModelessDialog();
			return dialog;
		}
		public static void  showPageInDialog(Form owner, StandardPage page, PageHelper helper, com.ms.wfc.core.CancelEventHandler handler)
		{
			StandardDialog dialog = new StandardDialog(owner, page, helper, 3);
			dialog.addOnClosing(new com.ms.wfc.core.CancelEventHandler(helper.onClosingForDialog));
			// Handlers run in the order they were added: the helper's cancel check first, then the
			// caller's handler.
			dialog.addOnClosing(handler);
			helper.setDialog(dialog);
            // Shows the dialog with setVisible instead of the threaded modeless call used by the
            // other overloads.
            dialog.setVisible(true);
		}
		
		
		public static FloatingDialog showPageInFloatingDialog(Form owner, StandardPage page, PageHelper helper, int buttons)
		{
			// The floating dialog is not passed to setDialog, and the buttons argument is unused,
			// so checkDialogOk and checkDialogApply never reach this window.
			FloatingDialog fd = new FloatingDialog(owner, page, helper);
			fd.addOnClosing(new com.ms.wfc.core.CancelEventHandler(helper.onClosingForDialog));
            fd.showThreadedModelessDialog();
			
			return fd;
		}
		
		public static int showPageInModalDialog(Form owner, StandardPage page, PageHelper helper, DialogResultHandler handler)
		{
			return showPageInModalDialog(owner, page, helper, 3, handler);
		}
		
		public static int showPageInModalDialog(Form owner, StandardPage page, PageHelper helper, int buttons, DialogResultHandler handler)
		{
			StandardDialog dialog = new StandardDialog(owner, page, helper, buttons);
			dialog.addOnClosing(new com.ms.wfc.core.CancelEventHandler(helper.onClosingForDialog));
			helper.setDialog(dialog);
			
			// Returns the integer result from showDialog, which receives the caller's
			// DialogResultHandler.
			int dr = dialog.showDialog(owner, handler);
			
			return dr;
		}
		
		public static StandardDialog showPageInResizableDialog(Form owner, StandardPage page, PageHelper helper)
		{
			return showPageInResizableDialog(owner, page, helper, 3);
		}
		
		public static StandardDialog showPageInResizableDialog(Form owner, StandardPage page, PageHelper helper, int buttons)
		{
			StandardDialog dialog = new StandardDialog(owner, page, helper, buttons);
			dialog.addOnClosing(new com.ms.wfc.core.CancelEventHandler(helper.onClosingForDialog));
            // Identical to showPageInDialog except that the border can be resized.
            dialog.setBorderStyle(FormBorderStyle.SIZABLE);
			helper.setDialog(dialog);
            dialog.showThreadedModelessDialog();
			return dialog;
		}
		
		public static void  showPageAsOverlay(Form owner, StandardPage page, int buttons)
		{
			// The page must itself implement IOverlayObserver and the owner must be a
			// StandardBrowser; otherwise these casts throw InvalidCastException.
			StandardOverlay overlay = new StandardOverlay(owner, page, (IOverlayObserver) page, buttons);
			((StandardBrowser) owner).addOverlay(overlay);
			overlay.showOverlay(false);
		}
		public static void  showPageAsOverlay(Form owner, StandardPage page, PageHelper helper, int buttons)
		{
			StandardOverlay overlay = new StandardOverlay(owner, page, helper, buttons);
			helper.setOverlay(overlay);
			// The overlay is registered through setOverlay, but no closing handler is attached, so
			// onClosingForDialog never runs for it.
			overlay.showOverlay(false);
		}
		
		/// <summary>
		/// Runs each time the page's handle is created, which makes the OK button (and the
		/// overlay's OK) reflect the mediator's current state.
		/// </summary>
		private void  onCreateHandleForPage(System.Object sender, com.ms.wfc.core.Event @event)
		{
			// now we want to let all interested parties know
			// that we got a handle so that buttons etc work
			checkDialogOk();
		}
	}
}
