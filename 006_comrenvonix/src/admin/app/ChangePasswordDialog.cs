/*
 * Shows a password-change page with three masked fields: current password, new password and
 * confirmation. showModal wraps this page in a StandardDialog, passing itself as both the page and
 * the IDialogObserver, then closes the dialog and returns its result. processOk accepts only when
 * the new and confirmation texts are equal, and only then stores the new and current passwords;
 * processCancel clears both. Callers read getNewPassword and getCurrentPassword after showModal
 * returns, and a null value means no change was accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;
namespace com.renvonix.admin.app
{
	public class ChangePasswordDialog : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// Stays null until processOk accepts, and is reset to null by processCancel.
		/// </summary>
		private string newPassword;

		private string currentPassword;

		/// <summary>
		/// Null until showModal runs, which is why onChanged checks it before use.
		/// </summary>
		private com.renvonix.ui.StandardDialog dialog;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel currentPasswordLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel newPasswordLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel confirmPasswordLabel;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit newPasswordEdit;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit confirmPasswordEdit;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit currentPasswordEdit;

		public ChangePasswordDialog() : this(LString.getLocalizedString("DLG_ChangePasswordDialog_Change_Password"))
		{
		}

		/// <summary>
		/// initForm must run before the length limits and caption links, since it lays out and
		/// registers the controls these calls configure. loadResources then replaces the new and
		/// confirmation label texts that initForm set, using different resource keys; the
		/// current-password label keeps its initForm text.
		/// </summary>
		public ChangePasswordDialog(string caption) : base()
		{
			currentPasswordLabel = new com.renvonix.ui.FlatLabel();
			newPasswordLabel = new com.renvonix.ui.FlatLabel();
			confirmPasswordLabel = new com.renvonix.ui.FlatLabel();
			newPasswordEdit = new com.renvonix.ui.FlatEdit();
			confirmPasswordEdit = new com.renvonix.ui.FlatEdit();
			currentPasswordEdit = new com.renvonix.ui.FlatEdit();
			this.setLocalizationMode(2);
			this.initForm();
			this.setLayout(0);
			// All three fields cap input at 63 characters, so a longer password cannot be typed or
			// pasted in here.
			this.currentPasswordEdit.setMaxLength(63);
			this.newPasswordEdit.setMaxLength(63);
			this.confirmPasswordEdit.setMaxLength(63);
			this.newPasswordEdit.setCaptionLabel(this.newPasswordLabel);
			this.confirmPasswordEdit.setCaptionLabel(this.confirmPasswordLabel);
			this.currentPasswordEdit.setCaptionLabel(this.currentPasswordLabel);
			this.loadResources();
			this.setText(caption);
			this.newPasswordEdit.focus();
		}

		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			// OK is never disabled based on field contents; checking happens only when OK is
			// pressed, in processOk.
			return true;
		}

		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
			this.newPassword = null;
			this.currentPassword = null;
		}

		/// <summary>
		/// Returning false keeps the dialog open, and the stored passwords keep whatever values
		/// they had before.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			string newPasswordText = this.newPasswordEdit.getText();
			string confirmation = this.confirmPasswordEdit.getText();
			bool accepted;
			// The comparison is exact and case-sensitive: "abc" against "abC" shows the mismatch
			// box. Two empty fields are equal, so an empty new password is accepted.
			if (!newPasswordText.Equals(confirmation))
			{
				com.renvonix.ui.FlatMessageBox.show(dialog, LString.getLocalizedString("DLG_ChangePasswordDialog_Passwords_DoNot_Match"), LString.getLocalizedString("DLG_ChangePasswordDialog_Passwords_Different"), 48);
				accepted = false;
			}
			else
			{
				this.newPassword = newPasswordText;
				// The current password is captured as typed and is not checked against anything
				// here.
				this.currentPassword = this.currentPasswordEdit.getText();
				accepted = true;
			}
			return accepted;
		}

		public virtual string getNewPassword()
		{
			return this.newPassword;
		}

		public virtual string getCurrentPassword()
		{
			return this.currentPassword;
		}

		public virtual int showModal(com.ms.wfc.ui.Form owner)
		{
			this.dialog = new com.renvonix.ui.StandardDialog(owner, this, this, 67);
			this.dialog.setIgnorePlacement(true);
			// Blocks until the user closes the dialog; this result is what showModal returns after
			// the dialog is closed.
			int dialogResult = this.dialog.showDialog();
			this.dialog.close();
			return dialogResult;
		}

		/// <summary>
		/// Asks the dialog to re-evaluate its OK button. Before showModal creates the dialog there
		/// is nothing to update, so the call is skipped.
		/// </summary>
		private void onChanged(object sender, com.ms.wfc.core.Event @event)
		{
			if (this.dialog != null)
			{
				this.dialog.checkOk();
			}
		}

		/// <summary>
		/// Makes the confirmation field reachable by Tab again after the new-password field loses
		/// focus.
		/// </summary>
		private void onPasswordLostFocus(object sender, com.ms.wfc.core.Event @event)
		{
			this.confirmPasswordEdit.setTabStop(true);
		}

		private void loadResources()
		{
			this.newPasswordLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_New_Password"));
			this.confirmPasswordLabel.setText(LString.getLocalizedString("DLG_ChangePasswordDialog_Confirm_Password"));
		}

		private void initForm()
		{
			// Uses a fixed pixel layout in a 300 by 95 page. Labels sit at x 5 and edits at x 120,
			// on rows at y 5, 37 and 67.
			this.setSize(new com.ms.wfc.ui.Point(300, 95));
			this.currentPasswordLabel.setControlID("currentPasswordLabel");
			this.currentPasswordLabel.setLocation(new com.ms.wfc.ui.Point(5, 5));
			this.currentPasswordLabel.setSize(new com.ms.wfc.ui.Point(112, 23));
			this.currentPasswordLabel.setTabStop(false);
			this.currentPasswordLabel.setText(LString.getLocalizedString("RENVONIX_CURRENT_PASSWORD"));
			this.currentPasswordLabel.setTextAlign(17);
			this.newPasswordLabel.setControlID("newPasswordLabel");
			this.newPasswordLabel.setLocation(new com.ms.wfc.ui.Point(5, 37));
			this.newPasswordLabel.setSize(new com.ms.wfc.ui.Point(115, 20));
			this.newPasswordLabel.setTabStop(false);
			this.newPasswordLabel.setText(LString.getLocalizedString("RENVONIX_NEW_PASSWORD"));
			this.newPasswordLabel.setTextAlign(17);
			this.confirmPasswordLabel.setControlID("confirmPasswordLabel");
			this.confirmPasswordLabel.setLocation(new com.ms.wfc.ui.Point(5, 67));
			this.confirmPasswordLabel.setSize(new com.ms.wfc.ui.Point(115, 20));
			this.confirmPasswordLabel.setTabStop(false);
			this.confirmPasswordLabel.setText(LString.getLocalizedString("RENVONIX_CONFIRM_PASSWORD"));
			this.confirmPasswordLabel.setTextAlign(17);
			this.currentPasswordEdit.setControlID("currentPasswordEdit");
			this.currentPasswordEdit.setLocation(new com.ms.wfc.ui.Point(120, 5));
			this.currentPasswordEdit.setSize(new com.ms.wfc.ui.Point(165, 20));
			// The tab order runs from the current field (0) to the new field (1) to the
			// confirmation field (2), although the constructor puts initial focus on the
			// new-password field.
			this.currentPasswordEdit.setTabIndex(0);
			this.currentPasswordEdit.setText("");
			this.currentPasswordEdit.setPasswordChar('*');
			this.newPasswordEdit.setControlID("newPasswordEdit");
			this.newPasswordEdit.setLocation(new com.ms.wfc.ui.Point(120, 37));
			this.newPasswordEdit.setSize(new com.ms.wfc.ui.Point(165, 20));
			this.newPasswordEdit.setTabIndex(1);
			this.newPasswordEdit.setText("");
			this.newPasswordEdit.setPasswordChar('*');
			this.confirmPasswordEdit.setControlID("confirmPasswordEdit");
			this.confirmPasswordEdit.setLocation(new com.ms.wfc.ui.Point(120, 67));
			this.confirmPasswordEdit.setSize(new com.ms.wfc.ui.Point(165, 20));
			this.confirmPasswordEdit.setTabIndex(2);
			this.confirmPasswordEdit.setText("");
			this.confirmPasswordEdit.setPasswordChar('*');
			// Registers all six controls with the page. The tab order comes from setTabIndex, not
			// from their order in this array.
			this.setNewControls(new com.ms.wfc.ui.Control[] { this.currentPasswordEdit, this.confirmPasswordEdit, this.newPasswordEdit, this.confirmPasswordLabel, this.newPasswordLabel, this.currentPasswordLabel });
		}
	}
}
