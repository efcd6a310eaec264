/*
 * Draws and drives a spreadsheet-style WFC control. Rows and Columns hold the row and column
 * layout, the current cell and the selection end, and a child editor control sits over the current
 * cell while editing. Mouse, keyboard and scroll-bar input all end in setSelection or the private
 * scroll, which update the strip models and mark areas for repaint. Painting is deferred: wndProc
 * copies the pending update region into invalidRegion, and onPaint first brings the painted
 * selection up to date through updateSelection, then draws, either directly or through an
 * off-screen bitmap chosen by upcomingPaintMode. Cells are either Cell objects stored per row or,
 * when dataBound, one reused Cell filled by the presenter and GetCell handlers. Edits, sorts, row
 * inserts and removals raise events whose handlers run before the presenter, and the presenter is
 * called only while the event's ok flag holds.
 */
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.win32;


namespace com.renvonix.ui.grid
{
	
	public abstract class Grid : Control
	{
		public HScrollBarEx hScrollBar;
		public VScrollBarEx vScrollBar;

		/// <summary>
		/// Editor control shown over the current cell. updateEditor swaps it for whatever the
		/// current cell's getEditor returns, so it is not always the default edit.
		/// </summary>
		public Control cellEditor;
		/// <summary>
		/// Default text editor created in initChildControls. Several paths (stopEdit, onMouseUp)
		/// compare cellEditor against it by identity and treat it differently from other editors.
		/// </summary>
		public Edit edit;
		/// <summary>
		/// Never shown or laid out here. Cells whose editor is this control are treated as boolean
		/// cells: space and clicks toggle the value instead of opening an editor. All checks
		/// against it compare by identity.
		/// </summary>
		public readonly Control booleanEditor;

		/// <summary>
		/// Fires every 50 ms while a mouse selection is in progress. It replays the pointer
		/// position as a move so dragging keeps extending the selection even when the mouse is held
		/// still.
		/// </summary>
		private Timer mouseSelectionTimer;
		/// <summary>
		/// Restarted after each paint that used a real off-screen bitmap. Three seconds after the
		/// last such paint it shrinks blitmap back to 1x1.
		/// </summary>
		private Timer blitmapBombTimer;

		public Rows rows;
		public Columns columns;
		/// <summary>
		/// When true, getCell returns the single shared cell filled by onGetCell instead of per-row
		/// stored cells.
		/// </summary>
		public bool dataBound;
		/// <summary>
		/// Optional data source adapter. It supplies cell content in onGetCell and receives edit,
		/// sort, insert and remove events after the handlers, while the event's ok flag stays true.
		/// </summary>
		public IGridPresenter gridPresenter;

		private Color deadBackColor;
		private int deadAreaStyle;
		private bool allowColMoving;
		private int scrollBars;
		private int borderStyle;
		private bool useCellEditorKeys;
		private bool allowSorting;
		private bool handleFixedColClick;
		private bool handleFixedRowClick;
		/// <summary>
		/// Remember whether the last handled click selected a whole column through a fixed row
		/// (header) or a whole row through a fixed column. Shift and Ctrl clicks in onMouseUp use
		/// these flags to choose between extending the existing strip selection and starting a new
		/// one.
		/// </summary>
		private bool lastClickOnHeaderCell;
		private bool lastClickOnFixedColCell;
		private bool delKeyRemovesRows;
		private bool insKeyInsertsRow;
		/// <summary>
		/// When true, typed characters and clicks continue the cell's existing text. When false,
		/// typing replaces the text and a click selects it all.
		/// </summary>
		private bool editAmends;
		private bool autoScroll;
		/// <summary>
		/// Decides what a drag does. 0 extends the selection, and Shift then extends it too. 1
		/// moves the current cell with the pointer. 2 stops presses on fixed rows from starting a
		/// header click.
		/// </summary>
		private int dragCellAction;

		/// <summary>
		/// Values of 4 and above highlight whole rows and enable the Ctrl row-toggling in
		/// setSelection. Only 5 draws a row focus rectangle and keeps navigation from moving the
		/// current column.
		/// </summary>
		public int highlightStyle;
		public bool wrapText;
		public bool canEdit;
		public int textAlignment;
		public int imageAlignment;
		public int fixedCellStyle;
		public Color fixedBackColor;
		public int lostFocusStyle;

		public Color selForeColor;
		public Color selBackColor;
		public Color dimSelForeColor;
		public Color dimSelBackColor;
		public string licensee; 

		/// <summary>
		/// Off-screen drawing surface used by onPaint in paint modes 0 and 1. It is resized to the
		/// client size on demand, and its 1x1 state means it is idle.
		/// </summary>
		private Bitmap blitmap;

		/// <summary>
		/// Prototype and shared instance. In data-bound mode getCell refills and returns this one
		/// object. Otherwise its runtime type is instantiated for each new stored cell.
		/// </summary>
		private Cell cell;
		private GetCellEvent getCellEvent;

		/// <summary>
		/// True only while onGetCell runs inside getCell, so code reached from the presenter or
		/// handlers can tell a data fill from a user change.
		/// </summary>
		public bool populatingGrid;

		/// <summary>
		/// Counts row, column and cell invalidations since the last paint. After ten of them the
		/// whole control is invalidated once and later calls are skipped until onPaint resets the
		/// count.
		/// </summary>
		private int invalidCallCount;

		private bool designEditing;
		private bool headerClick;
		/// <summary>
		/// Set when a mouse press should act only on release, such as a press on an
		/// already-selected cell or on a fixed strip. While set, drags do not change the selection.
		/// </summary>
		private bool pauseActionUntilMouseUp;

		public bool editingCell;
		/// <summary>
		/// Set whenever something that may move or change the current cell's editor is invalidated.
		/// onPaint then calls updateEditor to reposition and refill it.
		/// </summary>
		public bool invalidEditor;

		private int prevHoverRow;
		private int prevHoverCol;

		private int lastMouseX;
		private int lastMouseY;

		/// <summary>
		/// Tracks a press on a header cell: where it started, where the dragged header is now, and
		/// which column it belongs to. onMouseUp uses it to decide between moving and sorting that
		/// column.
		/// </summary>
		private StripMovement colMovement;
		/// <summary>
		/// Selection as last drawn. onPaint compares it with the live selection to detect that
		/// setSelection has run since the last paint.
		/// </summary>
		private GridRect paintedSelection;

		/// <summary>
		/// Copy of the window's pending update region, taken in wndProc before each paint. The draw
		/// routines test rectangles against it to skip cells that need no repaint.
		/// </summary>
		public Region invalidRegion;
		/// <summary>
		/// True when the current paint clip covers the whole grid area, letting the draw routines
		/// skip their per-rectangle region checks.
		/// </summary>
		public bool totalRedraw;
		/// <summary>
		/// Hint for the next paint, reset to 0 after each paint. Modes 0 and 1 draw through
		/// blitmap, other modes draw straight to the screen, and mode 3 also skips clearing the
		/// background.
		/// </summary>
		public int upcomingPaintMode;

		/// <summary>
		/// Mark that the next setSelection comes from a mouse click or Ctrl+space, or (FromKey)
		/// from a vertical arrow key. Under Ctrl with row highlighting, setSelection uses them to
		/// toggle rows instead of replacing the row set, and clears each flag once it is used.
		/// </summary>
		private bool potentialNonContigousAction;
		private bool potentialNonContigousActionFromKey;
		/// <summary>
		/// Set by onDoubleClick and cleared on mouse up, so the second press of a double click does
		/// not redo the selection in onMouseDown.
		/// </summary>
		private bool doubleClickJustHappened;

		/// <summary>
		/// Multicast delegate fields behind the add/remove pairs below. A null field means no
		/// subscribers, and each on* method checks for null before invoking.
		/// </summary>
		public AfterEditEventHandler afterEditEH;
		public EventHandler afterSortEH;
		public BeforeEditEventHandler beforeEditEH;
		public BeforeSortEventHandler beforeSortEH;
		public ValueChangeEventHandler colResizeEH;
		public ValueChangedEventHandler colResizedEH;
		public DrawCellEventHandler drawCellEH;
		public EnterCellEventHandler enterCellEH;
		public GetCellEventHandler getCellEH;
		public HitCellEventHandler hitCellEH;
		public HoverCellEventHandler hoverCellEH;
		public InsertStripEventHandler insertRowEH;
		public RemoveStripEventHandler removeRowEH;
		public ValueChangeEventHandler rowResizeEH;
		public ValueChangedEventHandler rowResizedEH;
		public EventHandler scrollEH;

		private IDataSource dataSource;
		private GridRecordsetPresenter rsPresenter;
		/// <summary>
		/// Kept even when no recordset presenter exists yet, so setDataSource can pass it on to the
		/// presenter it creates.
		/// </summary>
		private string dataMember;

		public virtual void  addOnAfterEdit(AfterEditEventHandler value)
		{
			// Delegate.combine builds a new multicast delegate containing the existing subscribers
			// plus value. The matching remove method strips value out again.
			afterEditEH = (AfterEditEventHandler) com.ms.lang.Delegate.combine(afterEditEH, value);
		}

		public virtual void  onAfterEdit(AfterEditEvent event_)
		{
			if (afterEditEH != null)
			{
				// Handlers run first and may clear ok. The presenter applies the edit only if ok
				// is still true afterwards.
				afterEditEH.invoke(this, event_);
			}
			if (event_.ok && gridPresenter != null)
			{
				gridPresenter.afterEdit(event_);
			}
		}

		public virtual void  removeOnAfterEdit(AfterEditEventHandler value)
		{
			afterEditEH = (AfterEditEventHandler) com.ms.lang.Delegate.remove(afterEditEH, value);
		}

		public virtual void  addOnAfterSort(EventHandler value)
		{
			afterSortEH = (EventHandler) com.ms.lang.Delegate.combine(afterSortEH, value);
		}

		public virtual void  onAfterSort(Event event_)
		{
			if (afterSortEH != null)
			{
				afterSortEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnAfterSort(EventHandler value)
		{
			afterSortEH = (EventHandler) com.ms.lang.Delegate.remove(afterSortEH, value);
		}

		public virtual void  addOnBeforeEdit(BeforeEditEventHandler value)
		{
			beforeEditEH = (BeforeEditEventHandler) com.ms.lang.Delegate.combine(beforeEditEH, value);
		}

		public virtual void  onBeforeEdit(BeforeEditEvent event_)
		{
			if (beforeEditEH != null)
			{
				beforeEditEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnBeforeEdit(BeforeEditEventHandler value)
		{
			beforeEditEH = (BeforeEditEventHandler) com.ms.lang.Delegate.remove(beforeEditEH, value);
		}

		public virtual void  addOnBeforeSort(BeforeSortEventHandler value)
		{
			beforeSortEH = (BeforeSortEventHandler) com.ms.lang.Delegate.combine(beforeSortEH, value);
		}

		public virtual void  onBeforeSort(BeforeSortEvent event_)
		{
			if (beforeSortEH != null)
			{
				beforeSortEH.invoke(this, event_);
			}
			if (event_.ok && gridPresenter != null)
			{
				gridPresenter.beforeSort(event_);
			}
		}

		public virtual void  removeOnBeforeSort(BeforeSortEventHandler value)
		{
			beforeSortEH = (BeforeSortEventHandler) com.ms.lang.Delegate.remove(beforeSortEH, value);
		}

		public virtual void  addOnColResize(ValueChangeEventHandler value)
		{
			colResizeEH = (ValueChangeEventHandler) com.ms.lang.Delegate.combine(colResizeEH, value);
		}

		public virtual void  onColResize(ValueChangeEvent event_)
		{
			if (colResizeEH != null)
			{
				colResizeEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnColResize(ValueChangeEventHandler value)
		{
			colResizeEH = (ValueChangeEventHandler) com.ms.lang.Delegate.remove(colResizeEH, value);
		}

		public virtual void  addOnColResized(ValueChangedEventHandler value)
		{
			colResizedEH = (ValueChangedEventHandler) com.ms.lang.Delegate.combine(colResizedEH, value);
		}

		public virtual void  onColResized(ValueChangedEvent event_)
		{
			if (colResizedEH != null)
			{
				colResizedEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnColResized(ValueChangedEventHandler value)
		{
			colResizedEH = (ValueChangedEventHandler) com.ms.lang.Delegate.remove(colResizedEH, value);
		}

		public virtual void  addOnDrawCell(DrawCellEventHandler value)
		{
			drawCellEH = (DrawCellEventHandler) com.ms.lang.Delegate.combine(drawCellEH, value);
		}

		public virtual void  onDrawCell(DrawCellEvent event_)
		{
			if (drawCellEH != null)
			{
				drawCellEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnDrawCell(DrawCellEventHandler value)
		{
			drawCellEH = (DrawCellEventHandler) com.ms.lang.Delegate.remove(drawCellEH, value);
		}

		public virtual void  addOnEnterCell(EnterCellEventHandler value)
		{
			enterCellEH = (EnterCellEventHandler) com.ms.lang.Delegate.combine(enterCellEH, value);
		}

		public virtual void  onEnterCell(EnterCellEvent event_)
		{
			if (enterCellEH != null)
			{
				enterCellEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnEnterCell(EnterCellEventHandler value)
		{
			enterCellEH = (EnterCellEventHandler) com.ms.lang.Delegate.remove(enterCellEH, value);
		}

		public virtual void  addOnGetCell(GetCellEventHandler value)
		{
			getCellEH = (GetCellEventHandler) com.ms.lang.Delegate.combine(getCellEH, value);
		}

		public virtual void  onGetCell(GetCellEvent event_)
		{
			// The order is the reverse of the other events: the presenter fills the cell first, so
			// GetCell handlers can override or add to what it supplied.
			if (gridPresenter != null)
			{
				gridPresenter.getCell(event_);
			}
			if (getCellEH != null)
			{
				getCellEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnGetCell(GetCellEventHandler value)
		{
			getCellEH = (GetCellEventHandler) com.ms.lang.Delegate.remove(getCellEH, value);
		}

		public virtual void  addOnHitCell(HitCellEventHandler value)
		{
			hitCellEH = (HitCellEventHandler) com.ms.lang.Delegate.combine(hitCellEH, value);
		}

		public virtual void  onHitCell(HitCellEvent event_)
		{
			if (hitCellEH != null)
			{
				hitCellEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnHitCell(HitCellEventHandler value)
		{
			hitCellEH = (HitCellEventHandler) com.ms.lang.Delegate.remove(hitCellEH, value);
		}

		public virtual void  addOnHoverCell(HoverCellEventHandler value)
		{
			hoverCellEH = (HoverCellEventHandler) com.ms.lang.Delegate.combine(hoverCellEH, value);
		}

		public virtual void  onHoverCell(HoverCellEvent event_)
		{
			if (hoverCellEH != null)
			{
				hoverCellEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnHoverCell(HoverCellEventHandler value)
		{
			hoverCellEH = (HoverCellEventHandler) com.ms.lang.Delegate.remove(hoverCellEH, value);
		}

		public virtual void  addOnInsertRow(InsertStripEventHandler value)
		{
			insertRowEH = (InsertStripEventHandler) com.ms.lang.Delegate.combine(insertRowEH, value);
		}

		public virtual void  onInsertRow(InsertStripEvent event_)
		{
			if (insertRowEH != null)
			{
				insertRowEH.invoke(this, event_);
			}
			if (event_.ok && gridPresenter != null)
			{
				gridPresenter.insertRow(event_);
			}
		}

		public virtual void  removeOnInsertRow(InsertStripEventHandler value)
		{
			insertRowEH = (InsertStripEventHandler) com.ms.lang.Delegate.remove(insertRowEH, value);
		}

		public virtual void  addOnRemoveRow(RemoveStripEventHandler value)
		{
			removeRowEH = (RemoveStripEventHandler) com.ms.lang.Delegate.combine(removeRowEH, value);
		}

		public virtual void  onRemoveRow(RemoveStripEvent event_)
		{
			if (removeRowEH != null)
			{
				removeRowEH.invoke(this, event_);
			}
			if (event_.ok && gridPresenter != null)
			{
				gridPresenter.removeRow(event_);
			}
		}

		public virtual void  removeOnRemoveRow(RemoveStripEventHandler value)
		{
			removeRowEH = (RemoveStripEventHandler) com.ms.lang.Delegate.remove(removeRowEH, value);
		}

		public virtual void  addOnRowResize(ValueChangeEventHandler value)
		{
			rowResizeEH = (ValueChangeEventHandler) com.ms.lang.Delegate.combine(rowResizeEH, value);
		}

		public virtual void  onRowResize(ValueChangeEvent event_)
		{
			if (rowResizeEH != null)
			{
				rowResizeEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnRowResize(ValueChangeEventHandler value)
		{
			rowResizeEH = (ValueChangeEventHandler) com.ms.lang.Delegate.remove(rowResizeEH, value);
		}

		public virtual void  addOnRowResized(ValueChangedEventHandler value)
		{
			rowResizedEH = (ValueChangedEventHandler) com.ms.lang.Delegate.combine(rowResizedEH, value);
		}

		public virtual void  onRowResized(ValueChangedEvent event_)
		{
			if (rowResizedEH != null)
			{
				rowResizedEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnRowResized(ValueChangedEventHandler value)
		{
			rowResizedEH = (ValueChangedEventHandler) com.ms.lang.Delegate.remove(rowResizedEH, value);
		}

		public virtual void  addOnScroll(EventHandler value)
		{
			scrollEH = (EventHandler) com.ms.lang.Delegate.combine(scrollEH, value);
		}

		public virtual void  onScroll(Event event_)
		{
			if (scrollEH != null)
			{
				scrollEH.invoke(this, event_);
			}
		}

		public virtual void  removeOnScroll(EventHandler value)
		{
			scrollEH = (EventHandler) com.ms.lang.Delegate.remove(scrollEH, value);
		}

		private bool isAltKeyPressed()
		{
			bool result;
			// The modifier helpers read the live keyboard state from Control.getModifierKeys
			// rather than any event, so they reflect the moment of the call.
			if ((com.ms.wfc.ui.Control.getModifierKeys() & 262144) != 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private bool isControlKeyPressed()
		{
			bool result;
			if ((com.ms.wfc.ui.Control.getModifierKeys() & 131072) != 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private bool isShiftKeyPressed()
		{
			bool result;
			if ((com.ms.wfc.ui.Control.getModifierKeys() & 65536) != 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public Grid()
		{
			// Rows and Columns are created first because updateDimensions and the scroll-bar setup
			// below read counts and fixed sizes from them.
			rows = new Rows(7,this);
			columns = new Columns(7,this);
			dataBound = false;
			deadBackColor = Color.CONTROLDARK;
			deadAreaStyle = 0;
			allowColMoving = true;
			scrollBars = 3;
			borderStyle = 1;
			useCellEditorKeys = true;
			allowSorting = true;
			handleFixedColClick = false;
			handleFixedRowClick = false;
			lastClickOnHeaderCell = false;
			lastClickOnFixedColCell = false;
			delKeyRemovesRows = false;
			insKeyInsertsRow = false;
			editAmends = true;
			autoScroll = true;
			dragCellAction = 0;
			highlightStyle = 1;
			wrapText = false;
			canEdit = true;
			textAlignment = 33;
			imageAlignment = 36;
			fixedCellStyle = 0;
			fixedBackColor = Color.CONTROL;
			lostFocusStyle = 0;
			selForeColor = Color.HIGHLIGHTTEXT;
			selBackColor = Color.HIGHLIGHT;
			dimSelForeColor = Color.BLACK;
			dimSelBackColor = Color.LIGHTGRAY;
			blitmap = new Bitmap(1,1);
			colMovement = new StripMovement();
			paintedSelection = new GridRect(this);
			invalidRegion = new Region();
			// Window styles are set before the scroll bars and editors are added as children.
			setStyle(4,true);
			setStyle(512,true);
			setStyle(256,true);
			setStyle(2,true);
			setTabStop(false);
			setBackColor(Color.WINDOW);
			// The scroll bars must exist before updateDimensions, which sets their ranges, and
			// before initChildControls adds the editor next to them.
			initScrollBars();
			initChildControls();
			booleanEditor = new Control();
			setBounds(0,0,200,140);
			// The grid is given its 200x140 default size before the scroll bars are sized to it.
			updateDimensions();
			cell = new Cell();
			// The shared cell and its event are created last, so getCell must not be reached
			// during the earlier construction steps.
			getCellEvent = new GetCellEvent(cell);
		}

		public override CreateParams getCreateParams()
		{
			CreateParams result = base.getCreateParams();
			// borderStyle 1 and 2 each add a different extended window style bit, and any other
			// value adds neither. setBorderStyle recreates the handle so a change takes effect.
			if (borderStyle == 1)
			{
				result.exStyle |= 131072;
			}
			if (borderStyle == 2)
			{
				result.exStyle |= 512;
			}
			return result;
		}

		public override void dispose()
		{
			// The timers and the never-parented booleanEditor are disposed explicitly before the
			// control itself.
			mouseSelectionTimer.dispose();
			blitmapBombTimer.dispose();
			booleanEditor.dispose();
			base.dispose();
		}

		private void initScrollBars()
		{
			// Each scroll bar reports two things: dragging (Scroll) scrolls the grid, and any
			// value change (ValueChanged) raises the grid's own Scroll event.
			hScrollBar = new HScrollBarEx();
			vScrollBar = new VScrollBarEx();
			hScrollBar.setDock(2);
			vScrollBar.setDock(4);
			hScrollBar.setTabStop(false);
			vScrollBar.setTabStop(false);
			vScrollBar.addOnScroll(new ScrollEventHandler(this.vert_scroll));
			hScrollBar.addOnScroll(new ScrollEventHandler(this.horiz_scroll));
			vScrollBar.addOnValueChanged(new EventHandler(this.vert_valueChanged));
			hScrollBar.addOnValueChanged(new EventHandler(this.horiz_valueChanged));
			add(hScrollBar);
			add(vScrollBar);
		}

		private void initChildControls()
		{
			edit = new Edit();
			addCellEditor(edit);
			cellEditor = edit;
			mouseSelectionTimer = new Timer();
			// 50 ms is how often a held-down mouse drag is replayed as a move while selecting.
			mouseSelectionTimer.setInterval(50);
			mouseSelectionTimer.addOnTimer(new EventHandler(this.mouseSelectionTimer_timer));
			blitmapBombTimer = new Timer();
			blitmapBombTimer.setInterval(3000);
			blitmapBombTimer.addOnTimer(new EventHandler(this.blitmapBombTimer_timer));
		}
		
		public virtual Control getCellEditor()
		{
			return cellEditor;
		}

		/// <summary>
		/// A null editor or one that is already a child is ignored. Otherwise the editor is
		/// prepared and added hidden. Keys are hooked on its main editor, the inner control for an
		/// IComplexCellEditor, so navigation keys pressed while typing still reach the grid.
		/// </summary>
		public virtual void  addCellEditor(Control cellEditor)
		{
			if (cellEditor == null)
			{
				return ;
			}
			if (contains(cellEditor))
			{
				return ;
			}
			if (getMainEditor(cellEditor) is Edit)
			{
				((Edit) getMainEditor(cellEditor)).setAutoSize(false);
				((Edit) getMainEditor(cellEditor)).setBorderStyle(0);
			}
			if (getMainEditor(cellEditor) is ComboBox)
			{
				((ComboBox) getMainEditor(cellEditor)).addOnSelectedIndexChanged(new EventHandler(this.comboBox_selectedIndexChanged));
			}
			cellEditor.hide();
			cellEditor.setTabStop(false);
			getMainEditor(cellEditor).addOnKeyDown(new KeyEventHandler(this.cellEditor_keyDown));
			add(cellEditor);
		}

		/// <summary>
		/// A composite editor names its inner input control through getMainEditor. Any other
		/// control is its own main editor.
		/// </summary>
		private Control getMainEditor(Control c)
		{
			Control result;
			if (c is IComplexCellEditor)
			{
				result = ((IComplexCellEditor) c).getMainEditor();
			}
			else
			{
				result = c;
			}
			return result;
		}


		public virtual Control getMainEditor()
		{
			return getMainEditor(cellEditor);
		}

		/// <summary>
		/// While a combo's list is dropped down, keys 38 and 40 are left to the combo. Otherwise,
		/// when useCellEditorKeys is on, the navigation and commit keys listed below are forwarded
		/// to processDialogKey, so they move the grid or end the edit even while the editor has
		/// focus.
		/// </summary>
		private void cellEditor_keyDown(System.Object source, KeyEvent e)
		{
			if (cellEditor is ComboBox && ((ComboBox) cellEditor).getDroppedDown() && (e.keyData == 38 || e.keyData == 40))
			{
				return ;
			}
			if (!useCellEditorKeys)
			{
				return;
			}
			if (e.keyData == 38 || e.keyData == 40 || e.keyData == 34 || e.keyData == 33 || e.keyData == 9 || e.keyData == 13)
			{
				processDialogKey(e.keyData);
			}
		}

		private void comboBox_selectedIndexChanged(System.Object source, Event e)
		{
			stopEdit(true);
		}

		/// <summary>
		/// Called from onPaint whenever invalidEditor is set. Without a current cell, or when focus
		/// should not be shown, it commits any edit and leaves the editor hidden. Otherwise it
		/// switches cellEditor to the current cell's editor, places it and reloads its content.
		/// </summary>
		private void updateEditor()
		{
			cellEditor.hide();
			if (!getCurCellExists() || !shouldShowFocus())
			{
				stopEdit(true);
				return ;
			}
			invalidEditor = false;
			cellEditor = getCurCell().getEditor();
			updateCellEditorBounds();
			copyCellContentToEditor();
		}

		private void updateCellEditorBounds()
		{
			if (!getCurCellExists())
			{
				return ;
			}
			Rectangle cellEditorRect = getCellEditorRect();
			// Editors other than Edit and ComboBox are drawn 1 pixel inside the cell on every
			// side. Alignment flag 4 widens the editor by one pixel.
			if (!(cellEditor is Edit) && !(cellEditor is ComboBox))
			{
				cellEditorRect.inflate(-1,-1);
			}
			if ((getCurCell().getTextAlignment() & 4) != 0)
			{
				cellEditorRect.width++;
			}
			cellEditor.setBounds(cellEditorRect);
			if (cellEditor is ComboBox)
			{
				((ComboBox) cellEditor).setItemHeight(cellEditorRect.height - 6);
			}
			// The default edit is only re-shown here if it was already visible, so repositioning
			// during a scroll does not open it. Other editors are shown whenever the cell can be
			// edited now.
			if (cellEditor != edit || edit.getVisible())
			{
				cellEditor.setVisible(getCurCell().getCanEditNow());
			}
		}

		private void copyCellContentToEditor()
		{
			if (!getCurCellExists())
			{
				return ;
			}
			Cell c = getCurCell();
			cellEditor.setText(c.getText());
			cellEditor.setBackColor(c.getCurBackColor());
			cellEditor.setForeColor(c.getCurForeColor());
			cellEditor.setFont(c.getFont());
			if (getMainEditor() is Edit)
			{
				Edit cellEdit = (Edit) getMainEditor();
				// Wrapping cells get a multiline editor with alignment 0 whatever the cell's
				// alignment. Otherwise flag 4 of the cell alignment is tested before flag 2, and
				// neither flag means alignment 0.
				if (c.getWrapText())
				{
					cellEdit.setTextAlign(0);
					cellEdit.setMultiline(true);
					return ;
				}
				cellEdit.setMultiline(false);
				int textAlignment = c.getTextAlignment();
				if ((textAlignment & 4) != 0)
				{
					cellEdit.setTextAlign(1);
					return ;
				}
				if ((textAlignment & 2) != 0)
				{
					cellEdit.setTextAlign(2);
					return ;
				}
				cellEdit.setTextAlign(0);
			}
		}

		/// <summary>
		/// Does nothing if an edit is already running, there is no current cell, the cell cannot be
		/// edited now, or the main editor is disabled. The editor takes the cell's colours before
		/// BeforeEdit is raised, and a handler clearing ok cancels the edit before anything becomes
		/// visible.
		/// </summary>
		public virtual void  startEdit()
		{
			if (editingCell || !getCurCellExists())
			{
				return ;
			}
			if (getCurCell().getCanEditNow() && getMainEditor().getEnabled())
			{
				cellEditor.setBackColor(getCurCell().getBackColor());
				cellEditor.setForeColor(getCurCell().getForeColor());
				BeforeEditEvent beforeEditEvent = new BeforeEditEvent();
				onBeforeEdit(beforeEditEvent);
				if (!beforeEditEvent.ok)
				{
					return ;
				}
				editingCell = true;
				invalidate(getCurCell().getRect());
				cellEditor.show();
				// Focus is moved into the editor only if it is not already somewhere inside it, so
				// a composite editor keeps focus on whichever part holds it.
				if (!ControlEx.containsFocus(cellEditor))
				{
					getMainEditor().focus();
				}
			}
		}

		public virtual void  stopEdit(bool keep)
		{
			if (!editingCell)
			{
				return ;
			}
			// The flag is cleared before anything else so nested calls, such as the onGotFocus
			// triggered by focus() below, return at once instead of committing twice.
			editingCell = false;
			bool hadFocus = ControlEx.containsFocus(cellEditor);
			if (keep)
			{
				// With keep, AfterEdit receives the editor text and the cell is written only if ok
				// stays true. Without keep, the editor is reset to the cell's text.
				AfterEditEvent afterEditEvent = new AfterEditEvent(cellEditor.getText());
				onAfterEdit(afterEditEvent);
				if (afterEditEvent.ok)
				{
					getCurCell().setText(cellEditor.getText());
					invalidEditor = false;
				}
			}
			else
			{
				cellEditor.setText(getCurCell().getText());
			}
			if (hadFocus)
			{
				focus();
			}
			invalidate(getCurCell().getRect());
			// Only the default edit is hidden. Other editors stay visible over their cell until
			// updateEditor runs.
			if (cellEditor == edit)
			{
				cellEditor.hide();
			}
		}

		private void toggleBoolean()
		{
			bool b = true;
			if (!getCurCell().getCanEditNow())
			{
				return ;
			}
			// XOR with true flips the value. Handlers see the new value first, and the cell
			// changes only if ok stays true.
			AfterEditEvent afterEditEvent = new AfterEditEvent(getCurCell().getBoolean() ^ b);
			onAfterEdit(afterEditEvent);
			if (afterEditEvent.ok)
			{
				Cell cell = getCurCell();
				cell.setBoolean(cell.getBoolean() ^ b);
			}
		}

		public override void  onLostFocus(Event e)
		{
			mouseSelectionTimer.stop();
			// Focus still inside the grid means it moved to a child, normally the editor, so
			// editing starts. Focus leaving entirely ends design editing and repaints the
			// selection in its unfocused look.
			if (ControlEx.containsFocus(this))
			{
				startEdit();
			}
			else
			{
				designEditing = false;
				updateEditor();
				invalidateFocus();
			}
			base.onLostFocus(e);
		}

		public override void  onGotFocus(Event e)
		{
			invalidateFocus();
			// Focus coming back to the grid itself ends any edit, keeping the text, and refreshes
			// the editor.
			stopEdit(true);
			updateEditor();
			base.onGotFocus(e);
		}

		private void invalidateFocus()
		{
			if (!getCurCellExists())
			{
				return;
			}
			// From lostFocusStyle 2 upwards, gaining or losing focus does not repaint the selected
			// rows.
			if (lostFocusStyle >= 2)
			{
				return ;
			}
			int[] selRowNums = getSelRowNums();
			for (int i = 0; i < selRowNums.Length; i++)
			{
				invalidateRow(selRowNums[i]);
			}
		}

		public virtual bool shouldShowFocus()
		{
			bool result;
			// The focus look is kept while focus is anywhere inside the grid, or always with
			// lostFocusStyle 2.
			if (!ControlEx.containsFocus(this) && lostFocusStyle != 2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The returned rectangle excludes each strip's grid line. A column of size 64 with a line
		/// size of 1 gives a width of 63.
		/// </summary>
		public virtual Rectangle getCellRect(int row, int col)
		{
			Rectangle result = new Rectangle();
			result.x = columns.getFirstPixel(col);
			result.y = rows.getFirstPixel(row);
			result.width = columns.getSize(col) - columns.getLineSize(col);
			result.height = rows.getSize(row) - rows.getLineSize(row);
			return result;
		}

		private void updateDimensions()
		{
			// Fixed strips are outside the scroll range. With 1 fixed row and 20 rows, the
			// vertical bar runs from 1 to 19.
			hScrollBar.setMinimum(columns.getFixedStrips());
			vScrollBar.setMinimum(rows.getFixedStrips());
			hScrollBar.setMaximum(columns.length() - 1);
			vScrollBar.setMaximum(rows.length() - 1);
			updateScrollBars();
		}

		public virtual void  updateScrollBars()
		{
			// ScrollBarsEx combines the scrollBars setting with whether scrolling is possible at
			// all. A page is the number of visible strips, but never less than 1.
			vScrollBar.setVisible(ScrollBarsEx.hasVertical(scrollBars, rows.canScrollAtAll()));
			hScrollBar.setVisible(ScrollBarsEx.hasHorizontal(scrollBars, columns.canScrollAtAll()));
			vScrollBar.setLargeChange(System.Math.Max(1, getRowsVisible()));
			hScrollBar.setLargeChange(System.Math.Max(1, getColsVisible()));
			// The thumbs are synced to the first fully visible strip only when more than one strip
			// can scroll.
			if (rows.getFreeStrips() > 1)
			{
				vScrollBar.setValue(getFirstEntireRow());
			}
			if (columns.getFreeStrips() > 1)
			{
				hScrollBar.setValue(getFirstEntireCol());
			}
			hScrollBar.performLayout();
		}

		private void horiz_scroll(System.Object source, ScrollEvent e)
		{
			suggestUpcomingPaintMode(3);
			// getScrollToBeFirst turns the bar's new value into the shift that makes that column
			// first, and the non-smooth private scroll applies it. The paint-mode hint asks for
			// direct drawing during the drag.
			scroll(columns.getScrollToBeFirst(e.newValue), 0, false);
		}

		private void horiz_valueChanged(System.Object source, Event e)
		{
			onScroll(e);
		}

		private void vert_scroll(System.Object source, ScrollEvent e)
		{
			suggestUpcomingPaintMode(3);
			scroll(0, rows.getScrollToBeFirst(e.newValue), false);
		}

		private void vert_valueChanged(System.Object source, Event e)
		{
			onScroll(e);
		}

		private Rectangle getNonFixedRect()
		{
			// Area right of the fixed columns and below the fixed rows, clipped to the grid area
			// without the scroll bars.
			return new Rectangle(columns.getFixedSize(), rows.getFixedSize(), getGridWidth() - columns.getFixedSize(), getGridHeight() - rows.getFixedSize());
		}

		private Rectangle getGridRect()
		{
			return new Rectangle(0, 0, getGridWidth(), getGridHeight());
		}

		/// <summary>
		/// The grid area shrinks by a scroll bar's thickness only while that bar is visible.
		/// </summary>
		public virtual int getGridWidth()
		{
			if (vScrollBar.getVisible())
			{
				return getClientSize().x - vScrollBar.getWidth();
			}
			return getClientSize().x;
		}

		public virtual int getGridHeight()
		{
			if (hScrollBar.getVisible())
			{
				return getClientSize().y - hScrollBar.getHeight();
			}
			return getClientSize().y;
		}

		public override void  onResize(Event e)
		{
			updateScrollBars();
			suggestUpcomingPaintMode(2);
			base.onResize(e);
		}

		private bool checkComboKey(int keyData)
		{
			bool result;
			// Key 40 with Ctrl on a combo-edited cell opens the editor with its list dropped down
			// and consumes the key.
			if (cellEditor is ComboBox && keyData == 40 && isControlKeyPressed())
			{
				startEdit();
				cellEditor.focus();
				((ComboBox) cellEditor).setDroppedDown(true);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The modifier bits are removed by XOR, so keyCode is the bare key code and Ctrl and Shift are
		/// queried separately. Shift extends the selection only when dragging selects
		/// (dragCellAction 0). Otherwise arrows move the current cell.
		/// </summary>
		public override bool processDialogKey(int keyData)
		{
			bool controlKeyPressed = isControlKeyPressed();
			bool selMove = isShiftKeyPressed() && dragCellAction == 0;
			int keyCode = keyData ^ com.ms.wfc.ui.Control.getModifierKeys();
			// When the grid is a tab stop, key 9 moves focus to the next control instead of moving
			// between cells.
			if (getTabStop() && keyCode == 9)
			{
				selectNextControl(this, true, true, false, true);
				return base.processDialogKey(keyCode);
			}
			if (checkComboKey(keyCode))
			{
				return true;
			}
			// Only vertical arrows arm the keyboard form of Ctrl row-toggling in setSelection.
			potentialNonContigousActionFromKey = (keyCode == 38 || keyCode == 40);
			if (keyCode == 33)
			{
				// Keys 33 and 34 move a page, meaning the number of currently visible rows. Keys
				// 38, 40, 37 and 39 move one row or column.
				moveSelection(-getRowsVisible(), 0, selMove);
			}
			else if (keyCode == 34)
			{
				moveSelection(getRowsVisible(), 0, selMove);
			}
			else if (keyCode == 38)
			{
				moveSelection(-1, 0, selMove);
			}
			else if (keyCode == 40)
			{
				moveSelection(1, 0, selMove);
			}
			else if (keyCode == 37)
			{
				moveSelection(0, -1, selMove);
			}
			else if (keyCode == 39)
			{
				moveSelection(0, 1, selMove);
			}
			else if (keyCode == 9)
			{
				tabCell((!isShiftKeyPressed()) ? 1 : (-1));
			}
			else if (keyCode == 36 && !controlKeyPressed && !editingCell)
			{
				setCell(getRow(), getFixedCols());
			}
			else if (keyCode == 35 && !controlKeyPressed && !editingCell)
			{
				setCell(getRow(), getColCount() - 1);
			}
			else if (keyCode == 36 && controlKeyPressed && !editingCell)
			{
				setCell(getFixedRows(), getCol());
			}
			else if (keyCode == 35 && controlKeyPressed && !editingCell)
			{
				setCell(getRowCount() - 1, getCol());
			}
			else if (keyCode == 13 && useCellEditorKeys)
			{
				stopEdit(true);
			}
			else if (keyCode == 27 && useCellEditorKeys)
			{
				// Key 27 cancels the edit but returns false, so the key is reported as not
				// handled.
				stopEdit(false);
				return false;
			}
			else
			{
				return base.processDialogKey(keyCode);
			}
			return true;
		}

		public override void  onKeyPress(KeyPressEvent e)
		{
			base.onKeyPress(e);
			if (e.handled)
			{
				return ;
			}
			if (e.keyChar == '\t')
			{
				return ;
			}
			// Keys typed while the editor has focus belong to the editor, not the grid.
			if (ControlEx.containsFocus(cellEditor))
			{
				return ;
			}
			// Ctrl+space re-selects the current cell with the non-contiguous flag armed, so
			// setSelection toggles the row set rather than replacing it.
			if (e.keyChar == ' ' && isControlKeyPressed())
			{
				potentialNonContigousAction = true;
				setCell(getRow(), getCol());
			}
			else if (e.keyChar == ' ' && cellEditor == booleanEditor)
			{
				toggleBoolean();
			}
			else
			{
				if (getMainEditor() is Edit)
				{
					Edit edit = (Edit) getMainEditor();
					if (StringEx.isPrintable(e.keyChar) && e.keyChar != ' ' && edit.getEnabled() && !edit.getReadOnly())
					{
                        // The typed character reaches the editor before startEdit, so it is not
                        // lost. With editAmends it is appended to the existing text. Otherwise it
                        // replaces the text. Space is left out because it has its own meaning
                        // above.
                        edit.setText(
							(editAmends) ?
							(("" + edit.getText()) + e.keyChar) :
							(("" + e.keyChar))
						);
					}
					// The caret goes to the end so further typing continues after the inserted
					// character.
					edit.setSelectionStart(edit.getText().Length);
				}
				startEdit();
			}
		}

		public override void  onKeyDown(KeyEvent e)
		{
			base.onKeyDown(e);
			if (e.handled)
			{
				return ;
			}
			// With delKeyRemovesRows, key 46 asks to remove the selected row range, from
			// getSelRowMin to getSelRowMax. Otherwise keys 46 and 8 clear the editor and open it.
			if (delKeyRemovesRows && e.getKeyCode() == 46 && getCurCellExists())
			{
				onRemoveRow(new RemoveStripEvent(getSelRowMin(), getSelRowMax()));
			}
			else if (e.keyData == 46 || e.keyData == 8)
			{
				cellEditor.setText("");
				startEdit();
			}
			else if (e.keyData == 113 && getMainEditor() is Edit)
			{
				startEdit();
				((Edit) getMainEditor()).selectAll();
			}
			else if (insKeyInsertsRow && e.keyData == 45)
			{
				onInsertRow(new InsertStripEvent(getRow()));
			}
		}

		public override void  onMouseWheel(MouseEvent e)
		{
			// The wheel scrolls by the system's lines-per-notch setting and uses the smooth
			// 20-step scroll. A positive delta moves toward lower row numbers.
			int mouseWheelScrollLines = com.ms.wfc.app.SystemInformation.getMouseWheelScrollLines();
			if (e.delta > 0)
			{
				scroll(0, rows.getScrollToBeFirst(rows.getFirstStrip() - mouseWheelScrollLines), true);
			}
			else
			{
				scroll(0, rows.getScrollToBeFirst(rows.getFirstStrip() + mouseWheelScrollLines), true);
			}
			// The cell under the pointer may change after the scroll even though the pointer
			// stayed put, so hover is re-checked.
			checkHoverCell(e);
			base.onMouseWheel(e);

		}

		public override void  onDoubleClick(Event e)
		{
			base.onDoubleClick(e);
			doubleClickJustHappened = true;
		}

		public override void  onMouseDown(MouseEvent e)
		{
			if (doubleClickJustHappened)
			{
				return ;
			}
			headerClick = false;
			focus();
			// A press while a split cursor is shown belongs to resizing, which onMouseMove and
			// onMouseUp handle, and an empty grid has nothing to hit. HitCell is raised for any
			// button before the button is checked.
			if (!getCursor().Equals(com.ms.wfc.ui.Cursor.HSPLIT) && !getCursor().Equals(com.ms.wfc.ui.Cursor.VSPLIT) && !hasNoCells())
			{
				int hitRow = rows.getStripAbs(e.y);
				int hitCol = columns.getStripAbs(e.x);
				HitCellEvent e2 = new HitCellEvent(this, hitRow, hitCol, e.x, e.y, e.button);
				onHitCell(e2);
				if ((e.button & 1048576) != 0)
				{
					// A press on a fixed row starts a header click: colMovement records the
					// pressed column's position and size so onMouseMove can drag it and onMouseUp
					// can move or sort it.
					if (hitRow < getFixedRows() && dragCellAction != 2)
					{
						headerClick = true;
						colMovement.mouseStartPixel = e.x;
						colMovement.stripStartPixel = columns.getFirstPixel(hitCol);
						colMovement.curStripPixel = columns.getFirstPixel(hitCol);
						colMovement.stripWidth = columns.getSize(hitCol);
						colMovement.stripHeight = rows.getSize(0);
						colMovement.strip = hitCol;
						invalidate(getCell(0, hitCol));
						// With handleFixedRowClick, the column selection is made on mouse up, so
						// the drag-selection path is paused.
						if (handleFixedRowClick)
						{
							pauseActionUntilMouseUp = true;
						}
					}
					else if ((!getCell(hitRow, hitCol).isSelectedCell() || editingCell) && hitRow >= getFixedRows() && hitCol >= getFixedCols())
					{
						potentialNonContigousAction = true;
						bool selMove = isShiftKeyPressed() && dragCellAction == 0;
						if (selMove)
						{
							setSelection(hitRow, hitCol);
						}
						else
						{
							clearSelection();
							setCell(hitRow, hitCol);
							// A previous whole-row or whole-column selection may cover much of the
							// grid, so the whole control is repainted.
							if (lastClickOnFixedColCell || lastClickOnHeaderCell)
							{
								invalidate();
							}
							lastClickOnFixedColCell = false;
							lastClickOnHeaderCell = false;
						}
						// The selection is painted before the drag timer starts, so drag feedback
						// begins from what is on screen.
						update();
						mouseSelectionTimer.start();
						pauseActionUntilMouseUp = false;
					}
					else
					{
						pauseActionUntilMouseUp = true;
					}
				}
			}
			base.onMouseDown(e);
		}

		public override void  onMouseMove(MouseEvent e)
		{
			// In design mode, the first mouse move looks up licensee once through OwnerEx.
			if (licensee == null && this.getDesignMode())
			{
				licensee = OwnerEx.getName("grid");
			}
			// Repeated events at the same point inside the data area are ignored, so the drag
			// timer's replayed moves only act once the pointer has moved or is outside that area.
			if (getNonFixedRect().contains(e.x, e.y) && e.x == lastMouseX && e.y == lastMouseY)
			{
				return ;
			}
			if (hasNoCells())
			{
				base.onMouseMove(e);
				return;
			}
			lastMouseX = e.x;
			lastMouseY = e.y;
			if ((e.button & 1048576) != 0)
			{
				// While the button is held, a split cursor means a resize drag. Otherwise the drag
				// selects or moves the current cell depending on dragCellAction, or drags the
				// pressed header when column moving is allowed.
				if (getCursor().Equals(com.ms.wfc.ui.Cursor.HSPLIT))
				{
					resizeRow(e.y);
				}
				else if (getCursor().Equals(com.ms.wfc.ui.Cursor.VSPLIT))
				{
					resizeCol(e.x);
				}
				else if (!pauseActionUntilMouseUp && !headerClick)
				{
					if (dragCellAction == 0)
					{
						setSelection(rows.getStrip(e.y), columns.getStrip(e.x));
					}
					else if (dragCellAction == 1)
					{
						setCell(rows.getStrip(e.y), columns.getStrip(e.x));
					}
				}
				else if (headerClick && allowColMoving)
				{
					colMovement.updateMousePixel(e.x);
					invalidateRow(0);
					// Row 0 is repainted so the dragged header follows the pointer.
					invalidEditor = false;
				}
			}
			else
			{
				// Without a button, the cursor signals whether the pointer is over a resizable row
				// or column edge, tested in that order.
				if (rows.getResizingStrip(e.y, e.x, columns.getFixedSize()) != -1)
				{
					setCursor(com.ms.wfc.ui.Cursor.HSPLIT);
				}
				else if (columns.getResizingStrip(e.x, e.y, rows.getFixedSize()) != -1)
				{
					setCursor(com.ms.wfc.ui.Cursor.VSPLIT);
				}
				else
				{
					setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
				}
				checkHoverCell(e);
			}
			base.onMouseMove(e);
		}

		public override void  onMouseUp(MouseEvent e)
		{
			doubleClickJustHappened = false;
			// The cursor still shows whether a resize drag was in progress, so Resized events are
			// raised once, on release, with the strip's final size.
			bool resizingColumn = getCursor().Equals(com.ms.wfc.ui.Cursor.VSPLIT);
			bool resizingRow = getCursor().Equals(com.ms.wfc.ui.Cursor.HSPLIT);
			if (resizingColumn || resizingRow)
			{
				int resizedStrip;
				if (resizingColumn)
				{
					resizedStrip = columns.getResizingStrip();
					int size = getCol(resizedStrip).getSize();
					ValueChangedEvent e2 = new ValueChangedEvent(resizedStrip, size);
					onColResized(e2);
				}
				else
				{
					resizedStrip = rows.getResizingStrip();
					int size2 = getRow(resizedStrip).getSize();
					ValueChangedEvent e2 = new ValueChangedEvent(resizedStrip, size2);
					onRowResized(e2);
				}
				invalidateGrid();
				updateScrollBars();
				setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			}
			mouseSelectionTimer.stop();
			int hitRow = rows.getStripAbs(e.y);
			int hitCol = columns.getStripAbs(e.x);
			if (pauseActionUntilMouseUp)
			{
				// A deferred press only acts if it is released inside the client area.
				if (getClientRect().contains(e.x, e.y))
				{
					bool controlKeyPressed = isControlKeyPressed();
					bool shiftKeyPressed = isShiftKeyPressed();
					pauseActionUntilMouseUp = false;
					potentialNonContigousAction = true;
					bool selMove = shiftKeyPressed && dragCellAction == 0;
					// Press on a fixed column (row header). A plain click selects the whole row.
					// Shift marks every row between the hit row and the current row, then toggles
					// the current row's mark. Ctrl adds the row to the set, or starts a fresh row
					// set if the last strip click was on a header.
					if (handleFixedColClick && hitCol < getFixedCols())
					{
						if (!controlKeyPressed && !shiftKeyPressed)
						{
							lastClickOnHeaderCell = false;
							clearSelection();
							setSelection(hitRow, getFixedCols(), hitRow, getColCount());
						}
						else if (shiftKeyPressed)
						{
							clearSelection();
							if (lastClickOnHeaderCell || !lastClickOnFixedColCell)
							{
								setSelection(hitRow, getFixedCols(), hitRow, getColCount());
								lastClickOnHeaderCell = false;
							}
							int row = getRow();
							int firstRow = System.Math.Min(hitRow, row);
							int lastRow = System.Math.Max(hitRow, row);
							for (int i = firstRow; i <= lastRow; i++)
							{
								rows.setSelRow(i);
							}
							rows.toggleSelRow(row);
						}
						else if (controlKeyPressed)
						{
							if (lastClickOnHeaderCell || !lastClickOnFixedColCell)
							{
								columns.contiguousSelection = false;
								columns.clearSelCols();
								setSelection(hitRow, getFixedCols(), hitRow, getColCount());
								lastClickOnHeaderCell = false;
							}
							else if (getRow() == hitRow)
							{
								setSelection(hitRow, getFixedCols(), hitRow, getColCount());
							}
							else
							{
								rows.setSelRow(hitRow);
							}
						}
						lastClickOnFixedColCell = true;
					}
					else if (handleFixedRowClick && hitRow < getFixedRows())
					{
						if (!controlKeyPressed && !shiftKeyPressed)
						{
							lastClickOnFixedColCell = false;
							clearSelection();
							setSelection(getFixedRows(), hitCol, getRowCount(), hitCol);
						}
						else if (shiftKeyPressed)
						{
							clearSelection();
							if (lastClickOnFixedColCell || !lastClickOnHeaderCell)
							{
								setSelection(getFixedRows(), hitCol, getRowCount(), hitCol);
								lastClickOnFixedColCell = false;
							}
							int col = getCol();
							int firstCol = System.Math.Min(hitCol, col);
							int lastCol = System.Math.Max(hitCol, col);
							for (int j = firstCol; j <= lastCol; j++)
							{
								columns.setSelCol(j);
							}
							columns.toggleSelCol(col);
						}
						else if (controlKeyPressed)
						{
							if (lastClickOnFixedColCell)
							{
								rows.contiguousSelection = false;
								rows.clearSelRows();
								setSelection(getFixedRows(), hitCol, getRowCount(), hitCol);
								lastClickOnFixedColCell = false;
							}
							else if (getCol() == hitCol || !lastClickOnHeaderCell)
							{
								setSelection(getFixedRows(), hitCol, getRowCount(), hitCol);
							}
							else
							{
								columns.setSelCol(hitCol);
							}
						}
						lastClickOnHeaderCell = true;
					}
					else
					{
						lastClickOnHeaderCell = false;
						lastClickOnFixedColCell = false;
						clearSelection();
						if (selMove)
						{
							setSelection(hitRow, hitCol);
						}
						else
						{
							setCell(hitRow, hitCol);
						}
					}
					invalidate();
					update();
					int currentRow = getRow();
					int currentCol = getCol();
					int selRow = getSelRow();
					// Editing starts only when the release lands on the current cell of a
					// single-row selection, with the default edit, no Ctrl and no edit running.
					// Because presses on selected cells are deferred, the first click selects a
					// cell and a later click on it opens the editor.
					if (hitRow == currentRow && hitCol == currentCol && currentRow == selRow && cellEditor == edit && !controlKeyPressed && !editingCell && getCurCell().getCanEditNow())
					{
						startEdit();
						if (editAmends)
						{
							// With editAmends, the click is passed to the edit so the caret lands
							// where the user clicked.
							ControlEx.sendMouseEventToControl(edit, e);
						}
						else
						{
							edit.selectAll();
						}
					}
				}
			}
			// Boolean cells toggle on any release inside their check area, whether or not the
			// press was deferred.
			toggleBooleanCell(e.x, e.y);
			if (headerClick)
			{
				headerClick = false;
				invalidateRow(0);
				// A header dragged far enough is dropped on the column under the pointer. A plain
				// header click sorts, unless the designer took it to select the column or
				// fixed-row clicks are being handled as selection.
				if (colMovement.hasMoved)
				{
					colMovement.hasMoved = false;
					int targetCol = columns.getStripAbs(e.x);
					moveColumn(colMovement.strip, targetCol);
				}
				else if (!selectColumnForDesigner(hitCol) && !handleFixedRowClick)
				{
					sortColumn(colMovement.strip);
				}
			}
			base.onMouseUp(e);
		}

		private void mouseSelectionTimer_timer(System.Object source, Event e)
		{
			// Only while button bit 1048576 is still held, the current pointer is fed to
			// onMouseMove as a synthetic move.
			if ((com.ms.wfc.ui.Control.getMouseButtons() & 1048576) != 0)
			{
				Point point = pointToClient(com.ms.wfc.ui.Control.getMousePosition());
				onMouseMove(new MouseEvent(1048576, 1, point.x, point.y, 0));
			}
		}

		private void checkHoverCell(MouseEvent e)
		{
			int hitRow = rows.getStripAbs(e.y);
			int hitCol = columns.getStripAbs(e.x);
			// HoverCell fires only when the cell under the pointer changes, and carries both the
			// old and the new position. Before the first change the previous position is 0,0.
			if (prevHoverRow != hitRow || prevHoverCol != hitCol)
			{
				onHoverCell(new HoverCellEvent(prevHoverRow, prevHoverCol, hitRow, hitCol));
				prevHoverRow = hitRow;
				prevHoverCol = hitCol;
			}
		}

		public virtual void moveColumn(int curPos, int newPos)
		{
			columns.moveColumn(curPos, newPos);
			invalidateGrid();
		}

		private void resizeRow(int pixel)
		{
			// The new size runs from the strip's start pixel to the pointer, with a minimum of 1.
			// A strip starting at 100 dragged to 130 becomes 30. A Resize handler that sets done
			// keeps the size from being applied.
			int newSize = pixel - rows.getResizingStripPos();
			if (newSize < 1)
			{
				newSize = 1;
			}
			int size = rows.getSize(rows.getResizingStrip());
			if (size != newSize)
			{
				ValueChangeEvent @event = new ValueChangeEvent(size, newSize);
				onRowResize(@event);
				if (!@event.done)
				{
					getRow(rows.getResizingStrip()).setSize(newSize);
				}
			}
		}

		private void resizeCol(int pixel)
		{
			int newSize = pixel - columns.getResizingStripPos();
			if (newSize < 1)
			{
				newSize = 1;
			}
			int size = columns.getSize(columns.getResizingStrip());
			if (size != newSize)
			{
				ValueChangeEvent @event = new ValueChangeEvent(size, newSize);
				onColResize(@event);
				if (!@event.done)
				{
					getCol(columns.getResizingStrip()).setSize(newSize);
				}
				// Columns can move under the editor, so it is re-placed after each width change.
				updateEditor();
			}
		}
	
		public virtual void tabCell(int direction)
		{
			// Tab moves along the row and wraps past the ends into the next or previous row, and
			// from the last row to the first non-fixed row (and back). With 1 fixed column and 5
			// columns, forward from column 4 lands on column 1 of the next row.
			int newCol = (direction <= 0) ? (getCol() - 1) : (getCol() + 1);
			int newRow = getRow();
			if (newCol >= getColCount())
			{
				newCol = getFixedCols();
				newRow++;
				if (newRow >= getRowCount())
				{
					newRow = getFixedRows();
				}
			}
			if (newCol < getFixedCols())
			{
				newCol = getColCount() - 1;
				newRow--;
				if (newRow < getFixedRows())
				{
					newRow = getRowCount() - 1;
				}
			}
			setCell(newRow, newCol);
		}

		public virtual void moveCell(int rowShift, int colShift)
		{
			// In highlight style 5 only rows move. Horizontal movement scrolls one column past the
			// fully visible ones instead of changing the current column.
			if (highlightStyle == 5)
			{
				int xShift = 0;
				if (colShift > 0)
				{
					xShift = columns.getScrollToBeVisible(getLastEntireCol() + 1);
				}
				if (colShift < 0)
				{
					xShift = columns.getScrollToBeVisible(getFirstEntireCol() - 1);
				}
				scroll(xShift, 0, false);
				setRow(getRow() + rowShift);
				return ;
			}
			setCell(getRow() + rowShift, getCol() + colShift);
		}

		/// <summary>
		/// Scrolls just enough to bring the given cell into view. Highlight style 5 never scrolls
		/// horizontally from here.
		/// </summary>
		public virtual void scroll(int row, int col)
		{
			int xShift = columns.getScrollToBeVisible(col);
			int yShift = rows.getScrollToBeVisible(row);
			if (highlightStyle == 5)
			{
				xShift = 0;
			}
			if (xShift != 0 || yShift != 0)
			{
				scroll(xShift, yShift, false);
			}
		}

		public virtual void setCell(int row, int col)
		{
			// Anchor and selection end are the same cell, so the selection collapses to one cell.
			setSelection(row, col, row, col);
		}

		public virtual void  setFirstRowStrip(int row)
		{
			rows.setFirstStrip(row);
		}

		public virtual void  setFirstColStrip(int col)
		{
			columns.setFirstStrip(col);
		}

		public virtual void moveSelection(int rowShift, int colShift)
		{
			// The anchor stays put and only the selection end moves, which is how Shift movement
			// grows or shrinks the range.
			setSelection(getRow(), getCol(), getSelRow() + rowShift, getSelCol() + colShift);
		}

		public virtual void setSelection(int selRow, int selCol)
		{
			setSelection(getRow(), getCol(), selRow, selCol);
		}

		private void moveSelection(int rowShift, int colShift, bool selMove)
		{
			if (selMove)
			{
				moveSelection(rowShift, colShift);
				return ;
			}
			moveCell(rowShift, colShift);
		}

		private void setSelection(int row, int col, int selRow, int selCol)
		{
			// Any edit is committed first, because the editor belongs to the old current cell.
			stopEdit(true);
			// The old row range and current row are read before the models change, because the
			// Ctrl toggling below works on the old values.
			int selRowMin = getSelRowMin();
			int selRowMax = getSelRowMax();
			int previousRow = getRow();
			// Only the anchor is snapped to a landable strip here. The selection end is passed
			// straight to setSelStrip.
			row = rows.getLandableStrip(row);
			col = columns.getLandableStrip(col);
			GridRect oldSelection = new GridRect(this, getRow(), getCol(), getSelRow(), getSelCol());
			GridRect newSelection = new GridRect(this, rows.setStrip(row), columns.setStrip(col), rows.setSelStrip(selRow), columns.setSelStrip(selCol));
			// Nothing is painted here. Invalidating the dummy pixels makes a paint happen, and
			// onPaint then finds paintedSelection out of date and calls updateSelection.
			invalidateDummyRegion();
			invalidEditor = true;
			bool rowSetChanged = false;
			// Row-set handling applies only with row highlighting and drag-to-select. With Ctrl,
			// an arrow key toggles the previous and the new current row, while a click or
			// Ctrl+space toggles the old range. Without Ctrl, a non-contiguous row set is cleared.
			if (dragCellAction == 0 && highlightStyle >= 4)
			{
				if (isControlKeyPressed())
				{
					if (potentialNonContigousActionFromKey)
					{
						rowSetChanged = true;
						rows.toggleSelRow(previousRow);
						rows.toggleSelRow(getRow());
						potentialNonContigousActionFromKey = false;
					}
					else if (potentialNonContigousAction)
					{
						rowSetChanged = true;
						rows.toggleRows(selRowMin, selRowMax);
						invalidateRow(previousRow);
						potentialNonContigousAction = false;
					}
				}
				else if (!rows.contiguousSelection)
				{
					rowSetChanged = true;
					rows.clearSelRows();
				}
			}
			// EnterCell carries the old and new anchors and fires when the selection rectangle or
			// the row set changed.
			if (getCurCellExists() && (!oldSelection.Equals(newSelection) || rowSetChanged))
			{
				onEnterCell(new EnterCellEvent(oldSelection.rowStart, oldSelection.colStart, newSelection.rowStart, newSelection.colStart));
			}
		}

		private void invalidateDummyRegion()
		{
			// Invalidates single pixels at the top-left, top-right and bottom-right corners of the
			// client area.
			Point clientSize = getClientSize();
			invalidate(new Rectangle(0, 0, 1, 1));
			invalidate(new Rectangle(clientSize.x - 1, 0, 1, 1));
			invalidate(new Rectangle(clientSize.x - 1, clientSize.y - 1, 1, 1));
		}

		/// <summary>
		/// Runs before each paint. Each dummy pixel is validated again unless the real invalid
		/// region covers a point next to it, so the dummy pixels alone never cause a repaint. Then
		/// invalidRegion is refreshed from the window's update region.
		/// </summary>
		private void validateDummyRegion()
		{
			Point clientSize = getClientSize();
			if (!invalidRegion.contains(1, 0))
			{
				Windows.ValidateRect(getHandle(), new Rectangle(0, 0, 1, 1).toRECT());
			}
			if (!invalidRegion.contains(clientSize.x - 2, 1))
			{
				Windows.ValidateRect(getHandle(), new Rectangle(clientSize.x - 1, 0, 1, 1).toRECT());
			}
			if (!invalidRegion.contains(clientSize.x - 2, clientSize.y - 1))
			{
				Windows.ValidateRect(getHandle(), new Rectangle(clientSize.x - 1, clientSize.y - 1, 1, 1).toRECT());
			}
			Windows.GetUpdateRgn(getHandle(), invalidRegion.getHandle(), false);
		}

		private void toggleBooleanCell(int x, int y)
		{
			if (cellEditor != booleanEditor || !getCurCellExists())
			{
				return;
			}
			// The click must fall inside the cell's boolean area, as trimmed by the cell, not just
			// anywhere in the cell.
			Rectangle rectangle = new GridRect(this, getRow(), getCol()).getRect();
			getCurCell().trimBooleanCellRect(rectangle);
			if (rectangle.contains(x, y))
			{
				toggleBoolean();
			}
		}

		public virtual void invalidate(Cell cell)
		{
			if (invalidCallCount > 10)
			{
				return;
			}
			// The first ten calls since the last paint invalidate their own cell. The eleventh
			// invalidates the whole control, and later calls return before touching invalidEditor.
			// The row and column variants below share the same counter.
			if (invalidCallCount++ == 10)
			{
				invalidate();
			}
			else
			{
				invalidate(new GridRect(this, cell.rowPos, cell.colPos));
			}
			invalidEditor = true;
		}

		public virtual void invalidateRow(int row)
		{
			if (invalidCallCount > 10)
			{
				return ;
			}
			if (invalidCallCount++ == 10)
			{
				invalidate();
			}
			else
			{
				invalidate(new GridRect(this, row, 0, row, getColCount() - 1));
			}
			invalidEditor = true;
		}

		public virtual void invalidateCol(int col)
		{
			if (invalidCallCount > 10)
			{
				return ;
			}
			if (invalidCallCount++ == 10)
			{
				invalidate();
			}
			else
			{
				invalidate(new GridRect(this, 0, col, getRowCount() - 1, col));
			}
			invalidEditor = true;
		}

		private void invalidateGrid()
		{
			invalidate();
			invalidEditor = true;
		}

		public virtual void invalidate(GridRect grec)
		{
			invalidate(grec.getPaintRect());
			invalidEditor = true;
		}

		private void scroll(int xShift, int yShift, bool smooth)
		{
			if (xShift == 0 && yShift == 0)
			{
				return ;
			}
			// A smooth scroll splits the shift over 20 steps with MathEx.getPortions. Otherwise it
			// happens in one step.
			int steps = smooth ? 20 : 1;
			int[] yPortions = MathEx.getPortions(steps, yShift);
			int[] xPortions = MathEx.getPortions(steps, xShift);
			int left = 0;
			int top = 0;
			for (int i = 0; i < steps; i++)
			{
				if (steps > 1)
				{
					suggestUpcomingPaintMode(2);
				}
				int yStep = yPortions[i];
				int xStep = xPortions[i];
				rows.scroll(yStep);
				columns.scroll(xStep);
				// Fixed rows are kept out of the scrolled area only once rows move, and fixed
				// columns only once columns move, since row headers travel with vertical scrolls
				// and column headers with horizontal ones.
				if (yStep != 0)
				{
					top = rows.getFixedSize();
				}
				if (xStep != 0)
				{
					left = columns.getFixedSize();
				}
				if (yStep == 0 && xStep == 0)
				{
					continue;
				}
				com.ms.win32.RECT clipRect = new com.ms.win32.RECT(left, top, getGridWidth(), getGridHeight());
				// The window contents are blitted by the step, then the editor is moved and the
				// exposed strip is painted at once, so each smooth step shows on screen.
				Windows.ScrollWindowEx(getHandle(), -xStep, -yStep, null, clipRect, 0, null, 2);
				updateCellEditorBounds();
				update();
			}
			// After a diagonal scroll both header bands are repainted explicitly.
			if (xShift != 0 && yShift != 0)
			{
				invalidate(new Rectangle(0, 0, getWidth(), rows.getFixedSize()));
				invalidate(new Rectangle(0, 0, columns.getFixedSize(), getHeight()));
				update();
			}
			updateScrollBars();
		}

		private GridRect getCurSelection()
		{
			return new GridRect(this, getRow(), getCol(), getSelRow(), getSelCol());
		}

		private void updateSelection()
		{
			// paintedSelection is updated first, so the onPaint that follows sees the selection as
			// done and draws normally.
			GridRect old = paintedSelection;
			GridRect cur = getCurSelection();
			paintedSelection = cur;
			if (upcomingPaintMode == 0 && old.rowStart >= getFixedRows())
			{
				suggestUpcomingPaintMode(3);
			}
			GridRect gridRect = old.getNormalisedGridRect();
			GridRect gridRect2 = cur.getNormalisedGridRect();
			// With row highlighting, both rectangles are widened to whole rows.
			if (highlightStyle >= 4)
			{
				gridRect.colStart = 0;
				gridRect.colEnd = getColCount() - 1;
				gridRect2.colStart = 0;
				gridRect2.colEnd = getColCount() - 1;
			}
			Rectangle paintRect = gridRect2.getPaintRect();
			Rectangle paintRect2 = gridRect.getPaintRect();
			Rectangle rectangle = Rectangle.intersect(paintRect, paintRect2);
			invalidate(paintRect);
			invalidate(paintRect2);
			// Validating the overlap of the old and new selections limits repainting to the cells
			// that changed. Old rows 3-5 and new rows 3-6 repaint only row 6, plus anchor cells.
			if (rectangle != null)
			{
				Windows.ValidateRect(getHandle(), rectangle.toRECT());
			}
			if (cur.rowStart != old.rowStart || cur.colStart != old.colStart)
			{
				if (highlightStyle >= 4)
				{
					invalidate(new GridRect(this, getRow(), 0, getRow(), getColCount() - 1));
				}
				else
				{
					invalidate(new GridRect(this, getRow(), getCol()).getRect());
				}
			}
			// The region captured for the paint in progress is invalidated again, so the
			// validation above does not drop areas that were already pending.
			invalidate(invalidRegion);
			invalidateSelection(old, cur);
			int xShift = columns.getScrollToBeVisible(getSelCol());
			int yShift = rows.getScrollToBeVisible(getSelRow());
			if (highlightStyle == 5)
			{
				xShift = 0;
			}
			// When the selection end lies out of view, the grid scrolls to it, and scroll also
			// paints. Otherwise the invalid areas are painted now.
			if (autoScroll && (xShift != 0 || yShift != 0))
			{
				scroll(xShift, yShift, false);

				return ;
			}
			update();
		}

		public virtual void invalidateSelection(GridRect oldSelection, GridRect newSelection)
		{
			// When the anchor row changes, the fixed-column cells of both the old and new anchor
			// rows are repainted.
			if (newSelection.rowStart != oldSelection.rowStart)
			{
				invalidate(new GridRect(this, oldSelection.rowStart, 0, oldSelection.rowStart, getFixedCols() - 1));
				invalidate(new GridRect(this, newSelection.rowStart, 0, newSelection.rowStart, getFixedCols() - 1));
			}
		}

		public override bool isInputChar(char c)
		{
			bool result;
			// Every character is an input character for the grid unless Alt is held, in which case
			// the base control decides.
			if (!isAltKeyPressed())
			{
				result = true;
			}
			else
			{
				result = base.isInputChar(c);
			}
			return result;
		}

		public override void  wndProc(Message m)
		{
			// For message 15, the update region is captured into invalidRegion and the dummy
			// pixels are checked before the base handler paints.
			if (m.msg == 15)
			{
				Windows.GetUpdateRgn(getHandle(), invalidRegion.getHandle(), false);
				validateDummyRegion();
			}
			base.wndProc(m);
		}

		public override void  onPaint(PaintEvent e)
		{
			// A selection changed since the last paint is handled first, and this paint stops
			// there.
			if (!paintedSelection.Equals(getCurSelection()))
			{
				updateSelection();
				return ;
			}
			// The clip is set to the bounds of the captured update region.
			e.clipRect.setBounds(invalidRegion.getBounds());
			base.onPaint(e);
			if (invalidEditor)
			{
				updateEditor();
			}
			totalRedraw = e.clipRect.contains(getGridRect());
			Graphics graphics;
			// Modes 0 and 1 draw into blitmap and copy it to the screen, which avoids visible
			// intermediate drawing. The bitmap is rebuilt only when the client size changes.
			if (upcomingPaintMode == 1 || upcomingPaintMode == 0)
			{
				if (!blitmap.getSize().Equals(getClientSize()))
				{
					blitmap = new Bitmap(getClientSize().x, getClientSize().y, e.graphics);
				}
				graphics = blitmap.getGraphics();
			}
			else
			{
				graphics = e.graphics;
			}
			draw(graphics, e.clipRect);
			if (upcomingPaintMode == 1 || upcomingPaintMode == 0)
			{
				graphics.clearClip();
				e.graphics.drawImage(blitmap, e.clipRect, e.clipRect, false);
			}
			// Only a real bitmap, wider than 1 pixel, restarts the release timer.
			if (blitmap.getSize().x > 1)
			{
				blitmapBombTimer.stop();
				blitmapBombTimer.start();
			}
			upcomingPaintMode = 0;
			invalidCallCount = 0;
		}

		private void blitmapBombTimer_timer(System.Object source, Event e)
		{
			blitmapBombTimer.stop();
			blitmap.dispose();
			blitmap = new Bitmap(1, 1);
		}
	
		public virtual void setUpcomingPaintMode(int gridPaintMode)
		{
			upcomingPaintMode = gridPaintMode;
		}
		
		public virtual int getUpcomingPaintMode()
		{
			return upcomingPaintMode;
		}
		
		private void  clearSelection()
		{
			rows.contiguousSelection = false;
			rows.clearSelRows();
			columns.contiguousSelection = false;
			columns.clearSelCols();
		}

		private void suggestUpcomingPaintMode(int gridPaintMode)
		{
			// A hint is only accepted when no other hint is pending. The first suggestion since
			// the last paint wins, and onPaint resets the mode to 0.
			if (upcomingPaintMode != 0)
			{
				return;
			}
			upcomingPaintMode = gridPaintMode;
		}

		/// <summary>
		/// Order matters: background and grid lines first, then the cell sections. The sections
		/// built with 3 and 12 are then cut out of the clip, so the data section drawn last through
		/// drawDataCells cannot paint over them.
		/// </summary>
		private void draw(Graphics g, Rectangle r)
		{
			g.setOpaque(false);
			Rectangle mainRect = getMainRect(r);
			// Mode 3 skips clearing the background under the data section.
			if (upcomingPaintMode != 3)
			{
				g.setBackColor(getBackColor());
				g.clearRect(new GridRect(this, 10).getPaintRect());
			}
			drawCols(g, mainRect, getFirstCol(), getLastCol());
			drawRows(g, mainRect, getFirstRow(), getLastRow());
			drawCells(g, new GridRect(this, 5));
			drawCells(g, new GridRect(this, 3));
			drawCells(g, new GridRect(this, 12));
			drawActiveHeaderCell(g);
			drawActiveRowCell(g);
			drawDeadSpace(g, r);
			drawDummyHeader(g);
			g.excludeFromClip(new GridRect(this, 3).getRect());
			g.excludeFromClip(new GridRect(this, 12).getRect());
			drawDataCells(g, new GridRect(this, 10));
		}

		public virtual void drawActiveHeaderCell(Graphics g)
		{
			if (hasNoCells())
			{
				return;
			}
			if (!headerClick)
			{
				return;
			}
			// During a header press the pressed header cell is drawn again at the dragged position
			// with a 3D border.
			Rectangle rect = colMovement.getRect();
			getCell(0, colMovement.strip).draw(g, rect);
			g.drawBorder3D(rect, 8);
		}

		/// <summary>
		/// Empty override point called during each draw.
		/// </summary>
		public virtual void drawActiveRowCell(Graphics g)
		{
		}

		private Rectangle getMainRect(Rectangle clipRect)
		{
			// The clip is cut off at the last pixel of the last column and row, so line drawing
			// stays inside the cells.
			Rectangle rectangle = new Rectangle(clipRect);
			if (rectangle.getRight() > columns.getLastPixel())
			{
				rectangle.width = columns.getLastPixel() - rectangle.x;
			}
			if (rectangle.getBottom() > rows.getLastPixel())
			{
				rectangle.height = rows.getLastPixel() - rectangle.y;
			}
			return rectangle;
		}

		public virtual Rectangle getCellEditorRect()
		{
			Rectangle rectangle = getCurCell().getRect();
			getCurCell().trimCellRect(rectangle, cellEditor is Edit);
			return rectangle;
		}

		public virtual void drawDeadSpace(Graphics g, Rectangle clipRect)
		{
			// The rectangle is extended by the control's size so the dead areas reach past the
			// right and bottom edges. Each is filled with deadBackColor only if it starts inside
			// the clip. The max with the fixed size keeps the fill out of the header bands.
			Rectangle rectangle = new Rectangle(clipRect);
			rectangle.width += getWidth();
			rectangle.height += getHeight();
			Rectangle rightSpace = new Rectangle(rectangle);
			Rectangle bottomSpace = new Rectangle(rectangle);
			rightSpace.x = System.Math.Max(columns.getFixedSize(), columns.getLastPixel());
			bottomSpace.y = System.Math.Max(rows.getFixedSize(), rows.getLastPixel());
			g.setBackColor(deadBackColor);
			if (rightSpace.x < clipRect.getRight())
			{
				g.clearRect(rightSpace);
			}
			if (bottomSpace.y < clipRect.getBottom())
			{
				g.clearRect(bottomSpace);
			}
		}

		public virtual void drawDummyHeader(Graphics g)
		{
			// A header-style button fills the space right of the last column, only with
			// deadAreaStyle 1 and at least one fixed row. It takes the colour of the last fixed
			// row, or fixedBackColor if that row has none.
			if (deadAreaStyle != 1 || getFixedRows() == 0)
			{
				return;
			}
			Rectangle rect = new Rectangle();
			rect.x = columns.getLastPixel();
			rect.width = getWidth() - rect.x;
			rect.y = 0;
			rect.height = rows.getFixedSize();
			Color color = rows.rows[getFixedRows() - 1].backColor;
			if (color == null)
			{
				color = fixedBackColor;
			}
			if (fixedCellStyle == 0)
			{
				GraphicsEx.drawThinButton(g, rect, color);
				return ;
			}
			GraphicsEx.drawFatButton(g, rect, color);
		}

		public virtual void drawCols(Graphics g, Rectangle clipRect, int firstCol, int lastCol)
		{
			if (!getCurCellExists())
			{
				return;
			}
			Rectangle rect = new Rectangle();
			rect.y = clipRect.y;
			rect.height = clipRect.height;
			RectEx.setY(rect, System.Math.Max(clipRect.y, rows.getFixedSize()));
			for (int i = firstCol; i <= lastCol; i++)
			{
				// Each grid line is the right-hand edge of its column: the line size, capped by
				// the column size, ending at the column's last pixel. Zero-width lines are
				// skipped, and lines start below the fixed rows.
				rect.width = System.Math.Min(columns.getLineSize(i), columns.getSize(i));
				rect.x = columns.getLastPixel(i) - rect.width;
				if (rect.width <= 0)
				{
					continue;
				}
				if (totalRedraw || invalidRegion.contains(rect))
				{
					g.setBackColor(columns.getLineColor(i));
					g.clearRect(rect);
				}
			}
		}

		public virtual void drawRows(Graphics g, Rectangle clipRect, int firstRow, int lastRow)
		{
			if (!getCurCellExists())
			{
				return;
			}
			Rectangle rect = new Rectangle();
			rect.x = clipRect.x;
			rect.width = clipRect.width;
			RectEx.setX(rect, System.Math.Max(clipRect.x, columns.getFixedSize()));
			for (int i = firstRow; i <= lastRow; i++)
			{
				rect.height = System.Math.Min(rows.getLineSize(i), rows.getSize(i));
				rect.y = rows.getLastPixel(i) - rect.height;
				if (rect.height <= 0)
				{
					continue;
				}
				if (totalRedraw || invalidRegion.contains(rect))
				{
					g.setBackColor(rows.getLineColor(i));
					g.clearRect(rect);
				}
			}
		}

		public virtual void drawCells(Graphics g, GridRect grec)
		{
			DrawCellEvent drawCellEvent = new DrawCellEvent(g);
			Rectangle rect = new Rectangle();
			Rectangle sel = new Rectangle();
			// Sections that include fixed strips draw each cell over its full size, lines
			// included. Data sections leave the grid-line pixels to drawCols and drawRows.
			bool includesFixed = grec.rowStart < getFixedRows() || grec.colStart < getFixedCols();
			for (int i = grec.rowStart; i <= grec.rowEnd; i++)
			{
				rect.y = rows.getFirstPixel(i);
				rect.height = rows.getSize(i);
				rect.x = 0;
				rect.width = getClientSize().x;
				if (!includesFixed)
				{
					rect.height -= rows.getLineSize(i);
				}
				// A whole row is skipped when its full-width band needs no repaint, before any
				// cell in it is tested.
				if (!totalRedraw && !invalidRegion.contains(rect))
				{
					continue;
				}
				for (int j = grec.colStart; j <= grec.colEnd; j++)
				{
					rect.x = columns.getFirstPixel(j);
					rect.width = columns.getSize(j);
					if (!includesFixed)
					{
						rect.width -= columns.getLineSize(j);
					}
					if (!totalRedraw && !invalidRegion.contains(rect))
					{
						continue;
					}
					Cell cell = getCell(i, j);
					sel.setBounds(rect);
					drawCellEvent.set(sel, cell);
					// With DrawCell handlers attached, they take over drawing and the cell's own
					// draw is not called.
					if (drawCellEH != null)
					{
						onDrawCell(drawCellEvent);
					}
					else
					{
						cell.draw(g, sel);
					}
				}
				// The focus rectangle is drawn after the cells of the current row so it sits on
				// top of them.
				if (i == getRow() && !includesFixed)
				{
					drawRowFocus(g, rect.y, rect.height);
				}
			}
		}

		public virtual void drawDataCells(Graphics g, GridRect grec)
		{
			drawCells(g, grec);
		}

		public virtual void drawRowFocus(Graphics g, int y, int height)
		{
			if (highlightStyle != 5 || !getCurCellExists() || !shouldShowFocus())
			{
				return;
			}
			// The rectangle spans from the first non-fixed column to the last column's end, with a
			// hollow brush so only the outline is drawn.
			Rectangle rect = new Rectangle(0, y, 0, height);
			rect.x = columns.getFirstPixel(getFixedCols());
			rect.width = columns.getLastPixel(getColCount() - 1) - rect.x;
			g.setPen(new Pen(getForeColor()));
			g.setBrush(Brush.HOLLOW);
			if (totalRedraw || invalidRegion.contains(rect))
			{
				g.drawRect(rect);
			}
		}

		public Cell getCell(int row, int col)
		{
			// Bounds are checked against the arrays themselves, so fixed strips are valid
			// positions.
			if (row < 0 || col < 0 || row >= rows.rows.Length || col >= columns.columns.Length)
			{
				throw GridException.invalidCellException(row, col);
			}
			// In data-bound mode the same Cell object is returned every time, refilled by
			// onGetCell. A caller must take what it needs before the next getCell call.
			if (dataBound)
			{
				cell.grid = this;
				cell.rowPos = row;
				cell.colPos = col;
				cell.row = rows.rows[row];
				cell.col = columns.columns[col];
				cell.clear();
				populatingGrid = true;
				onGetCell(getCellEvent);
				populatingGrid = false;
				return cell;
			}
			// Stored cells are created on first access by instantiating the runtime type of the
			// prototype cell. A custom Cell type therefore needs a public parameterless
			// constructor, or an invalidCustomCellException is thrown.
			Cell storedCell = rows.rows[row].cells[col];
			if (storedCell == null)
			{
				try
				{
					storedCell = (rows.rows[row].cells[col] = (Cell) java.lang.Class.FromType(cell.GetType()).newInstance());
				}
				catch (java.lang.InstantiationException)
				{
					throw GridException.invalidCustomCellException(cell);
				}
				catch (java.lang.IllegalAccessException)
				{
					throw GridException.invalidCustomCellException(cell);
				}
			}
			// Position and strip links are refreshed on each access, since moving or sorting
			// strips can change where a stored cell sits.
			storedCell.grid = this;
			storedCell.rowPos = row;
			storedCell.colPos = col;
			storedCell.row = rows.rows[row];
			storedCell.col = columns.columns[col];
			return storedCell;
		}

		public virtual void setCustomCell(Cell cell)
		{
			// The shared GetCell event is pointed at the new prototype too. In stored mode all
			// cells are cleared so they are recreated with the new type.
			this.cell = cell;
			getCellEvent.cell = cell;
			if (!dataBound)
			{
				clear();
			}
		}

		public Cell getCurCell()
		{
			return getCell(getRow(), getCol());
		}

		public virtual bool getCurCellExists()
		{
			bool result;
			// A current cell needs at least one non-fixed row and one non-fixed column.
			if (getFixedRows() >= getRowCount() || getFixedCols() >= getColCount())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private bool hasNoCells()
		{
			bool result;
			if (getRowCount() == 0 || getColCount() == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void checkValidRow(int rowPos)
		{
			if (rowPos < 0 || rowPos >= rows.rows.Length)
			{
				throw GridException.invalidRowException(rowPos);
			}
		}

		private void checkValidColumn(int colPos)
		{
			if (colPos < 0 || colPos >= columns.columns.Length)
			{
				throw GridException.invalidColumnException(colPos);
			}
		}

		public virtual bool getIsEditingCell()
		{
			return editingCell;
		}

		public virtual int[] getSelColNums()
		{
			return columns.getSelColNums();
		}

		public virtual int[] getSelRowNums()
		{
			return rows.getSelRowNums();
		}

		public virtual void setSelRow(int rowPos, bool selected)
		{
			checkValidRow(rowPos);
			rows.setSelRow(rowPos, selected);
		}

		public virtual void clearSelRows()
		{
			rows.clearSelRows();
			// After the marks are cleared, the selection end row is moved back to the current row.
			setSelRow(getRow());
		}

		public virtual void setRow(int rowPos, Row row)
		{
			checkValidRow(rowPos);
			// The row object is replaced directly, with no repaint or cell re-creation.
			rows.rows[rowPos] = row;
		}
		
		public virtual void setRow(int pos)
		{
			setCell(pos, getCol());
		}
		
		public virtual void setCol(int pos)
		{
			setCell(getRow(), pos);
		}
		
		public virtual void setSelRow(int pos)
		{
			setSelection(pos, getSelCol());
		}

		public virtual void setSelCol(int value)
		{
			setSelection(getSelRow(), value);
		}
		
		public virtual void clear()
		{
			rows.clearCells();
		}

		public virtual void insertRows(int rowPos, int numRows)
		{
			// rowPos may equal the row count, which appends rows at the end.
			if (rowPos < 0 || rowPos > rows.rows.Length)
			{
				throw GridException.invalidRowException(rowPos);
			}
			rows.insert(rowPos, numRows);
			updateDimensions();
			invalidateGrid();
		}

		public virtual void removeRows(int startPos, int endPos)
		{
			checkValidRow(startPos);
			checkValidRow(endPos);
			rows.remove(startPos, endPos);
			updateDimensions();
			invalidateGrid();
		}

		public virtual int getRowCount()
		{
			return rows.length();
		}

		public virtual int getColCount()
		{
			return columns.length();
		}

		public virtual int getFirstRow()
		{
			return rows.getFirstStrip();
		}

		public virtual int getFirstCol()
		{
			return columns.getFirstStrip();
		}

		public virtual int getFirstEntireRow()
		{
			return rows.getFirstEntireStrip();
		}

		public virtual int getFirstEntireCol()
		{
			return columns.getFirstEntireStrip();
		}

		public virtual int getLastRow()
		{
			return rows.getLastStrip();
		}

		public virtual int getLastCol()
		{
			return columns.getLastStrip();
		}

		public virtual int getLastEntireRow()
		{
			return rows.getLastEntireStrip();
		}

		public virtual int getLastEntireCol()
		{
			return columns.getLastEntireStrip();
		}

		public virtual int getRowsVisible()
		{
			return rows.getStripsVis();
		}

		public virtual int getColsVisible()
		{
			return columns.getStripsVis();
		}

		public virtual int getRow()
		{
			return rows.getCurStrip();
		}

		public virtual int getCol()
		{
			return columns.getCurStrip();
		}

		public virtual Row getCurRow()
		{
			return getRow(rows.getCurStrip());
		}

		public virtual Column getCurCol()
		{
			return getCol(columns.getCurStrip());
		}

		public virtual int getSelRow()
		{
			return rows.getSelStrip();
		}

		public virtual int getSelCol()
		{
			return columns.getSelStrip();
		}

		public virtual int getSelRowMin()
		{
			return System.Math.Min(getRow(), getSelRow());
		}

		public virtual int getSelColMin()
		{
			return System.Math.Min(getCol(), getSelCol());
		}

		public virtual int getSelRowMax()
		{
			return System.Math.Max(getRow(), getSelRow());
		}

		public virtual int getSelColMax()
		{
			return System.Math.Max(getCol(), getSelCol());
		}

		public virtual int getFixedRows()
		{
			return rows.getFixedStrips();
		}

		public virtual int getFixedCols()
		{
			return columns.getFixedStrips();
		}

		public virtual int getFirstRowPixel(int strip)
		{
			return rows.getFirstPixel(strip);
		}

		public virtual int getFirstColPixel(int strip)
		{
			return columns.getFirstPixel(strip);
		}

		public virtual int getVerticalPageSize()
		{
			return rows.getPageSize();
		}

		public virtual int getHorizontalPageSize()
		{
			return columns.getPageSize();
		}

		public virtual int getRowAtPixel(int pixel)
		{
			return rows.getStripAbs(pixel);
		}

		public virtual int getColAtPixel(int pixel)
		{
			return columns.getStripAbs(pixel);
		}

		public virtual Row getRow(int row)
		{
			checkValidRow(row);
			return rows.rows[row];
		}

		public virtual Column getCol(int col)
		{
			checkValidColumn(col);
			return columns.columns[col];
		}

		public virtual Column getCol(string fieldName)
		{
			return columns.getCol(fieldName);
		}
		
		public virtual void setRowCount(int value)
		{
			// redimension reports whether the count changed. Only then are the scroll ranges and
			// the display refreshed.
			if (rows.redimension(value))
			{
				updateDimensions();
				invalidateGrid();
			}
		}

		public virtual void setColCount(int value)
		{
			if (columns.redimension(value))
			{
				updateDimensions();
				invalidateGrid();
			}
		}

		public virtual void setFixedRows(int value)
		{
			// Negative values are ignored. The presenter is bound again because the fixed strips
			// change where data rows and columns start.
			if (value >= 0)
			{
				rows.setFixedStrips(value);
				bind();
				updateDimensions();
				invalidateGrid();
			}
		}

		public virtual void setFixedCols(int value)
		{
			if (value >= 0)
			{
				columns.setFixedStrips(value);
				bind();
				updateDimensions();
				invalidateGrid();
			}
		}

		public virtual Color getSelForeColor()
		{
			return selForeColor;
		}

		public virtual void setSelForeColor(Color value)
		{
			selForeColor = value;
			invalidate();
		}

		public virtual Color getSelBackColor()
		{
			return selBackColor;
		}

		public virtual void setSelBackColor(Color value)
		{
			selBackColor = value;
			invalidate();
		}

		public virtual Color getDeadBackColor()
		{
			return deadBackColor;
		}

		public virtual void setDeadBackColor(Color value)
		{
			deadBackColor = value;
			invalidate();
		}

		public virtual bool getAllowRowResizing()
		{
			return rows.getDefAllowResizing();
		}

		public virtual void setAllowRowResizing(bool value)
		{
			rows.setDefAllowResizing(value);
		}

		public virtual bool getAllowColResizing()
		{
			return columns.getDefAllowResizing();
		}

		public virtual void setAllowColResizing(bool value)
		{
			columns.setDefAllowResizing(value);
		}

		public virtual bool getAllowColMoving()
		{
			return allowColMoving;
		}

		public virtual void setAllowColMoving(bool value)
		{
			allowColMoving = value;
		}

		public virtual bool getHandleFixedColClick()
		{
			return handleFixedColClick;
		}

		public virtual void setHandleFixedColClick(bool value)
		{
			handleFixedColClick = value;
		}

		public virtual bool getHandleFixedRowClick()
		{
			return handleFixedRowClick;
		}

		public virtual void setHandleFixedRowClick(bool value)
		{
			handleFixedRowClick = value;
		}

		public virtual int getColLineSize()
		{
			return columns.getDefLineSize();
		}

		public virtual void setColLineSize(int value)
		{
			columns.setDefLineSize(value);
			invalidateGrid();
		}

		public virtual int getRowLineSize()
		{
			return rows.getDefLineSize();
		}

		public virtual void setRowLineSize(int value)
		{
			rows.setDefLineSize(value);
			invalidate();
		}

		public virtual int getRowSize()
		{
			return rows.getDefSize();
		}

		public virtual void setRowSize(int value)
		{
			rows.setDefSize(value);
			invalidateGrid();
		}

		public virtual int getColSize()
		{
			return columns.getDefSize();
		}

		public virtual void setColSize(int value)
		{
			columns.setDefSize(value);
			invalidateGrid();
		}

		public virtual int getHighlightStyle()
		{
			return highlightStyle;
		}

		public virtual void setHighlightStyle(int value)
		{
			if (HighlightStyle.valid(value))
			{
				// Leaving a row-highlighting style (4 or above) clears the row marks first, so no
				// stale row set survives into the new style.
				if (highlightStyle >= 4)
				{
					clearSelRows();
				}
				highlightStyle = value;
			}
		}

		public virtual int getScrollBars()
		{
			return scrollBars;
		}

		public virtual void setScrollBars(int value)
		{
			if (RichEditScrollBars.valid(value))
			{
				scrollBars = value;
				invalidateGrid();
			}
		}

		public virtual bool getUseCellEditorKeys()
		{
			return useCellEditorKeys;
		}

		public virtual void setUseCellEditorKeys(bool value)
		{
			useCellEditorKeys = value;
		}

		public virtual bool getAutoScroll()
		{
			return autoScroll;
		}

		public virtual void  setAutoScroll(bool autoScroll)
		{
			this.autoScroll = autoScroll;
		}

		public virtual int getImageAlignment()
		{
			return imageAlignment;
		}

		public virtual void setImageAlignment(int value)
		{
			if (ContentAlignment.valid(value))
			{
				imageAlignment = value;
				invalidateGrid();
			}
		}

		public virtual int getTextAlignment()
		{
			return textAlignment;
		}

		public virtual void setTextAlignment(int value)
		{
			if (ContentAlignment.valid(value))
			{
				textAlignment = value;
				invalidateGrid();
			}
		}

		public virtual bool getCanEdit()
		{
			return canEdit;
		}

		public virtual void setCanEdit(bool value)
		{
			canEdit = value;
		}

		public virtual int getBorderStyle()
		{
			return borderStyle;
		}

		public virtual void setBorderStyle(int value)
		{
			borderStyle = value;
			// The border is a window style, so the handle is recreated to apply it.
			recreateHandle();
		}

		public virtual bool getWrapText()
		{
			return wrapText;
		}

		public virtual void  setWrapText(bool value)
		{
			wrapText = value;
			invalidateGrid();
		}

		public virtual int getFixedCellStyle()
		{
			return fixedCellStyle;
		}

		public virtual void setFixedCellStyle(int value)
		{
			if (FixedCellStyle.valid(value))
			{
				fixedCellStyle = value;
				invalidate();
			}
		}

		public virtual bool getAllowSorting()
		{
			return allowSorting;
		}

		public virtual void setAllowSorting(bool value)
		{
			allowSorting = value;
		}

		public virtual bool getDelKeyRemovesRows()
		{
			return delKeyRemovesRows;
		}

		public virtual void setDelKeyRemovesRows(bool value)
		{
			delKeyRemovesRows = value;
		}

		public virtual bool getInsKeyInsertsRow()
		{
			return insKeyInsertsRow;
		}

		public virtual void setInsKeyInsertsRow(bool value)
		{
			insKeyInsertsRow = value;
		}

		public virtual int getDeadAreaStyle()
		{
			return deadAreaStyle;
		}

		public virtual void setDeadAreaStyle(int value)
		{
			if (DeadAreaStyle.valid(value))
			{
				deadAreaStyle = value;
				invalidate();
			}
		}

		public virtual int getDragCellAction()
		{
			return dragCellAction;
		}

		public virtual void setDragCellAction(int value)
		{
			if (DragCellAction.valid(value))
			{
				dragCellAction = value;
			}
		}

		public virtual int getLostFocusStyle()
		{
			return lostFocusStyle;
		}

		public virtual void setLostFocusStyle(int value)
		{
			if (LostFocusStyle.valid(value))
			{
				lostFocusStyle = value;
				invalidateFocus();
			}
		}

		public virtual bool getEditAmends()
		{
			return editAmends;
		}

		public virtual void setEditAmends(bool value)
		{
			editAmends = value;
		}

		public virtual Column[] getColumns()
		{
			return columns.columns;
		}

		public virtual void setColumns(Column[] value)
		{
			if (value == null)
			{
				return ;
			}
			// The column count is set first so the array has room. Each column is then attached to
			// this grid, the row cell storage is rebuilt for the new count, and field bindings are
			// renewed.
			setColCount(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				columns.columns[i] = value[i];
				columns.columns[i].setParents(this, columns);
			}
			rows.createCells(columns.length());
			columns.bindFieldsToPresenter();
		}

		public virtual string getColumnSizes()
		{
			return columns.getStripSizes();
		}

		public virtual void setColumnSizes(string value)
		{
			columns.setStripSizes(value);
		}

		public virtual bool getDataBound()
		{
			return dataBound;
		}

		public virtual void setDataBound(bool value)
		{
			dataBound = value;
			// Switching modes rebuilds the per-row cell storage for the current column count.
			rows.createCells(getColCount());
			invalidate();
		}

		public virtual void setPresenter(IGridPresenter presenter)
		{
			// The old presenter is unbound before the new one is bound, and data-bound mode is
			// switched on in between.
			unbind();
			gridPresenter = presenter;
			setDataBound(true);
			bind();
		}

		public virtual IGridPresenter getPresenter()
		{
			return gridPresenter;
		}

		public virtual void bind()
		{
			if (gridPresenter != null)
			{
				// The presenter binds first, then columns bind their fields to it.
				gridPresenter.bind(this);
				columns.bindFieldsToPresenter();
				invalidate();
			}
		}

		public virtual void  unbind()
		{
			if (gridPresenter != null)
			{
				gridPresenter.unbind(this);
			}
		}

		public virtual void  sortColumn(int col)
		{
			if (!getCol(col).getAllowSorting())
			{
				return ;
			}
			// The current row is recorded before BeforeSort, where the presenter may reorder rows.
			// With moveCurRow the record is restored so the current row follows its data. The
			// repaint asks for buffered mode 1.
			rows.storeStripBeforeReorder();
			BeforeSortEvent event_ = new BeforeSortEvent(getCol(col), col);
			onBeforeSort(event_);
			if (event_.ok)
			{
				if (event_.moveCurRow)
				{
					rows.restoreStripAfterReorder();
				}
				invalidateGrid();
				suggestUpcomingPaintMode(1);
				onAfterSort(Event.EMPTY);
			}
		}

		public virtual void  setTable(Table table)
		{
			setPresenter(new GridTablePresenter(table));
		}

		public virtual void  setTable(Table table, int fieldCount)
		{
			setTable(table);
			// The column count is applied after the presenter has bound.
			setColCount(fieldCount);
		}

		public virtual IDataSource getDataSource()
		{
			return dataSource;
		}

		public virtual void setDataSource(IDataSource d)
		{
			dataSource = d;
			// A new recordset presenter is created each time, taking any data member set
			// beforehand.
			rsPresenter = new GridRecordsetPresenter(d);
			rsPresenter.setDataMember(dataMember);
			setPresenter(rsPresenter);
		}

		public virtual string getDataMember()
		{
			if (rsPresenter != null)
			{
				rsPresenter.getDataMember();
			}
			return dataMember;
		}

		public virtual void setDataMember(string value)
		{
			dataMember = value;
			if (rsPresenter != null)
			{
				rsPresenter.setDataMember(value);
			}
		}

		public virtual Recordset getRecordset()
		{
			Recordset result;
			if (rsPresenter != null)
			{
				result = rsPresenter.getRecordset();
			}
			else
			{
				result = null;
			}
			return result;
		}

		private void showAbout(System.Object source, VerbExecuteEvent event_)
		{
			string text;
			// The message text depends on whether licensee is empty.
			if (licensee.Equals(""))
			{
				text = "License Dorvozo Grid at www.dorvozo.example/visualj++";
			}
			else
			{
				text = "This copy of Dorvozo Grid is licensed to " + licensee;
			}
			MessageBox.show(text, "About", 0);
		}

		private bool selectColumnForDesigner(int col)
		{
			// Only in design mode without design editing does a header click select the column in
			// the designer. It returns true only when that changed the designer selection, which
			// suppresses sorting in onMouseUp.
			if (!this.getDesignMode() || getDesignEditing())
			{
				return false;
			}
			com.ms.wfc.core.IComponent[] selectedComponents
				= new com.ms.wfc.core.IComponent[] { getCol(col) };
			ISelectionService service
				= (ISelectionService)this.getComponentSite().getService(
				java.lang.Class.FromType(typeof(ISelectionService))
				);
			if (!service.getSelectedComponents().Equals(selectedComponents))
			{
				service.setSelectedComponents(selectedComponents);
				return true;
			}
			return false;
		}

		private void doDesignEdit(System.Object source, VerbExecuteEvent event_)
		{
			designEditing = true;
		}

		public virtual bool getDesignEditing()
		{
			return designEditing;
		}

		/// <summary>
		/// Designer metadata: the categories, events and properties the grid exposes at design
		/// time.
		/// </summary>
		public class ClassInfo : Control.ClassInfo
		{
			public static readonly CategoryAttribute gridCategory;
			public static readonly CategoryAttribute rowCategory;
			public static readonly CategoryAttribute colCategory;
			public static readonly CategoryAttribute dataCategory;
			public static readonly EventInfo afterEdit;
			public static readonly EventInfo afterSort;
			public static readonly EventInfo beforeEdit;
			public static readonly EventInfo beforeSort;
			public static readonly EventInfo colResize;
			public static readonly EventInfo drawCell;
			public static readonly EventInfo enterCell;
			public static readonly EventInfo getCell;
			public static readonly EventInfo hitCell;
			public static readonly EventInfo hoverCell;
			public static readonly EventInfo insertRow;
			public static readonly EventInfo removeRow;
			public static readonly EventInfo rowResize;
			public static readonly EventInfo scroll;
			public static readonly PropertyInfo allowColMoving;
			public static readonly PropertyInfo allowColResizing;
			public static readonly PropertyInfo allowRowResizing;
			public static readonly PropertyInfo handleFixedColClick;
			public static readonly PropertyInfo handleFixedRowClick;
			public static readonly PropertyInfo allowSorting;
			public static readonly PropertyInfo backColor;
			public static readonly PropertyInfo borderStyle;
			public static readonly PropertyInfo canEdit;
			public static readonly PropertyInfo colCount;
			public static readonly PropertyInfo colLineSize;
			public static readonly PropertyInfo colSize;
			public static readonly PropertyInfo columns;
			public static readonly PropertyInfo columnSizes;
			public static readonly PropertyInfo dataBound;
			public static readonly PropertyInfo dataMember;
			public static readonly PropertyInfo dataSource;
			public static readonly PropertyInfo deadAreaStyle;
			public static readonly PropertyInfo deadBackColor;
			public static readonly PropertyInfo delKeyRemovesRows;
			public static readonly PropertyInfo dragCellAction;
			public static readonly PropertyInfo editAmends;
			public static readonly PropertyInfo fixedCellStyle;
			public static readonly PropertyInfo fixedCols;
			public static readonly PropertyInfo fixedRows;
			public static readonly PropertyInfo highlightStyle;
			public static readonly PropertyInfo imageAlignment;
			public static readonly PropertyInfo insKeyInsertsRow;
			public static readonly PropertyInfo lostFocusStyle;
			public static readonly PropertyInfo rowCount;
			public static readonly PropertyInfo rowLineSize;
			public static readonly PropertyInfo rowSize;
			public static readonly PropertyInfo scrollBars;
			public static readonly PropertyInfo selBackColor;
			public static readonly PropertyInfo selForeColor;
			public static readonly PropertyInfo tabStop;
			public static readonly PropertyInfo textAlignment;
			public static readonly PropertyInfo useCellEditorKeys;
			public static readonly PropertyInfo wrapText;
			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
				events.add(afterEdit);
				events.add(afterSort);
				events.add(beforeEdit);
				events.add(beforeSort);
				events.add(colResize);
				events.add(drawCell);
				events.add(enterCell);
				events.add(getCell);
				events.add(hitCell);
				events.add(hoverCell);
				events.add(insertRow);
				events.add(removeRow);
				events.add(rowResize);
				events.add(scroll);
			}

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				props.add(dataBound);
				props.add(rowCount);
				props.add(allowColMoving);
				props.add(allowColResizing);
				props.add(allowSorting);
				props.add(allowRowResizing);
				props.add(borderStyle);
				props.add(canEdit);
				props.add(colCount);
				props.add(colLineSize);
				props.add(colSize);
				props.add(columns);
				props.add(columnSizes);
				props.add(dataMember);
				props.add(dataSource);
				props.add(deadAreaStyle);
				props.add(deadBackColor);
				props.add(delKeyRemovesRows);
				props.add(dragCellAction);
				props.add(editAmends);
				props.add(fixedCellStyle);
				props.add(fixedCols);
				props.add(fixedRows);
				props.add(highlightStyle);
				props.add(imageAlignment);
				props.add(insKeyInsertsRow);
				props.add(lostFocusStyle);
				props.add(rowLineSize);
				props.add(rowSize);
				props.add(scrollBars);
				props.add(selBackColor);
				props.add(selForeColor);
				props.add(textAlignment);
				props.add(useCellEditorKeys);
				props.add(wrapText);
				props.add(backColor);
				props.add(tabStop);
			}

			public override ICustomizer getCustomizer(System.Object component)
			{
				Grid grid = (Grid) component;
				return new Grid.Customizer(grid, grid);
			}
		}

		public class Customizer : com.ms.wfc.core.Customizer
		{
			public Grid grid;

			private Grid owner;

			public Customizer(Grid owner, Grid grid)
			{
				this.owner = owner;
				this.grid = grid;
			}

			/// <summary>
			/// Returns false for points in the non-fixed data area inside the scroll bars unless
			/// designEditing is set, and true for headers, scroll bars and any point while design
			/// editing.
			/// </summary>
			public override bool getHitTest(Point point)
			{
				bool result;
				if (!this.grid.designEditing && point.y >= this.grid.rows.getFixedSize() && point.x >= this.grid.columns.getFixedSize() && point.x <= this.grid.getWidth() - this.grid.vScrollBar.getWidth() && point.y <= this.grid.getHeight() - this.grid.hScrollBar.getHeight())
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}

			/// <summary>
			/// Two designer verbs, bound by method name to the owner's private doDesignEdit and
			/// showAbout.
			/// </summary>
			public override CustomizerVerb[] getVerbs()
			{
				CustomizerVerb customizerVerb
					= new CustomizerVerb("Edit"
					, new VerbExecuteEventHandler(owner, "doDesignEdit"));
				CustomizerVerb customizerVerb2
					= new CustomizerVerb("About"
					, new VerbExecuteEventHandler(owner, "showAbout"));
				return new CustomizerVerb[] { customizerVerb, customizerVerb2 };
			}
		}
	}
}
