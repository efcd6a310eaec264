/*
 * Shows a message dialog drawn with the application's flat controls: a caption, an optional system
 * icon, a message label and up to three buttons. The style word passed to show() packs three
 * fields: a button set, a default-button choice and an icon. The constructor decodes these fields
 * with calcStyle. It then sets the button widths and sizes the window around the measured message
 * text. The modal show() overloads all end in one method, which waits for the dialog and returns a
 * number set by the clicked button's handler. showNonModal instead returns the form while it is
 * still open.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.fenvovio.jgl.adapters;
using StringBuffer = java.lang.StringBuffer;
using Integer = java.lang.Integer;

namespace com.renvonix.ui
{
    /// <summary>
    /// Provides methods for displaying message dialogs.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
    public class FlatMessageBox : ResourceForm, INonLocalizable
    {
        /*
         * Style options
         */

        public const int OK = 0;
        /// <summary>
        /// Button-set styles sit in the low three bits (mask 0x0007). OK, value 0, is also what the
        /// unlisted value 7 falls back to, because calcButtons sends it to the default case.
        /// </summary>
        public const int OKCANCEL = 1;
        public const int ABORTRETRYIGNORE = 2;
        public const int YESNOCANCEL = 3;
        public const int YESNO = 4;
        public const int RETRYCANCEL = 5;
        public const int OKOKTOALL = 6;

        /// <summary>
        /// Default-button choices sit in bits 8 and 9 (mask 0x0300). DEFBUTTON1 is zero, so a style
        /// without this flag focuses the first button. The value 0x0300, with both bits set,
        /// matches neither other constant and also ends on the first button.
        /// </summary>
        public const int DEFBUTTON1 = 0x00000000;
        public const int DEFBUTTON2 = 0x00000100;
        public const int DEFBUTTON3 = 0x00000200;

        /// <summary>
        /// Icon choices sit in bits 4 to 6 (mask 0x0070), and several names share one value.
        /// calcIcons compares the masked value for equality, so OR-ing two icon flags picks a
        /// different icon: 0x10 | 0x20 gives 0x30, which is the warning icon.
        /// </summary>
        public const int ICONASTERISK = 0x40;
        public const int ICONERROR = 0x10;
        public const int ICONEXCLAMATION = 0x30;
        public const int ICONHAND = 0x10;
        public const int ICONINFORMATION = 0x40;
        public const int ICONQUESTION = 0x20;
        public const int ICONSTOP = 0x10;
        public const int ICONWARNING = 0x30;

        /// <summary>
        /// Button metrics in pixels. BUTTON_WIDTH is only a minimum; checkButtonWidths widens every
        /// button to fit the longest label.
        /// </summary>
        private const int BUTTON_WIDTH = 70;
        private const int BUTTON_HEIGHT = 23;
        private const int BUTTON_SPACING = 8;

        /// <summary>
        /// Layout gaps in pixels, used by formatMessage. MIDDLE_TO_BUTTONS_SPACING is added to the
        /// width when the icon is shown.
        /// </summary>
        private const int MARGIN = 16;
        private const int BOTTOM_MARGIN = 8;
        private const int MIDDLE_TO_BUTTONS_SPACING = 16;
        private const int PICTURE_LABEL_SPACE = 16;

        /// <summary>
        /// Reference DPI. setScalingFactor divides it by the screen's DPI to scale the autoscale
        /// base size.
        /// </summary>
        private static float DPI_NORMAL_FONT = 96.0f;

        /// <summary>
        /// Instance field initializers run before the constructor body, so initForm and calcButtons
        /// can already read these localized labels.
        /// </summary>
        private readonly string OK_TEXT = LString.getLocalizedString("DLG_Common_0");
        private readonly string CANCEL_TEXT = LString.getLocalizedString("DLG_Common_1");
        private readonly string ABORT_TEXT = LString.getLocalizedString("DLG_FlatMessageBox_1409");
        private readonly string RETRY_TEXT = LString.getLocalizedString("DLG_FlatMessageBox_1410");
        private readonly string YES_TEXT = LString.getLocalizedString("DLG_Common_6");
        private readonly string NO_TEXT = LString.getLocalizedString("DLG_Common_7");
        private readonly string OK_TO_ALL_TEXT = LString.getLocalizedString("DLG_Common_8");

        /// <summary>
        /// Holds 2 until a click handler overwrites it. Closing the window without a button click
        /// therefore makes show() return 2.
        /// </summary>
        private int result = 2;
        /// <summary>
        /// Keeps the full flag word, so that each click handler can mask out the button set again.
        /// </summary>
        private int style = 0;
        private Label messageLabel = new Label();
        private FlatButton defButton1 = new FlatButton();
        private PictureBox picture = new PictureBox();
        private FlatButton defButton3 = new FlatButton();
        private FlatButton defButton2 = new FlatButton();

        /// <summary>
        /// Creates a FlatMessageBox
        /// </summary>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The dialog title</param>
        /// <param name="style">The style of the dialog box</param>
        /// <param name="button1Text">The text for the first button</param>
        /// <param name="button2Text">The text for the second button</param>
        /// <param name="button3Text">The text for the third button</param>
        private FlatMessageBox(String text, String caption, int style,
                String button1Text, String button2Text, String button3Text)
        {
            // initForm must come first: it creates the layout and the click wiring that calcStyle
            // and addMessage later change.
            initForm();
            initUIScheme();

            if (caption != null)
            {
                setText(caption);
            }

            this.style = style;

            // Runs before the custom button texts are applied, so those texts replace the labels
            // calcButtons chose. It also runs before addMessage, so the icon's visibility is known
            // when the layout is computed.
            calcStyle();

            if (button1Text != null)
            {
                defButton1.setText(button1Text);
            }

            if (button2Text != null)
            {
                defButton2.setText(button2Text);
            }

            if (button3Text != null)
            {
                defButton3.setText(button3Text);
            }

            // Placed after all labels are final and buttons shown or hidden, because widths are
            // measured from visible label text. It also precedes addMessage, since formatMessage
            // reads defButton1's width to place the buttons.
            checkButtonWidths();

            // With null or empty text, formatMessage never runs, and the controls keep the fixed
            // positions and sizes set in initForm.
            if (text != null && text.Length > 0)
            {
                addMessage(text);
            }
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="text">The dialog text</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(String text)
        {
            // Style 0 means a single OK button, no icon and the first button as default.
            return show(null, text, null, 0, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(String text, String caption)
        {
            return show(null, text, caption, 0, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <param name="style">The style of the dialog box</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(String text, String caption, int style)
        {
            return show(null, text, caption, style, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(Form owner, String text)
        {
            return show(owner, text, null, 0, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(Form owner, String text, String caption)
        {
            return show(owner, text, caption, 0, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <param name="style">The style of the dialog box</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(Form owner, String text, String caption, int style)
        {
            return show(owner, text, caption, style, null, null, null);
        }

        /// <summary>
        /// Displays a standard message dialog over the form that holds the given page or control.
        /// </summary>
        public static int show(Control owner, String text, String caption, int style)
        {
            // Climbs the parent chain until it reaches a Form, so a control nested at any depth
            // still finds its window.
            while (owner != null && !(owner is Form))
                owner = owner.getParent();
            // If no ancestor is a Form, owner ends as null and the dialog is shown without an
            // owner.
            return show((Form)owner, text, caption, style);
        }

        /// <summary>
        /// Displays a standard message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <param name="style">The style of the dialog box</param>
        /// <param name="button1Text">The text for the first button</param>
        /// <param name="button2Text">The text for the second button</param>
        /// <param name="button3Text">The text for the third button</param>
        /// <returns>The result of the dialog interaction</returns>
        public static int show(Form owner, String text, String caption, int style,
                String button1Text, String button2Text, String button3Text)
        {
            FlatMessageBox mb = new FlatMessageBox(text, caption, style, button1Text, button2Text, button3Text);
            // showDialog blocks until the form closes, either from close() in a click handler or
            // by the user closing the window.
            mb.showDialog(owner);
            
            // The result is copied before dispose, which tears down the form and its controls.
            int result = mb.result;
            mb.dispose();
            return result;
        }

        /// <summary>
        /// Display a non-modal message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <param name="style">The style of the dialog box</param>
        public static FlatMessageBox showNonModal(Form owner, String text, String caption, int style)
        {
            return showNonModal(null, text, caption, style, false, null, null, null);
        }

        /// <summary>
        /// Display a non-modal message dialog.
        /// </summary>
        /// <param name="owner">The owner of the dialog</param>
        /// <param name="text">The dialog text</param>
        /// <param name="caption">The title of the dialog box</param>
        /// <param name="style">The style of the dialog box</param>
        /// <param name="modal">Set the dialog to false</param>
        /// <param name="button1Text">The text for the first button</param>
        /// <param name="button2Text">The text for the second button</param>
        /// <param name="button3Text">The text for the third button</param>
        public static FlatMessageBox showNonModal(Form owner, String text, String caption, int style,
            bool modal, String button1Text, String button2Text, String button3Text)
        {

            FlatMessageBox mb = new FlatMessageBox(text, caption, style, button1Text, button2Text, button3Text);
            if (owner != null)
            {
                mb.setOwner(owner);
            }

            // show() returns at once. bringToFront and update raise the window and paint it now,
            // without waiting for the message loop.
            mb.show();
            mb.bringToFront();
            mb.update();
            // The form is returned still open; unlike the modal path, nothing here disposes it.
            return mb;
        }

        /// <summary>
        /// dispose all resources
        /// </summary>
        public override void dispose()
        {
            // The null check lets a later dispose skip the picture, because picture is set to null
            // below.
            if (picture != null)
            {
                // The icon set in calcIcons is disposed together with its PictureBox.
                Image image = picture.getImage();
                if (image != null)
                {
                    image.dispose();
                }

                picture.setImage(null);
                picture.dispose();
                picture = null;
            }
            // Each label is cleared before its control is disposed. The base form is disposed
            // last, after its children.
            messageLabel.setText(null);
            messageLabel.dispose();
            defButton1.setText(null);
            defButton1.dispose();
            defButton2.setText(null);
            defButton2.dispose();
            defButton3.setText(null);
            defButton3.dispose();

            base.dispose();
        }

        /// <summary>
        /// On Create Handle
        /// </summary>
        [JavaFlags(4)]
        public override void onCreateHandle(Event @event)
        {
            // Only when autoscaling is on, the base size is set before base.onCreateHandle so that
            // it is in place as the handle is created.
            if (getAutoScale())
            {
                setScalingFactor();
            }

            base.onCreateHandle(@event);
        }

        /// <summary>
        /// Gives all three buttons one shared width: the largest of BUTTON_WIDTH and the widths
        /// needed by the visible labels. For example, labels needing 60 and 110 pixels make every
        /// button 110 wide, while short labels keep 70. Hidden buttons count as 0.
        /// </summary>
        private void checkButtonWidths()
        {
            int maxWidth = BUTTON_WIDTH;
            maxWidth = System.Math.Max(maxWidth, getRequiredWidth(defButton1));
            maxWidth = System.Math.Max(maxWidth, getRequiredWidth(defButton2));
            maxWidth = System.Math.Max(maxWidth, getRequiredWidth(defButton3));

            defButton1.setWidth(maxWidth);
            defButton2.setWidth(maxWidth);
            defButton3.setWidth(maxWidth);
        }

        /// <summary>
        /// Measures the label in the form's font and adds 20 pixels of padding. A hidden or null
        /// button returns 0, so it never widens the others.
        /// </summary>
        private int getRequiredWidth(FlatButton button)
        {
            int requiredWidth = 0;

            if (button != null && button.getVisible())
            {
                // A temporary screen Graphics is used for measuring; its font is restored and the
                // object disposed before returning.
                Graphics g = Graphics.createScreenGraphics();
                Font oldFont = g.getFont();

                g.setFont(getFont());
                requiredWidth = g.getTextSize(button.getText()).x + 20;
                g.setFont(oldFont);
                g.dispose();
            }

            return requiredWidth;
        }

        /// <summary>
        /// Finds the widest line of the message in the form's font, then calls formatMessage with
        /// that width and the line count and sets the label text. For "a\nbc": lineCount is 1; the
        /// first pass measures "a" and leaves "bc"; the second pass measures "bc"; maxTextWidth is
        /// the wider of the two.
        /// </summary>
        private void addMessage(String text)
        {
            Graphics g = Graphics.createScreenGraphics();
            Font oldFont = g.getFont();

            g.setFont(getFont());

            CharBuffer chbuf = new CharBuffer(text.ToCharArray());
            String remainingText = text;
            int maxTextWidth = 0;
            // The number of '\n' characters, so the line count is this plus one.
            int lineCount = chbuf.count('\n');
            String[] lines = new String[lineCount + 1];

            if (chbuf.contains('\n'))
            {
                int lineStartPosition = 0;
                for (int i = 0; i <= lineCount; i++)
                {
                    int lineEndPosition;
                    if (i == lineCount)
                    {
                        lineEndPosition = remainingText.Length;
                    }
                    else
                    {
                        // The position of the next newline inside the not-yet-consumed text.
                        // lineStartPosition stays 0, so Substring(0, position) is exactly the
                        // current line.
                        lineEndPosition = remainingText.IndexOf("\n");
                    }
                    Point size = g.getTextSize(remainingText.Substring(lineStartPosition, lineEndPosition));
                    int width = size.x;
                    if (width > maxTextWidth)
                    {
                        maxTextWidth = width;
                    }

                    if (i != lineCount)
                    {
                        // Drops the measured line and its newline, so the next pass starts at the
                        // following line.
                        remainingText = remainingText.Substring(lineEndPosition + 1);
                    }
                }
            }
            else
            {
                Point size = g.getTextSize(text);
                maxTextWidth = size.x;
            }

            // A one-line message next to a visible icon gets a leading newline. The label becomes
            // two lines high and the text sits one line lower beside the icon. The width was
            // already measured without this newline.
            if (lineCount == 0 && picture.getVisible())
            {
                text = '\n' + text;
                lineCount++;
            }

            // Receives the number of lines, one more than the newline count.
            formatMessage(maxTextWidth, lineCount + 1);
            messageLabel.setText(text);

            g.setFont(oldFont);
            g.dispose();
        }

        /// <summary>
        /// Shows, hides and labels the three buttons for one button-set value. Every case makes
        /// defButton1 visible, so formatMessage always counts at least one button.
        /// </summary>
        private void calcButtons(int style)
        {
            switch (style)
            {
                case OKCANCEL:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.hide();
                    defButton1.setText(OK_TEXT);
                    defButton2.setText(CANCEL_TEXT);
                    break;
                case ABORTRETRYIGNORE:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.setVisible(true);
                    defButton1.setText(ABORT_TEXT);
                    defButton2.setText(RETRY_TEXT);
                    defButton3.setText(CANCEL_TEXT);
                    // Escape maps to the third button here and in YESNOCANCEL. Other styles keep
                    // defButton2, set as the cancel button in initForm.
                    setCancelButton(defButton3);
                    break;
                case YESNOCANCEL:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.setVisible(true);
                    defButton1.setText(YES_TEXT);
                    defButton2.setText(NO_TEXT);
                    defButton3.setText(CANCEL_TEXT);
                    setCancelButton(defButton3);
                    break;
                case YESNO:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.setVisible(true);
                    defButton3.hide();
                    defButton1.setText(YES_TEXT);
                    defButton2.setText(NO_TEXT);
                    // Gives keyboard focus to the Yes button.
                    defButton1.select();
                    break;
                case RETRYCANCEL:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.hide();
                    defButton1.setText(RETRY_TEXT);
                    defButton2.setText(CANCEL_TEXT);
                    break;
                case OKOKTOALL:
                    defButton1.setVisible(true);
                    defButton2.setVisible(true);
                    defButton3.hide();
                    defButton1.setText(OK_TEXT);
                    defButton2.setText(OK_TO_ALL_TEXT);
                    break;
                // Also covers any value without its own case.
                case OK:
                default:
                    defButton1.setVisible(true);
                    defButton2.hide();
                    defButton3.hide();
                    defButton1.setText(OK_TEXT);
                    break;
            }
        }

        /// <summary>
        /// Compares the masked icon value exactly and loads a predefined system icon (LoadIcon with
        /// instance 0). Any other value, including 0, hides the picture, and formatMessage then
        /// leaves room only for the label.
        /// </summary>
        private void calcIcons(int style)
        {
            if (style == ICONHAND || style == ICONERROR)
            {
                picture.setVisible(true);
                int handle = Windows.LoadIcon(0, 32513 /* IDI_HAND */);
                picture.setImage(new Icon(handle));
            }
            else if (style == ICONASTERISK || style == ICONINFORMATION)
            {
                picture.setVisible(true);
                int handle = Windows.LoadIcon(0, 32516 /* IDI_ASTERISK */);
                picture.setImage(new Icon(handle));
            }
            else if (style == ICONEXCLAMATION || style == ICONWARNING)
            {
                picture.setVisible(true);
                int handle = Windows.LoadIcon(0, 32515 /* IDI_WARNING */);
                picture.setImage(new Icon(handle));
            }
            else if (style == ICONSTOP)
            {
                picture.setVisible(true);
                int handle = Windows.LoadIcon(0, 32513 /* IDI_HAND */);
                picture.setImage(new Icon(handle));
            }
            else if (style == ICONQUESTION)
            {
                picture.setVisible(true);
                int handle = Windows.LoadIcon(0, 32514 /* IDI_QUESTION */);
                picture.setImage(new Icon(handle));
            }
            else
            {
                picture.setVisible(false);
            }
        }

        /// <summary>
        /// Splits the style into its three fields. For example, 0x123 gives button set 3
        /// (YESNOCANCEL), default flag 0x100 (second button) and icon 0x20 (question).
        /// </summary>
        private void calcStyle()
        {
            calcButtons(style & 0x0007);

            int buttonFlags = style & 0x0300;
            if (buttonFlags == DEFBUTTON3)
            {
                setAcceptButton(defButton3);
            }
            else if (buttonFlags == DEFBUTTON2)
            {
                setAcceptButton(defButton2);
            }
            else
            {
                setAcceptButton(defButton1);
            }

            calcIcons(style & 0x0070);
        }

        /// <summary>
        /// Sizes the label, window and buttons from the text extent. Example: width 200, 2 lines of
        /// font height 13, and a visible 32×32 icon give a label of 200×26. The client size is then
        /// 280×95. Two 70-pixel buttons need 180, so the width stays 280. The buttons go to x 66
        /// and 144 at y 64.
        /// </summary>
        private void formatMessage(int maxTextWidth, int lineCount)
        {
            Font font = messageLabel.getFont();
            FontMetrics fontMetrics = font.getFontMetrics();

            int labelWidth = maxTextWidth;
            int labelHeight = fontMetrics.height * lineCount;
            messageLabel.setSize(labelWidth, labelHeight);

            int pictureWidth = picture.getSize().x;
            int pictureHeight = picture.getSize().y;

            // 63 equals MARGIN + MIDDLE_TO_BUTTONS_SPACING + BOTTOM_MARGIN + BUTTON_HEIGHT
            // (16+16+8+23). The tallest of the label and the icon is added to it.
            int clientHeight = 63;
            if (picture.getVisible())
            {
                clientHeight += System.Math.Max(labelHeight, pictureHeight);
            }
            else
            {
                clientHeight += labelHeight;
            }

            // ICONQUESTION's value, 32, serves here as a pixel amount: MARGIN on each side.
            int clientWidth = labelWidth + ICONQUESTION;
            if (picture.getVisible())
            {
                clientWidth += pictureWidth + MIDDLE_TO_BUTTONS_SPACING;
            }

            int buttonCount = 0;
            int buttonWidth = defButton1.getWidth();
            // Starts with the same 32-pixel side margins. The visible buttons' total width and the
            // gaps between them are then added.
            int buttonSpacing = ICONQUESTION;
            if (defButton1.getVisible())
                buttonCount++;
            if (defButton2.getVisible())
                buttonCount++;
            if (defButton3.getVisible())
                buttonCount++;
            buttonSpacing += (buttonCount - 1) * BUTTON_SPACING +
                    buttonCount * buttonWidth;

            // The window is as wide as the wider of the content and the button row.
            int clientWidthAdj = System.Math.Max(clientWidth, buttonSpacing);
            this.setClientSize(clientWidthAdj, clientHeight);

            picture.setLocation(MARGIN, MARGIN);


            int startMessageX = MARGIN;
            if (picture.getVisible())
                startMessageX = startMessageX + pictureWidth + PICTURE_LABEL_SPACE;
            messageLabel.setLocation(startMessageX, MARGIN);

            // Centers the row of visible buttons. Hidden buttons are still placed after them but
            // are not drawn.
            int buttonX = (clientWidthAdj - buttonCount * buttonWidth -
                    (buttonCount - 1) * BUTTON_SPACING) / 2;
            // The buttons are anchored to the bottom edge, BOTTOM_MARGIN above it.
            int buttonY = clientHeight - BOTTOM_MARGIN - BUTTON_HEIGHT;

            defButton1.setLocation(buttonX, buttonY);
            buttonX = buttonX + defButton1.getWidth() + BUTTON_SPACING;
            defButton2.setLocation(buttonX, buttonY);
            buttonX = buttonX + defButton2.getWidth() + BUTTON_SPACING;
            defButton3.setLocation(buttonX, buttonY);
        }

        private void initUIScheme()
        {
            setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
        }

        /// <summary>
        /// Sets the return value for the first button according to the button set, then closes. For
        /// the OK and OKOKTOALL sets it returns 1.
        /// </summary>
        private void defButton1Clicked(Object @object, Event @event)
        {
            switch (style & 0x0007)
            {
                case OKCANCEL:
                    result = 1;
                    break;
                case ABORTRETRYIGNORE:
                    result = 3;
                    break;
                case YESNOCANCEL:
                    result = 6;
                    break;
                case YESNO:
                    result = 6;
                    break;
                case RETRYCANCEL:
                    result = 4;
                    break;
                default:
                    result = 1;
                    break;
            }

            close();
        }

        private void defButton2Clicked(Object @object, Event @event)
        {
            switch (style & 0x0007)
            {
                case OKCANCEL:
                    result = 2;
                    break;
                case ABORTRETRYIGNORE:
                    result = 4;
                    break;
                case YESNOCANCEL:
                    result = 7;
                    break;
                case YESNO:
                    result = 7;
                    break;
                case RETRYCANCEL:
                    result = 2;
                    break;
                // This returns 5, the same number as the third button in ABORTRETRYIGNORE, so a
                // caller tells them apart only by the style it passed.
                case OKOKTOALL:
                    result = 5;
                    break;
                default:
                    result = 1;
                    break;
            }

            close();
        }

        /// <summary>
        /// Only ABORTRETRYIGNORE (5) and YESNOCANCEL (2) get their own values; every other set
        /// returns 1.
        /// </summary>
        private void defButton3Clicked(Object @object, Event @event)
        {
            switch (style & 0x0007)
            {
                case ABORTRETRYIGNORE:
                    result = 5;
                    break;
                case YESNOCANCEL:
                    result = 2;
                    break;
                default:
                    result = 1;
                    break;
            }

            close();
        }

        /// <summary>
        /// Scales the font's average width and height by 96 divided by the screen DPI and rounds
        /// them, then uses the result as the autoscale base size. At 120 DPI the factor is 0.8, so
        /// a height of 16 becomes 13.3 and rounds to 13.
        /// </summary>
        private void setScalingFactor()
        {
            Graphics g = createGraphics();
            float dotsPerX = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(g.getHandle(), 88 /* LOGPIXELSX */);
            float dotsPerY = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(g.getHandle(), 90 /* LOGPIXELSY */);
            int width = Utilities.doubleToInt(dotsPerX * g.getFont().getFontMetrics().averageWidth + 0.5);
            int height = Utilities.doubleToInt(dotsPerY * g.getFont().getFontMetrics().height + 0.5);
            setAutoScaleBaseSize(new Point(width, height));
            g.dispose();
        }

        /// <summary>
        /// Sets the fixed form properties and the starting layout, then wires the three click
        /// handlers. The texts, visibility, accept/cancel buttons and positions set here are later
        /// replaced by calcStyle, checkButtonWidths and formatMessage.
        /// </summary>
        private void initForm()
        {
            setText("");
            setBorderStyle(FormBorderStyle.FIXED_DIALOG);
            setMaximizeBox(false);
            setMinimizeBox(false);
            setStartPosition(FormStartPosition.CENTER_SCREEN);
            setAcceptButton(defButton1);
            setCancelButton(defButton2);

            picture.setLocation(new Point(MARGIN, MARGIN));
            picture.setSize(new Point(ICONQUESTION, ICONQUESTION));
            picture.setTabIndex(4);
            picture.setTabStop(false);
            picture.setText("");

            messageLabel.setLocation(new Point(72, 16));
            messageLabel.setSize(new Point(88, 48));
            messageLabel.setTabIndex(0);
            messageLabel.setTabStop(false);
            messageLabel.setText("");
            messageLabel.setUseMnemonic(false);

            defButton1.setLocation(new Point(16, 88));
            defButton1.setSize(new Point(BUTTON_WIDTH, BUTTON_HEIGHT));
            defButton1.setTabIndex(1);
            defButton1.setText(OK_TEXT);
            defButton1.setDialogResult(DialogResult.NONE);
            // The handler is bound by the method name in a string, so renaming defButton1Clicked
            // breaks this binding without a compile error.
            defButton1.addOnClick(new com.ms.wfc.core.EventHandler(this, "defButton1Clicked"));

            defButton2.setLocation(new Point(66, 88));
            defButton2.setSize(new Point(BUTTON_WIDTH, BUTTON_HEIGHT));
            defButton2.setTabIndex(2);
            defButton2.setText(NO_TEXT);
            defButton2.setDialogResult(DialogResult.NONE);
            defButton2.addOnClick(new com.ms.wfc.core.EventHandler(this, "defButton2Clicked"));

            defButton3.setLocation(new Point(116, 88));
            defButton3.setSize(new Point(BUTTON_WIDTH, BUTTON_HEIGHT));
            defButton3.setTabIndex(3);
            defButton3.setText(CANCEL_TEXT);
            defButton3.setDialogResult(DialogResult.NONE);
            defButton3.addOnClick(new com.ms.wfc.core.EventHandler(this, "defButton3Clicked"));

            // Adds all five controls to the form as its children in one call.
            setNewControls(new Control[] {
                defButton2,
                defButton3,
                picture,
                defButton1,
                messageLabel});
        }

        /// <summary>
        /// A manual harness: it shows a series of modal dialogs with short, long, multi-line and
        /// 20-line texts and several icon and button combinations.
        /// </summary>
        public static void main(String[] args)
        {
            ApplicationContext.initializeClass(new ProblemReporter());

            String shortMessage = "Test";
            String longMessage = "This is a very long test message that should "
                    + "make the dialog very wide.  This is a very long test message "
                    + "that should make the dialog very wide.";

            String shortMultipleMessage = shortMessage + '\n' + shortMessage + '\n'
                    + shortMessage;
            String longMultipleMessage = longMessage + '\n' + longMessage + '\n'
                    + longMessage;

            StringBuffer message = new StringBuffer();
            // Builds "0\n1\n…\n19", twenty lines for testing a tall label.
            for (int i = 0; i < 20; i++)
            {
                if (i > 0)
                {
                    message.append('\n');
                }
                message.append(Integer.toString(i));
            }
            String manyMessages = message.ToString();

            String caption = "Caption";

            show(shortMessage);
            show(longMessage);
            show(shortMultipleMessage);
            show(longMultipleMessage);
            show(manyMessages);

            show(shortMessage, caption, ICONERROR);
            show(longMessage, caption, ICONERROR);
            show(shortMultipleMessage, caption, ICONERROR);
            show(longMultipleMessage, caption, ICONERROR);
            show(manyMessages, caption, ICONERROR);

            show(shortMessage, caption, ICONEXCLAMATION | OKCANCEL);
            show(longMessage, caption, ICONEXCLAMATION | OKCANCEL);
            show(shortMultipleMessage, caption, ICONEXCLAMATION | OKCANCEL);
            show(longMultipleMessage, caption, ICONEXCLAMATION | OKCANCEL);
            show(manyMessages, caption, ICONEXCLAMATION | OKCANCEL);

            show(shortMessage, caption, ICONQUESTION | YESNOCANCEL);
            show(longMessage, caption, ICONQUESTION | YESNOCANCEL);
            show(shortMultipleMessage, caption, ICONQUESTION | YESNOCANCEL);
            show(longMultipleMessage, caption, ICONQUESTION | YESNOCANCEL);
            show(manyMessages, caption, ICONQUESTION | YESNOCANCEL);
        }
    }
}
