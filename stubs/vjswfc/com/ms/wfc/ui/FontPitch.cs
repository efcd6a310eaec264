// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font's pitch, as Win32 numbers it.
namespace com.ms.wfc.ui
{
	public class FontPitch : global::com.ms.wfc.core.Enum
	{
		public const int DEFAULT = 0;
		public const int FIXED = 1;
		public const int VARIABLE = 2;
	}
}
