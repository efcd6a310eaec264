// Stand-in for WFC (com.ms.wfc.app), written for this project: system metrics from System.Windows.Forms.SystemInformation.
namespace com.ms.wfc.app
{
	public class SystemInformation
	{
		public static int getMouseWheelScrollLines()
		{
			return System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
		}

		public static int getVertScrollBarWidth()
		{
			return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
		}

		public static int getHorizScrollBarHeight()
		{
			return System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
		}
	}
}
