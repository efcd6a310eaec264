/*
 * Runs one splash window that shows a single page at a time (text, a list, list, check or radio
 * options, or progress bars) and reports which button ended each page. Callers get the instance
 * through getSingleton and call a display method. That method turns a button bit mask into
 * SplashButtons, wraps them in a page and hands it to showPage. showPage swaps the page's controls
 * and buttons onto the form and, for a modal page, pumps messages until a click, exitModal or the
 * close box sets exitPage and result. Visibility is reference counted through setEnableVisible,
 * and while the form is up every other window of the thread is disabled and recorded for
 * re-enabling. Layout, fonts, colours, background image and icon come from registry values read
 * once at construction, with built-in fallbacks if any step throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using java.util;
using com.ms.wfc.ui;
using com.ms.win32;
using Application = com.ms.wfc.app.Application;
using CancelEvent = com.ms.wfc.core.CancelEvent;
using Event = com.ms.wfc.core.Event;
using EventHandler = com.ms.wfc.core.EventHandler;
using File = java.io.File;
using Integer = java.lang.Integer;
using Message = com.ms.wfc.app.Message;
using RegistryKey = com.ms.wfc.app.RegistryKey;

namespace com.renvonix.executive
{
  /// <summary>
  /// Form that is both the splash window and the IUserInterface implementation; its constructor is
  /// private, so the only instance is the one held in singleton.
  /// </summary>
  sealed public class SplashForm
        : Form, IUserInterface
  {
  #region Constants
    /// <summary>
    /// Button ids are distinct single bits, so callers OR several into the buttonIDs mask of the
    /// display methods, and the id of the pressed button comes back as the page result. BUTTON_OK
    /// and BUTTON_CANCEL also serve as SplashButton flags that mark the accept and cancel button.
    /// </summary>
    public const int BUTTON_OK = 1;
    public const int BUTTON_CANCEL = 2;
    public const int BUTTON_YES = 4;
    public const int BUTTON_NO = 8;
    public const int BUTTON_RETRY = 16;
    public const int BUTTON_OFFLINE = 32;
    public const int BUTTON_CONNECT = 64;
    public const int BUTTON_CONTINUE = 128;
    public const int BUTTON_ONLINE = 256;
    public const int BUTTON_EXIT = 512;
    public const int BUTTON_RESTART = 1024;
    private const String METRICS_FILE_NAME = "DisplayConfig.txt";
    private const String METRIC_FONT_NAME = "fontname";
    private const String METRIC_FONT_MEDIUM = "fontsize_medium";
    private const String METRIC_FONT_SMALL = "fontsize_small";
    private const String METRIC_IMAGE = "backgroundimage_file";
    private const String METRIC_PAGE_X = "start_x";
    private const String METRIC_PAGE_Y = "start_y";
    private const String METRIC_PAGE_WIDTH = "size_x";
    private const String METRIC_PAGE_HEIGHT = "size_y";
    private const String METRIC_PAGE_FORE_COLOR = "foregroundcolorprimary";
    private const String METRIC_PAGE_BACK_COLOR = "backgroundcolor";
    private const String METRIC_ICON = "icon_file";
    
    /// <summary>
    /// Smallest button size in pixels as width and height; layoutSplashButtons only ever grows
    /// buttons beyond it.
    /// </summary>
    private static readonly Point MIN_BUTTON_SIZE = new Point(80, 25);
    private const int BUTTON_MARGIN = 10; //    Space around the splash buttons
    private const int BUTTON_SPACING = 5; //    Space between each button
    /// <summary>
    /// In milliseconds, the sleep between two polls of exitPage in waitForPageExit.
    /// </summary>
    private const int LOOP_TIME = 50; //    Time loop between updates

    //    Font size units passed to the font constructor
    private const int FONT_UNITS = 8;

    //    System menu settings
    private const int MF_ENABLED = 0;
    /// <summary>
    /// Flags for EnableMenuItem: 0 leaves the system menu item enabled and 1 grays it; showPage
    /// chooses between them from the page's close result.
    /// </summary>
    private const int MF_GRAYED = 1;
    /// <summary>
    /// System menu command id of the close item, which also backs the title bar close box.
    /// </summary>
    private const int SC_CLOSE = 0xF060;

    /// <summary>
    /// BUTTON_IDS and BUTTON_TEXT_IDS are parallel arrays: entry i of one goes with the caption id
    /// at entry i of the other. createButtons walks them in this order, so both must keep the same
    /// length and order when a button is added.
    /// </summary>
    private static int[] BUTTON_IDS = { BUTTON_OK, BUTTON_CANCEL, BUTTON_YES, BUTTON_NO, BUTTON_RETRY, BUTTON_OFFLINE, BUTTON_CONNECT, BUTTON_CONTINUE, BUTTON_ONLINE, BUTTON_EXIT, BUTTON_RESTART };
    private static string[] BUTTON_TEXT_IDS = { ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_OK, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_CANCEL, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_YES, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_NO, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_RETRY, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_OFFLINE, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_CONNECT, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_CONTINUE, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_ONLINE, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_EXIT, ExecutiveStrings.EXECUTIVE_BUTTON_TEXT_RESTART };
    #endregion

    #region Fields
    /// <summary>
    /// The one live instance; null before the first getSingleton and again after terminate, so the
    /// next getSingleton builds a fresh form.
    /// </summary>
    private static SplashForm singleton = null;

    /// <summary>
    /// A single delegate shared by every button; layoutSplashButtons attaches it to each button it
    /// places.
    /// </summary>
    private EventHandler buttonClickEventHandler = null;
    /// <summary>
    /// SplashButton entries of the page on screen; filled through addSplashButton while a page adds
    /// its controls and emptied by removeSplashButtons before the next page.
    /// </summary>
    private Vector splashButtons;
    /// <summary>
    /// Integer window handles that this form disabled, kept so that enableApplicationWindows(true)
    /// re-enables exactly those.
    /// </summary>
    private Vector disabledWindows;

    //    Layout variables:

    private const String DEFAULT_SPLASH_IMAGE_VALUE = "launcher_Alibrebkg.jpg";
    /// <summary>
    /// Registry fallbacks: the image and icon names are looked up in the images folder, while the
    /// page layout, font and colour strings must parse as getMetrics expects.
    /// </summary>
    private const String DEFAULT_SPLASH_ICON_VALUE = "obnofen.ico";
    private const String DEFAULT_SPLASH_PAGE_LAYOUT_VALUE = "12,65,312,150";
    /// <summary>
    /// Font name and point size, split at the last comma.
    /// </summary>
    private static readonly String DEFAULT_SPLASH_FONT_VALUE = "Arial,8.25";
    /// <summary>
    /// Foreground and background colour as hexadecimal integers, split at the first comma.
    /// </summary>
    private const String DEFAULT_SPLASH_COLORS_VALUE = "0,ffffff";

    /// <summary>
    /// Stays null unless getMetrics read every setting; while null, painting and erasing fall back
    /// to the base form behaviour.
    /// </summary>
    private Bitmap backgroundImage = null;
    private Icon icon = null;
    
    /// <summary>
    /// Client size, page rectangle, fonts and colours below are fallbacks; getMetrics replaces them
    /// only when all of its values could be read.
    /// </summary>
    private Point formSize = new Point(400,300);
    private Point pageLocation = new Point(25,50);
    private Point pageSize = new Point(300,150);

    private Font normalFont = Font.DEFAULT_GUI;
    private Font boldFont = Font.DEFAULT_GUI;

    private Color foreColor = Color.BLACK;
    private Color backColor = Color.WHITE;
    

    //    Paging variables
    private SplashPage currentPage = null;
    /// <summary>
    /// Id reported by the last page that ended. Button clicks, onClosing and exitModal write it,
    /// and showPage and the display methods return it.
    /// </summary>
    private int result = 0;
    /// <summary>
    /// Polled by waitForPageExit; cleared at the start of each wait and set true by whatever ends
    /// the page.
    /// </summary>
    private bool exitPage = false;   
    /// <summary>
    /// Nesting count of setEnableVisible calls; the form is shown while the count is above zero.
    /// </summary>
    private int referenceCount = 0;
    /// <summary>
    /// True while enableApplicationWindows has the other windows of the thread disabled.
    /// </summary>
    private bool disabled = false;
    private EventHandler @onIdleEventHandler = null;
    #endregion

    #region Constructors
    /// <summary>
    /// The steps run in a fixed order: the shared click handler and the vectors first, then
    /// getMetrics, so that initForm applies whatever layout, fonts and icon getMetrics settled on.
    /// </summary>
    private SplashForm()
    {
      buttonClickEventHandler = new EventHandler(this.onButtonClick);
      splashButtons = new Vector();
      disabledWindows = new Vector();
      getMetrics();
      initForm();
    } 
    #endregion
   
   #region Operations
    ///<summary>Returns the single splash form, creating it on first use.</summary>
    [MethodImpl(MethodImplOptions.Synchronized)] 
    public static SplashForm getSingleton()
    {
      // Synchronized on the type, so two threads calling at once still create only one form.
      if (singleton == null)
      {
        singleton = new SplashForm();
      }
      return singleton;
    }
   
   
    [MethodImpl(MethodImplOptions.Synchronized)] 
    public static bool isClassInitialized()
    {
      // Reports whether a form exists without creating one, unlike getSingleton.
      return (singleton != null);
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)] 
    public static void terminate()
    {
      if (singleton != null)
      {
        singleton.setShowInTaskbar(false);
        // onClosing cancels the close while a page is set, so the page is cleared before close()
        // for the close to go through.
        singleton.currentPage = null;
        singleton.close();
        // Pumps pending messages so the close is processed before the singleton reference is
        // dropped.
        Application.doEvents();
        singleton = null;
      }
    }
    #endregion
    
    #region IUserInterface   
    ///<summary>Displays the specified message with an overall and a current progress bar.</summary>
    public void displayFullProgress(String message, IOnCancel onCancel)
    {
      // Passing true asks for the full page with both an overall and a current progress row. Its
      // bars are fed later through updateOverallProgress and updateCurrentProgress, and
      // cancellation is read through isCancelled.
      SplashForm.ProgressPage page = new SplashForm.ProgressPage (message, true, onCancel);
      showPage(page);
    }

    ///<summary>Displays the specified message with the requested buttons and waits for one of them.</summary>
    ///<returns> Returns the id of the button that ended the page. </returns>
    public int displayMessage(String message, int buttonIDs, int acceptButton, int cancelButton, int closeResult)
    {
      // Turns the bit mask into buttons. The page then ends with the id of the pressed button, or
      // with the page's closeResult if the close box is used, and showPage leaves that value in
      // result.
      SplashButton[] buttons = createButtons(buttonIDs, acceptButton, cancelButton);
      SplashForm.TextPage page = new SplashForm.TextPage(buttons, message, closeResult);
      showPage(page);
      return result;
    }

    ///<summary>Displays the specified message above a list of items and waits for a button.</summary>
    ///<returns> Returns the id of the button that ended the page. </returns>
    public int displayMessageWithList(String message, Vector list, int buttonIDs, int acceptButton, int cancelButton, int closeResult)
    {
      // Same flow as displayMessage; the list is only shown, and nothing about a selection in it
      // is written back.
      SplashButton[] buttons = createButtons(buttonIDs, acceptButton, cancelButton);
      SplashForm.ListPage page = new SplashForm.ListPage(buttons, message, list, closeResult);
      showPage(page);
      return result;
    }

    ///<summary>Displays the specified message with a list of options to select from and waits for a button.</summary>
    ///<returns> Returns the id of the button that ended the page. </returns>
    public int displayMessageWithListOptions(String message, String[] options, String[] descriptions, int[] optionInOut, int buttonIDs, int acceptButton, int cancelButton, int closeResult)
    {
      // The list page starts on the first item and writes each new selection into optionInOut[0],
      // which the caller reads after the call returns.
      SplashButton[] buttons = createButtons(buttonIDs, acceptButton, cancelButton);
      SplashForm.ListOptionPage page = new SplashForm.ListOptionPage(buttons, message, options, descriptions, optionInOut, closeResult);
      showPage(page);
      return result;
    }
   
    ///<summary>Displays the specified message with a check box option and waits for a button.</summary>
    ///<returns> Returns the id of the button that ended the page. </returns>
    public int displayMessageWithCheckOption(String message, String optionText, String optTrueMessage, String optFalseMessage, bool[] optionOut, int buttonIDs, int acceptButton, int cancelButton, int closeResult)
    { 
      // optionOut[0] sets the initial check state and receives every change; the two optional
      // messages pop up when the box is turned on or off.
      SplashButton[] buttons = createButtons(buttonIDs, acceptButton, cancelButton);
      SplashForm.CheckOptionPage page = new SplashForm.CheckOptionPage(buttons, message, optionText, optTrueMessage, optFalseMessage, optionOut, closeResult);
      showPage(page);
      return result;
    }
   
    ///<summary>Displays the specified message with radio button options and waits for a button.</summary>
    ///<returns> Returns the id of the button that ended the page. </returns>
    public int displayMessageWithRadioOptions(String message, String[] options, String[] descriptions, int[] optionInOut, int buttonIDs, int acceptButton, int cancelButton, int closeResult)
    { 
      // optionInOut[0] picks the radio button that starts checked and is overwritten with the
      // index of whichever radio becomes checked.
      SplashButton[] buttons = createButtons(buttonIDs, acceptButton, cancelButton);
      SplashForm.RadioOptionPage page = new SplashForm.RadioOptionPage(buttons, message, options, descriptions, optionInOut, closeResult);
      showPage(page);
      return result;
    }
   
    ///<summary>Displays the specified message with an overall progress bar.</summary>
    public void displaySimpleProgress(String message, IOnCancel onCancel)
    {
      // Passing false leaves out the current progress row, so only the overall bar is laid out.
      SplashForm.ProgressPage page = new SplashForm.ProgressPage (message, false, onCancel);
      showPage(page);
    }

    public void enableCancel(bool enable)
    {
      // Only a progress page has a cancel button to show or hide; on any other page the call does
      // nothing.
      if (currentPage is SplashForm.ProgressPage)
      {
        SplashForm.ProgressPage page = (SplashForm.ProgressPage)currentPage;
        page.enableCancel(enable);
        // update() forces the repaint now instead of waiting for the next pass of the message
        // loop.
        update();
      }
    }

    public bool isCancelled()
    {
      bool ret;
      // Reports false unless the form is visible and showing a progress page, so a hidden progress
      // page never reports a cancel.
      if (getVisible() && (currentPage is SplashForm.ProgressPage))
      {
        SplashForm.ProgressPage page = (SplashForm.ProgressPage)currentPage;
        ret = page.isCancelled();
      }
      else
      {
        ret = false;
      }
      return ret;
    }

    public void updateCurrentProgress(String message, int percent)
    {
      // Ignored unless a progress page is current; the page clamps percent to the range 0 to 100.
      if (currentPage is SplashForm.ProgressPage)
      {
        SplashForm.ProgressPage page = (SplashForm.ProgressPage)currentPage;
        page.setCurrentProgress(message, percent);
        update();
      }
    }

    public void updateOverallProgress(String message, int percent)
    {
      // Same guard as updateCurrentProgress; this bar exists on both the simple and the full
      // progress page.
      if (currentPage is SplashForm.ProgressPage)
      {
        SplashForm.ProgressPage page = (SplashForm.ProgressPage)currentPage;
        page.setOverallProgress(message, percent);
        update();
      }
    }
    #endregion

    public bool areApplicationWindowsDisabled()
    {
      return this.disabled;
    }
    
    /// <summary>
    /// Releases the form first, then the background bitmap and the icon that getMetrics loaded;
    /// both stay null when the fallbacks are in use.
    /// </summary>
    public override void dispose()
    {
      base.dispose();
      if (backgroundImage!=null)
        backgroundImage.dispose();
      if (icon!=null)
        icon.dispose();
    }

    public void noteNewApplicationWindow(Form form)
    {
      // A form created while the splash is up would otherwise stay usable, so it is disabled and
      // its handle recorded for the next enableApplicationWindows(true) to turn back on.
      if (disabled)
      {
        form.setEnabled(false);
        disabledWindows.addElement(new Integer(form.getHandle()));
      }
    }

    /// <summary>
    /// Forces the nesting count to a known value and then applies one step. With enable, the count
    /// is set to 0 so the increment reaches 1 and shows the form. With disable, it is set to 1 so
    /// the decrement reaches 0 and hides it, whatever the earlier nesting was.
    /// </summary>
    public void resetVisible(bool enable)
    {
      int starting_value;
      if (enable)
      {
        starting_value = 0;
      }
      else
      {
        starting_value = 1;
      }
      this.referenceCount = starting_value;
      this.setEnableVisible(enable);
    }

    /// <summary>
    /// Handle the case of nested calls to adjust visibility...
    /// </summary>
    /// <param name="enable"></param>
    public void setEnableVisible(bool enable)
    {
      // Only the outermost enable (count 0 to 1) shows the form and disables the other windows.
      // Only the disable that brings the count back to 0 hides it. For example, enable, enable,
      // disable leaves the form up with a count of 1.
      if (enable)
      {
        int oldValue;
        System.Threading.Interlocked.Increment(ref referenceCount);
        // oldValue is the count as it stood before this call's increment.
        oldValue = this.referenceCount - 1;
        if (oldValue == 0)
        {
          SplashForm.getSingleton().setShowInTaskbar(true);
          SplashForm.getSingleton().setVisible(true);
          // Lets the show be processed before the other windows are disabled.
          Application.doEvents();
          this.enableApplicationWindows(false);
        }
      }
      else
      {
        // A disable at zero is ignored, so the count never goes negative.
        if (referenceCount > 0)
        {
          if ((System.Threading.Interlocked.Decrement(ref referenceCount)) == 0)
          {
            Form owner = this.getOwner();
            // 
            // We have to force all other forms off top...
            // Since we are always visible but enabled so that
            // ALL events are cached by this form and we can
            // raise dialogs whenever we want...
            // Disabling the form won't do, cause then no events will be processed...
            //
            if (owner!=null)
              owner.setTopMost(true);
            SplashForm.getSingleton().setShowInTaskbar(false);
            SplashForm.getSingleton().setVisible(false);
            Application.doEvents();
            this.enableApplicationWindows(true);
            // The owner's topmost state is dropped only after the other windows are enabled again,
            // so the owner is in front when the splash disappears.
            if (owner!=null)
              owner.setTopMost(false);
          }
        }
      }
    }
    
    ///<summary>Posts a page to the display and blocks while the page is modal.</summary>
    ///<param name="page">  page description </param>
    ///<returns> Returns the selected meta-option: Yes, No, Cancel. </returns>
    [MethodImpl(MethodImplOptions.Synchronized)] 
    public int showPage(SplashPage page)
    {
      bool continueModal = true;

      // The old page's controls and buttons come off before the new page adds its own, so buttons
      // never pile up across pages.
      if (currentPage != null)
      {
        currentPage.removeControls();
        removeSplashButtons();
      }
      currentPage = page;
      
      // Accept and cancel are cleared because they would still point at buttons of the old page;
      // addSplashButton sets them again for the new one.
      setAcceptButton(null);
      setCancelButton(null);
      
      if (currentPage != null)
      {
        // The page adds its controls and registers its buttons through addSplashButton; only then
        // are the buttons measured and placed below the page area.
        currentPage.onAddControls();
        layoutSplashButtons();

        //  Initialize menu settings (system close only with a close result)
        int hMenu = User32.GetSystemMenu(this.getHandle(), false);
        // The close item is grayed when closeResult is 0, so such a page cannot be closed from the
        // title bar. Any other value enables the item, and onClosing turns the close into that
        // result.
        int menuSettings = 0;
        menuSettings |= (currentPage.closeResult != 0) ? MF_ENABLED : MF_GRAYED;
        User32.EnableMenuItem(hMenu, SC_CLOSE, menuSettings);
        
        update();

        
        // Each pass waits for a button, a close or exitModal, then asks the page through
        // onExitModal whether to end. A true return stops the loop, and false keeps the page up
        // and waits again. The loop also stops once currentPage is cleared, as terminate does.
        if (currentPage.isModal)
        {

          continueModal = true;
          while ((currentPage != null) && currentPage.isModal && (continueModal != false))
          {
            waitForPageExit();
            continueModal = (currentPage.onExitModal(result) != true);
          }

        } // isModal

      } // (currentPage != null)
      
      
      // Repaints once more and returns result; for a page that is not waited on, this is whatever
      // an earlier page left.
      update();
      return result;
    } 
   
  #region SplashForm Methods
  #region Modal
    /// <exclude/>
    public void addSplashButton(SplashButton splashButton) /* package-protected */
    {
      // A button flagged BUTTON_OK becomes the form's accept button (Enter), and one flagged
      // BUTTON_CANCEL becomes its cancel button (Escape). One SplashButton can carry both flags,
      // as the progress page's cancel button does with flags 3.
      if ((splashButton.flags & BUTTON_OK) != 0)
      {
        setAcceptButton(splashButton.button);
      }
      if ((splashButton.flags & BUTTON_CANCEL) != 0)
      {
        setCancelButton(splashButton.button);
      }
      splashButtons.addElement(splashButton);
    }
    
    /// <exclude/>
    public void exitModal(int result) /* package-protected */
    {
      // Lets a page end the wait from code: result is set first, then the flag that
      // waitForPageExit polls.
      this.result = result;
      exitPage = true;
    } 
  #endregion

  #region Getters
    /// <exclude/>
    public Font getBoldFont() /* package-protected */
    {
      // Bold variant of the configured font, with the same name and size as getNormalFont.
      return boldFont;
    }
    
    /// <exclude/>
    public Point getPageLocation() /* package-protected */
    {
      // Top left corner of the page area inside the form; the button row is laid out below this
      // area.
      return pageLocation;
    }
    
    /// <exclude/>
    public Point getPageSize() /* package-protected */
    {
      // Width and height of the page area; the page classes size their controls to fit inside it.
      return pageSize;
    }
    
    /// <exclude/>
    public Font getNormalFont() /* package-protected */
    {
      return normalFont;
    } 
  #endregion

  #region Event Handlers
    /// <exclude/>
    public override void onClosing(CancelEvent @event)
    {
      // While a page is up, the close is cancelled and turned into the page's closeResult, which
      // ends the wait in the modal loop. With no page, as after terminate, the form really closes.
      if (currentPage != null)
      {
        @event.cancel = true;
        result = currentPage.closeResult;
        exitPage = true;
      }
    }
      
    /// <exclude/>
    public override void onEraseBackground(PaintEvent @event)
    {
      // With a background image the erase is skipped, since onPaint draws the bitmap over the
      // whole client area, which was sized to that bitmap.
      if (backgroundImage == null)
      {
        base.onEraseBackground(@event);
      }
    }
   
    /// <exclude/>
    public override void onPaint(PaintEvent @event)
    {
      if (backgroundImage == null)
      {
        base.onPaint(@event);
      }
      else
      {
        // Drawn unscaled at the origin; the client size was taken from this same bitmap in
        // getMetrics.
        @event.graphics.drawImage(backgroundImage,0,0);
      }
    } 
  #endregion

  #region Private Methods

    /// <summary>
    /// Builds the buttons in BUTTON_IDS order, whatever order the caller thinks of. For example, a
    /// mask of 12 (YES and NO) with acceptButton 4 and cancelButton 8 gives a Yes button with flags
    /// 1 and id 4, then a No button with flags 2 and id 8.
    /// </summary>
    private SplashButton[] createButtons(int buttonIDs, int acceptButton, int cancelButton)
    {
      Vector list = new Vector();
      for (int i=0; i<BUTTON_IDS.Length; i++)
      {
        int id = BUTTON_IDS[i];
        // Only ids whose bit is set in the mask produce a button; other bits are ignored.
        if ((buttonIDs & id) != 0)
        {
          int buttonFlags = 0;
          if (acceptButton == id)
          {
            buttonFlags |= BUTTON_OK;
          }
          if (cancelButton == id)
          {
            buttonFlags |= BUTTON_CANCEL;
          }
          // The caption is looked up through the parallel text id at the same index, and the third
          // argument is the button id.
          list.addElement(new SplashButton(ExecutiveStrings.getLocalizedString(BUTTON_TEXT_IDS[i]), buttonFlags, id));
        }
      }
      // Copied into an array; an empty mask yields an empty array, which the page constructors
      // pass on as a false first base argument.
      SplashButton[] buttons = new SplashButton[list.size()];
      list.copyInto(buttons);
      return buttons;
    }


    /// <summary>
    ///   Problem:
    ///   
    ///   We're an internal application, the user might have other windows open,
    ///   so how do we disable them all when we show a messageBox?, and then 
    ///   re-enable them ALL. We can't use MessageBoxes, because they block permanently, 
    ///   and can't be supplied with actions...
    /// 
    ///   What we do is walk all of the open windows for this App-Thread...
    /// 
    /// </summary>
    /// <param name="enable"></param>
    private void enableApplicationWindows(bool enable)
    {
      // The callback object carries this form, so it can skip the form's own handle and record
      // disabled handles in disabledWindows.
      EnumThreadWndProc proc = new EnumThreadWndProc(this);
      if (!enable)
      {
        // Starts from an empty record; the callback then disables each other window of this thread
        // and adds the ones it actually turned off.
        disabledWindows.removeAllElements();
        User32.EnumThreadWindows(Kernel32.GetCurrentThreadId(), proc, 0);
        // Set after the enumeration, so noteNewApplicationWindow starts disabling newly created
        // forms from here on.
        this.disabled = true;
      }
      else
      {
        // Re-enables only the handles recorded by the callback or by noteNewApplicationWindow;
        // windows that were disabled beforehand stay as they were.
        Enumeration e = disabledWindows.elements();
        while (e.hasMoreElements())
        {
          Integer windowHandle = (Integer)e.nextElement();
          User32.EnableWindow(windowHandle.intValue(),true);
        }
        disabledWindows.removeAllElements();
        this.disabled = false;
      }
    }

    /// <summary>
    /// Quite ugly, but need a hook for now...
    /// </summary>
    private void getMetrics()
    {
      try
      {
        String applicationHomeDirectory;
        String htmlDirectory;
        File imageDirAsFile;
          // All values come from one registry subkey. Any exception on the way (a missing value,
          // an unreadable image or icon, a bad number) lands in the catch below and leaves every
          // field at its fallback.
          RegistryKey key = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design",true);
          applicationHomeDirectory = key.getValue("HomeDirectory").ToString();
          // Trailing backslashes are trimmed so that joining with File.separator gives exactly one
          // separator.
          while (applicationHomeDirectory.EndsWith("\\"))
            applicationHomeDirectory = applicationHomeDirectory.Substring(0,applicationHomeDirectory.Length-1);
          htmlDirectory = key.getValue("HtmlDirectory").ToString();
          while (htmlDirectory.EndsWith("\\"))
            htmlDirectory = htmlDirectory.Substring(0,htmlDirectory.Length-1);
          // The image and the icon are both looked up in an images folder under the HtmlDirectory
          // value.
          imageDirAsFile = new File(htmlDirectory + File.separator + "images");
          String splashImage = key.getValue("SplashImage",DEFAULT_SPLASH_IMAGE_VALUE).ToString();
          File backgroundImageFile = new File(imageDirAsFile,splashImage);
          Bitmap newBackgroundImage = new Bitmap(backgroundImageFile.getAbsolutePath());
          String splashIcon = key.getValue("SplashIcon",DEFAULT_SPLASH_ICON_VALUE).ToString();
          File iconFile = new File(imageDirAsFile,splashIcon);
          Icon newIcon = new Icon(iconFile.getAbsolutePath());
          // The form's client size comes from the bitmap, so the window always matches the
          // background image.
          Point newFormSize = newBackgroundImage.getSize();
          String layoutString = key.getValue("SplashPageLayout",DEFAULT_SPLASH_PAGE_LAYOUT_VALUE).ToString();
          int[] layoutValues = new int[4];
          int numLayoutValues=0;
          // Exactly four comma separated integers are accepted. Fewer trips the count check, a
          // fifth overruns layoutValues, and a non-number fails parseInt, and each of these ends
          // in the catch. The fallback 12,65,312,150 gives a page at (12,65) sized 312 by 150.
          StringTokenizer tokenizer = new StringTokenizer(layoutString,",");
          int valueIndex = 0;
          while (tokenizer.hasMoreTokens())
          {
            String token = tokenizer.nextToken();          
            int value = Integer.parseInt(token);
            layoutValues[valueIndex] = value;          
            valueIndex++;
            numLayoutValues++;
          }
          if (numLayoutValues!=4)
          {
            throw new Exception();
          }
          Point newPageLocation = new Point(layoutValues[0],layoutValues[1]);
          Point newPageSize = new Point(layoutValues[2],layoutValues[3]);
          
          String midSizeFont = key.getValue("SplashFont",DEFAULT_SPLASH_FONT_VALUE).ToString();
          // Split at the last comma so that only the trailing number is the size: the fallback
          // yields the name before the comma and size 8.25. A value without a comma gives -1, and
          // Substring then throws.
          int splitIndex = (midSizeFont.LastIndexOf(','));
          String fontName = midSizeFont.Substring(0,splitIndex);
          String fontSizeText = midSizeFont.Substring(splitIndex+1);
          float fontSize = java.lang.Float.valueOf(fontSizeText).floatValue();
          // The normal and bold fonts share name and size; FONT_UNITS is passed as the unit
          // argument.
          Font newNormalFont = new Font(fontName, fontSize, FONT_UNITS, FontWeight.NORMAL, false, false, false, CharacterSet.DEFAULT, FontPitch.DEFAULT);
          Font newBoldFont = new Font(fontName, fontSize, FONT_UNITS, FontWeight.BOLD, false, false, false, CharacterSet.DEFAULT, FontPitch.DEFAULT);
          String fontColorText = key.getValue("SplashColors", DEFAULT_SPLASH_COLORS_VALUE).ToString();
          // Split at the first comma, and both halves parse as hexadecimal: the fallback 0,ffffff
          // gives foreground 0 and background 0xFFFFFF.
          splitIndex = (fontColorText.IndexOf(','));
          String textForeColorText = fontColorText.Substring(0, splitIndex);
          String textBackColorText = fontColorText.Substring(splitIndex+1);
          int textForeColorValue = Integer.parseInt(textForeColorText, 16);
          int textBackColorValue = Integer.parseInt(textBackColorText, 16);
          Color newForeColor = new Color(textForeColorValue);
          Color newBackColor = new Color(textBackColorValue);

          //  Only take the settings over once all of them could be read
          backgroundImage = newBackgroundImage;
          icon = newIcon;
          formSize = newFormSize;
          pageLocation = newPageLocation;
          pageSize = newPageSize;
          normalFont = newNormalFont;
          boldFont = newBoldFont;
          foreColor = newForeColor;
          backColor = newBackColor;
     }
      catch (System.Exception)
      {
        //  Keep the default layout
      } 
    } //getMetrics()

    /// <summary>
    /// Applies the settled metrics: a fixed dialog border without minimize or maximize, centered on
    /// screen, the client sized to formSize, with the colours, font and localized title. The icon
    /// replaces the default only when getMetrics loaded one.
    /// </summary>
    private void initForm()
    {
      this.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
      this.setClientSize(formSize);
      this.setMaximizeBox(false);
      this.setMinimizeBox(false);
      this.setControlBox(true);
      this.setStartPosition(FormStartPosition.CENTER_SCREEN);
      this.setBackColor(backColor);
      this.setForeColor(foreColor);
      this.setFont(normalFont);
      this.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_APP_NAME"));
      if (icon!=null)
        this.setIcon(icon);
    } 

    /// <summary>
    /// Gives every button one common size: the widest caption and one and a half times the tallest
    /// caption, but never below MIN_BUTTON_SIZE. Retry buttons are left out of that measure and
    /// sized on their own. The buttons are then placed left to right in one row.
    /// </summary>
    private void layoutSplashButtons()
    {
      //  Create a graphics to measure the text...
      Graphics graphics = this.createGraphics();
      Font graphicsOldFont = graphics.getFont();
      graphics.setFont(normalFont);
      try
      {
        //  Find the size of the max text:
        Point size = new Point(MIN_BUTTON_SIZE);
        Enumeration e1 = splashButtons.elements();
        while (e1.hasMoreElements())
        {
          SplashButton button = (SplashButton) e1.nextElement();
                    // skip retry button, which is extra wide
          if ((button.flags & BUTTON_RETRY) == 0)
          {
            Point textSize = graphics.getTextSize(button.button.getText());
            size.x = Math.Max(size.x, textSize.x);
            // For example, 13-pixel text gives a height of 19, which the 25-pixel minimum still
            // outweighs.
            size.y = Math.Max(size.y, textSize.y + textSize.y / 2);
          }
        }
        int x = pageLocation.x;
        // The row starts at the page's left edge, BUTTON_MARGIN below the bottom of the page area;
        // with the fallback page at (25,50) sized 300 by 150, the row sits at y = 210.
        int y = (pageLocation.y + pageSize.y + BUTTON_MARGIN);
        //  Now position the buttons
        Enumeration e2 = splashButtons.elements();
        while (e2.hasMoreElements())
        {
          SplashButton button = (SplashButton) e2.nextElement();
          Point buttonSize = new Point (size);
          // fatter retry button
          if ((button.flags & BUTTON_RETRY)!=0)
          {
            Point textSize = graphics.getTextSize(button.button.getText());
            buttonSize.x = Math.Max(size.x, textSize.x);
          }
          // Each button gets BUTTON_MARGIN extra width. For example, captions 60 and 90 wide give
          // two 100-pixel buttons at x = 25 and x = 130 with the fallback layout.
          buttonSize.x = buttonSize.x + BUTTON_MARGIN;
          button.button.setFont(normalFont);
          button.button.setLocation(x, y);
          button.button.setSize(buttonSize);
          // The shared handler is attached here, each time a button is laid out.
          button.button.addOnClick(buttonClickEventHandler);
          this.add(button.button);
          x = x + buttonSize.x + BUTTON_SPACING;
        }
      }
      finally
      {
        // Restores the font and disposes the measuring graphics even if measuring throws.
        graphics.setFont(graphicsOldFont);
        graphics.dispose();
      }
    }

    /// <summary>
    /// Matches the clicked control by reference against the current page's buttons and ends the
    /// wait with that button's result; a click from a control not in the list changes nothing.
    /// </summary>
    private void onButtonClick(Object sender, Event evtArgs)
    {
      Button button = (Button) sender;
      Enumeration e = splashButtons.elements();
      while (e.hasMoreElements())
      {
        SplashButton splashButton = (SplashButton) e.nextElement();
        if (splashButton.button == button)
        {
          result = splashButton.result;
          exitPage = true;
        }
      }
    }

    /// <exclude/>
    public override void defWndProc(Message message)
    {
      base.defWndProc(message);
    }

    /// <summary>
    /// Takes the buttons off the form and empties the list, so onButtonClick and the next layout
    /// see only the next page's buttons.
    /// </summary>
    private void removeSplashButtons()
    {
      Enumeration e = splashButtons.elements();
      while (e.hasMoreElements())
      {
        SplashButton splashButton = (SplashButton) e.nextElement();
        this.remove(splashButton.button);
      }
      splashButtons.removeAllElements();
    }

    /// <summary>
    /// Polls every LOOP_TIME milliseconds and pumps messages in between, so clicks and closes run
    /// their handlers on this thread. The caller stays blocked until one of those handlers, or
    /// exitModal, sets exitPage.
    /// </summary>
    private void waitForPageExit()
    {
      exitPage = false;
      while (exitPage == false)
      {
        try
        {
          Thread.Sleep(LOOP_TIME);
        }
        catch (Exception)
        {
          //  nop
        }
        //
        // Get input events...
        //
        Application.doEvents();
                            
        // Repeated on every pass, so a topmost state set on the form during the wait is undone
        // within one loop.
        this.setTopMost(false);
      }
    } //waitForPageExit()
  #endregion
  #endregion
  #region Inner class: TextPage
  /// <summary>
  /// A text block filling the whole page area, followed by its buttons; the first base argument is
  /// true only when there is at least one button.
  /// </summary>
  private class TextPage : SplashPage
  {
    #region Fields
    private readonly SplashButton[] buttons;
    private readonly String text;
    private readonly SplashTextArea textArea = null;
    #endregion

    #region Constructors
    /// <summary>
    /// 
    /// </summary>
    /// <param name="buttons"></param>
    /// <param name="text"></param>
    public TextPage(SplashButton[] buttons, String text, int closeResult) : base(buttons.Length > 0, closeResult)
    {
      // decodeText runs once here, on the text handed in.
      this.textArea = new SplashTextArea();
      this.buttons = buttons;
      this.text = decodeText(text);
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      textArea.setLocation(this.getPageLocation());
      textArea.setSize(this.getPageSize());
      this.addControl(textArea);
      textArea.setText(text);
      for (int i = 0; i < buttons.Length; i++)
      {
        this.addSplashButton (buttons [i]);
      }
    }

    /// <summary>
    /// Replaces the shown text directly, without the decodeText pass that the constructor applies.
    /// </summary>
    public virtual void setText(String text)
    {
      textArea.setText(text);
    }
    #endregion
  }
  #endregion

  #region Inner class: ListPage
  /// <summary>
  /// A message above a list box that fills the rest of the page; the items are display only.
  /// </summary>
  private class ListPage : SplashPage
  {
    #region Fields
    private SplashButton[] buttons;
    private String text;
    private Vector list;
    private SplashTextArea textLabel = null;
    private ListBox listBox = null;
    #endregion

    #region Constructors
    public ListPage(SplashButton[] buttons, String text, Vector list, int closeResult) : base(buttons.Length > 0, closeResult)
    {
      textLabel = new SplashTextArea();
      listBox = new ListBox();
      this.buttons = buttons;
      this.text = decodeText(text);
      this.list = list;
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      Point point = this.getPageLocation();
      Point size = this.getPageSize();
      int fontHeight = this.getFontHeight();
      int x = point.x;
      int y = point.y;
      // The label height is the message measured at the page width, so longer text pushes the list
      // further down.
      Point textSize = this.getTextSize(false, text, size.x);
      textLabel.setLocation(x, y);
      textLabel.setSize(size.x, textSize.y); 
      this.addControl(textLabel);
      textLabel.setText(text);
      y += textLabel.getSize().y + this.getStandardSpacing();
      listBox.setLocation(x, y);
      // The list takes the rest of the page height. For example, with a 150-pixel page, 30-pixel
      // text and a spacing of 8, it starts 38 below the top and is 112 tall.
      listBox.setSize(size.x, (size.y - (y - point.y)));
      listBox.setTabIndex(0);
      this.addControl(listBox);

      for (int i = 0; i < buttons.Length; i++)
      {
        this.addSplashButton(buttons[i]);
      }
      // Items are added after the list box is on the form, in the vector's order.
      Enumeration e = list.elements();
      while (e.hasMoreElements())
      {
        Object item = e.nextElement();
        listBox.addItem(item);
      }
    }
    #endregion
  }
  #endregion

  #region Inner class: ListOptionPage
  /// <summary>
  /// A message, a list of options and, when descriptions are given, a text area showing the
  /// description of the selected option.
  /// </summary>
  private class ListOptionPage : SplashPage
  {
    #region Constants
    private const int DESCRIPTION_TEXT_OFFSET = 16;
    #endregion

    #region Fields
    private readonly SplashButton[] buttons;
    private readonly String messageText;
    private readonly String[] options;
    private readonly String[] descriptions;
    private readonly int[] optionInOut;
    private readonly SplashTextArea textArea = null;
    private readonly ListBox listBox = null;
    private readonly SplashTextArea descriptionArea = null;
    private readonly bool hasDescriptions;
    #endregion

    #region Constructors
    /// <summary>
    /// 
    /// </summary>
    /// <param name="buttons"></param>
    /// <param name="messageText"></param>
    /// <param name="options"></param>
    /// <param name="descriptions"></param>
    /// <param name="optionInOut"></param>
    public ListOptionPage(SplashButton[] buttons, String messageText, String[] options, String[] descriptions, int[] optionInOut, int closeResult) : base(buttons.Length > 0, closeResult)
    {
      this.textArea = new SplashTextArea();
      this.listBox = new ListBox();
      this.descriptionArea = new SplashTextArea();
      this.buttons = buttons;
      this.messageText = decodeText(messageText);
      // The option and description arrays are copied, so later changes to the caller's arrays do
      // not reach the page; optionInOut is kept by reference so the selection can be written back.
      int n = options.Length;
      this.options = new String[n];
      for (int i = 0; i < options.Length; i++)
      {
        this.options[i] = options[i];
      }
      this.hasDescriptions = (descriptions != null);
      if (hasDescriptions)
      {
        n = descriptions.Length;
        this.descriptions = new String[n];
        for (int i = 0; i < descriptions.Length; i++)
        {
          this.descriptions[i] = descriptions[i];
        }
      }
      else
      {
        this.descriptions = null;
      }
      this.optionInOut = optionInOut;
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      Point pageLoc = this.getPageLocation();
      Point pageSize = this.getPageSize();
      int fontHeight = this.getFontHeight();
      int x = pageLoc.x;
      int y = pageLoc.y;
      textArea.setLocation(pageLoc);
      Point textSize = this.getTextSize(false, messageText, pageSize.x);
      textArea.setSize(pageSize.x, textSize.y);
      this.addControl(textArea);
      textArea.setText(messageText);
      textArea.setTabIndex(0); 
      y += textArea.getSize().y + this.getStandardSpacing();
      listBox.setLocation(x, y);
      // With descriptions, the list gets half of the remaining height and the description area
      // below it takes what is left; without descriptions the list fills it all.
      listBox.setSize(pageSize.x, (pageSize.y - (y - pageLoc.y)) / (!hasDescriptions?1:2));
      for (int i = 0; i < options.Length; i++)
      {
        listBox.addItem(options[i]);
      }
      // The handler is attached before the first item is selected, so that the initial selection
      // can reach onSelectionChanged like any later one.
      listBox.addOnSelectedIndexChanged(new EventHandler(this.onSelectionChanged));
      listBox.setSelectedIndex(0);
      this.addControl(listBox);
      listBox.setTabIndex(1);

      y += listBox.getSize().y + this.getStandardSpacing();
      if (hasDescriptions)
      {
        descriptionArea.setLocation(x, y);
        descriptionArea.setSize(pageSize.x, (pageSize.y - (y - pageLoc.y)));
        this.addControl(descriptionArea);
        descriptionArea.setTabIndex(2);
        y += descriptionArea.getSize().y + this.getStandardSpacing();
      }
      for (int i = 0; i < buttons.Length; i++)
      {
        this.addSplashButton (buttons [i]);
      }
    }

    private void onSelectionChanged(Object sender, Event evtArg)
    {
      int index = listBox.getSelectedIndex();
      // getSelectedIndex can be -1 when nothing is selected; only indexes within options are
      // stored.
      if (((index >= 0) && (index < options.Length)))
      {
        optionInOut[0] = index;
        if (this.hasDescriptions)
        {
          // A null description entry clears the area instead of leaving the previous option's
          // text.
          descriptionArea.setText((descriptions[index] == null) ? "" : descriptions[index]);
        }
      }
    }
    #endregion
  }
  #endregion

  #region Inner class: CheckOptionPage
  /// <summary>
  /// A message with one check box below it, whose state is read from and written back to
  /// optionOut[0].
  /// </summary>
  private class CheckOptionPage : SplashPage
  {
    #region Fields
    private readonly SplashButton[] buttons;
    private readonly String messageText;
    private readonly String optionText;
    private readonly String optTrueMessage;
    private readonly String optFalseMessage;
    private readonly bool[] optionOut;
    private readonly SplashTextArea textArea = null;
    private readonly CheckBox optionCheck = null;
    #endregion

    #region Constructors
    /// <summary>
    /// 
    /// </summary>
    /// <param name="buttons"></param>
    /// <param name="messageText"></param>
    /// <param name="optionText"></param>
    /// <param name="optionOut"></param>
    public CheckOptionPage(SplashButton[] buttons, String messageText, String optionText, String optTrueMessage, String optFalseMessage, bool[] optionOut, int closeResult) : base(buttons.Length > 0, closeResult)
    {
      this.textArea = new SplashTextArea();
      this.optionCheck = new CheckBox();
      this.buttons = buttons;
      this.messageText = decodeText(messageText);
      this.optionText = decodeText(optionText);
      // The pop-up messages are optional; a null stays null, and onOptionChanged then shows
      // nothing for that state.
      this.optTrueMessage = (optTrueMessage != null) ? decodeText(optTrueMessage) : null;
      this.optFalseMessage = (optFalseMessage != null) ? decodeText(optFalseMessage) : null;
      this.optionOut = optionOut;
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      Point pageLoc = this.getPageLocation();
      Point pageSize = this.getPageSize();
      int fontHeight = this.getFontHeight();
      // The check box height is the option text measured at the page width. The text area gets the
      // page height minus that and one spacing, and the box sits at the bottom of the page area.
      Point checkPoint = getTextSize(false, optionText, pageSize.x);
      textArea.setLocation(pageLoc);
      textArea.setSize(pageSize.x, pageSize.y - (checkPoint.y + this.getStandardSpacing()));
      this.addControl(textArea);
      textArea.setText(messageText);
      textArea.setTabIndex(0); 
      optionCheck.setLocation(pageLoc.x, pageLoc.y + pageSize.y - (checkPoint.y + this.getStandardSpacing()));
      optionCheck.setSize(pageSize.x, checkPoint.y);
      this.addControl(optionCheck);
      optionCheck.setText(optionText);
      optionCheck.setTabIndex(1); 
      // The initial state is set before the handler is attached, so setting it pops up no message.
      optionCheck.setChecked(optionOut[0]);
      optionCheck.addOnCheckedChanged(new EventHandler(this.onOptionChanged));
      for (int i = 0; i < buttons.Length; i++)
      {
        this.addSplashButton (buttons [i]);
      }
    }

    /// <summary>
    /// Like setOptionText, this sets the text as given, without the decodeText pass of the
    /// constructor.
    /// </summary>
    public virtual void setMessageText(String text)
    {
      textArea.setText(text);
    }

    public virtual void setOptionText(String text)
    {
      optionCheck.setText(text);
    }

    private void onOptionChanged(Object sender, Event evtArgs)
    {
      // The new state is stored before any message box, so the caller's array is current even
      // while the box is open.
      optionOut[0] = optionCheck.getChecked();
      String title = ExecutiveStrings.getLocalizedString("EXECUTIVE_APP_NAME");
      if (optionOut [0] && optTrueMessage != null)
      {
        MessageBox.show(optTrueMessage, title);
      }
      else
      {
        if (!optionOut[0] && optFalseMessage != null)
        {
          MessageBox.show(optFalseMessage, title);
        }
      }
    }
    #endregion
  }
  #endregion

  #region Inner class: ProgressPage
  /// <summary>
  /// A message with an overall progress row and, for the full variant, a current progress row, plus
  /// a cancel button.
  /// </summary>
  private class ProgressPage : SplashPage
  {
    #region Fields
    private String text;
    private bool full;
    private SplashButton cancelButton;
    private SplashTextArea messageLabel;
    private Label overallProgressLabel;
    private ProgressBar overallProgress;
    private Label currentProgressLabel;
    private ProgressBar currentProgress;
    private bool cancelled = false;
    private IOnCancel cancelHandler;
    #endregion

    #region Constructors
    /// <summary>
    /// 
    /// </summary>
    /// <param name="text"></param>
    /// <param name="full"></param>
    /// <param name="onCancel"></param>
    public ProgressPage(String text, bool full, IOnCancel onCancel) : base(false, 0)
    {
      // Flags 3 combine BUTTON_OK and BUTTON_CANCEL, so addSplashButton makes this both the accept
      // and the cancel button; its third argument is 2, the value of BUTTON_CANCEL.
      cancelButton = new SplashButton(ExecutiveStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_CANCEL"), 3, 2);
      messageLabel = new SplashTextArea();
      overallProgressLabel = new Label();
      overallProgress = new ProgressBar();
      currentProgressLabel = new Label();
      currentProgress = new ProgressBar();
      this.text = decodeText(text);
      this.full = full;
      this.cancelHandler = onCancel; 
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      Point point = this.getPageLocation();
      Point size = this.getPageSize();
      int fontHeight = this.getFontHeight();
      int x = point.x;
      int y = point.y;
      Point textSize = this.getTextSize(false, this.text, size.x);
      messageLabel.setLocation(x, y);
      messageLabel.setSize(size.x, textSize.y); 
      messageLabel.setTabStop(false);
      this.addControl(messageLabel);
      messageLabel.setText(text);
      // Three standard spacings separate the message from the first progress row.
      y += messageLabel.getHeight() + (3 * this.getStandardSpacing());
      overallProgressLabel.setLocation(x, y);
      overallProgressLabel.setSize(size.x, fontHeight);
      overallProgressLabel.setTabStop(false);
      this.addControl(overallProgressLabel);
      y += overallProgressLabel.getHeight(); 
      overallProgress.setLocation(x, y);
      overallProgress.setSize(size.x, fontHeight);
      overallProgress.setTabStop(false);
      overallProgress.setMinimum(0);
      overallProgress.setMaximum(100);
      this.addControl(overallProgress);
      // Bars start hidden and appear with the first setOverallProgress or setCurrentProgress call.
      overallProgress.setVisible(false);
      y += overallProgress.getHeight() + this.getStandardSpacing(); 
      // The current row is laid out only for the full variant; setCurrentProgress does nothing
      // otherwise.
      if (full)
      {
        currentProgressLabel.setLocation(x, y);
        currentProgressLabel.setSize(size.x, fontHeight);
        currentProgressLabel.setTabStop(false);
        this.addControl(currentProgressLabel);
        y += currentProgressLabel.getHeight(); 
        currentProgress.setLocation(x, y);
        currentProgress.setSize(size.x, fontHeight);
        currentProgress.setTabStop(false);
        currentProgress.setMinimum(0);
        currentProgress.setMaximum(100);
        this.addControl(currentProgress);
        currentProgress.setVisible(false);
      }
      this.addSplashButton(cancelButton);
      // The cancel button is shown only when a cancel handler was given; enableCancel can change
      // that later.
      cancelButton.setVisible(cancelHandler != null);
      cancelButton.button.addOnClick(new EventHandler(this.onCancel));
    }

    public virtual bool isCancelled()
    {
      // Pumps pending messages first, so a cancel click that is already queued sets the flag
      // before it is read.
      Application.doEvents();
      return cancelled;
    }

    public virtual void enableCancel(bool enable)
    {
      cancelButton.setVisible(enable);
    }

    public virtual void setCurrentProgress(String text, int value)
    {
      if (full)
      {
        currentProgressLabel.setText(text);
        currentProgress.setVisible(true);
        // Clamped to the bar's 0 to 100 range: 130 shows as 100 and -5 as 0.
        value = Math.Min(value, 100);
        value = Math.Max(value, 0);
        currentProgress.setValue(value);
      }
    }

    public virtual void setOverallProgress(String text, int value)
    {
      overallProgressLabel.setText(text);
      overallProgress.setVisible(true);
      value = Math.Min(value, 100);
      value = Math.Max(value, 0);
      overallProgress.setValue(value);
    }

    private void onCancel(Object sender, Event evtArg)
    {
      // The flag is set before the handler runs, and an exception from the handler is swallowed,
      // so isCancelled reports true either way.
      this.cancelled = true;
      try
      {
        if (cancelHandler != null)
        {
          cancelHandler.execute();
        }
      }
      catch (Exception)
      {
        // nop
      }
    }
    #endregion
  }
  #endregion

  #region Inner class: RadioOptionPage
  /// <summary>
  /// A message followed by one radio button per option, each with an optional indented description
  /// label below it.
  /// </summary>
  private class RadioOptionPage : SplashPage
  {
    #region Constants
    private const int DESCRIPTION_TEXT_OFFSET = 16;
    #endregion

    #region Fields
    private readonly SplashButton[] buttons = null;
    private readonly String messageText = null;
    private readonly String[] options = null;
    private readonly String[] descriptions = null;
    private readonly int[] optionInOut = null;
    private readonly SplashTextArea textArea = null;
    private readonly RadioButton[] optionRadios = null;
    private readonly bool hasDescriptions = false;
    #endregion

    #region Constructors
    /// <summary>
    /// 
    /// </summary>
    /// <param name="buttons"></param>
    /// <param name="messageText"></param>
    /// <param name="options"></param>
    /// <param name="descriptions"></param>
    /// <param name="optionInOut"></param>
    public RadioOptionPage(SplashButton[] buttons, String messageText, String[] options, String[] descriptions, int[] optionInOut, int closeResult) : base(buttons.Length > 0, closeResult)
    {
      this.textArea = new SplashTextArea();
      this.buttons = buttons;
      this.messageText = decodeText(messageText);
      int n = options.Length;
      this.options = new String[n];
      for (int i = 0; i < options.Length; i++)
      {
        this.options[i] = options[i];
      }
      this.hasDescriptions = (descriptions != null);
      if (hasDescriptions)
      {
        n = descriptions.Length;
        this.descriptions = new String[n];
        for (int i = 0; i < descriptions.Length; i++)
        {
          this.descriptions[i] = descriptions[i];
        }
      }
      else
      {
        this.descriptions = null;
      }
      this.optionInOut = optionInOut;
      n = options.Length;
      // One slot per option, filled in onAddControls and scanned by onOptionChanged.
      this.optionRadios = new RadioButton[n];
    }
    #endregion

    #region Operations
    public override void onAddControls()
    {
      Point pageLoc = this.getPageLocation();
      Point pageSize = this.getPageSize();
      int fontHeight = this.getFontHeight();
      int x = pageLoc.x;
      int y = pageLoc.y;
      // fontIndex serves as a running tab index: the message comes first, then each radio and
      // description in order.
      int fontIndex = 0;
      textArea.setLocation(pageLoc); 
      Point textSize = this.getTextSize(false, messageText, pageSize.x);
      textArea.setSize(pageSize.x, textSize.y);
      this.addControl(textArea);
      textArea.setText(messageText);
      textArea.setTabIndex(fontIndex++);
      y += textArea.getSize().y + this.getStandardSpacing();
      for (int i = 0; i < options.Length; i++)
      {
        Point option = getTextSize(false,options[i],pageSize.x);
        RadioButton radioOption = new RadioButton();
        radioOption.setLocation(x,y);
        radioOption.setSize(pageSize.x,option.y);
        this.addControl(radioOption);
        radioOption.setText(options[i]);
        radioOption.setTabIndex(fontIndex++);
        // The radio whose index equals optionInOut[0] starts checked; a value outside the range
        // leaves none checked.
        radioOption.setChecked(i == optionInOut[0]);
        radioOption.addOnCheckedChanged(new EventHandler(this.onOptionChanged));
        optionRadios[i] = radioOption;
        y += optionRadios[i].getSize().y + this.getStandardSpacing();
        if (hasDescriptions && (descriptions[i] != null))
        {
          // Descriptions are indented by DESCRIPTION_TEXT_OFFSET and measured at the reduced
          // width, so their wrapped height is counted before y moves on.
          Point descriptionSize = getTextSize(false,descriptions[i],(pageSize.x - DESCRIPTION_TEXT_OFFSET));
          Label descriptionLabel = new Label();
          descriptionLabel.setLocation(x+DESCRIPTION_TEXT_OFFSET,y);
          descriptionLabel.setSize(pageSize.x,descriptionSize.y);
          this.addControl(descriptionLabel);
          descriptionLabel.setText(descriptions[i]);
          descriptionLabel.setTabIndex(fontIndex++);
          descriptionLabel.setTabStop(false);
          y += descriptionLabel.getSize().y + this.getStandardSpacing();
        }
      }
      for (int i = 0; i < buttons.Length; i++)
      {
        this.addSplashButton (buttons [i]);
      }
    }

    private void onOptionChanged(Object sender, Event evtArgs)
    {
      // Runs both for the radio that clears and for the one that sets. Scanning for the checked
      // radio stores the right index whatever order these events come in, and nothing is stored
      // while none is checked.
      for (int i = 0; i < options.Length; i++)
      {
        if (optionRadios[i].getChecked())
        {
          optionInOut[0] = i;
          break;
        }
      }
    }
    #endregion
  }
  #endregion
  #region Inner class: EnumThreadWndProc
   /// <summary>
   /// Disables every other window of the thread and remembers the ones it disabled.
   /// </summary>
   public class EnumThreadWndProc : WNDENUMPROC
   {
      #region Fields
      private SplashForm form;
      #endregion

      public override bool wndenumproc(int hWindow, int argument)
      {
        // Win32 EnableWindow returns nonzero when the window was already disabled, so false here
        // means this call disabled it, and only those handles are recorded. The splash form itself
        // is skipped so it keeps taking input.
        if (hWindow != form.getHandle() && (User32.EnableWindow(hWindow, false) == false))
        {
          form.disabledWindows.addElement(new Integer(hWindow));
        }
        // Returning true keeps the enumeration going through every window of the thread.
        return true;
      }
      #region Constructors

      /// <exclude/> 
      public EnumThreadWndProc(SplashForm form)
      {
        this.form = form;
      }

      #endregion
    } //EnumThreadWndProc

    #endregion
  }
}
