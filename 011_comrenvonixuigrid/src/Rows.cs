/*
 * Manages the grid's Row array on top of Strips and tracks row selection in two modes. While
 * contiguousSelection is true, the selection is the grid's selRowMin..selRowMax range. Once a flag
 * method runs, contiguousSelection becomes false and a positive isSelected makes that row the
 * opposite of its range membership. getSelRowNums turns either mode into row numbers, and
 * clearSelRows returns to the contiguous mode.
 */
using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;


namespace com.renvonix.ui.grid
{
    /**
     * A set of Rows.
     */
    [JavaFlags(32)]
    public class Rows: Strips
    {
        [JavaFlags(0)]
        public Row[] rows;
        [JavaFlags(0)]
        public bool contiguousSelection;
        [JavaFlags(0)]
        public Rows(int size, Grid grid) : base()
        {
            rows = new Row[0];
            contiguousSelection = true;
            this.grid = grid;
            // rows and strips name the same array before redimension; copyStripArrayReference
            // reads strips back into rows and relies on it holding a Row array.
            this.strips = rows;
            redimension(size);
            setDefSize(22);
        }
        [JavaFlags(0)]
        public override int getPageSize()
        {
            // The page size is 0 while the grid has no vertical scroll bar.
            return (this.grid.vScrollBar == null)? 0: this.grid.getGridHeight();
        }
        [JavaFlags(0)]
        public override void  copyStripArrayReference()
        {
            rows = (Row[]) strips;
        }
        [JavaFlags(0)]
        public override void  createStrips(int first, int last)
        {
            for (int i = first; i <= last; i++)
            {
                rows[i] = new Row();
                rows[i].setParents(this.grid, this);
            }
            // Cells are sized for every row, not only the new ones, with 0 columns when the grid
            // has none yet.
            createCells((this.grid.columns != null)? this.grid.columns.length(): 0);
        }
        [JavaFlags(0)]
        public virtual void  createCells(int colCount)
        {
            // A data-bound grid keeps no cells of its own, so each row gets an empty array.
            if (this.grid.dataBound)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i].cells = new Cell[0];
                }
            }
            else
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i].cells = (Cell[]) ArrayEx.redimension(rows[i].cells, colCount);
                }
            }
        }
        [JavaFlags(0)]
        public virtual void  clearCells()
        {
            for (int i = 0; i < rows.Length; i++)
            {
                for (int j = 0; j < rows[i].cells.Length; j++)
                {
                    rows[i].cells[j] = null;
                }
            }
        }
        [JavaFlags(0)]
        public virtual void  restoreStripAfterReorder()
        {
            int storeRow = getStoreStripPos();
            if (storeRow != - 1)
            {
                this.grid.setRow(storeRow);
            }
        }
        [JavaFlags(0)]
        public virtual void  clearSelRows()
        {
            if (contiguousSelection)
            {
                // Each method here that sets a flag also clears contiguousSelection, so while it
                // is true there are no flags to reset.
                return ;
            }
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i].isSelected != 0)
                {
                    rows[i].isSelected = 0;
                    this.grid.invalidateRow(i);
                }
            }
            contiguousSelection = true;
        }
        [JavaFlags(0)]
        public virtual void  toggleRows(int firstRow, int lastRow)
        {
            contiguousSelection = false;
            for (int i = firstRow; i <= lastRow; i++)
            {
                if (rows[i].isSelected == 0)
                {
                    rows[i].isSelected = 1;
                }
                else
                {
                    // 0 becomes 1 and 1 and -1 swap, so toggling twice restores the row's state.
                    rows[i].isSelected = - rows[i].isSelected;
                }
            }
        }
        [JavaFlags(0)]
        public virtual int[]  getSelRowNums()
        {
            int selMin = this.grid.getSelRowMin();
            int selMax = this.grid.getSelRowMax();
            if (contiguousSelection)
            {
                // Example: range 3..5 gives [3,4,5].
                int[] nums = new int[selMax - selMin + 1];
                for (int i = 0; i < nums.Length; i++)
                {
                    nums[i] = selMin + i;
                }
                return nums;
            }
            else
            {
                Ints nums = new Ints();
                for (int i = 0; i < rows.Length; i++)
                {
                    // A row is included when exactly one of these holds: its flag is positive, or
                    // it is inside the range. Example: with range 2..4 and flag 1, row 3 is left
                    // out and row 6 is added.
                    if ((((rows[i].isSelected > 0)? 1: 0) ^ ((i >= selMin && i <= selMax)? 1: 0)) != 0)
                    {
                        nums.add(i);
                    }
                }
                return nums.getIntArray();
            }
        }
        [JavaFlags(0)]
        public virtual void  setSelRow(int rowNum)
        {
            contiguousSelection = false;
            rows[rowNum].isSelected = 1;
        }
        [JavaFlags(0)]
        public virtual void  setSelRow(int rowNum, bool selected)
        {
            contiguousSelection = false;
            if (rowNum >= this.grid.getSelRowMin() && rowNum <= this.grid.getSelRowMax())
            {
                // Inside the range a row counts as selected unless flipped, so selecting stores -1
                // and deselecting stores 1; outside the range it is the reverse.
                rows[rowNum].isSelected = (! selected)? 1: - 1;
            }
            else
            {
                rows[rowNum].isSelected = (! selected)? - 1: 1;
            }
        }
        [JavaFlags(0)]
        public virtual void  toggleSelRow(int rowNum)
        {
            contiguousSelection = false;
            rows[rowNum].isSelected = (rows[rowNum].isSelected != 1)? 1: - 1;
        }
    }
}
