// Stand-in for WFC (com.ms.wfc.app), written for this project: the event of an exception that a UI thread did not handle.
namespace com.ms.wfc.app
{
	public class ThreadExceptionEvent : global::com.ms.wfc.core.Event
	{
		public readonly global::java.lang.Throwable exception;

		public ThreadExceptionEvent(System.Exception exception)
		{
			this.exception = global::com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
		}
	}
}
