/*
 * Runs the client application host on the thread that constructs it. The constructor wires up the
 * tray icon and its menu, a message filter, UI-thread marshalling, alert handlers, audit timing
 * and idle tracking. initialize, prepareToRun and run then start local services, create the
 * command center and pump messages. Calls that arrive through the host interfaces, such as sign-in
 * queries, alerts, status and state changes, are packaged as small action objects and handed to
 * the UIThreadBroker, with results returned through one-element arrays. Each action branches on
 * the effective start mode: client mode shows splash pages and dialogs, while service and
 * automation modes print, return fixed codes or throw. Shared state includes the command center
 * reference, counters that decide splash visibility, tray-flashing flags, and online, offline and
 * idle time totals reported to the auditor.
 */
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.app
{
    public sealed partial class ApplicationHost : com.renvonix.client.IApplicationHost, ITrayIconHost, com.renvonix.executive.locale.resources.IStrings, com.ms.wfc.app.IMessageFilter, com.renvonix.ui.IUIThreadMarshaller, com.renvonix.utils.IAuditable, com.renvonix.utils.IStandardStatusHandler, com.renvonix.utils.IBusyBodyContextObject, com.renvonix.web.ui.IWebCommandInfoProvider
    {
        /// <summary>
        /// Start modes given to the constructor and tested by the mode switches below. START_CLIENT
        /// shows splash pages and dialogs. START_SERVICE creates its command center only after
        /// prepareToRun, or when the tray Open command asks for it. START_AUTOMATION never reaches
        /// createUserInterface, and reports sign-in problems by throwing.
        /// </summary>
        public const int START_CLIENT = 0;
        public const int START_SERVICE = 1;
        public const int START_AUTOMATION = 2;

        private static readonly com.fenvovio.jgl.HashMap workspaceKeyToCommandIDMap;
        /// <summary>
        /// Shared by every host. getCommand looks commands up here using the lowercased keys parsed
        /// from the StartupWeb property.
        /// </summary>
        private static readonly com.renvonix.web.app.WebControlCommandMap webControlCommandMap = new com.renvonix.web.app.WebControlCommandMap();
        /// <summary>
        /// Compared against wParam in PowerBroadcastFilter. On a match, a client that is online is
        /// taken offline.
        /// </summary>
        private const int PBT_APMSUSPEND = 4;
        private const string APP_HOST_OPTIONS_PROFILE_KEY = "ApplicationHost.Options";
        /// <summary>
        /// Resolves to "ApplicationHost.Options\Enable Toast". run reads this user-profile value at
        /// startup, and ToastEnabledCommand writes it whenever the toast option is toggled.
        /// </summary>
        private static readonly string ENABLE_TOAST_KEY = APP_HOST_OPTIONS_PROFILE_KEY + "\\Enable Toast";
        /// <summary>
        /// User-profile key read by StateChangeAction on an unexplained disconnect. When the stored
        /// Boolean is false, the lost-connection banner is produced. When the value is missing or
        /// of another type, the cast or unboxing fails, and the exception is swallowed, so
        /// isReconnectMessageOn keeps its earlier value.
        /// </summary>
        private const string ENABLE_RECONNECT_MESSAGE = "Do not show reconnect Server Message";
        /// <summary>
        /// Codes dispatched by ControlCodeAction. A logon re-enables the UI, a logout or shutdown
        /// disables it, and a terminate ends the client context.
        /// </summary>
        private const int CODE_WINDOWS_LOGON = 200;
        private const int CODE_WINDOWS_LOGOUT = 201;
        private const int CODE_WINDOWS_SHUTDOWN = 202;
        private const int CODE_TERMINATE = 203;
        /// <summary>
        /// Joined with the file separator to the local profile product data path, giving the file
        /// the auditor is started on in the constructor.
        /// </summary>
        private const string AUDIT_FILE_NAME = "Renvonix.aib";
        /// <summary>
        /// Names of the four audit items built in getAuditItems. Their values are whole seconds
        /// obtained by integer division of the millisecond totals.
        /// </summary>
        private const string AUDIT_CLIENT_OFFLINE_SECONDS = "Client Offline Seconds";
        private const string AUDIT_CLIENT_ONLINE_SECONDS = "Client Online Seconds";
        private const string AUDIT_CLIENT_OFFLINE_IDLE_SECONDS = "Client Offline Idle Seconds";
        private const string AUDIT_CLIENT_ONLINE_IDLE_SECONDS = "Client Online Idle Seconds";
        /// <summary>
        /// 300000 ms is five minutes of grace. In onNotIdle only the part of an idle stretch beyond
        /// this counts as idle time, so short pauses add nothing.
        /// </summary>
        private const long CONSIDER_IDLE_AFTER_MILLISECONDS = 300000L;
        /// <summary>
        /// Property names fetched from the web when the connection monitor starts. They are then
        /// read back as the check interval and the shutdown delay, both in minutes.
        /// </summary>
        private static readonly string[] ADVERTISEMENT_PROPERTIES = new string[] { "OnlineAdCheckInterval", "OnlineAdTimeToShutDown" };

        /// <summary>
        /// Keyed by the exact runtime Class of each alert type registered in the constructor. An
        /// alert of any other class, including a subclass, finds no handler here and is offered
        /// only to the command center.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap alertHandlerMap = new com.fenvovio.jgl.HashMap();
        /// <summary>
        /// Maps a whole progress text token to replacement text. It is filled by addSubstitution
        /// and consulted by the Progress1Text setter.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap substitutionMap = new com.fenvovio.jgl.HashMap();
        /// <summary>
        /// Id of the thread that constructed the host. Tip-off messages are posted to it, and
        /// Progress1Text runs its action inline only when called on it.
        /// </summary>
        private readonly int marshallingThreadId;
        private readonly com.renvonix.ui.UIThreadBroker threadBroker;
        /// <summary>
        /// Never changes after construction. getEffectiveStartMode overrides it with START_CLIENT
        /// while a command center exists.
        /// </summary>
        private readonly int startMode;
        private readonly com.renvonix.admin.server.ServerAdminSurrogate adminSurrogate;
        private readonly com.ms.wfc.ui.Icon onlineIcon;
        private readonly com.renvonix.ui.TrayIconManager trayIconManager;
        private readonly TrayCommandMap trayCommandMap;
        /// <summary>
        /// Started in client mode only when the client context does not allow offline work. It is
        /// stopped under the same condition by TerminateAction.
        /// </summary>
        private readonly InternetConnectionMonitor internetConnectionMonitor;

        /// <summary>
        /// Each entry is parsed by ServerPropertyParser in prepareToRun. The parsed class name,
        /// marker and parameters are passed to Orb.createService, one service per entry, in array
        /// order.
        /// </summary>
        private readonly string[] services = new string[] {
            "com.renvonix.design.server.DesignSessionFactory;" + "DesignSessionFactory" + " " + "AllocationLocal",
            "com.renvonix.drawing.server.DrawingSessionFactory;" + "DrawingSessionFactory" + " " + "AllocationLocal",
            "com.renvonix.BOM.server.BOMTableSessionFactory;" + "BOMTableSessionFactory" + " " + "AllocationLocal",
            "com.renvonix.repository.server.RepositoryService;" + "RepositoryService"
        };

        /// <summary>
        /// Fixed tray menu groups. updateCommandAdapters places the first top adapter alone, then
        /// the remaining top adapters, the application adapters and these bottom adapters, with
        /// separators between groups.
        /// </summary>
        private readonly com.renvonix.ui.MenuCommandAdapter[] topCommandAdapters;
        private readonly com.renvonix.ui.MenuCommandAdapter[] bottomCommandAdapters;
        /// <summary>
        /// Registered with SetConsoleCtrlHandler in the constructor and kept in this field for the
        /// life of the host.
        /// </summary>
        private readonly com.ms.win32.PHANDLER_ROUTINE consoleCloseHandler;
        /// <summary>
        /// Set as the BusyBodyManager default progress. createUserInterface recreates it if it is
        /// null, and run terminates it on the way out.
        /// </summary>
        private com.renvonix.ui.RunningProgress runningProgress = null;
        /// <summary>
        /// Null until setApplicationMenuCommandAdapters supplies adapters. Until then the tray
        /// menu's middle group is empty.
        /// </summary>
        private com.renvonix.ui.MenuCommandAdapter[] applicationCommandAdapters = null;
        /// <summary>
        /// Set only by createUserInterface and cleared by onCommandCenterClosed. Null means no main
        /// window, and most actions fall back to non-client behaviour or skip work when it is null.
        /// </summary>
        private CommandCenter commandCenter = null;
        private bool isToastEnabled = true;
        private bool isReconnectMessageOn = true;
        private bool attemptedPassportSignIn = false;
        private com.ms.wfc.core.EventHandler commandCenterClosedEventHandler;
        private int hPreviousStation = 0;
        private int hPreviousDesktop = 0;
        private int hCurrentStation = 0;
        private int hCurrentDesktop = 0;
        /// <summary>
        /// Set when run begins. The tray commands' isAvailable checks read it, so Open, Exit,
        /// Offline, Online and the toast toggle stay unavailable before then.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// Set by noteGoingOffline and cleared when a state change finds the client online. While
        /// set, an unexplained disconnect produces no reconnect banner.
        /// </summary>
        private bool isGoingOffline = false;
        /// <summary>
        /// Re-entrancy guard for createUserInterface. It is set for the whole build and cleared in
        /// a finally block.
        /// </summary>
        private bool inCreateUserInterface = false;
        /// <summary>
        /// Becomes true at the end of the service loop in prepareToRun. Before that,
        /// createUserInterface only records a request in openUserInterfaceAfterInitialization.
        /// </summary>
        private bool isSafeForUserInterface = false;
        private bool openUserInterfaceAfterInitialization = false;
        private readonly int serviceToAppMessageID;
        /// <summary>
        /// Set by registerCustomHandler. Only one handler and message id are kept, and a later
        /// registration replaces the earlier one.
        /// </summary>
        private int customMarshallingMessageID;
        private com.renvonix.ui.IUIThreadMarshaller.ICustomHandler customMarshallingHandler;
        /// <summary>
        /// Millisecond totals behind the audit items. They change only while
        /// auditUpdateSynchronizer is held, in updateAuditItems and onNotIdle.
        /// </summary>
        private long totalOfflineMilliseconds = 0;
        private long totalOnlineMilliseconds = 0;
        private long totalOfflineIdleMilliseconds = 0;
        private long totalOnlineIdleMilliseconds = 0;
        /// <summary>
        /// Zero means no idle stretch is open. onIdle stamps the start time and the online state,
        /// and onNotIdle consumes both and resets this to zero.
        /// </summary>
        private long lastOnIdleAt = 0;
        private bool lastOnIdleOnline = false;
        /// <summary>
        /// Online state and time at the previous audit update. updateAuditItems charges everything
        /// since then to this state before recording the current one.
        /// </summary>
        private bool lastAuditUpdateOnline = false;
        private long lastAuditUpdateAt = java.lang.System.currentTimeMillis();
        private readonly object auditUpdateSynchronizer = new object();
        /// <summary>
        /// Parameter pairs posted through issueUIThreadMarshallingTipOff(wParam, lParam).
        /// PendingCustomMessage equality keeps one entry per distinct pair, and onIdle replays and
        /// clears the set.
        /// </summary>
        private readonly com.fenvovio.jgl.HashSet pendingCustomMessageSet = new com.fenvovio.jgl.HashSet();
        private readonly object connectStatusSynchronizer = new object();
        /// <summary>
        /// Reference counts adjusted by enableConnectStatus and the Active setter.
        /// adjustConnectStatusVisibility derives connectStatusEnabled from them under
        /// connectStatusSynchronizer.
        /// </summary>
        private int connectStatusEnableReferenceCount;
        private int connectStatusActiveReferenceCount;
        private bool connectStatusEnabled;
        /// <summary>
        /// True while SetStatusAction has a busy body registered for status code 4. The next
        /// SetStatusAction removes that busy body first.
        /// </summary>
        private bool isStatusBusyBodyActive = false;
        /// <summary>
        /// Ensures the Notifier class is loaded by reflection at most once, on the first
        /// client-mode state change that finds the client online.
        /// </summary>
        private bool isNotifierPresenceChecked = false;
        /// <summary>
        /// isTrayIconFlashing records whether the two-icon animation is showing. The icon flashes
        /// only when flashing is enabled and not suspended, and FlashTrayIconAction keeps these
        /// three flags consistent.
        /// </summary>
        private bool isTrayIconFlashing = false;
        private bool isTrayIconFlashingEnabled = false;
        private bool isTrayIconFlashingSuspended = false;
        private bool isRestoringUnsavedFiles = false;

        public ApplicationHost(int startMode, com.renvonix.admin.server.ServerAdminSurrogate adminSurrogate)
        {
            this.onlineIcon = getResIcon("RENVONIX_ONLINE_ICON");
            this.trayIconManager = new com.renvonix.ui.TrayIconManager();
            // The command map is assigned before the adapters below are built, because each
            // adapter's newCommand resolves its command through host.trayCommandMap.
            this.trayCommandMap = new TrayCommandMap(this);
            this.internetConnectionMonitor = new InternetConnectionMonitor();

            // These resource IDs match the keys TrayCommandMap registers, so each menu entry gets
            // its command from the matching factory.
            this.topCommandAdapters = new TrayPopupCommandAdapter[] {
                new TrayPopupCommandAdapter(this, "TRAY_ICON_OPEN"),
                new TrayPopupCommandAdapter(this, "TRAY_ICON_TOAST_ENABLED"),
                new TrayPopupCommandAdapter(this, "TRAY_ICON_OFFLINE"),
                new TrayPopupCommandAdapter(this, "TRAY_ICON_ONLINE")
            };
            this.bottomCommandAdapters = new TrayPopupCommandAdapter[] {
                new TrayPopupCommandAdapter(this, "TRAY_ICON_TEMP_1"),
                new TrayPopupCommandAdapter(this, "TRAY_ICON_EXIT")
            };

            this.serviceToAppMessageID = com.ms.win32.User32.RegisterWindowMessage("ObnoFenClientService");
            this.consoleCloseHandler = new ConsoleCloseHandler(this);
            // Passing true adds the handler, so console control events reach
            // ConsoleCloseHandler.phandler_routine.
            com.ms.win32.Kernel32.SetConsoleCtrlHandler(this.consoleCloseHandler, true);
            this.startMode = startMode;
            this.adminSurrogate = adminSurrogate;
            com.ms.lang.SystemX.exitProcessAfterMainThreadReturns(true);
            XmlSerializableRegistrar.initialize();

            // Each key is the Class of an alert type. AlertAction looks up the runtime class of an
            // incoming alert and uses the handler found for its toast icon and text.
            this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.admin.client.UserStatusAlert)), new UserStatusAlertHandler(this));
            this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.collaboration.client.CollaborationAlert)), new CollaborationAlertHandler(this));
            this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.messaging.client.MessageAlert)), new MessageAlertHandler(this));
            this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.repository.client.RepositoryAlert)), new RepositoryAlertHandler(this));
            // Publishes the V3 repository name resolver as an application-wide instance property,
            // keyed by the resolver interface's class name.
            ApplicationContext.getSingleton().setInstanceProperty(java.lang.Class.FromType(typeof(com.renvonix.repository.RepositoryReference.IV3RepositoryNameResolver)).getName(), new V3RepositoryNameResolver(this));

            // Progress1Text replaces a value only when it equals a whole token. For example,
            // "$SSL" is shown as the localized DLG_CONNECT_STATUS_SSL text, and any other value
            // passes through unchanged.
            this.addSubstitution("$" + "TCP", LString.getLocalizedString("DLG_CONNECT_STATUS_TCP"));
            this.addSubstitution("$" + "SSL", LString.getLocalizedString("DLG_CONNECT_STATUS_SSL"));
            this.addSubstitution("$" + "HTTP", LString.getLocalizedString("DLG_CONNECT_STATUS_HTTP"));
            this.addSubstitution("$" + "HTTPS", LString.getLocalizedString("DLG_CONNECT_STATUS_HTTPS"));

            // The thread is recorded before the host registers itself as message filter and
            // marshaller. Tip-offs are posted to this thread's queue, so they reach
            // preFilterMessage only while this thread pumps messages.
            this.marshallingThreadId = com.ms.win32.Kernel32.GetCurrentThreadId();
            com.ms.wfc.app.Application.addMessageFilter(this);
            com.renvonix.ui.UIThreadBroker.setMarshaller(this);
            this.threadBroker = new com.renvonix.ui.UIThreadBroker();

            // enableUI(true) enables the tray and calls noteStateChange(null). That call does
            // nothing until the ClientContext class is initialized, so calling it this early has
            // no side effects.
            this.checkResourceEditor();
            this.updateCommandAdapters();
            this.enableUI(true);
            // The tray starts with the offline icon and an empty tip. StateChangeAction switches
            // it to the online icon once a user context exists.
            this.trayIconManager.setTrayIcon(getResIcon("RENVONIX_OFFLINE_ICON"), "");

            this.runningProgress = new com.renvonix.ui.RunningProgress();
            BusyBodyManager.setDefaultProgress(this.runningProgress);

            // The host registers as an auditable source before the auditor starts on the audit
            // file, so the auditor can call getAuditItems.
            ApplicationContext.getSingleton().getAuditor().registerAuditable(this);
            string auditFilePath = ApplicationContext.getLocalProfileProductDataPath() + java.io.File.separator + AUDIT_FILE_NAME;
            ApplicationContext.getSingleton().getAuditor().start(auditFilePath);

            // Application idle events drive onIdle, which replays pending custom messages and
            // opens an idle stretch for the audit totals.
            com.ms.wfc.app.Application.addOnIdle(new com.ms.wfc.core.EventHandler(this, "onIdle"));
            // Registers a "Display Adapters" system-info provider, whose execute returns the
            // geometry device names.
            com.renvonix.utils.ApplicationMonitor.getSingleton().registerSystemInfoProvider("Display Adapters", new DisplayAdapterInfoProvider(this));
            com.renvonix.net.collaboration.ThreadNegotiatorFactory.getSingleton().setProducer(new com.renvonix.collaboration.ui.UIThreadNegotiator.Producer(this));
            OfflineIdentityManager.initializeClass();
            // Failures here are logged, not thrown. In service mode run calls this again.
            this.initializeSerializationContext();
        }

        public void alert(com.renvonix.client.ClientAlert alert)
        {
            // AlertAction chooses between a toast and the command center's own alert handler.
            this.threadBroker.execute(null, new AlertAction(this, alert), null, null);
        }

        public string changePassword()
        {
            // One-element array used as an out slot. In client mode ChangePasswordAction stores
            // the page's password there; on cancel, or outside client mode, the action throws
            // UserCanceledOperationException instead of storing a value.
            string[] returnValue = new string[1];

            this.threadBroker.execute(null, new ChangePasswordAction(this, returnValue), null, null, true);

            string returnValue_0 = returnValue[0];

            return returnValue_0;
        }

        public bool enableAutoSignIn()
        {
            // Always returns false, for every start mode.
            return false;
        }

        public void enableConnectStatus(bool enable)
        {
            // Only an effective client adjusts the enable count, by +1 or -1. A service without a
            // command center ignores the call, but the same service counts as a client once its
            // window exists.
            switch (this.getEffectiveStartMode())
            {
                case START_CLIENT:
                {
                    int enableAdjustment = !enable ? -1 : 1;
                    this.adjustConnectStatusVisibility(enableAdjustment, 0);
                    break;
                }
                case START_SERVICE:
                case START_AUTOMATION:
                    break;
            }
        }

        public bool enableHttpUI()
        {
            // Uses the raw start mode, not the effective one, so a service host that has opened
            // its window still answers false.
            return this.startMode == START_CLIENT;
        }

        public com.fenvovio.jgl.Sequence getCurrentUserIdentities()
        {
            return OfflineIdentityManager.getSingleton().getIdentities();
        }

        public string getUserPassword(com.renvonix.admin.BoundUser user)
        {
            return OfflineIdentityManager.getSingleton().getUserPassword(user);
        }

        public void initialize()
        {
            // In client mode the splash is made visible again before local services start. Service
            // and automation modes skip this step.
            switch (this.getEffectiveStartMode())
            {
                case START_CLIENT:
                    com.renvonix.executive.SplashForm.getSingleton().resetVisible(true);
                    break;
                case START_SERVICE:
                case START_AUTOMATION:
                    break;
            }

            // PowerBroadcastFilter receives message 536 sent to the tray host window. It acts only
            // on the suspend value, by going offline.
            this.trayIconManager.addMessageFilter(536, new PowerBroadcastFilter(this));
            com.ms.win32.User32.SetActiveWindow(this.trayIconManager.getTrayIconHost().getHandle());
            // The Orb reports connection progress through this host's IStandardStatusHandler
            // members, such as Progress1Text, Active and OneShot1Set.
            com.renvonix.net.Orb.getSingleton().setConnectStatusHandler(this);
            ApplicationContext.trace("ApplicationHost: Starting local services");
            // Starts the server context with the admin surrogate given to the constructor.
            com.renvonix.server.ServerContext.initializeClass(this.adminSurrogate);
        }

        public bool isRunningAutomation()
        {
            return this.startMode == START_AUTOMATION;
        }

        public bool haveValidStartUserName()
        {
            return OfflineIdentityManager.getSingleton().haveValidStartUserName();
        }

        /// <summary>
        /// Called when the query for the identity of the local repositories
        /// fails; lets the user locate their local repositories.
        /// </summary>
        public void locateRepositories()
        {
            com.renvonix.repository.app.RepositoryLocatorPage.execute();
        }

        public void noteGoingOffline()
        {
            this.isGoingOffline = true;
        }

        public void noteInitializationComplete()
        {
            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
        }

        /// <summary>
        /// Tells the user that one or more of their local repositories failed to load.
        /// </summary>
        public void noteLocalRepositoryLoadFailure(com.fenvovio.jgl.Sequence failedRepositories)
        {
            this.threadBroker.execute(null, new LoadFailureAction(this, failedRepositories), null, null);
        }

        public void noteStateChange(object argument)
        {
            // Skipped during termination. It is also skipped until the ClientContext class is
            // initialized, because StateChangeAction reads the ClientContext singleton.
            if (ApplicationContext.isTerminating())
            {
                return;
            }

            if (ClientContext.isClassInitialized())
            {
                this.threadBroker.execute(null, new StateChangeAction(this, argument), null, null, true);
            }
        }

        public void prepareToRun()
        {
            // A busy-body context exists only in client mode, so the splash shows startup progress
            // while services are created. In other modes null is passed to createService.
            com.renvonix.utils.IBusyBodyContextObject busyBodyContext = null;
            if (this.startMode == START_CLIENT)
            {
                busyBodyContext = this;
                BusyBodyManager.add(this, new BusyBodyAdapter(LString.getLocalizedString("RENVONIX_STARTING_RENVONIX_DESIGN")));
            }

            try
            {
                // Services are created in array order. If one fails, the exception propagates, but
                // the finally block still removes the busy body.
                for (int i = 0; i < this.services.Length; i++)
                {
                    com.renvonix.server.ServerPropertyParser parser = new com.renvonix.server.ServerPropertyParser(this.services[i]);
                    com.renvonix.net.Orb.getSingleton().createService(busyBodyContext, parser.getClassName(), parser.getMarker(), parser.getParameters());
                }
            }
            finally
            {
                if (busyBodyContext != null)
                {
                    BusyBodyManager.remove(this);
                }
            }

            // Set only after every service exists. An earlier createUserInterface call merely
            // records a request, which the service case below honours.
            this.isSafeForUserInterface = true;
            switch (this.startMode)
            {
                case START_CLIENT:
                    // The client always gets its command center here. A service gets one only if
                    // something asked for the UI before this point, and automation never does.
                    this.createUserInterface();
                    break;
                case START_SERVICE:
                    if (this.openUserInterfaceAfterInitialization)
                    {
                        this.createUserInterface();
                    }

                    break;
            }
        }

        /// <summary>
        /// The user wants to go offline.  Asks the running modules if they vote to
        /// be offline.  Returns <c>true</c> if the application should proceed
        /// with the transition; returns <c>false</c> otherwise.
        /// </summary>
        public bool queryCanGoOffline()
        {
            bool[] returnValue = new bool[1];
            bool returnValueA;

            // Without a command center nothing can object, so going offline proceeds. Otherwise
            // the command center's queryCanGoOffline answer is returned.
            if (this.commandCenter == null)
            {
                returnValueA = true;
            }
            else
            {
                this.threadBroker.execute(this.commandCenter, new QueryCanGoOfflineAction(this, returnValue), null, null, true);
                returnValueA = returnValue[0];
            }

            return returnValueA;
        }

        public int queryChooseIdentity(com.fenvovio.jgl.Sequence identities, com.renvonix.client.UserAndPassword[] userIdentityOut)
        {
            // The action stores the splash page's return code, or 2 in service and automation
            // modes. In client mode the chosen identity goes into userIdentityOut[0].
            int[] returnValue = new int[1];
            this.threadBroker.execute(null, new ChooseIdentityAction(this, identities, returnValue, userIdentityOut), null, null, true);
            return returnValue[0];
        }

        /// <summary>
        /// The user is being notified that another user has added them as a
        /// contact.  Queries the user whether to add this user to their contact
        /// list, and whether to block this user.
        /// </summary>
        public bool queryConfirmAddedToAnothersContacts(com.renvonix.admin.BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut)
        {
            bool returnValue;
            // Without a command center the prompt is not shown and false is returned. The block
            // and add flags are then left untouched.
            if (this.commandCenter == null)
            {
                returnValue = false;
            }
            else
            {
                bool[] returnValue_0 = new bool[1];
                this.threadBroker.execute(null, new ConfirmContactAction(this, returnValue_0, user, fullName, blockContactOut, addToContactsOut), null, null);
                returnValue = returnValue_0[0];
            }

            return returnValue;
        }

        public bool queryEndExistingSession()
        {
            bool[] returnValue = new bool[1];
            // The answer is true only when the user picks the splash button whose code is 256.
            // Service and automation modes always get false.
            this.threadBroker.execute(null, new EndExistingSessionAction(this, returnValue), null, null, true);
            bool returnValue_0 = returnValue[0];

            return returnValue_0;
        }

        public com.fenvovio.jgl.Sequence queryKeepUnregisteredRepositories(com.fenvovio.jgl.Sequence repositoryInfos)
        {
            // Filled by the action with the repositories the user selected. It stays empty outside
            // client mode or when the page does not return 1.
            com.fenvovio.jgl.Array newRepositories = new com.fenvovio.jgl.Array();
            this.threadBroker.execute(null, new KeepUnregisteredRepositoriesAction(this, repositoryInfos, newRepositories), null, null);

            return newRepositories;
        }

        /// <summary>
        /// Queries the user for the name and password, filled out in the return
        /// parameters.  The return value tells whether the sign in should go on
        /// or be canceled.
        /// </summary>
        public int querySignIn(com.renvonix.utils.User[] user, string[] passwordOut, com.renvonix.security.AuthenticationFailure previousAttempt, bool[] resetPasswordOut, com.renvonix.client.ClientState clientState)
        {
            string message = null;
            // A null previous attempt means this is the first prompt, so no message is shown.
            // Reasons 1 and 3 also show none, and any reason without a case gets the generic
            // logon-failed text.
            if (previousAttempt != null)
            {
                switch (previousAttempt.reason)
                {
                    case 4:
                        message = previousAttempt.exceptionMessage;
                        break;
                    case 2:
                        message = LString.getLocalizedString("DLG_ClientShellFactory_204");
                        break;
                    case 1:
                    case 3:
                        break;
                    case 6:
                        message = LString.getLocalizedString("APP_HOST_ACCOUNT_DISABLED_MESSAGE");
                        break;
                    case 9:
                        message = LString.getLocalizedString("APP_HOST_ACCOUNT_EXPIRED_MESSAGE");
                        break;
                    case 7:
                        message = LString.getLocalizedString("APP_HOST_ACCOUNT_LOCKED_MESSAGE");
                        break;
                    case 15:
                        message = LString.getLocalizedString("APP_HOST_RESET_PASSWORD_SUCCESSFUL");
                        break;
                    case 17:
                        message = LString.getLocalizedString("APP_HOST_RESET_PASSWORD_FAILED_UNKNOWN_USER");
                        break;
                    case 16:
                        message = LString.getLocalizedString("APP_HOST_RESET_PASSWORD_FAILED_NO_EMAIL");
                        break;
                    case 18:
                        message = LString.getLocalizedString("APP_HOST_RESET_PASSWORD_FAILED_EMAIL_NOT_SENT");
                        break;
                    case 19:
                        message = LString.getLocalizedString("APP_HOST_RESET_PASSWORD_EXCEPTION", previousAttempt.exceptionMessage);
                        break;
                    case 8:
                        message = LString.getLocalizedString("RENVONIX_YOUR_ACCOUNT_DOES");
                        break;
                    case 20:
                        message = previousAttempt.exceptionMessage;
                        // For this reason the server's own exception text is preferred. The
                        // localized server-locked text is used only when the server supplied none.
                        if (message == null)
                        {
                            message = LString.getLocalizedString("APP_HOST_SERVER_LOCKED");
                        }

                        break;
                    default:
                        message = LString.getLocalizedString("APP_HOST_LOGON_FAILED_MESSAGE");
                        break;
                }
            }

            string localMessage = message;

            int[] returnValue = new int[1];

            // In client mode the action copies the user, password and reset flag into the out
            // arrays only when the page returns 1. Service mode returns 2, and automation either
            // returns 1 with the single stored identity or throws.
            this.threadBroker.execute(null, new SignInAction(this, user, localMessage, clientState, returnValue, passwordOut, resetPasswordOut), null, null, true);

            int returnValue_0 = returnValue[0];

            return returnValue_0;
        }

        public int querySignInFailed(java.lang.Throwable exception, com.renvonix.client.ClientState clientState)
        {
            int[] result = new int[1];
            this.threadBroker.execute(null, new SignInFailedAction(this, exception, result, clientState), null, null, true);

            return result[0];
        }

        /// <summary>
        /// Returns whether the client should attempt to start up offline.
        /// </summary>
        public bool queryWantToStartOffline()
        {
            bool returnValue;
            try
            {
                // Automation always answers false. Every other path answers true: a StartUp
                // registry value that is an Integer, any other or missing value, and an exception
                // while reading the key.
                if (this.startMode == START_AUTOMATION)
                {
                    return false;
                }

                com.ms.wfc.app.RegistryKey ourKey = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
                object o = ourKey.getValue("StartUp");
                if (o is java.lang.Integer)
                {
                    int startupMode = ((java.lang.Integer)o).intValue();
                    return true;
                }
            }
            catch (System.Exception)
            {
            }

            returnValue = true;
            return returnValue;
        }

        public void refreshTitle()
        {
            // The splash title is refreshed directly. The command center's title is refreshed
            // through the broker, and only when a command center exists.
            com.renvonix.executive.SplashForm.getSingleton().setText(com.renvonix.ui.StandardBrowser.getProductTitle());
            if (this.commandCenter != null)
            {
                this.threadBroker.execute(null, new RefreshTitleAction(this), null, null, true);
            }
        }

        /// <summary>
        /// Runs the event message pump.
        /// </summary>
        public void run()
        {
            try
            {
                // A stored toast preference overrides the default of true. A missing value, a
                // value of another type or any exception leaves the default in place.
                java.lang.Boolean toastStatus = (java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue(ENABLE_TOAST_KEY);
                if (toastStatus != null)
                {
                    this.isToastEnabled = toastStatus.booleanValue();
                }
            }
            catch (System.Exception)
            {
            }

            try
            {
                // Set before the mode switch, so the tray commands become available while the
                // message loop runs.
                this.isRunning = true;
                switch (this.startMode)
                {
                    case START_CLIENT:
                        this.initializeAutomationContext();
                        this.initializeAddOns();

                        try
                        {
                            // The internet connection monitor runs only when offline work is not
                            // allowed. Failures while starting it are swallowed.
                            if (!ClientContext.getSingleton().getMayWorkOffline())
                            {
                                this.internetConnectionMonitor.start();
                            }
                        }
                        catch (System.Exception)
                        {
                        }

                        // Both properties are read before any workspace opens. They are applied
                        // after the default or recovered workspace exists.
                        string startupFileProperty = com.renvonix.utils.Configurator.getSingleton().getProperty("StartupFile");
                        string startupWebProperty = com.renvonix.utils.Configurator.getSingleton().getProperty("StartupWeb");
                        // Any recovery result other than 1, including 0 when nothing needed
                        // restoring or recovery failed, still opens the default workspace.
                        if (this.launchAutoRecover() != 1)
                        {
                            this.launchDefaultWorkspace();
                        }

                        this.checkStartupFileProperty(startupFileProperty);
                        this.checkStartupWebProperty(startupWebProperty);
                        // Pumps messages with the command center as the main form, so
                        // preFilterMessage and onIdle run on this thread.
                        com.ms.wfc.app.Application.run(this.commandCenter);
                        break;
                    case START_SERVICE:
                        this.initializeAutomationContext();
                        this.initializeAddOns();
                        this.initializeSerializationContext();
                        // A service pumps messages without a main form. Its window is created
                        // later, by the tray Open command.
                        com.ms.wfc.app.Application.run();
                        break;
                    case START_AUTOMATION:
                        break;
                }
            }
            finally
            {
                // Runs however the loop ends. It stops progress, closes the splash and disables
                // the UI, and disabling the UI also tears down any command center.
                if (this.runningProgress != null)
                {
                    this.runningProgress.terminate();
                }

                com.renvonix.executive.SplashForm.terminate();
                this.enableUI(false);
            }
        }

        public com.renvonix.utils.IBusyBodyContextObject setStatus(int statusCode)
        {
            com.renvonix.utils.IBusyBodyContextObject[] returnValue = new com.renvonix.utils.IBusyBodyContextObject[1];

            // For status code 4 in client mode the action returns this host as the busy-body
            // context. Every other code and mode leaves null.
            this.threadBroker.execute(null, new SetStatusAction(this, statusCode, returnValue), null, null, true);

            com.renvonix.utils.IBusyBodyContextObject returnValue_0 = returnValue[0];

            return returnValue_0;
        }

        public void setTopUser(com.renvonix.admin.BoundUser user)
        {
            OfflineIdentityManager.getSingleton().setTopUser(user);
        }

        public void storeIdentity(com.renvonix.client.UserAndPassword identity)
        {
            OfflineIdentityManager.getSingleton().addIdentity(identity, true, true);
        }

        public void terminate()
        {
            this.threadBroker.execute(null, new TerminateAction(this), null, null, true);
        }

        public void setApplicationMenuCommandAdapters(com.renvonix.ui.MenuCommandAdapter[] commandAdapters)
        {
            this.applicationCommandAdapters = commandAdapters;
            // The tray menu is rebuilt at once, with the new adapters forming its middle group.
            this.updateCommandAdapters();
        }

        public void postFilterMessage(com.ms.wfc.app.Message message)
        {
        }

        public bool preFilterMessage(com.ms.wfc.app.Message message)
        {
            // Messages in these two numeric ranges count as user activity and end an open idle
            // stretch. Returning false lets every message go on to normal dispatch.
            if (message.msg >= 256 && message.msg <= 264 || message.msg >= 512 && message.msg <= 522)
            {
                this.onNotIdle();
            }
            else if (message.msg == com.renvonix.ui.UIThreadBroker.getTipOffMessageID())
            {
                // A tip-off message makes the broker process the marshalling requests queued for
                // this thread.
                com.renvonix.ui.UIThreadBroker.processUIThreadMarshallingRequest();
            }
            else if (this.customMarshallingHandler != null && message.msg == this.customMarshallingMessageID)
            {
                // The handler receives the registered id and the message's own parameters. Because
                // the pair also stays in pendingCustomMessageSet, onIdle passes it to the handler
                // again.
                this.customMarshallingHandler.execute(this.customMarshallingMessageID, message.wParam, message.lParam);
            }

            return false;
        }

        public int getThreadID()
        {
            return this.marshallingThreadId;
        }

        public void issueUIThreadMarshallingTipOff()
        {
            com.ms.win32.User32.PostThreadMessage(this.marshallingThreadId, com.renvonix.ui.UIThreadBroker.getTipOffMessageID(), 0, 0);
        }

        public void issueUIThreadMarshallingTipOff(int wParam, int lParam)
        {
            // The pair is recorded before the message is posted, and onIdle later hands every
            // recorded pair to the custom handler.
            this.pendingCustomMessageSet.put(new PendingCustomMessage(wParam, lParam));
            com.ms.win32.User32.PostThreadMessage(this.marshallingThreadId, this.customMarshallingMessageID, wParam, lParam);
        }

        public void registerCustomHandler(int customMessageID, com.renvonix.ui.IUIThreadMarshaller.ICustomHandler handler)
        {
            this.customMarshallingMessageID = customMessageID;
            this.customMarshallingHandler = handler;
        }

        public com.fenvovio.jgl.Sequence getAuditItems(com.renvonix.utils.Auditor auditor)
        {
            // Brings the online and offline totals up to date first. Each pair of items is
            // reported only when its total is positive, and 2500 ms, for example, is reported as 2
            // seconds.
            this.updateAuditItems();
            com.fenvovio.jgl.Array items = new com.fenvovio.jgl.Array();
            if (this.totalOfflineMilliseconds > 0L)
            {
                items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_SECONDS, this.totalOfflineMilliseconds / 1000L));
                items.add(auditor.newAuditItem(AUDIT_CLIENT_OFFLINE_IDLE_SECONDS, this.totalOfflineIdleMilliseconds / 1000L));
            }

            if (this.totalOnlineMilliseconds > 0L)
            {
                items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_SECONDS, this.totalOnlineMilliseconds / 1000L));
                items.add(auditor.newAuditItem(AUDIT_CLIENT_ONLINE_IDLE_SECONDS, this.totalOnlineIdleMilliseconds / 1000L));
            }

            return items;
        }

        public int CancelOneShot
        {
            set
            {
            }
        }

        public int DefaultOneShot
        {
            set
            {
            }
        }

        public bool Active
        {
            set
            {
                // true adds one to the active count and false subtracts one. The enable count is
                // left alone.
                int activeAdjustment = !value ? -1 : 1;
                this.adjustConnectStatusVisibility(0, activeAdjustment);
            }
        }

        public int Handle
        {
            get
            {
                return 0;
            }
        }

        public bool OneShot1Set
        {
            get
            {
                // Reports whether the user cancelled on the splash. The Orb can read this to
                // abandon a connection attempt.
                return com.renvonix.executive.SplashForm.getSingleton().isCancelled();
            }
        }

        public bool OneShot2Set
        {
            get
            {
                return false;
            }
        }

        public bool OneShot3Set
        {
            get
            {
                return false;
            }
        }

        public string OneShot1Text
        {
            set
            {
            }
        }

        public string OneShot2Text
        {
            set
            {
            }
        }

        public string OneShot3Text
        {
            set
            {
            }
        }

        public int Progress1Maximum
        {
            set
            {
            }
        }

        public int Progress1Minimum
        {
            set
            {
            }
        }

        public string Progress1Text
        {
            set
            {
                // A value equal to a substitution token is replaced. Any other value, or one with
                // no mapping, is shown as it stands.
                string substitute = (string)this.substitutionMap.get(value);
                string text = substitute == null ? value : substitute;
                com.fenvovio.jgl.BinaryFunction action = new ProgressTextAction(this, text);
                // On the marshalling thread the action runs inline. From any other thread it is
                // queued asynchronously through the broker.
                if (com.ms.win32.Kernel32.GetCurrentThreadId() == this.marshallingThreadId)
                {
                    action.execute(null, null);
                }
                else
                {
                    this.threadBroker.executeAsync(null, action, null, null, true);
                }
            }
        }

        public int Progress1Value
        {
            set
            {
            }
        }

        public string Status1Text
        {
            set
            {
            }
        }

        public void addSubstitution(string token, string substitute)
        {
            this.substitutionMap.put(token, substitute);
        }

        public void clearAll()
        {
        }

        public void noteStateChanging(bool isChanging)
        {
            this.threadBroker.execute(null, new NoteStateChangingAction(this, isChanging), null, null, true);
        }

        public void resetOneShots()
        {
        }

        public void wait(com.renvonix.utils.IStandardStatusHandler.IWaitUntilProvider waitUntilProvider)
        {
            // Pumps UI events about every 50 ms until the provider reports done or the application
            // starts terminating. Sleep interruptions are ignored.
            while (!waitUntilProvider.isDone() && !ApplicationContext.isTerminating())
            {
                com.ms.wfc.app.Application.doEvents();
                try
                {
                    java.lang.Thread.sleep(50L);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public com.renvonix.ui.StandardBrowser getBrowser()
        {
            // Returns null when no command center exists.
            return this.commandCenter;
        }

        public com.renvonix.web.ui.WebCommand getCommand(string commandID)
        {
            return webControlCommandMap.getCommand(commandID);
        }

        internal void handleControlCode(int code)
        {
            // Runs ControlCodeAction through the broker, so UI changes for logon, logout and
            // shutdown happen on the marshalling thread.
            this.threadBroker.execute(null, new ControlCodeAction(this, code), null, null, true);
        }

        private void adjustConnectStatusVisibility(int enableAdjustment, int activeAdjustment)
        {
            bool enable;

            // Visibility turns on only when both counts are positive, and once on it stays on
            // while the active count is positive, whatever the enable count. For example, enable 1
            // and active 1 turns it on. Enable then dropping to 0 keeps it on, and active dropping
            // to 0 turns it off. A change is pushed to the splash through
            // ConnectStatusVisibilityAction.
            lock (this.connectStatusSynchronizer)
            {
                this.connectStatusEnableReferenceCount += enableAdjustment;
                this.connectStatusActiveReferenceCount += activeAdjustment;
                enable = false;
                if (!this.connectStatusEnabled && this.connectStatusEnableReferenceCount > 0 && this.connectStatusActiveReferenceCount > 0)
                {
                    enable = true;
                }
                else if (this.connectStatusEnabled && this.connectStatusActiveReferenceCount > 0)
                {
                    enable = true;
                }

                if (enable != this.connectStatusEnabled)
                {
                    this.connectStatusEnabled = enable;
                    this.threadBroker.execute(null, new ConnectStatusVisibilityAction(this), null, null, true);
                }
            }
        }

        private void checkResourceEditor()
        {
            // Always true, so resource editing is allowed for both the localizer and dialog
            // localization.
            bool showResourceEditor = true;
            com.renvonix.executive.locale.Localizer.setCanEditResources(showResourceEditor);
            com.renvonix.ui.DialogLocalization.setEditingPossible(showResourceEditor);
        }

        private void checkStartupFileProperty(string startUpFileProperty)
        {
            // The file named on the command line opens in the command center, brought to the front.
            if (startUpFileProperty != null && startUpFileProperty.Length > 0 && this.commandCenter != null)
            {
                this.commandCenter.openFiles(new string[] { startUpFileProperty }, true);
            }
        }

        private void checkStartupWebProperty(string startUpWebProperty)
        {
            // Only runs when a command center exists, because the commands get this host as their
            // event source and may need the window.
            if (startUpWebProperty != null && startUpWebProperty.Length > 0 && this.commandCenter != null)
            {
                try
                {
                    // The value is URL-decoded and then stripped of double quotes before being
                    // split on '&'.
                    startUpWebProperty = com.renvonix.net.URLDecoder.decode(startUpWebProperty);
                    java.lang.StringBuffer url = new java.lang.StringBuffer();
                    for (int index = 0; index < startUpWebProperty.Length; index++)
                    {
                        char tempChar = startUpWebProperty[index];
                        if (tempChar == '"')
                        {
                            continue;
                        }

                        url.append(tempChar);
                    }

                    string urlString = url.ToString();
                    // Each token is split at its first '=', so "A=1&b=x=y" gives key "a" with
                    // value "1" and key "b" with value "x=y". Tokens without '=' are skipped.
                    java.util.StringTokenizer st = new java.util.StringTokenizer(urlString, "&");
                    if (st.countTokens() > 0)
                    {
                        while (st.hasMoreTokens())
                        {
                            string currentToken = st.nextToken();
                            try
                            {
                                int index = currentToken.IndexOf('=');
                                if (index != -1)
                                {
                                    string parameterKey = currentToken.Substring(0, index);
                                    string parameterValue = currentToken.Substring(index + 1);
                                    com.renvonix.web.ui.WebCommand command = this.getCommand(parameterKey.ToLower());
                                    // Unknown or unavailable commands are ignored. A failure in
                                    // one token is printed and the loop moves on to the next.
                                    if (command != null && command.isAvailable())
                                    {
                                        com.renvonix.web.ui.WebControlEvent webEvent = new com.renvonix.web.ui.WebControlEvent(parameterValue, this);
                                        // Online-type commands run directly only while online.
                                        // Otherwise they are handed to OfflineWebCommandWrapper
                                        // together with the event.
                                        if (!command.isOnlineType() || ClientContext.getSingleton().isOnline())
                                        {
                                            command.execute(webEvent);
                                        }
                                        else
                                        {
                                            new com.renvonix.web.app.OfflineWebCommandWrapper(command, webEvent);
                                        }
                                    }
                                }
                            }
                            catch (System.Exception e)
                            {
                                com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
                }
            }
        }

        private void createUserInterface()
        {
            // A nested call made while the window is being built returns at once.
            if (this.inCreateUserInterface)
            {
                return;
            }

            // Before prepareToRun finishes, the request is only remembered. prepareToRun creates
            // the window afterwards in service mode.
            if (!this.isSafeForUserInterface)
            {
                this.openUserInterfaceAfterInitialization = true;
                return;
            }

            this.inCreateUserInterface = true;
            try
            {
                if (this.commandCenter == null)
                {
                    // The splash stays on top while the command center is built and shown. It is
                    // then owned by the command center and no longer topmost.
                    com.renvonix.executive.SplashForm.getSingleton().setTopMost(true);
                    com.ms.wfc.app.Application.doEvents();
                    if (this.runningProgress == null)
                    {
                        this.runningProgress = new com.renvonix.ui.RunningProgress();
                    }

                    BusyBodyManager.setDefaultProgress(this.runningProgress);
                    // The flag tells the command center whether the host started as a service.
                    this.commandCenter = new CommandCenter(this, this.startMode == START_SERVICE);
                    this.commandCenterClosedEventHandler = new com.ms.wfc.core.EventHandler(this, "onCommandCenterClosed");
                    // The closed handler is kept in a field so that onCommandCenterClosed can
                    // remove exactly this handler.
                    this.commandCenter.addOnClosed(this.commandCenterClosedEventHandler);
                    this.commandCenter.show();
                    com.ms.wfc.app.Application.doEvents();
                    // Queries are marked safe only once the window is shown and the ClientContext
                    // class exists.
                    if (ClientContext.isClassInitialized())
                    {
                        ClientContext.getSingleton().setSafeForQueries(true);
                    }

                    com.renvonix.executive.SplashForm.getSingleton().setOwner(this.commandCenter);
                    com.renvonix.executive.SplashForm.getSingleton().setTopMost(false);
                }
            }
            finally
            {
                this.inCreateUserInterface = false;
            }
        }

        private void destroyUserInterface(bool allowCloseCancel)
        {
            if (this.commandCenter != null)
            {
                // allowCloseCancel is passed through to the command center's terminate.
                // ExitCommand passes true, while enableUI(false) and TerminateAction pass false.
                this.commandCenter.terminate(allowCloseCancel);
                BusyBodyManager.setDefaultProgress(null);
            }
        }

        private void enableUI(bool enable)
        {
            // Disabling the UI also tears down the command center and pumps events once, so the
            // close is processed before the state change is reported.
            this.trayIconManager.enable(enable);
            if (!enable)
            {
                this.destroyUserInterface(false);
                com.ms.wfc.app.Application.doEvents();
            }

            this.noteStateChange(null);
        }

        private void flashTrayIcon(bool isEnable, bool value)
        {
            // Both FlashTrayIconAction flags are changed on the marshalling thread. isEnable
            // selects which flag value is written to.
            this.threadBroker.execute(null, new FlashTrayIconAction(this, isEnable, value), null, null, true);
        }

        private int getEffectiveStartMode()
        {
            // For example, a service host with an open window reports START_CLIENT, so its dialogs
            // behave as in client mode.
            return this.commandCenter == null ? this.startMode : START_CLIENT;
        }

        private bool isNativeRenvonixFileType(string filePath)
        {
            string extension = com.ms.wfc.io.File.getExtension(filePath);
            // A null extension gives false. Otherwise the result is true when the extension maps
            // to any non-zero file type.
            return extension != null && com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(extension) != 0;
        }

        private int launchAutoRecover()
        {
            // Stays 0 when the user has nothing to restore or when the restore page throws. The
            // exception is reported to the problem reporter.
            int result = 0;
            com.renvonix.repository.client.RestoreIndexHelper helper = new com.renvonix.repository.client.RestoreIndexHelper(ClientContext.getSingleton().getUserContext().getUser());
            if (helper.restoreItemsPresent())
            {
                try
                {
                    com.renvonix.repository.ui.RestoreDesignPage rdPage = new com.renvonix.repository.ui.RestoreDesignPage(CommandCenter.getSingleton());
                    result = rdPage.showRestorePage();
                }
                catch (System.Exception e)
                {
                    ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }

            return result;
        }

        private void launchDefaultWorkspace()
        {
            // The workspace chosen on the general options page opens empty at startup; with no
            // stored choice it is the part workspace, and the "none" choice opens nothing.
            if (this.commandCenter == null)
            {
                return;
            }

            // The profile key is "Tutorial Options\Default Workspace". A missing value selects the
            // part workspace, and a value matching none of the cases opens nothing.
            string defaultWorkspace = ClientContext.getSingleton().getUserProfile().getValue("Tutorial Options" + '\\' + "Default Workspace") as string;
            if (defaultWorkspace == null)
            {
                defaultWorkspace = "TUTORIAL_PART_WORKSPACE_OPTION";
            }

            com.renvonix.utils.IBusyBodyContextObject busyBodyContext = this.commandCenter.getBusyBodyContextObject();
            // The tutorial manager is told a default workspace is launching, and the flag is
            // cleared in a finally block even if launching fails.
            com.renvonix.tutorial.ui.TutorialManager.getSingleton().setLaunchingDefaultWorkspace(true);
            try
            {
            switch (defaultWorkspace)
            {
                case "TUTORIAL_PART_WORKSPACE_OPTION":
                    this.commandCenter.launchEmptyPartBrowser(busyBodyContext, null);
                    break;
                case "TUTORIAL_SHEET_METAL_WORKSPACE_OPTION":
                    this.commandCenter.launchEmptySMPartBrowser(busyBodyContext, null);
                    break;
                case "TUTORIAL_ASSEMBLY_WORKSPACE_OPTION":
                    this.commandCenter.launchEmptyAssemblyBrowser(busyBodyContext, null);
                    break;
                case "TUTORIAL_DRAWING_WORKSPACE_OPTION":
                    this.commandCenter.launchEmptyDrawingBrowser(null, busyBodyContext, null);
                    break;
                case "TUTORIAL_BOM_WORKSPACE_OPTION":
                    this.commandCenter.launchBOMEditor(this.commandCenter, ClientContext.getSingleton().getUserContext(), null);
                    break;
            }
            }
            finally
            {
                com.renvonix.tutorial.ui.TutorialManager.getSingleton().setLaunchingDefaultWorkspace(false);
            }
        }

        private void onCommandCenterClosed(object sender, com.ms.wfc.core.Event e)
        {
            // The handler is removed before the reference is cleared, so the host no longer holds
            // the closed command center.
            this.commandCenter.removeOnClosed(this.commandCenterClosedEventHandler);
            this.commandCenter = null;

            if (ClientContext.isClassInitialized())
            {
                // Queries are marked unsafe again once the window is gone, and the splash loses
                // its owner.
                ClientContext.getSingleton().setSafeForQueries(false);
            }

            com.renvonix.executive.SplashForm.getSingleton().setOwner(null);
        }

        private void onIdle(object sender, com.ms.wfc.core.Event e)
        {
            // Replays every pending custom parameter pair to the registered handler and clears the
            // set. Nothing happens while no handler is registered.
            if (this.customMarshallingHandler != null && !this.pendingCustomMessageSet.isEmpty())
            {
                com.fenvovio.jgl.HashSet copy = (com.fenvovio.jgl.HashSet)this.pendingCustomMessageSet.MemberwiseClone();
                this.pendingCustomMessageSet.clear();
                java.util.Enumeration elements = copy.elements();
                while (elements.hasMoreElements())
                {
                    PendingCustomMessage pcm = (PendingCustomMessage)elements.nextElement();
                    this.customMarshallingHandler.execute(this.customMarshallingMessageID, pcm.wParam, pcm.lParam);
                }
            }

            lock (this.auditUpdateSynchronizer)
            {
                // Only the first idle event after activity opens a stretch, recording its start
                // time and whether the client was online.
                if (this.lastOnIdleAt == 0)
                {
                    this.lastOnIdleAt = java.lang.System.currentTimeMillis();
                    this.lastOnIdleOnline = ClientContext.isClassInitialized() && ClientContext.getSingleton().isOnline();
                }
            }

            // The application context is notified of idleness on every idle event.
            if (ApplicationContext.isClassInitialized())
            {
                ApplicationContext.getSingleton().noteIdle();
            }
        }

        private void onNotIdle()
        {
            lock (this.auditUpdateSynchronizer)
            {
                // only the first request received since going idle adds idle time.
                if (this.lastOnIdleAt != 0)
                {
                    // For example, an idle stretch of 420000 ms exceeds the five-minute grace, so
                    // 120000 ms is added to the online or offline idle total, according to the
                    // state recorded when idling began.
                    long idleTime = java.lang.System.currentTimeMillis() - this.lastOnIdleAt;
                    if (idleTime > CONSIDER_IDLE_AFTER_MILLISECONDS)
                    {
                        long idleMilliseconds = idleTime - CONSIDER_IDLE_AFTER_MILLISECONDS;
                        if (this.lastOnIdleOnline)
                        {
                            this.totalOnlineIdleMilliseconds += idleMilliseconds;
                        }
                        else
                        {
                            this.totalOfflineIdleMilliseconds += idleMilliseconds;
                        }
                    }

                    // Closing the stretch makes later activity messages do nothing until onIdle
                    // opens a new one.
                    this.lastOnIdleAt = 0;
                }
            }
        }

        private void updateAuditItems()
        {
            lock (this.auditUpdateSynchronizer)
            {
                long now = java.lang.System.currentTimeMillis();
                // For example, with the last update at 0 while online and now at 90000, 90000 ms
                // is added to the online total. The current state is then recorded for the next
                // interval.
                long milliseconds = now - this.lastAuditUpdateAt;
                if (this.lastAuditUpdateOnline)
                {
                    this.totalOnlineMilliseconds += milliseconds;
                }
                else
                {
                    this.totalOfflineMilliseconds += milliseconds;
                }

                this.lastAuditUpdateAt = now;
                this.lastAuditUpdateOnline = ClientContext.isClassInitialized() && ClientContext.getSingleton().isOnline();
            }
        }

        private void updateCommandAdapters()
        {
            // A null entry is a separator. With no application adapters the menu holds 9 entries:
            // Open, separator, the three other top adapters, separator, separator, then the two
            // bottom adapters.
            com.fenvovio.jgl.Array sequenceMaker = new com.fenvovio.jgl.Array();
            sequenceMaker.add(this.topCommandAdapters[0]);
            sequenceMaker.add(null);
            for (int i = 1; this.topCommandAdapters != null && i < this.topCommandAdapters.Length; i++)
            {
                sequenceMaker.add(this.topCommandAdapters[i]);
            }

            sequenceMaker.add(null);
            for (int i = 0; this.applicationCommandAdapters != null && i < this.applicationCommandAdapters.Length; i++)
            {
                sequenceMaker.add(this.applicationCommandAdapters[i]);
            }

            sequenceMaker.add(null);
            for (int i = 0; this.bottomCommandAdapters != null && i < this.bottomCommandAdapters.Length; i++)
            {
                sequenceMaker.add(this.bottomCommandAdapters[i]);
            }

            com.renvonix.ui.MenuCommandAdapter[] newSequence = new com.renvonix.ui.MenuCommandAdapter[sequenceMaker.size()];
            sequenceMaker.copyTo(newSequence);
            this.trayIconManager.setMenuCommandAdapters(newSequence);
        }

        private static com.ms.wfc.ui.Icon getResIcon(string key)
        {
            // The localized image is cast through object to Icon.
            return (com.ms.wfc.ui.Icon)(object)LImage.getLocalizedImage(key);
        }

        private void initializeAutomationContext()
        {
            try
            {
                // Failures are reported rather than thrown, so the message loop still starts.
                com.renvonix.automation.AutomationContext.initializeClass(null, true, true);
            }
            catch (System.Exception e)
            {
                ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, true);
            }
        }

        private void initializeAddOns()
        {
            try
            {
                // Add-on failures are only logged, and startup continues.
                ClientContext.getSingleton().getAddOnContext().initialize();
            }
            catch (System.Exception e)
            {
                ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }

        private void initializeSerializationContext()
        {
            try
            {
                com.fenvovio.jgl.serialization.SerializationContext.initializeClass(SerializationSurrogateManager.getSingleton());
            }
            catch (System.Exception e)
            {
                System.Exception sre = e;
                ApplicationContext.logException(sre);
            }
        }

        private com.renvonix.ui.MenuCommand newExitCommand()
        {
            // These factory methods are reached through TrayCommandMap's factories. Each builds a
            // fresh command bound to this host.
            return new ExitCommand(this);
        }

        private com.renvonix.ui.MenuCommand newOfflineCommand()
        {
            return new OfflineCommand(this);
        }

        private com.renvonix.ui.MenuCommand newOnlineCommand()
        {
            return new OnlineCommand(this);
        }

        private com.renvonix.ui.MenuCommand newOpenCommand()
        {
            return new OpenCommand(this);
        }

        private com.renvonix.ui.MenuCommand newTemp1Command()
        {
            return new Temp1Command(this);
        }

        private com.renvonix.ui.MenuCommand newToastEnabledCommand()
        {
            return new ToastEnabledCommand(this);
        }

        /// <summary>
        /// Watches the connection when offline work is not allowed. A periodic lookup refreshes
        /// lastOnlineAt on success, repeated failure starts a shutdown countdown shown on the
        /// splash, and the client terminates when the countdown runs out. Checks run on worker
        /// threads, and their results come back to the splash's thread through
        /// processUpdateInvoker.
        /// </summary>
        private class InternetConnectionMonitor
        {
            private const int WARN_AFTER_FAILURE_COUNT = 2;
            private const int SHUTDOWN_TIMER_TIC_INTERVAL = 15000;

            private com.ms.wfc.app.Timer connectionCheckTimer = null;
            private com.ms.wfc.app.Timer shutdownTimer = null;
            private int failedCount = 0;
            /// <summary>
            /// Defaults in minutes, used when the web properties are missing or do not parse as
            /// integers.
            /// </summary>
            private int timeToShutDown = 10;
            private int onlineCheckInterval = 3;
            private int shutdownTimerTicks = 0;
            private com.ms.wfc.app.Time lastOnlineAt = null;
            /// <summary>
            /// Set by PeriodicOnlineCheck before marshalling a result and cleared in
            /// processUpdate's finally. While set, later periodic results are dropped.
            /// </summary>
            private bool processing = false;
            private int threadCount = 0;
            private readonly ProcessUpdateInvoker processUpdateInvoker;

            public InternetConnectionMonitor()
            {
                this.processUpdateInvoker = new ProcessUpdateInvoker(this, "processUpdate");
            }

            public virtual void start()
            {
                try
                {
                    // The monitor counts as online at start. The shutdown deadline is measured
                    // from this time until a check succeeds.
                    this.lastOnlineAt = new com.ms.wfc.app.Time();
                    com.renvonix.executive.Executive.getSingleton().loadPropertiesFromWeb(ApplicationHost.ADVERTISEMENT_PROPERTIES);
                    string onlineCheckIntervalString = com.renvonix.executive.Executive.getSingleton().getProperty("OnlineAdCheckInterval");

                    try
                    {
                        this.onlineCheckInterval = java.lang.Integer.parseInt(onlineCheckIntervalString);
                    }
                    catch (System.Exception)
                    {
                    }

                    string timeToShutDownString = com.renvonix.executive.Executive.getSingleton().getProperty("OnlineAdTimeToShutDown");

                    try
                    {
                        this.timeToShutDown = java.lang.Integer.parseInt(timeToShutDownString);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                catch (System.Exception)
                {
                }

                try
                {
                    java.lang.Runnable onlineCheckProcessor = new StartupOnlineCheck(this);
                    // Each worker thread gets a numbered name. The startup check only reports
                    // failure.
                    ApplicationContext.assignThreadTo(onlineCheckProcessor, "InternetConnectionMonitor:" + this.threadCount++);
                }
                catch (System.Exception)
                {
                }

                if (this.connectionCheckTimer == null)
                {
                    // The interval in minutes becomes milliseconds, for example 3 gives 180000 ms
                    // between checks. The timer is created once, even if start runs again.
                    int period = this.onlineCheckInterval * 60 * 1000;
                    this.connectionCheckTimer = new com.ms.wfc.app.Timer();
                    this.connectionCheckTimer.setInterval(period);
                    this.connectionCheckTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onConnectionCheckTimer"));
                    this.connectionCheckTimer.setEnabled(true);
                }
            }

            public virtual void stop()
            {
                try
                {
                    if (this.connectionCheckTimer != null)
                    {
                        // Both timers are disposed and cleared, so the countdown stops. Errors
                        // during disposal are swallowed.
                        this.connectionCheckTimer.dispose();
                        this.connectionCheckTimer = null;
                    }

                    if (this.shutdownTimer != null)
                    {
                        this.shutdownTimer.dispose();
                        this.shutdownTimer = null;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            private bool checkIfOnline()
            {
                bool succeeded = false;

                try
                {
                    // The check succeeds only when the lookup reports no exception and the
                    // returned value parses as an integer. Success also moves lastOnlineAt to now.
                    string[] propertyName = new string[] { "OnlineAdCheckInterval" };
                    java.lang.Throwable[] exceptions = new java.lang.Throwable[propertyName.Length];
                    string[] propertyValues = com.renvonix.executive.Disco.getSingleton().lookupResources(propertyName, null, exceptions);
                    if (exceptions[0] == null)
                    {
                        try
                        {
                            int value = java.lang.Integer.parseInt(propertyValues[0]);
                            succeeded = true;
                            this.lastOnlineAt = new com.ms.wfc.app.Time();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                catch (System.Exception)
                {
                }

                return succeeded;
            }

            private void warnOfExpiration(bool onStartup)
            {
                // Only one countdown runs at a time. While a shutdown timer exists, later warnings
                // are skipped.
                if (this.shutdownTimer == null)
                {
                    com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);

                    try
                    {
                        string message = !onStartup ? LString.getLocalizedString("RENVONIX_NO_INTERNET_RUNTIME") : LString.getLocalizedString("RENVONIX_NO_INTERNET_STARTUP");
                        // The warning text embeds the startup or runtime message and the shutdown
                        // delay in minutes.
                        string bottomMessage = LString.getLocalizedString("RENVONIX_NO_INTERNET_SUFFIX", message, java.lang.Integer.toString(this.timeToShutDown));
                        com.renvonix.executive.SplashForm.getSingleton().displayMessage(bottomMessage, 1, 1, 1, 1);
                        this.shutdownTimer = new com.ms.wfc.app.Timer();
                        this.shutdownTimer.setInterval(SHUTDOWN_TIMER_TIC_INTERVAL);
                        this.shutdownTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onShutdownTimer"));
                        this.shutdownTimer.setEnabled(true);
                    }
                    finally
                    {
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                    }
                }
            }

            private void onConnectionCheckTimer(object sender, com.ms.wfc.core.Event e)
            {
                try
                {
                    java.lang.Runnable onlineCheckProcessor = new PeriodicOnlineCheck(this);
                    ApplicationContext.assignThreadTo(onlineCheckProcessor, "InternetConnectionMonitor:" + this.threadCount++);
                }
                catch (System.Exception)
                {
                }
            }

            private void onShutdownTimer(object sender, com.ms.wfc.core.Event e)
            {
                // Ticks only count. processUpdate compares them against the limit at the next
                // check.
                this.shutdownTimerTicks++;
            }

            private void processUpdate(bool success, bool onStartup)
            {
                try
                {
                    // A success clears both the failure count and the countdown ticks. A failure
                    // adds one to the count.
                    if (!success)
                    {
                        this.failedCount++;
                    }
                    else
                    {
                        this.failedCount = 0;
                        this.shutdownTimerTicks = 0;
                    }

                    com.ms.wfc.app.Time timeNow = new com.ms.wfc.app.Time();
                    com.ms.wfc.app.Time timeOfShutDown = this.lastOnlineAt.addMinutes((long)this.timeToShutDown);
                    com.ms.wfc.app.Time timeOfNextCheck = timeNow.addMinutes((long)this.onlineCheckInterval);
                    // The branches are tried in order. First, a failed startup check warns at
                    // once.
                    if (!success && onStartup != false && this.shutdownTimer == null)
                    {
                        this.warnOfExpiration(true);
                    }
                    else if (this.failedCount >= WARN_AFTER_FAILURE_COUNT && this.shutdownTimer == null)
                    {
                        this.warnOfExpiration(false);
                    }
                    else if (this.shutdownTimerTicks > 0 || com.ms.wfc.app.Time.compare(timeNow, timeOfShutDown) >= 0)
                    {
                        if (this.shutdownTimer == null)
                        {
                            this.warnOfExpiration(false);
                        }

                        if (this.shutdownTimerTicks >= this.timeToShutDown * 60 * 1000 / SHUTDOWN_TIMER_TIC_INTERVAL)
                        {
                            try
                            {
                                Client.terminate();
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    else if (com.ms.wfc.app.Time.compare(timeOfNextCheck, timeOfShutDown) > 0)
                    {
                        this.warnOfExpiration(false);
                    }
                    else if (this.shutdownTimer != null)
                    {
                        if (success)
                        {
                            this.shutdownTimer.dispose();
                            this.shutdownTimer = null;
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);

                            try
                            {
                                com.renvonix.executive.SplashForm.getSingleton().displayMessage(LString.getLocalizedString("RENVONIX_INTERNET_SUCCESS"), 1, 1, 1, 1);
                            }
                            finally
                            {
                                com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                            }
                        }
                    }
                }
                finally
                {
                    this.processing = false;
                }
            }

            /// <summary>
            /// Wraps processUpdate so that SplashForm.invoke can call it. Arguments arrive as
            /// java.lang.Boolean objects and are unboxed before the typed delegate is invoked.
            /// </summary>
            private sealed class ProcessUpdateInvoker : com.ms.lang.Delegate
            {
                public ProcessUpdateInvoker(object target, string method) : base(target, method, "()V")
                {
                }

                public void invoke(bool success, bool onStartup)
                {
                    ((ProcessUpdateHelper)this.__sysDelegate).Invoke(success, onStartup);
                }

                public override System.Delegate createDelegateHelper(object target, string method)
                {
                    System.Type helperType = typeof(ProcessUpdateHelper);
                    if (method == null)
                    {
                        // A null method name throws NullPointerException before the delegate is
                        // created.
                        throw new java.lang.NullPointerException();
                    }

                    return System.Delegate.CreateDelegate(helperType, target, method);
                }

                public override object dynamicInvokeHelper(object[] args)
                {
                    object[] arguments = new object[args.Length];
                    ProcessUpdateHelper helper = (ProcessUpdateHelper)this.__sysDelegate;
                    // Exactly two arguments are expected, in the order success, then onStartup.
                    arguments[0] = ((java.lang.Boolean)args[0]).booleanValue();
                    arguments[1] = ((java.lang.Boolean)args[1]).booleanValue();
                    return helper.DynamicInvoke(arguments);
                }

                internal delegate void ProcessUpdateHelper(bool success, bool onStartup);
            }

            public class StartupOnlineCheck : java.lang.Runnable
            {
                private InternetConnectionMonitor monitor;

                public StartupOnlineCheck(InternetConnectionMonitor monitor)
                {
                    this.monitor = monitor;
                }

                public virtual void run()
                {
                    try
                    {
                        if (!this.monitor.checkIfOnline())
                        {
                            // Only a failed startup check is marshalled, as success false and
                            // onStartup true. A successful startup check changes nothing beyond
                            // lastOnlineAt.
                            com.renvonix.executive.SplashForm.getSingleton().invoke(this.monitor.processUpdateInvoker, new object[] { java.lang.Boolean.FALSE, java.lang.Boolean.TRUE });
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            public class PeriodicOnlineCheck : java.lang.Runnable
            {
                private InternetConnectionMonitor monitor;

                public PeriodicOnlineCheck(InternetConnectionMonitor monitor)
                {
                    this.monitor = monitor;
                }

                public virtual void run()
                {
                    try
                    {
                        bool success = this.monitor.checkIfOnline();
                        // The result is dropped when an earlier update is still being processed.
                        // The next timer tick runs a fresh check.
                        if (!this.monitor.processing)
                        {
                            this.monitor.processing = true;
                            com.renvonix.executive.SplashForm.getSingleton().invoke(this.monitor.processUpdateInvoker, new object[] { !success ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE, java.lang.Boolean.FALSE });
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Maps each tray resource ID to a factory, so every lookup builds a new command through
        /// the host's new*Command methods.
        /// </summary>
        private class TrayCommandMap : com.renvonix.ui.CommandMap
        {
            private ApplicationHost host;

            public TrayCommandMap(ApplicationHost host)
            {
                this.host = host;
                this.addCommand("TRAY_ICON_OPEN", new OpenCommandFactory(this));
                this.addCommand("TRAY_ICON_OFFLINE", new OfflineCommandFactory(this));
                this.addCommand("TRAY_ICON_ONLINE", new OnlineCommandFactory(this));
                this.addCommand("TRAY_ICON_TOAST_ENABLED", new ToastEnabledCommandFactory(this));
                this.addCommand("TRAY_ICON_TEMP_1", new Temp1CommandFactory(this));
                this.addCommand("TRAY_ICON_EXIT", new ExitCommandFactory(this));
            }

            public class OpenCommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public OpenCommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newOpenCommand();
                }
            }

            public class OfflineCommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public OfflineCommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newOfflineCommand();
                }
            }

            public class OnlineCommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public OnlineCommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newOnlineCommand();
                }
            }

            public class ToastEnabledCommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public ToastEnabledCommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newToastEnabledCommand();
                }
            }

            public class Temp1CommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public Temp1CommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newTemp1Command();
                }
            }

            public class ExitCommandFactory : com.fenvovio.jgl.UnaryFunction
            {
                private TrayCommandMap commandMap;

                public ExitCommandFactory(TrayCommandMap commandMap)
                {
                    this.commandMap = commandMap;
                }

                public virtual object execute(object argument)
                {
                    return this.commandMap.host.newExitCommand();
                }
            }
        }

        private class TrayPopupCommandAdapter : com.renvonix.ui.MenuCommandAdapter
        {
            private ApplicationHost host;

            public TrayPopupCommandAdapter(ApplicationHost host, string resourceID)
            {
                this.host = host;
                this.initialize(resourceID, null);
            }

            public override int getShortcut(string resourceID)
            {
                return 0;
            }

            public override com.renvonix.ui.MenuCommand newCommand(string resourceID)
            {
                // The command is resolved by resource ID through the host's tray command map.
                return this.host.trayCommandMap.getCommand(null, resourceID);
            }
        }

        private class WorkspaceCommandMap : com.renvonix.ui.CommandMap
        {
            private ApplicationHost host;

            public WorkspaceCommandMap(ApplicationHost host)
            {
                this.host = host;
            }
        }

        /// <summary>
        /// Equal when both parameters match. The hash is their sum, so (1, 2) and (2, 1) share hash
        /// 3 but stay distinct entries.
        /// </summary>
        private class PendingCustomMessage
        {
            public readonly int wParam;
            public readonly int lParam;

            public PendingCustomMessage(int wParam, int lParam)
            {
                this.wParam = wParam;
                this.lParam = lParam;
            }

            public override bool Equals(object that)
            {
                bool result = false;
                if (that is PendingCustomMessage)
                {
                    PendingCustomMessage pcm = (PendingCustomMessage)that;
                    result = pcm.wParam == this.wParam && pcm.lParam == this.lParam;
                }

                return result;
            }

            public override int GetHashCode()
            {
                return this.wParam + this.lParam;
            }
        }

        /// <summary>
        /// Shows busy-body progress on the splash. Start shows the status text, each progress-text
        /// change updates the overall progress with the percent consumed, and terminate returns to
        /// the "starting" message.
        /// </summary>
        private class BusyBodyAdapter : com.renvonix.utils.BusyBodyItem
        {
            private readonly string statusText;
            private string progressText = "";

            public BusyBodyAdapter(string statusText)
            {
                this.statusText = statusText;
            }

            public override void onAllowCancel(bool allowCancel)
            {
            }

            public override void onCancel()
            {
            }

            public override void onChangeDisplayAnimation(bool value)
            {
            }

            public override void onSetProgressText(string text)
            {
                this.progressText = text;
                this.onUpdate();
            }

            public override void onSetSecondaryText(string text)
            {
            }

            public override void onStart()
            {
                com.renvonix.executive.SplashForm.getSingleton().displaySimpleProgress(this.statusText, null);
            }

            public override void onTerminate()
            {
                com.renvonix.executive.SplashForm.getSingleton().displayMessage(LString.getLocalizedString("RENVONIX_STARTING_RENVONIX_DESIGN"), 0, 0, 0, 0);
            }

            public override void onUpdate()
            {
                com.renvonix.executive.SplashForm.getSingleton().updateOverallProgress(this.progressText, this.getPercentConsumed());
            }
        }

        public class ConsoleCloseHandler : com.ms.win32.PHANDLER_ROUTINE
        {
            private ApplicationHost host;

            public ConsoleCloseHandler(ApplicationHost host)
            {
                this.host = host;
            }

            public override bool phandler_routine(int fdwCtrlType)
            {
                switch (fdwCtrlType)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Control types 0 to 2 ask the command center to close and are reported as
                        // handled. Any other type is left to the next handler.
                        if (this.host.commandCenter != null)
                        {
                            this.host.commandCenter.close(true);
                        }

                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Supplies the toast icon and text for one alert class. A null message means no toast is
        /// shown.
        /// </summary>
        private interface AlertHandler
        {
            com.ms.wfc.ui.Icon getIcon();
            string getMessage(com.renvonix.client.ClientAlert alert);
        }

        public class UserStatusAlertHandler : AlertHandler
        {
            private ApplicationHost host;

            public UserStatusAlertHandler(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual com.ms.wfc.ui.Icon getIcon()
            {
                return getResIcon("TOAST_USER_SIGNIN");
            }

            public virtual string getMessage(com.renvonix.client.ClientAlert alert)
            {
                com.renvonix.admin.client.UserStatusAlert userStatusAlert = (com.renvonix.admin.client.UserStatusAlert)alert;

                LString literal = null;
                // Only contacts are reported.
                if (userStatusAlert.userStatus.isContact() && userStatusAlert.userStatus.isOnline())
                {
                    literal = LString.getLString("APP_HOST_ALERT_CONTACT_ONLINE");
                }

                string returnValue = literal != null ? literal.toLocalizedString(userStatusAlert.userStatus.user.toShortestString()) : null;

                return returnValue;
            }
        }

        public class CollaborationAlertHandler : AlertHandler
        {
            private ApplicationHost host;

            public CollaborationAlertHandler(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual com.ms.wfc.ui.Icon getIcon()
            {
                return getResIcon("TOAST_TEAM_DESIGN");
            }

            public virtual string getMessage(com.renvonix.client.ClientAlert alert)
            {
                com.renvonix.collaboration.client.CollaborationAlert invitedAlert = (com.renvonix.collaboration.client.CollaborationAlert)alert;
                // Chat wording is chosen only when the thumbnail's IsChat property equals
                // Boolean.TRUE. A missing property gives the collaboration wording.
                bool isChat = java.lang.Boolean.TRUE.Equals(invitedAlert.thumbnail.properties.get("IsChat"));
                LString literal = !isChat ? LString.getLString("APP_HOST_ALERT_INVITED_TO_COLLABORATE") : LString.getLString("APP_HOST_ALERT_INVITED_TO_CHAT");
                string returnValue = literal.toLocalizedString(invitedAlert.thumbnail.leaderUser.toShortestString());

                return returnValue;
            }
        }

        public class MessageAlertHandler : AlertHandler
        {
            private ApplicationHost host;

            public MessageAlertHandler(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual com.ms.wfc.ui.Icon getIcon()
            {
                return getResIcon("TOAST_NEW_MESSAGE");
            }

            public virtual string getMessage(com.renvonix.client.ClientAlert alert)
            {
                com.renvonix.messaging.client.MessageAlert messageAlert = (com.renvonix.messaging.client.MessageAlert)alert;
                string senderString = messageAlert.message.getSender().ToString();

                try
                {
                    com.renvonix.admin.UserProperty fullNameProperty = com.renvonix.admin.client.UserStatusContext.getSingleton().getUserStatus(messageAlert.message.getSender(), true).userProperties.getProperty(com.renvonix.admin.UserPropertyDefinition.PROPERTY_FULL_NAME);
                    // The full name replaces the sender's string form only when attribute bit 2 is
                    // set and the value is not blank. A lookup failure is logged and the string
                    // form is kept.
                    if (fullNameProperty != null && (fullNameProperty.attributes & 2) == 2 && fullNameProperty.value != null && fullNameProperty.value.Trim().Length > 0)
                    {
                        senderString = fullNameProperty.value;
                    }
                }
                catch (System.Exception e)
                {
                    ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }

                string returnValue = LString.getLocalizedString("APP_HOST_ALERT_MESSAGE_RECEIVED", senderString);

                return returnValue;
            }
        }

        public class RepositoryAlertHandler : AlertHandler
        {
            private ApplicationHost host;

            public RepositoryAlertHandler(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual com.ms.wfc.ui.Icon getIcon()
            {
                return getResIcon("TOAST_PUBLISH_REPOSITORY");
            }

            public virtual string getMessage(com.renvonix.client.ClientAlert alert)
            {
                com.renvonix.repository.client.RepositoryAlert repositoryAlert = (com.renvonix.repository.client.RepositoryAlert)alert;
                return LString.getLocalizedString("APP_HOST_ALERT_REPOSITORY_PUBLISHED", repositoryAlert.thumbnail.getOwner().toShortestString());
            }
        }

        public class V3RepositoryNameResolver : com.renvonix.repository.RepositoryReference.IV3RepositoryNameResolver
        {
            private ApplicationHost host;

            public V3RepositoryNameResolver(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual com.renvonix.repository.RepositoryIdentifier getRepositoryIdentifierForV3Name(string repositoryName)
            {
                return com.renvonix.repository.client.RepositoryContext.getSingleton().getRepositoryIdentifierForV3Name(repositoryName);
            }
        }

        public class DisplayAdapterInfoProvider : com.fenvovio.jgl.UnaryFunction
        {
            private ApplicationHost host;

            public DisplayAdapterInfoProvider(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual object execute(object dummy)
            {
                return com.renvonix.ui.directX.GeometryContext.getDeviceNames();
            }
        }

        public class AlertAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.renvonix.client.ClientAlert alert;

            public AlertAction(ApplicationHost host, com.renvonix.client.ClientAlert alert)
            {
                this.host = host;
                this.alert = alert;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                // A registered handler produces a toast, but only when it yields text and the tray
                // is enabled. The toast is shown only if toasts are on, and it carries the command
                // center's alert handler, possibly null. Unregistered alert classes go straight to
                // the command center handler, if one exists.
                AlertHandler handler = (AlertHandler)this.host.alertHandlerMap.get(com.ms.vjsharp.lang.ObjectImpl.getClass(this.alert));
                if (handler != null)
                {
                    string messageString = handler.getMessage(this.alert);
                    if (messageString != null && this.host.trayIconManager.isEnabled())
                    {
                        com.fenvovio.jgl.UnaryFunction commandCenterAlertHandler = this.host.commandCenter != null ? this.host.commandCenter.getAlertHandler(this.alert) : null;
                        if (this.host.isToastEnabled)
                        {
                            com.renvonix.ui.Toaster.toast(messageString, handler.getIcon(), commandCenterAlertHandler, this.alert);
                        }
                    }
                }
                else
                {
                    com.fenvovio.jgl.UnaryFunction commandCenterAlertHandler = this.host.commandCenter != null ? this.host.commandCenter.getAlertHandler(this.alert) : null;
                    if (commandCenterAlertHandler != null)
                    {
                        commandCenterAlertHandler.execute(this.alert);
                    }
                }

                return null;
            }
        }

        public class ChangePasswordAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly string[] passwordOut;

            public ChangePasswordAction(ApplicationHost host, string[] passwordOut)
            {
                this.host = host;
                this.passwordOut = passwordOut;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        try
                        {
                            ChangePasswordSplashPage page = new ChangePasswordSplashPage();
                            int returnCode = com.renvonix.executive.SplashForm.getSingleton().showPage(page);
                            // Return code 2 from the page throws UserCanceledOperationException,
                            // and the password is not stored.
                            if (returnCode == 2)
                            {
                                throw new com.renvonix.utils.UserCanceledOperationException();
                            }

                            this.passwordOut[0] = page.getPassword();
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                        }

                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        // Without a window the expiry message is printed and the change is refused
                        // by throwing.
                        java.lang.System.@out.println(LString.getLocalizedString("APP_HOST_PASSWORD_EXPIRED_MESSAGE"));
                        throw new com.renvonix.utils.UserCanceledOperationException();
                }

                return null;
            }
        }

        public class PowerBroadcastFilter : com.fenvovio.jgl.UnaryFunction
        {
            private ApplicationHost host;

            public PowerBroadcastFilter(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual object execute(object argument)
            {
                com.ms.wfc.app.Message m = (com.ms.wfc.app.Message)argument;
                // Only the suspend value taken while online causes a change: the client goes
                // offline before the machine sleeps.
                if (m.msg == 536 && m.wParam == PBT_APMSUSPEND && ClientContext.isClassInitialized() && ClientContext.getSingleton().isOnline())
                {
                    ClientContext.getSingleton().goOffline();
                }

                return null;
            }
        }

        public class LoadFailureAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.fenvovio.jgl.Sequence failedRepositories;

            public LoadFailureAction(ApplicationHost host, com.fenvovio.jgl.Sequence failedRepositories)
            {
                this.host = host;
                this.failedRepositories = failedRepositories;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        com.renvonix.repository.app.LoadFailedPage page = new com.renvonix.repository.app.LoadFailedPage(this.failedRepositories);
                        // The failure page is shown in a modal dialog owned by the command center.
                        com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.host.commandCenter, page, 65);
                        page.setDialog(dialog);
                        dialog.showDialog();
                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        // Non-client modes print each failed repository on its own line.
                        for (int i = 0; i < this.failedRepositories.size(); i++)
                        {
                            java.lang.System.@out.println(this.failedRepositories.at(i));
                        }

                        break;
                }

                return null;
            }
        }

        public class StateChangeAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly object argument;

            public StateChangeAction(ApplicationHost host, object argument)
            {
                this.host = host;
                this.argument = argument;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                if (this.host.trayIconManager.isEnabled())
                {
                    // The online icon is set only once a user context exists. FlashTrayIconAction
                    // sets the offline icon.
                    if (ClientContext.getSingleton().getUserContext() != null)
                    {
                        this.host.trayIconManager.setTrayIcon(getResIcon("RENVONIX_ONLINE_ICON"), LString.getLocalizedString("APP_HOST_CLIENT_ONLINE"));
                    }
                }

                // A disconnect reason is examined only when the client is now offline and the
                // argument is an Integer. Reasons 2 and 3 get their own banners, reason 4 gets
                // none, and any other reason gets a banner only under the conditions below.
                if (!ClientContext.getSingleton().isOnline() && this.argument != null && this.argument is java.lang.Integer)
                {
                    string bannerString = null;
                    int messageType = 0;
                    java.lang.Integer dcReason = (java.lang.Integer)this.argument;
                    switch (dcReason.intValue())
                    {
                        case 2:
                            bannerString = LString.getLocalizedString("APP_HOST_CONNECTED_OTHER_LOCATION_MESSAGE");
                            messageType = 48;
                            break;
                        case 3:
                            bannerString = LString.getLocalizedString("APP_HOST_CLOSED_BY_ADMINISTRATOR_MESSAGE");
                            messageType = 48;
                            break;
                        case 4:
                            break;
                        default:
                            if (!this.host.isGoingOffline)
                            {
                                try
                                {
                                    java.lang.Boolean reconnectMessageEnabled = (java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue(ENABLE_RECONNECT_MESSAGE);
                                    this.host.isReconnectMessageOn = reconnectMessageEnabled.booleanValue();
                                }
                                catch (System.Exception)
                                {
                                }

                                // The banner appears only when the profile flag is false and the
                                // client was not going offline on purpose.
                                if (!this.host.isReconnectMessageOn)
                                {
                                    bannerString = LString.getLocalizedString("APP_HOST_CONNECTION_LOST_UNKNOWN_REASON");
                                    messageType = 16;
                                }
                            }

                            break;
                    }

                    if (bannerString != null)
                    {
                        switch (this.host.getEffectiveStartMode())
                        {
                            case START_CLIENT:
                            {
                                // In client mode a reconnect dialog is shown and the banner text
                                // is printed. Other modes only print it.
                                ServerReconnectPage page = new ServerReconnectPage();
                                com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.host.commandCenter, page, 65);
                                dialog.showDialog();
                                java.lang.System.@out.println(bannerString);
                                break;
                            }
                            case START_SERVICE:
                            case START_AUTOMATION:
                                java.lang.System.@out.println(bannerString);
                                break;
                        }
                    }
                }

                if (this.host.commandCenter != null)
                {
                    this.host.commandCenter.noteStateChange();
                }

                // Being online clears the going-offline flag. In client mode the first such change
                // also tries once to load the Notifier by reflection.
                if (ClientContext.getSingleton().isOnline())
                {
                    this.host.isGoingOffline = false;
                    if (this.host.startMode == START_CLIENT && !this.host.isNotifierPresenceChecked)
                    {
                        this.host.isNotifierPresenceChecked = true;
                        try
                        {
                            java.lang.Class c = java.lang.Class.forName("com.renvonix.server.ui.Notifier");
                            java.lang.reflect.Method m = c.getMethod("initializeClass", new java.lang.Class[0]);
                            m.invoke(null, new object[0]);
                            ApplicationContext.advise("ServerMonitorEx Notifier started");
                        }
                        catch (System.Exception)
                        {
                            // This only fails when the server libraries are not available.
                        }
                    }
                }

                // The idle stretch is closed and reopened, and the audit totals are updated, so
                // time before this change is charged to the old online state and time after it to
                // the new one.
                this.host.onNotIdle();
                this.host.onIdle(null, null);
                this.host.updateAuditItems();
                return null;
            }
        }

        public class QueryCanGoOfflineAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly bool[] result;

            public QueryCanGoOfflineAction(ApplicationHost host, bool[] result)
            {
                this.host = host;
                this.result = result;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                // Expects a command center. queryCanGoOffline dispatches this only when one
                // exists.
                this.result[0] = this.host.commandCenter.queryCanGoOffline();
                object returnValue = null;

                return returnValue;
            }
        }

        public class ChooseIdentityAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.fenvovio.jgl.Sequence identities;
            public readonly int[] result;
            public readonly com.renvonix.client.UserAndPassword[] userIdentityOut;

            public ChooseIdentityAction(ApplicationHost host, com.fenvovio.jgl.Sequence identities, int[] result, com.renvonix.client.UserAndPassword[] userIdentityOut)
            {
                this.host = host;
                this.identities = identities;
                this.result = result;
                this.userIdentityOut = userIdentityOut;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        try
                        {
                            ChooseIdentitySplashPage page = new ChooseIdentitySplashPage(this.identities);
                            this.result[0] = com.renvonix.executive.SplashForm.getSingleton().showPage(page);
                            this.userIdentityOut[0] = page.getSelectedIdentity();
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                        }

                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        // Without a window the result is 2 and no identity is chosen.
                        this.result[0] = 2;
                        break;
                }

                return null;
            }
        }

        public class ConfirmContactAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly bool[] addToContactsOut;
            public readonly bool[] blockContactOut;
            public readonly string fullName;
            public readonly bool[] result;
            public readonly com.renvonix.admin.BoundUser user;

            public ConfirmContactAction(ApplicationHost host, bool[] result, com.renvonix.admin.BoundUser user, string fullName, bool[] blockContactOut, bool[] addToContactsOut)
            {
                this.host = host;
                this.result = result;
                this.user = user;
                this.fullName = fullName;
                this.blockContactOut = blockContactOut;
                this.addToContactsOut = addToContactsOut;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        // True only when the confirmation page returns 1. The page also writes the
                        // block and add answers.
                        this.result[0] = com.renvonix.collaboration.ui.ContactConfirmationPage.showPageDialog(this.host.commandCenter, this.user, this.fullName, this.blockContactOut, this.addToContactsOut) == 1;
                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        this.result[0] = false;
                        break;
                }

                return null;
            }
        }

        public class EndExistingSessionAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly bool[] result;

            public EndExistingSessionAction(ApplicationHost host, bool[] result)
            {
                this.host = host;
                this.result = result;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        // Tray flashing is suspended while the question is shown and resumed in
                        // the finally block.
                        this.host.flashTrayIcon(false, true);
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        try
                        {
                            string message = LString.getLocalizedString("RENVONIX_THIS_ACCOUNT_IS");
                            int returnCode = com.renvonix.executive.SplashForm.getSingleton().displayMessage(message, 258, 256, 2, 2);
                            this.result[0] = returnCode == 256;
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                            this.host.flashTrayIcon(false, false);
                        }

                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        this.result[0] = false;
                        break;
                }

                return null;
            }
        }

        public class KeepUnregisteredRepositoriesAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.fenvovio.jgl.Array newRepositories;
            public readonly com.fenvovio.jgl.Sequence repositoryInfos;

            public KeepUnregisteredRepositoriesAction(ApplicationHost host, com.fenvovio.jgl.Sequence repositoryInfos, com.fenvovio.jgl.Array newRepositories)
            {
                this.host = host;
                this.repositoryInfos = repositoryInfos;
                this.newRepositories = newRepositories;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        com.renvonix.repository.ui.ExistingRepositoryPage existingRepositoryPage = new com.renvonix.repository.ui.ExistingRepositoryPage(this.repositoryInfos);
                        // Selected repositories are appended only when the page returns 1.
                        if (1 == existingRepositoryPage.showPage(CommandCenter.getSingleton()))
                        {
                            com.fenvovio.jgl.Sequence selectedURLs = existingRepositoryPage.getSelectedRepositories();
                            java.util.Enumeration elements = selectedURLs.elements();
                            while (elements.hasMoreElements())
                            {
                                this.newRepositories.add(elements.nextElement());
                            }
                        }

                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        break;
                }

                return null;
            }
        }

        public class SignInAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.renvonix.client.ClientState clientState;
            public readonly string message;
            public readonly string[] passwordOut;
            public readonly bool[] resetPasswordOut;
            public readonly int[] result;
            public readonly com.renvonix.utils.User[] user;

            public SignInAction(ApplicationHost host, com.renvonix.utils.User[] user, string message, com.renvonix.client.ClientState clientState, int[] result, string[] passwordOut, bool[] resetPasswordOut)
            {
                this.host = host;
                this.user = user;
                this.message = message;
                this.clientState = clientState;
                this.result = result;
                this.passwordOut = passwordOut;
                this.resetPasswordOut = resetPasswordOut;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        // Flashing is suspended during the sign-in page and resumed afterwards,
                        // even when the page throws.
                        this.host.flashTrayIcon(false, true);
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        try
                        {
                            SignInSplashPage page = new SignInSplashPage(this.user[0], this.message, this.clientState);
                            this.result[0] = com.renvonix.executive.SplashForm.getSingleton().showPage(page);
                            if (this.result[0] == 1)
                            {
                                this.user[0] = page.getUser();
                                this.passwordOut[0] = page.getPassword();
                                this.resetPasswordOut[0] = page.getResetPassword();
                            }
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                            this.host.flashTrayIcon(false, false);
                        }

                        break;
                    case START_SERVICE:
                        this.result[0] = 2;
                        break;
                    case START_AUTOMATION:
                        // Automation cannot prompt. A previous failure ends the application, and
                        // sign-in proceeds only when exactly one identity is stored. Zero or two
                        // stored identities throw.
                        if (this.message != null)
                        {
                            throw new com.renvonix.utils.ApplicationTerminatedException("RENVONIX_SIGNIN_FAILED_0", this.message);
                        }

                        com.fenvovio.jgl.Sequence identities = OfflineIdentityManager.getSingleton().getIdentities();
                        if (identities.size() != 1)
                        {
                            throw new com.renvonix.utils.ApplicationTerminatedException("RENVONIX_SIGNIN_FAILED_USERNAMEP", true);
                        }

                        com.renvonix.client.UserAndPassword storedIdentity = (com.renvonix.client.UserAndPassword)identities.front();
                        this.user[0] = storedIdentity.user;
                        this.passwordOut[0] = storedIdentity.password;
                        this.result[0] = 1;
                        break;
                }

                return null;
            }
        }

        public class SignInFailedAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.renvonix.client.ClientState clientState;
            public readonly java.lang.Throwable exception;
            public readonly int[] result;

            public SignInFailedAction(ApplicationHost host, java.lang.Throwable exception, int[] result, com.renvonix.client.ClientState clientState)
            {
                this.host = host;
                this.exception = exception;
                this.result = result;
                this.clientState = clientState;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                // The default text and style 168 apply unless the failure is an OrbException. A
                // rejected connection picks text and style by reason code, and reason 6 returns 2
                // without showing anything.
                string message = LString.getLocalizedString("RENVONIX_CONNECTION_FAILED_REASON");
                int style = 168;
                if (this.exception is com.renvonix.net.OrbException)
                {
                    com.renvonix.net.OrbException orbe = (com.renvonix.net.OrbException)this.exception;
                    if (orbe.innerException is com.renvonix.net.ConnectionRejectedException)
                    {
                        message = LString.getLocalizedString("RENVONIX_CONNECTION_REJECTED_REASON");
                        com.renvonix.net.ConnectionRejectedException cd = (com.renvonix.net.ConnectionRejectedException)orbe.innerException;
                        switch (cd.reasonCode)
                        {
                            case 2:
                                message = LString.getLocalizedString("DLG_ClientShellFactory_ConnectionFailed_Blocked");
                                style = 40;
                                break;
                            case 0:
                                message = LString.getLocalizedString("RENVONIX_THE_SERVER_HAS");
                                style = 104;
                                break;
                            case 1:
                                message = LString.getLocalizedString("DLG_ClientShellFactory_ConnectionFailed_Maximum", new com.renvonix.utils.ProductVersion().getFullVersionString(), cd.reasonArgument);
                                style = 40;
                                break;
                            case 6:
                                this.result[0] = 2;
                                return null;
                        }
                    }
                    else
                    {
                        message = LString.getLocalizedString("RENVONIX_CONNECTION_FAILED_REASON_1_0", this.exception.getMessage());
                    }
                }

                switch (this.host.getEffectiveStartMode())
                {
                    case START_CLIENT:
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        this.host.flashTrayIcon(false, true);
                        try
                        {
                            SignInFailedSplashPage page = new SignInFailedSplashPage(message, style, this.clientState);
                            this.result[0] = com.renvonix.executive.SplashForm.getSingleton().showPage(page);
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                            this.host.flashTrayIcon(false, false);
                        }

                        break;
                    case START_SERVICE:
                        java.lang.System.@out.println(message);
                        // The result is 8 when style bit 8 is set and 2 otherwise. For example,
                        // 168, 40 and 104 all have that bit set, so each gives 8.
                        this.result[0] = (style & 8) == 0 ? 2 : 8;
                        break;
                    case START_AUTOMATION:
                        java.lang.System.@out.println(message);
                        // Automation prints the text and ends the application with the failure's
                        // message.
                        throw new com.renvonix.utils.ApplicationTerminatedException("RENVONIX_SIGNIN_FAILED_0", this.exception.getMessage());
                }

                return null;
            }
        }

        public class RefreshTitleAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;

            public RefreshTitleAction(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                if (this.host.commandCenter != null)
                {
                    this.host.commandCenter.refreshTitle();
                }

                object returnValue = null;

                return returnValue;
            }
        }

        public class SetStatusAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly com.renvonix.utils.IBusyBodyContextObject[] returnValue;
            public readonly int statusCode;

            public SetStatusAction(ApplicationHost host, int statusCode, com.renvonix.utils.IBusyBodyContextObject[] returnValue)
            {
                this.host = host;
                this.statusCode = statusCode;
                this.returnValue = returnValue;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(true);
                        // A busy body left from an earlier status 4 is removed before the new
                        // status is shown.
                        if (this.host.isStatusBusyBodyActive)
                        {
                            this.host.isStatusBusyBodyActive = false;
                            BusyBodyManager.remove(this.host);
                        }

                        try
                        {
                            switch (this.statusCode)
                            {
                                case 1:
                                    com.renvonix.executive.SplashForm.getSingleton().displayMessage(LString.getLocalizedString("RENVONIX_STARTING_RENVONIX_DESIGN"), 0, 0, 0, 0);
                                    break;
                                case 2:
                                    com.renvonix.executive.SplashForm.getSingleton().displayMessage(LString.getLocalizedString("RENVONIX_SIGNING_IN"), 0, 0, 0, 0);
                                    break;
                                case 3:
                                    com.renvonix.executive.SplashForm.getSingleton().displayMessage(LString.getLocalizedString("RENVONIX_YOU_MUST_SIGN"), 1, 1, 1, 1);
                                    break;
                                case 4:
                                    // Code 4 registers a busy body and returns the host as the
                                    // context, so later progress for loading local repositories
                                    // reaches the splash.
                                    BusyBodyManager.add(this.host, new BusyBodyAdapter(LString.getLocalizedString("RENVONIX_LOADING_LOCAL_REPOSITORI")));
                                    this.host.isStatusBusyBodyActive = true;
                                    this.returnValue[0] = this.host;
                                    com.renvonix.executive.SplashForm.getSingleton().displaySimpleProgress(LString.getLocalizedString("RENVONIX_LOADING_LOCAL_REPOSITORI"), null);
                                    break;
                            }
                        }
                        finally
                        {
                            com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(false);
                        }

                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        break;
                }

                object result = null;

                return result;
            }
        }

        public class TerminateAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;

            public TerminateAction(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual object execute(object first, object second)
            {
                try
                {
                    // The tray icon is removed and the window torn down without allowing
                    // cancellation.
                    this.host.trayIconManager.removeIcon();
                    if (this.host.commandCenter != null)
                    {
                        this.host.destroyUserInterface(false);
                    }

                    try
                    {
                        // When offline work is not allowed, the monitor is stopped and the
                        // shutdown property is fetched from the web. Failures are ignored.
                        if (!ClientContext.getSingleton().getMayWorkOffline())
                        {
                            this.host.internetConnectionMonitor.stop();
                            com.renvonix.executive.Executive.getSingleton().loadPropertiesFromWeb(new string[] { "OnlineAdShuttingDown" });
                        }
                    }
                    catch (System.Exception)
                    {
                    }

                    // A client exits the application, a service exits only its message-loop
                    // thread, and automation does neither. Any exception is printed and the action
                    // returns null.
                    switch (this.host.startMode)
                    {
                        case START_CLIENT:
                            com.ms.wfc.app.Application.exit();
                            break;
                        case START_SERVICE:
                            com.ms.wfc.app.Application.exitThread();
                            break;
                        case START_AUTOMATION:
                            break;
                    }
                }
                catch (System.Exception e)
                {
                    java.lang.System.@out.println("Exception encountered while exiting application.  Ignoring exception and continuing.  Stack trace follows.");
                    com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
                }

                return null;
            }
        }

        public class ProgressTextAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly string text;

            public ProgressTextAction(ApplicationHost host, string text)
            {
                this.host = host;
                this.text = text;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                int mode = this.host.getEffectiveStartMode();
                switch (mode)
                {
                    case START_CLIENT:
                        // Cancelling this progress display cancels the Orb's current work.
                        com.renvonix.executive.SplashForm.getSingleton().displaySimpleProgress(this.text, new CancelOrbOnCancel(this));
                        break;
                    case START_SERVICE:
                    case START_AUTOMATION:
                        break;
                }

                return null;
            }

            public class CancelOrbOnCancel : com.renvonix.executive.IOnCancel
            {
                private ProgressTextAction owner;

                public CancelOrbOnCancel(ProgressTextAction owner)
                {
                    this.owner = owner;
                }

                public virtual void execute()
                {
                    com.renvonix.net.Orb.getSingleton().cancel();
                }
            }
        }

        public class NoteStateChangingAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly bool isChanging;

            public NoteStateChangingAction(ApplicationHost host, bool isChanging)
            {
                this.host = host;
                this.isChanging = isChanging;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                // Changes only the enabled flag. The icon flashes while a state change is under
                // way, unless a dialog has suspended flashing.
                this.host.flashTrayIcon(true, this.isChanging);
                return null;
            }
        }

        public class ControlCodeAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly int code;

            public ControlCodeAction(ApplicationHost host, int code)
            {
                this.host = host;
                this.code = code;
            }

            public virtual object execute(object first, object second)
            {
                switch (this.code)
                {
                    case CODE_WINDOWS_LOGON:
                        this.host.enableUI(true);
                        break;
                    case CODE_WINDOWS_LOGOUT:
                    case CODE_WINDOWS_SHUTDOWN:
                        this.host.enableUI(false);
                        break;
                    case CODE_TERMINATE:
                        ClientContext.getSingleton().terminate();
                        break;
                }

                object returnValue = null;

                return returnValue;
            }
        }

        public class ConnectStatusVisibilityAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;

            public ConnectStatusVisibilityAction(ApplicationHost host)
            {
                this.host = host;
            }

            public virtual object execute(object first, object second)
            {
                com.renvonix.executive.SplashForm.getSingleton().setEnableVisible(this.host.connectStatusEnabled);
                object returnValue = null;

                return returnValue;
            }
        }

        public class FlashTrayIconAction : com.fenvovio.jgl.BinaryFunction
        {
            private ApplicationHost host;
            public readonly bool isEnable;
            public readonly bool value;

            public FlashTrayIconAction(ApplicationHost host, bool isEnable, bool value)
            {
                this.host = host;
                this.isEnable = isEnable;
                this.value = value;
            }

            public virtual object execute(object dummy1, object dummy2)
            {
                if (this.isEnable)
                {
                    this.host.isTrayIconFlashingEnabled = this.value;
                }
                else
                {
                    this.host.isTrayIconFlashingSuspended = this.value;
                }

                // Flashing starts when it is enabled, not suspended and not already running,
                // alternating the online and offline icons.
                if (!this.host.isTrayIconFlashing && this.host.isTrayIconFlashingEnabled && !this.host.isTrayIconFlashingSuspended)
                {
                    this.host.isTrayIconFlashing = true;

                    com.ms.wfc.ui.Icon[] trayIcons = new com.ms.wfc.ui.Icon[2];
                    trayIcons[0] = getResIcon("RENVONIX_ONLINE_ICON");
                    trayIcons[1] = getResIcon("RENVONIX_OFFLINE_ICON");

                    this.host.trayIconManager.setTrayIcon(trayIcons, LString.getLocalizedString("APP_HOST_CLIENT_OFFLINE"));
                }
                else if (this.host.isTrayIconFlashing)
                {
                    // When flashing becomes disabled or suspended, a fixed icon matching the
                    // current online state replaces the animation.
                    if (!this.host.isTrayIconFlashingEnabled || this.host.isTrayIconFlashingSuspended)
                    {
                        this.host.isTrayIconFlashing = false;
                        if (ClientContext.isClassInitialized() && ClientContext.getSingleton().isOnline())
                        {
                            this.host.trayIconManager.setTrayIcon(getResIcon("RENVONIX_ONLINE_ICON"), LString.getLocalizedString("APP_HOST_CLIENT_ONLINE"));
                        }
                        else
                        {
                            this.host.trayIconManager.setTrayIcon(getResIcon("RENVONIX_OFFLINE_ICON"), LString.getLocalizedString("APP_HOST_CLIENT_OFFLINE"));
                        }
                    }
                }

                return null;
            }
        }

        public class ExitCommand : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public ExitCommand(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                try
                {
                    // The window is closed with cancellation allowed. onCommandCenterClosed clears
                    // the reference, so a reference still set afterwards means termination is
                    // skipped.
                    if (this.host.commandCenter != null)
                    {
                        this.host.destroyUserInterface(true);
                    }

                    if (this.host.commandCenter == null)
                    {
                        switch (this.host.startMode)
                        {
                            // Clients and automation terminate the client context. A service keeps
                            // running in the tray after its window closes.
                            case START_CLIENT:
                            case START_AUTOMATION:
                                ClientContext.getSingleton().terminate();
                                break;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override bool isAvailable()
            {
                return this.host.isRunning;
            }
        }

        public class OfflineCommand : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public OfflineCommand(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                try
                {
                    ClientContext.getSingleton().goOffline();
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override bool isAvailable()
            {
                return this.host.isRunning;
            }

            public override bool isRequired()
            {
                // Offered when the client is online. OnlineCommand is offered in the opposite
                // state.
                return ClientContext.isClassInitialized() && ClientContext.getSingleton().isOnline();
            }
        }

        public class OnlineCommand : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public OnlineCommand(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                try
                {
                    // A user cancel or a restart request is silently swallowed. Any other failure
                    // is reported.
                    ClientContext.getSingleton().goOnline();
                }
                catch (com.renvonix.utils.UserCanceledOperationException)
                {
                }
                catch (com.renvonix.utils.RestartException)
                {
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override bool isAvailable()
            {
                // Available only while running and only when the client context says going online
                // is possible.
                return this.host.isRunning && ClientContext.getSingleton().canGoOnline();
            }

            public override bool isRequired()
            {
                return ClientContext.isClassInitialized() && !ClientContext.getSingleton().isOnline();
            }
        }

        public class OpenCommand : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public OpenCommand(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                try
                {
                    switch (this.host.startMode)
                    {
                        case START_CLIENT:
                            if (this.host.commandCenter != null)
                            {
                                this.host.commandCenter.showNormal();
                            }

                            break;
                        // A service builds its window on demand. createUserInterface still defers
                        // the window if services are not yet up.
                        case START_SERVICE:
                            if (this.host.commandCenter != null)
                            {
                                this.host.commandCenter.showNormal();
                            }
                            else
                            {
                                this.host.createUserInterface();
                            }

                            break;
                        case START_AUTOMATION:
                            break;
                    }
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override bool isAvailable()
            {
                return this.host.isRunning;
            }
        }

        public class Temp1Command : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public Temp1Command(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                try
                {
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override string getMenuText()
            {
                return "Temp1";
            }

            public override bool isRequired()
            {
                return false;
            }
        }

        public class ToastEnabledCommand : com.renvonix.ui.MenuCommand
        {
            private ApplicationHost host;

            public ToastEnabledCommand(ApplicationHost host)
            {
                this.host = host;
            }

            public override void execute()
            {
                bool toggle = true;
                try
                {
                    // XOR with true flips the flag, so true becomes false and false becomes true.
                    // The new value is stored in the user profile, where run reads it at the next
                    // start.
                    this.host.isToastEnabled = this.host.isToastEnabled ^ toggle;
                    ClientContext.getSingleton().getUserProfile().setValue(ApplicationHost.ENABLE_TOAST_KEY, new java.lang.Boolean(this.host.isToastEnabled));
                }
                catch (System.Exception e)
                {
                    ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }

            public override bool isActive()
            {
                // The menu entry shows as active while toasts are enabled.
                return this.host.isToastEnabled;
            }

            public override bool isAvailable()
            {
                return this.host.isRunning;
            }
        }
    }
}
