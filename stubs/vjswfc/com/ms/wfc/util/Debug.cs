// Stand-in for WFC (com.ms.wfc.util), written for this project: debugging text of the stack and of exceptions.
namespace com.ms.wfc.util
{
	public class Debug
	{
		/// <summary>The calling thread's stack, one frame a line.</summary>
		public static string getStackTraceText()
		{
			return System.Environment.StackTrace;
		}

		/// <summary>The exception's type, message and stack.</summary>
		public static string getExceptionText(System.Exception exception)
		{
			return exception == null ? "" : exception.ToString();
		}
	}
}
