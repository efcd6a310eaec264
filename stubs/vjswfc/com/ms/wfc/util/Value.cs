// Stand-in for WFC (com.ms.wfc.util), written for this project: formatting of a value with a format pattern.
namespace com.ms.wfc.util
{
	public class Value
	{
		/// <summary>The number with the given count of decimals, in the current culture.</summary>
		public static string formatNumber(double value, int decimals)
		{
			return formatNumber(value, decimals, 0);
		}

		/// <summary>As formatNumber(value, decimals); flag 16 groups the digits (1,234,567).</summary>
		public static string formatNumber(double value, int decimals, int flags)
		{
			return value.ToString(((flags & 16) != 0 ? "N" : "F") + decimals, System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>The value as text in the pattern (e.g. "0.00", "#,##0", "yyyy-MM-dd"); null gives "".</summary>
		public static string format(object value, string pattern)
		{
			if (value == null)
			{
				return "";
			}
			System.IFormattable f = value as System.IFormattable;
			if (f == null || pattern == null)
			{
				return value.ToString();
			}
			return f.ToString(pattern, System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
