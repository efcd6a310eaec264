/*
 * Routes messages and requests between this process and remote peers, acting either as a domain
 * server that relays traffic or as a client whose traffic goes through one local domain peer. The
 * constructor builds the pipe acceptor and connector lists, starts up to two Servers, creates the
 * PeerManager (connecting to the domain first on clients), registers a Connection for the local
 * end point and subscribes to the clock. Events from Servers, Peers, Connections, the clock and
 * the PeerManager reach the private on... handlers through the nested connector classes wired up
 * by registerEventConnectors. Work on one end point is serialized by a Synchronizer from
 * synchronizerFactory, write-locked to create or remove peers and connections and read-locked for
 * lookups. Broadcasts between domain servers carry a breadcrumb Guid, and breadcrumbMap remembers
 * each one for 300000 ms so a flooded message is forwarded once per server instead of looping.
 */
namespace com.renvonix.net.transport {
    
    
    public sealed class Transport : com.renvonix.net.core.NetSubComponent {
        
        /// <summary>
        /// Interval handed to context.clock.addObserver in the constructor; each clock event runs
        /// onClockClockEvent, which expires idle client-to-client peers and old breadcrumbs.
        /// </summary>
        private const long CLOCK_INTERVAL = 60000L;
        
        /// <summary>
        /// One acceptor list is shared by both Servers, so server and server2 accept the same two
        /// pipe kinds.
        /// </summary>
        private readonly Pipe.IAcceptor[] serverPipeAcceptors;
        
        /// <summary>
        /// The four connector lists differ only in membership and order. connectClientToDomain
        /// picks one by controlFlags, while connectClientToClient and connectDomainToDomain always
        /// use the stream-only list.
        /// </summary>
        private readonly Pipe.IConnector[] pipeConnectorsStreamFirst;
        
        private readonly Pipe.IConnector[] pipeConnectorsHttpFirst;
        
        private readonly Pipe.IConnector[] pipeConnectorsStreamOnly;
        
        private readonly Pipe.IConnector[] pipeConnectorsHttpOnly;
        
        /// <summary>
        /// Null when the matching server socket passed to the constructor is null; every use checks
        /// for null, and block, enable and version settings are applied to server and server2
        /// alike.
        /// </summary>
        private readonly Server server;
        
        private readonly Server server2;
        
        /// <summary>
        /// Holds the Peer objects by end point and, on clients, the local domain peer. It is still
        /// null while connectClientToDomain runs inside the constructor, and onTerminated checks
        /// for null because the constructor can fail before it is assigned.
        /// </summary>
        private readonly PeerManager peerManager;
        
        /// <summary>
        /// Maps a domain ProcessEndPoint to the secret bytes set by enableDomainConnections;
        /// connectDomainToDomain reads it when opening a peer to another domain.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap domainSecretMap;
        
        /// <summary>
        /// Keyed by the IpAddress from getSafeIpAddress, so all end points at one address share one
        /// PeerInfo. getPeerInfo fills it lazily under a lock on the map itself.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap peerInfoMap;
        
        /// <summary>
        /// Maps a PeerEndPoint to its Connection, including the one registered under the local end
        /// point in the constructor; entries are added and removed under that end point's write
        /// lock.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap connectionMap;
        
        /// <summary>
        /// Hands out one Synchronizer per end point. Callers lockWrite to create or remove peers
        /// and connections and lockRead to look them up, always unlocking in finally.
        /// </summary>
        private readonly com.renvonix.utils.SynchronizerFactory synchronizerFactory;
        
        /// <summary>
        /// Maps a breadcrumb Guid to a java.lang.Long expiry time in milliseconds. Every access is
        /// made under lock on the map itself.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap breadcrumbMap;
        
        /// <summary>
        /// Maps a ProcessUrl to the PeerEndPoint it resolved to. The only entry is written by the
        /// constructor on clients, for the domain URL.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap translateMap;
        
        /// <summary>
        /// Set by the first connectClientToDomain, so the first-try protocol is sampled from one
        /// connection only.
        /// </summary>
        private bool haveConnectedToDomain;
        
        /// <summary>
        /// Builds the transport in a fixed order. On a NetException it terminates what was already
        /// built and rethrows. The optional observer is added only after construction succeeds.
        /// </summary>
        public Transport(com.renvonix.net.core.NetContext context, NetServerSocket serverSocket, NetServerSocket serverSocket2, ProcessUrl domainProcessUrl, sbyte[] quickSecret, com.renvonix.utils.IExtendedObserver observer) : 
                base(context) {
            serverPipeAcceptors = new Pipe.IAcceptor[] { HttpPipe.getAcceptor(), StreamPipe.getAcceptor() };
            pipeConnectorsStreamFirst = new Pipe.IConnector[] { StreamPipe.getConnector(), HttpPipe.getConnector() };
            pipeConnectorsHttpFirst = new Pipe.IConnector[] { HttpPipe.getConnector(), StreamPipe.getConnector() };
            pipeConnectorsStreamOnly = new Pipe.IConnector[] { StreamPipe.getConnector() };
            pipeConnectorsHttpOnly = new Pipe.IConnector[] { HttpPipe.getConnector() };
            domainSecretMap = new com.fenvovio.jgl.HashMap();
            peerInfoMap = new com.fenvovio.jgl.HashMap();
            connectionMap = new com.fenvovio.jgl.HashMap();
            synchronizerFactory = new com.renvonix.utils.SynchronizerFactory();
            breadcrumbMap = new com.fenvovio.jgl.HashMap();
            translateMap = new com.fenvovio.jgl.HashMap();
            // Connectors are registered before any Server, Peer or Connection is created, so
            // events those objects raise from then on have a handler.
            registerEventConnectors();
            try {
                // Both servers get the same acceptors and quickSecret and report their events to
                // this transport.
                server = ((serverSocket == null) ? null : 
                    new Server(context, serverSocket, serverPipeAcceptors, quickSecret, this));
                server2 = ((serverSocket2 == null) ? null : 
                    new Server(context, serverSocket2, serverPipeAcceptors, quickSecret, this));
                // A domain server starts with no domain peer of its own; other peers arrive
                // through the servers or through acquirePeerForConnection.
                if ((context.isDomainServer == true)) {
                    peerManager = new PeerManager(context, this);
                }
                else {
                    // With a null end point the secret map is left alone and both servers are only
                    // told to enable domain connections.
                    this.enableDomainConnections(null, true, null);
                    // peerManager is still null here, so connectClientToDomain skips putPeer, and
                    // the peer is handed to the PeerManager constructor on the next line instead.
                    Peer localDomainPeer = connectClientToDomain(domainProcessUrl);
                    peerManager = new PeerManager(context, localDomainPeer, this);
                    // Records which end point the domain URL resolved to, for
                    // translatePeerEndPoint.
                    translateMap.put(domainProcessUrl, localDomainPeer.peerEndPoint);
                }
                // onMessage and onRequestMessage deliver traffic addressed to this process through
                // this Connection, which they find under the local end point.
                Connection localConnection = ConnectionFactory.getSingleton().newConnection(context, this, context.getLocalPeerEndPoint());
                connectionMap.put(localConnection.peerEndPoint, localConnection);
                context.clock.addObserver(this, CLOCK_INTERVAL);
            }
            catch (NetException e) {
                // Releases whatever was built so far before the exception reaches the caller.
                terminate(e);
                throw;
            }
            if ((observer != null)) {
                this.addObserver(observer);
            }
        }
        
        /// <summary>
        /// Returns the existing Connection for the end point or creates one. Lookup and insert
        /// happen under the end point's write lock, so two concurrent callers get the same
        /// Connection.
        /// </summary>
        public Connection acquireConnection(PeerEndPoint peerEndPoint) {
            Connection connection = null;
            bool report = false;
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(peerEndPoint);
            synchronizer.lockWrite();
            try {
                connection = ((Connection)(connectionMap.get(peerEndPoint)));
                if ((connection == null)) {
                    connection = ConnectionFactory.getSingleton().newConnection(context, this, peerEndPoint);
                    connectionMap.put(connection.peerEndPoint, connection);
                    // Only a newly created connection is reported, so the domain is asked to
                    // subscribe once per connection.
                    report = true;
                }
            }
            finally {
                synchronizer.unlock();
            }
            // On clients, for any end point other than the local domain peer, the domain is asked
            // with isSubscribing true to report when that end point terminates. The message is
            // sent after the lock is released.
            if (report && !context.isDomainServer && 
                !peerEndPoint.Equals(peerManager.localDomainPeerEndPoint))
            {
                getLocalDomainPeer().send(
                    new SubscribeToPeerTerminationMessage(
                        context.getLocalPeerEndPoint(), 
                        peerManager.localDomainPeerEndPoint, 
                        peerEndPoint, true));
            }
            return connection;
        }
        
        /// <summary>
        /// Client only: the assert rejects a domain server, and the answer comes from the local
        /// domain peer.
        /// </summary>
        public bool canDomainTransportConnectDirect() {
            com.renvonix.utils.ErrorHandling.assert(!context.isDomainServer, 
                "Transport.canDomainTransportConnectDirect: cannot be called by domain server transport");
            return getLocalDomainPeer().canReverseConnect();
        }
        
        /// <summary>
        /// Does nothing when no peer is known for the end point. When blockInTheFuture is set, the
        /// end point is blocked on both servers before the peer is terminated with the given
        /// reason.
        /// </summary>
        public void closePeerEndPoint(PeerEndPoint peerEndPoint, bool blockInTheFuture, int reason) {
            Peer peer = peerManager.getPeer(peerEndPoint);
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("Transport.closePeerEndPoint: peer = ").append(peer).ToString());
            if ((peer != null)) {
                if (blockInTheFuture) {
                    if ((server != null)) {
                        server.blockPeerEndPoint(peer.peerEndPoint);
                    }
                    if ((server2 != null)) {
                        server2.blockPeerEndPoint(peer.peerEndPoint);
                    }
                }
                peer.terminate(reason, null);
            }
        }
        
        public void enableConnections(bool enable) {
            if ((server != null)) {
                server.enableConnections(enable);
            }
            if ((server2 != null)) {
                server2.enableConnections(enable);
            }
        }
        
        /// <summary>
        /// A secret is stored only when enable is true and secret is non-null; disabling, or
        /// enabling with a null secret, removes any stored one. For example, enable true with a
        /// null secret deletes the entry, but the servers are still told to enable. A null end
        /// point skips the map, and the call is still forwarded to both servers.
        /// </summary>
        public void enableDomainConnections(ProcessEndPoint domainProcessEndPoint, bool enable, sbyte[] secret) {
            if ((domainProcessEndPoint != null)) {
                if ((enable && (secret != null))) {
                    domainSecretMap.put(domainProcessEndPoint, secret);
                }
                else {
                    domainSecretMap.remove(domainProcessEndPoint);
                }
            }
            if ((server != null)) {
                server.enableDomainConnections(domainProcessEndPoint, enable, secret);
            }
            if ((server2 != null)) {
                server2.enableDomainConnections(domainProcessEndPoint, enable, secret);
            }
        }
        
        /// <summary>
        /// Returns null when no peer is known for the end point; otherwise returns that peer's
        /// protocol.
        /// </summary>
        public string getPeerProtocol(PeerEndPoint peerEndPoint) {
            Peer peer = peerManager.getPeer(peerEndPoint);
            return ((peer == null) ? null : peer.getProtocol());
        }
        
        /// <summary>
        /// Adds a "PeerManager" subtree filled by the peer manager and a "Connections" subtree with
        /// one child per connection, labelled by the connection's ToString.
        /// </summary>
        public override void getProperties(com.renvonix.utils.PropertyTree propertyTree) {
            base.getProperties(propertyTree);
            com.renvonix.utils.PropertyTree peerManagerTree = propertyTree.addSubtree(com.renvonix.utils.PropertyTree.getKeyForObject(peerManager), "PeerManager");
            peerManager.getProperties(peerManagerTree);
            com.renvonix.utils.PropertyTree connectionsTree = propertyTree.addSubtree(com.renvonix.utils.PropertyTree.getKeyForObject(connectionMap), "Connections");
            foreach (Connection connection in com.renvonix.net.NetComponent.copyElements(connectionMap)) {
                com.renvonix.utils.PropertyTree connectionTree = connectionsTree.addSubtree(com.renvonix.utils.PropertyTree.getKeyForObject(connection), connection.ToString());
                connection.getProperties(connectionTree);
            }
        }
        
        /// <summary>
        /// Client only, like canDomainTransportConnectDirect; the answer comes from the local
        /// domain peer.
        /// </summary>
        public bool isDomainConnectionOneWay() {
            com.renvonix.utils.ErrorHandling.assert(!context.isDomainServer, 
                "Transport.isDomainConnectionOneWay: cannot be called by domain server transport");
            return getLocalDomainPeer().isOneWayConnection();
        }
        
        public void setClientCodeVersionRange(int[] minimumVersion, int[] maximumVersion) {
            if ((server != null)) {
                server.setClientCodeVersionRange(minimumVersion, maximumVersion);
            }
            if ((server2 != null)) {
                server2.setClientCodeVersionRange(minimumVersion, maximumVersion);
            }
        }
        
        /// <summary>
        /// Produces the short class name, then ": ", then the local peer end point.
        /// </summary>
        public override string ToString() {
            return new java.lang.StringBuffer().append(com.renvonix.net.NetComponent.getShortClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this))).append(": ").append(context.getLocalPeerEndPoint()).ToString();
        }
        
        /// <summary>
        /// Returns null for any URL not recorded; on clients only the domain URL given to the
        /// constructor is recorded.
        /// </summary>
        public PeerEndPoint translatePeerEndPoint(ProcessUrl processUrl) {
            return ((PeerEndPoint)(translateMap.get(processUrl)));
        }
        
        /// <summary>
        /// Gives the connection a peer under the remote end point's write lock. The method returns
        /// at once if the connection already has one, and otherwise reuses a known peer. Without a
        /// known peer, a domain server tries a direct link only to other domain servers and
        /// otherwise uses the closest domain peer. A client tries a direct link only to non-domain
        /// end points and otherwise relays through its local domain peer. For example, a client
        /// asking for a domain server end point skips connectClientToClient and gets the local
        /// domain peer.
        /// </summary>
        public void acquirePeerForConnection(PeerEndPoint remotePeerEndPoint, Connection connection) {
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(remotePeerEndPoint);
            synchronizer.lockWrite();
            try {
                if (connection.hasPeer()) {
                    return;
                }
                Peer peer = peerManager.getPeer(remotePeerEndPoint);
                if ((peer == null)) {
                    if (context.isDomainServer) {
                        try {
                            if (remotePeerEndPoint.isDomainServer()) {
                                peer = connectDomainToDomain(remotePeerEndPoint);
                            }
                        }
                        catch (System.Exception e) {
                            com.renvonix.net.NetComponent.logDebug("Transport", "acquirePeerForConnection", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                        }
                        if ((peer == null)) {
                            peer = peerManager.getClosestDomainPeer(remotePeerEndPoint);
                        }
                    }
                    else {
                        if (!remotePeerEndPoint.isDomainServer()) {
                            peer = connectClientToClient(remotePeerEndPoint);
                        }
                        // connectClientToClient returns null whenever no direct link is made, so
                        // the client falls back to relaying through its domain.
                        if ((peer == null)) {
                            peer = getLocalDomainPeer();
                        }
                    }
                }
                // When no route is found, a NetException is thrown. The finally block still
                // releases the lock.
                if ((peer == null)) {
                    throw new NetException(new java.lang.StringBuffer().append("Connection not available for: ").append(remotePeerEndPoint).ToString(), false);
                }
                // The connection observes the peer so that the peer's events reach it.
                peer.addObserver(connection);
                connection.setPeer(peer);
            }
            finally {
                synchronizer.unlock();
            }
        }
        
        /// <summary>
        /// Detaches from the clock, then terminates both servers, every connection and the peer
        /// manager with the same event.
        /// </summary>
        public override void onTerminated(TerminatedEvent @event) {
            context.clock.deleteObserver(this);
            if ((server != null)) {
                server.terminate(@event);
            }
            if ((server2 != null)) {
                server2.terminate(@event);
            }
            foreach (Connection connection in com.renvonix.net.NetComponent.copyElements(connectionMap)) {
                connection.terminate(@event);
            }
            if ((peerManager != null)) {
                peerManager.terminate(@event);
            }
        }
        
        /// <summary>
        /// dropBreadcrumb returns null for a breadcrumb already seen, and then nothing is sent. A
        /// null argument gets a fresh Guid. The current foreign-domain export goes to every domain
        /// peer except excludePeerEndPoint, and a failure with one peer is logged so the remaining
        /// peers are still sent to.
        /// </summary>
        private void broadcastForeignDomains(PeerEndPoint excludePeerEndPoint, com.renvonix.utils.Guid breadcrumb) {
            breadcrumb = dropBreadcrumb(breadcrumb);
            if ((breadcrumb != null)) {
                ForeignDomain[] exportDomains = peerManager.exportForeignDomains();
                java.util.Enumeration domainPeers = peerManager.getAllDomainPeers().elements();
                while (domainPeers.hasMoreElements()) {
                    Peer peer = ((Peer)(domainPeers.nextElement()));
                    try {
                        if (!peer.peerEndPoint.Equals(excludePeerEndPoint)) {
                            peer.send(new ReportForeignDomainsMessage(context.getLocalPeerEndPoint(), peer.peerEndPoint, exportDomains, breadcrumb));
                        }
                    }
                    catch (System.Exception e) {
                        com.renvonix.net.NetComponent.logDebug("Transport", "broadcastForeignDomains", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                    }
                }
            }
        }
        
        /// <summary>
        /// Has the same breadcrumb and exclusion rules as broadcastForeignDomains, but sends a
        /// PeerTerminatedMessage naming peerEndPoint to each domain peer.
        /// </summary>
        private void broadcastPeerTermination(PeerEndPoint peerEndPoint, PeerEndPoint excludePeerEndPoint, com.renvonix.utils.Guid breadcrumb) {
            breadcrumb = dropBreadcrumb(breadcrumb);
            if ((breadcrumb != null)) {
                java.util.Enumeration domainPeers = peerManager.getAllDomainPeers().elements();
                while (domainPeers.hasMoreElements()) {
                    Peer peer = ((Peer)(domainPeers.nextElement()));
                    try {
                        if (!peer.peerEndPoint.Equals(excludePeerEndPoint)) {
                            peer.send(new PeerTerminatedMessage(context.getLocalPeerEndPoint(), peer.peerEndPoint, peerEndPoint, breadcrumb));
                        }
                    }
                    catch (System.Exception e) {
                        com.renvonix.net.NetComponent.logDebug("Transport", "broadcastPeerTermination", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                    }
                }
            }
        }
        
        /// <summary>
        /// Attempts a direct link only when both this process and the target have non-null process
        /// addresses. PeerInfo connect type 0 asks the local domain, and a suggested type of 1
        /// means try. Type 1 means try and make failure fatal. Any other type skips the attempt.
        /// For example, with type 0 and a suggestion of 2, no peer is built, null is returned and
        /// the caller relays through the domain.
        /// </summary>
        private Peer connectClientToClient(PeerEndPoint peerEndPoint) {
            PeerInfo peerInfo = getPeerInfo(peerEndPoint);
            bool reverseConnect = false;
            bool reverseConnectRequired = false;
            if ((!peerEndPoint.peerProcessEndPoint.isNullAddress() && 
                    !context.getLocalPeerEndPoint().peerProcessEndPoint.isNullAddress()))
            {
                switch (peerInfo.getConnectType()) {
                    case 0:
                        // Blocks on a round trip to the local domain, which answers in
                        // onConnectTypeRequest.
                        ConnectTypeResponse response = ((ConnectTypeResponse)(getLocalDomainPeer().transact(new ConnectTypeRequest(context.getLocalPeerEndPoint(), peerManager.localDomainPeerEndPoint, context.getLocalPeerEndPoint(), peerEndPoint))));
                        reverseConnect = (response.suggestedConnectType == 1);
                        break;
                    case 1:
                        reverseConnectRequired = (reverseConnect = true);
                        break;
                    default:
                        break;
                }
            }
            Peer peer = null;
            if (reverseConnect) {
                try {
                    // The direct peer uses only the stream connector and no secret.
                    peer = new Peer(context, peerEndPoint, peerInfo, pipeConnectorsStreamOnly, 
                        null, this);
                }
                catch (NetException) {
                    // A failed attempt is rethrown only when the PeerInfo made it required;
                    // otherwise null is returned and the caller falls back.
                    if (((peer == null) 
                                && reverseConnectRequired)) {
                        throw;
                    }
                }
            }
            // Only a peer that was actually built is registered.
            if ((peer != null)) {
                peerManager.putPeer(peer);
            }
            return peer;
        }
        
        /// <summary>
        /// Chooses connectors by controlFlags in precedence order: bit 128 gives stream only, then
        /// bit 64 gives HTTP only, then bit 16 or a first-try protocol of HTTP gives HTTP first,
        /// and otherwise stream comes first. For example, flags 192 give stream only because 128 is
        /// tested first, and flags 80 give HTTP only.
        /// </summary>
        private Peer connectClientToDomain(ProcessUrl domainProcessUrl) {
            PeerInfo peerInfo = new PeerInfo();
            Pipe.IConnector[] connectors = null;
            if (((context.controlFlags 
                        & 128) 
                        != 0)) {
                connectors = pipeConnectorsStreamOnly;
            }
            else {
                if (((context.controlFlags 
                            & 64) 
                            != 0)) {
                    connectors = pipeConnectorsHttpOnly;
                }
                else {
                    if ((((context.controlFlags 
                                & 16) 
                                != 0) || 
                            com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(peerInfo.getFirstTryProtocol(), Protocols.HTTP))) {
                        connectors = pipeConnectorsHttpFirst;
                    }
                    else {
                        connectors = pipeConnectorsStreamFirst;
                    }
                }
            }
            Peer peer;
            // The quickSecret of the first server, if there is one, is passed to the domain peer.
            peer = new Peer(context, domainProcessUrl, peerInfo, connectors, ((server == null) ? 
                null : server.quickSecret), this);
            IpAddress ipAddress = peer.peerEndPoint.peerProcessEndPoint.getSafeIpAddress();
            // The PeerInfo is stored under the domain's IP address, replacing any earlier entry
            // for that address.
            peerInfoMap.put(ipAddress, peerInfo);
            if (!haveConnectedToDomain) {
                haveConnectedToDomain = true;
                // Sample to see if HTTP or STREAM works better first
                peerInfo.setFirstTryProtocol(peer.getProtocol());
            }
            // Null during construction; the constructor registers this peer through the
            // PeerManager constructor instead.
            if ((peerManager != null)) {
                peerManager.putPeer(peer);
            }
            return peer;
        }
        
        /// <summary>
        /// The secret is looked up by the remote domain's process end point and is null when none
        /// was enabled. After the new peer is registered, the foreign-domain list is broadcast with
        /// a fresh breadcrumb to every domain peer.
        /// </summary>
        private Peer connectDomainToDomain(PeerEndPoint domainPeerEndPoint) {
            PeerInfo peerInfo = getPeerInfo(domainPeerEndPoint);
            sbyte[] domainSecret = ((sbyte[])(domainSecretMap.get(domainPeerEndPoint.domainProcessEndPoint)));
            Peer peer;
            peer = new Peer(context, domainPeerEndPoint, peerInfo, pipeConnectorsStreamOnly, domainSecret, this);
            peerManager.putPeer(peer);
            broadcastForeignDomains(null, null);
            return peer;
        }
        
        /// <summary>
        /// Returns the breadcrumb to forward, or null if it was already recorded. A null argument
        /// creates a new Guid. Each returned breadcrumb is stored with an expiry of now plus 300000
        /// ms, which is five minutes. For example, Guid G arriving for the first time returns G and
        /// records it, and a second arrival of G within five minutes returns null.
        /// </summary>
        private com.renvonix.utils.Guid dropBreadcrumb(com.renvonix.utils.Guid breadcrumb) {
            com.renvonix.utils.Guid newBreadcrumb = null;
            lock (breadcrumbMap) {
                if ((breadcrumb == null)) {
                    newBreadcrumb = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
                }
                else {
                    if ((breadcrumbMap.get(breadcrumb) == null)) {
                        newBreadcrumb = breadcrumb;
                    }
                }
                if ((newBreadcrumb != null)) {
                    breadcrumbMap.put(newBreadcrumb, new java.lang.Long((java.lang.System.currentTimeMillis() + 300000L)));
                }
            }
            return newBreadcrumb;
        }
        
        /// <summary>
        /// Read-only check in which null counts as new; the broadcast functions called afterwards
        /// record the breadcrumb through dropBreadcrumb.
        /// </summary>
        private bool isNewBreadcrumb(com.renvonix.utils.Guid breadcrumb) {
            lock (breadcrumbMap) {
                return ((breadcrumb == null) || (breadcrumbMap.get(breadcrumb) == null));
            }
        }
        
        /// <summary>
        /// Client only; a domain server has no single domain peer to return.
        /// </summary>
        private Peer getLocalDomainPeer() {
            com.renvonix.utils.ErrorHandling.assert(!context.isDomainServer, 
                "Transport.getLocalDomainPeer: cannot be called by domain server transport");
            return peerManager.localDomainPeer;
        }
        
        /// <summary>
        /// Looks up the PeerInfo for the end point's IP address, creating and storing an empty one
        /// on first use. The lock makes concurrent first callers share one instance.
        /// </summary>
        private PeerInfo getPeerInfo(PeerEndPoint peerEndPoint) {
            lock (peerInfoMap) {
                IpAddress ipAddress = peerEndPoint.peerProcessEndPoint.getSafeIpAddress();
                PeerInfo peerInfo = ((PeerInfo)(peerInfoMap.get(ipAddress)));
                if ((peerInfo == null)) {
                    peerInfo = new PeerInfo();
                    peerInfoMap.put(ipAddress, peerInfo);
                }
                return peerInfo;
            }
        }
        
        /// <summary>
        /// Idle client-to-client peers are expired only on clients, while breadcrumbs are expired
        /// on every transport.
        /// </summary>
        private void onClockClockEvent(NetClock clock, long eventTime) {
            if (!context.isDomainServer) {
                terminateStaleClientToClientPeers();
            }
            removeStaleBreadcrumbs();
        }
        
        /// <summary>
        /// Removes the map entry only if it still points to this same Connection, so a newer
        /// connection for the end point stays. On clients, for end points other than the local one
        /// and the domain peer, it then unsubscribes at the domain (isSubscribing false); this
        /// happens only when the map held an entry for that end point. A
        /// PeerEndPointTerminatedEvent carrying the event's reason is raised in every case.
        /// </summary>
        private void onConnectionTerminatedEvent(Connection connection, TerminatedEvent @event) {
            Connection localConnection = null;
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(connection.peerEndPoint);
            synchronizer.lockWrite();
            try {
                localConnection = ((Connection)(connectionMap.get(connection.peerEndPoint)));
                if ((localConnection == connection)) {
                    connectionMap.remove(connection.peerEndPoint);
                }
            }
            finally {
                synchronizer.unlock();
            }
            try {
                if (((!context.isDomainServer && !connection.peerEndPoint.Equals(context.getLocalPeerEndPoint())) 
                            && (!connection.peerEndPoint.Equals(peerManager.localDomainPeerEndPoint) 
                                && ((localConnection != null) 
                                    && !context.isDomainServer)))) {
                    getLocalDomainPeer().send(new SubscribeToPeerTerminationMessage(context.getLocalPeerEndPoint(), peerManager.localDomainPeerEndPoint, connection.peerEndPoint, false));
                }
            }
            catch (System.Exception e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onConnectionTerminatedEvent", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
            this.noteChanges(new PeerEndPointTerminatedEvent(connection.peerEndPoint, @event.reason), 1);
        }
        
        /// <summary>
        /// Suggests type 1 by default. Flag bit 32 forces type 2; otherwise type 2 is chosen when
        /// the reverse-connect test statuses of the two end points' PeerInfos are 2 and 3 in either
        /// order. For example, statuses (3, 2) give 2 and (3, 3) give 1. The reply goes back on the
        /// asking peer, and failures are only logged.
        /// </summary>
        private void onConnectTypeRequest(Peer peer, ConnectTypeRequest request) {
            try {
                sbyte suggestedConnectType = 1;
                if (((context.controlFlags 
                            & 32) 
                            != 0)) {
                    suggestedConnectType = 2;
                }
                else {
                    sbyte reverseConnectTestStatus1 = getPeerInfo(request.peerEndPoint1).getReverseConnectTestStatus();
                    sbyte reverseConnectTestStatus2 = getPeerInfo(request.peerEndPoint2).getReverseConnectTestStatus();
                    if ((((reverseConnectTestStatus1 == 2) 
                                && (reverseConnectTestStatus2 == 3)) 
                                || ((reverseConnectTestStatus1 == 3) 
                                && (reverseConnectTestStatus2 == 2)))) {
                        suggestedConnectType = 2;
                    }
                }
                peer.send(new ConnectTypeResponse(request, suggestedConnectType));
            }
            catch (System.Exception e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onConnectTypeRequest", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        
        /// <summary>
        /// Messages addressed to this process go to the local Connection. Domain servers also
        /// route: a destination in their own domain goes to the peer registered for it, and any
        /// other destination goes to the closest domain peer. A client never routes. An undelivered
        /// message throws a NetException that the outer catch logs, so the message is dropped
        /// silently.
        /// </summary>
        private void onMessage(Peer peer, com.renvonix.net.core.Message message) {
            try {
                bool delivered = false;
                if (message.destinationPeerEndPoint.Equals(context.getLocalPeerEndPoint())) {
                    Connection connection = null;
                    com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(message.destinationPeerEndPoint);
                    synchronizer.lockRead();
                    try {
                        connection = ((Connection)(connectionMap.get(context.getLocalPeerEndPoint())));
                        if ((connection != null)) {
                            // The local connection is pointed at the peer the message arrived on
                            // before delivery.
                            connection.setPeer(peer);
                        }
                    }
                    finally {
                        synchronizer.unlock();
                    }
                    if ((connection != null)) {
                        connection.deliverMessage(message);
                        delivered = true;
                    }
                }
                else {
                    if (context.isDomainServer) {
                        if (message.destinationPeerEndPoint.domainProcessEndPoint.Equals(peerManager.localDomainPeerEndPoint.domainProcessEndPoint)) {
                            Peer routePeer = null;
                            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(message.destinationPeerEndPoint);
                            synchronizer.lockRead();
                            routePeer = peerManager.getPeer(message.destinationPeerEndPoint);
                            synchronizer.unlock();
                            if ((routePeer != null)) {
                                routePeer.send(message);
                                delivered = true;
                                // Only same-domain routing is counted in the performance counter,
                                // by serialized length.
                                context.performanceCounter.reportRoutedMessage(message.getSerializedLength());
                            }
                        }
                        else {
                            Peer routePeer = peerManager.getClosestDomainPeer(message.destinationPeerEndPoint);
                            if ((routePeer != null)) {
                                routePeer.send(message);
                                delivered = true;
                            }
                        }
                    }
                }
                if ((delivered == false)) {
                    throw new NetException(new java.lang.StringBuffer().append("peer.remotePeerEndPoint=").append(peer.peerEndPoint).append(",").append("Remote peer not found, message lost=").append(message).ToString(), false);
                }
            }
            catch (System.Exception e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onMessage", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        
        /// <summary>
        /// Runs when the peer manager reports terminations. One fresh breadcrumb is shared by every
        /// notification in the batch. For each target, any local connection is terminated; a domain
        /// server also sends a PeerTerminatedMessage to each subscriber it still has a peer for. A
        /// PeerEndPointTerminatedEvent with reason 0 is raised for every target.
        /// </summary>
        private void onPeerTerminationNotifications(PeerTerminationNotification[] peerTerminationNotifications) {
            com.renvonix.utils.Guid breadcrumb = dropBreadcrumb(null);
            for (int i = 0; (i < peerTerminationNotifications.Length); i++) {
                PeerTerminationNotification peerTerminationNotification = peerTerminationNotifications[i];
                Connection localConnection = ((Connection)(connectionMap.get(peerTerminationNotification.targetPeerEndPoint)));
                if ((localConnection != null)) {
                    localConnection.terminate();
                }
                if (context.isDomainServer) {
                    PeerEndPoint[] subscriberPeerEndPoints = peerTerminationNotification.getSubscriberPeerEndPoints();
                    for (int j = 0; (j < subscriberPeerEndPoints.Length); j++) {
                        try {
                            Peer peer = peerManager.getPeer(subscriberPeerEndPoints[j]);
                            if ((peer != null)) {
                                peer.send(new PeerTerminatedMessage(context.getLocalPeerEndPoint(), peer.peerEndPoint, peerTerminationNotification.targetPeerEndPoint, breadcrumb));
                            }
                        }
                        catch (NetException e) {
                            com.renvonix.net.NetComponent.logDebug("Transport", "onPeerTerminationNotifications", e);
                        }
                    }
                }
                this.noteChanges(new PeerEndPointTerminatedEvent(peerTerminationNotification.targetPeerEndPoint, 0), 1);
            }
        }
        
        /// <summary>
        /// Resolves the request the same way onMessage resolves messages, but waits for a response.
        /// Any failure, including a missing destination, becomes an ExceptionResponse, so a reply
        /// is always attempted. Routed same-domain requests count both the request and the response
        /// lengths.
        /// </summary>
        private void onRequestMessage(Peer peer, com.renvonix.net.core.RequestMessage request) {
            com.renvonix.net.core.ResponseMessage response = null;
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(request.destinationPeerEndPoint);
            try {
                if (request.destinationPeerEndPoint.Equals(context.getLocalPeerEndPoint())) {
                    Connection localConnection = null;
                    synchronizer.lockRead();
                    try {
                        localConnection = ((Connection)(connectionMap.get(context.getLocalPeerEndPoint())));
                        if ((localConnection != null)) {
                            localConnection.setPeer(peer);
                        }
                    }
                    finally {
                        synchronizer.unlock();
                    }
                    if ((localConnection == null)) {
                        throw new NetException(new java.lang.StringBuffer().append("Local connection not present for request: destination=").append(request.destinationPeerEndPoint).append(",request=").append(request).ToString(), false);
                    }
                    response = localConnection.deliverRequest(request);
                }
                else {
                    if (context.isDomainServer) {
                        if (request.destinationPeerEndPoint.domainProcessEndPoint.Equals(peerManager.localDomainPeerEndPoint.domainProcessEndPoint)) {
                            synchronizer.lockRead();
                            Peer routePeer = peerManager.getPeer(request.destinationPeerEndPoint);
                            synchronizer.unlock();
                            if ((routePeer != null)) {
                                response = routePeer.transact(request);
                                context.performanceCounter.reportRoutedMessage(request.getSerializedLength());
                                context.performanceCounter.reportRoutedMessage(response.getSerializedLength());
                            }
                        }
                        else {
                            Peer routePeer = peerManager.getClosestDomainPeer(request.destinationPeerEndPoint);
                            if ((routePeer != null)) {
                                response = routePeer.transact(request);
                            }
                        }
                    }
                }
                // A null response means no route matched, for example a client receiving a request
                // for another end point.
                if ((response == null)) {
                    throw new NetException(new java.lang.StringBuffer().append("Destination not found for request: destination=").append(request.destinationPeerEndPoint).append(",request=").append(request).ToString(), false);
                }
            }
            catch (System.Exception e) {
                java.lang.Throwable wrapped = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.logException(wrapped);
                response = new com.renvonix.net.core.ExceptionResponse(request, wrapped);
            }
            // A failure to send the reply is only logged.
            try {
                peer.send(response);
            }
            catch (System.Exception e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onRequestMessage", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        
        /// <summary>
        /// The peer manager is told first. Losing the local domain peer terminates the whole
        /// transport. On a domain server, losing another domain server rebroadcasts the
        /// foreign-domain list, while losing a client blocks that end point on both servers and
        /// broadcasts its termination with a fresh breadcrumb. On clients, losing any other peer
        /// needs nothing more here.
        /// </summary>
        private void onPeerTerminatedEvent(Peer peer, TerminatedEvent @event) {
            peerManager.reportPeerTermination(peer.peerEndPoint);
            if (peer.peerEndPoint.Equals(peerManager.localDomainPeerEndPoint)) {
                terminate(@event);
            }
            else if (context.isDomainServer) {
                if (peer.peerEndPoint.isDomainServer()) {
                    broadcastForeignDomains(null, null);
                }
                else {
                    if ((server != null)) {
                        server.blockPeerEndPoint(peer.peerEndPoint);
                    }
                    if ((server2 != null)) {
                        server2.blockPeerEndPoint(peer.peerEndPoint);
                    }
                    broadcastPeerTermination(peer.peerEndPoint, null, null);
                }
            }
        }
        
        /// <summary>
        /// Acts only on an unseen breadcrumb and forwards it unchanged, so the message spreads
        /// through the domain servers once.
        /// </summary>
        private void onPeerTerminatedMessage(Peer peer, PeerTerminatedMessage message) {
            if (isNewBreadcrumb(message.breadcrumb)) {
                peerManager.reportPeerTermination(message.terminatedPeerEndPoint);
                // Broadcast, but do not send back to source peer
                broadcastPeerTermination(message.terminatedPeerEndPoint, message.sourcePeerEndPoint, message.breadcrumb);
            }
        }
        
        /// <summary>
        /// The imported domains are attributed to the peer the report arrived on, and the report is
        /// forwarded with the same breadcrumb.
        /// </summary>
        private void onReportForeignDomainsMessage(Peer peer, ReportForeignDomainsMessage message) {
            if (isNewBreadcrumb(message.breadcrumb)) {
                peerManager.importForeignDomains(peer.peerEndPoint, message.foreignDomains);
                // Broadcast, but do not send back to source peer
                broadcastForeignDomains(message.sourcePeerEndPoint, message.breadcrumb);
            }
        }
        
        /// <summary>
        /// Runs under the remote end point's write lock. An existing peer takes over the pipe;
        /// otherwise a new Peer is built from the pipe with the shared PeerInfo for its address and
        /// registered. A domain server rebroadcasts its foreign domains when the new peer is a
        /// domain server. The Tracer label marks each stage and is removed in finally. A
        /// NetException is logged; any other exception propagates after the lock is released.
        /// </summary>
        private void onServerAcceptPipe(Server server, Pipe pipe) {
            int originalThreadExtra = com.renvonix.utils.Tracer.setThreadExtra("Transport.onServerAcceptPipe");
            PeerEndPoint remotePeerEndPoint = pipe.getRemotePeerEndPoint();
            Peer peer;
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(remotePeerEndPoint);
            synchronizer.lockWrite();
            try {
                com.renvonix.utils.Tracer.setThreadExtra(originalThreadExtra, "Transport.onServerAcceptPipe:getPeer");
                peer = peerManager.getPeer(remotePeerEndPoint);
                if ((peer != null)) {
                    com.renvonix.utils.Tracer.setThreadExtra(originalThreadExtra, "Transport.onServerAcceptPipe:acceptPipe");
                    peer.acceptPipe(pipe);
                }
                else {
                    com.renvonix.utils.Tracer.setThreadExtra(originalThreadExtra, "Transport.onServerAcceptPipe:Peer");
                    peer = new Peer(context, pipe, getPeerInfo(remotePeerEndPoint), this);
                    peerManager.putPeer(peer);
                    if ((context.isDomainServer 
                                && peer.peerEndPoint.isDomainServer())) {
                        broadcastForeignDomains(null, null);
                    }
                }
                com.renvonix.utils.Tracer.setThreadExtra(originalThreadExtra, "Transport.onServerAcceptPipe:exit");
            }
            catch (NetException e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onServerAcceptPipe", e);
            }
            finally {
                com.renvonix.utils.Tracer.removeThreadExtra(originalThreadExtra);
                synchronizer.unlock();
            }
        }
        
        /// <summary>
        /// Losing either server ends the whole transport.
        /// </summary>
        private void onServerTerminated(Server server, TerminatedEvent @event) {
            this.terminate(@event);
        }
        
        /// <summary>
        /// Records, for the sending peer, whether it wants to be told when the named end point
        /// terminates; false removes the subscription.
        /// </summary>
        private void onSubscribeToPeerTerminationMessage(Peer peer, SubscribeToPeerTerminationMessage message) {
            peerManager.subscribeToPeerTermination(peer.peerEndPoint, message.subscribeToPeerEndPoint, message.isSubscribing);
        }
        
        /// <summary>
        /// Answers a remote request to drop an idle link. It agrees only if this Peer is still the
        /// one registered for its end point and has exactly one observer. On agreement it replies
        /// true, reports the termination and stops observing the peer; otherwise it replies false.
        /// Send failures are logged, and the lock is always released.
        /// </summary>
        private void onTerminatePeerRequest(Peer peer, TerminatePeerRequest request) {
            com.renvonix.utils.Synchronizer synchronizer = synchronizerFactory.getSynchronizer(peer.peerEndPoint);
            synchronizer.lockWrite();
            try {
                if (((peerManager.getPeer(peer.peerEndPoint) == peer) 
                            && (peer.countObservers() == 1))) {
                    peer.send(new TerminatePeerResponse(request, true));
                    peerManager.reportPeerTermination(peer.peerEndPoint);
                    peer.deleteObserver(this);
                }
                else {
                    peer.send(new TerminatePeerResponse(request, false));
                }
            }
            catch (System.Exception e) {
                com.renvonix.net.NetComponent.logDebug("Transport", "onTerminatePeerRequest", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
            finally {
                synchronizer.unlock();
            }
        }
        
        /// <summary>
        /// Stale keys are collected first and removed in a second pass, so the map is not changed
        /// while forEach walks it.
        /// </summary>
        private void removeStaleBreadcrumbs() {
            lock (breadcrumbMap) {
                long currentTime = java.lang.System.currentTimeMillis();
                com.fenvovio.jgl.Array staleBreadcrumbs = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.algorithms.Applying.forEach(breadcrumbMap, new StaleBreadcrumbCollector(this, currentTime, staleBreadcrumbs));
                java.util.Enumeration staleElements = staleBreadcrumbs.elements();
                while (staleElements.hasMoreElements()) {
                    breadcrumbMap.remove(staleElements.nextElement());
                }
            }
        }
        
        /// <summary>
        /// Each event class is bound to the connector that unpacks it and calls the matching
        /// private handler.
        /// </summary>
        private void registerEventConnectors() {
            this.registerEventConnector(java.lang.Class.FromType(typeof(TerminatedEvent)), new TerminatedEventConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(Server.AcceptPipeEvent)), new AcceptPipeEventConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(ConnectTypeRequest)), new ConnectTypeRequestConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(NetClock.ClockEvent)), new ClockEventConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(TerminatePeerRequest)), new TerminatePeerRequestConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(com.renvonix.net.core.Message)), new MessageConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(com.renvonix.net.core.RequestMessage)), new RequestMessageConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(SubscribeToPeerTerminationMessage)), new SubscribeToPeerTerminationMessageConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(PeerTerminatedMessage)), new PeerTerminatedMessageConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(ReportForeignDomainsMessage)), new ReportForeignDomainsMessageConnector(this));
            this.registerEventConnector(java.lang.Class.FromType(typeof(PeerTerminationNotification[])), new PeerTerminationNotificationsConnector(this));
        }
        
        /// <summary>
        /// Reads the time once, so every non-domain peer is judged against the same instant by
        /// StaleClientToClientPeerTerminator.
        /// </summary>
        private void terminateStaleClientToClientPeers() {
            long currentTime = java.lang.System.currentTimeMillis();
            com.renvonix.net.core.NetContext netContext = context;
            com.fenvovio.jgl.algorithms.Applying.forEach(peerManager.getAllNonLocalDomainPeers(), new StaleClientToClientPeerTerminator(this, currentTime, netContext, this));
        }
        
        /// <summary>
        /// Used with forEach over breadcrumbMap. Each element is a Pair whose first member is the
        /// Guid and whose second is its Long expiry.
        /// </summary>
        public class StaleBreadcrumbCollector : com.fenvovio.jgl.UnaryFunction {
            
            private Transport transport;
            
            public readonly long currentTime;
            
            public readonly com.fenvovio.jgl.Array staleBreadcrumbs;
            
            /// <summary>
            /// A key is collected only when currentTime is strictly greater than its expiry. For
            /// example, expiry 1000 and time 1001 collect it, while time 1000 keeps it. Returns
            /// null because forEach ignores the result.
            /// </summary>
            public virtual object execute(object @object) {
                com.fenvovio.jgl.Pair pair = ((com.fenvovio.jgl.Pair)(@object));
                java.lang.Long value = ((java.lang.Long)(pair.second));
                if ((currentTime > value.longValue())) {
                    staleBreadcrumbs.add(pair.first);
                }
                return null;
            }
            
            public StaleBreadcrumbCollector(Transport transport, long currentTime, com.fenvovio.jgl.Array staleBreadcrumbs) {
                this.transport = transport;
                this.currentTime = currentTime;
                this.staleBreadcrumbs = staleBreadcrumbs;
            }
        }
        
        /// <summary>
        /// Dispatches by the source of the event, checked in the order Server, Connection, Peer;
        /// terminations from any other source are ignored.
        /// </summary>
        public class TerminatedEventConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            /// <summary>
            /// A Server termination ends the transport, a Connection termination updates
            /// connectionMap, and a Peer termination goes to onPeerTerminatedEvent.
            /// </summary>
            public virtual void execute(object @event, object observable) {
                TerminatedEvent terminatedEvent = ((TerminatedEvent)(@event));
                if ((observable is Server)) {
                    transport.onServerTerminated(((Server)(observable)), terminatedEvent);
                }
                else {
                    if ((observable is Connection)) {
                        transport.onConnectionTerminatedEvent(((Connection)(observable)), terminatedEvent);
                    }
                    else {
                        if ((observable is Peer)) {
                            transport.onPeerTerminatedEvent(((Peer)(observable)), terminatedEvent);
                        }
                    }
                }
            }
            
            public TerminatedEventConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Only accept events raised by a Server are handled; the accepted pipe is passed on.
        /// </summary>
        public class AcceptPipeEventConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                Server.AcceptPipeEvent acceptPipeEvent = ((Server.AcceptPipeEvent)(@event));
                if ((observable is Server)) {
                    transport.onServerAcceptPipe(((Server)(observable)), acceptPipeEvent.pipe);
                }
            }
            
            public AcceptPipeEventConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Handles connect-type requests only when they arrive from a Peer, which is also where the
        /// reply is sent.
        /// </summary>
        public class ConnectTypeRequestConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                ConnectTypeRequest request = ((ConnectTypeRequest)(@event));
                if ((observable is Peer)) {
                    transport.onConnectTypeRequest(((Peer)(observable)), request);
                }
            }
            
            public ConnectTypeRequestConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// The clock's event time is passed on, though onClockClockEvent reads the time itself
        /// where it needs it.
        /// </summary>
        public class ClockEventConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                if ((observable is NetClock)) {
                    NetClock.ClockEvent clockEvent = ((NetClock.ClockEvent)(@event));
                    transport.onClockClockEvent(((NetClock)(observable)), clockEvent.eventTime);
                }
            }
            
            public ClockEventConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Passes the request on together with the Peer that sent it, which onTerminatePeerRequest
        /// checks and answers.
        /// </summary>
        public class TerminatePeerRequestConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                TerminatePeerRequest request = ((TerminatePeerRequest)(@event));
                if ((observable is Peer)) {
                    transport.onTerminatePeerRequest(((Peer)(observable)), request);
                }
            }
            
            public TerminatePeerRequestConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Routes plain messages from a Peer to onMessage together with the Peer they arrived on.
        /// </summary>
        public class MessageConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                com.renvonix.net.core.Message message = ((com.renvonix.net.core.Message)(@event));
                if ((observable is Peer)) {
                    transport.onMessage(((Peer)(observable)), message);
                }
            }
            
            public MessageConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Routes requests from a Peer to onRequestMessage, which sends the response back on that
        /// Peer.
        /// </summary>
        public class RequestMessageConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                com.renvonix.net.core.RequestMessage request = ((com.renvonix.net.core.RequestMessage)(@event));
                if ((observable is Peer)) {
                    transport.onRequestMessage(((Peer)(observable)), request);
                }
            }
            
            public RequestMessageConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// The sending Peer becomes the subscriber recorded by the peer manager.
        /// </summary>
        public class SubscribeToPeerTerminationMessageConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                SubscribeToPeerTerminationMessage message = ((SubscribeToPeerTerminationMessage)(@event));
                if ((observable is Peer)) {
                    transport.onSubscribeToPeerTerminationMessage(((Peer)(observable)), message);
                }
            }
            
            public SubscribeToPeerTerminationMessageConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Termination broadcasts from other domain servers; breadcrumb handling is done in
        /// onPeerTerminatedMessage.
        /// </summary>
        public class PeerTerminatedMessageConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                PeerTerminatedMessage message = ((PeerTerminatedMessage)(@event));
                if ((observable is Peer)) {
                    transport.onPeerTerminatedMessage(((Peer)(observable)), message);
                }
            }
            
            public PeerTerminatedMessageConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Foreign-domain reports from other domain servers; the reporting Peer is the one the
        /// domains are imported under.
        /// </summary>
        public class ReportForeignDomainsMessageConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                ReportForeignDomainsMessage message = ((ReportForeignDomainsMessage)(@event));
                if ((observable is Peer)) {
                    transport.onReportForeignDomainsMessage(((Peer)(observable)), message);
                }
            }
            
            public ReportForeignDomainsMessageConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Acts only when the array comes from this transport's own peer manager, compared by
        /// reference.
        /// </summary>
        public class PeerTerminationNotificationsConnector : com.renvonix.utils.IRouteConnector {
            
            private Transport transport;
            
            public virtual void execute(object @event, object observable) {
                PeerTerminationNotification[] notifications = ((PeerTerminationNotification[])(@event));
                if ((observable == transport.peerManager)) {
                    transport.onPeerTerminationNotifications(notifications);
                }
            }
            
            public PeerTerminationNotificationsConnector(Transport transport) {
                this.transport = transport;
            }
        }
        
        /// <summary>
        /// Judges each peer under its end point's write lock. Only a reconnector peer with exactly
        /// one observer that has been idle for more than 300000 ms is considered. The remote side
        /// is asked first and answers in its own onTerminatePeerRequest; only a true result reports
        /// the termination and stops observing. A NetException is logged and the peer is left as it
        /// was.
        /// </summary>
        public class StaleClientToClientPeerTerminator : com.fenvovio.jgl.UnaryFunction {
            
            private Transport transport;
            
            public readonly long currentTime;
            
            public readonly com.renvonix.net.core.NetContext netContext;
            
            public readonly Transport observer;
            
            public virtual object execute(object objectPeer) {
                Peer peer = ((Peer)(objectPeer));
                com.renvonix.utils.Synchronizer synchronizer = transport.synchronizerFactory.getSynchronizer(peer.peerEndPoint);
                synchronizer.lockWrite();
                try {
                    // For example, last access 1,000,000 and currentTime 1,300,001 give 300,001,
                    // which is more than 300,000, so the peer is asked; at 1,300,000 it is kept.
                    if (((peer.isReconnector() && (peer.countObservers() == 1)) 
                                && ((this.currentTime - peer.getLastAccessTime()) > 300000L))) {
                        try {
                            // The transaction is sent while the write lock is still held, so no
                            // other work on this end point can run until the reply arrives.
                            TerminatePeerResponse response = ((TerminatePeerResponse)(peer.transact(new TerminatePeerRequest(netContext.getLocalPeerEndPoint(), peer.peerEndPoint))));
                            if (response.result) {
                                transport.peerManager.reportPeerTermination(peer.peerEndPoint);
                                peer.deleteObserver(observer);
                            }
                        }
                        catch (NetException e) {
                            com.renvonix.net.NetComponent.logDebug("Transport", "terminateStaleClientToClientPeers", e);
                        }
                    }
                }
                finally {
                    synchronizer.unlock();
                }
                return null;
            }
            
            public StaleClientToClientPeerTerminator(Transport transport, long currentTime, com.renvonix.net.core.NetContext netContext, Transport observer) {
                this.transport = transport;
                this.currentTime = currentTime;
                this.netContext = netContext;
                this.observer = observer;
            }
        }
    }
}
