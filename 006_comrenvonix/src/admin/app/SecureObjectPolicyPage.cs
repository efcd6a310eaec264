/*
 * A property page edits the security policy of the items or folder selected in a repository
 * browser: who may access them (permissions) and who is told of changes (notifications).
 * initReference loads the policy from the repository and keeps a copy as the baseline.
 * loadPrincipalList fills the principal list from the policy and caches each principal's masks.
 * The check handlers change the live policy and set the dirty flag. commitChanges then sends it
 * back, marking principals present in the baseline but absent from the edited policy as explicitly
 * removed. Sort predicates and list classes read the page's sort state and caches while the list
 * is rebuilt.
 */
namespace com.renvonix.admin.app
{
    using com.renvonix.repository;
    using com.renvonix.repository.app;
    using com.renvonix.repository.ui;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;

    public partial class SecureObjectPolicyPage : StandardPage, IExtendedObserver, IAdministrationPage
    {
        private const int PRINCIPAL_COLUMN_INDEX = 0;
        private const int SECURITY_COLUMN_INDEX = 1;
        private com.renvonix.repository.app.RepositoryBrowser editor;
        private IRepository repository;
        /// <summary>
        /// Set only when the page edits items; it is null in folder mode. commitChanges and
        /// onPolicyItemCheck use this null check to tell the two modes apart.
        /// </summary>
        private RepositoryReference[] itemReferences;
        /// <summary>
        /// Set only in folder mode, otherwise null. A non-null value makes commitChanges call
        /// setFolderPolicy, and makes add, remove and delete edits reach default child policies.
        /// </summary>
        private string folderReference;
        private StandardPage adminPage;
        /// <summary>
        /// Comes from the Boolean out argument of the policy fetch, or is true for a multi-item
        /// selection. It gates whether the rights list is enabled, whether the Delete-key removal
        /// runs, and whether the advanced page may edit permissions.
        /// </summary>
        private bool admin;
        private UserContext userContext;
        private SecureObjectPolicy policy;
        /// <summary>
        /// Snapshot taken by init and refreshed after each folder save. preparePolicy compares it
        /// with policy to find principals that were removed.
        /// </summary>
        private SecureObjectPolicy originalPolicy;
        private bool isDirty;
        /// <summary>
        /// Set while updateControls ticks rights boxes, so onPolicyItemCheck ignores checks made in
        /// code and treats only user clicks as edits.
        /// </summary>
        private bool isRefreshingPolicy;
        private bool forceClose;
        /// <summary>
        /// Maps each principal to its SecureListItem. It is cleared and rebuilt by every
        /// loadPrincipalList, and it deduplicates principals, because addItemToMap skips keys
        /// already present. NotificationSortPredicate reads it during sorting.
        /// </summary>
        private com.fenvovio.jgl.HashMap principalToListItemMap;
        /// <summary>
        /// Maps each principal to a Pair of Longs, access mask first and notification mask second.
        /// storePolicyPair fills it from the live policy, and getPolicyData and
        /// PermissionSortPredicate read it.
        /// </summary>
        private com.fenvovio.jgl.HashMap principalToPolicyPairMap;
        /// <summary>
        /// These three flags are changed only by AdvancedSecurityResultHandler. commitChanges turns
        /// them into the option bits 1, 2 and 4 for setFolderPolicy.
        /// </summary>
        private bool applyToExistingItems;
        private bool applyRecursive;
        private bool combineChanges;
        /// <summary>
        /// Holds principals shown in the list that have no entry of their own in the policy.
        /// loadPrincipalList re-adds them on each rebuild, whatever the users and teams checkboxes
        /// say, so they do not vanish from view.
        /// </summary>
        private com.fenvovio.jgl.HashSet unlistedPrincipalSet;
        /// <summary>
        /// Maps a RepositoryReference to an Integer object type. In item mode commitChanges reads
        /// it to give each saved copy of the policy its type, and skips references with no entry.
        /// </summary>
        private com.fenvovio.jgl.HashMap referenceToTypeMap;
        /// <summary>
        /// Together with currentSortColumnClicks this is the sort state. sortPrincipals and the
        /// predicates read both during loadPrincipalList, so changing them takes effect only on the
        /// next rebuild.
        /// </summary>
        private int currentSortColumnIndex;
        private int currentSortColumnClicks;
        private com.fenvovio.jgl.BinaryPredicate principalStringSortPredicate;
        private com.fenvovio.jgl.BinaryPredicate permissionSortPredicate;
        private com.fenvovio.jgl.BinaryPredicate notificationSortPredicate;
        private com.fenvovio.jgl.BinaryPredicate sortRightsArray;
        private com.renvonix.ui.FlatGroupBox principalGroup;
        private SecureListView principalList;
        private com.renvonix.ui.FlatButton addRemoveButton;
        private com.renvonix.ui.FlatCheckBox usersCheck;
        private com.renvonix.ui.FlatCheckBox teamsCheck;
        private com.renvonix.ui.FlatGroupBox objectTypeGroup;
        private SecureListView objectTypeList;
        private com.renvonix.ui.FlatGroupBox policyGroup;
        private com.renvonix.ui.FlatCheckedListBox policyList;
        private com.renvonix.ui.FlatRadioButton permissionsRadio;
        private com.renvonix.ui.FlatRadioButton notificationsRadio;
        private com.renvonix.ui.FlatLabel messageLabel;
        private com.ms.wfc.ui.ColumnHeader principalsColumn;
        private com.ms.wfc.ui.ColumnHeader policyColumn;
        private com.renvonix.ui.FlatCheckBox itemDefaultsCheck;
        private com.renvonix.ui.FlatButton advancedButton;

        /// <summary>
        /// The collections and predicates are created before initReference and initForm run,
        /// because both of those reach them through the page. editor must be assigned before
        /// initReference, which reads the selection from it. initReference throws
        /// RepositoryUserException when the item view has focus but nothing is selected, so the
        /// page cannot be built in that state.
        /// </summary>
        public SecureObjectPolicyPage(com.renvonix.repository.app.RepositoryBrowser editor)
        {
            this.principalToListItemMap = new com.fenvovio.jgl.HashMap();
            this.principalToPolicyPairMap = new com.fenvovio.jgl.HashMap();
            this.unlistedPrincipalSet = new com.fenvovio.jgl.HashSet();
            this.referenceToTypeMap = new com.fenvovio.jgl.HashMap();
            // Each predicate holds this page and reads its sort counters and caches each time it
            // is called, not when it is constructed.
            this.principalStringSortPredicate = new PrincipalStringSortPredicate(this);
            this.permissionSortPredicate = new PermissionSortPredicate(this);
            this.notificationSortPredicate = new NotificationSortPredicate(this);
            this.sortRightsArray = new RightsSortPredicate(this);
            this.principalGroup = new com.renvonix.ui.FlatGroupBox();
            this.principalList = new SecureListView(this);
            this.addRemoveButton = new com.renvonix.ui.FlatButton();
            this.usersCheck = new com.renvonix.ui.FlatCheckBox();
            this.teamsCheck = new com.renvonix.ui.FlatCheckBox();
            this.objectTypeGroup = new com.renvonix.ui.FlatGroupBox();
            this.objectTypeList = new SecureListView(this);
            this.policyGroup = new com.renvonix.ui.FlatGroupBox();
            this.policyList = new com.renvonix.ui.FlatCheckedListBox();
            this.permissionsRadio = new com.renvonix.ui.FlatRadioButton();
            this.notificationsRadio = new com.renvonix.ui.FlatRadioButton();
            this.messageLabel = new com.renvonix.ui.FlatLabel();
            this.principalsColumn = new ColumnHeader();
            this.policyColumn = new ColumnHeader();
            this.itemDefaultsCheck = new com.renvonix.ui.FlatCheckBox();
            this.advancedButton = new com.renvonix.ui.FlatButton();
            base.setLocalizationMode(2);
            this.editor = editor;
            this.initReference();
            this.initForm();
            this.setHelpID("Security");
            this.setLayout(0);
        }

        /// <summary>
        /// Observer callback for UserStatusContext, registered in onCreateHandle. It only
        /// re-evaluates the principal icons, and skips even that while the client is offline.
        /// </summary>
        public virtual void update(com.renvonix.utils.ExtendedObservable observable, object @object)
        {
            if (com.renvonix.client.ClientContext.getSingleton().isOnline())
            {
                this.principalList.refreshIcons();
            }
        }

        public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, object @object)
        {
            return true;
        }

        /// <summary>
        /// Folder mode sends one policy with option bits built from the advanced flags. For
        /// example, applyRecursive plus combineChanges gives 1 | 4 = 5. Item mode saves a typed
        /// copy of the policy to each reference. Neither path changes the dirty flag. A
        /// PrincipalsNotFoundException opens the principals page; any other exception is wrapped
        /// and reported. Either way the failure does not propagate to the caller.
        /// </summary>
        public virtual void commitChanges()
        {
            try
            {
                if (this.folderReference != null)
                {
                    int options = 0;
                    if (this.applyRecursive)
                    {
                        options |= 1;
                    }
                    if (this.applyToExistingItems)
                    {
                        options |= 2;
                    }
                    if (this.combineChanges)
                    {
                        options |= 4;
                    }
                    // preparePolicy must run before the save so the explicitly removed principals
                    // travel with the policy. Re-copying the baseline afterwards means the next
                    // commit diffs only against what was just stored.
                    this.preparePolicy(this.originalPolicy, this.policy);
                    this.repository.setFolderPolicy(this.userContext, this.folderReference, this.policy, options);
                    this.originalPolicy = this.copyPolicy(this.policy);
                }
                else
                {
                    for (int i = 0; i < this.itemReferences.Length; i++)
                    {
                        RepositoryReference repositoryReference = this.itemReferences[i];
                        java.lang.Integer secureObjectType = (java.lang.Integer)this.referenceToTypeMap.get(repositoryReference);
                        if (secureObjectType != null)
                        {
                            // copyPolicy is called for each reference, so every item gets its own
                            // policy object carrying that reference's type rather than a shared
                            // instance.
                            this.repository.setItemPolicy(this.userContext, this.itemReferences[i], this.copyPolicy(this.policy, secureObjectType.intValue()));
                        }
                    }
                }
            }
            catch (PrincipalsNotFoundException exception)
            {
                PrincipalsNotFoundPage.showModal(this.editor, exception, false, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_FOLLOWING_PRINCIPALS"));
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable generalException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.report(generalException);
            }
        }

        /// <summary>
        /// Only clears the flag. The policy stays in its edited state until noteChanges or
        /// initReference reloads it from the repository.
        /// </summary>
        public virtual void discardChanges()
        {
            this.setDirty(false);
        }

        public virtual bool hasChanges()
        {
            return this.isDirty;
        }

        public virtual bool isNonRepositoryOwnerAccessible()
        {
            return true;
        }

        /// <summary>
        /// The unlisted set is emptied first so principals kept only for display do not carry over
        /// to a new selection. initReference refetches policy and baseline. The lists are rebuilt
        /// only while an item or folder has focus.
        /// </summary>
        public virtual void noteChanges()
        {
            this.unlistedPrincipalSet.clear();
            this.initReference();
            if ((this.editor.isFocusOnItem()) || (this.editor.isFocusOnFolder()))
            {
                this.loadPrincipalList();
                this.principalList.refreshIcons();
                this.refreshPolicyControls();
            }
        }

        public virtual void setAdminPage(StandardPage adminPage)
        {
            this.adminPage = adminPage;
        }

        public override void dispose()
        {
            // Undoes the registration made in onCreateHandle, so the singleton no longer calls
            // update on a disposed page.
            com.renvonix.admin.client.UserStatusContext.getSingleton().deleteObserver(this);
            base.dispose();
        }

        /// <summary>
        /// Gathers every user, team and role whose access mask is above zero on the policy or any
        /// of its default child policies. Teams and roles share the one result array. Returns an
        /// empty sequence when no policy is loaded.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getPrincipalsWithAccess()
        {
            com.fenvovio.jgl.Array principalsWithAccess = new com.fenvovio.jgl.Array();
            if (this.policy != null)
            {
                this.collectUsers(this.policy, principalsWithAccess, true);
                this.collectTeamsAndRoles(this.policy, principalsWithAccess, principalsWithAccess, true);
            }
            return principalsWithAccess;
        }

        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
            // Registering with a UIThreadBroker once the handle exists lets update run against
            // live controls. The final true is passed through unchanged to addObserver.
            com.renvonix.ui.UIThreadBroker broker = new com.renvonix.ui.UIThreadBroker();
            com.renvonix.admin.client.UserStatusContext.getSingleton().addObserver(this, broker, true);
        }

        public override void onCreateControl()
        {
            base.onCreateControl();
            // Both loads need the created controls: the principal list is filled first because
            // refreshPolicyControls reads its selection.
            this.loadPrincipalList();
            this.refreshPolicyControls();
        }

        /// <summary>
        /// Adds a list item only the first time a principal is seen. storePolicyPair runs before
        /// setSubItem because getPolicyData reads the pair it caches; without it the column would
        /// show the NA string.
        /// </summary>
        private void addItemToMap(object principal)
        {
            if (this.principalToListItemMap.get(principal) == null)
            {
                SecureListItem listItem = new SecureListItem(this, principal);
                this.storePolicyPair(principal);
                listItem.setSubItem(0, this.getPolicyData(principal));
                this.principalToListItemMap.add(principal, listItem);
            }
        }

        /// <summary>
        /// Picks the setter by runtime type: a string is a team, then Role, then BoundUser. Any
        /// other principal, such as Everyone, gets no entry at this level. With applyToChildren the
        /// same masks are applied recursively to every default child policy, at any depth.
        /// </summary>
        private void assignSecurityToPrincipal(SecureObjectPolicy policyIn, object principal, long accessMask, long notificationMask, bool applyToChildren)
        {
            if (principal is string)
            {
                policyIn.setTeamPolicy((string)principal, accessMask, notificationMask);
            }
            else if (principal is Role)
            {
                policyIn.setRolePolicy((Role)principal, accessMask, notificationMask);
            }
            else if (principal is BoundUser)
            {
                policyIn.setUserPolicy((BoundUser)principal, accessMask, notificationMask);
            }
            if (applyToChildren)
            {
                com.fenvovio.jgl.Sequence children = policyIn.getDefaultChildPolicies();
                if (children != null)
                {
                    java.util.Enumeration enumeration = children.elements();
                    while (enumeration.hasMoreElements())
                    {
                        this.assignSecurityToPrincipal((SecureObjectPolicy)enumeration.nextElement(), principal, accessMask, notificationMask, applyToChildren);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the policy and then each default child policy recursively, appending team names
        /// and roles not already present. Callers may pass the same sequence for both. With
        /// checkForAccess false every named principal is taken; with it true only those whose
        /// access mask on that policy is above zero. A principal found on a child but not on the
        /// parent is still collected.
        /// </summary>
        private void collectTeamsAndRoles(SecureObjectPolicy policy, com.fenvovio.jgl.Sequence teams, com.fenvovio.jgl.Sequence roles, bool checkForAccess)
        {
            java.util.Enumeration enumeration = policy.getTeamNames();
            while (enumeration.hasMoreElements())
            {
                string teamName = (string)enumeration.nextElement();
                if (!teams.contains(teamName))
                {
                    if (!checkForAccess)
                    {
                        teams.add(teamName);
                        continue;
                    }
                    if (policy.getTeamAccess(teamName) > 0L)
                    {
                        teams.add(teamName);
                    }
                }
            }
            enumeration = policy.getRoles();
            while (enumeration.hasMoreElements())
            {
                Role role = (Role)enumeration.nextElement();
                if (!roles.contains(role))
                {
                    if (!checkForAccess)
                    {
                        roles.add(role);
                        continue;
                    }
                    if (policy.getRoleAccess(role) > 0L)
                    {
                        roles.add(role);
                    }
                }
            }
            com.fenvovio.jgl.Sequence children = policy.getDefaultChildPolicies();
            if (children != null)
            {
                com.fenvovio.jgl.ForwardIterator it = children.start();
                while (!it.atEnd())
                {
                    SecureObjectPolicy child = (SecureObjectPolicy)it.get();
                    this.collectTeamsAndRoles(child, teams, roles, checkForAccess);
                    it.advance();
                }
            }
        }

        /// <summary>
        /// Mirrors collectTeamsAndRoles for users. The contains check keeps a user found at several
        /// levels of the child tree from being added twice.
        /// </summary>
        private void collectUsers(SecureObjectPolicy policy, com.fenvovio.jgl.Sequence users, bool checkForAccess)
        {
            java.util.Enumeration enumeration = policy.getUsers();
            while (enumeration.hasMoreElements())
            {
                BoundUser user = (BoundUser)enumeration.nextElement();
                if (!users.contains(user))
                {
                    if (!checkForAccess)
                    {
                        users.add(user);
                        continue;
                    }
                    if (policy.getUserAccess(user) > 0L)
                    {
                        users.add(user);
                    }
                }
            }
            com.fenvovio.jgl.Sequence children = policy.getDefaultChildPolicies();
            if (children != null)
            {
                com.fenvovio.jgl.ForwardIterator it = children.start();
                while (!it.atEnd())
                {
                    SecureObjectPolicy child = (SecureObjectPolicy)it.get();
                    this.collectUsers(child, users, checkForAccess);
                    it.advance();
                }
            }
        }

        /// <summary>
        /// Copies the policy with its own type. Child policies go through this overload too, so
        /// each keeps its own secureObjectType.
        /// </summary>
        private SecureObjectPolicy copyPolicy(SecureObjectPolicy oldPolicy)
        {
            return this.copyPolicy(oldPolicy, oldPolicy.secureObjectType);
        }

        /// <summary>
        /// Builds a new policy with the old owner, the given type and the old default user access
        /// mask. It then copies every user, team and role with both masks, and recursively copies
        /// each default child policy. Edits to the copy do not alter the source's entries.
        /// </summary>
        private SecureObjectPolicy copyPolicy(SecureObjectPolicy oldPolicy, int secureObjectType)
        {
            SecureObjectPolicy newPolicy = new SecureObjectPolicy(oldPolicy.owner, secureObjectType, oldPolicy.getDefaultUserAccessMask());
            java.util.Enumeration enumeration = oldPolicy.getUsers();
            while (enumeration.hasMoreElements())
            {
                BoundUser user = (BoundUser)enumeration.nextElement();
                newPolicy.setUserPolicy(user, oldPolicy.getUserAccess(user), oldPolicy.getUserNotification(user));
            }
            enumeration = oldPolicy.getTeamNames();
            while (enumeration.hasMoreElements())
            {
                string teamName = (string)enumeration.nextElement();
                newPolicy.setTeamPolicy(teamName, oldPolicy.getTeamAccess(teamName), oldPolicy.getTeamNotification(teamName));
            }
            enumeration = oldPolicy.getRoles();
            while (enumeration.hasMoreElements())
            {
                Role role = (Role)enumeration.nextElement();
                newPolicy.setRolePolicy(role, oldPolicy.getRoleAccess(role), oldPolicy.getRoleNotification(role));
            }
            if (oldPolicy.getDefaultChildPolicies() != null)
            {
                enumeration = oldPolicy.getDefaultChildPolicies().elements();
                while (enumeration.hasMoreElements())
                {
                    SecureObjectPolicy childPolicy = (SecureObjectPolicy)enumeration.nextElement();
                    newPolicy.setDefaultChildPolicy(this.copyPolicy(childPolicy));
                }
            }
            return newPolicy;
        }

        /// <summary>
        /// Builds a list of notification names in a fixed order: bit 8, 32, 16, 4, 2. The first
        /// name found uses the plain string key and later ones use the _1 key. For example, mask 36
        /// (32 | 4) yields the CHECK_IN string followed by the DELETE_1 string. A null mask gives
        /// the NA string, and a mask with none of these bits gives the NONE string.
        /// </summary>
        private string getNotificationString(java.lang.Long maskObject)
        {
            string notificationString;
            string s;
            if (maskObject == null)
            {
                s = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NA");
            }
            else
            {
                notificationString = "";
                long mask = maskObject.longValue();
                if ((mask & 8L) != 0L)
                {
                    notificationString = notificationString + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADMINISTRA");
                }
                if ((mask & 32L) != 0L)
                {
                    notificationString = (notificationString.Length != 0) ? (notificationString + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CHECK_IN_1")) : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CHECK_IN");
                }
                if ((mask & 16L) != 0L)
                {
                    notificationString = (notificationString.Length != 0) ? (notificationString + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CHECK_OUT_1")) : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CHECK_OUT");
                }
                if ((mask & 4L) != 0L)
                {
                    notificationString = (notificationString.Length != 0) ? (notificationString + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DELETE_1")) : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DELETE");
                }
                if ((mask & 2L) != 0L)
                {
                    notificationString = (notificationString.Length != 0) ? (notificationString + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_WRITE_1")) : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_WRITE");
                }
                s = (notificationString.Length != 0) ? notificationString : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NONE");
            }
            return s;
        }

        /// <summary>
        /// Shows only the highest of bits 8, 4, 2 and 1. For example, mask 7 shows the DELETE
        /// string and mask 1 the READ string. A mask such as 16 that sets none of the four shows
        /// the NONE string, and null shows NA.
        /// </summary>
        private string getPermissionString(java.lang.Long maskObject)
        {
            string permissionString;
            if (maskObject == null)
            {
                permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NA");
            }
            else
            {
                long mask = maskObject.longValue();
                if ((mask & 8L) != 0L)
                {
                    permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADMINISTRA");
                }
                else if ((mask & 4L) != 0L)
                {
                    permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DELETE");
                }
                else if ((mask & 2L) != 0L)
                {
                    permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_WRITE");
                }
                else if ((mask & 1L) != 0L)
                {
                    permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_READ");
                }
                else
                {
                    permissionString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NONE");
                }
            }
            return permissionString;
        }

        /// <summary>
        /// Reads the cached pair rather than the policy, so the text reflects the last
        /// storePolicyPair call. The permissions radio chooses between the access and the
        /// notification mask.
        /// </summary>
        private string getPolicyData(object principal)
        {
            com.fenvovio.jgl.Pair policyPair = (com.fenvovio.jgl.Pair)this.principalToPolicyPairMap.get(principal);
            string s;
            if (policyPair == null)
            {
                s = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NA");
            }
            else
            {
                s = this.permissionsRadio.getChecked() ? this.getPermissionString((java.lang.Long)policyPair.first) : this.getNotificationString((java.lang.Long)policyPair.second);
            }
            return s;
        }

        /// <summary>
        /// Flattens the dialog's result into one sequence in the order roles, team names, users,
        /// for contains checks in onAddRemoveClick.
        /// </summary>
        private com.fenvovio.jgl.Sequence getPrincipals(PublishingPolicy policy)
        {
            com.fenvovio.jgl.Array principals = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumeration = policy.getRoles().elements();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            enumeration = policy.getTeamNames().elements();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            enumeration = policy.getUsers().elements();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            return principals;
        }

        /// <summary>
        /// Returns the targets of all list rows, including Everyone and unlisted principals, in
        /// display order.
        /// </summary>
        private com.fenvovio.jgl.Sequence getPrincipalsFromList()
        {
            com.fenvovio.jgl.Array principals = new com.fenvovio.jgl.Array();
            com.ms.wfc.ui.ListItem[] items = this.principalList.getItems();
            int i = 0;
            while (i < items.Length)
            {
                principals.add(((SecureListItem)items[i]).target);
                i++;
            }
            return principals;
        }

        /// <summary>
        /// Lists only the top-level roles, teams and users of the given policy; default child
        /// policies are not walked.
        /// </summary>
        private com.fenvovio.jgl.Sequence getPrincipals(SecureObjectPolicy policy)
        {
            com.fenvovio.jgl.Array principals = new com.fenvovio.jgl.Array();
            java.util.Enumeration enumeration = policy.getRoles();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            enumeration = policy.getTeamNames();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            enumeration = policy.getUsers();
            while (enumeration.hasMoreElements())
            {
                principals.add(enumeration.nextElement());
            }
            return principals;
        }

        private void init(com.renvonix.repository.app.RepositoryBrowser editor, SecureObjectPolicy policy, IRepository repository, string folderReference, RepositoryReference[] itemReferences, bool admin)
        {
            this.editor = editor;
            this.repository = repository;
            this.folderReference = folderReference;
            this.itemReferences = itemReferences;
            this.policy = policy;
            // A copy, not the same reference, so later edits to policy leave the baseline intact
            // for preparePolicy.
            this.originalPolicy = this.copyPolicy(policy);
            this.admin = admin;
            this.userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
        }

        private void initItemReferences(com.renvonix.repository.app.RepositoryBrowser editor, SecureObjectPolicy policy, IRepository repository, RepositoryReference[] itemReferences, bool admin)
        {
            this.init(editor, policy, repository, null, itemReferences, admin);
        }

        private void initFolderReference(com.renvonix.repository.app.RepositoryBrowser editor, SecureObjectPolicy policy, IRepository repository, string folderReference, bool admin)
        {
            this.init(editor, policy, repository, folderReference, null, admin);
        }

        /// <summary>
        /// Selects the mode from the browser's focus. If neither item nor folder has focus, no
        /// field is changed.
        /// </summary>
        private void initReference()
        {
            if (this.editor.isFocusOnItem())
            {
                IRepository repository = this.editor.getCurrentRepository();
                ItemThumbnail[] itemThumbnails = this.editor.getSelectedItems();
                // An empty selection aborts construction or noteChanges with a user exception.
                if (itemThumbnails.Length == 0)
                {
                    throw new com.renvonix.repository.RepositoryUserException("DLG_RepositoryCommandFactory_1231", true);
                }
                if (itemThumbnails.Length > 1)
                {
                    // Several items are edited through one blank policy. Its owner is the
                    // repository owner, its type is 0x20, its default mask is 0, and the admin
                    // flag is forced true. If no folder is selected or its repository thumbnail is
                    // missing, init is not called and the earlier fields stay in place.
                    RepositoryReference[] itemReferences = new RepositoryReference[itemThumbnails.Length];
                    int i = 0;
                    while (i < itemThumbnails.Length)
                    {
                        itemReferences[i] = itemThumbnails[i].getRepositoryReference();
                        i++;
                    }
                    FolderThumbnail folderThumbnail = this.editor.getSelectedFolder();
                    if (folderThumbnail != null)
                    {
                        RepositoryIdentifier repositoryId = folderThumbnail.getRepositoryIdentifier();
                        DesignRepositoryThumbnail repositoryThumbnail = com.renvonix.repository.client.RepositoryContext.getSingleton().getRepositoryThumbnail(repositoryId);
                        if (repositoryThumbnail != null)
                        {
                            SecureObjectPolicy folderPolicy = new SecureObjectPolicy(repositoryThumbnail.getOwner(), 0x20, 0L);
                            this.initItemReferences(this.editor, folderPolicy, repository, itemReferences, true);
                        }
                    }
                }
                else
                {
                    RepositoryReference itemReference = itemThumbnails[0].getRepositoryReference();
                    com.renvonix.net.Out out3 = new com.renvonix.net.Out();
                    // The Out holder receives a Boolean alongside the policy; it is unboxed and
                    // passed on as the admin flag.
                    SecureObjectPolicy itemPolicy = repository.getItemPolicy(com.renvonix.client.ClientContext.getSingleton().getUserContext(), itemReference, out3);
                    bool impliesRestrict = ((java.lang.Boolean)out3.getArgument()).booleanValue();
                    RepositoryReference[] references = new RepositoryReference[1];
                    references[0] = itemReference;
                    this.initItemReferences(this.editor, itemPolicy, repository, references, impliesRestrict);
                }
            }
            else if (this.editor.isFocusOnFolder())
            {
                IRepository repository = this.editor.getCurrentRepository();
                string folderReference = this.editor.getSelectedFolderReference();
                UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
                com.renvonix.net.Out out4 = new com.renvonix.net.Out();
                SecureObjectPolicy policy = repository.getFolderPolicy(userContext, folderReference, out4);
                bool impliesRestrict = ((java.lang.Boolean)out4.getArgument()).booleanValue();
                this.initFolderReference(this.editor, policy, repository, folderReference, impliesRestrict);
            }
        }

        /// <summary>
        /// Rebuilds the rights checklist for the first selected object type. Rights are sorted by
        /// descending mask bit, and only those with an access description are shown. A selected
        /// type with null rights returns before the message label is set, so the label keeps its
        /// earlier text.
        /// </summary>
        private void loadAccessList()
        {
            this.policyList.removeAll();
            com.ms.wfc.ui.ListItem[] items = this.objectTypeList.getSelectedItems();
            if (items.Length > 0)
            {
                SecureListItem item = (SecureListItem)items[0];
                SecureObjectRights rights = item.rights;
                if (rights == null)
                {
                    return;
                }
                Right[] rightsArray = rights.getRights();
                com.fenvovio.jgl.Array rightsToSortForAccess = new com.fenvovio.jgl.Array(rightsArray);
                com.fenvovio.jgl.algorithms.Sorting.sort(rightsToSortForAccess, this.sortRightsArray);
                com.fenvovio.jgl.ForwardIterator it = rightsToSortForAccess.begin();
                while (it.hasMoreElements())
                {
                    Right right = (Right)it.nextElement();
                    if (right.getAccessDescription() != null)
                    {
                        this.policyList.addItem(new ListObject(right));
                    }
                }
            }
            this.messageLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_HIGHEST_PERMISSION"));
        }

        /// <summary>
        /// As loadAccessList, but for rights with a notification description. It also returns
        /// early when rights is null.
        /// </summary>
        private void loadNotificationList()
        {
            this.policyList.removeAll();
            com.ms.wfc.ui.ListItem[] items = this.objectTypeList.getSelectedItems();
            if (items.Length > 0)
            {
                SecureListItem item = (SecureListItem)items[0];
                SecureObjectRights rights = item.rights;
                if (rights == null)
                {
                    return;
                }
                Right[] rightsArray = rights.getRights();
                com.fenvovio.jgl.Array rightsToSortForNotification = new com.fenvovio.jgl.Array(rightsArray);
                com.fenvovio.jgl.algorithms.Sorting.sort(rightsToSortForNotification, this.sortRightsArray);
                com.fenvovio.jgl.ForwardIterator it = rightsToSortForNotification.begin();
                while (it.hasMoreElements())
                {
                    Right right = (Right)it.nextElement();
                    if (right.getNotificationDescription() != null)
                    {
                        this.policyList.addItem(new ListObject(right));
                    }
                }
            }
            // The label is set even when no object type is selected, so the message changes as
            // soon as the radio does.
            this.messageLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_A_NOTIFICATI_WILL"));
        }

        /// <summary>
        /// Rebuilds the whole principal list from the live policy. The prior selection is
        /// remembered by principal, not by row, so it survives the rebuild. Everyone is always
        /// added first. Teams and roles, and users, are added only when their checkboxes are
        /// ticked; unlisted principals are always added. Any exception is wrapped and reported
        /// instead of thrown.
        /// </summary>
        private void loadPrincipalList()
        {
            bool showTeams = this.teamsCheck.getChecked();
            bool showUsers = this.usersCheck.getChecked();
            try
            {
                object selectedPrincipal = null;
                com.ms.wfc.ui.ListItem[] items = this.principalList.getSelectedItems();
                if ((items != null) && (items.Length > 0))
                {
                    selectedPrincipal = ((SecureListItem)items[0]).target;
                }
                this.principalList.beginUpdate();
                this.principalList.removeAllItems();
                this.principalToListItemMap.clear();
                this.principalToPolicyPairMap.clear();
                com.fenvovio.jgl.Array principalsToAdd = new com.fenvovio.jgl.Array();
                principalsToAdd.add(new com.renvonix.admin.ui.Everyone());
                if (showTeams)
                {
                    this.collectTeamsAndRoles(this.policy, principalsToAdd, principalsToAdd, false);
                }
                if (showUsers)
                {
                    this.collectUsers(this.policy, principalsToAdd, false);
                }
                java.util.Enumeration enumeration = this.unlistedPrincipalSet.elements();
                while (enumeration.hasMoreElements())
                {
                    principalsToAdd.add(enumeration.nextElement());
                }
                enumeration = principalsToAdd.elements();
                while (enumeration.hasMoreElements())
                {
                    // Items and pairs must exist before sorting, because PermissionSortPredicate
                    // and NotificationSortPredicate look them up by principal.
                    this.addItemToMap(enumeration.nextElement());
                }
                this.sortPrincipals(principalsToAdd);
                enumeration = principalsToAdd.elements();
                while (enumeration.hasMoreElements())
                {
                    SecureListItem item = (SecureListItem)this.principalToListItemMap.get(enumeration.nextElement());
                    if (item != null)
                    {
                        this.principalList.addItem(item);
                    }
                }
                if (selectedPrincipal != null)
                {
                    // If the remembered principal is gone, for example after a checkbox hid it,
                    // nothing is selected here and the fallback below picks the first row.
                    this.principalList.setSelected(selectedPrincipal);
                }
                com.ms.wfc.ui.ListItem[] selectedItems = this.principalList.getSelectedItems();
                if (((selectedItems == null) || (selectedItems.Length == 0)) && (this.principalList.getItems().Length > 0))
                {
                    this.principalList.getItems()[0].setSelected(true);
                }
                this.principalList.endUpdate();
            }
            catch (System.Exception exception)
            {
                java.lang.Throwable generalException = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                ApplicationContext.report(generalException);
            }
        }

        /// <summary>
        /// Hands the current list to the publishing dialog as a PublishingPolicy. Only BoundUser,
        /// Role and string rows are copied, so Everyone is not passed in. The policy owner is
        /// marked as not removable. Nothing changes unless the dialog returns 1.
        /// </summary>
        private void onAddRemoveClick(object @object, Event @event)
        {
            BoundUser owner = com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser();
            PublishingPolicy policy = new PublishingPolicy(owner);
            foreach (com.ms.wfc.ui.ListItem listItem in this.principalList.getItems())
            {
                object item = ((SecureListItem)listItem).target;
                if (item is BoundUser)
                {
                    policy.addUser((BoundUser)item);
                }
                else if (item is Role)
                {
                    policy.addRole((Role)item);
                }
                else if (item is string)
                {
                    policy.addTeamName((string)item);
                }
            }
            com.renvonix.app.ClientShell shell = (com.renvonix.app.ClientShell)this.editor.getCommandShell();
            string[] commandNames = new string[] { "GET_USER_INFO" };
            UserCommandBinder binder = new UserCommandBinder(shell, commandNames);
            com.renvonix.admin.ui.PublishingDialog dialog = new com.renvonix.admin.ui.PublishingDialog(editor, policy, com.renvonix.executive.locale.LString.getLocalizedString("Add_Remove_Principals"), binder, 3, com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_111"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_112"), false, true);
            dialog.setBaseHelpID("Add_Remove_Principals");
            dialog.addCannotRemove(this.policy.owner);
            if (dialog.showPageModal() == 1)
            {
                com.fenvovio.jgl.Sequence principalsToSave = this.getPrincipals(dialog.getPublishingPolicy());
                com.fenvovio.jgl.Sequence currentPrincipals = this.getPrincipalsFromList();
                // Everyone is added back so the removal loop below never treats it as removed.
                principalsToSave.add(new com.renvonix.admin.ui.Everyone());
                java.util.Enumeration elements = this.unlistedPrincipalSet.elements();
                // Principals kept only for display and dropped in the dialog leave the unlisted
                // set, or loadPrincipalList would show them again.
                while (elements.hasMoreElements())
                {
                    object principal = elements.nextElement();
                    if (!principalsToSave.contains(principal))
                    {
                        this.unlistedPrincipalSet.remove(principal);
                    }
                }
                elements = principalsToSave.elements();
                while (elements.hasMoreElements())
                {
                    object principal = elements.nextElement();
                    if (!currentPrincipals.contains(principal))
                    {
                        // A newly added principal starts with access mask 1, which
                        // getPermissionString shows as the READ string, and no notifications.
                        // Child policies get it only in folder mode with the item-defaults box
                        // ticked.
                        this.assignSecurityToPrincipal(this.policy, principal, 1L, 0L, (this.folderReference != null) && (this.itemDefaultsCheck.getChecked()));
                    }
                }
                elements = currentPrincipals.elements();
                while (elements.hasMoreElements())
                {
                    object principal = elements.nextElement();
                    if (!principalsToSave.contains(principal))
                    {
                        // A dropped principal is zeroed on the policy and, in folder mode, on
                        // every default child as well.
                        this.assignSecurityToPrincipal(this.policy, principal, 0L, 0L, this.folderReference != null);
                    }
                }
                this.loadPrincipalList();
                this.setDirty(true);
            }
        }

        /// <summary>
        /// The mediator works on a copy, so closing the dialog without OK leaves this.policy and
        /// the flags unchanged. Permissions are editable there only for admins while the
        /// item-defaults box is unticked. AdvancedSecurityResultHandler applies the result.
        /// </summary>
        private void onAdvancedClick(object source, Event e)
        {
            com.renvonix.repository.app.AdvancedSecurityMediator mediator = new com.renvonix.repository.app.AdvancedSecurityMediator();
            mediator.setSecureObjectPolicy(this.copyPolicy(this.policy));
            mediator.setApplyToExistingItems(this.applyToExistingItems);
            mediator.setApplyRecursively(this.applyRecursive);
            mediator.setCombineChanges(this.combineChanges);
            mediator.setIsAdmin(this.admin);
            mediator.setPermissionRadioCheckState(this.permissionsRadio.getChecked());
            mediator.setNotificationRadioCheckState(this.notificationsRadio.getChecked());
            mediator.setCanEditPermissions(!this.itemDefaultsCheck.getChecked() && this.admin);
            mediator.setPrincipals(this.getPrincipalsFromList());
            com.ms.wfc.ui.ListItem[] items = this.principalList.getSelectedItems();
            mediator.setSelectedPrincipal(((items != null) && (items.Length > 0)) ? ((SecureListItem)items[0]).target : null);
            com.renvonix.repository.app.AdvancedSecurityPage page = new com.renvonix.repository.app.AdvancedSecurityPage(mediator);
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.editor, page, 3);
            dialog.showDialog(this.editor, new AdvancedSecurityResultHandler(this, mediator));
        }

        /// <summary>
        /// Clicking the same column again advances its click count; a new column restarts at 0. The
        /// count drives a three-state cycle on column 0 and a two-state cycle on column 1 in
        /// sortPrincipals.
        /// </summary>
        private void onColumnClick(object sender, ColumnClickEvent @event)
        {
            if (this.currentSortColumnIndex == @event.column)
            {
                this.currentSortColumnClicks++;
            }
            else
            {
                this.currentSortColumnClicks = 0;
            }
            this.currentSortColumnIndex = @event.column;
            this.loadPrincipalList();
        }

        /// <summary>
        /// Acts only when the box becomes ticked in folder mode. A null event, as sent by
        /// onPolicyItemCheck, skips the confirmation; otherwise the message box must return 6. Then
        /// every default child policy receives the folder's default mask and each user, team and
        /// role entry, and unlisted principals are zeroed on the child. Unticking the box on
        /// refusal fires this handler again, and the unticked state makes it return at once.
        /// </summary>
        private void onItemDefaultsCheckChanged(object source, Event @event)
        {
            if ((this.folderReference != null) && (this.itemDefaultsCheck.getChecked()))
            {
                if ((@event == null) || (com.renvonix.ui.FlatMessageBox.show(this, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OVERWRITE_EXISTING_ITEM"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_STRING"), 4 | 0x20)) == 6)
                {
                    // Runs first so principals that are only listed, not in the policy, are in the
                    // set zeroed below.
                    this.updateUnlistedPrincipals();
                    com.fenvovio.jgl.Sequence defaultChildren = this.policy.getDefaultChildPolicies();
                    java.util.Enumeration enumeration = (defaultChildren != null) ? defaultChildren.elements() : new com.fenvovio.jgl.Array().elements();
                    while (enumeration.hasMoreElements())
                    {
                        SecureObjectPolicy childPolicy = (SecureObjectPolicy)enumeration.nextElement();
                        childPolicy.setDefaultUserAccessMask(this.policy.getDefaultUserAccessMask());
                        java.util.Enumeration users = this.policy.getUsers();
                        while (users.hasMoreElements())
                        {
                            BoundUser user = (BoundUser)users.nextElement();
                            childPolicy.setUserPolicy(user, this.policy.getUserAccess(user), this.policy.getUserNotification(user));
                        }
                        users = this.policy.getTeamNames();
                        while (users.hasMoreElements())
                        {
                            string teamName = (string)users.nextElement();
                            childPolicy.setTeamPolicy(teamName, this.policy.getTeamAccess(teamName), this.policy.getTeamNotification(teamName));
                        }
                        users = this.policy.getRoles();
                        while (users.hasMoreElements())
                        {
                            Role role = (Role)users.nextElement();
                            childPolicy.setRolePolicy(role, this.policy.getRoleAccess(role), this.policy.getRoleNotification(role));
                        }
                        users = this.unlistedPrincipalSet.elements();
                        while (users.hasMoreElements())
                        {
                            // assignSecurityToPrincipal ignores principal types other than team,
                            // role and user, so an unlisted Everyone changes nothing here.
                            this.assignSecurityToPrincipal(childPolicy, users.nextElement(), 0L, 0L, false);
                        }
                    }
                    this.setDirty(true);
                }
                else
                {
                    this.itemDefaultsCheck.setChecked(false);
                }
            }
        }

        /// <summary>
        /// Drops the highlighted row when focus leaves the checklist, so no row stays marked while
        /// another control is in use.
        /// </summary>
        private void onListLeave(object source, Event e)
        {
            com.ms.wfc.ui.CheckedListBox listBox = (com.ms.wfc.ui.CheckedListBox)source;
            listBox.setSelectedIndex(-1);
        }

        /// <summary>
        /// Applies one ticked or unticked right to each selected principal. In permission mode,
        /// ticking sets the mask to the policy's implied rights for that bit, and unticking uses
        /// the same value minus the bit. If getImpliedAccessRights(4) returned 7, ticking stores 7
        /// and unticking stores 3. In notification mode only that bit is set or cleared. The cached
        /// pair and column text are refreshed per principal. The change is then spread to unlisted
        /// principals or child defaults.
        /// </summary>
        private void onPolicyItemCheck(object sender, ItemCheckEvent @event)
        {
            bool isAccess;
            if (!this.isRefreshingPolicy)
            {
                SecureObjectPolicy policyToModify = this.policy;
                isAccess = this.permissionsRadio.getChecked();
                ListObject listObject = (ListObject)this.policyList.getSelectedItem();
                Right right = (Right)listObject.target;
                bool on = @event.newValue == 1;
                foreach (com.ms.wfc.ui.ListItem listItem in this.principalList.getSelectedItems())
                {
                    SecureListItem item = (SecureListItem)listItem;
                    object principal = item.target;
                    if (principal is string)
                    {
                        string teamName = (string)principal;
                        long accessMask = policyToModify.getTeamAccess(teamName);
                        long notificationMask = policyToModify.getTeamNotification(teamName);
                        if (isAccess)
                        {
                            if (on)
                            {
                                accessMask = this.policy.getImpliedAccessRights(right.getMaskBit());
                            }
                            else if (!on)
                            {
                                accessMask = this.policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();
                            }
                        }
                        if (!isAccess)
                        {
                            if (on)
                            {
                                notificationMask |= right.getMaskBit();
                            }
                            else if (!on)
                            {
                                // XOR with -1 is the bitwise complement, so this clears one bit.
                                // For example, mask 22 with bit 4 becomes 18.
                                notificationMask &= right.getMaskBit() ^ -1L;
                            }
                        }
                        policyToModify.setTeamPolicy(teamName, accessMask, notificationMask);
                        this.setDirty(true);
                    }
                    else if (principal is Role)
                    {
                        Role role = (Role)principal;
                        long accessMask = policyToModify.getRoleAccess(role);
                        long notificationMask = policyToModify.getRoleNotification(role);
                        if (isAccess)
                        {
                            if (on)
                            {
                                accessMask = this.policy.getImpliedAccessRights(right.getMaskBit());
                            }
                            else if (!on)
                            {
                                accessMask = this.policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();
                            }
                        }
                        if (!isAccess)
                        {
                            if (on)
                            {
                                notificationMask |= right.getMaskBit();
                            }
                            else if (!on)
                            {
                                notificationMask &= right.getMaskBit() ^ -1L;
                            }
                        }
                        policyToModify.setRolePolicy(role, accessMask, notificationMask);
                        this.setDirty(true);
                    }
                    else if (principal is BoundUser)
                    {
                        BoundUser user = (BoundUser)principal;
                        if (user.Equals(this.policy.owner) && isAccess)
                        {
                            // The owner's permissions cannot be changed here: forcing newValue to
                            // 1 keeps the box ticked and the policy is not touched.
                            @event.newValue = 1;
                        }
                        else
                        {
                            long accessMask = policyToModify.getUserAccess(user);
                            long notificationMask = policyToModify.getUserNotification(user);
                            if (isAccess)
                            {
                                if (on)
                                {
                                    accessMask = this.policy.getImpliedAccessRights(right.getMaskBit());
                                }
                                else if (!on)
                                {
                                    accessMask = this.policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();
                                }
                            }
                            if (!isAccess)
                            {
                                if (on)
                                {
                                    notificationMask |= right.getMaskBit();
                                }
                                else if (!on)
                                {
                                    notificationMask &= right.getMaskBit() ^ -1L;
                                }
                            }
                            policyToModify.setUserPolicy(user, accessMask, notificationMask);
                            this.setDirty(true);
                        }
                    }
                    else if (!isAccess)
                    {
                        // Everyone has no notification entry, so in notification mode the tick is
                        // reverted to unticked.
                        @event.newValue = 0;
                    }
                    else
                    {
                        // Everyone in permission mode edits the policy's default user access mask,
                        // the value storePolicyPair caches for it.
                        long mask = policyToModify.getDefaultUserAccessMask();
                        if (on)
                        {
                            mask = this.policy.getImpliedAccessRights(right.getMaskBit());
                        }
                        else if (!on)
                        {
                            mask = this.policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();
                        }
                        policyToModify.setDefaultUserAccessMask(mask);
                        this.setDirty(true);
                    }
                    this.storePolicyPair(principal);
                    item.setSubItem(0, this.getPolicyData(principal));
                }
                // Item mode only records list-only principals. Folder mode calls the item-defaults
                // handler with a null event, so when that box is ticked the change is copied to
                // child policies without asking.
                if (this.itemReferences != null)
                {
                    this.updateUnlistedPrincipals();
                }
                else
                {
                    this.onItemDefaultsCheckChanged(null, null);
                }
                this.updateControls();
            }
        }

        /// <summary>
        /// The column text depends on the radio, so the list is rebuilt first. Sorting is reset to
        /// column 0 with no clicks, the shared principal order. Note that this reset comes after
        /// the rebuild, so it applies from the next load.
        /// </summary>
        private void onPolicyRadioCheck(object sender, Event @event)
        {
            this.loadPrincipalList();
            this.policyColumn.setText(this.permissionsRadio.getChecked() ? com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PERMISSION") : com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ACTION"));
            this.currentSortColumnClicks = 0;
            this.currentSortColumnIndex = 0;
            this.refreshPolicyControls();
        }

        private void onPrincipalSelectionChanged(object source, Event @event)
        {
            this.refreshPolicyControls();
        }

        /// <summary>
        /// Showing or hiding users or teams only changes which rows the rebuild includes.
        /// updateControls then re-syncs the checkboxes with the new selection.
        /// </summary>
        private void onPrincipalCheckChanged(object sender, Event @event)
        {
            this.loadPrincipalList();
            this.updateControls();
        }

        /// <summary>
        /// Key code 0x2e removes the selected principal when the page is in admin mode. The owner
        /// and Everyone are never removed. The principal's masks are zeroed on the policy and on
        /// every child. Its row, cached pair and unlisted entry are dropped without a full rebuild.
        /// </summary>
        private void onPrincipalListKeyDown(object sender, KeyEvent @event)
        {
            int keyCode = @event.getKeyCode();
            if (keyCode == 0x2e)
            {
                if (this.admin)
                {
                    com.ms.wfc.ui.ListItem[] items = this.principalList.getSelectedItems();
                    if ((items != null) && (items.Length > 0))
                    {
                        object target = ((SecureListItem)items[0]).target;
                        if (((this.policy != null) && !target.Equals(this.policy.owner)) && !(target is com.renvonix.admin.ui.Everyone))
                        {
                            this.assignSecurityToPrincipal(this.policy, target, 0L, 0L, true);
                            this.unlistedPrincipalSet.remove(target);
                            this.principalToPolicyPairMap.remove(target);
                            SecureListItem item = (SecureListItem)this.principalToListItemMap.get(target);
                            if (item != null)
                            {
                                item.remove();
                                this.principalToListItemMap.remove(target);
                            }
                            this.setDirty(true);
                        }
                    }
                }
            }
        }

        private void onSingleClick(object source, Event @event)
        {
            this.sendMessage(0x203, 0, 0);
        }

        /// <summary>
        /// Records, for each of teams, roles and users, the names in the baseline but no longer in
        /// the new policy as explicitly removed. For example, original teams {A, B} and new teams
        /// {B, C} record only A. The earlier record is cleared first so repeated commits do not
        /// accumulate. Child policies are paired by secureObjectType and processed recursively.
        /// </summary>
        private void preparePolicy(SecureObjectPolicy originalPolicy, SecureObjectPolicy newPolicy)
        {
            newPolicy.clearExplictlyRemovedPrincipals();
            com.fenvovio.jgl.HashSet teamsToStore = new com.fenvovio.jgl.HashSet();
            java.util.Enumeration enumeration = originalPolicy.getTeamNames();
            while (enumeration.hasMoreElements())
            {
                string teamName = (string)enumeration.nextElement();
                teamsToStore.put(teamName);
            }
            com.fenvovio.jgl.HashSet rolesToStore = new com.fenvovio.jgl.HashSet();
            enumeration = originalPolicy.getRoles();
            while (enumeration.hasMoreElements())
            {
                Role role = (Role)enumeration.nextElement();
                rolesToStore.put(role);
            }
            com.fenvovio.jgl.HashSet usersToStore = new com.fenvovio.jgl.HashSet();
            enumeration = originalPolicy.getUsers();
            while (enumeration.hasMoreElements())
            {
                BoundUser user = (BoundUser)enumeration.nextElement();
                usersToStore.put(user);
            }
            enumeration = newPolicy.getTeamNames();
            while (enumeration.hasMoreElements())
            {
                teamsToStore.remove(enumeration.nextElement());
            }
            enumeration = newPolicy.getRoles();
            while (enumeration.hasMoreElements())
            {
                Role role = (Role)enumeration.nextElement();
                rolesToStore.remove(role);
            }
            enumeration = newPolicy.getUsers();
            while (enumeration.hasMoreElements())
            {
                BoundUser user = (BoundUser)enumeration.nextElement();
                usersToStore.remove(user);
            }
            enumeration = teamsToStore.elements();
            while (enumeration.hasMoreElements())
            {
                string teamName = (string)enumeration.nextElement();
                newPolicy.addExplicitlyRemovedTeam(teamName);
            }
            enumeration = rolesToStore.elements();
            while (enumeration.hasMoreElements())
            {
                Role role = (Role)enumeration.nextElement();
                newPolicy.addExplicitlyRemovedRole(role);
            }
            enumeration = usersToStore.elements();
            while (enumeration.hasMoreElements())
            {
                BoundUser user = (BoundUser)enumeration.nextElement();
                newPolicy.addExplicitlyRemovedUser(user);
            }
            com.fenvovio.jgl.Sequence childPolicies = newPolicy.getDefaultChildPolicies();
            if (childPolicies != null)
            {
                java.util.Enumeration childEnumeration = childPolicies.elements();
                while (childEnumeration.hasMoreElements())
                {
                    SecureObjectPolicy newChildPolicy = (SecureObjectPolicy)childEnumeration.nextElement();
                    SecureObjectPolicy originalChildPolicy = originalPolicy.getDefaultChildPolicy(newChildPolicy.secureObjectType);
                    this.preparePolicy(originalChildPolicy, newChildPolicy);
                }
            }
        }

        /// <summary>
        /// Refills the rights list for the active radio, then syncs its checkboxes with the
        /// selected principal.
        /// </summary>
        private void refreshPolicyControls()
        {
            if (this.permissionsRadio.getChecked())
            {
                this.loadAccessList();
            }
            else
            {
                this.loadNotificationList();
            }
            this.updateControls();
        }

        /// <summary>
        /// Lets a hosting AdministrationPage run checkOk after every change of the flag; other
        /// hosts are not notified.
        /// </summary>
        private void setDirty(bool isDirty)
        {
            this.isDirty = isDirty;
            if (this.adminPage is AdministrationPage)
            {
                ((AdministrationPage)this.adminPage).checkOk();
            }
        }

        /// <summary>
        /// Column 0 cycles by clicks % 3: 0 uses the shared principal predicate, 1 sorts names
        /// ascending and 2 sorts them descending. For example, four clicks on column 0 give 4 % 3 =
        /// 1, ascending. Column 1 sorts by the cached access mask or by the notification text,
        /// depending on the radio. Any other index leaves the order as collected. The sequence is
        /// sorted in place and also returned.
        /// </summary>
        private com.fenvovio.jgl.Sequence sortPrincipals(com.fenvovio.jgl.Sequence principals)
        {
            switch (this.currentSortColumnIndex)
            {
                case 0:
                    if ((this.currentSortColumnClicks % 3) == 0)
                    {
                        com.fenvovio.jgl.algorithms.Sorting.sort(principals, com.renvonix.repository.ui.IAdministrationPage.principalSortPredicate);
                    }
                    else
                    {
                        com.fenvovio.jgl.algorithms.Sorting.sort(principals, this.principalStringSortPredicate);
                    }
                    break;

                case 1:
                    if (!this.permissionsRadio.getChecked())
                    {
                        com.fenvovio.jgl.algorithms.Sorting.sort(principals, this.notificationSortPredicate);
                    }
                    else
                    {
                        com.fenvovio.jgl.algorithms.Sorting.sort(principals, this.permissionSortPredicate);
                    }
                    break;
            }
            return principals;
        }

        /// <summary>
        /// Caches the principal's masks as a Pair of Longs. Principals that are not teams, roles or
        /// users get the default user access mask and a notification mask of 0. Nothing is stored
        /// while no policy is loaded, and getPolicyData then shows NA.
        /// </summary>
        private void storePolicyPair(object principal)
        {
            if (this.policy != null)
            {
                long accessMask = 0L;
                long notificationMask = 0L;
                if (principal is string)
                {
                    accessMask = this.policy.getTeamAccess((string)principal);
                    notificationMask = this.policy.getTeamNotification((string)principal);
                }
                else if (principal is Role)
                {
                    accessMask = this.policy.getRoleAccess((Role)principal);
                    notificationMask = this.policy.getRoleNotification((Role)principal);
                }
                else if (principal is BoundUser)
                {
                    accessMask = this.policy.getUserAccess((BoundUser)principal);
                    notificationMask = this.policy.getUserNotification((BoundUser)principal);
                }
                else
                {
                    accessMask = this.policy.getDefaultUserAccessMask();
                }
                this.principalToPolicyPairMap.put(principal, new com.fenvovio.jgl.Pair(new java.lang.Long(accessMask), new java.lang.Long(notificationMask)));
            }
        }

        /// <summary>
        /// The checklist is enabled only with a principal and an object type selected, and only for
        /// admins. Without both selections every box is cleared. Otherwise each right is ticked
        /// when the selected principal's mask has its bit. Everyone uses the default mask in
        /// permission mode and stays unticked in notification mode. The finally block clears
        /// isRefreshingPolicy even if a lookup throws.
        /// </summary>
        private void updateControls()
        {
            bool principleAndTypeSelected = (this.principalList.getSelectedItems().Length > 0) && (this.objectTypeList.getSelectedItems().Length > 0);
            this.policyList.setEnabled(principleAndTypeSelected && this.admin);
            if (!principleAndTypeSelected)
            {
                object[] items = this.policyList.getItems();
                int i = 0;
                while (i < items.Length)
                {
                    this.policyList.setItemChecked(i, false);
                    i++;
                }
            }
            else
            {
                SecureObjectPolicy localPolicy = this.policy;
                this.isRefreshingPolicy = true;
                try
                {
                    object[] items = this.policyList.getItems();
                    int i = 0;
                    while (i < items.Length)
                    {
                        ListObject o = (ListObject)items[i];
                        Right right = (Right)o.target;
                        bool check = false;
                        foreach (SecureListItem target in this.principalList.getSelectedItems())
                        {
                            if (target.target is string)
                            {
                                string name = (string)target.target;
                                long mask = this.permissionsRadio.getChecked() ? localPolicy.getTeamAccess(name) : localPolicy.getTeamNotification(name);
                                check = (mask & right.getMaskBit()) != 0L;
                                continue;
                            }
                            if (target.target is Role)
                            {
                                Role targetRole = (Role)target.target;
                                long mask2 = this.permissionsRadio.getChecked() ? localPolicy.getRoleAccess(targetRole) : localPolicy.getRoleNotification(targetRole);
                                check = (mask2 & right.getMaskBit()) != 0L;
                                continue;
                            }
                            if (target.target is BoundUser)
                            {
                                BoundUser user = (BoundUser)target.target;
                                long mask = this.permissionsRadio.getChecked() ? localPolicy.getUserAccess(user) : localPolicy.getUserNotification(user);
                                check = (mask & right.getMaskBit()) != 0L;
                                continue;
                            }
                            if (this.permissionsRadio.getChecked())
                            {
                                long mask = localPolicy.getDefaultUserAccessMask();
                                check = (mask & right.getMaskBit()) != 0L;
                            }
                        }
                        this.policyList.setItemChecked(i, check);
                        i++;
                    }
                }
                finally
                {
                    this.isRefreshingPolicy = false;
                }
            }
        }

        /// <summary>
        /// Adds every listed principal lacking a top-level entry in the policy to the unlisted set,
        /// so the next rebuild still shows it. Principals already in the set are added again
        /// without error.
        /// </summary>
        private void updateUnlistedPrincipals()
        {
            java.util.Enumeration enumeration = this.getPrincipalsFromList().elements();
            com.fenvovio.jgl.Sequence existingPrincipals = this.getPrincipals(this.policy);
            while (enumeration.hasMoreElements())
            {
                object item = enumeration.nextElement();
                if (!existingPrincipals.contains(item))
                {
                    this.unlistedPrincipalSet.add(item);
                }
            }
        }

        /// <summary>
        /// Lays out the page and wires the event handlers. Users and teams are shown and the
        /// permissions radio is ticked at start, so the first load lists all principals with their
        /// permissions.
        /// </summary>
        private void initForm()
        {
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Security"));
            this.setClientSize(new Point(0x1d2, 0x169));
            this.principalGroup.setControlID("principalGroup");
            this.principalGroup.setLocation(new Point(8, 8));
            this.principalGroup.setSize(new Point(0x11f, 0x11d));
            this.principalGroup.setTabIndex(0);
            this.principalGroup.setTabStop(false);
            this.principalGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_90"));
            this.messageLabel.setControlID("messageLabel");
            this.messageLabel.setLocation(new Point(8, 0x10));
            this.messageLabel.setSize(new Point(0x10f, 0x1f));
            this.messageLabel.setTabIndex(0);
            this.messageLabel.setTabStop(false);
            this.messageLabel.setText("");
            this.principalsColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PRINCIPAL"));
            this.principalsColumn.setWidth(0x87);
            this.policyColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PERMISSION"));
            this.policyColumn.setWidth(0x87);
            this.principalList.setLocation(new Point(8, 50));
            this.principalList.setSize(new Point(270, 0xb2));
            this.principalList.setTabIndex(1);
            this.principalList.setHideSelection(false);
            this.principalList.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getListboxBackgroundColor());
            // Single selection means updateControls and onPolicyItemCheck work on one principal at
            // a time.
            this.principalList.setMultiSelect(false);
            // Overrides the sorting set in the SecureListView constructor, so rows keep the order
            // sortPrincipals produced.
            this.principalList.setSorting(0);
            this.principalList.setSmallImageList(com.renvonix.admin.ui.SecurityIconsHelper.getImageList());
            this.principalList.setView(1);
            this.principalList.setHeaderStyle(2);
            ColumnHeader[] columns = new ColumnHeader[2];
            columns[0] = this.principalsColumn;
            columns[1] = this.policyColumn;
            this.principalList.setColumns(columns);
            // This handler goes through SecureListView's own single-slot hook, not the control's
            // event, so a later call would replace it.
            this.principalList.addOnSelectionChanged(new EventHandler(this, "onPrincipalSelectionChanged"));
            this.principalList.addOnColumnClick(new ColumnClickEventHandler(this, "onColumnClick"));
            this.principalList.addOnKeyDown(new KeyEventHandler(this, "onPrincipalListKeyDown"));
            this.addRemoveButton.setControlID("addRemoveButton");
            this.addRemoveButton.setLocation(new Point(0xc6, 0xec));
            this.addRemoveButton.setSize(new Point(80, 0x17));
            this.addRemoveButton.setTabStop(true);
            this.addRemoveButton.setTabIndex(4);
            this.addRemoveButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADDREMOVE"));
            this.addRemoveButton.addOnClick(new EventHandler(this, "onAddRemoveClick"));
            this.usersCheck.setControlID("usersCheck");
            this.usersCheck.setLocation(new Point(8, 0xe9));
            this.usersCheck.setSize(new Point(0x84, 0x17));
            this.usersCheck.setTabIndex(2);
            this.usersCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SHOW_USERS"));
            this.usersCheck.setChecked(true);
            this.usersCheck.addOnCheckedChanged(new EventHandler(this, "onPrincipalCheckChanged"));
            this.teamsCheck.setControlID("teamsCheck");
            this.teamsCheck.setLocation(new Point(8, 0x100));
            this.teamsCheck.setSize(new Point(0xa2, 0x17));
            this.teamsCheck.setTabIndex(3);
            this.teamsCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SHOW_TEAMS_AND"));
            this.teamsCheck.setChecked(true);
            this.teamsCheck.addOnCheckedChanged(new EventHandler(this, "onPrincipalCheckChanged"));
            this.objectTypeGroup.setControlID("objectTypeGroup");
            this.objectTypeGroup.setLocation(new Point(0x12f, 8));
            this.objectTypeGroup.setSize(new Point(0x99, 0x74));
            this.objectTypeGroup.setTabIndex(1);
            this.objectTypeGroup.setTabStop(false);
            this.objectTypeList.setLocation(new Point(8, 0x12));
            this.objectTypeList.setSize(new Point(0x89, 0x56));
            this.objectTypeList.setTabIndex(0);
            this.objectTypeList.setImageList(com.renvonix.admin.ui.SecurityIconsHelper.getImageList());
            this.policyGroup.setControlID("policyGroup");
            this.policyGroup.setLocation(new Point(0x12f, 0x84));
            this.policyGroup.setSize(new Point(0x99, 0xa1));
            this.policyGroup.setTabIndex(2);
            this.policyGroup.setTabStop(false);
            this.policyGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_98"));
            this.permissionsRadio.setControlID("permissionsRadio");
            this.permissionsRadio.setLocation(new Point(8, 0x10));
            this.permissionsRadio.setSize(new Point(0x5b, 20));
            this.permissionsRadio.setTabIndex(0);
            this.permissionsRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_94"));
            this.permissionsRadio.setChecked(true);
            // Both radios share one handler, so a switch in either direction rebuilds the list and
            // the rights.
            this.permissionsRadio.addOnCheckedChanged(new EventHandler(this, "onPolicyRadioCheck"));
            this.notificationsRadio.setControlID("notificationsRadio");
            this.notificationsRadio.setLocation(new Point(8, 40));
            this.notificationsRadio.setSize(new Point(100, 20));
            this.notificationsRadio.setTabIndex(1);
            this.notificationsRadio.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_95"));
            this.notificationsRadio.addOnCheckedChanged(new EventHandler(this, "onPolicyRadioCheck"));
            this.policyList.setControlID("policyList");
            this.policyList.setLocation(new Point(8, 0x40));
            this.policyList.setSize(new Point(0x89, 90));
            this.policyList.setTabIndex(2);
            this.policyList.setIntegralHeight(true);
            this.policyList.setItems(new object[0]);
            // Check-on-click makes one click tick a right, which reaches onPolicyItemCheck unless
            // isRefreshingPolicy is set.
            this.policyList.setCheckOnClick(true);
            this.policyList.addOnClick(new EventHandler(this, "onSingleClick"));
            this.policyList.addOnItemCheck(new ItemCheckEventHandler(this, "onPolicyItemCheck"));
            this.policyList.addOnLeave(new EventHandler(this, "onListLeave"));
            this.itemDefaultsCheck.setControlID("itemDefaultsCheck");
            this.itemDefaultsCheck.setLocation(new Point(8, 0x129));
            this.itemDefaultsCheck.setSize(new Point(270, 0x17));
            this.itemDefaultsCheck.setTabIndex(3);
            this.itemDefaultsCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_APPLY_FOLDER_SETTINGS"));
            this.itemDefaultsCheck.addOnCheckedChanged(new EventHandler(this, "onItemDefaultsCheckChanged"));
            this.advancedButton.setControlID("advancedButton");
            this.advancedButton.setLocation(new Point(0x12f, 300));
            this.advancedButton.setSize(new Point(80, 0x17));
            this.advancedButton.setTabStop(true);
            this.advancedButton.setTabIndex(4);
            this.advancedButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADVANCED"));
            this.advancedButton.addOnClick(new EventHandler(this, "onAdvancedClick"));
            // Controls are parented in groups: the page holds the three groups, the item-defaults
            // box and the advanced button, and each group receives its own children below.
            Control[] controls = new Control[5];
            controls[0] = this.policyGroup;
            controls[1] = this.objectTypeGroup;
            controls[2] = this.principalGroup;
            controls[3] = this.itemDefaultsCheck;
            controls[4] = this.advancedButton;
            this.setNewControls(controls);
            controls = new Control[5];
            controls[0] = this.messageLabel;
            controls[1] = this.principalList;
            controls[2] = this.addRemoveButton;
            controls[3] = this.teamsCheck;
            controls[4] = this.usersCheck;
            this.principalGroup.setNewControls(controls);
            controls = new Control[1];
            controls[0] = this.objectTypeList;
            this.objectTypeGroup.setNewControls(controls);
            controls = new Control[3];
            controls[0] = this.notificationsRadio;
            controls[1] = this.permissionsRadio;
            controls[2] = this.policyList;
            this.policyGroup.setNewControls(controls);
        }

        /// <summary>
        /// Wraps a Right for the rights checklist. onPolicyItemCheck and updateControls unwrap
        /// target to read the mask bit.
        /// </summary>
        private class ListObject
        {
            public readonly object target;

            public ListObject(object target)
            {
                this.target = target;
            }

            /// <summary>
            /// Equality and hash both follow the wrapped target, so two wrappers of equal rights
            /// compare equal.
            /// </summary>
            public override bool Equals(object that)
            {
                ListObject thatObject;
                bool eq;
                if (!(that is ListObject))
                {
                    eq = false;
                }
                else
                {
                    thatObject = (ListObject)that;
                    eq = thatObject.target.Equals(this.target);
                }
                return eq;
            }

            public override int GetHashCode()
            {
                object data;
                int hashCode;
                if ((data = this.target) is string)
                {
                    hashCode = ((string)data).GetHashCode();
                }
                else
                {
                    hashCode = data.GetHashCode();
                }
                return hashCode;
            }

            /// <summary>
            /// Bound users show their shortest string form; other targets use their own ToString.
            /// </summary>
            public override string ToString()
            {
                BoundUser boundUser;
                string s;
                if (this.target is BoundUser)
                {
                    boundUser = (BoundUser)this.target;
                    s = boundUser.toShortestString();
                }
                else
                {
                    s = this.target.ToString();
                }
                return s;
            }
        }

        /// <summary>
        /// List view used for both the principal list and the object-type list. It keeps a back
        /// reference to the page, and its selection events come from a click or from a message seen
        /// in defWndProc.
        /// </summary>
        private class SecureListView : com.renvonix.ui.FlatListView
        {
            private EventHandler selectionChangedHandler;
            private SecureObjectPolicyPage page;

            /// <summary>
            /// Sets a single column as wide as the control is when constructed; resizeListWidth can
            /// widen it later.
            /// </summary>
            public SecureListView(SecureObjectPolicyPage page)
            {
                this.page = page;
                this.setSorting(1);
                this.setHideSelection(false);
                this.setView(1);
                this.setHeaderStyle(0);
                ColumnHeader col = new ColumnHeader();
                col.setWidth(this.getSize().x);
                ColumnHeader[] columns = new ColumnHeader[1];
                columns[0] = col;
                this.setColumns(columns);
                this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getListboxBackgroundColor());
                this.setMultiSelect(false);
            }

            /// <summary>
            /// Sets the item's parent and detaches it from any list first, so one SecureListItem
            /// can be added again after a rebuild without error.
            /// </summary>
            public virtual com.ms.wfc.ui.ListItem addItem(SecureListItem listItem)
            {
                listItem.parent = this;
                listItem.remove();
                return base.addItem(listItem);
            }

            /// <summary>
            /// Holds only one handler; each call replaces the one before.
            /// </summary>
            public virtual void addOnSelectionChanged(EventHandler selectionChangedHandler)
            {
                this.selectionChangedHandler = selectionChangedHandler;
            }

            public virtual void onSelectionChanged()
            {
                if (this.selectionChangedHandler != null)
                {
                    this.selectionChangedHandler.invoke(this, new Event());
                }
            }

            public virtual void refreshIcons()
            {
                foreach (SecureListItem item in this.getItems())
                {
                    item.refreshIcon();
                }
            }

            public virtual void resetListSelection()
            {
                foreach (SecureListItem item in this.getItems())
                {
                    item.setSelected(false);
                }
            }

            /// <summary>
            /// Widens the column to the larger of the client width less both 3D borders and the
            /// widest item text plus twice the small icon width. For example, with 16-pixel icons a
            /// 150-pixel text needs 182; if the control is 200 pixels wide with 2-pixel borders,
            /// the base width 196 is kept. The Graphics object is disposed after the measurement.
            /// </summary>
            public virtual void resizeListWidth()
            {
                int bitmapWidth = com.ms.wfc.app.SystemInformation.getSmallIconSize().x * 2;
                Graphics g = this.createGraphics();
                int width = this.getSize().x - (com.ms.wfc.app.SystemInformation.get3DBorderSize().x * 2);
                foreach (SecureListItem item in this.getItems())
                {
                    int w = g.getTextSize(item.getText()).x + bitmapWidth;
                    if (w > width)
                    {
                        width = w;
                    }
                }
                ColumnHeader col = this.getColumn(0);
                col.setWidth(width);
                g.dispose();
            }

            public virtual void setImageList(com.ms.wfc.ui.ImageList imageList)
            {
                this.setSmallImageList(imageList);
            }

            /// <summary>
            /// Selects the first row whose target equals the principal and stops; if none matches,
            /// the selection is left as it is.
            /// </summary>
            public virtual void setSelected(object principal)
            {
                foreach (SecureListItem item in this.getItems())
                {
                    if (item.target.Equals(principal))
                    {
                        item.setSelected(true);
                        break;
                    }
                }
            }

            /// <summary>
            /// The base window procedure runs first; selection listeners are told afterwards, and
            /// only for the one message value checked here.
            /// </summary>
            public override void defWndProc(com.ms.wfc.app.Message message)
            {
                base.defWndProc(message);
                int msg = message.msg;
                if (msg == LVS_EX_FLATSB)
                {
                    this.onSelectionChanged();
                }
            }

            /// <summary>
            /// Raises the selection hook after the base click handling, so listeners see the
            /// updated selection.
            /// </summary>
            public override void onClick(Event @event)
            {
                base.onClick(@event);
                this.onSelectionChanged();
            }
        }

        /// <summary>
        /// One row of either list. target is a principal or a repository thumbnail. rights is set
        /// only for item and folder thumbnails and stays null for principals, which is why the load
        /// methods return early on null rights.
        /// </summary>
        private class SecureListItem : com.ms.wfc.ui.ListItem
        {
            public readonly object target;
            public SecureListView parent;
            public SecureObjectRights rights;
            private SecureObjectPolicyPage page;

            public SecureListItem(SecureObjectPolicyPage page, object target)
            {
                this.page = page;
                this.target = target;
                // An item's type is read from its profile and matched against the known secure
                // object types; if none matches, rights stays null. A folder always matches type
                // 1.
                if (target is com.renvonix.repository.ItemThumbnail)
                {
                    java.lang.Integer secureObjectType = (java.lang.Integer)((com.renvonix.repository.ItemThumbnail)target).getProfile().getValue("secureObjectType");
                    SecureObjectRights[] otherTypes = com.renvonix.admin.secureObjects.SecureObjectTypes.getSecureObjectList();
                    int i = 0;
                    while (i < otherTypes.Length)
                    {
                        if (otherTypes[i].getSecureObjectType() == secureObjectType.intValue())
                        {
                            this.rights = otherTypes[i];
                            break;
                        }
                        i++;
                    }
                }
                else if (target is com.renvonix.repository.FolderThumbnail)
                {
                    SecureObjectRights[] otherTypes2 = com.renvonix.admin.secureObjects.SecureObjectTypes.getSecureObjectList();
                    int i = 0;
                    while (i < otherTypes2.Length)
                    {
                        if (otherTypes2[i].getSecureObjectType() == 1)
                        {
                            this.rights = otherTypes2[i];
                            break;
                        }
                        i++;
                    }
                }
            }

            /// <summary>
            /// Builds a fresh item for the same target, so rights are recomputed and parent starts
            /// unset.
            /// </summary>
            public override object MemberwiseClone()
            {
                return new SecureListItem(this.page, this.target);
            }

            public override bool Equals(object that)
            {
                SecureListItem thatObject;
                bool eq;
                if (!(that is SecureListItem))
                {
                    eq = false;
                }
                else
                {
                    thatObject = (SecureListItem)that;
                    eq = thatObject.target.Equals(this.target);
                }
                return eq;
            }

            /// <summary>
            /// Items use the icon for their rights, folders the folder icon, and a folder without a
            /// parent the repository icon. Every other target is asked of SecurityIconsHelper
            /// directly.
            /// </summary>
            public override int getImageIndex()
            {
                int index;
                if (this.target is com.renvonix.repository.ItemThumbnail)
                {
                    index = com.renvonix.admin.ui.SecurityIconsHelper.getIconIndexForObject(this.rights);
                }
                else if (this.target is com.renvonix.repository.FolderThumbnail)
                {
                    index = (((com.renvonix.repository.FolderThumbnail)this.target).getParent() != null) ? com.renvonix.executive.locale.LInteger.getLocalizedInteger("FOLDER_ICON") : com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPOSITORY_ICON");
                }
                else
                {
                    index = com.renvonix.admin.ui.SecurityIconsHelper.getIconIndexForObject(this.target);
                }
                return index;
            }

            public override string getText()
            {
                return this.ToString();
            }

            /// <summary>
            /// Hashes by target, matching Equals, so items can serve as keys alongside their
            /// principals.
            /// </summary>
            public override int GetHashCode()
            {
                object data;
                int hashCode;
                if ((data = this.target) is string)
                {
                    hashCode = ((string)data).GetHashCode();
                }
                else
                {
                    hashCode = data.GetHashCode();
                }
                return hashCode;
            }

            /// <summary>
            /// Re-evaluates the icon index, which can differ after a status update; refreshIcons
            /// calls this for each row.
            /// </summary>
            public virtual void refreshIcon()
            {
                this.setImageIndex(this.getImageIndex());
            }
        }

        public class PrincipalStringSortPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            private SecureObjectPolicyPage page;

            /// <summary>
            /// Compares lower-cased ToString text ordinally. When clicks % 3 is 1 it returns first
            /// &lt; second, an ascending order. Otherwise it returns true whenever first is not
            /// below second, including equal names, giving a descending order. sortPrincipals uses
            /// it only when clicks % 3 is 1 or 2.
            /// </summary>
            public bool execute(object first, object second)
            {
                int comparison = string.CompareOrdinal(first.ToString().ToLower(), second.ToString().ToLower());
                bool less;
                if ((this.page.currentSortColumnClicks % 3) != 1)
                {
                    if (comparison < 0)
                    {
                        less = false;
                    }
                    else
                    {
                        less = true;
                    }
                }
                else
                {
                    less = comparison < 0;
                }
                return less;
            }

            public PrincipalStringSortPredicate(SecureObjectPolicyPage page)
            {
                this.page = page;
            }
        }

        public class PermissionSortPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            private SecureObjectPolicyPage page;

            /// <summary>
            /// Orders by cached access mask: ascending when clicks % 2 is 0, descending otherwise.
            /// A principal with no cached pair goes first when ascending. A mask of -1 goes last
            /// when ascending and first when descending. For example, with ascending order masks 3,
            /// -1, 1 sort as 1, 3, -1.
            /// </summary>
            public bool execute(object first, object second)
            {
                com.fenvovio.jgl.Pair firstPair = (com.fenvovio.jgl.Pair)this.page.principalToPolicyPairMap.get(first);
                com.fenvovio.jgl.Pair secondPair = (com.fenvovio.jgl.Pair)this.page.principalToPolicyPairMap.get(second);
                bool ascending = (this.page.currentSortColumnClicks % 2) == 0;
                bool defaultResult;
                if (firstPair == null)
                {
                    defaultResult = ascending;
                }
                else if (secondPair == null)
                {
                    defaultResult = !ascending;
                }
                else
                {
                    long firstLong = ((java.lang.Long)firstPair.first).longValue();
                    long secondLong = ((java.lang.Long)secondPair.first).longValue();
                    if (firstLong == -1L)
                    {
                        defaultResult = !ascending;
                    }
                    else if (secondLong == -1L)
                    {
                        defaultResult = ascending;
                    }
                    else if (ascending)
                    {
                        defaultResult = firstLong < secondLong;
                    }
                    else
                    {
                        defaultResult = firstLong >= secondLong;
                    }
                }
                return defaultResult;
            }

            public PermissionSortPredicate(SecureObjectPolicyPage page)
            {
                this.page = page;
            }
        }

        public class NotificationSortPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            private SecureObjectPolicyPage page;

            /// <summary>
            /// Orders by the row's displayed notification text, ascending on an even click count. A
            /// missing row, an empty or null text, or the text "None" in any case sorts to the
            /// front when ascending and to the back when descending. Other texts compare
            /// lower-cased ordinally, and equal texts return true in descending order.
            /// </summary>
            public bool execute(object first, object second)
            {
                SecureObjectPolicyPage.SecureListItem firstItem = (SecureObjectPolicyPage.SecureListItem)this.page.principalToListItemMap.get(first);
                SecureObjectPolicyPage.SecureListItem secondItem = (SecureObjectPolicyPage.SecureListItem)this.page.principalToListItemMap.get(second);
                bool ascending = (this.page.currentSortColumnClicks % 2) == 0;
                bool defaultResult;
                if (firstItem == null)
                {
                    defaultResult = ascending;
                }
                else if (secondItem == null)
                {
                    defaultResult = !ascending;
                }
                else
                {
                    string firstString = firstItem.getSubItem(0);
                    string secondString = secondItem.getSubItem(0);
                    if ((firstString == null) || (firstString.Length == 0) || string.Equals(firstString, "None", System.StringComparison.OrdinalIgnoreCase))
                    {
                        defaultResult = ascending;
                    }
                    else if ((secondString == null) || (secondString.Length == 0) || string.Equals(secondString, "None", System.StringComparison.OrdinalIgnoreCase))
                    {
                        defaultResult = !ascending;
                    }
                    else
                    {
                        int comparison = string.CompareOrdinal(firstString.ToLower(), secondString.ToLower());
                        if (ascending)
                        {
                            defaultResult = comparison < 0;
                        }
                        else if (comparison < 0)
                        {
                            defaultResult = false;
                        }
                        else
                        {
                            defaultResult = true;
                        }
                    }
                }
                return defaultResult;
            }

            public NotificationSortPredicate(SecureObjectPolicyPage page)
            {
                this.page = page;
            }
        }

        public class RightsSortPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            private SecureObjectPolicyPage page;

            /// <summary>
            /// Returns true when the first mask bit is not below the second, so rights sort from
            /// highest bit down. For example, masks 1, 2, 4 and 8 list as 8, 4, 2, 1. A non-Right
            /// argument throws ClassCastException.
            /// </summary>
            public bool execute(object first, object second)
            {
                bool defaultResult;
                if (!(first is Right) || !(second is Right))
                {
                    throw new java.lang.ClassCastException();
                }
                if (((Right)first).getMaskBit() < ((Right)second).getMaskBit())
                {
                    defaultResult = false;
                }
                else
                {
                    defaultResult = true;
                }
                return defaultResult;
            }

            public RightsSortPredicate(SecureObjectPolicyPage page)
            {
                this.page = page;
            }
        }

        public class AdvancedSecurityResultHandler : DialogResultHandler
        {
            private SecureObjectPolicyPage page;
            public readonly com.renvonix.repository.app.AdvancedSecurityMediator mediator;

            /// <summary>
            /// On OK the page adopts the mediator's policy and the three apply flags.
            /// originalPolicy is left alone, so preparePolicy still diffs against the loaded
            /// baseline. The dirty flag is set only when the mediator reports changes, and it is
            /// never cleared here.
            /// </summary>
            public override void onOk()
            {
                this.page.policy = this.mediator.getSecureObjectPolicy();
                this.page.applyToExistingItems = this.mediator.getApplyToExistingItems();
                this.page.applyRecursive = this.mediator.getApplyRecursively();
                this.page.combineChanges = this.mediator.getCombineChanges();
                if (this.mediator.hasChanges())
                {
                    this.page.setDirty(true);
                }
            }

            public AdvancedSecurityResultHandler(SecureObjectPolicyPage page, com.renvonix.repository.app.AdvancedSecurityMediator mediator)
            {
                this.page = page;
                this.mediator = mediator;
            }
        }
    }
}
