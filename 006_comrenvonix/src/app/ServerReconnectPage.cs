/*
 * Shows a small page with a localized label and a checkbox whose checked state is kept in the user
 * profile under the string held in profileKeyPath. The constructor first builds the controls and
 * attaches the checkbox handler in initForm. It then sets their localized text in initResources,
 * and only after that reads the profile to set the checkbox. Each later toggle writes the checkbox
 * state back under the same key, so the profile entry and the checkbox stay in step.
 * shouldPromptUser combines the current modifier keys with that stored value.
 */
namespace com.renvonix.app
{
	public class ServerReconnectPage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Profile key for the checkbox state; it is read by checkProfileForReconnectOption and
		/// written on every toggle.
		/// </summary>
		private System.String profileKeyPath = "Do not show Reconnect Server Message";
		private const System.String ENABLE_RECONNECT_MESSAGE = "Do not show reconnect Server Message";
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatCheckBox showAgainCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatLabel infoLabel = new com.renvonix.ui.FlatLabel();
		
		public ServerReconnectPage()
		{
            this.setLocalizationMode(2);
			this.initForm();
			this.initResources();
			this.showAgainCheckBox.setChecked(this.checkProfileForReconnectOption());
            this.setLayout(0);
		}
		
		/// <summary>
		/// Returns true only when the profile value under profileKeyPath is a Boolean equal to
		/// TRUE. A null value gives false, and a value of another type fails the cast.
		/// </summary>
		private bool checkProfileForReconnectOption()
		{
			object value = com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(this.profileKeyPath);
			return java.lang.Boolean.TRUE.Equals((java.lang.Boolean)value);
		}
		
		private void initResources()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("APP_HOST_CONNECTION_LOST_UNKNOWN_REASON"));
			((com.ms.wfc.ui.Control)this.showAgainCheckBox).setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ServerReconnectPage_1"));
			((com.ms.wfc.ui.Control)this.infoLabel).setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ServerReconnectPage_2"));
		}
		
		private void onShowAgainCheckBox_Changed(object source, com.ms.wfc.core.Event @event)
		{
			com.renvonix.client.ClientContext.getSingleton().getUserProfile().setValue(this.profileKeyPath, this.showAgainCheckBox.getChecked());
		}
		
		/// <summary>
		/// Returns true when bit 65536 is set in the current modifier keys or the profile option is
		/// on. It returns false only when both are absent.
		/// </summary>
		private bool shouldPromptUser()
		{
			int modifierKeys = com.ms.wfc.ui.Control.getModifierKeys();
			if ((modifierKeys & 65536) != 65536 && !this.checkProfileForReconnectOption())
			{
				return false;
			}
			return true;
		}
		
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(279, 81));
			this.showAgainCheckBox.setControlID("showAgainCheckBox");
			((com.ms.wfc.ui.Control)this.showAgainCheckBox).setLocation(new com.ms.wfc.ui.Point(8, 60));
			((com.ms.wfc.ui.Control)this.showAgainCheckBox).setSize(new com.ms.wfc.ui.Point(268, 20));
			((com.ms.wfc.ui.Control)this.showAgainCheckBox).setTabIndex(0);
			this.showAgainCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowAgainCheckBox_Changed"));
			this.infoLabel.setControlID("infoLabel");
			((com.ms.wfc.ui.Control)this.infoLabel).setLocation(new com.ms.wfc.ui.Point(8, 8));
			((com.ms.wfc.ui.Control)this.infoLabel).setSize(new com.ms.wfc.ui.Point(268, 32));
			((com.ms.wfc.ui.Control)this.infoLabel).setTabIndex(2);
			((com.ms.wfc.ui.Control)this.infoLabel).setTabStop(false);
			com.ms.wfc.ui.Control[] controls = new com.ms.wfc.ui.Control[2];
			controls[0] = this.infoLabel;
			controls[1] = this.showAgainCheckBox;
			this.setNewControls(controls);
		}
	}
}
