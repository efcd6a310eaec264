// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class Error : Throwable
	{
		public Error() { }

		public Error(string message) : base(message) { }

		public Error(Throwable cause) : base(cause) { }
	}
}
