// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.DataOutputStream: big-endian primitives and modified UTF-8 strings.</summary>
	public class DataOutputStream : FilterOutputStream, DataOutput
	{
		protected int written;

		public DataOutputStream(OutputStream @out) : base(@out) { }

		public override void write(int b)
		{
			@out.write(b);
			written++;
		}

		public override void write(sbyte[] b, int off, int len)
		{
			@out.write(b, off, len);
			written += len;
		}

		public override void write(sbyte[] b) => write(b, 0, b.Length);

		public override void flush() => @out.flush();

		public void writeBoolean(bool v) => write(v ? 1 : 0);

		public void writeByte(int v) => write(v);

		public void writeShort(int v)
		{
			write((v >> 8) & 0xff);
			write(v & 0xff);
		}

		public void writeChar(int v) => writeShort(v);

		public void writeInt(int v)
		{
			write((int)((uint)v >> 24) & 0xff);
			write((v >> 16) & 0xff);
			write((v >> 8) & 0xff);
			write(v & 0xff);
		}

		public void writeLong(long v)
		{
			writeInt((int)(v >> 32));
			writeInt((int)v);
		}

		public void writeFloat(float v) => writeInt(java.lang.Float.floatToIntBits(v));

		public void writeDouble(double v) => writeLong(java.lang.Double.doubleToLongBits(v));

		public void writeBytes(string s)
		{
			foreach (char c in s)
			{
				write((sbyte)c);
			}
		}

		public void writeChars(string s)
		{
			foreach (char c in s)
			{
				writeChar(c);
			}
		}

		public void writeUTF(string s) => writeUTF(s, this);

		public static void writeUTF(string s, DataOutput output)
		{
			global::System.Collections.Generic.List<sbyte> bytes = new global::System.Collections.Generic.List<sbyte>(s.Length);
			foreach (char c in s)
			{
				if (c >= 0x0001 && c <= 0x007f)
				{
					bytes.Add((sbyte)c);
				}
				else if (c <= 0x07ff)
				{
					bytes.Add((sbyte)(0xc0 | ((c >> 6) & 0x1f)));
					bytes.Add((sbyte)(0x80 | (c & 0x3f)));
				}
				else
				{
					bytes.Add((sbyte)(0xe0 | ((c >> 12) & 0x0f)));
					bytes.Add((sbyte)(0x80 | ((c >> 6) & 0x3f)));
					bytes.Add((sbyte)(0x80 | (c & 0x3f)));
				}
			}
			if (bytes.Count > 65535)
			{
				throw new UTFDataFormatException("encoded string too long: " + bytes.Count + " bytes");
			}
			output.write((bytes.Count >> 8) & 0xff);
			output.write(bytes.Count & 0xff);
			output.write(bytes.ToArray(), 0, bytes.Count);
		}

		public int size() => written;
	}
}
