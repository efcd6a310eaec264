// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.security
{
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException() { }

		public GeneralSecurityException(string message) : base(message) { }
	}
}
