/*
 * Builds a dialog page where the user edits a label's rich text, its vertical and horizontal
 * alignment, font, position and rotation, and pushes each edit into a
 * TaggedFieldDefinitionMediator. The static show method builds the page and wraps it in a dialog
 * through PageHelper. The constructor runs in a fixed order: it creates the controls, seeds the
 * mediator from the given definition (or a default tag when there is none), loads the text, lays
 * the controls out against measured captions, and then fills the fields. The insideChange flag
 * keeps the text-changed and alignment handlers from feeding each other. The nested
 * LabelTextPageHelper turns OK, Cancel and mediator notifications into calls on the page.
 */
using com.ms.win32;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Page for entering the text, alignment, font, position and rotation of a label.
    /// </summary>
    public class LabelTextPage : SymbolInsertionPage
    {
        /// <summary>
        /// The vertical anchor values are passed to mediator.setVerticalAlignment and compared in
        /// setVerticalAlignmentButtons. The horizontal values serve both as mediator alignment and
        /// as the rich edit's setSelAlignment argument, so they are also compared with what
        /// getSelAlignment returns.
        /// </summary>
        private const int ANCHOR_TOP_JUSTIFIED = 16;
        private const int ANCHOR_MIDDLE_JUSTIFIED = 32;
        private const int ANCHOR_BOTTOM_JUSTIFIED = 64;
        private const int ANCHOR_LEFT_JUSTIFIED = 0;
        private const int ANCHOR_RIGHT_JUSTIFIED = 1;
        private const int ANCHOR_HCENTER_JUSTIFIED = 2;
        /// <summary>
        /// Colour indexes passed to ColorScheme.getColor for the text pane's background and
        /// foreground; the foreground index is also the font dialog's fallback colour.
        /// </summary>
        private const int TEXT_PANE_BACK_COLOR = 0;
        private const int TEXT_PANE_FORE_COLOR = 4;
        /// <summary>
        /// Flag handed to PageHelper.showPageInDialog when show opens the page for a new label,
        /// that is, with no definition.
        /// </summary>
        private const int DISABLE_APPLY_BUTTON = 12;
        /// <summary>
        /// GetDeviceCaps index for the horizontal logical pixels per inch, used in customizePage to
        /// compare the screen DPI against DPI_NORMAL_FONT.
        /// </summary>
        private const int LOGPIXELSX = 88;
        /// <summary>
        /// Prefix that marks a stored value as RTF. initMediator, initText and setLabelText test it
        /// to choose between setRTF and plain setText.
        /// </summary>
        private const string RTF_HEADER_STRING = "{\\rtf";

        private ImageList alignImages;
        /// <summary>
        /// Last known horizontal alignment of the whole text. initText reads it from the edit, and
        /// onAlignHorizontalButtonClicked updates it. The horizontal buttons' pressed states are
        /// restored from it.
        /// </summary>
        private int cachedAlignment = 0;
        /// <summary>
        /// Created lazily by initFontDialog on the first Font click and reused for later clicks.
        /// </summary>
        private FontDialog fontDialog;
        private Graphics graphics;
        /// <summary>
        /// Holds the dialog returned by PageHelper.showPageInDialog in show.
        /// </summary>
        private StandardDialog dialog;
        private PageHelper helper;
        /// <summary>
        /// Re-entrancy guard. It is set while the page itself changes the text or alignment, so
        /// onTextEditTextChanged and the alignment handlers return early instead of writing back
        /// into the mediator.
        /// </summary>
        private bool insideChange = false;
        private TaggedFieldDefinitionMediator mediator;
        private EngineeringBrowser owner;
        /// <summary>
        /// Localized captions. customizePage measures them to size the labels and the Font button,
        /// so longer translations widen the controls.
        /// </summary>
        private string textString = LString.getLocalizedString("TEXT_LABEL");
        private string fontString = LString.getLocalizedString("FONT_BUTTON_TEXT");
        private string xString = LString.getLocalizedString("X_VALUE_LABEL");
        private string yString = LString.getLocalizedString("Y_VALUE_LABEL");
        private string rotationString = LString.getLocalizedString("ROTATION_ANGLE_LABEL");

        /// <summary>
        /// Layout metrics in pixels used by customizePage. SPACING drops to 2 for the gap between
        /// the two alignment groups on screens at or below 96 DPI, then goes back to 5.
        /// </summary>
        private int ALIGN_WIDTH = 26;
        private int ALIGN_HEIGHT = 23;
        private int SPACING = 5;
        private int BORDER = 8;
        /// <summary>
        /// Reference DPI. customizePage divides it by the screen's logical DPI to get a scale
        /// factor.
        /// </summary>
        private float DPI_NORMAL_FONT = 96.0f;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public Container components = new Container();
        private FlatButton fontButton = new FlatButton();
        private FlatGroupBox positionGroupBox = new FlatGroupBox();
        private AngleEdit rotationEdit = new AngleEdit();
        private FlatLabel rotationLabel = new FlatLabel();
        private FlatRichEdit textEdit = new FlatRichEdit();
        private FlatLabel textLabel = new FlatLabel();
        private DistanceEdit xValueEdit = new DistanceEdit();
        private FlatLabel xValueLabel = new FlatLabel();
        private DistanceEdit yValueEdit = new DistanceEdit();
        private FlatLabel yValueLabel = new FlatLabel();
        /// <summary>
        /// Three vertical alignment buttons (top, middle, bottom) and three horizontal ones (left,
        /// center, right), all sized ALIGN_WIDTH by ALIGN_HEIGHT.
        /// </summary>
        private ImageButton alignTop = new ImageButton(), alignMiddle = new ImageButton(), alignBottom = new ImageButton(), alignCenter = new ImageButton(), alignLeft = new ImageButton(), alignRight = new ImageButton();

        /// <summary>
        /// The order is required. The edits get the engineering context before initForm configures
        /// them. The rich edit's font is set before initMediator loads text, so loaded plain text
        /// takes the standard font and default size. initMediator creates helper, which show and
        /// onCreateHandle rely on. customizePage then repositions the controls that initForm
        /// created. A null definition means a new label whose fields come from the mediator;
        /// otherwise the fields come from the definition.
        /// </summary>
        public LabelTextPage(EngineeringBrowser owner, TaggedFieldDefinitionMediator mediator, ITaggedFieldDefinition taggedFieldDefinition)
        {
            setLocalizationMode(1);

            this.owner = owner;
            this.mediator = mediator;

            rotationEdit.setContext(owner.getEngineeringContext());
            xValueEdit.setContext(owner.getEngineeringContext());
            yValueEdit.setContext(owner.getEngineeringContext());

            initForm();

            initRichEditFontSetting();
            initResources();
            if (owner.allowTextColor())
                initUIScheme(owner.getColorScheme());
            initMediator(taggedFieldDefinition);
            // Routes symbols chosen through the inherited insert-symbol button into the text edit.
            setSymbolReceiver(textEdit);
            customizePage();
            if (taggedFieldDefinition == null)
            {
                updatePageFields();
            }
            else
            {
                initPageFields();
            }

            setHelpID("Label_Text");
        }

        /// <summary>
        /// The owner is cast to EngineeringBrowser, so the cast throws if another browser type is
        /// passed. A new label (null definition) gets the DISABLE_APPLY_BUTTON flag, and an
        /// existing one gets the default buttons. helper is valid here because the constructor ran
        /// initMediator.
        /// </summary>
        public static void show(StandardBrowser owner, BlockDefinitionContext context,
            ITaggedFieldDefinition taggedFieldDefinition)
        {
            TaggedFieldDefinitionMediator mediator = context.getTaggedFieldDefinitionMediator();
            LabelTextPage labelTextPage = new LabelTextPage((EngineeringBrowser)owner, mediator, taggedFieldDefinition);
            if (taggedFieldDefinition == null)
            {
                labelTextPage.dialog = PageHelper.showPageInDialog(owner, labelTextPage,
                    labelTextPage.helper, DISABLE_APPLY_BUTTON);
            }
            else
            {
                labelTextPage.dialog = PageHelper.showPageInDialog(owner, labelTextPage, labelTextPage.helper);
            }
            // Makes the dialog resizable as a tool window. getMinTrackSize limits how small it can
            // be dragged.
            labelTextPage.helper.getDialog().setBorderStyle(FormBorderStyle.SIZABLE_TOOLWINDOW);
            labelTextPage.setAnchor(15);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        public override void dispose()
        {
            textEdit.removeOnTextChanged(new EventHandler(this.onTextEditTextChanged));

            base.dispose();
            components.dispose();
        }

        /// <summary>
        /// Smallest size, 400 by 220 pixels, that the sizable dialog allows while the user drags
        /// its border.
        /// </summary>
        public override Point getMinTrackSize()
        {
            return new Point(400, 220);
        }

        /// <summary>
        /// Once the window handle exists, asks the helper to re-evaluate the dialog's OK state for
        /// the values the constructor loaded.
        /// </summary>
        public override void onCreateHandle(Event e)
        {
            base.onCreateHandle(e);
            helper.checkDialogOk();
        }

        /// <summary>
        /// Recomputes the layout from the measured captions, and no control shrinks below its
        /// designer size. For example, if the "Text" caption measures 34 by 13, the label becomes
        /// 60 by 15 and the alignment row starts at 8 + 60 + 15 = 83. Top, middle and bottom sit at
        /// 83, 109 and 135. At 96 DPI, left, center and right sit at 163, 189 and 215, and the Font
        /// button sits at 215 + 26 + 10 = 251.
        /// </summary>
        private void customizePage()
        {
            Point size = GraphicsHelper.getTextSize(this, textString);
            textLabel.setSize(System.Math.Max(size.x, 60), System.Math.Max(size.y, 15));

            Point size2 = GraphicsHelper.getTextSize(this, fontString);
            fontButton.setSize(System.Math.Max(size2.x, 62), System.Math.Max(size2.y, 23));

            Graphics graphicsHandle = this.createGraphics();
            // The scale factor is 96 divided by the logical DPI: 1.0 at 96 DPI and 0.8 at 120 DPI.
            // A factor of 1 or more, meaning 96 DPI or less, tightens the gap between the vertical
            // and horizontal groups.
            float deviceDPIScaleFactor = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(graphicsHandle.getHandle(), LOGPIXELSX); 
            if (deviceDPIScaleFactor >= 1.0f)
                SPACING = 2;

            int x = textLabel.getLocation().x + textLabel.getWidth() + 15;
            alignTop.setLocation(x, BORDER);

            x += ALIGN_WIDTH;
            alignMiddle.setLocation(x, BORDER);

            x += ALIGN_WIDTH;
            alignBottom.setLocation(x, BORDER);

            x += (ALIGN_WIDTH + SPACING);
            alignLeft.setLocation(x, BORDER);

            x += ALIGN_WIDTH;
            alignCenter.setLocation(x, BORDER);

            x += ALIGN_WIDTH;
            alignRight.setLocation(x, BORDER);

            // Puts SPACING back to 5 so the Font button gap and the later rows use the normal
            // spacing at any DPI.
            SPACING = 5;
            x += (ALIGN_WIDTH + 2*SPACING);
            fontButton.setLocation(x, BORDER);

            // The text edit goes below the taller of the caption and the button row. With a
            // 15-pixel label and 23-pixel buttons, y = 8 + 23 + 5 = 36.
            int y = BORDER + System.Math.Max(textLabel.getHeight(), ALIGN_HEIGHT) + SPACING;
            textEdit.setLocation(BORDER, y);
            
            // The group box follows the text edit. With the designer height of 96, y = 36 + 96 + 5
            // = 137.
            y += (textEdit.getHeight() + SPACING);
            positionGroupBox.setLocation(BORDER, y);

            //Now for the rotation edit and the x/y value edits.
            
            setFont(StandardPage.BOLD_FONT);
            Point xValueSize = GraphicsHelper.getTextSize(this, xString);
            Point yValueSize = GraphicsHelper.getTextSize(this, yString);
            Point rotationSize = GraphicsHelper.getTextSize(this, rotationString);
            setFont(StandardPage.NORMAL_FONT);

            // The x and y labels share the wider of their two widths, at least 80, so both edits
            // line up in one column at BORDER plus that width.
            int labelWidth = System.Math.Max(xValueSize.x, yValueSize.x);
            xValueLabel.setSize(System.Math.Max(labelWidth, 80), System.Math.Max(xValueSize.y, 16));
            yValueLabel.setSize(xValueLabel.getSize());
            x = BORDER + xValueLabel.getWidth();

            xValueEdit.setLocation(x, xValueLabel.getLocation().y);
            yValueEdit.setLocation(x, yValueLabel.getLocation().y);

            // The rotation column sits right of the distance edits. Its caption is on the x
            // label's row and its edit is on the y label's row.
            rotationLabel.setSize(System.Math.Max(rotationSize.x, 120), System.Math.Max(rotationSize.y, 16));
            x += (xValueEdit.getWidth() + SPACING);
            rotationLabel.setLocation(x, xValueLabel.getLocation().y);
            rotationEdit.setLocation(x, yValueLabel.getLocation().y);
        }

        /// <summary>
        /// Either distance edit sends the current pair of values to the mediator as the label's
        /// position (u from x, v from y), passing false as the second argument. The y handler
        /// delegates here so both edits produce the same update.
        /// </summary>
        private void editXValue_valueChanged(object source, Event e)
        {
            double u = xValueEdit.getDoubleValue();
            double v = yValueEdit.getDoubleValue();
            mediator.setPositionPoint(new PointUV(u, v), false);
        }

        private void editYValue_valueChanged(object source, Event e)
        {
            editXValue_valueChanged(source, e);
        }

        /// <summary>
        /// Limits the choice to scalable fonts and shows the colour picker only when the owner
        /// allows text colour, the same condition the constructor uses for initUIScheme.
        /// </summary>
        private void initFontDialog()
        {
            fontDialog = new FontDialog();
            fontDialog.setScalableOnly(true);
            fontDialog.setShowColor(owner.allowTextColor());
            fontDialog.setShowEffects(true);
            fontDialog.setShowHelp(false);
            fontDialog.setAllowScriptChange(true);
        }

        /// <summary>
        /// Binds the definition and marks the mediator as preset. For an existing definition whose
        /// rendered text is not RTF, the plain default value is passed through the edit to obtain
        /// RTF. modifyRTFFontSize resizes that RTF to the mediator's text height, and the result
        /// becomes the default value and prompt. textEditText then stays false so the later branch
        /// does not overwrite it. Definitions with RTF copy their default value directly.
        /// </summary>
        private void initMediator(ITaggedFieldDefinition taggedFieldDefinition)
        {
            mediator.setTaggedFieldDefinition(taggedFieldDefinition);
            mediator.setIsPreset(true);
            bool textEditText = true;
            if (taggedFieldDefinition != null &&
                !taggedFieldDefinition.getRenderedText().StartsWith(RTF_HEADER_STRING))
            {
                textEdit.setText(taggedFieldDefinition.getDefaultValue());
                mediator.setTextBundle(taggedFieldDefinition.getTextBundle());
                mediator.setDefaultValue(RichTextHelper.modifyRTFFontSize(textEdit.getRTF(), (float)mediator.getTextHeight()));
                mediator.setPrompt(mediator.getDefaultValue());
                textEditText = false;
            }
            if (taggedFieldDefinition == null)
            {
                // A new label takes the mediator's default tag. Position, rotation and text bundle
                // are then left as the mediator has them.
                mediator.setDefaultTag();
            }
            else
            {
                if (textEditText)
                {
                    mediator.setDefaultValue(taggedFieldDefinition.getDefaultValue());
                    mediator.setPrompt(taggedFieldDefinition.getDefaultValue());
                }
                mediator.setTag(taggedFieldDefinition.getTag());
                mediator.setPositionPoint(taggedFieldDefinition.getPositionPoint(), false);
                mediator.setTextBundle(taggedFieldDefinition.getTextBundle());
                mediator.setIsPreset(true);
                mediator.setRotationAngle(taggedFieldDefinition.getRotationAngle());
            }
            // The helper must exist before show reads labelTextPage.helper and before
            // onCreateHandle calls checkDialogOk.
            helper = new LabelTextPageHelper(this, this, mediator);
            initText();
            textEdit.focus();
            // The text-changed handler is attached only after initText has loaded the mediator's
            // value into the edit.
            textEdit.addOnTextChanged(new EventHandler(this.onTextEditTextChanged));
        }        

        /// <summary>
        /// Used for an existing definition. The text comes from the default value that initMediator
        /// stored, position and rotation come straight from the definition, and both alignment
        /// button groups come from the mediator.
        /// </summary>
        private void initPageFields()
        {
            setLabelText(mediator.getDefaultValue());
            setPosition(mediator.getTaggedFieldDefinition().getPositionPoint());
            setRotationAngle(mediator.getTaggedFieldDefinition().getRotationAngle());
            setVerticalAlignmentButtons(mediator.getVerticalAlignment());
            setHorizontalAlignmentButtons(mediator.getHorizontalAlignment());
        }

        /// <summary>
        /// Uses the standard text font at the default text size from the context's unit options, so
        /// typed text starts at that size.
        /// </summary>
        private void initRichEditFontSetting()
        {
            textEdit.setFont(TextConstants.STANDARD_TEXT_FONT);
            textEdit.setFontSize((float)mediator.getContext().getUnitOptions().getDefaultTextSize());
        }

        /// <summary>
        /// Ties each edit to its caption label.
        /// </summary>
        private void initResources()
        {
            textEdit.setCaptionLabel(textLabel);
            xValueEdit.setCaptionLabel(xValueLabel);
            yValueEdit.setCaptionLabel(yValueLabel);
            rotationEdit.setCaptionLabel(rotationLabel);
        }

        /// <summary>
        /// Loads the mediator's rotation and default value into the edits with insideChange set, so
        /// onTextEditTextChanged skips the load. A null or empty default leaves the edit unchanged.
        /// The whole text is then selected only to read its alignment into cachedAlignment, and the
        /// selection is collapsed to length 0 afterwards.
        /// </summary>
        private void initText()
        {
            insideChange = true;
            rotationEdit.setValue(mediator.getRotationAngle());
            string defaultValue = mediator.getDefaultValue();
            if (defaultValue != null && !defaultValue.Equals(""))
            {
                if (defaultValue.StartsWith(RTF_HEADER_STRING))
                {
                    textEdit.setRTF(defaultValue);
                }
                else
                {
                    textEdit.setText(defaultValue);
                }
            }

            textEdit.selectAll();
            cachedAlignment = textEdit.getSelAlignment();
            textEdit.setSelLength(0);

            insideChange = false;
        }

        /// <summary>
        /// Applies the scheme's text pane colours; the constructor calls this only when the owner
        /// allows text colour.
        /// </summary>
        private void initUIScheme(ColorScheme colorScheme)
        {
            textEdit.setBackColor(ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(TEXT_PANE_BACK_COLOR)));
            textEdit.setForeColor(ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(TEXT_PANE_FORE_COLOR)));
        }

        /// <summary>
        /// Any source other than the middle or bottom button falls back to ANCHOR_TOP_JUSTIFIED.
        /// The vertical value goes only to the mediator and does not change the rich text.
        /// </summary>
        private void onAlignVerticalButtonClicked(object source, Event e)
        {
            if (insideChange)
                return;
            insideChange = true;
            int verticalAlignment = ANCHOR_TOP_JUSTIFIED;
            if (source == alignMiddle)
                verticalAlignment = ANCHOR_MIDDLE_JUSTIFIED;
            else if (source == alignBottom)
                verticalAlignment = ANCHOR_BOTTOM_JUSTIFIED;
            mediator.setVerticalAlignment(verticalAlignment);
            insideChange = false;
        }

        /// <summary>
        /// Left is the default; the center and right buttons override it. When the value differs
        /// from cachedAlignment, the current selection is saved and the whole text is selected so
        /// the alignment covers every paragraph. The resulting RTF and the alignment are stored in
        /// the mediator, and the saved selection is restored when start is at least 0 and end is
        /// not before start. Clicking the button that is already active only refocuses the edit.
        /// </summary>
        private void onAlignHorizontalButtonClicked(object source, Event e)
        {
            if (insideChange)
                return;
            insideChange = true;
            int horizontalAlignment = ANCHOR_LEFT_JUSTIFIED;
            if (source == alignCenter)
                horizontalAlignment = ANCHOR_HCENTER_JUSTIFIED;
            if (source == alignRight)
                horizontalAlignment = ANCHOR_RIGHT_JUSTIFIED;
            // insideChange stays set throughout, so if setSelAlignment raises a text change,
            // onTextEditTextChanged returns early and the RTF is stored only by the explicit
            // setDefaultValue below.
            if (cachedAlignment != horizontalAlignment)
            {
                cachedAlignment = horizontalAlignment;
                int first = textEdit.getSelectionStart();
                int last = textEdit.getSelectionEnd();
                textEdit.selectAll();
                textEdit.setSelAlignment(horizontalAlignment);
                mediator.setDefaultValue(textEdit.getRTF());
                mediator.setHorizontalAlignment(horizontalAlignment);
                if (first >= 0 && last >= first)
                {
                    textEdit.setSelectionStart(first);
                    textEdit.setSelectionEnd(last);
                }
            }
            textEdit.focus();
            insideChange = false;
        }

        /// <summary>
        /// Opens the font dialog for the current selection. A null selection font, or one without a
        /// name, is replaced by a font built from StandardPage.STANDARD_FONT's size and units. The
        /// before-state records the selection's attributes and colour. A pending select-all
        /// first-character colour overrides that colour and its flag is cleared, and the scheme's
        /// foreground colour is the last fallback. Cancelling the dialog changes nothing.
        /// </summary>
        private void onFontButtonClicked(object source, Event e)
        {
            if (fontDialog == null)
            {
                initFontDialog();
            }
            int textSelectionStart = textEdit.getSelectionStart();
            int textSelectionEnd = textEdit.getSelectionEnd();
            Font mixedFontInSelection = textEdit.getSelFont();
            if (mixedFontInSelection == null)
            {
                mixedFontInSelection = new Font("", StandardPage.STANDARD_FONT.getSize(), StandardPage.STANDARD_FONT.getUnits());
            }
            else if (mixedFontInSelection.getName() == null)
            {
                mixedFontInSelection = new Font(mixedFontInSelection, StandardPage.STANDARD_FONT.getSize(), StandardPage.STANDARD_FONT.getUnits());
            }
            fontDialog.setFont(mixedFontInSelection);

            FontInfo beforeFI = new FontInfo(this);
            beforeFI.name = mixedFontInSelection.getName();
            beforeFI.size = mixedFontInSelection.getSize();
            beforeFI.isBold = mixedFontInSelection.getBold();
            beforeFI.isItalic = mixedFontInSelection.getItalic();
            beforeFI.isUnderline = mixedFontInSelection.getUnderline();
            beforeFI.isStrikeOut = mixedFontInSelection.getStrikeout();
            beforeFI.color = textEdit.getSelColor();
            if (getSelectAllFirstCharColor() != null)
            {
                beforeFI.color = getSelectAllFirstCharColor();
                clearSelectAllFlag();
            }
            if (beforeFI.color == null)
            {
                beforeFI.color = ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(TEXT_PANE_FORE_COLOR));
            }
            fontDialog.setColor(beforeFI.color);

            if (fontDialog.showDialog() == DialogResult.OK)
            {
                Font afterFont = fontDialog.getFont();
                FontInfo afterFI = new FontInfo(this);
                afterFI.name = afterFont.getName();
                afterFI.size = afterFont.getSize();
                afterFI.isBold = afterFont.getBold();
                afterFI.isItalic = afterFont.getItalic();
                afterFI.isUnderline = afterFont.getUnderline();
                afterFI.isStrikeOut = afterFont.getStrikeout();
                afterFI.color = fontDialog.getColor();

                // When isMixedFont reports true, only a changed size (through setSelTextFontSize)
                // and a changed colour are applied, so each run keeps its own face.
                if (afterFI.isMixedFont(beforeFI))
                {
                    if (afterFI.isFontSizeChanged(beforeFI))
                    {
                        textEdit.setSelTextFontSize(afterFI.size);
                    }
                    if (afterFI.isFontColorChanged(beforeFI))
                    {
                        // The saved selection range is reselected before colouring so the colour
                        // covers exactly the range that was selected when the dialog opened.
                        if (textSelectionStart >= 0 && textSelectionEnd >= textSelectionStart) //reselect
                        {
                            textEdit.setSelectionStart(textSelectionStart);
                            textEdit.setSelectionEnd(textSelectionEnd);
                        }
                        textEdit.setSelColor(afterFI.color);
                    }
                }
                else
                {
                    // Otherwise the whole chosen font replaces the selection's font when its size,
                    // name or effects changed; a colour-only change skips setSelFont.
                    if (afterFI.isFontSizeChanged(beforeFI) || afterFI.isFontNameChanged(beforeFI)
                        || afterFI.isFontEffectChanged(beforeFI))
                    {
                        textEdit.setSelFont(fontDialog.getFont());
                    }
                    if (afterFI.isFontColorChanged(beforeFI))
                    {
                        if (textSelectionStart >= 0 && textSelectionEnd >= textSelectionStart) //reselect
                        {
                            textEdit.setSelectionStart(textSelectionStart);
                            textEdit.setSelectionEnd(textSelectionEnd);
                        }
                        textEdit.setSelColor(afterFI.color);
                    }
                    // Chosen faces other than RENVONIX_FONT are remembered through
                    // setLastValidNonSymbolFont.
                    if (!fontDialog.getFont().getName().Equals(RENVONIX_FONT))
                        setLastValidNonSymbolFont(fontDialog.getFont());
                }
                // In both branches the mediator's text bundle takes the font the dialog returned.
                mediator.getTextBundle().setFont(new FontDescription(afterFont));
            }
            textEdit.focus();
        }

        /// <summary>
        /// When the pointer leaves a horizontal button, the three pressed states are reset from
        /// cachedAlignment, so they match the text's actual alignment.
        /// </summary>
        private void onHorizontalButtonMouseLeave(object source, Event e)
        {
            setHorizontalAlignmentButtons(cachedAlignment);
        }

        private void onFontHelpClicked(object source, Event e)
        {
            string fontHelpString = LString.getLocalizedString("HELP_FOR_FONT");
            MessageBox.show(fontHelpString, LString.getLocalizedString("HELP_ON_MAKING_RICH_TEXT"), MessageBox.OK);
        }


        /// <summary>
        /// Each rotation edit change is sent to the mediator as an angle, without the insideChange
        /// guard.
        /// </summary>
        private void onRotationAngleValueChanged(object source, Event e)
        {
            mediator.setRotationAngle(rotationEdit.getAngle());
        }

        /// <summary>
        /// While the multiline edit has focus, the dialog stops handling Return so Enter can insert
        /// a line break; onTextEditLeave turns that handling back on.
        /// </summary>
        private void onTextEditEnter(object source, Event e)
        {
            StandardDialog dialog = helper.getDialog();
            if (dialog != null)
            {
                dialog.setHandleReturn(false);
            }
        }

        private void onTextEditLeave(object source, Event e)
        {
            StandardDialog dialog = helper.getDialog();
            if (dialog != null)
            {
                dialog.setHandleReturn(true);
            }
        }

        /// <summary>
        /// Each user edit stores the edit's full RTF as both the default value and the prompt.
        /// Changes made while insideChange is set are skipped.
        /// </summary>
        private void onTextEditTextChanged(object sender, Event e)
        {
            if (insideChange)
                return;
            insideChange = true;
            mediator.setDefaultValue(textEdit.getRTF());
            mediator.setPrompt(mediator.getDefaultValue());
            insideChange = false;
        }

        /// <summary>
        /// Presses the button whose constant equals the value and releases the other two; a value
        /// matching none of them leaves all three released.
        /// </summary>
        private void setHorizontalAlignmentButtons(int horizontalAlignment)
        {
            alignLeft.setPressedState(horizontalAlignment == ANCHOR_LEFT_JUSTIFIED);
            alignCenter.setPressedState(horizontalAlignment == ANCHOR_HCENTER_JUSTIFIED);
            alignRight.setPressedState(horizontalAlignment == ANCHOR_RIGHT_JUSTIFIED);
        }

        /// <summary>
        /// Values starting with the RTF header are loaded as rich text; anything else is loaded as
        /// plain text.
        /// </summary>
        private void setLabelText(string labelText)
        {
            if (labelText.StartsWith(RTF_HEADER_STRING))
            {
                textEdit.setRTF(labelText);
            }
            else
            {
                textEdit.setText(labelText);
            }
        }

        private void setPosition(PointUV position)
        {
            xValueEdit.setValue(position.u);
            yValueEdit.setValue(position.v);
        }

        /// <summary>
        /// A null angle is shown as AngleUV.ZERO.
        /// </summary>
        private void setRotationAngle(AngleUV rotationAngle)
        {
            rotationEdit.setAngle(rotationAngle != null ? rotationAngle : AngleUV.ZERO);
        }

        private void setVerticalAlignmentButtons(int verticalAlignment)
        {
            alignTop.setPressedState(verticalAlignment == ANCHOR_TOP_JUSTIFIED);
            alignMiddle.setPressedState(verticalAlignment == ANCHOR_MIDDLE_JUSTIFIED);
            alignBottom.setPressedState(verticalAlignment == ANCHOR_BOTTOM_JUSTIFIED);
        }

        /// <summary>
        /// Refreshes the page from the mediator. The horizontal buttons follow cachedAlignment,
        /// which the text edit's alignment set, rather than the mediator. The constructor uses it
        /// for new labels, and LabelTextPageHelper uses it on each mediator update.
        /// </summary>
        private void updatePageFields()
        {
            setPosition(mediator.getPositionPoint());
            setVerticalAlignmentButtons(mediator.getVerticalAlignment());
            setHorizontalAlignmentButtons(cachedAlignment);
        }

        /// <summary>
        /// Creates and configures every control at fixed starting positions. customizePage later
        /// moves the caption, the alignment row, the Font button, the text edit, the group box and
        /// the position controls. The tab order runs text edit, Font, insert symbol, x, y,
        /// rotation, and the alignment buttons are not tab stops.
        /// </summary>
        private void initForm()
        {
            this.alignImages = LImageList.getLocalizedImageList("ALIGN_OPTIONS_IMAGES");

            this.setSize(new Point(420, 226));
            this.setText(LString.getLocalizedString("Label_Text"));

            this.textLabel.setControlID("textLabel");
            this.textLabel.setLocation(new Point(8, 10));
            this.textLabel.setSize(new Point(60, 16));
            this.textLabel.setTabStop(false);
            this.textLabel.setAnchor(5);
            this.textLabel.setText(textString);

            this.textEdit.setControlID("textEdit");
            this.textEdit.setLocation(new Point(8, 38));
            this.textEdit.setSize(new Point(400, 96));
            this.textEdit.setTabIndex(1);
            this.textEdit.setTabStop(true);
            this.textEdit.setText("");
            this.textEdit.setScrollBars(ScrollBars.BOTH);
            this.textEdit.setMultiline(true);
            this.textEdit.setAcceptsReturn(true);
            this.textEdit.setHideSelection(false);
            this.textEdit.setWordWrap(false);
            this.textEdit.setAnchor(15);
            this.textEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
            this.textEdit.addOnEnter(new EventHandler(this.onTextEditEnter));
            this.textEdit.addOnLeave(new EventHandler(this.onTextEditLeave));

            this.alignLeft.setControlID("alignLeft");
            this.alignLeft.setLocation(new Point(180, 8));
            this.alignLeft.setSize(new Point(26, 23));
            this.alignLeft.setTabStop(false);
            this.alignLeft.setImageList(alignImages);
            this.alignLeft.setImageIndex(LInteger.getLocalizedInteger("ALIGN_LEFT_IMAGE"));
            this.alignLeft.setImageAlign(18);
            this.alignLeft.setAnchor(9);
            this.alignLeft.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
            this.alignLeft.addOnMouseLeave(new EventHandler(this.onHorizontalButtonMouseLeave));
            this.dialogTooltip.setToolTip(alignLeft, LString.getLocalizedString("ALIGN_LEFT_TOOLTIP"));

            this.alignCenter.setControlID("alignCenter");
            this.alignCenter.setLocation(new Point(206, 8));
            this.alignCenter.setSize(new Point(26, 23));
            this.alignCenter.setTabStop(false);
            this.alignCenter.setImageList(alignImages);
            this.alignCenter.setImageIndex(LInteger.getLocalizedInteger("ALIGN_CENTER_IMAGE"));
            this.alignCenter.setImageAlign(18);
            this.alignCenter.setAnchor(9);
            this.alignCenter.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
            this.alignCenter.addOnMouseLeave(new EventHandler(this.onHorizontalButtonMouseLeave));
            this.dialogTooltip.setToolTip(alignCenter, LString.getLocalizedString("ALIGN_CENTER_TOOLTIP"));

            this.alignRight.setControlID("alignRight");
            this.alignRight.setLocation(new Point(232, 8));
            this.alignRight.setSize(new Point(26, 23));
            this.alignRight.setTabStop(false);
            this.alignRight.setImageList(alignImages);
            this.alignRight.setImageIndex(LInteger.getLocalizedInteger("ALIGN_RIGHT_IMAGE"));
            this.alignRight.setImageAlign(18);
            this.alignRight.setAnchor(9);
            this.alignRight.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
            this.alignRight.addOnMouseLeave(new EventHandler(this.onHorizontalButtonMouseLeave));
            this.dialogTooltip.setToolTip(alignRight, LString.getLocalizedString("ALIGN_RIGHT_TOOLTIP"));

            this.alignTop.setControlID("alignTop");
            this.alignTop.setLocation(new Point(97, 8));
            this.alignTop.setSize(new Point(26, 23));
            this.alignTop.setTabStop(false);
            this.alignTop.setImageList(alignImages);
            this.alignTop.setImageIndex(LInteger.getLocalizedInteger("ALIGN_TOP_IMAGE"));
            this.alignTop.setImageAlign(18);
            this.alignTop.addOnClick(new EventHandler(onAlignVerticalButtonClicked));
            this.alignTop.setAnchor(9);
            this.dialogTooltip.setToolTip(alignTop, LString.getLocalizedString("RENVONIX_ANCHOR_TOP"));

            this.alignMiddle.setControlID("alignMiddle");
            this.alignMiddle.setLocation(new Point(123, 8));
            this.alignMiddle.setSize(new Point(26, 23));
            this.alignMiddle.setTabStop(false);
            this.alignMiddle.setImageList(alignImages);
            this.alignMiddle.setImageIndex(LInteger.getLocalizedInteger("ALIGN_MIDDLE_IMAGE"));
            this.alignMiddle.setImageAlign(18);
            this.alignMiddle.addOnClick(new EventHandler(onAlignVerticalButtonClicked));
            this.alignMiddle.setAnchor(9);
            this.dialogTooltip.setToolTip(alignMiddle, LString.getLocalizedString("RENVONIX_ANCHOR_MIDDLE"));

            this.alignBottom.setControlID("alignBottom");
            this.alignBottom.setLocation(new Point(149, 8));
            this.alignBottom.setSize(new Point(26, 23));
            this.alignBottom.setTabStop(false);
            this.alignBottom.setImageList(alignImages);
            this.alignBottom.setImageIndex(LInteger.getLocalizedInteger("ALIGN_BOTTOM_IMAGE"));
            this.alignBottom.setImageAlign(18);
            this.alignBottom.addOnClick(new EventHandler(onAlignVerticalButtonClicked));
            this.alignBottom.setAnchor(9);
            this.dialogTooltip.setToolTip(alignBottom, LString.getLocalizedString("RENVONIX_ANCHOR_BOTTOM"));

            this.fontButton.setControlID("fontButton");
            this.fontButton.setLocation(new Point(264, 8));
            this.fontButton.setSize(new Point(62, 23));
            this.fontButton.setTabIndex(2);
            this.fontButton.setTabStop(true);
            this.fontButton.setAnchor(9);
            this.fontButton.setText(fontString);
            this.fontButton.addOnClick(new EventHandler(onFontButtonClicked));

            // The inherited insert-symbol button starts disabled, and its clicks go to
            // onInsertSymbolButtonClicked.
            insertSymbolButton.setEnabled(false);
            insertSymbolButton.setLocation(new Point(336, 8));
            insertSymbolButton.setTabIndex(3);
            insertSymbolButton.setTabStop(true);
            insertSymbolButton.setAnchor(9);
            insertSymbolButton.setEnabled(false);
            insertSymbolButton.addOnClick(new EventHandler(onInsertSymbolButtonClicked));
            
            this.positionGroupBox.setControlID("positionGroupBox");
            this.positionGroupBox.setLocation(new Point(8, 144));
            this.positionGroupBox.setSize(new Point(404, 74));
            this.positionGroupBox.setTabStop(false);
            this.positionGroupBox.setAnchor(14);
            this.positionGroupBox.setText(LString.getLocalizedString("POSITION_AND_ROTATION"));
            
            this.xValueLabel.setControlID("xValueLabel");
            this.xValueLabel.setSize(new Point(80, 16));
            this.xValueLabel.setLocation(new Point(16, 16));
            this.xValueLabel.setTabStop(false);
            this.xValueLabel.setText(xString);

            this.xValueEdit.setControlID("xValueEdit");
            this.xValueEdit.setBackColor(Color.CONTROL);
            this.xValueEdit.setLocation(new Point(96, 16));
            this.xValueEdit.setSize(new Point(120, 20));
            this.xValueEdit.setTabIndex(4);
            this.xValueEdit.setTabStop(true);
            this.xValueEdit.setText("");
            this.xValueEdit.setSpinnerWidth(16);
            this.xValueEdit.setAcceptEquations(false);
            this.xValueEdit.addOnValueChanged(new EventHandler(editXValue_valueChanged));

            this.yValueLabel.setControlID("yValueLabel");
            this.yValueLabel.setSize(new Point(80, 16));
            this.yValueLabel.setLocation(new Point(16, 48));
            this.yValueLabel.setTabStop(false);
            this.yValueLabel.setText(yString);

            this.yValueEdit.setControlID("yValueEdit");
            this.yValueEdit.setBackColor(Color.CONTROL);
            this.yValueEdit.setLocation(new Point(96, 46));
            this.yValueEdit.setSize(new Point(120, 20));
            this.yValueEdit.setTabIndex(5);
            this.yValueEdit.setTabStop(true);
            this.yValueEdit.setText("");
            this.yValueEdit.setSpinnerWidth(16);
            this.yValueEdit.setAcceptEquations(false);
            this.yValueEdit.addOnValueChanged(new EventHandler(editYValue_valueChanged));

            this.rotationLabel.setControlID("rotationLabel");
            this.rotationLabel.setSize(new Point(120, 16));
            this.rotationLabel.setLocation(new Point(240, 18));
            this.rotationLabel.setTabStop(false);
            this.rotationLabel.setText(rotationString);
            
            this.rotationEdit.setControlID("rotationEdit");
            this.rotationEdit.setLocation(new Point(240, 46));
            this.rotationEdit.setSize(new Point(120, 20));
            this.rotationEdit.setTabIndex(6);
            this.rotationEdit.setText("");
            this.rotationEdit.setTabStop(true);
            this.rotationEdit.setValue(0.0);
            this.rotationEdit.addOnValueChanged(new EventHandler(this.onRotationAngleValueChanged));

            // The x, y and rotation controls are children of the group box, so their locations are
            // relative to the box, not to the page.
            this.setNewControls(new Control[] {
                 this.textLabel, this.alignTop, this.alignMiddle, this.alignBottom, this.alignLeft, 
                 this.alignCenter, this.alignRight, this.fontButton, this.insertSymbolButton, this.textEdit, 
                 this.positionGroupBox});            
            this.positionGroupBox.setNewControls(new Control[] {
                 this.rotationEdit, this.rotationLabel, this.yValueEdit, this.xValueEdit, this.yValueLabel, this.xValueLabel}); 
        }

        /// <summary>
        /// Connects the dialog's OK and Cancel and the mediator's update notifications to the page.
        /// It reaches the page's private mediator, owner and updatePageFields through its page
        /// field.
        /// </summary>
        public class LabelTextPageHelper : PageHelper
        {
            private LabelTextPage page;

            /// <summary>
            /// If the mediator is no longer active, the dialog is cancelled and closed. Otherwise
            /// the page fields are refreshed from the mediator and the OK state is checked again.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!page.mediator.isActive())
                {
                    processCancel(getDialog());
                }
                else
                {
                    page.updatePageFields();
                    checkDialogOk();
                }
            }

            /// <summary>
            /// Applies the mediator's values. If it is still active afterwards, its position moves
            /// to the world point under the centre of the active canvas, passing true. For an 800
            /// by 600 canvas, pixel (400, 300) is converted by pointToWorld and its 2D part is
            /// used. The method always returns true.
            /// </summary>
            public override bool processOk(StandardDialog dialog)
            {
                page.mediator.apply();
                if (page.mediator.isActive())
                {
                    GeometryCanvas geometryCanvas = page.owner.getBlockListener().getActiveCanvas();
                    PointXYZ viewPoint = geometryCanvas.pointToWorld(geometryCanvas.getWidth() / 2, geometryCanvas.getHeight() / 2);
                    page.mediator.setPositionPoint(viewPoint.get2DPoint(), true);
                }
                return true;
            }

            /// <summary>
            /// Deregisters this helper before cancelApply, so notifications raised while cancelling
            /// do not reach updatePageHelper. The dialog may be null, which is why it is checked
            /// before closing.
            /// </summary>
            public override void processCancel(StandardDialog dialog)
            {
                page.mediator.deleteObserver(this);
                page.mediator.cancelApply();
                if (dialog != null)
                {
                    dialog.close();
                }
                return;
            }

            /// <summary>
            /// The page and the mediator go to the base constructor as dummy0 and dummy1, and the
            /// typed page reference is kept for the members the helper calls.
            /// </summary>
            public LabelTextPageHelper(LabelTextPage labelTextPage, UserControl dummy0, Mediator dummy1)
                : base(dummy0, dummy1)
            {
                page = labelTextPage;
            }
        }
    }
}
