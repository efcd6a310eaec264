    namespace com.renvonix.drawing.server
    {
        
        /// <summary>
        /// Head cell at the table corner: it has a fixed 10 by 10 size, and label cells take their
        /// missing dimension from it.
        /// </summary>
        public class TableHeadCell : TableCell, ITableHeadCell
        {
            public TableHeadCell():base(ITableCellContent.fontDesc, ITableCellContent.fontColor, ITableCell.HORZ_CENTER, ITableCell.VERT_CENTER)
            {
            }
            
            public TableHeadCell(TableCellContent content, int mergedBorders):base(content, mergedBorders)
            {
            }
            
            public override ITableCell copy()
            {
                return new TableHeadCell((TableCellContent) getContent().copy(), getMergedBorders());
            }
            
            public override double getHeight()
            {
                double height;
                height = DEFAULT_HEAD_CELL_HEIGHT;
                return height;
            }
            
            /// <summary>
            /// Collects every data cell row by row, starting at the first data cell below and right
            /// of the head.
            /// </summary>
            public override com.fenvovio.jgl.HashSet getRelatedCells()
            {
                com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
                
                //Get all the cells from the topmost Right cell and go back and forth between the two, 
                // OMIT this cell as a head cell is not related to any other head cell (cause its not an editable cell)
                // When one cell's right is null, switch over to the cell's bottom.
                ITableCell rowCurrent = getBottomCell().getRightCell();
                
                ITableCell current = rowCurrent;
                while (current != null)
                {
                    result.@add(current);
                    current = current.getRightCell();
                    if (current == null)
                    {
                        // At the end of a row, the walk drops to the next row's first data cell.
                        // It ends when there is no row below.
                        current = rowCurrent.getBottomCell();
                        rowCurrent = current;
                    }
                }
                return result;
            }
            
            public override double getWidth()
            {
                double width;
                width = DEFAULT_HEAD_CELL_WIDTH;
                return width;
            }
            
            private const double DEFAULT_HEAD_CELL_HEIGHT = 10.0;
            private const double DEFAULT_HEAD_CELL_WIDTH = 10.0;
        }
    }
