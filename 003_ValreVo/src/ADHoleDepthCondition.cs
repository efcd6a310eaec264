using System.ComponentModel;

namespace ValreVo
{
	[Description("Depth condition of a hole")]
	public enum ADHoleDepthCondition
	{
		HOLE_UNKNOWN_DEPTHCONDITION = -1,
		AD_BLIND = 0,
		AD_THROUGH_ALL = 1,
		AD_TO_GEOMETRY = 2,
		HOLE_BLIND_DEPTHCONDITION = AD_BLIND,
		HOLE_THROUGH_ALL_DEPTHCONDITION = AD_THROUGH_ALL,
		HOLE_MATING_SURFACE_DEPTHCONDITION = AD_TO_GEOMETRY
	}
}
