/*
 * Shows a warning text in a modal dialog, but only when the user profile value at a given key
 * equals Boolean.TRUE. The check box starts checked, and each click writes its checked state back
 * to that key, so leaving it unchecked makes later show calls for the same key do nothing.
 */
using System;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.ui
{
	public class WarningPage:StandardPage
	{
		public Container components = new Container();
		private FlatRichEdit richEdit;
		private FlatCheckBox doNotShowCheck;
		private string profileID;
		/// <summary>
		/// Read once when the class is first used, so later style changes do not reach this colour.
		/// </summary>
		static private Color DIALOG_COLOR = StyleSheet.getSingleton().getDialogBackgroundColor();
		private WarningPage()
		{
			richEdit = new FlatRichEdit();
			doNotShowCheck = new FlatCheckBox();
			setLocalizationMode(2);
			initForm();
			initUIScheme();
			setLayout(0);
		}
		
		public static void show(string warningText, string title)
		{
			// The two-argument overload always uses this general-options key.
			string profileID = IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "Alert on Errors";
			show(warningText, title, profileID);
		}
		
		public static void show(string warningText, string title, string profileID)
		{
			// A missing or non-Boolean value counts as not TRUE, and no dialog appears.
			if (java.lang.Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(profileID)))
			{
				WarningPage page = new WarningPage();
				page.setText(title);
				page.richEdit.setText(warningText);
				page.profileID = profileID;
				// Checked matches the stored TRUE, overriding the unchecked default set in
				// initForm.
				page.doNotShowCheck.setChecked(true);
				StandardDialog dialog = new StandardDialog(null, page, 65);
				dialog.setBorderStyle(FormBorderStyle.SIZABLE_TOOLWINDOW);
				dialog.setShowInTaskbar(false);
				dialog.setStartPosition(FormStartPosition.CENTER_SCREEN);
				dialog.showDialog();
			}
		}
		private void initUIScheme()
		{
			setBackColor(DIALOG_COLOR);
			richEdit.setBackColor(DIALOG_COLOR);
		}
		
		private void onDoNotShowChecked(System.Object source, Event event_Renamed)
		{
			// Stores the new checked state as the flag that decides whether show displays this
			// warning next time.
			ClientContext.getSingleton().getUserProfile().setValue(profileID, doNotShowCheck.getChecked());
		}
		
		private void  initForm()
		{
			setText(LString.getLocalizedString("DLG_MailboxTreeView_40"));
			setClientSize(new Point(247, 132));
			setMaximizeBox(false);
			setMinimizeBox(false);
			
			richEdit.setFont(Font.DEFAULT_GUI);
			richEdit.setForeColor(com.ms.wfc.ui.Color.WINDOWTEXT);
			richEdit.setLocation(new Point(8, 8));
			richEdit.setSize(new Point(232, 96));
			richEdit.setTabIndex(0);
			richEdit.setText("");
			richEdit.setAcceptsTab(true);
			richEdit.setBorderStyle(BorderStyle.NONE);
			richEdit.setReadOnly(true);
			richEdit.setScrollBars(ScrollBars.VERTICAL);
			richEdit.setTextAlign(HorizontalAlignment.CENTER);
			
			doNotShowCheck.setLocation(new Point(8, 105));
			doNotShowCheck.setSize(new Point(208, 24));
			doNotShowCheck.setTabIndex(1);
			doNotShowCheck.setText(LString.getLocalizedString("DLG_WarningPage_1445"));
			doNotShowCheck.setChecked(false);
			doNotShowCheck.setThreeState(false);
			doNotShowCheck.setCheckState(CheckState.UNCHECKED);
			doNotShowCheck.addOnClick(new EventHandler(this, "onDoNotShowChecked"));
			setNewControls(new Control[]{richEdit, doNotShowCheck});
		}
	}
}
