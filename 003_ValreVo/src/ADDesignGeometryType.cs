using System.ComponentModel;

namespace ValreVo
{
	[Description("How a design axis, plane or point is defined")]
	public enum ADDesignGeometryType
	{
		AD_UNKNOWN_GEOMETRY = -1,
		ADDesignPointUnknown = AD_UNKNOWN_GEOMETRY,
		AD_PRIMARY_AXIS = 0,
		AD_AXIS_THROUGH_TWO_POINTS = 1,
		AD_AXIS_OF_REVOLVED_FACE = 2,
		AD_AXIS_AT_PLANE_INTERSECTION = 3,
		AD_AXIS_ALONG_EDGE = 4,
		AD_AXIS_THROUGH_POINT_NORMAL_TO_PLANE = 5,
		AD_AXIS_PROJECTED_ON_PLANE = 6,
		AD_AXIS_OF_CYLINDER_FACE = 7,
		AD_AXIS_ALONG_SKETCH_LINE = 8,
		AD_AXIS_THROUGH_TWO_SKETCH_POINTS = 9,
		AD_AXIS_THROUGH_SKETCH_POINT_NORMAL = 10,
		enumADDesignBasePlane = 11,
		enumADDesignThreePointPlane = 12,
		enumADDesignOffsetPlane = 13,
		enumADDesignAxisAnglePlane = 14,
		enumADDesignTwoAxesPlane = 15,
		enumADDesignOffsetPointPlane = 16,
		enumADDesignPointAxisPlane = 17,
		enumADDesignTangentPlane = 18,
		enumADDesignTangentSlopePlane = 19,
		enumADDesignCatalogFeaturePlane = 20,
		enumADDesignEdgeEndPlane = 21,
		ADDesignPrimaryPoint = 22,
		ADDesignPoint = 23,
		ADDesignCenterPointAtEdge = 24,
		ADDesignOffsetOrthogonalPoint = 25,
		ADDesignToroidIntersectionPoint = 26,
		ADDesignAxesIntersectionPoint = 27,
		ADDesignMidRatioPoint = 28,
		ADDesignThreePlaneIntersectionPoint = 29,
		ADDesignPlaneAxisIntersectionPoint = 30,
		ADDesignPointAtEdgeLocation = 31,
		ADDesignPointAtEdgeParameter = 32,
		ADDesignPlaneProjectedPoint = 33,
		ADDesignPointSketchPoint = 34,
		ADDesignTwoFigureSketchPoint = 35
	}
}
