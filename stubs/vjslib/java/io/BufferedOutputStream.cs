// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class BufferedOutputStream : FilterOutputStream
	{
		private readonly sbyte[] buf;

		private int count;

		public BufferedOutputStream(OutputStream @out) : this(@out, 8192) { }

		public BufferedOutputStream(OutputStream @out, int size) : base(@out) => buf = new sbyte[size];

		private void flushBuffer()
		{
			if (count > 0)
			{
				@out.write(buf, 0, count);
				count = 0;
			}
		}

		public override void write(int b)
		{
			lock (this)
			{
				if (count >= buf.Length)
				{
					flushBuffer();
				}
				buf[count++] = (sbyte)b;
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			lock (this)
			{
				if (len >= buf.Length)
				{
					flushBuffer();
					@out.write(b, off, len);
					return;
				}
				if (len > buf.Length - count)
				{
					flushBuffer();
				}
				global::System.Buffer.BlockCopy(b, off, buf, count, len);
				count += len;
			}
		}

		public override void flush()
		{
			lock (this)
			{
				flushBuffer();
				@out.flush();
			}
		}
	}
}
