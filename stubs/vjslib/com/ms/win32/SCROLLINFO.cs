// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SCROLLINFO structure.
namespace com.ms.win32
{
	public class SCROLLINFO
	{
		public int cbSize = 28;

		public int fMask;

		public int nMin;

		public int nMax;

		public int nPage;

		public int nPos;

		public int nTrackPos;
	}
}
