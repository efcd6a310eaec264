// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font's family, as Win32 numbers it (FF_*).
namespace com.ms.wfc.ui
{
	public class FontFamily : global::com.ms.wfc.core.Enum
	{
		public const int DONTCARE = 0;
		public const int ROMAN = 16;
		public const int SWISS = 32;
		public const int MODERN = 48;
		public const int SCRIPT = 64;
		public const int DECORATIVE = 80;
	}
}
