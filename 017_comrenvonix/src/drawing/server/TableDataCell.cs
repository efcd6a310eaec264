    /*
     * Models an ordinary table cell that owns no size of its own. It finds its row and column
     * label cells by walking left and up through neighbour links, reads its height and width from
     * them, and writes size changes back to them. When merging is included, it adds the sizes of
     * further rows or columns for as long as each cell carries a merged bottom or right border
     * bit. Its extent on the drawing is built from the table position plus an offset from
     * DrawingTableHelper.
     */
    namespace com.renvonix.drawing.server
    {
        
        public class TableDataCell : TableCell, ITableDataCell
        {
            public TableDataCell(com.renvonix.utils.FontDescription fontDesc, com.ms.wfc.ui.Color fontColor, int horzAlignment, int vertAlignment):base(fontDesc, fontColor, horzAlignment, vertAlignment)
            {
            }
            
            public TableDataCell(TableCellContent content, int mergedBorders):base(content, mergedBorders)
            {
            }
            
            public override ITableCell copy()
            {
                return new TableDataCell((TableCellContent) getContent().copy(), getMergedBorders());
            }
            
            /// <summary>
            /// Walks up until getTopCell returns null and returns the last cell reached, the
            /// topmost in the column; returns null when this cell has nothing above it.
            /// </summary>
            public virtual ITableCell getColumnLabelCell()
            {
                //Line up at the topmost cell and save it.
                ITableCell result = null;
                ITableCell current = getTopCell();
                while (current != null)
                {
                    result = current;
                    current = current.getTopCell();
                }
                return result;
            }
            
            public override renvonix.geometry.ExtentUV getExtents(IDrawingTable drgTable, bool includeMergedCells)
            {
                double width = getWidth(includeMergedCells);
                double height = getHeight(includeMergedCells);
                // The offset places the top-left corner; the far corner lies width to the right
                // and height below, since v is reduced by height.
                renvonix.geometry.VectorUV vectorToThisCell = DrawingTableHelper.getOffset(drgTable, this, 0);
                renvonix.geometry.PointUV topLeft = drgTable.getPosition().offset(vectorToThisCell);
                return new renvonix.geometry.ExtentUV(topLeft, topLeft.offset(width, - height));
            }
            
            public override double getHeight()
            {
                return getHeight(false);
            }
            
            public virtual double getHeight(bool includeMergedCells)
            {
                TableDataCell currCell = this;
                // Height comes from the row label cell, so every data cell in a row reports the
                // same value.
                double height = currCell.getRowLabelCell().getHeight(); // total length of cells from start to end.
                
                if (includeMergedCells)
                {
                    int borders = currCell.getMergedBorders();
                    // Each merged-bottom bit pulls in the next row: two rows of 12.7 with the
                    // first cell's bottom merged give 25.4. Cells reached this way are cast to
                    // TableDataCell.
                    while ((borders & MERGEDBORDER_BOTTOM) > 0)
                    {
                        // while there are more merged cells....
                        currCell = (TableDataCell) currCell.getBottomCell();
                        height += currCell.getRowLabelCell().getHeight();
                        borders = currCell.getMergedBorders();
                    }
                }
                return height;
            }
            
            public override com.fenvovio.jgl.HashSet getRelatedCells()
            {
                com.fenvovio.jgl.HashSet result = new com.fenvovio.jgl.HashSet();
                result.@add(this);
                return result;
            }
            
            public virtual ITableCell getRowLabelCell()
            {
                //Line up at the furthest left cell possible and save it.
                ITableCell result = null;
                ITableCell current = getLeftCell();
                while (current != null)
                {
                    result = current;
                    current = current.getLeftCell();
                }
                return result;
            }
            
            public override double getWidth()
            {
                return getWidth(false);
            }
            
            public virtual double getWidth(bool includeMergedCells)
            {
                TableDataCell currCell = this;
                double width = currCell.getColumnLabelCell().getWidth(); // total length of cells from start to end.
                
                if (includeMergedCells)
                {
                    int borders = currCell.getMergedBorders();
                    // Same walk as for height, but to the right, summing column label widths.
                    while ((borders & MERGEDBORDER_RIGHT) > 0)
                    {
                        // while there are more merged cells....
                        currCell = (TableDataCell) currCell.getRightCell();
                        width += currCell.getColumnLabelCell().getWidth();
                        borders = currCell.getMergedBorders();
                    }
                }
                return width;
            }
            
            /// <summary>
            /// Resizing goes to the row label cell, so it changes the height of the whole row.
            /// </summary>
            public override void  setHeight(double height)
            {
                ((TableCell) getRowLabelCell()).setHeight(height);
            }
            
            public override void  setWidth(double width)
            {
                ((TableCell) getColumnLabelCell()).setWidth(width);
            }
        }
    }
