// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class Error : Throwable
	{
		public Error() { }

		public Error(string message) : base(message) { }

		public Error(string message, Throwable cause) : base(message, cause) { }

		public Error(Throwable cause) : base(cause) { }
	}
}
