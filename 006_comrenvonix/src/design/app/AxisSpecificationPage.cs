/*
 * Builds the dialog page for inserting an axis: it has an angle option and a distance option, each
 * made of a measurement edit and a "reverse" check box. The constructor creates the controls and
 * gives both edits the editor's DesignContext. initForm lays the controls out, and initMediator
 * then fetches the AxisSpecificationMediator and wraps each edit in an equation decorator. Each
 * decorator reads and writes one mediator parameter. populateDialog copies the mediator's state
 * into the page: which panels are visible, the decorator values and the reversal flags. The check
 * box handlers write the reversal flags back to the mediator.
 */
namespace com.renvonix.design.app {
    using com.renvonix.design.client;
    using com.renvonix.executive;
    using com.renvonix.executive.locale;
    using com.renvonix.parametrics;
    using com.renvonix.engineering.ui;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.ms.wfc.util;
    using Math = System.Math;
    
    
    /// <summary>
    /// A geometry page whose inherited optionsHolder and entityGroup controls make up its whole top
    /// level; see initForm.
    /// </summary>
    public class AxisSpecificationPage : GeometrySpecificationPage {
        
        private com.ms.wfc.core.Container components = null;
        
        private DistanceEdit distanceOffset;
        
        private FlatPanel panelAngle;
        
        private FlatPanel panelDistance;
        
        private FlatCheckBox checkBoxDistance;
        
        private FlatCheckBox checkBoxAngle;
        
        private AngleEdit angleOffset;
        
        /// <summary>
        /// Assigned only in initMediator, not in the constructor's field setup, so populateDialog
        /// relies on initMediator having run first.
        /// </summary>
        private EquationDecorator angleDecorator;
        
        private EquationDecorator distanceDecorator;
        
        public AxisSpecificationPage(DesignEditor owner) : 
                base(owner) {
            this.components = new com.ms.wfc.core.Container();
            this.distanceOffset = new DistanceEdit();
            this.panelAngle = new FlatPanel();
            this.panelDistance = new FlatPanel();
            this.checkBoxDistance = new FlatCheckBox();
            this.checkBoxAngle = new FlatCheckBox();
            this.angleOffset = new AngleEdit();
            this.setLocalizationMode(0x2);
            DesignContext dc = owner.getContext();
            this.distanceOffset.setContext(dc);
            this.angleOffset.setContext(dc);
            // initForm must run before initMediator, because initMediator's decorators wrap the
            // edits that initForm has configured.
            this.initForm();
            this.initUIScheme();
            this.initMediator();
            this.getHelper().updatePageHelper(null);
            // Runs after the mediator and decorators exist, so anything it refreshes already sees
            // this page fully set up.
            owner.updateVertexAdapters();
            this.setHelpID("Insert_Axis");
            this.setLayout(0);
        }

        [JavaFlags(0x4)]
        public override void  populateDialog() {
            base.populateDialog();
            AxisSpecificationMediator asm = ((AxisSpecificationMediator)(this.getMediator()));
            // panelAngle and panelDistance both sit on optionsHolder (see initForm), so each
            // panel follows its own option.
            this.panelDistance.setVisible(asm.isDistanceOptionVisible());
            this.panelAngle.setVisible(asm.isAngleOptionVisible());
            this.distanceDecorator.resetValue();
            this.angleDecorator.resetValue();
            // If the distance parameter is null, the check box is left as it was rather than
            // cleared; the angle branch below works the same way.
            if ((asm.getDistance() != null)) {
                this.checkBoxDistance.setChecked(asm.isDistanceReversed());
            }
            if ((asm.getAngle() != null)) {
                this.checkBoxAngle.setChecked(asm.isAngleReversed());
            }
        }
        
        private void  initMediator() {
            DesignContext dc = this.getDesignEditor().getContext();
            AxisSpecificationMediator asm = dc.getAxisSpecificationMediator();
            this.distanceOffset.setContext(dc);
            this.angleOffset.setContext(dc);
            // Hands asm to the base. populateDialog and both check box handlers cast getMediator()
            // back to AxisSpecificationMediator.
            this.initMediator(asm);
            asm.setCurrentInterestArea(AxisSpecificationMediator.ENTITY_LIST);
            // A default name is set only when the name is null, so a name already on the mediator,
            // even an empty one, is kept. The name is built from the localized "RENVONIX_AXIS"
            // string, and getIndexedName on the mediator derives the indexed form.
            if ((asm.getName() == null)) {
                asm.setName(asm.getIndexedName(LString.getLocalizedString("RENVONIX_AXIS")));
            }
            // Each decorator joins one edit to one mediator parameter: angleOffset to the angle,
            // distanceOffset to the distance.
            this.angleDecorator = new AngleEquationDecorator(this, this.getDesignEditor(), this.angleOffset, asm);
            this.angleDecorator.setControlID("angleDecorator");
            this.distanceDecorator = new DistanceEquationDecorator(this, this.getDesignEditor(), this.distanceOffset, asm);
            this.distanceDecorator.setControlID("distanceDecorator");
        }
        
        private void  initUIScheme() {
        }
        
        /// <summary>
        /// Copies the box's new checked state into the mediator's angle reversal flag. The handler
        /// is attached by name in initForm, so renaming this method would break that binding.
        /// </summary>
        private void  onAngleInverted(object sender, Event _event) {
            AxisSpecificationMediator asm = ((AxisSpecificationMediator)(this.getMediator()));
            FlatCheckBox cb = ((FlatCheckBox)(sender));
            asm.setAngleReversed(cb.getChecked());
        }
        
        /// <summary>
        /// Counterpart of onAngleInverted for the distance box, writing to the mediator's distance
        /// reversal flag.
        /// </summary>
        private void  onDistanceReversed(object sender, Event _event) {
            AxisSpecificationMediator asm = ((AxisSpecificationMediator)(this.getMediator()));
            FlatCheckBox cb = ((FlatCheckBox)(sender));
            asm.setDistanceReversed(cb.getChecked());
        }
        
        /// <summary>
        /// Both panels get the same bounds, 164x64 at (8,13), so they overlap on optionsHolder.
        /// Inside each panel the edit sits at (8,16) and the check box below it at (8,40). The
        /// angle panel has tab index 0 and the distance panel 1.
        /// </summary>
        private void  initForm() {
            this.setText(LString.getLocalizedString("Insert_Axis"));
            this.distanceOffset.setControlID("distanceOffset");
            this.distanceOffset.setLocation(new Point(8, 16));
            this.distanceOffset.setSize(new Point(142, 20));
            this.distanceOffset.setTabIndex(2);
            this.distanceOffset.setText("");
            this.distanceOffset.setValue(0);
            this.panelAngle.setControlID("panelAngle");
            this.panelAngle.setLocation(new Point(8, 13));
            this.panelAngle.setSize(new Point(164, 64));
            this.panelAngle.setTabIndex(0);
            this.panelAngle.setText("panel1");
            this.panelDistance.setControlID("panelDistance");
            this.panelDistance.setLocation(new Point(8, 13));
            this.panelDistance.setSize(new Point(164, 64));
            this.panelDistance.setTabIndex(1);
            this.panelDistance.setText("panel1");
            this.checkBoxDistance.setControlID("checkBoxDistance");
            this.checkBoxDistance.setLocation(new Point(8, 40));
            this.checkBoxDistance.setSize(new Point(100, 16));
            this.checkBoxDistance.setTabIndex(1);
            this.checkBoxDistance.setText(LString.getLocalizedString("RENVONIX_REVERSE"));
            // Handlers are bound by method name string ("onDistanceReversed"), not by a delegate
            // to the method itself, so the string must match the private method exactly.
            this.checkBoxDistance.addOnCheckedChanged(new EventHandler(this, "onDistanceReversed"));
            this.checkBoxAngle.setControlID("checkBoxAngle");
            this.checkBoxAngle.setLocation(new Point(8, 40));
            this.checkBoxAngle.setSize(new Point(100, 16));
            this.checkBoxAngle.setTabIndex(1);
            this.checkBoxAngle.setText(LString.getLocalizedString("RENVONIX_REVERSE"));
            this.checkBoxAngle.addOnCheckedChanged(new EventHandler(this, "onAngleInverted"));
            this.angleOffset.setControlID("angleOffset");
            this.angleOffset.setLocation(new Point(8, 16));
            this.angleOffset.setSize(new Point(157, 20));
            this.angleOffset.setTabIndex(0);
            this.angleOffset.setText("");
            this.angleOffset.setValue(0);
            // Replaces the page's top-level controls with the two inherited containers; the panels
            // are placed inside optionsHolder just below.
            this.setNewControls(new Control[] {
                        this.optionsHolder,
                        this.entityGroup});
            // panelDistance and panelAngle take the same place on optionsHolder (as the option
            // groups of PlaneSpecificationPage do), each shown by its own option.
            this.optionsHolder.add(this.panelDistance);
            this.optionsHolder.add(this.panelAngle);
            // angleOffset is listed before checkBoxAngle, matching their tab indices of 0 and 1
            // inside the panel.
            this.panelAngle.setNewControls(new Control[] {
                        this.angleOffset,
                        this.checkBoxAngle});
            // panelAngle is added to optionsHolder rather than nested here, so its visibility is
            // independent of panelDistance.
            this.panelDistance.setNewControls(new Control[] {
                        this.checkBoxDistance,
                        this.distanceOffset});
        }
        [InnerAttribute()]
        [JavaFlags(0x20)]
        public class AngleEquationDecorator : EquationDecorator {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private com.renvonix.design.app.AxisSpecificationPage page;
            [JavaFlags(0x10)]
            public readonly AxisSpecificationMediator mediator;
            
            public override com.renvonix.parametrics.IParameter getParameter() {
                return this.mediator.getAngle();
            }
            
            /// <summary>
            /// The value is passed on unchanged as object; any conversion or checking happens in
            /// the mediator.
            /// </summary>
            public override void setParameterValue(object value) {
                this.mediator.setAngle(value);
            }
            
            public AngleEquationDecorator(AxisSpecificationPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, AxisSpecificationMediator mediator) : 
                    base(editor, edit) {
                this.page = page;
                this.mediator = mediator;
            }
        }
        [InnerAttribute()]
        [JavaFlags(0x20)]
        public class DistanceEquationDecorator : EquationDecorator {
            [JavaFlags(0x8002)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private com.renvonix.design.app.AxisSpecificationPage page;
            [JavaFlags(0x10)]
            public readonly AxisSpecificationMediator mediator;
            
            public override com.renvonix.parametrics.IParameter getParameter() {
                return this.mediator.getDistance();
            }
            
            /// <summary>
            /// As with the angle, the value goes to setDistance without any conversion here.
            /// </summary>
            public override void setParameterValue(object value) {
                this.mediator.setDistance(value);
            }
            
            public DistanceEquationDecorator(AxisSpecificationPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit, AxisSpecificationMediator mediator) : 
                    base(editor, edit) {
                this.page = page;
                this.mediator = mediator;
            }
        }
    }
}
