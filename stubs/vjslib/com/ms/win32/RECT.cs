// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 RECT structure.
namespace com.ms.win32
{
	public class RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;

		public RECT()
		{
		}

		public RECT(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
	}
}
