// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A list view's column headers (System.Windows.Forms.ColumnHeaderStyle's values).</summary>
	public class ColumnHeaderStyle : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int NONCLICKABLE = 1;

		public const int NON_CLICKABLE = NONCLICKABLE;

		public const int CLICKABLE = 2;
	}
}
