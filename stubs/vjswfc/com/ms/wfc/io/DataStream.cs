// Stand-in for WFC (com.ms.wfc.io), written for this project: the typed reads and writes of a byte
// stream, little-endian; strings as their length in chars and UTF-16 chars, UTF strings as a 16-bit
// byte count and UTF-8 bytes.
namespace com.ms.wfc.io
{
	public abstract class DataStream : IDataStream, IByteStream
	{
		public abstract void close();

		public abstract void flush();

		public abstract long getLength();

		public abstract long getPosition();

		public abstract void setPosition(long position);

		public abstract int readBytes(sbyte[] buffer, int offset, int count);

		public abstract void writeBytes(sbyte[] buffer, int offset, int count);

		public virtual void writeBytes(sbyte[] buffer) => writeBytes(buffer, 0, buffer.Length);

		/// <summary>Reads the next count bytes (an IOException at the end of the stream).</summary>
		public virtual sbyte[] readBytes(int count)
		{
			sbyte[] buffer = new sbyte[count];
			System.Buffer.BlockCopy(readFully(count), 0, buffer, 0, count);
			return buffer;
		}

		private byte[] readFully(int count)
		{
			sbyte[] buffer = new sbyte[count];
			int done = 0;
			while (done < count)
			{
				int n = readBytes(buffer, done, count - done);
				if (n <= 0)
				{
					throw new IOException("End of stream");
				}
				done += n;
			}
			byte[] bytes = new byte[count];
			System.Buffer.BlockCopy(buffer, 0, bytes, 0, count);
			return bytes;
		}

		private void write(byte[] bytes)
		{
			sbyte[] buffer = new sbyte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
			writeBytes(buffer, 0, buffer.Length);
		}

		private static byte[] little(byte[] bytes)
		{
			if (!System.BitConverter.IsLittleEndian)
			{
				System.Array.Reverse(bytes);
			}
			return bytes;
		}

		public virtual bool readBoolean() => readFully(1)[0] != 0;

		public virtual sbyte readByte() => (sbyte)readFully(1)[0];

		public virtual char readChar() => System.BitConverter.ToChar(little(readFully(2)), 0);

		public virtual short readShort() => System.BitConverter.ToInt16(little(readFully(2)), 0);

		public virtual int readInt() => System.BitConverter.ToInt32(little(readFully(4)), 0);

		public virtual long readLong() => System.BitConverter.ToInt64(little(readFully(8)), 0);

		public virtual float readFloat() => System.BitConverter.ToSingle(little(readFully(4)), 0);

		public virtual double readDouble() => System.BitConverter.ToDouble(little(readFully(8)), 0);

		/// <summary>A string written by writeString; a length of -1 stands for null.</summary>
		public virtual string readString()
		{
			int length = readInt();
			return length < 0 ? null : System.Text.Encoding.Unicode.GetString(readFully(length * 2));
		}

		public virtual string readUTF()
		{
			int length = (ushort)readShort();
			return System.Text.Encoding.UTF8.GetString(readFully(length));
		}

		public virtual void writeBoolean(bool value) => write(new byte[] { (byte)(value ? 1 : 0) });

		public virtual void writeByte(sbyte value) => write(new byte[] { (byte)value });

		public virtual void writeChar(char value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeShort(short value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeInt(int value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeLong(long value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeFloat(float value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeDouble(double value) => write(little(System.BitConverter.GetBytes(value)));

		public virtual void writeString(string value)
		{
			if (value == null)
			{
				writeInt(-1);
				return;
			}
			writeInt(value.Length);
			write(System.Text.Encoding.Unicode.GetBytes(value));
		}

		public virtual void writeUTF(string value)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value ?? "");
			if (bytes.Length > 0xFFFF)
			{
				throw new IOException("String too long");
			}
			writeShort((short)bytes.Length);
			write(bytes);
		}

		/// <summary>The rest of a stream's bytes as a System.IO stream.</summary>
		public static System.IO.Stream toSystemStream(IDataStream stream)
		{
			IByteStream bytes = (IByteStream)stream;
			int length = (int)(bytes.getLength() - bytes.getPosition());
			sbyte[] buffer = new sbyte[length];
			int done = 0;
			while (done < length)
			{
				int n = bytes.read(buffer, done, length - done);
				if (n <= 0)
				{
					break;
				}
				done += n;
			}
			byte[] b = new byte[done];
			System.Buffer.BlockCopy(buffer, 0, b, 0, done);
			return new System.IO.MemoryStream(b);
		}
	
		/// <summary>Writes the string's characters as UTF-16 code units, without a length.</summary>
		public virtual void writeStringChars(string value)
		{
			write(System.Text.Encoding.Unicode.GetBytes(value));
		}

		public virtual void write(sbyte[] buffer, int offset, int count)
		{
			writeBytes(buffer, offset, count);
		}

		public virtual int read(sbyte[] buffer, int offset, int count)
		{
			return readBytes(buffer, offset, count);
		}
}
}
