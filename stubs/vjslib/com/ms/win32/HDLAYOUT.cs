// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 HDLAYOUT structure, which a
// header control fills with its place (pointers to a RECT and a WINDOWPOS).
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class HDLAYOUT
	{
		public int prc;

		public int pwpos;
	}
}
