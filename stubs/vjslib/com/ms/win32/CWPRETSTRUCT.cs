// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 CWPRETSTRUCT structure
// (a message a window procedure has handled, as a WH_CALLWNDPROCRET hook gets it).
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class CWPRETSTRUCT
	{
		public int lResult;

		public int lParam;

		public int wParam;

		public int message;

		public int hwnd;
	}
}
