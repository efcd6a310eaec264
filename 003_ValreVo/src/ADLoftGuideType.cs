using System.ComponentModel;

namespace ValreVo
{
	[Description("How a loft is guided")]
	public enum ADLoftGuideType
	{
		adLGT_Unknown = -1,
		adLGT_UseTree = 0,
		adLGT_Guide_Curve = 1,
		adLGT_Direction_Vector = 2
	}
}
