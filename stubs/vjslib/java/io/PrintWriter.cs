// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.PrintWriter: prints text to a Writer (or an OutputStream) and swallows errors.</summary>
	public class PrintWriter : Writer
	{
		protected Writer @out;

		private readonly bool autoFlush;

		private bool error;

		public PrintWriter(Writer @out) : this(@out, false) { }

		public PrintWriter(Writer @out, bool autoFlush)
		{
			this.@out = @out;
			this.autoFlush = autoFlush;
		}

		public PrintWriter(OutputStream @out) : this(new OutputStreamWriter(@out), false) { }

		public PrintWriter(OutputStream @out, bool autoFlush) : this(new OutputStreamWriter(@out), autoFlush) { }

		public override void write(char[] cbuf, int off, int len)
		{
			try
			{
				@out.write(cbuf, off, len);
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public override void write(string s)
		{
			try
			{
				@out.write(s);
			}
			catch (IOException)
			{
				error = true;
			}
		}

		public override void write(int c) => write(((char)c).ToString());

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

		public void print(string s) => write(s ?? "null");

		public void print(object o) => write(o == null ? "null" : o.ToString());

		public void print(char c) => write(c.ToString());

		public void print(char[] s) => write(new string(s));

		public void print(bool b) => write(b ? "true" : "false");

		public void print(int i) => write(java.lang.Integer.toString(i));

		public void print(long l) => write(java.lang.Long.toString(l));

		public void print(float f) => write(java.lang.Float.toString(f));

		public void print(double d) => write(java.lang.Double.toString(d));

		public void println()
		{
			write(global::System.Environment.NewLine);
			if (autoFlush)
			{
				flush();
			}
		}

		public void println(string s)
		{
			print(s);
			println();
		}

		public void println(object o)
		{
			print(o);
			println();
		}

		public void println(char c)
		{
			print(c);
			println();
		}

		public void println(char[] s)
		{
			print(s);
			println();
		}

		public void println(bool b)
		{
			print(b);
			println();
		}

		public void println(int i)
		{
			print(i);
			println();
		}

		public void println(long l)
		{
			print(l);
			println();
		}

		public void println(float f)
		{
			print(f);
			println();
		}

		public void println(double d)
		{
			print(d);
			println();
		}
	}
}
