/*
 * Builds the whole control layout of the dimension styles page in one pass. initForm gives each
 * control field an ID, a position and size in pixels, a tab index, a caption looked up from a
 * localized resource key, any display styles, and the handler methods of this class that react to
 * user edits. Controls are configured first. They are attached to containers only in the closing
 * block of setNewControls calls, which nests them as page, tab container, tab pages, group panels,
 * group boxes and leaf controls. Every control field must already hold an instance when initForm
 * runs, because each is used with no null check.
 */
using System;
using System.Drawing.Imaging;

using com.ms.wfc.ui;
using com.ms.com;

using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.server;
using com.renvonix.executive.locale;
using com.renvonix.executive;
using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{

	/// <summary>
	/// Summary description for DimensionStyles.
	/// </summary>
	public partial class DimensionStylesPage : StandardPage
	{
		/// <summary>
		/// Sets every property before any parenting happens. No control joins a container until the
		/// setNewControls block at the end, so the order of the per-control blocks does not decide
		/// nesting. To move a control to another container, edit that final block, not the
		/// control's own block.
		/// </summary>
		private void initForm() {
			// The page title is looked up by key through LString, like almost every caption below,
			// so visible text follows the active locale instead of being a literal in code.
			this.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DIMENSION_STYLES") );
			// Every direct child is sized to fit this 595 by 393 client area. The rightmost header
			// control, createDimStyleButton, ends at x = 460 + 130 = 590, and the tab container
			// ends at y = 25 + 349 = 374, leaving margins on the right and bottom.
			this.setClientSize( new com.ms.wfc.ui.Point(595, 393) );
			// 
			// dimStyleLabel
			// 
			dimStyleLabel.setControlID( "dimStyleLabel" );
			// The label spans x 10 to 120 (10 + 110) and ends exactly where dimStyleComboBox
			// begins.
			dimStyleLabel.setLocation( new com.ms.wfc.ui.Point(10, 2) );
			dimStyleLabel.setSize( new com.ms.wfc.ui.Point(110, 16) );
			dimStyleLabel.setTabIndex( 0 );
			// Labels on this page take tab index 0 with TabStop false, so keyboard focus skips
			// them and their index does not matter for tab order.
			dimStyleLabel.setTabStop( false );
			dimStyleLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DIMENSION_STYLE_COLON") );
			// MIDDLE_RIGHT pushes the caption against the right edge of the label, which touches
			// the combo box at x = 120, so the caption reads as the combo's prompt.
			dimStyleLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// dimStyleComboBox
			// 
			dimStyleComboBox.setControlID( "dimStyleComboBox" );
			// The combo spans x 120 to 340. The delete button starts at 352, a 12-pixel gap, and
			// the new-style button starts at 460, 8 pixels past the delete button's right edge at
			// 352 + 100 = 452.
			dimStyleComboBox.setLocation( new com.ms.wfc.ui.Point(120, 0) );
			dimStyleComboBox.setSize( new com.ms.wfc.ui.Point(220, 20) );
			dimStyleComboBox.setTabIndex( 2 );
			// DROPDOWN makes this the only editable combo box on the page; the other combo boxes
			// given a style use DROPDOWNLIST. Typing into the field is what raises the
			// text-changed event bound below.
			dimStyleComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWN );
			// Three handlers are bound: picking an existing entry calls onDimensionStyleChanged,
			// editing the box text calls onDimStyleNameChanged, and opening the list calls
			// onDimStyleDropDown.
			dimStyleComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDimensionStyleChanged ) );
			dimStyleComboBox.addOnTextChanged( new com.ms.wfc.core.EventHandler( this.onDimStyleNameChanged ) );
			// The drop-down handler fires each time the list opens, before the user picks. That is
			// where the list contents can be refreshed, if needed, for the selection that follows.
			dimStyleComboBox.addOnDropDown(new com.ms.wfc.core.EventHandler(this.onDimStyleDropDown));
			// 
			// deleteDimStyleButton
			// 
			deleteDimStyleButton.setControlID( "deleteDimStyleButton" );
			// The delete and new buttons share the header row with the combo box, top-aligned at y
			// = 0. They are 23 pixels tall, against the combo's 20.
			deleteDimStyleButton.setLocation( new com.ms.wfc.ui.Point(352, 0) );
			deleteDimStyleButton.setSize( new com.ms.wfc.ui.Point(100, 23) );
			deleteDimStyleButton.setTabIndex( 3 );
			// The delete button reuses a general delete caption key, not a key specific to
			// dimension styles.
			deleteDimStyleButton.setText( com.renvonix.executive.locale.LString.getLocalizedString("MSG_DELETE_CAPTION") );
			// A click only calls onDeleteDimStyleButtonClick; initForm does not say which style is
			// removed or how.
			deleteDimStyleButton.addOnClick( new com.ms.wfc.core.EventHandler( this.onDeleteDimStyleButtonClick ) );
			// 
			// createDimStyleButton
			// 
			createDimStyleButton.setControlID( "createDimStyleButton" );
			createDimStyleButton.setLocation( new com.ms.wfc.ui.Point(460, 0) );
			createDimStyleButton.setSize( new com.ms.wfc.ui.Point(130, 23) );
			// Tab indices 2, 3 and 4 on the combo, delete button and new button give left-to-right
			// keyboard order across the header row. The label's index 0 is skipped because it is
			// not a tab stop.
			createDimStyleButton.setTabIndex( 4 );
			createDimStyleButton.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NEW_DIMENSION_STYLE_ELLIPSE") );
			// The new-style button has its own handler, separate from typing a name into the
			// editable combo box, so there are two separate paths in the header row for working on
			// style names.
			createDimStyleButton.addOnClick( new com.ms.wfc.core.EventHandler( this.onNewDimStyleButtonClick ) );
			// 
			// dimensionProperties
			// 
			dimensionProperties.setControlID( "dimensionProperties" );
			// The tab container starts at y = 25, just under the 23-pixel buttons, and spans x 8
			// to 8 + 584 = 592.
			dimensionProperties.setLocation( new com.ms.wfc.ui.Point(8, 25) );
			dimensionProperties.setSize( new com.ms.wfc.ui.Point(584, 349) );
			dimensionProperties.setTabIndex( 5 );
			// The tab container has empty text of its own; the visible captions come from each tab
			// page's setText.
			dimensionProperties.setText( "" );
			dimensionProperties.setSelectedIndex( 3 );
			// 
			// linesAndArrowsTabPage
			// 
			linesAndArrowsTabPage.setControlID( "linesAndArrowsTabPage" );
			// This page, like the units and text pages, sits at (4, 25) with size 576 by 320
			// inside the 584 by 349 container. That leaves 4 pixels on each side (4 + 576 = 580)
			// and room above for the tab strip, with the page ending at 25 + 320 = 345.
			linesAndArrowsTabPage.setLocation( new com.ms.wfc.ui.Point(4, 25) );
			linesAndArrowsTabPage.setSize( new com.ms.wfc.ui.Point(576, 320) );
			linesAndArrowsTabPage.setTabIndex( 2 );
			linesAndArrowsTabPage.setText( com.renvonix.executive.locale.LString.getLocalizedString("LINES_AND_ARROWS") );
			// Caption and tooltip come from two different keys, so hovering the tab can show a
			// longer description than the tab label.
			linesAndArrowsTabPage.setToolTipText( com.renvonix.executive.locale.LString.getLocalizedString("LINES_AND_ARROWS_TOOLTIP") );
			// 
			// dimArrowHeadGroupBox
			// 
			dimArrowHeadGroupBox.setControlID( "dimArrowHeadGroupBox" );
			// This is the left column of the lines and arrows page, 216 wide from x = 8 and ending
			// at 224. The spacing group at x = 232 starts 8 pixels to its right. The height of 197
			// ends at y = 205, just above the circular options group at 207.
			dimArrowHeadGroupBox.setLocation( new com.ms.wfc.ui.Point(8, 8) );
			dimArrowHeadGroupBox.setSize( new com.ms.wfc.ui.Point(216, 197) );
			dimArrowHeadGroupBox.setTabIndex( 0 );
			dimArrowHeadGroupBox.setTabStop( false );
			dimArrowHeadGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ARROW_HEAD_STYLE") );
			// 
			// dimArrowTypeLabel
			// 
			dimArrowTypeLabel.setControlID( "dimArrowTypeLabel" );
			// The type label is only 36 wide (8 to 44); the first arrow combo starts at 61,
			// leaving a visible gap before the two figure combos.
			dimArrowTypeLabel.setLocation( new com.ms.wfc.ui.Point(8, 24) );
			dimArrowTypeLabel.setSize( new com.ms.wfc.ui.Point(36, 16) );
			dimArrowTypeLabel.setTabIndex( 0 );
			dimArrowTypeLabel.setTabStop( false );
			dimArrowTypeLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("TYPE_LABEL") );
			// 
			// firstArrowTypeFigureComboBox
			// 
			firstArrowTypeFigureComboBox.setControlID( "firstArrowTypeFigureComboBox" );
			// The two arrow combos sit side by side: the first covers x 61 to 134 and the second
			// starts at 135, one pixel apart. Both are 73 wide, so together they fill the group
			// out to x = 208.
			firstArrowTypeFigureComboBox.setLocation( new com.ms.wfc.ui.Point(61, 24) );
			firstArrowTypeFigureComboBox.setSize( new com.ms.wfc.ui.Point(73, 22) );
			firstArrowTypeFigureComboBox.setTabIndex( 1 );
			// DROPDOWNLIST blocks free text. OWNERDRAWFIXED makes the combo paint each item itself
			// at one fixed item height, which lets an entry show a drawn figure instead of plain
			// text.
			firstArrowTypeFigureComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			firstArrowTypeFigureComboBox.setDrawMode( com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED );
			firstArrowTypeFigureComboBox.setHasTail( false );
			// Each arrow combo has its own selection handler, so the first and second arrow types
			// are set independently.
			firstArrowTypeFigureComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onFirstArrowTypeChanged ) );
			// 
			// secondArrowTypeFigureComboBox
			// 
			secondArrowTypeFigureComboBox.setControlID( "secondArrowTypeFigureComboBox" );
			secondArrowTypeFigureComboBox.setLocation( new com.ms.wfc.ui.Point(135, 24) );
			secondArrowTypeFigureComboBox.setSize( new com.ms.wfc.ui.Point(73, 22) );
			secondArrowTypeFigureComboBox.setTabIndex( 2 );
			secondArrowTypeFigureComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			secondArrowTypeFigureComboBox.setDrawMode( com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED );
			secondArrowTypeFigureComboBox.setHasTail( false );
			// Same style and draw mode as the first arrow combo. Only the position, tab index 2
			// and the handler onSecondArrowTypeChanged differ.
			secondArrowTypeFigureComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onSecondArrowTypeChanged ) );
			// 
			// arrowWidthLabel
			// 
			arrowWidthLabel.setControlID( "arrowWidthLabel" );
			// Width and length rows sit at y = 56 and y = 88, 32 pixels apart. Labels are 72 wide
			// at x = 8 and edits start at x = 88, leaving an 8-pixel gap.
			arrowWidthLabel.setLocation( new com.ms.wfc.ui.Point(8, 56) );
			arrowWidthLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			arrowWidthLabel.setTabIndex( 3 );
			arrowWidthLabel.setTabStop( false );
			arrowWidthLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("WIDTH_LABEL") );
			// 
			// arrowWidthEdit
			// 
			arrowWidthEdit.setControlID( "arrowWidthEdit" );
			arrowWidthEdit.setLocation( new com.ms.wfc.ui.Point(88, 56) );
			// The edit runs from x 88 to 208, ending 8 pixels inside the 216-wide group box, the
			// same right margin as the second arrow combo.
			arrowWidthEdit.setSize( new com.ms.wfc.ui.Point(120, 22) );
			arrowWidthEdit.setTabIndex( 4 );
			// The initial text comes from a resource key that arrowLengthEdit also uses, so both
			// edits start with the same localized string.
			arrowWidthEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionPropertiesPage_1156") );
			// A 16-pixel spinner sits inside the 120-pixel field, and equations are turned off.
			// arrowLengthEdit gets the same two settings.
			arrowWidthEdit.setSpinnerWidth(16);
			arrowWidthEdit.setAcceptEquations(false);
			// A value-changed handler is bound, not a text-changed one, so the page reacts to the
			// edit's value rather than to each keystroke in its text.
			arrowWidthEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler(this.onArrowWidthValueChanged));
			// 
			// arrowLengthLabel
			// 
			arrowLengthLabel.setControlID( "arrowLengthLabel" );
			arrowLengthLabel.setLocation( new com.ms.wfc.ui.Point(8, 88) );
			arrowLengthLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			arrowLengthLabel.setTabIndex( 0 );
			arrowLengthLabel.setTabStop( false );
			// The length caption uses a resource key that looks shared with another dialog, while
			// the width label uses WIDTH_LABEL. Both resolve through the same LString lookup.
			arrowLengthLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_LinePlugin_999") );
			// 
			// arrowLengthEdit
			// 
			arrowLengthEdit.setControlID( "arrowLengthEdit" );
			arrowLengthEdit.setLocation( new com.ms.wfc.ui.Point(88, 88) );
			arrowLengthEdit.setSize( new com.ms.wfc.ui.Point(120, 22) );
			// Tab index 6, after the width edit's 4, keeps keyboard order going down the group:
			// arrow type combos 1 and 2, width 4, length 6, then the position combo at 7.
			arrowLengthEdit.setTabIndex( 6 );
			arrowLengthEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimensionPropertiesPage_1156") );
			arrowLengthEdit.setSpinnerWidth(16);
			arrowLengthEdit.setAcceptEquations(false);
			arrowLengthEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler(this.onArrowLengthValueChanged));
			// 
			// arrowPositionLabel
			// 
			arrowPositionLabel.setControlID( "arrowPositionLabel" );
			// The position label is 120 wide, wider than the 72-pixel width and length labels. It
			// sits on its own row at y = 130, above the combo at y = 150, not beside it.
			arrowPositionLabel.setLocation( new com.ms.wfc.ui.Point(8, 130) );
			arrowPositionLabel.setSize( new com.ms.wfc.ui.Point(120, 16) );
			arrowPositionLabel.setTabIndex( 0 );
			arrowPositionLabel.setTabStop( false );
			arrowPositionLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("ARROW_POSITION_LABEL") );
			// 
			// arrowPositionCombo
			// 
			arrowPositionCombo.setControlID( "arrowPositionCombo" );
			arrowPositionCombo.setLocation( new com.ms.wfc.ui.Point(8, 150) );
			arrowPositionCombo.setSize( new com.ms.wfc.ui.Point(144, 20) );
			arrowPositionCombo.setTabIndex( 7 );
			// No combo style is set here, unlike the other combo boxes on this page, so this one
			// keeps the control type's default style. Its initial text comes from a localized key.
			arrowPositionCombo.setText( com.renvonix.executive.locale.LString.getLocalizedString("OUTSIDE_EXT_LINES") );
			// A change of arrow position selection calls onDimensionLinePlacementChanged. Go by
			// this binding, not by the handler's name, when tracing where arrow position is
			// stored.
			arrowPositionCombo.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDimensionLinePlacementChanged ) );
			// 
			// arrowPositionToExtensionLinesPictureBox
			// 
			arrowPositionToExtensionLinesPictureBox.setControlID( "arrowPositionToExtensionLinesPictureBox" );
			// The picture covers x 160 to 208 and y 140 to 185. It sits right of the 144-wide
			// combo (8 + 144 = 152) and 8 pixels inside the group's right edge.
			arrowPositionToExtensionLinesPictureBox.setLocation( new com.ms.wfc.ui.Point(160, 140) );
			arrowPositionToExtensionLinesPictureBox.setSize( new com.ms.wfc.ui.Point(48, 45) );
			arrowPositionToExtensionLinesPictureBox.setTabIndex( 0 );
			arrowPositionToExtensionLinesPictureBox.setTabStop( false );
			arrowPositionToExtensionLinesPictureBox.setText( "" );
			// The image is fetched by resource name through getTransparentBitmap while the form is
			// built, so a missing resource shows up when the page is constructed, not when the tab
			// is opened.
			arrowPositionToExtensionLinesPictureBox.setImage( getTransparentBitmap("DIM_ARROW_POSITION") );
			// 
			// circularDimensionOptionsGroupBox
			// 
			circularDimensionOptionsGroupBox.setControlID( "circularDimensionOptionsGroupBox" );
			// The circular options group covers y 207 to 261 (207 + 54), well inside the 320-pixel
			// page, and is as wide as the arrow head group above it.
			circularDimensionOptionsGroupBox.setLocation( new com.ms.wfc.ui.Point(8, 207) );
			circularDimensionOptionsGroupBox.setSize( new com.ms.wfc.ui.Point(216, 54) );
			circularDimensionOptionsGroupBox.setTabIndex( 1 );
			circularDimensionOptionsGroupBox.setTabStop( false );
			circularDimensionOptionsGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CIRCULAR_DIMENSION_OPTIONS") );
			// 
			// circularDimensionCombo
			// 
			circularDimensionCombo.setControlID( "circularDimensionCombo" );
			circularDimensionCombo.setLocation( new com.ms.wfc.ui.Point(8, 19) );
			// The combo runs from x 8 to 203 inside the 216-wide group and is the group's only
			// child.
			circularDimensionCombo.setSize( new com.ms.wfc.ui.Point(195, 20) );
			circularDimensionCombo.setTabIndex( 0 );
			// DROPDOWNLIST limits the circular option to listed entries, and each change goes to
			// onCircularDimensionChanged.
			circularDimensionCombo.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			circularDimensionCombo.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onCircularDimensionChanged ) );
			// 
			// dimSpacingControlGroupBox
			// 
			dimSpacingControlGroupBox.setControlID( "dimSpacingControlGroupBox" );
			// The spacing group spans x 232 to 568 (232 + 336), ending 8 pixels inside the
			// 576-wide page, and matches the arrow head group's height of 197.
			dimSpacingControlGroupBox.setLocation( new com.ms.wfc.ui.Point(232, 8) );
			dimSpacingControlGroupBox.setSize( new com.ms.wfc.ui.Point(336, 197) );
			dimSpacingControlGroupBox.setTabIndex( 3 );
			dimSpacingControlGroupBox.setTabStop( false );
			dimSpacingControlGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("SPACING_CONTROL") );
			// 
			// textGapEdit
			// 
			textGapEdit.setControlID( "textGapEdit" );
			// The five spacing edits are stacked at x = 8, 80 pixels wide, at y = 26, 55, 83, 109
			// and 136. No label controls are created for them; the picture box to their right is
			// the only other child of this group.
			textGapEdit.setLocation( new com.ms.wfc.ui.Point(8, 26) );
			textGapEdit.setSize( new com.ms.wfc.ui.Point(80, 20) );
			textGapEdit.setTabIndex( 0 );
			// Unlike the arrow edits, these edits get no spinner or equation settings here, so
			// they keep the control's defaults. Each has its own value-changed handler.
			textGapEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onTextGapEditValueChanged ) );
			// 
			// extensionOvershootEdit
			// 
			extensionOvershootEdit.setControlID( "extensionOvershootEdit" );
			extensionOvershootEdit.setLocation( new com.ms.wfc.ui.Point(8, 55) );
			extensionOvershootEdit.setSize( new com.ms.wfc.ui.Point(80, 20) );
			extensionOvershootEdit.setTabIndex( 1 );
			extensionOvershootEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onExtensionOvershootEditValueChanged ) );
			// 
			// dimLineOvershootEdit
			// 
			dimLineOvershootEdit.setControlID( "dimLineOvershootEdit" );
			dimLineOvershootEdit.setLocation( new com.ms.wfc.ui.Point(8, 83) );
			dimLineOvershootEdit.setSize( new com.ms.wfc.ui.Point(80, 20) );
			dimLineOvershootEdit.setTabIndex( 2 );
			dimLineOvershootEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onDimLineOvershootEditValueChanged ) );
			// 
			// extensionGapEdit
			// 
			extensionGapEdit.setControlID( "extensionGapEdit" );
			extensionGapEdit.setLocation( new com.ms.wfc.ui.Point(8, 109) );
			extensionGapEdit.setSize( new com.ms.wfc.ui.Point(80, 20) );
			// Every spacing edit sends its change to a different handler, so each spacing value is
			// updated on its own; there is no shared handler that has to tell edits apart.
			extensionGapEdit.setTabIndex( 4 );
			extensionGapEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onExtensionGapEditValueChanged ) );
			// 
			// shoulderLengthEdit
			// 
			shoulderLengthEdit.setControlID( "shoulderLengthEdit" );
			shoulderLengthEdit.setLocation( new com.ms.wfc.ui.Point(8, 136) );
			shoulderLengthEdit.setSize( new com.ms.wfc.ui.Point(80, 20) );
			shoulderLengthEdit.setTabIndex( 5 );
			shoulderLengthEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onShoulderLengthEditValueChanged ) );
			// 
			// spacingControlPictureBox
			// 
			spacingControlPictureBox.setControlID( "spacingControlPictureBox" );
			// The picture covers x 91 to 277 and y 28 to 190, 3 pixels right of the edits' right
			// edge at 88 and 7 pixels above the group's 197-pixel bottom.
			spacingControlPictureBox.setLocation( new com.ms.wfc.ui.Point(91, 28) );
			spacingControlPictureBox.setSize( new com.ms.wfc.ui.Point(186, 162) );
			spacingControlPictureBox.setTabIndex( 6 );
			spacingControlPictureBox.setTabStop( false );
			spacingControlPictureBox.setText( "" );
			// The image is loaded by resource name, like the arrow position picture.
			spacingControlPictureBox.setImage( getTransparentBitmap("DIM_SPACING_CONTROL") );
			// The spacing picture is disabled, but it stays visible; only input to the control is
			// switched off.
			spacingControlPictureBox.setEnabled( false );
			// 
			// unitsAndToleranceTabPage
			// 
			unitsAndToleranceTabPage.setControlID( "unitsAndToleranceTabPage" );
			unitsAndToleranceTabPage.setLocation( new com.ms.wfc.ui.Point(4, 25) );
			unitsAndToleranceTabPage.setSize( new com.ms.wfc.ui.Point(576, 320) );
			// Tab index 1 makes this the first of the four tab pages in keyboard order; lines and
			// arrows is 2, text 3 and dual units 4.
			unitsAndToleranceTabPage.setTabIndex( 1 );
			unitsAndToleranceTabPage.setText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_AND_TOLERANCE") );
			unitsAndToleranceTabPage.setToolTipText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_AND_TOLERANCE_TOOLTIP") );
			// 
			// primaryUnitsGroupBox
			// 
			primaryUnitsGroupBox.setControlID( "primaryUnitsGroupBox" );
			primaryUnitsGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			primaryUnitsGroupBox.setLocation( new com.ms.wfc.ui.Point(13, 8) );
			// The group is 264 by 302. Its four panels sit at y = 16, 118, 190 and 233 with
			// heights 94, 69, 40 and 57, so they end at 110, 187, 230 and 290, all inside the
			// 302-pixel height.
			primaryUnitsGroupBox.setSize( new com.ms.wfc.ui.Point(264, 302) );
			primaryUnitsGroupBox.setTabIndex( 1 );
			primaryUnitsGroupBox.setTabStop( false );
			primaryUnitsGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("PRIMARY_UNITS") );
			// 
			// primaryUnitsLengthGroupPanel
			// 
			primaryUnitsLengthGroupPanel.setControlID( "primaryUnitsLengthGroupPanel" );
			// The panel is placed inside primaryUnitsGroupBox and holds one thing: the length
			// group box at (0, 0) with the same 245 by 94 size. The panel, not the box, is what
			// the outer group box positions.
			primaryUnitsLengthGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 16) );
			primaryUnitsLengthGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 94) );
			primaryUnitsLengthGroupPanel.setTabIndex( 1 );
			primaryUnitsLengthGroupPanel.setTabStop( false );
			// 
			// primaryUnitsLengthGroupBox
			// 
			primaryUnitsLengthGroupBox.setControlID( "primaryUnitsLengthGroupBox" );
			// The box fills its panel and supplies the visible LENGTH caption. It holds the four
			// label and combo pairs of the length settings.
			primaryUnitsLengthGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			primaryUnitsLengthGroupBox.setSize( new com.ms.wfc.ui.Point(245, 94) );
			primaryUnitsLengthGroupBox.setTabIndex( 1 );
			primaryUnitsLengthGroupBox.setTabStop( false );
			primaryUnitsLengthGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("LENGTH") );
			// 
			// primaryUnitsLabel
			// 
			primaryUnitsLabel.setControlID( "primaryUnitsLabel" );
			// Label and combo rows in this box sit at y about 16, 40 and 64, 24 pixels apart, with
			// labels at x = 8 and combos at x = 88.
			primaryUnitsLabel.setLocation( new com.ms.wfc.ui.Point(8, 18) );
			primaryUnitsLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			primaryUnitsLabel.setTabIndex( 0 );
			primaryUnitsLabel.setTabStop( false );
			primaryUnitsLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL") );
			primaryUnitsLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// primaryUnitsComboBox
			// 
			primaryUnitsComboBox.setControlID( "primaryUnitsComboBox" );
			primaryUnitsComboBox.setLocation( new com.ms.wfc.ui.Point(88, 16) );
			// Combos are 146 wide from x = 88, ending at 234 inside the 245-wide box.
			primaryUnitsComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsComboBox.setTabIndex( 1 );
			primaryUnitsComboBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitPropertiesPage_1147") );
			primaryUnitsComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// A change of primary length units calls onPrimaryLengthUnitsComboBoxChanged. Format,
			// precision and denominator each have their own handler below.
			primaryUnitsComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryLengthUnitsComboBoxChanged ) );
			// 
			// primaryUnitsFormatLabel
			// 
			primaryUnitsFormatLabel.setControlID( "primaryUnitsFormatLabel" );
			primaryUnitsFormatLabel.setLocation( new com.ms.wfc.ui.Point(8, 42) );
			primaryUnitsFormatLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			primaryUnitsFormatLabel.setTabIndex( 3 );
			primaryUnitsFormatLabel.setTabStop( false );
			primaryUnitsFormatLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("FORMAT_LABEL") );
			primaryUnitsFormatLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// primaryUnitsFormatComboBox
			// 
			primaryUnitsFormatComboBox.setControlID( "primaryUnitsFormatComboBox" );
			primaryUnitsFormatComboBox.setLocation( new com.ms.wfc.ui.Point(88, 40) );
			primaryUnitsFormatComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsFormatComboBox.setTabIndex( 2 );
			primaryUnitsFormatComboBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitPropertiesPage_1148") );
			// DROPDOWNLIST is set after the localized initial text, so the combo allows only list
			// choices once it is filled.
			primaryUnitsFormatComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			primaryUnitsFormatComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryUnitsFormatChanged ) );
			// 
			// primaryUnitsDistancePrecisionLabel
			// 
			primaryUnitsDistancePrecisionLabel.setControlID( "primaryUnitsDistancePrecisionLabel" );
			primaryUnitsDistancePrecisionLabel.setLocation( new com.ms.wfc.ui.Point(8, 66) );
			primaryUnitsDistancePrecisionLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			primaryUnitsDistancePrecisionLabel.setTabIndex( 6 );
			primaryUnitsDistancePrecisionLabel.setTabStop( false );
			primaryUnitsDistancePrecisionLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("PRECISION_LABEL") );
			primaryUnitsDistancePrecisionLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// primaryUnitsDistancePrecisionComboBox
			// 
			primaryUnitsDistancePrecisionComboBox.setControlID( "primaryUnitsDistancePrecisionComboBox" );
			// The precision combo sits in the third row at (88, 64), the same place as the
			// denominator combo below.
			primaryUnitsDistancePrecisionComboBox.setLocation( new com.ms.wfc.ui.Point(88, 64) );
			primaryUnitsDistancePrecisionComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsDistancePrecisionComboBox.setTabIndex( 3 );
			primaryUnitsDistancePrecisionComboBox.setText( "" );
			primaryUnitsDistancePrecisionComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			primaryUnitsDistancePrecisionComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryUnitsDistancePrecisionChanged ) );
			// 
			// primaryUnitsDenominatorLabel
			// 
			primaryUnitsDenominatorLabel.setControlID( "primaryUnitsDenominatorLabel" );
			// The denominator label takes the same (8, 66) spot as the precision label and starts
			// hidden. At first, only the precision pair shows in this row.
			primaryUnitsDenominatorLabel.setLocation( new com.ms.wfc.ui.Point(8, 66) );
			primaryUnitsDenominatorLabel.setSize( new com.ms.wfc.ui.Point(79, 16) );
			primaryUnitsDenominatorLabel.setTabIndex( 8 );
			primaryUnitsDenominatorLabel.setTabStop( false );
			primaryUnitsDenominatorLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1139") );
			// Both denominator controls start hidden and both precision controls start visible.
			// Whatever changes their visibility must flip the pairs together, or two controls will
			// draw over each other at the same spot.
			primaryUnitsDenominatorLabel.setVisible( false );
			primaryUnitsDenominatorLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// primaryUnitsDenominatorComboBox
			// 
			primaryUnitsDenominatorComboBox.setControlID( "primaryUnitsDenominatorComboBox" );
			primaryUnitsDenominatorComboBox.setLocation( new com.ms.wfc.ui.Point(88, 64) );
			primaryUnitsDenominatorComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsDenominatorComboBox.setTabIndex( 4 );
			primaryUnitsDenominatorComboBox.setText( "" );
			primaryUnitsDenominatorComboBox.setVisible( false );
			primaryUnitsDenominatorComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// The denominator combo has its own handler, separate from the precision handler, even
			// though the two combos share one position.
			primaryUnitsDenominatorComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryDenominatorComboChanged ) );
			// 
			// primaryUnitsAngleGroupPanel
			// 
			primaryUnitsAngleGroupPanel.setControlID( "primaryUnitsAngleGroupPanel" );
			// The angle panel starts at y = 118, 8 pixels below the length panel's bottom at 16 +
			// 94 = 110.
			primaryUnitsAngleGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 118) );
			primaryUnitsAngleGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 69) );
			primaryUnitsAngleGroupPanel.setTabIndex( 2 );
			primaryUnitsAngleGroupPanel.setTabStop( false );
			// 
			// primaryUnitsAngleGroupBox
			// 
			primaryUnitsAngleGroupBox.setControlID( "primaryUnitsAngleGroupBox" );
			// As with the length settings, the box fills its 245 by 69 panel at (0, 0) and carries
			// the ANGLE caption.
			primaryUnitsAngleGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			primaryUnitsAngleGroupBox.setSize( new com.ms.wfc.ui.Point(245, 69) );
			primaryUnitsAngleGroupBox.setTabIndex( 2 );
			primaryUnitsAngleGroupBox.setTabStop( false );
			primaryUnitsAngleGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ANGLE") );
			// 
			// primaryUnitsAngleLabel
			// 
			primaryUnitsAngleLabel.setControlID( "primaryUnitsAngleLabel" );
			// Angle rows use y = 16 and 40 with the same x = 8 label and x = 88 combo columns as
			// the length box.
			primaryUnitsAngleLabel.setLocation( new com.ms.wfc.ui.Point(8, 16) );
			primaryUnitsAngleLabel.setSize( new com.ms.wfc.ui.Point(76, 16) );
			primaryUnitsAngleLabel.setTabIndex( 0 );
			primaryUnitsAngleLabel.setTabStop( false );
			primaryUnitsAngleLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL") );
			// 
			// primaryUnitsAngleComboBox
			// 
			primaryUnitsAngleComboBox.setControlID( "primaryUnitsAngleComboBox" );
			primaryUnitsAngleComboBox.setLocation( new com.ms.wfc.ui.Point(88, 16) );
			primaryUnitsAngleComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsAngleComboBox.setTabIndex( 1 );
			primaryUnitsAngleComboBox.setText( "" );
			primaryUnitsAngleComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// Angle units and angle precision each have their own selection handler, separate from
			// the length handlers.
			primaryUnitsAngleComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryAngleUnitsComboBoxChanged ) );
			// 
			// primaryUnitsAnglePrecisionLabel
			// 
			primaryUnitsAnglePrecisionLabel.setControlID( "primaryUnitsAnglePrecisionLabel" );
			primaryUnitsAnglePrecisionLabel.setLocation( new com.ms.wfc.ui.Point(8, 42) );
			primaryUnitsAnglePrecisionLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			primaryUnitsAnglePrecisionLabel.setTabIndex( 2 );
			primaryUnitsAnglePrecisionLabel.setTabStop( false );
			primaryUnitsAnglePrecisionLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("PRECISION_LABEL") );
			// 
			// primaryUnitsAnglePrecisionComboBox
			// 
			primaryUnitsAnglePrecisionComboBox.setControlID( "primaryUnitsAnglePrecisionComboBox" );
			primaryUnitsAnglePrecisionComboBox.setLocation( new com.ms.wfc.ui.Point(88, 40) );
			primaryUnitsAnglePrecisionComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			primaryUnitsAnglePrecisionComboBox.setTabIndex( 2 );
			primaryUnitsAnglePrecisionComboBox.setText( "" );
			primaryUnitsAnglePrecisionComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// The angle precision combo shares tab index 2 with its label; the label is not a tab
			// stop, so only the combo takes focus.
			primaryUnitsAnglePrecisionComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onPrimaryUnitsAnglePrecisionChanged ) );
			// 
			// primaryUnitsZeroSuppressionGroupPanel
			// 
			primaryUnitsZeroSuppressionGroupPanel.setControlID( "primaryUnitsZeroSuppressionGroupPanel" );
			// The zero suppression panel starts at y = 190, three pixels below the angle panel's
			// bottom at 118 + 69 = 187.
			primaryUnitsZeroSuppressionGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 190) );
			primaryUnitsZeroSuppressionGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 40) );
			primaryUnitsZeroSuppressionGroupPanel.setTabIndex( 3 );
			primaryUnitsZeroSuppressionGroupPanel.setTabStop( false );
			// 
			// primaryUnitsZeroSuppressionGroupBox
			// 
			primaryUnitsZeroSuppressionGroupBox.setControlID( "primaryUnitsZeroSuppressionGroupBox" );
			primaryUnitsZeroSuppressionGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			primaryUnitsZeroSuppressionGroupBox.setSize( new com.ms.wfc.ui.Point(245, 40) );
			primaryUnitsZeroSuppressionGroupBox.setTabIndex( 3 );
			primaryUnitsZeroSuppressionGroupBox.setTabStop( false );
			// The caption comes from a shared ZERO_SUPPRESSION key, the same one the dual units
			// zero suppression box uses.
			primaryUnitsZeroSuppressionGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ZERO_SUPPRESSION") );
			// 
			// suppressPrimaryDimLeadingZerosCheckBox
			// 
			suppressPrimaryDimLeadingZerosCheckBox.setControlID( "suppressPrimaryDimLeadingZerosCheckBox" );
			// The leading checkbox covers x 8 to 78 (8 + 70), and the trailing checkbox starts at
			// 80, two pixels to its right.
			suppressPrimaryDimLeadingZerosCheckBox.setLocation( new com.ms.wfc.ui.Point(8, 13) );
			suppressPrimaryDimLeadingZerosCheckBox.setSize( new com.ms.wfc.ui.Point(70, 20) );
			suppressPrimaryDimLeadingZerosCheckBox.setTabIndex( 1 );
			suppressPrimaryDimLeadingZerosCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("LEADING") );
			// Leading and trailing zero suppression each have their own checked-changed handler,
			// so either can be toggled without affecting the other.
			suppressPrimaryDimLeadingZerosCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onSuppressPrimaryDimLeadingZerosChecked ) );
			// 
			// suppressPrimaryDimTrailingZerosCheckBox
			// 
			suppressPrimaryDimTrailingZerosCheckBox.setControlID( "suppressPrimaryDimTrailingZerosCheckBox" );
			suppressPrimaryDimTrailingZerosCheckBox.setLocation( new com.ms.wfc.ui.Point(80, 13) );
			suppressPrimaryDimTrailingZerosCheckBox.setSize( new com.ms.wfc.ui.Point(112, 20) );
			suppressPrimaryDimTrailingZerosCheckBox.setTabIndex( 2 );
			suppressPrimaryDimTrailingZerosCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("TRAILING") );
			suppressPrimaryDimTrailingZerosCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onSuppressPrimaryDimTrailingZerosChecked ) );
			// 
			// primaryUnitsDisplayGroupPanel
			// 
			primaryUnitsDisplayGroupPanel.setControlID( "primaryUnitsDisplayGroupPanel" );
			// The display panel starts at y = 233, three pixels below the zero suppression panel's
			// bottom at 190 + 40 = 230.
			primaryUnitsDisplayGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 233) );
			primaryUnitsDisplayGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 57) );
			primaryUnitsDisplayGroupPanel.setTabIndex( 4 );
			primaryUnitsDisplayGroupPanel.setTabStop( false );
			// 
			// primaryUnitsDisplayGroupBox
			// 
			primaryUnitsDisplayGroupBox.setControlID( "primaryUnitsDisplayGroupBox" );
			primaryUnitsDisplayGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			primaryUnitsDisplayGroupBox.setSize( new com.ms.wfc.ui.Point(245, 57) );
			primaryUnitsDisplayGroupBox.setTabIndex( 4 );
			primaryUnitsDisplayGroupBox.setTabStop( false );
			primaryUnitsDisplayGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("DISPLAY_SETTING") );
			// 
			// showPrimaryDimUnitsCheckBox
			// 
			showPrimaryDimUnitsCheckBox.setControlID( "showPrimaryDimUnitsCheckBox" );
			// The two display checkboxes are stacked at y = 13 and 33, 20 pixels apart, each 162
			// wide from x = 10.
			showPrimaryDimUnitsCheckBox.setLocation( new com.ms.wfc.ui.Point(10, 13) );
			showPrimaryDimUnitsCheckBox.setSize( new com.ms.wfc.ui.Point(162, 20) );
			showPrimaryDimUnitsCheckBox.setTabIndex( 1 );
			showPrimaryDimUnitsCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LENGTH_UNITS") );
			// This checkbox uses a RENVONIX_LENGTH_UNITS caption key, and a check state change
			// calls onShowPrimaryDimUnitsChecked.
			showPrimaryDimUnitsCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onShowPrimaryDimUnitsChecked ) );
			// 
			// showAsReferenceDimCheckBox
			// 
			showAsReferenceDimCheckBox.setControlID( "showAsReferenceDimCheckBox" );
			showAsReferenceDimCheckBox.setLocation( new com.ms.wfc.ui.Point(10, 33) );
			showAsReferenceDimCheckBox.setSize( new com.ms.wfc.ui.Point(162, 20) );
			showAsReferenceDimCheckBox.setTabIndex( 2 );
			showAsReferenceDimCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("REFERENCE_DIMENSION") );
			// Marking the dimension as a reference dimension goes through its own handler,
			// separate from the units display checkbox.
			showAsReferenceDimCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onShowAsReferenceDimensionChecked ) );
			// 
			// toleranceFormatGroupBox
			// 
			toleranceFormatGroupBox.setControlID( "toleranceFormatGroupBox" );
			// The tolerance group spans x 285 to 563 (285 + 278). That is 8 pixels right of the
			// primary units group, whose right edge is 13 + 264 = 277.
			toleranceFormatGroupBox.setLocation( new com.ms.wfc.ui.Point(285, 8) );
			toleranceFormatGroupBox.setSize( new com.ms.wfc.ui.Point(278, 257) );
			toleranceFormatGroupBox.setTabIndex( 2 );
			toleranceFormatGroupBox.setTabStop( false );
			toleranceFormatGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("TOLERANCE_FORMAT") );
			// 
			// toleranceMethodsLabel
			// 
			toleranceMethodsLabel.setControlID( "toleranceMethodsLabel" );
			toleranceMethodsLabel.setLocation( new com.ms.wfc.ui.Point(16, 24) );
			toleranceMethodsLabel.setSize( new com.ms.wfc.ui.Point(80, 16) );
			toleranceMethodsLabel.setTabIndex( 0 );
			toleranceMethodsLabel.setTabStop( false );
			toleranceMethodsLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("METHODS_LABEL") );
			// 
			// toleranceMethodsComboBox
			// 
			toleranceMethodsComboBox.setControlID( "toleranceMethodsComboBox" );
			// The methods combo covers x 122 to 238. The value edits below share that x and width,
			// so all of this group's input fields line up in one column.
			toleranceMethodsComboBox.setLocation( new com.ms.wfc.ui.Point(122, 24) );
			toleranceMethodsComboBox.setSize( new com.ms.wfc.ui.Point(116, 22) );
			toleranceMethodsComboBox.setTabIndex( 1 );
			toleranceMethodsComboBox.setText( "" );
			toleranceMethodsComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// The tolerance method selection calls onToleranceMethodChanged. initForm itself does
			// not link the method to which value labels are shown.
			toleranceMethodsComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onToleranceMethodChanged ) );
			// 
			// toleranceLengthGroupPanel
			// 
			toleranceLengthGroupPanel.setControlID( "toleranceLengthGroupPanel" );
			// The length tolerance panel covers y 48 to 128 (48 + 80), just under the methods row
			// at y = 24.
			toleranceLengthGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 48) );
			toleranceLengthGroupPanel.setSize( new com.ms.wfc.ui.Point(258, 80) );
			toleranceLengthGroupPanel.setTabIndex( 2 );
			toleranceLengthGroupPanel.setTabStop( false );
			// 
			// toleranceLengthGroupBox
			// 
			toleranceLengthGroupBox.setControlID( "toleranceLengthGroupBox" );
			// The box fills its 258 by 80 panel, the same wrapping used by the primary units
			// panels.
			toleranceLengthGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			toleranceLengthGroupBox.setSize( new com.ms.wfc.ui.Point(258, 80) );
			toleranceLengthGroupBox.setTabIndex( 2 );
			toleranceLengthGroupBox.setTabStop( false );
			toleranceLengthGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("LENGTH") );
			// 
			// toleranceUpperValueLabel
			// 
			toleranceUpperValueLabel.setControlID( "toleranceUpperValueLabel" );
			// The upper value label and the symmetric value label below both sit at (11, 18) with
			// size 96 by 16, so they take the same slot in the box.
			toleranceUpperValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 18) );
			toleranceUpperValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceUpperValueLabel.setTabIndex( 2 );
			toleranceUpperValueLabel.setTabStop( false );
			toleranceUpperValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UPPER_VALUE_LABEL") );
			// 
			// toleranceSymmetricValueLabel
			// 
			toleranceSymmetricValueLabel.setControlID( "toleranceSymmetricValueLabel" );
			toleranceSymmetricValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 18) );
			toleranceSymmetricValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceSymmetricValueLabel.setTabIndex( 0 );
			toleranceSymmetricValueLabel.setTabStop( false );
			toleranceSymmetricValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("SYMMETRIC_VALUE_LABEL") );
			// The symmetric label starts both hidden and disabled, so at first only the upper
			// value caption appears in the shared slot.
			toleranceSymmetricValueLabel.setVisible( false );
			toleranceSymmetricValueLabel.setEnabled( false );
			// 
			// toleranceUpperValueEdit
			// 
			toleranceUpperValueEdit.setControlID( "toleranceUpperValueEdit" );
			toleranceUpperValueEdit.setLocation( new com.ms.wfc.ui.Point(122, 16) );
			toleranceUpperValueEdit.setSize( new com.ms.wfc.ui.Point(116, 22) );
			toleranceUpperValueEdit.setTabIndex( 1 );
			toleranceUpperValueEdit.setText( "" );
			// No spinner is shown, while the arrow edits keep a 16-pixel spinner. Tolerance values
			// are entered by typing into the full 116-pixel field.
			toleranceUpperValueEdit.setShowSpinner( false );
			// Upper and lower length tolerance values each go to their own handler, so each bound
			// is updated separately.
			toleranceUpperValueEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onToleranceLengthUpperValueChanged ) );
			// 
			// toleranceLowerValueLabel
			// 
			toleranceLowerValueLabel.setControlID( "toleranceLowerValueLabel" );
			// The lower value row is at y = 50 and 48, 32 pixels below the upper row, with the
			// same 96-pixel label width.
			toleranceLowerValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 50) );
			toleranceLowerValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceLowerValueLabel.setTabIndex( 5 );
			toleranceLowerValueLabel.setTabStop( false );
			toleranceLowerValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("LOWER_VALUE_LABEL") );
			// 
			// toleranceLowerValueEdit
			// 
			toleranceLowerValueEdit.setControlID( "toleranceLowerValueEdit" );
			toleranceLowerValueEdit.setLocation( new com.ms.wfc.ui.Point(122, 48) );
			toleranceLowerValueEdit.setSize( new com.ms.wfc.ui.Point(116, 22) );
			toleranceLowerValueEdit.setTabIndex( 2 );
			toleranceLowerValueEdit.setText( "" );
			toleranceLowerValueEdit.setShowSpinner( false );
			toleranceLowerValueEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onToleranceLengthLowerValueChanged ) );
			// 
			// toleranceAngleGroupPanel
			// 
			toleranceAngleGroupPanel.setControlID( "toleranceAngleGroupPanel" );
			// The angle tolerance panel covers y 133 to 213, five pixels below the length panel's
			// bottom at 128.
			toleranceAngleGroupPanel.setLocation( new com.ms.wfc.ui.Point(8, 133) );
			toleranceAngleGroupPanel.setSize( new com.ms.wfc.ui.Point(258, 80) );
			toleranceAngleGroupPanel.setTabIndex( 3 );
			toleranceAngleGroupPanel.setTabStop( false );
			// 
			// toleranceAngleGroupBox
			// 
			toleranceAngleGroupBox.setControlID( "toleranceAngleGroupBox" );
			toleranceAngleGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			toleranceAngleGroupBox.setSize( new com.ms.wfc.ui.Point(258, 80) );
			toleranceAngleGroupBox.setTabIndex( 3 );
			toleranceAngleGroupBox.setTabStop( false );
			toleranceAngleGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ANGLE") );
			// 
			// toleranceAngleUpperValueLabel
			// 
			toleranceAngleUpperValueLabel.setControlID( "toleranceAngleUpperValueLabel" );
			// The angle box repeats the length box's layout: upper and symmetric labels at (11,
			// 18), the lower label at (11, 50), and edits at x = 122.
			toleranceAngleUpperValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 18) );
			toleranceAngleUpperValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceAngleUpperValueLabel.setTabIndex( 2 );
			toleranceAngleUpperValueLabel.setTabStop( false );
			toleranceAngleUpperValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UPPER_VALUE_LABEL") );
			// 
			// toleranceAngleSymmetricValueLabel
			// 
			toleranceAngleSymmetricValueLabel.setControlID( "toleranceAngleSymmetricValueLabel" );
			toleranceAngleSymmetricValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 18) );
			toleranceAngleSymmetricValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceAngleSymmetricValueLabel.setTabIndex( 0 );
			toleranceAngleSymmetricValueLabel.setTabStop( false );
			toleranceAngleSymmetricValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("SYMMETRIC_VALUE_LABEL") );
			// Like its length counterpart, the angle symmetric label starts hidden and disabled
			// and shares its slot with the angle upper value label.
			toleranceAngleSymmetricValueLabel.setVisible( false );
			toleranceAngleSymmetricValueLabel.setEnabled( false );
			// 
			// toleranceUpperValueAngleEdit
			// 
			toleranceUpperValueAngleEdit.setControlID( "toleranceUpperValueAngleEdit" );
			toleranceUpperValueAngleEdit.setLocation( new com.ms.wfc.ui.Point(122, 16) );
			toleranceUpperValueAngleEdit.setSize( new com.ms.wfc.ui.Point(116, 22) );
			toleranceUpperValueAngleEdit.setTabIndex( 1 );
			toleranceUpperValueAngleEdit.setText( "" );
			toleranceUpperValueAngleEdit.setShowSpinner( false );
			// Angle tolerance edits have their own upper and lower handlers, separate from the
			// length tolerance handlers.
			toleranceUpperValueAngleEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onToleranceAngleUpperValueChanged ) );
			// 
			// toleranceAngleLowerValueLabel
			// 
			toleranceAngleLowerValueLabel.setControlID( "toleranceAngleLowerValueLabel" );
			toleranceAngleLowerValueLabel.setLocation( new com.ms.wfc.ui.Point(11, 50) );
			toleranceAngleLowerValueLabel.setSize( new com.ms.wfc.ui.Point(96, 16) );
			toleranceAngleLowerValueLabel.setTabIndex( 5 );
			toleranceAngleLowerValueLabel.setTabStop( false );
			toleranceAngleLowerValueLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("LOWER_VALUE_LABEL") );
			// 
			// toleranceLowerValueAngleEdit
			// 
			toleranceLowerValueAngleEdit.setControlID( "toleranceLowerValueAngleEdit" );
			toleranceLowerValueAngleEdit.setLocation( new com.ms.wfc.ui.Point(122, 48) );
			toleranceLowerValueAngleEdit.setSize( new com.ms.wfc.ui.Point(116, 22) );
			toleranceLowerValueAngleEdit.setTabIndex( 2 );
			toleranceLowerValueAngleEdit.setText( "" );
			toleranceLowerValueAngleEdit.setShowSpinner( false );
			toleranceLowerValueAngleEdit.addOnValueChanged( new com.ms.wfc.core.EventHandler( this.onToleranceAngleLowerValueChanged ) );
			// 
			// toleranceDimTextFontButton
			// 
			toleranceDimTextFontButton.setControlID( "ToleranceDimTextFontButton" );
			// The font button covers x 9 to 265 and y 222 to 245 (222 + 23), inside the 278 by 257
			// group and below the angle panel's bottom at 213.
			toleranceDimTextFontButton.setLocation( new com.ms.wfc.ui.Point(9, 222) );
			toleranceDimTextFontButton.setSize( new com.ms.wfc.ui.Point(256, 23) );
			toleranceDimTextFontButton.setTabIndex( 4 );
			toleranceDimTextFontButton.setText( "" );
			// A font-changed event is bound, not a click, so the handler runs only once a font has
			// actually been picked through the button. The button starts with empty text.
			toleranceDimTextFontButton.addOnFontChanged( new com.ms.wfc.core.EventHandler( this.onToleranceTextFontChanged ) );
			// 
			// textTabPage
			// 
			textTabPage.setControlID( "textTabPage" );
			textTabPage.setLocation( new com.ms.wfc.ui.Point(4, 25) );
			textTabPage.setSize( new com.ms.wfc.ui.Point(576, 320) );
			textTabPage.setTabIndex( 3 );
			// The text page's caption key is DIM_TEXT, and its tooltip has its own key.
			textTabPage.setText( com.renvonix.executive.locale.LString.getLocalizedString("DIM_TEXT") );
			textTabPage.setToolTipText( com.renvonix.executive.locale.LString.getLocalizedString("TEXTPAGE_TOOLTIP") );
			// 
			// textAlignmentGroupBox
			// 
			textAlignmentGroupBox.setControlID( "textAlignmentGroupBox" );
			// The alignment group spans x 8 to 280 and y 8 to 131. The symbols group starts at x =
			// 290, ten pixels to its right.
			textAlignmentGroupBox.setLocation( new com.ms.wfc.ui.Point(8, 8) );
			textAlignmentGroupBox.setSize( new com.ms.wfc.ui.Point(272, 123) );
			textAlignmentGroupBox.setTabIndex( 1 );
			textAlignmentGroupBox.setTabStop( false );
			textAlignmentGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("TEXT_ALIGNMENT") );
			// 
			// dimTextFontLabel
			// 
			dimTextFontLabel.setControlID( "dimTextFontLabel" );
			// The font and placement labels sit above their controls, at y = 16 and 68, not beside
			// them. Each control starts 19 or 20 pixels lower.
			dimTextFontLabel.setLocation( new com.ms.wfc.ui.Point(11, 16) );
			dimTextFontLabel.setSize( new com.ms.wfc.ui.Point(65, 18) );
			dimTextFontLabel.setTabIndex( 9 );
			dimTextFontLabel.setTabStop( false );
			dimTextFontLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FONT_COLON") );
			// 
			// dimTextFontButton
			// 
			dimTextFontButton.setControlID( "dimTextFontButton" );
			// The button covers x 11 to 261 inside the 272-wide group. Its caption starts empty.
			dimTextFontButton.setLocation( new com.ms.wfc.ui.Point(11, 35) );
			dimTextFontButton.setSize( new com.ms.wfc.ui.Point(250, 23) );
			dimTextFontButton.setTabIndex( 1 );
			dimTextFontButton.setText( "" );
			// This font button sends its changes to onTextFontChanged, while the tolerance font
			// button uses onToleranceTextFontChanged, so dimension text and tolerance text fonts
			// are handled separately.
			dimTextFontButton.addOnFontChanged( new com.ms.wfc.core.EventHandler( this.onTextFontChanged ) );
			// 
			// dimTextPlacementLabel
			// 
			dimTextPlacementLabel.setControlID( "dimTextPlacementLabel" );
			dimTextPlacementLabel.setLocation( new com.ms.wfc.ui.Point(11, 68) );
			dimTextPlacementLabel.setSize( new com.ms.wfc.ui.Point(65, 18) );
			dimTextPlacementLabel.setTabIndex( 9 );
			dimTextPlacementLabel.setTabStop( false );
			dimTextPlacementLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PLACEMENT") );
			// 
			// dimTextPlacementComboBox
			// 
			dimTextPlacementComboBox.setControlID( "dimTextPlacementComboBox" );
			dimTextPlacementComboBox.setLocation( new com.ms.wfc.ui.Point(11, 88) );
			dimTextPlacementComboBox.setSize( new com.ms.wfc.ui.Point(230, 22) );
			dimTextPlacementComboBox.setTabIndex( 2 );
			dimTextPlacementComboBox.setText( "" );
			dimTextPlacementComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// Changing the text placement selection calls onAnnotationPlacementChanged.
			dimTextPlacementComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onAnnotationPlacementChanged ) );
			// 
			// symbolsGroupBox
			// 
			symbolsGroupBox.setControlID( "symbolsGroupBox" );
			// The symbols group spans x 290 to 562 (290 + 272) and y 8 to 180.
			symbolsGroupBox.setLocation( new com.ms.wfc.ui.Point(290, 8) );
			symbolsGroupBox.setSize( new com.ms.wfc.ui.Point(272, 172) );
			symbolsGroupBox.setTabIndex( 2 );
			symbolsGroupBox.setTabStop( false );
			symbolsGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOLS") );
			// 
			// diameterSymbolLabel
			// 
			diameterSymbolLabel.setControlID( "diameterSymbolLabel" );
			// Symbol rows sit at label y = 18, 46, 74, 104 and 134. Each edit is two pixels higher
			// than its label, at y = 16, 44, 72, 102 and 132.
			diameterSymbolLabel.setLocation( new com.ms.wfc.ui.Point(11, 18) );
			diameterSymbolLabel.setSize( new com.ms.wfc.ui.Point(60, 16) );
			diameterSymbolLabel.setTabIndex( 0 );
			diameterSymbolLabel.setTabStop( false );
			diameterSymbolLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER") );
			// 
			// diameterSymbolEdit
			// 
			diameterSymbolEdit.setControlID( "diameterSymbolEdit" );
			// Each symbol edit covers x 100 to 227 (100 + 127) and is 16 pixels tall.
			diameterSymbolEdit.setLocation( new com.ms.wfc.ui.Point(100, 16) );
			diameterSymbolEdit.setSize( new com.ms.wfc.ui.Point(127, 16) );
			diameterSymbolEdit.setTabIndex( 1 );
			diameterSymbolEdit.setTabStop( true );
			// Only the diameter default is passed through CharacterEncoder.getWesternMBCSString
			// before display. The radius, thru, min and max defaults are set straight from their
			// localized strings.
			diameterSymbolEdit.setText( CharacterEncoder.getWesternMBCSString(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER_DEFAULT")) );
			// One handler, onSymbolTextChanged, serves all five symbol edits. Any logic that must
			// know which symbol changed has to get it from the event's sender, not from the
			// binding.
			diameterSymbolEdit.addOnTextChanged( new com.ms.wfc.core.EventHandler(this.onSymbolTextChanged) );
			// 
			// diameterSymbolDefaultButton
			// 
			diameterSymbolDefaultButton.setControlID( "diameterSymbolDefaultButton" );
			// The default button starts at x = 227, exactly where the diameter edit ends, and is
			// 16 by 16. Only the diameter row has one.
			diameterSymbolDefaultButton.setLocation( new com.ms.wfc.ui.Point(227, 18) );
			diameterSymbolDefaultButton.setSize( new com.ms.wfc.ui.Point(16, 16) );
			diameterSymbolDefaultButton.setTabIndex( 2 );
			diameterSymbolDefaultButton.setTabStop( true );
			// The button caption is the same converted default string the diameter edit starts
			// with, so the button shows the value it stands for.
			diameterSymbolDefaultButton.setText( CharacterEncoder.getWesternMBCSString(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_DIAMETER_DEFAULT")) );
			// The click goes to onDiameterDefaultButtonClicked. The other symbol rows have no
			// matching button or handler here.
			diameterSymbolDefaultButton.addOnClick( new com.ms.wfc.core.EventHandler( this.onDiameterDefaultButtonClicked ) );
			// 
			// radiusSymbolLabel
			// 
			radiusSymbolLabel.setControlID( "radiusSymbolLabel" );
			radiusSymbolLabel.setLocation( new com.ms.wfc.ui.Point(11, 46) );
			radiusSymbolLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			radiusSymbolLabel.setTabIndex( 3 );
			radiusSymbolLabel.setTabStop( false );
			radiusSymbolLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_RADIUS") );
			// 
			// radiusSymbolEdit
			// 
			radiusSymbolEdit.setControlID( "radiusSymbolEdit" );
			radiusSymbolEdit.setLocation( new com.ms.wfc.ui.Point(100, 44) );
			radiusSymbolEdit.setSize( new com.ms.wfc.ui.Point(127, 16) );
			radiusSymbolEdit.setTabIndex( 3 );
			radiusSymbolEdit.setTabStop( true );
			// The radius default is set from its localized string without the conversion the
			// diameter default goes through.
			radiusSymbolEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_RADIUS_DEFAULT") );
			// Same shared handler as the diameter edit.
			radiusSymbolEdit.addOnTextChanged( new com.ms.wfc.core.EventHandler(this.onSymbolTextChanged) );
			// 
			// thruSymbolLabel
			// 
			thruSymbolLabel.setControlID( "thruSymbolLabel" );
			thruSymbolLabel.setLocation( new com.ms.wfc.ui.Point(11, 74) );
			thruSymbolLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			thruSymbolLabel.setTabIndex( 5 );
			thruSymbolLabel.setTabStop( false );
			thruSymbolLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_THRU") );
			// 
			// thruSymbolEdit
			// 
			thruSymbolEdit.setControlID( "thruSymbolEdit" );
			thruSymbolEdit.setLocation( new com.ms.wfc.ui.Point(100, 72) );
			thruSymbolEdit.setSize( new com.ms.wfc.ui.Point(127, 16) );
			// Edits take tab indices 1, 3, 4, 5 and 6 from diameter down to max. The default
			// button's index 2 puts it between the diameter and radius edits in keyboard order.
			thruSymbolEdit.setTabIndex( 4 );
			thruSymbolEdit.setTabStop( true );
			thruSymbolEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_THRU_DEFAULT") );
			thruSymbolEdit.addOnTextChanged( new com.ms.wfc.core.EventHandler(this.onSymbolTextChanged) );
			// 
			// minSymbolLabel
			// 
			minSymbolLabel.setControlID( "minSymbolLabel" );
			minSymbolLabel.setLocation( new com.ms.wfc.ui.Point(11, 104) );
			minSymbolLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			minSymbolLabel.setTabIndex( 7 );
			minSymbolLabel.setTabStop( false );
			minSymbolLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_MIN") );
			// 
			// minSymbolEdit
			// 
			minSymbolEdit.setControlID( "minSymbolEdit" );
			minSymbolEdit.setLocation( new com.ms.wfc.ui.Point(100, 102) );
			minSymbolEdit.setSize( new com.ms.wfc.ui.Point(127, 16) );
			minSymbolEdit.setTabIndex( 5 );
			minSymbolEdit.setTabStop( true );
			minSymbolEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_MIN_DEFAULT") );
			minSymbolEdit.addOnTextChanged( new com.ms.wfc.core.EventHandler(this.onSymbolTextChanged) );
			// 
			// maxSymbolLabel
			// 
			maxSymbolLabel.setControlID( "maxSymbolLabel" );
			maxSymbolLabel.setLocation( new com.ms.wfc.ui.Point(11, 134) );
			maxSymbolLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			maxSymbolLabel.setTabIndex( 9 );
			maxSymbolLabel.setTabStop( false );
			maxSymbolLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_MAX") );
			// 
			// maxSymbolEdit
			// 
			maxSymbolEdit.setControlID( "maxSymbolEdit" );
			maxSymbolEdit.setLocation( new com.ms.wfc.ui.Point(100, 132) );
			maxSymbolEdit.setSize( new com.ms.wfc.ui.Point(127, 16) );
			maxSymbolEdit.setTabIndex( 6 );
			maxSymbolEdit.setTabStop( true );
			maxSymbolEdit.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SYMBOL_MAX_DEFAULT") );
			// The max edit is the last of the five symbol edits bound to onSymbolTextChanged.
			maxSymbolEdit.addOnTextChanged( new com.ms.wfc.core.EventHandler(this.onSymbolTextChanged) );
			// 
			// dualUnitsTabPage
			// 
			dualUnitsTabPage.setControlID( "dualUnitsTabPage" );
			dualUnitsTabPage.setLocation( new com.ms.wfc.ui.Point(4, 65) );
			dualUnitsTabPage.setSize( new com.ms.wfc.ui.Point(576, 320) );
			dualUnitsTabPage.setTabIndex( 4 );
			// Caption and tooltip use the same key here, while the other three tab pages use a
			// separate tooltip key.
			dualUnitsTabPage.setText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ALTERNATIVE_UNITS_AND_TEXT") );
			dualUnitsTabPage.setToolTipText( com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ALTERNATIVE_UNITS_AND_TEXT") );
			// 
			// showDualDimensionsCheckBox
			// 
			showDualDimensionsCheckBox.setControlID( "showDualDimensionsCheckBox" );
			// The show-dual checkbox sits on the page itself, above both dual groups at y = 32,
			// not inside either group.
			showDualDimensionsCheckBox.setLocation( new com.ms.wfc.ui.Point(8, 8) );
			showDualDimensionsCheckBox.setSize( new com.ms.wfc.ui.Point(160, 20) );
			showDualDimensionsCheckBox.setTabIndex( 1 );
			showDualDimensionsCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("SHOW_DUAL_DIMENSIONS") );
			// Toggling dual dimensions calls onShowDualDimensionsCheckedChanged. The controls of
			// the dual groups below are set up independently of the checkbox's state.
			showDualDimensionsCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onShowDualDimensionsCheckedChanged ) );
			// 
			// dualUnitsGroupBox
			// 
			dualUnitsGroupBox.setControlID( "dualUnitsGroupBox" );
			// The dual group covers x 8 to 278 and y 32 to 297 (32 + 265) and holds three panels:
			// length, angle and zero suppression.
			dualUnitsGroupBox.setLocation( new com.ms.wfc.ui.Point(8, 32) );
			dualUnitsGroupBox.setSize( new com.ms.wfc.ui.Point(270, 265) );
			dualUnitsGroupBox.setTabIndex( 2 );
			dualUnitsGroupBox.setTabStop( false );
			dualUnitsGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ALTERNATE_UNITS") );
			// 
			// dualUnitsLengthGroupPanel
			// 
			dualUnitsLengthGroupPanel.setControlID( "dualUnitsLengthGroupPanel" );
			// Dual panels sit at x = 12, four pixels further right than the primary panels at x =
			// 8, with the same 245-pixel width.
			dualUnitsLengthGroupPanel.setLocation( new com.ms.wfc.ui.Point(12, 16) );
			dualUnitsLengthGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 94) );
			dualUnitsLengthGroupPanel.setTabIndex( 1 );
			dualUnitsLengthGroupPanel.setTabStop( false );
			// 
			// dualUnitsLengthGroupBox
			// 
			dualUnitsLengthGroupBox.setControlID( "dualUnitsLengthGroupBox" );
			dualUnitsLengthGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			dualUnitsLengthGroupBox.setSize( new com.ms.wfc.ui.Point(245, 94) );
			dualUnitsLengthGroupBox.setTabIndex( 1 );
			dualUnitsLengthGroupBox.setTabStop( false );
			dualUnitsLengthGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("LENGTH") );
			// 
			// dualUnitsLabel
			// 
			dualUnitsLabel.setControlID( "dualUnitsLabel" );
			dualUnitsLabel.setLocation( new com.ms.wfc.ui.Point(8, 18) );
			dualUnitsLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			dualUnitsLabel.setTabIndex( 0 );
			dualUnitsLabel.setTabStop( false );
			dualUnitsLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL") );
			// 
			// dualUnitsComboBox
			// 
			dualUnitsComboBox.setControlID( "dualUnitsComboBox" );
			dualUnitsComboBox.setLocation( new com.ms.wfc.ui.Point(88, 16) );
			dualUnitsComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualUnitsComboBox.setTabIndex( 1 );
			dualUnitsComboBox.setText( "" );
			dualUnitsComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// Dual length unit changes go to onDualLengthUnitsComboBoxChanged, separate from the
			// primary units handler, so primary and alternate units are set independently.
			dualUnitsComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualLengthUnitsComboBoxChanged ) );
			// 
			// dualUnitsFormatLabel
			// 
			dualUnitsFormatLabel.setControlID( "dualUnitsFormatLabel" );
			dualUnitsFormatLabel.setLocation( new com.ms.wfc.ui.Point(8, 42) );
			dualUnitsFormatLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			dualUnitsFormatLabel.setTabIndex( 3 );
			dualUnitsFormatLabel.setTabStop( false );
			dualUnitsFormatLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("FORMAT_LABEL") );
			// The dual format label and combo both start disabled, while the matching primary
			// controls start enabled.
			dualUnitsFormatLabel.setEnabled( false );
			// 
			// dualUnitsFormatComboBox
			// 
			dualUnitsFormatComboBox.setControlID( "dualUnitsFormatComboBox" );
			dualUnitsFormatComboBox.setLocation( new com.ms.wfc.ui.Point(88, 40) );
			dualUnitsFormatComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualUnitsFormatComboBox.setTabIndex( 2 );
			dualUnitsFormatComboBox.setText( "" );
			dualUnitsFormatComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			dualUnitsFormatComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualUnitsFormatChanged ) );
			// The combo is disabled after its handler is bound, so the user cannot make a
			// selection, and raise the handler from the UI, until the combo is enabled again.
			dualUnitsFormatComboBox.setEnabled( false );
			// 
			// dualUnitsDistancePrecisionLabel
			// 
			dualUnitsDistancePrecisionLabel.setControlID( "dualUnitsDistancePrecisionLabel" );
			dualUnitsDistancePrecisionLabel.setLocation( new com.ms.wfc.ui.Point(8, 66) );
			dualUnitsDistancePrecisionLabel.setSize( new com.ms.wfc.ui.Point(64, 16) );
			dualUnitsDistancePrecisionLabel.setTabIndex( 6 );
			dualUnitsDistancePrecisionLabel.setTabStop( false );
			dualUnitsDistancePrecisionLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("PRECISION_LABEL") );
			// 
			// dualUnitsDistancePrecisionComboBox
			// 
			dualUnitsDistancePrecisionComboBox.setControlID( "dualUnitsDistancePrecisionComboBox" );
			dualUnitsDistancePrecisionComboBox.setLocation( new com.ms.wfc.ui.Point(88, 64) );
			dualUnitsDistancePrecisionComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualUnitsDistancePrecisionComboBox.setTabIndex( 3 );
			dualUnitsDistancePrecisionComboBox.setText( "" );
			dualUnitsDistancePrecisionComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			dualUnitsDistancePrecisionComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualUnitsDistancePrecisionComboBoxChanged ) );
			// 
			// dualUnitsDenominatorLabel
			// 
			dualUnitsDenominatorLabel.setControlID( "dualUnitsDenominatorLabel" );
			// As in the primary length box, the denominator label shares the (8, 66) spot with the
			// precision label and starts hidden.
			dualUnitsDenominatorLabel.setLocation( new com.ms.wfc.ui.Point(8, 66) );
			dualUnitsDenominatorLabel.setSize( new com.ms.wfc.ui.Point(79, 16) );
			dualUnitsDenominatorLabel.setTabIndex( 8 );
			dualUnitsDenominatorLabel.setTabStop( false );
			dualUnitsDenominatorLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("DLG_UnitOptionsPage_1139") );
			dualUnitsDenominatorLabel.setVisible( false );
			dualUnitsDenominatorLabel.setTextAlign( com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT );
			// 
			// dualUnitsDenominatorComboBox
			// 
			dualUnitsDenominatorComboBox.setControlID( "dualUnitsDenominatorComboBox" );
			dualUnitsDenominatorComboBox.setLocation( new com.ms.wfc.ui.Point(88, 64) );
			// The dual denominator combo is 127 wide, against 146 for the other dual length
			// combos, so it ends at x = 215.
			dualUnitsDenominatorComboBox.setSize( new com.ms.wfc.ui.Point(127, 21) );
			dualUnitsDenominatorComboBox.setTabIndex( 4 );
			dualUnitsDenominatorComboBox.setText( "" );
			dualUnitsDenominatorComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			dualUnitsDenominatorComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualDenominatorComboChanged ) );
			// The combo starts hidden, so the precision combo at the same (88, 64) position is the
			// one seen in that row at first.
			dualUnitsDenominatorComboBox.setVisible( false );
			// 
			// dualUnitsAngleGroupPanel
			// 
			dualUnitsAngleGroupPanel.setControlID( "dualUnitsAngleGroupPanel" );
			// The dual angle panel sits at y = 118, the same offset the primary angle panel uses
			// inside its own group.
			dualUnitsAngleGroupPanel.setLocation( new com.ms.wfc.ui.Point(12, 118) );
			dualUnitsAngleGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 69) );
			dualUnitsAngleGroupPanel.setTabIndex( 2 );
			dualUnitsAngleGroupPanel.setTabStop( false );
			// 
			// dualUnitsAngleGroupBox
			// 
			dualUnitsAngleGroupBox.setControlID( "dualUnitsAngleGroupBox" );
			dualUnitsAngleGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			dualUnitsAngleGroupBox.setSize( new com.ms.wfc.ui.Point(245, 69) );
			dualUnitsAngleGroupBox.setTabIndex( 2 );
			dualUnitsAngleGroupBox.setTabStop( false );
			dualUnitsAngleGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ANGLE") );
			// 
			// dualUnitsAngleLabel
			// 
			dualUnitsAngleLabel.setControlID( "dualUnitsAngleLabel" );
			dualUnitsAngleLabel.setLocation( new com.ms.wfc.ui.Point(8, 16) );
			dualUnitsAngleLabel.setSize( new com.ms.wfc.ui.Point(76, 16) );
			dualUnitsAngleLabel.setTabIndex( 0 );
			dualUnitsAngleLabel.setTabStop( false );
			dualUnitsAngleLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("UNITS_LABEL") );
			// 
			// dualUnitsAngleComboBox
			// 
			dualUnitsAngleComboBox.setControlID( "dualUnitsAngleComboBox" );
			dualUnitsAngleComboBox.setLocation( new com.ms.wfc.ui.Point(88, 16) );
			dualUnitsAngleComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualUnitsAngleComboBox.setTabIndex( 1 );
			dualUnitsAngleComboBox.setText( "" );
			dualUnitsAngleComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// Dual angle units and dual angle precision each have their own handler, apart from
			// their primary counterparts.
			dualUnitsAngleComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualAngleUnitsComboBoxChanged ) );
			// 
			// dualUnitsAnglePrecisionLabel
			// 
			dualUnitsAnglePrecisionLabel.setControlID( "dualUnitsAnglePrecisionLabel" );
			dualUnitsAnglePrecisionLabel.setLocation( new com.ms.wfc.ui.Point(8, 42) );
			dualUnitsAnglePrecisionLabel.setSize( new com.ms.wfc.ui.Point(72, 16) );
			dualUnitsAnglePrecisionLabel.setTabIndex( 2 );
			dualUnitsAnglePrecisionLabel.setTabStop( false );
			dualUnitsAnglePrecisionLabel.setText( com.renvonix.executive.locale.LString.getLocalizedString("PRECISION_LABEL") );
			// 
			// dualUnitsAnglePrecisionComboBox
			// 
			dualUnitsAnglePrecisionComboBox.setControlID( "dualUnitsAnglePrecisionComboBox" );
			dualUnitsAnglePrecisionComboBox.setLocation( new com.ms.wfc.ui.Point(88, 40) );
			dualUnitsAnglePrecisionComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualUnitsAnglePrecisionComboBox.setTabIndex( 2 );
			dualUnitsAnglePrecisionComboBox.setText( "" );
			dualUnitsAnglePrecisionComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			dualUnitsAnglePrecisionComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualUnitsAnglePrecisionComboBoxChanged ) );
			// 
			// dualUnitsZeroSuppressionGroupPanel
			// 
			dualUnitsZeroSuppressionGroupPanel.setControlID( "dualUnitsZeroSuppressionGroupPanel" );
			// The dual zero suppression panel starts at y = 193, three pixels lower than the
			// primary one at 190.
			dualUnitsZeroSuppressionGroupPanel.setLocation( new com.ms.wfc.ui.Point(12, 193) );
			dualUnitsZeroSuppressionGroupPanel.setSize( new com.ms.wfc.ui.Point(245, 40) );
			dualUnitsZeroSuppressionGroupPanel.setTabIndex( 3 );
			dualUnitsZeroSuppressionGroupPanel.setTabStop( false );
			// 
			// dualUnitsZeroSuppressionGroupBox
			// 
			dualUnitsZeroSuppressionGroupBox.setControlID( "primaryUnitsZeroSuppressionGroupBox" );
			dualUnitsZeroSuppressionGroupBox.setLocation( new com.ms.wfc.ui.Point(0, 0) );
			dualUnitsZeroSuppressionGroupBox.setSize( new com.ms.wfc.ui.Point(245, 40) );
			dualUnitsZeroSuppressionGroupBox.setTabIndex( 3 );
			dualUnitsZeroSuppressionGroupBox.setTabStop( false );
			dualUnitsZeroSuppressionGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("ZERO_SUPPRESSION") );
			// 
			// suppressDualDimLeadingZerosCheckBox
			// 
			suppressDualDimLeadingZerosCheckBox.setControlID( "suppressDualDimLeadingZerosCheckBox" );
			suppressDualDimLeadingZerosCheckBox.setLocation( new com.ms.wfc.ui.Point(8, 13) );
			suppressDualDimLeadingZerosCheckBox.setSize( new com.ms.wfc.ui.Point(70, 20) );
			suppressDualDimLeadingZerosCheckBox.setTabIndex( 1 );
			suppressDualDimLeadingZerosCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("LEADING") );
			suppressDualDimLeadingZerosCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onSuppressDualDimLeadingZerosChecked ) );
			// 
			// suppressDualDimTrailingZerosCheckBox
			// 
			suppressDualDimTrailingZerosCheckBox.setControlID( "suppressDualDimTrailingZerosCheckBox" );
			// The trailing checkbox starts at x = 130, leaving a wider gap after the leading
			// checkbox (8 + 70 = 78) than the primary pair does.
			suppressDualDimTrailingZerosCheckBox.setLocation( new com.ms.wfc.ui.Point(130, 13) );
			suppressDualDimTrailingZerosCheckBox.setSize( new com.ms.wfc.ui.Point(112, 20) );
			suppressDualDimTrailingZerosCheckBox.setTabIndex( 2 );
			suppressDualDimTrailingZerosCheckBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("TRAILING") );
			// Dual leading and trailing suppression each have their own handler, separate from the
			// primary zero suppression handlers.
			suppressDualDimTrailingZerosCheckBox.addOnCheckedChanged( new com.ms.wfc.core.EventHandler( this.onSuppressDualDimTrailingZerosChecked ) );
			// 
			// dualDimensionsPlacementGroupBox
			// 
			dualDimensionsPlacementGroupBox.setControlID( "dualDimensionsPlacementGroupBox" );
			// The placement group spans x 287 to 567 and y 32 to 82, level with the top of the
			// dual units group.
			dualDimensionsPlacementGroupBox.setLocation( new com.ms.wfc.ui.Point(287, 32) );
			dualDimensionsPlacementGroupBox.setSize( new com.ms.wfc.ui.Point(280, 50) );
			dualDimensionsPlacementGroupBox.setTabIndex( 3 );
			dualDimensionsPlacementGroupBox.setTabStop( false );
			dualDimensionsPlacementGroupBox.setText( com.renvonix.executive.locale.LString.getLocalizedString("DUAL_DIMENSIONS_PLACEMENT") );
			// 
			// dualDimensionPlacementComboBox
			// 
			dualDimensionPlacementComboBox.setControlID( "dualDimensionPlacementComboBox" );
			dualDimensionPlacementComboBox.setLocation( new com.ms.wfc.ui.Point(8, 16) );
			dualDimensionPlacementComboBox.setSize( new com.ms.wfc.ui.Point(146, 21) );
			dualDimensionPlacementComboBox.setTabIndex( 1 );
			dualDimensionPlacementComboBox.setText( "" );
			dualDimensionPlacementComboBox.setStyle( com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST );
			// Changing the placement selection calls onDualDimToPrimaryDimPositionChanged.
			dualDimensionPlacementComboBox.addOnSelectedIndexChanged( new com.ms.wfc.core.EventHandler( this.onDualDimToPrimaryDimPositionChanged ) );
			// 
			// dualDimensionPlacementPictureBox
			// 
			dualDimensionPlacementPictureBox.setControlID( "dualDimensionPlacementPictureBox" );
			// The picture covers x 160 to 260, right of the combo's right edge at 8 + 146 = 154.
			dualDimensionPlacementPictureBox.setLocation( new com.ms.wfc.ui.Point(160, 12) );
			dualDimensionPlacementPictureBox.setSize( new com.ms.wfc.ui.Point(100, 30) );
			dualDimensionPlacementPictureBox.setTabIndex( 3 );
			dualDimensionPlacementPictureBox.setTabStop( false );
			dualDimensionPlacementPictureBox.setText( "" );
			dualDimensionPlacementPictureBox.setImage( getTransparentBitmap("DUAL_DIM_PLACEMENT") );
			// Like the spacing picture, this image is disabled but still visible; only its input
			// is switched off.
			dualDimensionPlacementPictureBox.setEnabled( false );
			// Only the five header and tab controls attach straight to the page. Everything else
			// reaches the page through dimensionProperties and its tab pages, so a control left
			// out of every list here is configured but never shown.
			setNewControls(new com.ms.wfc.ui.Control[] {
																							 dimStyleLabel,
																							 dimStyleComboBox,
																							 deleteDimStyleButton,
																							 createDimStyleButton,
																							 dimensionProperties});
			// The array order (units and tolerance, lines and arrows, text, dual units) matches
			// the tab indices 1 to 4 given to the pages above.
			dimensionProperties.setNewControls(new com.ms.wfc.ui.Control[] {
																							 unitsAndToleranceTabPage,
																							 linesAndArrowsTabPage,
																							 textTabPage,
																							 dualUnitsTabPage});
			// All ten arrow head controls, labels and picture included, belong to this one group
			// box, so their locations above are measured from its top-left corner.
			dimArrowHeadGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 arrowWidthLabel,
																							 arrowWidthEdit,
																							 arrowLengthLabel,
																							 arrowLengthEdit,
																							 dimArrowTypeLabel,
																							 firstArrowTypeFigureComboBox,
																							 secondArrowTypeFigureComboBox,
																							 arrowPositionCombo,
																							 arrowPositionLabel,
																							 arrowPositionToExtensionLinesPictureBox});
			// The circular options group holds a single combo box.
			circularDimensionOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 circularDimensionCombo});
			// The picture box is listed among the five edits, but each child's place comes from
			// its own setLocation, not from its position in this array.
			dimSpacingControlGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 extensionOvershootEdit,
																							 extensionGapEdit,
																							 spacingControlPictureBox,
																							 textGapEdit,
																							 dimLineOvershootEdit,
																							 shoulderLengthEdit});
			// The lines and arrows page holds three group boxes directly, with no wrapping panels,
			// unlike the units and tolerance page.
			linesAndArrowsTabPage.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dimArrowHeadGroupBox,
																							 circularDimensionOptionsGroupBox,
																							 dimSpacingControlGroupBox});
			// Each primary group panel gets exactly one child, its matching group box, which
			// matches the (0, 0) full-size placement given to each box.
			primaryUnitsLengthGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsLengthGroupBox});
			primaryUnitsAngleGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsAngleGroupBox});
			primaryUnitsZeroSuppressionGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsZeroSuppressionGroupBox});
			primaryUnitsDisplayGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsDisplayGroupBox});
			// The primary units group holds the four panels, not the group boxes, so panel
			// locations set the layout of the four sections.
			primaryUnitsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsLengthGroupPanel,
																							 primaryUnitsAngleGroupPanel,
																							 primaryUnitsZeroSuppressionGroupPanel,
																							 primaryUnitsDisplayGroupPanel});
			// Both the precision pair and the hidden denominator pair belong to the length box.
			// Which pair the user sees depends only on their visibility, since their positions
			// match.
			primaryUnitsLengthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsLabel,
																							 primaryUnitsComboBox,
																							 primaryUnitsFormatLabel,
																							 primaryUnitsFormatComboBox,
																							 primaryUnitsDenominatorLabel,
																							 primaryUnitsDenominatorComboBox,
																							 primaryUnitsDistancePrecisionLabel,
																							 primaryUnitsDistancePrecisionComboBox});
			primaryUnitsAngleGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 primaryUnitsAngleLabel,
																							 primaryUnitsAngleComboBox,
																							 primaryUnitsAnglePrecisionLabel,
																							 primaryUnitsAnglePrecisionComboBox});
			primaryUnitsZeroSuppressionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 suppressPrimaryDimLeadingZerosCheckBox,
																							 suppressPrimaryDimTrailingZerosCheckBox});
			primaryUnitsDisplayGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 showPrimaryDimUnitsCheckBox,
																							 showAsReferenceDimCheckBox});
			// Both the symmetric and upper value labels are children of the same box, again
			// overlapping and told apart only by visibility.
			toleranceLengthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceSymmetricValueLabel,
																							 toleranceUpperValueLabel,
																							 toleranceUpperValueEdit,
																							 toleranceLowerValueLabel,
																							 toleranceLowerValueEdit});
			toleranceAngleGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceAngleSymmetricValueLabel,
																							 toleranceAngleUpperValueLabel,
																							 toleranceUpperValueAngleEdit,
																							 toleranceAngleLowerValueLabel,
																							 toleranceLowerValueAngleEdit});
			toleranceLengthGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceLengthGroupBox});
			toleranceAngleGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceAngleGroupBox});
			// The tolerance format group holds its label and combo, both tolerance panels and the
			// tolerance font button directly.
			toleranceFormatGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceMethodsLabel,
																							 toleranceMethodsComboBox,
																							 toleranceLengthGroupPanel,
																							 toleranceAngleGroupPanel,
																							 toleranceDimTextFontButton});
			// The units page holds its two top-level groups: tolerance format on the right and
			// primary units on the left.
			unitsAndToleranceTabPage.setNewControls(new com.ms.wfc.ui.Control[] {
																							 toleranceFormatGroupBox,
																							 primaryUnitsGroupBox});
			textAlignmentGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dimTextFontLabel,
																							 dimTextFontButton,
																							 dimTextPlacementLabel,
																							 dimTextPlacementComboBox});
			// All eleven symbol controls, five label and edit pairs plus the diameter default
			// button, belong to the one symbols group.
			symbolsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 diameterSymbolLabel,
																							 diameterSymbolEdit,
																							 diameterSymbolDefaultButton,
																							 radiusSymbolLabel,
																							 radiusSymbolEdit,
																							 thruSymbolLabel,
																							 thruSymbolEdit,
																							 minSymbolLabel,
																							 minSymbolEdit,
																							 maxSymbolLabel,
																							 maxSymbolEdit});
			// The text page holds the alignment group and the symbols group side by side.
			textTabPage.setNewControls(new com.ms.wfc.ui.Control[] {
																							 textAlignmentGroupBox,
																							 symbolsGroupBox});
			dualUnitsLengthGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsLengthGroupBox});
			dualUnitsAngleGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsAngleGroupBox});
			dualUnitsZeroSuppressionGroupPanel.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsZeroSuppressionGroupBox});
			// The dual units group mirrors the primary units group, but has three panels because
			// there is no display settings section.
			dualUnitsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsLengthGroupPanel,
																							 dualUnitsAngleGroupPanel,
																							 dualUnitsZeroSuppressionGroupPanel});
			// The same eight kinds of controls as the primary length box, listed in a different
			// order. No docking is set, so this order does not move them; each keeps its own
			// setLocation.
			dualUnitsLengthGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsDenominatorComboBox,
																							 dualUnitsFormatComboBox,
																							 dualUnitsDistancePrecisionComboBox,
																							 dualUnitsDistancePrecisionLabel,
																							 dualUnitsDenominatorLabel,
																							 dualUnitsFormatLabel,
																							 dualUnitsComboBox,
																							 dualUnitsLabel});
			dualUnitsAngleGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualUnitsAngleLabel,
																							 dualUnitsAngleComboBox,
																							 dualUnitsAnglePrecisionLabel,
																							 dualUnitsAnglePrecisionComboBox});
			// The dual zero suppression box holds just the leading and trailing checkboxes.
			dualUnitsZeroSuppressionGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 suppressDualDimLeadingZerosCheckBox,
																							 suppressDualDimTrailingZerosCheckBox});
			dualDimensionsPlacementGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
																							 dualDimensionPlacementComboBox,
																							 dualDimensionPlacementPictureBox});
			// The dual tab holds the show-dual checkbox and both dual groups directly. This is the
			// last attachment, and it completes the control tree.
			dualUnitsTabPage.setNewControls(new com.ms.wfc.ui.Control[] {
																							 showDualDimensionsCheckBox,
																							 dualDimensionsPlacementGroupBox,
																							 dualUnitsGroupBox});

		}
	}
}
