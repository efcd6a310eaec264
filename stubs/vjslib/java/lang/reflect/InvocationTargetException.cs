// Stand-in for the J# runtime (vjslib), written for this project: java.lang.reflect.InvocationTargetException.
namespace java.lang.reflect
{
	public class InvocationTargetException : java.lang.Exception
	{
		private readonly global::System.Exception target;

		public InvocationTargetException()
		{
		}

		public InvocationTargetException(global::System.Exception target) : base((string)null)
		{
			this.target = target;
		}

		/// <summary>The exception that the invoked method threw, as a Java throwable.</summary>
		public virtual java.lang.Throwable getTargetException()
		{
			return target == null ? null : global::com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(target);
		}
	}
}
