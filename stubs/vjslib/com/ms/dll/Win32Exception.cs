// Stand-in for the J# runtime (com.ms.dll), written for this project: a failed Win32 call and its error code.
namespace com.ms.dll
{
	public class Win32Exception : java.lang.RuntimeException
	{
		private readonly int errorCode;

		public Win32Exception(int errorCode) : base("Win32 error " + errorCode)
		{
			this.errorCode = errorCode;
		}

		public virtual int getErrorCode()
		{
			return errorCode;
		}
	}
}
