/*
 * Shows a warning message with a checkbox whose state is stored in the user profile, inverted,
 * under the key held in profileKeyPath.
 */
using System;
using com.renvonix.ui;
using com.renvonix.client;
using com.ms.wfc.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.ms.wfc.core;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for FilePropertiesVaultWarningPage.
	/// </summary>
	public class FilePropertiesVaultWarningPage : StandardPage
	{
		/// <summary>
		/// The text itself is the profile key; the value stored under it is the inverse of the
		/// checkbox state.
		/// </summary>
		private String profileKeyPath = "Do not display warning before showing the metacard";
		private readonly FlatLabel messageLabel = new FlatLabel();
		private FlatCheckBox ShowMsgCheckBox = new FlatCheckBox();
		private StandardDialog dialog;

		public FilePropertiesVaultWarningPage() :  base()
		{
			setLocalizationMode(2);
			initForm();
			// The checkbox starts checked only when the profile already holds false for the key.
			ShowMsgCheckBox.Checked = checkProfileForDisplayOption();
            setLayout(0);
		}

		private bool checkProfileForDisplayOption()
		{
			// True only when the stored value equals Boolean FALSE; a missing value or TRUE gives
			// false.
			return java.lang.Boolean.FALSE.Equals((java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue(profileKeyPath));
		}

		private void onShowMsgCheckBox_Changed(Object source, Event e)
		{
			bool isChecked = true;
			// XOR with true stores the negation: checking the box saves false and unchecking saves
			// true. Example: check it, the profile gets false, and the next constructor reads that
			// back as a checked box.
			ClientContext.getSingleton().getUserProfile().setValue(profileKeyPath, ShowMsgCheckBox.getChecked() ^ isChecked);		
		}

		private bool shouldPromptUser()
		{
			return (((Control.getModifierKeys() & Keys.SHIFT) == Keys.SHIFT) || checkProfileForDisplayOption());
		}

		/// <summary>
		/// This method is required for Win Form Designer support.  
		/// Do not alter it with the code editor.
		/// </summary>
		private void initForm()
		{
			this.Size = new Point(450,90); 
			this.Text = LString.getLocalizedString("RENVONIX_WARNING");

			messageLabel.ControlID = "messageLabel";
			messageLabel.Location = new Point(10, 10);
			messageLabel.Size = new Point(440, 50);
			messageLabel.TabStop = false;
			messageLabel.Text = LString.getLocalizedString("DLG_DesignPropertiesPage_MeacardSave_Warning");
			// The label takes the dialog background color from the shared style sheet.
			messageLabel.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());

			ShowMsgCheckBox.ControlID = "ShowMsgCheckBox";
			ShowMsgCheckBox.Location = new Point(12, 65);
			ShowMsgCheckBox.Size = new Point(280, 16);
			ShowMsgCheckBox.TabIndex = 1;
			ShowMsgCheckBox.Text = LString.getLocalizedString("DoNotShowMessage");
			ShowMsgCheckBox.Enabled = true;			
			ShowMsgCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowMsgCheckBox_Changed"));

			this.setNewControls(new Control[] 
			                    {
			                    	this.messageLabel,			                                               
			                    	ShowMsgCheckBox
			                    });
			setLocalizationMode(2);
		}
	}
}
