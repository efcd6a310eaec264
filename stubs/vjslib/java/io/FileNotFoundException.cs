// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException() { }

		public FileNotFoundException(string message) : base(message) { }
	}
}
