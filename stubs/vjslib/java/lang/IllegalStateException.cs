// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }

		public IllegalStateException(string message) : base(message) { }
	}
}
