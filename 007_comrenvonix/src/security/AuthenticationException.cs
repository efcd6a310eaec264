/*
 * Exception that carries an AuthenticationFailure, so a catcher can read the reason code and its
 * text. Its own message is always the fixed string passed to LException.
 */
using com.renvonix.executive.locale;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	public class AuthenticationException : LException
	{
		public AuthenticationFailure authenticationFailure;
		public AuthenticationException(AuthenticationFailure authenticationFailure) : base("Authentication Failure", false)
		{
			this.authenticationFailure = authenticationFailure;
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}

}
