// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Which scroll bars a text box shows (System.Windows.Forms.ScrollBars' values).</summary>
	public class ScrollBars : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int HORIZONTAL = 1;

		public const int VERTICAL = 2;

		public const int BOTH = 3;
	}
}
