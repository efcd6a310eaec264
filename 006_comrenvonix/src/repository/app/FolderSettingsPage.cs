/*
 * Builds an options page whose two check boxes and a pair of radio buttons read their starting
 * state from a shared AdvancedSecurityMediator and write every change straight back to it. The
 * constructor creates the controls and places them at fixed coordinates in InitForm.
 * onCreateHandle then calls customizePage, which measures the two localized text blocks and
 * restacks the controls from top to bottom so that wrapped text does not overlap. Each handler
 * copies one control's state into the mediator and flags the mediator as changed. The inputs are
 * enabled only when the mediator reports an administrator.
 */
#region Using Directives

using System;

using com.renvonix.automation;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.repository.ui;
using com.renvonix.ui;

using com.ms.wfc.core;
using com.ms.wfc.ui;

#endregion Using Directives

namespace com.renvonix.repository.app
{
    public class FolderSettingsPage : StandardPage
    {
        /// <summary>
        /// Source of the initial control states and target of every change; it must be set before
        /// InitForm runs, because InitForm reads checked and enabled states from it.
        /// </summary>
        private AdvancedSecurityMediator mediator;

        // Inner Control Members
        private FlatLabel               label;
        private FlatCheckBox            existingItemCheck;
        private FlatCheckBox            recursiveCheck;
        private FlatGroupBox            changeGroup;
        private FlatLabel               changeLabel;
        private FlatRadioButton         combineRadio;
        private FlatRadioButton         replaceRadio;

        // Layout constants
        private int BORDER = 8;
        /// <summary>
        /// BORDER is the left and top margin and SPACING is the vertical gap between stacked
        /// controls; PAGE_WIDTH and PAGE_HEIGHT match the client size set in InitForm.
        /// </summary>
        private int SPACING = 4;
        private int PAGE_WIDTH = 375;
        private int PAGE_HEIGHT = 225;

        // Constructor
        public FolderSettingsPage(AdvancedSecurityMediator mediator) : base()
        {
            setLocalizationMode(2);
            // The mediator is stored before InitForm is called because InitForm queries it for
            // every input's initial state.
            this.mediator = mediator;
            // Call initForm immediately
            InitForm();
            setHelpID("APPLY_OPTIONS");
            setLayout(0);
        }

        // Page dialog event handlers
        public override void onCreateHandle(Event e)
        {
            base.onCreateHandle(e);
            // Layout runs after the base handle is created, replacing the designer positions with
            // sizes measured from the localized text.
            customizePage();
        }

        // Control event handlers
        private void onExistingItemChecked(Object sender, Event e)
        {
            mediator.setApplyToExistingItems(existingItemCheck.getChecked());
            // Every handler sets the changed flag, even when the user toggles a box back to its
            // starting value.
            mediator.setHasChanges(true);
        }

        private void onRecursiveChecked(Object sender, Event e)
        {
            mediator.setApplyRecursively(recursiveCheck.getChecked());
            mediator.setHasChanges(true);
        }

        /// <summary>
        /// Both radio buttons share this handler and it always reads combineRadio, so selecting
        /// Replace leaves Combine unchecked and writes false, while selecting Combine writes true.
        /// </summary>
        private void onChangeRadioChecked(Object sender, Event e)
        {
            mediator.setCombineChanges(combineRadio.getChecked());
            mediator.setHasChanges(true);
        }

        // Control painting and layout (dynamic autosizing)
        private void customizePage()
        {
            label.setLocation(BORDER, BORDER);
            // The label text is wrapped to PAGE_WIDTH - 2 * SPACING (367 pixels) and the label
            // gets the measured height, so a longer translation pushes every control below it
            // down.
            Point textSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_THE_DEFAULT_SECURITY"), PAGE_WIDTH - 2 * SPACING);
            label.setSize(PAGE_WIDTH - 2 * SPACING, textSize.y);

            // y is the running top edge: a 42-pixel label gives 8 + 42 + 8 = 58 for the first
            // check box, and with 23-pixel check boxes the next controls land at 85 and 112.
            int y = BORDER + label.getHeight() + 2 * SPACING;

            existingItemCheck.setLocation(BORDER, y);
            y += existingItemCheck.getHeight() + SPACING;

            recursiveCheck.setLocation(BORDER, y);
            y += recursiveCheck.getHeight() + SPACING;

            changeGroup.setLocation(BORDER, y);
            // The text is measured at the group's current width less 4 * SPACING, before the group
            // is resized.
            Point newTextSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_WHEN_APPLYING_THE"), changeGroup.getWidth() - 4 * SPACING);
            // The group height is the label's top inside the group plus the text height, both
            // radio heights and three gaps, e.g. 18 + 30 + 23 + 23 + 12 = 106; the width stays
            // fixed at 353.
            changeGroup.setSize(353, changeLabel.getLocation().y + newTextSize.y + combineRadio.getHeight() + replaceRadio.getHeight() + 3 * SPACING);
            changeLabel.setSize(changeGroup.getWidth() - 3 * SPACING, newTextSize.y);

            // From here y is relative to the group, because the label and radio buttons are
            // children of changeGroup; with a 30-pixel label it restarts at 18 + 30 + 4 = 52,
            // putting combineRadio at 52 and replaceRadio at 79.
            y = changeLabel.getLocation().y + changeLabel.getHeight() + SPACING;

            combineRadio.setLocation(BORDER, y);
            y += combineRadio.getHeight() + SPACING;

            replaceRadio.setLocation(BORDER, y);
        }

        #region Windows Form Designer generated code
        private void InitForm()
        {
#region Form controls Instances creations
            label                   = new FlatLabel();
            existingItemCheck        = new FlatCheckBox();
            recursiveCheck     = new FlatCheckBox();
            changeGroup        = new FlatGroupBox();
            changeLabel       = new FlatLabel();
            combineRadio       = new FlatRadioButton();
            replaceRadio       = new FlatRadioButton();
#endregion Form controls creations

#region Form Controls initializations
            this.setText(LString.getLocalizedString("APPLY_OPTIONS"));
            this.setClientSize(new Point(375, 225));

            label.setControlID("label");
            label.setLocation(new Point(8, 8));
            label.setSize(new Point(359, 42));
            label.setTabIndex(0);
            label.setTabStop(false);
            label.setText(LString.getLocalizedString("RENVONIX_THE_DEFAULT_SECURITY"));

            existingItemCheck.setControlID("existingItemCheck");
            existingItemCheck.setLocation(new Point(8, 56));
            existingItemCheck.setSize(new Point(360, 23));
            existingItemCheck.setTabIndex(1);
            existingItemCheck.setText(LString.getLocalizedString("RENVONIX_APPLY_TO_ALL_1"));
            // Checked states are set before the handlers are attached, so loading the initial
            // values does not mark the mediator as changed.
            existingItemCheck.setChecked(mediator.getApplyToExistingItems());
            // Non-administrators can see the settings but cannot change them; the same rule is
            // applied to all four inputs.
            existingItemCheck.setEnabled(mediator.getIsAdmin());
            existingItemCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onExistingItemChecked));

            recursiveCheck.setControlID("recursiveCheck");
            recursiveCheck.setLocation(new Point(8, 82));
            recursiveCheck.setSize(new Point(360, 23));
            recursiveCheck.setTabIndex(3);
            recursiveCheck.setText(LString.getLocalizedString("RENVONIX_APPLY_TO_SUBFOLDERS"));
            recursiveCheck.setChecked(mediator.getApplyRecursively());
            recursiveCheck.setEnabled(mediator.getIsAdmin());
            recursiveCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onRecursiveChecked));

            changeGroup.setControlID("changeGroup");
            changeGroup.setLocation(new Point(8, 112));
            changeGroup.setSize(new Point(353, 102));
            changeGroup.setTabIndex(4);
            changeGroup.setTabStop(false);
            changeGroup.setText(LString.getLocalizedString("RENVONIX_CHANGE_PROPAGATIO"));

            changeLabel.setControlID("changeLabel");
            changeLabel.setLocation(new Point(8, 18));
            changeLabel.setSize(new Point(343, 30));
            changeLabel.setTabIndex(0);
            changeLabel.setTabStop(false);
            changeLabel.setText(LString.getLocalizedString("RENVONIX_WHEN_APPLYING_THE"));

            combineRadio.setControlID("combineRadio");
            combineRadio.setLocation(new Point(8, 48));
            combineRadio.setSize(new Point(100, 23));
            combineRadio.setTabIndex(1);
            combineRadio.setText(LString.getLocalizedString("RENVONIX_COMBINE"));
            combineRadio.setChecked(mediator.getCombineChanges());
            combineRadio.setEnabled(mediator.getIsAdmin());
            combineRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onChangeRadioChecked));

            replaceRadio.setControlID("replaceRadio");
            replaceRadio.setLocation(new Point(8, 72));
            replaceRadio.setSize(new Point(100, 23));
            replaceRadio.setTabIndex(2);
            replaceRadio.setText(LString.getLocalizedString("RENVONIX_REPLACE"));
            // Replace shows the inverse of the combine setting, so exactly one radio of the pair
            // starts checked.
            replaceRadio.setChecked(!mediator.getCombineChanges());
            replaceRadio.setEnabled(mediator.getIsAdmin());
            replaceRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onChangeRadioChecked));
#endregion Form controls initializations

#region Adding controls to Controls collection
            // The radio buttons and their label go into changeGroup rather than the page, so their
            // locations are measured from the group's corner.
            this.setNewControls(new Control[] {
                                                  this.changeGroup,
                                                  this.recursiveCheck,
                                                  this.existingItemCheck,
                                                  this.label});

            this.changeGroup.setNewControls(new Control[] {
                                                  this.replaceRadio,
                                                  this.combineRadio,
                                                  this.changeLabel});
#endregion Adding controls to Controls collection
        }
        #endregion Windows Form Designer generated code
    }
}
