using System.ComponentModel;

namespace ValreVo
{
	[Description("How an edge chamfer is sized")]
	public enum ADEdgeChamferType
	{
		AD_EQUAL_DISTANCE = 0,
		AD_DISTANCE_DISTANCE = 1,
		AD_DISTANCE_ANGLE = 2
	}
}
