// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class IllegalMonitorStateException : RuntimeException
	{
		public IllegalMonitorStateException() { }

		public IllegalMonitorStateException(string message) : base(message) { }
	}
}
