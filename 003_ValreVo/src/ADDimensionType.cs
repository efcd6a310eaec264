using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a dimension")]
	public enum ADDimensionType
	{
		adLinear = 0,
		adDiameter = 1,
		adRadius = 2,
		adMajorRadius = 3,
		adMinorRadius = 4
	}
}
