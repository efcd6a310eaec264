// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 ABC structure (a
// glyph's leading space, black box and trailing space, in logical units).
namespace com.ms.win32
{
	public class ABC
	{
		public int abcA;

		public int abcB;

		public int abcC;
	}
}
