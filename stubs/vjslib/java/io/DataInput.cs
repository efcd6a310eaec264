// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface DataInput
	{
		void readFully(sbyte[] b);

		void readFully(sbyte[] b, int off, int len);

		bool readBoolean();

		sbyte readByte();

		int readUnsignedByte();

		short readShort();

		int readUnsignedShort();

		char readChar();

		int readInt();

		long readLong();

		float readFloat();

		double readDouble();

		string readLine();

		string readUTF();
	}
}
