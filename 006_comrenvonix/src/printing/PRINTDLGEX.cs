using System;
using System.Runtime.InteropServices;

namespace com.renvonix.printing
{
	/// <summary>
	/// The Win32 PRINTDLGEX structure that PrintDialogEx passes to PrintDlgEx, in its native layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class PRINTDLGEX
	{
		public int lStructSize;
		public IntPtr hwndOwner;
		public IntPtr hDevMode;
		public IntPtr hDevNames;
		public IntPtr hDC;
		public int Flags;
		public int Flags2;
		public int ExclusionFlags;
		public int nPageRanges;
		public int nMaxPageRanges;
		public IntPtr lpPageRanges;
		public int nMinPage;
		public int nMaxPage;
		public int nCopies;
		public IntPtr hInstance;
		public string lpPrintTemplateName;
		public IntPtr lpCallback;
		public int nPropertyPages;
		public IntPtr lphPropertyPages;
		public int nStartPage;
		public int dwResultAction;
	}
}
