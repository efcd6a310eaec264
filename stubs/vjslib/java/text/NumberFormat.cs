// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.text
{
	/// <summary>java.text.NumberFormat: grouping and fraction digits; the work is done by DecimalFormat.</summary>
	[global::System.Serializable]
	public abstract class NumberFormat : Format
	{
		protected int maximumFractionDigits = 3;

		protected int minimumFractionDigits;

		protected int minimumIntegerDigits = 1;

		protected bool groupingUsed = true;

		protected bool parseIntegerOnly;

		public static NumberFormat getInstance() => new DecimalFormat();

		public static NumberFormat getNumberInstance() => new DecimalFormat();

		public static NumberFormat getInstance(java.util.Locale locale) => new DecimalFormat();

		public static NumberFormat getIntegerInstance()
		{
			DecimalFormat f = new DecimalFormat();
			f.setMaximumFractionDigits(0);
			f.setParseIntegerOnly(true);
			return f;
		}

		public abstract string format(double number);

		public virtual string format(long number) => format((double)number);

		public override string format(object obj)
		{
			if (obj is java.lang.Number)
			{
				return obj is java.lang.Long || obj is java.lang.Integer ? format(((java.lang.Number)obj).longValue()) : format(((java.lang.Number)obj).doubleValue());
			}
			if (obj is global::System.IConvertible)
			{
				return format(global::System.Convert.ToDouble(obj, global::System.Globalization.CultureInfo.InvariantCulture));
			}
			throw new java.lang.IllegalArgumentException("Cannot format given Object as a Number");
		}

		/// <summary>Parses the leading number of the text (grouping separators allowed).</summary>
		public virtual java.lang.Number parse(string source)
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			int i = 0;
			string text = source.Trim();
			if (i < text.Length && (text[i] == '-' || text[i] == '+'))
			{
				sb.Append(text[i++]);
			}
			bool dot = false;
			for (; i < text.Length; i++)
			{
				char c = text[i];
				if (char.IsDigit(c)) sb.Append(c);
				else if (c == ',' && groupingUsed) continue;
				else if (c == '.' && !dot && !parseIntegerOnly) { dot = true; sb.Append(c); }
				else if ((c == 'E' || c == 'e') && i + 1 < text.Length) { sb.Append('E'); if (text[i + 1] == '-' || text[i + 1] == '+') sb.Append(text[++i]); }
				else break;
			}
			double d;
			if (!double.TryParse(sb.ToString(), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out d))
			{
				throw new ParseException("Unparseable number: \"" + source + "\"", 0);
			}
			if (d == global::System.Math.Floor(d) && global::System.Math.Abs(d) < long.MaxValue && !dot)
			{
				return new java.lang.Long((long)d);
			}
			return new java.lang.Double(d);
		}

		public virtual void setMaximumFractionDigits(int n)
		{
			maximumFractionDigits = global::System.Math.Max(0, n);
			if (minimumFractionDigits > maximumFractionDigits) minimumFractionDigits = maximumFractionDigits;
		}

		public virtual void setMinimumFractionDigits(int n)
		{
			minimumFractionDigits = global::System.Math.Max(0, n);
			if (maximumFractionDigits < minimumFractionDigits) maximumFractionDigits = minimumFractionDigits;
		}

		public virtual void setGroupingUsed(bool value) => groupingUsed = value;

		public virtual void setParseIntegerOnly(bool value) => parseIntegerOnly = value;
	}
}
