// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NUMBERFMT structure.
namespace com.ms.win32
{
	public class NUMBERFMT
	{
		public int NumDigits;
		public int LeadingZero;
		public int Grouping;
		public string lpDecimalSep;
		public string lpThousandSep;
		public int NegativeOrder;
	}
}
