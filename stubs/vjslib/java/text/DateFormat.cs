// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.DateFormat: date/time styles and factory; the work is done by SimpleDateFormat.</summary>
	[global::System.Serializable]
	public abstract class DateFormat : Format
	{
		public const int FULL = 0, LONG = 1, MEDIUM = 2, SHORT = 3, DEFAULT = MEDIUM;

		protected java.util.TimeZone timeZone = java.util.TimeZone.getDefault();

		public abstract string format(java.util.Date date);

		public abstract java.util.Date parse(string source);

		public override string format(object obj)
		{
			if (obj is java.util.Date)
			{
				return format((java.util.Date)obj);
			}
			if (obj is java.lang.Number)
			{
				return format(new java.util.Date(((java.lang.Number)obj).longValue()));
			}
			throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
		}

		private static string datePattern(int style)
		{
			switch (style)
			{
				case FULL: return "EEEE, MMMM d, yyyy";
				case LONG: return "MMMM d, yyyy";
				case MEDIUM: return "MMM d, yyyy";
				default: return "M/d/yy";
			}
		}

		private static string timePattern(int style)
		{
			switch (style)
			{
				case FULL: case LONG: return "h:mm:ss a z";
				case MEDIUM: return "h:mm:ss a";
				default: return "h:mm a";
			}
		}

		public static DateFormat getInstance() => getDateTimeInstance(SHORT, SHORT);

		public static DateFormat getDateInstance(int style) => new SimpleDateFormat(datePattern(style));

		public static DateFormat getTimeInstance(int style) => new SimpleDateFormat(timePattern(style));

		public static DateFormat getDateTimeInstance(int dateStyle, int timeStyle) => new SimpleDateFormat(datePattern(dateStyle) + " " + timePattern(timeStyle));

		public static DateFormat getDateTimeInstance(int dateStyle, int timeStyle, java.util.Locale locale) => getDateTimeInstance(dateStyle, timeStyle);

		public virtual void setTimeZone(java.util.TimeZone zone) => timeZone = zone;

		public virtual java.util.TimeZone getTimeZone() => timeZone;
	}
}
