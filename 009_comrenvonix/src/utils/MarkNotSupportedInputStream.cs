/*
 * Passes every call to the wrapped stream but reports markSupported as false, so callers that
 * check it will not rely on mark and reset. mark and reset are still forwarded and act as the
 * inner stream does.
 */
namespace com.renvonix.utils
{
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
			return this.innerStream.available();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
			// Closing this wrapper closes the inner stream too.
			this.innerStream.close();
		}
		public override void mark(int readLimit)
		{
			this.innerStream.mark(readLimit);
		}
		public override bool markSupported()
		{
			return false;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read()
		{
			return this.innerStream.read();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer)
		{
			// Forwarded as the three-argument read over the whole buffer, so the inner stream's
			// own one-argument read is never called.
			return this.innerStream.read(buffer, 0, buffer.Length);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer, int offset, int count)
		{
			return this.innerStream.read(buffer, offset, count);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void reset()
		{
			this.innerStream.reset();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override long skip(long count)
		{
			return this.innerStream.skip(count);
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
