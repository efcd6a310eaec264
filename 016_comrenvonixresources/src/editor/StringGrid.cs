/*
 * Shows a StringTable in a three-column grid. The first row holds headers and the first column
 * holds row numbers; both are fixed. Of the two value columns, only the last can be edited. Cell
 * text and colours come from StringPresenter on demand. The grid observes the table, and every
 * change notice runs refresh, which moves to the UI thread through RefreshInvoker when needed.
 * Edits pass through onAfterEdit, which trims the text and checks it before writing it back with
 * setCellValue. initialize must be called before any edit or refresh, because until then the table
 * field is null.
 */
namespace com.renvonix.resources.editor;

using System;
using System.ComponentModel;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.html;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.win32;
using com.fenvovio.jgl;

public partial class StringGrid : Grid, IExtendedObserver
{
    /// <summary>
    /// Grid row r shows record r - 1, and grid column c shows value index c - 1. For example, the
    /// cell at row 3, column 2 shows record 2, value 1.
    /// </summary>
    public const int FixedRowOffset = 1;
    public const int FixedColumnOffset = 1;
    public const int ColumnCount = 3;
    /// <summary>
    /// Same Ctrl bit as the shortcut values in the editor profile.
    /// </summary>
    private const int ControlModifier = 0x20000;
    private const int KeyPageUp = 33;
    private const int KeyPageDown = 34;
    private const int KeyEnd = 35;
    private const int KeyHome = 36;
    private const int KeyUp = 38;
    private const int KeyDown = 40;
    private readonly StringPresenter presenter;
    private HashMap sourceLanguageMap;
    private HashMap destinationLanguageMap;
    private StringTable table;
    /// <summary>
    /// Gets noteChanges after every mouse-up, so listeners learn that the selection may have
    /// changed.
    /// </summary>
    private Alerter selectionAlerter;
    /// <summary>
    /// Bound by name to the private refresh method, so renaming that method would break the
    /// binding.
    /// </summary>
    private RefreshInvoker refreshInvoker;

    /// <summary>
    /// The presenter is handed this grid before it is registered, and the grid setup runs last.
    /// </summary>
    public StringGrid() {
        this.selectionAlerter = new Alerter();
        this.refreshInvoker = new RefreshInvoker(this, "refresh");
        this.presenter = new StringPresenter(this);
        this.setPresenter(this.presenter);
        this.initGrid();
    }
    /// <summary>
    /// Because wantUpdate always returns true, every table notice reaches refresh along with its
    /// argument.
    /// </summary>
    public virtual void update(ExtendedObservable observable, object argument) {
        this.refresh(argument);
    }
    public virtual bool wantUpdate(ExtendedObservable observable, object argument) {
        return true;
    }
    /// <summary>
    /// True when every non-fixed row is selected. With 10 records there are 11 rows and 1 fixed
    /// row, so all 10 record rows must be selected.
    /// </summary>
    public virtual bool areColumnsSelected() {
        return this.getSelRowNums().Length == (this.getRowCount() - this.getFixedRows());
    }
    /// <summary>
    /// True when both non-fixed columns (3 - 1) are selected.
    /// </summary>
    public virtual bool areRowsSelected() {
        return this.getSelColNums().Length == (this.getColCount() - this.getFixedCols());
    }
    /// <summary>
    /// Detaches from the table so it stops notifying a disposed grid; the null check covers a grid
    /// that was never initialized.
    /// </summary>
    public override void dispose() {
        if (this.table != null) {
            this.table.deleteObserver(this);
        }
        base.dispose();
    }
    public virtual Alerter getSelectionAlerter() {
        return this.selectionAlerter;
    }
    public virtual StringPresenter getStringPresenter() {
        return this.presenter;
    }
    public virtual StringTable getStringTable() {
        return this.table;
    }
    /// <summary>
    /// Adds one row for the header. The width left after column 0 is split evenly between columns 1
    /// and 2: a 500-wide grid with a 40-wide column 0 gives each of them (500 - 40) / 2 = 230.
    /// </summary>
    public virtual void initialize(StringTable table) {
        this.table = table;
        table.addObserver(this);
        this.setColCount(StringGrid.ColumnCount);
        this.setRowCount(table.getRecordCount() + 1);
        var width = this.getSize().x - this.getCol(0).getSize();
        var columns = new Column[StringGrid.ColumnCount];
        columns[0] = new Column();
        columns[0].setSize(this.getCol(0).getSize());
        width = (width / 2);
        // Every value column starts read-only; afterwards only column 2 is made editable.
        for (int x = 1; x < StringGrid.ColumnCount; x += 1) {
            columns[x] = new Column();
            columns[x].setSize(width);
            columns[x].setCanEdit(false);
        }
        columns[2].setCanEdit(true);
        this.setColumns(columns);
    }
    /// <summary>
    /// Fits columns 1 and 2 to the new width while keeping their ratio; column 0 keeps its size.
    /// For example, sizes 40/100/300 with size.x 480 give viewWidth 440, a ratio basis of 400,
    /// ratios 0.25 and 0.75, and new sizes 110 and 330. The int cast truncates, so the total can
    /// fall a pixel short.
    /// </summary>
    public virtual void resizeGrid(com.ms.wfc.ui.Point size) {
        var width = 0;
        var columns = new Column[StringGrid.ColumnCount];
        for (int x = 0; x < StringGrid.ColumnCount; x += 1) {
            width += this.getCol(x).getSize();
        }
        var viewWidth = size.x - this.getCol(0).getSize();
        width -= this.getCol(0).getSize();
        columns[0] = new Column();
        columns[0].setSize(this.getCol(0).getSize());
        for (int x = 1; x < StringGrid.ColumnCount; x += 1) {
            var colRatio = (this.getCol(x).getSize() / (float)(width));
            columns[x] = new Column();
            columns[x].setSize((int)(viewWidth * colRatio));
        }
        this.setColumns(columns);
    }
    /// <summary>
    /// Insets the cell editor horizontally inside the current cell and leaves its height as is.
    /// </summary>
    public override com.ms.wfc.ui.Rectangle getCellEditorRect() {
        var curCell = this.getCurCell();
        var cellRect = curCell.getRect();
        cellRect.inflate(-4, 0);

        return cellRect;
    }
    public override void onMouseUp(com.ms.wfc.ui.MouseEvent e) {
        base.onMouseUp(e);
        this.selectionAlerter.noteChanges();
    }
    /// <summary>
    /// The base handles the key first. XOR with the current modifiers then strips them, so Ctrl+End
    /// (0x20000 | 35) becomes 35. If the key is Ctrl+Home, Ctrl+End, PageUp, PageDown, Up or Down,
    /// the selected cell is scrolled into view. Home or End without Ctrl does not scroll.
    /// </summary>
    public override bool processDialogKey(int keyData) {
        var retVal = base.processDialogKey(keyData);
        var ctrlDown = ((com.ms.wfc.ui.Control.getModifierKeys() & ControlModifier) == 0) ? false : true;
        keyData ^= com.ms.wfc.ui.Control.getModifierKeys();
        if ((ctrlDown && ((keyData == KeyHome) || (keyData == KeyEnd))) || ((keyData == KeyPageUp) || (keyData == KeyPageDown) || (keyData == KeyUp) || (keyData == KeyDown))) {
            this.scroll(this.getSelRow(), this.getSelCol());
        }
        return retVal;
    }
    /// <summary>
    /// Fixed rows and columns come from the offset constants that getCell and onAfterEdit rely on.
    /// The row height is 20 scaled by Strip.LOGICAL_SIZE_Y.
    /// </summary>
    private void initGrid() {
        this.setDock(com.ms.wfc.ui.ControlDock.FILL);
        this.setHighlightStyle(1);
        this.setLostFocusStyle(1);
        this.setScrollBars(3);
        this.setBackColor(StyleSheet.getSingleton().getExplorerBackgroundColor());
        this.setAllowColMoving(false);
        this.setAllowSorting(false);
        this.setAutoScroll(false);
        this.setHandleFixedRowClick(true);
        this.setHandleFixedColClick(true);
        this.setFixedRows(StringGrid.FixedRowOffset);
        this.setFixedCols(StringGrid.FixedColumnOffset);
        this.setDeadBackColor(com.ms.wfc.ui.Color.WHITE);
        this.setRowSize((int)(20.0 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y));
        // The handler is bound by the name "onAfterEdit", so that method's name must not change.
        this.addOnAfterEdit(new AfterEditEventHandler(this, "onAfterEdit"));
    }
    /// <summary>
    /// Header-row edits are ignored. Null text counts as empty, and the text is trimmed. An edit
    /// that leaves the text unchanged, a missing record, or text that fails isInputValid is dropped
    /// silently, with no message.
    /// </summary>
    private void onAfterEdit(object @object, AfterEditEvent @event) {
        var editRect = this.getCurCell();
        var colPos = editRect.colPos;
        var rowPos = editRect.rowPos;
        if (rowPos < StringGrid.FixedRowOffset) {
            return;
        }
        var editedText = (@event.text != null ? @event.text : "");
        editedText = editedText.Trim();
        // Ordinal, case-sensitive comparison: a change of case alone still counts as an edit.
        if (System.String.Equals(editedText, editRect.getText())) {
            return;
        }
        var recordIndex = rowPos - StringGrid.FixedRowOffset;
        // Column 2, the only editable column, maps to value index 1.
        var valueIndex = colPos - StringGrid.FixedColumnOffset;
        var record = this.table.getRecord(recordIndex);
        if ((record == null) || !this.isInputValid(record.formattedSourceString, editedText)) {
            return;
        }
        this.table.setCellValue(recordIndex, valueIndex, editedText);
    }
    /// <summary>
    /// A translation must keep the source's "~" separators (the parts of a menu text), so it has
    /// as many of them as the source.
    /// </summary>
    private bool isInputValid(string source, string input) {
        // "&File~Open" splits into 2 parts and "Datei" into 1, so that pair is rejected. An empty
        // string still counts as 1 part.
        return source.Split('~').Length == input.Split('~').Length;
    }
    /// <summary>
    /// Off the UI thread, refresh re-queues itself through invoke and returns. On it, an Integer
    /// argument is read as a record index: the matching row is scrolled to and becomes the only
    /// selected row. The row count is then reset to the number of records plus 1, and the grid
    /// repaints.
    /// </summary>
    private void refresh(object argument) {
        if (this.getInvokeRequired()) {
            this.invoke(this.refreshInvoker, new object[]{argument});
            return;
        }
        if (argument is java.lang.Integer) {
            // Adds the header offset, so record 4 is shown in row 5.
            var selectedRow = ((java.lang.Integer)argument).intValue() + 1;
            this.scroll(selectedRow, 1);
            this.clearSelRows();
            this.setSelRow(selectedRow, true);
        }
        this.setRowCount(this.table.getRecordCount() + 1);
        this.invalidate();
        this.update();
    }

    /// <summary>
    /// Binds an object and a method name into a delegate that takes one object argument, for use
    /// with invoke.
    /// </summary>
    private sealed class RefreshInvoker : com.ms.lang.Delegate
    {
        /// <summary>
        /// The signature string names one method taking one object, matching the Callback
        /// delegate.
        /// </summary>
        public RefreshInvoker(object @object, string method) : base(@object, method, "(Ljava/lang/Object;)V") {
        }
        /// <summary>
        /// Calls the bound method directly with the single argument.
        /// </summary>
        public void invoke(object argument) {
            ((Callback)(object)this.__sysDelegate).Invoke(argument);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Delegate createDelegateHelper(object @object, string method) {
            if (method == null) {
                throw new java.lang.NullPointerException();
            }
            // A null method name raises NullPointerException before any lookup happens.
            return System.Delegate.CreateDelegate(typeof(Callback), @object, method);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object dynamicInvokeHelper(object[] args) {
            var arguments = new object[args.Length];
            var callback = (Callback)(object)this.__sysDelegate;
            arguments[0] = args[0];
            return callback.DynamicInvoke(arguments);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate void Callback(object argument);
    }
}
