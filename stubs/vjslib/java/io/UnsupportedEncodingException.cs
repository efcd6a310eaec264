// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException() { }

		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
