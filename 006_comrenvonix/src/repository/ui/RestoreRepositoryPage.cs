/*
 * Runs a dialog page that restores a repository from a backup archive the user picks. The hosting
 * StandardDialog calls canEnableOk, processOk and processCancel, and canEnableOk also hands over
 * the dialog so that later control updates can ask it to recheck OK. When an archive path is typed
 * or browsed, the page opens the archive through validateArchive and fills in the name and target
 * folder edits. processOk checks the archive and target again and settles a name clash by deleting
 * the existing repository after a typed confirmation. It then restores into a folder named after
 * the archive's guid, while a shared adapter drives the status label and progress bar.
 */
namespace com.renvonix.repository.ui
{
    /// <summary>
    /// Page shown inside a StandardDialog; as its IDialogObserver it decides whether OK is enabled
    /// and carries out OK and Cancel.
    /// </summary>
    public class RestoreRepositoryPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
    {
        /**
         * Client width ( assuming that none of the controls use the full width )
         * An implementation that may wish to use the full client width may ignore
         * this value.
         */
        private const int CLIENT_WIDTH = 500;

        /**
         * 4 pixel Border and spacing
         */
        private const int BORDER  = 4;
        /// <summary>
        /// Used both as the gap between an edit box and its browse button and as the vertical
        /// padding added to the browse text height.
        /// </summary>
        private const int SPACING = 8;
        /// <summary>
        /// Besides the progress bar height, this value serves as extra row spacing, browse button
        /// width padding and the fixed label height in initForm.
        /// </summary>
        private const int PROGRESS_HEIGHT = 16;
        /// <summary>
        /// Added to the font height to give each edit box its height in customizePage.
        /// </summary>
        private const int EDIT_HEIGHT_ALLOWANCE = 4;

        /// <summary>
        /// Localization keys resolved through LString, once for the fixed layout in initForm and
        /// again for text measurement in customizePage.
        /// </summary>
        private const string DISCLAIMER_ID = "RENVONIX_EVERY_REPOSITORY_CONTAINS";
        private const string NAME_ID = "RENVONIX_REPOSITORY_NAME_2";
        private const string BACKUP_FILE_ID = "RENVONIX_BACKUP_FILE";
        private const string BROWSE_ID = "RENVONIX_BROWSE";
        private const string DIR_ID = "RENVONIX_RESTORE_TO";

        /** Controls */
        private readonly com.renvonix.ui.FlatGroupBox disclaimerGroup = new com.renvonix.ui.FlatGroupBox();
        /// <summary>
        /// Holds the warning text inside disclaimerGroup, which is added as its child in initForm.
        /// </summary>
        private readonly com.renvonix.ui.FlatLabel disclaimerLabel = new com.renvonix.ui.FlatLabel();

        /// <summary>
        /// Target folder row: label, edit and a browse button that opens CreateRepositoryPage.
        /// </summary>
        private readonly com.renvonix.ui.FlatLabel repositoryDirLabel = new com.renvonix.ui.FlatLabel();
        private readonly com.renvonix.ui.FlatEdit repositoryDirEdit = new com.renvonix.ui.FlatEdit();
        private readonly com.renvonix.ui.FlatButton repositoryDirBrowseButton = new com.renvonix.ui.FlatButton();

        /// <summary>
        /// Archive path row; edits here trigger onBackFileEditChanged, which prefills the other two
        /// rows.
        /// </summary>
        private readonly com.renvonix.ui.FlatLabel backupFileLabel = new com.renvonix.ui.FlatLabel();
        private readonly com.renvonix.ui.FlatEdit backupFileEdit = new com.renvonix.ui.FlatEdit();
        private readonly com.renvonix.ui.FlatButton backupFileBrowseButton = new com.renvonix.ui.FlatButton();

        /// <summary>
        /// Name the restored repository will get; it replaces the name stored in the archive.
        /// </summary>
        private readonly com.renvonix.ui.FlatLabel repositoryNameLabel = new com.renvonix.ui.FlatLabel();
        private readonly com.renvonix.ui.FlatEdit repositoryNameEdit = new com.renvonix.ui.FlatEdit();

        /// <summary>
        /// Both are hidden unless a restore is running; the busy-body adapter writes progress into
        /// them.
        /// </summary>
        private readonly com.renvonix.ui.FlatLabel statusLabel = new com.renvonix.ui.FlatLabel();
        private readonly com.renvonix.ui.FlatProgressBar statusProgress = new com.renvonix.ui.FlatProgressBar();

        /** defined in BackupRepositoryPage  */
        private readonly BackupRepositoryPage.BusyBodyAdapter busyBodyAdapter;

        /// <summary>
        /// Captured on each canEnableOk call; stays null until then, so updateControls skips the OK
        /// recheck during construction.
        /// </summary>
        private com.renvonix.ui.StandardDialog dialog;
        /// <summary>
        /// True only while processOk runs; it disables the inputs, shows the status controls, keeps
        /// OK disabled and stops the backup-file edit from reopening the archive.
        /// </summary>
        private bool isRestoring = false;
        /// <summary>
        /// Set by processCancel or by a UserCanceledOperationException, and passed to the archive's
        /// close call when the restore ends.
        /// </summary>
        private bool wasCanceled = false;

        public RestoreRepositoryPage()
            : base()
        {
            // The adapter is given this page's status label and progress bar; processOk registers
            // it against the open archive so restore progress appears in those two controls.
            busyBodyAdapter = new BackupRepositoryPage.BusyBodyAdapter(statusLabel, statusProgress);

            setLocalizationMode(1);
            initForm();

            setHelpID("Create_Repository_from_Snapshot");

            // Runs with dialog still null, so it only enables the inputs and hides the status
            // label and progress bar.
            updateControls(null, null);
        }

        /// <summary>
        /// OK is allowed only when no restore is in progress and all three edits hold non-blank
        /// text after trimming; e.g. a name of three spaces trims to length 0 and returns false.
        /// </summary>
        public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
        {
            // Kept for updateControls, which uses it to have the dialog re-evaluate OK whenever an
            // edit changes.
            this.dialog = dialog;
            if (
                isRestoring ||
                com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(backupFileEdit.getText())) == 0 ||
                com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(repositoryNameEdit.getText())) == 0 ||
                com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(repositoryDirEdit.getText())) == 0
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancel does not stop processOk directly; it records the cancel and tells the adapter,
        /// and the finally block in processOk later closes the archive with that flag.
        /// </summary>
        public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
        {
            wasCanceled = true;
            busyBodyAdapter.setCanceled();
        }

        /// <summary>
        /// Runs the whole restore on OK and returns false whenever a check fails or the user
        /// declines, true after a restore or a cancelled restore.
        /// </summary>
        public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
        {
            com.renvonix.utils.IBackupArchive backup = null;

            // Flags are set before the try so that the finally block always clears isRestoring,
            // even when an early check returns false.
            wasCanceled = false;
            isRestoring = true;
            // Disables the inputs, shows the status controls, and has the dialog recheck OK, which
            // canEnableOk now refuses.
            updateControls(null, null);

            try
            {
                string backupFilePath = com.ms.vjsharp.lang.StringImpl.trim(backupFileEdit.getText());
                // One-element array used as an out parameter: getBackupFile may rewrite the path,
                // and the edit box is updated with whatever it leaves in slot 0.
                string[] backupFilePathOut = new string[] { backupFilePath };
                java.io.File archiveFile = BackupRepositoryPage.getBackupFile( backupFilePathOut );

                backupFileEdit.setText(backupFilePathOut[0]);
                // A null file means no usable archive was found for the typed path; flag 48 shows
                // a warning-style box.
                if(archiveFile == null)
                {
                    com.renvonix.ui.FlatMessageBox.show(
                        this,
                        com.renvonix.executive.locale.LString.getLocalizedString( "RENVONIX_THE_BACKUP_FILE", backupFilePathOut[0] ),
                        com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ),
                        48
                        );
                    return false;
                }

                RepositoryIdentifier[] identifierOut = new RepositoryIdentifier[1];
                // On success this opens the archive and fills identifierOut[0]; if validation
                // fails the slot stays null, which is caught just below.
                backup = validateArchive( archiveFile, identifierOut );
                RepositoryIdentifier oldIdentifier = identifierOut[0];

                if(oldIdentifier == null)
                {
                    com.renvonix.ui.FlatMessageBox.show(
                        this,
                        com.renvonix.executive.locale.LString.getLocalizedString( "RENVONIX_THE_BACKUP_FILE", archiveFile ),
                        com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ),
                        48
                        );
                    return false;
                }

                // The target folder must be writable before anything is deleted or restored; flag
                // 16 shows an error-style box.
                string dir = com.ms.vjsharp.lang.StringImpl.trim(repositoryDirEdit.getText());
                java.io.File file = new java.io.File( dir );
                if(!com.renvonix.utils.FileHelper.canWriteToDir( file ))
                {
                    com.renvonix.ui.FlatMessageBox.show(
                        this,
                        com.renvonix.executive.locale.LString.getLocalizedString( "RENVONIX_CANNOT_WRITE_TO_DIR", dir ),
                        com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ),
                        16
                        );
                    return false;
                }

                string name = com.ms.vjsharp.lang.StringImpl.trim(repositoryNameEdit.getText());

                // The typed name may be replaced with a tag by BoundUser before it is used as the
                // repository name.
                name = com.renvonix.admin.BoundUser.replaceWithTagIfDefaultUser( name );

                ReferenceParser.isNameValid( name );

                // Keeps the archive's guid and v3Name but swaps in the user's chosen name, so the
                // clash lookup and the restore both use the new name.
                oldIdentifier = new RepositoryIdentifier(
                    oldIdentifier.guid, name, oldIdentifier.v3Name
                    );

                RepositoryIdentifier conflictIdentifier;

                // A non-null result means a repository matching this identifier already exists and
                // must be removed before the restore can go ahead.
                conflictIdentifier = com.renvonix.repository.client.RepositoryContext.getSingleton().getCurrentIdentifier( oldIdentifier );
                if(conflictIdentifier != null)
                {
                    // Flag 36 asks a yes/no question; a No answer stops the restore without
                    // deleting anything.
                    int iResult = com.renvonix.ui.FlatMessageBox.show(this,
                        com.renvonix.executive.locale.LString.getLocalizedString(
                            "RENVONIX_A_REPOSITORY_IS",
                            conflictIdentifier.getLocalizedName()
                            ),
                        com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ),
                        36
                        );

                    if(iResult == com.ms.wfc.ui.DialogResult.NO)
                    {
                        return false;
                    }

                    // Second confirmation: the user must type the localized delete text into a
                    // SingleEditPage, and only a case-insensitive match lets the deletion go
                    // ahead.
                    string sDeleteText;
                    sDeleteText = com.renvonix.executive.locale.LString.getLocalizedString(
                        "DLG_RepositoryCommandFactory_DeleteRepositoryConfirmationText" );

                    string sUserMessage;
                    sUserMessage = com.renvonix.executive.locale.LString.getLocalizedString(
                        "DLG_RepositoryCommandFactory_DeleteRepositoryConfirmationMessage",
                        sDeleteText
                        );

                    com.renvonix.ui.SingleEditPage deletePage = new com.renvonix.ui.SingleEditPage( sUserMessage );
                    deletePage.setText( com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ) );

                    com.renvonix.ui.StandardDialog deleteDialog = new
                        com.renvonix.ui.StandardDialog( this.getForm(), deletePage, 67 );

                    // Any result other than 1 from the confirmation dialog leaves the existing
                    // repository untouched.
                    if(deleteDialog.showDialog() != 1)
                    {
                        return false;
                    }

                    string sText;
                    sText = deletePage.getEditText();

                    if(!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase( sText, sDeleteText ))
                    {
                        return false;
                    }

                    // Deletion happens only after both confirmations, and before the restore
                    // writes into the target folder.
                    com.renvonix.repository.client.RepositoryContext.getSingleton().deleteRepository( conflictIdentifier );
                }

                // Restored data goes into a subfolder of the chosen directory named after the
                // guid, e.g. <dir>\<guid>.
                java.io.File repositoryContainerFile = new java.io.File( file, oldIdentifier.guid.ToString() );

                // Registering the adapter against this archive routes restore progress to the
                // status controls; the finally block removes it again.
                com.renvonix.utils.BusyBodyManager.add( backup, busyBodyAdapter );
                com.renvonix.repository.client.RepositoryContext.getSingleton().restoreRepository(
                    backup,
                    oldIdentifier,
                    repositoryContainerFile
                    );

                // A cancel raised through processCancel without an exception still returns true,
                // but no success message is shown.
                if(!wasCanceled)
                {
                    com.renvonix.ui.FlatMessageBox.show(
                        this,
                        com.renvonix.executive.locale.LString.getLocalizedString( "RENVONIX_THE_RESTORATIO_SUCCEEDED" ),
                        com.renvonix.executive.locale.LString.getLocalizedString( "Create_Repository_from_Snapshot" ),
                        64
                        );
                }

                return true;
            }
            catch ( com.renvonix.utils.UserCanceledOperationException )
            {
                wasCanceled = true;
                return true;
            }
            catch( System.Exception e )
            {
                // Any other failure is wrapped and passed to ApplicationContext.report, and the
                // page stays open with false.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report( t, true, false );
                return false;
            }
            finally
            {
                // backup is null when the archive failed validation; otherwise it is closed with
                // the cancel flag and unregistered from BusyBodyManager.
                if ( backup != null )
                {
                    backup.close( wasCanceled );
                    com.renvonix.utils.BusyBodyManager.remove( backup );
                }
                // Clears the progress display and re-enables the inputs for another attempt,
                // whatever path ended the try block.
                statusProgress.setValue( 0 );
                statusLabel.setText( "" );
                isRestoring = false;
                updateControls(null, null);
            }
        }

        /// <summary>
        /// Once the native handle exists, customizePage replaces the fixed initForm layout with one
        /// measured from the current fonts.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e)
        {
            base.onCreateHandle(e);
            customizePage();
        }

        /// <summary>
        /// Lays out the controls from measured text sizes, moving y downward row by row, then sizes
        /// the client area to the final y.
        /// </summary>
        private void customizePage()
        {
            string disclaimer = com.renvonix.executive.locale.LString.getLocalizedString( DISCLAIMER_ID );
            string name = com.renvonix.executive.locale.LString.getLocalizedString( NAME_ID );
            string backupFile = com.renvonix.executive.locale.LString.getLocalizedString( BACKUP_FILE_ID );
            string browse = com.renvonix.executive.locale.LString.getLocalizedString( BROWSE_ID );
            string dir = com.renvonix.executive.locale.LString.getLocalizedString( DIR_ID );

            // Usable width inside both borders: 500 - 2 * 4 = 492.
            int clientWidth = CLIENT_WIDTH - 2 * BORDER;
            int fontHeight  = getFont().getFontMetrics().height;
            int maxWidth    = getFont().getFontMetrics().maxWidth;
            // The disclaimer wraps within the client width minus two widest-character widths,
            // matching the label's left offset of maxWidth.
            com.ms.wfc.ui.Point disclaimerSize =
            com.renvonix.ui.GraphicsHelper.getTextSize(
                   this, disclaimer, clientWidth - 2 * maxWidth
              );

            // first the labels
            setFont(BOLD_FONT);
            // Caption sizes are measured in bold so that the label column fits bold captions; the
            // font is then set back to normal for the browse text.
            com.ms.wfc.ui.Point nameSize =
                com.renvonix.ui.GraphicsHelper.getTextSize( this, name );
            com.ms.wfc.ui.Point backupFileSize =
                com.renvonix.ui.GraphicsHelper.getTextSize( this, backupFile );
            com.ms.wfc.ui.Point dirSize =
                com.renvonix.ui.GraphicsHelper.getTextSize( this, dir );

            setFont(NORMAL_FONT);
            com.ms.wfc.ui.Point browseSize =
                com.renvonix.ui.GraphicsHelper.getTextSize( this, browse );


            // We are going to align all edit boxes, so find out the largest
            // caption width
            int labelWidth = java.lang.Math.max(backupFileSize.x, dirSize.x);
            labelWidth = java.lang.Math.max(labelWidth, nameSize.x);


            // Browse button is its text plus 16 pixels wide and 8 pixels tall; e.g. text 40x13
            // gives a 56x21 button.
            com.ms.wfc.ui.Point browseButtonSize = new com.ms.wfc.ui.Point(
                  browseSize.x + PROGRESS_HEIGHT,
                  browseSize.y + SPACING );

            int editHeightAllowance = EDIT_HEIGHT_ALLOWANCE;

            // Remember, all controls are aligned to BORDER, 2 lines for the
            // disclaimer, not quite exact but close enough
            int y = BORDER;
            // Group height is the wrapped disclaimer plus two lines for the caption and padding;
            // e.g. 39 + 2 * 13 = 65.
            int spacingY = disclaimerSize.y + 2 * fontHeight;
            disclaimerGroup.setLocation( BORDER,          y );
            disclaimerGroup.setSize(     clientWidth,     spacingY );

            // Indented by one widest character and pushed down by one and a half lines, so the
            // text clears the group caption.
            disclaimerLabel.setLocation( maxWidth, fontHeight + (fontHeight/2) );
            disclaimerLabel.setSize( disclaimerSize );

            // With the example above, the first row starts at 4 + 65 + 16 = 85.
            y += spacingY + PROGRESS_HEIGHT;

            // setup the backup file
            backupFileLabel.setLocation( BORDER, y );
            backupFileLabel.setSize( backupFileSize );

            // re-adjust the edit width
            int editWidth = clientWidth - (labelWidth + SPACING + browseButtonSize.x);

            // Edits start right after the widest caption and sit 2 pixels higher so their text
            // lines up with the label text.
            backupFileEdit.setLocation( BORDER + labelWidth, y - 2 );
            backupFileEdit.setSize( editWidth, fontHeight + editHeightAllowance );

            // Centers the button on the label height; e.g. a 21-pixel button beside a 13-pixel
            // label gives 1 + y - 4, so y - 3.
            backupFileBrowseButton.setLocation(
               BORDER + labelWidth + editWidth + SPACING,
               1 + y - ( browseButtonSize.y - backupFileSize.y ) / 2 );
            backupFileBrowseButton.setSize( browseButtonSize );

            // Each later row is one text line plus 16 pixels below the previous one.
            y +=     fontHeight + PROGRESS_HEIGHT;
            repositoryDirLabel.setLocation( BORDER, y );
            repositoryDirLabel.setSize( dirSize );

            repositoryDirEdit.setLocation( BORDER + labelWidth, y - 2 );
            repositoryDirEdit.setSize( editWidth, fontHeight + editHeightAllowance );

            repositoryDirBrowseButton.setLocation(
                BORDER + labelWidth + editWidth + SPACING,
                1 + y - ( browseButtonSize.y - dirSize.y ) / 2 );
            repositoryDirBrowseButton.setSize( browseButtonSize );


            y +=  fontHeight + PROGRESS_HEIGHT;
            repositoryNameLabel.setLocation( BORDER, y );
            repositoryNameLabel.setSize( nameSize );

            repositoryNameEdit.setLocation( BORDER + labelWidth, y - 2 );
            repositoryNameEdit.setSize( editWidth, fontHeight + editHeightAllowance );

            // Larger 24-pixel gap before the status area, which only shows during a restore.
            y += fontHeight + 24;

            statusLabel.setLocation( BORDER, y );
            statusLabel.setSize(clientWidth, fontHeight );

            y += fontHeight;
            statusProgress.setLocation( BORDER, y);
            statusProgress.setSize( clientWidth, PROGRESS_HEIGHT );

            // The 24 added here covers the 16-pixel progress bar plus a bottom margin.
            y += 24; // bottom spacing
            setClientSize( CLIENT_WIDTH, y );
        }

        /// <summary>
        /// Creates the controls with fixed coordinates on a 500x232 client area, sets tab order and
        /// wires their events; customizePage later repositions them.
        /// </summary>
        private void initForm()
        {
            setText(com.renvonix.executive.locale.LString.getLocalizedString("Create_Repository_from_Snapshot"));
            // 500 matches CLIENT_WIDTH.
            setClientSize( new com.ms.wfc.ui.Point( 500, 232 ) );

            com.ms.wfc.ui.Point browseDimensions = new com.ms.wfc.ui.Point( 70, 24 );

            com.ms.wfc.ui.Point currentLocation = new com.ms.wfc.ui.Point( SPACING, 2 );

            //
            // 'disclaimerGroup' column begins at ( SPACING, 2 )
            //
            disclaimerGroup.setControlID("disclaimerGroup");
            disclaimerGroup.setLocation( currentLocation );
            disclaimerGroup.setSize( 484, 84 );
            disclaimerGroup.setTabStop( false );
            disclaimerGroup.setText( com.renvonix.executive.locale.LString.getLocalizedString( "RENVONIX_WARNING" ) );

            disclaimerLabel.setControlID("disclaimerLabel");
            disclaimerLabel.setLocation( PROGRESS_HEIGHT, PROGRESS_HEIGHT );
            disclaimerLabel.setSize( 452, 64 );
            disclaimerLabel.setTabStop( false );
            disclaimerLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( DISCLAIMER_ID ) );
            disclaimerGroup.add(disclaimerLabel);

            // Rows start below the group: 2 + 84 + 12 = 98, and later rows are 32 pixels apart,
            // e.g. the folder row at 130.
            currentLocation.y += disclaimerGroup.getHeight() + 12;


            // Place User prompt in the left most column boundary at currentLocation
            backupFileLabel.setControlID("backupFileLabel");
            backupFileLabel.setLocation(currentLocation);
            backupFileLabel.setSize( 120, PROGRESS_HEIGHT );
            backupFileLabel.setTabStop( false );
            backupFileLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( BACKUP_FILE_ID ) );

            backupFileEdit.setControlID("backupFileEdit");
            backupFileEdit.setLocation( currentLocation.x + 122, currentLocation.y - 3 );
            backupFileEdit.setSize( 288, 20 );
            // Tab order runs backup file, its browse button, target folder, its browse button,
            // then name (indices 0 to 4).
            backupFileEdit.setTabIndex( 0 );
            // Only this edit uses the prefilling handler; the other two edits go straight to
            // updateControls.
            backupFileEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onBackFileEditChanged"));

            // Each edit is tied to its caption label with setCaptionLabel.
            backupFileEdit.setCaptionLabel( backupFileLabel );

            backupFileBrowseButton.setControlID("backupFileBrowseButton");
            backupFileBrowseButton.setLocation( currentLocation.x + 416, currentLocation.y - 4 );
            backupFileBrowseButton.setSize( browseDimensions );
            backupFileBrowseButton.setTabIndex( 1 );
            backupFileBrowseButton.setText( com.renvonix.executive.locale.LString.getLocalizedString( BROWSE_ID ) );
            backupFileBrowseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBackupFileBrowseButtonClick"));


            // column 0 row 1
            repositoryDirLabel.setControlID("repositoryDirLabel");
            repositoryDirLabel.setLocation( currentLocation.x, currentLocation.y + 32 );
            repositoryDirLabel.setSize( 120, PROGRESS_HEIGHT );
            repositoryDirLabel.setTabStop( false );
            repositoryDirLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( DIR_ID ) );

            // column 1 row 1
            repositoryDirEdit.setControlID("repositoryDirEdit");
            repositoryDirEdit.setLocation( currentLocation.x + 122, currentLocation.y + 29 );
            repositoryDirEdit.setSize( 288, 20 );
            repositoryDirEdit.setTabIndex( 2 );
            // Any text change in the folder or name edits rechecks OK through updateControls.
            repositoryDirEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "updateControls"));

            repositoryDirEdit.setCaptionLabel( repositoryDirLabel );

            // column 2 row 1
            repositoryDirBrowseButton.setControlID("repositoryDirBrowseButton");
            repositoryDirBrowseButton.setLocation( currentLocation.x + 416, currentLocation.y + 28 );
            repositoryDirBrowseButton.setSize( browseDimensions );
            repositoryDirBrowseButton.setTabIndex( 3 );
            repositoryDirBrowseButton.setText( com.renvonix.executive.locale.LString.getLocalizedString( BROWSE_ID ) );
            repositoryDirBrowseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRepositoryDirBrowseButtonClick"));

            // column 0 row 2
            repositoryNameLabel.setControlID("repositoryNameLabel");
            repositoryNameLabel.setLocation( currentLocation.x, currentLocation.y + 64 );
            repositoryNameLabel.setSize( 120, PROGRESS_HEIGHT );
            repositoryNameLabel.setTabStop( false );
            repositoryNameLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString( NAME_ID ) );

            // column 1 row 2
            repositoryNameEdit.setControlID("repositoryNameEdit");
            repositoryNameEdit.setLocation( currentLocation.x + 122, currentLocation.y + 61 );
            repositoryNameEdit.setSize( 200, 20 );
            repositoryNameEdit.setTabIndex( 4 );

            repositoryNameEdit.setCaptionLabel( repositoryNameLabel );

            repositoryNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "updateControls"));

            // column 0 row 3
            statusLabel.setControlID("statusLabel");
            statusLabel.setLocation( currentLocation.x, currentLocation.y + 96 );
            statusLabel.setSize( 480, PROGRESS_HEIGHT );
            statusLabel.setTabStop( false );

            statusProgress.setControlID("statusProgress");
            statusProgress.setLocation( currentLocation.x, currentLocation.y + 116 );
            statusProgress.setSize( 486, PROGRESS_HEIGHT );
            // Progress is shown as a percentage from 0 to 100.
            statusProgress.setMinimum( 0 );
            statusProgress.setMaximum( 100 );
            statusProgress.setBorderStyle( 1 );

            // Registers every control with the page; disclaimerLabel is not listed because it is
            // already a child of disclaimerGroup.
            setNewControls(new com.ms.wfc.ui.Control[] { disclaimerGroup, backupFileEdit, backupFileLabel, backupFileBrowseButton,
            repositoryDirEdit, repositoryDirLabel, repositoryDirBrowseButton,
            repositoryNameLabel, repositoryNameEdit, statusLabel, statusProgress
            });
        }

        /// <summary>
        /// Opens a file dialog positioned from the current text, then from the stored LastBackupDir
        /// registry value, then from My Documents, and saves the chosen folder back to the
        /// registry.
        /// </summary>
        private void onBackupFileBrowseButtonClick( object sender, com.ms.wfc.core.Event e )
        {
            try
            {
                string filePath = com.ms.vjsharp.lang.StringImpl.trim(backupFileEdit.getText());
                java.io.File file = null;
                java.io.File dir = null;
                try
                {
                    // A directory path becomes the start folder; a file path gives its parent as
                    // the folder and keeps the file only if it exists.
                    if(com.ms.vjsharp.lang.StringImpl.length(filePath) != 0)
                    {
                        file = new java.io.File( filePath );
                        if( file.isDirectory())
                        {
                            dir = file;
                            file = null;
                        }
                        else
                        {
                            dir = new java.io.File( file.getParent());
                            if(!file.exists())
                            {
                                file = null;
                            }
                            if(!dir.exists())
                            {
                                dir = null;
                            }
                        }
                    }
                }
                catch ( System.Exception )
                {
                    // If the typed text cannot be turned into a path, both are cleared so the
                    // fallbacks below take over.
                    file = null;
                    dir = null;
                }
                com.ms.wfc.app.RegistryKey
                    regKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromCurrentUser( false );

                // Fallbacks apply only when the typed text gave no existing folder; regKey may be
                // null, in which case the registry step is skipped.
                if(dir == null)
                {
                    object proposedDir = regKey == null ? null : regKey.getValue( "LastBackupDir" );
                    if( proposedDir is string)
                    {
                        dir = new java.io.File( (string) proposedDir );
                        if(!dir.exists())
                        {
                            dir = null;
                        }
                    }
                    if(dir == null)
                    {
                        dir = new java.io.File( com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath() );
                    }

                    // Even My Documents is dropped if it does not exist, leaving the dialog's own
                    // default folder.
                    if(!dir.exists())
                    {
                        dir = null;
                    }
                }

                com.ms.wfc.ui.OpenFileDialog ofd = new com.ms.wfc.ui.OpenFileDialog();

                ofd.setAddExtension( true );
                ofd.setValidateNames( true );
                ofd.setDefaultExt( ".arb" );
                ofd.setFilter( BackupRepositoryPage.DEFAULT_BACKUP_FILTER );
                // An existing file is preselected; otherwise only the start folder is set.
                if(file != null)
                {
                    ofd.setFileName( file.getAbsolutePath());
                }
                else if(dir != null)
                {
                    ofd.setInitialDir( dir.getAbsolutePath() );
                }

                if(ofd.showDialog() == com.ms.wfc.ui.DialogResult.OK)
                {
                    filePath = ofd.getFileName();
                    // Setting the text fires onBackFileEditChanged, which prefills the name and
                    // folder from the chosen archive.
                    backupFileEdit.setText( filePath );
                    file = new java.io.File( filePath );
                    dir = new java.io.File( file.getParent() );
                    if(regKey != null)
                    {
                        // Remembers the folder for the next browse when no usable path is typed.
                        regKey.setValue( "LastBackupDir", dir.getAbsolutePath() );
                    }
                }
            }
            catch( System.Exception ex )
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                com.renvonix.utils.ApplicationContext.report(t, true, false );
            }

            // Always runs, including after errors or Cancel, so the OK state matches the current
            // text.
            updateControls(  null,  null );
        }

        /// <summary>
        /// Called on every text change in the backup file edit; for an existing path it opens the
        /// archive, copies its repository name into the name edit, and sets the folder edit to the
        /// parent of that repository's local path.
        /// </summary>
        private void onBackFileEditChanged( object sender, com.ms.wfc.core.Event e )
        {
            com.renvonix.utils.IBackupArchive backup = null;

            try {
                string filePath = com.ms.vjsharp.lang.StringImpl.trim(backupFileEdit.getText());
                java.io.File file = new java.io.File( filePath );
                // populate other edits.
                if(!isRestoring && com.ms.vjsharp.lang.StringImpl.length(filePath) != 0 && file.exists())
                {
                    RepositoryIdentifier[] identifierOut = new RepositoryIdentifier[1];

                    backup = validateArchive( file, identifierOut );
                    RepositoryIdentifier oldIdentifier = identifierOut[0];
                    repositoryNameEdit.setText(
                        oldIdentifier.getLocalizedName()
                        );

                    string dir = com.renvonix.repository.client.RepositoryContext.getSingleton().getLocalRepositoryPath( oldIdentifier );
                    java.io.File repoFile = new java.io.File( dir );
                    // Uses the parent folder, since processOk appends the guid subfolder to
                    // whatever folder is in this edit.
                    repositoryDirEdit.setText( repoFile.getParent() );
                }
            }
            catch (System.Exception) { // Ignore any exceptions
            }
            finally
            {
                // The archive opened just to read the identifier is closed here, not cancelled.
                if ( backup != null ) { backup.close( false ); }
            }
            updateControls(  null, null );
        }

        private void onRepositoryDirBrowseButtonClick( object sender, com.ms.wfc.core.Event e )
        {
            try
            {
                // Lets the user pick a folder through CreateRepositoryPage; a displayPage result
                // of 1 means the path was accepted.
                CreateRepositoryPage createPage = new CreateRepositoryPage(
                    "", 3 );
                if(createPage.displayPage() == 1)
                {
                    repositoryDirEdit.setText(
                        createPage.getPath()
                        );
                }
            }
            catch( System.Exception ex )
            {
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                com.renvonix.utils.ApplicationContext.report(t, true, false );
            }

            updateControls(  null, null );
        }

        /// <summary>
        /// Asks the dialog to recheck OK, if one is known, then enables inputs and shows status
        /// controls according to isRestoring.
        /// </summary>
        private void updateControls( object sender, com.ms.wfc.core.Event e )
        {
            bool IS_ENABLED = true;

            if(dialog != null)
            {
                dialog.checkOk();
            }

            // XOR with true is negation: isRestoring true disables each input, false enables it.
            backupFileEdit.setEnabled( isRestoring ^ IS_ENABLED );
            backupFileBrowseButton.setEnabled( isRestoring ^ IS_ENABLED );
            repositoryDirEdit.setEnabled( isRestoring ^ IS_ENABLED );
            repositoryDirBrowseButton.setEnabled( isRestoring ^ IS_ENABLED );
            repositoryNameEdit.setEnabled( isRestoring ^ IS_ENABLED );

            statusLabel.setVisible( isRestoring );
            statusProgress.setVisible( isRestoring );
        }

        /// <summary>
        /// Opens the file as a zip archive and accepts it only if it holds the expected database
        /// file and binaries directory; it then reads the repository identifier into
        /// identifierOut[0].
        /// </summary>
        private com.renvonix.utils.IBackupArchive validateArchive( java.io.File archiveFile, RepositoryIdentifier[] identifierOut )
        {
            java.io.InputStream inStream = null;

            try {
                // On success the archive is returned open, and the caller must close it, as
                // processOk and onBackFileEditChanged do in their finally blocks.
                com.renvonix.utils.IBackupArchive backup = new com.renvonix.utils.ZipFileBackupArchive( archiveFile, false );
                if(!backup.doesFileExist( "obnofen.adb" ) ||
                    !backup.doesDirectoryExist( "binaries" ))
                {
                    // Returns null without touching identifierOut, so callers see a null
                    // identifier.
                    return null;
                }

                inStream = backup.openFileStream( "Identifier" );
                identifierOut[0] = RepositoryIdentifier.fromStream( inStream );

                return backup;
            }
            catch (System.Exception) { // Ignore any exceptions
                return null;
            }
            finally
            {
                // Runs whether reading succeeds or fails, so the identifier stream is closed
                // either way.
                com.renvonix.utils.FileHelper.closeStream( inStream );
            }
        }
    }
}
