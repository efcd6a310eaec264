/*
 * Builds a modal dialog page for choosing designs to insert, either from a repository folder tree
 * and item list or from a local directory tree and file list, and passes each choice to a
 * caller-supplied predicate. The constructor builds both split views and works out which tabs may
 * be used from the requested tab validity and the user's repository permission. showPage then
 * applies that validity, restores the last tab and folder from the MRU store and opens the dialog.
 * Selection events on either tab call dialog.checkOk, which asks canEnableOk. On OK, the tab and
 * folders are saved to the MRU store before the selected versions are inserted.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.repository.client;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using com.renvonix.executive.locale;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.repository.ui
{
	public partial class InsertDesignPage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Tab validity values, used both for which tabs are enabled and, as "1" or "2", for the
		/// tab remembered under "lastOpenTab".
		/// </summary>
		public const int FILE_AND_REPOSITORY_TAB = 0;
		public const int FILE_TAB = 1;
		public const int REPOSITORY_TAB = 2;
		public const int NO_TAB   = 3;
		
		/// <summary>
		/// File name pattern the file list shows, so only matching design files appear on the file
		/// tab.
		/// </summary>
		private const string renvonixFileFilter = "*.AD_*";
		private MRUHelper mruHelper = null;
		private bool isFileTabInitialized = false;
		/// <summary>
		/// Full paths of the files picked on the file tab, rebuilt by updateSelectedFileItems on
		/// each click or key event; null when nothing is picked.
		/// </summary>
		private string[] selectedFileNames = null;
		private Form owner = null;
		/// <summary>
		/// Stays null until showPage creates the dialog, so handlers that can fire earlier check it
		/// before calling checkOk.
		/// </summary>
		private StandardDialog dialog = null;
		private IVersionThumbnailPredicate predicate = null;
		/// <summary>
		/// Holds the validity after the constructor has narrowed it by permission; showPage applies
		/// it each time the page is shown.
		/// </summary>
		private int tabValidity = FILE_AND_REPOSITORY_TAB; //Default value says to display both tabs		
		private RepositoryFolderViewer folderViewer = new RepositoryFolderViewer();
		private RepositoryItemViewer itemViewer = new RepositoryItemViewer();
		private DirectoryPage directoryPage = null;
		private FileListPage fileListPage = null;
		private SplitViewer repositorySplitter = null;
		private SplitViewer fileSplitter = null;
		private StandardTabPage repositoryTab = null;
		private StandardTabPage fileTab = null;
		private FlatTabControl tabControl = null;

		/// <summary>
		/// The shorter constructors default to hiding read-only repositories and to
		/// FILE_AND_REPOSITORY_TAB.
		/// </summary>
		public InsertDesignPage(Form owner, IVersionThumbnailPredicate predicate) : this(owner, false, predicate, FILE_AND_REPOSITORY_TAB) {}

		public InsertDesignPage(Form owner, IVersionThumbnailPredicate predicate, int tabValidity): this(owner, false, predicate, tabValidity) {}
		
		public InsertDesignPage(Form owner, bool showReadOnlyRepository, IVersionThumbnailPredicate predicate) : this(owner, showReadOnlyRepository, predicate, FILE_AND_REPOSITORY_TAB) {}
		
		/// <summary>
		/// Child views are created before initForm, because initForm adds them to the tabs and
		/// hooks their events.
		/// </summary>
		public InsertDesignPage(Form owner, bool showReadOnlyRepository, IVersionThumbnailPredicate predicate, int inputTabValidity)
		{
			directoryPage = new DirectoryPage(4, false);
			fileListPage = new FileListPage();
			repositorySplitter = new SplitViewer(folderViewer, itemViewer, -30, 0);
			fileSplitter = new SplitViewer(directoryPage, fileListPage, -35, 0);

			repositoryTab = new StandardTabPage(LString.getLocalizedString("DLG_InsertDesignPage_Repository_Tab"));
			fileTab = new StandardTabPage(LString.getLocalizedString("DLG_InsertDesignPage_File_Repository_Tab"));

			tabControl = new FlatTabControl();

			setLocalizationMode(2);

			mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
			this.owner = owner;
			this.predicate = predicate;
			this.initForm();
			this.setHelpID("INSERT_DESIGN");

			folderViewer.setLabelEdit(false);	
			folderViewer.showReadOnlyRepositories(showReadOnlyRepository);
			folderViewer.getTree().setBackColor(StyleSheet.getSingleton().getSavePageFolderViewerColor());
			
			itemViewer.setLabelEdit(false);
			itemViewer.showProperties(false);
			itemViewer.setFilterMask(70);
			// A RepositoryException from hiding version history is swallowed, so the page is still
			// built and history just keeps its default.
			try
			{
				itemViewer.showVersionHistory(false);
			}
			catch (RepositoryException)
			{
			}
			
			/* Multi-select for the item viewer is allowed */
			itemViewer.setMultiSelect(true);

			// The folder tree is filled before the item viewer is linked to it. The item viewer
			// then follows the folder selection itself.
			folderViewer.refresh();
			
			itemViewer.setFolderViewer(folderViewer);

			/* Adding a double-click event to item viewer to enable user to
			** insert or open a part
			*/
			itemViewer.addOnClickClick(new EventHandler(this.onDoubleClick));
			// Set Remembered tabValidity
			tabValidity = inputTabValidity;

			// Without repository permission, the request is narrowed. Both tabs become file-only,
			// for example, and a repository-only request becomes NO_TAB, so both tabs end up
			// disabled.
			if (tabValidity == FILE_AND_REPOSITORY_TAB)
			{
				if (!ClientContext.getSingleton().mayViewRepositories())
				{
					tabValidity = FILE_TAB;
				}
			}
			else if (tabValidity == REPOSITORY_TAB)
			{
				if (!ClientContext.getSingleton().mayViewRepositories())
				{
					tabValidity = NO_TAB;
				}
			}
		}
		
		/// <summary>
		/// The repository tab needs one selected item. Any other tab, including none, needs a
		/// non-empty file selection.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			bool canEnable;
			if (tabControl.getSelectedTab() == repositoryTab)
			{
				canEnable = itemViewer.getSelectedItem() != null;
			}
			else
			{
				canEnable = ((fileListPage.getSelectedListItems() != null) && (fileListPage.getSelectedListItems().Length > 0));
			}
			return canEnable;
		}
		
		/// <summary>
		/// Folders and the tab are saved before inserting, so they are kept even if the insertion
		/// reports errors. The editor's modal-dialog slot is then cleared, as it is in
		/// processCancel.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			this.saveLastUsedFolderReferences();
			insertVersions();
			setDialogResult(DialogResult.OK);
			if (owner is com.renvonix.design.app.DesignEditor)
			{
				((com.renvonix.design.app.DesignEditor)owner).setCurrentlyOpenedModalDialog(null);
			}
			return true;
		}
		
		public virtual void processCancel(StandardDialog dialog) 
		{
			if (owner is com.renvonix.design.app.DesignEditor)
			{
				((com.renvonix.design.app.DesignEditor)owner).setCurrentlyOpenedModalDialog(null);
			}
		}

		/// <summary>
		/// Tabs must be enabled or disabled before initializeFolderReferences, because that method
		/// selects a remembered tab only if it is enabled.
		/// </summary>
		public override void showPage()
		{
			//Don't show the tabs that are YOU must NOT see.
			setTabValidity(tabValidity);

			initializeFolderReferences();
			dialog = new StandardDialog(owner, this);

			// The dialog is registered with a DesignEditor owner here. processOk and processCancel
			// clear that registration.
			if (owner is com.renvonix.design.app.DesignEditor)
			{
				((com.renvonix.design.app.DesignEditor)owner).setCurrentlyOpenedModalDialog(dialog);
			}

			dialog.setBorderStyle(FormBorderStyle.SIZABLE);

			// An ArgumentException from showing the dialog is logged rather than passed to the
			// caller.
			try
			{
				dialog.showDialog(owner, null);
			}
			catch (ArgumentException e)
			{
				ApplicationContext.logException(e);
			}
		}

		/// <summary>
		/// The same mask is applied to both the repository items and the file list, so both tabs
		/// filter alike.
		/// </summary>
		public virtual void setFilterMask(int filterMask)
		{
			itemViewer.setFilterMask(filterMask);
			fileListPage.setFilterMask(filterMask);
		}
		
		public virtual void setMultiSelect(bool canMultiSelect)
		{
			itemViewer.setMultiSelect(canMultiSelect);
			fileListPage.setMultiSelect(canMultiSelect);
		}
		
		public virtual void setSubtypeFilterMask(int filterMask)
		{
			itemViewer.setSubtypeFilterMask(filterMask);
			fileListPage.setSubTypeFilterMask(filterMask);
		}


		
		/// <summary>
		/// Enables the allowed tabs and moves the selection off a tab that is being disabled. The
		/// drive list is loaded lazily, only when the file tab becomes the selected one.
		/// </summary>
		private void setTabValidity(int tabVisibility)
		{
			// Disable and Enable appropriate tabs
			TabPage crtTab = tabControl.getSelectedTab();
    
			if ( tabVisibility == FILE_TAB) 
			{
				fileTab.setEnabled(true);
				if (crtTab == repositoryTab) 
				{

					tabControl.setSelectedTab(fileTab);
					// Load the DriveList as this is created only after the fileTab has been made visible
					if (!directoryPage.isDriveListLoaded())
					{
						directoryPage.loadDriveList();
					}
				}
				repositoryTab.setEnabled(false);
			}
			else if ( tabVisibility == REPOSITORY_TAB) 
			{
				repositoryTab.setEnabled(true);

				if (crtTab == fileTab) 
				{
					tabControl.setSelectedTab(repositoryTab);
				}   
				fileTab.setEnabled(false);
			}
			else if ( tabVisibility == FILE_AND_REPOSITORY_TAB) 
			{
				fileTab.setEnabled(true);
				repositoryTab.setEnabled(true);

				if ((crtTab == fileTab) && (!directoryPage.isDriveListLoaded()))
				{
					// Load the DriveList as this is created only after the fileTab has been made visible
					directoryPage.loadDriveList();
				}			    
			}
			else if (tabVisibility == NO_TAB)
			{
				fileTab.setEnabled(false);
				repositoryTab.setEnabled(false);
			}
		}

		/// <summary>
		/// Unhooks the file list and directory tree handlers and drops the MRU helper after the
		/// base disposal.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			fileListPage.getFileListView().removeOnClick(new EventHandler(this.onFileListClick));
			fileListPage.getFileListView().removeOnDoubleClick(new EventHandler(this.onFileListDoubleClick));
			fileListPage.getFileListView().removeOnKeyUp(new KeyEventHandler(this.onFileListKeyUp));
			fileListPage.getFileListView().removeOnKeyPress(new KeyPressEventHandler(this.onFileListKeyPress));
			directoryPage.getDirectoryTreeView().removeOnAfterSelect(new TreeViewEventHandler(this.onDirectoryTreeSelectChange));

			mruHelper = null;
		}
		
		/// <summary>
		///  Cancels a change to a disabled tab and warns when the repository tab
		///  is not available under the current license
		/// </summary>
		/// <param name="source"></param>
		/// <param name="ev"></param>
		private void cancelTabChange(object source, CancelEvent ev)
		{
			// Cancels a switch onto a disabled tab. The warning appears only when the blocked tab
			// is the repository tab and the user lacks repository permission.
			if (ev != null)
			{
				int selectedIndex = tabControl.getSelectedIndex();
				if (selectedIndex >= 0 && selectedIndex <= tabControl.getTabCount())
				{
					TabPage newSelectedTab = tabControl.getSelectedTab();
					if (newSelectedTab != null)
					{
						ev.cancel = !newSelectedTab.getEnabled();
					}
					if (ev.cancel && tabControl.getSelectedTab() == repositoryTab && !ClientContext.getSingleton().mayViewRepositories())
					{
						showRepositoryLicenseWarning();
					}
				}
			}
		}

		/// <summary>
		/// Hands the chosen designs to the predicate: the selected repository items, or the
		/// selected files, each at its current version. A design the predicate refuses is
		/// reported, and the others still go on.
		/// </summary>
		private void insertVersions()
		{
			// beginExecution and endExecution bracket the whole batch, and the finally block makes
			// sure endExecution runs even after a RepositoryException.
			try
			{
				predicate.beginExecution();
				Array versions = new Array();
				// Repository items are taken at their current version ID. On the file tab, the
				// stored paths are turned into version references, and nothing is added when no
				// file was picked.
				if (tabControl.getSelectedTab() == repositoryTab)
				{
					ItemThumbnail[] items = itemViewer.getSelectedItems();
					for (int i = 0; i < items.Length; i++)
					{
						versions.add(new RepositoryVersionReference(items[i].getRepositoryReference(), items[i].getCurrentVersionID()));
					}
				}
				else if (selectedFileNames != null)
				{
					foreach (RepositoryVersionReference rvr in OpenDialogHelper.getRvrList(selectedFileNames))
					{
						versions.add(rvr);
					}
				}
				// A refused version only shows an error and the loop goes on. A
				// RepositoryException, though, stops the remaining inserts and is logged.
				for (int i = 0; i < versions.size(); i++)
				{
					RepositoryVersionReference rvr = (RepositoryVersionReference)versions.at(i);
					if (!predicate.execute(rvr))
					{
						FlatMessageBox.show(LString.getLocalizedString("MSG_UNABLE_TO_INSERT", rvr.getName()), LString.getLocalizedString("ERROR"), MessageBox.ICONERROR);
					}
				}
			}
			catch (RepositoryException e)
			{
				ApplicationContext.logException(e);
			}
			finally
			{
				predicate.endExecution();
			}
		}

		/// <summary>The item viewer follows the folder itself (setFolderViewer); OK follows its selection.</summary>
		private void onAfterRepositoryFolderSelect(object sender, TreeViewEvent e)
		{
			if (dialog != null)
			{
				dialog.checkOk();
			}
		}

		/// <summary>The file tab's drive list is loaded the first time the tab is shown.</summary>
		private void onTabChanged(object sender, Event e)
		{
			if (tabControl.getSelectedTab() == fileTab && !directoryPage.isDriveListLoaded())
			{
				directoryPage.loadDriveList();
			}
			if (dialog != null)
			{
				dialog.checkOk();
			}
		}

		private void onClickForItems(System.Object sender, Event e)
		{
			dialog.checkOk();
		}
		
		private void onDirectoryTreeSelectChange(object sender, TreeViewEvent e)
		{
			if(directoryPage != null && fileListPage != null)
			{
				string fileFolderPath = directoryPage.getPath();
				fileListPage.loadFilesInPath(fileFolderPath, 22);
			}			
			
			if (dialog != null)
			{
				dialog.checkOk();
			}
		}
		
		/// <summary>
		/// Runs the OK path directly. It then removes the page's queued Win32 mouse messages
		/// (PeekMessage with remove) so leftover click input is not delivered before the dialog
		/// closes.
		/// </summary>
		private void onDoubleClick(System.Object sender, Event e)
		{
			// Is there an item selected? If yes try to close the form. Else ignore.
			if(itemViewer.getSelectedItems().Length != 0)
			{
				processOk(dialog);
				com.ms.win32.MSG clickMessages = new com.ms.win32.MSG();

				while (com.ms.win32.User32.PeekMessage(clickMessages, getHandle(), 512, 522, 1));
				dialog.close();
			}
		}

		/// <summary>
		/// Same close-on-double-click path as the repository item viewer, but it is gated on the
		/// file list selection.
		/// </summary>
		private void onFileListDoubleClick(object sender, Event e)
		{
			// Is there an item selected? If yes try to close the form. Else ignore.
			if((fileListPage.getSelectedListItems() != null) && (fileListPage.getSelectedListItems().Length != 0))
			{
				processOk(dialog);
				com.ms.win32.MSG clickMessages = new com.ms.win32.MSG();

				while (com.ms.win32.User32.PeekMessage(clickMessages, getHandle(), 512, 522, 1));
				dialog.close();
			}
		}	

		/// <summary>
		/// Each of the three file list handlers refreshes selectedFileNames before checkOk, so
		/// canEnableOk and insertVersions see the same selection.
		/// </summary>
		private void onFileListClick(object sender, Event e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}	
	
		private void onFileListKeyUp(object sender, KeyEvent e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}

		private void onFileListKeyPress(object sender, KeyPressEvent e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}

		/// <summary>
		/// Picks the start tab from the MRU store, with FILE_TAB as the default. For example, a
		/// stored "2" selects the repository tab if it is enabled, while missing permission forces
		/// FILE_TAB.
		/// </summary>
		private void initializeFolderReferences()
		{
			// Load the last used tab from the MRU file.
			String lastOpenTabString = mruHelper.getValueFromOthersKey("lastOpenTab");
			System.Int32 lastOpenTab;
			if (lastOpenTabString != null)
			{
				// Parsing is outside the try below, so a non-numeric stored value is not caught
				// here.
				lastOpenTab = Int32.Parse(lastOpenTabString);
			}
			else
			{
				lastOpenTab = FILE_TAB;
			}
			if(!ClientContext.getSingleton().mayViewRepositories())
			{
				lastOpenTab = FILE_TAB;
			}

			// Both branches restore the repository folder selection from
			// "lastOpenRepositoryFolderReference", and any failure is ignored.
			try
			{
				if (lastOpenTab == FILE_TAB)
				{
					if(fileTab.getEnabled())
					{	 
						tabControl.setSelectedTab(fileTab);
					}
					String lastReference = mruHelper.getValueFromOthersKey("lastOpenRepositoryFolderReference");
					if (folderViewer != null)
					{
						folderViewer.setSelectedFolder(lastReference);
					}
				}
				else
				{
					if(repositoryTab.getEnabled())
					{
						tabControl.setSelectedTab(repositoryTab);
					}
					String lastOpenReferenceString = mruHelper.getValueFromOthersKey("lastOpenRepositoryFolderReference");
					if (folderViewer != null)
					{
						folderViewer.setSelectedFolder(lastOpenReferenceString);
					}
				}	
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Saves only the folders of enabled tabs, each in its own try so one failure does not
		/// block the other. Because the if/else always picks FILE_TAB or REPOSITORY_TAB,
		/// "lastOpenTab" is always written as "1" or "2".
		/// </summary>
		private void saveLastUsedFolderReferences()
		{
			Int32 currentlySelectedTabType = NO_TAB;
			if (tabControl.getSelectedTab() == fileTab)
			{
				currentlySelectedTabType = System.Convert.ToInt32(FILE_TAB);
			}
			else
			{
				currentlySelectedTabType = System.Convert.ToInt32(REPOSITORY_TAB);
			}

			if(fileTab.getEnabled())
			{
				try
				{
					//get last save folder reference
					RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(directoryPage.getPath());
	
					String tmpRefString = null;
					tmpRefString = reference != null ? reference.ToString() : null;
					if (tmpRefString != null)
					{
						mruHelper.setValueInOthersKey("lastOpenFileFolderReference", tmpRefString);
					}
				}
				catch (Exception)
				{
				}
			}
			if(repositoryTab.getEnabled())
			{
				try
				{
					String folderRefStr = null;
					folderRefStr = folderViewer.getSelectedFolderReference();
					if (folderRefStr != null)
					{ 
						mruHelper.setValueInOthersKey("lastOpenRepositoryFolderReference", folderRefStr);
					}	
				}
				catch(Exception)
				{
				}
			}		
			mruHelper.setValueInOthersKey("lastOpenTab", ((currentlySelectedTabType != NO_TAB) ? currentlySelectedTabType.ToString() : null));		
		}
		
		/// <summary>
		/// FilePath is initially selected if passed
		/// </summary>
		/// <param name="inputFolderPath">String containing the required drive path</param>
		private void setInitialFileFolderPath(string inputFolderPath)
		{
			// A given path is preselected. Otherwise only the drive list is loaded. Errors are
			// ignored.
			try
			{
				if (directoryPage != null && inputFolderPath != null)
				{
					directoryPage.setInitialFolderPath(inputFolderPath);
				}
				else
				{	
					directoryPage.loadDriveList();
				}
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// FolderReference is initially selected if passed
		/// </summary>
		/// <param name="inputFolderReference">String containing a reference to the required drive directory</param>
		private void setInitialFileFolderReference (string inputFolderReference)
		{
			// Parses the reference and rebuilds it without a member file, leaving only the folder.
			// Only a file reference is handed to the directory page, and any other value just
			// loads the drive list.
			try
			{
				if (directoryPage != null && inputFolderReference != null)
				{ 
					// 1st: Parse the string
					ReferenceParser referenceParser = new ReferenceParser(inputFolderReference);

					// 2nd: Make it into a repository reference, with no memberfile.
					RepositoryReference refToLoad = new RepositoryReference(referenceParser.getRepositoryIdentifier(), referenceParser.getFolderPath(), null);

					// 3rd: If this refToLoad is a file reference, pass it onto the directoryPage,
					//      otherwise just load the drive list.
					if (refToLoad != null && refToLoad.isFileReference())
					{
						directoryPage.setInitialFolderReference(refToLoad);
					}
					else
					{
						directoryPage.loadDriveList();
					}
				}
			}
			catch(Exception)
			{
			}
		}

		private void showRepositoryLicenseWarning()
		{
			// Non-modal, so the tab control event that triggered it can finish.
			FlatMessageBox.showNonModal(this.getForm(), 
				LString.getLocalizedString("MSG_WARNING_NO_LICENSE_FOR_REPOSITORY"),
				LString.getLocalizedString("WARNING"), MessageBox.ICONWARNING);

		}

		/// <summary>
		/// Joins the current directory path with each selected item's text. For example,
		/// "C:\designs" and "a.AD_1" give "C:\designs\a.AD_1". It is reset to null when nothing is
		/// selected.
		/// </summary>
		private void updateSelectedFileItems()
		{
			// Update the selected file list size based on selection on the File Tab
			if (directoryPage != null && fileListPage != null)
			{
				selectedFileNames = null;

				// Get selections from the file list page
				string filePrefix = directoryPage.getPath();
				ListItem[] items = fileListPage.getSelectedListItems();

				if (items != null && items.Length > 0)
				{
					selectedFileNames = new string[items.Length];
					for (int i = 0; i < items.Length; i++)
					{
						selectedFileNames[i] = System.IO.Path.Combine(filePrefix, items[i].getText());
					}
				}
			}
		}

		/// <summary>
		/// Places each splitter in its tab, with the repository tab first, and hooks the selection
		/// and key events that drive checkOk. onTabChanged handles finished tab changes, and
		/// cancelTabChange can veto a change.
		/// </summary>
		private void initForm()
		{
			// inserting components
			this.setSize(550, 350);
			this.setText(LString.getLocalizedString("DLG_INSERT_DESIGN"));
			repositoryTab.setControlID("repositoryTab");
			repositoryTab.add(repositorySplitter);
			repositorySplitter.setDock(DockStyle.FILL);
			folderViewer.setTabIndex(0);
			folderViewer.setText("");
			folderViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
			folderViewer.addOnAfterSelect(new TreeViewEventHandler(this.onAfterRepositoryFolderSelect));
			itemViewer.setTabIndex(1);
			itemViewer.setText("");
			itemViewer.addOnClick(new EventHandler(this.onClickForItems));
			itemViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
			fileTab.setControlID("fileTab");
			fileTab.add(fileSplitter);
			fileSplitter.setDock(DockStyle.FILL);
			directoryPage.setTabIndex(0);
			directoryPage.setBorderStyle(BorderStyle.FIXED_SINGLE);
			directoryPage.addOnAfterTreeSelect(new TreeViewEventHandler(this.onDirectoryTreeSelectChange));
			fileListPage.setTabIndex(1);
			fileListPage.setBorderStyle(BorderStyle.FIXED_SINGLE);
			fileListPage.setMultiSelect(true);
			fileListPage.setFileFilter(renvonixFileFilter);
			fileListPage.addOnListViewClick(new EventHandler(this.onFileListClick));
			fileListPage.addOnListViewKeyUp(new KeyEventHandler(this.onFileListKeyUp));
			fileListPage.addOnListViewKeyPress(new KeyPressEventHandler(this.onFileListKeyPress));
			fileListPage.addOnListViewDoubleClick(new EventHandler(this.onFileListDoubleClick));
			tabControl.setControlID("tabControl");
			// Tab order here fixes the tab indexes that cancelTabChange reads.
			tabControl.setTabs(new TabPage[] { repositoryTab, fileTab });
			tabControl.setDock(DockStyle.FILL);
			tabControl.addOnSelectedIndexChanged(new EventHandler(this.onTabChanged));
			tabControl.addOnTabChanged(new CancelEventHandler(this.cancelTabChange));
			setNewControls(new Control[] { tabControl });
		}
	}
}
