/*
 * Lets the user pick who a publishing policy reaches: users drawn from a full user list and a
 * contact list that also carries assistants, plus teams and roles, plus names typed into the two
 * "unlisted" edits. The constructor fills the lists and builds the layout. The add and remove
 * handlers move items between the source lists and the selected lists, checking them against the
 * cannot-add and cannot-remove sets, and updateControls keeps the buttons in step after each
 * change. On OK, processOk builds a fresh PublishingPolicy from the selected lists and verifies it
 * with the admin service. Callers run showPageModal and then read getPublishingPolicy and
 * wantToSavePublishingPolicy. While shown, the page watches the client context and cancels the
 * dialog when the client goes offline.
 */
#region -- Java Compatibility Imports --

using com.ms.com;
using com.ms.dll;
using com.ms.lang;
using com.ms.vjsharp.lang;
using System;
using System.Drawing;

#endregion

namespace com.renvonix.admin.ui
{
	
	/// <summary>
	/// Serves as the dialog's page and as its own dialog observer through canEnableOk, processOk
	/// and processCancel, and as an observer of the client context through update and wantUpdate.
	/// </summary>
	public class PublishingDialog:com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver, com.renvonix.utils.IExtendedObserver
	{
		/// <summary>
		/// Shows both tabs with the default localized list captions and the save checkbox. It
		/// routes through the next constructor, so the signed-in user is left out of the pickable
		/// lists.
		/// </summary>
		public PublishingDialog(com.ms.wfc.ui.Form owner,com.renvonix.admin.PublishingPolicy currentPolicy,string caption,com.renvonix.admin.ui.IUserCommandBinder userCommandBinder):this(owner,currentPolicy,caption,userCommandBinder,SHOW_USERS|SHOW_TEAMS,com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_111"),com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_112"),true)
		{
		}
		
		/// <summary>
		/// Passes allowSelectSelf as false, so the current user is left out of the user and contact
		/// lists and can't be added by typing the name.
		/// </summary>
		public PublishingDialog(com.ms.wfc.ui.Form owner,com.renvonix.admin.PublishingPolicy currentPolicy,string caption,com.renvonix.admin.ui.IUserCommandBinder userCommandBinder,int showTypes,string publishToTeamsLabel,string publishToMembersLabel,bool showSave):this(owner,currentPolicy,caption,userCommandBinder,showTypes,publishToTeamsLabel,publishToMembersLabel,showSave,false)
		{
		}
		
		/// <summary>
		/// The user lists are filled only when SHOW_USERS is set, the selected teams only when SHOW_TEAMS is set. The constructor ends with updateControls
		/// so the buttons match the empty edits and selections. Loading failures are reported and
		/// leave the page usable with whatever was loaded.
		/// </summary>
		public PublishingDialog(com.ms.wfc.ui.Form owner,com.renvonix.admin.PublishingPolicy currentPolicy,string caption,com.renvonix.admin.ui.IUserCommandBinder userCommandBinder,int showTypes,string publishToTeamsLabel,string publishToMembersLabel,bool showSave,bool allowSelectSelf)
		{
			// Both sets exist before any caller can reach addCannotAdd or addCannotRemove. The
			// users, teams and roles preloaded from currentPolicy below are never checked against
			// them; only later adds and removes are.
			this.cannotRemoveSet = new com.fenvovio.jgl.HashSet();
			this.cannotAddSet = new com.fenvovio.jgl.HashSet();
			this.components = new com.ms.wfc.core.Container();
			this.tabControl = new com.renvonix.ui.FlatTabControl();
			this.teamsTab = new com.renvonix.ui.StandardTabPage();
			this.usersTab = new com.renvonix.ui.StandardTabPage();
			this.teamList = new com.renvonix.admin.ui.PrincipalListView();
			this.selectTeamList = new com.renvonix.admin.ui.PrincipalListView();
			this.userList = new com.renvonix.admin.ui.PrincipalListView();
			this.selectedUserList = new com.renvonix.admin.ui.PrincipalListView();
			this.teamAddButton = new com.renvonix.ui.FlatButton();
			this.teamRemoveButton = new com.renvonix.ui.FlatButton();
			this.userRemoveButton = new com.renvonix.ui.FlatButton();
			this.unlistedMemberLabel = new com.renvonix.ui.FlatLabel();
			this.unlistedUserEdit = new com.renvonix.ui.FlatEdit();
			this.userAddButton = new com.renvonix.ui.FlatButton();
			this.unlistedTeamsLabel = new com.renvonix.ui.FlatLabel();
			this.unlistedTeamEdit = new com.renvonix.ui.FlatEdit();
			this.saveCheck = new com.renvonix.ui.FlatCheckBox();
			this.buddyList = new com.renvonix.admin.ui.PrincipalListView();
			this.publishToAllCheck = new com.renvonix.ui.FlatCheckBox();
			this.setLocalizationMode(2);
			// currentPolicy has to be stored before initForm runs, because initForm reads it to
			// size the form and to show or hide the publish-to-all check.
			this.owner = owner;
			this.currentPolicy = currentPolicy;
			this.allowSelectSelf = allowSelectSelf;
			initForm(caption,showTypes,publishToTeamsLabel,publishToMembersLabel,showSave);
			teamsTab.setHelpID("Teams");
			usersTab.setHelpID("Users");
			// clientContext is kept in a field because updateControls and the self checks below
			// compare against its current user.
			clientContext = com.renvonix.client.ClientContext.getSingleton();
			admin = clientContext.getAdmin();
			try
			{
				if ((showTypes & SHOW_USERS) == SHOW_USERS)
				{
					this.userList.beginUpdate();
					com.fenvovio.jgl.Sequence users = admin.getUsers(clientContext.getUserContext());
					// Sorting.sort reorders the sequence in place; the helper returns that same
					// sequence so the call can be chained.
					users = sortByStatusAndAlphabetic(users);
					com.fenvovio.jgl.ForwardIterator it = users.start();
					while (!it.atEnd())
					{
						com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) it.get();
						// When allowSelectSelf is false, the signed-in user is skipped here and
						// again in the contact list. The users preselected from the policy are
						// added without this check.
						if (allowSelectSelf || !user.Equals(clientContext.getUserContext().getUser()))
							this.userList.addItem(new PrincipalListItem(user));
						it.advance();
					}
					this.userList.resizeListWidth();
					this.userList.endUpdate();
					com.fenvovio.jgl.Sequence buddies = com.renvonix.admin.client.UserStatusContext.getSingleton().getContacts();
					this.buddyList.beginUpdate();
					this.buddyList.removeAllItems();
					// Assistants are appended to the contact sequence and sorted along with it.
					// The loop below casts every entry to BoundUser, and processOk later tells
					// assistants apart with an is check.
					RenvonixAssistant[] assistants = com.renvonix.admin.client.UserStatusContext.getSingleton().getRenvonixAssistants();
					for (int i = 0; i < assistants.Length; i++)
					{
						buddies.add(assistants[i]);
					}
					buddies = sortByStatusAndAlphabetic(buddies);
					com.fenvovio.jgl.ForwardIterator it2 = buddies.start();
					while (!it2.atEnd())
					{
						com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) it2.get();
						if (allowSelectSelf || !user.Equals(clientContext.getUserContext().getUser()))
							this.buddyList.addItem(new PrincipalListItem(user));
						it2.advance();
					}
					this.buddyList.endUpdate();
					this.buddyList.resizeListWidth();
					// Preselected users are loaded only when a policy was passed. The resize still
					// runs so the empty list gets its width.
					if (currentPolicy != null)
					{
						this.selectedUserList.beginUpdate();
						users = sortByStatusAndAlphabetic(currentPolicy.getUsers());
						it = users.start();
						while (!it.atEnd())
						{
							com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) it.get();
							this.selectedUserList.addItem(new PrincipalListItem(user));
							it.advance();
						}
						this.selectedUserList.endUpdate();
					}
					this.selectedUserList.resizeListWidth();
				}
				// Teams and roles are preloaded only when the teams tab is requested and a policy
				// exists. Team names stay plain strings, and that is how processOk tells them
				// apart from Role objects.
				if ((showTypes & SHOW_TEAMS) == SHOW_TEAMS && currentPolicy != null)
				{
					// The policy's teams and roles, as processOk reads them back (a team name String or a Role).
					for (int i = 0; i < currentPolicy.getTeamNames().size(); i++) this.selectTeamList.addItem(new PrincipalListItem(currentPolicy.getTeamNames().at(i)));
					for (int i = 0; i < currentPolicy.getRoles().size(); i++) this.selectTeamList.addItem(new PrincipalListItem(currentPolicy.getRoles().at(i)));
					this.selectTeamList.resizeListWidth();
				}
			}
			catch (System.Exception t)
			{
				// A single exception stops all remaining loading. For example, if getUsers throws,
				// the contact list, the preselected users and the teams all stay empty.
				com.renvonix.utils.ApplicationContext.report(ThrowableWrapper.wrapThrowable(t),true,false);
			}
			// The choice depends on exact equality with showTypes. SHOW_TEAMS (2) picks the
			// teams/roles text, SHOW_USERS (1) picks the users text, and 3 or any other value
			// picks the general principals text.
			if (showTypes == SHOW_TEAMS)
			{
				notFoundMessage = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_FOLLOWING_TEAMSROLE");
			}
			else if (showTypes == SHOW_USERS)
			{
				notFoundMessage = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_FOLLOWING_USERS");
			}
			else
			{
				notFoundMessage = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_FOLLOWING_PRINCIPALS");
			}
			// Only the three user-bearing lists get the binder; the team lists never do.
			if (userCommandBinder != null)
			{
				userCommandBinder.bind(userList);
				userCommandBinder.bind(buddyList);
				userCommandBinder.bind(selectedUserList);
			}
			// The saved tab is restored only when more than one tab exists. The stored value must
			// be an Integer inside 0..len-1, so a stale index left over from a two-tab session is
			// ignored when a single tab is shown.
			int len = tabControl.getTabCount();
			if (len > 1)
			{
                System.Object tab = com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(DEFAULT_TAB_KEY);
                if (tab is java.lang.Integer)
                {
                    int tabIndex = ((java.lang.Integer) tab).intValue();
                    if (tabIndex >= 0 && tabIndex < len)
                    {
                        tabControl.setSelectedIndex(tabIndex);
                    }
                }
            }
			updateControls();
			this.setLayout(0);
		}
		
		/// <summary>
		/// This page never disables OK; all checking happens in processOk.
		/// </summary>
		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			return true;
		}
		
		/// <summary>
		/// Builds a new policy on every OK. The owner and canPublishToAll come from currentPolicy,
		/// or null and false when there is none, and isPublishedToAll comes from the check. The
		/// method returns true only after verification succeeds.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			com.renvonix.admin.BoundUser owner = currentPolicy != null?currentPolicy.owner:null;
			policy = new PublishingPolicy(owner,currentPolicy != null?currentPolicy.canPublishToAll:false,publishToAllCheck.getChecked());
            // An item whose target is a String is taken as a team name. Any other target is cast
            // to Role, which matches how the constructor and onTeamAddButtonClick create items.
            foreach (PrincipalListItem item in selectTeamList.getItems())
			{
				if (item.getTarget() is String)
				{
					policy.addTeamName(((String) item.getTarget()));
				}
				else
				{
					policy.addRole((Role) item.getTarget());
				}
			}
            foreach (PrincipalListItem item in selectedUserList.getItems())
			{
				com.renvonix.admin.BoundUser buddy = (com.renvonix.admin.BoundUser) item.getTarget();
                try
                {
                    // Each assistant is swapped for the user returned by
                    // assignRenvonixAssistantUser. If that call throws, the exception is dropped
                    // and the assistant entry itself is added to the policy.
                    if (buddy is RenvonixAssistant)
                    {
                        buddy = com.renvonix.admin.client.UserStatusContext.getSingleton().assignRenvonixAssistantUser((RenvonixAssistant)buddy);
                    }
                }
                catch (System.Exception ex)
                {
                }
				policy.addUser(buddy);
			}
			{
				// Text still sitting in the user edit when OK is pressed is accepted as a user. It
				// is added to both the list and the policy unless it is already selected or is in
				// cannotAddSet, and the edit is cleared either way.
				String unlistedName = StringImpl.trim(unlistedUserEdit.getText());
				if (StringImpl.length(unlistedName) > 0)
				{
					com.renvonix.admin.BoundUser newUser = new com.renvonix.admin.BoundUser(unlistedName);
					if (!selectedUserListContains(newUser))
					{
						// Lookups wrap the principal in a PrincipalListItem because addCannotAdd
						// stores wrappers, so matching depends on how list items compare for
						// equality.
						if (cannotAddSet.get(new PrincipalListItem(newUser)) == null)
						{
							selectedUserList.addItem(new PrincipalListItem(newUser));
							policy.addUser(newUser);
						}
					}
					unlistedUserEdit.clear();
				}
				{
					// The wait cursor covers only the verification call. The finally block
					// restores the previous cursor on every exit, including both early returns.
					com.ms.wfc.ui.Cursor cur = getCursor();
					try
					{
						setCursor(com.ms.wfc.ui.Cursor.WAIT);
						com.renvonix.client.ClientContext.getSingleton().getAdmin().verifyPublishing(policy);
					}
					catch (PrincipalsNotFoundException pnfe)
					{
						PrincipalsNotFoundException err = pnfe;
						// If the user agrees to remove the missing principals, each reported user,
						// role and team name takes out its first matching entry from the matching
						// list. Nothing is removed from the policy already built, because the next
						// OK rebuilds it from the lists.
						bool remove = com.renvonix.admin.app.PrincipalsNotFoundPage.showModal(this.getForm(),err,true,notFoundMessage);
						if (remove)
						{
							java.util.Enumeration users = err.users();
							while (users.hasMoreElements())
							{
								com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) users.nextElement();
                                // The break stops after the first match, so a principal that
                                // appears twice in a list loses only one entry per verification.
                                foreach (PrincipalListItem item in selectedUserList.getItems())
								{
									if (item.getTarget().Equals(user))
									{
										selectedUserList.removeItem(item);
										break;
									}
								}
							}
							java.util.Enumeration roles = err.roles();
							while (roles.hasMoreElements())
							{
								com.renvonix.admin.Role role = (com.renvonix.admin.Role) roles.nextElement();
                                foreach (PrincipalListItem item in selectTeamList.getItems())
								{
									if (item.getTarget().Equals(role))
									{
										selectTeamList.removeItem(item);
										break;
									}
								}
							}
                            java.util.Enumeration teams = err.teams();
                            while (teams.hasMoreElements())
                            {
                                String teamName = (String)teams.nextElement();
                                foreach (PrincipalListItem item in selectTeamList.getItems())
                                {
                                    if (item.getTarget().Equals(teamName))
                                    {
                                        selectTeamList.removeItem(item);
                                        break;
                                    }
                                }
                            }
						}
						// Returns false whether or not anything was removed, so the user sees the
						// trimmed lists before pressing OK again.
						return false;
					}
					catch (System.Exception t)
					{
						// Any other verification failure is logged and shown in a message box, and
						// processOk returns false.
						java.lang.Throwable e = ThrowableWrapper.wrapThrowable(t);
						com.renvonix.utils.ApplicationContext.logException(e);
						com.renvonix.ui.FlatMessageBox.show(e.getMessage(),com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_UNABLE_TO_VERIFY"),16);
						return false;
					}
					finally
					{
						setCursor(cur);
					}
					// The save flag is read only after verification succeeds, so a failed OK
					// leaves the previous value in place.
					savePublishingPolicy = saveCheck.getChecked();
					return true;
				}
			}
		}
		
		public virtual void  processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}
		
		/// <summary>
		/// Reacts only to ClientContext notifications that arrive while the client is offline. The
		/// dialog field is null until showPageModal or setStandardDialog sets it, and in that case
		/// nothing happens.
		/// </summary>
		public virtual void  update(com.renvonix.utils.ExtendedObservable observable,System.Object @object)
		{
			if (observable is com.renvonix.client.ClientContext && !com.renvonix.client.ClientContext.getSingleton().isOnline() && dialog != null)
			{
				dialog.setDialogResult(com.ms.wfc.ui.DialogResult.CANCEL);
				dialog.close();
			}
		}
		
		public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable,System.Object @object)
		{
			return true;
		}
		
		/// <summary>
		/// Wraps the name or user in a PrincipalListItem. Both add buttons, list double-clicks and
		/// the unlisted user name at OK then refuse it, but entries already loaded from the policy
		/// stay where they are.
		/// </summary>
		public virtual void  addCannotAdd(System.Object userOrTeamName)
		{
			cannotAddSet.put(new PrincipalListItem(userOrTeamName));
		}

        /// <summary>
        /// Remove buttons and double-clicks on the selected lists silently skip wrapped entries in
        /// this set.
        /// </summary>
        public virtual void addCannotRemove(System.Object userOrTeamName)
		{
			cannotRemoveSet.put(new PrincipalListItem(userOrTeamName));
		}

        /// <summary>
        /// Detaches from both contexts before the base disposal, so that no further update calls
        /// reach a page being torn down.
        /// </summary>
        public override void dispose ()
		{
			com.renvonix.admin.client.UserStatusContext.getSingleton().deleteObserver(this);
			com.renvonix.client.ClientContext.getSingleton().deleteObserver(this);
			base.dispose();
			components.dispose();
		}
		
		/// <summary>
		/// Returns whatever the most recent processOk built. That is null if OK was never pressed,
		/// and it can be a policy whose verification failed if the dialog was cancelled afterwards.
		/// </summary>
		public virtual com.renvonix.admin.PublishingPolicy getPublishingPolicy()
		{
			return policy;
		}
		
		/// <summary>
		/// Used as the prefix of the page help ID. For example, "Publish" with the Users tab
		/// selected gives "Publish_Users". If it was never set, the C# concatenation of null gives
		/// "_Users". onCreateHandle computes the help ID, so this should be called before the
		/// handle is created.
		/// </summary>
		public virtual void  setBaseHelpID(System.String baseHelpID)
		{
			this.baseHelpID = baseHelpID;
		}
		
		/// <summary>
		/// Lets a caller that hosts this page in its own StandardDialog make update able to close
		/// it.
		/// </summary>
		public virtual void  setStandardDialog(com.renvonix.ui.StandardDialog dialog)
		{
			this.dialog = dialog;
		}
		
		/// <summary>
		/// Gives the user list the 75-pixel height that leaves room for the contact list at y 93,
		/// or 160 pixels (reaching y 168) when the contact list is hidden.
		/// </summary>
		public virtual void  showBuddyList(bool flag)
		{
			userList.setSize(flag?new com.ms.wfc.ui.Point(192, 75):new com.ms.wfc.ui.Point(192, 160));
			buddyList.setVisible(flag);
		}
		
		public virtual int showPageModal()
		{
			return showPageModal(3);
		}
		
		/// <summary>
		/// The page is passed as both the content and the observer, and the dialog is kept so
		/// update can cancel it.
		/// </summary>
		public virtual int showPageModal(int buttons)
		{
			dialog = new com.renvonix.ui.StandardDialog(owner, this, this, buttons);
			return dialog.showDialog();
		}
		
		public virtual bool wantToSavePublishingPolicy()
		{
			return savePublishingPolicy;
		}
		
		/// <summary>
		/// Calls onTabChanged with a null source so the help ID is set without writing the tab
		/// index back to the profile. After that, the page registers for client context
		/// notifications through a UIThreadBroker.
		/// </summary>
		public override void  onCreateHandle(com.ms.wfc.core.Event @event)
		{
			base.onCreateHandle(@event);
			this.onTabChanged(null, new com.ms.wfc.core.Event());
			com.renvonix.ui.UIThreadBroker broker = new com.renvonix.ui.UIThreadBroker();
			com.renvonix.client.ClientContext.getSingleton().addObserver(this, broker, true);
		}
		
		/// <summary>
		/// Builds an endpoint from the local peer's domainProcessEndPoint and looks up the object
		/// registered as "Admin" there.
		/// </summary>
		private com.renvonix.admin.server.IServerAdmin getServerAdmin()
		{
			com.renvonix.net.PeerEndPoint ep = com.renvonix.net.Orb.getSingleton().getLocalPeerEndPoint();
			com.renvonix.net.PeerEndPoint sep = new com.renvonix.net.PeerEndPoint(ep.domainProcessEndPoint);
			return (com.renvonix.admin.server.IServerAdmin) com.renvonix.net.Orb.getSingleton().lookup(sep, "Admin");
		}
		
		/// <summary>
		/// A selection on the right side clears the selection on the left, so the add and remove
		/// buttons never act on both sides at once.
		/// </summary>
		private void  onSelectTeamListSelectionChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			teamList.resetListSelection();
			updateControls();
		}
		
		private void  onselectedUserListSelectionChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			userList.resetListSelection();
			updateControls();
		}
		
		/// <summary>
		/// A null source marks the call from onCreateHandle. Only a real tab change saves the
		/// selected index to the profile under DEFAULT_TAB_KEY.
		/// </summary>
		private void  onTabChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			com.ms.wfc.ui.TabPage tab = tabControl.getSelectedTab();
			if (tab is com.renvonix.ui.StandardTabPage)
			{
				com.renvonix.ui.StandardTabPage sTab = (com.renvonix.ui.StandardTabPage) tab;
				setHelpID(baseHelpID + "_" + sTab.getHelpID());
			}
			if (source != null)
			{
				int i = tabControl.getSelectedIndex();
				com.renvonix.client.ClientContext.getSingleton().getUserProfile().setValue(DEFAULT_TAB_KEY, new java.lang.Integer(i));
			}
		}
		
		/// <summary>
		/// Typed text takes priority over the list selection. A name that Role.isValidRoleName
		/// accepts becomes a Role, and anything else becomes a team-name string. Duplicates are
		/// checked against a snapshot of the selected list taken before any add.
		/// </summary>
		private void  onTeamAddButtonClick(System.Object source, com.ms.wfc.core.Event e)
		{
			com.fenvovio.jgl.adapters.ObjectArray items = new com.fenvovio.jgl.adapters.ObjectArray(selectTeamList.getItems());
			String editText = StringImpl.trim(unlistedTeamEdit.getText());
			if (StringImpl.length(editText) != 0)
			{
				try
				{
                    PrincipalListItem newItem = ((Role.isValidRoleName(editText))?(new PrincipalListItem(new Role(editText))):(new PrincipalListItem(editText)));
					if (!items.contains(newItem) && cannotAddSet.get(newItem) == null)
					{
						selectTeamList.addItem(newItem);
					}
					// The edit is cleared even when the name was refused as a duplicate or as
					// blocked.
					unlistedTeamEdit.setText("");
				}
				catch (System.Exception t)
				{
					java.lang.Throwable e2 = ThrowableWrapper.wrapThrowable(t);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e2,true,false);
				}
			}
			else
			{
				selectTeamList.beginUpdate();
				foreach (PrincipalListItem item in teamList.getSelectedItems())
				{
					if (!items.contains(item) && cannotAddSet.get(item) == null)
					{
						// A copy goes into the selected list so that the same item object never
						// sits in two views at once.
						selectTeamList.addItem((PrincipalListItem) item.MemberwiseClone());
					}
				}
				teamList.resetListSelection();
				selectTeamList.endUpdate();
			}
			selectTeamList.resizeListWidth();
			updateControls();
		}
		
		/// <summary>
		/// Picking from the source list clears the right-hand selection and the typed name, so the
		/// add button then acts on the list choice.
		/// </summary>
		private void  onTeamListSelectionChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			selectTeamList.resetListSelection();
			unlistedTeamEdit.setText("");
			updateControls();
		}
		
		private void  onTeamRemoveButtonClick(System.Object source, com.ms.wfc.core.Event @event)
		{
            foreach (object myobj in selectTeamList.getSelectedItems())
			{
				PrincipalListItem item = (PrincipalListItem)myobj;
				if (cannotRemoveSet.get(item) == null)
				{
					selectTeamList.removeItem(item);
				}
			}
			selectTeamList.resizeListWidth();
			updateControls();
		}
		
		/// <summary>
		/// Typing clears the source list selection, so only the typed text feeds the next add.
		/// </summary>
		private void  onUnlistedTeamEditChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			unlistedTeamEdit.focus();
			teamList.resetListSelection();
			updateControls();
		}
		
		private void  onUnlistedUserEditChanged(System.Object source, com.ms.wfc.core.Event e)
		{
			unlistedUserEdit.focus();
			userList.resetListSelection();
			updateControls();
		}
		
		/// <summary>
		/// Follows the same typed-text-first rule as the team add. It then takes the user list and
		/// then the contact list. The snapshot is refreshed at 503, so a user selected in both
		/// lists is added only once.
		/// </summary>
		private void  onUserAddButtonClick(System.Object source, com.ms.wfc.core.Event e)
		{
			com.fenvovio.jgl.adapters.ObjectArray items = new com.fenvovio.jgl.adapters.ObjectArray(selectedUserList.getItems());
			String editText = StringImpl.trim(unlistedUserEdit.getText());
			if (StringImpl.length(editText) != 0)
			{
				try
				{
					com.renvonix.admin.BoundUser receiver = new com.renvonix.admin.BoundUser(editText);
					PrincipalListItem newItem = new PrincipalListItem(receiver);
					if (!items.contains(newItem) && cannotAddSet.get(newItem) == null)
					{
						selectedUserList.addItem(newItem);
					}
					unlistedUserEdit.setText("");
				}
				catch (System.Exception t)
				{
					java.lang.Throwable e2 = ThrowableWrapper.wrapThrowable(t);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e2,true,false);
				}
			}
			else
			{
				selectedUserList.beginUpdate();
				foreach (PrincipalListItem item in userList.getSelectedItems())
				{
					if (!items.contains(item) && cannotAddSet.get(item) == null)
					{
                        selectedUserList.addItem((PrincipalListItem)item.MemberwiseClone());
					}
				}
				items = new com.fenvovio.jgl.adapters.ObjectArray(selectedUserList.getItems());
				foreach (PrincipalListItem item in buddyList.getSelectedItems())
				{
					if (!items.contains(item) && cannotAddSet.get(item) == null)
					{
						selectedUserList.addItem((PrincipalListItem)item.MemberwiseClone());
					}
				}
				buddyList.resetListSelection();
				userList.resetListSelection();
				selectedUserList.endUpdate();
			}
			selectedUserList.resizeListWidth();
			updateControls();
		}
		
		private void  onUserListSelectionChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			selectedUserList.resetListSelection();
			unlistedUserEdit.setText("");
			updateControls();
		}
		
		private void  onUserRemoveButtonClick(System.Object source, com.ms.wfc.core.Event e)
		{
            foreach (object myobj in selectedUserList.getSelectedItems())
			{
				PrincipalListItem item = (PrincipalListItem)myobj;
				if (cannotRemoveSet.get(item) == null)
				{
					selectedUserList.removeItem(item);
				}
			}
			selectedUserList.resizeListWidth();
			updateControls();
		}
		
		/// <summary>
		/// Compares only BoundUser targets. Returns false for an empty list or a null items array.
		/// </summary>
		private bool selectedUserListContains(com.renvonix.admin.BoundUser user)
		{
			com.ms.wfc.ui.ListItem[] items = selectedUserList.getItems();
			if (items != null)
			{
                int len = items.Length;
                for (int i = 0; i < len; i++)
                {
                    PrincipalListItem p = (PrincipalListItem)items[i];
                    Object o = p.getTarget();
                    if (o != null && o is com.renvonix.admin.BoundUser && ((com.renvonix.admin.BoundUser)o).Equals(user) )
                    {
                        return true;
                    }
                }
			}
			return false;
		}
		
		private com.fenvovio.jgl.Sequence sortByStatusAndAlphabetic(com.fenvovio.jgl.Sequence users)
		{
            com.renvonix.admin.client.UserStatusContext singleton = com.renvonix.admin.client.UserStatusContext.getSingleton();
			com.fenvovio.jgl.algorithms.Sorting.sort(users, new UserStatusComparator(this));
			return users;
		}
		
		/// <summary>
		/// Enables add when the trimmed edit is non-empty or a source item is selected. For
		/// example, "  " trims to empty and does not count. A typed name equal to the signed-in
		/// user does not count unless allowSelectSelf is true. Remove is enabled only while
		/// something on the right is selected.
		/// </summary>
		private void  updateControls()
		{
            bool isTeamAddSelected = StringImpl.length(StringImpl.trim(unlistedTeamEdit.getText())) != 0;
			bool isTeamListSelected = teamList.getSelectedItems().Length != 0;
			teamAddButton.setEnabled(isTeamAddSelected || isTeamListSelected);
			teamRemoveButton.setEnabled(selectTeamList.getSelectedItems().Length != 0);
			String userName = StringImpl.trim(unlistedUserEdit.getText());
			bool isUserAddTextSelected = false;
			if (StringImpl.length(userName) > 0)
			{
                com.renvonix.admin.BoundUser user = new com.renvonix.admin.BoundUser(userName);
				isUserAddTextSelected = allowSelectSelf || !user.Equals(clientContext.getUserContext().getUser());
			}
			bool isUserListSelected = userList.getSelectedItems().Length != 0 || buddyList.getSelectedItems().Length != 0;
			userAddButton.setEnabled(isUserAddTextSelected || isUserListSelected);
			userRemoveButton.setEnabled(selectedUserList.getSelectedItems().Length != 0);
		}
		
		private void  initForm(string caption, int showTypes, string publishToTeamsLabel, string publishToMembersLabel, bool showSave)
		{
            this.setText(caption);
			this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			// The height is 287 instead of 260 when the save check or the publish-to-all check is
			// shown, because both sit at y 264.
			this.setClientSize(new com.ms.wfc.ui.Point(490, ((!showSave && (currentPolicy == null || !currentPolicy.canPublishToAll))?260:287)));
			tabControl.setControlID("tabControl");
			tabControl.setLocation(new com.ms.wfc.ui.Point(8, 8));
			tabControl.setSize(new com.ms.wfc.ui.Point(480, 248));
			tabControl.setTabIndex(0);
			tabControl.setText("");
			tabControl.setSelectedIndex(1);
			tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
			teamsTab.setControlID("teamsTab");
			teamsTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
			teamsTab.setSize(new com.ms.wfc.ui.Point(472, 219));
			teamsTab.setTabIndex(0);
			teamsTab.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_TEAMS"));
			usersTab.setControlID("usersTab");
			usersTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
			usersTab.setSize(new com.ms.wfc.ui.Point(472, 219));
			usersTab.setTabIndex(1);
			usersTab.setText(com.renvonix.executive.locale.LString.getLocalizedString("Users"));
			teamList.setControlID("teamList");
			teamList.setLocation(new com.ms.wfc.ui.Point(8, 8));
			teamList.setSize(new com.ms.wfc.ui.Point(192, 150));
			teamList.setTabIndex(1);
			teamList.setText("");
			teamList.setSpecifics(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_117"));
			teamList.addOnSelectionChanged(new com.ms.wfc.core.EventHandler(this, "onTeamListSelectionChanged"));
			teamList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onTeamAddButtonClick"));
			selectTeamList.setControlID("selectTeamList");
			selectTeamList.setLocation(new com.ms.wfc.ui.Point(272, 8));
			selectTeamList.setSize(new com.ms.wfc.ui.Point(192, 202));
			selectTeamList.setTabIndex(7);
			selectTeamList.setText("");
			selectTeamList.setSpecifics(publishToTeamsLabel);
			selectTeamList.addOnSelectionChanged(new com.ms.wfc.core.EventHandler(this, "onSelectTeamListSelectionChanged"));
			selectTeamList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onTeamRemoveButtonClick"));
			teamAddButton.setControlID("teamAddButton");
			teamAddButton.setLocation(new com.ms.wfc.ui.Point(208, 80));
			teamAddButton.setSize(new com.ms.wfc.ui.Point(56, 23));
			teamAddButton.setTabIndex(4);
			teamAddButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_114"));
			teamAddButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTeamAddButtonClick"));
			teamRemoveButton.setControlID("teamRemoveButton");
			teamRemoveButton.setLocation(new com.ms.wfc.ui.Point(208, 112));
			teamRemoveButton.setSize(new com.ms.wfc.ui.Point(56, 23));
			teamRemoveButton.setTabIndex(5);
			teamRemoveButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_115"));
			teamRemoveButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTeamRemoveButtonClick"));
			unlistedTeamsLabel.setControlID("unlistedTeamsLabel");
			unlistedTeamsLabel.setLocation(new com.ms.wfc.ui.Point(8, 172));
			unlistedTeamsLabel.setSize(new com.ms.wfc.ui.Point(192, 16));
			unlistedTeamsLabel.setTabIndex(2);
			unlistedTeamsLabel.setTabStop(false);
			unlistedTeamsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_118"));
			unlistedTeamEdit.setControlID("unlistedTeamEdit");
			unlistedTeamEdit.setLocation(new com.ms.wfc.ui.Point(8, 189));
			unlistedTeamEdit.setSize(new com.ms.wfc.ui.Point(192, 20));
			unlistedTeamEdit.setTabIndex(3);
			unlistedTeamEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onUnlistedTeamEditChanged"));
			unlistedTeamEdit.setCaptionLabel(unlistedTeamsLabel);
			userList.setControlID("userList");
            userList.setLocation(new com.ms.wfc.ui.Point(8, 8));
            userList.setSize(new com.ms.wfc.ui.Point(192, 75));
			userList.setTabIndex(1);
			userList.setText("");
			userList.setSpecifics(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_120"));
			userList.addOnSelectionChanged(new com.ms.wfc.core.EventHandler(this, "onUserListSelectionChanged"));
			userList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onUserAddButtonClick"));
			userList.setSorting(com.ms.wfc.ui.SortOrder.NONE);
			userList.setScrollable(true);
			buddyList.setControlID("buddyList");
            buddyList.setLocation(new com.ms.wfc.ui.Point(8, 93));
            buddyList.setSize(new com.ms.wfc.ui.Point(192, 75));
			buddyList.setTabIndex(2);
			buddyList.setText("");
			buddyList.setSpecifics(com.renvonix.executive.locale.LString.getLocalizedString("PUBLISHING_DIALOG_BUDDY_LIST"));
			buddyList.addOnSelectionChanged(new com.ms.wfc.core.EventHandler(this, "onUserListSelectionChanged"));
			buddyList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onUserAddButtonClick"));
			buddyList.setSorting(com.ms.wfc.ui.SortOrder.NONE);
			buddyList.setScrollable(true);
			selectedUserList.setControlID("selectedUserList");
			selectedUserList.setLocation(new com.ms.wfc.ui.Point(272, 8));
			selectedUserList.setSize(new com.ms.wfc.ui.Point(192, 201));
			selectedUserList.setTabIndex(7);
			selectedUserList.setText("");
			selectedUserList.setSpecifics(publishToMembersLabel);
            selectedUserList.setSorting(com.ms.wfc.ui.SortOrder.NONE);
			selectedUserList.addOnSelectionChanged(new com.ms.wfc.core.EventHandler(this, "onselectedUserListSelectionChanged"));
			selectedUserList.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onUserRemoveButtonClick"));
			userAddButton.setControlID("userAddButton");
			userAddButton.setLocation(new com.ms.wfc.ui.Point(208, 80));
			userAddButton.setSize(new com.ms.wfc.ui.Point(56, 23));
			userAddButton.setTabIndex(4);
			userAddButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_114"));
			userAddButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUserAddButtonClick"));
			userRemoveButton.setControlID("userRemoveButton");
			userRemoveButton.setLocation(new com.ms.wfc.ui.Point(208, 112));
			userRemoveButton.setSize(new com.ms.wfc.ui.Point(56, 23));
			userRemoveButton.setTabIndex(5);
			userRemoveButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_115"));
			userRemoveButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUserRemoveButtonClick"));
			unlistedMemberLabel.setControlID("unlistedMemberLabel");
			unlistedMemberLabel.setLocation(new com.ms.wfc.ui.Point(8, 172));
			unlistedMemberLabel.setSize(new com.ms.wfc.ui.Point(192, 16));
			unlistedMemberLabel.setTabIndex(2);
			unlistedMemberLabel.setTabStop(false);
			unlistedMemberLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_116"));
			unlistedUserEdit.setControlID("unlistedUserEdit");
			unlistedUserEdit.setLocation(new com.ms.wfc.ui.Point(8, 189));
			unlistedUserEdit.setSize(new com.ms.wfc.ui.Point(192, 20));
			unlistedUserEdit.setTabIndex(3);
			unlistedUserEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onUnlistedUserEditChanged"));
			unlistedUserEdit.setCaptionLabel(unlistedMemberLabel);
			if (showSave)
			{
				saveCheck.setControlID("saveCheck");
				saveCheck.setLocation(new com.ms.wfc.ui.Point(10, 264));
				saveCheck.setSize(new com.ms.wfc.ui.Point(224, 18));
				saveCheck.setTabIndex(1);
				saveCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PublishingDialog_119"));
			}
			else
			{
				saveCheck.setVisible(false);
			}
			if (currentPolicy != null && currentPolicy.canPublishToAll)
			{
				publishToAllCheck.setControlID("publishToAllCheck");
				// Sits beside the save check at x 282 when that check is shown, and takes its
				// place at x 10 otherwise.
				publishToAllCheck.setLocation(new com.ms.wfc.ui.Point((showSave?282:10), 264));
				publishToAllCheck.setSize(new com.ms.wfc.ui.Point(130, 18));
				publishToAllCheck.setTabIndex(2);
				publishToAllCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PUBLISH_TO_ALL"));
				publishToAllCheck.setChecked(currentPolicy.isPublishedToAll);
			}
			else
			{
				publishToAllCheck.setVisible(false);
			}
            setNewControls(new com.ms.wfc.ui.Control[] { saveCheck, publishToAllCheck, tabControl });
            // The users tab is added before the teams tab, so when both are shown, users is index
            // 0 and teams is index 1. Those are the indexes saved under DEFAULT_TAB_KEY.
            if ((showTypes & SHOW_USERS) != 0)
			{
                tabControl.add(usersTab);
			}
			if ((showTypes & SHOW_TEAMS) != 0)
			{
                tabControl.add(teamsTab);
			}
            teamsTab.setNewControls(new com.ms.wfc.ui.Control[]{ unlistedTeamsLabel, unlistedTeamEdit, teamRemoveButton, teamAddButton, selectTeamList, teamList } );
            usersTab.setNewControls(new com.ms.wfc.ui.Control[]{ unlistedMemberLabel, unlistedUserEdit, userRemoveButton, userAddButton, selectedUserList, userList, buddyList } );
		}
		
		/// <summary>
		/// Set once in the constructor from showTypes and passed to the not-found page in
		/// processOk.
		/// </summary>
		private readonly System.String       notFoundMessage;
		private bool savePublishingPolicy;
		
		private bool allowSelectSelf;
		
		/// <summary>
		/// These are bit flags; SHOW_USERS|SHOW_TEAMS (3) shows both tabs.
		/// </summary>
		public const int SHOW_USERS = 1;
		public const int SHOW_TEAMS = 2;
		
		private const System.String PUBLISHING_OPTIONS_PROFILE_KEY = "PublishingDialog.Settings";
		private static readonly string DEFAULT_TAB_KEY = PUBLISHING_OPTIONS_PROFILE_KEY + "\\Default Tab";
		
		private System.String baseHelpID;
		
		/// <summary>
		/// Passed to Sorting.sort, which orders by the result of UserStatusContext.compareUsers.
		/// Every element must be a BoundUser or the cast throws.
		/// </summary>
		public class UserStatusComparator:com.fenvovio.jgl.BinaryPredicate
		{
            public virtual bool execute(System.Object first, System.Object second)
            {
                com.renvonix.admin.BoundUser user1 = (com.renvonix.admin.BoundUser)first;
                com.renvonix.admin.BoundUser user2 = (com.renvonix.admin.BoundUser)second;
                return com.renvonix.admin.client.UserStatusContext.getSingleton().compareUsers(user1, user2);
            }

			public UserStatusComparator(PublishingDialog enclosingInstance)
			{
				this.outerInst = enclosingInstance;
			}
			
			private com.renvonix.admin.ui.PublishingDialog outerInst;
		}
		
		/// <summary>
		/// May be null. In that case nothing is preselected, the publish-to-all check stays hidden,
		/// and the built policy gets a null owner.
		/// </summary>
		private PublishingPolicy currentPolicy;
		
		private com.renvonix.ui.StandardDialog dialog;

		private com.renvonix.client.ClientContext clientContext;
		private com.renvonix.admin.IAdmin admin;
		private com.renvonix.admin.PublishingPolicy policy;

        /// <summary>
        /// Both sets hold PrincipalListItem wrappers, and membership is tested with get(...) ==
        /// null.
        /// </summary>
        private readonly com.fenvovio.jgl.HashSet cannotRemoveSet;
        private readonly com.fenvovio.jgl.HashSet cannotAddSet;

        /// <summary>
        /// The parent form passed to StandardDialog in showPageModal.
        /// </summary>
        private readonly com.ms.wfc.ui.Form owner;

		#region -- Controls --

        private com.ms.wfc.core.Container components;

		private com.renvonix.ui.FlatTabControl tabControl;
		private com.renvonix.ui.StandardTabPage teamsTab;
		private com.renvonix.ui.StandardTabPage usersTab;
		private PrincipalListView teamList;
		private PrincipalListView selectTeamList;
		private PrincipalListView userList;
		private PrincipalListView selectedUserList;
		private com.renvonix.ui.FlatButton teamAddButton;
		private com.renvonix.ui.FlatButton teamRemoveButton;
		private com.renvonix.ui.FlatButton userRemoveButton;
		private com.renvonix.ui.FlatLabel unlistedMemberLabel;
		private com.renvonix.ui.FlatEdit unlistedUserEdit;
		private com.renvonix.ui.FlatButton userAddButton;
		private com.renvonix.ui.FlatLabel unlistedTeamsLabel;
		private com.renvonix.ui.FlatEdit unlistedTeamEdit;
		private com.renvonix.ui.FlatCheckBox saveCheck;
		private PrincipalListView buddyList;
        private com.renvonix.ui.FlatCheckBox publishToAllCheck;
        #endregion -- Controls --
    }
}
