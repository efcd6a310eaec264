// Stand-in for WFC (com.ms.wfc.ui), written for this project: how the tabs of a TabControl are drawn.
namespace com.ms.wfc.ui
{
	public sealed class TabDrawMode
	{
		public const int NORMAL = 0;

		public const int OWNERDRAW_FIXED = 1;
	}
}
