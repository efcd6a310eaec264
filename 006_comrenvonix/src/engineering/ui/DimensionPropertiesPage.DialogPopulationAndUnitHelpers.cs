/*
 * Fills the dimension properties dialog from a mediator and keeps its unit controls consistent
 * with the current settings. populateDialog fills each tab and then the header, while helpers such
 * as setRTF, setupUnitsComboBox and the precision updaters write values into individual controls.
 * Several methods set the shared insideChange flag while they write controls and clear it when
 * they finish. When more than one dimension is being edited, setAlternateUnitsTabTabBackColors
 * reads a bit set of differing properties from the mediator and marks the matching dual-unit
 * controls. mapControls links each input control to its caption label.
 */
using Microsoft.VisualBasic;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
namespace com.renvonix.engineering.ui
{
    public partial class DimensionPropertiesPage : SymbolInsertionPage
    {
        /// <summary>
        /// Marks each control on the alternate units tab by testing one mask against the mediator's
        /// bit set of differing properties. Each control gets true when its bit is set and false
        /// when it is not. The distance precision and denominator combos share one mask, so they
        /// always get the same flag.
        /// </summary>
        private void setAlternateUnitsTabTabBackColors()
        {
            // With zero or one edited dimension there is nothing to compare, so background colors
            // are left as they are.
            if (this.mediator.getNumberEditedDimensions() <= 1)
            {
                return;
            }
            long differentDimPropBits = this.mediator.getDifferentDimPropBits();
            this.setControlBackColor(this.showDualDimensionsCheckBox, (differentDimPropBits & 34359738368L) > 0L);
            this.setControlBackColor(this.dualUnitsComboBox, (differentDimPropBits & 137438953472L) > 0L);
            this.setControlBackColor(this.dualUnitsFormatComboBox, (differentDimPropBits & 549755813888L) > 0L);
            this.setControlBackColor(this.dualUnitsDistancePrecisionComboBox, (differentDimPropBits & 274877906944L) > 0L);
            this.setControlBackColor(this.dualUnitsDenominatorComboBox, (differentDimPropBits & 274877906944L) > 0L);
            this.setControlBackColor(this.dualUnitsAngleComboBox, (differentDimPropBits & 1099511627776L) > 0L);
            this.setControlBackColor(this.dualUnitsAnglePrecisionComboBox, (differentDimPropBits & 2199023255552L) > 0L);
            this.setControlBackColor(this.suppressDualDimLeadingZerosCheckBox, (differentDimPropBits & 4398046511104L) > 0L);
            this.setControlBackColor(this.suppressDualDimTrailingZerosCheckBox, (differentDimPropBits & 8796093022208L) > 0L);
            this.setControlBackColor(this.dualDimensionPlacementComboBox, (differentDimPropBits & 68719476736L) > 0L);
            this.setControlBackColor(this.overrideDualDimValueCheckBox, (differentDimPropBits & 288230376151711744L) > 0L);
            this.setControlBackColor(this.dualDimUpperTextRichEdit, (differentDimPropBits & 18014398509481984L) > 0L);
            this.setControlBackColor(this.dualDimPrefixRichEdit, (differentDimPropBits & 36028797018963968L) > 0L);
            this.setControlBackColor(this.dualDimOverrideTextEdit, (differentDimPropBits & 576460752303423488L) > 0L);
            this.setControlBackColor(this.dualDimSuffixRichEdit, (differentDimPropBits & 72057594037927936L) > 0L);
            this.setControlBackColor(this.dualDimLowerTextRichEdit, (differentDimPropBits & 144115188075855872L) > 0L);
        }

        /// <summary>
        /// Refills every tab from the mediator. insideChange is set for the whole sequence and
        /// cleared only at the end.
        /// </summary>
        private void populateDialog()
        {
            DimensionPropertiesPage dimensionPropertiesPage = this;
            dimensionPropertiesPage.insideChange = true;
            // The four tabs are filled first, then the header. After that come the
            // horizontal-above check and the pass that sets background colors on controls outside
            // the dimension style.
            dimensionPropertiesPage.populateLinesAndArrowsTab();
            dimensionPropertiesPage.populateUnitsAndToleranceTab();
            dimensionPropertiesPage.populateTextTab();
            dimensionPropertiesPage.populateAlternateUnitsTab();
            dimensionPropertiesPage.populateHeader();
            dimensionPropertiesPage.checkAndDisableHorzAbove();
            dimensionPropertiesPage.setNonDimStyleControlBackColor();
            dimensionPropertiesPage.insideChange = false;
        }

        /// <summary>
        /// Copies the four primary text strings from the mediator into their rich edits through
        /// setRTF, so each edit is cleared or kept unchanged by the rules there. The primary
        /// override value edit is not touched here.
        /// </summary>
        private void populatePrimaryText()
        {
            DimensionPropertiesPage dimensionPropertiesPage = this;
            DimensionPropertiesMediator dimensionPropertiesMediator = dimensionPropertiesPage.mediator;
            dimensionPropertiesPage.setRTF(this.primaryDimLowerTextRichEdit, dimensionPropertiesMediator.getPrimaryUnitLowerText());
            dimensionPropertiesPage.setRTF(this.primaryDimPrefixRichEdit, dimensionPropertiesMediator.getPrimaryUnitPrefixString());
            dimensionPropertiesPage.setRTF(this.primaryDimSuffixRichEdit, dimensionPropertiesMediator.getPrimaryUnitSuffixString());
            dimensionPropertiesPage.setRTF(this.primaryDimUpperTextRichEdit, dimensionPropertiesMediator.getPrimaryUnitUpperText());
        }

        /// <summary>
        /// Calls resetFormat on eleven length, gap and tolerance edits. It then gives the seven
        /// distance edits a spinner step equal to the unit options' distance increment in
        /// millimeters.
        /// </summary>
        private void resetUnitFormat()
        {
            this.arrowLengthEdit.resetFormat();
            this.arrowWidthEdit.resetFormat();
            this.dimLineOvershootEdit.resetFormat();
            this.extensionOvershootEdit.resetFormat();
            this.extensionGapEdit.resetFormat();
            this.shoulderLengthEdit.resetFormat();
            this.textGapEdit.resetFormat();
            this.toleranceUpperValueEdit.resetFormat();
            this.toleranceLowerValueEdit.resetFormat();
            this.toleranceUpperValueAngleEdit.resetFormat();
            this.toleranceLowerValueAngleEdit.resetFormat();
            // The four tolerance edits get their format reset but no spinner increment in this
            // method.
            double distanceIncrementsInMM = this.unitOptionsMediator.getDistanceIncrementsInMM();
            this.arrowLengthEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.arrowWidthEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.dimLineOvershootEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.textGapEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.shoulderLengthEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.extensionGapEdit.setSpinnerIncrement(distanceIncrementsInMM);
            this.extensionOvershootEdit.setSpinnerIncrement(distanceIncrementsInMM);
        }

        /// <summary>
        /// Applies a text alignment to the mediator and to the placement combo, then sets
        /// frozenAnnotationPlacement. The whole change runs with insideChange set.
        /// </summary>
        private void freezeDimensionTextAlignment(int alignment)
        {
            this.insideChange = true;
            // With no mediator, only the combo and the frozen flag are updated.
            if (this.mediator != null)
            {
                this.mediator.setAnnotationPlacement(alignment);
            }
            // For alignment 0 to 3, exactly one of the four flags is true. For example, 2 makes
            // the first true, and 0 makes the third true. Any other value passes four false flags.
            this.resetTextPlacementComboBox(alignment == 2, alignment == 1, alignment == 0, alignment == 3);
            this.frozenAnnotationPlacement = true;
            this.insideChange = false;
        }

        /// <summary>
        /// Writes RTF into a rich edit only when it differs from what the control holds. A null or
        /// empty string clears the control. Otherwise the current RTF, with null treated as empty,
        /// is compared with the new string, and identical content causes no update.
        /// </summary>
        private void setRTF(FlatRichEdit control, string rtfString)
        {
            if (string.IsNullOrEmpty(rtfString))
            {
                control.suspendLayout();
                control.clear();
                control.resumeLayout();
            }
            else if (!string.Equals(control.getRTF() ?? "", rtfString))
            {
                control.suspendLayout();
                // The caret and selection range are saved before replacing the content and
                // restored afterwards, so the user's selection survives a refresh.
                int selectionStart = control.getSelectionStart();
                int selectionEnd = control.getSelectionEnd();
                if (rtfString.Length == 0)
                {
                    control.selectAll();
                    control.setSelText(rtfString);
                }
                else
                {
                    control.setRTF(rtfString);
                }
                control.setSelectionStart(selectionStart);
                control.setSelectionEnd(selectionEnd);
                control.resumeLayout();
            }
        }

        /// <summary>
        /// Scans every item and selects the one whose NameValuePair value equals selectedValue. The
        /// loop never breaks, so with duplicate values the last match stays selected. With no
        /// match, the current selection is left unchanged. An item that is not a NameValuePair
        /// holding a java.lang.Integer makes the cast throw.
        /// </summary>
        private void setSelectedEntryInComboBox(FlatComboBox comboBox, int selectedValue)
        {
            int lastItemIndex = comboBox.getItemCount() - 1;
            int itemIndex = 0;
            while (itemIndex <= lastItemIndex)
            {
                if (selectedValue == ((java.lang.Integer)((NameValuePair)comboBox.getItem(itemIndex)).getValue()).intValue())
                {
                    comboBox.setSelectedIndex(itemIndex);
                }
                itemIndex++;
            }
        }

        /// <summary>
        /// Fills one set of unit combos, either primary or dual, with fixed entries, and sets
        /// insideChange while it does so. Format entries use codes 0 for decimals and 1 for
        /// fractions. Linear units use codes 200 to 205, and angle units use 100 to 103.
        /// formatType, unitsType and angleType are passed alongside each matching entry.
        /// </summary>
        private void setupUnitsComboBox(FlatComboBox denominatorCombo, int precision, FlatComboBox formatCombo, int formatType, FlatComboBox unitsCombo, int unitsType, FlatComboBox precisionComboBox, int angleType, FlatComboBox angleUnitsCombo, FlatComboBox anglePrecisionComboBox)
        {
            DimensionPropertiesPage dimensionPropertiesPage = this;
            dimensionPropertiesPage.insideChange = true;
            // Fractions is added second, which matches the precision updaters treating selected
            // index 1 as fractional format.
            dimensionPropertiesPage.addEntryToComboBox(formatCombo, LString.getLocalizedString("DECIMALS"), 0, formatType);
            dimensionPropertiesPage.addEntryToComboBox(formatCombo, LString.getLocalizedString("FRACTIONS"), 1, formatType);
            // The denominator combo holds plain Integer items, each double the one before it, from
            // 2 up to 256.
            java.lang.Integer[] comboItems = new java.lang.Integer[8];
            comboItems[0] = new java.lang.Integer(2);
            comboItems[1] = new java.lang.Integer(4);
            comboItems[2] = new java.lang.Integer(8);
            comboItems[3] = new java.lang.Integer(16);
            comboItems[4] = new java.lang.Integer(32);
            comboItems[5] = new java.lang.Integer(64);
            comboItems[6] = new java.lang.Integer(128);
            comboItems[7] = new java.lang.Integer(256);
            denominatorCombo.setItems(comboItems);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("MILLIMETERS"), 200, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("CENTIMETERS"), 201, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("METERS"), 202, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("INCHES"), 203, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("FEET"), 204, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(unitsCombo, LString.getLocalizedString("FEET_AND_INCHES"), 205, unitsType);
            dimensionPropertiesPage.addEntryToComboBox(angleUnitsCombo, LString.getLocalizedString("DEGREES"), 100, angleType);
            dimensionPropertiesPage.addEntryToComboBox(angleUnitsCombo, LString.getLocalizedString("DEGREES_MINUTES"), 101, angleType);
            dimensionPropertiesPage.addEntryToComboBox(angleUnitsCombo, LString.getLocalizedString("DEGREES_MINUTES_SECONDS"), 102, angleType);
            dimensionPropertiesPage.addEntryToComboBox(angleUnitsCombo, LString.getLocalizedString("RADIANS"), 103, angleType);
            // The distance and angle precision combos each get Integer items 0 through 6.
            FlatComboBox comboBox = precisionComboBox;
            comboItems = new java.lang.Integer[7];
            comboItems[0] = new java.lang.Integer(0);
            comboItems[1] = new java.lang.Integer(1);
            comboItems[2] = new java.lang.Integer(2);
            comboItems[3] = new java.lang.Integer(3);
            comboItems[4] = new java.lang.Integer(4);
            comboItems[5] = new java.lang.Integer(5);
            comboItems[6] = new java.lang.Integer(6);
            comboBox.setItems(comboItems);
            FlatComboBox comboBox2 = anglePrecisionComboBox;
            comboItems = new java.lang.Integer[7];
            comboItems[0] = new java.lang.Integer(0);
            comboItems[1] = new java.lang.Integer(1);
            comboItems[2] = new java.lang.Integer(2);
            comboItems[3] = new java.lang.Integer(3);
            comboItems[4] = new java.lang.Integer(4);
            comboItems[5] = new java.lang.Integer(5);
            comboItems[6] = new java.lang.Integer(6);
            comboBox2.setItems(comboItems);
            dimensionPropertiesPage.insideChange = false;
        }

        /// <summary>
        /// Selects the dual precision combos from the mediator's dual precisions. A precision is
        /// read only when the dimension is linear or angular. Otherwise it stays 0.
        /// </summary>
        private void updateDualPrecision()
        {
            int dualUnitPrecision = 0;
            int dualAnglePrecision = 0;
            // When the dimension is not linear, dualUnitPrecision stays 0. In fractional format that 0 is still
            // converted and selected in the denominator combo.
            if (this.isLinear)
            {
                dualUnitPrecision = this.mediator.getDualUnitPrecision();
            }
            if (this.isAngular)
            {
                dualAnglePrecision = this.mediator.getDualAnglePrecision();
            }
            // In fractional format, only the denominator combo is set, and the dual angle
            // precision combo is left untouched. This differs from updatePrimaryPrecision, which
            // always sets the angle precision for angular dimensions.
            if (this.dualUnitsFormatComboBox.getSelectedIndex() == 1)
            {
                // The denominator is derived from the precision with
                // UnitOptions.getFromPowerofTwo, and the boxed result is matched against the
                // Integer items set up in setupUnitsComboBox.
                this.dualUnitsDenominatorComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getFromPowerofTwo(dualUnitPrecision)));
            }
            else
            {
                if (this.isLinear)
                {
                    // UnitOptions.getValidPrecision is applied before selecting, so the value is
                    // matched against the 0 to 6 items.
                    this.dualUnitsDistancePrecisionComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getValidPrecision(dualUnitPrecision)));
                }
                if (this.isAngular)
                {
                    this.dualUnitsAnglePrecisionComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getValidPrecision(dualAnglePrecision)));
                }
            }
        }

        /// <summary>
        /// Selects the primary precision combos from the mediator. Linear dimensions choose the
        /// denominator or the decimal precision combo from the primary format selection. Angular
        /// dimensions always set the angle precision.
        /// </summary>
        private void updatePrimaryPrecision()
        {
            if (this.isLinear)
            {
                int unitPrecision = this.mediator.getUnitPrecision();
                // Index 1 is the fractions entry added by setupUnitsComboBox.
                if (this.primaryUnitsFormatComboBox.getSelectedIndex() == 1)
                {
                    this.primaryUnitsDenominatorComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getFromPowerofTwo(unitPrecision)));
                }
                else
                {
                    this.primaryUnitsDistancePrecisionComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getValidPrecision(unitPrecision)));
                }
            }
            if (this.isAngular)
            {
                int anglePrecision = this.mediator.getAnglePrecision();
                this.primaryUnitsAnglePrecisionComboBox.setSelectedItem(new java.lang.Integer(UnitOptions.getValidPrecision(anglePrecision)));
            }
        }

        /// <summary>
        /// Binds each input control to the label that captions it. Both arrow type combos share the
        /// single arrow type label. The primary and dual text edits each get their own labels.
        /// </summary>
        private void mapControls()
        {
            this.dimStyleComboBox.setCaptionLabel(this.dimStyleLabel);
            this.firstArrowTypeFigureComboBox.setCaptionLabel(this.dimArrowTypeLabel);
            this.secondArrowTypeFigureComboBox.setCaptionLabel(this.dimArrowTypeLabel);
            this.arrowWidthEdit.setCaptionLabel(this.arrowWidthLabel);
            this.arrowLengthEdit.setCaptionLabel(this.arrowLengthLabel);
            this.arrowPositionCombo.setCaptionLabel(this.arrowPositionLabel);
            this.primaryUnitsComboBox.setCaptionLabel(this.primaryUnitsLabel);
            this.primaryUnitsFormatComboBox.setCaptionLabel(this.primaryUnitsFormatLabel);
            this.primaryUnitsDenominatorComboBox.setCaptionLabel(this.primaryUnitsDenominatorLabel);
            this.primaryUnitsDistancePrecisionComboBox.setCaptionLabel(this.primaryUnitsDistancePrecisionLabel);
            this.primaryUnitsAngleComboBox.setCaptionLabel(this.primaryUnitsAngleLabel);
            this.primaryUnitsAnglePrecisionComboBox.setCaptionLabel(this.primaryUnitsAnglePrecisionLabel);
            this.toleranceMethodsComboBox.setCaptionLabel(this.toleranceMethodsLabel);
            this.toleranceLowerValueEdit.setCaptionLabel(this.toleranceLowerValueLabel);
            this.toleranceLowerValueAngleEdit.setCaptionLabel(this.toleranceAngleLowerValueLabel);
            this.dimTextPlacementComboBox.setCaptionLabel(this.dimTextPlacementLabel);
            this.diameterSymbolEdit.setCaptionLabel(this.diameterSymbolLabel);
            this.radiusSymbolEdit.setCaptionLabel(this.radiusSymbolLabel);
            this.thruSymbolEdit.setCaptionLabel(this.thruSymbolLabel);
            this.minSymbolEdit.setCaptionLabel(this.minSymbolLabel);
            this.maxSymbolEdit.setCaptionLabel(this.maxSymbolLabel);
            this.primaryDimUpperTextRichEdit.setCaptionLabel(this.primaryDimUpperTextLabel);
            this.primaryDimPrefixRichEdit.setCaptionLabel(this.primaryDimTextPrefixLabel);
            this.primaryDimOverrideTextEdit.setCaptionLabel(this.primaryDimTextValueLabel);
            this.primaryDimSuffixRichEdit.setCaptionLabel(this.primaryDimTextSuffixLabel);
            this.primaryDimLowerTextRichEdit.setCaptionLabel(this.primaryDimLowerTextLabel);
            this.dualUnitsComboBox.setCaptionLabel(this.dualUnitsLabel);
            this.dualUnitsFormatComboBox.setCaptionLabel(this.dualUnitsFormatLabel);
            this.dualUnitsDistancePrecisionComboBox.setCaptionLabel(this.dualUnitsDistancePrecisionLabel);
            this.dualUnitsDenominatorComboBox.setCaptionLabel(this.dualUnitsDenominatorLabel);
            this.dualUnitsAngleComboBox.setCaptionLabel(this.dualUnitsAngleLabel);
            this.dualUnitsAnglePrecisionComboBox.setCaptionLabel(this.dualUnitsAnglePrecisionLabel);
            this.dualDimUpperTextRichEdit.setCaptionLabel(this.dualDimUpperTextLabel);
            this.dualDimPrefixRichEdit.setCaptionLabel(this.dualDimPrefixLabel);
            this.dualDimOverrideTextEdit.setCaptionLabel(this.dualDimValueLabel);
            this.dualDimSuffixRichEdit.setCaptionLabel(this.dualDimSuffixLabel);
            this.dualDimLowerTextRichEdit.setCaptionLabel(this.dualDimLowerTextLabel);
        }
    }
}
