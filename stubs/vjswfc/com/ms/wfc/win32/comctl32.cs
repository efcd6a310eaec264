// Stand-in for WFC (com.ms.wfc.win32), written for this project: the common controls library. The
// controls here are System.Windows.Forms' own, so there are no window classes to register.
namespace com.ms.wfc.win32
{
	public class comctl32
	{
		public static void InitCommonControls()
		{
		}

		public static bool InitCommonControlsEx(global::com.ms.win32.INITCOMMONCONTROLSEX icc)
		{
			return true;
		}
	}
}
