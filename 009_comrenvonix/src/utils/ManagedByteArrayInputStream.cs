/*
 * Reads the bytes of a ManagedByteArray between a start offset and an end fixed at construction,
 * without copying them. Each read fetches the current backing array through getByteArray, so it
 * sees later writes within the range but not growth beyond it, and reading after the array is
 * released runs into getByteArray's release check. mark and reset move between positions, and
 * close leaves the array untouched.
 */
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
	public class ManagedByteArrayInputStream : java.io.InputStream
	{
		private readonly com.renvonix.utils.ManagedByteArray managedByteArray;
		private readonly int endPosition;
		private int markAt;
		private int currentPosition;
		/// <summary>
		/// The range covers the array's length at the time this stream is created.
		/// </summary>
		public ManagedByteArrayInputStream(com.renvonix.utils.ManagedByteArray managedByteArray) : this(managedByteArray, 0, managedByteArray.getLength())
		{
		}
		public ManagedByteArrayInputStream(com.renvonix.utils.ManagedByteArray managedByteArray, int offset, int length)
		{
			// -1 means no mark yet; reset refuses to rewind until mark has been called.
			this.markAt = -1;
			this.managedByteArray = managedByteArray;
			this.currentPosition = offset;
			this.endPosition = this.currentPosition + length;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int available()
		{
			return this.endPosition - this.currentPosition;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void mark(int count)
		{
			this.markAt = this.currentPosition;
		}
		public override bool markSupported()
		{
			return true;
		}
		public override int read()
		{
			int result;
			if (this.currentPosition + 1 > this.endPosition)
			{
				result = -1;
			}
			else
			{
				sbyte[] source = this.managedByteArray.getByteArray();
				// Masking with 255 returns the byte as 0 to 255, so it cannot be mistaken for the
				// -1 end marker.
				result = (source[this.currentPosition++] & 255);
			}
			return result;
		}
		public override int read(sbyte[] buffer)
		{
			int result;
			// At the end -1 is returned; otherwise up to buffer.Length bytes are copied, and an
			// empty buffer yields 0.
			if (this.currentPosition + 1 > this.endPosition)
			{
				result = -1;
			}
			else
			{
				int count = 0;
				for (int i = 0; i < buffer.Length; i++)
				{
					if (this.currentPosition == this.endPosition)
					{
						break;
					}
					buffer[i] = this.managedByteArray.getByteArray()[this.currentPosition++];
					count++;
				}
				result = count;
			}
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(sbyte[] buffer, int offset, int length)
		{
			int result;
			if (this.currentPosition + 1 > this.endPosition)
			{
				result = -1;
			}
			else
			{
				int count = 0;
				// Fills buffer from offset onward and stops early at the end of the range,
				// returning the count copied.
				for (int i = offset; i < offset + length; i++)
				{
					if (this.currentPosition == this.endPosition)
					{
						break;
					}
					buffer[i] = this.managedByteArray.getByteArray()[this.currentPosition++];
					count++;
				}
				result = count;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void reset()
		{
			if (this.markAt == -1)
			{
				throw new java.io.IOException("mark was not called");
			}
			this.currentPosition = this.markAt;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override long skip(long count)
		{
			long newPosition = this.currentPosition + count;
			// Skipping past the end throws instead of stopping short; a count within the remaining
			// bytes moves by exactly that much and is returned.
			if (count > this.endPosition - this.currentPosition)
			{
				throw new java.io.IOException("skip called with argument beyond EOF");
			}
			this.currentPosition = (int) newPosition;
			return count;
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
