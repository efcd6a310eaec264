// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.OutputStream (J# bytes are sbyte). NetStream writes a System.IO.Stream.</summary>
	public abstract class OutputStream
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public abstract void write(int b);

		public virtual void write(sbyte[] b) => write(b, 0, b.Length);

		public virtual void write(sbyte[] b, int off, int len)
		{
			if (b == null)
			{
				throw new java.lang.NullPointerException();
			}
			if (off < 0 || len < 0 || off + len > b.Length)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			for (int i = 0; i < len; i++)
			{
				write(b[off + i]);
			}
		}

		public virtual void flush()
		{
		}

		public virtual void close()
		{
		}

		/// <summary>A System.IO.Stream that writes this stream.</summary>
		public virtual global::System.IO.Stream ToStream() => new JavaStreamAdapter(null, this);

		/// <summary>An OutputStream over a System.IO.Stream.</summary>
		public class NetStream : OutputStream
		{
			private readonly global::System.IO.Stream stream;

			public NetStream(global::System.IO.Stream stream) => this.stream = stream;

			public global::System.IO.Stream getStream() => stream;

			public override global::System.IO.Stream ToStream() => stream;

			public override void write(int b)
			{
				try
				{
					stream.WriteByte((byte)b);
				}
				catch (global::System.IO.IOException e)
				{
					throw new IOException(e.Message);
				}
			}

			public override void write(sbyte[] b, int off, int len)
			{
				if (off < 0 || len < 0 || off + len > b.Length)
				{
					throw new java.lang.IndexOutOfBoundsException();
				}
				try
				{
					stream.Write((byte[])(global::System.Array)b, off, len);
				}
				catch (global::System.IO.IOException e)
				{
					throw new IOException(e.Message);
				}
			}

			public override void flush() => stream.Flush();

			public override void close() => stream.Dispose();
		}
	}
}
