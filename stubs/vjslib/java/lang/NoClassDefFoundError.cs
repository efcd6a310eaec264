// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class NoClassDefFoundError : LinkageError
	{
		public NoClassDefFoundError() { }
	}
}
