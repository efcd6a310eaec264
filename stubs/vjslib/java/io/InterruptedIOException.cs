// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class InterruptedIOException : IOException
	{
		public InterruptedIOException() { }

		public InterruptedIOException(string message) : base(message) { }
	}
}
