/*
 * A NetException that also carries an integer reason code and an optional text argument for that
 * reason; the message or resource ID and its flag go to the base class unchanged.
 */
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.net
{
	public class ConnectionRejectedException : NetException
	{
		/// <summary>
		/// The REASON_ constants give the codes 0 to 7; the constructors store whatever int they
		/// are given and do not check it against this range.
		/// </summary>
		public const int REASON_MINIMUM_VERSION = 0;
		public const int REASON_MAXIMUM_VERSION = 1;
		public const int REASON_CLIENT_BLOCKED = 2;
		public const int REASON_DOMAIN_BLOCKED = 3;
		public const int REASON_CLIENT_SECRET = 4;
		public const int REASON_DOMAIN_SECRET = 5;
		public const int REASON_AUTHENTICATION_REQUIRED = 6;
		public const int REASON_CLIENT_UNKNOWN = 7;
		private const long serialVersionUID = -7432540967305798686L;
		public readonly int reasonCode;
		public readonly string reasonArgument;
		public ConnectionRejectedException(int reasonCode, string reasonArgument, string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
			this.reasonCode = reasonCode;
			this.reasonArgument = reasonArgument;
		}
		public ConnectionRejectedException(int reasonCode, string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
			this.reasonCode = reasonCode;
			// With no argument supplied, the field is the empty string rather than null.
			this.reasonArgument = "";
		}
	}
}
