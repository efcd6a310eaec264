using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.drawing {

	/**
	 * A class of static methods for working with 
	 * IDrawingTable & ITableCell objects and their geometric
	 * positioning issues.
	 */
	public class DrawingTableHelper {

		private DrawingTableHelper() {}

		/**
		 * Returns the height of the cell
		 * @return the height of the cell in mm
		 */
		public static double getHeight(ITableCell tableCell) {
			return getHeight(tableCell, null);
		}

		/**
		 * Returns the height of the cell, including offsets from the input sequence
		 * from last resize event
		 * @return the height of the cell in mm
		 */
		public static double getHeight(ITableCell tableCell, Sequence resizeTableCellData) {

			// tableCell is a data cell
			double rowLabelOffset = 0.0;
			// With resize data, tableCell is cast to ITableDataCell, so only data cells may be
			// passed; any other cell kind throws a cast exception.
			if (resizeTableCellData != null) {
				ITableCell rowLabelCell = ((ITableDataCell) tableCell).getRowLabelCell();
				ForwardIterator it = resizeTableCellData.start();
				while (!it.atEnd()) {
					Pair tupleData = (Pair)it.nextElement();
					// Entries are matched by reference to the row label cell; the first match wins
					// and later ones are ignored.
					if (tupleData.first == rowLabelCell) {
						// Only the v part of the stored offset changes height. For example, a 10
						// mm cell with a resize offset of (3, 2) gives 12 mm.
						rowLabelOffset = ((VectorUV) tupleData.second).v;
						break;
					}
				}
			}
			// With no match the offset stays 0, so the result is the cell's own height.
			return tableCell.getHeight() + rowLabelOffset;
		}

		/**
		 * Finds the offset to a corner of the cell.  Offset is relative to the
		 * upper-right corner of the drawing table.
		 * @param drgTable the drawing table containing the tableCell
		 * @param tableCell a cell in the drawing table
		 * @param corner 0, 1, or 2 for labels, 1 to specify upper-left, 2 for upper-right;
		 * does not affect data cell output
		 */
		public static VectorUV getOffset(IDrawingTable drgTable, ITableCell tableCell, 
		                                 int corner) {
			return getOffset(drgTable, tableCell, corner, null);
		}

		/**
		 * Finds the offset to a corner of the cell.  Offset is relative to the
		 * upper-right corner of the drawing table, in mm.
		 * @param drgTable the drawing table containing the tableCell
		 * @param tableCell a cell in the drawing table
		 * @param corner 0, 1, or 2 for labels, 1 to specify upper-left, 2 for upper-right;
		 * does not affect data cell output
		 * @param resizeTableCellData a sequence of offsets from last resize event
		 */
		public static VectorUV getOffset(IDrawingTable drgTable,
		   ITableCell tableCell, int corner, Sequence resizeTableCellData) {

			double du = 0;
			double dv = 0;

			// u runs to the right and v runs up from the table's upper-right corner, so cells to
			// the left give a negative du and cells below give a negative dv.
			if (tableCell.isHeadCell()) {
				du =  -getWidth(tableCell);
				dv = (corner == 1)?
									0 :
									getHeight(tableCell);
			} else if (tableCell.isRowLabelCell()) {
				ITableCell topCell = tableCell.getTopCell();
				ITableCell headCell = tableCell.getHeadCell();
				// This walks up through the cells above until it reaches the head cell. It never
				// ends if the head cell is not in the chain of top cells.
				while (topCell != headCell) {
					dv += getHeight(topCell, resizeTableCellData);
					topCell = topCell.getTopCell();
				}
				// Corner 1 adds this cell's own height, so the offset moves to the cell's bottom
				// edge.
				if (corner == 1)
					dv += getHeight(tableCell, resizeTableCellData);
				du = (corner == 2)?
					        0 :
					        -getWidth(tableCell, resizeTableCellData);
				// Heights are summed as positive values and then flipped, because rows lie below
				// the head.
				dv = -dv;
			} else if (tableCell.isColumnLabelCell()) {
				ITableCell leftCell = tableCell.getLeftCell();
				ITableCell headCell = tableCell.getHeadCell();
				while (leftCell != headCell) {
					du += getWidth(leftCell, resizeTableCellData);
					leftCell = leftCell.getLeftCell();
				}
				if (corner == 2)
					du += getWidth(tableCell, resizeTableCellData);
				// Column labels share the head row, so v is either 0 (corner 1) or one cell
				// height, and it is not negated.
				dv = (corner == 1)?
									0 :
									getHeight(tableCell, resizeTableCellData);
			} else if (tableCell.isDataCell()) {
				ITableCell rowLabelCell =
						((ITableDataCell) tableCell).getRowLabelCell();
				ITableCell columnLabelCell =
						((ITableDataCell) tableCell).getColumnLabelCell();
				ITableCell leftCell = tableCell.getLeftCell();
				ITableCell topCell = tableCell.getTopCell();
				// For example, with two cells of 20 mm each between this cell and its row label,
				// du is 40, or 40 plus this cell's width for corner 2.
				while (leftCell != rowLabelCell) {
					du += getWidth(leftCell, resizeTableCellData);
					leftCell = leftCell.getLeftCell();
				}
				if (corner == 2)
					du += getWidth(tableCell, resizeTableCellData);
				while (topCell != columnLabelCell) {
					dv += getHeight(topCell, resizeTableCellData);
					topCell = topCell.getTopCell();
				}
				if (corner == 1)
					dv += getHeight(tableCell, resizeTableCellData);
				// dv is negated here as well, but du stays positive, so data cells measure u to
				// the right.
				dv = -dv;
			}

			return new VectorUV(du, dv);
		}

		/**
		 * Returns the width of the cell
		 * @return the width of the cell in mm
		 */
		public static double getWidth(ITableCell tableCell) {
			return getWidth(tableCell, null);
		}

		/**
		 * Returns the width of the cell, including offsets from the input sequence
		 * from last resize event
		 * @return the width of the cell in mm
		 */
		public static double getWidth(ITableCell tableCell, Sequence resizeTableCellData) {

			// tableCell is a data cell
			double columnLabelOffset = 0.0;
			if (resizeTableCellData != null) {
				// Same rule as getHeight: a non-null sequence needs a data cell, and only the u
				// offset of the matching column label entry counts.
				ITableCell columnLabelCell = ((ITableDataCell) tableCell).getColumnLabelCell();
				ForwardIterator it = resizeTableCellData.start();
				while (!it.atEnd()) {
					Pair tupleData = (Pair)it.nextElement();
					if (tupleData.first == columnLabelCell) {
						columnLabelOffset = ((VectorUV) tupleData.second).u;
						break;
					}
				}
			}
			return tableCell.getWidth() + columnLabelOffset;
		}

		public new virtual object MemberwiseClone() {
			return base.MemberwiseClone();
		}

		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
