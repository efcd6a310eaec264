/*
 * Shows a dialog page for rotating the selected block elements, with controls for selecting items,
 * picking a center, entering an angle and choosing to rotate a copy. The page is built only
 * through show, which creates it and places it in a dialog together with its nested helper.
 * Control events push values and interest-area changes into the rotation mediator taken from the
 * listener's context. The helper's updatePageHelper pulls the mediator's state back into the
 * controls, or cancels the dialog once the mediator is no longer active. OK commits the rotation,
 * and cancel first hides the point page if it is open.
 */
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
    public class BlockRotationPage : StandardPage
    {
        /// <summary>
        /// Created in initMediator; handles OK, cancel and refresh for the dialog that show opens.
        /// </summary>
        private PageHelper helper;

        private IEngineeringWorkspaceEditor owner;

        private BlockListener listener;

        private com.renvonix.engineering.client.BlockRotationMediator mediator;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.ms.wfc.core.Container components;

        private FlatLabel entitiesLabel;

        private ImageButton entitiesButton;

        private FlatLabel centerLabel;

        private ImageButton centerButton;

        private FlatLabel angleLabel;

        private AngleEdit angleEdit;

        private ImageButton directCoordinatesButton;

        private FlatCheckBox copyCheck;

        public class BlockRotationPage_PageHelper : PageHelper
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private BlockRotationPage page;

            public override void updatePageHelper(object argument)
            {
                // An inactive mediator closes the dialog through cancel and returns before any
                // control is touched.
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                    return;
                }
                page.setStates();
                // The OK state is re-evaluated after every refresh, because setStates may have
                // just reported a new angle validity to the mediator.
                checkDialogOk();
            }

            public override bool processOk(StandardDialog dialog)
            {
                bool accepted;
                // When the commit fails, an error box is shown first; either way the method
                // returns true, so the dialog is treated as accepted.
                if (!page.mediator.commitRotation())
                {
                    page.processError();
                }
                accepted = true;
                return accepted;
            }

            public override void processCancel(StandardDialog dialog)
            {
                // The direct-coordinate point page opened from this dialog is hidden before the
                // base cancel runs.
                if (page.owner.isPointPageShowing())
                {
                    page.owner.showPointPage(false);
                }
                base.processCancel(dialog);
            }

            /// <summary>
            /// The page is passed both as the owning page and as the user control for the base
            /// helper.
            /// </summary>
            public BlockRotationPage_PageHelper(BlockRotationPage page, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
            {
                this.page = page;
            }
        }

        private BlockRotationPage(IEngineeringWorkspaceEditor owner, BlockListener listener)
        {
            // Every control is created before initForm and initResources, which configure them,
            // and before initMediator, whose first update writes to them.
            components = new com.ms.wfc.core.Container();
            entitiesLabel = new FlatLabel();
            entitiesButton = new ImageButton();
            centerLabel = new FlatLabel();
            centerButton = new ImageButton();
            angleLabel = new FlatLabel();
            angleEdit = new AngleEdit();
            directCoordinatesButton = new ImageButton();
            copyCheck = new FlatCheckBox();
            setLocalizationMode(2);
            this.listener = listener;
            this.owner = owner;

            // The editing context is set on the angle edit before initForm assigns its initial
            // value.
            angleEdit.setContext(owner.getEngineeringContext());

            initForm();
            initResources();

            setHelpID("BlockRotation");
            initMediator();

            setLayout(0);
        }

        public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context)
        {
            BlockRotationPage page = new BlockRotationPage(owner, listener);
            // The helper built during construction is passed along so the dialog routes OK and
            // cancel to it.
            PageHelper.showPageInDialog((StandardBrowser) owner, page, page.helper, 76);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void childGotFocus(com.ms.wfc.ui.Control child)
        {
            base.childGotFocus(child);
            // Focusing the angle edit switches the mediator to angle entry, and the next refresh
            // then shows neither the center nor the items button as pressed.
            if (child == angleEdit)
            {
                mediator.setCurrentInterestArea(com.renvonix.engineering.client.BlockRotationMediator.SELECT_ANGLE);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event eventArgs)
        {
            base.onCreateHandle(eventArgs);
            // OK is checked again once the window handle exists, because the check made during
            // construction ran before the page had a handle.
            helper.checkDialogOk();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDispose(com.ms.wfc.core.Event eventArgs)
        {
            base.onDispose(eventArgs);
            components.dispose();
            // After the components are disposed, the references are dropped so the closed page no
            // longer holds the editor, listener or mediator.
            owner = null;
            listener = null;
            mediator = null;
        }

        private void initMediator()
        {
            mediator = listener.getContext().getBlockRotationMediator();

            // The helper must exist before the first update, which fills every control from the
            // mediator's current state.
            helper = new BlockRotationPage_PageHelper(this, this, mediator);
            helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
        }

        private void initResources()
        {
            setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_Title"));
            entitiesLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_1"));
            centerLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_2"));
            angleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_3"));
            copyCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_4"));
            angleEdit.setCaptionLabel(angleLabel);
            // The three buttons share one localized image list and differ only in the localized
            // index each one uses.
            com.ms.wfc.ui.ImageList icons = com.renvonix.executive.locale.LImageList.getLocalizedImageList("SKETCH_MOVE_ICONS");
            centerButton.setImageList(icons);
            centerButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("MOVE_ICON_CENTER"));
            entitiesButton.setImageList(icons);
            entitiesButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("MOVE_ICON_SELECT"));
            directCoordinatesButton.setImageList(icons);
            directCoordinatesButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("MOVE_ICON_KEYBOARD_ENTRY"));
            directCoordinatesButton.setToolTip(com.renvonix.executive.locale.LString.getLocalizedString("POINT_PAGE"));
        }

        private void onClickCopyCheck(object sender, com.ms.wfc.core.Event eventArgs)
        {
            mediator.setRotateCopy(((FlatCheckBox)sender).getChecked());
        }

        private void onCoordinatesButton_Click(object sender, com.ms.wfc.core.Event eventArgs)
        {
            // The direct-coordinate command runs only when the point page is not already showing,
            // so repeated clicks do not open it again.
            if (!owner.isPointPageShowing())
            {
                EngineeringCommandFactory.newSketchDirectCoordinateEntry((EngineeringBrowser) owner).execute();
            }
        }

        private void onEntitiesButton_Click(object sender, com.ms.wfc.core.Event eventArgs)
        {
            // The interest area is changed only when it differs, so clicking the active button
            // leaves the mediator's state untouched.
            if (!com.renvonix.engineering.client.BlockRotationMediator.SELECT_ITEMS.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setCurrentInterestArea(com.renvonix.engineering.client.BlockRotationMediator.SELECT_ITEMS);
            }
        }

        private void onCenterButton_Click(object sender, com.ms.wfc.core.Event eventArgs)
        {
            if (!com.renvonix.engineering.client.BlockRotationMediator.PICK_CENTER_POINT.Equals(mediator.getCurrentInterestArea()))
            {
                mediator.setCurrentInterestArea(com.renvonix.engineering.client.BlockRotationMediator.PICK_CENTER_POINT);
            }
        }

        private void onTextChangeForAngle(object source, com.ms.wfc.core.Event args)
        {
            // Every value change sends the edit's current double value to the mediator, whether or
            // not the text is valid; validity is reported separately in setStates.
            mediator.setAngle(angleEdit.getDoubleValue());
        }

        private void processError()
        {
            string title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_Title");
            string message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockRotation_MSG_ERROR");
            FlatMessageBox.show(owner.getStandardBrowser(), message, title, 48);
        }

        private void setStates()
        {
            InterestArea currentArea = mediator.getCurrentInterestArea();
            // The label of the active interest area is shown in bold and its button is pressed;
            // any other area, such as angle entry, leaves both rows in the normal state.
            centerLabel.setFont(com.renvonix.engineering.client.BlockRotationMediator.PICK_CENTER_POINT.Equals(currentArea) ? BOLD_FONT : NORMAL_FONT);
            entitiesLabel.setFont(com.renvonix.engineering.client.BlockRotationMediator.SELECT_ITEMS.Equals(currentArea) ? BOLD_FONT : NORMAL_FONT);
            centerButton.setPressedState(com.renvonix.engineering.client.BlockRotationMediator.PICK_CENTER_POINT.Equals(currentArea));
            entitiesButton.setPressedState(com.renvonix.engineering.client.BlockRotationMediator.SELECT_ITEMS.Equals(currentArea));
            copyCheck.setChecked(mediator.getRotateCopy());
            angleEdit.setValue(mediator.getAngle());
            // Validity is read after the mediator's angle is written back, so it describes the
            // value the mediator now holds.
            mediator.setAngleValid(angleEdit.valueIsValid());
        }

        private void initForm()
        {
            // Controls form rows at y 4/5, 30/31, 56/57 and 90, with labels at x 4 and width 45,
            // and buttons and the angle edit at x 55.
            setSize(new com.ms.wfc.ui.Point(150, 120));

            entitiesLabel.setControlID("entitiesLabel");
            entitiesLabel.setLocation(new com.ms.wfc.ui.Point(4, 5));
            entitiesLabel.setSize(new com.ms.wfc.ui.Point(45, 22));
            entitiesLabel.setTabIndex(0);
            // Labels are left out of tab stops, so keyboard focus moves only through the buttons,
            // the angle edit and the checkbox.
            entitiesLabel.setTabStop(false);
            entitiesLabel.setTextAlign(17);
            entitiesButton.setControlID("entitiesButton");
            entitiesButton.setLocation(new com.ms.wfc.ui.Point(55, 4));
            entitiesButton.setSize(new com.ms.wfc.ui.Point(24, 24));
            entitiesButton.setTabIndex(1);
            entitiesButton.setImageAlign(18);
            entitiesButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onEntitiesButton_Click));

            centerLabel.setControlID("centerLabel");
            centerLabel.setLocation(new com.ms.wfc.ui.Point(4, 31));
            centerLabel.setSize(new com.ms.wfc.ui.Point(45, 22));
            centerLabel.setTabIndex(2);
            centerLabel.setTabStop(false);
            centerLabel.setTextAlign(17);
            centerButton.setControlID("centerButton");
            centerButton.setLocation(new com.ms.wfc.ui.Point(55, 30));
            centerButton.setSize(new com.ms.wfc.ui.Point(24, 24));
            centerButton.setTabIndex(3);
            centerButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onCenterButton_Click));
            centerButton.setImageAlign(18);

            angleLabel.setControlID("angleLabel");
            angleLabel.setLocation(new com.ms.wfc.ui.Point(4, 57));
            angleLabel.setSize(new com.ms.wfc.ui.Point(45, 22));
            angleLabel.setTabIndex(4);
            angleLabel.setTabStop(false);
            angleLabel.setTextAlign(17);
            angleEdit.setControlID("angleEdit");
            angleEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            angleEdit.setLocation(new com.ms.wfc.ui.Point(55, 56));
            angleEdit.setSize(new com.ms.wfc.ui.Point(90, 20));
            angleEdit.setTabIndex(5);
            angleEdit.setSpinnerWidth(16);
            angleEdit.setValue(0d);
            angleEdit.setShowEquationForError(true);
            angleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForAngle));

            copyCheck.setControlID("copyCheck");
            copyCheck.setLocation(new com.ms.wfc.ui.Point(4, 90));
            copyCheck.setSize(new com.ms.wfc.ui.Point(75, 23));
            copyCheck.setTabIndex(6);
            copyCheck.setChecked(false);
            copyCheck.setThreeState(false);
            copyCheck.setCheckState(0);
            copyCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onClickCopyCheck));

            directCoordinatesButton.setControlID("directCoordinatesButton");
            directCoordinatesButton.setLocation(new com.ms.wfc.ui.Point(115, 90));
            directCoordinatesButton.setSize(new com.ms.wfc.ui.Point(24, 24));
            directCoordinatesButton.setTabIndex(7);
            directCoordinatesButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onCoordinatesButton_Click));
            directCoordinatesButton.setImageAlign(18);

            // The order here swaps the last two controls relative to their tab indices
            // (directCoordinatesButton has 7, copyCheck has 6); tab order comes from setTabIndex.
            com.ms.wfc.ui.Control[] controls = new com.ms.wfc.ui.Control[8];
            controls[0] = entitiesLabel;
            controls[1] = entitiesButton;
            controls[2] = centerLabel;
            controls[3] = centerButton;
            controls[4] = angleLabel;
            controls[5] = angleEdit;
            controls[6] = directCoordinatesButton;
            controls[7] = copyCheck;
            setNewControls(controls);
        }
    }
}
