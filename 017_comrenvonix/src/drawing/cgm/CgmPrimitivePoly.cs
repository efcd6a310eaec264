/*
 * Adds parallel x and y arrays, with points giving how many are stored.
 */
namespace com.renvonix.drawing.cgm {

    public abstract class CgmPrimitivePoly : CgmPrimitive {
        public int points;
        public int lw;
        public double[] xpoints;
        public double[] ypoints;
        public CgmPrimitivePoly() {
            lw = 1;
        }
    }
}
