/*
 * A network exception for working offline that adds a reason code, REASON_USER or REASON_OTHER, to
 * the message or resource ID passed on to NetException.
 */
namespace com.renvonix.net
{
	
	//----- PACKAGE "com.renvonix.net" ------------------------------------
	using System;
	public class WorkOfflineException:NetException
	{
		public const int REASON_USER = 0;
		public const int REASON_OTHER = 1;
		public readonly int reason;
		public WorkOfflineException(int reason, System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
			this.reason = reason;
		}
	}
}
