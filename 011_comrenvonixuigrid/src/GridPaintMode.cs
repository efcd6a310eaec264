/*
 * Holds the integer codes for the grid's paint modes, from DEFAULT at 0 to CELLULAR at 3. The
 * class carries no state of its own, only these constants.
 */
using java.lang;
namespace com.renvonix.ui.grid{
    public class GridPaintMode {
        public const int DEFAULT = 0;
        public const int BLIT = 1;
        public const int DIRECT = 2;
        public const int CELLULAR = 3;

        public GridPaintMode(){
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
