/*
 * Turns the row, column, height and width values into one general table on the active drawing
 * sheet and commits it to the drawing session. createViews builds that table as a one-element
 * sequence, and commitDrawingViewPosition later adds each view at the last placement point before
 * closing the change transaction and the session.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.utils;

namespace com.renvonix.drawing.app
{
  public class GeneralTablePlugin : DrawingTablePlugin
  {
    private int nRows;
    private int nColumns;
    private double rowHeight;
    private double columnWidth;

    public GeneralTablePlugin(int nRows, int nColumns, double rowHeight, double columnWidth, IBusyBodyContextObject busyBodyContextObj) : base(busyBodyContextObj)
    {
      this.nRows = nRows;
      this.nColumns = nColumns;
      this.rowHeight = rowHeight;
      this.columnWidth = columnWidth;
    }
    public override void commitDrawingViewPosition()
    {
      cleanupViewPlacementFrame();
      IDrawingSession session = getDrawingContext().getSession();
      com.fenvovio.jgl.ForwardIterator iterator = getViews().start();
      while (!iterator.atEnd())
                session.addGeneralTable((IDrawingTable)iterator.nextElement(), null, getViewPlacementLastPoint());
            // Runs once after all tables are added; the transaction and the changing session are
            // then closed in that order.
            session.getRootSession().resetLoadingStatus();
      closeChangeTransaction();
            session.stopChangingSession();
    }
    public override com.fenvovio.jgl.Sequence createViews()
    {
      IDrawingSession session = getDrawingContext().getSession();
      IDrawingTable drawingTable = session.newGeneralTable(getDrawingContext().getActiveDrawingSheet(), nRows, nColumns, rowHeight, columnWidth);
      // A one-element sequence holding the new table.
      return new com.fenvovio.jgl.Array(1, drawingTable);
    }
  }
}
