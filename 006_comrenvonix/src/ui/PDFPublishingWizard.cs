/*
 * Runs a modal multi-step wizard that collects PDF publishing choices for the design, drawing or
 * BOM browser that owns it, then publishes them. The constructor builds one ordered list of step
 * pages. Navigation walks that list, skipping pages that report they are not required, and asks
 * the page being left to store its data before its controls are destroyed. On Publish the wizard's
 * fields are checked and copied into a PDFPublishItem. The item goes to the owner context's
 * mediator, or, for drawing templates, to a PDF printer device context. A preview writes to a
 * temporary file, while a real publish also saves paths and may write an HTML page that embeds the
 * PDF.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.executive;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.drawing.app;
using java.io;
using com.renvonix.BOM.app;
using com.fenvovio.jgl;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.design;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.ms.win32;
using com.ms.wfc.ui;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.ui
{
	public partial class PDFPublishingWizard : StandardPage
	{
		/// <summary>
		/// Browser the wizard publishes from; its viewer supplies the camera for 3D snapshots, and
		/// dispose sets it to null.
		/// </summary>
		[JavaFlags(4)]
		public EngineeringBrowser ownerBrowser;
		[JavaFlags(0x0)]
		public PageHelper helper;
		/// <summary>
		/// Obtained from the owner's engineering context in initMediator; it must be set before
		/// dispose runs, since dispose notifies it first.
		/// </summary>
		PDFPublishingMediator mediator;
		/// <summary>
		/// Compared with PublishPDFCommandFactory constants: CONTINUE_PUBLISHING skips the
		/// overwrite/append prompt, and PUBLISH_TO_HTML turns off launching the PDF and adds the
		/// HTML page.
		/// </summary>
		private int executedFrom;
		[JavaFlags(0x0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		/// <summary>
		/// Localized once, when the class is first used, and shared by all instances.
		/// </summary>
		static readonly string MESSAGE_BOX_TITLE = LString.getLocalizedString("DLG_PDFPublishingWizard_MESSAGE_BOX_TITLE");
		static readonly string INVALID_FILE_NAME_OR_EXTENSION = LString.getLocalizedString("DLG_PDFPublishingWizard_INVALID_FILE_NAME_OR_EXTENSION");
		static readonly string INVALID_FOLDER_NAME = LString.getLocalizedString("DLG_PDFPublishingWizard_INVALID_FOLDER_NAME");
		static readonly string INCORRECT_FILE_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_INCORRECT_FILE_ERROR");
		static readonly string INCORRECT_FOLDER_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_INCORRECT_FOLDER_ERROR");
		static readonly string OUT_OF_MEMORY_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_OUT_OF_MEMORY_ERROR");
		static readonly string ACCESS_VIOLATION_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_ACCESS_VIOLATION_ERROR");
		static readonly string SHARING_VIOLATION_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_SHARING_VIOLATION_ERROR");
		static readonly string COMPATIBLE_VERSION_NOT_FOUND_ERROR = LString.getLocalizedString("DLG_PDFPublishingWizard_COMPATIBLE_VERSION_NOT_FOUND_ERROR");
		static readonly string DEFECTIVE_PARTLIST_ERROR_MESSAGE = LString.getLocalizedString("DLG_PDFPublishingWizard_DEFECTIVE_PARTLIST_ERROR_MESSAGE");
		static readonly string FILE_IS_LOCKED = LString.getLocalizedString("DLG_PDFPublishingWizard_FILE_IS_LOCKED");

		/// <summary>
		/// ShellExecute error return values.
		/// </summary>
		private const int SE_ERR_ACCESSDENIED = 5;
		private const int SE_ERR_SHARE = 26;
		private const int SE_ERR_ASSOCINCOMPLETE = 27;
		private const int SE_ERR_NOASSOC = 31;


		/// <summary>
		/// PDF user-space units per inch; inch sizes are multiplied by it, e.g. 8.5 in becomes 612
		/// units.
		/// </summary>
		private const int PDF_UNITS_CONVERSION_FACTOR = 72;

		/// <summary>
		/// Values for currentContextType, chosen from the owner's runtime type.
		/// </summary>
		private const int DESIGN = 0;
		private const int DRAWING = 1;
		private const int BOM = 2;

		/// <summary>
		/// Stays -1 when the owner is none of the three browser types.
		/// </summary>
		private int currentContextType = -1;

		/// <summary>
		/// Index into pageList of the page being shown.
		/// </summary>
		private int currentStep;
		private int selectedTemplate = 0;
		private string modelTitle = null;
		/// <summary>
		/// Saved views chosen for the PDF; when not null, publish casts it to Array for the item,
		/// so it must hold an Array.
		/// </summary>
		private Sequence savedViewNamesToBePublished = null;
		private Sequence savedViewNamesWithButtonsToBePublished = null;
		private bool publishInExplodedState = false;
		private com.ms.wfc.ui.Font stepsTextFont = null;
		private com.ms.wfc.ui.Color stepsTextColor = com.ms.wfc.ui.Color.BLACK;
		private bool bAddStepsOnPDF = false;
		private int[] physicalPropertiesIDs = null;
		private int[] designPropertiesIDs = null;

		private string PDFText1 = null;
		private com.ms.wfc.ui.Font PDFText1Font = PDFPublishItem.DEFAULT_TEXT_FONT;
		private com.ms.wfc.ui.Color PDFText1Color = com.ms.wfc.ui.Color.BLACK;

		private string PDFText2 = null;
		private com.ms.wfc.ui.Font PDFText2Font = PDFPublishItem.DEFAULT_TEXT_FONT;
		private com.ms.wfc.ui.Color PDFText2Color = com.ms.wfc.ui.Color.BLACK;

		private string PDFPageTitle = null;
		private com.ms.wfc.ui.Font PDFPageTitleFont = PDFPublishItem.DEFAULT_TEXT_FONT;
		private com.ms.wfc.ui.Color PDFPageTitleColor = com.ms.wfc.ui.Color.BLACK;

		private string PDFFooter = null;
		private com.ms.wfc.ui.Font PDFFooterFont = PDFPublishItem.DEFAULT_TEXT_FONT;
		private com.ms.wfc.ui.Color PDFFooterColor = com.ms.wfc.ui.Color.BLACK;

		private string imageToBePublished = null;

		/// <summary>
		/// Maps each previewed PDFPublishItem to the temporary file it was written to.
		/// </summary>
		private HashMap PDFPublishItemToPDFFilePaths = new HashMap();
		/// <summary>
		/// Page size in inches, letter portrait by default; it must be positive to pass
		/// checkForErrorsBeforePublishing.
		/// </summary>
		private double pageWidth = 8.5;
		private double pageHeight = 11.0;
		private static readonly double LOGICAL_SCALE_X = GraphicsHelper.getLogicalScalingX();
		private static readonly double LOGICAL_SCALE_Y = GraphicsHelper.getLogicalScalingY();

		/// <summary>
		/// Outcomes of the overwrite/append prompt, kept in overwriteAppendResult.
		/// </summary>
		private const int OVERWRITE = 0;
		private const int APPEND = 1;
		private const int CANCEL = 2;

		private System.String htmlName = null;
		
		/// <summary>
		/// Layout identifiers; POTRAIT is 0, the value the constructor passes to setLayout.
		/// </summary>
		private const int POTRAIT = 0;
		private const int LANDSCAPE = 1;
		private const int SCREEN = 2;
		private const int CUSTOM = 4;
		/// <summary>
		/// Page sizes of the preset layouts in inches: letter upright and on its side; the screen
		/// layout is PDFPublishItem's default page (800 x 600 PDF units).
		/// </summary>
		private const double POTRAIT_WIDTH = 8.5;
		private const double POTRAIT_HEIGHT = 11.0;
		private const double LANDSCAPE_WIDTH = 11.0;
		private const double LANDSCAPE_HEIGHT = 8.5;
		private const double SCREEN_WIDTH = (double)PDFPublishItem.DEFAULT_PAGE_WIDTH / PDF_UNITS_CONVERSION_FACTOR;
		private const double SCREEN_HEIGHT = (double)PDFPublishItem.DEFAULT_PAGE_HEIGHT / PDF_UNITS_CONVERSION_FACTOR;
		/// <summary>
		/// Step in inches for page size adjustments.
		/// </summary>
		private const double INCH_UNITS_INCREMENT = 0.1;

		private int selectedLayout = 0;
		
		/// <summary>
		/// Logo size in PDF units, so 75 is just over one inch at 72 units per inch.
		/// </summary>
		private const int LOGO_WIDTH = 75;
		private const int LOGO_HEIGHT = 75;

		/// <summary>
		/// Logo rectangle in PDF units, filled by publishItem only when a logo path is set;
		/// otherwise the earlier values, zero at first, are passed on.
		/// </summary>
		[JavaFlags(0x0)]
		public int logoLeft = 0;
		[JavaFlags(0x0)]
		public int logoTop = 0;
		[JavaFlags(0x0)]
		public int logoRight = 0;
		[JavaFlags(0x0)]
		public int logoBottom = 0;
		[JavaFlags(0x0)]
		public int logoWidth = 0;
		[JavaFlags(0x0)]
		public int logoHeight = 0;
		
		private const int SPACE_BETWEEN_BLOCKS = 20;

		private string pdfSaveLocation = null;
		/// <summary>
		/// Starts as CANCEL, so a publish with no prompt has a result other than APPEND and the PDF
		/// is written rather than appended.
		/// </summary>
		private int overwriteAppendResult = CANCEL;
		private System.String[] pathForHTML = null;

		private bool sendForReview = false;
		private bool attachModelToPDF = false;
		private bool usePoster = false;
		private System.String userPosterImagePath = null;
		private System.String logoImagePath = null;
		private Array additionalAttachFilePaths = null;

		/// <summary>
		/// Declared as Sequence but holds an Array.
		/// </summary>
		private Sequence publishItemsList = new Array();

		/// <summary>
		/// Created once in the constructor in the order the steps run; set to null in dispose.
		/// </summary>
		private StepPage[] pageList = null;

		private FlatButton backButton = new FlatButton();
		private FlatButton nextButton = new FlatButton();
		private FlatButton cancelButton = new FlatButton();
		private FlatButton publishButton = new FlatButton();
		private ImageButton helpButton = new ImageButton();
		/// <summary>
		/// True only while openPDFInThread is running inside publish.
		/// </summary>
		private bool isPublishingInProgress = false;
		/// <summary>
		/// Set by publish: true for a preview or when launch is requested.
		/// </summary>
		private bool launchPDF = false;
		private string initialDirectory = null;
		private int lastSelectedTabIndex = -1;

		/// <summary>
		/// Wizard layout sizes in pixels.
		/// </summary>
		private const int WIZARD_LEFT_MARGIN = 10;
		private const int WIZARD_TOP_MARGIN = 5;
		private const int WIZARD_BOTTOM_MARGIN = 35;
		private const int WIZARD_WIDTH = 375;
		private const int WIZARD_HEIGHT = 360;
		/// <summary>
		/// Reference DPI; font metrics are scaled by 96 / actual DPI.
		/// </summary>
		private const float DPI_NORMAL_FONT = 96f;

		/// <summary>
		/// GetDeviceCaps indexes for horizontal and vertical logical pixels per inch;
		/// SW_SHOWMAXIMIZED is the ShellExecute show command.
		/// </summary>
		private const int LOGPIXELSX = 88;
		private const int LOGPIXELSY = 90;
		private const int SW_SHOWMAXIMIZED = 3;

		public PDFPublishingWizard(EngineeringBrowser owner, int executedFrom):base()
		{
			// Order matters here. The owner and context type are set first, and the pages are
			// built before their parameters are initialized. Scaling is set before the form is
			// built, and the mediator and helper are created last.
			setLocalizationMode(2);
			this.executedFrom = executedFrom;
			this.ownerBrowser = owner;

			// Checks DesignEditor, then BOMEditor, then DrawingBrowser; the first match wins.
			if (ownerBrowser is DesignEditor)
				currentContextType = DESIGN;
			else if (ownerBrowser is BOMEditor)
				currentContextType = BOM;
			else if (ownerBrowser is DrawingBrowser)
				currentContextType = DRAWING;


			setHelpID("PDFTemplateSelectionPage");
			pageList = new StepPage[] { new ContinuePublishingPage(this, this), new TemplateSelectionPage(this, this), new ExplodedViewParametersPage(this, this), new TextInputPage(this, this), new SavedViewsSelectionPage(this, this),
																		new DesignAndPhysicalPropertiesPage(this, this), new SavePage(this, this), new PublishToHTMLPage(this, this) };
			initializeParametersOnAllPages();
			setScalingFactor();
			initForm();
			
			initMediator();
			setLayout(0);
		}

		public override void showPage()
		{
			// Shows the wizard modally through the helper created in initMediator.
			PageHelper.showPageInModalDialog(ownerBrowser, this, helper, 0, null);
		}
		
		[JavaFlags(4)]
		public override void onCreateControl()
		{
			// Starts at -1 and advances to the first page whose isRequired is true, so at least
			// one page must be required. nextTabIndex is a one-element array that createControls
			// advances past the tab indexes it uses.
			base.onCreateControl();
			int[] nextTabIndex = new int[1];
			currentStep = -1;
			nextTabIndex[0] = 0;
			StepPage page = null;

			do
			{
				currentStep++;
				page = pageList[currentStep];
			} while (!page.isRequired());

			createPage(currentStep, nextTabIndex);
			setPageHelpIDForCurrentPage(page);
			handleButtonStates(nextTabIndex[0]);

		}

		private void setScalingFactor()
		{
			// Screen graphics are created, used for device caps and then disposed; the saved font
			// is put back before dispose.
			Graphics shortLivedGraphics = Graphics.createScreenGraphics();
			Font savedFont = shortLivedGraphics.getFont();
			shortLivedGraphics.setFont(getFont());
			// Example: at 120 DPI the factor is 96 / 120 = 0.8, and an average char width of 10
			// gives 0.8 * 10 + 0.5 = 8.5 before conversion to int.
			float scaleFactorX = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(shortLivedGraphics.getHandle(), LOGPIXELSX);
			float scaleFactorY = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(shortLivedGraphics.getHandle(), LOGPIXELSY); ;

			int newScaledWidth = com.ms.vjsharp.util.Utilities.doubleToInt(scaleFactorX * getFont().getFontMetrics().averageWidth + 0.5);
			int newScaledHeight = com.ms.vjsharp.util.Utilities.doubleToInt(scaleFactorY * getFont().getFontMetrics().height + 0.5);

			setAutoScaleBaseSize(new com.ms.wfc.ui.Point(newScaledWidth, newScaledHeight));
			shortLivedGraphics.setFont(savedFont);
			shortLivedGraphics.dispose();
		}

		public override void dispose()
		{
			// The mediator is notified before the owner reference is cleared and preview files are
			// cleaned.
			mediator.onPDFWizardClosed();

			this.ownerBrowser = null;

			cleanPreviewedFiles();

			components.dispose();
			pageList = null;

			base.dispose();
		}
	
		private void initMediator()
		{
			// The mediator comes from the owner's engineering context; the helper is built with it
			// and used later for showing, cancelling and closing the dialog.
			mediator = ownerBrowser.getEngineeringContext().getPDFPublishingMediator();
			helper = new WizardPageHelper(this, this, mediator);
		}

		private void createPage(int pageIndex, int[] nextTabIndex)
		{
			StepPage ptr = null;
			ptr = pageList[pageIndex];

			// Pages that are not required get no controls and load no data.
			if (ptr.isRequired())
			{
				ptr.createControls(nextTabIndex);
				ptr.loadControlsData();
			}           
		}

		/// <summary>
		/// Moves to the next (forward) or previous required page: the current page keeps its data
		/// and takes its controls away, then the new page builds its controls and loads its data.
		/// Pages that are not required are passed over; at either end nothing changes.
		/// </summary>
		private void handleBackwardAndForwardAction(bool forward)
		{
			// Searches from the current step in the chosen direction for the next required page.
			// Only when one is found is the current page's data stored and its controls destroyed,
			// so a failed search leaves the page untouched.
			int step = currentStep;
			do
			{
				step += forward ? 1 : -1;
			} while (step >= 0 && step < pageList.Length && !pageList[step].isRequired());
			if (step < 0 || step >= pageList.Length)
				return;

			// pageList[currentStep] is still the page being left here, because currentStep changes
			// only after it is stored.
			StepPage page = pageList[currentStep];
			page.storeControlsData();
			page.destroyControls();

			int[] nextTabIndex = new int[1];
			currentStep = step;
			createPage(currentStep, nextTabIndex);
			setPageHelpIDForCurrentPage(pageList[currentStep]);
			handleButtonStates(nextTabIndex[0]);
		}

		/// <summary>
		/// False when the PDF to write exists and another program holds it open, so it cannot be
		/// written.
		/// </summary>
		private bool canUseFile()
		{
			if (pdfSaveLocation == null || !System.IO.File.Exists(pdfSaveLocation))
				return true;
			try
			{
				// Opening with FileShare.None fails with an IOException while another handle is
				// open; the stream is closed at once.
				using (new System.IO.FileStream(pdfSaveLocation, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
				{
				}
				return true;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
		}

		private void onBackClicked(object source, com.ms.wfc.core.Event e)                               
		{
			handleBackwardAndForwardAction(false);
		}
		private void onNextClicked(object source, com.ms.wfc.core.Event e)                           
		{
			StepPage ptr = pageList[currentStep];
			// One-element array the page fills with its error text when its data is not enough;
			// then the page stays and the message is shown.
			System.String[] errorInfo = new System.String[] { null };

			if (!ptr.isDataSufficient(errorInfo))
			{
				FlatMessageBox.show(this, errorInfo[0], null, MessageBox.OK);
				return;
			}

			handleBackwardAndForwardAction(true);
		}

		private void setPageHelpIDForCurrentPage(PDFPublishingWizard.StepPage currentPage)
		{
			// Maps each page type to its help topic; an unknown page keeps the current help ID.
			if (currentPage is PDFPublishingWizard.ContinuePublishingPage)
				this.setHelpID("ContinuePublishingPage");
			else
				if (currentPage is PDFPublishingWizard.TemplateSelectionPage)
					this.setHelpID("PDFTemplateSelectionPage");
				else
					if (currentPage is PDFPublishingWizard.ExplodedViewParametersPage)
						this.setHelpID("PDFExplodedViewParametersPage");
					else
						if (currentPage is PDFPublishingWizard.TextInputPage)
							this.setHelpID("PDFTextInputPagePage");
						else
							if (currentPage is PDFPublishingWizard.SavedViewsSelectionPage)
								this.setHelpID("PDFSavedViewsSelectionPage");
							else
								if(currentPage is PDFPublishingWizard.DesignAndPhysicalPropertiesPage)
									this.setHelpID("PDFDesignAndPhysicalPropertiesPage");
								else
									if (currentPage is PDFPublishingWizard.SavePage)
										this.setHelpID("PDFSavePage");
									else
										if (currentPage is PDFPublishingWizard.PublishToHTMLPage)
											this.setHelpID("PDFPublishToHTMLPage");
		}
		private void handleButtonStates(int nextTabIndex)
		{

			// Page 0 has no Back and no Publish; Next takes the first free tab index and Cancel
			// the one after.
			if (currentStep == 0)
			{
				backButton.setVisible(false);
				publishButton.setVisible(false);
				nextButton.setVisible(true);
				nextButton.setTabIndex(nextTabIndex);
				cancelButton.setTabIndex(++nextTabIndex);
				nextButton.setEnabled(true);
				return;
			}

			if (currentStep > 0)
			{
				// Back is shown only if some earlier page is required.
				int index = currentStep - 1;
				bool areControlsBefore = false;

				for (; index >= 0; index--)
				{
					StepPage tempPage = pageList[index];

					if (tempPage.isRequired())
					{
						areControlsBefore = true;
						break;
					}
				}

				if (!areControlsBefore)
				{
					backButton.setVisible(false);
				}
				else
				{
					backButton.setVisible(true);
					backButton.setEnabled(true);
					// Tab order example: if createControls left the index at 5, Back gets 5, Next
					// or Publish gets 6 and Cancel 7. With Back hidden, Next or Publish still gets
					// index + 1.
					backButton.setTabIndex(nextTabIndex);
				}

				// On the last page, or when no later page is required, Publish replaces Next.
				if (currentStep + 1 == pageList.Length)
				{
					nextButton.setVisible(false);
					nextButton.setEnabled(false);
					publishButton.setVisible(true);
					publishButton.setEnabled(true);
					publishButton.setTabIndex(++nextTabIndex);
				}
				else
				{
					index = currentStep + 1;
					areControlsBefore = false;

					for (; index < pageList.Length; index++)
					{
						StepPage tempPage = pageList[index];

						if (tempPage.isRequired())
						{
							areControlsBefore = true;
							break;
						}
					}

					if (!areControlsBefore)
					{
						nextButton.setVisible(false);
						nextButton.setEnabled(false);
						publishButton.setVisible(true);
						publishButton.setEnabled(true);
						publishButton.setTabIndex(++nextTabIndex);
					}
					else
					{
						nextButton.setVisible(true);
						nextButton.setEnabled(true);
						nextButton.setTabIndex(++nextTabIndex);
						publishButton.setVisible(false);
						publishButton.setEnabled(false);
					}
				}

				cancelButton.setTabIndex(++nextTabIndex);
			}
		}       
		private void onCancelClicked(object source, com.ms.wfc.core.Event e)                               
		{
			StandardDialog dialog = null;
			// Cancelling is left to the helper, which acts on the wizard's dialog.
			dialog = helper.getDialog();
			helper.processCancel(dialog);
		}

		private void onPublishClicked(object source, com.ms.wfc.core.Event e)
		{
			// Nothing is published unless the name, lock and page size checks pass.
			if (checkForErrorsBeforePublishing())
			{
				File testFile = null;
				testFile = new File(pdfSaveLocation);

				// The overwrite/append prompt is skipped when executedFrom is CONTINUE_PUBLISHING. Cancelling the
				// dialog aborts publishing and leaves the wizard open.
				if (testFile != null && testFile.exists() && executedFrom != PublishPDFCommandFactory.CONTINUE_PUBLISHING)
				{
					testFile = null;
					// The dialog is given the wizard, and its answer is read back from
					// overwriteAppendResult.
					OverwriteAppendDialog dialog = new OverwriteAppendDialog(this);
					dialog.showDialog();
					dialog = null;
					if(overwriteAppendResult==CANCEL)
						return;
				}

				if (testFile != null)
				{
					testFile = null;
				}
				
				// The page shown still holds edits in its controls; they are stored so publish
				// reads current values.
				StepPage ptr = pageList[currentStep];
				ptr.storeControlsData();
		
				StandardDialog dialog1 = null;
				dialog1 = helper.getDialog();
				// The dialog is hidden while publishing with a wait cursor. The finally block
				// restores the cursor and closes the dialog even if publish throws.
				dialog1.hide();
				ownerBrowser.setCursor(Cursor.WAIT);

				try
				{
					publish(false, executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML);
				}
				finally
				{
					ownerBrowser.setCursor(Cursor.ARROW);

					if (dialog1 != null)
						dialog1.close();
				}
			}
		}

		private void previewPDF()
		{
			ownerBrowser.setCursor(Cursor.WAIT);
			try
			{
				// Unlike Publish, preview skips validation and leaves the wizard open.
				publish(true, executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML);
			}
			finally
			{
				ownerBrowser.setCursor(Cursor.ARROW);
			}
		}

		private bool checkForErrorsBeforePublishing()
		{
			bool nameValid = false;
			// Out flag set by checkForValidFileName, choosing the folder message or the file
			// message.
			bool [] isFolder = {false};
			nameValid = checkForValidFileName(isFolder);

			if (!nameValid)
			{
				if (isFolder[0])
				{
					FlatMessageBox.show(this, INVALID_FOLDER_NAME, INCORRECT_FOLDER_ERROR, MessageBox.OK);
				}
				else
				{
					FlatMessageBox.show(this, INVALID_FILE_NAME_OR_EXTENSION, INCORRECT_FILE_ERROR, MessageBox.OK);
				}

				return false;
			}

			// Checks run in order (name, file lock, width, height), and the first failure is the
			// only one shown.
			if (!canUseFile())
			{
				FlatMessageBox.show(this, FILE_IS_LOCKED, MESSAGE_BOX_TITLE, MessageBox.OK);
				return false;
			}

			if (pageWidth <= 0.0)
			{
				FlatMessageBox.show(LString.getLocalizedString("DLG_PDFPublishingWizard_InvalidWidthError"), MESSAGE_BOX_TITLE, MessageBox.OK);
				return false;
			}

			if (pageHeight <= 0.0)
			{
				FlatMessageBox.show(LString.getLocalizedString("DLG_PDFPublishingWizard_InvalidHeightError"), MESSAGE_BOX_TITLE, MessageBox.OK);
				return false;
			}

			return true;
		}

		private void cleanPublishingDataForPreviousTemplate()
		{
			// imageToBePublished is kept only for the cover page and image-and-text templates.
			if (selectedTemplate != PDFPublishItem.COVER_PAGE_TEMPLATE && selectedTemplate != PDFPublishItem.IMAGE_AND_TEXT_TEMPLATE)
				imageToBePublished = null;

			// PDFText1 is kept only for MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE. The broader check below can clear
			// PDFText1 again, and it also clears PDFText2.
			if (selectedTemplate != PDFPublishItem.MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE)
			{
				PDFText1 = null;
				PDFText1Color = com.ms.wfc.ui.Color.BLACK;
				PDFText1Font = PDFPublishItem.DEFAULT_TEXT_FONT;
			}

			// PDFText2 survives only for the cover, image-and-text, one-text-box, two-text-box and
			// text-only templates.
			if (selectedTemplate != PDFPublishItem.COVER_PAGE_TEMPLATE && selectedTemplate != PDFPublishItem.IMAGE_AND_TEXT_TEMPLATE && 
				selectedTemplate != PDFPublishItem.MODEL_WITH_ONE_TEXT_BOX_TEMPLATE && selectedTemplate != PDFPublishItem.MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE&&
				selectedTemplate!=PDFPublishItem.TEXT_ONLY_FULL_PAGE_TEMPLATE)
			{
				PDFText1 = null;
				PDFText1Color = com.ms.wfc.ui.Color.BLACK;
				PDFText1Font = PDFPublishItem.DEFAULT_TEXT_FONT;
				PDFText2 = null;
				PDFText2Color = com.ms.wfc.ui.Color.BLACK;
				PDFText2Font = PDFPublishItem.DEFAULT_TEXT_FONT;
			}

			// The cover page also drops the page title and footer (it has no tabs for them). IMAGE_AND_TEXT_TEMPLATE keeps them.
			if (selectedTemplate == PDFPublishItem.COVER_PAGE_TEMPLATE)
			{
				PDFPageTitle = null;
				PDFPageTitleColor = com.ms.wfc.ui.Color.BLACK;
				PDFPageTitleFont = PDFPublishItem.DEFAULT_TEXT_FONT;
				PDFFooter = null;
				PDFFooterColor = com.ms.wfc.ui.Color.BLACK;
				PDFFooterFont = PDFPublishItem.DEFAULT_TEXT_FONT;
			}
		}

		private void embedModelInHTML()
		{

			// Does nothing when no save location is set.
			if (pdfSaveLocation != null && pdfSaveLocation.Length > 0)
			{
				String[] pdfFileName = new String[1];
				String[] pdfSaveFolder = new String[1];
				String[] fileExtension = new String[1];

				// Splits the PDF path into folder, bare name and extension through the one-element
				// out arrays.
				getFolderPathFileNameAndExtensionFromCompletePath(pdfSaveLocation, pdfSaveFolder, pdfFileName, fileExtension);

				// The HTML file goes in the PDF's folder and embeds the PDF by file name only, so
				// the two files must stay together. Example: folder C:\out, PDF name a and
				// htmlName page give C:\out\page.html with src "a.pdf".
				String pathForAllPdfs = pdfSaveFolder[0] + "\\" + htmlName + ".html";
				com.ms.wfc.io.File htmlFile = new com.ms.wfc.io.File(pathForAllPdfs, 2);
				htmlFile.writeStringChars("<html> <body> <EMBED src=\"" + pdfFileName[0] + ".pdf" + "\" width=\"980\" height=\"550\"></EMBED></body></html>");
				htmlFile.close();
				// Opens the page with its associated program, maximized.
				Shell32.ShellExecute(0, "open", pathForAllPdfs, null, null, SW_SHOWMAXIMIZED);

			}

		}

		private Array getFilePathsForConstituentsOfDesign(Array finalList)
		{
			// Only a design owner yields paths; otherwise finalList comes back as passed, null
			// when called with null. Any exception ends the walk and returns what was collected so
			// far.
			try
			{
				if (this.ownerBrowser is DesignEditor)
				{
					if (finalList == null)
						finalList = new Array();

					EngineeringContext context = ((DesignEditor)this.ownerBrowser).getContext();
					IEngineeringSession engSession = context.getEngineeringSession();
					getConstituents(engSession, finalList);
				}
			}
			catch (System.Exception)
			{
			}
			return finalList;
		}

		private void getConstituents(IEngineeringSession parentSession, Array finalList)
		{
			// Depth-first: each child is added after the constituents of an assembly child, and
			// the session itself is added last.
			Sequence childrenSessions = parentSession.getChildSessions();
			ForwardIterator ptr = childrenSessions.start();

			while (!ptr.atEnd())
			{
				IEngineeringSession session = (IEngineeringSession)ptr.nextElement();

				// The cast to IDesignSession is outside the inner try, so a child of another kind
				// throws to the caller's catch.
				if (((IDesignSession) session).getWorkspace().getOwnedDesign() is IDesignAssembly)
					getConstituents(session, finalList);

				RepositoryVersionReference repRef = session.getCurrentVersion();

				try
				{
					// Path is the display folder reference with '/' turned into '\', then the item
					// name and extension; a failure to parse skips only that entry.
					ReferenceParser parser = new ReferenceParser(repRef.getItemReference());
					System.String path = parser.getFolderReferenceForDisplay();
					path = path.Replace('/', '\\');
					path = path + parser.getItemName() + ".AD_PRT";
					finalList.pushBack(path);
				}
				catch (System.Exception)
				{
				}
			}

			RepositoryVersionReference repRef1 = parentSession.getCurrentVersion();

			try
			{
				ReferenceParser parser1 = new ReferenceParser(repRef1.getItemReference());
				System.String path1 = parser1.getFolderReferenceForDisplay();
				path1 = path1.Replace('/', '\\');
				System.String extension = null;

				// The extension depends on whether this session has children: with 3 children it
				// gets ".AD_ASM", with none ".AD_PRT".
				if (childrenSessions.size() > 0)
					extension = ".AD_ASM";
				else
					extension = ".AD_PRT";

				path1 = path1 + parser1.getItemName() + extension;
				finalList.pushBack(path1);
			}
			catch (System.Exception)
			{
			}		
		}

		/// <summary>
		/// Publishes the wizard's choices as one PDFPublishItem: a preview goes to a temporary file (deleted when the
		/// wizard closes), else to pdfSaveLocation, appended when the user chose so. launch opens the PDF afterwards;
		/// from the HTML page (executedFrom PUBLISH_TO_HTML) the page that embeds the PDF is written and opened instead.
		/// </summary>
		private void publish(bool preview, bool launch)
		{
			PDFPublishItem item = new PDFPublishItem();
			// Inches to PDF units: the default 8.5 x 11 becomes 612 x 792.
			item.pageWidth = pageWidth * PDF_UNITS_CONVERSION_FACTOR;
			item.pageHeight = pageHeight * PDF_UNITS_CONVERSION_FACTOR;
			item.selectedTemplate = selectedTemplate;
			item.isExplodedView = isExplodedView();
			item.explodedViewName = getExplodedViewName();
			item.publishInExplodedState = publishInExplodedState;
			item.addSteps = bAddStepsOnPDF;
			item.stepsTextFont = stepsTextFont;
			item.stepsTextColor = stepsTextColor;
			// A properties table is requested only when at least one ID was chosen; an empty array
			// counts as none.
			item.publishDesignProperties = designPropertiesIDs != null && designPropertiesIDs.Length > 0;
			item.publishPhysicalProperties = physicalPropertiesIDs != null && physicalPropertiesIDs.Length > 0;
			if (savedViewNamesToBePublished != null)
				item.savedViewNames = (Array) savedViewNamesToBePublished;
			// A non-empty page title replaces the model title; null or "" falls back to
			// modelTitle.
			item.modelTitle = PDFPageTitle != null && PDFPageTitle.Length > 0 ? PDFPageTitle : modelTitle;
			item.modelTitleFont = PDFPageTitleFont;
			item.modelTitleColor = PDFPageTitleColor;
			item.footer = PDFFooter;
			item.footerFont = PDFFooterFont;
			item.footerColor = PDFFooterColor;
			item.text1 = PDFText1;
			item.text1Font = PDFText1Font;
			item.text1Color = PDFText1Color;
			item.text2 = PDFText2;
			item.text2Font = PDFText2Font;
			item.text2Color = PDFText2Color;
			item.imageToBePublished = imageToBePublished;
			item.logoToBePublished = logoImagePath;
			launchPDF = launch || preview;

			String pdfFilePath = pdfSaveLocation;
			if (preview)
			{
				// createTempFile creates a uniquely named file in the system temp folder. The item
				// is mapped to that path so the file can be found later.
				pdfFilePath = java.io.File.createTempFile("pdf", ".pdf").getPath();
				PDFPublishItemToPDFFilePaths.put(item, pdfFilePath);
			}
			// The flag is reset in finally, so an exception during publishing cannot leave it set.
			isPublishingInProgress = true;
			try
			{
				openPDFInThread(pdfFilePath, preview, item);
			}
			finally
			{
				isPublishingInProgress = false;
			}
			// Only a real publish saves directory and template paths and, from the HTML command,
			// writes and opens the HTML page.
			if (!preview)
			{
				savePDFDirectoryPath(pdfSaveLocation);
				saveLogoAndImageTemplatePaths();
				if (executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML)
				{
					saveHTMLDirectoryPath();
					embedModelInHTML();
				}
			}
		}

		/// <summary>
		/// Publishes one item to pdfFilePath through the mediator, with the view of the owner's active canvas
		/// (snapshot area and camera), and shows the errors the publishing reports.
		/// </summary>
		private void publishItem(PDFPublishItem item, String pdfFilePath, bool preview)
		{
			// Without a viewer or active canvas, the snapshot keeps the page size in PDF units,
			// the camera sits at the origin, clipping distances are 0, scale is 1, and the view is
			// not in perspective.
			com.renvonix.ui.directX.GeometryListenerContext listenerContext = ownerBrowser.getViewer() != null ? ownerBrowser.getViewer().getListenerContext() : null;
			com.renvonix.ui.directX.GeometryCanvas canvas = listenerContext != null ? listenerContext.getActiveCanvas() : null;
			int[] width = new int[] { (int) item.pageWidth };
			int[] height = new int[] { (int) item.pageHeight };
			if (canvas != null)
				getSnapshotWidthAndHeightFromSelectedTemplate(canvas.getWidth(), canvas.getHeight(), width, height, item);
			get3DViewportCoordinatesFromImageDimensions(width[0], height[0], item);
			// PDF y grows upward, so the logo's top is the page height minus the top margin.
			// Example: height 792 and marginTop 36 give top 756 and bottom 681.
			if (logoImagePath != null)
			{
				logoWidth = LOGO_WIDTH;
				logoHeight = LOGO_HEIGHT;
				logoLeft = item.marginLeft;
				logoTop = (int) item.pageHeight - item.marginTop;
				logoRight = logoLeft + LOGO_WIDTH;
				logoBottom = logoTop - LOGO_HEIGHT;
			}
			int[] fileIOError = new int[1];
			String[] publishingError = new String[1];
			Array defectivePartList = new Array();
			// Model files are attached only when requested; otherwise null is passed.
			Array constituentFilePaths = attachModelToPDF ? getFilePathsForConstituentsOfDesign(null) : null;
			double front = canvas != null ? canvas.getFrontClippingPlaneDistanceFromCamera() : 0;
			// Both drawing templates bypass the mediator, so fileIOError stays 0 and
			// defectivePartList stays empty for them.
			if (item.selectedTemplate == PDFPublishItem.DRAWING_ONLY_FULL_PAGE_TEMPLATE || item.selectedTemplate == PDFPublishItem.DRAWING_ONLY_HALF_PAGE_AND_TEXT_TEMPLATE)
				publishDrawing(pdfFilePath, publishingError);
			else
				mediator.publishToPDF(preview, pdfFilePath, overwriteAppendResult != APPEND, constituentFilePaths, additionalAttachFilePaths, physicalPropertiesIDs, designPropertiesIDs,
					logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, true, item,
					canvas != null && canvas.isUsingPerspective(), 0xFFFFFF, 0xFFFFFF, canvas != null ? canvas.getCameraPosition() : new com.renvonix.geometry.PointXYZ(0, 0, 0), new com.renvonix.geometry.PointXYZ(0, 0, 0),
					front, canvas != null ? front + canvas.getVisibleSpan() : 0, canvas != null ? canvas.getFieldOfView() : 0, canvas != null ? canvas.getScaleFactor() : 1, (double) width[0] / height[0],
					savedViewNamesToBePublished, savedViewNamesWithButtonsToBePublished, ClientContext.getSingleton().isXpress(), fileIOError, publishingError, defectivePartList, launchPDF, sendForReview);
			// A file I/O error hides any publishing message, while defective parts are listed in
			// either case.
			if (fileIOError[0] != 0)
				displayFileIOError(fileIOError[0]);
			else if (publishingError[0] != null)
				FlatMessageBox.show(publishingError[0], MESSAGE_BOX_TITLE);
			if (defectivePartList.size() > 0)
				displayDefectivePartsList(defectivePartList);
		}

		/// <summary>
		/// A drawing needs no 3D model: its active sheet is printed, as PRINT_DRAWING prints it, onto the device context
		/// of a PDF printer (page size and layout of the wizard) writing pdfFilePath. A printer that can't be had comes
		/// back as the publishing's error code, whose message goes into publishingError[0].
		/// </summary>
		private void publishDrawing(String pdfFilePath, String[] publishingError)
		{
			int[] printer = new int[1];
			int[] errorCode = new int[1];
			// Orientation follows the inch sizes: 11 x 8.5 is landscape, and 8.5 x 11 or a square
			// page is portrait.
			int hDC = mediator.getPDFPrinterDC(ownerBrowser.getHandle(), pageWidth, pageHeight, pageWidth > pageHeight ? PDFPublishItem.PDF_LANDSCAPE : PDFPublishItem.PDF_POTRAIT, printer, errorCode);
			if (errorCode[0] != 0)
			{
				publishingError[0] = com.renvonix.publishing.PDFPublishingPackage.getStringFromErrorCode((PDFPublishUtilsLib.ADToPDFErrorConstant) errorCode[0]);
				return;
			}
			DOCINFO docInfo = new DOCINFO();
			docInfo.lpszDocName = getSessionName();
			// In DOCINFO, lpszOutput sends the print job's output to pdfFilePath, and lpszDocName
			// names the job after the session.
			docInfo.lpszOutput = pdfFilePath;
			// The PDF is opened only when printing succeeds and launchPDF was set by publish.
			if (com.renvonix.drawing.app.DrawingCommandFactory.PrintDrawingCommand.printSheets((DrawingBrowser) ownerBrowser, hDC, docInfo, null, false, true, false) && launchPDF)
				mediator.openPDFFile(pdfFilePath);
		}

		private void openPDFInThread(String pdfFilePath, bool preview, PDFPublishItem itemToBePublished)
		{
			// A null or empty path, such as an unset save location, publishes nothing.
			if (pdfFilePath != null && pdfFilePath.Length > 0)
			{
				PublishTask PDFPublishingThread
				 = new PublishTask(this, itemToBePublished, pdfFilePath, preview);

				// run() executes the task on the calling thread, so publish waits for it before
				// clearing isPublishingInProgress.
				new java.lang.Thread(PDFPublishingThread).run();
			}
		}

	}
}
