/*
 * Shows a top-most OK/Cancel notice that names the editor's file, with a check box that turns the
 * notice off. The constructor builds the message text before initForm lays out the label and check
 * box. showPage opens the dialog with this page as both its content and its observer. Whichever
 * button closes it, processOk or processCancel calls updateProfile, so the check box takes effect
 * either way; only OK also brings the editor to the front.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.app;
using com.renvonix.executive;
using com.renvonix.tutorial;
using com.renvonix.engineering.app;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.client;
namespace com.renvonix.engineering.app{
	public class SaveNotifyPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver{
		public com.renvonix.ui.StandardDialog dialog;
		private EngineeringBrowser editor;
		private readonly com.renvonix.ui.FlatLabel messageLabel;
		private com.renvonix.ui.FlatCheckBox disableNotificationCheck;
		private EngineeringBrowser owner;
		private string LableMsg;
		private bool isFocused;
		public SaveNotifyPage(EngineeringBrowser owner, EngineeringBrowser editor) {
			
			messageLabel = new com.renvonix.ui.FlatLabel();
			disableNotificationCheck = new com.renvonix.ui.FlatCheckBox();
			dialog = null;
			LableMsg = " ";
			isFocused = false;
			this.owner = owner;
			this.editor = editor;
			String message = LString.getLocalizedString("DLG_SAVE_NOTIFY_MESSGE");
			// LableMsg has to be set before initForm runs, because initForm copies it into the
			// label; two spaces separate the localized message from the file name.
			LableMsg = message + "  " + editor.getFileName();
			isFocused = editor.getTopLevel();
			this.initForm();
			this.setHelpID("save_notification");
		}
		public override void showPage() {
			// The dialog gets a null owner, so it has no parent form; setTopMost keeps it above
			// other windows instead.
			this.dialog = new StandardDialog(null, this, this, StandardDialog.OKCANCEL);
			this.dialog.setOKButtonText(LString.getLocalizedString("DLG_SAVE_NOTIFY_ACTIVATE"));
			this.dialog.setCancelButtonText(LString.getLocalizedString("DLG_SAVE_NOTIFY_Ignore"));
			this.dialog.setTopMost(true);
			if(this.dialog.showDialog() == StandardDialog.OK) {
					// Only OK brings the editor forward; the Ignore button leaves the window order
					// unchanged.
					this.editor.bringToFront();
			}
			// The dialog is disposed after either result because each showPage call builds a new
			// one.
			this.dialog.dispose();
		}
		public virtual bool canEnableOk(StandardDialog dialog) {
			return true;
		}
			public virtual bool processOk(StandardDialog dialog) {
				updateProfile();
				return true;
		}
		public virtual void processCancel(StandardDialog dialog) {
				updateProfile();
		}
		/// <summary>
		/// Does nothing unless the box is checked. Otherwise it reads "Recover Options" from the
		/// user profile, or makes a new Profile filled by RecoveryOptionsMediator.setDefaults when
		/// none exists. It then sets the part, assembly, drawing and BOM autosave actions to 0 and
		/// writes the profile back, so a newly created profile is stored as well.
		/// </summary>
		private void updateProfile() {
			if(disableNotificationCheck.getChecked()) {
                // disable the save performed message
				int disableAutoSave = 0;
				com.renvonix.utils.Profile recoverOptions = (com.renvonix.utils.Profile)com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("Recover Options");
				if(recoverOptions == null) {
					recoverOptions = new Profile();
					com.renvonix.engineering.client.RecoveryOptionsMediator.setDefaults(recoverOptions);
				}
				recoverOptions.setValue("Part Autosave Action",new java.lang.Integer(disableAutoSave));
				recoverOptions.setValue("Assembly Autosave Action",new java.lang.Integer(disableAutoSave));
				recoverOptions.setValue("Drawing Autosave Action",new java.lang.Integer(disableAutoSave));
				recoverOptions.setValue("BOM Autosave Action",new java.lang.Integer(disableAutoSave));
				com.renvonix.client.ClientContext.getSingleton().getUserProfile().setValue("Recover Options", recoverOptions);
			}
		}
		public override void onCreateHandle(Event @event) {
			base.onCreateHandle(@event);
		}
		private void initForm() {
			this.setSize(new Point(400, 65));
			this.setText(LString.getLocalizedString("DLG_SAVE_NOTIFY_TITLE"));
			this.messageLabel.setControlID("messageLabel");
			this.messageLabel.setLocation(10, 8);
			this.messageLabel.setSize(440, 35);
			this.messageLabel.setTabStop(false);
			this.messageLabel.setText(LableMsg);
			this.messageLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			this.disableNotificationCheck.setControlID("ShowMsgCheckBox");
			this.disableNotificationCheck.setLocation(new Point(12, 45));
			this.disableNotificationCheck.setSize(new Point(300, 16));
			this.disableNotificationCheck.setTabIndex(1);
			this.disableNotificationCheck.setText(LString.getLocalizedString("DLG_SAVE_NOTIFY_DO_NOT"));
			this.disableNotificationCheck.setEnabled(true);
			this.setNewControls(new Control[] {
				this.messageLabel,
				this.disableNotificationCheck});
			this.setLocalizationMode(2);
		}
	}
}
