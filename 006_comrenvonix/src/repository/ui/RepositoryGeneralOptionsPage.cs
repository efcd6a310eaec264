/*
 * A repository options page with one checkbox inside a group box. The checkbox shows the inverse
 * of the profile's overwrite-on-save setting. The constructor builds the fixed layout and then
 * loads the profile value. When the window handle is created, the checkbox, group box and page are
 * resized to fit the localized label.
 */
using System;

using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.ui
{

	public class RepositoryGeneralOptionsPage : StandardPage
	{
      private readonly FlatGroupBox saveOptionsGroupBox = new FlatGroupBox();
      private readonly FlatCheckBox versionCheck = new FlatCheckBox();

		public RepositoryGeneralOptionsPage(Profile userProfile) : base()
		{
         setLocalizationMode(2);
         initForm();

         bool value = RepositoryOptions.getOverwriteOnSave(userProfile);
         // Checked means always make a new version, so a profile with overwrite set to true leaves
         // the box unchecked.
         versionCheck.setChecked(!value);

         setHelpID("General");
		}

      public virtual bool getOverwriteVersion()
      {
         // Inverts the box again so callers get the overwrite flag in the same sense as
         // RepositoryOptions.getOverwriteOnSave.
         return(!versionCheck.getChecked());
      }


      public override void onCreateHandle(com.ms.wfc.core.Event ev)
      {
         base.onCreateHandle(ev);
         customizePage();
      }



      public virtual void customizePage() 
      {
         this.setFont(BOLD_FONT);
         // The label is measured while the bold font is set. For example, text 200x14 gives a
         // 220x22 checkbox, a 318x50 group box (318 is the minimum width) and a 344x66 page.
         Point size = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_ALWAYS_MAKE_NEW"));
         versionCheck.setSize(size.x+20, Math.Max(size.y+8, 16));
         saveOptionsGroupBox.setSize(Math.Max(versionCheck.getSize().x+60, 318), versionCheck.getSize().y+28);
         this.setFont(NORMAL_FONT);
         this.setSize(saveOptionsGroupBox.getSize().x+26, saveOptionsGroupBox.getSize().y+16);

      }





      private void initForm()
		{
         this.setDock(ControlDock.FILL);
         this.setSize(new Point(344,60));
         this.setText(LString.getLocalizedString("RENVONIX_GENERAL"));

         saveOptionsGroupBox.setControlID("saveOptionsGroupBox");
         saveOptionsGroupBox.setLocation(new Point(8,8));
         saveOptionsGroupBox.setSize(new Point(318,44));
         saveOptionsGroupBox.setTabIndex(0);
         saveOptionsGroupBox.setTabStop(false);
         saveOptionsGroupBox.setText(LString.getLocalizedString("RENVONIX_SAVE_OPTIONS"));

         versionCheck.setControlID("versionCheck");
         versionCheck.setLocation(new Point(12,16));
         versionCheck.setSize(new Point(260,16));
         versionCheck.setTabIndex(0);
         versionCheck.setText(LString.getLocalizedString("RENVONIX_ALWAYS_MAKE_NEW"));
         versionCheck.setThreeState(false);


			// Only the group box belongs to the page, so the checkbox location (12,16) is relative
			// to the group box.
			this.setNewControls(new com.ms.wfc.ui.Control[] {saveOptionsGroupBox});
			saveOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] 
                                            {versionCheck});
		}
    }
}
