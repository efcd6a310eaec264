using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a parameter")]
	public enum ADParameterType
	{
		ADParameterTypeLinear = 0,
		DISTANCE = ADParameterTypeLinear,
		ADParameterTypeAngular = 1,
		ANGLE = ADParameterTypeAngular,
		ADParameterTypeInteger = 2,
		INTEGER = ADParameterTypeInteger,
		ADParameterTypeRational = 3,
		SCALE = ADParameterTypeRational
	}
}
