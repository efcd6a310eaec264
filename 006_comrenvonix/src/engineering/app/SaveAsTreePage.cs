/*
 * Builds the Save / Save As page that puts a tree of items being saved beside a tab control, where
 * one tab picks a repository folder and the other picks a file-system folder, all backed by one
 * SaveWorkspaceMediator. The constructor wires folder-selection and label-edit events from both
 * child pages, decides which tabs are enabled from the user's repository permission, and then
 * chooses the starting tab. Tab switches copy the mediator's current save data into the newly
 * shown page and set the save format. On OK, processOk checks names, writable locations,
 * destinations, duplicates, type and format before allowing the save. A nested observer
 * re-evaluates the owning dialog's OK button whenever the mediator reports a change.
 */
using vjcor = com.ms.vjsharp.cor;
using com.renvonix.ui;
using com.renvonix.repository.ui;
using com.renvonix.repository.app;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.repository;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.admin;
using vjwfc = com.ms.wfc.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using System;
using java.lang;
using java.util;
namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Acts as the dialog observer for its StandardDialog, so the dialog calls canEnableOk,
    /// processOk and processCancel on it.
    /// </summary>
    [vjcor::JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
		public class SaveAsTreePage : StandardPage, IDialogObserver
		{
			/// <summary>
			/// Creates the container that dispose later releases, so it must run before anything
			/// uses components.
			/// </summary>
			private void  InitBlock()
			{
				components = new com.ms.wfc.core.Container();
			}

			/// <summary>
			/// Stores the mediator observer; the constructor calls this last, after the tabs and
			/// tree view exist, because the observer reaches back into this page.
			/// </summary>
			private void  InitBlock(MediatorObserver mo)
			{
				this.mo = mo;
			}
			/// <summary>
			/// Save format applied by OnTabChanged whenever the file tab becomes selected; it is
			/// not assigned anywhere in this class.
			/// </summary>
			private static int RENVONIX_FILE_FORMAT_INDEX;
			private SaveWorkspaceData currentData = null;
			/// <summary>
			/// Hold the dialog's accept and cancel buttons while a directory-tree label is being
			/// edited, so OnAfterTreeLabelEdit can put them back.
			/// </summary>
			private IButtonControl acceptButton = null;
			private IButtonControl cancelButton = null;

			private MediatorObserver mo;

			private SaveAsPage saveAsPage;
			private StandardTabPage repositoryTab;
			private StandardTabPage fileTab;
			private FlatTabControl tabControl;

			private SaveAsFilePage saveAsFilePage;
			private SaveAsTreeView saveAsTreeView;
			private SplitViewer splitViewer;
			private SaveWorkspaceMediator mediator;
			com.ms.wfc.core.Container components;
			
			public SaveAsTreePage(SaveAsPage saveAsPage, SaveAsFilePage inputSaveAsFilePage, 
                SaveWorkspaceMediator inputMediator): base()
            {
				// InitForm creates tabControl and both tab pages, so it must run before the pages
				// are added to the tabs below.
				InitBlock();
				setLocalizationMode(2);
				this.saveAsFilePage = inputSaveAsFilePage;
				this.saveAsPage = saveAsPage;
				this.mediator = inputMediator;
				InitForm();
				this.setHelpID("Save_As");
				RepositoryFolderViewer v = saveAsPage.getRepositoryFolderViewer();
				// Unavailable repositories are shown only for a plain Save, not Save As, when the
				// root session's user context is an ImpersonationContext.
				v.showUnavailableRepositories(!mediator.isSaveAs() && mediator.getRootSession().getRepositoryUserContext(null) is ImpersonationContext);
				saveAsTreeView = new SaveAsTreeView(mediator);
				// If the tree has nodes but none is selected, the first one is selected, so the
				// mediator starts with a current item.
				if (saveAsTreeView.getNodes().Length > 0 && saveAsTreeView.getSelectedNode() == null)
				{
					saveAsTreeView.setSelectedNode(saveAsTreeView.getNode(0));
				}
				saveAsPage.setDock(ControlDock.FILL);
				// Folder selection in either the repository viewer or the file directory tree goes
				// to the same handler, which refreshes the constituent save data.
				saveAsPage.getRepositoryFolderViewer().addOnAfterSelect(new vjwfc.TreeViewEventHandler(this, "OnSelectedFolderPathChanged"));
				repositoryTab.add(saveAsPage);
				repositoryTab.setText(LString.getLocalizedString("DLG_SaveAsPage_Repository_Tab"));
				
				saveAsFilePage.getDirectoryPage().addOnAfterTreeSelect(new vjwfc.TreeViewEventHandler(this, "OnSelectedFolderPathChanged"));
				// These two handlers swap the dialog's default buttons out and back around an
				// in-place rename.
				saveAsFilePage.getDirectoryPage().addOnBeforeTreeLabelEdit(new vjwfc.NodeLabelEditEventHandler(this, "OnBeforeTreeLabelEdit"));
				saveAsFilePage.getDirectoryPage().addOnAfterTreeLabelEdit(new vjwfc.NodeLabelEditEventHandler(this, "OnAfterTreeLabelEdit"));
				fileTab.add(saveAsFilePage);
				fileTab.setText(LString.getLocalizedString("DLG_SaveAsPage_File_Repository_Tab"));

				tabControl.add(repositoryTab);
				tabControl.add(fileTab);

				splitViewer = new SplitViewer(saveAsTreeView, tabControl, 
					-50, SplitViewer.Orientation.VERTICAL);

				setHeight(395);
				setWidth(getWidth() + 10);
				add(splitViewer);
				if (mediator.isSaveAs())
				{
					setText(LString.getLocalizedString("Save_As"));
				}
				else
				{
					setText(LString.getLocalizedString("DLG_SAVE"));
				}
				this.InitBlock(new SaveAsMediatorObserver(this, mediator));
				// Users without permission to view repositories get only the file tab enabled; tab
				// validity is set before SetActiveTab so the starting tab is chosen among enabled
				// tabs.
				if (ClientContext.getSingleton().mayViewRepositories())
				{
					setTabValidity(SaveWorkspaceMediator.FILE_AND_REPOSITORY_TAB);
				}
				else
				{
                    setTabValidity(SaveWorkspaceMediator.FILE_TAB);
				}
				SetActiveTab();
			}
			
			/// <summary>
			/// Always allows OK; whether OK actually succeeds is decided later in processOk.
			/// </summary>
			public virtual bool canEnableOk(StandardDialog dialog)
			{
                bool canEnableOK = true;
				return canEnableOK;
			}

			/// <summary>
			/// Returns true only when every check passes; the cursor is reset in the finally block,
			/// so it is restored on early returns and on reported exceptions as well.
			/// </summary>
			public virtual bool processOk(StandardDialog dialog)
			{
                bool result = false;
				Cursor cursor = dialog.getCursor();
				try
				{
					dialog.setCursor(Cursor.WAIT);
					// Each filename in the tree view's list is trimmed and passed to
					// ReferenceParser.isNameValid before any other check runs.
					Sequence seq = saveAsTreeView.getFilenameList();
					ForwardIterator iter = seq.start();
					while (!iter.atEnd())
					{
						string itemName = ((string) iter.nextElement()).Trim();
						ReferenceParser.isNameValid(itemName);
					}
                    Sequence unwriteableSequence = this.mediator.getFilesWithoutWritableLocations();
					// Any item whose target folder is not writable stops the save: the user sees
					// the list of those items and OK returns false.
					if (unwriteableSequence.size() > 0)
					{
						showDialogForNonWritableLocations(unwriteableSequence);
						return result;
					}
                    SaveWorkspaceData data = this.mediator.getCurrentSaveData();
                    // The current save data is cleared while the destination and duplicate checks
                    // run, and the saved reference is put back afterwards, both on the error path
                    // and after ConfirmNames.
                    mediator.setCurrentSaveData(null, false);
                    string destinationError = mediator.doAllNewItemsHaveDestination();
					if (destinationError != null)
					{
						mediator.setCurrentSaveData(data, false);
						throw new RepositoryUserException("RENVONIX_PLEASE_SELECT_A_1_0", destinationError);
					}
					// When the confirmation is declined or not needed, the mediator re-checks the
					// items against the repository and result stays false.
					if (ConfirmNames(dialog))
					{
						result = true;
					}
					else
					{
						this.mediator.checkItemsInRepository();
					}
                    mediator.setCurrentSaveData(data, false);
					// These two checks can overturn a positive confirmation: an invalid type, or
					// saving any constituent to the file system in a format other than 1, gives
					// false, and the second case also shows a warning.
					if (!mediator.isTypeValid())
					{
						result = false;
					}
					if (this.mediator.isSavingAnyConstituentToFileSystem() && this.mediator.getSaveFormat() != 1)
					{
						FlatMessageBox.show(this, LString.getLocalizedString("MSG_WARNING_CANNOT_USE_NON_RENVONIX_FORMAT_WITH_FILE_SYSTEM"), LString.getLocalizedString("WARNING"), MessageBox.OK | MessageBox.ICONWARNING);
                        result = false;
					}
				}
				catch (RepositoryException ex)
				{
                    // Repository exceptions are reported through the application's problem
                    // reporter rather than propagated, and result remains false.
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
				}
				finally
				{
					dialog.setCursor(cursor);
				}
                return result;
			}
			
			public virtual void  processCancel(StandardDialog dialog)
			{
			}
			
			/// <summary>
			/// Keeps both tabs' item filters in step, so switching tabs shows the same kinds of
			/// items.
			/// </summary>
			public virtual void setFilterMask(int mask)
			{
				saveAsPage.setFilterMask(mask);
                saveAsFilePage.setFilterMask(mask);
			}
			
			public virtual void setSubtypeFilterMask(int mask)
			{
				saveAsPage.setSubtypeFilterMask(mask);
				saveAsFilePage.setSubtypeFilterMask(mask);
			}

            /// <summary>
            /// Accepts FILE_TAB, REPOSITORY_TAB or FILE_AND_REPOSITORY_TAB; any other value leaves
            /// both tabs unchanged.
            /// </summary>
            public virtual void setTabValidity(int tabVisibility)
            {
                // need to keep track of where the user was so if the visibility
                // changes underneath we don't leave them at an illegal tab
                TabPage tabPage = tabControl.getSelectedTab();

                if (tabVisibility == SaveWorkspaceMediator.FILE_TAB) {
                    fileTab.setEnabled(true);
                    // If the repository tab was selected, the selection moves to the file tab
                    // before the repository tab is disabled, and the drive list is loaded on first
                    // use.
                    if (tabPage == repositoryTab) {
                        this.tabControl.setSelectedTab(fileTab);
                        if(!this.saveAsFilePage.getDirectoryPage().isDriveListLoaded()){
                            saveAsFilePage.getDirectoryPage().loadDriveList();
                        }
                    }
                    repositoryTab.setEnabled(false);
                }
                else if (tabVisibility == SaveWorkspaceMediator.REPOSITORY_TAB) {
                    repositoryTab.setEnabled(true);
                    if (tabPage == fileTab) {
                        this.tabControl.setSelectedTab(repositoryTab);
                    }
                    fileTab.setEnabled(false);
                }
                else if (tabVisibility == SaveWorkspaceMediator.FILE_AND_REPOSITORY_TAB) {
                    fileTab.setEnabled(true);
                    repositoryTab.setEnabled(true);
                    // With both tabs enabled, the drive list is loaded when the selection is not
                    // the file tab and the list has not been loaded yet.
                    if (tabPage != fileTab)
                    {
                        if (!this.saveAsFilePage.getDirectoryPage().isDriveListLoaded())
                        {
                            saveAsFilePage.getDirectoryPage().loadDriveList();
                        }
                    }
                }
            }
			
			[vjcor::JavaFlags(4)]
			public override void  onCreateHandle(Event e)
			{
			}
			
			/// <summary>
			/// Cancels a tab change when the selected page is disabled, and shows the licence
			/// warning when that page is the repository tab and the user may not view repositories.
			/// </summary>
			private void  CancelTabChange(System.Object source, CancelEvent cancelEvent)
			{
				System.Boolean boolTemp;
				if (cancelEvent != null)
				{
					if (tabControl.getSelectedIndex() >= 0 && tabControl.getSelectedIndex() <= tabControl.getTabCount())
					{
						TabPage selectedPage = tabControl.getSelectedTab();
						if (selectedPage != null)
						{
							boolTemp = false;
							boolTemp = !(selectedPage.getEnabled());
							cancelEvent.cancel = (boolTemp?true:false);
							if (cancelEvent.cancel && tabControl.getSelectedTab() == repositoryTab && !ClientContext.getSingleton().mayViewRepositories())
							{
								ShowRepositoryLicenseWarning();
							}
						}
					}
				}
			}

			/// <summary>
			/// A new root with no sub-sessions needs no confirmation; otherwise a modal
			/// ConfirmSaveAsPage is shown, owned by the calling dialog, only when the mediator's
			/// duplicate and check-out check returns true, and OK there confirms.
			/// </summary>
			private bool ConfirmNames(StandardDialog dialog)
            {
                if (mediator.getRootSaveData().isNew() && mediator.getSubSessions().isEmpty())
                {
                    return true;
                }
                else if (mediator.checkForDuplicatesAndCheckOut())
                {
                    ConfirmSaveAsPage confirmSaveAsPage = new ConfirmSaveAsPage(mediator);
                    StandardDialog confirmDialog = new StandardDialog(dialog, confirmSaveAsPage);
                    return confirmDialog.showDialog() == DialogResult.OK;

                }
                return false;
            }
			
			/// <summary>
			/// Walks up the parent chain until it reaches a StandardDialog; it returns null when
			/// the page is not hosted in one.
			/// </summary>
			private StandardDialog GetOwningStandardDialog()
			{
				vjwfc.Control control = this;
				while (!((control is StandardDialog)) && control != null)
				{
					control = control.getParent();
				}
				return (StandardDialog) control;
			}

			private void  OnAfterTreeLabelEdit(System.Object source, NodeLabelEditEvent e)
			{
				StandardDialog dialog = GetOwningStandardDialog();
				if (dialog != null)
				{
					dialog.setAcceptButton(acceptButton);
					dialog.setCancelButton(cancelButton);
				}
			}
			
			private void  OnBeforeTreeLabelEdit(System.Object source, NodeLabelEditEvent e)
			{
				// Clearing the accept and cancel buttons stops Enter and Escape from closing the
				// dialog while a folder name is being typed.
				StandardDialog dialog = GetOwningStandardDialog();
				if (dialog != null)
				{
					acceptButton = dialog.getAcceptButton();
					cancelButton = dialog.getCancelButton();
					dialog.setAcceptButton(null);
					dialog.setCancelButton(null);
				}
			}
			
			private void  OnSelectedFolderPathChanged(System.Object source, TreeViewEvent e)
			{
				// Both tabs refresh the mediator's constituent save data in the same way when a
				// folder is selected.
				StandardTabPage currentTab = (StandardTabPage) tabControl.getSelectedTab();
				if (currentTab == fileTab)
				{
                    mediator.refreshConstituentSaveData();
				}
				else
				{
					mediator.refreshConstituentSaveData();
				}
			}

			/// <summary>
			/// Copies the mediator's current save data into the newly selected tab so it shows the
			/// item's folder, and sets the save format to match that tab.
			/// </summary>
			private void  OnTabChanged(System.Object source, Event e)
			{
				if (tabControl.getSelectedIndex() >= 0 && tabControl.getSelectedIndex() <= tabControl.getTabCount())
				{
					
					TabPage currentTab = tabControl.getSelectedTab();
					if (tabControl.getSelectedTab() == fileTab)
					{
						SaveWorkspaceData data = this.mediator.getCurrentSaveData();
						// Only file references are valid directory paths; a repository reference
						// clears the file page's path instead.
						if (data.isFileReference())
						{
							saveAsFilePage.setDirectoryPath(data.getFolderReference());
						}
						else
						{
							saveAsFilePage.setDirectoryPath(null);
						}
						mediator.setSaveFormat(SaveAsTreePage.RENVONIX_FILE_FORMAT_INDEX);
					}
					else if (tabControl.getSelectedTab() == repositoryTab)
					{
						SaveWorkspaceData data = this.mediator.getCurrentSaveData();
						if (!data.isFileReference())
						{
                            this.saveAsPage.getRepositoryFolderViewer().setSelectedFolder(data.getFolderReference(), true);
						}
						else
						{
							// A current item that points at a file has no repository folder, so
							// the item list is cleared and no folder is selected.
							this.saveAsPage.getRepositoryItemViewer().clearList();
                            this.saveAsPage.getRepositoryFolderViewer().setSelectedFolder(null, true);
						}

						
						CommonSavePropertiesPage page = saveAsPage.getPropertiesPage();
						// The save format comes from the properties page only when that page is a
						// SaveAsPropertiesPage; otherwise the mediator's format is left as it was.
						if (page is SaveAsPropertiesPage)
						{
							this.mediator.setSaveFormat(((SaveAsPropertiesPage) page).getSelectedFileFormatIndex());
						}
					}
				}
			}
			
			private void  SetActiveTab()
			{
				try
				{
					// A plain Save of an existing root opens on the tab matching where the root
					// lives, falling back to the file tab when repositories may not be viewed.
					if (!this.mediator.isSaveAs() && this.mediator.doesRootExist())
					{
						SaveWorkspaceData data = this.mediator.getRootSaveData();
						if (data.isFileReference())
						{
							tabControl.setSelectedTab(fileTab);
						}
						else if (!ClientContext.getSingleton().mayViewRepositories())
						{
							tabControl.setSelectedTab(fileTab);
						}
						else
						{
							tabControl.setSelectedTab(repositoryTab);
						}
					}
					else
					{
						MRUHelper helper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
						

						// Otherwise the tab last used is read from the user's MRU settings and
						// parsed as an integer, with FILE_TAB as the default when nothing is
						// stored; lacking repository permission always forces FILE_TAB.
						string lastTab = helper.getValueFromOthersKey("lastSaveTab");
						java.lang.Integer val = (lastTab != null) ? new java.lang.Integer(lastTab) : new java.lang.Integer(SaveWorkspaceMediator.FILE_TAB);
						val = (!ClientContext.getSingleton().mayViewRepositories())
							? new java.lang.Integer(SaveWorkspaceMediator.FILE_TAB)
							: val;
						
						if (val.intValue() == SaveWorkspaceMediator.FILE_TAB)
						{
							SaveWorkspaceData data = this.mediator.getCurrentSaveData();
							string folderReference = this.saveAsFilePage.getSelectedFolderReference();
							// The selected file-system folder is turned into a repository
							// reference; only a non-null reference is stored in the current data
							// and pushed to the mediator with setCurrentSaveData(null, true).
							RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(folderReference);
							if (reference != null)
							{
								data.setFolderReference(reference.ToString());
								this.mediator.setCurrentSaveData(null, true);
							}
							tabControl.setSelectedTab(fileTab);
						}
						else
						{
							SaveWorkspaceData data = this.mediator.getCurrentSaveData();
							// The repository tab uses the folder reference string directly, and
							// stores it only when one is selected.
							string folderReference = this.saveAsPage.getSelectedFolderReference();
							if (folderReference != null)
							{
								data.setFolderReference(folderReference);
								this.mediator.setCurrentSaveData(null, true);
							}
							tabControl.setSelectedTab(repositoryTab);
						}
					}
				}
				catch (System.Exception ex)
				{
					// do nothing here
				}
			}
			
			// this method is called when the user attempts to save some files, but
			// doesn't have write permission to the target directory.  For
			// each file where write permission is not granted, a pair of
			// strings is stored in the Sequence parameter.  The first string
			// is the display name of the item, the second is the target path
			private void  showDialogForNonWritableLocations(Sequence filesWithOutWritableLocations)
			{
                // The dialog's result is not read, and processOk returns false whichever button
                // the user presses.
                FilesErrorPage page = new FilesErrorPage(this, filesWithOutWritableLocations);
                StandardDialog dialog = new StandardDialog(this.getForm(), page, StandardDialog.OKCANCEL);
                dialog.showDialog(this.getForm());
			}
			
			private void  ShowRepositoryLicenseWarning()
			{
				FlatMessageBox.showNonModal(this.getForm(), LString.getLocalizedString("MSG_WARNING_NO_LICENSE_FOR_REPOSITORY"), LString.getLocalizedString("WARNING"), MessageBox.OK | MessageBox.ICONWARNING);
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
            public override void dispose()
            {
                // Releases the components container after the base control, then drops references
                // to the child controls and the mediator.
                base.dispose();
                components.dispose();
                saveAsPage = null;
				saveAsTreeView = null;
				splitViewer = null;
				mediator = null;
				saveAsFilePage = null;
				fileTab = null;
				repositoryTab = null;
				tabControl = null;
            }
			
			/// <summary> 
			/// This method is required by the VCF Designer.
			/// It can be modified using the WFC Designer.  
			/// Do not modify it using the code editor.
			/// </summary>
            private void InitForm()
            {
				repositoryTab = new StandardTabPage();
				repositoryTab.setControlID("repositoryTab");
				fileTab = new StandardTabPage();
				fileTab.setControlID("fileTab");
				tabControl = new FlatTabControl();
				tabControl.setControlID("tabControl");
				// The cancellable tab-changed event goes to CancelTabChange, which can veto a
				// switch to a disabled tab, while the selected-index change goes to OnTabChanged,
				// which syncs the newly shown tab.
				tabControl.addOnTabChanged(new CancelEventHandler(this, "CancelTabChange"));
				tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "OnTabChanged"));
                setSize(new Point(556, 353));
            }

            /// <summary>
            /// Error page listing each item that cannot be written, with its name in the first
            /// column and its target folder in the second.
            /// </summary>
            [vjcor::JavaFlags(0x22), vjcor::InnerAttribute()]
            private class FilesErrorPage : StandardPage
            {
                Sequence filePathPairs;
                FlatListView statusList;
                ColumnHeader columnHeader2;
                ColumnHeader columnHeader1;
                ColumnHeader columnHeader3;
                FlatLabel errorLabel;

                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), vjcor::JavaFlags(0x8002)]
                private SaveAsTreePage outerPage;

                public FilesErrorPage(SaveAsTreePage page, Sequence inputPairs)
                {
                    outerPage = page;
                    statusList = new FlatListView();
                    columnHeader2 = new ColumnHeader();
                    columnHeader1 = new ColumnHeader();
                    columnHeader3 = new ColumnHeader();
                    errorLabel = new FlatLabel();
                    filePathPairs = inputPairs;
                    // The controls are created first because InitForm configures them, and
                    // initUIScheme runs last because it fills the configured list.
                    InitForm();
                    initUIScheme();
                }

                private void  initUIScheme()
				{
					// Each Pair in the sequence becomes one row: the first string is the item text
					// and the second becomes its single sub-item under the folder-path column.
					ForwardIterator pairEnum = filePathPairs.start();

					while (!pairEnum.atEnd())
					{
						Pair pair = (Pair) pairEnum.nextElement();
						System.String fileName = (System.String) pair.first;
						System.String path = (System.String) pair.second;
						statusList.addItem(new ListItem(fileName, 0, new System.String[]{path}));
					}
				}
                private void  InitForm()
                {
                    setSize(new Point(487, 254));
                    setText(LString.getLocalizedString("ERROR"));
                    errorLabel.setText(LString.getLocalizedString("DLG_FileLocationNotWritablePage_Warning"));
                    errorLabel.setSize(new Point(471, 35));
                    errorLabel.setLocation(8, 8);
                    columnHeader1.setText(LString.getLocalizedString("DLG_RepositoryItemViewer_1334"));
                    columnHeader1.setWidth(176);
                    columnHeader2.setText(LString.getLocalizedString("DLG_FileLocationNotWritablePage_FolderPath"));
                    columnHeader2.setWidth(275);
                    statusList.setCaptionLabel(errorLabel);
                    statusList.setLocation(new Point(8, 43));
                    statusList.setSize(new Point(471, 200));
                    statusList.setTabIndex(0);
                    statusList.setText("");
                    statusList.setAutoArrange(true);
                    statusList.setBorderStyle(BorderStyle.FIXED_SINGLE);
                    statusList.setMultiSelect(false);
                    statusList.setView(com.ms.wfc.ui.View.REPORT);
                    // Only columnHeader1 and columnHeader2 are attached, matching the two strings
                    // in each row.
                    statusList.setColumns(new ColumnHeader[] { columnHeader1, columnHeader2 });
                    setNewControls(new Control[] { errorLabel, statusList });
                }
            }

            [vjcor::JavaFlags(0x20), vjcor::InnerAttribute()]
            public class SaveAsMediatorObserver : MediatorObserver
            {

                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), vjcor::JavaFlags(0x8002)]
                private SaveAsTreePage outerPage;

                public SaveAsMediatorObserver(SaveAsTreePage page, Mediator mediator)
                    : base(mediator)
                {

                    outerPage = page;
                }

                /// <summary>
                /// A change of the save data may change whether OK is allowed.
                /// </summary>
                public override void updateMediatorObserver(Mediator target, object argument)
                {
                    // Re-runs the dialog's OK check after each change; nothing happens while the
                    // page has no owning StandardDialog.
                    StandardDialog dialog = outerPage.GetOwningStandardDialog();
                    if (dialog != null)
                    {
                        dialog.checkOk();
                    }
                }

                [vjcor::JavaFlags(0x409001)]
                public override System.String ToString()
                {
                    // Uses the object string conversion from the Java runtime support library
                    // rather than a custom format.
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
            } // End of class SaveAsMediatorObserver

        } // End of class SaveAsTreePage
} // End of namespace com.renvonix.engineering.app
