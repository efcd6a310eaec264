/*
 * Two wizard steps for publishing a PDF. The saved-views step lists the design context's saved
 * orientations, replacing built-in names with localized labels. It keeps the user's ticks as list
 * indices between visits and, on store, writes the ticked names into
 * wizard.savedViewNamesToBePublished. The save step edits page layout, page size, the logo choice
 * and the save location on pdfPublisher, and its control handlers keep those publisher fields in
 * step with the screen. Each page's initStepPage must build and register its controls before data
 * is loaded into them.
 */
using System;

using com.ms.wfc.ui;

using com.renvonix.engineering.ui;//for MeasurementEdit
using com.renvonix.executive.locale;//for LString




using com.renvonix.design.app;//for DesignEditor
using com.renvonix.utils;//for NameValuePair

using java.util;//for Enumeration
using System.Collections;//for ArrayList
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
namespace com.renvonix.ui{
	public partial class PDFPublishingWizard : StandardPage
	{
		/// <summary>
		/// Step listing saved views as check boxes; ticks survive revisiting the page because
		/// storeControlsData keeps them as indices in checkedViews.
		/// </summary>
		private class SavedViewsSelectionPage : StepPage
		{

			private PDFPublishingWizard wizard;
			private FlatLabel selectViewsLabel;
			private FlatLabel viewListLabel;
			private FlatCheckedListBox viewList;
			/// <summary>
			/// Item indices ticked at the last storeControlsData, null before the first store.
			/// loadControlsData reapplies them by position, so they only match if the list order is
			/// unchanged between visits.
			/// </summary>
			public int[] checkedViews;

			/// <summary>
			/// Built-in orientation names such as "FRONT" mapped to their localized labels; filled
			/// by createViewNamesHashMap and read by getSavedViews.
			/// </summary>
			private readonly HashMap defaultMapping;

			/// <summary>
			/// Fields are created before initStepPage because that method configures them,
			/// registers them with the page and builds defaultMapping.
			/// </summary>
			public SavedViewsSelectionPage(PDFPublishingWizard wizard, StandardPage parentForm):base(wizard, parentForm)
			{
				this.wizard = wizard;
				selectViewsLabel = new SelectViewsLabel(this);
				viewListLabel = new FlatLabel();
				viewList = new FlatCheckedListBox();
				checkedViews = null;
				defaultMapping = new HashMap();
				initStepPage();
				setLayout(0);
			}

			public override void initUIScheme()
			{
			}

			public override bool isRequired()
			{
				// The page applies only in model context. The drawing template skips it,
				// and so does a run whose executedFrom equals 2.
				return ((wizard.currentContextType == DESIGN) && wizard.selectedTemplate != com.renvonix.engineering.PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE  && wizard.executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML );
			}

			/// <summary>
			/// Rebuilds the list from scratch with every item unticked, then reticks the stored
			/// indices. Example: views A, B, C with checkedViews {0, 2} end with A and C ticked.
			/// </summary>
			public override void loadControlsData()
			{
				// Clearing first stops repeated visits from appending the same views again.
				viewList.removeAll();
				Sequence savedViews = getSavedViews();
				if(savedViews != null && savedViews.size() > 0)
				{
					Enumeration en = savedViews.elements();
				    while(en.hasMoreElements())
					{
						String name = (String)(en.nextElement());
						viewList.addItem(name, false);
					}
				}
				if(checkedViews != null && checkedViews.Length > 0)
				{
					for(int i = 0; i < checkedViews.Length; i++)
						viewList.setItemChecked(checkedViews[i], true);
				}

			
			}

			/// <summary>
			/// Always replaces the wizard's name list with a new Array, so unticking everything
			/// leaves an empty list rather than names from an earlier visit.
			/// </summary>
			public override void storeControlsData()
			{
				checkedViews = viewList.getCheckedIndices();
				wizard.savedViewNamesToBePublished = new Array();
				if(checkedViews != null && checkedViews.Length > 0)
				{
					for(int i = 0; i < checkedViews.Length; i++)
					{
						// The item text is the displayed name, so a built-in view is passed on
						// under its localized label, not its raw name such as "FRONT".
						String viewName = (String)(viewList.getItem(checkedViews[i]));
						wizard.savedViewNamesToBePublished.pushBack(viewName);
					}
				
				}
			}

			/// <summary>
			/// Lays out and localizes the three controls, registers them with setNewControls, then
			/// builds the name map. Because the constructor calls it, the map is filled before
			/// getSavedViews can read it.
			/// </summary>
			public virtual void initStepPage()
			{
				this.selectViewsLabel.setControlID("selectViewsLabel");
				this.setControlLocation(this.selectViewsLabel, new Point(48, 9));
				this.setControlSize(this.selectViewsLabel, new Point(297, PDFPublishingWizard.SE_ERR_SHARE));
				this.selectViewsLabel.setTabStop(false);
				this.selectViewsLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Saved_Views")));
				this.selectViewsLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
				this.selectViewsLabel.setEnabled(true);

				this.viewListLabel.setControlID("viewListLabel");
				this.setControlLocation(this.viewListLabel, new Point(155, 47));
				this.setControlSize(this.viewListLabel, new Point(83, 13));
				this.viewListLabel.setTabStop(false);
				this.viewListLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Views_Found")));
				this.viewListLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
				this.viewListLabel.setEnabled(true);
				
				this.viewList.setControlID("viewList");
				this.viewList.setEnabled(true);
				// A single click toggles the box instead of first selecting the row.
				this.viewList.setCheckOnClick(true);
				this.setControlLocation(this.viewList, new Point(130, PDFPublishingWizard.PDF_UNITS_CONVERSION_FACTOR));
				this.setControlSize(this.viewList, new Point(136, 240));
				this.viewList.setMultiColumn(false);
				this.viewList.setScrollAlwaysVisible(false);
				this.viewList.setThreeDCheckBoxes(true);
				//
				// PDFPublishingWizard
				//
				this.setNewControls(new Control[] {
													(Control)this.selectViewsLabel,
													(Control)this.viewListLabel,
													(Control)this.viewList});

				createViewNamesHashMap();
			}

			/// <summary>
			/// Clearing first means a repeat call starts from an empty map instead of adding to
			/// entries from an earlier call.
			/// </summary>
			private void createViewNamesHashMap()
			{
				defaultMapping.clear();
				defaultMapping.add("FRONT", LString.getLocalizedString("DLG_FRONT_VIEW"));
				defaultMapping.add("BACK", LString.getLocalizedString("DLG_BACK_VIEW"));
				defaultMapping.add("LEFT", LString.getLocalizedString("DLG_LEFT_VIEW"));
				defaultMapping.add("RIGHT", LString.getLocalizedString("DLG_RIGHT_VIEW"));
				defaultMapping.add("TOP", LString.getLocalizedString("DLG_TOP_VIEW"));
				defaultMapping.add("BOTTOM", LString.getLocalizedString("DLG_BOTTOM_VIEW"));
				defaultMapping.add("ISOMETRIC", LString.getLocalizedString("DLG_ISOMETRIC_VIEW"));
				defaultMapping.add("DIMETRIC", LString.getLocalizedString("DLG_DIMETRIC_VIEW"));
			}
			/// <summary>
			/// Returns null outside DESIGN context or when no orientations exist. Otherwise it
			/// returns one name per orientation, in the mediator's order. Example: orientations
			/// "TOP" and "MyView" give the localized top label followed by "MyView".
			/// </summary>
			private Sequence getSavedViews()
			{
				if(wizard.currentContextType == DESIGN)
				{
					// The cast relies on ownerBrowser being a DesignEditor whenever the context
					// type is DESIGN.
					Sequence sequence = ((DesignEditor)(wizard.ownerBrowser)).getContext().getCustomOrientationMediator().getAllOrientations();
					if(sequence != null && sequence.size() > 0)
					{
						Sequence viewNameSequence = new Array();
						Enumeration en = sequence.elements();
						while(en.hasMoreElements())
						{
							String name = ((NameValuePair)(en.nextElement())).getName();
							String viewName = null;
							viewName = (String)(defaultMapping.get(name));
							// Names missing from defaultMapping are shown exactly as stored.
							if(viewName == null)
								viewName = name;
							viewNameSequence.pushBack(viewName);
						}
						return viewNameSequence;
					}
				}
				else
					return null;
				return null;
			}

			/// <summary>
			/// Label that changes only its window creation parameters; all other behaviour comes
			/// from FlatLabel.
			/// </summary>
			public class SelectViewsLabel : FlatLabel
			{
				private SavedViewsSelectionPage page;

				public SelectViewsLabel(SavedViewsSelectionPage page)
				{
					this.page = page;
				}

				/// <summary>
				/// ORs the style bit 8192 into the parameters FlatLabel supplies, leaving every
				/// other parameter as the base returns it.
				/// </summary>
				public override CreateParams getCreateParams()
				{
					CreateParams createParams = base.getCreateParams();
					createParams.style = createParams.style | 8192;
					return createParams;
				}
			}
		}

		private partial class SavePage : StepPage
		{
			/// <summary>
			/// Stores the current control values first so the preview uses the page size and logo
			/// choice now on screen. The button is disabled while previewPDF runs so it cannot be
			/// clicked again during the preview.
			/// </summary>
			private void onPreviewClicked(Object source, com.ms.wfc.core.Event e)
			{
				previewButton.setEnabled(false);
				storeControlsData();
				pdfPublisher.previewPDF();
				previewButton.setEnabled(true);
			}

			/// <summary>
			/// Each text edit copies the location straight to the publisher, so it is up to date
			/// even if the page is left without losing focus.
			/// </summary>
			private void onSaveEditTextChanged(Object source, com.ms.wfc.core.Event e)
			{
				updateSaveLocation();
			}

			/// <summary>
			/// Copies the location again when the edit loses focus.
			/// </summary>
			private void onSaveEditLostFocus(Object source, com.ms.wfc.core.Event e)
			{
				updateSaveLocation();
			}

			/// <summary>
			/// Refreshed on every mouse entry so the tooltip shows the whole current path, which
			/// may be wider than the edit box.
			/// </summary>
			private void onSaveLocationMouseEnter(Object source, com.ms.wfc.core.Event e)
			{
				saveLocationToolTip.setToolTip(saveLocationEdit, saveLocationEdit.getText());
			}

			/// <summary>
			/// Runs on CheckedChanged for all four radios, including the one being unchecked. The
			/// nested test takes the first checked button in the order portrait, landscape, screen,
			/// custom, and falls back to portrait when none is checked.
			/// </summary>
			private void onPaperLayoutChanged(Object source, com.ms.wfc.core.Event e)
			{
				pdfPublisher.selectedLayout = potraitRadioButton.getChecked() ? POTRAIT : landscapeRadioButton.getChecked() ?  LANDSCAPE : screenRadioButton.getChecked() ? SCREEN : customRadioButton.getChecked() ? CUSTOM : POTRAIT;
				// Custom brings back the size remembered by storeControlsData and leaves both size
				// edits editable.
				if(pdfPublisher.selectedLayout == CUSTOM)
				{
					pageWidthEdit.setEnabled(true);
					pageHeightEdit.setEnabled(true);
					pdfPublisher.pageWidth = this.customPageWidth;
					pdfPublisher.pageHeight = this.customPageHeight;
					pageWidthEdit.setValue(pdfPublisher.pageWidth);
					pageHeightEdit.setValue(pdfPublisher.pageHeight);
				}
				else
				{
					// One-element arrays act as out parameters for the preset size lookup.
					double[] pageWidth = new double[1];
					double[] pageHeight = new double[1];
					getPageWidthAndHeightFromSelectedPageType(pdfPublisher.selectedLayout, pageWidth, pageHeight);
					pdfPublisher.pageWidth = pageWidth[0];
					pdfPublisher.pageHeight = pageHeight[0];
					// Enabling before setValue and disabling afterwards leaves the preset size
					// showing in fields the user cannot edit.
					pageWidthEdit.setEnabled(true);
					pageHeightEdit.setEnabled(true);
					pageWidthEdit.setValue(pdfPublisher.pageWidth);
					pageHeightEdit.setValue(pdfPublisher.pageHeight);
					pageWidthEdit.setEnabled(false);
					pageHeightEdit.setEnabled(false);

				}
			}
			/// <summary>
			/// Writes the preset size into slot 0 of each array. CUSTOM and any unknown type fall
			/// to the default branch and get the portrait size.
			/// </summary>
			private void getPageWidthAndHeightFromSelectedPageType( int pageType, double[]  pWidth, double[]  pHeight)
			{
				switch(pageType)
				{
					case POTRAIT:
						pWidth[0] = POTRAIT_WIDTH;
						pHeight[0] = POTRAIT_HEIGHT;
						break;
					case LANDSCAPE:
						pWidth[0] = LANDSCAPE_WIDTH;
						pHeight[0] = LANDSCAPE_HEIGHT;
						break;
					case SCREEN:
						pWidth[0] = SCREEN_WIDTH;
						pHeight[0] = SCREEN_HEIGHT;
						break;
					default:
						pWidth[0] = POTRAIT_WIDTH;
						pHeight[0] = POTRAIT_HEIGHT;
						break;		

				}

			}

			/// <summary>
			/// Asks where the PDF goes (a save dialog with the page's title and PDF filter, starting at the current location);
			/// the chosen path goes into the location edit, whose change handler stores it.
			/// </summary>
			private void onBrowseClicked(Object source, com.ms.wfc.core.Event e)
			{
				System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
				dialog.Title = SAVE_DIALOG_TITLE;
				dialog.Filter = PDFPublishingWizard.ensureCorrectFilter(PDF_FILE_FILTER);
				dialog.DefaultExt = ".pdf";
				dialog.FileName = saveLocationEdit.getText();
				// A cancelled dialog leaves the edit, and so the stored location, unchanged.
				if (dialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
				{
					saveLocationEdit.setText(dialog.FileName);
				}
			}

			/// <summary>
			/// Runs from both location-edit handlers.
			/// </summary>
			private void updateSaveLocation()
			{
				//when saving from PSharer, the location is fixed
				if(pdfPublisher.executedFrom != PublishPDFCommandFactory.PUBLISH_FROM_PSHARER)
				{
					// In a PSharer run the edit shows only one piece split from the full path, so
					// copying it back here would replace the full path with that piece.
					pdfPublisher.pdfSaveLocation = saveLocationEdit.getText();
				}
			}

			/// <summary>
			/// Supplies a default location when none is set and shows the location in the edit. It
			/// then sets the radios from selectedLayout and restores the logo state. For PSharer
			/// runs it also locks the location controls.
			/// </summary>
			public override void loadControlsData()
			{
				if(pdfPublisher.pdfSaveLocation == null)
				{
					//fix for defect 6248 - empty string appears in Location field of PDF Wizard
					pdfPublisher.pdfSaveLocation = getDefaultFileName();
				}
				if(pdfPublisher.executedFrom == PublishPDFCommandFactory.PUBLISH_FROM_PSHARER)
				{
					String[] tmpDir = new String[1];
					String[] path = new String[1];
					String[] ext = new String[1];
					// The complete path is split into three one-element out arrays; only tmpDir,
					// passed in the middle slot, is shown in the edit.
					pdfPublisher.getFolderPathFileNameAndExtensionFromCompletePath(pdfPublisher.pdfSaveLocation, path, tmpDir, ext);
					saveLocationEdit.setText(tmpDir[0]);
				}
				else
				{
					saveLocationEdit.setText(pdfPublisher.pdfSaveLocation);
				}
				// One radio ends up checked when selectedLayout is one of the four layouts; for
				// any other value none is.
				potraitRadioButton.setChecked(pdfPublisher.selectedLayout == POTRAIT ? true : false);
				landscapeRadioButton.setChecked(pdfPublisher.selectedLayout == LANDSCAPE ? true : false);
				screenRadioButton.setChecked(pdfPublisher.selectedLayout == SCREEN ? true : false);
				customRadioButton.setChecked(pdfPublisher.selectedLayout == CUSTOM ? true : false);
				// The logo option is disabled for the drawing-only full-page template and enabled
				// for every other template.
				includeLogoCheckBox.setEnabled(pdfPublisher.selectedTemplate == com.renvonix.engineering.PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE ? false : true);
				includeLogoCheckBox.setChecked(logoImageSelected);
				// The edit is only written for a non-empty name, so an empty name leaves whatever
				// text the edit already holds.
				if(logoImageName != null && logoImageName.Length > 0)
				{
					logoImageNameEdit.setText(logoImageName);
				}
				if(pdfPublisher.executedFrom == PublishPDFCommandFactory.PUBLISH_FROM_PSHARER)
				{
					// The browse button is hidden and the path made read-only because a PSharer
					// run has a fixed location.
					this.browseButton.setVisible(false);
					this.saveLocationEdit.setReadOnly(true);
					// Preview moves from x 190 to 147 to fill the row left empty by the hidden
					// browse button.
					this.setControlLocation(this.previewButton, new Point(147, 280));
				}
			}

			/// <summary>
			/// Reads both sizes from the edits for every layout, but only a custom size is
			/// remembered. Example: store a custom 10 x 12 page, switch to landscape, then back to
			/// custom, and onPaperLayoutChanged restores 10 x 12.
			/// </summary>
			public override void storeControlsData()
			{
				pdfPublisher.pageWidth = pageWidthEdit.getDoubleValue();
				pdfPublisher.pageHeight = pageHeightEdit.getDoubleValue();
				if(pdfPublisher.selectedLayout == CUSTOM)
				{
					customPageWidth = pdfPublisher.pageWidth;
					customPageHeight = pdfPublisher.pageHeight;
				}
				logoImageSelected = includeLogoCheckBox.getChecked();
				// Unticking the logo clears logoImagePath on the publisher; logoImageName is kept,
				// so the name reappears on the next load.
				if(!logoImageSelected)
				{
					pdfPublisher.logoImagePath = null;
				}
			}

			/// <summary>
			/// Only HTML publishing skips this page.
			/// </summary>
			public override bool isRequired()
			{
				return (pdfPublisher.executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML);
			}
			/// <summary>
			/// Builds and registers every control on the save step. The four layout radios share
			/// onPaperLayoutChanged, the logo box and the two buttons get their own click handlers,
			/// and the location edit gets three handlers.
			/// </summary>
			public virtual void initStepPage()
			{
				//
				// selectSavingOptionsLabel
				//
				this.selectSavingOptionsLabel.setControlID("selectSavingOptionsLabel");
				this.setControlLocation(this.selectSavingOptionsLabel, new Point(37, 8));
				this.setControlSize(this.selectSavingOptionsLabel, new Point(159, 18));

				this.selectSavingOptionsLabel.setTabStop(false);
				this.selectSavingOptionsLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Select_Save_Options")));
				this.selectSavingOptionsLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
				this.selectSavingOptionsLabel.setEnabled(true);
				//
				// potraitRadioButton
				//
				this.potraitRadioButton.setControlID("potraitRadioButton");
				this.setControlLocation(this.potraitRadioButton, new Point(16, 18));
				this.setControlSize(this.potraitRadioButton, new Point(62, 18));
				this.potraitRadioButton.setTabStop(true);
				this.potraitRadioButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Portrait_Layout")));
				this.potraitRadioButton.setEnabled(true);
				this.potraitRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPaperLayoutChanged"));
				//
				// landscapeRadioButton
				//
				this.landscapeRadioButton.setControlID("landscapeRadioButton");
				this.setControlLocation(this.landscapeRadioButton, new Point(16, 41));
				this.setControlSize(this.landscapeRadioButton, new Point(87, 18));
				this.landscapeRadioButton.setTabStop(true);
				this.landscapeRadioButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Landscape_Layout")));
				this.landscapeRadioButton.setEnabled(true);
				this.landscapeRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPaperLayoutChanged"));
				//
				// screenRadioButton
				//
				this.screenRadioButton.setControlID("screenRadioButton");
				this.setControlLocation(this.screenRadioButton, new Point(16, 64));
				this.setControlSize(this.screenRadioButton, new Point(65, 18));
				this.screenRadioButton.setTabStop(true);
				this.screenRadioButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Screen_Layout")));
				this.screenRadioButton.setEnabled(true);
				this.screenRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPaperLayoutChanged"));
				//
				// customRadioButton
				//
				this.customRadioButton.setControlID("customRadioButton");
				this.setControlLocation(this.customRadioButton, new Point(16, 87));
				this.setControlSize(this.customRadioButton, new Point(66, 18));
				this.customRadioButton.setTabStop(true);
				this.customRadioButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Custom_Layout")));
				this.customRadioButton.setEnabled(true);
				this.customRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onPaperLayoutChanged"));
				//
				// pageWidthLabel
				//
				this.pageWidthLabel.setControlID("pageWidthLabel");
				this.setControlLocation(this.pageWidthLabel, new Point(125, 40));
				this.setControlSize(this.pageWidthLabel, new Point(40, 13));
				this.pageWidthLabel.setTabStop(true);
				this.pageWidthLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_PageWidth")));
				this.pageWidthLabel.setEnabled(true);
				//
				// pageWidthEdit
				//
				this.pageWidthEdit.setControlID("pageWidthEdit");
				this.setControlLocation(this.pageWidthEdit, new Point(175, 37));
				this.setControlSize(this.pageWidthEdit, new Point(81, PDFPublishingWizard.SPACE_BETWEEN_BLOCKS));
				this.pageWidthEdit.setTabStop(true);
				this.pageWidthEdit.setTabIndex(4);
				this.pageWidthEdit.setEnabled(true);
				// The spinner steps by INCH_UNITS_INCREMENT and formatted values are shown with
				// their units.
				this.pageWidthEdit.setSpinnerIncrement(INCH_UNITS_INCREMENT);
				this.pageWidthEdit.setShowUnits(true);
				this.pageWidthEdit.setShowFormatted (true);
				// Negative values, zero and equations are all refused, so any size read by
				// storeControlsData is a plain positive number.
				this.pageWidthEdit.setAllowNegativeValues(false);
				this.pageWidthEdit.setAllowZeroValues(false);//CATIA FIX
				this.pageWidthEdit.setAcceptEquations(false);
				//
				// pageHeightLabel
				//
				this.pageHeightLabel.setControlID("pageHeightLabel");
				this.setControlLocation(this.pageHeightLabel, new Point(125, 66));
				this.setControlSize(this.pageHeightLabel, new Point(44, 13));
				this.pageHeightLabel.setTabStop(true);
				this.pageHeightLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_PageHeight")));
				this.pageHeightLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
				this.pageHeightLabel.setEnabled(true);
				//
				// pageHeightEdit
				//
				this.pageHeightEdit.setControlID("pageHeightEdit");
				this.setControlLocation(this.pageHeightEdit, new Point(175, 63));
				this.setControlSize(this.pageHeightEdit, new Point(81, PDFPublishingWizard.SPACE_BETWEEN_BLOCKS));
				this.pageHeightEdit.setTabStop(true);
				this.pageHeightEdit.setTabIndex(5);
				this.pageHeightEdit.setEnabled(true);
				this.pageHeightEdit.setSpinnerIncrement(INCH_UNITS_INCREMENT);
				this.pageHeightEdit.setShowUnits(true);
				this.pageHeightEdit.setShowFormatted (true);
				this.pageHeightEdit.setAllowNegativeValues(false);
				this.pageHeightEdit.setAllowZeroValues(false);//CATIA FIX
				this.pageHeightEdit.setAcceptEquations(false);
				//
				// pageLayoutGroupBox
				//
				this.pageLayoutGroupBox.setControlID("pageLayoutGroupBox");
				this.setControlLocation(this.pageLayoutGroupBox, new Point(40, 29));
				this.setControlSize(this.pageLayoutGroupBox, new Point(271, 110));
				this.pageLayoutGroupBox.setTabStop(true);
				this.pageLayoutGroupBox.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Choose_Page_Layout")));
				this.pageLayoutGroupBox.setControls(new Control[] {
																	(Control)this.potraitRadioButton,
																	(Control)this.landscapeRadioButton,
																	(Control)this.screenRadioButton,
																	(Control)this.customRadioButton,
																	(Control)this.pageWidthLabel,
																	(Control)this.pageWidthEdit,
																	(Control)this.pageHeightLabel,
																	(Control)this.pageHeightEdit});
				//
				// includeLogoCheckBox
				//
				this.includeLogoCheckBox.setControlID("includeLogoCheckBox");
				this.includeLogoCheckBox.setEnabled(true);
				this.includeLogoCheckBox.setTabStop(true);
				this.includeLogoCheckBox.setTabIndex(6);
				this.setControlLocation(this.includeLogoCheckBox, new Point(40, 150));
				this.setControlSize(this.includeLogoCheckBox, new Point(319, 17));
				this.includeLogoCheckBox.setVisible(true);
				this.includeLogoCheckBox.setChecked(false);
				this.includeLogoCheckBox.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Put_Logo")));
				this.includeLogoCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onIncludeLogoChecked"));
				//logoImageNameEdit
				//
				this.logoImageNameEdit.setControlID("logoImageNameEdit");
				// Starts disabled and read-only: the logo name is set only by code, never typed
				// in.
				this.logoImageNameEdit.setEnabled(false);
				this.logoImageNameEdit.setTabStop(true);
				this.logoImageNameEdit.setTabIndex(7);
				this.logoImageNameEdit.setMultiline(false);
				this.logoImageNameEdit.setAutoSize(false);
				this.logoImageNameEdit.setReadOnly(true);
				this.setControlLocation(this.logoImageNameEdit, new Point(166, 180));
				this.setControlSize(this.logoImageNameEdit, new Point(115, 25));
				this.logoImageNameEdit.setVisible(true);
				this.logoImageNameEdit.setText("");
				//
				// browseForLogoImageButton
				//
				this.browseForLogoImageButton.setControlID("browseForLogoImageButton");
				// Starts disabled, like the name edit, while the logo box is unticked.
				this.browseForLogoImageButton.setEnabled(false);
				this.browseForLogoImageButton.setTabStop(true);
				this.browseForLogoImageButton.setTabIndex(8);
				this.setControlLocation(this.browseForLogoImageButton, new Point(287, 180));
				this.setControlSize(this.browseForLogoImageButton, new Point(80, 25));
				this.browseForLogoImageButton.setVisible(true);
				this.browseForLogoImageButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_GeneralOptions_Browse2")));
				this.browseForLogoImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBrowseForLogoImageClicked"));
				//
				// saveLocationLabel
				//
				this.saveLocationLabel.setControlID("saveLocationLabel");
				this.setControlLocation(this.saveLocationLabel, new Point(37, 230));
				this.setControlSize(this.saveLocationLabel, new Point(133, 13));
				this.saveLocationLabel.setTabStop(false);
				this.saveLocationLabel.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_SaveLocation")));
				this.saveLocationLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
				this.saveLocationLabel.setEnabled(true);
				//
				// saveLocationEdit
				//
				this.saveLocationEdit.setControlID("saveLocationEdit");
				this.saveLocationEdit.setTabStop(true);
				this.saveLocationEdit.setTabIndex(9);
				this.setControlLocation(this.saveLocationEdit, new Point(40, 250));
				this.setControlSize(this.saveLocationEdit, new Point(330, 24));
				this.saveLocationEdit.setEnabled(true);
				// Text change and focus loss both store the path through updateSaveLocation, and
				// mouse entry refreshes the tooltip.
				this.saveLocationEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSaveEditTextChanged"));
				this.saveLocationEdit.addOnLostFocus(new com.ms.wfc.core.EventHandler(this, "onSaveEditLostFocus"));
				this.saveLocationEdit.addOnMouseEnter(new com.ms.wfc.core.EventHandler(this, "onSaveLocationMouseEnter"));
				// The tooltip is active and set to show always; its text is set by
				// onSaveLocationMouseEnter.
				this.saveLocationToolTip.setActivate(true);
				this.saveLocationToolTip.setShowAlways(true);
				//
				// browseButton
				//
				this.browseButton.setControlID("browseButton");
				this.browseButton.setTabIndex(PDFPublishingWizard.WIZARD_LEFT_MARGIN);
				this.browseButton.setTabStop(true);
				this.setControlLocation(this.browseButton, new Point(104, 280));
				this.setControlSize(this.browseButton, new Point(80, 24));
				this.browseButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Browse")));
				this.browseButton.setEnabled(true);
				this.browseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBrowseClicked"));
				//
				// previewButton
				//
				this.previewButton.setControlID("previewButton");
				this.previewButton.setTabIndex(11);
				this.previewButton.setTabStop(true);
				this.setControlLocation(this.previewButton, new Point(190, 280));
				this.setControlSize(this.previewButton, new Point(80, 24));
				this.previewButton.setText((LString.getLocalizedString("DLG_PDFPublishingWizard_Preview")));
				this.previewButton.setEnabled(true);
				this.previewButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPreviewClicked"));
				//
				// PDFPublishingWizard
				//
				this.setNewControls(new Control[] {
													(Control)this.pageLayoutGroupBox,
													(Control)this.includeLogoCheckBox,
													(Control)this.logoImageNameEdit,
													(Control)this.browseForLogoImageButton,
													(Control)this.saveLocationLabel,
													(Control)this.saveLocationEdit,
													(Control)this.browseButton,
													(Control)this.previewButton});
				// Runs after every control is registered.
				initUIScheme();
 
			}
		}
	}
}
