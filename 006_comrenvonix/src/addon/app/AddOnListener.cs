/*
 * Bridges a scene viewer's mouse, wheel, key, escape and selection events to an add-on's COM
 * command object, which gets first refusal on each one. Every handler calls the matching
 * IRenvonixAddOnCommand method with the coordinates and a button code, and runs the base
 * SceneListener behaviour only when that call returns false or no command is held. Exceptions from
 * either side are wrapped and logged, never rethrown. The command site must be an
 * AddOnCommandSite. onActivate registers its post-render handler and signals OnComplete.
 * onDeactivate reverses this, terminates and releases the command, and asks the site to terminate
 * unless the site has said it is already doing so.
 */
using System;

using com.renvonix.addon.client;
using RenvonixAddOn;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using com.renvonix.ui;

namespace com.renvonix.addon.app
{
	
	public class AddOnListener:SceneListener
	{
		private AddOn addOn;
		/// <summary>
		/// Cleared to null in onDeactivate once the COM object is released; the event handlers and
		/// the selection observer test for null, so from then on events go straight to the base
		/// listener.
		/// </summary>
		private IRenvonixAddOnCommand addOnCommand = null;
		private IADAddOnCommandSite commandSite;
		private StandardBrowser browser = null;
		private Panel tabPanel;
		/// <summary>
		/// Set by the command site through setIsCMDSiteTerminating; while true, onDeactivate does
		/// not call back into the site's internalTerminate.
		/// </summary>
		private bool isCMDSiteTerminating = false;
		private SelectionObserver addOnSelectionObserver;
		/// <summary>
		/// Must run before addSelectionObserver, because that call registers the observer created
		/// here; registering first would pass a null observer.
		/// </summary>
		private void InitBlock()
		{
			addOnSelectionObserver = new AnonymousClassSelectionObserver(this);
		}
		
		/// <summary>
		/// The base listener is built on the site's viewer, so commandSite has to be an
		/// AddOnCommandSite or the cast throws before any field is set.
		/// </summary>
		public AddOnListener(StandardBrowser browser, AddOn addOn, IRenvonixAddOnCommand addOnCommand, IADAddOnCommandSite commandSite, Panel panel, System.String actionTextResourceID):base((ISceneProvider) ((AddOnCommandSite) commandSite).getViewer(), actionTextResourceID)
		{
			InitBlock();
			enableMovement();
			enableRotation();
			enableSelection();
			// Chording must be enabled here for startChording, updateChordLocation and
			// stopChording below to receive two-button gestures.
			setChordingAbility(true);
			enableZoom();
			this.addOn = addOn;
			this.addOnCommand = addOnCommand;
			this.commandSite = commandSite;
			this.browser = browser;			
			tabPanel = panel;
			addSelectionObserver();
		}
		
		/// <summary>
		/// Left empty, so a cancel on this listener reaches neither the add-on command nor the
		/// site; teardown happens only in onDeactivate.
		/// </summary>
		public override void  cancel()
		{
		}
		
		public virtual void  setIsCMDSiteTerminating(bool isCMDSiteTerminating)
		{
			this.isCMDSiteTerminating = isCMDSiteTerminating;
		}
		
		
		/// <summary>
		/// Order matters: the base activation runs first, then the site starts post-render
		/// callbacks, and only then is the add-on told through OnComplete that its command is live.
		/// </summary>
		override
		public void  onActivate()
		{
			base.onActivate();
			((AddOnCommandSite) commandSite).registerPostRenderHandler();
			addOnCommand.OnComplete();
		}
		
		/// <summary>
		/// Hover without a pressed button is reported as ADDON_MB_NONE. A true return from
		/// OnMouseMove means the add-on consumed the event, and the base movement handling is
		/// skipped.
		/// </summary>
		override
		public void  updateMoveLocation(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseMove(currentX, currentY, ADDONMouseButtons.ADDON_MB_NONE);
				}
				if (!isIgnored)
				{
					base.updateMoveLocation(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				// Wrapped into a Throwable only so the application logger can record it; the
				// exception is swallowed and the viewer's event dispatch continues.
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// A left click goes to OnClick with ADDON_MB_LEFT; the middle and right variants below
		/// differ only in the button code.
		/// </summary>
		override
		public void  executeClickCommand(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnClick(currentX, currentY, ADDONMouseButtons.ADDON_MB_LEFT);
				}
				if (!isIgnored)
				{
					base.executeClickCommand(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		public void  executeMiddleClickCommand(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnClick(currentX, currentY, ADDONMouseButtons.ADDON_MB_MIDDLE);
				}
				if (!isIgnored)
				{
					base.executeMiddleClickCommand(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// A right click becomes OnClick with ADDON_MB_RIGHT. The method returns true whether the
		/// add-on or the base handled it, and false only after an exception; the base call's own
		/// result is discarded.
		/// </summary>
		override
		public bool executePopupMenuCommand(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnClick(currentX, currentY, ADDONMouseButtons.ADDON_MB_RIGHT);
				}
				if (!isIgnored)
				{
					base.executePopupMenuCommand(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
				return (false);
			}
			return (true);
		}
		
		
		/// <summary>
		/// OnDoubleClick takes no button code, so the add-on cannot tell which button was
		/// double-clicked.
		/// </summary>
		override
		public void  executeDoubleClickCommand(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnDoubleClick(currentX, currentY);
				}
				if (!isIgnored)
				{
					base.executeDoubleClickCommand(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// A left drag is reported as the sequence OnMouseDown, then OnMouseMove for each update,
		/// then OnMouseUp, all with ADDON_MB_LEFT. The add-on can swallow any single step
		/// independently of the others.
		/// </summary>
		override
		public void  startDragging(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseDown(currentX, currentY, ADDONMouseButtons.ADDON_MB_LEFT);
				}
				if (!isIgnored)
				{
					base.startDragging(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		public void  updateDragLocation(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseMove(currentX, currentY, ADDONMouseButtons.ADDON_MB_LEFT);
				}
				if (!isIgnored)
				{
					base.updateDragLocation(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		public void  stopDragging(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseUp(currentX, currentY, ADDONMouseButtons.ADDON_MB_LEFT);
				}
				if (!isIgnored)
				{
					base.stopDragging(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// Middle drags follow the same down, move, up sequence as left drags, with
		/// ADDON_MB_MIDDLE.
		/// </summary>
		override
		public void  startMiddleDragging(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseDown(currentX, currentY, ADDONMouseButtons.ADDON_MB_MIDDLE);
				}
				if (!isIgnored)
				{
					base.startMiddleDragging(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		public void  updateMiddleDragLocation(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseMove(currentX, currentY, ADDONMouseButtons.ADDON_MB_MIDDLE);
				}
				if (!isIgnored)
				{
					base.updateMiddleDragLocation(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		public void  stopMiddleDragging(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseUp(currentX, currentY, ADDONMouseButtons.ADDON_MB_MIDDLE);
				}
				if (!isIgnored)
				{
					base.stopMiddleDragging(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// Both buttons held together are reported with ADDON_MB_BOTH through the same down, move,
		/// up sequence.
		/// </summary>
		override
		protected void  startChording(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseDown(currentX, currentY, ADDONMouseButtons.ADDON_MB_BOTH);
				}
				if (!isIgnored)
				{
					base.startChording(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		protected void  updateChordLocation(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseMove(currentX, currentY, ADDONMouseButtons.ADDON_MB_BOTH);
				}
				if (!isIgnored)
				{
					base.updateChordLocation(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		override
		protected void  stopChording(int currentX, int currentY)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseUp(currentX, currentY, ADDONMouseButtons.ADDON_MB_BOTH);
				}
				if (!isIgnored)
				{
					base.stopChording(currentX, currentY);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// Returns true when the add-on consumed the key, the base result when it did not, and
		/// false after an exception.
		/// </summary>
		override
		protected bool handleKeyDown(com.ms.wfc.ui.KeyEvent @event)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					// Only the key code is forwarded; the rest of the KeyEvent is not passed to
					// the add-on.
					int keyCode = @event.getKeyCode();
					isIgnored = addOnCommand.OnKeyDown(keyCode);
				}
				if (!isIgnored)
				{
					return(base.handleKeyDown(@event));
				}
				return (true);
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
				return (false);
			}
		}
		
		override
		protected bool handleKeyUp(com.ms.wfc.ui.KeyEvent @event)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					int keyCode = @event.getKeyCode();
					isIgnored = addOnCommand.OnKeyUp(keyCode);
				}
				if (!isIgnored)
				{
					return(base.handleKeyUp(@event));
				}
				return (true);
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
				return (false);
			}
		}
		
		/// <summary>
		/// The wheel delta is passed to OnMouseWheel unchanged, and the base wheelRoll zoom
		/// handling runs only if the add-on declines it.
		/// </summary>
		override
		public void  wheelRoll(double delta)
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnMouseWheel(delta);
				}
				if (!isIgnored)
				{
					base.wheelRoll(delta);
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		
		/// <summary>
		/// Escape goes to OnEscape first, so an add-on can consume it instead of letting the base
		/// listener act on it.
		/// </summary>
		override
		public void  onEscape()
		{
			try
			{
				bool isIgnored = false;
				if (addOnCommand!=null)
				{
					isIgnored = addOnCommand.OnEscape();
				}
				if (!isIgnored)
				{
					base.onEscape();
				}
			}
			catch(System.Exception exception)
			{
				java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(throwable);
			}
		}
		
		/// <summary>
		/// Tears down in reverse of activation: stop post-render callbacks, detach the selection
		/// observer, call OnTerminate, then release the COM reference.
		/// </summary>
		override
		public void  onDeactivate()
		{
			AddOnListener thisListener = this;
			base.onDeactivate();
			((AddOnCommandSite) commandSite).unregisterPostRenderHandler();
			if (addOnCommand!=null)
			{
				thisListener.deleteSelectionObserver();
				addOnCommand.OnTerminate();
				// The reference is released and the field cleared straight after OnTerminate, so
				// no later event or selection notice can reach the released object.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(addOnCommand);
				addOnCommand = null;
			}
			// When the listener itself is ending, it marks the site and then asks it to terminate.
			// When the site started the shutdown and set the flag, this call back into the site is
			// skipped.
			if (!isCMDSiteTerminating)
			{
				((AddOnCommandSite) commandSite).setIsListenerTerminating(true);
				((AddOnCommandSite) commandSite).internalTerminate();
			}
		}
		
		/// <summary>
		/// Looks up the current selection at call time; if there is none, no observer is registered
		/// and the add-on gets no selection notices.
		/// </summary>
		private void addSelectionObserver()
		{
			Selection selection = ((AddOnCommandSite) commandSite).getViewer().getEngineeringContext().getCurrentSelection();
			if (selection!=null)
			{
				selection.addObserver(addOnSelectionObserver);
			}
		}
		
		/// <summary>
		/// Looks up the current selection again and detaches from it; nothing happens when there is
		/// no current selection.
		/// </summary>
		private void deleteSelectionObserver()
		{
			Selection selection = ((AddOnCommandSite) commandSite).getViewer().getEngineeringContext().getCurrentSelection();
			if (selection!=null)
			{
				selection.deleteObserver(addOnSelectionObserver);
			}
		}
		
		/// <summary>
		/// Forwards every change of the observed selection to the add-on's OnSelectionChange.
		/// Errors are logged the same way as in the event handlers.
		/// </summary>
		public class AnonymousClassSelectionObserver:SelectionObserver
		{
			private AddOnListener enclosingInstance;
			
			public AnonymousClassSelectionObserver(AddOnListener enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			public override void  updateSelectionObserver(Selection selection, System.Object argument)
			{
				// After onDeactivate clears the command, notices that still arrive are ignored.
				if (enclosingInstance.addOnCommand!=null)
				{
					try
					{
						enclosingInstance.addOnCommand.OnSelectionChange();
					}
					catch(System.Exception exception)
					{
						java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
						ApplicationContext.logException(throwable);
					}
				}
			}
		}
	}
}
