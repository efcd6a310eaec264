using System;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;

using ms = com.ms;

namespace com.renvonix.tutorial.ui
{
	/// <summary>
	/// The tutorial options shown once when a workspace first opens with tutorials on: whether
	/// tutorials are displayed and whether this message shows again. OK writes both to the
	/// "Tutorial Options" profile keys ClientShell reads.
	/// </summary>
	public class TutorialOptionsPage : StandardPage, IDialogObserver
	{
		public TutorialOptionsPage()
		{
			setLocalizationMode(2);
			initForm();
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			// A missing profile value counts as on.
			java.lang.Boolean displayTutorials = (java.lang.Boolean)userProfile.getValue(IUserProfileKeys.TUTORIAL_OPTIONS + '\\' + IUserProfileKeys.DISPAY_TUTORIAL);
			displayTutorialsCheck.setChecked(displayTutorials == null || displayTutorials.booleanValue());
			java.lang.Boolean showMessage = (java.lang.Boolean)userProfile.getValue(IUserProfileKeys.TUTORIAL_OPTIONS + '\\' + IUserProfileKeys.SHOW_MSG_TUTORIALS);
			showMessageCheck.setChecked(showMessage == null || showMessage.booleanValue());
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			userProfile.setValue(IUserProfileKeys.TUTORIAL_OPTIONS + '\\' + IUserProfileKeys.DISPAY_TUTORIAL, new java.lang.Boolean(displayTutorialsCheck.getChecked()));
			userProfile.setValue(IUserProfileKeys.TUTORIAL_OPTIONS + '\\' + IUserProfileKeys.SHOW_MSG_TUTORIALS, new java.lang.Boolean(showMessageCheck.getChecked()));
			return true;
		}

		public virtual void processCancel(StandardDialog dialog)
		{
		}

		private void initForm()
		{
			this.setSize(new ms.wfc.ui.Point(342, 120));
			this.setText(LString.getLocalizedString("Tutorial_Options_Dlg_1"));

			this.messageLabel.setControlID("messageLabel");
			this.messageLabel.setLocation(new ms.wfc.ui.Point(8, 8));
			this.messageLabel.setSize(new ms.wfc.ui.Point(323, 40));
			this.messageLabel.setTabIndex(0);
			this.messageLabel.setTabStop(false);
			this.messageLabel.setText(LString.getLocalizedString("Tutorial_Options_Dlg_2"));

			this.displayTutorialsCheck.setControlID("displayTutorialsCheck");
			this.displayTutorialsCheck.setLocation(new ms.wfc.ui.Point(8, 56));
			this.displayTutorialsCheck.setSize(new ms.wfc.ui.Point(323, 23));
			this.displayTutorialsCheck.setTabIndex(1);
			this.displayTutorialsCheck.setText(LString.getLocalizedString("Tutorial_Options_Dlg_3"));

			this.showMessageCheck.setControlID("showMessageCheck");
			this.showMessageCheck.setLocation(new ms.wfc.ui.Point(8, 84));
			this.showMessageCheck.setSize(new ms.wfc.ui.Point(323, 23));
			this.showMessageCheck.setTabIndex(2);
			this.showMessageCheck.setText(LString.getLocalizedString("Tutorial_Options_Dlg_4"));

			this.setNewControls(new ms.wfc.ui.Control[] {
															this.messageLabel,
															this.displayTutorialsCheck,
															this.showMessageCheck});
		}

		private FlatLabel messageLabel = new FlatLabel();
		private FlatCheckBox displayTutorialsCheck = new FlatCheckBox();
		private FlatCheckBox showMessageCheck = new FlatCheckBox();
	}
}
