/*
 * Exception for the ORB and related runtime; each constructor forwards to LException, taking a
 * message or resource ID, a resource ID with one positional argument, or a wrapped Throwable.
 */
namespace com.renvonix.net
{
	/// <summary>
	/// Exception thrown by the ORB and related runtime.
	/// </summary>
	public class OrbException : com.renvonix.executive.locale.LException
	{
		public OrbException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}

		public OrbException(string resourceID, object positionalArgument) : base(resourceID, positionalArgument)
		{
		}

		public OrbException(java.lang.Throwable innerException) : base(innerException)
		{
		}

		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
