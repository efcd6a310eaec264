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
	}
}
