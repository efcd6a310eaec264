// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMDATETIMECHANGE structure (a date and time picker's new value).
namespace com.ms.win32
{
	public class NMDATETIMECHANGE
	{
		public NMHDR nmhdr;

		public int dwFlags;

		public SYSTEMTIME st;
	}
}
