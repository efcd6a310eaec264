// Stand-in for WFC (com.ms.wfc.io), written for this project: a failed Windows file operation.
namespace com.ms.wfc.io
{
	public class WinIOException : IOException
	{
		public WinIOException()
		{
		}

		private readonly int errorCode;

		/// <summary>An error of a Win32 call, with its error code.</summary>
		public WinIOException(int errorCode) : base("Win32 error " + errorCode)
		{
			this.errorCode = errorCode;
		}

		public virtual int getErrorCode()
		{
			return errorCode;
		}

		public WinIOException(string message) : base(message)
		{
		}
	}
}
