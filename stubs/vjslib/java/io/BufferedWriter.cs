// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class BufferedWriter : Writer
	{
		private readonly Writer @out;

		private readonly global::System.Text.StringBuilder buffer = new global::System.Text.StringBuilder();

		public BufferedWriter(Writer @out) => this.@out = @out;

		public override void write(char[] cbuf, int off, int len)
		{
			buffer.Append(cbuf, off, len);
			if (buffer.Length >= 8192)
			{
				flushBuffer();
			}
		}

		public override void write(string str)
		{
			buffer.Append(str);
			if (buffer.Length >= 8192)
			{
				flushBuffer();
			}
		}

		public virtual void newLine() => write(global::System.Environment.NewLine);

		private void flushBuffer()
		{
			if (buffer.Length > 0)
			{
				@out.write(buffer.ToString());
				buffer.Length = 0;
			}
		}

		public override void flush()
		{
			flushBuffer();
			@out.flush();
		}

		public override void close()
		{
			flushBuffer();
			@out.close();
		}
	}
}
