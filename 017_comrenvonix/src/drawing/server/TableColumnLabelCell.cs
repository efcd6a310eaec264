    /*
     * Represents a column heading in a drawing table. It keeps its own column width, takes its
     * height from the table's head cell, and names itself with spreadsheet-style letters built
     * from an index. It reports every cell stacked beneath it as related, so width changes made
     * through data cells land here.
     */
    using System;
    namespace com.renvonix.drawing.server
    {

        public class TableColumnLabelCell : TableLabelCell, ITableColumnLabelCell
        {
            /// <summary>
            /// Width shared by the whole column; data cells read it through their column label
            /// instead of storing their own.
            /// </summary>
            private double columnWidth = 25.4;
            
            public TableColumnLabelCell(double columnWidth)
            {
                this.columnWidth = columnWidth;
            }
            
            public TableColumnLabelCell(TableCellContent content, int mergedBorders, double columnWidth):base(content, mergedBorders)
            {
                this.columnWidth = columnWidth;
            }
            
            public override ITableCell copy()
            {
                return new TableColumnLabelCell((TableCellContent) getContent().copy(), getMergedBorders(), columnWidth);
            }
            
            public override double getHeight()
            {
                return getHeadCell().getHeight();
            }
            
            /// <summary>
            /// Index to letters: 0 gives "A" and 25 gives "Z"; 26 gives c1 65 and c2 65, so "AA";
            /// 27 gives "AB". The leading letter is added only once c2 reaches 65.
            /// </summary>
            public override System.String getLabelId(int index)
            {
                // get the first character of the index
                int c1 = index % 26 + 65;
                
                // get the leading character
                int c2 = index / 26 + 64;
                
                System.String merged;
                if (c2 < 65)
                {
                    merged = com.ms.vjsharp.lang.StringImpl.valueOf((char) c1);
                }
                else
                {
                    merged = new java.lang.StringBuffer().append(com.ms.vjsharp.lang.StringImpl.valueOf((char) c2)).append(com.ms.vjsharp.lang.StringImpl.valueOf((char) c1)).ToString();
                }
                return merged;
            }
            
            public override com.fenvovio.jgl.HashSet getRelatedCells()
            {
                com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
                
                //Get all the cells from the lexical Bottom while there are still cells, stuffing them all into the 'result' variable
                ITableCell current = getBottomCell();
                while (current != null)
                {
                    result.@add(current);
                    current = current.getBottomCell();
                }
                return result;
            }
            
            public override double getWidth()
            {
                return columnWidth;
            }
            
            public override void  setWidth(double columnWidth)
            {
                this.columnWidth = columnWidth;
            }
        }
    }
