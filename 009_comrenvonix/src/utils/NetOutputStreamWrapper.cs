/*
 * Lets a .NET Stream be used where a java.io.OutputStream is expected. close, flush and each write
 * overload forward to the stream, and any exception raised there is rethrown as
 * java.io.IOException carrying the original message.
 */
using System;
using System.IO;
namespace com.renvonix.utils
{

	using System;
	using System.IO;
	public class NetOutputStreamWrapper : java.io.OutputStream
	{
			private readonly System.IO.Stream netStream;

		public NetOutputStreamWrapper(System.IO.Stream netStream)
		{
			this.netStream = netStream;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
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
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  flush()
		{
			try
			{
                netStream.Flush();
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
                throw new java.io.IOException(ex.Message);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(int value)
		{
			try
			{
                // Only the low 8 bits are written, so 0x1FF writes 255.
                netStream.WriteByte((byte) value);
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
                throw new java.io.IOException(ex.Message);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(sbyte[] buffer)
		{
			// Writes the whole buffer. This overload has no try of its own, so a failure reading
			// buffer.Length is not turned into IOException here.
			write(buffer, 0, buffer.Length);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(sbyte[] buffer, int offset, int count)
		{
			byte[] writeBytes;
			int i;
			try
			{
                // A negative count raises NegativeArraySizeException inside the try, before any
                // byte is copied or written.
                int len = count;
                if (len < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                }
			    writeBytes = new byte[len];
				// Signed bytes are copied into an unsigned array with the same bit pattern, so -1
				// becomes 255. An offset plus count past the end of the buffer fails here, inside
				// the try, before anything reaches the stream.
				for (i = 0; i < count; i++)
				{
					writeBytes[i] = (byte) buffer[offset + i];
				}
                // The converted bytes go to the stream in a single Write call.
                netStream.Write(writeBytes, 0, count);
			}
			catch (System.Exception e)
			{
				System.Exception ex = e;
				throw new java.io.IOException(ex.Message);
			}
		}
	}

}
