// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class ArrayStoreException : RuntimeException
	{
		public ArrayStoreException() { }

		public ArrayStoreException(string message) : base(message) { }
	}
}
