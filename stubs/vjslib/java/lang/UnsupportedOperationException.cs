// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }

		public UnsupportedOperationException(string message) : base(message) { }
	}
}
