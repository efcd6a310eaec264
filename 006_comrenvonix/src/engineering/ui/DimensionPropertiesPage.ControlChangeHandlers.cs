/*
 * Handlers for the dimension properties page that copy each control's new value into the shared
 * mediator, plus the helpers they use. Most handlers follow the same pattern: they return at once
 * if insideChange is set, set it, read one control, call one mediator setter, and then clear the
 * flag. While the flag is set, control changes made by a handler, such as rewriting a text box or
 * fixing a negative value, are ignored by every guarded handler. A few handlers do more: they
 * mirror the arrow style, flip a negative tolerance to positive, rebuild the text placement
 * choices, move the shared insert-symbol button between tabs, or recolour groups when a dimension
 * style is switched on or off.
 */
using System;

using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;

using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.engineering.ui
{
	public partial class DimensionPropertiesPage : SymbolInsertionPage
	{
		/// <summary>
		/// Reads the edit as a double and hands it straight to the mediator. If insideChange is
		/// already set, another handler is partway through an update and this event is dropped. The
		/// flag is cleared only after the setter returns.
		/// </summary>
		private void  onArrowLengthValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			double value_Renamed = arrowLengthEdit.getDoubleValue();
			
			mediator.setArrowHeadLength(value_Renamed);
			
			insideChange = false;
		}
		
		private void  onArrowWidthValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			double value_Renamed = arrowWidthEdit.getDoubleValue();
			
			mediator.setArrowHeadWidth(value_Renamed);
			
			insideChange = false;
		}
		
		/// <summary>
		/// The selected helper object is the Integer option value. When nothing is selected it is
		/// null, so the mediator keeps its current option. checkAndDisableHorzAbove still runs in
		/// that case to rebuild the text placement choices.
		/// </summary>
		private void  onCircularDimensionChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			java.lang.Integer selObj = (java.lang.Integer) circularDimensionCombo.getSelectedHelperObject();
			if (selObj != null)
			{
				mediator.setDiametricDisplayOption(selObj.intValue());
			}
			checkAndDisableHorzAbove();
			
			insideChange = false;
		}
		
		/// <summary>
		/// Rebuilds the text placement combo to suit the circular dimension option. Option 2 with
		/// alignment change allowed: if the placement entry is 3, the mediator's placement is first
		/// moved to 0, then the combo is rebuilt with its fourth choice turned off. Option 2 with
		/// alignment change not allowed leaves the combo untouched. Any other option, or no
		/// selection, rebuilds it with all four choices on.
		/// </summary>
		private void  checkAndDisableHorzAbove()
		{
			java.lang.Integer selObj;
			
			selObj = (java.lang.Integer) circularDimensionCombo.getSelectedHelperObject();
			if (selObj != null && selObj.intValue() == 2)
			{
				if (mediator.getAllowAlignmentChange())
				{
					int cursel = getEntryFromComboBox(dimTextPlacementComboBox);
					if (cursel == 3)
					{
						mediator.setAnnotationPlacement(0);
					}
					resetTextPlacementComboBox(true, true, true, false);
				}
			}
			else
			{
				resetTextPlacementComboBox(true, true, true, true);
			}
		}
		
		/// <summary>
		/// Only an Integer other than -1 reaches the mediator. A -1 entry or a non-Integer helper
		/// object leaves the placement as it was.
		/// </summary>
		private void  onDimensionLinePlacementChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			System.Object selObj = arrowPositionCombo.getSelectedHelperObject();
			
			if ((selObj is java.lang.Integer) && ((java.lang.Integer) selObj).intValue() != -1)
			{
				mediator.setDimLinePlacement(((java.lang.Integer) selObj).intValue());
			}
			insideChange = false;
		}
		
		/// <summary>
		/// The overshoot, gap, shoulder and text gap handlers below all forward the edit's double
		/// value without any range check here.
		/// </summary>
		private void  onDimLineOvershootEditValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setDimLineOvershoot(dimLineOvershootEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onExtensionOvershootEditValueChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setExtensionOvershoot(extensionOvershootEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onExtensionGapEditValueChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setExtensionGap(extensionGapEdit.getDoubleValue());
			insideChange = false;
		}
		
		/// <summary>
		/// Stores the first arrow style, then copies it into the second arrow combo.
		/// </summary>
		private void  onFirstArrowTypeChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int firstType = firstArrowTypeFigureComboBox.getSelectedArrowStyle();

            mediator.setFirstArrowHeadStyle(firstType);

			// The flag is cleared before the second combo is set. That way a change event raised
			// by the second combo is not swallowed by the guard and can reach its own handler.
			insideChange = false;

			secondArrowTypeFigureComboBox.setSelectedArrowStyle(firstType);
			
		}
		
		/// <summary>
		/// Not guarded by insideChange; it only delegates to createNewDimStyle.
		/// </summary>
		private void  onNewDimStyleButtonClick(System.Object source, Event e)
		{
			createNewDimStyle();
		}
		
		/// <summary>
		/// Updates the override flag first, then reloads the text from the mediator, so the box
		/// shows whatever text the mediator now holds. The text is set while the guard is on, so
		/// the box's own text-changed handler does not write it back. The box is editable only
		/// while the check box is ticked.
		/// </summary>
		private void  onOverrideDualDimValueChecked(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setIsDualDimValueOverridden(overrideDualDimValueCheckBox.getChecked());
			dualDimOverrideTextEdit.setText(mediator.getDualDimValueText());
			dualDimOverrideTextEdit.setEnabled(overrideDualDimValueCheckBox.getChecked());
			
			insideChange = false;
		}
		
		/// <summary>
		/// Same flow as the dual version, but the text is adjusted before it is shown. If its first
		/// character equals UnitOptions.DEFAULT_DIAMETER_SYMBOL, that one character is replaced by
		/// CharacterEncoder.getWesternMBCSString's form of it and the rest is kept. Null or empty
		/// text is passed through unchanged.
		/// </summary>
		private void  onOverridePrimaryDimValueChecked(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setIsDimValueOverridden(overridePrimaryDimValueCheckBox.getChecked());
			
			String primaryValue = mediator.getDimValueText();
			if (primaryValue != null && primaryValue.Length > 0)
			{
				// The length argument works out to 1, so this is the first character. The Length >
				// 0 test above guarantees it exists.
				String firstChart = primaryValue.Substring(0, (1) - (0));
				if (firstChart != null && firstChart.Equals(UnitOptions.DEFAULT_DIAMETER_SYMBOL))
				{
					primaryValue = CharacterEncoder.getWesternMBCSString(firstChart) + primaryValue.Substring(1);
				}
			}
			
			primaryDimOverrideTextEdit.setText(primaryValue);
			primaryDimOverrideTextEdit.setEnabled(overridePrimaryDimValueCheckBox.getChecked());
			
			insideChange = false;
		}
		
		/// <summary>
		/// Typed override text reaches the mediator only while the override box is ticked.
		/// Otherwise the edit is ignored.
		/// </summary>
		private void  onPrimaryDimOverrideTextChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			if (overridePrimaryDimValueCheckBox.getChecked())
			{
				mediator.setOverrideString(primaryDimOverrideTextEdit.getText());
			}
			insideChange = false;
		}
		
		/// <summary>
		/// With a selection, the selected Integer goes through UnitOptions.getThePowerofTwo to give
		/// the precision. With no selection, the distance factory's current precision is used
		/// instead. The result is applied only when isLinear is true; for other dimensions it is
		/// computed and dropped.
		/// </summary>
		private void  onPrimaryDenominatorComboChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			System.Object index = primaryUnitsDenominatorComboBox.getSelectedItem();
			//current unit restorePrecision is the equivalent of the fraction's denominator or 
			//distance unit precision
			
			int restorePrecision;
			if (index != null)
			{
				restorePrecision = UnitOptions.getThePowerofTwo(((java.lang.Integer) index).intValue());
			}
			else
			{
				restorePrecision = mediator.getEngineeringContext().getDistanceFactory().getCurrentPrecision();
			}
			
			if (isLinear)
			{
				mediator.setUnitPrecision(restorePrecision);
			}
			insideChange = false;
		}
		
		/// <summary>
		/// The four primary rich text handlers name the mediator setter as a string inside
		/// SetTextMethod. The compiler does not check that string, so it must be kept in step with
		/// the mediator's method names by hand.
		/// </summary>
		private void  onPrimaryDimLowerTextChanged(object sender, Event e)
		{
			setRichText(primaryDimLowerTextRichEdit, new SetTextMethod(this.mediator, "setPrimaryUnitLowerText"));
		}
		
		private void  onPrimaryDimPrefixChanged(object source, Event e)
		{
			setRichText(primaryDimPrefixRichEdit, new SetTextMethod(this.mediator, "setPrimaryUnitPrefixString"));
		}
		
		private void  onPrimaryDimSuffixChanged(object source, Event e)
		{
			setRichText(primaryDimSuffixRichEdit, new SetTextMethod(this.mediator, "setPrimaryUnitSuffixString"));
		}
		
		private void  onPrimaryDimUpperTextChanged(object sender, Event e)
		{
			setRichText(primaryDimUpperTextRichEdit, new SetTextMethod(this.mediator, "setPrimaryUnitUpperText"));
		}
		
		/// <summary>
		/// Passes the value returned by getEntryFromComboBox rather than the raw selected index.
		/// </summary>
		private void  onPrimaryLengthUnitsComboBoxChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int actualUnits = getEntryFromComboBox(primaryUnitsComboBox);
			mediator.setInternalLengthUnits(actualUnits);
			insideChange = false;
		}
		
		private void  onPrimaryAngleUnitsComboBoxChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int actualUnits = getEntryFromComboBox(primaryUnitsAngleComboBox);
			mediator.setInternalAngleUnits(actualUnits);
			insideChange = false;
		}
		
		/// <summary>
		/// A negative index, meaning nothing is selected, is sent as display type 0.
		/// </summary>
		private void  onPrimaryUnitsFormatChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int displayType = primaryUnitsFormatComboBox.getSelectedIndex();
			if (displayType < 0)
			{
				displayType = 0;
			}
			mediator.setDisplayType(displayType);
			insideChange = false;
		}
		
		/// <summary>
		/// The selected item itself, unboxed from Integer, is the precision; the list position is
		/// not used.
		/// </summary>
		private void  onPrimaryLengthUnitsDistancePrecisionChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;

            java.lang.Integer selectedPrecision = (java.lang.Integer)primaryUnitsDistancePrecisionComboBox.getSelectedItem();
            
			int precision = selectedPrecision.intValue();		
			mediator.setUnitPrecision(precision);
			insideChange = false;
		}
		
		/// <summary>
		/// Same as the length precision handler, but reads the angle precision combo and calls the
		/// angle setter.
		/// </summary>
		private void  onPrimaryAngleUnitsDistancePrecisionChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
            java.lang.Integer selectedPrecision = (java.lang.Integer)primaryUnitsAnglePrecisionComboBox.getSelectedItem();

            int precision = selectedPrecision.intValue();

            mediator.setAnglePrecision(precision);
			insideChange = false;
		}
		
		/// <summary>
		/// Sets only the second arrow style. Unlike the first-arrow handler, it does not copy the
		/// value back to the other combo.
		/// </summary>
		private void  onSecondArrowTypeChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
            mediator.setSecondArrowHeadStyle(secondArrowTypeFigureComboBox.getSelectedArrowStyle());

			insideChange = false;
		}
		
		private void  onShoulderLengthEditValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShoulderLength(shoulderLengthEdit.getDoubleValue());
			insideChange = false;
		}
		
		private void  onShowDualDimensionsCheckedChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			bool showDualDimensions = showDualDimensionsCheckBox.getChecked();
			mediator.setShowDualDimensions(showDualDimensions);
			insideChange = false;
		}
		
		private void  onShowPrimaryDimUnitsChecked(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowPrimaryDimUnits(showPrimaryDimUnitsCheckBox.getChecked());
			insideChange = false;
		}
		
		private void  onShowAsReferenceDimensionChecked(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowParenthesis(showAsReferenceDimCheckBox.getChecked());
			insideChange = false;
		}
		
		/// <summary>
		/// XOR with true inverts the box. Ticked, meaning suppress, sends false to the
		/// show-leading-zero setter; unticked sends true.
		/// </summary>
		private void  onSuppressDualDimLeadingZerosChecked(System.Object source, Event e)
		{
            bool opposite = true;
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowDualLeadingZero(suppressDualDimLeadingZerosCheckBox.getChecked() ^ opposite);
			insideChange = false;
		}
		
		/// <summary>
		/// Uses the same inversion: a ticked suppress box sends false to the dual trailing-zero
		/// setter.
		/// </summary>
		private void  onSuppressDualDimTrailingZerosChecked(object source, Event e)
		{
            bool opposite = true;
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowDualDimTrailingZeros(suppressDualDimTrailingZerosCheckBox.getChecked() ^ opposite);
			insideChange = false;
		}
		
		/// <summary>
		/// Inverted the same way for the primary leading zero.
		/// </summary>
		private void  onSuppressPrimaryDimLeadingZerosChecked(object source, Event e)
		{
            bool opposite = true;

			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowPrimaryLeadingZero(suppressPrimaryDimLeadingZerosCheckBox.getChecked() ^ opposite);
			insideChange = false;
		}
		
		/// <summary>
		/// Inverted the same way for the primary trailing zeros. A ticked box sends false.
		/// </summary>
		private void  onSuppressPrimaryDimTrailingZerosChecked(System.Object source, Event e)
		{
            bool opposite = true;
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setShowPrimaryDimTrailingZeros(suppressPrimaryDimTrailingZerosCheckBox.getChecked() ^ opposite);
			insideChange = false;
		}
		
		/// <summary>
		/// The four suppression handlers pass the check state straight through with no inversion,
		/// unlike the zero-suppression ones above.
		/// </summary>
		private void  onSuppressDimLine1Checked(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setSuppressFirstDimensionLine(suppressDimLine1CheckBox.getChecked());
			insideChange = false;
		}
		
		private void  onSuppressDimLine2Checked(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setSuppressSecondDimensionLine(suppressDimLine2CheckBox.getChecked());
			insideChange = false;
		}
		
		private void  onSuppressExtLine1Checked(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setSuppressFirstExtensionLine(suppressExtLine1CheckBox.getChecked());
			insideChange = false;
		}
		
		private void  onSuppressExtLine2Checked(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setSuppressSecondExtensionLine(suppressExtLine2CheckBox.getChecked());
			insideChange = false;
		}
		
		/// <summary>
		/// One handler shared by the five symbol edits. The sender is matched by reference to pick
		/// the mediator setter, and the text is converted with CharacterEncoder.getUnicodeString
		/// first. A sender that is not an Edit, or is not one of the five, changes nothing.
		/// </summary>
		private void  onSymbolTextChanged(object sender, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			if (sender is Edit)
			{
				//see if we need to convert to Unicode FontCharSetKey
				String sym = CharacterEncoder.getUnicodeString(((Edit) sender).getText());
				if (sender == diameterSymbolEdit)
				{
					mediator.setDiameterSymbol(sym);
				}
				else if (sender == radiusSymbolEdit)
				{
					mediator.setRadiusSymbol(sym);
				}
				else if (sender == thruSymbolEdit)
				{
					mediator.setTHRUSymbol(sym);
				}
				else if (sender == minSymbolEdit)
				{
					mediator.setMINSymbol(sym);
				}
				else if (sender == maxSymbolEdit)
				{
					mediator.setMAXSymbol(sym);
				}
			}
			
			insideChange = false;
		}
		
		/// <summary>
		/// If no symbol receiver is set yet, the upper text rich edit of the active tab is chosen:
		/// the primary one on the text tab, the dual one on the dual units tab. On any other tab
		/// the receiver stays null. The shared insert handler then runs.
		/// </summary>
		private void  localOnInsertSymbolButtonClicked(object source, Event e)
		{
			if (this.getSymbolReceiver() == null)
			{
				if (this.dimensionProperties.getSelectedTab() == this.textTabPage)
				{
					setSymbolReceiver(this.primaryDimUpperTextRichEdit);
				}
				else if (this.dimensionProperties.getSelectedTab() == this.dualUnitsTabPage)
				{
					setSymbolReceiver(this.dualDimUpperTextRichEdit);
				}
			}
			this.onInsertSymbolButtonClicked(source, e);
		}
		
		/// <summary>
		/// Clears the receiver and moves the single insertSymbolButton into the active tab's text
		/// group. It is placed 8 pixels left of the lower text edit with their bottom edges
		/// aligned. For example, an edit at x=100, y=40, height 20 and a button 24 wide and 20 high
		/// gives the location (68, 40).
		/// </summary>
		private void  onTabPageChanged(object source, Event e)
		{
			setSymbolReceiver(null);    // set to null, so 1st text box of activated tab become the receiver
			if (this.dimensionProperties.getSelectedTab() == this.textTabPage)
			{
				if (primaryDimTextGroupBox.contains(insertSymbolButton))
				{
					primaryDimTextGroupBox.remove(insertSymbolButton);
				}
				insertSymbolButton.setLocation(new Point(primaryDimLowerTextRichEdit.getLocation().x - (insertSymbolButton.getWidth() + 8), primaryDimLowerTextRichEdit.getLocation().y + primaryDimLowerTextRichEdit.getHeight() - insertSymbolButton.getHeight()));
				insertSymbolButton.setTabIndex(11);
				// Removing before adding keeps repeated visits to this tab from stacking click
				// handlers on the button.
				insertSymbolButton.removeOnClick(new EventHandler(this, "localOnInsertSymbolButtonClicked"));
				insertSymbolButton.addOnClick(new EventHandler(this, "localOnInsertSymbolButtonClicked"));
				insertSymbolButton.setEnabled(false); // 1st click should activate default control (Text1), not do the button action
				primaryDimTextGroupBox.add(insertSymbolButton);
			}
			else if (this.dimensionProperties.getSelectedTab() == this.dualUnitsTabPage)
			{
				if (dualDimTextGroupBox.contains(insertSymbolButton))
				{
					dualDimTextGroupBox.remove(insertSymbolButton);
				}
				insertSymbolButton.setLocation(new Point(dualDimLowerTextRichEdit.getLocation().x - (insertSymbolButton.getWidth() + 8), dualDimLowerTextRichEdit.getLocation().y + dualDimLowerTextRichEdit.getHeight() - insertSymbolButton.getHeight()));
				insertSymbolButton.setTabIndex(11);
				insertSymbolButton.removeOnClick(new EventHandler(this, "localOnInsertSymbolButtonClicked"));
				insertSymbolButton.addOnClick(new EventHandler(this, "localOnInsertSymbolButtonClicked"));
				insertSymbolButton.setEnabled(false); // 1st click should activate default control (Text1), not do the button action
				dualDimTextGroupBox.add(insertSymbolButton);
			}
		}
		
		/// <summary>
		/// The cast requires the sender to be a FlatRichEdit; any other sender throws. The focused
		/// edit becomes the target for inserted symbols.
		/// </summary>
		private void  onTargetRichEditEnter(object source, Event e)
		{
			//ViewEditDialog handles return keys only if it doesn't have focus...
			if (dialog != null)
			{
				dialog.setHandleReturn(false);
			}
			setSymbolReceiver((FlatRichEdit) source);
		}
		
		/// <summary>
		/// Gives Enter handling back to the dialog but leaves the symbol receiver set, so the
		/// button still targets the last edit left.
		/// </summary>
		private void  onTargetRichEditLeave(object source, Event e)
		{
			//ViewEditDialog handles return keys only if it doesn't have focus...
			if (dialog != null)
			{
				dialog.setHandleReturn(true);
			}
		}
		
		private void  onTextGapEditValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			mediator.setTextGap(textGapEdit.getDoubleValue());
			insideChange = false;
		}
		
		/// <summary>
		/// An unticked box sends a null style to the mediator. A ticked box sends the dim style
		/// combo's entry wrapped in an Integer. The colours are refreshed afterwards from
		/// mediator.isUsingDimStyle, not from the box.
		/// </summary>
		private void  onUseDimStyleChecked(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			
			if (!useDimStyleCheckBox.getChecked())
			{
				mediator.setCurrentWorkspaceDimStyle(null);
			}
			else
			{
                java.lang.Integer dimStyleControl = new java.lang.Integer(getEntryFromComboBox(dimStyleComboBox));

				mediator.setCurrentWorkspaceDimStyle(dimStyleControl);
			}
			setNonDimStyleControlBackColor();
			insideChange = false;
		}
		
		/// <summary>
		/// When a dimension style is in use, the line suppression group and the primary text group
		/// get NON_DIM_STYLE_CONTROL_COLOR. Their child controls have their own colour reset. With
		/// no style, every group and child is reset.
		/// </summary>
		private void  setNonDimStyleControlBackColor()
		{
			if (mediator.isUsingDimStyle())
			{
				dimLinesSuppressionGroupBox.setBackColor(DimensionPropertiesPage.NON_DIM_STYLE_CONTROL_COLOR);
				suppressDimLine1CheckBox.resetBackColor();
				suppressDimLine2CheckBox.resetBackColor();
				suppressExtLine1CheckBox.resetBackColor();
				suppressExtLine2CheckBox.resetBackColor();

				primaryDimTextGroupBox.setBackColor(DimensionPropertiesPage.NON_DIM_STYLE_CONTROL_COLOR);
				primaryDimUpperTextLabel.resetBackColor();
				primaryDimLowerTextLabel.resetBackColor();
				primaryDimTextPrefixLabel.resetBackColor();
				primaryDimTextValueLabel.resetBackColor();
				primaryDimTextSuffixLabel.resetBackColor();
				overridePrimaryDimValueCheckBox.resetBackColor();
				
				// The dual text group is tinted only when dual dimensions are shown; otherwise it
				// is reset like the rest.
				if (mediator.showDualDimensions())
				{
					dualDimTextGroupBox.setBackColor(DimensionPropertiesPage.NON_DIM_STYLE_CONTROL_COLOR);
					dualDimLowerTextLabel.resetBackColor();
					dualDimUpperTextLabel.resetBackColor();
					overrideDualDimValueCheckBox.resetBackColor();
					dualDimPrefixLabel.resetBackColor();
					dualDimValueLabel.resetBackColor();
					dualDimSuffixLabel.resetBackColor();
				}
				else
				{
					dualDimTextGroupBox.resetBackColor();
					dualDimLowerTextLabel.resetBackColor();
					dualDimUpperTextLabel.resetBackColor();
					overrideDualDimValueCheckBox.resetBackColor();
					dualDimPrefixLabel.resetBackColor();
					dualDimValueLabel.resetBackColor();
					dualDimSuffixLabel.resetBackColor();
				}
			}
			else
			{
				dimLinesSuppressionGroupBox.resetBackColor();
				suppressDimLine1CheckBox.resetBackColor();
				suppressDimLine2CheckBox.resetBackColor();
				suppressExtLine1CheckBox.resetBackColor();
				suppressExtLine2CheckBox.resetBackColor();

				primaryDimTextGroupBox.resetBackColor();
				primaryDimUpperTextLabel.resetBackColor();
				primaryDimLowerTextLabel.resetBackColor();
				primaryDimTextPrefixLabel.resetBackColor();
				primaryDimTextValueLabel.resetBackColor();
				primaryDimTextSuffixLabel.resetBackColor();
				overridePrimaryDimValueCheckBox.resetBackColor();
				
				dualDimTextGroupBox.resetBackColor();
				dualDimLowerTextLabel.resetBackColor();
				dualDimUpperTextLabel.resetBackColor();
				overrideDualDimValueCheckBox.resetBackColor();
				dualDimPrefixLabel.resetBackColor();
				dualDimValueLabel.resetBackColor();
				dualDimSuffixLabel.resetBackColor();
			}
		}
		
		/// <summary>
		/// Attaches the ten text-changed handlers by method name. removeTextChangedHandlers must
		/// list the same control and name pairs, or a handler stays attached after removal.
		/// </summary>
		private void  addTextChangedHandlers()
		{
			dualDimPrefixRichEdit.addOnTextChanged(new EventHandler(this, "onDualDimPrefixChanged"));
			dualDimSuffixRichEdit.addOnTextChanged(new EventHandler(this, "onDualDimSuffixChanged"));
			dualDimUpperTextRichEdit.addOnTextChanged(new EventHandler(this, "onDualDimUpperTextChanged"));
			dualDimOverrideTextEdit.addOnTextChanged(new EventHandler(this, "onDualDimOverrideTextChanged"));
			
			primaryDimLowerTextRichEdit.addOnTextChanged(new EventHandler(this, "onPrimaryDimLowerTextChanged"));
			primaryDimPrefixRichEdit.addOnTextChanged(new EventHandler(this, "onPrimaryDimPrefixChanged"));
			primaryDimSuffixRichEdit.addOnTextChanged(new EventHandler(this, "onPrimaryDimSuffixChanged"));
			primaryDimUpperTextRichEdit.addOnTextChanged(new EventHandler(this, "onPrimaryDimUpperTextChanged"));
			dualDimLowerTextRichEdit.addOnTextChanged(new EventHandler(this, "onDualDimLowerTextChanged"));
			primaryDimOverrideTextEdit.addOnTextChanged(new EventHandler(this, "onPrimaryDimOverrideTextChanged"));
		}
		
		private void  removeTextChangedHandlers()
		{
			dualDimPrefixRichEdit.removeOnTextChanged(new EventHandler(this, "onDualDimPrefixChanged"));
			dualDimSuffixRichEdit.removeOnTextChanged(new EventHandler(this, "onDualDimSuffixChanged"));
			dualDimUpperTextRichEdit.removeOnTextChanged(new EventHandler(this, "onDualDimUpperTextChanged"));
			dualDimOverrideTextEdit.removeOnTextChanged(new EventHandler(this, "onDualDimOverrideTextChanged"));
			
			primaryDimLowerTextRichEdit.removeOnTextChanged(new EventHandler(this, "onPrimaryDimLowerTextChanged"));
			primaryDimPrefixRichEdit.removeOnTextChanged(new EventHandler(this, "onPrimaryDimPrefixChanged"));
			primaryDimSuffixRichEdit.removeOnTextChanged(new EventHandler(this, "onPrimaryDimSuffixChanged"));
			primaryDimUpperTextRichEdit.removeOnTextChanged(new EventHandler(this, "onPrimaryDimUpperTextChanged"));
			dualDimLowerTextRichEdit.removeOnTextChanged(new EventHandler(this, "onDualDimLowerTextChanged"));
			primaryDimOverrideTextEdit.removeOnTextChanged(new EventHandler(this, "onPrimaryDimOverrideTextChanged"));
		}
		
		/// <summary>
		/// Checks the guard but does not set it. The mediator is updated only when the chosen font
		/// differs from its current one, and the update is bracketed by startChanging and
		/// stopChanging. Each of the eight rich edits then gets the font read back from the
		/// mediator, not the raw button font.
		/// </summary>
		private void  onTextFontChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			FontDescription fd = new FontDescription(dimTextFontButton.getFont());
			if (!fd.Equals(mediator.getFont()))
			{
				mediator.startChanging();
				mediator.setFont(fd);
				Font font = mediator.getFont().getFont();
				
				RichTextHelper.setFontOnRichEdit(primaryDimUpperTextRichEdit, font);
				RichTextHelper.setFontOnRichEdit(primaryDimLowerTextRichEdit, font);
				RichTextHelper.setFontOnRichEdit(primaryDimPrefixRichEdit, font);
				RichTextHelper.setFontOnRichEdit(primaryDimSuffixRichEdit, font);
				RichTextHelper.setFontOnRichEdit(dualDimUpperTextRichEdit, font);
				RichTextHelper.setFontOnRichEdit(dualDimLowerTextRichEdit, font);
				RichTextHelper.setFontOnRichEdit(dualDimPrefixRichEdit, font);
				RichTextHelper.setFontOnRichEdit(dualDimSuffixRichEdit, font);
				
				mediator.stopChanging();
			}
		}
		
		/// <summary>
		/// Same comparison and bracketing as the main font handler, but no rich edits are restyled.
		/// </summary>
		private void  onToleranceTextFontChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			FontDescription fd = new FontDescription(toleranceDimTextFontButton.getFont());
			if (!fd.Equals(mediator.getToleranceFont()))
			{
				mediator.startChanging();
				mediator.setToleranceFont(fd);
				mediator.stopChanging();
			}
		}
		
		/// <summary>
		/// Sends the edit's RTF markup when it holds any plain text, and an empty string when it
		/// holds none, so an emptied box clears the mediator's value.
		/// </summary>
		private void  setRichText(FlatRichEdit richEdit, SetTextMethod mediatorSetTextMethod)
		{
			if (insideChange)
				return ;
			insideChange = true;
            if (richEdit.getText().Length > 0)
			{
				mediatorSetTextMethod.invoke(richEdit.getRTF());
			}
			else
			{
				mediatorSetTextMethod.invoke("");
			}
			
			insideChange = false;
			// Re-enables the insert button that onTabPageChanged disabled. This runs only when the
			// guard let the change through.
			insertSymbolButton.setEnabled(true);
		}
		
		/// <summary>
		/// A negative entry is flipped to positive, written back into the edit while the guard is
		/// on, and then stored. For example, -0.05 becomes 0.05. The false argument marks the
		/// length form; the angle handler passes true.
		/// </summary>
		private void  onToleranceLowerLengthValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			double value_Renamed = toleranceLowerValueEdit.getDoubleValue();
			if (value_Renamed < 0)
			{
				value_Renamed = - value_Renamed;
				toleranceLowerValueEdit.setValue(value_Renamed);
			}
			mediator.setToleranceLowerValue(value_Renamed, false);
			insideChange = false;
		}
		
		/// <summary>
		/// Same sign handling as the length version, reading the angle edit and passing true.
		/// </summary>
		private void  onToleranceLowerAngleValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			double value_Renamed = toleranceLowerValueAngleEdit.getDoubleValue();
			if (value_Renamed < 0)
			{
				value_Renamed = - value_Renamed;
				toleranceLowerValueAngleEdit.setValue(value_Renamed);
			}
			mediator.setToleranceLowerValue(value_Renamed, true);
			
			insideChange = false;
		}
		
		/// <summary>
		/// With no selection, index 0 is both used and written back to the combo. Index 2 turns off
		/// override editing and, unless wasLimitAnnotation is set, clears the mediator's override
		/// flag. Any other index turns override editing back on.
		/// </summary>
		private void  onToleranceMethodChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			int selected = toleranceMethodsComboBox.getSelectedIndex();
			if (selected < 0)
			{
				selected = 0;
				toleranceMethodsComboBox.setSelectedIndex(selected);
			}
			mediator.setToleranceType(selected);
			
			enableToleranceEditing(selected);
			if (selected == 2)
			{
				enableOverrideEditing(false);
				if (!wasLimitAnnotation)
				{	
					mediator.setIsDimValueOverridden(false);
				}
			}
			else
			{
				enableOverrideEditing(true);
			}
			insideChange = false;
		}
		
		/// <summary>
		/// Upper tolerance counterpart of the lower length handler. A negative value is made
		/// positive, shown again in the edit, and stored with false for the length form.
		/// </summary>
		private void  onToleranceUpperLengthValueChanged(object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			double value_Renamed = toleranceUpperValueEdit.getDoubleValue();
			if (value_Renamed < 0)
			{
				value_Renamed = - value_Renamed;
				toleranceUpperValueEdit.setValue(value_Renamed);
			}
			mediator.setToleranceUpperValue(value_Renamed, false);
			
			insideChange = false;
		}
	}
}
