// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Left or right alignment (System.Windows.Forms.HorizontalAlignment's values).</summary>
	public class LeftRightAlignment : global::com.ms.wfc.core.Enum
	{
		public const int LEFT = 0;

		public const int RIGHT = 1;

		public const int CENTER = 2;

		public static bool valid(int value)
		{
			return value >= LEFT && value <= CENTER;
		}
	}
}
