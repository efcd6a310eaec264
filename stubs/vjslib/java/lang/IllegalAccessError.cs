// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class IllegalAccessError : LinkageError
	{
		public IllegalAccessError() { }

		public IllegalAccessError(string message) : base(message) { }
	}
}
