// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class StringWriter : Writer
	{
		private readonly global::System.Text.StringBuilder buf = new global::System.Text.StringBuilder();

		public StringWriter() { }

		public override void write(char[] cbuf, int off, int len) => buf.Append(cbuf, off, len);

		public override void write(string str) => buf.Append(str);

		public override void write(int c) => buf.Append((char)c);

		public override void flush()
		{
		}

		public override void close()
		{
		}

		public java.lang.StringBuffer getBuffer() => new java.lang.StringBuffer(buf.ToString());

		public override string ToString() => buf.ToString();
	}
}
