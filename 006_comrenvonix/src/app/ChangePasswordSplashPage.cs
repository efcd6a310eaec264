/*
 * Shows a splash page that asks the user for a new password twice and hands the first entry back
 * through getPassword. onAddControls adds OK and Cancel buttons, then stacks the explanation label
 * and two label-and-field rows down the page, starting at getPageLocation. When the page exits
 * with result 1, onExitModal compares the trimmed entries. On a mismatch it swaps the explanation
 * for a red error message and returns false.
 */
using System;

using com.renvonix.ui;
using com.ms.wfc.ui;

using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.app
{
    public class ChangePasswordSplashPage : SplashPage
    {
        private readonly FlatLabel explanationLabel;
        private readonly FlatLabel newPasswordLabel;
        private readonly FlatEdit newPasswordEdit;
        private readonly FlatLabel confirmPasswordLabel;
        private readonly FlatEdit confirmPasswordEdit;
        /// <summary>
        /// The buttons are created in onAddControls rather than in the constructor, so they stay
        /// null until that call.
        /// </summary>
        private SplashButton okButton;
        private SplashButton cancelButton;

        /// <summary>
        /// Holds the trimmed first entry and stays null until onExitModal runs with result 1. It is
        /// assigned before the comparison, so after a mismatch it holds the unconfirmed value.
        /// </summary>
        private String password;

        /// <summary>
        /// The labels and edits are readonly and built here, so they exist before onAddControls
        /// positions and adds them.
        /// </summary>
        public ChangePasswordSplashPage()
            : base(true, 2)
        {
            explanationLabel = new FlatLabel();
            newPasswordLabel = new FlatLabel();
            newPasswordEdit = new FlatEdit();
            confirmPasswordLabel = new FlatLabel();
            confirmPasswordEdit = new FlatEdit();
        }

        public override void onAddControls()
        {
            okButton = new SplashButton(LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OK"), 1, 1);
            cancelButton = new SplashButton(LString.getLocalizedString("EXECUTIVE_BUTTON_TEXT_CANCEL"), 2, 2);
            addSplashButton(okButton);
            addSplashButton(cancelButton);

            Point location = getPageLocation();
            Point pageSize = getPageSize();
            int controlHeight = getFontHeight();
            int offsetX = location.x;
            int offsetY = location.y;

            String explanationText = LString.getLocalizedString("APP_HOST_PASSWORD_EXPIRED_MESSAGE");
            Point explanationSize = getTextSize(false, explanationText, pageSize.x);
            explanationLabel.setLocation(offsetX, offsetY);
            explanationLabel.setSize(pageSize.x, explanationSize.y);
            explanationLabel.setTabStop(false);
            addControl(explanationLabel);
            explanationLabel.setText(explanationText);

            // Three standard spacings separate the explanation text from the first input row.
            offsetY += explanationLabel.getHeight() + (3 * getStandardSpacing());

            String newPasswordText = LString.getLocalizedString("DLG_ChangePasswordDialog_New_Password");
            String confirmPasswordText = LString.getLocalizedString("DLG_ChangePasswordDialog_Confirm_Password");
            int newPasswordSize = getTextSize(true, newPasswordText).x;
            int confirmPasswordSize = getTextSize(true, confirmPasswordText).x;
            // Both captions get the width of the wider one plus 20 pixels, so the two edits line
            // up. With caption widths 90 and 110, leadingWidth is 130 and each edit starts 130 to
            // the right of offsetX.
            int leadingWidth = Math.Max(newPasswordSize, confirmPasswordSize) + 20;
            newPasswordLabel.setLocation(offsetX, offsetY);
            newPasswordLabel.setSize(leadingWidth, getFontHeight());
            newPasswordLabel.setTabStop(false);
            newPasswordLabel.setNormalFont(getNormalFont());
            newPasswordLabel.setBoldFont(getBoldFont());
            newPasswordLabel.setText(newPasswordText);
            addControl(newPasswordLabel);

            newPasswordEdit.setLocation(offsetX + leadingWidth, offsetY);
            newPasswordEdit.setSize(130, getFontHeight());
            newPasswordEdit.setTabIndex(0);
            // Masked entry limited to 63 characters. The confirm field below uses the same limit,
            // so both can hold the same value.
            newPasswordEdit.setMaxLength(63);
            newPasswordEdit.setPasswordChar('*');
            newPasswordEdit.setCaptionLabel(newPasswordLabel);
            addControl(newPasswordEdit);

            // The second row starts one standard spacing below the first.
            offsetY += newPasswordEdit.getHeight() + getStandardSpacing();

            confirmPasswordLabel.setLocation(offsetX, offsetY);
            confirmPasswordLabel.setSize(leadingWidth, getFontHeight());
            confirmPasswordLabel.setTabStop(false);
            confirmPasswordLabel.setNormalFont(getNormalFont());
            confirmPasswordLabel.setBoldFont(getBoldFont());
            confirmPasswordLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_Confirm_Password"));
            addControl(confirmPasswordLabel);

            confirmPasswordEdit.setLocation(offsetX + leadingWidth, offsetY);
            confirmPasswordEdit.setSize(130, getFontHeight());
            confirmPasswordEdit.setTabIndex(1);
            confirmPasswordEdit.setMaxLength(63);
            confirmPasswordEdit.setPasswordChar('*');
            confirmPasswordEdit.setCaptionLabel(confirmPasswordLabel);
            addControl(confirmPasswordEdit);

            // Focus starts on the new-password field, which also has tab index 0.
            newPasswordEdit.focus();
        }

        public override bool onExitModal(int result)
        {
            // Only result 1 is checked. Any other result skips validation, leaves password as it
            // was and returns true.
            if (result == 1)
            {
                // Leading and trailing whitespace is dropped from both entries before comparing,
                // so " abc" and "abc" count as equal. The trimmed form is what getPassword
                // returns.
                password = newPasswordEdit.getText().Trim();
                String repeatPassword = confirmPasswordEdit.getText().Trim();
                if (!password.Equals(repeatPassword))
                {
                    // The explanation label is reused for the error, so its original message is
                    // replaced rather than shown alongside it.
                    explanationLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_Passwords_DoNot_Match"));
                    explanationLabel.setForeColor(Color.RED);
                    return false;
                }
            }
            return true;
        }

        public virtual String getPassword()
        {
            return password;
        }
    }
}
