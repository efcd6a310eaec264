// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Where a form first shows (System.Windows.Forms.FormStartPosition's values).</summary>
	public class FormStartPosition : global::com.ms.wfc.core.Enum
	{
		public const int MANUAL = 0;

		public const int CENTER_SCREEN = 1;
	}
}
