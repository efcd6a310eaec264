/*
 * Builds the user commands (send e-mail, publish to a repository, show user information) offered
 * on a consumer's selection, and decides when each one is available. UserCommandMap runs every
 * factory in commandEntries once against this producer. getRequiredAdapters wraps only the
 * requested IDs in UserListCommandAdapter objects, which fetch their command back from that same
 * map. Each command reads the selection through consumer.getSelectedObjects when it is tested or
 * run, and isAvailable passes a set of rule bits to checkRequiredConditions. The map and the
 * adapter array are built lazily on first use and then kept for the producer's lifetime.
 */
namespace com.renvonix.admin.app {
    using System.Windows.Forms;
    using com.renvonix.ui;
    using com.renvonix.executive.locale;
    
    
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/admin/ui/IUserCommandProducer;com/renvonix/executive/locale/resour" +
        "ces/IStrings;")]
    public partial class UserCommandProducer : com.renvonix.admin.ui.IUserCommandProducer, com.renvonix.executive.locale.resources.IStrings {
        /// <summary>
        /// The rule bits of checkRequiredConditions. The selection rules take the low word (1 not
        /// self, 2 online, 4 at most one, 8 exactly one, then the named ones in the order they are
        /// tested); the client rules the high word. FAIL_SELECTED_BLOCKED is UserStatus.IS_BLOCKED,
        /// as the status word is tested with it.
        /// </summary>
        private const int FAIL_SELECTED_ASSISTANT = 16;
        private const int FAIL_SELECTED_NOT_ASSISTANT = 32;
        private const int FAIL_SELECTED_ASSISTANT_SELF = 64;
        private const int FAIL_SELECTED_ASSISTANT_NOT_SELF = 128;
        private const int FAIL_SELECTED_ASSISTANT_NOT_ASSIGNED = 256;
        private const int FAIL_SELECTED_BLOCKED = com.renvonix.admin.UserStatus.IS_BLOCKED;
        private const int FAIL_SELECTED_NOT_BLOCKED = 1024;
        /// <summary>
        /// Any bit in 0xFFFF makes checkRequiredConditions read the selection first; the
        /// FAIL_SELF_OFFLINE, FAIL_NOT_PRO and FAIL_IS_BASIC bits above it test the client and need
        /// no selection.
        /// </summary>
        private const int FAIL_SELECTED_MASK = 0xFFFF;
        private const int FAIL_SELF_OFFLINE = 0x10000;
        private const int FAIL_NOT_PRO = 0x20000;
        private const int FAIL_IS_BASIC = 0x40000;

        /// <summary>
        /// Passed to the commands as the shell for e-mail sending, repository selection and
        /// publishing.
        /// </summary>
        private readonly com.renvonix.app.ClientShell shell;
        
        /// <summary>
        /// Source of the selection every command acts on, and it may be null.
        /// checkRequiredConditions fails any selection rule when it is null, while SendEmailCommand
        /// and PublishRepositoryCommand treat null as an empty selection.
        /// </summary>
        private readonly com.renvonix.admin.ui.IUserCommandConsumer consumer;
        
        /// <summary>
        /// IDs matched against commandEntries in getRequiredAdapters; an ID with no entry is
        /// ignored.
        /// </summary>
        private readonly string[] requestedCommands;
        
        private readonly com.renvonix.utils.IBusyBodyContextObject busyBodyObjectContext;
        
        /// <summary>
        /// Built on the first getCommandMap call and reused after that, so every caller gets the
        /// same command instances.
        /// </summary>
        private UserCommandProducer.UserCommandMap commandMap;
        
        /// <summary>
        /// Cached result of getRequiredAdapters; once set, even to an empty array, it is not
        /// rebuilt.
        /// </summary>
        private UserCommandProducer.UserListCommandAdapter[] requiredAdapters;
        
        /// <summary>The user commands: their IDs (as the command maps ask for them) and the factories that make them.</summary>
        private readonly UserCommandProducer.CommandEntry[] commandEntries = new UserCommandProducer.CommandEntry[] {
            new UserCommandProducer.CommandEntry("SEND_EMAIL", new UserCommandProducer.SendEmailCommandFactory()),
            new UserCommandProducer.CommandEntry("PUBLISH_REPOSITORY", new UserCommandProducer.PublishRepositoryCommandFactory()),
            new UserCommandProducer.CommandEntry("GET_USER_INFO", new UserCommandProducer.GetUserInfoCommandFactory())
        };
        
        /// <summary>
        /// commandIDsWanted only limits which commands get menu adapters; the command map still
        /// builds a command for every entry.
        /// </summary>
        public UserCommandProducer(com.renvonix.app.ClientShell shell, com.renvonix.admin.ui.IUserCommandConsumer consumer, string[] commandIDsWanted, com.renvonix.utils.IBusyBodyContextObject busyBodyObjectContext) {
            this.shell = shell;
            this.consumer = consumer;
            this.requestedCommands = commandIDsWanted;
            this.busyBodyObjectContext = busyBodyObjectContext;
        }
        
        /// <summary>
        /// Creates the popup menu
        /// </summary>
        /// <returns> the popup menu
        /// </returns>
        public virtual com.ms.wfc.ui.ContextMenu getContextMenu() {
            // Each call makes a new menu, but over the cached adapters, so repeated menus share
            // the same adapter and command objects.
            return new com.renvonix.ui.PopupMenu(getRequiredAdapters());
        }
        
        /// <summary>
        /// Create an array of MenuCommmandAdapters for the commnands required by the
        /// producer.
        /// </summary>
        /// <returns> array of MenuCommandAdapters for command producer actions
        /// </returns>
        public virtual com.renvonix.ui.MenuCommandAdapter[] getMenuCommandAdapters() {
            return this.getRequiredAdapters();
        }
        
        public virtual com.renvonix.app.ClientShell getShell() {
            return this.shell;
        }
        
        public virtual com.renvonix.ui.MenuCommand getCommand(System.String commandID) {
            // The first call builds the whole map, which runs every factory in commandEntries.
            return this.getCommandMap().getCommand(commandID);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual UserCommandProducer.CommandEntry[] getCommandEntries() {
            return this.commandEntries;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual UserCommandProducer.UserCommandMap getCommandMap() {
            if (this.commandMap == null) {
                this.commandMap = new UserCommandProducer.UserCommandMap(this);
            }
            return this.commandMap;
        }
        
        /// <summary>
        /// Adapters follow the order of commandEntries, not that of requestedCommands, and each
        /// entry is added at most once. For example, requesting {"GET_USER_INFO", "SEND_EMAIL",
        /// "SEND_EMAIL"} gives a SEND_EMAIL adapter followed by a GET_USER_INFO adapter.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.ui.MenuCommandAdapter[] getRequiredAdapters() {
            if (this.requiredAdapters == null) {
                com.fenvovio.jgl.Array requiredAdaptersVector = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.adapters.ObjectArray requestedCommandIDs = new com.fenvovio.jgl.adapters.ObjectArray(requestedCommands);
                UserCommandProducer.CommandEntry[] entries = getCommandEntries();
                for (int i = 0; (i < entries.Length); i++) {
                    if (requestedCommandIDs.contains(entries[i].commandID)) {
                        // The producer is passed both as owner and as command producer; newCommand
                        // resolves the command through the owner's map.
                        requiredAdaptersVector.add(new UserCommandProducer.UserListCommandAdapter(this, entries[i].commandID, this));
                    }
                }
                int size = requiredAdaptersVector.size();
                // Copied into a typed array sized to the matches, so a request with no known ID
                // yields a zero-length array.
                this.requiredAdapters = new UserCommandProducer.UserListCommandAdapter[size];
                requiredAdaptersVector.copyTo(this.requiredAdapters);
            }
            return this.requiredAdapters;
        }
        
        private static com.renvonix.ui.MenuCommand newSendEmailCommand(UserCommandProducer commandProducer) {
            return new SendEmailCommand(commandProducer);
        }
        
        private static com.renvonix.ui.MenuCommand newPublishRepositoryCommand(UserCommandProducer commandProducer) {
            return new PublishRepositoryCommand(commandProducer);
        }
        
        /// <summary>
        /// Tests the rules whose bits are set in conditions, in a fixed order, and returns false at
        /// the first rule that fails. Rules whose bits are clear are skipped, so 0 passes unless
        /// reading the context singletons throws. Any exception is reported rather than rethrown
        /// and also yields false.
        /// </summary>
        private static bool checkRequiredConditions(UserCommandProducer commandProducer, int conditions) {
            try {
                System.Object[] selectedObjects = null;
                // The selection is read only when a low-word rule is requested; with only client
                // bits set it stays null, and no code below reads it unless a low-word bit is set.
                if ((conditions & FAIL_SELECTED_MASK) != 0) {
                    if (((commandProducer == null) 
                                || (commandProducer.consumer == null))) {
                        return false;
                    }
                    selectedObjects = commandProducer.consumer.getSelectedObjects();
                }
                com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                com.renvonix.admin.client.UserStatusContext userStatusContext = com.renvonix.admin.client.UserStatusContext.getSingleton();
                // Bit 1 fails if the signed-in user, compared with Equals, is anywhere in the
                // selection.
                if ((conditions & 1) != 0) {
                    com.renvonix.admin.BoundUser currentUser = clientContext.getUserContext().getUser();
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if (currentUser.Equals(selectedObjects[i])) {
                            return false;
                        }
                    }
                }
                // Bit 2 requires every selected BoundUser to be online; other objects are skipped.
                // A user whose extended status has the 64 bit (FAIL_SELECTED_ASSISTANT_SELF) also
                // needs amIAnRenvonixAssistant(null) to be true.
                if ((conditions & 2) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if ((selectedObjects[i] is com.renvonix.admin.BoundUser)) {
                            com.renvonix.admin.BoundUser user = ((com.renvonix.admin.BoundUser)(selectedObjects[i]));
                            com.renvonix.admin.UserStatus userStatus = userStatusContext.getUserStatus(user, false);
                            if (!userStatus.isOnline()) {
                                return false;
                            }
                            int extendedStatus = userStatus.getExtendedStatus();
                            bool selfAssistant = userStatusContext.amIAnRenvonixAssistant(null);
                            if ((extendedStatus & FAIL_SELECTED_ASSISTANT_SELF) != 0) {
                                if (!selfAssistant) {
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Bits 4 and 8 check the count: 4 rejects two or more items, and 8 rejects
                // anything other than one. An empty selection therefore passes 4 and fails 8.
                if (((conditions & 4) != 0) 
                            && (selectedObjects.Length > 1)) {
                    return false;
                }
                if (((conditions & 8) != 0) 
                            && (selectedObjects.Length != 1)) {
                    return false;
                }
                // From here on, each rule loops over the whole selection, so an empty selection
                // passes all of them.
                if ((conditions & FAIL_SELECTED_ASSISTANT) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if ((selectedObjects[i] is com.renvonix.admin.RenvonixAssistant)) {
                            return false;
                        }
                    }
                }
                // Fails on the first item that is not a RenvonixAssistant, so every selected item
                // must be an assistant.
                if ((conditions & FAIL_SELECTED_NOT_ASSISTANT) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if (!(selectedObjects[i] is com.renvonix.admin.RenvonixAssistant)) {
                            return false;
                        }
                    }
                }
                // Fails if amIAnRenvonixAssistant is true for any selected assistant; the NOT_SELF
                // rule below fails when it is false for any of them.
                if ((conditions & FAIL_SELECTED_ASSISTANT_SELF) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if ((selectedObjects[i] is com.renvonix.admin.RenvonixAssistant)) {
                            com.renvonix.admin.RenvonixAssistant ass = ((com.renvonix.admin.RenvonixAssistant)(selectedObjects[i]));
                            if (userStatusContext.amIAnRenvonixAssistant(ass)) {
                                return false;
                            }
                        }
                    }
                }
                if ((conditions & FAIL_SELECTED_ASSISTANT_NOT_SELF) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if ((selectedObjects[i] is com.renvonix.admin.RenvonixAssistant)) {
                            com.renvonix.admin.RenvonixAssistant ass = ((com.renvonix.admin.RenvonixAssistant)(selectedObjects[i]));
                            if (!userStatusContext.amIAnRenvonixAssistant(ass)) {
                                return false;
                            }
                        }
                    }
                }
                // Fails on any selected assistant that isRenvonixAssistantAssigned rejects;
                // non-assistants are ignored.
                if ((conditions & FAIL_SELECTED_ASSISTANT_NOT_ASSIGNED) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if ((selectedObjects[i] is com.renvonix.admin.RenvonixAssistant)) {
                            com.renvonix.admin.RenvonixAssistant ass = ((com.renvonix.admin.RenvonixAssistant)(selectedObjects[i]));
                            if (!userStatusContext.isRenvonixAssistantAssigned(ass)) {
                                return false;
                            }
                        }
                    }
                }
                // Tested against the plain status word, not the extended status. Every item must
                // be a BoundUser, and none may have the IS_BLOCKED bit. NOT_BLOCKED below requires
                // the same types but needs the bit on every item.
                if ((conditions & FAIL_SELECTED_BLOCKED) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if (!(selectedObjects[i] is com.renvonix.admin.BoundUser)) {
                            return false;
                        }
                        com.renvonix.admin.BoundUser user = ((com.renvonix.admin.BoundUser)(selectedObjects[i]));
                        com.renvonix.admin.UserStatus status = userStatusContext.getUserStatus(user, false);
                        if ((status.status & FAIL_SELECTED_BLOCKED) != 0) {
                            return false;
                        }
                    }
                }
                if ((conditions & FAIL_SELECTED_NOT_BLOCKED) != 0) {
                    for (int i = 0; (i < selectedObjects.Length); i++) {
                        if (!(selectedObjects[i] is com.renvonix.admin.BoundUser)) {
                            return false;
                        }
                        com.renvonix.admin.BoundUser user = ((com.renvonix.admin.BoundUser)(selectedObjects[i]));
                        com.renvonix.admin.UserStatus status = userStatusContext.getUserStatus(user, false);
                        if ((status.status & FAIL_SELECTED_BLOCKED) == 0) {
                            return false;
                        }
                    }
                }
                // The client rules: it must be online, must be Pro and must not be Basic, each
                // checked only when its bit is set.
                if (((conditions & FAIL_SELF_OFFLINE) != 0) 
                            && !clientContext.isOnline()) {
                    return false;
                }
                if (((conditions & FAIL_NOT_PRO) != 0) 
                            && !clientContext.isPro()) {
                    return false;
                }
                if (((conditions & FAIL_IS_BASIC) != 0) 
                            && clientContext.isBasic()) {
                    return false;
                }
                return true;
            }
            catch (System.Exception exception) {
                // Reported with both flags false and not rethrown; the false result makes the
                // calling isAvailable return false.
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception), false, false);
                return false;
            }
        }
        
        private static com.renvonix.admin.BoundUser getCurrentUser() {
            return com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser();
        }
        
        /// <summary>
        /// Seeds the dialog with the policy stored under Collaboration.lastPublishingPolicy in the
        /// user profile, and the binder lets the dialog offer GET_USER_INFO. Only a showPageModal
        /// result of 1 returns the edited policy, which is written back to the profile only if
        /// wantToSavePublishingPolicy is true. Any other result returns null.
        /// </summary>
        private PublishingPolicy getPublishingPolicy() {
            com.renvonix.utils.Profile clientProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
            PublishingPolicy policy = ((PublishingPolicy)(clientProfile.getValue("Collaboration.lastPublishingPolicy")));
            com.renvonix.admin.ui.PublishingDialog policyPage = new com.renvonix.admin.ui.PublishingDialog(null, policy, com.renvonix.executive.locale.LString.getLocalizedString("DLG_PUBLISHING"), new UserCommandBinder(this.shell, new string[] {
                                "GET_USER_INFO"}));
            policyPage.setBaseHelpID("PUBLISHING");
            if ((policyPage.showPageModal() == 1)) {
                policy = policyPage.getPublishingPolicy();
                if (policyPage.wantToSavePublishingPolicy()) {
                    clientProfile.setValue("Collaboration.lastPublishingPolicy", policy);
                }
                return policy;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Builds a policy for the signed-in user from the selection. A Role becomes a role, a
        /// String becomes a team name, a RenvonixAssistant becomes the user
        /// assignRenvonixAssistantUser returns, and a BoundUser is added as itself; other objects
        /// are dropped. Assistants are tested before BoundUser, so an object matching both takes
        /// the assistant path.
        /// </summary>
        private PublishingPolicy getPublishingPolicyForSelectedPrincipals() {
            try {
                com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                com.renvonix.utils.Profile clientProfile = clientContext.getUserProfile();
                PublishingPolicy policy = new PublishingPolicy(clientContext.getUserContext().getUser());
                System.Object[] selectedObjects;
                if ((consumer == null)) {
                    // A null consumer gives a policy with no selected principals rather than an
                    // error.
                    selectedObjects = new System.Object[0];
                }
                else {
                    selectedObjects = consumer.getSelectedObjects();
                }
                for (int i = 0; (i < selectedObjects.Length); i++) {
                    System.Object selectedObject = selectedObjects[i];
                    if ((selectedObject is Role)) {
                        policy.addRole(((Role)(selectedObject)));
                    }
                    else if ((selectedObject is System.String)) {
                        policy.addTeamName(((System.String)(selectedObject)));
                    }
                    else if ((selectedObject is com.renvonix.admin.RenvonixAssistant)) {
                        com.renvonix.admin.BoundUser user = com.renvonix.admin.client.UserStatusContext.getSingleton().assignRenvonixAssistantUser(((com.renvonix.admin.RenvonixAssistant)(selectedObject)));
                        policy.addUser(user);
                    }
                    else if ((selectedObject is com.renvonix.admin.BoundUser)) {
                        policy.addUser(((com.renvonix.admin.BoundUser)(selectedObject)));
                    }
                }
                return policy;
            }
            catch (System.Exception exception) {
                // The failure is reported and null is returned, so execute publishes nothing.
                java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                com.renvonix.utils.ApplicationContext.report(thr);
                return null;
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // The copy is shallow, so the cached command map and adapter array are shared with the
            // original rather than rebuilt.
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(44)]
        public partial class CommandEntry {
            /// <summary>
            /// Looked up both in requestedCommands and as the key of UserCommandMap.
            /// </summary>
            public readonly string commandID;
            
            /// <summary>
            /// Called with the producer as its argument; a null function leaves this ID out of the
            /// command map.
            /// </summary>
            public readonly com.fenvovio.jgl.UnaryFunction commandFunction;
            
            public CommandEntry(string commandID, com.fenvovio.jgl.UnaryFunction commandFunction) {
                this.commandID = commandID;
                this.commandFunction = commandFunction;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(42)]
        public class UserCommandMap : com.fenvovio.jgl.HashMap {
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public UserCommandMap(UserCommandProducer commandProducer) {
                UserCommandProducer.CommandEntry[] entries = commandProducer.getCommandEntries();
                for (int i = 0; (i < entries.Length); i++) {
                    if ((entries[i].commandFunction != null)) {
                        // Each factory receives the producer and casts it back to
                        // UserCommandProducer.
                        this.put(entries[i].commandID, entries[i].commandFunction.execute(commandProducer));
                    }
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual com.renvonix.ui.MenuCommand getCommand(string commandID) {
                return ((com.renvonix.ui.MenuCommand)(this.get(commandID)));
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        private partial class UserListCommandAdapter : com.renvonix.ui.MenuCommandAdapter {
            /// <summary>
            /// The producer whose command map newCommand reads.
            /// </summary>
            private UserCommandProducer owner;

            private UserCommandProducer commandProducer;
            
            public UserListCommandAdapter(UserCommandProducer owner, string resourceID, UserCommandProducer commandProducer) 
                    : this(owner, resourceID, commandProducer, null) {
                this.owner = owner;
                if ((owner == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
            }
            
            public UserListCommandAdapter(UserCommandProducer owner, string resourceID, UserCommandProducer commandProducer, UserCommandProducer.UserListCommandAdapter[] subAdapters) {
                this.owner = owner;
                if ((owner == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                this.commandProducer = commandProducer;
                // The short constructor reaches this one with null subAdapters.
                this.initialize(resourceID, subAdapters);
            }
            
            /// <summary>
            /// Returns the shared instance from the owner's map, so the menu and getCommand hand
            /// out the same command object for an ID.
            /// </summary>
            public override com.renvonix.ui.MenuCommand newCommand(string resourceID) {
                com.renvonix.ui.MenuCommand command;
                command = this.owner.getCommandMap().getCommand(resourceID);
                return command;
            }
            
            /// <summary>
            /// resourceID is not consulted: every item of this adapter gets shortcut 0.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override int getShortcut(string resourceID) {
                return 0;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class SendEmailCommandFactory : com.fenvovio.jgl.UnaryFunction {
            /// <summary>
            /// Casts the argument, so anything other than a UserCommandProducer throws
            /// InvalidCastException.
            /// </summary>
            public virtual object execute(object @object) {
                return UserCommandProducer.newSendEmailCommand(((UserCommandProducer)(@object)));
            }
            
            public SendEmailCommandFactory() {
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class PublishRepositoryCommandFactory : com.fenvovio.jgl.UnaryFunction {
            public virtual object execute(object @object) {
                return UserCommandProducer.newPublishRepositoryCommand(((UserCommandProducer)(@object)));
            }
            
            public PublishRepositoryCommandFactory() {
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>GET_USER_INFO, which the principal lists of the sharing, security and publishing pages ask for.</summary>
        public class GetUserInfoCommandFactory : com.fenvovio.jgl.UnaryFunction {
            /// <summary>
            /// Like the other factories, it expects the producer as its argument and makes a new
            /// command bound to it.
            /// </summary>
            public virtual object execute(object @object) {
                return new GetUserInfoCommand((UserCommandProducer)@object);
            }
        }
        
        /// <summary>
        /// Shows the selected user's information page (UserInformationPage), as the contact
        /// search's More Information button does.
        /// </summary>
        public class GetUserInfoCommand : com.renvonix.ui.MenuCommand {
            private UserCommandProducer producer;
            
            /// <summary>
            /// Uses the first selected object, cast to BoundUser, and relies on isAvailable having
            /// confirmed a single user.
            /// </summary>
            public override void execute() {
                new com.renvonix.ui.StandardDialog(null, new UserInformationPage((com.renvonix.admin.BoundUser)this.producer.consumer.getSelectedObjects()[0]), 72).showDialog();
            }
            
            /// <summary>Exactly one selected item (bit 8), and that one a user.</summary>
            public override bool isAvailable() {
                // The && returns before the selection is indexed unless exactly one item is
                // selected, so [0] is within range here.
                return UserCommandProducer.checkRequiredConditions(this.producer, 8) && this.producer.consumer.getSelectedObjects()[0] is com.renvonix.admin.BoundUser;
            }
            
            public GetUserInfoCommand(UserCommandProducer producer) {
                this.producer = producer;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class SendEmailCommand : com.renvonix.ui.MenuCommand {
            private UserCommandProducer producer;
            
            /// <summary>
            /// Gathers the e-mail address of each selected user, resolving an assistant to its
            /// assigned user first. It then opens a message through OSAdapter.sendEmail, even when
            /// some or all users had no usable address.
            /// </summary>
            public override void execute() {
                try {
                    bool isAnyAssistant = false;
                    com.renvonix.email.Email addresses = new com.renvonix.email.Email();
                    com.renvonix.admin.BoundUser currentUser = com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser();
                    System.Text.StringBuilder addressesTextBuilder = new System.Text.StringBuilder();
                    // With no consumer or an empty selection, the loop is skipped and the message
                    // opens with no recipients.
                    if (this.producer.consumer != null && this.producer.consumer.getSelectedObjects().Length > 0) {
                        System.Object[] selectedObjects = this.producer.consumer.getSelectedObjects();
                        System.Text.StringBuilder incompleteUsersTextBuilder = null;
                        for (int i = 0; (i < selectedObjects.Length); i++) {
                            System.Object userOrAssitant = selectedObjects[i];
                            if ((userOrAssitant is com.renvonix.admin.RenvonixAssistant)) {
                                // Replaced by the user assignRenvonixAssistantUser returns; the
                                // flag adds the common assistant address as a copy recipient
                                // below.
                                userOrAssitant = com.renvonix.admin.client.UserStatusContext.getSingleton().assignRenvonixAssistantUser(((com.renvonix.admin.RenvonixAssistant)(userOrAssitant)));
                                isAnyAssistant = true;
                            }
                            if ((userOrAssitant is com.renvonix.admin.BoundUser)) {
                                // The status is fetched with true as its second argument, whereas
                                // the availability checks pass false.
                                com.renvonix.admin.UserProperties userProperties = com.renvonix.admin.client.UserStatusContext.getSingleton().getUserStatus(((com.renvonix.admin.BoundUser)(userOrAssitant)), true).userProperties;
                                com.renvonix.admin.UserProperty email = userProperties.getProperty(com.renvonix.admin.UserPropertyDefinition.PROPERTY_EMAIL);
                                // An address counts only if the property exists and bit 2 of its
                                // attributes is set; otherwise the user is listed as missing an
                                // address.
                                bool validEmailAddress = ((email != null) 
                                            && ((email.attributes 
                                            & 2) 
                                            != 0));
                                if (validEmailAddress) {
                                    addressesTextBuilder.Append(new System.Text.StringBuilder().Append(email.value).Append(';').ToString());
                                    addresses.addRecipient(new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress(email.value)));
                                }
                                else {
                                    if ((incompleteUsersTextBuilder == null)) {
                                        incompleteUsersTextBuilder = new System.Text.StringBuilder();
                                    }
                                    // Names build up as "A, B, ", and the final two characters are
                                    // cut when the warning is shown, which leaves "A, B".
                                    incompleteUsersTextBuilder.Append(new System.Text.StringBuilder().Append(((com.renvonix.admin.BoundUser)(userOrAssitant)).toShortestString()).Append(", ").ToString());
                                }
                            }
                        }
                        if ((incompleteUsersTextBuilder != null)) {
                            // A single warning lists every user without a usable address, and
                            // sending still goes ahead for the rest.
                            com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("ERR_NO_EMAIL_ADDRESS_TEXT_END", (incompleteUsersTextBuilder.ToString(0, ((incompleteUsersTextBuilder.Length - 2))) + "")), com.renvonix.executive.locale.LString.getLocalizedString("ERR_NO_EMAIL_ADDRESS_CAPTION"), 48);
                        }
                    }
                    if (isAnyAssistant) {
                        // Added once, however many assistants were selected.
                        string assistantAddress = com.renvonix.client.ClientContext.getSingleton().getCommonRenvonixAssistantEmailAddress();
                        addresses.addCopyRecipient(new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress(assistantAddress)));
                    }
                    com.renvonix.os.OSAdapter.getSingleton().sendEmail(addresses, true, this.producer.getShell());
                }
                catch (com.renvonix.os.EmailException emailException) {
                    // Error code 1 is passed over silently; any other code shows the exception
                    // message in an error box.
                    if (emailException.errorCode != 1) {
                        string caption = com.renvonix.executive.locale.LString.getLocalizedString("ERROR_SENDING_EMAIL");
                        string errorMessage = com.renvonix.executive.locale.LString.getLocalizedString("SEND_EMAIL_PAGE_EMAIL_ERROR", emailException.getMessage());
                        com.renvonix.ui.FlatMessageBox.show(errorMessage, caption, com.ms.wfc.ui.MessageBox.ICONERROR);
                    }
                }
                catch (System.Exception e) {
                    // Other failures are reported with the first flag true, unlike
                    // checkRequiredConditions, which passes false.
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
                }
            }
            
            public override bool isAvailable() {
                // No rule bits are set, so the command is available whenever the context
                // singletons can be read, even with nothing selected.
                return UserCommandProducer.checkRequiredConditions(this.producer, 0);
            }
            
            public SendEmailCommand(UserCommandProducer producer) {
                this.producer = producer;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class PublishRepositoryCommand : com.renvonix.ui.MenuCommand {
            private UserCommandProducer producer;
            
            public override void execute() {
                try {
                    // A non-empty selection supplies the principals directly and skips the dialog;
                    // otherwise the publishing dialog asks for them. A null result from either
                    // path means nothing is published.
                    PublishingPolicy policy = (producer.consumer != null && producer.consumer.getSelectedObjects().Length != 0) ? producer.getPublishingPolicyForSelectedPrincipals() : producer.getPublishingPolicy();
                    if (policy != null) {
                        // The predicate carries the chosen policy to each folder thumbnail the
                        // page hands it.
                        com.renvonix.repository.ui.SelectRepositoryPage selectRepFolderPage = new com.renvonix.repository.ui.SelectRepositoryPage(producer.getShell(), new PublishRepositoryCommand.PublishToFolderPredicate(this, policy));
                        selectRepFolderPage.showPage();
                    }
                }
                catch (System.Exception publishException) {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(publishException));
                }
            }
            
            /// <summary>
            /// Because bit 1 is in the selection word, a null producer or consumer makes the
            /// command unavailable.
            /// </summary>
            public override bool isAvailable() {
                // 65553 is FAIL_SELF_OFFLINE | FAIL_SELECTED_ASSISTANT | 1: online, no assistant
                // and not the signed-in user in the selection.
                return UserCommandProducer.checkRequiredConditions(this.producer, 65553);
            }
            
            public PublishRepositoryCommand(UserCommandProducer producer) {
                this.producer = producer;
            }
            
            [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IFolderThumbnailPredicate;")]
            [com.ms.vjsharp.cor.JavaFlags(32)]
            [com.ms.vjsharp.cor.InnerAttribute()]
            public class PublishToFolderPredicate : com.renvonix.repository.IFolderThumbnailPredicate {
                private PublishRepositoryCommand owner;
                private PublishingPolicy policy;
                
                public virtual void beginExecution() {
                }
                
                public virtual void endExecution() {
                }
                
                /// <summary>
                /// Builds and runs a separate publish command for each thumbnail with the same
                /// policy. A failure is reported and returns false instead of propagating.
                /// </summary>
                public virtual bool execute(com.renvonix.repository.FolderThumbnail thumbnail) {
                    try {
                        com.renvonix.ui.MenuCommand publishCommand = com.renvonix.ui.BrowserCommandFactory.newPublishByPolicy(this.owner.producer.getShell(), this.policy, thumbnail);
                        publishCommand.execute();
                    }
                    catch (System.Exception publishException) {
                        com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(publishException));
                        return false;
                    }
                    return true;
                }
                
                public PublishToFolderPredicate(PublishRepositoryCommand owner, PublishingPolicy policy) {
                    this.owner = owner;
                    if ((owner == null)) {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                    }
                    this.policy = policy;
                }
                
                [com.ms.vjsharp.cor.JavaFlags(4227077)]
                [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual object MemberwiseClone() {
                    com.ms.vjsharp.lang.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }
                
                [com.ms.vjsharp.cor.JavaFlags(4227073)]
                public override string ToString() {
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
            }
        }
    }
}
