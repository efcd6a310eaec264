/*
 * Supplies an elliptical arc's angles and end points to the elliptical figure converter. When
 * isRightHandRule is false, the start and end angles are swapped, but the points are returned as
 * stored.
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
	An <code> EllipticalArcConverter </code> object represents an object that converts
	<code>EllipticalFigureUV</code> objects to several AutoCAD entities.
	*/
	public sealed class EllipticalArcConverter : EllipticalFigureConverter
	{
		/**
		Constructs an <code>EllipticalArcConverter</code> object.
		*/
		public EllipticalArcConverter() : base(5, Class.FromType(typeof(EllipticalArcUV)))
		{
		}

		/** @see com.renvonix.dwg.EllipticalFigureConverter#getStartAngle(EllipticalFigureUV)*/
		public sealed override double getStartAngle(EllipticalFigureUV source)
		{
			EllipticalArcUV arc = (EllipticalArcUV) source;
			// For example, a non-right-hand-rule arc from 1.0 to 0.2 radians reports 0.2 here and
			// 1.0 from getEndAngle.
			return (arc.isRightHandRule()) ? arc.getStartAngle().radians : arc.getEndAngle().radians;
		}

		/** @see com.renvonix.dwg.EllipticalFigureConverter#getStartPoint(EllipticalFigureUV)*/
		public sealed override PointUV getStartPoint(EllipticalFigureUV source)
		{
			EllipticalArcUV arc = (EllipticalArcUV) source;
			return arc.getStart();
		}

		/** @see com.renvonix.dwg.EllipticalFigureConverter#getEndAngle(EllipticalFigureUV)*/
		public sealed override double getEndAngle(EllipticalFigureUV source)
		{
			EllipticalArcUV arc = (EllipticalArcUV) source;
			// Mirrors getStartAngle, so the two methods return the arc's two angles ordered by
			// isRightHandRule.
			return (arc.isRightHandRule()) ? arc.getEndAngle().radians : arc.getStartAngle().radians;
		}

		/** @see com.renvonix.dwg.EllipticalFigureConverter#getEndPoint(EllipticalFigureUV)*/
		public sealed override PointUV getEndPoint(EllipticalFigureUV source)
		{
			EllipticalArcUV arc = (EllipticalArcUV) source;
			return arc.getEnd();
		}
	}
}
