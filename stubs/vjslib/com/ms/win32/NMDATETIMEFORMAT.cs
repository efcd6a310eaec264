// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMDATETIMEFORMAT structure (a callback field of a date and time picker's format, to be filled in).
namespace com.ms.win32
{
	public class NMDATETIMEFORMAT
	{
		public NMHDR nmhdr;

		public string pszFormat;

		public SYSTEMTIME st;

		public string pszDisplay;
	}
}
