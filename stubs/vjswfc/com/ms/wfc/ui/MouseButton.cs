// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Mouse buttons (System.Windows.Forms.MouseButtons' values).</summary>
	public class MouseButton : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int LEFT = 0x100000;

		public const int RIGHT = 0x200000;

		public const int MIDDLE = 0x400000;
	}
}
