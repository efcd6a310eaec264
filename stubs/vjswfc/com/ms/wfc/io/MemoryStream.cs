// Stand-in for WFC (com.ms.wfc.io), written for this project: a data stream held in memory.
namespace com.ms.wfc.io
{
	public class MemoryStream : DataStream
	{
		private readonly System.IO.MemoryStream memory;

		public MemoryStream()
		{
			memory = new System.IO.MemoryStream();
		}

		public MemoryStream(sbyte[] bytes)
		{
			memory = new System.IO.MemoryStream();
			writeBytes(bytes, 0, bytes.Length);
			memory.Position = 0;
		}

		/// <summary>Copies the next <paramref name="size"/> bytes of <paramref name="source"/>; the new stream stands at its start.</summary>
		public MemoryStream(IByteStream source, int size)
		{
			memory = new System.IO.MemoryStream();
			sbyte[] buffer = new sbyte[size];
			int done = 0;
			while (done < size)
			{
				int n = source.read(buffer, done, size - done);
				if (n <= 0)
				{
					throw new IOException("End of stream");
				}
				done += n;
			}
			writeBytes(buffer, 0, size);
			memory.Position = 0;
		}

		public override void close()
		{
		}

		public override void flush()
		{
		}

		public override long getLength() => memory.Length;

		public override long getPosition() => memory.Position;

		public override void setPosition(long position) => memory.Position = position;

		public override int readBytes(sbyte[] buffer, int offset, int count)
		{
			byte[] bytes = new byte[count];
			int n = memory.Read(bytes, 0, count);
			System.Buffer.BlockCopy(bytes, 0, buffer, offset, n);
			return n;
		}

		public override void writeBytes(sbyte[] buffer, int offset, int count)
		{
			byte[] bytes = new byte[count];
			System.Buffer.BlockCopy(buffer, offset, bytes, 0, count);
			memory.Write(bytes, 0, count);
		}

		/// <summary>All the bytes of the stream, whatever its position.</summary>
		public virtual sbyte[] toByteArray()
		{
			byte[] bytes = memory.ToArray();
			sbyte[] result = new sbyte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
			return result;
		}

		/// <summary>Writes all the bytes of the stream to <paramref name="stream"/>.</summary>
		public virtual void writeTo(IByteStream stream)
		{
			sbyte[] bytes = toByteArray();
			stream.write(bytes, 0, bytes.Length);
		}
	}
}
