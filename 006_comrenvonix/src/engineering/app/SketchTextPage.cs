/*
 * Presents a dialog page that edits one sketch text figure through a SketchTextMediator, and
 * writes each user change straight into the mediator's TextFigureUV or its parameters. The
 * constructor runs three steps in order: initForm builds and lays out the controls, initMediator
 * creates the decorators and the page helper and then fills the controls through populateDialog,
 * and initResources fills the font list. A shared isEditing flag guards every handler. Change
 * events raised while the page itself is writing to controls, or while another handler is running,
 * return without touching the mediator. Three EquationDecorator subclasses bind the size,
 * line-spacing and angle edits to mediator parameters. The PageHelper subclass repopulates the
 * page on updates, cancels it when the mediator is no longer active, and on OK either defers to
 * the base helper or applies the mediator.
 */
namespace com.renvonix.engineering.app
{
	using System;
	using com.renvonix.client;
	using com.renvonix.engineering.client;
	using com.renvonix.engineering.ui;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.parametrics;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.ms.com;
	using com.ms.vjsharp.lang;
	using com.ms.win32;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;

	/// <summary>
	/// Editing form for Sketch Text
	/// </summary>
	public class SketchTextPage : StandardPage
	{
		/// <summary>
		/// initMediator casts this value to DesignEditor for each decorator, so at runtime it must
		/// be a DesignEditor or construction throws an InvalidCastException.
		/// </summary>
		private com.renvonix.ui.StandardBrowser owner = null;
		/// <summary>
		/// Taken from listener.getContext() in the constructor and handed to the size, line-spacing
		/// and angle edits before their decorators are built.
		/// </summary>
		public com.renvonix.engineering.client.EngineeringContext blockDefinitionContext;

		public SketchTextMediator sketchTextMediator;
		public BlockListener listener;
		/// <summary>
		/// Re-entry guard shared by populateDialog and every change handler. While it is true,
		/// change events fired by programmatic writes to controls return at once instead of writing
		/// back to the mediator.
		/// </summary>
		public bool isEditing;
		/// <summary>
		/// True when the figure's font family resolved to an installed family. When false, the text
		/// and style controls are disabled and the font combo carries an extra placeholder entry at
		/// its end.
		/// </summary>
		private bool isFontInstalled = true;
		/// <summary>
		/// Created in initMediator before populateDialog runs, because populateDialog ends with
		/// helper.checkDialogOk(); it stays null until then.
		/// </summary>
		private PageHelper helper;
		private int oldSelectionStart;
		private int oldSelectionEnd;
		public RenvonixToolTip dialogTooltip = new RenvonixToolTip();

		private FlatEdit textFlatEdit = new FlatEdit();
		private FlatGroupBox fontGroupBox = new FlatGroupBox();
		private FlatComboBox fontFamilyCombo = new FlatComboBox();

		/// <summary>
		/// One image list serves the bold, italic, orientation and angle buttons; each button picks
		/// its image by a localized index.
		/// </summary>
		private ImageList fontImageList = LImageList.getLocalizedImageList("FONT_OPTIONS_IMAGES");

		private ImageButton boldImageButton = new ImageButton();
		private ImageButton italicImageButton = new ImageButton();

		private ImageButton leftToRightImageButton = new ImageButton();
		private ImageButton rightToLeftImageButton = new ImageButton();

		ImageList alignImageList = LImageList.getLocalizedImageList("ALIGN_OPTIONS_IMAGES");

		private ImageButton alignCenterImageButton = new ImageButton();
		private ImageButton alignLeftImageButton = new ImageButton();
		private ImageButton alignRightImageButton = new ImageButton();

		private FlatGroupBox sizeGroupBox = new FlatGroupBox();
		private FlatLabel sizeLabel = new FlatLabel();
		private DistanceEdit sizeEdit = new DistanceEdit();
		private EquationDecorator sizeDecorator;
		private FlatLabel lineSpacingLabel = new FlatLabel();
		private DistanceEdit lineSpacingEdit = new DistanceEdit();
		private EquationDecorator lineSpacingDecorator;
		private FlatPictureBox nominalHeightPictureBox = new FlatPictureBox();
		private FlatRadioButton nominalHeightRadioButton = new FlatRadioButton();
		private FlatPictureBox maximumHeightPictureBox = new FlatPictureBox();
		private FlatRadioButton maximumHeightRadioButton = new FlatRadioButton();

		private FlatGroupBox angleGroupBox = new FlatGroupBox();
		private ImageButton textAngle0ImageButton = new ImageButton();
		private ImageButton textAngle180ImageButton = new ImageButton();
		private ImageButton textAngle90ImageButton = new ImageButton();
		private ImageButton textAngle270ImageButton = new ImageButton();
		private AngleEdit angleEdit = new AngleEdit();
		private EquationDecorator angleDecorator;

		private FlatButton explodeButton = new FlatButton();

		/// <summary>
		/// Dialog constructor
		/// </summary>
		private SketchTextPage(com.renvonix.ui.StandardBrowser owner, BlockListener listener, SketchTextMediator sketchTextMediator)
		{
			this.setLocalizationMode(2);
			this.owner = owner;
			this.listener = listener;
			this.sketchTextMediator = sketchTextMediator;

			this.blockDefinitionContext = listener.getContext();
			this.setLocalizationMode(2);

			// Each measurement edit gets the block context here, before initMediator wraps it in a
			// decorator.
			this.sizeEdit.setContext(this.blockDefinitionContext);
			this.lineSpacingEdit.setContext(this.blockDefinitionContext);
			this.angleEdit.setContext(this.blockDefinitionContext);

			// The order matters: initMediator needs the controls from initForm, and it runs
			// populateDialog before initResources fills the font combo.
			this.initForm();
			this.initMediator(sketchTextMediator);
			this.initResources();

			setHelpID("SketchText");
			this.setLayout(0);
		}

		/// <summary>
		/// Show the sketh text dialog
		/// </summary>
		/// <param name="owner">Design editor the dialog owner</param>
		/// <param name="listener">Block listener</param>
		/// <param name="context">Block definition context</param>
		/// <param name="isEditing">True if this is an edit operation, false if this is a create operation</param>
		public static void show(com.renvonix.ui.StandardBrowser owner, BlockListener listener, BlockDefinitionContext context, bool isEditing)
		{
			// Builds the page around the mediator held by the block definition context, then shows
			// it modally through PageHelper with the page's own helper.
			SketchTextPage sketchTextPage = new SketchTextPage(owner, listener, context.getSketchTextMediator());
			sketchTextPage.sketchTextMediator = context.getSketchTextMediator();

			// When editing, the dialog offers only OK; when creating, it offers OK and Cancel.
			// SketchTextPage_helper.processOk then either defers to the base helper or applies the
			// mediator.
			if (isEditing)
			{
				PageHelper.showPageInDialog(owner, sketchTextPage,
					sketchTextPage.helper, StandardDialog.OK);
			}
			else
			{
				PageHelper.showPageInDialog(owner, sketchTextPage,
					sketchTextPage.helper, StandardDialog.OKCANCEL);
			}
		}

		/// <summary>
		/// The OK state is checked again once the window handle exists, because the helper's dialog
		/// is only fully available at that point.
		/// </summary>
		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}

		/// <summary>
		/// After base disposal, each decorator is unlinked from its edit control by setting its
		/// buddy to null.
		/// </summary>
		public override void onDispose(Event e)
		{
			base.onDispose(e);
			sizeDecorator.setBuddy(null);
			lineSpacingDecorator.setBuddy(null);
			angleDecorator.setBuddy(null);
		}

		/// <summary>
		/// Stores the mediator, builds the three decorators and the helper, copies the text and its
		/// alignment into the edit, and finally calls populateDialog for all remaining control
		/// state.
		/// </summary>
		private void initMediator(SketchTextMediator sketchTextMediator)
		{
			this.sketchTextMediator = sketchTextMediator;

			sizeDecorator = new SketchTextPage_sizeDecorator(this, (com.renvonix.design.app.DesignEditor)this.owner, this.sizeEdit, sketchTextMediator);
			this.sizeDecorator.setControlID("sizeDecorator");

			lineSpacingDecorator = new SketchTextPage_lineSpacingDecorator(this, (com.renvonix.design.app.DesignEditor)this.owner, this.lineSpacingEdit, sketchTextMediator);
			this.lineSpacingDecorator.setControlID("lineSpacingDecorator");

			angleDecorator = new SketchTextPage_angleDecorator(this, (com.renvonix.design.app.DesignEditor)this.owner, this.angleEdit, sketchTextMediator);
			this.angleDecorator.setControlID("angleDecorator");

			// The mediator goes in twice: once as the generic Mediator for the PageHelper base,
			// and once typed for the helper's own field.
			helper = new SketchTextPage_helper(this, this, sketchTextMediator, sketchTextMediator);
			// A null font family means the figure names a font that is not installed.
			// initResources computes the same flag again from the same value.
			this.isFontInstalled = sketchTextMediator.getTextFigure().getFontFamily() != null;

			String label = sketchTextMediator.getText();
			this.textFlatEdit.setText(label);
			int horizontalAlignment = sketchTextMediator.getTextFigure().getHorizontalAlignment();
			// Any alignment other than LEFT or CENTER, including an unexpected value, shows the
			// edit right-aligned.
			if (horizontalAlignment == com.renvonix.utils.TextBundle.LEFT)
				this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
			else if (horizontalAlignment == com.renvonix.utils.TextBundle.CENTER)
				this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);
			else
				this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);

			populateDialog();
		}
		/// <summary>
		/// Refreshes every control from the mediator's current figure. It is called once during
		/// construction and again from SketchTextPage_helper.updatePageHelper whenever the helper
		/// is asked to update.
		/// </summary>
		public virtual void populateDialog()
		{
			// Each decorator reloads its displayed value from its mediator parameter before the
			// rest of the controls are set.
			this.sizeDecorator.resetValue();
			this.lineSpacingDecorator.resetValue();
			this.angleDecorator.resetValue();

			// Set before the radio buttons and other controls are written, so their change events
			// do not feed these same values back into the mediator.
			this.isEditing = true;
			try
			{
				this.suspendLayout();

				// With no installed font, the text, style, alignment, orientation, size and angle
				// controls are all disabled and the text is drawn gray. The explode button follows
				// only the mediator's canExplode().
				this.textFlatEdit.setEnabled(this.isFontInstalled);
				if (this.isFontInstalled == true)
					this.textFlatEdit.setForeColor(Color.BLACK);
				else
					this.textFlatEdit.setForeColor(Color.GRAY);
				this.boldImageButton.setEnabled(this.isFontInstalled);
				this.italicImageButton.setEnabled(this.isFontInstalled);
				this.leftToRightImageButton.setEnabled(this.isFontInstalled);
				this.rightToLeftImageButton.setEnabled(this.isFontInstalled);
				this.alignCenterImageButton.setEnabled(this.isFontInstalled);
				this.alignLeftImageButton.setEnabled(this.isFontInstalled);
				this.alignRightImageButton.setEnabled(this.isFontInstalled);
				this.sizeGroupBox.setEnabled(this.isFontInstalled);
				this.angleGroupBox.setEnabled(this.isFontInstalled);

				this.explodeButton.setEnabled(this.sketchTextMediator.canExplode());

				TextFigureUV textFigure = sketchTextMediator.getTextFigure();
				int controlingDimension = textFigure.getControlingDimension();
				// If the controlling dimension matches neither constant, both radios end up
				// unchecked.
				this.nominalHeightRadioButton.setChecked(controlingDimension == TextFigureUV.NOMINAL_CHARACTER_HEIGHT);
				this.maximumHeightRadioButton.setChecked(controlingDimension == TextFigureUV.MAXIMUM_CHARACTER_HEIGHT);
				int horizontalAlignment = textFigure.getHorizontalAlignment();
				this.alignLeftImageButton.setPressedState(horizontalAlignment == com.renvonix.utils.TextBundle.LEFT);
				this.alignCenterImageButton.setPressedState(horizontalAlignment == com.renvonix.utils.TextBundle.CENTER);
				this.alignRightImageButton.setPressedState(horizontalAlignment == com.renvonix.utils.TextBundle.RIGHT);
				// Any orientation other than ORIENTATION_NORMAL shows as right-to-left pressed.
				int textOrientation = textFigure.getTextOrientation();
				if (textOrientation == com.renvonix.utils.FontDescription.ORIENTATION_NORMAL)
				{
					this.leftToRightImageButton.setPressedState(true);
					this.rightToLeftImageButton.setPressedState(false);
				}
				else
				{
					this.leftToRightImageButton.setPressedState(false);
					this.rightToLeftImageButton.setPressedState(true);
				}

				this.boldImageButton.setPressedState(textFigure.getIsBold());
				this.italicImageButton.setPressedState(textFigure.getIsItalic());

				// This block replaces the plain enabling done above. A style that is already on
				// stays enabled so it can be turned off. The other style is enabled only if the
				// family supports Bold and Italic together. For example, with bold on, italic off
				// and a family lacking Bold|Italic, italic is disabled. With neither on, each
				// style is tested alone. The isFontInstalled guard also keeps getFontFamily(),
				// which is null in that case, from being dereferenced.
				if (this.isFontInstalled == true)
				{
					if ((textFigure.getIsBold()) && (textFigure.getIsItalic()))
					{
						this.boldImageButton.setEnabled(true);
						this.italicImageButton.setEnabled(true);
					}
					else if ((textFigure.getIsBold()) && (!textFigure.getIsItalic()))
					{
						this.boldImageButton.setEnabled(true);

						if (textFigure.getFontFamily().IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
							this.italicImageButton.setEnabled(true);
						else
							this.italicImageButton.setEnabled(false);
					}
					else if ((!textFigure.getIsBold()) && (textFigure.getIsItalic()))
					{
						this.italicImageButton.setEnabled(true);

						if (textFigure.getFontFamily().IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
							this.boldImageButton.setEnabled(true);
						else
							this.boldImageButton.setEnabled(false);
					}
					else
					{
						if (textFigure.getFontFamily().IsStyleAvailable(System.Drawing.FontStyle.Bold))
							this.boldImageButton.setEnabled(true);
						else
							this.boldImageButton.setEnabled(false);

						if (textFigure.getFontFamily().IsStyleAvailable(System.Drawing.FontStyle.Italic))
							this.italicImageButton.setEnabled(true);
						else
							this.italicImageButton.setEnabled(false);
					}
				}
			}
			finally
			{
				this.resumeLayout();
				this.isEditing = false;
			}

			// The OK state is re-evaluated only after the guard is cleared and all controls hold
			// their new values.
			this.helper.checkDialogOk();
		}


		/// <summary>
		/// Links the measurement edits to their caption labels and fills the font combo from
		/// TextFigureUV.installedFontFamilies, selecting the figure's family.
		/// </summary>
		private void initResources()
		{
			this.sizeEdit.setCaptionLabel(sizeLabel);
			this.lineSpacingEdit.setCaptionLabel(lineSpacingLabel);

			TextFigureUV textFigure = sketchTextMediator.getTextFigure();

			System.Drawing.FontFamily figureFontFamily = textFigure.getFontFamily();

			String userFontName = null;
			if (figureFontFamily != null)
			{
				userFontName = figureFontFamily.Name;
				isFontInstalled = true;
			}
			else
			{
				userFontName = textFigure.getFontName();
				isFontInstalled = false;
			}

			//Populate the fontFamilyCombo-box..
			//Count the count of the font families
			int length = TextFigureUV.installedFontFamilies.Length;
			if (figureFontFamily == null)
			{
				length++;
			}
			String[] fontNames = new String[length];
			int indexOfIndicatedFont = -1;

			//Collect the installed font families and find the number of the indicated font family
			for (int j = j = 0; j < TextFigureUV.installedFontFamilies.Length; j++)
			{
				System.Drawing.FontFamily fontFamily = TextFigureUV.installedFontFamilies[j];
				String s = fontFamily.Name;
				fontNames[j] = s;
				// Only the first case-insensitive name match is taken. If the family is non-null
				// but no name matches, the index stays -1 and is passed to setSelectedIndex as is.
				if ((figureFontFamily != null) && (indexOfIndicatedFont == -1) && (StringImpl.equalsIgnoreCase(s, userFontName)))
				{
					indexOfIndicatedFont = j;
				}
			}
			if (figureFontFamily == null)
			{
				// The placeholder combines the localized not-installed prefix with the stored font
				// name, so the combo index of each installed family still equals its position in
				// installedFontFamilies.
				String s = LString.getLocalizedString("RENVONIX_SKETCH_TEXT_NOT_INSTALLED") + " " + userFontName;
				fontNames[length - 1] = s;
				indexOfIndicatedFont = length - 1;
			}

			this.fontFamilyCombo.setItems(fontNames);
			this.fontFamilyCombo.setSelectedIndex(indexOfIndicatedFont);

		}

		/// <summary>
		/// Both radio buttons share this handler. Whichever one fires, the controlling dimension is
		/// taken from the nominal radio's checked state alone.
		/// </summary>
		private void onControlingDimRadioChanged(object sender, Event e)
		{
			if (isEditing == true)
				return;
			isEditing = true;
			if (nominalHeightRadioButton.getChecked() == true)
				sketchTextMediator.setControlingDimension(TextFigureUV.NOMINAL_CHARACTER_HEIGHT);
			else
				sketchTextMediator.setControlingDimension(TextFigureUV.MAXIMUM_CHARACTER_HEIGHT);

			isEditing = false;
		}

		/// <summary>
		/// Moves the figure to the selected installed family and rebuilds the edit's font to
		/// preview it.
		/// </summary>
		private void onFontFamilyComboChanged(object sender, Event e)
		{
			if (isEditing == true)
				return;
			isEditing = true;

			int indexOfSelectedFont = this.fontFamilyCombo.getSelectedIndex();
			// While the placeholder is present, it sits at index installedFontFamilies.Length.
			// Picking it again changes nothing and returns. Picking a real font removes the
			// placeholder and marks the font as installed. Example: with 120 families, choosing
			// index 5 removes item 120 and applies family 5.
			if (isFontInstalled == false)
			{
				//indexOfSelectedFont is larger than the last index which indicates a not installed font, if indexOfSelectedFont is lareer than the not-installed font index. 
				if (indexOfSelectedFont < TextFigureUV.installedFontFamilies.Length)
				{
					this.fontFamilyCombo.removeItem(TextFigureUV.installedFontFamilies.Length);
					isFontInstalled = true;
				}
				else
				{
					// The guard must be cleared on this early return too, or every later handler
					// would stay blocked.
					isEditing = false;
					return;
				}
			}
			
			// Once the placeholder is gone, the combo index maps directly into
			// installedFontFamilies.
			System.Drawing.FontFamily selectedFontFamily = TextFigureUV.installedFontFamilies[indexOfSelectedFont];
			sketchTextMediator.getTextFigure().setFontFamily(selectedFontFamily);
			sketchTextMediator.noteChanges();

			//Prepare the new Font privately for textFlatEdit
			com.ms.wfc.ui.Font oldFont = this.textFlatEdit.getFont();
			com.ms.wfc.ui.Font newFont = sketchTextMediator.getTextFigure().getWFCFont(oldFont.getSize(), oldFont.getUnits());
			this.textFlatEdit.setFont(newFont);

			isEditing = false;
		}

		/// <summary>
		/// Sends the whole edit text to the mediator on every change. The lock on the mediator
		/// serializes the guard check and the write; the early return inside it still releases the
		/// lock.
		/// </summary>
		private void onTextChange(Object sender, Event e)
		{
			lock (this.sketchTextMediator)
			{
				if (this.isEditing == true)
					return;
				this.isEditing = true;
				String newText = this.textFlatEdit.getText();
				this.sketchTextMediator.setText(newText);
				this.isEditing = false;
			}
		}

		/// <summary>
		/// Maps the clicked button to an alignment, with any source other than the center or right
		/// button counting as LEFT. Nothing changes when that equals the figure's current
		/// alignment.
		/// </summary>
		private void onAlignmentButtonClicked(Object source, Event e)
		{
			if (this.isEditing == true)
				return;
			this.isEditing = true;

			//Get the aligment value assigned to the clicked button
			int currentAlignment = com.renvonix.utils.TextBundle.LEFT;
			if (source == this.alignCenterImageButton)
			{
				currentAlignment = com.renvonix.utils.TextBundle.CENTER;
			}
			else if (source == this.alignRightImageButton)
			{
				currentAlignment = com.renvonix.utils.TextBundle.RIGHT;
			}

			// Example: the figure is CENTER and the left button is clicked. None of the equal-pair
			// branches match, so the figure and the edit both become LEFT and noteChanges is
			// called. Clicking center again would fall into the empty CENTER branch and change
			// nothing.
			int oldAlignment = this.sketchTextMediator.getTextFigure().getHorizontalAlignment();
			//There is no change since the alignment of the figure was the same as the clicked button. And return.
			if ((currentAlignment == com.renvonix.utils.TextBundle.LEFT) && (oldAlignment == com.renvonix.utils.TextBundle.LEFT))
			{
				;
			}
			else if ((currentAlignment == com.renvonix.utils.TextBundle.CENTER) && (oldAlignment == com.renvonix.utils.TextBundle.CENTER))
			{
				;
			}
			else if ((currentAlignment == com.renvonix.utils.TextBundle.RIGHT) && (oldAlignment == com.renvonix.utils.TextBundle.RIGHT))
			{
				;
			}
			else
			//Change the alignment
			{
				if (currentAlignment == com.renvonix.utils.TextBundle.LEFT)
				{
					this.sketchTextMediator.getTextFigure().setHorizontalAlignment(com.renvonix.utils.TextBundle.LEFT);
				}
				if (currentAlignment == com.renvonix.utils.TextBundle.CENTER)
				{
					this.sketchTextMediator.getTextFigure().setHorizontalAlignment(com.renvonix.utils.TextBundle.CENTER);
				}
				if (currentAlignment == com.renvonix.utils.TextBundle.RIGHT)
				{
					this.sketchTextMediator.getTextFigure().setHorizontalAlignment(com.renvonix.utils.TextBundle.RIGHT);
				}

				if (currentAlignment == com.renvonix.utils.TextBundle.LEFT)
					this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
				else if (currentAlignment == com.renvonix.utils.TextBundle.CENTER)
					this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);
				else
					this.textFlatEdit.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.RIGHT);

				// Focus returns to the text edit after a button click. noteChanges is only reached
				// when the alignment really changed.
				this.textFlatEdit.focus();
				this.sketchTextMediator.noteChanges();
			}

			this.isEditing = false;
		}

		/// <summary>
		/// Flips the figure's bold flag and rebuilds the edit font so the preview shows the new
		/// weight.
		/// </summary>
		private void onBoldButtonClicked(Object source, Event e)
		{
			bool applyAll = true;
			if (this.isEditing == true)
				return;
			this.isEditing = true;

			TextFigureUV textFigure = sketchTextMediator.getTextFigure();
			// XOR with true flips the flag: false ^ true gives true, and true ^ true gives false.
			// Style availability is not checked here; it is enforced only by which buttons
			// populateDialog enables.
			textFigure.setIsBold(textFigure.getIsBold() ^ applyAll);

			com.ms.wfc.ui.Font oldFont = this.textFlatEdit.getFont();
			com.ms.wfc.ui.Font newFont = textFigure.getWFCFont(oldFont.getSize(), oldFont.getUnits());
			this.textFlatEdit.setFont(newFont);

			this.textFlatEdit.focus();
			this.sketchTextMediator.noteChanges();

			this.isEditing = false;
		}

		/// <summary>
		/// Shows a wait cursor on the active canvas while the mediator explodes the text. The
		/// previous cursor is restored in finally, even if explode throws.
		/// </summary>
		private void onClickExplode(Object source, Event e)
		{
			Cursor oldCursor = this.listener.getActiveCanvas().getCursor();

			try
			{
				this.listener.getActiveCanvas().setCursor(Cursor.WAIT);
				sketchTextMediator.explode();
			}
			finally
			{
				this.listener.getActiveCanvas().setCursor(oldCursor);
			}
		}

		/// <summary>
		/// While the multiline edit has focus, the dialog's Return handling is switched off so
		/// Enter reaches the edit, which accepts returns. The dialog is null when the page is not
		/// hosted in one.
		/// </summary>
		private void onTextRichEditEnter(Object source, Event e)
		{
			StandardDialog dialog = helper.getDialog();
			if (dialog != null)
				dialog.setHandleReturn(false);
		}

		/// <summary>
		/// Return handling is restored when focus leaves the text edit, so Enter can act on the
		/// dialog again.
		/// </summary>
		private void onTextRichEditLeave(Object source, Event e)
		{
			StandardDialog dialog = helper.getDialog();
			if (dialog != null)
				dialog.setHandleReturn(true);
		}




		/// <summary>
		/// Sets the text angle from the clicked preset button. The value goes through the angle
		/// decorator's setParameterValue, which forwards an AngleUV to mediator.setTextAngle.
		/// </summary>
		private void onTextAngleButtonClicked(Object source, Event e)
		{
			if (this.isEditing == true)
				return;
			this.isEditing = true;

			//Get the angle value assigned to the clicked button
			AngleUV theAngle = null;
			// Example: the 180 button gives AngleUV.fromDegrees(180). Any source other than the 0,
			// 180 or 270 buttons falls through to 90.
			if (source == this.textAngle0ImageButton)
			{
				theAngle = AngleUV.fromDegrees(0);
			}
			else if (source == this.textAngle180ImageButton)
			{
				theAngle = AngleUV.fromDegrees(180);
			}
			else if (source == this.textAngle270ImageButton)
			{
				theAngle = AngleUV.fromDegrees(270);
			}
			else
			{
				theAngle = AngleUV.fromDegrees(90);
			}
			this.angleDecorator.setParameterValue(theAngle);

			this.textFlatEdit.focus();
			this.isEditing = false;
		}

		/// <summary>
		/// Same toggle as onBoldButtonClicked, applied to the italic flag: XOR with true flips it,
		/// and the edit font is rebuilt to match.
		/// </summary>
		private void onItalicButtonClicked(Object source, Event e)
		{
			bool applyAll = true;

			if (this.isEditing == true)
				return;
			this.isEditing = true;

			TextFigureUV textFigure = sketchTextMediator.getTextFigure();
			textFigure.setIsItalic(textFigure.getIsItalic() ^ applyAll);


			com.ms.wfc.ui.Font oldFont = this.textFlatEdit.getFont();
			com.ms.wfc.ui.Font newFont = textFigure.getWFCFont(oldFont.getSize(), oldFont.getUnits());
			this.textFlatEdit.setFont(newFont);

			this.textFlatEdit.focus();
			this.sketchTextMediator.noteChanges();

			this.isEditing = false;
		}

		/// <summary>
		/// Toggles orientation: ORIENTATION_NORMAL becomes ORIENTATION_MIRRORED, and any other
		/// value becomes ORIENTATION_NORMAL.
		/// </summary>
		private void onLeftToRightButtonClicked(Object source, Event e)
		{
			if (this.isEditing == true)
				return;
			this.isEditing = true;

			TextFigureUV textFigure = sketchTextMediator.getTextFigure();

			int oldTextOrientation = textFigure.getTextOrientation();
			textFigure.setOrientation((oldTextOrientation != com.renvonix.utils.FontDescription.ORIENTATION_NORMAL) ? com.renvonix.utils.FontDescription.ORIENTATION_NORMAL : com.renvonix.utils.FontDescription.ORIENTATION_MIRRORED);


			this.textFlatEdit.focus();
			this.sketchTextMediator.noteChanges();

			this.isEditing = false;
		}

		/// <summary>
		/// Performs the same toggle as onLeftToRightButtonClicked, so a click on either button
		/// flips the current orientation.
		/// </summary>
		private void onRightToLeftButtonClicked(Object source, Event e)
		{
			if (this.isEditing == true)
				return;
			this.isEditing = true;

			TextFigureUV textFigure = sketchTextMediator.getTextFigure();

			int oldTextOrientation = textFigure.getTextOrientation();
			textFigure.setOrientation((oldTextOrientation != com.renvonix.utils.FontDescription.ORIENTATION_NORMAL) ? com.renvonix.utils.FontDescription.ORIENTATION_NORMAL : com.renvonix.utils.FontDescription.ORIENTATION_MIRRORED);


			this.textFlatEdit.focus();
			this.sketchTextMediator.noteChanges();

			this.isEditing = false;
		}

		/// <summary>
		/// Loads a localized image, which must be a Bitmap for the cast to succeed, and makes its
		/// white pixels transparent.
		/// </summary>
		private static Bitmap getTransparentBitmap(String bitmapName)
		{
			Bitmap bitmap = (Bitmap)LImage.getLocalizedImage(bitmapName);
			bitmap.setTransparentColor(Color.WHITE);
			bitmap.setTransparent(true);
			return bitmap;
		}

		/// <summary>
		/// Creates, positions and wires every control. Handlers are bound by their method names as
		/// strings, so renaming a handler method means changing the matching string here too.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(415, 237));
			this.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_FIGURE"));

			this.fontGroupBox.setControlID("fontGroupBox");
			this.fontGroupBox.setLocation(new Point(0, 0));
			this.fontGroupBox.setSize(new Point(410, 43));
			this.fontGroupBox.setTabStop(false);
			this.fontGroupBox.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_FONT"));

			this.fontFamilyCombo.setControlID("fontFamilyCombo");
			this.fontFamilyCombo.setLocation(new Point(8, 15));
			this.fontFamilyCombo.setSize(new Point(150, 21));
			this.fontFamilyCombo.setTabIndex(4);
			this.fontFamilyCombo.setText("");
			this.fontFamilyCombo.setMaxDropDownItems(9);
			// DROPDOWNLIST allows no typed text, so the selection is always an index into the
			// names set by initResources.
			this.fontFamilyCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
			this.fontFamilyCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFontFamilyComboChanged"));

			this.boldImageButton.setControlID("boldImageButton");
			this.boldImageButton.setLocation(new Point(166, 14));
			this.boldImageButton.setSize(new Point(26, 23));
			this.boldImageButton.setTabIndex(6);
			this.boldImageButton.setTabStop(false);
			this.boldImageButton.setImageList(fontImageList);
			this.boldImageButton.setImageIndex(LInteger.getLocalizedInteger("BOLD_FONT_IMAGE"));
			this.boldImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.boldImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBoldButtonClicked"));
			this.dialogTooltip.setToolTip(boldImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_BOLD"));
			this.boldImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.italicImageButton.setControlID("italicImageButton");
			this.italicImageButton.setLocation(new Point(192, 14));
			this.italicImageButton.setSize(new Point(26, 23));
			this.italicImageButton.setTabIndex(6);
			this.italicImageButton.setTabStop(false);
			this.italicImageButton.setImageList(fontImageList);
			this.italicImageButton.setImageIndex(LInteger.getLocalizedInteger("ITALIC_FONT_IMAGE"));
			this.italicImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.italicImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onItalicButtonClicked"));
			this.dialogTooltip.setToolTip(italicImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_ITALIC"));
			this.italicImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.alignLeftImageButton.setControlID("alignLeftImageButton");
			this.alignLeftImageButton.setLocation(new Point(240, 14));
			this.alignLeftImageButton.setSize(new Point(26, 23));
			this.alignLeftImageButton.setTabIndex(5);
			this.alignLeftImageButton.setTabStop(false);
			this.alignLeftImageButton.setImageList(alignImageList);
			this.alignLeftImageButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_LEFT_IMAGE"));
			this.alignLeftImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.alignLeftImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignmentButtonClicked"));
			this.alignLeftImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);
			this.dialogTooltip.setToolTip(alignLeftImageButton, LString.getLocalizedString("ALIGN_LEFT_TOOLTIP"));

			this.alignCenterImageButton.setControlID("alignCenterImageButton");
			this.alignCenterImageButton.setLocation(new Point(266, 14));
			this.alignCenterImageButton.setSize(new Point(26, 23));
			this.alignCenterImageButton.setTabIndex(6);
			this.alignCenterImageButton.setTabStop(false);
			this.alignCenterImageButton.setImageList(alignImageList);
			this.alignCenterImageButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_CENTER_IMAGE"));
			this.alignCenterImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.alignCenterImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignmentButtonClicked"));
			this.dialogTooltip.setToolTip(alignCenterImageButton, LString.getLocalizedString("ALIGN_CENTER_TOOLTIP"));
			this.alignCenterImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.alignRightImageButton.setControlID("alignRightImageButton");
			this.alignRightImageButton.setLocation(new Point(292, 14));
			this.alignRightImageButton.setSize(new Point(26, 23));
			this.alignRightImageButton.setTabIndex(7);
			this.alignRightImageButton.setTabStop(false);
			this.alignRightImageButton.setImageList(alignImageList);
			this.alignRightImageButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_RIGHT_IMAGE"));
			this.alignRightImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.alignRightImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignmentButtonClicked"));
			this.alignRightImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);
			this.dialogTooltip.setToolTip(alignRightImageButton, LString.getLocalizedString("ALIGN_RIGHT_TOOLTIP"));

			this.leftToRightImageButton.setControlID("leftToRightImageButton");
			this.leftToRightImageButton.setLocation(new Point(348, 14));
			this.leftToRightImageButton.setSize(new Point(26, 23));
			this.leftToRightImageButton.setTabIndex(6);
			this.leftToRightImageButton.setTabStop(false);
			this.leftToRightImageButton.setImageList(fontImageList);
			this.leftToRightImageButton.setImageIndex(LInteger.getLocalizedInteger("LEFT_TO_RIGHT_FONT_IMAGE"));
			this.leftToRightImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.leftToRightImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onLeftToRightButtonClicked"));
			this.dialogTooltip.setToolTip(leftToRightImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_NORMAL_ORIENTATION"));
			this.leftToRightImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.rightToLeftImageButton.setControlID("rightToLeftImageButton");
			this.rightToLeftImageButton.setLocation(new Point(374, 14));
			this.rightToLeftImageButton.setSize(new Point(26, 23));
			this.rightToLeftImageButton.setTabIndex(6);
			this.rightToLeftImageButton.setTabStop(false);
			this.rightToLeftImageButton.setImageList(fontImageList);
			this.rightToLeftImageButton.setImageIndex(LInteger.getLocalizedInteger("RIGHT_TO_LEFT_FONT_IMAGE"));
			this.rightToLeftImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.rightToLeftImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRightToLeftButtonClicked"));
			this.dialogTooltip.setToolTip(rightToLeftImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_MIRRORED_ORIENTATION"));
			this.rightToLeftImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.textFlatEdit.setControlID("textFlatEdit");
			this.textFlatEdit.setLocation(new Point(0, 50));
			this.textFlatEdit.setSize(new Point(410, 80));
			this.textFlatEdit.setTabIndex(1);
			this.textFlatEdit.setTabStop(false);
			this.textFlatEdit.setMultiline(true);
			this.textFlatEdit.setAcceptsReturn(true);
			this.textFlatEdit.setHideSelection(false);
			// Text typed into the edit is capped at 1000 characters before it reaches the
			// mediator.
			this.textFlatEdit.setMaxLength(1000);
			this.textFlatEdit.setWordWrap(false);
			this.textFlatEdit.setScrollBars(ScrollBars.VERTICAL);
			this.textFlatEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChange"));
			this.textFlatEdit.addOnEnter(new com.ms.wfc.core.EventHandler(this, "onTextRichEditEnter"));
			this.textFlatEdit.addOnLeave(new com.ms.wfc.core.EventHandler(this, "onTextRichEditLeave"));

			this.sizeGroupBox.setControlID("sizeGroupBox");
			this.sizeGroupBox.setLocation(new Point(0, 135));
			this.sizeGroupBox.setSize(new Point(274, 102));
			this.sizeGroupBox.setTabStop(false);
			this.sizeGroupBox.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_SIZE_AND_SPACING"));

			this.sizeLabel.setControlID("sizeLabel");
			this.sizeLabel.setLocation(new Point(8, 21));
			this.sizeLabel.setSize(new Point(70, 20));
			this.sizeLabel.setTabStop(false);
			this.sizeLabel.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_SIZE"));
			this.sizeLabel.setVisible(true);
			this.sizeLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

			this.sizeEdit.setControlID("sizeEdit");
			this.sizeEdit.setBackColor(Color.CONTROL);
			this.sizeEdit.setCursor(Cursor.DEFAULT);
			this.sizeEdit.setLocation(new Point(116, 17));
			this.sizeEdit.setSize(new Point(150, 20));
			this.sizeEdit.setTabIndex(5);
			this.sizeEdit.setText("");
			this.sizeEdit.setSpinnerWidth(16);
			this.sizeEdit.setVisible(true);
			this.sizeEdit.setValue(0.0);

			this.lineSpacingLabel.setControlID("lineSpacingLabel");
			this.lineSpacingLabel.setLocation(new Point(8, 48));
			this.lineSpacingLabel.setSize(new Point(95, 20));
			this.lineSpacingLabel.setTabStop(false);
			this.lineSpacingLabel.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_LINE_SPACING"));
			this.lineSpacingLabel.setVisible(true);
			this.lineSpacingLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

			this.lineSpacingEdit.setControlID("lineSpacingEdit");
			this.lineSpacingEdit.setBackColor(Color.CONTROL);
			this.lineSpacingEdit.setCursor(Cursor.DEFAULT);
			this.lineSpacingEdit.setLocation(new Point(116, 46));
			this.lineSpacingEdit.setSize(new Point(150, 20));
			this.lineSpacingEdit.setTabIndex(5);
			this.lineSpacingEdit.setText("");
			this.lineSpacingEdit.setSpinnerWidth(16);
			this.lineSpacingEdit.setVisible(true);
			this.lineSpacingEdit.setValue(0.0);

			this.nominalHeightPictureBox.setControlID("nominalHeightPictureBox");
			this.nominalHeightPictureBox.setLocation(new Point(3, 76));
			this.nominalHeightPictureBox.setSize(new Point(29, 16));
			this.nominalHeightPictureBox.setTabIndex(6);
			this.nominalHeightPictureBox.setTabStop(false);
			this.nominalHeightPictureBox.setText("");
			this.nominalHeightPictureBox.setImage(getTransparentBitmap("NOMINAL_CHAR_HEIGHT"));
			// Both height pictures are disabled and serve only as icons beside their radio
			// buttons.
			this.nominalHeightPictureBox.setEnabled(false);

			this.nominalHeightRadioButton.setControlID("nominalHeightRadioButton");
			this.nominalHeightRadioButton.setLocation(new Point(35, 74));
			this.nominalHeightRadioButton.setSize(new Point(85, 20));
			this.nominalHeightRadioButton.setTabIndex(0);
			this.nominalHeightRadioButton.setTabStop(true);
			// These defaults hold only until populateDialog sets the radios from the figure's
			// controlling dimension.
			this.nominalHeightRadioButton.setChecked(true);
			this.nominalHeightRadioButton.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_FONT_HEIGHT"));
			this.nominalHeightRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onControlingDimRadioChanged"));

			this.maximumHeightPictureBox.setControlID("maximumHeightPictureBox");
			this.maximumHeightPictureBox.setLocation(new Point(122, 74));
			this.maximumHeightPictureBox.setSize(new Point(28, 18));
			this.maximumHeightPictureBox.setTabIndex(6);
			this.maximumHeightPictureBox.setTabStop(false);
			this.maximumHeightPictureBox.setText("");
			this.maximumHeightPictureBox.setImage(getTransparentBitmap("MAXIMUM_CHAR_HEIGHT"));
			this.maximumHeightPictureBox.setEnabled(false);

			this.maximumHeightRadioButton.setControlID("maximumHeightRadioButton");
			this.maximumHeightRadioButton.setLocation(new Point(151, 74));
			this.maximumHeightRadioButton.setSize(new Point(120, 20));
			this.maximumHeightRadioButton.setTabIndex(1);
			this.maximumHeightRadioButton.setTabStop(true);
			this.maximumHeightRadioButton.setChecked(false);
			this.maximumHeightRadioButton.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_CHARACTER_EXTENTS"));
			this.maximumHeightRadioButton.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onControlingDimRadioChanged"));

			this.angleGroupBox.setControlID("angleGroupBox");
			this.angleGroupBox.setLocation(new Point(280, 135));
			this.angleGroupBox.setSize(new Point(130, 75));
			this.angleGroupBox.setTabStop(false);
			this.angleGroupBox.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_ANGLE"));

			this.textAngle0ImageButton.setControlID("textAngle0ImageButton");
			this.textAngle0ImageButton.setLocation(new Point(8, 17));
			this.textAngle0ImageButton.setSize(new Point(26, 23));
			this.textAngle0ImageButton.setTabIndex(6);
			this.textAngle0ImageButton.setTabStop(false);
			this.textAngle0ImageButton.setImageList(fontImageList);
			this.textAngle0ImageButton.setImageIndex(LInteger.getLocalizedInteger("TEXT_ANGLE_0_IMAGE"));
			this.textAngle0ImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.textAngle0ImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTextAngleButtonClicked"));
			this.dialogTooltip.setToolTip(textAngle0ImageButton, "0 Degrees");
			this.textAngle0ImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.textAngle180ImageButton.setControlID("textAngle180ImageButton");
			this.textAngle180ImageButton.setLocation(new Point(37, 17));
			this.textAngle180ImageButton.setSize(new Point(26, 23));
			this.textAngle180ImageButton.setTabIndex(6);
			this.textAngle180ImageButton.setTabStop(false);
			this.textAngle180ImageButton.setImageList(fontImageList);
			this.textAngle180ImageButton.setImageIndex(LInteger.getLocalizedInteger("TEXT_ANGLE_180_IMAGE"));
			this.textAngle180ImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.textAngle180ImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTextAngleButtonClicked"));
			this.dialogTooltip.setToolTip(textAngle180ImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_180_DEGREES"));
			this.textAngle180ImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.textAngle270ImageButton.setControlID("textAngle270ImageButton");
			this.textAngle270ImageButton.setLocation(new Point(66, 17));
			this.textAngle270ImageButton.setSize(new Point(26, 23));
			this.textAngle270ImageButton.setTabIndex(6);
			this.textAngle270ImageButton.setTabStop(false);
			this.textAngle270ImageButton.setImageList(fontImageList);
			this.textAngle270ImageButton.setImageIndex(LInteger.getLocalizedInteger("TEXT_ANGLE_270_IMAGE"));
			this.textAngle270ImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.textAngle270ImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTextAngleButtonClicked"));
			this.dialogTooltip.setToolTip(textAngle270ImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_270_DEGREES"));
			this.textAngle270ImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.textAngle90ImageButton.setControlID("textAngle90ImageButton");
			this.textAngle90ImageButton.setLocation(new Point(95, 17));
			this.textAngle90ImageButton.setSize(new Point(26, 23));
			this.textAngle90ImageButton.setTabIndex(6);
			this.textAngle90ImageButton.setTabStop(false);
			this.textAngle90ImageButton.setImageList(fontImageList);
			this.textAngle90ImageButton.setImageIndex(LInteger.getLocalizedInteger("TEXT_ANGLE_90_IMAGE"));
			this.textAngle90ImageButton.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
			this.textAngle90ImageButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTextAngleButtonClicked"));
			this.dialogTooltip.setToolTip(textAngle90ImageButton, LString.getLocalizedString("RENVONIX_SKETCH_TEXT_90_DEGREES"));
			this.textAngle90ImageButton.setAnchor(ControlAnchor.TOP | ControlAnchor.RIGHT);

			this.angleEdit.setControlID("angleEdit");
			this.angleEdit.setBackColor(Color.CONTROL);
			this.angleEdit.setCursor(Cursor.DEFAULT);
			this.angleEdit.setLocation(new Point(8, 46));
			this.angleEdit.setSize(new Point(115, 20));
			this.angleEdit.setTabIndex(6);
			this.angleEdit.setText("");
			this.angleEdit.setSpinnerWidth(16);
			this.angleEdit.setVisible(true);
			this.angleEdit.setValue(0.0);

			this.explodeButton.setControlID("explodeButton");
			this.explodeButton.setLocation(new Point(280, 214));
			this.explodeButton.setSize(new Point(130, 23));
			this.explodeButton.setTabIndex(5);
			this.explodeButton.setText(LString.getLocalizedString("RENVONIX_SKETCH_TEXT_EXPLODE"));
			this.explodeButton.setDialogResult(DialogResult.NONE);
			this.explodeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickExplode"));
			this.explodeButton.setEnabled(true);

			// The page holds the text edit, the three group boxes and the explode button. Each
			// group box holds its own children, whose locations are relative to that box.
			this.setNewControls(new Control[] {
				textFlatEdit,
				fontGroupBox,
				sizeGroupBox,
				angleGroupBox,
				explodeButton});

			this.fontGroupBox.setNewControls(new Control[] {
				fontFamilyCombo,
				boldImageButton,
				italicImageButton,
				alignCenterImageButton,
				alignRightImageButton,
				alignLeftImageButton,
				leftToRightImageButton,
				rightToLeftImageButton});

			this.sizeGroupBox.setNewControls(new Control[] {
				sizeLabel,
				sizeEdit,
				lineSpacingLabel,
				lineSpacingEdit,
				nominalHeightPictureBox,
				nominalHeightRadioButton,
				maximumHeightPictureBox,
				maximumHeightRadioButton});

			this.angleGroupBox.setNewControls(new Control[] {
				textAngle0ImageButton,
				textAngle180ImageButton,
				textAngle90ImageButton,
				textAngle270ImageButton,
				angleEdit});
		}


		/// <summary>
		/// Provides a uniform way for the mediator to populate its fields
		/// </summary>
		public class SketchTextPage_sizeDecorator : EquationDecorator
		{
			/// <summary>
			/// Back-reference to the page that owns this decorator.
			/// </summary>
			private SketchTextPage sketchTextPage;
			public readonly SketchTextMediator sketchTextMediator;

			/// <summary>
			/// Binds the size edit to the mediator's character-height parameter.
			/// </summary>
			public override IParameter getParameter()
			{
				return sketchTextMediator.getCharHeight();
			}

			public override void setParameterValue(Object value)
			{
				// The value is passed to the mediator untyped; conversion to a character height is
				// left to setCharHeight.
				sketchTextMediator.setCharHeight(value);
			}

			public SketchTextPage_sizeDecorator(SketchTextPage this2, IEngineeringWorkspaceEditor owner, MeasurementEdit edit, SketchTextMediator sketchTextMediator)
				: base(owner, edit)
			{
				this.sketchTextPage = this2;

				if (this2 == null)
				{
					ObjectImpl.getClass(this2);
				}

				this.sketchTextMediator = sketchTextMediator;
			}
		}

		/// <summary>
		/// Provides a uniform way for the mediator to populate its lineSpacing field
		/// </summary>
		public class SketchTextPage_lineSpacingDecorator : EquationDecorator
		{
			private SketchTextPage sketchTextPage;
			public readonly SketchTextMediator sketchTextMediator;

			/// <summary>
			/// Binds the line-spacing edit to the mediator's line-spacing parameter.
			/// </summary>
			public override IParameter getParameter()
			{
				return sketchTextMediator.getLineSpacing();
			}

			public override void setParameterValue(Object value)
			{
				// The value is passed to the mediator untyped; conversion is left to
				// setLineSpacing.
				sketchTextMediator.setLineSpacing(value);
			}

			public SketchTextPage_lineSpacingDecorator(SketchTextPage this2, IEngineeringWorkspaceEditor owner, MeasurementEdit edit, SketchTextMediator sketchTextMediator)
				: base(owner, edit)
			{
				this.sketchTextPage = this2;

				if (this2 == null)
				{
					ObjectImpl.getClass(this2);
				}

				this.sketchTextMediator = sketchTextMediator;
			}
		}

		/// <summary>
		/// Provides a uniform way for the mediator to populate its angle field
		/// </summary>
		public class SketchTextPage_angleDecorator : EquationDecorator
		{
			private SketchTextPage sketchTextPage;
			public readonly SketchTextMediator sketchTextMediator;

			/// <summary>
			/// Binds the angle edit to the mediator's text angle parameter.
			/// </summary>
			public override IParameter getParameter()
			{
				return sketchTextMediator.getTextAngle();
			}

			public override void setParameterValue(Object value)
			{
				// Also used by the angle preset buttons, which pass an AngleUV built from whole
				// degrees.
				sketchTextMediator.setTextAngle(value);
			}

			public SketchTextPage_angleDecorator(SketchTextPage this2, IEngineeringWorkspaceEditor owner, MeasurementEdit edit, SketchTextMediator sketchTextMediator)
				: base(owner, edit)
			{
				this.sketchTextPage = this2;

				if (this2 == null)
				{
					ObjectImpl.getClass(this2);
				}

				this.sketchTextMediator = sketchTextMediator;
			}
		}

		public class SketchTextPage_helper : PageHelper
		{
			private SketchTextPage sketchTextPage;
			public readonly SketchTextMediator sketchTextMediator;

			/// <summary>
			/// Cancels the dialog when the mediator has become inactive; otherwise it refreshes
			/// every control through populateDialog.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				if (this.sketchTextMediator.isActive() == false)
				{
					this.processCancel(getDialog());
					// Returning here stops populateDialog from reading a figure whose mediator is
					// no longer active.
					return;
				}

				//Update the page
				this.sketchTextPage.populateDialog();
			}

			/// <summary>
			/// In editing mode, OK goes to the base PageHelper; in create mode, the mediator
			/// applies the figure directly. The result is true in both branches.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				if (this.sketchTextMediator.isInEditingMode() == true)
				{
					base.processOk(dialog);
				}
				else
				{
					this.sketchTextMediator.apply();
				}
				return true;
			}

			public SketchTextPage_helper(SketchTextPage this2, UserControl control, Mediator mediator, SketchTextMediator sketchTextMediator)
				: base(control, mediator)
			{
				// Keeps the page so updatePageHelper can call its populateDialog.
				this.sketchTextPage = this2;

				if (this2 == null)
				{
					ObjectImpl.getClass(this2);
				}

				this.sketchTextMediator = sketchTextMediator;
			}
		}
	}
}
