using System;
using System.Runtime.CompilerServices;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Event = com.ms.wfc.core.Event;
using EventHandler = com.ms.wfc.core.EventHandler;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.ui.directX

{
	abstract public partial class GeometryListener : ICopyPasteHandler
	{
		public GeometryListener(GeometryListenerContext context, String actionTextResourceID)
		{
			spaceBallTimer = new Timer();
			// The WFC handlers bind methods by name, so renaming a handler method breaks the
			// binding without any compile error.
			onClickHandler = new EventHandler(this, "onClick");
			onDoubleClickHandler = new EventHandler(this, "onDoubleClicked");
			onGotFocusHandler = new EventHandler(this, "onGotFocus");
			onLostFocusHandler = new EventHandler(this, "onLostFocus");
			onMouseEnterHandler = new EventHandler(this, "onMouseEnter");
			onMouseLeaveHandler = new EventHandler(this, "onMouseLeave");
			onViewChangedHandler = new EventHandler(this, "onViewChanged");
			onKeyDownHandler = new KeyEventHandler(this, "onKeyDown");
			onKeyUpHandler = new KeyEventHandler(this, "onKeyUp");
			onKeyPressHandler = new KeyPressEventHandler(this, "onKeyPress");
			onMouseDownHandler = new MouseEventHandler(this, "onMouseDown");
			onMouseUpHandler = new MouseEventHandler(this, "onMouseUp");
			onMouseMoveHandler = new MouseEventHandler(this, "onMouseMove");
			onMouseWheelHandler = new MouseEventHandler(this, "onMouseWheel");
			onSpaceBallButtonHandler = new SpaceBallController.SpaceBallButtonHandler(this, "onSpaceBallButton");
			onSpaceBallMoveHandler = new SpaceBallController.SpaceBallMoveHandler(this, "onSpaceBallMove");
			onSpaceBallResetHandler = new SpaceBallController.SpaceBallResetHandler(this, "onSpaceBallReset");
			this.context = context;
			this.actionTextResourceID = actionTextResourceID;
		}

		/// <summary>
		/// Kill any active mouse-driven transform.
		/// </summary>
		abstract public void cancel();

		/// <summary>
		/// Cancel left-click drag operation.
		/// </summary>
		abstract public void cancelDragging();

		/// <summary>
		/// Cancel middle-click drag operation.
		/// </summary>
		abstract public void cancelMiddleDragging();

		/// <summary>
		/// User left-clicked the mouse in an empty place.
		/// </summary>
		abstract public void executeClickCommand(int currentX, int currentY);

		/// <summary>
		/// User double-left-clicked the mouse state in an
		/// empty place.
		/// </summary>
		abstract public void executeDoubleClickCommand(int currentX, int currentY);

		/// <summary>
		/// User middle-clicked the mouse.
		/// </summary>
		abstract public void executeMiddleClickCommand(int currentX, int currentY);

		/// <summary>
		/// User right-clicked the mouse.
		/// </summary>
		/// <returns>
		/// True if a command or object context popup menu
		/// was executed.  False if nothing else to do, 
		/// and a context-sensitive popup menu can be honored.
		/// </returns>
		abstract public bool executePopupMenuCommand(int currentX, int currentY);

		/// <summary>
		/// User asking for Properties.
		/// </summary>
		abstract public void executePropertiesCommand(int currentX, int currentY);

		/// <summary>
		/// Make this state active. Called when user switches to
		/// this state from another state.
		/// </summary>
		abstract public void onActivate();

		/// <summary>
		/// Make this state non-active.
		/// </summary>
		abstract public void onDeactivate();

		/// <summary>
		/// User hit escape key -- cancel current operation?
		/// </summary>
		abstract public void onEscape();

		/// <summary>
		/// Temporarily pause this GeometryListener (it got pushed onto the stack).
		/// </summary>
		abstract public void onSuspend();

		/// <summary>
		/// Resume this GeometryListener (it got popped off the stack).
		/// </summary>
		abstract public void onResume();

		/// <summary>
		/// Set the roll-over delay in milliseconds.
		/// </summary>
		abstract public void setRolloverDelay(int delayInMilliseconds);

		/// <summary>
		/// A rank-order precedence modifier key was pressed. This
		/// gets sent on to all views whenever ALT changes state.
		/// </summary>
		abstract public void startAlting();
    
		/// <summary>
		/// A rank-order precedence modifier key was pressed. This
		/// gets sent on to all views whenever CONTROL changes state.
		/// </summary>
		abstract public void startControlling();

		/// <summary>
		/// The user started a left-drag operation.
		/// </summary>
		abstract public void startDragging(int currentX, int currentY);

		/// <summary>
		/// The user started a middle-drag operation.
		/// </summary>
		abstract public void startMiddleDragging(int currentX, int currentY);
    
		/// <summary>
		/// A rank-order precedence modifier key was pressed. This
		/// gets sent on to all views whenever SHIFT changes state.
		/// </summary>
		abstract public void startShifting();
    
		/// <summary>
		/// A rank-order precedence modifier key was released. This
		/// gets sent on to all views whenever ALT changes state.
		/// </summary>
		abstract public void stopAlting();
    
		/// <summary>
		/// A rank-order precedence modifier key was released. This
		/// gets sent on to all views whenever CONTROL changes state.
		/// </summary>
		abstract public void stopControlling();

		/// <summary>
		/// The user finished a left-drag operation.
		/// </summary>
		abstract public void stopDragging(int currentX, int currentY);

		/// <summary>
		/// The user finished a middle-drag operation.
		/// </summary>
		abstract public void stopMiddleDragging(int currentX, int currentY);
    
		/// <summary>
		/// A rank-order precedence modifier key was released. This
		/// gets sent on to all views whenever SHIFT changes state.
		/// </summary>
		abstract public void stopShifting();
    
		/// <summary>
		/// Some condition was detected which may merit updating the 
		/// internal camera state of this GeometryListener.
		/// </summary>
		abstract public void updateCamera();
    
		/// <summary>
		/// The user dragged the mouse. Used when we're moving / rotating
		/// stuff via dragging.
		/// </summary>
		abstract public void updateDragLocation(int currentX, int currentY);
    
		/// <summary>
		/// The user middle-dragged the mouse. Used when we're moving / rotating
		/// stuff via dragging.
		/// </summary>
		abstract public void updateMiddleDragLocation(int currentX, int currentY);
   
		/// <summary>
		/// The user is moving the mouse (no buttons active). This can
		/// be used to highlight what the mouse is closest to.
		/// </summary>
		abstract public void updateMoveLocation(int currentX, int currentY);
    
		/// <summary>
		/// The user turned the mouse pivot wheel. This can be used to 
		/// change the zoom factor and toward/away for some geometry listeners.
		/// </summary>
		abstract public void wheelRoll(double delta);

		/// <summary>
		/// The user turned the mouse pivot wheel while the mouse was also moving.
		/// This is usually only called from windows that have native mouse wheel
		/// support.  Otherwise a separate onMouseMove event is generated.
		/// currentX -- the X location of the mouse when the mouse wheel was turned.
		/// currentY -- the Y location of the mouse when the mouse wheel was turned.
		/// </summary>
		abstract public void wheelRoll(double delta, int currentX, int currentY);

		virtual public bool canCut()
		{
			return false;
		}

		virtual public bool canCopy()
		{
			return false;
		}

		virtual public bool canPaste()
		{
			return false;
		}

		virtual public bool canUseDefaultCopy()
		{
			return true;
		}

		virtual public bool canUseDefaultPaste()
		{
			return true;
		}

		virtual public Pair getCopyData(bool cutExisting)
		{
			return new Pair();
		}

		virtual public String getPasteFormat()
		{
			return "";
		}

		virtual public void pasteObjects(String format, Object clipboardObject)
		{
		}

		public void activate() 
		{
			// This is a fresh activation: the previous listener's drag state is not carried over.
			activate(false, true);
		}

		public void activateLikeLast(bool wasDragging) 
		{
			activate(true, wasDragging);
		}

		/// <summary>
		/// Does nothing when the context has no default listener.
		/// </summary>
		public void activateDefault()
		{
			GeometryListener gl = context.getDefaultListener();

			if (gl != null)
				gl.activate();
		}

		/// <summary>
		/// Called after a button is dispatched that hands control over
		/// to a different geometry listener.  The new listener will eventually
		/// call this method to reactivate this listener.
		/// </summary>
		public void activateLast()
		{
			activateLast(false);
		}

		public void activateLast(bool clearViewport)
		{
			// With nothing below to return to, fall back to the context's default listener, if it
			// has one.
			if (lastListener == null)
				activateDefault();
			else if (!stacked)
				lastListener.activate();
			else
			{
				// Deactivate first so this listener's mouse, spacing and transform state is closed
				// out before the suspended listener becomes current again.
				deactivate();
				context.setCurrentListener(lastListener, clearViewport);	
				// Pass the click-enable state back so a press that began under this listener
				// doesn't fire a click in the resumed one.
				lastListener.enableClicks = enableClicks;
				lastListener.onResume();
				stacked = false;
			}
		}

		/// <summary>
		/// This method is called to deactivate this listener, and get back to some
		/// place where nothing is selected and no state is active.
		/// </summary>
		public void deactivate()
		{
			// Skip everything when this listener is not current or the canvas has no window
			// handle. The stop handlers and onDeactivate then never run.
			if (isActive() && context.getActiveCanvas().getHandleCreated())
			{
				processStopLeftMousing();
				processStopMiddleMousing();
				processStopRightMousing();
				processStopSpacing();
				processStopTransforming();

				// The timer is disposed and set to null here, and activate creates a new one. A
				// move event that arrives before the next activate would find it null.
				if (spaceBallTimer != null)
				{
					if (spaceBallTimer.getEnabled()) spaceBallTimer.setEnabled(false);
					spaceBallTimer.removeOnTimer(new EventHandler(this, "onSpaceBallTimerExpired"));
					spaceBallTimer.dispose();
                    spaceBallTimer = null;
				}
			
				onDeactivate();
				context.resetCurrentListener();
			}
		}

		virtual public String getActionTextResourceID()
		{
			// A non-null override replaces the resource id given to the constructor. Set it to
			// null to go back to that id.
			return actionTextResourceIDOverride == null ? actionTextResourceID : actionTextResourceIDOverride;
		}

		public GeometryCanvas getActiveCanvas()
		{
			return context.getActiveCanvas();
		}

		public int getCurrentX()
		{
			return currentX;
		}

		public int getCurrentY()
		{
			return currentY;
		}

		public int getLastKeyDown()
		{
			return lastKeyDown;
		}

		/// <summary>
		/// Get the screen location where the chording started (screen
		/// location where the user pressed the right mouse button).
		/// </summary>
		public Point getChordStartLocation()
		{
			return new Point(chordStartX, chordStartY);
		}

		/// <summary>
		/// Get the last known screen location the mouse.
		/// </summary>
		public Point getCurrentLocation()
		{
			return new Point(currentX, currentY);
		}

		/// <summary>
		/// Convenience method -- handy when chording, where you need to
		/// track where the drag started.
		/// </summary>
		public Point getDragStartLocation()
		{
			return new Point(dragStartX, dragStartY);
		}

		public GeometryCanvas getLastCanvas()
		{
			return context.getLastCanvas();
		}

		/// <summary>
		/// Which screen location was the mouse in last time we checked?
		/// </summary>
		public Point getLastLocation()
		{
			return new Point(lastX, lastY);
		}

		/// <summary>
		/// Synchronized locks this instance while it reads the canvas from the context.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		virtual public Object getSynchronizer()
		{
			return context.getActiveCanvas();
		}

		virtual public GeometryListener getStackedListener()
		{
			if (isStacked())
				return getLastListener();
			else
				return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		virtual public void invalidateAllCanvases()
		{
			context.invalidateAllCanvases();
		}

		public bool isActive()
		{
			return (context.getCurrentListener() == this);
		}

		public bool isAlting()
		{
			return ((Control.getModifierKeys() & Keys.ALT) == Keys.ALT);
		}

		public bool isChording()
		{
			return chording;
		}

		public bool isControlling()
		{
			return ((Control.getModifierKeys() & Keys.CONTROL) == Keys.CONTROL);
		}

		public bool isDragging()
		{
			return dragging;
		}

		public bool isMiddleDragging()
		{
			return middleDragging;
		}

		public bool isShifting()
		{
			return ((Control.getModifierKeys() & Keys.SHIFT) == Keys.SHIFT);
		}

		virtual public bool isStackable()
		{
			return false;
		}

		virtual public bool isRightMousing()
		{
			return rightMousing;
		}

		virtual public bool canDeleteObject()
		{
			return false;
		}

		virtual public bool canStack(GeometryListener newListener) 
		{
			// By default a listener only accepts another on top when it is not stackable itself,
			// so stackable listeners don't nest.
			return (!isStackable());
		}

		virtual public bool canZoomToFit()
		{
			return true;
		}

		public bool isStacked()
		{
			// Stacked counts only while this listener is the current one.
			return isActive() && stacked;
		}

		virtual public void onUpdateZoom()
		{
		}

		/// <summary>
		/// Called by the context when the listener is set on a canvas, after its handlers are added.
		/// </summary>
		virtual public void addCanvas(GeometryCanvas canvas, bool clearViewport)
		{
			addCanvas(canvas);
		}

		virtual public void addCanvas(GeometryCanvas canvas)
		{
		}

		/// <summary>
		/// The view commands show themselves checked while the current listener is theirs.
		/// </summary>
		virtual public bool isZooming()
		{
			return false;
		}

		virtual public bool isPanning()
		{
			return false;
		}

		virtual public bool isRotating()
		{
			return false;
		}

		virtual public bool isRotatingPart()
		{
			return false;
		}

		virtual public bool isMeasuring()
		{
			return false;
		}

		/// <summary>
		/// Visit all the canvases known by this GeometryListenerContext.
		/// </summary>
		public void processAllCanvases(GeometryCanvasFunction function)
		{
			context.processAllCanvases(function);
		}

		public void setActionTextResourceIDOverride(String actionTextResourceIDOverride)
		{
			this.actionTextResourceIDOverride = actionTextResourceIDOverride;
		}

		public void setActiveCanvas(GeometryCanvas canvas)
		{
			context.setActiveCanvas(canvas);
		}

		protected bool canChord()
		{
			return !blockChording;
		}

		/// <summary>
		/// Decoupled method for getting the last listener so that
		/// it can be called from inner classes.
		/// </summary>
		protected internal GeometryListener getLastListener()
		{
			return lastListener;
		}

		/// <summary>
		/// Called by subclasses to see if they have handled the event.
		/// If true is returned, then the subclass will not handle any
		/// other keyboard commands.
		/// If false is returned, then further key commands will be processed.
		/// </summary>
		virtual protected bool handleKeyDown(KeyEvent e)
		{
			return false;
		}

		/// <summary>
		/// Called by subclasses to see if they have handled the event.
		/// If true is returned, then the subclass will not handle any
		/// other keyboard commands.
		/// If false is returned, then further key commands will be processed.
		/// </summary>
		virtual protected bool handleKeyUp(KeyEvent e)
		{
			return false;
		}

		virtual protected void onActiveCanvasChanged()
		{
		}

		/// <summary>
		/// User left-clicked the mouse. Used when we're using mouse clicks
		/// to do single point moves, adds or inserts.
		/// </summary>
		virtual protected void processClickCommand()
		{
			processClickCommand(false);
		}

		/// <summary>
		/// User left-clicked the mouse. Used when we're using mouse clicks
		/// to do single point moves, adds or inserts.
		/// </summary>
		virtual protected void processClickCommand(bool onKeyPress)
		{
			// While dragging, the release ends a drag and must not also run a click command.
			if (!dragging) executeClickCommand(currentX, currentY);
		}

		/// <summary>
		/// User left-double-clicked the mouse (two obvious mouse clicks in a row).
		/// </summary>
		virtual protected void processDoubleClickCommand()
		{
			processDoubleClickCommand(false);
		}

		/// <summary>
		/// User left-double-clicked the mouse (two obvious mouse clicks in a row).
		/// </summary>
		virtual protected void processDoubleClickCommand(bool onKeyPress)
		{
			if (!dragging) executeDoubleClickCommand(currentX, currentY);
		}

		protected void setChordingAbility(bool enabled)
		{
			blockChording = !enabled;
		}

		/// <summary>
		/// Record that the mouse just started a chording operation.
		/// </summary>
		virtual protected void startChording(int currentX, int currentY)
		{
		}

		/// <summary>
		/// User started using the spaceball to change the view.
		/// </summary>
		virtual protected void startTransforming()
		{
		}

		/// <summary>
		/// User is using the spaceball to change the view. This method is called
		/// when all spaceball motion stops for a period of time.
		/// </summary>
		virtual protected void stopTransforming()
		{
		}

		/// <summary>
		/// User is using the spaceball to change the view.
		/// </summary>
		virtual protected void updateTransform(SpaceBallController.SpaceBallEvent e)
		{
		}

		/// <summary>
		/// User clicked the mouse button for the SpaceBall.
		/// </summary>
		virtual protected void executeSpaceBallButtonClick(SpaceBallController.SpaceBallEvent e)
		{
            // Button id -1 and 31 do nothing. 30 opens the controller settings dialog and 0 zeroes
            // the controller.
            switch (e.getButtonID())
            {
                case -1:
                    //ignore do nothing
                    break;

                case 30:
                    //open and display the dialog settings
                    e.setDialogVisible(true);
                    
                    break;

                case 0:
					
                    //Zero the controller
                    e.zeroController();

                    break;

                case 31:
                    break;

            }  //switch

		}

		/// <summary>
		/// Stop recording the location of a mouse-initiated chording (right
		/// mouse button used to rotate or pan).
		/// </summary>
		virtual protected void stopChording(int currentX, int currentY)
		{
		}

		/// <summary>
		/// See if the mouse chording might have effected any state or cursor.
		/// </summary>
		virtual protected void updateChordLocation(int currentX, int currentY)
		{
		}

		/// <summary>
		/// User just dragged the mouse.  They might want their
		/// selected stuff to update...
		/// This is called after the left-drag operation stops.
		/// </summary>
		virtual protected bool updateMoveAfterDrag()
		{
			return true;
		}

		virtual protected internal void removeHandlers(GeometryCanvas canvas)
		{
			canvas.removeOnClick(onClickHandler);
			canvas.removeOnDoubleClick(onDoubleClickHandler);
			canvas.removeOnGotFocus(onGotFocusHandler);
			canvas.removeOnKeyDown(onKeyDownHandler);
			canvas.removeOnKeyUp(onKeyUpHandler);
			canvas.removeOnKeyPress(onKeyPressHandler);
			canvas.removeOnLostFocus(onLostFocusHandler);
			canvas.removeOnMouseDown(onMouseDownHandler);
			canvas.removeOnMouseEnter(onMouseEnterHandler);
			canvas.removeOnMouseLeave(onMouseLeaveHandler);
			canvas.removeOnMouseMove(onMouseMoveHandler);
			canvas.removeOnMouseUp(onMouseUpHandler);
			canvas.removeOnMouseWheel(onMouseWheelHandler);
			canvas.removeOnViewChanged(onViewChangedHandler);

			Sequence initialized = canvas.getInitializedControllers();
			ForwardIterator it = initialized.start();

			while (it.hasMoreElements()) 
			{
				Object obj = it.nextElement();

				// Only spaceball controllers that report available get the spaceball handlers.
				// removeHandlers uses the same check, so the adds and removes match.
				if (obj is SpaceBallController) 
				{
					SpaceBallController sbc = (SpaceBallController)obj;

					if (sbc.isControllerAvailable()) 
					{
                        
                        sbc.removeOnSpaceBallButton(onSpaceBallButtonHandler);
                        sbc.removeOnSpaceBallMove(onSpaceBallMoveHandler);
                        sbc.removeOnSpaceBallReset(onSpaceBallResetHandler);

                    } //is space ball available
				} //end object is space ball
			}
		}

		virtual protected internal void addHandlers(GeometryCanvas canvas)
		{
			canvas.addOnClick(onClickHandler);
			canvas.addOnDoubleClick(onDoubleClickHandler);
			canvas.addOnGotFocus(onGotFocusHandler);
			canvas.addOnKeyDown(onKeyDownHandler);
			canvas.addOnKeyUp(onKeyUpHandler);
			canvas.addOnKeyPress(onKeyPressHandler);
			canvas.addOnLostFocus(onLostFocusHandler);
			canvas.addOnMouseDown(onMouseDownHandler);
			canvas.addOnMouseEnter(onMouseEnterHandler);
			canvas.addOnMouseLeave(onMouseLeaveHandler);
			canvas.addOnMouseMove(onMouseMoveHandler);
			canvas.addOnMouseUp(onMouseUpHandler);
			canvas.addOnViewChanged(onViewChangedHandler);

			// Wheel events are only subscribed when the system reports native wheel support.
			// removeHandlers removes them either way.
			if (SystemInformation.getNativeMouseWheelSupport())
				canvas.addOnMouseWheel(onMouseWheelHandler);


			Sequence initialized = canvas.getInitializedControllers();
			ForwardIterator it = initialized.start();

			while (it.hasMoreElements()) 
			{
				Object obj = it.nextElement();

				if (obj is SpaceBallController) 
				{
					SpaceBallController sbc = (SpaceBallController)obj;

					if (sbc.isControllerAvailable()) 
					{
                        
                        sbc.addOnSpaceBallButton(onSpaceBallButtonHandler);
                        sbc.addOnSpaceBallMove(onSpaceBallMoveHandler);
                        sbc.addOnSpaceBallReset(onSpaceBallResetHandler);

                    } //is space ball available
				} //end object is space ball
			}
		}

		virtual protected internal void updateActiveCanvas()
		{
			onActiveCanvasChanged();
		}

		virtual public void checkCurrentLocation(int currentX, int currentY)
		{
			checkCurrentLocation(currentX, currentY, false);
		}

		/// <summary>
		/// Takes the pointer to (currentX, currentY): a held left button (or spacebar) or middle button
		/// that has moved more than MINIMUM_DRAG_DISTANCE from where it went down starts a drag, a
		/// right button during a drag starts a chord, and the chord, drag, middle drag or plain move
		/// is then updated. Nothing happens when the pointer did not move, unless forced.
		/// </summary>
		virtual public void checkCurrentLocation(int currentX, int currentY, bool force)
		{
			GeometryListener me = this;

			if (!force && currentX == this.currentX && currentY == this.currentY)
				return;

			this.currentX = currentX;
			this.currentY = currentY;

			checkModifierKeys();

			bool moved = Math.Abs(currentX - lastX) > MINIMUM_DRAG_DISTANCE || Math.Abs(currentY - lastY) > MINIMUM_DRAG_DISTANCE;

			if ((leftMousing || spacing) && moved)
				me.processStartDragging();

			if (middleMousing && !dragging && moved)
				me.processStartMiddleDragging();

			if (rightMousing && dragging)
				me.processStartChording();

			if (chording)
				updateChordLocation(currentX, currentY);
			else if (dragging)
				updateDragLocation(currentX, currentY);
			else if (middleDragging)
				updateMiddleDragLocation(currentX, currentY);
			else
				updateMoveLocation(currentX, currentY);

			// While no button is down the start point follows the pointer, so a press starts from
			// where it went down.
			if (!leftMousing && !middleMousing && !rightMousing && !spacing)
			{
				lastX = currentX;
				lastY = currentY;
			}
		}

		/// <summary>The thread that keeps the active canvas drawing while the scene is turned (startRendering), or null.</summary>
		private java.lang.Thread renderingThread;

		public java.lang.Thread getRenderingThread()
		{
			return renderingThread;
		}

		/// <summary>Starts a thread that redraws the active canvas about 30 times a second until stopRendering.</summary>
		public void startRendering()
		{
			renderingThread = new RenderingThread(getActiveCanvas());
			renderingThread.setDaemon(true);
			renderingThread.start();
		}

		public void stopRendering()
		{
			java.lang.Thread thread = renderingThread;
			if (thread != null)
			{
				thread.interrupt();
				thread.join();
			}
		}

		/// <summary>Redraws the canvas until interrupted; scene changes lock on the thread so they fall between two frames.</summary>
		private class RenderingThread : java.lang.Thread
		{
			private readonly GeometryCanvas canvas;

			public RenderingThread(GeometryCanvas canvas)
			{
				this.canvas = canvas;
			}

			public override void run()
			{
				try
				{
					while (!isInterrupted())
					{
						lock (this)
						{
							canvas.invalidate();
						}
						java.lang.Thread.sleep(33);
					}
				}
				catch (java.lang.InterruptedException)
				{
				}
			}
		}

		virtual public void checkKeyLocation(int deltaX, int deltaY)
		{
			// Move the system cursor and the tracked location by the same offset, so arrow-key
			// nudges and the pointer stay together.
			Point p = Cursor.getPosition();
			Cursor.setPosition(new Point(p.x + deltaX, p.y + deltaY));

			checkCurrentLocation(currentX + deltaX, currentY + deltaY);
		}

		private void activate(bool resume, bool wasDragging)
		{
			if (!isActive())
			{
				GeometryListener current;
                
				// Unwind stacked listeners until the top one can host this listener or none is
				// stacked. Each activateLast pops one level, so the loop ends when the stack is
				// empty or a host is found.
				for (;;)
				{
					current = context.getCurrentListener();

					// activateLast on a stacked listener may re-activate this one further down, so
					// return once it has become current.
					if (this == current && isActive())
						return;
					else if (current == null || !current.stacked)
						break;
					else if (isStackable() && current.canStack(this))
						break;
					else
						current.activateLast();
				}

				lastListener = context.getCurrentListener();
				
				// A stackable listener stacks on any current listener. The current one is
				// suspended, not deactivated, so it keeps its own state and can resume later
				// through activateLast.
				bool stack = stacked = isStackable() && (lastListener != null);

				if (stack)
				{
					lastListener.onSuspend();
					context.resetCurrentListener();
					enableClicks = lastListener.enableClicks;
				}
				else if (lastListener != null)
				{
					// Read the coordinates before deactivate, because the old listener's state may
					// change during its shutdown.
					int lastListenerX = lastListener.lastX;
					int lastListenerY = lastListener.lastY;
					
					lastListener.deactivate();
					enableClicks = lastListener.enableClicks;

					// activateLikeLast passes resume as true, so a left drag in progress carries
					// on under this listener without a new mouse-down.
					if (resume)
					{
						dragging = wasDragging;
						leftMousing = wasDragging;
						lastX = lastListenerX;
						lastY = lastListenerY;
					}
				}

				if (spaceBallTimer == null)
				{
					spaceBallTimer = new Timer();
					spaceBallTimer.setInterval(500/*milliseconds*/);
				}

				onActivate();
				context.setCurrentListener(this);
			}
		}

		/// <summary>
		/// Check for changes in modifier keys.
		/// </summary>
		private void checkModifierKeys()
		{
			// Each modifier is compared with its cached flag so start and stop fire only on a real
			// change, including changes missed while focus was elsewhere.
			if (!ctrl && isControlling())
				processStartControlling();

			if (ctrl && !isControlling())
				processStopControlling();

			if (!alt && isAlting())
				processStartAlting();

			if (alt && !isAlting())
				processStopAlting();
			
			if (!shift && isShifting())
				processStartShifting();
			
			if (shift && !isShifting())
				processStopShifting();
		}

		private void checkMouseLocation(MouseEvent e)
		{
			checkCurrentLocation(e.x, e.y);
		}

		private void onClick(Object sender, Event e)
		{
			GeometryListener me = this;

			GeometryCanvas canvas = (GeometryCanvas) sender;
				
			if (canvas != null)
			{
				context.setLastCanvas(canvas);
					
				if (enableClicks) 
				{
					if (lastButton == MouseButton.RIGHT)
						me.processPopupMenuCommand();
					else if (lastButton == MouseButton.MIDDLE)
						me.processMiddleClickCommand();
					else if (lastButton == MouseButton.LEFT)
						processClickCommand();
				}
			}		
		}

		private void onDoubleClicked(Object sender, Event e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;

			if (canvas != null)
			{	
				context.setLastCanvas(canvas);

				if (enableClicks && lastButton == MouseButton.LEFT) 
					processDoubleClickCommand();							
			}
		}

		private void onGotFocus(Object sender, Event e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;

			if (canvas != null)
			{
				context.setLastCanvas(canvas);					
			}		
		}

		private void onKeyDown(Object sender, KeyEvent e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);

				if (!handleKeyDown(e))
				{
					switch (e.keyData) 
					{
						case Keys.SPACE:
							processStartSpacing();
							break;

						case Keys.CONTROLKEY:
							processStartControlling();
							break;

						default:
							// Only a new key, not an auto-repeat of the same key, updates the
							// location, because lastKeyDown holds the key code until key-up.
							if (getLastKeyDown() != e.keyData)
								checkCurrentLocation(getCurrentX(), getCurrentY(), false);
							break;
					}
				}
						
				lastKeyDown = e.keyData;
			}
		}

		private void onKeyPress(Object sender, KeyPressEvent e)
		{
			GeometryListener me = this;

			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
				
				// Alt pressed during a spacebar drag ends the spacing before the key is handled.
				if (spacing && me.isAlting())
					me.processStopSpacing();

				char c = e.getKeyChar();

				switch(c)
				{
					// Enter stands in for a mouse click at the current location. Click and double
					// click are sent together, and each handler checks the drag state on its own.
					case '\r': // CR, ENTER

					// This might happen quickly, so we send click and double
					// click right away.
					
						if (me.isControlling() && me.isAlting()) 
						{
							me.processPropertiesCommand();
						}
						else
						{
							processClickCommand(true);
							processDoubleClickCommand(true);
						}
						break;
				}
			}
		}

		private void onKeyUp(Object sender, KeyEvent e)
		{
			GeometryListener me = this;

			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
				
				if (!handleKeyUp(e))
				{
					switch (e.getKeyCode()) 
					{
						case Keys.SPACE:
							me.processStopSpacing();
							break;
					
						case Keys.ESCAPE:
							me.processCancelDragging();
							me.processCancelMiddleDragging();
							onEscape();
							break;
					
						case Keys.CONTROLKEY:
							processStopControlling();
							break;

							// F10
						case Keys.F10:
						{
							if (chording)
								me.processStopChording();
							else if (me.isShifting())
								me.processPopupMenuCommand();
						}
							break;
						
						// Context Menu
						case Keys.APPS:
							me.processPopupMenuCommand();
							break;

						default:
							checkCurrentLocation(currentX, currentY, true);
							break;
					}
				}

				// Clearing the key on release lets the next press of the same key count as new in
				// onKeyDown.
				lastKeyDown = 0;
			}
		}

		private void onLostFocus(Object sender, Event e) 
		{
			GeometryListener me = this;
			me.processCancelDragging();
			me.processCancelMiddleDragging();
			me.processStopSpacing();

			// Focus loss ends drags and spacing so no button state outlives the window losing
			// input.
			lastLeftMousing = false;
			lastRightMousing = false;
			lastMiddleMousing = false;
		}

		private void onMouseDown(Object sender, MouseEvent e)
		{
			GeometryListener me = this;
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);

				// Clicks are only allowed when the press starts with no other button held, so
				// pressing a second button never turns into a click.
				enableClicks = (!leftMousing && !rightMousing && !middleMousing);

				// If more than one click comes in really fast, treat it as one.
				if (e.clicks <= 1)
				{
					// Keep the popup flag from the previous press and clear it for the new one.
					lastPopupMenuing = popupMenuing;
					popupMenuing = false;

					if (!leftMousing && e.button == MouseButton.LEFT)
						me.processStartLeftMousing();

					if (!rightMousing && e.button == MouseButton.RIGHT)
						me.processStartRightMousing();

					if (!middleMousing && e.button == MouseButton.MIDDLE)
						me.processStartMiddleMousing();

					me.checkMouseLocation(e);
				}
			}
		}

		private void onMouseEnter(Object sender, Event e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
			}
		}

		private void onMouseLeave(Object sender, Event e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
			}
		}

		private void onMouseMove(Object sender, MouseEvent e)
		{
			GeometryListener me = this;
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);				
				me.checkMouseLocation(e);
			}
		}

		private void onMouseUp(Object sender, MouseEvent e)
		{
			GeometryListener me = this;
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
				
				me.checkMouseLocation(e);

				// onClick and onDoubleClicked decide which command to run from the button saved
				// here, so mouse-up must reach this line before the click event arrives.
				lastButton = e.button;

				if (lastButton == MouseButton.LEFT)
					me.processStopLeftMousing();

				if (lastButton == MouseButton.RIGHT)
					me.processStopRightMousing();

				if (lastButton == MouseButton.MIDDLE)
					me.processStopMiddleMousing();
			}		
		}

		private void onSpaceBallButton(Object sender, SpaceBallController.SpaceBallEvent e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{	
				context.setLastCanvas(canvas);
				executeSpaceBallButtonClick(e);
			}		
		}
		
		private void onSpaceBallMove(Object sender, SpaceBallController.SpaceBallEvent e)
		{
			GeometryListener me = this;
			GeometryCanvas canvas = (GeometryCanvas) sender;
			
			if (canvas != null)
			{							
				// Each move restarts the timer, so the transform only stops after 500 ms with no
				// spaceball motion, when onSpaceBallTimerExpired runs.
				if (spaceBallTimer.getEnabled())
					spaceBallTimer.setEnabled(false);

				me.processStartTransforming();

				context.setLastCanvas(canvas);				

				updateTransform(e);

				//Start the Space Ball Timer
				spaceBallTimer.setEnabled(true);
				// Any earlier handler is removed before the new one is added, so only one stays
				// attached for deactivate to remove.
				spaceBallTimer.removeOnTimer(new EventHandler(this, "onSpaceBallTimerExpired"));
				spaceBallTimer.addOnTimer(new EventHandler(this, "onSpaceBallTimerExpired"));
			}		
		}

		private void onSpaceBallTimerExpired(Object sender, Event e)
		{
			GeometryListener me = this;

			// The timer can fire after this listener has lost control or the canvas is gone. In
			// that case the transform is not stopped, but the timer is still turned off.
			if (me.isActive() && me.getActiveCanvas().getHandleCreated())
			{
				//Stop SpaceBall Transform
				me.processStopTransforming();
			}

			//Turn off Space Ball Timer
			spaceBallTimer.setEnabled(false);
		}

		private void onSpaceBallReset(Object sender, SpaceBallController.SpaceBallEvent e)
		{
			GeometryListener me = this;
			GeometryCanvas canvas = (GeometryCanvas) sender;

			if (canvas != null)
			{							
				context.setLastCanvas(canvas);				
				me.processStopTransforming();
			}
		}

		private void onMouseWheel(Object sender, MouseEvent e)
		{
			GeometryCanvas canvas = (GeometryCanvas) sender;

			if (canvas != null)
			{	
				context.setLastCanvas(canvas);				
				// The wheel delta becomes a multiplicative factor around 1: a delta of 120 gives
				// 0.88 and a delta of -120 gives 1.12. A delta of 1000 or more gives zero or a
				// negative factor.
				wheelRoll(1d - (e.delta/1000d), currentX, currentY);
			}			
		}

		private void onViewChanged(Object sender, Event e)
		{
			// Pass view changes down to the suspended listener so its camera state stays current
			// while another listener sits on top.
			if (isStacked())
				lastListener.onViewChanged(sender, e);

			updateCamera();
		}

		private void processCancel()
		{
			cancel();
		}

		private void processCancelDragging()
		{
			GeometryListener me = this;

			if (dragging)
			{
				// End chording before clearing dragging, because processStartChording only works
				// while dragging is set.
				me.processStopChording();
	
				dragging = false;
				// Block further drag starts until the next left press or spacebar press clears the
				// block.
				blockDragging = true;

				cancelDragging();
				
				lastX = currentX;
				lastY = currentY;

				updateMoveLocation(currentX, currentY);
			}
		}
		
		private void processCancelMiddleDragging()
		{
			GeometryListener me = this;

			if (middleDragging)
			{
				me.processStopMiddleDragging();
	
				middleDragging = false;

				cancelMiddleDragging();
				
				lastX = currentX;
				lastY = currentY;
			}
		}
			
		private void processMiddleClickCommand()
		{
			if (!dragging) executeMiddleClickCommand(currentX, currentY);
		}

		private void processPopupMenuCommand()
		{
			if (!dragging)
			{
				// When this listener shows no menu and it is stacked, the suspended listener below
				// gets the chance to show its menu.
				if (!executePopupMenuCommand(currentX, currentY))

					// Call the lasts listeners popup menu command method, if
					// we are in the middle of a stacked listener set up...
					if (stacked)
						lastListener.executePopupMenuCommand(currentX, currentY);

				popupMenuing = true;
			}
		}
		
		private void processPropertiesCommand()
		{
			if (!dragging)
				executePropertiesCommand(currentX, currentY);
		}

		virtual protected void processStartAlting()
		{
			// The flag and the live key state must disagree, so repeated key-down events call
			// startAlting only once per press.
			if (!alt && isAlting()) 
			{
				alt = true;
				startAlting();
			}
		}

		virtual protected void processStartControlling()
		{
			if (!ctrl && isControlling()) 
			{
				ctrl = true;
				startControlling();
			}
		}

		virtual protected void processStartShifting()
		{
			if (!shift && isShifting())
			{
				shift = true;
				startShifting();
			}
		}

		private void processStartChording()
		{		
			if (dragging && !chording && !blockChording) 
			{
				chording = true;
				// The chord start point is saved before startChording runs, so
				// getChordStartLocation is already valid inside it.
				startChording(chordStartX = currentX, chordStartY = currentY);
			}
		}
			
		/// <summary>
		/// The drag start point is saved in dragStartX/Y before startDragging runs, so
		/// getDragStartLocation is already valid inside it.
		/// </summary>
		private void processStartDragging()
		{		
			if (!dragging && !blockDragging) 
			{
				dragging = true;
				enableClicks = false;
				startDragging(dragStartX = currentX, dragStartY = currentY);
			}
		}

		private void processStartMiddleDragging()
		{		
			if (!middleDragging) 
			{
				middleDragging = true;
				enableClicks = false;
				startMiddleDragging(middleDragStartX = currentX, middleDragStartY = currentY);
			}
		}

		private void processStartLeftMousing()
		{		
			if (!leftMousing) 
			{
				leftMousing = true;

				if (!dragging)
					blockDragging = false;
			}
		}

		private void processStartMiddleMousing()
		{		
			if (!middleMousing) 
				middleMousing = true;
		}

		private void processStartRightMousing()
		{		
			if (!rightMousing) 
				rightMousing = true;
		}

		virtual public void processStartSpacing()
		{		
			if (!spacing) 
			{
				spacing = true;

				if (!dragging)
					blockDragging = false;
			}
		}

		private void processStartTransforming()
		{		
			if (!transforming) 
			{
				transforming = true;
				startTransforming();
			}
		}

		virtual protected void processStopAlting()
		{
			if (alt && !isAlting()) 
			{
				alt = false;
				stopAlting();
			}
		}

		virtual protected void processStopControlling()
		{
			if (ctrl && !isControlling()) 
			{
				ctrl = false;
				stopControlling();
			}
		}

		virtual protected void processStopShifting()
		{
			if (shift && !isShifting())
			{ 
				shift = false;
				stopShifting();
			}
		}

		private void processStopChording()
		{		
			if (chording)
			{
				chording = false;
				stopChording(currentX, currentY);
			}
		}

		private void processStopDragging()
		{		
			GeometryListener me = this;

			if (dragging) 
			{
				me.processStopChording();
				
				dragging = false;
				stopDragging(currentX, currentY);
			}
		}

		private void processStopMiddleDragging()
		{		
			if (middleDragging) 
			{
				middleDragging = false;
				stopMiddleDragging(currentX, currentY);
			}
		}

		private void processStopLeftMousing()
		{
			GeometryListener me = this;

			if (leftMousing)
			{
				leftMousing = false;

				// While the spacebar is held the drag survives the button release.
				// processStopSpacing ends it later.
				if (!spacing)
					me.processStopDragging();

				if (updateMoveAfterDrag())
					updateMoveLocation(currentX, currentY);
			}
		}
		
		private void processStopMiddleMousing()
		{
			GeometryListener me = this;

			if (middleMousing)
				middleMousing = false;

			// Releasing the middle button cancels a middle drag instead of finishing it normally,
			// although the cancel path calls stopMiddleDragging first.
			if (middleDragging)
				me.processCancelMiddleDragging();
		}
	
		private void processStopRightMousing()
		{
			GeometryListener me = this;

			if (rightMousing)
			{
				rightMousing = false;
				me.processStopChording();
			}
		}

		private void processStopSpacing()
		{
			GeometryListener me = this;

			if (spacing) 
			{
				spacing = false;

				// Releasing the spacebar with no left button held ends the drag, or acts as a
				// click if no drag began, so the spacebar works like a left button.
				if (!leftMousing)
				{
					if (dragging)
						me.processStopDragging();
					else
						processClickCommand();
				}
			}
		}

		private void processStopTransforming()
		{		
			if (transforming) 
			{
				transforming = false;
				stopTransforming();
			}
		}

		// How close do I have to drag before I consider it a drag?
		private const int MINIMUM_DRAG_DISTANCE = 4;
        
		private Timer spaceBallTimer;

		internal GeometryListenerContext context;
		private GeometryListener lastListener = null;
        private EventHandler onClickHandler;
        private EventHandler onDoubleClickHandler;
        private EventHandler onGotFocusHandler;
        private EventHandler onLostFocusHandler;
        private EventHandler onMouseEnterHandler;
        private EventHandler onMouseLeaveHandler;
        private EventHandler onViewChangedHandler;
        private KeyEventHandler onKeyDownHandler;
        private KeyEventHandler onKeyUpHandler;
        private KeyPressEventHandler onKeyPressHandler;
        private MouseEventHandler onMouseDownHandler;
        private MouseEventHandler onMouseUpHandler;
        private MouseEventHandler onMouseMoveHandler;
        private MouseEventHandler onMouseWheelHandler;
        private SpaceBallController.SpaceBallButtonHandler onSpaceBallButtonHandler;
        private SpaceBallController.SpaceBallMoveHandler onSpaceBallMoveHandler;
        private SpaceBallController.SpaceBallResetHandler onSpaceBallResetHandler;
		private bool transforming;
		private bool alt = false;
		private bool ctrl = false;
		private bool shift = false;
		private bool chording;
		private bool dragging;
		private bool middleDragging;
		private bool leftMousing;
		private bool middleMousing;
		private bool rightMousing;
		private bool spacing;
		private bool stacked;
		private bool blockDragging;
		private bool blockChording;
		private bool enableClicks;
		private bool popupMenuing;
		private bool lastPopupMenuing;
		
		private bool lastLeftMousing;
		private bool lastMiddleMousing;
		private bool lastRightMousing;

		private int lastKeyDown;
		private int lastButton;

		private int lastX;
		private int lastY;

		private int currentX; 
		private int currentY;

		private int dragStartX;
		private int dragStartY;
		private int chordStartX;
		private int chordStartY;
		private int middleDragStartX;
		private int middleDragStartY;

		private readonly String actionTextResourceID;
		private String actionTextResourceIDOverride;
	}
}
