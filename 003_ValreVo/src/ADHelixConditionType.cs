using System.ComponentModel;

namespace ValreVo
{
	[Description("End condition of a helix")]
	public enum ADHelixConditionType
	{
		AD_HELIX_CONDITION_FLAT = 1
	}
}
