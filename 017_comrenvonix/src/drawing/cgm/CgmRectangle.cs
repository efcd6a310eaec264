/*
 * Holds an axis-aligned rectangle normalised so x, y is the smaller corner and Width and Height
 * are non-negative, drawn with y negated.
 */
namespace com.renvonix.drawing.cgm {
    using System;
    using com.renvonix.geometry;

    public class CgmRectangle : CgmPrimitive {
        public CgmRectangle(double x1, double y1, double x2, double y2) {
            x = Math.Min(x1, x2);
            y = Math.Min(y1, y2);
            Height = Math.Abs(y2 - y1);
            Width = Math.Abs(x2 - x1);
        }

        public override void draw(CgmContext cgm) {
            cgm.addFigure(new RectangleUV(new PointUV(x, -y), Width, Height, AngleUV.ZERO), this);
        }
    }
}
