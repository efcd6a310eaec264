/*
 * Edits the default security policy that an item's secure-object policy hands to its child item
 * types, for one principal at a time. A list of principals sits beside a grid of check boxes with
 * one column per item type and one row per right. The radio pair chooses whether the rows are
 * access rights or notification rights. Every edit reads the child policy for the column's type
 * from the shared policy, changes the principal's mask and stores it back, then tells the mediator
 * there are changes. After that, updatePanel redraws every check box from the policy, with
 * isRefreshingPolicy stopping those redraws from being treated as new edits.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.admin;
using com.renvonix.admin.ui;
using com.renvonix.admin.secureObjects;
using com.renvonix.executive.locale;
using Array = com.fenvovio.jgl.Array;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.repository.app
{
	public partial class ItemTypeDefaultsPage : StandardPage
	{
		private FlatLabel label;
		/// <summary>
		/// Supplies the principals, the policy, the selected principal, the radio states and the
		/// edit permission, and receives setHasChanges after each edit.
		/// </summary>
		private AdvancedSecurityMediator mediator;
		/// <summary>
		/// Shared sort order for rights; row indexes in the panel, in onPolicyChanged and in
		/// updatePanel all rely on sorting with this same predicate.
		/// </summary>
		private static BinaryPredicate sortRightsArray = new BinaryPredicateImpl();
		private FlatGroupBox policyGroupBox;
        /// <summary>
        /// The policy that is edited in place; its default child policies per item type hold the
        /// masks shown in the grid.
        /// </summary>
        private SecureObjectPolicy policy;		
		private PolicyListView principalList;
		private PolicyPanel policyPanel;
		private FlatRadioButton permissionsRadio;
		private FlatRadioButton notificationsRadio;
		private FlatCheckBox usersCheck;
		private FlatCheckBox teamsCheck;
		/// <summary>
		/// True while updatePanel is setting check boxes, so that the resulting check-changed
		/// events are ignored by onPolicyChanged.
		/// </summary>
		private bool isRefreshingPolicy = false;
		private Sequence principals;

		/// <summary>
		/// The order matters: initForm needs the mediator for the radio and enabled states,
		/// loadPrincipalList needs the controls, and the selection must exist before the panel is
		/// filled.
		/// </summary>
		public ItemTypeDefaultsPage(AdvancedSecurityMediator mediator)
		{
			setLocalizationMode(2);
			// Each page keeps its own mediator, so each dialog is told about its own changes.
			this.mediator = mediator;
			principals = mediator.getPrincipals();
			policy = mediator.getSecureObjectPolicy();
			initForm();
			setHelpID("Item_Policy_Defaults");
			loadPrincipalList();
			principalList.setSelected(mediator.getSelectedPrincipal());
			// Loads the rows for whichever radio the mediator reported as checked and fills the
			// check boxes for the selected principal.
			onPolicyRadioChanged(null, null);
			setLayout(0);
		}

		/// <summary>
		/// Rebuilds the principal list from the mediator's sequence under the two filter boxes
		/// while keeping the current selection. Any exception is passed to
		/// ApplicationContext.report.
		/// </summary>
		private void loadPrincipalList()
		{
			bool teamFilterState = teamsCheck.getChecked();
			bool userFilterState = usersCheck.getChecked();

			try
			{
				Object previousPrincipal = null;
				// The selected target is captured before removeAllItems clears the list; it is
				// restored after the list is refilled.
				ListItem[] selected = principalList.getSelectedItems();
				if(selected != null && selected.Length > 0)
				{
					previousPrincipal = ((PrincipalListItem)selected[0]).getTarget();
				}

				principalList.beginUpdate();
				principalList.removeAllItems();
				
				java.util.Enumeration e = principals.elements();
				while(e.hasMoreElements())
				{
					Object principal = e.nextElement();
					
					// Everyone is always listed, BoundUser entries only when usersCheck is set,
					// and String or Role entries (teams) only when teamsCheck is set.
					if(principal is Everyone ||
						(principal is BoundUser && userFilterState) ||
						((principal is String || principal is Role) && teamFilterState) )
					{
						principalList.addItem(new PrincipalListItem(principal));
					}
				}

				// If the previous principal was filtered out or was null, setSelected falls back
				// to the first item.
				principalList.setSelected(previousPrincipal);
				principalList.resizeListWidth();
				// Widens the single column to at least the list's width, so rows span the whole
				// control.
				ColumnHeader ch = principalList.getColumn(0);
				if(ch.getWidth() < principalList.getWidth())
					ch.setWidth(principalList.getWidth());
				principalList.endUpdate();

				updatePanel();
			}
			catch(Exception t)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t));
			}
		}

		/// <summary>
		/// Handles one check box click: the event's itemTypeIndex picks the column's item type and
		/// policyItemIndex picks the row's right. Every selected principal's mask in that type's
		/// child policy is then rewritten.
		/// </summary>
		private void onPolicyChanged(Object sender, Event eventIn)
		{
			// Clicks raised by updatePanel's own setItemCheck calls land here and must not be
			// written back to the policy.
			if(isRefreshingPolicy)
				return;

			PolicyCheckEvent ev = (PolicyCheckEvent)eventIn;

			Array itemTypes = policyPanel.getItemTypes();
			SecureObjectRights rights = (SecureObjectRights)itemTypes.at(ev.itemTypeIndex);

		    // Each item type has its own default child policy, so the same row in another column
		    // changes a different policy.
		    SecureObjectPolicy objPolicy = policy.getDefaultChildPolicy(rights.getSecureObjectType());

			bool permissions = permissionsRadio.getChecked();
			Array rightArray = (permissions) ?
				policyPanel.getAccessRights() : policyPanel.getNotificationRights();

			// The rights are copied and sorted the same way loadAccessList and
			// loadNotificationList order the rows, so policyItemIndex maps to the right shown on
			// that row.
			Array arr = new Array(rightArray);
			Sorting.sort(arr, sortRightsArray);
			Right right = (Right)arr.at(ev.policyItemIndex);

			bool checkState = ev.newValue == CheckState.CHECKED;
			ListItem[] items = principalList.getSelectedItems();
			for (int i = 0; i < items.Length; i ++)
			{
				object principal = ((PrincipalListItem)items[i]).getTarget();

				if(principal is String)
				{
					String team = principal as String;
					long acc = objPolicy.getTeamAccess(team);
					long notif = objPolicy.getTeamNotification(team);

					// Access is replaced rather than merged. Checking sets the implied rights of
					// the clicked bit, and unchecking sets those implied rights minus the bit. For
					// example, if getImpliedAccessRights(4) returned 7, checking gives 7 and
					// unchecking gives 3.
					if(permissions && checkState == true)
						acc = policy.getImpliedAccessRights(right.getMaskBit());
					else if(permissions && checkState != true)
						acc = policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();

					// Notifications toggle a single bit: bit ^ -1L is its complement. With notif 3
					// and bit 2, checking leaves 3 and unchecking gives 1.
					if(!permissions && checkState == true)
						notif |= right.getMaskBit();
					else if(!permissions && checkState != true)
						notif &= (right.getMaskBit() ^ -1L);
					
					objPolicy.setTeamPolicy(team, acc, notif);
					// The modified child policy is stored back into the shared policy after each
					// principal is handled.
					policy.setDefaultChildPolicy(objPolicy);
				}
				else if (principal is Role)
				{
					Role role = (Role)principal;
					long acc = objPolicy.getRoleAccess(role);
					long notif = objPolicy.getRoleNotification(role);

					if(permissions && checkState == true)
						acc = policy.getImpliedAccessRights(right.getMaskBit());
					else if(permissions && checkState != true)
						acc = policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();

					if(!permissions && checkState == true)
						notif |= right.getMaskBit();
                    else if (!permissions && checkState != true)
						notif &= (right.getMaskBit() ^ -1L);
					
					objPolicy.setRolePolicy(role, acc, notif);
					policy.setDefaultChildPolicy(objPolicy);
				}
				else if (principal is BoundUser)
				{
					BoundUser boundUser = (BoundUser)principal;
					// For the policy owner, access clicks change nothing, so the grid keeps
					// showing the owner's stored rights once it is redrawn.
					if(boundUser.Equals(policy.owner) && permissions == true)
					{
						// Owners must always have full privilages, disregard this request and
						// fire the event again so that the state is correctly updated in the UI.
						ev.newValue = CheckState.CHECKED;
					}
					else
					{
						long acc = objPolicy.getUserAccess(boundUser);
						long notif = objPolicy.getUserNotification(boundUser);

						if(permissions && checkState == true)
							acc = policy.getImpliedAccessRights(right.getMaskBit());
						else if(permissions && checkState != true)
							acc = policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();

						if(!permissions && checkState == true)
							notif |= right.getMaskBit();
						else if(!permissions && checkState != true)
							notif &= (right.getMaskBit() ^ -1L);

						objPolicy.setUserPolicy(boundUser, acc, notif);
						policy.setDefaultChildPolicy(objPolicy);
					}
				}
				else
				{
					// Everyone has only a default user access mask, so notification clicks are not
					// stored for it.
					if(!permissions)
					{
						ev.newValue = CheckState.UNCHECKED;
					}
					else
					{
						// editing rights for everyone, the access for this type
						// of object is equivalent to the defaut rights for users.
						long acc = objPolicy.getDefaultUserAccessMask();
						if(checkState)
						{
							acc = policy.getImpliedAccessRights(right.getMaskBit());
						}
						else if(!checkState)
						{
							acc = policy.getImpliedAccessRights(right.getMaskBit()) - right.getMaskBit();
						}

						objPolicy.setDefaultUserAccessMask(acc);
						policy.setDefaultChildPolicy(objPolicy);
					}
				}

				// Let the properties dialog save the whole policy when the user presses ok.
				mediator.setHasChanges(true);
			}
			// Redraws every check box from the updated policy. Because implied rights can set or
			// clear other rows, more boxes than the clicked one may change.
			updatePanel();

			// Refresh this control based on what the update returned.
			ev.newValue = policyPanel.getItemCheck(ev.itemTypeIndex, ev.policyItemIndex);
			// Reads the state that updatePanel derived for the clicked box and writes it into the
			// event and the box.
			policyPanel.setItemCheck(ev.itemTypeIndex, ev.policyItemIndex, ev.newValue);
		}

		/// <summary>
		/// Relabels the rows for the chosen mode and then refreshes their check states; both radios
		/// call this when their state changes.
		/// </summary>
		private void onPolicyRadioChanged(Object sender, Event e)
		{
			if(permissionsRadio.getChecked())
			{
				policyPanel.loadAccessList();
			}
			else
			{
				policyPanel.loadNotificationList();
			}
			updatePanel();
		}

		/// <summary>
		/// Either filter box rebuilds the principal list, which also refreshes the panel.
		/// </summary>
		private void onPrincipalCheckChanged(Object sender, Event @event)
		{
			loadPrincipalList();
		}

		/// <summary>
		/// A new selection reloads the rows and refreshes the check states for the newly selected
		/// principal.
		/// </summary>
		private void onPrincipalSelectionChanged(Object source, Event e)
		{
			onPolicyRadioChanged(null, null);
		}

		/// <summary>
		/// Sets every visible check box from the policy masks. A box is checked when the
		/// principal's access or notification mask for that column's type has the row's bit.
		/// </summary>
		private void updatePanel()
		{
			if(isRefreshingPolicy == true) return;

			Array itemTypes = policyPanel.getItemTypes();

			ListItem[] items = principalList.getSelectedItems();
			// With an empty list or no selection, every box is cleared.
			if(items.Length == 0)
			{
				// No principals - no selection - clear all entries in the policy panel.
				policyPanel.setAllItemsCheckedState(false);
				return;
			}

			try
			{
				// Set before any setItemCheck call, so the check-changed events it causes are
				// ignored. The finally block resets it even if a lookup throws.
				isRefreshingPolicy = true;
				for (int itemTypeIdx = 0; itemTypeIdx < itemTypes.size(); itemTypeIdx ++)
				{
					SecureObjectRights rights = (SecureObjectRights)itemTypes.at(itemTypeIdx);

					SecureObjectPolicy objPolicy = policy.getDefaultChildPolicy(rights.getSecureObjectType());

					bool permissions = permissionsRadio.getChecked();
					Array rightArray = (permissions) ?
						policyPanel.getAccessRights() : policyPanel.getNotificationRights();

					Array arr = new Array(rightArray);						
					Sorting.sort(arr, sortRightsArray);

					for(int rightsIdx = 0; rightsIdx < arr.size(); rightsIdx++)
					{
						Right right = (Right)arr.at(rightsIdx);
						// affected is reassigned for each selected principal, so the last one
						// decides. The list is single-select in initForm.
						bool affected = false;

						for (int severalIdx = 0; severalIdx < items.Length; severalIdx++)
						{
							PrincipalListItem item = (PrincipalListItem)items[severalIdx];
							Object principal = item.getTarget();

							if(principal is String)
							{
								String team = (String) principal;
								long mask = (permissions)
									? objPolicy.getTeamAccess(team) : objPolicy.getTeamNotification(team);
								affected = (mask & right.getMaskBit()) != 0;
							}
							else if (principal is Role)
							{
								Role role = (Role) principal;
								long mask = (permissions)
									? objPolicy.getRoleAccess(role) : objPolicy.getRoleNotification(role);
								affected = (mask & right.getMaskBit()) != 0;
							}
							else if (principal is BoundUser)
							{
								BoundUser user = (BoundUser) principal;
								long userMask = (permissions)
									? objPolicy.getUserAccess(user) : objPolicy.getUserNotification(user);
								affected = (userMask & right.getMaskBit()) != 0;
							}
							else if(permissions) // Everyone
							{
								// editing rights for everyone, the access for this type
								// of object is equivalent to the defaut rights for users.
								long defaultUserMask = objPolicy.getDefaultUserAccessMask();
								// Everyone only has a default user access mask. In notification
								// mode no branch applies and affected stays false.
								affected = (defaultUserMask & right.getMaskBit()) != 0;
							}
						}

						// For example, with mask 5 and bit 4, 5 & 4 is 4, which is nonzero, so the
						// box is checked.
						int policyItemState = (affected) ? CheckState.CHECKED : CheckState.UNCHECKED;
						policyPanel.setItemCheck(itemTypeIdx, rightsIdx, policyItemState);
					}
				}
			}
			finally
			{
				isRefreshingPolicy = false;
			}
		}

		/// <summary>
		/// Creates and places the controls and wires their handlers.
		/// </summary>
		private void initForm()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Item_Policy_Defaults"));
			this.setClientSize(new Point(375, 245));

			label = new FlatLabel();
			principalList = new PolicyListView();
			policyGroupBox = new FlatGroupBox();
			permissionsRadio = new FlatRadioButton();
			notificationsRadio = new FlatRadioButton();
			policyPanel = new PolicyPanel();
			usersCheck = new FlatCheckBox();
			teamsCheck = new FlatCheckBox();
            label.setControlID("label");
			label.setLocation(new Point(8, 8));
			label.setSize(new Point(355, 24));
			label.setTabIndex(0);
			label.setTabStop(false);
			label.setText(LString.getLocalizedString("RENVONIX_THESE_SETTING_CONTROL"));
			principalList.setLocation(new Point(8, 34));
			principalList.setSize(new Point(146, 174));
			principalList.setTabIndex(1);
			principalList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			principalList.setHideSelection(false);
			// Single selection keeps updatePanel and onPolicyChanged working on one principal at a
			// time.
			principalList.setMultiSelect(false);
			principalList.setSpecifics(LString.getLocalizedString("RENVONIX_PRINCIPALS"));
			principalList.setSorting(SortOrder.NONE);
			principalList.addOnSelectionChanged(new EventHandler(this, "onPrincipalSelectionChanged"));
			this.policyGroupBox.setControlID("policyGroupBox");
			this.policyGroupBox.setLocation(new Point(161, 28));
			this.policyGroupBox.setSize(new Point(200, 180));
			this.policyGroupBox.setTabIndex(2);
			this.policyGroupBox.setTabStop(false);
			this.policyGroupBox.setText(LString.getLocalizedString("RENVONIX_POLICY"));
			this.permissionsRadio.setControlID("permissionsRadio");
			this.permissionsRadio.setLocation(new Point(8, 16));
			this.permissionsRadio.setSize(new Point(90, 23));
			this.permissionsRadio.setTabIndex(0);
			this.permissionsRadio.setText(LString.getLocalizedString("RENVONIX_PERMISSION_1"));
			this.permissionsRadio.addOnCheckedChanged(new EventHandler(this, "onPolicyRadioChanged"));
			// Each radio takes its initial state from the mediator, so the page opens in the mode
			// the mediator reports.
			this.permissionsRadio.setChecked(mediator.getPermissionRadioCheckState());
			this.notificationsRadio.setControlID("notificationsRadio");
			this.notificationsRadio.setLocation(new Point(99, 16));
			this.notificationsRadio.setSize(new Point(93, 23));
			this.notificationsRadio.setTabIndex(1);
			this.notificationsRadio.setText(LString.getLocalizedString("RENVONIX_NOTIFICATI"));
			this.notificationsRadio.addOnCheckedChanged(new EventHandler(this, "onPolicyRadioChanged"));
			this.notificationsRadio.setChecked(mediator.getNotificationRadioCheckState());
			this.policyPanel.setLocation(new Point(8, 42));
			this.policyPanel.setSize(new Point(184, 128));
			this.policyPanel.setTabIndex(2);
			this.policyPanel.setBorderStyle(BorderStyle.FIXED_SINGLE);
			// Without edit permission, the panel and all of its check boxes are disabled.
			this.policyPanel.setEnabled(mediator.getCanEditPermissions());
			this.policyPanel.addOnPolicyChanged(new EventHandler(this, "onPolicyChanged"));
			this.usersCheck.setControlID("usersCheck");
			this.usersCheck.setLocation(new Point(8, 213));
			this.usersCheck.setSize(new Point(90, 23));
			this.usersCheck.setTabIndex(3);
			this.usersCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_USERS"));
			// Both filters start checked, so every principal is listed when the page opens.
			this.usersCheck.setChecked(true);
			this.usersCheck.addOnCheckedChanged(new EventHandler(this, "onPrincipalCheckChanged"));
			this.teamsCheck.setControlID("teamsCheck");
			this.teamsCheck.setLocation(new Point(110, 213));
			this.teamsCheck.setSize(new Point(165, 23));
			this.teamsCheck.setTabIndex(4);
			this.teamsCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_TEAMS_AND"));
			this.teamsCheck.setChecked(true);
			this.teamsCheck.addOnCheckedChanged(new EventHandler(this, "onPrincipalCheckChanged"));
			setNewControls(new Control[] {
                principalList,
				policyGroupBox,
				label,
				usersCheck,
				teamsCheck
			});
			policyGroupBox.setNewControls(new Control[] {
				notificationsRadio,
				permissionsRadio,
				policyPanel
			});
		} // end of initForm()

		// Mini class to make writing the policy table easier
		//
		private class PolicyItem : IPolicyControls
		{
			PolicyCheckBox[] policyCheckBoxes;
			int policyItemIndex;
			int itemTypeCount;
			PolicyPanel policyPanel;
			FlatLabel policyLabel;
			Right right;

			/// <summary>
			/// Builds one row: a label and one check box per item type, added to the panel.
			/// policyItemIndex is the row and i is the column.
			/// </summary>
			public PolicyItem(PolicyPanel policyPanel, int policyItemIndex, int itemTypeCount)
			{
				this.policyPanel = policyPanel;
				this.policyItemIndex = policyItemIndex;
				this.itemTypeCount = itemTypeCount;

				policyLabel = new FlatLabel();
                // Rows are 20 pixels apart (16 high plus 4 of spacing); row 2's label sits at y =
                // 27 + 2 * 20 = 67.
                policyLabel.setLocation(IPolicyControls.LABEL_OFFSET_X, IPolicyControls.LABEL_OFFSET_Y + policyItemIndex * (IPolicyControls.LABEL_SIZE_Y + IPolicyControls.LABEL_SPACING_Y));
				policyLabel.setSize(IPolicyControls.LABEL_SIZE_X, IPolicyControls.LABEL_SIZE_Y);
				policyPanel.add(policyLabel);
				policyCheckBoxes = new PolicyCheckBox[itemTypeCount];
				for (int i = 0; i < itemTypeCount; i++)
				{
					PolicyCheckBox policyCheckBox = new PolicyCheckBox(policyItemIndex, i);
					policyCheckBoxes[i] = policyCheckBox;
					policyPanel.add(policyCheckBox);
					policyCheckBox.setSize(new Point(IPolicyControls.CHECKBOX_SIZE_X, IPolicyControls.CHECKBOX_SIZE_Y));
					// Column i is at x = 92 + i * 22, so column 2 is at 136. Row r is at y = 26 +
					// r * 20, one pixel above its label.
					policyCheckBox.setLocation(IPolicyControls.CHECKBOX_OFFSET_X + i * (IPolicyControls.CHECKBOX_SIZE_X + IPolicyControls.CHECKBOX_SPACING_X), IPolicyControls.CHECKBOX_OFFSET_Y + policyItemIndex * (IPolicyControls.CHECKBOX_SIZE_Y + IPolicyControls.CHECKBOX_SPACING_Y));
					// The shared counter on the panel numbers the boxes row by row in creation
					// order.
					policyCheckBox.setTabIndex(policyPanel.tabIndex++);
				}
			}
			
			public void addOnPolicyChanged(EventHandler handler)
			{
				for (int i = 0; i < policyCheckBoxes.Length; i++)
				{
					policyCheckBoxes[i].addOnPolicyChanged(handler);
				}
			}

			/// <summary>
			/// A column index beyond this row's boxes reads as unchecked rather than throwing.
			/// </summary>
			public int getItemCheck(int itemTypeIndex)
			{
				if (itemTypeIndex >= itemTypeCount)
					return CheckState.UNCHECKED;
		
				return policyCheckBoxes[itemTypeIndex].getCheckState();
			}
			
			public void setAllItemsCheckedState(bool @checked)
			{
				for (int i = 0; i < policyCheckBoxes.Length; i++)
				{
					policyCheckBoxes[i].setChecked(@checked);
				}
			}
			
			/// <summary>
			/// An out-of-range column is ignored.
			/// </summary>
			public void setChecked(int itemTypeIndex, int checkState)
			{
				if (itemTypeIndex >= itemTypeCount)
					return;
		
				policyCheckBoxes[itemTypeIndex].setCheckState(checkState);
			}

			public void setEnabled(bool enabled)
			{
				for (int i = 0; i < policyCheckBoxes.Length; i++)
				{
					policyCheckBoxes[i].setEnabled(enabled);
				}
			}
			
			public void setRight(Right right)
			{
				this.right = right;
			}

			public void setText(String text)
			{
				policyLabel.setText(text);
			}

			public void setVisible(bool visible)
			{
				policyLabel.setVisible(visible);
				for(int i = 0; i < policyCheckBoxes.Length; i++)
				{
					policyCheckBoxes[i].setVisible(visible);
				}
			}
		}
	
		private class PolicyCheckBox : FlatCheckBox
		{
			/// <summary>
			/// Fixed row and column of this box, passed in every event it raises.
			/// </summary>
			private readonly int policyItemIndex;
			private readonly int itemTypeIndex;
			private EventHandler checkChangedHandler;

			public PolicyCheckBox(int policyItemIndex, int itemTypeIndex)
			{
				this.policyItemIndex = policyItemIndex;
				this.itemTypeIndex = itemTypeIndex;
				addOnCheckedChanged(new EventHandler(this, "onCheckChanged"));
			}

			/// <summary>
			/// Holds a single handler; a later call replaces the earlier one.
			/// </summary>
			public void addOnPolicyChanged(EventHandler checkChangedHandler)
			{
				this.checkChangedHandler = checkChangedHandler;
			}

			private void onCheckChanged(Object @object, Event @event)
			{
				if(checkChangedHandler != null)
				{
					// Forwards the box's new state together with its row and column to the page's
					// onPolicyChanged.
					checkChangedHandler.invoke(this, new PolicyCheckEvent(policyItemIndex, itemTypeIndex, getCheckState()));
				}
			}
		}
		
		private class PolicyCheckEvent : Event
		{
			public readonly int policyItemIndex;
			public readonly int itemTypeIndex;
			/// <summary>
			/// Not readonly: onPolicyChanged overwrites it with the state read back after the
			/// redraw.
			/// </summary>
			public int newValue;

			public PolicyCheckEvent(int policyItemIndex, int itemTypeIndex, int newValue)
			{
				this.policyItemIndex = policyItemIndex;
				this.itemTypeIndex = itemTypeIndex;
				this.newValue = newValue;
			}
		}

		/// <summary>
		/// Layout constants shared by the rows, the check boxes and the column icons. Icons use the
		/// same x step as the check boxes, so each icon sits over its column.
		/// </summary>
		private interface IPolicyControls
		{
			// Checkbox constants
			const int CHECKBOX_OFFSET_X = 92;
			const int CHECKBOX_OFFSET_Y = 26;
			const int CHECKBOX_SPACING_X = 6;
			const int CHECKBOX_SPACING_Y = 4;
			const int CHECKBOX_SIZE_X = 16;
			const int CHECKBOX_SIZE_Y = 16;

			// Label constants
			const int LABEL_OFFSET_X = 8;
			const int LABEL_OFFSET_Y = 27;
			const int LABEL_SPACING_X = 4;
			const int LABEL_SPACING_Y = 4;
			const int LABEL_SIZE_X = 80;
			const int LABEL_SIZE_Y = 16;

			// Rights icon constants
			const int RIGHTS_IMAGE_OFFSET_X = 92;
			const int RIGHTS_IMAGE_OFFSET_Y = 26;
			const int RIGHTS_IMAGE_SPACING_X = 6;
			const int RIGHTS_IMAGE_SPACING_Y = 4;
			const int RIGHTS_IMAGE_SIZE_X = 16;
			const int RIGHTS_IMAGE_SIZE_Y = 16;
		}

		private partial class PolicyPanel : Panel, IPolicyControls
		{
			/// <summary>
			/// Item types in column order, taken from SecureObjectTypes.getSecureObjectList.
			/// </summary>
			Array itemTypesArray;
			Array policyItemsArray;
			Array accessRightsArray;
			Array notificationsRightsArray;
			RenvonixToolTip tooltip = new RenvonixToolTip();

			/// <summary>
			/// Running tab index incremented by each PolicyItem as it adds its check boxes.
			/// </summary>
			public int tabIndex;
			private RightsImage[] images;

			public PolicyPanel()
			{
				itemTypesArray = new Array();
				policyItemsArray = new Array();
				accessRightsArray = new Array();
				notificationsRightsArray = new Array();

				// Only the design, drawing, unknown and BOM table types get a column, in the order
				// the list returns them.
				SecureObjectRights[] allItemTypes = SecureObjectTypes.getSecureObjectList();
				for (int i = 0; i < allItemTypes.Length; i++)
				{
					switch (allItemTypes[i].getSecureObjectType())
					{
						case SecureObjectTypes.DESIGN :
						case SecureObjectTypes.DRAWING :
						case SecureObjectTypes.UNKNOWN :
						case SecureObjectTypes.BOMTABLE :
							itemTypesArray.add(allItemTypes[i]);
							break;
					}
				}

				// initRights must run first, because initUI sizes the row count from the rights
				// arrays.
				initRights();
				initUI();
			}

			public void addOnPolicyChanged(EventHandler handler)
			{
				for (int i = 0; i < policyItemsArray.size(); i ++)
				{
					((PolicyItem)policyItemsArray.at(i)).addOnPolicyChanged(handler);
				}
			}

			public Array getAccessRights()
			{
				return accessRightsArray;
			}

			/// <summary>
			/// Indexes past the columns or the rows read as unchecked.
			/// </summary>
			public int getItemCheck(int itemTypeIndex, int rightsIndex)
			{
				if(itemTypeIndex >= itemTypesArray.size() || rightsIndex >= policyItemsArray.size())
					return CheckState.UNCHECKED;
				PolicyItem item = (PolicyItem)policyItemsArray.at(rightsIndex);
				return (item.getItemCheck(itemTypeIndex));
			}

			public Array getItemTypes()
			{
				return itemTypesArray;
			}

			public Array getNotificationRights()
			{
				return notificationsRightsArray;
			}

			/// <summary>
			/// Shows the sorted access rights on the first rows and hides the rest. For example,
			/// with 6 rows and 4 access rights, rows 4 and 5 are hidden.
			/// </summary>
			public void loadAccessList()
			{
				int itemCount = accessRightsArray.size();
				int i;

				Array arr = new Array(accessRightsArray);
				Sorting.sort(arr, sortRightsArray);

				for (i = 0; i < policyItemsArray.size(); i++)
				{
					PolicyItem it = (PolicyItem) policyItemsArray.at(i);
					if (i >= itemCount)
					{
						it.setVisible(false);
						continue;
					}

					Right right = (Right)arr.at(i);
					it.setVisible(true);
					it.setText(right.getName());
					it.setRight(right);
				}
			}

			/// <summary>
			/// Same as loadAccessList but uses the notification rights.
			/// </summary>
			public void loadNotificationList()
			{
				int itemCount = notificationsRightsArray.size();
				int i;

				Array arr = new Array(notificationsRightsArray);
				Sorting.sort(arr, sortRightsArray);

				for (i = 0; i < policyItemsArray.size(); i++)
				{
					PolicyItem it = (PolicyItem) policyItemsArray.at(i);
					if (i >= itemCount)
					{
						it.setVisible(false);
						continue;
					}

					Right right = (Right)arr.at(i);
					it.setVisible(true);
					it.setText(right.getName());
					it.setRight(right);
				}
			}

			public void setAllItemsCheckedState(bool @checked)
			{
				for (int i = 0; i < policyItemsArray.size(); i ++)
				{
					((PolicyItem)policyItemsArray.at(i)).setAllItemsCheckedState(@checked);
				}
			}

			public override void setEnabled(bool enabled)
			{
				base.setEnabled(enabled);
				for (int i = 0; i < policyItemsArray.size(); i ++)
				{
					((PolicyItem)policyItemsArray.at(i)).setEnabled(enabled);
				}
			}
			
			/// <summary>
			/// Indexes past the columns or the rows are ignored.
			/// </summary>
			public void setItemCheck(int itemTypeIndex, int rightsIndex, int checkState)
			{
				if(itemTypeIndex >= itemTypesArray.size() || rightsIndex >= policyItemsArray.size())
					return;

				PolicyItem item = (PolicyItem)policyItemsArray.at(rightsIndex);
				item.setChecked(itemTypeIndex, checkState);
			}

			/// <summary>
			/// Tooltip for a column icon: a localized label for known types, otherwise the type's
			/// own name.
			/// </summary>
			private String getToolTipText( SecureObjectRights rights)
			{
				String toolTipString;
                int objectType = rights.getSecureObjectType();
                switch (objectType)
				{
					case SecureObjectTypes.DESIGN:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderDesign");
						break;
					case SecureObjectTypes.DRAWING:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderDrawing");
						break;
					case SecureObjectTypes.FEATURE:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderFeature");
						break;
					case SecureObjectTypes.SYMBOL:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderSymbol");
						break;
					case SecureObjectTypes.BOMTABLE:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderBOM");
						break;
					case SecureObjectTypes.UNKNOWN:
						toolTipString = LString.getLocalizedString("DLG_SecureObjectPolicyPage_FolderUnknown");
						break;
					default:
						toolTipString = rights.getSecureObjectName();
						break;
				}
				return toolTipString;
			}

			/// <summary>
			/// Builds one column per item type (its security icon, with the type as tool tip, above
			/// the column) and one row of check boxes per right; rows beyond the rights of the list
			/// shown are hidden by loadAccessList and loadNotificationList.
			/// </summary>
			private void initUI()
			{
				int itemTypeCount = itemTypesArray.size();
				images = new RightsImage[itemTypeCount];
				for (int i = 0; i < itemTypeCount; i++)
				{
					SecureObjectRights rights = (SecureObjectRights)itemTypesArray.at(i);
					RightsImage image = new RightsImage();
					image.setIcon(com.renvonix.admin.ui.SecurityIconsHelper.getImageList().getIcon(com.renvonix.admin.ui.SecurityIconsHelper.getIconIndexForObject(rights)));
					// The icon row sits at y = 26 - 16 - 4 = 6, so it ends 4 pixels above the
					// first row of check boxes.
					image.setBounds(IPolicyControls.RIGHTS_IMAGE_OFFSET_X + i * (IPolicyControls.RIGHTS_IMAGE_SIZE_X + IPolicyControls.RIGHTS_IMAGE_SPACING_X), IPolicyControls.RIGHTS_IMAGE_OFFSET_Y - IPolicyControls.RIGHTS_IMAGE_SIZE_Y - IPolicyControls.RIGHTS_IMAGE_SPACING_Y, IPolicyControls.RIGHTS_IMAGE_SIZE_X, IPolicyControls.RIGHTS_IMAGE_SIZE_Y);
					tooltip.setToolTip(image, getToolTipText(rights));
					add(image);
					images[i] = image;
				}
				// Enough rows for the longer of the two lists; the extra rows are hidden in the
				// shorter mode.
				int rowCount = global::System.Math.Max(accessRightsArray.size(), notificationsRightsArray.size());
				for (int i = 0; i < rowCount; i++)
				{
					policyItemsArray.add(new PolicyItem(this, i, itemTypeCount));
				}
			}

			/// <summary>
			/// Rights are taken from the first item type only, and every column shares these rows.
			/// No item types means no rows.
			/// </summary>
			private void initRights()
			{
				if (itemTypesArray.size() > 0)
				{
					SecureObjectRights itemType = (SecureObjectRights)itemTypesArray.at(0);
					Right[] rights = itemType.getRights();
					for (int i = 0; i < rights.Length; i++)
					{
						// A right with both descriptions appears in both lists.
						if (rights[i].getAccessDescription() != null)
							accessRightsArray.add(rights[i]);
	
						if (rights[i].getNotificationDescription() != null)
							notificationsRightsArray.add(rights[i]);
					}
				}
			}
		}

		private class RightsImage : Control
		{
			private Icon icon;

			public RightsImage()
			{
			}

			public void setIcon(Icon icon)
			{
				this.icon = icon;
			}

			/// <summary>
			/// Centers the icon in the client area. An icon 12 wide in a 16 wide control is drawn
			/// at x = 2. setIcon must be called before the control paints.
			/// </summary>
			public override void onPaint(PaintEvent @event)
			{
				Point sz = icon.getSize();
				Rectangle rc = getClientRect();
				@event.graphics.drawImage(icon, (rc.width - sz.x) / 2, (rc.height - sz.y) / 2);
			}
		}

		private class PolicyListView : PrincipalListView
		{
			/// <summary>
			/// Selects the first item whose target Equals the given principal. If nothing is
			/// selected afterwards and the list has items, the first item is selected.
			/// </summary>
			public void setSelected(Object principal)
			{
				if(principal != null)
				{
					for(int i=0 ;i< getItems().Length;i++)
					{
						Object target = ((PrincipalListItem)getItems()[i]).getTarget();

						if(target.Equals(principal))
						{
							((PrincipalListItem)getItems()[i]).setSelected(true);
							break;
						}
					}
				}

				ListItem[] sel = getSelectedItems();
				if(sel == null || sel.Length == 0)
				{
					if(getItems().Length > 0)
						((PrincipalListItem)getItems()[0]).setSelected(true);
				}
			}
		}

		/// <summary>
		/// Ordering predicate for Sorting.sort over Right objects. Any other type throws
		/// ClassCastException.
		/// </summary>
		public class BinaryPredicateImpl : BinaryPredicate
		{
			public bool execute(Object first, Object second)
			{
				if(!(first is Right) ||
					!(second is Right))
				{
					throw new java.lang.ClassCastException();
				}

				// Returns true unless the first mask bit is smaller: (4, 1) gives true, (1, 4)
				// gives false and (4, 4) gives true.
				return (((Right)first).getMaskBit() < ((Right)second).getMaskBit()) ? false : true;
			}
		}
	}
}
