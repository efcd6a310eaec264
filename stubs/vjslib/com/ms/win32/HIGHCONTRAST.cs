// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 HIGHCONTRAST structure.
namespace com.ms.win32
{
	public class HIGHCONTRAST
	{
		/// <summary>The high contrast scheme is on.</summary>
		public const int HCF_HIGHCONTRASTON = 0x1;

		public int cbSize = 12;

		public int dwFlags;

		public string lpszDefaultScheme;
	}
}
