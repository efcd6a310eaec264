/*
 * Reports failed checks and internal errors through ApplicationContext, with every helper
 * funnelling into errorFound.
 */
namespace com.renvonix.utils
{
	public sealed class ErrorHandling
	{
		public static void assert(bool success)
		{
			com.renvonix.utils.ErrorHandling.assert(success, "Assert Failed!");
		}
		public static void assert(bool success, string message)
		{
			if (!success)
			{
				// The stack trace is appended so the advised message shows where the check failed.
				errorFound(new java.lang.StringBuffer().append(message).append("\nStack Trace: \n").append(com.ms.wfc.util.Debug.getStackTraceText()).ToString());
			}
		}
		
		public static void errorFound()
		{
			com.renvonix.utils.ErrorHandling.errorFound("Error Found!");
		}
		public static void errorFound(string message)
		{
			// The error is thrown and caught at once, so the message is always advised first. It
			// reaches the caller only when ApplicationContext allows breakpoints. Otherwise
			// errorFound returns normally and the caller keeps running.
			try
			{
				throw new InvalidStateError(message, false);
			}
			catch (InvalidStateError)
			{
				com.renvonix.utils.ApplicationContext.advise(message);
				if (com.renvonix.utils.ApplicationContext.allowBreakpoints())
				{
					throw;
				}
			}
		}
		
		public static void invalidArgument(object argument)
		{
			com.renvonix.utils.ErrorHandling.errorFound(new java.lang.StringBuffer().append("WARNING! Invalid argument: ").append(argument).ToString());
		}
		
		public static void notYetImplemented()
		{
			com.renvonix.utils.ErrorHandling.errorFound("WARNING! Not yet implemented.");
		}
		public ErrorHandling()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
