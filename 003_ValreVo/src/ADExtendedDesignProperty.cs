using System.ComponentModel;

namespace ValreVo
{
	[Description("Extended design property, by its index")]
	public enum ADExtendedDesignProperty
	{
	}
}
