/*
 * Builds a drawing table as a grid of cells linked to their neighbours rather than stored in an
 * array. The sizing constructor makes a cell grid one row and one column larger than requested and
 * links it through connectCells. It then generates labels. Row and column counts are found by
 * walking those links outward from the head cell. copy rebuilds the same nested row-of-cells shape
 * from copied cells and links it again through connectCells.
 */
using System;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;
using java.lang;
using java.util;
using Boolean = System.Boolean;
using Character = System.Char;
using Exception = System.Exception;
using String = System.String;
using StringBuffer = System.Text.StringBuilder;

namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/drawing/IGeneralTable;")]
	public class GeneralTable : DrawingTable, IGeneralTable
	{

		public GeneralTable(DrawingSheet sheet, int nRows, int nColumns, double rowHeight,
			double columnWidth, int borderType, FontDescription fontDesc,
			com.ms.wfc.ui.Color fontColor, int horzAlignment,
			int vertAlignment) : base(sheet, borderType, rowHeight, columnWidth)
		{
			// Cells are generated and linked before generateLabels runs, so the head cell and its
			// neighbour links already exist when labels are produced.
			GeneralTable _this = this;
			_this.generateCells(nRows, nColumns, rowHeight, columnWidth, fontDesc, fontColor, horzAlignment, vertAlignment);
			generateLabels(true, true);
		}

		public GeneralTable(String name, TableCell headCell, PointUV position, int borderType, double defaultRowHeight, double defaultColumnWidth) : base(name, headCell, position, borderType, defaultRowHeight, defaultColumnWidth)
		{
		}

		public override IDrawingTable copy()
		{
			com.fenvovio.jgl.Sequence colLists = ((com.fenvovio.jgl.Sequence)(object)new com.fenvovio.jgl.Array());
			// Each element of the outer sequence is one row, and each row is a sequence of cells
			// from left to right; the loop below copies cells in that same order.
			com.fenvovio.jgl.Sequence rowLists = getTableCells(false);
			com.fenvovio.jgl.ForwardIterator rowListEnum = rowLists.start();
			while (!rowListEnum.atEnd())
			{
				com.fenvovio.jgl.Sequence newColls = ((com.fenvovio.jgl.Sequence)(object)new com.fenvovio.jgl.Array());
				com.fenvovio.jgl.Sequence rows = (com.fenvovio.jgl.Sequence)rowListEnum.nextElement();
				com.fenvovio.jgl.ForwardIterator colListEnum = rows.start();
				while (!colListEnum.atEnd())
				{
					ITableCell cellInCol = (ITableCell)colListEnum.nextElement();
                    newColls.@add(cellInCol.copy());
				}
                colLists.@add(newColls);
			}
			// The first copied cell of the first row becomes the new head cell, and the copy is
			// placed at ORIGIN_UV rather than at this table's position.
			GeneralTable newTable = new GeneralTable(getName(), (TableCell)(((com.fenvovio.jgl.Sequence)colLists.at(0))).at(0), PointUV.ORIGIN_UV,
				getBorderType(), getDefaultRowHeight(), getDefaultColumnWidth());
			// Links every copied cell to its copied neighbours and to the new head cell, and sets
			// the new table's head cell.
			newTable.connectCells(colLists);
			return newTable;
		}

		public override int getNoOfColumns()
		{
			// The head cell itself is not counted. A table built with nColumns = 3 has four cells
			// in its top row, and the loop counts the three to the right of the head.
			int noOfCols = 0;
			ITableCell cellInRow;
			for (cellInRow = getHeadCell().getRightCell(); cellInRow != null; cellInRow = cellInRow.getRightCell())
			{
				noOfCols++;
			}
			return noOfCols;
		}

		public override int getNoOfRows()
		{
			int noOfRows = 0;
			ITableCell cellInCol;
			// Counts only cells below the head cell, so the label row is excluded in the same way.
			for (cellInCol = getHeadCell().getBottomCell(); cellInCol != null; cellInCol = cellInCol.getBottomCell())
			{
				noOfRows++;
			}
			return noOfRows;
		}

		private void generateCells(int nRows, int nColumns, double rowHeight, double columnWidth, FontDescription fontDesc, com.ms.wfc.ui.Color fontColor, int horzAlignment, int vertAlignment)
		{
			GeneralTable _this = this;
			com.fenvovio.jgl.Sequence generatedTable = ((com.fenvovio.jgl.Sequence)(object)new com.fenvovio.jgl.Array());
			// The inclusive bounds add a label row and a label column. nRows = 2 and nColumns = 3
			// give 3 rows of 4 cells: one head cell, three column labels, two row labels and six
			// data cells.
			for (int i = 0; i <= nRows; i++)
			{
				com.fenvovio.jgl.Sequence aList = ((com.fenvovio.jgl.Sequence)(object)new com.fenvovio.jgl.Array());
				for (int j = 0; j <= nColumns; j++)
				{
					if ((i == 0) && (j == 0))
					{
                        aList.@add(new TableHeadCell());
					}
					else if (i == 0)
					{
                        aList.@add(new TableColumnLabelCell(columnWidth));
					}
					else if (j == 0)
					{
                        aList.@add(new TableRowLabelCell(rowHeight));
					}
					else
					{
                        aList.@add(new TableDataCell(fontDesc, fontColor, horzAlignment, vertAlignment));
					}
				}
                generatedTable.@add(aList);
			}
			_this.connectCells(generatedTable);
		}

		private void connectCells(com.fenvovio.jgl.Sequence tableCells)
		{
			// The cell at row 0, column 0 is taken as the head cell, so tableCells needs at least
			// one row holding at least one cell.
			TableCell headCellGen = (TableCell)(((com.fenvovio.jgl.Sequence)tableCells.at(0))).at(0);
			for (int rowIndex = 0; rowIndex< tableCells.size(); rowIndex++)
			{
				com.fenvovio.jgl.Sequence colList = ((com.fenvovio.jgl.Sequence)tableCells.at(rowIndex));
				for (int colIndex = 0; colIndex< colList.size(); colIndex++)
				{
					TableCell currCell = (TableCell)colList.at(colIndex);
					currCell.setHeadCell(headCellGen);
					// Cells on the grid edge get no link on their missing side; the bounds checks
					// skip those neighbours.
					if ((colIndex - 1) >= 0)
					{
						currCell.setLeftCell((TableCell)colList.at((colIndex - 1)));
					}
					if ((colIndex + 1)< colList.size())
					{
						currCell.setRightCell((TableCell)colList.at((colIndex + 1)));
					}
					if ((rowIndex - 1) >= 0)
					{
						// Vertical links reuse colIndex in the adjacent row, so every row must
						// have the same number of cells.
						currCell.setTopCell((TableCell)(((com.fenvovio.jgl.Sequence)tableCells.at((rowIndex - 1)))).at(colIndex));
					}
					if ((rowIndex + 1)< tableCells.size())
					{
						currCell.setBottomCell((TableCell)(((com.fenvovio.jgl.Sequence)tableCells.at((rowIndex + 1)))).at(colIndex));
					}
				}
			}
			// The table's own head cell is set only after every cell has been linked.
			setHeadCell(headCellGen);
		}
	}
}
