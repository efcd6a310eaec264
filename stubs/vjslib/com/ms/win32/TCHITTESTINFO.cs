// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 TCHITTESTINFO structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class TCHITTESTINFO
	{
		public int pt_x;

		public int pt_y;

		public int flags;
	}
}
