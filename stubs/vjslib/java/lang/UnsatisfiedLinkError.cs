// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class UnsatisfiedLinkError : LinkageError
	{
		public UnsatisfiedLinkError() { }

		public UnsatisfiedLinkError(string message) : base(message) { }
	}
}
