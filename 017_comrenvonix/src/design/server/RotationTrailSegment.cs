/*
 * Trail segment that stands for a rotation by an angle about an axis; it has no figure of its own
 * and contributes only a rotation transform.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.renvonix.geometry;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Summary description for RotationTrailSegment.
	/// </summary>
	public class RotationTrailSegment : TrailSegment
	{
		private AxisXYZ axis;
		private AngleUV angle;

		/// <summary>
		/// Passes null as the parent definition.
		/// </summary>
		public RotationTrailSegment(AxisXYZ axis, AngleUV angle) : base(null)
		{
			this.axis = axis;
			this.angle = angle;
		}
		
		public RotationTrailSegment(AxisXYZ axis, AngleUV angle, TrailDefinition definition) : base(definition)
		{
			this.axis = axis;
			this.angle = angle;
		}
		
		public override object MemberwiseClone()
		{
			// The copy shares axis, angle and parent, and carries over visibility.
			RotationTrailSegment ret = new RotationTrailSegment(this.axis, this.angle, this.getParent());
			ret.setVisible(this.isVisible());

			return ret;
		}
		
		public virtual AngleUV getAngle()
		{
			return this.angle;
		}
		
		public virtual AxisXYZ getAxis()
		{
			return this.axis;
		}
		
		public override FigureXYZ getFigure()
		{
			return null;
		}
		
		public override FigureUV getProjectedFigure(PlaneXYZ projectionPlane)
		{
			return null;
		}
		
		public override TransformXYZ getTransform()
		{
			return TransformXYZ.newRotationAboutAxis(this.angle, this.axis);
		}
		/// <summary>
		/// Scaling has no effect on this segment.
		/// </summary>
		public override void scale(double inputScale)
		{
		}
		
		public override PointXYZ setStartPoint(PointXYZ startPoint)
		{
			base.setStartPoint(startPoint);
			// Records the start point in the base class but returns no point.
			return null;
		}
	}
}
