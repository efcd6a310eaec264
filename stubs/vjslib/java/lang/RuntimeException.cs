// Stand-in for the J# runtime (vjslib), written for this project: java.lang.RuntimeException.
namespace java.lang
{
	public class RuntimeException : Exception
	{
		public RuntimeException() { }

		public RuntimeException(string message) : base(message) { }

		public RuntimeException(Throwable cause) : base(cause) { }
	}
}
