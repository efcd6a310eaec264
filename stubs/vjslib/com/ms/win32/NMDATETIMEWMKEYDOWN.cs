// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMDATETIMEWMKEYDOWN structure (a key pressed in a callback field of a date and time picker).
namespace com.ms.win32
{
	public class NMDATETIMEWMKEYDOWN
	{
		public NMHDR nmhdr;

		public int nVirtKey;

		public string pszFormat;

		public SYSTEMTIME st;
	}
}
