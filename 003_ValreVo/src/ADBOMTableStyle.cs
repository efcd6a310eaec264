using System.ComponentModel;

namespace ValreVo
{
	[Description("Style of a BOM table")]
	public enum ADBOMTableStyle
	{
	}
}
