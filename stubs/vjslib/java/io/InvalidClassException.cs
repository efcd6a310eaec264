// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class InvalidClassException : ObjectStreamException
	{
		public InvalidClassException() { }

		public InvalidClassException(string message) : base(message) { }
	}
}
