/*
 * Row boundary adapter that passes the last-boundary flag through unchanged and adds nothing else.
 */
using com.renvonix.engineering;

namespace com.renvonix.drawing.client
{
	public class TableDataRowBoundaryAdapter : TableRowBoundaryAdapter
	{
		public TableDataRowBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter, bool lastBoundary) : base(tableCell, drgTableAdapter, lastBoundary)
		{
		}
	}
}
