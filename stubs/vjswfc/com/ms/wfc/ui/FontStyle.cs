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
		public const int STRIKEOUT = 8;

		public static int get_Regular() => REGULAR;

		public static int get_Bold() => BOLD;

		public static int get_Italic() => ITALIC;

		public static int get_Underline() => UNDERLINE;

		public static int get_Strikeout() => STRIKEOUT;
	}
}
