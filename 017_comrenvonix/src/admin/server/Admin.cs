/*
 * Runs the server's administration service. The constructor reads its start-up parameters,
 * configuration settings and two registry values, and builds the authenticator, system web, system
 * info, mailbox, email, calendar and backup collaborators, passing several of them this object. It
 * then subscribes to Orb events and initializes auditing and admin state before marking the
 * instance ready. Public operations share one pattern: push a trace token holding the call's
 * arguments, then either delegate straight to a manager or wrap system web and system info manager
 * updates between beginTransaction and endTransaction. Some operations turn caught exceptions into
 * AdminException through adminException, and every shown operation pops its trace token in a
 * finally block. Where a transaction is used, its try sits inside the trace try, so the
 * transaction ends before the trace token is popped.
 */
using System;

namespace com.renvonix.admin.server
{
        [com.ms.vjsharp.cor.JavaInterfaces("12;com/renvonix/admin/IAdmin;com/renvonix/admin/server/IServerAdmin;com/renvonix/admin/IUserAdmin;com/renvonix/net/IOrbEventSubscriber;com/renvonix/admin/server/IServerSecurityHandler;com/renvonix/repository/IRepositoryRenameHandler;com/renvonix/admin/server/CollaborationSessionShell+CollaborationSessionShell_ICallback;com/renvonix/admin/server/RepositoryServiceShell+RepositoryServiceShell_ICallback;com/renvonix/admin/server/MailboxManager+MailboxManager_ICallback;com/renvonix/admin/server/CalendarManager+CalendarManager_ICallback;com/renvonix/admin/server/BackupManager+BackupManager_ICallback;com/renvonix/admin/server/UserAdminWebService+UserAdminWebService_ICallback;")]
    public sealed partial class Admin : com.renvonix.net.ServiceAdapter, IAdmin, IServerAdmin, IUserAdmin, com.renvonix.net.IOrbEventSubscriber, IServerSecurityHandler, com.renvonix.repository.IRepositoryRenameHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback, RepositoryServiceShell.RepositoryServiceShell_ICallback, MailboxManager.MailboxManager_ICallback, CalendarManager.CalendarManager_ICallback, BackupManager.BackupManager_ICallback, com.renvonix.admin.server.UserAdminWebService.UserAdminWebService_ICallback
    {
        private static readonly string PUBLISH_USER_KEY = "COLLABORATION_PUBLISH";
        /// <summary>
        /// Accepted values of the first constructor parameter, compared ignoring case:
        /// AuthenticateNone selects authentication type 0 and AuthenticateOS selects type 1. Any
        /// other text ends construction with an AdminException.
        /// </summary>
        public const string AUTHENTICATE_NONE_STRING = "AuthenticateNone";
        public const string AUTHENTICATE_OS_STRING = "AuthenticateOS";
        private const string THREAD_PROPERTY_INITIALIZATION = "Initialization";
        /// <summary>
        /// The constructor reads registry values whose literal names match these constants, so a
        /// change to either side needs the other kept in step.
        /// </summary>
        private const string VALUE_AUXILIARY_FUNCTION_HANDLER = "AuxiliaryFunctionHandler";
        private const string VALUE_AUXILIARY_AUTHENTICATION_HANDLER = "AuxiliaryAuthenticationHandler";
        private const string VALUE_DATABASE_ADAPTER = "AD_Adapter";
        private const string VALUE_AUDIT_TABLE = "AD_AuditTable";
        /// <summary>
        /// When the third constructor parameter equals this text, ignoring case, the constructor
        /// replaces it with two backslashes followed by this machine's host name before it reaches
        /// the Authenticator.
        /// </summary>
        public const string LOCAL_HOST = "LocalHost";
        /// <summary>
        /// The constructor registers its auxiliary performance counter under this same text, so the
        /// counter and this property share one name.
        /// </summary>
        public const string CLIENT_SESSION_COUNT_PROPERTY = "Client Session Count";
        public const string CLIENT_SESSIONS_PROPERTY = "Client Sessions";
        public const string COLLABORATION_SESSION_COUNT_PROPERTY = "Team Modeling Session Count";
        public const string COLLABORATION_SESSIONS_PROPERTY = "Team Modeling Sessions";
        private const string DEFAULT_TEAM_NAME = "Home Team";
        /// <summary>
        /// Action names written to the auditor. clientIsReady records the User Logon entry after
        /// the client's session event has fired.
        /// </summary>
        public const string AUDIT_ACTION_SERVER_STARTUP = "Server Startup";
        public const string AUDIT_ACTION_SERVER_SHUTDOWN = "Server Shutdown";
        public const string AUDIT_ACTION_ADD_USER = "Add User";
        public const string AUDIT_ACTION_REMOVE_USER = "Remove User";
        public const string AUDIT_ACTION_KILL_CLIENT = "Kill Client";
        public const string AUDIT_ACTION_CHECK_PASSWORD = "Check Password";
        public const string AUDIT_ACTION_USER_LOGON = "User Logon";
        public const string AUDIT_ACTION_USER_LOGOFF_NORMAL = "User Logoff (normal)";
        public const string AUDIT_ACTION_USER_LOGOFF_ABNORMAL = "User Logoff (abnormal)";
        public const string AUDIT_ACTION_LEAD_TEAM_MODELING = "Lead Team Modeling Session";
        public const string AUDIT_ACTION_JOIN_TEAM_MODELING = "Join Team Modeling Session";
        public const string AUDIT_ACTION_LEAVE_TEAM_MODELING = "Leave Team Modeling Session";
        public const string AUDIT_ACTION_END_TEAM_MODELING_NORMAL = "End Team Modeling Session (normal)";
        public const string AUDIT_ACTION_END_TEAM_MODELING_ABNORMAL = "End Team Modeling Session (abnormal)";
        public const string AUDIT_ACTION_LOCK_SERVER = "Lock Server";
        public const string AUDIT_ACTION_UNLOCK_SERVER = "Unlock Server";
        public const string AUDIT_ACTION_RESET_PASSWORD = "Reset Password";
        public const string AUDIT_ACTION_RESET_USER_PROFILE = "Restore Application Defaults";
        public const string AUDIT_ACTION_CREATE_SERVER_REPOSITORY = "Add Server Repository";
        public const string AUDIT_ACTION_REMOVE_SERVER_REPOSITORY = "Remove Server Repository";
        private const string PASSWORD_RESET_SUBJECT = "Your Renvonix Design Password Has Been Reset";
        private const int MAX_AUDIT_BATCH = 100;
        private const long AUDIT_UPDATE_INTERVAL = 5000L;
        private readonly com.renvonix.utils.Encryptor encryptor;
        /// <summary>
        /// Holds the lower-cased ServerAlias setting, or the lower-cased host name when the setting
        /// is absent or blank. It is also published as the ServerAlias instance property and passed
        /// to the authenticator, mailbox manager and email dispatcher.
        /// </summary>
        private readonly string localServerAlias;
        private readonly IAuxiliaryFunctionObjectProvider auxiliaryFunctionObjectProvider;
        private readonly IAuxiliaryAuthenticationProvider auxiliaryAuthenticationProvider;
        private readonly com.renvonix.admin.server.Authenticator authenticator;
        private readonly com.renvonix.admin.server.SystemWeb systemWeb;
        private readonly com.renvonix.admin.server.SystemInfoManager systemInfoManager;
        private readonly com.renvonix.admin.server.MailboxManager mailboxManager;
        /// <summary>
        /// Null when EmailServerHost is missing or empty, so code that sends mail has to allow for
        /// no dispatcher.
        /// </summary>
        private readonly com.renvonix.admin.server.EmailDispatcher emailDispatcher;
        private readonly com.renvonix.admin.server.CalendarManager calendarManager;
        private readonly com.renvonix.admin.server.BackupManager backupManager;
        private readonly com.renvonix.utils.RunnableQueue repositoryLoadQueue;
        private readonly com.renvonix.utils.RunnableQueue servicePropertyChangeQueue;
        private readonly com.fenvovio.jgl.DList auditDatabaseQueue;
        /// <summary>
        /// The field is volatile, so a value written by one thread is seen by other threads without
        /// taking a lock.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(66)]
        private volatile bool isAuditDatabaseThreadRunning;
        private readonly com.renvonix.admin.server.UserAdminWebService userAdminWebService;
        private readonly com.renvonix.utils.Counter clientSessionCounter;
        /// <summary>
        /// Formats timestamps month first, with a four-digit year and a 24-hour clock to the
        /// second. It includes no time zone and no milliseconds.
        /// </summary>
        private readonly java.text.SimpleDateFormat sqlDateFormatter;
        private readonly com.fenvovio.jgl.HashSet omitAuditItemSet;
        /// <summary>
        /// Set only as the last step of the constructor, after auditing, admin state, the web
        /// service and backups are in place. It stays false while any earlier step is still
        /// running.
        /// </summary>
        private bool isInitialized;
        private readonly object databaseSynchronizer;
        private string adminDatabaseAdapterString;
        private com.renvonix.admin.server.IAdminDatabase adminDatabase;
        private string serverLock;
        private com.renvonix.repository.server.RepositoryService repositoryService;
        private com.renvonix.utils.PropertyTree clientSessionProperties;
        private com.renvonix.utils.PropertyTree collaborationSessionProperties;
        private readonly com.renvonix.utils.Synchronizer transactionSynchronizer;
        private bool transactionWillModify;
        private int transactionLockLevel;
        
        public const string SERVER_LOCK_IDENTIFIER = "ServerLock";
        
        /// <summary>
        /// The parameters array needs at least five entries, read by position as authentication
        /// method, group, server, domain and a reserved value. A shorter array fails with an index
        /// exception before any configuration setting is read. Collaborators are built in
        /// dependency order: the system info manager first, then the managers that take it, with
        /// the backup manager after the mailbox manager it receives.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public Admin(string[] parameters) {
            this.encryptor = new com.renvonix.utils.Encryptor();
            this.repositoryLoadQueue = new com.renvonix.utils.RunnableQueue(10, false);
            this.servicePropertyChangeQueue = new com.renvonix.utils.RunnableQueue();
            this.auditDatabaseQueue = new com.fenvovio.jgl.DList();
            this.sqlDateFormatter = new java.text.SimpleDateFormat("MM/dd/yyyy HH:mm:ss");
            this.omitAuditItemSet = new com.fenvovio.jgl.HashSet();
            this.databaseSynchronizer = new object();
            this.transactionSynchronizer = new com.renvonix.utils.Synchronizer();
            string authenticationMethod = parameters[0];
            string authenticationGroup = parameters[1];
            string authenticationServer = parameters[2];
            string authenticationDomain = parameters[3];
            string reservedParameter = parameters[4];
            // For example, a ServerAlias of "Build01" becomes "build01", while "   " trims to
            // length zero and so falls back to the host name. Only the emptiness test trims, so "
            // Srv " is stored as " srv " with its spaces kept.
            string configuredAlias = com.renvonix.utils.Configurator.getSingleton().getProperty("ServerAlias");
            this.localServerAlias = (configuredAlias != null && com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(configuredAlias)) != 0 ? com.ms.vjsharp.lang.StringImpl.toLowerCase(configuredAlias) : com.ms.vjsharp.lang.StringImpl.toLowerCase(com.renvonix.os.OSAdapter.getSingleton().getHostname()));
            // When ClientMinimumVersion is set to some value X, the text "PRODUCTVERSION X" is
            // parsed. Without the setting, the default ProductVersion is used.
            string clientMinimumVersion = com.renvonix.utils.Configurator.getSingleton().getProperty("ClientMinimumVersion");
            com.renvonix.utils.ProductVersion minimumVersion = (clientMinimumVersion != null ? new com.renvonix.utils.ProductVersion(new java.lang.StringBuffer().append("PRODUCTVERSION ").append(clientMinimumVersion).ToString())
                                    : new com.renvonix.utils.ProductVersion());
            string emailServerHost = com.renvonix.utils.Configurator.getSingleton().getProperty("EmailServerHost");
            string emailServerLogin = com.renvonix.utils.Configurator.getSingleton().getProperty("EmailServerLogin");
            string emailServerUserName = com.renvonix.utils.Configurator.getSingleton().getProperty("EmailServerUserName");
            string emailServerPassword = com.renvonix.utils.Configurator.getSingleton().getProperty("EmailServerPassword");
            // These values are published to shared singletons before the authentication method is
            // checked. If construction then throws, the alias and the client version range are
            // already set.
            com.renvonix.utils.ApplicationContext.getSingleton().setInstanceProperty("ServerAlias", this.localServerAlias);
            // Clients are accepted from the configured minimum up to the version that a default
            // ProductVersion reports. Without a configured minimum, both ends of the range come
            // from that default.
            com.renvonix.net.Orb.getSingleton().setClientCodeVersionRange(minimumVersion.getFullVersion(), new com.renvonix.utils.ProductVersion().getFullVersion());
            int authenticationType;
            // Maps the method name to the integer type later handed to the Authenticator; a value
            // matching neither name stops construction here.
            if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(authenticationMethod, "AuthenticateNone"))
                authenticationType = 0;
            else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(authenticationMethod, "AuthenticateOS"))
                authenticationType = 1;
            else
                throw new com.renvonix.admin.AdminException("Invalid authentication method", false);
            // For example, on a host named app1, "LOCALHOST" becomes two backslashes followed by
            // app1.
            if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(authenticationServer, "LocalHost"))
                authenticationServer = new java.lang.StringBuffer().append("\\\\").append(com.renvonix.os.OSAdapter.getSingleton().getHostname()).ToString();
            string userNamePrefix = null;
            // A user name prefix reaches the Authenticator only when UserNameMangling is
            // "enabled", ignoring case. Otherwise the Authenticator gets null, and a missing
            // UserNameManglingPrefix setting also yields null.
            string userNameMangling = com.renvonix.utils.Configurator.getSingleton().getProperty("UserNameMangling");
            if (userNameMangling != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(userNameMangling, "enabled"))
                userNamePrefix = com.renvonix.utils.Configurator.getSingleton().getProperty("UserNameManglingPrefix");
            com.renvonix.utils.ApplicationContext.getSingleton();
            com.ms.wfc.app.RegistryKey registryKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
            // Fetched before the providers are loaded, then handed to the SystemInfoManager once
            // that is built.
            com.renvonix.admin.server.IAdminDatabase database = this.getAdminDatabase();
            // The registry value counts as a class name only if it is a string. Any other type, or
            // a missing value, leaves the name null, and no provider is tried.
            object registryValue = registryKey.getValue("AuxiliaryFunctionHandler");
            string functionProviderClassName
                = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(registryValue)
                  ? com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(registryValue) : null;
            IAuxiliaryFunctionObjectProvider functionProvider = null;
            // The provider class needs a public constructor taking an Admin, and that constructor
            // receives this object while later readonly fields, such as the authenticator and
            // system web, are still null. Any failure is caught and leaves the provider null: an
            // unknown class, no matching constructor, or a class that does not implement the
            // interface. The server then starts without the provider and logs that none is in use.
            try {
                if (functionProviderClassName != null) {
                    java.lang.Class providerClass = java.lang.Class.forName(functionProviderClassName);
                    java.lang.Class[] parameterTypes = new java.lang.Class[1];
                    parameterTypes[0] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.Admin));
                    java.lang.reflect.Constructor constructor
                        = providerClass.getConstructor(parameterTypes);
                    object[] arguments = new object[1];
                    arguments[0] = this;
                    functionProvider
                        = (IAuxiliaryFunctionObjectProvider) constructor.newInstance(arguments);
                    com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append
					       ("Server is using ").append
					       (functionProviderClassName).append
					       (" auxiliary function object provider").ToString());
                }
            } catch (System.Exception) {
            }
            this.auxiliaryFunctionObjectProvider = functionProvider;
            if (this.auxiliaryFunctionObjectProvider == null)
                com.renvonix.utils.ApplicationContext.advise
		    ("Server is not using an auxiliary function object provider");
            // Same loading rule as above for the authentication provider, read from its own
            // registry value. A failure here leaves the function provider already assigned
            // untouched.
            registryValue = registryKey.getValue("AuxiliaryAuthenticationHandler");
            string authenticationProviderClassName = (com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(registryValue)
                                  ? (com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(registryValue)) : null);
            IAuxiliaryAuthenticationProvider authenticationProvider = null;
            try {
                if (authenticationProviderClassName != null) {
                    java.lang.Class providerClass = java.lang.Class.forName(authenticationProviderClassName);
                    java.lang.Class[] parameterTypes = new java.lang.Class[1];
                    parameterTypes[0] = java.lang.Class.FromType(typeof(com.renvonix.admin.server.Admin));
                    java.lang.reflect.Constructor constructor
                        = providerClass.getConstructor(parameterTypes);
                    object[] arguments = new object[1];
                    arguments[0] = this;
                    authenticationProvider
                        = (IAuxiliaryAuthenticationProvider) constructor.newInstance(arguments);
                    com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append
					       ("Server is using ").append
					       (authenticationProviderClassName).append
					       (" auxiliary authentication provider").ToString());
                }
            } catch (System.Exception) {
            }
            this.auxiliaryAuthenticationProvider = authenticationProvider;
            if (this.auxiliaryAuthenticationProvider == null)
                com.renvonix.utils.ApplicationContext.advise
		    ("Server is not using an auxiliary authentication provider");
            // Registers a ServerLockMonitor bound to this instance with the application-wide
            // monitor.
            com.renvonix.utils.ApplicationMonitor.getSingleton().registerMonitorable
		(new com.renvonix.admin.server.Admin.ServerLockMonitor
		 (this));
            this.clientSessionCounter
		= com.renvonix.utils.ApplicationContext.getSingleton().getPerformanceMonitor().addAuxiliaryCounter
		      ("Client Session Count");
            // One assistant configuration array is shared by the Authenticator and the SystemWeb,
            // so both see the same list.
            com.renvonix.admin.RenvonixAssistant[] renvonixAssistants
		= this.getRenvonixAssistantConfiguration();
            this.authenticator = (new com.renvonix.admin.server.Authenticator
				  (this.localServerAlias, authenticationType, authenticationServer, authenticationDomain, authenticationGroup, userNamePrefix, renvonixAssistants));
            this.systemInfoManager = new com.renvonix.admin.server.SystemInfoManager(database);
            // The three handlers name methods of this class as strings, so renaming
            // onSystemWebEvent, onClientSessionAddedOrRemoved or
            // onCollaborationSessionAddedOrRemoved means changing these strings too. This instance
            // is also passed twice more.
            this.systemWeb
		= (new com.renvonix.admin.server.SystemWeb
		   (new com.renvonix.objectWeb.WebLogEventHandler(this, "onSystemWebEvent"),
		    new com.renvonix.objectWeb.WebClassEventHandler(this, "onClientSessionAddedOrRemoved"),
		    new com.renvonix.objectWeb.WebClassEventHandler
			(this,
			 "onCollaborationSessionAddedOrRemoved"),
		    this, this, renvonixAssistants));
            this.mailboxManager
		= new com.renvonix.admin.server.MailboxManager(this.systemInfoManager, this.localServerAlias, this);
            // Email is off when EmailServerHost is missing or empty. Credentials are set only when
            // EmailServerLogin is "enabled", ignoring case; otherwise the dispatcher is built
            // without any.
            if (emailServerHost == null || com.ms.vjsharp.lang.StringImpl.length(emailServerHost) == 0)
                this.emailDispatcher = null;
            else {
                this.emailDispatcher = new com.renvonix.admin.server.EmailDispatcher(this.localServerAlias, emailServerHost);
                if (emailServerLogin != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(emailServerLogin, "enabled"))
                    this.emailDispatcher.setCredentials(emailServerUserName, emailServerPassword);
            }
            this.calendarManager = new com.renvonix.admin.server.CalendarManager(this.systemInfoManager, this);
            // Takes the mailbox manager, so it has to be built after that manager.
            this.backupManager = (new com.renvonix.admin.server.BackupManager
				  (this.systemInfoManager, this.mailboxManager, this));
            // Subscribes to Orb events before syncWithOrb, then initializes auditing and admin
            // state. The web service is created only after those steps, and backups are enabled
            // last.
            com.renvonix.net.Orb.getSingleton().subscribeToEvents(this, -1, null);
            this.syncWithOrb();
            this.initializeAuditing();
            this.initializeAdmin();
            this.userAdminWebService = new com.renvonix.admin.server.UserAdminWebService(this);
            this.backupManager.enable(true);
            this.isInitialized = true;
            // Tracing starts only once every collaborator exists and the instance is marked
            // initialized.
            com.renvonix.utils.Tracer.start();
        }
        
        /// <summary>
        /// Only UserNotFoundException from the calendar manager is converted to AdminException;
        /// other exceptions pass through unchanged. The flag and the integer are boxed into Boolean
        /// and Integer so the trace records every argument as an object.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void answerAppointmentInvite
	    (com.renvonix.admin.UserContext userContext,
	     com.renvonix.utils.Guid identifier, bool accept, int attributes,
	     com.fenvovio.jgl.Sequence properties,
	     com.renvonix.admin.Reminder[] inviteeReminders) {
            object traceToken = com.renvonix.utils.Tracer.push(this, "answerAppointmentInvite",
							  new object[]
							      {
                                                                  userContext, identifier, new java.lang.Boolean(accept),
								  new java.lang.Integer(attributes), properties, inviteeReminders
							      });
            try {
                this.calendarManager.answerAppointmentInvite
		    (userContext, identifier, accept, attributes, properties,
		     inviteeReminders);
            } catch (com.renvonix.utils.UserNotFoundException exception) {
                throw this.adminException(exception);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// Runs the assignment inside a transaction opened with the same flags as blockUsers and
        /// destroyTeam. The inner finally ends the transaction even when the system web throws, and
        /// does so before the trace token is popped. Exceptions are not converted here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public com.renvonix.admin.BoundUser assignRenvonixAssistantToUser
	    (com.renvonix.admin.UserContext userContext,
	     com.renvonix.admin.RenvonixAssistant renvonixAssistant) {
            object traceToken
		= com.renvonix.utils.Tracer.push(this, "assignRenvonixAssistantToUser",
					       new object[]
						   {
						       userContext,
						       renvonixAssistant
						   });
            try {
                this.beginTransaction("assignRenvonixAssistantToUser", true, false);
                try {
                    return this.systemWeb.assignRenvonixAssistant
			      (userContext.getUser(), renvonixAssistant);
                } finally {
                    this.endTransaction();
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// The acting user is removed from the targets, and duplicates collapse in the hash set, so
        /// targets A, B, A and the caller become the set {A, B}. Every element has to be a
        /// BoundUser or the cast fails. Filtering happens before the transaction opens, so an empty
        /// result still opens and closes a transaction.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void blockUsers(com.renvonix.admin.UserContext userContext,
			       com.fenvovio.jgl.Sequence targetUsers, bool block) {
            object traceToken
		= com.renvonix.utils.Tracer.push(this, "blockUsers",
					       new object[]
						   {
						       userContext, targetUsers,
						       new java.lang.Boolean(block)
						   });
            try {
                com.renvonix.admin.BoundUser currentUser
		    = userContext.getUser();
                com.fenvovio.jgl.HashSet filteredUsers
		    = new com.fenvovio.jgl.HashSet();
                java.util.Enumeration enumeration
		    = (targetUsers.elements());
                while (enumeration.hasMoreElements()) {
                    com.renvonix.admin.BoundUser targetUser
			= (com.renvonix.admin.BoundUser) enumeration.nextElement();
                    if (!targetUser.Equals(currentUser))
                        filteredUsers.put(targetUser);
                }
                this.beginTransaction("blockUsers", true, false);
                try {
                    // For each affected user, the system web returns an array of sets that are
                    // copied in order to the system info manager. Index 0 is the contact set, 1
                    // the blocked-user set and 2 the added-to-contact set, so the array needs at
                    // least three entries.
                    com.fenvovio.jgl.HashMap blockResults
			= this.systemWeb.blockUsers(userContext.getUser(),
						    filteredUsers, block);
                    com.fenvovio.jgl.ForwardIterator iterator
			= blockResults.start();
                    while (!iterator.atEnd()) {
                        com.fenvovio.jgl.Pair pair
			    = ((com.fenvovio.jgl.Pair)
			       iterator.@get());
                        com.renvonix.admin.BoundUser affectedUser
			    = ((com.renvonix.admin.BoundUser) pair.first);
                        com.fenvovio.jgl.HashSet[] userSets
			    = ((com.fenvovio.jgl.HashSet[])
			       pair.second);
                        this.systemInfoManager.setUserContactSet
			    (affectedUser, userSets[0]);
                        this.systemInfoManager.setUserBlockedUserSet
			    (affectedUser, userSets[1]);
                        this.systemInfoManager.setUserAddedToContactSet
			    (affectedUser, userSets[2]);
                        iterator.advance();
                    }
                } finally {
                    this.endTransaction();
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// Passes straight to the calendar manager, with no transaction and no exception
        /// conversion; only the trace wraps the call.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void cancelAppointment
	    (com.renvonix.admin.UserContext userContext,
	     com.renvonix.utils.Guid identifier, int attributes,
	     com.fenvovio.jgl.Sequence properties) {
            object traceToken
		= com.renvonix.utils.Tracer.push(this, "cancelAppointment",
					       new object[]
						   {
						       userContext, identifier, new java.lang.Integer(attributes),
						       properties
						   });
            try {
                this.calendarManager.cancelAppointment(userContext, identifier, attributes, properties);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// Opens its transaction with the flags false and true, the reverse of the assignment and
        /// blocking calls. Any exception from the session lookup or the fired event is wrapped as a
        /// Throwable and converted to AdminException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void clientIsReady(com.renvonix.admin.UserContext userContext) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "clientIsReady",
		    new object[] { userContext }));
            try {
                com.renvonix.utils.ApplicationContext.debug
		    (new java.lang.StringBuffer().append("Admin.clientIsReady: ").append(userContext.getUser()).append
			 (" at ").append(userContext.getPeerEndPoint().peerProcessEndPoint).ToString());
                this.beginTransaction("clientIsReady", false, true);
                try {
                    com.renvonix.admin.server.ClientSession clientSession
			= this.systemWeb.getClientSession(userContext.getUser(), false);
                    this.systemWeb.fireEvent(9, 0, clientSession, 102, null);
                } catch (System.Exception exception) {
                    java.lang.Throwable throwable
			= com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    throw this.adminException(throwable);
                } finally {
                    this.endTransaction();
                }
                // The logon audit entry is added only after the transaction has ended, and only
                // when nothing was thrown, so a failed readiness signal leaves no logon record.
                com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem
		    ("User Logon", userContext.getUser(), true);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// This method, like deleteMessage, destroyMailbox and emptyMailbox, hands the call
        /// straight to the mailbox manager; checks and errors come from there.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void createMailbox(com.renvonix.admin.UserContext userContext,
				  string parentMailboxName,
				    string newMailboxName) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "createMailbox",
		    new object[] { userContext, parentMailboxName, newMailboxName }));
            try {
                this.mailboxManager.createMailbox(userContext, parentMailboxName, newMailboxName);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// Opens its transaction with both flags true and returns the thumbnail only after the
        /// transaction has ended. Any failure inside is converted to AdminException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public com.renvonix.admin.TeamThumbnail createTeam
	    (com.renvonix.admin.UserContext userContext,
	     string teamName) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "createTeam",
		    new object[] { userContext, teamName }));
            try {
                com.renvonix.admin.BoundUser owner
		    = userContext.getUser();
                // The caller's name is rewritten by buildTeamName before anything is built, so the
                // returned thumbnail carries the rewritten name, not the one passed in.
                teamName = com.renvonix.admin.ComponentNames.buildTeamName
				 (userContext.getUser(), teamName);
                com.renvonix.admin.TeamThumbnail teamThumbnail
		    = new com.renvonix.admin.TeamThumbnail(teamName);
                this.beginTransaction("createTeam", true, true);
                try {
                    com.renvonix.admin.Team3 team
			= new com.renvonix.admin.Team3(teamName, owner);
                    com.renvonix.admin.server.TeamSystemInfo teamSystemInfo
			= new com.renvonix.admin.server.TeamSystemInfo();
                    // Steps run in order: principal ID lookup, adding the team to the system web,
                    // and setting its publishing from that principal. The team, its system info
                    // and the same publishing object are then recorded in the system info manager.
                    com.renvonix.utils.Guid principalId
			= this.systemWeb.getPrincipalIDForUser(owner, false);
                    com.renvonix.admin.server.Publishing3 publishing
			= new com.renvonix.admin.server.Publishing3(principalId);
                    this.systemWeb.addTeam(owner, teamThumbnail, team,
					   teamSystemInfo);
                    this.systemWeb.setTeamPublishing(teamThumbnail, publishing,
						     userContext.getUser());
                    this.systemInfoManager.addTeam(owner, teamThumbnail, team,
						   teamSystemInfo, publishing);
                } catch (System.Exception exception) {
                    java.lang.Throwable throwable
			= com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    throw this.adminException(throwable);
                } finally {
                    this.endTransaction();
                }
                return teamThumbnail;
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void deleteMessage(com.renvonix.admin.UserContext userContext,
				  string mailboxName, long messageId) {
            // The long message id is boxed into a Long so it fits the trace's object array.
            object traceToken = (com.renvonix.utils.Tracer.push
				     (this, "deleteMessage",
				      new object[]
					  {
					      userContext, mailboxName,
					      new java.lang.Long(messageId)
					  }));
            try {
                this.mailboxManager.deleteMessage(userContext, mailboxName, messageId);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void destroyMailbox(com.renvonix.admin.UserContext userContext,
				   string mailboxName) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "destroyMailbox",
		    new object[] { userContext, mailboxName }));
            try {
                this.mailboxManager.destroyMailbox(userContext, mailboxName);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        /// <summary>
        /// Unlike createTeam, this method does not pass the name through buildTeamName, so callers
        /// need the full name, such as the one on the thumbnail createTeam returned. The team is
        /// removed from the system web first, then from the system info manager under the caller as
        /// owner, and failures become AdminException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void destroyTeam(com.renvonix.admin.UserContext userContext,
				string teamName) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "destroyTeam",
		    new object[] { userContext, teamName }));
            try {
                com.renvonix.admin.BoundUser owner
		    = userContext.getUser();
                com.renvonix.admin.TeamThumbnail teamThumbnail
		    = new com.renvonix.admin.TeamThumbnail(teamName);
                this.beginTransaction("destroyTeam", true, false);
                try {
                    this.systemWeb.removeTeam(teamThumbnail);
                    this.systemInfoManager.removeTeam(owner, teamThumbnail);
                } catch (System.Exception exception) {
                    java.lang.Throwable throwable
			= com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    throw this.adminException(throwable);
                } finally {
                    this.endTransaction();
                }
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void disconnectRenvonixAssistantAssistee
	    (com.renvonix.admin.UserContext userContext,
	     com.renvonix.admin.BoundUser assistee,
	     com.renvonix.admin.RenvonixAssistant assistantGroup,
	     com.renvonix.admin.BoundUser assistant) {
            object traceToken
		= com.renvonix.utils.Tracer.push(this, "disconnectRenvonixAssistantAssistee",
					       new object[]
						   {
						       userContext, assistee, assistantGroup,
						       assistant
						   });
            try {
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public void emptyMailbox(com.renvonix.admin.UserContext userContext,
				 string mailboxName) {
            object traceToken
		= (com.renvonix.utils.Tracer.push
		   (this, "emptyMailbox",
		    new object[] { userContext, mailboxName }));
            try {
                this.mailboxManager.emptyMailbox(userContext, mailboxName);
            } finally {
                com.renvonix.utils.Tracer.pop(traceToken);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions
	     ("1;com/renvonix/admin/AdminException;")]
        public com.renvonix.utils.NameValuePair[] establishSession
	    (com.renvonix.admin.IClientContext clientContext,
	     com.renvonix.admin.UserContext userContext,
	     string clientHostnameUrl, long localUserProfileChecksum,
	     com.fenvovio.jgl.Sequence clientAuditItems) {
            // Forwards to the six-argument overload with null as the final argument and returns
            // its pairs unchanged.
            com.renvonix.utils.NameValuePair[] namevaluepairs
		= this.establishSession(clientContext, userContext, clientHostnameUrl, localUserProfileChecksum, clientAuditItems, null);
            return namevaluepairs;
        }
    }
}
