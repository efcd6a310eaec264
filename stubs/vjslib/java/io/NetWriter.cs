// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>A Writer over a System.IO.TextWriter (base of OutputStreamWriter and FileWriter here).</summary>
	public class NetWriter : Writer
	{
		private readonly global::System.IO.TextWriter writer;

		public NetWriter(global::System.IO.TextWriter writer) => this.writer = writer;

		public override void write(int c) => writer.Write((char)c);

		public override void write(char[] cbuf, int off, int len) => writer.Write(cbuf, off, len);

		public override void write(string str) => writer.Write(str);

		public override void flush() => writer.Flush();

		public override void close() => writer.Dispose();
	}
}
