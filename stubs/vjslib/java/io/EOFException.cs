// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class EOFException : IOException
	{
		public EOFException() { }

		public EOFException(string message) : base(message) { }
	}
}
