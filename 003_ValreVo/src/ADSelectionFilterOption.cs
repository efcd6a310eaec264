using System.ComponentModel;

namespace ValreVo
{
	[Description("What a selection filter lets through")]
	public enum ADSelectionFilterOption
	{
	}
}
