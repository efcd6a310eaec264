/*
 * Hosts a repository folder tree, optionally followed by a name field, and acts as the dialog's
 * observer for OK and Cancel. The constructor builds the controls, optionally limits the tree to
 * one repository and hides read-only repositories. When the name field is not wanted, it hides
 * that field and shrinks the page to the tree. Selecting a folder asks the attached dialog to
 * re-check OK, which canEnableOk allows only while a folder is selected. processOk refuses a blank
 * name whenever the field is shown.
 */
using System;

using com.renvonix.automation;
using com.renvonix.executive.locale;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

namespace com.renvonix.repository.app
{
    public class FolderViewerPage : StandardPage, IDialogObserver
    {
        /// <summary>
        /// Read once from the style sheet singleton when the class is first used; initUIScheme
        /// applies it as the page background.
        /// </summary>
        static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();

        /// <summary>
        /// Set in the constructor; when false, processOk skips the name check and the edit controls
        /// stay hidden.
        /// </summary>
        private bool showEditControl;
        /// <summary>
        /// Stays null until setStandardDialog is called, so a folder selection before then does not
        /// ask any dialog to re-check OK.
        /// </summary>
        private StandardDialog dialog = null;

        #region VJ++ field
        public Container              components = new Container();
        public RepositoryFolderViewer folderViewer = new RepositoryFolderViewer();
        public FlatEdit               edit = new FlatEdit();
        public FlatLabel              editLabel = new FlatLabel();
        #endregion

        /// <summary>
        /// Without an identifier the tree is not limited to a single repository, and the name field
        /// is shown by default.
        /// </summary>
        public FolderViewerPage() : this(null, true)
        { }

        public FolderViewerPage(bool showEditControl) : this(null, showEditControl)
        { }

		public FolderViewerPage(RepositoryIdentifier identifier) : this(identifier, true)
        { }
        public FolderViewerPage(RepositoryIdentifier identifier, bool showEditControl)
            : base()
		{
            setLocalizationMode(2);
            // Call initForm immediately
            InitForm();
            if (identifier != null)
			    folderViewer.setSingleRepository(identifier);
            // The read-only filter is set before refresh so that the first fill of the tree
            // already leaves those repositories out.
            folderViewer.showReadOnlyRepositories(false);
            folderViewer.refresh();
			initUIScheme();

            this.showEditControl = showEditControl;

            if (!showEditControl)
            {
                Point size = this.getSize();
                int height = folderViewer.getHeight();
                int top = folderViewer.getTop();
                // The new height is the tree height plus its top margin twice, once above and once
                // below: with the designer values 208 + 8 + 8 = 224, which cuts off the edit label
                // at 224 and the edit box at 240.
                this.setSize(size.x, height + top + top);
                edit.setVisible(false);
                editLabel.setVisible(false);
            }

            setLayout(0);
		}


        public virtual bool canEnableOk(StandardDialog dialog)
        {
            return (folderViewer.getSelectedFolder() == null) ? false : true;
        }

        public virtual bool processOk(StandardDialog dialog)
        {
            try
            {
                string name = edit.getText().Trim();

                // A whitespace-only name trims to empty and counts as missing; when the field is
                // hidden, its content is ignored.
                if ((name.Length == 0) && showEditControl)
                    throw new RepositoryUserException("DLG_FolderViewerPage_1215", true);
            }
            catch (Exception e)
            {
                // The error is reported to the user and the dialog stays open.
                ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                return false;
            }

            return true;
        }

        public virtual void processCancel(StandardDialog dialog)
        { 
        }

        /** @exception com.renvonix.repository.RepositoryException */
        public virtual IRepository getCurrentRepository()
        {
            return folderViewer.getCurrentRepository();
        }

        public virtual void setStandardDialog(StandardDialog dialog)
        {
            this.dialog = dialog;
        }

		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);

            // The caption label is bold only while the edit box itself has focus; focus on any
            // other child resets it to the normal font.
            editLabel.setFont((child != edit) ? NORMAL_FONT : BOLD_FONT);
		}

        #region User defined methods
        private void initUIScheme()
        {
			this.setBackColor(DIALOG_BACKGROUND);           
			folderViewer.getTree().setBackColor(StyleSheet.getSingleton().getSavePageFolderViewerColor());
        }

        #endregion User defined methods

        #region User defined event handlers
        private void onClickFolderViewer(System.Object sender, TreeViewEvent e)
		{
            if (dialog != null)
                dialog.checkOk();
		}

        #endregion

        public override void dispose()
        {
            base.dispose();
            // The designer container is disposed after the page itself.
            components.dispose();
        }

        #region Windows Form Designer generated code
        private void InitForm()
        {
#region Form Controls initializations
            this.setSize(new Point(280, 275));
            this.setText("");

            this.folderViewer.setLocation(new Point(12, 8));
            this.folderViewer.setSize(new Point(256, 208));
            this.folderViewer.setTabIndex(0);
            this.folderViewer.setText("");
            this.folderViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
            this.folderViewer.addOnAfterSelect(new TreeViewEventHandler(this.onClickFolderViewer));

            this.edit.setControlID("edit");
            this.edit.setLocation(new Point(12, 240));
            this.edit.setSize(new Point(256, 20));
            this.edit.setTabIndex(1);
            this.edit.setText("");
            // Links editLabel as the caption of the edit box; childGotFocus switches this same
            // label's font.
            this.edit.setCaptionLabel(this.editLabel);

            this.editLabel.setControlID("editLabel");
            this.editLabel.setLocation(new Point(12, 224));
            this.editLabel.setSize(new Point(200, 16));
            this.editLabel.setTabIndex(2);
            this.editLabel.setTabStop(false);
            this.editLabel.setText(LString.getLocalizedString("DLG_DrawingCommandFactory_810"));
            this.editLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
#endregion Form controls initializations

#region Adding controls to Controls collection
            this.setNewControls(new Control[] {
                                                  this.editLabel,
                                                  this.edit,
                                                  this.folderViewer});
#endregion Adding controls to Controls collection

        }
        #endregion Windows Form Designer generated code
    }
}
