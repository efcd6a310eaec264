/*
 * Carries messages over one socket as frames made of a four-byte marker, a four-byte body length,
 * and then the serialized message body. On the client side, Connector builds a pipe that opens a
 * SocketHandler, sends an IdentityMessage and expects one back. On the server side, Acceptor peeks
 * at the first bytes, checks the peer's identity, replies with an identity and a ping, and binds
 * the socket to a pipe kept in a static map keyed by remote end point. Every read and write goes
 * through getSocketHandler, which for client pipes may reconnect, and otherwise waits on notifier
 * for another thread to install a live handler. stateSynchronizer guards swapping the handler.
 */
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.net.core;

namespace com.renvonix.net.transport
{
	/// <summary>
	/// Based on a socket, provides functionality to write and read transport messages. 
	/// Only a single read thread is created. Write methods of this class are synchronized to the transport layer.
	/// This read thread will terminate when the socket is closed. <br></br><br></br>
	/// </summary>
	public sealed class StreamPipe : Pipe, java.lang.Runnable
	{
		
		/// <summary>
		/// Written as the first int of every frame; a reader rejects any frame whose first four
		/// bytes differ from it.
		/// </summary>
		private const int MAGIC_MARKER = 180150000;

		// The most that a message's ManagedByteArray can hold (its capacity doubles from 1024 up to 2^30).
		private const int MAX_MESSAGE_LENGTH = 1 << 30;

		/// <summary>
		/// The marker split into four bytes, most significant first, so it can be compared byte by
		/// byte with what writeInt emits in writeMessage.
		/// </summary>
		private static readonly sbyte[] MAGIC_MARKER_BYTES =
			{unchecked( StreamPipe.MAGIC_MARKER >> 24 & 0xFF), unchecked((sbyte) (StreamPipe.MAGIC_MARKER >> 16 & 0xFF)), unchecked((sbyte) (StreamPipe.MAGIC_MARKER >> 8 )), unchecked((sbyte) (StreamPipe.MAGIC_MARKER   ))};

		/// <summary>
		/// Created lazily by getAcceptor and getConnector.
		/// </summary>
		private static Acceptor acceptor;
		private static Connector connector;
		private readonly object stateSynchronizer = new object();
		/// <summary>
		/// Signalled when a new handler is installed, after a reconnect and on termination; threads
		/// blocked in getSocketHandler wake on it.
		/// </summary>
		private readonly EventNotifier notifier = new EventNotifier();
		/// <summary>
		/// Null for pipes made by the acceptor, so only pipes created through Connector ever
		/// reconnect.
		/// </summary>
		private readonly IProcessUrl processUrl;
		private readonly PeerEndPoint remotePeerEndPoint;
		private SocketHandler socketHandler;
		/// <summary>
		/// Makes onOneObserver start at most one reader thread.
		/// </summary>
		private bool hasReaderThreadBeenStarted;

		public class Acceptor : BaseAcceptor
		{
			/// <summary>
			/// Static and shared by all acceptors, so a peer that connects again is rebound to its
			/// existing pipe instead of getting a second one.
			/// </summary>
			private static readonly com.fenvovio.jgl.HashMap peerEndPointToPipeMap = new com.fenvovio.jgl.HashMap();

			public override Pipe accept(NetContext context, NetSocket socket, AcceptorCriteria acceptorCriteria)
			{
				int savedThreadExtra = Tracer.setThreadExtra("StreamPipe.Acceptor");
				SocketHandler socketHandler = null;

				try {

					java.io.InputStream peerSocketInputStream = socket.getBufferedInputStream();
					socket.setSoTimeout(20000);			/* allow 20 seconds to read first four bytes */

					// The mark lets reset push the peeked bytes back, so readMessage later sees
					// the whole frame, marker included.
					peerSocketInputStream.mark(MAGIC_MARKER_BYTES.Length);
					bool readResult = true;
					int offset;
					// Stops at the first mismatching byte. An IOException on the first byte, such
					// as the 20-second timeout with nothing sent, returns null with no pipe; a
					// failure on a later byte just moves on to the next offset.
					for (offset = 0; readResult && offset < MAGIC_MARKER_BYTES.Length; offset++)
					{
						try
						{
							sbyte markerByte = (sbyte) peerSocketInputStream.read();
							if (markerByte != MAGIC_MARKER_BYTES[offset])
							{
								readResult = false;
							}
						}
						catch (java.io.IOException e)
						{
							if (offset == 0)
							{
								return null;
							}
							
						}
					}

					// The handshake timeout is cleared; readMessage sets its own timeout on every
					// call.
					socket.setSoTimeout(0);
					peerSocketInputStream.reset();
					if (!readResult)
					{
						throw new PipeProtocolException(Protocols.STREAM);
					}

					socketHandler = new SocketHandler(context, socket);
					Tracer.setThreadExtra(savedThreadExtra, "StreamPipe.Acceptor:readMessage");
					// The peer's first frame must be its IdentityMessage and must arrive within 20
					// seconds.
					Message message = socketHandler.readMessage(20000);
					if (!(message is IdentityMessage))
					{
						throw new NetException("Unexpected message received", false);
					}

					IdentityMessage identityMessage = (IdentityMessage) message;
					PeerEndPoint destinationPeerEndPoint = null;
					try
					{
						// A domain server rejects a peer that names a non-null domain process end
						// point but has no pipe in the map.
						if (context.isDomainServer && !identityMessage.sourcePeerEndPoint.domainProcessEndPoint.isNullAddress() && !doesPipeExistForSocket(identityMessage.sourcePeerEndPoint))
						{
							throw new ConnectionRejectedException(7, "CORE_CLIENT_UNKNOWN", true);
						}
						destinationPeerEndPoint = checkIdentity(context, identityMessage, acceptorCriteria);
					}
					catch (NetException netException)
					{
						// The failure is sent to the peer before being rethrown, so the peer's
						// connect can read it as an ExceptionMessage and throw it there.
						socketHandler.writeMessage(new ExceptionMessage(context.getLocalPeerEndPoint(), identityMessage.sourcePeerEndPoint, netException));
						throw;
					}

					Tracer.setThreadExtra(savedThreadExtra, "StreamPipe.Acceptor:writeMessage");
					// The client's connect reads exactly one reply and requires it to be this
					// IdentityMessage; the ping after it is left for the pipe's reader thread.
					socketHandler.writeMessage(new IdentityMessage(context.getLocalPeerEndPoint(), destinationPeerEndPoint, null));
					socketHandler.writeMessage(new PingMessage(context));
					Tracer.setThreadExtra(savedThreadExtra, "StreamPipe.Acceptor:getPipeForSocket");
					return getPipeForSocket(context, socketHandler, destinationPeerEndPoint);

				} catch (System.Exception exception) {

					// Closes the socket when the handshake fails after the handler exists.
					if (socketHandler != null)
					{
						socketHandler.terminate(null);
					}
					throw NetComponent.standardException(exception);

				} finally {
					Tracer.removeThreadExtra(savedThreadExtra);
				}

			}

			public override string getProtocol()
			{
				return Protocols.STREAM;
			}

			[MethodImpl(MethodImplOptions.Synchronized)] 
			public static void  removePipe(StreamPipe pipe)
			{
				lock (typeof(StreamPipe.Acceptor))
				{
					peerEndPointToPipeMap.remove(pipe.getRemotePeerEndPoint());
				}
			}

			[MethodImpl(MethodImplOptions.Synchronized)] 
			private static bool doesPipeExistForSocket(PeerEndPoint remotePeerEndPoint)
			{
				lock (typeof(StreamPipe.Acceptor))
				{
					return peerEndPointToPipeMap.get(remotePeerEndPoint) != null;
				}
			}

			/// <summary> 
			/// Returns an StreamPipe instance either pre-existing of newly constructed.
			/// A pre-existing one is searched for through comparing remote PeerEndPoint 
			/// objects and is bound to a socketHandler.
			/// </summary>
			/// <param name="socketHandler">the socketHandler to bind to a pipe
			/// </param>
			/// <param name="remotePeerEndPoint">used for search for a pre-existing pipe
			/// </param>
			/// <returns> a newly allocated or pre-existing StreamPipe instance
			/// </returns>
			/// <exception cref=""> NetException 
			/// </exception>
			[MethodImpl(MethodImplOptions.Synchronized)] 
			private static StreamPipe getPipeForSocket(NetContext context, SocketHandler socketHandler, PeerEndPoint remotePeerEndPoint)
			{
				lock (typeof(StreamPipe.Acceptor))
				{
					// An existing pipe for the same remote end point takes over the new handler
					// (setSocketHandler asserts that the old one is dead); otherwise a new pipe is
					// built and registered.
					StreamPipe pipe = (StreamPipe) peerEndPointToPipeMap.get(remotePeerEndPoint);
					if (pipe == null)
					{
						pipe = new StreamPipe(context, remotePeerEndPoint, socketHandler);
						peerEndPointToPipeMap.put(remotePeerEndPoint, pipe);
					}
					else
					{
						pipe.setSocketHandler(socketHandler);
					}
					
					return pipe;
				}
			}
		}

		public class Connector : Pipe.IConnector
		{
			public virtual Pipe connect(NetContext context, IProcessUrl processUrl)
			{
				try
				{
					// The constructor performs the whole connect and identity exchange, so a pipe
					// is returned only once the handshake has succeeded.
					return new StreamPipe(context, processUrl);
				}
				catch (System.Exception exception)
				{
					throw NetComponent.standardException(exception);
				}
			}
			
			public virtual string getProtocol()
			{
				return Protocols.STREAM;
			}
			
			public virtual bool isOneWay()
			{
				return false;
			}
		}
		
		public class PingMessage : Message, Pipe.IPipeMessage
		{
			
			/// <summary>
			/// Addressed to the null peer; the reader thread sends one after any failed read.
			/// </summary>
			public PingMessage(NetContext context):base(context.getLocalPeerEndPoint(), PeerEndPoint.NULL_PEER_END_POINT)
			{
			}
			public PingMessage(NetDataInputStream stream):base(stream)
			{
			}
		}


		/// <summary>
		/// Owns one socket and does the framing. Once isTerminated is set, it is never cleared, so
		/// a dead handler is replaced, not reused.
		/// </summary>
		private class SocketHandler
		{
			private readonly NetContext context;
			private readonly NetSocket socket;
			private readonly java.io.DataInputStream socketDataInputStream;
			private readonly java.io.ByteArrayOutputStream headerOutputByteArrayStream;
			private readonly java.io.DataOutputStream headerOutputDataStream;
			private readonly NetDataOutputStream messageOutputDataStream;
			private bool isTerminated;

			/// <summary> 
			/// This constructor is used in creating a new socket to a server, 
			/// usually explicitly in response to a client connect
			/// </summary> 
			public SocketHandler(NetContext context, IProcessUrl processUrl)
			{
				try
				{
					this.context = context;
					// When bit 256 of controlFlags is set, a NetSecureSocket is used instead of a
					// plain NetSocket.
					socket = (context.controlFlags & 256) == 0 ? new NetSocket(context, processUrl.getInetAddress(), processUrl.getPort()) : new NetSecureSocket(context, processUrl.getInetAddress(), processUrl.getPort());
					socketDataInputStream = new java.io.DataInputStream(socket.getBufferedInputStream());
					headerOutputByteArrayStream = new java.io.ByteArrayOutputStream();
					headerOutputDataStream = new java.io.DataOutputStream(headerOutputByteArrayStream);
					messageOutputDataStream = new NetDataOutputStream();
				}
				catch (System.Exception exception)
				{
					// When OneShot1Set is set at the time of failure, the failure is reported as a
					// cancellation instead.
					if (context.connectStatusHandler.OneShot1Set)
					{
						throw new NetCancelledException();
					}

					throw NetComponent.standardException(exception);
				}
			}
			/// <summary> 
			/// This constructor is used in server mode when accepting a new connection 
			/// in response to either an explicit connect at this host 
			/// or a connect initiated by another host
			/// </summary>
			public SocketHandler(NetContext context, NetSocket socket)
			{
				try
				{
					this.context = context;
					this.socket = socket;
					socketDataInputStream = new java.io.DataInputStream(socket.getBufferedInputStream());
					headerOutputByteArrayStream = new java.io.ByteArrayOutputStream();
					headerOutputDataStream = new java.io.DataOutputStream(headerOutputByteArrayStream);
					messageOutputDataStream = new NetDataOutputStream();
				}
				catch (System.Exception exception)
				{
					throw NetComponent.standardException(exception);
				}
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)] 
			public bool isAlive()
			{
				return !isTerminated;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)] 
			public void  terminate(Message terminationMessage)
			{
				// The flag is set before the termination message is written, so if that write
				// fails and calls terminate again, the inner call returns at once. Write errors
				// are ignored so that the socket is still closed.
				if (!isTerminated)
				{
					isTerminated = true;
					try
					{
						if (terminationMessage != null)
						{
							writeMessage(terminationMessage);
						}
					}
					catch (System.Exception exception)
					{
					}
					Pipe.close(socket);
				}
			}
			/// <summary> 
			/// Read a transport message from the net.  The reader thread blocks
			/// until a full message is read or a timeout occurs.
			/// This method should usually be only called by the Pipe's dedicated read thread.
			/// </summary>
			/// <param name="timeout">0 = no timeout</param>
			/// <returns> the message read from the net
			/// </returns>
			/// <exception cref="NetException">
			/// </exception>
			public Message readMessage(int timeout)
			{
				try
				{
					socket.setSoTimeout(timeout);

					sbyte[] headerBytes = new sbyte[sizeof(int) /* magic */ ];
					// At end of stream the first read gives -1, and readFully of the whole header
					// then throws EOFException, which the catch turns into termination.
					int firstRead = socketDataInputStream.read();
					if (firstRead == -1)
					{
						socketDataInputStream.readFully(headerBytes);
					}
					else
					{
						headerBytes[0] = (sbyte) firstRead;
						socketDataInputStream.readFully(headerBytes, 1, headerBytes.Length - 1);
					}

					for (int offset = 0; offset < MAGIC_MARKER_BYTES.Length; offset++)
					{
						if (headerBytes[offset] != MAGIC_MARKER_BYTES[offset])
						{
							throw new NetException("CORE_CORRUPT_DATA_STREAM", true);
						}
					}
					// The length excludes the eight header bytes. A negative value, or one above
					// 2^30, is treated as corrupt data.
					int expectedMessageLength = socketDataInputStream.readInt();
					if (expectedMessageLength < 0 || expectedMessageLength > MAX_MESSAGE_LENGTH)
					{
						throw new NetException("CORE_CORRUPT_DATA_STREAM", true);
					}
					ManagedByteArray buffer = new ManagedByteArray();
					// The buffer grows with the bytes that arrive, not at once to the length that the peer gives.
					for (int length = 0; length < expectedMessageLength; length += 65536)
					{
						// Each pass reads min(remaining, 65536) bytes: a length of 150000 reads
						// 65536, 65536, then 18928.
						buffer.readFully(socketDataInputStream, java.lang.Math.min(expectedMessageLength - length, 65536));
					}
					NetDataInputStream netMessageDataInputStream = new NetDataInputStream(buffer);
					Message message = (Message) NetStreamable.deserialize(netMessageDataInputStream);
					buffer.release();
					message.updateTravelLog(context.contactProcessEndPoint, false);
					NetContext.log("<<IN<<< " + message);
					// The header is counted as well: a 100-byte body reports 108 bytes.
					context.performanceCounter.reportMessageReceived(message.sourcePeerEndPoint, expectedMessageLength + sizeof(int) * 2);
					return message;

				}
				catch (System.Exception exception) {
					// A timeout (InterruptedIOException) leaves the handler alive so that run can
					// ping and read again; any other error terminates the handler.
					if (!(exception is java.io.InterruptedIOException))
					{
						if (ApplicationContext.getSingleton().getLogLevel() == 4)
						{
							ApplicationContext.report(exception, false, false);
						}
						terminate(null);
					}
					throw NetComponent.standardException(exception);
				}
			}
			
			/// <remarks>synchronized to the transport layer</remarks>
			[MethodImpl(MethodImplOptions.Synchronized)] 
			public void  writeMessage(Message message)
			{
				try
				{
					message.updateTravelLog(context.contactProcessEndPoint, true);
					NetContext.log(">>OUT>> " + message);
					java.io.ByteArrayOutputStream headerOutputByteArrayStream = new java.io.ByteArrayOutputStream();
					java.io.DataOutputStream headerOutputDataStream = new java.io.DataOutputStream(headerOutputByteArrayStream);
					NetDataOutputStream messageOutputDataStream = new NetDataOutputStream();

					messageOutputDataStream.reset();
					// The body is serialized first so that its size is known when the header is
					// written.
					message.serialize(context, messageOutputDataStream);
					headerOutputByteArrayStream.reset();

					headerOutputDataStream.writeInt(MAGIC_MARKER);
					int messageSize = messageOutputDataStream.getSize(context);
					headerOutputDataStream.writeInt(messageSize);

					// Header and body go into the buffered stream and are flushed once, so the
					// frame is sent whole.
					headerOutputByteArrayStream.writeTo(socket.getBufferedOutputStream());
					messageOutputDataStream.writeTo(socket.getBufferedOutputStream(), context);
					messageOutputDataStream.getSize(context);
					socket.getBufferedOutputStream().flush();
					context.performanceCounter.reportMessageSent(message.destinationPeerEndPoint, messageSize + sizeof(int) * 2);
				}
				catch (System.Exception exception)
				{
					// A failed write kills this handler; the pipe's writeMessage then retries
					// through getSocketHandler(true), which may reconnect.
					terminate(null);
					throw NetComponent.standardException(exception);
				}
			}
		}

		private StreamPipe(NetContext context, IProcessUrl processUrl):base(context, Protocols.STREAM)
		{
			this.processUrl = processUrl;

			try {
				// Shows "$SSL" or "$TCP" as progress text, matching the socket type chosen from
				// the same flag bit in SocketHandler.
				context.connectStatusHandler.Progress1Text = "$" + ((context.controlFlags & 256) != 0 ? "SSL" : "TCP");
				remotePeerEndPoint = connect();
			} catch (System.Exception exception) {
				throw NetComponent.standardException(exception);
			}
		}

		/// <summary>
		/// Used by the acceptor. With processUrl null, the pipe never reconnects itself and waits
		/// for the acceptor to hand it a new handler.
		/// </summary>
		private StreamPipe(NetContext context, PeerEndPoint remotePeerEndPoint, SocketHandler socketHandler):base(context, Protocols.STREAM)
		{
			this.processUrl = null;
			this.remotePeerEndPoint = remotePeerEndPoint;
			this.socketHandler = socketHandler;
		}

		/// <summary>
		/// Each read waits at most 15 seconds. After any exception, timeouts included, the next
		/// pass sends a ping instead of reading, and then reading resumes. The loop ends once the
		/// pipe is no longer alive.
		/// </summary>
		public void run()
		{
			bool isPingDue = false;
			while (isAlive())
			{
				try
				{
					if (isPingDue)
					{
						isPingDue = false;
						writeMessage(new PingMessage(context));
					}
					else
					{
						// Passing false means no reconnect attempt; the call waits for a live
						// handler installed by another thread.
						Message message = getSocketHandler(false).readMessage(15000);
						reportMessageReceived(message);
					}
				}
				catch (System.Exception exception)
				{
					NetContext.log("<<IN<<< " + exception);
					isPingDue = true;
				}
			}
		}
  		
		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static Pipe.IAcceptor getAcceptor()
		{
			if (acceptor == null)
			{
				acceptor = new Acceptor();
			}
			return acceptor;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] 
		public static Pipe.IConnector getConnector()
		{
			if (connector == null)
			{
				connector = new Connector();
			}
			return connector;
		}
		
		public override Pipe.IConnector getPipeConnector()
		{
			return connector;
		}
		
		public override PeerEndPoint getRemotePeerEndPoint()
		{
			return remotePeerEndPoint;
		}
		
		/// <summary>
		/// Gives the type name only, with no end point details.
		/// </summary>
		public override string ToString()
		{
			return this.GetType().FullName;
		}

		/// <remarks>synchronized to the transport layer</remarks>
		public override void writeMessage(Message message)
		{
			// The first failure is the one rethrown. ConnectionClosedException is thrown only when
			// the pipe was already dead before any attempt succeeded or failed.
			System.Exception possibleTcpException = null;
			while (isAlive())
			{
				try
				{
					getSocketHandler(true).writeMessage(message);
				}
				catch (System.Exception exception)
				{
					NetContext.log(">>OUT>> " + exception);
					if (possibleTcpException == null)
					{
						possibleTcpException = exception;
					}
					continue;
				}
				return;
			}
			if (possibleTcpException == null)
			{
				throw new ConnectionClosedException("CORE_CONNECTION_HAS_BEEN", true);
			}
			else
			{
				throw NetComponent.standardException(possibleTcpException);
			}
		}
		
		public override void onOneObserver()
		{
			if (isAlive() && !hasReaderThreadBeenStarted)
			{
				// Runs run() on a pool thread the first time an observer appears while the pipe is
				// alive.
				context.threadPool.assignThreadTo(this, "Pipe reader");
				hasReaderThreadBeenStarted = true;
			}
		}

		/// <summary>
		/// Sends the termination message, drops the pipe from the acceptor map, and wakes threads
		/// waiting in getSocketHandler so that they see the pipe is dead.
		/// </summary>
		public override void onTerminated(TerminatedEvent @event)
		{
			socketHandler.terminate(getTerminationMessage());
			StreamPipe.Acceptor.removePipe(this);
			notifier.signalEvent();
		}
		
		private PeerEndPoint connect()
		{
			ApplicationContext.debug("StreamPipe.connect: attempting to connect");
			try
			{
				// Replaces the socketHandler field, so after a reconnect every caller of
				// getSocketHandler sees the new handler.
				socketHandler = new SocketHandler(context, processUrl);
				bool isBindToLocalPipe = false;
				PeerEndPoint localPeerEndPoint = null;
				try
				{
					localPeerEndPoint = context.getLocalPeerEndPoint();
					isBindToLocalPipe = true;
				}
				catch (System.Exception exception)
				{
					// When no local end point is available yet, one is built with a null domain
					// end point; the server's domain end point is adopted below.
					localPeerEndPoint = new PeerEndPoint(context.contactProcessEndPoint, ProcessEndPoint.NULL_PROCESS_END_POINT, context.instanceId);
				}
				PeerEndPoint remotePeerEndPoint = null;
				if (processUrl is PeerEndPoint)
				{
					remotePeerEndPoint = (PeerEndPoint) processUrl;
				}
				else
				{
					ProcessEndPoint processEndPoint = new ProcessEndPoint(processUrl.getInetAddress(), processUrl.getPort());
					// A plain URL is paired with the local domain end point and instance 0.
					remotePeerEndPoint = new PeerEndPoint(processEndPoint, localPeerEndPoint.domainProcessEndPoint, 0);
				}
				
				// Goes through the pipe's writeMessage, which finds the just-created handler alive
				// and uses it.
				writeMessage(new IdentityMessage(localPeerEndPoint, remotePeerEndPoint, null));
				Message messageFromServer = socketHandler.readMessage(20000);
				if (!(messageFromServer is IdentityMessage))
				{
					if (messageFromServer is ExceptionMessage)
					{
						ExceptionMessage exceptionMessage = (ExceptionMessage) messageFromServer;
						// Rethrows an error the server sent, such as the CORE_CLIENT_UNKNOWN
						// rejection from the acceptor.
						throw exceptionMessage.exception;
					}
					throw new NetException("Unexpected message received", false);
				}

				IdentityMessage identityMessage = (IdentityMessage) messageFromServer;
				// With a known local end point, the server must name the end point that was asked
				// for; otherwise the server's identity is taken as given and its domain end point
				// is stored in the context.
				if (isBindToLocalPipe && !identityMessage.sourcePeerEndPoint.Equals(remotePeerEndPoint))
				{
					throw new NetException("Identity mismatch", false);
				}
				remotePeerEndPoint = identityMessage.sourcePeerEndPoint;
				if (!isBindToLocalPipe)
				{
					context.setDomainProcessEndPoint(remotePeerEndPoint.domainProcessEndPoint);
				}
				ApplicationContext.debug("StreamPipe.connect: connected");
				return remotePeerEndPoint;
			}
			catch (System.Exception exception2)
			{
				ApplicationContext.debug("StreamPipe.connect: exception = " + exception2);
				if (socketHandler != null)
				{
					socketHandler.terminate(null);
				}
				throw NetComponent.standardException(exception2);
			}			
		}
		
		/// <summary>
		/// Phase one, for client pipes asked to reconnect, runs up to five passes. On pass 0, if
		/// the network is available, it calls connect once. Every later pass, or any pass without a
		/// network, only waits up to 5 seconds and then checks again, so each call makes at most
		/// one connect attempt. A rejection stops the passes with that exception; other connect
		/// errors are ignored. Phase two waits on notifier, 45 seconds per wait, until some thread
		/// installs a live handler. Any failure terminates the whole pipe and throws.
		/// </summary>
		private SocketHandler getSocketHandler(bool reconnect)
		{
			int savedThreadExtra = Tracer.setThreadExtra("StreamPipe.getSocketHandler");
			try {
        
			NetException netException = null;
			lock (this)
			{
				if (reconnect && processUrl != null)
				{
					for (int pass = 0; netException == null && isAlive() && pass < 5; pass++)
					{
						lock (stateSynchronizer)
						{
							if (socketHandler.isAlive())
							{
								return socketHandler;
							}
						}

						if (com.renvonix.utils.ApplicationContext.isTerminating())
						{
							netException = NetComponent.standardException(new com.renvonix.utils.ApplicationTerminatedException());
							break;
						}

						if (reconnect && (!NetworkMonitor.getSingleton().isNetworkAvailable() || pass > 0))
						{
							notifier.waitForEvent(5000);
							continue;
						}

						try
						{
							connect();
							// Wakes threads waiting in phase two so they pick up the new handler.
							notifier.signalEvent();
						}
						catch (ConnectionRejectedException e)
						{
							netException = e;
						}
						catch (System.Exception)
						{
						}
					}
					// After five passes with no live handler and no rejection, the reconnect
					// counts as failed.
					if (netException == null)
					{
						netException = new ConnectionClosedException("CORE_RECONNECT_FAILED", true);
					}
				}
				Tracer.setThreadExtra(savedThreadExtra, "StreamPipe.getSocketHandler:while");

				// The marker is taken before the check, so a signal that arrives between the check
				// and the wait is not missed.
				int marker = notifier.getEventMarker();
				while (netException == null && isAlive())
				{
					lock (stateSynchronizer)
					{
						if (socketHandler.isAlive())
						{
							return socketHandler;
						}
					}

					/* wait for another caller to establish a socket so we don't
					 * continuously flood the server with bogus client connections:
					 * all threads will wake up when another socket is created */
					int markerNew = notifier.waitForEvent(marker, 45000);
					// -1 is treated as a timeout and ends the loop with CORE_TIMEOUT_WAITING_ON.
					if (markerNew == -1)
					{
						/* timeout */
						netException = new ConnectionClosedException("CORE_TIMEOUT_WAITING_ON", true);
					}
					
					marker = markerNew;
				}
				
				if (netException == null)
				{
					netException = new ConnectionClosedException("CORE_CONNECTION_HAS_BEEN", true);
				}
			}
			Tracer.setThreadExtra(savedThreadExtra, "StreamPipe.getSocketHandler:terminate");
			// Terminates the whole pipe, not just the handler, before throwing.
			terminate(netException);
			throw netException;
			}
			finally {
				Tracer.removeThreadExtra(savedThreadExtra);
			}
		}

		/// <summary>
		/// Called by the acceptor when a known peer connects again. It swaps the handler under
		/// stateSynchronizer, then signals so that readers and writers waiting in getSocketHandler
		/// pick up the new one.
		/// </summary>
		private void setSocketHandler(SocketHandler sockethandler)
		{
			lock (stateSynchronizer)
			{
				ErrorHandling.assert(!socketHandler.isAlive(), "StreamPipe.setSocketHandler: called when valid socket existed");
				socketHandler.terminate(null);
				socketHandler = sockethandler;
			}
			notifier.signalEvent();
		}
	}
}
