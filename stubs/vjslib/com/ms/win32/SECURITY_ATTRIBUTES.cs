// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SECURITY_ATTRIBUTES structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class SECURITY_ATTRIBUTES
	{
		public int nLength;
		public int lpSecurityDescriptor;
		public bool bInheritHandle;
	}
}
