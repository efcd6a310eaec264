/*
 * Describes why an authentication attempt failed, as an integer reason code from the constants
 * below plus an optional message. The shorter constructors all funnel into the (message, reason)
 * constructor, and the ones taking a Throwable or a string set the reason to EXCEPTION. ToString
 * turns the code into user text and appends the message for the three codes that carry detail.
 */
using java.lang;
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[System.Serializable]
	public class AuthenticationFailure
	{
		/// <summary>
		/// Reason codes. ToString has a case for each of 1 to 19; any other value, including
		/// SERVER_LOCKED and RECONNECT_ALREADY_SIGNED_IN, gives the default text.
		/// </summary>
		public const int PASSWORD_REQUIRED = 1;
		public const int INVALID_LOGON = 2;
		public const int ALREADY_SIGNED_IN = 3;
		public const int EXCEPTION = 4;
		public const int PASSWORD_EXPIRED = 5;
		public const int ACCOUNT_DISABLED = 6;
		public const int ACCOUNT_LOCKED = 7;
		public const int NOT_RENVONIX_USER = 8;
		public const int ACCOUNT_EXPIRED = 9;
		public const int CHALLENGE = 10;
		public const int CERTIFICATE_EXPIRED = 11;
		public const int WRONG_CERTIFICATE_ISSUER = 12;
		public const int INVALID_RESPONSE = 13;
		public const int CERTIFICATE_NOT_YET_VALID = 14;
		public const int RESET_PASSWORD_SUCCESSFUL = 15;
		public const int RESET_PASSWORD_FAILED_NO_EMAIL = 16;
		public const int RESET_PASSWORD_FAILED_UNKNOWN_USER = 17;
		public const int RESET_PASSWORD_FAILED_EMAIL_NOT_SENT = 18;
		public const int RESET_PASSWORD_EXCEPTION = 19;
		public const int SERVER_LOCKED = 20;
		public const int RECONNECT_ALREADY_SIGNED_IN = 21;
		private const long serialVersionUID = -2666717682518166028L;
		/// <summary>
		/// Both fields are readonly, so a failure cannot change after construction.
		/// </summary>
		public readonly int reason;
		public readonly string exceptionMessage;
		/// <summary>
		/// Leaves exceptionMessage null. For the codes whose text appends the message, that null is
		/// what gets appended.
		/// </summary>
		public AuthenticationFailure(int reason) : this(null, reason)
		{
		}
		/// <summary>
		/// Takes the throwable's message and uses reason 4, EXCEPTION. A null throwable throws
		/// before the object is built.
		/// </summary>
		public AuthenticationFailure(Throwable throwable) : this(throwable.getMessage(), 4)
		{
		}
		/// <summary>
		/// Example: new AuthenticationFailure("timeout") gets reason 4, and ToString gives "An
		/// exception occured during authentication: timeout".
		/// </summary>
		public AuthenticationFailure(string message) : this(message, 4)
		{
		}
		public AuthenticationFailure(string message, int reason)
		{
			this.reason = reason;
			exceptionMessage = message;
		}
		public override string ToString()
		{
			// Maps the reason to a fixed English sentence; no locale lookup is done here.
			int s = reason;
			string u;
			switch (s)
			{
				case PASSWORD_REQUIRED:
					{
						u = "Username and password are required.";
						break;
					}

				case INVALID_LOGON:
					{
						u = "Invalid username or password.";
						break;
					}

				case ALREADY_SIGNED_IN:
					{
						u = "Already signed in from another location.";
						break;
					}

				case EXCEPTION:
					{
						u = new StringBuffer().append("An exception occured during authentication: ").append(exceptionMessage).ToString();
						break;
					}

				case PASSWORD_EXPIRED:
					{
						u = "Password expired.";
						break;
					}

				case ACCOUNT_DISABLED:
					{
						u = "Account disabled.";
						break;
					}

				case ACCOUNT_LOCKED:
					{
						u = "Account locked out.";
						break;
					}

				case NOT_RENVONIX_USER:
					{
						u = "Not an Renvonix user.";
						break;
					}

				case ACCOUNT_EXPIRED:
					{
						u = "Account expired.";
						break;
					}

				case CHALLENGE:
					{
						u = "Challenged.";
						break;
					}

				case CERTIFICATE_EXPIRED:
					{
						u = "Expired certificate.";
						break;
					}

				case WRONG_CERTIFICATE_ISSUER:
					{
						u = "Incorrect certificate issuer.";
						break;
					}

				case INVALID_RESPONSE:
					{
						u = "Invalid response.";
						break;
					}

				case CERTIFICATE_NOT_YET_VALID:
					{
						u = "Certificate not yet valid.";
						break;
					}

				case RESET_PASSWORD_SUCCESSFUL:
					{
						u = "Password reset.  Retry login.";
						break;
					}

				case RESET_PASSWORD_FAILED_NO_EMAIL:
					{
						u = "Could not reset password: no email address.";
						break;
					}

				case RESET_PASSWORD_FAILED_UNKNOWN_USER:
					{
						u = "Could not reset password: unknown user.";
						break;
					}

				case RESET_PASSWORD_FAILED_EMAIL_NOT_SENT:
					{
						// This code reports a reset that did succeed; exceptionMessage adds the
						// mail error.
						u = new StringBuffer().append("The password was reset, but the email could not be sent.  ").append(exceptionMessage).ToString();
						break;
					}

				case RESET_PASSWORD_EXCEPTION:
					{
						u = new StringBuffer().append("Error resetting password: ").append(exceptionMessage).ToString();
						break;
					}

				// Reached for 0, negative values, 20, 21 and anything above.
				default:
					{
						u = "Unknown authentication failure reason.";
						break;
					}

			}
			return u;
		}

		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// Shallow copy: the readonly fields are copied as they are.
			return base.MemberwiseClone();
		}
	}

}
