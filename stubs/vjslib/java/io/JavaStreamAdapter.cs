// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>A System.IO.Stream over a java.io InputStream or OutputStream (for .NET APIs that take a Stream).</summary>
	public class JavaStreamAdapter : global::System.IO.Stream
	{
		private readonly InputStream input;

		private readonly OutputStream output;

		public JavaStreamAdapter(InputStream input, OutputStream output)
		{
			this.input = input;
			this.output = output;
		}

		public override bool CanRead => input != null;

		public override bool CanSeek => false;

		public override bool CanWrite => output != null;

		public override long Length => throw new global::System.NotSupportedException();

		public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }

		public override void Flush() => output?.flush();

		public override int Read(byte[] buffer, int offset, int count)
		{
			int n = input.read((sbyte[])(global::System.Array)buffer, offset, count);
			return n < 0 ? 0 : n;
		}

		public override long Seek(long offset, global::System.IO.SeekOrigin origin) => throw new global::System.NotSupportedException();

		public override void SetLength(long value) => throw new global::System.NotSupportedException();

		public override void Write(byte[] buffer, int offset, int count) => output.write((sbyte[])(global::System.Array)buffer, offset, count);

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				input?.close();
				output?.close();
			}
			base.Dispose(disposing);
		}
	}
}
