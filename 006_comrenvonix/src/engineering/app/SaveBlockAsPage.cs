using System;
using System.Resources;

using com.ms.wfc.core;
using com.ms.wfc.io;
using com.ms.wfc.ui;

using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;

using com.renvonix.executive;

using com.renvonix.executive.locale;

using com.renvonix.client;

using com.renvonix.ui;

using com.renvonix.repository;
using com.renvonix.repository.app;
using com.renvonix.repository.client;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
public class SaveBlockAsPage : StandardPage , IDialogObserver
    {
        protected MRUHelper mruHelper = null;

        public const int FILE_AND_REPOSITORY_TAB = 0; 
        public const int FILE_TAB = 1;            
        public const int REPOSITORY_TAB = 2;      

        private String currentSelectedFolderReference = null;
        private String currentSelectedName = null;
        private bool isFileTabInitialized = false;
        TreeViewEventHandler onFolderSelectHandler;

        private Form owner;
        private StandardDialog dialog;

        private SaveAsPage saveAsPage = null;
        private const String renvonixFileFilter = "*.AD_*";
        private SaveAsFilePage saveAsFilePage = null;

        private StandardTabPage repositoryTab = new StandardTabPage(LString.getLocalizedString("DLG_SaveAsPage_Repository_Tab"));
        private StandardTabPage fileTab = new StandardTabPage(LString.getLocalizedString("DLG_SaveAsPage_File_Repository_Tab"));
        private FlatTabControl tabControl = new FlatTabControl();
///////////////////////
//ctors
///////////////////////
        public SaveBlockAsPage(Form owner, SaveAsPage saveAsPage, SaveAsFilePage saveAsFilePage)
		{
			// The same handler serves both folder trees, so onFolderSelectionChanged decides which
			// page to read by looking at the selected tab.
			this.onFolderSelectHandler = new TreeViewEventHandler(this, "onFolderSelectionChanged");
			this.setLocalizationMode(2);
			
			this.owner = owner;
			this.saveAsPage = saveAsPage;
			this.saveAsFilePage = saveAsFilePage;
			mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
			initForm();
			
			this.setHelpID("SAVE");
			// The repository tab is disabled when either the licence bars repository viewing or no
			// writable repository exists; the file tab always stays enabled.
			if((!(ClientContext.getSingleton().mayViewRepositories()))||(!(RepositoryContext.getSingleton().isWritableRepositoryAvailable())))
			{
				this.setTabValidity(SaveBlockAsPage.FILE_TAB);
			} // end of if 
			else
			{
				this.setTabValidity(SaveBlockAsPage.FILE_AND_REPOSITORY_TAB);
			} // end of if-else
			// Must run after setTabValidity so that a remembered repository tab can still be
			// selected and then rejected by cancelTabChange if disabled.
			this.setActiveTab();
			if(dialog!=null)
			{
				dialog.checkOk();
			}
		} // end of method SaveBlockAsPage
///////////////////////
//methods
///////////////////////
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// The dialog is captured here because it is created in showPage after the constructor
			// runs; until this call the checkOk calls elsewhere are skipped.
			this.dialog = dialog;
			bool isWritableFolder = this.isWritable(this.currentSelectedFolderReference);
			// OK needs all three: a folder, a writable folder and a name. isWritable runs first
			// and returns false for a null folder, so the null check is only a guard.
			return ((this.currentSelectedFolderReference != (null))&&(isWritableFolder)&&(this.currentSelectedName != (null)));
		} // end of method canEnableOk
		
		public virtual bool processOk(StandardDialog dialog)
		{
			// The page data is copied again at OK time, since the fields are otherwise updated
			// only by folder and tab events, and a name typed since then would be lost.
			this.copyPageDataToVariables();
			// Runs after the copy so that the remembered folders and tab match what is being
			// returned.
			this.saveLastUsedFolderReferences();
			this.setDialogResult(DialogResult.OK);
			return true;
		} // end of method processOk
		
		public virtual void processCancel(StandardDialog dialog)
		{
		} // end of method processCancel
		
		public override void showPage() 
		{
			this.dialog = new StandardDialog(owner, this);
			this.dialog.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			this.dialog.showDialog(owner,null);
		} // end of method showPage
		
		public override String getName()
		{
			return this.currentSelectedName;
		} // end of method getName
		
		public virtual String getSelectedFolderReference()
		{
			return this.currentSelectedFolderReference;
		} // end of method getSelectedFolderReference
		
		public virtual void setFilterMask(int filterMask)
		{
			this.saveAsPage.setFilterMask(filterMask);
			this.saveAsFilePage.setFilterMask(filterMask);
		} // end of method setFilterMask
		
		public virtual void setTabValidity(int tabVisibility)
		{
			TabPage selectedTab = this.tabControl.getSelectedTab();
			// Making the file tab visible and the repository tab invisible
			if(tabVisibility == SaveBlockAsPage.FILE_TAB)
			{
				this.fileTab.setEnabled(true);
				if(selectedTab == this.repositoryTab)
				{
				this.tabControl.setSelectedTab(this.fileTab);
				} // end of if
				this.repositoryTab.setEnabled(false);			
			} // End of if
				// Making the repository tab visible and the file tab invisible
			else if(tabVisibility == SaveBlockAsPage.REPOSITORY_TAB)
			{ 
				this.repositoryTab.setEnabled(true);
				if(selectedTab == this.fileTab)
				{
					this.tabControl.setSelectedTab(this.repositoryTab);
				} // end of if					
				this.fileTab.setEnabled(false);				
			} // End of if
			else if(tabVisibility == SaveBlockAsPage.FILE_AND_REPOSITORY_TAB)
			{
				this.fileTab.setEnabled(true);				
				this.repositoryTab.setEnabled(true);
			} // End of if
		} // end of method setTabValidity	

//////////////////////////////////////
// Private methods
//////////////////////////////////////		
		private void cancelTabChange(Object source, CancelEvent e)
		{
			if (e != null)
			{
				int selectedIndex = tabControl.getSelectedIndex();
				// The upper bound uses > rather than >=, so an index equal to the tab count still
				// passes and relies on getSelectedTab returning null.
				if ((selectedIndex < 0) || (selectedIndex > this.tabControl.getTabCount()))
				{
					// selectedIndex is out of bounds, this will happen if we 
					// remove all tabs out of the container
					return;
				}
				TabPage selectedTab = this.tabControl.getSelectedTab();
				if (selectedTab != null)
				{
					// Selecting a disabled tab is cancelled. The licence warning follows only when
					// the cancelled tab is the repository tab and the licence bars repository
					// viewing, not when the repository is merely not writable.
					e.cancel = !selectedTab.getEnabled();
				} // end of if
				if ((e.cancel)&&((this.tabControl.getSelectedTab() == this.repositoryTab)))
				{
					// Ensure that repository management,and hence, repository access is prohibited
					if(!ClientContext.getSingleton().mayViewRepositories())
					{
						// Show license restriction warning in a modeless message box
						showRepositoryLicenseWarning();
					} // end of if
				}
			}
		} // end of method cancelTabChange
		
		private void copyPageDataToVariables()
		{
			if (this.tabControl.getSelectedTab() == this.fileTab)
			{
				this.currentSelectedFolderReference = RepositoryReference.createReferenceFromFilePath(this.saveAsFilePage.getSelectedFolderReference()).ToString();
				this.currentSelectedName = this.saveAsFilePage.getPropertiesPage().getName();
			} // end of if
			else if (this.tabControl.getSelectedTab() == this.repositoryTab)
			{
				this.currentSelectedFolderReference = (this.saveAsPage.getSelectedFolderReference()).ToString();
				this.currentSelectedName = this.saveAsPage.getPropertiesPage().getName();
			} // end of if-else
		} // end of method copyPageDataToVariables
		
		private bool isWritable(String inputFolderPath)
		{
			try
			{
				ReferenceParser parser = new ReferenceParser(inputFolderPath);
				// Only on-disk references are probed; every repository reference counts as
				// writable here, leaving the server to refuse later. A null or unparsable
				// reference throws and yields false.
				if (parser.getRepositoryIdentifier().type != com.renvonix.repository.RepositoryIdentifier.TYPE_FILE_SYSTEM)
				{
					return true;
				} // end of if
				String finputFolderPath = parser.getFolderReferenceForDisplay();
				// Make sure all back slashes in the folder path are replaced with front slashes.
				finputFolderPath = finputFolderPath.Replace('/', '\\');
				// Create temp filename with name AlbTmp<"islandcounter"> where 
				// "islandcounter" is a number begining from 0 that helps to avoid
				// any potential clash with an existing file.
				// This should also speed up file access incase if both 'AlbTmp' 
				// and another file already exist in the user folder.
				String filename = "AlbTmp";
				int islandCounter = 0;
				filename = (filename + System.Convert.ToString(islandCounter));
				// Create a file name for the temporary file.
				String filePath = File.combine(finputFolderPath, filename);
				while (File.exists(filePath))
				{
					islandCounter++;
					// Strip of the last character
					filename = (filename.Substring(0, (filename.Length - 1)) + 
						System.Convert.ToString(islandCounter));
					filePath = File.combine(finputFolderPath, filename);
				} // end of while
				// Try to create the temp file, If an exception is thrown then the folder
				// does not have permission for write operations.
				File f = new File(filePath, (int)System.IO.FileMode.OpenOrCreate, unchecked((int)(0xc0000000)));
				f.close();
				// Cleanup for successfull write operation. Delete the temp file.
				File.delete(filePath);
				return true;
			} // end of try
			catch (System.Exception ex)
			{
				// do noting here, since the exception is used for testing the writable nature of the folder
				return false;
			} // end of catch
		} // end of method isWritable
		
		private void onFolderSelectionChanged(Object sender, TreeViewEvent e)
		{
			// Index-based test: FILE_TAB is 1 and fileTab is added second in initForm, so index 1
			// is the file tab; reordering setTabs breaks this branch. Any other index, including
			// -1, reads the repository page.
			if (tabControl.getSelectedIndex() == SaveBlockAsPage.FILE_TAB)
			{
				this.currentSelectedFolderReference = (RepositoryReference.createReferenceFromFilePath(this.saveAsFilePage.getSelectedFolderReference())).ToString();
				this.currentSelectedName = this.saveAsFilePage.getPropertiesPage().getName();
			} // end of if
			else
			{
				this.currentSelectedFolderReference = this.saveAsPage.getSelectedFolderReference();
				this.currentSelectedName = this.saveAsPage.getPropertiesPage().getName();
			} // end of if-else
			if(dialog!=null)
			{
				dialog.checkOk();
			}
		} // end of method onFolderSelectionChanged
		
		private void onTabChanged(Object sender, Event e)
		{
			if (this.tabControl.getSelectedTab() == this.fileTab)
			{
				// The file tab loads its remembered folder once, on the first visit, and only when
				// the tab is enabled; later visits keep whatever the user browsed to.
				if ((!(this.isFileTabInitialized) )&&(this.fileTab.getEnabled()))
				{
					// Read the last user selected folder reference from the last session
					String inputFolderPath = this.mruHelper.getValueFromOthersKey("lastSaveFileFolderReference");
					// If there is no folder information, use the default folder.
					if ((inputFolderPath == (null))||(inputFolderPath.Trim().Length == 0))
					{
						inputFolderPath = ApplicationContext.getMyDocumentsDirectoryPath();
						this.setInitialFileFolderPath(inputFolderPath);
					} // end of if
					else
					{
						this.setInitialFileFolderReference(inputFolderPath);
					} // end of if-else
					this.isFileTabInitialized = true;
				} // end of if
				// The name is carried across from the other tab's properties page so that
				// switching tabs keeps what the user typed.
				String selectedName = saveAsPage.getPropertiesPage().getName();
                this.saveAsFilePage.getPropertiesPage().setName(selectedName);
				// The on-disk path is converted to a repository reference so that both tabs store
				// folders in the same reference format that isWritable parses.
				this.currentSelectedFolderReference = (RepositoryReference.createReferenceFromFilePath(this.saveAsFilePage.getSelectedFolderReference())).ToString();
				this.currentSelectedName = selectedName;
			} // end of if
			else if (this.tabControl.getSelectedTab() == this.repositoryTab)
			{
				String selectedName = this.saveAsFilePage.getPropertiesPage().getName();
				(this.saveAsPage.getPropertiesPage()).setName(selectedName);
				this.currentSelectedFolderReference = this.saveAsPage.getSelectedFolderReference();
				this.currentSelectedName = selectedName;
			} // end of if-else
			if(dialog!=null)
			{
				dialog.checkOk();
			}
		} // end of method onTabChanged
		
		private void saveLastUsedFolderReferences()
		{
			// setActiveTab reads this value back and compares it with
			// SaveWorkspaceMediator.FILE_TAB, so those constants must stay equal to the ones here.
			java.lang.Integer updateTab = null;
			if (this.tabControl.getSelectedTab() == this.fileTab)
			{
				updateTab = new java.lang.Integer(SaveBlockAsPage.FILE_TAB);
			} // end of if
			else
			{
				updateTab = new java.lang.Integer(SaveBlockAsPage.REPOSITORY_TAB);				
			} // end of if			
			// The disk folder is remembered only when it is still writable, so the next session
			// does not open on a folder that cannot be saved to.
			if (this.fileTab.getEnabled())
			{
				try
				{
					RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(this.saveAsFilePage.getDirectoryPage().getPath());
					String inputFolderReference = null;
					if (reference != (null))
					{
						inputFolderReference = reference.ToString();
					} // end of if
					// isWritable creates and deletes a temp file, so saving the settings touches
					// the disk once more.
					bool isWritableFolder = this.isWritable(inputFolderReference);
					if ((inputFolderReference != (null))&&(isWritableFolder))
					{
						this.mruHelper.setValueInOthersKey("lastSaveFileFolderReference" , inputFolderReference);
					} // end of if
				} // end of try
				catch (System.Exception ex)
				{
					// ignore
				} // end of catch
			} // end of if
			if (this.repositoryTab.getEnabled())
			{
				try
				{
					String inputFolderReference = null;
					inputFolderReference = this.saveAsPage.getSelectedFolderReference();
					if (inputFolderReference != (null))
					{
						this.mruHelper.setValueInOthersKey("lastSaveRepositoryFolderReference" , inputFolderReference);
					} // end of if
				} // end of try
				catch (System.Exception ex)
				{
					// ignore
				} // end of catch
			} // end of if
			// The tab is stored as "1" or "2"; any tab other than the file tab counts as the
			// repository tab.
			this.mruHelper.setValueInOthersKey("lastSaveTab" , updateTab.ToString());
		} // end of method saveLastUsedFolderReferences
		
		private void setActiveTab()
		{
			try
			{
				String tabStr = this.mruHelper.getValueFromOthersKey("lastSaveTab");
				// Falls back to the file tab when no tab was ever stored. A stored value that is
				// not a number throws and the catch leaves the tab control's current selection as
				// it is.
				java.lang.Integer tab = (tabStr != (null))?new java.lang.Integer(tabStr):new java.lang.Integer(SaveWorkspaceMediator.FILE_TAB);
				// The licence overrides the remembered tab, since repository calls are not
				// permitted.
				if (!ClientContext.getSingleton().mayViewRepositories())
				{
					// select the file tab because local file save is always available, but the
					// calls to the repository are not permitted by the license
					tab = new java.lang.Integer(SaveWorkspaceMediator.FILE_TAB);
				} // end of if
				if (tab.intValue() == SaveWorkspaceMediator.FILE_TAB)
				{
					this.tabControl.setSelectedTab(this.fileTab);
				} // end of if
				else
				{
					this.tabControl.setSelectedTab(this.repositoryTab);
				} // end of if-else
			} // end of try
			catch (System.Exception ex)
			{
				// ignore
			} // end of catch
		} // end of method setActiveTab
		
		private void setInitialFileFolderPath(String inputFolderPath)
		{
			try
			{
				if ((this.saveAsFilePage != (null))&&(inputFolderPath != (null)))
				{
					this.saveAsFilePage.setInitialFileFolderPath(inputFolderPath);
				} // end of if
			} // end of try
			catch (System.Exception ex)
			{
				// ignore
			} // end of catch
		} // end of method setInitialFileFolderPath
		
		private void setInitialFileFolderReference(String inputFolderReference)
		{
			if ((this.saveAsFilePage != (null))&&(inputFolderReference != (null)))
			{
				this.saveAsFilePage.setInitialFileFolderReference(inputFolderReference);
			} // end of if
		} // end of method setInitialFileFolderReference
		
		private void showRepositoryLicenseWarning()
		{
			FlatMessageBox.showNonModal(this.getForm(), LString.getLocalizedString("MSG_WARNING_NO_LICENSE_FOR_REPOSITORY"), LString.getLocalizedString("WARNING"), FlatMessageBox.OK | FlatMessageBox.ICONWARNING);
		} // end of method showRepositoryLicenseWarning
		
		private void initForm()
		{
            this.setSize(new Point(550, 350));
            this.setText(LString.getLocalizedString("DLG_SAVE"));
			this.repositoryTab.setControlID("repositoryTab");
			this.repositoryTab.add(this.saveAsPage);
			this.saveAsPage.setDock(ControlDock.FILL);
			this.saveAsPage.getRepositoryFolderViewer().addOnAfterSelect(onFolderSelectHandler);
			// Selecting a repository node up front gives the repository side an initial folder
			// before any user click.
			this.saveAsPage.getRepositoryFolderViewer().ensureANodeIsSelected();
			this.fileTab.setControlID("fileTab");
			this.fileTab.add(this.saveAsFilePage);
			this.saveAsFilePage.setDock(ControlDock.FILL);
			this.saveAsFilePage.getDirectoryPage().addOnAfterTreeSelect(this.onFolderSelectHandler);
			this.tabControl.setControlID("tabControl");
			// The tab order fixes the index values that onFolderSelectionChanged compares against
			// FILE_TAB.
			this.tabControl.setTabs(new TabPage[]{ this.repositoryTab , this.fileTab });
			this.tabControl.setDock(ControlDock.FILL);
			this.tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
			// The tab-changed event goes through a CancelEventHandler, so switching to a disabled
			// tab can be vetoed before onTabChanged runs.
			this.tabControl.addOnTabChanged(new CancelEventHandler(this, "cancelTabChange"));
			this.setNewControls(new Control[]{ this.tabControl });
		} // end of method initForm
    } // end of class SaveBlockAsPage
} // end of package com.renvonix.engineering.app
