// Stand-in for the J# runtime (vjslib), written for this project: java.lang.ClassNotFoundException.
namespace java.lang
{
	public class ClassNotFoundException : Exception
	{
		public ClassNotFoundException() { }

		public ClassNotFoundException(string message) : base(message) { }
	}
}
