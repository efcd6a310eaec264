/*
 * Collects written bytes in a ManagedByteArray it creates, growing it through setLength before
 * each write. currentPosition is both the write position and the byte count, matching the array's
 * logical length until reset puts both back to zero, which also returns the array to the pool.
 */
namespace com.renvonix.utils
{
	public sealed class ManagedByteArrayOutputStream : java.io.OutputStream
	{
		private readonly com.renvonix.utils.ManagedByteArray managedByteArray;
		private int currentPosition;
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void flush()
		{
		}
		/// <summary>
		/// Returns the live ManagedByteArray, not a copy; its length equals size().
		/// </summary>
		public com.renvonix.utils.ManagedByteArray getByteArray()
		{
			return this.managedByteArray;
		}
		public void reset()
		{
			this.managedByteArray.setLength(0);
			this.currentPosition = 0;
		}
		public int size()
		{
			return this.currentPosition;
		}
		public override void write(int aByte)
		{
			this.managedByteArray.setLength(this.currentPosition + 1);
			// The backing array is fetched only after setLength, since growing may replace it.
			sbyte[] target = this.managedByteArray.getByteArray();
			target[this.currentPosition++] = (sbyte) aByte;
		}
		public override void write(sbyte[] buffer)
		{
			this.managedByteArray.setLength(this.currentPosition + buffer.Length);
			sbyte[] target = this.managedByteArray.getByteArray();
			for (int i = 0; i < buffer.Length; i++)
			{
				target[this.currentPosition++] = buffer[i];
			}
		}
		public override void write(sbyte[] buffer, int offset, int length)
		{
			this.managedByteArray.setLength(this.currentPosition + length);
			sbyte[] target = this.managedByteArray.getByteArray();
			for (int i = offset; i < offset + length; i++)
			{
				target[this.currentPosition++] = buffer[i];
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public void writeTo(java.io.OutputStream stream)
		{
			// Writes only the first size() bytes, not the whole backing array, which may be
			// longer.
			stream.write(this.managedByteArray.getByteArray(), 0, this.currentPosition);
		}
		public ManagedByteArrayOutputStream()
		{
			this.managedByteArray = new com.renvonix.utils.ManagedByteArray();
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
