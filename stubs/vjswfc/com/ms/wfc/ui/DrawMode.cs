// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Who draws a list's items (System.Windows.Forms.DrawMode's values).</summary>
	public class DrawMode : global::com.ms.wfc.core.Enum
	{
		public const int NORMAL = 0;

		public const int OWNERDRAWFIXED = 1;

		public const int OWNER_DRAW_FIXED = OWNERDRAWFIXED;
	}
}
