/*
 * Shows and edits which users, roles and team names a repository is shared with, as one tab of a
 * repository administration sheet. The constructor builds the controls and loads the publishing
 * policy of the browser's selected folder from the admin service into currentPolicy. Once the
 * window handle exists, customizePage lays the controls out again. Edits from the add/remove
 * dialog, the share-with-all box or addSharedToPrincipals replace or extend currentPolicy, redraw
 * the list through updatePolicyControls or populateList, and mark the page dirty through setDirty.
 * The sheet then calls commitChanges to send currentPolicy back to the admin service, or
 * discardChanges to clear the dirty flag.
 */
namespace com.renvonix.repository.app
{
	using SecurityIconsHelper = com.renvonix.admin.ui.SecurityIconsHelper;
	using Throwable = java.lang.Throwable;
	using Role = com.renvonix.admin.Role;
	using LString = com.renvonix.executive.locale.LString;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using IAdministrationPage = com.renvonix.repository.ui.IAdministrationPage;
	using FlatLabel = com.renvonix.ui.FlatLabel;

	using BoundUser = com.renvonix.admin.BoundUser;
	using IAdmin = com.renvonix.admin.IAdmin;
	using IUserCommandBinder = com.renvonix.admin.ui.IUserCommandBinder;
	using PrincipalListItem = com.renvonix.admin.ui.PrincipalListItem;
	using PrincipalListView = com.renvonix.admin.ui.PrincipalListView;
	using PublishingDialog = com.renvonix.admin.ui.PublishingDialog;
	using PublishingPolicy = com.renvonix.admin.PublishingPolicy;
	using UserCommandBinder = com.renvonix.admin.app.UserCommandBinder;
	using UserContext = com.renvonix.admin.UserContext;
	using ClientContext = com.renvonix.client.ClientContext;
	using ClientShell = com.renvonix.app.ClientShell;
	using FlatButton = com.renvonix.ui.FlatButton;
	using FlatCheckBox = com.renvonix.ui.FlatCheckBox;
	using FlatListView = com.renvonix.ui.FlatListView;
	using GraphicsHelper = com.renvonix.ui.GraphicsHelper;
	using ResourceControl = com.renvonix.ui.ResourceControl;
	using StandardPage = com.renvonix.ui.StandardPage;
	using ColumnHeader = com.ms.wfc.ui.ColumnHeader;
	using ListItem = com.ms.wfc.ui.ListItem;
	using Point = com.ms.wfc.ui.Point;

	/// <summary> This class implements the Repository Administration Share 
	/// Repository page.  It is used in a tab folder with other
	/// Repository Administration pages.
	/// 
	/// </summary>
	/// <seealso cref="AdministrationPage"></seealso>

	/// <seealso cref="RepositoryAdministrationSheet">
	/// </seealso>

	public class ShareRepositoryPage:StandardPage, IAdministrationPage
	{
		/// <summary>
		/// Creates every control before initForm configures them; the constructor must call this
		/// first, since initForm, initUI and populateList all dereference these fields.
		/// </summary>
		private void  InitBlock()
		{
			repositoryLabel = new FlatLabel();
			informationLabel = new FlatLabel();
			principalList = new PrincipalListView();
			addRemoveButton = new FlatButton();
			usersCheck = new FlatCheckBox();
			teamsCheck = new FlatCheckBox();
			securityLabel = new FlatLabel();
			hintLabel = new FlatLabel();
			columnHeader = new ColumnHeader();
			shareWithAllCheck = new FlatCheckBox();
		}
		/// <summary> Create a publish page for the repository browser</summary>
		public ShareRepositoryPage(RepositoryBrowser browser)
		{
			InitBlock();
			setLocalizationMode(2);
			this.browser = browser;
			
			// initForm must run before initUI: initUI writes repositoryLabel and, through
			// populateList, reads the users and teams boxes, which initForm starts checked.
			initForm();
			initUI();
			
			setHelpID("Sharing");
			
			// Wiring this handler only after initUI means no checked-changed event raised while
			// initUI sets the box from the stored policy can reach onShareWithAllCheckChanged and
			// mark the page dirty.
			shareWithAllCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShareWithAllCheckChanged"));
			
			// force desk-layout...
			setLayout(0);
		}
		
		/// <summary>Used when the administration page sheet confirms the changes</summary>
		virtual public void  commitChanges()
		{
			// Sends the policy loaded by initUI, with any edits made since, for the identifier
			// initUI last set. A failure is reported through ApplicationContext rather than
			// thrown, and isDirty is left as it is either way.
			try
			{
				UserContext userContext = ClientContext.getSingleton().getUserContext();
				IAdmin admin = ClientContext.getSingleton().getAdmin();
				admin.setRepositoryPublishingPolicy(userContext, identifier, currentPolicy);
			}
			catch (System.Exception e)
			{
				Throwable ex;
				ApplicationContext.report(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		/// <summary>Used when the administration page sheet discards the changes</summary>
		virtual public void  discardChanges()
		{
			// Only the flag is cleared; currentPolicy keeps any edits until initUI reloads it, for
			// example through noteChanges.
			isDirty = false;
		}
		
		/// <summary>Used to check whether this page has uncommitted changes</summary>
		virtual public bool hasChanges()
		{
			bool retValue;
			retValue = isDirty;
			return retValue;
		}
		/// <summary>Used when an administration page sheet is initially created</summary>
		virtual public bool isNonRepositoryOwnerAccessible()
		{
			bool retValue;
			retValue = false;
			return retValue;
		}
		/// <summary>Used when an administration page makes uncommitted or unsaved changes</summary>
		virtual public void  noteChanges()
		{
			// Reloads the policy from the admin service and redraws the controls, which replaces
			// any unsaved edits in currentPolicy; isDirty is not touched.
			initUI();
		}
		/// <summary>Sets the main administration page</summary>
		virtual public void  setAdminPage(StandardPage adminPage)
		{
			this.adminPage = adminPage;
		}
		
		/// <summary> Add principals contained in the supplied sequence to the list display</summary>
		public virtual void  addSharedToPrincipals(com.fenvovio.jgl.Sequence principals)
		{
            // Each element is sorted by its runtime type: a BoundUser becomes a user, a Role a
            // role and a string a team name; an element of any other type is skipped without
            // error.
            java.util.Enumeration enumeration = principals.elements();
			while (enumeration.hasMoreElements())
			{
				object target = enumeration.nextElement();
				
				// Is it a user?
				if (target is BoundUser)
				{
					currentPolicy.addUser((BoundUser) target);
				}
				else if (target is Role)
				{
					currentPolicy.addRole((Role) target);
				}
				else if (target is string)
				{
					currentPolicy.addTeamName((string) target);
				}
			}
			
			// The list is redrawn and the page marked dirty even when the sequence was empty or
			// added nothing.
			populateList();
			setDirty(true);
		}
		/// <summary> Return the name of the repository on this page</summary>
		public virtual System.String getRepositoryName()
		{
			// identifier stays null until initUI finds a selected folder, so the name is empty
			// before then.
			return (identifier != null)?identifier.getLocalizedName():"";
		}
		
		/// <summary> Returns a vector of the repository shared principals on this page</summary>
		public virtual com.fenvovio.jgl.Sequence getSharedRepositoryPrincipals()
		{
		    com.fenvovio.jgl.Array retValue = new com.fenvovio.jgl.Array();
			
			// Reads the list control rather than currentPolicy, so principals hidden by an
			// unchecked users or teams box are left out, and the order is the sorted display
			// order.
			ListItem[] listItems = principalList.getItems();
			for (int i = 0; i < listItems.Length; i++)
			{
				retValue.add(((PrincipalListItem) listItems[i]).getTarget());
			}
			
			return retValue;
		}
		
		
		/// <summary>Called when the new handle is to be created.</summary>
		/// <param name="e">The event</param>
		public override void  onCreateHandle(com.ms.wfc.core.Event e)
		{
			base.onCreateHandle(e);
			// customizePage measures label text against this page and reads identifier, so it
			// needs the handle just created and a repository already loaded by initUI.
			customizePage();
		}
		
		//============================================
		/// <summary> Get a publishing policy holding every principal
		/// of the current policy, including those the list's filters hide.
		/// </summary>
		private PublishingPolicy getPolicyOfAllPrincipals()
		{
			// The new policy is owned by the signed-in user, not by the current policy's owner;
			// getPolicyFromPolicy later takes the owner from whatever policy the dialog returns.
			BoundUser userSender = ClientContext.getSingleton().getUserContext().getUser();
			PublishingPolicy newPolicy = new PublishingPolicy(userSender);
			
			// The share-with-all choice stays on this page, so this policy does not offer it to
			// the dialog.
			foreach (com.fenvovio.jgl.Sequence principals in new com.fenvovio.jgl.Sequence[] { currentPolicy.getUsers(), currentPolicy.getTeamNames(), currentPolicy.getRoles() })
			for (java.util.Enumeration enumeration = principals.elements(); enumeration.hasMoreElements(); )
			{
				// The loop walks users, team names and roles in that order and sorts each element
				// again by its type, so every element lands in the collection that matches its
				// type, whichever sequence held it.
				object target = enumeration.nextElement();
				
				if (target is BoundUser)
				{
					newPolicy.addUser((BoundUser) target);
				}
				else if (target is Role)
				{
					newPolicy.addRole((Role) target);
				}
				else if (target is string)
				{
					newPolicy.addTeamName((string) target);
				}
			}
			
			return newPolicy;
		}
		/// <summary> Create a policy whose attributes are taken from the
		/// supplied policy and the current state of the shareWithAllCheck box.
		/// </summary>
		private PublishingPolicy getPolicyFromPolicy(PublishingPolicy policy)
		{
			// The owner and the three principal collections come from the argument,
			// canPublishToAll from currentPolicy (false when none is loaded), and isPublishedToAll
			// from the box. onShareWithAllCheckChanged passes currentPolicy itself, so only the
			// published-to-all flag changes; onAddRemoveClick passes the dialog's policy, so its
			// principals replace the old ones.
			PublishingPolicy newPolicy = new PublishingPolicy(policy.owner, ((currentPolicy != null)?currentPolicy.canPublishToAll:false), shareWithAllCheck.getChecked());
			
			java.util.Enumeration enumeration = policy.getUsers().elements();
			while (enumeration.hasMoreElements())
			{
				newPolicy.addUser((BoundUser) enumeration.nextElement());
			}
			
			enumeration = policy.getTeamNames().elements();
			while (enumeration.hasMoreElements())
			{
				newPolicy.addTeamName((string) enumeration.nextElement());
			}
			
			enumeration = policy.getRoles().elements();
			while (enumeration.hasMoreElements())
			{
				newPolicy.addRole((Role) enumeration.nextElement());
			}
			
			return newPolicy;
		}
		/// <summary> Initialize the UI from the state of the browser and the repository</summary>
		private void  initUI()
		{
			// The cursor is saved first so the finally block can restore it whether loading
			// succeeds, throws, or finds no folder.
			com.ms.wfc.ui.Cursor oldCursor = browser.getCursor();
			
			try
			{
				ClientContext clientContext = ClientContext.getSingleton();
				
				browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				
				FolderThumbnail thumbnail = browser.getSelectedFolder();
				// With no selected folder nothing is loaded, and identifier and currentPolicy keep
				// their previous values, which are null on the first call from the constructor.
				if (thumbnail != null)
				{
					identifier = thumbnail.getRepositoryIdentifier();
					IAdmin admin = clientContext.getAdmin();
					UserContext context = clientContext.getUserContext();
					
					// Replaces the working policy with the stored one, dropping any unsaved edits.
					currentPolicy = admin.getRepositoryPublishingPolicy(context, identifier);
					
					repositoryLabel.setText(LString.getLocalizedString("RENVONIX_REPOSITORY_NAME_0", identifier.getLocalizedName()));
					updatePolicyControls();
				}
			}
			catch (System.Exception e)
			{
				// Failures are reported, not rethrown, so the constructor and noteChanges finish
				// with whatever state was loaded before the error.
				Throwable ex;
				ApplicationContext.report(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			finally
			{
				browser.setCursor(oldCursor);
			}
		}
		/// <summary> Bring up the add/remove dialog.</summary>
		private void  onAddRemoveClick(System.Object sender, com.ms.wfc.core.Event e)
		{
			ClientShell cmdShell = (ClientShell) browser.getCommandShell();
            // The binder lets the dialog run the GET_USER_INFO command through the browser's
            // command shell.
            UserCommandBinder binder = new UserCommandBinder(cmdShell, new System.String[] { "GET_USER_INFO" });
			
			// The dialog receives every principal of the current policy, whatever the filters.
			PublishingDialog pubDlg = new PublishingDialog(browser, getPolicyOfAllPrincipals(), LString.getLocalizedString("Add_Remove_Principals"), binder);
			pubDlg.setBaseHelpID("Add_Remove_Principals");
			// Only a result of 1 adopts the dialog's policy; any other result leaves currentPolicy
			// and the dirty flag unchanged.
			if (pubDlg.showPageModal() == 1)
			{
				currentPolicy = getPolicyFromPolicy(pubDlg.getPublishingPolicy());
				updatePolicyControls();
				setDirty(true);
			}
		}
		/// <summary> Handle a change to any option checkbox.</summary>
		private void  onCheckChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Both filter boxes share this handler. It only changes what is shown, so the page is
			// not marked dirty.
			populateList();
		}
		/// <summary> Handle a change to shareWithAllCheckbox.</summary>
		private void  onShareWithAllCheckChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Rebuilds the policy from itself so that only isPublishedToAll picks up the box's new
			// state; the principals stay the same.
			currentPolicy = getPolicyFromPolicy(currentPolicy);
			updatePolicyControls();
			setDirty(true);
		}
		/// <summary> Populate the list based on current settings and
		/// policy.
		/// </summary>
		private void  populateList()
		{
			// Users show only when usersCheck is set, and team names and roles show together only
			// when teamsCheck is set; with both boxes clear the list ends up empty.
			bool showUsers = usersCheck.getChecked();
			bool showTeams = teamsCheck.getChecked();
			
			principalList.beginUpdate();
			principalList.removeAllItems();
			
			// Select principals to add to the list
		    com.fenvovio.jgl.Array target = new com.fenvovio.jgl.Array();
			java.util.Enumeration enumeration = null;
			if (showUsers)
			{
				enumeration = currentPolicy.getUsers().elements();
				while (enumeration.hasMoreElements())
				{
					target.add(enumeration.nextElement());
				}
			}
			if (showTeams)
			{
				enumeration = currentPolicy.getTeamNames().elements();
				while (enumeration.hasMoreElements())
				{
					target.add(enumeration.nextElement());
				}
				enumeration = currentPolicy.getRoles().elements();
				while (enumeration.hasMoreElements())
				{
					target.add(enumeration.nextElement());
				}
			}
			
			// Sort the principals for presentation
			com.fenvovio.jgl.algorithms.Sorting.sort(target, com.renvonix.repository.ui.IAdministrationPage.principalSortPredicate);
			
			// Fill the principal list
			enumeration = target.elements();
			// The items are added in the order the sort left them, across users, team names and
			// roles together.
			while (enumeration.hasMoreElements())
			{
				principalList.addItem(new PrincipalListItem(enumeration.nextElement()));
			}
			
			// Stretch principal list to fit principal names
			principalList.resizeListWidth();
			
			// Force the value column to never be zero width.
			ColumnHeader nameHeader = principalList.getColumn(0);
			// Example: if resizeListWidth leaves the column 150 wide in a 190-wide list, the
			// column is widened to 190; a column already wider than the list is left alone.
			if (nameHeader.getWidth() < principalList.getWidth())
			{
                nameHeader.setWidth(principalList.getWidth());
			}
			
			// Make sure something is selected in the list.
			ListItem[] selectedItems = principalList.getSelectedItems();
			// Whenever getSelectedItems returns a non-null array and the list has items, the first
			// item is selected, whatever was selected before.
			if (null != selectedItems && principalList.getItems().Length > 0)
			{
				principalList.getItems()[0].setSelected(true);
			}
			
			principalList.endUpdate();
		}
		/// <summary> Inform our parent administration page that changes have been made</summary>
		private void  setDirty(bool isDirty)
		{
			// The admin page is told only when it is an AdministrationPage; when no admin page has
			// been set, only the flag changes.
			this.isDirty = isDirty;
			if (adminPage is AdministrationPage)
			{
				((AdministrationPage) adminPage).checkOk();
			}
		}
		/// <summary> Update the UI based on the currentPolicy.
		/// 
		/// </summary>
		private void  updatePolicyControls()
		{
			// The box shows only when the policy allows publishing to all, and only then is its
			// check state set from isPublishedToAll. When hidden, it keeps its previous state,
			// which getPolicyFromPolicy still reads.
			if (currentPolicy.canPublishToAll)
			{
				shareWithAllCheck.setVisible(currentPolicy.canPublishToAll);
				shareWithAllCheck.setChecked(currentPolicy.isPublishedToAll);
			}
			else
			{
				shareWithAllCheck.setVisible(false);
			}
			
			populateList();
		}
		//============================================
		private void  customizePage()
		{
			// Stacks the three labels down the left from BORDER, then places the list below them,
			// with the button and check boxes in a column to its right. Example: with a 20-pixel
			// repository label, nextY becomes 8 + 20 + 8 = 36 for the information label.
			int nextY = BORDER;
			int nextX = 0;
			
			repositoryLabel.setLocation(BORDER, BORDER);
			// The bold font is set only while measuring, because the repository label is drawn
			// bold and its text would measure differently in the normal font.
			setFont(StandardPage.BOLD_FONT);
			Point labelLocation = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_REPOSITORY_NAME_0", identifier.getLocalizedName()), 450);
			setFont(StandardPage.NORMAL_FONT);
			repositoryLabel.setSize(450, labelLocation.y);
			nextY += repositoryLabel.getHeight() + SPACING;
			
			informationLabel.setLocation(BORDER, nextY);
			labelLocation = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_YOU_ARE_CURRENTLY_1"), 450);
			informationLabel.setSize(450, labelLocation.y);
			nextY += informationLabel.getHeight() + (2 * SPACING);
			
			securityLabel.setLocation(BORDER, nextY);
			labelLocation = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_YOU_WILL_ALSO"), 450);
			securityLabel.setSize(450, labelLocation.y);
			nextY += securityLabel.getHeight() + (2 * SPACING);

			// Computed from the list's width at this moment, which populateList may have changed
			// through resizeListWidth; with the initial width of 190 it gives 190 + 8 + 16 = 214.
			nextX = principalList.getWidth() + BORDER + (2 * SPACING);
			
			principalList.setLocation(BORDER, nextY);
			addRemoveButton.setLocation(nextX, nextY);
			nextY += addRemoveButton.getHeight() + SPACING;
			
			usersCheck.setLocation(nextX, nextY);
			nextY += usersCheck.getHeight() + SPACING;
			
			teamsCheck.setLocation(nextX, nextY);
			nextY += teamsCheck.getHeight() + SPACING;
			
			shareWithAllCheck.setLocation(nextX, nextY);
			nextY += teamsCheck.getHeight() + SPACING;
			
			hintLabel.setLocation(nextX, nextY);
		}
		//============================================
		
		private RepositoryBrowser browser;
		
		/// <summary>
		/// The sheet page that setDirty notifies of edits; null until setAdminPage is called.
		/// </summary>
		private StandardPage adminPage;
		/// <summary>
		/// Set by every edit, cleared only by discardChanges, and reported by hasChanges.
		/// </summary>
		private bool isDirty = false;
		/// <summary>
		/// Repository of the folder that was selected when initUI last ran; null until then.
		/// </summary>
		private RepositoryIdentifier identifier;
		/// <summary>
		/// Working copy of the sharing settings: loaded by initUI, replaced or extended by the edit
		/// handlers, and sent by commitChanges.
		/// </summary>
		private PublishingPolicy currentPolicy;
		
		private FlatLabel repositoryLabel;
		private FlatLabel informationLabel;
		private PrincipalListView principalList;
		private FlatButton addRemoveButton;
		private FlatCheckBox usersCheck;
		private FlatCheckBox teamsCheck;
		private FlatLabel securityLabel;
		private FlatLabel hintLabel;
		/// <summary>
		/// The single column of principalList; its initial width of 190 also sets the list's width
		/// in initForm.
		/// </summary>
		private ColumnHeader columnHeader;
		
		private FlatCheckBox shareWithAllCheck;
		/// <summary>
		/// Margin and gap in pixels, read only by customizePage; initForm uses fixed coordinates
		/// instead.
		/// </summary>
		private int BORDER = 8;
		
		private int SPACING = 8;
		
		private void  initForm()
		{
			// Sets fixed starting positions and sizes, which customizePage replaces once the
			// handle exists, and wires the click and filter handlers. Both filter boxes start
			// checked, so every principal is listed at first.
			this.setText(LString.getLocalizedString("Sharing"));
			this.setClientSize(new Point(466, 331));
			repositoryLabel.setControlID("repositoryLabel");
			repositoryLabel.setLocation(new Point(8, 8));
			repositoryLabel.setSize(new Point(450, 20));
			repositoryLabel.setTabIndex(0);
			repositoryLabel.setTabStop(false);
			repositoryLabel.setText("");
			repositoryLabel.setBold(true);
			informationLabel.setControlID("informationLabel");
			informationLabel.setLocation(new Point(8, 31));
			informationLabel.setSize(new Point(450, 35));
			informationLabel.setTabIndex(1);
			informationLabel.setTabStop(false);
			informationLabel.setText(LString.getLocalizedString("RENVONIX_YOU_ARE_CURRENTLY_1"));
			securityLabel.setControlID("securityLabel");
			securityLabel.setLocation(new Point(8, 68));
			securityLabel.setSize(new Point(450, 50));
			securityLabel.setTabIndex(2);
			securityLabel.setTabStop(false);
			securityLabel.setText(LString.getLocalizedString("RENVONIX_YOU_WILL_ALSO"));
			columnHeader.setWidth(190);
			principalList.setControlID("principalList");
			principalList.setLocation(new Point(8, 120));
			principalList.setSize(new Point(columnHeader.getWidth(), 203));
			principalList.setTabIndex(3);
			principalList.setText("");
			principalList.setScrollable(true);
			principalList.setColumns(new ColumnHeader[] {columnHeader});
			principalList.setSpecifics(1, SecurityIconsHelper.getImageList(), true, LString.getLocalizedString("RENVONIX_SHARE_WITH_THESE"));
			principalList.setSorting(0);
			principalList.setHideSelection(false);
			addRemoveButton.setControlID("addRemoveButton");
			addRemoveButton.setLocation(new Point(224, 120));
			addRemoveButton.setSize(new Point(86, 23));
			addRemoveButton.setTabIndex(4);
			addRemoveButton.setText(LString.getLocalizedString("RENVONIX_ADDREMOVE"));
			addRemoveButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAddRemoveClick"));
			usersCheck.setControlID("usersCheck");
			usersCheck.setLocation(new Point(224, 151));
			usersCheck.setSize(new Point(130, 23));
			usersCheck.setTabIndex(5);
			usersCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_USERS"));
			usersCheck.setChecked(true);
			usersCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onCheckChanged"));
			teamsCheck.setControlID("teamsCheck");
			teamsCheck.setLocation(new Point(224, 176));
			teamsCheck.setSize(new Point(165, 23));
			teamsCheck.setTabIndex(6);
			teamsCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_TEAMS_AND"));
			teamsCheck.setChecked(true);
			teamsCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onCheckChanged"));
			shareWithAllCheck.setControlID("shareWithAllCheck");
			shareWithAllCheck.setLocation(new Point(224, 203));
			shareWithAllCheck.setSize(new Point(130, 18));
			shareWithAllCheck.setTabIndex(7);
			shareWithAllCheck.setText(LString.getLocalizedString("RENVONIX_SHARE_WITH_ALL"));
			hintLabel.setControlID("hintLabel");
			hintLabel.setLocation(new Point(220, 225));
			hintLabel.setSize(new Point(200, 80));
			hintLabel.setText(LString.getLocalizedString("RENVONIX_REPOSITORY_HINT"));
			
			setNewControls(new com.ms.wfc.ui.Control[] {securityLabel, teamsCheck, usersCheck, addRemoveButton, principalList, informationLabel, repositoryLabel, shareWithAllCheck, hintLabel});
		}
	}
}
