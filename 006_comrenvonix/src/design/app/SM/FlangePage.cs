/*
 * Builds and drives the flange dialog page of the sheet-metal design editor. Every control edit
 * goes straight to a FlangeMediator taken from the editor's design context, and the page is
 * refilled from that mediator whenever it reports a change. The constructor creates and lays out
 * the controls, attaches caption labels, then fetches the mediator and wraps each measurement edit
 * in an equation decorator that reads and writes one mediator parameter. showPage must run next:
 * it loads images, localized text and the names of the global sheet-metal parameters, opens the
 * dialog with the nested Helper, and calls populate. The Helper repopulates on updates, cancels
 * when the mediator is inactive, and commits through the mediator on OK.
 */
using System;
using System.ComponentModel;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.executive;

namespace com.renvonix.design.app.SM
{
    /// <summary>
    /// Page for creating or editing a sheet-metal flange. Apart from isCreating and the cached
    /// global parameter names, it keeps no flange state of its own: every value is read from and
    /// written to the mediator.
    /// </summary>
    public class FlangePage : com.renvonix.ui.StandardPage
    {
        #region "Fields"
        /// <summary>
        /// Alignment codes exchanged with the mediator's alignment type. The three alignment
        /// buttons send 0 to 2. ALIGN_ALL has no button, and setAlignmentType displays it as
        /// inside.
        /// </summary>
        private const int ALIGN_INSIDE = 0;
        private const int ALIGN_OUTSIDE = 1;
        private const int ALIGN_ADJACENT = 2;
        private const int ALIGN_ALL = 3;
        /// <summary>
        /// Leg length measurement codes exchanged with the mediator's leg length type and mirrored
        /// by the three leg length buttons.
        /// </summary>
        private const int LEG_LENGTH_INSIDE = 0;
        private const int LEG_LENGTH_OUTSIDE = 1;
        private const int LEG_LENGTH_FLATSTOCK = 2;

        /// <summary>
        /// Holds the flange's state for this page: handlers write into it and populate reads back
        /// from it. It is assigned in initMediator from the editor's design context, and the nested
        /// decorators and Helper reach it through this field.
        /// </summary>
        private com.renvonix.design.client.SM.FlangeMediator mediator;

        /// <summary>
        /// Dialog helper created in initMediator and handed to showPageInDialog; setSelectedEdge
        /// also uses it to recheck whether OK can be enabled once a valid edge is listed.
        /// </summary>
        private PageHelper helper;
        private DesignEditor owner;
        /// <summary>
        /// Names of the sheet-metal anchor's global parameters, filled in initResources and
        /// therefore null until showPage has run. The global buttons pass these names to the
        /// mediator. populate marks a global button checked when the matching parameter's equation
        /// string equals its name.
        /// </summary>
        private string globalBendRadiusName;
        private string bendReliefTypeName;
        private string bendReliefWidthName;
        private string bendReliefDepthName;
        private string kFactorName;
        /// <summary>
        /// True when the mediator has no current operation, i.e. a new flange is being created
        /// rather than an existing one edited. Set at the start of each populate and read by the
        /// leg length controls, the leg length buttons and LegLengthDistanceEdit.
        /// </summary>
        private bool isCreating;
        /// <summary>
        /// One decorator per measurement edit, built in initMediator. Each ties its edit to one
        /// mediator parameter and is reset at the start of every populate.
        /// </summary>
        private EquationDecorator legLengthEquationDecorator;
        private EquationDecorator bendAngleEquationDecorator;
        private EquationDecorator bendRadiusEquationDecorator;
        private EquationDecorator widthEquationDecorator;
        private EquationDecorator depthEquationDecorator;
        private EquationDecorator kFactorEquationDecorator;
        private EquationDecorator unfoldLengthEquationDecorator;

        /// <summary>
        /// Controls created in the constructor, then positioned, wired and parented in initForm.
        /// The main tab carries edge, alignment, leg length, angle and radius; the advanced tab
        /// carries bend relief and bend allowance.
        /// </summary>
        private FlatTabControl tabControl;
        private StandardTabPage mainTabPage;
        private StandardTabPage advancedTabPage;
        private FlatLabel nameLabel;
        private FlatEdit nameEdit;
        private FlatLabel edgeLabel;
        private IconListBox edgeList;
        private FlatLabel alignmentLabel;
        private CheckBoxButton alignInsideButton;
        private CheckBoxButton alignOutsideButton;
        private CheckBoxButton alignAdjacentButton;
        private FlatGroupBox legLengthGroupBox;
        private FlatLabel legLengthLabel;
        private DistanceEdit legLengthEdit;
        private FlatCheckBox bendOnlyCheckBox;
        private FlatCheckBox matchTaperCheckBox;
        private CheckBoxButton legLengthInsideButton;
        private CheckBoxButton legLengthOutsideButton;
        private CheckBoxButton legLengthFlatStockButton;
        private FlatLabel bendAngleLabel;
        private AngleEdit bendAngleEdit;
        private FlatLabel bendRadiusLabel;
        private DistanceEdit bendRadiusEdit;
        private FlatCheckBox reverseBendCheckBox;
        private FlatCheckBox trimSideBendsCheckBox;
        private FlatGroupBox bendReliefGroupBox;
        private FlatGroupBox bendAllowanceGroupBox;
        private FlatLabel typeLabel;
        private FlatComboBox typeComboBox;
        private FlatLabel widthLabel;
        private DistanceEdit widthEdit;
        private FlatLabel depthLabel;
        private DistanceEdit depthEdit;
        private FlatRadioButton kFactorRadioButton;
        private FlatRadioButton unfoldLengthRadioButton;
        private DoubleEdit kFactorEdit;
        private DistanceEdit unfoldLengthEdit;
        private CheckBoxButton typeGlobalButton;
        private CheckBoxButton widthGlobalButton;
        private CheckBoxButton depthGlobalButton;
        private CheckBoxButton bendRadiusGlobalButton;
        private CheckBoxButton bendAllowanceGlobalButton;

        #endregion "Fields"

        #region "Constructors"

        /// <summary>
        /// Every control is created before anything else because initForm, initUIScheme and
        /// initMediator all configure these same instances. legLengthEdit is the
        /// LegLengthDistanceEdit subclass, given this page so it can read isCreating.
        /// </summary>
        public FlangePage(DesignEditor owner)
        {
            tabControl = new FlatTabControl();
            mainTabPage = new StandardTabPage();
            advancedTabPage = new StandardTabPage();
            nameLabel = new FlatLabel();
            nameEdit = new FlatEdit();
            edgeLabel = new FlatLabel();
            edgeList = new IconListBox();
            alignmentLabel = new FlatLabel();
            alignInsideButton = new CheckBoxButton();
            alignOutsideButton = new CheckBoxButton();
            alignAdjacentButton = new CheckBoxButton();
            legLengthGroupBox = new FlatGroupBox();
            legLengthLabel = new FlatLabel();
            legLengthEdit = new LegLengthDistanceEdit(this);
            bendOnlyCheckBox = new FlatCheckBox();
            matchTaperCheckBox = new FlatCheckBox();
            legLengthInsideButton = new CheckBoxButton();
            legLengthOutsideButton = new CheckBoxButton();
            legLengthFlatStockButton = new CheckBoxButton();
            bendAngleLabel = new FlatLabel();
            bendAngleEdit = new AngleEdit();
            bendRadiusLabel = new FlatLabel();
            bendRadiusEdit = new DistanceEdit();
            reverseBendCheckBox = new FlatCheckBox();
            trimSideBendsCheckBox = new FlatCheckBox();
            bendReliefGroupBox = new FlatGroupBox();
            bendAllowanceGroupBox = new FlatGroupBox();
            typeLabel = new FlatLabel();
            typeComboBox = new FlatComboBox();
            widthLabel = new FlatLabel();
            widthEdit = new DistanceEdit();
            depthLabel = new FlatLabel();
            depthEdit = new DistanceEdit();
            kFactorRadioButton = new FlatRadioButton();
            unfoldLengthRadioButton = new FlatRadioButton();
            kFactorEdit = new DoubleEdit();
            unfoldLengthEdit = new DistanceEdit();
            typeGlobalButton = new CheckBoxButton();
            widthGlobalButton = new CheckBoxButton();
            depthGlobalButton = new CheckBoxButton();
            bendRadiusGlobalButton = new CheckBoxButton();
            bendAllowanceGlobalButton = new CheckBoxButton();

            setLocalizationMode(2);

            this.owner = owner;

            // Each of the seven measurement edits gets the owner's design context before it is
            // laid out and before initMediator wraps it in a decorator.
            DesignContext dcontext = owner.getContext();
            this.legLengthEdit.setContext(dcontext);
            this.bendAngleEdit.setContext(dcontext);
            this.bendRadiusEdit.setContext(dcontext);
            this.unfoldLengthEdit.setContext(dcontext);
            this.widthEdit.setContext(dcontext);
            this.depthEdit.setContext(dcontext);
            this.kFactorEdit.setContext(dcontext);

            // Order matters: initForm lays out and wires the controls, initUIScheme attaches
            // caption labels, and initMediator needs the finished edits to build decorators around
            // them. Resources and values are loaded later, by showPage.
            initForm();

            initUIScheme();

            initMediator();

            setLayout(0);
        }



        #endregion "Constructors"

        #region "Methods"

        /**
		 *	This method shows this page in a dialog
		 */
        public override void showPage()
        {
            // initResources runs first: it needs the mediator set up by the constructor, and it
            // fills the combo items and global parameter names that populate relies on. The page
            // is then shown through the helper built in initMediator, and populate runs after that
            // call returns.
            initResources();
            PageHelper.showPageInDialog(owner, this, helper, 12);
            populate();
        }

        /// <summary>
        /// Enables or disables the width and depth edits together with their labels and global
        /// buttons. The relief type handler passes false for combo index 0 and true for any other
        /// index.
        /// </summary>
        private void enableBendReliefControls(bool enabled)
        {
            depthLabel.Enabled = enabled;
            depthEdit.Enabled = enabled;
            depthGlobalButton.Enabled = enabled;

            widthLabel.Enabled = enabled;
            widthEdit.Enabled = enabled;
            widthGlobalButton.Enabled = enabled;
        }

        /// <summary>
        /// Toggles only inside and outside alignment; the adjacent button is left as it is.
        /// populate passes false once the bend angle reaches 179.999999 or the selected edge lies
        /// on a bend.
        /// </summary>
        private void enableAlignInsideOutsideButtons(bool enabled)
        {
            alignInsideButton.Enabled = enabled;
            alignOutsideButton.Enabled = enabled;
        }

        /// <summary>
        /// The leg length label and edit are enabled only while creating, so they stay disabled for
        /// an existing flange whatever is passed. Example: enabled true with isCreating false gives
        /// false.
        /// </summary>
        private void enableLegLengthControls(bool enabled)
        {
            legLengthLabel.Enabled = enabled && isCreating;
            legLengthEdit.Enabled = enabled && isCreating;
        }

        /// <summary>
        /// Fetches the mediator, builds the page helper around it, and wraps each measurement edit
        /// in its decorator. The helper and decorators reach the mediator through the page field,
        /// so that field is assigned first.
        /// </summary>
        private void initMediator()
        {

            // instantiate the mediator
            mediator = owner.getContext().getFlangeMediator();

            // instantiate helper
            helper = new Helper(this, this, mediator);

            legLengthEquationDecorator = new LegLengthEquationDecorator(this, owner, legLengthEdit);
            // Each decorator gets a ControlID in the same way as the controls laid out in
            // initForm.
            legLengthEquationDecorator.ControlID = "legLengthEquationDecorator";
            bendAngleEquationDecorator = new BendAngleEquationDecorator(this, owner, bendAngleEdit);
            bendAngleEquationDecorator.ControlID = "bendAngleEquationDecorator";
            bendRadiusEquationDecorator = new BendRadiusEquationDecorator(this, owner, bendRadiusEdit);
            bendRadiusEquationDecorator.ControlID = "bendRadiusEquationDecorator";
            widthEquationDecorator = new WidthEquationDecorator(this, owner, widthEdit);
            widthEquationDecorator.ControlID = "widthEquationDecorator";
            depthEquationDecorator = new DepthEquationDecorator(this, owner, depthEdit);
            depthEquationDecorator.ControlID = "depthEquationDecorator";
            kFactorEquationDecorator = new KFactorEquationDecorator(this, owner, kFactorEdit);
            kFactorEquationDecorator.ControlID = "kFactorEquationDecorator";
            unfoldLengthEquationDecorator = new UnfoldLengthEquationDecorator(this, owner, unfoldLengthEdit);
            unfoldLengthEquationDecorator.ControlID = "unfoldLengthEquationDecorator";
        }

        /// <summary>
        /// Loads icons, localized text and combo items, makes sure the mediator has a name, and
        /// records the names of the global sheet-metal parameters. It reads the mediator, so it
        /// must run after initMediator.
        /// </summary>
        private void initResources()
        {
            // initialize resources
            edgeList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
            // One flange image list serves all eleven image buttons; the edge list uses the
            // feature viewer icons instead.
            ImageList flangeList = LImageList.getLocalizedImageList("FLANGE_ICONS");

            alignInsideButton.setImageList(flangeList);
            alignOutsideButton.setImageList(flangeList);
            alignAdjacentButton.setImageList(flangeList);
            typeGlobalButton.setImageList(flangeList);
            widthGlobalButton.setImageList(flangeList);
            depthGlobalButton.setImageList(flangeList);
            bendRadiusGlobalButton.setImageList(flangeList);
            bendAllowanceGlobalButton.setImageList(flangeList);
            legLengthFlatStockButton.setImageList(flangeList);
            legLengthInsideButton.setImageList(flangeList);
            legLengthOutsideButton.setImageList(flangeList);

            // Image indices come from localized integer resources rather than constants. All five
            // global buttons share the restore-value image.
            alignInsideButton.setImageIndex(LInteger.getLocalizedInteger("FLANGE_INSIDE"));
            alignOutsideButton.setImageIndex(LInteger.getLocalizedInteger("FLANGE_OUTSIDE"));
            alignAdjacentButton.setImageIndex(LInteger.getLocalizedInteger("FLANGE_ADJACENT"));
            legLengthFlatStockButton.setImageIndex(LInteger.getLocalizedInteger("LEGLENGTH_FLATSTOCK"));
            legLengthInsideButton.setImageIndex(LInteger.getLocalizedInteger("LEGLENGTH_INSIDE"));
            legLengthOutsideButton.setImageIndex(LInteger.getLocalizedInteger("LEGLENGTH_OUTSIDE"));
            int refreshIndex = LInteger.getLocalizedInteger("FLANGE_RESTORE_VALUE");
            typeGlobalButton.setImageIndex(refreshIndex);
            widthGlobalButton.setImageIndex(refreshIndex);
            depthGlobalButton.setImageIndex(refreshIndex);
            bendRadiusGlobalButton.setImageIndex(refreshIndex);
            bendAllowanceGlobalButton.setImageIndex(refreshIndex);

            // set localized text
            Text = LString.getLocalizedString("Flange");
            setHelpID("Flange");

            mainTabPage.Text = LString.getLocalizedString("DLG_FlangePage_1");
            advancedTabPage.Text = LString.getLocalizedString("DLG_FlangePage_2");
            nameLabel.Text = LString.getLocalizedString("DLG_FlangePage_3");
            edgeLabel.Text = LString.getLocalizedString("DLG_FlangePage_4");
            alignmentLabel.Text = LString.getLocalizedString("DLG_FlangePage_5");
            legLengthLabel.Text = LString.getLocalizedString("DLG_FlangePage_6");
            matchTaperCheckBox.Text = LString.getLocalizedString("DLG_FlangePage_7");
            bendAngleLabel.Text = LString.getLocalizedString("DLG_FlangePage_8");
            bendRadiusLabel.Text = LString.getLocalizedString("DLG_FlangePage_9");
            reverseBendCheckBox.Text = LString.getLocalizedString("DLG_FlangePage_10");
            trimSideBendsCheckBox.Text = LString.getLocalizedString("DLG_FlangePage_11");
            bendReliefGroupBox.Text = LString.getLocalizedString("DLG_FlangePage_12");
            bendAllowanceGroupBox.Text = LString.getLocalizedString("DLG_FlangePage_13");
            typeLabel.Text = LString.getLocalizedString("DLG_FlangePage_14");
            widthLabel.Text = LString.getLocalizedString("DLG_FlangePage_15");
            depthLabel.Text = LString.getLocalizedString("DLG_FlangePage_16");
            kFactorRadioButton.Text = LString.getLocalizedString("DLG_FlangePage_17");
            unfoldLengthRadioButton.Text = LString.getLocalizedString("DLG_FlangePage_18");
            legLengthGroupBox.Text = LString.getLocalizedString("DLG_FlangePage_19");
            bendOnlyCheckBox.Text = LString.getLocalizedString("DLG_FlangePage_20");

            alignInsideButton.setToolTip(LString.getLocalizedString("RENVONIX_INSIDE"));
            alignAdjacentButton.setToolTip(LString.getLocalizedString("RENVONIX_ADJACENT"));
            alignOutsideButton.setToolTip(LString.getLocalizedString("RENVONIX_OUTSIDE"));
            legLengthFlatStockButton.setToolTip(LString.getLocalizedString("RENVONIX_TAB"));
            legLengthInsideButton.setToolTip(LString.getLocalizedString("RENVONIX_INSIDE"));
            legLengthOutsideButton.setToolTip(LString.getLocalizedString("RENVONIX_OUTSIDE"));

            // The combo index and the relief type integer are used interchangeably: populate
            // selects the index given by getBendReliefType(), and the index change handler sends
            // the selected index back. Reordering these three items would therefore change which
            // type gets stored.
            typeComboBox.setItems(new Object[]{
				LString.getLocalizedString("DLG_SheetMetalParametersPage_9"),
				LString.getLocalizedString("DLG_SheetMetalParametersPage_10"),
				LString.getLocalizedString("DLG_SheetMetalParametersPage_11")
			});

            // get the name from the mediator object and if it's not yet set then get a indexed name
            // this name will be used to display to the user when the dialog launched
            String theName = mediator.getName();

            // A null or empty name is replaced with an indexed name built from the localized
            // default, so the name edit shows a generated name rather than nothing.
            if (theName == null || theName.Length == 0)
                mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_FlangePage_Default_Name")));

            // The global parameter names come from the session's sheet-metal anchor. They are what
            // the global buttons send and what populate compares equations against.
            ISheetMetalAnchor sma = ((IDesignSession)mediator.getContext().getEngineeringSession()).getSheetMetalAnchor();

            globalBendRadiusName = sma.getGlobalBendRadius().getName();
            bendReliefWidthName = sma.getBendReliefWidth().getName();
            bendReliefDepthName = sma.getBendReliefDepth().getName();
            bendReliefTypeName = sma.getBendReliefType().getName();
            kFactorName = sma.getKFactor().getName();
        }

        private void initUIScheme()
        {
            // Pairs each edit, list and combo with its caption label. kFactorEdit and
            // unfoldLengthEdit get no caption label here.
            edgeList.setCaptionLabel(edgeLabel);
            legLengthEdit.setCaptionLabel(legLengthLabel);
            bendAngleEdit.setCaptionLabel(bendAngleLabel);
            bendRadiusEdit.setCaptionLabel(bendRadiusLabel);
            typeComboBox.setCaptionLabel(typeLabel);
            depthEdit.setCaptionLabel(depthLabel);
            widthEdit.setCaptionLabel(widthLabel);
            nameEdit.setCaptionLabel(nameLabel);
        }

        /// <summary>
        /// Shared click handler for the three alignment buttons. The sender picks the code, which
        /// is stored in the mediator and then shown by setAlignmentType. Any other sender does
        /// nothing.
        /// </summary>
        private void onAlignImageButton_Click(System.Object sender, Event e)
        {
            if (sender == alignInsideButton)
            {
                mediator.setAlignmentType(ALIGN_INSIDE);
                setAlignmentType(ALIGN_INSIDE);
            }
            else if (sender == alignOutsideButton)
            {
                mediator.setAlignmentType(ALIGN_OUTSIDE);
                setAlignmentType(ALIGN_OUTSIDE);
            }
            else if (sender == alignAdjacentButton)
            {
                mediator.setAlignmentType(ALIGN_ADJACENT);
                setAlignmentType(ALIGN_ADJACENT);
            }
        }

        /// <summary>
        /// Links the k-factor to the global k-factor by passing the global parameter's name. On the
        /// next populate, the k-factor equation equals kFactorName and this button shows checked.
        /// </summary>
        private void onBendAllowanceGlobalButton_Click(System.Object sender, Event e)
        {
            mediator.setKFactor(kFactorName);
        }

        /// <summary>
        /// Checking bend-only forces the flat stock leg length in both the mediator and the
        /// buttons, then disables the leg length edit. Unchecking re-enables the edit while
        /// creating but leaves the leg length type at flat stock.
        /// </summary>
        private void onBendOnlyCheckBox_Changed(System.Object sender, Event e)
        {
            const bool trueVal = true;
            bool bendOnly = bendOnlyCheckBox.Checked;
            mediator.setBendOnly(bendOnly);
            if (bendOnly == trueVal)
            {
                mediator.setLegLengthType(LEG_LENGTH_FLATSTOCK);
                setLegLengthType(LEG_LENGTH_FLATSTOCK);
            }
            enableLegLengthControls(!bendOnly);
            // The leg length buttons read bend-only back from the mediator, so setBendOnly above
            // must come before this recheck.
            setLegLengthButtonStatus();
        }

        private void onBendRadiusGlobalButton_Click(System.Object sender, Event e)
        {
            // Links the bend radius to the global one by name, which is the same form populate
            // tests when deciding whether to check bendRadiusGlobalButton.
            mediator.setBendRadius(globalBendRadiusName);
        }

        private void onBendReliefType_IndexChanged(System.Object sender, Event e)
        {
            // Choosing the index equal to the global relief type stores the global parameter's
            // name, linking to it; any other index stores a fixed integer. Example: with the
            // global type 1, picking 1 sends bendReliefTypeName and picking 2 sends 2. Index 0
            // then disables width and depth, and any other index enables them.
            int selectedIndex = typeComboBox.getSelectedIndex();

            // if user selects a custom relief type, then there should be no change to the global setting
            ISheetMetalAnchor sma = ((IDesignSession)mediator.getContext().getEngineeringSession()).getSheetMetalAnchor();
            IIntegerParameter globalReliefType = sma.getBendReliefType();
            if (selectedIndex != globalReliefType.getInteger().intValue())
                mediator.setBendReliefType(selectedIndex);
            else
                mediator.setBendReliefType(bendReliefTypeName);

            enableBendReliefControls(selectedIndex != 0);
        }

        private void onDepthGlobalButton_Click(System.Object sender, Event e)
        {
            // Links the bend relief depth to its global parameter by name, the form populate
            // checks for depthGlobalButton.
            mediator.setBendReliefDepth(bendReliefDepthName);
        }

        private void onKFactorRadioButton_Click(System.Object sender, Event e)
        {
            const bool trueVal = true;
            // Sends the inverse of the k-factor radio state: a checked k-factor radio gives
            // setUseUnfoldLength(false). The following call then enables only the edits of the
            // chosen method.
            mediator.setUseUnfoldLength(kFactorRadioButton.Checked ^ trueVal);
            setBendAllowanceButtonStatus();
        }

        private void onLegLengthImageButton_Click(System.Object sender, Event e)
        {
            // Same pattern as the alignment handler: the sender picks a leg length code, which is
            // stored in the mediator and then shown on the buttons. Any other sender does nothing.
            if (sender == legLengthInsideButton)
            {
                mediator.setLegLengthType(LEG_LENGTH_INSIDE);
                setLegLengthType(LEG_LENGTH_INSIDE);
            }
            else if (sender == legLengthOutsideButton)
            {
                mediator.setLegLengthType(LEG_LENGTH_OUTSIDE);
                setLegLengthType(LEG_LENGTH_OUTSIDE);
            }
            else if (sender == legLengthFlatStockButton)
            {
                mediator.setLegLengthType(LEG_LENGTH_FLATSTOCK);
                setLegLengthType(LEG_LENGTH_FLATSTOCK);
            }
        }

        private void onMatchTaperCheckBox_Changed(System.Object sender, Event e)
        {
            // Writes the check state straight to the mediator. The box can only be changed while
            // creating, because populate disables it for an existing flange.
            mediator.setMatchTaper(matchTaperCheckBox.Checked);
        }

        private void onNameEdit_TextChanged(System.Object sender, Event e)
        {
            // Each text change renames the flange in the mediator at once; there is no separate
            // apply step.
            mediator.setName(nameEdit.Text);
        }

        private void onReverseBendCheckBox_Changed(System.Object sender, Event e)
        {
            // Writes the reverse bend state straight to the mediator. Like match taper, it is
            // editable only while creating.
            mediator.setReverseBend(reverseBendCheckBox.Checked);
        }

        private void onTrimSideBendsCheckBox_Changed(System.Object sender, Event e)
        {
            // Writes the trim state straight to the mediator. populate disables the box while the
            // stored alignment is adjacent.
            mediator.setTrimSideBends(trimSideBendsCheckBox.Checked);
        }

        private void onTypeGlobalButton_Click(System.Object sender, Event e)
        {
            // Unlike the other global buttons, this one passes the mediator's global relief type
            // parameter itself rather than a name. populate checks this button by comparing
            // integer values, not equations.
            mediator.setBendReliefType(mediator.getBendReliefTypeGlobalValue());
        }

        private void onUnfoldLengthRadioButton_Click(System.Object sender, Event e)
        {
            // Stores the unfold length choice as is, then enables the unfold length edit and
            // disables the k-factor edit and its global button.
            mediator.setUseUnfoldLength(unfoldLengthRadioButton.Checked);
            setBendAllowanceButtonStatus();
        }

        private void onWidthGlobalButton_Click(System.Object sender, Event e)
        {
            mediator.setBendReliefWidth(bendReliefWidthName);
        }

        private void populate()
        {
            // Refills every control from the mediator; called after showPageInDialog and on every
            // Helper update. The decorators are reset first so the edits hold the current
            // parameters; the bend angle check at the end reads bendAngleEdit and depends on that
            // reset.
            const bool trueVal = true;
            legLengthEquationDecorator.resetValue();
            bendAngleEquationDecorator.resetValue();
            bendRadiusEquationDecorator.resetValue();
            widthEquationDecorator.resetValue();
            depthEquationDecorator.resetValue();
            kFactorEquationDecorator.resetValue();
            unfoldLengthEquationDecorator.resetValue();

            {
                // No current operation means a new flange. Everything below that depends on
                // isCreating must come after this line.
                isCreating = mediator.getCurrentOperation() == null;

                Sequence selectedObjects = mediator.getTopologyObjects();
                // Only the first selected topology object is shown. An empty sequence passes null,
                // which leaves the edge list empty.
                setSelectedEdge(selectedObjects.size() <= 0 ? null : (TopologyInstance)selectedObjects.front());
                this.nameEdit.Text = mediator.getName();
                matchTaperCheckBox.Checked = mediator.getMatchTaper();
                // Match taper, reverse bend and bend-only can only be changed while creating. For
                // an existing flange they show the stored value but are disabled.
                if (isCreating)
                {
                    matchTaperCheckBox.Enabled = true;
                }
                else
                {
                    matchTaperCheckBox.Enabled = false;
                }
                reverseBendCheckBox.Checked = mediator.getReverseBend();

                if (isCreating)
                {
                    reverseBendCheckBox.Enabled = true;
                }
                else
                {
                    reverseBendCheckBox.Enabled = false;
                }
                trimSideBendsCheckBox.Checked = mediator.getTrimSideBends();
                // Trim side bends is disabled when the stored alignment is adjacent and enabled
                // for any other code.
                trimSideBendsCheckBox.Enabled = mediator.getAlignmentType() == ALIGN_ADJACENT ? false : true;
                // Guards against a call made before initResources has filled the combo: with no
                // items, the index is not set.
                if (typeComboBox.getItemCount() > 0)
                {
                    typeComboBox.setSelectedIndex(mediator.getBendReliefType().getInteger().intValue());
                }
                setAlignmentType(mediator.getAlignmentType());
                // Only one radio is set true here. setBendAllowanceButtonStatus then reads the
                // k-factor radio to enable the matching edit.
                if (mediator.getUseUnfoldLength())
                {
                    unfoldLengthRadioButton.Checked = true;
                }
                else
                {
                    kFactorRadioButton.Checked = true;
                }
                setBendAllowanceButtonStatus();
                setLegLengthType(mediator.getLegLengthType());
                bool bendOnly = mediator.getBendOnly();
                bendOnlyCheckBox.Checked = bendOnly;
                if (isCreating)
                {
                    bendOnlyCheckBox.Enabled = true;
                }
                else
                {
                    bendOnlyCheckBox.Enabled = false;
                }
                // bendOnly ^ true is simply not bendOnly, so the leg length edit is enabled only
                // when the flange is not bend-only and is being created.
                enableLegLengthControls(bendOnly ^ trueVal);
                setLegLengthButtonStatus();

                // A global button shows checked when the parameter's equation is exactly the
                // global parameter's name. A null equation, or any other expression, leaves it
                // unchecked. Example: a bend radius equation equal to globalBendRadiusName checks
                // bendRadiusGlobalButton.
                String equation = mediator.getKFactor().getEquation();
                bendAllowanceGlobalButton.Checked = ((equation != null && equation.Equals(kFactorName)));

                equation = mediator.getBendRadius().getEquation();
                bendRadiusGlobalButton.Checked = ((equation != null && equation.Equals(globalBendRadiusName)));

                equation = mediator.getBendReliefDepth().getEquation();
                depthGlobalButton.Checked = ((equation != null && equation.Equals(bendReliefDepthName)));

                equation = mediator.getBendReliefWidth().getEquation();
                widthGlobalButton.Checked = ((equation != null && equation.Equals(bendReliefWidthName)));

                IIntegerParameter reliefTypeParameter = mediator.getBendReliefType();
                int curReliefType = reliefTypeParameter.getInteger().intValue();
                // Relief type compares integer values instead of equations. It counts as global
                // whenever it equals the global value, even if it was stored as a plain number.
                typeGlobalButton.Checked = (curReliefType == mediator.getBendReliefTypeGlobalValue().getInteger().intValue());
                // Inside and outside alignment need an angle below 179.999999 in the just-reset
                // bend angle edit and an edge that is not on a bend. Example: 90 on a free edge
                // enables both buttons; 180 disables them.
                enableAlignInsideOutsideButtons(bendAngleEdit.getDoubleValue() < 179.999999 && !mediator.isSelectedEdgeOnBend());
            }

        }

        /// <summary>
        /// Shows an alignment code on the three buttons. An edge on a bend always shows adjacent,
        /// whatever code is passed. Otherwise ALIGN_ALL displays as inside, and an unknown code
        /// leaves the buttons unchanged. The mediator is not touched here.
        /// </summary>
        private void setAlignmentType(int type)
        {
            if (!mediator.isSelectedEdgeOnBend())
            {
                // initialize alignment group of buttons
                if (type == ALIGN_INSIDE || type == ALIGN_ALL)
                {
                    alignInsideButton.Checked = true;
                    alignOutsideButton.Checked = false;
                    alignAdjacentButton.Checked = false;
                }
                else if (type == ALIGN_OUTSIDE)
                {
                    alignInsideButton.Checked = false;
                    alignOutsideButton.Checked = true;
                    alignAdjacentButton.Checked = false;
                }
                else if (type == ALIGN_ADJACENT)
                {
                    alignInsideButton.Checked = false;
                    alignOutsideButton.Checked = false;
                    alignAdjacentButton.Checked = true;
                }
            }
            else
            {
                alignInsideButton.Checked = false;
                alignOutsideButton.Checked = false;
                alignAdjacentButton.Checked = true;
            }
        }

        /// <summary>
        /// Derives the enabled states from the k-factor radio alone. With k-factor chosen, its edit
        /// and global button are enabled; otherwise only the unfold length edit is enabled.
        /// </summary>
        private void setBendAllowanceButtonStatus()
        {
            const bool trueVal = true;
            bool useKFactor = kFactorRadioButton.Checked;
            kFactorEdit.Enabled = useKFactor;
            bendAllowanceGlobalButton.Enabled = useKFactor;
            unfoldLengthEdit.Enabled = useKFactor ^ trueVal;
        }

        /// <summary>
        /// Reads angle, hem and bend-only from the mediator, not from the controls. Flat stock
        /// needs only "not bend-only" and creating; inside and outside also need no hem and an
        /// angle below 180. Example: creating, not bend-only, angle 180 leaves only flat stock
        /// enabled, and a hem does the same.
        /// </summary>
        private void setLegLengthButtonStatus()
        {
            //Checks the status on the leg length buttons
            double angle = mediator.getBendAngle().getDoubleValue();
            bool bAngleLessThan180 = angle < 180d;
            bool hem = mediator.getHem();
            bool bendOnly = mediator.getBendOnly();

            legLengthFlatStockButton.Enabled = !bendOnly && isCreating;
            legLengthOutsideButton.Enabled = !bendOnly && !hem && bAngleLessThan180 && isCreating;
            legLengthInsideButton.Enabled = !bendOnly && !hem && bAngleLessThan180 && isCreating;
        }

        /// <summary>
        /// Checks exactly one leg length button for a known code. An unknown code leaves the
        /// buttons as they were, and the mediator is not written.
        /// </summary>
        private void setLegLengthType(int type)
        {
            // initialize group of buttons
            if (type == LEG_LENGTH_INSIDE)
            {
                legLengthInsideButton.Checked = true;
                legLengthOutsideButton.Checked = false;
                legLengthFlatStockButton.Checked = false;
            }
            else if (type == LEG_LENGTH_OUTSIDE)
            {
                legLengthInsideButton.Checked = false;
                legLengthOutsideButton.Checked = true;
                legLengthFlatStockButton.Checked = false;
            }
            else if (type == LEG_LENGTH_FLATSTOCK)
            {
                legLengthInsideButton.Checked = false;
                legLengthOutsideButton.Checked = false;
                legLengthFlatStockButton.Checked = true;
            }
        }

        /// <summary>
        /// Clears the edge list, then adds the instance only if it is an edge with no surface that
        /// the mediator accepts, adapted through the owner's adapter selector. Only that path
        /// rechecks OK. Null, a non-edge, an edge with a surface or a rejected edge all leave the
        /// list empty.
        /// </summary>
        private void setSelectedEdge(TopologyInstance topologyInstance)
        {
            edgeList.removeAll();

            if (topologyInstance != null)
            {
                if ((topologyInstance is EdgeInstance) && topologyInstance.getSurface() == null)
                {
                    if (mediator.isEdgeValid((EdgeInstance)topologyInstance))
                    {
                        edgeList.addItem(owner.getAdapterSelector().forceAdapter(topologyInstance));
                        helper.checkDialogOk();
                    }
                }
            }
        }

        private void initForm()
        {
            // Sets size, position, tab order and handlers for every control, then builds the
            // parent tree. Coordinates are relative to each control's parent, so group box
            // children count from the group box's corner.
            this.Size = new Point(300, 280);

            tabControl.ControlID = "tabControl";
            tabControl.Location = new Point(4, 4);
            tabControl.Size = new Point(292, 248);
            tabControl.TabIndex = 0;
            tabControl.setSelectedIndex(1);

            mainTabPage.ControlID = "mainTabPage";
            mainTabPage.Location = new Point(4, 25);
            mainTabPage.Size = new Point(284, 219);
            mainTabPage.TabIndex = 0;

            advancedTabPage.ControlID = "advancedTabPage";
            advancedTabPage.Location = new Point(4, 25);
            advancedTabPage.Size = new Point(284, 219);
            advancedTabPage.TabIndex = 1;

            nameLabel.ControlID = "nameLabel";
            // The name label and edit sit directly on the page, below the tab control, which ends
            // at y 252.
            nameLabel.Location = new Point(16, 260);
            nameLabel.Size = new Point(64, 20);
            nameLabel.TabIndex = 1;
            nameLabel.TabStop = false;

            nameEdit.ControlID = "nameEdit";
            nameEdit.Location = new Point(80, 256);
            nameEdit.Size = new Point(200, 20);
            nameEdit.TabIndex = 2;
            // Handlers are bound by a method name string, so renaming a handler method also
            // requires changing its string. The same applies to every EventHandler below.
            nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameEdit_TextChanged"));

            edgeLabel.ControlID = "edgeLabel";
            edgeLabel.Location = new Point(8, 8);
            edgeLabel.Size = new Point(76, 20);
            edgeLabel.TabIndex = 0;
            edgeLabel.TabStop = false;

            edgeList.ControlID = "edgeList";
            edgeList.Location = new Point(88, 4);
            edgeList.Size = new Point(152, 20);
            edgeList.TabIndex = 1;

            alignmentLabel.ControlID = "alignmentLabel";
            alignmentLabel.Location = new Point(8, 36);
            alignmentLabel.Size = new Point(76, 20);
            alignmentLabel.TabIndex = 2;
            alignmentLabel.TabStop = false;

            alignInsideButton.ControlID = "alignInsideButton";
            alignInsideButton.Location = new Point(88, 32);
            alignInsideButton.Size = new Point(24, 24);
            alignInsideButton.TabIndex = 3;
            // All three alignment buttons share one handler, which tells them apart by sender.
            alignInsideButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignImageButton_Click"));

            alignOutsideButton.ControlID = "alignOutsideButton";
            alignOutsideButton.Location = new Point(120, 32);
            alignOutsideButton.Size = new Point(24, 24);
            alignOutsideButton.TabIndex = 4;
            alignOutsideButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignImageButton_Click"));

            alignAdjacentButton.ControlID = "alignAdjacentButton";
            alignAdjacentButton.Location = new Point(152, 32);
            alignAdjacentButton.Size = new Point(24, 24);
            alignAdjacentButton.TabIndex = 5;
            alignAdjacentButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignImageButton_Click"));

            legLengthGroupBox.ControlID = "legLengthGroupBox";
            legLengthGroupBox.Location = new Point(4, 60);
            legLengthGroupBox.Size = new Point(276, 80);
            legLengthGroupBox.TabIndex = 6;
            legLengthGroupBox.TabStop = false;

            legLengthLabel.ControlID = "legLengthLabel";
            legLengthLabel.Location = new Point(8, 18);
            legLengthLabel.Size = new Point(76, 20);
            legLengthLabel.TabIndex = 1;
            legLengthLabel.TabStop = false;

            legLengthEdit.ControlID = "legLengthEdit";
            legLengthEdit.Location = new Point(88, 14);
            legLengthEdit.Size = new Point(152, 20);
            legLengthEdit.TabIndex = 2;

            bendOnlyCheckBox.ControlID = "bendOnlyCheckBox";
            bendOnlyCheckBox.Location = new Point(153, 38);
            bendOnlyCheckBox.Size = new Point(100, 16);
            bendOnlyCheckBox.TabIndex = 6;
            bendOnlyCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onBendOnlyCheckBox_Changed"));

            matchTaperCheckBox.ControlID = "matchTaperCheckBox";
            matchTaperCheckBox.Location = new Point(153, 58);
            matchTaperCheckBox.Size = new Point(100, 16);
            matchTaperCheckBox.TabIndex = 7;
            matchTaperCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onMatchTaperCheckBox_Changed"));

            legLengthInsideButton.ControlID = "legLengthInsideButton";
            legLengthInsideButton.Location = new Point(31, 43);
            legLengthInsideButton.Size = new Point(24, 24);
            legLengthInsideButton.TabIndex = 3;
            legLengthInsideButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLegLengthImageButton_Click"));

            legLengthOutsideButton.ControlID = "legLengthOutsideButton";
            legLengthOutsideButton.Location = new Point(63, 43);
            legLengthOutsideButton.Size = new Point(24, 24);
            legLengthOutsideButton.TabIndex = 4;
            legLengthOutsideButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLegLengthImageButton_Click"));

            legLengthFlatStockButton.ControlID = "legLengthFlatStockButton";
            legLengthFlatStockButton.Location = new Point(95, 43);
            legLengthFlatStockButton.Size = new Point(24, 24);
            legLengthFlatStockButton.TabIndex = 5;
            legLengthFlatStockButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLegLengthImageButton_Click"));

            bendAngleLabel.ControlID = "bendAngleLabel";
            bendAngleLabel.Location = new Point(8, 152);
            bendAngleLabel.Size = new Point(76, 20);
            bendAngleLabel.TabIndex = 7;
            bendAngleLabel.TabStop = false;

            bendAngleEdit.ControlID = "bendAngleEdit";
            bendAngleEdit.Location = new Point(88, 148);
            bendAngleEdit.Size = new Point(152, 20);
            bendAngleEdit.TabIndex = 8;

            bendRadiusLabel.ControlID = "bendRadiusLabel";
            bendRadiusLabel.Location = new Point(8, 180);
            bendRadiusLabel.Size = new Point(79, 20);
            bendRadiusLabel.TabIndex = 10;
            bendRadiusLabel.TabStop = false;

            bendRadiusEdit.ControlID = "bendRadiusEdit";
            bendRadiusEdit.Location = new Point(88, 176);
            bendRadiusEdit.Size = new Point(152, 20);
            bendRadiusEdit.TabIndex = 11;

            reverseBendCheckBox.ControlID = "reverseBendCheckBox";
            reverseBendCheckBox.Location = new Point(88, 201);
            reverseBendCheckBox.Size = new Point(152, 16);
            reverseBendCheckBox.TabIndex = 13;
            reverseBendCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onReverseBendCheckBox_Changed"));

            bendReliefGroupBox.ControlID = "bendReliefGroupBox";
            bendReliefGroupBox.Location = new Point(4, 4);
            bendReliefGroupBox.Size = new Point(276, 120);
            bendReliefGroupBox.TabIndex = 0;
            bendReliefGroupBox.TabStop = false;

            bendAllowanceGroupBox.ControlID = "bendAllowanceGroupBox";
            bendAllowanceGroupBox.Location = new Point(4, 132);
            bendAllowanceGroupBox.Size = new Point(276, 76);
            bendAllowanceGroupBox.TabIndex = 1;
            bendAllowanceGroupBox.TabStop = false;

            typeLabel.ControlID = "typeLabel";
            typeLabel.Location = new Point(12, 24);
            typeLabel.Size = new Point(64, 20);
            typeLabel.TabIndex = 0;
            typeLabel.TabStop = false;

            typeComboBox.ControlID = "typeComboBox";
            typeComboBox.Location = new Point(76, 20);
            typeComboBox.Size = new Point(168, 21);
            typeComboBox.TabIndex = 1;
            // The drop-down list style limits the combo to its three listed items, so the selected
            // index maps to one of the listed relief types.
            typeComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            typeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onBendReliefType_IndexChanged"));

            widthLabel.ControlID = "widthLabel";
            widthLabel.Location = new Point(12, 48);
            widthLabel.Size = new Point(64, 20);
            widthLabel.TabIndex = 3;
            widthLabel.TabStop = false;

            widthEdit.ControlID = "widthEdit";
            widthEdit.Location = new Point(76, 48);
            widthEdit.Size = new Point(168, 20);
            widthEdit.TabIndex = 4;

            depthLabel.ControlID = "depthLabel";
            depthLabel.Location = new Point(12, 72);
            depthLabel.Size = new Point(64, 20);
            depthLabel.TabIndex = 6;
            depthLabel.TabStop = false;

            depthEdit.ControlID = "depthEdit";
            depthEdit.Location = new Point(76, 72);
            depthEdit.Size = new Point(168, 20);
            depthEdit.TabIndex = 7;

            trimSideBendsCheckBox.ControlID = "trimSideBendsCheckBox";
            trimSideBendsCheckBox.Location = new Point(184, 38);
            trimSideBendsCheckBox.Size = new Point(152, 16);
            trimSideBendsCheckBox.TabIndex = 9;
            trimSideBendsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onTrimSideBendsCheckBox_Changed"));

            kFactorRadioButton.ControlID = "kFactorRadioButton";
            kFactorRadioButton.Location = new Point(8, 24);
            kFactorRadioButton.Size = new Point(128, 16);
            kFactorRadioButton.TabIndex = 0;
            kFactorRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onKFactorRadioButton_Click"));

            unfoldLengthRadioButton.ControlID = "unfoldLengthRadioButton";
            unfoldLengthRadioButton.Location = new Point(8, 48);
            unfoldLengthRadioButton.Size = new Point(128, 16);
            unfoldLengthRadioButton.TabIndex = 3;
            unfoldLengthRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUnfoldLengthRadioButton_Click"));

            kFactorEdit.ControlID = "kFactorEdit";
            kFactorEdit.Location = new Point(136, 20);
            kFactorEdit.Size = new Point(108, 20);
            kFactorEdit.TabIndex = 1;
            // Spinner steps are 0.1 for the k-factor and 0.01 for the unfold length.
            kFactorEdit.setSpinnerIncrement(0.1);

            unfoldLengthEdit.ControlID = "unfoldLengthEdit";
            unfoldLengthEdit.Location = new Point(136, 44);
            unfoldLengthEdit.Size = new Point(132, 20);
            unfoldLengthEdit.TabIndex = 4;
            unfoldLengthEdit.setSpinnerIncrement(0.01);

            typeGlobalButton.ControlID = "typeGlobalButton";
            typeGlobalButton.Location = new Point(245, 20);
            typeGlobalButton.Size = new Point(24, 21);
            typeGlobalButton.TabIndex = 2;
            typeGlobalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTypeGlobalButton_Click"));

            widthGlobalButton.ControlID = "widthGlobalButton";
            widthGlobalButton.Location = new Point(245, 48);
            widthGlobalButton.Size = new Point(24, 20);
            widthGlobalButton.TabIndex = 5;
            widthGlobalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onWidthGlobalButton_Click"));

            depthGlobalButton.ControlID = "depthGlobalButton";
            depthGlobalButton.Location = new Point(245, 72);
            depthGlobalButton.Size = new Point(24, 20);
            depthGlobalButton.TabIndex = 8;
            depthGlobalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDepthGlobalButton_Click"));

            bendRadiusGlobalButton.ControlID = "bendRadiusGlobalButton";
            bendRadiusGlobalButton.Location = new Point(241, 176);
            bendRadiusGlobalButton.Size = new Point(24, 20);
            bendRadiusGlobalButton.TabIndex = 12;
            bendRadiusGlobalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBendRadiusGlobalButton_Click"));

            bendAllowanceGlobalButton.ControlID = "bendAllowanceGlobalButton";
            bendAllowanceGlobalButton.Location = new Point(245, 20);
            bendAllowanceGlobalButton.Size = new Point(24, 20);
            bendAllowanceGlobalButton.TabIndex = 2;
            bendAllowanceGlobalButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBendAllowanceGlobalButton_Click"));

            // Parent tree: the page holds the name controls and the tab control, the tab control
            // holds both tab pages, and each tab page and group box receives the controls listed
            // for it below.
            this.setNewControls(new Control[] {
                nameEdit,
                nameLabel,
                tabControl
            });

            tabControl.setNewControls(new Control[] {
                mainTabPage,
                advancedTabPage
            });

            mainTabPage.setNewControls(new Control[] {
                bendRadiusGlobalButton,
                reverseBendCheckBox,
                bendRadiusEdit,
                bendRadiusLabel,
                legLengthGroupBox,
                bendAngleEdit,
                bendAngleLabel,
                alignAdjacentButton,
                alignOutsideButton,
                alignInsideButton,
                alignmentLabel,
                edgeList,
                edgeLabel,
                trimSideBendsCheckBox
            });

            advancedTabPage.setNewControls(new Control[] {
                bendAllowanceGroupBox,
                bendReliefGroupBox
            });

            legLengthGroupBox.setNewControls(new Control[] {
                legLengthEdit,
                legLengthLabel,
                legLengthInsideButton,
                legLengthOutsideButton,
                legLengthFlatStockButton,
                bendOnlyCheckBox,
                matchTaperCheckBox
            });

            bendReliefGroupBox.setNewControls(new Control[] {
                depthGlobalButton,
                widthGlobalButton,
                typeGlobalButton,
                depthEdit,
                depthLabel,
                widthEdit,
                widthLabel,
                typeComboBox,
                typeLabel
            });

            bendAllowanceGroupBox.setNewControls(new Control[] {
                bendAllowanceGlobalButton,
                unfoldLengthEdit,
                kFactorEdit,
                unfoldLengthRadioButton,
                kFactorRadioButton
            });
        }

        #endregion "Methods"

        /// <summary>
        /// Page helper that keeps the dialog in step with the mediator and commits on OK. As a
        /// nested class, it reaches the page's private mediator and populate directly.
        /// </summary>
        public class Helper : PageHelper
        {
            private FlangePage page;

            public Helper(FlangePage page, UserControl control, Mediator mediator)
                : base(control, mediator)
            {
                this.page = page;
            }

            public override void updatePageHelper(Object argument)
            {
                // If the mediator is no longer active, cancels the dialog and returns without
                // populating. Otherwise refills every control and rechecks whether OK can be
                // enabled.
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());

                    return;
                }

                page.populate();

                checkDialogOk();
            }

            public override bool processOk(StandardDialog dialog)
            {
                // Commits the mediator's changes first and resets it second; the false result is
                // returned to the PageHelper base.
                page.mediator.commitChanges();

                page.mediator.postCommitReset();

                return false;
            }
        }

        /// <summary>
        /// Binds legLengthEdit to the mediator's leg length parameter: getParameter supplies the
        /// parameter the edit works on, and setParameterValue writes an entered value back. The
        /// decorators below follow the same pattern for their own parameters.
        /// </summary>
        public class LegLengthEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public LegLengthEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getLegLength();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setLegLength(value);
            }
        }
        /// <summary>
        /// Same pattern, bound to the mediator's bend angle parameter; populate later reads this
        /// edit to gate inside and outside alignment.
        /// </summary>
        public class BendAngleEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public BendAngleEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getBendAngle();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setBendAngle(value);
            }
        }
        /// <summary>
        /// Same pattern for the bend radius, the parameter that bendRadiusGlobalButton relinks by
        /// name.
        /// </summary>
        public class BendRadiusEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public BendRadiusEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getBendRadius();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setBendRadius(value);
            }
        }
        /// <summary>
        /// Same pattern for the bend relief width, which widthGlobalButton relinks by name.
        /// </summary>
        public class WidthEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public WidthEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getBendReliefWidth();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setBendReliefWidth(value);
            }
        }
        /// <summary>
        /// Same pattern for the bend relief depth, which depthGlobalButton relinks by name.
        /// </summary>
        public class DepthEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public DepthEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getBendReliefDepth();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setBendReliefDepth(value);
            }
        }
        /// <summary>
        /// k-factor decorator. Besides the usual binding, its button click also triggers the
        /// mediator's unfold length update.
        /// </summary>
        public class KFactorEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public KFactorEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getKFactor();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setKFactor(value);
            }

            public override void onButtonClick(Event @event)
            {
                // Base handling runs first, and only then is the unfold length parameter updated.
                base.onButtonClick(@event);
                page.mediator.updateUnfoldLenghtParameter();
            }
        }
        /// <summary>
        /// Mirror of the k-factor decorator: its button click also triggers the mediator's k-factor
        /// update.
        /// </summary>
        public class UnfoldLengthEquationDecorator : EquationDecorator
        {
            private FlangePage page;

            public UnfoldLengthEquationDecorator(FlangePage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
                : base(owner, edit)
            {
                this.page = page;
            }

            public override IParameter getParameter()
            {
                return page.mediator.getUnfoldLength();
            }

            public override void setParameterValue(Object value)
            {
                page.mediator.setUnfoldLength(value);
            }

            public override void onButtonClick(Event @event)
            {
                // Base handling runs first, and only then is the k-factor parameter updated.
                base.onButtonClick(@event);
                page.mediator.updateKFactorParameter();
            }
        }


        #region "PartialClassTypes"
        /// <summary>
        /// Leg length distance edit that marks input invalid only while creating. When an existing
        /// flange is edited, setInvalid does nothing, which matches the leg length edit being
        /// disabled in that case.
        /// </summary>
        public class LegLengthDistanceEdit : com.renvonix.engineering.ui.DistanceEdit
        {
            /// <summary>
            /// Hidden from editor browsing. Holds the page whose isCreating flag gates setInvalid,
            /// and it is set by the constructor before the page assigns any context.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            private FlangePage page;

            public override void setInvalid(System.String errorMessage)
            {
                if (this.page.isCreating)
                {
                    base.setInvalid(errorMessage);
                }
            }

            public LegLengthDistanceEdit(FlangePage page)
            {
                this.page = page;
            }
        }

        #endregion "PartialClassTypes"
    }
}
