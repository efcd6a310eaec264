using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using com.fenvovio.jgl;
using com.ms.win32;

namespace com.renvonix.repository.app
{
	/// <summary>
	/// The repository browser window
	/// </summary>
	public partial class RepositoryBrowser : com.renvonix.ui.StandardBrowser, IRepositoryProfileKeys
	{
		/// <summary>
		/// Constructor. Builds the window and initializes all its components
		/// depending on the information from the profile.
		/// </summary>
		public RepositoryBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject) : 
			this(new com.renvonix.repository.ui.RepositoryFolderViewer(),
				 new com.renvonix.repository.ui.RepositoryItemViewer(true),
				 busyBodyContextObject)
		{
		}
		/// <summary>
		/// Builds the window around the two panes: the folder viewer on the left, 200 pixels wide as
		/// the editors' trees, the item viewer as the main control; their selection, key and focus
		/// events drive the browser.
		/// </summary>
		public RepositoryBrowser(com.renvonix.repository.ui.RepositoryFolderViewer folderViewer,
			com.renvonix.repository.ui.RepositoryItemViewer itemViewer,
			com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject) :
			base(itemViewer, new com.ms.wfc.ui.Control[] { folderViewer }, new com.renvonix.ui.StandardBrowser.CreationProperties(200))
		{
			this.folderViewer = folderViewer;
			this.itemViewer = itemViewer;
			this.menuBarEnabled = true;
			this.alerter = new com.renvonix.utils.Alerter();
			this.browserID = new com.renvonix.utils.Guid();
			this.changeContext = new com.renvonix.utils.ChangeContext();
			this.profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
			this.fileSizePanel = new com.renvonix.ui.StatusBarPanel();
			this.fileSizeItem = new com.renvonix.ui.StatusBarItem();
			folderViewer.setRepositoryBrowser(this);
			// The item list follows the folder selected in the tree, as in the save and insert pages.
			itemViewer.setFolderViewer(folderViewer);
			folderViewer.addOnAfterSelect(new com.ms.wfc.ui.TreeViewEventHandler(this, "onFolderClick"));
			folderViewer.addOnKeyUpInTree(new com.ms.wfc.ui.KeyEventHandler(this, "onRepoKeyUp"));
			folderViewer.addOnTreeGotFocus(new com.ms.wfc.core.EventHandler(this, "onControlGotFocus"));
			itemViewer.addOnClick(new com.ms.wfc.core.EventHandler(this, "onItemClick"));
			itemViewer.addOnClickClick(new com.ms.wfc.core.EventHandler(this, "onItemDoubleClick"));
			itemViewer.addOnItemGotFocus(new com.ms.wfc.core.EventHandler(this, "onControlGotFocus"));
			itemViewer.addOnKeyUpInList(new com.ms.wfc.ui.KeyEventHandler(this, "onRepoKeyUp"));
			buildAll(busyBodyContextObject);
			// The tree starts with the repositories already loaded, as the pages around a folder
			// viewer fill theirs; later ones come through the context's folder events.
			folderViewer.refresh();
		}
		public override bool canSelectAll()
		{
			return (true);
		}
		/// <summary>
		/// Enables multi selection in the item viewer
		/// </summary>
		/// <param name="value">
		/// if true, enables multi selection
		/// </param>
		public virtual void enableItemViewerMultiSelect(bool value)
		{
			itemViewer.setMultiSelect(value);
		}
		/// <summary>
		/// Returns the alerter. Alarms will be sent to this object if
		/// the window has changed and needs to be resaved.
		/// </summary>
		/// <returns>
		/// the alerter
		/// </returns>
		public virtual com.renvonix.utils.Alerter getAlerter()
		{
			return alerter;
		}
		/// <summary>
		/// Returns the browser ID
		/// </summary>
		/// <returns>
		/// the browser ID
		/// </returns>
		public virtual com.renvonix.utils.Guid getBrowserID()
		{
			return (browserID);
		}
		/// <summary>
		/// Returns the change context
		/// </summary>
		/// <returns>
		/// the change context
		/// </returns>
		public virtual com.renvonix.utils.ChangeContext getChangeContext()
		{
			return (changeContext);
		}
		/// <summary>
		/// Returns the current repository
		/// </summary>
		/// <returns>
		/// the current repository
		/// </returns>
		public virtual com.renvonix.repository.IRepository getCurrentRepository()
		{
			return (folderViewer.getCurrentRepository());
		}
		/// <summary>
		/// Returns the current repository identifier
		/// </summary>
		/// <returns>
		/// the current repository identifier
		/// </returns>
		public virtual com.renvonix.repository.RepositoryIdentifier getCurrentRepositoryIdentifier()
		{
			return (folderViewer.getCurrentRepositoryIdentifier());
		}
		/// <summary>
		/// Returns the export directory
		/// </summary>
		/// <returns>
		/// the export directory
		/// </returns>
		public virtual string getExportDirectory()
		{
			// A null directory falls back to My Documents, and that value is stored, so later
			// calls return it until a setter replaces it; setting null brings back the fallback on
			// the next call.
			if (exportDirectory == null)
			{
				exportDirectory = com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
			}
			return (exportDirectory);
		}
		/// <summary>
		/// Returns the filter mask
		/// </summary>
		/// <returns>
		/// the filter mask
		/// </returns>
		public virtual int getFilterMask()
		{
			return (itemViewer.getFilterMask());
		}
		/// <summary>
		/// Returns the import directory
		/// </summary>
		/// <returns>
		/// the import directory
		/// </returns>
		public virtual string getImportDirectory()
		{
			if (importDirectory == null)
			{
				importDirectory =
					 com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
			}
			return (importDirectory);
		}
		/// <summary>
		/// Returns the import/export directory
		/// </summary>
		/// <returns>
		/// the import/export directory
		/// </returns>
		public virtual string getImportExportDirectory()
		{
			if (importExportDirectory == null)
			{
				importExportDirectory =
					com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
			}
			return (importExportDirectory);
		}
		/// <summary>
		/// Returns the last used import/export filename
		/// </summary>
		/// <returns>
		/// the last used import/export filename
		/// </returns>
		public virtual string getImportExportFilename()
		{
			return (importExportFilename);
		}
		/// <summary>
		/// Returns the profile prefix under which the browser will save
		/// its profile.
		/// </summary>
		/// <returns>
		/// the profile prefix
		/// </returns>
		public override string getProfilePrefix()
		{
			return (IRepositoryProfileKeys.REPOSITORY_PREFIX);
		}
		/// <summary>
		/// Returns the toolbar icon image list
		/// </summary>
		/// <returns>
		/// the toolbar icon image list
		/// </returns>
		public override com.ms.wfc.ui.ImageList getToolbarIcons()
		{
			return (icons);
		}
		/// <summary>
		/// Returns the profile prefix used to save the toolbars of this browser.
		/// </summary>
		/// <returns>
		/// the toolbar profile prefix
		/// </returns>
		public override string getToolbarProfilePrefix()
		{
			// Example: with REPOSITORY_PREFIX written as P, the result is "PTOOLBARS\".
			return (new System.Text.StringBuilder(IRepositoryProfileKeys.REPOSITORY_PREFIX).Append("TOOLBARS").Append('\\').ToString());
		}
		/// <summary>
		/// Returns the selected folder (if any)
		/// </summary>
		/// <returns>
		/// the selected folder
		/// </returns>
		public virtual com.renvonix.repository.FolderThumbnail getSelectedFolder()
		{
			return (folderViewer.getSelectedFolder());
		}
		/// <summary>
		/// Returns the reference identifier of the selected folder
		/// (if any).
		/// </summary>
		/// <returns>
		/// the reference identifier of the selected folder
		/// </returns>
		public virtual string getSelectedFolderReference()
		{
			return (folderViewer.getSelectedFolderReference());
		}
		/// <summary>
		/// Returns the selected item (if any)
		/// </summary>
		/// <returns>
		/// the selected item
		/// </returns>
		public virtual com.renvonix.repository.ItemThumbnail getSelectedItem()
		{
			return (itemViewer.getSelectedItem());
		}
		/// <summary>
		/// Returns all selected items (if any)
		/// </summary>
		/// <returns>
		/// all selected items
		/// </returns>
		public virtual com.renvonix.repository.ItemThumbnail[] getSelectedItems()
		{
			return (itemViewer.getSelectedItems());
		}
		/// <summary>
		/// Returns the selected recycled item (if any)
		/// </summary>
		/// <returns>
		/// the selected recycled item
		/// </returns>
		public virtual com.renvonix.repository.Thumbnail getSelectedRecyledItem()
		{
			return (itemViewer.getSelectedRecycledItem());
		}
		/// <summary>
		/// Returns all selected recycled items (if any)
		/// </summary>
		/// <returns>
		/// all selected recycled items
		/// </returns>
		public virtual com.renvonix.repository.Thumbnail[] getSelectedRecycledItems()
		{
			return (itemViewer.getSelectedRecycledItems());
		}
		/// <summary>
		/// Returns the selected version (if any)
		/// </summary>
		/// <returns>
		/// the selected version
		/// </returns>
		public virtual com.renvonix.repository.HistoryThumbnail getSelectedVersion()
		{
			return (itemViewer.getSelectedVersion());
		}
		/// <summary>
		/// Return the file size item (as part of the browser's status bar)
		/// </summary>
		/// <returns>
		/// the file size item
		/// </returns>
		public virtual com.renvonix.ui.StatusBarItem getFileSizeItem()
		{
			return (fileSizeItem);
		}
		/// <summary>
		/// Returns the administration dialog. This method will only return
		/// a non-null value if the folder admin is currently active.
		/// </summary>
		/// <returns>
		/// the administration dialog if any
		/// </returns>
		public virtual com.renvonix.ui.StandardDialog getAdministrationDialog()
		{
			return (administrationDialog);
		}
		/// <summary>
		/// Returns true if the focus is on the repository (in the folder viewer).
		/// </summary>
		/// <returns>
		/// true if the focus is on the repository
		/// </returns>
		public virtual bool isFocusOnRepository()
		{
			if (folderViewer.getTree().getFocused() == false)
			{
				return (false);
			}
			com.renvonix.repository.FolderThumbnail folder = getSelectedFolder();
			if (folder == null)
			{
				return (false);
			}
			try
			{
				// Focus counts as being on the repository only when the tree has focus and the
				// selected node is a root folder; a RepositoryException is logged and taken as
				// false.
				return (folder.isRootFolder());
			}
			catch (com.renvonix.repository.RepositoryException e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
				return (false);
			}
		}

		/// <summary>
		/// Returns true if the focus is on a folder (in the folder viewer)
		/// </summary>
		/// <returns>
		/// true if the focus is on a folder
		/// </returns>
		public virtual bool isFocusOnFolder()
		{
			return (folderViewer.getTree().getFocused());
		}
		/// <summary>
		/// Returns true if the focus is on an item (in the item viewer).
		/// If a folder is between the repository the item and the item
		/// is selected as well, the method will return false.
		/// </summary>
		/// <returns>
		/// true if the focus is on an item
		/// </returns>
		public virtual bool isFocusOnItem()
		{
			return (itemViewer.isFocusOnFolderItem());
		}
		/// <summary>
		/// Returns true if the focus is on the recycle bin (in the item viewer).
		/// </summary>
		/// <returns>
		/// true if the focus is on the recycle bin
		/// </returns>
		public virtual bool isFocusOnRecycleBin()
		{
			return (itemViewer.isFocusOnRecycleBin());
		}
		/// <summary>
		/// Returns true if the focus is on a version (in the item viewer)
		/// </summary>
		/// <returns>
		/// true if the focus is on a version
		/// </returns>
		public virtual bool isFocusOnVersion()
		{
			return (itemViewer.isFocusOnVersionHistory());
		}
		/// <summary>
		/// Returns true if the folder item list is visible (in the item viewer)
		/// </summary>
		/// <returns>
		/// true if the folder item list is visible
		/// </returns>
		public virtual bool isFolderItemListVisible()
		{
			return (itemViewer.isFolderItemListVisible());
		}
		/// <summary>
		/// Returns true if the item properties panel is visible (in the item viewer)
		/// </summary>
		/// <returns>
		/// true if the item peoperties panel is visible
		/// </returns>
		public virtual bool isPropertiesVisible()
		{
			return (itemViewer.isPropertiesVisible());
		}
		/// <summary>
		/// Returns true if the recycle bin is visible (in the item viewer)
		/// </summary>
		/// <returns>
		/// true if the recycle bin is visible
		/// </returns>
		public virtual bool isRecycleBinListVisible()
		{
			return (itemViewer.isRecycleBinListVisible());
		}
		/// <summary>
		/// Returns true if the version history is currently visible in the
		/// item viewer.
		/// </summary>
		/// <returns>
		/// true if the version history is visible
		/// </returns>
		public virtual bool isVersionHistoryVisible()
		{
			return (itemViewer.isVersionHistoryVisible());
		}
		/// <summary>
		/// Message handler. Ignores mouse clicks on the menu bar while it is disabled.
		/// </summary>
		/// <param name="message">
		/// the message
		/// </param>
		public override void defWndProc(com.ms.wfc.app.Message message)
		{
			switch (message.msg)
			{
				case WM_NCLBUTTONDOWN:
				case WM_NCLBUTTONDBLCLK:
					// Non-client clicks are swallowed only when the hit test code is HTMENU and
					// the menu bar is disabled; clicks on the caption, borders or other non-client
					// areas always reach the base handler.
					if (message.wParam == HTMENU)
					{
						if (menuBarEnabled == true)
						{
							base.defWndProc(message);
						}
					}
					else
					{
						base.defWndProc(message);
					}
					break;
				default:
					base.defWndProc(message);
					break;
			}
		}
		/// <summary>
		/// Event handler that will be called when the window is closing
		/// </summary>
		/// <param name="event">
		/// the event
		/// </param>
		public override void onClosing(com.ms.wfc.core.CancelEvent @event)
		{
			// The viewers are disposed after the base handler, unless the base cancelled the close
			// through the event.
			base.onClosing(@event);
			if (!@event.cancel)
			{
				folderViewer.dispose();
				itemViewer.dispose();
			}
		}
		/// <summary>
		/// Callback method that will be called by the system when the window is created.
		/// </summary>
		public override void onCreateControl()
		{
			// The command map must exist before rebuildToolbars, because toolbar and menu adapters
			// resolve their commands through getCommandMap.
			setCommandMap(new RepositoryCommandMap());
			rebuildToolbars(profile);
		}
		/// <summary>
		/// Callback method that will be called when the window is created.
		/// </summary>
		/// <param name="event">
		/// the event
		/// </param>
		public override void onCreateHandle(com.ms.wfc.core.Event @event)
		{
			base.onCreateHandle(@event);
			// If we have any nodes, select the first one
			com.ms.wfc.ui.TreeView tree = folderViewer.getTree();
			com.ms.wfc.ui.TreeNode[] roots = tree.getNodes();
			// Selecting the first root tree node fires the folder selection handling, so the item
			// list and status bar are filled at startup; noteChanges(null) reports no focused
			// control.
			if (roots.Length > 0)
			{
				tree.setSelectedNode(roots[0]);
				alerter.noteChanges(null);
			}
			com.renvonix.utils.BusyBodyManager.setAllowCancel(getBusyBodyContextObject(), false);
		}
		/// <summary>
		/// Returns the profile prototype of the repository browser.
		/// </summary>
		/// <returns>
		/// the profile prototype
		/// </returns>
		public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
		{
			return (RepositoryProfilePrototype.getSingleton());
		}
		/// <summary>
		/// Renames the selected folder (and starts the label edit mode
		/// of the appropriate tree viewer item).
		/// </summary>
		public virtual void renameSelectedFolder()
		{
			folderViewer.renameSelectedFolder();
		}
		/// <summary>
		/// Selects all items
		/// </summary>
		public override void selectAll()
		{
			if (canSelectAll() == true)
			{
				itemViewer.focus();
				itemViewer.selectAll();
			}
		}
		/// <summary>
		/// Enables or disables the window
		/// </summary>
		/// <param name="enabled">
		/// if true, enables to enables the window
		/// </param>
		public override void setEnabled(bool enabled)
		{
			folderViewer.setEnabled(enabled);
			itemViewer.setEnabled(enabled);
			// Toolbars are stored as pairs; only values that are Toolbar instances are switched,
			// and any other value in a pair is skipped.
			com.fenvovio.jgl.ForwardIterator toolbars = getToolbars().start();
			while (!toolbars.atEnd())
			{
				com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair) toolbars.nextElement();
				if (p.second is com.renvonix.ui.Toolbar)
				{
					((com.renvonix.ui.Toolbar) p.second).setEnabled(enabled);
				}
			}
			// This flag is what defWndProc and processCmdKey read, so setEnabled is the only place
			// that blocks or releases menu clicks and command keys for the whole window.
			menuBarEnabled = enabled;
		}
		/// <summary>
		/// Processes command keys. While the menu bar is disabled, all
		/// command keys are swallowed.
		/// </summary>
		/// <param name="msg">
		/// the message
		/// </param>
		/// <param name="keyData">
		/// the key data
		/// </param>
		/// <returns>
		/// true if the key has been processed
		/// </returns>
		public override bool processCmdKey(MSG msg, int keyData)
		{
			// While the menu bar is disabled every command key is reported as handled, so
			// base.processCmdKey never runs and no shortcut fires; when enabled, the result is
			// whatever the base decides.
			return ((menuBarEnabled == false) || base.processCmdKey(msg, keyData));
		}
		/// <summary>
		/// Sets the export directory
		/// </summary>
		/// <param name="directory">
		/// the directory
		/// </param>
		public virtual void setExportDirectory(string directory)
		{
			exportDirectory = directory;
		}
		/// <summary>
		/// Sets the label edit mode for the selected tree item in the
		/// folder viewer.
		/// </summary>
		/// <param name="value">
		/// if true, turns label edit on
		/// </param>
		public virtual void setFolderLabelEdit(bool value)
		{
			folderViewer.setLabelEdit(value);
		}
		/// <summary>
		/// Sets the import directory
		/// </summary>
		/// <param name="directory">
		/// the directory
		/// </param>
		public virtual void setImportDirectory(string directory)
		{
			importDirectory = directory;
		}
		/// <summary>
		/// Sets the import/export directory
		/// </summary>
		/// <param name="directory">
		/// the directory
		/// </param>
		public virtual void setImportExportDirectory(string directory)
		{
			importExportDirectory = directory;
		}
		/// <summary>
		/// Sets the import/export filename
		/// </summary>
		/// <param name="name">
		/// the name
		/// </param>
		public virtual void setImportExportFilename(string name)
		{
			importExportFilename = name;
		}
		/// <summary>
		/// Sets the label edit mode for the selected tree item in the
		/// item viewer.
		/// </summary>
		/// <param name="value">
		/// if true, turns label edit on
		/// </param>
		public virtual void setItemLabelEdit(bool value)
		{
			itemViewer.setLabelEdit(value);
		}
		/// <summary>
		/// Sets a filter mask into the item viewer and updates the
		/// current item view.
		/// </summary>
		public virtual void setFilterMask(int filterMask)
		{
			itemViewer.setFilterMask(filterMask);
			// Update the item list if we have one...
			String folderReference = itemViewer.getCurrentFolderReference();
			// With no current folder reference the filter only takes effect the next time a folder
			// list is filled.
			if (folderReference != null)
			{
				com.renvonix.repository.client.RepositoryContext context =
					 com.renvonix.repository.client.RepositoryContext.getSingleton();
				com.renvonix.repository.FolderThumbnail f =
					 context.getFolder(folderReference);
				itemViewer.updateFolderItemList(f);
			}
		}
		/// <summary>
		/// Sets the administration dialog. Null unsets the dialog.
		/// </summary>
		/// <param name="administrationDialog">
		/// the administration dialog or null
		/// </param>
		public virtual void setAdministrationDialog(com.renvonix.ui.StandardDialog administrationDialog)
		{
			// Multi-selection in the item viewer is on only while no administration dialog is set.
			this.enableItemViewerMultiSelect(administrationDialog == null);
			this.administrationDialog = administrationDialog;
		}
		/// <summary>
		/// Turns the item properties panel on or off
		/// </summary>
		/// <param name="showProperties">
		/// if true, turns the panel on
		/// </param>
		public virtual void showProperties(bool showProperties)
		{
			// The focus is read before the panel is toggled, because the toggle may move focus; it
			// is given back only if that control is still visible.
			com.ms.wfc.ui.Control focus = focusControl;
			itemViewer.showProperties(showProperties);
			if (focus != null && focus.getVisible() == true)
			{
				focus.focus();
			}
		}
		/// <summary>
		/// Shows the search dialog
		/// </summary>
		public virtual void showSearchDialog()
		{
			showSearchDialog(null);
		}
		/// <summary>
		/// Shows the repository search dialog and prepopulates the View
		/// with the given search parameters.
		/// </summary>
		/// <param name="parametersToPrepopulate">
		/// the search parameters to prepopulate
		/// </param>
		public virtual void showSearchDialog(com.fenvovio.jgl.Sequence parametersToPrepopulate)
		{
			com.renvonix.repository.ui.RepositorySearchPage page =
				new com.renvonix.repository.ui.RepositorySearchPage(parametersToPrepopulate, false);
			page.setItemViewer(itemViewer);
			page.setFolderViewer(folderViewer);
			com.renvonix.ui.StandardDialog dialog = new
				com.renvonix.ui.StandardDialog(this, page, 9);
			dialog.setOKButtonText(
				com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositorySearchPage_Search"));
			page.setParentDialog(dialog);
			dialog.showDialog();
		}
		/// <summary>
		/// Sets the selected folder in the folder viewer.
		/// </summary>
		/// <param name="folderReference">
		/// the folder reference
		/// </param>
		public virtual void setSelectedFolder(String folderReference)
		{
			folderViewer.setSelectedFolder(folderReference);
		}
		/// <summary>
		/// Sets the selected item in the item viewer.
		/// </summary>
		/// <param name="repoReference">
		/// the item reference
		/// </param>
		/// <param name="clearPreviousSelection">
		/// clear the previous item selection
		/// </param>
		public virtual void setSelectedItem(RepositoryReference repoReference,
		bool clearPreviousSelection)
		{
			itemViewer.setSelectedItem(repoReference, clearPreviousSelection);
		}
		/// <summary>
		/// Turns the version history on or off
		/// </summary>
		/// <param name="showVersionHistory">
		/// if true, turns the version history on
		/// </param>
		public virtual void showVersionHistory(bool showVersionHistory)
		{
			com.ms.wfc.ui.Control focus = focusControl;
			itemViewer.showVersionHistory(showVersionHistory);
			if (focus != null && focus.getVisible() == true)
			{
				focus.focus();
			}
		}
		/// <summary>
		/// Builds the complete main window menus.
		/// </summary>
		private void buildAll(com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
		{
			// Four steps of 25 each; the three consume calls plus the last one before stop account
			// for the whole 100.
			com.renvonix.utils.BusyBodyManager.start(busyBodyContextObject,
				new int[4] { 25, 25, 25, 25 });
			com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
			setIcon((com.ms.wfc.ui.Icon)com.renvonix.executive.locale.LImage
						.getLocalizedImage("REPOSITORYDOC"));
			setTitle(com.renvonix.executive.locale.LString
				.getLocalizedString(
					"DLG_RepositoryBrowser", 
					com.renvonix.ui.StandardBrowser.getProductTitle()));
			// Profile defaults must be in place before setMenus, which reads MAIN_MENU and
			// DEFAULT_SHORTCUTS from the profile.
			setProfileDefaults();
			setMenus();
			com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
			buildRepositoryStatusBar();
			folderViewer.Text = com.renvonix.executive.locale.LString
				.getLocalizedString("DLG_RepositoryBrowser_1230");
			com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
			RepositoryProfilePrototype prot =
                 RepositoryProfilePrototype.getSingleton();
			Object popupMenus =
				 prot.getValue(IRepositoryProfileKeys.REPOSITORY_PREFIX + "POPUP_MENUS");
			// Popup menus are read from the prototype singleton, not from the user profile, so
			// user profile entries do not change them. A value of any other type leaves every
			// context menu unset.
			if (popupMenus != null && popupMenus is com.renvonix.utils.NameValuePair[])
			{
				com.renvonix.utils.NameValuePair[] mapping =
					(com.renvonix.utils.NameValuePair[]) popupMenus;
				for (int i = 0; i < mapping.Length; ++i)
				{
					com.renvonix.utils.NameValuePair entry = mapping[i];
					Object[] menuData = (Object[]) (entry.getValue());
					String popupId = entry.getName();
					// Unknown popup IDs are ignored. Only ITEM goes through wrapCommands and may
					// hold submenus; the other four kinds accept only flat string IDs and leave
					// null slots null.
					if (popupId.Equals("ITEM"))
					{
						com.renvonix.ui.MenuCommandAdapter[] commands = wrapCommands(menuData);
						itemViewer.setFolderItemContextMenu(
							new com.renvonix.ui.PopupMenu(commands));
					}
					else if (popupId.Equals("FOLDER"))
					{
						com.renvonix.ui.MenuCommandAdapter[] commands =
							new com.renvonix.ui.MenuCommandAdapter[menuData.Length];
						for (int j = 0; j < menuData.Length; j++)
						{
							if (menuData[j] != null)
							{
								commands[j] = new RepositoryBrowserCommandAdapter(
									this, ((String) menuData[j]));
							}
						}
						folderViewer.setFolderPopupMenu(
							new com.renvonix.ui.PopupMenu(commands));
					}
					else if (popupId.Equals("RECYCLE_BIN"))
					{
						com.renvonix.ui.MenuCommandAdapter[] commands =
							new com.renvonix.ui.MenuCommandAdapter[menuData.Length];
						for (int j = 0; j < menuData.Length; j++)
						{
							if (menuData[j] != null)
							{
								commands[j] = new RepositoryBrowserCommandAdapter(
									this, (String) menuData[j]);
							}
						}
						itemViewer.setRecycleBinContextMenu(
							new com.renvonix.ui.PopupMenu(commands));
					}
					else if (popupId.Equals("RECYCLE_BIN_FOLDER"))
					{
						com.renvonix.ui.MenuCommandAdapter[] commands =
							new com.renvonix.ui.MenuCommandAdapter[menuData.Length];
						for (int j = 0; j < menuData.Length; j++)
						{
							if (menuData[j] != null)
							{
								commands[j] = new RepositoryBrowserCommandAdapter(
									this, ((String) menuData[j]));
							}
						}
						folderViewer.setRecycleBinPopupMenu(
							new com.renvonix.ui.PopupMenu(commands));
					}
					else if (popupId.Equals("VERSION"))
					{
						com.renvonix.ui.MenuCommandAdapter[] commands =
							new com.renvonix.ui.MenuCommandAdapter[menuData.Length];
						for (int j = 0; j < menuData.Length; j++)
						{
							if (menuData[j] != null)
							{
								commands[j] = new RepositoryBrowserCommandAdapter(
									this, (String) menuData[j]);
							}
						}
						itemViewer.setVersionHistoryContextMenu(
							new com.renvonix.ui.PopupMenu(commands));
					}
				}
			}
			com.renvonix.utils.BusyBodyManager.consume(busyBodyContextObject);
			com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObject);
		}
		/// <summary>
		/// Builds the status bar
		/// </summary>
		private void buildRepositoryStatusBar()
		{
			statusBar = getStatusBar();
			hintItem = statusBar.getHintItem();
			// Build the file size item (default size shrinked to 68 to leave
			// room for the size scrolling area in the file size panel)
			fileSizePanel.Size =
				new Size(FILE_SIZE_PANEL_WIDTH, com.renvonix.ui.StatusBarPanel.STANDARD_HEIGHT);
			fileSizeItem.Size =
				new Size(FILE_SIZE_PANEL_WIDTH - 2, com.renvonix.ui.StatusBarItem.STANDARD_HEIGHT);
			fileSizePanel.addItem(fileSizeItem);
			// Index 1 places the size panel right after the first panel of the status bar.
			statusBar.insertPanel(1, fileSizePanel);
			statusBar.invalidate();
		}
		/// <summary>
		/// Event handler that is called when a control gets the focus.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="e">
		/// the event
		/// </param>
		private void onControlGotFocus(System.Object sender,
		com.ms.wfc.core.Event e)
		{
			RepositoryBrowser busyWindow = this;
			if (sender is com.ms.wfc.ui.Control)
			{
				busyWindow.setFocus((com.ms.wfc.ui.Control) sender);
			}
		}
		/// <summary>
		/// Event handler that is called when a user clicks on a folder.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="event">
		/// the event
		/// </param>
		private void onFolderClick(System.Object sender, com.ms.wfc.ui.TreeViewEvent @event)
		{
			String repositoryStatusMessage = com.renvonix.executive.locale.LString.getLocalizedString(
				"DLG_RepositoryBrowser_Folder_Status_1");
			String folderStatusMessage = com.renvonix.executive.locale.LString.getLocalizedString(
				"DLG_RepositoryBrowser_Folder_Status_2b");
			String repositoryFolderStatusMessage = com.renvonix.executive.locale.LString.getLocalizedString(
				"DLG_RepositoryBrowser_Folder_Status_2a");
			String recycleFolderStatusMessage = com.renvonix.executive.locale.LString.getLocalizedString(
				"DLG_RepositoryBrowser_Folder_Status_3");
			FolderThumbnail folder = folderViewer.getSelectedFolder();
			if (folder == null)
			{
				return;
			}
			// For the recycle bin the hint shows item and folder counts and the size is blanked;
			// for other folders the total of all items is shown, and an empty folder shows the
			// formatted value of 0 bytes.
			if (folder.isRecycleBin() == true)
			{
				hintItem.Text = repositoryStatusMessage
									 + " " + folder.getItems().size() + " " + repositoryFolderStatusMessage
									 + " " + folder.getFolders().size() + " " + recycleFolderStatusMessage;
				fileSizeItem.Text = "";
			}
			else
			{
				hintItem.Text = repositoryStatusMessage
									 + " " + folder.getItems().size() + " " + folderStatusMessage;
				// Sizes add up in a long, so large folders do not overflow an int total. Example:
				// items of 1,000 and 2,500 bytes give 3,500 passed to the formatter.
				long size = 0;
				com.fenvovio.jgl.Sequence items = folder.getItems();
				com.fenvovio.jgl.ForwardIterator i = items.start();
				while (i.atEnd() == false)
				{
					size +=
						((ItemThumbnail) i.get())
						.getTotalSizeInBytes();
					i.advance();
				}
				fileSizeItem.Text = com.renvonix.ui.ControlTextFormatter.getStringFromBytes(size);
			}
		}
		/// <summary>
		/// Event handler that is called when a user clicks on an item.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="event">
		/// the event
		/// </param>
		private void onItemClick(System.Object sender, com.ms.wfc.core.Event @event)
		{
			String itemStatusMessage = com.renvonix.executive.locale.LString.getLocalizedString(
				"DLG_RepositoryBrowser_Item_Status");
			FolderThumbnail folder = folderViewer.getSelectedFolder();
			if (folder == null)
			{
				return;
			}
			if (folder.isRecycleBin() == true)
			{
				// Recycled entries may be items or folders, which report size through different
				// methods; other kinds add nothing.
				Thumbnail[] items = itemViewer.getSelectedRecycledItems();
				hintItem.Text = items.Length + " " + itemStatusMessage;
				long size = 0;
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i] is com.renvonix.repository.RecycledItemThumbnail)
					{
						size +=
							((com.renvonix.repository.RecycledItemThumbnail) items[i]).getTotalSizeInBytes();
					}
					else if (items[i] is com.renvonix.repository.RecycledFolderThumbnail)
					{
						size +=
							((com.renvonix.repository.RecycledFolderThumbnail) items[i]).getSizeInBytes();
					}
				}
				// In the selection handler a total of 0, including an empty selection, blanks the
				// size field rather than showing zero bytes.
				fileSizeItem.Text = (size != 0) ? com.renvonix.ui.ControlTextFormatter.getStringFromBytes(size)
												 : "";
			}
			else
			{
				ItemThumbnail[] items = itemViewer.getSelectedItems();
				hintItem.Text = items.Length + " " + itemStatusMessage;
				long size = 0;
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i] is com.renvonix.repository.ItemThumbnail)
					{
						size += items[i].getTotalSizeInBytes();
					}
				}
				fileSizeItem.Text = (size != 0) ? com.renvonix.ui.ControlTextFormatter.getStringFromBytes(size)
												 : "";
			}
		}
		/// <summary>
		/// Event handler that is called when the user double-clicks on an item.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="event">
		/// the event
		/// </param>
		private void onItemDoubleClick(System.Object sender, com.ms.wfc.core.Event @event)
		{
			com.renvonix.ui.MenuCommand cmd = RepositoryCommandFactory.launchEditor(this);
			// The editor command runs only when available; otherwise the double-click does
			// nothing.
			if (cmd.isAvailable())
			{
				cmd.execute();
			}
		}
		/// <summary>
		/// Event handler that is called when a user presses and releases a key while
		/// the repository is focused.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="e">
		/// the event
		/// </param>
		private void onRepoKeyUp(System.Object sender,
		com.ms.wfc.ui.KeyEvent e)
		{
			// Only a plain Delete key with no modifiers triggers deletion, through the same
			// availability check as the menu command.
			if (e.keyData == com.ms.wfc.ui.Keys.DELETE)
			{
				com.renvonix.ui.MenuCommand cmd = RepositoryCommandFactory.delete(this);
				if (cmd.isAvailable())
				{
					cmd.execute();
				}
			}
		}
		/// <summary>
		/// Event handler that is called when an unknown control gets the focus.
		/// </summary>
		/// <param name="sender">
		/// the sender of the event
		/// </param>
		/// <param name="e">
		/// the event
		/// </param>
		private void onUnknownGotFocus(System.Object sender,
		com.ms.wfc.core.Event e)
		{
			RepositoryBrowser busyWindow = this;
			// Clearing focusControl means showProperties and showVersionHistory will not restore
			// focus afterwards.
			busyWindow.setFocus(null);
		}
		/// <summary>
		/// Sets the focusControl attribute of the RepositoryBrowser object
		/// </summary>
		/// <param name="control">
		/// The new focusControl value
		/// </param>
		private void setFocus(com.ms.wfc.ui.Control control)
		{
			focusControl = control;
			// Each focus change is also reported to the alerter, with the control or null.
			alerter.noteChanges(control);
		}
		/// <summary>
		/// Builds the repository browser's menu
		/// </summary>
		private void setMenus()
		{
			RepositoryBrowser busyWindow = this;
			Object[] data =
				 (Object[])profile.getValue(IRepositoryProfileKeys.REPOSITORY_PREFIX + "MAIN_MENU");
			// Only NameValuePair entries become top-level menus; other entries in MAIN_MENU are
			// skipped silently. A missing MAIN_MENU value leaves data null and throws here.
			for (int i = 0; i < data.Length; ++i)
			{
				if (data[i] is com.renvonix.utils.NameValuePair)
				{
					com.renvonix.utils.NameValuePair pair =
						 (com.renvonix.utils.NameValuePair)data[i];
					addMenuItem(
						 new RepositoryBrowserCommandAdapter(this, pair.getName(),
													busyWindow.wrapCommands((object[])pair.getValue())
						 )
					);
				}
			}
			/*
			 * Add default shortcuts
			 */
			String p = IRepositoryProfileKeys.REPOSITORY_PREFIX + "DEFAULT_SHORTCUTS";
			// The DEFAULT_SHORTCUTS value is cast to Profile; a value of another type throws
			// InvalidCastException.
			addShortcuts((com.renvonix.utils.Profile)profile.getValue(p));
		}
		/// <summary>
		/// Loads the profile prototype if required (if it has not been loaded
		/// yet).
		/// </summary>
		private void setProfileDefaults()
		{
			// The prototype is added only when the presence marker is absent, so a profile that
			// already holds it does not get the prototype a second time.
			if (profile.getValue(IRepositoryProfileKeys.REPOSITORY_PROTOTYPE_PRESENT) == null)
			{
				profile.addPrototype(RepositoryProfilePrototype.getSingleton());
			}
		}
		/// <summary>
		/// Wraps menu commands
		/// </summary>
		/// <param name="commandIDs">
		/// the command IDs
		/// </param>
		/// <returns>
		/// the wrapped menu commands
		/// </returns>
		private RepositoryBrowserCommandAdapter[] wrapCommands(
		Object[] commandIDs)
		{
			RepositoryBrowser busyWindow = this;
			RepositoryBrowserCommandAdapter[] commands =
				new RepositoryBrowserCommandAdapter[commandIDs.Length];
			for (int i = 0; i < commandIDs.Length; ++i)
			{
				// A null ID stays null at the same index, keeping positions in the profile array
				// and the command array aligned.
				if (commandIDs[i] == null)
				{
					commands[i] = null;
					continue;
				}
				else if (commandIDs[i] is com.renvonix.utils.NameValuePair)
				{
					com.renvonix.utils.NameValuePair pair =
						 (com.renvonix.utils.NameValuePair)commandIDs[i];
					commands[i] =
						 new RepositoryBrowserCommandAdapter(this,
							 pair.getName(),
							 busyWindow.wrapCommands((object[])pair.getValue())
						 );
				}
				else
				{
					// Any entry that is neither null nor a NameValuePair is cast to String, so
					// another type in the profile data throws InvalidCastException.
					commands[i] =
						 new RepositoryBrowserCommandAdapter(this,
											 (String)commandIDs[i]);
				}
			}
			return (commands);
		}
		/// <summary>
		/// Private command adapter for the main menu and the context menus
		/// </summary>
		private class RepositoryBrowserCommandAdapter : com.renvonix.ui.MenuCommandAdapter
		{
			public RepositoryBrowserCommandAdapter(RepositoryBrowser b, String resourceID)
					: this(b, resourceID, null)
			{
				// The chained constructor has already set browser; setting it again here leaves it the
				// same.
				browser = b;
			}
			public RepositoryBrowserCommandAdapter(RepositoryBrowser b, String resourceID, RepositoryBrowserCommandAdapter[] subAdapters)
			{
				browser = b;
				// The shortcut is looked up per command under the DEFAULT_SHORTCUTS key followed
				// by a backslash and the resource ID; with no entry, shortcut stays 0.
				java.lang.Integer in_sc = (java.lang.Integer)b.profile.getValue(IRepositoryProfileKeys.REPOSITORY_PREFIX + "DEFAULT_SHORTCUTS" + '\\' + resourceID);
				if (in_sc != null)
					shortcut = in_sc.intValue();
				// The shortcut field is assigned before initialize runs, so that getShortcut
				// already returns the profile value if initialize asks for it.
				initialize(resourceID, subAdapters);
			}
			/// <summary>
			/// Returns the shortcut for a command
			/// </summary>
			/// <param name="resourceID">
			/// the resource ID
			/// </param>
			/// <returns>
			/// the shortcut
			/// </returns>
			public override int getShortcut(String resourceID)
			{
				// The resourceID argument is ignored; each adapter answers with the single
				// shortcut read when it was built.
				return (shortcut);
			}
			/// <summary>
			/// Returns a new command if an appropriate command class can be found
			/// </summary>
			/// <param name="resourceID">
			/// the resource ID of the command
			/// </param>
			/// <returns>
			/// if any, the created new command. otherwise null.
			/// </returns>
			public override com.renvonix.ui.MenuCommand newCommand(String resourceID)
			{
				// The command is resolved through the browser's current command map, so it comes
				// from the map set in onCreateControl at the time the command is asked for, not
				// when the adapter was built.
				return (browser.getCommandMap().getCommand(browser, resourceID));
			}
			private int shortcut;
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			private RepositoryBrowser browser;
		} // End of RepositoryBrowserCommandAdapter()

		/// <summary>
		/// The width of the file size panel in the status bar.
		/// </summary>
		private const int FILE_SIZE_PANEL_WIDTH = 70;
		/// <summary>
		/// Non-client left mouse button down message
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		/// <summary>
		/// Non-client left mouse button double-click message
		/// </summary>
		private const int WM_NCLBUTTONDBLCLK = 0x00A3;
		/// <summary>
		/// Hit test code of the menu bar
		/// </summary>
		private const int HTMENU = 5;
		/// <summary>
		/// Icons
		/// </summary>
		private static com.ms.wfc.ui.ImageList icons = com.renvonix.executive.locale.LImageList.getLocalizedImageList("REPOSITORY_ICONS");
		/// <summary>
		/// The repository layout profile
		/// </summary>
		private com.renvonix.utils.Profile profile;
		/// <summary>
		/// The item viewer pane
		/// </summary>
		private com.renvonix.repository.ui.RepositoryItemViewer itemViewer;
		/// <summary>
		/// The folder viewer pane
		/// </summary>
		private com.renvonix.repository.ui.RepositoryFolderViewer folderViewer;
		/// <summary>
		/// The browser ID for the attachment management
		/// </summary>
		private com.renvonix.utils.Guid browserID;
		/// <summary>
		/// The change context for the attachment management
		/// </summary>
		private com.renvonix.utils.ChangeContext
																			changeContext;
		/// <summary>
		/// The alerter - used by its owner to exchange data
		/// </summary>
		private com.renvonix.utils.Alerter alerter;
		/// <summary>
		/// The status bar (see getStatusBar())
		/// </summary>
		private com.renvonix.ui.StandardStatusBar statusBar;
		/// <summary>
		/// The hint item
		/// </summary>
		private com.renvonix.ui.StatusBarItem hintItem;
		/// <summary>
		/// The file size panel
		/// </summary>
		private com.renvonix.ui.StatusBarPanel fileSizePanel;
		/// <summary>
		/// The file size item
		/// </summary>
		private com.renvonix.ui.StatusBarItem fileSizeItem;
		/// <summary>
		/// The user's last used import directory
		/// </summary>
		private string importDirectory;
		/// <summary>
		/// The user's last used export directory
		/// </summary>
		private string exportDirectory;
		/// <summary>
		/// The user's last used import/export directory
		/// </summary>
		private string importExportDirectory;
		/// <summary>
		/// The user's last used import/export filename
		/// </summary>
		private string importExportFilename;
		/// <summary>
		/// The last focused control
		/// </summary>
		private com.ms.wfc.ui.Control focusControl;
		/// <summary>
		/// The administration dialog
		/// </summary>
		private com.renvonix.ui.StandardDialog administrationDialog;
		/// <summary>
		/// Is true if the menu bar is enabled, false if not
		/// </summary>
		private bool menuBarEnabled;
	}//RepositoryBrowser

}
