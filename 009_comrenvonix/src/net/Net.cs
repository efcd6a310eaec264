/*
 * Builds and runs one networking endpoint from three parts created in a fixed order: a shared
 * NetContext, a Transport over the listening sockets, and a DistributedObjectManager on top of
 * that transport. The two public factories go through createNet, which either binds the given
 * address or tries each address of the local host name in turn, then falls back to an unbound
 * start. Afterwards the public methods only forward to whichever of the three parts owns the work.
 * Termination passes through the parts in the order transport, object manager, context. The same
 * file holds the throttled clock, the base event class and the exception types these parts share.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace com.renvonix.net
{
public sealed class Net : com.renvonix.net.NetComponent
{
    public const System.String TCP = "TCP";
    public const System.String SSL = "SSL";
    public const System.String HTTP = "HTTP";
    public const System.String HTTPS = "HTTPS";
    /// <summary>
    /// Listen backlog used when the instance is a domain server, which the constructor takes to
    /// mean no domain URL was given; CLIENT_BACKLOG covers every other case.
    /// </summary>
    private const int SERVER_BACKLOG = 200;
    private const int CLIENT_BACKLOG = 50;
    /// <summary>
    /// Each PROPERTY_ constant is passed twice to addSubtree in getProperties, once as the key and
    /// once as the label of a part's subtree.
    /// </summary>
    private const System.String PROPERTY_CONTEXT = "Context";
    private const System.String PROPERTY_TRANSPORT = "Transport";
    private const System.String PROPERTY_DOM = "Distributed Object Manager";
    private static bool isSSLInitialized = false;
    /// <summary>
    /// Set from the constructor argument before anything else, so it holds the requested address
    /// even when the constructor later fails.
    /// </summary>
    public readonly ProcessEndPoint bindProcessEndPoint;
    public readonly PeerEndPoint localPeerEndPoint;
    private com.renvonix.net.core.NetContext context;
    private com.renvonix.net.transport.Transport transport;
    private com.renvonix.net.dom.DistributedObjectManager dom;
    /// <summary>
    /// Builds the parts in dependency order: the context needs the contact end point, which needs
    /// the bound socket's port; the transport needs the context and sockets; the object manager
    /// needs the transport. bindProcessEndPoint must be non-null because it is read with no check,
    /// and createNet always passes one. Any failure is turned into a NetException, passed to
    /// terminate and rethrown, so callers never receive a half-built instance.
    /// </summary>
    private Net(com.renvonix.utils.ThreadPool threadPool, ProcessEndPoint bindProcessEndPoint, ProcessEndPoint contactProcessEndPoint, ProcessUrl domainProcessUrl, int flags, sbyte[] quickSecret, int connectTimeout, System.String proxyUserName, System.String proxyPassword, com.renvonix.utils.IStandardStatusHandler connectStatusHandler):base(threadPool) {
        this.bindProcessEndPoint = bindProcessEndPoint;

        try {
            bool useSSL = (flags & 256) != 0;
            bool useHTTP = (flags & 2) != 0;
            if (useSSL) {
                com.renvonix.utils.ApplicationContext.debug("Net.<init>: Net started in secure mode");
            }
            else {
                com.renvonix.utils.ApplicationContext.debug("Net.<init>: Net started in insecure mode");
            }
            // create the server socket and bind it locally
            bool isDomainServer = domainProcessUrl == null;
            // A null domain URL means this instance is the domain server, which gets the larger
            // backlog.
            int backlog = isDomainServer?SERVER_BACKLOG:CLIENT_BACKLOG;
            com.renvonix.net.transport.NetServerSocket serverSocket = null;
            // With the null address no socket is opened at all, so serverSocket stays null and the
            // contact end point below becomes the null end point.
            if (!bindProcessEndPoint.isNullAddress()) {
                serverSocket = useSSL? new com.renvonix.net.transport.NetSecureServerSocket(bindProcessEndPoint.port, backlog, bindProcessEndPoint.getInetAddress(), isDomainServer) : new com.renvonix.net.transport.NetServerSocket(bindProcessEndPoint.port, backlog, bindProcessEndPoint.getInetAddress());
            }

            com.renvonix.net.transport.NetServerSocket insecureServerSocket = null;
            try {
                // A second, plain listener on port 80 is opened only when the main one is SSL on
                // 443, HTTP is enabled and flag bit 8192 is set; failing to open it is logged at
                // debug level and does not stop startup.
                if (useSSL && bindProcessEndPoint.port == 443 && useHTTP && (flags & 8192) != 0) {
                    com.renvonix.net.NetComponent.logAdvisory("Net", "<init>", "Starting second server on port 80");
                    insecureServerSocket = new com.renvonix.net.transport.NetServerSocket(80, backlog, bindProcessEndPoint.getInetAddress());
                }
            }
            catch (System.Exception throwable) {

                java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                com.renvonix.net.NetComponent.logDebug("Net", "<init>", _e);
            }
            // The contact port always comes from the bound socket rather than the request, so a
            // bind on port 0 still advertises the port the system chose; only the address of a
            // given contact end point is kept.
            if (bindProcessEndPoint.isNullAddress()) {
                contactProcessEndPoint = ProcessEndPoint.NULL_PROCESS_END_POINT;
            } else if (contactProcessEndPoint == null) {
                contactProcessEndPoint = new ProcessEndPoint(serverSocket.getInetAddress(), serverSocket.getLocalPort());
            } else {
                contactProcessEndPoint = new ProcessEndPoint(contactProcessEndPoint.getInetAddress(), serverSocket.getLocalPort());
            }
            context = new com.renvonix.net.core.NetContext(threadPool, isDomainServer, contactProcessEndPoint, flags, connectTimeout, proxyUserName, proxyPassword, connectStatusHandler);
            // The status handler is marked active just while the transport and object manager are
            // set up; the finally block clears it whether construction succeeds or throws.
            context.connectStatusHandler.Active = true;
            if (serverSocket != null) {
                serverSocket.setContext(context);
            }
            if (insecureServerSocket != null) {
                insecureServerSocket.setContext(context);
            }
            transport = new com.renvonix.net.transport.Transport(context, serverSocket, insecureServerSocket, domainProcessUrl, quickSecret, this);
            dom = new com.renvonix.net.dom.DistributedObjectManager(context, transport, this);
        }
        catch (System.Exception throwable) {

            java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
            java.lang.Throwable wrappedThrowable = _e;
            // NetExceptions are expected failures and are not logged here; other exception types
            // are logged before being converted by standardException.
            if (!(wrappedThrowable is com.renvonix.net.NetException)) {
                com.renvonix.utils.ApplicationContext.logException(wrappedThrowable);
            }
            NetException netException = com.renvonix.net.NetComponent.standardException(wrappedThrowable);
            terminate(netException);
            throw netException;
        }
        finally {
            if (context != null)
            {
                context.connectStatusHandler.Active = false;
            }
        }

        // Registered only after every part exists, so a terminated event routed through the
        // connector always finds a fully built instance.
        registerEventConnector(java.lang.Class.FromType(typeof(TerminatedEvent)), new TerminatedEventConnector(this));
        localPeerEndPoint = context.getLocalPeerEndPoint();
    }
    /// <summary>
    /// A client has no bind address, so createNet takes its host-address search path, and the
    /// non-null domain URL marks it as not being a domain server.
    /// </summary>
    public static Net createClientNet(com.renvonix.utils.ThreadPool threadPool, ProcessUrl domainProcessUrl, int flags, sbyte[] quickSecret, int connectTimeout, System.String proxyUserName, System.String proxyPassword, com.renvonix.utils.IStandardStatusHandler connectStatusHandler) {
        return createNet(threadPool, null, null, domainProcessUrl, flags, quickSecret, connectTimeout, proxyUserName, proxyPassword, connectStatusHandler);
    }
    /// <summary>
    /// A null domain URL makes this a domain server; it has no connect timeout, proxy credentials
    /// or status handler.
    /// </summary>
    public static Net createServerNet(com.renvonix.utils.ThreadPool threadPool, ProcessEndPoint bindProcessEndPoint, ProcessEndPoint contactProcessEndPoint, int flags, sbyte[] quickSecret) {
        return createNet(threadPool, bindProcessEndPoint, contactProcessEndPoint, null, flags, quickSecret, 0, null, null, null);
    }
    /// <summary>
    /// Picks the unit from the raw value, scales it to a whole number in tenths of that unit, then
    /// puts a decimal point before the last digit. For example 2,500 takes the KBPS key, is scaled
    /// by 0.01 to 25 and becomes "2.5"; the localized string for the key receives that text.
    /// </summary>
    public static System.String formatTransferRate(long rate) {
        System.String unitsKey = "CORE_RATE_BPS";
        double factor = 1;
        if (rate >= 1000000) {
            unitsKey = "CORE_RATE_MBPS";
            factor = 0.00001;
        }
        else if (rate >= 1000) {
            unitsKey = "CORE_RATE_KBPS";
            factor = 0.01;
        }
        rate = com.ms.vjsharp.util.Utilities.doubleToLong(rate * factor);
        System.String rateString = System.Convert.ToString(rate);
        java.lang.StringBuffer sb = new java.lang.StringBuffer();
        // The point goes just before the final digit, so the last digit is always the tenths
        // place.
        for (int i = 0; i < rateString.Length; i++) {
            if (i == rateString.Length - 1) {
                sb.append('.');
            }
            sb.append(rateString[i]);
        }
        return com.renvonix.executive.locale.LString.getLocalizedString(unitsKey, sb);
    }
    public void bindObject(com.renvonix.net.IRemote @object, System.String marker) {
        dom.bindObject(@object, marker);
    }
    public void closePeerEndPoint(PeerEndPoint peerEndPoint, bool blockForTheFuture, int reason) {
        transport.closePeerEndPoint(peerEndPoint, blockForTheFuture, reason);
    }
    public void enableConnections(bool enable) {
        transport.enableConnections(enable);
    }
    public void enableDomainConnections(ProcessEndPoint domainProcessEndPoint, bool enable, sbyte[] secret) {
        transport.enableDomainConnections(domainProcessEndPoint, enable, secret);
    }
    /// <summary>
    /// The clock lives in the shared context, so every part of this instance receives its ticks
    /// from the same NetClock.
    /// </summary>
    public NetClock getClock() {
        return context.clock;
    }
    public System.String getPeerProtocol(PeerEndPoint peerEndPoint) {
        return transport.getPeerProtocol(peerEndPoint);
    }
    public PeerEndPoint getLocalPeerEndPoint() {
        return context.getLocalPeerEndPoint();
    }
    public long getPeerEffectiveTransferRate(PeerEndPoint peerEndPoint) {
        // The rate is looked up by the peer's process end point, so peers that share one process
        // end point share one rate.
        return context.performanceCounter.getConnectionEffectiveTransferRate(peerEndPoint.peerProcessEndPoint);
    }
    public PerformanceCounter getPerformanceCounter() {
        // Gives callers the MemberwiseClone result of the context's counter rather than the
        // context's own field.
        return (PerformanceCounter)context.performanceCounter.MemberwiseClone();
    }
    /// <summary>
    /// Each of the three parts fills its own subtree, under the Context, Transport and Distributed
    /// Object Manager keys.
    /// </summary>
    public override void  getProperties(com.renvonix.utils.PropertyTree propertyTree) {
        com.renvonix.utils.PropertyTree contextSubtree = propertyTree.addSubtree(PROPERTY_CONTEXT, PROPERTY_CONTEXT);
        context.getProperties(contextSubtree);
        com.renvonix.utils.PropertyTree transportSubtree = propertyTree.addSubtree(PROPERTY_TRANSPORT, PROPERTY_TRANSPORT);
        transport.getProperties(transportSubtree);
        com.renvonix.utils.PropertyTree domSubtree = propertyTree.addSubtree(PROPERTY_DOM, PROPERTY_DOM);
        dom.getProperties(domSubtree);
    }
    public void invokeOneWay(com.renvonix.net.IRemote @object, System.String methodName, java.lang.Class[] argumentClasses, System.Object[] arguments) {
        dom.invokeOneWay(@object, methodName, argumentClasses, arguments);
    }
    public com.renvonix.net.IRemote lookupObject(PeerEndPoint peerEndPoint, System.String marker) {
        return dom.getObjectForMarker(peerEndPoint, marker);
    }
    public void moveObjectLocal(com.renvonix.net.IRemote @object) {
        dom.moveObjectLocal(@object);
    }
    public com.renvonix.net.IRemote narrowObject(com.renvonix.net.IRemote @object) {
        return dom.narrowObject(@object);
    }
    public void setClientCodeVersionRange(int[] minimumVersion, int[] maximumVersion) {
        transport.setClientCodeVersionRange(minimumVersion, maximumVersion);
    }
    /// <summary>
    /// These setters attach caller-owned counters to the shared performance counter, each to one
    /// category of received, sent or routed traffic.
    /// </summary>
    public void setClientClientReceivedByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientClientReceivedByteCounter(counter);
    }
    public void setClientClientReceivedMessageCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientClientReceivedMessageCounter(counter);
    }
    public void setClientServerReceivedByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientServerReceivedByteCounter(counter);
    }
    public void setClientServerReceivedMessageCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientServerReceivedMessageCounter(counter);
    }
    public void setClientClientSentByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientClientSentByteCounter(counter);
    }
    public void setClientClientSentMessageCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientClientSentMessageCounter(counter);
    }
    public void setClientServerSentByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientServerSentByteCounter(counter);
    }
    public void setClientServerSentMessageCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setClientServerSentMessageCounter(counter);
    }
    public void setRawReceivedByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setRawReceivedByteCounter(counter);
    }
    public void setRawSentByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setRawSentByteCounter(counter);
    }
    public void setRoutedByteCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setRoutedByteCounter(counter);
    }
    public void setRoutedMessageCounter(com.renvonix.utils.Counter counter) {
        context.performanceCounter.setRoutedMessageCounter(counter);
    }
    /// <summary>
    /// Shows the short class name and the current local peer end point, read from the context on
    /// every call.
    /// </summary>
    public override System.String ToString() {
        return new java.lang.StringBuffer().append(com.renvonix.net.NetComponent.getShortClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this))).append(": ").append(context.getLocalPeerEndPoint()).ToString();
    }
    public PeerEndPoint translatePeerEndPoint(ProcessUrl processUrl) {
        return transport.translatePeerEndPoint(processUrl);
    }
    public void unbindObject(System.String marker) {
        dom.unbindObject(marker);
    }
    /// <summary>
    /// Stops the transport first, then the object manager, then the context. The null checks matter
    /// if termination arrives from the constructor's failure path, where only some parts may exist.
    /// </summary>
    public override void  onTerminated(TerminatedEvent @event) {
        if (transport != null) {
            transport.terminate(@event);
        }
        if (dom != null) {
            dom.terminate(@event);
        }
        if (context != null) {
            context.terminate(@event);
        }
    }
    /// <summary>
    /// Starts one instance directly when a real bind address is given. Otherwise it resolves every
    /// address of the host name and starts one instance per address, keeping the first success; a
    /// client with more addresses left switches at once to a candidate whose domain link is one-way
    /// or direct. If no address works, it starts without binding. Rejected and cancelled
    /// connections end the search at once; other errors are kept so that the last one can be
    /// rethrown if everything fails.
    /// </summary>
    private static Net createNet(com.renvonix.utils.ThreadPool threadPool, ProcessEndPoint bindProcessEndPoint, ProcessEndPoint contactProcessEndPoint, ProcessUrl domainProcessUrl, int flags, sbyte[] quickSecret, int connectTimeout, System.String proxyUserName, System.String proxyPassword, com.renvonix.utils.IStandardStatusHandler connectStatusHandler) {
        try {
            Net result = null;
            if (bindProcessEndPoint != null && !bindProcessEndPoint.isNullAddress()) {
                result = new Net(threadPool, bindProcessEndPoint, contactProcessEndPoint, domainProcessUrl, flags, quickSecret, connectTimeout, proxyUserName, proxyPassword, connectStatusHandler);
            }
            else {
                System.String hostname = com.renvonix.os.OSAdapter.getSingleton().getHostname();
                // Starts empty, so if both name lookups fail the loop does nothing and only the
                // unbound attempt below runs.
                java.net.InetAddress[] inetAddresses = new java.net.InetAddress[0];

                try
                {
                    inetAddresses = java.net.InetAddress.getAllByName(hostname);
                }
                catch (java.net.UnknownHostException) {
                    try {
                        com.renvonix.utils.ApplicationContext.advise("Get addresses for name " + hostname + " failed, trying ComputerName from registry");
                        // Fallback for a host name that does not resolve: the computer name is
                        // read from the local machine registry and resolved instead. Any error
                        // here is logged and the address list stays empty.
                        Microsoft.Win32.RegistryKey computerNameKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("system\\currentControlSet\\Control\\ComputerName\\ComputerName");
                        hostname = (System.String) computerNameKey.GetValue("ComputerName");
                        inetAddresses = java.net.InetAddress.getAllByName(hostname);
                    }
                    catch (System.Exception throwable) {
                        java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                        com.renvonix.utils.ApplicationContext.logException(_e);
                    }
                }
                // Every candidate reuses the requested port, or 0 when no end point was given.
                int originalPort = bindProcessEndPoint != null?bindProcessEndPoint.port:0;
                java.lang.Throwable previousThrowable = null;
                for (int index = 0; index < inetAddresses.Length; index++) {
                    // Checked before each address so that shutdown stops the search; the exception
                    // goes to the outer catch and is converted like any other failure.
                    if (com.renvonix.utils.ApplicationContext.isTerminating()) {
                        throw new com.renvonix.utils.ApplicationTerminatedException();
                    }
                    try {
                        bindProcessEndPoint = new ProcessEndPoint(inetAddresses[index].getAddress(), originalPort);
                        com.renvonix.net.NetComponent.logAdvisory("Net", "createNet", new java.lang.StringBuffer().append("Attempting Net startup on ").append(bindProcessEndPoint).ToString());
                        // The bind end point is also passed as the contact end point, so the
                        // instance advertises the exact address it bound.
                        Net candidateNet = new Net(threadPool, bindProcessEndPoint, bindProcessEndPoint, domainProcessUrl, flags, quickSecret, connectTimeout, proxyUserName, proxyPassword, connectStatusHandler);
                        // The early pick applies only to clients and never to the last address.
                        // For example, with three addresses where the first starts but its domain
                        // link is neither one-way nor direct, it is kept; if the second qualifies,
                        // the first is terminated and the second is returned.
                        if (!candidateNet.context.isDomainServer && index + 1 < inetAddresses.Length) {
                            if (candidateNet.transport.isDomainConnectionOneWay() || candidateNet.transport.canDomainTransportConnectDirect()) {
                                if (result != null) {
                                    result.terminate();
                                }
                                result = candidateNet;
                                break;
                            }
                        }
                        // The first candidate that starts is kept, and any later one that does not
                        // qualify is terminated, so a domain server starts on each address but
                        // keeps only the first.
                        if (result == null) {
                            result = candidateNet;
                        }
                        else {
                            candidateNet.terminate();
                        }
                    }
                    catch (com.renvonix.net.ConnectionRejectedException) {
                        // A rejection or cancellation would recur on every address, so both end
                        // the search instead of trying the next one.
                        throw;
                    }
                    catch (com.renvonix.net.NetCancelledException) {
                        throw;
                    }
                    catch (System.Exception throwable) {
                        java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                        // Only the latest error is kept, and it is the one thrown when no start
                        // succeeds.
                        previousThrowable = _e;
                    }
                }
                if (result == null) {
                    try {
                        com.renvonix.net.NetComponent.logAdvisory("Net", "createNet", "Attempting Net startup without bind.");
                        // Last resort: an instance with no listening socket, which can still make
                        // outgoing connections through the transport.
                        result = new Net(threadPool, ProcessEndPoint.NULL_PROCESS_END_POINT, ProcessEndPoint.NULL_PROCESS_END_POINT, domainProcessUrl, flags, quickSecret, connectTimeout, proxyUserName, proxyPassword, connectStatusHandler);
                    }
                    catch (com.renvonix.net.ConnectionRejectedException) {
                        throw;
                    }
                    catch (com.renvonix.net.NetCancelledException) {
                        throw;
                    }
                    catch (System.Exception throwable) {
                        java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                        previousThrowable = _e;
                    }
                }
                if (result == null) {
                    // Non-null here, because reaching this point means the unbound attempt failed
                    // and recorded its error.
                    throw previousThrowable;
                }
            }
            return result;
        }
        catch (System.Exception throwable) {
            java.lang.Throwable _e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
            java.lang.Throwable cause = _e;
            // As in the constructor, NetExceptions pass through unlogged, and every failure is
            // converted to the standard NetException form.
            if (!(cause is com.renvonix.net.NetException)) {
                com.renvonix.utils.ApplicationContext.logException(cause);
            }
            throw com.renvonix.net.NetComponent.standardException(cause);
        }
    }
    /// <summary>
    /// Routes a TerminatedEvent from the event system to the owning Net's terminate, so that
    /// instance shuts down with the event as its cause.
    /// </summary>
    public class TerminatedEventConnector : com.renvonix.utils.IRouteConnector {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private Net net;
        public virtual void  execute(System.Object @event, System.Object observable) {
            TerminatedEvent terminatedEvent = (TerminatedEvent) @event;
            net.terminate(terminatedEvent);
        }
        public TerminatedEventConnector(Net net) {
        this.net = net;
        if (net == null)
            com.ms.vjsharp.lang.ObjectImpl.getClass(net);
        }
        public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
/// <summary>
/// Thrown for a user cancellation; createNet rethrows it at once rather than trying another
/// address.
/// </summary>
public class NetCancelledException:NetException {
    public NetCancelledException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID) {
    }
    /// <summary>
    /// Uses the CORE_USER_CANCELLED resource ID as its message.
    /// </summary>
    public NetCancelledException():this("CORE_USER_CANCELLED", true) {
    }
}
/// <summary>
/// Listens to the application's clock15 and passes each tick to its own observers, each wrapped in
/// a ClockObserver that lets a tick through only once its interval has passed. Observers register
/// with an interval through addObserver; terminate unhooks the clock from clock15.
/// </summary>
public sealed class NetClock:com.renvonix.utils.ExtendedObservable, com.renvonix.utils.IExtendedObserver {
    private readonly com.renvonix.utils.ThreadPool threadPool;
    /// <summary> maps Observer to ClockObserver</summary>
    private readonly com.fenvovio.jgl.HashMap observerToClockObserverMap;
    public NetClock(com.renvonix.utils.ThreadPool threadPool):base(threadPool, 2) {
        observerToClockObserverMap = new com.fenvovio.jgl.HashMap();
        this.threadPool = threadPool;
        // Registration happens in the constructor, so ticks start arriving as soon as the clock
        // exists and continue until terminate.
        com.renvonix.utils.ApplicationContext.getSingleton().getClock15().addObserver(this);
    }
    public bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
        // Only ticks coming from a Clock are accepted; other observables are ignored.
        return observable is com.renvonix.utils.Clock;
    }
    /// <summary>
    /// Hands each clock tick on to the wrapped observers, whose own intervals throttle it.
    /// </summary>
    public void update(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
        noteChanges(argument);
    }
    public void addObserver(com.renvonix.utils.IExtendedObserver observer, long interval) {
        // The caller's observer never joins the base list directly; only its wrapper does, so
        // every delivery to it goes through the wrapper's interval check.
        ClockObserver clockObserver = new ClockObserver(this, observer, interval);
        observerToClockObserverMap.put(observer, clockObserver);
        base.addObserver(clockObserver);
    }
    public override void  deleteObserver(com.renvonix.utils.IExtendedObserver observer) {
        if (observer is ClockObserver) {
            ClockObserver target = (ClockObserver) observer;
            observerToClockObserverMap.remove(target.observer);
        }
        base.deleteObserver(observer);
    }
    public void terminate() {
        // Drops all wrappers, then leaves clock15, after which no further ticks arrive.
        deleteObservers();
        com.renvonix.utils.ApplicationContext.getSingleton().getClock15().deleteObserver(this);
    }
    /// <summary>
    /// Event that records, at construction, the current time in milliseconds.
    /// </summary>
    public class ClockEvent:NetEvent {
        public readonly long eventTime;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private NetClock net;
        public override System.String ToString() {
            return new java.lang.StringBuffer().append(base.ToString()).append(": eventTime=").append(eventTime).ToString();
        }
        public ClockEvent(NetClock net) {
        this.net = net;
        if (net == null)
            com.ms.vjsharp.lang.ObjectImpl.getClass(net);
            eventTime = java.lang.System.currentTimeMillis();
        }
    }
    /// <summary>
    /// Wraps one observer and lets a tick reach it only when at least interval milliseconds have
    /// passed since the last tick it let through.
    /// </summary>
    private class ClockObserver:com.renvonix.utils.IExtendedObserver {
        /// <summary> time granularity in milliseconds</summary>
        private readonly long interval;
        public readonly com.renvonix.utils.IExtendedObserver observer;
        private long lastUpdateAt;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private NetClock net;
        public ClockObserver(NetClock net, com.renvonix.utils.IExtendedObserver observer, long interval) {
        this.net = net;
        if (net == null)
            com.ms.vjsharp.lang.ObjectImpl.getClass(net);
            // Starting the timer at construction means the first tick can reach the observer only
            // after a full interval.
            lastUpdateAt = java.lang.System.currentTimeMillis();
            this.observer = observer;
            this.interval = interval;
        }
        public virtual void  update(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
            observer.update(observable, argument);
        }
        public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, System.Object argument) {
            // Calling this has a side effect, because a true result resets the timer. With
            // interval 1000 and the last pass at 0, a tick at 600 is refused and one at 1200
            // passes and moves the last pass to 1200; actual spacing also depends on how often
            // clock15 ticks.
            long now = java.lang.System.currentTimeMillis();
            bool result;
            if (now - lastUpdateAt < interval) {
                result = false;
            }
            else {
                lastUpdateAt = now;
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Two wrappers are equal when they wrap equal observers, whatever their intervals.
        /// </summary>
        public override System.Boolean Equals(System.Object that) {
            if (!(that is ClockObserver)) {
                return false;
            }
            ClockObserver clockObserver = (ClockObserver) that;
            return observer.Equals(clockObserver.observer);
        }
        /// <summary>
        /// The hash is taken from the wrapped observer so that it agrees with Equals.
        /// </summary>
        public override int GetHashCode() {
            System.Object o = observer;
            return o is System.String?com.ms.vjsharp.lang.StringImpl.hashCode((System.String)o):com.ms.vjsharp.lang.ObjectImpl.hashCode(o);
        }
        public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
/// <summary>
/// Base for events in this package; its ToString gives the runtime class name.
/// </summary>
public abstract class NetEvent {
    public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName();
    }
    public virtual System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
    public NetEvent() {
    }
}
/// <summary>
/// Exception carrying a localized message and an optional numeric error code, with NO_ERROR_CODE
/// marking that no code was given.
/// </summary>
public class NetException:com.renvonix.executive.locale.LRuntimeException {
    public readonly int errorCode;
    public const int NO_ERROR_CODE = - 1;
    public NetException(System.String messageOrResourceID, bool isResourceID, int errorCode):base(messageOrResourceID, isResourceID) {
        this.errorCode = errorCode;
    }
    public NetException(System.String messageOrResourceID, System.Object positionalArgument, int errorCode):base(messageOrResourceID, positionalArgument) {
        this.errorCode = errorCode;
    }
    public NetException(System.String messageOrResourceID, bool isResourceID):this(messageOrResourceID, isResourceID, NO_ERROR_CODE) {
    }
    /// <summary>
    /// Exceptions created by wrapping another throwable never carry an error code.
    /// </summary>
    public NetException(java.lang.Throwable exception):base(exception) {
        errorCode = NO_ERROR_CODE;
    }
    public NetException(System.Exception exception):this(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception)) {
    }
    public override System.String ToString() {
        // The error code is appended only when one was set, as in "NetException: message, error
        // code = 5".
        return new java.lang.StringBuffer().append("NetException: ").append(getMessage()).append(errorCode == NO_ERROR_CODE? "":new java.lang.StringBuffer().append(", error code = ").append(errorCode).ToString()).ToString();
    }
    public override System.Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}
}
