// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NOTIFYICONDATA structure, an
// icon in the tray as Shell32.Shell_NotifyIcon takes it.
namespace com.ms.win32
{
	public class NOTIFYICONDATA
	{
		public int cbSize;

		public int hWnd;

		public int uID;

		public int uFlags;

		public int uCallbackMessage;

		public int hIcon;

		public string szTip;
	}
}
