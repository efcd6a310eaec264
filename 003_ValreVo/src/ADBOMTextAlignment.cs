using System.ComponentModel;

namespace ValreVo
{
	[Description("Text alignment in a BOM column")]
	public enum ADBOMTextAlignment
	{
	}
}
