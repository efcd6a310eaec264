using System.ComponentModel;

namespace ValreVo
{
	[Description("How imported faces are processed")]
	public enum ADFaceProcessingType
	{
		adFaceProcessingStitch = 0,
		adFaceProcessingHeal = 1
	}
}
