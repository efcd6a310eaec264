/*
 * Carries the outcome of one logon attempt as a serializable value. It holds a status code
 * alongside the user's context and profile, whether authentication is enabled, an exception reason
 * and a help URL. All fields are readonly and are set once in the constructor.
 */
namespace com.renvonix.admin
{
	using Serializable				= java.io.Serializable;

	using Profile					= com.renvonix.utils.Profile;

	[System.Serializable()]
	public class LogonHandshake
	{
		/*=====================================================================*/
		public const int SUCCESS					= 0;
		public const int PASSWORD_REQUIRED			= 1;
		public const int INVALID_LOGON				= 2;
		public const int EXCEPTION					= 3;
		public const int ALREADY_SIGNED_IN			= 4;

		/*=====================================================================*/
		public readonly UserContext					userContext;
		public readonly Profile						userProfile;
		public readonly bool						isAuthenticationEnabled;

		/// <summary>
		/// The constructor stores any int here without checking it against SUCCESS through
		/// ALREADY_SIGNED_IN above.
		/// </summary>
		public readonly int							status;
		public readonly string						exceptionReason;
		public readonly string						helpURL;

		/*=====================================================================*/
		public LogonHandshake(
			UserContext		userContext,
			Profile			userProfile,
			bool			isAuthenticationEnabled,
			int				status, 
			string			exceptionReason,
			string			helpURL)
		{
			this.userContext				= userContext;
			this.userProfile				= userProfile;
			this.isAuthenticationEnabled	= isAuthenticationEnabled;
			this.status						= status;
			this.exceptionReason			= exceptionReason;
			this.helpURL					= helpURL;
		}
	}

}
