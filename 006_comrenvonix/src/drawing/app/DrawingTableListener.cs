/*
 * Drives mouse, keyboard and clipboard interaction with one drawing table shown in a sheet viewer,
 * using a mode stored on the table adapter: whole-table mode, cell mode, cell-editing mode, and -1
 * for teardown. The pointer handlers read that mode and then do one of four things: move the whole
 * table, resize it from its bottom-right corner, drag a row or column boundary, or sweep out a
 * rectangular cell selection. Cell selection is kept in a mediator that exists only while the edit
 * page is open, and preview frames draw the rollover, highlight, editing outline and corner hint.
 * onActivate creates those frames. Drag fields are filled from startDragging onward and cleared by
 * resetDragging.
 */
using System;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.wfc.ui;
using java.lang;
using Array = System.Array;

namespace com.renvonix.drawing.app
{
    public sealed class DrawingTableListener : DrawingListener
    {
        /// <summary>
        /// Smallest width or height, in table units, that a row or column may be left with by a
        /// boundary drag or a corner resize. The checks compare against it with strict
        /// inequalities.
        /// </summary>
        private const int CELL_DIMENSION_THRESHOLD = 1;
        /// <summary>
        /// Pixel radius around the table's bottom-right corner that turns on resize mode in
        /// updateMoveLocation. The distance in mm is divided by mm-per-pixel, so 1.0 mm at 0.25 mm
        /// per pixel is 4 px, which is inside the radius.
        /// </summary>
        private const int RESIZE_TABLE_THRESHOLD = 5;
        /// <summary>
        /// Pen width of the outline drawn around the cell being edited.
        /// </summary>
        private const int CELL_EDITING_WIDTH = 3;

        /// <summary>
        /// Mode values stored through drgTableAdapter.setTableMode. setTableMode also accepts -1,
        /// which tears down every mode-specific frame and page.
        /// </summary>
        private const int GENERAL_MODE = 0;
        private const int CELL_MODE = 1;
        private const int CELL_EDITING_MODE = 2;
        /// <summary>
        /// Corner index passed to getDrawingTableCorner. Corner resizing and the point hint both
        /// use only this corner.
        /// </summary>
        private const int BOTTOM_RIGHT = 2;
        /// <summary>
        /// Parameter value meaning row height for setRowColumnSize and the edit-box map keys. Any
        /// other value is handled as column width.
        /// </summary>
        private const int TABLE_ROW_HEIGHT = 0;
        /// <summary>
        /// Selection filter applied on entering cell mode. The filter that was active before is
        /// saved in lastSelectionFilter and put back in onDeactivate.
        /// </summary>
        private const int CELL_SELECTION_FILTER = 65536;
        /// <summary>
        /// Indices into the scene builder's color scheme. Background hides the real table frame
        /// during a preview drag, and profile restores it.
        /// </summary>
        private const int COLOR_BACKGROUND = 0;
        private const int COLOR_PREVIEW = 1;
        private const int COLOR_PROFILE = 4;
        private const int COLOR_SELECTION = 8;

        /// <summary>
        /// The table this listener edits. Its getTableMode value decides which branch every handler
        /// takes.
        /// </summary>
        private DrawingTableAdapter drgTableAdapter;
        private FrameAdapter rolloverFrame;
        private FrameAdapter highlightFrame;
        private FrameAdapter cellEditingFrame;
        private FrameAdapter dragFrame;
        /// <summary>
        /// A second adapter over the same drawing table, created in prepareDragFrame. It receives
        /// per-row and per-column resize data, so boundary and corner drags can be previewed
        /// without changing the real table.
        /// </summary>
        private DrawingTableAdapter draggedTableAdapter;
        private FrameAdapter pointHintsFrame;

        /// <summary>
        /// Selection filter captured in onActivate and restored in onDeactivate.
        /// </summary>
        private int lastSelectionFilter;

        /// <summary>
        /// Model-space start point and latest point of the current drag. They are null when no drag
        /// is in progress, because resetDragging clears them.
        /// </summary>
        private PointUV dragStart;
        private PointUV dragLast;
        /// <summary>
        /// Candidate changes built during a drag. Each stays null until a movement passes the size
        /// checks, and once set it is not cleared by a later rejected movement. stopDragging
        /// commits whichever one is non-null, checking the resize vector first.
        /// </summary>
        private VectorUV dragBoundaryVector;
        private VectorUV tableResizeVector;
        /// <summary>
        /// Cell under the pointer. It is also the cell that every selectCell call acts on, so
        /// callers assign it before selecting.
        /// </summary>
        private TableCellAdapter rolledOverCellAdapter;
        /// <summary>
        /// Anchor and far corner of a rectangular selection. The anchor is set by startDragging or
        /// by shift-selection, and the far corner comes from the pointer.
        /// </summary>
        private TableCellAdapter firstSelectedCellAdapter;
        private TableCellAdapter lastSelectedCellAdapter;
        /// <summary>
        /// Running bounding box of the rectangle selection. It starts empty so that the first union
        /// yields the first cell's extents.
        /// </summary>
        private ExtentUV selectedCellsExtents;
        private TableBoundaryAdapter draggedBoundaryAdapter;
        private DrawingTableMediator drgTableMediator;
        private EditDrawingTablePage editDrgTablePage;
        private bool insideChange;
        /// <summary>
        /// True while the pointer is within RESIZE_TABLE_THRESHOLD pixels of the bottom-right
        /// corner. It gives corner resizing priority over cell and boundary handling.
        /// </summary>
        private bool isRolledOverBottomCorner;
        /// <summary>
        /// Data cells inside the rectangle being swept. They are added to the mediator's selection
        /// only when the drag stops.
        /// </summary>
        private com.fenvovio.jgl.Sequence draggedCellAdapters;
        /// <summary>
        /// Open size edit boxes keyed by Integer row/column parameter. A non-empty map means a size
        /// edit is in progress, which suppresses the cell popup menu.
        /// </summary>
        private com.fenvovio.jgl.HashMap editBoxesMap;

        public DrawingTableListener(SheetViewer viewer, DrawingTableAdapter drgTableAdapter)
            : base(viewer, "ACTION_DrawingTableListener")
        {
            // The empty extent lets later unions start from nothing.
            this.selectedCellsExtents = ExtentUV.EMPTY_UV;
            this.insideChange = false;
            this.isRolledOverBottomCorner = false;
            this.draggedCellAdapters = new com.fenvovio.jgl.Array();
            this.editBoxesMap = new com.fenvovio.jgl.HashMap();
            this.drgTableAdapter = drgTableAdapter;
            activateLikeLast(false);
        }

        public override bool canCopy()
        {
            // Whole-table mode can always copy, cell mode only when the selection forms a solid
            // rectangle of data cells, and editing mode never.
            int tableMode = drgTableAdapter.getTableMode();
            return tableMode == GENERAL_MODE ? true :
                tableMode == CELL_MODE ? areAdjacentCellsSelected() : false;
        }

        public override bool canCut()
        {
            // Same as canCopy, except that cut in cell mode is also refused when the head cell is
            // selected.
            int tableMode = drgTableAdapter.getTableMode();
            return tableMode == GENERAL_MODE ? true :
                tableMode == CELL_MODE ? !isHeadCellSelected() && areAdjacentCellsSelected() : false;
        }

        public override bool canPaste()
        {
            // Paste applies only in cell mode. It needs at least one selected adapter, no selected
            // head cell, and cell data posted on the clipboard under the table-cell format.
            return drgTableAdapter.getTableMode() == CELL_MODE ?
                !isHeadCellSelected() && !getSelectedCellAdapters().isEmpty()
                && com.renvonix.engineering.client.ClipboardManager.getSingleton().getPostedData("RENVONIX_TABLE_CELL") != null : false;
        }

        public override bool canUseDefaultCopy()
        {
            return false;
        }

        public override bool canUseDefaultPaste()
        {
            return false;
        }

        public override com.fenvovio.jgl.Pair getCopyData(bool cutExisting)
        {
            com.fenvovio.jgl.Pair result;
            // Copies cell contents whenever the mode is not whole-table and the head cell is not
            // selected, which includes editing mode. Otherwise the whole table is copied.
            if (!isHeadCellSelected() && drgTableAdapter.getTableMode() != GENERAL_MODE)
            {
                // Selected cells are expanded through getRelatedCells, so every related cell of a
                // selected adapter is copied too.
                com.fenvovio.jgl.HashSet selectedTableCells = getSelectedCells(false);
                com.fenvovio.jgl.HashMap result1 = new com.fenvovio.jgl.HashMap();
                for (java.util.Enumeration iter = selectedTableCells.elements(); iter.hasMoreElements(); )
                {
                    ITableCell tableCell = (ITableCell) iter.nextElement();
                    // The clipboard map goes from each source cell to a copy of its content.
                    // pasteObjects later uses the source cells' neighbour links to rebuild the
                    // rows.
                    result1.put(tableCell, tableCell.getContent().copy());
                }
                if (cutExisting)
                {
                    // Contents are cleared only after every cell has been copied into the map.
                    getContext().getSession().clearCellContents(
                        drgTableAdapter.getDrawingTable(), selectedTableCells);
                }
                result = new com.fenvovio.jgl.Pair("RENVONIX_TABLE_CELL", result1);
            }
            else
            {
                if (cutExisting)
                {
                    // On cut the table is removed and the default listener is activated before the
                    // copy is built from drgTableAdapter.
                    getContext().getSession().removeDrawingTable(
                        drgTableAdapter.getDrawingTable());
                    activateDefault();
                }
                result = new com.fenvovio.jgl.Pair("RENVONIX_GENERAL_TABLE",
                                            drgTableAdapter.getDrawingTable().copy());
            }
            return result;
        }

        public override System.String getPasteFormat()
        {
            return "RENVONIX_TABLE_CELL";
        }

        public override void pasteObjects(System.String format, System.Object clipboardObject)
        {
            // Nothing is pasted when no cell adapter is selected.
            com.fenvovio.jgl.HashSet selectedCellAdapters = getSelectedCellAdapters();

            if (!selectedCellAdapters.isEmpty())
            {
                com.fenvovio.jgl.HashMap pastedRows = (com.fenvovio.jgl.HashMap) clipboardObject;

                com.fenvovio.jgl.Sequence rows = new com.fenvovio.jgl.Array();
                ITableCell topLeftCell = null; // The cells are copied to the clipboard properly, we just need to start pasting from the top left.
                // A key is taken as the block's top-left cell when neither its left neighbour nor
                // its top neighbour is among the pasted keys.
                for (java.util.Enumeration e = pastedRows.keys(); e.hasMoreElements(); )
                {
                    ITableCell tableCell = (ITableCell) e.nextElement();
                    if (pastedRows.get(tableCell.getLeftCell()) == null && pastedRows.get(tableCell.getTopCell()) == null)
                    {
                        topLeftCell = tableCell;
                        break;
                    }
                }

                // Create new sequences to represent each row.
                com.fenvovio.jgl.Sequence currentRow = new com.fenvovio.jgl.Array();
                ITableCell firstCell = topLeftCell;
                // Walks the block row by row. It moves right while the next cell is a key; when
                // that fails, it saves the row and drops to the cell below that row's first cell.
                // For a 2x2 block A B / C D, this gives rows [A,B] and [C,D], and stops because
                // the cell below C is not a key.
                while (topLeftCell != null && pastedRows.get(topLeftCell) != null)
                {
                    currentRow.add(new com.fenvovio.jgl.Pair(topLeftCell, pastedRows.get(topLeftCell)));
                    topLeftCell = topLeftCell.getRightCell();
                    if (topLeftCell == null || pastedRows.get(topLeftCell) == null)
                    {
                        // The row is cloned before saving because the same currentRow sequence is
                        // cleared and reused for the next row.
                        rows.add(((System.ICloneable) currentRow).Clone());
                        currentRow.clear();
                        topLeftCell = firstCell.getBottomCell();
                        firstCell = topLeftCell;
                    }
                }

                // The target is the first adapter in set enumeration order. A head-cell target
                // moves to the first data cell, a column label to the cell below it, and a row
                // label to the cell to its right.
                ITableCell firstSelectedCell = ((TableCellAdapter) selectedCellAdapters.begin().nextElement()).getTableCell();
                ITableCell dataCell = null;
                if (firstSelectedCell.isHeadCell())
                {
                    dataCell = firstSelectedCell.getRightCell().getBottomCell();
                }
                else if (firstSelectedCell.isColumnLabelCell())
                {
                    dataCell = firstSelectedCell.getBottomCell();
                }
                else if (firstSelectedCell.isRowLabelCell())
                {
                    dataCell = firstSelectedCell.getRightCell();
                }
                else
                {
                    dataCell = firstSelectedCell;
                }

                // Rows are pairs of source cell and content, pasted starting at dataCell.
                getContext().getSession().pasteTableCellContents(dataCell, rows, drgTableAdapter.getDrawingTable());
            }
        }

        /// <summary>
        /// determines if rows and/or columns are selected
        /// </summary>
        public bool areAdjacentCellsSelected()
        {
            // Returns true when the selected data cells fill their bounding box. A single selected
            // cell, counting related cells, is always a rectangle.
            com.fenvovio.jgl.HashSet selectedTableCells = getSelectedCells(false);

            if (selectedTableCells.size() == 1)
            {
                return true;
            }

            // This local box is separate from the field of the same name, so this check leaves
            // drag state untouched.
            ExtentUV selectedCellsExtents = ExtentUV.EMPTY_UV;


            // First, determine the extents of all the selected cells
            for (java.util.Enumeration e = getSelectedCellAdapters().elements(); e.hasMoreElements(); )
            {
                TableCellAdapter selectedCell = (TableCellAdapter) e.nextElement();
                selectedCellsExtents = selectedCellsExtents.union(selectedCell.getHighlightExtents());
            }
            // Next, find any cell whose extent intersects the above extents and see if they are part of selection as well
            for (java.util.Enumeration e = drgTableAdapter.getTableCellAdapters().elements(); e.hasMoreElements(); )
            {
                TableCellAdapter cellAdapter = (TableCellAdapter) e.nextElement();
                if (!cellAdapter.getTableCell().isDataCell())
                {
                    continue;
                }
                // Any data cell that touches the bounding box but is missing from the selection
                // means the selection has a gap or an L shape, so the answer is false.
                if (cellAdapter.getHighlightExtents().intersects(selectedCellsExtents, true))
                {
                    if (selectedTableCells.get(cellAdapter.getTableCell()) == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool canDeleteObject()
        {
            int tableMode = drgTableAdapter.getTableMode();
            // Deleting in cell mode needs a selection. In editing mode delete is refused.
            return tableMode == GENERAL_MODE ? true :
                tableMode == CELL_MODE ? !getSelectedCellAdapters().isEmpty() : false;
        }

        public override bool canZoomToFit()
        {
            return drgTableAdapter.getTableMode() == CELL_EDITING_MODE ? false : true;
        }

        /// <summary>
        /// Clears the editing outline and always invalidates the viewer, even when the frame was
        /// never created.
        /// </summary>
        public void clearCellEditingFrame()
        {
            if (cellEditingFrame != null)
            {
                cellEditingFrame.removeAllVisuals();
                cellEditingFrame.releaseAllMeshes();
            }

            getViewer().invalidate();
        }

        /// <summary>
        /// The mediator exists only after the edit page has opened, so without it only the
        /// highlight visuals are cleared.
        /// </summary>
        public void clearSelection()
        {
            if (drgTableMediator != null)
            {
                drgTableMediator.clearSelectedCellAdapters();
            }
            if (highlightFrame != null)
            {
                highlightFrame.removeAllVisuals();
                highlightFrame.releaseAllMeshes();
            }
            getViewer().invalidate();
        }

        public DrawingTableAdapter getDrawingTableAdapter()
        {
            return drgTableAdapter;
        }

        public TableCellAdapter getRolledoverCellAdapter()
        {
            return rolledOverCellAdapter;
        }

        /// <summary>
        /// Returns all ITableCells that are selected.
        /// </summary>
        public com.fenvovio.jgl.HashSet getSelectedCells()
        {
            // The public form also counts the rolled-over cell as selected.
            return getSelectedCells(true);
        }

        public com.fenvovio.jgl.HashSet getSelectedCellAdapters()
        {
            // Without a mediator a new empty set is returned, so changes made to it by callers are
            // kept nowhere.
            return drgTableMediator == null ? new com.fenvovio.jgl.HashSet() : drgTableMediator.getSelectedCellAdapters();
        }

        public bool isEditingRowColumnSize()
        {
            // A non-empty map means a row or column size is being edited.
            return !editBoxesMap.isEmpty() ? true : false;
        }

        public void setRowColumnSize(int parameter)
        {
            // Builds a hidden, spinner-less distance editor with its own key handler. The editor
            // is registered in editBoxesMap under the parameter, so removeEditBoxes and
            // onEditBoxKeyDown can find it. rolledOverCellAdapter must be set before this is
            // called.
            MeasurementEdit measurementEdit = new DistanceEdit();
            measurementEdit.setContext(getContext());
            measurementEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
            measurementEdit.setVisible(false);
            measurementEdit.setAcceptEquations(false);
            measurementEdit.setShowSpinner(false);
            measurementEdit.setNotifyOnReturn(false);
            measurementEdit.setSelectOnFocus(false);
            FlatEdit editBox = (FlatEdit) measurementEdit.getMainEditor();
            editBox.setProcessInputKey(true);
            editBox.setBorderStyle(BorderStyle.FIXED_SINGLE);
            editBox.setTextAlign(HorizontalAlignment.CENTER);
            editBox.addOnKeyDown(new KeyEventHandler(this.onEditBoxKeyDown));
            editBoxesMap.add(new Integer(parameter), measurementEdit);

            ITableCell selectedTableCell = rolledOverCellAdapter.getTableCell();
            // For the head cell the box is placed against the whole table, label cells included,
            // and the value shown is that of the first data row or column.
            ExtentUV adapterExtents = selectedTableCell.isHeadCell() ?
                drgTableAdapter.getDrawingTable().getExtentsWithLabelCells() : rolledOverCellAdapter.getExtents();

            getActiveCanvas().add(measurementEdit);

            if (selectedTableCell.isHeadCell())
            {
                selectedTableCell = (parameter == TABLE_ROW_HEIGHT ?
                    selectedTableCell.getBottomCell() : selectedTableCell.getRightCell());
            }

            measurementEdit.setValue(parameter == TABLE_ROW_HEIGHT ?
                selectedTableCell.getHeight() : selectedTableCell.getWidth());

            Graphics tmpGraphics = measurementEdit.createGraphics();
            // Width is the text width plus one average character plus 2 px of margin, which leaves
            // room to type a slightly longer value.
            int textWidth = tmpGraphics.getTextSize(measurementEdit.getText()).x +
                tmpGraphics.getFont().getFontMetrics().averageWidth + 2;
            measurementEdit.setWidth(textWidth);
            tmpGraphics.dispose();

            if (parameter == TABLE_ROW_HEIGHT)
            {
                // Row height: the anchor is the midpoint of the left edge. For extents u 10..50
                // and v 0..20 that is (10,10), and the box sits to the left of it, centred
                // vertically.
                PointUV position = adapterExtents.lower.offset(0, adapterExtents.getHeight() / 2);
                Point hintLocation = getActiveCanvas().worldToScreen(position.asXYZ());
                measurementEdit.setLocation(hintLocation.x - measurementEdit.getWidth(),
                    hintLocation.y - (measurementEdit.getHeight() / 2));
            }
            else
            {
                // Column width: the anchor is the midpoint of the top edge, (30,20) for the same
                // extents. The box is centred horizontally with its bottom on that point.
                PointUV position = adapterExtents.upper.offset(-adapterExtents.getWidth() / 2, 0);
                Point hintLocation = getActiveCanvas().worldToScreen(position.asXYZ());
                measurementEdit.setLocation(hintLocation.x - measurementEdit.getWidth() / 2, hintLocation.y - measurementEdit.getHeight());
            }

            // The editor is shown only after it has been sized and placed, then focused with its
            // text fully selected so that typing replaces the value.
            measurementEdit.setVisible(true);
            measurementEdit.select();
            editBox.selectAll();

            if (drgTableMediator != null)
            {
                drgTableMediator.noteChanges();
            }
        }

        /// <summary>
        /// Set the drawing table into different mode and update the table accordingly
        /// </summary>
        public void setTableMode(int tableMode, bool showTableEditPage, ITableCell currentCell, int traverseDirection)
        {
            // The mode is stored first because createRolloverFrame, selectCell and updateCursor
            // all read it back from the adapter.
            drgTableAdapter.setTableMode(tableMode);

            switch (tableMode)
            {
                case GENERAL_MODE:
                {
                    // Whole-table mode outlines the entire table and drops the mediator and page,
                    // so cell selection stops being kept.
                    getActiveCanvas().setCursor((Cursor) LImage.getLocalizedImage("DRAWING_TABLE_CURSOR"));
                    createRolloverFrame();
                    drgTableMediator = null;
                    editDrgTablePage = null;
                    break;
                }
                case CELL_MODE:
                {
                        // In cell mode, selectCell with a null cell and forceSelection false
                        // selects nothing. The edit page and mediator are created only when
                        // showTableEditPage is true.
                        getViewer().setSelectionFilter(CELL_SELECTION_FILTER);
                    selectCell(currentCell, traverseDirection, false);
                    createRolloverFrame();
                    updateCursor();
                    clearCellEditingFrame();

                    if (showTableEditPage)
                    {
                        // The table's canvas frame is refreshed before the mediator is obtained
                        // and the edit page opened.
                        getViewer().getCanvas().findFrameForObject(drgTableAdapter).updateSource();
                        drgTableMediator = getContext().getDrawingTableMediator();
                        editDrgTablePage = new EditDrawingTablePage(drgTableMediator, this);
                        editDrgTablePage.showPage();
                    }
                    break;
                }
                case CELL_EDITING_MODE:
                {
                    // Edits the first cell of the current selection in set enumeration order,
                    // outlining it and opening its edit box on the page.
                    ITableCell selectedTableCell = (ITableCell) getSelectedCells(false).begin().nextElement();
                    TableCellAdapter selectedTableCellAdapter = getDrawingTableAdapter().getTableCellAdapter(selectedTableCell);
                    if (selectedTableCellAdapter != null)
                    {
                        createCellEditingFrame(selectedTableCellAdapter);
                        editDrgTablePage.showCellEditBox(selectedTableCellAdapter);
                    }
                    break;
                }
                case -1:
                {
                    // Teardown used by onDeactivate. It clears every preview frame and the
                    // selection, disposes the page, and refreshes the table frame.
                    clearCellEditingFrame();
                    clearRolloverFrame();
                    clearSelection();
                    if (editDrgTablePage != null)
                    {
                        editDrgTablePage.disposePage();
                        editDrgTablePage = null;
                    }
                    drgTableMediator = null;
                    getViewer().getCanvas().findFrameForObject(drgTableAdapter).updateSource();
                    break;
                }
            }
        }

        public override void cancelDragging()
        {
            // Cancelling keeps nothing: the selection is cleared, and the table frame is
            // re-rendered in its normal color.
            this.resetDragging(true, false);
        }

        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            object popupTarget = null;
            int tableMode = drgTableAdapter.getTableMode();
            // Whole-table mode shows the table's menu. Cell mode shows the rolled-over cell's menu
            // unless a size edit box is open, and first selects that cell if it is not already
            // selected, so existing multi-selections survive a right-click inside them.
            if (tableMode == GENERAL_MODE)
            {
                popupTarget = drgTableAdapter;
            }
            else if (rolledOverCellAdapter != null && !isEditingRowColumnSize() && tableMode == CELL_MODE)
            {
                com.fenvovio.jgl.HashSet selectedCells = this.getSelectedCells(false);
                if (selectedCells.get(rolledOverCellAdapter.getTableCell()) == null)
                {
                    selectCell(rolledOverCellAdapter);
                }
                popupTarget = rolledOverCellAdapter;
            }

            if (popupTarget != null)
            {
                getContext().popupObject(popupTarget, new com.renvonix.ui.PopupMenu.Context(getActiveCanvas(), new Point(currentX, currentY)));
            }
            // Always reports the command as handled, even when no menu was shown.
            return true;
        }

        public override void onActivate()
        {
            base.onActivate();
            // Rollover, highlight and editing frames are children of the preview frame. The
            // point-hint frame lives in the canvas's volatile set, and every frame overrides its
            // color with a scheme color.
            ColorScheme schm = getSceneBuilder().getColorScheme();
            rolloverFrame = getSceneBuilder().getPreviewFrame().newChild();
            rolloverFrame.setColorOverride(true);
            rolloverFrame.setColor(schm.getColor(COLOR_PREVIEW));
            highlightFrame = getSceneBuilder().getPreviewFrame().newChild();
            highlightFrame.setColorOverride(true);
            highlightFrame.setColor(schm.getColor(COLOR_SELECTION));
            pointHintsFrame = getActiveCanvas().getVolatileSet().newChild();
            pointHintsFrame.setColorOverride(true);
            pointHintsFrame.setColor(schm.getColor(COLOR_PREVIEW));
            pointHintsFrame.setDefaultMeshID(0);

            cellEditingFrame = getSceneBuilder().getPreviewFrame().newChild();
            cellEditingFrame.setColorOverride(true);
            cellEditingFrame.setColor(schm.getColor(COLOR_PROFILE));
            cellEditingFrame.setPenWidth(CELL_EDITING_WIDTH);

            // The filter is saved after this call because whole-table mode leaves the viewer's
            // selection filter unchanged.
            setTableMode(GENERAL_MODE, false, null, -1); // This will toggle to CELL_MODE on the first mouse click.

            lastSelectionFilter = getViewer().getSelectionFilter();
        }

        public override void onDeactivate()
        {
            // Edit boxes are removed before teardown, so an open size edit is dropped without
            // being applied.
            base.onDeactivate();
            removeEditBoxes();
            setTableMode(-1, false, null, -1);
            getViewer().setSelectionFilter(lastSelectionFilter);
        }

        public override void onEscape()
        {
            // In cell mode Escape only clears the selection. In whole-table mode it also forgets
            // the rolled-over cell and passes Escape on to the base listener.
            clearSelection();
            if (drgTableAdapter.getTableMode() == GENERAL_MODE)
            {
                rolledOverCellAdapter = null;
                base.onEscape();
            }
        }

        protected override void processClickCommand(bool onKeyPress)
        {
            // Any open size edit box is discarded on a click without being applied.
            removeEditBoxes();
            int currentX = getCurrentX();
            int currentY = getCurrentY();
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE)
            {
                // Check if the user clicked in the middle of an existing table.
                rolledOverCellAdapter = getCellAdapterAtLocation(currentX, currentY);
                // A click off every cell that does not land on a table boundary hands control back
                // to the default listener. Otherwise the edit page opens in cell mode.
                if (rolledOverCellAdapter == null && !(getContext().getRollover() is TableBoundaryAdapter))
                {
                    activateDefault();
                }
                else
                {
                    setTableMode(CELL_MODE, true, null, -1);
                }
            }
            else if (tableMode == CELL_MODE)
            {
                // This test uses the cell remembered from the last move. The cell under the click
                // is looked up only after the test passes, and it is selected only for mouse
                // clicks.
                if (rolledOverCellAdapter == null && !(getContext().getRollover() is TableBoundaryAdapter))
                {
                    activateDefault();
                }
                else
                {
                    rolledOverCellAdapter = getCellAdapterAtLocation(currentX, currentY);
                    if (!onKeyPress && rolledOverCellAdapter != null)
                    {
                        selectCell(rolledOverCellAdapter);
                    }
                }
            }
            else if (tableMode == CELL_EDITING_MODE)
            {
                // Return to CELL_MODE
                TableCellAdapter clickedTableCellAdapter = getCellAdapterAtLocation(currentX, currentY);
                // Clicking another cell while editing commits the content and returns to cell
                // mode. Clicking the same cell keeps editing.
                if (clickedTableCellAdapter != rolledOverCellAdapter)
                {
                    editDrgTablePage.editCellContent(true);
                    setTableMode(CELL_MODE, false, null, -1);
                    getActiveCanvas().focus();
                }
            }
        }

        protected override void processDoubleClickCommand(bool onKeyPress)
        {
            int currentX = getCurrentX();
            int currentY = getCurrentY();
            rolledOverCellAdapter = getCellAdapterAtLocation(currentX, currentY);

            // A double click off every cell does nothing.
            if (rolledOverCellAdapter == null)
            {
                return;
            }

            int tableMode = drgTableAdapter.getTableMode();
            // Only data cells can be edited. The cell is selected first, because CELL_EDITING_MODE
            // edits the first selected cell.
            if (rolledOverCellAdapter.getTableCell().isDataCell())
            {
                if (tableMode == GENERAL_MODE ||
                    tableMode == CELL_MODE)
                {
                    clearRolloverFrame();
                    rolledOverCellAdapter = getCellAdapterAtLocation(currentX, currentY);
                    if (!onKeyPress && rolledOverCellAdapter != null)
                    {
                        selectCell(rolledOverCellAdapter);
                    }
                    setTableMode(CELL_EDITING_MODE, false, null, -1);
                }
            }
        }

        public override void startDragging(int currentX, int currentY)
        {
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE)
            {
                clearRolloverFrame();
                // Whole-table drag: the table's own frame is added to a new preview frame, which
                // updateDragLocation then translates.
                dragLast = dragStart = getPoint(currentX, currentY);
                dragFrame = getSceneBuilder().getPreviewFrame().newChild();
                dragFrame.addVisualFrame(getViewer().getCanvas().findFrameForObject(drgTableAdapter));
            }
            else if (tableMode == CELL_MODE)
            {
                // In cell mode a drag starts, in priority order, as a corner resize, a rectangle
                // selection from a non-head cell, or a boundary drag. If none applies, dragStart
                // stays null and the later handlers do nothing.
                if (isRolledOverBottomCorner)
                {
                    dragLast = dragStart = getPoint(currentX, currentY);
                    prepareDragFrame();
                }
                else if (rolledOverCellAdapter != null && !rolledOverCellAdapter.getTableCell().isHeadCell())
                {
                    dragLast = dragStart = getPoint(currentX, currentY);
                    // A rectangle drag begins by dropping the previous selection and anchoring at
                    // the cell under the pointer.
                    clearSelection();
                    firstSelectedCellAdapter = rolledOverCellAdapter;
                }
                else
                {
                    object rollover = getContext().getRollover();
                    if (rollover is TableBoundaryAdapter)
                    {
                        dragLast = dragStart = getPoint(currentX, currentY);
                        draggedBoundaryAdapter = (TableBoundaryAdapter) rollover;
                        prepareDragFrame();
                    }
                }
            }
        }

        public override void stopDragging(int currentX, int currentY)
        {
            // Only the rectangle-selection branch keeps the selection after resetDragging.
            bool clearSelection = true;
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE)
            {
                // Commits the move as the vector from dragStart to the last pointer position.
                getContext().getSession().offsetDrawingTable(
                    drgTableAdapter.getDrawingTable(), new VectorUV(dragStart, dragLast));
                createRolloverFrame();
            }
            else if (tableMode == CELL_MODE)
            {
                // Only one change is committed per drag: a valid corner resize wins over a
                // boundary drag, which wins over a rectangle selection.
                if (tableResizeVector != null)
                {
                    getContext().getSession().resizeDrawingTable(
                        drgTableAdapter.getDrawingTable(), tableResizeVector);
                }
                else if (dragBoundaryVector != null)
                {
                    getContext().getSession().updateTableCellDimension(
                        drgTableAdapter.getDrawingTable(), draggedBoundaryAdapter.getAdjacentTableCell(), dragBoundaryVector);
                }
                else if (firstSelectedCellAdapter != null)
                {
                    for (java.util.Enumeration e = draggedCellAdapters.elements(); e.hasMoreElements(); )
                    {
                        TableCellAdapter draggedCellAdapter = (TableCellAdapter) e.nextElement();

                        if (drgTableMediator != null)
                        {
                            drgTableMediator.addSelectedCellAdapter(draggedCellAdapter);
                        }
                    }
                    clearRolloverFrame();
                    // The swept cells go to the mediator, and their bounding box replaces the
                    // rollover outline as the highlight.
                    highlightFrame.newWireMesh(new RectangleUV(selectedCellsExtents));
                    clearSelection = false;
                }
            }
            resetDragging(clearSelection, true);
        }

        public override void updateDragLocation(int currentX, int currentY)
        {
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE)
            {
                // Translates the preview frame by the offset from dragStart. Nothing is committed
                // until stopDragging.
                dragLast = getPoint(currentX, currentY, false);
                VectorUV moveVector = new VectorUV(dragStart, dragLast);
                TransformUV dragTransform = TransformUV.newTranslation(moveVector.asPoint());
                dragFrame.setTransform(dragTransform.asXYZ());
                getViewer().invalidate();
            }
            else if (tableMode == CELL_MODE)
            {
                if (isRolledOverBottomCorner)
                {
                    dragLast = getPoint(currentX, currentY, false);
                    PointUV bottomCornerPt = drgTableAdapter.getDrawingTableCorner(BOTTOM_RIGHT);
                    // setTableResizeVector leaves tableResizeVector unchanged when the movement
                    // would make a row or column too small, so the preview then stays at its last
                    // valid size.
                    setTableResizeVector(bottomCornerPt);
                    if (tableResizeVector != null)
                    {
                        com.fenvovio.jgl.Sequence dragList = new com.fenvovio.jgl.Array();
                        dragFrame.removeAllVisuals();
                        IDrawingTable newTable = draggedTableAdapter.getDrawingTable();
                        // The corner movement is shared equally among columns and rows. For a
                        // (20,-10) drag on a 4-column, 5-row table, each column label widens by 5.
                        // Each row label gets (0, 2), because v is negated, so dragging down makes
                        // rows taller.
                        double columnResizeFactor = tableResizeVector.u / newTable.getNoOfColumns();
                        double rowResizeFactor = tableResizeVector.v / newTable.getNoOfRows();

                        for (ITableCell columnLabelCell = newTable.getHeadCell().getRightCell();
                             columnLabelCell != null;
                             columnLabelCell = columnLabelCell.getRightCell())
                        {
                            com.fenvovio.jgl.Pair item = new com.fenvovio.jgl.Pair(columnLabelCell,
                                new VectorUV(columnResizeFactor, 0));
                            dragList.add(item);
                        }
                        for (ITableCell rowLabelCell = newTable.getHeadCell().getBottomCell();
                             rowLabelCell != null;
                             rowLabelCell = rowLabelCell.getBottomCell())
                        {
                            com.fenvovio.jgl.Pair item = new com.fenvovio.jgl.Pair(rowLabelCell,
                                new VectorUV(0, -rowResizeFactor));
                            dragList.add(item);
                        }

                        draggedTableAdapter.setResizeTableCellData(dragList);
                        updateDragFrame();
                    }
                }
                else if (draggedBoundaryAdapter != null)
                {
                    dragLast = getPoint(currentX, currentY, false);
                    // The raw drag vector is first constrained by the boundary adapter, then
                    // size-checked. Only an accepted vector is previewed.
                    VectorUV movementVector = draggedBoundaryAdapter.getMovementVector(new VectorUV(dragStart, dragLast));
                    setDragBoundaryVector(draggedBoundaryAdapter, movementVector);
                    if (dragBoundaryVector != null)
                    {
                        dragFrame.removeAllVisuals();
                        ITableCell tableCell = draggedBoundaryAdapter.getAdjacentTableCell();
                        // Label cells should be the ones that are resized.
                        ITableCell labelCell = draggedBoundaryAdapter.isRowBoundary()
                            ? ((ITableDataCell) tableCell).getRowLabelCell()
                            : ((ITableDataCell) tableCell).getColumnLabelCell();
                        // Only the boundary's row or column label cell is given a size change,
                        // with v negated as in the corner resize. This requires the boundary's
                        // adjacent cell to be a data cell.
                        com.fenvovio.jgl.Pair item = new com.fenvovio.jgl.Pair(labelCell,
                            new VectorUV(dragBoundaryVector.u, -dragBoundaryVector.v));
                        draggedTableAdapter.setResizeTableCellData(new com.fenvovio.jgl.Array(1, item));
                        updateDragFrame();
                    }
                }
                else if (firstSelectedCellAdapter != null)
                {
                    dragLast = getPoint(currentX, currentY, false);
                    lastSelectedCellAdapter = getCellAdapterAtLocation(currentX, currentY);

                    if (lastSelectedCellAdapter != null)
                    {
                        clearRolloverFrame();

                        ExtentUV firstSelectedCellExtents = firstSelectedCellAdapter.getHighlightExtents();
                        ExtentUV lastSelectedCellExtents = lastSelectedCellAdapter.getHighlightExtents();
                        // The box starts as the union of the anchor and pointer cells. It then
                        // grows to include every data cell that touches it, in one pass over the
                        // adapters, so merged cells reaching past the box are taken in whole.
                        selectedCellsExtents = firstSelectedCellExtents.union(lastSelectedCellExtents);

                        draggedCellAdapters.clear();
                        for (java.util.Enumeration e = drgTableAdapter.getTableCellAdapters().elements(); e.hasMoreElements(); )
                        {
                            TableCellAdapter cellAdapter = (TableCellAdapter) e.nextElement();
                            if (cellAdapter.getTableCell().isDataCell()
                                && cellAdapter.getHighlightExtents().intersects(selectedCellsExtents, true))
                            {
                                draggedCellAdapters.add(cellAdapter);
                                selectedCellsExtents = selectedCellsExtents.union(cellAdapter.getHighlightExtents());
                            }
                        }

                        // The swept box is drawn in the rollover frame. It moves to the highlight
                        // frame only when the drag stops.
                        rolloverFrame.newWireMesh(new RectangleUV(selectedCellsExtents));
                        getViewer().invalidate();
                    }
                }
            }
        }

        protected override bool updateMoveAfterDrag()
        {
            return false;
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE)
            {
                // If the pointer is no longer over the table, activate the default listener.
                if (getDrawingTableAdapterAtLocation(currentX, currentY) == null)
                {
                    activateDefault();
                }
            }
            else if (tableMode == CELL_MODE)
            {
                // Corner proximity is measured in screen pixels, so the grab radius stays the same
                // at any zoom.
                PointUV tableCorner = drgTableAdapter.getDrawingTableCorner(BOTTOM_RIGHT);
                PointUV loc = getPoint(currentX, currentY);
                double mmPerPixel = getActiveCanvas().getMMPerOnePixel();
                double distanceInMm = tableCorner.distance(loc);
                double distanceInPixels = distanceInMm/mmPerPixel;
                isRolledOverBottomCorner = distanceInPixels < RESIZE_TABLE_THRESHOLD ? true : false;

                if (isRolledOverBottomCorner)
                {
                    getRolloverHelper().resetRollover(); // must reset the rollover here or we won't get rollover checks
                    clearRolloverFrame();
                }
                else
                {
                    // The rollover frame is rebuilt only when the pointer enters a different cell,
                    // not on every move.
                    updateRollover(currentX, currentY, false);
                    TableCellAdapter tca = getCellAdapterAtLocation(currentX, currentY);
                    if (tca != rolledOverCellAdapter)
                    {
                        rolledOverCellAdapter = tca;
                        createRolloverFrame();
                    }
                }
                // The corner hint is refreshed on every move in cell mode. The cursor is refreshed
                // in every mode.
                updatePointHints();
            }
            updateCursor();
        }

        private void clearPointHintsFrame()
        {
            // Clears the corner hint glyph. The viewer is invalidated even when the frame is null.
            if (pointHintsFrame != null)
            {
                pointHintsFrame.removeAllVisuals();
                pointHintsFrame.releaseAllMeshes();
            }

            getViewer().invalidate();
        }

        private void clearRolloverFrame()
        {
            // Clears the rollover outline. The viewer is invalidated even when the frame is null.
            if (rolloverFrame != null)
            {
                rolloverFrame.removeAllVisuals();
                rolloverFrame.releaseAllMeshes();
            }

            getViewer().invalidate();
        }

        private void createCellEditingFrame(TableCellAdapter editCellAdapter)
        {
            // Reuses the canvas frame of the cell adapter, or creates one, and draws it as a
            // visual of the editing frame in the profile color and pen width.
            FrameAdapter tableAdapterFrame = getActiveCanvas().findFrameForObject(editCellAdapter);
            if (tableAdapterFrame == null)
            {
                tableAdapterFrame = getActiveCanvas().newFrameForObject(editCellAdapter);
            }
            cellEditingFrame.addVisual(tableAdapterFrame);
        }

        private void createRolloverFrame()
        {
            // Clearing first keeps a single outline on screen. The whole table's extents are
            // outlined in whole-table mode, and the rolled-over cell's frame in cell mode.
            clearRolloverFrame();
            int tableMode = drgTableAdapter.getTableMode();
            if (tableMode == GENERAL_MODE ||
                (tableMode == CELL_MODE && rolledOverCellAdapter != null))
            {
                if (tableMode == GENERAL_MODE)
                {
                    rolloverFrame.newWireMesh(new RectangleUV(drgTableAdapter.getExtents()));
                }
                else
                {
                    FrameAdapter tableAdapterFrame = getActiveCanvas().findFrameForObject(rolledOverCellAdapter);
                    if (tableAdapterFrame == null)
                    {
                        tableAdapterFrame = getActiveCanvas().newFrameForObject(rolledOverCellAdapter);
                    }
                    rolloverFrame.addVisual(tableAdapterFrame);
                }
            }
            getViewer().invalidate();
        }

        /// <summary>
        ///  Return the TableCellAdapter at the given location
        ///  If the rolledOverCell is a boundary, null is returned.
        /// </summary>
        private TableCellAdapter getCellAdapterAtLocation(int currentX, int currentY)
        {
            TableCellAdapter tableCellAdapter = null;
            // Returns null whenever the context reports any rollover object, such as a boundary,
            // so boundary hits are never treated as cells.
            if (getContext().getRollover() == null)
            {
                PointUV spt = getPoint(currentX, currentY);
                for (java.util.Enumeration e = drgTableAdapter.getTableCellAdapters().elements(); e.hasMoreElements(); )
                {
                    TableCellAdapter otca = (TableCellAdapter) e.nextElement();
                    if (otca.getExtents().includes(spt))
                    {
                        // Some table cells are merged. The extents of the adapter representing the cell then will
                        // not include the entire extents so it won't be highlighted. So we need to check if a cell is
                        // part of a merged set and if so, return the adapter for that cell.
                        ITableCell tableCell = otca.getMergedParentCell();
                        // Maps the hit to the adapter of its merged parent. If no adapter matches
                        // that parent, scanning continues with the next adapter whose extents hold
                        // the point.
                        for (java.util.Enumeration f = drgTableAdapter.getTableCellAdapters().elements(); f.hasMoreElements(); )
                        {
                            TableCellAdapter tableCellAdapter2 = (TableCellAdapter) f.nextElement();
                            if (tableCellAdapter2.getTableCell().Equals(tableCell))
                            {
                                tableCellAdapter = tableCellAdapter2;
                                break;
                            }
                        }
                        if (tableCellAdapter != null)
                        {
                            break;
                        }
                    }
                }
            }
            return tableCellAdapter;
        }

        private Cursor getCursor(TableCellAdapter tableCellAdapter)
        {
            Cursor resultCursor;
            // Head, row-label and column-label cells each get their own cursor. Data cells and a
            // missing cell get the default cursor.
            if (tableCellAdapter != null)
            {
                ITableCell tableCell = tableCellAdapter.getTableCell();
                if (tableCell.isHeadCell())
                {
                    resultCursor = (Cursor) LImage.getLocalizedImage("SELECT_TABLE_CURSOR");
                }
                else if (tableCell.isRowLabelCell())
                {
                    resultCursor = (Cursor) LImage.getLocalizedImage("SELECT_ROW_CURSOR");
                }
                else if (tableCell.isColumnLabelCell())
                {
                    resultCursor = (Cursor) LImage.getLocalizedImage("SELECT_COLUMN_CURSOR");
                }
                else
                {
                    resultCursor = (Cursor) LImage.getLocalizedImage("DEFAULT_CURSOR");
                }
            }
            else
            {
                resultCursor = (Cursor) LImage.getLocalizedImage("DEFAULT_CURSOR");
            }
            return resultCursor;
        }

        /// <summary>
        /// Returns all cells that are included in the selection as well as the rolled over cell.
        /// The selected cells include the parent cells too.
        /// </summary>
        private com.fenvovio.jgl.HashSet getSelectedCells(bool includeRolledOverCell)
        {
            com.fenvovio.jgl.HashSet selectedTableCells = new com.fenvovio.jgl.HashSet(false);
            com.fenvovio.jgl.HashSet selectedCellAdapters = getSelectedCellAdapters();
            // When asked, the rolled-over cell is added to the adapter set before expanding.
            if (includeRolledOverCell && rolledOverCellAdapter != null)
            {
                selectedCellAdapters.add(rolledOverCellAdapter);
            }

            // Each adapter's cell is expanded through getRelatedCells, so the result holds
            // ITableCells rather than adapters and may hold more cells than there are adapters.
            for (java.util.Enumeration e = selectedCellAdapters.elements(); e.hasMoreElements(); )
            {
                ITableCell tableCell = ((TableCellAdapter) e.nextElement()).getTableCell();
                for (java.util.Enumeration e2 = tableCell.getRelatedCells().elements(); e2.hasMoreElements(); )
                {
                    selectedTableCells.add(e2.nextElement());
                }
            }
            return selectedTableCells;
        }

        /// <summary>
        /// Ensure that the given movement vector won't exceed a minimum value
        /// </summary>
        private bool isAdjacentDataCellValid(ITableCell adjacentDataCell, VectorUV movementVector)
        {
            bool result;
            // The neighbour must keep more than 1 unit after the move, with height shrinking by v
            // and width growing by u. Height 5 with v = 3 leaves 2 and passes; v = 4.5 leaves 0.5
            // and fails.
            if (adjacentDataCell.getHeight() - movementVector.v > CELL_DIMENSION_THRESHOLD &&
                adjacentDataCell.getWidth() + movementVector.u > CELL_DIMENSION_THRESHOLD)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Ensure that the given movement vector won't exceed a minimum value
        /// </summary>
        private bool isDataCellValid(ITableCell dataCell, VectorUV movementVector)
        {
            bool result;
            // The mirror of isAdjacentDataCellValid: height grows by v and width shrinks by u.
            // Width 3 with u = 2.5 leaves 0.5 and fails.
            if (dataCell.getHeight() + movementVector.v > CELL_DIMENSION_THRESHOLD &&
                dataCell.getWidth() - movementVector.u > CELL_DIMENSION_THRESHOLD)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        private bool isHeadCellSelected()
        {
            // Checks only the adapters' own cells, not their related cells.
            for (java.util.Enumeration e = getSelectedCellAdapters().elements(); e.hasMoreElements(); )
            {
                TableCellAdapter tca = (TableCellAdapter) e.nextElement();
                if (tca.getTableCell().isHeadCell())
                {
                    return true;
                }
            }
            return false;
        }

        private void onEditBoxKeyDown(object sender, KeyEvent keyEvent)
        {
            // Only three key codes are handled. Codes 9 and 13 apply the value, and the third only
            // closes the boxes.
            if (keyEvent.keyData != 9 && keyEvent.keyData != 13 && keyEvent.keyData != 27)
            {
                return;
            }

            // OK button
            if (keyEvent.keyData == 9 || keyEvent.keyData == 13)
            {
                for (java.util.Enumeration e = editBoxesMap.keys(); e.hasMoreElements(); )
                {
                    Integer parameter = (Integer) e.nextElement();
                    MeasurementEdit measurementEdit = (MeasurementEdit) editBoxesMap.get(parameter);
                    // Each box's value is parsed from the text of the box that raised the key
                    // event.
                    java.lang.Double measurement = measurementEdit.getParsedValue(((FlatEdit) sender).getText());
                    // A missing or non-positive value shows a prompt and returns with the boxes
                    // still open, so the user can correct it.
                    if (measurement == null || measurement.doubleValue() <= 0)
                    {
                        FlatMessageBox.show(measurementEdit.getForm(), LString.getLocalizedString(
                            "PROMPT_VALID_VALUE"));
                        return;
                    }
                    else
                    {
                        measurementEdit.commitCurrentValue();
                    }

                    // Sizes are applied to the selected adapters' own cells, without related-cell
                    // expansion, using the parameter to choose row height or column width.
                    com.fenvovio.jgl.HashSet selectedTableCells = new com.fenvovio.jgl.HashSet(false);
                    for (java.util.Enumeration iter = getSelectedCellAdapters().elements(); iter.hasMoreElements(); )
                    {
                        ITableCell tableCell = ((TableCellAdapter) iter.nextElement()).getTableCell();
                        selectedTableCells.add(tableCell);
                    }
                    getContext().getSession().setRowColumnSize(selectedTableCells,
                        drgTableAdapter.getDrawingTable(), measurementEdit.getDoubleValue(), parameter.intValue());
                }
            }
            // Reached after applying or after the closing key: the boxes are removed, the canvas
            // gets focus back, and the selection is cleared.
            removeEditBoxes();
            getActiveCanvas().focus();
            clearSelection();
        }

        private void onKeyDown(object sender, KeyEvent evt)
        {
            com.fenvovio.jgl.HashSet selectedCells = getSelectedCells(false);
            // Navigation starts from the first selected cell in set order. forceSelection is true,
            // so an empty selection jumps to the first data cell.
            ITableCell currentCell = selectedCells.isEmpty() ? null : (ITableCell) selectedCells.begin().nextElement();
            selectCell(currentCell, evt.keyData, true);
        }

        private void prepareDragFrame()
        {
            dragFrame = getSceneBuilder().getPreviewFrame().newChild();
            // The preview adapter wraps the same drawing table. The real table frame is repainted
            // in the background color so that only the preview shows while dragging.
            draggedTableAdapter = new DrawingTableAdapter(drgTableAdapter.getDrawingTable());
            clearSelection();
            clearPointHintsFrame();
            setDrawingTableFrameColor(true, true);
        }

        /// <summary>
        /// Remove all the editable boxes from the current canvas
        /// </summary>
        public void removeEditBoxes()
        {
            try
            {
                GeometryCanvas activeCanvas = getActiveCanvas();
                for (java.util.Enumeration e = editBoxesMap.elements(); e.hasMoreElements(); )
                {
                    MeasurementEdit measurementEditBox = (MeasurementEdit) e.nextElement();
                    // Leave notification is turned off while each box is removed from the canvas
                    // and turned back on afterwards.
                    measurementEditBox.setNotifyOnLeave(false);
                    activeCanvas.remove(measurementEditBox);
                    measurementEditBox.setNotifyOnLeave(true);
                }
                editBoxesMap.clear();
                activeCanvas.focus();
            }
            catch (System.Exception e)
            {
                java.lang.System.@out.println("Exception in DrawingTableListener.removeEditBoxes () - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        /// <summary>
        /// Reset all dragging related variables
        /// </summary>
        private void resetDragging(bool clearSelection, bool commitDrag)
        {
            if (draggedTableAdapter != null)
            {
                // The real table frame gets its profile color back. It is rendered at once only
                // when the drag is not committed.
                setDrawingTableFrameColor(false, !commitDrag);
            }

            if (dragFrame != null)
            {
                // The preview frame is emptied, cleared and detached before being dropped.
                dragFrame.removeAllVisuals();
                dragFrame.clearRecursive();
                dragFrame.remove();
                dragFrame = null;
            }

            // Every drag field is cleared here, so the next startDragging begins from a blank
            // state.
            dragStart = null;
            dragLast = null;
            draggedTableAdapter = null;
            draggedBoundaryAdapter = null;
            dragBoundaryVector = null;
            tableResizeVector = null;
            firstSelectedCellAdapter = null;
            lastSelectedCellAdapter = null;
            draggedCellAdapters.clear();
            selectedCellsExtents = ExtentUV.EMPTY_UV;

            if (clearSelection)
            {
                this.clearSelection();
            }

            // The corner hint is refreshed because isRolledOverBottomCorner may still be set.
            updatePointHints();
        }

        /// <summary>
        /// Select the given cell
        /// The <b>traverseDirection</b> is the direction key pressed by the user.
        /// The <b>forceSelection</b> is true when the selection is forced by the user clicking over a header cell
        /// in the Drawing Table Setup Page.
        /// </summary>
        private void selectCell(ITableCell currentCell, int traverseDirection, bool forceSelection)
        {
            ITableCell selectedCell = null;
            if (currentCell == null)
            {
                if (forceSelection) // When the Setup Page is open and the user clicks on a header cell, select the first cell.
                {
                    selectedCell = drgTableAdapter.getDrawingTable().getHeadCell().getRightCell().getBottomCell();
                }
            }
            else
            {
                if (traverseDirection == '\x0026') // Key Up
                {
                    selectedCell = currentCell.getTopCell();
                    // Moving up into the label row counts as having no cell above, which triggers
                    // the wrap.
                    if (selectedCell.isLabelCell())
                    {
                        selectedCell = null;
                    }

                    if (selectedCell != null)
                    {
                        int mergedBorders = selectedCell.getMergedBorders();
                        // Skips upward past cells whose bottom border is merged, so the move
                        // leaves a merged block in one step.
                        while (selectedCell != null && selectedCell.isBottomBorderMerged())
                        {
                            selectedCell = selectedCell.getTopCell();
                            if (selectedCell != null)
                            {
                                mergedBorders = selectedCell.getMergedBorders();
                            }
                        }
                    }

                    if (selectedCell == null)
                    {
                        // Wraps to the last cell of the next column to the right: one step right
                        // of this column's label, then down to the end. Past the last column
                        // nothing is selected.
                        ITableCell labelCell = ((ITableDataCell) currentCell).getColumnLabelCell();
                        for (ITableCell tableCell = labelCell.getRightCell();
                             tableCell != null;
                             tableCell = tableCell.getBottomCell())
                        {
                            selectedCell = tableCell;
                        }
                    }
                }
                else if (traverseDirection == '\x0028') // Key Down
                {
                    selectedCell = currentCell.getBottomCell();
                    if (selectedCell != null)
                    {
                        int mergedBorders = selectedCell.getMergedBorders();
                        // Skips downward past cells whose top border is merged.
                        while (selectedCell != null && selectedCell.isTopBorderMerged())
                        {
                            selectedCell = selectedCell.getBottomCell();
                            if (selectedCell != null)
                            {
                                mergedBorders = selectedCell.getMergedBorders();
                            }
                        }
                    }

                    if (selectedCell == null)
                    {
                        // Off the bottom, wraps to the first data cell of the next column.
                        ITableCell labelCell = ((ITableDataCell) currentCell).getColumnLabelCell();
                        selectedCell = labelCell.getRightCell();
                        if (selectedCell != null)
                        {
                            selectedCell = selectedCell.getBottomCell();
                        }
                    }
                }
                else if (traverseDirection == '\x0025') // Key Left
                {
                    selectedCell = currentCell.getLeftCell();
                    // Moving left into the label column counts as having no cell to the left.
                    if (selectedCell.isLabelCell())
                    {
                        selectedCell = null;
                    }

                    if (selectedCell != null)
                    {
                        int mergedBorders = selectedCell.getMergedBorders();
                        while (selectedCell != null && selectedCell.isRightBorderMerged())
                        {
                            selectedCell = selectedCell.getLeftCell();
                            if (selectedCell != null)
                            {
                                mergedBorders = selectedCell.getMergedBorders();
                            }
                        }
                    }

                    if (selectedCell == null)
                    {
                        // Wraps to the last cell of the next row down: the row label below, then
                        // right to the end.
                        ITableCell labelCell = ((ITableDataCell) currentCell).getRowLabelCell();
                        for (ITableCell tableCell = labelCell.getBottomCell();
                             tableCell != null;
                             tableCell = tableCell.getRightCell())
                        {
                            selectedCell = tableCell;
                        }
                    }
                }
                else if (traverseDirection == '\x0027' || traverseDirection == '\x0009') // Key Right & Key Tab
                {
                    selectedCell = currentCell.getRightCell();
                    if (selectedCell != null)
                    {
                        int mergedBorders = selectedCell.getMergedBorders();
                        // Skips rightward past cells whose left border is merged. Tab behaves the
                        // same as the right arrow.
                        while (selectedCell != null && selectedCell.isLeftBorderMerged())
                        {
                            selectedCell = selectedCell.getRightCell();
                            if (selectedCell != null)
                            {
                                mergedBorders = selectedCell.getMergedBorders();
                            }
                        }
                    }

                    if (selectedCell == null)
                    {
                        // Off the right end, wraps to the first data cell of the next row.
                        ITableCell labelCell = ((ITableDataCell) currentCell).getRowLabelCell();
                        selectedCell = labelCell.getBottomCell();
                        if (selectedCell != null)
                        {
                            selectedCell = selectedCell.getRightCell();
                        }
                    }
                }
            }

            // Only data cells can be landed on. The move lands on the merged parent's adapter,
            // which is then selected with the current modifier keys.
            if (selectedCell != null && selectedCell.isDataCell())
            {
                TableCellAdapter selectedCellAdapter = drgTableAdapter.getTableCellAdapter(selectedCell);
                ITableCell selectedMergedCell = selectedCellAdapter.getMergedParentCell(); // If the next cell is merged within another parent cell.
                rolledOverCellAdapter = drgTableAdapter.getTableCellAdapter(selectedMergedCell);
                if (rolledOverCellAdapter != null)
                {
                    selectCell(rolledOverCellAdapter);
                }
            }
        }

        private void selectCell(TableCellAdapter cellAdapter)
        {
            clearRolloverFrame();
            // Acts on rolledOverCellAdapter. Every caller passes that same adapter.
            bool shiftKeyDown = isShifting();
            bool ctrlKeyDown = isControlling();
            com.fenvovio.jgl.HashSet selectedCells = getSelectedCells(false);
            // Shift with an existing selection builds a range. The anchor is a selected cell that
            // has no selected left or top neighbour, and the far corner is the rolled-over cell.
            // The range then grows to every touching data cell, as in a drag.
            if (shiftKeyDown && !ctrlKeyDown && !selectedCells.isEmpty()) // Use LINE selection mode
            {
                firstSelectedCellAdapter = null;
                lastSelectedCellAdapter = rolledOverCellAdapter;

                for (java.util.Enumeration e = selectedCells.elements(); e.hasMoreElements(); )
                {
                    ITableCell selectedCell = (ITableCell) e.nextElement();
                    if (selectedCells.get(selectedCell.getLeftCell()) == null &&
                        selectedCells.get(selectedCell.getTopCell()) == null)
                    {
                        firstSelectedCellAdapter = drgTableAdapter.getTableCellAdapter(selectedCell);
                        break;
                    }
                }

                ExtentUV firstSelectedCellExtents = firstSelectedCellAdapter.getHighlightExtents();
                ExtentUV lastSelectedCellExtents = lastSelectedCellAdapter.getHighlightExtents();
                selectedCellsExtents = firstSelectedCellExtents.union(lastSelectedCellExtents);

                draggedCellAdapters.clear();
                // The old selection is cleared before the range is added, so a shift-click
                // replaces it rather than adding to it.
                clearSelection();

                for (java.util.Enumeration e = drgTableAdapter.getTableCellAdapters().elements(); e.hasMoreElements(); )
                {
                    TableCellAdapter dataCellAdapter = (TableCellAdapter) e.nextElement();
                    if (dataCellAdapter.getTableCell().isDataCell()
                        && dataCellAdapter.getHighlightExtents().intersects(selectedCellsExtents, true))
                    {
                        draggedCellAdapters.add(dataCellAdapter);
                        selectedCellsExtents = selectedCellsExtents.union(dataCellAdapter.getHighlightExtents());

                        if (drgTableMediator != null)
                        {
                            drgTableMediator.addSelectedCellAdapter(dataCellAdapter);
                        }
                    }
                }
                highlightFrame.newWireMesh(new RectangleUV(selectedCellsExtents));
            }
            else
            {
                // A plain click, or shift plus control, replaces the selection. Control alone, or
                // shift with nothing selected, adds the cell to the selection.
                if ((shiftKeyDown && ctrlKeyDown) || (!shiftKeyDown && !ctrlKeyDown))
                {
                    clearSelection(); // Use SINGLE selection mode
                }

                if (drgTableMediator != null)
                {
                    drgTableMediator.addSelectedCellAdapter(rolledOverCellAdapter);
                }

                FrameAdapter tableAdapterFrame = getActiveCanvas().findFrameForObject(rolledOverCellAdapter);
                if (tableAdapterFrame == null)
                {
                    tableAdapterFrame = getActiveCanvas().newFrameForObject(rolledOverCellAdapter);
                }
                highlightFrame.addVisual(tableAdapterFrame);
            }
        }

        private void setDragBoundaryVector(TableBoundaryAdapter dragBoundaryAdapter, VectorUV movementVector)
        {
            // Reads the boundary from the field rather than the parameter. A rejected movement
            // leaves dragBoundaryVector at its previous value.
            ITableCell tableCell = draggedBoundaryAdapter.getTableCell();
            ITableCell adjacentDataCell = draggedBoundaryAdapter.getAdjacentTableCell();

            // For table extension boundaries, ensure that dimension of first CATEGORY and PARAMETER cells can't be dragged below a minimum value
            if (draggedBoundaryAdapter.isLastBoundary())
            {
                // The outer boundary of the table only checks that the boundary's own cell keeps
                // its minimum size.
                if (isAdjacentDataCellValid(tableCell, movementVector))
                {
                    dragBoundaryVector = movementVector;
                }
            }
            else
            {
                // Movement is checked against the boundary's alignment vector: a row boundary is
                // tested when the dot product is positive, a column boundary when it is negative.
                // Movement in the other direction is accepted without size checks.
                VectorUV vectorRequirement = dragBoundaryAdapter.getAlignmentVector();
                bool rowBoundaryExceeded = dragBoundaryAdapter.isRowBoundary()
                    && (movementVector.dotProduct(vectorRequirement) > 0);
                bool columnBoundaryExceeded = dragBoundaryAdapter.isColumnBoundary()
                    && (movementVector.dotProduct(vectorRequirement) < 0);

                if (!(rowBoundaryExceeded || columnBoundaryExceeded) ||
                    (isDataCellValid(tableCell, movementVector) && isAdjacentDataCellValid(adjacentDataCell, movementVector)))
                {
                    dragBoundaryVector = movementVector;
                }
            }
        }

        /// <summary>
        /// Sets the drawing table frame color either to the frame color specified in instance property settings 
        /// or to the background color so that it is not visible in the viewer.
        /// </summary>
        private void setDrawingTableFrameColor(bool useBackgroundColor, bool render)
        {
            // Background color hides the real table frame during a preview drag, and profile color
            // restores it.
            int colorType = useBackgroundColor ? COLOR_BACKGROUND : COLOR_PROFILE;
            int frameColor = getSceneBuilder().getColorScheme().getColor(colorType);
            FrameAdapter tableFrame = getViewer().getCanvas().findFrameForObject(drgTableAdapter);
            tableFrame.setColor(frameColor);
            tableFrame.setColorOverride(true);
            if (render)
            {
                getActiveCanvas().render(tableFrame, null, false);
            }
        }

        /// <summary>
        /// Determines the table resize vector that is going to be applied to the table.
        /// Intereference between the cells is checked to ensure that the vector is set to null
        /// when the drag operation doesn't result in a valid change in table size.
        /// </summary>
        private void setTableResizeVector(PointUV bottomCornerPt)
        {
            IDrawingTable newTable = drgTableAdapter.getDrawingTable();
            // The vector runs from the bottom-right corner to the pointer, and each check below
            // applies only when the drag shrinks the table.
            VectorUV movementVector = new VectorUV(bottomCornerPt, dragLast);
            if (dragLast.v > bottomCornerPt.v)
            {
                // The height change is shared across rows. For 3 rows and v = 6 each row loses 2,
                // so a row 2.5 high would drop to 0.5 and the resize is rejected.
                double rowHeight = movementVector.v / newTable.getNoOfRows();
                for (ITableCell rowLabelCell = newTable.getHeadCell().getBottomCell();
                    rowLabelCell != null;
                    rowLabelCell = rowLabelCell.getBottomCell())
                {
                    if ((rowLabelCell.getHeight() - rowHeight) < CELL_DIMENSION_THRESHOLD)
                    {
                        return;
                    }
                }
            }
            if (dragLast.u < bottomCornerPt.u)
            {
                // Dragging left gives a negative u shared across columns. Any column falling below
                // 1 rejects the resize.
                double columnWidth = movementVector.u / newTable.getNoOfColumns();
                for (ITableCell columnLabelCell = newTable.getHeadCell().getRightCell();
                    columnLabelCell != null;
                    columnLabelCell = columnLabelCell.getRightCell())
                {
                    if ((columnLabelCell.getWidth() + columnWidth) < CELL_DIMENSION_THRESHOLD)
                    {
                        return;
                    }
                }
            }

            // Assigned only when both checks pass. A rejection returns early and keeps the
            // previous vector.
            tableResizeVector = movementVector;
        }

        private void updateCursor()
        {
            Cursor rolloverCursor = null;
            System.String cursorText = null;
            int tableMode = drgTableAdapter.getTableMode();
            // Hint text is shown only in whole-table mode. Other modes pass null and clear it.
            if (tableMode == GENERAL_MODE)
            {
                rolloverCursor = (Cursor) LImage.getLocalizedImage("DRAWING_TABLE_CURSOR");
                cursorText = LString.getLocalizedString("CLICK_TO_EDIT_TABLE");
            }
            else if (tableMode == CELL_MODE)
            {
                if (isRolledOverBottomCorner)
                {
                    rolloverCursor = (Cursor) LImage.getLocalizedImage("RESIZE_TABLE_CURSOR");
                }
                else if (getContext().getRollover() == null)
                {
                    rolloverCursor = getCursor(rolledOverCellAdapter);
                }
            }

            if (rolloverCursor != null)
            {
                getActiveCanvas().setCursor(rolloverCursor);
            }
            getActiveCanvas().setCursorText(cursorText);
        }

        ///<summary>
        /// Updates the drag frame to the current state or change of the draggedTableAdapter.
        ///</summary>
        private void updateDragFrame()
        {
            if (draggedTableAdapter != null)
            {
                GeometryCanvas geometryCanvas = getActiveCanvas();

                // Redraws every boundary of the preview adapter and adds each boundary's frame to
                // the drag frame after refreshing it.
                for (java.util.Enumeration e = draggedTableAdapter.getTableBoundaryAdapters().elements(); e.hasMoreElements(); )
                {
                    TableBoundaryAdapter boundaryAdapter = (TableBoundaryAdapter) e.nextElement();
                    boundaryAdapter.updateFigure();

                    FrameAdapter boundaryFrame = geometryCanvas.findFrameForObject(boundaryAdapter);
                    if (boundaryFrame == null)
                    {
                        boundaryFrame = geometryCanvas.newFrameForObject(draggedTableAdapter);
                    }
                    boundaryFrame.updateSource();
                    dragFrame.addVisualFrame(boundaryFrame);
                }
                getViewer().invalidate();
            }
        }

        private void updatePointHints()
        {
            if (isRolledOverBottomCorner)
            {
                // The glyph comes from the scene builder's font info, a pair holding the font
                // family and a pair of font style and glyph code.
                com.fenvovio.jgl.Pair fontPair = getViewer().getSceneBuilder().getSketchNodeImageIdInfo(false);
                int fontFamily = ((Integer) fontPair.first).intValue();
                com.fenvovio.jgl.Pair glyphPair = (com.fenvovio.jgl.Pair) fontPair.second;
                int fontStyle = ((Integer) glyphPair.first).intValue();
                int glyphCode = ((Integer) glyphPair.second).intValue();

                // Create and position the one billboard mesh
                MeshAdapter mA = pointHintsFrame.newPreloadedBillboardMesh(fontFamily, fontStyle, glyphCode);
                PointUV dragPoint = drgTableAdapter.getDrawingTableCorner(BOTTOM_RIGHT);
                // The glyph is placed by translating the whole hint frame to the bottom-right
                // corner.
                pointHintsFrame.setTransform(TransformXYZ.newTranslation(dragPoint.asXYZ()));
            }
            else
            {
                clearPointHintsFrame();
            }
        }
    }
}
