// Stand-in for the J# runtime (com.ms.win32), written for this project: the common print dialog. There is no
// printer (nor Windows' print spooler) here, so PrintDlg fails as Windows does without one: false, with
// CommDlgExtendedError giving PDERR_NODEFAULTPRN.
namespace com.ms.win32
{
	public class Comdlg32
	{
		public const int PDERR_NODEFAULTPRN = 0x1008;

		public const int PD_NOSELECTION = 0x00000004;

		public const int PD_NOPAGENUMS = Constants.PD_NOPAGENUMS;

		public const int PD_COLLATE = Constants.PD_COLLATE;

		public const int PD_RETURNDC = Constants.PD_RETURNDC;

		public const int PD_RETURNDEFAULT = 0x00000400;

		private static int lastError;

		public static bool PrintDlg(PRINTDLG printDlg)
		{
			lastError = PDERR_NODEFAULTPRN;
			return false;
		}

		public static int CommDlgExtendedError()
		{
			return lastError;
		}
	}
}
