/*
 * Keeps the single process-wide context for a primary server, a secondary server (chosen by the
 * migration flag) or a client that reaches the admin only through a surrogate. An initializeClass
 * overload builds the instance, reads connection settings from the Configurator, and for a primary
 * server configures the Orb, starts the Orb services and connects to the admin host. For a
 * secondary server, Orb status events are queued and handled by run, which sends connection-loss
 * emails and retries the Orb configuration and admin connection every 30 seconds. The remaining
 * methods answer repository, session-factory and access-check requests; outside primary mode,
 * principal data comes through the admin surrogate and is held in a time-limited cache.
 */
using System.Runtime.CompilerServices;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.BOM;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.engineering.server;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.security;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.server
{
    public class ServerContext : IAutoSingleton, IOrbEventSubscriber, java.lang.Runnable, IRepositoryProvider
    {
        public const int MODE_PRIMARY_SERVER = 0;
        public const int MODE_SECONDARY_SERVER = 1;
        public const int MODE_CLIENT = 2;

        /// <summary>
        /// Times are in milliseconds, compared with currentTimeMillis: a cache entry lives 10 s
        /// after its last read; the cache is swept on the 51st cache lookup; a failed reconnect is
        /// retried after 30 s.
        /// </summary>
        private const long CACHE_EXPIRATION_TIME = 10000L;
        private const long CACHE_GARBAGE_COLLECT_INTERVAL = 50L;
        private const long RECONNECT_INTERVAL = 30000L;

        /// <summary>
        /// Bit values OR-ed into the flags passed to Orb.configure; ORB_FLAG_MIGRATION_SERVER in
        /// the caller's flags is what selects secondary-server mode.
        /// </summary>
        private const int ORB_FLAG_FORCE_ROUTED_CONNECTIONS = 32;
        private const int ORB_FLAG_SECURE = 256;
        private const int ORB_FLAG_IGNORE_CERTIFICATE_ERRORS = 1024;
        private const int ORB_FLAG_MIGRATION_SERVER = 2048;
        private const int ORB_EVENT_STATUS = 16;
        private const int ORB_EVENT_FLAG_STATUS_ROUTED_MODE = 1;

        private const string AUDIT_FILE_NAME = "RenvonixServer.aib";

        /// <summary>
        /// Set by an initializeClass overload and cleared by selfDestruct; getSingleton asserts
        /// that it is set.
        /// </summary>
        private static ServerContext singleton;

        /// <summary>
        /// One of the three MODE_ constants, fixed at construction.
        /// </summary>
        public readonly int mode;

        /// <summary>
        /// Wakes the run loop when a status event is queued or the context is terminated; run waits
        /// on it using event markers.
        /// </summary>
        private readonly EventNotifier notifier = new EventNotifier();
        /// <summary>
        /// Shared cache for principal IDs, published-principal lists and per-context principal
        /// data, keyed by the BoundUser, RepositoryIdentifier or UserContext object and holding
        /// CachedObject values.
        /// </summary>
        private readonly HashMap objectCacheMap = new HashMap();
        /// <summary>
        /// Filled by onOrbEvent and drained by run, one event per loop pass.
        /// </summary>
        private readonly SList orbEventQueue = new SList();

        private readonly ServerAdminSurrogate adminSurrogate;
        private readonly int orbStartupFlags;
        private readonly string domainServerUrl;
        private readonly string bindUrl;
        private readonly string contactUrl;
        private readonly string proxyUserNameProperty;
        private readonly string proxyPasswordProperty;
        private readonly sbyte[] quickSecret;
        /// <summary>
        /// Null when no ServerSecret is configured; otherwise the bytes of the lowercased alias
        /// followed by the secret, handed to Orb.configure.
        /// </summary>
        private readonly string emailAddress;
        private readonly string configurationName;

        /// <summary>
        /// Filled lazily by getServerAlias and replaced by the admin's alias on each successful
        /// connectToAdmin.
        /// </summary>
        private string serverAlias;
        private bool servicesStarted;
        private int cacheCounter;
        /// <summary>
        /// Volatile so that the run loop sees a terminate request made on another thread.
        /// </summary>
        private volatile bool isTerminated;

        private ServerContext(int mode, bool isStartingOrb, int orbStartupFlags, string domainServerUrl, ServerAdminSurrogate adminSurrogate, string configurationName)
        {
            // Registration happens first, before any configuration is read, so the context is
            // known to the application and the repository provider manager even in client mode.
            ApplicationContext.getSingleton().registerAutoSingleton(this);
            RepositoryProviderManager.getSingleton().registerProvider(this, false);

            if (mode == MODE_PRIMARY_SERVER)
            {
                // Only a primary server keeps the audit file, stored in the local profile
                // product-data folder.
                string auditFilePath = ApplicationContext.getLocalProfileProductDataPath() + java.io.File.separator + AUDIT_FILE_NAME;
                Auditor auditor = ApplicationContext.getSingleton().getAuditor();
                auditor.start(auditFilePath);
            }

            this.mode = mode;
            this.adminSurrogate = adminSurrogate;
            this.configurationName = configurationName;

            if (isStartingOrb)
            {
                string hostname = OSAdapter.getSingleton().getHostname();

                string secureString = Configurator.getSingleton().getProperty("Secure");
                // The default port depends on the Secure setting before its own default is added:
                // unset or "enabled" gives 443, any other value gives 80. For host "srv1" with
                // Secure unset, both default URLs become "//srv1:443".
                int defaultPort = (secureString == null || string.Equals(secureString, "enabled", System.StringComparison.OrdinalIgnoreCase)) ? 443 : 80;

                string defaultUrl = "//" + hostname + ":" + defaultPort;
                // addDefaultProperty supplies values used only when the configuration does not
                // already set these names; the reads below then get the real or default value.
                Configurator.getSingleton().addDefaultProperty("ServerBindUrl", defaultUrl);
                Configurator.getSingleton().addDefaultProperty("ServerContactUrl", defaultUrl);
                Configurator.getSingleton().addDefaultProperty("Secure", "enabled");
                Configurator.getSingleton().addDefaultProperty("ProxyUserName", "");
                Configurator.getSingleton().addDefaultProperty("ProxyPassword", "");
                Configurator.getSingleton().addDefaultProperty("IgnoreCertificateErrors", "disabled");
                Configurator.getSingleton().addDefaultProperty("ServerAlias", hostname);
                Configurator.getSingleton().addDefaultProperty("ServerSecret", "");
                Configurator.getSingleton().addDefaultProperty("ForceRoutedConnections", "disabled");
                Configurator.getSingleton().addDefaultProperty("SecondaryServerUserName", "");
                Configurator.getSingleton().addDefaultProperty("SecondaryServerPassword", "");

                // Secure is read again because its default of "enabled" has only now been
                // registered.
                secureString = Configurator.getSingleton().getProperty("Secure");
                string ignoreErrorsString = Configurator.getSingleton().getProperty("IgnoreCertificateErrors");
                string forceRoutedString = Configurator.getSingleton().getProperty("ForceRoutedConnections");
                // Each "enabled" setting (case-insensitive) adds one bit to the caller's flags;
                // for example Secure enabled and ForceRoutedConnections enabled add 256 and 32.
                int temporaryFlags = orbStartupFlags;
                if (string.Equals(secureString, "enabled", System.StringComparison.OrdinalIgnoreCase))
                {
                    temporaryFlags |= ORB_FLAG_SECURE;
                }
                if (string.Equals(ignoreErrorsString, "enabled", System.StringComparison.OrdinalIgnoreCase))
                {
                    temporaryFlags |= ORB_FLAG_IGNORE_CERTIFICATE_ERRORS;
                }
                if (string.Equals(forceRoutedString, "enabled", System.StringComparison.OrdinalIgnoreCase))
                {
                    temporaryFlags |= ORB_FLAG_FORCE_ROUTED_CONNECTIONS;
                    ApplicationContext.advise("Force Routed Connections mode is enabled");
                }
                this.orbStartupFlags = temporaryFlags;

                this.domainServerUrl = domainServerUrl;
                this.bindUrl = Configurator.getSingleton().getProperty("ServerBindUrl");
                this.contactUrl = Configurator.getSingleton().getProperty("ServerContactUrl");
                this.proxyUserNameProperty = Configurator.getSingleton().getProperty("ProxyUserName");
                this.proxyPasswordProperty = Configurator.getSingleton().getProperty("ProxyPassword");

                string serverAlias = Configurator.getSingleton().getProperty("ServerAlias");
                string serverSecret = Configurator.getSingleton().getProperty("ServerSecret");
                // An empty ServerSecret means no secret is passed to the Orb.
                quickSecret = (serverSecret.Length == 0) ? null : com.ms.vjsharp.lang.StringImpl.getBytes(serverAlias.ToLower() + serverSecret);

                string emailAddress = Configurator.getSingleton().getProperty("EmailOnConnectionLoss");
                // A blank or whitespace-only EmailOnConnectionLoss is stored as null, which turns
                // off the emails in run.
                this.emailAddress = (emailAddress != null && emailAddress.Trim().Length != 0) ? emailAddress : null;
            }
            else
            {
                // A context created without starting the Orb has no connection settings; every
                // readonly field still needs a value.
                this.orbStartupFlags = 0;
                this.domainServerUrl = null;
                this.bindUrl = null;
                this.contactUrl = null;
                this.proxyUserNameProperty = null;
                this.proxyPasswordProperty = null;
                this.quickSecret = null;
                this.emailAddress = null;
            }

            if (mode == MODE_PRIMARY_SERVER || mode == MODE_SECONDARY_SERVER)
            {
                // Both server modes install a resolver that turns V3 repository names into
                // identifiers through the admin.
                ApplicationContext.getSingleton().setInstanceProperty(java.lang.Class.FromType(typeof(RepositoryReference.IV3RepositoryNameResolver)).getName(), new V3RepositoryNameResolver());
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ServerContext getSingleton()
        {
            ErrorHandling.assert(singleton != null, "ServerContext not initialized");
            return singleton;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void initializeClass(int orbStartupFlags, string domainServerUrl, string configuration)
        {
            ErrorHandling.assert(singleton == null, "ServerContext already initialized");

            // The migration flag in the caller's flags alone decides between secondary and primary
            // mode.
            int mode = ((orbStartupFlags & ORB_FLAG_MIGRATION_SERVER) != 0) ? MODE_SECONDARY_SERVER : MODE_PRIMARY_SERVER;

            // The singleton is set before the Orb is initialized and subscribed, so that status
            // events and callbacks can already reach it.
            singleton = new ServerContext(mode, true, orbStartupFlags, domainServerUrl, new ServerAdminSurrogate(""), configuration);
            Orb.initializeClass();
            // Only status events are subscribed; onOrbEvent ignores all other types.
            Orb.getSingleton().subscribeToEvents(singleton, ORB_EVENT_STATUS, null);

            if (mode == MODE_PRIMARY_SERVER)
            {
                ApplicationMonitor.getSingleton().registerMonitorable(new ServicesMonitor());
            }
            ApplicationMonitor.getSingleton().start();

            // Only a primary server configures the Orb and connects to the admin here. A secondary
            // server's Orb configuration and admin connection are done later by the reconnect step
            // in run.
            if (mode == MODE_PRIMARY_SERVER)
            {
                SecurityContext.setSecurityContext(new ServerSecurityContext());
                // The security context is set before the Orb is configured and the services are
                // created; connectToAdmin needs the configured Orb to look up the admin endpoint.
                Orb.getSingleton().configure(singleton.orbStartupFlags, singleton.bindUrl, singleton.contactUrl, singleton.domainServerUrl, singleton.quickSecret, 0, singleton.proxyUserNameProperty, singleton.proxyPasswordProperty);
                singleton.startServices();
                singleton.connectToAdmin();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void initializeClass(ServerAdminSurrogate adminSurrogate)
        {
            ErrorHandling.assert(singleton == null, "ServerContext already initialized");

            // Client mode passes false for isStartingOrb, so no connection settings are read and
            // no Orb is configured; all admin requests go through the given surrogate.
            singleton = new ServerContext(MODE_CLIENT, false, 0, null, adminSurrogate, null);
            ApplicationMonitor.getSingleton().start();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool isClassInitialized()
        {
            return singleton != null;
        }

        /// <summary>
        /// Safe to call more than once; a second call finds no singleton and does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void terminate()
        {
            if (singleton != null)
            {
                singleton.selfDestruct();
            }
        }

        public virtual void selfDestruct()
        {
            // Clearing the static reference allows a later initializeClass, while the terminated
            // flag and the signal make the run loop exit on its next check.
            singleton = null;
            isTerminated = true;
            notifier.signalEvent();
        }

        public virtual void onOrbEvent(OrbEvent @event)
        {
            switch (@event.type)
            {
                case ORB_EVENT_STATUS:
                    {
                        // Status events are queued only in secondary-server mode; in other modes
                        // they are dropped.
                        if ((orbStartupFlags & ORB_FLAG_MIGRATION_SERVER) != 0)
                        {
                            orbEventQueue.pushBack(@event);
                            notifier.signalEvent();
                        }
                        break;
                    }
            }
        }

        public virtual void run()
        {
            // reconnectTime holds the loop state: a positive value is the time of the next
            // reconnect attempt, -1 means the Orb was configured but no routed status has been
            // seen yet, and 0 means the routed connection is confirmed. Starting at the current
            // time makes the first pass try to connect at once.
            long reconnectTime = java.lang.System.currentTimeMillis();
            int eventMarker = notifier.getEventMarker();
            while (!isTerminated)
            {
                if (!orbEventQueue.isEmpty())
                {
                    string notice = null;
                    OrbEvent @event = (OrbEvent)orbEventQueue.popFront();
                    // A status without the routed flag reports loss only when the connection had
                    // been confirmed (0); it then schedules a reconnect 30 s later. A routed
                    // status moves any non-zero state to 0 and reports the connection. Repeated
                    // statuses of the same kind send no further notice.
                    if ((@event.orbFlags & ORB_EVENT_FLAG_STATUS_ROUTED_MODE) == 0 && reconnectTime == 0)
                    {
                        notice = "Secondary Server at " + OSAdapter.getSingleton().getHostname() + " has lost connection to its Primary Server";
                        reconnectTime = java.lang.System.currentTimeMillis() + RECONNECT_INTERVAL;
                    }
                    else if ((@event.orbFlags & ORB_EVENT_FLAG_STATUS_ROUTED_MODE) != 0 && reconnectTime != 0)
                    {
                        notice = "Secondary Server at " + OSAdapter.getSingleton().getHostname() + " has connected to its Primary Server";
                        reconnectTime = 0;
                    }
                    if (notice != null && emailAddress != null)
                    {
                        // EmailOnConnectionLoss may hold several comma-separated addresses; each
                        // one gets its own message, with that address as sender, author and
                        // recipient.
                        java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(emailAddress, ",");
                        while (tokenizer.hasMoreTokens())
                        {
                            string email = tokenizer.nextToken();
                            // A failure for one address is reported and the loop moves on to the
                            // next one, so a bad address or SMTP error does not stop the loop.
                            try
                            {
                                string smtpHostName = Configurator.getSingleton().getProperty("EmailServerHost");
                                com.renvonix.email.smtp.SmtpPipe pipe = new com.renvonix.email.smtp.SmtpPipe(smtpHostName);
                                com.renvonix.email.mime.MimeEmail message = new com.renvonix.email.mime.MimeEmail();
                                com.renvonix.email.Entity sender = new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress(email));
                                message.setSender(sender);
                                message.setAuthor(sender);
                                message.addRecipient(sender);
                                message.setSubject(notice);
                                com.renvonix.email.mime.PlainTextMimeSection body = new com.renvonix.email.mime.PlainTextMimeSection(notice);
                                message.setBody(body);
                                pipe.send(message);
                                pipe.close();
                            }
                            catch (System.Exception e)
                            {
                                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                                ApplicationContext.advise("Unable to send email about connection failure: " + t.getMessage());
                            }
                        }
                    }
                }
                else
                {
                    // With no queued events, the loop waits only until the reconnect deadline; if
                    // the deadline has already passed it skips the wait and goes straight to the
                    // reconnect check.
                    if (reconnectTime > 0)
                    {
                        long waitTime = reconnectTime - java.lang.System.currentTimeMillis();
                        if (waitTime > 0)
                        {
                            // A result of -1 leaves the old marker in place; any other result
                            // becomes the new marker.
                            int newEventMarker = notifier.waitForEvent(eventMarker, waitTime);
                            if (newEventMarker != -1)
                                eventMarker = newEventMarker;
                        }
                    }
                    else
                    {
                        // With no reconnect pending the loop blocks until the notifier is
                        // signalled by a new event or by selfDestruct.
                        eventMarker = notifier.waitForEvent(eventMarker);
                    }
                }
                // The reconnect runs only when a positive deadline has passed; on success the
                // state becomes -1 until a routed status confirms the connection.
                if (reconnectTime > 0 && java.lang.System.currentTimeMillis() > reconnectTime)
                {
                    try
                    {
                        Orb.getSingleton().configure(orbStartupFlags, bindUrl, contactUrl, domainServerUrl, quickSecret, 0, proxyUserNameProperty, proxyPasswordProperty);
                        connectToAdmin();
                        reconnectTime = -1;
                    }
                    catch (System.Exception e)
                    { // ignore failed connections
                        java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        // Each failure pushes the next attempt 30 s later, so retries go on until
                        // one succeeds or the context is terminated.
                        reconnectTime = java.lang.System.currentTimeMillis() + RECONNECT_INTERVAL;
                        ApplicationContext.debug("ServerContext.tryToConnect: exception=" + t);
                    }
                }
            }
        }

        public virtual IRepository getRepository(UserContext userContext, RepositoryIdentifier identifier)
        {
            IRepository repository = null;
            // The local RepositoryService is asked first when the Orb is not in client mode; any
            // lookup or call failure just leaves the repository null.
            if (Orb.getSingleton().getMode() != MODE_CLIENT)
            {
                try
                {
                    IRepositoryService repositoryService = (IRepositoryService)Orb.getSingleton().lookup(null, "RepositoryService");
                    repository = repositoryService.getRepository(identifier);
                }
                catch (System.Exception)
                {
                }
            }
            // Outside primary mode, a repository not found locally is requested through the admin
            // surrogate; null is returned if both fail.
            if (repository == null && Orb.getSingleton().getMode() != MODE_PRIMARY_SERVER)
            {
                repository = adminSurrogate.getRepository(userContext, identifier);
            }
            return repository;
        }

        public virtual IDesignSessionFactory allocateDesignSessionFactory(UserContext userContext)
        {
            return (IDesignSessionFactory)Orb.getSingleton().lookup(null, "DesignSessionFactory");
        }

        public virtual IDrawingSessionFactory allocateDrawingSessionFactory(UserContext userContext)
        {
            return (IDrawingSessionFactory)Orb.getSingleton().lookup(null, "DrawingSessionFactory");
        }

        public virtual IBOMTableSessionFactory allocateBOMTableSessionFactory(UserContext userContext)
        {
            return (IBOMTableSessionFactory)Orb.getSingleton().lookup(null, "BOMTableSessionFactory");
        }

        /// <summary>
        /// Grants access in primary mode without further checks. Otherwise the repository must be
        /// published to the null GUID (everyone) or to one of the context's principals. After that,
        /// access is granted by the lock's default access, by the owner rule with the
        /// limited-access mask, or by a principal of a context user who is in the repository. Every
        /// requested bit must be present; for example, requested 0b0110 and default access 0b0111
        /// give (0b0111 &amp; 0b0110) == 0b0110, so access is granted.
        /// </summary>
        public virtual bool checkAccess(SecureObjectLock3 @lock, UserContext userContext, RepositoryIdentifier identifier, BoundUser owner, long requestedAccess)
        {
            if (Orb.getSingleton().getMode() == MODE_PRIMARY_SERVER)
            {
                return true;
            }
            UserContextPrincipalData data = getUserContextPrincipalData(userContext);
            Sequence repositoryPublishedToPrincipals = getRepositoryPublishedToPrincipals(identifier);
            // A missing published-principal list denies access.
            if (repositoryPublishedToPrincipals == null)
            {
                return false;
            }
            bool isPublished = repositoryPublishedToPrincipals.contains(Guid.NULL_GUID);
            java.util.Enumeration e = data.getAllPrincipalIDs().elements();
            while (!isPublished && e.hasMoreElements())
            {
                if (repositoryPublishedToPrincipals.contains(e.nextElement()))
                    isPublished = true;
            }
            if (!isPublished)
            {
                return false;
            }
            if ((@lock.getDefaultUserAccess() & requestedAccess) == requestedAccess)
            {
                return true;
            }
            Sequence users = data.getUsers();
            // An owner that is among the context's users gets every right allowed by the
            // limited-access mask.
            if (owner != null && users.contains(owner) && (data.limitedAccessMask & requestedAccess) == requestedAccess)
            {
                return true;
            }
            // A user counts only if one of their principals is in the repository's published list;
            // then each of their principal grants, masked by limitedAccessMask, must cover every
            // requested bit.
            e = users.elements();
            while (e.hasMoreElements())
            {
                BoundUser user = (BoundUser)e.nextElement();
                java.util.Enumeration iterator = data.getPrincipalIDsForUser(user).elements();
                bool isUserInRepository = false;
                while (!isUserInRepository && iterator.hasMoreElements())
                {
                    Guid principal = (Guid)iterator.nextElement();
                    isUserInRepository = repositoryPublishedToPrincipals.contains(principal);
                }
                if (!isUserInRepository)
                    continue;
                java.util.Enumeration principals = data.getPrincipalIDsForUser(user).elements();
                while (principals.hasMoreElements())
                {
                    Guid principalID = (Guid)principals.nextElement();
                    long userAccess = @lock.getPrincipalAccess(principalID);
                    if ((data.limitedAccessMask & userAccess & requestedAccess) == requestedAccess)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Outside primary mode, copies only the entries under this server's alias, gives the
        /// owner's principal all rights (-1L, all bits set) with no notification, and repeats the
        /// same steps for each child default lock. In primary mode the lock is returned unchanged.
        /// </summary>
        public virtual SecureObjectLock3 exportLock(SecureObjectLock3 @lock, BoundUser owner)
        {
            if (Orb.getSingleton().getMode() == MODE_PRIMARY_SERVER)
            {
                return @lock;
            }
            Guid ownerID = getPrincipalIDForUser(owner);
            SecureObjectLock3 exportedLock = new SecureObjectLock3(@lock.secureObjectType);
            string serverAlias = getServerAlias();
            exportedLock.setDefaultUserAccess(serverAlias, @lock.getDefaultUserAccess(serverAlias));
            java.util.Enumeration principalIDs = @lock.getPrincipalIDs(serverAlias);
            while (principalIDs.hasMoreElements())
            {
                Guid principalID = (Guid)principalIDs.nextElement();
                long rights = @lock.getPrincipalAccess(serverAlias, principalID);
                long notification = @lock.getPrincipalNotification(serverAlias, principalID);
                exportedLock.setPrincipalPolicy(serverAlias, principalID, rights, notification);
            }
            // This is set after the copy loop, so it replaces any entry the owner had in the
            // source lock.
            if (ownerID != null)
                exportedLock.setPrincipalPolicy(serverAlias, ownerID, -1L, 0L);
            java.util.Enumeration childDefaultLocks = @lock.getChildDefaultLocks(serverAlias);
            while (childDefaultLocks.hasMoreElements())
            {
                SecureObjectLock3 childDefaultLock = (SecureObjectLock3)childDefaultLocks.nextElement();
                SecureObjectLock3 exportedChildLock = exportLock(childDefaultLock, owner);
                exportedLock.setChildDefaultLock(serverAlias, childDefaultLock.secureObjectType, exportedChildLock);
            }
            return exportedLock;
        }

        public virtual IServerAdmin getAdmin()
        {
            return adminSurrogate;
        }

        public virtual string getConfigurationName()
        {
            return configurationName;
        }

        /// <summary>
        /// Looks in the application instance property first, then asks the admin surrogate; the
        /// first non-null value is kept for later calls.
        /// </summary>
        public virtual string getServerAlias()
        {
            if (serverAlias == null)
            {
                serverAlias = (string)ApplicationContext.getSingleton().getInstanceProperty("ServerAlias");
                if (serverAlias == null)
                {
                    serverAlias = adminSurrogate.getServerAlias();
                }
            }
            return serverAlias;
        }

        /// <summary>
        /// Combines the lock's default access with every principal's grant using bitwise OR; for
        /// example, default 0b0001 and a principal grant of 0b0100 give 0b0101.
        /// </summary>
        public virtual long getUserAccessToObject(SecureObjectLock3 @lock, UserContext userContext)
        {
            long userAccess = @lock.getDefaultUserAccess();
            Sequence principalIDs = getUserContextPrincipalData(userContext).getAllPrincipalIDs();
            ForwardIterator iterator = principalIDs.start();
            while (!iterator.atEnd())
            {
                Guid principalID = (Guid)iterator.get();
                userAccess |= @lock.getPrincipalAccess(principalID);
                iterator.advance();
            }
            return userAccess;
        }

        public virtual Sequence getUserPrincipals(UserContext userContext)
        {
            return getUserContextPrincipalData(userContext).getAllPrincipalIDs();
        }

        public virtual Sequence getUsersForContext(UserContext userContext)
        {
            // An impersonation context may stand for several users, taken from its principal data;
            // any other context yields a one-element sequence holding its own user.
            return (userContext is ImpersonationContext) ? getUserContextPrincipalData(userContext).getUsers() : new com.fenvovio.jgl.adapters.ObjectArray(new object[] { userContext.getUser() });
        }

        public virtual bool haveAdmin()
        {
            return ((adminSurrogate != null) && adminSurrogate.haveAdmin());
        }

        /// <summary>
        /// Does the reverse of exportLock: outside primary mode it copies this alias's entries but
        /// drops the owner's principal, so the all-rights entry that export added is not kept.
        /// Child default locks are handled the same way.
        /// </summary>
        public virtual SecureObjectLock3 importLock(SecureObjectLock3 @lock, BoundUser owner)
        {
            if (Orb.getSingleton().getMode() == MODE_PRIMARY_SERVER)
            {
                return @lock;
            }
            Guid ownerID = getPrincipalIDForUser(owner);
            SecureObjectLock3 importedLock = new SecureObjectLock3(@lock.secureObjectType);
            string serverAlias = getServerAlias();
            importedLock.setDefaultUserAccess(serverAlias, @lock.getDefaultUserAccess(serverAlias));
            java.util.Enumeration principalIDs = @lock.getPrincipalIDs(serverAlias);
            while (principalIDs.hasMoreElements())
            {
                Guid principalID = (Guid)principalIDs.nextElement();
                if (!principalID.Equals(ownerID))
                {
                    long rights = @lock.getPrincipalAccess(serverAlias, principalID);
                    long notification = @lock.getPrincipalNotification(serverAlias, principalID);
                    importedLock.setPrincipalPolicy(serverAlias, principalID, rights, notification);
                }
            }
            java.util.Enumeration childDefaultLocks = @lock.getChildDefaultLocks(serverAlias);
            while (childDefaultLocks.hasMoreElements())
            {
                SecureObjectLock3 childDefaultLock = (SecureObjectLock3)childDefaultLocks.nextElement();
                // Child default locks are passed through importLock as well.
                SecureObjectLock3 importedChildLock = importLock(childDefaultLock, owner);
                importedLock.setChildDefaultLock(serverAlias, childDefaultLock.secureObjectType, importedChildLock);
            }
            return importedLock;
        }

        /// <summary>
        /// Passes the broker to every Orb service that is an EngineeringSessionFactory; other
        /// services are skipped.
        /// </summary>
        public virtual void setSessionFactoryUpdateThreadBroker(IThreadBroker updateThreadBroker)
        {
            Sequence services = Orb.getSingleton().getServices();
            ForwardIterator iterator = services.start();
            while (!iterator.atEnd())
            {
                ServiceAdapter service = (ServiceAdapter)iterator.get();
                if (service is EngineeringSessionFactory)
                {
                    EngineeringSessionFactory factory = (EngineeringSessionFactory)service;
                    factory.setUpdateThreadBroker(updateThreadBroker);
                }
                iterator.advance();
            }
        }

        private void collectCacheGarbage()
        {
            lock (objectCacheMap)
            {
                // The sweep runs on the 51st call since the last sweep (counter 51 > 50) and then
                // resets the counter. Expired keys are collected first and removed afterwards, so
                // the map is not changed while its keys are being enumerated.
                if (++cacheCounter > CACHE_GARBAGE_COLLECT_INTERVAL)
                {
                    Array keysToRemove = new Array();
                    java.util.Enumeration keyEnumeration = objectCacheMap.keys();
                    while (keyEnumeration.hasMoreElements())
                    {
                        object key = keyEnumeration.nextElement();
                        CachedObject value = (CachedObject)objectCacheMap.get(key);
                        if (value.isExpired())
                        {
                            keysToRemove.add(key);
                        }
                    }
                    for (int k = 0; k < keysToRemove.size(); k++)
                    {
                        objectCacheMap.remove(keysToRemove.at(k));
                    }
                    cacheCounter = 0;
                }
            }
        }

        private void connectToAdmin()
        {
            string adminHost = Configurator.getSingleton().getProperty("AdminHost");
            PeerEndPoint endPoint = Orb.getSingleton().urlToPeerEndPoint(adminHost);
            // The admin is looked up at the AdminHost endpoint and installed in the surrogate, and
            // the server alias is then taken from it; if any step throws, the exception reaches
            // the caller.
            IServerAdmin serverAdmin = (IServerAdmin)Orb.getSingleton().lookup(endPoint, "Admin");
            adminSurrogate.setServerAdmin(serverAdmin);
            serverAlias = serverAdmin.getServerAlias();
        }

        private Guid getPrincipalIDForUser(BoundUser user)
        {
            Guid principalID = null;
            CachedObject co = (CachedObject)objectCacheMap.get(user);
            // getCachedObject returns null once the entry has expired, and a read before expiry
            // pushes the expiry 10 s further out.
            if (co != null && co.getCachedObject() is Guid && !co.isExpired())
            {
                principalID = (Guid)co.getCachedObject();
            }
            if (principalID == null)
            {
                principalID = adminSurrogate.getPrincipalIDForUser(user);
                // A null ID is not cached, so the next call asks the admin again.
                if (principalID != null)
                {
                    objectCacheMap.put(user, new CachedObject(principalID));
                }
            }
            collectCacheGarbage();
            return principalID;
        }

        private Sequence getRepositoryPublishedToPrincipals(RepositoryIdentifier identifier)
        {
            Sequence principals = null;
            CachedObject co = (CachedObject)objectCacheMap.get(identifier);
            if (co != null && co.getCachedObject() is Sequence && !co.isExpired())
            {
                principals = (Sequence)co.getCachedObject();
            }
            if (principals == null)
            {
                principals = adminSurrogate.getRepositoryPublishedToPrincipals(identifier);
                // A null list is stored too, but the type check above rejects it, so a null result
                // is fetched again on the next call.
                objectCacheMap.put(identifier, new CachedObject(principals));
            }
            collectCacheGarbage();
            return principals;
        }

        private UserContextPrincipalData getUserContextPrincipalData(UserContext userContext)
        {
            UserContextPrincipalData userContextData = null;
            CachedObject co = (CachedObject)objectCacheMap.get(userContext);
            if (co != null && co.getCachedObject() is UserContextPrincipalData && !co.isExpired())
            {
                userContextData = (UserContextPrincipalData)co.getCachedObject();
            }
            if (userContextData == null)
            {
                userContextData = adminSurrogate.getUserContextPrincipalData(userContext);
                objectCacheMap.put(userContext, new CachedObject(userContextData));
            }
            collectCacheGarbage();
            return userContextData;
        }

        private void startServices()
        {
            bool servicesStarted = true;
            // The XOR with true passes only while servicesStarted is still false, so a second call
            // fails the assert.
            ErrorHandling.assert(this.servicesStarted ^ servicesStarted, "Services already started!");
            this.servicesStarted = servicesStarted;

            string[] orbServiceDeclarationsArray = new string[] {
                "com.renvonix.design.server.DesignSessionFactory;DesignSessionFactory AllocationFree",
                "com.renvonix.drawing.server.DrawingSessionFactory;DrawingSessionFactory AllocationFree",
                "com.renvonix.BOM.server.BOMTableSessionFactory;BOMTableSessionFactory AllocationFree",

                "com.renvonix.repository.server.RepositoryService;RepositoryService",

                "com.renvonix.admin.server.Admin;Admin AuthenticateNone n/a LocalHost n/a LocalHost",
            };
            // The built-in list is only a default; a configured "Services" value replaces it. Each
            // entry is parsed and used to create one Orb service from its class name, marker and
            // parameters.
            Configurator.getSingleton().addDefaultProperty("Services", orbServiceDeclarationsArray);
            string[] services = Configurator.getSingleton().getMultiValueProperty("Services");
            for (int index = 0; index < services.Length; ++index)
            {
                ServerPropertyParser parser = new ServerPropertyParser(services[index]);
                Orb.getSingleton().createService(null, parser.getClassName(), parser.getMarker(), parser.getParameters());
            }
        }

        /// <summary>
        /// Wraps a cached value with a sliding expiry: each successful read resets it to 10 s after
        /// the read.
        /// </summary>
        private class CachedObject
        {
            private readonly object cachedObject;
            private long expirationTime;

            public CachedObject(object cachedObject)
            {
                expirationTime = java.lang.System.currentTimeMillis() + CACHE_EXPIRATION_TIME;
                this.cachedObject = cachedObject;
            }

            /// <summary>
            /// Once past its expiry the entry returns null, and later reads do not renew it.
            /// </summary>
            public virtual object getCachedObject()
            {
                long time = java.lang.System.currentTimeMillis();
                if (time > expirationTime)
                {
                    return null;
                }
                expirationTime = time + CACHE_EXPIRATION_TIME;
                return cachedObject;
            }

            public virtual bool isExpired()
            {
                return java.lang.System.currentTimeMillis() > expirationTime ? true : false;
            }
        }

        /// <summary>
        /// Resolves names through the current singleton each time it is called, so it needs the
        /// context to still be initialized.
        /// </summary>
        private class V3RepositoryNameResolver : RepositoryReference.IV3RepositoryNameResolver
        {
            public virtual RepositoryIdentifier getRepositoryIdentifierForV3Name(string repositoryName)
            {
                return ServerContext.getSingleton().getAdmin().getRepositoryIdentifierForV3Name(repositoryName);
            }
        }
    }
}
