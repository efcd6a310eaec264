// Stand-in for WFC (com.ms.wfc.io), written for this project: a data stream over another byte stream
// (the System.IO streams underneath already buffer).
namespace com.ms.wfc.io
{
	public class BufferedStream : DataStream
	{
		private readonly IByteStream stream;

		public BufferedStream(IByteStream stream)
		{
			this.stream = stream;
		}

		public override void close() => stream.close();

		public override void flush() => stream.flush();

		public override long getLength() => stream.getLength();

		public override long getPosition() => stream.getPosition();

		public override void setPosition(long position) => stream.setPosition(position);

		public override int readBytes(sbyte[] buffer, int offset, int count) => stream.read(buffer, offset, count);

		public override void writeBytes(sbyte[] buffer, int offset, int count) => stream.write(buffer, offset, count);
	}
}
