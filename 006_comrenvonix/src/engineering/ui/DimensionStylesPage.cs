/*
 * Implements a dimension styles property page whose controls edit the settings held by a mediator
 * that comes from the owning browser's engineering context. The constructor records the owner and
 * the current distance units, then runs the form and edit setup, obtains and initializes the
 * mediator, builds a page helper around it, fills the dialog and maps controls, in that order.
 * When the page is shown, the helper is passed to a shared dialog routine and refreshed. A focus
 * handler bolds the label that goes with the focused tolerance edit. A tolerance routine switches
 * labels and edits on or off for the selected tolerance method. Combo box helpers store integer
 * codes with each display name.
 */
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using java.lang;
using java.util;

using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.utils;



namespace com.renvonix.engineering.ui
{
    public partial class DimensionStylesPage : StandardPage
    {
        #region constants
        // Constants
        const string ARROW_POSITION_BITMAP_NAME = "DIM_ARROW_POSITION";
        /// <summary>
        /// Each page instance loads its own large image through getTransparentBitmap, because this
        /// is an instance field initializer. The three 45 by 45 bitmaps below start out as blank
        /// images of a fixed size.
        /// </summary>
        private   Bitmap ARROW_POSITION_LARGE_IMAGE = getTransparentBitmap(ARROW_POSITION_BITMAP_NAME);
        private   Bitmap ARROW_POSITION_OUTSIDE     = new Bitmap(45, 45);
        private   Bitmap ARROW_POSITION_INSIDE      = new Bitmap(45, 45);
        private   Bitmap ARROW_POSITION_SMART       = new Bitmap(45, 45);

        /// <summary>
        /// The same pattern applies to the dual placement images: one transparent localized image,
        /// plus three blank 90 by 30 bitmaps.
        /// </summary>
        const string DUAL_DIM_PLACEMENT_BITMAP = "DUAL_DIM_PLACEMENT";
        private   Bitmap DUAL_POSITION_LARGE_IMAGE = getTransparentBitmap(DUAL_DIM_PLACEMENT_BITMAP);
        private   Bitmap DUAL_POSITION_RIGHT       = new Bitmap(90, 30);
        private   Bitmap DUAL_POSITION_BELOW       = new Bitmap(90, 30);
        private   Bitmap DUAL_POSITION_ABOVE       = new Bitmap(90, 30);
        
        /// <summary>
        /// The same pattern applies to the spacing images: one transparent localized image, plus
        /// two blank 186 by 162 bitmaps.
        /// </summary>
        const string SPACING_CONTROL_BITMAP_NAME = "DIM_SPACING_CONTROL";
        private   Bitmap SPACING_CONTROL_LARGE_IMAGE = getTransparentBitmap(SPACING_CONTROL_BITMAP_NAME);
        private   Bitmap SPACING_CONTROL_ENABLE      = new Bitmap(186, 162);
        private   Bitmap SPACING_CONTROL_DISABLE     = new Bitmap(186, 162);

        private static readonly Color NON_DIM_STYLE_CONTROL_COLOR = Color.LIGHTGRAY;

        public static readonly Font DIM_PROP_PAGE_ITALICS_FONT;
        #endregion

        #region fields
        /// <summary>
        /// Obtained from the engineering context in initMediator rather than created here, so this
        /// page works on the mediator instance that the context holds.
        /// </summary>
        private DimensionStylesMediator   mediator;
        /// <summary>
        /// Created in initMediator and required by showPage, which hands it to the dialog routine
        /// and then refreshes it.
        /// </summary>
        private PageHelper                            helper;
        private EngineeringBrowser               owner;
        private IEngineeringWorkspaceEditor  editor;
        private bool                                        wasLimitAnnotation = false;
        private bool                                        frozenAnnotationPlacement = false;
        private StandardDialog                       dialog;
        /// <summary>
        /// The distance units that were current when the page was built. Because the field is
        /// readonly it is assigned once in the constructor, and evaluateShowDimensionUnitsStatus
        /// compares the mediator's length units against it.
        /// </summary>
        private readonly int                               globalUnit;
        private RtfToMetafile                          rtfHelper = new RtfToMetafile();
        private bool                                        insideChange = false;
        /// <summary>
        /// Keys are child controls and values are the controls whose font childGotFocus manages for
        /// them. A child with no entry maps to null.
        /// </summary>
        private Hashtable                              controlMappings = new Hashtable();
        /// <summary>
        /// Holds the label that childGotFocus last set to BOLD_FONT, so the next focus change can
        /// return it to NORMAL_FONT. It is null when no label is bold.
        /// </summary>
        private Control                                  lastFocussedControl = null;
        #endregion

        #region controls
        private Container components = new Container();
        private FlatLabel dimStyleLabel = new FlatLabel();
        private FlatComboBox dimStyleComboBox = new FlatComboBox();
        private FlatButton deleteDimStyleButton = new FlatButton();
        private FlatButton createDimStyleButton = new FlatButton();
        private FlatTabControl dimensionProperties = new FlatTabControl();
        private StandardTabPage linesAndArrowsTabPage = new StandardTabPage();
        private FlatGroupBox dimArrowHeadGroupBox = new FlatGroupBox();
        private FlatLabel dimArrowTypeLabel = new FlatLabel();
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
        private FlatCheckBox suppressPrimaryDimLeadingZerosCheckBox = new FlatCheckBox();
        private FlatCheckBox suppressPrimaryDimTrailingZerosCheckBox = new FlatCheckBox();
        private FlatPanel primaryUnitsDisplayGroupPanel = new FlatPanel();
        private FlatGroupBox primaryUnitsDisplayGroupBox = new FlatGroupBox();
        private FlatCheckBox showPrimaryDimUnitsCheckBox = new FlatCheckBox();
        private FlatCheckBox showAsReferenceDimCheckBox = new FlatCheckBox();
        private FlatGroupBox toleranceFormatGroupBox = new FlatGroupBox();
        private FlatLabel toleranceMethodsLabel = new FlatLabel();
        private FlatComboBox toleranceMethodsComboBox = new FlatComboBox();
        private FlatPanel toleranceLengthGroupPanel = new FlatPanel();
        private FlatGroupBox toleranceLengthGroupBox = new FlatGroupBox();
        private FlatLabel toleranceSymmetricValueLabel = new FlatLabel();
        private FlatLabel toleranceUpperValueLabel = new FlatLabel();
        private DistanceEdit toleranceUpperValueEdit = new DistanceEdit();
        private FlatLabel toleranceLowerValueLabel = new FlatLabel();
        private DistanceEdit toleranceLowerValueEdit = new DistanceEdit();
        private FlatPanel toleranceAngleGroupPanel = new FlatPanel();
        private FlatGroupBox toleranceAngleGroupBox = new FlatGroupBox();
        private FlatLabel toleranceAngleSymmetricValueLabel = new FlatLabel();
        private FlatLabel toleranceAngleUpperValueLabel = new FlatLabel();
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
        private StandardTabPage dualUnitsTabPage = new StandardTabPage();
        private FlatCheckBox showDualDimensionsCheckBox = new FlatCheckBox();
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
        private FlatCheckBox suppressDualDimLeadingZerosCheckBox = new FlatCheckBox();
        private FlatCheckBox suppressDualDimTrailingZerosCheckBox = new FlatCheckBox();
        private FlatGroupBox dualDimensionsPlacementGroupBox = new FlatGroupBox();
        private FlatComboBox dualDimensionPlacementComboBox = new FlatComboBox();
        private FlatPictureBox dualDimensionPlacementPictureBox = new FlatPictureBox();
        #endregion

        #region construction
        /// <summary>
        /// Order matters in this constructor: owner has to be assigned before globalUnit and
        /// initMediator read its engineering context, and initMediator sets mediator and helper
        /// before initDialogFields, populateDialog and mapControls run.
        /// </summary>
        public DimensionStylesPage(EngineeringBrowser owner)
        {
            setLocalizationMode(2);

            this.owner = owner;
            // The readonly field can only be assigned here, so the unit comparison made later
            // always uses the units that were current at construction, even if the factory's units
            // change afterwards.
            this.globalUnit = owner.getEngineeringContext().getDistanceFactory().getCurrentUnits();
            
            initEdits();
            initForm();

            // The layout call comes after initEdits and initForm, and before the mediator is
            // fetched.
            this.setLayout(0);
            initMediator();
            initDialogFields();
            populateDialog();
            // mapControls runs last, after the dialog has been populated.
            mapControls();

            setHelpID("DimensionStyles");
        }

        #region mandatory overrides
        public override void showPage()
        {
            // helper is non-null at this point only because the constructor already ran
            // initMediator. The page, its owner and its helper are all passed to the shared dialog
            // routine.
            PageHelper.showPageInDialog(owner, this, helper, 3);
            // The helper is refreshed with a null argument right after the page is placed in its
            // dialog.
            helper.updatePageHelper(null);
        }
        #endregion

        #region initialization
        //------------------------------------------------------------------------
        //
        //  initMediator
        //
        //------------------------------------------------------------------------
        private void initMediator()
        {
            mediator = owner.getEngineeringContext().getDimensionStylesMediator();
            // initialize is called on the shared mediator each time a page is constructed, before
            // any of the page's own data is populated.
            mediator.initialize();

            // The page is passed twice, along with the mediator, so that the helper works on this
            // page and on the same mediator the page uses.
            helper = new DimStylesPageHelper(this, this, mediator);
        }
        
        #endregion

        //------------------------------------------------------------------
        //
        //	childGotFocus
        //
        //------------------------------------------------------------------
        override public void childGotFocus(Control child)
        {
            // When the child has no mapping, Hashtable.get returns null, so modControl is null and
            // the check below resets any bold label.
            Control modControl = (Control)controlMappings.get(child);

            // The previously bolded label is reset to the normal font unless it is the control
            // mapped to the newly focused child. In that case it keeps its font.
            if (lastFocussedControl != null && lastFocussedControl != modControl)
            {
                lastFocussedControl.setFont(NORMAL_FONT);
            }
                        
            // The combo's selected index is compared directly with the tolerance type constants.
            // The combo's item order therefore has to line up with those constants for the right
            // label to be bolded. Symmetric mode bolds the symmetric label, and any other mode
            // bolds the upper value label. This branch covers the length edit, and the next two
            // branches cover the angle edit.
            if ((child == toleranceUpperValueEdit) && (toleranceMethodsComboBox.getSelectedIndex() == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC))
            {
                toleranceSymmetricValueLabel.setFont(BOLD_FONT);
                lastFocussedControl = toleranceSymmetricValueLabel;
            }
            else if ((child == toleranceUpperValueEdit) && (toleranceMethodsComboBox.getSelectedIndex() != DimensionConstants.TOLERANCE_TYPE_SYMMETRIC))
            {
                toleranceUpperValueLabel.setFont(BOLD_FONT);
                lastFocussedControl = toleranceUpperValueLabel;
            }
            else if ((child == toleranceUpperValueAngleEdit) && (toleranceMethodsComboBox.getSelectedIndex() == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC))
            {
                toleranceAngleSymmetricValueLabel.setFont(BOLD_FONT);
                lastFocussedControl = toleranceAngleSymmetricValueLabel;
            }
            else if ((child == toleranceUpperValueAngleEdit) && (toleranceMethodsComboBox.getSelectedIndex() != DimensionConstants.TOLERANCE_TYPE_SYMMETRIC))
            {
                toleranceAngleUpperValueLabel.setFont(BOLD_FONT);
                lastFocussedControl = toleranceAngleUpperValueLabel;
            }
            else
            {
                // Focus moved to something other than an upper tolerance edit, so no label is
                // tracked as bold any more.
                lastFocussedControl = null;
            }
            
        }

        #region utility methods
        //------------------------------------------------------------------------
        //
        //	addEntryToComboBox
        //
        //------------------------------------------------------------------------
        private void addEntryToComboBox(FlatComboBox comboBox, string name, int value, int selectionValue)
        {
            // Each item wraps its display name with a boxed integer code, and getEntryFromComboBox
            // later unwraps that code.
            comboBox.addItem(new ComboBoxHelper(name, new Integer(value)));
            // The item just added is selected when its code matches selectionValue. Example:
            // adding codes 0, 1 and 2 with selectionValue 1 selects index 1 when the second item
            // goes in, since getItemCount() - 1 is 1. If several items match, the last one added
            // wins. If none match, the selection is left as it was.
            if (value == selectionValue)
            {
                comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
            }
        }
        //------------------------------------------------------------------------
        //
        //	enableToleranceEditing
        //
        //------------------------------------------------------------------------
        private void enableToleranceEditing(int toleranceMethod)
        {
            //allow all scenarios to be editable to allow for user entering new values BEFORE selecting a new tolerance mode

            toleranceLengthGroupBox.setEnabled(true);
            // Both group boxes are enabled for every method. The mode-specific steps below then
            // enable or disable the individual labels and edits inside them.
            toleranceAngleGroupBox.setEnabled(true);
                        
            // This resets the label visibility for the non-symmetric layout first. The symmetric
            // branch below swaps the visibility back when that method is selected.
            toleranceUpperValueLabel.show();
            toleranceAngleUpperValueLabel.show();
            toleranceSymmetricValueLabel.hide();
            toleranceAngleSymmetricValueLabel.hide(); 
            

            // The font button is enabled only for the symmetric, plus/minus, limit and basic
            // methods, and disabled for any other value.
            if ((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC) ||
                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS)  ||
                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT)      ||
                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC)       )
            {
                toleranceDimTextFontButton.setEnabled(true);
            }   
            else
            {
                toleranceDimTextFontButton.setEnabled(false);
            }

            // Label text is only rewritten for plus/minus, limit and basic. For symmetric or any
            // other method, the upper and lower labels keep whatever text an earlier call gave
            // them.
            if (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS)
            {
                toleranceUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                toleranceLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
                toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
               
            }
            else if (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT)
            {
                toleranceUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                toleranceLowerValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
                
            }
            else if (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC)
            {
                toleranceUpperValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
                toleranceLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
                toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
                toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
                
            }

            // In symmetric mode a single value is entered through the upper edits. Their labels
            // are hidden and replaced by the symmetric labels, while the lower labels and lower
            // edits are disabled.
            if (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC)
            {
                 toleranceUpperValueEdit.setEnabled(true);
                toleranceUpperValueAngleEdit.setEnabled(true);
                toleranceUpperValueLabel.setEnabled(false);
                toleranceAngleUpperValueLabel.setEnabled(false);
                toleranceUpperValueLabel.hide();
                toleranceAngleUpperValueLabel.hide();
                toleranceSymmetricValueLabel.setEnabled(true);              
                toleranceSymmetricValueLabel.show();
                toleranceAngleSymmetricValueLabel.setEnabled(true);
                toleranceAngleSymmetricValueLabel.show();                
                toleranceLowerValueLabel.setEnabled(false);
                toleranceAngleLowerValueLabel.setEnabled(false);
                toleranceLowerValueEdit.setEnabled(false);
                toleranceLowerValueAngleEdit.setEnabled(false);
            }
            else
            {
                // For the other methods, each label and edit is enabled from the method alone.
                // Plus/minus enables upper and lower, limit enables upper only, and basic enables
                // lower only. Any other method disables all four edits and their labels, but the
                // group boxes stay enabled from above.
                toleranceUpperValueLabel.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT));

                toleranceLowerValueLabel.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC));

                toleranceAngleUpperValueLabel.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT));

                toleranceAngleLowerValueLabel.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC));

               toleranceUpperValueEdit.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT));

                toleranceLowerValueEdit.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC));

                toleranceUpperValueAngleEdit.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_LIMIT));

                toleranceLowerValueAngleEdit.setEnabled((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS) ||
                                                                (toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC));
            }            
       }

        //------------------------------------------------------------------------
        //
        //		evaluateShowDimensionUnitsStatus
        //
        //		force the primary dimension units to be shown when the
        //		workspace units differ from the global units
        //
        //------------------------------------------------------------------------
        private void evaluateShowDimensionUnitsStatus()
        {
            // The units are compared as plain integer codes. Only the mediator's internal length
            // units are checked, not its angle units.
            bool isWorkspaceUnitsTheSame = mediator.getInternalLengthUnits() == globalUnit;

            //Correct the display units in case the user opens a draft in cm and then switches the units
            //to ex, disabling the Show Units and leaving the display in cm.
            if (!isWorkspaceUnitsTheSame)
            {
                // This only ever turns showing of primary units on. When the units match, the
                // mediator's current setting is left as it is rather than being set to false.
                mediator.setShowPrimaryDimUnits(true);                
            }
        }

        //------------------------------------------------------------------------
        //
        //	getEntryFromComboBox
        //
        //------------------------------------------------------------------------
        private int getEntryFromComboBox(FlatComboBox comboBox)
        {
            // This needs a selected item that is a ComboBoxHelper wrapping an Integer, which is
            // exactly what addEntryToComboBox adds. Any other item makes the casts fail with an
            // exception.
            return ((Integer)((ComboBoxHelper)comboBox.getSelectedItem()).getValue()).intValue();
        }
        #endregion

        #region static methods
        //------------------------------------------------------------------------
        //
        //	getTransparentBitmap
        //
        //------------------------------------------------------------------------
        static private Bitmap getTransparentBitmap(string bitmapName)
        {
            // The localized image has to be a Bitmap for this cast to succeed.
            Bitmap bitmap = (Bitmap)LImage.getLocalizedImage(bitmapName);
            // White pixels are marked as the transparent color and transparency is turned on, so
            // the image's white background shows the surface behind it when drawn.
            bitmap.setTransparentColor(Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }
        #endregion

        #endregion
    }
}
