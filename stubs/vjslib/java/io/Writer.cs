// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.Writer: a sink of chars.</summary>
	public abstract class Writer
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		protected object @lock;

		protected Writer() => @lock = this;

		public abstract void write(char[] cbuf, int off, int len);

		public abstract void flush();

		public abstract void close();

		public virtual void write(int c) => write(new char[] { (char)c }, 0, 1);

		public virtual void write(char[] cbuf) => write(cbuf, 0, cbuf.Length);

		public virtual void write(string str) => write(str.ToCharArray(), 0, str.Length);

		public virtual void write(string str, int off, int len) => write(str.ToCharArray(off, len), 0, len);
	}
}
