// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;

		public FilterOutputStream(OutputStream @out) => this.@out = @out;

		public override void write(int b) => @out.write(b);

		public override void write(sbyte[] b, int off, int len) => @out.write(b, off, len);

		public override void flush() => @out.flush();

		public override void close()
		{
			try
			{
				flush();
			}
			catch (IOException)
			{
			}
			@out.close();
		}
	}
}
