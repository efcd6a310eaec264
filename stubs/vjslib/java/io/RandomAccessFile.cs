// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.RandomAccessFile over a System.IO.FileStream; modes "r" and "rw".</summary>
	public class RandomAccessFile : DataInput, DataOutput
	{
		private readonly global::System.IO.FileStream stream;

		private readonly DataInputStream input;

		private readonly DataOutputStream output;

		public RandomAccessFile(string name, string mode)
		{
			bool write = mode.IndexOf('w') >= 0;
			try
			{
				stream = new global::System.IO.FileStream(name, write ? global::System.IO.FileMode.OpenOrCreate : global::System.IO.FileMode.Open, write ? global::System.IO.FileAccess.ReadWrite : global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
			input = new DataInputStream(new InputStream.NetStream(stream));
			output = new DataOutputStream(new OutputStream.NetStream(stream));
		}

		public RandomAccessFile(File file, string mode) : this(file.getPath(), mode) { }

		public void seek(long pos) => stream.Position = pos;

		public long length() => stream.Length;

		public void setLength(long newLength) => stream.SetLength(newLength);

		public void close() => stream.Dispose();

		public int read() => stream.ReadByte();

		public int read(sbyte[] b) => input.read(b, 0, b.Length);

		public int read(sbyte[] b, int off, int len) => input.read(b, off, len);

		public void readFully(sbyte[] b) => input.readFully(b);

		public void readFully(sbyte[] b, int off, int len) => input.readFully(b, off, len);

		public bool readBoolean() => input.readBoolean();

		public sbyte readByte() => input.readByte();

		public int readUnsignedByte() => input.readUnsignedByte();

		public short readShort() => input.readShort();

		public int readUnsignedShort() => input.readUnsignedShort();

		public char readChar() => input.readChar();

		public int readInt() => input.readInt();

		public long readLong() => input.readLong();

		public float readFloat() => input.readFloat();

		public double readDouble() => input.readDouble();

		public string readLine()
		{
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			int c = read();
			if (c < 0)
			{
				return null;
			}
			while (c >= 0 && c != '\n')
			{
				if (c == '\r')
				{
					long p = stream.Position;
					if (read() != '\n')
					{
						stream.Position = p;
					}
					break;
				}
				sb.Append((char)c);
				c = read();
			}
			return sb.ToString();
		}

		public string readUTF() => input.readUTF();

		public void write(int b) => output.write(b);

		public void write(sbyte[] b) => output.write(b, 0, b.Length);

		public void write(sbyte[] b, int off, int len) => output.write(b, off, len);

		public void writeBoolean(bool v) => output.writeBoolean(v);

		public void writeByte(int v) => output.writeByte(v);

		public void writeShort(int v) => output.writeShort(v);

		public void writeChar(int v) => output.writeChar(v);

		public void writeInt(int v) => output.writeInt(v);

		public void writeLong(long v) => output.writeLong(v);

		public void writeFloat(float v) => output.writeFloat(v);

		public void writeDouble(double v) => output.writeDouble(v);

		public void writeBytes(string s) => output.writeBytes(s);

		public void writeChars(string s) => output.writeChars(s);

		public void writeUTF(string s) => output.writeUTF(s);
	}
}
