// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 DOCINFO structure, naming a
// print job for StartDoc.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DOCINFO
	{
		public int cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(DOCINFO));

		public string lpszDocName;

		public string lpszOutput;

		public string lpszDatatype;

		public int fwType;
	}
}
