// Stand-in for WFC (com.ms.wfc.ui), written for this project: the style bits of a font
// (System.Drawing.FontStyle's values), as constants and as J#'s property getters.
namespace com.ms.wfc.ui
{
	public class FontStyle : global::com.ms.wfc.core.Enum
	{
		public const int REGULAR = 0;
		public const int NORMAL = 0;
		public const int BOLD = 1;
		public const int ITALIC = 2;
		public const int UNDERLINE = 4;
		public static int get_Regular() => REGULAR;

		public static int get_Underline() => UNDERLINE;
	}
}
