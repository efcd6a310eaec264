// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class ConnectException : SocketException
	{
		public ConnectException() { }

		public ConnectException(string message) : base(message) { }
	}
}
