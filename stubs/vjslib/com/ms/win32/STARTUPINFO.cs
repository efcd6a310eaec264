// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 STARTUPINFO structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class STARTUPINFO
	{
		public int cb = System.Runtime.InteropServices.Marshal.SizeOf(typeof(STARTUPINFO));
		public string lpReserved;
		public string lpDesktop;
		public string lpTitle;
		public int dwX;
		public int dwY;
		public int dwXSize;
		public int dwYSize;
		public int dwXCountChars;
		public int dwYCountChars;
		public int dwFillAttribute;
		public int dwFlags;
		public short wShowWindow;
		public short cbReserved2;
		public int lpReserved2;
		public int hStdInput;
		public int hStdOutput;
		public int hStdError;
	}
}
