// Stand-in for WFC (com.ms.wfc.app), written for this project: system metrics from System.Windows.Forms.SystemInformation.
namespace com.ms.wfc.app
{
	public class SystemInformation
	{
		private static global::com.ms.wfc.ui.Point point(System.Drawing.Size s)
		{
			return new global::com.ms.wfc.ui.Point(s.Width, s.Height);
		}

		public static global::com.ms.wfc.ui.Point getPrimaryMonitorSize() => point(System.Windows.Forms.SystemInformation.PrimaryMonitorSize);

		public static global::com.ms.wfc.ui.Point getPrimaryMonitorMaximizedWindowSize() => point(System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize);

		public static global::com.ms.wfc.ui.Point getMaxWindowTrackSize() => point(System.Windows.Forms.SystemInformation.MaxWindowTrackSize);

		public static global::com.ms.wfc.ui.Point getSmallIconSize() => point(System.Windows.Forms.SystemInformation.SmallIconSize);

		public static global::com.ms.wfc.ui.Point getFrameBorderSize() => point(System.Windows.Forms.SystemInformation.FrameBorderSize);

		public static global::com.ms.wfc.ui.Point getFixedFrameBorderSize() => point(System.Windows.Forms.SystemInformation.FixedFrameBorderSize);

		public static global::com.ms.wfc.ui.Rectangle getVirtualScreen()
		{
			System.Drawing.Rectangle r = System.Windows.Forms.SystemInformation.VirtualScreen;
			return new global::com.ms.wfc.ui.Rectangle(r.X, r.Y, r.Width, r.Height);
		}

		public static int getMonitorCount() => System.Windows.Forms.SystemInformation.MonitorCount;

		public static bool getMonitorsSameDisplayFormat() => System.Windows.Forms.SystemInformation.MonitorsSameDisplayFormat;

		public static bool getNetwork() => System.Windows.Forms.SystemInformation.Network;

		public static bool getNativeMouseWheelSupport() => System.Windows.Forms.SystemInformation.NativeMouseWheelSupport;

		public static int getMenuHeight() => System.Windows.Forms.SystemInformation.MenuHeight;

		public static string getUserName() => System.Environment.UserName;

		public static string getComputerName() => System.Environment.MachineName;

		public static global::com.ms.wfc.ui.Point get3DBorderSize()
		{
			System.Drawing.Size s = System.Windows.Forms.SystemInformation.Border3DSize;
			return new global::com.ms.wfc.ui.Point(s.Width, s.Height);
		}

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
