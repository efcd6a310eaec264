/*
 * Handles password sign-in on the server by moving each peer connection between security states.
 * getInitialState starts every peer other than a domain server in AnonymousClientState. Both
 * nested states pass PasswordAuthentication requests to onPasswordAuthentication, which may reset
 * the password, log on, change the password and link a Passport through the injected
 * IServerSecurityHandler. It then keeps one endpoint per user in the base's userPeerEndPointMap
 * under the base's synchronizer lock, closing a displaced connection on its own thread. Success
 * moves the peer to AuthenticatedClientState with a symmetric key made once per context; any
 * AuthenticationException answers AuthenticationRequired and returns the peer to
 * AnonymousClientState.
 */
using System;
using java.lang;
using com.renvonix.crypt;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.os;
using com.renvonix.security;
using com.renvonix.utils;
using Credential = com.renvonix.security.Credential;

namespace com.renvonix.admin.server
{
    public class ServerSecurityContext : SecurityContext
    {
        /// <summary>
        /// Set through setSecurityHandler and used without a null check by every credential
        /// operation below, so it must be set before the first PasswordAuthentication arrives.
        /// </summary>
        private IServerSecurityHandler securityHandler;
        private readonly CryptoKey cryptoKey;

        public ServerSecurityContext()
        {
            SymmetricalCrypto crypto = new SymmetricalCrypto();
            // One key per context instance, created at construction; every successful
            // authentication response built in this class carries this same key.
            cryptoKey = crypto.createKey();
        }

        /// <summary>
        /// Nothing to prepare: the key is made in the constructor and the handler is injected
        /// separately.
        /// </summary>
        public override void initialize()
        {
        }

        public override UserContext getUserContextLocal()
        {
            // Users here are tracked per connection in UserContext objects built during
            // authentication, so there is no single local user to return and any call is treated
            // as an error.
            throw new RuntimeException("Unexpected call to ServerSecurityContext.getUserContextLocal");
        }

        public virtual void setSecurityHandler(IServerSecurityHandler securityHandler)
        {
            this.securityHandler = securityHandler;
        }

        public override SecurityState getInitialState(PeerEndPoint peerEndPoint)
        {
            // Domain-server peers keep whatever initial state the base assigns. Every other peer
            // starts anonymous and is moved on by a PasswordAuthentication request.
            return
              peerEndPoint.isDomainServer()
                ? base.getInitialState(peerEndPoint)
                : new AnonymousClientState(this);
        }

        /// <exception cref="AuthenticationException">
        /// </exception>
        private BoundUser changePassword(ChangePasswordCredential credential)
        {
            // The handler's result replaces any user obtained by logonUser, so this user is the
            // one bound to the session.
            return securityHandler.changePassword(credential.getUser(), credential.getPassword(), credential.getNewPassword());
        }

        /// <exception cref="UserNotFoundException">
        /// </exception>
        private void linkPassport(RenvonixSignInCredential credential, Passport passport)
        {
            securityHandler.linkPassport(credential.getUser(), credential.getPassword(), passport);
        }

        /// <exception cref="AuthenticationException">
        /// </exception>
        private BoundUser logonUser(com.renvonix.security.RenvonixSignInCredential credential)
        {

            // Failures surface as AuthenticationException, whose failure reason
            // onPasswordAuthentication inspects for an expired password.
            return securityHandler.logonUser(credential.getUser(), credential.getPassword());
        }

        private ResponseMessage onPasswordAuthentication(SecureConnection connection, PasswordAuthentication request)
        {
            ApplicationContext.trace("ServerSecurityContext.onPasswordAuthentication");
            PeerEndPoint peerEndPoint = request.sourcePeerEndPoint;
            try
            {
                // resetPassword always ends by throwing, so a reset request never reaches logon.
                // It goes straight to the outer catch, which answers AuthenticationRequired with
                // the reset's failure code.
                if (request.options.getOption(AuthenticationOptions.RESET_PASSWORD))
                {
                    resetPassword(request.credential);
                }

                BoundUser boundUser = null;
                bool changingPassword = request.options.getOption(AuthenticationOptions.CHANGE_PASSWORD);
                try
                {
                    boundUser = logonUser(request.credential);
                }
                catch (AuthenticationException authenticationException)
                {
                    // An expired password is tolerated only when the request also asks to change
                    // it. For example, PASSWORD_EXPIRED with CHANGE_PASSWORD set falls through
                    // with boundUser still null. A wrong password, or PASSWORD_EXPIRED without
                    // that option, is rethrown to the outer catch.
                    if (authenticationException.authenticationFailure.reason != AuthenticationFailure.PASSWORD_EXPIRED || !changingPassword)
                    {
                        throw;
                    }
                }
                if (changingPassword)
                {
                    // The cast requires the credential to be a ChangePasswordCredential whenever
                    // CHANGE_PASSWORD is set. An InvalidCastException is not an
                    // AuthenticationException, so it escapes this method uncaught.
                    ChangePasswordCredential changePasswordCredential = (ChangePasswordCredential)request.credential;
                    boundUser = changePassword(changePasswordCredential);
                }

                bool associatingPassport = request.options.getOption(AuthenticationOptions.LINK_PASSPORT);
                if (associatingPassport)
                {
                    try
                    {
                        // A failed Passport link is only reported through advise; the sign-in
                        // itself still goes ahead.
                        linkPassport(request.credential, request.passport);
                    }
                    catch (UserNotFoundException unfe)
                    {
                        ApplicationContext.advise("User '" + request.credential.getUser() + "' signed in but then could not link their Passport.");
                    }
                }

                // Computed once here and fixed into the UserContext for the life of this session.
                bool isUserAdministrator = securityHandler.isUserAdministrator(boundUser);
                UserContext userContext = new UserContext(boundUser, peerEndPoint, isUserAdministrator);
                PeerEndPoint oldPeerEndPoint = null;
                // The lookup and the put share one lock, so two concurrent sign-ins of the same
                // user cannot both see an empty slot and both be admitted.
                lock (synchronizer)
                {
                    oldPeerEndPoint = (PeerEndPoint)userPeerEndPointMap.get(boundUser);
                    if (oldPeerEndPoint != null)
                    {
                        // A reconnect notice never displaces a live session. It fails with
                        // RECONNECT_ALREADY_SIGNED_IN even if REMOVE_EXISTING_SESSIONS is also
                        // set, because that option is checked only in the else branch.
                        if (request.options.getOption(AuthenticationOptions.RECONNECT_NOTICE))
                        {
                            ApplicationContext.trace("   reconnect attempt, existing connection");
                            AuthenticationFailure authenticationFailure = new AuthenticationFailure(AuthenticationFailure.RECONNECT_ALREADY_SIGNED_IN);
                            request.response = new AuthenticationRequired(request, authenticationFailure);
                            // The early returns in this block leave both the map and this peer's
                            // security state untouched.
                            return request.response;
                        }
                        else
                        {
                            if (request.options.getOption(AuthenticationOptions.REMOVE_EXISTING_SESSIONS))
                            {
                                ApplicationContext.trace("   user selected to remove existing session");
                            }
                            else
                            {
                                ApplicationContext.trace("   authentication failed, existing connection");
                                AuthenticationFailure authenticationFailure = new AuthenticationFailure(AuthenticationFailure.ALREADY_SIGNED_IN);
                                request.response = new AuthenticationRequired(request, authenticationFailure);
                                return request.response;
                            }
                        }
                    }
                    ApplicationContext.trace("   adding " + userContext + " to connection map");
                    // Overwrites any existing entry, so with REMOVE_EXISTING_SESSIONS the map
                    // points at the new endpoint before the old one is closed.
                    userPeerEndPointMap.put(boundUser, peerEndPoint);
                }

                // Closing runs on a separate thread after the lock is released. This sign-in is
                // not held up by shutting the old connection and does not hold synchronizer
                // meanwhile.
                if (oldPeerEndPoint != null)
                {
                    ApplicationContext.trace("   removing existing session");
                    ClosePeerEndPointThread closePeerEndPointThread = new ClosePeerEndPointThread(oldPeerEndPoint, false, 2);
                    ApplicationContext.assignThreadTo(closePeerEndPointThread, "Close " + oldPeerEndPoint);
                }

                // The response is stored on the request as well as returned.
                request.response = new AuthenticationSuccessful(request, userContext, cryptoKey);

                // The state change comes last, after the response is built. An
                // AuthenticationException in any earlier step therefore leaves the peer anonymous
                // through the catch below.
                setSecurityState(peerEndPoint, new AuthenticatedClientState(this, userContext));
            }
            catch (AuthenticationException authenticationException)
            {
                // Any such failure, including the one resetPassword always throws, becomes
                // AuthenticationRequired and drops the peer back to anonymous, even if it was
                // authenticated before.
                ApplicationContext.trace("Authentication failed: " + authenticationException.authenticationFailure);
                request.response = new AuthenticationRequired(request, authenticationException.authenticationFailure);
                setSecurityState(peerEndPoint, new AnonymousClientState(this));
            }

            return request.response;
        }


        /// <exception cref="AuthenticationException">
        /// </exception>
        private void resetPassword(Credential credential)
        {
            try
            {
                securityHandler.resetAndEmailPassword(credential.getUser());
                // Thrown even when the reset and email succeed, so this request ends with failure
                // code 15 rather than a logon.
                throw new AuthenticationException(new AuthenticationFailure(15));
            }
            catch (UserNotFoundException userNotFoundException)
            {
                throw new AuthenticationException(new AuthenticationFailure(17));
            }
            catch (InvalidEmailAddressException invalidEmailAddressException)
            {
                throw new AuthenticationException(new AuthenticationFailure(16));
            }
            catch (EmailException emailException)
            {
                // Email failures keep the exception's message alongside their code.
                throw new AuthenticationException(new AuthenticationFailure(emailException.getMessage(), 18));
            }
            catch (AuthenticationException authenticationException)
            {
                // This clause must precede the System.Exception clause; without it, the code 15
                // failure thrown above would be rewrapped with code 19.
                throw;
            }
            catch (System.Exception e)
            {
                // The exception is wrapped into a java.lang.Throwable so that getMessage can
                // supply the text for the code 19 failure.
                Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                throw new AuthenticationException(new AuthenticationFailure(t.getMessage(), 19));
            }
        }

        /// <exception cref="CloneNotSupportedException">
        /// </exception>
        public override System.Object MemberwiseClone()
        {
            // ObjectImpl.clone runs before the shallow copy, which shares the handler and the key
            // with the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// AnonymousClientState
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(36)]
        public class AnonymousClientState : SecurityContext.AnonymousState
        {
#pragma warning disable 109
            /// <summary>
            /// Back reference set in the constructor; requests are routed through it to the owning
            /// context's onPasswordAuthentication.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ServerSecurityContext outerContext;
#pragma warning restore 109

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override ResponseMessage onSecurityRequest(SecureConnection connection, RequestMessage request)
            {
                ApplicationContext.trace("AnonymousClientState.onSecurityRequest " + connection + " " + request);
                // Only PasswordAuthentication is handled here; every other request gets the base
                // anonymous handling.
                return (request is PasswordAuthentication)
                  ? outerContext.onPasswordAuthentication(connection, (PasswordAuthentication)request)
                  : base.onSecurityRequest(connection, request);
            }

            public override ResponseMessage demandAuthentication(SecureConnection connection, RequestMessage request)
            {
                ApplicationContext.trace("AnonymousClientState.demandAuthentication " + connection + " " + request);
                // Every demand in the anonymous state is answered with AuthenticationRequired
                // carrying failure code 1, instead of serving the request.
                return new AuthenticationRequired(request, new AuthenticationFailure(1));
            }

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public AnonymousClientState(ServerSecurityContext outerContext)
            {
                {
                    this.outerContext = outerContext;
                    if (outerContext == null)
                    {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(outerContext);
                    }
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            /// <exception cref="CloneNotSupportedException">
            /// </exception>
            public override System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// AuthenticatedClientState
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(36)]
        public class AuthenticatedClientState : SecurityContext.AuthenticatedState
        {
#pragma warning disable 109
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ServerSecurityContext outerContext;
#pragma warning restore 109

            /// <summary>
            /// The UserContext built at sign-in goes to the base state, and outerContext is kept
            /// for re-authentication.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public AuthenticatedClientState(ServerSecurityContext outerContext, UserContext userContext)
                : base(userContext)
            {
                {
                    this.outerContext = outerContext;
                    if (outerContext == null)
                    {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(outerContext);
                    }
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override ResponseMessage onSecurityRequest(SecureConnection connection, RequestMessage request)
            {
                ApplicationContext.trace("AuthenticatedClientState.onSecurityRequest " + connection + " " + request);
                // An authenticated connection can authenticate again. The request runs the full
                // sign-in path, including the per-user endpoint check, and a failure reverts the
                // peer to anonymous.
                return (request is PasswordAuthentication)
                  ? outerContext.onPasswordAuthentication(connection, (PasswordAuthentication)request)
                  : base.onSecurityRequest(connection, request);
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            /// <exception cref="CloneNotSupportedException">
            /// </exception>
            public override System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }


            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
