/*
 * Builds a fixed-size dialog page with a localized instruction message and a check box, and
 * reports through getShowWarning whether the caller should keep showing this warning. The
 * constructor lays out both controls once, and the page holds a reference to a hosting dialog only
 * after setStandardDialog is called.
 */
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.design.app
{
    public class LegacyFlangeWarningPage : StandardPage
    {
        private readonly FlatLabel messageLabel = new FlatLabel();
        private FlatCheckBox ShowMsgCheckBox = new FlatCheckBox();
        private StandardDialog dialog;

        public LegacyFlangeWarningPage()
        {
            initForm();
        }

        /// <summary>
        /// Stores the hosting dialog, replacing any earlier one; nothing on this page reads it.
        /// </summary>
        public virtual void setStandardDialog(StandardDialog dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>
        /// Inverts the check box, so it returns true while the box is unticked and false once the
        /// user ticks it.
        /// </summary>
        public virtual bool getShowWarning()
        {
            return !ShowMsgCheckBox.getChecked();
        }

        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
        }

        private void initForm()
        {
            setSize(new Point(450, 90)); // must have if you don't use auto-layout
            setText(LString.getLocalizedString("RENVONIX_WARNING"));

            messageLabel.setControlID("messageLabel");
            messageLabel.setLocation(10, 10);
            messageLabel.setSize(440, 50);
            messageLabel.setTabStop(false);
            messageLabel.setText(LString.getLocalizedString("ConvertLegacyFlangesInstruct"));
            messageLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

            ShowMsgCheckBox.setControlID("ShowMsgCheckBox");
            // The label spans y 10 to 60, so the box at y 65 sits just below it, and its 16-pixel
            // height ends at 81, inside the 90-pixel page.
            ShowMsgCheckBox.setLocation(new Point(12, 65));
            ShowMsgCheckBox.setSize(new Point(280, 16));
            ShowMsgCheckBox.setTabIndex(1);
            ShowMsgCheckBox.setText(LString.getLocalizedString("DoNotShowMessage"));
            ShowMsgCheckBox.setEnabled(true);

            // Both controls are fully configured before they are handed to the page together.
            setNewControls(new Control[] {
                messageLabel,
                ShowMsgCheckBox});

            setLocalizationMode(2);
        }
    }
}
