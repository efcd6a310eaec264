    /*
     * Abstract base shared by row and column label cells, which start centred with the default
     * content font and colour.
     */
    using System;
    namespace com.renvonix.drawing.server
    {
        
        public abstract class TableLabelCell : TableCell, ITableLabelCell
        {
            public TableLabelCell():base(ITableCellContent.fontDesc, ITableCellContent.fontColor, ITableCell.HORZ_CENTER, ITableCell.VERT_CENTER)
            {
            }
            
            public TableLabelCell(TableCellContent content, int mergedBorders):base(content, mergedBorders)
            {
            }
            
            /// <summary>
            /// Builds the label text for a position index.
            /// </summary>
            public abstract System.String getLabelId(int index);
        }
    }
