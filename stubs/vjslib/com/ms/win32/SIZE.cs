// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SIZE structure.
namespace com.ms.win32
{
	public class SIZE
	{
		public int cx;

		public int cy;
	}
}
