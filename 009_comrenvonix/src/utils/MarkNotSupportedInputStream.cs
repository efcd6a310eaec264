namespace com.renvonix.utils
{
	/// <summary>
	/// Passes every call to the inner stream but reports that mark is unsupported, so callers that
	/// check markSupported won't try to rewind.
	/// </summary>
	public class MarkNotSupportedInputStream : java.io.InputStream
	{
		private readonly java.io.InputStream innerStream;
		public MarkNotSupportedInputStream(java.io.InputStream innerStream)
		{
			this.innerStream = innerStream;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int available()
		{
			int result = this.innerStream.available();
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
			this.innerStream.close();
		}
		public override void mark(int readLimit)
		{
			// mark and reset are still passed to the inner stream for callers that skip the
			// markSupported check.
			this.innerStream.mark(readLimit);
		}
		public override bool markSupported()
		{
			bool result = false;
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read()
		{
			int result = this.innerStream.read();
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer)
		{
			// Passed as a range read so the inner stream's three-argument read does the work.
			int result = this.innerStream.read(buffer, 0, buffer.Length);
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer, int offset, int count)
		{
			int result = this.innerStream.read(buffer, offset, count);
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void reset()
		{
			this.innerStream.reset();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override long skip(long count)
		{
			long result = this.innerStream.skip(count);
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object c = base.MemberwiseClone();
			return c;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			string description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return description;
		}
	}
}
