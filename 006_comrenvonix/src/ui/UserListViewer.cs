/*
 * Shows a scrollable, owner-drawn list of UserListItem objects, with optional logging of each item
 * to a file. Heights are counted in scroll units, the pixel height of the prototype item's font.
 * Each item reports how many units it needs for the current item width, and ItemInfo caches that
 * count. Painting, clicks and mouse moves all walk the list from the top, adding up unit counts to
 * find each item's rectangle relative to the scroll bar value. addItem, onResize and removeAll
 * keep totalUnits and the scroll bar range consistent, and addItem marshals to the UI thread when
 * called from elsewhere.
 */
using System;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.fenvovio.jgl;
using java.io;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.ui
{
	public partial class UserListViewer:LocalizableControl
	{
		/// <summary>
		/// Delegate bound by name to addItem, so a call from another thread can be queued back onto
		/// the control's thread.
		/// </summary>
		private readonly AddItemInvoker addItemInvoker;
		/// <summary>
		/// Zero (the value the two-argument constructor passes) means no limit; above zero, the
		/// oldest items are dropped once the count goes past it.
		/// </summary>
		private int maximumItems;
		private SList items = new SList();
		private FlatVScrollBar verticalScrollBar;
		/// <summary>
		/// Pixel height of one scroll unit, fixed in the constructor from the prototype item's font
		/// metrics; pixel rectangles are unit counts multiplied by this.
		/// </summary>
		private int verticalScrollUnit;
		private int itemWidth;
		/// <summary>
		/// Sum of verticalScrollUnitsRequired over all items in the list, which is the scroll bar's
		/// maximum.
		/// </summary>
		private int totalUnits;
		/// <summary>
		/// Whole scroll units that fit in the client area, set in onResize.
		/// </summary>
		private int currentHeight;
		/// <summary>
		/// True while the view is scrolled to the bottom, so adjustVerticalScrollBar keeps the
		/// newest items in view; onVerticalScrollChanged updates it.
		/// </summary>
		private bool setScrollToEnd = true;
		private File logFile = null;
		private PrintWriter logWriter = null;
		private bool ignoreColor = false;
		/// <summary>
		/// The click event has no button information, so onClick uses the button recorded by the
		/// most recent mouse-down.
		/// </summary>
		private MouseEvent lastMouseDownEvent;
		/// <summary>
		/// Shared map passed to every item call (draw, measure, click, move); items can use it to
		/// share state through the viewer.
		/// </summary>
		private readonly HashMap properties = new HashMap();
		/// <summary>
		/// Chains to the full constructor with no item limit and the system window colour.
		/// </summary>
		public UserListViewer(bool logToFile, UserListItem prototypeItem):this(logToFile, 0, Color.WINDOW, prototypeItem)
		{
		}
		public UserListViewer(bool logToFile, int maximumItems, UserListItem prototypeItem):this(logToFile, maximumItems, Color.WINDOW, prototypeItem)
		{
		}
		/// <summary>
		/// The prototype item gives the height of one scroll unit. With logToFile every item added is
		/// also written to a file of its own in the temporary folder (getLogFile, suspendLogging,
		/// resumeLogging).
		/// </summary>
		public UserListViewer(bool logToFile, int maximumItems, Color backColor, UserListItem prototypeItem)
		{
			addItemInvoker = new AddItemInvoker(this, "addItem");
			this.maximumItems = maximumItems;
			verticalScrollBar = new FlatVScrollBar();
			verticalScrollBar.setVisible(false);
			verticalScrollBar.addOnValueChanged(new EventHandler(this, "onVerticalScrollChanged"));
			add(verticalScrollBar);
			setBackColor(backColor);
			addOnClick(new EventHandler(this, "onClick"));
			addOnMouseDown(new MouseEventHandler(this, "onMouseDown"));
			addOnMouseMove(new MouseEventHandler(this, "onMouseMove"));
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
			// Fixes the unit height before any item is measured or drawn; every later pixel
			// calculation depends on it.
			verticalScrollUnit = prototypeItem.getVerticalScrollUnit(this);
			if (logToFile)
			{
				try
				{
					// If creating the file fails, the error is reported and logFile stays null, so
					// resumeLogging opens nothing and no log is written.
					logFile = File.createTempFile("log", ".txt", new File(ApplicationContext.getTempDirectoryPath()));
				}
				catch (System.Exception exception)
				{
					ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception), false, false);
				}
				resumeLogging();
			}
		}
		//NOTE: This function is not callable at design time.  If it is being called directly at design time return to avoid an exception.
		

		public virtual  void  addItem(UserListItem item)
		{
			// Before the handle exists the item is ignored, not queued.
			if (!getHandleCreated())
				return ;
			// can't add an item unless you've created the handle .
			if (getInvokeRequired())
			{
				// Re-enters addItem on the UI thread with the same item, through addItemInvoker.
				invokeAsync(addItemInvoker, new Object[]{item});
			}
			else
			{
				Graphics graphics = createGraphics();
				try
				{
					// The item is measured at the current itemWidth; onResize measures it again
					// when the width changes.
					int itemVerticalHeight = item.getVerticalUnitsRequired(graphics, verticalScrollUnit, itemWidth, properties);
					totalUnits += itemVerticalHeight;
					items.pushBack(new ItemInfo(this, item, itemVerticalHeight));
					// With maximumItems 100, adding the 101st item removes the front (oldest) item
					// and subtracts its units, so totalUnits stays equal to the sum of the items
					// that remain.
					if (maximumItems > 0 && items.size() > maximumItems)
					{
						ItemInfo lastItem = (ItemInfo) items.popFront();
						totalUnits -= lastItem.verticalScrollUnitsRequired;
					}
					adjustVerticalScrollBar();
					invalidate();
					if (logWriter != null)
					{
						// Locking the writer keeps two items' output from interleaving in the log.
						lock(logWriter)
						{
							item.printItem(logWriter);
						}
					}
				}
				finally
				{
					graphics.dispose();
					// LET IT THROW OUT
				}
			}
		}
		// end of addItem()
		
		public override  void  dispose()
		{
			// Each item gets its own dispose call before the control goes away; the settings
			// handler is then removed to match the one added in the constructor.
			ForwardIterator it = items.start();
			while (!it.atEnd())
			{
				ItemInfo item = (ItemInfo) it.get();
				item.item.dispose();
				it.advance();
			}
			Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
			base.dispose();
		}
		// end of dispose()
		
		public virtual  File getLogFile()
		{
			return logFile;
		}
		/// <summary>
		/// removes all items from the list viewer
		/// </summary>
		
		public virtual  void  removeAll()
		{
			items.clear();
			totalUnits = 0;
			adjustVerticalScrollBar();
			invalidate();
			update();
		}
		// end of removeAll()
		
		public virtual  void  resumeLogging()
		{
			try
			{
				// Opens a writer only when a log file exists and none is open, so repeated calls
				// do nothing.
				if (logFile != null && logWriter == null)
				{
					// Opens the file in append mode with an auto-flushing PrintWriter, so logging
					// resumed after suspendLogging continues the same file.
					FileWriter fileWriter = new FileWriter(logFile.getAbsolutePath(), true);
					logWriter = new PrintWriter(fileWriter, true);
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(t, false, false);
			}
		}
		// end of resumeLogging()
		
		public virtual  void  suspendLogging()
		{
			try
			{
				if (logWriter != null)
				{
					// Clearing the field after close lets resumeLogging reopen the file later.
					logWriter.close();
					logWriter = null;
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.report(t, false, false);
			}
		}
		// end of suspendLogging()

		public override  void  onDestroyHandle(Event event_Renamed)
		{
			base.onDestroyHandle(event_Renamed);
			// Closes the log file when the window handle is destroyed.
			if (logWriter != null)
			{
				logWriter.close();
			}
		}
		// end of onDestroyHandle()

		public override  void  onEraseBackground(PaintEvent event_Renamed)
		{
			//Do nothing otherwise you'll flicker
		}

		public override  void  onPaint(PaintEvent event_Renamed)
		{
			Point clientSize = getClientSize();
			// Draws into an off-screen bitmap and copies it once at the end; together with the
			// empty onEraseBackground this avoids flicker.
			Bitmap bitmap = new Bitmap(clientSize.x, clientSize.y);
			Graphics memGraphics = bitmap.getGraphics();
			Pen saveMemGraphicsPen = memGraphics.getPen();
			Brush saveMemGraphicsBrush = memGraphics.getBrush();
			Font saveMemGraphicsFont = memGraphics.getFont();
			Brush backGroundBrush = new Brush(getBackColor());
			memGraphics.setBrush(backGroundBrush);
			// A null pen fills the background rectangle without an outline.
			memGraphics.setPen(null);
			memGraphics.drawRect(0, 0, clientSize.x, clientSize.y);
			memGraphics.setFont(getFont());
			Point cursorPosition = getCursorPosition();
			int verticalScrollPosition = verticalScrollBar.getValue();
			int bottomPosition = verticalScrollPosition + currentHeight;
			int drawingPosition = 0;
			ForwardIterator it = items.start();
			while (!it.atEnd())
			{
				ItemInfo itemInfo = (ItemInfo) it.get(0);
				// Positions are in units from the top of the list. With item heights 3 and 2,
				// scroll value 2 and currentHeight 4: the first item spans 0..2, reaches the
				// scroll value, and is drawn at (0-2)*unit, partly above the top edge; the second
				// spans 3..4 and is drawn one unit down.
				int bottomItemPosition = drawingPosition + itemInfo.verticalScrollUnitsRequired - 1;
				// is this item visible .. if so, let it draw itself !
				if (bottomItemPosition >= verticalScrollPosition)
				{
					// Negative when the item starts above the visible area, so only its lower part
					// shows.
					int physReference = (drawingPosition - verticalScrollPosition) * verticalScrollUnit;
					itemInfo.item.drawItem(memGraphics, new Rectangle(0, physReference, itemWidth, itemInfo.verticalScrollUnitsRequired * verticalScrollUnit), cursorPosition, properties, ignoreColor);
				}
				// Drawing stops once the next item would start below the last visible unit; with
				// scroll value 2 and currentHeight 4 that happens past unit 6.
				drawingPosition = bottomItemPosition + 1;
				// the next item will start at the next unit
				// if we've reached the last visible item, stop
				if (drawingPosition > bottomPosition)
				{
					break;
				}
				it.advance();
			}
			// Copies the finished frame onto the window in one step.
			event_Renamed.graphics.drawImage(bitmap, 0, 0);
			// Restores the bitmap graphics' original pen, brush and font before it, the brush and
			// the bitmap are disposed.
			memGraphics.setPen(saveMemGraphicsPen);
			memGraphics.setBrush(saveMemGraphicsBrush);
			memGraphics.setFont(saveMemGraphicsFont);
			memGraphics.dispose();
			backGroundBrush.dispose();
			bitmap.dispose();
		}
		// end of onPaint()

		public override  void  onResize(Event event_Renamed)
		{
			base.onResize(event_Renamed);
			if (verticalScrollUnit != 0)
			{
				Point viewSize = getClientSize();
				// Partial rows are dropped: a 130-pixel client area with a 13-pixel unit gives 10
				// units. The guard above prevents division by zero.
				currentHeight = viewSize.y / verticalScrollUnit;
				
				Point verticalPoint = verticalScrollBar.getSize();
				verticalPoint.y = viewSize.y;
				verticalScrollBar.setSize(verticalPoint);
				// Items get the full width less the scroll bar, which is placed at the right edge.
				itemWidth = getWidth() - verticalScrollBar.getWidth();
				verticalScrollBar.setLocation(itemWidth, 0);
				// A new width can change how many units each item needs, so every height and
				// totalUnits is rebuilt before the scroll bar range is set again.
				recalculateItemVerticalHeights();
				adjustVerticalScrollBar();
			}
		}
		// end of onResize()
		
		public override  bool processDialogKey(int keyData)
		{
			// get the position of the scroll bar, and the maximum value
			int currentScrollBarPosition = verticalScrollBar.getValue();
			int maximumScrollBarPosition = verticalScrollBar.getMaximum();
			// largeChange equals currentHeight as set by adjustVerticalScrollBar, so PAGEUP and
			// PAGEDOWN move by one screen.
			int largeChange = verticalScrollBar.getLargeChange();
			// check the key pressed to see if it is either a up or down keypress
			switch (keyData)
			{
				// Arrow keys move by one unit and stop at zero or at the maximum; returning true
				// consumes the key.
				case Keys.DOWN: 
				{
					if (currentScrollBarPosition < maximumScrollBarPosition)
					{
						verticalScrollBar.setValue(currentScrollBarPosition + 1);
					}
					return true;

				}
				
				case Keys.UP: 
				{
					if (currentScrollBarPosition > 0)
					{
						verticalScrollBar.setValue(currentScrollBarPosition - 1);
					}
					return true;
					
				}
				
				case Keys.HOME: 
				{
					if (currentScrollBarPosition > 0)
					{
						verticalScrollBar.setValue(0);
					}
					return true;
					
				}
				
				// END moves to the scroll bar maximum, which is totalUnits.
				case Keys.END: 
				{
					if (currentScrollBarPosition < maximumScrollBarPosition)
					{
						verticalScrollBar.setValue(maximumScrollBarPosition);
					}
					return true;
				}
				
				// Page moves are clamped: with value 3 and largeChange 10, PAGEUP goes to 0.
				case Keys.PAGEUP: 
				{
					if ((currentScrollBarPosition - largeChange) < 0)
					{
						verticalScrollBar.setValue(0);
					}
					else
					{
						verticalScrollBar.setValue(currentScrollBarPosition - largeChange);
					}
					return true;
				}
				
				case Keys.PAGEDOWN: 
				{
					if ((currentScrollBarPosition + largeChange) > maximumScrollBarPosition)
					{
						verticalScrollBar.setValue(maximumScrollBarPosition);
					}
					else
					{
						verticalScrollBar.setValue(currentScrollBarPosition + largeChange);
					}
					return true;
				}
			}
			// Other keys go on to normal dialog key handling.
			return false;
		}
		// end of processDialogKey()

		public virtual  void  refreshStyleSheetSettings(System.Object source, Event event_Renamed)
		{
			// Runs when system settings change, taking colours from the style sheet.
			setBackColor(StyleSheet.getSingleton().getWindowColor());
			setForeColor(StyleSheet.getSingleton().getStandardTextColor());
		}
		/// <summary>
		/// Checks the number of units being displayed with the current height of the listview; resizes the scrollbar accordingly, and repositions it if needs be.
		/// </summary>
		
		private void  adjustVerticalScrollBar()
		{
			System.Int32 localTotalUnits = totalUnits;
			// If everything fits (totalUnits 3, currentHeight 4) the bar is hidden and reset to
			// the top. Otherwise, with totalUnits 10 and currentHeight 4, the maximum becomes 10
			// and the value 6 while setScrollToEnd holds.
			if (localTotalUnits - currentHeight < 0)
			{
				verticalScrollBar.setVisible(false);
				verticalScrollBar.setValue(0);
			}
			else
			{
				verticalScrollBar.setMaximum(localTotalUnits);
				if (setScrollToEnd)
				{
					// Only when the user was already at the bottom; otherwise the current position
					// is kept.
					verticalScrollBar.setValue(localTotalUnits - currentHeight);
				}
				// end of if
				verticalScrollBar.setLargeChange(currentHeight);
				verticalScrollBar.setVisible(true);
			}
		}
		// end of adjustVerticalScrollBar()
		
		private Point getCursorPosition()
		{
			// Reads the cursor in screen coordinates and converts it to this control's client
			// coordinates, the same space as the item rectangles.
			POINT point = new POINT();
			User32.GetCursorPos(point);
			User32.ScreenToClient(getHandle(), point);
			return new Point(point);
		}
		
		private void  onClick(System.Object sender, Event event_Renamed)
		{
			Point cursorPosition = this.getCursorPosition();
			int verticalScrollPosition = verticalScrollBar.getValue();
			int bottomPosition = verticalScrollPosition + currentHeight;
			int drawingPosition = 0;
			ForwardIterator it = items.start();
			while (!it.atEnd())
			{
				ItemInfo itemInfo = (ItemInfo) it.get();
				// An item counts as visible when its first or last unit falls between the scroll
				// value and the bottom unit; the rectangle is computed the same way as in onPaint.
				int bottomItemPosition = drawingPosition + itemInfo.verticalScrollUnitsRequired - 1;
				// is this item visible .. if so, let it draw itself !
				if ((drawingPosition >= verticalScrollPosition && drawingPosition <= bottomPosition) || (bottomItemPosition >= verticalScrollPosition && bottomItemPosition <= bottomPosition))
				{
					int physReference = (drawingPosition - verticalScrollPosition) * verticalScrollUnit;
					// Dispatches by the button of the last mouse-down, and stops at the first item
					// that reports the click handled.
					if (lastMouseDownEvent.button == MouseButton.LEFT && itemInfo.item.onLeftClick(this, new Rectangle(0, physReference, itemWidth, itemInfo.verticalScrollUnitsRequired * verticalScrollUnit), cursorPosition, properties))
					{
						break;
					}
					else if (lastMouseDownEvent.button == MouseButton.RIGHT && itemInfo.item.onRightClick(this, new Rectangle(0, physReference, itemWidth, itemInfo.verticalScrollUnitsRequired * verticalScrollUnit), cursorPosition, properties))
					{
						break;
					}
				}
				drawingPosition = bottomItemPosition + 1;
				// the next item will start at the next unit
				// if we've reached the last visible item, stop
				if (drawingPosition > bottomPosition)
				{
					break;
				}
				it.advance();
			}
		}
		// end of onClick()
		
		private void  onMouseDown(System.Object sender, MouseEvent event_Renamed)
		{
			// Records the event for onClick, which runs after it.
			lastMouseDownEvent = event_Renamed;
		}
		// end of onMouseDown()
		
		private void  onMouseMove(System.Object sender, MouseEvent event_Renamed)
		{
			Point cursorPosition = this.getCursorPosition();
			int verticalScrollPosition = verticalScrollBar.getValue();
			int bottomPosition = verticalScrollPosition + currentHeight;
			int drawingPosition = 0;
			bool alreadyCaptured = false;
			ForwardIterator it = items.start();
			// The walk ends as soon as one visible item reports the move handled.
			while (!alreadyCaptured && !it.atEnd())
			{
				ItemInfo itemInfo = (ItemInfo) it.get();
				int bottomItemPosition = drawingPosition + itemInfo.verticalScrollUnitsRequired - 1;
				// is this item visible .. if so, let it draw itself !
				if ((drawingPosition >= verticalScrollPosition && drawingPosition <= bottomPosition) || (bottomItemPosition >= verticalScrollPosition && bottomItemPosition <= bottomPosition))
				{
					int physReference = (drawingPosition - verticalScrollPosition) * verticalScrollUnit;
					alreadyCaptured = itemInfo.item.onMouseMove(this, new Rectangle(0, physReference, itemWidth, itemInfo.verticalScrollUnitsRequired * verticalScrollUnit), cursorPosition, properties);
				}
				drawingPosition = bottomItemPosition + 1;
				// the next item will start at the next unit
				// if we've reached the last visible item, stop
				if (drawingPosition > bottomPosition)
				{
					break;
				}
				it.advance();
			}
			// Takes mouse capture while some item handles the move and releases it once none does.
			if (alreadyCaptured && !getCapture())
				setCapture(true);
			else if (!alreadyCaptured && getCapture())
				setCapture(false);
		}
		// end of onMouseMove()
		
		private void  onVerticalScrollChanged(System.Object sender, Event event_Renamed)
		{
			// While the bar is hidden, the auto-scroll flag is left as it is. Otherwise, with
			// maximum 10 and currentHeight 4, any value of 6 or more counts as at the end.
			if (verticalScrollBar.getVisible())
				setScrollToEnd = verticalScrollBar.getMaximum() - currentHeight <= verticalScrollBar.getValue();
			invalidate();
		}
		// end of onVerticalScrollChanged()
		
		private void  recalculateItemVerticalHeights()
		{
			// Starts from zero and rebuilds totalUnits from the freshly measured heights, using
			// one graphics object for all items.
			totalUnits = 0;
			Graphics graphics = createGraphics();
			try
			{
				ForwardIterator it = items.start();
				while (!it.atEnd())
				{
					ItemInfo itemInfo = (ItemInfo) it.get();
					itemInfo.verticalScrollUnitsRequired = itemInfo.item.getVerticalUnitsRequired(graphics, verticalScrollUnit, itemWidth, properties);
					totalUnits += itemInfo.verticalScrollUnitsRequired;
					it.advance();
				}
			}
			finally
			{
				graphics.dispose();
				// LET IT THROW OUT
			}
		}
		
		/// <summary>
		/// Lets invokeAsync call addItem on the control's thread; the delegate is built from the
		/// target object and the method name.
		/// </summary>
		private sealed class AddItemInvoker : com.ms.lang.Delegate
		{
			public AddItemInvoker(System.Object object_Renamed, System.String method) : base(object_Renamed, method, "()V")
			{
			}

			/// <summary>
			/// Calls addItem directly through the wrapped delegate.
			/// </summary>
			public void invoke(UserListItem item)
			{
				((bl) __sysDelegate).Invoke(item);
			}

			internal delegate void bl(UserListItem item);

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(System.Object object_Renamed, System.String method)
			{
				// Builds the typed delegate for the named method; a null name throws
				// NullReferenceException.
				return System.Delegate.CreateDelegate(typeof(bl), object_Renamed, method ?? throw new System.NullReferenceException());
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Object dynamicInvokeHelper(System.Object[] args)
			{
				// Only the first argument, the item, is passed on.
				System.Object[] objects = new System.Object[args.Length];
				bl outerInstance = (bl) __sysDelegate;

				objects[0] = args[0];
				return outerInstance.DynamicInvoke(objects);
			}
		}
		
		public class ClassInfo : LocalizableControl.ClassInfo
		{
		}
		
		/// <summary>
		/// Pairs an item with its cached unit height; recalculateItemVerticalHeights overwrites
		/// that height when the width changes.
		/// </summary>
		private class ItemInfo
		{
			private UserListViewer enclosingInstance;
			public UserListItem item;
			public int verticalScrollUnitsRequired;
			public ItemInfo(UserListViewer enclosingInstance, UserListItem item, int verticalScrollUnitsRequired)
			{
				this.enclosingInstance = enclosingInstance;
				this.item = item;
				this.verticalScrollUnitsRequired = verticalScrollUnitsRequired;
			}
		}
	}
}
