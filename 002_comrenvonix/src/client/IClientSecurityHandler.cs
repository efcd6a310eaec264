/*
 * Declares the credential hooks the client calls: get an online or offline user, look up or change
 * a password, ask whether an existing session may be ended, and hear of a successful sign-in or
 * password change. The prompting methods may throw UserCanceledOperationException.
 */
using com.ms.vjsharp.cor;
 /* SystemProbe */
using com.renvonix.client;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.security;

namespace com.renvonix.client
{
	[JavaInterface]
	public interface IClientSecurityHandler
	{
		// Interface methods

		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		string changePassword ();
		BoundUser getOfflineUser ();

		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		User getOnlineUser (User lastUser, string[] passwordOut, AuthenticationFailure reason, bool mayChangeUser, bool[] resetPasswordOut, Passport[] passportOut);
		string getUserPassword (BoundUser user);

		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		bool mayEndExistingSession ();
		void notePasswordChanged (User user, string password);
		void noteSuccessfulSignIn (BoundUser user, string password);
	}
}
