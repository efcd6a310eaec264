// Stand-in for the J# runtime (vjslib), written for this project.
namespace com.ms.vjsharp.lang
{
	/// <summary>
	/// The J# view of a .NET exception as a java.lang.Throwable: a Throwable passes as it is; any other
	/// exception is wrapped (NullReferenceException as NullPointerException, InvalidCastException as
	/// ClassCastException, and so on, as J# maps them), keeping the original as the inner exception.
	/// </summary>
	public class ThrowableWrapper : java.lang.Throwable
	{
		private readonly System.Exception wrapped;

		public ThrowableWrapper(System.Exception wrapped) : base(wrapped == null ? null : wrapped.Message)
		{
			this.wrapped = wrapped;
		}

		public System.Exception getWrappedException() => wrapped;

		public static java.lang.Throwable wrapThrowable(System.Exception e)
		{
			if (e == null)
			{
				return null;
			}
			java.lang.Throwable t = e as java.lang.Throwable;
			if (t != null)
			{
				return t;
			}
			java.lang.Throwable mapped;
			if (e is System.NullReferenceException) mapped = new java.lang.NullPointerException();
			else if (e is System.InvalidCastException) mapped = new java.lang.ClassCastException(e.Message);
			else if (e is System.IndexOutOfRangeException) mapped = new java.lang.ArrayIndexOutOfBoundsException(e.Message);
			else if (e is System.ArgumentOutOfRangeException) mapped = new java.lang.IndexOutOfBoundsException(e.Message);
			else if (e is System.DivideByZeroException) mapped = new java.lang.ArithmeticException("/ by zero");
			else if (e is System.OutOfMemoryException) mapped = new java.lang.OutOfMemoryError(e.Message);
			else if (e is System.StackOverflowException) mapped = new java.lang.StackOverflowError(e.Message);
			else if (e is System.ArrayTypeMismatchException) mapped = new java.lang.ArrayStoreException(e.Message);
			else if (e is System.Threading.ThreadInterruptedException) mapped = new java.lang.InterruptedException(e.Message);
			else if (e is System.Threading.SynchronizationLockException) mapped = new java.lang.IllegalMonitorStateException(e.Message);
			else if (e is System.ArgumentException) mapped = new java.lang.IllegalArgumentException(e.Message);
			else if (e is System.IO.FileNotFoundException) mapped = new java.io.FileNotFoundException(e.Message);
			else if (e is System.IO.EndOfStreamException) mapped = new java.io.EOFException(e.Message);
			else if (e is System.IO.IOException) mapped = new java.io.IOException(e.Message);
			else return new ThrowableWrapper(e);
			mapped.initCause(new ThrowableWrapper(e));
			return mapped;
		}
	}
}
