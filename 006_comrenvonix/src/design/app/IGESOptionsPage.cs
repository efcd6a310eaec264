/*
 * Presents the IGES read and write options as a two-group property page and keeps every control in
 * step with an IgesOptionsMediator, which holds the actual settings. The constructor builds and
 * lays out the controls, then gives the mediator to an IgesPageHelper. When the control is
 * created, that helper's updatePageHelper copies the mediator's values into the controls, write
 * group first and read group second. After that, each click, value or selection handler sends the
 * changed value straight back to the mediator, sometimes turning a combo position into a stored
 * code. Commit, cancel and change detection go to the mediator unchanged, and when isDesign is
 * false the write group is disabled and never loaded.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.engineering;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.topology.client;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;

    /// <summary>
    /// IOptionsPage is met purely by delegation: canCommit never refuses, and cancelChanges,
    /// commitChanges and hasChanged forward to the mediator. The page keeps no pending copy of its
    /// own, because every edit has already been written into the mediator by a handler before any
    /// of these is called.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
    public class IGESOptionsPage : StandardPage, IOptionsPage
    {
        /// <summary>
        /// Shared state for the whole page: handlers write into it as the user edits, and
        /// setReadValues and setWriteValues read from it. It is assigned in initMediator near the
        /// end of the constructor, and the handlers and IOptionsPage methods dereference it without
        /// a null check.
        /// </summary>
        private IgesOptionsMediator igesMediator;
        /// <summary>
        /// Built together with the mediator in initMediator; onCreateControl calls it to fill and
        /// check the page, so it must exist before the control is created.
        /// </summary>
        private PageHelper helper;
        private bool insideChange;
        /// <summary>
        /// Decides whether the write group is usable. When false, initForm disables every write
        /// control and setWriteValues skips loading them, so they keep their initForm defaults.
        /// </summary>
        private bool isDesign;
        /// <summary>
        /// Stored read-trim-curve codes and their positions in readTrimCurveCombo: code -1 at
        /// position 0, code 2 at position 1 and code 3 at position 2. These are the same pairs that
        /// onReadTrimChanged and setReadValues translate with literal numbers.
        /// </summary>
        private const int UNSPECIFIED_VALUE = -1;
        private const int TWOD_VALUE = 2;
        private const int THREED_VALUE = 3;
        private const int UNSPECIFIED_INDEX = 0;
        private const int TWOD_INDEX = 1;
        private const int THREED_INDEX = 2;
        [JavaFlags(0)]
        public Container components;
        private FlatGroupBox writeGroupBox;
        private FlatCheckBox writeNurbsCheck;
        private FlatCheckBox solidWorksCheck;
        private FlatCheckBox writeJAMACheck;
        private FlatCheckBox writeBoundedSurfaceCheck;
        private FlatCheckBox writeAutocadCheck;
        private FlatGroupBox readGroupBox;
        private FlatCheckBox freeCurveCheck;
        private FlatCheckBox freePointsCheck;
        private FlatCheckBox freeSurfacesCheck;
        private FlatCheckBox copiousCheck;
        private FlatCheckBox scaleCheck;
        private FlatCheckBox writeMSBOCheck;
        private FlatCheckBox wireCopiousCheck;
        private IntegerEdit pointsEdit;
        private FlatLabel pointsLabel;
        private AngleEdit toleranceEdit;
        private FlatLabel toleranceLabel;
        private FlatCheckBox splineSplitCheck;
        private FlatCheckBox trimCurveCheck;
        private DoubleEdit scaleEdit;
        private FlatLabel scaleLabel;
        private FlatComboBox endLineCombo;
        private FlatLabel endLineLabel;
        private FlatComboBox unitsComboBox;
        private FlatLabel unitsLabel;
        private FlatLabel flatLabel1;
        private FlatComboBox readTrimCurveCombo;

        /// <summary>
        /// Construction order matters. Every control is created first because initForm configures
        /// all of them, and isDesign is stored before initForm because initForm reads it. The three
        /// numeric edits receive the context before layout. initMediator runs after initForm and
        /// initResources, so the helper exists before onCreateControl asks it to fill the controls.
        /// </summary>
        public IGESOptionsPage(IgesOptionsMediator igesMediator, bool isDesign, EngineeringContext context)
        {
            this.components = new Container();
            this.writeGroupBox = new FlatGroupBox();
            this.writeNurbsCheck = new FlatCheckBox();
            this.solidWorksCheck = new FlatCheckBox();
            this.writeJAMACheck = new FlatCheckBox();
            this.writeBoundedSurfaceCheck = new FlatCheckBox();
            this.writeAutocadCheck = new FlatCheckBox();
            this.readGroupBox = new FlatGroupBox();
            this.freeCurveCheck = new FlatCheckBox();
            this.freePointsCheck = new FlatCheckBox();
            this.freeSurfacesCheck = new FlatCheckBox();
            this.copiousCheck = new FlatCheckBox();
            this.scaleCheck = new FlatCheckBox();
            this.writeMSBOCheck = new FlatCheckBox();
            this.wireCopiousCheck = new FlatCheckBox();
            this.pointsEdit = new IntegerEdit();
            this.pointsLabel = new FlatLabel();
            this.toleranceEdit = new AngleEdit();
            this.toleranceLabel = new FlatLabel();
            this.splineSplitCheck = new FlatCheckBox();
            this.trimCurveCheck = new FlatCheckBox();
            this.scaleEdit = new DoubleEdit();
            this.scaleLabel = new FlatLabel();
            this.endLineCombo = new FlatComboBox();
            this.endLineLabel = new FlatLabel();
            this.unitsComboBox = new FlatComboBox();
            this.unitsLabel = new FlatLabel();
            this.flatLabel1 = new FlatLabel();
            this.readTrimCurveCombo = new FlatComboBox();
            this.setLocalizationMode(2);
            this.isDesign = isDesign;
            this.toleranceEdit.setContext(context);
            this.pointsEdit.setContext(context);
            this.scaleEdit.setContext(context);
            this.initForm();
            this.initColorScheme();
            this.initResources();
            this.initMediator(igesMediator);
            this.setHelpID("IGES");
            this.setLayout(0);
        }

        /// <summary>
        /// Never blocks a commit. The only input check on the page happens earlier, inside the
        /// handlers, such as onScaleFactorChanged refusing very small factors before they reach the
        /// mediator.
        /// </summary>
        public virtual bool canCommit()
        {
            return true;
        }

        /// <summary>
        /// Discarding edits is left entirely to the mediator; the controls are not reloaded here.
        /// </summary>
        public virtual void cancelChanges()
        {
            this.igesMediator.cancel();
        }

        /// <summary>
        /// Each handler has already pushed its value into the mediator, so committing is a single
        /// mediator call, with no values gathered from the controls.
        /// </summary>
        public virtual void commitChanges()
        {
            this.igesMediator.commit();
        }

        /// <summary>
        /// Change tracking lives only in the mediator; the page keeps no dirty flag of its own.
        /// </summary>
        public virtual bool hasChanged()
        {
            return this.igesMediator.hasChanged();
        }

        /// <summary>
        /// The controls are filled only after the window control exists. The helper's
        /// updatePageHelper copies in the mediator's values, write group then read group, and
        /// checkDialogOk then runs on the same helper. The argument is null because IgesPageHelper
        /// ignores it.
        /// </summary>
        [JavaFlags(4)]
        public override void onCreateControl()
        {
            base.onCreateControl();
            this.helper.updatePageHelper(null);
            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Turns a unitsComboBox position into the units code stored by the mediator by adding one
        /// for positions 0 to 4. This relies on the item order set in initResources: MILLIMETERS,
        /// CENTIMETERS, METERS, INCHES, FEET. For example, position 3, the INCHES item, gives code
        /// 4. Any other position, including -1 when nothing is selected, falls back to code 3,
        /// which is the code of the METERS item.
        /// </summary>
        [JavaFlags(8)]
        public static int mapComboToUnitsIndex(int value)
        {
            switch (value)
            {
                case 0:
                    return 1;

                case 1:
                    return 2;

                case 2:
                    return 3;

                case 3:
                    return 4;

                case 4:
                    return 5;
            }
            return 3;
        }

        /// <summary>
        /// Reverse of mapComboToUnitsIndex for codes 1 to 5, subtracting one: code 5 gives position
        /// 4, the FEET item, and code 1 gives position 0, MILLIMETERS. Any other code selects
        /// position 1, the CENTIMETERS item.
        /// </summary>
        [JavaFlags(8)]
        public static int mapUnitsToComboIndex(int value)
        {
            switch (value)
            {
                case 1:
                    return 0;

                case 2:
                    return 1;

                case 3:
                    return 2;

                case 4:
                    return 3;

                case 5:
                    return 4;
            }
            return 1;
        }

        /// <summary>
        /// Returns the localized page title set in initForm, so converting the page to a string
        /// yields that caption.
        /// </summary>
        public override string ToString()
        {
            return this.getText();
        }

        private void initColorScheme()
        {
        }

        /// <summary>
        /// Lays out both group boxes and their children at fixed pixel positions, wires every
        /// handler, and then applies the isDesign gate. Handlers are bound by method-name strings,
        /// so renaming a handler method also means changing its string here. A new control needs
        /// both a setup block and an entry in one of the setNewControls arrays near the end, or it
        /// never appears.
        /// </summary>
        private void initForm()
        {
            this.setSize(new Point(420, 360));
            this.setText(LString.getLocalizedString("IGES"));
            this.writeGroupBox.setControlID("writeGroupBox");
            this.writeGroupBox.setLocation(new Point(8, 8));
            this.writeGroupBox.setSize(new Point(0x18e, 0x7e));
            this.writeGroupBox.setTabIndex(0);
            this.writeGroupBox.setTabStop(false);
            this.writeGroupBox.setText(LString.getLocalizedString("DLG_IGESOptionsPage_599"));
            this.writeNurbsCheck.setControlID("writeNurbsCheck");
            this.writeNurbsCheck.setLocation(new Point(0xa3, 0x10));
            this.writeNurbsCheck.setSize(new Point(160, 0x12));
            this.writeNurbsCheck.setTabIndex(1);
            this.writeNurbsCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_600"));
            this.writeNurbsCheck.setChecked(false);
            this.writeNurbsCheck.setThreeState(false);
            this.writeNurbsCheck.setCheckState(CheckState.UNCHECKED);
            this.writeNurbsCheck.addOnClick(new EventHandler(this, "onNurbsCheckChanged"));
            this.solidWorksCheck.setControlID("solidWorksCheck");
            this.solidWorksCheck.setLocation(new Point(0xa3, 0x22));
            this.solidWorksCheck.setSize(new Point(0x80, 0x12));
            this.solidWorksCheck.setTabIndex(3);
            this.solidWorksCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_601"));
            this.solidWorksCheck.setChecked(false);
            this.solidWorksCheck.setThreeState(false);
            this.solidWorksCheck.setCheckState(CheckState.UNCHECKED);
            this.solidWorksCheck.addOnClick(new EventHandler(this, "onsolidWorksCheckChanged"));
            this.writeJAMACheck.setControlID("writeJAMACheck");
            this.writeJAMACheck.setLocation(new Point(8, 0x34));
            this.writeJAMACheck.setSize(new Point(150, 0x12));
            this.writeJAMACheck.setTabIndex(4);
            this.writeJAMACheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_602"));
            this.writeJAMACheck.setChecked(false);
            this.writeJAMACheck.setThreeState(false);
            this.writeJAMACheck.setCheckState(CheckState.UNCHECKED);
            this.writeJAMACheck.addOnClick(new EventHandler(this, "onJAMACheckChanged"));
            this.writeBoundedSurfaceCheck.setControlID("writeBoundedSurfaceCheck");
            this.writeBoundedSurfaceCheck.setLocation(new Point(0xa3, 0x34));
            this.writeBoundedSurfaceCheck.setSize(new Point(140, 0x12));
            this.writeBoundedSurfaceCheck.setTabIndex(3);
            this.writeBoundedSurfaceCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_622"));
            this.writeBoundedSurfaceCheck.setChecked(false);
            this.writeBoundedSurfaceCheck.setThreeState(false);
            this.writeBoundedSurfaceCheck.setCheckState(CheckState.UNCHECKED);
            this.writeBoundedSurfaceCheck.addOnClick(new EventHandler(this, "onBoundedSurfacesCheckChanged"));
            this.writeAutocadCheck.setControlID("writeAutocadCheck");
            this.writeAutocadCheck.setLocation(new Point(8, 0x22));
            this.writeAutocadCheck.setSize(new Point(0x84, 0x12));
            this.writeAutocadCheck.setTabIndex(2);
            this.writeAutocadCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_603"));
            this.writeAutocadCheck.setChecked(false);
            this.writeAutocadCheck.setThreeState(false);
            this.writeAutocadCheck.setCheckState(CheckState.UNCHECKED);
            this.writeAutocadCheck.addOnClick(new EventHandler(this, "onAutocadCheckChanged"));
            this.readGroupBox.setControlID("readGroupBox");
            this.readGroupBox.setLocation(new Point(8, 0x8e));
            this.readGroupBox.setSize(new Point(0x18e, 0xb1));
            this.readGroupBox.setTabIndex(1);
            this.readGroupBox.setTabStop(false);
            this.readGroupBox.setText(LString.getLocalizedString("DLG_IGESOptionsPage_604"));
            this.freeCurveCheck.setControlID("freeCurveCheck");
            this.freeCurveCheck.setLocation(new Point(8, 0x10));
            this.freeCurveCheck.setSize(new Point(100, 0x12));
            this.freeCurveCheck.setTabIndex(0);
            this.freeCurveCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_605"));
            this.freeCurveCheck.setChecked(false);
            this.freeCurveCheck.setThreeState(false);
            this.freeCurveCheck.setCheckState(CheckState.UNCHECKED);
            this.freeCurveCheck.addOnClick(new EventHandler(this, "onFreeCurveCheckChanged"));
            this.freePointsCheck.setControlID("freePointsCheck");
            this.freePointsCheck.setLocation(new Point(8, 0x22));
            this.freePointsCheck.setSize(new Point(100, 0x12));
            this.freePointsCheck.setTabIndex(2);
            this.freePointsCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_606"));
            this.freePointsCheck.setChecked(false);
            this.freePointsCheck.setThreeState(false);
            this.freePointsCheck.setCheckState(CheckState.UNCHECKED);
            this.freePointsCheck.addOnClick(new EventHandler(this, "onFreePointsCheckChanged"));
            this.freeSurfacesCheck.setControlID("freeSurfacesCheck");
            this.freeSurfacesCheck.setLocation(new Point(0xa3, 0x22));
            this.freeSurfacesCheck.setSize(new Point(120, 0x12));
            this.freeSurfacesCheck.setTabIndex(3);
            this.freeSurfacesCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_607"));
            this.freeSurfacesCheck.setChecked(false);
            this.freeSurfacesCheck.setThreeState(false);
            this.freeSurfacesCheck.setCheckState(CheckState.UNCHECKED);
            this.freeSurfacesCheck.addOnClick(new EventHandler(this, "onFreeSurfacesCheckChanged"));
            this.copiousCheck.setControlID("copiousCheck");
            this.copiousCheck.setLocation(new Point(0xa3, 0x10));
            this.copiousCheck.setSize(new Point(0xa3, 0x12));
            this.copiousCheck.setTabIndex(1);
            this.copiousCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_608"));
            this.copiousCheck.setChecked(false);
            this.copiousCheck.setThreeState(false);
            this.copiousCheck.setCheckState(CheckState.UNCHECKED);
            this.copiousCheck.addOnClick(new EventHandler(this, "onCopiousCheckChanged"));
            this.scaleCheck.setControlID("scaleCheck");
            this.scaleCheck.setLocation(new Point(8, 0x36));
            this.scaleCheck.setSize(new Point(100, 0x12));
            this.scaleCheck.setTabIndex(4);
            this.scaleCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_609"));
            this.scaleCheck.setChecked(false);
            this.scaleCheck.setThreeState(false);
            this.scaleCheck.setCheckState(CheckState.UNCHECKED);
            this.scaleCheck.addOnClick(new EventHandler(this, "onScaleChecked"));
            this.writeMSBOCheck.setControlID("writeMSBOCheck");
            this.writeMSBOCheck.setLocation(new Point(8, 0x10));
            this.writeMSBOCheck.setSize(new Point(100, 0x12));
            this.writeMSBOCheck.setTabIndex(0);
            this.writeMSBOCheck.setText(LString.getLocalizedString("DLG_Manifold_Solid_BRep_Object"));
            this.writeMSBOCheck.setChecked(false);
            this.writeMSBOCheck.setThreeState(false);
            this.writeMSBOCheck.setCheckState(CheckState.UNCHECKED);
            this.writeMSBOCheck.addOnClick(new EventHandler(this, "onWriteMSBOCheckChanged"));
            this.wireCopiousCheck.setControlID("wireCopiousCheck");
            this.wireCopiousCheck.setLocation(new Point(8, 0x48));
            this.wireCopiousCheck.setSize(new Point(0x94, 0x12));
            this.wireCopiousCheck.setTabIndex(5);
            this.wireCopiousCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_611"));
            this.wireCopiousCheck.setChecked(false);
            this.wireCopiousCheck.setThreeState(false);
            this.wireCopiousCheck.setCheckState(CheckState.UNCHECKED);
            this.wireCopiousCheck.addOnClick(new EventHandler(this, "onWireCopiousCheck"));
            this.pointsEdit.setControlID("pointsEdit");
            this.pointsEdit.setLocation(new Point(0x105, 0x4f));
            this.pointsEdit.setSize(new Point(130, 20));
            this.pointsEdit.setTabIndex(8);
            this.pointsEdit.setText("");
            this.pointsEdit.setValue(-1.0);
            this.pointsEdit.setSpinnerWidth(0x10);
            this.pointsEdit.setAcceptEquations(false);
            this.pointsEdit.addOnValueChanged(new EventHandler(this, "onPointsChanged"));
            this.pointsLabel.setControlID("pointsLabel");
            this.pointsLabel.setLocation(new Point(8, 0x4f));
            this.pointsLabel.setSize(new Point(0xf7, 20));
            this.pointsLabel.setTabIndex(7);
            this.pointsLabel.setTabStop(false);
            this.pointsLabel.setText(LString.getLocalizedString("DLG_IGESOptionsPage_612"));
            this.pointsLabel.setTextAlign(0x11);
            this.toleranceEdit.setControlID("toleranceEdit");
            this.toleranceEdit.setLocation(new Point(0x105, 0x67));
            this.toleranceEdit.setSize(new Point(130, 20));
            this.toleranceEdit.setTabIndex(10);
            this.toleranceEdit.setText("");
            this.toleranceEdit.setSpinnerWidth(0x10);
            this.toleranceEdit.setAcceptEquations(false);
            this.toleranceEdit.setAngle(null);
            this.toleranceEdit.addOnValueChanged(new EventHandler(this, "onToleranceEditChanged"));
            this.toleranceLabel.setControlID("toleranceLabel");
            this.toleranceLabel.setLocation(new Point(8, 0x67));
            this.toleranceLabel.setSize(new Point(0xfd, 20));
            this.toleranceLabel.setTabIndex(9);
            this.toleranceLabel.setTabStop(false);
            this.toleranceLabel.setText(LString.getLocalizedString("DLG_IGESOptionsPage_613"));
            this.toleranceLabel.setTextAlign(0x11);
            this.splineSplitCheck.setControlID("splineSplitCheck");
            this.splineSplitCheck.setLocation(new Point(8, 0x7d));
            this.splineSplitCheck.setSize(new Point(170, 0x12));
            this.splineSplitCheck.setTabIndex(11);
            this.splineSplitCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_614"));
            this.splineSplitCheck.setChecked(false);
            this.splineSplitCheck.setThreeState(false);
            this.splineSplitCheck.setCheckState(CheckState.UNCHECKED);
            this.splineSplitCheck.addOnClick(new EventHandler(this, "onSplineSplitCheckChanged"));
            this.trimCurveCheck.setControlID("trimCurveCheck");
            this.trimCurveCheck.setLocation(new Point(8, 90));
            this.trimCurveCheck.setSize(new Point(120, 0x12));
            this.trimCurveCheck.setTabIndex(8);
            this.trimCurveCheck.setText(LString.getLocalizedString("DLG_IGESOptionsPage_615"));
            // Starts checked here, but the isDesign branch at the end of this method sets it
            // again. It stays checked in design mode and is forced unchecked and disabled
            // otherwise.
            this.trimCurveCheck.setChecked(true);
            this.trimCurveCheck.setThreeState(false);
            this.trimCurveCheck.setCheckState(CheckState.CHECKED);
            this.trimCurveCheck.addOnClick(new EventHandler(this, "onTrimCurveChecked"));
            this.scaleEdit.setControlID("scaleEdit");
            this.scaleEdit.setLocation(new Point(0x105, 0x36));
            this.scaleEdit.setSize(new Point(130, 20));
            this.scaleEdit.setTabIndex(6);
            this.scaleEdit.setText("");
            // The edit itself refuses negative factors. onScaleFactorChanged also rejects values
            // too close to zero, so together they keep tiny or negative factors out of the
            // mediator.
            this.scaleEdit.setAllowNegativeValues(false);
            this.scaleEdit.setPrecision(3);
            this.scaleEdit.setShowSpinner(false);
            this.scaleEdit.setAcceptEquations(false);
            this.scaleEdit.getFormat().setShowLeadingZero(true);
            this.scaleEdit.getFormat().setTrailingPrecision(6);
            this.scaleEdit.getFormat().setTrailingZerosStatus(2);
            this.scaleEdit.addOnValueChanged(new EventHandler(this, "onScaleFactorChanged"));
            this.scaleLabel.setControlID("scaleLabel");
            this.scaleLabel.setLocation(new Point(0xa3, 0x36));
            this.scaleLabel.setSize(new Point(80, 20));
            this.scaleLabel.setTabIndex(5);
            this.scaleLabel.setTabStop(false);
            this.scaleLabel.setText(LString.getLocalizedString("DLG_IGESOptionsPage_616"));
            this.scaleLabel.setTextAlign(2);
            this.scaleLabel.setTextAlign(0x11);
            this.endLineCombo.setControlID("endLineCombo");
            this.endLineCombo.setLocation(new Point(0x113, 0x48));
            this.endLineCombo.setSize(new Point(0x38, 0x15));
            this.endLineCombo.setTabIndex(7);
            this.endLineCombo.setText("");
            this.endLineCombo.setStyle(2);
            // The items are the texts 1 to 4 in order, so the selected position plus one is the
            // numeric value. onEndLineEditChanged sends position + 1, and setWriteValues selects
            // length - 1.
            this.endLineCombo.setItems(new object[] { "1", "2", "3", "4" });
            this.endLineCombo.addOnSelectedIndexChanged(new EventHandler(this, "onEndLineEditChanged"));
            this.unitsComboBox.setControlID("unitsComboBox");
            this.unitsComboBox.setLocation(new Point(0x113, 0x5f));
            this.unitsComboBox.setSize(new Point(80, 0x15));
            this.unitsComboBox.setText("");
            this.unitsComboBox.addOnSelectedIndexChanged(new EventHandler(this, "onOverideUnitsChanged"));
            this.unitsComboBox.setTabIndex(9);
            this.endLineLabel.setControlID("endLineLabel");
            this.endLineLabel.setLocation(new Point(0xa3, 0x48));
            this.endLineLabel.setSize(new Point(80, 0x15));
            this.endLineLabel.setTabIndex(6);
            this.endLineLabel.setTabStop(false);
            this.endLineLabel.setText(LString.getLocalizedString("DLG_IGESOptionsPage_617"));
            this.endLineLabel.setTextAlign(0x11);
            this.unitsLabel.setControlID("unitsLabel");
            this.unitsLabel.setLocation(new Point(0xa3, 0x5f));
            this.unitsLabel.setSize(new Point(0x70, 0x15));
            this.unitsLabel.setTabIndex(8);
            this.unitsLabel.setTabStop(false);
            this.unitsLabel.setText(LString.getLocalizedString("DLG_IMPORT_IGES_FILE_OVERRIDE_UNITS"));
            this.unitsLabel.setTextAlign(0x11);
            // Outside design mode this label is greyed out here; its combo is disabled later,
            // together with the other write controls.
            if (!this.isDesign)
            {
                this.endLineLabel.setEnabled(false);
            }
            this.flatLabel1.setControlID("flatLabel1");
            this.flatLabel1.setLocation(new Point(8, 0x91));
            this.flatLabel1.setSize(new Point(200, 0x15));
            this.flatLabel1.setTabIndex(12);
            this.flatLabel1.setTabStop(false);
            this.flatLabel1.setText(LString.getLocalizedString("DLG_IGESOptionsPage_618"));
            this.flatLabel1.setTextAlign(0x11);
            this.readTrimCurveCombo.setControlID("readTrimCurveCombo");
            this.readTrimCurveCombo.setLocation(new Point(0x105, 0x91));
            this.readTrimCurveCombo.setSize(new Point(0x68, 0x15));
            this.readTrimCurveCombo.setTabIndex(13);
            this.readTrimCurveCombo.setText("");
            // Three localized choices. Their positions 0, 1 and 2 stand for the stored read-trim
            // codes -1, 2 and 3.
            this.readTrimCurveCombo.setItems(new object[] { LString.getLocalizedString("DLG_IGESOptionsPage_619"), LString.getLocalizedString("DLG_IGESOptionsPage_620"), LString.getLocalizedString("DLG_IGESOptionsPage_621") });
            this.readTrimCurveCombo.addOnSelectedIndexChanged(new EventHandler(this, "onReadTrimChanged"));
            // Parents the two groups to the page and each child to its group. Every child control
            // appears in exactly one of the two arrays below, and the positions set above are
            // relative to that group box.
            this.setNewControls(new Control[] { this.readGroupBox, this.writeGroupBox });
            this.writeGroupBox.setNewControls(new Control[] { this.endLineCombo, this.endLineLabel, this.trimCurveCheck, this.wireCopiousCheck, this.writeJAMACheck, this.writeAutocadCheck, this.solidWorksCheck, this.writeNurbsCheck, this.writeBoundedSurfaceCheck, this.writeMSBOCheck, this.unitsLabel, this.unitsComboBox });
            this.readGroupBox.setNewControls(new Control[] { this.readTrimCurveCombo, this.flatLabel1, this.scaleLabel, this.scaleEdit, this.splineSplitCheck, this.toleranceLabel, this.toleranceEdit, this.pointsLabel, this.pointsEdit, this.scaleCheck, this.copiousCheck, this.freeSurfacesCheck, this.freePointsCheck, this.freeCurveCheck });
            // Outside design mode every write control is disabled and trimCurveCheck is forced
            // off. unitsComboBox and unitsLabel are not disabled one by one; they sit inside
            // writeGroupBox, which is disabled last.
            if (!this.isDesign)
            {
                this.writeNurbsCheck.setEnabled(false);
                this.writeBoundedSurfaceCheck.setEnabled(false);
                this.solidWorksCheck.setEnabled(false);
                this.writeJAMACheck.setEnabled(false);
                this.writeAutocadCheck.setEnabled(false);
                this.writeMSBOCheck.setEnabled(false);
                this.wireCopiousCheck.setEnabled(false);
                this.endLineCombo.setEnabled(false);
                this.trimCurveCheck.setChecked(false);
                this.trimCurveCheck.setEnabled(false);
                this.writeGroupBox.setEnabled(false);
            }
            else
            {
                // Design mode keeps the checked default. setWriteValues later replaces it with the
                // mediator's value when the control is created.
                this.trimCurveCheck.setChecked(true);
            }
        }

        /// <summary>
        /// Keeps the mediator for the handlers and wraps page and mediator in an IgesPageHelper.
        /// The page is passed twice: once as the helper's typed back-reference and once as the
        /// UserControl for the base PageHelper.
        /// </summary>
        private void initMediator(IgesOptionsMediator igesMediator)
        {
            this.igesMediator = igesMediator;
            this.helper = new IgesPageHelper(this, this, igesMediator);
        }

        /// <summary>
        /// Links each edit and combo to its caption label and fills unitsComboBox. The order of the
        /// unit strings here is what mapComboToUnitsIndex and mapUnitsToComboIndex assume, so
        /// reordering them changes which unit each stored code is shown as.
        /// </summary>
        private void initResources()
        {
            this.pointsEdit.setCaptionLabel(this.pointsLabel);
            this.toleranceEdit.setCaptionLabel(this.toleranceLabel);
            this.scaleEdit.setCaptionLabel(this.scaleLabel);
            this.endLineCombo.setCaptionLabel(this.endLineLabel);
            this.readTrimCurveCombo.setCaptionLabel(this.flatLabel1);
            this.unitsComboBox.setItems(new string[] { LString.getLocalizedString("MILLIMETERS"), LString.getLocalizedString("CENTIMETERS"), LString.getLocalizedString("METERS"), LString.getLocalizedString("INCHES"), LString.getLocalizedString("FEET") });
            this.unitsComboBox.setCaptionLabel(this.unitsLabel);
        }

        /// <summary>
        /// Like most check-box handlers below, this sends the box's checked state straight to the
        /// matching mediator setter, with no translation or validation.
        /// </summary>
        private void onAutocadCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setAutocad(this.writeAutocadCheck.getChecked());
        }

        private void onBoundedSurfacesCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setWriteBoundedSurface(this.writeBoundedSurfaceCheck.getChecked());
        }

        private void onCopiousCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setCopiousToMany(this.copiousCheck.getChecked());
        }

        /// <summary>
        /// Positions 0 to 3 hold the texts 1 to 4, so adding one gives the length; choosing the
        /// fourth item sends 4.
        /// </summary>
        private void onEndLineEditChanged(object source, Event @event)
        {
            this.insideChange = true;
            this.igesMediator.setEndOfLineLength(this.endLineCombo.getSelectedIndex() + 1);
            this.insideChange = false;
        }

        private void onFreeCurveCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setFreeCurve(this.freeCurveCheck.getChecked());
        }

        private void onFreePointsCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setFreePoints(this.freePointsCheck.getChecked());
        }

        private void onFreeSurfacesCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setFreeSurfaces(this.freeSurfacesCheck.getChecked());
        }

        private void onJAMACheckChanged(object @object, Event @event)
        {
            this.igesMediator.setJAMA(this.writeJAMACheck.getChecked());
        }

        private void onNurbsCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setNurbs(this.writeNurbsCheck.getChecked());
        }

        /// <summary>
        /// Converts the selected position to a units code before storing it. Position 0,
        /// MILLIMETERS, is stored as code 1, and an empty selection of -1 falls back to code 3.
        /// </summary>
        private void onOverideUnitsChanged(object source, Event @event)
        {
            this.igesMediator.setOverideUnitsCode(mapComboToUnitsIndex(this.unitsComboBox.getSelectedIndex()));
        }

        /// <summary>
        /// The edit is read as a whole number and passed to the mediator unchanged; the page sets
        /// no bounds of its own.
        /// </summary>
        private void onPointsChanged(object source, Event @event)
        {
            this.insideChange = true;
            int intValue = this.pointsEdit.getIntValue();
            this.igesMediator.setPointsPerSpan(intValue);
            this.insideChange = false;
        }

        /// <summary>
        /// Converts position to stored code: 0 gives -1, 1 gives 2, and any other position gives 3,
        /// including -1 when nothing is selected. setReadValues performs the reverse mapping.
        /// </summary>
        private void onReadTrimChanged(object @object, Event @event)
        {
            int selectedIndex = this.readTrimCurveCombo.getSelectedIndex();
            if (selectedIndex == 0)
            {
                this.igesMediator.setReadTrimCurvesPreferences(-1);
            }
            else if (selectedIndex == 1)
            {
                this.igesMediator.setReadTrimCurvesPreferences(2);
            }
            else
            {
                this.igesMediator.setReadTrimCurvesPreferences(3);
            }
        }

        /// <summary>
        /// Stores the flag, then enables the factor edit and its label only while scaling is on.
        /// Unchecking therefore leaves the last factor in the mediator but makes it uneditable from
        /// the page.
        /// </summary>
        private void onScaleChecked(object source, Event @event)
        {
            this.igesMediator.setScale(this.scaleCheck.getChecked());
            this.scaleEdit.setEnabled(this.scaleCheck.getChecked());
            this.scaleLabel.setEnabled(this.scaleCheck.getChecked());
        }

        /// <summary>
        /// A factor is accepted only if it exceeds ten times UnitOptions.EPSILON. Anything at or
        /// below that, such as 0, is not stored, and the edit is reset to the factor the mediator
        /// already holds, so the displayed value and the stored one agree again.
        /// </summary>
        private void onScaleFactorChanged(object source, Event @event)
        {
            if (this.scaleEdit.getDoubleValue() > (UnitOptions.EPSILON * 10.0))
            {
                this.insideChange = true;
                this.igesMediator.setScaleFactor(this.scaleEdit.getDoubleValue());
                this.insideChange = false;
            }
            else
            {
                this.scaleEdit.setValue(this.igesMediator.getScaleFactor());
            }
        }

        private void onsolidWorksCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setSolidWorks(this.solidWorksCheck.getChecked());
        }

        private void onSplineSplitCheckChanged(object source, Event @event)
        {
            this.igesMediator.setSplineSplit(this.splineSplitCheck.getChecked());
        }

        /// <summary>
        /// The edit's angle object is passed on as it is; the page does no range checking of the
        /// tolerance.
        /// </summary>
        private void onToleranceEditChanged(object source, Event @event)
        {
            this.insideChange = true;
            this.igesMediator.setToleranceAngle(this.toleranceEdit.getAngle());
            this.insideChange = false;
        }

        /// <summary>
        /// Stores the trim-curve flag and ties writeNurbsCheck to it: checked disables
        /// writeNurbsCheck, unchecked enables it. The local flag is simply the literal true used in
        /// the comparison.
        /// </summary>
        private void onTrimCurveChecked(object source, Event @event)
        {
            bool flag = true;
            this.igesMediator.setWriteTrimCurve(this.trimCurveCheck.getChecked());
            if (this.trimCurveCheck.getChecked() == flag)
            {
                this.writeNurbsCheck.setEnabled(false);
            }
            else
            {
                this.writeNurbsCheck.setEnabled(true);
            }
        }

        private void onTrimSurfacesCheckChanged(object @object, Event @event)
        {
        }

        /// <summary>
        /// Sends the wire-copious state straight to the mediator, like the other write-group check
        /// boxes.
        /// </summary>
        private void onWireCopiousCheck(object source, Event @event)
        {
            this.igesMediator.setWireCopious(this.wireCopiousCheck.getChecked());
        }

        private void onWriteMSBOCheckChanged(object @object, Event @event)
        {
            this.igesMediator.setWriteMSBO(this.writeMSBOCheck.getChecked());
        }

        /// <summary>
        /// Loads every read-group control from the mediator. The readTrimCurveCombo selection comes
        /// from the stored code: -1 selects position 0, 2 selects position 1, and any other code
        /// selects position 2. For example, a stored 3 shows the third choice.
        /// </summary>
        private void setReadValues()
        {
            this.freeCurveCheck.setChecked(this.igesMediator.getFreeCurve());
            this.freePointsCheck.setChecked(this.igesMediator.getFreePoints());
            this.freeSurfacesCheck.setChecked(this.igesMediator.getFreeSurfaces());
            this.copiousCheck.setChecked(this.igesMediator.getCopiousToMany());
            this.scaleCheck.setChecked(this.igesMediator.getScale());
            this.pointsEdit.setValue(this.igesMediator.getPointsPerSpan());
            this.toleranceEdit.setAngle(this.igesMediator.getToleranceAngle());
            this.splineSplitCheck.setChecked(this.igesMediator.getSplineSplit());
            this.scaleEdit.setValue(this.igesMediator.getScaleFactor());
            if (this.igesMediator.getReadTrimCurves() == -1)
            {
                this.readTrimCurveCombo.setSelectedIndex(0);
            }
            else if (this.igesMediator.getReadTrimCurves() == 2)
            {
                this.readTrimCurveCombo.setSelectedIndex(1);
            }
            else
            {
                this.readTrimCurveCombo.setSelectedIndex(2);
            }
        }

        /// <summary>
        /// Loads write-group controls only in design mode; otherwise they keep the disabled state
        /// set in initForm. The end-of-line combo selects length - 1, so a length of 4 selects the
        /// text 4. The write-trim-curve value is an int and counts as checked only when it equals
        /// 1. A checked value also disables writeNurbsCheck, as onTrimCurveChecked does.
        /// </summary>
        private void setWriteValues()
        {
            if (this.isDesign)
            {
                this.writeNurbsCheck.setChecked(this.igesMediator.getNurbs());
                this.solidWorksCheck.setChecked(this.igesMediator.getSolidWorks());
                this.writeBoundedSurfaceCheck.setChecked(this.igesMediator.getWriteBoundedSurface());
                this.writeJAMACheck.setChecked(this.igesMediator.getJAMA());
                this.writeAutocadCheck.setChecked(this.igesMediator.getAutocad());
                this.writeMSBOCheck.setChecked(this.igesMediator.getWriteMSBO());
                this.wireCopiousCheck.setChecked(this.igesMediator.getWireCopious());
                this.endLineCombo.setSelectedIndex(this.igesMediator.getEndOfLineLength() - 1);
                bool writeTrimCurve = this.igesMediator.getWriteTrimCurve() == 1;
                this.trimCurveCheck.setChecked(writeTrimCurve);
                if (writeTrimCurve)
                {
                    this.writeNurbsCheck.setEnabled(false);
                }
                // Codes 1 to 5 select the matching unit item; any other code selects position 1.
                this.unitsComboBox.setSelectedIndex(mapUnitsToComboIndex(this.igesMediator.getOverideUnitsCode()));
            }
        }

        /// <summary>
        /// Connects the generic PageHelper refresh to this page's private loaders; as a nested
        /// class it can call setWriteValues and setReadValues directly through its page reference.
        /// </summary>
        [Inner, JavaFlags(0x20)]
        public class IgesPageHelper : PageHelper
        {
            [JavaFlags(0x8002)]
            private IGESOptionsPage page;

            public IgesPageHelper(IGESOptionsPage page, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
            {
                this.page = page;
            }

            /// <summary>
            /// Ignores the argument and reloads both groups each time, write values first and then
            /// read values.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                this.page.setWriteValues();
                this.page.setReadValues();
            }
        }
    }
}
