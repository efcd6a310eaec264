// Stand-in for WFC (com.ms.wfc.ui), written for this project: how a list view lines up its icons
// (System.Windows.Forms.ListViewAlignment's values).
namespace com.ms.wfc.ui
{
	public class ListViewAlignment : global::com.ms.wfc.core.Enum
	{
		public const int DEFAULT = 0;

		public const int LEFT = 1;

		public const int TOP = 2;
	}
}
