/*
 * Client side of an HTTP pipe, in which every exchange is a POST carrying encoded outgoing
 * messages and the reply carries incoming ones. The constructor runs a CONTACT transaction to
 * learn the remote peer and crypto key, then hands the pipe to pool threads that loop READ
 * transactions through run. writeMessage either queues low-priority messages, which READ
 * transactions collect into their POST body, or sends the message at once with a WRITE transaction
 * under the pipe's lock. Every path goes through transact, which retries up to five times,
 * requeues collected send requests after a failure, and terminates the pipe when it gives up.
 */
using System;

namespace com.renvonix.net.transport
{
	using com.renvonix.crypt;
	using com.renvonix.net.core;
	using com.renvonix.utils;
	using PerformanceCounter = com.renvonix.net.PerformanceCounter;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.lang;
	
	public class HttpPipeRequestSide:HttpPipe, java.lang.Runnable
	{
		private new void  InitBlock()
		{
			notifier = new EventNotifier(true);
		}
		
		/// <summary>
		/// Creates request-side pipes; any failure in the constructor, including a failed CONTACT,
		/// is wrapped and rethrown as the standard net exception.
		/// </summary>
		public class Connector:Pipe.IConnector
		{
			public virtual Pipe connect(NetContext context, IProcessUrl processUrl)
			{
				java.lang.Throwable e;
				try
				{
					return new HttpPipeRequestSide(context, processUrl);
				}
				catch (System.Exception t)
				{
					e = ThrowableWrapper.wrapThrowable(t);
				}
				throw NetComponent.standardException(e);
			}
			
			public virtual System.String getProtocol()
			{
				return Protocols.HTTP;
			}
			
			public virtual bool isOneWay()
			{
				return true;
			}
			
			public Connector()
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		/// <summary>
		/// True only while the constructor's CONTACT transaction runs; transact checks it to decide
		/// whether to switch to text encoding.
		/// </summary>
		private bool isFirstContact;
		
		/// <summary>
		/// Starts false and can only change to true, during first contact, where it then stays for
		/// the pipe's life.
		/// </summary>
		private bool textEncode;
		
		private EventNotifier notifier;
		private IProcessUrl processUrl;
		/// <summary>
		/// Copy of processUrl with port 80, used as the POST target once a crypto key is known.
		/// </summary>
		private IProcessUrl encryptedProcessUrl;
		private PeerEndPoint remotePeerEndPoint;
		private CryptoKey cryptoKey;
		
		private HttpPipeRequestSide(NetContext context, IProcessUrl processUrl):base(context, true)
		{
			InitBlock();
			textEncode = false;
			
			// The cap is 20 when controlFlags bit 2048 is set, otherwise 8.
			int maxConnections = (context.controlFlags & 2048) != 0?20:8;
			HttpRequestFactory.initializeClass(maxConnections);
			
			this.processUrl = processUrl;
			encryptedProcessUrl = processUrl.copyWithNewPort(80);
			
			bool haveContactEndPoint = false;
			PeerEndPoint localPeerEndPoint = null;
			// If the local peer end point is not yet available, one is built from the contact end
			// point with a null domain end point, and the domain end point is later taken from the
			// CONTACT reply.
			try
			{
				localPeerEndPoint = context.getLocalPeerEndPoint();
				haveContactEndPoint = true;
			}
			catch (System.Exception t)
			{
				localPeerEndPoint = new PeerEndPoint(context.contactProcessEndPoint, ProcessEndPoint.NULL_PROCESS_END_POINT, context.instanceId);
			}
			
			System.String oneShot = "$" + ((context.controlFlags & 256) != 0?"HTTPS":"HTTP");
			context.connectStatusHandler.Progress1Text = oneShot;
			
			isFirstContact = true;
			// remotePeerEndPoint is still null here, so transact reads the identity out of the
			// reply and returns it instead of null.
			Pipe.IdentityMessage responseMsg = transact(context, new Pipe.IdentityMessage(localPeerEndPoint, PeerEndPoint.NULL_PEER_END_POINT, null), null, "CONTACT");
			isFirstContact = false;
			
			cryptoKey = responseMsg.cryptoKey;
			remotePeerEndPoint = responseMsg.sourcePeerEndPoint;
			if (!haveContactEndPoint)
				context.setDomainProcessEndPoint(remotePeerEndPoint.domainProcessEndPoint);
			
			// Starts half as many reader threads as the factory's connection cap, e.g. 4 when the
			// cap is 8.
			for (int i = 0; i < (HttpRequestFactory.getSingleton().maxConnections / 2); i++)
			{
				context.threadPool.assignThreadTo(this, "HttpPipe reader (request side)");
			}
			
			ApplicationContext.trace("HttpPipeRequestSide: using " + (!textEncode?"BINARY":"TEXT") + " encoding.");
		}
		
		/// <summary>
		/// Each pool thread loops READ transactions until the pipe terminates; the exception
		/// transact throws on giving up ends the loop and is only reported.
		/// </summary>
		public virtual void  run()
		{
			try
			{
				Pipe.IdentityMessage identityMessage = new Pipe.IdentityMessage(context.getLocalPeerEndPoint(), remotePeerEndPoint, null);
				while (!isTerminated())
				{
					transact(context, identityMessage, null, "READ");
				}
			}
			catch (System.Exception t)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(t);
				ApplicationContext.advise("HttpPipeRequestSide.run: " + e);
			}
		}
		
		public override PeerEndPoint getRemotePeerEndPoint()
		{
			return remotePeerEndPoint;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public sealed override void  writeMessage(Message message)
		{
			// A low-priority message is queued and the caller blocks until a transaction reports
			// it sent; any other message goes out immediately, one direct WRITE at a time per
			// pipe.
			if (message is ILowPriorityMessage)
			{
				SendRequest sendRequest = new SendRequest(message);
				queueSendRequest(sendRequest);
				sendRequest.waitUntilSent();
			}
			else
			{
				Pipe.IdentityMessage identityMessage = new Pipe.IdentityMessage(context.getLocalPeerEndPoint(), remotePeerEndPoint, null);
				lock(this)
				{
					transact(context, identityMessage, message, "WRITE");
				}
			}
		}
		
		/// <summary>
		/// Counts the raw reply bytes, extracts the identity block, decodes the messages into
		/// receivedMessages with cryptoKey, releases the buffer and returns the byte count; the
		/// identity is handed back only through a one-element array.
		/// </summary>
		private int readHttp(HttpRequest request, SList receivedMessages, Pipe.IdentityMessage[] identityMessageOut)
		{
			PacketPrinter packetPrinter = new PacketPrinter();
			
			ManagedByteArray response = request.getResponseContent();
			context.performanceCounter.reportRawBytesReceived(response.getLength());
			int responseBytes = response.getLength();
			
			packetPrinter.append(response.getByteArray(), response.getLength(), 80);
			packetPrinter.finish();
			
			Pipe.IdentityMessage respIdentityMessage = extractIdentity(response, true);
			if (identityMessageOut != null && identityMessageOut.Length == 1)
				identityMessageOut[0] = respIdentityMessage;
			
			bool[] isEndOfMessages = new bool[1];
			decodeMessages(context, response, receivedMessages, true, isEndOfMessages, cryptoKey);
			
			response.release();
			return responseBytes;
		}
		
		private Pipe.IdentityMessage transact(NetContext context, Pipe.IdentityMessage identityMessageIn, Message message, System.String transactionType)
		{
			// The transaction is registered under the thread's hash code and removed in the outer
			// finally whatever the outcome.
			addTransaction(java.lang.Thread.currentThread().GetHashCode());
			
			try
			{
				long beginMs = java.lang.System.currentTimeMillis();
				HttpRequest request = null;
				// Thrown, wrapped, if no attempt runs because the pipe is already terminated or
				// the connect was cancelled.
				NetException netEx = new ConnectionClosedException("CORE_CONNECTION_HAS_BEEN", true);
				
				for (int i = 0; (!isTerminated() && !context.connectStatusHandler.OneShot1Set && i < 5); i++)
				{
					// Holds queued send requests taken for this attempt so they can be requeued on
					// failure; it stays empty when a single message is passed.
					SList sendRequestsCopy = new SList();
					
					try
					{
						SList sendRequests = new SList();
						
						if (message != null)
						{
							//   - send single specified message
							sendRequests.add(message);
						}
						else
						{
							//   - collect as many messages as will fit
							collectSendRequests(sendRequests, sendRequestsCopy, false);
						}
						
						ManagedByteArray request2send = encodeMessages(context, identityMessageIn, sendRequests, true, textEncode, cryptoKey);
						int requestBytes = request2send.getLength();
						int numberSent = sendRequests.size();
						
						// Uses the port-80 URL once a crypto key exists, and passes the bit-256
						// flag as true only while there is no key.
						request = HttpRequestFactory.getSingleton().allocateRequest("POST", cryptoKey != null?encryptedProcessUrl:processUrl, PSEUDO_TARGET, (context.controlFlags & 4096) != 0, ((context.controlFlags & 256) != 0 && cryptoKey == null), context.connectTimeout, ((context.controlFlags & 1024) != 0), context.proxyUserName, context.proxyPassword);
						request.send(request2send);
						
						context.performanceCounter.reportRawBytesSent(request2send.getLength());
						request2send.release();
						
						java.util.Enumeration iter = sendRequestsCopy.elements();
						while (iter.hasMoreElements())
						{
							SendRequest sendRequest = (SendRequest) iter.nextElement();
							sendRequest.reportSent();
						}
						
						// Cleared once the requests are reported sent, so a later failure while
						// reading the reply does not requeue them.
						sendRequestsCopy.clear();
						
						SList responseMessages = new SList();
						// The reply's identity is requested only while the remote peer is unknown,
						// that is during CONTACT; other transactions return null.
						Pipe.IdentityMessage[] respIdentityMessage = (remotePeerEndPoint == null?new Pipe.IdentityMessage[1]:null);
						int responseBytes = readHttp(request, responseMessages, respIdentityMessage);
						PeerEndPoint responsePeerEndPoint = (respIdentityMessage != null)?respIdentityMessage[0].sourcePeerEndPoint:remotePeerEndPoint;
						int numberReceived = responseMessages.size();
						
						while (!(responseMessages.isEmpty()))
						{
							onReceivedMessage((Message) responseMessages.popFront());
						}
						
						transactionCounter.add(1L);
						
						context.performanceCounter.reportHttpTransaction(responsePeerEndPoint.peerProcessEndPoint, beginMs, numberSent, requestBytes, java.lang.System.currentTimeMillis(), numberReceived, responseBytes);
						
						return (respIdentityMessage != null)?respIdentityMessage[0]:null;
					}
					catch (ConnectionRejectedException ex)
					{
						// A rejection ends the pipe at once, with no retry.
						terminate(ex);
						throw;
					}
					catch (NetCancelledException ex)
					{
						// Cancellation requeues and stops retrying; the exception is thrown as it
						// is after the loop.
						requeueSendRequests(sendRequestsCopy);
						netEx = ex;
						break;
					}
					catch (NetException ex)
					{
						// With no network, retrying stops and the failure is wrapped as a closed
						// connection.
						if (!NetworkMonitor.getSingleton().isNetworkAvailable())
						{
							netEx = ex;
							break;
						}
						
						// During CONTACT, attempt 0 failing keeps binary, attempt 1 failing
						// switches to text, so attempts 2 to 4 use text encoding.
						if (isFirstContact && !textEncode && i > 0)
						{
							textEncode = true;
						}
						
						requeueSendRequests(sendRequestsCopy);
						netEx = ex;
						
						long eventMark = notifier.getEventMarker();
						long prevMs = java.lang.System.currentTimeMillis();
						// Waits up to 5 seconds before the next attempt, stopping early if the
						// pipe dies or cancellation is set.
						while (isAlive() && !context.connectStatusHandler.OneShot1Set && java.lang.System.currentTimeMillis() - prevMs < 5000L)
						{
							notifier.waitForEvent(5000L);
						}
						
						continue;
					}
					finally
					{
						// Each attempt frees its request, whether it succeeded or failed.
						if (request != null)
						{
							HttpRequestFactory.getSingleton().freeRequest(request);
							request = null;
						}
					}
				}

				// Cancellation takes precedence; any other failure becomes a
				// ConnectionClosedException, and the pipe is terminated before the throw.
				if (context.connectStatusHandler.OneShot1Set)
					netEx = new NetCancelledException();
				
				if (!(netEx is NetCancelledException))
					netEx = new ConnectionClosedException(netEx);
				
				terminate(netEx);
				throw netEx;
			}
			finally
			{
				removeTransaction(java.lang.Thread.currentThread().GetHashCode());
			}
		}
	}
}
