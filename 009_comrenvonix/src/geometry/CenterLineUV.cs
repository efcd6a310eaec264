/*
 * Builds the drawn center line for a straight locator. The locator is stretched at both ends by
 * the bundle's extension, then split into a long dash, a short dash centred on the midpoint, and a
 * second long dash, with a gap on each side of the short dash. All bundle lengths are multiplied
 * by paperScale. The constructor seeds both end fields and then calls generateFigure, which clears
 * the figure, adds the pieces and rebuilds the mesh data. Afterwards lineStart and lineEnd hold
 * the extended ends.
 */
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
   public sealed class CenterLineUV : CenterFigureUV
   {
      private PointUV lineStart;
      private PointUV lineEnd;

      public CenterLineUV(LineUV centerLineLocator, CenterLineBundle centerLineBundle, double paperScale)
         : base(centerLineLocator, centerLineBundle, paperScale)
      {
         lineStart = PointUV.ORIGIN_UV;
         lineEnd   = PointUV.ORIGIN_UV;
         generateFigure();
      }

      public PointUV getLineStart()
      {
         return lineStart;
      }

      public PointUV getLineEnd()
      {
         return lineEnd;
      }

      public override void generateFigure()
      {
         clearFigure();

         LineUV locator = (LineUV)getLocator();
         lineStart = locator.getStart();
         lineEnd = locator.getEnd();
         double lineLength = locator.getLength();
         double extent = centerLineBundle.getExtension() * paperScale;
         double shortDash = centerLineBundle.getShortDash() * paperScale;
         double halfShortDash = 0.5D * shortDash;
         double gap = centerLineBundle.getGap() * paperScale;
         // The unit direction of the locator is scaled to the extension length, then applied
         // backward at the start and forward at the end.
         VectorUV extensionVector = locator.asAxis().direction.normalize().scale(extent);
         lineStart = locator.getStart().offset(extensionVector.reverse());
         lineEnd = locator.getEnd().offset(extensionVector);
         PointUV midPoint = PointUV.midPoint(lineStart, lineEnd);
         // s1 and s2 sit on the start side of the midpoint, at half a short dash plus a gap and at
         // half a short dash; s3 and s4 mirror them toward the end.
         PointUV s1 = midPoint.offset(new VectorUV(midPoint, lineStart).normalize().scale(halfShortDash + gap));
         PointUV s2 = midPoint.offset(new VectorUV(midPoint, lineStart).normalize().scale(halfShortDash));
         PointUV s3 = midPoint.offset(new VectorUV(midPoint, lineEnd).normalize().scale(halfShortDash));
         PointUV s4 = midPoint.offset(new VectorUV(midPoint, lineEnd).normalize().scale(halfShortDash + gap));
         LineUV line1 = new LineUV(lineStart, s1);
         LineUV line2 = new LineUV(s2, s3);
         LineUV line3 = new LineUV(s4, lineEnd);
         // For example, with length 10, extension 1, short dash 2, gap 1 and scale 1, line1 = 4,
         // line2 = 2 and line3 = 4, and 10 - (2 + 2.2) = 5.8 is not negative, so three pieces are
         // drawn. A shorter locator, or longer dash settings, falls back to one solid line.
         bool tooShort = (line1.getLength() - line2.getLength() < 0.0D) || (lineLength - (line2.getLength() + 2.2D * gap) < 0.0D);

         if (tooShort)
         {
            addFigure(new LineUV(lineStart, lineEnd));
         }
         else
         {
            addFigure(line1);
            addFigure(line2);
            addFigure(line3);
         }

         // Mesh data is rebuilt after the figure pieces change so the drawn geometry matches them.
         generateMeshData();
      }
   }
}
