/*
 * Formats numeric strings for the current user's locale through the Win32 GetNumberFormat call,
 * using the locale identifier (LCID) from Localizer. getUserFormat builds a NUMBERFMT from the
 * Localizer locale, and the overloads that take a digit count override only its number of
 * fractional digits. When the call fails, the input string is returned unchanged.
 */
namespace com.renvonix.utils
{
	using System;
	using com.renvonix.executive.locale;
	using com.ms.win32;
	
	public class NumberFormatter
	{
		public static System.String format(System.String value)
		{
			// A null format lets GetNumberFormat use the locale's own defaults.
			return format(value, null);
		}
		
		public static System.String format(System.String value, int fractionalDigits)
		{
			NUMBERFMT userFormat = getUserFormat();
			// getUserFormat builds a new NUMBERFMT on each call, so changing NumDigits here
			// affects only this call.
			userFormat.NumDigits = fractionalDigits;
			return format(value, userFormat);
		}

        public static System.String format(System.String value, NUMBERFMT format)
		{
            java.lang.StringBuffer buffer = new java.lang.StringBuffer(260);
            // The buffer capacity and the length passed are both 260 characters. GetNumberFormat
            // returns 0 on failure, which includes a result that does not fit.
            int res = Kernel32.GetNumberFormat(Localizer.getLocale().getLCID(), 0, value, format, buffer, 260);

		    return res != 0
		                 ? buffer.ToString()
		                 : value;
		}
		
		public static System.String formatAsDouble(double value, int fractionalDigits)
		{
			return format(java.lang.Double.toString(value), fractionalDigits);
		}
		
		public static System.String formatAsInt(System.String value)
		{
			return format(value, 0);
		}
		
		public static System.String formatAsInt(long value)
		{
			// With zero fractional digits and grouping 3, the value 1234567 formats as 1,234,567
			// when the thousands separator is a comma.
			return format(java.lang.Long.toString(value), 0);
		}
		
		public static NUMBERFMT getUserFormat()
		{
			com.ms.wfc.app.Locale userLocale = Localizer.getLocale();
			NUMBERFMT format = new NUMBERFMT();
			format.NumDigits = userLocale.getFractionalDigits();
			format.LeadingZero = userLocale.getLeadingZero()?1:0;
			format.Grouping = getGrouping();
			format.lpDecimalSep = userLocale.getDecimalSeparator();
			format.lpThousandSep = userLocale.getThousandSeparator();
			format.NegativeOrder = userLocale.getNegativeNumberMode();
			NUMBERFMT tempformat = format;
			NUMBERFMT format_1 = tempformat;
			tempformat = null;
			return format_1;
		}
		
		/// <summary>
		/// Maps the locale's grouping text, ignoring case, to a NUMBERFMT Grouping code. "3;0" or
		/// null gives 3, meaning groups of three. "3;2;0" gives 32, meaning three digits and then
		/// pairs, as in 12,34,567. Any other text gives 0, meaning no grouping.
		/// </summary>
		private static int getGrouping()
		{
			System.String decimalGrouping = Localizer.getLocale().getDecimalGrouping();
			int decimalGroup;
			if ((System.Object) decimalGrouping == null || decimalGrouping.ToLower().Equals(("3;0").ToLower()))
			{
				decimalGroup = 3;
			}
			else if (decimalGrouping.ToLower().Equals(("3;2;0").ToLower()))
			{
				decimalGroup = 32;
			}
		    else
			{
				decimalGroup = 0;
			}
			return decimalGroup;
		}

        public NumberFormatter()
        {
        }
	}

}
