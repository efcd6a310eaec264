/*
 * Shows a fixed-size, centred modal message box whose buttons are chosen by OR-ing the BUTTON_
 * flags, and reports which button the user clicked. showMessage builds the dialog, and the
 * constructor stores the options and lays out the form through initForm. showMessage then blocks
 * in showDialog until a click handler sets result and closes the form. The value returned is a
 * single BUTTON_ flag, or closeResultID when the form is closed without any button being clicked.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.executive.setup
{
    /// <summary>
    /// A modal dialog that displays a message and waits for the user to click one of a set of buttons.
    /// </summary>
    public class MessageDialog : Form
    {
        /// <summary>Retry button flag.</summary>
        public const int BUTTON_RETRY = 1;

        /// <summary>Continue button flag.</summary>
        public const int BUTTON_CONTINUE = 2;

        /// <summary>Cancel button flag.</summary>
        public const int BUTTON_CANCEL = 4;

        /// <summary>Exit button flag.</summary>
        public const int BUTTON_EXIT = 8;

        /// <summary>
        /// Every button shares this size. Its x of 75 and SPACING are the inputs to the centring
        /// arithmetic in initForm.
        /// </summary>
        private static readonly Point BUTTON_SIZE = new Point(75, 23);
        private const int SPACING = 8;

        private readonly Label messageLabel = new Label();
        private readonly Button retryButton = new Button();
        private readonly Button continueButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly Button exitButton = new Button();

        private readonly string message;
        /// <summary>
        /// A bit mask of the BUTTON_ flags. They are the distinct powers 1, 2, 4 and 8, so any set
        /// of buttons can be combined with |.
        /// </summary>
        private readonly int buttonIDs;
        private readonly int acceptButtonID;
        private readonly int cancelButtonID;
        private readonly int closeResultID;
        /// <summary>
        /// Holds the answer showMessage returns. A click handler overwrites it; otherwise it keeps
        /// closeResultID.
        /// </summary>
        private int result;

        private MessageDialog(string message, int buttonIDs, int acceptButtonID, int cancelButtonID, int closeResultID)
        {
            this.message = message;
            this.buttonIDs = buttonIDs;
            this.acceptButtonID = acceptButtonID;
            this.cancelButtonID = cancelButtonID;
            this.closeResultID = closeResultID;
            // Seeding result here means that closing the window without a button, such as from the
            // title bar, still yields a value the caller chose.
            result = closeResultID;
            initForm();
        }

        /// <summary>
        /// Shows a message and allows the user to select a response using the provided buttons.
        /// </summary>
        public static int showMessage(string message, int buttonIDs,
            int acceptButtonID, int cancelButtonID, int closeResultID)
        {
            MessageDialog dialog = new MessageDialog(message, buttonIDs, acceptButtonID, cancelButtonID, closeResultID);
            // This blocks until one of the handlers or the window itself closes the form, so
            // dialog.result is final when it is read below.
            dialog.showDialog();
            return dialog.result;
        }

        private void initForm()
        {
            setText(SetupStrings.getLocalizedString("EXECUTIVE_APP_NAME"));
            setAutoScaleBaseSize(new Point(5, 13));
            setBorderStyle(FormBorderStyle.FIXED_DIALOG);
            setClientSize(new Point(507, 190));
            setMaximizeBox(false);
            setMinimizeBox(false);
            setStartPosition(FormStartPosition.CENTER_SCREEN);
            setBackColor(Color.WHITE);

            messageLabel.setLocation(new Point(8, 8));
            messageLabel.setSize(new Point(488, 144));
            messageLabel.setTabStop(false);
            messageLabel.setText(message);

            retryButton.setLocation(new Point(112, 160));
            retryButton.setSize(BUTTON_SIZE);
            retryButton.setTabIndex(0);
            retryButton.setText(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_RETRY"));
            retryButton.addOnClick(new EventHandler(onRetry));

            continueButton.setLocation(new Point(208, 160));
            continueButton.setSize(BUTTON_SIZE);
            continueButton.setTabIndex(1);
            continueButton.setText(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_CONTINUE"));
            continueButton.addOnClick(new EventHandler(onContinue));

            cancelButton.setLocation(new Point(304, 160));
            cancelButton.setSize(BUTTON_SIZE);
            cancelButton.setTabIndex(2);
            cancelButton.setText(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_CANCEL"));
            cancelButton.addOnClick(new EventHandler(onCancel));

            exitButton.setLocation(new Point(304, 160));
            exitButton.setSize(BUTTON_SIZE);
            exitButton.setTabIndex(3);
            exitButton.setText(SetupStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT"));
            exitButton.addOnClick(new EventHandler(onExit));

            // Counts the set flags so the row of visible buttons can be centred. Bits outside the
            // four flags are ignored.
            int buttonCount = 0;
            if ((buttonIDs & BUTTON_RETRY) != 0) buttonCount += 1;
            if ((buttonIDs & BUTTON_CONTINUE) != 0) buttonCount += 1;
            if ((buttonIDs & BUTTON_CANCEL) != 0) buttonCount += 1;
            if ((buttonIDs & BUTTON_EXIT) != 0) buttonCount += 1;

            // This centres the visible buttons in the 507-wide client area. For example, with 2
            // buttons 75 wide and SPACING 8: (507 - (150 + 8)) / 2 = 174. With no flags set, the
            // expression becomes (507 + 8) / 2.
            int xloc = (getClientSize().x - (buttonCount * BUTTON_SIZE.x + (buttonCount - 1) * SPACING)) / 2;
            // Every button is laid out on the same row at y 160. Only x changes below, so reading
            // y from retryButton is enough.
            int yloc = retryButton.getLocation().y;

            // Buttons are placed left to right in the fixed order retry, continue, cancel, exit,
            // each 83 (75 + 8) after the previous one. For example, BUTTON_RETRY | BUTTON_CANCEL
            // (5) puts retry at x 174 and cancel at x 257. A cleared flag only hides its button,
            // which stays in the control list.
            if ((buttonIDs & BUTTON_RETRY) == 0)
            {
                retryButton.setVisible(false);
            }
            else
            {
                retryButton.setLocation(xloc, yloc);
                xloc += BUTTON_SIZE.x + SPACING;
            }

            if ((buttonIDs & BUTTON_CONTINUE) == 0)
            {
                continueButton.setVisible(false);
            }
            else
            {
                continueButton.setLocation(xloc, yloc);
                xloc += BUTTON_SIZE.x + SPACING;
            }

            if ((buttonIDs & BUTTON_CANCEL) == 0)
            {
                cancelButton.setVisible(false);
            }
            else
            {
                cancelButton.setLocation(xloc, yloc);
                xloc += BUTTON_SIZE.x + SPACING;
            }

            if ((buttonIDs & BUTTON_EXIT) == 0)
            {
                exitButton.setVisible(false);
            }
            else
            {
                exitButton.setLocation(xloc, yloc);
                xloc += BUTTON_SIZE.x + SPACING;
            }

            // Only an exact single flag matches a case. Zero or a combined value leaves the form
            // without an accept button.
            switch (acceptButtonID)
            {
                case BUTTON_RETRY:
                    setAcceptButton(retryButton);
                    break;
                case BUTTON_CONTINUE:
                    setAcceptButton(continueButton);
                    break;
                case BUTTON_CANCEL:
                    setAcceptButton(cancelButton);
                    break;
                case BUTTON_EXIT:
                    setAcceptButton(exitButton);
                    break;
            }

            // As with the accept button, a value that is not exactly one flag sets no cancel
            // button.
            switch (cancelButtonID)
            {
                case BUTTON_RETRY:
                    setCancelButton(retryButton);
                    break;
                case BUTTON_CONTINUE:
                    setCancelButton(continueButton);
                    break;
                case BUTTON_CANCEL:
                    setCancelButton(cancelButton);
                    break;
                case BUTTON_EXIT:
                    setCancelButton(exitButton);
                    break;
            }

            // All five controls are added, including hidden ones. This keeps the fixed tab indices
            // 0 to 3 in place whatever the mask.
            setNewControls(new Control[] { messageLabel, retryButton, continueButton, cancelButton, exitButton });
        }

        private void onCancel(object sender, Event e)
        {
            // Each handler records its own flag before close(), and close() ends showDialog in
            // showMessage. The returned value is therefore the clicked flag rather than
            // closeResultID.
            result = BUTTON_CANCEL;
            close();
        }

        private void onContinue(object sender, Event e)
        {
            result = BUTTON_CONTINUE;
            close();
        }

        private void onExit(object sender, Event e)
        {
            result = BUTTON_EXIT;
            close();
        }

        private void onRetry(object sender, Event e)
        {
            result = BUTTON_RETRY;
            close();
        }
    }
}
