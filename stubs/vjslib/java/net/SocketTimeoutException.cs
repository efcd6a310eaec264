// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class SocketTimeoutException : java.io.InterruptedIOException
	{
		public SocketTimeoutException() { }

		public SocketTimeoutException(string message) : base(message) { }
	}
}
