// Stand-in for the J# runtime (vjslib), written for this project: java.lang.Exception.
namespace java.lang
{
	public class Exception : Throwable
	{
		public Exception() { }

		public Exception(string message) : base(message) { }

		public Exception(string message, Throwable cause) : base(message, cause) { }

		public Exception(Throwable cause) : base(cause) { }
	}
}
