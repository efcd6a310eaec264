/*
 * Exception for Passport sign-in that can't proceed; it keeps the authentication server name,
 * which may be null, and puts that name into its message.
 */
using System;
using com.renvonix.executive.locale;

namespace com.renvonix.client
{
	public class PassportNotConfiguredException : LException
	{
		public readonly String authenticationServer;
		
		public PassportNotConfiguredException() : this(null)
		{
		}
		
		public PassportNotConfiguredException(String authenticationServer) : base("Passport is not configured on the server " + authenticationServer + ".", false)
		{
			this.authenticationServer = authenticationServer;
		}
		
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
