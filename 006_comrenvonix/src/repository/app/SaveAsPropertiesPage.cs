/*
 * Builds the name-and-format part of a "save as" dialog page, with a name box, an export-format
 * drop-down, a version check box and buttons for a new folder and advanced options. The
 * constructor lays out the controls. setSaveWorkspaceDataMediator must then be called before the
 * format, advanced or version handlers can reach the mediator. Edits in the name box are written
 * straight into the mediator's current save data. A format change renames that data with the
 * matching extension, and the version check box sets the mediator's overwrite-on-save flag to its
 * inverse. A nested observer keeps the page in step when the mediator's current save item changes:
 * it stores the page's name in the item it last showed, then shows the new item's name.
 */
namespace com.renvonix.repository.app
{
    using com.ms.vjsharp.cor;
    using System;
    
    
    public class SaveAsPropertiesPage : com.renvonix.repository.app.CommonSavePropertiesPage
    {
        [JavaFlags(12)]
        public static new com.ms.wfc.ui.Color DIALOG_BACKGROUND = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();
        
        [JavaFlags(4)]
        public bool disableFileOptions;
        
        [JavaFlags(4)]
        public int selectedFileFormatIndex;
        
        [JavaFlags(4)]
        public com.ms.wfc.core.Container components;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatGroupBox groupBox;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatEdit nameEdit;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatLabel nameLabel;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatButton newFolderButton;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatButton advancedButton;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatComboBox fileOptionsComboBox;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatLabel fileTypeLabel;
        
        [JavaFlags(4)]
        public com.renvonix.ui.FlatCheckBox versionCheck;
        
        [JavaFlags(4)]
        public com.renvonix.repository.app.SavePropertiesPage advancedPage;
        
        public SaveAsPropertiesPage()
        {
            this.disableFileOptions = false;
            this.selectedFileFormatIndex = 0;
            this.components = new com.ms.wfc.core.Container();
            this.groupBox = new com.renvonix.ui.FlatGroupBox();
            this.nameEdit = new com.renvonix.ui.FlatEdit();
            this.nameLabel = new com.renvonix.ui.FlatLabel();
            this.newFolderButton = new com.renvonix.ui.FlatButton();
            this.advancedButton = new com.renvonix.ui.FlatButton();
            this.fileOptionsComboBox = new com.renvonix.ui.FlatComboBox();
            this.fileTypeLabel = new com.renvonix.ui.FlatLabel();
            this.versionCheck = new com.renvonix.ui.FlatCheckBox();
            // initForm runs before initUIScheme, which ties the caption labels to controls already
            // placed. The text-changed handler is attached only after initForm has cleared the
            // name box.
            this.setLocalizationMode(1);
            this.initForm();
            this.initUIScheme();
            this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNamePropertyTextChanged"));
            // A checked box means "make new versions", so it starts as the inverse of the
            // profile's overwrite-on-save option. If this raises onVersionCheckChanged, the
            // mediator is still null here and nothing is sent; setSaveWorkspaceDataMediator sends
            // the state later.
            this.versionCheck.setChecked(!RepositoryOptions.getOverwriteOnSave(com.renvonix.client.ClientContext.getSingleton().getUserProfile()));
            // Lays out the combo box, name box and buttons once for the design size, before any
            // resize event has fired.
            this.onPageResize(null, null);
        }
        
        public override void  dispose()
        {
            base.dispose();
            this.components.dispose();
        }
        
        public virtual void  onVersionCheckChanged(object source, com.ms.wfc.core.Event @event)
        {
            // The check box can change before a mediator is set, so the null test keeps early
            // events from failing.
            if ((Object)this.mediator != (Object)null)
            {
                if (this.versionCheck.getChecked())
                {
                    this.mediator.setOverwriteOnSave(false);
                }
                else
                {
                    this.mediator.setOverwriteOnSave(true);
                }
            }
        }
        
        public override string  getName()
        {
            return this.nameEdit.getText();
        }
        
        /// <summary>
        /// get selected index of the file options
        /// </summary>
        public virtual int getSelectedFileFormatIndex()
        {
            // Falls back to 0 only when the combo box is null; otherwise returns its live index,
            // which is -1 when nothing is selected.
            return (fileOptionsComboBox != null) ? fileOptionsComboBox.getSelectedIndex() : 0;
        }
        
        public override void  selectNameControl()
        {
            this.nameEdit.select();
        }
        
        public virtual void  setAdvancedButtonEnabled(bool enabled)
        {
            this.advancedButton.setEnabled(enabled);
        }
        
        public virtual void  setFileOptionsComboEnabled(bool enabled)
        {
            this.fileOptionsComboBox.setEnabled(enabled);
            this.fileTypeLabel.setEnabled(enabled);
            // The flag is kept as the opposite of the enabled state given to the two controls
            // above.
            this.disableFileOptions = !enabled;
        }
        
        public override void  setFolderViewer(com.renvonix.repository.ui.RepositoryFolderViewer folderViewer)
        {
            this.folderViewer = folderViewer;
            // The New Folder button is hidden by initForm and becomes visible only once a folder
            // viewer exists, because its click handler needs one.
            this.newFolderButton.setVisible(true);
        }
        
        public override void  setName(string name)
        {
            this.nameEdit.setText(name);
        }
        
        public virtual void  setNameEnabled(bool value)
        {
            this.nameEdit.setEnabled(value);
        }
        
        public virtual void  setNewFolderEnabled(bool value)
        {
            this.newFolderButton.setEnabled(value);
        }
        
        public override void  setSaveWorkspaceDataMediator(com.renvonix.engineering.client.SaveWorkspaceMediator mediator)
        {
            this.mediator = mediator;
            // Pushes the check box's current state into the newly set mediator, since any earlier
            // check event found no mediator.
            this.onVersionCheckChanged(null, com.ms.wfc.core.Event.EMPTY);
            com.renvonix.engineering.client.SaveWorkspaceData data = mediator.getCurrentSaveData();
            if (data != null)
            {
                // Setting the text raises onNamePropertyTextChanged, which now has a mediator and
                // writes the same name back into the current data.
                this.setName(data.getName());
            }
            // The mediator is passed twice: as the plain Mediator the observer base registers
            // with, and as the SaveWorkspaceMediator the observer reads the current save data
            // from.
            this.mediatorObserver = new com.renvonix.repository.app.SaveAsPropertiesPage.SaveAsMediatorObserver(this, mediator, mediator);
            this.fileOptionsComboBox.setItems(mediator.getExportOptions());
            // The items are set before the first one is selected. If selecting index 0 raises
            // onFileOptionsComboBoxChanged, that handler sets the save format and adds its
            // extension to the name; the mediator is already assigned by then.
            this.fileOptionsComboBox.setSelectedIndex(0);
        }
        
        public virtual void  setVersionCheckEnabled(bool enabled)
        {
            this.versionCheck.setEnabled(enabled);
        }
        
        /// <summary>
        /// Overrides the base handler with an empty body, so focus moving between child controls
        /// does nothing on this page.
        /// </summary>
        [JavaFlags(4)]
        public override void  childGotFocus(com.ms.wfc.ui.Control child)
        {
            
        }
        
        [JavaFlags(4)]
        public virtual void  onAdvancedButtonClick(object sender, com.ms.wfc.core.Event @event)
        {
            // A new advanced page is filled from the current save data each time and shown in an
            // OK/Cancel dialog owned by this page's form.
            this.advancedPage = new com.renvonix.repository.app.SavePropertiesPage();
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.getForm(), (com.renvonix.ui.StandardPage)this.advancedPage, com.renvonix.ui.StandardDialog.OKCANCEL);
            dialog.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SAVE_OPTIONS"));
            dialog.checkOk();
            com.renvonix.engineering.client.SaveWorkspaceData data = this.mediator.getCurrentSaveData();
            this.advancedPage.setComment(data.getComment());
            this.advancedPage.setDescription(data.getDescription());
            this.advancedPage.setNumber(data.getNumber());
            // The name comes from the name box, not from the data, and is locked so it can only be
            // changed on this page.
            this.advancedPage.setName(this.nameEdit.getText());
            this.advancedPage.setNameEnabled(false);
            // An item already saved as a new version keeps its description and number; only its
            // comment stays editable.
            if (data.isSavedAsNewVersion())
            {
                this.advancedPage.setDescriptionEnabled(false);
                this.advancedPage.setNumberEnabled(false);
            }
            this.advancedPage.hideVersionCheck();
            // Comment, description and number are copied back into the save data only when the
            // dialog ends with OK; Cancel leaves the data unchanged.
            if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
            {
                data.setComment(this.advancedPage.getComment());
                data.setDescription(this.advancedPage.getDescription());
                data.setNumber(this.advancedPage.getNumber());
                dialog.dispose();
            }
        }
        
        [JavaFlags(4)]
        public virtual void  onPageResize(object source, com.ms.wfc.core.Event @event)
        {
            // With the design width of 408, a 100-wide type label and a 75-wide Advanced button,
            // maxWidth is 408 - 100 - 75 - 48 = 185. The combo box and name box then start at 108
            // + 8 = 116, and both buttons at 116 + 185 + 16 = 317.
            int border = 8;
            int maxWidth = this.getWidth() - this.fileTypeLabel.getWidth() - this.advancedButton.getWidth() - 6 * border;
            this.fileOptionsComboBox.setLeft(this.fileTypeLabel.getRight() + border);
            this.fileOptionsComboBox.setWidth(maxWidth);
            this.nameEdit.setLeft(this.fileTypeLabel.getRight() + border);
            this.nameEdit.setWidth(maxWidth);
            this.advancedButton.setLeft(this.nameEdit.getRight() + 2 * border);
            this.newFolderButton.setLeft(this.nameEdit.getRight() + 2 * border);
        }
        
        [JavaFlags(4)]
        public virtual void  updateLastSaveData()
        {
            // Copies the name box into the save item the page last showed, so an edit is kept when
            // the observer moves the page to another item.
            if ((Object)this.lastSaveData != (Object)null)
            {
                this.lastSaveData.setName(this.getName());
            }
        }
        
        private void  onNewFolderButtonClick(object sender, com.ms.wfc.core.Event @event)
        {
            try
            {
                // Without a folder viewer there is no repository or parent folder, so the click
                // does nothing.
                if ((Object)this.folderViewer != (Object)null)
                {
                    com.renvonix.ui.SingleEditPage page = new com.renvonix.ui.SingleEditPage(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1245"));
                    page.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_NEW_FOLDER"));
                    com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.getForm(), page, com.renvonix.ui.StandardDialog.OKCANCEL);
                    dialog.checkOk();
                    if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
                    {
                        IRepository repository = this.folderViewer.getCurrentRepository();
                        string currentFolderRef = this.folderViewer.getSelectedFolderReference();
                        ReferenceParser.isNameValid(page.getEditText());
                        // The new folder's reference is the selected folder's reference with the
                        // entered name added as one more path level.
                        ReferenceParser parser = new ReferenceParser(currentFolderRef);
                        parser.addFolderToPath(page.getEditText());
                        FolderThumbnail thumbnail = repository.createFolder(com.renvonix.client.ClientContext.getSingleton().getUserContext(), null, parser.getReference());
                        // The new folder's thumbnail is registered in the client context under its
                        // parent's reference, next to the repository call that created it.
                        com.renvonix.repository.client.RepositoryContext.getSingleton().addFolder(currentFolderRef, thumbnail);
                    }
                }
            }
            catch (System.Exception e)
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(t);
            }
        }
        
        private void  onFileOptionsComboBoxChanged(object sender, com.ms.wfc.core.Event @event)
        {
            this.selectedFileFormatIndex = this.fileOptionsComboBox.getSelectedIndex();
            // The mediator is given the index and then asked for the format, and that returned
            // value picks the extension.
            this.mediator.setSaveFormat(this.selectedFileFormatIndex);
            int saveFormat = this.mediator.getSaveFormat();
            com.renvonix.engineering.client.SaveWorkspaceData saveData = this.mediator.getCurrentSaveData();
            // The current name is rewritten with the extension for the chosen format. The name box
            // is then set to match, which raises onNamePropertyTextChanged and stores the same
            // text again.
            saveData.setName(this.mediator.getNameWithSaveAsTypeExtension(saveData.getName(), saveFormat));
            this.nameEdit.setText(saveData.getName());
        }
        
        private void  onNamePropertyTextChanged(object sender, com.ms.wfc.core.Event @event)
        {
            // Both the mediator and its current data can be null, for example before
            // setSaveWorkspaceDataMediator, so such edits stay only in the name box.
            if (((Object)this.mediator != (Object)null) && ((Object)this.mediator.getCurrentSaveData() != (Object)null))
            {
                // The sender is cast to FlatEdit because this handler is attached only to the name
                // box.
                this.mediator.getCurrentSaveData().setName(((com.renvonix.ui.FlatEdit)sender).getText());
            }
        }
        
        private void  initUIScheme()
        {
            this.setBackColor(DIALOG_BACKGROUND);
            // Each input is tied to the label that captions it: the type label to the combo box,
            // the name label to the name box.
            this.fileOptionsComboBox.setCaptionLabel(this.fileTypeLabel);
            this.nameEdit.setCaptionLabel(this.nameLabel);
        }
        
        [JavaFlags(4)]
        public virtual void  initForm()
        {
            // 408 by 88 is the design size. The page then fills its parent, and onPageResize
            // recomputes widths on each resize.
            this.setSize(new com.ms.wfc.ui.Point(408, 88));
            this.setText("");
            this.setDock(com.ms.wfc.ui.DockStyle.FILL);
            this.addOnResize(new com.ms.wfc.core.EventHandler(this, "onPageResize"));
            this.groupBox.setControlID("groupBox");
            this.groupBox.setDock(com.ms.wfc.ui.DockStyle.FILL);
            this.groupBox.setSize(new com.ms.wfc.ui.Point(408, 88));
            this.groupBox.setTabIndex(0);
            this.groupBox.setTabStop(false);
            this.groupBox.setText("");
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new com.ms.wfc.ui.Point(100, 13));
            this.nameEdit.setSize(new com.ms.wfc.ui.Point(160, 20));
            this.nameEdit.setTabIndex(1);
            this.nameEdit.setText("");
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 13));
            this.nameLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            this.nameLabel.setTabIndex(0);
            this.nameLabel.setTabStop(false);
            this.nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("NAME_LABEL"));
            this.nameLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
            this.fileTypeLabel.setControlID("fileTypeLabel");
            this.fileTypeLabel.setLocation(8, 40);
            this.fileTypeLabel.setSize(100, 16);
            this.fileTypeLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);
            this.fileTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SAVE_AS_TYPE"));
            this.fileTypeLabel.setVisible(true);
            this.fileOptionsComboBox.setControlID("fileOptionsComboBox");
            this.fileOptionsComboBox.setLocation(100, 40);
            this.fileOptionsComboBox.setSize(160, 16);
            // A drop-down list style lets the user pick only from the mediator's export options,
            // never type a format.
            this.fileOptionsComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            this.fileOptionsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFileOptionsComboBoxChanged"));
            com.ms.wfc.ui.Point textSize = com.renvonix.ui.GraphicsHelper.getTextSize(this.newFolderButton, com.renvonix.executive.locale.LString.getLocalizedString("DLG_SavePropertiesPage_1315"));
            com.ms.wfc.ui.Point advSize = com.renvonix.ui.GraphicsHelper.getTextSize(this.advancedButton, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADVANCED_1"));
            // Both buttons get the width of the longer of the two localized captions plus 15, so
            // they line up in one column whatever the language.
            com.ms.wfc.ui.Point buttonSize = ((textSize.x <= advSize.x) ? advSize : textSize);
            this.newFolderButton.setControlID("newFolderButton");
            this.newFolderButton.setLocation(new com.ms.wfc.ui.Point(310, 13));
            this.newFolderButton.setSize(new com.ms.wfc.ui.Point((buttonSize.x + 15), 23));
            this.newFolderButton.setTabIndex(7);
            this.newFolderButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SavePropertiesPage_1315"));
            this.newFolderButton.setVisible(false);
            // A result of NONE means clicking the button sets no dialog result, so the owning
            // dialog stays open.
            this.newFolderButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
            this.newFolderButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewFolderButtonClick"));
            this.advancedButton.setControlID("advancedButton");
            this.advancedButton.setLocation(new com.ms.wfc.ui.Point(310, 40));
            this.advancedButton.setSize(new com.ms.wfc.ui.Point((buttonSize.x + 15), 23));
            this.advancedButton.setTabIndex(7);
            this.advancedButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ADVANCED_1"));
            this.advancedButton.setVisible(true);
            this.advancedButton.setDialogResult(com.ms.wfc.ui.DialogResult.NONE);
            this.advancedButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAdvancedButtonClick"));
            this.versionCheck.setControlID("versionCheck");
            this.versionCheck.setLocation(new com.ms.wfc.ui.Point(8, 66));
            this.versionCheck.setSize(new com.ms.wfc.ui.Point(168, 16));
            this.versionCheck.setTabIndex(5);
            this.versionCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MAKE_NEW_VERSIONS"));
            this.versionCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onVersionCheckChanged"));
            // The page holds only the group box; every input and button is a child of the group
            // box.
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.groupBox});
            this.groupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.newFolderButton,
                        this.advancedButton,
                        this.nameLabel,
                        this.nameEdit,
                        this.fileOptionsComboBox,
                        this.fileTypeLabel,
                        this.versionCheck});
        }
        
        [InnerAttribute]
        [JavaFlags(32)]
        public class SaveAsMediatorObserver : com.renvonix.utils.MediatorObserver
        {
            /// <summary>
            /// Set while an update is running, so a notification raised by that update's own calls
            /// returns at once instead of nesting.
            /// </summary>
            private bool isInside;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private com.renvonix.repository.app.SaveAsPropertiesPage page;
            
            [JavaFlags(16)]
            public readonly com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator;
            
            public SaveAsMediatorObserver(SaveAsPropertiesPage page, com.renvonix.utils.Mediator mediator, com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator) : 
                    base(mediator)
            {
                this.page = page;
                if (page == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(page);
                // Kept as its own field so the current save data can be read through the
                // SaveWorkspaceMediator type.
                this.saveMediator = saveMediator;
            }

            /// <summary>
            /// When another save item becomes current, the page's edits are kept in the item it
            /// showed (updateLastSaveData) and the new item's values are shown.
            /// </summary>
            public override void updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
            {
                com.renvonix.engineering.client.SaveWorkspaceData data = saveMediator.getCurrentSaveData();
                // Nothing is done while already inside an update, when there is no current item,
                // or when the current item is already the one shown.
                if (isInside || data == null || data == page.lastSaveData)
                {
                    return;
                }
                isInside = true;
                try
                {
                    // The order matters: the old item gets the page's name before lastSaveData is
                    // moved to the new item, and only then is the new item's name shown.
                    page.updateLastSaveData();
                    page.lastSaveData = data;
                    page.setName(data.getName());
                }
                finally
                {
                    // Cleared in finally, so an exception thrown inside the update cannot leave
                    // the observer ignoring every later notification.
                    isInside = false;
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public new virtual object MemberwiseClone()
            {
                // Runs the runtime's clone check before the shallow member copy is made and
                // returned.
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                // The text comes from the runtime helper's default object form.
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
