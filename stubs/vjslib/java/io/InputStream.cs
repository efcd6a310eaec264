// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.InputStream (J# bytes are sbyte). NetStream reads a System.IO.Stream; ToStream gives a System.IO.Stream view.</summary>
	public abstract class InputStream
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public abstract int read();

		public virtual int read(sbyte[] b) => read(b, 0, b.Length);

		public virtual int read(sbyte[] b, int off, int len)
		{
			if (b == null)
			{
				throw new java.lang.NullPointerException();
			}
			if (off < 0 || len < 0 || off + len > b.Length)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			if (len == 0)
			{
				return 0;
			}
			int c = read();
			if (c == -1)
			{
				return -1;
			}
			b[off] = (sbyte)c;
			int i = 1;
			for (; i < len; i++)
			{
				if (i > 0 && available() <= 0)
				{
					break;
				}
				c = read();
				if (c == -1)
				{
					break;
				}
				b[off + i] = (sbyte)c;
			}
			return i;
		}

		public virtual long skip(long n)
		{
			long i = 0;
			while (i < n && read() != -1)
			{
				i++;
			}
			return i;
		}

		public virtual int available() => 0;

		public virtual void close()
		{
		}

		public virtual void mark(int readlimit)
		{
		}

		public virtual void reset() => throw new IOException("mark/reset not supported");

		public virtual bool markSupported() => false;

		/// <summary>A System.IO.Stream that reads this stream.</summary>
		public virtual global::System.IO.Stream ToStream() => new JavaStreamAdapter(this, null);

		/// <summary>An InputStream over a System.IO.Stream.</summary>
		public class NetStream : InputStream
		{
			private readonly global::System.IO.Stream stream;

			public NetStream(global::System.IO.Stream stream) => this.stream = stream;

			public global::System.IO.Stream getStream() => stream;

			public override global::System.IO.Stream ToStream() => stream;

			public override int read()
			{
				try
				{
					return stream.ReadByte();
				}
				catch (global::System.IO.IOException e)
				{
					throw new IOException(e.Message);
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
				try
				{
					int n = stream.Read((byte[])(global::System.Array)b, off, len);
					return n <= 0 ? -1 : n;
				}
				catch (global::System.IO.IOException e)
				{
					throw new IOException(e.Message);
				}
			}

			public override long skip(long n)
			{
				if (stream.CanSeek)
				{
					long left = stream.Length - stream.Position;
					long k = global::System.Math.Max(0, global::System.Math.Min(n, left));
					stream.Seek(k, global::System.IO.SeekOrigin.Current);
					return k;
				}
				return base.skip(n);
			}

			public override int available()
			{
				try
				{
					return stream.CanSeek ? (int)global::System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0;
				}
				catch (global::System.NotSupportedException)
				{
					return 0;
				}
			}

			public override void close() => stream.Dispose();
		}
	}
}
