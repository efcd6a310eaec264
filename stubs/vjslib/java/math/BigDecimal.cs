// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.math
{
	/// <summary>java.math.BigDecimal: an unscaled BigInteger and a scale (value = unscaled × 10^-scale).</summary>
	[global::System.Serializable]
	public class BigDecimal : java.lang.Number, java.lang.Comparable
	{
		public const int ROUND_UP = 0, ROUND_DOWN = 1, ROUND_CEILING = 2, ROUND_FLOOR = 3, ROUND_HALF_UP = 4, ROUND_HALF_DOWN = 5, ROUND_HALF_EVEN = 6, ROUND_UNNECESSARY = 7;

		private readonly global::System.Numerics.BigInteger unscaled;

		private readonly int scaleValue;

		private BigDecimal(global::System.Numerics.BigInteger unscaled, int scale)
		{
			this.unscaled = unscaled;
			scaleValue = scale;
		}

		public BigDecimal(BigInteger unscaledVal, int scale) : this(unscaledVal.ToBigInteger(), scale) { }

		public static BigDecimal valueOf(long val) => new BigDecimal(new global::System.Numerics.BigInteger(val), 0);

		public static BigDecimal valueOf(long unscaledVal, int scale) => new BigDecimal(new global::System.Numerics.BigInteger(unscaledVal), scale);

		public int scale() => scaleValue;

		public int signum() => unscaled.Sign;

		private static global::System.Numerics.BigInteger rescale(global::System.Numerics.BigInteger u, int from, int to) => to >= from ? u * global::System.Numerics.BigInteger.Pow(10, to - from) : u;

		public BigDecimal add(BigDecimal val)
		{
			int s = global::System.Math.Max(scaleValue, val.scaleValue);
			return new BigDecimal(rescale(unscaled, scaleValue, s) + rescale(val.unscaled, val.scaleValue, s), s);
		}

		public BigDecimal subtract(BigDecimal val) => add(val.negate());

		public BigDecimal multiply(BigDecimal val) => new BigDecimal(unscaled * val.unscaled, scaleValue + val.scaleValue);

		public BigDecimal divide(BigDecimal val, int roundingMode) => divide(val, scaleValue, roundingMode);

		public BigDecimal divide(BigDecimal val, int scale, int roundingMode)
		{
			if (val.unscaled.IsZero)
			{
				throw new java.lang.ArithmeticException("Division by zero");
			}
			// this / val = (u1 / 10^s1) / (u2 / 10^s2); wanted: q / 10^scale
			int shift = scale + val.scaleValue - scaleValue;
			global::System.Numerics.BigInteger num = unscaled, den = val.unscaled;
			if (shift >= 0) num *= global::System.Numerics.BigInteger.Pow(10, shift);
			else den *= global::System.Numerics.BigInteger.Pow(10, -shift);
			return new BigDecimal(round(num, den, roundingMode), scale);
		}

		private static global::System.Numerics.BigInteger round(global::System.Numerics.BigInteger num, global::System.Numerics.BigInteger den, int mode)
		{
			global::System.Numerics.BigInteger rem;
			global::System.Numerics.BigInteger q = global::System.Numerics.BigInteger.DivRem(num, den, out rem);
			if (rem.IsZero)
			{
				return q;
			}
			int sign = (num.Sign < 0) != (den.Sign < 0) ? -1 : 1;
			int half = (global::System.Numerics.BigInteger.Abs(rem) * 2).CompareTo(global::System.Numerics.BigInteger.Abs(den));
			bool up;
			switch (mode)
			{
				case ROUND_UP: up = true; break;
				case ROUND_DOWN: up = false; break;
				case ROUND_CEILING: up = sign > 0; break;
				case ROUND_FLOOR: up = sign < 0; break;
				case ROUND_HALF_UP: up = half >= 0; break;
				case ROUND_HALF_DOWN: up = half > 0; break;
				case ROUND_HALF_EVEN: up = half > 0 || (half == 0 && !q.IsEven); break;
				default: throw new java.lang.ArithmeticException("Rounding necessary");
			}
			return up ? q + sign : q;
		}

		public BigDecimal setScale(int newScale) => setScale(newScale, ROUND_UNNECESSARY);

		public BigDecimal setScale(int newScale, int roundingMode)
		{
			if (newScale >= scaleValue)
			{
				return new BigDecimal(rescale(unscaled, scaleValue, newScale), newScale);
			}
			return new BigDecimal(round(unscaled, global::System.Numerics.BigInteger.Pow(10, scaleValue - newScale), roundingMode), newScale);
		}

		public BigDecimal negate() => new BigDecimal(-unscaled, scaleValue);

		public BigDecimal abs() => unscaled.Sign < 0 ? negate() : this;

		public int compareTo(object other)
		{
			BigDecimal o = (BigDecimal)other;
			int s = global::System.Math.Max(scaleValue, o.scaleValue);
			return rescale(unscaled, scaleValue, s).CompareTo(rescale(o.unscaled, o.scaleValue, s));
		}

		public BigInteger toBigInteger() => new BigInteger(scaleValue <= 0 ? rescale(unscaled, scaleValue, 0) : global::System.Numerics.BigInteger.Divide(unscaled, global::System.Numerics.BigInteger.Pow(10, scaleValue)));

		public override int intValue() => toBigInteger().intValue();

		public override long longValue() => toBigInteger().longValue();

		public override float floatValue() => (float)doubleValue();

		public override double doubleValue() => double.Parse(ToString(), global::System.Globalization.CultureInfo.InvariantCulture);

		public override bool Equals(object obj) => obj is BigDecimal && ((BigDecimal)obj).unscaled == unscaled && ((BigDecimal)obj).scaleValue == scaleValue;

		public override int GetHashCode() => unscaled.GetHashCode() * 31 + scaleValue;

		public override string ToString()
		{
			if (scaleValue <= 0)
			{
				return rescale(unscaled, scaleValue, 0).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
			}
			string digits = global::System.Numerics.BigInteger.Abs(unscaled).ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(scaleValue + 1, '0');
			return (unscaled.Sign < 0 ? "-" : "") + digits.Substring(0, digits.Length - scaleValue) + "." + digits.Substring(digits.Length - scaleValue);
		}
	}
}
