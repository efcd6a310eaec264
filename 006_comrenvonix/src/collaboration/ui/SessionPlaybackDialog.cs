/*
 * Shows a small owner-positioned window that steps through or auto-plays the updates held by an
 * EventPlayer and logs each replayed event as a coloured list row. The constructor builds the
 * controls and reads the player's total and next-update counts, and onCreateHandle attaches to the
 * owner and the player and loads the events already recorded. Step, the timer and the close button
 * all drive player.executeNextUpdate() or stop it, and each calls updateDialog afterwards so the
 * title and button states follow nextEventIndex, eventCount and the timer. EventListItem draws
 * each row using a label-column width cached on the dialog and the dialog's two alternating
 * brushes.
 */
using java.io;
using java.lang;
using com.renvonix.executive.locale;
using com.renvonix.net.collaboration;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.collaboration.ui
{
  public class SessionPlaybackDialog : Form, IExtendedObserver, INonLocalizable
  {
    private readonly Form owner;
    private readonly EventPlayer player;
    private readonly Timer timer;
    /// <summary>
    /// Read once from the player in the constructor and never refreshed, so it is the total that
    /// nextEventIndex is compared against.
    /// </summary>
    private int eventCount;
    /// <summary>
    /// Index of the next update to run, taken from the value executeNextUpdate returns; playback is
    /// complete when it reaches eventCount.
    /// </summary>
    private int nextEventIndex;
    /// <summary>
    /// Playback delay taken from the edit box; onPlayButton multiplies it by 100, and 0 or a
    /// negative value disables Play.
    /// </summary>
    private int interval;
    private EventHandler ownerResizedEventHandler;
    /// <summary>
    /// Width of the label column, shared by every EventListItem; 0 means it has not been measured
    /// yet.
    /// </summary>
    private int updateIndexWidth;
    /// <summary>
    /// Alternating row backgrounds, indexed by updateIndex % 2 in EventListItem.drawItem.
    /// </summary>
    private Brush[] brushes;
    /// <summary>
    /// The layout code in initForm uses the same numbers as literals, so keep the two in step when
    /// changing either.
    /// </summary>
    private const int MARGIN = 4;
    private const int BUTTON_WIDTH = 56;
    private const int BUTTON_HEIGHT = 24;
    private const int EDIT_WIDTH = 24;
    private const int LABEL_WIDTH = 164;
    private const int MIN_CLIENT_WIDTH = 388;
    private const int MIN_CLIENT_HEIGHT = 64;
    public com.ms.wfc.core.Container components;
    public FlatButton stepButton;
    public FlatButton playButton;
    public FlatButton closeButton;
    public Label intervalLabel;
    public FlatEdit intervalEdit;
    public UserListViewer logList;

    public SessionPlaybackDialog(Form owner, EventPlayer player)
    {
      this.timer = new Timer();
      this.interval = 10;
      this.brushes = new Brush[2]
      {
        new Brush(new Color(185, 255, 225)),
        new Brush(new Color(240, 255, 240))
      };
      this.components = new com.ms.wfc.core.Container();
      this.stepButton = new FlatButton();
      this.playButton = new FlatButton();
      this.closeButton = new FlatButton();
      this.intervalLabel = new Label();
      this.intervalEdit = new FlatEdit();
      // The EventListItem built with only the dialog has no colour, index or message; it is passed
      // to the viewer along with the value 1000.
      this.logList = new UserListViewer(false, 1000, new SessionPlaybackDialog.EventListItem(this));
      this.owner = owner;
      this.player = player;
      this.initForm();
      this.intervalEdit.setText(StringImpl.valueOf(this.interval));
      // The counts must be read before updateDialog runs, because it enables the buttons from
      // them.
      this.eventCount = player.getUpdateCount();
      this.nextEventIndex = player.getNextUpdateIndex();
      this.timer.addOnTimer(new EventHandler(this, "onTimer"));
      this.updateDialog();
    }

    /// <summary>
    /// Adds one log row for each EventPlayer.ReplayEvent and ignores every other argument;
    /// onCreateHandle also calls it with a null observable to replay past events.
    /// </summary>
    public virtual void update(ExtendedObservable observable, object argument)
    {
      if (!(argument is EventPlayer.ReplayEvent))
        return;
      EventPlayer.ReplayEvent replayEvent = (EventPlayer.ReplayEvent) argument;
      Color color = Color.BLACK;
      // Type 1 is drawn blue and type 2 red; 0 and any unknown type stay black.
      switch (replayEvent.type)
      {
        case 0:
          color = Color.BLACK;
          break;
        case 1:
          color = Color.BLUE;
          break;
        case 2:
          color = Color.RED;
          break;
      }
      this.logList.addItem(new SessionPlaybackDialog.EventListItem(this, color, replayEvent.updateIndex, replayEvent.message));
    }

    /// <summary>
    /// Accepts every notification; the type filtering happens in update.
    /// </summary>
    public virtual bool wantUpdate(ExtendedObservable observable, object argument)
    {
      int num = 1;
      return num != 0;
    }

    /// <summary>
    /// Stops the timer and detaches from the player so the player no longer calls update on a
    /// disposed dialog.
    /// </summary>
    public override void dispose()
    {
      base.dispose();
      this.components.dispose();
      this.timer.dispose();
      this.player.deleteObserver(this);
    }

    /// <summary>
    /// Owner hookup, placement and player registration wait for the window handle, so the log and
    /// position are set up only once the window exists.
    /// </summary>
    public override void onCreateHandle(Event e)
    {
      base.onCreateHandle(e);
      this.setOwner(this.owner);
      this.ownerResizedEventHandler = new EventHandler(this, "onOwnerResized");
      this.owner.addOnResize(this.ownerResizedEventHandler);
      // Called directly once so the dialog is placed before the owner's first resize.
      this.onOwnerResized(null, null);
      this.player.addObserver(this);
      // Events that were already replayed before the dialog opened are fed through update so the
      // log shows the full history.
      java.util.Enumeration enumerator = this.player.getReplayEvents().elements();
      while (enumerator.hasMoreElements())
        this.update(null, enumerator.nextElement());
    }

    /// <summary>
    /// Detaches from the owner's resize event, which was attached in onCreateHandle.
    /// </summary>
    public override void onDestroyHandle(Event e)
    {
      if (this.ownerResizedEventHandler != null)
        this.owner.removeOnResize(this.ownerResizedEventHandler);
      base.onDestroyHandle(e);
    }

    public override void onResize(Event e)
    {
      base.onResize(e);
      // Resize events can arrive before the constructor has assigned logList, so layout is skipped
      // until then.
      if (this.logList == null)
        return;
      Point size = this.getClientSize();
      // A size below the minimum is enlarged instead of laid out, and the resulting resize does
      // the layout; for example, 300x100 becomes 388x100.
      if (size.x < MIN_CLIENT_WIDTH || size.y < MIN_CLIENT_HEIGHT)
      {
        this.setClientSize(Math.max(size.x, MIN_CLIENT_WIDTH), Math.max(size.y, MIN_CLIENT_HEIGHT));
      }
      else
      {
        // 60 is the 4-pixel margin plus the 56-pixel button, which keeps Close right-aligned; the
        // log loses 8 in width and 32 in height (28 for the button row plus a 4-pixel margin).
        this.closeButton.setLocation(new Point(size.x - 60, 4));
        this.logList.setSize(new Point(size.x - 8, size.y - 32));
      }
    }

    private void onCloseButton(object source, Event e)
    {
      // Asks for confirmation only while updates remain, and anything but YES keeps the dialog
      // open.
      if (this.nextEventIndex < this.eventCount && MessageBox.show(LString.getLocalizedString("DLG_SessionPlaybackDialog_1"), LString.getLocalizedString("DLG_SessionPlaybackDialog_2"), MessageBox.YESNO | MessageBox.ICONQUESTION) != DialogResult.YES)
        return;
      this.timer.setEnabled(false);
      this.close();
    }

    /// <summary>
    /// Places the dialog so its bottom-right sits 20 pixels left of and 60 above the point made
    /// from the owner's size mapped to screen coordinates; for example, (900,700) with a 400x170
    /// dialog gives (480,470).
    /// </summary>
    private void onOwnerResized(object sender, Event e)
    {
      Point size1 = this.getSize();
      Point size2 = this.owner.getSize();
      com.ms.win32.POINT ownerCorner = size2.toPOINT();
      com.ms.win32.User32.ClientToScreen(this.owner.getHandle(), ownerCorner);
      Point point = new Point(ownerCorner.x - (size1.x + 20), ownerCorner.y - (size1.y + 60));
      this.setLocation(point);
    }

    private void onPlayButton(object source, Event e)
    {
      if (!this.timer.getEnabled())
      {
        // With the default interval of 10, this calls setInterval(1000).
        this.timer.setInterval(this.interval * 100);
        this.timer.setEnabled(true);
      }
      else
        this.timer.setEnabled(false);
      this.updateDialog();
    }

    private void onStepButton(object source, Event e)
    {
      try
      {
        // On failure the error is reported and nextEventIndex keeps its old value, but the dialog
        // is still refreshed.
        this.nextEventIndex = this.player.executeNextUpdate();
      }
      catch (System.Exception ex)
      {
        Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
        ApplicationContext.report(throwable, true, false);
      }
      this.updateDialog();
    }

    private void onIntervalChanged(object source, Event e)
    {
      try
      {
        string intervalText = StringImpl.trim(this.intervalEdit.getText());
        // An empty box means 0, which disables Play; text that is not a number throws and is
        // replaced by the last good value.
        this.interval = StringImpl.length(intervalText) == 0 ? 0 : Integer.parseInt(intervalText);
      }
      catch (System.Exception)
      {
        this.intervalEdit.setText(StringImpl.valueOf(this.interval));
      }
      this.updateDialog();
    }

    private void onTimer(object sender, Event e)
    {
      try
      {
        // The timer is disabled while the update runs and re-enabled only if more updates remain,
        // so ticks never overlap and playback stops by itself at the end or after an exception.
        this.timer.setEnabled(false);
        this.nextEventIndex = this.player.executeNextUpdate();
        if (this.nextEventIndex < this.eventCount)
          this.timer.setEnabled(true);
      }
      catch (System.Exception ex)
      {
        Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
        ApplicationContext.report(throwable, true, false);
      }
      this.updateDialog();
    }

    private void updateDialog()
    {
      this.setText(LString.getLocalizedString("DLG_SessionPlaybackDialog_3_0", new object[2]
      {
         new Integer(this.nextEventIndex),
         new Integer(this.eventCount)
      }));
      // Step works only when updates remain and the timer is idle.
      bool allPlayed = this.nextEventIndex >= this.eventCount;
      this.stepButton.setEnabled(!allPlayed && !this.timer.getEnabled());
      // The Play button's text switches between two localized strings depending on whether the
      // timer is running.
      this.playButton.setText(this.timer.getEnabled() ? LString.getLocalizedString("DLG_SessionPlaybackDialog_6") : LString.getLocalizedString("DLG_SessionPlaybackDialog_5"));
      FlatButton playButton = this.playButton;
      // While the timer runs, Play stays enabled so it can stop playback; otherwise it needs
      // updates left and a positive interval.
      int playEnabled = !allPlayed ? (this.timer.getEnabled() || this.interval > 0 ? 1 : 0) : 0;
      playButton.setEnabled(playEnabled != 0);
    }

    private void initForm()
    {
      this.setText(LString.getLocalizedString("DLG_SessionPlaybackDialog_8"));
      this.setAutoScaleBaseSize(new Point(5, 13));
      this.setClientSize(new Point(388, 134));
      this.setControlBox(false);
      this.stepButton.setBackColor(new Color(190, 190, 190));
      this.stepButton.setLocation(new Point(4, 4));
      this.stepButton.setSize(new Point(56, 24));
      this.stepButton.setTabIndex(0);
      this.stepButton.setText(LString.getLocalizedString("DLG_SessionPlaybackDialog_9"));
      this.stepButton.setDialogResult(DialogResult.NONE);
      this.stepButton.addOnClick(new EventHandler(this, "onStepButton"));
      this.playButton.setBackColor(new Color(190, 190, 190));
      // The controls are chained left to right: Step at x=4, Play at 64, the label at 128 and the
      // edit at 128+164+4=296, with Close at 388-60=328.
      this.playButton.setLocation(new Point(this.stepButton.getLocation().x + 56 + 4, 4));
      this.playButton.setSize(new Point(56, 24));
      this.playButton.setTabIndex(1);
      this.playButton.setText(LString.getLocalizedString("DLG_SessionPlaybackDialog_12"));
      this.playButton.setDialogResult(DialogResult.NONE);
      this.playButton.addOnClick(new EventHandler(this, "onPlayButton"));
      this.intervalLabel.setLocation(new Point(this.playButton.getLocation().x + 56 + 8, 9));
      this.intervalLabel.setSize(new Point(164, 16));
      this.intervalLabel.setTabIndex(4);
      this.intervalLabel.setTabStop(false);
      this.intervalLabel.setText(LString.getLocalizedString("RENVONIX_PLAYBACK_INTERVAL_01"));
      this.intervalEdit.setLocation(new Point(this.intervalLabel.getLocation().x + this.intervalLabel.getWidth() + 4, 6));
      this.intervalEdit.setSize(new Point(24, 20));
      this.intervalEdit.setTabIndex(3);
      this.intervalEdit.setText("");
      this.intervalEdit.addOnTextChanged(new EventHandler(this, "onIntervalChanged"));
      this.closeButton.setBackColor(new Color(190, 190, 190));
      this.closeButton.setLocation(new Point(328, 4));
      this.closeButton.setSize(new Point(56, 24));
      this.closeButton.setTabIndex(2);
      this.closeButton.setText(LString.getLocalizedString("DLG_SessionPlaybackDialog_11"));
      this.closeButton.setDialogResult(DialogResult.NONE);
      this.closeButton.addOnClick(new EventHandler(this, "onCloseButton"));
      // The log starts below the button row, at y=4+24+4=32.
      this.logList.setLocation(new Point(4, this.stepButton.getLocation().y + 24 + 4));
      this.logList.setSize(new Point(380, 102));
      this.logList.setTabIndex(5);
      this.logList.setTabStop(false);
      this.setNewControls(new Control[6]
      {
        (Control) this.logList,
        (Control) this.intervalEdit,
        (Control) this.intervalLabel,
        (Control) this.closeButton,
        (Control) this.playButton,
        (Control) this.stepButton
      });
    }

    /// <summary>
    /// One log row: a number label (updateIndex + 1) in a fixed-width column, followed by the
    /// wrapped message drawn in the event's colour.
    /// </summary>
    public class EventListItem : UserListItem
    {
      private string message;
      private int updateIndex;
      private Color color;
      private SessionPlaybackDialog dialog;

      public EventListItem(SessionPlaybackDialog dialog, Color color, int updateIndex, string message)
      {
        this.dialog = dialog;
        this.color = color;
        this.updateIndex = updateIndex;
        this.message = message;
      }

      /// <summary>
      /// This constructor leaves the colour and message null and the index at 0.
      /// </summary>
      public EventListItem(SessionPlaybackDialog dialog)
        : this(dialog, null, 0, null)
      {
        this.dialog = dialog;
      }

      public override void drawItem(Graphics graphics, Rectangle itemRect, Point cursorAt, com.fenvovio.jgl.HashMap properties, bool ignoreColor)
      {
        SessionPlaybackDialog.EventListItem eventListItem = this;
        int updateIndexWidth = eventListItem.getUpdateIndexWidth(graphics);
        if (!ignoreColor)
          graphics.setTextColor(this.color);
        // The fill alternates with the index, so updateIndex 0 uses brushes[0] and 1 uses
        // brushes[1].
        graphics.fill(itemRect, this.dialog.brushes[this.updateIndex % 2]);
        graphics.setOpaque(false);
        // Displays the index 1-based, so updateIndex 0 is shown as number 1.
        string updateLabel = new StringBuffer().append(LString.getLocalizedString("DLG_SessionPlaybackDialog_7")).append(" ").append(this.updateIndex + 1).append(':').ToString();
        graphics.drawString(updateLabel, itemRect.x, itemRect.y, updateIndexWidth, itemRect.height, 32768);
        graphics.drawString(this.message, itemRect.x + updateIndexWidth, itemRect.y, itemRect.width - updateIndexWidth, itemRect.height, 16);
      }

      public override int getVerticalUnitsRequired(Graphics graphics, int verticalScrollUnitHeight, int itemWidth, com.fenvovio.jgl.HashMap properties)
      {
        SessionPlaybackDialog.EventListItem eventListItem = this;
        int updateIndexWidth = eventListItem.getUpdateIndexWidth(graphics);
        Point textSize = graphics.getTextSize(this.message, itemWidth - updateIndexWidth, 16);
        // Rounds up to whole scroll units; for example, a 30-pixel text with 13-pixel units gives
        // (30+12)/13 = 3.
        return (textSize.y + verticalScrollUnitHeight - 1) / verticalScrollUnitHeight;
      }

      public override void printItem(PrintWriter printer)
      {
        printer.println(this.message);
      }

      /// <summary>
      /// Measures the sample text "Event 8888:" once with whatever Graphics asks first and caches
      /// it on the dialog, so every row uses the same label column width.
      /// </summary>
      private int getUpdateIndexWidth(Graphics graphics)
      {
        if (this.dialog.updateIndexWidth == 0)
          this.dialog.updateIndexWidth = graphics.getTextSize("Event 8888:").x;
        return this.dialog.updateIndexWidth;
      }
    }
  }
}
