/*
 * Shows a notice page saying the sketch is not on a face. The page has a checkbox whose state is
 * written straight to the user profile value "Alert on Sketch off Face" under the general options
 * key. showDialog builds the page and shows a StandardDialog only when that profile value is
 * Boolean.TRUE or the 65536 bit of the modifier keys is set. Otherwise it returns 1 without
 * showing anything. The checkbox starts from the stored value.
 */
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
    public class SketchOffFacePage : StandardPage
    {
        private string profileKeyPath;

        public SketchOffFacePage()
        {
            profileKeyPath = IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "Alert on Sketch off Face";
            setLocalizationMode(2);
            initForm();
            initResources();
            showAgainCheckBox.setChecked(checkProfileForShow());
            setLayout(0);
        }

        /// <summary>
        /// Returns 1 when no prompt is needed, and otherwise whatever the dialog returns. The page
        /// is built either way, because the check reads its key path.
        /// </summary>
        public static int showDialog(DesignEditor owner)
        {
            int retVal = 1;
            SketchOffFacePage page = new SketchOffFacePage();
            if (page.shouldPromptUser())
            {
                StandardDialog dialog = new StandardDialog(owner, page, 48);
                retVal = dialog.showDialog();
            }
            return retVal;
        }

        /// <summary>
        /// A missing or non-Boolean value counts as false.
        /// </summary>
        private bool checkProfileForShow()
        {
            return java.lang.Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(profileKeyPath));
        }

        private void initResources()
        {
            setText(LString.getLocalizedString("Not_Sketching_on_a_Face"));
            setHelpID("Not_Sketching_on_a_Face");
            showAgainCheckBox.setText(LString.getLocalizedString("DLG_SketchOffFacePage_1"));
            infoLabel.setText(LString.getLocalizedString("DLG_SketchOffFacePage_2"));
            continueLabel.setText(LString.getLocalizedString("DLG_SketchOffFacePage_3"));
        }

        /// <summary>
        /// Writes the preference on every change of the checkbox, regardless of how the dialog is
        /// later closed.
        /// </summary>
        private void onShowAgainCheckBox_Changed(object source, Event @event)
        {
            ClientContext.getSingleton().getUserProfile().setValue(profileKeyPath, showAgainCheckBox.getChecked());
        }

        private bool shouldPromptUser()
        {
            // For example, a modifier value containing the 65536 bit prompts whatever the profile
            // holds; a value without that bit falls back to the profile.
            return (getModifierKeys() & 65536) == 65536 ||
                   checkProfileForShow();
        }

        /// <summary>
        /// The checkbox has tab index 0. The labels have tab indexes but TabStop false, so focus
        /// goes only to the checkbox.
        /// </summary>
        private void initForm()
        {
            setSize(new Point(279, 81));
            showAgainCheckBox.setControlID("showAgainCheckBox");
            showAgainCheckBox.setLocation(new Point(8, 60));
            showAgainCheckBox.setSize(new Point(184, 20));
            showAgainCheckBox.setTabIndex(0);
            showAgainCheckBox.addOnCheckedChanged(new EventHandler(this, "onShowAgainCheckBox_Changed"));
            infoLabel.setControlID("infoLabel");
            infoLabel.setLocation(new Point(8, 8));
            infoLabel.setSize(new Point(268, 32));
            infoLabel.setTabIndex(2);
            infoLabel.setTabStop(false);
            continueLabel.setControlID("continueLabel");
            continueLabel.setLocation(new Point(8, 40));
            continueLabel.setSize(new Point(268, 16));
            continueLabel.setTabIndex(1);
            continueLabel.setTabStop(false);
            setNewControls(new Control[] { continueLabel, infoLabel, showAgainCheckBox });
        }

        private Container components = new Container();
        private FlatCheckBox showAgainCheckBox = new FlatCheckBox();
        private FlatLabel infoLabel = new FlatLabel();
        private FlatLabel continueLabel = new FlatLabel();
    }
}
