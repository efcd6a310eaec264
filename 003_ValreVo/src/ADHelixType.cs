using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a helix")]
	public enum ADHelixType
	{
		AD_HELIX_TAPERED = 1,
		AD_HELIX_TAPERED_RATIO = 2,
		AD_HELIX_VARIABLE_PITCH = 3
	}
}
