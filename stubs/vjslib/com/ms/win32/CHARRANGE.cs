// Stand-in for the J# runtime (com.ms.win32), written for this project: the rich edit CHARRANGE structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class CHARRANGE
	{
		public int cpMin;

		public int cpMax;
	}
}
