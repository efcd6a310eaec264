// Stand-in for WFC (com.ms.wfc.io), written for this project: a failed Windows file operation.
namespace com.ms.wfc.io
{
	public class WinIOException : IOException
	{
		public WinIOException()
		{
		}

		public WinIOException(string message) : base(message)
		{
		}
	}
}
