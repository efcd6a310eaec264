using System;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;

namespace com.renvonix.ui
{
	/// <summary>
	/// This add-in allows the user to publish their drawings and parts/assemblies to a PDF file.
	/// </summary>
	public partial class PDFPublishingWizard : StandardPage
	{
		#region Form Initialization, OnDisposed
		/// <summary>
		/// Tab order follows the order in which the buttons are set up below, so back, next,
		/// cancel, publish and help get indices 0 to 4, and the counter reaches 5 before it is
		/// passed on.
		/// </summary>
		private void initForm()
		{
			this.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			this.setClientSize(new Point(385, 365));
			this.setMaximizeBox(false);
			this.setStartPosition(FormStartPosition.CENTER_SCREEN);

			this.setText(
				com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Title"));

			int nextTabIndex = 0;

			bool isHelpAvailable = com.renvonix.utils.ApplicationContext.isHelpAvailable();

			// initialize the controls
			backButton.setControlID("backButton");
			backButton.setTabIndex(nextTabIndex++);
			backButton.setTabStop(true);
			// With help shown, the row shifts 24 pixels left to leave room for the help button at
			// 355. Each button is 88 wide with an 8-pixel gap, so the left edges step by 96: 58,
			// 154, 250 with help, or 82, 178, 274 without.
			if (isHelpAvailable)
				backButton.setLocation(
					new Point(58, 340));
			else
				backButton.setLocation(
					new Point(82, 340));
			backButton.setSize(
				new Point(88, 24));
			backButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Back"));
			backButton.setEnabled(false);
			backButton.setVisible(false);
			// The handler is bound by method name, so renaming onBackClicked breaks the click
			// without a compile error.
			backButton.addOnClick(
				new com.ms.wfc.core.EventHandler(this, "onBackClicked"));

			nextButton.setControlID("nextButton");
			nextButton.setTabIndex(nextTabIndex++);
			nextButton.setTabStop(true);
			if (isHelpAvailable)
				nextButton.setLocation(
					new Point(154, 340));
			else
				nextButton.setLocation(
					new Point(178, 340));
			nextButton.setSize(
				new Point(88, 24));
			nextButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Next"));
			nextButton.setEnabled(true);
			nextButton.addOnClick(
				new com.ms.wfc.core.EventHandler(this, "onNextClicked"));

			cancelButton.setControlID("cancelButton");
			cancelButton.setTabIndex(nextTabIndex++);
			cancelButton.setTabStop(true);
			if (isHelpAvailable)
				cancelButton.setLocation(
					new Point(250, 340));
			else
				cancelButton.setLocation(
					new Point(274, 340));
			cancelButton.setSize(
				new Point(88, 24));
			cancelButton.setText(
				com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Cancel"));
			cancelButton.setEnabled(true);
			cancelButton.addOnClick(
				new com.ms.wfc.core.EventHandler(this, "onCancelClicked"));

			publishButton.setControlID("publishButton");
			publishButton.setTabIndex(nextTabIndex++);
			publishButton.setTabStop(true);
			// Publish takes the same slot as Next, and it starts hidden and disabled. Only one of
			// the two is meant to show at a time, or they will overlap.
			if (isHelpAvailable)
				publishButton.setLocation(
					new Point(154, 340));
			else
				publishButton.setLocation(
					new Point(178, 340));
			publishButton.setSize(
				new Point(88, 24));
			publishButton.setText(
				com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_Publish"));
			publishButton.setEnabled(false);
			publishButton.setVisible(false);
			publishButton.addOnClick(
				new com.ms.wfc.core.EventHandler(this, "onPublishClicked"));

			helpButton.setControlID("helpButton");
			helpButton.setTabIndex(nextTabIndex++);
			helpButton.setTabStop(true);
			// Starts at 355 and is 23 wide, so it ends at 378, inside the 385-wide client area set
			// above.
			helpButton.setLocation(new Point(355, 340));
			helpButton.setSize(new Point(23, 24));
			helpButton.setVisible(isHelpAvailable);
			helpButton.setEnabled(isHelpAvailable);

			helpButton.setImageList(
				com.renvonix.executive.locale.LImageList.getLocalizedImageList("HELP_ICONS"));
			helpButton.setImageIndex(
				com.renvonix.executive.locale.LInteger.getLocalizedInteger("HELP_BUTTON_ICON"));
			helpButton.addOnClick(
				new com.ms.wfc.core.EventHandler(this, "onHelpClicked"));

			// add the controls
			setNewControls(new Control[] { backButton, nextButton, cancelButton, publishButton, helpButton });

			// do the state handling
			handleButtonStates(nextTabIndex);
		}
		#endregion
		#region class OverriteAppendMessage

		/// <summary>
		/// Writes the user's choice into the wizard's overwriteAppendResult: 0 means overwrite, 1
		/// means append and 2 means cancel.
		/// </summary>
		private class OverwriteAppendDialog : Form
		{
			private const int MESSAGE_TEXT_ALIGN = 17;

			private FlatLabel overriteAppendMessage;

			private FlatButton overwriteButton;
			private FlatButton appendButton;
			private FlatButton cancelButton;

			// this flag tells us if the dialog was closed by the
			// user (closedByUser = true) or by the explicit calling
			// of the close() method (closedByUser = false).
			private bool closedByUser;

			private PDFPublishingWizard pdfPublisher;
			
			public OverwriteAppendDialog(PDFPublishingWizard pdfPublisher)
			{
				this.pdfPublisher = pdfPublisher;
				overriteAppendMessage = new EditControlFlatLabel();
				overwriteButton = new FlatButton();
				appendButton = new FlatButton();
				cancelButton = new FlatButton();
				
				// Starts as true, so any close that is not done through one of the three buttons,
				// such as the title-bar close box, counts as cancel.
				closedByUser = true;
				
				initDialog();
			}
			
			private void onOverwriteClicked(Object source, Event e)
			{
				// overwrite
				pdfPublisher.overwriteAppendResult = 0;
				// Cleared before close() so that onDialogClosed, which runs during the close,
				// keeps the value just stored instead of replacing it with cancel.
				closedByUser = false;
				this.close();
			}
			
			private void onAppendClicked(Object source, Event e)
			{
				// append
				pdfPublisher.overwriteAppendResult = 1;
				closedByUser = false;
				this.close();
			}
			
			private void onCancelClicked(Object source, Event e)
			{
				// cancel
				pdfPublisher.overwriteAppendResult = 2;
				closedByUser = false;
				this.close();
			}
			
			/// <summary>
			/// Stores cancel only when no button stored a result first.
			/// </summary>
			private void onDialogClosed(Object source, Event e)
			{
				if (closedByUser)
				{
					// cancel
					pdfPublisher.overwriteAppendResult = 2;
				}
			}
			
			private void initDialog()
			{
				this.setSize(330, 200);
				this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_OverwriteAppendDialog_Title"));
				this.setStartPosition(FormStartPosition.CENTER_SCREEN);

				// add the closed event handler
				this.addOnClosed(new com.ms.wfc.core.EventHandler(this, "onDialogClosed"));
				
				this.setIcon((Icon)com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
				
				overriteAppendMessage.setControlID("overriteAppendMessage");
				overriteAppendMessage.setLocation(new Point(8, 11));
				overriteAppendMessage.setSize(new Point(306, 110));
				overriteAppendMessage.setTabStop(false);
				overriteAppendMessage.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_OverwriteAppendDialog_Message"));
				// The message label is 306 by 110 so that long localized text can wrap above the
				// button row at y = 130.
				overriteAppendMessage.setTextAlign(MESSAGE_TEXT_ALIGN);
				overriteAppendMessage.setEnabled(true);
				
				overwriteButton.setControlID("overwriteButton");
				overwriteButton.setTabStop(true);
				overwriteButton.setTabIndex(0);
				overwriteButton.setLocation(new Point(8, 130));
				overwriteButton.setSize(new Point(98, 28));
				overwriteButton.setEnabled(true);
				overwriteButton.setText(
					com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_OverwriteAppendDialog_Overwrite_Button"));
				overwriteButton.addOnClick(
					new com.ms.wfc.core.EventHandler(this, "onOverwriteClicked"));
				
				appendButton.setControlID("appendButton");
				appendButton.setTabStop(true);
				appendButton.setTabIndex(1);
				appendButton.setLocation(new Point(112, 130));
				appendButton.setSize(new Point(98, 28));
				appendButton.setEnabled(true);
				appendButton.setText(
					com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_OverwriteAppendDialog_Append_Button"));
				appendButton.addOnClick(
					new com.ms.wfc.core.EventHandler(this, "onAppendClicked"));
				
				cancelButton.setControlID("appendButton");
				cancelButton.setTabStop(true);
				cancelButton.setTabIndex(2);
				// The three buttons are 98 wide, 6 apart, at x = 8, 112 and 216, so the last one
				// ends at 314. This matches the right edge of the message label.
				cancelButton.setLocation(new Point(216, 130));
				cancelButton.setSize(new Point(98, 28));
				cancelButton.setEnabled(true);
				cancelButton.setText(
					com.renvonix.executive.locale.LString.getLocalizedString("DLG_PDFPublishingWizard_OverwriteAppendDialog_Cancel_Button"));
				cancelButton.addOnClick(
					new com.ms.wfc.core.EventHandler(this, "onCancelClicked"));

				// Sets the controls of this form.
				this.setNewControls(new Control[] {overriteAppendMessage, overwriteButton,
													appendButton, cancelButton});
			}
			
			#region class EditControlFlatLabel 
			
			/// <summary>
			/// A label whose native window is created with an extra static-control style bit added
			/// to whatever the base class asks for.
			/// </summary>
			public class EditControlFlatLabel : FlatLabel
			{
				private const int SS_EDITCONTROL = 0x2000;

				public override CreateParams getCreateParams()
				{
					CreateParams createParams = base.getCreateParams();
					// Uses OR so the base styles are kept and only this bit is added.
					createParams.style = createParams.style | SS_EDITCONTROL;
					return createParams;
				}
			}
			
			#endregion
		}

		#endregion // class OverriteAppendMessage	
		#region class StepPage
		
		/// <summary>
		/// This base class defines the common behaviors and communication scheme
		/// for all of the steps in the publishing wizard.
		/// </summary>
		abstract private class StepPage : StandardPage
		{
			/// <summary>
			/// The wizard form this page adds itself to in createControls and removes itself from
			/// in destroyControls.
			/// </summary>
			public readonly StandardPage parentForm;
			private readonly com.fenvovio.jgl.Array controls;
			protected readonly PDFPublishingWizard pdfPublisher;

			public StepPage(PDFPublishingWizard pdfPublisher, StandardPage parentForm)
			{
				this.pdfPublisher = pdfPublisher;
				this.controls = new com.fenvovio.jgl.Array();
				this.parentForm = parentForm;

				this.setLocalizationMode(2);

				// create the control bounds for the things
				// that have already been created by the designer.
				// we have to do this since it appears that the designer
				// does not initialize the bounds within the form's InitializeComponents
				// method.

				this.setLocation(new Point(
					(int)(0.0 * LOGICAL_SCALE_X),
					(int)(5.0 * LOGICAL_SCALE_Y)));

				this.setSize(new Point(
					(int)(385.0 * LOGICAL_SCALE_X),
					(int)(325.0 * LOGICAL_SCALE_Y)));
			}

			#region Dynamic Control Construction
			/// <summary>
			/// This method will create the page specific controls on the
			/// publishing wizard form.  It is used to create the controls
			/// only when they are needed.
			/// </summary>
			public virtual void createControls(int[] nextTabIndex)
			{
				parentForm.add(this);
			}
			#endregion

			#region Wrapped Methods
			/// <summary>
			/// Controls placed on a page should go through these helpers rather than setLocation or
			/// setSize, so that they are scaled like the page itself. For example, x = 100 with a
			/// scale of 1.25 gives 125.
			/// </summary>
			public virtual void setControlLocation(Control control, Point location)
			{
				// Casting to int truncates, so fractional pixels are dropped rather than rounded.
				control.setLocation(new Point(
					(int)(PDFPublishingWizard.LOGICAL_SCALE_X * location.x),
					(int)(PDFPublishingWizard.LOGICAL_SCALE_Y * location.y)));
			}

			public virtual void setControlSize(Control control, Point size)
			{
				control.setSize(new Point(
					(int)(PDFPublishingWizard.LOGICAL_SCALE_X * size.x),
					(int)(PDFPublishingWizard.LOGICAL_SCALE_Y * size.y)));
			}

			/// <summary>
			/// requiredDataMessage needs at least one element. Slot 0 carries back the message to
			/// show when the method returns false. The base always accepts and leaves null.
			/// </summary>
			public virtual bool isDataSufficient(String[] requiredDataMessage)
			{
				requiredDataMessage[0] = null;
				return true;
			}

			/// <summary>
			/// This method is used to check whether a step is required for the current option of publishing
			/// </summary>
			/// <returns></returns>
			public virtual bool isRequired()
			{
				return true;
			}

			/// <summary>
			/// This method is used to destroy the dynamically created controls.
			/// </summary>
			public virtual void destroyControls()
			{
				parentForm.remove(this);
			}

			/// <summary>
			/// This method determines whether the control (fixed or floating)
			/// is licensed.
			/// </summary>
			/// <returns></returns>
			public virtual bool isLicensed()
			{
				return true;
			}
			
			/// <summary>
			/// This method determines whether the assembly is in the exploded mode or not.
			/// </summary>
			/// <returns> 
			/// <b>true</b> if the assembly is exploded; <b>false</b> otherwise.
			/// </returns>
			public virtual bool isAssemblyExploded()
			{
				// The cast fails with InvalidCastException if the engineering session is not a
				// design session.
				com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)pdfPublisher.ownerBrowser.getEngineeringContext().getEngineeringSession();
				return designSession.getCurrentAssemblyExplodedView().isExploded();
			}
			
			/// <summary>
			/// For most of the publishing wizard steps, we need to open up a file dialog to
			/// be able to browse files. Because of the line:
			/// 
			/// 	setClientSize(new Point(385, 365));
			/// 
			/// at the function initForm(), the click on the OpenFileDialog creates the weird
			/// ArgumentOutOfRangeException. See this link:
			/// 
			/// http://www.xtremedotnettalk.com/showthread.php?t=18899
			/// 
			/// This method makes sure that all the OpenFileDialog instances share the same initial
			/// properties.
			/// </summary>
			/// <param name="extension"></param>
			/// <param name="filter"></param>
			/// <param name="filterIndex"></param>
			/// <param name="initialDirectory"></param>
			/// <param name="title"></param>
			/// <param name="multiSelect"></param>
			/// <returns></returns>
			public virtual string[] showFileOpenDialog(string extension, string filter, int filterIndex,
				string initialDirectory, string title, bool multiSelect)
			{
				// A new dialog is made on every call, so no selection or filter state carries over
				// between calls.
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

				openFileDialog.AddExtension = true;
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = extension;
				// The filter string is passed through the wizard's ensureCorrectFilter before use.
				openFileDialog.Filter = PDFPublishingWizard.ensureCorrectFilter(filter);
				openFileDialog.FilterIndex = filterIndex;
				openFileDialog.InitialDirectory = initialDirectory;
				openFileDialog.Multiselect = multiSelect;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = title;
				openFileDialog.ValidateNames = true;

				// Returns null on cancel. Otherwise it always returns an array, which holds a
				// single entry when multiSelect is false.
				if (openFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
					return openFileDialog.FileNames;
				else
					return null;
			}

			/// <summary>
			/// This method is used to show the FontDialog.
			/// </summary>
			/// <returns>
			/// Font The font displayed in the FontDialog	
			/// </returns>
			public virtual Font showFontDialog(Font defaultFont, Color[] fontColor)
			{
				FontDialog fontDialog = new FontDialog();
				fontDialog.setFont(defaultFont);
				fontDialog.setShowEffects(true);
				fontDialog.setFontMustExist(true);
				fontDialog.setColor(fontColor[0]);
				fontDialog.setShowColor(true);
				fontDialog.setTrueTypeOnly(true);
				fontDialog.setScalableOnly(true);
				fontDialog.setAllowVerticalFonts(false);
				fontDialog.setAllowVectorFonts(false);

				// On cancel, defaultFont is returned and fontColor[0] is left as it was.
				if (fontDialog.showDialog() == DialogResult.OK)
				{
					fontColor[0] = fontDialog.getColor();
					return fontDialog.getFont();
				} // end if
				else
					return defaultFont;
			}

			/// <summary>
			/// This method is used to get a default file name. This method
			/// returns null if there is no default file name.
			/// </summary>
			/// <returns>
			/// The default file name. null if there is no default file name
			/// </returns>
			public virtual string getDefaultFileName()
			{
				string initialSaveLocation = pdfPublisher.getInitialSaveLocation();
				string dwgName = null;
				if (pdfPublisher.isExplodedView())
					dwgName = pdfPublisher.getExplodedViewName();
				else
					dwgName = pdfPublisher.getSessionName();
				return initialSaveLocation + "\\" + dwgName + ".pdf";
			}
			#endregion Wrapped Methods

			#region Global Initializations
			/// <summary>
			/// Called to fill the page's controls from the wizard's stored values.
			/// </summary>
			public abstract void loadControlsData();

			/// <summary>
			/// Called to copy the page's control values back into the wizard.
			/// </summary>
			public abstract void storeControlsData();

			public abstract void initUIScheme();
			#endregion Global Initializations
		}
		
		#endregion // class StepPage
		#region class TemplateSelectionPage
		
		/// <summary>
		/// This step is used to specify the output template to be
		/// used during the writing of the PDF file.
		/// </summary>
		private partial class TemplateSelectionPage : PDFPublishingWizard.StepPage
		{

			private readonly ImageList templateIconList;

			#region Page Initialization, OnDisposing

			private FlatLabel selectTemplatesLabelGeneralTab;
			private FlatLabel selectTemplatesLabelModelTab;
			private FlatLabel selectTemplatesLabel2DTab;
			private ImageButton modelOnlyFullPageButton;
			private RenvonixToolTip modelOnlyFullPageToolTip;
			private ImageButton modelOnlyHalfPageButton;
			private RenvonixToolTip modelOnlyHalfPageToolTip;
			private ImageButton explodedViewOnlyFullPageButton;
			private RenvonixToolTip explodedViewOnlyFullPageToolTip;
			private ImageButton explodedViewOnlyHalfPageButton;
			private RenvonixToolTip explodedViewOnlyHalfPageToolTip;
			private ImageButton explodedViewWithStepsHalfPageButton;
			private RenvonixToolTip explodedViewWithStepsHalfPageToolTip;
			private ImageButton explodedViewWithStepsOnLeftButton;
			private RenvonixToolTip explodedViewWithStepsOnLeftToolTip;
			private ImageButton modelWithOneTextBoxButton;
			private RenvonixToolTip modelWithOneTextBoxToolTip;
			private ImageButton modelWithTwoTextBoxesButton;
			private RenvonixToolTip modelWithTwoTextBoxesToolTip;
			private ImageButton modelWithInteractiveBOMButton;
			private RenvonixToolTip modelWithInteractiveBOMToolTip;
			private ImageButton explodedViewWithStepsOnLeftAndTextButton;
			private RenvonixToolTip explodedViewWithStepsOnLeftAndTextToolTip;
			private FlatLabel BOMTemplatesLabel;
			private FlatLabel drawingTemplatesLabel;
			private ImageButton drawingOnlyFullPageButton;
			private RenvonixToolTip drawingOnlyFullPageToolTip;
			private ImageButton BOMOnlyFullPageButton;
			private RenvonixToolTip BOMOnlyFullPageToolTip;
			private ImageButton coverPageButton;
			private RenvonixToolTip coverPageToolTip;
			private ImageButton imageAndTextButton;
			private RenvonixToolTip imageAndTextToolTip;
			private ImageButton textOnlyFullPageButton;
			private RenvonixToolTip textOnlyFullPageToolTip;
			private FlatTabControl tabControl;
			private StandardTabPage model3DTemplatesPage;
			private StandardTabPage BOMAndDrawingTemplatesPage;
			private StandardTabPage generalTemplatesPage;	
			private bool isDestroyingControls;

			public TemplateSelectionPage(PDFPublishingWizard pdfPublisher, StandardPage parentForm)
				: base(pdfPublisher, parentForm)
			{
				// the template icons image list
				this.templateIconList =
					com.renvonix.executive.locale.LImageList.getLocalizedImageList("PUBLISHING_TEMPLATE_ICONS");

				#region Components

				this.selectTemplatesLabelGeneralTab = new FlatLabel();
				this.selectTemplatesLabelModelTab = new FlatLabel();
				this.selectTemplatesLabel2DTab = new FlatLabel();
				this.modelOnlyFullPageButton = new ImageButton();
				this.modelOnlyFullPageToolTip = new RenvonixToolTip();
				this.modelOnlyHalfPageButton = new ImageButton();
				this.modelOnlyHalfPageToolTip = new RenvonixToolTip();
				this.explodedViewOnlyFullPageButton = new ImageButton();
				this.explodedViewOnlyFullPageToolTip = new RenvonixToolTip();
				this.explodedViewOnlyHalfPageButton = new ImageButton();
				this.explodedViewOnlyHalfPageToolTip = new RenvonixToolTip();
				this.explodedViewWithStepsHalfPageButton = new ImageButton();
				this.explodedViewWithStepsHalfPageToolTip = new RenvonixToolTip();
				this.explodedViewWithStepsOnLeftButton = new ImageButton();
				this.explodedViewWithStepsOnLeftToolTip = new RenvonixToolTip();
				this.modelWithOneTextBoxButton = new ImageButton();
				this.modelWithOneTextBoxToolTip = new RenvonixToolTip();
				this.modelWithTwoTextBoxesButton = new ImageButton();
				this.modelWithTwoTextBoxesToolTip = new RenvonixToolTip();
				this.modelWithInteractiveBOMButton = new ImageButton();
				this.modelWithInteractiveBOMToolTip = new RenvonixToolTip();
				this.explodedViewWithStepsOnLeftAndTextButton = new ImageButton();
				this.explodedViewWithStepsOnLeftAndTextToolTip = new RenvonixToolTip();
				this.BOMTemplatesLabel = new FlatLabel();
				this.drawingTemplatesLabel = new FlatLabel();
				this.drawingOnlyFullPageButton = new ImageButton();
				this.drawingOnlyFullPageToolTip = new RenvonixToolTip();
				this.BOMOnlyFullPageButton = new ImageButton();
				this.BOMOnlyFullPageToolTip = new RenvonixToolTip();
				this.coverPageButton = new ImageButton();
				this.coverPageToolTip = new RenvonixToolTip();
				this.imageAndTextButton = new ImageButton();
				this.imageAndTextToolTip = new RenvonixToolTip();
				this.textOnlyFullPageButton = new ImageButton();
				this.textOnlyFullPageToolTip = new RenvonixToolTip();
				this.tabControl = new FlatTabControl();
				this.model3DTemplatesPage = new StandardTabPage();
				this.BOMAndDrawingTemplatesPage = new StandardTabPage();
				this.generalTemplatesPage = new StandardTabPage();
				// Starts false, because no controls have been destroyed when the page is built.
				this.isDestroyingControls = false;

				#endregion // Components

				// setup the controls
				initStepPage();
			
				// this is needed (i.e. the page does not appear without this
				// and it appears haphazzardly with it) apparently due to
				// the fact that the page contains no components initally.
				this.setLayout(0);
				
			} // end constructor

			#endregion // Page Initialization, OnDisposing

			public override void initUIScheme()
			{
			}

			public override void loadControlsData()
			{
				// The button states are recomputed every time the page is loaded, because the
				// available templates can depend on state that may have changed since the last
				// visit.
				updateButtonStates();
			}

			public override void storeControlsData()
			{
			}

			public override bool isRequired()
			{
				// The step is skipped only when executedFrom is PUBLISH_TO_HTML; every other value keeps the
				// template step in the wizard.
				return pdfPublisher.executedFrom != PublishPDFCommandFactory.PUBLISH_TO_HTML;
			}
		}
		#endregion // class TemplateSelectionPage
	}
}
