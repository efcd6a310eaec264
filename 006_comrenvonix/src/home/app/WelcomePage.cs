/*
 * Builds a home page that shows seven image buttons over a localized watermark bitmap, with a
 * one-line message below them. The constructor loads the images and sets owner. initForm then
 * sizes and wires the buttons and sets the default message, and initUI disables buttons whose
 * commands are not available. customizePage places everything once the window handle exists.
 * Hovering a button swaps the message text and sets onButton, and the next mouse move that reaches
 * the page itself restores the default text; both paths repaint only messageRectangle. A click
 * builds a fresh command from owner and runs it only when it is both required and available.
 */
using System;
using com.renvonix.app;
using com.renvonix.executive.locale;
using com.renvonix.executive.locale.resources;
using com.renvonix.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using com.ms.win32;
namespace com.renvonix.home.app {
  [JavaInterfaces("1;com/renvonix/executive/locale/resources/IStrings;")]
  public class WelcomePage : CommandCenterPage, IStrings {
    /// <summary>
    /// Source of every command this page builds; initUI queries command availability through it, so
    /// it must be set before initUI runs.
    /// </summary>
    private CommandCenter owner;
    private java.util.Date startTime = new java.util.Date();
    private int todaysScheduledSessions;
    /// <summary>
    /// Shared by onPaint for the page and by onButtonBackgroundPaint for each button, so both draw
    /// from the same image.
    /// </summary>
    private Bitmap watermarkBmp;
    /// <summary>
    /// Both handlers are bound by method name string, so these strings must match the handler
    /// method names exactly.
    /// </summary>
    private readonly com.ms.wfc.ui.PaintEventHandler pageBackgroundPainter;
    private readonly com.ms.wfc.ui.PaintEventHandler buttonBackgroundPainter;
    /// <summary>
    /// Used as a size, not a position: x is the width and y the height of the message strip, set to
    /// 500 by 22 in initForm.
    /// </summary>
    private com.ms.wfc.ui.Point messageLabelSize;
    /// <summary>
    /// Text now shown in the message strip; it starts as DLG_WelcomePage_1 and is replaced by the
    /// button hover handlers.
    /// </summary>
    private string messageString;
    private com.ms.wfc.ui.Point messageLocation;
    /// <summary>
    /// Region passed to invalidate when the message changes, so only the text strip is repainted;
    /// computed in customizePage.
    /// </summary>
    private com.ms.wfc.ui.Rectangle messageRectangle;
    /// <summary>
    /// True from a button's mouse-enter handler until the next mouse move that reaches the page
    /// itself.
    /// </summary>
    private bool onButton;
    private FlatImageButton newPartButton;
    private FlatImageButton newAssemblyButton;
    private FlatImageButton newDrawingButton;
    private FlatImageButton newSheetmetalButton;
    private FlatImageButton newBOMButton;
    private FlatImageButton newOpenButton;
    private FlatImageButton newImportButton;

    public WelcomePage(CommandCenter owner) {
      this.watermarkBmp = ((Bitmap) LImage.getLocalizedImage("HOME_WINDOW_BACKGROUND"));
      this.pageBackgroundPainter = new com.ms.wfc.ui.PaintEventHandler(this, "onPageBackgroundPaint");
      this.buttonBackgroundPainter = new com.ms.wfc.ui.PaintEventHandler(this, "onButtonBackgroundPaint");
      this.onButton = false;
      // Each button gets four images in this order: normal, hover, the normal image again, and
      // disabled.
      this.newPartButton = new FlatImageButton(LImage.getLocalizedImage("NEW_PART_NORMAL_ICON"), LImage.getLocalizedImage("NEW_PART_HOVER_ICON"), LImage.getLocalizedImage("NEW_PART_NORMAL_ICON"), LImage.getLocalizedImage("NEW_PART_DISABLED_ICON"), false);
      this.newAssemblyButton = new FlatImageButton(LImage.getLocalizedImage("NEW_ASSEMBLY_NORMAL_ICON"), LImage.getLocalizedImage("NEW_ASSEMBLY_HOVER_ICON"), LImage.getLocalizedImage("NEW_ASSEMBLY_NORMAL_ICON"), LImage.getLocalizedImage("NEW_ASSEMBLY_DISABLED_ICON"), false);
      this.newDrawingButton = new FlatImageButton(LImage.getLocalizedImage("NEW_DRAWING_NORMAL_ICON"), LImage.getLocalizedImage("NEW_DRAWING_HOVER_ICON"), LImage.getLocalizedImage("NEW_DRAWING_NORMAL_ICON"), LImage.getLocalizedImage("NEW_DRAWING_DISABLED_ICON"), false);
      this.newSheetmetalButton = new FlatImageButton(LImage.getLocalizedImage("NEW_SHEETMETAL_NORMAL_ICON"), LImage.getLocalizedImage("NEW_SHEETMETAL_HOVER_ICON"), LImage.getLocalizedImage("NEW_SHEETMETAL_NORMAL_ICON"), LImage.getLocalizedImage("NEW_SHEETMETAL_DISABLED_ICON"), false);
      this.newBOMButton = new FlatImageButton(LImage.getLocalizedImage("NEW_BOM_NORMAL_ICON"), LImage.getLocalizedImage("NEW_BOM_HOVER_ICON"), LImage.getLocalizedImage("NEW_BOM_NORMAL_ICON"), LImage.getLocalizedImage("NEW_BOM_DISABLED_ICON"), false);
      this.newOpenButton = new FlatImageButton(LImage.getLocalizedImage("NEW_OPEN_NORMAL_ICON"), LImage.getLocalizedImage("NEW_OPEN_HOVER_ICON"), LImage.getLocalizedImage("NEW_OPEN_NORMAL_ICON"), LImage.getLocalizedImage("NEW_OPEN_DISABLED_ICON"), false);
      this.newImportButton = new FlatImageButton(LImage.getLocalizedImage("NEW_IMPORT_NORMAL_ICON"), LImage.getLocalizedImage("NEW_IMPORT_HOVER_ICON"), LImage.getLocalizedImage("NEW_IMPORT_NORMAL_ICON"), LImage.getLocalizedImage("NEW_IMPORT_DISABLED_ICON"), false);
      this.setLocalizationMode(1);

      // Assigned before initForm and initUI because initUI builds its commands from owner.
      this.owner = owner;
      initForm();
      initUI();
    }

    public override void dispose() {
      base.dispose();
    }

    public override void onCreateControl() {
      base.onCreateControl();
    }

    public override void onCreateHandle(com.ms.wfc.core.Event @event) {
      base.onCreateHandle(@event);

      // Layout runs here rather than in the constructor because customizePage reads the parent's
      // size, so the page must already have a parent.
      customizePage();
      setBackgroundPainter(pageBackgroundPainter);
    }

    public override void onMouseMove(com.ms.wfc.ui.MouseEvent @event) {
      // Mouse-enter on a button sets onButton, so the first move that reaches the page afterwards
      // means the pointer has left the buttons and the default text comes back. That one event is
      // not passed to the base class.
      if (onButton) {
        messageString = LString.getLocalizedString("DLG_WelcomePage_1");
        onButton = false;
        this.invalidate(messageRectangle);
      } else {
        base.onMouseMove(@event);
      }
    }

    public override void onPaint(com.ms.wfc.ui.PaintEvent e) {
      com.ms.wfc.ui.Rectangle clipRect = e.clipRect;
      // Width and height are taken straight from the clip, so source and destination are the
      // same region of the watermark and it lines up with the page.
      com.ms.wfc.ui.Rectangle bounds = new com.ms.wfc.ui.Rectangle(clipRect.x, clipRect.y, clipRect.width, clipRect.height);
      // The watermark goes down first, then the message is drawn over it.
      e.graphics.drawImage((Image) this.watermarkBmp, bounds, bounds, false);

      // The message is drawn into a scratch bitmap whose white fill is marked transparent, so only
      // the text pixels cover the watermark. A new bitmap is built and disposed on every paint.
      Bitmap textBmp = new Bitmap(messageLabelSize.x, messageLabelSize.y);
      Graphics g = textBmp.getGraphics();
      textBmp.setTransparent(true);
      textBmp.setTransparentColor(Color.WHITE);
      g.setBackColor(Color.WHITE);
      Brush bgBrush = new Brush(Color.WHITE);
      g.fill(0, 0, messageLabelSize.x, messageLabelSize.y, bgBrush);
      g.drawString(this.messageString, new com.ms.wfc.ui.Rectangle(0, 0, messageLabelSize.x, messageLabelSize.y), TextFormat.HORIZONTALCENTER | TextFormat.VERTICALCENTER | TextFormat.SINGLELINE);
      e.graphics.drawImage(textBmp, messageLocation);
      g.dispose();
      textBmp.dispose();
    }

    /// <summary>
    /// Paints a button's background from the watermark. It pairs a rectangle at the button's own
    /// origin with a rectangle of the same size at the button's location on the page, so the
    /// button's background lines up with the page behind it.
    /// </summary>
    private void onButtonBackgroundPaint(object sender, com.ms.wfc.ui.PaintEvent e) {
      FlatImageButton button = ((FlatImageButton) sender);
      com.ms.wfc.ui.Point location = button.getLocation();
      com.ms.wfc.ui.Point size = button.getSize();
      com.ms.wfc.ui.Rectangle sourceBnds = new com.ms.wfc.ui.Rectangle(0, 0, size.x, size.y);
      com.ms.wfc.ui.Rectangle bnds = new com.ms.wfc.ui.Rectangle(location.x, location.y, size.x, size.y);
      e.graphics.drawImage((Image) this.watermarkBmp, sourceBnds, bnds, false);
    }

    /// <summary>
    /// Installed as the page's background painter in onCreateHandle; its body is empty, so the
    /// page's background comes from the watermark drawn in onPaint.
    /// </summary>
    private void onPageBackgroundPaint(object sender, com.ms.wfc.ui.PaintEvent @event) {
    }

    /// <summary>
    /// A new command is built on every click and runs only when both isRequired and isAvailable
    /// return true; otherwise the click does nothing. Every click handler below follows the same
    /// pattern.
    /// </summary>
    private void onNewPartButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newNewPartCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    /// <summary>
    /// Wired to the button's mouse-enter event in initForm. It swaps the message, sets onButton so
    /// the next page-level mouse move restores the default, and repaints only messageRectangle. The
    /// other MouseMove handlers differ only in their string key.
    /// </summary>
    protected virtual void onNewPartMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_2");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    private void onNewAssemblyButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newNewAssemblyCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    protected virtual void onNewAssemblyMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_3");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    private void onNewDrawingButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newNewDrawingCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    protected virtual void onNewDrawingMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_4");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    private void onNewSheetmetalButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newNewSheetMetalCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    protected virtual void onNewSheetmetalMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_5");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    private void onNewBOMButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newNewBOMCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    protected virtual void onNewBOMMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_7");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    private void onNewImportButtonClick(object source, com.ms.wfc.core.Event @event) {
      // Built directly as ImportFileCommand rather than through BrowserCommandFactory, the same
      // way initUI builds it.
      MenuCommand command = new ImportFileCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    private void onNewOpenButtonClick(object source, com.ms.wfc.core.Event @event) {
      MenuCommand command = BrowserCommandFactory.newOpenCommand(owner);
      if (command.isRequired() && (command.isAvailable())) {
        command.execute();
      }
    }

    protected virtual void onNewImportMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_8");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    protected virtual void onNewOpenMouseMove(object sender, com.ms.wfc.core.Event @event) {
      messageString = LString.getLocalizedString("DLG_WelcomePage_10");
      onButton = true;
      this.invalidate(messageRectangle);
    }

    // Center the label when we are doing custom layout
    public override void customizePage() {
      com.ms.wfc.ui.Point parentSize = this.getParent().getSize();

      // Fixed pixel positions. The five large buttons sit in one row at y 27 in left-to-right
      // order part, sheet metal, assembly, BOM, drawing, which matches their tab indices 1 to 5;
      // open and import are small icons near the top-left corner.
      newPartButton.setLocation(new com.ms.wfc.ui.Point(29, 27));
      newSheetmetalButton.setLocation(new com.ms.wfc.ui.Point(180, 27));
      newAssemblyButton.setLocation(new com.ms.wfc.ui.Point(315, 27));
      newBOMButton.setLocation(new com.ms.wfc.ui.Point(467, 27));
      newDrawingButton.setLocation(new com.ms.wfc.ui.Point(587, 27));
      newOpenButton.setLocation(new com.ms.wfc.ui.Point(6, 3));
      newImportButton.setLocation(new com.ms.wfc.ui.Point(30, 3));

      // Centers the 500-pixel message in the parent: a parent 800 wide gives x = (800 - 500) / 2 =
      // 150, and a parent narrower than 500 gives a negative x. This relies on initForm having set
      // messageLabelSize.
      int messageX = (parentSize.x - messageLabelSize.x) / 2;
      int messageY = 215;
      messageLocation = new com.ms.wfc.ui.Point(messageX, messageY);
      messageRectangle = new com.ms.wfc.ui.Rectangle(messageLocation.x, messageLocation.y, messageLabelSize.x, messageLabelSize.y);
    }

    /// <summary>
    /// Walks the digits from the right and prepends a comma before every third one. For 1234567 it
    /// reads 7, 6, 5, prepends a comma at loop 3 before 4, and again at loop 6 before 1, giving
    /// 1,234,567; 0 gives 0.
    /// </summary>
    private string formatNumber(long number) {
      string valueString = StringImpl.valueOf(number);
      string result = StringImpl.createString();

      for (int loop = 0; loop < StringImpl.length(valueString); ++loop) {
        if ((loop > 0) && ((loop % 3) == 0)) {
          result = "," + result;
        }

        char digit = StringImpl.@charAt(valueString, (StringImpl.length(valueString) - (loop + 1)));
        result = digit + result;
      }

      return result;
    }

    private void initForm() {
      Color backgroundColor = new Color(175, 180, 185);

      newPartButton.setBackgroundPainter(buttonBackgroundPainter);
            newPartButton.setControlID("newPartButton");
      newPartButton.setSize(new com.ms.wfc.ui.Point(149, 156));
      newPartButton.setTabIndex(1);
      // Click and mouse-enter handlers are bound by method name, so these strings must match the
      // handler methods above.
      newPartButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewPartButtonClick"));
      newPartButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewPartMouseMove"));
      newPartButton.setBackColor(backgroundColor);

      newSheetmetalButton.setBackgroundPainter(buttonBackgroundPainter);
            newSheetmetalButton.setControlID("newSheetmetalButton");
      newSheetmetalButton.setSize(new com.ms.wfc.ui.Point(133, 156));
      newSheetmetalButton.setTabIndex(2);
      newSheetmetalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewSheetmetalButtonClick"));
      newSheetmetalButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewSheetmetalMouseMove"));
      newSheetmetalButton.setBackColor(backgroundColor);

      newAssemblyButton.setBackgroundPainter(buttonBackgroundPainter);
            newAssemblyButton.setControlID("newAssemblyButton");
      newAssemblyButton.setSize(new com.ms.wfc.ui.Point(144, 156));
      newAssemblyButton.setTabIndex(3);
      newAssemblyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewAssemblyButtonClick"));
      newAssemblyButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewAssemblyMouseMove"));
      newAssemblyButton.setBackColor(backgroundColor);

      newBOMButton.setBackgroundPainter(buttonBackgroundPainter);
            newBOMButton.setControlID("newBOMButton");
      newBOMButton.setSize(new com.ms.wfc.ui.Point(124, 156));
      newBOMButton.setTabIndex(4);
      newBOMButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewBOMButtonClick"));
      newBOMButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewBOMMouseMove"));
      newBOMButton.setBackColor(backgroundColor);

      newDrawingButton.setBackgroundPainter(buttonBackgroundPainter);
            newDrawingButton.setControlID("newDrawingButton");
      newDrawingButton.setSize(new com.ms.wfc.ui.Point(161, 156));
      newDrawingButton.setTabIndex(5);
      newDrawingButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewDrawingButtonClick"));
      newDrawingButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewDrawingMouseMove"));
      newDrawingButton.setBackColor(backgroundColor);

      newOpenButton.setBackgroundPainter(buttonBackgroundPainter);
            newOpenButton.setControlID("newOpenButton");
      newOpenButton.setSize(new com.ms.wfc.ui.Point(18, 18));
      newOpenButton.setTabIndex(6);
      newOpenButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewOpenButtonClick"));
      newOpenButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewOpenMouseMove"));
      newOpenButton.setBackColor(backgroundColor);

      newImportButton.setBackgroundPainter(buttonBackgroundPainter);
            newImportButton.setControlID("newImportButton");
      newImportButton.setSize(new com.ms.wfc.ui.Point(18, 18));
      newImportButton.setTabIndex(7);
      newImportButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewImportButtonClick"));
      newImportButton.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onNewImportMouseMove"));
      newImportButton.setBackColor(backgroundColor);

      // Must be set before customizePage, which centers the message using this width.
      this.messageLabelSize = new com.ms.wfc.ui.Point(500, 22);
      this.messageString = LString.getLocalizedString("DLG_WelcomePage_1");

      this.setNewControls(new com.ms.wfc.ui.Control[] {this.newPartButton,
         this.newAssemblyButton,
         this.newDrawingButton,
         this.newSheetmetalButton,
         this.newBOMButton,
         this.newOpenButton,
         this.newImportButton});
    }

    /// <summary>
    /// Sets the page title and disables each button whose command is not available at this moment.
    /// Availability is checked only once, here, and isRequired is not consulted, unlike in the
    /// click handlers.
    /// </summary>
    private void initUI() {
      this.setText(LString.getLocalizedString("DLG_WelcomePage_39"));

      MenuCommand command = BrowserCommandFactory.newNewPartCommand(owner);

      if (!command.isAvailable())
        newPartButton.setEnabled(false);

      command = BrowserCommandFactory.newNewAssemblyCommand(owner);

      if (!command.isAvailable())
        newAssemblyButton.setEnabled(false);

      command = BrowserCommandFactory.newNewDrawingCommand(owner);

      if (!command.isAvailable())
        newDrawingButton.setEnabled(false);

      command = BrowserCommandFactory.newNewSheetMetalCommand(owner);

      if (!command.isAvailable())
        newSheetmetalButton.setEnabled(false);

      command = BrowserCommandFactory.newNewBOMCommand(owner);

      if (!command.isAvailable())
        newBOMButton.setEnabled(false);

      command = new ImportFileCommand(owner);

      if (!command.isAvailable())
        newImportButton.setEnabled(false);

      command = BrowserCommandFactory.newOpenCommand(owner);

      if (!command.isAvailable())
        newOpenButton.setEnabled(false);

    }

    /// <summary>
    /// Clears the dwRemove bits and sets the dwAdd bits in a window's extended style; dwRemove ^ -1
    /// is the bitwise complement. For a style of 0x300 with dwRemove 0x200 and dwAdd 0x8, the
    /// result is 0x108. Returns false without touching the window when the style would not change.
    /// </summary>
    private bool ModifyExStyle(int hWnd, int dwRemove, int dwAdd, int nFlags) {
      int dwStyle = User32.GetWindowLong(hWnd, -20 /* GWL_EXSTYLE */);
      int dwNewStyle = (dwStyle & (dwRemove ^ (-1))) | dwAdd;

      if (dwStyle == dwNewStyle)
        return false;

      User32.SetWindowLong(hWnd, -20 /* GWL_EXSTYLE */, dwNewStyle);

      if (nFlags != 0) {
        const int SWP_NOSIZE = 0x0001;
        const int SWP_NOMOVE = 0x0002;
        const int SWP_NOZORDER = 0x0004;
        const int SWP_NOACTIVATE = 0x0010;

        // Leaves size, position, Z order and activation as they are, adding the caller's nFlags;
        // this step is skipped when nFlags is 0.
        User32.SetWindowPos(hWnd, 0, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | nFlags);
      }

      return true;
    }

  } // end of class WelcomePage
} // end of namespace com.renvonix.home.app
