/*
 * Handles sign-in for the client side of secure connections. Against the domain server it does
 * password sign-in, and that sign-in yields the local user context and a crypto key. Other client
 * peers must answer a random challenge. Each remote end point gets a state object from
 * getInitialState: the server gets InsecureState and other peers get AnonymousClientState.
 * AnonymousClientState is replaced by AuthenticatedClientState once the peer proves it can wrap
 * the challenge in a way this side's cryptoKey unwraps. When a request needs authentication,
 * onAuthenticationRequired sends it to authenticateToServer or authenticateToClient. Both store
 * their results in the shared password, localUserContext and cryptoKey fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

using com.renvonix;
using com.renvonix.crypt;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.admin;
using com.renvonix.utils;
using com.renvonix.security;
using com.renvonix.net;

namespace com.renvonix.client
{
	/// <summary>
	/// A client-side subclass of SecurityContext.
	/// </summary>
	public class ClientSecurityContext : SecurityContext
	{
        /// <summary>
        /// State for a peer that has not yet proved itself. It issues one challenge and checks the
        /// wrapped answer against it.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute]
        class AnonymousClientState : AnonymousState
        {
            [JavaFlags(2)]
            public AnonymousClientState(ClientSecurityContext owner)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            /// <summary>
            /// Takes a peer's answer to the challenge. Any other request goes to the base state.
            /// </summary>
            [JavaFlags(4)]
            public override ResponseMessage onSecurityRequest(SecureConnection connection, RequestMessage request)
            {
                try
                {
                    if (request is PeerAuthenticationRequest)
                    {
                        PeerAuthenticationRequest challengeRequest =
                            (PeerAuthenticationRequest)request;
                        // The answer is unwrapped with the owner's cryptoKey, so it matches only
                        // if the peer wrapped it with a key this key can undo.
                        sbyte[] challengeData =
                            this.owner.crypto
                                 .unwrap(
                                challengeRequest.challengeData, this.owner.cryptoKey);
                        sbyte[] expected = this.getChallengeData();
                        // A length mismatch sets match to false, so the loop never runs and no
                        // index past either array is read.
                        bool match = (challengeData.Length == expected.Length) ? true : false;
                        for (int i = 0; match && i < expected.Length; ++i)
                            if (challengeData[i] != expected[i])
                                match = false;
                        if (!match)
                            throw new java.lang.Exception("Peer authentication failed");
                        // The user context sent in the request is accepted only after the bytes
                        // have matched.
                        UserContext trustedUserContext = challengeRequest.userContext;
                        // From now on this end point is handled by AuthenticatedClientState, so
                        // later requests from it skip the challenge.
                        this.owner.setSecurityState(request.sourcePeerEndPoint, new AuthenticatedClientState(owner, trustedUserContext));
                        return new AuthenticationSuccessful(request);
                    }
                    else
                        return base.onSecurityRequest(connection, request);
                }
                catch (System.Exception exception)
                {
                    // Wrap in a rethrowable Exception, log the error, and return it:
                    Throwable thrown = ThrowableWrapper.wrapThrowable(exception);
                    // Failures are logged and sent back as an ExceptionResponse, so the requesting
                    // peer gets the error instead of this method throwing.
                    ApplicationContext.logException(thrown);
                    return new ExceptionResponse(request, thrown);
                }
            }

            /// <summary>
            /// Answers an unauthenticated request with a challenge that carries this state's
            /// challenge bytes.
            /// </summary>
            [JavaFlags(4)]
            public override ResponseMessage demandAuthentication(SecureConnection connection, RequestMessage request)
            {
                ResponseMessage response = null;
                try
                {
                    PeerEndPoint source = request.sourcePeerEndPoint;
                    // For the domain server nothing is built, so the method returns null.
                    if (source.isDomainServer())
                        ApplicationContext.debug(
                            "ClientSecurityContext was asked to demand authentication from the server, "
                            + "which is not supposed to happen.");
                    else
                    {
                        ApplicationContext.trace("Demanding certificate challenge");
                        response = new PeerAuthenticationChallenge(
                            request, this.getChallengeData());
                    }
                }
                catch (System.Exception exception)
                {
                    // Wrap in a rethrowable Exception, log the error, and respond with it:
                    Throwable thrown = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.logException(thrown);
                    response = new ExceptionResponse(request, thrown);
                }
                return response;
            }

            /// <summary>
            /// Creates the challenge lazily, once per state instance, and returns the same bytes on
            /// every later call. Synchronizing the method stops two threads from creating different
            /// challenges.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            private sbyte[] getChallengeData()
            {
                if (challengeData == null)
                {
                    byte[] randomBytes = new byte[CHALLENGE_DATA_LENGTH];
                    new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(randomBytes);
                    this.challengeData = new sbyte[CHALLENGE_DATA_LENGTH];
                    // BlockCopy copies the raw bits, so a random byte of 200 becomes -56 in the
                    // sbyte array. Both sides compare those same values.
                    Buffer.BlockCopy(randomBytes, 0, this.challengeData, 0, CHALLENGE_DATA_LENGTH);
                }
                return challengeData;
            }

            /// <summary>
            /// Stays null until the first challenge is issued, then holds CHALLENGE_DATA_LENGTH
            /// bytes.
            /// </summary>
            private sbyte[] challengeData = null;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private ClientSecurityContext owner;

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// State for a peer that has passed the challenge. It holds the user context that was
        /// accepted.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute]
        class AuthenticatedClientState : AuthenticatedState
        {
            public AuthenticatedClientState(ClientSecurityContext owner, com.renvonix.admin.UserContext userContext)
                : base(userContext)
            {
                this.owner = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private ClientSecurityContext owner;

            [JavaFlags(4)]
            public override ResponseMessage onSecurityRequest(SecureConnection connection, RequestMessage request)
            {
                try
                {
                    // An already authenticated client may go through the peer end point authentication
                    // process, this only proves that the client still has its identity certificate 
                    // and private key.
                    if (request is PeerAuthenticationRequest)
                    {
                        // A repeated challenge answer succeeds without checking the bytes.
                        return new AuthenticationSuccessful(request);
                    }
                    else
                        return base.onSecurityRequest(connection, request);
                }
                catch (System.Exception exception)
                {
                    // Wrap the exception in a rethrowable Exception and log the error:
                    Throwable thrown = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.logException(thrown);

                    // Return the error message with an exception response:
                    return new ExceptionResponse(request, thrown);
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

		#region Constants

		/// <summary>
		/// Number of random bytes in each challenge.
		/// </summary>
		private const int CHALLENGE_DATA_LENGTH
			= 128;

		#endregion

		#region Member variables

		/// <summary>
		/// Wraps challenge data for peers and unwraps their answers, always with cryptoKey.
		/// </summary>
		private readonly SymmetricalCrypto crypto;

		/// <summary>
		/// Reused for later server sign-ins. If it is null, the security handler is asked for it.
		/// </summary>
		private string
			password;
		private UserContext
			localUserContext;
		/// <summary>
		/// Set from a successful server sign-in and cleared by goOffline. Challenge answers in both
		/// directions depend on it.
		/// </summary>
		private CryptoKey
			cryptoKey;
		/// <summary>
		/// Must be set before any server sign-in or goOffline runs, because both call it without a
		/// null check.
		/// </summary>
		private IClientSecurityHandler
			securityHandler;

		#endregion

		#region Accessors

		public virtual string getPassword()
		{
			string tempPassword;
			tempPassword = password;
			return tempPassword;
		}

        /// <summary>
        /// Null until a server sign-in succeeds or goOffline builds an offline context.
        /// </summary>
        public override UserContext getUserContextLocal()
        {
            UserContext tempLocalUserContext;
            tempLocalUserContext = localUserContext;
            return tempLocalUserContext;
        }

		public virtual void setClientSecurityHandler(IClientSecurityHandler securityHandler)
		{
			this.securityHandler = securityHandler;
		}
		/// <summary>
		/// Sets the password to be used in the next authentication request.
		/// </summary>
		/// <param name="password">
		/// The password to use.
		/// </param>
		[JavaFlags(0)]
		public virtual void setPassword(string password)
		{
			this.password = password;
		}
		#endregion

		#region Methods

		/// <exception cref="UserCanceledOperationException">UserCanceledOperationException</exception>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		public virtual void goOffline()
		{
			// Drops the crypto key and keeps an offline user context. The current user is reused
			// if there is one; otherwise the handler supplies an offline user. No user at all
			// makes the method throw.
			cryptoKey = null;
			BoundUser user = null;
			if (localUserContext == null)
			{
				user = securityHandler.getOfflineUser();
			}
			else
			{
				user = localUserContext.getUser();
			}
			if (user == null)
			{
				// Bad!
				throw new RuntimeException();
			}
			// The new context is tied to NULL_PEER_END_POINT, so it refers to no remote peer.
			localUserContext = new UserContext(user, PeerEndPoint.NULL_PEER_END_POINT, false);
		}

		/// <summary>
		/// The domain server starts insecure, because password sign-in secures it. Every other peer
		/// starts anonymous, so it must pass the challenge.
		/// </summary>
		[JavaFlags(4)]
		public override SecurityContext.SecurityState getInitialState(PeerEndPoint peerEndPoint)
		{
			SecurityContext.SecurityState securityState;

			if (peerEndPoint.isDomainServer())
			{
				securityState = new InsecureState();
			}
			else
			{
				securityState = new AnonymousClientState(this);
			}
			return securityState;
		}

		/// <exception cref="NetException">NetException</exception>
		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public override bool onAuthenticationRequired(SecureConnection connection, RequestMessage request, com.renvonix.security.AuthenticationRequired response)
		{
            // The destination decides the path: the server gets password sign-in, a peer challenge
            // gets a signed answer, and anything else goes to the base class.
            ClientSecurityContext self = this;
			bool succeeded;
			if (request.destinationPeerEndPoint.isDomainServer())
			{
				succeeded = self.authenticateToServer(connection, response);
			}
			else if (response is PeerAuthenticationChallenge)
			{
				succeeded = self.authenticateToClient(connection, (PeerAuthenticationChallenge)response);
			}
			else
			{
				succeeded = base.onAuthenticationRequired(connection, request, response);
			}
			return succeeded;
		}

		[JavaFlags(4)]
		public override void setSecurityState(PeerEndPoint peerEndPoint, SecurityContext.SecurityState state)
		{
			base.setSecurityState(peerEndPoint, state);
		}
		#endregion

		#region Support Methods

		/// <exception cref="NetException">NetException</exception>
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		private bool authenticateToClient(SecureConnection connection, PeerAuthenticationChallenge challenge)
		{
			// Answers a peer's challenge by wrapping its bytes with cryptoKey and sending them
			// back with the local user context. Only AuthenticationSuccessful returns true; every
			// other reply becomes a NetException.
			try
			{
				ApplicationContext.trace("ClientSecurityContext.authenticateToClient " + challenge);
				// Sign the data:
				sbyte[] wrappedData
					= crypto.wrap(challenge.challengeData, cryptoKey);
				// Send this response:
				PeerAuthenticationRequest request
					= new PeerAuthenticationRequest(
						challenge.destinationPeerEndPoint,
						challenge.sourcePeerEndPoint,
						wrappedData,
						com.renvonix.security.SecurityContext.getLocalUserContext());
				// Blocks until the peer replies. On the other side the request reaches
				// AnonymousClientState.onSecurityRequest.
				com.renvonix.net.core.ResponseMessage response
					= connection.doTransact(request);
				ApplicationContext.trace("   response = " + response);
				if (response is AuthenticationSuccessful)
				{
					// Peer authentication passed!
					return true;
				}
				else if (response is ExceptionResponse)
				{
					// The peer's own error is passed on inside the NetException.
					throw new NetException(((ExceptionResponse)response).exception);
				}
				else
				{
					throw new NetException("Unknown reply to a response to a certificate challenge: "
						+ response, false);
				}
			}
			catch (NetException exception)
			{
				// e always equals exception here, so the first throw runs and the original
				// NetException goes on with its stack trace.
				NetException e = exception;
				NetException e2 = e;
				if (e == exception)
				{
					// Rethrow:
					throw;
				}
				// Rethrow as a new NetException:
				throw e2;
			}
			catch (System.Exception exception)
			{
				// Wrap, log and rethrow as a NetException
				Throwable thrown;
				
				Throwable thrownP2;
				// Other exceptions are logged once here and come out as a NetException.
				thrown = thrownP2 = ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.logException(thrown);
				throw new NetException(thrown);
			}
		}
		
		// note: requires password
		/// <exception cref="NetException">NetException</exception>
		/// <exception cref="WorkOfflineException">WorkOfflineException</exception>
		[JavaThrownExceptions("2;com/renvonix/net/NetException;com/renvonix/net/WorkOfflineException;")]
		private bool authenticateToServer(SecureConnection connection, AuthenticationRequired response)
		{
            // Signs in to the server. It first tries the known user and password, then loops with
            // the handler's help until a sign-in succeeds. It returns true or throws;
            // WorkOfflineException means the user will not connect.
            ClientSecurityContext self = this;
			ApplicationContext.trace("ClientSecurityContext.authenticateToServer");
			User user = null;
			// A one-element array used as an out parameter. passwordAuthenticate overwrites it
			// with each new failure, and the switch reads it.
			AuthenticationFailure[] failureOut = new AuthenticationFailure[]{
                               response.authenticationFailure};

			AuthenticationOptions options = new AuthenticationOptions();
			bool succeeded = false;
			// With no local user context, no first attempt is made and the loop starts from the
			// server's first failure.
			if (localUserContext != null)
			{
				BoundUser boundUser = localUserContext.getUser();
				user = boundUser;
				if (password == null)
				{
					password = securityHandler.getUserPassword(boundUser);
				}

				// Try the password we have:
				succeeded = self.passwordAuthenticate(connection, response.destinationPeerEndPoint, response.sourcePeerEndPoint, user, password, null, null, options, failureOut);
			}
			// Each pass chooses options from the latest failure reason, then tries again with the
			// current user and currentPassword[0].
			if (!succeeded)
			{
				// Needs a different password or identity.
				// Try to do this automatically first.
				Passport[] passportOut = new Passport[1];
				// Out parameter that getOnlineUser may fill with the password the user typed.
				string[] currentPassword = new string[]{
                                 password};
				string newPassword = null;
				while (!succeeded)
				{
					// Get a password:
					options = new AuthenticationOptions();
					// An unknown reason throws a NetException. That is the only way, besides the
					// handler's exceptions, to leave the loop without success.
					switch (failureOut[0].reason)
					{
						case 3:
						case 21:
						
						// Ask the user if they want to clobber the other connection.
						try
						{
							// If the user refuses, WorkOfflineException with code 1 ends the
							// sign-in.
							if (!self.securityHandler.mayEndExistingSession())
							{
								throw new WorkOfflineException(1, "Unable to connect to the server: existing connection.", false);
							}
							// Tell the server to close the old connection.
							options.setOption(16, false);
							// Save the passport we get.
							options.setOption(1, true);
						}
						catch (UserCanceledOperationException)
						{
							// Cancelling the prompt ends the sign-in with WorkOfflineException
							// code 0.
							throw new WorkOfflineException(0, "", false);
						}
						break;
						
						case 1:
						case 2:
						case 4:
						case 6:
						case 7:
						case 8:
						case 9:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
						case 20:
						// Ask the user for a password:
						bool[] mayChangeName = new bool[1];
						// Can return a different user. mayChangeIdentity lets the handler offer
						// this only when no local user exists yet.
						user = self.securityHandler.getOnlineUser(user, currentPassword, failureOut[0], self.mayChangeIdentity(), mayChangeName, passportOut);
						if (mayChangeName[0])
						{
							// The user chose a different user.
							options.setOption(4, true);
						}
						if (passportOut[0] != null)
						{
							// We want to establish a passport.
							options.setOption(8, true);
						}
						break;
						
						// The old password is taken from currentPassword, and newPassword comes
						// from the handler. Option 2 makes passwordAuthenticate send a
						// ChangePasswordCredential.
						case 5:
						// Server said to let the user try to change their password.
						password = currentPassword[0];
						newPassword = self.securityHandler.changePassword();
						options.setOption(2, true);
						break;
						
						default:
						throw new NetException("The server sent an unknown type of authentication failure: " + failureOut[0].reason, false);

					}
					
					// Try again:
					succeeded = self.passwordAuthenticate(connection, response.destinationPeerEndPoint, response.sourcePeerEndPoint, user, currentPassword[0], newPassword, passportOut[0], options, failureOut);
					
					// Retry if the password was changed.
                    if (succeeded && options.getOption(2))
					{
						// Inform the security handler:
						self.securityHandler.notePasswordChanged(user, newPassword);
                        // After a password change the new password becomes current, so it is the
                        // one stored in the password field below.
                        currentPassword[0] = newPassword;
					}
				}
				// We used one of the other passwords this time.
				password = currentPassword[0];
			}
			// Tell the server handler that we're successful.
			self.securityHandler.noteSuccessfulSignIn(localUserContext.getUser(), password);
			// Reached only after a success, because every failed pass either loops or throws.
			return true;
		}
		
		/// <summary>
		/// True only while there is no local user context.
		/// </summary>
		private bool mayChangeIdentity()
		{
			int tempInt5;
			if (localUserContext != null)
			{
				tempInt5 = 0;
			}
			else
			{
				tempInt5 = 1;
			}
			return tempInt5 != 0;
		}

		/// <exception cref="NetException">NetException</exception>
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		private bool passwordAuthenticate(SecureConnection connection, PeerEndPoint source, PeerEndPoint destination, User user, string password, string newPassword, Passport passport, AuthenticationOptions options, AuthenticationFailure[] failureOut)
		{
			// Sends one PasswordAuthentication request. It returns false with the failure stored
			// in failureOut, returns true after storing the server's results, or throws for any
			// other reply.
			ApplicationContext.trace("Requesting password authentication");
			RenvonixSignInCredential signin = null;
			// Option 2 chooses the credential that also carries newPassword.
			if (options.getOption(2))
			{
				signin = new ChangePasswordCredential(user, password, newPassword);
			}
			else
			{
				signin = new RenvonixSignInCredential(user, password);
			}
			PasswordAuthentication request = new PasswordAuthentication(source, destination, signin, passport, options);
			ResponseMessage response = connection.doTransact(request);
            // failureOut[0] is replaced only on this path, so the caller's switch sees the newest
            // reason.
            if (response is AuthenticationRequired)
            {
                // The password did not get us through!
                failureOut[0] = ((AuthenticationRequired)response).authenticationFailure;
                ApplicationContext.trace("Authentication failed: " + failureOut[0]);
                return false;
            }
            else if (response is AuthenticationSuccessful)
            {
                // The password worked!
                ApplicationContext.trace("Authentication successful");
                AuthenticationSuccessful success = (AuthenticationSuccessful)response;
                // These two fields now hold the signed-in user and the key used for peer
                // challenges.
                localUserContext = success.userContext;
                cryptoKey = success.cryptoKey;
                securityHandler.noteSuccessfulSignIn(localUserContext.getUser(), password);
                // The passport given by the caller is stored globally only when option 8 was
                // requested.
                if (options.getOption(8))
                {
                    PassportContext.getSingleton().setPassport(passport);
                 }
                 return true;
            }
            else
            {
                throw new NetException("The server sent an unknown authorization response: " + response, false);
            }
		}

        #endregion

        #region vj# constructor
        /// <summary>
        /// cryptoKey stays null until a server sign-in succeeds, so peer challenges before then
        /// have no key to use.
        /// </summary>
        public ClientSecurityContext()
        {
            crypto = new com.renvonix.crypt.SymmetricalCrypto();
        }
        #endregion

        #region Synthesized

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ClientSecurityContext tempClientSecurityContext;
            ObjectImpl.clone(this);
            tempClientSecurityContext = (ClientSecurityContext)base.MemberwiseClone();
            return tempClientSecurityContext;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
        #endregion
    }
}
