// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	public class EmptyStackException : java.lang.RuntimeException
	{
		public EmptyStackException() { }
	}
}
