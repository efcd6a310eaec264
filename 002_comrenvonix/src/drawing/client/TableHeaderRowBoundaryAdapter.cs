/*
 * Row boundary adapter that always passes false as the last-boundary flag and adds nothing else.
 */
using com.renvonix.engineering;

namespace com.renvonix.drawing.client
{
	public class TableHeaderRowBoundaryAdapter : TableRowBoundaryAdapter
	{
		public TableHeaderRowBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter) : base(tableCell, drgTableAdapter, false)
		{
		}
	}
}
