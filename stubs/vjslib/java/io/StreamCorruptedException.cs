// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class StreamCorruptedException : ObjectStreamException
	{
		public StreamCorruptedException() { }

		public StreamCorruptedException(string message) : base(message) { }
	}
}
