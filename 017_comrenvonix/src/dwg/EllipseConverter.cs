/*
 * Describes a closed ellipse to the elliptical figure converter as one full turn, from 0 to 2π
 * radians. The turn starts and ends at the major-radius point, so the curve is closed.
 */
namespace com.renvonix.dwg
{
	using EllipseUV = com.renvonix.geometry.EllipseUV;
	using EllipticalArcUV = com.renvonix.geometry.EllipticalArcUV;
	using EllipticalFigureUV = com.renvonix.geometry.EllipticalFigureUV;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using Class = java.lang.Class;

	/**
	A <code> EllipseConverter </code> object represents an object that converts an EllipseUV object to several possible AutoCAD entities.
	*/
	public sealed class EllipseConverter : EllipticalFigureConverter
	{
		public EllipseConverter() : base(5, Class.FromType(typeof(EllipseUV)))
		{
		}

		public sealed override double getStartAngle(EllipticalFigureUV source)
		{
			return 0;
		}

		public sealed override PointUV getStartPoint(EllipticalFigureUV source)
		{
			return source.getMajorRadiusPoint();
		}

		public sealed override double getEndAngle(EllipticalFigureUV source)
		{
			// 2π, the end of one full turn starting from angle 0.
			return 6.283185307179586;
		}

		public sealed override PointUV getEndPoint(EllipticalFigureUV source)
		{
			return source.getMajorRadiusPoint();
		}
	}
}
