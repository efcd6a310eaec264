// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Byte: a boxed (signed) byte.</summary>
	[global::System.Serializable]
	public sealed class Byte : Number, Comparable
	{
		public const sbyte MIN_VALUE = sbyte.MinValue;

		public const sbyte MAX_VALUE = sbyte.MaxValue;

		public static readonly Class TYPE = Class.FromType(typeof(sbyte));

		private readonly sbyte value;

		public Byte(sbyte value) => this.value = value;

		public Byte(string s) => value = parseByte(s);

		public static sbyte parseByte(string s) => parseByte(s, 10);

		public static sbyte parseByte(string s, int radix)
		{
			int v = Integer.parseInt(s, radix);
			if (v < sbyte.MinValue || v > sbyte.MaxValue)
			{
				throw new NumberFormatException("Value out of range. Value:\"" + s + "\" Radix:" + radix);
			}
			return (sbyte)v;
		}

		public static Byte valueOf(string s) => new Byte(parseByte(s));

		public static string toString(sbyte b) => Integer.toString(b);

		public override int intValue() => value;

		public override long longValue() => value;

		public override float floatValue() => value;

		public override double doubleValue() => value;

		public override sbyte byteValue() => value;

		public int compareTo(object other) => value.CompareTo(((Byte)other).value);

		public override bool Equals(object obj) => obj is Byte && ((Byte)obj).value == value;

		public override int GetHashCode() => value;

		public override string ToString() => Integer.toString(value);
	}
}
