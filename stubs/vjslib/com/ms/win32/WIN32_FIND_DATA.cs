// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 WIN32_FIND_DATA structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class WIN32_FIND_DATA
	{
		public int dwFileAttributes;
		public int ftCreationTime_dwLowDateTime;
		public int ftCreationTime_dwHighDateTime;
		public int ftLastAccessTime_dwLowDateTime;
		public int ftLastAccessTime_dwHighDateTime;
		public int ftLastWriteTime_dwLowDateTime;
		public int ftLastWriteTime_dwHighDateTime;
		public int nFileSizeHigh;
		public int nFileSizeLow;
		public int dwReserved0;
		public int dwReserved1;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
		public string cFileName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 14)]
		public string cAlternateFileName;
	}
}
