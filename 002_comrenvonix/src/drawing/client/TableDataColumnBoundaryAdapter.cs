/*
 * Column boundary adapter that passes the last-boundary flag through unchanged and adds no
 * behaviour of its own.
 */
using com.renvonix.engineering;

namespace com.renvonix.drawing.client
{
	public class TableDataColumnBoundaryAdapter : TableColumnBoundaryAdapter
	{
		public TableDataColumnBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter, bool lastBoundary) : base(tableCell, drgTableAdapter, lastBoundary)
		{
		}
	}
}
