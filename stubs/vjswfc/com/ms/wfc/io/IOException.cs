// Stand-in for WFC (com.ms.wfc.io), written for this project: a failed read or write of a WFC stream.
namespace com.ms.wfc.io
{
	public class IOException : global::java.io.IOException
	{
		public IOException() { }

		public IOException(string message) : base(message) { }
	}
}
