/*
 * Exception thrown when offline work is refused; reason holds one of the constants below: no
 * earlier connection was made, or the user canceled identity selection.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.client
{
	public class UnableToWorkOfflineException : LException
	{
		public readonly int reason;
		
		public const int MUST_CONNECT_AT_LEAST_ONCE = 1;
		
		public const int USER_CANCELED_IDENTITY_SELECTION = 2;
		
		public UnableToWorkOfflineException(int reason) : base("Unable to work offline", false)
		{
			this.reason = reason;
		}
		
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
