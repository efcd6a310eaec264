/*
 * Fills the dimension-style page's tabs from the mediator and writes tolerance edits back to it.
 * populateDialog calls one populate method per tab, then the header, and sets the shared
 * insideChange flag first. Each change handler here returns early while that flag is true, so
 * control values set by code are not echoed back into the mediator; the handlers set the same flag
 * while they adjust their own controls. setupUnitsComboBox fills the format, units, denominator
 * and precision lists, and the populate methods later select items from them by index or by value.
 * The precision helpers move the current precision between the decimal-places combo and the
 * fraction-denominator combo when the display format changes.
 */
namespace com.renvonix.engineering.ui
{
	using System;
	using com.renvonix.engineering.client;
	using com.renvonix.client;
	using com.renvonix.ui;
	using com.renvonix.engineering.app;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.engineering;
	using Control = System.Windows.Forms.Control;
	using Label = System.Windows.Forms.Label;
	using com.ms.win32;
	using com.ms.wfc.app;
	using com.ms.wfc.ui;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.renvonix.utils;
	/// <summary>
	/// Summary description for DimensionStylesPage
	/// Description: Page used for completing Dimension Styles information
	/// </summary>
	public partial class DimensionStylesPage : StandardPage
	{
		/// <summary>
		/// Reacts to a change of tolerance method. A negative index means nothing is selected; it
		/// is replaced by 0 and the combo is set to match, so the mediator never receives -1. The
		/// same index is then passed to enableToleranceEditing, which is also how
		/// populateUnitsAndToleranceTab finishes, so the editable fields follow the method whether
		/// it came from the user or from the mediator.
		/// </summary>
		private void onToleranceMethodChanged(object source, Event @event)
		{
			// Events raised while the page is populating, or while another handler is updating
			// controls, are ignored here.
			if (insideChange)
				return;
			insideChange = true;

			int toleranceMethodSelectedIndex = toleranceMethodsComboBox.getSelectedIndex();
			if (toleranceMethodSelectedIndex < 0)
			{
				//item is not selected, select the first item
				toleranceMethodSelectedIndex = 0;
				// This call can raise the change event again; insideChange is already true, so the
				// nested call returns at once.
				toleranceMethodsComboBox.setSelectedIndex(toleranceMethodSelectedIndex);
			}

			mediator.setToleranceType(toleranceMethodSelectedIndex);
			enableToleranceEditing(toleranceMethodSelectedIndex);
			insideChange = false;

		}

		/// <summary>
		/// Handles the length upper tolerance. A negative entry is made positive and written back
		/// into the edit, so -0.05 is shown as 0.05 and stored as 0.05. The false flag marks a
		/// length value; populateUnitsAndToleranceTab reads the same slot with
		/// getToleranceUpperValue(false).
		/// </summary>
		private void onToleranceLengthUpperValueChanged(object source, Event @event)
		{
			if (insideChange)
				return;
			insideChange = true;

			double upperValue = toleranceUpperValueEdit.getDoubleValue();
			if (upperValue < 0)
			{
				upperValue = Math.Abs(upperValue);
				toleranceUpperValueEdit.setValue(upperValue);
			}
			mediator.setToleranceUpperValue(upperValue, false);
			insideChange = false;
		}

		/// <summary>
		/// Angle counterpart of the length handler above. The value is made non-negative in the
		/// same way, and the true flag marks it as an angle value, matching the
		/// getToleranceUpperValue(true) read used to fill this edit.
		/// </summary>
		private void onToleranceAngleUpperValueChanged(object source, Event @event)
		{
			if (insideChange)
				return;
			insideChange = true;

			double upperValue = toleranceUpperValueAngleEdit.getDoubleValue();
			if (upperValue < 0)
			{
				upperValue = Math.Abs(upperValue);
				toleranceUpperValueAngleEdit.setValue(upperValue);
			}
			mediator.setToleranceUpperValue(upperValue, true);
			insideChange = false;
		}
		

		/// <summary>
		/// Carries the current dual precision across when the dual format changes. For fractional
		/// display, it reads the decimal-places item and converts it with getFromPowerofTwo into a
		/// denominator selection. For decimal display, it converts the selected denominator back
		/// with getThePowerofTwo and clamps the result with getValidPrecision. In both branches, an
		/// empty selection falls back to the distance factory's current precision.
		/// </summary>
		private void precisionUpdateWhenDualUnitsFormatChange()
		{
			if (mediator.getDualDisplayType() == SegmentType.FRACTIONAL_SEGMENT)
			{
				Object itemToRead = dualUnitsDistancePrecisionComboBox.getSelectedItem();
				// The selected item is a boxed int placed by setItems in setupUnitsComboBox, so
				// the cast unboxes it; null means nothing is selected.
				int tempPrec = (itemToRead != null) ? ((System.Int32)itemToRead) : mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
				dualUnitsDenominatorComboBox.setSelectedItem(UnitOptions.getFromPowerofTwo(tempPrec));
			}
			else
			{
				Object itemToRead = dualUnitsDenominatorComboBox.getSelectedItem();
				int tempPrec = (itemToRead != null) ? UnitOptions.getThePowerofTwo((System.Int32)itemToRead) : mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
				dualUnitsDistancePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(tempPrec));
			}
		}

		/// <summary>
		/// Primary-units counterpart of precisionUpdateWhenDualUnitsFormatChange, driven by
		/// mediator.getDisplayType() and the primary combos.
		/// </summary>
		private void precisionUpdateWhenPrimaryUnitsFormatChanged()
		{
			if (mediator.getDisplayType() == SegmentType.FRACTIONAL_SEGMENT)
			{
				Object itemToRead = primaryUnitsDistancePrecisionComboBox.getSelectedItem();
				int tempPrec = (itemToRead != null) ? ((System.Int32)itemToRead) : mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
				primaryUnitsDenominatorComboBox.setSelectedItem(UnitOptions.getFromPowerofTwo(tempPrec));
			}
			else
			{
				Object itemToRead = primaryUnitsDenominatorComboBox.getSelectedItem();
				int tempPrec = (itemToRead != null) ? UnitOptions.getThePowerofTwo((System.Int32)itemToRead) : mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
				primaryUnitsDistancePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(tempPrec));
			}
		}


		/// <summary>
		/// Copies the arrowhead sizes and styles, arrow placement, circular-dimension option and
		/// spacing distances from the mediator into the lines-and-arrows controls, then enables
		/// their three group boxes.
		/// </summary>
		private void populateLinesAndArrowsTab()
		{
			// dim arrowhead group
			arrowLengthEdit.setValue(mediator.getArrowHeadLength());
			arrowWidthEdit.setValue(mediator.getArrowHeadWidth());
			firstArrowTypeFigureComboBox.setSelectedArrowStyle(mediator.getFirstArrowHeadStyle());
			secondArrowTypeFigureComboBox.setSelectedArrowStyle(mediator.getSecondArrowHeadStyle());

			arrowPositionCombo.setSelectedHelper(mediator.getDimLinePlacement());
			// Placement 0, 1 and 2 pick the smart, inside and outside pictures. Any other value
			// leaves the current picture unchanged.
			switch (mediator.getDimLinePlacement())
			{
				case 2:
					arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_OUTSIDE);
					break;
				case 1:
					arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_INSIDE);
					break;
				case 0:
					arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_SMART);
					break;
				default:
					break;
			}

			// circular dimension options    
			circularDimensionOptionsGroupBox.setVisible(mediator.getAllowDiametricDisplayOption());
			// The circular-options group is hidden when the mediator disallows the diametric
			// option, but its combo is still set, so the value is in place if the group is shown.
			circularDimensionCombo.setSelectedHelper(mediator.getDiametricDisplayOption());



			// dim spacing control group
			extensionGapEdit.setValue(mediator.getExtensionGap());
			extensionOvershootEdit.setValue(mediator.getExtensionOvershoot());
			shoulderLengthEdit.setValue(mediator.getShoulderLength());
			textGapEdit.setValue(mediator.getTextGap());
			dimLineOvershootEdit.setValue(mediator.getDimLineOvershoot());
			spacingControlPictureBox.setImage(SPACING_CONTROL_ENABLE);

			dimArrowHeadGroupBox.setEnabled(true);
			circularDimensionOptionsGroupBox.setEnabled(true);
			dimSpacingControlGroupBox.setEnabled(true);
		}


		/// <summary>
		/// Loads the primary units, format, zero suppression and tolerance controls. The tab ends
		/// by enabling the tolerance fields for the stored tolerance type.
		/// </summary>
		private void populateUnitsAndToleranceTab()
		{
			// XOR with true negates the value. The "suppress" checkboxes are therefore checked
			// when the mediator's "show" flag is false: a show-leading-zero value of true leaves
			// the box unchecked.
			bool inverse = true;
			// primary units group
			primaryUnitsGroupBox.setEnabled(true);
			// The internal unit code is reduced modulo 10 to get the combo index, so a code of 13
			// would select index 3. The index relies on the entry order set in setupUnitsComboBox.
			primaryUnitsComboBox.setSelectedIndex(mediator.getInternalLengthUnits() % 10);
			primaryUnitsAngleComboBox.setSelectedIndex(mediator.getInternalAngleUnits() % 10);
			populatePrimaryFormatAndPrecision();
			// primary format group  
			suppressPrimaryDimLeadingZerosCheckBox.setChecked((mediator.getShowLeadingZero() ^ inverse));
			suppressPrimaryDimTrailingZerosCheckBox.setChecked((mediator.getShowPrimaryDimTrailingZeros() ^ inverse));
			showAsReferenceDimCheckBox.setChecked(mediator.getShowParenthesis());
			showPrimaryDimUnitsCheckBox.setChecked(mediator.getShowPrimaryDimUnits());

			// primary tolerance options   
			toleranceMethodsComboBox.setSelectedIndex(mediator.getToleranceType());
			// Each pair of edits gets its format before its values are loaded. Length values are
			// read with the false flag and angle values with the true flag.
			MeasurementFormat format = mediator.getDistanceToleranceFormat();
			toleranceUpperValueEdit.setFormat(format);
			toleranceLowerValueEdit.setFormat(format);
			toleranceUpperValueEdit.setValue(mediator.getToleranceUpperValue(false));
			toleranceLowerValueEdit.setValue(mediator.getToleranceLowerValue(false));

			format = mediator.getAngleToleranceFormat();
			toleranceUpperValueAngleEdit.setFormat(format);
			toleranceLowerValueAngleEdit.setFormat(format);
			toleranceUpperValueAngleEdit.setValue(mediator.getToleranceUpperValue(true));
			toleranceLowerValueAngleEdit.setValue(mediator.getToleranceLowerValue(true));

			if (!toleranceDimTextFontButton.Equals(mediator.getToleranceFont().getFont()))
			{
				toleranceDimTextFontButton.setFont(mediator.getToleranceFont().getFont());
			}
			toleranceFormatGroupBox.setEnabled(true);
			// This matches the final step of onToleranceMethodChanged, so the enabled tolerance
			// fields follow the stored type.
			enableToleranceEditing(mediator.getToleranceType());
		}


		/// <summary>
		/// Loads the text font, text placement and the dimension symbol fields from the mediator.
		/// </summary>
		private void populateTextTab()
		{

			// text font group
			if (!dimTextFontButton.Equals(mediator.getFont().getFont()))
			{
				dimTextFontButton.setFont(mediator.getFont().getFont());
			}

			// text placement group
			int alignment = mediator.getAnnotationPlacement();

			dimTextPlacementComboBox.setSelectedHelper(alignment);
					
			// alignment cannot be edited if not enabled -- typically new dimStyles and synced DimStyles
			if (!mediator.getAllowAlignmentChange())
			{
				// Passing 1 stores placement 1 in the mediator and rebuilds the placement combo
				// through freezeDimensionTextAlignment. This overrides the alignment selected just
				// above.
				freezeDimensionTextAlignment(1);
			}

			// symbols group
			String symbol = mediator.getDiameterSymbol();
			// The diameter symbol is converted with getWesternMBCSString, and the edit is only
			// rewritten when its text differs. The other symbol edits are set unconditionally.
			String diaString = CharacterEncoder.getWesternMBCSString(symbol);
			if (!diameterSymbolEdit.getText().Equals(diaString))
			{
				diameterSymbolEdit.setText(diaString);
			}
			radiusSymbolEdit.setText(mediator.getRadiusSymbol());
			thruSymbolEdit.setText(mediator.getTHRUSymbol());
			minSymbolEdit.setText(mediator.getMINSymbol());
			maxSymbolEdit.setText(mediator.getMAXSymbol());
		}

		private void populateHeader()
		{
			dimStyleComboBox.setEnabled(true);
			createDimStyleButton.setEnabled(true);
			// The delete button is enabled only when the mediator allows deleting the current
			// workspace dimension style, checked by its id.
			deleteDimStyleButton.setEnabled(mediator.canDeleteDimStyle(mediator.getCurrentWorkspaceDimStyle().getId()));
		}
		/// <summary>
		/// Loads the alternate-units tab. The show-dual-dimensions flag sets the enabled state of
		/// nearly every control on it. Values are still loaded while the controls are disabled, so
		/// they are already in place when dual dimensions are switched on.
		/// </summary>
		private void populateAlternateUnitsTab()
		{
			bool inverse = true;

			// show dual dim group
			bool showDualDimension = mediator.getShowDualDimensions();
			showDualDimensionsCheckBox.setChecked(showDualDimension);
			showDualDimensionsCheckBox.setEnabled(true);

			int alignment = mediator.getDualDimToPrimaryDimPosition();
			dualDimensionPlacementComboBox.setSelectedHelper(alignment);

			// Position 0, 1 and 2 pick the above, below and right pictures. Any other value leaves
			// the picture unchanged.
			switch (alignment)
			{
				case 2:
					dualDimensionPlacementPictureBox.setImage(DUAL_POSITION_RIGHT);
					break;
				case 1:
					dualDimensionPlacementPictureBox.setImage(DUAL_POSITION_BELOW);
					break;
				case 0:
					dualDimensionPlacementPictureBox.setImage(DUAL_POSITION_ABOVE);
					break;
				default:
					break;
			}

			// dim placement group
			dualDimensionPlacementComboBox.setEnabled(showDualDimension);
			dualDimensionsPlacementGroupBox.setEnabled(showDualDimension);

			// zero suppression
			suppressDualDimLeadingZerosCheckBox.setEnabled(showDualDimension);
			suppressDualDimTrailingZerosCheckBox.setEnabled(showDualDimension);
			// The same negation as on the primary tab: a "show" flag of true leaves its "suppress"
			// box unchecked.
			suppressDualDimLeadingZerosCheckBox.setChecked((mediator.getShowDualDimLeadingZero() ^ inverse));
			suppressDualDimTrailingZerosCheckBox.setChecked((mediator.getShowDualDimTrailingZeros() ^ inverse));
			dualUnitsZeroSuppressionGroupBox.setEnabled(showDualDimension);

			// dual units options
			dualUnitsComboBox.setSelectedIndex(mediator.getInternalDualLengthUnits() % 10);
			dualUnitsComboBox.setEnabled(showDualDimension);
			dualUnitsAngleComboBox.setSelectedIndex(mediator.getInternalDualAngleUnits() % 10);
			dualUnitsAngleComboBox.setEnabled(showDualDimension);
			dualUnitsLengthGroupBox.setEnabled(showDualDimension);
			dualUnitsAngleGroupBox.setEnabled(showDualDimension);
			dualUnitsGroupBox.setEnabled(showDualDimension);
			// populateDualFormatAndPrecision reads the show flag again and disables the dual
			// precision combos when dual dimensions are off.
			populateDualFormatAndPrecision();
		}

		/**
		 * populates all the dialog values with the values from the mediator
		 */

		private void populateDialog()
		{
			// The flag is raised before any control is touched and cleared once the header and
			// checkAndDisableHorzAbove have run, so selections made while populating are not sent
			// back to the mediator as edits.
			insideChange = true;

			populateLinesAndArrowsTab();
			populateUnitsAndToleranceTab();
			populateTextTab();
			populateAlternateUnitsTab();
			populateHeader();		

			checkAndDisableHorzAbove();
			insideChange = false;
		}


		/// <summary>
		/// Resets the format of every length and angle edit on the page. It then applies the
		/// unit-options distance increment, in millimetres, as the spinner step of the seven
		/// lines-and-arrows distance edits; the tolerance edits only have their format reset.
		/// </summary>
		private void resetUnitFormat()
		{
			arrowLengthEdit.resetFormat();
			arrowWidthEdit.resetFormat();
			dimLineOvershootEdit.resetFormat();
			extensionOvershootEdit.resetFormat();
			extensionGapEdit.resetFormat();
			shoulderLengthEdit.resetFormat();
			textGapEdit.resetFormat();
			toleranceUpperValueEdit.resetFormat();
			toleranceLowerValueEdit.resetFormat();
			toleranceUpperValueAngleEdit.resetFormat();
			toleranceLowerValueAngleEdit.resetFormat();

			UnitOptionsMediator unitMediator= owner.getEngineeringContext().getUnitOptionsMediator();
			double inc = unitMediator.getDistanceIncrementsInMM();
			arrowLengthEdit.setSpinnerIncrement(inc);
			arrowWidthEdit.setSpinnerIncrement(inc);
			dimLineOvershootEdit.setSpinnerIncrement(inc);
			textGapEdit.setSpinnerIncrement(inc);
			shoulderLengthEdit.setSpinnerIncrement(inc);
			extensionGapEdit.setSpinnerIncrement(inc);
			extensionOvershootEdit.setSpinnerIncrement(inc);
		}


        /// <summary>
        /// Stores the given placement in the mediator, when one exists, and rebuilds the placement
        /// combo. For inputs 0 to 3, exactly one of the right, left, center and smart flags is
        /// true; any other value sets none of them. It then marks the placement as frozen.
        /// insideChange is raised and cleared here, so it is false when this method returns.
        /// </summary>
        private void freezeDimensionTextAlignment(int alignment)
        {
            insideChange = true;

            if (mediator != null)
            {
                mediator.setAnnotationPlacement(alignment);
            }

            bool center = (alignment == 2);
            bool left = (alignment == 1);
            bool right = (alignment == 0);
            bool smart = (alignment == 3);
            resetTextPlacementComboBox(center, left, right, smart);
            frozenAnnotationPlacement = true;
            insideChange = false;
        }

		/// <summary>
		/// Sets rich text on a FlatRichEdit. A null or empty string clears the control between
		/// suspendLayout and resumeLayout.
		/// </summary>
		private void setRTF(
			FlatRichEdit control,
			String rtfString)
		{
			if (rtfString == null || rtfString.Equals(""))
			{
				control.suspendLayout();
				control.clear();
				control.resumeLayout();
			}
			else
			{
				// The text is only replaced when it differs from the current RTF. The selection
				// start and end are saved before the replacement and restored after it, so the
				// selection keeps the same character offsets.
				if (!control.getRTF().Equals(rtfString))
				{
					//save selectionStart
					//save selectionEnd
					control.suspendLayout();
					int selectionStart = control.getSelectionStart();
					int selectionEnd = control.getSelectionEnd();

					//work around aglComboBox bug where selected indices are lost when 
					//selecting all text and replacing with a blank
					if (rtfString.Length == 0)
					{
						control.selectAll();
						control.setSelText(rtfString);
					}
					else
					{
						control.setRTF(rtfString);
					}
					//restore selectionStart and selectionEnd
					control.setSelectionStart(selectionStart);
					control.setSelectionEnd(selectionEnd);
					control.resumeLayout();
				}
			}
		}

		/// <summary>
		/// Scans every item, casting each to NameValuePair and unboxing its value as Int32, and
		/// selects each index whose value matches. The loop does not stop at the first match, so
		/// with duplicate values the last one stays selected. With no match, the selection is left
		/// unchanged.
		/// </summary>
		private void setSelectedEntryInComboBox(
			FlatComboBox comboBox,
			int selectedValue)
		{
			for (int i = 0; i < comboBox.getItemCount(); i++)
			{
				if (selectedValue == ((System.Int32)((NameValuePair)comboBox.getItem(i)).getValue()))
				{
					comboBox.setSelectedIndex(i);
				}
			}
		}


		/// <summary>
		/// Fills one set of units combos with localized entries. addEntryToComboBox receives each
		/// entry's value together with the current value for its group.
		/// </summary>
		private void setupUnitsComboBox(
			FlatComboBox denominatorCombo,
			int precision,
			FlatComboBox formatCombo,
			int formatType,
			FlatComboBox unitsCombo,
			int unitsType,
			FlatComboBox precisionComboBox,
			int angleType,
			FlatComboBox angleUnitsCombo,
			FlatComboBox anglePrecisionComboBox)
		{
			insideChange = true;

			
			// Decimals is added before fractions. The populate methods select the format with
			// setSelectedIndex(displayType), so they depend on this order.
			addEntryToComboBox(
				formatCombo,
				LString.getLocalizedString("DECIMALS"),
				SegmentType.DECIMAL_SEGMENT,
				formatType);
			addEntryToComboBox(
				formatCombo,
				LString.getLocalizedString("FRACTIONS"),
				SegmentType.FRACTIONAL_SEGMENT,
				formatType);

            // The denominators are the powers of two from 2 to 256.
            denominatorCombo.setItems(new Object[] { 2, 4, 8, 16, 32, 64, 128, 256 });

			// The order millimetres, centimetres, metres, inches, feet, feet and inches is the
			// order that the modulo-10 unit index in the populate methods addresses.
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("MILLIMETERS"),
				IRenvonixUnitsConstants.MILLIMETERS,
				unitsType);
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("CENTIMETERS"),
				IRenvonixUnitsConstants.CENTIMETERS,
				unitsType);
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("METERS"),
				IRenvonixUnitsConstants.METERS,
				unitsType);
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("INCHES"),
				IRenvonixUnitsConstants.INCHES,
				unitsType);
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("FEET"),
				IRenvonixUnitsConstants.FEET,
				unitsType);
			addEntryToComboBox(
				unitsCombo,
				LString.getLocalizedString("FEET_AND_INCHES"),
				IRenvonixUnitsConstants.FEET_AND_INCHES,
				unitsType);
			addEntryToComboBox(
				angleUnitsCombo,
				LString.getLocalizedString("DEGREES"),
				IRenvonixUnitsConstants.DEGREES,
				angleType);
			addEntryToComboBox(
				angleUnitsCombo,
				LString.getLocalizedString("DEGREES_MINUTES"),
				IRenvonixUnitsConstants.DEGREE_MINUTES,
				angleType);
			addEntryToComboBox(
				angleUnitsCombo,
				LString.getLocalizedString("DEGREES_MINUTES_SECONDS"),
				IRenvonixUnitsConstants.DEGREES_MINUTES_SECONDS,
				angleType);
			addEntryToComboBox(
				angleUnitsCombo,
				LString.getLocalizedString("RADIANS"),
				IRenvonixUnitsConstants.RADIANS,
				angleType);

            // Both the decimal and the angle precision offer 0 to 6 places, as boxed ints that the
            // precision helpers unbox.
            precisionComboBox.setItems(new Object[] { 0, 1, 2, 3, 4, 5, 6 });
            anglePrecisionComboBox.setItems(new Object[] { 0, 1, 2, 3, 4, 5, 6 });

			insideChange = false;
		}

		/// <summary>
		/// Shows exactly one of the two distance-precision controls. In fractional display the
		/// denominator combo is shown; in decimal display the decimal-places combo is shown. The
		/// angle precision is always a decimal-places selection.
		/// </summary>
		private void populatePrimaryFormatAndPrecision()
		{
			int precision = mediator.getUnitPrecision();
			int displayType = mediator.getDisplayType();
			primaryUnitsFormatComboBox.setEnabled(true);
			primaryUnitsFormatComboBox.setSelectedIndex(displayType);
			if (displayType == SegmentType.FRACTIONAL_SEGMENT)
			{
				primaryUnitsDenominatorComboBox.setSelectedItem(UnitOptions.getFromPowerofTwo(precision));

				//Also Write the combobox for the precision
				primaryUnitsDistancePrecisionLabel.hide();
				primaryUnitsDistancePrecisionComboBox.hide();
				primaryUnitsDenominatorLabel.show();
				primaryUnitsDenominatorComboBox.show();
			}
			else
			{
				primaryUnitsDistancePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(precision));

				//Also Write the combobox for the precision
				primaryUnitsDenominatorLabel.hide();
				primaryUnitsDenominatorComboBox.hide();
				primaryUnitsDistancePrecisionLabel.show();
				primaryUnitsDistancePrecisionComboBox.show();

				// In decimal display, the format combo stays enabled only for inches or feet and
				// inches, so fractions can be chosen only with those units. Any other unit, such
				// as millimetres, disables it.
				switch (mediator.getInternalLengthUnits())
				{
					case IRenvonixUnitsConstants.INCHES:
					case IRenvonixUnitsConstants.FEET_AND_INCHES:
						break;
					default:
						primaryUnitsFormatComboBox.setEnabled(false);
						break;
				}
			}
			
			int anglePrecision = mediator.getAnglePrecision();

            primaryUnitsAnglePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(anglePrecision));
		}

		/// <summary>
		/// Dual-units version of populatePrimaryFormatAndPrecision. In addition, when dual
		/// dimensions are off, the three dual precision combos are disabled, and so is the format
		/// combo, whatever the unit.
		/// </summary>
		private void populateDualFormatAndPrecision()
		{
			bool showDualDims = mediator.getShowDualDimensions();
			
			int precision = mediator.getDualUnitPrecision();
			int displayType = mediator.getDualDisplayType();
			dualUnitsFormatComboBox.setEnabled(true);
			dualUnitsFormatComboBox.setSelectedIndex(displayType);
			if (displayType == SegmentType.FRACTIONAL_SEGMENT)
			{
				dualUnitsDenominatorComboBox.setSelectedItem(UnitOptions.getFromPowerofTwo(precision));

				//Also Write the combobox for the precision
				dualUnitsDistancePrecisionLabel.hide();
				dualUnitsDistancePrecisionComboBox.hide();
				dualUnitsDenominatorLabel.show();
				dualUnitsDenominatorComboBox.show();
			}
			else
			{
				dualUnitsDistancePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(precision));

				//Also Write the combobox for the precision
				dualUnitsDenominatorLabel.hide();
				dualUnitsDenominatorComboBox.hide();
				dualUnitsDistancePrecisionLabel.show();
				dualUnitsDistancePrecisionComboBox.show();

				switch (mediator.getInternalDualLengthUnits())
				{
					case IRenvonixUnitsConstants.INCHES:
					case IRenvonixUnitsConstants.FEET_AND_INCHES:
						break;
					default:
						dualUnitsFormatComboBox.setEnabled(false);
						break;
				}
			}
			int anglePrecision = mediator.getDualAnglePrecision();
			dualUnitsAnglePrecisionComboBox.setSelectedItem(UnitOptions.getValidPrecision(anglePrecision));

			dualUnitsDistancePrecisionComboBox.setEnabled(showDualDims);
			dualUnitsDenominatorComboBox.setEnabled(showDualDims);
			dualUnitsAnglePrecisionComboBox.setEnabled(showDualDims);
			if (!showDualDims)
			{
				dualUnitsFormatComboBox.setEnabled(false);
			}
		}


		/**
		 *  associates each swingify control with its label
		 */

		private void mapControls()
		{
			// Links each control to its caption label. Both arrow-type combos share one label.
			dimStyleComboBox.setCaptionLabel(dimStyleLabel);

			firstArrowTypeFigureComboBox.setCaptionLabel(dimArrowTypeLabel);
			secondArrowTypeFigureComboBox.setCaptionLabel(dimArrowTypeLabel);
			arrowWidthEdit.setCaptionLabel(arrowWidthLabel);
			arrowLengthEdit.setCaptionLabel(arrowLengthLabel);
			arrowPositionCombo.setCaptionLabel(arrowPositionLabel);

			primaryUnitsComboBox.setCaptionLabel(primaryUnitsLabel);
			primaryUnitsFormatComboBox.setCaptionLabel(primaryUnitsFormatLabel);
			primaryUnitsDenominatorComboBox.setCaptionLabel(primaryUnitsDenominatorLabel);
			primaryUnitsDistancePrecisionComboBox.setCaptionLabel(primaryUnitsDistancePrecisionLabel);
			primaryUnitsAngleComboBox.setCaptionLabel(primaryUnitsAngleLabel);
			primaryUnitsAnglePrecisionComboBox.setCaptionLabel(primaryUnitsAnglePrecisionLabel);

			toleranceMethodsComboBox.setCaptionLabel(toleranceMethodsLabel);
			toleranceLowerValueEdit.setCaptionLabel(toleranceLowerValueLabel);
			toleranceLowerValueAngleEdit.setCaptionLabel(toleranceAngleLowerValueLabel);

			dimTextPlacementComboBox.setCaptionLabel(dimTextPlacementLabel);
			diameterSymbolEdit.setCaptionLabel(diameterSymbolLabel);
			radiusSymbolEdit.setCaptionLabel(radiusSymbolLabel);
			thruSymbolEdit.setCaptionLabel(thruSymbolLabel);
			minSymbolEdit.setCaptionLabel(minSymbolLabel);
			maxSymbolEdit.setCaptionLabel(maxSymbolLabel);

			dualUnitsComboBox.setCaptionLabel(dualUnitsLabel);
			dualUnitsFormatComboBox.setCaptionLabel(dualUnitsFormatLabel);
			dualUnitsDistancePrecisionComboBox.setCaptionLabel(dualUnitsDistancePrecisionLabel);
			dualUnitsDenominatorComboBox.setCaptionLabel(dualUnitsDenominatorLabel);
			dualUnitsAngleComboBox.setCaptionLabel(dualUnitsAngleLabel);
			dualUnitsAnglePrecisionComboBox.setCaptionLabel(dualUnitsAnglePrecisionLabel);
		}
	}
}
