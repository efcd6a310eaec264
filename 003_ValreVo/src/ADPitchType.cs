using System.ComponentModel;

namespace ValreVo
{
	[Description("Pitch rule of a helix")]
	public enum ADPitchType
	{
		AD_PITCH_END_RATIO = 1,
		AD_PITCH_END = 2
	}
}
