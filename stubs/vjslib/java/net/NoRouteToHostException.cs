// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class NoRouteToHostException : SocketException
	{
		public NoRouteToHostException() { }

		public NoRouteToHostException(string message) : base(message) { }
	}
}
