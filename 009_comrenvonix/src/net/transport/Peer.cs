/*
 * Keeps a link to one remote peer over pipes and lets callers send messages, run request/response
 * exchanges and test connectivity. The first constructor dials out by trying each connector in
 * turn, and the second wraps a pipe that already exists. Events from the pipes reach the private
 * on* handlers through four connector classes, which registerEventConnectors maps to event types.
 * transact parks a Transaction in transactionSet until onResponseMessage matches the reply or
 * onTerminated cancels it. Connect-test state lives in peerInfo, and notifier wakes threads that
 * wait for another thread's test to finish or for termination.
 */
namespace com.renvonix.net.transport
{
	using System;
	using System.ComponentModel;
	using com.renvonix.net.core;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;

	public sealed partial class Peer : NetSubComponent
	{
		/// <summary>
		/// Remote end point, read from the pipe. It is the destination of every message this peer
		/// builds and the key for its performance counter reports.
		/// </summary>
		[JavaFlags(16)]
		public readonly PeerEndPoint peerEndPoint;

		/// <summary>
		/// Every send goes through this pipe. The peer observes it, so its events reach the
		/// registered connectors.
		/// </summary>
		private readonly Pipe constructorPipe;

		/// <summary>
		/// Holds at most one extra pipe, which acceptPipe admits. It is never used for sending, but
		/// it is shown in getProperties and ended with the peer.
		/// </summary>
		private Pipe acceptedPipe;

		/// <summary>
		/// Signalled when a connect test ends or the peer terminates, so threads blocked in
		/// canReverseConnect or onConnectTestRequest wake and check again.
		/// </summary>
		private readonly EventNotifier notifier;

		/// <summary>
		/// Pending transactions, matched by Transaction.Equals. transact adds and removes them,
		/// onResponseMessage looks them up and onTerminated cancels them.
		/// </summary>
		private readonly HashSet transactionSet;

		private readonly PeerInfo peerInfo;

		private readonly IProcessUrl processUrl;

		private readonly sbyte[] secret;

		/// <summary>
		/// Set at construction and on each send. Received messages do not change it.
		/// </summary>
		private long lastAccessTime;

		/// <summary>
		/// On an outgoing peer this is the connector whose connect succeeded; on an accepted peer
		/// it is the pipe's own connector. getProtocol and isOneWayConnection read it.
		/// </summary>
		private Pipe.IConnector pipeConnector;

		/// <summary>
		/// True only for peers built by the dialling constructor.
		/// </summary>
		private bool reconnector;

		private bool haveReceivedPeerTermination;

		/// <summary>
		/// Dials processUrl with the given connectors. It throws if the application is terminating,
		/// if an attempt is cancelled or rejected, or if every attempt fails.
		/// </summary>
		[JavaFlags(0)]
		public Peer(NetContext context, IProcessUrl processUrl, PeerInfo peerInfo, Pipe.IConnector[] pipeConnectors, sbyte[] secret, IExtendedObserver observer)
			: base(context)
		{
			notifier = new EventNotifier();
			transactionSet = new HashSet();
			lastAccessTime = java.lang.System.currentTimeMillis();
			this.processUrl = processUrl;
			this.secret = secret;
			// Connectors are registered before any pipe is observed, so the first pipe event
			// already has a handler.
			registerEventConnectors();
			Pipe pipe = null;
			NetException netException = null;
			// Connectors are tried in array order and the first success leaves the loop through
			// the break. For example, if [0] throws a NetException and [1] connects, the failure
			// from [0] is reported and the peer uses [1]'s protocol.
			for (int i = 0; i < pipeConnectors.Length; i++)
			{
				// Checked before each attempt, so a shutdown stops the remaining connectors from
				// being tried.
				if (ApplicationContext.isTerminating())
				{
					throw new ApplicationTerminatedException();
				}
				try
				{
					pipeConnector = pipeConnectors[i];
					NetComponent.logDebug("Peer", "<init>", new System.Text.StringBuilder().Append("Attempting to connect to ").Append(processUrl).Append(" using ").Append(pipeConnector.getProtocol()).Append(" pipe")
						.ToString());
					pipe = pipeConnector.connect(context, processUrl);
				}
				catch (NetCancelledException)
				{
					// Cancellation and rejection end construction at once, and later connectors
					// are not tried.
					throw;
				}
				catch (ConnectionRejectedException)
				{
					throw;
				}
				catch (NetException exception)
				{
					// Any other NetException is reported and remembered, and then the next
					// connector is tried.
					ApplicationContext.report(exception, false, false);
					netException = exception;
					continue;
				}
				break;
			}
			if (pipe == null)
			{
				// Reached when no connector produced a pipe; the last failure recorded is
				// rethrown.
				throw netException;
			}
			NetComponent.logDebug("Peer", "<init>", new System.Text.StringBuilder().Append("Connected to ").Append(processUrl).Append(" using ").Append(pipe.protocol).Append(" pipe")
				.ToString());
			this.peerInfo = peerInfo;
			// The end point comes from the connected pipe, not from processUrl.
			peerEndPoint = pipe.getRemotePeerEndPoint();
			reconnector = true;
            this.addObserver(observer);
			constructorPipe = pipe;
			// Once this peer observes the pipe, that pipe's TerminatedEvent, ConnectTestRequest,
			// ResponseMessage and PeerTerminatingMessage events reach the handlers below.
			constructorPipe.addObserver(this);
			context.performanceCounter.reportPeerCreated(peerEndPoint.peerProcessEndPoint, pipeConnector.getProtocol());
		}

		/// <summary>
		/// Wraps an already connected pipe. With no processUrl or secret the peer is not a
		/// reconnector, and unlike the dialling constructor it reports no peer creation.
		/// </summary>
		[JavaFlags(0)]
		public Peer(NetContext context, Pipe pipe, PeerInfo peerInfo, IExtendedObserver observer)
			: base(context)
		{
			notifier = new EventNotifier();
			transactionSet = new HashSet();
			lastAccessTime = java.lang.System.currentTimeMillis();
			processUrl = null;
			secret = null;
			registerEventConnectors();
			this.peerInfo = peerInfo;
			peerEndPoint = pipe.getRemotePeerEndPoint();
			reconnector = false;
			pipeConnector = pipe.getPipeConnector();
            this.addObserver(observer);
			constructorPipe = pipe;
			constructorPipe.addObserver(this);
		}

		public override void getProperties(PropertyTree propertyTree)
		{
			base.getProperties(propertyTree);
			// Builds a "Pipes" subtree keyed by constructorPipe and adds one child per pipe, with
			// acceptedPipe added only when present.
			PropertyTree pipesTree = propertyTree.addSubtree(PropertyTree.getKeyForObject(constructorPipe), "Pipes");
			PropertyTree pipeTree = pipesTree.addSubtree(PropertyTree.getKeyForObject(constructorPipe), constructorPipe.ToString());
			constructorPipe.getProperties(pipeTree);
			if (acceptedPipe != null)
			{
				pipeTree = pipesTree.addSubtree(PropertyTree.getKeyForObject(acceptedPipe), acceptedPipe.ToString());
				acceptedPipe.getProperties(pipeTree);
			}
		}

		public String getProtocol()
		{
			return pipeConnector.getProtocol();
		}

		public override String ToString()
		{
			return new System.Text.StringBuilder().Append(ObjectImpl.getClass(this).getName()).Append("(peerEndPoint=").Append(peerEndPoint).Append(")")
				.ToString();
		}

		[JavaFlags(0)]
		public void acceptPipe(Pipe pipe)
		{
			// A pipe this peer already holds is ignored. The first new pipe becomes acceptedPipe
			// and is observed, and any later new pipe is terminated, so at most one is accepted.
			if (pipe != constructorPipe && pipe != acceptedPipe)
			{
				if (acceptedPipe != null)
				{
					pipe.terminate();
				}
				else
				{
					acceptedPipe = pipe;
					acceptedPipe.addObserver(this);
				}
			}
		}

		[JavaFlags(0)]
		public bool canReverseConnect()
		{
			// Returns false for one-way connectors. Otherwise the reverse-connect status in
			// peerInfo is shared by every caller: 0 means this thread runs the test, 1 means it
			// waits for another thread, 2 means yes and 3 means no.
			bool canConnect;
			if (pipeConnector.isOneWay())
			{
				canConnect = false;
			}
			else
			{
				// The loop runs again after a test or a wait, so the stored result (2 or 3) is
				// read on a later pass; if the peer dies first the answer is false.
				while (isAlive())
				{
					int eventMarker = notifier.getEventMarker();
					int status = peerInfo.setReverseConnectTestStatus(1, 0);
					switch (status)
					{
						case 0:
							try
							{
								// Asks the remote peer to try connecting back to the local end
								// point; a remote ExceptionResponse is thrown here through
								// transact.
								ConnectTestResponse connectTestResponse = (ConnectTestResponse)transact(new ConnectTestRequest(context.getLocalPeerEndPoint(), peerEndPoint));
								// A true result stores 2 and a false result stores 3.
								peerInfo.setReverseConnectTestStatus((sbyte)((!connectTestResponse.result) ? 3 : 2));
							}
							catch (Exception exception)
							{
								java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
								// A failed test resets the status to 0, so the next pass, in this
								// thread or another, runs the test again.
								peerInfo.setReverseConnectTestStatus(0);
								NetComponent.standardExceptionHandling(throwable);
							}
							finally
							{
								// The signal is sent whatever the outcome, so threads waiting in
								// case 1 wake and read the new status.
								notifier.signalEvent();
							}
							break;
						case 1:
							notifier.waitForEvent(eventMarker);
							break;
						case 2:
							canConnect = true;
							return canConnect;
						case 3:
							canConnect = false;
							return canConnect;
						default:
							ErrorHandling.errorFound("Peer.canReverseConnect: invalid case");
							canConnect = false;
							return canConnect;
					}
				}
				canConnect = false;
			}
			return canConnect;
		}

		[JavaFlags(0)]
		public long getLastAccessTime()
		{
			return lastAccessTime;
		}

		[JavaFlags(0)]
		public bool isOneWayConnection()
		{
			return pipeConnector.isOneWay();
		}

		[JavaFlags(0)]
		public bool isReconnector()
		{
			return reconnector;
		}

		[JavaFlags(0)]
		public void send(Message message)
		{
			// The thread extra set here is removed in the finally block, even when the write
			// throws.
			int savedThreadExtra = Tracer.setThreadExtra("Peer.send");
			try
			{
				lastAccessTime = java.lang.System.currentTimeMillis();
				// Only constructorPipe carries outgoing messages; acceptedPipe is never written to
				// here.
				constructorPipe.writeMessage(message);
			}
			finally
			{
				Tracer.removeThreadExtra(savedThreadExtra);
			}
		}

		[JavaFlags(0)]
		public ResponseMessage transact(RequestMessage request)
		{
			int savedThreadExtra = Tracer.setThreadExtra("Peer.transact");
			Transaction transaction = new Transaction(request);
			// The transaction is added before the request is sent, so a reply that comes back at
			// once still finds a match in onResponseMessage.
			transactionSet.put(transaction);
			try
			{
				request.useTravelLog();
				send(request);
				ResponseMessage resultMessage = transaction.waitForResultMessage();
				context.performanceCounter.reportRequestResponse(request.destinationPeerEndPoint.peerProcessEndPoint, request.getSerializedLength(), resultMessage.getSerializedLength(), resultMessage.travelLog);
				// An ExceptionResponse is turned into a thrown exception, so callers only ever
				// receive ordinary responses.
				if (resultMessage is ExceptionResponse)
				{
					ExceptionResponse exceptionResponse = (ExceptionResponse)resultMessage;
					throw NetComponent.standardException(exceptionResponse.exception);
				}
				return resultMessage;
			}
			finally
			{
				Tracer.removeThreadExtra(savedThreadExtra);
				// Removal runs on success, on throw and on cancellation alike, so transactionSet
				// holds only requests still in flight.
				transactionSet.remove(transaction);
			}
		}

		[JavaFlags(4)]
		public override void onTerminated(TerminatedEvent @event)
		{
			NetComponent.logTrace("Peer", "onTerminated", new System.Text.StringBuilder().Append("peerEndPoint=").Append(peerEndPoint).Append(" event.reason=").Append(@event.reason)
				.ToString());
			// The set is copied before it is walked, because transact threads remove their entries
			// as they wake.
			foreach (Transaction item in NetComponent.copyElements(transactionSet))
			{
				item.cancel(@event.exception);
			}
			// Both pipes are told to send this message with the termination reason, so the remote
			// side can end its own peer through onPeerTerminatingMessage.
			PeerTerminatingMessage message = new PeerTerminatingMessage(context.getLocalPeerEndPoint(), peerEndPoint, @event.reason);
			constructorPipe.setTerminationMessage(message);
			constructorPipe.terminate(@event);
			if (acceptedPipe != null)
			{
				acceptedPipe.setTerminationMessage(message);
				acceptedPipe.terminate(@event);
			}
			// Wakes connect-test waiters, and their isAlive loops then end.
			notifier.signalEvent();
			context.performanceCounter.reportPeerTerminated(peerEndPoint.peerProcessEndPoint);
		}

		[JavaFlags(4)]
		public override void onZeroObservers()
		{
			// When the last observer leaves, the peer terminates itself.
			terminate();
		}

		/// <summary>
		/// Answers a remote peer's request to check whether this side can open a socket to the
		/// remote address. It uses the same peerInfo status scheme as canReverseConnect, but each
		/// wait is capped at 200 ms.
		/// </summary>
		private void onConnectTestRequest(Pipe requestPipe, ConnectTestRequest request)
		{
			int eventMarker = notifier.getEventMarker();
			bool passed = false;
			bool done = false;
			while (isAlive() && !done)
			{
				int status = peerInfo.setConnectTestStatus(1, 0);
				switch (status)
				{
					case 0:
						try
						{
							int port = peerEndPoint.peerProcessEndPoint.getPort();
							// Bit 256 of controlFlags selects a secure socket. Opening and closing
							// the socket is the whole test, and any exception counts as failure.
							NetSocket netSocket = ((context.controlFlags & 256) == 0) ? new NetSocket(context, peerEndPoint.peerProcessEndPoint.getInetAddress(), port) : new NetSecureSocket(context, peerEndPoint.peerProcessEndPoint.getInetAddress(), port);
							Pipe.close(netSocket);
							passed = true;
							peerInfo.setConnectTestStatus(2);
							NetComponent.logTrace("Peer", "onConnectTestRequest", "passed");
						}
						catch (Exception exception)
						{
							ThrowableWrapper.wrapThrowable(exception);
							peerInfo.setConnectTestStatus(3);
							NetComponent.logTrace("Peer", "onConnectTestRequest", "failed");
						}
						done = true;
						break;
					case 1:
						{
							int newMarker = notifier.waitForEvent(eventMarker, 200L);
							// The marker is replaced only when the wait returns a new one; on -1
							// the old marker is kept for the next wait.
							if (newMarker != -1)
							{
								eventMarker = newMarker;
							}
							break;
						}
					case 2:
						passed = true;
						done = true;
						break;
					case 3:
						done = true;
						break;
					default:
						ErrorHandling.errorFound("Transport.onConnectTestRequest: invalid case");
						break;
				}
			}
			// A response is always sent, with passed false if the peer died before any result; a
			// failure to write it is only logged.
			try
			{
				requestPipe.writeMessage(new ConnectTestResponse(request, passed));
			}
			catch (Exception exception2)
			{
				java.lang.Throwable wrapped = ThrowableWrapper.wrapThrowable(exception2);
				NetComponent.logDebug("Peer", "onConnectTestRequest", wrapped);
			}
		}

		private void onPeerTerminatingMessage(Pipe pipe, PeerTerminatingMessage message)
		{
			NetComponent.logTrace("Peer", "onPeerTerminatingMessage", new System.Text.StringBuilder().Append("peerEndPoint=").Append(peerEndPoint)
				.ToString());
			// Set before terminating, with the reason taken from the remote side.
			haveReceivedPeerTermination = true;
			this.terminate(message.reason, null);
		}

		private void onPipeTerminatedEvent(Pipe pipe, NetException exception)
		{
			// The end of either pipe ends the whole peer.
			this.terminate(exception);
		}

		private void onResponseMessage(Pipe pipe, ResponseMessage response)
		{
			// The probe key swaps source and destination, so it equals the request's key. For
			// example, a request A→B with sequence 7 is stored as (A,B,7), and the response B→A
			// with sequence 7 also builds (A,B,7).
			Transaction transaction = new Transaction(response);
			Transaction pendingTransaction = (Transaction)transactionSet.get(transaction);
			if (pendingTransaction != null)
			{
				pendingTransaction.setResponseMessage(response);
			}
			else
			{
				// A response with no pending transaction, such as one for a call already
				// cancelled, is logged and dropped.
				NetComponent.logDebug("Peer", "onResponseMessage", new System.Text.StringBuilder().Append("Transaction not found for response=").Append(response)
					.ToString());
			}
		}

		private void registerEventConnectors()
		{
			// Each connector acts only when the observable is a Pipe, so events from other sources
			// are ignored.
			registerEventConnector(java.lang.Class.FromType(typeof(TerminatedEvent)), new TerminatedEventConnector(this));
			registerEventConnector(java.lang.Class.FromType(typeof(ConnectTestRequest)), new ConnectTestRequestConnector(this));
			registerEventConnector(java.lang.Class.FromType(typeof(ResponseMessage)), new ResponseMessageConnector(this));
			registerEventConnector(java.lang.Class.FromType(typeof(PeerTerminatingMessage)), new PeerTerminatingMessageConnector(this));
		}

		/// <summary>
		/// Marks the messages that only the peers themselves exchange.
		/// </summary>
		public interface IPeerMessage
		{
		}

		/// <summary>
		/// Carries only the base message fields; it asks the receiver to test a connection back to
		/// the sender.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/renvonix/net/transport/Peer+IPeerMessage;")]
		public class ConnectTestRequest : RequestMessage, IPeerMessage
		{
			public ConnectTestRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint)
				: base(sourcePeerEndPoint, destinationPeerEndPoint)
			{
			}

			public ConnectTestRequest(NetDataInputStream stream)
				: base(stream)
			{
			}
		}

		[JavaFlags(41)]
		[JavaInterfaces("1;com/renvonix/net/transport/Peer+IPeerMessage;")]
		public class ConnectTestResponse : ResponseMessage, IPeerMessage
		{
			[JavaFlags(16)]
			public readonly bool result;

			/// <summary>
			/// Links the reply to the request through the base ResponseMessage, so the sender's
			/// Transaction matches it.
			/// </summary>
			public ConnectTestResponse(RequestMessage request, bool result)
				: base(request)
			{
				this.result = result;
			}

			public ConnectTestResponse(NetDataInputStream stream)
				: base(stream)
			{
				try
				{
					// Read after the base fields, in the same order that toStream writes them.
					result = stream.readBoolean();
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					// Stream failures are wrapped as NetException.
					throw new NetException(throwable);
				}
			}

			public override void toStream(NetDataOutputStream stream)
			{
				base.toStream(stream);
				try
				{
					stream.writeBoolean(result);
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					throw new NetException(throwable);
				}
			}
		}

		[JavaFlags(41)]
		[JavaInterfaces("1;com/renvonix/net/transport/Peer+IPeerMessage;")]
		public class PeerTerminatingMessage : Message, IPeerMessage
		{
			/// <summary>
			/// The termination reason, sent as an int after the base fields.
			/// </summary>
			public readonly int reason;

			public PeerTerminatingMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, int reason)
				: base(sourcePeerEndPoint, destinationPeerEndPoint)
			{
				this.reason = reason;
			}

			public PeerTerminatingMessage(NetDataInputStream stream)
				: base(stream)
			{
				try
				{
					reason = stream.readInt();
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					throw NetComponent.standardException(throwable);
				}
			}

			public override void toStream(NetDataOutputStream stream)
			{
				base.toStream(stream);
				try
				{
					stream.writeInt(reason);
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					throw NetComponent.standardException(throwable);
				}
			}
		}

		/// <summary>
		/// Serves as both the match key (source, destination, sequence number) and the wait object
		/// for one request.
		/// </summary>
		[JavaFlags(42)]
		private class Transaction : EventNotifier
		{
			private readonly PeerEndPoint sourcePeerEndPoint;

			private readonly PeerEndPoint destinationPeerEndPoint;

			private readonly short sequenceNumber;

			private ResponseMessage response;

			private NetException exception;

			[JavaFlags(0)]
			public Transaction(RequestMessage request)
				: base()
			{
				sourcePeerEndPoint = request.sourcePeerEndPoint;
				destinationPeerEndPoint = request.destinationPeerEndPoint;
				sequenceNumber = request.sequenceNumber;
			}

			[JavaFlags(0)]
			public Transaction(ResponseMessage request)
				: base()
			{
				// Built from a response, so the response's destination is stored as the source;
				// this mirrors the request's endpoints.
				sourcePeerEndPoint = request.destinationPeerEndPoint;
				destinationPeerEndPoint = request.sourcePeerEndPoint;
				sequenceNumber = request.sequenceNumber;
			}

			public override bool Equals(Object that)
			{
				bool isEqual;
				if (that is Transaction)
				{
					Transaction transaction = (Transaction)that;
					int sameTransaction = (sourcePeerEndPoint.Equals(transaction.sourcePeerEndPoint) && destinationPeerEndPoint.Equals(transaction.destinationPeerEndPoint) && sequenceNumber == transaction.sequenceNumber) ? 1 : 0;
					isEqual = sameTransaction != 0;
				}
				else
				{
					isEqual = false;
				}
				return isEqual;
			}

			public override int GetHashCode()
			{
				// Uses only the source, which equal transactions always share, so it stays
				// consistent with Equals.
				return sourcePeerEndPoint.GetHashCode();
			}

			[JavaFlags(0)]
			public virtual void cancel(NetException exception)
			{
				// A null exception is replaced by a default cancellation NetException, so
				// waitForResultMessage cannot loop forever.
				this.exception = ((exception != null) ? exception : new NetException("CORE_TRANSACTIO_CANCELED", true));
				signalEvent();
			}

			[JavaFlags(0)]
			public virtual ResponseMessage waitForResultMessage()
			{
				int eventMarker = getEventMarker();
				// Waits until either a response or an exception is set. If both are set, the
				// exception is thrown.
				while (response == null && exception == null)
				{
					eventMarker = waitForEvent(eventMarker);
				}
				if (exception != null)
				{
					throw exception;
				}
				return response;
			}

			[JavaFlags(0)]
			public virtual void setResponseMessage(ResponseMessage response)
			{
				this.response = response;
				signalEvent();
			}

			[JavaFlags(0)]
			public virtual void setException(NetException exception)
			{
				this.exception = exception;
				signalEvent();
			}
		}

		[JavaFlags(32),
			JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"),
			InnerAttribute()]
		public class TerminatedEventConnector : IRouteConnector
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Peer peer;

			/// <summary>
			/// Only the event's exception is passed on; the pipe terminating ends the whole peer.
			/// </summary>
			public virtual void execute(Object @event, Object observable)
			{
				TerminatedEvent val = (TerminatedEvent)@event;
				if (observable is Pipe)
				{
					peer.onPipeTerminatedEvent((Pipe)observable, val.exception);
				}
			}

			public TerminatedEventConnector(Peer peer)
			{
				this.peer = peer;
				if (peer == null)
				{
					ObjectImpl.getClass(peer);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32),
			JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"),
			InnerAttribute()]
		public class ConnectTestRequestConnector : IRouteConnector
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Peer peer;

			/// <summary>
			/// Casts the event to ConnectTestRequest and hands the reply pipe to the handler, so
			/// the answer goes back on the pipe that carried the request.
			/// </summary>
			public virtual void execute(Object @event, Object observable)
			{
				if (observable is Pipe)
				{
					peer.onConnectTestRequest((Pipe)observable, (Peer.ConnectTestRequest)@event);
				}
			}

			public ConnectTestRequestConnector(Peer peer)
			{
				this.peer = peer;
				if (peer == null)
				{
					ObjectImpl.getClass(peer);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32),
			JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"),
			InnerAttribute()]
		public class ResponseMessageConnector : IRouteConnector
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Peer peer;

			/// <summary>
			/// Any ResponseMessage subtype, ConnectTestResponse included, goes to the transaction
			/// lookup.
			/// </summary>
			public virtual void execute(Object @event, Object observable)
			{
				if (observable is Pipe)
				{
					peer.onResponseMessage((Pipe)observable, (ResponseMessage)@event);
				}
			}

			public ResponseMessageConnector(Peer peer)
			{
				this.peer = peer;
				if (peer == null)
				{
					ObjectImpl.getClass(peer);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32),
			JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"),
			InnerAttribute()]
		public class PeerTerminatingMessageConnector : IRouteConnector
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Peer peer;

			/// <summary>
			/// Passes the remote peer's termination announcement to onPeerTerminatingMessage.
			/// </summary>
			public virtual void execute(Object @event, Object observable)
			{
				if (observable is Pipe)
				{
					peer.onPeerTerminatingMessage((Pipe)observable, (Peer.PeerTerminatingMessage)@event);
				}
			}

			public PeerTerminatingMessageConnector(Peer peer)
			{
				this.peer = peer;
				if (peer == null)
				{
					ObjectImpl.getClass(peer);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
