// Stand-in for WFC (com.ms.wfc.ui), written for this project: the style bits of Control.setStyle (the values of
// System.Windows.Forms.ControlStyles).
namespace com.ms.wfc.ui
{
	public sealed class ControlStyle
	{
		public const int USERPAINT = 0x2;

		public const int OPAQUE = 0x4;
	}
}
