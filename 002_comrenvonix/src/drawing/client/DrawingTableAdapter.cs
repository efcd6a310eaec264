using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.drawing.client
{
using ExtentUV = com.renvonix.geometry.ExtentUV;

using PointUV = com.renvonix.geometry.PointUV;
/// <summary> The DrawingTableAdapter class shall directly manipulate the drawing components and their
/// representational attributes.
/// </summary>
public class DrawingTableAdapter
{
    /// <summary>
    /// <code>UNDEFINED</code> Table mode is undefined.
    /// </summary>
    public const int UNDEFINED = - 1;
    /// <summary>
    /// <code>TABLE_VIEW_MODE</code> Changes to the table will display as table view mode.
    /// </summary>
    public const int TABLE_VIEW_MODE = 0;
    /// <summary>
    /// <code>TABLE_EDIT_MODE</code> Changes to the table will display as table edit mode.
    /// </summary>
    public const int TABLE_EDIT_MODE = 1;
    /// <summary>
    /// <code>CELL_EDIT_MODE</code> Changes to the table will display as cell edit mode.
    /// </summary>
    public const int CELL_EDIT_MODE = 2;
    private IDrawingTable drawingTable;
    private com.fenvovio.jgl.Sequence tableBoundaryAdapters;
    private com.fenvovio.jgl.Sequence tableCellAdapters;
    private int tableMode;
    private com.fenvovio.jgl.Sequence resizeTableCellData;
    public DrawingTableAdapter(IDrawingTable drawingTable)
    {
        DrawingTableAdapter insideThis = this;
        tableBoundaryAdapters = new com.fenvovio.jgl.Array();
        tableCellAdapters = new com.fenvovio.jgl.Array();
        // Mode starts undefined until a caller sets it.
        tableMode = UNDEFINED;
        resizeTableCellData = null;
        this.drawingTable = drawingTable;
        insideThis.setupTableBoundaryAdapters();
        insideThis.setupTableCellAdapters();
    }
    /// <summary> Get get enclosing drawing table.</summary>
    public virtual IDrawingTable getDrawingTable()
    {

        IDrawingTable drawingTable_1 = drawingTable;

        return drawingTable_1;
    }
    /// <summary> Get the world space position for a given corner of the table.</summary>
    /// <param name="corner">0 for the upper extent, 1 for the lower extent, 2 for the upper u with the lower v;
    /// any other value gives the table position.
    /// </param>
    public virtual PointUV getDrawingTableCorner(int corner)
    {

        PointUV tablePosition = drawingTable.getPosition();

        ExtentUV extents = drawingTable.getExtents();

        // Corner 2 is the upper u with the lower v. Any other value keeps the table position; for
        // example corner 3 returns getPosition.
        if (corner == 0)
            tablePosition = extents.upper;
        else if (corner == 1)
            tablePosition = extents.lower;
        else if (corner == 2)
            tablePosition = new PointUV(extents.upper.u, extents.lower.v);

        PointUV return_PointUV = tablePosition;

        return return_PointUV;
    }
    /// <summary> The extent of the entire drawing table.</summary>
    public virtual ExtentUV getExtents()
    {

        ExtentUV tableExtents = drawingTable.getExtents();

        return tableExtents;
    }
    /// <summary> Get resizeTableCellData.</summary>
    public virtual com.fenvovio.jgl.Sequence getResizeTableCellData()
    {

        com.fenvovio.jgl.Sequence resizeTableCellData_1 = resizeTableCellData;

        return resizeTableCellData_1;
    }
    /// <summary> Get tableBoundaryAdapters.</summary>
    public virtual com.fenvovio.jgl.Sequence getTableBoundaryAdapters()
    {

        com.fenvovio.jgl.Sequence tableBoundaryAdapters_1 = tableBoundaryAdapters;

        // The live list is returned, so changes by the caller alter this adapter's state.
        return tableBoundaryAdapters_1;
    }
    /// <summary> The Table Cell Adapter associated with a drawing table's cell.</summary>
    public virtual TableCellAdapter getTableCellAdapter(ITableCell tableCell)
    {

        com.fenvovio.jgl.ForwardIterator tableCellAdaptersEnum = tableCellAdapters.start();
        TableCellAdapter tempTableCellAdapter;
        while (!tableCellAdaptersEnum.atEnd())
        {
            tempTableCellAdapter = (TableCellAdapter)tableCellAdaptersEnum.nextElement();
            // Lookup is a linear scan by Equals on the cell; it returns null when no adapter wraps
            // the cell.
            if (tempTableCellAdapter.getTableCell().Equals(tableCell))
            {
                TableCellAdapter return_TableCellAdapter = tempTableCellAdapter;
                return return_TableCellAdapter;
            }
        }
        TableCellAdapter return_TableCellAdapter2 = null;
        return return_TableCellAdapter2;
    }
    /// <summary> Get tableCellAdapters.</summary>
    public virtual com.fenvovio.jgl.Sequence getTableCellAdapters()
    {

        com.fenvovio.jgl.Sequence tableCellAdapters_1 = tableCellAdapters;

        return tableCellAdapters_1;
    }
    /// <summary> Get the mode of the table.</summary>
    /// <returns> int
    /// </returns>
    public virtual int getTableMode()
    {

        int tableMode_1 = tableMode;

        return tableMode_1;
    }
    /// <summary> Tests to see if we are in an editing mode.
    /// </summary>
    /// <returns> boolean
    /// </returns>
    public virtual bool isEditing()
    {

        // Only the table edit and cell edit modes count; UNDEFINED and view mode do not.
        bool isEditing = ((tableMode == TABLE_EDIT_MODE) || (tableMode == CELL_EDIT_MODE));

        return isEditing;
    }
    /// <summary> Set resizeTableCellData.</summary>
    public virtual void  setResizeTableCellData(com.fenvovio.jgl.Sequence resizeTableCellData)
    {

        this.resizeTableCellData = resizeTableCellData;
    }
    /// <summary> Set the mode for the Table Editor.
    /// 
    /// Table Editor modes: UNDEFINED, TABLE_VIEW_MODE, TABLE_EDIT_MODE, CELL_EDIT_MODE
    /// </summary>
    public virtual void  setTableMode(int tableMode)
    {

        // The value is not checked against the mode constants.
        this.tableMode = tableMode;
    }
    /// <summary> Rebuild both adapter lists.</summary>
    public virtual void  update()
    {

        DrawingTableAdapter insideThis = this;
        insideThis.setupTableBoundaryAdapters();
        insideThis.setupTableCellAdapters();
    }
    /// <summary> Rebuild the list of boundary adapters.</summary>
    private void  setupTableBoundaryAdapters()
    {

        tableBoundaryAdapters.clear();
        // Starts at the first data cell, one down and one right from the head cell, so the head
        // row and column are skipped.
        ITableCell cell = drawingTable.getHeadCell().getBottomCell().getRightCell();
        ITableCell lastCell = null;
        while (cell != null)
        {
            // A row counts as a header row when the cell above it is a column label cell.
            if (cell.getTopCell().isColumnLabelCell())
            {
                tableBoundaryAdapters.add(new TableHeaderRowBoundaryAdapter(cell, this));
            }
            else
            {
                tableBoundaryAdapters.add(new TableDataRowBoundaryAdapter(cell, this, false));
            }

            lastCell = cell;
            cell = cell.getBottomCell();
        }
        // After the rows, one closing boundary goes on the last row's cell. With no rows lastCell
        // is null and the adapter gets null.
        tableBoundaryAdapters.add(new TableDataRowBoundaryAdapter(lastCell, this, true));
        // The same walk is then made to the right for columns, testing the cell on the left for a
        // row label.
        cell = drawingTable.getHeadCell().getBottomCell().getRightCell();
        while (cell != null)
        {
            if (cell.getLeftCell().isRowLabelCell())
            {
                tableBoundaryAdapters.add(new TableHeaderColumnBoundaryAdapter(cell, this));
            }
            else
            {
                tableBoundaryAdapters.add(new TableDataColumnBoundaryAdapter(cell, this, false));
            }

            lastCell = cell;
            cell = cell.getRightCell();
        }
        // Closing boundary for the last column; the list holds rows first, then columns.
        tableBoundaryAdapters.add(new TableDataColumnBoundaryAdapter(lastCell, this, true));
    }
    /// <summary> Rebuild the list of cell adapters.</summary>
    private void  setupTableCellAdapters()
    {

        tableCellAdapters.clear();
        com.fenvovio.jgl.ForwardIterator tableCellsEnum = drawingTable.getTableCells().start();
        while (!tableCellsEnum.atEnd())
        {
            ITableCell tableCell = (ITableCell)tableCellsEnum.nextElement();
            tableCellAdapters.add(new TableCellAdapter(tableCell, this));
        }
    }
    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone()
    {

        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    [JavaFlags(4227073)]
    public override System.String ToString()
    {

        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
} // DrawingTableAdapter
}
