// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font's weight, as Win32 numbers it.
namespace com.ms.wfc.ui
{
	public class FontWeight : global::com.ms.wfc.core.Enum
	{
		public const int DONTCARE = 0;
		public const int THIN = 100;
		public const int LIGHT = 300;
		public const int NORMAL = 400;
		public const int REGULAR = 400;
		public const int MEDIUM = 500;
		public const int BOLD = 700;
	}
}
