// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class NotSerializableException : ObjectStreamException
	{
		public NotSerializableException() { }

		public NotSerializableException(string message) : base(message) { }
	}
}
