// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Random: Java's 48-bit linear congruential generator.</summary>
	[global::System.Serializable]
	public class Random : java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		private long seed;

		private double nextNextGaussian;

		private bool haveNextNextGaussian;

		public Random() : this(global::System.DateTime.UtcNow.Ticks ^ global::System.Environment.TickCount) { }

		public Random(long seed) => setSeed(seed);

		public virtual void setSeed(long seed)
		{
			lock (this)
			{
				this.seed = (seed ^ 0x5DEECE66DL) & ((1L << 48) - 1);
				haveNextNextGaussian = false;
			}
		}

		protected virtual int next(int bits)
		{
			lock (this)
			{
				seed = (seed * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1);
				return (int)((ulong)seed >> (48 - bits));
			}
		}

		public virtual int nextInt() => next(32);

		public virtual int nextInt(int n)
		{
			if (n <= 0)
			{
				throw new java.lang.IllegalArgumentException("n must be positive");
			}
			if ((n & -n) == n)
			{
				return (int)((n * (long)next(31)) >> 31);
			}
			int bits, val;
			do
			{
				bits = next(31);
				val = bits % n;
			}
			while (bits - val + (n - 1) < 0);
			return val;
		}

		public virtual long nextLong() => ((long)next(32) << 32) + next(32);

		public virtual bool nextBoolean() => next(1) != 0;

		public virtual float nextFloat() => next(24) / (float)(1 << 24);

		public virtual double nextDouble() => (((long)next(26) << 27) + next(27)) / (double)(1L << 53);

		public virtual void nextBytes(sbyte[] bytes)
		{
			for (int i = 0; i < bytes.Length;)
			{
				for (int rnd = nextInt(), n = global::System.Math.Min(bytes.Length - i, 4); n-- > 0; rnd >>= 8)
				{
					bytes[i++] = (sbyte)rnd;
				}
			}
		}

		public virtual double nextGaussian()
		{
			lock (this)
			{
				if (haveNextNextGaussian)
				{
					haveNextNextGaussian = false;
					return nextNextGaussian;
				}
				double v1, v2, s;
				do
				{
					v1 = 2 * nextDouble() - 1;
					v2 = 2 * nextDouble() - 1;
					s = v1 * v1 + v2 * v2;
				}
				while (s >= 1 || s == 0);
				double multiplier = global::System.Math.Sqrt(-2 * global::System.Math.Log(s) / s);
				nextNextGaussian = v2 * multiplier;
				haveNextNextGaussian = true;
				return v1 * multiplier;
			}
		}
	}
}
