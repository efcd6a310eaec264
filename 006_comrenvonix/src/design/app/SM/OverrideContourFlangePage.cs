/*
 * A dialog page for the name and the optional bend radius override of a contour child flange,
 * backed by the context's ContourChildFlangeOverrideMediator. Construction first builds and lays
 * out the controls, then ties the captions to the edits, then fetches the mediator and creates the
 * page helper and the radius equation decorator. showPage then loads the localized text and the
 * global parameter names, shows the dialog and fills the controls from the mediator. User edits go
 * straight to the mediator through the event handlers. The helper refreshes the page when the
 * mediator updates, or cancels the dialog once the mediator is inactive. The radius edit and the
 * global button are enabled only while the override box is checked.
 */
using System;
using System.Security;

using com.renvonix.design;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using Object = System.Object;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app.SM
{
    public class OverrideContourFlangePage : StandardPage
    {
        private ContourChildFlangeOverrideMediator mediator;

        private PageHelper helper;
        private DesignEditor owner;
        /// <summary>
        /// Name of the session's global bend radius parameter, read in initResources; populate
        /// compares the radius equation against it, and the global button passes it to the
        /// mediator.
        /// </summary>
        private String globalBendRadiusName;
        private String kFactorName;
        /// <summary>
        /// Set in populate: true when the mediator has no current operation.
        /// </summary>
        private bool isCreating;
        private EquationDecorator bendRadiusEquationDecorator;
        private EquationDecorator kFactorEquationDecorator;
        private EquationDecorator unfoldLengthEquationDecorator;
        private FlatLabel nameLabel = new FlatLabel();
        private FlatEdit nameEdit = new FlatEdit();
        private FlatLabel bendRadiusLabel = new FlatLabel();
        private DistanceEdit bendRadiusEdit = new DistanceEdit();
        private CheckBoxButton bendRadiusGlobalButton = new CheckBoxButton();
        private FlatGroupBox overrideRadiusGroupBox = new FlatGroupBox();
        private FlatCheckBox overrideRadiusCheckBox = new FlatCheckBox();

        public OverrideContourFlangePage(DesignEditor owner)
        {
            this.setLocalizationMode(2);
            this.owner = owner;
            DesignContext context = owner.getContext();
            this.bendRadiusEdit.setContext(context);
            // initForm runs before initMediator, so the bendRadiusEdit that the decorator wraps
            // already has its layout and ID set.
            this.initForm();
            this.initUIScheme();
            this.initMediator();
            this.setLayout(0);
        }

        public override void showPage()
        {
            // Resources are reloaded on every show, so the global parameter names come from the
            // current session before populate uses them.
            this.initResources();
            PageHelper.showPageInDialog(owner, this, helper, 3);
            // Runs after the dialog is shown, so the controls receive the mediator's current
            // state.
            this.populate();
        }

        /// <summary>
        /// Called upon page creation to initialize the page mediator
        /// </summary>
        private void initMediator()
        {
            this.mediator = owner.getContext().getContourChildFlangeOverrideMediator();
            // The page acts as both the page and the control the helper manages.
            this.helper = new ComponentPageHelper(this, this, this.mediator);
            this.bendRadiusEquationDecorator = new BendRadiusEquationDecorator(this, owner, bendRadiusEdit);
            this.bendRadiusEquationDecorator.setControlID("bendRadiusEquationDecorator");
        }

        private void initResources()
        {
            ImageList il = LImageList.getLocalizedImageList("FLANGE_ICONS");
            int bendRadiusImageIndex = LInteger.getLocalizedInteger("FLANGE_RESTORE_VALUE");
            this.bendRadiusGlobalButton.setImageList(il);
            this.bendRadiusGlobalButton.setImageIndex(bendRadiusImageIndex);

            this.setText(LString.getLocalizedString("CONTOUR_CHILD_FLNG_DLG_TITLE"));
            this.setHelpID("CONTOUR_CHILD_FLNG_DLG_TITLE");
            nameLabel.setText(LString.getLocalizedString("CONTOUR_CHILD_FLNG_NAME"));
            bendRadiusLabel.setText(LString.getLocalizedString("CONTOUR_CHILD_FLNG_RADIUS"));
            overrideRadiusGroupBox.setText(LString.getLocalizedString("CONTOUR_CHILD_FLNG_OVERRIDE_GROUP"));
            overrideRadiusCheckBox.setText(LString.getLocalizedString("CONTOUR_CHILD_FLNG_OVERRIDE_CHECK"));

            String flangeName = this.mediator.getName();
            // An empty or null flange name is replaced by an indexed default name before the page
            // fills its controls.
            if (flangeName == null || flangeName.Length == 0)
                this.mediator.setName(this.mediator.getIndexedName(LString.getLocalizedString("DLG_FlangePage_Default_Name")));

            // Get the global parameters
            ISheetMetalAnchor smanchor = ((IDesignSession)this.mediator.getContext().getEngineeringSession()).getSheetMetalAnchor();
            this.globalBendRadiusName = smanchor.getGlobalBendRadius().getName();
            this.kFactorName = smanchor.getKFactor().getName();
        }

        private void initUIScheme()
        {
            this.bendRadiusEdit.setCaptionLabel(bendRadiusLabel);
            this.nameEdit.setCaptionLabel(nameLabel);
        }

        private void onBendRadiusGlobalButton_Click(Object sender, Event e)
        {
            // Binds the radius to the global parameter by passing its name; the button's checked
            // state is derived again in populate from the resulting equation.
            mediator.overrideBendRadius(globalBendRadiusName);
        }

        private void onNameEdit_TextChanged(Object sender, Event e)
        {
            // Every keystroke pushes the whole name to the mediator straight away.
            mediator.overrideFlangeName(nameEdit.getText());
        }

        private void onOverrideRadiusCheckBox_Changed(Object sender, Event e)
        {
            // Sends the checkbox state to the mediator, then enables or disables the edit and the
            // global button to match.
            mediator.overrideBendRadius(overrideRadiusCheckBox.getChecked());
            this.udpateOverrideControls();
        }


        private void populate()
        {
            this.bendRadiusEquationDecorator.resetValue();
            isCreating = this.mediator.getCurrentOperation() == null ? true : false;

            // Update the Flange Name
            nameEdit.setText(mediator.getCurrentChildFlangeName());

            // When the radius cannot be edited, the whole group is disabled and the checkbox keeps
            // its previous state.
            if (mediator.isChildFlangeRadiusEditable())
            {
                this.overrideRadiusGroupBox.setEnabled(true);
                if (mediator.isCurrentFlangeRadiusOverridden())
                {
                    // Checking the box raises the checked-changed handler when the state changes;
                    // that handler also calls the mediator and sets whether the edit and button
                    // are enabled.
                    this.overrideRadiusCheckBox.setChecked(true);
                }
                else
                {
                    // The box is not cleared here; the edit and button simply follow its current
                    // state.
                    this.udpateOverrideControls();
                }
            }
            else
            {
                this.overrideRadiusGroupBox.setEnabled(false);
            }

            // Check Global Bend Radius button 
            String bendRadiusEquation = mediator.getCurrentChildFlangeRadius().getEquation();
            // The button shows as checked only when the radius equation is exactly the global
            // parameter's name; a null equation counts as not global.
            this.bendRadiusGlobalButton.setChecked(bendRadiusEquation != null && bendRadiusEquation.Equals(this.globalBendRadiusName) ? true : false);
        }

        private void udpateOverrideControls()
        {
            bool enable = this.overrideRadiusCheckBox.getChecked();
            this.bendRadiusEdit.setEnabled(enable);
            this.bendRadiusGlobalButton.setEnabled(enable);
        }

        private void initForm()
        {
            // Layout arithmetic: inside the 282x50 group box, the edit at x=115 with width 136
            // ends at x=251, where the 24-wide global button starts. The name row at y=65 sits
            // below the group box, which ends at 4+50=54, and the name edit ends at 80+203=283,
            // inside the 290 page width.
            this.setSize(new Point(290, 90));

            // overrideRadiusGroup
            this.overrideRadiusGroupBox.setControlID("overrideRadiusGroupBox");
            this.overrideRadiusGroupBox.setLocation(new Point(4, 4));
            this.overrideRadiusGroupBox.setSize(new Point(282, 50));
            this.overrideRadiusGroupBox.setTabIndex(6);
            this.overrideRadiusGroupBox.setTabStop(false);

            // overrideRadiusCheckBox
            this.overrideRadiusCheckBox.setControlID("overrideRadiusCheckBox");
            this.overrideRadiusCheckBox.setLocation(new Point(8, 20));
            this.overrideRadiusCheckBox.setSize(new Point(100, 16));
            this.overrideRadiusCheckBox.setTabIndex(6);
            this.overrideRadiusCheckBox.addOnCheckedChanged(new EventHandler(this, "onOverrideRadiusCheckBox_Changed"));

            // bendRadiusLabel
            this.bendRadiusLabel.setControlID("bendRadiusLabel");
            this.bendRadiusLabel.setLocation(new Point(8, 48));
            this.bendRadiusLabel.setSize(new Point(79, 20));
            this.bendRadiusLabel.setTabIndex(10);
            this.bendRadiusLabel.setTabStop(false);

            // bendRadiusEdit
            this.bendRadiusEdit.setControlID("bendRadiusEdit");
            this.bendRadiusEdit.setLocation(new Point(115, 20));
            this.bendRadiusEdit.setSize(new Point(136, 20));
            this.bendRadiusEdit.setTabIndex(11);

            // bendRadiusGlobalButton   
            this.bendRadiusGlobalButton.setControlID("bendRadiusGlobalButton");
            this.bendRadiusGlobalButton.setLocation(new Point(251, 20));
            this.bendRadiusGlobalButton.setSize(new Point(24, 20));
            this.bendRadiusGlobalButton.setTabIndex(12);
            this.bendRadiusGlobalButton.addOnClick(new EventHandler(this, "onBendRadiusGlobalButton_Click"));

            // nameLabel
            this.nameLabel.setControlID("nameLabel");
            this.nameLabel.setLocation(new Point(16, 65));
            this.nameLabel.setSize(new Point(64, 20));
            this.nameLabel.setTabIndex(1);
            this.nameLabel.setTabStop(false);

            // nameEdit
            this.nameEdit.setControlID("nameEdit");
            this.nameEdit.setLocation(new Point(80, 65));
            this.nameEdit.setSize(new Point(203, 20));
            this.nameEdit.setTabIndex(2);
            this.nameEdit.addOnTextChanged(new EventHandler(this, "onNameEdit_TextChanged"));

            // Only these three are direct children of the page; the checkbox, the radius edit and
            // the global button are placed inside the group box below.
            this.setNewControls(new Control[] { this.nameEdit, this.nameLabel, this.overrideRadiusGroupBox });

            overrideRadiusGroupBox.setNewControls(new Control[] { overrideRadiusCheckBox, bendRadiusEdit, bendRadiusGlobalButton });
        }

        private class ComponentPageHelper : PageHelper
        {
            private OverrideContourFlangePage page;

            public ComponentPageHelper(OverrideContourFlangePage page, UserControl control, Mediator mediator)
                : base(control, mediator)
            {
                this.page = page;
            }

            /// <summary>
            /// Called when the mediator changes: the dialog is cancelled once the mediator is
            /// inactive; otherwise the controls are refilled and the OK state is checked again.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!page.mediator.isActive())
                {
                    this.processCancel(getDialog());
                }
                else
                {
                    page.populate();
                    checkDialogOk();
                }
            }
        }

        /// <summary>
        /// Lets the radius edit take equations: it reads the current child flange radius and sends
        /// values through the overrideBendRadius overload that takes an object.
        /// </summary>
        private class BendRadiusEquationDecorator : EquationDecorator
        {
            private OverrideContourFlangePage page;

            public BendRadiusEquationDecorator(OverrideContourFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit)
                : base(editor, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getCurrentChildFlangeRadius();
            }

            public override void setParameterValue(object value)
            {
                page.mediator.overrideBendRadius(value);
            }
        }
    }
}
