// Stand-in for WFC (com.ms.wfc.io), written for this project: typed values read from and written to a stream.
namespace com.ms.wfc.io
{
	public interface IDataStream
	{
		void close();

		bool readBoolean();

		sbyte readByte();

		char readChar();

		short readShort();

		int readInt();

		long readLong();

		float readFloat();

		double readDouble();

		string readString();

		string readUTF();

		void writeBoolean(bool value);

		void writeByte(sbyte value);

		void writeChar(char value);

		void writeShort(short value);

		void writeInt(int value);

		void writeLong(long value);

		void writeFloat(float value);

		void writeDouble(double value);

		void writeString(string value);

		void writeUTF(string value);

		void writeBytes(sbyte[] buffer);
	}
}
