// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException() { }

		public ArithmeticException(string message) : base(message) { }
	}
}
