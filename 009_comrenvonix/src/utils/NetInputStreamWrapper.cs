/*
 * Lets a .NET Stream be used where a java.io.InputStream is expected. Reads are forwarded to the
 * stream, and any exception they raise is rethrown as java.io.IOException with the same message.
 * End of stream is reported as -1, as Java callers expect. Marking is not supported, and skip
 * works by seeking.
 */
using System;
using System.IO;
namespace com.renvonix.utils
{

	using System;
	using System.IO;
	public class NetInputStreamWrapper : java.io.InputStream
	{
			private readonly System.IO.Stream netStream;

		public NetInputStreamWrapper(System.IO.Stream netStream)
		{
			this.netStream = netStream;
		}
		
		/// <summary>
		/// Always reports 0 bytes ready, whatever the stream holds.
		/// </summary>
		public override int available()
		{
			return 0;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
			try
			{
				netStream.Close();
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
                throw new java.io.IOException(ex.Message);
			}
		}
		
		/// <summary>
		/// readLimit is ignored. markSupported returns false and reset does nothing, so a mark
		/// cannot be returned to.
		/// </summary>
		public override void  mark(int readLimit)
		{
			base.mark(0);
		}
		
		public override bool markSupported()
		{
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read()
		{
			int result;
			try
			{
				// Stream.ReadByte already returns -1 at end of stream and 0 to 255 otherwise,
				// which matches the Java contract for read().
				result = netStream.ReadByte();
				return result;
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
                throw new java.io.IOException(ex.Message);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer)
		{
			return read(buffer, 0, buffer.Length);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer, int offset, int count)
		{
			byte[] readBytes;
			int readByteCount, i;
			try
			{
                int len = count;
                if (len < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                }
			    // Bytes land in a temporary unsigned array first, because the Java buffer holds
			    // signed bytes.
			    readBytes = new byte[len];
				readByteCount = netStream.Read(readBytes, 0, count);
				// Stream.Read signals end of stream with 0, which becomes -1 here. A request for
				// zero bytes still returns 0.
				if (readByteCount == 0 && count > 0)
				{
					return -1;
				}
				for (i = 0; i < readByteCount; i++)
				{
					// The cast keeps the bit pattern, so byte 200 is stored as -56.
					buffer[offset + i] = (sbyte) readBytes[i];
				}
				return readByteCount;
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
			    throw new java.io.IOException(ex.Message);
			}
		}
		
		public override void  reset()
		{
		}
		
		/// <summary>
		/// Needs a seekable stream, and it returns the number of bytes skipped.
		/// </summary>
		public override long skip(long count)
		{
			long startPosition = netStream.Position;
			// Seek returns the new absolute position, so subtracting the start gives the count.
			// For example, at position 10 a skip of 5 gives 15 - 10 = 5.
			return netStream.Seek(count, System.IO.SeekOrigin.Current) - startPosition;
		}
	}
}
