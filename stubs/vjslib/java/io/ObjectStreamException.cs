// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class ObjectStreamException : IOException
	{
		public ObjectStreamException() { }

		public ObjectStreamException(string message) : base(message) { }
	}
}
