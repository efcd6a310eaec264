// Stand-in for the J# runtime (com.ms.win32), written for this project: the rich edit CHARFORMATA
// structure (character format, ANSI face name), in its native layout.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
	public class CHARFORMATA
	{
		public int cbSize;

		public int dwMask;

		public int dwEffects;

		public int yHeight;

		public int yOffset;

		public int crTextColor;

		public byte bCharSet;

		public byte bPitchAndFamily;

		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szFaceName;
	}
}
