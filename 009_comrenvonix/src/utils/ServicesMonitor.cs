using System;

namespace com.renvonix.utils
{
	/// <summary>A monitorable service class to inform registered listeners of RenvonixORB environmental services and their properties.
	/// @see ServicesEvent
	/// @see MonitorExtendedQueryInfo
	/// @see MonitorUpdate
	/// The foundation client uses this class to discover and continuously monitor service data in RenvonixORB services.
	/// The FeatureManager, for example, uses this class to determine which services are FeatureConsumers.
	/// Query this monitor to discover initial service data or request updated service information. Request the sequential service changes to
	/// keep a track of the service changes, for example, to build a tree view of current services.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/utils/IMonitorable;com/renvonix/net/IRemoteObserver;com/renvonix/net/IOrbEventSubscriber;")]
	sealed public partial class ServicesMonitor : IMonitorable, com.renvonix.net.IRemoteObserver, com.renvonix.net.IOrbEventSubscriber
	{
        /// <summary>
        /// Key under which this monitor's events are stored in a MonitorUpdate and looked up in
        /// MonitorExtendedQueryInfo; query and getIdentifier must agree on it.
        /// </summary>
        public const System.String IDENTIFIER = "ServicesMonitor";
        private const System.String SERVICE_PROPERTY = "Services";			// Service Tag/PropertyTree name		
        private const int MAX_QUEUED_CHANGES = 100;

        /// <summary>
        /// Holds ServicesEvent entries in push order. A snapshot clears it first, so after a
        /// snapshot the queue starts with that snapshot and only changes follow it.
        /// </summary>
        private readonly com.fenvovio.jgl.Queue eventQueue;
        private PropertyTree servicesPropertyTree;
        /// <summary>
        /// Sequence stamped on each new event; it is set from query and update, never incremented
        /// here.
        /// </summary>
        private long sequence;

        #region handling of renvonix orb events

        /// <summary>
        /// ORB reset and host add/remove rebuild or edit the tree under the monitor lock, while
        /// service additions only register this observer and request properties.
        /// </summary>
        public void onOrbEvent(com.renvonix.net.OrbEvent orbEvent)
        {
            switch (orbEvent.type)
            {
                case com.renvonix.net.OrbEvent.TYPE_MODE_CHANGE:
                {
                    // Rebuilding the tree and queuing its copy under one lock keeps another ORB
                    // event from changing the tree in between.
                    lock (this) {
                        initializePropertyTree();
                        // A reset replaces every queued change with a single snapshot, because
                        // changes recorded against the old tree no longer apply.
                        addEvent((PropertyTree) servicesPropertyTree.MemberwiseClone());
                    }
                    break;
                }
                case com.renvonix.net.OrbEvent.TYPE_URL_CONNECT:
                {
                    lock (this) {
                        try
                        {
                            System.String originHostnameUrl = orbEvent.originHostnameUrl;
                            PropertyTree hostTree = servicesPropertyTree.getSubTree(originHostnameUrl);
                            // The host subtree is added only when it is missing, so a repeated
                            // HOST_ADDED for the same host creates no duplicate.
                            if (hostTree == null)
                            {
                                servicesPropertyTree.addSubtree(originHostnameUrl, originHostnameUrl);
                            }
                    
                            // Uh-oh, coarse method used (subtree doesn't always exist before requesting its changes limit)! - works fine
                            PropertyTreeChanges propertyTreeChanges = servicesPropertyTree.getPropertyTreeChanges();
                            // Any exception from the tree is reported through ApplicationContext
                            // and ends the event; no event is queued for it.
                            addEvent(propertyTreeChanges);
                        }
                        catch (System.Exception exception)
                        {
                            ApplicationContext.advise("ServicesMonitor.onOrbEvent: " + exception);
                        }
                    }
                    break;
                }
                case com.renvonix.net.OrbEvent.TYPE_URL_DISCONNECT:
                    lock (this) {
                        try
                        {
                            System.String removedHost = orbEvent.originHostnameUrl;
                            // A failure here skips queuing the change event and is only reported.
                            servicesPropertyTree.removeSubTree(removedHost);
                    
                            // Uh-oh, coarse method used (subtree doesn't always exist before requesting its changes limit)! - works fine
                            PropertyTreeChanges propertyTreeChanges = servicesPropertyTree.getPropertyTreeChanges();
                            addEvent(propertyTreeChanges);
                        }
                        catch (System.Exception exception)
                        {
                            ApplicationContext.advise("ServicesMonitor.onOrbEvent: " + exception);
                        }
                    }
                    break;
				case com.renvonix.net.OrbEvent.TYPE_ADD_SERVICE:
                {
                    // No lock is taken here; the adapter calls back into this observer once its
                    // properties arrive.
                    com.renvonix.net.IServiceAdapter serviceAdapter = orbEvent.service;
                    serviceAdapter.addObserver(this);
                    requestServiceProperties(serviceAdapter);
                    break;
                }
            }
        }
        #endregion

		#region implementation of IMonitorable
		/// <summary> Retrieves this class's identifier in order to differentiate this monitor from other monitors when using them to query and poll their data.
        /// @return The identifier for a service monitor.       
        /// </summary>
        public System.String getIdentifier()
        {
            return IDENTIFIER;
        }
        /// <summary>
        /// Query the service monitor service data. In this case service data consists of running services and their properties.
        /// The service monitor matches the information for the data snapshot monitor query - in addition, based on the data the 
        /// service monitor has compiled. In this class's implementation, queue events are the data collected.
        /// As long as this class continues to accept service event requests, it queues them and organizes them under the service
        /// monitor's identifier and gives that queue of events to the MonitorUpdate.
        /// </summary>
        public void query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended)
        {
            // Check for flag notifying us of a query request for initial snap shot
            System.Object snapshotRequest = (extended != null) ? extended.getData(IDENTIFIER) : null;
            // Only a java.lang.Boolean true counts as a snapshot request; null extended info, a
            // missing entry or any other type means changes only.
            bool isInitialServicesData = (snapshotRequest is java.lang.Boolean && ((java.lang.Boolean) snapshotRequest).booleanValue());
            
            com.fenvovio.jgl.Array events = new com.fenvovio.jgl.Array();
            lock (eventQueue)
            {			
                // Construct query data properly for two use cases: request for snapshot vs. request for sequential changes
				java.util.Enumeration enumerator = eventQueue.elements();
				while (enumerator.hasMoreElements())
				{
					ServicesEvent servicesEvent = (ServicesEvent) enumerator.nextElement();
                    // A snapshot request returns every queued event. Otherwise only events newer
                    // than lastSequence are returned; with lastSequence 5, events at 5 are skipped
                    // and events at 6 are returned.
                    if (isInitialServicesData || servicesEvent.sequence > lastSequence)
                    {
                        events.add(servicesEvent);
                    }
				}
                // The caller's newSequence stamps the events queued after this query, so its next
                // query can pass it as lastSequence.
                sequence = newSequence;
            }
            // An empty Array is still set when nothing matched, so the caller always gets a
            // collection under IDENTIFIER.
            update.setData(IDENTIFIER, events);
        }
        /// <summary> Updates this service monitor's sequence number. In this implementation, events can be received but don't return information
        /// until the UI requests updates.
        /// </summary>
        /// <param name="sequence">The sequence number to set </param>
        /// <summary>
        /// Starts the monitor at the sequence given: builds the tree from the Orb's hosts and
        /// services, queues it as the first snapshot and listens for further Orb events.
        /// </summary>
        public void initialize(long sequence)
        {
            lock (eventQueue)
            {
                this.sequence = sequence;
            }
            lock (this)
            {
                initializePropertyTree();
                addEvent((PropertyTree) servicesPropertyTree.MemberwiseClone());
            }
            com.renvonix.net.Orb.getSingleton().subscribeToEvents(this, -1, null);
        }

        /// <summary>
        /// A service reports its properties as a ServiceEvent: all of them as a copy of its tree
        /// (notifyAllMonitoredProperties), which replaces the service's subtree under its host, or
        /// the changes to its tree, which are made again in that subtree (the service's tree key);
        /// either is queued as a change.
        /// </summary>
        public void update(com.renvonix.net.IRemoteObservable observable, System.Object argument)
        {
            if (!(argument is com.renvonix.net.ServiceEvent))
            {
                return;
            }
            com.renvonix.net.ServiceEvent serviceEvent = (com.renvonix.net.ServiceEvent) argument;
            lock (this)
            {
                try
                {
                    System.String host = serviceEvent.getServiceHostnameUrl();
                    PropertyTree hostTree = servicesPropertyTree.getSubTree(host);
                    if (hostTree == null)
                    {
                        hostTree = servicesPropertyTree.addSubtree(host, host);
                    }
                    if (serviceEvent.getServiceEventArgument() is PropertyTree)
                    {
                        PropertyTree serviceTree = (PropertyTree) serviceEvent.getServiceEventArgument();
                        hostTree.removeSubTree(serviceTree.getTreeKey());
                        hostTree.attachSubTree(serviceTree);
                    }
                    else if (serviceEvent.getServiceEventArgument() is PropertyTreeChanges)
                    {
                        PropertyTreeChanges changes = (PropertyTreeChanges) serviceEvent.getServiceEventArgument();
                        hostTree.getSubTree(changes.treeKey).applyPropertyTreeChanges(changes);
                    }
                    addEvent(servicesPropertyTree.getPropertyTreeChanges());
                }
                catch (System.Exception exception)
                {
                    ApplicationContext.advise("ServicesMonitor.update: " + exception);
                }
            }
        }

        /// <summary>
        /// Asks the service to send all its monitored properties, which come back through update.
        /// </summary>
        private void requestServiceProperties(com.renvonix.net.IServiceAdapter serviceAdapter)
        {
            serviceAdapter.notifyAllMonitoredProperties();
        }

        public void update(long sequence)
        {
            lock (eventQueue)
            {
                this.sequence = sequence;
            }
        }
        #endregion

        #region private class helpers
        /// <summary>
        /// Adding a snapshot drops every earlier event, since a full tree supersedes them.
        /// </summary>
        private void addEvent(PropertyTree propertyTree)
        {
            lock (eventQueue)
            {
                eventQueue.clear();
                eventQueue.push(new ServicesEvent(sequence, propertyTree)); // trigger a snapshot
            }
        }
        
        private void addEvent(PropertyTreeChanges propertyTreeChanges)
        {
            lock (eventQueue)
            {
                // Once 100 changes are queued, the queue collapses into one snapshot of the
                // current tree instead of growing further.
                if (eventQueue.size() >= MAX_QUEUED_CHANGES)
                {// request can either be a snapshot or a change - for simplicity, treat as snapshot
                    // This nests a lock on eventQueue inside the one already held; C# monitors are
                    // reentrant, so it does not deadlock.
                    addEvent((PropertyTree) servicesPropertyTree.MemberwiseClone());
                }
                else
                {
                    eventQueue.push(new ServicesEvent(sequence, propertyTreeChanges));
                }
            }
        }

        /// <summary>
        /// Starts a new tree, adds a subtree for every known peer host, then asks every known
        /// service for its properties.
        /// </summary>
        private void initializePropertyTree()
        {
            servicesPropertyTree = new PropertyTree(SERVICE_PROPERTY, SERVICE_PROPERTY, PropertyTree.TYPE_APPLICATIONS);
                
            com.fenvovio.jgl.Sequence peerHosts = com.renvonix.net.Orb.getSingleton().getAllPeerHostNames();
            com.fenvovio.jgl.ForwardIterator it = peerHosts.start();
			while (!it.atEnd())
			{						
				System.String host = (System.String)it.get();
                servicesPropertyTree.addSubtree(host, host); // brute force - bad for performance!
				it.advance();
			}

            com.fenvovio.jgl.Sequence serviceAdapters = com.renvonix.net.Orb.getSingleton().getAllServices();
            com.fenvovio.jgl.ForwardIterator adapterIt = serviceAdapters.start();
            while (!adapterIt.atEnd())
            {				
                com.renvonix.net.IServiceAdapter serviceAdapter = (com.renvonix.net.IServiceAdapter) adapterIt.get();
                // Properties arrive later through the observer callbacks, so the tree here holds
                // host entries only.
                requestServiceProperties(serviceAdapter);
				adapterIt.advance();
			}
        }
        #endregion

        public ServicesMonitor()
        {
            eventQueue = new com.fenvovio.jgl.Queue();
            // The tree starts with no hosts until an ORB_RESET fills it.
            servicesPropertyTree = new PropertyTree(SERVICE_PROPERTY, SERVICE_PROPERTY, PropertyTree.TYPE_APPLICATIONS);
        }
	}
}
