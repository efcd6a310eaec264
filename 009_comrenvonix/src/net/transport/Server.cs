using System;
using com.renvonix.utils;
using com.renvonix.net.core;

namespace com.renvonix.net.transport
{
	/// A Server is a NetSubComponent that has a ThreadPool thread
	///   that accepts connections on a NetServerSocket and hands each
	///   accepted socket to a new Acceptor.<p>
	///   The Server also keeps a list of blocked PeerEndPoints, which
	///   it clears of expired entries on each clock event.
	public sealed partial class Server : com.renvonix.net.core.NetSubComponent, java.lang.Runnable
	{
		/// Time between clock events, in milliseconds
		private const long INTERVAL_CLOCK = 60000L;
		
		/// How long a PeerEndPoint stays blocked, in milliseconds
		private const long TIMEOUT_BLOCKED_PROCESS_URL = 3600000L;
		
		public readonly sbyte[] quickSecret;
		
		private readonly Pipe.IAcceptor[] pipeAcceptors;
		
		private readonly NetServerSocket serverSocket;
		
		private readonly com.fenvovio.jgl.HashMap blockedPeerEndPointMap;
		
		private long socketAcceptCount;
		
		private long[] pipeAcceptCounts;
		
		private readonly com.fenvovio.jgl.HashMap acceptDomainMap;
		
		private bool isAcceptingFromAll;
		
		private int[] minimumAcceptCodeVersion;
		
		private int[] maximumAcceptCodeVersion;
		
		private bool isAcceptingConnections;
		
		
		/// Creates the Server, starts its accepting thread and
		///   registers it with the clock.  Connections are accepted
		///   at once unless the context is a domain server.
		/// 
		/// param context Net Context needed to resolve later references
		///   in the constructor.
		/// 
		/// param serverSocket from which we can accept connections.
		/// 
		/// param pipeAcceptors one per protocol, each with its own
		///   accept count.
		/// 
		/// param quickSecret A Secret kept by this Server.
		/// 
		/// param observer An IExtendedObserver for this object, if any.
		public Server(com.renvonix.net.core.NetContext context, NetServerSocket serverSocket, Pipe.IAcceptor[] pipeAcceptors, sbyte[] quickSecret, IExtendedObserver observer):base(context)
		{
			blockedPeerEndPointMap = new com.fenvovio.jgl.HashMap();
			acceptDomainMap = new com.fenvovio.jgl.HashMap();
			registerEventConnector(java.lang.Class.FromType(typeof(NetClock.ClockEvent)), new Server.ClockEventConnector(this));
			this.serverSocket = serverSocket;
			this.pipeAcceptors = pipeAcceptors;
			this.quickSecret = quickSecret;
			// A domain server starts with accepting off and must call enableConnections(true)
			// before sockets are handed on.
			isAcceptingConnections = !context.isDomainServer;
			// pipeAcceptCounts is indexed like pipeAcceptors, one counter per protocol.
			pipeAcceptCounts = new long[pipeAcceptors.Length];
			// The accepting thread may start running before the clock registration below.
			context.threadPool.assignThreadTo(this, "Server");
			context.clock.addObserver(this, INTERVAL_CLOCK);
			if (observer != null)
			{
				addObserver(observer);
			}
		}
		
		
		/// Accepts sockets from serverSocket for as long as it can.
		///   If isAcceptingConnections is true, each socket is counted
		///   and given to a new Acceptor; otherwise it is closed at once.
		///   When accepting fails, this Server is terminated.
		public void run()
		{
			try
			{
				while (true)
				{
					// accept() blocks; closing serverSocket in onTerminated makes it throw, which
					// ends this loop through the outer catch.
					NetSocket socket = (NetSocket) serverSocket.accept();
					// Sockets are still accepted while disabled and then closed at once, so peers
					// see a dropped connection rather than a wait in the listen queue.
					if (isAcceptingConnections)
					{
						// Only sockets handed to an Acceptor are counted; closed ones are not.
						socketAcceptCount++;
						try
						{
							// The Acceptor starts itself on a ThreadPool thread in its
							// constructor, so no reference is kept here.
							new Server.Acceptor(this, context, socket);
						}
						catch (System.Exception acceptorException)
						{
							ApplicationContext.logException(acceptorException);
						}
					}
					else
					{
						try
						{
							socket.close();
						}
						catch (System.Exception)
						{
						}
					}
				}
			}
			catch (System.Exception acceptException)
			{
				terminate(NetComponent.standardException(acceptException));
			}
		}
		
		
		/// Blocks the given peerEndPoint, recording the time it was
		///   blocked.  The block is dropped once it is older than
		///   TIMEOUT_BLOCKED_PROCESS_URL.
		/// 
		/// param peerEndPoint the peerEndPoint to be blocked.
		public void blockPeerEndPoint(PeerEndPoint peerEndPoint)
		{
			// Blocking a peerEndPoint again replaces its time, so the hour restarts from the
			// latest call.
			blockedPeerEndPointMap.put(peerEndPoint, new java.lang.Long(java.lang.System.currentTimeMillis()));
		}
		
		
		/// Enables or disables accepting new connections.
		public void enableConnections(bool enable)
		{
			isAcceptingConnections = enable;
		}
		
		
		/// Sets whether domain connections are accepted from the given
		///   ProcessEndPoint, keeping its secret (empty if none).
		///   A null ProcessEndPoint sets this for all senders.
		public void enableDomainConnections(ProcessEndPoint domainProcessEndPoint, bool enable, sbyte[] secret)
		{
			// A null ProcessEndPoint only sets isAcceptingFromAll and leaves acceptDomainMap as it
			// is.
			if (domainProcessEndPoint == null)
			{
				isAcceptingFromAll = enable;
			}
			else if (enable)
			{
				// A null secret is stored as an empty array, so every entry in acceptDomainMap
				// holds a non-null value.
				acceptDomainMap.put(domainProcessEndPoint, secret == null ? new sbyte[0] : secret);
			}
			else
			{
				acceptDomainMap.remove(domainProcessEndPoint);
			}
		}
		
		
		/// {@inheritDoc}
		public override void getProperties(PropertyTree propertyTree)
		{
			base.getProperties(propertyTree);
			propertyTree.setProperty("Socket accept count", new java.lang.Long(socketAcceptCount));
			for (int index = 0; index < pipeAcceptors.Length; index++)
			{
				// Each key is the protocol name followed by " accept count", read from the same
				// index in pipeAcceptCounts.
				string key = new java.lang.StringBuffer().append(pipeAcceptors[index].getProtocol()).append(" accept count").ToString();
				propertyTree.setProperty(key, new java.lang.Long(pipeAcceptCounts[index]));
			}
			PropertyTree blockedTree = propertyTree.addSubtree(PropertyTree.getKeyForObject(blockedPeerEndPointMap), "Blocked PeerEndPoints");
			// The lock holds the map steady while it is walked for reporting.
			lock (blockedPeerEndPointMap)
			{
				com.fenvovio.jgl.ForwardIterator iterator = blockedPeerEndPointMap.start();
				while (!iterator.atEnd())
				{
					com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) iterator.get();
					PeerEndPoint peerEndPoint = (PeerEndPoint) entry.first;
					java.lang.Long blockedTime = (java.lang.Long) entry.second;
					PropertyTree peerTree = blockedTree.addSubtree(PropertyTree.getKeyForObject(peerEndPoint), peerEndPoint.ToString());
					peerTree.setProperty("Blocked at time", blockedTime);
					iterator.advance();
				}
			}
		}
		
		
		/// Sets the range of client code versions to accept.
		/// 
		/// param minimumVersion
		/// 
		/// param maximumVersion
		public void setClientCodeVersionRange(int[] minimumVersion, int[] maximumVersion)
		{
			minimumAcceptCodeVersion = minimumVersion;
			maximumAcceptCodeVersion = maximumVersion;
		}
		
		
		/// We need to close our server socket, or the server is
		///   left hanging forever (accept()).
		public override void onTerminated(TerminatedEvent @event)
		{
			try
			{
				// The null check keeps termination from failing when the Server was built without
				// a socket.
				if (serverSocket != null)
				{
					// Errors on close are ignored, as the Server is ending anyway.
					serverSocket.close();
				}
			}
			catch (System.Exception)
			{
			}
		}
		
		
		/// Clears all the blocked PeerEndPoints that
		/// are older than TIMEOUT_BLOCKED_PROCESS_URL
		private void checkBlockedPeerEndPoints()
		{
			long now = java.lang.System.currentTimeMillis();
			com.fenvovio.jgl.Array expired = new com.fenvovio.jgl.Array();
			lock (blockedPeerEndPointMap)
			{
				com.fenvovio.jgl.ForwardIterator iterator = blockedPeerEndPointMap.start();
				while (!iterator.atEnd())
				{
					com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair) iterator.get();
					java.lang.Long blockedTime = (java.lang.Long) entry.second;
					// An entry expires only once strictly more than TIMEOUT_BLOCKED_PROCESS_URL
					// has passed, e.g. blocked at 1000 and checked at 3601000 it stays; at 3601001
					// it goes. Clock events come every INTERVAL_CLOCK, so a block can outlive its
					// hour by up to a minute.
					if (blockedTime.longValue() + TIMEOUT_BLOCKED_PROCESS_URL < now)
					{
						expired.add(entry.first);
					}
					iterator.advance();
				}
			}
			// Expired keys are gathered first and removed after the walk, so the map is not
			// changed while its iterator is in use.
			for (int index = 0; index < expired.size(); index++)
			{
				// These removals happen outside the lock on blockedPeerEndPointMap, unlike the
				// walk above.
				blockedPeerEndPointMap.remove(expired.at(index));
			}
		}
		
		
		/// On each clock event, clears the expired blocked PeerEndPoints.
		private void onClockClockEvent(NetClock clock, long eventTime)
		{
			checkBlockedPeerEndPoints();
		}
		
		
		/// Event naming the Pipe to which a newly accepted socket
		///   has been given.
		public class AcceptPipeEvent : NetEvent
		{
			/// The pipe to which this socket has been assigned.
			public readonly Pipe pipe;
			
			private Server server;
			
			/// param server The Server that accepted the socket.
			/// 
			/// param pipe Identifies the pipe which was assigned
			///   the newly accepted socket.
			public AcceptPipeEvent(Server server, Pipe pipe)
			{
				this.server = server;
				this.pipe = pipe;
			}
			
			/// {@inheritDoc}
			public override string ToString()
			{
				return new java.lang.StringBuffer().append(base.ToString()).append("pipe=").append(pipe).append(')').ToString();
			}
		}
		
		
		/// Class Acceptor handles one accepted socket in a
		///   thread of the ThreadPool.
		private partial class Acceptor : java.lang.Runnable
		{
			/// Context from which we find every other object we need.
			private readonly NetContext context;
			
			/// The socket we have accepted.
			private readonly NetSocket socket;
			
			private Server server;
			
			/// Construct and start the Acceptor thread.
			public Acceptor(Server server, NetContext context, NetSocket socket)
			{
				this.server = server;
				this.context = context;
				this.socket = socket;
				context.threadPool.assignThreadTo(this, "Acceptor");
			}

			/// <summary>
			/// Offers the socket to each protocol's acceptor in turn; the first pipe made is counted
			/// and announced to the server's observers. A socket no acceptor takes is closed.
			/// </summary>
			public virtual void run()
			{
				try
				{
					Pipe.AcceptorCriteria criteria = new Pipe.AcceptorCriteria(server.minimumAcceptCodeVersion, server.maximumAcceptCodeVersion, server.blockedPeerEndPointMap, server.acceptDomainMap);
					for (int index = 0; index < server.pipeAcceptors.Length; index++)
					{
						Pipe pipe;
						try
						{
							pipe = server.pipeAcceptors[index].accept(context, socket, criteria);
						}
						catch (Pipe.PipeProtocolException)
						{
							// Another protocol's bytes: the acceptor has reset the stream for the
							// next one.
							continue;
						}
						if (pipe != null)
						{
							server.pipeAcceptCounts[index]++;
							server.noteChanges(new AcceptPipeEvent(server, pipe));
							return;
						}
					}
					socket.close();
				}
				catch (System.Exception exception)
				{
					com.renvonix.net.NetComponent.logDebug("Server.Acceptor", "run", exception);
					try
					{
						socket.close();
					}
					catch (System.Exception)
					{
					}
				}
			}
		}
		
		
		/// Routes NetClock.ClockEvent notifications to the Server's
		///   onClockClockEvent.
		public class ClockEventConnector : com.renvonix.utils.IRouteConnector
		{
			private Server server;
			
			/// {@inheritDoc}
			public virtual void execute(System.Object @event, System.Object observable)
			{
				NetClock.ClockEvent clockEvent = (NetClock.ClockEvent) @event;
				// Events from any other observable are dropped without notice.
				if (observable is NetClock)
				{
					server.onClockClockEvent((NetClock) observable, clockEvent.eventTime);
				}
			}
			
			public ClockEventConnector(Server server)
			{
				this.server = server;
			}
		}
	}
}
