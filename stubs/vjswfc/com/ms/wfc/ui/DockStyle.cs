// Stand-in for WFC (com.ms.wfc.ui), written for this project: where a control docks in its parent
// (the values of System.Windows.Forms.DockStyle).
namespace com.ms.wfc.ui
{
	public class DockStyle : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;
		public const int TOP = 1;
		public const int BOTTOM = 2;
		public const int LEFT = 3;
		public const int RIGHT = 4;
		public const int FILL = 5;

		public static bool valid(int value)
		{
			return value >= NONE && value <= FILL;
		}
	}
}
