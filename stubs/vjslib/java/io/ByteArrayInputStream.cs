// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		protected sbyte[] buf;

		protected int pos;

		protected int markPos;

		protected int count;

		public ByteArrayInputStream(sbyte[] buf) : this(buf, 0, buf.Length) { }

		public ByteArrayInputStream(sbyte[] buf, int offset, int length)
		{
			this.buf = buf;
			pos = offset;
			markPos = offset;
			count = global::System.Math.Min(offset + length, buf.Length);
		}

		public override int read()
		{
			lock (this)
			{
				return pos < count ? (buf[pos++] & 0xff) : -1;
			}
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			lock (this)
			{
				if (pos >= count)
				{
					return -1;
				}
				int n = global::System.Math.Min(len, count - pos);
				global::System.Buffer.BlockCopy(buf, pos, b, off, n);
				pos += n;
				return n;
			}
		}

		public override long skip(long n)
		{
			lock (this)
			{
				long k = global::System.Math.Max(0, global::System.Math.Min(n, count - pos));
				pos += (int)k;
				return k;
			}
		}

		public override int available() => count - pos;

		public override bool markSupported() => true;

		public override void mark(int readlimit) => markPos = pos;

		public override void reset() => pos = markPos;
	}
}
