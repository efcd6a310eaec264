// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Float: a boxed float.</summary>
	[global::System.Serializable]
	public sealed class Float : Number, Comparable
	{
		public const float MAX_VALUE = float.MaxValue;

		public const float MIN_VALUE = float.Epsilon;

		public const float NaN = float.NaN;

		public static readonly Class TYPE = Class.FromType(typeof(float));

		private readonly float value;

		public Float(float value) => this.value = value;

		public Float(double value) => this.value = (float)value;

		public Float(string s) => value = parseFloat(s);

		public static float parseFloat(string s) => (float)Double.parseDouble(s);

		public static Float valueOf(string s) => new Float(parseFloat(s));

		public static bool isNaN(float f) => float.IsNaN(f);

		public static bool isInfinite(float f) => float.IsInfinity(f);

		public static int floatToIntBits(float f) => global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(f), 0);

		public static float intBitsToFloat(int bits) => global::System.BitConverter.ToSingle(global::System.BitConverter.GetBytes(bits), 0);

		public static string toString(float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f) || f == 0)
			{
				return Double.toString(f);
			}
			return Double.toString(double.Parse(f.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture), global::System.Globalization.CultureInfo.InvariantCulture));
		}

		public override int intValue() => (int)value;

		public override long longValue() => (long)value;

		public override float floatValue() => value;

		public override double doubleValue() => value;

		public int compareTo(object other) => value.CompareTo(((Float)other).value);

		public override bool Equals(object obj) => obj is Float && floatToIntBits(((Float)obj).value) == floatToIntBits(value);

		public override int GetHashCode() => floatToIntBits(value);

		public override string ToString() => toString(value);
	}
}
