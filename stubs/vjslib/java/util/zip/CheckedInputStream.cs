// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	public class CheckedInputStream : java.io.FilterInputStream
	{
		private readonly Checksum cksum;

		public CheckedInputStream(java.io.InputStream @in, Checksum cksum) : base(@in) => this.cksum = cksum;

		public override int read()
		{
			int b = @in.read();
			if (b != -1)
			{
				cksum.update(b);
			}
			return b;
		}

		public override int read(sbyte[] buf, int off, int len)
		{
			int n = @in.read(buf, off, len);
			if (n > 0)
			{
				cksum.update(buf, off, n);
			}
			return n;
		}

		public override long skip(long n)
		{
			sbyte[] buf = new sbyte[512];
			long total = 0;
			while (total < n)
			{
				int k = read(buf, 0, (int)global::System.Math.Min(buf.Length, n - total));
				if (k < 0)
				{
					break;
				}
				total += k;
			}
			return total;
		}

		public Checksum getChecksum() => cksum;
	}
}
