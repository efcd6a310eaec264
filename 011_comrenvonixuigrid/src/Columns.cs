/*
 * Owns the typed Column array behind the Strips base, with a default width of 60. Creating columns
 * makes the rows create matching cells, and moving a column also moves each row's cell unless the
 * grid is data-bound. Selection is either a contiguous range from the grid or per-column
 * isSelected flags XORed against that range.
 */
using System;

namespace com.renvonix.ui.grid
{
	public class Columns : Strips
	{
		
		public Columns(int size, Grid grid)
		{
			// columns and strips must name one array; copyStripArrayReference copies strips back
			// into columns to keep them in sync.
			columns = new Column[0];
			contiguousSelection = true;
			this.grid = grid;
			this.strips = columns;
			redimension(size);
			setDefSize(60);
		}


		public override int getPageSize()
		{
			if (grid.hScrollBar == null)
				return 0;
			return (grid.getGridWidth());
		}
		
		public override void copyStripArrayReference()
		{
			columns = (Column[]) strips;
		}
		
		public override void createStrips(int first, int last)
		{
			for (int i = first; i <= last; i++)
			{
				columns[i] = new Column();
				columns[i].setParents(grid, this);
			}
			grid.rows.createCells(columns.Length);
		}
		
		public virtual Column getCol(System.String fieldName)
		{
			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i].fieldName != null && columns[i].fieldName.Equals(fieldName))
					return columns[i];
			}
			return null;
		}
		
		public virtual void  moveColumn(int curPos, int newPos)
		{
			
			// A negative target is clamped to 0. The current column follows its move, and row
			// cells are reordered only when no data binding supplies them.
			if (newPos < 0)
				newPos = 0;
			ArrayEx.moveItem(columns, curPos, newPos);
			if (getCurStrip() == curPos)
				grid.setCol(newPos);
			
			if (grid.dataBound)
				return ;
			foreach(Row row in grid.rows.rows)
			ArrayEx.moveItem(row.cells, curPos, newPos);
		}
		
		public virtual void  bindFieldsToPresenter()
		{
			for (int i = 0; i < columns.Length; i++)
			{
				columns[i].bindFieldToPresenter();
			}
		}
		
		public virtual void  clearSelCols()
		{
			// Already contiguous means no flags are set. Otherwise each flagged column is zeroed
			// and repainted.
			if (contiguousSelection)
				return ;
			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i].isSelected != 0)
				{
					columns[i].isSelected = 0;
					grid.invalidateCol(i);
				}
			}
			contiguousSelection = true;
		}
		
		public virtual int[] getSelColNums()
		{
			int min = grid.getSelColMin();
			int max = grid.getSelColMax();
			if (contiguousSelection)
			{
					// Contiguous: every index from min to max, e.g. 2 and 4 give [2, 3, 4].
					int[] _cols = new int[1 + max - min];
					for (int i = 0; i < _cols.Length; i++)
					{
						_cols[i] = min + i;
					}
					return _cols;
			}
			else
			{
				Ints _cols = new Ints();
				for (int i = 0; i < columns.Length; i++)
				{
					// A column is listed when a positive flag XOR lying in the range holds. With
					// range 2 to 4, column 3 flagged 1 is left out and column 6 flagged 1 is
					// listed.
					if ((columns[i].isSelected > 0 ^ (i >= min && i <= max) ? 1 : 0) != 0)
						_cols.add(i);
				}
				
				return _cols.getIntArray();
			}
		}
		
		public virtual void  setSelCol(int colNum)
		{
			contiguousSelection = false;
			columns[colNum].isSelected = 1;
		}
		
		public virtual void  setSelCol(int colNum, bool selected)
		{
			contiguousSelection = false;
			// Inside the range, -1 marks selected because the XOR in getSelColNums inverts it;
			// outside, 1 does.
			if (colNum >= grid.getSelColMin() && colNum <= grid.getSelColMax())
				columns[colNum].isSelected = selected?(sbyte) - 1:(sbyte) 1;
			else
				columns[colNum].isSelected = selected?(sbyte) 1:(sbyte) - 1;
		}
		
		public virtual void toggleSelCol(int colNum)
		{
			contiguousSelection = false;
			// Flips between 1 and -1; an unset flag of 0 becomes 1.
			columns[colNum].isSelected = columns[colNum].isSelected == 1?(sbyte) - 1:(sbyte) 1;
		}

		public Column[] columns;
		public bool contiguousSelection;
		
	}
}
