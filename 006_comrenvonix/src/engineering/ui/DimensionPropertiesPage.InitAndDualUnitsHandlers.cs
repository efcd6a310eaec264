/*
 * Sets up a dimension properties page and carries the user's edits back to its mediator. The init
 * methods cut icons from larger strip images, fill the combo boxes from the mediator's current
 * values, and wire the edits to the units mediator. They also apply fonts and scheme colors to the
 * rich edits. The change handlers read the chosen combo value, check box or text and call the
 * matching mediator setter. Most handlers share the insideChange flag to ignore events raised
 * while another update is running, and the isLinear and isAngular fields decide which length or
 * angle controls are enabled.
 */
#pragma warning disable 108

namespace com.renvonix.engineering.ui
{
	using System;
	using com.ms.win32;
	using com.renvonix.ui;
	using vjg = com.ms.wfc.ui;
	using vjf = com.ms.wfc.util;
	using vjc = com.ms.wfc.core;
	using vja = com.ms.win32.User32;
	using com.ms.wfc.ui;
	using com.renvonix.engineering.client;
	using com.renvonix.utils;
	using com.renvonix.executive.locale;
	using jgl=com.fenvovio.jgl;

	public partial class DimensionPropertiesPage : com.renvonix.engineering.app.SymbolInsertionPage
	{
		#region Private Methods
		/// <summary>
		/// Enables the primary override check box as asked, but enables its text edit only when
		/// editing is allowed and the box is already checked; for example, true with the box
		/// unchecked leaves the edit disabled.
		/// </summary>
		private void enableOverrideEditing(bool enableIt)
		{
			overridePrimaryDimValueCheckBox.setEnabled(enableIt);
			
			primaryDimOverrideTextEdit.setEnabled(enableIt && overridePrimaryDimValueCheckBox.getChecked() == true);
			
		}//enableOverrideEditing()
		
		/// <summary>
		/// Sets the tolerance controls for one tolerance method; isLinear gates the length controls
		/// and isAngular gates the angle controls, so a page that is neither disables both.
		/// </summary>
		private void enableToleranceEditing(int toleranceMethod)
		{
			toleranceLengthGroupBox.setEnabled(isLinear);
			toleranceAngleGroupBox.setEnabled(isAngular);
			// Resets the label layout on every call: the upper labels are shown and the symmetric
			// labels hidden, so the symmetric branch below can swap them.
			toleranceUpperValueLabel.show();
			toleranceAngleUpperValueLabel.show();
			toleranceSymmetricValueLabel.hide();
			toleranceAngleSymmetricValueLabel.hide();
			// The font button is enabled only for methods that print deviation values next to the
			// dimension text.
			if((toleranceMethod == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC)
				||(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS)
				||(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSPLUS)
				||(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_MINUSMINUS))
			{
				toleranceDimTextFontButton.setEnabled(true);
			}
			else
			{
				toleranceDimTextFontButton.setEnabled(false);
			}
			
			// Label text changes only for plus-minus, plus-plus and minus-minus; for any other
			// method the labels keep whatever text the previous call gave them.
			if(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSMINUS)
			{
				toleranceUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
				toleranceLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
				toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
				toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
			}
			else if(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_PLUSPLUS)
			{
				toleranceUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
				// Plus-plus puts the upper caption on both rows, and minus-minus below puts the
				// lower caption on both rows.
				toleranceLowerValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
				toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
				toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("UPPER_VALUE_LABEL"));
			}
			else if(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_MINUSMINUS)
			{
				toleranceUpperValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
				toleranceLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
				toleranceAngleUpperValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
				toleranceAngleLowerValueLabel.setText(LString.getLocalizedString("LOWER_VALUE_LABEL"));
			}
			
			// Symmetric takes a single value in the upper edit; the symmetric label is shown in
			// place of the upper label, and the lower row is fully disabled.
			if(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_SYMMETRIC)
			{
				
				toleranceUpperValueEdit.setEnabled(isLinear);
				toleranceUpperValueAngleEdit.setEnabled(isAngular);
				toleranceUpperValueLabel.setEnabled(false);
				toleranceAngleUpperValueLabel.setEnabled(false);
				toleranceUpperValueLabel.hide();
				toleranceAngleUpperValueLabel.hide();
				
				toleranceSymmetricValueLabel.show();
				toleranceSymmetricValueLabel.setEnabled(isLinear);
				toleranceAngleSymmetricValueLabel.show();
				toleranceAngleSymmetricValueLabel.setEnabled(isAngular);

				toleranceLowerValueLabel.setEnabled(false);
				toleranceAngleLowerValueLabel.setEnabled(false);
				toleranceLowerValueEdit.setEnabled(false);
				toleranceLowerValueAngleEdit.setEnabled(false);
				

			}
			else
			{
				// Limit, plus-minus, plus-plus and minus-minus keep usingBoth true and enable both
				// rows; none, basic, max and min disable all entry rows.
				bool usingBoth = true;
				if(toleranceMethod == DimensionConstants.TOLERANCE_TYPE_NONE ||
				   toleranceMethod == DimensionConstants.TOLERANCE_TYPE_BASIC ||
				   toleranceMethod == DimensionConstants.TOLERANCE_TYPE_MAX ||
				   toleranceMethod == DimensionConstants.TOLERANCE_TYPE_MIN)
				{//we do not need free form entry here
					usingBoth = false;
				}
				
				toleranceUpperValueLabel.setEnabled(usingBoth && isLinear);
				toleranceLowerValueLabel.setEnabled(usingBoth && isLinear);
				toleranceAngleUpperValueLabel.setEnabled(usingBoth && isAngular);
				toleranceAngleLowerValueLabel.setEnabled(usingBoth && isAngular);
				toleranceUpperValueEdit.setEnabled(usingBoth && isLinear);
				toleranceLowerValueEdit.setEnabled(usingBoth && isLinear);
				toleranceUpperValueAngleEdit.setEnabled(usingBoth && isAngular);
				toleranceLowerValueAngleEdit.setEnabled(usingBoth && isAngular);
				

			}

		}//enableToleranceEditing()
		
		/// <summary>
		/// Only ever turns units display on, when the internal length units differ from globalUnit;
		/// a match leaves the mediator setting as it was and never clears it.
		/// </summary>
		private void evaluateShowDimensionUnitsStatus()
		{
			bool usesGlobalUnit = mediator.getInternalLengthUnits() == globalUnit;

			if(!usesGlobalUnit)
			{
				mediator.setShowPrimaryDimUnits(true);
			}
			
		}
		
		
		/// <summary>
		/// Reads the value stored with the selected entry, not its index, so the result does not
		/// depend on entry order; a null selection or a non-Integer value makes the casts throw.
		/// </summary>
		private int getEntryFromComboBox(FlatComboBox comboBox)
		{
			NameValuePair pair = (NameValuePair) comboBox.getSelectedItem();
			return ((java.lang.Integer) pair.getValue()).intValue();
		}
		
		/// <summary>
		/// Loads a localized image and makes its white pixels transparent; the cast throws if the
		/// image is not a Bitmap.
		/// </summary>
		private static Bitmap getTransparentBitmap(String bitmapName)
		{
			
			Bitmap newit = (Bitmap) LImage.getLocalizedImage(bitmapName);
			newit.setTransparentColor(Color.WHITE);
			newit.setTransparent(true);
			return newit;
		}
		
		private void initDialogFields()
		{
			// Each small image is cut from a vertical strip in the large image: arrow icons are 45
			// pixels tall at offsets 0, 45 and 90; dual icons 30 pixels at 0, 30, 60; spacing
			// icons 162 pixels at 0 and 162. The rectangles here are built as (0, top, width, height)
			// by these values.
			Rectangle pullRectangle = new Rectangle(0,0,45,45);
			// The paste rectangle stays at the origin, so each icon is drawn at the top left of
			// its target bitmap, and only the pull rectangle moves down the strip.
			Rectangle pasteRectangle = new Rectangle(0,0,45,45);
		
			// Each icon follows the same steps: mark white as transparent, clear the target area
			// to white so no old pixels show, then copy one slice from the large image.
			ARROW_POSITION_OUTSIDE.setTransparent(true);
			ARROW_POSITION_OUTSIDE.setTransparentColor(Color.WHITE);
			Graphics gfx = ARROW_POSITION_OUTSIDE.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			gfx.drawImage(ARROW_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);

			ARROW_POSITION_INSIDE.setTransparent(true);
			ARROW_POSITION_INSIDE.setTransparentColor(Color.WHITE);
			gfx = ARROW_POSITION_INSIDE.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			pullRectangle = new Rectangle(0,45,45,45);
			gfx.drawImage(ARROW_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);
			

			ARROW_POSITION_SMART.setTransparent(true);
			ARROW_POSITION_SMART.setTransparentColor(Color.WHITE);
			gfx = ARROW_POSITION_SMART.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			pullRectangle = new Rectangle(0,90,45,45);
			gfx.drawImage(ARROW_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);
			
			// Dual position icons use a wider source slice, so the paste rectangle is rebuilt here
			// to match it.
			pullRectangle = new Rectangle(0,0,90,30);
			pasteRectangle = new Rectangle(0,0,90,30);
			DUAL_POSITION_RIGHT.setTransparent(true);
			DUAL_POSITION_RIGHT.setTransparentColor(Color.WHITE);
			gfx = DUAL_POSITION_RIGHT.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			gfx.drawImage(DUAL_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);


			DUAL_POSITION_BELOW.setTransparent(true);
			DUAL_POSITION_BELOW.setTransparentColor(Color.WHITE);
			gfx = DUAL_POSITION_BELOW.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			pullRectangle = new Rectangle(0,30,90,30);
			gfx.drawImage(DUAL_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);
			
			DUAL_POSITION_ABOVE.setTransparent(true);
			DUAL_POSITION_ABOVE.setTransparentColor(Color.WHITE);
			gfx = DUAL_POSITION_ABOVE.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			pullRectangle = new Rectangle(0,60,90,30);
			gfx.drawImage(DUAL_POSITION_LARGE_IMAGE, pullRectangle, pasteRectangle, false);
			
			// Spacing icons use a larger slice; the disable image comes from the second band of
			// the strip.
			pullRectangle = new Rectangle(0,0,186,162);
			pasteRectangle = new Rectangle(0,0,186,162);
			SPACING_CONTROL_ENABLE.setTransparent(true);
			SPACING_CONTROL_ENABLE.setTransparentColor(Color.WHITE);
			gfx = SPACING_CONTROL_ENABLE.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			gfx.drawImage(SPACING_CONTROL_LARGE_IMAGE, pullRectangle, pasteRectangle, false);	
			

			SPACING_CONTROL_DISABLE.setTransparent(true);
			SPACING_CONTROL_DISABLE.setTransparentColor(Color.WHITE);
			gfx = SPACING_CONTROL_DISABLE.getGraphics();
			gfx.setBackColor(Color.WHITE);
			gfx.clearRect(pasteRectangle);
			pullRectangle = new Rectangle(0,162,186,162);
			gfx.drawImage(SPACING_CONTROL_LARGE_IMAGE, pullRectangle, pasteRectangle, false);

			

			// beginUpdate and endUpdate enclose the refill so the combo is changed in one batch,
			// and removeAll makes a repeated call replace the entries rather than append to them.
			arrowPositionCombo.beginUpdate();

			arrowPositionCombo.removeAll();
			
			arrowPositionCombo.addHelperEntry(LString.getLocalizedString("SMART"),
				DimensionConstants.DIMENSION_LINE_PLACEMENT_SMART,
				-1);
			arrowPositionCombo.addHelperEntry(LString.getLocalizedString("INSIDE_EXT_LINES"),
				DimensionConstants.DIMENSION_LINE_PLACEMENT_INSIDE,
				-1);
			arrowPositionCombo.addHelperEntry(LString.getLocalizedString("OUTSIDE_EXT_LINES"),
				DimensionConstants.DIMENSION_LINE_PLACEMENT_OUTSIDE,
				-1);
			
			// Drop-down list style limits the arrow combo to the three listed placements, with no
			// typed entry.
			arrowPositionCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
			arrowPositionCombo.endUpdate();
			
			
			circularDimensionCombo.beginUpdate();
			
			circularDimensionCombo.removeAll();
			
			circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_SMART"),
				DimensionConstants.DIAMETRIC_DIMENSION_SMART,
				-1);
			circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_CIRCULAR"),
				DimensionConstants.DIAMETRIC_DIMENSION_CIRCULAR,
				-1);
			circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_LINEAR"),
				DimensionConstants.DIAMETRIC_DIMENSION_LINEAR,
				-1);
				circularDimensionCombo.addHelperEntry(LString.getLocalizedString("RENVONIX_RADIAL"),
				DimensionConstants.DIAMETRIC_DIMENSION_RADIAL,
				-1);

			circularDimensionCombo.endUpdate();
			
			// Primary and dual units use the same setup helper, and each reads its own set of
			// precision, display type and unit values from the mediator.
			setupUnitsComboBox(primaryUnitsDenominatorComboBox,
				mediator.getUnitPrecision(),
				primaryUnitsFormatComboBox,
				mediator.getDisplayType(),
				primaryUnitsComboBox,
				mediator.getInternalLengthUnits(),
				primaryUnitsDistancePrecisionComboBox,
				mediator.getInternalAngleUnits(),
				primaryUnitsAngleComboBox, 
				primaryUnitsAnglePrecisionComboBox);
				
			// A group box for a measurement kind the dimension does not have is disabled after
			// setup, so it still shows the mediator's values.
			if(!isAngular)
			{
				primaryUnitsAngleGroupBox.setEnabled(false);
			}
			if(!isLinear)
			{
				primaryUnitsLengthGroupBox.setEnabled(false);
			}
			setupUnitsComboBox(dualUnitsDenominatorComboBox,
				mediator.getDualUnitPrecision(),
				dualUnitsFormatComboBox,
				mediator.getDualDisplayType(),
				dualUnitsComboBox,
				mediator.getInternalDualLengthUnits(),
				dualUnitsDistancePrecisionComboBox,
				mediator.getInternalDualAngleUnits(),
				dualUnitsAngleComboBox, 
				dualUnitsAnglePrecisionComboBox);
			if(!isAngular)
			{
				dualUnitsAngleGroupBox.setEnabled(false);
			}
			if(!isLinear)
			{
				dualUnitsLengthGroupBox.setEnabled(false);
			}
			// These four helpers add entries without clearing the combo first, so initDialogFields
			// is meant to fill the dialog once.
			initToleranceComboBox();
			initTextPlacementComboBox();
			initDualPlacementComboBox();
			initDimensionStylesComboBox();
		}//initDialogFields()
		
		/// <summary>
		/// A limit tolerance disables override editing and sets wasLimitAnnotation before the
		/// helper is built, so the helper starts from that state.
		/// </summary>
		private void initMediator()
		{
			
			if(mediator.getToleranceType() == DimensionConstants.TOLERANCE_TYPE_LIMIT)
			{//special case, do not prompt
				enableOverrideEditing(false);
				wasLimitAnnotation = true;
				
			}
			
			// The page is passed as both of the helper's first two arguments; the units observer
			// is registered on the units mediator, and then updatePageHelper runs once with null
			// to bring the helper up to date.
			helper = new DimensionPageHelper(this,
				this,
				mediator);
			unitOptionsMediatorObserver = new UnitsObserver(this);
			this.unitOptionsMediator.addObserver(unitOptionsMediatorObserver);
			helper.updatePageHelper(null);
		}
		
		/// <summary>
		/// Every length and tolerance edit parses its input through the units mediator, and
		/// resetUnitFormat runs only after all of them have their provider.
		/// </summary>
		private void initEdits()
		{
			arrowLengthEdit.setParserProvider(unitOptionsMediator);
			arrowWidthEdit.setParserProvider(unitOptionsMediator);
			textGapEdit.setParserProvider(unitOptionsMediator);
			shoulderLengthEdit.setParserProvider(unitOptionsMediator);
			dimLineOvershootEdit.setParserProvider(unitOptionsMediator);
			extensionOvershootEdit.setParserProvider(unitOptionsMediator);
			extensionGapEdit.setParserProvider(unitOptionsMediator);
			toleranceLowerValueAngleEdit.setParserProvider(unitOptionsMediator);
			toleranceLowerValueEdit.setParserProvider(unitOptionsMediator);
			toleranceUpperValueAngleEdit.setParserProvider(unitOptionsMediator);
			toleranceUpperValueEdit.setParserProvider(unitOptionsMediator);
			resetUnitFormat();
		}
		
		/// <summary>
		/// The eight prefix, suffix, upper and lower rich edits take the dimension font from the
		/// mediator, and the two override edits use the standard text font.
		/// </summary>
		private void initRichEditFontSetting()
		{
			Font font = mediator.getFont().getFont();
			dualDimLowerTextRichEdit.setFont(font);
			dualDimPrefixRichEdit.setFont(font);
			dualDimSuffixRichEdit.setFont(font);
			dualDimUpperTextRichEdit.setFont(font);
			primaryDimLowerTextRichEdit.setFont(font);
			primaryDimPrefixRichEdit.setFont(font);
			primaryDimSuffixRichEdit.setFont(font);
			primaryDimUpperTextRichEdit.setFont(font);
			dualDimOverrideTextEdit.setFont(TextConstants.STANDARD_TEXT_FONT);
			primaryDimOverrideTextEdit.setFont(TextConstants.STANDARD_TEXT_FONT);
			// Text change handlers are attached only after the fonts are set.
			addTextChangedHandlers();
		}//initRichEditFontSetting()
		
		/// <summary>
		/// The entries are added in a fixed display order that differs from the order of the
		/// constants; handlers read the stored value, so the order can change without affecting the
		/// mediator.
		/// </summary>
		private void initToleranceComboBox()
		{
			// The current tolerance type is read once and passed with each entry.
			int toleranceType = mediator.getToleranceType();
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_ChangeItemsWorkflowDialog_8"),
				DimensionConstants.TOLERANCE_TYPE_NONE,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_DimensionPropertiesPage_1152"),
				DimensionConstants.TOLERANCE_TYPE_PLUSMINUS,
				toleranceType);
			
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_DimensionPropertiesPage_1153"),
				DimensionConstants.TOLERANCE_TYPE_LIMIT,
				toleranceType);
			
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("FINISH_SYMBOL_BASIC"),
				DimensionConstants.TOLERANCE_TYPE_BASIC,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_BlockConstraintsPage_963"),
				DimensionConstants.TOLERANCE_TYPE_SYMMETRIC,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("MAX"),
				DimensionConstants.TOLERANCE_TYPE_MAX,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("MIN"),
				DimensionConstants.TOLERANCE_TYPE_MIN,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_DimensionPropertiesPage_DeviationPlusPlus"),
				DimensionConstants.TOLERANCE_TYPE_PLUSPLUS,
				toleranceType);
			addEntryToComboBox(toleranceMethodsComboBox,
				LString.getLocalizedString("DLG_DimensionPropertiesPage_DeviationMinusMinus"),
				DimensionConstants.TOLERANCE_TYPE_MINUSMINUS,
				toleranceType);
			
		}//initToleranceComboBox()
		
		/// <summary>
		/// Fills the style combo from the mediator's name and id pairs and picks the id to pass as
		/// the default selection.
		/// </summary>
		private void initDimensionStylesComboBox()
		{
			jgl.Sequence dimStyleNameIdPairs = mediator.getDimensionStyleNameIdPairs();
			int defaultSelectionId;
			
			// With a dimension style in use, the default is the first workspace style id;
			// otherwise it is the id of the first pair in the sequence.
			if(mediator.isUsingDimStyle())
			{
				defaultSelectionId = mediator.getFirstWorkspaceDimStyleId().intValue();
			}
			else
			{
				defaultSelectionId = ((java.lang.Integer) ((jgl.Pair)(dimStyleNameIdPairs.front())).second).intValue();
			}
			// Raising insideChange while the combo is refilled makes onDimensionStyleChanged
			// return early, so the refill does not change the workspace style.
			insideChange = true;

			dimStyleComboBox.beginUpdate();
			dimStyleComboBox.removeAll();

			// Each pair holds the display name in first and a java.lang.Integer id in second.
			jgl.ForwardIterator iter = dimStyleNameIdPairs.start();
			while(iter.hasMoreElements())
			{
				jgl.Pair tmp = (jgl.Pair)iter.get();
				addEntryToComboBox(dimStyleComboBox,
					tmp.first.ToString(),
					((java.lang.Integer)tmp.second).intValue(),
					defaultSelectionId);
				iter.advance();
			}
			
			dimStyleComboBox.endUpdate();
			insideChange = false;
		}
		
		private void initTextPlacementComboBox()
		{
			int annoPlacement = mediator.getAnnotationPlacement();
			dimTextPlacementComboBox.beginUpdate();
			
			addEntryToComboBox(dimTextPlacementComboBox,
				LString.getLocalizedString("PARALLEL_ABOVE"),
				DimensionConstants.ANNOTATION_PLACEMENT_PARALLEL_ABOVE,
				annoPlacement);
			addEntryToComboBox(dimTextPlacementComboBox,
				LString.getLocalizedString("PARALLEL_INSIDE"),
				DimensionConstants.ANNOTATION_PLACEMENT_PARALLEL,
				annoPlacement);
			addEntryToComboBox(dimTextPlacementComboBox,
				LString.getLocalizedString("HORIZONTAL"),
				DimensionConstants.ANNOTATION_PLACEMENT_HORIZONTAL,
				annoPlacement);
			addEntryToComboBox(dimTextPlacementComboBox,
				LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE"),
				DimensionConstants.ANNOTATION_PLACEMENT_HORIZONTAL_ABOVE,
				annoPlacement);
			dimTextPlacementComboBox.endUpdate();
		}
		
		/// <summary>
		/// Rebuilds the text placement combo with only the entries whose flags are true, always in
		/// the same order as initTextPlacementComboBox.
		/// </summary>
		private void resetTextPlacementComboBox(bool includeParallelAbove,
			bool includeParallel,
			bool includeHorizontal,
			bool includeHorizontalAbove)
		{
			dimTextPlacementComboBox.removeAll();
			dimTextPlacementComboBox.beginUpdate();
			// The current placement is passed with each entry, so if it is not among the included
			// entries there is nothing matching it in the list.
			int annoPlacement = mediator.getAnnotationPlacement();
			if(includeParallelAbove)
			{
				addEntryToComboBox(dimTextPlacementComboBox,
					LString.getLocalizedString("PARALLEL_ABOVE"),
					DimensionConstants.ANNOTATION_PLACEMENT_PARALLEL_ABOVE,
					annoPlacement);
			}
			
			if(includeParallel)
			{
				addEntryToComboBox(dimTextPlacementComboBox,
					LString.getLocalizedString("PARALLEL_INSIDE"),
					DimensionConstants.ANNOTATION_PLACEMENT_PARALLEL,
					annoPlacement);
			}
			
			if(includeHorizontal)
			{
				addEntryToComboBox(dimTextPlacementComboBox,
					LString.getLocalizedString("HORIZONTAL"),
					DimensionConstants.ANNOTATION_PLACEMENT_HORIZONTAL,
					annoPlacement);
			}
			
			if(includeHorizontalAbove)
			{
				addEntryToComboBox(dimTextPlacementComboBox,
					LString.getLocalizedString("RENVONIX_HORIZONTAL_ABOVE"),
					DimensionConstants.ANNOTATION_PLACEMENT_HORIZONTAL_ABOVE,
					annoPlacement);
			}
			dimTextPlacementComboBox.endUpdate();
		}
		
		/// <summary>
		/// Adds the right, below and above choices for the dual value, passing the mediator's
		/// current position with each.
		/// </summary>
		private void initDualPlacementComboBox()
		{
			
			int dualDimPosition = mediator.getDualDimToPrimaryDimPosition();
			addEntryToComboBox(dualDimensionPlacementComboBox,
				LString.getLocalizedString("RIGHT_LABEL"),
				DimensionConstants.ALTERNATE_RIGHT_TO_PRIMARY,
				dualDimPosition);
			addEntryToComboBox(dualDimensionPlacementComboBox,
				LString.getLocalizedString("BELOW_LABEL"),
				DimensionConstants.ALTERNATE_BELOW_PRIMARY,
				dualDimPosition);
			addEntryToComboBox(dualDimensionPlacementComboBox,
				LString.getLocalizedString("ABOVE_LABEL"),
				DimensionConstants.ALTERNATE_ABOVE_PRIMARY,
				dualDimPosition);
		}
		
		/// <summary>
		/// The scheme background color becomes the back color of all eight rich edits and the
		/// annotation color becomes their text color, so text is shown as it would be drawn; the
		/// override edits are not changed.
		/// </summary>
		private void initUIScheme(ColorScheme colorScheme)
		{
			com.ms.wfc.ui.Color workColor	= ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(ColorScheme.BACKGROUND_COLOR_INDEX));
			com.ms.wfc.ui.Color editColor	= ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(ColorScheme.ANNOTATION_COLOR_INDEX));
			dualDimLowerTextRichEdit.setBackColor(workColor);
			dualDimPrefixRichEdit.setBackColor(workColor);
			dualDimSuffixRichEdit.setBackColor(workColor);
			dualDimUpperTextRichEdit.setBackColor(workColor);
			primaryDimLowerTextRichEdit.setBackColor(workColor);
			primaryDimPrefixRichEdit.setBackColor(workColor);
			primaryDimSuffixRichEdit.setBackColor(workColor);
			primaryDimUpperTextRichEdit.setBackColor(workColor);

			dualDimLowerTextRichEdit.setForeColor(editColor);
			dualDimPrefixRichEdit.setForeColor(editColor);
			dualDimSuffixRichEdit.setForeColor(editColor);
			dualDimUpperTextRichEdit.setForeColor(editColor);
			primaryDimLowerTextRichEdit.setForeColor(editColor);
			primaryDimPrefixRichEdit.setForeColor(editColor);
			
			primaryDimSuffixRichEdit.setForeColor(editColor);
			primaryDimUpperTextRichEdit.setForeColor(editColor);
			
		}//initUIScheme()
		
		/// <summary>
		/// Builds a default name from a localized prefix, the mediator's next style id and a
		/// closing "&gt;"; for example, next id 7 gives the prefix followed by "7&gt;".
		/// </summary>
		private void createNewDimStyle()
		{
			String defaultDimStyleName = LString.getLocalizedString("RENVONIX_NEW_DIM_SYTLE_NAME") + mediator.getNextDimStyleId() + ">";
			NewDimensionStylePage dimStylePage = new NewDimensionStylePage(null, mediator.getDimensionStyleNameIdPairs(),
				defaultDimStyleName);
			// The dialog is checked before the page gets its reference to it, and it is shown with
			// a handler that acts on the page's result.
			StandardDialog newDimStyleDialog = new StandardDialog(this.getForm(), dimStylePage, new NewDimStyleDialogObserver(this, dimStylePage), 67);
			newDimStyleDialog.checkOk();
			dimStylePage.setStandardDialog(newDimStyleDialog);
			newDimStyleDialog.showDialog(this.getForm(), new NewDimStyleHandler(this, dimStylePage));
		}
		
		/// <summary>
		/// Restores the diameter symbol to UnitOptions.DEFAULT_DIAMETER_SYMBOL through the
		/// mediator.
		/// </summary>
		private void onDiameterDefaultButtonClicked(Object sender, vjc.Event e)
		{
			mediator.setDiameterSymbol(UnitOptions.DEFAULT_DIAMETER_SYMBOL);
		}
		/// <summary>
		/// Like the other guarded handlers, it returns at once if an update is already running,
		/// then holds insideChange across the mediator call so any change event raised during that
		/// call is ignored.
		/// </summary>
		private void onDimensionStyleChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int tmpValue = getEntryFromComboBox(dimStyleComboBox);
			mediator.setCurrentWorkspaceDimStyle(new java.lang.Integer(tmpValue));
			insideChange = false;
		}//onDimensionStyleChanged()
		
		
		/// <summary>
		/// Converts the selected denominator with UnitOptions.getThePowerofTwo; with no selection
		/// it falls back to the distance factory's current precision.
		/// </summary>
		private void onDualDenominatorComboChanged(Object source, vjc.Event e)
		{
			if(insideChange == true)
			{
				return;
			}
			insideChange = true;
			Object tmpObj = dualUnitsDenominatorComboBox.getSelectedItem();
			
			int pow2 =  (tmpObj != null) ? UnitOptions.getThePowerofTwo(((java.lang.Integer) tmpObj).intValue()) : mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
			
			// The dual precision is written only for linear dimensions; for angular ones the
			// selection is read but not stored.
			if(isLinear)
			{
				mediator.setDualUnitPrecision(pow2);
			}
			
			insideChange = false;
			return;
		}//onDualDenominatorComboChanged()		
		
		/// <summary>
		/// The mediator setter is named as a string, so renaming that setter is not caught by the
		/// compiler; the dual prefix, suffix and upper text handlers below work the same way.
		/// </summary>
		private void onDualDimLowerTextChanged(Object sender, vjc.Event e)
		{
			setRichText(dualDimLowerTextRichEdit, new SetTextMethod(mediator, "setDualUnitLowerText"));
		}

		/// <summary>
		/// Override text reaches the mediator only while the dual override box is checked; typing
		/// with it unchecked changes nothing in the mediator.
		/// </summary>
		private void onDualDimOverrideTextChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			if(this.overrideDualDimValueCheckBox.getChecked())
			{
				mediator.setDualOverrideString(dualDimOverrideTextEdit.getText());
			}//if
			insideChange = false;
			
		}//onDualDimOverrideTextChanged()

		private void onDualDimPrefixChanged(Object source, vjc.Event e)
		{
			setRichText(dualDimPrefixRichEdit, new SetTextMethod(mediator, "setDualUnitPrefixString"));
		}
		
		private void onDualDimSuffixChanged(Object source, vjc.Event e)
		{
			setRichText(dualDimSuffixRichEdit, new SetTextMethod(mediator, "setDualUnitSuffixString"));
		}
		/// <summary>
		/// Stores the placement value kept with the selected entry, so the result does not depend
		/// on the order of entries in the combo.
		/// </summary>
		private void onDualDimToPrimaryDimPositionChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int tmpValue = getEntryFromComboBox(dualDimensionPlacementComboBox);
			mediator.setDualDimToPrimaryDimPosition(tmpValue);
			insideChange = false;
		}
		private void onDualDimUpperTextChanged(Object sender, vjc.Event e)
		{
			setRichText(dualDimUpperTextRichEdit, new SetTextMethod(mediator, "setDualUnitUpperText"));
		}
		
		private void onDualLengthUnitsComboBoxChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int tmpValue = getEntryFromComboBox(dualUnitsComboBox);
			mediator.setInternalDualUnits(tmpValue);
			insideChange = false;

		}//onDualLengthUnitsComboBoxChanged()
		
		private void onDualAngleUnitsComboBoxChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int tmpValue = getEntryFromComboBox(dualUnitsAngleComboBox);
			mediator.setInternalDualAngleUnits(tmpValue);
			insideChange = false;
			
		}//onDualAngleUnitsComboBoxChanged()
		
		
		/// <summary>
		/// Unlike the denominator handler, this passes the selected index itself as the precision,
		/// so the combo's rows must be ordered by precision.
		/// </summary>
		private void onDualLengthUnitsDistancePrecisionComboBoxChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int unitPrecision = this.dualUnitsDistancePrecisionComboBox.getSelectedIndex();
			mediator.setDualUnitPrecision(unitPrecision);
			insideChange = false;
			
		}//onDualLengthUnitsDistancePrecisionComboBoxChanged()
		
		/// <summary>
		/// The angle precision also uses the selected index as its value, with the same row
		/// ordering rule.
		/// </summary>
		private void onDualAngleUnitsDistancePrecisionComboBoxChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int unitPrecision = this.dualUnitsAnglePrecisionComboBox.getSelectedIndex();
			mediator.setDualAnglePrecision(unitPrecision);
			insideChange = false;
		}//onDualAngleUnitsDistancePrecisionComboBoxChanged()
		
		/// <summary>
		/// A negative index means nothing is selected; the handler then writes back the current
		/// dual display type, which leaves it unchanged.
		/// </summary>
		private void onDualUnitsFormatChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int dualDisplayType = dualUnitsFormatComboBox.getSelectedIndex();
			if(dualDisplayType < 0){
				dualDisplayType = mediator.getDualDisplayType();
			}
			mediator.setDualDisplayType(dualDisplayType);
			
			insideChange = false;
			
		}//onDualUnitsFormatChanged()
		
		/// <summary>
		/// Reads the stored placement value and not the index, because resetTextPlacementComboBox
		/// can rebuild the combo with only some of the entries.
		/// </summary>
		private void onAnnotationPlacementChanged(Object source, vjc.Event e)
		{
			if(insideChange){
				return;
			}
			insideChange = true;
			int anno = getEntryFromComboBox(dimTextPlacementComboBox);
			mediator.setAnnotationPlacement(anno);
			insideChange = false;
		}
		
	#endregion
	}
}
