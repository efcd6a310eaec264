// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class NoSuchMethodException : Exception
	{
		public NoSuchMethodException() { }

		public NoSuchMethodException(string message) : base(message) { }
	}
}
