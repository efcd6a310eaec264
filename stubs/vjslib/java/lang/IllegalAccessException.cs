// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class IllegalAccessException : Exception
	{
		public IllegalAccessException() { }

		public IllegalAccessException(string message) : base(message) { }
	}
}
