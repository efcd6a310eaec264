// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font's character set, as Win32 numbers it.
namespace com.ms.wfc.ui
{
	public class CharacterSet : global::com.ms.wfc.core.Enum
	{
		public const int ANSI = 0;
		public const int DEFAULT = 1;
		public const int SYMBOL = 2;
	}
}
