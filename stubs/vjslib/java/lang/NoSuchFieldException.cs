// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class NoSuchFieldException : Exception
	{
		public NoSuchFieldException() { }

		public NoSuchFieldException(string message) : base(message) { }
	}
}
