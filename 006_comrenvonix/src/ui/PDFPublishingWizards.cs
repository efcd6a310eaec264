/*
 * Builds the template chooser of the PDF publishing wizard as three tab pages (general,
 * model/exploded view, and BOM/drawing). Each page holds a caption label and square icon buttons,
 * and each button gets a tooltip and a click handler. The icon shown on each model, exploded-view,
 * BOM and drawing button is read from pdfPublisher: the GRAY_ICON key is used when the template
 * does not match the current document state, and the general templates always use their normal
 * icon. Controls are filled in first, then placed into their tab pages, the tab pages into
 * tabControl, and tabControl into this page. The opening tab is then restored or picked from the
 * context type, and the UI scheme and button states are applied last.
 */
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using Control = com.ms.wfc.ui.Control;

namespace com.renvonix.ui
{
	/**
	 * This class implements and displays the PDF Publishing Wizard Dialog.
	 */
	public partial class PDFPublishingWizard : StandardPage {
		/*
		 * Template Pane
		 */
		private partial class TemplateSelectionPage : StepPage {
			/// <summary>
			/// Builds the template tabs and their buttons, then attaches them to this page. Which
			/// templates look active and which tab opens first depend on the current document state
			/// in pdfPublisher, so this has to run after pdfPublisher is set.
			/// </summary>
			public virtual void initStepPage() {
				//
				// TemplateSelectionPage
				//
				isDestroyingControls = false;
				// All three tab pages get the same bounds, (4,25) and 280 by 196, inside
				// tabControl. Tab index 1 matches this page's position in the array handed to
				// tabControl further down.
				this.model3DTemplatesPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_ModelTab_Title"));
				this.model3DTemplatesPage.setControlID("model3DTemplatesPage");
				this.setControlLocation(model3DTemplatesPage, new Point(4,25));
				this.setControlSize(model3DTemplatesPage, new Point(280,196));
				this.model3DTemplatesPage.setTabIndex(1);

				//
				// selectTemplatesLabel
				//
				selectTemplatesLabelModelTab.setControlID("selectTemplatesLabelModelTab");
				// The caption sits at the top of the page at y 16. The first row of buttons starts
				// below it at y 40.
				this.setControlLocation(selectTemplatesLabelModelTab, new Point(8, 16)); 
				this.setControlSize(selectTemplatesLabelModelTab, new Point(240,16));
				// Captions are not tab stops, so keyboard focus moves only among the template
				// buttons.
				selectTemplatesLabelModelTab.setTabStop(false);
				selectTemplatesLabelModelTab.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_ModelTab_Select"));
				selectTemplatesLabelModelTab.setTextAlign(17);
				selectTemplatesLabelModelTab.setEnabled(true);

				//
				// modelOnlyFullPageButton
				//
				this.modelOnlyFullPageButton.setControlID("modelOnlyFullPageButton");
				// Tab indexes on this page run 0 to 9 in the order the buttons are configured
				// here, so the Tab key walks through the templates in that sequence.
				modelOnlyFullPageButton.setTabStop(true);
				modelOnlyFullPageButton.setTabIndex(0);
				// Buttons sit on a grid whose columns are at x 12, 100, 188 and 276 (88 apart) and
				// whose rows are at y 40, 120 and 200 (80 apart). For example,
				// explodedViewWithStepsHalfPageButton is in column two of row two, at (100,120).
				this.setControlLocation(modelOnlyFullPageButton, new Point(12,40));
				// Width and height both use the same constant, so every template button is square
				// and all buttons are the same size.
				this.setControlSize(modelOnlyFullPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				modelOnlyFullPageButton.setImageAlign(18);
				this.modelOnlyFullPageButton.setImageList(templateIconList);
				// The index into templateIconList comes from a localized integer key rather than a
				// literal, so the key must resolve to a valid entry in that list. With
				// isExplodedView() true this button shows the GRAY_ICON variant; with false it
				// shows the normal icon.
				this.modelOnlyFullPageButton.setImageIndex(pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("MODEL_FULL_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("MODEL_FULL_PAGE_ICON"));
				modelOnlyFullPageButton.setEnabled(true);
				// The handler is bound by method name, so the string must match a handler method
				// on this class exactly; renaming the method without changing the string breaks
				// the click.
				modelOnlyFullPageButton.addOnClick(new EventHandler(this, "onModelOnlyFullPageClicked"));

				// Each button has its own tooltip object. setShowAlways(true) makes the tip show
				// when the pointer hovers even if the window is not active.
				modelOnlyFullPageToolTip.setActivate(true);
				modelOnlyFullPageToolTip.setToolTip(modelOnlyFullPageButton, LString.getLocalizedString("ModelOnlyFullPageTemplate_ToolTip"));
				modelOnlyFullPageToolTip.setShowAlways(true);

				//
				// modelOnlyHalfPageButton
				//
				this.modelOnlyHalfPageButton.setControlID("modelOnlyHalfPageButton");
				modelOnlyHalfPageButton.setTabStop(true);
				modelOnlyHalfPageButton.setTabIndex(1);
				this.setControlLocation(modelOnlyHalfPageButton, new Point(100,40));
				this.setControlSize(modelOnlyHalfPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.modelOnlyHalfPageButton.setImageAlign(18);
				this.modelOnlyHalfPageButton.setImageList(templateIconList);
				// Same rule as the full-page button: in exploded view every model-only template
				// gets its gray icon.
				this.modelOnlyHalfPageButton.setImageIndex(pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("MODEL_HALF_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("MODEL_HALF_PAGE_ICON"));
				modelOnlyHalfPageButton.setEnabled(true);
				modelOnlyHalfPageButton.addOnClick(new EventHandler(this, "onModelOnlyHalfPageClicked"));

				modelOnlyHalfPageToolTip.setActivate(true);
				modelOnlyHalfPageToolTip.setToolTip(modelOnlyHalfPageButton, LString.getLocalizedString("ModelOnlyHalfPageTemplate_ToolTip"));
				modelOnlyHalfPageToolTip.setShowAlways(true);

				//
				// modelWithOneTextBoxButton
				//
				this.modelWithOneTextBoxButton.setControlID("modelWithOneTextBoxButton");
				modelWithOneTextBoxButton.setTabStop(true);
				modelWithOneTextBoxButton.setTabIndex(2);
				this.setControlLocation(modelWithOneTextBoxButton, new Point(188,40));
				this.setControlSize(modelWithOneTextBoxButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.modelWithOneTextBoxButton.setImageAlign(18);
				this.modelWithOneTextBoxButton.setImageList(templateIconList);
				// Gray when isExplodedView() is true, normal otherwise, like the other model
				// buttons.
				this.modelWithOneTextBoxButton.setImageIndex(pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("MODEL_ONE_TEXT_BOX_GRAY_ICON") : LInteger.getLocalizedInteger("MODEL_ONE_TEXT_BOX_ICON"));
				modelWithOneTextBoxButton.setEnabled(true);
				modelWithOneTextBoxButton.addOnClick(new EventHandler(this, "onModelWithOneTextBoxClicked"));

				modelWithOneTextBoxToolTip.setActivate(true);
				modelWithOneTextBoxToolTip.setToolTip(modelWithOneTextBoxButton, LString.getLocalizedString("ModelWithOneTextBoxTemplate_ToolTip"));
				modelWithOneTextBoxToolTip.setShowAlways(true);

				//
				// modelWithTwoTextBoxesButton
				//
				this.modelWithTwoTextBoxesButton.setControlID("modelWithTwoTextBoxesButton");
				this.modelWithTwoTextBoxesButton.setTabStop(true);
				this.modelWithTwoTextBoxesButton.setTabIndex(3);
				this.setControlLocation(modelWithTwoTextBoxesButton, new Point(276,40));
				this.setControlSize(modelWithTwoTextBoxesButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.modelWithTwoTextBoxesButton.setImageAlign(18);
				this.modelWithTwoTextBoxesButton.setImageList(templateIconList);
				// Gray when isExplodedView() is true, normal otherwise.
				this.modelWithTwoTextBoxesButton.setImageIndex(pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("MODEL_TWO_TEXT_BOXES_GRAY_ICON") : LInteger.getLocalizedInteger("MODEL_TWO_TEXT_BOXES_ICON"));
				modelWithTwoTextBoxesButton.setEnabled(true);
				modelWithTwoTextBoxesButton.addOnClick(new EventHandler(this, "onModelWithTwoTextBoxesClicked"));

				modelWithTwoTextBoxesToolTip.setActivate(true);
				modelWithTwoTextBoxesToolTip.setToolTip(modelWithTwoTextBoxesButton, LString.getLocalizedString("ModelWithTwoTextBoxesTemplate_ToolTip"));
				modelWithTwoTextBoxesToolTip.setShowAlways(true);

				//
				// modelWithInteractiveBOMButton
				//
				this.modelWithInteractiveBOMButton.setControlID("modelWithInteractiveBOMButton");
				modelWithInteractiveBOMButton.setTabStop(true);
				modelWithInteractiveBOMButton.setTabIndex(4);
				this.setControlLocation(modelWithInteractiveBOMButton, new Point(276,40));
				this.setControlSize(modelWithInteractiveBOMButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.modelWithInteractiveBOMButton.setImageAlign(18);
				this.modelWithInteractiveBOMButton.setImageList(templateIconList);
				// Same exploded-view test as the other model templates picks the gray or normal
				// icon.
				this.modelWithInteractiveBOMButton.setImageIndex(pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("MODEL_INTERACTIVE_BOM_GRAY_ICON") : LInteger.getLocalizedInteger("MODEL_INTERACTIVE_BOM_ICON"));
				modelWithInteractiveBOMButton.setEnabled(true);
				modelWithInteractiveBOMButton.addOnClick(new EventHandler(this, "onModelWithInteractiveBOMClicked"));

				modelWithInteractiveBOMToolTip.setActivate(true);
				modelWithInteractiveBOMToolTip.setToolTip(modelWithInteractiveBOMButton, LString.getLocalizedString("ModelWithInteractiveBOMTemplate_ToolTip"));
				modelWithInteractiveBOMToolTip.setShowAlways(true);

				//
				// explodedViewOnlyFullPageButton
				//
				this.explodedViewOnlyFullPageButton.setControlID("explodedViewOnlyFullPageButton");
				this.explodedViewOnlyFullPageButton.setTabStop(true);
				this.explodedViewOnlyFullPageButton.setTabIndex(5);
				this.setControlLocation(explodedViewOnlyFullPageButton, new Point(276,40));
				this.setControlSize(explodedViewOnlyFullPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.explodedViewOnlyFullPageButton.setImageAlign(18);
				this.explodedViewOnlyFullPageButton.setImageList(templateIconList);
				// The test is negated here, which is the reverse of the model buttons. In either
				// state exactly one of the two groups shows normal icons: for isExplodedView()
				// false the model group is normal and this group is gray.
				this.explodedViewOnlyFullPageButton.setImageIndex(!pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("EXPLODED_FULL_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("EXPLODED_FULL_PAGE_ICON"));
				explodedViewOnlyFullPageButton.setEnabled(true);
				explodedViewOnlyFullPageButton.addOnClick(new EventHandler(this, "onExplodedViewOnlyFullPageClicked"));

				explodedViewOnlyFullPageToolTip.setActivate(true);
				explodedViewOnlyFullPageToolTip.setToolTip(explodedViewOnlyFullPageButton, LString.getLocalizedString("ExplodedViewFullPageTemplate_ToolTip"));
				explodedViewOnlyFullPageToolTip.setShowAlways(true);

				//
				// explodedViewOnlyHalfPageButton
				//
				this.explodedViewOnlyHalfPageButton.setControlID("explodedViewOnlyHalfPageButton");
				explodedViewOnlyHalfPageButton.setTabStop(true);
				explodedViewOnlyHalfPageButton.setTabIndex(6);
				// Start of the second grid row at y 120, back in the first column at x 12.
				this.setControlLocation(explodedViewOnlyHalfPageButton, new Point(12,120));
				this.setControlSize(explodedViewOnlyHalfPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.explodedViewOnlyHalfPageButton.setImageAlign(18);
				this.explodedViewOnlyHalfPageButton.setImageList(templateIconList);
				// Gray unless isExplodedView() is true, matching the other exploded-view
				// templates.
				this.explodedViewOnlyHalfPageButton.setImageIndex(!pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("EXPLODED_HALF_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("EXPLODED_HALF_PAGE_ICON"));
				explodedViewOnlyHalfPageButton.setEnabled(true);
				explodedViewOnlyHalfPageButton.addOnClick(new EventHandler(this, "onExplodedViewOnlyHalfPageClicked"));

				explodedViewOnlyHalfPageToolTip.setActivate(true);
				explodedViewOnlyHalfPageToolTip.setToolTip(explodedViewOnlyHalfPageButton, LString.getLocalizedString("ExplodedViewHalfPageTemplate_ToolTip"));
				explodedViewOnlyHalfPageToolTip.setShowAlways(true);

				//
				// explodedViewWithStepsHalfPageButton
				//
				this.explodedViewWithStepsHalfPageButton.setControlID("explodedViewWithStepsHalfPageButton");
				explodedViewWithStepsHalfPageButton.setTabStop(true);
				explodedViewWithStepsHalfPageButton.setTabIndex(7);
				this.setControlLocation(explodedViewWithStepsHalfPageButton, new Point(100,120));
				this.setControlSize(explodedViewWithStepsHalfPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.explodedViewWithStepsHalfPageButton.setImageAlign(18);
				this.explodedViewWithStepsHalfPageButton.setImageList(templateIconList);
				// Gray unless the document is in exploded view.
				this.explodedViewWithStepsHalfPageButton.setImageIndex(!pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("EXPLODED_HALF_PAGE_STEPS_GRAY_ICON") : LInteger.getLocalizedInteger("EXPLODED_HALF_PAGE_STEPS_ICON"));
				explodedViewWithStepsHalfPageButton.setEnabled(true);
				explodedViewWithStepsHalfPageButton.addOnClick(new EventHandler(this, "onExplodedViewWithStepsHalfPageClicked"));

				explodedViewWithStepsHalfPageToolTip.setActivate(true);
				explodedViewWithStepsHalfPageToolTip.setToolTip(explodedViewWithStepsHalfPageButton, LString.getLocalizedString("ExplodedViewWithStepsOnHalfPageTemplate_ToolTip"));
				explodedViewWithStepsHalfPageToolTip.setShowAlways(true);

				//
				// explodedViewWithStepsOnLeftButton
				//
				this.explodedViewWithStepsOnLeftButton.setControlID("explodedViewWithStepsOnLeftButton");
				explodedViewWithStepsOnLeftButton.setTabStop(true);
				explodedViewWithStepsOnLeftButton.setTabIndex(8);
				this.setControlLocation(explodedViewWithStepsOnLeftButton, new Point(188,120));
				this.setControlSize(explodedViewWithStepsOnLeftButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.explodedViewWithStepsOnLeftButton.setImageAlign(18);
				this.explodedViewWithStepsOnLeftButton.setImageList(templateIconList);
				// Gray unless isExplodedView() is true.
				this.explodedViewWithStepsOnLeftButton.setImageIndex(!pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("EXPLODED_STEPS_SIDE_GRAY_ICON") : LInteger.getLocalizedInteger("EXPLODED_STEPS_SIDE_ICON"));
				explodedViewWithStepsOnLeftButton.setEnabled(true);
				explodedViewWithStepsOnLeftButton.addOnClick(new EventHandler(this, "onExplodedViewWithStepsOnLeftClicked"));

				explodedViewWithStepsOnLeftToolTip.setActivate(true);
				explodedViewWithStepsOnLeftToolTip.setToolTip(explodedViewWithStepsOnLeftButton, LString.getLocalizedString("ExplodedViewWithStepsOnLeftTemplate_ToolTip"));
				explodedViewWithStepsOnLeftToolTip.setShowAlways(true);

				//
				// explodedViewWithStepsOnLeftAndTextButton
				//
				this.explodedViewWithStepsOnLeftAndTextButton.setControlID("explodedViewWithStepsOnLeftAndTextButton");
				explodedViewWithStepsOnLeftAndTextButton.setTabStop(true);
				explodedViewWithStepsOnLeftAndTextButton.setTabIndex(9);
				// This button goes in the third row, y 200, second column, x 100.
				this.setControlLocation(explodedViewWithStepsOnLeftAndTextButton, new Point(100,200));
				this.setControlSize(explodedViewWithStepsOnLeftAndTextButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.explodedViewWithStepsOnLeftAndTextButton.setImageAlign(18);
				this.explodedViewWithStepsOnLeftAndTextButton.setImageList(templateIconList);
				this.explodedViewWithStepsOnLeftAndTextButton.setImageIndex(!pdfPublisher.isExplodedView() ? LInteger.getLocalizedInteger("EXPLODED_STEPS_SIDE_TEXT_GRAY_ICON") : LInteger.getLocalizedInteger("EXPLODED_STEPS_SIDE_TEXT_ICON"));
				explodedViewWithStepsOnLeftAndTextButton.setEnabled(true);
				explodedViewWithStepsOnLeftAndTextButton.addOnClick(new EventHandler(this, "onExplodedViewWithStepsOnLeftAndTextClicked"));
				// The button is hidden straight after setup, and its click handler, icon and
				// tooltip stay attached. Making it visible again needs no further wiring in this
				// method.
				explodedViewWithStepsOnLeftAndTextButton.setVisible(false);

				explodedViewWithStepsOnLeftAndTextToolTip.setActivate(true);
				explodedViewWithStepsOnLeftAndTextToolTip.setToolTip(explodedViewWithStepsOnLeftAndTextButton, LString.getLocalizedString("ExplodedViewWithStepsOnLeftAndText_ToolTip"));
				explodedViewWithStepsOnLeftAndTextToolTip.setShowAlways(true);

				//
				// model3DTemplatesPage
				//
				int nContainedControlCount = 8;
				Control[] controls = new Control[nContainedControlCount];
				controls[0] = selectTemplatesLabelModelTab;
				controls[1] = modelOnlyFullPageButton;
				controls[2] = modelOnlyHalfPageButton;
				controls[3] = modelWithOneTextBoxButton;
				controls[4] = explodedViewOnlyFullPageButton;
				controls[5] = explodedViewOnlyHalfPageButton;
				controls[6] = explodedViewWithStepsHalfPageButton;
				controls[7] = explodedViewWithStepsOnLeftButton;
				// The array becomes this tab page's set of contained controls. The same pattern is
				// used for every container below.
				this.model3DTemplatesPage.setNewControls(controls);

				// Help ID used for this tab page.
				this.model3DTemplatesPage.setHelpID("ModelTemplatesPage");

				//
				// 2DTemplatesPage
				//
				this.BOMAndDrawingTemplatesPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_BOMDrawingTab_Title"));
				this.BOMAndDrawingTemplatesPage.setControlID("BOMAndDrawingTemplatesPage");
				this.setControlLocation(BOMAndDrawingTemplatesPage, new Point(4,25));
				this.setControlSize(BOMAndDrawingTemplatesPage, new Point(280,196));
				this.BOMAndDrawingTemplatesPage.setTabIndex(2);

				//
				// selectTemplatesLabel2DTab
				//
				selectTemplatesLabel2DTab.setControlID("selectTemplatesLabel2DTab");
				this.setControlLocation(selectTemplatesLabel2DTab, new Point(8, 16)); 
				// Narrower than the model tab caption (216 instead of 240). The general tab
				// caption uses the same 216 width.
				this.setControlSize(selectTemplatesLabel2DTab, new Point(216,16));
				selectTemplatesLabel2DTab.setTabStop(false);
				selectTemplatesLabel2DTab.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_BOMDrawingTab_Select"));
				selectTemplatesLabel2DTab.setTextAlign(17);
				selectTemplatesLabel2DTab.setEnabled(true);

				//
				// BOMTemplatesLabel
				//
				BOMTemplatesLabel.setControlID("BOMTemplatesLabel");
				// This page is laid out in two sections. The BOM heading is at y 40 with its
				// button at y 60, and the drawing heading is at y 140 with its button at y 160.
				this.setControlLocation(BOMTemplatesLabel, new Point(12, 40)); 
				this.setControlSize(BOMTemplatesLabel, new Point(100,16));
				BOMTemplatesLabel.setTabStop(false);
				BOMTemplatesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_BOMDrawingTab_BOMTemplatesLabel"));
				BOMTemplatesLabel.setEnabled(true);

				//
				// BOMOnlyFullPageButton
				//
				this.BOMOnlyFullPageButton.setControlID("BOMOnlyFullPageButton");
				BOMOnlyFullPageButton.setTabStop(true);
				// The tab indexes used on this page are 0 for this button and 2 for the drawing
				// button.
				BOMOnlyFullPageButton.setTabIndex(0);
				this.setControlLocation(BOMOnlyFullPageButton, new Point(12,60));
				this.setControlSize(BOMOnlyFullPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				BOMOnlyFullPageButton.setImageAlign(18);
				this.BOMOnlyFullPageButton.setImageList(templateIconList);
				// Gray unless currentContextType is BOM. For example, with a DRAWING context this
				// button is gray and the drawing button below shows its normal icon; with DESIGN
				// both are gray.
				this.BOMOnlyFullPageButton.setImageIndex(pdfPublisher.currentContextType != BOM ? LInteger.getLocalizedInteger("BOM_FULL_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("BOM_FULL_PAGE_ICON"));
				BOMOnlyFullPageButton.setEnabled(true);
				BOMOnlyFullPageButton.addOnClick(new EventHandler(this, "onBOMOnlyFullPageClicked"));

				BOMOnlyFullPageToolTip.setActivate(true);
				BOMOnlyFullPageToolTip.setToolTip(BOMOnlyFullPageButton, LString.getLocalizedString("BOMOnlyFullPageTemplate_ToolTip"));
				BOMOnlyFullPageToolTip.setShowAlways(true);

				//
				// drawingTemplatesLabel
				//
				drawingTemplatesLabel.setControlID("drawingTemplatesLabel");
				drawingTemplatesLabel.setTabStop(false);
				this.setControlLocation(drawingTemplatesLabel, new Point(12, 140)); 
				// Heading size matches BOMTemplatesLabel, 100 by 16.
				this.setControlSize(drawingTemplatesLabel, new Point(100,16));
				drawingTemplatesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_BOMDrawingTab_DrawingTemplatesLabel"));
				drawingTemplatesLabel.setEnabled(true);

				//
				// drawingOnlyFullPageButton
				//
				this.drawingOnlyFullPageButton.setControlID("drawingOnlyFullPageButton");
				drawingOnlyFullPageButton.setTabStop(true);
				drawingOnlyFullPageButton.setTabIndex(2);
				this.setControlLocation(drawingOnlyFullPageButton, new Point(12,160));
				this.setControlSize(drawingOnlyFullPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				drawingOnlyFullPageButton.setImageAlign(18);
				this.drawingOnlyFullPageButton.setImageList(templateIconList);
				// Gray unless currentContextType is DRAWING, the counterpart of the BOM test
				// above.
				this.drawingOnlyFullPageButton.setImageIndex(pdfPublisher.currentContextType != DRAWING ? LInteger.getLocalizedInteger("DRAWING_FULL_PAGE_GRAY_ICON") : LInteger.getLocalizedInteger("DRAWING_FULL_PAGE_ICON"));
				drawingOnlyFullPageButton.setEnabled(true);
				drawingOnlyFullPageButton.addOnClick(new EventHandler(this, "onDrawingOnlyFullPageClicked"));

				drawingOnlyFullPageToolTip.setActivate(true);
				drawingOnlyFullPageToolTip.setToolTip(drawingOnlyFullPageButton, LString.getLocalizedString("DrawingOnlyFullPageTemplate_ToolTip"));
				drawingOnlyFullPageToolTip.setShowAlways(true);

				//
				// twoDTemplatesPage
				//
				nContainedControlCount = 5;
				controls = new Control[nContainedControlCount];
				controls[0] = selectTemplatesLabel2DTab;
				controls[1] = BOMTemplatesLabel;
				controls[2] = drawingTemplatesLabel;
				controls[3] = BOMOnlyFullPageButton;
				controls[4] = drawingOnlyFullPageButton;
				this.BOMAndDrawingTemplatesPage.setNewControls(controls);

				// Help ID for the BOM and drawing page.
				this.BOMAndDrawingTemplatesPage.setHelpID("2DTemplatesPage");

				//
				// generalTemplatesPage
				//
				this.generalTemplatesPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_GeneralTab_Title"));
				this.generalTemplatesPage.setControlID("generalTemplatesPage");
				this.setControlLocation(generalTemplatesPage, new Point(4,25));
				this.setControlSize(generalTemplatesPage, new Point(280,196));
				// The general page has tab index 0 and is placed first in tabControl's array.
				this.generalTemplatesPage.setTabIndex(0);

				//
				// selectTemplatesLabelGeneralTab
				//
				selectTemplatesLabelGeneralTab.setControlID("selectTemplatesLabelGeneralTab");
				this.setControlLocation(selectTemplatesLabelGeneralTab, new Point(8, 16)); 
				this.setControlSize(selectTemplatesLabelGeneralTab, new Point(216,16));
				selectTemplatesLabelGeneralTab.setTabStop(false);
				selectTemplatesLabelGeneralTab.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_GeneralTab_Select"));
				selectTemplatesLabelGeneralTab.setTextAlign(17);
				selectTemplatesLabelGeneralTab.setEnabled(true);

				//
				// coverPageButton
				//
				this.coverPageButton.setControlID("coverPageButton");
				coverPageButton.setTabStop(true);
				coverPageButton.setTabIndex(0);
				this.setControlLocation(coverPageButton, new Point(12,40));
				this.setControlSize(coverPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				coverPageButton.setImageAlign(18);
				this.coverPageButton.setImageList(templateIconList);
				// No document-state check here: general templates always use their normal icon,
				// whatever the view or context.
				this.coverPageButton.setImageIndex(LInteger.getLocalizedInteger("COVER_PAGE_ICON"));
				coverPageButton.setEnabled(true);
				coverPageButton.addOnClick(new EventHandler(this, "onCoverPageClicked"));

				coverPageToolTip.setActivate(true);
				coverPageToolTip.setToolTip(coverPageButton, LString.getLocalizedString("CoverPageTemplate_ToolTip"));
				coverPageToolTip.setShowAlways(true);

				//
				// imageAndTextButton
				//
				this.imageAndTextButton.setControlID("imageAndTextButton");
				imageAndTextButton.setTabStop(true);
				imageAndTextButton.setTabIndex(1);
				this.setControlLocation(imageAndTextButton, new Point(100,40));
				this.setControlSize(imageAndTextButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.imageAndTextButton.setImageAlign(18);
				this.imageAndTextButton.setImageList(templateIconList);
				// Fixed icon, independent of pdfPublisher.
				this.imageAndTextButton.setImageIndex(LInteger.getLocalizedInteger("IMAGE_TEXT_ICON"));
				imageAndTextButton.setEnabled(true);
				imageAndTextButton.addOnClick(new EventHandler(this, "onImageAndTextClicked"));

				imageAndTextToolTip.setActivate(true);
				imageAndTextToolTip.setToolTip(imageAndTextButton, LString.getLocalizedString("ImageAndTextTemplate_ToolTip"));
				imageAndTextToolTip.setShowAlways(true);

				//
				// textOnlyFullPageButton
				//
				this.textOnlyFullPageButton.setControlID("textOnlyFullPageButton");
				textOnlyFullPageButton.setTabStop(true);
				textOnlyFullPageButton.setTabIndex(2);
				this.setControlLocation(textOnlyFullPageButton, new Point(188,40));
				this.setControlSize(textOnlyFullPageButton, new Point(PDF_UNITS_CONVERSION_FACTOR,PDF_UNITS_CONVERSION_FACTOR));
				this.textOnlyFullPageButton.setImageAlign(18);
				this.textOnlyFullPageButton.setImageList(templateIconList);
				// Fixed icon, like the other general templates.
				this.textOnlyFullPageButton.setImageIndex(LInteger.getLocalizedInteger("TEXT_FULL_PAGE_ICON"));
				textOnlyFullPageButton.setEnabled(true);
				textOnlyFullPageButton.addOnClick(new EventHandler(this, "onTextOnlyFullPageClicked"));

				textOnlyFullPageToolTip.setActivate(true);
				textOnlyFullPageToolTip.setToolTip(textOnlyFullPageButton, LString.getLocalizedString("TextOnlyFullPageTemplate_ToolTip"));
				textOnlyFullPageToolTip.setShowAlways(true);

				//
				// generalTemplatesPage
				//
				nContainedControlCount = 4;
				controls = new Control[nContainedControlCount];
				controls[0] = selectTemplatesLabelGeneralTab;
				controls[1] = coverPageButton;
				controls[2] = imageAndTextButton;
				controls[3] = textOnlyFullPageButton;
				this.generalTemplatesPage.setNewControls(controls);

				this.generalTemplatesPage.setHelpID("GeneralTemplatesPage");

				//
				// tabControl
				//
				this.tabControl.setHotTrack(true);
				this.tabControl.setControlID("tabControl");
				this.setControlLocation(tabControl, new Point(4,4));
				this.setControlSize(tabControl, new Point(365,316));
				tabControl.setTabIndex(0);
				// The selection handler is attached before the initial index is set further down.
				// If the control raises this event for programmatic changes, onTabChanged also
				// sees that first selection.
				this.tabControl.addOnSelectedIndexChanged(new EventHandler(this, "onTabChanged"));

				nContainedControlCount = 3;
				controls = new Control[nContainedControlCount];
				// The order of this array fixes the tab indexes: 0 is general, 1 is model and
				// exploded view, and 2 is BOM and drawing. The context switch below and the stored
				// lastSelectedTabIndex both depend on this order.
				controls[0] = generalTemplatesPage;
				controls[1] = model3DTemplatesPage;
				controls[2] = BOMAndDrawingTemplatesPage;
				this.tabControl.setNewControls(controls);

				// A value of -1 means no tab has been remembered, so the tab is chosen from the
				// context type. DESIGN opens index 1, DRAWING or BOM opens index 2, and any other
				// context opens index 0. Any other stored value is used as the index directly.
				if (pdfPublisher.lastSelectedTabIndex == -1) {
					switch (pdfPublisher.currentContextType) {
					case DESIGN:
						tabControl.setSelectedIndex(1);	 
						break;
					case DRAWING:
					case BOM:
						// DRAWING falls through to BOM, because both kinds of template are on the
						// same tab.
						tabControl.setSelectedIndex(2);	 
						break;
					default:
						tabControl.setSelectedIndex(0);
						break;
					}
				}
				else 
					tabControl.setSelectedIndex(pdfPublisher.lastSelectedTabIndex);

				//
				// selectionPage
				//
				nContainedControlCount = 1;
				// tabControl is the only direct child of this step page. Every label and button
				// reaches the page through a tab page.
				controls = new Control[nContainedControlCount];
				controls[0] = tabControl;
				this.setNewControls(controls);
				// These two calls run last, once every control above has been configured and
				// attached to its container.
				initUIScheme();
				updateButtonStates();
			} // end initStepPage
		}
	}
}
