// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException() { }

		public IOException(string message) : base(message) { }
	}
}
