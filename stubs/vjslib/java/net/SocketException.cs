// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class SocketException : java.io.IOException
	{
		public SocketException() { }

		public SocketException(string message) : base(message) { }
	}
}
