/*
 * Options page with one checkbox that sets, in the user profile under VERSION_KEY, whether to show
 * the newer-version dialog. The value is read when the page is built and written back as a Boolean
 * object on commit.
 */
using System;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.client;
using com.renvonix.utils;
namespace com.renvonix.BOM.ui
{
	
	
	public class GeneralOptionsPage:com.renvonix.ui.StandardPage, IOptionsPage
	{
		private FlatCheckBox versionCheckBox = new FlatCheckBox();
		private FlatGroupBox versionGroupBox = new FlatGroupBox();
		
		static public System.String VERSION_KEY = "SHOW_NEWER_VERSION_DIALOG";
		
		public GeneralOptionsPage():base()
		{
			setLocalizationMode(2);
			initForm();
			initVersionCheckBox();
			setLayout(0);
		}
		
		/// <summary>
		/// Nothing is stored before commit, so cancel has nothing to undo.
		/// </summary>
		public virtual void  cancelChanges()
		{
		}
		
		public virtual void  commitChanges()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			userProfile.setValue(VERSION_KEY, new java.lang.Boolean(versionCheckBox.getChecked()));
		}
		
		public virtual bool canCommit()
		{
			return true;
		}
		
		public virtual bool hasChanged()
		{
			// Always true, as is canCommit, so the page always reports itself changed and ready to
			// commit.
			return true;
		}
		
		private void  initVersionCheckBox()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			// The cast expects the stored value to be a java.lang.Boolean.
			java.lang.Boolean value_Renamed = (java.lang.Boolean) userProfile.getValue(VERSION_KEY);
		
			// A missing profile value defaults to true and is saved to the profile at once, even
			// if the dialog is later cancelled.
			if (value_Renamed == null)
			{
				userProfile.setValue(VERSION_KEY, java.lang.Boolean.TRUE);
				value_Renamed = java.lang.Boolean.TRUE;
			}
			versionCheckBox.setChecked(value_Renamed.booleanValue());
		}
		
		private void  initForm()
		{
			setSize(265, 96);
			
			setText(LString.getLocalizedString("RENVONIX_GENERAL"));
			setHelpID(LString.getLocalizedString("RENVONIX_GENERAL"));
			
			versionCheckBox.setControlID("versionCheckBox");
			versionCheckBox.setLocation(8, 18);
			versionCheckBox.setSize(200, 20);
			versionCheckBox.setText(LString.getLocalizedString("RENVONIX_PROMPT_FOR_NEWER"));
			versionCheckBox.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			versionGroupBox.setControlID("versionGroupBox");
			versionGroupBox.setLocation(8, 8);
			versionGroupBox.setSize(250, 46);
			versionGroupBox.setText(LString.getLocalizedString("RENVONIX_BOM_OPTIONS"));
			versionGroupBox.add(versionCheckBox);
			
			add(versionGroupBox);
		}
	}
}
