// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class BindException : SocketException
	{
		public BindException() { }

		public BindException(string message) : base(message) { }
	}
}
