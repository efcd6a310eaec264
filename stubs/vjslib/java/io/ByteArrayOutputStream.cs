// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class ByteArrayOutputStream : OutputStream
	{
		protected sbyte[] buf;

		protected int count;

		public ByteArrayOutputStream() : this(32) { }

		public ByteArrayOutputStream(int size)
		{
			if (size < 0)
			{
				throw new java.lang.IllegalArgumentException("Negative initial size: " + size);
			}
			buf = new sbyte[size];
		}

		private void grow(int needed)
		{
			if (needed > buf.Length)
			{
				sbyte[] n = new sbyte[global::System.Math.Max(buf.Length << 1, needed)];
				global::System.Buffer.BlockCopy(buf, 0, n, 0, count);
				buf = n;
			}
		}

		public override void write(int b)
		{
			lock (this)
			{
				grow(count + 1);
				buf[count++] = (sbyte)b;
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off + len > b.Length)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			lock (this)
			{
				grow(count + len);
				global::System.Buffer.BlockCopy(b, off, buf, count, len);
				count += len;
			}
		}

		public void writeTo(OutputStream @out) => @out.write(buf, 0, count);

		public void reset() => count = 0;

		public sbyte[] toByteArray()
		{
			sbyte[] r = new sbyte[count];
			global::System.Buffer.BlockCopy(buf, 0, r, 0, count);
			return r;
		}

		public int size() => count;

		public string toString() => ToString();

		public override string ToString() => global::System.Text.Encoding.Default.GetString((byte[])(global::System.Array)buf, 0, count);

		public string toString(string enc) => global::System.Text.Encoding.GetEncoding(enc).GetString((byte[])(global::System.Array)buf, 0, count);
	}
}
