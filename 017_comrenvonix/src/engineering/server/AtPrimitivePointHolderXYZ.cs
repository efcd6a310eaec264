/*
 * Computes a point on a primitive's figure to serve as a point holder, and an anchor offset beside
 * it. The constructor reads the figure once and picks a parameter by figure kind and, for
 * ellipses, by whether status is 3. After that, only applyTransformToHolder changes the point, and
 * setPoint ignores its argument. getAnchorPointStatus moves the point two units along a normal or
 * radial direction and pairs the result with a side code of 1 or 4.
 */
using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.drawing.server;

namespace com.renvonix.engineering.server
{
	
	[JavaInterfaces("1;com/renvonix/geometry/IPointHolderXYZ;")]
	public class AtPrimitivePointHolderXYZ : com.renvonix.geometry.IPointHolderXYZ
	{
		private readonly static double MIDPOINT_PARAM = 0.5;
		private readonly static double CIRCLE_PARAM = 0.125;
		/// <summary>
		/// For full ellipses and elliptical figures, a status of 3 selects the MAJOR value and any
		/// other status selects the MINOR value.
		/// </summary>
		private readonly static double ELLIPSE_MAJOR_RADIUS_PARAM = 0.05;
		private readonly static double ELLIPSE_MINOR_RADIUS_PARAM = 0.3;
		private readonly static double ELLIPSE_ARC_MAJOR_RADIUS_PARAM = 0.2;
		private readonly static double ELLIPSE_ARC_MINOR_RADIUS_PARAM = 0.8;
		private Primitive	            primitive;
		/// <summary>
		/// Only calculateTargetPoint reads this field; getAnchorPointStatus uses a local of the
		/// same name.
		/// </summary>
		private int			        status;
		private com.renvonix.geometry.PointXYZ targetPoint;

		public AtPrimitivePointHolderXYZ(Primitive	primitive, int	status)  : base()
		{
			this.primitive = null;
			this.status = -1;
			this.targetPoint = null;
			this.primitive = primitive;
			this.status = status;
			// Dereferences primitive, so a null primitive throws here; a figure of no listed kind
			// leaves targetPoint null.
			this.calculateTargetPoint();
		} //AtPrimitivePointHolderXYZ

		public virtual void applyTransformToHolder(com.renvonix.geometry.TransformXYZ	transform)
		{
			if ((object)this.targetPoint != null)
			{
				// The stored point is transformed directly, not recomputed from primitive, so a
				// later calculateTargetPoint call discards the transform.
				this.targetPoint = transform.transform(this.targetPoint);
			} //if
			return ;
		} //applyTransformToHolder

		public virtual com.renvonix.geometry.PointXYZ getPoint()
		{
			return this.targetPoint;
		} //getPoint

		public virtual void setPoint(com.renvonix.geometry.PointXYZ	point)
		{
			return ;
		} //setPoint

		public virtual void calculateTargetPoint()
		{
			FigureUV localFigureUV = this.primitive.getFigure();
			double parametricLocation = -1.0;
			// Branches are tested in order, so a figure that is also an earlier-listed type takes
			// that earlier parameter.
			if (localFigureUV is com.renvonix.geometry.LineUV | localFigureUV is com.renvonix.geometry.CircularArcUV)
			{
				parametricLocation = 0.5;
			}
			else if (localFigureUV is com.renvonix.geometry.CircleUV)
			{
				parametricLocation = CIRCLE_PARAM;
			}
			else if (localFigureUV is com.renvonix.geometry.EllipseUV)
			{
				parametricLocation = (this.status != 3 ? ELLIPSE_MINOR_RADIUS_PARAM : ELLIPSE_MAJOR_RADIUS_PARAM);
			}
			else if (localFigureUV is com.renvonix.geometry.EllipticalFigureUV)
			{
				parametricLocation = (this.status != 3 ? ELLIPSE_ARC_MINOR_RADIUS_PARAM : ELLIPSE_ARC_MAJOR_RADIUS_PARAM);
			} //if
			// -1.0 means no branch matched; targetPoint then keeps its previous value.
			if (parametricLocation != -1.0)
			{
				this.targetPoint = localFigureUV.getParametricPoint(parametricLocation).asXYZ();
			} //if
			return ;
		} //calculateTargetPoint

		public virtual com.fenvovio.jgl.Sequence getAnchorPointStatus()
		{
			com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
			VectorUV directionUV = null;
			// This local shadows the field and ends as 1 or 4, unrelated to the constructor's
			// status.
			int status = 1;
			FigureUV targetFigure = this.primitive.getFigure();
			if (targetFigure is LineUV)
			{
				LineUV targetLine = (LineUV)targetFigure;
				directionUV = targetLine.asVector().perpendicular().normalize();
				// The unit normal is reversed unless the line's angle lies in the third or fourth
				// quadrant, so the side depends on the line's direction.
				if (!targetLine.getAngle().isInThirdOrFourthQuadrant())
				{
					directionUV = directionUV.reverse();
				} //if
				status = 1;
			}
			else if (targetFigure is com.renvonix.geometry.CircularFigureUV | targetFigure is com.renvonix.geometry.EllipticalFigureUV)
			{
				PointUV centroid = targetFigure.getCentroid();
				// Needs a non-null targetPoint, which is missing when calculateTargetPoint matched
				// no figure kind.
				PointUV targetPointUV = this.targetPoint.get2DPoint();
				directionUV = new com.renvonix.geometry.VectorUV(centroid, targetPointUV).normalize();
				int quadrant = centroid.findAngle(targetPointUV).getQuadrant();
				// A centroid-to-point angle in quadrant 1 or 4 gives 1, and any other quadrant
				// gives 4; a point in quadrant 2 or 3 gives 4.
				status = (quadrant != 1 & quadrant != 4 ? 4 : 1);
			} //else if
			// For a figure that is neither a line nor circular nor elliptical, directionUV is
			// still null here and this call throws.
			directionUV = directionUV.scale(2.0);
			// The result holds two entries in order: the anchor point as XYZ, then the status as a
			// java.lang.Integer.
			result.add(this.targetPoint.get2DPoint().offset(directionUV).asXYZ());
			result.add(new java.lang.Integer(status));
			return result;
		} //getAnchorPointStatus

		public virtual void setPrimitive(IPrimitive	primitive)
		{
			// The cast throws if the argument is not a Primitive; targetPoint keeps the old
			// primitive's point until calculateTargetPoint runs.
			this.primitive = (Primitive)primitive;
			return ;
		} //setPrimitive

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(4227077)]public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The copy shares the primitive and targetPoint objects with this holder.
			return (com.renvonix.engineering.server.AtPrimitivePointHolderXYZ)base.MemberwiseClone();
		} //clone

		[JavaFlags(4227073)]public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} //toString

	} //AtPrimitivePointHolderXYZ
}
