// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }

		public NumberFormatException(string message) : base(message) { }
	}
}
