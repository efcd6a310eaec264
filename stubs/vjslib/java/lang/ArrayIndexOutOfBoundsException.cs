// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }

		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
	}
}
