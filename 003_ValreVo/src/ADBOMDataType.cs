using System.ComponentModel;

namespace ValreVo
{
	[Description("Data type of a BOM column")]
	public enum ADBOMDataType
	{
	}
}
