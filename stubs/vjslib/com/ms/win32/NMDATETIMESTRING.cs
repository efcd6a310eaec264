// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMDATETIMESTRING structure (text the user typed into a date and time picker).
namespace com.ms.win32
{
	public class NMDATETIMESTRING
	{
		public NMHDR nmhdr;

		public string pszUserString;

		public SYSTEMTIME st;

		public int dwFlags;
	}
}
