// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class UTFDataFormatException : IOException
	{
		public UTFDataFormatException() { }

		public UTFDataFormatException(string message) : base(message) { }
	}
}
