/*
 * Shows pop-up notices that slide up from the bottom of the primary monitor's work area, up to
 * three stacked at once. Each notice is a borderless top-most window that draws a message, an
 * optional icon and a logo. Callers hand a message to toast, which drops duplicates still waiting
 * in a shared static queue and lets cook move queued items into free slots. One timer, owned by
 * the window in slot 0, drives a shared state machine through rising, pausing and falling, and
 * each tick resizes every window from a shared height. When the fall ends, all windows close and
 * cook runs again for whatever is left in the queue.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.@struct;

using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.ui {
	
	/// <summary>
	/// Each instance shows one Slice in one slot. All coordination lives in static fields shared by
	/// every instance.
	/// </summary>
	public class Toaster : Form, INonLocalizable {
		
		private const int
			GRADIENT_FILL_RECT_H   = 0,
			GRADIENT_FILL_RECT_V   = 1,
			GRADIENT_FILL_TRIANGLE = 2;
		private const int
			COLOR_HOTLIGHT = 26,
			COLOR_GRADIENTACTIVECAPTION = 27,
			COLOR_GRADIENTINACTIVECAPTION = 28;
		/// <summary>
		/// States of the shared animation cycle. SIZING_INTERVAL and PAUSING_INTERVAL are the timer
		/// periods in milliseconds for the moving states and for the pause.
		/// </summary>
		private const int
			STATE_IDLE = 0,
			STATE_RISING = 1,
			STATE_PAUSING = 2,
			STATE_FALLING = 3,
			SIZING_INTERVAL = 15,
			PAUSING_INTERVAL = 10000;
		/// <summary>
		/// FULL_SIZE is the client size of every notice as (width, height). While a notice moves,
		/// its window is cut to the current shared height.
		/// </summary>
		private static readonly Point FULL_SIZE = new Point(350, 100),
		                              ICON_SIZE = new Point(32, 32);
		private const int
			BORDER_WIDTH = 4,
			INNER_SPACING = 6,
			SLICE_SPACING = 2;
		/// <summary>
		/// The icon's top-left corner sits inside the border plus spacing: (4 + 6, 4 + 6) = (10,
		/// 10).
		/// </summary>
		private static readonly Point ICON_AT = new Point(
				Toaster.BORDER_WIDTH + Toaster.INNER_SPACING,
				Toaster.BORDER_WIDTH + Toaster.INNER_SPACING
		);
		/// <summary>
		/// Pixels added to or removed from height on each timer tick.
		/// </summary>
		private const int SIZING_INCREMENT = 5;
		private const int SPI_GETWORKAREA = 48;
		
		private static readonly Font normalFont = new Font("Tahoma", 8, FontStyle.NORMAL),
		                             highFont   = new Font("Tahoma", 8, FontStyle.UNDERLINE);
		
		/// <summary>
		/// buffer always holds a full 350 x 100 image. Its Graphics object keeps the font and text
		/// colour used for the message, and that is how the hover highlight is switched on and off.
		/// </summary>
		private readonly Bitmap logo, buffer;
		private readonly Point logoAt;
		private readonly Rectangle messageRect;
		private readonly Timer timer;
		private readonly Slice slice;
		private readonly int index;

		/// <summary>
		/// highlited records whether the buffer's graphics are set to the underlined highlight
		/// style, so mouse moves only repaint when the style actually changes.
		/// </summary>
		private bool highlited = false, haveSizedMessageRect = false;
		/// <summary>
		/// queue holds notices that have no window yet. toasters holds the on-screen windows by
		/// slot, filled from slot 0 upward. state, height and baseLocation are the animation data
		/// every slot is positioned from, and capturingToaster is the window holding mouse capture,
		/// or null.
		/// </summary>
		private static readonly Queue queue = new Queue();
		private static Toaster[] toasters = new Toaster[3];
		private static Point baseLocation;
		private static int state = STATE_IDLE, height = 0;
		private static Toaster capturingToaster = null;
		
		[DllImport("Msimg32")]
		private static extern bool GradientFill(int hdc, int pVertex, int dwNumVertex, int pMesh, int dwNumMesh, int dwMode);
		
		/// <summary>
		/// logoAt puts the logo in the bottom-right corner inside the border and spacing.
		/// messageRect runs from y = 4 + 32 + 12 = 48 down to 6 pixels above the logo. For example,
		/// a 20-pixel-tall logo gives logoAt.y = 100 - 30 = 70 and a message area 70 - 54 = 16
		/// pixels high.
		/// </summary>
		private Toaster(Slice slice, int index) {
			logo = (Bitmap) LImage.getLocalizedImage("RENVONIX_LOGO_TOAST");
			buffer = new Bitmap(FULL_SIZE.x, FULL_SIZE.y);
			logoAt = new Point(FULL_SIZE.x - (logo.getSize().x + INNER_SPACING + BORDER_WIDTH), FULL_SIZE.y - (logo.getSize().y + INNER_SPACING + BORDER_WIDTH));
			messageRect = new Rectangle(10, BORDER_WIDTH + ICON_SIZE.y + 12, FULL_SIZE.x - 20, logoAt.y - (BORDER_WIDTH + ICON_SIZE.y + 18));
			timer = new Timer();
			this.slice = slice;
			this.index = index;
			initForm();
			// The form becomes a child of the desktop window rather than a top-level form, which
			// is why relocate maps screen coordinates into that parent's client space.
			setTopLevel(false);
			User32.SetParent(getHandle(), User32.GetDesktopWindow());
			addOnMouseMove(new MouseEventHandler(this, "onMouseMove"));
			addOnClick(new com.ms.wfc.core.EventHandler(this, "onClick"));
			setVisible(true);
			// Only the slot-0 window listens to its timer, and setState only ever enables that
			// one, so the whole stack is driven by a single tick handler.
			if (index == 0)
				timer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onTimer"));
		}
		
		public static void main(String[] args) {
			ApplicationContext.initializeClass(new DefaultProblemReporter());
			if (args.Length > 0) {
				// The program's own online icon. It only runs when at least one argument is given.
				Icon icon = (Icon) LImage.getLocalizedImage("RENVONIX_ONLINE_ICON");
				// Every argument becomes its own notice with a MessagePrinter callback. A repeated
				// argument is dropped only while an equal message is still queued.
				for (int i = 0; i < args.Length; i++) {
					String message = args[i];
					toast(message, icon, new MessagePrinter(message), null);
				}
				// Runs the message loop that the timers and mouse events need. With no arguments
				// nothing is shown and main returns.
				Application.run();
			}
		}
		
		/// <summary>
		/// Queues a notice unless a Slice with the same message text is still waiting in the queue.
		/// Messages already on screen are not checked, so the same text can appear again. cook then
		/// gives the notice a window at once if a slot is free and the timing allows.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void toast(String message, Icon icon, UnaryFunction callback, Object argument) {
			lock (typeof(Toaster)) {
				Slice newSlice = new Slice(message, icon, callback, argument);
				for (java.util.Enumeration enu = queue.elements(); enu.hasMoreElements(); )
					if (newSlice.Equals(enu.nextElement()))
						return;
				queue.push(newSlice);
				cook();
			}
		}
		
		/// <summary>
		/// Also frees the timer and the off-screen buffer. setState(STATE_IDLE) calls this after
		/// close for every window.
		/// </summary>
		public override void dispose() {
			base.dispose();
			timer.dispose();
			buffer.dispose();
		}
		
		public override CreateParams getCreateParams() {
			CreateParams cp = base.getCreateParams();
			cp.exStyle &= com.ms.wfc.win32.Windows.WS_EX_APPWINDOW;
			// Adds the top-most and tool-window extended styles; a tool window is left out of the
			// taskbar.
			cp.exStyle |= com.ms.wfc.win32.Windows.WS_EX_TOPMOST | com.ms.wfc.win32.Windows.WS_EX_TOOLWINDOW;
			return cp;
		}

		public override void onEraseBackground(PaintEvent @event) {
			// Prevent background erasing to avoid flicker
		}
		
		public override void onPaint(PaintEvent @event) {
			// The notice is drawn into the buffer (border, icon, message, logo) and copied in one
			// step. The border is a plain caption colour: GradientFill (msimg32) is not called.
			Graphics graphics = buffer.getGraphics();
			graphics.fill(0, 0, FULL_SIZE.x, FULL_SIZE.y, new Brush(Color.ACTIVECAPTION));
			graphics.fill(BORDER_WIDTH, BORDER_WIDTH, FULL_SIZE.x - 2 * BORDER_WIDTH, FULL_SIZE.y - 2 * BORDER_WIDTH, new Brush(Color.WHITE));
			if (slice.icon != null)
				graphics.drawImage(slice.icon, ICON_AT.x, ICON_AT.y);
			// The font and colour come from whatever setCapturing or onMouseMove last set on the
			// buffer's graphics.
			graphics.drawString(slice.message, messageRect, TextFormat.WORDBREAK);
			graphics.drawImage(logo, logoAt.x, logoAt.y);
			// The full image is drawn even while the window is shorter, so only the rows from the
			// top down to the current height are visible.
			@event.graphics.drawImage(buffer, 0, 0);
		}
		
		/// <summary>
		/// Moves queued slices into empty slots. New windows are only made while idle or during the
		/// first half of the rise (height below 50); later arrivals wait for the next cycle. If
		/// slot 0 received a window while idle, the rise starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void cook() {
			lock (typeof(Toaster)) {
				if (state == STATE_IDLE || (state == STATE_RISING && height < FULL_SIZE.y / 2)) {
					for (int i = 0; !queue.isEmpty() && i < toasters.Length; i++)
						if (toasters[i] == null)
							toasters[i] = new Toaster((Slice) queue.pop(), i);
				}
				if (state == STATE_IDLE && toasters[0] != null)
					setState(STATE_RISING);
			}
		}
		
		private static bool isCapturing() {
			return capturingToaster != null;
		}
		
		/// <summary>
		/// Stops at the first empty slot. This relies on slots being filled from 0 upward and
		/// emptied only all together in setState(STATE_IDLE).
		/// </summary>
		private static void relocateAllToasters() {
			for (int i = 0; i < toasters.Length; i++) {
				if (toasters[i] == null)
					break;
				toasters[i].relocate();
			}
		}
		
		/// <summary>
		/// Moves mouse capture to toaster, or only releases it when toaster is null. The old holder
		/// is reset to the plain style. The new one is highlighted at once only if it has a
		/// callback, and onMouseMove then narrows the highlight to the message area.
		/// </summary>
		private static void setCapturing(Toaster toaster) {
			if (capturingToaster != null) {
				capturingToaster.setCapture(false);
				capturingToaster.buffer.getGraphics().setFont(normalFont);
				capturingToaster.buffer.getGraphics().setTextColor(Color.WINDOWTEXT);
				capturingToaster.highlited = false;
				capturingToaster.invalidate();
			}
			if (toaster != null) {
				toaster.setCapture(true);
				if (toaster.slice.callback != null) {
					toaster.buffer.getGraphics().setFont(highFont);
					toaster.buffer.getGraphics().setTextColor(Color.HIGHLIGHT);
					toaster.highlited = true;
					toaster.invalidate();
				}
			}
			capturingToaster = toaster;
		}
		
		/// <summary>
		/// Switches the shared state and sets up its timing on slot 0's timer, so slot 0 must hold
		/// a window in every state except idle. Idle closes and frees every window, which also
		/// disposes slot 0's timer. Rising reads the work area, sets baseLocation and restarts
		/// height at 0.
		/// </summary>
		private static void setState(int newState) {
			state = newState;
			switch (state) {
				case STATE_IDLE:
					for (int i = 0; i < toasters.Length; i++)
						if (toasters[i] != null) {
							toasters[i].close();
							toasters[i].dispose();
							toasters[i] = null;
						}
					break;
				case STATE_RISING: {
					RECT workArea = new RECT();
					int x;
					
					// If multiple monitors, just use the primary monitor
					SystemParametersInfo(SPI_GETWORKAREA, 0, workArea, 0);
					// The left edge sits 2.5 widths, or 875 pixels, left of the work area's right
					// edge. A work area whose right edge is 1920 puts the windows at x = 1045, and
					// the stack grows upward from the work area's bottom.
					x = workArea.right  - (int) (2.5f*FULL_SIZE.x);
					baseLocation = new Point(x, workArea.bottom);
					height = 0;
					toasters[0].timer.setEnabled(true);
					toasters[0].timer.setInterval(SIZING_INTERVAL);
					break;
				}
				case STATE_PAUSING:
					toasters[0].timer.setEnabled(true);
					toasters[0].timer.setInterval(PAUSING_INTERVAL);
					break;
				case STATE_FALLING:
					toasters[0].timer.setEnabled(true);
					toasters[0].timer.setInterval(SIZING_INTERVAL);
					break;
			}
		}
		
		/// <summary>
		/// Parks the window at (10000, 10000) until relocate places it, so a window made mid-rise
		/// stays out of view until the next tick. White pixels of the logo are drawn transparent.
		/// </summary>
		private void initForm() {
			setLocation(10000, 10000);
			setBackColor(Color.WHITE);
			setBorderStyle(FormBorderStyle.NONE);
			setClientSize(FULL_SIZE);
			setMaximizeBox(false);
			setMinimizeBox(false);
			setShowInTaskbar(false);
			setStartPosition(FormStartPosition.MANUAL);
			setTopMost(true);
			buffer.getGraphics().setFont(normalFont);
			buffer.getGraphics().setTextColor(Color.WINDOWTEXT);
			logo.setTransparent(true);
			logo.setTransparentColor(Color.WHITE);
		}
		
		/// <summary>
		/// A click always drops capture. Only during the pause does it start the fall and, if the
		/// click lands inside messageRect, run the callback with the slice's argument. Exceptions
		/// from the callback are reported through ApplicationContext rather than reaching the event
		/// loop.
		/// </summary>
		private void onClick(Object source, Event @event) {
			setCapturing(null);
			if (state == STATE_PAUSING) {
				setState(STATE_FALLING);
				if (slice.callback != null)
					try {
						POINT clickedAt = new POINT();
						User32.GetCursorPos(clickedAt);
						User32.ScreenToClient(getHandle(), clickedAt);
						if (User32.PtInRect(messageRect.toRECT(), clickedAt))
							slice.callback.execute(slice.argument);
					} catch (Exception e) {
						ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
			}
		}
		
		/// <summary>
		/// The first move over a pausing notice takes capture, so moves keep arriving after the
		/// cursor leaves it; capture is released once the cursor is outside the client area. While
		/// captured, the style flips to the highlight over messageRect (only with a callback) and
		/// back elsewhere, repainting only on a change.
		/// </summary>
		private void onMouseMove(Object source, MouseEvent @event) {
			if (isCapturing()) {
				POINT cursorAt = new POINT();
				User32.GetCursorPos(cursorAt);
				User32.ScreenToClient(getHandle(), cursorAt);
				if (!User32.PtInRect(getClientRect().toRECT(), cursorAt)) {
					setCapturing(null);
				} else if (User32.PtInRect(messageRect.toRECT(), cursorAt)) {
					if (slice.callback != null && !highlited) {
						buffer.getGraphics().setFont(highFont);
						buffer.getGraphics().setTextColor(Color.HIGHLIGHT);
						highlited = true;
						invalidate();
					}
				} else if (highlited) {
					buffer.getGraphics().setFont(normalFont);
					buffer.getGraphics().setTextColor(Color.WINDOWTEXT);
					highlited = false;
					invalidate();
				}
			} else if (state == STATE_PAUSING) {
				setCapturing(this);
			}
		}
		
		private void onTimer(Object source, Event @event) {
			switch (state) {
				case STATE_RISING:
					// Height is capped at FULL_SIZE.y + 1 = 101. From 0 in steps of 5 it runs 95,
					// 100, then 101, and that tick, the 21st, starts the pause.
					height = java.lang.Math.min(FULL_SIZE.y + 1, height + SIZING_INCREMENT);
					relocateAllToasters();
					if (height == FULL_SIZE.y + 1)
						setState(STATE_PAUSING);
					break;
				case STATE_PAUSING:
					// A single 10-second tick ends the pause, whether or not the mouse is over a
					// notice.
					setState(STATE_FALLING);
					break;
				case STATE_FALLING:
					// While any window holds capture, the fall is frozen at the current height.
					// The timer keeps ticking, and the fall resumes once capture is released.
					if (!isCapturing()) {
						height = java.lang.Math.max(0, height - SIZING_INCREMENT);
						relocateAllToasters();
						// At zero every window is closed. cook then shows the next queued slices
						// at once and starts a new rise if any were waiting.
						if (height == 0) {
							setState(STATE_IDLE);
							cook();
						}
					}
					break;
			}
		}
		
		private void relocate() {
			// The top is baseLocation.y - (index * 102 + height) and the size is 350 x height, so
			// each window's bottom stays fixed index * 102 pixels above the work area's bottom.
			// For slot 1 at height 60 with the bottom at 1040, the window spans y = 878 to 938.
			Point at = new Point(baseLocation.x, baseLocation.y - (index * (FULL_SIZE.y + SLICE_SPACING) + height));
			Point size = new Point(FULL_SIZE.x, height);
			invalidate();
			setSize(size);
			POINT p = at.toPOINT();
			// The parent is the desktop window, so the screen point is mapped into its client
			// space before setLocation.
			User32.ScreenToClient(User32.GetDesktopWindow(), p);
			at = new Point(p);
			setLocation(at);
		}
		
		
		// Utility, naughty private classes //
		
		private class Slice {
			public readonly String message;
			public readonly Icon icon;
			public readonly UnaryFunction callback;
			public readonly Object argument;
			
			public Slice(String message, Icon icon, UnaryFunction callback, Object argument) {
				this.message = message;
				this.icon = icon;
				this.callback = callback;
				this.argument = argument;
			}
			
			/// <summary>
			/// Equality is by message text only, so slices with different icons or callbacks still
			/// count as duplicates in toast.
			/// </summary>
			public override bool Equals(Object that) {
				if (!(that is Slice))
					return false;
				Slice slice = (Slice) that;
				return slice.message.Equals(this.message);
			}
		}
		
		/// <summary>
		/// Adds nothing to ProblemReporter; main passes an instance to
		/// ApplicationContext.initializeClass.
		/// </summary>
		public class DefaultProblemReporter : ProblemReporter {
			public DefaultProblemReporter() {
			}
		}
		
		/// <summary>
		/// Callback used by main: it prints its own message to standard output and ignores the
		/// argument it is given.
		/// </summary>
		public class MessagePrinter : UnaryFunction {
			public readonly String message;
			
			public MessagePrinter(String message) {
				this.message = message;
			}
			
			public virtual Object execute(Object argument) {
				java.lang.System.@out.println("Clicked on message: " + message);
				return null;
			}
		}
		
		
		// Structure baggage //
		
		[PermissionSetAttribute(SecurityAction.LinkDemand, Name="FullTrust")]
		public class GRADIENT_RECT: IJavaStruct {
			/// <summary>
			/// The public fields are the editable values, and GRADIENT_RECTHelper is the
			/// sequential-layout copy handed to native code. getUrtStruct copies the fields into
			/// the helper, and copyToJavaStruct copies a helper back into them.
			/// </summary>
			public int upperLeft;
			public int lowerRight;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)]
			public class GRADIENT_RECTHelper {
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public int upperLeft;
				
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public int lowerRight;
			}
			/// <summary>
			/// _status_field is 1 while a copy runs, so a nested copy during that time is skipped.
			/// </summary>
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private GRADIENT_RECTHelper _helper_struct;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private int _status_field;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private IntPtr _addr_of_struct_fld;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private GCHandle _gc_handle_fld;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Toaster outer;
			
			/// <summary>
			/// A null outer throws NullReferenceException through the GetType call.
			/// </summary>
			public GRADIENT_RECT(Toaster outer) {
				if (outer == null) {
					outer.GetType();
				}
				this.outer = outer;
				_helper_struct = new GRADIENT_RECTHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public GRADIENT_RECT(Toaster outer, GRADIENT_RECTHelper _obj) {
				_helper_struct = _obj;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(object _new_data) {
				if (_new_data is GRADIENT_RECTHelper) {
					if (_status_field == 0) {
						_status_field = 1;
						GRADIENT_RECTHelper _util_helper_data_structure = (GRADIENT_RECTHelper)_new_data;
						_helper_struct.lowerRight = _util_helper_data_structure.lowerRight;
						_helper_struct.upperLeft = _util_helper_data_structure.upperLeft;
						lowerRight = _helper_struct.lowerRight;
						upperLeft = _helper_struct.upperLeft;
						_status_field = 0;
					}
				} else {
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.Toaster+GRADIENT_RECT+GRADIENT_RECTHelper");
				}
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual IntPtr getAddr() {
				if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual object getUrtStruct() {
				if (_status_field == 0) {
					_status_field = 1;
					_helper_struct.lowerRight = lowerRight;
					_helper_struct.upperLeft = upperLeft;
					_status_field = 0;
				}
				return _helper_struct;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void initStructHelper(object _struct_helper) {
				_helper_struct = (GRADIENT_RECTHelper)_struct_helper;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public static object toJavaStruct(object _obj) {
				if (_obj == null) {
					return null;
				} else {
					GRADIENT_RECT result = new GRADIENT_RECT(null, (GRADIENT_RECTHelper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(GRADIENT_RECT)), (IntPtr)_obj) : _obj));
					result.copyToJavaStruct(result._helper_struct);
					return result;
				}
			}
		}
		/// <summary>
		/// Same wrapper pattern as GRADIENT_RECT, for a vertex holding a position plus red, green,
		/// blue and alpha. The helper marshals x and y as 4-byte integers and the colour channels
		/// as 2-byte integers.
		/// </summary>
		[PermissionSetAttribute(SecurityAction.LinkDemand, Name="FullTrust")]
		public class TRIVERTEX: IJavaStruct {
			public int x;
			public int y;
			public short red;
			public short green;
			public short blue;
			public short alpha;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)]
			public class TRIVERTEXHelper {
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public int x;
				
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public int y;
				
				[MarshalAs(UnmanagedType.I2)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public short red;
				
				[MarshalAs(UnmanagedType.I2)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public short green;
				
				[MarshalAs(UnmanagedType.I2)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public short blue;
				
				[MarshalAs(UnmanagedType.I2)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public short alpha;
			}
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private TRIVERTEXHelper _helper_struct;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private int _status_field;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private IntPtr _addr_of_struct_fld;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private GCHandle _gc_handle_fld;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Toaster outer;
			
			public TRIVERTEX(Toaster outer) {
				if (outer == null) {
					outer.GetType();
				}
				this.outer = outer;
				_helper_struct = new TRIVERTEXHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public TRIVERTEX(Toaster outer, TRIVERTEXHelper _obj) {
				_helper_struct = _obj;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(object _new_data) {
				if (_new_data is TRIVERTEXHelper) {
					if (_status_field == 0) {
						_status_field = 1;
						TRIVERTEXHelper _util_helper_data_structure = (TRIVERTEXHelper)_new_data;
						_helper_struct.alpha = _util_helper_data_structure.alpha;
						_helper_struct.blue = _util_helper_data_structure.blue;
						_helper_struct.green = _util_helper_data_structure.green;
						_helper_struct.red = _util_helper_data_structure.red;
						_helper_struct.x = _util_helper_data_structure.x;
						_helper_struct.y = _util_helper_data_structure.y;
						alpha = _helper_struct.alpha;
						blue = _helper_struct.blue;
						green = _helper_struct.green;
						red = _helper_struct.red;
						x = _helper_struct.x;
						y = _helper_struct.y;
						_status_field = 0;
					}
				} else {
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.Toaster+TRIVERTEX+TRIVERTEXHelper");
				}
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual IntPtr getAddr() {
				if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual object getUrtStruct() {
				if (_status_field == 0) {
					_status_field = 1;
					_helper_struct.alpha = alpha;
					_helper_struct.blue = blue;
					_helper_struct.green = green;
					_helper_struct.red = red;
					_helper_struct.x = x;
					_helper_struct.y = y;
					_status_field = 0;
				}
				return _helper_struct;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void initStructHelper(object _struct_helper) {
				_helper_struct = (TRIVERTEXHelper)_struct_helper;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public static object toJavaStruct(object _obj) {
				if (_obj == null) {
					return null;
				} else {
					TRIVERTEX result = new TRIVERTEX(null, (TRIVERTEXHelper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(TRIVERTEX)), (IntPtr)_obj) : _obj));
					result.copyToJavaStruct(result._helper_struct);
					return result;
				}
			}
		}
		/// <summary>
		/// The native entry point takes the marshalable helper directly; [In, Out] copies the
		/// filled rectangle back into it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SystemParametersInfo", CharSet=CharSet.Auto)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern bool SystemParametersInfoHelper(int uiAction, int uiParam, [In, Out]RECT.RECTHelper pvParam, int fWinIni);

		/// <summary>
		/// Fills the RECT's helper from its fields, passes it to the native call and then copies
		/// the result back into the RECT's public fields. With a null RECT, null goes to the native
		/// call and nothing is copied. The boolean result is passed through unchanged.
		/// </summary>
		[DebuggerHidden]
		private static bool SystemParametersInfo(int uiAction, int uiParam, RECT pvParam, int fWinIni) {
			RECT.RECTHelper helper = (pvParam == null) ? null : ((RECT.RECTHelper)pvParam.getUrtStruct());
			bool result;
			try {
				result = SystemParametersInfoHelper(uiAction, uiParam, helper, fWinIni);
			}
			catch (System.EntryPointNotFoundException) {
				// No user32 (Mono): the work area comes from the J# runtime's window calls.
				int[] area = new int[4];
				result = com.ms.win32.User32.SystemParametersInfo(uiAction, uiParam, area, fWinIni);
				if (pvParam != null) {
					// The array's order of left, top, right, bottom is copied onto the RECT by
					// hand, because this path skips the helper.
					pvParam.left = area[0]; pvParam.top = area[1]; pvParam.right = area[2]; pvParam.bottom = area[3];
				}
				return result;
			}
			if (pvParam != null)
				pvParam.copyToJavaStruct(helper);
			return result;
		}
	}
}
