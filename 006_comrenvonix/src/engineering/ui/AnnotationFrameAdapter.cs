/*
 * Builds display geometry for an annotation supplied by a subclass: leader figures are gathered
 * into one composite at the leader scale, and text anchors are mapped from the annotation plane
 * into world space.
 */
namespace com.renvonix.engineering.ui
{
	using com.renvonix.drawing;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using JGL = com.fenvovio.jgl;

	using com.ms.vjsharp.cor;

	public abstract class AnnotationFrameAdapter : FrameAdapter
	{
		public abstract Annotation getAnnotation();
		public virtual double getScaleFactor()
		{
			return 1.0d;
		}
		public virtual double getLeaderScaleFactor()
		{
			return 1.0d;
		}
		/// <summary>
		/// Follows getScaleFactor unless overridden, so a subclass that changes only the overall
		/// scale also scales its text.
		/// </summary>
		public virtual double getTextScaleFactor()
		{
			return getScaleFactor();
		}
		[JavaFlags(4)]
		public virtual Figure getLeaderFigure(VectorXYZ perpendicularVector)
		{
			Annotation annotation = getAnnotation();
			if (annotation.hasLeader() == false)
			{
				return null;
			}
			CompositeFigureXYZ leaderFigure = new CompositeFigureXYZ();
			JGL.ForwardIterator leaderIter = getAnnotation().getLeaders().start();
			while (leaderIter.hasMoreElements())
			{
				Leader leader = (Leader)leaderIter.nextElement();
				FigureXYZ figure = leader.getFigureXYZ(getLeaderScaleFactor());
				if (figure != null)
				{
					leaderFigure.addFigure(figure);
				}
			}
			// Callers get null both when hasLeader is false and when no leader yields a figure.
			return (!leaderFigure.isFigureEmpty())?leaderFigure:(Figure)null;
		}
		[JavaFlags(4)]
		public virtual PointXYZ getTextPoint(Text text)
		{
			PointUV ap = text.getAnchorPoint();
			// convert from mm to inches
			PointUV newPlanarPoint = ap.scale(1.0d / 25.4d);
			// For example, an anchor at (25.4, 50.8) becomes (1, 2) before planeToWorld places it.
			return planeToWorld(newPlanarPoint);
		}
		public AnnotationFrameAdapter(GeometryCanvas canvas, object source, FrameAdapter parent) : base(canvas, source, parent)
		{
		}
		public abstract override void updateSource();
	}
}
