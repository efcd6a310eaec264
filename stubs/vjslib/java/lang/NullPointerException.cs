// Stand-in for the J# runtime (vjslib), written for this project: java.lang.NullPointerException.
namespace java.lang
{
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
	}
}
