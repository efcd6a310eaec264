/*
 * Draws a tapped hole seen end-on as a circular arc of radius half the major diameter, centred on
 * the node locator's centroid. The arc runs from startAngle to startAngle plus emptyAngle, and
 * both angles default to zero.
 */
using com.renvonix.geometry;

namespace com.renvonix.geometry {
	using com.fenvovio.jgl;

	public class TappedFigureRadialUV : TappedFigureUV {
		
		private AngleUV startAngle;
		private AngleUV emptyAngle;
		
		public TappedFigureRadialUV(NodeUV locator, ITappedThread tappedThread) : base(locator, tappedThread)	{
			this.startAngle = AngleUV.ZERO;
			this.emptyAngle = AngleUV.ZERO;
			this.startAngle = AngleUV.ZERO;
			this.emptyAngle = AngleUV.ZERO;
			generateFigure();
		}
		
		public TappedFigureRadialUV(NodeUV locator, ITappedThread tappedThread, AngleUV startAngle, AngleUV emptyAngle) : base(locator, tappedThread)	{
			this.startAngle = AngleUV.ZERO;
			this.emptyAngle = AngleUV.ZERO;
			this.startAngle = startAngle;
			this.emptyAngle = emptyAngle;
			generateFigure();
		}
		
		public override void generateFigure() {
			clearFigure();
			double radius = getTappedThread().getMajorDiameterInModelUnits() * 0.50;
			PointUV centroid = ((NodeUV) getLocator()).getCentroid();
			AngleUV endAngle = startAngle.add(emptyAngle);
			// Angles are measured from the +v axis, since sine feeds u and cosine feeds v; angle
			// zero with radius 2 puts the point at the centroid plus (0, 2).
			PointUV startPoint = new PointUV(centroid.u + startAngle.getSine() * radius, centroid.v + startAngle.getCosine() * radius);
			PointUV endPoint = new PointUV(centroid.u + endAngle.getSine() * radius, centroid.v + endAngle.getCosine() * radius);
			CircularArcUV circle = new CircularArcUV(centroid, startPoint, endPoint);
			circle.setRightHandRule(true);
			addFigure(circle);
		}
		
		public override AngleUV getStartAngle() {
			return startAngle;
		}
		
		public virtual AngleUV getEmptyAngle() {
			return emptyAngle;
		}
	}
}
