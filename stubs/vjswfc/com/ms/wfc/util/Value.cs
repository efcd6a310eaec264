// Stand-in for WFC (com.ms.wfc.util), written for this project: formatting of a value with a format pattern.
namespace com.ms.wfc.util
{
	public class Value
	{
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
