// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.DataInputStream: big-endian primitives and modified UTF-8 strings.</summary>
	public class DataInputStream : FilterInputStream, DataInput
	{
		public DataInputStream(InputStream @in) : base(@in) { }

		public override int read(sbyte[] b) => @in.read(b, 0, b.Length);

		public void readFully(sbyte[] b) => readFully(b, 0, b.Length);

		public void readFully(sbyte[] b, int off, int len)
		{
			if (len < 0)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			int n = 0;
			while (n < len)
			{
				int count = @in.read(b, off + n, len - n);
				if (count < 0)
				{
					throw new EOFException();
				}
				n += count;
			}
		}

		private int next()
		{
			int c = @in.read();
			if (c < 0)
			{
				throw new EOFException();
			}
			return c;
		}

		public bool readBoolean() => next() != 0;

		public sbyte readByte() => (sbyte)next();

		public int readUnsignedByte() => next();

		public short readShort() => (short)((next() << 8) | next());

		public int readUnsignedShort() => (next() << 8) | next();

		public char readChar() => (char)((next() << 8) | next());

		public int readInt() => (next() << 24) | (next() << 16) | (next() << 8) | next();

		public long readLong() => ((long)readInt() << 32) | (readInt() & 0xFFFFFFFFL);

		public float readFloat() => java.lang.Float.intBitsToFloat(readInt());

		public double readDouble() => java.lang.Double.longBitsToDouble(readLong());

		/// <summary>Reads up to \n, \r or \r\n (bytes as Latin-1 chars); null at the end of the stream.</summary>
		public string readLine()
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			int c = @in.read();
			if (c < 0)
			{
				return null;
			}
			while (c >= 0 && c != '\n')
			{
				if (c == '\r')
				{
					if (!@in.markSupported())
					{
						@in = new BufferedInputStream(@in);
					}
					@in.mark(1);
					if (@in.read() != '\n')
					{
						@in.reset();
					}
					break;
				}
				sb.Append((char)c);
				c = @in.read();
			}
			return sb.ToString();
		}

		public string readUTF() => readUTF(this);

		public static string readUTF(DataInput input)
		{
			int length = input.readUnsignedShort();
			sbyte[] bytes = new sbyte[length];
			input.readFully(bytes, 0, length);
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder(length);
			for (int i = 0; i < length;)
			{
				int a = bytes[i++] & 0xff;
				if (a < 0x80)
				{
					sb.Append((char)a);
				}
				else if ((a & 0xe0) == 0xc0)
				{
					if (i >= length) throw new UTFDataFormatException();
					sb.Append((char)(((a & 0x1f) << 6) | (bytes[i++] & 0x3f)));
				}
				else if ((a & 0xf0) == 0xe0)
				{
					if (i + 1 >= length) throw new UTFDataFormatException();
					sb.Append((char)(((a & 0x0f) << 12) | ((bytes[i++] & 0x3f) << 6) | (bytes[i++] & 0x3f)));
				}
				else
				{
					throw new UTFDataFormatException();
				}
			}
			return sb.ToString();
		}
	}
}
