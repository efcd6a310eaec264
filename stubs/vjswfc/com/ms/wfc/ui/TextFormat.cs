// Stand-in for WFC (com.ms.wfc.ui), written for this project: text drawing flags, the Win32 DT_ values.
namespace com.ms.wfc.ui
{
	public class TextFormat : global::com.ms.wfc.core.Enum
	{
		public const int DEFAULT = 0;
		public const int HORIZONTALCENTER = 1;
		public const int RIGHT = 2;
		public const int VERTICALCENTER = 4;
		public const int BOTTOM = 8;
		public const int WORDBREAK = 16;
		public const int SINGLELINE = 32;
		public const int NOPREFIX = 2048;
		public static bool valid(int value)
		{
			return (value & ~(1 | 2 | 4 | 8 | 16 | 32 | 64 | 256 | 2048 | 8192 | 16384 | 32768 | 262144)) == 0;
		}
	}
}
