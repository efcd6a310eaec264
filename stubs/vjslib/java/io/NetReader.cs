// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>A Reader over a System.IO.TextReader (base of InputStreamReader and FileReader here).</summary>
	public class NetReader : Reader
	{
		private readonly global::System.IO.TextReader reader;

		public NetReader(global::System.IO.TextReader reader) => this.reader = reader;

		public override int read()
		{
			try
			{
				return reader.Read();
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			try
			{
				int n = reader.Read(cbuf, off, len);
				return n <= 0 ? -1 : n;
			}
			catch (global::System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override bool ready() => reader.Peek() >= 0;

		public override void close() => reader.Dispose();
	}
}
