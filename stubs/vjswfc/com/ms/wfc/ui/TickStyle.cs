// Stand-in for WFC (com.ms.wfc.ui), written for this project: where a TrackBar draws its ticks (the values of
// System.Windows.Forms.TickStyle, which TrackBar.setTickStyle takes).
namespace com.ms.wfc.ui
{
	public sealed class TickStyle
	{
		public const int NONE = 0;

		public const int BOTTOMRIGHT = 2;

		public const int BOTH = 3;
	}
}
