// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class BufferedInputStream : FilterInputStream
	{
		private sbyte[] buf;

		/// <summary>Java's protected count: how many bytes of buf are valid.</summary>
		protected int count;

		private int pos;

		private int markPos = -1;

		/// <summary>Java's protected markpos: the place of the mark in buf, -1 when there is none.</summary>
		protected int markpos
		{
			get { return markPos; }
			set { markPos = value; }
		}

		private int markLimit;

		public BufferedInputStream(InputStream @in) : this(@in, 8192) { }

		public BufferedInputStream(InputStream @in, int size) : base(@in)
		{
			if (size <= 0)
			{
				throw new java.lang.IllegalArgumentException("Buffer size <= 0");
			}
			buf = new sbyte[size];
		}

		private bool fill()
		{
			if (markPos < 0)
			{
				pos = 0;
				count = 0;
			}
			else if (pos >= buf.Length)
			{
				if (pos - markPos > markLimit)
				{
					markPos = -1;
					pos = 0;
					count = 0;
				}
				else
				{
					int keep = pos - markPos;
					sbyte[] nb = buf;
					if (keep >= buf.Length)
					{
						nb = new sbyte[buf.Length * 2];
					}
					global::System.Buffer.BlockCopy(buf, markPos, nb, 0, keep);
					buf = nb;
					pos = keep;
					count = keep;
					markPos = 0;
				}
			}
			int n = @in.read(buf, pos, buf.Length - pos);
			if (n > 0)
			{
				count = pos + n;
				return true;
			}
			return false;
		}

		public override int read()
		{
			lock (this)
			{
				if (pos >= count && !fill())
				{
					return -1;
				}
				return buf[pos++] & 0xff;
			}
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			if (len == 0)
			{
				return 0;
			}
			lock (this)
			{
				if (pos >= count)
				{
					if (len >= buf.Length && markPos < 0)
					{
						return @in.read(b, off, len);
					}
					if (!fill())
					{
						return -1;
					}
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
				if (n <= 0)
				{
					return 0;
				}
				long avail = count - pos;
				if (avail <= 0)
				{
					return markPos < 0 ? @in.skip(n) : (fill() ? skip(n) : 0);
				}
				long k = global::System.Math.Min(avail, n);
				pos += (int)k;
				return k;
			}
		}

		public override int available() => (count - pos) + @in.available();

		public override void mark(int readlimit)
		{
			markLimit = readlimit;
			markPos = pos;
		}

		public override void reset()
		{
			if (markPos < 0)
			{
				throw new IOException("Resetting to invalid mark");
			}
			pos = markPos;
		}

		public override bool markSupported() => true;
	}
}
