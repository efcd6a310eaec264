/*
 * Provides a toolbar page for editing a drawing table. Its font, alignment and border controls act
 * in one of two ways: on the selected table cells through a DrawingTableMediator, or, while one
 * cell is being typed into, on an in-place FlatRichEdit laid over that cell on the active canvas.
 * The constructor builds the controls, fills the font lists, binds the mediator and then asks the
 * PageHelperImpl1 helper to refresh, which either cancels the dialog when the mediator is inactive
 * or copies the first selected cell's formatting into the controls through updatePageFields.
 * showCellEditBox opens the in-place editor and editCellContent closes it, optionally writing the
 * edited RTF back through the mediator at the chosen font size. The handlers share the
 * insideChange flag, so changes the page makes to its own controls do not loop back into
 * formatting commands.
 */
namespace com.renvonix.drawing.app {
    using System;
    
    
    using System.ComponentModel;
    using System.Resources;
    using com.ms.wfc.app;
    using com.ms.wfc.ui;
    using com.ms.wfc.core;
    using com.ms.wfc.util;
    using com.ms.vjsharp.lang;
    using EventHandler = com.ms.wfc.core.EventHandler;
    using Integer = java.lang.Integer;
    using Float = java.lang.Float;
    using Boolean = java.lang.Boolean;
    using Math = java.lang.Math;
    
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.renvonix.geometry;
    using com.renvonix.engineering.app;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering;
    using com.fenvovio.jgl;
    using com.renvonix.ui.directX;
    using com.renvonix.executive.locale;
    using com.renvonix.drawing.client;
    
    /// <summary>
    /// Derives from SymbolInsertionPage, whose insertSymbolButton is placed in initForm here; that
    /// button is enabled only while a cell editor exists, and the editor is registered as the
    /// symbol receiver when it opens.
    /// </summary>
    public class EditDrawingTablePage : SymbolInsertionPage {
        
        /// <summary>
        /// Screen-pixel gap subtracted from the y coordinate in getCustomLocation, so the page sits
        /// above the point derived from the table position.
        /// </summary>
        private const int PAGE_TABLE_DISTANCE = 30;
        
        private const int HEIGHT_ADJUSTMENT = 25;
        
        /// <summary>
        /// Millimetres in one typographic point (25.4 / 72); setFontOnCellEditor multiplies a point
        /// size by it before converting millimetres to canvas pixels.
        /// </summary>
        private const double MILLIMETER_PER_POINTS = 0.35277777777777775D;
        
        /// <summary>
        /// Preset sizes read once for the class; initPageFields copies them into the size combo
        /// after a leading empty entry.
        /// </summary>
        private static readonly int[] fontSizes = FontHelper.getSafeFontSizes();
        
        /// <summary>
        /// Applies formatting to the selected cells whenever no cell editor is open; it is also
        /// handed to PageHelperImpl1, which checks whether it is still active before each refresh.
        /// </summary>
        private DrawingTableMediator mediator;
        
        private DrawingTableListener listener;
        
        /// <summary>
        /// Cell being edited in place, set by showCellEditBox and cleared by removeCellEditor, so
        /// it is only meaningful while cellEditor is non-null.
        /// </summary>
        private TableCellAdapter editCellAdapter;
        
        private PageHelper helper;
        
        /// <summary>
        /// Size typed into the size combo, used whenever the combo has no selected item. It stays
        /// null until some text parses as an integer, and text that does not parse leaves the
        /// previous value in place.
        /// </summary>
        private Integer customFontSize = null;
        
        /// <summary>
        /// Hosting dialog created by showPage; disposePage disposes it when it is set.
        /// </summary>
        private StandardDialog dialog = null;
        
        /// <summary>
        /// Re-entrancy guard shared by the handlers: while it is true, handlers fired by the page's
        /// own control updates or editor teardown return at once. Each handler that sets it clears
        /// it again before returning.
        /// </summary>
        private bool insideChange = false;
        
        private RenvonixToolTip dialogTooltip = new RenvonixToolTip();
        
        private FlatGroupBox fontGroupBox = new FlatGroupBox();
        
        private ImageList fontImageList = LImageList.getLocalizedImageList("FONT_OPTIONS_IMAGES");
        
        private FlatComboBox fontFamilyCombo = new FlatComboBox();
        
        private FlatComboBox fontSizeCombo = new FlatComboBox();
        
        private FlatListBox fontColorBox = new FlatListBox();
        
        private CheckBoxButton boldButton = new CheckBoxButton();
        
        private CheckBoxButton italicButton = new CheckBoxButton();
        
        private CheckBoxButton strikeoutButton = new CheckBoxButton();
        
        private CheckBoxButton underlineButton = new CheckBoxButton();
        
        private FlatGroupBox alignmentGroupBox = new FlatGroupBox();
        
        private ImageList alignImageList = LImageList.getLocalizedImageList("ALIGN_OPTIONS_IMAGES");
        
        private CheckBoxButton alignCenterButton = new CheckBoxButton();
        
        private CheckBoxButton alignLeftButton = new CheckBoxButton();
        
        private CheckBoxButton alignRightButton = new CheckBoxButton();
        
        private CheckBoxButton alignMiddleButton = new CheckBoxButton();
        
        private CheckBoxButton alignTopButton = new CheckBoxButton();
        
        private CheckBoxButton alignBottomButton = new CheckBoxButton();
        
        private FlatGroupBox borderGroupBox = new FlatGroupBox();
        
        private ImageList borderImageList = LImageList.getLocalizedImageList("TABLE_BORDER_OPTIONS_IMAGES");
        
        private CheckBoxButton allRegularButton = new CheckBoxButton();
        
        private CheckBoxButton allThickButton = new CheckBoxButton();
        
        private CheckBoxButton boundaryThickButton = new CheckBoxButton();
        
        private CheckBoxButton headerRowThickButton = new CheckBoxButton();
        
        /// <summary>
        /// In-place editor over the cell being edited, non-null only between showCellEditBox and
        /// removeCellEditor. Most formatting handlers test it to choose between changing the editor
        /// directly and calling the mediator.
        /// </summary>
        private FlatRichEdit cellEditor = null;
        
        /// <summary>
        /// The receiving listener supplies the active canvas, the browser, the table adapter and
        /// the workspace context used by nearly every method.
        /// </summary>
        public EditDrawingTablePage(DrawingTableMediator drgTableMediator, DrawingTableListener drgTableListener) : 
                base() {
            this.setLocalizationMode(2);
            this.listener = drgTableListener;
            // Order matters: initPageFields fills combos that initForm created, and initMediator
            // must create helper before updatePageHelper runs, because that call either cancels at
            // once or fills the controls from the current selection.
            this.initForm();
            this.initPageFields();
            this.initMediator(drgTableMediator);
            this.helper.updatePageHelper(null);
            this.setHelpID("EDIT_DRAWING_TABLE");
            this.setLayout(0);
        }
        
        /// <summary>
        /// Positions the page near the table. The table position is offset by minus the head cell's
        /// width and plus its height in world units, mapped to canvas pixels, shifted right by the
        /// explorer pane's width when that pane is visible, and shifted up by PAGE_TABLE_DISTANCE.
        /// For example, screen point (200, 150) with a 180-pixel explorer gives (380, 120). Returns
        /// null when that point lies outside the canvas client area.
        /// </summary>
        public override Point getCustomLocation() {
            GeometryCanvas activeCanvas = this.listener.getActiveCanvas();
            StandardBrowser standardBrowser = ((StandardBrowser)(this.listener.getViewer().getBrowser()));
            IDrawingTable drawingTable = this.listener.getDrawingTableAdapter().getDrawingTable();
            ITableCell headCell = drawingTable.getHeadCell();
            PointUV worldPoint = drawingTable.getPosition().offset(- (headCell.getWidth()), headCell.getHeight());
            Point screenPoint = activeCanvas.worldToScreen(worldPoint.asXYZ());
            // Only the x of the explorer's size is used below, because the explorer sits beside
            // the canvas horizontally within the main split.
            Point browserOffset = ((standardBrowser.getExplorerVisible() == false) ? new Point(0, 0) : standardBrowser.getMainSplit().getExplorer().getSize());
            Point newPoint = new Point((screenPoint.x + browserOffset.x), (screenPoint.y - PAGE_TABLE_DISTANCE));
            return ((activeCanvas.getClientRect().contains(newPoint) == true) ? newPoint : null);
        }
        
        /// <summary>
        /// Closes any open cell editor without committing its text, then disposes the dialog
        /// created by showPage if there is one.
        /// </summary>
        public virtual void disposePage() {
            this.removeCellEditor();
            if ((this.dialog != null)) {
                this.dialog.dispose();
            }
        }
        
        /// <summary>
        /// Ends in-place editing. When commitContent is true, the editor's RTF has its font size
        /// rewritten to the selected preset, or to customFontSize when no preset is selected, and
        /// is stored on the cell through the mediator; if neither size is set, nothing is stored.
        /// The editor is removed in every case.
        /// </summary>
        public virtual void editCellContent(bool commitContent) {
            if ((commitContent == true)) {
                Object tempObj = fontSizeCombo.getSelectedItem();
                Integer fontSize = ((tempObj == null) ? this.customFontSize : ((Integer)(tempObj)));
                if ((fontSize != null)) {
                    // The editor text carries the screen-scaled size applied by
                    // setFontOnCellEditor, so the RTF is reset to the chosen point size before it
                    // is saved.
                    String fontRTF = RichTextHelper.modifyRTFFontSize(this.cellEditor.getRTF(), (((double)(fontSize.floatValue()))));
                    this.mediator.setTableCellContent(this.editCellAdapter.getTableCell(), fontRTF);
                }
            }
            this.removeCellEditor();
        }
        
        public override void showPage() {
            // The dialog reference is kept so disposePage can release it; the helper is passed so
            // the dialog's OK state and cancel go through PageHelperImpl1.
            this.dialog = PageHelper.showPageInDialog(this.listener.getViewer().getBrowser().getStandardBrowser(), this, helper, 0);
        }
        
        /// <summary>
        /// Opens a borderless multiline FlatRichEdit exactly over the cell's highlight rectangle,
        /// loads the cell's RTF into it, and routes symbol insertion to it. Its key-down handler
        /// commits or discards the edit, and removeCellEditor undoes everything set up here.
        /// </summary>
        public virtual void showCellEditBox(TableCellAdapter editCellAdapter) {
            this.editCellAdapter = editCellAdapter;
            this.cellEditor = new FlatRichEdit();
            this.cellEditor.setMultiline(true);
            this.cellEditor.setWordWrap(false);
            this.cellEditor.setProcessInputKey(true);
            this.cellEditor.setBorderStyle(0);
            this.cellEditor.addOnKeyDown(new KeyEventHandler(this, "onCellEditorKeyDown"));
            // Cell padding converted from millimetres to pixels: padding 1 mm at 0.5 mm per pixel
            // gives an inset of 2 pixels on every side.
            int borderWidth = com.ms.vjsharp.util.Utilities.doubleToInt((((double)(editCellAdapter.getTableCell().getCellPadding())) / this.getMMPerPixel()));
            ExtentUV highlightExtents = editCellAdapter.getHighlightExtents();
            // The lower corner is shifted by plus the extent height and the upper corner by minus
            // it, so the two corners are swapped vertically before being mapped to screen points.
            PointUV lowerLeftTableCorner = highlightExtents.lower.offset(0, highlightExtents.getHeight());
            Point screenPointLowerLeftPoint = this.listener.getActiveCanvas().worldToScreen(lowerLeftTableCorner.asXYZ());
            this.cellEditor.setLocation((screenPointLowerLeftPoint.x + borderWidth), (screenPointLowerLeftPoint.y + borderWidth));
            PointUV upperRightTableCorner = highlightExtents.upper.offset(0, (- (highlightExtents.getHeight())));
            Point screenPointUpperRightPoint = this.listener.getActiveCanvas().worldToScreen(upperRightTableCorner.asXYZ());
            // Size is the absolute screen distance between the two corners minus the inset on both
            // sides. Corners at x 100 and 260 and y 300 and 280 with a 2-pixel inset give 156 by
            // 16 pixels.
            this.cellEditor.setSize((Math.abs((screenPointUpperRightPoint.x - screenPointLowerLeftPoint.x)) - (2 * borderWidth)), (Math.abs((screenPointUpperRightPoint.y - screenPointLowerLeftPoint.y)) - (2 * borderWidth)));
            ITableCellContent cellContent = editCellAdapter.getTableCell().getContent();
            // The content is loaded twice. The editor's font is replaced next by
            // setFontOnCellEditor, while a separate, fully selected copy keeps the stored
            // alignment and colour so they can be reapplied to the editor afterwards.
            cellEditor.setRTF(cellContent.getText());
            this.setFontOnCellEditor();
            FlatRichEdit fRE = new FlatRichEdit();
            fRE.setRTF(cellContent.getText());
            fRE.selectAll();
            int cellAlignment = fRE.getSelAlignment();
            cellEditor.setSelAlignment(cellAlignment);
            cellEditor.setForeColor(fRE.getSelColor());
            // Once the editor is on the canvas, everything is selected and focused so typing
            // replaces the whole content; border buttons stay disabled until removeCellEditor
            // re-enables them.
            this.listener.getActiveCanvas().add(cellEditor);
            this.cellEditor.selectAll();
            this.cellEditor.focus();
            this.setSymbolReceiver(this.cellEditor);
            this.insertSymbolButton.setEnabled(true);
            this.updateBorderButtons(false);
        }
        
        /// <summary>
        /// Need to trigger OK enabled state initialized properly.
        /// </summary>
        public override void onCreateHandle(Event evt) {
            base.onCreateHandle(evt);
            this.helper.checkDialogOk();
        }
        
        /// <summary>
        /// The listener is returned to its default state only after the base class has finished
        /// disposing the page.
        /// </summary>
        public override void onDispose(Event evt) {
            base.onDispose(evt);
            this.listener.activateDefault();
        }
        
        /// <summary>
        /// Uses the selected preset size if there is one and customFontSize otherwise, then builds
        /// the font from the remaining controls.
        /// </summary>
        private Font getCurrentFont() {
            Object tempObj = fontSizeCombo.getSelectedItem();
            Integer fontSize = ((tempObj == null) ? this.customFontSize : ((Integer)(tempObj)));
            return this.getCurrentFont(fontSize.floatValue(), 8);
        }
        
        private Font getCurrentFont(float fontSize, int fontUnits) {
            // Falls back to the workspace's drawing table font name when no family is selected, as
            // happens when updatePageFields could not find the cell's font in the list.
            String fontFamilyStr = ((String)(fontFamilyCombo.getSelectedItem()));
            if ((fontFamilyStr == null)) {
                IEngineeringWorkspace dmWorkspace = this.listener.getContext().getEngineeringSession().getEngineeringWorkspace();
                FontDescription fdProduct = ((FontDescription)(dmWorkspace.getProperty("Drawing Table Font Description")));
                fontFamilyStr = fdProduct.getFont().getName();
            }
            // Weight is 700 when the bold button is checked and 400 otherwise; italic, underline
            // and strikeout come straight from their buttons.
            return new Font(fontFamilyStr, fontSize, fontUnits, ((this.boldButton.getChecked() == false) ? 400 : 700), this.italicButton.getChecked(), this.underlineButton.getChecked(), this.strikeoutButton.getChecked());
        }
        
        /// <summary>
        /// Millimetres per canvas pixel from the horizontal extent only: a 400 mm wide viewport on
        /// an 800-pixel canvas gives 0.5. The same factor is also applied to vertical distances in
        /// showCellEditBox.
        /// </summary>
        private double getMMPerPixel() {
            ExtentUV uv = this.listener.getActiveCanvas().getViewportExtents();
            return (uv.getWidth() / this.listener.getActiveCanvas().getSize().x);
        }
        
        /// <summary>
        /// Binds the mediator to the listener's current table before wrapping it in the page
        /// helper, so the helper's first refresh already sees that table.
        /// </summary>
        private void initMediator(DrawingTableMediator drawingTableMediator) {
            this.mediator = drawingTableMediator;
            this.mediator.setDrawingTable(this.listener.getDrawingTableAdapter().getDrawingTable());
            this.helper = new PageHelperImpl1(this, this, this.mediator);
        }
        
        /// <summary>
        /// Fills the family combo with every installed font name except the program's symbol font
        /// and blank names, and fills the size combo with the presets.
        /// </summary>
        private void initPageFields() {
            bool renvonixSymbolsFontFound = false;
            
            int installedFonts = TextFigureUV.installedFontFamilies.Length;
            for (int x = 0; (x < installedFonts); x++) {
                String fontName = TextFigureUV.installedFontFamilies[x].Name.Trim();
                if (((fontName.Length != 0) 
                            && fontName.Equals(TextConstants.RENVONIX_SYMBOLS_FONT_NAME))) {
                    renvonixSymbolsFontFound = true;
                    break;
                }
            }
            // The list is sized for all families minus the symbol font, which the second loop
            // skips.
            if ((renvonixSymbolsFontFound == true)) {
                installedFonts = (installedFonts - 1);
            }
            
            int currentIndex = 0;
            String[] fontList = new String[installedFonts];
            for (int x = 0; (x < TextFigureUV.installedFontFamilies.Length); x++) {
                String fontName = TextFigureUV.installedFontFamilies[x].Name.Trim();
                if (((fontName.Length != 0) 
                            && !(fontName.Equals(TextConstants.RENVONIX_SYMBOLS_FONT_NAME)))) {
                    fontList[currentIndex++] = fontName;
                }
            }
            
            this.fontFamilyCombo.removeAll();
            this.fontFamilyCombo.setItems(fontList);
            
            // Slot 0 is left null, so the size list starts with an empty entry; presets {8, 10,
            // 12} become {null, 8, 10, 12}. Picking that entry sends null to setFontSize, which
            // restores the controls.
            Integer[] fs = new Integer[(fontSizes.Length + 1)];
            
            for (int x = 0; (x < fontSizes.Length); x++) {
                int fontSize = fontSizes[x];
                fs[(x + 1)] = new Integer(fontSize);
            }
            
            this.fontSizeCombo.removeAll();
            this.fontSizeCombo.setItems(fs);
        }
        
        /// <summary>
        /// Rebuilds the font from all current control states, so a toggled button's new checked
        /// state is read from the button rather than passed in.
        /// </summary>
        private void modifyFontForTableCells() {
            this.modifyFontForTableCells(this.getCurrentFont());
        }
        
        /// <summary>
        /// While editing, newFont is not used: setFontOnCellEditor rebuilds the font from the
        /// controls at screen scale and moves the caret to the end, so the selection saved first is
        /// restored afterwards. Without an editor, the font goes to every selected cell through the
        /// mediator.
        /// </summary>
        private void modifyFontForTableCells(Font newFont) {
            if ((this.cellEditor != null)) {
                int fontSelectionStart = this.cellEditor.getSelectionStart();
                int fontSelectionEnd = this.cellEditor.getSelectionEnd();
                this.setFontOnCellEditor();
                this.setFocusOnCellEditor(fontSelectionStart, fontSelectionEnd);
            }
            else {
                this.mediator.modifyFontForTableCells(newFont);
            }
        }
        
        /// <summary>
        /// The bold, italic, strikeout and underline handlers share one path: within the guard they
        /// reapply the font built from every control.
        /// </summary>
        private void onBoldButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.modifyFontForTableCells();
            this.insideChange = false;
        }
        
        /// <summary>
        /// allThickButton maps to 1, boundaryThickButton to 2, headerRowThickButton to 3, and
        /// anything else, meaning allRegularButton, to 0. These are the same values
        /// updatePageFields uses to check the buttons. The type always goes through the mediator
        /// and is never applied to the cell editor.
        /// </summary>
        private void onBorderButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            int borderType = 0;
            if ((source == this.allThickButton)) {
                borderType = 1;
            }
            else if ((source == this.boundaryThickButton)) {
                borderType = 2;
            }
            else if ((source == this.headerRowThickButton)) {
                borderType = 3;
            }
            this.mediator.setBorderType(borderType);
            this.insideChange = false;
        }
        
        /// <summary>
        /// Only key codes 9 and 27 end editing: 9 commits the text and 27 discards it. Every other
        /// key is left to the editor.
        /// </summary>
        private void onCellEditorKeyDown(Object source, KeyEvent keyEvent) {
            if ((this.insideChange == true)) {
                return;
            }
            int keyCode = keyEvent.keyData;
            if (((keyCode == 9) 
                        || (keyCode == 27))) {
                // The cell is read before editCellContent, because removeCellEditor clears
                // editCellAdapter.
                ITableCell tableCell = this.editCellAdapter.getTableCell();
                this.editCellContent((keyCode == 9));
                // Passes the cell and the original key code to the listener so it can change the
                // table mode after the editor is gone.
                this.listener.setTableMode(1, false, tableCell, keyCode);
            }
        }
        
        /// <summary>
        /// Opens a solid-colour dialog seeded with the swatch's current colour and the shared
        /// custom colours. Custom colours are saved only when the dialog returns 1, and nothing
        /// changes if the chosen colour equals the previous one.
        /// </summary>
        private void onFontColorBoxClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            ColorDialog colorDlg = new ColorDialog();
            colorDlg.setAllowFullOpen(true);
            colorDlg.setSolidColorOnly(true);
            Color prevColor = this.fontColorBox.getBackColor();
            colorDlg.setColor(this.fontColorBox.getBackColor());
            ColorDialogHelper.setCustomColors(colorDlg);
            int result = colorDlg.showDialog();
            if ((result == 1)) {
                ColorDialogHelper.saveCustomColors(colorDlg);
                Color newColor = colorDlg.getColor();
                if ((newColor.Equals(prevColor) == false)) {
                    // In edit mode the colour goes to the editor as its fore colour and the swatch
                    // is updated here; otherwise the mediator applies it to the selected cells.
                    if ((this.cellEditor != null)) {
                        this.fontColorBox.setBackColor(newColor);
                        this.cellEditor.setForeColor(newColor);
                        this.setFocusOnCellEditor(this.cellEditor.getSelectionStart(), this.cellEditor.getSelectionEnd());
                    }
                    else {
                        this.mediator.setFontColor(newColor);
                    }
                }
            }
            this.insideChange = false;
        }
        
        /// <summary>
        /// Reapplies the font whenever the family selection changes; programmatic selection in
        /// updatePageFields is ignored by the guard.
        /// </summary>
        private void onFontFamilyComboChanged(Object sender, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.modifyFontForTableCells();
            this.insideChange = false;
        }
        
        /// <summary>
        /// The selected item is the boxed size, or null for the empty first entry, and setFontSize
        /// decides whether that null value applies a size or restores the controls.
        /// </summary>
        private void onFontSizeComboChanged(Object sender, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.setFontSize(((Integer)(((FlatComboBox)(sender)).getSelectedItem())));
            this.insideChange = false;
        }
        
        /// <summary>
        /// Leaving the combo applies the last successfully typed size. When none was typed, or it
        /// is zero or negative, setFontSize restores the controls from the selection instead.
        /// </summary>
        private void onFontSizeComboLeave(Object sender, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.setFontSize(this.customFontSize);
            this.insideChange = false;
        }
        
        /// <summary>
        /// Only records the typed size; nothing is applied until focus leaves the combo. Typing
        /// "12" stores 12, while "1a" throws, the exception is swallowed, and the previous value
        /// stays.
        /// </summary>
        private void onFontSizeTextChanged(Object sender, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            try {
                this.customFontSize = new Integer(((FlatComboBox)(sender)).getText());
            }
            catch (Exception) {
            }
            this.insideChange = false;
        }
        
        /// <summary>
        /// Maps alignCenterButton to 2, alignRightButton to 1 and alignLeftButton to 0, the values
        /// updatePageFields compares with the RTF paragraph alignment.
        /// </summary>
        private void onHorizontalAlignmentButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            int hAlign = 0;
            if ((source == this.alignCenterButton)) {
                hAlign = 2;
            }
            else if ((source == this.alignRightButton)) {
                hAlign = 1;
            }
            // In edit mode the alignment is applied to all editor text, and the user's selection
            // is then restored. The three buttons are checked here because no mediator update
            // follows to refresh them.
            if ((this.cellEditor != null)) {
                int start = this.cellEditor.getSelectionStart();
                int end = this.cellEditor.getSelectionEnd();
                this.cellEditor.selectAll();
                this.cellEditor.setSelAlignment(hAlign);
                this.setFocusOnCellEditor(start, end);
                this.alignLeftButton.setChecked((hAlign == 0));
                this.alignCenterButton.setChecked((hAlign == 2));
                this.alignRightButton.setChecked((hAlign == 1));
            }
            else {
                this.mediator.setHorizontalAlignment(hAlign);
            }
            this.insideChange = false;
        }
        
        /// <summary>
        /// Same font path as onBoldButtonClicked.
        /// </summary>
        private void onItalicButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.modifyFontForTableCells();
            this.insideChange = false;
        }
        
        /// <summary>
        /// Same font path as onBoldButtonClicked.
        /// </summary>
        private void onStrikeoutButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.modifyFontForTableCells();
            this.insideChange = false;
        }
        
        /// <summary>
        /// Same font path as onBoldButtonClicked.
        /// </summary>
        private void onUnderlineButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            this.modifyFontForTableCells();
            this.insideChange = false;
        }
        
        /// <summary>
        /// Maps alignMiddleButton to 32, alignBottomButton to 64 and anything else, meaning
        /// alignTopButton, to 16. Unlike horizontal alignment, this always goes through the
        /// mediator, even while a cell editor is open, and then only refocuses the editor.
        /// </summary>
        private void onVerticalAlignmentButtonClicked(Object source, Event evt) {
            if ((this.insideChange == true)) {
                return;
            }
            this.insideChange = true;
            int vAlign = 16;
            if ((source == this.alignMiddleButton)) {
                vAlign = 32;
            }
            else if ((source == this.alignBottomButton)) {
                vAlign = 64;
            }
            this.mediator.setVerticalAlignment(vAlign);
            if ((this.cellEditor != null)) {
                this.setFocusOnCellEditor(this.cellEditor.getSelectionStart(), this.cellEditor.getSelectionEnd());
            }
            this.insideChange = false;
        }
        
        /// <summary>
        /// Tears down the in-place editor and does nothing when none is open. The guard is held so
        /// that handlers fired by the removal and selection clearing are ignored. Afterwards,
        /// insert symbol is disabled and the border buttons are enabled again.
        /// </summary>
        private void removeCellEditor() {
            if ((this.cellEditor != null)) {
                this.insideChange = true;
                this.listener.getActiveCanvas().remove(cellEditor);
                this.listener.clearSelection();
                this.cellEditor.dispose();
                this.cellEditor = null;
                this.insertSymbolButton.setEnabled(false);
                this.updateBorderButtons(true);
                this.editCellAdapter = null;
                this.insideChange = false;
            }
        }
        
        /// <summary>
        /// Focus comes first so the restored selection lands in the editor after a toolbar control
        /// has taken focus.
        /// </summary>
        private void setFocusOnCellEditor(int selectionStart, int selectionEnd) {
            if ((this.cellEditor != null)) {
                this.cellEditor.focus();
                this.cellEditor.setSelectionStart(selectionStart);
                this.cellEditor.setSelectionEnd(selectionEnd);
            }
        }
        
        /// <summary>
        /// A positive size is applied. Null, zero or a negative size makes updatePageFields reset
        /// every control to the selected cell's values, undoing an empty or invalid entry.
        /// </summary>
        private void setFontSize(Integer fontSize) {
            if (((fontSize != null) 
                        && (fontSize.intValue() > 0))) {
                Font newFont = this.getCurrentFont(fontSize.floatValue(), 8);
                this.modifyFontForTableCells(newFont);
            }
            else {
                this.updatePageFields();
            }
        }
        
        /// <summary>
        /// Applies the controls' font to the editor at the size it needs on screen at the current
        /// zoom, so text looks as it will on the drawing. It returns without change when neither a
        /// preset nor a typed size exists.
        /// </summary>
        private void setFontOnCellEditor() {
            Object tempObj = fontSizeCombo.getSelectedItem();
            Integer fontSize = ((tempObj == null) ? this.customFontSize : ((Integer)(tempObj)));
            if ((fontSize == null)) {
                return;
            }
            // Example: 12 pt is 12 × 0.35278 = 4.233 mm; at 0.5 mm per pixel that is 8.467 pixels;
            // with 96 pixels per inch, × 72 / 96 gives a font size of 6.35 for a 96-dpi screen.
            double ptsInMM = (((double)(fontSize.floatValue())) * MILLIMETER_PER_POINTS);
            float pixelPortionOfFontSize = ((float)((ptsInMM / this.getMMPerPixel())));
            float pointsPerInch = this.listener.getActiveCanvas().getPixelsPerInch().x;
            float fontSizeScreenOrientation = (pixelPortionOfFontSize * (72 / pointsPerInch));
            Font selectedFont = this.getCurrentFont(fontSizeScreenOrientation, 8);
            com.renvonix.utils.RichTextHelper.setFontOnRichEdit(this.cellEditor, selectedFont);
            // The caret is moved to the end before setSelFont so that text typed next also uses
            // the new font.
            int end = cellEditor.getText().Length;
            cellEditor.setSelectionStart(end);
            cellEditor.setSelectionEnd(end);
            // HACK: Overrides the text font set with SetTextRange()
            cellEditor.setSelFont(selectedFont);
            this.cellEditor.sendMessage(211, 3, 0);
        }
        
        /// <summary>
        /// Used to disable border choices for the whole time a cell editor is open and to re-enable
        /// them when it closes.
        /// </summary>
        private void updateBorderButtons(bool isEnabled) {
            this.allRegularButton.setEnabled(isEnabled);
            this.allThickButton.setEnabled(isEnabled);
            this.boundaryThickButton.setEnabled(isEnabled);
            this.headerRowThickButton.setEnabled(isEnabled);
        }
        
        // On select of table or cell -- updates dialog display.
        private void updatePageFields() {
            // Runs with the guard held, so the control updates below do not fire formatting
            // commands. Controls are enabled only when some cell is selected and row or column
            // sizes are not being edited.
            this.insideChange = true;
            int borderType = this.listener.getDrawingTableAdapter().getDrawingTable().getBorderType();
            HashSet selectedCells = this.mediator.getSelectedCells();
            bool enabled = ((selectedCells.isEmpty() != true) 
                        && (this.listener.isEditingRowColumnSize() != true));
            this.fontFamilyCombo.setEnabled(enabled);
            this.fontSizeCombo.setEnabled(enabled);
            this.fontColorBox.setEnabled(enabled);
            this.boldButton.setEnabled(enabled);
            this.italicButton.setEnabled(enabled);
            this.strikeoutButton.setEnabled(enabled);
            this.underlineButton.setEnabled(enabled);
            this.alignLeftButton.setEnabled(enabled);
            this.alignCenterButton.setEnabled(enabled);
            this.alignRightButton.setEnabled(enabled);
            this.alignTopButton.setEnabled(enabled);
            this.alignMiddleButton.setEnabled(enabled);
            this.alignBottomButton.setEnabled(enabled);
            if ((enabled == true)) {
                // Only one cell is read: the first one returned by iterating the selected set,
                // whose formatting stands for the whole selection.
                ITableCell aCell = ((ITableCell)(selectedCells.begin().nextElement()));
                ITableCellContent cellContent = aCell.getContent();
                // A throwaway editor parses the cell's RTF; selecting all of it yields the colour,
                // alignment and font of the content.
                FlatRichEdit fRE = new FlatRichEdit();
                fRE.setRTF(cellContent.getText());
                fRE.selectAll();
                Color fontColor = fRE.getSelColor();
                int cellAlignment = fRE.getSelAlignment();
                int vPos = cellContent.getVerticalAlignment();
                String fontName = StringImpl.createString();
                Integer fontSize = new Integer(0);
                bool fontBold = false;
                bool fontItalics = false;
                bool fontStrikeout = false;
                bool fontUnderline = false;
                Font currentFont = fRE.getSelFont();
                // When the parsed editor reports no usable font, the first font properties are
                // read straight from the RTF as name, size, bold, italic, strikeout and underline,
                // in that order.
                if ((currentFont != null && (currentFont.getName() != null)))
                {
                    fontName = currentFont.getName();
                    // The size is converted to a whole number so it can match the integer presets.
                    fontSize = new Integer(com.ms.vjsharp.util.Utilities.floatToInt(currentFont.getSize(8)));
                    fontBold = currentFont.getBold();
                    fontItalics = currentFont.getItalic();
                    fontStrikeout = currentFont.getStrikeout();
                    fontUnderline = currentFont.getUnderline();
                }
                else
                {
                    Sequence attributes = RichTextHelper.getFirstRTFFontProperties(cellContent.getText());
                    fontName = ((String)(attributes.at(0)));
                    fontSize = new Integer(((Float)(attributes.at(1))).intValue());
                    fontBold = ((Boolean)(attributes.at(2))).booleanValue();
                    fontItalics = ((Boolean)(attributes.at(3))).booleanValue();
                    fontStrikeout = ((Boolean)(attributes.at(4))).booleanValue();
                    fontUnderline = ((Boolean)(attributes.at(5))).booleanValue();
                }
                // The symbol font is left out of the family list, so a cell whose first font is
                // that font shows the workspace's table font instead.
                if (fontName.Equals((TextConstants.RENVONIX_SYMBOLS_FONT_NAME) )) 
                {
                    IEngineeringWorkspace dmWorkspace = this.listener.getContext().getEngineeringSession().getEngineeringWorkspace();
                    FontDescription fdProduct = ((FontDescription)(dmWorkspace.getProperty("Drawing Table Font Description")));
                    fontName = fdProduct.getFont().getName();
                }
                
                // Case-insensitive match against the listed names; when nothing matches, index -1
                // clears the selection, and getCurrentFont then falls back to the workspace font.
                int fontIndex = -1;
                Object[] tempFonts = fontFamilyCombo.getItems();
                for (int x = 0; (x < tempFonts.Length); x++) {
                    String tempFont = ((String)(tempFonts[x]));
                    if ((tempFont != null 
                                && StringImpl.equalsIgnoreCase(tempFont, fontName))) {
                        fontIndex = x;
                        break;
                    }
                }
                
                // Null entries, including the empty first entry, are skipped, so a size missing
                // from the presets leaves the index at -1.
                int fontSizeIndex = -1;
                Object[] tempFontSizes = fontSizeCombo.getItems();
                for (int x = 0; (x < tempFontSizes.Length); x++) {
                    Integer tempFontSize = ((Integer)(tempFontSizes[x]));
                    if ((tempFontSize != null 
                                && tempFontSize.Equals(fontSize))) {
                        fontSizeIndex = x;
                        break;
                    }
                }
                
                this.boldButton.setChecked(fontBold);
                this.italicButton.setChecked(fontItalics);
                this.strikeoutButton.setChecked(fontStrikeout);
                this.underlineButton.setChecked(fontUnderline);
                this.fontColorBox.setBackColor(fontColor);
                this.fontFamilyCombo.setSelectedIndex(fontIndex);
                this.fontSizeCombo.setSelectedIndex(fontSizeIndex);
                // A size not in the presets is shown as text and stored as customFontSize: a cell
                // at 11 with presets {8, 10, 12} shows "11" and later edits use 11.
                if ((fontSizeIndex == -1)) {
                    String fontSizeStr = fontSize.ToString();
                    this.fontSizeCombo.setText(fontSizeStr);
                    try {
                        this.customFontSize = new Integer(fontSizeStr);
                    }
                    catch (Exception) {
                    }
                }
                this.alignLeftButton.setChecked((cellAlignment == 0));
                this.alignCenterButton.setChecked((cellAlignment == 2));
                this.alignRightButton.setChecked((cellAlignment == 1));
                this.alignTopButton.setChecked((vPos == 16));
                this.alignMiddleButton.setChecked((vPos == 32));
                this.alignBottomButton.setChecked((vPos == 64));
                fRE.dispose();
                fRE = null;
            }
            else {
                this.fontColorBox.setBackColor(null);
            }
            // Border buttons reflect the table's border type even when the cell controls are
            // disabled.
            this.allRegularButton.setChecked((borderType == 0));
            this.allThickButton.setChecked((borderType == 1));
            this.boundaryThickButton.setChecked((borderType == 2));
            this.headerRowThickButton.setChecked((borderType == 3));
            this.insideChange = false;
            // Called after the guard is released, so the dialog's OK state follows the refreshed
            // fields.
            this.helper.checkDialogOk();
        }
        
        /// <summary>
        /// Lays out a 747 by 43 strip: the font group at x 0, the alignment group at x 356, the
        /// border group at x 548 and insert symbol at x 677. Locations of controls inside a group
        /// box are relative to that box.
        /// </summary>
        private void initForm() {
            this.setSize(new Point(747, 43));
            this.setText(LString.getLocalizedString("EDIT_TABLE"));            
            this.setHeightAdjustment(HEIGHT_ADJUSTMENT);
            this.setIgnorePlacement(true);
            // 
            // fontGroupBox
            // 
            this.fontGroupBox.setControlID("fontGroupBox");
            this.fontGroupBox.setLocation(new Point(0, 0));
            this.fontGroupBox.setSize(new Point(350, 43));
            this.fontGroupBox.setTabStop(false);
            this.fontGroupBox.setText(LString.getLocalizedString("RENVONIX_FONT"));
            // 
            // fontFamilyCombo
            // 
            this.fontFamilyCombo.setControlID("fontFamilyCombo");
            this.fontFamilyCombo.setLocation(new Point(5, 15));
            this.fontFamilyCombo.setSize(new Point(150, 23));
            this.fontFamilyCombo.setTabIndex(1);
            this.fontFamilyCombo.setMaxDropDownItems(9);
            this.fontFamilyCombo.setStyle(2);
            this.fontFamilyCombo.addOnSelectedIndexChanged(new EventHandler(this, "onFontFamilyComboChanged"));
            // 
            // fontSizeCombo
            // 
            this.fontSizeCombo.setControlID("fontSizeCombo");
            this.fontSizeCombo.setLocation(new Point(158, 15));
            this.fontSizeCombo.setSize(new Point(45, 23));
            this.fontSizeCombo.setTabIndex(2);
            this.fontSizeCombo.setMaxDropDownItems(9);
            this.fontSizeCombo.setStyle(1);
            // The size combo has three handlers: selecting a preset applies it at once, typing
            // only records customFontSize, and leaving the combo applies the typed value.
            this.fontSizeCombo.addOnSelectedIndexChanged(new EventHandler(this, "onFontSizeComboChanged"));
            this.fontSizeCombo.addOnTextChanged(new EventHandler(this, "onFontSizeTextChanged"));
            this.fontSizeCombo.addOnLeave(new EventHandler(this, "onFontSizeComboLeave"));
            // 
            // fontColorBox
            // 
            this.fontColorBox.setControlID("fontColorBox");
            this.fontColorBox.setLocation(new Point(206, 18));
            this.fontColorBox.setSize(new Point(23, 23));
            this.fontColorBox.setTabIndex(3);
            this.fontColorBox.setText("");
            this.fontColorBox.setUseTabStops(true);
            this.fontColorBox.addOnClick(new EventHandler(this, "onFontColorBoxClicked"));
            // 
            // boldButton
            // 
            this.boldButton.setControlID("boldButton");
            this.boldButton.setLocation(new Point(232, 15));
            this.boldButton.setSize(new Point(26, 23));
            this.boldButton.setTabIndex(4);
            this.boldButton.setImageList(this.fontImageList);
            this.boldButton.setImageIndex(LInteger.getLocalizedInteger("BOLD_FONT_IMAGE"));
            this.boldButton.setImageAlign(18);
            this.boldButton.addOnClick(new EventHandler(this, "onBoldButtonClicked"));
            this.boldButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.boldButton, LString.getLocalizedString("RENVONIX_FONT_BOLD"));
            // 
            // italicButton
            // 
            this.italicButton.setControlID("italicButton");
            this.italicButton.setLocation(new Point(261, 15));
            this.italicButton.setSize(new Point(26, 23));
            this.italicButton.setTabIndex(5);
            this.italicButton.setImageList(this.fontImageList);
            this.italicButton.setImageIndex(LInteger.getLocalizedInteger("ITALIC_FONT_IMAGE"));
            this.italicButton.setImageAlign(18);
            this.italicButton.addOnClick(new EventHandler(this, "onItalicButtonClicked"));
            this.italicButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.italicButton, LString.getLocalizedString("RENVONIX_FONT_ITALIC"));
            // 
            // strikeoutButton
            // 
            this.strikeoutButton.setControlID("strikeoutButton");
            this.strikeoutButton.setLocation(new Point(290, 15));
            this.strikeoutButton.setSize(new Point(26, 23));
            this.strikeoutButton.setTabIndex(6);
            this.strikeoutButton.setImageList(this.fontImageList);
            this.strikeoutButton.setImageIndex(LInteger.getLocalizedInteger("STRIKEOUT_FONT_IMAGE"));
            this.strikeoutButton.setImageAlign(18);
            this.strikeoutButton.addOnClick(new EventHandler(this, "onStrikeoutButtonClicked"));
            this.strikeoutButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.strikeoutButton, LString.getLocalizedString("RENVONIX_FONT_STRIKEOUT"));
            // 
            // underlineButton
            // 
            this.underlineButton.setControlID("underlineButton");
            this.underlineButton.setLocation(new Point(319, 15));
            this.underlineButton.setSize(new Point(26, 23));
            this.underlineButton.setTabIndex(7);
            this.underlineButton.setImageList(this.fontImageList);
            this.underlineButton.setImageIndex(LInteger.getLocalizedInteger("UNDERLINE_FONT_IMAGE"));
            this.underlineButton.setImageAlign(18);
            this.underlineButton.addOnClick(new EventHandler(this, "onUnderlineButtonClicked"));
            this.underlineButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.underlineButton, LString.getLocalizedString("RENVONIX_FONT_UNDERLINE"));
            // 
            // alignmentGroupBox
            // 
            this.alignmentGroupBox.setControlID("alignmentGroupBox");
            this.alignmentGroupBox.setLocation(new Point(356, 0));
            this.alignmentGroupBox.setSize(new Point(186, 43));
            this.alignmentGroupBox.setTabStop(false);
            this.alignmentGroupBox.setText(LString.getLocalizedString("ALIGNMENT"));
            // 
            // alignLeftButton
            // 
            this.alignLeftButton.setControlID("alignLeftButton");
            this.alignLeftButton.setLocation(new Point(5, 15));
            this.alignLeftButton.setSize(new Point(26, 23));
            this.alignLeftButton.setTabIndex(8);
            this.alignLeftButton.setImageList(this.alignImageList);
            this.alignLeftButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_LEFT_IMAGE"));
            this.alignLeftButton.setImageAlign(18);
            // All three horizontal buttons share one handler, which tells them apart by comparing
            // the event source.
            this.alignLeftButton.addOnClick(new EventHandler(this, "onHorizontalAlignmentButtonClicked"));
            this.alignLeftButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignLeftButton, LString.getLocalizedString("ALIGN_LEFT_TOOLTIP"));
            // 
            // alignCenterButton
            // 
            this.alignCenterButton.setControlID("alignCenterButton");
            this.alignCenterButton.setLocation(new Point(34, 15));
            this.alignCenterButton.setSize(new Point(26, 23));
            this.alignCenterButton.setTabIndex(9);
            this.alignCenterButton.setImageList(this.alignImageList);
            this.alignCenterButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_CENTER_IMAGE"));
            this.alignCenterButton.setImageAlign(18);
            this.alignCenterButton.addOnClick(new EventHandler(this, "onHorizontalAlignmentButtonClicked"));
            this.alignCenterButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignCenterButton, LString.getLocalizedString("ALIGN_CENTER_TOOLTIP"));
            // 
            // alignRightButton
            // 
            this.alignRightButton.setControlID("alignRightButton");
            this.alignRightButton.setLocation(new Point(63, 15));
            this.alignRightButton.setSize(new Point(26, 23));
            this.alignRightButton.setTabIndex(10);
            this.alignRightButton.setImageList(this.alignImageList);
            this.alignRightButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_RIGHT_IMAGE"));
            this.alignRightButton.setImageAlign(18);
            this.alignRightButton.addOnClick(new EventHandler(this, "onHorizontalAlignmentButtonClicked"));
            this.alignRightButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignRightButton, LString.getLocalizedString("ALIGN_RIGHT_TOOLTIP"));
            // 
            // alignTopButton
            // 
            this.alignTopButton.setControlID("alignTopButton");
            this.alignTopButton.setLocation(new Point(95, 15));
            this.alignTopButton.setSize(new Point(26, 23));
            this.alignTopButton.setTabIndex(11);
            this.alignTopButton.setImageList(this.alignImageList);
            this.alignTopButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_TOP_IMAGE"));
            this.alignTopButton.setImageAlign(18);
            // All three vertical buttons share one handler, which tells them apart by comparing
            // the event source.
            this.alignTopButton.addOnClick(new EventHandler(this, "onVerticalAlignmentButtonClicked"));
            this.alignTopButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignTopButton, LString.getLocalizedString("ALIGN_TOP_TOOLTIP"));
            // 
            // alignMiddleButton
            // 
            this.alignMiddleButton.setControlID("alignMiddleButton");
            this.alignMiddleButton.setLocation(new Point(124, 15));
            this.alignMiddleButton.setSize(new Point(26, 23));
            this.alignMiddleButton.setTabIndex(12);
            this.alignMiddleButton.setImageList(this.alignImageList);
            this.alignMiddleButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_MIDDLE_IMAGE"));
            this.alignMiddleButton.setImageAlign(18);
            this.alignMiddleButton.addOnClick(new EventHandler(this, "onVerticalAlignmentButtonClicked"));
            this.alignMiddleButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignMiddleButton, LString.getLocalizedString("ALIGN_MIDDLE_TOOLTIP"));
            // 
            // alignBottomButton
            // 
            this.alignBottomButton.setControlID("alignBottomButton");
            this.alignBottomButton.setLocation(new Point(153, 15));
            this.alignBottomButton.setSize(new Point(26, 23));
            this.alignBottomButton.setTabIndex(13);
            this.alignBottomButton.setImageList(this.alignImageList);
            this.alignBottomButton.setImageIndex(LInteger.getLocalizedInteger("ALIGN_BOTTOM_IMAGE"));
            this.alignBottomButton.setImageAlign(18);
            this.alignBottomButton.addOnClick(new EventHandler(this, "onVerticalAlignmentButtonClicked"));
            this.alignBottomButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.alignBottomButton, LString.getLocalizedString("ALIGN_BOTTOM_TOOLTIP"));
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.setControlID("borderGroupBox");
            this.borderGroupBox.setLocation(new Point(548, 0));
            this.borderGroupBox.setSize(new Point(123, 43));
            this.borderGroupBox.setTabStop(false);
            this.borderGroupBox.setText(LString.getLocalizedString("BORDER"));
            // 
            // allRegularButton
            // 
            this.allRegularButton.setControlID("allRegularButton");
            this.allRegularButton.setLocation(new Point(5, 15));
            this.allRegularButton.setSize(new Point(26, 23));
            this.allRegularButton.setTabIndex(14);
            this.allRegularButton.setImageList(this.borderImageList);
            this.allRegularButton.setImageIndex(LInteger.getLocalizedInteger("ALL_THIN_BORDER_IMAGE"));
            this.allRegularButton.setImageAlign(18);
            // All four border buttons share onBorderButtonClicked, which maps the source button to
            // a border type.
            this.allRegularButton.addOnClick(new EventHandler(this, "onBorderButtonClicked"));
            this.allRegularButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.allRegularButton, LString.getLocalizedString("ALL_REGULAR_BORDER"));
            // 
            // allThickButton
            // 
            this.allThickButton.setControlID("allThickButton");
            this.allThickButton.setLocation(new Point(34, 15));
            this.allThickButton.setSize(new Point(26, 23));
            this.allThickButton.setTabIndex(15);
            this.allThickButton.setImageList(this.borderImageList);
            this.allThickButton.setImageIndex(LInteger.getLocalizedInteger("ALL_THICK_BORDER_IMAGE"));
            this.allThickButton.setImageAlign(18);
            this.allThickButton.addOnClick(new EventHandler(this, "onBorderButtonClicked"));
            this.allThickButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.allThickButton, LString.getLocalizedString("ALL_THICK_BORDER"));
            // 
            // boundaryThickButton
            // 
            this.boundaryThickButton.setControlID("boundaryThickButton");
            this.boundaryThickButton.setLocation(new Point(63, 15));
            this.boundaryThickButton.setSize(new Point(26, 23));
            this.boundaryThickButton.setTabIndex(16);
            this.boundaryThickButton.setImageList(this.borderImageList);
            this.boundaryThickButton.setImageIndex(LInteger.getLocalizedInteger("BOUNDARY_THICK_IMAGE"));
            this.boundaryThickButton.setImageAlign(18);
            this.boundaryThickButton.addOnClick(new EventHandler(this, "onBorderButtonClicked"));
            this.boundaryThickButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.boundaryThickButton, LString.getLocalizedString("BOUNDARY_THICK_BORDER"));
            // 
            // headerRowThickButton
            // 
            this.headerRowThickButton.setControlID("headerRowThickButton");
            this.headerRowThickButton.setLocation(new Point(92, 15));
            this.headerRowThickButton.setSize(new Point(26, 23));
            this.headerRowThickButton.setTabIndex(17);
            this.headerRowThickButton.setImageList(this.borderImageList);
            this.headerRowThickButton.setImageIndex(LInteger.getLocalizedInteger("HEADER_ROW_THICK_IMAGE"));
            this.headerRowThickButton.setImageAlign(18);
            this.headerRowThickButton.addOnClick(new EventHandler(this, "onBorderButtonClicked"));
            this.headerRowThickButton.setAnchor(9);
            this.dialogTooltip.setToolTip(this.headerRowThickButton, LString.getLocalizedString("HEADER_ROW_THICK_BORDER"));
            // 
            // insertSymbolButton
            // 
            this.insertSymbolButton.setLocation(new Point(677, 12));
            this.insertSymbolButton.setSize(70, 23);
            this.insertSymbolButton.setTabIndex(18);
            this.insertSymbolButton.setAnchor(9);
            // Starts disabled; showCellEditBox enables it and removeCellEditor disables it again.
            this.insertSymbolButton.setEnabled(false);
            this.insertSymbolButton.addOnClick(new EventHandler(this, "onInsertSymbolButtonClicked"));
            // Controls are parented to their group boxes, and the group boxes and insert symbol
            // button to the page, after all positions are set.
            this.fontGroupBox.setNewControls(new Control[] {
                        this.fontFamilyCombo,
                        this.fontSizeCombo,
                        this.fontColorBox,
                        this.boldButton,
                        this.italicButton,
                        this.strikeoutButton,
                        this.underlineButton});
            this.alignmentGroupBox.setNewControls(new Control[] {
                        this.alignLeftButton,
                        this.alignCenterButton,
                        this.alignRightButton,
                        this.alignTopButton,
                        this.alignMiddleButton,
                        this.alignBottomButton});
            this.borderGroupBox.setNewControls(new Control[] {
                        this.allRegularButton,
                        this.allThickButton,
                        this.boundaryThickButton,
                        this.headerRowThickButton});
            this.setNewControls(new Control[] {
                        this.fontGroupBox,
                        this.alignmentGroupBox,
                        this.borderGroupBox,
                        this.insertSymbolButton});
        }
        
        /// <summary>
        /// Page helper that ties the dialog to the mediator. It keeps the owning page so it can
        /// reach the page's private mediator and updatePageFields.
        /// </summary>
        public class PageHelperImpl1 : PageHelper {
            
            private readonly EditDrawingTablePage page;
            
            /// <summary>
            /// When the mediator is no longer active, the dialog is cancelled and the fields are
            /// left alone; otherwise the page's controls are refreshed from the current selection.
            /// </summary>
            public override void updatePageHelper(Object argument) {
                if (((Mediator)(this.page.mediator)).isActive() == false) {
                    this.processCancel(this.getDialog());
                    return;
                }
                this.page.updatePageFields();
            }
            
            /// <summary>
            /// The page is stored separately from the control and mediator passed to the base
            /// class, which are the same page and its mediator in initMediator.
            /// </summary>
            public PageHelperImpl1(EditDrawingTablePage b, UserControl dummy0, Mediator dummy1) : 
                    base(dummy0, dummy1) {
                this.page = b;
            }
        }
    }
}
