/*
 * A NetException subtype whose two constructors pass either a message-or-resource-ID pair or a
 * wrapped Throwable straight to the base class.
 */
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.net
{
	public class ConnectionClosedException : NetException
	{
		public ConnectionClosedException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
		public ConnectionClosedException(Throwable exception) : base(exception)
		{
		}
	}
}
