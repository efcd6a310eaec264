// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SYSTEMTIME structure.
namespace com.ms.win32
{
	public class SYSTEMTIME
	{
		public short wYear;
		public short wMonth;
		public short wDayOfWeek;
		public short wDay;
		public short wHour;
		public short wMinute;
		public short wSecond;
		public short wMilliseconds;
	}
}
