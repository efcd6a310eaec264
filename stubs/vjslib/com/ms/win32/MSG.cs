// Stand-in for the J# runtime (com.ms.win32), written for this project: a thread message as GetMessage fills it.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class MSG
	{
		public int hwnd;
		public int message;
		public int wParam;
		public int lParam;
		public int time;
		public int ptx;
		public int pty;
	}
}
