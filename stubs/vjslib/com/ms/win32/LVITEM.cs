// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 LVITEM structure, an item of a
// list view, in its native layout.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class LVITEM
	{
		public int mask;

		public int iItem;

		public int iSubItem;

		public int state;

		public int stateMask;

		public int pszText;

		public int cchTextMax;

		public int iImage;

		public int lParam;

		public int iIndent;
	}
}
