/*
 * Saves the current block definition as a new repository item chosen through a standard file-save
 * dialog. execute shows the dialog, turns the chosen file's directory into a repository folder
 * reference and its base name into the item name, and looks up the repository for that reference.
 * saveToRepository then creates the item from a serialized workspace, may record it in the user
 * profile as the last drawing, assembly or part, clears the browser's dirty flag and adds the item
 * to the repository context. Errors are reported rather than thrown, and the browser cursor is
 * restored afterwards.
 */
using System;
using System.IO;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.admin;
using com.renvonix.collaboration.ui;
using com.renvonix.engineering.client;
using com.renvonix.repository;
using com.renvonix.net.collaboration;
using com.renvonix.repository.app;
using com.renvonix.repository.ui;
using com.ms.wfc.ui;
using com.renvonix.repository.client;
using com.renvonix.client;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
    public class SaveBlockAsCommand : MenuCommand
    {
        private StandardBrowser browser;
        private BlockDefinitionContext context;
        /// <summary>
        /// When set, this workspace is saved instead of a fresh one serialized from the block's
        /// session.
        /// </summary>
        private ISerializedWorkspace overrideWorkspace;

        private com.renvonix.ui.StandardDialog dialog;
        private SaveAsPage saveAsPage = null;
        private SaveAsPropertiesPage saveAsPropertiesPage = null;
        private SaveAsFilePage saveAsFilePage = null;
        private SaveAsFilePropertiesPage saveAsFilePropertiesPage = null;

        private SaveBlockAsPage saveBlockAsPage = null;

        private IRepository repository;
        /// <summary>
        /// Set by saveToRepository; getRepositoryReference depends on it and on repository, so both
        /// stay null until a save has run.
        /// </summary>
        ItemThumbnail newItem = null;

        private System.Windows.Forms.SaveFileDialog saveFileDlg;

        public SaveBlockAsCommand(StandardBrowser browser, BlockDefinitionContext context)
        {
            this.browser = browser;
            this.context = context;
        }

        public SaveBlockAsCommand(StandardBrowser browser, BlockDefinitionContext context, ISerializedWorkspace overrideWorkspace)
            : this(browser, context)
        {
            this.overrideWorkspace = overrideWorkspace;
        }

        /// <summary>
        /// Always throws with a localized message, because this command provides no
        /// SaveWorkspaceCommand.
        /// </summary>
        public virtual SaveWorkspaceCommand getSaveCommand()
        {
            throw new java.lang.Exception(LString.getLocalizedString("DLG_SaveBlockAsCommand_1104"));
        }

        /// <summary>
        /// Without an override, each call asks the session for a new serialized workspace. A caller
        /// that needs one consistent instance must keep the returned object, as saveToRepository
        /// does.
        /// </summary>
        public virtual ISerializedWorkspace getSerializedWorkspace()
        {
            ISerializedWorkspace targetWorkspace;

            if (overrideWorkspace != null)
            {
                targetWorkspace = overrideWorkspace;
            }
            else
            {
                targetWorkspace = context.getSession().newSerializedWorkspace();
            }

            return targetWorkspace;
        }

        public virtual object getSession()
        {
            return context.getSession();
        }

        public virtual Object getWorkspaceProperty(string key)
        {
            object value = context.getSession().getWorkspace().getProperty(key);

            return value;
        }

        public override void execute()
        {
            // Captured before the wait cursor is set, so the finally block can put it back.
            Cursor autoSaveCursor = browser.getCursor();

            try
            {
                if (showDialog() == ms.wfc.ui.DialogResult.OK)
                {
                    browser.setCursor(ms.wfc.ui.Cursor.WAIT);

                    // For a chosen file named Name.ext, the folder's path becomes the repository
                    // reference and Name becomes the item name.
                    FileInfo outputFileInfo = new FileInfo(saveFileDlg.FileName);

                    string repositoryReference = RepositoryReference.createReferenceFromFilePath(outputFileInfo.Directory.FullName).ToString();
                    string itemName = Path.GetFileNameWithoutExtension(outputFileInfo.Name);

                    UserContext userContext = ClientContext.getSingleton().getUserContext();
                    ReferenceParser parser = new ReferenceParser(repositoryReference);

                    // The repository is found from the identifier parsed out of the folder
                    // reference, so the save goes to the repository that owns the chosen folder.
                    repository = RepositoryProviderManager.getSingleton().getRepository(userContext, parser.getRepositoryIdentifier());

                    // Saves without checking the item out and with an empty comment.
                    saveToRepository(userContext, repositoryReference, itemName, false, "");
                }
            }
            catch (Exception exc)
            {
                // Wrapping gives a java Throwable, so the console message and the problem reporter
                // receive the same object whatever exception type was thrown.
                java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);

                System.Console.Out.WriteLine("Exception in SaveBlockAsCommand.execute () - " + e.Message);
                com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
            }
            finally
            {
                // Runs whether or not the save succeeded. Clearing the two pages makes the next
                // call to getSaveAsPage or getSaveAsPropertiesPage build new ones.
                if (dialog != null) 
                {
                    dialog.dispose();
                    dialog = null;
                }
                saveAsPage = null;
                saveAsPropertiesPage = null;

                if (autoSaveCursor != null)
                {
                    browser.setCursor(autoSaveCursor);
                    autoSaveCursor = null;
                }
            }
        }

        public override bool isAvailable()
        {
            // In a collaboration session only the leader may save; a browser with no collaboration
            // context is treated like a plain browser.
            if (browser is CollaborationBrowser)
            {
                CollaborationContext collaborationContext = ((CollaborationBrowser)browser).getCollaborationContext();

                if (collaborationContext != null && !collaborationContext.isLeader())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Precondition: execute must already have saved an item, since repository and newItem are
        /// set only on that path.
        /// </summary>
        public virtual RepositoryVersionReference getRepositoryReference()
        {
            return repository.getCurrentRepositoryReference(ClientContext.getSingleton().getUserContext(), newItem.getRepositoryReference());
        }

        public virtual ms.wfc.ui.Form getBrowser()
        {
            return browser;
        }

        public virtual int getDialog()
        {
            return getStandardSaveDialog();
        }

        private int getStandardSaveDialog()
        {
            // A new dialog is created on each call; execute reads its FileName after an OK result,
            // so it must stay in the field.
            saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            saveFileDlg.FileName = LString.getLocalizedString("RENVONIX_CUSTOM_SYMBOL");
            saveFileDlg.Filter = LString.getLocalizedString("DLG_OpenDesign_Symbol_Filter");

            try
            {
                // The WinForms result is translated into the WFC DialogResult that execute
                // compares against.
                if (saveFileDlg.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                {
                    FileInfo fileInfo = new FileInfo(saveFileDlg.FileName);

                    return ms.wfc.ui.DialogResult.OK;
                }
            }
            catch (System.Exception e)
            {
                // A failure while showing the dialog is reported and then treated as a cancel.
                ApplicationContext.getSingleton().getProblemReporter().report(e);
            }

            return ms.wfc.ui.DialogResult.CANCEL;
        }

        public virtual SaveBlockAsPage getSaveBlockAsPage()
        {
            // Built once and cached; it combines the browser with the save-as page and the file
            // page, both of which are also created on demand.
            if (saveBlockAsPage == null)
            {
                saveBlockAsPage = new SaveBlockAsPage(getBrowser(), getSaveAsPage(), getSaveAsFilePage());
            }
            SaveBlockAsPage value = saveBlockAsPage;

            return value;
        }

        public virtual SaveAsPropertiesPage getSaveAsPropertiesPage()
        {
            // Set up for a symbol: a localized default name, with the advanced button, the
            // file-options combo and the version check disabled.
            if (saveAsPropertiesPage == null)
            {
                saveAsPropertiesPage = new SaveAsPropertiesPage();
                saveAsPropertiesPage.setName(LString.getLocalizedString("RENVONIX_CUSTOM_SYMBOL"));
                saveAsPropertiesPage.setAdvancedButtonEnabled(false);
                saveAsPropertiesPage.setFileOptionsComboEnabled(false);
                saveAsPropertiesPage.setVersionCheckEnabled(false);

            }
            return saveAsPropertiesPage;
        }
        public virtual SaveAsFilePage getSaveAsFilePage()
        {
            if (saveAsFilePage == null)
            {
                // Uses the cached file properties page, so this page and
                // getSaveAsFilePropertiesPage share one instance.
                saveAsFilePage = new SaveAsFilePage(getSaveAsFilePropertiesPage(), null);
            }
            return saveAsFilePage;
        }
        public virtual SaveAsFilePropertiesPage getSaveAsFilePropertiesPage()
        {
            if (saveAsFilePropertiesPage == null)
            {
                saveAsFilePropertiesPage = new SaveAsFilePropertiesPage();
            }
            return saveAsFilePropertiesPage;
        }

        public virtual SaveAsPage getSaveAsPage()
        {
            if (saveAsPage == null)
            {
                saveAsPage = new SaveAsPage(getSaveAsPropertiesPage());
                saveAsPage.getRepositoryItemViewer().setFilterMask(8);
                saveAsPage.setText(LString.getLocalizedString("DLG_SAVE_CUSTOM_SYMBOL"));
            }
            return saveAsPage;
        }

        public virtual int showDialog()
        {
            return getDialog();
        }



        /// <summary>
        /// The new item's reference is the folder reference with itemName set on it. The item is
        /// created from one serialized workspace, and that workspace's properties then decide which
        /// profile entry is updated.
        /// </summary>
        private void saveToRepository(UserContext userContext, string selectedFolderReference, string itemName, bool isCheckedOut, string comment)
        {
            RepositoryContext repositoryContext = RepositoryContext.getSingleton();

            ReferenceParser p = new ReferenceParser(selectedFolderReference);
            p.setItemName(itemName);

            string newItemReference = p.getReference();

            ISerializedWorkspace serializedWorkspace = getSerializedWorkspace();

            newItem = repository.createItem(userContext, newItemReference, serializedWorkspace, comment);

            RepositoryReference refs = newItem.getRepositoryReference();
            // Only drawings (4) and assemblies or parts (2) update the profile; a missing property
            // or any other type leaves the profile unchanged.
            java.lang.Integer secureObjectType = (java.lang.Integer)serializedWorkspace.getProperty("secureObjectType");

            if (secureObjectType != null)
            {
                Profile profile = ClientContext.getSingleton().getUserProfile();
                switch (secureObjectType.intValue())
                {
                    case 4:     // drawing
                        profile.setValue("LastDrawing", refs);
                        break;
                    case 2:     // assembly or part
                        // subType separates assembly (2) from every other value, which is stored
                        // as LastPart.
                        java.lang.Integer subType = (java.lang.Integer)serializedWorkspace.getProperty("subType");
                        if (subType.intValue() == 2)   // assembly == 2
                        {
                            profile.setValue("LastAssembly", refs);
                        }
                        else
                        {
                            profile.setValue("LastPart", refs);
                        }
                        break;
                }
            }

            // Reached only after createItem returns, so a failing create leaves the browser dirty
            // and the exception goes to execute's handler.
            browser.clearDirty();

            repositoryContext.addItem(selectedFolderReference, newItem);
            // Check-out uses the new item's own reference, not the folder reference.
            if (isCheckedOut)
            {
                repositoryContext.checkOutItem(refs, true);
            }
        }
    }
}
