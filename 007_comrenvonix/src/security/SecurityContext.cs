/*
 * Keeps a security state for each peer and routes incoming messages and requests through it. It is
 * also the connection factory that hands out SecureConnection objects. Each delivery looks up, or
 * creates on first use, the SecurityState for the source end point. That state then forwards to
 * the connection, demands authentication, or first sets a user identity on the thread. Both maps
 * share one synchronizer lock, and a concrete subclass must be registered with setSecurityContext
 * before the static accessors are used.
 */
using System;
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using Monitor = System.Threading.Monitor;
namespace com.renvonix.security
{
	

/// <summary>
/// Subclasses supply getUserContextLocal and may override getInitialState, onAuthenticationRequired
/// and initialize to change how peers are treated.
/// </summary>
[JavaInterfaces("1;com/renvonix/net/transport/IConnectionFactory;")]
public abstract class SecurityContext:IConnectionFactory
{

		abstract public com.renvonix.admin.UserContext getUserContextLocal();

		/// <summary>
		/// Stores the instance as given. Constructing a SecurityContext does not do this, and
		/// storing null makes getSingleton throw again.
		/// </summary>
		public static void  setSecurityContext(SecurityContext securityContext)
		{
			singleton = securityContext;
		}
		
		public static SecurityContext getSingleton()
		{
			if (singleton == null)
			{
				throw new java.lang.RuntimeException("SecurityContext has not been initialized.");
			}
			return singleton;
		}
		
		/// <summary>
		/// Both static helpers go through getSingleton, so they throw the same RuntimeException
		/// until setSecurityContext has been called.
		/// </summary>
		public static com.renvonix.admin.UserContext getLocalUserContext()
		{
			return getSingleton().getUserContextLocal();
		}
		
		public static com.renvonix.admin.UserContext getCurrentUserContext()
		{
			return getSingleton().getUserContextCurrent();
		}
		private const  string PROPERTY_IDENTITY = "Identity";
		private static SecurityContext singleton;
		[JavaFlags(4)]
public com.fenvovio.jgl.HashMap peerEndPointStateMap;
		[JavaFlags(4)]
public com.fenvovio.jgl.HashMap userPeerEndPointMap;
		[JavaFlags(4)]
public System.Object synchronizer;
		
		[JavaFlags(4)]
		public SecurityContext()
		{
			peerEndPointStateMap = new com.fenvovio.jgl.HashMap();
			userPeerEndPointMap = new com.fenvovio.jgl.HashMap();
			synchronizer = new System.Object();
			// Registration happens inside the base constructor, so the factory points at this
			// object before any subclass constructor body has run.
			ConnectionFactory.setSingleton(this);
		}
		
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
public virtual com.renvonix.net.transport.Connection newConnection(com.renvonix.net.core.NetContext context, com.renvonix.net.transport.Transport transport, com.renvonix.net.PeerEndPoint destination)
		{
			// Every connection made through this factory is a SecureConnection, the type that the
			// delivery and teardown methods below take.
			return new SecureConnection(context, transport, destination);
		}
		
		public virtual void  initialize()
		{
		}
		
		public virtual com.renvonix.admin.UserContext getUserContextCurrent()
		{
			// An identity stored on the current thread by AuthenticatedState.setIdentity wins;
			// with none stored, the process's local user context is returned.
			com.renvonix.admin.UserContext id = (com.renvonix.admin.UserContext) ThreadPool.getThreadProperty(PROPERTY_IDENTITY);
			com.renvonix.admin.UserContext tempAux;
			if (id == null)
			{
				tempAux = getUserContextLocal();
			}
			else
			{
				tempAux = id;
			}
			return tempAux;
		}
		
		public virtual void  deliverMessage(SecureConnection connection, Message message)
		{
			// The first message from an unseen end point creates and stores its initial state, so
			// later traffic from that peer shares the same state object.
			SecurityState securityState = getSecurityState(message.sourcePeerEndPoint);
			securityState.deliverMessage(connection, message);
		}
		
		public virtual ResponseMessage deliverRequest(SecureConnection connection, RequestMessage request)
		{
			SecurityState securityState = getSecurityState(request.sourcePeerEndPoint);
			return securityState.deliverRequest(connection, request);
		}
		
		public virtual void  onConnectionTerminated(SecureConnection connection)
		{
			SecurityState state;
            // Locking a local copy makes Enter and Exit use the same object even if the public
            // field is reassigned meanwhile.
            var synchronizer = this.synchronizer;
			Monitor.Enter(synchronizer);
			try
			{
				ApplicationContext.debug(new java.lang.StringBuffer().append("Cleaning up security state for peer ").append(connection.peerEndPoint).ToString());
				// remove peer end point state
				state = ((SecurityState) peerEndPointStateMap.remove(connection.peerEndPoint));
				if (state != null && state is AuthenticatedState)
				{
					// must be authenticated
					com.renvonix.admin.BoundUser user = ((AuthenticatedState) state).userContext.getUser();
					PeerEndPoint test = (PeerEndPoint) userPeerEndPointMap.get(user);
					// The user entry is dropped only when it still names this peer. If a user is
					// recorded against end point B and the connection to A closes, the entry for B
					// stays.
					if (test != null && test.Equals(connection.peerEndPoint))
					{
						// must not have another authentication
						// remove user state
						userPeerEndPointMap.remove(user);
					}
				}
			}
			finally
			{
				Monitor.Exit(synchronizer);
			}
		}
		
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
public virtual bool onSecurityResponse(SecureConnection connection, RequestMessage request, ResponseMessage response)
		{
            bool tempAux;
			// Only AuthenticationRequired is handled; any other response is logged and reported as
			// false.
			if (response is AuthenticationRequired)
			{
				tempAux = onAuthenticationRequired(connection, request, (AuthenticationRequired) response);
			}
			else
			{
				ApplicationContext.advise(new java.lang.StringBuffer().append("Received unexpected security response ").append(response).append(" from peer ").append(response.destinationPeerEndPoint).append(" regarding request ").append(request).ToString());
				tempAux = false;
			}
			return tempAux;
		}
		
		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		[JavaFlags(4)]
		public virtual bool onAuthenticationRequired(SecureConnection connection, RequestMessage request, AuthenticationRequired response)
		{
			// The base behaviour logs and returns false, and this return value is what
			// onSecurityResponse passes back to its caller.
			ApplicationContext.debug(new java.lang.StringBuffer().append("The peer ").append(request.destinationPeerEndPoint).append(" demanded authentication ").append(response).append(".  This process could not handle the authentication.").ToString());
			return false;
		}
		
		/// <summary>
		/// Default state from getInitialState. Apart from an onSecurityRequest overload taking
		/// ISecurityMessage that logs an advisory and returns null, it keeps SecurityState's
		/// routing.
		/// </summary>
		[JavaFlags(57)]
public sealed class InsecureState:SecurityState
		{
			[JavaFlags(4)]
			public ResponseMessage onSecurityRequest(SecureConnection connection, ISecurityMessage request)
			{
				ApplicationContext.advise(new java.lang.StringBuffer().append("The peer ").append(((RequestMessage)request).sourcePeerEndPoint).append(" sent a security message when this process is not secure and does not require security messages.").ToString());
				return null;
			}
		}

		[JavaFlags(41)]
public class AuthenticatedState:SecurityState
		{
			public com.renvonix.admin.UserContext userContext;

			public AuthenticatedState(com.renvonix.admin.UserContext userContext)
			{
				this.userContext = userContext;
			}

			public override void  deliverMessage(SecureConnection connection, Message message)
			{
				// must wrap all message processing with our identity context
				setIdentity();
				base.deliverMessage(connection, message);
			}

			public override ResponseMessage deliverRequest(SecureConnection connection, RequestMessage request)
			{
				// must wrap all request processing with our identity context
				setIdentity();
				return base.deliverRequest(connection, request);
			}

			public virtual void  setIdentity()
			{
				ThreadPool.setThreadProperty(SecurityContext.PROPERTY_IDENTITY, userContext, false);
			}
		}

		[JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		[JavaFlags(4)]
		public virtual SecurityState getSecurityState(PeerEndPoint peerEndPoint)
		{
            SecurityState tempAux;
            var synchronizer = this.synchronizer;
			Monitor.Enter(synchronizer);
			try
			{
				// Get-or-create runs under the lock so two threads seeing a new peer agree on one
				// state object. The nested setSecurityState call enters the same lock again, which
				// Monitor allows on the owning thread.
				SecurityState securityState = (SecurityState) peerEndPointStateMap.get(peerEndPoint);
				if (securityState == null)
				{
					securityState = getInitialState(peerEndPoint);
					setSecurityState(peerEndPoint, securityState);
				}
				tempAux = securityState;
                return tempAux;
            }
			finally { Monitor.Exit(synchronizer); }

		}
		
		[JavaFlags(4)]
		public virtual void  setSecurityState(PeerEndPoint peerEndPoint, SecurityState state)
		{
			var synchronizer = this.synchronizer;
			Monitor.Enter(synchronizer);
			try
			{
				peerEndPointStateMap.put(peerEndPoint, state);
			}
			finally
			{
				Monitor.Exit(synchronizer);
			}
		}
		
		[JavaFlags(4)]
		public virtual SecurityState getInitialState(PeerEndPoint peerEndPoint)
		{
			// Every new peer starts in InsecureState unless a subclass overrides this.
			return new InsecureState();
		}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
        [JavaFlags(1065)]
        public abstract class AnonymousState:SecurityState
        {

            [JavaFlags(1028)]
            public abstract ResponseMessage demandAuthentication(SecureConnection connection, RequestMessage request);

            public override void deliverMessage(SecureConnection connection, Message message)
            {
                ApplicationContext.advise(new java.lang.StringBuffer().append("A message was received from '").append(connection.peerEndPoint).append("' before authentication.").ToString());
                ApplicationContext.advise(new java.lang.StringBuffer().append("message:").append(message).ToString());
            }

            public override ResponseMessage deliverSecuredRequest(SecureConnection connection, RequestMessage request)
            {
                return demandAuthentication(connection, request);
            }
        }

        [JavaFlags(1065)]
        public abstract class SecurityState
        {
            public virtual void deliverMessage(SecureConnection connection, Message message)
            {
                if (message is ISecuredMessage)
                {
                    deliverSecuredMessage(connection, message);
                }
                else
                {
                    connection.doDeliverMessage(message);
                }
            }

            public virtual ResponseMessage deliverRequest(SecureConnection connection, RequestMessage request)
            {
                // SecurityMessage check, since any state can have SecurityMessages.
                ResponseMessage result;
                // The security check comes first, so a request that is both a security message and
                // a secured message is treated as a security request.
                if (request is ISecurityMessage)
                {
                    result = onSecurityRequest(connection, request);
                }
                else if (request is ISecuredMessage)
                {
                    result = deliverSecuredRequest(connection, request);
                }
                else
                {
                    result = connection.doDeliverRequest(request);
                }
                return result;
            }

            [JavaFlags(4)]
            public virtual void deliverSecuredMessage(SecureConnection connection, Message message)
            {
                connection.doDeliverMessage(message);
            }

            [JavaFlags(4)]
            public virtual ResponseMessage deliverSecuredRequest(SecureConnection connection, RequestMessage request)
            {
                return connection.doDeliverRequest(request);
            }

            // Security request handling.
            [JavaFlags(4)]
            public virtual ResponseMessage onSecurityRequest(SecureConnection connection, RequestMessage request)
            {
                // An unrecognised security request is answered with an ExceptionResponse rather
                // than thrown, so the caller receives it as a normal response value.
                return new ExceptionResponse(request, new java.lang.Exception(new java.lang.StringBuffer().append("Unknown security message: ").append(request).ToString()));
            }
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
	}
