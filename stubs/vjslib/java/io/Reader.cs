// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.Reader: a source of chars.</summary>
	public abstract class Reader
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		protected object @lock;

		protected Reader() => @lock = this;

		public abstract int read(char[] cbuf, int off, int len);

		public abstract void close();

		public virtual int read()
		{
			char[] c = new char[1];
			return read(c, 0, 1) == -1 ? -1 : c[0];
		}

		public virtual int read(char[] cbuf) => read(cbuf, 0, cbuf.Length);

		public virtual long skip(long n)
		{
			long i = 0;
			while (i < n && read() != -1)
			{
				i++;
			}
			return i;
		}

		public virtual bool ready() => false;

		public virtual bool markSupported() => false;

		public virtual void mark(int readAheadLimit) => throw new IOException("mark() not supported");

		public virtual void reset() => throw new IOException("reset() not supported");
	}
}
