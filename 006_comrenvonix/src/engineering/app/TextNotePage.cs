/*
 * Builds and runs a resizable dialog page for writing a text note annotation, with a rich edit for
 * the note, alignment, font and symbol buttons, a rotation angle, a one-item location list and a
 * leader box. show constructs the page, which lays out its controls in initForm, binds to the
 * workspace's TextNoteMediator in initMediator, and then moves controls to fit measured text in
 * customizePage. User edits flow into the mediator: text changes push plain text and RTF,
 * alignment clicks push RTF, and rotation changes push the angle. The nested NotePageHelper works
 * the other way, reloading the page from the mediator on update and committing the annotation on
 * OK. The shared insideChange flag stops changes made by the code itself from re-entering the
 * handlers.
 */
namespace com.renvonix.engineering.app;

using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

using com.renvonix.drawing.app;
using com.renvonix.engineering.client;
using com.renvonix.design.app;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;


/// <summary>
/// Note-entry page that feeds a rich text note, its alignment, font, rotation and leader settings
/// into the engineering context's TextNoteMediator. It inherits symbol insertion support, including
/// FontInfo and RENVONIX_FONT, from SymbolInsertionPage.
/// </summary>
public class TextNotePage : SymbolInsertionPage
{
    /// <summary>
    /// GetDeviceCaps index for the screen's logical horizontal pixels per inch, read in
    /// customizePage.
    /// </summary>
    private const int LOGPIXELSX = 88;

    /// <summary>
    /// Builds the page and opens it in a dialog through PageHelper.showPageInDialog. Rotation is
    /// offered only when the owner is a DrawingBrowser.
    /// </summary>
    public static void show(EngineeringBrowser owner)
    {
        TextNotePage page = new TextNotePage(owner, owner is DrawingBrowser);

        // This reads the mediator's modify state before the page exists. The constructor's
        // initMediator also relies on this state to decide whether to clean the annotation.
        bool modifyingAnnotation = ((IEngineeringWorkspaceEditor)owner).getEngineeringContext().getTextNoteMediator().isModifyingAnnotation();

        bool designMode = owner is DesignEditor;
        // Only a DesignEditor that is modifying an existing annotation opens the dialog without
        // the extra argument 12. Every other case, including any non-design owner, passes 12.
        if (designMode)
        {
            if (modifyingAnnotation)
            {
                com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper);

            }
            else
            {       
                com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 12);
            }
        }
        else
        {
            com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 12);
        }
        // The border style and all-sides anchoring are set after the dialog exists, so the page
        // grows with the resizable tool window. getMinTrackSize limits how far it can shrink.
        page.helper.getDialog().setBorderStyle(FormBorderStyle.SIZABLE_TOOLWINDOW);
        page.setAnchor(ControlAnchor.LEFT | ControlAnchor.RIGHT | ControlAnchor.TOP | ControlAnchor.BOTTOM);


    }

    /// <summary>
    /// The steps run in a fixed order. initForm creates leaderBox, which initMediator and
    /// customizePage use. initMediator sets mediator and helper, which disableRotation and later
    /// handlers read. Moving either step earlier would dereference a null field.
    /// </summary>
    private TextNotePage(EngineeringBrowser owner, bool allowRotation)
    {
        // Two FontInfo snapshots are kept. onFontButtonClicked fills oldFontInfo before the font
        // dialog opens and newFontInfo after it closes, then compares them to decide what to
        // apply.
        newFontInfo = new SymbolInsertionPage.FontInfo(this);
        oldFontInfo = new SymbolInsertionPage.FontInfo(this);
        setLocalizationMode(1);

        this.owner = owner;
        rotationEdit.setContext(owner.getEngineeringContext());
        initForm();
        // Symbol insertion from the base page is directed into the note's rich edit.
        setSymbolReceiver(textNoteEdit);
        initRichEditFontSetting();
        initResources();

        // The color scheme is applied to the edit only when the owner allows text color. The same
        // flag decides whether the font dialog shows a color picker.
        if (owner.allowTextColor())
        {
            initUIScheme(owner.getColorScheme());
        }

        initMediator();
        customizePage();
        // When rotation is not allowed, the mediator's angle is forced to zero and the rotation
        // controls are hidden.
        if (!allowRotation)
        {
            disableRotation();
        }

        setHelpID("Note");
    }

    /// <summary>
    /// The text-changed handler is removed first. Otherwise the edit could still call
    /// onTextNoteChanged after mediator is cleared to null below. The remaining fields are then
    /// released.
    /// </summary>
    public override void dispose()
    {
        textNoteEdit.removeOnTextChanged(new EventHandler(this.onTextNoteChanged));
        base.dispose();
        components.dispose();
        alignCenter = null;
        alignImages = null;
        alignLeft = null;
        alignRight = null;
        arrowStyles = null;
        fontDialog = null;
        mediator = null;
        newFontInfo = null;
        oldFontInfo = null;
        owner = null;
    }

    /// <summary>
    /// Runs once the window handle exists, so the controls can be filled from the mediator. It
    /// checks whether OK can be enabled, shows the mediator's rotation angle, fills the leader box,
    /// and replaces the location list with the owner's single target for the mediator.
    /// </summary>
    public override void onCreateHandle(Event @event)
    {
        base.onCreateHandle(@event);
        helper.checkDialogOk();
        rotationEdit.setValue(mediator.getRotationAngle());
        leaderBox.populateBox(mediator);
        locationSurfaceList.removeAll();
        locationSurfaceList.addItem(owner.getTarget(mediator));
    }

    /// <summary>
    /// Matches the 420 x 260 starting size set in initForm, so resizing can never make the page
    /// smaller than its designed layout.
    /// </summary>
    public override Point getMinTrackSize()
    {
        return new Point(420, 260);
    }

    /// <summary>
    /// Replaces initForm's fixed positions with ones based on the measured localized labels. Labels
    /// are measured in the bold font and the page font is then reset to normal, and each measured
    /// size has a minimum (label 60 x 15, font button 62 x 23).
    /// </summary>
    private void customizePage()
    {
        this.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
        Point bodyLabelSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, textString);

        this.setFont(com.renvonix.ui.StandardPage.NORMAL_FONT);
        textNoteLabel.setSize(Math.Max(bodyLabelSize.x, 60), Math.Max(bodyLabelSize.y, 15));

        Point buttonSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, fontString);
        fontButton.setSize(Math.Max(buttonSize.x, 62), Math.Max(buttonSize.y, 23));

        Graphics temp_graphics = createGraphics();
        // This is 96 divided by the screen's logical DPI. For example, it is 1.0 at 96 DPI and 0.8
        // at 120 DPI, so only at 96 DPI or below is SPACING set to 2 here.
        float points_to_device_pixels = DPI_NORMAL_FONT / com.ms.win32.Gdi32.GetDeviceCaps(temp_graphics.getHandle(), LOGPIXELSX);
        if (points_to_device_pixels >= 1)
        {
            SPACING = 2;
        }

        int x;
        int y = BORDER;
        // The alignment buttons start 84 pixels to the right of the note label. For example, a
        // label at x 8 with width 60 gives 152 for alignLeft, 178 for center and 204 for right.
        // The font button then goes at 204 + 26 + 10 = 240.
        x = textNoteLabel.getLocation().x + textNoteLabel.getWidth() + 84;
        alignLeft.setLocation(x, y);
        x = x + ALIGN_WIDTH;
        alignCenter.setLocation(x, y);
        x = x + ALIGN_WIDTH;
        alignRight.setLocation(x, y);
        SPACING = 5;
        x = x + ALIGN_WIDTH + 2 * SPACING;
        fontButton.setLocation(x, y);
        x = x + fontButton.getWidth() + 2 * SPACING;
        // The symbol button keeps its initForm x of 342 unless the font button pushes it further
        // right, so it never moves left.
        insertSymbolButton.setLocation(Math.Max(insertSymbolButton.getLocation().x, x), y);
        // The edit starts below the taller of the note label and an alignment button, plus
        // SPACING. With BORDER 8, a 16-high label and 23-high buttons, that is 8 + 23 + 5 = 36.
        y = y + Math.Max(textNoteLabel.getHeight(), ALIGN_HEIGHT) + SPACING;
        textNoteEdit.setLocation(BORDER, y);
        this.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
        Point rotationLabelSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, rotationString);
        Point locationLabelSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, locationString);
        this.setFont(com.renvonix.ui.StandardPage.NORMAL_FONT);

        // The rotation and location labels share one width, at least 100, so their edits line up
        // in a single column.
        int labelWidth = Math.Max(Math.Max(rotationLabelSize.x, locationLabelSize.x), 100);


        y = y + textNoteEdit.getHeight() + 2 * SPACING;
        rotationLabel.setSize(labelWidth, Math.Max(rotationLabelSize.y, 16));
        locationLabel.setSize(rotationLabel.getSize());
        rotationLabel.setLocation(BORDER, y);
        y = y + rotationLabel.getHeight() + 4 * SPACING;
        locationLabel.setLocation(BORDER, y);

        x = BORDER + rotationLabel.getWidth();
        rotationEdit.setLocation(x, rotationLabel.getLocation().y);
        locationSurfaceList.setLocation(x, locationLabel.getLocation().y);

        // Both edits stretch to end 2 * SPACING before the leader box. For example, with a leader
        // box at x 248 and edits at 108, each is 248 - 108 - 10 = 130 wide.
        int width = leaderBox.getLocation().x - rotationEdit.getLocation().x - 2 * SPACING;
        rotationEdit.setWidth(width);
        locationSurfaceList.setWidth(width);

        // The leader box keeps its x position but moves to the rotation label's row, so its top
        // lines up with the first bottom row.
        leaderBox.setLocation(leaderBox.getLocation().x, rotationLabel.getLocation().y);
    }

    /// <summary>
    /// Creates every control at fixed pixel positions for a 420 x 260 page and wires their events.
    /// Top-row controls anchor to the right and top, bottom-row controls to the bottom, and the
    /// edit to all sides, so extra space goes to the note text. customizePage then corrects these
    /// positions.
    /// </summary>
    private void initForm()
    {
        bool modeIs2D = owner.is2DWorkspace();

        setSize(new Point(420, 260));
        setText(LString.getLocalizedString("Note"));
        addOnGotFocus(new EventHandler(this.onGotFocus));

        textNoteLabel.setControlID("textNoteLabel");
        textNoteLabel.setLocation(new Point(8, 10));
        textNoteLabel.setSize(new Point(70, 16));
        textNoteLabel.setTabIndex(0);
        textNoteLabel.setTabStop(false);
        textNoteLabel.setText(textString);
        textNoteLabel.setTextAlign(17);
        textNoteLabel.setAnchor(ControlAnchor.TOP | ControlAnchor.LEFT);

        textNoteEdit.setControlID("textNoteEdit");
        textNoteEdit.setLocation(new Point(8, 30));
        textNoteEdit.setSize(new Point(404, 100));
        textNoteEdit.setTabIndex(1);
        textNoteEdit.setTabStop(true);
        textNoteEdit.setMultiline(true);
        textNoteEdit.setAcceptsReturn(true);
        textNoteEdit.setHideSelection(false);
        textNoteEdit.setScrollBars(ScrollBars.BOTH);
        textNoteEdit.addOnEnter(new EventHandler(this.onTextNoteEditEnter));
        textNoteEdit.addOnLeave(new EventHandler(this.onTextNoteEditLeave));
        textNoteEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
        textNoteEdit.setAnchor(ControlAnchor.LEFT | ControlAnchor.RIGHT | ControlAnchor.TOP | ControlAnchor.BOTTOM);

        alignLeft.setControlID("alignLeft");
        alignLeft.setLocation(new Point(190, 2));
        alignLeft.setSize(new Point(26, 23));
        alignLeft.setTabIndex(5);
        alignLeft.setTabStop(false);
        alignLeft.setImageList(alignImages);
        // The image index for each alignment button comes from a localized integer, so each locale
        // chooses which image in alignImages is shown.
        alignLeft.setImageIndex(LInteger.getLocalizedInteger("ALIGN_LEFT_IMAGE"));
        alignLeft.setImageAlign(18);
        // All three alignment buttons share one handler, which identifies the clicked button by
        // comparing the sender.
        alignLeft.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
        alignLeft.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP);
        dialogTooltip.setToolTip(alignLeft, LString.getLocalizedString("ALIGN_LEFT_TOOLTIP"));

        alignCenter.setControlID("alignCenter");
        alignCenter.setLocation(new Point(216, 2));
        alignCenter.setSize(new Point(26, 23));
        alignCenter.setTabIndex(6);
        alignCenter.setTabStop(false);
        alignCenter.setImageList(alignImages);
        alignCenter.setImageIndex(LInteger.getLocalizedInteger("ALIGN_CENTER_IMAGE"));
        alignCenter.setImageAlign(18);
        alignCenter.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
        dialogTooltip.setToolTip(alignCenter, LString.getLocalizedString("ALIGN_CENTER_TOOLTIP"));
        alignCenter.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP);

        alignRight.setControlID("alignRight");
        alignRight.setLocation(new Point(242, 2));
        alignRight.setSize(new Point(26, 23));
        alignCenter.setTabIndex(7);
        alignRight.setTabStop(false);
        alignRight.setImageList(alignImages);
        alignRight.setImageIndex(LInteger.getLocalizedInteger("ALIGN_RIGHT_IMAGE"));
        alignRight.setImageAlign(18);
        alignRight.addOnClick(new EventHandler(this.onAlignHorizontalButtonClicked));
        alignRight.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP);
        dialogTooltip.setToolTip(alignRight, LString.getLocalizedString("ALIGN_RIGHT_TOOLTIP"));

        fontButton.setControlID("fontButton");
        fontButton.setLocation(new Point(274, 2));
        fontButton.setSize(new Point(62, 23));
        fontButton.setTabIndex(8);
        fontButton.setTabStop(true);
        fontButton.setText(fontString);
        fontButton.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP);
        fontButton.addOnClick(new EventHandler(this.onFontButtonClicked));

        insertSymbolButton.setLocation(new Point(342, 2));
        insertSymbolButton.setSize(70, 23);
        insertSymbolButton.setTabIndex(9);
        insertSymbolButton.setTabStop(false);
        // The symbol button starts disabled and nothing in this page enables it.
        insertSymbolButton.setEnabled(false);
        insertSymbolButton.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP);
        insertSymbolButton.addOnClick(new EventHandler(this.onInsertSymbolButtonClicked));

        rotationLabel.setControlID("rotationLabel");
        rotationLabel.setLocation(new Point(8, 148));
        rotationLabel.setSize(new Point(100, 16));
        rotationLabel.setTabIndex(10);
        rotationLabel.setTabStop(false);
        rotationLabel.setAnchor(ControlAnchor.BOTTOM | ControlAnchor.LEFT);
        rotationLabel.setText(rotationString);

        rotationEdit.setControlID("rotationEdit");
        rotationEdit.setLocation(new Point(118, 148));
        rotationEdit.setSize(new Point(116, 21));
        rotationEdit.setTabIndex(11);
        rotationEdit.setTabStop(true);
        rotationEdit.setValue(0d);
        rotationEdit.setAnchor(ControlAnchor.LEFT | ControlAnchor.BOTTOM | ControlAnchor.RIGHT);
        rotationEdit.addOnValueChanged(new EventHandler(this.onRotationAngleValueChanged));

        locationLabel.setControlID("locationLabel");
        locationLabel.setLocation(new Point(8, 184));
        locationLabel.setSize(new Point(100, 16));
        locationLabel.setTabIndex(14);
        locationLabel.setTabStop(false);
        locationLabel.setText(locationString);
        locationLabel.setAnchor(ControlAnchor.BOTTOM | ControlAnchor.LEFT);
        locationLabel.setTextAlign(17);

        locationSurfaceList.setControlID("locationSurfaceList");
        locationSurfaceList.setLocation(new Point(118, 184));
        locationSurfaceList.setSize(new Point(116, 21));
        locationSurfaceList.setTabIndex(15);
        locationSurfaceList.setTabStop(true);
        locationSurfaceList.setText("");
        locationSurfaceList.setAnchor(ControlAnchor.LEFT | ControlAnchor.BOTTOM | ControlAnchor.RIGHT);
        locationSurfaceList.setItemHeight(21);

        // leaderBox is created here rather than at its declaration, and its constructor argument
        // is true when the workspace is not 2D.
        leaderBox = new LeaderBox(modeIs2D == false);
        leaderBox.setLocation(new Point(248, 140));
        leaderBox.setSize(new Point(164, 110));
        leaderBox.setTabIndex(16);
        leaderBox.setTabStop(true);
        leaderBox.setAnchor(ControlAnchor.RIGHT | ControlAnchor.BOTTOM);
        leaderBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_864"));


        // Registers the controls with the page in one call. The leader box comes first in this
        // array.
        this.setNewControls(new Control[] {leaderBox, 
            locationLabel, 
            locationSurfaceList, 
            textNoteEdit, 
            rotationLabel, 
            rotationEdit, 
            alignLeft, 
            alignCenter, 
            alignRight, 
            insertSymbolButton, 
            fontButton, 
            textNoteLabel});

    }

    /// <summary>
    /// insideChange is raised around the change so that handlers guarded by it ignore the reset to
    /// zero.
    /// </summary>
    private void disableRotation()
    {
        insideChange = true;

        mediator.setRotationAngle(com.renvonix.geometry.AngleUV.ZERO);
        setRotationAngle();

        rotationEdit.setVisible(false);
        rotationLabel.setVisible(false);
        insideChange = false;
    }

    /// <summary>
    /// Takes the context's TextNoteMediator. When a new note is being created rather than an
    /// existing one modified, the mediator's annotation is cleaned first, so the text loaded next
    /// starts empty.
    /// </summary>
    private void initMediator()
    {
        mediator = owner.getEngineeringContext().getTextNoteMediator();
        if (!mediator.isModifyingAnnotation())
        {
            mediator.ensureCleanAnnotation();
        }
        leaderBox.setMediator(mediator);
        initText(true);

        // For an existing annotation, the mediator's plain-text string is synced from the text
        // just loaded, which may have come from RTF.
        if (mediator.isModifyingAnnotation())
        {
            mediator.setTextNoteString(textNoteEdit.getText());
        }

        helper = new NotePageHelper(this, this, mediator);

        textNoteEdit.focus();
        // The text-changed handler is attached only after the first load, so loading the existing
        // note does not write back into the mediator.
        textNoteEdit.addOnTextChanged(new EventHandler(this.onTextNoteChanged));
    }

    /// <summary>
    /// Loads the mediator's note into the edit, as RTF when it begins with "{\rtf" and as plain
    /// text otherwise. With checkEmptyText true, an empty note leaves the edit untouched. With
    /// false, as from the helper's reinitialize path, an empty note clears the edit.
    /// </summary>
    private void initText(bool checkEmptyText)
    {
        insideChange = true;

        string noteString = mediator.getNoteText();
        bool emptyString = checkEmptyText == true ? noteString != null && noteString.Equals("") == true : false;

        if (noteString != null && !emptyString)
        {
            if (noteString.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                textNoteEdit.setRTF(noteString);
            }
            else
            {
                textNoteEdit.setText(noteString);
            }
        }

        // Selecting all reads the alignment of the whole note into cachedAlignment. The selection
        // length is then set back to zero.
        textNoteEdit.selectAll();
        cachedAlignment = textNoteEdit.getSelAlignment();
        textNoteEdit.setSelLength(0);

        // A font or color chosen earlier in the font dialog is reapplied after reloading. If none
        // was chosen, the edit's current font and color are captured as the defaults.
        if (newFont != null)
        {
            textNoteEdit.setSelFont(newFont);
        }
        else
        {
            newFont = textNoteEdit.getSelFont();
        }

        if (newFontColor != null)
        {
            textNoteEdit.setSelColor(newFontColor);
        }
        else
        {
            newFontColor = textNoteEdit.getSelColor();
        }

        // After an empty note the cached font and color are dropped, so the next load reads them
        // fresh from the edit.
        if (noteString != null && noteString.Equals(""))
        {
            newFont = null;
            newFontColor = null;
        }

        setHorizontalAlignmentButtons(cachedAlignment);

        insideChange = false;
    }

    /// <summary>
    /// Value 0 presses left, 2 presses center and 1 presses right. Any other value leaves all three
    /// released.
    /// </summary>
    private void setHorizontalAlignmentButtons(int horizontalAlignment)
    {
        alignLeft.setPressedState(!(horizontalAlignment != 0));
        alignCenter.setPressedState((horizontalAlignment == 2 ? true : false));
        alignRight.setPressedState((horizontalAlignment == 1 ? true : false));
    }

    /// <summary>
    /// Created lazily on the first font button click. Only scalable fonts are listed, and the color
    /// picker appears only when the owner allows text color.
    /// </summary>
    private void initFontDialog()
    {
        fontDialog = new com.ms.wfc.ui.FontDialog();
        fontDialog.setScalableOnly(true);
        fontDialog.setShowColor(owner.allowTextColor());
        fontDialog.setShowEffects(true);
        fontDialog.setShowHelp(false);
        fontDialog.setAllowScriptChange(true);
    }

    /// <summary>
    /// Shows the localized help on rich text fonts in an OK-only message box.
    /// </summary>
    private void onFontHelpClicked(object source, Event @event)
    {
        string helpString = LString.getLocalizedString("HELP_FOR_FONT");
        MessageBox.show(helpString, LString.getLocalizedString("HELP_ON_MAKING_RICH_TEXT"), MessageBox.OK);
    }

    private void initRichEditFontSetting()
    {
        // The edit's base font comes from the annotation options, so new text starts in the
        // configured annotation font.
        textNoteEdit.setFont(owner.getEngineeringContext().getAnnotationOptions().annotationFont.getFont());
    }

    private void initResources()
    {
        // Links each input control to its caption label.
        locationSurfaceList.setCaptionLabel(locationLabel);
        textNoteEdit.setCaptionLabel(textNoteLabel);
        rotationEdit.setCaptionLabel(rotationLabel);
    }

    private void initUIScheme(com.renvonix.utils.ColorScheme colorScheme)
    {
        // Scheme color 0 becomes the edit background and color 4 the text color.
        // onFontButtonClicked also falls back to color 4.
        textNoteEdit.setBackColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(0)));
        textNoteEdit.setForeColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(4)));
    }

    private void onAlignHorizontalButtonClicked(object source, Event @event)
    {
        // Necessary to avoid recusive event handling
        if (insideChange == true)
        {
            return;
        }

        insideChange = true;

        // Any sender other than the center or right button counts as left.
        int horizontalAlignment = HorizontalAlignment.LEFT;
        if (source == alignCenter)
        {
            horizontalAlignment = HorizontalAlignment.CENTER;
        }
        else if (source == alignRight)
        {
            horizontalAlignment = HorizontalAlignment.RIGHT;
        }

        // Make sure the alignment should really change. Otherwise there is no point.
        if (cachedAlignment != horizontalAlignment)
        {
            // Change to the correct alignment
            cachedAlignment = horizontalAlignment;

            // Save off the current selection
            oldSelectionStart = textNoteEdit.getSelectionStart();
            // The selection is saved because selectAll below replaces it. It is restored
            // afterward, so the user's caret or highlighted text survives the alignment change.
            oldSelectionEnd = textNoteEdit.getSelectionEnd();

            // Change the alignment for the correct text
            textNoteEdit.selectAll();
            // Alignment is applied to the whole note, not only to the selection. The resulting RTF
            // goes straight to the mediator because insideChange makes onTextNoteChanged skip any
            // change event raised here.
            textNoteEdit.setSelAlignment(horizontalAlignment);
            mediator.setNoteText(textNoteEdit.getRTF());

            // Put back the old selection
            textNoteEdit.setSelectionStart(oldSelectionStart);
            textNoteEdit.setSelectionEnd(oldSelectionEnd);
        }

        textNoteEdit.focus();
        // The mediator is notified even when the alignment did not change.
        mediator.noteChanges();

        insideChange = false;
    }

    /// <summary>
    /// Opens the font dialog seeded with the selection's font and color, then applies only what
    /// changed. A missing font or font name is replaced with the standard page size so the dialog
    /// has something to show.
    /// </summary>
    private void onFontButtonClicked(object source, Event @event)
    {
        if (fontDialog == null)
        {
            initFontDialog();
        }

        oldSelectionStart = textNoteEdit.getSelectionStart();
        oldSelectionEnd = textNoteEdit.getSelectionEnd();
        Font font = textNoteEdit.getSelFont();

        if (font == null)
        {
            // A null selection font is replaced with an empty-named font at the standard size and
            // units.
            font = new Font("", com.renvonix.ui.StandardPage.STANDARD_FONT.getSize(), com.renvonix.ui.StandardPage.STANDARD_FONT.getUnits());
        }
        else if (font.getName() == null)
        {
            font = new Font(font, com.renvonix.ui.StandardPage.STANDARD_FONT.getSize(), com.renvonix.ui.StandardPage.STANDARD_FONT.getUnits());
        }

        fontDialog.setFont(font);
        oldFontInfo.name = font.getName();
        oldFontInfo.size = font.getSize();
        oldFontInfo.isBold = font.getBold();
        oldFontInfo.isItalic = font.getItalic();
        oldFontInfo.isUnderline = font.getUnderline();
        oldFontInfo.isStrikeOut = font.getStrikeout();
        oldFontInfo.color = textNoteEdit.getSelColor();

        // A color recorded for the first character after a select-all takes precedence over the
        // selection color. The flag is cleared once it has been used.
        if (getSelectAllFirstCharColor() != null)
        {
            oldFontInfo.color = getSelectAllFirstCharColor();
            clearSelectAllFlag();
        }

        // If no color is known, the scheme's text color (index 4) is used, matching the edit's
        // foreground.
        if (oldFontInfo.color == null)
        {
            oldFontInfo.color = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(4));
        }

        fontDialog.setColor(oldFontInfo.color);
        if (fontDialog.showDialog() == DialogResult.OK)
        {
            // The chosen font and color are kept in newFont and newFontColor, and initText
            // reapplies them when the note is reloaded.
            newFont = fontDialog.getFont();
            newFontColor = fontDialog.getColor();
            newFontInfo.name = newFont.getName();
            newFontInfo.size = newFont.getSize();
            newFontInfo.isBold = newFont.getBold();
            newFontInfo.isItalic = newFont.getItalic();
            newFontInfo.isUnderline = newFont.getUnderline();
            newFontInfo.isStrikeOut = newFont.getStrikeout();
            newFontInfo.color = fontDialog.getColor();

            // When isMixedFont reports true, setSelFont is never called, and only a changed size
            // or color is applied to the selection. Otherwise a changed size, name or effect
            // replaces the whole selection font.
            if (newFontInfo.isMixedFont(oldFontInfo))
            {
                if (newFontInfo.isFontSizeChanged(oldFontInfo))
                {
                    textNoteEdit.setSelTextFontSize(newFontInfo.size);
                }
                if (newFontInfo.isFontColorChanged(oldFontInfo))
                {
                    // The saved selection is put back before the color is applied, so the color
                    // lands on the text that was selected when the dialog opened.
                    textNoteEdit.setSelectionStart(oldSelectionStart);
                    textNoteEdit.setSelectionEnd(oldSelectionEnd);
                    textNoteEdit.setSelColor(newFontInfo.color);
                }
            }
            else
            {
                if (newFontInfo.isFontSizeChanged(oldFontInfo) || newFontInfo.isFontNameChanged(oldFontInfo) || newFontInfo.isFontEffectChanged(oldFontInfo))
                {
                    textNoteEdit.setSelFont(fontDialog.getFont());
                }

                if (newFontInfo.isFontColorChanged(oldFontInfo))
                {
                    textNoteEdit.setSelectionStart(oldSelectionStart);
                    textNoteEdit.setSelectionEnd(oldSelectionEnd);
                    textNoteEdit.setSelColor(newFontInfo.color);
                }

                // Fonts named RENVONIX_FONT are never recorded as the last valid non-symbol font.
                if (!fontDialog.getFont().getName().Equals(RENVONIX_FONT))
                {
                    setLastValidNonSymbolFont(fontDialog.getFont());
                }
            }
        }

        textNoteEdit.focus();
    }

    private void onGotFocus(object source, Event @event)
    {
        // Focusing the page raises its dialog above other windows.
        helper.getDialog().bringToFront();
    }

    private void onRotationAngleValueChanged(object source, Event @event)
    {
        // Every value change in the angle edit is sent directly to the mediator.
        mediator.setRotationAngle(rotationEdit.getAngle());
    }

    /// <summary>
    /// While the note edit has focus, the dialog's return handling is turned off.
    /// onTextNoteEditLeave turns it back on when focus leaves.
    /// </summary>
    private void onTextNoteEditEnter(object source, Event @event)
    {
        com.renvonix.ui.StandardDialog dialog = helper.getDialog();
        if (dialog != null)
        {
            dialog.setHandleReturn(false);
        }
    }

    /// <summary>
    /// Each edit sends both the plain text and the RTF to the mediator. The insideChange guard
    /// skips changes made by initText, the alignment handler and this method itself.
    /// </summary>
    private void onTextNoteChanged(object sender, Event @event)
    {
        if (insideChange == true)
        {
            return;
        }

        insideChange = true;
        mediator.setTextNoteString(textNoteEdit.getText());
        mediator.setNoteText(textNoteEdit.getRTF());
        insideChange = false;
    }

    private void onTextNoteEditLeave(object source, Event @event)
    {
        com.renvonix.ui.StandardDialog dialog = helper.getDialog();
        if (dialog != null)
        {
            dialog.setHandleReturn(true);
        }
    }

    /// <summary>
    /// Refreshes the location list, rotation angle, leader box and alignment buttons from the
    /// mediator. It does not reload the note text.
    /// </summary>
    private void populateDialog()
    {
        setSurfaceList();
        setRotationAngle();
        leaderBox.populateBox(mediator);
        setHorizontalAlignmentButtons(cachedAlignment);
    }

    /// <summary>
    /// Shows the annotation's rotation, or zero when the mediator has no annotation. The guard
    /// makes it return without doing anything while insideChange is set.
    /// </summary>
    private void setRotationAngle()
    {
        if (insideChange == true)
        {
            return;
        }

        insideChange = true;
        rotationEdit.setValue((mediator.getAnnotation() != null ? mediator.getAnnotation().getRotationAngle() : com.renvonix.geometry.AngleUV.ZERO));
        insideChange = false;
    }

    /// <summary>
    /// The list always holds exactly one item, the owner's target for the mediator.
    /// </summary>
    private void setSurfaceList()
    {
        locationSurfaceList.removeAll();
        locationSurfaceList.addItem(owner.getTarget(mediator));
    }

    /// <summary>
    /// Connects the page to the generic dialog framework. On update it pulls state from the
    /// mediator, and it uses the mediator to decide whether OK is enabled and to commit on OK.
    /// </summary>
    public class NotePageHelper : com.renvonix.ui.PageHelper
    {
        /// <summary>
        /// The owning page, kept so the helper can reach its private mediator, edit and refresh
        /// methods.
        /// </summary>
        private TextNotePage page;

        public override void updatePageHelper(object argument)
        {
            // An inactive mediator cancels the dialog. Otherwise the page is refreshed, and the
            // text is reloaded only when the mediator asks for reinitialization.
            if (!page.mediator.isActive())
            {
                processCancel(getDialog());
            }
            else
            {
                if (page.mediator.getReInitializeAnnotation())
                {
                    // false makes an empty note clear the edit instead of keeping the old text.
                    // The plain-text string is then synced back because the reload bypasses
                    // onTextNoteChanged.
                    page.initText(false);
                    page.mediator.setTextNoteString(page.textNoteEdit.getText());
                    page.textNoteEdit.focus();
                }
                page.populateDialog();
            }
            // OK enablement is rechecked after every update, including after a cancel.
            checkDialogOk();
        }

        public override bool processOk(com.renvonix.ui.StandardDialog dialog)
        {
            // OK always succeeds once the mediator has committed the current annotation.
            page.mediator.commitCurrentAnnotation();
            return true;
        }

        public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
        {
            // OK is enabled exactly when the mediator reports it can commit.
            return page.mediator.canCommit();
        }

        public NotePageHelper(TextNotePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator)
            : base(control, mediator)
        {
            this.page = page;
        }
    }



    //Instance variable declarations:
    private com.ms.wfc.ui.ImageList alignImages = LImageList.getLocalizedImageList("ALIGN_OPTIONS_IMAGES");
    private com.fenvovio.jgl.Sequence arrowStyles;
    /// <summary>
    /// Alignment value last read from or applied to the whole note. The alignment handler compares
    /// against it to skip no-op changes.
    /// </summary>
    private int cachedAlignment = 0;
    /// <summary>
    /// Null until the first font button click creates it.
    /// </summary>
    private com.ms.wfc.ui.FontDialog fontDialog;
    /// <summary>
    /// Set in initMediator to a NotePageHelper. Until then, show, onCreateHandle and the focus
    /// handlers cannot use it.
    /// </summary>
    private com.renvonix.ui.PageHelper helper;
    /// <summary>
    /// Guard against re-entry, raised while the code changes the edit or the angle itself.
    /// </summary>
    private bool insideChange = false;
    /// <summary>
    /// Shared state for the note being created or modified. Every handler reads or writes it, and
    /// it is cleared to null in dispose.
    /// </summary>
    private com.renvonix.engineering.client.TextNoteMediator mediator;

    private SymbolInsertionPage.FontInfo newFontInfo;
    private SymbolInsertionPage.FontInfo oldFontInfo;
    /// <summary>
    /// Last font chosen in the dialog or captured by initText, reapplied on reload. It is null
    /// after an empty note.
    /// </summary>
    private com.ms.wfc.ui.Font newFont = null;
    /// <summary>
    /// Last color chosen in the dialog or captured by initText, reapplied on reload. It is null
    /// after an empty note.
    /// </summary>
    private com.ms.wfc.ui.Color newFontColor = null;
    /// <summary>
    /// Selection saved before a select-all or a font dialog so it can be restored afterward.
    /// </summary>
    private int oldSelectionStart;
    private int oldSelectionEnd;
    /// <summary>
    /// The browser that opened the page. It supplies the context, color scheme, target list and
    /// 2D/3D mode.
    /// </summary>
    private com.renvonix.engineering.app.EngineeringBrowser owner;
    private com.renvonix.ui.StandardDialog dialog;
    private string textString = LString.getLocalizedString("DLG_RedlineNotePage_1102");
    private string fontString = LString.getLocalizedString("FONT_BUTTON_TEXT");
    private string rotationString = LString.getLocalizedString("ROTATION_ANGLE_LABEL");
    private string locationString = LString.getLocalizedString("DLG_TextNotePage_1120");
    /// <summary>
    /// Pixel sizes of one alignment button, used by customizePage to step buttons across the top
    /// row.
    /// </summary>
    private int ALIGN_WIDTH = 26;
    private int ALIGN_HEIGHT = 23;
    /// <summary>
    /// Left and top margin in pixels for the first column and row.
    /// </summary>
    private int BORDER = 8;
    /// <summary>
    /// Gap unit in pixels. customizePage may change it and then sets it back to 5 before laying out
    /// the controls.
    /// </summary>
    private int SPACING = 5;
    /// <summary>
    /// Reference DPI divided by the screen's logical DPI in customizePage.
    /// </summary>
    private float DPI_NORMAL_FONT = 96f;

    //COMPONENT DECLARATIONS
    public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    private com.renvonix.ui.FlatButton fontButton = new com.renvonix.ui.FlatButton();
    /// <summary>
    /// Assigned in initForm, not here, because its constructor needs the workspace mode.
    /// </summary>
    private LeaderBox leaderBox;
    private com.renvonix.ui.FlatLabel locationLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.ui.FlatListBox locationSurfaceList = new com.renvonix.ui.FlatListBox();
    /// <summary>
    /// Multiline rich edit holding the note. It is the page's symbol receiver, and its RTF is what
    /// the mediator stores.
    /// </summary>
    private com.renvonix.ui.FlatRichEdit textNoteEdit = new com.renvonix.ui.FlatRichEdit();
    private com.renvonix.ui.FlatLabel textNoteLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.ui.FlatLabel rotationLabel = new com.renvonix.ui.FlatLabel();
    /// <summary>
    /// Angle input whose value changes go to the mediator. Its context is set in the constructor
    /// before initForm runs.
    /// </summary>
    private com.renvonix.engineering.ui.AngleEdit rotationEdit = new com.renvonix.engineering.ui.AngleEdit();
    /// <summary>
    /// Alignment toggles. Only one of them is shown pressed at a time, based on cachedAlignment.
    /// </summary>
    private com.renvonix.ui.ImageButton alignCenter = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignLeft = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignRight = new com.renvonix.ui.ImageButton();
}
