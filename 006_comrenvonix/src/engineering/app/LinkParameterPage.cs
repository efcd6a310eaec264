/*
 * Provides a dialog page that lets a user link a parameter to a spreadsheet file picked through a
 * file browser, with an option to apply the link to similar parameters. The caller builds it with
 * an editor and a parameter, calls showModalDialog, and afterwards reads getSelectedFile and
 * linkSimilarParameters. The dialog asks the page through canEnableOk whether OK may be enabled.
 * The browse and radio handlers call dialog.checkOk after changing state so that this answer is
 * checked again. processOk accepts without checks, so the page itself performs no linking.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Summary description for LinkParameterPage.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
    public class LinkParameterPage : StandardPage, IDialogObserver
    {
        private IEngineeringWorkspaceEditor owner;
        private StandardDialog dialog;
        private IParameter parameter;
        private RepositoryVersionReference repoRVR;
        /// <summary>
        /// Set only by the browse handler, so it stays null until a file is picked, which keeps OK
        /// disabled.
        /// </summary>
        private String filePath;
        
        private FlatLabel nameLabel = new FlatLabel();
        private FlatLabel parameterNameLabel = new FlatLabel();
        private FlatRadioButton fileRadio = new FlatRadioButton();
        private FlatEdit fileNameEdit = new FlatEdit();
        private FlatButton fileBrowseButton = new FlatButton();
        private FlatCheckBox applyCheck = new FlatCheckBox();
        
        public LinkParameterPage(IEngineeringWorkspaceEditor owner, IParameter parameter) : base()
        {
            this.setLocalizationMode(2);
            
            this.owner = owner;
            this.parameter = parameter;

            initForm();
            initResources();
            this.setLayout(0);
        }
        //***************************************************************************
        // Page policies
        //***************************************************************************
        public virtual bool canEnableOk(StandardDialog dialog)
        {
        	// OK is enabled only when a parameter is present, the file radio is checked and a file
        	// has been picked; before Browse succeeds, filePath is null and this returns false.
        	if(parameter == null)
        		return false;
            if (fileRadio.getChecked() && filePath != null)
                return true;
            return false;
        }
        public virtual bool processOk(StandardDialog dialog)
        {
            // Nothing is validated or saved here; the caller reads the results through
            // getSelectedFile and linkSimilarParameters after the dialog closes.
            return true;   
        }
        public virtual void processCancel(StandardDialog dialog)
        {
           // nothing
        }
        //***************************************************************************
        // Dispose
        //***************************************************************************
        public override void dispose()
        {
            base.dispose();
            // References are dropped after the base disposal so the page no longer holds the
            // editor, dialog or parameter.
            owner = null;
            dialog = null;
            parameter = null;
        }
        public virtual String getSelectedFile()
        {
            String filePath;
            // A path picked earlier is hidden when the radio is unchecked, because the filePath
            // field itself is never cleared.
            if (fileRadio.getChecked())
                filePath = this.filePath;
            else
                filePath = null;

            return filePath;
        }

        public virtual bool linkSimilarParameters()
        {
            // False unless the user ticked the box, since initForm starts it unchecked.
            return applyCheck.getChecked();
        }
        
        public virtual int showModalDialog()
        {
            // The dialog must exist before initControls, because checking the radio can raise
            // onRadioCheckChanged, which calls dialog.checkOk.
            dialog = new StandardDialog(owner.getStandardBrowser(), this, 67);
            initControls();
            int retVal = dialog.showDialog();
            // The result is kept and returned after disposal; the page's own fields stay readable
            // for getSelectedFile and linkSimilarParameters.
            dialog.dispose();
            return retVal;
        }

        private void initControls()
        {
            fileRadio.setChecked(true);
            // Needs a non-null parameter; the name is filled here, while initResources only blanks
            // the label.
            parameterNameLabel.setText(parameter.getName());
        }
        
        private void initResources()
		{
			setText(LString.getLocalizedString("RENVONIX_LINK_PARAMETER"));
			nameLabel.setText(LString.getLocalizedString("RENVONIX_PARAMETER_"));
			parameterNameLabel.setText("");
			parameterNameLabel.setForeColor(Color.INFOTEXT);
            parameterNameLabel.setBorderStyle(1);
			fileRadio.setText(LString.getLocalizedString("RENVONIX_WINDOWS_FOLDERS"));
			fileNameEdit.setText("");
			fileBrowseButton.setText(LString.getLocalizedString("RENVONIX_BROWSE"));
            applyCheck.setText(LString.getLocalizedString("RENVONIX_APPLY_TO_ALL"));
        }

        // Browse Button
        private void onClickFileBrowse(Object source, Event e) 
        {
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.setTitle(LString.getLocalizedString("RENVONIX_BROWSE_FOR_SPREADSHEE"));
                // Files without an extension get xls, and the browser opens in the roaming profile
                // data folder.
                dlg.setDefaultExt("xls");
                dlg.setInitialDir(ApplicationContext.getRoamingProfileDataPath());
                dlg.setFilter(LString.getLocalizedString("RENVONIX_MICROSOFT_EXCEL_FILES"));
                dlg.setRestoreDirectory(true);

                // Cancelling leaves filePath and the edit box unchanged.
                if (dlg.showDialog() == DialogResult.OK)
                {
                    this.filePath = dlg.getFileName();
                    fileNameEdit.setText(dlg.getFileName());
                    // Asks the dialog to test canEnableOk again now that filePath may be set.
                    dialog.checkOk();
                }

            } catch (System.Exception sysEx) {
                // Failures are reported rather than rethrown, and the finally block disposes the
                // file dialog in either case.
                ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(sysEx));
            }
            finally
            {
                dlg.dispose();
            }
        }
        
        private void onRadioCheckChanged(Object source, Event e) 
        {
            // The file radio is the only option on the page, so its state alone enables or
            // disables the path box and the Browse button.
            bool f = fileRadio.getChecked();
			fileNameEdit.setEnabled(f);
			fileBrowseButton.setEnabled(f);
            dialog.checkOk();
        }

        
        private void initForm()
        {
            // Controls sit at fixed pixel positions in a 250 by 110 client area: the name row at
            // y=4, the radio at 33, the path and button at 56, and the check box at 85.
            this.setClientSize(new Point(250, 110));
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new Point(4, 4));
			nameLabel.setSize(new Point(60, 23));
			nameLabel.setTabIndex(0);
			nameLabel.setTabStop(false);
			nameLabel.setTextAlign(17);
			parameterNameLabel.setControlID("parameterNameLabel");
			parameterNameLabel.setLocation(new Point(66, 4));
            parameterNameLabel.setSize(new Point(180, 23));
			parameterNameLabel.setTabIndex(1);
			parameterNameLabel.setTabStop(false);
			parameterNameLabel.setTextAlign(17);
            fileRadio.setControlID("fileRadio");
			fileRadio.setLocation(new Point(4, 33));
			fileRadio.setSize(new Point(150, 23));
			fileRadio.setTabIndex(2);
            fileRadio.addOnCheckedChanged(new EventHandler(this, "onRadioCheckChanged"));
			fileNameEdit.setControlID("fileNameEdit");
			fileNameEdit.setLocation(new Point(12, 56));
			fileNameEdit.setSize(new Point(166, 21));
			fileNameEdit.setTabIndex(3);
            // Read-only so the path changes only through Browse, which keeps filePath and the
            // shown text in step.
            fileNameEdit.setReadOnly(true);
			fileBrowseButton.setControlID("fileBrowseButton");
			fileBrowseButton.setLocation(new Point(181, 56));
			fileBrowseButton.setSize(new Point(65, 23));
			fileBrowseButton.setTabIndex(4);
            fileBrowseButton.addOnClick(new EventHandler(this, "onClickFileBrowse"));
			applyCheck.setControlID("applyCheck");
            applyCheck.setLocation(new Point(4, 85));
            applyCheck.setSize(new Point(242, 23));
            applyCheck.setTabIndex(8);
			applyCheck.setChecked(false);
			applyCheck.setThreeState(false);
			applyCheck.setCheckState(0);

            // Hands the controls to the base page; they were all created by field initializers, so
            // every one exists before this runs.
            this.setNewControls(
                new Control[] {
                                  nameLabel,
                                  parameterNameLabel, 
                                  fileRadio,
                                  fileNameEdit,
                                  fileBrowseButton,
                                  applyCheck
                });
        }
    }
}
