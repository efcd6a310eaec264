/*
 * Builds a property page for sheet metal settings (stock thickness, minimum and global bend
 * radius, K-factor, bend relief type, width and depth, and a flange preservation choice) and
 * routes every value through one SheetMetalParametersMediator. The constructor lays out the
 * controls, creates the mediator along with one decorator per measurement edit, and then loads the
 * current values into the controls. Each decorator links its edit to a matching mediator getter
 * and setter through getParameter and setParameterValue. The combo box and check box do not use
 * decorators; their own event handlers call the mediator directly. A caller listens for edits
 * through addOnValueChanged and ends the session with commitChanges or cancelChanges, both of
 * which delegate to the mediator.
 */
namespace com.renvonix.design.app
{
    using global::com.renvonix.design.client.SM;
    using global::com.renvonix.engineering.ui;
    using global::com.renvonix.executive.locale;
    using global::com.renvonix.parametrics;
    using global::com.renvonix.ui;
    using global::com.ms.vjsharp.cor;
    using global::com.ms.vjsharp.lang;
    using global::com.ms.wfc.core;
    using global::com.ms.wfc.ui;
    using global::System.ComponentModel;
    
    /// <summary>
    /// The page holds no parameter values itself: the controls display them, and the mediator
    /// reads, changes, commits and cancels them.
    /// </summary>
    public class SheetMetalParametersPage : StandardPage
    {
        
        [JavaFlags(41)]
        public new class ClassInfo : UserControl.ClassInfo
        {
            public ClassInfo()
            {
            }
        }
        
        /// <summary>
        /// Created in initMediator and then shared by the decorators, initValues, both event
        /// handlers and the commit and cancel methods, so it must exist before any of them run.
        /// </summary>
        private SheetMetalParametersMediator mediator;
        
        /// <summary>
        /// Supplies the context shared by the edits and the mediator, and is passed to every
        /// decorator as its workspace editor.
        /// </summary>
        private DesignEditor editor;
        
        private FlatLabel stockThicknessLabel;
        
        private DistanceEdit stockThicknessEdit;
        
        private DistanceEdit minBendRadiusEdit;
        
        private FlatLabel minBendRadiusLabel;
        
        private DistanceEdit globalBendRadiusEdit;
        
        private FlatLabel globalBendRadiusLabel;
        
        private DoubleEdit kFactorEdit;
        
        private FlatLabel kFactorLabel;
        
        private FlatGroupBox bendReliefGroupBox;
        
        private DistanceEdit widthEdit;
        
        private FlatLabel widthLabel;
        
        private DistanceEdit depthEdit;
        
        private FlatLabel depthLabel;
        
        private FlatComboBox bendReliefComboBox;
        
        private FlatLabel bendReliefLabel;
        
        /// <summary>
        /// The check state is the inverse of the preservation setting:
        /// onVersionChoiceCheckBox_Changed sends the opposite of getChecked to
        /// setPreservePreV91Flanges.
        /// </summary>
        private FlatCheckBox versionChoiceCheckBox;
        
        public SheetMetalParametersPage(DesignEditor editor)
        {
            this.stockThicknessLabel = new FlatLabel();
            this.stockThicknessEdit = new DistanceEdit();
            this.minBendRadiusEdit = new DistanceEdit();
            this.minBendRadiusLabel = new FlatLabel();
            this.globalBendRadiusEdit = new DistanceEdit();
            this.globalBendRadiusLabel = new FlatLabel();
            this.kFactorEdit = new DoubleEdit();
            this.kFactorLabel = new FlatLabel();
            this.bendReliefGroupBox = new FlatGroupBox();
            this.widthEdit = new DistanceEdit();
            this.widthLabel = new FlatLabel();
            this.depthEdit = new DistanceEdit();
            this.depthLabel = new FlatLabel();
            this.bendReliefComboBox = new FlatComboBox();
            this.bendReliefLabel = new FlatLabel();
            this.versionChoiceCheckBox = new FlatCheckBox();
            this.setLocalizationMode(2);
            this.editor = editor;
            // Every measurement edit gets the editor's context before initForm and initMediator
            // run, so the decorators are built over edits that already have it.
            this.stockThicknessEdit.setContext(editor.getContext());
            this.minBendRadiusEdit.setContext(editor.getContext());
            this.globalBendRadiusEdit.setContext(editor.getContext());
            this.widthEdit.setContext(editor.getContext());
            this.depthEdit.setContext(editor.getContext());
            this.kFactorEdit.setContext(editor.getContext());
            // Order matters here: initForm fills the combo items and attaches the handlers,
            // initMediator creates the mediator, and initValues reads from it. Calling initValues
            // earlier would dereference a null mediator.
            this.initForm();
            this.initMediator();
            this.initValues();
            // Width and depth are enabled only for a nonzero relief index. For example, a stored
            // type of 1 selects index 1 and enables both, while a stored type of 0 or of 3 or more
            // gives index 0 and disables them.
            int reliefType = this.bendReliefComboBox.getSelectedIndex();
            this.enableBendReliefControls(reliefType != 0? true : false);

            this.setLayout(0);
        }
        
        /// <summary>
        /// Registers one shared handler on all eight input controls, so the caller hears about any
        /// edit without knowing which control changed.
        /// </summary>
        public virtual void addOnValueChanged(EventHandler handler)
        {
            this.stockThicknessEdit.addOnValueChanged(handler);
            this.minBendRadiusEdit.addOnValueChanged(handler);
            this.globalBendRadiusEdit.addOnValueChanged(handler);
            this.kFactorEdit.addOnValueChanged(handler);
            this.bendReliefComboBox.addOnSelectedIndexChanged(handler);
            this.widthEdit.addOnValueChanged(handler);
            this.depthEdit.addOnValueChanged(handler);
            this.versionChoiceCheckBox.addOnCheckedChanged(handler);
        }
        
        /// <summary>
        /// Discards pending edits by delegating entirely to the mediator; the controls are not
        /// reset here.
        /// </summary>
        public virtual void cancelChanges()
        {
            this.mediator.cancel();
        }
        
        /// <summary>
        /// applyChangesTo selects the target. With 0 it only commits; with 1 it only saves to the
        /// user profile, passing false; with 2 it does both, passing true to saveDataToUserProfile.
        /// </summary>
        public virtual void commitChanges(int applyChangesTo)
        {
			if (applyChangesTo == 0 || applyChangesTo == 2)
			{
				this.mediator.commit();
			}
			if (applyChangesTo == 2 || applyChangesTo == 1)
			{
				this.mediator.saveDataToUserProfile(applyChangesTo == 2 ? true : false);
			}
            // Runs after any branch, even when applyChangesTo matches neither test. Once the
            // mediator reports that flanges are no longer preserved, the check box is disabled and
            // the user can no longer toggle it.
            if (!this.mediator.getPreservePreV91Flanges())
            {
                versionChoiceCheckBox.setEnabled(false);
            }

        }
        
        /// <summary>
        /// Only the width and depth pair is toggled; the relief label and combo box stay enabled so
        /// that the type can always be changed back.
        /// </summary>
        private void enableBendReliefControls(bool enabled)
        {
            this.depthLabel.setEnabled(enabled);
            this.depthEdit.setEnabled(enabled);
            this.widthLabel.setEnabled(enabled);
            this.widthEdit.setEnabled(enabled);
        }
        
        /// <summary>
        /// Copies each mediator parameter into its control, then sets up the check box and the
        /// relief combo.
        /// </summary>
        private void initValues()
        {
            bool flag = true;
            this.setValue(this.stockThicknessEdit, this.mediator.getThickness());
            this.setValue(this.minBendRadiusEdit, this.mediator.getMinimumBendRadius());
            this.setValue(this.globalBendRadiusEdit, this.mediator.getGlobalBendRadius());
            this.setValue(this.kFactorEdit, this.mediator.getKFactor());
            this.setValue(this.widthEdit, this.mediator.getBendReliefWidth());
            this.setValue(this.depthEdit, this.mediator.getBendReliefDepth());

            // When preservation is on, the box is shown unchecked so it can be ticked; otherwise
            // it is hidden and stays hidden.
            if (this.mediator.getPreservePreV91Flanges() == flag)
            {
                this.versionChoiceCheckBox.setChecked(false);
            }
            else
            {
                this.versionChoiceCheckBox.hide();
            }
            
            // A null relief type leaves the combo at index 0, which initForm set, so width and
            // depth start disabled.
            IIntegerParameter bendReliefType = this.mediator.getBendReliefType();
            if (bendReliefType != null)
            {
                int i = bendReliefType.getInteger().intValue();
                // The combo has only three items (indices 0 to 2), so a stored value of 3 or more
                // falls back to index 0. For example, 5 becomes 0.
                i = i >= 3 ? 0 : i;
                this.bendReliefComboBox.setSelectedIndex(i);
            }
        }
        
        /// <summary>
        /// Creates the mediator from the editor context and binds the six measurement edits to it.
        /// </summary>
        private void initMediator()
        {
            this.mediator = new SheetMetalParametersMediator(this.editor.getContext());
            // The decorators are not stored in fields. Each one is built for its edit and hide()
            // is called on it immediately, so the page keeps no reference to any of them.
            new SheetMetalParametersPage.ThicknessDecorator(this, this.editor, this.stockThicknessEdit).hide();
            new SheetMetalParametersPage.MinBendRadiusDecorator(this, this.editor, this.minBendRadiusEdit).hide();
            new SheetMetalParametersPage.GlobalBendRadiusDecorator(this, this.editor, this.globalBendRadiusEdit).hide();
            new SheetMetalParametersPage.KFactorDecorator(this, this.editor, this.kFactorEdit).hide();
            new SheetMetalParametersPage.BendReliefWidthDecorator(this, this.editor, this.widthEdit).hide();
            new SheetMetalParametersPage.BendReliefDepthDecorator(this, this.editor, this.depthEdit).hide();
            // Sets the K-factor edit to a precision of 3, then calls resetFormat after the
            // precision change.
            this.kFactorEdit.setPrecision(3);
            this.kFactorEdit.resetFormat();
        }
        
        /// <summary>
        /// Pushes the new relief index to the mediator and enables width and depth only when the
        /// index is not 0.
        /// </summary>
        private void onBendRelief_IndexChanged(object sender, Event e)
        {
            int selectedIndex = this.bendReliefComboBox.getSelectedIndex();
            this.mediator.setBendReliefType(selectedIndex);
            this.enableBendReliefControls(selectedIndex != 0? true : false);
        }
        
        private void onVersionChoiceCheckBox_Changed(object sender, Event e)
        {
            bool flag = true;
            // Checked gives preserveFlanges false and unchecked gives true.
            bool preserveFlanges = this.versionChoiceCheckBox.getChecked() ^ flag;
            if (!preserveFlanges)
            {
                // Only turning preservation off needs confirmation. The mediator is updated only
                // when show returns 6; any other answer unchecks the box again.
                int answer = FlatMessageBox.show(this, LString.getLocalizedString("ConvertLegacyFlangesWarning"), LString.getLocalizedString("RENVONIX_WARNING"), 36);
                if (answer != 6)
                {
                    this.versionChoiceCheckBox.setChecked(false);
                }
                else
                {
                    this.mediator.setPreservePreV91Flanges(preserveFlanges);
                }
            }
            else
            {
                // Unchecking the box turns preservation back on without a prompt.
                this.mediator.setPreservePreV91Flanges(preserveFlanges);
            }
        }
        
        /// <summary>
        /// A null parameter leaves the edit at whatever it already shows.
        /// </summary>
        private void setValue(MeasurementEdit edit, IParameter parameter)
        {
            if (parameter != null)
            {
                string equation = parameter.getEquation();
                // An equation takes precedence over the numeric value, so a parameter driven by an
                // equation shows that equation rather than its evaluated number.
                if (equation == null)
                {
                    edit.setValue(parameter.getDoubleValue());
                }
                else
                {
                    edit.setValue(equation);
                }
            }
        }
        
        /// <summary>
        /// Sets the page size, title, and each control's position, size, tab order and localized
        /// text, then attaches the controls to their parents.
        /// </summary>
        private void initForm()
        {
            this.setSize(new Point(485, 291));
            this.setText(LString.getLocalizedString("Parameters"));
            this.stockThicknessLabel.setControlID("stockThicknessLabel");
            this.stockThicknessLabel.setLocation(new Point(12, 12));
            this.stockThicknessLabel.setSize(new Point(120, 20));
            this.stockThicknessLabel.setTabIndex(0);
            this.stockThicknessLabel.setTabStop(false);
            this.stockThicknessLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_1"));
            this.stockThicknessEdit.setControlID("stockThicknessEdit");
            this.stockThicknessEdit.setLocation(new Point(140, 12));
            this.stockThicknessEdit.setSize(new Point(152, 20));
            this.stockThicknessEdit.setTabIndex(1);
            this.stockThicknessEdit.setBorderStyle(1);
            this.minBendRadiusEdit.setControlID("minBendRadiusEdit");
            this.minBendRadiusEdit.setLocation(new Point(140, 40));
            this.minBendRadiusEdit.setSize(new Point(152, 20));
            this.minBendRadiusEdit.setTabIndex(3);
            this.minBendRadiusEdit.setBorderStyle(1);
            this.minBendRadiusLabel.setControlID("minBendRadiusLabel");
            this.minBendRadiusLabel.setLocation(new Point(12, 40));
            this.minBendRadiusLabel.setSize(new Point(120, 20));
            this.minBendRadiusLabel.setTabIndex(2);
            this.minBendRadiusLabel.setTabStop(false);
            this.minBendRadiusLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_2"));
            this.globalBendRadiusEdit.setControlID("globalBendRadiusEdit");
            this.globalBendRadiusEdit.setLocation(new Point(140, 68));
            this.globalBendRadiusEdit.setSize(new Point(152, 20));
            this.globalBendRadiusEdit.setTabIndex(5);
            this.globalBendRadiusEdit.setBorderStyle(1);
            this.globalBendRadiusLabel.setControlID("globalBendRadiusLabel");
            this.globalBendRadiusLabel.setLocation(new Point(12, 68));
            this.globalBendRadiusLabel.setSize(new Point(120, 20));
            this.globalBendRadiusLabel.setTabIndex(4);
            this.globalBendRadiusLabel.setTabStop(false);
            this.globalBendRadiusLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_3"));
            this.kFactorEdit.setControlID("kFactorEdit");
            this.kFactorEdit.setLocation(new Point(140, 96));
            this.kFactorEdit.setSize(new Point(152, 20));
            this.kFactorEdit.setTabIndex(7);
            this.kFactorEdit.setBorderStyle(1);
            this.kFactorEdit.setSpinnerIncrement(0.1);
            this.kFactorLabel.setControlID("kFactorLabel");
            this.kFactorLabel.setLocation(new Point(12, 96));
            this.kFactorLabel.setSize(new Point(120, 20));
            this.kFactorLabel.setTabIndex(6);
            this.kFactorLabel.setTabStop(false);
            this.kFactorLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_4"));
            this.versionChoiceCheckBox.setControlID("versionChoiceCheckBox");
            this.versionChoiceCheckBox.setLocation(new Point(12, 128));
            // The check box is as wide as the page, 485, so its localized text has the full row.
            this.versionChoiceCheckBox.setSize(new Point(485, 16));
            this.versionChoiceCheckBox.setTabIndex(8);
            // This handler is attached before initValues runs, so setChecked calls made during
            // loading go to the same handler.
            this.versionChoiceCheckBox.addOnCheckedChanged(new EventHandler(this, "onVersionChoiceCheckBox_Changed"));
            this.versionChoiceCheckBox.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_12"));
            this.versionChoiceCheckBox.setEnabled(true);
            this.bendReliefGroupBox.setControlID("bendReliefGroupBox");
            this.bendReliefGroupBox.setLocation(new Point(12, 154));
            this.bendReliefGroupBox.setSize(new Point(280, 112));
            this.bendReliefGroupBox.setTabIndex(9);
            this.bendReliefGroupBox.setTabStop(false);
            this.bendReliefGroupBox.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_5"));
            // These controls are added to bendReliefGroupBox by its setNewControls call below, so
            // their locations and tab indices 0 to 5 count within the group box, not the page.
            this.widthEdit.setControlID("widthEdit");
            this.widthEdit.setLocation(new Point(94, 52));
            this.widthEdit.setSize(new Point(152, 20));
            this.widthEdit.setTabIndex(3);
            this.widthEdit.setBorderStyle(1);
            this.widthLabel.setControlID("widthLabel");
            this.widthLabel.setLocation(new Point(26, 52));
            this.widthLabel.setSize(new Point(64, 20));
            this.widthLabel.setTabIndex(2);
            this.widthLabel.setTabStop(false);
            this.widthLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_6"));
            this.depthEdit.setControlID("depthEdit");
            this.depthEdit.setLocation(new Point(94, 80));
            this.depthEdit.setSize(new Point(152, 20));
            this.depthEdit.setTabIndex(5);
            this.depthEdit.setBorderStyle(1);
            this.depthLabel.setControlID("depthLabel");
            this.depthLabel.setLocation(new Point(26, 80));
            this.depthLabel.setSize(new Point(64, 20));
            this.depthLabel.setTabIndex(4);
            this.depthLabel.setTabStop(false);
            this.depthLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_7"));
            this.bendReliefComboBox.setControlID("bendReliefComboBox");
            this.bendReliefComboBox.setLocation(new Point(94, 20));
            this.bendReliefComboBox.setSize(new Point(152, 21));
            this.bendReliefComboBox.setTabIndex(1);
            this.bendReliefComboBox.setStyle(2);
            // Three items give indices 0 to 2, which is why initValues maps stored values of 3 or
            // more to 0.
            this.bendReliefComboBox.setItems(new object[] {
				LString.getLocalizedString("DLG_SheetMetalParametersPage_9"),
				LString.getLocalizedString("DLG_SheetMetalParametersPage_10"),
				LString.getLocalizedString("DLG_SheetMetalParametersPage_11")});
            // The handler is attached after index 0 is selected. That selection therefore cannot
            // run onBendRelief_IndexChanged, which would dereference the mediator before
            // initMediator creates it.
            this.bendReliefComboBox.setSelectedIndex(0);
            this.bendReliefComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onBendRelief_IndexChanged"));
            this.bendReliefLabel.setControlID("bendReliefLabel");
            this.bendReliefLabel.setLocation(new Point(26, 24));
            this.bendReliefLabel.setSize(new Point(64, 20));
            this.bendReliefLabel.setTabIndex(0);
            this.bendReliefLabel.setTabStop(false);
            this.bendReliefLabel.setText(LString.getLocalizedString("DLG_SheetMetalParametersPage_8"));
            // The page directly owns ten controls; the relief label, combo and the width and depth
            // pairs are reached only through the group box.
            this.setNewControls(new Control[] {
				this.bendReliefGroupBox,
				this.kFactorLabel,
				this.kFactorEdit,
				this.versionChoiceCheckBox,
				this.globalBendRadiusLabel,
				this.globalBendRadiusEdit,
				this.minBendRadiusLabel,
				this.minBendRadiusEdit,
				this.stockThicknessEdit,
				this.stockThicknessLabel});
            this.bendReliefGroupBox.setNewControls(new Control[] {
				this.bendReliefLabel,
				this.bendReliefComboBox,
				this.depthLabel,
				this.depthEdit,
				this.widthLabel,
				this.widthEdit});
        }

        /// <summary>
        /// Binds the stock thickness edit to the mediator's thickness parameter for
        /// EquationDecorator.
        /// </summary>
        [JavaFlags(32), InnerAttribute]
        public class ThicknessDecorator : EquationDecorator
        {
            
            /// <summary>
            /// Keeps the outer page so the overrides can reach its private mediator when they are
            /// called, not when the decorator is built.
            /// </summary>
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getThickness();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setThickness(value);
            }
            
            /// <summary>
            /// The base class receives the editor and the edit; the page is stored only for
            /// reaching the mediator.
            /// </summary>
            public ThicknessDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        /// <summary>
        /// Binds the minimum bend radius edit to the mediator's getMinimumBendRadius and
        /// setMinimumBendRadius.
        /// </summary>
        [JavaFlags(32), InnerAttribute]
        public class MinBendRadiusDecorator : EquationDecorator
        {
            
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getMinimumBendRadius();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setMinimumBendRadius(value);
            }
            
            /// <summary>
            /// Same structure as ThicknessDecorator; only the mediator calls differ.
            /// </summary>
            public MinBendRadiusDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        /// <summary>
        /// Binds the global bend radius edit to the mediator's getGlobalBendRadius and
        /// setGlobalBendRadius.
        /// </summary>
        [JavaFlags(32), InnerAttribute]
        public class GlobalBendRadiusDecorator : EquationDecorator
        {
            
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getGlobalBendRadius();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setGlobalBendRadius(value);
            }
            
            public GlobalBendRadiusDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        /// <summary>
        /// Binds the K-factor edit, a DoubleEdit passed in as a MeasurementEdit, to the mediator's
        /// getKFactor and setKFactor.
        /// </summary>
        [JavaFlags(32), InnerAttribute]
        public class KFactorDecorator : EquationDecorator
        {
            
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getKFactor();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setKFactor(value);
            }
            
            public KFactorDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        /// <summary>
        /// Binds the bend relief width edit to the mediator. Editing still goes through it while
        /// the relief index is 0; only the control is disabled.
        /// </summary>
        [InnerAttribute, JavaFlags(32)]
        public class BendReliefWidthDecorator : EquationDecorator
        {
            
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getBendReliefWidth();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setBendReliefWidth(value);
            }
            
            public BendReliefWidthDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }

        /// <summary>
        /// Binds the bend relief depth edit to the mediator's getBendReliefDepth and
        /// setBendReliefDepth, in the same way as the width decorator.
        /// </summary>
        [InnerAttribute, JavaFlags(32)]
        public class BendReliefDepthDecorator : EquationDecorator
        {
            
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private SheetMetalParametersPage page;
            
            public override IParameter getParameter()
            {
                return this.page.mediator.getBendReliefDepth();
            }
            
            public override void setParameterValue(object value)
            {
                this.page.mediator.setBendReliefDepth(value);
            }
            
            public BendReliefDepthDecorator(SheetMetalParametersPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : 
                    base(editor, edit)
            {
                this.page = page;
                if (page == null)
                {
                    ObjectImpl.getClass(page);
                }
            }
        }
    }
}
