// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class ClassCastException : RuntimeException
	{
		public ClassCastException() { }

		public ClassCastException(string message) : base(message) { }
	}
}
