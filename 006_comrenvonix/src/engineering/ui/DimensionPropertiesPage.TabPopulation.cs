/*
 * Fills the dimension properties dialog's tabs from the mediator, which supplies every displayed
 * value, and then highlights controls whose property differs among several edited dimensions. The
 * populate methods write values into controls, then set enabled and visible states from
 * isUsingDimStyle, isLinear, isAngular and the dual-dimension setting. The tab and header populate
 * methods then call a matching back-color method. Each back-color method does nothing when one or
 * no dimension is edited; otherwise it tests single bits of getDifferentDimPropBits and passes
 * each control to a setControlBackColor overload. The upper angular tolerance handler writes edits
 * back through the mediator and uses the shared insideChange flag to avoid reentry.
 */
namespace com.renvonix.engineering.ui
{
	using renvonix.ui;
	using com.renvonix.engineering.app;
	using com.renvonix.utils;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.ms.wfc.io;
	using com.ms.wfc.ui;
	using java.lang;
	using System;

	public partial class DimensionPropertiesPage : SymbolInsertionPage
	{
		/// <summary>
		/// Handles edits to the upper angular tolerance. If setValue below raises this event again,
		/// insideChange makes that nested call return at once instead of recursing. A negative
		/// entry is stored as its magnitude: typing -0.25 writes 0.25 back into the edit and passes
		/// 0.25 to the mediator. The true argument selects the angular tolerance, matching
		/// getToleranceUpperValue(true) used when the tab is populated.
		/// </summary>
		private void onToleranceUpperAngleValueChanged(object source, Event @event)
		{
			if (insideChange)
			{
				return;
			}

			insideChange = true;

			double toleranceAngle = toleranceUpperValueAngleEdit.getDoubleValue();

			if (toleranceAngle < 0.0)
			{
				toleranceAngle = -toleranceAngle;
				toleranceUpperValueAngleEdit.setValue(toleranceAngle);
			}

			mediator.setToleranceUpperValue(toleranceAngle, true);

			insideChange = false;
		}

		/// <summary>
		/// Copies arrow, placement, extension, spacing and suppression values from the mediator
		/// into the lines-and-arrows controls. While a dimension style is in use, the arrowhead,
		/// circular-option and spacing group boxes are disabled, and the spacing picture shows its
		/// disabled image.
		/// </summary>
		private void populateLinesAndArrowsTab()
		{
			// populate the arrow head length, width and arrow types
			this.arrowLengthEdit.setValue(mediator.getArrowHeadLength());
			this.arrowWidthEdit.setValue(mediator.getArrowHeadWidth());

			this.firstArrowTypeFigureComboBox.setSelectedArrowStyle(mediator.getFirstArrowHeadStyle());
			this.secondArrowTypeFigureComboBox.setSelectedArrowStyle(mediator.getSecondArrowHeadStyle());
			// populate the arrow position

			this.arrowPositionCombo.setSelectedHelper(new Integer(mediator.getDimLinePlacement()));
			// Placement 2 shows the outside picture, 1 the inside picture and 0 the smart picture.
			// Any other value leaves the previous image in place, although the combo above is
			// still set from the same value.
			switch (mediator.getDimLinePlacement())
			{
				case 2:
					this.arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_OUTSIDE);
					break;
				case 1:
					this.arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_INSIDE);
					break;
				case 0:
					this.arrowPositionToExtensionLinesPictureBox.setImage(ARROW_POSITION_SMART);
					break;
				default:
					break;
			}

			// Circular Dimension Diametric/Radial  option			
			this.circularDimensionOptionsGroupBox.setVisible(mediator.getAllowDiametricDisplayOption());
			this.circularDimensionCombo.setSelectedHelper(new Integer(mediator.getDiametricDisplayOption()));

			// populate extension overshoot and offset
			this.extensionGapEdit.setValue(mediator.getExtensionGap());
			this.extensionOvershootEdit.setValue(mediator.getExtensionOvershoot());
			this.shoulderLengthEdit.setValue(mediator.getShoulderLength());
			this.textGapEdit.setValue(mediator.getTextGap());
			this.dimLineOvershootEdit.setValue(mediator.getDimLineOvershoot());

			if (mediator.isUsingDimStyle())
			{
				this.spacingControlPictureBox.setImage(SPACING_CONTROL_DISABLE);
			}
			else
			{
				this.spacingControlPictureBox.setImage(SPACING_CONTROL_ENABLE);
			}

			// set suppress first/second ext/dim line check boxes
			this.suppressDimLine1CheckBox.setChecked(mediator.getSuppressFirstDimensionLine());
			this.suppressDimLine2CheckBox.setChecked(mediator.getSuppressSecondDimensionLine());
			this.suppressExtLine1CheckBox.setChecked(mediator.getSuppressFirstExtensionLine());
			this.suppressExtLine2CheckBox.setChecked(mediator.getSuppressSecondExtensionLine());

			dimArrowHeadGroupBox.setEnabled(!mediator.isUsingDimStyle());
			circularDimensionOptionsGroupBox.setEnabled(!mediator.isUsingDimStyle());
			dimSpacingControlGroupBox.setEnabled(!mediator.isUsingDimStyle());

			// highlight properties that differ between the edited dims
			this.setLinesAndArrowsTabBackColors();
		}

		/// <summary>
		/// The overload is chosen by the argument's static type: a variable declared as
		/// ColorizedFlatCheckBox or MeasurementEdit binds to its own overload, which toggles
		/// setDisabledBackground instead of a back color. Passing false resets the control to
		/// white, so repopulating a tab clears highlighting left from an earlier pass.
		/// </summary>
		private void setControlBackColor(Control control, bool dimsHaveMultipleValues)
		{
			if (dimsHaveMultipleValues)
			{
				control.setBackColor(DIFFERENT_PROP_BACK_COLOR);
			}
			else
			{
				control.setBackColor(Color.WHITE);
			}
		}

		private void setControlBackColor(ColorizedFlatCheckBox colorizedCheckBox, bool dimsHaveMultipleValues)
		{
			if (dimsHaveMultipleValues)
			{
				colorizedCheckBox.setDisabledBackground(true);
			}
			else
			{
				colorizedCheckBox.setDisabledBackground(false);
			}
		}

		private void setControlBackColor(MeasurementEdit mesurementEdit, bool dimsHaveMultipleValues)
		{
			if (dimsHaveMultipleValues)
			{
				mesurementEdit.setDisabledBackground(true);
			}
			else
			{
				mesurementEdit.setDisabledBackground(false);
			}
		}

		private void setLinesAndArrowsTabBackColors()
		{
			// With one or no edited dimension nothing can differ, so backgrounds are left exactly
			// as they are rather than reset.
			if (mediator.getNumberEditedDimensions() <= 1)
			{
				return;
			}

			// Each mask is a single bit, and a control is highlighted when its own bit is set. No
			// mask in any back-color method reaches the sign bit, so testing > 0 works like
			// testing != 0. For example, flags of 24 highlight both arrow type combos (bits 8 and
			// 16) and nothing else.
			long differentPropertiesFlags = mediator.getDifferentDimPropBits();
			long modifiedPropertiesFlags = mediator.getModifiedDimPropBits();		
		
			setControlBackColor(firstArrowTypeFigureComboBox, (differentPropertiesFlags & 8L) > 0);
			setControlBackColor(secondArrowTypeFigureComboBox, (differentPropertiesFlags & 16L) > 0);
			setControlBackColor(arrowWidthEdit, (differentPropertiesFlags & 4L) > 0);
			setControlBackColor(arrowLengthEdit, (differentPropertiesFlags & 2L) > 0);
			setControlBackColor(arrowPositionCombo, (differentPropertiesFlags & 32L) > 0);
			setControlBackColor(circularDimensionCombo, (differentPropertiesFlags & 64L) > 0);
			setControlBackColor(textGapEdit, (differentPropertiesFlags & 2048L) > 0);
			setControlBackColor(extensionOvershootEdit, (differentPropertiesFlags & 512L) > 0);
			setControlBackColor(dimLineOvershootEdit, (differentPropertiesFlags & 128L) > 0);
			setControlBackColor(extensionGapEdit, (differentPropertiesFlags & 256L) > 0);
			setControlBackColor(shoulderLengthEdit, (differentPropertiesFlags & 1024L) > 0);
			// The suppress-line masks lie above bit 31 (17592186044416 is 2^44), which is why the
			// flags are read as long.
			setControlBackColor(suppressDimLine1CheckBox, (differentPropertiesFlags & 17592186044416L) > 0);
			setControlBackColor(suppressDimLine2CheckBox, (differentPropertiesFlags & 70368744177664L) > 0);
			setControlBackColor(suppressExtLine1CheckBox, (differentPropertiesFlags & 35184372088832L) > 0);
			setControlBackColor(suppressExtLine2CheckBox, (differentPropertiesFlags & 140737488355328L) > 0);
		}

		/// <summary>
		/// Sets format, precision and enabled state for primary units. Display format 1 turns the
		/// stored precision into a denominator through UnitOptions.getFromPowerofTwo and swaps the
		/// precision label and combo for the denominator ones. Any other format shows the precision
		/// combo, with the value passed through UnitOptions.getValidPrecision.
		/// </summary>
		private void populatePrimaryFormatAndPrecision()
		{
			// The length group box and the format combo are re-enabled on entry, so states
			// disabled by an earlier call do not linger; the checks below disable them again where
			// needed.
			primaryUnitsLengthGroupBox.setEnabled(true);

			int unitsPrecision = mediator.getUnitPrecision();
			int unitsDisplayFormat = mediator.getDisplayType();

			primaryUnitsFormatComboBox.setEnabled(true);
			primaryUnitsFormatComboBox.setSelectedIndex(unitsDisplayFormat);
			if (unitsDisplayFormat == 1)
			{
				primaryUnitsDenominatorComboBox.setSelectedItem(new Integer(UnitOptions.getFromPowerofTwo(unitsPrecision)));
				primaryUnitsDistancePrecisionLabel.hide();
				primaryUnitsDistancePrecisionComboBox.hide();
				primaryUnitsDenominatorLabel.show();
				primaryUnitsDenominatorComboBox.show();
			}
			else
			{
				primaryUnitsDistancePrecisionComboBox.setSelectedItem(new Integer(UnitOptions.getValidPrecision(unitsPrecision)));
				primaryUnitsDenominatorLabel.hide();
				primaryUnitsDenominatorComboBox.hide();
				primaryUnitsDistancePrecisionLabel.show();
				primaryUnitsDistancePrecisionComboBox.show();
				//
				// architectural and feet-inch are always candidates for at least one unit type.
				// This applies to metric as well as english units, as the introduction of 'arch feet/inches'
				// Use the internal length units to determine if this should be disabled.
				//
				switch (mediator.getInternalLengthUnits())
				{
					// Only internal length unit codes 203 and 205 keep the format combo enabled,
					// and any other code disables it. This check runs only on the non-1 format
					// branch, so with format 1 the combo stays enabled whatever the units.
					case 203:
					case 205:
						break;
					default:
						primaryUnitsFormatComboBox.setEnabled(false);
						break;
				}
			}

			int anglePrecision = mediator.getAnglePrecision();
			this.primaryUnitsAnglePrecisionComboBox.setSelectedItem(new Integer(UnitOptions.getValidPrecision(anglePrecision)));
			// The angle group is enabled only when isAngular is set. The length group is turned
			// off below when isLinear is clear, so a purely angular selection leaves only angle
			// settings editable.
			primaryUnitsAngleGroupBox.setEnabled(isAngular);

			//If the selection consists of angular dimensions only, length group box should be disabled
			if (!(isLinear))
			{
				primaryUnitsLengthGroupBox.setEnabled(false);
			}
		}

		/// <summary>
		/// primaryUnitsGroupBox is enabled first and disabled only after
		/// populatePrimaryFormatAndPrecision has run. Under a dimension style the inner controls
		/// are still filled, but the whole group ends up disabled.
		/// </summary>
		private void populateUnitsAndToleranceTab()
		{
			primaryUnitsGroupBox.setEnabled(true);

			// populate the primary dimension units
			primaryUnitsComboBox.setSelectedIndex(mediator.getInternalLengthUnits() % 10);		// some scale factor
			// Both unit combos take the last decimal digit of the mediator's code as their index;
			// a code of 203 selects index 3.
			primaryUnitsAngleComboBox.setSelectedIndex(mediator.getInternalAngleUnits() % 10);	// some scale factor

			populatePrimaryFormatAndPrecision();

			// Tolerances

			suppressPrimaryDimLeadingZerosCheckBox.setChecked(!mediator.getShowLeadingZero());
			// These check boxes express suppression, so they take the negation of the mediator's
			// show-leading and show-trailing values.
			suppressPrimaryDimTrailingZerosCheckBox.setChecked(!mediator.getShowPrimaryDimTrailingZeros());
			showAsReferenceDimCheckBox.setChecked(mediator.getShowParenthesis());
			showPrimaryDimUnitsCheckBox.setChecked(mediator.getShowPrimaryDimUnits());

			if (mediator.isUsingDimStyle())
			{
				primaryUnitsGroupBox.setEnabled(false);
			}

			toleranceMethodsComboBox.setSelectedIndex(mediator.getToleranceType());

			// get linear tol info

			if (isLinear)
			{
				// Linear and angular edits are filled independently, so a selection with both
				// flags set fills both pairs. The false/true argument selects distance versus
				// angle tolerance values, and each edit receives its format before its value.
				MeasurementFormat mf = mediator.getDistanceToleranceFormat();

				toleranceUpperValueEdit.setFormat(mf);
				toleranceLowerValueEdit.setFormat(mf);

				toleranceUpperValueEdit.setValue(mediator.getToleranceUpperValue(false));
				toleranceLowerValueEdit.setValue(mediator.getToleranceLowerValue(false));
			}

			// get angular tol info

			if (isAngular)
			{
				MeasurementFormat mfAngle = mediator.getAngleToleranceFormat();

				toleranceUpperValueAngleEdit.setFormat(mfAngle);
				toleranceLowerValueAngleEdit.setFormat(mfAngle);

				toleranceUpperValueAngleEdit.setValue(mediator.getToleranceUpperValue(true));
				toleranceLowerValueAngleEdit.setValue(mediator.getToleranceLowerValue(true));
			}

			// The font button is the only control on this tab given an explicit white background
			// here, which clears an earlier highlight before setUnitsAndToleranceTabBackColors
			// runs.
			toleranceDimTextFontButton.setBackColor(Color.WHITE);

			if (!(toleranceDimTextFontButton.Equals(mediator.getToleranceFont().getFont())))
			{
				toleranceDimTextFontButton.setFont(mediator.getToleranceFont().getFont());
			}

			// Both branches call enableToleranceEditing with the current tolerance type. Under a
			// dimension style the group box is disabled afterwards, so the group-level disable
			// overrides whatever that call enabled.
			if (!mediator.isUsingDimStyle())
			{
				toleranceFormatGroupBox.setEnabled(true);
				enableToleranceEditing(mediator.getToleranceType());
			}
			else
			{
				enableToleranceEditing(mediator.getToleranceType());
				toleranceFormatGroupBox.setEnabled(false);
			}

			// highlight properties that differ between the edited dims
			this.setUnitsAndToleranceTabBackColors();
		}

		/// <summary>
		/// Masks such as 2147483648 and 8589934592 exceed the int range and need the long flags.
		/// The denominator and distance-precision combos share bit 524288, and the display format
		/// decides which one of them is visible.
		/// </summary>
		private void setUnitsAndToleranceTabBackColors()
		{
			if (mediator.getNumberEditedDimensions() <= 1)
			{
				return;
			}

			long differentPropertiesFlags = mediator.getDifferentDimPropBits();		
		
			setControlBackColor(primaryUnitsComboBox, (differentPropertiesFlags & 1048576L) > 0);
			setControlBackColor(primaryUnitsFormatComboBox, (differentPropertiesFlags & 2097152L) > 0);
			setControlBackColor(primaryUnitsDenominatorComboBox, (differentPropertiesFlags & 524288L) > 0);
			setControlBackColor(primaryUnitsDistancePrecisionComboBox, (differentPropertiesFlags & 524288L) > 0);
			setControlBackColor(primaryUnitsAngleComboBox, (differentPropertiesFlags & 16777216L) > 0);
			setControlBackColor(primaryUnitsAnglePrecisionComboBox, (differentPropertiesFlags & 4194304L) > 0);
			setControlBackColor(suppressPrimaryDimLeadingZerosCheckBox, (differentPropertiesFlags & 33554432L) > 0);
			setControlBackColor(suppressPrimaryDimTrailingZerosCheckBox, (differentPropertiesFlags & 67108864L) > 0);
			setControlBackColor(showPrimaryDimUnitsCheckBox, (differentPropertiesFlags & 268435456L) > 0);
			setControlBackColor(showAsReferenceDimCheckBox, (differentPropertiesFlags & 134217728L) > 0);
			setControlBackColor(toleranceMethodsComboBox, (differentPropertiesFlags & 536870912L) > 0);
			setControlBackColor(toleranceUpperValueEdit, (differentPropertiesFlags & 2147483648L) > 0);
			setControlBackColor(toleranceLowerValueEdit, (differentPropertiesFlags & 1073741824L) > 0);
			setControlBackColor(toleranceUpperValueAngleEdit, (differentPropertiesFlags & 8589934592L) > 0);
			setControlBackColor(toleranceLowerValueAngleEdit, (differentPropertiesFlags & 4294967296L) > 0);
			setControlBackColor(toleranceDimTextFontButton, (differentPropertiesFlags & 17179869184L) > 0);
		}

		private void populateTextTab()
		{
			if (!dimTextFontButton.Equals(mediator.getFont().getFont()))
			{
				dimTextFontButton.setFont(mediator.getFont().getFont());
			}

			int annotationPlacement = mediator.getAnnotationPlacement();
			this.dimTextPlacementComboBox.setSelectedHelper(new Integer(annotationPlacement));

			// Alignment is frozen only when the mediator disallows changes; the allowed case makes
			// no call at all.
			if (!(mediator.getAllowAlignmentChange()))
			{
				freezeDimensionTextAlignment(1);
			}

			// The diameter symbol is converted with CharacterEncoder.getWesternMBCSString before
			// comparison, so the edit always holds the converted form and is rewritten only when
			// that form differs.
			string diameterSymbol = mediator.getDiameterSymbol();
			string westernMBCSString = CharacterEncoder.getWesternMBCSString(diameterSymbol);

			if (!(diameterSymbolEdit.getText().Equals(westernMBCSString)))
			{
				diameterSymbolEdit.setText(westernMBCSString);
			}

			radiusSymbolEdit.setText(mediator.getRadiusSymbol());
			thruSymbolEdit.setText(mediator.getTHRUSymbol());
			minSymbolEdit.setText(mediator.getMINSymbol());
			maxSymbolEdit.setText(mediator.getMAXSymbol());

			populatePrimaryText();

			// Override Primary Dim Value Text
			overridePrimaryDimValueCheckBox.setChecked(mediator.getIsDimValueOverridden());

			// The override edit follows the check box state just set, so it is editable only while
			// the dimension value is overridden.
			primaryDimOverrideTextEdit.setEnabled(overridePrimaryDimValueCheckBox.getChecked());

			// Shows the computed value text unless the value is overridden, in which case it shows
			// the override string. When the first character equals
			// UnitOptions.DEFAULT_DIAMETER_SYMBOL, only that character is converted and the rest
			// is appended unchanged. Null or empty text skips this check and reaches setText as
			// is.
			string dimText = (!(mediator.getIsDimValueOverridden())) ? mediator.getDimValueText() : mediator.getOverrideString();
			if (dimText != null && dimText.Length > 0)
			{
				string temp2 = dimText.Substring(0, 1);
				if (temp2 != null && temp2.Equals(UnitOptions.DEFAULT_DIAMETER_SYMBOL))
				{
					dimText = CharacterEncoder.getWesternMBCSString(temp2) + dimText.Substring(1);
				}
			}
			primaryDimOverrideTextEdit.setText(dimText);

			// Under a dimension style the alignment and symbol groups are disabled, while the
			// override check box and its edit keep the states set above.
			textAlignmentGroupBox.setEnabled(!mediator.isUsingDimStyle());
			symbolsGroupBox.setEnabled(!mediator.isUsingDimStyle());

			setTextTabBackColors();
		}

		private void setTextTabBackColors()
		{
			if (mediator.getNumberEditedDimensions() <= 1)
			{
				return;
			}
			long differentPropertiesFlags = mediator.getDifferentDimPropBits();

			setControlBackColor(dimTextFontButton, (differentPropertiesFlags & 8192L) > 0);
			setControlBackColor(dimTextPlacementComboBox, (differentPropertiesFlags & 4096L) > 0);
			setControlBackColor(diameterSymbolEdit, (differentPropertiesFlags & 16384L) > 0);
			setControlBackColor(radiusSymbolEdit, (differentPropertiesFlags & 32768L) > 0);
			setControlBackColor(thruSymbolEdit, (differentPropertiesFlags & 65536L) > 0);
			setControlBackColor(minSymbolEdit, (differentPropertiesFlags & 131072L) > 0);
			setControlBackColor(maxSymbolEdit, (differentPropertiesFlags & 262144L) > 0);
			setControlBackColor(overridePrimaryDimValueCheckBox, (differentPropertiesFlags & 4503599627370496L) > 0);
			setControlBackColor(primaryDimUpperTextRichEdit, (differentPropertiesFlags & 281474976710656L) > 0);
			setControlBackColor(primaryDimPrefixRichEdit, (differentPropertiesFlags & 562949953421312L) > 0);
			setControlBackColor(primaryDimOverrideTextEdit, (differentPropertiesFlags & 9007199254740992L) > 0);
			setControlBackColor(primaryDimSuffixRichEdit, (differentPropertiesFlags & 1125899906842624L) > 0);
			setControlBackColor(primaryDimLowerTextRichEdit, (differentPropertiesFlags & 2251799813685248L) > 0);
		}

		private void populateHeader()
		{
			// Check to see if dimension styles are allowed to be updated.
			if (!mediator.areDimensionStylesEnabled())
			{
				// With dimension styles disabled, the four header controls are hidden and no back
				// colors are applied, because setHeaderBackColors is called only in the other
				// branch.
				useDimStyleCheckBox.hide();
				dimStyleLabel.hide();
				dimStyleComboBox.hide();
				createDimStyleButton.hide();
			}
			else
			{
				useDimStyleCheckBox.setChecked(mediator.isUsingDimStyle());
				// A count mismatch rebuilds the combo through initDimensionStylesComboBox and
				// skips the selection here. With matching counts, the first workspace style is
				// selected only while a style is in use.
				if (mediator.getTotalDimStyleCount() != dimStyleComboBox.getItemCount())
				{
					//Update the collection if more dim styles have been created
					initDimensionStylesComboBox();
				}
				else if (mediator.isUsingDimStyle())
				{
					dimStyleComboBox.setSelectedHelper(mediator.getFirstWorkspaceDimStyleId());
				}

				dimStyleComboBox.setEnabled(mediator.isUsingDimStyle());
				// The create button is enabled only when no style is in use and the mediator also
				// allows creating styles.
				createDimStyleButton.setEnabled(!mediator.isUsingDimStyle() && mediator.canCreateDimensionStyles());
				setHeaderBackColors();
			}
		}

		private void setHeaderBackColors()
		{
			if (mediator.getNumberEditedDimensions() <= 1)
			{
				return;
			}

			long differentPropertiesFlags = mediator.getDifferentDimPropBits();

			setControlBackColor(useDimStyleCheckBox, (differentPropertiesFlags & 1L) > 0);
			// The style combo's mask is 2^60, the highest bit tested in this partial class.
			setControlBackColor(dimStyleComboBox, (differentPropertiesFlags & 1152921504606846976L) > 0);
		}

		private void populateAlternateDimensionText()
		{
			// Enable states are set before the early return, so with dual dimensions off every
			// dual text control is already disabled. insertSymbolButton is disabled in every case
			// here. The override edit follows its check box rather than showDual, but it sits
			// inside the group box that is disabled when showDual is false.
			bool showDual = mediator.getShowDualDimensions();
			bool usingDimStyle = mediator.isUsingDimStyle();
			dualDimTextGroupBox.setEnabled(showDual);
			insertSymbolButton.setEnabled(false);

			overrideDualDimValueCheckBox.setChecked(mediator.getIsDualDimValueOverridden());
			overrideDualDimValueCheckBox.setEnabled(showDual);
			dualDimOverrideTextEdit.setEnabled(overrideDualDimValueCheckBox.getChecked());
			dualDimLowerTextRichEdit.setEnabled(showDual);
			dualDimPrefixRichEdit.setEnabled(showDual);
			dualDimSuffixRichEdit.setEnabled(showDual);
			dualDimUpperTextRichEdit.setEnabled(showDual);

			if (!showDual)
			{
				dualDimTextGroupBox.setEnabled(false);
			}

			if (!showDual)
			{
				return;
			}

			// The rich text fields are filled only when the mediator reports a dual annotation;
			// otherwise they keep their earlier contents, while the override edit is still written
			// below.
			if (mediator.hasDualDimensionAnnotation())
			{
				setRTF(dualDimLowerTextRichEdit, mediator.getDualUnitLowerText());
				setRTF(dualDimPrefixRichEdit, mediator.getDualUnitPrefixString());
				setRTF(dualDimSuffixRichEdit, mediator.getDualUnitSuffixString());
				setRTF(dualDimUpperTextRichEdit, mediator.getDualUnitUpperText());
			}

			// Same choice as for the primary text: the computed dual value text unless the dual
			// value is overridden.
			dualDimOverrideTextEdit.setText((!mediator.getIsDualDimValueOverridden()) ? mediator.getDualDimValueText() : mediator.getDualOverrideString());
		}

		/// <summary>
		/// Mirrors populatePrimaryFormatAndPrecision for dual units, with every enable also gated
		/// by showDual. Both group boxes and the format combo are enabled first, so the conditions
		/// below alone decide the final state.
		/// </summary>
		private void populateDualFormatAndPrecision()
		{
			bool showDual = mediator.getShowDualDimensions();

			dualUnitsLengthGroupBox.setEnabled(true);
			dualUnitsAngleGroupBox.setEnabled(true);

			int unitsPrecision = mediator.getDualUnitPrecision();
			int unitsDisplayFormat = mediator.getDualDisplayType();
			bool usingDimStyle = mediator.isUsingDimStyle();

			dualUnitsFormatComboBox.setEnabled(true);
			dualUnitsFormatComboBox.setSelectedIndex(unitsDisplayFormat);
			if (unitsDisplayFormat == 1)
			{
				dualUnitsDenominatorComboBox.setSelectedItem(new Integer(UnitOptions.getFromPowerofTwo(unitsPrecision)));
				dualUnitsDistancePrecisionLabel.hide();
				dualUnitsDistancePrecisionComboBox.hide();
				dualUnitsDenominatorLabel.show();
				dualUnitsDenominatorComboBox.show();
			}
			else
			{
				dualUnitsDistancePrecisionComboBox.setSelectedItem(new Integer(UnitOptions.getValidPrecision(unitsPrecision)));
				dualUnitsDenominatorLabel.hide();
				dualUnitsDenominatorComboBox.hide();
				dualUnitsDistancePrecisionLabel.show();
				dualUnitsDistancePrecisionComboBox.show();
				//
				// Architecture and feet-inch are always candidates for at least
				// one unit type.
				// This applies to metric as well as english units, as the
				// introduction of 'arch feet/inches'
				// Use the internal length units to determine if this should be
				// disabled.
				//
				switch (mediator.getInternalDualLengthUnits())
				{
					// As for primary units, only internal dual length codes 203 and 205 keep the
					// format combo enabled on the non-1 format branch.
					case 203:
					case 205:
						break;
					default:
						dualUnitsFormatComboBox.setEnabled(false);
						break;
				}

			}

			int anglePrecision = mediator.getDualAnglePrecision();
			this.dualUnitsAnglePrecisionComboBox.setSelectedItem(new Integer(UnitOptions.getValidPrecision(anglePrecision)));

			// Example: with showDual true, isLinear false, isAngular true and no dimension style,
			// the distance precision, denominator and format combos and the length group are
			// disabled, while the angle precision combo and the angle group stay enabled. A
			// dimension style disables both groups regardless.
			this.dualUnitsDistancePrecisionComboBox.setEnabled(showDual && isLinear);
			this.dualUnitsDenominatorComboBox.setEnabled(showDual && isLinear);
			this.dualUnitsAnglePrecisionComboBox.setEnabled(showDual && isAngular);

			if (!(showDual && isLinear))
			{
				dualUnitsFormatComboBox.setEnabled(false);
			}
			//
			// If the selection consists of angular dimensions only, length group
			// box should be disabled
			//
			if (!(showDual && isLinear) || usingDimStyle)
			{
				dualUnitsLengthGroupBox.setEnabled(false);
			}
			//
			// If the selection consists of linear dimensions only, angle group
			// box should be disabled
			//
			if (!(showDual && isAngular) || usingDimStyle)
			{
				dualUnitsAngleGroupBox.setEnabled(false);
			}
		}

		/// <summary>
		/// Order matters here: the dual text controls are filled first, then dualUnitsGroupBox is
		/// enabled and its contents are filled by populateDualFormatAndPrecision. The group is
		/// disabled only at the end when dual display is off or a style is in use.
		/// </summary>
		private void populateAlternateUnitsTab()
		{
			bool showDual = mediator.getShowDualDimensions();
			bool usingDimStyle = mediator.isUsingDimStyle();
			this.showDualDimensionsCheckBox.setChecked(mediator.showDualDimensions());
			this.showDualDimensionsCheckBox.setEnabled(!mediator.isUsingDimStyle());

			this.dualDimensionPlacementComboBox.setEnabled(showDual);
			int dualPosition = mediator.getDualDimToPrimaryDimPosition();
			this.dualDimensionPlacementComboBox.setSelectedHelper(new Integer(dualPosition));
			// Position 2 shows the right picture, 1 the below picture and 0 the above picture.
			// Other values keep the previous image.
			switch (dualPosition)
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

			dualDimensionsPlacementGroupBox.setEnabled((showDual) && (!usingDimStyle));

			suppressDualDimLeadingZerosCheckBox.setEnabled(showDual);
			suppressDualDimTrailingZerosCheckBox.setEnabled(showDual);
			// The check boxes express suppression, so each one takes the negation of the
			// mediator's show value.
			suppressDualDimLeadingZerosCheckBox.setChecked(!mediator.getShowDualDimLeadingZero());
			suppressDualDimTrailingZerosCheckBox.setChecked(!mediator.getShowDualDimTrailingZeros());
			dualUnitsZeroSuppressionGroupBox.setEnabled((showDual) && (!usingDimStyle));

			populateAlternateDimensionText();

			dualUnitsGroupBox.setEnabled(true);

			dualUnitsComboBox.setSelectedIndex(mediator.getInternalDualLengthUnits() % 10);		// some scale factor
			// The index is the last decimal digit of the dual units code, as for primary units,
			// and the combo is usable only when dual display is on and the selection has linear
			// dimensions.
			dualUnitsComboBox.setEnabled(showDual && isLinear);

			dualUnitsAngleComboBox.setSelectedIndex(mediator.getInternalDualAngleUnits() % 10);	// some scale factor
			// The dual angle units combo is usable only when dual display is on and the selection
			// has angular dimensions.
			dualUnitsAngleComboBox.setEnabled(showDual && isAngular);

			populateDualFormatAndPrecision();

			// Disabling the group box last overrides the per-control enables set above whenever
			// dual display is off or a style is in use.
			if (!showDual || usingDimStyle)
			{
				dualUnitsGroupBox.setEnabled(false);
			}

			// Show properties that differ between the edited dims using a different background color
			setAlternateUnitsTabTabBackColors();
		}
	}
}
