/*
 * Draws a center mark for a circle locator: a small cross of two short dashes through the center,
 * turned by the bundle's direction angle. With center mark style 2, four longer arms are added
 * that reach past the circle by the extension. The four end-point fields are written by
 * generateFigure and then read by the line queries. They hold the outer arm ends when the arms
 * were drawn, and the short dash ends otherwise.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
   public class CenterMarkUV : CenterFigureUV
   {
      private PointUV xPlus;
      private PointUV xMinus;
      private PointUV yPlus;
      private PointUV yMinus;

      public CenterMarkUV(CircleUV centerMarkLocator, CenterLineBundle centerLineBundle, double paperScale)
         : base(centerMarkLocator, centerLineBundle, paperScale)
      {
         xPlus  = PointUV.ORIGIN_UV;
         xMinus = PointUV.ORIGIN_UV;
         yPlus  = PointUV.ORIGIN_UV;
         yMinus = PointUV.ORIGIN_UV;
         generateFigure();
      }

      /// <summary>
      /// Builds the horizontal and vertical constituent lines from the current end fields and
      /// returns the one nearer the point. A tie goes to the vertical line, because the comparison
      /// is strict.
      /// </summary>
      public virtual LineUV getNearestLine(PointUV point)
      {
         LineUV xLine = new LineUV(xMinus, xPlus);
         double xDistance = point.distance(xLine);
         LineUV yLine = new LineUV(yMinus, yPlus);
         double yDistance = point.distance(yLine);

         return (Math.abs(xDistance) < Math.abs(yDistance)) ? xLine : yLine;
      }

      public virtual LineUV getConstituentLine(bool isHorizontal)
      {
         return isHorizontal ? new LineUV(xMinus, xPlus) : new LineUV(yMinus, yPlus);
      }

      /// <summary>
      /// Tests equivalence against the xMinus to xPlus line, which is the arm along the rotated x
      /// direction.
      /// </summary>
      public virtual bool isHorizontalLine(LineUV line)
      {
         return line.isEquivalent(new LineUV(xMinus, xPlus)) ? true : false;
      }

      public virtual PointUV getXPositiveEndPoint()
      {
         return xPlus;
      }

      public virtual PointUV getXNegativeEndPoint()
      {
         return xMinus;
      }

      public virtual PointUV getYPositiveEndPoint()
      {
         return yPlus;
      }

      public virtual PointUV getYNegativeEndPoint()
      {
         return yMinus;
      }

      public override void generateFigure()
      {
         clearFigure();

         CircleUV locator = (CircleUV)getLocator();
         PointUV center = locator.getCenter();
         double radius = locator.getRadius();
         VectorUV xDirection = new VectorUV(1.0D, 0.0D);
         VectorUV yDirection = new VectorUV(0.0D, 1.0D);
         AngleUV direction = centerLineBundle.getDirection();
         // Both unit axes are rotated by the bundle direction about the center, so the whole cross
         // turns with that angle.
         xDirection = TransformUV.newRotationAboutPoint(direction, center).transform(xDirection);
         yDirection = TransformUV.newRotationAboutPoint(direction, center).transform(yDirection);
         double shortDash = centerLineBundle.getShortDash() * paperScale;
         double halfShortDash = 0.5D * shortDash;
         double extent = centerLineBundle.getExtension() * paperScale;
         double gap = centerLineBundle.getGap() * paperScale;
         // The mark is too small when half a short dash plus 1.2 gaps reaches the radius.
         bool tooSmall = radius - (halfShortDash + 1.2D * gap) <= 0.0D;

         if (tooSmall)
         {
            // When too small, each dash arm is resized to span radius plus extension on each side
            // of the center. For example, radius 1, extension 0.5, short dash 2 and gap 1 gives 1
            // - 2.2 <= 0, so each arm reaches 1.5 from the center.
            shortDash = 2.0D * (radius + extent);
            halfShortDash = 0.5D * shortDash;
            gap = halfShortDash;
         }

         xPlus   = center.offset(xDirection.scale(halfShortDash));
         xMinus  = center.offset(xDirection.scale(halfShortDash).reverse());
         yPlus   = center.offset(yDirection.scale(halfShortDash));
         yMinus  = center.offset(yDirection.scale(halfShortDash).reverse());
         addFigure(new LineUV(xPlus, xMinus));
         addFigure(new LineUV(yPlus, yMinus));

         // Long arms are added only for style 2 and only when the mark is not too small. For
         // example, radius 10, short dash 2, gap 1 and extension 3 give a center cross out to 1,
         // then a gap, then arms from 2 out to 13.
         if ((centerLineBundle.getCenterMarkStyle() == 2) && !tooSmall)
         {
            // The end fields are overwritten with the outer arm ends, so the later line queries
            // see the full span of the mark.
            xPlus   = center.offset(xDirection.scale(extent + radius));
            xMinus  = center.offset(xDirection.scale(extent + radius).reverse());
            yPlus   = center.offset(yDirection.scale(extent + radius));
            yMinus  = center.offset(yDirection.scale(extent + radius).reverse());

            addFigure(new LineUV(center.offset(xDirection.scale(halfShortDash + gap)), xPlus));
            addFigure(new LineUV(center.offset(xDirection.scale(halfShortDash + gap).reverse()), xMinus));
            addFigure(new LineUV(center.offset(yDirection.scale(halfShortDash + gap)), yPlus));
            addFigure(new LineUV(center.offset(yDirection.scale(halfShortDash + gap).reverse()), yMinus));
         }

         generateMeshData();
      }
   }
}
