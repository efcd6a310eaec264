/*
 * Connection that holds back outgoing traffic until authentication has happened. The first
 * transact on a new connection moves the state to authenticating and itself carries the security
 * exchange, while other senders wait on the notifier. Once a non-security response arrives, the
 * state becomes authenticated and the waiters are woken. Incoming traffic is routed through the
 * SecurityContext singleton, and the do* methods give direct access to the plain Connection
 * behaviour.
 */
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using java.util;
namespace com.renvonix.security
{
	public class SecureConnection : Connection
	{
		private const int STATE_NOT_AUTHENTICATED = 0;
		private const int STATE_AUTHENTICATING = 1;
		private const int STATE_AUTHENTICATED = 2;
		/// <summary>
		/// Guards state changes. The waiting itself happens outside the lock, through the notifier.
		/// </summary>
		private readonly object stateSynchronizer;
		private int state;
		/// <exception cref="com.renvonix.net.NetException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public SecureConnection(NetContext context, Transport transport, PeerEndPoint peerEndPoint) : base(context, transport, peerEndPoint)
		{
			stateSynchronizer = new object();
			state = STATE_NOT_AUTHENTICATED;
		}
		public override void deliverMessage(Message message)
		{
			SecurityContext.getSingleton().deliverMessage(this, message);
		}
		public override ResponseMessage deliverRequest(RequestMessage request)
		{
			return SecurityContext.getSingleton().deliverRequest(this, request);
		}
		/// <summary>
		/// Skips the SecurityContext routing and hands the message straight to Connection.
		/// </summary>
		public virtual void doDeliverMessage(Message message)
		{
			base.deliverMessage(message);
		}
		public virtual ResponseMessage doDeliverRequest(RequestMessage request)
		{
			return base.deliverRequest(request);
		}
		/// <exception cref="com.renvonix.net.NetException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public virtual ResponseMessage doTransact(RequestMessage request)
		{
			return base.transact(request);
		}
		public override void send(Message message)
		{
			// The handle from Tracer is released in the finally block, so the trace label is
			// removed even if sending throws.
			int s = Tracer.setThreadExtra("SecureConnection.send");
			try
			{
				int u = -1;
				bool v = false;
				lock (stateSynchronizer)
				{
					switch (state)
					{
						case STATE_NOT_AUTHENTICATED:
							{
								// Not yet authenticated: a NullRequest is sent through transact
								// first, which runs authentication before the real message goes
								// out.
								v = true;
								break;
							}

						case STATE_AUTHENTICATING:
							{
								// Another thread is authenticating: the marker is taken while the
								// lock is held, before waiting begins.
								u = notifier.getEventMarker();
								break;
							}

						case STATE_AUTHENTICATED:
							{
								break;
							}

					}
				}
				if (v)
				{
					Tracer.setThreadExtra("SecureConnection.send:NullRequest");
					transact(new NullRequest(message.sourcePeerEndPoint, message.destinationPeerEndPoint));
				}
				else
				{
					if (u != -1)
					{
						Tracer.setThreadExtra("SecureConnection.send:while(isAlive)");
						while (isAlive() && state != STATE_AUTHENTICATED)
						{
							// Each wait returns the marker for the next one. The loop also ends if
							// the connection dies, and the message is then passed to base.send
							// anyway.
							u = notifier.waitForEvent(u);
						}
					}
				}
				Tracer.setThreadExtra("SecureConnection.send:super.send");
				base.send(message);
			}
			finally
			{
				Tracer.removeThreadExtra(s);
			}
		}
		/// <exception cref="com.renvonix.net.NetException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/NetException;")]
		public override ResponseMessage transact(RequestMessage request)
		{
			int s = Tracer.setThreadExtra("SecureConnection.transact");
			try
			{
				int u = -1;
				lock (stateSynchronizer)
				{
					switch (state)
					{
						case STATE_NOT_AUTHENTICATED:
							{
								// This caller becomes the authenticator; its own request is the
								// one that triggers the security exchange.
								state = STATE_AUTHENTICATING;
								break;
							}

						case STATE_AUTHENTICATING:
							{
								u = notifier.getEventMarker();
								break;
							}

						case STATE_AUTHENTICATED:
							{
								break;
							}

					}
				}
				if (u != -1)
				{
					while (state != STATE_AUTHENTICATED && isAlive())
					{
						u = notifier.waitForEvent(u);
					}
				}
				ResponseMessage v = null;
				bool w = true;
				while (w)
				{
					Tracer.setThreadExtra(s, "SecureConnection.transact:super.transact");
					// A security reply, such as AuthenticationRequired, makes SecurityContext
					// handle the reply and decide whether the same request is sent again.
					v = base.transact(request);
					if (!(v is ISecurityMessage))
					{
						break;
					}
					Tracer.setThreadExtra(s, "SecureConnection.transact:onSecurityResponse");
					w = SecurityContext.getSingleton().onSecurityResponse(this, request, v);
				}
				// A security reply at this point means SecurityContext declined to retry, so the
				// connection is rejected instead of returning that reply as a normal response.
				if (v is ISecurityMessage)
				{
					throw new ConnectionRejectedException(6, "", "", false);
				}
				lock (stateSynchronizer)
				{
					if (state != STATE_AUTHENTICATED)
					{
						// Set once, by the first transact that gets a normal response; signalEvent
						// wakes the senders and transacts waiting above.
						state = STATE_AUTHENTICATED;
						notifier.signalEvent();
					}
				}
				return v;
			}
			finally
			{
				Tracer.removeThreadExtra(s);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onTerminated(TerminatedEvent @event)
		{
			ApplicationContext.trace("SecureConnection.onTerminated");
			// SecurityContext is told first, before Connection's own termination handling runs.
			SecurityContext.getSingleton().onConnectionTerminated(this);
			base.onTerminated(@event);
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}

}
