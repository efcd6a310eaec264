/*
 * Represents a link to one PeerEndPoint and forwards outgoing traffic to a Peer that it gets from
 * the Transport on the first send or transact. Incoming traffic arrives through deliverMessage and
 * deliverRequest, which pass it to this component's observers via noteChanges; the constructor
 * registers the Transport as one of them. A TerminatedEvent from the bound peer terminates the
 * connection. onTerminated then detaches from the peer, signals notifier and reports the end to
 * the performance counter.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.lang;
using java.util;

namespace com.renvonix.net.transport
{
	
	public class Connection : NetSubComponent
	{
		[JavaInterfaces("1;com/renvonix/net/core/ISecuredMessage;")]
		[JavaFlags(41)]
		public class NullRequest : RequestMessage, ISecuredMessage
		{
			public NullRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint) : base(sourcePeerEndPoint, destinationPeerEndPoint)
			{
			}

			public NullRequest(NetDataInputStream stream) : base(stream)
			{
			}
		}

		[JavaFlags(41)]
		public class NullResponse : ResponseMessage
		{
			public NullResponse(RequestMessage request) : base(request)
			{
			}

			public NullResponse(NetDataInputStream stream) : base(stream)
			{
			}
		}

		public readonly PeerEndPoint peerEndPoint;

		[JavaFlags(20)]
		public readonly EventNotifier notifier;

		private readonly Transport transport;

		private Peer peer;

		public Connection(NetContext context, Transport transport, PeerEndPoint peerEndPoint):base(context)
		{
			this.notifier= new EventNotifier();
			// Routes TerminatedEvent notifications to PeerTerminatedConnector, which acts only on
			// those whose source is a Peer.
			this.registerEventConnector(Class.FromType(typeof(TerminatedEvent)), new Connection.PeerTerminatedConnector(this));
			this.transport = transport;
			this.peerEndPoint = peerEndPoint;
			this.addObserver(transport);
			// Paired with reportConnectionTerminated in onTerminated.
			context.performanceCounter.reportConnectionCreated(peerEndPoint.peerProcessEndPoint);
		}

		/// <summary>
		/// Two connections are equal when their peer endpoints are equal. GetHashCode uses the same
		/// endpoint, so the two stay consistent in hash collections.
		/// </summary>
		public override bool Equals(object that)
		{
			bool result;
			if (!(that is Connection))
			{
				result = false;
			}
			else
			{
				Connection connection = (Connection) that;
				result = connection.peerEndPoint.Equals(this.peerEndPoint);
			}
			return result;
		}

		public override int GetHashCode()
		{
			return this.peerEndPoint.GetHashCode();
		}

		[JavaThrownExceptions("1;com/renvonix/net/core/NetException;")]
		public virtual void send(Message message)
		{
			Connection _this = this;
			// The tracing label is refined before the actual send and removed in finally, so it is
			// cleared even when getPeer or peer.send throws.
			int tracingKey = Tracer.setThreadExtra("Connection.send");
            try
            {
                Peer peer = _this.getPeer();
                Tracer.setThreadExtra(tracingKey, "Connection.send:send");
                peer.send(message);
            }
            finally
            {
                Tracer.removeThreadExtra(tracingKey);
            }
		}

		/// <summary>
		/// Runs send on a thread-pool thread and returns at once. Any exception is logged at debug
		/// level by SendNoWaitTask and never reaches the caller.
		/// </summary>
		public virtual void sendNoWait(Message message)
		{
			this.context.threadPool.assignThreadTo(new Connection.SendNoWaitTask(this, message), "Connection.sendNoWait");
		}

		public override string ToString()
		{
			return new java.lang.StringBuffer().append(NetComponent.getShortClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this))).append("(peerEndPoint=").append(this.peerEndPoint).append(")").ToString();
		}

		[JavaThrownExceptions("1;com/renvonix/net/core/NetException;")]
		public virtual ResponseMessage transact(RequestMessage request)
		{
			Connection _this = this;
			return _this.getPeer().transact(request);
		}

		public virtual void deliverMessage(Message message)
		{
			this.noteChanges(message);
		}

		/// <summary>
		/// Always returns a response: any failure, including the two NetExceptions below, is turned
		/// into an ExceptionResponse for the request.
		/// </summary>
		public virtual ResponseMessage deliverRequest(RequestMessage request)
		{
			try
			{
				if (request is Connection.NullRequest)
				{
					request.response = new Connection.NullResponse(request);
				}
				else
				{
					// noteChanges must report delivery, and an observer must have set
					// request.response; if either is missing, that is treated as an error.
					if (!this.noteChanges(request))
					{
						throw new NetException("Message not delivered", false);
					}
					if (request.response == null)
					{
						throw new NetException("Destination response is null", false);
					}
				}
				return request.response;
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				return new ExceptionResponse(request, throwable);
			}
		}

		[JavaFlags(0)]
		public virtual bool hasPeer()
		{
			return this.peer != null;
		}

		/// <summary>
		/// Only the first peer is kept and later calls are ignored, so a connection stays bound to
		/// one Peer.
		/// </summary>
		[JavaFlags(0)]
		public virtual void setPeer(Peer peer)
		{
			if (this.peer == null)
			{
				this.peer = peer;
			}
		}

		[JavaFlags(4)]
		public virtual void onPeerTerminatedEvent(Peer peer, TerminatedEvent event_Renamed)
		{
			// Events from a peer other than the bound one, including any that arrive before a peer
			// is bound, are ignored.
			if (this.peer == peer)
			{
				base.terminate(event_Renamed);
			}
		}

		[JavaFlags(4)]
        public override void onTerminated(TerminatedEvent event_Renamed)
		{
			if (this.peer != null)
			{
				this.peer.deleteObserver(this);
			}
			this.notifier.signalEvent();
			this.context.performanceCounter.reportConnectionTerminated(this.peerEndPoint.peerProcessEndPoint);
		}

		/// <summary>
		/// Relies on acquirePeerForConnection to bind a peer through setPeer, since that is the
		/// only place this.peer is assigned; if none was bound, null is returned.
		/// </summary>
		private Peer getPeer()
		{
			if (this.peer == null)
			{
				this.transport.acquirePeerForConnection(this.peerEndPoint, this);
			}
			return this.peer;
		}

		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class PeerTerminatedConnector : IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private Connection connection;

			public virtual void execute(object event_Renamed, object observable)
			{
				// The cast assumes only TerminatedEvent is routed here, as registered in the
				// Connection constructor.
				TerminatedEvent terminatedEvent = (TerminatedEvent) event_Renamed;
				if (observable is Peer)
				{
					this.connection.onPeerTerminatedEvent((Peer) observable, terminatedEvent);
				}
			}

			public PeerTerminatedConnector(Connection connection)
			{
				this.connection = connection;
				if (connection == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(connection);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;java/lang/Runnable;")]
		public class SendNoWaitTask : Runnable
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private Connection connection;

			[JavaFlags(16)]
			public readonly Message message;

			/// <summary>
			/// Exceptions are logged rather than rethrown, because no caller is waiting on this
			/// thread.
			/// </summary>
			public virtual void run()
			{
				try
				{
					this.connection.send(this.message);
				}
				catch (System.Exception exception)
				{
					NetComponent.logDebug("Connection", "sendNoWait", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
				}
			}

			public SendNoWaitTask(Connection connection, Message message)
			{
				this.connection = connection;
				if (connection == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(connection);
				}
				this.message = message;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
