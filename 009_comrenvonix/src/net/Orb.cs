/*
 * Coordinates this process's part in a remote-object network. A single Orb instance switches
 * between offline, client and server modes, and keeps a registry of locally bound objects that is
 * bound again onto each new Net. The mode comes from the low two bits of the flags given to
 * configure: server mode builds a Net at once, while client mode only stores parameters that
 * connectInternal later uses to build a Net, register with the domain Orb and exchange service
 * lists. Orb events go through EventPublisher, which keeps one EventSubscriber per subscriber,
 * each with per-origin event masks and a queue drained on a thread from
 * ApplicationContext.assignThreadTo. ConnectState holds the connection flags shared by foreground,
 * background and clock-driven connects, and a Synchronizer read/write lock guards mode-dependent
 * state; initializeClass must run before getSingleton and leaves the Orb offline.
 */
using com.renvonix.net.dom;
using com.renvonix.net.transport;
using com.renvonix.os;
using com.renvonix.utils;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.net
{
	
	/*
	This is the Orb (Hockey) that allows ORB interactions between parties in the Renvonix Network
	infrastructure. All ORB interactions are processed through this object.
	*/
	public sealed partial class Orb : IAutoSingleton, IOrb, IExtendedObserver, IAuditable
	{
		/// <summary>
		/// The mode constants are the values of flags &amp; 3 as computed by getMode: flags 6
		/// yields 2, SERVER, and flags 0 yields STANDALONE, the value configureForOffline leaves
		/// behind.
		/// </summary>
		public const int STANDALONE = 0;
		public const int CLIENT = 1;
		public const int SERVER = 2;
		
		private const char MARKER_SEPERATOR = ';';
		/// <summary>
		/// Every Orb binds itself on its Net under this marker, and a peer's Orb is looked up under
		/// it in getPeerEffectiveTransferRate, getPeerPointOfContact and the domain lookup during
		/// connect.
		/// </summary>
		private const System.String ORB_MARKER = "Orb";
		/// <summary>
		/// Hostname reported by getLocalHostnameUrl and held by the local UrlInfo while no Net
		/// exists.
		/// </summary>
		private const System.String OFFLINE_SELF_HOST_NAME = "Local Host";
		
		/// <summary>
		/// Assigned only by initializeClass and cleared by selfDestruct; getSingleton,
		/// initializeClass, isClassInitialized and terminate all lock the Orb type object.
		/// </summary>
		private static Orb singleton;
		
		/// <summary>
		/// Asserts instead of creating on demand, so initializeClass must have run first, and again
		/// after terminate.
		/// </summary>
		public static Orb getSingleton()
		{
			lock (typeof(Orb))
			{
				{
					ErrorHandling.assert(singleton != null);
					return singleton;
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  initializeClass()
		{
			// A second call does nothing. The new instance is taken offline straight away, so
			// peerOrbInfoMap, localUrlInfo and selfPeerEndPoint, which only the configure paths
			// assign, are non-null before any other member uses them.
			if (singleton == null)
			{
				singleton = new Orb();
				singleton.configureForOffline();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static bool isClassInitialized()
		{
			return singleton != null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  terminate()
		{
			// After selfDestruct clears the field, isClassInitialized returns false until
			// initializeClass runs again.
			if (singleton != null)
			{
				singleton.selfDestruct();
			}
		}
		
		/// <summary>
		/// Mode changes take the write lock; calls that only forward to the current Net take the
		/// read lock.
		/// </summary>
		private readonly Synchronizer stateSynchronizer;
		/// <summary>
		/// RemoteObservables added by registerObservable; when a peer closes, each drops the
		/// observers living on that peer.
		/// </summary>
		private readonly SList localObservables;
		/// <summary>
		/// Marker to IRemote map of everything bound locally. It outlives any one Net, and each new
		/// client or server Net is given every entry again.
		/// </summary>
		private readonly HashMap localBoundObjectMap;
		private readonly EventPublisher eventPublisher;
		/// <summary>
		/// Shared with background and foreground connect threads and with update, which is why each
		/// of its members synchronizes on its own.
		/// </summary>
		private readonly ConnectState connectState;
		/// <summary>
		/// These counters are created once and handed to each Net as it is built; getAuditItems
		/// reads them according to auditMode.
		/// </summary>
		private readonly Counter rawReceivedByteCounter;
		private readonly Counter rawSentByteCounter;
		private readonly Counter routedByteCounter;
		private readonly Counter routedMessageCounter;
		private readonly Counter clientClientReceivedMessageCounter;
		private readonly Counter clientClientReceivedByteCounter;
		private readonly Counter clientClientSentMessageCounter;
		private readonly Counter clientClientSentByteCounter;
		private readonly Counter clientServerReceivedMessageCounter;
		private readonly Counter clientServerReceivedByteCounter;
		private readonly Counter clientServerSentMessageCounter;
		private readonly Counter clientServerSentByteCounter;
		/// <summary>
		/// The low two bits select the mode (see getMode); configureForOffline and every failed
		/// connect reset it to 0.
		/// </summary>
		private int flags;
		private PeerEndPoint selfPeerEndPoint;
		private System.String selfHostnameUrl;
		private UrlInfo localUrlInfo;
		/// <summary>
		/// Peer ProcessEndPoint to UrlInfo. registerClient fills it, onOrbEvent updates entries,
		/// onPeerEndPointClosed removes one peer, and configureForOffline replaces the whole map.
		/// </summary>
		private HashMap peerOrbInfoMap;
		private IStandardStatusHandler connectStatusHandler;
		/// <summary>
		/// Set by configure for CLIENT mode and cleared for the others; connectInternal builds the
		/// client Net from it and may replace it to pin the protocol.
		/// </summary>
		private ClientConfigurationParameters currentClientConfiguration;
		
		private const System.String PROPERTY_ORB = "Orb";
		private const System.String AUDIT_CLIENT_RAW_RECEIVED_BYTES = "Client Raw Received Bytes";
		private const System.String AUDIT_CLIENT_RAW_SENT_BYTES = "Client Raw Sent Bytes";
		private const System.String AUDIT_CLIENT_P2P_RECEIVED_MESSAGES = "Client P2P Received Messages";
		private const System.String AUDIT_CLIENT_P2P_RECEIVED_BYTES = "Client P2P Received Bytes";
		private const System.String AUDIT_CLIENT_P2P_SENT_MESSAGES = "Client P2P Sent Messages";
		private const System.String AUDIT_CLIENT_P2P_SENT_BYTES = "Client P2P Sent Bytes";
		private const System.String AUDIT_CLIENT_CS_RECEIVED_MESSAGES = "Client C/S Received Messages";
		private const System.String AUDIT_CLIENT_CS_RECEIVED_BYTES = "Client C/S Received Bytes";
		private const System.String AUDIT_CLIENT_CS_SENT_MESSAGES = "Client C/S Sent Messages";
		private const System.String AUDIT_CLIENT_CS_SENT_BYTES = "Client C/S Sent Bytes";
		private const System.String AUDIT_SERVER_RAW_RECEIVED_BYTES = "Server Raw Received Bytes";
		private const System.String AUDIT_SERVER_RAW_SENT_BYTES = "Server Raw Sent Bytes";
		private const System.String AUDIT_SERVER_ROUTED_MESSAGES = "Server Routed Messages";
		private const System.String AUDIT_SERVER_ROUTED_BYTES = "Server Routed Bytes";
		private const System.String AUDIT_SERVER_CS_RECEIVED_MESSAGES = "Server C/S Received Messages";
		private const System.String AUDIT_SERVER_CS_RECEIVED_BYTES = "Server C/S Received Bytes";
		private const System.String AUDIT_SERVER_CS_SENT_MESSAGES = "Server C/S Sent Messages";
		private const System.String AUDIT_SERVER_CS_SENT_BYTES = "Server C/S Sent Bytes";
		
		/// <summary>
		/// Chooses which counters getAuditItems reports. It starts OFF; configure sets SERVER, or
		/// CLIENT if still OFF, and connectInternal sets CLIENT.
		/// </summary>
		private int auditMode;
		
		// no instance interest in it, so we dont do anything with it, just opaquely save it
		private IRemote pointOfContact;
		
		/// <summary>
		/// Thread currently inside connectInternal, kept so cancel can interrupt it; null when no
		/// connect is running.
		/// </summary>
		private volatile java.lang.Thread connectThread;
		
		/// <summary>
		/// Private, so instances come only from initializeClass; registering with
		/// ApplicationContext here needs ApplicationContext.getSingleton to be usable already.
		/// </summary>
		private Orb()
		{
			stateSynchronizer = new Synchronizer();
			localObservables = new SList();
			localBoundObjectMap = new HashMap();
			eventPublisher = new EventPublisher(this);
			
			connectState = new ConnectState();
			
			rawReceivedByteCounter = new Counter();
			rawSentByteCounter = new Counter();
			routedByteCounter = new Counter();
			routedMessageCounter = new Counter();
			clientClientReceivedMessageCounter = new Counter();
			clientClientReceivedByteCounter = new Counter();
			clientClientSentMessageCounter = new Counter();
			clientClientSentByteCounter = new Counter();
			clientServerReceivedMessageCounter = new Counter();
			clientServerReceivedByteCounter = new Counter();
			clientServerSentMessageCounter = new Counter();
			clientServerSentByteCounter = new Counter();
			
			auditMode = Audit.OFF;
			
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			ApplicationContext.getSingleton().getAuditor().registerAuditable(this);
		}
		
		public void  selfDestruct()
		{
			destruct();
			// Clearing the static field lets initializeClass create a fresh Orb later.
			singleton = null;
		}
		
		// interface IExtendedObserver
		
		public void  update(ExtendedObservable observable, System.Object argument)
		{
			// The current Net is read once up front, so the TerminatedEvent test below matches
			// only the Net this Orb is using now.
			Net net = this.connectState.getNet();
			
			if (observable is Net)
			{
				// peer ends are closed
				if (argument is PeerEndPointTerminatedEvent)
				{
					PeerEndPointTerminatedEvent terminatedPeerEvent = (PeerEndPointTerminatedEvent) argument;
					// Peer closures are handled from any Net, since the event itself carries the
					// closed peer end point.
					onPeerEndPointClosed(terminatedPeerEvent.peerEndPoint);
				}
				
					// local net is closed
				else if (argument is TerminatedEvent && observable == net)
				{
					TerminatedEvent terminatedEvent = (TerminatedEvent) argument;
					// Going offline first tears down all connection state; the event is passed
					// through so the MODE_CHANGE event carries its reason.
					configureForOffline(terminatedEvent);
					
					// Reason 4 switches automatic reconnection off. Any other reason marks the
					// disconnect abnormal, which makes isReconnecting true and makes later
					// background failures report TYPE_RECONNECT_FAILURE.
					switch (terminatedEvent.reason)
					{
						
						case 4: 
							connectState.setIsAutoConnectEnabled(false);
							break;
						
						default: 
							connectState.setWasDisconnectedAbnormally(true);
							break;
						
					}
				}
			}
			
			else if (observable is Clock)
			{
				// Clock ticks arrive only while enableOppertunistic(true, ...) keeps this Orb
				// registered with the 15 clock.
				connectBackground();
			}
		}
		
		public bool wantUpdate(ExtendedObservable observable, System.Object argument)
		{
			// Accepts every notification; update does its own filtering by observable type.
			return true;
		}
		
		// Auditor interface
		
		public Sequence getAuditItems(Auditor auditor)
		{
			Array items = new Array();
			
			// OFF yields an empty array. CLIENT audit mode reports only while the mode is CLIENT,
			// so a standalone process given Audit.CLIENT by configure returns nothing until it
			// connects.
			switch (auditMode)
			{
				
				case Audit.CLIENT: 
					if (getMode() == CLIENT)
					{
						items.add(auditor.newAuditItem(AUDIT_CLIENT_RAW_RECEIVED_BYTES, rawReceivedByteCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_RAW_SENT_BYTES, rawSentByteCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_P2P_RECEIVED_MESSAGES, clientClientReceivedMessageCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_P2P_RECEIVED_BYTES, clientClientReceivedByteCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_P2P_SENT_MESSAGES, clientClientSentMessageCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_P2P_SENT_BYTES, clientClientSentByteCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_CS_RECEIVED_MESSAGES, clientServerReceivedMessageCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_CS_RECEIVED_BYTES, clientServerReceivedByteCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_CS_SENT_MESSAGES, clientServerSentMessageCounter.getCount()));
						items.add(auditor.newAuditItem(AUDIT_CLIENT_CS_SENT_BYTES, clientServerSentByteCounter.getCount()));
					}
					break;
				
				case Audit.SERVER: 
					// Server audit lists raw, routed and client/server counters but not the
					// peer-to-peer ones, which configureForServer does not hand to its Net.
					items.add(auditor.newAuditItem(AUDIT_SERVER_RAW_RECEIVED_BYTES, rawReceivedByteCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_RAW_SENT_BYTES, rawSentByteCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_ROUTED_MESSAGES, routedMessageCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_ROUTED_BYTES, routedByteCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_CS_RECEIVED_MESSAGES, clientServerReceivedMessageCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_CS_RECEIVED_BYTES, clientServerReceivedByteCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_CS_SENT_MESSAGES, clientServerSentMessageCounter.getCount()));
					items.add(auditor.newAuditItem(AUDIT_SERVER_CS_SENT_BYTES, clientServerSentByteCounter.getCount()));
					break;
				}
			
			return items;
		}
		
		// interface IOrb
		
		public IRemote getPointOfContact()
		{
			return (pointOfContact);
		}
		
		/// <summary>
		/// Ignores its argument; getPeerEffectiveTransferRate calls it on a peer Orb only so that
		/// the payload crosses the network.
		/// </summary>
		public void  ping(System.Object data)
		{
		}
		
		public IOrb.PeerOrbInfo registerClient(IOrb peerOrb, IOrb.PeerOrbInfo peerOrbInfo)
		{
			// Server half of the client handshake, reached through the domain Orb from a client's
			// connectInternal; the cast requires peerOrb to be a Proxy.
			Proxy peerProxy = (Proxy) peerOrb;
			PeerEndPoint peerEndPoint = peerProxy.getPeerEndPoint();
			
			stateSynchronizer.lockWrite();
			try
			{
				UrlInfo urlInfo = new UrlInfo(this, peerOrb, peerOrbInfo.flags, peerOrbInfo.hostnameUrl);
				// The peer is keyed by its process end point, so a repeat registration replaces
				// the earlier UrlInfo. Each of its service events is then recorded and
				// republished.
				peerOrbInfoMap.put(peerEndPoint.peerProcessEndPoint, urlInfo);
				
				for (int i = 0; i < peerOrbInfo.serviceEvents.size(); i++)
				{
					OrbEvent serviceEvent = (OrbEvent) peerOrbInfo.serviceEvents.at(i);
					urlInfo.addService(serviceEvent.marker, serviceEvent.service);
					eventPublisher.fireEvent(serviceEvent);
				}
				
				OrbEvent connectedEvent = new OrbEvent(OrbEvent.TYPE_URL_CONNECT, peerEndPoint, peerOrbInfo.hostnameUrl, peerOrbInfo.flags, peerOrb, null, null, null);
				// With the peer already in the travel log, this URL_CONNECT is not posted back to
				// it.
				connectedEvent.addUrlToTravelLog(peerEndPoint);
				eventPublisher.fireEvent(connectedEvent);
				
				// Replies with this Orb's flags and hostname but an empty service list.
				return new IOrb.PeerOrbInfo(flags, selfHostnameUrl, new Array());
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  subscribeToEvents(IOrbEventSubscriber subscriber, int eventMask, PeerEndPoint specificPeerEndPoint)
		{
			stateSynchronizer.lockRead();
			try
			{
				// EventPublisher synchronizes its own map; the read lock only keeps a mode change
				// from running at the same time.
				eventPublisher.subscribeToEvents(subscriber, eventMask, specificPeerEndPoint);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  unsubscribeToEvents(IOrbEventSubscriber subscriber, PeerEndPoint specificPeerEndPoint)
		{
			stateSynchronizer.lockRead();
			try
			{
				eventPublisher.unsubscribeToEvents(subscriber, specificPeerEndPoint);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  onOrbEvent(OrbEvent orbEvent)
		{
			// The Orb subscribes to its own publisher, so every event reaches here. Events whose
			// orb is not a Proxy are local and skipped, so they are not fired a second time.
			if (orbEvent.orb is Proxy)
			{
				UrlInfo urlInfo = null;
				switch (orbEvent.type)
				{
					
					case OrbEvent.TYPE_ADD_SERVICE: 
						// Remote service changes update a peer's UrlInfo only when registerClient
						// has already recorded that peer; the event is republished either way.
						urlInfo = (UrlInfo) peerOrbInfoMap.get(orbEvent.originPeerEndPoint.peerProcessEndPoint);
						if (urlInfo != null)
						{
							urlInfo.addService(orbEvent.marker, orbEvent.service);
						}
						break;
					
					case OrbEvent.TYPE_REMOVE_SERVICE: 
						urlInfo = (UrlInfo) peerOrbInfoMap.get(orbEvent.originPeerEndPoint.peerProcessEndPoint);
						if (urlInfo != null)
						{
							urlInfo.removeService(orbEvent.marker);
						}
						break;
					
				}
				
				eventPublisher.fireEvent(orbEvent);
			}
		}
		
		public void  bind(IRemote remoteObject, System.String marker)
		{
			// A read lock lets binds run alongside each other but not alongside a mode change.
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			
			try
			{
				if (localBoundObjectMap.get(marker) != null)
				{
					// Because the catch below wraps every exception, the caller receives this
					// duplicate-marker OrbException wrapped inside another OrbException.
					throw new OrbException("Marker is already in use: " + marker, false);
				}
				
				// Stored even while offline, so the object is bound onto the next Net that
				// connectInternal or configureForServer creates.
				localBoundObjectMap.put(marker, remoteObject);
				if (net != null)
				{
					net.bindObject(remoteObject, marker);
				}
				
				// ServiceAdapters also learn their marker and join the local service list; only
				// public ones are announced with TYPE_ADD_SERVICE.
				if (remoteObject is ServiceAdapter)
				{
					ServiceAdapter serviceAdapter = (ServiceAdapter) remoteObject;
					serviceAdapter.setMarker(marker);
					localUrlInfo.addService(marker, serviceAdapter);
					
					if (serviceAdapter.getPublic())
					{
						eventPublisher.fireEvent(new OrbEvent(OrbEvent.TYPE_ADD_SERVICE, selfPeerEndPoint, selfHostnameUrl, flags, this, marker, serviceAdapter, null));
					}
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new OrbException(throwable);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  cancel()
		{
			try
			{
				// With no connect in progress nothing happens; failures are only reported through
				// advise.
				if (connectThread != null)
				{
					connectThread.interrupt();
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.advise("Orb.cancel: exception=" + throwable);
			}
		}
		
		public void  closePeer(PeerEndPoint peerEndPoint, bool blockForTheFuture, int reason)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			
			try
			{
				// Does nothing while offline; Net errors are reported and not rethrown.
				if (net != null)
				{
					net.closePeerEndPoint(peerEndPoint, blockForTheFuture, reason);
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.advise("Orb.closePeer: exception=" + throwable);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  configure(int flags, System.String bindUrl, System.String contactUrl, System.String domainUrl, sbyte[] quickSecret, int connectTimeout, System.String proxyUserName, System.String proxyPassword)
		{
			stateSynchronizer.lockWrite();
			currentClientConfiguration = null;
			
			try
			{
				// STANDALONE goes offline and turns on client auditing if none was set. CLIENT
				// only stores its parameters, so no connection exists until connect or a
				// background attempt. SERVER builds a server Net at once. A mode value of 3
				// matches no case and only leaves currentClientConfiguration cleared.
				switch (getMode(flags))
				{
					
					case STANDALONE: 
						if (auditMode == Audit.OFF)
						{
							auditMode = Audit.CLIENT;
						}
						configureForOffline();
						break;
					
					case CLIENT: 
						configureForClient(new ClientConfigurationParameters(flags, contactUrl, domainUrl, quickSecret, connectTimeout, proxyUserName, proxyPassword));
						break;
					
					case SERVER: 
						auditMode = Audit.SERVER;
						configureForServer(flags, bindUrl, contactUrl, quickSecret);
						break;
					
				}
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  connect()
		{
			connectForeground();
		}
		
		public void  disconnect()
		{
			// With no TerminatedEvent the MODE_CHANGE event has a null reason. Clearing the
			// abnormal flag makes isReconnecting false.
			configureForOffline();
			connectState.setWasDisconnectedAbnormally(false);
		}
		
		public void  enableConnections(bool enable)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			try
			{
				if (net != null)
				{
					net.enableConnections(enable);
				}
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  enableDomainConnections(ProcessEndPoint domainProcessEndPoint, bool enable, sbyte[] secret)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			try
			{
				if (net != null)
				{
					net.enableDomainConnections(domainProcessEndPoint, enable, secret);
				}
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  enableOppertunistic(bool enable, bool connect)
		{
			// Registering with the 15 clock makes update call connectBackground on each tick;
			// disabling removes that registration.
			this.connectState.setIsAutoConnectEnabled(enable);
			if (connect)
			{
				connectBackground();
			}
			
			if (enable)
			{
				ApplicationContext.getSingleton().getClock15().addObserver(this);
			}
			else
			{
				ApplicationContext.getSingleton().getClock15().deleteObserver(this);
			}
		}
		
		public Sequence getAllPeerHostNames()
		{
			stateSynchronizer.lockRead();
			try
			{
				Array hostNames = new Array();
				
				// URL info for self
				hostNames.add(localUrlInfo.hostnameUrl);
				
				// URL info for peers
				if (getMode() == SERVER)
				{
					lock (peerOrbInfoMap)
					{
						java.util.Enumeration enumeration = peerOrbInfoMap.elements();
						while (enumeration.hasMoreElements())
						{
							UrlInfo urlInfo = (UrlInfo) enumeration.nextElement();
							hostNames.add(urlInfo.hostnameUrl);
						}
					}
				}
				
				return hostNames;
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public Sequence getAllServices()
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			
			try
			{
				Array services = new Array();
				
				// get local service events
				Sequence sequence = localUrlInfo.getServices();
				// Local services are always included; remote ones only while a Net exists.
				ForwardIterator iterator = sequence.start();
				while (!iterator.atEnd())
				{
					services.add(iterator.get());
					iterator.advance();
				}
				
				// get remote services if there is a net
				if (net != null)
				{
					lock (peerOrbInfoMap)
					{
						ForwardIterator peerIterator = peerOrbInfoMap.start();
						while (!peerIterator.atEnd())
						{
							Pair pair = (Pair) peerIterator.get();
							UrlInfo urlInfo = (UrlInfo) pair.second;
							
							try
							{
								sequence = urlInfo.getServices();
								iterator = sequence.start();
								while (!iterator.atEnd())
								{
									services.add(iterator.get());
									iterator.advance();
								}
							}
							catch (System.Exception exception)
							{
								java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
								ApplicationContext.debug(throwable.ToString());
							}
							
							peerIterator.advance();
						}
					}
				}
				
				return services;
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public ProcessEndPoint getLocalBindProcessEndPoint()
		{
			Net net = connectState.getNet();
			// Offline, this falls back to the process end point of selfPeerEndPoint, which
			// configureForOffline sets to NULL_PEER_END_POINT.
			return (net != null)?net.bindProcessEndPoint:selfPeerEndPoint.peerProcessEndPoint;
		}
		
		public System.String getLocalHostnameUrl()
		{
			return selfHostnameUrl;
		}
		
		public PeerEndPoint getLocalPeerEndPoint()
		{
			return selfPeerEndPoint;
		}
		
		public int getMode()
		{
			return getMode(flags);
		}
		
		public PeerEndPoint getPeerEndPointOfObject(IRemote remoteObject)
		{
			PeerEndPoint peerEndPoint;
			if (remoteObject is Proxy)
			{
				Proxy proxy = (Proxy) remoteObject;
				peerEndPoint = proxy.getPeerEndPoint();
			}
			else
			{
				// Local objects map to this Orb's own end point, which is NULL_PEER_END_POINT
				// while offline.
				peerEndPoint = selfPeerEndPoint;
			}
			return peerEndPoint;
		}
		
		public long getPeerEffectiveTransferRate(PeerEndPoint peerEndPoint, IPeerEffectiveTransferRateProgress progressCallback)
		{
			// Sends 10 pings of 1000 bytes each to the peer's Orb, reporting progress before each,
			// then asks the Net for the rate it measured. Returns 0 without a Net. Since the rate
			// is assigned last, any failure, including the lookup, returns 0 and reports progress
			// 2 instead of 1 with STATE_COMPLETE.
			int numberCycles = 10;
			int cycleSizeInBytes = 1000;
			
			Net net = connectState.getNet();
			if (net == null)
			{
				return 0;
			}
			
			long transferRate = 0;
			IOrb peerOrb = null;
			int progress = 1;
			try
			{
				// start ping
				if (progressCallback != null)
				{
					progressCallback.onProgress(IPeerEffectiveTransferRateProgress.STATE_GETTING_PEER, 0, numberCycles);
				}
				
				peerOrb = (IOrb) net.lookupObject(peerEndPoint, ORB_MARKER);
				
				// begin pings
				if (progressCallback != null)
				{
					progressCallback.onProgress(IPeerEffectiveTransferRateProgress.STATE_TESTING, 0, numberCycles);
				}
				
				sbyte[] data = new sbyte[cycleSizeInBytes];
				// Each byte holds its index cast to sbyte, so values past 127 wrap: index 128
				// holds -128 and index 255 holds -1.
				for (int i = 0; i < data.Length; i++)
				{
					data[i] = (sbyte) i;
				}
				
				for (int i = 0; i < numberCycles; i++)
				{
					if (progressCallback != null)
					{
						progressCallback.onProgress(IPeerEffectiveTransferRateProgress.STATE_TESTING, i, numberCycles);
					}
					peerOrb.ping(data);
				}
				
				transferRate = net.getPeerEffectiveTransferRate(peerEndPoint);
			}
			catch (System.Exception)
			{
				progress = 2;
			}
			if (progressCallback != null)
			{
				progressCallback.onProgress(IPeerEffectiveTransferRateProgress.STATE_COMPLETE, progress, numberCycles);
			}
			
			return transferRate;
		}
		
		public System.String getPeerHostNameUrl(ProcessEndPoint processEndPoint)
		{
			UrlInfo urlInfo = (UrlInfo) peerOrbInfoMap.get(processEndPoint);
			// An unknown peer throws OrbException instead of yielding null.
			if (urlInfo == null)
			{
				throw new OrbException("Peer not found", false);
			}
			
			return urlInfo.hostnameUrl;
		}
		
		public IRemote getPeerPointOfContact(PeerEndPoint peerEndPoint)
		{
			Net net = connectState.getNet();
			// Needs a live Net. It looks up the peer's Orb under ORB_MARKER and returns what that
			// Orb was given through setPointOfContact.
			IOrb peerOrb = (IOrb) net.lookupObject(peerEndPoint, ORB_MARKER);
			return peerOrb.getPointOfContact();
		}
		
		public PerformanceCounter getPerformanceCounter()
		{
			Net net = connectState.getNet();
			// Offline, each call builds a new PerformanceCounter for the local process end point.
			return (net != null)?net.getPerformanceCounter():new PerformanceCounter(false, selfPeerEndPoint.peerProcessEndPoint);
		}
		
		public Sequence getServices()
		{
			return localUrlInfo.getServices();
		}
		
		public long getTotalBytesReceived()
		{
			return rawReceivedByteCounter.getCount();
		}
		
		public long getTotalBytesSent()
		{
			return rawSentByteCounter.getCount();
		}
		
		public bool isLocalObject(IRemote remoteObject)
		{
			bool result;
			// Anything that is not a Proxy lives in this process; a Proxy is asked for itself.
			if (!(remoteObject is Proxy))
			{
				result = true;
			}
			else
			{
				Proxy proxy = (Proxy) remoteObject;
				result = proxy.isLocal();
			}
			return result;
		}
		
		public bool isReconnecting()
		{
			return this.connectState.getWasDisconnectedAbnormally();
		}
		
		public bool isSecure()
		{
			// True when bit 256 of the current flags is set; offline flags are 0, so an offline
			// Orb reports false.
			return ((flags & 256) != 0);
		}
		
		public IRemote narrow(IRemote remoteObject)
		{
			// Only Proxies go to the Net. A NetException yields null, and with no Net the proxy
			// comes back unchanged.
			if (remoteObject is Proxy)
			{
				stateSynchronizer.lockRead();
				Net net = connectState.getNet();
				try
				{
					return ((remoteObject != null) && (net != null))?net.narrowObject(remoteObject):remoteObject;
				}
				catch (NetException netException)
				{
					NetException exception = netException;
					return null;
				}
				finally
				{
					stateSynchronizer.unlock();
				}
			}
			else
			{
				return remoteObject;
			}
		}
		
		public Container narrowContainer(Container container)
		{
			// Transforming.collect applies NarrowFunction to each element, so IRemote elements are
			// narrowed, possibly to null, and other elements pass through; a null container gives
			// null.
			return (container != null)?Transforming.collect(container, new NarrowFunction(this)):null;
		}
		
		public void  setClientCodeVersionRange(int[] minimumVersion, int[] maximumVersion)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			try
			{
				// Forwarded only while a Net exists.
				if (net != null)
				{
					net.setClientCodeVersionRange(minimumVersion, maximumVersion);
				}
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public void  setConnectStatusHandler(IStandardStatusHandler connectStatusHandler)
		{
			this.connectStatusHandler = connectStatusHandler;
		}
		
		public void  setPointOfContact(IRemote pointOfContact)
		{
			this.pointOfContact = pointOfContact;
		}
		
		public void  unbind(System.String marker)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			
			try
			{
				// The marker is freed locally first, and the Net is asked to unbind only if
				// something was bound. Unlike bind, failures are logged with debug and swallowed.
				System.Object boundObject = localBoundObjectMap.remove(marker);
				if ((net != null) && (boundObject != null))
				{
					net.unbindObject(marker);
				}
				
				if (boundObject is ServiceAdapter)
				{
					ServiceAdapter serviceAdapter = (ServiceAdapter) boundObject;
					localUrlInfo.removeService(marker);
					// The adapter's marker is cleared, and only public adapters announce their
					// removal with TYPE_REMOVE_SERVICE.
					serviceAdapter.setMarker(null);
					
					if (serviceAdapter.getPublic())
					{
						eventPublisher.fireEvent(new OrbEvent(OrbEvent.TYPE_REMOVE_SERVICE, selfPeerEndPoint, selfHostnameUrl, flags, this, marker, serviceAdapter, null));
					}
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.debug("Orb.unbindObject: " + throwable);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		public PeerEndPoint urlToPeerEndPoint(System.String url)
		{
			stateSynchronizer.lockRead();
			Net net = connectState.getNet();
			try
			{
				// Returns null when offline or for a null url; parse or translation errors come
				// back as OrbException.
				if (net == null || url == null)
				{
					return null;
				}
				
				ProcessUrl processUrl = new ProcessUrl(url);
				return net.translatePeerEndPoint(processUrl);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				throw new OrbException(throwable);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
		}
		
		// no interface
		
		public void  registerObservable(RemoteObservable remoteObservable)
		{
			// Observables registered here lose a peer's observers when that peer closes (see
			// onPeerEndPointClosed).
			localObservables.add(remoteObservable);
		}
		
		public void  unregisterObservable(RemoteObservable remoteObservable)
		{
			localObservables.remove(remoteObservable);
		}
		
		// unpublished
		
		private void  connectBackground()
		{
			// Background attempts start only from STANDALONE mode and only while auto-connect is
			// on.
			if (getMode() != STANDALONE)
			{
				return ;
			}
			if (!this.connectState.getIsAutoConnectEnabled())
			{
				return;
			}
			
			lock (connectState)
			{
				// The attempting flag is tested and set under the connectState lock, so two ticks
				// cannot both start a thread. The 15-second window since the last state change
				// must also have passed. BackgroundConnectRunnable clears the flag when it ends.
				if (connectState.getIsAttemptingBackgroundConnect())
				{
					return ;
				}
				if (!connectState.getIsTimeToConnect())
				{
					return ;
				}
				
				connectState.setIsAttemptingBackgroundConnect(true);
			}
			
			ApplicationContext.assignThreadTo(new BackgroundConnectRunnable(this), "connectBackground");
		}
		
		private void  connectInternal()
		{
			// atomically test and set state flags
			lock (connectState)
			{
				// Only one connect runs at a time; a second caller returns at once, without
				// waiting for the first or seeing its result.
				if (connectState.getIsConnecting())
				{
					return ;
				}
				
				connectState.setIsConnecting(true, null);
			}
			
			OrbEvent notifyEvent = null;
			stateSynchronizer.lockWrite();
			
			// Already a client: the connecting flag is cleared, the write lock released, and
			// nothing else is done.
			if (getMode() == CLIENT)
			{
				connectState.setIsConnecting(false, null);
				stateSynchronizer.unlock();
			}
			else
			{
				
				if (connectStatusHandler != null)
				{
					connectStatusHandler.noteStateChanging(true);
				}
				auditMode = Audit.CLIENT;
				if (connectStatusHandler != null)
				{
					connectStatusHandler.Active = true;
				}
				
				try
				{
					// Recorded so cancel can interrupt this thread while the Net is being built.
					connectThread = java.lang.Thread.currentThread();
					// From here getMode reports the stored configuration's mode; every failure
					// path below sets flags back to 0.
					flags = currentClientConfiguration.flags;
					ProcessUrl processUrl = new ProcessUrl(currentClientConfiguration.domainUrl);
					Net net = Net.createClientNet(ApplicationContext.getSingleton().getThreadPool(), processUrl, currentClientConfiguration.flags, currentClientConfiguration.quickSecret, currentClientConfiguration.connectTimeout, currentClientConfiguration.proxyUserName, currentClientConfiguration.proxyPassword, connectStatusHandler);
					connectState.setNet(net);
					
					// The client Net gets the raw and client-side counters; the routed counters
					// are given only to server Nets.
					net.setRawReceivedByteCounter(rawReceivedByteCounter);
					net.setRawSentByteCounter(rawSentByteCounter);
					net.setClientClientReceivedMessageCounter(clientClientReceivedMessageCounter);
					net.setClientClientReceivedByteCounter(clientClientReceivedByteCounter);
					net.setClientClientSentMessageCounter(clientClientSentMessageCounter);
					net.setClientClientSentByteCounter(clientClientSentByteCounter);
					net.setClientServerReceivedMessageCounter(clientServerReceivedMessageCounter);
					net.setClientServerReceivedByteCounter(clientServerReceivedByteCounter);
					net.setClientServerSentMessageCounter(clientServerSentMessageCounter);
					net.setClientServerSentByteCounter(clientServerSentByteCounter);
					
					// Observing the Net is what delivers peer closures and its own termination to
					// update.
					net.addObserver(this);
					
					selfPeerEndPoint = net.getLocalPeerEndPoint();
					
					// Binding itself under ORB_MARKER lets the domain Orb and peers reach this
					// Orb; then every stored object is bound again under its marker.
					net.bindObject(this, ORB_MARKER);
					
					ForwardIterator forwardIterator = localBoundObjectMap.start();
					while (!forwardIterator.atEnd())
					{
						Pair pair = (Pair) forwardIterator.get();
						System.String marker = (System.String) pair.first;
						IRemote boundObject = (IRemote) pair.second;
						net.bindObject(boundObject, marker);
						forwardIterator.advance();
					}
					
					// Hostname and port joined by a colon: host box with port 5000 gives box:5000.
					// localUrlInfo is rebuilt with the new flags and keeps the local services.
					selfHostnameUrl = OSAdapter.getSingleton().getHostname() + ':' + selfPeerEndPoint.peerProcessEndPoint.port;
					localUrlInfo = newLocalUrlInfo(flags, selfHostnameUrl);
					
					// -1 has every bit set, so this Orb's onOrbEvent receives every event type
					// from every origin.
					eventPublisher.subscribeToEvents(this, - 1, null);
					
					PeerEndPoint domainPeerEndPoint = new PeerEndPoint(net.localPeerEndPoint.domainProcessEndPoint);
					// The domain Orb is found from the domain end point the new Net reports. It is
					// subscribed to every event type, so local events such as service changes
					// reach it.
					IOrb domainOrb = (IOrb) lookup(domainPeerEndPoint, ORB_MARKER);
					
					eventPublisher.subscribeToEvents(domainOrb, - 1, null);
					
					Sequence serviceEvents = localUrlInfo.getServiceEvents();
					// Public local service events go with the registration, so the domain Orb can
					// record this client's services.
					IOrb.PeerOrbInfo peerOrbInfo = domainOrb.registerClient(this, new IOrb.PeerOrbInfo(flags, selfHostnameUrl, serviceEvents));
					
					OrbEvent connectedEvent = new OrbEvent(OrbEvent.TYPE_URL_CONNECT, domainPeerEndPoint, peerOrbInfo.hostnameUrl, peerOrbInfo.flags, domainOrb, null, null, null);
					// The domain end point in the travel log keeps this URL_CONNECT from being
					// posted back to the domain Orb.
					connectedEvent.addUrlToTravelLog(domainPeerEndPoint);
					eventPublisher.fireEvent(connectedEvent);
					
					// 144 is 128 plus 16. Both bits are cleared, and 128 or 64 is set according to
					// the protocol the domain link used. Stored flags 17 become 1 after clearing
					// and 129 for a stream link. Only currentClientConfiguration changes;
					// this.flags keeps its value.
					int protocolClearMask = 144;
					System.String protocol = net.getPeerProtocol(domainPeerEndPoint);
					if (Protocols.STREAM.Equals(protocol))
					{
						int newFlags = currentClientConfiguration.flags;
						newFlags &= ~ protocolClearMask;
						newFlags |= 128;
						currentClientConfiguration = new ClientConfigurationParameters(newFlags, currentClientConfiguration.contactUrl, currentClientConfiguration.domainUrl, currentClientConfiguration.quickSecret, currentClientConfiguration.connectTimeout, currentClientConfiguration.proxyUserName, currentClientConfiguration.proxyPassword);
					}
					else if (Protocols.HTTP.Equals(protocol))
					{
						int newFlags = currentClientConfiguration.flags;
						newFlags &= ~ protocolClearMask;
						newFlags |= 64;
						currentClientConfiguration = new ClientConfigurationParameters(newFlags, currentClientConfiguration.contactUrl, currentClientConfiguration.domainUrl, currentClientConfiguration.quickSecret, currentClientConfiguration.connectTimeout, currentClientConfiguration.proxyUserName, currentClientConfiguration.proxyPassword);
					}
					
					connectState.setWasDisconnectedAbnormally(false);
					
					// The MODE_CHANGE event is built only on success and fired in finally, after
					// the lock is released.
					notifyEvent = new OrbEvent(OrbEvent.TYPE_MODE_CHANGE, selfPeerEndPoint, selfHostnameUrl, flags, this, null, null, null);
					ApplicationContext.trace("Orb.configure: I am " + selfPeerEndPoint + " (client)");
					
					connectState.setIsConnecting(false, null);
				}
				catch (ConnectionRejectedException connectionRejectedException)
				{
					ConnectionRejectedException exception = connectionRejectedException;
					// A rejection also turns auto-connect off, so the clock stops retrying. Every
					// failure path resets flags, goes offline with a terminated reason, stores the
					// exception so ConnectState.isDone rethrows it, and rethrows.
					connectState.setIsAutoConnectEnabled(false);
					flags = 0;
					this.configureForOffline(new TerminatedEvent(4));
					OrbException orbException = new OrbException(exception);
					connectState.setIsConnecting(false, orbException);
					throw orbException;
				}
				catch (NetCancelledException netCancelledException)
				{
					NetCancelledException exception = netCancelledException;
					flags = 0;
					// The second setIsConnecting call replaces the stored exception with the
					// WorkOfflineException (reason 0) that callers receive.
					this.configureForOffline(new TerminatedEvent(4));
					connectState.setIsConnecting(false, exception);
					WorkOfflineException orbException = new WorkOfflineException(0, exception.ToString(), false);
					connectState.setIsConnecting(false, orbException);
					throw orbException;
				}
				catch (OrbException orbException)
				{
					OrbException exception = orbException;
					flags = 0;
					ApplicationContext.logException(exception);
					this.configureForOffline(new TerminatedEvent(4));
					connectState.setIsConnecting(false, exception);
					connectState.setIsConnecting(false, exception);
					throw;
				}
				catch (UserCanceledOperationException userCanceledOperationException)
				{
					UserCanceledOperationException exception = userCanceledOperationException;
					flags = 0;
					this.configureForOffline(new TerminatedEvent(4));
					connectState.setIsConnecting(false, exception);
					throw;
				}
				catch (WorkOfflineException workOfflineException)
				{
					WorkOfflineException exception = workOfflineException;
					flags = 0;
					// A WorkOfflineException with reason 0 becomes terminated reason 4; any other
					// reason becomes 0.
					int reason = (exception.reason == 0)?4:0;
					this.configureForOffline(new TerminatedEvent(reason));
					connectState.setIsConnecting(false, exception);
					throw;
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					flags = 0;
					// Any other failure is logged and rethrown wrapped in an OrbException.
					ApplicationContext.logException(throwable);
					this.configureForOffline(new TerminatedEvent(4));
					OrbException orbException = new OrbException(throwable);
					connectState.setIsConnecting(false, orbException);
					throw orbException;
				}
				finally
				{
					// Runs on success and failure alike. The connect thread is forgotten, the lock
					// released and the status handler told the change is over. The MODE_CHANGE
					// event is fired only if the connect succeeded, and the handshake flag is
					// cleared so isDone stops reporting false.
					connectThread = null;
					stateSynchronizer.unlock();
					if (connectStatusHandler != null)
					{
						connectStatusHandler.noteStateChanging(false);
					}
					if (connectStatusHandler != null)
					{
						connectStatusHandler.Active = false;
					}
					
					if (notifyEvent != null)
					{
						eventPublisher.fireEvent(notifyEvent);
					}
					
					connectState.setIsHandshake(false);
				}
			}
		}
		
		private void  configureForClient(ClientConfigurationParameters clientConfiguration)
		{
			// Only remembers the parameters; the Net is created later by connectInternal.
			currentClientConfiguration = clientConfiguration;
		}
		
		private void  configureForOffline()
		{
			configureForOffline(null);
		}
		
		private void  configureForOffline(TerminatedEvent terminatedEvent)
		{
			// Tears down the current Net with the given event, or a default TerminatedEvent, and
			// resets every per-connection field to its offline value. The MODE_CHANGE event
			// carries the reason boxed as an Integer, or null, and is fired only after the write
			// lock is released.
			OrbEvent notifyEvent = null;
			
			stateSynchronizer.lockWrite();
			try
			{
				Net net = connectState.getNet();
				if (net != null)
				{
					net.terminate((terminatedEvent != null)?terminatedEvent:new TerminatedEvent());
					connectState.setNet(null);
				}
				// A fresh map forgets every registered peer. Only Proxy subscribers are dropped,
				// so local subscribers keep receiving events across mode changes.
				peerOrbInfoMap = new HashMap();
				
				eventPublisher.removeAllRemoteSubscribers();
				
				flags = 0;
				selfPeerEndPoint = PeerEndPoint.NULL_PEER_END_POINT;
				selfHostnameUrl = OFFLINE_SELF_HOST_NAME;
				// Rebuilt so local services survive, now with flags 0 and the offline hostname.
				localUrlInfo = newLocalUrlInfo(flags, selfHostnameUrl);
				System.Object reason = null;
				if (terminatedEvent != null)
				{
					reason = new java.lang.Integer(terminatedEvent.reason);
				}
				notifyEvent = new OrbEvent(OrbEvent.TYPE_MODE_CHANGE, selfPeerEndPoint, selfHostnameUrl, flags, this, null, null, reason);
				
				ApplicationContext.trace("Orb.configure: I am " + selfPeerEndPoint + " (offline)");
			}
			finally
			{
				stateSynchronizer.unlock();
			}
			
			if (notifyEvent != null)
			{
				eventPublisher.fireEvent(notifyEvent);
			}
		}
		
		private void  configureForServer(int flags, System.String bindUrl, System.String contactUrl, sbyte[] quickSecret)
		{
			OrbEvent notifyEvent = null;
			
			stateSynchronizer.lockWrite();
			try
			{
				// Goes offline first, dropping any earlier Net, before a server Net is built. This
				// call takes the write lock again while this method already holds it.
				configureForOffline();
				
				// Set after going offline, because configureForOffline resets flags to 0.
				this.flags = flags;
				
				ProcessEndPoint bindProcessEndPoint = (bindUrl != null)?new ProcessEndPoint(bindUrl):null;
				ProcessEndPoint contactProcessEndPoint = (contactUrl != null)?new ProcessEndPoint(contactUrl):null;
				
				Net net = Net.createServerNet(ApplicationContext.getSingleton().getThreadPool(), bindProcessEndPoint, contactProcessEndPoint, flags, quickSecret);
				connectState.setNet(net);
				
				net.setRawReceivedByteCounter(rawReceivedByteCounter);
				net.setRawSentByteCounter(rawSentByteCounter);
				net.setClientServerReceivedMessageCounter(clientServerReceivedMessageCounter);
				net.setClientServerReceivedByteCounter(clientServerReceivedByteCounter);
				net.setClientServerSentMessageCounter(clientServerSentMessageCounter);
				net.setClientServerSentByteCounter(clientServerSentByteCounter);
				net.setRoutedByteCounter(routedByteCounter);
				net.setRoutedMessageCounter(routedMessageCounter);
				
				net.addObserver(this);
				
				selfPeerEndPoint = net.getLocalPeerEndPoint();
				
				net.bindObject(this, ORB_MARKER);
				
				ForwardIterator forwardIterator = localBoundObjectMap.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					System.String marker = (System.String) pair.first;
					IRemote boundObject = (IRemote) pair.second;
					net.bindObject(boundObject, marker);
					forwardIterator.advance();
				}
				
				selfHostnameUrl = OSAdapter.getSingleton().getHostname() + ':' + selfPeerEndPoint.peerProcessEndPoint.port;
				localUrlInfo = newLocalUrlInfo(flags, selfHostnameUrl);
				
				// In two's complement -116 equals ~115, so every event type except those sharing a
				// bit with 115 reaches this Orb's onOrbEvent.
				eventPublisher.subscribeToEvents(this, -116, null);
				
				notifyEvent = new OrbEvent(OrbEvent.TYPE_MODE_CHANGE, selfPeerEndPoint, selfHostnameUrl, flags, this, null, null, null);
				ApplicationContext.trace("Orb.configure: I am " + selfPeerEndPoint + " (server)");
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				// Any failure, including from Net creation, is rethrown as OrbException, and no
				// MODE_CHANGE event is fired.
				throw new OrbException(throwable);
			}
			finally
			{
				stateSynchronizer.unlock();
			}
			
			if (notifyEvent != null)
			{
				eventPublisher.fireEvent(notifyEvent);
			}
		}
		
		private System.String formatNumber(long number)
		{
			// Walks the digits from the right and puts a comma before every third one. For 1234567
			// it builds 7, 67, 567, then ,567 and 4,567, and ends with 1,234,567.
			System.String value = number.ToString();
			System.String result = "";
			for (int i = 0; i < value.Length; i++)
			{
				if (i > 0 && i % 3 == 0)
				{
					result = ',' + result;
				}
				char c = value[value.Length - (i + 1)];
				result = c + result;
			}
			return result;
		}
		
		private int getMode(int flags)
		{
			// Keeps the low two bits: flags 129 gives 1, CLIENT; flags 258 gives 2, SERVER.
			return flags & 3;
		}
		
		private UrlInfo newLocalUrlInfo(int flags, System.String selfHostnameUrl)
		{
			Array services = new Array();
			
			// Copies the services of the current localUrlInfo, keyed by the marker each
			// ServiceAdapter holds; the first call finds localUrlInfo null and starts empty.
			if (localUrlInfo != null)
			{
				Sequence sequence = localUrlInfo.getServices();
				ForwardIterator iterator = sequence.start();
				while (!iterator.atEnd())
				{
					services.add(iterator.get());
					iterator.advance();
				}
			}
			
			// The new UrlInfo reads its peer end point from selfPeerEndPoint as it is now, so
			// callers set selfPeerEndPoint before calling this.
			UrlInfo urlInfo = new UrlInfo(this, this, flags, selfHostnameUrl);
			for (int i = 0; i < services.size(); i++)
			{
				ServiceAdapter serviceAdapter = (ServiceAdapter) services.at(i);
				urlInfo.addService(serviceAdapter.getMarker(), serviceAdapter);
			}
			
			return urlInfo;
		}
		
		private void  onPeerEndPointClosed(PeerEndPoint closedPeerEndPoint)
		{
			// this should never happen because the other net's object will actually have
			// the _same_ peer end points as us
			if (closedPeerEndPoint.Equals(selfPeerEndPoint))
			{
				return ;
			}
			
			// Subscribers living on the closed peer are removed first, so the disconnect event
			// below is not queued to them.
			eventPublisher.removeRemotePeerSubscribers(closedPeerEndPoint);
			
			UrlInfo urlInfo = (UrlInfo) peerOrbInfoMap.remove(closedPeerEndPoint.peerProcessEndPoint);
			// A peer that never registered still produces a URL_DISCONNECT, with an empty hostname
			// and flags 0.
			if (urlInfo == null)
			{
				eventPublisher.fireEvent(new OrbEvent(OrbEvent.TYPE_URL_DISCONNECT, closedPeerEndPoint, "", 0, null, null, null, null));
			}
			else
			{
				eventPublisher.fireEvent(new OrbEvent(OrbEvent.TYPE_URL_DISCONNECT, urlInfo.peerEndPoint, urlInfo.hostnameUrl, urlInfo.flags, null, null, null, null));
			}
			
			// The observable list is cloned before walking it; each observable drops the Proxy
			// observers on the closed peer.
			SList temp = (SList) localObservables.MemberwiseClone();
			java.util.Enumeration enumeration = temp.elements();
			while (enumeration.hasMoreElements())
			{
				RemoteObservable remoteObservable = (RemoteObservable) enumeration.nextElement();
				remoteObservable.deleteObservers(new ObserverPeerPredicate(this, closedPeerEndPoint));
			}
		}
		
		// Type members
		//
		
		private class ConnectState : IStandardStatusHandler.IWaitUntilProvider
		{
			/// <summary>
			/// ConnectState is the status handler's wait-until provider and the record of
			/// connection progress; while isHandshake is true, isDone reports not done.
			/// </summary>
			private volatile bool isHandshake;
			private volatile bool isConnecting;
			private volatile bool isAutoConnectEnabled;
			private volatile bool isAttemptingBackgroundConnect;
			private volatile bool wasDisconnectedAbnormally;
			/// <summary>
			/// Read and written only inside synchronized members. Every setter except setNet and
			/// setIsHandshake moves it to now plus 15000 ms: a change at 1,000,000 ms blocks
			/// background attempts until after 1,015,000 ms.
			/// </summary>
			private long nextConnectAttemptAt;
			private volatile Net net;
			private volatile System.Exception exception;
			
			/// <summary>
			/// Returns false during a handshake. Otherwise it rethrows the exception saved by the
			/// last setIsConnecting(false, ...), or returns true.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool isDone()
			{
				bool result;
				if (isHandshake)
				{
					result = false;
				}
				else
				{
					
					if (exception != null)
					{
						throw exception;
					}
					
					result = true;
				}
				return result;
			}
			
			// synchronized getters
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getIsAttemptingBackgroundConnect()
			{
				return isAttemptingBackgroundConnect;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getIsAutoConnectEnabled()
			{
				return isAutoConnectEnabled;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getIsConnecting()
			{
				return isConnecting;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getIsHandshake()
			{
				return isHandshake;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getIsTimeToConnect()
			{
				// Strictly greater, so at exactly the deadline it is not yet time.
				return java.lang.System.currentTimeMillis() > nextConnectAttemptAt;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual Net getNet()
			{
				return this.net;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool getWasDisconnectedAbnormally()
			{
				return wasDisconnectedAbnormally;
			}
			
			// synchronized setters
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setIsHandshake(bool isHandshake)
			{
				this.isHandshake = isHandshake;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setIsAttemptingBackgroundConnect(bool isAttemptingBackgroundConnect)
			{
				resetNextConnectAttemptAt();
				this.isAttemptingBackgroundConnect = isAttemptingBackgroundConnect;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setIsAutoConnectEnabled(bool isAutoConnectEnabled)
			{
				resetNextConnectAttemptAt();
				this.isAutoConnectEnabled = isAutoConnectEnabled;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setIsConnecting(bool isConnecting, System.Exception exception)
			{
				// Starting a connect (true) clears any stored exception; finishing one (false)
				// stores the given exception, or clears it when null is passed.
				resetNextConnectAttemptAt();
				this.isConnecting = isConnecting;
				this.exception = (!isConnecting)?exception:null;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setNet(Net net)
			{
				this.net = net;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  setWasDisconnectedAbnormally(bool wasDisconnectedAbnormally)
			{
				resetNextConnectAttemptAt();
				this.wasDisconnectedAbnormally = wasDisconnectedAbnormally;
			}
			
			private void  resetNextConnectAttemptAt()
			{
				int delay = 15 * 1000;
				nextConnectAttemptAt = java.lang.System.currentTimeMillis() + delay;
			}

			public ConnectState()
			{
			}
		}
		
		private class EventSubscriber : java.lang.Runnable
		{
			/// <summary>
			/// EventSubscriber wraps one IOrbEventSubscriber. urlMaskMap holds an event mask per
			/// origin end point, with NULL_PEER_END_POINT meaning any origin, and eventQueue feeds
			/// a single delivery thread.
			/// </summary>
			private Orb owner;
			public readonly IOrbEventSubscriber subscriber;

			private readonly SList eventQueue = new SList();
			private readonly HashMap urlMaskMap = new HashMap();
			
			/// <summary>
			/// True while a delivery thread owns the queue; it is read and written under the
			/// eventQueue lock, so at most one thread drains the queue.
			/// </summary>
			private volatile bool isAlive = false;
			private volatile bool enabled = true;
			
			public EventSubscriber(Orb owner, IOrbEventSubscriber subscriber)
			{
				this.owner = owner;
				this.subscriber = subscriber;
			}
			
			public virtual void  run()
			{
				while (true)
				{
					OrbEvent orbEvent;
					
					lock (eventQueue)
					{
						// The empty check and the isAlive reset share the lock that postEvent
						// uses, so an event pushed after this point starts a new thread.
						if (eventQueue.size() == 0)
						{
							isAlive = false;
							break;
						}
						
						orbEvent = (OrbEvent) eventQueue.popFront();
					}
					
					try
					{
						// A disabled subscriber still has its queue drained, but the events are
						// dropped.
						if (enabled)
						{
							subscriber.onOrbEvent(orbEvent);
						}
					}
					catch (System.Exception exception)
					{
						// A throwing subscriber is reported and the loop goes on with the next
						// event.
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						ApplicationContext.getSingleton().getProblemReporter().report(throwable, false, false);
						ApplicationContext.debug("Orb.EventPublisher.run: subscriber: " + subscriber.GetType().FullName + "(" + owner.getPeerEndPointOfObject(subscriber) + ")");
					}
				}
			}
			
			public virtual void  enable(bool enabled)
			{
				lock (eventQueue)
				{
					this.enabled = enabled;
				}
			}
			
			public virtual void  postEvent(OrbEvent orbEvent)
			{
				// null out subscription proxies which are ultimately routed across Orbs routing info events.
				if (subscriber is Proxy)
				{
					// 115 has the bits 64, 32, 16, 2 and 1, so an event type of 2 or 16 is dropped
					// for a Proxy while 4 or 8 is passed on.
					int routingInfoMask = 115;
					if ((orbEvent.type & routingInfoMask) != 0)
					{
						return ;
					}
				}
				
				bool postIt = false;
				lock (urlMaskMap)
				{
					// The wildcard mask is checked first, then the mask for the event's origin; a
					// shared bit with the event type in either one posts the event.
					java.lang.Integer maskObject = (java.lang.Integer) urlMaskMap.get(PeerEndPoint.NULL_PEER_END_POINT);
					if (maskObject != null && (maskObject.intValue() & orbEvent.type) != 0)
					{
						postIt = true;
					}
					else
					{
						maskObject = (java.lang.Integer) urlMaskMap.get(orbEvent.originPeerEndPoint);
						if (maskObject != null && (maskObject.intValue() & orbEvent.type) != 0)
						{
							postIt = true;
						}
					}
				}
				
				if (postIt)
				{
					lock (eventQueue)
					{
						eventQueue.pushBack(orbEvent);
						// A running delivery thread will pick this event up; otherwise this call
						// takes that role and starts a thread, but only while enabled.
						if (isAlive)
						{
							return ;
						}
						isAlive = true;
					}
					
					if (enabled)
					{
						ApplicationContext.assignThreadTo(this, "EventSubscriber.postEvent");
					}
				}
			}
			
			public virtual void  subscribeToEvents(int eventMask, PeerEndPoint specificPeerEndPoint)
			{
				// A null end point means any origin. Masks for the same origin are ORed:
				// subscribing with 4 and then with 8 leaves 12.
				if (specificPeerEndPoint == null)
				{
					specificPeerEndPoint = PeerEndPoint.NULL_PEER_END_POINT;
				}
				
				java.lang.Integer maskObject;
				lock (urlMaskMap)
				{
					maskObject = (java.lang.Integer) urlMaskMap.get(specificPeerEndPoint);
					if (maskObject == null)
					{
						maskObject = new java.lang.Integer(eventMask);
					}
					else
					{
						maskObject = new java.lang.Integer(maskObject.intValue() | eventMask);
					}
					urlMaskMap.put(specificPeerEndPoint, maskObject);
				}
			}
			
			public virtual bool unsubscribeToEvents(PeerEndPoint specificPeerEndPoint)
			{
				lock (urlMaskMap)
				{
					// Returning true when no origin masks remain tells EventPublisher to drop this
					// subscriber.
					urlMaskMap.remove(specificPeerEndPoint);
					return urlMaskMap.isEmpty();
				}
			}
		}
		
		private class EventPublisher
		{
			private Orb owner;
			
			/// <summary>
			/// One EventSubscriber per IOrbEventSubscriber, keyed by the subscriber object itself.
			/// </summary>
			private readonly HashMap subscriberMap = new HashMap();
			
			public virtual void  fireEvent(OrbEvent orbEvent)
			{
				// Stamps this Orb's end point into the travel log, then posts to each subscriber
				// whose end point the event's travel log does not contain. The walk is over a
				// MemberwiseClone of the map.
				HashSet travelLog = orbEvent.getTravelLog();
				orbEvent.addUrlToTravelLog(owner.selfPeerEndPoint);
				
				HashMap temp = (HashMap) subscriberMap.MemberwiseClone();
				ForwardIterator forwardIterator = temp.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					EventSubscriber eventSubscriber = (EventSubscriber) pair.second;
					PeerEndPoint eventSubscriberPeerEndPoint = owner.getPeerEndPointOfObject(eventSubscriber.subscriber);
					if (travelLog.get(eventSubscriberPeerEndPoint) == null)
					{
						eventSubscriber.postEvent(orbEvent);
					}
					forwardIterator.advance();
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  removeAllRemoteSubscribers()
			{
				// Used when going offline: every Proxy subscriber goes and local ones stay. Keys
				// are collected first and removed after the walk.
				Array removeList = new Array();
				ForwardIterator forwardIterator;
				forwardIterator = subscriberMap.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					EventSubscriber eventSubscriber = (EventSubscriber) pair.second;
					if (eventSubscriber.subscriber is Proxy)
					{
						removeList.add(pair.first);
					}
					forwardIterator.advance();
				}
				
				for (int i = 0; i < removeList.size(); i++)
				{
					subscriberMap.remove(removeList.at(i));
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  removeRemotePeerSubscribers(PeerEndPoint peerEndPoint)
			{
				// Drops every subscriber, local or remote, whose end point equals the given one.
				Array removeList = new Array();
				ForwardIterator forwardIterator;
				forwardIterator = subscriberMap.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					EventSubscriber eventSubscriber = (EventSubscriber) pair.second;
					if (owner.getPeerEndPointOfObject(eventSubscriber.subscriber).Equals(peerEndPoint))
					{
						removeList.add(pair.first);
					}
					forwardIterator.advance();
				}
				
				for (int i = 0; i < removeList.size(); i++)
				{
					subscriberMap.remove(removeList.at(i));
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual void  subscribeToEvents(IOrbEventSubscriber subscriber, int eventMask, PeerEndPoint specificPeerEndPoint)
			{
				// The EventSubscriber is created on first use, then the mask is merged into it.
				EventSubscriber eventSubscriber = (EventSubscriber) subscriberMap.get(subscriber);
				if (eventSubscriber == null)
				{
					eventSubscriber = new EventSubscriber(owner, subscriber);
					subscriberMap.put(subscriber, eventSubscriber);
				}
				
				eventSubscriber.subscribeToEvents(eventMask, specificPeerEndPoint);
			}
			
			public virtual void  terminate()
			{
				lock (subscriberMap)
				{
					// Each subscriber is disabled before removal, so anything already queued is
					// drained without delivery.
					HashMap temp = (HashMap) subscriberMap.MemberwiseClone();
					ForwardIterator forwardIterator = temp.start();
					while (!forwardIterator.atEnd())
					{
						Pair pair = (Pair) forwardIterator.get();
						EventSubscriber eventSubscriber = (EventSubscriber) pair.second;
						eventSubscriber.enable(false);
						subscriberMap.remove(pair.first);
						forwardIterator.advance();
					}
				}
			}
			
			public virtual void  unsubscribeToEvents(IOrbEventSubscriber subscriber, PeerEndPoint specificPeerEndPoint)
			{
				EventSubscriber eventSubscriber = null;
				lock (subscriberMap)
				{
					// A null end point removes the subscriber outright; otherwise only that
					// origin's mask goes, and the subscriber is removed once no masks remain.
					if (specificPeerEndPoint == null)
					{
						subscriberMap.remove(subscriber);
					}
					else
					{
						eventSubscriber = (EventSubscriber) subscriberMap.get(subscriber);
						if (eventSubscriber != null)
						{
							if (eventSubscriber.unsubscribeToEvents(specificPeerEndPoint))
							{
								subscriberMap.remove(subscriber);
							}
						}
					}
				}
			}
			
			public EventPublisher(Orb owner)
			{
				this.owner = owner;
			}
		}
		
		private class UrlInfo
		{
			/// <summary>
			/// UrlInfo describes one Orb, local or peer: its flags and hostname, the end point
			/// fixed at construction, and its services by marker.
			/// </summary>
			public readonly IOrb orb;
			public readonly int flags;
			public readonly System.String hostnameUrl;
			public readonly PeerEndPoint peerEndPoint;
			
			private Orb owner;
			
			private readonly HashMap markerToServiceMap;
			
			public UrlInfo(Orb owner, IOrb orb, int flags, System.String hostnameUrl)
			{
				this.owner = owner;
				
				markerToServiceMap = new HashMap();
				
				this.orb = orb;
				this.flags = flags;
				this.hostnameUrl = hostnameUrl;
				// A Proxy gives its remote end point; the local Orb gives selfPeerEndPoint as it
				// stands at this moment.
				this.peerEndPoint = owner.getPeerEndPointOfObject(orb);
			}
			
			public override System.String ToString()
			{
				return peerEndPoint.ToString();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool addService(System.String marker, IServiceAdapter service)
			{
				bool addedIt;
				// The first binding wins: an existing marker is left untouched and false is
				// returned.
				if (markerToServiceMap.get(marker) == null)
				{
					markerToServiceMap.put(marker, service);
					addedIt = true;
				}
				else
				{
					addedIt = false;
				}
				return addedIt;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual IServiceAdapter getService(System.String marker)
			{
				IServiceAdapter serviceAdapter = (IServiceAdapter) markerToServiceMap.get(marker);
				// An unknown marker throws instead of returning null.
				if (serviceAdapter == null)
				{
					throw new OrbException("CORE_SERVICE_NOT_FOUND", marker);
				}
				return serviceAdapter;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual Sequence getServiceEvents()
			{
				Array serviceEvents = new Array();
				ForwardIterator forwardIterator = markerToServiceMap.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					System.String marker = (System.String) pair.first;
					IServiceAdapter service = (IServiceAdapter) pair.second;
					// Only public services become ADD_SERVICE events, each already stamped with
					// this Orb's end point in its travel log.
					if (service.getPublic())
					{
						OrbEvent orbEvent = new OrbEvent(OrbEvent.TYPE_ADD_SERVICE, peerEndPoint, hostnameUrl, flags, orb, marker, service, null);
						orbEvent.addUrlToTravelLog(owner.selfPeerEndPoint);
						serviceEvents.add(orbEvent);
					}
					forwardIterator.advance();
				}
				return serviceEvents;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual Sequence getServices()
			{
				Array services = new Array();
				ForwardIterator forwardIterator = markerToServiceMap.start();
				while (!forwardIterator.atEnd())
				{
					Pair pair = (Pair) forwardIterator.get();
					services.add(pair.second);
					forwardIterator.advance();
				}
				return services;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public virtual bool removeService(System.String marker)
			{
				return (markerToServiceMap.remove(marker) != null)?(true):(false);
			}
		}
		
		private class ClientConfigurationParameters
		{
			/// <summary>
			/// Immutable snapshot of client settings; connectInternal replaces the whole object
			/// when it pins the protocol.
			/// </summary>
			public readonly int flags;
			public readonly System.String contactUrl;
			public readonly System.String domainUrl;
			public readonly sbyte[] quickSecret;
			public readonly int connectTimeout;
			public readonly System.String proxyUserName;
			public readonly System.String proxyPassword;
			
			public ClientConfigurationParameters(int flags, System.String contactUrl, System.String domainUrl, sbyte[] quickSecret, int connectTimeout, System.String proxyUserName, System.String proxyPassword)
			{
				this.flags = flags;
				this.contactUrl = contactUrl;
				this.domainUrl = domainUrl;
				this.quickSecret = quickSecret;
				this.connectTimeout = connectTimeout;
				this.proxyUserName = proxyUserName;
				this.proxyPassword = proxyPassword;
			}
		}
		
		public class NarrowFunction : com.fenvovio.jgl.UnaryFunction
		{
			private Orb owner;

			public virtual System.Object execute(System.Object item)
			{
				// Items that are not IRemote pass through unchanged; IRemote items go through
				// Orb.narrow.
				return (!(item is IRemote))?item:owner.narrow((IRemote) item);
			}

			public NarrowFunction(Orb owner)
			{
				this.owner = owner;
			}
		}
		
		public class BackgroundConnectRunnable : java.lang.Runnable
		{
			private Orb owner;

			public virtual void  run()
			{
				try
				{
					// Without an available network the attempt is skipped quietly, and a later
					// clock tick may try again.
					if (NetworkMonitor.getSingleton().isNetworkAvailable())
					{
						owner.connectInternal();
					}
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					
					// The failure event type depends on whether the last disconnect was abnormal.
					// A WorkOfflineException with reason 0 also stops further automatic attempts.
					int type = (!owner.connectState.getWasDisconnectedAbnormally())?OrbEvent.TYPE_CONNECT_FAILURE:OrbEvent.TYPE_RECONNECT_FAILURE;
					OrbEvent ev = new OrbEvent(type, owner.selfPeerEndPoint, owner.selfHostnameUrl, owner.flags, owner, null, null, throwable);
					owner.eventPublisher.fireEvent(ev);
					
					if (throwable is WorkOfflineException)
					{
						WorkOfflineException t = (WorkOfflineException) throwable;
						if (t.reason == 0)
						{
							owner.connectState.setIsAutoConnectEnabled(false);
						}
					}
				}
				finally
				{
					// Clearing the flag also restarts the 15-second wait, so the next background
					// attempt comes at least 15 seconds after this one ends.
					owner.connectState.setIsAttemptingBackgroundConnect(false);
				}
			}

			public BackgroundConnectRunnable(Orb owner)
			{
				this.owner = owner;
			}
		}
		
		public class ForegroundConnectRunnable : java.lang.Runnable
		{
			private Orb owner;

			public virtual void  run()
			{
				try
				{
					// Exceptions are swallowed here; a failure stays recorded in connectState,
					// whose isDone rethrows it.
					owner.connectInternal();
				}
				catch (System.Exception)
				{
				}
			}

			public ForegroundConnectRunnable(Orb owner)
			{
				this.owner = owner;
			}
		}
		
		public class ObserverPeerPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			private Orb owner;
			public readonly PeerEndPoint closedPeerEndPoint;

			public virtual bool execute(System.Object item)
			{
				IRemoteObserver remoteObserver = (IRemoteObserver) item;
				// Matches only Proxy observers whose end point is the closed peer; local observers
				// are never removed.
				int shouldDelete = ((remoteObserver is Proxy) && (owner.getPeerEndPointOfObject(remoteObserver).Equals(closedPeerEndPoint)))?1:0;
				return (shouldDelete != 0);
			}

			public ObserverPeerPredicate(Orb owner, PeerEndPoint closedPeerEndPoint)
			{
				this.owner = owner;
				this.closedPeerEndPoint = closedPeerEndPoint;
			}
		}
	}
}
