// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.math
{
	/// <summary>java.math.BigInteger over System.Numerics.BigInteger; byte arrays are big-endian two's complement as in Java.</summary>
	[global::System.Serializable]
	public class BigInteger : java.lang.Number, java.lang.Comparable
	{
		public static readonly BigInteger ZERO = new BigInteger(global::System.Numerics.BigInteger.Zero);

		public static readonly BigInteger ONE = new BigInteger(global::System.Numerics.BigInteger.One);

		private readonly global::System.Numerics.BigInteger value;

		internal BigInteger(global::System.Numerics.BigInteger value) => this.value = value;

		public BigInteger(string val) : this(val, 10) { }

		public BigInteger(string val, int radix)
		{
			if (val == null || val.Length == 0)
			{
				throw new java.lang.NumberFormatException("Zero length BigInteger");
			}
			int i = 0;
			bool negative = false;
			if (val[0] == '-' || val[0] == '+')
			{
				negative = val[0] == '-';
				i = 1;
			}
			if (i >= val.Length)
			{
				throw new java.lang.NumberFormatException("Zero length BigInteger");
			}
			global::System.Numerics.BigInteger v = global::System.Numerics.BigInteger.Zero;
			for (; i < val.Length; i++)
			{
				int d = java.lang.Character.digit(val[i], radix);
				if (d < 0)
				{
					throw new java.lang.NumberFormatException("For input string: \"" + val + "\"");
				}
				v = v * radix + d;
			}
			value = negative ? -v : v;
		}

		/// <summary>From big-endian two's-complement bytes.</summary>
		public BigInteger(sbyte[] val)
		{
			if (val.Length == 0)
			{
				throw new java.lang.NumberFormatException("Zero length BigInteger");
			}
			byte[] little = new byte[val.Length];
			for (int i = 0; i < val.Length; i++)
			{
				little[i] = (byte)val[val.Length - 1 - i];
			}
			value = new global::System.Numerics.BigInteger(little);
		}

		/// <summary>From a sign (-1, 0, 1) and big-endian magnitude bytes.</summary>
		public BigInteger(int signum, sbyte[] magnitude)
		{
			byte[] little = new byte[magnitude.Length + 1];
			for (int i = 0; i < magnitude.Length; i++)
			{
				little[i] = (byte)magnitude[magnitude.Length - 1 - i];
			}
			global::System.Numerics.BigInteger v = new global::System.Numerics.BigInteger(little);
			value = signum < 0 ? -v : v;
		}

		/// <summary>A random number from 0 to 2^numBits - 1.</summary>
		public BigInteger(int numBits, global::java.util.Random rnd)
		{
			value = randomBits(numBits, rnd);
		}

		/// <summary>A random number of exactly bitLength bits that is prime with a probability of at least 1 - 2^-certainty.</summary>
		public BigInteger(int bitLength, int certainty, global::java.util.Random rnd)
		{
			if (bitLength < 2)
			{
				throw new global::java.lang.ArithmeticException("bitLength < 2");
			}
			global::System.Numerics.BigInteger top = global::System.Numerics.BigInteger.One << (bitLength - 1);
			global::System.Numerics.BigInteger candidate;
			do
			{
				candidate = randomBits(bitLength - 1, rnd) | top | global::System.Numerics.BigInteger.One;
			}
			while (!isPrime(candidate, certainty, rnd));
			value = candidate;
		}

		private static global::System.Numerics.BigInteger randomBits(int numBits, global::java.util.Random rnd)
		{
			sbyte[] bytes = new sbyte[(numBits + 7) / 8 + 1];
			rnd.nextBytes(bytes);
			bytes[bytes.Length - 1] = 0;
			global::System.Numerics.BigInteger result = new global::System.Numerics.BigInteger((byte[])(global::System.Array)bytes);
			return result & ((global::System.Numerics.BigInteger.One << numBits) - 1);
		}

		/// <summary>Miller-Rabin with (certainty + 1) / 2 rounds of random bases.</summary>
		private static bool isPrime(global::System.Numerics.BigInteger n, int certainty, global::java.util.Random rnd)
		{
			if (n < 4)
			{
				return n == 2 || n == 3;
			}
			if (n.IsEven)
			{
				return false;
			}
			global::System.Numerics.BigInteger d = n - 1;
			int r = 0;
			while (d.IsEven)
			{
				d >>= 1;
				r++;
			}
			int rounds = global::System.Math.Max(1, (certainty + 1) / 2);
			for (int i = 0; i < rounds; i++)
			{
				global::System.Numerics.BigInteger a = 2 + global::System.Numerics.BigInteger.Remainder(randomBits((int)global::System.Math.Min(64, n.ToByteArray().Length * 8), rnd), n - 3);
				global::System.Numerics.BigInteger x = global::System.Numerics.BigInteger.ModPow(a, d, n);
				if (x == 1 || x == n - 1)
				{
					continue;
				}
				bool composite = true;
				for (int j = 1; j < r && composite; j++)
				{
					x = global::System.Numerics.BigInteger.ModPow(x, 2, n);
					composite = x != n - 1;
				}
				if (composite)
				{
					return false;
				}
			}
			return true;
		}

		public static BigInteger valueOf(long val) => new BigInteger(new global::System.Numerics.BigInteger(val));

		public BigInteger add(BigInteger val) => new BigInteger(value + val.value);

		public BigInteger subtract(BigInteger val) => new BigInteger(value - val.value);

		public BigInteger multiply(BigInteger val) => new BigInteger(value * val.value);

		public BigInteger divide(BigInteger val)
		{
			if (val.value.IsZero)
			{
				throw new java.lang.ArithmeticException("BigInteger divide by zero");
			}
			return new BigInteger(global::System.Numerics.BigInteger.Divide(value, val.value));
		}

		public BigInteger remainder(BigInteger val) => new BigInteger(global::System.Numerics.BigInteger.Remainder(value, val.value));

		public BigInteger mod(BigInteger m)
		{
			if (m.value.Sign <= 0)
			{
				throw new java.lang.ArithmeticException("BigInteger: modulus not positive");
			}
			global::System.Numerics.BigInteger r = global::System.Numerics.BigInteger.Remainder(value, m.value);
			return new BigInteger(r.Sign < 0 ? r + m.value : r);
		}

		public BigInteger modPow(BigInteger exponent, BigInteger m)
		{
			if (m.value.Sign <= 0)
			{
				throw new java.lang.ArithmeticException("BigInteger: modulus not positive");
			}
			if (exponent.value.Sign < 0)
			{
				return modInverse(m).modPow(exponent.negate(), m);
			}
			global::System.Numerics.BigInteger r = global::System.Numerics.BigInteger.ModPow(value, exponent.value, m.value);
			return new BigInteger(r.Sign < 0 ? r + m.value : r);
		}

		public BigInteger modInverse(BigInteger m)
		{
			global::System.Numerics.BigInteger a = mod(m).value, b = m.value, x0 = 1, x1 = 0;
			while (!b.IsZero)
			{
				global::System.Numerics.BigInteger q = global::System.Numerics.BigInteger.Divide(a, b);
				global::System.Numerics.BigInteger t = b;
				b = a - q * b;
				a = t;
				t = x1;
				x1 = x0 - q * x1;
				x0 = t;
			}
			if (!a.IsOne)
			{
				throw new java.lang.ArithmeticException("BigInteger not invertible.");
			}
			return new BigInteger(x0).mod(m);
		}

		public BigInteger pow(int exponent) => new BigInteger(global::System.Numerics.BigInteger.Pow(value, exponent));

		public BigInteger negate() => new BigInteger(-value);

		public BigInteger abs() => new BigInteger(global::System.Numerics.BigInteger.Abs(value));

		public int signum() => value.Sign;

		public BigInteger and(BigInteger val) => new BigInteger(value & val.value);

		public BigInteger or(BigInteger val) => new BigInteger(value | val.value);

		public int bitLength()
		{
			global::System.Numerics.BigInteger v = value.Sign < 0 ? -value - 1 : value;
			int n = 0;
			while (!v.IsZero)
			{
				v >>= 1;
				n++;
			}
			return n;
		}

		/// <summary>Big-endian two's-complement bytes, as few as hold the value and its sign.</summary>
		public sbyte[] toByteArray()
		{
			byte[] little = value.ToByteArray();
			sbyte[] big = new sbyte[little.Length];
			for (int i = 0; i < little.Length; i++)
			{
				big[i] = (sbyte)little[little.Length - 1 - i];
			}
			return big;
		}

		public BigInteger min(BigInteger val) => value <= val.value ? this : val;

		public BigInteger max(BigInteger val) => value >= val.value ? this : val;

		public override int intValue() => (int)(uint)(value & uint.MaxValue);

		public override long longValue() => (long)(ulong)(value & ulong.MaxValue);

		public override float floatValue() => (float)value;

		public override double doubleValue() => (double)value;

		public int compareTo(object other) => value.CompareTo(((BigInteger)other).value);

		public string toString(int radix)
		{
			if (radix == 10 || radix < 2 || radix > 36)
			{
				return value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
			}
			if (value.IsZero)
			{
				return "0";
			}
			global::System.Numerics.BigInteger v = global::System.Numerics.BigInteger.Abs(value);
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			while (!v.IsZero)
			{
				sb.Insert(0, java.lang.Character.forDigit((int)(v % radix), radix));
				v /= radix;
			}
			if (value.Sign < 0)
			{
				sb.Insert(0, '-');
			}
			return sb.ToString();
		}

		public global::System.Numerics.BigInteger ToBigInteger() => value;

		public override bool Equals(object obj) => obj is BigInteger && ((BigInteger)obj).value == value;

		public override int GetHashCode() => value.GetHashCode();

		public override string ToString() => toString(10);
	}
}
