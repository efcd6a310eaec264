namespace com.renvonix.utils
{
	/// <summary>
	/// Conversions that constant initializers use to turn literal text into their values.
	/// </summary>
	public sealed class Globals
	{
		private Globals()
		{
		}

		public static string toStringStatic(string text)
		{
			return text;
		}

		public static int toInteger(string text)
		{
			return int.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
