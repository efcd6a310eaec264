/*
 * Holds an axis-aligned ellipse as a centre with non-negative half-axis lengths from
 * CgmPicture.ellipse, and draws it with y negated and no rotation.
 */
namespace com.renvonix.drawing.cgm {
    using System;
    using com.renvonix.geometry;

    /**
     * Oval shape
     */
    public class CgmOval : CgmPrimitive {
        public CgmOval(double cx, double cy, double r, double r2) {
            x = cx;
            y = cy;
            Width = Math.Abs(r);
            Height = Math.Abs(r2);
        }

        public override void draw(CgmContext cgm) {
            cgm.addFigure(new EllipseUV(new PointUV(x, -y), Width, Height, AngleUV.ZERO), this);
        }
    }
}
