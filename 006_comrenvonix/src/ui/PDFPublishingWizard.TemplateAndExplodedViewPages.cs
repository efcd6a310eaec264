/*
 * Three nested step pages of the PDF publishing wizard are defined here: template selection,
 * exploded-view parameters and saving. On the template page, each button handler writes a template
 * constant into pdfPublisher.selectedTemplate and then calls updateButtonStates. That method
 * enables buttons by pdfPublisher.currentContextType, the exploded-view state and the licence,
 * picks a default when no template is set, and marks the matching button as pressed. The
 * exploded-view page reads and writes the exploded state, the steps flag and the steps font and
 * colour on the wizard, and is shown only for the three "with steps" templates. The save page
 * builds the page-size, logo and location controls and works out dialog start folders and the logo
 * file name shown to the user.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.ui
{
	/**
	 * Provides the ability to export PDF documents from part, assembly, and drawing documents.
	 *
	 */
	public partial class PDFPublishingWizard : StandardPage
	{
		private partial class TemplateSelectionPage : StepPage
		{
			/**
			 * Overrides the method in Control to perform clean up on the page
			 */
			public override void destroyControls()
			{
				// The flag is raised before the base teardown so that onTabChanged ignores any
				// tab-change event arriving during teardown, and the recorded tab index and help
				// IDs stay as they were.
				isDestroyingControls = true;
				base.destroyControls();
			}

			/// <summary>
			/// Every template handler below works the same way: it stores one template constant in
			/// pdfPublisher.selectedTemplate, then calls updateButtonStates to recompute the
			/// enabled and pressed state of the template buttons.
			/// </summary>
			private void onModelOnlyFullPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_ONLY_FULL_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onModelOnlyHalfPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_ONLY_HALF_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onExplodedViewOnlyFullPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_ONLY_FULL_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onExplodedViewOnlyHalfPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_ONLY_HALF_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onExplodedViewWithStepsHalfPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_HALF_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onExplodedViewWithStepsOnLeftClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_TEMPLATE;
				updateButtonStates();
			}

			private void onModelWithOneTextBoxClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_WITH_ONE_TEXT_BOX_TEMPLATE;
				updateButtonStates();
			}

			private void onModelWithTwoTextBoxesClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE;
				updateButtonStates();
			}

			private void onModelWithInteractiveBOMClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_WITH_INTERACTIVE_BOM_TEMPLATE;
				updateButtonStates();
			}

			private void onExplodedViewWithStepsOnLeftAndTextClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_AND_TEXT_TEMPLATE;
				updateButtonStates();
			}

			private void onBOMAndTextPageClicked(object source, com.ms.wfc.core.Event e)
			{
				// updateButtonStates has no pressed-state check for this template, so after this
				// click every button it handles is shown unpressed; the drawing-and-text handler
				// behaves the same way.
				pdfPublisher.selectedTemplate = PDFPublishItem.BOM_ONLY_HALF_PAGE_AND_TEXT_TEMPLATE;
				updateButtonStates();
			}

			private void onBOMOnlyFullPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.BOM_ONLY_FULL_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onDrawingOnlyFullPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onDrawingAndTextPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.DRAWING_ONLY_HALF_PAGE_AND_TEXT_TEMPLATE;
				updateButtonStates();
			}

			private void onCoverPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.COVER_PAGE_TEMPLATE;
				updateButtonStates();
			}

			private void onImageAndTextClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.IMAGE_AND_TEXT_TEMPLATE;
				updateButtonStates();
			}

			private void onTextOnlyFullPageClicked(object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedTemplate = PDFPublishItem.TEXT_ONLY_FULL_PAGE_TEMPLATE;
				updateButtonStates();
			}

			/**
			 * Controls the events on a tab change by the user
			 *
			 * @param	source	object who generated the event
			 * @param	event	the event that has been triggered
			 */
			private void onTabChanged(object source, com.ms.wfc.core.Event @event)
			{
				if (!isDestroyingControls)
				{
					// The index is kept on pdfPublisher rather than on the page, so it is still
					// there after this page's controls are destroyed.
					pdfPublisher.lastSelectedTabIndex = tabControl.getSelectedIndex();
					com.ms.wfc.ui.TabPage tab = tabControl.getSelectedTab();
					if (tab is StandardTabPage)
					{
						StandardTabPage subPage = (StandardTabPage) tab;
						string topic = subPage.getHelpID();
						// The prefix is added only when it is missing, so repeated tab changes do
						// not stack it. For example, topic "Layout" becomes
						// "PDFTemplateSelectionPage_Layout", and a second visit leaves it
						// unchanged. A null topic concatenates as empty and gives just the prefix.
						if (topic == null || !topic.StartsWith("PDFTemplateSelectionPage_", System.StringComparison.Ordinal))
							subPage.setHelpID("PDFTemplateSelectionPage_" + topic);
					}
				}
			}

			/// <summary>
			/// This runs in three phases, and their order matters. First it enables buttons for the
			/// current context. Then it fills in a default when selectedTemplate is 0. Finally it
			/// sets pressed states, which must come after the default so the defaulted template's
			/// button is shown pressed.
			/// </summary>
			private void updateButtonStates()
			{
				// Cover page and image-and-text are enabled whatever the context type.
				coverPageButton.setEnabled(true);
				imageAndTextButton.setEnabled(true);

				// In context type 0 the drawing and BOM buttons are always off. The model group
				// and the exploded group exclude each other, depending on isExplodedView.
				if (pdfPublisher.currentContextType == 0)
				{
					BOMOnlyFullPageButton.setEnabled(false);
					drawingOnlyFullPageButton.setEnabled(false);
					if (pdfPublisher.isExplodedView())
					{
						modelOnlyHalfPageButton.setEnabled(false);
						modelOnlyFullPageButton.setEnabled(false);
						modelWithOneTextBoxButton.setEnabled(false);
						modelWithTwoTextBoxesButton.setEnabled(false);
						modelWithInteractiveBOMButton.setEnabled(false);

						// Without a licence, all five exploded buttons stay disabled even in
						// exploded view. With one, the two "only" buttons are always enabled, and
						// the three steps buttons follow isAssemblyExploded, which is evaluated
						// once and reused.
						if (isLicensed())
						{
							bool isExploded = isAssemblyExploded();

							explodedViewOnlyFullPageButton.setEnabled(true);
							explodedViewOnlyHalfPageButton.setEnabled(true);
							explodedViewWithStepsHalfPageButton.setEnabled(isExploded);
							explodedViewWithStepsOnLeftButton.setEnabled(isExploded);
							explodedViewWithStepsOnLeftAndTextButton.setEnabled(isExploded);
						}
						else
						{
							explodedViewOnlyFullPageButton.setEnabled(false);
							explodedViewOnlyHalfPageButton.setEnabled(false);
							explodedViewWithStepsHalfPageButton.setEnabled(false);
							explodedViewWithStepsOnLeftButton.setEnabled(false);
							explodedViewWithStepsOnLeftAndTextButton.setEnabled(false);
						}
					}
					else
					{
						modelOnlyHalfPageButton.setEnabled(true);
						modelOnlyFullPageButton.setEnabled(true);
						modelWithOneTextBoxButton.setEnabled(true);
						modelWithTwoTextBoxesButton.setEnabled(true);
						modelWithInteractiveBOMButton.setEnabled(true);

						explodedViewOnlyFullPageButton.setEnabled(false);
						explodedViewOnlyHalfPageButton.setEnabled(false);
						explodedViewWithStepsHalfPageButton.setEnabled(false);
						explodedViewWithStepsOnLeftButton.setEnabled(false);
						explodedViewWithStepsOnLeftAndTextButton.setEnabled(false);
					}
				}
				else
				{
					// Any non-zero context type turns off all model and exploded buttons before
					// the drawing and BOM buttons are chosen.
					modelOnlyHalfPageButton.setEnabled(false);
					modelOnlyFullPageButton.setEnabled(false);
					modelWithOneTextBoxButton.setEnabled(false);
					modelWithTwoTextBoxesButton.setEnabled(false);
					modelWithInteractiveBOMButton.setEnabled(false);
					explodedViewOnlyFullPageButton.setEnabled(false);
					explodedViewOnlyHalfPageButton.setEnabled(false);
					explodedViewWithStepsHalfPageButton.setEnabled(false);
					explodedViewWithStepsOnLeftButton.setEnabled(false);
					explodedViewWithStepsOnLeftAndTextButton.setEnabled(false);

					// A context type other than 1 or 2 in this branch leaves the drawing and BOM
					// buttons in whatever enabled state they already had.
					if (pdfPublisher.currentContextType == 1)
					{
						BOMOnlyFullPageButton.setEnabled(false);
						drawingOnlyFullPageButton.setEnabled(true);
					}
					else if (pdfPublisher.currentContextType == 2)
					{
						BOMOnlyFullPageButton.setEnabled(true);
						drawingOnlyFullPageButton.setEnabled(false);
					}
				}

				// A value of 0 means no template has been chosen, so a default is picked by
				// context. For example, context 1 gives DRAWING_ONLY_FULL_PAGE_TEMPLATE. A context
				// type outside 0–2 keeps 0. The default is set without checking the enabled state,
				// so an unlicensed exploded view still gets EXPLODED_VIEW_ONLY_FULL_PAGE_TEMPLATE
				// although that button is disabled.
				if (pdfPublisher.selectedTemplate == 0)
				{
					if (pdfPublisher.currentContextType == 0)
					{
						if (!pdfPublisher.isExplodedView())
						{
							pdfPublisher.selectedTemplate = PDFPublishItem.MODEL_ONLY_FULL_PAGE_TEMPLATE;
						}
						else
						{
							pdfPublisher.selectedTemplate = PDFPublishItem.EXPLODED_VIEW_ONLY_FULL_PAGE_TEMPLATE;
						}
					}
					else if (pdfPublisher.currentContextType == 1)
					{
						pdfPublisher.selectedTemplate = PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE;
					}
					else if (pdfPublisher.currentContextType == 2)
					{
						pdfPublisher.selectedTemplate = PDFPublishItem.BOM_ONLY_FULL_PAGE_TEMPLATE;
					}
				}

				// Each button is pressed only when selectedTemplate equals its own constant, so a
				// template with no matching line here leaves all of these unpressed.
				modelOnlyFullPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.MODEL_ONLY_FULL_PAGE_TEMPLATE ? true: false);
				modelOnlyHalfPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.MODEL_ONLY_HALF_PAGE_TEMPLATE ? true: false);
				modelWithOneTextBoxButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.MODEL_WITH_ONE_TEXT_BOX_TEMPLATE ? true: false);
				modelWithTwoTextBoxesButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE ? true: false);
				modelWithInteractiveBOMButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.MODEL_WITH_INTERACTIVE_BOM_TEMPLATE ? true: false);
				explodedViewOnlyFullPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_ONLY_FULL_PAGE_TEMPLATE ? true: false);
				explodedViewOnlyHalfPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_ONLY_HALF_PAGE_TEMPLATE ? true: false);
				explodedViewWithStepsHalfPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_HALF_PAGE_TEMPLATE ? true: false);
				explodedViewWithStepsOnLeftButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_TEMPLATE ? true: false);
				explodedViewWithStepsOnLeftAndTextButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_AND_TEXT_TEMPLATE ? true: false);
				drawingOnlyFullPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE ? true: false);
				BOMOnlyFullPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.BOM_ONLY_FULL_PAGE_TEMPLATE ? true: false);
				coverPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.COVER_PAGE_TEMPLATE ? true: false);
				imageAndTextButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.IMAGE_AND_TEXT_TEMPLATE ? true: false);
				textOnlyFullPageButton.setPressedState(pdfPublisher.selectedTemplate == PDFPublishItem.TEXT_ONLY_FULL_PAGE_TEMPLATE ? true: false);
			}
		}

		/// <summary>
		/// Step page for exploded-view output: the publish state (exploded or not), whether steps
		/// are added, and the font and colour of the step text. Values move between the controls
		/// and the wizard through loadControlsData and storeControlsData. The page appears only
		/// when isRequired is true.
		/// </summary>
		private class ExplodedViewParametersPage : StepPage
		{
			private FlatLabel selectSettingsLabel;
			private FlatRadioButton explodedStateRadioButton;
			private FlatRadioButton unexplodedStateRadioButton;
			private FlatGroupBox stateGroupBox;
			private FlatCheckBox addStepsOnPDF;
			private FlatLabel textFontLabel;
			private FlatLabel textFontExampleLabel;
			private FlatButton textFontEditButton;
			/// <summary>
			/// The owning wizard holds every value this page reads and writes.
			/// </summary>
			private PDFPublishingWizard wizard;

			public ExplodedViewParametersPage(PDFPublishingWizard wizard, StandardPage parentForm) : base(wizard, parentForm)
			{
				this.wizard = wizard;

				selectSettingsLabel = new FlatLabel();
				explodedStateRadioButton = new FlatRadioButton();
				unexplodedStateRadioButton = new FlatRadioButton();
				stateGroupBox = new FlatGroupBox();
				addStepsOnPDF = new FlatCheckBox();
				textFontLabel = new FlatLabel();
				textFontExampleLabel = new FlatLabel();
				textFontEditButton = new FlatButton();

				// The controls are all created above because initStepPage configures them and
				// would otherwise act on null fields.
				initStepPage();
				setLayout(0);
			}

			/**
			 * Initialize the "Exploded View parameters" page ui elements.
			 */
			public virtual void initStepPage()
			{
				selectSettingsLabel.setControlID("selectSettingsLabel");
				selectSettingsLabel.setEnabled(false);
				setControlLocation(selectSettingsLabel, new com.ms.wfc.ui.Point(14, 18));
				setControlSize(selectSettingsLabel, new com.ms.wfc.ui.Point(358, 38));
				selectSettingsLabel.setTabStop(false);
				selectSettingsLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_ExplodedViewPage_Title"));
				selectSettingsLabel.setTextAlign(17);
				selectSettingsLabel.setEnabled(true);

				explodedStateRadioButton.setControlID("explodedStateRadioButton");
				setControlLocation(explodedStateRadioButton, new com.ms.wfc.ui.Point(8, 24));
				setControlSize(explodedStateRadioButton, new com.ms.wfc.ui.Point(166, 24));
				explodedStateRadioButton.setTabIndex(0);
				explodedStateRadioButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_PublishInExploded"));
				// These initial checked states are only defaults; loadControlsData overwrites them
				// from wizard.publishInExplodedState.
				explodedStateRadioButton.setChecked(true);

				unexplodedStateRadioButton.setControlID("unexplodedStateRadioButton");
				setControlLocation(unexplodedStateRadioButton, new com.ms.wfc.ui.Point(8, 56));
				setControlSize(unexplodedStateRadioButton, new com.ms.wfc.ui.Point(182, 24));
				unexplodedStateRadioButton.setTabIndex(1);
				unexplodedStateRadioButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_PublishInUnexploded"));
				unexplodedStateRadioButton.setChecked(false);

				stateGroupBox.setControlID("templateGroupBox");
				setControlLocation(stateGroupBox, new com.ms.wfc.ui.Point(92, 75));
				setControlSize(stateGroupBox, new com.ms.wfc.ui.Point(200, 88));
				stateGroupBox.setTabStop(true);
				stateGroupBox.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_PublishState"));
				// The radio buttons become children of the group box, and only the group box is
				// passed to setNewControls below.
				stateGroupBox.setControls(new com.ms.wfc.ui.Control[]{
					explodedStateRadioButton, unexplodedStateRadioButton
				});

				addStepsOnPDF.setControlID("addStepsOnPDF");
				addStepsOnPDF.setEnabled(true);
				addStepsOnPDF.setChecked(false);
				setControlLocation(addStepsOnPDF, new com.ms.wfc.ui.Point(85, 198));
				setControlSize(addStepsOnPDF, new com.ms.wfc.ui.Point(260, 17));
				addStepsOnPDF.setTabStop(true);
				addStepsOnPDF.setTabIndex(2);
				addStepsOnPDF.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Include_Steps"));
				addStepsOnPDF.setEnabled(true);
				// Checking or unchecking the box enables or disables the three font controls
				// through onAddStepsChecked.
				addStepsOnPDF.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onAddStepsChecked));

				textFontLabel.setControlID("textFontLabel");
				textFontLabel.setEnabled(false);
				setControlLocation(textFontLabel, new com.ms.wfc.ui.Point(85, 222));
				setControlSize(textFontLabel, new com.ms.wfc.ui.Point(195, 16));
				textFontLabel.setTabStop(false);
				textFontLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Font"));
				textFontLabel.setTextAlign(17);
				textFontLabel.setEnabled(true);

				textFontExampleLabel.setControlID("textFontExampleLabel");
				textFontExampleLabel.setEnabled(false);
				setControlLocation(textFontExampleLabel, new com.ms.wfc.ui.Point(85, 246));
				setControlSize(textFontExampleLabel, new com.ms.wfc.ui.Point(208, 24));
				textFontExampleLabel.setTabStop(false);
				textFontExampleLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_SampleText"));
				textFontExampleLabel.setTextAlign(17);
				textFontExampleLabel.setEnabled(true);
				textFontExampleLabel.setBorderStyle(2);

				textFontEditButton.setControlID("textFontEditButton");
				textFontEditButton.setEnabled(false);
				textFontEditButton.setTabIndex(3);
				textFontEditButton.setTabStop(true);
				setControlLocation(textFontEditButton, new com.ms.wfc.ui.Point(300, 246));
				setControlSize(textFontEditButton, new com.ms.wfc.ui.Point(24, 24));
				textFontEditButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_FontEdit"));
				textFontEditButton.setFont(PDFPublishItem.DEFAULT_TEXT_FONT);
				textFontEditButton.setEnabled(true);
				textFontEditButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onTextFontClicked));

				// The radio buttons are missing from this list because they arrive through
				// stateGroupBox.
				this.setNewControls(new com.ms.wfc.ui.Control[]{
					selectSettingsLabel, stateGroupBox, addStepsOnPDF, textFontLabel,
					textFontExampleLabel, textFontEditButton
				});

				// initUIScheme is empty on this page, so this call has no effect here.
				initUIScheme();
			}

			/**
			 * Fixes the UIScheme of the page
			 */
			public override void initUIScheme()
			{}

			/**
			 * Fixes actions in case Text Font edit button is clicked
			 *
			 * @param	source	object who generated the event
			 * @param	e		the event that has been triggered
			 */
			private void onTextFontClicked(object source, com.ms.wfc.core.Event e)
			{
				// A one-element array is passed to showFontDialog. After the call, color[0] is
				// read back as the new steps colour. It starts from the current colour, or black
				// when none is set.
				com.ms.wfc.ui.Color[] color = new com.ms.wfc.ui.Color[] {
					(wizard.stepsTextColor == null ? com.ms.wfc.ui.Color.BLACK: wizard.stepsTextColor)
				};

				com.ms.wfc.ui.Font c = showFontDialog(wizard.stepsTextFont, color);
				// A null result from the dialog resets the steps font to the default, rather than
				// keeping the previous font.
				if (c == null) {
					wizard.stepsTextFont = PDFPublishItem.DEFAULT_TEXT_FONT;
				}
				else {
					wizard.stepsTextFont = c;
				}
				// The colour is written back even when the font came back null, so the colour from
				// the array always replaces the previous steps colour.
				wizard.stepsTextColor = color[0];

				textFontExampleLabel.setFont(wizard.stepsTextFont);
				textFontExampleLabel.setForeColor(wizard.stepsTextColor);
			}

			/**
			 * Fixes action in case Add Steps checkbox is checked/unchecked
			 *
			 * @param	source	object who generated the event
			 * @param	e		the event that has been triggered
			 */
			private void onAddStepsChecked(object source, com.ms.wfc.core.Event e)
			{
				// The font label, sample and edit button are enabled only while steps are
				// included.
				textFontLabel.setEnabled(addStepsOnPDF.getChecked());
				textFontExampleLabel.setEnabled(addStepsOnPDF.getChecked());
				textFontEditButton.setEnabled(addStepsOnPDF.getChecked());
			}

			/**
			 * Loads the controls for the "Exploded View parameters" page with the wizard's current values.
			 */
			public override void loadControlsData()
			{
				// The two radio buttons are set as complements, so exactly one is checked after
				// loading.
				explodedStateRadioButton.setChecked(wizard.publishInExplodedState);
				unexplodedStateRadioButton.setChecked(!wizard.publishInExplodedState);

				// A missing font is replaced by the default before storeControlsData or the font
				// dialog can read it.
				if (wizard.stepsTextFont == null)
					wizard.stepsTextFont = PDFPublishItem.DEFAULT_TEXT_FONT;

				addStepsOnPDF.setChecked(wizard.bAddStepsOnPDF);

				textFontLabel.setEnabled(wizard.bAddStepsOnPDF);
				textFontExampleLabel.setEnabled(wizard.bAddStepsOnPDF);
				textFontEditButton.setEnabled(wizard.bAddStepsOnPDF);

				// The sample label gets the wizard font only when steps are on. Its colour is not
				// applied here.
				if (wizard.bAddStepsOnPDF)
				{
					textFontExampleLabel.setFont(wizard.stepsTextFont);
				}
			}

			/**
			 * Stores the "Exploded View parameters" page values back into the wizard.
			 */
			public override void storeControlsData()
			{
				wizard.publishInExplodedState = explodedStateRadioButton.getChecked();
				wizard.bAddStepsOnPDF = addStepsOnPDF.getChecked();

				// With steps off, the stored font is reset to the default. With steps on, the font
				// is read back from the sample label, which onTextFontClicked or loadControlsData
				// set. The steps colour is not stored here; onTextFontClicked writes it directly.
				wizard.stepsTextFont = !wizard.bAddStepsOnPDF ? PDFPublishItem.DEFAULT_TEXT_FONT : textFontExampleLabel.getFont();
			}

			/**
			 * Tells the PDFPublishingWizard whether to show this page or not dependeing on the context
			 *
			 * @return	true if the PDFPublishingWizard should display this page, false if not
			 */
			public override bool isRequired()
			{
				// The page is required only for the three templates that carry steps. The
				// exploded-only full and half page templates skip it.
				return (wizard.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_HALF_PAGE_TEMPLATE || wizard.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_TEMPLATE || wizard.selectedTemplate == PDFPublishItem.EXPLODED_VIEW_WITH_STEPS_ON_LEFT_AND_TEXT_TEMPLATE);
			}
		}

		private partial class SavePage : StepPage
		{

			private FlatLabel selectSavingOptionsLabel;
			private FlatGroupBox pageLayoutGroupBox;
			private FlatRadioButton potraitRadioButton;
			private FlatRadioButton landscapeRadioButton;
			private FlatRadioButton screenRadioButton;
			private FlatRadioButton customRadioButton;
			private FlatLabel pageWidthLabel;
			private DistanceEdit pageWidthEdit;
			private FlatLabel pageHeightLabel;
			private DistanceEdit pageHeightEdit;
			private FlatCheckBox includeLogoCheckBox;
			private FlatEdit logoImageNameEdit;
			private FlatButton browseForLogoImageButton;
			private string logoImageName;
			private bool logoImageSelected;
			private FlatLabel saveLocationLabel;
			private FlatEdit saveLocationEdit;
			private RenvonixToolTip saveLocationToolTip;
			private FlatButton browseButton;
			private FlatButton previewButton;
			/// <summary>
			/// Unit constants are set in the constructor. For example, 210 × MM_TO_INCH (1/25.4) ≈
			/// 8.27, and 8.5 × INCH_TO_CM = 21.59.
			/// </summary>
			private readonly double MM_TO_INCH;
			private readonly double INCH_TO_CM;
			/// <summary>
			/// Custom page dimensions start at 8.5 by 11.0.
			/// </summary>
			private double customPageWidth;
			private double customPageHeight;
			private readonly string SAVE_DIALOG_TITLE;
			private readonly string PDF_FILE_FILTER;
			private PDFPublishingWizard wizard;

			// Inits the page for saving

			public SavePage(PDFPublishingWizard wizard, StandardPage parentForm) : base(wizard, parentForm)
			{
				this.wizard = wizard;

				selectSavingOptionsLabel = new FlatLabel();
				pageLayoutGroupBox = new FlatGroupBox();
				potraitRadioButton = new FlatRadioButton();
				landscapeRadioButton = new FlatRadioButton();
				screenRadioButton = new FlatRadioButton();
				customRadioButton = new FlatRadioButton();
				pageWidthLabel = new FlatLabel();
				pageWidthEdit = new DistanceEdit();
				pageHeightLabel = new FlatLabel();
				pageHeightEdit = new DistanceEdit();
				includeLogoCheckBox = new FlatCheckBox();
				logoImageNameEdit = new FlatEdit();
				browseForLogoImageButton = new FlatButton();
				logoImageName = null;
				logoImageSelected = false;
				saveLocationLabel = new FlatLabel();
				saveLocationEdit = new FlatEdit();
				saveLocationToolTip = new RenvonixToolTip();
				browseButton = new FlatButton();
				previewButton = new FlatButton();
				MM_TO_INCH = 1.0 / 25.40;
				INCH_TO_CM = 2.54;
				customPageWidth = 8.5;
				customPageHeight = 11.0;
				// The dialog title and file filter are localized once, when the page is
				// constructed.
				SAVE_DIALOG_TITLE = LString.getLocalizedString("DLG_PDFPublishingWizard_SaveDialogTitle");
				PDF_FILE_FILTER = LString.getLocalizedString("DLG_PDFPublishingWizard_PDFFileFilter");

				initStepPage();
				setLayout(0);
			}

			/**
			 * Used to initialize the UI elements of the save page
			 */
			public override void initUIScheme()
			{
				/* Give captionLabels to FlatEdits for proper sizing of them*/

				saveLocationEdit.setCaptionLabel(saveLocationLabel);
				pageWidthEdit.setCaptionLabel(pageWidthLabel);
				pageHeightEdit.setCaptionLabel(pageHeightLabel);

				initEdits();
			}

			// Setup actions for the edits on this page.

			private void initEdits()
			{
				// Both distance edits take the engineering context from the wizard's owner
				// browser.
				pageWidthEdit.setContext(wizard.ownerBrowser.getEngineeringContext());
				pageHeightEdit.setContext(wizard.ownerBrowser.getEngineeringContext());

				// Customize the display and input settings for our DistanceEdit boxes
				MeasurementFormat displayFormat = wizard.ownerBrowser.getEngineeringContext().getUnitOptionsMediator().getDistanceFormat().copy();
				displayFormat.setShowLeadingZero(true);
				displayFormat.setTrailingZerosStatus(1);
				displayFormat.setPrimaryUnitString("\"");
				displayFormat.setTrailingPrecision(2);
				displayFormat.setLeadingPrecision(1);
				displayFormat.setConversionFactor(1.0);
				displayFormat.setDisplayUnitConversionFactor(1.0);

				pageWidthEdit.setFormat(displayFormat);
				pageHeightEdit.setFormat(displayFormat);
			}

			/// <summary>
			/// Returns the folder part of fileName when that folder exists, and otherwise
			/// wizard.getInitialSaveLocation(). For example, "C:\Docs\out.pdf" gives "C:\Docs" if
			/// that directory exists. "out.pdf" has no backslash and falls back, and "\out.pdf"
			/// splits at index 0 into an empty string and also falls back. Only backslashes are
			/// treated as separators.
			/// </summary>
			private string getDirectoryFromFileName(string fileName)
			{
				string directory;
				int index;
				if (fileName == null || fileName.Length <= 0)
				{
					directory = wizard.getInitialSaveLocation();
				}
				else
				{
					index = -1;
					index = fileName.LastIndexOf('\\');
					if (index == -1 || index >= fileName.Length)
					{
						directory = wizard.getInitialSaveLocation();
					}
					else
					{
						string tempName = fileName.Substring(0, index);
						if (tempName == null || tempName.Length <= 0)
						{
							directory = wizard.getInitialSaveLocation();
						}
						else
						{
							if (com.ms.wfc.io.File.isDirectory(tempName))
							{
								directory = tempName;
							}
							else
							{
								directory = wizard.getInitialSaveLocation();
							}
						}
					}
				}
				return directory;
			}

			/**
			 * Method to handle actions related to the include logo checkbox
			 */
			private void onIncludeLogoChecked(object source, com.ms.wfc.core.Event e)
			{
				// The browse button and the name edit follow the checkbox. Unchecking clears
				// wizard.logoImagePath but leaves the text shown in logoImageNameEdit.
				browseForLogoImageButton.setEnabled(includeLogoCheckBox.getChecked());
				logoImageNameEdit.setEnabled(includeLogoCheckBox.getChecked());
				if (!includeLogoCheckBox.getChecked())
					wizard.logoImagePath = null;
			}

			/**
			 * Method to handle actions related to the browse for logo image button
			 */
			private void onBrowseForLogoImageClicked(object source, com.ms.wfc.core.Event e)
			{
				string lastPath = wizard.getLastImageFilePath(true);
				// The dialog starts from the current logo path, then from the last image path, and
				// only then from the My Documents folder.
				string tempImageName = wizard.logoImagePath != null ? wizard.logoImagePath: lastPath != null ? lastPath: ApplicationContext.getMyDocumentsDirectoryPath();

				string[] imageLocation;
				imageLocation = showFileOpenDialog(".jpg", "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png|", 1, tempImageName, LString.getLocalizedString("DLG_PDFPublishingWizard_Select_Image_For_Logo"), false);

				// A null result or any count other than one leaves the current logo unchanged.
				if (imageLocation != null && imageLocation.Length == 1)
				{
					wizard.logoImagePath = imageLocation[0];
					string[] fPath = new string[1];
					string[] fName = new string[1];
					string[] fExtn = new string[1];

					// The one-element arrays act as out parameters filled by the helper. Only the
					// name and extension are rejoined with a dot, so a name "logo" and extension
					// "png" give "logo.png". The edit shows that short name, while the wizard
					// keeps the full path.
					wizard.getFolderPathFileNameAndExtensionFromCompletePath(wizard.logoImagePath, fPath, fName, fExtn);

					logoImageName = new java.lang.StringBuffer().append(fName[0]).append(".").append(fExtn[0]).ToString();

					logoImageNameEdit.setText(logoImageName);
				} // if ; imageLocation != null
			}
		}
	}
}
