namespace com.renvonix.utils
{
	/// <summary>
	/// A .NET stream over a Java input and output stream pair, the opposite of
	/// NetInputStreamWrapper and NetOutputStreamWrapper: reads come from the input stream and
	/// writes go to the output stream, as on a socket.
	/// </summary>
	public class JavaStreamWrapper : System.IO.Stream
	{
		private readonly java.io.InputStream inputStream;
		private readonly java.io.OutputStream outputStream;

		public JavaStreamWrapper(java.io.InputStream inputStream, java.io.OutputStream outputStream)
		{
			this.inputStream = inputStream;
			this.outputStream = outputStream;
		}

		public override bool CanRead { get { return inputStream != null; } }

		public override bool CanSeek { get { return false; } }

		public override bool CanWrite { get { return outputStream != null; } }

		public override long Length { get { throw new System.NotSupportedException(); } }

		public override long Position
		{
			get { throw new System.NotSupportedException(); }
			set { throw new System.NotSupportedException(); }
		}

		public override void Flush()
		{
			outputStream.flush();
		}

		/// <summary>
		/// Returns 0 at the end of the Java stream, where it gives -1.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			sbyte[] bytes = new sbyte[count];
			int read = inputStream.read(bytes, 0, count);
			if (read <= 0)
			{
				return 0;
			}
			System.Buffer.BlockCopy(bytes, 0, buffer, offset, read);
			return read;
		}

		public override long Seek(long offset, System.IO.SeekOrigin origin)
		{
			throw new System.NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new System.NotSupportedException();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			sbyte[] bytes = new sbyte[count];
			System.Buffer.BlockCopy(buffer, offset, bytes, 0, count);
			outputStream.write(bytes, 0, count);
		}
	}
}
