/*
 * Builds an options page where the user picks a color scheme, previews it and edits its individual
 * colors through a mediator that owns the scheme data. The constructor creates the controls, binds
 * the mediator, then fills the combos, so the current scheme is shown as soon as the page opens.
 * The scheme, category and field combos drive one another: changing the category refills the field
 * list, and any change re-renders the preview and the color swatch. The preview is rebuilt by
 * recoloring bundled sample images, one color index at a time, through shared scratch bitmaps. New
 * schemes are created through a nested dialog whose observer and result handler add the copied
 * scheme back to this page.
 */
using System;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Implements IOptionsPage on top of StandardPage; the changed flag and the mediator's commit
    /// and cancel carry the page's edits to the options dialog that hosts it.
    /// </summary>
    public class ColorSchemePage : com.renvonix.ui.StandardPage, com.renvonix.ui.IOptionsPage
    {
        /// <summary>
        /// Category constants double as the helper objects stored in categoryCombo and as the
        /// switch cases in setPreviewColors, so the three must stay in step.
        /// </summary>
        public const int GENERAL_CATEGORY_INDEX = 0;

        public const int REFERENCES_CATEGORY_INDEX = 1;

        public const int SKETCH_CATEGORY_INDEX = 2;

        public const int SKETCH_3D_CATEGORY_INDEX = 3;

        /// <summary>
        /// Sample images for each category, drawn in the preview scheme's colors; setPreviewColors
        /// picks one as the source for recoloring.
        /// </summary>
        private Bitmap previewGeneral;

        private Bitmap previewReferences;

        private Bitmap previewSketch;

        private Bitmap previewSketch3D;

        /// <summary>
        /// Taken from the general preview image; every scratch bitmap and each composite built for
        /// the preview uses this size.
        /// </summary>
        private readonly Point previewSize;

        /// <summary>
        /// Scratch bitmap reused by every changeColor call: filled white, then overlaid with the
        /// source whose matching pixels are transparent.
        /// </summary>
        private Bitmap buffer;

        /// <summary>
        /// Scratch bitmap that receives the source image with one color made transparent, shared by
        /// changeBackgroundColor and changeColor.
        /// </summary>
        private Bitmap overlay;

        /// <summary>
        /// One-bit scratch bitmap built from buffer; with black made transparent it limits where
        /// changeColor paints the scheme color.
        /// </summary>
        private Bitmap mask;

        /// <summary>
        /// Set when the user switches schemes or stores a new color; hasChanged reports it, and
        /// nothing in this class clears it.
        /// </summary>
        private bool changed;

        private com.renvonix.engineering.client.ColorSchemeMediator mediator;

        private com.renvonix.ui.PageHelper helper;

        /// <summary>
        /// Empty message passed to the new-scheme dialog when it is opened from the New button
        /// rather than from a refused edit.
        /// </summary>
        private readonly string EMPTY;

        /// <summary>
        /// While true, updatePreview returns at once; initResources sets it during setup so
        /// selection changes made there do not render a half-built preview.
        /// </summary>
        private bool previewDisabled;

        private com.renvonix.ui.FlatLabel schemeNameLabel;

        private com.renvonix.ui.FlatPictureBox pictureBoxPreview;

        private com.renvonix.ui.FlatComboBox schemeTypeCombo;

        private com.renvonix.ui.FlatLabel fieldColorLabel;

        private com.renvonix.ui.FlatListBox fieldColorBox;

        private com.renvonix.ui.FlatButton newSchemeButton;

        private com.renvonix.ui.FlatButton deleteButton;

        private com.renvonix.ui.FlatLabel categoryLabel;

        private com.renvonix.ui.FlatComboBox categoryCombo;

        private com.renvonix.ui.FlatLabel fieldNameLabel;

        private com.renvonix.ui.FlatComboBox fieldComponentCombo;

        /// <summary>
        /// Order matters: the preview images are loaded before previewSize is read, the controls
        /// exist before initForm lays them out, and initMediator runs before initResources, which
        /// reads schemes from the mediator.
        /// </summary>
        public ColorSchemePage(com.renvonix.engineering.client.ColorSchemeMediator mediator)
        {
            this.previewGeneral = (Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGN_COLORSCHEME_GENERAL_PREVIEW");

            this.previewReferences = (Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGN_COLORSCHEME_REFERENCES_PREVIEW");

            this.previewSketch = (Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGN_COLORSCHEME_SKETCH_PREVIEW");

            this.previewSketch3D = (Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("DESIGN_COLORSCHEME_SKETCH3D_PREVIEW");

            this.previewSize = this.previewGeneral.getSize();

            this.buffer = new Bitmap(this.previewSize.x, this.previewSize.y);

            this.overlay = new Bitmap(this.previewSize.x, this.previewSize.y);

            // The extra arguments create a one-bit bitmap, which changeColor uses as a black and
            // white mask.
            this.mask = new Bitmap(this.previewSize.x, this.previewSize.y, 1, 1, null);

            this.EMPTY = "";

            this.previewDisabled = false;

            this.schemeNameLabel = new com.renvonix.ui.FlatLabel();

            this.pictureBoxPreview = new com.renvonix.ui.FlatPictureBox();

            this.schemeTypeCombo = new com.renvonix.ui.FlatComboBox();

            this.fieldColorLabel = new com.renvonix.ui.FlatLabel();

            this.fieldColorBox = new com.renvonix.ui.FlatListBox();

            this.newSchemeButton = new com.renvonix.ui.FlatButton();

            this.deleteButton = new com.renvonix.ui.FlatButton();

            this.categoryLabel = new com.renvonix.ui.FlatLabel();

            this.categoryCombo = new com.renvonix.ui.FlatComboBox();

            this.fieldNameLabel = new com.renvonix.ui.FlatLabel();

            this.fieldComponentCombo = new com.renvonix.ui.FlatComboBox();

            this.setLocalizationMode(2);

            this.initForm();

            this.initMediator(mediator);

            this.initResources();

            this.setHelpID("Color_Scheme");

            this.setLayout(0);
        }

        /// <summary>
        /// Reports the flag set by onSchemeChanged and onFieldColorChanged, so a page opened and
        /// closed without edits reports false.
        /// </summary>
        public virtual bool hasChanged()
        {
            bool b = this.changed;

            return b;
        }

        /// <summary>
        /// Both cancel and commit leave the decision about the edited schemes to the mediator; this
        /// page keeps no copy of its own.
        /// </summary>
        public virtual void cancelChanges()
        {
            this.mediator.cancel();
        }

        public virtual void commitChanges()
        {
            this.mediator.commit();
        }

        public virtual bool canCommit()
        {
            bool b = true;

            return b;
        }

        /// <summary>
        /// Releases the three scratch bitmaps; the null checks and resets make a second call
        /// harmless.
        /// </summary>
        public override void dispose()
        {
            if (this.buffer != null)
            {
                this.buffer.dispose();

                this.buffer = null;
            }

            if (this.overlay != null)
            {
                this.overlay.dispose();

                this.overlay = null;
            }

            if (this.mask != null)
            {
                this.mask.dispose();

                this.mask = null;
            }
        }

        /// <summary>
        /// Refreshes the page helper once the control exists; the SchemePageHelper used here does
        /// nothing on update.
        /// </summary>
        public override void onCreateControl()
        {
            base.onCreateControl();

            this.helper.updatePageHelper(null);
        }

        /// <summary>
        /// Once a window handle exists, the helper rechecks whether the hosting dialog's OK state
        /// should be enabled.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event @event)
        {
            base.onCreateHandle(@event);

            this.helper.checkDialogOk();
        }

        /// <summary>
        /// Stores the mediator for all later calls and wraps it in the page helper used by
        /// onCreateControl and onCreateHandle.
        /// </summary>
        private void initMediator(com.renvonix.engineering.client.ColorSchemeMediator mediator)
        {
            this.mediator = mediator;

            this.helper = new ColorSchemePage.SchemePageHelper(this, this, mediator);
        }

        /// <summary>
        /// Fills the combos from the mediator's current state and draws the first preview; it must
        /// run after initForm, which wires the change handlers these selections may trigger.
        /// </summary>
        private void initResources()
        {
            // Suppress previews until every combo holds its entries; updatePreview reads the field
            // combo, which is empty until a category is chosen.
            this.previewDisabled = true;

            com.renvonix.utils.ColorScheme scheme = this.mediator.getCurrentColorScheme();

            string schemeName = this.mediator.getCurrentColorSchemeName();

            this.schemeTypeCombo.setCaptionLabel(this.schemeNameLabel);

            this.fieldComponentCombo.setCaptionLabel(this.fieldNameLabel);

            this.categoryCombo.setCaptionLabel(this.categoryLabel);

            this.categoryCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CATEGORY_GENERAL"), GENERAL_CATEGORY_INDEX, -1);

            this.categoryCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CATEGORY_REFERENCES"), REFERENCES_CATEGORY_INDEX, -1);

            this.categoryCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CATEGORY_SKETCH"), SKETCH_CATEGORY_INDEX, -1);

            this.categoryCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CATEGORY_SKETCH3D"), SKETCH_3D_CATEGORY_INDEX, -1);

            // Selecting the first category is what populates fieldComponentCombo through
            // onCategoryChanged, which the final updatePreview relies on.
            this.categoryCombo.setSelectedIndex(0);

            // Index 0 is the background color (the first General field); the swatch starts showing
            // it, matching the field combo's first entry.
            int backgroundColor = scheme.getColor(0);

            Color backColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(backgroundColor);

            this.fieldColorBox.setBackColor(backColor);

            // The five built-in entries come first, with the first left unlocalized; custom scheme
            // names are appended after them in the mediator's order.
            this.schemeTypeCombo.setItems(new object[5]
            {
                "Default",
                com.renvonix.executive.locale.LString.getLocalizedString("VERY_DARK_BACKGROUND_SCHEME"),
                com.renvonix.executive.locale.LString.getLocalizedString("DARK_BACKGROUND_SCHEME"),
                com.renvonix.executive.locale.LString.getLocalizedString("LIGHT_BACKGROUND_SCHEME"),
                com.renvonix.executive.locale.LString.getLocalizedString("VERY_LIGHT_BACKGROUND_SCHEME"),
            });

            // Each custom scheme is a name and value pair; only the name goes into the combo, and
            // the mediator looks the scheme up by that name later.
            com.fenvovio.jgl.ForwardIterator iterator = this.mediator.getCustomSchemes().start();

            while (iterator.hasMoreElements())
            {
                string customName = ((com.renvonix.utils.NameValuePair)iterator.nextElement()).getName();

                this.schemeTypeCombo.addItem(customName);
            }

            // Selects the current scheme by name, so this name must match a combo entry exactly
            // for the selection to show.
            this.schemeTypeCombo.setSelectedItem(schemeName);

            // Built-in schemes cannot be deleted, so the Delete button is enabled only for custom
            // ones.
            this.deleteButton.setEnabled(!this.mediator.isDefaultScheme(schemeName));

            // Previews are allowed again before the explicit update below, which draws the current
            // scheme once with every combo filled.
            this.previewDisabled = false;

            this.updatePreview(scheme);
        }

        /// <summary>
        /// Opens the new-scheme dialog with no explanatory message.
        /// </summary>
        private void onNewSchemeButtonClick(object source, com.ms.wfc.core.Event @event)
        {
            this.createNewScheme(this.EMPTY);
        }

        /// <summary>
        /// Builds the new-scheme dialog, seeding it with the current scheme as the default source
        /// and every existing name, so the dialog can refuse duplicates.
        /// </summary>
        private void createNewScheme(string message)
        {
            NewColorSchemePage newPage = new NewColorSchemePage(message, this.mediator.getCurrentColorSchemeName(), this.mediator.getAllSchemeNames());

            // The observer decides when OK may be enabled; the trailing 67 is passed to
            // StandardDialog unchanged.
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this.getForm(), newPage, new ColorSchemePage.NewSchemeObserver(this, newPage), 67);

            // Evaluates the OK state once before showing, so the button starts disabled when the
            // initial input is not acceptable.
            dialog.checkOk();

            // Gives the page a reference to its dialog so it can request rechecks of the OK state
            // as the user types.
            newPage.setStandardDialog(dialog);

            // The result handler runs only on OK, copying the chosen scheme under the new name and
            // selecting it.
            dialog.showDialog(this.getForm(), new ColorSchemePage.NewSchemeResultHandler(this, newPage));
        }

        /// <summary>
        /// Removes the current custom scheme from the mediator and falls back to the default
        /// scheme, then mirrors both steps in the combo.
        /// </summary>
        private void onDeleteButtonClick(object source, com.ms.wfc.core.Event @event)
        {
            this.mediator.removeCustomScheme();

            this.mediator.setCurrentColorSchemeToDefault();

            // The removed name must be captured before the selection moves, otherwise the default
            // entry would be removed instead.
            object removedItem = this.schemeTypeCombo.getSelectedItem();

            // Changing the selection may raise onSchemeChanged, which updates the mediator, the
            // Delete button and the preview for the default scheme.
            this.schemeTypeCombo.setSelectedItem(com.renvonix.utils.ColorScheme.getDefaultSchemeName());

            this.schemeTypeCombo.removeItem(removedItem);

            this.schemeTypeCombo.invalidate();
        }

        /// <summary>
        /// Runs on a click or double click of the swatch; edits to built-in schemes are refused and
        /// redirected to creating a new scheme.
        /// </summary>
        private void onFieldColorChanged(object source, com.ms.wfc.core.Event @event)
        {
            string selectedName = (string)this.schemeTypeCombo.getSelectedItem();

            com.fenvovio.jgl.Sequence defaultSchemes = com.renvonix.utils.ColorScheme.getDefaultSchemes();

            bool isDefault = false;

            // Compares the selected name with every built-in scheme name, ignoring case, so a
            // custom name differing only in case also counts as built-in.
            for (int index = 0; index < defaultSchemes.size(); index++)
            {
                com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)defaultSchemes.at(index);

                if (string.Equals(pair.getName(), selectedName, StringComparison.OrdinalIgnoreCase))
                {
                    isDefault = true;

                    break;
                }
            }

            // A built-in scheme opens the new-scheme dialog with an explanation, instead of the
            // color picker.
            if (isDefault)
            {
                this.createNewScheme(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CANNOT_MODIFY"));
            }
            else
            {
                ColorDialog colorDialog = new ColorDialog();

                colorDialog.setAllowFullOpen(true);

                colorDialog.setSolidColorOnly(true);

                Color previousColor = this.fieldColorBox.getBackColor();

                colorDialog.setColor(this.fieldColorBox.getBackColor());

                com.renvonix.ui.ColorDialogHelper.setCustomColors(colorDialog);

                // The picker's custom color slots are loaded before it opens and saved only when
                // showDialog returns 1.
                int result = colorDialog.showDialog();

                if (result == 1)
                {
                    com.renvonix.ui.ColorDialogHelper.saveCustomColors(colorDialog);

                    Color newColor = colorDialog.getColor();

                    // Skipping an unchanged color keeps the changed flag clear and avoids a
                    // needless preview redraw.
                    if (!newColor.Equals(previousColor))
                    {
                        com.renvonix.utils.ColorScheme scheme = this.mediator.getCurrentColorScheme();

                        // The field combo's helper object is the scheme color index the swatch
                        // stands for, such as 0 for the background.
                        java.lang.Integer selected = (java.lang.Integer)this.fieldComponentCombo.getSelectedHelperObject();

                        int colorIndex = selected.intValue();

                        int colorValue = com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(newColor);

                        // The OR sets every bit of the top byte; for example 0x00336699 becomes
                        // 0xFF336699, whatever the converter left there.
                        colorValue = -16777216 | colorValue;

                        // The result is -1 only when all lower bits were set too; that value is
                        // stored as -16843010 instead, the same substitution changeColor applies
                        // to preview colors.
                        if (colorValue == -1)
                        {
                            colorValue = -16843010;
                        }

                        scheme.setColor(colorIndex, colorValue);

                        this.updatePreview(scheme);

                        this.changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the selected name the mediator's current scheme, then refreshes the Delete button
        /// and the preview to match it.
        /// </summary>
        private void onSchemeChanged(object source, com.ms.wfc.core.Event @event)
        {
            string s = (string)this.schemeTypeCombo.getSelectedItem();

            this.mediator.setCurrentColorScheme(s);

            this.changed = true;

            // Rechecks the combo rather than reusing s, with the same result: only custom schemes
            // can be deleted.
            this.deleteButton.setEnabled(!this.mediator.isDefaultScheme((string)this.schemeTypeCombo.getSelectedItem()));

            this.updatePreview(this.mediator.getCurrentColorScheme());
        }

        /// <summary>
        /// Key code 46 in the scheme combo acts like the Delete button, but only for a custom
        /// scheme, so built-in schemes are never removed this way.
        /// </summary>
        private void onKeyPress(object sender, KeyEvent @event)
        {
            if (@event.getKeyCode() == 46 && !this.mediator.isDefaultScheme((string)this.schemeTypeCombo.getSelectedItem()))
            {
                this.onDeleteButtonClick(sender, @event);
            }
        }

        /// <summary>
        /// Shows the selected field's color in the swatch without touching the preview, which stays
        /// the same for every field of a category.
        /// </summary>
        private void onFieldChanged(object source, com.ms.wfc.core.Event @event)
        {
            com.renvonix.utils.ColorScheme scheme = this.mediator.getCurrentColorScheme();

            java.lang.Integer selected = (java.lang.Integer)this.fieldComponentCombo.getSelectedHelperObject();

            int colorIndex = selected.intValue();

            // Indices outside 0 to 43 are ignored, leaving the swatch unchanged; every index
            // listed by populateFieldComponentCombo lies within that range.
            if (colorIndex < 0 || colorIndex > 43)
            {
                return;
            }

            int colorValue = scheme.getColor(colorIndex);

            Color color = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorValue);

            this.fieldColorBox.setBackColor(color);

            this.fieldColorBox.invalidate();
        }

        /// <summary>
        /// A new category changes both the field list and the sample image, so both are rebuilt.
        /// </summary>
        private void onCategoryChanged(object source, com.ms.wfc.core.Event @event)
        {
            java.lang.Integer category = (java.lang.Integer)this.categoryCombo.getSelectedHelperObject();

            this.populateFieldComponentCombo(category.intValue());

            this.updatePreview(this.mediator.getCurrentColorScheme());
        }

        /// <summary>
        /// Each entry pairs a localized label with the scheme color index stored as its helper
        /// object; an index may appear under more than one category, such as 5 under General and
        /// Sketch.
        /// </summary>
        private void populateFieldComponentCombo(int categoryIndex)
        {
            // Clearing first keeps entries from earlier categories out; a category value not
            // matched below leaves the combo empty.
            this.fieldComponentCombo.removeAll();

            if (categoryIndex == GENERAL_CATEGORY_INDEX)
            {
                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BACKGROUND_COLOR"), 0, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BACKGROUND_BOTTOM_COLOR"), 35, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ROLLOVER_COLOR"), 1, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_HIGHLIGHT_COLOR"), 8, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PREVIEW_COLOR_LIGHT"), 22, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DESIGN_SECTION_VIEW_COLOR"), 25, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_UNBENT_BENDS_COLOR"), 37, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_TRIADARROW_COLOR"), 36, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SKETCH_COLOR"), 3, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DESIGN_DIMENSION_COLOR"), 5, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("ALBIRE_COLOR_SCHEME_COSMETIC_THREADS"), 39, -1);
            }
            else if (categoryIndex == REFERENCES_CATEGORY_INDEX)
            {
                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_REFERENCE_GEOMETRY_COLOR"), 2, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ANNOTATION_COLOR"), 4, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SURFACE_GEOMETRY_COLOR"), 30, -1);
            }
            else if (categoryIndex == SKETCH_CATEGORY_INDEX)
            {
                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_GRID_COLOR"), 9, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_PRIMITIVE_COLOR"), 19, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("FULLY_DEFINED_FIGURES"), 41, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("MAGNITUDE_DEFINED_FIGURES"), 42, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("NON_MAGNITUDE_DEFINED_FIGURES"), 43, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DESIGN_DIMENSION_COLOR"), 5, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_HATCH_COLOR"), 16, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CENTERLINE_COLOR"), 27, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_INSTANCE_COLOR"), 26, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("ALBIRE_COLOR_SCHEME_INFRERENCE_LINES"), 40, -1);
            }
            else if (categoryIndex == SKETCH_3D_CATEGORY_INDEX)
            {
                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ELEVATION_GUIDE_COLOR"), 31, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BASE_PLANE_GUIDE_COLOR"), 32, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SKETCH3D_BLOCK_FIGURE_COLOR"), 33, -1);

                this.fieldComponentCombo.addHelperEntry(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SKETCH3D_BLOCK_POINT_COLOR"), 34, -1);
            }

            // Selecting the first entry gives updatePreview and onFieldColorChanged a field to
            // read right after a category change.
            this.fieldComponentCombo.setSelectedIndex(0);
        }

        /// <summary>
        /// Rebuilds the preview image for the current category, then syncs the swatch to the
        /// selected field of the given scheme.
        /// </summary>
        private void updatePreview(com.renvonix.utils.ColorScheme colorScheme)
        {
            // Set only while initResources fills the combos.
            if (this.previewDisabled)
            {
                return;
            }

            this.setPreviewColors(colorScheme);

            this.pictureBoxPreview.invalidate();

            // Requires a selected field entry; populateFieldComponentCombo always selects one
            // after filling the list.
            java.lang.Integer selected = (java.lang.Integer)this.fieldComponentCombo.getSelectedHelperObject();

            int colorIndex = selected.intValue();

            int colorValue = colorScheme.getColor(colorIndex);

            Color color = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorValue);

            this.fieldColorBox.setBackColor(color);

            this.fieldColorBox.invalidate();
        }

        /// <summary>
        /// Picks the sample image for the selected category, paints the scheme's background behind
        /// it, then recolors one color index per pass and hands the final image to the picture box.
        /// </summary>
        private Bitmap setPreviewColors(com.renvonix.utils.ColorScheme colorScheme)
        {
            int category = GENERAL_CATEGORY_INDEX;

            // With no selected category entry yet, the general image and passes are used.
            java.lang.Integer selected = (java.lang.Integer)this.categoryCombo.getSelectedHelperObject();

            if (selected != null)
            {
                category = selected.intValue();
            }

            Bitmap source;

            switch (category)
            {
                case REFERENCES_CATEGORY_INDEX:
                    source = this.previewReferences;
                    break;
                case SKETCH_CATEGORY_INDEX:
                    source = this.previewSketch;
                    break;
                case SKETCH_3D_CATEGORY_INDEX:
                    source = this.previewSketch3D;
                    break;
                default:
                    source = this.previewGeneral;
                    break;
            }

            // The first composite comes from the background pass; each changeColor call after it
            // disposes the composite it receives and returns a new one.
            Bitmap composite = this.changeBackgroundColor(source);

            // Passes run in order, each painting one color index over the result of the previous
            // one; for General they are 1, 5, 8, 10, 22, 25 and 3.
            switch (category)
            {
                case GENERAL_CATEGORY_INDEX:
                    composite = this.changeColor(composite, source, 1);
                    composite = this.changeColor(composite, source, 5);
                    composite = this.changeColor(composite, source, 8);
                    composite = this.changeColor(composite, source, 10);
                    composite = this.changeColor(composite, source, 22);
                    composite = this.changeColor(composite, source, 25);
                    composite = this.changeColor(composite, source, 3);
                    break;
                case REFERENCES_CATEGORY_INDEX:
                    composite = this.changeColor(composite, source, 2);
                    composite = this.changeColor(composite, source, 4);
                    composite = this.changeColor(composite, source, 30);
                    break;
                case SKETCH_CATEGORY_INDEX:
                    composite = this.changeColor(composite, source, 9);
                    composite = this.changeColor(composite, source, 19);
                    composite = this.changeColor(composite, source, 5);
                    composite = this.changeColor(composite, source, 16);
                    composite = this.changeColor(composite, source, 27);
                    composite = this.changeColor(composite, source, 26);
                    break;
                case SKETCH_3D_CATEGORY_INDEX:
                    composite = this.changeColor(composite, source, 9);
                    composite = this.changeColor(composite, source, 19);
                    composite = this.changeColor(composite, source, 16);
                    composite = this.changeColor(composite, source, 27);
                    composite = this.changeColor(composite, source, 31);
                    composite = this.changeColor(composite, source, 32);
                    composite = this.changeColor(composite, source, 33);
                    composite = this.changeColor(composite, source, 34);
                    break;
            }

            // These passes run for every category after the category-specific ones, so these
            // indices are recolored in every sample image.
            composite = this.changeColor(composite, source, 1);
            composite = this.changeColor(composite, source, 5);
            composite = this.changeColor(composite, source, 8);
            composite = this.changeColor(composite, source, 10);
            composite = this.changeColor(composite, source, 22);
            composite = this.changeColor(composite, source, 25);
            composite = this.changeColor(composite, source, 3);

            this.pictureBoxPreview.setImage(composite);

            Bitmap result = null;

            return result;
        }

        /// <summary>
        /// Paints the current scheme's background as a vertical gradient and lays the sample image
        /// over it, with the sample's own background color transparent.
        /// </summary>
        private Bitmap changeBackgroundColor(Bitmap sourceImage)
        {
            // The sample images are drawn in the preview scheme, so its background color
            // identifies which sample pixels show through to the gradient.
            int previewBackground = com.renvonix.utils.ColorScheme.getPreviewScheme().getColor(0);

            // Same -1 substitution as when colors are stored, so a key color of -1 matches the
            // value actually saved.
            if (previewBackground == -1)
            {
                previewBackground = -16843010;
            }

            Color transparentColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(previewBackground);

            com.renvonix.utils.ColorScheme scheme = this.mediator.getCurrentColorScheme();

            int topValue = scheme.getColor(0);

            Color topColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(topValue);

            int bottomValue = scheme.getColor(35);

            Color bottomColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(bottomValue);

            // A 1 by 16 strip holds the gradient: row 0 is the top color (index 0), row 15 the
            // bottom color (index 35), rows 1 to 14 lie between.
            int steps = 16;

            Bitmap gradient = new Bitmap(1, steps);

            int innerSteps = steps - 2;

            Color[] innerColors = new Color[innerSteps];

            int red = topColor.getRed();

            int green = topColor.getGreen();

            int blue = topColor.getBlue();

            // Each step is a sixteenth of the color difference; top red 0 and bottom red 160 give
            // a red step of 10, and a falling color gives a negative step.
            int redStep = com.ms.vjsharp.util.Utilities.floatToInt((bottomColor.getRed() - red) / (float)steps);

            int greenStep = com.ms.vjsharp.util.Utilities.floatToInt((bottomColor.getGreen() - green) / (float)steps);

            int blueStep = com.ms.vjsharp.util.Utilities.floatToInt((bottomColor.getBlue() - blue) / (float)steps);

            // Entry step holds the top color plus step + 2 increments and goes to row step + 1;
            // with a red step of 10, row 1 gets red 20 and row 14 gets red 150, before row 15
            // takes the bottom color of 160.
            for (int step = 0; step < innerSteps; step++)
            {
                innerColors[step] = new Color(red + redStep * (step + 2), green + greenStep * (step + 2), blue + blueStep * (step + 2));
            }

            // Each pixel is set through a fresh graphics object from the strip.
            gradient.getGraphics().setPixel(0, 0, topColor);

            for (int step = 0; step < innerSteps; step++)
            {
                gradient.getGraphics().setPixel(0, step + 1, innerColors[step]);
            }

            gradient.getGraphics().setPixel(0, steps - 1, bottomColor);

            Bitmap background = new Bitmap(this.previewSize.x, this.previewSize.y);

            // Stretching the one-pixel-wide strip over the full preview turns its 16 rows into
            // horizontal bands from top to bottom.
            background.getGraphics().drawImage(gradient, 0, 0, this.previewSize.x, this.previewSize.y, true);

            gradient.dispose();

            // The shared overlay is overwritten each time, so its content lasts only until the
            // next pass.
            this.overlay.getGraphics().drawImage(sourceImage, 0, 0);

            this.overlay.setTransparent(true);

            // Pixels in the preview background color drop out, letting the gradient show through
            // when the overlay is drawn on top.
            this.overlay.setTransparentColor(transparentColor);

            background.getGraphics().drawImage(this.overlay, 0, 0);

            Bitmap result = background;

            return result;
        }

        /// <summary>
        /// Repaints, in the current scheme's color, every pixel of the sample that has the preview
        /// scheme's color for colorIndex, on a new bitmap holding a copy of composite; the
        /// composite passed in is disposed.
        /// </summary>
        private Bitmap changeColor(Bitmap composite, Bitmap sourceImage, int colorIndex)
        {
            com.renvonix.utils.ColorScheme scheme = this.mediator.getCurrentColorScheme();

            // The preview scheme gives the key color that marks this field's pixels in the sample
            // images.
            int previewValue = com.renvonix.utils.ColorScheme.getPreviewScheme().getColor(colorIndex);

            if (previewValue == -1)
            {
                previewValue = -16843010;
            }

            Color previewColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(previewValue);

            int schemeValue = scheme.getColor(colorIndex);

            Color schemeColor = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(schemeValue);

            Bitmap result = new Bitmap(this.previewSize.x, this.previewSize.y);

            // With the key color transparent, drawing the overlay on a white-filled buffer turns
            // the key pixels white and leaves all other pixels in their sample colors.
            this.overlay.getGraphics().drawImage(sourceImage, 0, 0);

            this.overlay.setTransparent(true);

            this.overlay.setTransparentColor(previewColor);

            // A fresh white brush fills the whole buffer before each pass, so no pixels from the
            // previous index remain.
            this.buffer.getGraphics().setBrush(new Brush(Color.WHITE));

            this.buffer.getGraphics().fill(0, 0, this.previewSize.x, this.previewSize.y);

            this.buffer.getGraphics().drawImage(this.overlay, 0, 0);

            // Drawing into the one-bit mask reduces the buffer to black and white, keeping the key
            // pixels white.
            this.mask.getGraphics().drawImage(this.buffer, 0, 0);

            this.mask.setTransparent(true);

            // Black mask pixels are transparent, so only the mask's white pixels affect the
            // result.
            this.mask.setTransparentColor(Color.BLACK);

            // A null composite yields a result with only the recolored pixels; the composite
            // passed in is released once copied, so callers must not use it afterwards.
            if (composite != null)
            {
                result.getGraphics().drawImage(composite, 0, 0);

                composite.dispose();
            }

            result.getGraphics().setBrush(new Brush(schemeColor));

            // ANDing the brush with the white mask pixels gives exactly the scheme color there,
            // painting the field's pixels while transparent ones keep the composite.
            result.getGraphics().drawImage(this.mask, 0, 0, RasterOp.BRUSH.andWith(RasterOp.SOURCE));

            return result;
        }

        /// <summary>
        /// Sets fixed positions, sizes, tab order and captions, then registers the controls with
        /// the page.
        /// </summary>
        private void initForm()
        {
            this.setSize(new Point(420, 376));

            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Color_Scheme"));

            this.pictureBoxPreview.setControlID("pictureBoxPreview");

            this.pictureBoxPreview.setLocation(new Point(8, 8));

            this.pictureBoxPreview.setSize(new Point(395, 243));

            this.pictureBoxPreview.setTabIndex(10);

            this.pictureBoxPreview.setTabStop(false);

            this.pictureBoxPreview.setText("");

            this.pictureBoxPreview.setSizeMode(3);

            this.schemeNameLabel.setControlID("schemeNameLabel");

            this.schemeNameLabel.setLocation(new Point(12, 276));

            this.schemeNameLabel.setSize(new Point(60, 21));

            this.schemeNameLabel.setTabIndex(0);

            this.schemeNameLabel.setTabStop(false);

            this.schemeNameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ColorSchemePage_1453"));

            this.schemeNameLabel.setTextAlign(17);

            this.schemeTypeCombo.setControlID("schemeTypeCombo");

            this.schemeTypeCombo.setLocation(new Point(12, 297));

            this.schemeTypeCombo.setSize(new Point(214, 21));

            this.schemeTypeCombo.setTabIndex(1);

            this.schemeTypeCombo.setText("");

            this.schemeTypeCombo.setStyle(2);

            // Handlers are bound by method name string, so renaming onSchemeChanged or onKeyPress
            // also requires changing these strings.
            this.schemeTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSchemeChanged"));

            this.schemeTypeCombo.addOnKeyDown(new KeyEventHandler(this, "onKeyPress"));

            this.newSchemeButton.setControlID("newSchemeButton");

            this.newSchemeButton.setLocation(new Point(237, 295));

            this.newSchemeButton.setSize(new Point(75, 23));

            this.newSchemeButton.setTabIndex(2);

            this.newSchemeButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_NEW"));

            this.newSchemeButton.setDialogResult(0);

            this.newSchemeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onNewSchemeButtonClick"));

            this.deleteButton.setControlID("deleteButton");

            this.deleteButton.setLocation(new Point(324, 295));

            this.deleteButton.setSize(new Point(75, 23));

            this.deleteButton.setTabIndex(3);

            this.deleteButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ColorSchemePage_1457"));

            this.deleteButton.setDialogResult(0);

            this.deleteButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDeleteButtonClick"));

            this.categoryLabel.setControlID("categoryLabel");

            this.categoryLabel.setLocation(new Point(12, 328));

            this.categoryLabel.setSize(new Point(80, 21));

            this.categoryLabel.setTabIndex(4);

            this.categoryLabel.setTabStop(false);

            this.categoryLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_COLOR_SCHEME_CATEGORY"));

            this.categoryLabel.setTextAlign(17);

            this.categoryCombo.setControlID("categoryCombo");

            this.categoryCombo.setLocation(new Point(12, 349));

            this.categoryCombo.setSize(new Point(90, 21));

            this.categoryCombo.setTabIndex(5);

            this.categoryCombo.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BACKGROUND_COLOR"));

            this.categoryCombo.setStyle(2);

            this.categoryCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onCategoryChanged"));

            this.fieldNameLabel.setControlID("fieldNameLabel");

            this.fieldNameLabel.setLocation(new Point(112, 328));

            this.fieldNameLabel.setSize(new Point(40, 21));

            this.fieldNameLabel.setTabIndex(6);

            this.fieldNameLabel.setTabStop(false);

            this.fieldNameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ColorSchemePage_1458"));

            this.fieldNameLabel.setTextAlign(17);

            this.fieldComponentCombo.setControlID("backgroundColorCombo");

            this.fieldComponentCombo.setLocation(new Point(112, 349));

            this.fieldComponentCombo.setSize(new Point(202, 21));

            this.fieldComponentCombo.setTabIndex(7);

            this.fieldComponentCombo.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_BACKGROUND_COLOR"));

            this.fieldComponentCombo.setStyle(2);

            this.fieldComponentCombo.setMaxDropDownItems(12);

            this.fieldComponentCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFieldChanged"));

            this.fieldColorLabel.setControlID("fieldColorLabel");

            this.fieldColorLabel.setLocation(new Point(323, 328));

            this.fieldColorLabel.setSize(new Point(120, 17));

            this.fieldColorLabel.setTabIndex(8);

            this.fieldColorLabel.setTabStop(false);

            this.fieldColorLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ColorSchemePage_1459"));

            this.fieldColorLabel.setTextAlign(17);

            this.fieldColorBox.setControlID("fieldColorBox");

            this.fieldColorBox.setLocation(new Point(323, 349));

            this.fieldColorBox.setSize(new Point(76, 21));

            this.fieldColorBox.setTabIndex(9);

            this.fieldColorBox.setText("");

            this.fieldColorBox.setUseTabStops(true);

            // The swatch opens the color editor on both a single and a double click, each through
            // onFieldColorChanged.
            this.fieldColorBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFieldColorChanged"));

            this.fieldColorBox.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onFieldColorChanged"));

            // Registers all eleven controls with the page at once; this array decides which
            // controls appear.
            this.setNewControls(new Control[11]
            {
                this.schemeNameLabel,
                this.schemeTypeCombo,
                this.pictureBoxPreview,
                this.fieldColorLabel,
                this.fieldColorBox,
                this.categoryLabel,
                this.categoryCombo,
                this.newSchemeButton,
                this.fieldComponentCombo,
                this.fieldNameLabel,
                this.deleteButton,
            });
        }

        /// <summary>
        /// Page helper whose update does nothing; onCreateControl calls it, and the base class
        /// receives the control and mediator.
        /// </summary>
        public class SchemePageHelper : com.renvonix.ui.PageHelper
        {
            private ColorSchemePage page;

            public override void updatePageHelper(object argument)
            {
            }

            public SchemePageHelper(ColorSchemePage page, UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
            {
                this.page = page;
            }
        }

        /// <summary>
        /// Guards the new-scheme dialog's OK button on the state of the new-scheme page.
        /// </summary>
        public class NewSchemeObserver : com.renvonix.ui.IDialogObserver
        {
            private ColorSchemePage page;

            public readonly NewColorSchemePage newSchemePage;

            /// <summary>
            /// OK is enabled only when the page reports a valid name and a source scheme has been
            /// chosen; a null source name keeps it disabled.
            /// </summary>
            public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
            {
                int c;

                if (!(this.newSchemePage.haveValidName()) || this.newSchemePage.getCopyFromSchemeName() == null)
                {
                    c = 0;
                }
                else
                {
                    c = 1;
                }

                bool b = c != 0;

                return b;
            }

            /// <summary>
            /// Accepts OK unconditionally; canEnableOk has already checked the input, and the work
            /// is done by NewSchemeResultHandler.
            /// </summary>
            public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
            {
                bool b = true;

                return b;
            }

            public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
            {
            }

            public NewSchemeObserver(ColorSchemePage page, NewColorSchemePage newSchemePage)
            {
                this.page = page;

                this.newSchemePage = newSchemePage;
            }
        }

        /// <summary>
        /// Applies an accepted new-scheme dialog to the page: registers the scheme with the
        /// mediator and selects it in the scheme combo.
        /// </summary>
        public class NewSchemeResultHandler : com.renvonix.ui.DialogResultHandler
        {
            private ColorSchemePage page;

            public readonly NewColorSchemePage newSchemePage;

            /// <summary>
            /// Reads the new name and the source name from the dialog page, which canEnableOk
            /// required before OK could be pressed.
            /// </summary>
            public override void onOk()
            {
                string newName = this.newSchemePage.getNewSchemeName();

                string copyFromName = this.newSchemePage.getCopyFromSchemeName();

                // The mediator's scheme is passed through copy() before being stored under the new
                // name.
                com.renvonix.utils.ColorScheme scheme = this.page.mediator.getColorScheme(copyFromName).copy();

                this.page.mediator.addCustomScheme(newName, scheme);

                // Adding then selecting the name can raise onSchemeChanged, which makes the new
                // scheme current and enables the Delete button.
                this.page.schemeTypeCombo.addItem(newName);

                this.page.schemeTypeCombo.setSelectedItem(newName);

                this.page.schemeTypeCombo.invalidate();
            }

            public NewSchemeResultHandler(ColorSchemePage page, NewColorSchemePage newSchemePage)
            {
                this.page = page;

                this.newSchemePage = newSchemePage;
            }
        }
    }
}
