// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Long: a boxed long; also parses the integral types for Integer, Short and Byte.</summary>
	[global::System.Serializable]
	public sealed class Long : Number, Comparable
	{
		public const long MIN_VALUE = long.MinValue;

		public const long MAX_VALUE = long.MaxValue;

		public static readonly Class TYPE = Class.FromType(typeof(long));

		private readonly long value;

		public Long(long value) => this.value = value;

		public Long(string s) => value = parseLong(s);

		public static long parseLong(string s) => parse(s, 10, "long");

		public static Long valueOf(string s) => new Long(parseLong(s));

		public static Long valueOf(long l) => new Long(l);

		public static Long decode(string s) => new Long(decodeValue(s));

		internal static long decodeValue(string s)
		{
			if (s == null || s.Length == 0)
			{
				throw new NumberFormatException("Zero length string");
			}
			int i = 0;
			bool negative = false;
			if (s[0] == '-' || s[0] == '+')
			{
				negative = s[0] == '-';
				i++;
			}
			int radix = 10;
			if (string.CompareOrdinal(s, i, "0x", 0, 2) == 0 || string.CompareOrdinal(s, i, "0X", 0, 2) == 0)
			{
				radix = 16;
				i += 2;
			}
			else if (i < s.Length && s[i] == '#')
			{
				radix = 16;
				i++;
			}
			else if (i + 1 < s.Length && s[i] == '0')
			{
				radix = 8;
				i++;
			}
			long v = parse(s.Substring(i), radix, "long");
			return negative ? -v : v;
		}

		/// <summary>Parses an optionally signed number in the radix, as Java does (no spaces, no '+' before Java 7).</summary>
		internal static long parse(string s, int radix, string kind)
		{
			if (s == null)
			{
				throw new NumberFormatException("null");
			}
			int i = 0;
			int n = s.Length;
			bool negative = false;
			if (n > 0 && (s[0] == '-' || s[0] == '+'))
			{
				negative = s[0] == '-';
				i++;
			}
			if (i >= n || radix < 2 || radix > 36)
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			decimal result = 0;
			for (; i < n; i++)
			{
				int d = Character.digit(s[i], radix);
				if (d < 0)
				{
					throw new NumberFormatException("For input string: \"" + s + "\"");
				}
				result = result * radix + d;
				if (result > (decimal)long.MaxValue + 1)
				{
					throw new NumberFormatException("For input string: \"" + s + "\"");
				}
			}
			if (negative)
			{
				result = -result;
			}
			if (result > long.MaxValue)
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return (long)result;
		}

		public static string toString(long l) => l.ToString(global::System.Globalization.CultureInfo.InvariantCulture);

		public static string toString(long l, int radix)
		{
			if (radix < 2 || radix > 36)
			{
				radix = 10;
			}
			if (l == 0)
			{
				return "0";
			}
			bool negative = l < 0;
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			decimal v = global::System.Math.Abs((decimal)l);
			while (v > 0)
			{
				int d = (int)(v % radix);
				sb.Insert(0, Character.forDigit(d, radix));
				v = global::System.Math.Floor(v / radix);
			}
			if (negative)
			{
				sb.Insert(0, '-');
			}
			return sb.ToString();
		}

		public static string toHexString(long l) => global::System.Convert.ToString(l, 16);

		public override int intValue() => (int)value;

		public override long longValue() => value;

		public override float floatValue() => value;

		public override double doubleValue() => value;

		public int compareTo(object other) => value.CompareTo(((Long)other).value);

		public override bool Equals(object obj) => obj is Long && ((Long)obj).value == value;

		public override int GetHashCode() => (int)(value ^ (long)((ulong)value >> 32));

		public override string ToString() => toString(value);
	}
}
