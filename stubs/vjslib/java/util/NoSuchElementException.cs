// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }

		public NoSuchElementException(string message) : base(message) { }
	}
}
