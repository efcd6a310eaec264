// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 POINT structure.
namespace com.ms.win32
{
	public class POINT
	{
		public int x;

		public int y;

		public POINT()
		{
		}
	}
}
