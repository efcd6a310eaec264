/*
 * Holds one grid row's cells and selection flag, linked to its Grid and Rows by setParents; cells
 * starts as an empty array rather than null.
 */
using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{
    /**
     * Row information.
     */
    public class Row: Strip
    {
        [JavaFlags(0)]
        public Cell[]		cells;
        [JavaFlags(0)]
        public int			isSelected;
        [JavaFlags(0)]
        public virtual void  setParents(Grid grid, Rows rows)
        {
            this.grid = grid;
            this.strips = rows;
        }
        public Row()
        {
            cells = new Cell[0];
        }
    }
}
