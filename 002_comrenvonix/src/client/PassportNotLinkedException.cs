/*
 * Exception that carries the Passport found not linked to a user, so a handler can act on that
 * same Passport.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.client
{
	public class PassportNotLinkedException : LException
	{
		public readonly Passport passport;
		
		public PassportNotLinkedException(Passport passport) : base("The passport was not linked.", false)
		{
			this.passport = passport;
		}
		
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
