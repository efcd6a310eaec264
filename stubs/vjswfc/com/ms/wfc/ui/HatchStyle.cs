// Stand-in for WFC (com.ms.wfc.ui), written for this project: the patterns of a hatch brush
// (System.Drawing.Drawing2D.HatchStyle's values).
namespace com.ms.wfc.ui
{
	public class HatchStyle : global::com.ms.wfc.core.Enum
	{
		public const int PERCENT10 = (int)System.Drawing.Drawing2D.HatchStyle.Percent10;
	}
}
