using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a curve, surface or sketch figure")]
	public enum ADGeometryType
	{
		ADGeometryType_Line = 0,
		igeometryLine2d = ADGeometryType_Line,
		GT_Renvonix_3DSketchFigure_Line = ADGeometryType_Line,
		CIRCLE = 1,
		AD_CIRCLE = CIRCLE,
		adGeomCircle = CIRCLE,
		ADGeometryCircleType = CIRCLE,
		CIRCULAR_ARC = 2,
		AD_CIRCULAR_ARC = CIRCULAR_ARC,
		igeometryCircularArc2d = CIRCULAR_ARC,
		ADGeometryCircularArcType = CIRCULAR_ARC,
		ADGeometryBSplineCurveType = 3,
		adGeomBSpline = ADGeometryBSplineCurveType,
		GT_Renvonix_3DSketchFigure_Bspline = ADGeometryBSplineCurveType,
		AD_ELLIPSE = 4,
		igeometryEllipse2d = AD_ELLIPSE,
		ADGeometryEllipseType = AD_ELLIPSE,
		AD_GEOM_ELLIPSE_CURVE = 5,
		igeometryEllipticalArc2d = AD_GEOM_ELLIPSE_CURVE,
		ADGeometryEllipticArcType = AD_GEOM_ELLIPSE_CURVE,
		AD_Plane = 6,
		CONICAL_SURFACE = 7,
		ADToroidalSurfaceType = 9,
		adBsplineSurface = 11,
		igeometryPoint2d = 12,
		GT_Renvonix_3DSketchFigure_Point = igeometryPoint2d
	}
}
