// Stand-in for the J# runtime (com.ms.win32), written for this project: what ShellExecuteEx runs.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class SHELLEXECUTEINFO
	{
		public int cbSize;
		public int fMask;
		public int hwnd;
		public string lpVerb;
		public string lpFile;
		public string lpParameters;
		public string lpDirectory;
		public int nShow;
		public int hInstApp;
		public int lpIDList;
		public string lpClass;
		public int hkeyClass;
		public int dwHotKey;
		public int hIcon;
		public int hProcess;
	}
}
