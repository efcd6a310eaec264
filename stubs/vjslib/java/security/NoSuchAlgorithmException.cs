// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.security
{
	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException() { }

		public NoSuchAlgorithmException(string message) : base(message) { }
	}
}
