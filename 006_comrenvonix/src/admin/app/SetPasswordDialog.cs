/*
 * Lets a user type a new password twice and optionally mark that the user must change it, shown as
 * a modal dialog. showModal wraps the page in a StandardDialog that calls back into processOk or
 * processCancel. Those callbacks store or clear the password and flag, which the caller then reads
 * through getPassword and getMustChangePassword. Texts set in initForm are only initial values,
 * because the constructor later replaces the label texts and the caption.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.ui;

namespace com.renvonix.admin.app
{
	public class SetPasswordDialog : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Null until OK succeeds with matching entries, and reset to null on cancel.
		/// </summary>
		private string password;
		/// <summary>
		/// False after cancel and before any successful OK.
		/// </summary>
		private bool mustChangePassword;
		private StandardDialog dialog;
		public FlatLabel newPasswordLabel;
		public FlatLabel confirmPasswordLabel;
		public FlatEdit newPasswordEdit;
		public FlatEdit confirmPasswordEdit;
		public FlatCheckBox mustChangePasswordCheck;
		
		public SetPasswordDialog(bool showMustChangePassword) : this(LString.getLocalizedString("DLG_ChangePasswordDialog_Change_Password"), showMustChangePassword)
		{
		}
		
		/// <summary>
		/// The five controls must exist before initForm configures them. When
		/// showMustChangePassword is false, the check box is hidden and the page shrinks by its
		/// height plus 10. With the sizes from initForm that gives 90 - 20 - 10 = 60.
		/// </summary>
		public SetPasswordDialog(string caption, bool showMustChangePassword)
		{
			this.newPasswordLabel = new FlatLabel();
			this.confirmPasswordLabel = new FlatLabel();
			this.newPasswordEdit = new FlatEdit();
			this.confirmPasswordEdit = new FlatEdit();
			this.mustChangePasswordCheck = new FlatCheckBox();
			this.setLocalizationMode(2);
			this.initForm();
			this.setLayout(0);
			// Both edits accept at most 63 characters, so longer passwords cannot be typed.
			this.newPasswordEdit.setMaxLength(63);
			this.newPasswordEdit.setCaptionLabel(this.newPasswordLabel);
			this.confirmPasswordEdit.setMaxLength(63);
			this.confirmPasswordEdit.setCaptionLabel(this.confirmPasswordLabel);
			if (!showMustChangePassword)
			{
				this.mustChangePasswordCheck.setVisible(false);
				Point size = this.getSize();
				this.setSize(size.x, size.y - this.mustChangePasswordCheck.getHeight() - 10);
			}
			// Replaces the label texts set in initForm, and setText(caption) likewise replaces the
			// RENVONIX_CHANGEPASS title.
			this.loadResources();
			this.setText(caption);
			this.newPasswordEdit.focus();
		}
		
		/// <summary>
		/// OK is never disabled; mismatches are caught in processOk instead.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}
		
		public virtual void processCancel(StandardDialog dialog)
		{
			this.password = null;
			this.mustChangePassword = false;
		}
		
		/// <summary>
		/// The comparison is exact and case-sensitive. Two empty entries count as a match, so an
		/// empty password is accepted. On a mismatch a warning is shown and false is returned, and
		/// the stored password and flag keep their earlier values.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			string newPassword = this.newPasswordEdit.getText();
			string confirmText = this.confirmPasswordEdit.getText();
			bool result;
			if (string.Equals(newPassword, confirmText))
			{
				this.password = newPassword;
				this.mustChangePassword = this.mustChangePasswordCheck.getChecked();
				result = true;
			}
			else
			{
				FlatMessageBox.show(dialog, LString.getLocalizedString("DLG_ChangePasswordDialog_Passwords_DoNot_Match"), LString.getLocalizedString("DLG_ChangePasswordDialog_Passwords_Different"), 48);
				result = false;
			}
			return result;
		}
		
		public virtual string getPassword()
		{
			return this.password;
		}
		
		public virtual bool getMustChangePassword()
		{
			return this.mustChangePassword;
		}
		
		/// <summary>
		/// The dialog field is set before showDialog, so onChanged can reach checkOk while the
		/// dialog is open. The dialog is closed once showDialog returns, and its result code is
		/// passed through.
		/// </summary>
		public virtual int showModal(Form owner)
		{
			this.dialog = new StandardDialog(owner, this, this, 67);
			this.dialog.setIgnorePlacement(true);
			int result = this.dialog.showDialog();
			this.dialog.close();
			return result;
		}
		
		private void onChanged(object sender, com.ms.wfc.core.Event e)
		{
			if (this.dialog != null)
			{
				this.dialog.checkOk();
			}
		}
		
		private void loadResources()
		{
			this.newPasswordLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_New_Password"));
			this.confirmPasswordLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_Confirm_Password"));
		}
		
		/// <summary>
		/// Tab order puts the new-password edit first, then the confirmation edit, then the check
		/// box. The labels are not tab stops, and both edits mask input with '*'.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(280, 90));
			this.setText(LString.getLocalizedString("RENVONIX_CHANGEPASS"));
			this.newPasswordLabel.setControlID("newPasswordLabel");
			this.newPasswordLabel.setLocation(new Point(5, 5));
			this.newPasswordLabel.setSize(new Point(115, 20));
			this.newPasswordLabel.setTabIndex(3);
			this.newPasswordLabel.setTabStop(false);
			this.newPasswordLabel.setText(LString.getLocalizedString("RENVONIX_NEW_PASSWORD"));
			this.newPasswordLabel.setTextAlign(17);
			this.confirmPasswordLabel.setControlID("confirmPasswordLabel");
			this.confirmPasswordLabel.setLocation(new Point(5, 35));
			this.confirmPasswordLabel.setSize(new Point(115, 20));
			this.confirmPasswordLabel.setTabIndex(2);
			this.confirmPasswordLabel.setTabStop(false);
			this.confirmPasswordLabel.setText(LString.getLocalizedString("RENVONIX_CONFIRM_PASSWORD"));
			this.confirmPasswordLabel.setTextAlign(17);
			this.newPasswordEdit.setControlID("newPasswordEdit");
			this.newPasswordEdit.setLocation(new Point(120, 5));
			this.newPasswordEdit.setSize(new Point(155, 20));
			this.newPasswordEdit.setTabIndex(0);
			this.newPasswordEdit.setText("");
			this.newPasswordEdit.setPasswordChar('*');
			this.confirmPasswordEdit.setControlID("confirmPasswordEdit");
			this.confirmPasswordEdit.setLocation(new Point(120, 35));
			this.confirmPasswordEdit.setSize(new Point(155, 20));
			this.confirmPasswordEdit.setTabIndex(1);
			this.confirmPasswordEdit.setText("");
			this.confirmPasswordEdit.setPasswordChar('*');
			this.mustChangePasswordCheck.setControlID("mustChangePasswordCheck");
			this.mustChangePasswordCheck.setLocation(new Point(5, 65));
			this.mustChangePasswordCheck.setSize(new Point(270, 20));
			this.mustChangePasswordCheck.setTabIndex(4);
			this.mustChangePasswordCheck.setText(LString.getLocalizedString("RENVONIX_USER_MUST_CHANGE"));
			this.setNewControls(new Control[]
			{
				this.mustChangePasswordCheck,
				this.newPasswordEdit,
				this.confirmPasswordEdit,
				this.confirmPasswordLabel,
				this.newPasswordLabel
			});
		}
	}
}
