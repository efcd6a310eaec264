/*
 * Builds the RuntimeException objects the grid uses for bad cell, row or column indexes and for
 * custom cell classes that are not public. Each static factory only formats a message and returns
 * the exception, so the caller must throw it.
 */
using java.lang;
namespace com.renvonix.ui.grid{
    [com.ms.vjsharp.cor.JavaFlags(48)]
    public sealed class GridException {
        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static java.lang.RuntimeException invalidCellException(int row, int col){
            return new java.lang.RuntimeException("The cell " + row + ", " + col + " is invalid");
        }

        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static java.lang.RuntimeException invalidRowException(int row){
            return new java.lang.RuntimeException("" + row + " is an invalid row index");
        }

        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static java.lang.RuntimeException invalidColumnException(int col){
            return new java.lang.RuntimeException("" + col + " is an invalid column index");
        }

        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static java.lang.RuntimeException invalidCustomCellException(Cell cell){
            // The message uses the runtime class name of the cell rather than the declared Cell
            // type, so a subclass is named by its own class.
            return new java.lang.RuntimeException(com.ms.vjsharp.lang.ObjectImpl.getClass(cell).getName() + " needs to be public to work in unbound mode");
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public GridException(){
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077),com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
