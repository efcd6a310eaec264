/*
 * Server-side startup and runtime event handling for the Admin service. initializeAdmin sets up
 * security, restores users, teams and server repositories, and only then enables SystemWeb events
 * and Orb connections. Service, URL, client-session and collaboration-session events update the
 * shared systemWeb, systemInfoManager and property trees. State-changing work sits between
 * beginTransaction and an endTransaction in a finally block, which flushes and syncs clients once
 * the outermost modifying transaction closes. Repository loads go through repositoryLoadQueue,
 * which onAddService enables when the local repository service registers and onRemoveService
 * disables when it goes away.
 */
using com.renvonix.collaboration;
using com.renvonix.net;
using com.renvonix.objectWeb;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.admin.server {

    /**
    * Minimally referenced class constructed by the server program.  Creates
    * an administrative interface for host user interface applications by
    * networking and cooperating with RepositoryService.
    */
    public sealed partial class Admin : ServiceAdapter
        , IAdmin
        , IServerAdmin
        , IUserAdmin
        , IOrbEventSubscriber
        , IServerSecurityHandler
        , IRepositoryRenameHandler
        , CollaborationSessionShell.CollaborationSessionShell_ICallback
        , RepositoryServiceShell.RepositoryServiceShell_ICallback
        , MailboxManager.MailboxManager_ICallback
        , CalendarManager.CalendarManager_ICallback
        , BackupManager.BackupManager_ICallback
        , UserAdminWebService.UserAdminWebService_ICallback
    {
        /// <summary>
        /// Removes the user's server repository from the system info and queues its unload,
        /// auditing the outcome either way; any failure is rethrown as an AdminException.
        /// </summary>
        private void deleteServerRepository(BoundUser owner) {
            // The second argument is true, so the closing endTransaction flushes systemInfoManager
            // and syncs clients once this transaction is outermost.
            beginTransaction("deleteServerRepository", true, false);

            try {
                long removeStart = java.lang.System.currentTimeMillis();
                // The missing-repository AdminException thrown just below is inside the try, so
                // the catch audits it as a failure and wraps it again before rethrowing.
                RepositoryIdentifier[] identifiers = systemWeb.getUserRepositories(owner, true);
                if (identifiers.Length == 0) {
                    throw new AdminException("No server repository found for user " + owner.toShortestString(), false);
                }
                // Only the first identifier returned is removed; any others for this owner are
                // left in place.
                RepositoryIdentifier identifier = identifiers[0];
                systemInfoManager.removeRepository(owner, identifier);
                // The system info entry is removed before the unload is queued, so the unload runs
                // later on the queue and not within this transaction.
                queueRepositoryUnload(owner, identifier);
                UserContext userContext = com.renvonix.security.SecurityContext.getCurrentUserContext();
                // The audit detail reads "Removed by <name>" when a current user context exists,
                // and is null otherwise.
                string details = userContext != null ? "Removed by " + userContext.getUser().getUserName() : null;
                long elapsed = java.lang.System.currentTimeMillis() - removeStart;
                // A success is audited with the elapsed milliseconds, e.g. a start at 5,000 ms and
                // an end at 5,120 ms records 120.
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_REMOVE_SERVER_REPOSITORY, owner, elapsed, true, details);
            } catch (System.Exception exception) {
                // A failure audit records no elapsed time, only the wrapped throwable's message,
                // and the same throwable becomes the cause of the AdminException.
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_REMOVE_SERVER_REPOSITORY, owner, false, throwable.getMessage());
                throw new AdminException(throwable);
            } finally {
                // Runs even when the catch rethrows, so the transaction lock is always released.
                endTransaction();
            }
        }

        /// <summary>
        /// Closes one nesting level of a transaction; every caller in this file calls it from a
        /// finally block after beginTransaction.
        /// </summary>
        private void endTransaction() {
            // Work is persisted only when the level drops to zero and the transaction was marked
            // as modifying, so nested calls defer the flush to the outermost one.
            if (--transactionLockLevel == 0 && transactionWillModify == true) {
                try {
                    systemInfoManager.flush();
                    systemWeb.syncClients();
                } catch (System.Exception exception) {
                    ApplicationContext.report(ThrowableWrapper.wrapThrowable(exception), false, false);
                }
                // Flush or sync failures are only reported; the initialization thread property is
                // still removed, and the lock is still released below.
                ThreadPool.removeThreadProperty(THREAD_PROPERTY_INITIALIZATION);
            }

            // Unlocking and popping the profiling method happen on every call, including nested
            // and read-only ones.
            transactionSynchronizer.unlock();
            Profiling.popMethod();
        }

        /// <summary>
        /// Builds the set of configured assistants: a default "Renvonix Assistant" plus each
        /// trimmed, non-empty registry value named "Renvonix Assistant(0)", "Renvonix Assistant(1)"
        /// and so on.
        /// </summary>
        private RenvonixAssistant[] getRenvonixAssistantConfiguration() {
            HashSet aaSet = new HashSet();
            RenvonixAssistant renvonixAssistant;

            // The default entry is added before the registry is read, so the result holds at least
            // this one assistant even if the registry cannot be read.
            renvonixAssistant = new RenvonixAssistant("Renvonix Assistant");
            aaSet.put(renvonixAssistant);

            try {
                ApplicationContext.getSingleton();
                com.ms.wfc.app.RegistryKey registryKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
                // Has no upper bound; the scan ends at the first index whose value is missing or
                // not a string, so a gap ends it. For example, with (0)="Alpha", (1)="  " and no
                // (2), Alpha is added, the blank is skipped and the loop stops at (2).
                for (int aaIndex = 0; ; ++aaIndex) {
                    string aaName = "Renvonix Assistant(" + aaIndex + ")";
                    object value = registryKey.getValue(aaName);
                    // A non-string value ends the scan just as a missing one does.
                    if (!(value is string))
                        break;
                    string aaValue = (string)value;
                    aaValue = StringImpl.trim(aaValue);
                    // Values that are empty after trimming are skipped, but the scan goes on to
                    // the next index.
                    if (aaValue.Length > 0) {
                        renvonixAssistant = new RenvonixAssistant(aaValue);
                        aaSet.put(renvonixAssistant);
                    }
                }
            } catch (System.Exception exception) {
                // Registry errors are only reported, and whatever was collected before the error
                // is still returned.
                ApplicationContext.report(ThrowableWrapper.wrapThrowable(exception), false, false);
            }

            // Show content of array on the console

            ApplicationContext.advise("Configured Renvonix Assistants:");

            // The array is sized from the set and filled in the set's enumeration order, with each
            // entry echoed to the console as it is copied.
            RenvonixAssistant[] result = new RenvonixAssistant[aaSet.size()];
            java.util.Enumeration aaEnum = aaSet.elements();
            for (int aaIndex = 0; aaIndex < result.Length; ++aaIndex) {
                result[aaIndex] = (RenvonixAssistant)aaEnum.nextElement();
                ApplicationContext.advise("    " + result[aaIndex]);
            }

            return result;
        }

        /**
        * Returns the presumed repository name for users
        * who do not have a repository yet.  Provides address and version control
        * capability.  Replicates the functionality of IUserAdmin.createRepository().
        */
        private string getDefaultServerRepositoryName(BoundUser forUser) {
            return forUser.getUserName() + "-server";                                              // Default repository name is userName + "-server".
        }

        /// <summary>
        /// Builds the name/value pairs sent to clients as site settings: the help location and the
        /// configured InvitationWizard property, so the result always has two entries.
        /// </summary>
        private NameValuePair[] getSiteSettings() {
            Array siteSettingsArray = new Array();

            // Either value may be null if the help location or the property is not set; it is
            // passed through unchanged.
            siteSettingsArray.add(new NameValuePair("HelpURL", getHelpLocation()));
            siteSettingsArray.add(new NameValuePair("InvitationWizard", Configurator.getSingleton().getProperty("InvitationWizard")));

            int settingsCount = siteSettingsArray.size();
            NameValuePair[] result = new NameValuePair[settingsCount];
            siteSettingsArray.copyTo(result);

            return result;
        }

        /// <summary>
        /// Runs server startup in order: security, system info restoration of users, teams and
        /// server repositories, then events, then network connections.
        /// </summary>
        private void initializeAdmin() {
            long initStart = java.lang.System.currentTimeMillis();

            try {
                // These weights are handed to BusyBodyManager to split the progress display; each
                // consume(null) call below advances it by one step.
                int[] progressWeights = {
                    10,                                                                            // UserRestoration (10%)
                    30,                                                                            // TeamRestoration (30%)
                    20,                                                                            // RepositoryRestoration (20%)
                    20,                                                                            // MailboxSynchronize (remaining 20%)
                    20,                                                                            // CalendarSynchronize (remaining 20%)
                };

                // The finally block at the end stops this progress tracking even if a restore step
                // throws.
                BusyBodyManager.start(null, progressWeights);

                // ************************************* //
                //                                       //
                // Initialize security (keys, passwords) //
                //                                       //
                // ************************************* //

                try {
                    BusyBodyManager.setProgressText(null, "Initializing security...");

                    // The cast assumes the security context singleton is a ServerSecurityContext.
                    // Registering this Admin as the security handler lets the context call back
                    // into it.
                    ServerSecurityContext serverSecurityContext = (ServerSecurityContext)com.renvonix.security.SecurityContext.getSingleton();
                    serverSecurityContext.initialize();
                    serverSecurityContext.setSecurityHandler(this);
                } catch (System.Exception exception) {
                    // Security setup failures are reported but do not stop startup; the consume in
                    // the finally block still advances the progress.
                    ApplicationContext.report(ThrowableWrapper.wrapThrowable(exception), false, false);
                } finally {
                    BusyBodyManager.consume(null);
                }

                // ******************************** //
                //                                  //
                // Create SystemInfo data structure //
                //                                  //
                // ******************************** //

                systemInfoManager.startRestoration();
                // Prints profiling figures right after restoration starts; the finally block
                // prints them again after restoration ends, so the two can be compared.
                systemInfoManager.printProfilingInfo();

                // ************************************************ //
                // Fully restore user and team set from persistence //
                // ************************************************ //

                BusyBodyManager.setProgressText(null, "Loading users...");
                // Users are restored before teams and server repositories, and unlike the security
                // step these calls are not guarded, so a failure ends startup early.
                restoreUsers();
                BusyBodyManager.consume(null);

                BusyBodyManager.setProgressText(null, "Loading teams...");
                restoreTeams();
                BusyBodyManager.consume(null);


                // ************************************************** //
                // Fully restore server repositories from persistence //
                // ************************************************** //

                BusyBodyManager.setProgressText(null, "Loading server repositories...");
                restoreServerRepositories();
                BusyBodyManager.consume(null);

                // ************************************************ //
                // Start allowing user events and backup procedures //
                // ************************************************ //

                systemWeb.setEventsEnabled(true);

                // ********************* //
                // Start network traffic //
                // ********************* //

                Orb.getSingleton().enableConnections(true);
            } finally {
                // The finally block always ends restoration, prints profiling, stops progress and
                // logs the elapsed time, even when a step above has thrown.
                systemInfoManager.endRestoration();
                systemInfoManager.printProfilingInfo();
                BusyBodyManager.stop(null);
                // The elapsed time is whole seconds from integer division, e.g. 12,750 ms prints
                // as 12.
                ApplicationContext.advise(
                    "Time (seconds) required to initialize Admin: " +
                    (int)((java.lang.System.currentTimeMillis() - initStart) / 1000));
            }
        }

        /// <summary>
        /// Wires the auditor: a default system user, file logging through AuditItemFormatter,
        /// recording through AuditItemRecorder, a startup item, and the set of counter names in
        /// omitAuditItemSet.
        /// </summary>
        private void initializeAuditing() {
            Auditor auditor = ApplicationContext.getSingleton().getAuditor();

            auditor.setDefaultUser(authenticator.systemUser);

            auditor.logToFile(new AuditItemFormatter(this));

            auditor.setOnItemHandler(new AuditItemRecorder(this));

            // The startup item is recorded before omitAuditItemSet is filled below.
            auditor.addDiscreteItem(AUDIT_ACTION_SERVER_STARTUP, true);

            // Do not audit these items:

            omitAuditItemSet.put("Client Raw Received Bytes");
            // The names fall into groups: client and server traffic counters, client mail
            // counters, client file I/O, server file I/O, and client exception and time counters.
            omitAuditItemSet.put("Client Raw Sent Bytes");
            omitAuditItemSet.put("Client P2P Received Messages");
            omitAuditItemSet.put("Client P2P Received Bytes");
            omitAuditItemSet.put("Client P2P Sent Messages");
            omitAuditItemSet.put("Client P2P Sent Bytes");
            omitAuditItemSet.put("Client C/S Received Messages");
            omitAuditItemSet.put("Client C/S Sent Messages");

            omitAuditItemSet.put("Server Raw Received Bytes");
            omitAuditItemSet.put("Server Raw Sent Bytes");
            omitAuditItemSet.put("Server Routed Messages");
            omitAuditItemSet.put("Server Routed Bytes");
            omitAuditItemSet.put("Server C/S Received Messages");
            omitAuditItemSet.put("Server C/S Received Bytes");
            omitAuditItemSet.put("Server C/S Sent Messages");
            omitAuditItemSet.put("Server C/S Sent Bytes");

            omitAuditItemSet.put("Client Mail Messages Received");
            omitAuditItemSet.put("Client Mail Messages Sent");

            omitAuditItemSet.put("Client Offline Read Files");
            omitAuditItemSet.put("Client Offline Read Bytes");
            omitAuditItemSet.put("Client Offline Write Files");
            omitAuditItemSet.put("Client Offline Write Bytes");
            omitAuditItemSet.put("Client Online Read Files");
            omitAuditItemSet.put("Client Online Read Bytes");
            omitAuditItemSet.put("Client Online Write Files");
            omitAuditItemSet.put("Client Online Write Bytes");

            omitAuditItemSet.put("Server Read Files");
            omitAuditItemSet.put("Server Read Bytes");
            omitAuditItemSet.put("Server Write Files");
            omitAuditItemSet.put("Server Write Bytes");

            omitAuditItemSet.put("Client Exception Count");
            omitAuditItemSet.put("Client Offline Seconds");
            omitAuditItemSet.put("Client Online Seconds");
            omitAuditItemSet.put("Client Offline Idle Seconds");
            omitAuditItemSet.put("Client Online Idle Seconds");
        }

        /// <summary>
        /// Hands a server repository directory to the local repository service to open, with this
        /// Admin as the callback and the final flag fixed at true.
        /// </summary>
        private void loadRepository(BoundUser owner, RepositoryIdentifier identifier, java.io.File directory,
                bool isReadOnly) {

            ApplicationContext.debug("loadRepository: loading user " + owner.getUserName() + "'s " +
                identifier.name + " server repository");

            // repositoryService is set by onAddService only for the local service and cleared by
            // onRemoveService, so loading fails here while no local service is registered.
            if (repositoryService == null) {
                throw new AdminException("Repository service unavailable", false);
            }

            // The directory is passed as an absolute path string, not as a File.
            repositoryService.openRepository(owner, identifier, directory.getAbsolutePath(), this, isReadOnly, true);
        }

        /*
         * Used from host weblications to avoid synchronous peer.authenticateUser() which will fail when
         * the peers are behind firewalls.
         */
        private int logonUserWithPuidCheck(User user, string password) {
            // Tries a PUID match first and falls back to a regular authenticator logon; returns 0
            // for an enabled matched user, 1331 for a disabled one, and -1 on any exception.
            beginTransaction("logonUserWithPuidCheck", false, false);

            try {
                // Any exception from building the Puid or from the lookups below ends the method
                // with -1 and skips the fallback logon.
                Puid puid = new Puid(password);

                if (!puid.isNullPuid()) {                                                          // If the password is a PUID (any URI actually) and not null...
                    BoundUser boundUser = systemWeb.getUserForPuid(puid, true);                     // Passwords are PUID's of {me}/USER item.

                    // The PUID must map to this same user; if it maps to a different user or to
                    // none, the code falls through to the password logon.
                    if (user.Equals(boundUser)) {
                        bool isEnabled = authenticator.isUserEnabled(user);
                        // This return runs the finally block, so the transaction is closed before
                        // the result reaches the caller.
                        return(isEnabled ? 0 : 1331);
                    }
                }
            } catch (System.Exception) {
                // An exception also skips the fallback logon below.
                return(-1);
            } finally {
                endTransaction();
            }

            // Runs after the transaction has ended, so the normal password logon happens outside
            // the transaction lock.
            return(authenticator.logonUser(user, password));
        }


        /**
        * Request to register a new repository name by an adapter.
        * This will be forwarded to the repository service before
        * updating internal tables.
        *
        * @param owner of repository
        * @param currentIdentifier current repository identifier
        * @param newIdentifier new repository identifier
        * @param isServerRepository ignored on the server
        */
        private void noteRepositoryRenamedInternal(BoundUser owner, RepositoryIdentifier currentIdentifier, RepositoryIdentifier newIdentifier, bool isServerRepository) {
            // Marked as modifying, so both renames are flushed and clients synced when this
            // transaction closes at the outermost level.
            beginTransaction("noteRepositoryRenamedInternal", true, false);

            try {
                // SystemWeb gets only the new name, while systemInfoManager gets both full
                // identifiers and the server-repository flag.
                systemWeb.renameRepository(currentIdentifier, newIdentifier.name);
                systemInfoManager.renameRepository(owner, currentIdentifier, newIdentifier, isServerRepository);
            } finally {
                endTransaction();
            }
        }

        /**
        * The specified client session has been added to the server.
        * Called by the client session count monitor.
        */
        private void onAddClient(IClientSessionAsynchronous clientSession, int sessionCount) {
            // Locks the shared client property tree so the subtree and the count are updated
            // together.
            lock (clientSessionProperties) {
                // The key is the session object's identity hash in decimal, so onRemoveClient
                // finds the same subtree only when it is given the same object.
                string clientSessionName = java.lang.Integer.toString(java.lang.System.identityHashCode(clientSession));
                PropertyTree clientSessionTree = clientSessionProperties.addSubtree(clientSessionName, clientSession.ToString());
                clientSession.getSessionProperties(clientSessionTree);
                // Stores the monitor-supplied session count, not a count of subtrees.
                clientSessionProperties.setProperty(CLIENT_SESSION_COUNT_PROPERTY, new java.lang.Integer(sessionCount));
            }
            // Listeners are notified outside the lock.
            notifyPropertyTreeChanges();
        }

        /**
        * Notify the server when a service is added or removed.
        */
        private void onAddService(PeerEndPoint peerEndPoint, string marker, IServiceAdapter service) {
            // Only repository services are handled; other service types are ignored.
            if (service is com.renvonix.repository.IRepositoryService)
            {
                com.renvonix.repository.IRepositoryService repositoryService =
                    (com.renvonix.repository.IRepositoryService)service;
                // A service is treated as local when its end point equals the Orb's local peer end
                // point.
                bool isLocalService = peerEndPoint.Equals(Orb.getSingleton().getLocalPeerEndPoint());
                RepositoryServiceShell repositoryServiceShell = null;

                // The third argument is true here, while every other caller in this file passes
                // false.
                beginTransaction("onAddService", true, true);

                try {
                    systemWeb.addConnection(peerEndPoint);
                    repositoryServiceShell =
                        systemWeb.addRepositoryService(repositoryService, isLocalService);
                    if (repositoryServiceShell != null) {
                        if (isLocalService) {
                            // The cast assumes the local repository service is the server
                            // RepositoryService. Enabling the load queue after it is stored lets
                            // queued loads reach loadRepository.
                            this.repositoryService = (com.renvonix.repository.server.RepositoryService)repositoryService;
                            repositoryLoadQueue.enable(true);
                        }
                    }
                } finally {
                    endTransaction();
                }

                if (repositoryServiceShell != null) {
                    // Shell initialization runs after endTransaction, outside the transaction
                    // lock, and only when SystemWeb returned a shell.
                    repositoryServiceShell.initialize();
                }
            }
        }

        /**
        * Called when web classes are added or removed upon explicit request or
        * because a connection is lost or gained.
        */
        private void onClientSessionAddedOrRemoved(WebClassEvent @event) {

            // Component 0 of the event is taken as the ClientSession, and objectCount as the
            // current number of sessions.
            ClientSession clientSession = (ClientSession)@event.getObjectComponent(0);
            int webClassCount = @event.objectCount;
            // The counter is set right away for every event type, while the property tree changes
            // are queued.
            clientSessionCounter.setCount(webClassCount);

            // Type 0 queues an add task and type 1 a remove task; any other type only updates the
            // counter.
            switch (@event.type) {
            case 0 :
                servicePropertyChangeQueue.queue(new AddClientTask(this, clientSession, webClassCount));
                break;

            case 1 :
                servicePropertyChangeQueue.queue(new RemoveClientTask(this, clientSession, webClassCount));
                break;
            }
        }

        /**
        * Called when web classes are added or removed upon explicit request or
        * because a connection is lost or gained.
        */
        private void onCollaborationSessionAddedOrRemoved(WebClassEvent @event) {

            // Component 0 of the event is taken as the published session thumbnail, and
            // objectCount as the session count.
            CollaborationSessionThumbnail thumbnail = (CollaborationSessionThumbnail)@event.getObjectComponent(0);
            int sessionCount = @event.objectCount;

            // Type 0 queues a publish task and type 1 a removal task; any other type is ignored.
            switch (@event.type) {
            case 0 :
                servicePropertyChangeQueue.queue(new PublishCollaborationSessionTask(this, thumbnail, sessionCount));
                break;

            case 1 :
                servicePropertyChangeQueue.queue(new RemoveCollaborationSessionTask(this, thumbnail, sessionCount));
                break;
            }
        }

        /**
        * The specified collaboration session has been published.
        * Called by the client session count monitor.
        */
        private void onPublishCollaborationSession(
            CollaborationSessionThumbnail thumbnail, int sessionCount) {

            // Adds a subtree per moderator, keyed by a hash of the moderator, under the shared
            // collaboration property lock.
            lock (collaborationSessionProperties) {

                // A string moderator is keyed by its string content hash, anything else by the
                // object's hash, and onRemoveCollaborationSession derives the key the same way so
                // the subtree can be found again.
                object moderatorRoot = thumbnail.moderator;
                string moderatorName;
                if (moderatorRoot is string)
                    moderatorName = java.lang.Integer.toString(StringImpl.hashCode((string)moderatorRoot));
                else
                    moderatorName = java.lang.Integer.toString(ObjectImpl.hashCode(moderatorRoot));

                string collaborationSessionDescription =
                    thumbnail.name + " [" + thumbnail.leaderUser.ToString() + "]";

                PropertyTree collaborationSessionTree =
                    collaborationSessionProperties.getSubTree(moderatorName);

                // The subtree and count are written only when no subtree exists for this
                // moderator; a repeat publish changes nothing but still notifies.
                if (collaborationSessionTree == null) {
                    collaborationSessionTree =
                        collaborationSessionProperties.addSubtree(moderatorName, collaborationSessionDescription);

                    collaborationSessionProperties.setProperty(
                    COLLABORATION_SESSION_COUNT_PROPERTY, new java.lang.Integer(sessionCount));
                }
            }
            // Listeners are notified outside the lock.
            notifyPropertyTreeChanges();
        }

        /**
        * The specified client session has been removed from the server.
        * Called by the client session count monitor.
        */
        private void onRemoveClient(ClientSession clientSession, int sessionCount) {
            // Undoes onAddClient under the same lock: removes the session's subtree and stores the
            // new count.
            lock (clientSessionProperties) {
                // Same key derivation as onAddClient, the identity hash of the session object.
                string clientSessionName = java.lang.Integer.toString(java.lang.System.identityHashCode(clientSession));
                clientSessionProperties.removeSubTree(clientSessionName);
                clientSessionProperties.setProperty(CLIENT_SESSION_COUNT_PROPERTY, new java.lang.Integer(sessionCount));
            }
            notifyPropertyTreeChanges();
        }

        /**
        * The specified collaboration session has been removed.
        * Called by the client session count monitor.
        */
        private void onRemoveCollaborationSession(
            CollaborationSessionThumbnail thumbnail, int sessionCount) {

            // Undoes onPublishCollaborationSession under the same lock.
            lock (collaborationSessionProperties) {

                object moderatorRoot = thumbnail.moderator;
                string moderatorName;
                if (moderatorRoot is string)
                    moderatorName = java.lang.Integer.toString(StringImpl.hashCode((string)moderatorRoot));
                else
                    moderatorName = java.lang.Integer.toString(ObjectImpl.hashCode(moderatorRoot));

                // The subtree is removed and the count set whether or not a subtree existed for
                // this key.
                collaborationSessionProperties.removeSubTree(moderatorName);
                collaborationSessionProperties.setProperty(
                    COLLABORATION_SESSION_COUNT_PROPERTY, new java.lang.Integer(sessionCount));
            }
            notifyPropertyTreeChanges();
        }

        /**
        * Notify the server when a service is added or removed.
        */
        private void onRemoveService(PeerEndPoint peerEndPoint, string marker, IServiceAdapter service) {
            // Marked as modifying, so the removal is flushed and clients synced when the
            // transaction closes.
            beginTransaction("onRemoveService", true, false);

            try {
                if (service is com.renvonix.repository.IRepositoryService)
                {
                    com.renvonix.repository.IRepositoryService repositoryService =
                        (com.renvonix.repository.IRepositoryService)service;
                    systemWeb.removeRepositoryService(repositoryService);
                    // For the local service the load queue is disabled before repositoryService is
                    // cleared, so loads that are still queued stop being enabled.
                    if (peerEndPoint.Equals(Orb.getSingleton().getLocalPeerEndPoint())) {
                        repositoryLoadQueue.enable(false);
                        this.repositoryService = null;
                    }
                }
            } finally {
                endTransaction();
            }
        }

        /**
        * SystemWeb event reporting function.  The provided message is ignored.
        */
        private void onSystemWebEvent(string message) {
        }

        /**
        * Called when the server-side URL connects to an opposing URL.
        */
        private void onUrlConnect(PeerEndPoint peerEndPoint) {
            // Registers the connected peer end point with SystemWeb inside a modifying
            // transaction.
            beginTransaction("onUrlConnect", true, false);

            try {
                systemWeb.addConnection(peerEndPoint);
            } finally {
                endTransaction();
            }
        }

        /**
        * Called when the server-side URL disconnects from an opposing URL.
        */
        private void onUrlDisconnect(PeerEndPoint peerEndPoint) {
            // Removes the disconnected peer end point from SystemWeb inside a modifying
            // transaction.
            beginTransaction("onUrlDisconnect", true, false);

            try {
                systemWeb.removeConnection(peerEndPoint);
            } finally {
                endTransaction();
            }
        }

        /// <summary>
        /// Wraps the load arguments in a RepositoryLoader and queues it on repositoryLoadQueue,
        /// which onAddService and onRemoveService enable and disable.
        /// </summary>
        private void queueRepositoryLoad(BoundUser owner, RepositoryIdentifier identifier, java.io.File directory, bool isReadOnly) {
            repositoryLoadQueue.queue(new RepositoryLoader(this, owner, identifier, directory, isReadOnly));
        }
    }
}
