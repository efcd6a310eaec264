// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface DataOutput
	{
		void write(int b);

		void write(sbyte[] b);

		void write(sbyte[] b, int off, int len);

		void writeBoolean(bool v);

		void writeByte(int v);

		void writeShort(int v);

		void writeChar(int v);

		void writeInt(int v);

		void writeLong(long v);

		void writeFloat(float v);

		void writeDouble(double v);

		void writeBytes(string s);

		void writeChars(string s);

		void writeUTF(string s);
	}
}
