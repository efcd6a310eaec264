// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMDATETIMEFORMATQUERY structure (the largest size a callback field of a date and time picker's format takes).
namespace com.ms.win32
{
	public class NMDATETIMEFORMATQUERY
	{
		public NMHDR nmhdr;

		public string pszFormat;

		public SIZE szMax;
	}
}
