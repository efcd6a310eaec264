// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class NotActiveException : ObjectStreamException
	{
		public NotActiveException() { }

		public NotActiveException(string message) : base(message) { }
	}
}
