// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 GCP_RESULTS structure
// that GetCharacterPlacement fills (lpDx points to nGlyphs 4-byte widths in memory from DllLib).
namespace com.ms.win32
{
	public class GCP_RESULTS
	{
		public int lStructSize;

		public int lpOutString;

		public int lpOrder;

		public int lpDx;

		public int lpCaretPos;

		public int lpClass;

		public int lpGlyphs;

		public int nGlyphs;

		public int nMaxFit;
	}
}
