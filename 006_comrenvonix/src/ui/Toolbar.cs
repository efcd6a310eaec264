/*
 * Lays out and paints a row or column of ToolButtons and separators, and turns mouse input over
 * them into command execution. setButtons fills the buttons sequence from the adapters that are
 * required, and layoutControl places them edge to edge from a one-pixel inset. Mouse moves made
 * with no button held pick focusedButton, which raises rollover and roll-off events and sets the
 * tooltip. onMouseDown copies focusedButton into mouseDownButton. onClick then runs that button's
 * command after refocusing the control recorded in defWndProc. onPaint draws each button into an
 * off-screen bitmap and copies that bitmap to the screen.
 */
namespace com.renvonix.ui {
	using System;
	using System.ComponentModel;
	using com.ms.lang;
	using com.ms.vjsharp.cor;
	using com.ms.wfc.ui;
	using com.ms.wfc.app;
	using com.fenvovio.jgl;
	using com.ms.wfc.win32;
	using com.ms.win32;

	[JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
	public class Toolbar : com.ms.wfc.ui.UserControl, INonLocalizable {
		/// <summary>
		/// Inset of the first button from the top-left corner; it is also the fixed cross-axis
		/// coordinate for every button.
		/// </summary>
		private static int BORDER_OFFSET = 1;
		/// <summary>
		/// Shared by every Separator; the colour is read from the style sheet once, when the class
		/// initialises.
		/// </summary>
		private static Pen SEPARATOR_PEN = new Pen(StyleSheet.getSingleton().getToolbarSeparatorColor(), 0, 5);
		private static com.ms.wfc.ui.Pen WHITE_PEN = new com.ms.wfc.ui.Pen(com.ms.wfc.ui.Color.WHITE, 0, 6);
		private const int SEPARATOR_SIZE = 6;
		private StandardBrowser owner;
		private com.ms.wfc.ui.Form dockingWindow = null;
		/// <summary>
		/// Holds ToolButtons and Separators in display order; layout, hit testing and painting all
		/// walk it front to back.
		/// </summary>
		private com.fenvovio.jgl.Sequence buttons = new com.fenvovio.jgl.Array();
		/// <summary>
		/// Full adapter array as passed in, where null entries stand for separators.
		/// </summary>
		private ToolbarCommandAdapter[] adapters = null;
		private RenvonixToolTip tooltip = null;
		private ToolbarCommandAdapterEventHandler buttonRollover = null;
		private ToolbarCommandAdapterEventHandler buttonRollOff = null;
		/// <summary>
		/// Button under the pointer; it changes only through setFocusedButton.
		/// </summary>
		private ToolButton focusedButton = null;
		/// <summary>
		/// Copied from focusedButton on mouse down; onClick executes its command, and onMouseUp or
		/// onMouseLeave can clear it first.
		/// </summary>
		private ToolButton mouseDownButton = null;
		private bool tooltipsActive = false;
		/// <summary>
		/// Control received with message 7 in defWndProc; onClick refocuses it before running a
		/// command, and onLostFocus clears it.
		/// </summary>
		private com.ms.wfc.ui.Control lastControl = null;
		private string uniqueToolbarID = null;

		public Toolbar(StandardBrowser owner) {
			// The handler is bound by method name; dispose removes one built from the same name.
			com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "repaintToolbar"));
			setStyle(ControlStyle.USERPAINT, true);
			setBackColor(StyleSheet.getSingleton().getToolbarColor());
			this.owner = owner;
		}

		/// <summary>
		/// The chained constructor runs first, so the handler and back colour are in place before
		/// the buttons are laid out.
		/// </summary>
		public Toolbar(StandardBrowser owner, ToolbarCommandAdapter[] adapters) : this(owner) {
			this.adapters = adapters;
			setButtons(adapters);
		}

		/// <summary>
		/// A null adapter stands for a separator; otherwise the adapter's button is appended and
		/// given this toolbar.
		/// </summary>
		public virtual void addButton(ToolbarCommandAdapter adapter) {
			if (adapter == null) {
                buttons.add(new Toolbar.Separator(this));
			} else {
                buttons.add(adapter.getButton());
				adapter.getButton().setToolbar(this);
			}
		}

		public virtual void addOnButtonRollOff(ToolbarCommandAdapterEventHandler value) {
			// Listeners are chained into one multicast delegate, which onButtonRollOff invokes.
			buttonRollOff = (ToolbarCommandAdapterEventHandler)com.ms.lang.Delegate.combine(buttonRollOff, value);
		}

		public virtual void addOnButtonRollover(ToolbarCommandAdapterEventHandler value) {
			buttonRollover = (ToolbarCommandAdapterEventHandler)com.ms.lang.Delegate.combine(buttonRollover, value);
		}

		public virtual bool canDock(com.ms.wfc.ui.Form targetForm, int dockSite) {
			bool dockable;
			// Docking is allowed only into the owning browser or into a form whose direct parent
			// is the owner.
			dockable = (!(targetForm == owner || targetForm.getParent() == owner))?false:true;
			return dockable;
		}

		public override void dispose() {
			base.dispose();
			// Each non-null adapter is removed and its slot nulled; for a null slot, the button at
			// the same index in buttons is disposed instead.
			if (adapters != null) {
				for (int i = 0; i < adapters.Length; i++) {
					ToolbarCommandAdapter adapter = adapters[i];
					if (adapter == null) {
						if (buttons != null && buttons.size() > i) {
							ToolButton button = (ToolButton)buttons.at(i);
							if (button != null) {
								button.dispose();
							}
						}
					} else {
						adapter.remove();
						adapters[i] = null;
					}
				}
			}
			com.ms.wfc.app.Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "repaintToolbar"));
		}

		public virtual StandardBrowser getBrowser() {
			return owner;
		}

		/// <summary>
		/// Returns the first button, separators included, whose rectangle contains the point, or
		/// null when the point is over no button.
		/// </summary>
		public virtual ToolButton getButtonAt(com.ms.wfc.ui.Point point) {
			com.fenvovio.jgl.ForwardIterator buttonIt = buttons.start();
			while (!buttonIt.atEnd()) {
				ToolButton button = (ToolButton)buttonIt.nextElement();
				if (button.getRect().contains(point)) {
					return button;
				}
			}
			return null;
		}

		public virtual com.fenvovio.jgl.Sequence getButtons() {
			return buttons;
		}

		public virtual com.ms.wfc.ui.Point getDockingRegionSize() {
			return new com.ms.wfc.ui.Point(50, 50);
		}

		public virtual void removeAdapter(ToolbarCommandAdapter adapter) {
			// Only the button leaves the sequence; the adapters array still holds the adapter.
			buttons.remove(adapter.getButton());
			layoutControl();
		}

		public virtual void removeOnButtonRollOff(ToolbarCommandAdapterEventHandler value) {
			buttonRollOff = (ToolbarCommandAdapterEventHandler)com.ms.lang.Delegate.remove(buttonRollOff, value);
		}

		public virtual void removeOnButtonRollover(ToolbarCommandAdapterEventHandler value) {
			buttonRollover = (ToolbarCommandAdapterEventHandler)com.ms.lang.Delegate.remove(buttonRollover, value);
		}

		public virtual void setButtons(ToolbarCommandAdapter[] adapters) {
            // Clearing first makes each call replace the current buttons rather than append to
            // them.
            buttons.clear();
			for (int i = 0; i < adapters.Length; i++) {
				ToolbarCommandAdapter adapter = adapters[i];
				// Null adapters and adapters without a command are always kept; the rest are kept
				// only when their command reports isRequired.
				if (isRequired(adapter)) {
					addButton(adapter);
				}
			}
			layoutControl();
			invalidate();
		}

		public virtual void setAdapters(ToolbarCommandAdapter[] adapters) {
			// The old adapters are removed before the field is overwritten, because clearAdapters
			// walks this.adapters.
			clearAdapters();
			this.adapters = adapters;
			this.setButtons(adapters);
		}

		public virtual void setUniqueToolbarID(string targetID) {
			uniqueToolbarID = targetID;
		}

		public virtual string getUniqueToolbarID() {
			return uniqueToolbarID;
		}

		[JavaFlags(0)]
		public virtual ToolbarCommandAdapter[] getAdapters() {
			return adapters;
		}

		[JavaFlags(4)]
		public virtual ToolButton getMouseDownButton() {
			return mouseDownButton;
		}

		[JavaFlags(4)]
		public virtual void layoutControl() {
			// LEFT and RIGHT docking are both treated as vertical here, as Separator also treats
			// them.
			bool isVerticalDock = (getDock() == ControlDock.RIGHT || getDock() == ControlDock.LEFT) ? true : false;
			// Each button is placed at location, and the next location then advances along the
			// main axis while the cross axis stays at BORDER_OFFSET.
			com.ms.wfc.ui.Point location = new com.ms.wfc.ui.Point(Toolbar.BORDER_OFFSET, Toolbar.BORDER_OFFSET);
			int count = 0;
			int right = 0;
			int bottom = 0;
			com.fenvovio.jgl.ForwardIterator buttonIt = buttons.start();
			while (!buttonIt.atEnd()) {
				ToolButton button = (ToolButton)buttonIt.nextElement();
				button.setLocation(location);
				// A separator spans the toolbar's full cross axis, so only its main-axis edge is
				// recorded and its cross-axis edge cannot set the toolbar size.
				if (button is Toolbar.Separator) {
					if (isVerticalDock) {
						bottom = button.getBottom();
					} else {
						right = button.getRight();
					}
				} else {
					right = button.getRight();
					bottom = button.getBottom();
				}
				// Horizontally, a 24-wide button at (1,1) gives right 25, so the next button goes
				// to (25,1).
				location = !(isVerticalDock)?new com.ms.wfc.ui.Point(right, Toolbar.BORDER_OFFSET):new com.ms.wfc.ui.Point(Toolbar.BORDER_OFFSET, bottom);
				count++;
			}
			// With no buttons the size is left unchanged instead of collapsing to 0x0; otherwise
			// it ends at the last recorded right and bottom edges.
			if (count > 0) {
				setSize(right, bottom);
			}
			this.invalidate();
		}

		[JavaFlags(4)]
		public virtual void onButtonRollOff(ToolbarCommandAdapterEvent @event) {
			if (buttonRollOff != null) {
				buttonRollOff.invoke(this, @event);
			}
		}

		[JavaFlags(4)]
		public virtual void onButtonRollover(ToolbarCommandAdapterEvent @event) {
			if (buttonRollover != null) {
				buttonRollover.invoke(this, @event);
			}
		}

		[JavaFlags(4)]
		public override void onClick(com.ms.wfc.core.Event @event) {
			// Acts only when a button with an adapter was under the pointer at mouse down.
			if (mouseDownButton != null && mouseDownButton.getAdapter() != null) {
				// Clearing focus may raise roll-off for the button before its command runs.
				this.setFocusedButton(null);
				MenuCommand activeCommand = mouseDownButton.getAdapter().getCommand();
				if (activeCommand != null && mouseDownButton.getEnabled()) {
					// Focus returns to the recorded control only while its top-level ancestor is
					// the owner window; otherwise the record is dropped.
					if (lastControl != null && lastControl.getHandleCreated()) {
						try {
							int lastControlRootHandle = Toolbar.getRootAncestorHandle(lastControl.getHandle());
							if (lastControlRootHandle == owner.getHandle()) {
								lastControl.focus();
							} else {
								lastControl = null;
							}
						} catch (com.ms.wfc.core.WFCException wfcex) {
							wfcex.printStackTrace();
						}
					}
					// A button with sub-adapters carries a command that is cast to
					// PopupToolbarCommand and executed at the button's screen location.
					if (mouseDownButton.getAdapter().getSubAdapters() != null) {
						com.ms.wfc.ui.Point loc = this.pointToScreen(mouseDownButton.getLocation());
						((PopupToolbarCommand)activeCommand).execute(loc);
					} else {
						activeCommand.execute();
					}
				}
			}
		}

		[JavaFlags(4)]
		public override void onEraseBackground(com.ms.wfc.ui.PaintEvent @event) {
		}

		[JavaFlags(4)]
		public override void onLayout(com.ms.wfc.ui.LayoutEvent @event) {
			com.ms.wfc.ui.Control parent = this.getParent();
			// A parent other than the recorded docking window clears that record, and the buttons
			// are then re-laid out for the current dock.
			if (parent != dockingWindow) {
				dockingWindow = null;
			}
			base.onLayout(@event);
			layoutControl();
		}

		[JavaFlags(4)]
		public override void onLostFocus(com.ms.wfc.core.Event @event) {
			base.onLostFocus(@event);
			lastControl = null;
		}

		[JavaFlags(4)]
		public override void onMouseDown(com.ms.wfc.ui.MouseEvent @event) {
			// Recorded for any mouse button, but only a left press on an enabled button draws it
			// pushed.
			mouseDownButton = focusedButton;
			if (@event.button == MouseButton.LEFT && focusedButton != null && focusedButton.getEnabled()) {
				focusedButton.setPushed(true);
				invalidate();
			}
			base.onMouseDown(@event);
		}

		[JavaFlags(4)]
		public override void onMouseLeave(com.ms.wfc.core.Event @event) {
			// Leaving mid-press cancels the press: the button is unpushed, its adapter is
			// refreshed, and mouseDownButton is cleared so onClick finds nothing to run.
			if (mouseDownButton != null) {
				mouseDownButton.setPushed(false);
				if (mouseDownButton.getAdapter() != null) {
					mouseDownButton.getAdapter().update(null, null);
				}
				mouseDownButton = null;
				invalidate();
			}
			// The tooltip is disposed on leave and is created again by setFocusedButton on the
			// next hover.
			if (tooltip != null) {
				tooltip.removeAll();
				tooltip.dispose();
				tooltip = null;
			}
			setFocusedButton(null);
			base.onMouseLeave(@event);
		}

		[JavaFlags(4)]
		public override void onMouseMove(com.ms.wfc.ui.MouseEvent @event) {
			base.onMouseMove(@event);
			// Focus tracking pauses while any mouse button is held, so dragging off a pressed
			// button keeps it focused.
			if (com.ms.wfc.ui.Control.getMouseButtons() == 0) {
				ToolButton candidateButton = getButtonAt(new com.ms.wfc.ui.Point(@event.x, @event.y));
				setFocusedButton(candidateButton);
			}
		}

		[JavaFlags(4)]
		public override void onMouseUp(com.ms.wfc.ui.MouseEvent @event) {
			// Only a button whose style is 1 pops back up on release.
			if (@event.button == MouseButton.LEFT && focusedButton != null && focusedButton.getStyle() == 1) {
				focusedButton.setPushed(false);
				invalidate();
			}
			// Releasing over a different button, or over none, cancels the press: the pushed state
			// is reset to whether the command is active, and mouseDownButton is cleared.
			if (mouseDownButton != getButtonAt(new com.ms.wfc.ui.Point(@event.x, @event.y))) {
				if (mouseDownButton != null && mouseDownButton.getAdapter() != null) {
					MenuCommand command = mouseDownButton.getAdapter().getCommand();
					if (command != null) {
						mouseDownButton.setPushed(command.isActive());
					}
				}
				mouseDownButton = null;
			}
			base.onMouseUp(@event);
		}

		[JavaFlags(4)]
		public override void onPaint(com.ms.wfc.ui.PaintEvent @event) {
			// Buttons paint into a bitmap sized to the control and built from the screen graphics,
			// so the screen receives the finished image in one draw.
			com.ms.wfc.ui.Bitmap bitmap = new com.ms.wfc.ui.Bitmap(this.getWidth(), this.getHeight(), @event.graphics);
			com.ms.wfc.ui.Graphics graphics = bitmap.getGraphics();
			com.ms.wfc.ui.Brush saveBrush = graphics.getBrush();
			com.ms.wfc.ui.Pen savePen = graphics.getPen();
			com.ms.wfc.ui.PaintEvent devicePaintEvent = new com.ms.wfc.ui.PaintEvent(graphics, @event.clipRect);
			com.ms.wfc.ui.Brush deviceBrush = devicePaintEvent.graphics.getBrush();
			com.ms.wfc.ui.Pen devicePen = devicePaintEvent.graphics.getPen();
			com.fenvovio.jgl.ForwardIterator buttonIt = buttons.start();
			while (!buttonIt.atEnd()) {
				ToolButton button = (ToolButton)buttonIt.nextElement();
				// A button and its buddy are both highlighted when the button is focused.
				button.paint(devicePaintEvent, button == focusedButton?true:false);
				if (button.getBuddyButton() != null) {
					button.getBuddyButton().paint(devicePaintEvent, button == focusedButton?true:false);
				}
			}
			@event.graphics.drawImage(bitmap, 0, 0);
			// Brushes and pens are restored before each Graphics is disposed, and the bitmap is
			// disposed last.
			devicePaintEvent.graphics.setBrush(deviceBrush);
			devicePaintEvent.graphics.setPen(devicePen);
			devicePaintEvent.graphics.dispose();
			graphics.setBrush(saveBrush);
			graphics.setPen(savePen);
			graphics.dispose();
			bitmap.dispose();
		}

		[JavaFlags(4)]
		public override void defWndProc(com.ms.wfc.app.Message msg) {
			// When message 7 passes through, the control whose handle arrives in wParam is
			// recorded for onClick to refocus.
			if (msg.msg == 7) {
				lastControl = com.ms.wfc.ui.Control.fromHandle(msg.wParam);
			}
			base.defWndProc(msg);
		}

		[JavaFlags(4)]
		public virtual void repaintToolbar(object source, com.ms.wfc.core.Event @event) {
			setBackColor(StyleSheet.getSingleton().getToolbarColor());
		}

		private static int getRootAncestorHandle(int handle) {
			// Calls GetParent recursively until it returns 0; the last handle reached is the
			// top-level window.
			int ancestor = User32.GetParent(handle);
			int root;
			if (ancestor != 0) {
				root = Toolbar.getRootAncestorHandle(ancestor);
			} else {
				root = handle;
			}
			return root;
		}

		private bool isApplicationFocused() {
			bool focused;
			// True only when the handle exists and its top-level ancestor is the foreground
			// window.
			focused = (!getHandleCreated() || Toolbar.getRootAncestorHandle(getHandle()) != com.ms.wfc.win32.Windows.GetForegroundWindow())?false:true;
			return focused;
		}

		private bool isRequired(ToolbarCommandAdapter adapter) {
			bool required;
			if (adapter == null) {
				required = true;
			} else {
				MenuCommand command = adapter.getCommand();
				if (command == null) {
					required = true;
				} else {
					required = command.isRequired();
				}
			}
			return required;
		}

		private void setFocusedButton(ToolButton candidateButton) {
			// Does nothing when the button is unchanged, or when neither the owner nor this
			// toolbar's top-level window is in the foreground.
			if (candidateButton != focusedButton && (owner.getHandle() == com.ms.wfc.win32.Windows.GetForegroundWindow() || isApplicationFocused())) {
				if (focusedButton != null && focusedButton.getAdapter() != null) {
					// Roll-off for the old button is raised before focusedButton changes, and
					// rollover for the new one after.
					onButtonRollOff(new ToolbarCommandAdapterEvent(focusedButton.getAdapter()));
				}
				focusedButton = candidateButton;
				if (focusedButton != null && focusedButton.getAdapter() != null) {
					onButtonRollover(new ToolbarCommandAdapterEvent(focusedButton.getAdapter()));
				}
				if (focusedButton != null && focusedButton.getAdapter() != null) {
					// Created on the first hover with all delays set to 0; its text is then
					// replaced for each focused button.
					if (tooltip == null) {
						tooltip = new com.renvonix.ui.RenvonixToolTip();
						tooltip.setAutomaticDelay(0);
						tooltip.setAutoPopDelay(0);
						tooltip.setInitialDelay(0);
					}
					tooltip.setToolTip(this, focusedButton.getAdapter().getTooltipText());
				}
				invalidate();
			}
		}

		private void clearAdapters() {
			// Same walk as dispose: adapters are removed and nulled, and a null slot disposes the
			// button at that index in buttons.
			if (adapters != null) {
				for (int i = 0; i < adapters.Length; i++) {
					ToolbarCommandAdapter adapter = adapters[i];
					if (adapter != null) {
						adapter.remove();
						adapters[i] = null;
					} else if (buttons != null && buttons.size() > i) {
						ToolButton button = (ToolButton)buttons.at(i);
						if (button != null) {
							button.dispose();
						}
					}
				}
			}
		}

		[JavaFlags(41)]
		public new class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo {
			public ClassInfo() {
			}
		}

		[JavaFlags(34), Inner]
		private class Separator : ToolButton {
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private Toolbar toolbar;

			[JavaFlags(0)]
			public Separator(Toolbar toolbar) : base(null) {
				this.toolbar = toolbar;
				setSize(new com.ms.wfc.ui.Point(6, 6));
			}

			public override void setLocation(com.ms.wfc.ui.Point location) {
				base.setLocation(location);
				bool isVertical;
				// After moving, the separator is 6 pixels thick along the main axis and spans the
				// toolbar's full height when horizontal or its full width when vertical.
				isVertical = (toolbar.getDock() != ControlDock.LEFT && toolbar.getDock() != ControlDock.RIGHT)?false:true;
				com.ms.wfc.ui.Point size = !(isVertical)?new com.ms.wfc.ui.Point(6, toolbar.getHeight()):new com.ms.wfc.ui.Point(toolbar.getWidth(), 6);
				setSize(size);
			}

			[JavaFlags(0)]
			public override void paint(com.ms.wfc.ui.PaintEvent @event, bool highlight) {
				bool isVertical;
				isVertical = (toolbar.getDock() != ControlDock.LEFT && toolbar.getDock() != ControlDock.RIGHT)?false:true;
				com.ms.wfc.ui.Point point = getLocation();
				// The line is inset BORDER_OFFSET plus one along the main axis: at location (40,1)
				// horizontally, it runs from (42,2) down to (42, bottom-1).
				com.ms.wfc.ui.Point start = !(isVertical)?new com.ms.wfc.ui.Point(point.x + Toolbar.BORDER_OFFSET + 1, point.y + Toolbar.BORDER_OFFSET):new com.ms.wfc.ui.Point(point.x + Toolbar.BORDER_OFFSET, point.y + Toolbar.BORDER_OFFSET + 1);
				com.ms.wfc.ui.Point end = !(isVertical)?new com.ms.wfc.ui.Point(point.x + Toolbar.BORDER_OFFSET + 1, getBottom() - 1):new com.ms.wfc.ui.Point(getRight() - 1, point.y + Toolbar.BORDER_OFFSET + 1);
				com.ms.wfc.ui.Graphics graphics = @event.graphics;
				com.ms.wfc.ui.Pen savePen = graphics.getPen();
				graphics.setPen(Toolbar.SEPARATOR_PEN);
				graphics.drawLine(start, end);
				// A second, white line is drawn one pixel further along the main axis.
				graphics.setPen(Toolbar.WHITE_PEN);
				if (!isVertical) {
					graphics.drawLine(start.x + 1, start.y, end.x + 1, end.y);
				} else {
					graphics.drawLine(start.x, start.y + 1, end.x, end.y + 1);
				}
				graphics.setPen(savePen);
			}
		}
	}
}
