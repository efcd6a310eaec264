// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A list view's view (System.Windows.Forms.View's values; REPORT is the details view).</summary>
	public class View : global::com.ms.wfc.core.Enum
	{
		public const int DETAILS = 1;

		public const int REPORT = DETAILS;

		public const int DETAIL = DETAILS;

		public const int LIST = 3;
	}
}
