using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a topology object")]
	public enum ADTopologyType
	{
		ADSolidType = 0,
		adTopoLump = 1,
		ADShellTopologyType = 2,
		ADTopologyTypeSurface = 3,
		adTopoLoop = 4,
		COEDGE = 5,
		AD_EDGE = 6,
		AD_TOPOLOGY_TYPE_VERTEX = 7
	}
}
