// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }

		public IndexOutOfBoundsException(string message) : base(message) { }
	}
}
