// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class InterruptedException : Exception
	{
		public InterruptedException() { }

		public InterruptedException(string message) : base(message) { }
	}
}
