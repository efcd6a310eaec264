/*
 * Lets the user pick local files, type an optional reason, and send them to one recipient through
 * that recipient's peer point of contact. execute builds the page and its StandardDialog.
 * processOk turns the listed files into SendFileInfo entries, calls sendFile with a
 * SendFileReceiverCallback, and then hands the page to ApplicationContext as a Runnable whose run
 * waits for the outcome. The volatile state field records progress and is written by UI handlers,
 * by the receiver callback and by run. Code outside UI handlers reaches updateControls only
 * through onThreadNotification and the UIThreadBroker. dispose deletes the file behind each
 * prepared entry.
 */
using System;

using java.lang;
using com.ms.vjsharp.lang;
using com.renvonix.net;
using com.ms.wfc.io;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.executive.locale;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.utils;
using com.renvonix.client;

namespace com.renvonix.app
{
	public class SendFilePage : StandardPage, IDialogObserver, java.lang.Runnable
	{
		/// <summary>
		/// Receives progress reports for the transfer started in processOk and copies them into the
		/// owning page's fields.
		/// </summary>
		public class SendFileReceiverCallback : IPointOfContact.ISendFileReceiverCallback {
		private SendFilePage page;

            /// <summary>
            /// Accepts an update only while the page is requesting or transferring. The first
            /// accepted update moves REQUESTING to TRANSFERING, which run later uses to tell a
            /// decline from a remote cancel. In any other state, such as after a local cancel or a
            /// final result, nothing is stored and false goes back to the caller. The fields are
            /// set before onThreadNotification so the refresh reads the new values.
            /// </summary>
            public virtual bool onTransferUpdate(String currentFileName, long currentFileSize, long currentTransferedSize)
            {
                bool accepted;
                switch (page.state)
                {
                    case STATE_REQUESTING:
                    case STATE_TRANSFERING:
                        page.state = STATE_TRANSFERING;
                        page.currentFileName = currentFileName;
                        page.currentFileSize = currentFileSize;
                        page.currentTransferedSize = currentTransferedSize;
                        page.onThreadNotification();
                        accepted = true;
                        break;
                    default:
                        accepted = false;
                        break;
                }
                return accepted;
            }

            /// <summary>
            /// Keeps the owning page; the transfer handler in this class reads and writes that
            /// page's fields.
            /// </summary>
            public SendFileReceiverCallback(SendFilePage b)
            {
                page = b;
                if (b == null)
                {
                    ObjectImpl.getClass(b);
                }
            }

            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

		/// <summary>
		/// One row of the file list, holding the chosen java.io.File; the row text comes from the
		/// file name and the icon from its extension.
		/// </summary>
		private class FileItem : com.ms.wfc.ui.ListItem {
			public readonly java.io.File file;
			private SendFilePage page;

            public FileItem(SendFilePage b,java.io.File file)
            {
                page = b;
                if (b == null)
                {
                    ObjectImpl.getClass(b);
                }
                this.file = file;
                setText(File.getName(file.getName()));
                String extension = File.getExtension(file.getName());
                // The icon index is looked up in the page's systemImageList, so that list must
                // exist before any item is built; the SendFilePage constructor creates it before
                // initForm wires any handler.
                setImageIndex(b.systemImageList.getImageIndex(extension));
            }

            /// <summary>
            /// Two items are equal when their absolute paths match ignoring case, so C:\A.txt and
            /// c:\a.TXT count as one file; onAddFile relies on this to skip duplicates. The
            /// argument is cast straight to FileItem, so comparisons here are made only between
            /// list items.
            /// </summary>
            public override bool Equals(System.Object that)
            {
                SendFilePage.FileItem fileItem = (SendFilePage.FileItem)that;
                return StringImpl.equalsIgnoreCase(file.getAbsolutePath(), fileItem.file.getAbsolutePath());
            }

            public override String ToString()
            {
                return file.getName();
            }

		}

		/// <summary>
		/// Progress values held in state. PENDING is editing. PREPARING and REQUESTING are set in
		/// processOk, TRANSFERING by the receiver callback, and DECLINED, REMOTE_CANCELED,
		/// COMPLETED and REMOTE_ERROR by run. LOCAL_CANCELED is set by processCancel, and
		/// LOCAL_EXCEPTION by processOk or run after a thrown exception.
		/// </summary>
		private const int STATE_PENDING = 0;
        private const int STATE_PREPARING = 1;
        private const int STATE_REQUESTING = 2;
        private const int STATE_DECLINED = 3;
        private const int STATE_LOCAL_CANCELED = 4;
        private const int STATE_REMOTE_CANCELED = 5;
        private const int STATE_TRANSFERING = 6;
        private const int STATE_COMPLETED = 7;
        private const int STATE_REMOTE_ERROR = 8;
        private const int STATE_LOCAL_EXCEPTION = 9;
        private readonly Container components;
        private readonly FlatGroupBox reasonGroup;
        private readonly FlatRichEdit reasonEdit;
        private readonly FlatGroupBox filesGroup;
        private readonly FlatListView filesList;
        private readonly FlatButton addButton;
        private readonly FlatButton removeButton;
        private readonly FlatGroupBox statusGroup;
        private readonly FlatLabel statusLabel;
        /// <summary>
        /// Used by onThreadNotification to run updateControls, so the callback and the waiting
        /// thread do not set control properties themselves.
        /// </summary>
        private readonly UIThreadBroker threadBroker;
        private readonly BoundUser sender;
        private readonly BoundUser recipient;
        /// <summary>
        /// Built in processOk with one entry per listed file, in list order; if building a
        /// RemoteFile throws partway, the later entries stay null, which dispose allows for.
        /// </summary>
        private IPointOfContact.SendFileInfo[] sendFileInfos;
        private com.renvonix.ui.StandardDialog dialog;
        private String reason;
        private SystemImageList systemImageList;
        /// <summary>
        /// Written from the UI handlers, the receiver callback and run, and read by updateControls,
        /// hence volatile.
        /// </summary>
        private volatile int state;
        /// <summary>
        /// Progress values written by onTransferUpdate and read by updateControls in the
        /// TRANSFERING case.
        /// </summary>
        private volatile String currentFileName;
        private long currentFileSize;
        private long currentTransferedSize;
        /// <summary>
        /// Set by run when waitUntilComplete returns a string other than "Cancel" or "Complete";
        /// shown in the REMOTE_ERROR case.
        /// </summary>
        private volatile String remoteErrorMessage;
        private volatile java.lang.Throwable localException;
        /// <summary>
        /// Handle returned by sendFile; run waits on it and processCancel cancels through it. It
        /// stays null until sendFile returns.
        /// </summary>
        private volatile IPointOfContact.ISendFileSenderCallback senderCallback;

		/// <summary>
		/// Private, so pages are made only through execute. The system image list is created, with
		/// a localized fallback image, before initForm and initResources run, because initResources
		/// attaches it to the file list and each FileItem looks up its icon in it. The dialog field
		/// stays null here until initialize sets it.
		/// </summary>
		private SendFilePage(UIThreadBroker threadBroker,BoundUser recipient) {
            SendFilePage sendFilePage = this;
            components = new Container();
            reasonGroup = new FlatGroupBox();
            reasonEdit = new FlatRichEdit();
            filesGroup = new FlatGroupBox();
            filesList = new FlatListView();
            addButton = new FlatButton();
            removeButton = new FlatButton();
            statusGroup = new FlatGroupBox();
            statusLabel = new FlatLabel();
            state = STATE_PENDING;
            setLocalizationMode(2);
            sender = ClientContext.getSingleton().getUserContext().getUser();
            this.threadBroker = threadBroker;
            this.recipient = recipient;
            ImageList localizedImageList = LImageList.getLocalizedImageList("SECURITY_ICONS");
            int localizedInteger = LInteger.getLocalizedInteger("UNKNOWN_ICON");
            Image image = localizedImageList.getImage(localizedInteger);
            systemImageList = new SystemImageList(image);
            sendFilePage.initForm();
            sendFilePage.initResources();
            setLayout(0);
        }

		/// <summary>
		/// Builds the page with its own UIThreadBroker and wraps it in a StandardDialog, passing
		/// the page twice since it is also the IDialogObserver. It relabels OK as Send and shows
		/// the dialog. initialize must run before show so the closing handler and title are in
		/// place and updateControls can reach the dialog.
		/// </summary>
		public static void execute(StandardForm owner,BoundUser recipient) {
            SendFilePage sendFilePage = new SendFilePage(new UIThreadBroker(), recipient);
            StandardDialog standardDialog = new StandardDialog(null, sendFilePage, sendFilePage, 67);
            standardDialog.setOKButtonText(LString.getLocalizedString("RENVONIX_SEND"));
            standardDialog.setMinimizeBox(true);
            standardDialog.setShowInTaskbar(true);
            sendFilePage.initialize(standardDialog);
            standardDialog.show();
        }

		/// <summary>
		/// OK is enabled only before any send has started and while at least one file is listed;
		/// once processOk moves state off PENDING it stays disabled.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog) {
            int num;
            if (state != STATE_PENDING || filesList.getItemCount() <= 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }

		/// <summary>
		/// Marks the transfer as locally canceled before asking the remote side to stop, so later
		/// onTransferUpdate calls find a state outside REQUESTING or TRANSFERING and return false.
		/// senderCallback is still null if sendFile never returned, and any exception from cancel
		/// is swallowed. updateControls has no LOCAL_CANCELED case, so the status text stays as it
		/// was while the buttons are disabled.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog) {
            SendFilePage sendFilePage = this;
            state = STATE_LOCAL_CANCELED;
            sendFilePage.updateControls(null, null);
            try
            {
                if (senderCallback != null)
                {
                    senderCallback.cancel();
                }
            }
            catch (System.Exception)
            {
            }
        }

		/// <summary>
		/// Starts the send. PREPARING and then REQUESTING are each shown before the work that
		/// follows them. Any exception along the way ends in LOCAL_EXCEPTION, with the wrapped
		/// throwable kept for the status text. The previous cursor is restored in finally, and
		/// false is returned on every path, including success.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog) {
            SendFilePage sendFilePage = this;
            Cursor cursor = dialog.getCursor();
            dialog.setCursor(Cursor.WAIT);
            try
            {
                state = STATE_PREPARING;
                sendFilePage.updateControls(null, null);
                // The reason is read as RTF and passed to sendFile in that form.
                reason = reasonEdit.getRTF();
                // The array is sized from getItemCount and filled from getItems by index; nothing
                // between the two calls changes the list, so both describe the same items.
                sendFileInfos = new IPointOfContact.SendFileInfo[filesList.getItemCount()];
                Object[] items = filesList.getItems();
                for (int i = 0; i < items.Length; i++)
                {
                    FileItem fileItem = (FileItem)items[i];
                    RemoteFile remoteFile = new RemoteFile(fileItem.file, true, false);
                    sendFileInfos[i] = new IPointOfContact.SendFileInfo(fileItem.file.getName(), remoteFile);
                }
                // REQUESTING must be set before sendFile, because the callback passed to it
                // accepts updates only in REQUESTING or TRANSFERING.
                state = STATE_REQUESTING;
                sendFilePage.updateControls(null, null);
                PeerEndPoint userPeerEndPoint = ClientContext.getSingleton().getAdmin().getUserPeerEndPoint(recipient);
                IPointOfContact pointOfContact = (IPointOfContact)Orb.getSingleton().getPeerPointOfContact(userPeerEndPoint);
                senderCallback = pointOfContact.sendFile(sender, reason, sendFileInfos, new SendFileReceiverCallback(this) );
                ApplicationContext.getSingleton();
                // The page is handed off as a Runnable only after senderCallback is assigned,
                // since run calls waitUntilComplete on that field.
                ApplicationContext.assignThreadTo(this, "SendFilePage");
            }
            catch (System.Exception t)
            {
                state = STATE_LOCAL_EXCEPTION;
                localException = ThrowableWrapper.wrapThrowable(t);
            }
            finally
            {
                dialog.setCursor(cursor);
            }
            // Runs after the cursor is restored and shows either REQUESTING on success or the
            // error text on failure.
            sendFilePage.updateControls(null, null);
            return false;
        }

        /// <summary>
        /// Blocks on the sender callback until the transfer ends, then maps the result string to a
        /// final state. "Cancel" means declined if no progress update ever moved the state to
        /// TRANSFERING, and remote canceled otherwise. "Complete" means completed, and any other
        /// string is kept as the remote error message. The refresh goes through
        /// onThreadNotification rather than calling updateControls directly.
        /// </summary>
        public virtual void  run()
        {
            SendFilePage sendFilePage = this;
            try
            {
                String fulfillmentResult = senderCallback.waitUntilComplete();
                if (StringImpl.equals(fulfillmentResult, "Cancel"))
                {
                    if (state == STATE_REQUESTING)
                    {
                        state = STATE_DECLINED;
                    }
                    else
                    {
                        state = STATE_REMOTE_CANCELED;
                    }
                }
                else if (StringImpl.equals(fulfillmentResult, "Complete"))
                {
                    state = STATE_COMPLETED;
                }
                else
                {
                    state = STATE_REMOTE_ERROR;
                    remoteErrorMessage = fulfillmentResult;
                }
            }
            catch (System.Exception t)
            {
                state = STATE_LOCAL_EXCEPTION;
                localException = ThrowableWrapper.wrapThrowable(t);
            }
            sendFilePage.onThreadNotification();
        }

		/// <summary>
		/// After disposing the controls, deletes the file that each prepared entry's remoteFile
		/// returns from getFile. The null checks cover a page closed before processOk ran and an
		/// array whose filling loop stopped partway.
		/// </summary>
		public override void  dispose() {
            base.dispose();
            components.dispose();
            for (int i = 0; sendFileInfos != null && i < sendFileInfos.Length; i++)
            {
                if (sendFileInfos[i] != null)
                {
                    sendFileInfos[i].remoteFile.getFile().delete();
                }
            }
        }

		/// <summary>
		/// Inserts thousands separators, starting the first group after length % 3 digits. For
		/// 1234567 the length is 7, so leadingDigits is 1 and commas go before indices 1 and 4,
		/// giving 1,234,567. For 123456 leadingDigits is 0, commas fall at multiples of 3, and the
		/// i != 0 test stops a leading comma, giving 123,456.
		/// </summary>
		private String formatNumber(long number) {
            String digits = StringImpl.valueOf(number);
            StringBuffer stringBuffer = new StringBuffer();
            int leadingDigits = StringImpl.length(digits) % 3;
            int digitCount = StringImpl.length(digits);
            for (int i = 0; i < digitCount; i++)
            {
                if (i % 3 == leadingDigits && i != 0)
                {
                    stringBuffer.append(',');
                }
                stringBuffer.append(StringImpl.charAt(digits, i));
            }
            return stringBuffer.ToString();
        }

		/// <summary>
		/// Lays out three group boxes from top to bottom (reason, files, status), sets their texts
		/// from localized strings, and wires the event handlers.
		/// </summary>
		private void  initForm() {
            setAutoScaleBaseSize(new Point(5, 13));
            setClientSize(new Point(302, 288));
            reasonGroup.setControlID("reasonGroup");
            reasonGroup.setLocation(new Point(8, 0));
            reasonGroup.setSize(new Point(288, 80));
            reasonGroup.setTabIndex(0);
            reasonGroup.setTabStop(false);
            reasonGroup.setText(LString.getLocalizedString("RENVONIX_REASON_FOR_SENDING"));
            reasonEdit.setControlID("reasonEdit");
            reasonEdit.setLocation(new Point(8, 16));
            reasonEdit.setSize(new Point(272, 56));
            reasonEdit.setTabIndex(0);
            reasonEdit.setText("");
            reasonEdit.setMultiline(true);
            reasonEdit.setAcceptsReturn(true);
            // The reason edit is multiline and accepts returns, so the dialog's return handling is
            // turned off while it has focus and turned back on when focus leaves.
            reasonEdit.addOnGotFocus(new com.ms.wfc.core.EventHandler(this.onEditGotFocus));
            reasonEdit.addOnLostFocus(new com.ms.wfc.core.EventHandler(this.onEditLostFocus));
            reasonEdit.setScrollBars(2);
            filesGroup.setControlID("filesGroup");
            filesGroup.setLocation(new Point(8, 80));
            filesGroup.setSize(new Point(288, 104));
            filesGroup.setTabIndex(1);
            filesGroup.setTabStop(false);
            filesGroup.setText(LString.getLocalizedString("RENVONIX_FILES_TO_SEND"));
            filesList.setControlID("filesList");
            filesList.setLocation(new Point(8, 16));
            filesList.setSize(new Point(272, 56));
            filesList.setTabIndex(0);
            filesList.setAutoArrange(true);
            filesList.setMultiSelect(true);
            ColumnHeader columnHeader = new ColumnHeader();
            // A single column, 30 pixels narrower than the list, holds the file names.
            columnHeader.setWidth(filesList.getWidth() - 30);
            filesList.setColumns(new ColumnHeader[] { columnHeader });
            filesList.setView(1);
            filesList.setHeaderStyle(0);
            filesList.setScrollable(true);
            // The refresh is wired to mouse-up despite the handler's name, so the selection that
            // the Remove button depends on is read after the click.
            filesList.addOnMouseUp(new MouseEventHandler(this.onMouseDown));
            filesList.addOnKeyDown(new KeyEventHandler(this.onFilesListKeyDown));
            filesList.addOnKeyUp(new KeyEventHandler(this.onFilesListKeyUp));
            addButton.setControlID("addButton");
            addButton.setLocation(new Point(160, 75));
            addButton.setSize(new Point(56, 24));
            addButton.setTabIndex(1);
            addButton.setText(LString.getLocalizedString("RENVONIX_ADD_1"));
            addButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onAddFile));
            removeButton.setControlID("removeButton");
            removeButton.setLocation(new Point(224, 75));
            removeButton.setSize(new Point(56, 24));
            removeButton.setTabIndex(2);
            removeButton.setText(LString.getLocalizedString("RENVONIX_REMOVE"));
            removeButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onRemoveFile));
            statusGroup.setControlID("statusGroup");
            statusGroup.setLocation(new Point(8, 184));
            statusGroup.setSize(new Point(288, 95));
            statusGroup.setTabStop(false);
            statusGroup.setText(LString.getLocalizedString("RENVONIX_STATUS"));
            statusLabel.setControlID("statusLabel");
            statusLabel.setLocation(new Point(8, 16));
            statusLabel.setSize(new Point(272, 72));
            statusLabel.setTabStop(false);
            statusLabel.setText(LString.getLocalizedString("RENVONIX_PENDING"));
            setNewControls(new Control[] { statusGroup, filesGroup, reasonGroup });
            reasonGroup.setNewControls(new Control[] { reasonEdit });
            filesGroup.setNewControls(new Control[] { removeButton, addButton, filesList });
            statusGroup.setNewControls(new Control[] { statusLabel });
        }

		private void  initResources() {
            filesList.setSmallImageList(systemImageList);
        }

		/// <summary>
		/// Stores the dialog, which updateControls needs for its final-state cases. It then adds
		/// the closing check, puts the recipient's shortest name in the title, and shows the
		/// initial status.
		/// </summary>
		private void  initialize(StandardDialog dialog) {
            this.dialog = dialog;
            dialog.addOnClosing(new CancelEventHandler(this.onDialogClosing));
            dialog.setText(LString.getLocalizedString("RENVONIX_SEND_FILES_TO_0", recipient.toShortestString()));
            updateControls(null, null);
        }

		/// <summary>
		/// Adds files chosen in a multi-select open dialog that starts in the My Documents
		/// directory. Each name is checked again with exists and compared with every listed item
		/// through FileItem.Equals, so a path already listed in any letter case is skipped. New
		/// items are inserted at index 0, so the latest picks appear first. Status and OK are
		/// refreshed whatever the dialog returns.
		/// </summary>
		private void  onAddFile(System.Object sender,Event @event) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.setMultiselect(true);
            openFileDialog.setTitle(LString.getLocalizedString("RENVONIX_SELECT_FILES_TO"));
            openFileDialog.setCheckFileExists(true);
            openFileDialog.setCheckPathExists(true);
            String myDocumentsPath = ApplicationContext.getMyDocumentsDirectoryPath();
            openFileDialog.setInitialDir(myDocumentsPath);
            if (openFileDialog.showDialog() == 1)
            {
                String[] fileNames = openFileDialog.getFileNames();
                foreach (String fileName in fileNames)
                {
                    java.io.File file = new java.io.File(fileName);
                    if (file.exists())
                    {
                        SendFilePage.FileItem fileItem = new SendFilePage.FileItem(this, file);
                        bool alreadyListed = false;
                        for (int i = 0; !alreadyListed && i < filesList.getItemCount(); i++)
                        {
                            ListItem item = filesList.getItem(i);
                            if (item.Equals(fileItem))
                            {
                                alreadyListed = true;
                            }
                        }
                        if (!alreadyListed)
                        {
                            filesList.insertItem(0, fileItem);
                        }
                    }
                }
            }
            updateControls(null, null);
        }

		/// <summary>
		/// Closing needs confirmation only during REQUESTING or TRANSFERING; in every other state
		/// the close goes ahead untouched. An answer of 7 keeps the window open by canceling the
		/// event. Any other answer cancels the transfer through processCancel and lets the close
		/// continue.
		/// </summary>
		private void  onDialogClosing(System.Object sender,CancelEvent @event) {
            switch (state)
            {
                case STATE_REQUESTING:
                case STATE_TRANSFERING:
                {
                    int closeAnswer = MessageBox.show(LString.getLocalizedString("RENVONIX_CLOSING_THIS_WINDOW"), LString.getLocalizedString("RENVONIX_SEND_FILES"), 36);
                    if (closeAnswer != 7)
                    {
                        processCancel(dialog);
                    }
                    else
                    {
                        @event.cancel = true;
                    }
                    break;
                }
            }
        }

		private void  onEditGotFocus(System.Object sender,Event @event) {
            if (dialog != null)
            {
                dialog.setHandleReturn(false);
            }
        }

		private void  onEditLostFocus(System.Object sender,Event @event) {
            if (dialog != null)
            {
                dialog.setHandleReturn(true);
            }
        }

		/// <summary>
		/// Key code 46 removes the selected files, but only when the Remove button is enabled, so
		/// it follows the same rule as the button: pending state and a non-empty selection.
		/// </summary>
		private void  onFilesListKeyDown(System.Object sender,KeyEvent @event) {
            SendFilePage sendFilePage = this;
            int keyCode = @event.getKeyCode();
            if (keyCode != 46)
            {
                return;
            }
            if (removeButton.getEnabled())
            {
                sendFilePage.onRemoveFile(null, null);
            }
        }

		/// <summary>
		/// Releasing key code 38 or 40 refreshes the controls; other keys leave them as they are.
		/// </summary>
		private void  onFilesListKeyUp(System.Object sender,KeyEvent @event) {
            SendFilePage sendFilePage = this;
            int keyCode = @event.getKeyCode();
            int num = keyCode;
            switch (num)
            {
                case 38:
                case 40:
                    sendFilePage.updateControls(null, null);
                    break;
            }
        }

		private void  onMouseDown(System.Object source,MouseEvent @event) {
            updateControls(null, null);
        }

		/// <summary>
		/// Removes every selected item, looping over the array fetched before removal begins so
		/// that removing items does not change what is looped over.
		/// </summary>
		private void  onRemoveFile(System.Object sender,Event @event) {
            SendFilePage sendFilePage = this;
            Object[] selectedItems = filesList.getSelectedItems();
            for (int i = 0; i < selectedItems.Length; i++)
            {
                filesList.removeItem((ListItem)selectedItems[i]);
            }
            sendFilePage.updateControls(null, null);
        }

		/// <summary>
		/// Called from the receiver callback and from run. It hands an UpdateControlsFunction to
		/// threadBroker, which calls updateControls, instead of calling it directly.
		/// </summary>
		private void  onThreadNotification() {
            threadBroker.execute(null, new UpdateControlsFunction(this), null, null);
        }

		/// <summary>
		/// Recomputes the controls from state. Add is enabled only while pending, and Remove only
		/// while pending with a selection. Each final state switches Cancel to Close and flashes
		/// the window. LOCAL_CANCELED has no case, so the label keeps its previous text. Only the
		/// final checkOk is guarded against a null dialog, which covers calls made in the pending
		/// state before initialize.
		/// </summary>
		private void  updateControls(System.Object sender,Event @event) {
            SendFilePage sendFilePage = this;
            addButton.setEnabled(state == STATE_PENDING);
            removeButton.setEnabled(state == STATE_PENDING && filesList.getSelectedItems().Length > 0);
            switch (state)
            {
                case STATE_PENDING:
                    if (filesList.getItemCount() == 0)
                    {
                        statusLabel.setText(LString.getLocalizedString("RENVONIX_NO_FILES_SELECTED"));
                    }
                    else
                    {
                        statusLabel.setText(LString.getLocalizedString("RENVONIX_PENDING_SEND"));
                    }
                    break;
                case STATE_PREPARING:
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_PREPARING_FOR_FILE"));
                    break;
                case STATE_REQUESTING:
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_WAITING_FOR_ACCEPTANCE"));
                    break;
                case STATE_DECLINED:
                    dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE"));
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_HAS_DECLINED_THE", recipient.toShortestString()));
                    dialog.flashWindowUntilActivated();
                    break;
                case STATE_REMOTE_CANCELED:
                    dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE"));
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_HAS_CANCELED_THE", recipient.toShortestString()));
                    dialog.flashWindowUntilActivated();
                    break;
                case STATE_TRANSFERING:
                    // Passes the file name, the transferred size and the total size, each size
                    // through formatNumber, so 1234567 is shown as 1,234,567.
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_SENDING_FILE_MESSAGE", currentFileName, sendFilePage.formatNumber(currentTransferedSize), sendFilePage.formatNumber(currentFileSize)));
                    break;
                case STATE_COMPLETED:
                    dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE"));
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_HAS_COMPLETED_THE_0", recipient.toShortestString()));
                    dialog.flashWindowUntilActivated();
                    break;
                case STATE_REMOTE_ERROR:
                    dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE"));
                    statusLabel.setText(LString.getLocalizedString("RENVONIX_THE_FILE_TRANSFER_2_SIDE", recipient.toShortestString(), remoteErrorMessage));
                    dialog.flashWindowUntilActivated();
                    break;
                case STATE_LOCAL_EXCEPTION:
                { 
                    dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_CLOSE"));
                    String errorMessage;
                    // NetException and OrbException get a message that adds the exception text and
                    // a note that the recipient may be offline; any other exception is shown
                    // through a single localized message that carries its text.
                    if (!(localException is NetException) && !(localException is OrbException))
                    {
                        errorMessage = LString.getLocalizedString("RENVONIX_THE_FILE_TRANSFER_1", localException.getMessage());
                    }
                    else
                    {
                        errorMessage = new StringBuffer().append(LString.getLocalizedString("RENVONIX_THE_FILE_TRANSFER")).append(localException.getMessage()).append("), the recipient may have gone offline.").ToString();
                    }
                    statusLabel.setText(errorMessage);
                    dialog.flashWindowUntilActivated();
                    break;
                }
            }
            if (dialog != null)
            {
                dialog.checkOk();
            }
        }

        /// <summary>
        /// Adapter that lets threadBroker call updateControls; both arguments are ignored and null
        /// is returned.
        /// </summary>
        public class UpdateControlsFunction : com.fenvovio.jgl.BinaryFunction
        {
            private SendFilePage page;
            public virtual object execute(object dummy1,object dummy2)
            {                
                page.updateControls(null, null);
                return null;
            }

            public UpdateControlsFunction(SendFilePage b)
            {
                page = b;
                if (b == null)
                {
                    ObjectImpl.getClass(b);
                }
            }

            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }


	}
}
