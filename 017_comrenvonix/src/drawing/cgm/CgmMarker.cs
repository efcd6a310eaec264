/*
 * Draws a polymarker: at each stored point it adds one or more circle or line figures to the
 * context. The shape comes from LineType and the size from LineWidth, which CgmPicture.marker
 * fills with the marker type and the scaled marker size.
 */
namespace com.renvonix.drawing.cgm {
    using com.renvonix.geometry;

    public class CgmMarker : CgmPrimitivePoly {
        public CgmMarker(int pnts) {
            xpoints = new double[pnts];
            ypoints = new double[pnts];
            points = pnts;
        }

        /// <summary>
        /// Nothing is drawn when LineColor is null. Y is negated for every figure, as in the other
        /// primitives' draw methods.
        /// </summary>
        public override void draw(CgmContext cgm) {
            if (LineColor != null) {
                double s = LineWidth;
                double h = s / 2;
                // h is half the marker size and c a third of it; a size of 6 gives h = 3 and c =
                // 2.
                double c = s / 3;
                for (int j = 0; j < points; j++) {
                    double mx = xpoints[j], my = ypoints[j];
                    switch (LineType) {
                    case 1: //dot
                        cgm.addFigure(new CircleUV(new PointUV(mx, -my), h), this);
                        break;
                    case 2: //plus
                        cgm.addFigure(new LineUV(new PointUV(mx - h, -my), new PointUV(mx + h, -my)), this);
                        cgm.addFigure(new LineUV(new PointUV(mx, -my + h), new PointUV(mx, -my - h)), this);
                        break;
                    case 4: //circle
                        cgm.addFigure(new CircleUV(new PointUV(mx, -my), h), this);
                        break;
                    case 5: //cross
                        cgm.addFigure(new LineUV(new PointUV(mx - h, -my + h), new PointUV(mx + h, -my - h)), this);
                        cgm.addFigure(new LineUV(new PointUV(mx + h, -my + h), new PointUV(mx - h, -my - h)), this);
                        break;
                    // Any type not handled above, such as 3, draws a horizontal bar and two steep
                    // diagonals through the point.
                    default:
                        cgm.addFigure(new LineUV(new PointUV(mx - c, -my + h), new PointUV(mx + c, -my - h)), this);
                        cgm.addFigure(new LineUV(new PointUV(mx + c, -my + h), new PointUV(mx - c, -my - h)), this);
                        cgm.addFigure(new LineUV(new PointUV(mx - h, -my), new PointUV(mx + h, -my)), this);
                        break;
                    }
                }
            }
        }
    }
}
