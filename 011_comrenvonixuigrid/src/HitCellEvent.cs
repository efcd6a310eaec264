/*
 * Event data for a mouse hit on a cell. It holds the cell indexes, the grid-relative point and the
 * button, and at construction it works out the cell's rectangle and the point's offset inside it.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.lang;
namespace com.renvonix.ui.grid{
    public class HitCellEvent : com.ms.wfc.core.Event {
        public readonly int row;

        public readonly int col;

        public readonly int gridX;

        public readonly int gridY;

        public readonly int button;

        public readonly com.ms.wfc.ui.Rectangle cellRect;

        public readonly int cellX;

        public readonly int cellY;

        public HitCellEvent(Grid grid, int row, int col, int gridX, int gridY, int button){
            this.row = row;
            this.col = col;
            this.gridX = gridX;
            this.gridY = gridY;
            this.button = button;
            // The cell rectangle is read once at construction, so it reflects the layout at that
            // moment.
            cellRect = grid.getCell(row, col).getRect();
            // For example, gridX 130 over a cell starting at x 100 gives cellX 30.
            cellX = gridX - cellRect.x;
            cellY = gridY - cellRect.y;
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
