/*
 * Event data for the pointer moving from one cell to another: the previous and new row and column,
 * set once at construction.
 */
using com.ms.wfc.core;
using java.lang;
namespace com.renvonix.ui.grid{
    public class HoverCellEvent : com.ms.wfc.core.Event {
        public readonly int prevRow;

        public readonly int prevCol;

        public readonly int row;

        public readonly int col;

        /// <summary>
        /// The arguments come in the order previous row, previous column, new row, new column.
        /// </summary>
        public HoverCellEvent(int prevRow, int prevCol, int row, int col){
            this.prevRow = prevRow;
            this.prevCol = prevCol;
            this.row = row;
            this.col = col;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
