/*
 * Describes a rectangular block of grid cells by its start and end row and column, and turns it
 * into pixel rectangles using the grid's row and column strips. Start may come after end until
 * getNormalisedGridRect orders them. The compass constants are bit flags (N 1, E 2, W 4, S 8, and
 * each corner the sum of its two sides). The area constructor uses them to pick fixed rows, fixed
 * columns, or the span from first to last row or column.
 */
using System;
using com.ms.wfc.ui;
using java.lang;
namespace com.renvonix.ui.grid{
    public class GridRect {
        public const int N = 1;
        public const int E = 2;
        public const int W = 4;
        public const int S = 8;
        public const int NW = 5;
        public const int NE = 3;
        public const int SW = 12;
        public const int SE = 10;
        /// <summary>
        /// Every validity check and pixel conversion reads the row and column counts and strips
        /// from this grid.
        /// </summary>
        private Grid grid;

        public int rowStart;

        public int colStart;

        public int rowEnd;

        public int colEnd;

        public GridRect(Grid grid){
            this.grid = grid;
        }

        public GridRect(Grid grid, int row, int col){
            this.grid = grid;
            rowStart = row;
            colStart = col;
            rowEnd = row;
            colEnd = col;
        }

        public GridRect(Grid grid, int rowStart, int colStart, int rowEnd, int colEnd){
            this.grid = grid;
            this.rowStart = rowStart;
            this.colStart = colStart;
            this.rowEnd = rowEnd;
            this.colEnd = colEnd;
        }

        public virtual GridRect getNormalisedGridRect(){
            // For example, start (5,3) and end (2,7) normalise to rows 2 to 5 and columns 3 to 7.
            return new GridRect(this.grid, java.lang.Math.min(rowStart, rowEnd), java.lang.Math.min(colStart, colEnd), java.lang.Math.max(rowStart, rowEnd), java.lang.Math.max(colStart, colEnd));
        }

        /// <summary>
        /// Each flag sets only its own axis, and an axis with no flag stays at 0. For example, NW =
        /// 5 selects both the fixed rows and the fixed columns. If N and S are both set, S
        /// overwrites the rows.
        /// </summary>
        public GridRect(Grid grid, int area){
            this.grid = grid;
            if ((area & 1) > 0) {
                rowStart = 0;
                rowEnd = grid.getFixedRows() - 1;
            }
            if ((area & 4) > 0) {
                colStart = 0;
                colEnd = grid.getFixedCols() - 1;
            }
            if ((area & 2) > 0) {
                colStart = grid.getFirstCol();
                colEnd = grid.getLastCol();
                // When the column strips report 0 free strips, the last column is dropped from the
                // span.
                if (grid.columns.getFreeStrips() == 0) {
                    --colEnd;
                }
            }
            if ((area & 8) > 0) {
                rowStart = grid.getFirstRow();
                rowEnd = grid.getLastRow();
                // The row span is cut the same way when the row strips report 0 free strips.
                if (grid.rows.getFreeStrips() == 0) {
                    --rowEnd;
                }
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.ms.wfc.ui.Rectangle getRect(){
            com.ms.wfc.ui.Rectangle rect = new com.ms.wfc.ui.Rectangle();
            // An invalid rectangle returns a new Rectangle with no fields set.
            if (!this.valid()) {
                return rect;
            }
            rect.x = this.grid.columns.getFirstPixel(colStart);
            rect.y = this.grid.rows.getFirstPixel(rowStart);
            // Width and height run from the first pixel of the start strip to the last pixel of
            // the end strip.
            rect.width = this.grid.columns.getLastPixel(colEnd) - rect.x;
            rect.height = this.grid.rows.getLastPixel(rowEnd) - rect.y;
            return rect;
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual com.ms.wfc.ui.Rectangle getPaintRect(){
            // The rectangle is clipped to the grid's size. For example, x of -20 with width 500 in
            // a 300-wide grid becomes x 0 and width 300.
            com.ms.wfc.ui.Rectangle rect = getRect();
            RectEx.setX(rect, java.lang.Math.max(rect.x, 0));
            RectEx.setY(rect, java.lang.Math.max(rect.y, 0));
            rect.width = java.lang.Math.min(rect.width, this.grid.getWidth());
            rect.height = java.lang.Math.min(rect.height, this.grid.getHeight());
            return rect;
        }

        public virtual bool valid(){
            int validFlag;
            // All four indexes are checked with MathEx.within against the grid's row or column
            // count.
            if (!MathEx.within(rowStart, 0, this.grid.getRowCount()) || !MathEx.within(colStart, 0, this.grid.getColCount()) || !MathEx.within(rowEnd, 0, this.grid.getRowCount()) || !MathEx.within(colEnd, 0, this.grid.getColCount())) {
                validFlag = 0;
            }else {
                validFlag = 1;
            }
            return validFlag != 0;
        }

        public override bool Equals(object value){
            // Null and any non-GridRect give false. Only the four indexes are compared, not the
            // grid.
            if (!(value is GridRect)) {
                return false;
            }
            GridRect rect = (GridRect)value;
            int equalFlag;
            if (rowStart != rect.rowStart || colStart != rect.colStart || rowEnd != rect.rowEnd || colEnd != rect.colEnd) {
                equalFlag = 0;
            }else {
                equalFlag = 1;
            }
            return equalFlag != 0;
        }

        public virtual bool isSingleCell(){
            int singleFlag;
            // This is true only when start equals end on both axes.
            if (rowStart != rowEnd || colStart != colEnd) {
                singleFlag = 0;
            }else {
                singleFlag = 1;
            }
            return singleFlag != 0;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"),
            com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
