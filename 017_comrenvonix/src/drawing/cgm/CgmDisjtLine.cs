namespace com.renvonix.drawing.cgm {
    using com.renvonix.geometry;

    /// <summary>
    /// Disjoint polyline: each pair of points is one separate line; an odd last point is left
    /// out.
    /// </summary>
    public class CgmDisjtLine : CgmPrimitivePoly {
        public CgmDisjtLine(int pnts) {
            xpoints = new double[pnts];
            ypoints = new double[pnts];
            points = pnts;
        }

        public override void draw(CgmContext cgm) {
            for (int i = 0; i + 1 < points; i += 2) {
                cgm.addFigure(new LineUV(new PointUV(xpoints[i], -ypoints[i]), new PointUV(xpoints[i + 1], -ypoints[i + 1])), this);
            }
        }
    }
}
