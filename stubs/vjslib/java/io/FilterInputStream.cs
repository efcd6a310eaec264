// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FilterInputStream : InputStream
	{
		protected InputStream @in;

		protected FilterInputStream(InputStream @in) => this.@in = @in;

		public override int read() => @in.read();

		public override int read(sbyte[] b, int off, int len) => @in.read(b, off, len);

		public override long skip(long n) => @in.skip(n);

		public override int available() => @in.available();

		public override void close() => @in.close();

		public override void mark(int readlimit) => @in.mark(readlimit);

		public override void reset() => @in.reset();

		public override bool markSupported() => @in.markSupported();
	}
}
