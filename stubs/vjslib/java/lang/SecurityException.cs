// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class SecurityException : RuntimeException
	{
		public SecurityException() { }

		public SecurityException(string message) : base(message) { }
	}
}
