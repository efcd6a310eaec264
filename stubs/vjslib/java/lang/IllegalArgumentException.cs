// Stand-in for the J# runtime (vjslib), written for this project: java.lang.IllegalArgumentException.
namespace java.lang
{
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }

		public IllegalArgumentException(string message) : base(message) { }
	}
}
