// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException() { }
	}
}
