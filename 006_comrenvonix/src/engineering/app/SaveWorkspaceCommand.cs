/*
 * Saves the workspace open in an engineering editor, either through a save dialog or, when none is
 * needed, by storing add-on data and clearing the dirty state. execute first blocks saving a
 * design assembly with more unique parts than the client allows when that restriction is on. It
 * then builds the SaveWorkspaceMediator that showDialog needs to choose between the repository
 * dialog and the system file dialog. After OK the mediator commits, and the browser title,
 * last-opened keys, session versions and post-save steps are updated from its save data. The
 * finally block disposes dialogs and drops the lazily built pages and the mediator, so each run
 * starts fresh.
 */
using System;
using System.IO;
using com.ms.win32;
using com.ms.com;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.app;
using com.renvonix.executive;
using com.renvonix.tutorial;
using com.renvonix.repository;
using com.renvonix.repository.app;
using com.renvonix.engineering.app;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.collaboration.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.engineering.client;
using com.renvonix.design.app;
using com.renvonix.design;
using com.renvonix.net.collaboration;
using com.renvonix.net;
using com.renvonix.drawing.app;
using com.renvonix.drawing;
using EngineeringSession = com.renvonix.engineering.server.EngineeringSession;
namespace com.renvonix.engineering.app{
	public abstract partial class SaveWorkspaceCommand : MenuCommand{
		private SaveAsFilePage saveAsFilePage;
		private SaveAsFilePropertiesPage saveAsFilePropertiesPage;
		private IEngineeringWorkspaceEditor editor;
		private com.renvonix.ui.StandardDialog dialog;
		private SavePropertiesPage propertiesPage;
		private com.renvonix.repository.app.SaveAsPropertiesPage saveAsPropertiesPage;
		private SaveAsPage saveAsPage;
		private SaveFilePage savePg;
		private SaveAsTreePage saveAsTreePage;
		/// <summary>
		/// Built in execute before any dialog is shown. showDialog, getSaveAsPage and
		/// savePostProcess read it, and execute's finally block clears it.
		/// </summary>
		private SaveWorkspaceMediator mediator;
		/// <summary>
		/// Forces the dialog path even when nothing is dirty. IsSessionSaveRequired returns true
		/// for it once the collaboration checks have passed.
		/// </summary>
		private bool saveAs;
		private bool deepSaveAs;
		private IEngineeringSession session;
		private ExportFileMediator exportMediator;
		/// <summary>
		/// The root version read in execute; a temporary reference also forces the dialog path.
		/// </summary>
		private RepositoryVersionReference rootRVR;
		public SaveWorkspaceCommand(IEngineeringWorkspaceEditor editor, bool saveAs, bool deepSaveAs) {
			this.editor = editor;
			this.saveAs = saveAs;
			this.deepSaveAs = deepSaveAs;
		}
		public override void execute() {
			// for non-root applicable assemblies - don't allow save
			if((editor is com.renvonix.design.app.DesignEditor) && com.renvonix.client.ClientContext.getSingleton().isAssemblyUniquePartRestricted()){
				// The owned design comes from the root session, so the limit covers the whole
				// assembly even when a sub-session is current.
				com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)((com.renvonix.design.app.DesignEditor)editor).getCurrentSession().getRootSession();
				com.renvonix.design.IDesignWorkspace designWorkspace = designSession.getWorkspace();
				com.renvonix.design.IDesign iOwnedDesign = designWorkspace.getOwnedDesign();
				if(iOwnedDesign is com.renvonix.design.IDesignAssembly){
					int assemblyUniquePartRestriction = com.renvonix.client.ClientContext.getSingleton().getAssemblyUniquePartRestriction();		
					int numberOfUniqueParts = ((com.renvonix.design.IDesignAssembly)iOwnedDesign).getNumberOfUniqueParts();
					// The count has to exceed the limit: with a limit of 10, an assembly of 10
					// unique parts saves, while one of 11 shows the warning and returns.
					if(numberOfUniqueParts > assemblyUniquePartRestriction){				
						com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("MSG_SAVE_NOT_ALLOWED_ASSEMBLY_RESTRICTION"), com.renvonix.executive.locale.LString.getLocalizedString("WARNING"), com.ms.wfc.ui.MessageBox.ICONWARNING);
						return;
					}
				}
			}
			
			StandardBrowser browser = editor.getStandardBrowser();
			// Kept so the finally block can restore it after the wait cursor.
			com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
			try {
				bool saveError = false;
				EngineeringContext ec = editor.getEngineeringContext();
				session = ec.getEngineeringSession();
				exportMediator = new ExportFileMediator(session);			
				rootRVR = ec.getCurrentVersion();
				// Passing false leaves add-on dirtiness out. Dirty add-ons alone therefore take
				// the else branch below, which saves them without a dialog.
				if((this.IsSessionSaveRequired(false)) || saveAs || rootRVR.isTemporaryReference()) {
					// Stays 0 unless the editor is a DesignEditor, whose active canvas supplies
					// the handle.
					int meshProviderhandle = 0;
					if(editor is DesignEditor){
						meshProviderhandle = ((DesignEditor)editor).getActiveSceneViewer().getActiveCanvas().getMeshProviderHandle();
					}
					mediator = new SaveWorkspaceMediator(session, rootRVR, saveAs, deepSaveAs, meshProviderhandle);
					mediator.setExportFileMediator(exportMediator);
					if (showDialog() == StandardDialog.OK) {
						// set the cursor
						browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
		
						try{
							// Observing brackets savePreProcess and commit. stopObserving runs in
							// finally, so a failing commit still ends it before the outer catch
							// reports the error.
							session.startObserving();
                            
                            // call the preSave functions
                            this.savePreProcess();

							mediator.commit();
						} 
						finally{
							session.stopObserving();
						}
						// Every following step reads the mediator's save data, so these steps run
						// only when the root session saved without an exception.
						if(!mediator.wasExceptionSavingRootSession()){
							//Save the Document Owned.
							SaveWorkspaceData saveData = mediator.getSaveData(session);
							
							browser.clearDirty();
							browser.setTitle(saveData.getName());
                            //It is possible that we interupted a close to save.  Reset closing status
                            if( browser is EngineeringBrowser ){
                                EngineeringBrowser eb = (EngineeringBrowser)browser;
                                if( !eb.canEdit() )
                                    eb.setCanEdit(true);    
                            }
							Profile iwProp = session.getEngineeringWorkspace().getProperties();
							// When the workspace has no "secureObjectType" property, no
							// last-opened key is written.
							java.lang.Integer secureType = (java.lang.Integer)iwProp.getValue("secureObjectType");
							RepositoryVersionReference saveVersion = saveData.getVersionReference();

							if(secureType != null){
							    java.lang.Integer subtype = (java.lang.Integer)iwProp.getValue("subType");
                                Profile userProfile = ClientContext.getSingleton().getUserProfile();
                                switch(secureType.intValue()){
                                    case com.renvonix.admin.secureObjects.SecureObjectTypes.DRAWING:
                                    {                            
                                        userProfile.setValue(com.renvonix.app.ClientShell.LAST_DRAWING_KEY, saveVersion);
                                        break;
                                    }
                                    case com.renvonix.admin.secureObjects.SecureObjectTypes.DESIGN:
                                    {                           
                                        // Subtype 2 writes the last-assembly key and any other
                                        // design subtype writes the last-part key; types other
                                        // than drawing or design write nothing.
                                        if(subtype.intValue() == 2)
                                        {
                                            userProfile.setValue(com.renvonix.app.ClientShell.LAST_ASSEMBLY_KEY, saveVersion);
                                        }
                                        else
                                        {
                                            userProfile.setValue(com.renvonix.app.ClientShell.LAST_PART_KEY, saveVersion);
                                        }    
                                        break;
                                    }
                                    default:{
                                        break;
                                    }
                                }
                            }
					
							// and set the session on the browser
							// This is really important for assemblies, since the engineering context has been updated.
							// If it is not set for drawings, it could lead to threading issues, with the tutorial issues.
							replaceVersions(session.getRootSession());
							// Runs after replaceVersions, so the context and each saved session
							// end up on the newly written version. savePostProcess, which follows,
							// reads the mediator's save data, so it has to run here, before
							// finally clears the mediator.
							ec.setCurrentVersion(saveVersion);
                            
                            // post save stuff
                            this.savePostProcess();
    
							// The root session's loading status is cleared only after the whole
							// post-save sequence has finished.
							session.getRootSession().setSessionLoadingStatus(false);
						}
						else if(mediator.wasExceptionSavingRootSession()){
							saveError = true;
							String msg = mediator.getExceptionMessage();
							// Falls back to a generic localized error when the mediator has no
							// message.
							if(msg == null) msg = LString.getLocalizedString("RENVONIX_UNKNOWN_ERROR");
							String errorMsg = LString.getLocalizedString("MSG_ERROR_FAILED_SAVING", msg);
							FlatMessageBox.show(errorMsg, LString.getLocalizedString("RENVONIX_ERROR"), com.ms.wfc.ui.MessageBox.ICONERROR); 
						}
					}
					else{
						// Cancel or closing the dialog returns here; the finally block still
						// disposes the dialog and restores the cursor.
						return;
					}
				}
				else {
					int meshProviderhandle = 0;
					if(editor is DesignEditor){
						meshProviderhandle = ((DesignEditor)editor).getActiveSceneViewer().getActiveCanvas().getMeshProviderHandle();
					}
					// No dialog is needed here. Add-on data is saved for the root session with a
					// null second argument and the mesh handle, then the browser is marked clean
					// and changes are noted.
					ClientContext.getSingleton().getAddOnContext().SaveAddOnsData(session.getRootSession(), null, meshProviderhandle);
					browser.clearDirty();
					com.renvonix.utils.StandardChangeAlerter alerter = editor.getStandardBrowser().getChangeAlerter();
					if(alerter != null) {
						alerter.noteChanges();
					}
				}
			}
			catch (Exception exception) {
				// Any exception is wrapped as a Throwable and passed to the problem reporter
				// rather than rethrown, so the command returns normally.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
			finally {
				// Only the dialog and savePg are disposed; the other pages are just dereferenced.
				// The lazy getters therefore rebuild all of them on the next execute.
				if(dialog != null) {
					dialog.dispose();
					dialog = null;
				}
				if(this.savePg!=null) {
					this.savePg.dispose();
					this.savePg = null;
				}
				com.ms.wfc.ui.Form temp = new com.ms.wfc.ui.Form();
				temp.setOwner((com.ms.wfc.ui.Form)this.editor);
				temp.dispose();
				propertiesPage = null;
				saveAsPropertiesPage = null;
				saveAsPage = null;
				saveAsTreePage = null;
				saveAsFilePropertiesPage = null;
				saveAsFilePage = null;
				mediator = null;
				if(previousCursor != null) {
					((StandardBrowser)editor).setCursor(previousCursor);
				}
			}
		}
		/// <summary>
		/// Points the saved sessions at the versions just written, registering each old version as
		/// replaced by its new one in the root session.
		/// </summary>
		private void replaceVersions(IEngineeringSession rootSession) {
			com.fenvovio.jgl.Sequence sessions = mediator.getSubSessions();
			// The root session is appended after the sub-sessions, so it is updated last.
			sessions.add(rootSession);
			for (int i = 0; i < sessions.size(); i++) {
				IEngineeringSession saved = (IEngineeringSession)sessions.at(i);
				SaveWorkspaceData data = mediator.getSaveData(saved);
				RepositoryVersionReference newVersion = data == null ? null : data.getVersionReference();
				// A session with no save data, or with save data that has no version reference,
				// keeps its current version.
				if (newVersion == null) continue;
				RepositoryVersionReference oldVersion = saved.getCurrentVersion();
				// Registration is skipped when there was no old version or the old one equals the
				// new one; setCurrentVersion still runs in both cases.
				if (oldVersion != null && !oldVersion.Equals(newVersion)) rootSession.registerOldAndReplacedVersions(oldVersion, newVersion);
				saved.setCurrentVersion(newVersion);
			}
		}
		public override com.renvonix.utils.Alerter getAlerter() {
			StandardBrowser browser = editor.getStandardBrowser();
			return browser.getChangeAlerter();
		}
		/// <summary>
		/// The menu entry is offered only when a save is required, with dirty add-ons counted as
		/// well.
		/// </summary>
		public override bool isAvailable() {
			return this.IsSessionSaveRequired(true);
		}
		/* Checks if the session is required to be saved*/
		private bool IsSessionSaveRequired(bool checkAddOnsAlso){
			// Returns whether a save is needed; checkAddOnsAlso adds the add-on context's dirty
			// state to the browser and session flags. Any exception is reported, and the method
			// then falls through to return true.
			try{
				// Added to fix JIRA 3340:Prompted to save a file that was already saved
				// The fix: For workspaces collaboration sessions return false by default. If edit check out
				// has been done on this workspace the default value is overridden and the below code
				// determines after performing which actions the workspace is really dirty needing a save
				
				if(this.editor is CollaborationBrowser){
					com.renvonix.net.collaboration.CollaborationContext transportContext = ((CollaborationBrowser)editor).getCollaborationContext();
					com.renvonix.ui.StandardBrowser browser = this.editor.getStandardBrowser();
					
					if(transportContext != null){
						// While sketching in a collaboration that has a transport context, only
						// the baton holder may save.
						if(editor.isSketching() || (editor is EngineeringBrowser && ((EngineeringBrowser)editor).isSketchingXYZ())){
							if(!transportContext.isBatonHolder())
								return false;
						}
					}
					// A collaboration DesignEditor that is not the root design browser is never
					// reported as needing a save.
					if(editor is DesignEditor && !((DesignEditor)editor).isRootDesignBrowser()){
						return false;
					}
				}
				if(this.saveAs)
					return true;
				else{		
					bool isAddOnDirty = false;
					
					if(checkAddOnsAlso){
						// check whether the add-ons are dirty
						isAddOnDirty = ClientContext.getSingleton().getAddOnContext().isDirty(editor.getEngineeringContext().getEngineeringSession());
					}
					
					if(this.editor is CollaborationBrowser && ((CollaborationBrowser)editor).getCollaborating()){
						com.renvonix.net.collaboration.CollaborationContext transportContext = ((CollaborationBrowser)editor).getCollaborationContext();
						com.renvonix.ui.StandardBrowser browser = this.editor.getStandardBrowser();
						// A collaborating editor needs a save only when it holds the baton and the
						// browser, session or add-ons are dirty.
						if(transportContext.isBatonHolder() && (browser.isDirty() 
							|| editor.getEngineeringContext().getEngineeringSession().isDirty() || isAddOnDirty))
							return true;
						else
							return false;
					}
					else{
						// for non-collaborative sessions it is dirty when the browser is dirty
						com.renvonix.ui.StandardBrowser browser = editor.getStandardBrowser();
						bool rightPermissionToEdit = false;
						
						// for drawings canEdit also depends on whether it's open in Markup Only mode.
						// There are some calls canEdit() is allowed during exceptions.
						// note this won't count on if any of these drawings are displayed in a JASCollaborationBrowser
						if(editor is DrawingBrowser){
							// A drawing counts as editable when it can either be edited or only be
							// marked up.
							rightPermissionToEdit = (((DrawingBrowser)editor).canEdit() || ((DrawingBrowser)editor).canMarkupOnly());
						}
						else{
							rightPermissionToEdit = editor.canEdit(); 	// checks whether this editor is editable.
						}
						
						// right permission to edit is required for a save
						return rightPermissionToEdit && (browser.isDirty() 
							|| editor.getEngineeringContext().getEngineeringSession().isDirty() || isAddOnDirty)?true:false;
					}
				}			
			}
			catch (Exception exception) {
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}	
			// Reached only after an exception, so a failed check treats the session as needing a
			// save.
			return true;		
		}
		public virtual com.ms.wfc.ui.Form getBrowser() {
				return (com.ms.wfc.ui.Form)editor;
		}
		public virtual bool isSaveAs() {
				return saveAs;
		}
		/// <summary>
		/// Notes changes, adds the saved item to the most recently used list, and tells the
		/// engineering context that a normal save happened. It reads the mediator's save data for
		/// the current session, so the mediator has to still be set.
		/// </summary>
		public virtual void savePostProcess(){
            // finally note the changes 
            com.renvonix.utils.StandardChangeAlerter alerter = editor.getStandardBrowser().getChangeAlerter();
            if(alerter != null){
                alerter.noteChanges();
            }
			EngineeringContext ec = editor.getEngineeringContext();
			IEngineeringSession session = ec.getEngineeringSession();

			// save the MRU
							
			// CommandCenter
			CommandCenter cc = (CommandCenter)editor.getStandardBrowser().getCommandShell();	
						
			//Saving reference to the MRU parts or assemblies
			RepositoryReference sRef = mediator.getSaveData(session).getVersionReference().getRepositoryItemReference();
			String delimiterString = " - ";
			String fileType = RepositoryReference.getStringRepofItemType(sRef.getItemType());
			// The display text is the item name, then " - ", then the item type's string; the
			// reference's archivable string is stored alongside it.
			String displayString = sRef.getItemName() + delimiterString + fileType;

			cc.getMruHelper().addMRUFile(displayString,sRef.toArchivableString());

			editor.getEngineeringContext().onNormalSave();
		}
        /// <summary>
        /// Stores the browser window layout in the root session's workspace properties before
        /// commit. It always returns true, and execute ignores the result.
        /// </summary>
        public virtual bool savePreProcess() {
            this.updateBrowserProperites();
			return true;
		}
		private void updateBrowserProperites(){
			StandardBrowser browser = editor.getStandardBrowser();
			
			// get the size, location and maximized state of the browse
			Point size = browser.getSize();
			Point location = browser.getLocation();				
			bool maximized = (browser.getWindowState() == com.ms.wfc.ui.FormWindowState.MAXIMIZED)?true:false;
			int splitWidth = browser.getMainSplitSplit();
			bool explorerVisible = browser.getExplorerVisible();

			int[] width=new int[4];
			// SPI_GETWORKAREA fills the four ints with the left, top, right and bottom of the work
			// area.
			User32.SystemParametersInfo(User32.SPI_GETWORKAREA,0,width,0);			

			// get the size of the monitor's working area
			int left = width[0];
			int top = width[1];
			int right = width[2];
			int bottom = width[3];
			
			// Size ratios are taken against the right and bottom coordinates and capped at 1. For
			// example, a width of 960 with right at 1920 gives 0.5, and a width of 2400 gives 1.
			double browserWidth = size.x / (double)right;
			browserWidth = (browserWidth > 1)?1:browserWidth;
			
			double browserHeight = size.y / (double)bottom;
			browserHeight = (browserHeight > 1)?1:browserHeight;

			// A position left of or above the work area is moved to its edge, then offset from
			// left or top and divided by right or bottom. For example, y at 540 with top 0 and
			// bottom 1080 gives 0.5.
			double x = (location.x >= left)?location.x:left;
			x = ((x - left)/ right);	
			x = (x > 1)?1:x;
			
			double y = (location.y >= top)?location.y:top;
			y = ((y - top)/ bottom);
			// A y ratio above 1 becomes 0.99, while x is capped at exactly 1.
			y = (y > 1)?0.99:y;
			
			Profile profile = new Profile();
			profile.setValue("Browser Height", browserHeight);
			profile.setValue("Browser Width", browserWidth);
			profile.setValue("Browser Location X", x);
			profile.setValue("Browser Location Y", y);
			profile.setValue("Browser Is Maximized", maximized);
			profile.setValue("Browser Split Width", splitWidth);
			profile.setValue("Browser Explorer Is Visible", explorerVisible);

			// store them in the properties.
			EngineeringContext ec = ((EngineeringBrowser)browser).getEngineeringContext();
			IEngineeringSession session = ec.getRootEngineeringSession();
			((EngineeringSession)session).setWorkspaceProperty("Browser Properties", profile);
		}
		/// <summary>
		/// The page is built once. The first root folder of its viewer seeds the mediator's folder
		/// defaults, and with no root nodes the defaults are left unchanged. The viewer and the
		/// properties page receive the same mediator, which has to exist already.
		/// </summary>
		public virtual SaveAsPage getSaveAsPage() {
				if(saveAsPage == null) {
					saveAsPage = new SaveAsPage(getSaveAsPropertiesPage());
					com.renvonix.repository.ui.RepositoryFolderViewer repositoryFolderViewer = saveAsPage.getRepositoryFolderViewer();
					com.renvonix.repository.ui.GenericTreeNode[] thumbnails = repositoryFolderViewer.getRootNodes();
					if(thumbnails.Length > 0) {
						FolderThumbnail folderThumbnail = (FolderThumbnail)thumbnails[0].getObject();
						mediator.setFolderDefaults(folderThumbnail.getReference());
					}
					repositoryFolderViewer.setSaveWorkspaceMediator(mediator);
					saveAsPage.getPropertiesPage().setSaveWorkspaceDataMediator(mediator);					
				}
				return saveAsPage;
		}
		/// This method shows the save dialog.
		/// It shows either the standard file system dialog or the repository dialog, as chosen by the SaveWorkspaceMediator.
		public virtual int showDialog() {
			if(mediator.getCurrentSaveTarget() == SaveWorkspaceMediator.SAVE_TARGET_AD_REPOSITORY){
				return getDialog().showDialog();
			}else{
				return getStandardSaveDialog();
			}			
		}
		/// The repository save dialog, around the save-as tree page, made once per command.
		private com.renvonix.ui.StandardDialog getDialog() {
			if(dialog == null) {
				dialog = new com.renvonix.ui.StandardDialog(getBrowser(), getSaveAsTreePage(mediator));
			}
			return dialog;
		}
		/// <summary>
		/// Shows the system save dialog, filtered to the save data's item extension and starting
		/// from its name and the mediator's last saved folder. OK writes the chosen name and folder
		/// reference into the current save data and returns OK. A vault-drive choice, a non-OK
		/// result or a reported exception returns CANCEL.
		/// </summary>
		private int getStandardSaveDialog(){			
			System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();				
			try{
				SaveWorkspaceData saveData = mediator.getCurrentSaveData();
				RepositoryReference theRef = saveData.getInitialRepositoryReference();
				
				String fileExtension = RepositoryReference.getFileExtensionFromItemType(saveData.getItemType());
		
				fileDialog.Filter = "*"+ fileExtension +"|"+ "*"+ fileExtension;		
				fileDialog.FilterIndex = 1;
				fileDialog.RestoreDirectory = true;
				fileDialog.FileName = saveData.getName();
		
				fileDialog.InitialDirectory = mediator.getLastSavedFileFolderReference();
				if((fileDialog.ShowDialog()).Equals(System.Windows.Forms.DialogResult.OK) && 
					(mediator != null) && (saveData != null)){
						//save dialog path
						FileInfo initialSelected = new FileInfo(fileDialog.FileName);				
						
						// If MFiles Vault drive is available and if the user didn't click on the Vault option from the Portal
						if(VaultManager.getSingleton().isMFilesAvailable() && (mediator.getDefaultSaveTarget()!=SaveWorkspaceMediator.SAVE_TARGET_VAULT)){
							// Get the MFiles Vault drive letter
							String vaultDriveLetter = VaultManager.getSingleton().getMFilesDriveLetter();
				
							// If the selected path contains the MFiles drive letter
							if(vaultDriveLetter!=null && Path.GetPathRoot(initialSelected.FullName).Contains(vaultDriveLetter+":")){
								// Display error message
								String errMsg = LString.getLocalizedString("SaveFilePage_vaultDrive_Selected");
								System.Windows.Forms.MessageBox.Show(errMsg, LString.getLocalizedString("SaveFilePage_vault_warning_title"));
								return StandardDialog.CANCEL;
							}
		                }
						// A chosen name that contains the extension loses it through
						// GetFileNameWithoutExtension; any other name is kept whole.
						if(initialSelected.Name.Contains(fileExtension)){
							mediator.getCurrentSaveData().setName(Path.GetFileNameWithoutExtension(initialSelected.Name));
						}
						else {
							mediator.getCurrentSaveData().setName(initialSelected.Name);
						}		
						DirectoryInfo selectedpath = new DirectoryInfo(initialSelected.Directory.FullName);						
						RepositoryReference compoundRef = null;
						
						//Final Path...
						compoundRef = RepositoryReference.createReferenceFromFilePath(initialSelected.Directory.FullName);
						mediator.getCurrentSaveData().setFolderReference(compoundRef.ToString());
						return StandardDialog.OK;
					}
			}
			catch(Exception exception){
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(exception);
			}
			return StandardDialog.CANCEL;
		}
		/// <summary>
		/// Each of these getters builds its page on first use and reuses it until execute's finally
		/// block clears the field.
		/// </summary>
		private SavePropertiesPage getPropertiesPage() {
				if(propertiesPage == null) {
					propertiesPage = new SavePropertiesPage();
				}
				return propertiesPage;
			}
		private SaveAsFilePage getSaveAsFilePage() {
				if(saveAsFilePage == null) {
					saveAsFilePage = new SaveAsFilePage(getSaveAsFilePropertiesPage(), mediator);
				}
				return saveAsFilePage;
			}
		private SaveAsFilePropertiesPage getSaveAsFilePropertiesPage() {
				if(saveAsFilePropertiesPage == null) {
					saveAsFilePropertiesPage = new SaveAsFilePropertiesPage();
				}
				return saveAsFilePropertiesPage;
			}
		private com.renvonix.repository.app.SaveAsPropertiesPage getSaveAsPropertiesPage() {
				if(saveAsPropertiesPage == null) {
					saveAsPropertiesPage = new com.renvonix.repository.app.SaveAsPropertiesPage();
				}
				return saveAsPropertiesPage;
		}
		/// <summary>
		/// The mediator argument is used only when the tree page is first built, which also builds
		/// the save-as and save-as-file pages.
		/// </summary>
		private SaveAsTreePage getSaveAsTreePage(SaveWorkspaceMediator mediator) {
				if(saveAsTreePage == null) {
					saveAsTreePage = new SaveAsTreePage(getSaveAsPage(), getSaveAsFilePage(), mediator);
				}
				return saveAsTreePage;
		}
	}
}
