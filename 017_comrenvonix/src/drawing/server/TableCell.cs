/*
 * Base for one cell of a drawing table. A cell holds its content, links to its neighbours and its
 * head cell, and a bitmask of which borders are merged with adjacent cells. Subclasses supply
 * size, copying and the related-cell lookup, and the cell's kind comes from checking which
 * table-cell interface the concrete type implements. Only setMergedBorders adds merged borders;
 * removeMergedBorders and clearMergedBorders take them away.
 */
using System;

using com.renvonix.drawing;
using com.renvonix.engineering.server;
using com.renvonix.geometry;

using com.fenvovio.jgl;

using com.renvonix.server;
using com.renvonix.utils;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using MSWindows = com.ms.win32.User32;
using com.ms.win32;


namespace com.renvonix.drawing.server
{
    [Serializable]
    public abstract class TableCell : ITableCell
    {
        /// <summary>
        /// Links to the neighbouring cells and the head cell. The setters take TableCell while the
        /// getters return ITableCell, and resetAdjacentCells clears all five.
        /// </summary>
        private TableCell headCell = null;
        private TableCell topCell = null;
        private TableCell bottomCell = null;
        private TableCell leftCell = null;
        private TableCell rightCell = null;
        private TableCellContent content = null;
        /// <summary>
        /// Bitmask of merged borders; 0 means none are merged.
        /// </summary>
        private int mergedBorders = 0;
        // Merged-border bits: 1 left, 2 right, 4 top, 8 bottom.
        public const int MERGEDBORDER_RIGHT = 2;
        public const int MERGEDBORDER_BOTTOM = 8;
        /// <summary>
        /// Fixed padding reported by getCellPadding; subclasses can override the getter.
        /// </summary>
        private const double CELL_PADDING = 0.5;

        /// <summary>
        /// Starts with empty text, which TableCellContent turns into RTF using the given font,
        /// color and alignment.
        /// </summary>
        public TableCell(
            FontDescription fontDesc,
            Color fontColor,
            int horzAlignment,
            int vertAlignment
        )
        {
           content = new TableCellContent("", fontDesc, fontColor, horzAlignment, vertAlignment);
        }  // constructor

        /// <summary>
        /// Keeps the content object it is given, without copying it, and takes the merged-border
        /// bits unchanged.
        /// </summary>
        public TableCell(
            TableCellContent content,
            int mergedBorders
        )
        {
            this.content = content;
            this.mergedBorders = mergedBorders;
        }  // constructor

        public abstract ITableCell copy();

        public virtual void clearMergedBorders()
        {
            mergedBorders = 0;
        }  // clearMergedBorders

        /// <summary>
        /// Replaces the text with the result of RichTextHelper.clearTextOnRTF on the current RTF.
        /// It goes through setText, which also drops the content's cached Text.
        /// </summary>
        public virtual void clearContent()
        {
             content.setText(
                RichTextHelper.clearTextOnRTF(
                    content.getText()
                )
             );                                           //remove content of node
        }  // clearContent

        public virtual ITableCell getBottomCell()
        {
            return bottomCell;
        }  // getBottomCell

        public virtual double getCellPadding()
        {
            return CELL_PADDING;
        }  // getCellPadding

        public virtual ITableCellContent getContent()
        {
            return content;
        }  // getContent

        /// <summary>
        /// Returns EMPTY_UV at this level; subclasses that know their place in the table override
        /// it.
        /// </summary>
        public virtual ExtentUV getExtents(
            IDrawingTable drgTable,
            bool includeMergedCells
        )
        {
            return ExtentUV.EMPTY_UV;
        }  // getExtents

        public virtual ITableCell getHeadCell()
        {
            return headCell;
        }  // getHeadCell

        public abstract double getHeight();

        public virtual ITableCell getLeftCell()
        {
            return leftCell;
        }  // getLeftCell

        public virtual int getMergedBorders()
        {
            return mergedBorders;
        }  // getMergedBorders

        public virtual ITableCell getRightCell()
        {
            return rightCell;
        }  // getRightCell

        public abstract HashSet getRelatedCells();

        public virtual ITableCell getTopCell()
        {
            return topCell;
        }  // getTopCell

        public abstract double getWidth();

        /// <summary>
        /// True only when the plain text taken from the RTF holds something other than whitespace,
        /// so RTF with only spaces or formatting counts as empty.
        /// </summary>
        public virtual bool hasContent()
        {
            return
                RichTextHelper.getTextFromRTF(
                    content.getText()
                ).Trim().Length != 0;
        }  // hasContent

        /// <summary>
        /// Each border test masks one bit. With a value of 11 (left, right and bottom), this test
        /// and the left and right tests are true, and the top test is false.
        /// </summary>
        public virtual bool isBottomBorderMerged()
        {
            return (mergedBorders & 8) != 0;
        }  // isBottomBorderMerged

        public virtual bool isColumnLabelCell()
        {
           return this is ITableColumnLabelCell;
        }  // isColumnLabelCell

        public virtual bool isDataCell()
        {
            return this is ITableDataCell;
        }  // isDataCell

        public virtual bool isHeadCell()
        {
            return this is ITableHeadCell;
        }  // isHeadCell

        public virtual bool isLabelCell()
        {
            // A row or column label; data and head cells are not label cells.
            return isRowLabelCell() || isColumnLabelCell();
        }  // isLabelCell

        public virtual bool isLeftBorderMerged()
        {
            return (mergedBorders & 1) != 0;
        }  // isLeftBorderMerged

        public virtual bool isRightBorderMerged()
        {
            return (mergedBorders & 2) != 0;
        }  // isRightBorderMerged

        public virtual bool isRowLabelCell()
        {
            return this is ITableRowLabelCell;
        }  // isRowLabelCell

        public virtual bool isTopBorderMerged()
        {
            return (mergedBorders & 4) != 0;
        }  // isTopBorderMerged

        public virtual  void removeMergedBorders(int removeMergedBorder)
        {
            // XOR with -1 flips every bit, so this clears exactly the bits in the argument:
            // removing 2 from 11 gives 9.
            mergedBorders = mergedBorders & (removeMergedBorder ^ -1);
        } // removeMergedBorders

        public virtual void resetAdjacentCells()
        {
            topCell = null;
            bottomCell = null;
            leftCell = null;
            rightCell = null;
            headCell = null;
        }  // resetAdjacentCells

        public virtual void setBottomCell(TableCell bottomCell)
        {
            this.bottomCell = bottomCell;
        }  // setBottomCell

        public virtual void setContent(TableCellContent content)
        {
            this.content = content;
        }  // setContent

        public virtual void setHeadCell(TableCell headCell)
        {
            this.headCell = headCell;
        }  // setHeadCell

        /// <summary>
        /// Does nothing here, so the size stays fixed unless a subclass overrides this or setWidth.
        /// </summary>
        public virtual void setHeight(double height)
        {
            // override in appropriate subclass
        }  // setHeight

        public virtual void setLeftCell(TableCell leftCell)
        {
            this.leftCell = leftCell;
        }  // setLeftCell

        public virtual void setMergedBorders(int mergedBorderLocal)
        {
            // ORs the bits in, so it only adds merged borders and never clears any;
            // removeMergedBorders and clearMergedBorders do the clearing.
            mergedBorders = mergedBorders | mergedBorderLocal;
        }  // setMergedBorders

        public virtual void setRightCell(TableCell rightCell)
        {
            this.rightCell = rightCell;
        }  // setRightCell

        public virtual void setTopCell(TableCell topCell)
        {
            this.topCell = topCell;
        }  // setTopCell

        public virtual void setWidth(double width)
        {
            // override in appropriate subclass
        }  // setWidth
    }  // class TableCell
}
