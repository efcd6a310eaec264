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
		/// <summary>
		/// Full ellipses are written as a closed sweep from parameter 0 to 2π, starting and ending
		/// at the major radius point.
		/// </summary>
		public EllipseConverter() : base(5, Class.FromType(typeof(EllipseUV)))
		{
		}

		public sealed override double getStartAngle(EllipticalFigureUV source)
		{
			double startAngle = 0;
			return startAngle;
		}

		public sealed override PointUV getStartPoint(EllipticalFigureUV source)
		{
			PointUV startPoint = source.getMajorRadiusPoint();
			return startPoint;
		}

		public sealed override double getEndAngle(EllipticalFigureUV source)
		{
			// 2π, one full turn, so the start and end points coincide.
			double endAngle = 6.283185307179586;
			return endAngle;
		}

		public sealed override PointUV getEndPoint(EllipticalFigureUV source)
		{
			PointUV endPoint = source.getMajorRadiusPoint();
			return endPoint;
		}
	}
}
