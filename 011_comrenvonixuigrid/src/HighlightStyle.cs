/*
 * Integer codes for the grid's highlight styles, from NONE at 0 to ROW_HIGHLIGHT_ONLY at 5, with a
 * range check. The class extends the WFC Enum base but adds no instance state.
 */
using System;
using com.ms.wfc.core;
using java.lang;
namespace com.renvonix.ui.grid{
    public class HighlightStyle : com.ms.wfc.core.Enum {
        public const int NONE = 0;
        public const int CELL_BORDER = 1;
        public const int CELL_BORDER_THICK = 2;
        public const int CELL_HIGHLIGHT = 3;
        public const int ROW_HIGHLIGHT = 4;
        public const int ROW_HIGHLIGHT_ONLY = 5;

        public static bool valid(int value){
            int validFlag;
            // This is a range test, not a lookup. 0 through 5 pass, and -1 or 6 fail.
            if (value < 0 || value > 5) {
                validFlag = 0;
            }else {
                validFlag = 1;
            }
            return validFlag != 0;
        }

        public HighlightStyle(){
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
