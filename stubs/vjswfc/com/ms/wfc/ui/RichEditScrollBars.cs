// Stand-in for WFC (com.ms.wfc.ui), written for this project: which scroll bars show, when needed or
// (FORCED_, bit 4) always.
namespace com.ms.wfc.ui
{
	public class RichEditScrollBars : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;
		public const int HORIZONTAL = 1;
		public const int VERTICAL = 2;
		public const int BOTH = 3;
		public const int FORCED_BOTH = 7;

		public static bool valid(int value)
		{
			return value >= NONE && value <= FORCED_BOTH && value != 4;
		}
	}
}
