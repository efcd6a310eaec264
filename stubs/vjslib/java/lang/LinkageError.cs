// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class LinkageError : Error
	{
		public LinkageError() { }

		public LinkageError(string message) : base(message) { }
	}
}
