/*
 * Builds and drives the dialog page for specifying a plane, keeping its controls in step with a
 * PlaneSpecificationMediator taken from the editor's design context. The constructor creates every
 * control, lays them out in initForm, and then in initMediator binds the mediator and wraps the
 * angle and distance edits in equation decorators that read and write the mediator's angle and
 * distance parameters. populateDialog pulls the mediator's state back into the page: which of the
 * five option panels is shown, the checkbox states and the chosen direction. The check and radio
 * handlers push each user change into the mediator, and most of them then ask the helper to
 * recheck whether OK is allowed. childGotFocus tells the mediator whether the user is working on
 * the entity list or on parameter values.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.geometry;

namespace com.renvonix.design.app
{
    /// <summary>
    /// A geometry specification page whose options area holds five overlapping option panels, with
    /// the mediator deciding which ones are visible.
    /// </summary>
    public class PlaneSpecificationPage : GeometrySpecificationPage
    {
        private Container components;

        /// <summary>
        /// All five option panels are placed at the same spot and size inside optionsHolder, so
        /// only the visibility that populateDialog sets from the mediator keeps them from drawing
        /// over each other.
        /// </summary>
        private FlatPanel distanceOptionsGroup;

        private FlatPanel angleOptionsGroup;

        private FlatPanel directionOptionsGroup;

        private FlatPanel reverseOptionsGroup;

        private FlatPanel tangentSlopeOptionsGroup;

        /// <summary>
        /// Wrapped by distanceDecorator in initMediator, which maps its value to the mediator's
        /// distance parameter.
        /// </summary>
        private DistanceEdit offsetDistance;

        private FlatLabel labelDistance;

        private FlatCheckBox distanceReverseCheck;

        /// <summary>
        /// Wrapped by angleDecorator in initMediator, which maps its value to the mediator's angle
        /// parameter.
        /// </summary>
        private AngleEdit offsetAngle;

        private FlatLabel labelAngle;

        private FlatCheckBox invertCheck;

        private FlatRadioButton inlineButton;

        private FlatRadioButton normalButton;

        /// <summary>
        /// Both this box and reverseCheck set the mediator's reversed flag, and onReverseCheck
        /// picks which one to read by whether the reverse option panel is visible.
        /// </summary>
        private FlatCheckBox reverseEdgeOrSketchCheckBox;

        private FlatCheckBox axisCheck;

        private FlatCheckBox reverseCheck;

        /// <summary>
        /// Created in initMediator and not before, so populateDialog, which resets them, depends on
        /// initMediator having run.
        /// </summary>
        private EquationDecorator angleDecorator;

        private EquationDecorator distanceDecorator;

        /// <summary>
        /// Copies the mediator's current state into the controls, after the base page has populated
        /// its own parts.
        /// </summary>
        [JavaFlags(4)]
        public override void populateDialog()
        {
            base.populateDialog();
            PlaneSpecificationMediator planeSpecificationMediator = (PlaneSpecificationMediator)getMediator();

            // The mediator decides which option panels apply; any panel left hidden keeps its
            // controls out of view even if their values are set below.
            distanceOptionsGroup.setVisible(planeSpecificationMediator.isDistanceOptionVisible());
            directionOptionsGroup.setVisible(planeSpecificationMediator.isDirectionOptionVisible());
            angleOptionsGroup.setVisible(planeSpecificationMediator.isAngleOptionVisible());
            tangentSlopeOptionsGroup.setVisible(planeSpecificationMediator.isTangentSlopeVisible());
            reverseOptionsGroup.setVisible(planeSpecificationMediator.isReverseOptionVisible());
            // Resetting the decorators refreshes the angle and distance edits from the mediator's
            // parameters before the check states are set.
            angleDecorator.resetValue();
            distanceDecorator.resetValue();

            // The distance reverse flag is copied only when a distance parameter exists; otherwise
            // the checkbox keeps whatever state it already has.
            if (planeSpecificationMediator.getDistance() != null)
            {
                distanceReverseCheck.setChecked(planeSpecificationMediator.isDistanceReversed());
            }

            if (planeSpecificationMediator.getAngle() != null)
            {
                invertCheck.setChecked(planeSpecificationMediator.isAngleReversed());
            }

            // The tangent-slope panel and the reverse option panel both read isReversed, each into
            // its own checkbox, so whichever panel is visible shows the same flag.
            if (planeSpecificationMediator.isTangentSlopeVisible())
            {
                axisCheck.setChecked(planeSpecificationMediator.isAxis());
                // Visibility of reverseCheck comes from the mediator here, while onAxisCheck later
                // derives it from the axis checkbox instead.
                reverseCheck.setVisible(planeSpecificationMediator.isReversedVisible());
                reverseCheck.setChecked(planeSpecificationMediator.isReversed());
            }

            // Exactly one radio button is checked: normalButton when the mediator reports a normal
            // direction, inlineButton otherwise.
            if (planeSpecificationMediator.isDirectionOptionVisible())
            {
                if (planeSpecificationMediator.isNormal())
                {
                    normalButton.setChecked(true);
                }
                else
                {
                    inlineButton.setChecked(true);
                }
            }

            if (planeSpecificationMediator.isReverseOptionVisible())
            {
                reverseEdgeOrSketchCheckBox.setChecked(planeSpecificationMediator.isReversed());
            }
        }

        /// <summary>
        /// Tells the mediator which area the user is working in when a child control takes focus.
        /// </summary>
        [JavaFlags(4)]
        public override void childGotFocus(Control child)
        {
            PlaneSpecificationMediator planeSpecificationMediator = (PlaneSpecificationMediator)getMediator();
            // Nothing is changed while the tangent-slope panel is showing or while the mediator is
            // inactive.
            if (!planeSpecificationMediator.isTangentSlopeVisible() && planeSpecificationMediator.isActive())
            {
                // This check is tested first because it is a FlatCheckBox too, and without this
                // branch it would fall into the parameter-editing case instead of the entity list.
                if (child == reverseEdgeOrSketchCheckBox)
                {
                    planeSpecificationMediator.setCurrentInterestArea(GeometrySpecificationMediator.ENTITY_LIST);
                }
                else if (child is MeasurementEdit || child is FlatCheckBox)
                {
                    // Measurement edits and the remaining checkboxes count as parameter editing,
                    // while any other control, such as the radio buttons, selects the entity list.
                    planeSpecificationMediator.setCurrentInterestArea(GeometrySpecificationMediator.PARAMETER_EDITING);
                }
                else
                {
                    planeSpecificationMediator.setCurrentInterestArea(GeometrySpecificationMediator.ENTITY_LIST);
                }
            }
        }

        /// <summary>
        /// Builds the page in a fixed order: create controls, give the measurement edits the design
        /// context, lay out the form, and then bind the mediator.
        /// </summary>
        public PlaneSpecificationPage(DesignEditor owner) : base(owner)
        {
            PlaneSpecificationPage planeSpecificationPage = this;
            components = new Container();
            distanceOptionsGroup = new FlatPanel();
            angleOptionsGroup = new FlatPanel();
            directionOptionsGroup = new FlatPanel();
            reverseOptionsGroup = new FlatPanel();
            tangentSlopeOptionsGroup = new FlatPanel();
            offsetDistance = new DistanceEdit();
            labelDistance = new FlatLabel();
            distanceReverseCheck = new FlatCheckBox();
            offsetAngle = new AngleEdit();
            labelAngle = new FlatLabel();
            invertCheck = new FlatCheckBox();
            inlineButton = new FlatRadioButton();
            normalButton = new FlatRadioButton();
            reverseEdgeOrSketchCheckBox = new FlatCheckBox();
            axisCheck = new FlatCheckBox();
            reverseCheck = new FlatCheckBox();
            setLocalizationMode(2);
            DesignContext context = owner.getContext();
            // The angle and distance edits receive the owner's design context before layout and
            // before the decorators wrap them.
            offsetAngle.setContext(context);
            offsetDistance.setContext(context);
            // initForm must come before initMediator, because initMediator hands the already
            // created offsetAngle and offsetDistance controls to the decorators.
            planeSpecificationPage.initForm();
            planeSpecificationPage.initUIScheme();
            planeSpecificationPage.initMediator();
            // Once the mediator is bound, the helper refreshes the page and the owner refreshes
            // its vertex adapters.
            getHelper().updatePageHelper(null);
            owner.updateVertexAdapters();
            setHelpID("Insert_Plane");
            setLayout(0);
        }

        /// <summary>
        /// Binds the context's plane mediator to this page, sets its starting interest area, gives
        /// the plane a default name and creates both equation decorators.
        /// </summary>
        private void initMediator()
        {
            PlaneSpecificationMediator planeSpecificationMediator = getDesignEditor().getContext().getPlaneSpecificationMediator();
            initMediator(planeSpecificationMediator);
            // The page starts with the entity list as the current interest area, the same area
            // childGotFocus selects for non-parameter controls.
            planeSpecificationMediator.setCurrentInterestArea(GeometrySpecificationMediator.ENTITY_LIST);
            // A plane that has no name yet gets an indexed name built from the localized plane
            // label; an existing name is left unchanged.
            if (planeSpecificationMediator.getName() == null)
            {
                planeSpecificationMediator.setName(planeSpecificationMediator.getIndexedName(LString.getLocalizedString("RENVONIX_PLANE")));
            }
            // Each decorator links one measurement edit to one mediator parameter, the angle edit
            // here and the distance edit below.
            angleDecorator = new AngleEquationDecorator(this, getDesignEditor(), offsetAngle, planeSpecificationMediator);
            angleDecorator.setControlID("angleDecorator");
            distanceDecorator = new DistanceEquationDecorator(this, getDesignEditor(), offsetDistance, planeSpecificationMediator);
            distanceDecorator.setControlID("distanceDecorator");
        }

        private void initUIScheme()
        {
        }

        /// <summary>
        /// Wired only to invertCheck; the sender is cast to FlatCheckBox, so registering it on any
        /// other control type would throw on the cast.
        /// </summary>
        private void onAngleInverted(object sender, Event @event)
        {
            ((PlaneSpecificationMediator)getMediator()).setAngleReversed(((FlatCheckBox)sender).getChecked());
        }

        /// <summary>
        /// Shared by both radio buttons; it always reads normalButton, so either sender writes the
        /// same value, for example true when Normal is selected and false when Inline is.
        /// </summary>
        private void onDirectionChanged(object sender, Event @event)
        {
            ((PlaneSpecificationMediator)getMediator()).setIsNormal(normalButton.getChecked());
            // After the direction changes, the helper rechecks whether the dialog's OK can be
            // allowed.
            getHelper().checkDialogOk();
        }

        /// <summary>
        /// Stores the axis choice in the mediator and shows reverseCheck only when the axis box is
        /// not checked.
        /// </summary>
        private void onAxisCheck(object sender, Event @event)
        {
            bool flag = true;
            ((PlaneSpecificationMediator)getMediator()).setIsAxis(axisCheck.getChecked());
            // XOR with true negates the check state: axis checked (true ^ true = false) hides
            // reverseCheck, and unchecked (false ^ true = true) shows it.
            reverseCheck.setVisible(axisCheck.getChecked() ^ flag);
            getHelper().checkDialogOk();
        }

        /// <summary>
        /// Shared by reverseCheck and reverseEdgeOrSketchCheckBox, both of which write the
        /// mediator's single reversed flag.
        /// </summary>
        private void onReverseCheck(object sender, Event @event)
        {
            // The box that is read is chosen by panel visibility and not by the sender, so an
            // event from the hidden box still stores the visible box's state.
            if (getMediator().isReverseOptionVisible())
            {
                ((PlaneSpecificationMediator)getMediator()).setIsReversed(reverseEdgeOrSketchCheckBox.getChecked());
            }
            else
            {
                ((PlaneSpecificationMediator)getMediator()).setIsReversed(reverseCheck.getChecked());
            }
            getHelper().checkDialogOk();
        }

        /// <summary>
        /// Wired only to distanceReverseCheck; like onAngleInverted, it assumes that the sender is
        /// a FlatCheckBox.
        /// </summary>
        private void onDistanceReversed(object sender, Event @event)
        {
            ((PlaneSpecificationMediator)getMediator()).setDistanceReversed(((FlatCheckBox)sender).getChecked());
        }

        /// <summary>
        /// Sets the title, the layout and the handlers for every control, then fills the page and
        /// each option panel with its children.
        /// </summary>
        private void initForm()
        {
            setText(LString.getLocalizedString("Insert_Plane"));

            distanceOptionsGroup.setControlID("distanceOptionsGroup");
            // Each option panel starts hidden, and populateDialog later makes the applicable ones
            // visible.
            distanceOptionsGroup.setLocation(new Point(16, 20));
            distanceOptionsGroup.setSize(new Point(164, 76));
            distanceOptionsGroup.setTabIndex(1);
            distanceOptionsGroup.setTabStop(false);
            distanceOptionsGroup.setVisible(false);

            angleOptionsGroup.setControlID("angleOptionsGroup");
            angleOptionsGroup.setLocation(new Point(16, 20));
            angleOptionsGroup.setSize(new Point(164, 76));
            angleOptionsGroup.setTabIndex(2);
            angleOptionsGroup.setTabStop(false);
            angleOptionsGroup.setVisible(false);

            directionOptionsGroup.setControlID("directionOptionsGroup");
            directionOptionsGroup.setLocation(new Point(16, 20));
            directionOptionsGroup.setSize(new Point(164, 76));
            directionOptionsGroup.setTabIndex(3);
            directionOptionsGroup.setTabStop(false);
            directionOptionsGroup.setVisible(false);

            reverseOptionsGroup.setControlID("reverseOptionsGroup");
            reverseOptionsGroup.setLocation(new Point(16, 20));
            reverseOptionsGroup.setSize(new Point(164, 76));
            // The direction, reverse and tangent-slope panels share tab index 3, which fits
            // because they occupy the same place in the layout.
            reverseOptionsGroup.setTabIndex(3);
            reverseOptionsGroup.setTabStop(false);
            reverseOptionsGroup.setVisible(false);

            tangentSlopeOptionsGroup.setControlID("tangentSlopeOptionsGroup");
            tangentSlopeOptionsGroup.setLocation(new Point(16, 20));
            tangentSlopeOptionsGroup.setSize(new Point(164, 76));
            tangentSlopeOptionsGroup.setTabIndex(3);
            tangentSlopeOptionsGroup.setTabStop(false);
            tangentSlopeOptionsGroup.setVisible(false);

            labelDistance.setControlID("labelDistance");
            labelDistance.setFont(StandardPage.BOLD_FONT);
            labelDistance.setLocation(new Point(0, 4));
            labelDistance.setSize(new Point(75, 16));
            labelDistance.setTabIndex(0);
            labelDistance.setTabStop(false);
            labelDistance.setText(LString.getLocalizedString("DLG_Plane_Distance"));
            labelDistance.setTextAlign(17);

            offsetDistance.setControlID("offsetDistance");
            offsetDistance.setLocation(new Point(0, 20));
            offsetDistance.setSize(new Point(142, 20));
            offsetDistance.setTabIndex(1);
            offsetDistance.setValue(0.0);
            offsetDistance.setSpinnerWidth(16);
            offsetDistance.setAcceptEquations(false);

            distanceReverseCheck.setControlID("distanceReverseCheck");
            distanceReverseCheck.setLocation(new Point(0, 48));
            distanceReverseCheck.setSize(new Point(128, 23));
            distanceReverseCheck.setTabIndex(2);
            distanceReverseCheck.setText(LString.getLocalizedString("DLG_Plane_Reverse"));
            distanceReverseCheck.setChecked(false);
            distanceReverseCheck.setThreeState(false);
            distanceReverseCheck.setCheckState(0);
            // Handlers are attached by method name, so renaming a handler method also needs its
            // name string updated.
            distanceReverseCheck.addOnCheckedChanged(new EventHandler(this, "onDistanceReversed"));

            labelAngle.setControlID("labelAngle");
            labelAngle.setFont(StandardPage.BOLD_FONT);
            labelAngle.setLocation(new Point(0, 4));
            labelAngle.setSize(new Point(75, 16));
            labelAngle.setTabIndex(0);
            labelAngle.setTabStop(false);
            labelAngle.setText(LString.getLocalizedString("DLG_Plane_Angle"));
            labelAngle.setTextAlign(17);

            offsetAngle.setControlID("offsetAngle");
            offsetAngle.setLocation(new Point(0, 20));
            offsetAngle.setSize(new Point(157, 20));
            offsetAngle.setTabIndex(1);
            offsetAngle.setValue(0.0);
            offsetAngle.setSpinnerWidth(16);
            offsetAngle.setAcceptEquations(false);

            invertCheck.setControlID("invertCheck");
            invertCheck.setLocation(new Point(0, 48));
            invertCheck.setSize(new Point(128, 23));
            invertCheck.setTabIndex(2);
            invertCheck.setText(LString.getLocalizedString("DLG_Plane_Reverse"));
            invertCheck.setChecked(false);
            invertCheck.setThreeState(false);
            invertCheck.setCheckState(0);
            invertCheck.addOnCheckedChanged(new EventHandler(this, "onAngleInverted"));

            axisCheck.setControlID("axisCheck");
            axisCheck.setLocation(new Point(0, 8));
            axisCheck.setSize(new Point(128, 23));
            axisCheck.setTabIndex(2);
            axisCheck.setText(LString.getLocalizedString("DLG_Plane_Symmetry_Axis"));
            axisCheck.setChecked(false);
            axisCheck.setThreeState(false);
            axisCheck.setCheckState(0);
            axisCheck.addOnCheckedChanged(new EventHandler(this, "onAxisCheck"));

            reverseCheck.setControlID("reverseCheck");
            reverseCheck.setLocation(new Point(0, 40));
            reverseCheck.setSize(new Point(128, 23));
            reverseCheck.setTabIndex(3);
            reverseCheck.setText(LString.getLocalizedString("DLG_Plane_Reverse"));
            reverseCheck.setChecked(false);
            reverseCheck.setThreeState(false);
            reverseCheck.setCheckState(0);
            reverseCheck.addOnCheckedChanged(new EventHandler(this, "onReverseCheck"));

            reverseEdgeOrSketchCheckBox.setControlID("reverseEdgeOrSketchCheckBox");
            reverseEdgeOrSketchCheckBox.setLocation(new Point(0, 22));
            reverseEdgeOrSketchCheckBox.setSize(new Point(128, 23));
            reverseEdgeOrSketchCheckBox.setTabIndex(3);
            reverseEdgeOrSketchCheckBox.setText(LString.getLocalizedString("DLG_OTHER_END"));
            reverseEdgeOrSketchCheckBox.setChecked(false);
            reverseEdgeOrSketchCheckBox.setThreeState(false);
            reverseEdgeOrSketchCheckBox.setCheckState(0);
            reverseEdgeOrSketchCheckBox.addOnCheckedChanged(new EventHandler(this, "onReverseCheck"));

            inlineButton.setControlID("inlineButton");
            inlineButton.setLocation(new Point(0, 8));
            inlineButton.setSize(new Point(160, 18));
            inlineButton.setTabIndex(0);
            inlineButton.setText(LString.getLocalizedString("DLG_Plane_EdgeOrAxis"));
            // Inline starts checked, so one direction is selected even before populateDialog runs.
            inlineButton.setChecked(true);
            inlineButton.addOnCheckedChanged(new EventHandler(this, "onDirectionChanged"));

            normalButton.setControlID("normalButton");
            normalButton.setLocation(new Point(0, 36));
            normalButton.setSize(new Point(160, 18));
            normalButton.setTabIndex(1);
            normalButton.setText(LString.getLocalizedString("DLG_Plane_Normal_EdgeOrAxis"));
            normalButton.addOnCheckedChanged(new EventHandler(this, "onDirectionChanged"));

            // The page holds the inherited entityGroup and optionsHolder, and all five option
            // panels are placed inside optionsHolder.
            Control[] newControls = new Control[2];
            newControls[0] = entityGroup;
            newControls[1] = optionsHolder;
            setNewControls(newControls);
            optionsHolder.add(distanceOptionsGroup);
            optionsHolder.add(angleOptionsGroup);
            optionsHolder.add(directionOptionsGroup);
            optionsHolder.add(tangentSlopeOptionsGroup);
            optionsHolder.add(reverseOptionsGroup);

            // Each panel gets only its own controls, so hiding a panel also hides its label, edit
            // and checkboxes.
            Control[] controlArray2 = new Control[3];
            controlArray2[0] = distanceReverseCheck;
            controlArray2[1] = labelDistance;
            controlArray2[2] = offsetDistance;
            distanceOptionsGroup.setNewControls(controlArray2);

            Control[] controlArray3 = new Control[3];
            controlArray3[0] = invertCheck;
            controlArray3[1] = labelAngle;
            controlArray3[2] = offsetAngle;
            angleOptionsGroup.setNewControls(controlArray3);

            Control[] controlArray4 = new Control[2];
            controlArray4[0] = inlineButton;
            controlArray4[1] = normalButton;
            directionOptionsGroup.setNewControls(controlArray4);

            Control[] controlArray5 = new Control[1];
            controlArray5[0] = reverseEdgeOrSketchCheckBox;
            reverseOptionsGroup.setNewControls(controlArray5);

            // The tangent-slope panel holds reverseCheck and axisCheck, whose visibility is tied
            // together through onAxisCheck.
            Control[] controlArray6 = new Control[2];
            controlArray6[0] = reverseCheck;
            controlArray6[1] = axisCheck;
            tangentSlopeOptionsGroup.setNewControls(controlArray6);
        }

        /// <summary>
        /// Connects an equation decorator to the mediator's angle parameter, reading it through
        /// getParameter and writing it through setParameterValue.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class AngleEquationDecorator : EquationDecorator
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PlaneSpecificationPage page;

            /// <summary>
            /// Set once in the constructor; every read and write of the angle goes through this
            /// mediator.
            /// </summary>
            [JavaFlags(16)]
            public readonly PlaneSpecificationMediator mediator;

            public override IParameter getParameter()
            {
                return mediator.getAngle();
            }

            /// <summary>
            /// The value is passed through unchanged to the mediator's angle setter.
            /// </summary>
            public override void setParameterValue(object value)
            {
                mediator.setAngle(value);
            }

            public AngleEquationDecorator(PlaneSpecificationPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, PlaneSpecificationMediator mediator) : base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
                this.mediator = mediator;
            }
        }

        /// <summary>
        /// The distance counterpart of AngleEquationDecorator, linking an equation decorator to the
        /// mediator's distance parameter.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class DistanceEquationDecorator : EquationDecorator
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PlaneSpecificationPage page;

            [JavaFlags(16)]
            public readonly PlaneSpecificationMediator mediator;

            public override IParameter getParameter()
            {
                // populateDialog reads this same parameter to decide whether to copy the distance
                // reverse flag.
                return mediator.getDistance();
            }

            public override void setParameterValue(object value)
            {
                // The value is passed through unchanged to the mediator's distance setter.
                mediator.setDistance(value);
            }

            public DistanceEquationDecorator(PlaneSpecificationPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, PlaneSpecificationMediator mediator) : base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
                this.mediator = mediator;
            }
        }
    }
}
