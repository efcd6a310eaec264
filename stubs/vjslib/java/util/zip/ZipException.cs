// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	public class ZipException : java.io.IOException
	{
		public ZipException() { }

		public ZipException(string message) : base(message) { }
	}
}
