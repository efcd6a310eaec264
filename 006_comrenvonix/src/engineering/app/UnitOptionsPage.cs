/*
 * Edits the units options held in a UnitOptionsMediator: length and dual length display units,
 * format, precision or fraction denominator, zero suppression, angle and mass units, spinner
 * increments and dimension symbols. Data moves two ways. Each change handler writes a control's
 * value into the mediator, and UnitOptionsPageHelper.updatePageHelper copies every mediator value
 * back into the controls through the page's private setters. The insideChange flag is shared by
 * both sides, so a control that a setter changes does not push its value back through its own
 * handler. The constructor builds and fills the controls before it binds the mediator and runs the
 * first refresh. Commit or cancel is then decided by canUpdateUnits.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using System;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Summary description for UnitOptionsPage.
	/// </summary>
	public partial class UnitOptionsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IOptionsPage
	{
		/// <summary>
		/// Set once in the constructor. It decides the enabled state of the main groups in
		/// initResources, whether commitChanges commits or cancels, whether the helper may enable
		/// OK, and whether the advanced units button can be shown.
		/// </summary>
		private bool canUpdateUnits;
		/// <summary>
		/// Re-entrancy flag shared by every handler and setter. Handlers return at once while it is
		/// true. When a setter changes a control's selection, check state or text from mediator
		/// data, the resulting change event therefore does not write the same value back into the
		/// mediator. A new handler or setter has to raise and lower it in the same way.
		/// </summary>
		private bool insideChange=false;
		/// <summary>
		/// Created in initMediator, not at declaration. onCreateControl, onCreateHandle and several
		/// handlers dereference it, so they depend on the constructor having already reached
		/// initMediator.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;
		/// <summary>
		/// Assigned in initMediator from the constructor argument. The same object goes to the
		/// helper and to AdvancedUnitOptionsPage, so every one of them reads and writes one set of
		/// pending values.
		/// </summary>
		private com.renvonix.engineering.client.UnitOptionsMediator mediator;

		private readonly String EXPERT_YES = LString.getLocalizedString("EXPERT_YES");

	    /// <summary>
	    /// The Component for UnitOptionsPage.
	    /// </summary>
	    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		/// <summary>
		/// Controls of the page. In the length group, the precision combo and the denominator combo
		/// share a slot, and so do their labels. setUnitsComboIndex shows one pair and hides the
		/// other. The dual controls repeat this layout inside dualLengthGroupBox.
		/// </summary>
		private com.renvonix.engineering.ui.DistanceEdit spinnerDistanceIncrementEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private com.renvonix.ui.FlatLabel massUnitsLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox massUnitsComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatButton advancedUnitsButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatComboBox denominatorComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel denominatorLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox dualDenominatorComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel dualDenominatorLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox displayUnitsAngleComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel displayUnitsAngleLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox displayUnitsAnglePrecisionComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel displayUnitsAnglePrecisionLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox displayUnitsComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox dualDisplayUnitsComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox displayUnitsDistancePrecisionComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox dualDisplayUnitsDistancePrecisionComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox displayUnitsFormatComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatComboBox dualDisplayUnitsFormatComboBox = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatLabel displayUnitsFormatLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel dualDisplayUnitsFormatLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatGroupBox displayUnitsGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox dualGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatLabel displayUnitsLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel displayUnitsPrecisionLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel dualDisplayUnitsLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel dualDisplayUnitsPrecisionLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox showDimensionUnitsCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.engineering.ui.AngleEdit spinnerAngleIncrementEdit = new com.renvonix.engineering.ui.AngleEdit();
		private com.renvonix.ui.FlatLabel spinnerAngleIncrementLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatGroupBox spinnerBoxGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatLabel spinnerDistanceIncrementLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox suppressLeadingZerosCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox suppressTrailingZerosCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox dualSuppressLeadingZerosCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatCheckBox dualSuppressTrailingZerosCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatGroupBox zeroSuppressionGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox dualZeroSuppressionGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox massGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox angleGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox lengthGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatGroupBox dualLengthGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatCheckBox showDualDimensionsCheckBox = new com.renvonix.ui.FlatCheckBox();
		private com.renvonix.ui.FlatLabel dualPlacementLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatComboBox dualPlacementCombo = new com.renvonix.ui.FlatComboBox();
		private com.renvonix.ui.FlatGroupBox symbolsGroupBox = new com.renvonix.ui.FlatGroupBox();
		private com.renvonix.ui.FlatLabel diameterLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit diameterEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatButton diameterDefaultButton = new com.renvonix.ui.FlatButton();
		private com.renvonix.ui.FlatLabel radiusLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit radiusEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel thruLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit thruEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel minLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit minEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel maxLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit maxEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatPanel lengthPanel = new com.renvonix.ui.FlatPanel();
		private com.renvonix.ui.FlatPanel zeroSuppressionPanel = new com.renvonix.ui.FlatPanel();
		private com.renvonix.ui.FlatPanel anglePanel = new com.renvonix.ui.FlatPanel();
		private com.renvonix.ui.FlatPanel dualLengthPanel = new com.renvonix.ui.FlatPanel();
		private com.renvonix.ui.FlatPanel dualZeroSuppressionPanel = new com.renvonix.ui.FlatPanel();
		private com.renvonix.ui.FlatPanel massPanel = new com.renvonix.ui.FlatPanel();

		/// <summary>
		/// Parser provider given only to the distance increment edit. getDistanceParser returns the
		/// single SpinnerDistanceParser built at construction. getAngleParser returns null, and the
		/// angle increment edit gets the mediator itself as its provider instead.
		/// </summary>
		private class SpinnerParserProvider  : IParserProvider
		{
			public MeasurementParser spinnerDistanceParser = null;

			public SpinnerParserProvider(
				UnitOptionsPage page,
				UnitOptionsMediator unitOptionsMediator)
			{
				// The parser keeps the mediator rather than a factory, so the factory is asked for
				// each time getFactory is called.
				spinnerDistanceParser = new SpinnerDistanceParser(unitOptionsMediator);
			}

			public MeasurementParser getAngleParser()
			{
				// No angle parser is supplied from here; the angle edit uses the mediator as its
				// provider, set in the page constructor.
				return null;
			}
			public MeasurementParser getDistanceParser()
			{
				return spinnerDistanceParser;
			}

			/// <summary>
			/// MeasurementParser whose only override is getFactory. That method fetches the
			/// distance factory from the mediator on every call, so a later change of units in the
			/// mediator reaches the next parse without the parser being rebuilt.
			/// </summary>
			public class SpinnerDistanceParser : MeasurementParser
			{
				public readonly UnitOptionsMediator mediator;

				public SpinnerDistanceParser(UnitOptionsMediator mediator)
				{
					this.mediator = mediator;
				}

				public override MeasurementFactory getFactory()
				{
					return mediator.getDistanceFactory();
				}
			}
		}

		/// <summary>
		/// The construction order matters. The parsers must be attached before initForm sets values
		/// on the edits. Resources fill the combo items before the mediator values are selected by
		/// index. initMediator creates helper, so updatePageHelper can only run after it.
		/// </summary>
		/// <summary>
		/// Advanced model units may be set only where the page may change the units.
		/// </summary>
		private bool showAdvancedModelUnits()
		{
			return canUpdateUnits;
		}
		/// <summary>
		/// Builds the page in a fixed sequence: parser providers, layout and handlers, caption
		/// links, localized texts and combo lists, mediator properties, advanced button visibility,
		/// mediator binding and the first refresh. synchronizeDisplayModelUnits is used only to
		/// decide whether the advanced units button is visible.
		/// </summary>
		public UnitOptionsPage(UnitOptionsMediator mediator, bool canUpdateUnits, bool synchronizeDisplayModelUnits)
		{
			this.canUpdateUnits = canUpdateUnits;
			//
			setLocalizationMode(2);

	// The distance edit gets SpinnerParserProvider, which ties its distance parser to the
	// mediator's distance factory.
	spinnerDistanceIncrementEdit.setParserProvider(new SpinnerParserProvider(this,  mediator));

	// The angle edit uses the mediator directly as its parser provider.
	spinnerAngleIncrementEdit.setParserProvider(mediator);

		spinnerDistanceIncrementEdit.setSpinnerIncrement(0.1);
		spinnerAngleIncrementEdit.setSpinnerIncrement(1.0);

			// explicitly declared initForm()
			initForm();
			initUIScheme();
			// Loads the combo item lists whose positions the mediator's codes refer to. For
			// example, display units 0 to 5 are the entries from the MILLIMETERS through
			// FEET_AND_INCHES keys, in that order.
			initResources(mediator);

			setLayout(0);
			setHelpID("Unit");

			// Called before any mediator value is read below, by the visibility check,
			// initMediator and the first updatePageHelper.
			mediator.updateProperties();
			// Example: canUpdateUnits true with synchronizeDisplayModelUnits false shows the
			// button. canUpdateUnits false, or synchronizeDisplayModelUnits true, hides it.
			advancedUnitsButton.setVisible(showAdvancedModelUnits() && !synchronizeDisplayModelUnits);
			// Stores the mediator, creates the helper, reloads the increment edits and mass combo,
			// and applies the dual group's enabled state.
			initMediator(mediator);
			
			// First full pass copying mediator values into every control. Each setter raises
			// insideChange, so no handler writes these values back.
			helper.updatePageHelper(null);
			
			// Raises each group box to the top of its parent's z-order after all children and
			// values are in place.
			lengthGroupBox.bringToFront();
			dualLengthGroupBox.bringToFront();
			zeroSuppressionGroupBox.bringToFront();
			dualZeroSuppressionGroupBox.bringToFront();
			angleGroupBox.bringToFront();
		}
		
		/// <summary>
		/// Discards the pending values that the handlers wrote into the mediator.
		/// </summary>
		public virtual void cancelChanges()
		{
            mediator.cancel();
		}
		
		/// <summary>
		/// With canUpdateUnits false the page never commits: any value a handler wrote into the
		/// mediator is cancelled instead.
		/// </summary>
		public virtual void commitChanges()
		{
			//	Update the UI Properties only if units display and restore are allowed.	This might be a little
			//	 confusing, because these properties are no longer used for units display, but they are still
			//	 written into the Preferences store so that the definition file for the currently open part is
			//	 unaffected.
			if ( canUpdateUnits )
			{
                mediator.commit();
			}
			else
			{
                mediator.cancel();
			}
		}
		
		/// <summary>
		/// Delegates to the mediator, which holds every value the handlers wrote, rather than
		/// inspecting the controls.
		/// </summary>
		public virtual bool hasChanged()
		{
		    return mediator.hasDataChanged();
		}
		
		/// <summary>
		/// Returns true whatever canUpdateUnits is. The checks on canUpdateUnits and
		/// mediator.canCommit are made in the helper's canEnableOk.
		/// </summary>
		public virtual bool canCommit()
		{
			return true;
		}
		
		/// <summary>
		/// Runs a second copy of mediator values into the controls once the control has been
		/// created, in addition to the constructor's pass.
		/// </summary>
		public override void onCreateControl()
	  	{
		    base.onCreateControl();
			helper.updatePageHelper(null);
		}
		
		/// <summary>
		/// Hides only the mass group. The mass value in the mediator is left as it is and is still
		/// committed or cancelled with the rest.
		/// </summary>
		public virtual void hideMassProperties()
		{
	   		massGroupBox.setVisible(false);
		}
		
		/// <summary>
		/// helper must already exist here, because it is created in the constructor's initMediator
		/// call.
		/// </summary>
		override public void onCreateHandle( com.ms.wfc.core.Event e )
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}
		
        /// <summary>
        /// The format combo may be enabled only for display unit indexes 3 and 5, the INCHES and
        /// FEET_AND_INCHES entries. For those indexes it copies the units combo's enabled state.
        /// Example: 3 with the units combo enabled enables it, 3 with the units combo disabled
        /// leaves it disabled, and 4 (the FEET entry) disables it.
        /// </summary>
        private void  enableUnitFormat(int displayUnit)
        {
            if ((displayUnit == 3) || (displayUnit == 5))
            {
                displayUnitsFormatComboBox.setEnabled(displayUnitsComboBox.getEnabled());
            }
            else
            {
                displayUnitsFormatComboBox.setEnabled(false);
            }
        }

        
        /// <summary>
        /// The same rule for the dual units. Indexes 3 or 5 make the dual format combo follow the
        /// dual units combo, whose enabled state updateDualDimensionGroup sets from the show-dual
        /// option. Any other index disables it.
        /// </summary>
        private void  enableDualUnitFormat(int dualDisplayUnit)
        {
            if ((dualDisplayUnit == 3) || (dualDisplayUnit == 5))
            {
                dualDisplayUnitsFormatComboBox.setEnabled(dualDisplayUnitsComboBox.getEnabled());
            }
            else
            {
                dualDisplayUnitsFormatComboBox.setEnabled(false);
            }
        }
        
        /// <summary>
        /// The mediator must be stored before resetUnitsFormat, which reads it. The helper receives
        /// the page twice, as page and as control, and the mediator twice, as the base Mediator and
        /// as the typed UnitOptionsMediator.
        /// </summary>
        private void  initMediator(UnitOptionsMediator mediator)
        {
            this.mediator = mediator;
            
            helper = new UnitOptionsPageHelper(this, this, mediator, mediator);
            
            // Resets the increment edit formats and reloads the distance increment and mass unit
            // from the mediator.
            resetUnitsFormat();
            // Enables or disables every dual control from the mediator's show-dual option.
            updateDualDimensionGroup(mediator.showDualDimensions());
        }
        
        /// <summary>
        /// Sets localized captions and fills each combo's items. Handlers pass selected indexes
        /// straight to the mediator, so the item order here is the code order: angle 0 to 3 follow
        /// the DEGREES, DEGREES_MINUTES, DEGREES_MINUTES_SECONDS and RADIANS keys; mass 0 to 2
        /// follow KILOGRAMS, GRAMS and LBM; placement 0 to 2 follow the above, below and right
        /// keys; format 0 is DECIMALS and 1 is FRACTIONS.
        /// </summary>
        private void  initResources(UnitOptionsMediator localMediator)
        {
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Unit"));

            showDimensionUnitsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("SHOW_DIMENSION_UNITS"));

            displayUnitsGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1447"));
            dualGroupBox.setText("");
            displayUnitsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL"));
            advancedUnitsButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignPropertiesPage_451"));
            displayUnitsFormatLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("FORMAT_LABEL"));
            displayUnitsPrecisionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1138"));
            denominatorLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1139"));
            displayUnitsAngleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferADPage_337"));
            displayUnitsAnglePrecisionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1138"));
            dualDisplayUnitsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL"));
            dualDisplayUnitsFormatLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("FORMAT_LABEL"));
            dualDisplayUnitsPrecisionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1138"));
            dualDenominatorLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1139"));
            spinnerDistanceIncrementLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1143"));
            spinnerAngleIncrementLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferADPage_337"));
            massGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("MASS"));
            massUnitsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL"));
            suppressLeadingZerosCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LEADING"));
            lengthGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("LENGTH"));
            angleGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("ANGLE"));
            dualZeroSuppressionGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("ZERO_SUPPRESSION"));
            zeroSuppressionGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("ZERO_SUPPRESSION"));
            spinnerBoxGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("SPINNER_INCREMENT"));

            displayUnitsAngleComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("DEGREES"), com.renvonix.executive.locale.LString.getLocalizedString("DEGREES_MINUTES"), com.renvonix.executive.locale.LString.getLocalizedString("DEGREES_MINUTES_SECONDS"), com.renvonix.executive.locale.LString.getLocalizedString("RADIANS")});
            displayUnitsComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("MILLIMETERS"), com.renvonix.executive.locale.LString.getLocalizedString("CENTIMETERS"), com.renvonix.executive.locale.LString.getLocalizedString("METERS"), com.renvonix.executive.locale.LString.getLocalizedString("INCHES"), com.renvonix.executive.locale.LString.getLocalizedString("FEET"), com.renvonix.executive.locale.LString.getLocalizedString("FEET_AND_INCHES")});
            // The dual units combo reuses the primary list, so an index means the same unit in
            // both combos.
            dualDisplayUnitsComboBox.setItems(displayUnitsComboBox.getItems());
            massUnitsComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("KILOGRAMS"), com.renvonix.executive.locale.LString.getLocalizedString("GRAMS"), com.renvonix.executive.locale.LString.getLocalizedString("LBM")});
            // The denominators are the powers of two from 2 to 256, boxed as java.lang.Integer.
            // The denominator handlers read the selected item, not its index, so picking the
            // fourth entry stores 16, not 3.
            denominatorComboBox.setItems(new System.Object[]{new java.lang.Integer(2), new java.lang.Integer(4), new java.lang.Integer(8), new java.lang.Integer(16), new java.lang.Integer(32), new java.lang.Integer(64), new java.lang.Integer(128), new java.lang.Integer(256)});
            dualDenominatorComboBox.setItems(denominatorComboBox.getItems());
            displayUnitsAnglePrecisionComboBox.setItems(new System.Object[]{new java.lang.Integer(0), new java.lang.Integer(1), new java.lang.Integer(2), new java.lang.Integer(3), new java.lang.Integer(4), new java.lang.Integer(5), new java.lang.Integer(6)});
            displayUnitsDistancePrecisionComboBox.setItems(new System.Object[]{new java.lang.Integer(0), new java.lang.Integer(1), new java.lang.Integer(2), new java.lang.Integer(3), new java.lang.Integer(4), new java.lang.Integer(5), new java.lang.Integer(6)});
            dualDisplayUnitsDistancePrecisionComboBox.setItems(displayUnitsDistancePrecisionComboBox.getItems());
            dualPlacementCombo.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ABOVE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_BELOW"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_RIGHT")});
            displayUnitsFormatComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("DECIMALS"), com.renvonix.executive.locale.LString.getLocalizedString("FRACTIONS")});
            dualDisplayUnitsFormatComboBox.setItems(new System.Object[]{com.renvonix.executive.locale.LString.getLocalizedString("DECIMALS"), com.renvonix.executive.locale.LString.getLocalizedString("FRACTIONS")});

			// The mass, angle, length and zero-suppression panels are children of
			// displayUnitsGroupBox, so they are not set one by one here.
			displayUnitsGroupBox.setEnabled(canUpdateUnits);
			showDimensionUnitsCheckBox.setEnabled(canUpdateUnits);
			showDualDimensionsCheckBox.setEnabled(canUpdateUnits);
			dualGroupBox.setEnabled(canUpdateUnits);
			spinnerBoxGroupBox.setEnabled(canUpdateUnits);
			symbolsGroupBox.setEnabled(canUpdateUnits);
        }
        
        private void  initUIScheme()
        {
            displayUnitsAngleComboBox.setCaptionLabel(displayUnitsAngleLabel);
            displayUnitsAnglePrecisionComboBox.setCaptionLabel(displayUnitsAnglePrecisionLabel);
            displayUnitsComboBox.setCaptionLabel(displayUnitsLabel);
            displayUnitsDistancePrecisionComboBox.setCaptionLabel(displayUnitsPrecisionLabel);
            displayUnitsFormatComboBox.setCaptionLabel(displayUnitsFormatLabel);
            dualDisplayUnitsComboBox.setCaptionLabel(displayUnitsLabel);
            dualDisplayUnitsDistancePrecisionComboBox.setCaptionLabel(displayUnitsPrecisionLabel);
            dualDisplayUnitsFormatComboBox.setCaptionLabel(displayUnitsFormatLabel);
            spinnerAngleIncrementEdit.setCaptionLabel(spinnerAngleIncrementLabel);
            spinnerDistanceIncrementEdit.setCaptionLabel(spinnerDistanceIncrementLabel);
            massUnitsComboBox.setCaptionLabel(massUnitsLabel);
            denominatorComboBox.setCaptionLabel(denominatorLabel);
        }
        
        /// <summary>
        /// This handler shows the pattern every handler follows: return if a setter is running,
        /// raise the flag, write the value and lower the flag. The selected index is the angle unit
        /// code. No refresh follows, so other controls are not reloaded after an angle unit change.
        /// </summary>
        private void  onAngleComboChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setAngleUnits(displayUnitsAngleComboBox.getSelectedIndex());
            insideChange = false;
        }
		
		/// <summary>
		/// Reads the boxed item rather than the index. With nothing selected the item is null and
		/// the mediator keeps its denominator. The refresh runs after the flag is lowered and
		/// reloads every control, with each setter raising the flag again.
		/// </summary>
		private void onDenominatorComboChanged(System.Object sender, com.ms.wfc.core.Event e) 
		{
			if (insideChange)
				return;
			insideChange = true;
			java.lang.Integer tempInteger = (java.lang.Integer)denominatorComboBox.getSelectedItem();
			if (tempInteger != null)
			{
				mediator.setDenominator(tempInteger.intValue());
			}
			insideChange = false;

			helper.updatePageHelper(null);
		}
		
		/// <summary>
		/// Dual counterpart of onDenominatorComboChanged. A null selection leaves the mediator's
		/// dual denominator unchanged, and a full refresh follows.
		/// </summary>
		private void onDualDenominatorComboChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;
			java.lang.Integer tempInteger = (java.lang.Integer)dualDenominatorComboBox.getSelectedItem();

			if (tempInteger != null)
			{
				mediator.setDualDenominator(tempInteger.intValue());
			}
			insideChange = false;

			helper.updatePageHelper(null);
		}
		
		/// <summary>
		/// The precision combos list the precisions 0 to 6, so the selected index is the precision
		/// (set*PrecisionCombo); with none selected the mediator is left unchanged.
		/// </summary>
		private void onDistancePrecisionChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			// initForm also wires this handler to the combo's Enter event. Moving focus into the
			// combo therefore writes its current index to the mediator even when the selection has
			// not changed.
			if (insideChange || displayUnitsDistancePrecisionComboBox.getSelectedIndex() < 0)
				return;
			insideChange = true;
			mediator.setDistancePrecision(displayUnitsDistancePrecisionComboBox.getSelectedIndex());
			insideChange = false;
			helper.updatePageHelper(null);
		}

		/// <summary>
		/// Wired only to SelectedIndexChanged, unlike the primary precision combo, so focusing this
		/// combo writes nothing. A negative index leaves the dual precision untouched.
		/// </summary>
		private void onDualDistancePrecisionChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			if (insideChange || dualDisplayUnitsDistancePrecisionComboBox.getSelectedIndex() < 0)
				return;
			insideChange = true;
			mediator.setDualUnitPrecision(dualDisplayUnitsDistancePrecisionComboBox.getSelectedIndex());
			insideChange = false;
			helper.updatePageHelper(null);
		}

		/// <summary>
		/// Also wired to the Enter event in initForm. The index is stored as the precision itself,
		/// so index 3 stores 3, and a refresh follows.
		/// </summary>
		private void onAnglePrecisionChanged(System.Object sender, com.ms.wfc.core.Event e)
		{
			if (insideChange || displayUnitsAnglePrecisionComboBox.getSelectedIndex() < 0)
				return;
			insideChange = true;
			mediator.setAnglePrecision(displayUnitsAnglePrecisionComboBox.getSelectedIndex());
			insideChange = false;
			helper.updatePageHelper(null);
		}

		/// <summary>
		/// The advanced units button: the model length unit on its own page, with this page's mediator.
		/// </summary>
		private void onAdvancedClicked(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Opens a modal dialog around AdvancedUnitOptionsPage, which shares this page's
			// mediator, so its changes go into the same pending state. The dialog is disposed once
			// it returns. The refresh then copies whatever that page changed into these controls,
			// including a units change through resetUnitsFormat.
			StandardDialog dialog = new StandardDialog(this.getForm(), new AdvancedUnitOptionsPage(mediator, canUpdateUnits));
			dialog.showDialog();
			dialog.dispose();
			helper.updatePageHelper(null);
		}

		private void onDiameterDefaultButtonClicked(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Resets only the mediator's diameter symbol. The edit picks up the new value through
			// setDiameterSymbol when updatePageHelper next runs.
			mediator.setDiameterSymbol(UnitOptions.DEFAULT_DIAMETER_SYMBOL);
		}
		
        /// <summary>
        /// After the mediator takes the new index, the refresh reapplies it through
        /// setDisplayUnitsComboBox, which sets the format combo's enabled state. Example: choosing
        /// index 3 enables the format combo and choosing 4 disables it. If the mediator then
        /// reports hasUnitsChanged, the increment edits are reformatted as well.
        /// </summary>
        private void  onDisplayUnitsComboChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setDisplayUnits(displayUnitsComboBox.getSelectedIndex());
            insideChange = false;

			helper.updatePageHelper(null);
        }
        
        /// <summary>
        /// Dual counterpart of onDisplayUnitsComboChanged. The refresh sets the dual format combo's
        /// enabled state through enableDualUnitFormat.
        /// </summary>
        private void  onDualDisplayUnitsComboChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setDualUnits(dualDisplayUnitsComboBox.getSelectedIndex());
            insideChange = false;

			helper.updatePageHelper(null);
        }
        
        /// <summary>
        /// The selected index is the placement code, in the order of the above, below and right
        /// entries loaded in initResources. No refresh follows.
        /// </summary>
        private void  onDualPlacementChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            
            mediator.setDualDimToPrimaryDimPosition(dualPlacementCombo.getSelectedIndex());
            insideChange = false;
        }
        
        /// <summary>
        /// The selected index is the mass unit code, in the order of the KILOGRAMS, GRAMS and LBM
        /// entries. No refresh follows.
        /// </summary>
        private void  onMassUnitsComboChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setMassUnits(massUnitsComboBox.getSelectedIndex());
            insideChange = false;
        }
        
        /// <summary>
        /// Stores the check box state as the mediator's show-dimension-units option, with no
        /// refresh afterwards.
        /// </summary>
        private void  onShowDimensionUnitsCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setShowDimensionUnits(showDimensionUnitsCheckBox.getChecked());
            insideChange = false;
        }
        
        /// <summary>
        /// The dual controls are enabled or disabled before the mediator is told, and both steps
        /// use the same checked value, so the enabled state and the stored option match once this
        /// returns.
        /// </summary>
        private void  onShowDualDimensionsCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            
            bool showDual = showDualDimensionsCheckBox.getChecked();
            updateDualDimensionGroup(showDual);
            
            mediator.setShowDualDimensions(showDual);
            insideChange = false;
        }
        
        /// <summary>
        /// Applies one enabled state to the dual group and every dual control in it, including the
        /// dual format combo. A later setDualDisplayUnitsComboBox may disable that combo again when
        /// the dual unit is not index 3 or 5.
        /// </summary>
        private void  updateDualDimensionGroup(bool enable)
        {
            dualGroupBox.setEnabled(enable);
            dualLengthGroupBox.setEnabled(enable);
            dualDisplayUnitsLabel.setEnabled(enable);
            dualDisplayUnitsComboBox.setEnabled(enable);
            dualDisplayUnitsFormatLabel.setEnabled(enable);
            dualDisplayUnitsFormatComboBox.setEnabled(enable);
            dualDisplayUnitsPrecisionLabel.setEnabled(enable);
            dualDisplayUnitsDistancePrecisionComboBox.setEnabled(enable);
            dualPlacementCombo.setEnabled(enable);
            dualPlacementLabel.setEnabled(enable);
            dualDenominatorComboBox.setEnabled(enable);
            dualDenominatorLabel.setEnabled(enable);
            dualZeroSuppressionGroupBox.setEnabled(enable);
            dualSuppressTrailingZerosCheckBox.setEnabled(enable);
            dualSuppressLeadingZerosCheckBox.setEnabled(enable);
        }
        
        /// <summary>
        /// Passes the edit's double value to the mediator. No range check is made here.
        /// </summary>
        private void  onSpinnerAngleEditChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setAngleIncrements(spinnerAngleIncrementEdit.getDoubleValue());
            insideChange = false;
        }
        
        /// <summary>
        /// Passes the edit's double value to the mediator. The edit's parser provider is
        /// SpinnerParserProvider, which is bound to the mediator's distance factory.
        /// </summary>
        private void  onSpinnerDistanceEditChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setDistanceIncrements(spinnerDistanceIncrementEdit.getDoubleValue());
            insideChange = false;
        }
        
        /// <summary>
        /// The box means suppress and the mediator stores show, so the value is inverted: checked
        /// stores false and unchecked stores true. setSuppressLeadingZeros applies the inverse when
        /// the box is loaded.
        /// </summary>
        private void  onSuppressLeadingZeroesCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            bool showLeadingZeroes = false;
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setShowLeadingZero(showLeadingZeroes || (suppressLeadingZerosCheckBox.getChecked() == false));
            insideChange = false;
        }
        
        /// <summary>
        /// Maps the box to a status: unchecked stores UnitOptions.SMART and checked stores
        /// UnitOptions.SHOW. setSuppressTrailingZeros checks the box only when the status is SHOW,
        /// so a stored SMART, or any other status, loads as unchecked.
        /// </summary>
        private void  onSuppressTrailingZeroesCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setTrailingZerosStatus(suppressTrailingZerosCheckBox.getChecked() == false?UnitOptions.SMART:UnitOptions.SHOW);
            insideChange = false;
        }
        
        /// <summary>
        /// One handler serves all five symbol edits, and the sender reference picks which mediator
        /// setter runs. The text is converted with CharacterEncoder.getUnicodeString before it is
        /// stored, while setDiameterSymbol uses getWesternMBCSString when it fills the diameter
        /// edit. A sender that is not an Edit, or an Edit other than these five, changes nothing.
        /// </summary>
        private void  onSymbolTextChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
			if (insideChange)
                return ;
			insideChange = true;

			if(sender is com.ms.wfc.ui.Edit)
			{
				com.ms.wfc.ui.Edit textBox = ((com.ms.wfc.ui.Edit) sender);
				String t = CharacterEncoder.getUnicodeString(textBox.getText());

				if (sender == this.diameterEdit)
					mediator.setDiameterSymbol(t);
				else if (sender == this.radiusEdit)
					mediator.setRadiusSymbol(t);
				else if (sender == this.thruEdit)
					mediator.setTHRUSymbol(t);
				else if (sender == this.minEdit)
					mediator.setMINSymbol(t);
				else if (sender == this.maxEdit)
					mediator.setMAXSymbol(t);
			}

			insideChange = false;
        }
        
        /// <summary>
        /// Uses the same inversion as the primary leading-zero box: checked stores false for
        /// show-dual-leading-zero, and unchecked stores true.
        /// </summary>
        private void  onDualSuppressLeadingZeroesCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            bool showDualDimLeadingZeroes = false;
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setShowDualLeadingZero(showDualDimLeadingZeroes || (dualSuppressLeadingZerosCheckBox.getChecked() == false));
            insideChange = false;
        }
        
        /// <summary>
        /// Passes the checked state itself as a bool. When the box is loaded,
        /// setDualSuppressTrailingZeros reads the mediator's status back and checks the box only
        /// for UnitOptions.SHOW.
        /// </summary>
        private void  onDualSuppressTrailingZeroesCheckedChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            bool showDualDimTrailingZeroes = false;
            if (insideChange)
                return ;
            insideChange = true;
            mediator.setShowDualDimTrailingZeros(showDualDimTrailingZeroes || dualSuppressTrailingZerosCheckBox.getChecked());
            insideChange = false;
        }

        /// <summary>
        /// Index 0 (decimals) gives true, while index 1 (fractions) or no selection (-1) gives
        /// false. setUnitsComboIndex swaps the visible precision and denominator rows before the
        /// mediator is told. It fills whichever row it shows from the mediator's current precision
        /// or denominator.
        /// </summary>
        private void  onUnitsComboSelectionChanged(System.Object source, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            bool index = (displayUnitsFormatComboBox.getSelectedIndex() == 0);
            setUnitsComboIndex(index);
            mediator.setUseDecimals(index);
            insideChange = false;
        }
        
        /// <summary>
        /// Dual counterpart of onUnitsComboSelectionChanged: index 0 means decimals, and any other
        /// index means fractions.
        /// </summary>
        private void  onDualUnitsComboSelectionChanged(System.Object source, com.ms.wfc.core.Event e)
        {
            if (insideChange)
                return ;
            insideChange = true;
            bool index = (dualDisplayUnitsFormatComboBox.getSelectedIndex() == 0);
            setDualUnitsComboIndex(index);
            mediator.setDualUseDecimals(index);
            insideChange = false;
        }
        
        /// <summary>
        /// Called from initMediator, and from updatePageHelper when mediator.hasUnitsChanged is
        /// true. It resets both increment edits' formats, then writes the distance increment and
        /// mass index back so they show again after the reset.
        /// </summary>
        private void  resetUnitsFormat()
        {
            spinnerDistanceIncrementEdit.resetFormat();
            spinnerAngleIncrementEdit.resetFormat();
            setSpinnerDistanceEdit(mediator.getDistanceIncrements());
            setAutoExplodeDistanceEdit(mediator.getExplodeDistance());
            setMassComboIndex(mediator.getMassUnits());
        }
        
        /// <summary>
        /// Unlike the precision setters, this one does not clamp the index; it passes the
        /// mediator's code to the combo as it is.
        /// </summary>
        private void  setAngleComboIndex(int index)
        {
            insideChange = true;
            displayUnitsAngleComboBox.setSelectedIndex(index);
            insideChange = false;
        }
        
        /// <summary>
        /// Clamps to the combo's range before selecting. With the seven items 0 to 6 from
        /// initResources, a precision of 9 selects 6 and -2 selects 0.
        /// </summary>
        private void  setAnglePrecisionCombo(int precision)
        {
            insideChange = true;
            if (precision > (displayUnitsAnglePrecisionComboBox.getItemCount() - 1))
            {
                precision = displayUnitsAnglePrecisionComboBox.getItemCount() - 1;
            }
            if (precision < 0)
            {
                precision = 0;
            }
            displayUnitsAnglePrecisionComboBox.setSelectedIndex(precision);
            insideChange = false;
        }
        
        private void  setAutoExplodeDistanceEdit(double distance)
        {
            insideChange = true;
            
            insideChange = false;
        }
        
        /// <summary>
        /// Selects by value through java.lang.Integer equality with the boxed items, so 16 selects
        /// the fourth entry. It raises no flag of its own; it runs inside setUnitsComboIndex, which
        /// holds insideChange.
        /// </summary>
        private void  setDenominatorCombo(int denominator)
        {
            denominatorComboBox.setSelectedItem(new java.lang.Integer(denominator));
        }
        
        /// <summary>
        /// Selects the unit and sets the format combo's enabled state under the flag, so
        /// onDisplayUnitsComboChanged ignores the resulting event.
        /// </summary>
        private void  setDisplayUnitsComboBox(int displayUnit)
        {
            insideChange = true;
            displayUnitsComboBox.setSelectedIndex(displayUnit);
            enableUnitFormat(displayUnit);
            insideChange = false;
        }
        
        /// <summary>
        /// Selects by boxed value like setDenominatorCombo and likewise relies on
        /// setDualUnitsComboIndex holding insideChange.
        /// </summary>
        private void  setDualDenominatorCombo(int denominator)
        {
            dualDenominatorComboBox.setSelectedItem(new java.lang.Integer(denominator));
        }
        
        /// <summary>
        /// Dual counterpart of setDisplayUnitsComboBox. It selects the dual unit and sets the dual
        /// format combo's enabled state under the flag.
        /// </summary>
        private void  setDualDisplayUnitsComboBox(int dualDisplayUnit)
        {
            insideChange = true;
            dualDisplayUnitsComboBox.setSelectedIndex(dualDisplayUnit);
            enableDualUnitFormat(dualDisplayUnit);
            insideChange = false;
        }
        
        /// <summary>
        /// Clamps to 0 through item count minus one. Example: 7 or more selects 6 and a negative
        /// value selects 0. It has no flag of its own; setUnitsComboIndex raises it around this
        /// call.
        /// </summary>
        private void  setDistancePrecisionCombo(int precision)
        {
            if (precision > (displayUnitsDistancePrecisionComboBox.getItemCount() - 1))
            {
                precision = displayUnitsDistancePrecisionComboBox.getItemCount() - 1;
            }
            if (precision < 0)
            {
                precision = 0;
            }
            displayUnitsDistancePrecisionComboBox.setSelectedIndex(precision);
        }
        
        /// <summary>
        /// Same clamp for the dual precision combo, called under the flag from
        /// setDualUnitsComboIndex.
        /// </summary>
        private void  setDualDistancePrecisionCombo(int precision)
        {
            if (precision > (dualDisplayUnitsDistancePrecisionComboBox.getItemCount() - 1))
            {
                precision = dualDisplayUnitsDistancePrecisionComboBox.getItemCount() - 1;
            }
            if (precision < 0)
            {
                precision = 0;
            }
            dualDisplayUnitsDistancePrecisionComboBox.setSelectedIndex(precision);
        }
        
        /// <summary>
        /// Like the other single-control setters that follow, this wraps one control update in
        /// insideChange so that the control's change event is ignored.
        /// </summary>
        private void  setDualPlacementComboIndex(int index)
        {
            insideChange = true;
            dualPlacementCombo.setSelectedIndex(index);
            insideChange = false;
        }
        
        private void  setMassComboIndex(int index)
        {
            insideChange = true;
            massUnitsComboBox.setSelectedIndex(index);
            insideChange = false;
        }
        
        private void  setShowDimensionUnits(bool showUnits)
        {
            insideChange = true;
            showDimensionUnitsCheckBox.setChecked(showUnits);
            insideChange = false;
        }
        
        private void  setShowDualDimensions(bool showDual)
        {
            insideChange = true;
            showDualDimensionsCheckBox.setChecked(showDual);
            insideChange = false;
        }
        
        private void  setSpinnerAngleEdit(double angleIncrements)
        {
            insideChange = true;
            spinnerAngleIncrementEdit.setValue(angleIncrements);
            insideChange = false;
        }
        
        private void  setSpinnerDistanceEdit(double distanceIncrements)
        {
            insideChange = true;
            spinnerDistanceIncrementEdit.setValue(distanceIncrements);
            insideChange = false;
        }
        
        private void  setSuppressLeadingZeros(bool suppressLeadingZeros)
        {
            insideChange = true;
            suppressLeadingZerosCheckBox.setChecked(suppressLeadingZeros);
            insideChange = false;
        }
        
        /// <summary>
        /// Checks the box only for UnitOptions.SHOW; onSuppressTrailingZeroesCheckedChanged maps it
        /// back to SHOW or SMART.
        /// </summary>
        private void  setSuppressTrailingZeros(int trailingZerosStatus)
        {
            insideChange = true;
			suppressTrailingZerosCheckBox.setChecked(trailingZerosStatus == UnitOptions.SHOW);
            insideChange = false;
        }
        
        private void  setDualSuppressLeadingZeros(bool suppressLeadingZeros)
        {
            insideChange = true;
            dualSuppressLeadingZerosCheckBox.setChecked(suppressLeadingZeros);
            insideChange = false;
        }
        
        private void  setDualSuppressTrailingZeros(int trailingZerosStatus)
        {
            insideChange = true;
			dualSuppressTrailingZerosCheckBox.setChecked(trailingZerosStatus == UnitOptions.SHOW);
            insideChange = false;
        }
        
        /// <summary>
        /// Shows exactly one of the two detail rows of the length group. Decimals shows the
        /// precision label and combo, filled from getDistancePrecision. Fractions shows the
        /// denominator label and combo, filled from getDenominator. Both updatePageHelper and the
        /// format handler call it.
        /// </summary>
        private void  setUnitsComboIndex(bool useDecimals)
        {
            insideChange = true;
            
            displayUnitsFormatComboBox.setSelectedIndex(useDecimals?0:1);
            if (useDecimals)
            {
                denominatorLabel.hide();
                denominatorComboBox.hide();
                
                displayUnitsPrecisionLabel.show();
                displayUnitsDistancePrecisionComboBox.show();
                
                setDistancePrecisionCombo(mediator.getDistancePrecision());
            }
            else
            {
                displayUnitsPrecisionLabel.hide();
                displayUnitsDistancePrecisionComboBox.hide();
                
                denominatorLabel.show();
                denominatorComboBox.show();
                setDenominatorCombo(mediator.getDenominator());
            }
            insideChange = false;
        }
        
        /// <summary>
        /// Dual counterpart of setUnitsComboIndex. It fills the shown row from getDualUnitPrecision
        /// or getDualDenominator.
        /// </summary>
        private void  setDualUnitsComboIndex(bool useDecimals)
        {
            insideChange = true;

            dualDisplayUnitsFormatComboBox.setSelectedIndex(useDecimals?0:1);
            if (useDecimals)
            {
                dualDenominatorLabel.hide();
                dualDenominatorComboBox.hide();
                
                dualDisplayUnitsPrecisionLabel.show();
                dualDisplayUnitsDistancePrecisionComboBox.show();
                
                setDualDistancePrecisionCombo(mediator.getDualUnitPrecision());
            }
            else
            {
                dualDisplayUnitsPrecisionLabel.hide();
                dualDisplayUnitsDistancePrecisionComboBox.hide();
                
                dualDenominatorLabel.show();
                dualDenominatorComboBox.show();
                setDualDenominatorCombo(mediator.getDualDenominator());
            }
            insideChange = false;
        }
        
        /// <summary>
        /// Returns early while a change is in progress. The mediator's symbol is converted with
        /// getWesternMBCSString, and setText is called only when the converted text differs from
        /// the edit's, so an equal value does not go through setText.
        /// </summary>
        private void  setDiameterSymbol(String diameterSymbol)
        {
            if (insideChange)
                return ;
            insideChange = true;
			
			String s = CharacterEncoder.getWesternMBCSString(diameterSymbol);
			if (!diameterEdit.getText().Equals(s))
            {
                diameterEdit.setText(s);
            }

            insideChange = false;
        }

        /// <summary>
        /// Works like setDiameterSymbol but without conversion: the mediator's string is compared
        /// with the edit text and set only when it differs. setTHRUSymbol, setMAXSymbol and
        /// setMINSymbol follow the same pattern.
        /// </summary>
        private void  setRadiusSymbol(String radiusSymbol)
        {
            if (insideChange)
                return ;
            insideChange = true;
            if (!radiusEdit.getText().Equals(radiusSymbol))
            {
                radiusEdit.setText(radiusSymbol);
            }
            insideChange = false;
        }
        
        private void  setTHRUSymbol(String thruSymbol)
        {
            if (insideChange)
                return ;
            insideChange = true;
            if (!thruEdit.getText().Equals(thruSymbol))
            {
                thruEdit.setText(thruSymbol);
            }
            insideChange = false;
        }
        
        private void  setMAXSymbol(String maxSymbol)
        {
            if (insideChange)
                return ;
            insideChange = true;
            if (!maxEdit.getText().Equals(maxSymbol))
            {
                maxEdit.setText(maxSymbol);
            }
            insideChange = false;
        }
        
        private void  setMINSymbol(String minSymbol)
        {
            if (insideChange)
                return ;
            insideChange = true;
            if (!minEdit.getText().Equals(minSymbol))
            {
                minEdit.setText(minSymbol);
            }
            insideChange = false;
        }

        /// <summary>
        /// Overridden with an empty body, so the base class's handling of a child gaining focus
        /// does not run for this page.
        /// </summary>
        override public void childGotFocus(com.ms.wfc.ui.Control child)
        {
        }

        /// <summary>
        /// Disposes the base first, then the components container created with the page.
        /// </summary>
        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }

        /// <summary>
        /// Places every control at fixed coordinates and binds handlers by method-name string
        /// through EventHandler, so renaming a handler method requires the matching string here to
        /// change too. At the end, setNewControls builds the parent-child tree. Texts set here may
        /// be replaced later by initResources.
        /// </summary>
        private void  initForm()
        {
            this.setSize(new Point(595, 360));
            this.setText(LString.getLocalizedString("RENVONIX_UNITOPTION"));

            advancedUnitsButton.setControlID("advancedUnitsButton");
            advancedUnitsButton.setLocation(new Point(490, 3));
            advancedUnitsButton.setSize(new Point(75, 23));
            advancedUnitsButton.setTabIndex(0);
            advancedUnitsButton.setText(LString.getLocalizedString("RENVONIX_DLG_DESIGN"));
            advancedUnitsButton.setDialogResult(DialogResult.ABORT);
            advancedUnitsButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAdvancedClicked"));

            displayUnitsGroupBox.setControlID("displayUnitsGroupBox");
            displayUnitsGroupBox.setLocation(new Point(8, 32));
            displayUnitsGroupBox.setSize(new Point(204, 288));
            displayUnitsGroupBox.setTabIndex(2);
            displayUnitsGroupBox.setTabStop(false);
            displayUnitsGroupBox.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP_2"));

            lengthPanel.setControlID("lengthPanel");
            lengthPanel.setLocation(new Point(6, 16));
            lengthPanel.setSize(new Point(192, 94));
            lengthPanel.setTabIndex(0);
            lengthPanel.setTabStop(false);
            lengthPanel.setText("");

            lengthGroupBox.setControlID("lengthGroupBox");
            lengthGroupBox.setLocation(new Point(0, 0));
            lengthGroupBox.setSize(new Point(192, 94));
            lengthGroupBox.setTabIndex(0);
            lengthGroupBox.setTabStop(false);
            lengthGroupBox.setText(LString.getLocalizedString("RENVONIX_LENGTH_1"));

            displayUnitsLabel.setControlID("displayUnitsLabel");
            displayUnitsLabel.setLocation(new Point(8, 18));
            displayUnitsLabel.setSize(new Point(64, 16));
            displayUnitsLabel.setTabIndex(0);
            displayUnitsLabel.setTabStop(false);
            displayUnitsLabel.setText(LString.getLocalizedString("RENVONIX_UNITS_LABE"));

            displayUnitsComboBox.setControlID("displayUnitsComboBox");
            displayUnitsComboBox.setLocation(new Point(88, 16));
            displayUnitsComboBox.setSize(new Point(96, 21));
            displayUnitsComboBox.setTabIndex(1);
            displayUnitsComboBox.setText("");
            displayUnitsComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            displayUnitsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDisplayUnitsComboChanged"));

            displayUnitsFormatLabel.setControlID("displayUnitsFormatLabel");
            displayUnitsFormatLabel.setLocation(new Point(8, 42));
            displayUnitsFormatLabel.setSize(new Point(64, 16));
            displayUnitsFormatLabel.setTabIndex(2);
            displayUnitsFormatLabel.setTabStop(false);
            displayUnitsFormatLabel.setText(LString.getLocalizedString("RENVONIX_FORMAT_LAB"));

            displayUnitsFormatComboBox.setControlID("displayUnitsFormatComboBox");
            displayUnitsFormatComboBox.setLocation(new Point(88, 40));
            displayUnitsFormatComboBox.setSize(new Point(96, 21));
            displayUnitsFormatComboBox.setTabIndex(3);
            displayUnitsFormatComboBox.setText("");
            displayUnitsFormatComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            displayUnitsFormatComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onUnitsComboSelectionChanged"));

            displayUnitsPrecisionLabel.setControlID("displayUnitsPrecisionLabel");
            displayUnitsPrecisionLabel.setLocation(new Point(8, 66));
            displayUnitsPrecisionLabel.setSize(new Point(64, 16));
            displayUnitsPrecisionLabel.setTabIndex(4);
            displayUnitsPrecisionLabel.setTabStop(false);
            displayUnitsPrecisionLabel.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP_1"));

            displayUnitsDistancePrecisionComboBox.setControlID("displayUnitsDistancePrecisionComboBox");
            displayUnitsDistancePrecisionComboBox.setLocation(new Point(88, 64));
            displayUnitsDistancePrecisionComboBox.setSize(new Point(96, 21));
            displayUnitsDistancePrecisionComboBox.setTabIndex(7);
            displayUnitsDistancePrecisionComboBox.setText("");
            displayUnitsDistancePrecisionComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            displayUnitsDistancePrecisionComboBox.addOnEnter(new com.ms.wfc.core.EventHandler(this, "onDistancePrecisionChanged"));
            displayUnitsDistancePrecisionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDistancePrecisionChanged"));

            // Starts hidden. Once mediator values are loaded, setUnitsComboIndex decides whether
            // this combo or the precision combo at the same position is shown.
            denominatorComboBox.setControlID("denominatorComboBox");
            denominatorComboBox.setLocation(new Point(128, 64));
            denominatorComboBox.setSize(new Point(56, 21));
            denominatorComboBox.setTabIndex(6);
            denominatorComboBox.setText("");
            denominatorComboBox.setVisible(false);
            denominatorComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            denominatorComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDenominatorComboChanged"));

            // The label shares its position with displayUnitsPrecisionLabel, and the two take
            // turns being visible.
            denominatorLabel.setControlID("denominatorLabel");
            denominatorLabel.setLocation(new Point(8, 66));
            denominatorLabel.setSize(new Point(91, 16));
            denominatorLabel.setTabIndex(5);
            denominatorLabel.setTabStop(false);
            denominatorLabel.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP"));
            denominatorLabel.setVisible(false);

            zeroSuppressionPanel.setControlID("zeroSuppressionPanel");
            zeroSuppressionPanel.setLocation(new Point(6, 115));
            zeroSuppressionPanel.setSize(new Point(192, 42));
            zeroSuppressionPanel.setTabIndex(2);
            zeroSuppressionPanel.setTabStop(false);
            zeroSuppressionPanel.setText("");

            zeroSuppressionGroupBox.setControlID("zeroSuppressionGroupBox");
            zeroSuppressionGroupBox.setLocation(new Point(0, 0));
            zeroSuppressionGroupBox.setSize(new Point(192, 42));
            zeroSuppressionGroupBox.setTabIndex(2);
            zeroSuppressionGroupBox.setTabStop(false);
            zeroSuppressionGroupBox.setText(LString.getLocalizedString("RENVONIX_ZERO_SUPPRESSIO"));

            suppressLeadingZerosCheckBox.setControlID("suppressLeadingZerosCheckBox");
            suppressLeadingZerosCheckBox.setLocation(new Point(8, 16));
            suppressLeadingZerosCheckBox.setSize(new Point(65, 20));
            suppressLeadingZerosCheckBox.setTabIndex(0);
            suppressLeadingZerosCheckBox.setText(LString.getLocalizedString("RENVONIX_LEADING"));
            suppressLeadingZerosCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onSuppressLeadingZeroesCheckedChanged"));

            suppressTrailingZerosCheckBox.setControlID("suppressTrailingZerosCheckBox");
            suppressTrailingZerosCheckBox.setLocation(new Point(90, 16));
            suppressTrailingZerosCheckBox.setSize(new Point(65, 20));
            suppressTrailingZerosCheckBox.setTabIndex(1);
            suppressTrailingZerosCheckBox.setText(LString.getLocalizedString("RENVONIX_TRAILING"));
            suppressTrailingZerosCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onSuppressTrailingZeroesCheckedChanged"));

            anglePanel.setControlID("anglePanel");
            anglePanel.setLocation(new Point(6, 162));
            anglePanel.setSize(new Point(192, 69));
            anglePanel.setTabIndex(2);
            anglePanel.setTabStop(false);
            anglePanel.setText("");

            angleGroupBox.setControlID("angleGroupBox");
            angleGroupBox.setLocation(new Point(0, 0));
            angleGroupBox.setSize(new Point(192, 69));
            angleGroupBox.setTabIndex(1);
            angleGroupBox.setTabStop(false);
            angleGroupBox.setText(LString.getLocalizedString("RENVONIX_ANGLE_1"));

            displayUnitsAngleLabel.setControlID("displayUnitsAngleLabel");
            displayUnitsAngleLabel.setLocation(new Point(8, 16));
            displayUnitsAngleLabel.setSize(new Point(76, 16));
            displayUnitsAngleLabel.setTabIndex(0);
            displayUnitsAngleLabel.setTabStop(false);
            displayUnitsAngleLabel.setText(LString.getLocalizedString("RENVONIX_DLG_CHAMFE"));

            displayUnitsAngleComboBox.setControlID("displayUnitsAngleComboBox");
            displayUnitsAngleComboBox.setLocation(new Point(88, 16));
            displayUnitsAngleComboBox.setSize(new Point(96, 21));
            displayUnitsAngleComboBox.setTabIndex(1);
            displayUnitsAngleComboBox.setText("");
            displayUnitsAngleComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            displayUnitsAngleComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onAngleComboChanged"));

            displayUnitsAnglePrecisionLabel.setControlID("displayUnitsAnglePrecisionLabel");
            displayUnitsAnglePrecisionLabel.setLocation(new Point(8, 42));
            displayUnitsAnglePrecisionLabel.setSize(new Point(72, 16));
            displayUnitsAnglePrecisionLabel.setTabIndex(2);
            displayUnitsAnglePrecisionLabel.setTabStop(false);
            displayUnitsAnglePrecisionLabel.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP_1"));

            displayUnitsAnglePrecisionComboBox.setControlID("displayUnitsAnglePrecisionComboBox");
            displayUnitsAnglePrecisionComboBox.setLocation(new Point(88, 40));
            displayUnitsAnglePrecisionComboBox.setSize(new Point(96, 21));
            displayUnitsAnglePrecisionComboBox.setTabIndex(3);
            displayUnitsAnglePrecisionComboBox.setText("");
            displayUnitsAnglePrecisionComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            displayUnitsAnglePrecisionComboBox.addOnEnter(new com.ms.wfc.core.EventHandler(this, "onAnglePrecisionChanged"));
            displayUnitsAnglePrecisionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onAnglePrecisionChanged"));

            massPanel.setControlID("massPanel");
            massPanel.setLocation(new Point(6, 235));
            massPanel.setSize(new Point(192, 43));
            massPanel.setTabIndex(5);
            massPanel.setTabStop(false);
            massPanel.setText(LString.getLocalizedString("RENVONIX_MASS_1"));

            massGroupBox.setControlID("massGroupBox");
            massGroupBox.setLocation(new Point(0, 0));
            massGroupBox.setSize(new Point(192, 43));
            massGroupBox.setTabIndex(2);
            massGroupBox.setTabStop(false);
            massGroupBox.setText(LString.getLocalizedString("RENVONIX_MASS_1"));

            massUnitsLabel.setControlID("massUnitsLabel");
            massUnitsLabel.setLocation(new Point(8, 16));
            massUnitsLabel.setSize(new Point(76, 16));
            massUnitsLabel.setTabIndex(0);
            massUnitsLabel.setTabStop(false);
            massUnitsLabel.setText(LString.getLocalizedString("RENVONIX_UNITS_LABE"));

            massUnitsComboBox.setControlID("massUnitsComboBox");
            massUnitsComboBox.setLocation(new Point(88, 16));
            massUnitsComboBox.setSize(new Point(96, 21));
            massUnitsComboBox.setTabIndex(1);
            massUnitsComboBox.setText("");
            massUnitsComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            massUnitsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onMassUnitsComboChanged"));

            // Starts hidden, as the primary denominator combo does. setDualUnitsComboIndex decides
            // whether it or the dual precision combo is shown.
            dualDenominatorComboBox.setControlID("dualDenominatorComboBox");
            dualDenominatorComboBox.setLocation(new Point(128, 64));
            dualDenominatorComboBox.setSize(new Point(56, 21));
            dualDenominatorComboBox.setTabIndex(6);
            dualDenominatorComboBox.setText("");
            dualDenominatorComboBox.setVisible(false);
            dualDenominatorComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            dualDenominatorComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDualDenominatorComboChanged"));

            dualDenominatorLabel.setControlID("dualDenominatorLabel");
            dualDenominatorLabel.setLocation(new Point(8, 66));
            dualDenominatorLabel.setSize(new Point(91, 16));
            dualDenominatorLabel.setTabIndex(5);
            dualDenominatorLabel.setTabStop(false);
            dualDenominatorLabel.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP"));
            dualDenominatorLabel.setVisible(false);

            dualDisplayUnitsComboBox.setControlID("dualDisplayUnitsComboBox");
            dualDisplayUnitsComboBox.setLocation(new Point(88, 16));
            dualDisplayUnitsComboBox.setSize(new Point(96, 21));
            dualDisplayUnitsComboBox.setTabIndex(1);
            dualDisplayUnitsComboBox.setText("");
            dualDisplayUnitsComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            dualDisplayUnitsComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDualDisplayUnitsComboChanged"));

            dualDisplayUnitsDistancePrecisionComboBox.setControlID("dualDisplayUnitsDistancePrecisionComboBox");
            dualDisplayUnitsDistancePrecisionComboBox.setLocation(new Point(88, 64));
            dualDisplayUnitsDistancePrecisionComboBox.setSize(new Point(96, 21));
            dualDisplayUnitsDistancePrecisionComboBox.setTabIndex(7);
            dualDisplayUnitsDistancePrecisionComboBox.setText("");
            dualDisplayUnitsDistancePrecisionComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            dualDisplayUnitsDistancePrecisionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDualDistancePrecisionChanged"));

            dualDisplayUnitsFormatComboBox.setControlID("dualDisplayUnitsFormatComboBox");
            dualDisplayUnitsFormatComboBox.setLocation(new Point(88, 40));
            dualDisplayUnitsFormatComboBox.setSize(new Point(96, 21));
            dualDisplayUnitsFormatComboBox.setTabIndex(3);
            dualDisplayUnitsFormatComboBox.setText("");
            dualDisplayUnitsFormatComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
            dualDisplayUnitsFormatComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDualUnitsComboSelectionChanged"));

            dualDisplayUnitsFormatLabel.setControlID("dualDisplayUnitsFormatLabel");
            dualDisplayUnitsFormatLabel.setLocation(new Point(8, 42));
            dualDisplayUnitsFormatLabel.setSize(new Point(64, 16));
            dualDisplayUnitsFormatLabel.setTabIndex(2);
            dualDisplayUnitsFormatLabel.setTabStop(false);
            dualDisplayUnitsFormatLabel.setText(LString.getLocalizedString("RENVONIX_FORMAT_LAB"));

            dualGroupBox.setControlID("dualGroupBox");
            dualGroupBox.setLocation(new Point(216, 32));
            dualGroupBox.setSize(new Point(204, 288));
            dualGroupBox.setTabIndex(4);
            dualGroupBox.setTabStop(false);
            dualGroupBox.setText("");

            dualDisplayUnitsLabel.setControlID("dualDisplayUnitsLabel");
            dualDisplayUnitsLabel.setLocation(new Point(8, 16));
            dualDisplayUnitsLabel.setSize(new Point(64, 16));
            dualDisplayUnitsLabel.setTabIndex(0);
            dualDisplayUnitsLabel.setTabStop(false);
            dualDisplayUnitsLabel.setText(LString.getLocalizedString("RENVONIX_UNITS_LABE"));

            dualDisplayUnitsPrecisionLabel.setControlID("dualDisplayUnitsPrecisionLabel");
            dualDisplayUnitsPrecisionLabel.setLocation(new Point(8, 66));
            dualDisplayUnitsPrecisionLabel.setSize(new Point(64, 16));
            dualDisplayUnitsPrecisionLabel.setTabIndex(4);
            dualDisplayUnitsPrecisionLabel.setTabStop(false);
            dualDisplayUnitsPrecisionLabel.setText(LString.getLocalizedString("RENVONIX_DLG_UNITOP_1"));

            showDimensionUnitsCheckBox.setControlID("showDimensionUnitsCheckBox");
            showDimensionUnitsCheckBox.setLocation(new Point(8, 8));
            showDimensionUnitsCheckBox.setSize(new Point(200, 20));
            showDimensionUnitsCheckBox.setTabIndex(1);
            showDimensionUnitsCheckBox.setText(LString.getLocalizedString("RENVONIX_SHOW_DIMEN"));
            showDimensionUnitsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowDimensionUnitsCheckedChanged"));

            spinnerBoxGroupBox.setControlID("spinnerBoxGroupBox");
            spinnerBoxGroupBox.setLocation(new Point(428, 32));
            spinnerBoxGroupBox.setSize(new Point(139, 108));
            spinnerBoxGroupBox.setTabIndex(6);
            spinnerBoxGroupBox.setTabStop(false);
            spinnerBoxGroupBox.setText(LString.getLocalizedString("RENVONIX_SPINNER_IN"));

            spinnerDistanceIncrementLabel.setControlID("spinnerDistanceIncrementLabel");
            spinnerDistanceIncrementLabel.setLocation(new Point(8, 18));
            spinnerDistanceIncrementLabel.setSize(new Point(76, 16));
            spinnerDistanceIncrementLabel.setTabIndex(0);
            spinnerDistanceIncrementLabel.setTabStop(false);
            spinnerDistanceIncrementLabel.setText(LString.getLocalizedString("RENVONIX_DLG_NEWMES"));

            spinnerDistanceIncrementEdit.setControlID("spinnerDistanceIncrementEdit");
            spinnerDistanceIncrementEdit.setLocation(new Point(8, 35));
            spinnerDistanceIncrementEdit.setSize(new Point(120, 20));
            spinnerDistanceIncrementEdit.setTabIndex(1);
            spinnerDistanceIncrementEdit.setText(LString.getLocalizedString("RENVONIX_MEASUREMEN"));
            spinnerDistanceIncrementEdit.setShowSpinner(false);
            spinnerDistanceIncrementEdit.setSpinnerWidth(17);
            spinnerDistanceIncrementEdit.setAcceptEquations(false);
            spinnerDistanceIncrementEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onSpinnerDistanceEditChanged"));
            spinnerDistanceIncrementEdit.setSpinnerIncrement(1.0);

            spinnerAngleIncrementLabel.setControlID("spinnerAngleIncrementLabel");
            spinnerAngleIncrementLabel.setLocation(new Point(8, 64));
            spinnerAngleIncrementLabel.setSize(new Point(70, 16));
            spinnerAngleIncrementLabel.setTabIndex(2);
            spinnerAngleIncrementLabel.setTabStop(false);
            spinnerAngleIncrementLabel.setText(LString.getLocalizedString("RENVONIX_DLG_CHAMFE"));

            spinnerAngleIncrementEdit.setControlID("spinnerAngleIncrementEdit");
            spinnerAngleIncrementEdit.setLocation(new Point(8, 80));
            spinnerAngleIncrementEdit.setSize(new Point(120, 20));
            spinnerAngleIncrementEdit.setTabIndex(3);
            spinnerAngleIncrementEdit.setText(LString.getLocalizedString("RENVONIX_MEASUREMEN"));
            spinnerAngleIncrementEdit.setShowSpinner(false);
            spinnerAngleIncrementEdit.setSpinnerWidth(17);
            spinnerAngleIncrementEdit.setAcceptEquations(false);
            spinnerAngleIncrementEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onSpinnerAngleEditChanged"));

            dualSuppressLeadingZerosCheckBox.setControlID("dualSuppressLeadingZerosCheckBox");
            dualSuppressLeadingZerosCheckBox.setLocation(new Point(8, 16));
            dualSuppressLeadingZerosCheckBox.setSize(new Point(65, 20));
            dualSuppressLeadingZerosCheckBox.setTabIndex(0);
            dualSuppressLeadingZerosCheckBox.setText(LString.getLocalizedString("RENVONIX_LEADING"));
            dualSuppressLeadingZerosCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDualSuppressLeadingZeroesCheckedChanged"));

            dualSuppressTrailingZerosCheckBox.setControlID("dualSuppressTrailingZerosCheckBox");
            dualSuppressTrailingZerosCheckBox.setLocation(new Point(90, 16));
            dualSuppressTrailingZerosCheckBox.setSize(new Point(65, 20));
            dualSuppressTrailingZerosCheckBox.setTabIndex(1);
            dualSuppressTrailingZerosCheckBox.setText(LString.getLocalizedString("RENVONIX_TRAILING"));
            dualSuppressTrailingZerosCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDualSuppressTrailingZeroesCheckedChanged"));

            dualZeroSuppressionPanel.setControlID("dualZeroSuppressionPanel");
            dualZeroSuppressionPanel.setLocation(new Point(8, 116));
            dualZeroSuppressionPanel.setSize(new Point(192, 42));
            dualZeroSuppressionPanel.setTabIndex(1);
            dualZeroSuppressionPanel.setTabStop(false);
            dualZeroSuppressionPanel.setText("");

            dualZeroSuppressionGroupBox.setControlID("dualZeroSuppressionGroupBox");
            dualZeroSuppressionGroupBox.setLocation(new Point(0, 0));
            dualZeroSuppressionGroupBox.setSize(new Point(192, 42));
            dualZeroSuppressionGroupBox.setTabIndex(1);
            dualZeroSuppressionGroupBox.setTabStop(false);
            dualZeroSuppressionGroupBox.setText(LString.getLocalizedString("RENVONIX_ZERO_SUPPRESSIO"));

            dualLengthPanel.setControlID("dualLengthPanel");
            dualLengthPanel.setLocation(new Point(8, 16));
            dualLengthPanel.setSize(new Point(192, 94));
            dualLengthPanel.setTabIndex(0);
            dualLengthPanel.setTabStop(false);
            dualLengthPanel.setText("");

            dualLengthGroupBox.setControlID("dualLengthGroupBox");
            dualLengthGroupBox.setLocation(new Point(0, 0));
            dualLengthGroupBox.setSize(new Point(192, 94));
            dualLengthGroupBox.setTabIndex(0);
            dualLengthGroupBox.setTabStop(false);
            dualLengthGroupBox.setText(LString.getLocalizedString("RENVONIX_LENGTH"));

            showDualDimensionsCheckBox.setControlID("showDualDimensionsCheckBox");
            showDualDimensionsCheckBox.setLocation(new Point(224, 32));
            showDualDimensionsCheckBox.setSize(new Point(150, 16));
            showDualDimensionsCheckBox.setTabIndex(3);
            showDualDimensionsCheckBox.setText(LString.getLocalizedString("RENVONIX_SHOW_DUAL_DIMENSIONS"));
            showDualDimensionsCheckBox.setChecked(false);
            showDualDimensionsCheckBox.setCheckState(CheckState.CHECKED);
            showDualDimensionsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onShowDualDimensionsCheckedChanged"));

            dualPlacementLabel.setControlID("dualPlacementLabel");
            dualPlacementLabel.setLocation(new Point(8, 168));
            dualPlacementLabel.setSize(new Point(76, 16));
            dualPlacementLabel.setTabIndex(2);
            dualPlacementLabel.setTabStop(false);
            dualPlacementLabel.setText(LString.getLocalizedString("RENVONIX_PLACEMENT"));

            dualPlacementCombo.setControlID("dualPlacementCombo");
            dualPlacementCombo.setLocation(new Point(96, 166));
            dualPlacementCombo.setSize(new Point(96, 21));
            dualPlacementCombo.setTabIndex(3);
            dualPlacementCombo.setText("");
            dualPlacementCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
            dualPlacementCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDualPlacementChanged"));

            symbolsGroupBox.setControlID("symbolsGroupBox");
            symbolsGroupBox.setLocation(new Point(428, 147));
            symbolsGroupBox.setSize(new Point(139, 172));
            symbolsGroupBox.setTabIndex(7);
            symbolsGroupBox.setTabStop(false);
            symbolsGroupBox.setText(LString.getLocalizedString("RENVONIX_SYMBOLS"));

            diameterLabel.setControlID("diameterLabel");
            diameterLabel.setLocation(new Point(8, 18));
            diameterLabel.setSize(new Point(60, 16));
            diameterLabel.setTabIndex(0);
            diameterLabel.setTabStop(false);
            diameterLabel.setText(LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER"));

            diameterEdit.setControlID("diameterEdit");
            diameterEdit.setLocation(new Point(80, 16));
            diameterEdit.setSize(new Point(38, 16));
            diameterEdit.setTabIndex(1);
            diameterEdit.setTabStop(true);
            // The initial text is converted with getWesternMBCSString, like later values from
            // setDiameterSymbol. The first refresh replaces it with the mediator's symbol whenever
            // the two differ.
            diameterEdit.setText(CharacterEncoder.getWesternMBCSString(LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER_DEFAULT")));
            diameterEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSymbolTextChanged"));

            diameterDefaultButton.setControlID("diameterDefaultButton");
            diameterDefaultButton.setLocation(new Point(118, 18));
            diameterDefaultButton.setSize(new Point(16, 16));
            diameterDefaultButton.setTabIndex(2);
            diameterDefaultButton.setTabStop(true);
            diameterDefaultButton.setText(CharacterEncoder.getWesternMBCSString(LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER_DEFAULT")));
            diameterDefaultButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDiameterDefaultButtonClicked"));

            radiusLabel.setControlID("radiusLabel");
            radiusLabel.setLocation(new Point(8, 46));
            radiusLabel.setSize(new Point(72, 16));
            radiusLabel.setTabIndex(3);
            radiusLabel.setTabStop(false);
            radiusLabel.setText(LString.getLocalizedString("RENVONIX_SYMBOL_RADIUS"));

            radiusEdit.setControlID("radiusEdit");
            radiusEdit.setLocation(new Point(80, 44));
            radiusEdit.setSize(new Point(50, 16));
            radiusEdit.setTabIndex(4);
            radiusEdit.setTabStop(true);
            radiusEdit.setText(LString.getLocalizedString("RENVONIX_SYMBOL_RADIUS_DEFAULT"));
            radiusEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSymbolTextChanged"));

            thruLabel.setControlID("thruLabel");
            thruLabel.setLocation(new Point(8, 74));
            thruLabel.setSize(new Point(72, 16));
            thruLabel.setTabIndex(5);
            thruLabel.setTabStop(false);
            thruLabel.setText(LString.getLocalizedString("RENVONIX_SYMBOL_THRU"));

            thruEdit.setControlID("thruEdit");
            thruEdit.setLocation(new Point(80, 72));
            thruEdit.setSize(new Point(50, 16));
            thruEdit.setTabIndex(6);
            thruEdit.setTabStop(true);
            thruEdit.setText(LString.getLocalizedString("RENVONIX_SYMBOL_THRU_DEFAULT"));
            thruEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSymbolTextChanged"));

            minLabel.setControlID("minLabel");
            minLabel.setLocation(new Point(8, 104));
            minLabel.setSize(new Point(72, 16));
            minLabel.setTabIndex(7);
            minLabel.setTabStop(false);
            minLabel.setText(LString.getLocalizedString("RENVONIX_SYMBOL_MIN"));

            minEdit.setControlID("minEdit");
            minEdit.setLocation(new Point(80, 102));
            minEdit.setSize(new Point(50, 16));
            minEdit.setTabIndex(8);
            minEdit.setTabStop(true);
            minEdit.setText(LString.getLocalizedString("RENVONIX_SYMBOL_MIN_DEFAULT"));
            minEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSymbolTextChanged"));

            maxLabel.setControlID("maxLabel");
            maxLabel.setLocation(new Point(8, 134));
            maxLabel.setSize(new Point(72, 16));
            maxLabel.setTabIndex(9);
            maxLabel.setTabStop(false);
            maxLabel.setText(LString.getLocalizedString("RENVONIX_SYMBOL_MAX"));

            maxEdit.setControlID("maxEdit");
            maxEdit.setLocation(new Point(80, 132));
            maxEdit.setSize(new Point(50, 16));
            maxEdit.setTabIndex(10);
            maxEdit.setTabStop(true);
            maxEdit.setText(LString.getLocalizedString("RENVONIX_SYMBOL_MAX_DEFAULT"));
            maxEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSymbolTextChanged"));

            // Builds the tree of controls. The page holds the advanced button, the two check boxes
            // and the three outer groups. Each panel wraps one group box, and the panels, not
            // their group boxes, are the children of displayUnitsGroupBox and dualGroupBox.
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                advancedUnitsButton,
                spinnerBoxGroupBox,
                showDimensionUnitsCheckBox,
                showDualDimensionsCheckBox,
                dualGroupBox,
                displayUnitsGroupBox,
                symbolsGroupBox});
            symbolsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                diameterLabel,
                diameterEdit,
                diameterDefaultButton,
                radiusLabel,
                radiusEdit,
                thruLabel,
                thruEdit,
                minLabel,
                minEdit,
                maxLabel,
                maxEdit});
            anglePanel.setNewControls(new com.ms.wfc.ui.Control[] {
                angleGroupBox});
            lengthPanel.setNewControls(new com.ms.wfc.ui.Control[] {
                lengthGroupBox});
            zeroSuppressionPanel.setNewControls(new com.ms.wfc.ui.Control[] {
                zeroSuppressionGroupBox});
            dualLengthPanel.setNewControls(new com.ms.wfc.ui.Control[] {
                dualLengthGroupBox});
            dualZeroSuppressionPanel.setNewControls(new com.ms.wfc.ui.Control[] {
                dualZeroSuppressionGroupBox});
            massPanel.setNewControls(new com.ms.wfc.ui.Control[] {
                massGroupBox});
            // Mass sits inside displayUnitsGroupBox through massPanel, which is the group that
            // hideMassProperties hides from within.
            displayUnitsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                anglePanel,
                lengthPanel,
                zeroSuppressionPanel,
                massPanel});
            dualGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                dualLengthPanel,
                dualZeroSuppressionPanel,
                dualPlacementLabel,
                dualPlacementCombo});
            spinnerBoxGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                spinnerDistanceIncrementLabel,
                spinnerDistanceIncrementEdit,
                spinnerAngleIncrementLabel,
                spinnerAngleIncrementEdit});
            zeroSuppressionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                suppressTrailingZerosCheckBox,
                suppressLeadingZerosCheckBox});
            dualZeroSuppressionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                dualSuppressTrailingZerosCheckBox,
                dualSuppressLeadingZerosCheckBox});
            massGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                massUnitsLabel,
                massUnitsComboBox});
            angleGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                displayUnitsAnglePrecisionComboBox,
                displayUnitsAngleLabel,
                displayUnitsAngleComboBox,
                displayUnitsAnglePrecisionLabel});
            // Holds both detail rows, precision and denominator, at the same coordinates. Only
            // their visibility, set by setUnitsComboIndex, separates them.
            lengthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                displayUnitsLabel,
                displayUnitsComboBox,
                displayUnitsFormatLabel,
                displayUnitsFormatComboBox,
                displayUnitsPrecisionLabel,
                displayUnitsDistancePrecisionComboBox,
                denominatorComboBox,
                denominatorLabel});
            dualLengthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                dualDisplayUnitsLabel,
                dualDisplayUnitsComboBox,
                dualDisplayUnitsFormatLabel,
                dualDisplayUnitsFormatComboBox,
                dualDisplayUnitsPrecisionLabel,
                dualDisplayUnitsDistancePrecisionComboBox,
                dualDenominatorComboBox,
                dualDenominatorLabel});
        }

		/// <summary>
		/// PageHelper that carries values from the mediator to the controls and decides whether OK
		/// may be enabled. As a nested class it reaches the page's private setters and its
		/// canUpdateUnits field.
		/// </summary>
		public class UnitOptionsPageHelper : PageHelper
		{
			private UnitOptionsPage page;
			public readonly UnitOptionsMediator mediator;
			/// <summary>
			/// Returns false whenever the page cannot update units, whatever the mediator says.
			/// Otherwise mediator.canCommit decides. Example: canUpdateUnits true with canCommit
			/// false gives false.
			/// </summary>
			public override bool canEnableOk(StandardDialog dialog)
			{
				bool enableOk = false;
				if (page.canUpdateUnits)
					enableOk = mediator.canCommit();
				return enableOk;
			}
			/// <summary>
			/// Copies every mediator value into the page. The units combos go first, then the
			/// format rows, which read precision and denominator from the mediator, then the
			/// remaining combos, check boxes, edits and symbols. Each setter raises insideChange,
			/// so no handler writes these values back.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				page.setDisplayUnitsComboBox(mediator.getDisplayUnits());
				page.setDualDisplayUnitsComboBox(mediator.getDualUnits());
				page.setUnitsComboIndex(mediator.useDecimals());
				page.setDualUnitsComboIndex(mediator.useDualDecimals());
				page.setAngleComboIndex(mediator.getAngleUnits());
				page.setMassComboIndex(mediator.getMassUnits());
				page.setAnglePrecisionCombo(mediator.getAnglePrecision());
				page.setShowDimensionUnits(mediator.getShowDimensionUnits());
				page.setSpinnerAngleEdit(mediator.getAngleIncrements());
				page.setSpinnerDistanceEdit(mediator.getDistanceIncrements());
				page.setAutoExplodeDistanceEdit(mediator.getExplodeDistance());
				// The mediator stores show-leading-zero and the box means suppress, so the value
				// is negated: a mediator value of true loads as unchecked.
				page.setSuppressLeadingZeros(mediator.getShowLeadingZeros() == false);
				page.setSuppressTrailingZeros(mediator.getTrailingZerosStatus());
				page.setDualSuppressLeadingZeros(mediator.getShowDualDimLeadingZeros() == false);
				page.setDualSuppressTrailingZeros(mediator.getShowDualDimTrailingZeroStatus());
				// Sets only the check box. The dual controls' enabled state is applied by
				// updateDualDimensionGroup, which this refresh does not call.
				page.setShowDualDimensions(mediator.showDualDimensions());
				page.setDualPlacementComboIndex(mediator.getDualDimToPrimaryDimPosition());
				page.setDiameterSymbol(mediator.getDiameterSymbol());
				page.setRadiusSymbol(mediator.getRadiusSymbol());
				page.setTHRUSymbol(mediator.getTHRUSymbol());
				page.setMINSymbol(mediator.getMINSymbol());
				page.setMAXSymbol(mediator.getMAXSymbol());
				// Runs last, after all other values are loaded. resetUnitsFormat then resets the
				// increment formats and writes the distance increment and mass index again.
				if (mediator.hasUnitsChanged())
				{
					page.resetUnitsFormat();
				}
			}
			/// <summary>
			/// The base receives the control and the mediator as a Mediator. The page and the typed
			/// mediator are kept for the overrides. initMediator passes the page as both page and
			/// control, and the same mediator for both mediator parameters.
			/// </summary>
			public UnitOptionsPageHelper(UnitOptionsPage page, UserControl control, Mediator baseMediator, UnitOptionsMediator unitMediator) : base(control, baseMediator)
			{
				this.page = page;
				mediator = unitMediator;

			}
		}
	} // end of class UnitOptionsPage
} // end of package
