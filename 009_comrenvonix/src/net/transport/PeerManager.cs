/*
 * Tracks the peers this node talks to, split into domain-server peers and client peers keyed by
 * end point, and works out routes to domains that are reachable only through a neighbouring domain
 * server. Neighbours report the domains they reach through importForeignDomains; each report is
 * stored on that neighbour's entry, and the route map is rebuilt to keep the shortest distance per
 * destination. exportForeignDomains builds the list this node offers in return. When a peer ends,
 * either directly or because its route vanished, client subscriptions are checked and pending
 * termination notifications are collected, then handed to observers as one batch through
 * noteChanges.
 */
using System.Runtime.CompilerServices;

using com.renvonix.net.core;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.net.transport {
	/// <summary>
	/// Runs in one of two modes chosen by the constructor: with a null localDomainPeer, this
	/// process is the domain server; otherwise every remote peer is reached through
	/// localDomainPeer. Only the first mode rebuilds routes when a domain peer is added or removed.
	/// </summary>
	public sealed class PeerManager : NetSubComponent {
		/// <summary>
		/// In server mode this comes from the context; in client mode it is the local domain peer's
		/// end point. Reports naming it are dropped on import, and its isDomainServer result gates
		/// termination handling.
		/// </summary>
		public readonly PeerEndPoint localDomainPeerEndPoint;
		public readonly Peer localDomainPeer;
		/// <summary>
		/// Keyed by PeerEndPoint, holding ClientPeerEntry values; each entry also carries that
		/// client's termination subscriptions.
		/// </summary>
		private readonly HashMap clientPeerEntryMap;
		/// <summary>
		/// Direct neighbour domain servers keyed by PeerEndPoint; each DomainPeerEntry holds the
		/// foreign domains that neighbour last reported.
		/// </summary>
		private readonly HashMap domainPeerEntryMap;
		/// <summary>
		/// Destination domain end point mapped to the ForeignDomain object with the smallest
		/// distance, taken from a neighbour's list. It never holds a direct neighbour, because the
		/// build step skips those.
		/// </summary>
		private readonly HashMap routeViaDomainMap;
		/// <summary>
		/// Pending notifications, at most one per target end point, accumulated during an operation
		/// and emptied by flushTerminationNotifications.
		/// </summary>
		private readonly HashSet peerTerminationNotificationSet;
		/// <summary>
		/// Set once by onTerminated and never cleared; while set, adding or removing a domain peer
		/// no longer rebuilds the route map.
		/// </summary>
		private bool isTerminating;

		/// <summary>
		/// Server-mode constructor: localDomainPeer stays null, so getClosestDomainPeer resolves
		/// targets through the maps.
		/// </summary>
		public PeerManager( NetContext context, IExtendedObserver observer ) : base( context ) {
			clientPeerEntryMap = new HashMap( );
			domainPeerEntryMap = new HashMap( );
			routeViaDomainMap = new HashMap( );
			peerTerminationNotificationSet = new HashSet( );
			localDomainPeerEndPoint = context.getLocalPeerEndPoint( ).getDomainPeerEndPoint( );
			localDomainPeer = null; // we are the localDomainPeer!
			addObserver( observer );
		}
		/// <summary>
		/// Client-mode constructor: localDomainPeer must be non-null, since its end point is read
		/// here.
		/// </summary>
		public PeerManager( NetContext context, Peer localDomainPeer, IExtendedObserver observer ) : base( context ) {
			clientPeerEntryMap = new HashMap( );
			domainPeerEntryMap = new HashMap( );
			routeViaDomainMap = new HashMap( );
			peerTerminationNotificationSet = new HashSet( );
			localDomainPeerEndPoint = localDomainPeer.peerEndPoint;
			this.localDomainPeer = localDomainPeer;
			addObserver( observer );
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public override void getProperties( PropertyTree propertyTree ) {
			// Adds four subtrees, one each for the local domain peer, domain entries, client
			// entries and routes. The caller holds the instance lock while the maps are walked.
			PropertyTree localProperties = propertyTree.addSubtree(
			    PropertyTree.getKeyForObject( localDomainPeerEndPoint ),
			    "Local Domain Peer" );
			// The local subtree is only filled in client mode.
			if(localDomainPeer != null) localDomainPeer.getProperties( localProperties );
			PropertyTree domainPeerEntryMapProperties = propertyTree.addSubtree(
			    PropertyTree.getKeyForObject( domainPeerEntryMap ),
			    "Domain Peer Entries" );
			Applying.forEach( domainPeerEntryMap,
			    new DomainPeerPropertiesFunction( domainPeerEntryMapProperties ) );
			PropertyTree clientPeerEntryMapProperties = propertyTree.addSubtree(
			    PropertyTree.getKeyForObject( clientPeerEntryMap ),
			    "Client Peer Entries" );
			Applying.forEach( clientPeerEntryMap,
			    new ClientPeerPropertiesFunction( clientPeerEntryMapProperties ) );
			PropertyTree routeViaDomainMapProperties = propertyTree.addSubtree(
			    PropertyTree.getKeyForObject( routeViaDomainMap ),
			    "Route Via Domains" );
			Applying.forEach( routeViaDomainMap,
			    new RouteViaDomainPropertiesFunction( routeViaDomainMapProperties ) );
		}
		public override string ToString( ) {
			return getShortClassName( com.ms.vjsharp.lang.ObjectImpl.getClass( this ) ) +
			    ": localDomainPeerEndPoint=" + localDomainPeerEndPoint;
		}
		//====================================
		// Normal operation methods
		//====================================
		[MethodImpl( MethodImplOptions.Synchronized )]
		public ForeignDomain[] exportForeignDomains( ) {
			// The result is built from routes learned through neighbours, with each direct
			// neighbour laid over at distance 0. Example: route map {C at 2} with neighbours A and
			// B gives A:0, B:0, C:2.
			HashMap domainMap = (HashMap)routeViaDomainMap.MemberwiseClone( );
			Applying.forEach( domainPeerEntryMap,
			    new DirectDomainExportFunction( domainMap ) );
			int size = domainMap.size( );
			ForeignDomain[] foreignDomains = new ForeignDomain[ size ];
			java.util.Enumeration keys = domainMap.elements( );
			// Fills the array from the map's values, in enumeration order; the size was read
			// before the map was walked.
			for(int n = 0; keys.hasMoreElements( ); n++)
				foreignDomains[ n ] = (ForeignDomain)keys.nextElement( );
			return foreignDomains;
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public Sequence getAllDomainPeers( ) {
			Array peerArray = new Array( );
			Applying.forEach( domainPeerEntryMap,
			    new DomainPeerCollectFunction( peerArray ) );
			return peerArray;
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public Sequence getAllNonLocalDomainPeers( ) {
			// Collects domain peers first, then client peers, into one new array; localDomainPeer
			// is not included.
			Array peerArray = new Array( );
			Applying.forEach( domainPeerEntryMap,
			    new DomainPeerCollectFunction( peerArray ) );
			Applying.forEach( clientPeerEntryMap,
			    new ClientPeerCollectFunction( peerArray ) );
			return peerArray;
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public Peer getClosestDomainPeer( PeerEndPoint peerEndPoint ) {
			// In client mode every target resolves to the local domain peer, whatever its end
			// point.
			Peer peer = localDomainPeer;
			if(peer == null) {
				// In server mode the target is reduced to its domain's end point, and a direct
				// peer for that domain wins over a route.
				PeerEndPoint domainPeerEndPoint = peerEndPoint.getDomainPeerEndPoint( );
				peer = getPeer( domainPeerEndPoint );
				if(peer == null) {
					ForeignDomain route = (ForeignDomain)routeViaDomainMap.get( domainPeerEndPoint );
					// Falls back to the neighbour whose report holds the routed entry; the result
					// is null when the domain is unknown.
					if(route != null) peer = getRouteViaPeer( route );
				}
			}
			return peer;
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public Peer getPeer( PeerEndPoint peerEndPoint ) {
			Peer peer = null;
			// Lookup order is the local domain peer, then domain servers, then clients; the result
			// is null when none match.
			if(localDomainPeer != null && peerEndPoint.Equals( localDomainPeer.peerEndPoint ))
				peer = localDomainPeer;
			else {
				DomainPeerEntry domainPeerEntry;
				domainPeerEntry = (DomainPeerEntry)domainPeerEntryMap.get( peerEndPoint );
				if(domainPeerEntry != null) {
					peer = domainPeerEntry.peer;
				} else {
					ClientPeerEntry clientPeerEntry;
					clientPeerEntry = (ClientPeerEntry)clientPeerEntryMap.get( peerEndPoint );
					if(clientPeerEntry != null) {
						peer = clientPeerEntry.peer;
					}
				}
			}
			return peer;
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public void importForeignDomains( PeerEndPoint fromDomainPeerEndPoint,
		    ForeignDomain[] peerForeignDomains ) {
			// Reports from an end point that is not a registered domain neighbour are ignored
			// entirely, with no rebuild or flush.
			DomainPeerEntry domainPeerEntry = (DomainPeerEntry)domainPeerEntryMap.get( fromDomainPeerEndPoint );
			if(domainPeerEntry != null) {
				Array foreignDomains = new Array( );
				for(int n = 0;n < peerForeignDomains.Length;n++) {
					ForeignDomain foreignDomain = peerForeignDomains[ n ];
					// Entries naming this node's own domain are dropped, so no route back to
					// ourselves through a neighbour is ever stored.
					if(!foreignDomain.domainPeerEndPoint.Equals( localDomainPeerEndPoint )) {
						// Adds one hop for the step to the reporting neighbour. Example: a
						// neighbour that lists D at distance 0 (its own direct link) gives D at 1
						// here.
						foreignDomains.add( new ForeignDomain(
						    foreignDomain.domainPeerEndPoint, foreignDomain.distance + 1 ) );
					}
				}
				// The stored list replaces the previous report. The rebuild that follows can queue
				// terminations for destinations that dropped out, and the flush delivers them.
				domainPeerEntry.setForeignDomains( foreignDomains );
				rebuildRouteViaDomainMap( );
				flushTerminationNotifications( );
			}
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public void reportPeerTermination( PeerEndPoint targetPeerEndPoint ) {
			// Removing first lets a domain-peer removal rebuild routes, and lets notifications it
			// queues be delivered in the same flush as this one.
			removePeer( targetPeerEndPoint );
			notePeerTermination( targetPeerEndPoint );
			flushTerminationNotifications( );
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public void putPeer( Peer peer ) {
			// The end point alone decides which map receives the peer.
			if(peer.peerEndPoint.isDomainServer( )) {
				// A replacing entry starts with no foreign domains, so routes through this
				// neighbour disappear until its next import.
				domainPeerEntryMap.put( peer.peerEndPoint, new DomainPeerEntry( peer ) );
				// we rebuild the route via domain map if and only if we a remote domain server
				if(localDomainPeer == null && !isTerminating) {
					rebuildRouteViaDomainMap( );
				}
			} else {
				ClientPeerEntry _;
				_ = (ClientPeerEntry)clientPeerEntryMap.get( peer.peerEndPoint );
				// A duplicate is only logged; the new entry still replaces the old one, and the
				// old one's subscriptions are lost.
				if(_ != null) {
					java.lang.System.@out.println(
					    "PeerManager.putPeer: ERROR, a peer was already registered for " +
					    peer.peerEndPoint );
				}
				clientPeerEntryMap.put( peer.peerEndPoint, new ClientPeerEntry( this, peer ) );
			}
		}
		[MethodImpl( MethodImplOptions.Synchronized )]
		public void subscribeToPeerTermination(
		    PeerEndPoint subscriberPeerEndPoint,
		    PeerEndPoint targetPeerEndPoint,
		    bool isSubscribing ) {
			// Subscriptions only count for registered client subscribers; any other subscriber is
			// silently ignored.
			ClientPeerEntry clientPeerEntry = (ClientPeerEntry)clientPeerEntryMap.get(
			    subscriberPeerEndPoint );
			if(clientPeerEntry != null) {
				clientPeerEntry.subscribeToPeerTermination( targetPeerEndPoint, isSubscribing );
			}
		}
		public override void onTerminated( TerminatedEvent @event ) {
			// The check and set happen under the lock, so only the first call goes on to terminate
			// peers.
			lock (this) {
				if(isTerminating) return;
				isTerminating = true;
			}
			// The peers are terminated after the lock is released, iterating over what
			// copyElements returns rather than over the maps. Clients go first, then domain peers,
			// then the local domain peer.
			foreach(ClientPeerEntry clientPeerEntry in copyElements( clientPeerEntryMap ))
				clientPeerEntry.peer.terminate( @event.reason, @event.exception );
			foreach(DomainPeerEntry domainPeerEntry in copyElements( domainPeerEntryMap ))
				domainPeerEntry.peer.terminate( @event.reason, @event.exception );
			if(localDomainPeer != null) localDomainPeer.terminate( @event.reason, @event.exception );
		}
		private void addPeerTerminationNotification( PeerEndPoint targetPeerEndPoint,
		    PeerEndPoint subscriberPeerEndPoint ) {
			// Looks up the pending notification for this target in the set; a missing one is
			// created, so each target gets one notification.
			PeerTerminationNotification notification =
			    (PeerTerminationNotification)peerTerminationNotificationSet.get( targetPeerEndPoint );
			if(notification == null) {
				notification = new PeerTerminationNotification( targetPeerEndPoint );
				peerTerminationNotificationSet.put( notification );
			}
			// A null subscriber only makes sure the target's notification exists, without naming
			// anyone who asked.
			if(subscriberPeerEndPoint != null) {
				notification.addSubscriberPeerEndPoint( subscriberPeerEndPoint );
			}
		}
		private void flushTerminationNotifications( ) {
			// Snapshots the set and clears it before calling noteChanges, so the set is already
			// empty when observers run. It is also called when nothing is pending, which passes a
			// zero-length array.
			int size = peerTerminationNotificationSet.size( );
			PeerTerminationNotification[] notifications = new PeerTerminationNotification[ size ];
			java.util.Enumeration elements = peerTerminationNotificationSet.elements( );
			for(int n = 0; elements.hasMoreElements( ); n++)
				notifications[ n ] = (PeerTerminationNotification)elements.nextElement( );
			peerTerminationNotificationSet.clear( );
			noteChanges( notifications, 1 );
		}
		private void notePeerTermination( PeerEndPoint targetPeerEndPoint ) {
			// A client's termination is only acted on when this node is a domain server; a domain
			// server's termination is acted on in both modes. Example: in client mode, another
			// client ending produces nothing.
			if(targetPeerEndPoint.isDomainServer( ) || localDomainPeerEndPoint.isDomainServer( )) {
				addPeerTerminationNotification( targetPeerEndPoint, null );
				Applying.forEach( clientPeerEntryMap,
				    new ClientPeerTerminationFunction( targetPeerEndPoint ) );
			}
		}
		/// <summary>
		/// Clears the route map and rebuilds it from the foreign domains each neighbour domain last
		/// reported. Any destination still in the old copy afterwards that is not a direct neighbour
		/// is no longer reachable and is reported as terminated.
		/// </summary>
		private void rebuildRouteViaDomainMap( ) {
			// A copy is needed because the build step removes each destination it reaches again,
			// so only lost or now directly connected destinations are left in it.
			HashMap formerRouteViaDomainMap = (HashMap)routeViaDomainMap.MemberwiseClone( );
			// Cleared before rebuilding so each destination is re-evaluated from the current
			// neighbour reports alone.
			routeViaDomainMap.clear( );
			Applying.forEach( domainPeerEntryMap,
			    new RouteViaDomainBuildFunction( this, formerRouteViaDomainMap ) );
			// Example: old map {A at 2, B at 3}; the neighbours now report only A. A is put and
			// removed from the copy, and B is left over and reported as terminated.
			java.util.Enumeration keys = formerRouteViaDomainMap.keys( );
			while(keys.hasMoreElements( )) {
				PeerEndPoint peerEndPoint = (PeerEndPoint)keys.nextElement( );
				// Leftovers that are now direct neighbours are still reachable, so they are
				// skipped.
				if(domainPeerEntryMap.get( peerEndPoint ) == null) {
					notePeerTermination( peerEndPoint );
				}
			}
		}
		private Peer getRouteViaPeer( ForeignDomain route ) {
			// Linear scan that matches on object identity, which works because the route map
			// stores the very ForeignDomain objects from the neighbour lists. The first neighbour
			// holding it wins, and the result is null if none do.
			java.util.Enumeration entries = domainPeerEntryMap.elements( );
			while(entries.hasMoreElements( )) {
				DomainPeerEntry domainPeerEntry = (DomainPeerEntry)entries.nextElement( );
				Array foreignDomains = domainPeerEntry.getForeignDomains( );
				for(int i = 0;i < foreignDomains.size( );i++) {
					if(foreignDomains.at( i ) == route) return domainPeerEntry.peer;
				}
			}
			return null;
		}
		private void removePeer( PeerEndPoint peerEndPoint ) {
			// A removed domain peer triggers a rebuild under the same conditions as putPeer.
			// Otherwise the end point is removed from the client map, which does nothing if it is
			// absent.
			DomainPeerEntry domainPeerEntry = (DomainPeerEntry)domainPeerEntryMap.remove( peerEndPoint );
			if(domainPeerEntry != null) {
				if(localDomainPeer == null && !isTerminating) {
					rebuildRouteViaDomainMap( );
				}
			} else {
				clientPeerEntryMap.remove( peerEndPoint );
			}
		}
		/// <summary>
		/// One registered client, together with the end points it wants termination notices for.
		/// </summary>
		private class ClientPeerEntry {
			/// <summary>
			/// Keyed by a target's domainProcessEndPoint, holding the HashSet of subscribed target
			/// end points under that key.
			/// </summary>
			readonly HashMap terminationSubscriptionMap;
			public readonly Peer peer;
			private readonly PeerManager peerManager;
			public ClientPeerEntry( PeerManager peerManager, Peer peer ) {
				this.peerManager = peerManager;
				terminationSubscriptionMap = new HashMap( );
				this.peer = peer;
			}
			public override string ToString( ) {
				return "ClientPeerEntry: " + peer.peerEndPoint;
			}
			public void getProperties( PropertyTree propertyTree ) {
				PropertyTree peerProperties = propertyTree.addSubtree(
				    PropertyTree.getKeyForObject( peer ),
				    "Peer" );
				peer.getProperties( peerProperties );
			}
			public void notePeerTermination( PeerEndPoint targetPeerEndPoint ) {
				// When a domain server ends, the whole set under its domainProcessEndPoint is
				// removed, and each end point in it gets a notification naming this client.
				if(targetPeerEndPoint.isDomainServer( )) {
					HashSet processPeerEndPointSet = (HashSet)terminationSubscriptionMap.remove(
					    targetPeerEndPoint.domainProcessEndPoint );
					if(processPeerEndPointSet != null) {
						java.util.Enumeration peerEndPoints = processPeerEndPointSet.elements( );
						while(peerEndPoints.hasMoreElements( )) {
							PeerEndPoint peerEndPoint = (PeerEndPoint)peerEndPoints.nextElement( );
							peerManager.addPeerTerminationNotification( peerEndPoint, this.peer.peerEndPoint );
						}
					}
				} else {
					HashSet processPeerEndPointSet = (HashSet)terminationSubscriptionMap.get(
					    targetPeerEndPoint.domainProcessEndPoint );
					if(processPeerEndPointSet != null) {
						// remove returns how many were removed, so 1 means this client had
						// subscribed to the target. An emptied set is dropped so the map holds no
						// empty sets.
						int n = processPeerEndPointSet.remove( targetPeerEndPoint );
						if(n == 1) {
							peerManager.addPeerTerminationNotification( targetPeerEndPoint, this.peer.peerEndPoint );
						}
						if(processPeerEndPointSet.isEmpty( )) {
							terminationSubscriptionMap.remove( targetPeerEndPoint.domainProcessEndPoint );
						}
					}
				}
			}
			public void subscribeToPeerTermination( PeerEndPoint targetPeerEndPoint,
			    bool isSubscribing ) {
				// Subscribing creates the set on demand. Unsubscribing removes the end point and
				// drops the set once it is empty; an unknown target does nothing.
				HashSet set = (HashSet)terminationSubscriptionMap.get(
				    targetPeerEndPoint.domainProcessEndPoint );
				if(isSubscribing) {
					if(set == null) {
						set = new HashSet( );
						terminationSubscriptionMap.put( targetPeerEndPoint.domainProcessEndPoint, set );
					}
					set.put( targetPeerEndPoint );
				} else {
					if(set != null) {
						set.remove( targetPeerEndPoint );
						if(set.isEmpty( )) {
							terminationSubscriptionMap.remove( targetPeerEndPoint.domainProcessEndPoint );
						}
					}
				}
			}
		}
		/// <summary>
		/// One direct neighbour domain server and the foreign domains it last reported, with
		/// distances already increased by one.
		/// </summary>
		private class DomainPeerEntry {
			public readonly Peer peer;
			Array foreignDomains; // ForeignDomains
			public DomainPeerEntry( Peer peer ) {
				this.peer = peer;
			}
			public override string ToString( ) {
				return "DomainPeerEntry: " + peer.peerEndPoint;
			}
			public void getProperties( PropertyTree propertyTree ) {
				PropertyTree peerProperties = propertyTree.addSubtree(
				    PropertyTree.getKeyForObject( peer ),
				    "Peer" );
				peer.getProperties( peerProperties );
				Array domainPeerEntryForeignDomains = getForeignDomains( );
				PropertyTree foreignDomainsTree = peerProperties.addSubtree(
				    PropertyTree.getKeyForObject( domainPeerEntryForeignDomains ),
				    "Foreign Domains" );
				for(int i = 0;i < domainPeerEntryForeignDomains.size( );i++) {
					ForeignDomain foreignDomain = (ForeignDomain)(domainPeerEntryForeignDomains.at( i ));
					foreignDomainsTree.addSubtree( PropertyTree.getKeyForObject( foreignDomain ),
					    foreignDomain.ToString( ) );
				}
			}
			public void setForeignDomains( Array foreignDomains ) {
				this.foreignDomains = foreignDomains;
			}
			public Array getForeignDomains( ) {
				// Before the first setForeignDomains this returns a fresh empty Array each call,
				// which is not stored.
				return (foreignDomains != null) ? foreignDomains : new Array( );
			}
		}
		private sealed class DomainPeerPropertiesFunction : UnaryFunction {
			private readonly PropertyTree domainPeerEntryMapProperties;
			public DomainPeerPropertiesFunction( PropertyTree domainPeerEntryMapProperties ) {
				this.domainPeerEntryMapProperties = domainPeerEntryMapProperties;
			}
			/// <summary>
			/// Applying.forEach passes each map entry as a Pair whose second is the entry value;
			/// this one adds a labelled subtree per domain entry.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				DomainPeerEntry domainPeerEntry = (DomainPeerEntry)pair.second;
				PropertyTree domainPeerEntryProperties = domainPeerEntryMapProperties.addSubtree(
				    PropertyTree.getKeyForObject( domainPeerEntry ),
				    domainPeerEntry.ToString( ) );
				domainPeerEntry.getProperties( domainPeerEntryProperties );
				return null;
			}
		}
		private sealed class ClientPeerPropertiesFunction : UnaryFunction {
			private readonly PropertyTree clientPeerEntryMapProperties;
			public ClientPeerPropertiesFunction( PropertyTree clientPeerEntryMapProperties ) {
				this.clientPeerEntryMapProperties = clientPeerEntryMapProperties;
			}
			/// <summary>
			/// Same pattern for client entries, labelled with the entry's ToString.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				ClientPeerEntry clientPeerEntry = (ClientPeerEntry)pair.second;
				PropertyTree clientPeerEntryProperties = clientPeerEntryMapProperties.addSubtree(
				    PropertyTree.getKeyForObject( clientPeerEntry ),
				    clientPeerEntry.ToString( ) );
				clientPeerEntry.getProperties( clientPeerEntryProperties );
				return null;
			}
		}
		private sealed class RouteViaDomainPropertiesFunction : UnaryFunction {
			private readonly PropertyTree routeViaDomainMapProperties;
			public RouteViaDomainPropertiesFunction( PropertyTree routeViaDomainMapProperties ) {
				this.routeViaDomainMapProperties = routeViaDomainMapProperties;
			}
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				// Routes are shown only as the Pair's text, with no nested details.
				routeViaDomainMapProperties.addSubtree(
				    PropertyTree.getKeyForObject( pair ),
				    pair.ToString( ) );
				return null;
			}
		}
		private sealed class DirectDomainExportFunction : UnaryFunction {
			private readonly HashMap domainMap;
			public DirectDomainExportFunction( HashMap domainMap ) {
				this.domainMap = domainMap;
			}
			/// <summary>
			/// Adds each neighbour at distance 0 to the exported map, overwriting any routed entry
			/// with the same key.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				DomainPeerEntry domainPeerEntry = (DomainPeerEntry)pair.second;
				domainMap.put( domainPeerEntry.peer.peerEndPoint,
				    new ForeignDomain( domainPeerEntry.peer.peerEndPoint, 0 ) );
				return null;
			}
		}
		private sealed class DomainPeerCollectFunction : UnaryFunction {
			private readonly Array peerArray;
			public DomainPeerCollectFunction( Array peerArray ) {
				this.peerArray = peerArray;
			}
			/// <summary>
			/// Adds the neighbour's Peer to the shared array supplied by the caller.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				DomainPeerEntry domainPeerEntry = (DomainPeerEntry)pair.second;
				peerArray.add( domainPeerEntry.peer );
				return null;
			}
		}
		private sealed class ClientPeerCollectFunction : UnaryFunction {
			private readonly Array peerArray;
			public ClientPeerCollectFunction( Array peerArray ) {
				this.peerArray = peerArray;
			}
			/// <summary>
			/// Adds each client's Peer to the same array, after the domain peers.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				ClientPeerEntry clientPeerEntry = (ClientPeerEntry)pair.second;
				peerArray.add( clientPeerEntry.peer );
				return null;
			}
		}
		private sealed class ClientPeerTerminationFunction : UnaryFunction {
			private readonly PeerEndPoint targetPeerEndPoint;
			public ClientPeerTerminationFunction( PeerEndPoint targetPeerEndPoint ) {
				this.targetPeerEndPoint = targetPeerEndPoint;
			}
			/// <summary>
			/// Lets each client entry queue notifications for subscriptions hit by the target's
			/// termination.
			/// </summary>
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				ClientPeerEntry clientPeerEntry = (ClientPeerEntry)pair.second;
				clientPeerEntry.notePeerTermination( targetPeerEndPoint );
				return null;
			}
		}
		/// <summary>
		/// Run once per neighbour during a rebuild; it reads and updates the route map being
		/// rebuilt.
		/// </summary>
		private sealed class RouteViaDomainBuildFunction : UnaryFunction {
			private readonly PeerManager peerManager;
			private readonly HashMap formerRouteViaDomainMap;
			public RouteViaDomainBuildFunction( PeerManager peerManager, HashMap formerRouteViaDomainMap ) {
				this.peerManager = peerManager;
				this.formerRouteViaDomainMap = formerRouteViaDomainMap;
			}
			public object execute( object @object ) {
				Pair pair = (Pair)@object;
				DomainPeerEntry domainPeerEntry = (DomainPeerEntry)pair.second;
				Array foreignDomains = domainPeerEntry.getForeignDomains( );
				for(int i = 0;i < foreignDomains.size( );i++) {
					ForeignDomain foreignDomain = (ForeignDomain)foreignDomains.at( i );
					ForeignDomain knownRoute = (ForeignDomain)peerManager.routeViaDomainMap.get(
					    foreignDomain.domainPeerEndPoint );
					// Destinations that are direct neighbours are never stored as routes.
					if(peerManager.domainPeerEntryMap.get( foreignDomain.domainPeerEndPoint ) == null) {
						// Only a strictly shorter distance replaces the current pick, so ties keep
						// whichever neighbour the map enumerated first. Example: X reports D at 3,
						// then Y reports D at 2, so Y's entry is kept. Each put also removes the
						// destination from the former copy, marking it still reachable.
						if(knownRoute == null || foreignDomain.distance < knownRoute.distance) {
							peerManager.routeViaDomainMap.put( foreignDomain.domainPeerEndPoint, foreignDomain );
							formerRouteViaDomainMap.remove( foreignDomain.domainPeerEndPoint );
						}
					}
				}
				return null;
			}
		}
	}
}
