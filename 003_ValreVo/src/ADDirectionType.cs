using System.ComponentModel;

namespace ValreVo
{
	[Description("Direction of a feature")]
	public enum ADDirectionType
	{
		AD_ALONG_NORMAL = 0,
		AD_ALONG_EDGE = 1,
		AD_ALONG_AXIS = 2,
		ADDirectionTypeTopology = AD_ALONG_EDGE,
		ADDirectionTypeAxis = AD_ALONG_AXIS
	}
}
