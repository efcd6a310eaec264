/*
 * Holds the client's one process-wide context. The constructor reads the licence key and the
 * configuration. `run` then drives startup: initialise, choose an identity, sign in as often as
 * needed, then launch. `goOnline`, `goOffline` and Orb events of type 16 move the client between
 * online and offline. Going online looks up the admin service, establishes a session, applies the
 * properties the server returns, then blocks until `update` sees the admin's initialization event.
 * Going offline drops the admin and falls back to the local profile file. While
 * `initiatedStateChange` is set, `onOrbEvent` ignores events, so a switch this class starts is not
 * processed twice.
 */
#pragma warning disable 108
#pragma warning disable 618

using com.ms.vjsharp.lang;
using System;

namespace com.renvonix.client
{
    [com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/utils/IAutoSingleton;com/renvonix/admin/IClientContext;com/renvonix/net/IOrbEventSubscriber;com/renvonix/client/IClientSecurityHandler;")]
    public partial class ClientContext : com.renvonix.utils.ExtendedObservable, com.renvonix.utils.IAutoSingleton, com.renvonix.admin.IClientContext, com.renvonix.net.IOrbEventSubscriber, IClientSecurityHandler
    {
        /// <summary>
        /// Appended by `restartObnoFen` to the restart command line: this one when `forceOnline` is
        /// false, the next one when it is true.
        /// </summary>
        public const string RESTART_ARGUMENTS = "-y";
        public const string RESTART_ONLINE_ARGUMENTS = "-z";
        /// <summary>
        /// Keys under which `runLaunch` sets the signed-in user name and the full product version
        /// as standard context items on Disco.
        /// </summary>
        public const string CONTEXT_USERNAME = "UserName";
        public const string CONTEXT_PRODUCT_VERSION = "ProductVersion";
        /// <summary>
        /// Set once by `initializeClass`, read by `getSingleton`, and cleared by `selfDestruct`.
        /// </summary>
        private static com.renvonix.client.ClientContext singleton;
        /// <summary>
        /// Folder ids passed to `SHGetFolderPath`: 26 selects the roaming application-data folder
        /// and 28 the local, non-roaming one.
        /// </summary>
        private const int CSIDL_APPDATA = 26;
        private const int CSIDL_LOCAL_APPDATA = 28;
        /// <summary>
        /// Sentinel values in `staticDiscoveryPropertiesMap`. UNKNOWN marks a registered name not
        /// yet looked up; NULL marks a name the lookup answered with null. Both are compared by
        /// reference, so only these constants count as sentinels.
        /// </summary>
        private const string DISCOVERY_VALUE_UNKNOWN = "DiscoveryValueUnknown";
        private const string DISCOVERY_VALUE_NULL = "DiscoveryValueNull";
        private const string RESOURCE_ENABLE_AUTO_SIGNIN = "EnableAutoSignIn";
        /// <summary>
        /// Signalled by `update` when the initialization event arrives;
        /// `waitUntilIntializationComplete` waits on it.
        /// </summary>
        private readonly com.renvonix.utils.EventNotifier notifier;
        /// <summary>
        /// Holds events that `update` receives while `isInitialized` is false. It is emptied into
        /// the router once an initialization event is seen.
        /// </summary>
        private readonly com.fenvovio.jgl.Queue initializationQueue;
        private readonly com.renvonix.client.IApplicationHost applicationHost;
        private readonly com.renvonix.admin.AdminSurrogate adminSurrogate;
        private readonly com.renvonix.client.ClientNotificationRouter clientNotificationRouter;
        /// <summary>
        /// True only when the "Secure" configuration property equals "enabled" in any case.
        /// `runInitialize` then adds flag 256 to the Orb configuration.
        /// </summary>
        private readonly bool useSecureConnection;
        /// <summary>
        /// Read from the "AdminHost" configuration property. When it is null, `canGoOnline` is
        /// false, so the Orb is never configured for a server.
        /// </summary>
        private readonly string adminServerUrl;
        /// <summary>
        /// Maps discovery property names to fetched values or to one of the two sentinels. Every
        /// access locks on the map itself.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap staticDiscoveryPropertiesMap;
        private readonly com.renvonix.client.ClientState clientState;
        /// <summary>
        /// Receives the licence key only when `readLicenseKey` finds a valid one. All the `may...`
        /// feature queries below delegate to it.
        /// </summary>
        private readonly com.renvonix.admin.LicenseFeatureAdapter featureEnabler;
        /// <summary>
        /// These three factories stay null until `runLaunch` looks them up. The `allocate...`
        /// methods do a fresh lookup on every call instead.
        /// </summary>
        private com.renvonix.design.IDesignSessionFactory clientDesignSessionFactory;
        private com.renvonix.drawing.IDrawingSessionFactory clientDrawingSessionFactory;
        private com.renvonix.BOM.IBOMTableSessionFactory clientBOMTableSessionFactory;
        /// <summary>
        /// The admin object last passed to `setAdmin`, cast to `IUserAdmin`. It is null while
        /// offline.
        /// </summary>
        private com.renvonix.admin.IUserAdmin userAdmin;
        /// <summary>
        /// Loaded only while null, by offline or online processing, so the same profile object
        /// survives later switches between online and offline.
        /// </summary>
        private com.renvonix.utils.Profile userProfile;
        /// <summary>
        /// Set false in `doPostOnlineProcessing` just before `clientIsReady`, and set true by
        /// `update` when the initialization event arrives.
        /// </summary>
        private bool isInitialized;
        private bool loadedRepositories;
        /// <summary>
        /// True while `goOnline`, `goOffline` or `runSignIn` is connecting or disconnecting.
        /// `onOrbEvent` returns early while it is set.
        /// </summary>
        private bool initiatedStateChange;
        private com.renvonix.addon.client.AddOnContext addOnContext;
        /// <summary>
        /// Checksum of the local profile file. It is sent to the server in `establishSession` and
        /// refreshed whenever `saveUserProfile` writes the file.
        /// </summary>
        private long localUserProfileChecksum;
        private string passportSignOutURL;
        private bool safeForQueries;
        /// <summary>
        /// Null when no valid key was read. The edition checks then return false, except `isBasic`,
        /// which returns true.
        /// </summary>
        private com.renvonix.executive.license.LicenseKey licenseKey;
        /// <summary>
        /// True only during the `Orb.connect` call in `goOnline`. It lets `mayEndExistingSession`
        /// ask the host again after the first time.
        /// </summary>
        private bool areWeExplicitlyTryingToSignIn;
        /// <summary>
        /// Set after the first `mayEndExistingSession` prompt or after a successful sign-in. From
        /// then on, implicit reconnects answer false without asking.
        /// </summary>
        private bool haveFirstMayEndExistingSession;
        private bool terminated;

        /// <summary>
        /// Windows shell call that writes the chosen folder path into the buffer. It returns 0 on
        /// success. The window handle, token and flags are all passed as 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ShFolder", EntryPoint = "SHGetFolderPath", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int SHGetFolderPath(int hwndOwner, int nFolder, int hToken, int dwFlags, System.Text.StringBuilder pszPath);

        /// <summary>
        /// Builds the context in a fixed order. It installs a `ClientSecurityContext` whose handler
        /// is this object before the Orb is initialised, and it stores a valid licence key before
        /// asking whether the licence allows connecting. From the configuration, the licence and
        /// the host it derives the start flags (`canGoOnline`, auto sign-in, connect after startup)
        /// that it hands to `ClientState`. Any exception propagates out of `initializeClass`, which
        /// leaves the singleton null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private ClientContext(com.renvonix.client.IApplicationHost applicationHost, com.renvonix.admin.AdminSurrogate adminSurrogate)
        {
            this.notifier = new com.renvonix.utils.EventNotifier();
            this.initializationQueue = new com.fenvovio.jgl.Queue();
            this.clientNotificationRouter = new com.renvonix.client.ClientNotificationRouter();
            this.staticDiscoveryPropertiesMap = new com.fenvovio.jgl.HashMap();
            this.featureEnabler = new com.renvonix.admin.LicenseFeatureAdapter();
            this.terminated = false;
            com.renvonix.utils.ApplicationContext.getSingleton().registerAutoSingleton(this);
            this.applicationHost = applicationHost;
            this.adminSurrogate = adminSurrogate;
            com.renvonix.client.ClientSecurityContext securityContext = new com.renvonix.client.ClientSecurityContext();
            // The security context reports sign-in events to this object, such as `getOnlineUser`,
            // `noteSuccessfulSignIn` and `mayEndExistingSession`, so the host prompts are raised
            // from here.
            securityContext.setClientSecurityHandler(this);
            com.renvonix.security.SecurityContext.setSecurityContext(securityContext);
            com.renvonix.net.Orb.initializeClass();
            this.adminServerUrl = com.renvonix.utils.Configurator.getSingleton().getProperty("AdminHost");
            this.useSecureConnection = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("enabled", com.renvonix.utils.Configurator.getSingleton().getProperty("Secure"));
            this.registerStaticDiscoveryProperty(RESOURCE_ENABLE_AUTO_SIGNIN);
            // The host's offline wish is read before the registry override is applied. It becomes
            // the network monitor's run-once setting and the initial working-offline state.
            bool wantToStartOffline = applicationHost.queryWantToStartOffline();
            this.checkForceNoNetwork();
            com.renvonix.net.NetworkMonitor.getSingleton().setRunOnce(wantToStartOffline);
            // `&&` short-circuits: `mayConnectToServer` runs only after `readLicenseKey` has
            // handed a valid key to `featureEnabler`. Without a valid key, `mayConnect` is false.
            bool mayConnect = this.readLicenseKey() && this.mayConnectToServer();
            string allowClientToConnect = com.renvonix.utils.Configurator.getSingleton().getProperty("AllowClientToConnect");
            // Example: AdminHost is set, the licence allows connecting and AllowClientToConnect is
            // unset, so the result is true. AllowClientToConnect set to "Disabled" in any case
            // gives false.
            bool canGoOnline = this.adminServerUrl != null && mayConnect && (allowClientToConnect == null || !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(allowClientToConnect, "disabled"));
            bool isAutoSignInEnabled = false;
            // The discovery property is only consulted when going online is possible and the host
            // allows auto sign-in. Consulting it may trigger a network lookup of every unknown
            // discovery property.
            if (canGoOnline && applicationHost.enableAutoSignIn())
            {
                string enableAutoSignIn = this.getStaticDiscoveryProperty(RESOURCE_ENABLE_AUTO_SIGNIN);
                // A missing value, or any value other than "no" in any case, enables auto sign-in.
                isAutoSignInEnabled = enableAutoSignIn == null || !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(enableAutoSignIn, "no");
            }
            string mode = com.renvonix.utils.Configurator.getSingleton().getProperty("Mode");
            // Example: auto sign-in is enabled, the host does not ask to start offline and Mode is
            // "Server", so the client tries to connect after startup. A Mode of "standalone" in
            // any case turns this off.
            bool tryToConnectAfterStartup = isAutoSignInEnabled && !wantToStartOffline && !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("Standalone", mode);
            this.clientState = new com.renvonix.client.ClientState(canGoOnline, isAutoSignInEnabled, tryToConnectAfterStartup);
            this.clientState.setIsUserWorkingOffline(wantToStartOffline);
            this.addOnContext = new com.renvonix.addon.client.AddOnContext();
        }

        /// <summary>
        /// Returns the roaming product folder, creating it if it is missing.
        /// </summary>
        public static java.io.File getProductRoamingDirectory()
        {
            return getProductProfileDirectory(CSIDL_APPDATA);
        }

        /// <summary>
        /// Static synchronized methods lock on the type, so these three calls and `initializeClass`
        /// exclude one another. The assert runs before the field is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static com.renvonix.client.ClientContext getSingleton()
        {
            com.renvonix.utils.ErrorHandling.assert(isClassInitialized());
            return singleton;
        }

        /// <summary>
        /// Creates the context only on the first call; later calls ignore their arguments. If the
        /// constructor throws, the field stays null and a later call tries again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public static void initializeClass(com.renvonix.client.IApplicationHost applicationHost, com.renvonix.admin.AdminSurrogate adminSurrogate)
        {
            if (singleton == null)
            {
                singleton = new com.renvonix.client.ClientContext(applicationHost, adminSurrogate);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static bool isClassInitialized()
        {
            return singleton != null;
        }

        /// <summary>
        /// Acts only while the static singleton is set, so a second call does nothing. It saves a
        /// modified profile and logs the user off with the auditor's new items, then clears and
        /// terminates the auditor. Any failure is reported, and the singleton is cleared either
        /// way.
        /// </summary>
        public virtual void selfDestruct()
        {
            if (singleton != null)
            {
                try
                {
                    if (this.userProfile != null && this.userProfile.isModified())
                    {
                        this.saveUserProfile();
                    }

                    com.renvonix.admin.UserContext userContext = this.getUserContext();
                    if (this.adminSurrogate.haveAdmin() && userContext != null)
                    {
                        com.fenvovio.jgl.Sequence newItems = com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().getNewItems();
                        this.adminSurrogate.logoffUser(userContext, newItems);
                        com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().clearNewItems();
                        com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().terminate();
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                }

                singleton = null;
            }
        }

        /// <summary>
        /// Reacts only to event type 16, the type `runInitialize` subscribes to. When the Orb mode
        /// afterwards is 0 it runs offline processing, otherwise online processing, passing the
        /// event argument on to the change notifications. Errors are turned into an advisory
        /// message rather than thrown.
        /// </summary>
        public virtual void onOrbEvent(com.renvonix.net.OrbEvent @event)
        {
            // A switch this class started itself already runs the matching processing, so reacting
            // here would run it twice.
            if (this.initiatedStateChange)
            {
                return;
            }

            try
            {
                if (@event.type == 16)
                {
                    if (com.renvonix.net.Orb.getSingleton().getMode() == 0)
                    {
                        this.doPostOfflineProcessing(@event.argument);
                    }
                    else
                    {
                        this.doPostOnlineProcessing(@event.argument);
                    }
                }
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.advise(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).ToString());
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual string changePassword()
        {
            return this.applicationHost.changePassword();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual com.renvonix.admin.BoundUser getOfflineUser()
        {
            // Answers an offline sign-in with whatever user `ClientState` currently holds, which
            // may be null.
            return this.clientState.getCurrentUser();
        }

        /// <summary>
        /// Asks the host for credentials and returns the user the host leaves in `userInOut[0]`,
        /// with the password written to `passwordOut`. Host choices 32 and 2 cancel. Choice 8
        /// switches to working offline and turns off opportunistic reconnects. Any other choice
        /// sets status 2 and proceeds.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual com.renvonix.utils.User getOnlineUser(com.renvonix.utils.User lastUser, string[] passwordOut, com.renvonix.security.AuthenticationFailure previousAttempt, bool mayChangeUser, bool[] resetPasswordOut, com.renvonix.utils.Passport[] passportOut)
        {
            com.renvonix.utils.User[] userInOut = new com.renvonix.utils.User[1];
            // Before startup completes, the dialog is prefilled with the caller's last user;
            // afterwards with the current user.
            userInOut[0] = !this.clientState.getHasStartupCompleted() ? lastUser : this.clientState.getCurrentUser();
            // On the first prompt of a sign-in round, a failure reason 2 is replaced by reason 1
            // and the flag is cleared. A second failure in the same round then shows reason 2
            // unchanged.
            if (previousAttempt.reason == 2 && this.clientState.getIsFirstSignInIteration())
            {
                this.clientState.setIsFirstSignInIteration(false);
                previousAttempt = new com.renvonix.security.AuthenticationFailure(1);
            }

            int choice = this.applicationHost.querySignIn(userInOut, passwordOut, previousAttempt, resetPasswordOut, this.clientState);
            if (choice == 32 || choice == 2)
            {
                // The first-iteration flag is reset on cancel or offline, so the next sign-in
                // round starts fresh.
                this.clientState.setIsFirstSignInIteration(true);
                throw new com.renvonix.utils.UserCanceledOperationException();
            }

            if (choice == 8)
            {
                this.clientState.setIsFirstSignInIteration(true);
                com.renvonix.net.Orb.getSingleton().enableOppertunistic(false, false);
                throw new com.renvonix.net.WorkOfflineException(0, "", false);
            }

            this.applicationHost.setStatus(2);
            return userInOut[0];
        }

        public virtual string getUserPassword(com.renvonix.admin.BoundUser user)
        {
            return this.applicationHost.getUserPassword(user);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
        public virtual bool mayEndExistingSession()
        {
            if (!this.areWeExplicitlyTryingToSignIn && this.haveFirstMayEndExistingSession)
            {
                return false;
            }

            this.haveFirstMayEndExistingSession = true;
            if (!this.applicationHost.queryEndExistingSession())
            {
                throw new com.renvonix.utils.UserCanceledOperationException();
            }

            return true;
        }

        /// <summary>
        /// Before startup completes, the user and password are kept as a partial identity, which
        /// `runLaunch` later binds to the server alias. Afterwards, the identity is stored at once,
        /// bound by user name only.
        /// </summary>
        public virtual void notePasswordChanged(com.renvonix.utils.User user, string password)
        {
            if (!this.clientState.getHasStartupCompleted())
            {
                this.clientState.addPartialIdentity(user, password);
            }
            else
            {
                com.renvonix.admin.BoundUser boundUser = new com.renvonix.admin.BoundUser(user.getUserName());
                this.applicationHost.storeIdentity(new com.renvonix.client.UserAndPassword(boundUser, password));
            }
        }

        /// <summary>
        /// Resets the first-iteration flag, so a later failure prompt again substitutes reason 1
        /// for reason 2. It also marks the existing-session question as already settled.
        /// </summary>
        public virtual void noteSuccessfulSignIn(com.renvonix.admin.BoundUser user, string password)
        {
            this.clientState.setIsFirstSignInIteration(true);
            this.clientState.setUserIdentity(user, password);
            this.applicationHost.storeIdentity(new com.renvonix.client.UserAndPassword(user, password));
            this.haveFirstMayEndExistingSession = true;
        }

        /// <summary>
        /// Routes admin notifications, holding back any that arrive before initialization. An
        /// initialization event, alone or inside a `ClientEvent` array, sets the flag, wakes
        /// `waitUntilIntializationComplete` and empties the queue into the router. The event in
        /// hand is then routed directly, after the ones queued before it.
        /// </summary>
        public virtual void update(com.renvonix.net.IRemoteObservable observable, object @event)
        {
            if (@event is com.renvonix.admin.ClientInitializationEvent)
            {
                this.isInitialized = true;
                this.notifier.signalEvent();
                while (!this.initializationQueue.isEmpty())
                {
                    this.clientNotificationRouter.execute(this.initializationQueue.pop());
                }
            }
            else if (@event is com.renvonix.admin.ClientEvent[])
            {
                foreach (com.renvonix.admin.ClientEvent clientEvent in (com.renvonix.admin.ClientEvent[])@event)
                {
                    if (clientEvent is com.renvonix.admin.ClientInitializationEvent)
                    {
                        this.isInitialized = true;
                        this.notifier.signalEvent();
                        while (!this.initializationQueue.isEmpty())
                        {
                            this.clientNotificationRouter.execute(this.initializationQueue.pop());
                        }
                    }
                }
            }

            // Once initialized, events go straight to the router. Before that, they are queued,
            // and an array that contained the initialization event has already emptied the queue.
            if (this.isInitialized)
            {
                this.clientNotificationRouter.execute(@event);
            }
            else
            {
                this.initializationQueue.push(@event);
            }
        }

        /// <summary>
        /// The three `allocate...` methods look the factory up on the local Orb on every call. The
        /// `getClient...` getters return the copies `runLaunch` cached.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual com.renvonix.BOM.IBOMTableSessionFactory allocateBOMTableSessionFactory()
        {
            return (com.renvonix.BOM.IBOMTableSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "BOMTableSessionFactory");
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual com.renvonix.design.IDesignSessionFactory allocateDesignSessionFactory()
        {
            return (com.renvonix.design.IDesignSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "DesignSessionFactory");
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual com.renvonix.drawing.IDrawingSessionFactory allocateDrawingSessionFactory()
        {
            return (com.renvonix.drawing.IDrawingSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "DrawingSessionFactory");
        }

        public virtual bool canGoOnline()
        {
            // Fixed at construction from the admin URL, the licence and AllowClientToConnect; it
            // never changes afterwards.
            return this.clientState.getCanGoOnline();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/client/OfflineException;com/renvonix/utils/UserCannotChangePasswordException;java/lang/Exception;")]
        public virtual void changePassword(string newPassword)
        {
            string currentPassword = this.getPassword();
            this.changePassword(currentPassword, newPassword);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("3;com/renvonix/client/OfflineException;com/renvonix/utils/UserCannotChangePasswordException;java/lang/Exception;")]
        public virtual void changePassword(string currentPassword, string newPassword)
        {
            com.renvonix.admin.BoundUser user = this.getUserContext().getUser();
            com.renvonix.utils.Encryptor encryptor = new com.renvonix.utils.Encryptor();
            com.renvonix.utils.IEncryptor adminEncryptor = this.getAdmin().getEncryptor();
            string encryptedCurrentPassword = encryptor.encrypt(adminEncryptor, currentPassword);
            string encryptedNewPassword = encryptor.encrypt(adminEncryptor, newPassword);
            int result = this.getUserAdmin().changeUserPassword(encryptor, user, encryptedCurrentPassword, encryptedNewPassword);
            // Result 0 stores the new password with the host and in the security context. Result 5
            // throws `UserCannotChangePasswordException`, and any other result is raised as a
            // Win32 exception carrying that code.
            if (result == 0)
            {
                this.setPassword(newPassword);
            }
            else
            {
                if (result == 5)
                {
                    throw new com.renvonix.utils.UserCannotChangePasswordException();
                }

                throw new com.ms.wfc.core.WFCWin32Exception(result);
            }
        }

        public virtual com.renvonix.addon.client.AddOnContext getAddOnContext()
        {
            return this.addOnContext;
        }

        public virtual com.renvonix.admin.IAdmin getAdmin()
        {
            return this.adminSurrogate;
        }

        public virtual int getAssemblyUniquePartRestriction()
        {
            return this.featureEnabler.getAssemblyUniquePartRestriction();
        }

        public virtual com.renvonix.BOM.IBOMTableSessionFactory getClientBOMTableSessionFactory()
        {
            return this.clientBOMTableSessionFactory;
        }

        public virtual com.renvonix.design.IDesignSessionFactory getClientDesignSessionFactory()
        {
            return this.clientDesignSessionFactory;
        }

        public virtual com.renvonix.drawing.IDrawingSessionFactory getClientDrawingSessionFactory()
        {
            return this.clientDrawingSessionFactory;
        }

        /// <summary>
        /// Reads the address the server sent during online processing from the current user's
        /// registry key. On a read failure, or when the value is absent, it returns the built-in
        /// default address.
        /// </summary>
        public virtual string getCommonRenvonixAssistantEmailAddress()
        {
            string emailAddress = null;
            try
            {
                com.ms.wfc.app.RegistryKey userKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
                emailAddress = (string)userKey.getValue("CommonRenvonixAssistantEmail");
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }

            return emailAddress == null ? "support@helpdesk.example" : emailAddress;
        }

        /// <summary>
        /// The default user gets the shared "default user" folder. Any other user gets a folder
        /// named by the non-localized user name, or by the user's non-localized string form when
        /// `includeServerAliasInName` is true.
        /// </summary>
        public virtual java.io.File getCurrentUserNonRoamingDirectory(bool includeServerAliasInName)
        {
            java.io.File productDirectory = getProductProfileDirectory(CSIDL_LOCAL_APPDATA);
            com.renvonix.admin.BoundUser user = this.getUserContext().getUser();
            if (user.isDefaultUser())
            {
                return this.getDefaultUserNonRoamingDirectory();
            }

            string userDirectoryName = !includeServerAliasInName ? user.getNonLocalizedUserName() : user.toNonLocalizedString();
            return new java.io.File(productDirectory, userDirectoryName);
        }

        public virtual java.io.File getCurrentUserRoamingDirectory()
        {
            // Same choice as the non-roaming form but under the roaming folder, always named by
            // the non-localized user name.
            java.io.File productDirectory = getProductProfileDirectory(CSIDL_APPDATA);
            com.renvonix.admin.BoundUser user = this.getUserContext().getUser();
            return !user.isDefaultUser() ? new java.io.File(productDirectory, user.getNonLocalizedUserName()) : this.getDefaultUserRoamingDirectory();
        }

        public virtual java.io.File getDefaultUserNonRoamingDirectory()
        {
            java.io.File productDirectory = getProductProfileDirectory(CSIDL_LOCAL_APPDATA);
            return new java.io.File(productDirectory, "default user");
        }

        public virtual java.io.File getDefaultUserRoamingDirectory()
        {
            java.io.File productDirectory = getProductProfileDirectory(CSIDL_APPDATA);
            return new java.io.File(productDirectory, "default user");
        }

        /// <summary>
        /// The cast holds because the constructor installs a `ClientSecurityContext` as the
        /// security context.
        /// </summary>
        public virtual string getPassword()
        {
            return ((com.renvonix.client.ClientSecurityContext)com.renvonix.security.SecurityContext.getSingleton()).getPassword();
        }

        /// <summary>
        /// Looks discovery properties up lazily and in batches. When the asked name is still
        /// UNKNOWN, the network is up and the executive is not running offline, every UNKNOWN name
        /// is fetched in one `lookupResources` call. Example: with A and B both unknown, `get(A)`
        /// fetches both. If B comes back null, it is stored as NULL, so `get(B)` later returns null
        /// without a lookup.
        /// </summary>
        public virtual string getStaticDiscoveryProperty(string name)
        {
            lock (this.staticDiscoveryPropertiesMap)
            {
                string value = (string)this.staticDiscoveryPropertiesMap.get(name);
                try
                {
                    // Reference comparison works because only this class's constant objects are
                    // stored as sentinels. A name that was never registered reads as null and
                    // triggers no lookup.
                    if (object.ReferenceEquals(value, DISCOVERY_VALUE_UNKNOWN) && com.renvonix.net.NetworkMonitor.getSingleton().isNetworkAvailable() && !com.renvonix.executive.Executive.getSingleton().isRunningOffline())
                    {
                        com.fenvovio.jgl.Array unknownNames = new com.fenvovio.jgl.Array();
                        com.fenvovio.jgl.ForwardIterator iterator = this.staticDiscoveryPropertiesMap.start();
                        while (!iterator.atEnd())
                        {
                            com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair)iterator.get();
                            if (object.ReferenceEquals(entry.second, DISCOVERY_VALUE_UNKNOWN))
                            {
                                unknownNames.add(entry.first);
                            }

                            iterator.advance();
                        }

                        // `lookupResources` is taken to return one value per name, matched by
                        // index.
                        string[] names = new string[unknownNames.size()];
                        unknownNames.copyTo(names);
                        string[] values = com.renvonix.executive.Disco.getSingleton().lookupResources(names, null, null);
                        for (int i = 0; i < names.Length; i++)
                        {
                            this.staticDiscoveryPropertiesMap.put(names[i], values[i] != null ? values[i] : DISCOVERY_VALUE_NULL);
                        }

                        value = (string)this.staticDiscoveryPropertiesMap.get(name);
                    }
                }
                catch (System.Exception e)
                {
                    // On failure the error goes to standard output and the names keep UNKNOWN, so
                    // the next call retries the lookup.
                    java.lang.System.@out.println(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }

                // Both sentinels come back as null, so callers see no difference between
                // unregistered, not yet fetched and fetched as null.
                return !object.ReferenceEquals(value, DISCOVERY_VALUE_NULL) && !object.ReferenceEquals(value, DISCOVERY_VALUE_UNKNOWN) ? value : null;
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/client/OfflineException;")]
        public virtual com.renvonix.admin.IUserAdmin getUserAdmin()
        {
            // Orb mode 0 is treated as offline here, as in `isOnline`. Outside mode 0 the result
            // may still be null if no admin has been set.
            if (com.renvonix.net.Orb.getSingleton().getMode() == 0)
            {
                throw new com.renvonix.client.OfflineException();
            }

            return this.userAdmin;
        }

        public virtual com.renvonix.admin.UserContext getUserContext()
        {
            return com.renvonix.security.SecurityContext.getLocalUserContext();
        }

        public virtual com.renvonix.utils.Profile getUserProfile()
        {
            return this.userProfile;
        }

        /// <summary>
        /// Returns false when the host vetoes or a later step throws. Failures while saving the
        /// profile or logging off are only reported, and the disconnect still goes ahead.
        /// `noteChanges` runs in the finally block, so observers are notified even after a veto.
        /// </summary>
        public virtual bool goOffline()
        {
            // Set first so that the Orb event raised by the disconnect below is ignored by
            // `onOrbEvent`.
            this.initiatedStateChange = true;
            try
            {
                if (!this.applicationHost.queryCanGoOffline())
                {
                    return false;
                }

                this.applicationHost.noteGoingOffline();
                try
                {
                    if (this.userProfile != null && this.userProfile.isModified())
                    {
                        this.saveUserProfile();
                    }

                    com.renvonix.admin.UserContext userContext = this.getUserContext();
                    if (this.adminSurrogate.haveAdmin() && userContext != null)
                    {
                        // Unlike `selfDestruct`, this logoff sends an empty audit list and leaves
                        // the auditor running.
                        this.adminSurrogate.logoffUser(userContext, new com.fenvovio.jgl.Array());
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                }

                // Opportunistic reconnects are turned off before disconnecting, so the client
                // stays offline until it is asked to go online.
                com.renvonix.net.Orb.getSingleton().enableOppertunistic(false, false);
                com.renvonix.net.Orb.getSingleton().disconnect();
                this.doPostOfflineProcessing(null);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                this.initiatedStateChange = false;
                this.noteChanges();
            }
        }

        /// <summary>
        /// Connects and runs online processing, repeating while the host answers a failure with
        /// choice 128. A user cancel turns off opportunistic reconnects and propagates. A
        /// work-offline request ends the loop quietly. Host choice 64 restarts the program through
        /// `restartObnoFen`, which always throws `RestartException`.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/RestartException;")]
        public virtual void goOnline()
        {
            bool retry = true;
            while (retry)
            {
                retry = false;
                this.initiatedStateChange = true;
                this.applicationHost.enableConnectStatus(true);
                try
                {
                    java.lang.Throwable failure = null;
                    try
                    {
                        this.areWeExplicitlyTryingToSignIn = true;
                        // The flag set just before lets `mayEndExistingSession` prompt the host
                        // during this connect; the finally clears it again.
                        com.renvonix.net.Orb.getSingleton().connect();
                    }
                    catch (com.renvonix.utils.UserCanceledOperationException)
                    {
                        com.renvonix.net.Orb.getSingleton().enableOppertunistic(false, false);
                        throw;
                    }
                    catch (com.renvonix.net.WorkOfflineException)
                    {
                        com.renvonix.net.Orb.getSingleton().enableOppertunistic(false, false);
                        // Leaves the while loop; the finally blocks still reset the state flags
                        // and the connect status.
                        break;
                    }
                    catch (System.Exception e)
                    {
                        failure = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    }
                    finally
                    {
                        this.areWeExplicitlyTryingToSignIn = false;
                    }

                    try
                    {
                        // Opportunistic reconnects are turned back on only after online processing
                        // has succeeded.
                        if (failure == null)
                        {
                            this.doPostOnlineProcessing(null);
                            com.renvonix.net.Orb.getSingleton().enableOppertunistic(true, false);
                        }
                    }
                    catch (System.Exception e)
                    {
                        java.lang.Throwable processingFailure = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        // When online processing fails after connecting, offline processing puts
                        // the client back in a consistent offline state, and the failure is then
                        // shown to the host.
                        this.doPostOfflineProcessing(null);
                        failure = processingFailure;
                    }

                    if (failure != null)
                    {
                        // The failure dialog is offered without a cancel option from this path.
                        this.clientState.setMayCancel(false);
                        int choice = this.applicationHost.querySignInFailed(failure, this.clientState);
                        if (choice == 128)
                        {
                            retry = true;
                        }
                        else if (choice == 64)
                        {
                            this.restartObnoFen(true);
                        }
                    }
                }
                finally
                {
                    this.initiatedStateChange = false;
                    this.applicationHost.enableConnectStatus(false);
                }
            }
        }

        /// <summary>
        /// The edition checks compare the licence key's product ID: 3 for `isBasic`, 4, 5 and 7 for
        /// the next three, 2 for `isPro` and 6 for `isXpress`. Without a key, only `isBasic`
        /// returns true.
        /// </summary>
        public virtual bool isBasic()
        {
            return this.licenseKey == null ? true : this.licenseKey.getProductID() == 3;
        }

        public virtual bool isClassic()
        {
            return this.licenseKey == null ? false : this.licenseKey.getProductID() == 4;
        }

        public virtual bool isExpert()
        {
            return this.licenseKey == null ? false : this.licenseKey.getProductID() == 5;
        }

        public virtual bool isXpressPlus()
        {
            return this.licenseKey == null ? false : this.licenseKey.getProductID() == 7;
        }

        /// <summary>
        /// These three checks compare the licence type instead: 1, 7 and 8 respectively.
        /// </summary>
        public virtual bool isXpressTrial()
        {
            return this.licenseKey == null ? false : this.licenseKey.getLicenseType() == 1;
        }

        public virtual bool isFreeEDU()
        {
            return this.licenseKey == null ? false : this.licenseKey.getLicenseType() == 7;
        }

        public virtual bool isPaidEDU()
        {
            return this.licenseKey == null ? false : this.licenseKey.getLicenseType() == 8;
        }

        public virtual bool isFirstLaunch()
        {
            return this.clientState.getIsFirstLaunch();
        }

        /// <summary>
        /// Both conditions are needed: the Orb may be connected before `setAdmin` has stored the
        /// admin in the surrogate.
        /// </summary>
        public virtual bool isOnline()
        {
            return com.renvonix.net.Orb.getSingleton().getMode() != 0 && this.adminSurrogate.haveAdmin();
        }

        public virtual bool isPro()
        {
            return this.licenseKey == null ? false : this.licenseKey.getProductID() == 2;
        }

        public virtual bool isSafeForQueries()
        {
            return this.safeForQueries;
        }

        public virtual void issueClientAlert(com.renvonix.client.ClientAlert alert)
        {
            this.applicationHost.alert(alert);
        }

        public virtual bool isAssemblyUniquePartRestricted()
        {
            return this.featureEnabler.isAssemblyUniquePartRestricted();
        }

        public virtual bool isXpress()
        {
            return this.licenseKey == null ? false : this.licenseKey.getProductID() == 6;
        }

        /// <summary>
        /// The program's strings may be edited (the string editor) only under a licence key; the host decides the
        /// rest (Localizer.getCanEditResources).
        /// </summary>
        public virtual bool mayEditResources()
        {
            return this.licenseKey != null;
        }

        /// <summary>
        /// These feature answers come from `featureEnabler`, which reflects the licence key last
        /// accepted by `readLicenseKey`.
        /// </summary>
        public virtual bool mayConnectToServer()
        {
            return this.featureEnabler.getMayConnectToADS();
        }

        public virtual bool mayCreateRepositories()
        {
            return this.featureEnabler.getMayCreateRepositories();
        }

        public virtual bool mayShowAdvertisements()
        {
            return this.featureEnabler.getShowAdvertisements();
        }

        public virtual bool mayUse3DImportExport()
        {
            return this.featureEnabler.getMayUseAdvancedImportExport();
        }

        public virtual bool mayTerminate()
        {
            // Termination is allowed only when the add-on context agrees.
            return this.addOnContext.mayTerminate();
        }

        public virtual bool mayUseAddOn(long addOnMask)
        {
            return this.featureEnabler.getMayUseAddOn(addOnMask);
        }

        public virtual bool mayUseAdvancedDrawing()
        {
            return this.featureEnabler.getMayUseAdvancedDrawing();
        }

        public virtual bool mayUseFullPublishing()
        {
            return this.featureEnabler.getMayUseFullPublishing();
        }

        public virtual bool mayUseRenvonixVault()
        {
            return this.featureEnabler.getMayUseAlibrevault();
        }

        public virtual bool mayUseRenvonixTranslate()
        {
            return this.featureEnabler.getMayUseRenvonixTranslate();
        }

        public virtual bool mayUseDirectEditing()
        {
            return this.featureEnabler.getMayUseDirectEditing();
        }

        public virtual bool mayUseAdvancedPartModeling()
        {
            return this.featureEnabler.getMayUseAdvancedPartModeling();
        }

        public virtual bool mayUseAssemblies()
        {
            return this.featureEnabler.getMayUseAssemblies();
        }

        public virtual bool mayUseBoms()
        {
            return this.featureEnabler.getMayUseBoms();
        }

        public virtual bool mayUseDesignConfigurations()
        {
            return this.featureEnabler.getMayUseDesignConfigurations();
        }

        public virtual bool mayUseDrawings()
        {
            return this.featureEnabler.getMayUseDrawings();
        }

        public virtual bool mayUseSheetMetal()
        {
            return this.featureEnabler.getMayUseSheetMetal();
        }

        public virtual bool mayViewRepositories()
        {
            return this.featureEnabler.getMayViewRepositories();
        }

        public virtual bool getMayWorkOffline()
        {
            return this.featureEnabler.getMayWorkOffline();
        }

        public virtual bool queryConfirmAddedToAnothersContacts(com.renvonix.admin.BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut)
        {
            return this.applicationHost.queryConfirmAddedToAnothersContacts(user, fullName, blockContactOut, addToContactsOut);
        }

        public virtual com.fenvovio.jgl.Sequence queryKeepUnregisteredRepositories(com.fenvovio.jgl.Sequence repositoryInfos)
        {
            return this.applicationHost.queryKeepUnregisteredRepositories(repositoryInfos);
        }

        /// <summary>
        /// Adds the name as UNKNOWN only when it has no entry yet, so a value already fetched is
        /// kept. Registering the same name twice is harmless.
        /// </summary>
        public virtual void registerStaticDiscoveryProperty(string name)
        {
            lock (this.staticDiscoveryPropertiesMap)
            {
                if (this.staticDiscoveryPropertiesMap.get(name) == null)
                {
                    this.staticDiscoveryPropertiesMap.put(name, DISCOVERY_VALUE_UNKNOWN);
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/RestartException;")]
        public virtual void restartObnoFen(bool forceOnline)
        {
            try
            {
                com.ms.wfc.app.RegistryKey productKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
                if (productKey == null)
                {
                    throw new java.lang.Exception("Renvonix Design failed to start due to a configuration error. The registry key Software\\Renvonix, Inc.\\Renvonix Design was not found.");
                }

                object homeDirectory = productKey.getValue("HomeDirectory");
                if (!(homeDirectory is string))
                {
                    throw new java.lang.Exception("Renvonix Design failed to start due to a configuration error. The registry value HomeDirectory was not found.");
                }

                // The home directory is joined to "Program" with no separator added. Example: a
                // value ending in a backslash, such as "C:\App\", gives "C:\App\Program".
                java.io.File programDirectory = new java.io.File((string)homeDirectory + "Program");
                object hostExecutable = productKey.getValue("HostExecutable");
                // A missing or non-string HostExecutable value falls back to the default
                // executable name.
                string executableName = !(hostExecutable is string) ? "Renvonix Design.exe" : (string)hostExecutable;
                java.io.File executable = new java.io.File(programDirectory, executableName);
                if (!executable.exists())
                {
                    throw new java.lang.Exception("Renvonix Design failed to start due to a configuration error. The file " + executable + " was not found.");
                }

                string commandLine = executable.getAbsolutePath() + " " + (!forceOnline ? RESTART_ARGUMENTS : RESTART_ONLINE_ARGUMENTS);
                // The command line is only recorded here; the application context runs it on exit.
                com.renvonix.utils.ApplicationContext.getSingleton().setRunOnExit(commandLine);
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
            }

            this.terminate();
            throw new com.renvonix.utils.RestartException();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void run()
        {
            try
            {
                if (!this.readLicenseKey())
                {
                    return;
                }

                this.applicationHost.setStatus(1);
                this.runInitialize();
                this.applicationHost.setStatus(1);
                this.clientState.setState(1);
                // `runIdentity` returns true while a sign-in is still needed. Each `runSignIn` may
                // set a user, working-offline or nothing, and the loop asks again.
                while (this.runIdentity())
                {
                    this.applicationHost.setStatus(2);
                    this.runSignIn();
                    this.applicationHost.setStatus(1);
                }

                this.applicationHost.setStatus(1);
                // State 2 marks the launch phase; state 1 above marks the identity and sign-in
                // phase that `runSignIn` checks for choice 8.
                this.clientState.setState(2);
                this.runLaunch();
            }
            catch (com.renvonix.utils.UserCanceledOperationException)
            {
            }
        }

        public virtual void setSafeForQueries(bool isSafeForQueries)
        {
            this.safeForQueries = isSafeForQueries;
            // Observers are notified on every call, even when the value does not change.
            this.noteChanges();
        }

        /// <summary>
        /// `terminated` is set even when host or add-on termination throws. The exception still
        /// propagates, and add-ons are skipped if the host throws first.
        /// </summary>
        public virtual void terminate()
        {
            try
            {
                this.applicationHost.terminate();
                this.addOnContext.terminate();
            }
            finally
            {
                this.terminated = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isTerminated()
        {
            return this.terminated;
        }

        public virtual void waitUntilIntializationComplete()
        {
            // The event marker is taken before the flag is checked, and the loop re-checks
            // `isInitialized` after each wake.
            int eventMarker = this.notifier.getEventMarker();
            while (!this.isInitialized)
            {
                eventMarker = this.notifier.waitForEvent(eventMarker);
            }
        }

        /// <summary>
        /// Asks the shell for the folder and appends the product folder name. If the call fails or
        /// throws, it falls back to a "Users" subfolder of the application home directory named
        /// after the local OS user. The result is created with `mkdirs` either way.
        /// </summary>
        private static java.io.File getProductProfileDirectory(int selectedPath)
        {
            string directoryPath;
            try
            {
                // Buffer of 260 characters for the returned path.
                System.Text.StringBuilder folderPath = new System.Text.StringBuilder(260);
                if (SHGetFolderPath(0, selectedPath, 0, 0, folderPath) != 0)
                {
                    throw new java.lang.Exception();
                }

                directoryPath = folderPath.ToString() + java.io.File.separatorChar + "Renvonix Design";
            }
            catch (System.Exception)
            {
                com.renvonix.utils.User localUser = com.renvonix.os.OSAdapter.getSingleton().getLocalUser();
                directoryPath = com.renvonix.utils.ApplicationContext.getHomeDirectoryPath() + java.io.File.separatorChar + "Users" + java.io.File.separatorChar + localUser.getUserName();
            }

            java.io.File directory = new java.io.File(directoryPath);
            directory.mkdirs();
            return directory;
        }

        /// <summary>
        /// Disables the network monitor only when ForceNoNetwork in the current user's registry key
        /// is an Integer equal to 1. Other types and values are ignored, and errors are only
        /// reported.
        /// </summary>
        private void checkForceNoNetwork()
        {
            try
            {
                com.ms.wfc.app.RegistryKey userKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
                object forceNoNetwork = userKey.getValue("ForceNoNetwork");
                if (forceNoNetwork is java.lang.Integer)
                {
                    if (((java.lang.Integer)forceNoNetwork).intValue() == 1)
                    {
                        com.renvonix.net.NetworkMonitor.getSingleton().setEnabled(false);
                    }
                }
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }
        }

        /// <summary>
        /// Switches the security context offline, marks a first launch when no local profile file
        /// exists, and loads the local profile if none is held yet. It then drops the admin, which
        /// notifies observers and the host only if an admin was present, and updates the auditor.
        /// </summary>
        private void doPostOfflineProcessing(object noteChangesArgument)
        {
            com.renvonix.client.ClientSecurityContext securityContext = (com.renvonix.client.ClientSecurityContext)com.renvonix.security.SecurityContext.getSingleton();
            securityContext.goOffline();
            if (!this.getLocalUserProfileFile().exists())
            {
                this.clientState.setFirstLaunch();
            }

            if (this.userProfile == null)
            {
                this.userProfile = this.readLocalUserProfile();
            }

            this.setAdmin(null, noteChangesArgument);
            com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().update();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void doPostOnlineProcessing(object noteChangesArgument)
        {
            com.renvonix.utils.ApplicationContext.trace("ClientContext: Getting admin");
            com.renvonix.net.PeerEndPoint adminEndPoint = com.renvonix.net.Orb.getSingleton().urlToPeerEndPoint(this.adminServerUrl);
            com.renvonix.admin.IAdmin admin = (com.renvonix.admin.IAdmin)com.renvonix.net.Orb.getSingleton().lookup(adminEndPoint, "Admin");
            // A null argument is passed, so change notifications from going online carry no
            // argument, unlike the Orb event path.
            this.setAdmin(admin, null);
            if (!this.getLocalUserProfileFile().exists())
            {
                this.clientState.setFirstLaunch();
            }

            this.localUserProfileChecksum = this.getLocalUserProfileChecksum();
            com.fenvovio.jgl.Sequence auditItems = com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().getOldItems();
            com.fenvovio.jgl.Array sessionProperties = new com.fenvovio.jgl.Array();
            com.renvonix.executive.license.LicenseKey currentLicenseKey = com.renvonix.executive.license.LicenseAgent.getLicenseKey();
            if (currentLicenseKey != null)
            {
                sessionProperties.add(new com.renvonix.utils.NameValuePair("CurrentLicenseKey", currentLicenseKey));
            }

            com.renvonix.utils.NameValuePair[] clientProperties = new com.renvonix.utils.NameValuePair[sessionProperties.size()];
            sessionProperties.copyTo(clientProperties);
            com.renvonix.utils.NameValuePair[] serverProperties = admin.establishSession(this, this.getUserContext(), com.renvonix.net.Orb.getSingleton().getLocalHostnameUrl(), this.localUserProfileChecksum, auditItems, clientProperties);
            // Old audit items are cleared only after `establishSession` returns, so a failed
            // session keeps them for the next attempt.
            com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().clearOldItems();
            com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().update();
            com.renvonix.utils.Profile serverUserProfile = null;
            // Null entries are skipped. Each known name is handled by its own branch, and any
            // other name only produces an advisory message.
            if (serverProperties != null)
            {
                for (int i = 0; i < serverProperties.Length; i++)
                {
                    com.renvonix.utils.NameValuePair property = serverProperties[i];
                    if (property != null)
                    {
                        if (com.ms.vjsharp.lang.StringImpl.equals(property.getName(), "ServerUserProfile"))
                        {
                            serverUserProfile = (com.renvonix.utils.Profile)property.getValue();
                        }
                        else if (com.ms.vjsharp.lang.StringImpl.equals(property.getName(), "SiteSettings"))
                        {
                            this.noteSiteSettings((com.renvonix.utils.NameValuePair[])property.getValue());
                        }
                        else if (com.ms.vjsharp.lang.StringImpl.equals(property.getName(), "UserProperties"))
                        {
                            com.renvonix.admin.UserProperties userProperties = (com.renvonix.admin.UserProperties)property.getValue();
                            com.renvonix.admin.UserStatus userStatus = new com.renvonix.admin.UserStatus(this.getUserContext().getUser(), 2, userProperties);
                            com.renvonix.admin.client.UserStatusContext userStatusContext = com.renvonix.admin.client.UserStatusContext.getSingleton();
                            com.renvonix.admin.UserStatus[] userStatuses = new com.renvonix.admin.UserStatus[1];
                            userStatuses[0] = userStatus;
                            // The server's view of this user is passed on as a single-element
                            // status update.
                            userStatusContext.onUserStatusUpdate(userStatuses, true);
                        }
                        else if (com.ms.vjsharp.lang.StringImpl.equals(property.getName(), "CommonRenvonixAssistantEmail"))
                        {
                            try
                            {
                                string emailAddress = (string)property.getValue();
                                com.ms.wfc.app.RegistryKey userKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
                                // Writing the address to the registry can fail without stopping
                                // online processing; the error is only reported.
                                userKey.setValue("CommonRenvonixAssistantEmail", emailAddress);
                            }
                            catch (System.Exception e)
                            {
                                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                            }
                        }
                        else
                        {
                            com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("The server returned an unknown session property '").append(property.getName()).append("' with a value of '").append(property.getValue()).append("'.").ToString());
                        }
                    }
                }
            }

            // A profile already held wins. The server's profile is used only when none is loaded,
            // and the local file only when the server sent none either.
            if (this.userProfile == null)
            {
                if (serverUserProfile == null)
                {
                    this.userProfile = this.readLocalUserProfile();
                }
                else
                {
                    this.userProfile = serverUserProfile;
                }
            }

            com.renvonix.utils.ApplicationContext.getSingleton().setInstanceProperty("ServerAlias", this.getUserContext().getUser().serverAlias);
            com.renvonix.repository.client.RepositoryCacheManager.getSingleton().enableCacheForUser(this.getUserContext().getUser());
            com.renvonix.utils.ApplicationContext.trace("ClientContext: Syncing up with admin");
            // Cleared before `clientIsReady`, so events that arrive until the initialization event
            // are queued by `update`. The wait then returns only after that event.
            this.isInitialized = false;
            admin.clientIsReady(this.getUserContext());
            this.waitUntilIntializationComplete();
            com.renvonix.repository.RepositoryProviderManager.getSingleton().registerFileRepositories(this.getUserContext());
        }

        /// <summary>
        /// The profile file is "User.NET.profile" in the current user's roaming folder. The folder
        /// is created first, so the file can be written or checked.
        /// </summary>
        private java.io.File getLocalUserProfileFile()
        {
            java.io.File userDirectory = this.getCurrentUserRoamingDirectory();

            if (userDirectory != null && !userDirectory.exists())
            {
                userDirectory.mkdirs();
            }

            return new java.io.File(userDirectory, "User.NET.profile");
        }

        /// <summary>
        /// A missing or unreadable file gives checksum 0.
        /// </summary>
        private long getLocalUserProfileChecksum()
        {
            try
            {
                return com.renvonix.utils.FileHelper.getFileChecksum(this.getLocalUserProfileFile());
            }
            catch (System.Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// Entries with a null name or value are skipped. Each value is cast to string and added as
        /// a runtime configuration property.
        /// </summary>
        private void noteSiteSettings(com.renvonix.utils.NameValuePair[] siteSettings)
        {
            if (siteSettings != null)
            {
                for (int i = 0; i < siteSettings.Length; i++)
                {
                    com.renvonix.utils.NameValuePair setting = siteSettings[i];
                    if (setting != null && setting.getName() != null && setting.getValue() != null)
                    {
                        com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty(setting.getName(), (string)setting.getValue());
                    }
                }
            }
        }

        /// <summary>
        /// Stores the key and hands it to `featureEnabler` only when it is valid now. With an
        /// invalid key, any key already held stays in place.
        /// </summary>
        private bool readLicenseKey()
        {
            com.renvonix.executive.license.LicenseKey key = com.renvonix.executive.license.LicenseAgent.getLicenseKey();
            bool isValid = key != null && key.isLicenseValidNow();
            if (isValid)
            {
                this.licenseKey = key;
                this.featureEnabler.setLicenseKey(this.licenseKey);
            }

            return isValid;
        }

        /// <summary>
        /// Writes the user profile to the local file read by readLocalUserProfile and, when signed
        /// in to an admin server, hands it to the server too.
        /// </summary>
        public virtual void saveUserProfile()
        {
            if (this.userProfile == null)
            {
                return;
            }

            try
            {
                // `writeLocalUserProfile` returns 0 when writing fails, and that 0 becomes the
                // stored checksum.
                this.localUserProfileChecksum = this.writeLocalUserProfile(this.userProfile);
                if (this.adminSurrogate.haveAdmin())
                {
                    this.adminSurrogate.saveUserProfile(this.getUserContext(), this.userProfile);
                }

                // Cleared only after both the local and the server save succeed. On an exception
                // the profile stays modified, so `goOffline` or `selfDestruct` will try again.
                this.userProfile.clearModified();
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }
        }

        /// <summary>
        /// Always returns a profile. A missing file gives a new one at version 1, and a file
        /// without a version is stamped 1 and kept. A version below 1, such as 0, or a file that
        /// cannot be read is copied to a ".bak" file next to it and replaced by a fresh version-1
        /// profile.
        /// </summary>
        private com.renvonix.utils.Profile readLocalUserProfile()
        {
            java.io.File profileFile = this.getLocalUserProfileFile();
            if (!profileFile.exists())
            {
                com.renvonix.utils.Profile newProfile = new com.renvonix.utils.Profile();
                newProfile.setValue("UserProfileVersion", new java.lang.Integer(1));
                return newProfile;
            }

            try
            {
                com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile)com.renvonix.utils.FileHelper.readObjectFromFile(profileFile);
                java.lang.Integer version = (java.lang.Integer)profile.getValue("UserProfileVersion");
                if (version == null)
                {
                    profile.setValue("UserProfileVersion", new java.lang.Integer(1));
                    return profile;
                }

                if (version.intValue() < 1)
                {
                    throw new System.Exception();
                }

                return profile;
            }
            catch (System.Exception)
            {
                if (profileFile.exists())
                {
                    com.ms.wfc.io.File.copyOver(profileFile.getAbsolutePath(), profileFile.getAbsolutePath() + ".bak");
                }

                com.renvonix.utils.Profile replacementProfile = new com.renvonix.utils.Profile();
                replacementProfile.setValue("UserProfileVersion", new java.lang.Integer(1));
                return replacementProfile;
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private bool runIdentity()
        {
            if (this.clientState.getCurrentUser() != null)
            {
                return false;
            }

            // Without auto sign-in, when online use is possible and neither the user nor the host
            // asked for offline, the user must sign in.
            if (!this.clientState.getIsAutoSignInEnabled() && this.clientState.getCanGoOnline() && !this.clientState.getIsUserWorkingOffline() && !this.applicationHost.queryWantToStartOffline())
            {
                return true;
            }

            bool needsSignIn = false;
            // Under automation there is no prompt: the first stored identity is taken when the
            // host has a valid start user name, otherwise the default user.
            if (this.applicationHost.isRunningAutomation())
            {
                if (this.applicationHost.haveValidStartUserName())
                {
                    this.clientState.selectFirstUserIdentity();
                }
                else
                {
                    this.clientState.setDefaultUser();
                }
            }
            else
            {
                int identityCount = this.clientState.getUserIdentities().size();
                // With no stored identity, a sign-in is needed only when going online is possible
                // and the user is not working offline. With one, it is taken. With several, the
                // host chooses.
                switch (identityCount)
                {
                    case 0:
                        if (this.clientState.getCanGoOnline() && !this.clientState.getIsUserWorkingOffline())
                        {
                            needsSignIn = true;
                        }
                        else
                        {
                            this.clientState.setDefaultUser();
                        }

                        break;
                    case 1:
                        this.clientState.selectFirstUserIdentity();
                        break;
                    default:
                        com.renvonix.client.UserAndPassword[] chosenIdentity = new com.renvonix.client.UserAndPassword[1];
                        // Any answer other than 1 from the host cancels startup.
                        if (this.applicationHost.queryChooseIdentity(this.clientState.getUserIdentities(), chosenIdentity) != 1)
                        {
                            throw new com.renvonix.utils.UserCanceledOperationException();
                        }

                        // Stored identities are re-read, since the host's choice dialog may have
                        // changed them.
                        this.clientState.setCurrentUserIdentities(this.applicationHost.getCurrentUserIdentities());
                        com.renvonix.client.UserAndPassword identity = chosenIdentity[0];
                        // A null choice means a new sign-in, unless the user is working offline,
                        // in which case the default user is used.
                        if (identity != null)
                        {
                            this.clientState.setUserIdentity(identity.user, identity.password);
                        }
                        else if (!this.clientState.getIsUserWorkingOffline())
                        {
                            needsSignIn = true;
                        }
                        else
                        {
                            this.clientState.setDefaultUser();
                        }

                        break;
                }
            }

            return needsSignIn;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void runInitialize()
        {
            this.applicationHost.initialize();
            this.clientState.setCurrentUserIdentities(this.applicationHost.getCurrentUserIdentities());
            com.renvonix.net.Orb.getSingleton().subscribeToEvents(this, 16, null);
            if (this.clientState.getCanGoOnline())
            {
                // Flags start at 16385. Example: a secure connection with certificate errors
                // ignored and HTTP UI enabled gives 16385 | 256 | 1024 = 17665.
                int orbFlags = 16385;
                if (this.useSecureConnection)
                {
                    orbFlags |= 256;
                }

                if (!this.applicationHost.enableHttpUI())
                {
                    orbFlags |= 4096;
                }

                string ignoreCertificateErrors = com.renvonix.utils.Configurator.getSingleton().getProperty("IgnoreCertificateErrors");
                if (ignoreCertificateErrors != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(ignoreCertificateErrors, "enabled"))
                {
                    orbFlags |= 1024;
                }

                string proxyUserName = com.renvonix.utils.Configurator.getSingleton().getProperty("ProxyUserName");
                string proxyPassword = com.renvonix.utils.Configurator.getSingleton().getProperty("ProxyPassword");
                com.renvonix.net.Orb.getSingleton().configure(orbFlags, null, null, this.adminServerUrl, null, 0, proxyUserName, proxyPassword);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void runLaunch()
        {
            // Online processing has already run in `runSignIn`, so only the offline case needs
            // processing here.
            if (com.renvonix.net.Orb.getSingleton().getMode() == 0)
            {
                this.doPostOfflineProcessing(null);
            }

            com.renvonix.executive.Disco.getSingleton().setStandardContextItem(CONTEXT_USERNAME, this.getUserContext().getUser().getUserName());
            com.renvonix.executive.Disco.getSingleton().setStandardContextItem(CONTEXT_PRODUCT_VERSION, new com.renvonix.utils.ProductVersion().getFullVersionString());
            string serverAlias = this.getUserContext().getUser().serverAlias;
            com.renvonix.repository.client.RepositoryCacheManager.getSingleton().enableCacheForUser(this.getUserContext().getUser());
            com.renvonix.utils.ApplicationContext.getSingleton().setInstanceProperty("ServerAlias", serverAlias);
            // Identities noted by `notePasswordChanged` before startup completed are bound to the
            // server alias now known and stored with the host.
            java.util.Enumeration partialIdentities = this.clientState.getPartialIdentities().elements();
            while (partialIdentities.hasMoreElements())
            {
                com.fenvovio.jgl.Pair partialIdentity = (com.fenvovio.jgl.Pair)partialIdentities.nextElement();
                com.renvonix.utils.User user = (com.renvonix.utils.User)partialIdentity.first;
                string password = (string)partialIdentity.second;
                com.renvonix.admin.BoundUser boundUser = new com.renvonix.admin.BoundUser(user, serverAlias);
                this.applicationHost.storeIdentity(new com.renvonix.client.UserAndPassword(boundUser, password));
            }

            this.applicationHost.prepareToRun();
            this.clientDesignSessionFactory = (com.renvonix.design.IDesignSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "DesignSessionFactory");
            this.clientDrawingSessionFactory = (com.renvonix.drawing.IDrawingSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "DrawingSessionFactory");
            this.clientDesignSessionFactory = (com.renvonix.design.IDesignSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "DesignSessionFactory");
            this.clientBOMTableSessionFactory = (com.renvonix.BOM.IBOMTableSessionFactory)com.renvonix.net.Orb.getSingleton().lookup(null, "BOMTableSessionFactory");
            // The local repository service is up: the user's local repositories are loaded under
            // the host's loading status, whose busy body shows their progress.
            com.renvonix.utils.IBusyBodyContextObject busyBody = this.applicationHost.setStatus(com.renvonix.client.IApplicationHost.STATUS_LOADING_REPOSITORIES);
            // Local repositories are loaded through the local "RepositoryService" lookup.
            // Repositories that fail to load are passed to the host in one call.
            com.fenvovio.jgl.Sequence failedRepositories = com.renvonix.repository.client.RepositoryContext.getSingleton().loadLocalRepositories((com.renvonix.repository.IRepositoryService)com.renvonix.net.Orb.getSingleton().lookup(null, "RepositoryService"), busyBody);
            if (failedRepositories.size() > 0)
            {
                this.applicationHost.noteLocalRepositoryLoadFailure(failedRepositories);
            }

            this.applicationHost.setStatus(1);
            com.renvonix.utils.ApplicationContext.trace("ClientContext: Ready");
            this.applicationHost.noteStateChange(null);
            // After this, `getOnlineUser` prefills with the current user and `notePasswordChanged`
            // stores identities at once.
            this.clientState.setHasStartupCompleted();
            this.clientState.setMayCancel(false);
            this.applicationHost.noteInitializationComplete();
            // Opportunistic reconnects start only when connecting after startup was decided in the
            // constructor and the signed-in user is not the default user.
            if (this.clientState.getTryToConnectAfterStartup() && !this.getUserContext().getUser().isDefaultUser())
            {
                com.renvonix.net.Orb.getSingleton().enableOppertunistic(true, true);
            }

            com.renvonix.admin.BoundUser currentUser = this.getUserContext().getUser();
            if (!currentUser.isDefaultUser())
            {
                this.applicationHost.setTopUser(currentUser);
            }

            this.applicationHost.run();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void runSignIn()
        {
            // While the flag is false, `getOnlineUser` passes failure reasons through unchanged.
            this.clientState.setIsFirstSignInIteration(false);
            bool mayCancel = this.clientState.getMayCancel();
            this.initiatedStateChange = true;
            try
            {
                for (; ; )
                {
                    java.lang.Throwable failure = null;
                    try
                    {
                        com.renvonix.net.Orb.getSingleton().connect();
                    }
                    catch (com.renvonix.utils.UserCanceledOperationException)
                    {
                        // A cancel returns quietly when cancelling is allowed, and then `run`
                        // calls `runIdentity` again; otherwise it ends startup.
                        if (!this.clientState.getMayCancel())
                        {
                            throw;
                        }

                        return;
                    }
                    catch (com.renvonix.net.WorkOfflineException)
                    {
                        // With working offline set, the next `runIdentity` takes the default user
                        // when no identity is stored.
                        this.clientState.setIsUserWorkingOffline(true);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        failure = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    }

                    try
                    {
                        if (failure == null)
                        {
                            this.doPostOnlineProcessing(null);
                            return;
                        }
                    }
                    catch (System.Exception e)
                    {
                        failure = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        // Failed online processing falls back to offline processing before the
                        // host is asked what to do.
                        this.doPostOfflineProcessing(null);
                    }

                    if (failure != null)
                    {
                        int choice = this.applicationHost.querySignInFailed(failure, this.clientState);
                        switch (choice)
                        {
                            case 32:
                                throw new com.renvonix.utils.UserCanceledOperationException();
                            case 2:
                                return;
                            case 64:
                                try
                                {
                                    // The restart's `RestartException` is swallowed here and
                                    // replaced by a cancel, so `run` ends quietly.
                                    this.restartObnoFen(true);
                                }
                                catch (System.Exception)
                                {
                                }

                                throw new com.renvonix.utils.UserCanceledOperationException();
                            case 8:
                                // Choice 8 switches to working offline only in state 1, taking the
                                // default user when no identity is stored.
                                if (this.clientState.getState() == 1)
                                {
                                    if (this.clientState.getUserIdentities().isEmpty())
                                    {
                                        this.clientState.setDefaultUser();
                                    }

                                    this.clientState.setIsUserWorkingOffline(true);
                                }

                                return;
                            default:
                                com.renvonix.net.Orb.getSingleton().disconnect();
                                break;
                        }
                    }
                }
            }
            finally
            {
                this.clientState.setMayCancel(mayCancel);
                this.initiatedStateChange = false;
            }
        }

        /// <summary>
        /// Stores the admin, or null, in the surrogate and in `userAdmin`, and sets the auditor's
        /// default user. Observers and the host are told only when admin presence flips: none to
        /// some, or some to none. Replacing one admin with another sends no notification.
        /// </summary>
        private void setAdmin(com.renvonix.admin.IAdmin admin, object noteChangesArgument)
        {
            com.renvonix.admin.UserContext userContext = this.getUserContext();
            bool hadAdmin = this.adminSurrogate.haveAdmin();
            bool isChanging = (!hadAdmin && admin != null) || (hadAdmin && admin == null);
            this.adminSurrogate.setAdmin(admin);
            if (userContext != null)
            {
                com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().setDefaultUser(userContext.getUser());
            }

            this.userAdmin = (com.renvonix.admin.IUserAdmin)admin;
            if (isChanging)
            {
                this.noteChanges(noteChangesArgument);
                this.applicationHost.noteStateChange(noteChangesArgument);
            }
        }

        /// <summary>
        /// Keeps the host's stored identity and the security context's password in step.
        /// </summary>
        private void setPassword(string password)
        {
            this.applicationHost.storeIdentity(new com.renvonix.client.UserAndPassword(this.getUserContext().getUser(), password));
            com.renvonix.client.ClientSecurityContext securityContext = (com.renvonix.client.ClientSecurityContext)com.renvonix.security.SecurityContext.getSingleton();
            securityContext.setPassword(password);
        }

        /// <summary>
        /// Returns the value `writeObjectToFile` gives back, which `saveUserProfile` keeps as the
        /// profile checksum. On failure the error goes only to debug output and 0 is returned.
        /// </summary>
        private long writeLocalUserProfile(com.renvonix.utils.Profile userProfile)
        {
            try
            {
                java.io.File profileFile = this.getLocalUserProfileFile();
                return com.renvonix.utils.FileHelper.writeObjectToFile(userProfile, profileFile);
            }
            catch (System.Exception e)
            {
                com.renvonix.utils.ApplicationContext.debug(e.ToString());
                return 0L;
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            // Declared to throw `CloneNotSupportedException`. The `ObjectImpl` check runs before
            // the shallow copy is made.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            // Delegates to `ObjectImpl` for the object's default string form.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
