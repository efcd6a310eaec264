// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException() { }

		public UnknownHostException(string message) : base(message) { }
	}
}
