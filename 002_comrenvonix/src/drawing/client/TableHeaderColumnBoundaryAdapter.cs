/*
 * Column boundary adapter that always passes false as the last-boundary flag and adds no other
 * behaviour.
 */
using com.renvonix.engineering;

namespace com.renvonix.drawing.client
{
	public class TableHeaderColumnBoundaryAdapter : TableColumnBoundaryAdapter
	{
		public TableHeaderColumnBoundaryAdapter(ITableCell tableCell, DrawingTableAdapter drgTableAdapter) : base(tableCell, drgTableAdapter, false)
		{
		}
	}
}
