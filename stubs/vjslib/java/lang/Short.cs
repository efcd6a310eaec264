// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Short: a boxed short.</summary>
	[global::System.Serializable]
	public sealed class Short : Number, Comparable
	{
		public const short MIN_VALUE = short.MinValue;

		public const short MAX_VALUE = short.MaxValue;

		public static readonly Class TYPE = Class.FromType(typeof(short));

		private readonly short value;

		public Short(short value) => this.value = value;

		public Short(string s) => value = parseShort(s);

		public static short parseShort(string s) => parseShort(s, 10);

		public static short parseShort(string s, int radix)
		{
			int v = Integer.parseInt(s, radix);
			if (v < short.MinValue || v > short.MaxValue)
			{
				throw new NumberFormatException("Value out of range. Value:\"" + s + "\" Radix:" + radix);
			}
			return (short)v;
		}

		public static Short valueOf(string s) => new Short(parseShort(s));

		public static string toString(short s) => Integer.toString(s);

		public override int intValue() => value;

		public override long longValue() => value;

		public override float floatValue() => value;

		public override double doubleValue() => value;

		public override short shortValue() => value;

		public int compareTo(object other) => value.CompareTo(((Short)other).value);

		public override bool Equals(object obj) => obj is Short && ((Short)obj).value == value;

		public override int GetHashCode() => value;

		public override string ToString() => Integer.toString(value);
	}
}
