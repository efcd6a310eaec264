// Stand-in for WFC (com.ms.wfc.io), written for this project: a stream of bytes with a position.
namespace com.ms.wfc.io
{
	public interface IByteStream
	{
		void close();

		void flush();

		long getLength();

		long getPosition();

		void setPosition(long position);

		/// <summary>Reads up to count bytes; returns how many were read (0 at the end).</summary>
		int read(sbyte[] buffer, int offset, int count);

		void write(sbyte[] buffer, int offset, int count);
	}
}
