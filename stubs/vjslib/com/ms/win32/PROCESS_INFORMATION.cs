// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 PROCESS_INFORMATION structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class PROCESS_INFORMATION
	{
		public int hProcess;
		public int hThread;
		public int dwProcessId;
		public int dwThreadId;
	}
}
