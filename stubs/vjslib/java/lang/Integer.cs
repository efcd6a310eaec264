// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Integer: a boxed int.</summary>
	[global::System.Serializable]
	public sealed class Integer : Number, Comparable
	{
		public const int MIN_VALUE = int.MinValue;

		public const int MAX_VALUE = int.MaxValue;

		public static readonly Class TYPE = Class.FromType(typeof(int));

		private readonly int value;

		public Integer(int value) => this.value = value;

		public Integer(string s) => value = parseInt(s);

		public static int parseInt(string s) => parseInt(s, 10);

		public static int parseInt(string s, int radix)
		{
			long v = Long.parse(s, radix, "int");
			if (v < int.MinValue || v > int.MaxValue)
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return (int)v;
		}

		public static Integer valueOf(string s) => new Integer(parseInt(s));

		public static Integer valueOf(string s, int radix) => new Integer(parseInt(s, radix));

		public static Integer valueOf(int i) => new Integer(i);

		public static Integer decode(string s) => new Integer((int)Long.decodeValue(s));

		public static string toString(int i) => i.ToString(global::System.Globalization.CultureInfo.InvariantCulture);

		public static string toString(int i, int radix) => Long.toString(i, radix);

		public static string toHexString(int i) => global::System.Convert.ToString(i, 16);

		public override int intValue() => value;

		public override long longValue() => value;

		public override float floatValue() => value;

		public override double doubleValue() => value;

		public int compareTo(object other) => value.CompareTo(((Integer)other).value);

		public override bool Equals(object obj) => obj is Integer && ((Integer)obj).value == value;

		public override int GetHashCode() => value;

		public override string ToString() => toString(value);
	}
}
