/*
 * Shows another user's offer to send files and, if it is accepted, receives them in the
 * background. The static execute builds the page and its dialog, and the constructor hands a
 * SendFileSenderCallback back through senderCallbackOut so the sending side can cancel or block
 * until the outcome is known. Accepting asks for a save path for each file, sets the state to
 * transferring and starts run on its own thread. That thread fetches each remote file into a
 * temporary file and copies it to its chosen path. The volatile state is shared by the dialog
 * handlers, the transfer thread and remote callbacks, and each change reaches the controls by
 * passing updateControls to the thread broker through onThreadNotification.
 */
using System;
using System.Globalization;
using System.Text;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.net;
using com.renvonix.admin;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using File = java.io.File;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.app
{
  /**
   * @exclude
   */
  public class ReceiveFilePage : StandardPage,
    IDialogObserver, java.lang.Runnable, IOrbEventSubscriber {

    /// <summary>
    /// Transitions: pending becomes transferring in processOk. Pending or transferring becomes
    /// local-canceled through processCancel, remote-canceled through the sender's cancel, or
    /// local-exception on a dropped connection or an error in run. Run sets completed after its
    /// last file.
    /// </summary>
    private const int
      STATE_PENDING = 0,
      STATE_LOCAL_CANCELED = 1,
      STATE_REMOTE_CANCELED = 2,
      STATE_TRANSFERING = 3,
      STATE_COMPLETED = 4,
      STATE_LOCAL_EXCEPTION = 5;

    private readonly Container components = new Container();
    private readonly FlatGroupBox reasonGroup = new FlatGroupBox();
    private readonly FlatRichEdit reasonEdit = new FlatRichEdit();
    private readonly FlatGroupBox filesGroup = new FlatGroupBox();
    private readonly FlatListView filesList = new FlatListView();
    private readonly FlatGroupBox statusGroup = new FlatGroupBox();
    private readonly FlatLabel statusLabel = new FlatLabel();
    private readonly FlatLabel attentionLabel = new FlatLabel();

    /// <summary>
    /// Given to the sending side. Its cancel and waitUntilComplete act on the page's shared state,
    /// while noteComplete is called by the page to release a waiter.
    /// </summary>
    public class SendFileSenderCallback : IPointOfContact.ISendFileSenderCallback {

      private readonly EventNotifier completeNotifier;
      private readonly int eventMarker;
      private ReceiveFilePage page;

      public SendFileSenderCallback (ReceiveFilePage page) {
        this.page = page;
        completeNotifier = new EventNotifier ();
        // The marker is taken at construction, so a later signalEvent wakes a waiter even if it
        // arrives before waitUntilComplete is called.
        eventMarker = completeNotifier.getEventMarker ();
      }

      public virtual void cancel () {
        // Only a pending or running receive can be canceled remotely; a finished, failed or
        // locally canceled one keeps its state.
        switch (page.state) {
        case STATE_PENDING:
        case STATE_TRANSFERING:
          page.state = STATE_REMOTE_CANCELED;
          page.onThreadNotification ();
          break;
        }
      }

      /// <summary>
      /// Blocks until processCancel or the end of run signals, then reports the outcome. A local
      /// cancel gives "Cancel", a local error gives its message, and any other state, remote cancel
      /// included, gives "Complete".
      /// </summary>
      public virtual string waitUntilComplete () {
        completeNotifier.waitForEvent (eventMarker);
        switch (page.state) {
        case STATE_LOCAL_CANCELED: return "Cancel";
        case STATE_LOCAL_EXCEPTION: return page.localException.getMessage ();
        default: return "Complete";
        }
      }

      public virtual void noteComplete () {
        completeNotifier.signalEvent ();
      }
    }

    private readonly UIThreadBroker threadBroker;
    private readonly BoundUser sender;
    private readonly string reason;
    private readonly IPointOfContact.SendFileInfo [] sendFileInfos;
    private readonly IPointOfContact.ISendFileReceiverCallback receiverCallback;
    private readonly SendFileSenderCallback senderCallback;

    private StandardDialog dialog;
    private SystemImageList systemImageList;
    private string [] destinations;
    /// <summary>
    /// Volatile because it is written by the dialog handlers, the transfer thread, Orb events and
    /// the sender callback.
    /// </summary>
    private volatile int state = STATE_PENDING;
    private volatile string currentFileName;
    private volatile bool isTransfering;
    /// <summary>
    /// Written by TransferCallback on the transfer thread and read by updateControls to show
    /// progress.
    /// </summary>
    private long currentFileSize, currentTransferedSize;
    private volatile java.lang.Throwable localException;

    private ReceiveFilePage (UIThreadBroker threadBroker, BoundUser sender,
        string reason, IPointOfContact.SendFileInfo [] sendFileInfos,
        IPointOfContact.ISendFileReceiverCallback receiverCallback,
        IPointOfContact.ISendFileSenderCallback [] senderCallbackOut) {
      // Created before anything else so it can be returned through senderCallbackOut[0] to the
      // caller of execute.
      senderCallback = new SendFileSenderCallback (this);
      setLocalizationMode (2);

      this.threadBroker = threadBroker;
      this.sender = sender;
      this.reason = reason;
      this.sendFileInfos = sendFileInfos;
      this.receiverCallback = receiverCallback;
      senderCallbackOut [0] = senderCallback;

      ImageList imageList = LImageList.getLocalizedImageList ("SECURITY_ICONS");
      int imageIndex = LInteger.getLocalizedInteger ("UNKNOWN_ICON");
      Image image = imageList.getImage (imageIndex);
      systemImageList = new SystemImageList (image);

      // initResources relies on systemImageList, which is built just above.
      initForm ();
      initResources ();

      // Subscribes to Orb events from the peer that owns receiverCallback, so onOrbEvent hears
      // about a lost connection to the sender.
      Orb orb = Orb.getSingleton ();
      orb.subscribeToEvents (this, 2,
        orb.getPeerEndPointOfObject (receiverCallback));

      setLayout (0);
    }

    /// <summary>
    /// Entry point. The page must be built before the dialog, and initialize must run before show,
    /// because initialize stores the dialog that updateControls later uses.
    /// </summary>
    public static void execute (StandardForm owner, BoundUser sender,
        string reason, IPointOfContact.SendFileInfo [] sendFileInfos,
        IPointOfContact.ISendFileReceiverCallback receiverCallback,
        IPointOfContact.ISendFileSenderCallback [] senderCallbackOut) {

      ReceiveFilePage page = new ReceiveFilePage (new UIThreadBroker (),
        sender, reason, sendFileInfos, receiverCallback, senderCallbackOut);

      StandardDialog dialog = new StandardDialog (owner, page, page, 67);
      dialog.setOKButtonText (LString.getLocalizedString ("RENVONIX_ACCEPT"));
      dialog.setCancelButtonText (LString.getLocalizedString ("RENVONIX_DECLINE"));
      dialog.setMinimizeBox (true);
      dialog.setShowInTaskbar (true);

      page.initialize (dialog);
      dialog.show ();
    }

    /// <summary>
    /// Accepting is only possible before the transfer starts; updateControls ends with checkOk so
    /// the button follows state changes.
    /// </summary>
    public virtual bool canEnableOk (StandardDialog dialog) {
      return state == STATE_PENDING;
    }

    /// <summary>
    /// Besides the dialog's cancel button, onDialogClosing also calls this when a close is
    /// confirmed. Calling noteComplete releases a sender blocked in waitUntilComplete with
    /// "Cancel".
    /// </summary>
    public virtual void processCancel (StandardDialog dialog) {
      state = STATE_LOCAL_CANCELED;
      updateControls (null, null);
      senderCallback.noteComplete ();
    }

    /// <summary>
    /// Returns false on every path; the result of the transfer is shown later through state and
    /// updateControls, not through this value. If any save dialog is canceled, state stays pending
    /// and accepting again starts the prompts over with a fresh destinations array.
    /// </summary>
    public virtual bool processOk (StandardDialog dialog) {
      // We accept!
      destinations = new string [sendFileInfos.Length];

      string initialDir = ApplicationContext.getMyDocumentsDirectoryPath ();

      // Ask where to store the files.
      for (int i = 0; i < sendFileInfos.Length; i++) {
        string name = new File (sendFileInfos [i].fileName).getName ();

        SaveFileDialog dialog1 = new SaveFileDialog ();
        dialog1.setCreatePrompt (false);
        dialog1.setFileName (name);
        dialog1.setInitialDir (initialDir);
        dialog1.setOverwritePrompt (true);
        dialog1.setValidateNames (true);
        if (dialog1.showDialog () == DialogResult.CANCEL)
          return false;

        string destination = dialog1.getFileName ();
        File file = new File (destination);

        destinations [i] = file.getAbsolutePath ();
        // Each following save dialog opens in the folder chosen for the previous file, starting
        // from My Documents.
        initialDir = file.getParent ();
      }

      // State is set before the thread starts, because run's error handling and TransferCallback
      // both test for transferring.
      state = STATE_TRANSFERING;
      updateControls (null, null);

      dialog.setCancelButtonText (LString.getLocalizedString ("RENVONIX_CANCEL"));
      ApplicationContext.getSingleton ();
      // The page is the Runnable, so this starts run on a separate thread named after the page.
      ApplicationContext.assignThreadTo (this, "ReceiveFilePage");
      return false;
    }

    public virtual void onOrbEvent (OrbEvent @event) {
      switch (@event.type) {
      // A dropped connection ends a pending or transferring receive as a local error.
      case 2:
        if (state == STATE_PENDING || state == STATE_TRANSFERING) {
          localException = new ConnectionClosedException ("RENVONIX_THE_CONNECTION_HAS", true);
          state = STATE_LOCAL_EXCEPTION;
          onThreadNotification ();
        }
        break;
      }
    }

    /// <summary>
    /// For each file, isTransfering is true while bytes arrive and false while the file is copied
    /// to its destination, so the status switches between progress and storing text. The temporary
    /// file is deleted once the copy is done.
    /// </summary>
    public virtual void run () {
      try {
        IRemoteFileCallback fileCallback = new TransferCallback (this);

        for (int i = 0; i < sendFileInfos.Length; i++) {
          IPointOfContact.SendFileInfo sendFileInfo = sendFileInfos [i];
          currentFileName = new File (sendFileInfo.fileName).getName ();
          RemoteFile file = sendFileInfo.remoteFile;
          isTransfering = true;
          onThreadNotification ();
          File tempFile = file.getFile (fileCallback);
          isTransfering = false;
          onThreadNotification ();
          com.ms.wfc.io.File.copyOver (tempFile.getAbsolutePath (), destinations [i]);
          tempFile.delete ();
        }

        state = STATE_COMPLETED;
      }
      catch (Exception ex) {
        java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable (ex);
        if (state == STATE_TRANSFERING) {
          localException = throwable;
          state = STATE_LOCAL_EXCEPTION;
        }
      }
      // Runs on success and on failure, so the final state is always shown and the sender's
      // waitUntilComplete is always released at the end of run.
      onThreadNotification ();
      senderCallback.noteComplete ();
    }

    public override void dispose () {
      base.dispose ();
      components.dispose ();
      Orb.getSingleton ().unsubscribeToEvents (this, null);
    }

    /// <summary>
    /// Groups digits with the user's thousand separator. For 1234567 the length is 7, so first is 1
    /// and separators go before indexes 1 and 4, giving 1,234,567 with a comma separator; for
    /// 123456 first is 0 and index 0 is skipped, giving 123,456.
    /// </summary>
    private string formatNumber (long number) {
      string digits = number.ToString (CultureInfo.InvariantCulture);
      StringBuilder result = new StringBuilder ();
      int first = digits.Length % 3;

      for (int i = 0, end = digits.Length; i < end; i++) {
        if (i % 3 == first && i != 0)
          result.Append (com.ms.wfc.app.Locale.getUserDefaultLocale ().getThousandSeparator ());
        result.Append (digits [i]);
      }
      return result.ToString ();
    }

    private void initForm () {
      setAutoScaleBaseSize(new Point(5, 13));
      setClientSize(new Point(302, 295));

      attentionLabel.setControlID ("attentionLabel");
      attentionLabel.setLocation(new Point(16, 8));
      attentionLabel.setSize(new Point(280, 32));
      attentionLabel.setTabStop(false);
      attentionLabel.setText("");

      reasonGroup.setControlID ("reasonGroup");
      reasonGroup.setLocation(new Point(8, 40));
      reasonGroup.setSize(new Point(288, 80));
      reasonGroup.setTabIndex(0);
      reasonGroup.setTabStop(false);
      reasonGroup.setText(LString.getLocalizedString("RENVONIX_REASON_FOR_SENDING"));

      reasonEdit.setControlID ("reasonEdit");
      reasonEdit.setLocation(new Point(8, 16));
      reasonEdit.setSize(new Point(272, 56));
      reasonEdit.setTabStop(false);
      reasonEdit.setText("");
      reasonEdit.setMultiline(true);
      reasonEdit.setReadOnly(true);
      reasonEdit.setScrollBars(ScrollBars.VERTICAL);

      filesGroup.setControlID ("filesGroup");
      filesGroup.setLocation(new Point(8, 120));
      filesGroup.setSize(new Point(288, 80));
      filesGroup.setTabIndex(1);
      filesGroup.setTabStop(false);
      filesGroup.setText(LString.getLocalizedString("RENVONIX_FILES_TO_RECEIVE"));

      filesList.setControlID ("filesList");
      filesList.setLocation(new Point(8, 16));
      filesList.setSize(new Point(272, 56));
      filesList.setTabIndex(0);
      filesList.setAutoArrange(true);

      ColumnHeader columnHeader = new ColumnHeader ();
      columnHeader.setWidth (filesList.getWidth () - 30);

      filesList.setColumns (new ColumnHeader [] { columnHeader });
      filesList.setView (1);
      filesList.setHeaderStyle (0);
      filesList.setScrollable (true);
      filesList.setMultiSelect (false);

      statusGroup.setControlID ("statusGroup");
      statusGroup.setLocation(new Point(8, 200));
      statusGroup.setSize(new Point(288, 95));
      statusGroup.setTabStop(false);
      statusGroup.setText(LString.getLocalizedString("RENVONIX_STATUS"));

      statusLabel.setControlID ("statusLabel");
      statusLabel.setLocation(new Point(8, 16));
      statusLabel.setSize(new Point(272, 70));
      statusLabel.setTabStop(false);
      statusLabel.setText(LString.getLocalizedString("RENVONIX_PENDING"));

      // Each group box owns its inner control, and only the label and the groups are direct
      // children of the page.
      setNewControls(new Control[] {attentionLabel, statusGroup, filesGroup, reasonGroup});
      reasonGroup.setNewControls(new Control[] {reasonEdit});
      filesGroup.setNewControls(new Control[] {filesList});
      statusGroup.setNewControls(new Control[] {statusLabel});
    }

    private void initResources () {
      filesList.setSmallImageList (systemImageList);
    }

    private void initialize (StandardDialog dialog) {
      this.dialog = dialog;
      dialog.addOnClosing (new CancelEventHandler (this, "onDialogClosing"));
      dialog.setText (LString.getLocalizedString ("RENVONIX_RECEIVE_FILES_FROM_0",
        sender.toShortestString ()));
      attentionLabel.setText (LString.getLocalizedString ("RENVONIX_USER_1",
        sender.toShortestString ()));

      // A reason beginning with an RTF header is shown as rich text; anything else is shown as
      // plain text.
      if (reason.StartsWith ("{\\rtf", StringComparison.Ordinal))
        reasonEdit.setRTF (reason);
      else
        reasonEdit.setText (reason);

      for (int i = 0; i < sendFileInfos.Length; i++)
        filesList.addItem (new FileItem (this, new File (sendFileInfos [i].fileName)));

      updateControls (null, null);
    }

    private void onDialogClosing (object sender, CancelEvent @event) {
      // Closing during a pending or running receive asks for confirmation. Answering no keeps the
      // window open, yes treats it as a local cancel, and any other state closes without asking.
      switch (state) {
      case STATE_PENDING:
      case STATE_TRANSFERING:
        if (MessageBox.show (
          LString.getLocalizedString ("RENVONIX_CLOSING_THIS_WINDOW"),
          LString.getLocalizedString ("RENVONIX_RECEIVE_FILES"),
          MessageBox.YESNO | MessageBox.ICONQUESTION) == DialogResult.NO)
          @event.cancel = true;
        else
          processCancel (dialog);
        break;
      }
    }

    /// <summary>
    /// Called from the transfer thread, Orb events and the sender callback, so control updates go
    /// through the thread broker rather than touching controls directly.
    /// </summary>
    private void onThreadNotification () {
      threadBroker.execute (null, new UpdateFunction (this), null, null);
    }

    public class TransferCallback : IRemoteFileCallback {
      private ReceiveFilePage page;

      public TransferCallback (ReceiveFilePage page) {
        this.page = page;
      }

      public virtual void onBeginTransfer (long fileSize) {
      }

      public virtual void onEndTransfer () {
      }

      /// <summary>
      /// Stores the progress for the status text and forwards it to the receiving callback. The
      /// result is true only while that callback agrees and this page is still transferring, so a
      /// cancel on either side turns it false at the next segment.
      /// </summary>
      public virtual bool onSegmentTransfered (long bytesJustTransfered,
          long currentTransferedSize, long currentFileSize) {
        page.currentFileSize = currentFileSize;
        page.currentTransferedSize = currentTransferedSize;
        page.onThreadNotification ();
        return
          page.receiverCallback.onTransferUpdate (page.currentFileName,
            currentFileSize, currentTransferedSize) &&
          page.state == STATE_TRANSFERING;
      }
    }

    public class UpdateFunction : BinaryFunction {
      private ReceiveFilePage page;

      public UpdateFunction (ReceiveFilePage page) {
        this.page = page;
      }

      public virtual object execute (object dummy1, object dummy2) {
        page.updateControls (null, null);
        return null;
      }
    }

    private class FileItem : ListItem {
      public readonly File file;

      public FileItem (ReceiveFilePage page, File file) {
        this.file = file;
        // The list shows only the file name, and the extension picks the icon from the system
        // image list.
        setText (com.ms.wfc.io.File.getName (file.getName ()));
        string extension = com.ms.wfc.io.File.getExtension (file.getName ());
        setImageIndex (page.systemImageList.getImageIndex (extension));
      }

      /// <summary>
      /// Two items are equal when their absolute paths match ignoring case.
      /// </summary>
      public override bool Equals (object that) {
        FileItem item = (FileItem) that;
        return file.getAbsolutePath ().Equals (
          item.file.getAbsolutePath (), StringComparison.OrdinalIgnoreCase);
      }

      public override string ToString () {
        return (file.getName ());
      }
    }

    private void updateControls (object sender, Event @event) {
      // Finished states (remote cancel, complete, local error) turn the cancel button into Close
      // and flash the window. A local cancel has no case here.
      switch (state) {
      case STATE_PENDING:
        statusLabel.setText (
          LString.getLocalizedString ("RENVONIX_PENDING_ACCEPTANCE"));
        break;
      case STATE_REMOTE_CANCELED:
        dialog.setCancelButtonText (LString.getLocalizedString ("RENVONIX_CLOSE"));
        statusLabel.setText (LString.getLocalizedString (
          "RENVONIX_HAS_CANCELED_THE", this.sender.toShortestString ()));
        dialog.flashWindowUntilActivated ();
        break;
      case STATE_TRANSFERING:
        string label = isTransfering
          ? LString.getLocalizedString ("RENVONIX_RECEIVING_FILE_0",
              currentFileName, formatNumber (currentTransferedSize),
              formatNumber (currentFileSize))
          : LString.getLocalizedString ("RENVONIX_STORING_FILE_0",
              currentFileName);
        statusLabel.setText (label);
        break;
      case STATE_COMPLETED:
        dialog.setCancelButtonText (LString.getLocalizedString ("RENVONIX_CLOSE"));
        statusLabel.setText (LString.getLocalizedString (
          "RENVONIX_FILE_TRANSFER_COMPLETE"));
        dialog.flashWindowUntilActivated ();
        break;
      case STATE_LOCAL_EXCEPTION:
        dialog.setCancelButtonText (LString.getLocalizedString ("RENVONIX_CLOSE"));
        // Network and Orb errors use a different status message from other errors, and both
        // include the exception's message.
        string errorLabel = localException is NetException ||
            localException is OrbException
          ? LString.getLocalizedString ("RENVONIX_THE_FILE_TRANSFER",
              localException.getMessage ())
          : LString.getLocalizedString ("RENVONIX_THE_FILE_TRANSFER_1_0",
              localException.getMessage ());
        statusLabel.setText (errorLabel);
        dialog.flashWindowUntilActivated ();
        break;
      }
      if (dialog != null)
        dialog.checkOk ();
    }
  }
}
