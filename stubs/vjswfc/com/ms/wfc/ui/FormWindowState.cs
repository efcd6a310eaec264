// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A form's window state (System.Windows.Forms.FormWindowState's values).</summary>
	public class FormWindowState : global::com.ms.wfc.core.Enum
	{
		public const int NORMAL = 0;

		public const int MINIMIZED = 1;

		public const int MAXIMIZED = 2;
	}
}
