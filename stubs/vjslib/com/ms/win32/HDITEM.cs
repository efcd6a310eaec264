// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 HDITEM structure, an item of a
// header control, in its native layout.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class HDITEM
	{
		public int mask;

		public int cxy;

		public string pszText;

		public int hbm;

		public int cchTextMax;

		public int fmt;

		public int lParam;

		public int iImage;

		public int iOrder;
	}
}
