// Stand-in for WFC (com.ms.wfc.ui), written for this project: the unit of a font's size.
namespace com.ms.wfc.ui
{
	public class FontSize : global::com.ms.wfc.core.Enum
	{
		public const int PIXELS = 2;
		public const int POINTS = 8;
	}
}
