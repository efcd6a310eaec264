/*
 * Collects traffic and timing statistics for a networking process. It keeps twelve aggregate
 * Counters for raw, routed, client/client and client/server messages and bytes. It also keeps one
 * PeerCounter and one ConnectionCounter record per ProcessEndPoint. Callers register an endpoint
 * with reportPeerCreated or reportConnectionCreated; later per-endpoint reports add to a record
 * only if one exists, and termination stamps a time instead of removing it. The report, set, list
 * and clone methods lock on the instance, while the per-endpoint getters read the maps without
 * that lock.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.net.core;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;
using java.util;

namespace com.renvonix.net
{
	 sealed public class PerformanceCounter : System.ICloneable
	{
		/// <summary>
		/// Fixed at construction; it decides which of the client/client and client/server counter
		/// pairs a message lands in, or whether it lands in none.
		/// </summary>
		private readonly bool isDomainServer;
		/// <summary>
		/// The process's own endpoint; getConnections leaves it out so callers list only remote
		/// connections.
		/// </summary>
		private readonly ProcessEndPoint localProcessEndPoint;
		/// <summary>
		/// PeerCounter records keyed by ProcessEndPoint; entries are added only by
		/// reportPeerCreated and by PeerMapCloner, and are never removed.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap peerMap;
		/// <summary>
		/// ConnectionCounter records keyed by ProcessEndPoint; entries are added only by
		/// reportConnectionCreated and by ConnectionMapCloner, and are never removed.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap connectionMap;
		/// <summary>
		/// The aggregate counters are not readonly because the set methods below swap in
		/// caller-supplied Counter instances.
		/// </summary>
		private  Counter rawReceivedByteCounter;
		private  Counter rawSentByteCounter;
		private  Counter routedMessageCounter;
		private  Counter routedByteCounter;
		private  Counter clientClientReceivedMessageCounter;
		private  Counter clientClientReceivedByteCounter;
		private  Counter clientClientSentMessageCounter;
		private  Counter clientClientSentByteCounter;
		private  Counter clientServerReceivedMessageCounter;
		private  Counter clientServerReceivedByteCounter;
		private  Counter clientServerSentMessageCounter;
		private  Counter clientServerSentByteCounter;
		/// <summary>
		/// Both maps start empty, so every per-endpoint getter fails until a creation report
		/// registers that endpoint.
		/// </summary>
		public  PerformanceCounter(bool isDomainServer, ProcessEndPoint localProcessEndPoint)
		{
			this.peerMap = new com.fenvovio.jgl.HashMap();
			this.connectionMap = new com.fenvovio.jgl.HashMap();
			this.rawReceivedByteCounter = new Counter();
			this.rawSentByteCounter = new Counter();
			this.routedMessageCounter = new Counter();
			this.routedByteCounter = new Counter();
			this.clientClientReceivedMessageCounter = new Counter();
			this.clientClientReceivedByteCounter = new Counter();
			this.clientClientSentMessageCounter = new Counter();
			this.clientClientSentByteCounter = new Counter();
			this.clientServerReceivedMessageCounter = new Counter();
			this.clientServerReceivedByteCounter = new Counter();
			this.clientServerSentMessageCounter = new Counter();
			this.clientServerSentByteCounter = new Counter();
			this.isDomainServer = isDomainServer;
			this.localProcessEndPoint = localProcessEndPoint;
			return ;
		}
		/// <summary>
		/// Builds a new instance from the same flag and local endpoint, so its twelve aggregate
		/// counters are the fresh ones the constructor makes rather than this instance's. Only the
		/// two maps are carried over, with each record cloned. The lock keeps report calls from
		/// changing the maps while the cloners walk them.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public object MemberwiseClone()
		{
			PerformanceCounter counter = new PerformanceCounter(isDomainServer, localProcessEndPoint);
			Applying.forEach(peerMap, new PeerMapCloner(this, counter));
			Applying.forEach(connectionMap, new ConnectionMapCloner(this, counter));
			return counter;
		}
		 /// <summary>
		 /// The explicit interface member gives ICloneable callers the same per-record copy as
		 /// MemberwiseClone.
		 /// </summary>
		 object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
		 /// <summary>
		 /// Returns the rate over all valid request/response samples of one connection, rounded to
		 /// the nearest whole number. Unlike the other per-connection getters, it checks for an
		 /// unregistered endpoint and raises NetException instead of failing on a null record.
		 /// </summary>
		 public long getConnectionEffectiveTransferRate(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			PerformanceCounter.ConnectionCounter connectionCounter = _dummy_this.getConnectionCounter(processEndPoint);
			if (connectionCounter == null)
				throw new NetException("Connection not found: "+processEndPoint, false);
			long requestBytes = connectionCounter.getTotalRequestBytes();
			long responseBytes = connectionCounter.getTotalResponseBytes();
			// Both directions are summed; they come only from reportRequestResponse, which adds a
			// sample only when its lengths and times are positive.
			long totalBytesTransferred = requestBytes+responseBytes;
			long travelTime = connectionCounter.getTotalTravelTime();
			// 8000 is 8 bits per byte times 1000; the rate is scaled before it is rounded, so
			// 3000 bytes over a travel time of 1200 gives 2.5 times 8000, 20000.
			long transferRate = com.ms.vjsharp.util.Utilities.doubleToLong((totalBytesTransferred / (float) travelTime * 8000)+0.5);
			return transferRate;
		}
		 /// <summary>
		 /// Like most getters that follow, it dereferences the looked-up record directly, so an
		 /// endpoint that was never reported created gives a NullReferenceException.
		 /// </summary>
		 public long getConnectionCreationTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getCreationTime();
		}
		 public int getConnectionRequestCount(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getRequestCount();
		}
		/// <summary>
		/// Copies the keys into a new array under the lock, so later map changes don't alter the
		/// returned sequence. Terminated connections stay listed, since termination only stamps a
		/// time on the record.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public Sequence getConnections()
		{
			Sequence sequence = new com.fenvovio.jgl.Array();
			Enumeration keys = connectionMap.keys();
			while (keys.hasMoreElements())
			{
				ProcessEndPoint processEndPoint = (ProcessEndPoint) keys.nextElement();
				// The local endpoint is skipped; a record for it exists only if
				// reportConnectionCreated was called with it.
				if ((!(processEndPoint.Equals(localProcessEndPoint))))
					sequence.add(processEndPoint);
			}
			return sequence;
		}
		 public long getConnectionTerminationTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTerminationTime();
		}
		 public long getConnectionTotalBytesReceived(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalBytesReceived();
		}
		 public long getConnectionTotalBytesSent(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalBytesSent();
		}
		 public long getConnectionTotalInvokeTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalInvokeTime();
		}
		 public long getConnectionTotalRequestBytes(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalRequestBytes();
		}
		 public long getConnectionTotalResponseBytes(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalResponseBytes();
		}
		 public long getConnectionTotalTravelTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getConnectionCounter(processEndPoint).getTotalTravelTime();
		}
		 public long getPeerCreationTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getCreationTime();
		}
		 public int getPeerHttpTransactionCount(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getHttpTransactionCount();
		}
		 public string getPeerProtocol(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getProtocol();
		}
		/// <summary>
		/// Unlike getConnections, it lists every key, including the local endpoint if that endpoint
		/// was registered as a peer.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public Sequence getPeers()
		{
			Sequence sequence = new com.fenvovio.jgl.Array();
			Enumeration keys = peerMap.keys();
			while (keys.hasMoreElements())
			{
				sequence.add(keys.nextElement());
			}
			return sequence;
		}
		 public long getPeerTerminationTime(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTerminationTime();
		}
		 public long getPeerTotalBytesReceived(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalBytesReceived();
		}
		 public long getPeerTotalBytesSent(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalBytesSent();
		}
		 public long getPeerTotalHttpRequestMessagesCount(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalHttpRequestMessagesCount();
		}
		 public long getPeerTotalHttpRequestMessagesLength(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalHttpRequestMessagesLength();
		}
		 public long getPeerTotalHttpResponseMessagesCount(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalHttpResponseMessagesCount();
		}
		 public long getPeerTotalHttpResponseMessagesLength(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter _dummy_this = this;
			return _dummy_this.getPeerCounter(processEndPoint).getTotalHttpResponseMessagesLength();
		}
		/// <summary>
		/// A repeat report for a known endpoint reuses its record. The termination time goes back
		/// to zero, while the creation time and the byte and request totals carry on from before.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportConnectionCreated(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(processEndPoint);
			if (connectionCounter == null)
			{
				connectionCounter = new PerformanceCounter.ConnectionCounter(processEndPoint);
				connectionMap.put(processEndPoint, connectionCounter);
			}
			else
				connectionCounter.setTerminationTime(0L);
			return ;
		}
		/// <summary>
		/// Unknown endpoints are ignored. The record stays in the map, so its totals remain
		/// readable after termination.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportConnectionTerminated(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(processEndPoint);
			if (connectionCounter != null)
				connectionCounter.setTerminationTime(java.lang.System.currentTimeMillis());
			return ;
		}
		/// <summary>
		/// The transaction is forwarded only when the peer was registered through
		/// reportPeerCreated; otherwise it is dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportHttpTransaction(ProcessEndPoint processEndPoint, long requestTime, int requestMessageCount, int requestLength, long responseTime, int responseMessageCount, int responseLength)
		{
			PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) peerMap.get(processEndPoint);
			if (peerCounter != null)
				peerCounter.reportHttpTransaction(requestTime, requestMessageCount, requestLength, responseTime, responseMessageCount, responseLength);
			return ;
		}
		/// <summary>
		/// Counts one message and its length in at most one category counter pair. It then adds the
		/// length to the source's peer and connection records, both looked up by the source's
		/// peerProcessEndPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportMessageReceived(PeerEndPoint sourcePeerEndPoint, int length)
		{
			// On a domain server, only messages from non-server peers count as client/server. A
			// message from another domain server falls in no category, though the per-endpoint
			// records below still see it.
			if (isDomainServer)
			{
				if (!sourcePeerEndPoint.isDomainServer())
				{
					clientServerReceivedMessageCounter.add(1L);
					clientServerReceivedByteCounter.add(length);
				}
			}
			else if (sourcePeerEndPoint.isDomainServer())
			{
				// On a client, a message from a domain server counts as client/server, and any
				// other message counts as client/client.
				clientServerReceivedMessageCounter.add(1L);
				clientServerReceivedByteCounter.add(length);
			}
			else
			{
				clientClientReceivedMessageCounter.add(1L);
				clientClientReceivedByteCounter.add(length);
			}
			// Peer and connection records are updated independently; either may be missing, so a
			// message can reach one, both or neither.
			PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) peerMap.get(sourcePeerEndPoint.peerProcessEndPoint);
			if (peerCounter != null)
				peerCounter.addBytesReceived(length);
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(sourcePeerEndPoint.peerProcessEndPoint);
			if (connectionCounter != null)
				connectionCounter.addBytesReceived(length);
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportMessageSent(PeerEndPoint destinationPeerEndPoint, int length)
		{
			// Mirrors reportMessageReceived, with one extra client/server case on the client side.
			if (isDomainServer)
			{
				if (!destinationPeerEndPoint.isDomainServer())
				{
					clientServerSentMessageCounter.add(1L);
					clientServerSentByteCounter.add(length);
				}
			}
			else if ((destinationPeerEndPoint.isDomainServer() || destinationPeerEndPoint.domainProcessEndPoint.Equals(ProcessEndPoint.NULL_PROCESS_END_POINT)))
			{
				// On a client, a destination that is a domain server, or whose
				// domainProcessEndPoint equals NULL_PROCESS_END_POINT, counts as client/server;
				// the received side has no such second test.
				clientServerSentMessageCounter.add(1L);
				clientServerSentByteCounter.add(length);
			}
			else
			{
				clientClientSentMessageCounter.add(1L);
				clientClientSentByteCounter.add(length);
			}
			// As with received messages, both records are keyed by the destination's
			// peerProcessEndPoint.
			PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) peerMap.get(destinationPeerEndPoint.peerProcessEndPoint);
			if (peerCounter != null)
				peerCounter.addBytesSent(length);
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(destinationPeerEndPoint.peerProcessEndPoint);
			if (connectionCounter != null)
				connectionCounter.addBytesSent(length);
			return ;
		}
		/// <summary>
		/// Raw byte counts touch only the aggregate counter and no per-endpoint record; the same
		/// holds for raw sent bytes and routed messages.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportRawBytesReceived(int count)
		{
			rawReceivedByteCounter.add(count);
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportRawBytesSent(int count)
		{
			rawSentByteCounter.add(count);
			return ;
		}
		/// <summary>
		/// Each call adds 1 to the message counter and the length to the byte counter. For example,
		/// two messages of 100 and 300 bytes give 2 and 400.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportRoutedMessage(int length)
		{
			routedMessageCounter.add(1L);
			routedByteCounter.add(length);
			return ;
		}
		/// <summary>
		/// The protocol is stored only when the record is first made. A repeat report with a
		/// different protocol keeps the old one and just clears the termination time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportPeerCreated(ProcessEndPoint processEndPoint, string protocol)
		{
			PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) peerMap.get(processEndPoint);
			if (peerCounter == null)
			{
				peerCounter = new PerformanceCounter.PeerCounter(processEndPoint, protocol);
				peerMap.put(processEndPoint, peerCounter);
			}
			else
				peerCounter.setTerminationTime(0L);
			return ;
		}
		/// <summary>
		/// Unknown endpoints are ignored, and the record and its totals stay in peerMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportPeerTerminated(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) peerMap.get(processEndPoint);
			if (peerCounter != null)
				peerCounter.setTerminationTime(java.lang.System.currentTimeMillis());
			return ;
		}
		/// <summary>
		/// Only connection records take these samples. The TravelLog supplies the invoke and travel
		/// times, and ConnectionCounter decides whether the sample counts or is logged as an error.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void reportRequestResponse(ProcessEndPoint destinationProcessEndPoint, int requestLength, int responseLength, TravelLog travelLog)
		{
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(destinationProcessEndPoint);
			if (connectionCounter != null)
				connectionCounter.reportRequestResponse(requestLength, responseLength, travelLog);
			return ;
		}
		/// <summary>
		/// Each set method moves a counter's running total into a caller-supplied Counter and uses
		/// that one from then on. For example, with the old counter at 40 and the new one at 5, the
		/// new one reads 45 afterwards. The identity check stops a call with the current instance
		/// from adding its count to itself, and the replaced counter gets no further updates here.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientClientReceivedByteCounter(Counter counter)
		{
			if (clientClientReceivedByteCounter != counter)
			{
				counter.add(clientClientReceivedByteCounter.getCount());
				clientClientReceivedByteCounter = counter;
			}
			return ;
		}
		/// <summary>
		/// Same carry-over as setClientClientReceivedByteCounter; the remaining set methods follow
		/// the same pattern for their own counter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientClientReceivedMessageCounter(Counter counter)
		{
			if (clientClientReceivedMessageCounter != counter)
			{
				counter.add(clientClientReceivedMessageCounter.getCount());
				clientClientReceivedMessageCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientClientSentByteCounter(Counter counter)
		{
			if (clientClientSentByteCounter != counter)
			{
				counter.add(clientClientSentByteCounter.getCount());
				clientClientSentByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientClientSentMessageCounter(Counter counter)
		{
			if (clientClientSentMessageCounter != counter)
			{
				counter.add(clientClientSentMessageCounter.getCount());
				clientClientSentMessageCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientServerReceivedByteCounter(Counter counter)
		{
			if (clientServerReceivedByteCounter != counter)
			{
				counter.add(clientServerReceivedByteCounter.getCount());
				clientServerReceivedByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientServerReceivedMessageCounter(Counter counter)
		{
			if (clientServerReceivedMessageCounter != counter)
			{
				counter.add(clientServerReceivedMessageCounter.getCount());
				clientServerReceivedMessageCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientServerSentByteCounter(Counter counter)
		{
			if (clientServerSentByteCounter != counter)
			{
				counter.add(clientServerSentByteCounter.getCount());
				clientServerSentByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setClientServerSentMessageCounter(Counter counter)
		{
			if (clientServerSentMessageCounter != counter)
			{
				counter.add(clientServerSentMessageCounter.getCount());
				clientServerSentMessageCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setRawReceivedByteCounter(Counter counter)
		{
			if (rawReceivedByteCounter != counter)
			{
				counter.add(rawReceivedByteCounter.getCount());
				rawReceivedByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setRawSentByteCounter(Counter counter)
		{
			if (rawSentByteCounter != counter)
			{
				counter.add(rawSentByteCounter.getCount());
				rawSentByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setRoutedByteCounter(Counter counter)
		{
			if (routedByteCounter != counter)
			{
				counter.add(routedByteCounter.getCount());
				routedByteCounter = counter;
			}
			return ;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		 public void setRoutedMessageCounter(Counter counter)
		{
			if (routedMessageCounter != counter)
			{
				counter.add(routedMessageCounter.getCount());
				routedMessageCounter = counter;
			}
			return ;
		}
		 /// <summary>
		 /// Returns null for an unregistered endpoint; only getConnectionEffectiveTransferRate
		 /// checks for that.
		 /// </summary>
		 private PerformanceCounter.ConnectionCounter getConnectionCounter(ProcessEndPoint processEndPoint)
		{
			PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) connectionMap.get(processEndPoint);
			return connectionCounter;
		}
		 /// <summary>
		 /// Returns null for an unregistered endpoint, and the peer getters above dereference the
		 /// result without checking.
		 /// </summary>
		 private PerformanceCounter.PeerCounter getPeerCounter(ProcessEndPoint processEndPoint)
		{
			return (PerformanceCounter.PeerCounter) peerMap.get(processEndPoint);
		}
		 public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		 /// <summary>
		 /// Holds shared lifetime and byte totals for one endpoint. A terminatedAt of zero marks a
		 /// live record: it starts at the default 0, and a repeat creation report resets it to 0.
		 /// </summary>
		 abstract private class CommonCounter : System.ICloneable
		{
			private readonly ProcessEndPoint processEndPoint;
			/// <summary>
			/// Set once from currentTimeMillis at construction, so an endpoint that is terminated
			/// and re-created keeps its first creation time.
			/// </summary>
			private readonly long createdAt;
			private  long terminatedAt;
			private  long totalBytesSent;
			private  long totalBytesReceived;
			 public CommonCounter(ProcessEndPoint processEndPoint)
			{
				this.createdAt = java.lang.System.currentTimeMillis();
				this.processEndPoint = processEndPoint;
				return ;
			}
			 /// <summary>
			 /// The returned copy comes from object.MemberwiseClone, which is shallow. The long
			 /// totals are duplicated, so later updates to either copy don't affect the other,
			 /// while the processEndPoint reference is shared.
			 /// </summary>
			 public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			 object System.ICloneable.Clone()
			{
				return MemberwiseClone();
			}
			 /// <summary>
			 /// The int count is widened into a long total, so totals can grow past the int range
			 /// that caps a single message.
			 /// </summary>
			 public virtual void addBytesReceived(int count)
			{
				this.totalBytesReceived += count;
				return ;
			}
			 public virtual void addBytesSent(int count)
			{
				this.totalBytesSent += count;
				return ;
			}
			 public virtual long getCreationTime()
			{
				return this.createdAt;
			}
			 public virtual long getTerminationTime()
			{
				return this.terminatedAt;
			}
			 public virtual long getTotalBytesReceived()
			{
				return this.totalBytesReceived;
			}
			 public virtual long getTotalBytesSent()
			{
				return this.totalBytesSent;
			}
			 public virtual void setTerminationTime(long time)
			{
				this.terminatedAt = time;
				return ;
			}
			 public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		 /// <summary>
		 /// Adds the peer's protocol and running HTTP transaction totals to the shared lifetime and
		 /// byte data.
		 /// </summary>
		 private class PeerCounter : CommonCounter
		{
			private readonly string protocol;
			private  int httpTransactionCount;
			private  long totalHttpRequestMessagesCount;
			private  long totalHttpResponseMessagesCount;
			private  long totalHttpRequestMessagesLength;
			private  long totalHttpResponseMessagesLength;
			 public PeerCounter(ProcessEndPoint processEndPoint, string protocol) : base(processEndPoint)
			{
				this.protocol = protocol;
				return ;
			}
			 public virtual int getHttpTransactionCount()
			{
				return this.httpTransactionCount;
			}
			 public virtual long getTotalHttpRequestMessagesCount()
			{
				return this.totalHttpRequestMessagesCount;
			}
			 public virtual long getTotalHttpRequestMessagesLength()
			{
				return this.totalHttpRequestMessagesLength;
			}
			 public virtual long getTotalHttpResponseMessagesCount()
			{
				return this.totalHttpResponseMessagesCount;
			}
			 public virtual long getTotalHttpResponseMessagesLength()
			{
				return this.totalHttpResponseMessagesLength;
			}
			 public virtual string getProtocol()
			{
				return this.protocol;
			}
			 /// <summary>
			 /// Each call adds one transaction and sums the message counts and lengths. For
			 /// example, two calls with request lengths 200 and 300 leave
			 /// totalHttpRequestMessagesLength at 500 and httpTransactionCount at 2.
			 /// </summary>
			 public virtual void reportHttpTransaction(long requestTime, int requestMessageCount, int requestLength, long responseTime, int responseMessageCount, int responseLength)
			{
				this.httpTransactionCount += 1;
				this.totalHttpRequestMessagesCount += requestMessageCount;
				this.totalHttpResponseMessagesCount += responseMessageCount;
				this.totalHttpRequestMessagesLength += requestLength;
				this.totalHttpResponseMessagesLength += responseLength;
				return ;
			}
		}

		 /// <summary>
		 /// requestCount and the four totals only ever change together, so a total divided by
		 /// requestCount is an average over the same accepted samples.
		 /// </summary>
		 private class ConnectionCounter : CommonCounter
		{
			private  long totalRequestBytes;
			private  long totalResponseBytes;
			private  long totalInvokeTime;
			private  long totalTravelTime;
			private  int requestCount;
			/// <summary>
			/// Counts the samples that reportRequestResponse rejected instead of adding.
			/// </summary>
			private  int reportingErrorCount;
			 public ConnectionCounter(ProcessEndPoint processEndPoint) : base(processEndPoint)
			{
			}
			 public virtual int getRequestCount()
			{
				return this.requestCount;
			}
			 public virtual long getTotalInvokeTime()
			{
				return this.totalInvokeTime;
			}
			 public virtual long getTotalTravelTime()
			{
				return this.totalTravelTime;
			}
			 public virtual long getTotalRequestBytes()
			{
				return this.totalRequestBytes;
			}
			 public virtual long getTotalResponseBytes()
			{
				return this.totalResponseBytes;
			}
			 public virtual void reportRequestResponse(int requestLength, int responseLength, TravelLog travelLog)
			{
				long invokeTime = travelLog.getInvokeTime();
				long travelTime = travelLog.getTravelTime();
				// A sample with any of the four values below 1 is only counted as an error. For
				// example, an invokeTime of 0 raises reportingErrorCount by one and leaves
				// requestCount and every total unchanged. This also keeps zero-time samples out of
				// getConnectionEffectiveTransferRate.
				if ((((invokeTime<1)||(travelTime<1))||(requestLength<1))||(responseLength<1))
					this.reportingErrorCount += 1;
				else
				{
					this.totalRequestBytes += requestLength;
					this.totalResponseBytes += responseLength;
					this.totalInvokeTime += invokeTime;
					this.totalTravelTime += travelTime;
					this.requestCount += 1;
				}
				return ;
			}
		}

		 /// <summary>
		 /// Applying.forEach runs it on each entry of the source's peerMap during MemberwiseClone.
		 /// As a nested class, it can write the target's private map directly.
		 /// </summary>
		 public class PeerMapCloner : UnaryFunction
		{
			 public readonly PerformanceCounter target;
			 /// <summary>
			 /// Each element is treated as a Pair of key and PeerCounter, and the target gets a
			 /// separate copy of the record under the same key. Any exception is swallowed, so a
			 /// failing entry is left out of the clone while the remaining entries are still
			 /// copied.
			 /// </summary>
			 public virtual object execute(object @object)
			{
				try
				{
					Pair pair = (Pair) @object;
					ProcessEndPoint processEndPoint = (ProcessEndPoint) pair.first;
					PerformanceCounter.PeerCounter peerCounter = (PerformanceCounter.PeerCounter) pair.second;
					this.target.peerMap.put(processEndPoint, peerCounter.MemberwiseClone());
				}
				catch (System.Exception)
				{
				}
				return null;
			}
			 /// <summary>
			 /// counter is the instance being copied and counter1 the new instance whose map is
			 /// filled.
			 /// </summary>
			 public PeerMapCloner(PerformanceCounter counter, PerformanceCounter counter1) : base()
			{
				this.owner = counter;
				this.target = counter1;
				return ;
			}
			 public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			 public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			 private PerformanceCounter owner;
		}

		 /// <summary>
		 /// Copies connectionMap entry by entry in the same way as PeerMapCloner, including
		 /// swallowing any exception from a single entry.
		 /// </summary>
		 public class ConnectionMapCloner : UnaryFunction
		{
			 public readonly PerformanceCounter target;
			 public virtual object execute(object @object)
			{
				try
				{
					Pair pair = (Pair) @object;
					ProcessEndPoint processEndPoint = (ProcessEndPoint) pair.first;
					PerformanceCounter.ConnectionCounter connectionCounter = (PerformanceCounter.ConnectionCounter) pair.second;
					this.target.connectionMap.put(processEndPoint, connectionCounter.MemberwiseClone());
				}
				catch (System.Exception)
				{
				}
				return null;
			}
			 public ConnectionMapCloner(PerformanceCounter counter, PerformanceCounter counter1) : base()
			{
				this.owner = counter;
				this.target = counter1;
				return ;
			}
			 public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			 public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			 private PerformanceCounter owner;
		}

	}
	
}
