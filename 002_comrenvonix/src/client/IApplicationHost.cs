/*
 * Declares what the client startup and session code needs from its hosting application. The host
 * handles prompts for sign-in, choosing an identity, going or starting offline and ending an
 * existing session. It also receives status and lifecycle notices and provides the run and
 * terminate calls. The RESULT_ and STATUS_ constants are the integer codes passed through this
 * contract. Several query methods also take array arguments, which let the implementation hand
 * back extra answers by writing into their elements.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.client;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.security;

namespace com.renvonix.client
{
	/// <summary>
	///  Class: com.renvonix.client.IApplicationHost
	/// </summary>

	[JavaInterface]
	public interface IApplicationHost
	{
		// Interface Fields

		public const int RESULT_OK = 1;
		/// <summary>
		/// The RESULT_ codes are distinct powers of two from 1 to 128, so each has its own bit; for
		/// example RESULT_SIGNIN | RESULT_OFFLINE is 12, and both bits can still be tested.
		/// </summary>
		public const int RESULT_CANCEL = 2;
		public const int RESULT_SIGNIN = 4;
		public const int RESULT_OFFLINE = 8;
		public const int RESULT_USE_PREVIOUS = 16;
		public const int RESULT_EXIT = 32;
		public const int RESULT_RESTART = 64;
		public const int RESULT_RETRY = 128;
		/// <summary>
		/// The STATUS_ codes run 1 to 4 in sequence and share bits, so unlike the RESULT_ codes
		/// they cannot be told apart once OR-ed together: 1 | 2 gives 3, which equals
		/// STATUS_MUST_CONNECT_ONCE.
		/// </summary>
		public const int STATUS_STARTING = 1;
		public const int STATUS_SIGNING_IN = 2;
		public const int STATUS_MUST_CONNECT_ONCE = 3;
		public const int STATUS_LOADING_REPOSITORIES = 4;

		// Interface methods

		void alert(ClientAlert alert);

		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		string changePassword ();
		bool enableAutoSignIn ();
		void enableConnectStatus (bool enable);
		bool enableHttpUI ();
		com.fenvovio.jgl.Sequence getCurrentUserIdentities ();
		string getUserPassword (BoundUser user);
		[JavaThrownExceptions("1;java/lang/Exception;")]
		void initialize ();
		bool isRunningAutomation ();
		bool haveValidStartUserName ();
		void locateRepositories ();
		void noteGoingOffline ();
		void noteInitializationComplete ();
		void noteLocalRepositoryLoadFailure (Sequence repositoryNames);
		void noteStateChange (object argument);
		[JavaThrownExceptions("1;java/lang/Exception;")]
		void prepareToRun ();
		bool queryCanGoOffline ();
		int queryChooseIdentity (Sequence identities, UserAndPassword[] userIdentityOut);
		bool queryConfirmAddedToAnothersContacts (BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut);
		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		bool queryEndExistingSession ();
		com.fenvovio.jgl.Sequence queryKeepUnregisteredRepositories (Sequence repositoryInfos);
		/// <summary>
		/// Apart from the ClientState, each argument here except previousAttempt is an array, so
		/// the implementation can write results into element 0 for the caller to read.
		/// </summary>
		int querySignIn (com.renvonix.utils.User[] user, string[] passwordOut, AuthenticationFailure previousAttempt, bool[] resetPasswordOut, ClientState clientState);
		int querySignInFailed (Throwable exception, ClientState clientState);
		bool queryWantToStartOffline ();
		void refreshTitle ();
		void run ();
		IBusyBodyContextObject setStatus (int statusCode);
		void setTopUser (BoundUser user);
		void storeIdentity (UserAndPassword identity);
		void terminate ();
	}
}
