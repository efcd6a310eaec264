// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Double: a boxed double.</summary>
	[global::System.Serializable]
	public sealed class Double : Number, Comparable
	{
		public const double MAX_VALUE = double.MaxValue;

		/// <summary>Java's smallest positive double (not .NET's double.MinValue).</summary>
		public const double MIN_VALUE = double.Epsilon;

		public const double NaN = double.NaN;

		public static readonly Class TYPE = Class.FromType(typeof(double));

		private readonly double value;

		public Double(double value) => this.value = value;

		public Double(string s) => value = parseDouble(s);

		public static double parseDouble(string s)
		{
			if (s == null)
			{
				throw new NullPointerException();
			}
			string t = s.Trim();
			if (t.Length > 0 && (t[t.Length - 1] == 'd' || t[t.Length - 1] == 'D' || t[t.Length - 1] == 'f' || t[t.Length - 1] == 'F'))
			{
				t = t.Substring(0, t.Length - 1);
			}
			switch (t)
			{
				case "NaN": return double.NaN;
				case "Infinity": case "+Infinity": return double.PositiveInfinity;
				case "-Infinity": return double.NegativeInfinity;
			}
			double d;
			if (t.Length == 0 || !double.TryParse(t, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out d))
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return d;
		}

		public static Double valueOf(string s) => new Double(parseDouble(s));

		public static Double valueOf(double d) => new Double(d);

		public static bool isNaN(double d) => double.IsNaN(d);

		public static bool isInfinite(double d) => double.IsInfinity(d);

		public static long doubleToLongBits(double d) => double.IsNaN(d) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d);

		public static double longBitsToDouble(long bits) => global::System.BitConverter.Int64BitsToDouble(bits);

		/// <summary>Java's text of a double: "1.0", "0.5", "1.0E10", "NaN", "Infinity".</summary>
		public static string toString(double d)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsPositiveInfinity(d)) return "Infinity";
			if (double.IsNegativeInfinity(d)) return "-Infinity";
			if (d == 0) return (1 / d) < 0 ? "-0.0" : "0.0";
			double a = global::System.Math.Abs(d);
			if (a >= 1e-3 && a < 1e7)
			{
				string s = d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
				if (s.IndexOf('E') >= 0)
				{
					s = ((decimal)d).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
				}
				return s.IndexOf('.') < 0 ? s + ".0" : s;
			}
			string r = d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
			int e = r.IndexOf('E');
			string mantissa = e < 0 ? r : r.Substring(0, e);
			int exponent = e < 0 ? 0 : int.Parse(r.Substring(e + 1), global::System.Globalization.CultureInfo.InvariantCulture);
			bool negative = mantissa.StartsWith("-");
			if (negative) mantissa = mantissa.Substring(1);
			int dot = mantissa.IndexOf('.');
			string digits = dot < 0 ? mantissa : mantissa.Remove(dot, 1);
			exponent += (dot < 0 ? mantissa.Length : dot) - 1;
			digits = digits.TrimStart('0');
			string tail = digits.Length > 1 ? digits.Substring(1).TrimEnd('0') : "";
			return (negative ? "-" : "") + digits[0] + "." + (tail.Length == 0 ? "0" : tail) + "E" + exponent;
		}

		public override int intValue() => (int)value;

		public override long longValue() => (long)value;

		public override float floatValue() => (float)value;

		public override double doubleValue() => value;

		public int compareTo(object other) => value.CompareTo(((Double)other).value);

		public override bool Equals(object obj) => obj is Double && doubleToLongBits(((Double)obj).value) == doubleToLongBits(value);

		public override int GetHashCode()
		{
			long bits = doubleToLongBits(value);
			return (int)(bits ^ (long)((ulong)bits >> 32));
		}

		public override string ToString() => toString(value);
	}
}
