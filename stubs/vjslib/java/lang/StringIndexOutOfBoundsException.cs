// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException() { }

		public StringIndexOutOfBoundsException(string message) : base(message) { }
	}
}
