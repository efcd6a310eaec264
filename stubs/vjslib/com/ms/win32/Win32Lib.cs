// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 macros.
namespace com.ms.win32
{
	public class Win32Lib
	{
		/// <summary>The low and high words packed into one value.</summary>
		public static int MAKEWPARAM(int low, int high)
		{
			return (low & 0xFFFF) | (high << 16);
		}
	}
}
