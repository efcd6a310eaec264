// Stand-in for WFC (com.ms.wfc.core), written for this project: a failed Win32 call, with the system's
// text for its error code.
namespace com.ms.wfc.core
{
	public class WFCWin32Exception : WFCException
	{
		private readonly int errorCode;

		public WFCWin32Exception(int errorCode) : base(new System.ComponentModel.Win32Exception(errorCode).Message)
		{
			this.errorCode = errorCode;
		}

		public WFCWin32Exception(int errorCode, string message) : base(message)
		{
			this.errorCode = errorCode;
		}

		public virtual int getErrorCode() => errorCode;
	}
}
