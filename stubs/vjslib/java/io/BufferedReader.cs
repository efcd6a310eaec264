// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.BufferedReader: reads lines from another Reader.</summary>
	public class BufferedReader : Reader
	{
		private readonly Reader @in;

		private int pushback = -2;

		public BufferedReader(Reader @in) => this.@in = @in;

		public override int read()
		{
			if (pushback != -2)
			{
				int c = pushback;
				pushback = -2;
				return c;
			}
			return @in.read();
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			if (pushback != -2)
			{
				int c = read();
				if (c < 0)
				{
					return -1;
				}
				cbuf[off] = (char)c;
				return 1;
			}
			return @in.read(cbuf, off, len);
		}

		/// <summary>A line without its terminator (\n, \r or \r\n); null at the end.</summary>
		public virtual string readLine()
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			int c = read();
			if (c < 0)
			{
				return null;
			}
			while (c >= 0 && c != '\n')
			{
				if (c == '\r')
				{
					int d = read();
					if (d != '\n')
					{
						pushback = d;
					}
					break;
				}
				sb.Append((char)c);
				c = read();
			}
			return sb.ToString();
		}

		public override bool ready() => pushback != -2 || @in.ready();

		public override void close() => @in.close();
	}
}
