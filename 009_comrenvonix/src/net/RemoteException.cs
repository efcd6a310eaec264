using System;
using java.lang;

namespace com.renvonix.net
{
	/// <summary> An exception raised on the remote side, carrying the original exception
	/// and its formatted text.
	/// </summary>
	public class RemoteException : NetException
	{
		public readonly Throwable targetException;
		public readonly System.String formattedException;
		
		/// <summary> A constructor</summary>
		public RemoteException(Throwable targetException, System.String formattedException):base(targetException)
		{
			// The formatted text is kept apart from the exception so ToString can show it.
			this.targetException = targetException;
			this.formattedException = formattedException;
		}
		
		public override System.String ToString()
		{
			return new StringBuffer().append("RemoteException: ").append(formattedException).ToString();
		}
	}
}
