    /*
     * Represents a row heading: it stores the row's height, borrows its width from the table's
     * head cell, labels itself with the decimal form of the index, and treats every cell to its
     * right in the row as related.
     */
    using System;
    namespace com.renvonix.drawing.server
    {
        
        public class TableRowLabelCell : TableLabelCell, ITableRowLabelCell
        {
            /// <summary>
            /// Height of the whole row; data cells read and set it through their row label cell.
            /// </summary>
            private double rowHeight = 12.7;
            
            public TableRowLabelCell(double rowHeight)
            {
                this.rowHeight = rowHeight;
            }
            
            public TableRowLabelCell(TableCellContent content, int mergedBorders, double rowHeight):base(content, mergedBorders)
            {
                this.rowHeight = rowHeight;
            }
            
            public override ITableCell copy()
            {
                return new TableRowLabelCell((TableCellContent) getContent().copy(), getMergedBorders(), rowHeight);
            }
            
            public override System.String getLabelId(int index)
            {
                // The index is printed as is, with no offset: 5 gives "5" and 0 gives "0".
                return new java.lang.Integer(index).ToString();
            }
            
            public override double getHeight()
            {
                return rowHeight;
            }
            
            public override com.fenvovio.jgl.HashSet getRelatedCells()
            {
                com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
                
                //Get all the cells from the lexical Right while there are still cells, stuffing them all into the 'result' variable
                // This gets only cells to the right of the head.
                ITableCell current = getRightCell();
                
                while (current != null)
                {
                    result.@add(current);
                    current = current.getRightCell();
                }
                return result;
            }
            
            public override double getWidth()
            {
                // Width is fixed by the head cell's width.
                return getHeadCell().getWidth();
            }
            
            /// <summary>
            /// Changing this value resizes every data cell in the row, since their getHeight reads
            /// it.
            /// </summary>
            public override void  setHeight(double rowHeight)
            {
                this.rowHeight = rowHeight;
            }
        }
    }
