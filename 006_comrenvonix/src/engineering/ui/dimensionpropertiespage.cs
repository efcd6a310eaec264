/*
 * Builds and runs the Drawing Editor's dimension properties dialog page, whose tabs cover lines
 * and arrows, units and tolerance, text, and dual units. The static show method constructs the
 * page from the context's dimension and unit options mediators, wraps it in a CollaborationDialog,
 * and commits through the mediator only when the dialog returns 1. The constructor reads settings
 * from the mediator and owner, then runs a fixed chain of init steps before populating and mapping
 * the controls. dispose detaches handlers and the unit-options observer and cancels the mediator.
 * childGotFocus uses controlMappings and lastFocussedControl to bold the label of the focused
 * tolerance field.
 */
namespace com.renvonix.engineering.ui
{
  using System;
  using com.ms.win32;
  using com.ms.wfc.ui;
  using com.ms.wfc.app;
  using com.ms.wfc.core;
  using com.ms.wfc.data;
  using com.renvonix.ui;
  using com.renvonix.utils;
  using java.util;

  using com.renvonix.engineering.client;
  using com.renvonix.engineering.app;
  using com.renvonix.addon;
  /// <summary> A UI page for the Drawing Editor's dimension properties
  /// dialog.
  /// </summary>  
  public partial class DimensionPropertiesPage : SymbolInsertionPage
  {
    //images for panels
    Bitmap ARROW_POSITION_LARGE_IMAGE;

    /// <summary>
    /// The three arrow-position images are created here as blank 45x45 bitmaps, while the large
    /// source image is loaded in the constructor.
    /// </summary>
    Bitmap ARROW_POSITION_OUTSIDE = new Bitmap(45,45);

    Bitmap ARROW_POSITION_INSIDE = new Bitmap(45,45);

    Bitmap ARROW_POSITION_SMART = new Bitmap(45,45);

    Bitmap DUAL_POSITION_LARGE_IMAGE;

    /// <summary>
    /// The dual-placement images share one 90x30 size.
    /// </summary>
    Bitmap DUAL_POSITION_RIGHT = new Bitmap(90,30);

    Bitmap DUAL_POSITION_BELOW  = new Bitmap(90,30);

    Bitmap DUAL_POSITION_ABOVE  = new Bitmap(90,30);

    Bitmap SPACING_CONTROL_LARGE_IMAGE;

    /// <summary>
    /// The two spacing-control images are 186x162 each.
    /// </summary>
    Bitmap SPACING_CONTROL_ENABLE = new Bitmap(186,162);

    Bitmap SPACING_CONTROL_DISABLE =  new Bitmap(186,162);

    /// <summary>
    /// Vertical offset of 25 for the dimension style header; the constructor sets it to 0 when the
    /// mediator reports dimension styles disabled.
    /// </summary>
    private int headerOffset = 25;

    private IEngineeringWorkspaceEditor editor;

    private PageHelper helper;

    /// <summary>
    /// isLinear, isAngular and globalUnit are readonly, so the constructor is the only place that
    /// can assign them.
    /// </summary>
    private readonly bool isLinear;

    private readonly bool isAngular;

    private DimensionPropertiesMediator mediator;

    private UnitOptionsMediator unitOptionsMediator;

    private Observer unitOptionsMediatorObserver;

    /// <summary>
    /// Starts false and is not set anywhere in this part of the class.
    /// </summary>
    private bool wasLimitAnnotation;

    /// <summary>
    /// show reads this flag before deciding whether to freeze the text alignment.
    /// </summary>
    private bool frozenAnnotationPlacement = false;

    /// <summary>
    /// Assigned by show after the page is built and cleared by dispose, so it is null while the
    /// constructor runs.
    /// </summary>
    private StandardDialog dialog;

    private readonly int globalUnit;

    //The class responsible for creating the "RichEdit" RTF -> Metafile
    private RtfToMetafile rtfHelper = new RtfToMetafile();

    private bool insideChange = false;

    /// <summary>
    /// Filled by mapControls at the end of the constructor; childGotFocus looks up the focused
    /// child here and compares the result with lastFocussedControl.
    /// </summary>
    private Hashtable controlMappings = new Hashtable();

    /// <summary>
    /// Holds the tolerance label that childGotFocus made bold, or null when no label is bold.
    /// </summary>
    private Control lastFocussedControl = null;

    static readonly Color DIFFERENT_PROP_BACK_COLOR;

    /** Required designer variable.
    */
    private Container components = new Container();
    /// <summary>
    /// Each control below is created in its field initializer, so every one exists before the
    /// constructor body runs initEdits and initForm.
    /// </summary>
    private ColorizedFlatCheckBox useDimStyleCheckBox = new ColorizedFlatCheckBox();
    private FlatLabel dimStyleLabel = new FlatLabel();
    private FlatComboBox dimStyleComboBox = new FlatComboBox();
    private FlatButton createDimStyleButton = new FlatButton();
    private FlatTabControl dimensionProperties = new FlatTabControl();
    private StandardTabPage linesAndArrowsTabPage = new StandardTabPage();
    private FlatGroupBox dimArrowHeadGroupBox = new FlatGroupBox();
    private FlatLabel dimArrowTypeLabel = new FlatLabel();
    /// <summary>
    /// The two arrow combo boxes differ only in the constant passed to ArrowComboBox, which sets
    /// the first one to LEFT_ARROW and the second to RIGHT_ARROW.
    /// </summary>
    private ArrowComboBox firstArrowTypeFigureComboBox = new ArrowComboBox(ArrowComboBox.LEFT_ARROW);
    private ArrowComboBox secondArrowTypeFigureComboBox = new ArrowComboBox(ArrowComboBox.RIGHT_ARROW);
    private FlatLabel arrowWidthLabel = new FlatLabel();
    private DistanceEdit arrowWidthEdit = new DistanceEdit();
    private FlatLabel arrowLengthLabel = new FlatLabel();
    private DistanceEdit arrowLengthEdit = new DistanceEdit();
    private FlatButton defaultArrowInfoButton = new FlatButton();
    private FlatLabel arrowPositionLabel = new FlatLabel();
    private FlatComboBox arrowPositionCombo = new FlatComboBox();
    private FlatPictureBox arrowPositionToExtensionLinesPictureBox = new FlatPictureBox();
    private FlatGroupBox circularDimensionOptionsGroupBox = new FlatGroupBox();
    private FlatComboBox circularDimensionCombo = new FlatComboBox();
    private FlatGroupBox dimSpacingControlGroupBox = new FlatGroupBox();
    private DistanceEdit textGapEdit = new DistanceEdit();
    private DistanceEdit extensionOvershootEdit = new DistanceEdit();
    private DistanceEdit dimLineOvershootEdit = new DistanceEdit();
    private DistanceEdit extensionGapEdit = new DistanceEdit();
    private DistanceEdit shoulderLengthEdit = new DistanceEdit();
    private FlatButton defaultDimSpacingControlButton = new FlatButton();
    private FlatPictureBox spacingControlPictureBox = new FlatPictureBox();
    private FlatGroupBox dimLinesSuppressionGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox suppressDimLine1CheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox suppressDimLine2CheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox suppressExtLine1CheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox suppressExtLine2CheckBox = new ColorizedFlatCheckBox();
    private StandardTabPage unitsAndToleranceTabPage = new StandardTabPage();
    private FlatGroupBox primaryUnitsGroupBox = new FlatGroupBox();
    private FlatPanel primaryUnitsLengthGroupPanel = new FlatPanel();
    private FlatGroupBox primaryUnitsLengthGroupBox = new FlatGroupBox();
    private FlatLabel primaryUnitsLabel = new FlatLabel();
    private FlatComboBox primaryUnitsComboBox = new FlatComboBox();
    private FlatLabel primaryUnitsFormatLabel = new FlatLabel();
    private FlatComboBox primaryUnitsFormatComboBox = new FlatComboBox();
    private FlatLabel primaryUnitsDenominatorLabel = new FlatLabel();
    private FlatComboBox primaryUnitsDenominatorComboBox = new FlatComboBox();
    private FlatLabel primaryUnitsDistancePrecisionLabel = new FlatLabel();
    private FlatComboBox primaryUnitsDistancePrecisionComboBox = new FlatComboBox();
    private FlatPanel primaryUnitsAngleGroupPanel = new FlatPanel();
    private FlatGroupBox primaryUnitsAngleGroupBox = new FlatGroupBox();
    private FlatLabel primaryUnitsAngleLabel = new FlatLabel();
    private FlatComboBox primaryUnitsAngleComboBox = new FlatComboBox();
    private FlatLabel primaryUnitsAnglePrecisionLabel = new FlatLabel();
    private FlatComboBox primaryUnitsAnglePrecisionComboBox = new FlatComboBox();
    private FlatPanel primaryUnitsZeroSuppressionGroupPanel = new FlatPanel();
    private FlatGroupBox primaryUnitsZeroSuppressionGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox suppressPrimaryDimLeadingZerosCheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox suppressPrimaryDimTrailingZerosCheckBox = new ColorizedFlatCheckBox();
    private FlatPanel primaryUnitsDisplayGroupPanel = new FlatPanel();
    private FlatGroupBox primaryUnitsDisplayGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox showPrimaryDimUnitsCheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox showAsReferenceDimCheckBox = new ColorizedFlatCheckBox();
    private FlatGroupBox toleranceFormatGroupBox = new FlatGroupBox();
    private FlatLabel toleranceMethodsLabel = new FlatLabel();
    private FlatComboBox toleranceMethodsComboBox = new FlatComboBox();
    private FlatPanel toleranceLengthGroupPanel = new FlatPanel();
    private FlatGroupBox toleranceLengthGroupBox = new FlatGroupBox();
    private FlatLabel toleranceSymmetricValueLabel = new FlatLabel();
    private FlatLabel toleranceUpperValueLabel = new FlatLabel();
    /// <summary>
    /// In childGotFocus, focus on this edit bolds either the symmetric label or the upper-value
    /// label, depending on the tolerance method.
    /// </summary>
    private DistanceEdit toleranceUpperValueEdit = new DistanceEdit();
    private FlatLabel toleranceLowerValueLabel = new FlatLabel();
    private DistanceEdit toleranceLowerValueEdit = new DistanceEdit();
    private FlatPanel toleranceAngleGroupPanel = new FlatPanel();
    private FlatGroupBox toleranceAngleGroupBox = new FlatGroupBox();
    private FlatLabel toleranceAngleSymmetricValueLabel = new FlatLabel();
    private FlatLabel toleranceAngleUpperValueLabel = new FlatLabel();
    /// <summary>
    /// This is the angle counterpart of toleranceUpperValueEdit and gets the same bold-label
    /// handling in childGotFocus.
    /// </summary>
    private AngleEdit toleranceUpperValueAngleEdit = new AngleEdit();
    private FlatLabel toleranceAngleLowerValueLabel = new FlatLabel();
    private AngleEdit toleranceLowerValueAngleEdit = new AngleEdit();
    private FontDisplayButton toleranceDimTextFontButton = new FontDisplayButton();
    private StandardTabPage textTabPage = new StandardTabPage();
    private FlatGroupBox textAlignmentGroupBox = new FlatGroupBox();
    private FlatLabel dimTextFontLabel = new FlatLabel();
    private FontDisplayButton dimTextFontButton = new FontDisplayButton();
    private FlatLabel dimTextPlacementLabel = new FlatLabel();
    private FlatComboBox dimTextPlacementComboBox = new FlatComboBox();
    private FlatGroupBox symbolsGroupBox = new FlatGroupBox();
    private FlatLabel diameterSymbolLabel = new FlatLabel();
    private FlatEdit diameterSymbolEdit = new FlatEdit();
    private FlatButton diameterSymbolDefaultButton = new FlatButton();
    private FlatLabel radiusSymbolLabel = new FlatLabel();
    private FlatEdit radiusSymbolEdit = new FlatEdit();
    private FlatLabel thruSymbolLabel = new FlatLabel();
    private FlatEdit thruSymbolEdit = new FlatEdit();
    private FlatLabel minSymbolLabel = new FlatLabel();
    private FlatEdit minSymbolEdit = new FlatEdit();
    private FlatLabel maxSymbolLabel = new FlatLabel();
    private FlatEdit maxSymbolEdit = new FlatEdit();
    private FlatGroupBox primaryDimTextGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox overridePrimaryDimValueCheckBox = new ColorizedFlatCheckBox();
    private FlatLabel primaryDimUpperTextLabel = new FlatLabel();
    private FlatRichEdit primaryDimUpperTextRichEdit = new FlatRichEdit();
    private FlatLabel primaryDimTextPrefixLabel = new FlatLabel();
    private FlatRichEdit primaryDimPrefixRichEdit = new FlatRichEdit();
    private FlatLabel primaryDimTextValueLabel = new FlatLabel();
    private FlatEdit primaryDimOverrideTextEdit = new FlatEdit();
    private FlatLabel primaryDimTextSuffixLabel = new FlatLabel();
    private FlatRichEdit primaryDimSuffixRichEdit = new FlatRichEdit();
    private FlatLabel primaryDimLowerTextLabel = new FlatLabel();
    private FlatRichEdit primaryDimLowerTextRichEdit = new FlatRichEdit();
    private StandardTabPage dualUnitsTabPage = new StandardTabPage();
    private ColorizedFlatCheckBox showDualDimensionsCheckBox = new ColorizedFlatCheckBox();
    private FlatGroupBox dualUnitsGroupBox = new FlatGroupBox();
    private FlatPanel dualUnitsLengthGroupPanel = new FlatPanel();
    private FlatGroupBox dualUnitsLengthGroupBox = new FlatGroupBox();
    private FlatLabel dualUnitsLabel = new FlatLabel();
    private FlatComboBox dualUnitsComboBox = new FlatComboBox();
    private FlatLabel dualUnitsFormatLabel = new FlatLabel();
    private FlatComboBox dualUnitsFormatComboBox = new FlatComboBox();
    private FlatLabel dualUnitsDistancePrecisionLabel = new FlatLabel();
    private FlatComboBox dualUnitsDistancePrecisionComboBox = new FlatComboBox();
    private FlatLabel dualUnitsDenominatorLabel = new FlatLabel();
    private FlatComboBox dualUnitsDenominatorComboBox = new FlatComboBox();
    private FlatPanel dualUnitsAngleGroupPanel = new FlatPanel();
    private FlatGroupBox dualUnitsAngleGroupBox = new FlatGroupBox();
    private FlatLabel dualUnitsAngleLabel = new FlatLabel();
    private FlatComboBox dualUnitsAngleComboBox = new FlatComboBox();
    private FlatLabel dualUnitsAnglePrecisionLabel = new FlatLabel();
    private FlatComboBox dualUnitsAnglePrecisionComboBox = new FlatComboBox();
    private FlatPanel dualUnitsZeroSuppressionGroupPanel = new FlatPanel();
    private FlatGroupBox dualUnitsZeroSuppressionGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox suppressDualDimLeadingZerosCheckBox = new ColorizedFlatCheckBox();
    private ColorizedFlatCheckBox suppressDualDimTrailingZerosCheckBox = new ColorizedFlatCheckBox();
    private FlatGroupBox dualDimensionsPlacementGroupBox = new FlatGroupBox();
    private FlatComboBox dualDimensionPlacementComboBox = new FlatComboBox();
    private FlatPictureBox dualDimensionPlacementPictureBox = new FlatPictureBox();
    private FlatGroupBox dualDimTextGroupBox = new FlatGroupBox();
    private ColorizedFlatCheckBox overrideDualDimValueCheckBox = new ColorizedFlatCheckBox();
    private FlatLabel dualDimUpperTextLabel = new FlatLabel();
    private FlatRichEdit dualDimUpperTextRichEdit = new FlatRichEdit();
    private FlatLabel dualDimPrefixLabel = new FlatLabel();
    private FlatRichEdit dualDimPrefixRichEdit = new FlatRichEdit();
    private FlatEdit dualDimOverrideTextEdit = new FlatEdit();
    private FlatLabel dualDimValueLabel = new FlatLabel();
    private FlatLabel dualDimSuffixLabel = new FlatLabel();
    private FlatRichEdit dualDimSuffixRichEdit = new FlatRichEdit();
    private FlatLabel dualDimLowerTextLabel = new FlatLabel();
    private FlatRichEdit dualDimLowerTextRichEdit = new FlatRichEdit();

    //for UI Theme Control
    static private readonly Color NON_DIM_STYLE_CONTROL_COLOR;

    #region Layout Related Methods
    //Layout Control
    const int LAYOUT_WITH_DIMENSION_STYLES = 0;
    /// <summary>
    /// The constructor passes 0 to setLayout when the mediator has dimension styles enabled and 1
    /// when it does not. This is the same test that set headerOffset to 0.
    /// </summary>
    const int LAYOUT_WITHOUT_DIMENSION_STYLES = 1;

    /// <summary>
    /// The constructor is private, so pages are created only through show.
    /// </summary>
    private DimensionPropertiesPage(EngineeringBrowser owner, DimensionPropertiesMediator mediator,
                                    UnitOptionsMediator unitOptionsMediator)
    {
      // The three large images are loaded first, before any init method runs.
      ARROW_POSITION_LARGE_IMAGE = getTransparentBitmap("DIM_ARROW_POSITION");
      DUAL_POSITION_LARGE_IMAGE = getTransparentBitmap("DUAL_DIM_PLACEMENT");
      SPACING_CONTROL_LARGE_IMAGE = getTransparentBitmap("DIM_SPACING_CONTROL");

      setLocalizationMode(2);

      this.mediator = mediator;
      this.unitOptionsMediator = unitOptionsMediator;
      //if the Dimension Styles are disabled, then show a simpler layout without the Dimension Style panel
      if (!(mediator.areDimensionStylesEnabled()))
        headerOffset = 0;
      isLinear = mediator.getIsLinear();
      isAngular = mediator.getIsAngular();
      // Reads the distance factory's current units once. Later changes to the owner's units do not
      // update this readonly value.
      globalUnit = owner.getEngineeringContext().getDistanceFactory().getCurrentUnits();

      // The steps run in a fixed order. Edits and the form come first, then the layout choice,
      // rich edit fonts, the optional color scheme, and dialog fields. After that come mediator
      // wiring, populating values, mapping controls for childGotFocus, and the help ID.
      initEdits();

      initForm();


      //set the layout control-variable
      setLayout((mediator.areDimensionStylesEnabled() ? LAYOUT_WITH_DIMENSION_STYLES
      : LAYOUT_WITHOUT_DIMENSION_STYLES));

      initRichEditFontSetting();

      //kludge for standalone applications
      if (owner.allowTextColor())
      {
        // The color scheme is applied only when the owner allows text color. Otherwise this step
        // is skipped.
        initUIScheme(owner.getColorScheme());
      }

      initDialogFields();

      initMediator();

      populateDialog();

      mapControls();

      setHelpID("Dimension_Properties");
    }

    /// <summary> called to launch the DimensionPropertiesPage dialog</summary>
    /// <param name="browser">the caller for the dialog
    /// </param>
    public static void show(StandardBrowser browser, EngineeringContext engineeringContext)
    {
      // Casts browser to EngineeringBrowser, so passing any other StandardBrowser throws an
      // InvalidCastException.
      DimensionPropertiesPage page = new DimensionPropertiesPage((EngineeringBrowser)browser,
                                                                 engineeringContext.getDimensionPropertiesMediator(),
                                                                 engineeringContext.getUnitOptionsMediator());

      // Text alignment is frozen with argument 0 only when both conditions hold: the page has not
      // already frozen annotation placement, and the browser allows horizontal text dimensions
      // only.
      if (!(page.frozenAnnotationPlacement) && ((EngineeringBrowser)browser).allowHorizontalTextDimensionsOnly())
        page.freezeDimensionTextAlignment(0);

      StandardDialog dialog = new DimensionPropertiesPage.CollaborationDialog(browser,page,browser);
      // The dialog is stored on the page before showDialog, so page code running during display
      // can reach it through this field.
      page.dialog = dialog;
      // A result of 1 commits the edits through doApplyAction. Any other result skips the commit,
      // and the dialog is disposed either way.
      if (dialog.showDialog() == 1)
      {
        page.doApplyAction();
      }
      dialog.dispose();
    }

    /// <summary>Uitimately called to cleanup after the dialog display action has completed</summary>
    public override void dispose()
    {
      // Text-changed handlers are removed first, before base.dispose and components.dispose tear
      // down the controls they listen to.
      removeTextChangedHandlers();

      base.dispose();
      components.dispose();

      // Detaches the observer that was registered on the unit options mediator, so that mediator
      // no longer calls back into this page.
      unitOptionsMediator.deleteObserver(unitOptionsMediatorObserver);

      editor = null;

      // cancel runs on every dispose, including after doApplyAction has already committed. The
      // field is then set to null, so calling doApplyAction afterwards throws a
      // NullReferenceException.
      mediator.cancel();
      mediator = null;

      dialog = null;

    }
    #endregion Layout Related Methods

    #region Client Interface
    /// <summary> This is a method that gathers the data from the UI Components and applies it
    /// to the current annotation being edited.  This is method is typically called by the
    /// container of the page and should be considered executed when a User confirms a dialog
    /// action (i.e., the user has clicked the OK button in a dialog).</summary>
    public virtual void doApplyAction()
    {
      // Applies the edits by delegating to mediator.commit; this method reads no controls itself.
      mediator.commit();
    }

    //this is a tweek just for the tolerances to display valid bold labels to the user
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override void childGotFocus(Control child)
    {
      // Finds the control that controlMappings pairs with the child; the lookup yields null for a
      // child not in the table.
      Control originalControl = (Control)controlMappings.get(child);

      //undo any bold state
      if (lastFocussedControl != null && lastFocussedControl != originalControl)
      {
        // A previously bolded label is set back to NORMAL_FONT unless it is the control mapped to
        // the new child.
        lastFocussedControl.setFont(NORMAL_FONT);
      }

      //new bold state
      if ((child == toleranceUpperValueEdit) && (toleranceMethodsComboBox.getSelectedIndex() == 4))
      {
        toleranceSymmetricValueLabel.setFont(BOLD_FONT);
        lastFocussedControl = toleranceSymmetricValueLabel;
      }
      else if ((child == toleranceUpperValueEdit) && (toleranceMethodsComboBox.getSelectedIndex() != 4))
      {
        toleranceUpperValueLabel.setFont(BOLD_FONT);
        lastFocussedControl = toleranceUpperValueLabel;
      }
      else if ((child == toleranceUpperValueAngleEdit) && (toleranceMethodsComboBox.getSelectedIndex() == 4))
      {
        toleranceAngleSymmetricValueLabel.setFont(BOLD_FONT);
        lastFocussedControl = toleranceAngleSymmetricValueLabel;
      }
      else if ((child == toleranceUpperValueAngleEdit) && (toleranceMethodsComboBox.getSelectedIndex() != 4))
      {
        toleranceAngleUpperValueLabel.setFont(BOLD_FONT);
        lastFocussedControl = toleranceAngleUpperValueLabel;
      }
      else
      {
        // Any other child clears lastFocussedControl. No label is tracked afterwards, until focus
        // returns to one of the two upper-value edits.
        lastFocussedControl = null;
      }
    }
    #endregion Client Interface

    /*helper method*/
    private void addEntryToComboBox(FlatComboBox comboBox, String name, int value, int selectionValue)
    {
      // Each entry wraps its value in a java.lang.Integer inside a ComboBoxHelper together with
      // its display name.
      comboBox.addItem(new ComboBoxHelper(name, new java.lang.Integer(value)));
      // The new item is selected when its value equals selectionValue. For example, adding values
      // 0, 1 and 2 with selectionValue 1 selects index 1, because the item count is 2 right after
      // the second add. If several entries match, the last one wins; if none match, the selection
      // is left unchanged.
      if (value == selectionValue)
      {
        comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
      }
    }
  } //end DimensionPropertiesPage
}
