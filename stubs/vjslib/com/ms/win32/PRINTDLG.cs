// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 PRINTDLG structure that
// Comdlg32.PrintDlg fills.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class PRINTDLG
	{
		public int lStructSize;
		public int hwndOwner;
		public int hDevMode;
		public int hDevNames;
		public int hDC;
		public int Flags;
		public short nFromPage;
		public short nToPage;
		public short nMinPage;
		public short nMaxPage;
		public short nCopies;
		public int hInstance;
		public int lCustData;
		public int lpfnPrintHook;
		public int lpfnSetupHook;
		public string lpPrintTemplateName;
		public string lpSetupTemplateName;
		public int hPrintTemplate;
		public int hSetupTemplate;
	}
}
