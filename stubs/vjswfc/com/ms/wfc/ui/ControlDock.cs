// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Where a control docks in its parent (System.Windows.Forms.DockStyle's values).</summary>
	public class ControlDock : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int TOP = 1;

		public const int BOTTOM = 2;

		public const int LEFT = 3;

		public const int RIGHT = 4;

		public const int FILL = 5;
	}
}
