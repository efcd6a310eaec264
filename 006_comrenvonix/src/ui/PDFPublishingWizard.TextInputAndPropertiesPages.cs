/*
 * Builds and drives the text input step of the PDF publishing wizard and declares the design and
 * physical properties step. The text step lays out a heading label, a template preview image, an
 * image picker that starts hidden, and tab pages that each pair a font button with a multiline
 * edit box. Its handlers write the chosen image path back to pdfPublisher, apply the chosen font
 * and color to the matching edit box, and record the selected tab. The isDestroyingControls flag
 * is cleared in initStepPage and set in destroyControls, so tab events raised during teardown are
 * ignored. The properties step fills its property maps when it is built and fills its lists each
 * time loadControlsData runs.
 */
using System;
using System.IO;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.server;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.ui
{
	public partial class PDFPublishingWizard : StandardPage
	{
		#region InnerClass:  TextInputPage
		private partial class TextInputPage : StepPage
		{

	
			/// <summary>
			/// Sets the properties of components used in this control.
			/// </summary>
			public /*protected*/ virtual void  initStepPage()
			{
				// Cleared first so that onTabChanged works again once the page is rebuilt after an
				// earlier destroyControls.
				isDestroyingControls = false;
				initInputTextLabel();
				initTemplateImage();
				initSelectImageLabel();
				initSelectImageEdit();
				initBrowseButton();
				initFontButtonTitle();
				initPublishEditBoxTitle();
				// Each tab page is set up after its font button and edit box, because
				// setNewControls receives those control objects, and the tab control is set up
				// after its pages for the same reason.
				initTitleTabPage();
				initFooterButtonFooter();
				initPublishEditBoxFooter();
				initFooterTabPage();
				initFontButtonText1();
				initPublishEditBoxText1();
				initBodyText1TabPage();
				initFontButtonText2();
				initPublishEditBoxText2();
				initBodyText2TabPage();
				initTabControl();
				// Only these top level controls go to the page itself; the font buttons and edit
				// boxes belong to their tab pages.
				setNewControls(new Control[] {						this.inputTextLabel,  this.templateImage,  this.selectImageLabel,  this.selectImageEdit,  this.browseButton,  this.tabControl });
			}
	
			private /*protected*/  void  initInputTextLabel()
			{
				inputTextLabel.setAutoSize(false);
				inputTextLabel.setControlID("inputTextLabel");
				inputTextLabel.setEnabled(true);
				inputTextLabel.setTabStop(false);
				setControlLocation(inputTextLabel, new Point(9, 5));
				// The label is fixed at 363 by 29 with auto size off, so long localized headings
				// wrap or clip inside this box instead of resizing it.
				setControlSize(inputTextLabel, new Point(363, 29));
				inputTextLabel.setVisible(true);
				inputTextLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text_Input"));
			}
	
			private /*protected*/  void  initTemplateImage()
			{
				templateImage.setControlID("templateImage");
				templateImage.setEnabled(true);
				templateImage.setTabStop(false);
				// The preview is centered in the 136 by 120 box without scaling, and with no
				// border it blends into the control colored background.
				templateImage.setSizeMode(PictureBoxSizeMode.CENTERIMAGE);
				setControlLocation(templateImage, new Point(107, 25));
				setControlSize(templateImage, new Point(136, 120));
				templateImage.setVisible(true);
				templateImage.setBorderStyle(BorderStyle.NONE);
				templateImage.setBackColor(Color.CONTROL);
			}
	
			private /*protected*/  void  initSelectImageLabel()
			{
				selectImageLabel.setControlID("selectImageLabel");
				selectImageLabel.setEnabled(true);
				setControlLocation(selectImageLabel, new Point(12, 164));
				setControlSize(selectImageLabel, new Point(81, 13));
				// The label, the read-only edit box and the browse button all start hidden; this
				// method gives none of them a path to becoming visible.
				selectImageLabel.setVisible(false);
				selectImageLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Select_Image"));
			}
	
			private /*protected*/  void  initSelectImageEdit()
			{
				selectImageEdit.setControlID("selectImageEdit");
				setControlLocation(selectImageEdit, new Point(100, 161));
				setControlSize(selectImageEdit, new Point(188, 25));
				selectImageEdit.setAutoSize(false);
				selectImageEdit.setEnabled(true);
				selectImageEdit.setAutoSize(false);
				// Read-only because its text is set only by onBrowseClicked, after the chosen file
				// has been opened successfully.
				selectImageEdit.setReadOnly(true);
				selectImageEdit.setVisible(false);
			}
	
			private /*protected*/  void  initBrowseButton()
			{
				browseButton.setControlID("browseButton");
				setControlLocation(browseButton, new Point(295, 161));
				setControlSize(browseButton, new Point(70, 25));
				browseButton.setEnabled(true);
				browseButton.setVisible(false);
				browseButton.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_GeneralOptions_Browse2"));
				// The handler is bound by its method name as a string, so renaming onBrowseClicked
				// also requires changing this literal; the same holds for every other handler
				// bound here.
				browseButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBrowseClicked"));
			}
	
			private /*protected*/  void  initFontButtonTitle()
			{
				fontButtonTitle.setControlID("fontButtonTitle");
				fontButtonTitle.setEnabled(true);
				fontButtonTitle.setTabStop(true);
				// Within its tab page the font button is the only tab stop, since the edit box
				// below has tab stop turned off despite its tab index of 5.
				fontButtonTitle.setTabIndex(0);
				setControlLocation(fontButtonTitle, new Point(270, 4));
				setControlSize(fontButtonTitle, new Point(75, 24));
				fontButtonTitle.setVisible(true);
				fontButtonTitle.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_FontEdit1"));
				fontButtonTitle.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFontButtonTitleClicked"));
			}
	
			private /*protected*/  void  initPublishEditBoxTitle()
			{
				publishEditBoxTitle.setControlID("publishEditBoxTitle");
				publishEditBoxTitle.setEnabled(true);
				publishEditBoxTitle.setTabStop(false);
				publishEditBoxTitle.setTabIndex(5);
				setControlLocation(publishEditBoxTitle, new Point(4, 30));
				// Every edit box sits at (4, 30) below its font button at (270, 4), and all four
				// tab pages use the same positions.
				setControlSize(publishEditBoxTitle, new Point(345, 60));
				publishEditBoxTitle.setVisible(true);
				publishEditBoxTitle.setAutoSize(false);
				publishEditBoxTitle.setMultiline(true);
				publishEditBoxTitle.setWordWrap(true);
				// Multiline with accepted returns means Enter adds a new line in the box instead
				// of triggering a default button.
				publishEditBoxTitle.setAcceptsReturn(true);
				publishEditBoxTitle.setScrollBars(ScrollBars.VERTICAL);
				publishEditBoxTitle.setHideSelection(true);
				publishEditBoxTitle.setAllowDrop(true);
			}
	
			private /*protected*/  void  initTitleTabPage()
			{
				titleTabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Page_Title"));
				titleTabPage.setControlID("titleTabPage");
				setControlLocation(titleTabPage, new Point(12, 192));
				setControlSize(titleTabPage, new Point(270, 100));
				titleTabPage.setTabIndex(1);
				// The help id set here is the bare id; onTabChanged later adds the
				// "TextInputPage_" prefix when this tab is selected.
				titleTabPage.setNewControls(new Control[] { this.fontButtonTitle,  this.publishEditBoxTitle });
				titleTabPage.setHelpID("TitleTabPage");
			}
	
			/// <summary>
			/// Despite its name, this method sets up the footer tab's font button, following the
			/// same pattern as the title button.
			/// </summary>
			private /*protected*/  void  initFooterButtonFooter()
			{
				fontButtonFooter.setControlID("fontButtonFooter");
				fontButtonFooter.setEnabled(true);
				fontButtonFooter.setTabStop(true);
				fontButtonFooter.setTabIndex(0);
				setControlLocation(fontButtonFooter, new Point(270, 4));
				setControlSize(fontButtonFooter, new Point(75, 24));
				fontButtonFooter.setVisible(true);
				fontButtonFooter.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_FontEdit1"));
				fontButtonFooter.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFontButtonFooterClicked"));
			}
	
			private /*protected*/  void  initPublishEditBoxFooter()
			{
				publishEditBoxFooter.setControlID("publishEditBoxFooter");
				publishEditBoxFooter.setEnabled(true);
				publishEditBoxFooter.setTabStop(false);
				publishEditBoxFooter.setTabIndex(5);
				setControlLocation(publishEditBoxFooter, new Point(4, 30));
				setControlSize(publishEditBoxFooter, new Point(345, 60));
				publishEditBoxFooter.setVisible(true);
				publishEditBoxFooter.setAutoSize(false);
				publishEditBoxFooter.setMultiline(true);
				publishEditBoxFooter.setWordWrap(true);
				publishEditBoxFooter.setAcceptsReturn(true);
				publishEditBoxFooter.setScrollBars(ScrollBars.VERTICAL);
				publishEditBoxFooter.setHideSelection(true);
				publishEditBoxFooter.setAllowDrop(true);
			}
	
			private /*protected*/  void  initFooterTabPage()
			{
				footerTabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Footer"));
				footerTabPage.setControlID("footerTabPage");
				setControlLocation(footerTabPage, new Point(12, 192));
				setControlSize(footerTabPage, new Point(270, 100));
				// The tab pages get indices 1 to 4 in the order title, footer, first body text and
				// second body text.
				footerTabPage.setTabIndex(2);
				footerTabPage.setNewControls(new Control[] { this.fontButtonFooter,  this.publishEditBoxFooter });
				footerTabPage.setHelpID("FooterTabPage");
			}
	
			private /*protected*/  void  initFontButtonText1()
			{
				fontButtonText1.setControlID("fontButtonText1");
				fontButtonText1.setEnabled(true);
				fontButtonText1.setTabStop(true);
				fontButtonText1.setTabIndex(0);
				setControlLocation(fontButtonText1, new Point(270, 4));
				setControlSize(fontButtonText1, new Point(75, 24));
				fontButtonText1.setVisible(true);
				fontButtonText1.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_FontEdit1"));
				fontButtonText1.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFontButtonText1Clicked"));
			}
	
			private /*protected*/  void  initPublishEditBoxText1()
			{
				publishEditBoxText1.setControlID("publishEditBoxText1");
				publishEditBoxText1.setEnabled(true);
				publishEditBoxText1.setTabStop(false);
				publishEditBoxText1.setTabIndex(5);
				setControlLocation(publishEditBoxText1, new Point(4, 30));
				setControlSize(publishEditBoxText1, new Point(345, 60));
				publishEditBoxText1.setVisible(true);
				publishEditBoxText1.setAutoSize(false);
				publishEditBoxText1.setMultiline(true);
				publishEditBoxText1.setWordWrap(true);
				publishEditBoxText1.setAcceptsReturn(true);
				publishEditBoxText1.setScrollBars(ScrollBars.VERTICAL);
				publishEditBoxText1.setHideSelection(true);
				publishEditBoxText1.setAllowDrop(true);
			}
	
			private /*protected*/  void  initBodyText1TabPage()
			{
				// The first body text tab takes its caption from the Text2A string, while the
				// second body text tab uses Text1.
				bodyText1TabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text2A"));
				bodyText1TabPage.setControlID("bodyText1TabPage");
				setControlLocation(bodyText1TabPage, new Point(12, 192));
				setControlSize(bodyText1TabPage, new Point(270, 100));
				bodyText1TabPage.setTabIndex(3);
				bodyText1TabPage.setNewControls(new Control[] { this.fontButtonText1,  this.publishEditBoxText1 });
				bodyText1TabPage.setHelpID("BodyText1TabPage");
			}
	
			private /*protected*/  void  initFontButtonText2()
			{
				fontButtonText2.setControlID("fontButtonText2");
				fontButtonText2.setEnabled(true);
				fontButtonText2.setTabStop(true);
				fontButtonText2.setTabIndex(0);
				setControlLocation(fontButtonText2, new Point(270, 4));
				setControlSize(fontButtonText2, new Point(75, 24));
				fontButtonText2.setVisible(true);
				fontButtonText2.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_FontEdit1"));
				fontButtonText2.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFontButtonText2Clicked"));
			}
	
			private /*protected*/  void  initPublishEditBoxText2()
			{
				publishEditBoxText2.setControlID("publishEditBoxText2");
				publishEditBoxText2.setEnabled(true);
				publishEditBoxText2.setTabStop(false);
				publishEditBoxText2.setTabIndex(5);
				setControlLocation(publishEditBoxText2, new Point(4, 30));
				setControlSize(publishEditBoxText2, new Point(345, 60));
				publishEditBoxText2.setVisible(true);
				publishEditBoxText2.setAutoSize(false);
				publishEditBoxText2.setMultiline(true);
				publishEditBoxText2.setWordWrap(true);
				publishEditBoxText2.setAcceptsReturn(true);
				publishEditBoxText2.setScrollBars(ScrollBars.VERTICAL);
				publishEditBoxText2.setHideSelection(true);
				publishEditBoxText2.setAllowDrop(true);
			}

			private /*protected*/  void  initBodyText2TabPage()
			{
				bodyText2TabPage.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Text1"));
				bodyText2TabPage.setControlID("bodyText2TabPage");
				setControlLocation(bodyText2TabPage, new Point(12, 192));
				setControlSize(bodyText2TabPage, new Point(270, 100));
				bodyText2TabPage.setTabIndex(4);
				bodyText2TabPage.setNewControls(new Control[] { this.fontButtonText2,  this.publishEditBoxText2 });
				bodyText2TabPage.setHelpID("BodyText2TabPage");
			}
	
			private /*protected*/  void  initTabControl()
			{
				tabControl.setHotTrack(true);
				tabControl.setControlID("tabControl");
				setControlLocation(tabControl, new Point(12, 192));
				// The tab control starts at the same point as the pages but is larger (355 by 125)
				// so there is room for the tab strip above the page area.
				setControlSize(tabControl, new Point(355, 125));
				tabControl.setTabIndex(0);
				tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
				// Only the title, footer and first body text pages are passed to the tab control
				// here.
				tabControl.setNewControls(new Control[] { this.titleTabPage,  this.footerTabPage,  this.bodyText1TabPage });
			}
	
			public override void  destroyControls()
			{
				// Set before the base teardown, so any selection change events fired while
				// controls are removed reach onTabChanged with the flag already true.
				isDestroyingControls = true;
				base.destroyControls();
			}

			private void  setImageOfTemplate()
			{
				String imageName;
				// Maps the numeric template id held by pdfPublisher to the name of its large preview image;
				// any id not listed shows the preview unavailable image.
				switch (pdfPublisher.selectedTemplate)
				{
					case 513: imageName = "LARGE_BOM_TEXT_PAGE_ICON"; break;
					case 129: imageName = "LARGE_DRAWING_TEXT_PAGE_ICON"; break;
					case 128: imageName = "LARGE_DRAWING_FULL_PAGE_ICON"; break;
					case 18: imageName = "LARGE_EXPLODED_STEPS_SIDE_TEXT_ICON"; break;
					case 16: imageName = "LARGE_EXPLODED_STEPS_HALF_PAGE_ICON"; break;
					case 17: imageName = "LARGE_EXPLODED_STEPS_SIDE_ICON"; break;
					case 2049: imageName = "LARGE_IMAGE_TEXT_ICON"; break;
					case 3: imageName = "LARGE_MODEL_ONE_TEXT_BOX_ICON"; break;
					case 4: imageName = "LARGE_MODEL_TWO_TEXT_BOXES_ICON"; break;
					case 2050: imageName = "LARGE_TEXT_FULL_PAGE_ICON"; break;
					case 2048: imageName = "LARGE_COVER_PAGE_ICON"; break;
					case 512: imageName = "LARGE_BOM_FULL_PAGE_ICON"; break;
					case 8: imageName = "LARGE_EXPLODED_FULL_PAGE_ICON"; break;
					case 9: imageName = "LARGE_EXPLODED_HALF_PAGE_ICON"; break;
					case 1: imageName = "LARGE_MODEL_FULL_PAGE_ICON"; break;
					case 2: imageName = "LARGE_MODEL_HALF_PAGE_ICON"; break;
					case 5: imageName = "LARGE_MODEL_INTERACTIVE_BOM_ICON"; break;
					default: imageName = "PREVIEW_UNAVAILABLE"; break;
				}
				// Example: a selectedTemplate of 4 loads LARGE_MODEL_TWO_TEXT_BOXES_ICON, while 6,
				// which is not listed, loads PREVIEW_UNAVAILABLE.
				templateImage.setImage(LImage.getLocalizedImage(imageName));
			}
	
			private  void  onBrowseClicked(System.Object source, com.ms.wfc.core.Event e)
			{
				// Placeholder only; the dialog result replaces this array on the next line.
				String[] imageSelectionPath = new String[1];
				String lastImageFilePath = pdfPublisher.getLastImageFilePath(false);
				// Start folder order: the image already chosen for publishing, then the last image
				// path remembered by pdfPublisher, then the My Documents folder.
				String startPath = (pdfPublisher.imageToBePublished != null) ? pdfPublisher.imageToBePublished : ((lastImageFilePath != null) ? lastImageFilePath : com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath());
				// The filter offers JPEG and PNG, with ".jpg" as the default extension, a single
				// selection, and the localized select-image title.
				imageSelectionPath = showFileOpenDialog(".jpg", "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png|", 1, startPath, LString.getLocalizedString("DLG_PDFPublishingWizard_Select_Image"), false);
				// A cancelled dialog gives null or an empty first entry, and in that case nothing
				// changes.
				if (imageSelectionPath != null && imageSelectionPath[0] != null && imageSelectionPath[0].Length > 0)
				{
					//Try to load the selected image
					FileStream fis = null;
					try
					{
						// The file is opened only to prove that it exists and can be read; none of
						// its bytes are read.
						fis = new FileStream(imageSelectionPath[0], FileMode.Open, FileAccess.Read);
					}
					catch (System.Exception ex)
					{
						// Any open failure is swallowed here, and the finally block then uses the
						// null stream to show the invalid image message.
						fis = null;
					}
					finally
					{
						if (fis != null)
						{
							fis.Close();
							// pdfPublisher keeps the full path, and it becomes the start folder
							// the next time the dialog opens.
							pdfPublisher.imageToBePublished = imageSelectionPath[0];
							String[] fileNameWithoutExt = new String[1];
							String[] fileExt = new String[1];
							String[] directoryPath = new String[1];
							// The one-element arrays act as output parameters, filled by
							// pdfPublisher with the folder, the base name and the extension.
							pdfPublisher.getFolderPathFileNameAndExtensionFromCompletePath(imageSelectionPath[0], directoryPath, fileNameWithoutExt, fileExt);
							// Only the file name and extension, joined by a dot, are shown; the
							// folder part is dropped.
							selectImageEdit.setText(fileNameWithoutExt[0] + "." + fileExt[0]);
						}
						else
						{
							// Shown for any open failure, whether the file is missing, locked or
							// unreadable, because the catch does not tell these cases apart.
							FlatMessageBox.show(this.parentForm, LString.getLocalizedString("DLG_PDFPublishingWizard_Invalid_Image_File"), LString.getLocalizedString("DLG_PDFPublishingWizard_Invalid_Image_File_Error_Title"), MessageBox.OK);
						}
						fis = null;
					}
				}
			}
	
			private  void  onFontButtonTitleClicked(System.Object source, com.ms.wfc.core.Event e)
			{
				Color[] backgroundColor = new Color[1];
				// The one-element array carries the current title color into the dialog and is
				// read back afterwards, so a color chosen there becomes the edit box text color.
				backgroundColor[0] = pdfPublisher.PDFPageTitleColor;
				// The font returned by the dialog replaces the box's font; in this code
				// pdfPublisher's color field is only read, never written.
				publishEditBoxTitle.setFont(showFontDialog(publishEditBoxTitle.getFont(), backgroundColor));
				publishEditBoxTitle.setForeColor(backgroundColor[0]);
				// Forces a repaint so the new font and color appear at once.
				publishEditBoxTitle.invalidate();
			}
	
			private  void  onFontButtonFooterClicked(System.Object source, com.ms.wfc.core.Event e)
			{
				Color[] footerColor = new Color[1];
				// Same pattern as the title handler, starting from pdfPublisher's footer color.
				footerColor[0] = pdfPublisher.PDFFooterColor;
				publishEditBoxFooter.setFont(showFontDialog(publishEditBoxFooter.getFont(), footerColor));
				publishEditBoxFooter.setForeColor(footerColor[0]);
				publishEditBoxFooter.invalidate();
			}
	
			private  void  onFontButtonText1Clicked(System.Object source, com.ms.wfc.core.Event e)
			{
				Color[] text1Color = new Color[1];
				// Same pattern, starting from the first body text color.
				text1Color[0] = pdfPublisher.PDFText1Color;
				publishEditBoxText1.setFont(showFontDialog(publishEditBoxText1.getFont(), text1Color));
				publishEditBoxText1.setForeColor(text1Color[0]);
				publishEditBoxText1.invalidate();
			}
	
			private  void  onFontButtonText2Clicked(System.Object source, com.ms.wfc.core.Event e)
			{
				Color[] text2Color = new Color[1];
				// Same pattern, starting from the second body text color.
				text2Color[0] = pdfPublisher.PDFText2Color;
				publishEditBoxText2.setFont(showFontDialog(publishEditBoxText2.getFont(), text2Color));
				publishEditBoxText2.setForeColor(text2Color[0]);
				publishEditBoxText2.invalidate();
			}
	
			/// <summary>
			/// Remembers the selected tab and prefixes the help id of the
			/// selected tab page.
			/// </summary>
			/// <param name="source"> the event source</param>
			/// <param name="e"> the event</param>
			private  void  onTabChanged(System.Object source, com.ms.wfc.core.Event e)
			{
				// Skipped while destroyControls runs, so teardown keeps neither the index nor the
				// help id it would otherwise change.
				if (!isDestroyingControls)
				{
					// Stored before the help id is handled, so the index is recorded even when the
					// selected page is not a StandardTabPage.
					lastSelectedTabIndex = tabControl.getSelectedIndex();
					TabPage tabPage = tabControl.getSelectedTab();
					if (tabPage is StandardTabPage)
					{
						StandardTabPage standardTabPage;
						standardTabPage =(StandardTabPage)tabPage;
						// Prepends "TextInputPage_" to the current help id unless it is already
						// there, so selecting the same tab twice keeps "TextInputPage_TitleTabPage".
						String helpID = standardTabPage.getHelpID();
						// A null help id also gets the prefix; C# string concatenation treats null
						// as empty, so the result is just "TextInputPage_".
						if (helpID == null || !helpID.StartsWith("TextInputPage_"))
						{
							standardTabPage.setHelpID("TextInputPage_" + helpID);
						}
					}
				}
			}

		}


		#endregion InnerClass TextInput

		#region InnerClass: DesignAndPhysicalPropertiesPage

		private partial class DesignAndPhysicalPropertiesPage : StepPage
		{

			/// <summary>
			/// Created empty by the field initializer before the constructor runs, and then filled
			/// by initializePropertiesMaps in the constructor.
			/// </summary>
			private com.fenvovio.jgl.HashMap PHYSICAL_PROPERTIES_MAP = new com.fenvovio.jgl.HashMap();
			/// <summary>
			/// These six readonly strings name coordinate-axis pairs and are kept with the maps and
			/// the massMoments results.
			/// </summary>
			private readonly String XX = "xx";
			private readonly String YY = "yy";
			private readonly String ZZ = "zz";
			private readonly String YZ = "yz";
			private readonly String ZX = "zx";
			private readonly String XY = "xy";
			private com.fenvovio.jgl.HashMap DESIGN_PROPERTIES_MAP = new com.fenvovio.jgl.HashMap();			
			/// <summary>
			/// Left unassigned here because its EditStyleLabel constructor needs this, which a C#
			/// field initializer cannot use.
			/// </summary>
			private FlatLabel selectPropertiesLabel;
			private FlatLabel physicalPropertiesLabel = new FlatLabel();
			private FlatLabel designPropertiesLabel = new FlatLabel();
			private FlatCheckBox phyPropsSelectAllCheckBox = new FlatCheckBox();
			private FlatCheckBox dsnPropsSelectAllCheckBox = new FlatCheckBox();
			private FlatCheckedListBox physicalPropetiesList = new FlatCheckedListBox();
			private FlatCheckedListBox designPropetiesList = new FlatCheckedListBox();
			/// <summary>
			/// Both checked-index arrays start as null, and propertiesCalculated starts false,
			/// until other code in the class sets them.
			/// </summary>
			private int[] checkedPhysicalProperties = null;
			private int[] checkedDesignProperties = null;
			private bool propertiesCalculated = false;
			//Containers of the results to print
			public PointXYZ centerOfGavity = null;
			/// <summary>
			/// The double fields are given float zero literals, which widen to 0.0.
			/// </summary>
			public double mass = 0f;
			public double[] massMoments = null;
			public VectorXYZ principalAxisX = null;
			public VectorXYZ principalAxisY = null;
			public VectorXYZ principalAxisZ = null;
			public double[] principalMoments = null;
			public double surfaceArea = 0f;
			public double volume = 0f;
			/// <summary>
			/// The counts start at zero and are private, unlike the public result containers above
			/// them.
			/// </summary>
			private int partsCount = 0;
			private int facesCount = 0;
			private int edgesCount = 0;
			private int verticesCount = 0;
			private int uniquePartsCount = 0;
			private PDFPublishingWizard wizard;
			
			/// <summary>
			/// Creates a new DesignAndPhysicalPropertiesPage
			/// </summary>
			/// <param name="wizard"> the owning wizard</param>
			/// <param name="parentForm"> the parent page</param>
			public DesignAndPhysicalPropertiesPage(PDFPublishingWizard wizard, StandardPage parentForm) : base(wizard, parentForm)
			{
				this.wizard = wizard;
				// Assigned before initStepPage is called, so the label is non-null by the time the
				// page's controls are set up.
				selectPropertiesLabel = new EditStyleLabel(this);
				initStepPage();
				// Layout is applied after initStepPage, and the maps are filled last, after the
				// controls exist.
				setLayout(0);
				initializePropertiesMaps();
			}//Fin de DesignAndPhysicalPropertiesPage

			public override void  loadControlsData()
			{
				// Runs whenever the wizard loads the page's data, so the lists are refilled from
				// the maps built in the constructor.
				populateLists();
			} //Fin de loadControlsData
		}//End of DesigndAndPhysicalProperties Class

		#endregion Inner Class Design and Physical Properties
	}
}
