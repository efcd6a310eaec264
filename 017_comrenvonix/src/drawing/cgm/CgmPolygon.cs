/*
 * Stores a polyline or polygon as transformed point arrays and draws it as one PolyLineUV with y
 * negated, repeating the first point at the end when closed.
 */
namespace com.renvonix.drawing.cgm {
    using com.renvonix.geometry;

    public class CgmPolygon : CgmPrimitivePoly {
        /// <summary>
        /// Number of points drawn: the stored count, plus one for the closing point when closed.
        /// </summary>
        public int p;
        /**
         * Hatch width.
         */
        public const double HATCHWIDTH = 0.002;

        public const int LINE_HATCH_SIZE = 8;
        public const int LINE_POINT_SIZE = 4;
        public const int LINE_GAP_SIZE = 4;

        public CgmPolygon(int pnts, bool c) {
            int closedpnts = pnts + 1;
            xpoints = new double[pnts];
            ypoints = new double[pnts];
            points = pnts;
            p = (closed = c) ? closedpnts : pnts;
        }

        public override void draw(CgmContext cgm) {
            PointUV[] pp = new PointUV[xpoints.Length + (closed ? 1 : 0)];
            for (int i = 0; i < xpoints.Length; i++) {
                pp[i] = new PointUV(xpoints[i], -ypoints[i]);
            }
            if (closed) {
                pp[pp.Length - 1] = pp[0];
            }
            cgm.addFigure(new PolyLineUV(pp), this);
        }

        /// <summary>
        /// Increments p only on the first close, so repeated calls keep it at points + 1.
        /// </summary>
        public override void setClosed() {
            if (!closed)
                p++;
            closed = true;
        }
    }
}
