/*
 * A data cell that can reach its row and column label cells.
 */
namespace com.renvonix.drawing
{
	public interface ITableDataCell:ITableCell
	{
		ITableCell getColumnLabelCell();
		ITableCell getRowLabelCell();
	}
}
