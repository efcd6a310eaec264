// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class OptionalDataException : ObjectStreamException
	{
		public OptionalDataException() { }

		public OptionalDataException(string message) : base(message) { }
	}
}
