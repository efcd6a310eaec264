// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.PrintStream: prints text in the platform encoding and swallows errors.</summary>
	public class PrintStream : FilterOutputStream
	{
		private readonly bool autoFlush;

		private bool error;

		public PrintStream(OutputStream @out) : this(@out, false) { }

		public PrintStream(OutputStream @out, bool autoFlush) : base(@out) => this.autoFlush = autoFlush;

		public PrintStream(global::System.IO.Stream stream, bool autoFlush) : this(new OutputStream.NetStream(stream), autoFlush) { }

		public override void write(int b)
		{
			try
			{
				@out.write(b);
				if (autoFlush && b == '\n')
				{
					@out.flush();
				}
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public override void write(sbyte[] b, int off, int len)
		{
			try
			{
				@out.write(b, off, len);
				if (autoFlush)
				{
					@out.flush();
				}
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public override void flush()
		{
			try
			{
				@out.flush();
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public override void close()
		{
			try
			{
				@out.close();
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public void print(string s)
		{
			byte[] bytes = global::System.Text.Encoding.Default.GetBytes(s ?? "null");
			write((sbyte[])(global::System.Array)bytes, 0, bytes.Length);
		}

		public void print(object o) => print(o == null ? "null" : o.ToString());

		public void print(char c) => print(c.ToString());

		public void print(char[] s) => print(new string(s));

		public void print(bool b) => print(b ? "true" : "false");

		public void print(int i) => print(java.lang.Integer.toString(i));

		public void print(long l) => print(java.lang.Long.toString(l));

		public void print(float f) => print(java.lang.Float.toString(f));

		public void print(double d) => print(java.lang.Double.toString(d));

		public void println() => print(global::System.Environment.NewLine);

		public void println(string s) => print((s ?? "null") + global::System.Environment.NewLine);

		public void println(object o) => println(o == null ? "null" : o.ToString());

		public void println(char c) => println(c.ToString());

		public void println(char[] s) => println(new string(s));

		public void println(bool b) => println(b ? "true" : "false");

		public void println(int i) => println(java.lang.Integer.toString(i));

		public void println(long l) => println(java.lang.Long.toString(l));

		public void println(float f) => println(java.lang.Float.toString(f));

		public void println(double d) => println(java.lang.Double.toString(d));
	}
}
