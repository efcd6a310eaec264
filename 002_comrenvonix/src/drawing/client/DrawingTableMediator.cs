using System;
using com.renvonix.drawing.client;
using com.renvonix.drawing;
namespace com.renvonix.drawing.client
{
using EngineeringMediator = com.renvonix.engineering.client.EngineeringMediator;

public class DrawingTableMediator:EngineeringMediator
{
    private IDrawingTable drgTable;
    private com.fenvovio.jgl.HashSet selectedCellAdapters;
    public DrawingTableMediator(DrawingContext context)
        : base(context)
    {

        // drgTable stays null until setDrawingTable is called, and the edit calls pass it to the
        // session as it stands.
        drgTable = null;
        // The selection is a set, so adding the same adapter twice keeps one entry, yet a notice
        // is still sent.
        selectedCellAdapters = new com.fenvovio.jgl.HashSet(false);
    }
    /// <summary> Adds a cell adapter to the selection.</summary>
    public virtual void  addSelectedCellAdapter(TableCellAdapter cellAdapter)
    {

        selectedCellAdapters.add(cellAdapter);
        noteChanges();
    }
    /// <summary> Clears the selected cell adapters.</summary>
    public virtual void  clearSelectedCellAdapters()
    {

        selectedCellAdapters.clear();
        noteChanges();
    }
    /// <summary> Gets the selected cell adapters.</summary>
    public virtual com.fenvovio.jgl.HashSet getSelectedCellAdapters()
    {

        // The live set is returned, so changes made by a caller skip the noteChanges notice.
        com.fenvovio.jgl.HashSet selectCellAdapters = selectedCellAdapters;

        return selectCellAdapters;
    }
    /// <summary> Gets the cells related to the selected cell adapters.</summary>
    public virtual com.fenvovio.jgl.HashSet getSelectedCells()
    {

        // Each selected cell is widened to its related cells; the set drops cells shared by
        // several selections.
        com.fenvovio.jgl.HashSet selectedCells = new com.fenvovio.jgl.HashSet(false);

        com.fenvovio.jgl.ForwardIterator selectedCellAdaptersEnum = selectedCellAdapters.start();
        while (!selectedCellAdaptersEnum.atEnd())
        {
            TableCellAdapter tempTableCellAdapter = (TableCellAdapter)selectedCellAdaptersEnum.nextElement();
            com.fenvovio.jgl.ForwardIterator cellRelatedCellsEnum = tempTableCellAdapter.getTableCell().getRelatedCells().start();
            while (!cellRelatedCellsEnum.atEnd())
            {
                selectedCells.add((ITableCell)cellRelatedCellsEnum.nextElement());
            }
        }

        com.fenvovio.jgl.HashSet return_HashSet = selectedCells;

        return return_HashSet;
    }
    /// <summary> Sets the font of the selected cells.</summary>
    public virtual void  modifyFontForTableCells(com.ms.wfc.ui.Font newFont)
    {

        IDrawingSession session = (IDrawingSession) getEngineeringSession();
            session.modifyTableCellsFont(drgTable, getSelectedCells(), newFont);

        // Observers are notified after each session call, even when the selection is empty.
        noteChanges();
    }
    /// <summary> Sets the border type of the table.</summary>
    public virtual void  setBorderType(int borderType)
    {

        ((IDrawingSession)getEngineeringSession()).setDrawingTableBorderType(drgTable, borderType);

        noteChanges();
    }
    /// <summary> Sets the table being edited.</summary>
    public virtual void  setDrawingTable(IDrawingTable drgTable)
    {

        this.drgTable = drgTable;
    }
    /// <summary> Sets the font color of the selected cells.</summary>
    public virtual void  setFontColor(com.ms.wfc.ui.Color color)
    {

        // The first pair element chooses the content property to change: 1 here for colour, 2 for
        // horizontal alignment below.
        com.fenvovio.jgl.Pair contentParameter = new com.fenvovio.jgl.Pair(new java.lang.Integer(1), color);
        ((IDrawingSession)getEngineeringSession()).modifyTableCellContents(drgTable, getSelectedCells(), contentParameter);

        noteChanges();
    }
    /// <summary> Sets the horizontal alignment of the selected cells.</summary>
    public virtual void  setHorizontalAlignment(int horzAlignment)
    {

        com.fenvovio.jgl.Pair contentParameter = new com.fenvovio.jgl.Pair(new java.lang.Integer(2), new java.lang.Integer(horzAlignment));
        ((IDrawingSession)getEngineeringSession()).modifyTableCellContents(drgTable, getSelectedCells(), contentParameter);

        noteChanges();
    }
    /// <summary> Sets the text content of a table cell.</summary>
    public virtual void  setTableCellContent(ITableCell tableCell, System.String contentText)
    {

        IDrawingSession session = (IDrawingSession) getEngineeringSession();

            session.setTableCellContent(tableCell, drgTable, contentText);

        noteChanges();
    }
    /// <summary> Sets the vertical alignment of the selected cells.</summary>
    public virtual void  setVerticalAlignment(int vertAlignment)
    {

        IDrawingSession session = (IDrawingSession) getEngineeringSession();

            session.modifyTableCellVerticalAlignment(drgTable, getSelectedCells(), vertAlignment);

        noteChanges();
    }
} // DrawingTableMediator // DrawingTableMediator
}
