/*
 * Builds the editing page for one tagged text field of a block definition and keeps its controls
 * in step with a TaggedFieldDefinitionMediator. The static show method creates the page. The
 * constructor lays out the controls, seeds the mediator from an existing definition (or from null
 * for a new field), fills the controls from the mediator and hands the page to PageHelper to show
 * in a dialog. After that, each control handler pushes its edit into the mediator, and the shared
 * insideChange flag stops handlers from reacting to control changes the page makes itself. The
 * page has two modes: user input, where the user types the name, prompt and default value, and
 * design property, where the name comes from a combo of engineering properties and the default
 * value is read-only. The nested helper applies or cancels the mediator when the dialog closes and
 * refreshes the page when it is told to update.
 */
namespace com.renvonix.engineering.app{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.util;
using java.io;
using java.lang;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.drawing.app;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.renvonix.executive;
using com.renvonix.database;
using com.renvonix.ui.directX;
/// <summary>
/// Builds on SymbolInsertionPage, which supplies the insertSymbolButton and dialogTooltip used
/// below; defaultValueEdit is registered as the receiver of inserted symbols.
/// </summary>
public class TaggedFieldDefinitionPage : SymbolInsertionPage{
    /// <summary>
    /// Holds the definition being edited; every handler writes into it, and the nested helper
    /// applies or cancels it when the dialog closes.
    /// </summary>
    private com.renvonix.engineering.client.TaggedFieldDefinitionMediator mediator;
    /// <summary>
    /// Created on the first font-button click, reused for later clicks, and disposed in dispose
    /// only if it was ever created.
    /// </summary>
    private com.ms.wfc.ui.FontDialog fontDialog = null;
    /// <summary>
    /// Set by show; onFontButtonClicked unhooks it while the font dialog is open and rehooks it
    /// afterwards.
    /// </summary>
    private com.renvonix.ui.StandardDialog dialog;
    /// <summary>
    /// Created in initMediator during construction, so it already exists when show passes
    /// page.helper to showPageInDialog.
    /// </summary>
    private com.renvonix.ui.PageHelper helper;
    /// <summary>
    /// Re-entrancy flag shared by the handlers and setters. Each guarded method sets it before
    /// changing controls and clears it at the end. Change events raised by those control updates
    /// then return early instead of writing half-updated values back into the mediator.
    /// </summary>
    private bool insideChange = false;
    /// <summary>
    /// One localized image list shared by all six alignment buttons; each button picks its image by
    /// a localized index in initForm.
    /// </summary>
    private com.ms.wfc.ui.ImageList alignImages = com.renvonix.executive.locale.LImageList.getLocalizedImageList("ALIGN_OPTIONS_IMAGES");
    /// <summary>
    /// Supplies the engineering context, colour scheme, text-colour permission and active canvas.
    /// Whether it is a DrawingBrowser decides if design-property mode is offered at all.
    /// </summary>
    private EngineeringBrowser owner;
    /// <summary>
    /// Maps an engineering property ID to its localized display name. It is filled only for
    /// DrawingBrowser owners, and initDesignPropertiesCombo lists only properties that have an
    /// entry here.
    /// </summary>
    private com.fenvovio.jgl.HashMap designPropDisplayNames = new com.fenvovio.jgl.HashMap();
    /// <summary>
    /// Source of both property lists: the one used for display names and the one used for the
    /// combo.
    /// </summary>
    private StandardDesignProperties stdDesignProperties = new StandardDesignProperties();
    private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    private com.renvonix.ui.FlatRichEdit defaultValueEdit = new com.renvonix.ui.FlatRichEdit();
    private com.renvonix.ui.FlatLabel defaultValueLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.ui.FlatButton fontButton = new com.renvonix.ui.FlatButton();
    private com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
    /// <summary>
    /// Rich-text form of the field name; its RTF is what gets stored as the mediator's tag, fed
    /// either from the plain edit or from the combo selection.
    /// </summary>
    private com.renvonix.ui.FlatRichEdit nameTagEdit = new com.renvonix.ui.FlatRichEdit();
    /// <summary>
    /// Plain-text name entry shown only in user-input mode; each change is rebuilt into RTF for
    /// nameTagEdit and the mediator.
    /// </summary>
    private com.renvonix.ui.FlatEdit nameTagPlainEdit = new com.renvonix.ui.FlatEdit();
    private com.renvonix.engineering.ui.AngleEdit rotationEdit = new com.renvonix.engineering.ui.AngleEdit();
    private com.renvonix.ui.FlatLabel rotationLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.ui.FlatGroupBox positionGroupBox = new com.renvonix.ui.FlatGroupBox();
    private com.renvonix.ui.FlatGroupBox appearanceGroupBox = new com.renvonix.ui.FlatGroupBox();
    private com.renvonix.ui.FlatEdit promptEdit = new com.renvonix.ui.FlatEdit();
    private com.renvonix.ui.FlatLabel promptLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.engineering.ui.DistanceEdit xValueEdit = new com.renvonix.engineering.ui.DistanceEdit();
    private com.renvonix.ui.FlatLabel xValueLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.engineering.ui.DistanceEdit yValueEdit = new com.renvonix.engineering.ui.DistanceEdit();
    private com.renvonix.ui.FlatLabel yValueLabel = new com.renvonix.ui.FlatLabel();
    private com.renvonix.ui.ImageButton alignCenter = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignLeft = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignRight = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignTop = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignMiddle = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.ImageButton alignBottom = new com.renvonix.ui.ImageButton();
    private com.renvonix.ui.FlatGroupBox propertiesGroupBox = new com.renvonix.ui.FlatGroupBox();
    private com.renvonix.ui.FlatGroupBox typeGroupBox = new com.renvonix.ui.FlatGroupBox();
    private com.renvonix.ui.FlatRadioButton userInputTypeRadio = new com.renvonix.ui.FlatRadioButton();
    private com.renvonix.ui.FlatRadioButton designInputTypeRadio = new com.renvonix.ui.FlatRadioButton();
    /// <summary>
    /// Placed at the same spot as nameTagPlainEdit; the mode handlers show exactly one of the two.
    /// </summary>
    private com.renvonix.ui.FlatComboBox designTagCombo = new com.renvonix.ui.FlatComboBox();
    /// <summary>
    /// The order of steps matters. The edits get their context before initForm sets their initial
    /// values. Controls exist before initMediator fills them. The combo is built last because it
    /// reads the design tag that initMediator has just copied into the mediator.
    /// </summary>
    public TaggedFieldDefinitionPage(EngineeringBrowser owner, com.renvonix.engineering.client.TaggedFieldDefinitionMediator mediator, ITaggedFieldDefinition taggedFieldDefinition) : base(){
        this.setLocalizationMode(1);
        this.owner = owner;
        this.mediator = mediator;
        // The distance and angle edits receive the owner's engineering context before initForm
        // assigns them starting values.
        this.rotationEdit.setContext(owner.getEngineeringContext());
        this.xValueEdit.setContext(owner.getEngineeringContext());
        this.yValueEdit.setContext(owner.getEngineeringContext());
        this.initForm();
        // Inserted symbols go into the default value edit; the insert button is enabled only in
        // user-input mode.
        setSymbolReceiver(this.defaultValueEdit);
        this.initResources();
        // Custom back and fore colours are applied only when the owner allows text colour;
        // otherwise the controls keep their defaults.
        if (owner.allowTextColor()) {
            this.initUIScheme(owner.getColorScheme());
        }
        // Also creates the helper, which show needs right after construction.
        this.initMediator(taggedFieldDefinition);
        // Only DrawingBrowser owners get display names and combo items. For other owners the combo
        // stays empty and initPageFields keeps the design radio disabled, so the combo is never
        // read.
        if (owner is com.renvonix.drawing.app.DrawingBrowser) {
            this.initDesignPropertiesDisplayNames();
            this.initDesignPropertiesCombo();
        }
        this.setHelpID("Field_Text");
    }
    /// <summary>
    /// Opens the page in a dialog for the definition, or for a new field when taggedFieldDefinition
    /// is null. A new field uses the showPageInDialog overload with an extra argument; an existing
    /// one uses the shorter overload.
    /// </summary>
    public static void show(com.renvonix.ui.StandardBrowser owner, com.renvonix.engineering.client.BlockDefinitionContext context, ITaggedFieldDefinition taggedFieldDefinition) {
        com.renvonix.engineering.client.TaggedFieldDefinitionMediator mediator = context.getTaggedFieldDefinitionMediator();
        // The owner must be an EngineeringBrowser, or this cast throws InvalidCastException before
        // any dialog is shown.
        TaggedFieldDefinitionPage page = new TaggedFieldDefinitionPage((EngineeringBrowser)owner, mediator, taggedFieldDefinition);
        if (taggedFieldDefinition == null) {
            page.dialog = com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 12);
        } 
        else {
            page.dialog = com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper);
        }
        // Makes the hosting dialog resizable, and anchoring the page on all sides lets its
        // controls stretch with it.
        page.helper.getDialog().setBorderStyle(com.ms.wfc.ui.FormBorderStyle.SIZABLE_TOOLWINDOW);
        page.setAnchor(com.ms.wfc.ui.ControlAnchor.ALL);
    }
    /// <summary>
    /// Detaches the named handlers by building matching EventHandler objects for the same target
    /// and method name. It then releases the font dialog if one was created, and disposes the base
    /// page before the component container.
    /// </summary>
    public override void dispose(){
        this.defaultValueEdit.removeOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDefaultEditTextChanged"));
        this.nameTagPlainEdit.removeOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameTagPlainEditTextChanged"));
        this.designTagCombo.removeOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDesignTagChanged"));
        this.designInputTypeRadio.removeOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDesignInputTypeRadioChecked"));
        this.userInputTypeRadio.removeOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onUserInputTypeRadioChecked"));
        if (this.fontDialog != null) {
            this.fontDialog.dispose();
        }
        base.dispose();
        this.components.dispose();
    }
    /// <summary>
    /// Once the window handle exists, the helper re-checks whether the dialog's OK button may be
    /// enabled.
    /// </summary>
    public override void onCreateHandle(com.ms.wfc.core.Event e){
        base.onCreateHandle(e);
        this.helper.checkDialogOk();
    }
    /// <summary>
    /// Fills designPropDisplayNames from getProperties(false, true), keeping each property whose ID
    /// has a localized string. It then adds fixed entries for the name, number, description and
    /// Version_Comment keys, so those can appear in the combo when the combo's list contains them.
    /// </summary>
    private void initDesignPropertiesDisplayNames() {
        com.fenvovio.jgl.Sequence properties = this.stdDesignProperties.getProperties(false, true);
        for (com.fenvovio.jgl.ForwardIterator it = properties.start(); !it.atEnd();)
        {
            EngineeringProperty engineeringProperty = (EngineeringProperty)it.nextElement();
            string id = engineeringProperty.getID();
            string designName = LString.getLocalizedString(id);
            // A property without a localized name gets no entry, and initDesignPropertiesCombo
            // will therefore skip it.
            if (designName != null) {
                this.designPropDisplayNames.add(id, designName);
            }
        }
        this.designPropDisplayNames.add("name", LString.getLocalizedString("ID_PART_NAME"));
        this.designPropDisplayNames.add("number", LString.getLocalizedString("ID_PART_NUMBER"));
        this.designPropDisplayNames.add("description", LString.getLocalizedString("ID_DESCRIPTION"));
        this.designPropDisplayNames.add("Version_Comment", LString.getLocalizedString("ID_VERSION_COMMENT"));
    }
    /// <summary>
    /// Rebuilds the combo from getProperties(true, true), skipping three excluded IDs and any
    /// property without a display name. Each item pairs the display name with its
    /// EngineeringProperty. The item whose ID equals the mediator's design tag is selected. The
    /// insideChange guard keeps onDesignTagChanged from overwriting the mediator's tag while items
    /// are added and selected.
    /// </summary>
    private void initDesignPropertiesCombo() {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.designTagCombo.removeAll();
        string designTag = this.mediator.getDesignTag();
        com.fenvovio.jgl.Sequence properties = this.stdDesignProperties.getProperties(true, true);
        for (com.fenvovio.jgl.ForwardIterator it = properties.start(); !it.atEnd();)
        {
            EngineeringProperty prop = (EngineeringProperty)it.nextElement();
            string id = prop.getID();
            // These three property IDs are never offered as design tags.
            if (id == "ID_42B49253_FE2F_49a1_A5AF_7B2706A78B6A" || id == "ID_41B364E9_07E7_4b56_A5D6_0440AD3DC43E" || id == "ID_PART_CONFIGURATION_NAME") {
                continue;
            }
            string designName = (string)this.designPropDisplayNames.get(prop.getID());
            if (designName == null) {
                continue;
            }
            com.renvonix.utils.ComboBoxHelper cbh = new com.renvonix.utils.ComboBoxHelper(designName, prop);
            this.designTagCombo.addItem(cbh);
            // C# string equality compares by value, so an existing definition reselects its stored
            // property. For example, a design tag of "number" selects the item whose property ID
            // is "number".
            if (prop.getID() == designTag) {
                this.designTagCombo.setSelectedItem(cbh);
            }
        }
        // Falls back to the first item when nothing matched, for example for a new field whose
        // design tag was set to null in initMediator.
        if (this.designTagCombo.getSelectedItem() == null) {
            this.designTagCombo.setSelectedIndex(0);
        }
        this.insideChange = false;
    }
    /// <summary>
    /// Starts the mediator from the given definition, with the preset flag cleared. It copies the
    /// design tag and tag type, using null and -1 for a new field, then builds the helper and fills
    /// the controls. The default-value handler is attached only after the fields are filled, so
    /// loading the stored value does not send it straight back to the mediator.
    /// </summary>
    private void initMediator(ITaggedFieldDefinition taggedFieldDefinition) {
        this.mediator.setIsPreset(false);
        this.mediator.setTaggedFieldDefinition(taggedFieldDefinition);
        ((TaggedFieldDefinitionMediator)this.mediator).setDesignTag((taggedFieldDefinition == null ? (global::System.String)null : taggedFieldDefinition.getDesignTag()));
        ((TaggedFieldDefinitionMediator)this.mediator).setDesignTagType((taggedFieldDefinition == null ? -1 : taggedFieldDefinition.getDesignTagType()));
        // The page is passed both as the owning page and as the control the base PageHelper
        // manages.
        this.helper = new TaggedFieldDefinitionPage.TaggedFieldPageHelper(this, this, this.mediator);
        this.initPageFields();
        this.defaultValueEdit.focus();
        this.defaultValueEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDefaultEditTextChanged"));
    }
    /// <summary>
    /// Loads the controls from the mediator. The design-property radio is enabled only for
    /// DrawingBrowser owners. updatePageFields then copies the position, prompt and alignment
    /// buttons in both cases.
    /// </summary>
    private void initPageFields() {
        this.designInputTypeRadio.setEnabled((this.owner is com.renvonix.drawing.app.DrawingBrowser));
        ITaggedFieldDefinition taggedFieldDefinition = this.mediator.getTaggedFieldDefinition();
        // For an existing definition the default value, tag, rotation and mode are loaded, and the
        // horizontal alignment is then read back from nameTagEdit's current selection into the
        // mediator.
        if (taggedFieldDefinition != null) {
            this.setDefaultValue(this.mediator.getDefaultValue());
            this.setTag(taggedFieldDefinition.getTag(), taggedFieldDefinition.isDesignTag());
            this.setRotationAngle(taggedFieldDefinition.getRotationAngle());
            // Runs after setDefaultValue, so in design mode the placeholder RTF written by
            // setDesignTagRadioChecked replaces the loaded default value in the edit; the
            // mediator's default value is not changed here.
            this.setDesignTagRadioChecked(taggedFieldDefinition.isDesignTag());
            ((TaggedFieldDefinitionMediator)this.mediator).setHorizontalAlignment(this.nameTagEdit.getSelAlignment());
        } 
        else {
            // For a new field no text exists yet, so only the mediator's horizontal alignment is
            // applied to the default value edit's selection.
            this.defaultValueEdit.setSelAlignment(((TaggedFieldDefinitionMediator)this.mediator).getHorizontalAlignment());
        }
        this.updatePageFields();
    }
    /// <summary>
    /// Ties each edit to its caption label and gives the default value edit the context's
    /// annotation font. The mediator must also be a BlockDefinitionMediator for this cast to
    /// succeed.
    /// </summary>
    private void initResources() {
        this.promptEdit.setCaptionLabel(this.promptLabel);
        this.defaultValueEdit.setCaptionLabel(this.defaultValueLabel);
        this.xValueEdit.setCaptionLabel(this.xValueLabel);
        this.yValueEdit.setCaptionLabel(this.yValueLabel);
        this.rotationEdit.setCaptionLabel(this.rotationLabel);
        this.defaultValueEdit.setFont(((BlockDefinitionMediator)this.mediator).getContext().getAnnotationOptions().annotationFont.getFont());
    }
    /// <summary>
    /// Uses scheme colour 0 as the background and colour 4 as the foreground for both rich edits;
    /// the same two indices are reused by the mode switches and the font dialog.
    /// </summary>
    private void initUIScheme(com.renvonix.utils.ColorScheme colorScheme) {
        this.defaultValueEdit.setBackColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(0)));
        this.defaultValueEdit.setForeColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(4)));
        this.nameTagEdit.setBackColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(0)));
        this.nameTagEdit.setForeColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(4)));
    }
    /// <summary>
    /// Maps the clicked button to a horizontal alignment code: alignCenter gives 2, alignRight
    /// gives 1, and any other source, that is alignLeft, keeps 0. For example, clicking centre
    /// while the mediator holds 0 re-aligns both rich edits and stores 2; clicking centre again
    /// finds 2 equal to 2 and changes nothing.
    /// </summary>
    private void onAllignHorizontalButtonClicked(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        int horizontalAlignment = 0;
        if (source == this.alignCenter) {
            horizontalAlignment = 2;
        }
        if (source == this.alignRight) {
            horizontalAlignment = 1;
        }
        // Only a real change rewrites the edits. selectAll is needed because setSelAlignment
        // applies only to the current selection.
        if (horizontalAlignment != this.mediator.getHorizontalAlignment()) {
            this.nameTagEdit.selectAll();
            this.nameTagEdit.setSelAlignment(horizontalAlignment);
            this.mediator.setTag(this.nameTagEdit.getRTF());
            this.defaultValueEdit.selectAll();
            this.defaultValueEdit.setSelAlignment(horizontalAlignment);
            // In design mode the default edit shows only a placeholder and the mediator's default
            // value stays empty, so the placeholder is never stored.
            if (this.userInputTypeRadio.getChecked()) {
                this.mediator.setDefaultValue(this.defaultValueEdit.getRTF());
            }
            this.mediator.setHorizontalAlignment(horizontalAlignment);
        }
        this.insideChange = false;
    }
    /// <summary>
    /// Maps the clicked button to a vertical code: top keeps 16, middle gives 32, bottom gives 64.
    /// The value is written without comparing it to the old one; the buttons' pressed states are
    /// set only by updatePageFields.
    /// </summary>
    private void onAlignVerticalButtonClicked(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        int verticalAlignment = 16;
        if (source == this.alignMiddle) {
            verticalAlignment = 32;
        } 
        else if (source == this.alignBottom) {
            verticalAlignment = 64;
        }
        this.mediator.setVerticalAlignment(verticalAlignment);
        this.insideChange = false;
    }
    /// <summary>
    /// Switches the page to user-input mode. It shows and enables the plain name edit and prompt,
    /// hides the combo, makes the default value editable and clears it in both the edit and the
    /// mediator. It rebuilds the tag from the plain text, clears the design tag and resets the
    /// mediator's prompt to the localized default.
    /// </summary>
    private void onUserInputTypeRadioChecked(object source, com.ms.wfc.core.Event e) {
        // Checked-changed fires for the radio being unchecked as well, so only the newly checked
        // radio's event continues.
        if (!((FlatRadioButton)source).getChecked() || this.insideChange) {
            return;
        }
        this.insideChange = true;
        bool userInputRadioChecked = this.userInputTypeRadio.getChecked();
        this.nameTagPlainEdit.setVisible(userInputRadioChecked);
        this.nameTagPlainEdit.setEnabled(userInputRadioChecked);
        this.promptEdit.setEnabled(userInputRadioChecked);
        // XOR with true negates the flag, so the combo is hidden and disabled while user input is
        // checked.
        this.designTagCombo.setVisible(userInputRadioChecked ^ true);
        this.designTagCombo.setEnabled(userInputRadioChecked ^ true);
        // Unchecking the other radio happens while insideChange is set, so its own handler returns
        // at once.
        this.designInputTypeRadio.setChecked(userInputRadioChecked ^ true);
        this.defaultValueEdit.setReadOnly(userInputRadioChecked ^ true);
        if (owner.allowTextColor()) {
            this.defaultValueEdit.setBackColor((userInputRadioChecked == false ? com.ms.wfc.ui.Color.LIGHTGRAY : com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(0))));
        }
        // The edit's own text-changed handler is blocked by the flag here, which is why the
        // mediator's default value is cleared explicitly on the next line.
        this.defaultValueEdit.setRTF(global::System.String.Empty);
        this.mediator.setDefaultValue(global::System.String.Empty);
        this.insertSymbolButton.setEnabled(userInputRadioChecked);
        this.nameLabel.setText(LString.getLocalizedString("NAME_LABEL"));
        // Wraps the plain name text as RTF using the mediator's current horizontal alignment and
        // text font, so the tag keeps the chosen formatting.
        string rtf = com.renvonix.utils.RichTextHelper.simpleMakeRichText(this.nameTagPlainEdit.getText(), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
        // nameTagEdit is rewritten only when this comparison finds its text differs from the plain
        // edit's, but the mediator receives the rebuilt RTF either way.
        if (this.nameTagEdit.getText() != (object)this.nameTagPlainEdit.getText()) {
            this.nameTagEdit.setRTF(rtf);
        }
        this.mediator.setTag(rtf);
        // An empty design tag with type -1 marks the field as not bound to a property, matching
        // the -1 that initMediator uses for a new field.
        this.mediator.setDesignTag(global::System.String.Empty);
        this.mediator.setDesignTagType(-1);
        // Only the mediator's prompt is reset here; promptEdit receives it when updatePageFields
        // runs.
        this.mediator.setPrompt(LString.getLocalizedString("INPUT_FIELD_TEXT_LABEL"));
        this.insideChange = false;
    }
    /// <summary>
    /// Switches the page to design-property mode. The combo replaces the plain name edit, the
    /// prompt and symbol button are disabled, and the default value becomes a read-only grey
    /// placeholder while the mediator's default value is cleared. The tag, design tag, tag type and
    /// prompt are then taken from the combo's current item.
    /// </summary>
    private void onDesignInputTypeRadioChecked(object source, com.ms.wfc.core.Event e) {
        if (!((FlatRadioButton)source).getChecked() || this.insideChange) {
            return;
        }
        this.insideChange = true;
        bool designInputTypeRadioChecked = this.designInputTypeRadio.getChecked();
        this.designTagCombo.setVisible(designInputTypeRadioChecked);
        this.designTagCombo.setEnabled(designInputTypeRadioChecked);
        this.nameTagPlainEdit.setVisible(designInputTypeRadioChecked ^ true);
        this.nameTagPlainEdit.setEnabled(designInputTypeRadioChecked ^ true);
        this.promptEdit.setEnabled(designInputTypeRadioChecked ^ true);
        this.userInputTypeRadio.setChecked(designInputTypeRadioChecked ^ true);
        this.defaultValueEdit.setReadOnly(designInputTypeRadioChecked);
        if (owner.allowTextColor()) {
            this.defaultValueEdit.setBackColor((designInputTypeRadioChecked == false ? com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(0)) : com.ms.wfc.ui.Color.LIGHTGRAY));
        }
        string rtf = com.renvonix.utils.RichTextHelper.simpleMakeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
        this.defaultValueEdit.setRTF(rtf);
        this.mediator.setDefaultValue(global::System.String.Empty);
        this.insertSymbolButton.setEnabled(designInputTypeRadioChecked ^ true);
        this.nameLabel.setText(LString.getLocalizedString("VALUE_LABEL"));
        // Relies on the combo having a selected item; the combo is filled only for DrawingBrowser
        // owners, who alone get this radio enabled.
        com.renvonix.utils.ComboBoxHelper cbh = (com.renvonix.utils.ComboBoxHelper)this.designTagCombo.getSelectedItem();
        // The field's name becomes the property's display name, wrapped as RTF with the current
        // alignment and font.
        string renamedRTF = com.renvonix.utils.RichTextHelper.simpleMakeRichText(cbh.getName(), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
        this.nameTagEdit.setRTF(renamedRTF);
        this.mediator.setTag(renamedRTF);
        EngineeringProperty property = (EngineeringProperty)cbh.getValue();
        this.mediator.setDesignTag(property.getID());
        this.mediator.setDesignTagType(property.getPropertyType());
        // The prompt is the display name, a space, then the localized DESIGN_VALUE_TEXT. For
        // example, an item named Description yields "Description " followed by that text.
        this.mediator.setPrompt(cbh.getName() + " " + LString.getLocalizedString("DESIGN_VALUE_TEXT"));
        this.insideChange = false;
    }
    /// <summary>
    /// Applies a newly chosen property as the field's name, design tag, tag type and prompt,
    /// exactly as the design radio handler does. The guard keeps the combo rebuild in
    /// initDesignPropertiesCombo from reaching this code.
    /// </summary>
    private void onDesignTagChanged(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        com.renvonix.utils.ComboBoxHelper cbh = (com.renvonix.utils.ComboBoxHelper)this.designTagCombo.getSelectedItem();
        string renamedRTF = com.renvonix.utils.RichTextHelper.simpleMakeRichText(cbh.getName(), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
        this.nameTagEdit.setRTF(renamedRTF);
        this.mediator.setTag(renamedRTF);
        EngineeringProperty property = (EngineeringProperty)cbh.getValue();
        this.mediator.setDesignTag(property.getID());
        this.mediator.setDesignTagType(property.getPropertyType());
        this.mediator.setPrompt(cbh.getName() + " " + LString.getLocalizedString("DESIGN_VALUE_TEXT"));
        this.insideChange = false;
    }
    /// <summary>
    /// Lets the user pick a font and colour for both rich edits. The dialog opens with the
    /// mediator's text-bundle font. Its colour is set from the scheme and then overwritten by
    /// nameTagEdit's selection colour. On OK the font and any changed colour are applied, the font
    /// is saved in the text bundle, and the tag (plus the default value in user mode) is stored.
    /// The cleanup steps after the if run on OK and on cancel alike.
    /// </summary>
    private void onFontButtonClicked(object source, com.ms.wfc.core.Event e) {
        if (this.fontDialog == null) {
            this.fontDialog = new com.ms.wfc.ui.FontDialog();
            this.fontDialog.setScalableOnly(true);
            this.fontDialog.setShowColor(owner.allowTextColor());
            this.fontDialog.setShowEffects(true);
            this.fontDialog.setShowHelp(false);
            this.fontDialog.setAllowScriptChange(true);
        }
        com.ms.wfc.ui.Font font = mediator.getTextBundle().getFont().getFont();
        this.fontDialog.setColor(com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(4)));
        this.fontDialog.setFont(font);
        // The selection is saved because selectAll below replaces it; it is restored once the new
        // font has been applied.
        int selectionStart = this.defaultValueEdit.getSelectionStart();
        int selectionEnd = this.defaultValueEdit.getSelectionEnd();
        com.ms.wfc.ui.Color selColor = this.nameTagEdit.getSelColor();
        this.fontDialog.setColor(selColor);
        this.defaultValueEdit.suspendLayout();
        // Detached while formatting is applied so that intermediate RTF is not sent to the
        // mediator; the final RTF is stored explicitly and the handler is reattached at the end.
        this.defaultValueEdit.removeOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDefaultEditTextChanged"));
        // The page's dialog is unhooked while the modal font dialog is open and rehooked after it
        // closes, whatever the result.
        this.dialog.unhook();
        if (this.fontDialog.showDialog() == com.ms.wfc.ui.DialogResult.OK) {
            com.ms.wfc.ui.Font newFont = this.fontDialog.getFont();
            com.ms.wfc.ui.Color color = this.fontDialog.getColor();
            this.nameTagEdit.selectAll();
            this.defaultValueEdit.selectAll();
            this.nameTagEdit.setSelFont(newFont);
            // The new color is applied when the old selection color was null and the new one is
            // not, or when the old one is not null and the two differ.
            if (selColor == null && color != null || selColor != null && !selColor.Equals(color)) {
                this.defaultValueEdit.setSelColor(color);
                this.nameTagEdit.setSelColor(color);
            }
            // The default value edit gets the font through RichTextHelper, while nameTagEdit uses
            // setSelFont on its full selection.
            com.renvonix.utils.RichTextHelper.setFontOnRichEdit(this.defaultValueEdit, newFont);
            this.defaultValueEdit.setSelectionStart(selectionStart);
            this.defaultValueEdit.setSelectionEnd(selectionEnd);
            // Later calls to simpleMakeRichText read this font, so tags rebuilt by name edits or
            // mode switches keep the newly chosen font.
            mediator.getTextBundle().setFont(new com.renvonix.utils.FontDescription(newFont));
            this.mediator.setTag(this.nameTagEdit.getRTF());
            // As with alignment, the default value is stored only in user-input mode, where it is
            // real text and not the placeholder.
            if (this.userInputTypeRadio.getChecked()) {
                this.mediator.setDefaultValue(this.defaultValueEdit.getRTF());
            }
        }
        this.defaultValueEdit.resumeLayout();
        this.defaultValueEdit.focus();
        this.defaultValueEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDefaultEditTextChanged"));
        this.dialog.rehook();
    }
    /// <summary>
    /// Shows the localized help text on rich-text formatting in a message box with only an OK
    /// button.
    /// </summary>
    private void onFontHelpClicked(object source, com.ms.wfc.core.Event e) {
        string htmlHelp = LString.getLocalizedString("HELP_FOR_FONT");
        com.ms.wfc.ui.MessageBox.show(htmlHelp, LString.getLocalizedString("HELP_ON_MAKING_RICH_TEXT"), com.ms.wfc.ui.MessageBox.OK);
    }
    /// <summary>
    /// On each change to the plain name, rebuilds the RTF with the current alignment and font,
    /// mirrors it into nameTagEdit when the texts differ, and stores it as the mediator's tag.
    /// </summary>
    private void onNameTagPlainEditTextChanged(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        string rtf = com.renvonix.utils.RichTextHelper.simpleMakeRichText(this.nameTagPlainEdit.getText(), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
        if (this.nameTagEdit.getText() != (object)this.nameTagPlainEdit.getText()) {
            this.nameTagEdit.setRTF(rtf);
        }
        this.mediator.setTag(rtf);
        this.insideChange = false;
    }
    /// <summary>
    /// Copies a typed prompt straight into the mediator unless the page itself is making the
    /// change.
    /// </summary>
    private void onPromptEditTextChanged(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.mediator.setPrompt(this.promptEdit.getText());
        this.insideChange = false;
    }
    /// <summary>
    /// Sends the angle to the mediator on every value change; unlike the text handlers it has no
    /// insideChange check.
    /// </summary>
    private void onRotationAngleValueChanged(object source, com.ms.wfc.core.Event e) {
        mediator.setRotationAngle(rotationEdit.getAngle());
    }
    /// <summary>
    /// Stores the default value as RTF, formatting included, on every user edit; changes made by
    /// the page under insideChange are skipped.
    /// </summary>
    private void onDefaultEditTextChanged(object source, com.ms.wfc.core.Event e) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.mediator.setDefaultValue(this.defaultValueEdit.getRTF());
        this.insideChange = false;
    }
    /// <summary>
    /// Both coordinates are read on every change, so editing either one sends the full point. The
    /// second argument is false here and true in processOk.
    /// </summary>
    private void onXValueEditValueChanged(object source, com.ms.wfc.core.Event e) {
        double x = this.xValueEdit.getDoubleValue();
        double y = this.yValueEdit.getDoubleValue();
        this.mediator.setPositionPoint(new com.renvonix.geometry.PointUV(x, y), false);
    }
    /// <summary>
    /// A Y change takes the same path as an X change, since both rebuild the point from both edits.
    /// </summary>
    private void onYValueEditValueChanged(object source, com.ms.wfc.core.Event e) {
        this.onXValueEditValueChanged(source,e);
    }
    /// <summary>
    /// Loads RTF into the default value edit with the flag set so onDefaultEditTextChanged does not
    /// echo it back; if called while the flag is already set, it does nothing.
    /// </summary>
    private void setDefaultValue(string defaultValue) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.defaultValueEdit.setRTF(defaultValue);
        this.insideChange = false;
    }
    /// <summary>
    /// Puts the controls into the mode of a loaded definition. It sets both radios while the flag
    /// blocks their handlers. Unlike those handlers, it leaves the mediator's tag, design tag, type
    /// and prompt untouched, and it replaces the default edit's content with the placeholder only
    /// in design mode.
    /// </summary>
    private void setDesignTagRadioChecked(bool designTagChecked) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.userInputTypeRadio.setChecked(designTagChecked ^ true);
        this.designInputTypeRadio.setChecked(designTagChecked);
        this.nameTagPlainEdit.setVisible(designTagChecked ^ true);
        this.nameTagPlainEdit.setEnabled(designTagChecked ^ true);
        this.designTagCombo.setVisible(designTagChecked);
        this.designTagCombo.setEnabled(designTagChecked);
        this.nameLabel.setText((designTagChecked == false ? LString.getLocalizedString("NAME_LABEL") : LString.getLocalizedString("VALUE_LABEL")));
        this.promptEdit.setEnabled(designTagChecked ^ true);
        defaultValueEdit.setReadOnly(designTagChecked);
        if (owner.allowTextColor()) {
            this.defaultValueEdit.setBackColor((designTagChecked == false ? com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(owner.getColorScheme().getColor(0)) : com.ms.wfc.ui.Color.LIGHTGRAY));
        }
        if (designTagChecked) {
            string rtf = com.renvonix.utils.RichTextHelper.simpleMakeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), this.mediator.getHorizontalAlignment(), mediator.getTextBundle().getFont());
            this.defaultValueEdit.setRTF(rtf);
        }
        this.insertSymbolButton.setEnabled(designTagChecked ^ true);
        this.insideChange = false;
    }
    /// <summary>
    /// Uses the same codes as onAllignHorizontalButtonClicked: 0 presses left, 2 centre and 1
    /// right; any other value leaves none pressed.
    /// </summary>
    private void setHorizontalAlignmentButtons(int horizontalAlignment) {
        this.alignLeft.setPressedState(horizontalAlignment == 0);
        this.alignCenter.setPressedState(horizontalAlignment == 2);
        this.alignRight.setPressedState(horizontalAlignment == 1);
    }
    /// <summary>
    /// The point's u coordinate goes to the X edit and v to the Y edit.
    /// </summary>
    private void setPosition(com.renvonix.geometry.PointUV position) {
        this.xValueEdit.setValue(position.u);
        this.yValueEdit.setValue(position.v);
    }
    private void setPrompt(string prompt) {
        this.promptEdit.setText(prompt);
    }
    /// <summary>
    /// Loads the angle in radians with the flag set; it is skipped if the flag is already set.
    /// </summary>
    private void setRotationAngle(com.renvonix.geometry.AngleUV rotationAngle) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        this.rotationEdit.setValue(rotationAngle.getRadians());
        this.insideChange = false;
    }
    /// <summary>
    /// Loads a stored tag into nameTagEdit. A value starting with {\rtf (ordinal comparison) is
    /// loaded as RTF, for example {\rtf1 ... Pump}; anything else, such as Pump, is set as plain
    /// text. The tag must not be null, since StartsWith is called on it. The plain edit gets the
    /// decoded text only for user tags; for design tags it stays hidden behind the combo.
    /// </summary>
    private void setTag(string tag, bool isDesignTag) {
        if (this.insideChange) {
            return;
        }
        this.insideChange = true;
        if (tag.StartsWith("{\\rtf", global::System.StringComparison.Ordinal)) {
            this.nameTagEdit.setRTF(tag);
        } 
        else {
            this.nameTagEdit.setText(tag);
        }
        if (!isDesignTag) {
            this.nameTagPlainEdit.setText(com.renvonix.utils.RtfToPlainText.decode(tag));
        }
        this.insideChange = false;
    }
    /// <summary>
    /// Vertical codes match onAlignVerticalButtonClicked: 16 presses top, 32 middle and 64 bottom.
    /// </summary>
    private void setVerticalAlignmentButtons(int verticalAlignment) {
        this.alignTop.setPressedState(verticalAlignment == 16);
        this.alignMiddle.setPressedState(verticalAlignment == 32);
        this.alignBottom.setPressedState(verticalAlignment == 64);
    }
    /// <summary>
    /// Copies the mediator's position, prompt and both alignments into the controls; it is called
    /// at load time and from the helper's updatePageHelper.
    /// </summary>
    private void updatePageFields() {
        this.setPosition(mediator.getPositionPoint());
        this.setPrompt(mediator.getPrompt());
        this.setHorizontalAlignmentButtons(mediator.getHorizontalAlignment());
        this.setVerticalAlignmentButtons(mediator.getVerticalAlignment());
    }
    /// <summary>
    /// Sets the size, position, caption, tab order and handlers of every control, then builds the
    /// control tree. Group boxes use positions relative to themselves, and anchors decide which
    /// controls stretch when the dialog is resized.
    /// </summary>
    private void initForm() {
        this.setSize(new com.ms.wfc.ui.Point(310, 405));
        this.setText(LString.getLocalizedString("Field_Text"));
        this.nameTagEdit.setControlID("nameTagEdit");
        this.nameTagEdit.setLocation(new com.ms.wfc.ui.Point(64, 8));
        this.nameTagEdit.setSize(new com.ms.wfc.ui.Point(348, 22));
        this.nameTagEdit.setText(global::System.String.Empty);
        this.nameTagEdit.setTabStop(false);
        this.nameTagEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.BOTH);
        this.nameTagEdit.setWordWrap(false);
        this.nameTagEdit.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
        this.nameTagEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.typeGroupBox.setControlID("typeGroupBox");
        this.typeGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 8));
        this.typeGroupBox.setSize(new com.ms.wfc.ui.Point(295, 45));
        this.typeGroupBox.setTabIndex(0);
        this.typeGroupBox.setTabStop(false);
        this.typeGroupBox.setText(LString.getLocalizedString("SET_TYPE"));
        this.userInputTypeRadio.setControlID("userInputTypeRadio");
        this.userInputTypeRadio.setLocation(new com.ms.wfc.ui.Point(16, 16));
        this.userInputTypeRadio.setSize(new com.ms.wfc.ui.Point(90, 23));
        this.userInputTypeRadio.setTabIndex(1);
        this.userInputTypeRadio.setText(LString.getLocalizedString("USER_INPUT"));
        // User input is the initial mode. The handler is attached only after this call, so the
        // initial check does not run onUserInputTypeRadioChecked.
        this.userInputTypeRadio.setChecked(true);
        this.userInputTypeRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onUserInputTypeRadioChecked"));
        this.designInputTypeRadio.setControlID("designInputTypeRadio");
        this.designInputTypeRadio.setLocation(new com.ms.wfc.ui.Point(130, 16));
        this.designInputTypeRadio.setSize(new com.ms.wfc.ui.Point(150, 23));
        this.designInputTypeRadio.setTabIndex(2);
        this.designInputTypeRadio.setText(LString.getLocalizedString("DESIGN_PROPERTY_VALUE"));
        this.designInputTypeRadio.setChecked(false);
        this.designInputTypeRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onDesignInputTypeRadioChecked"));
        this.propertiesGroupBox.setControlID("propertiesGroupBox");
        this.propertiesGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 60));
        this.propertiesGroupBox.setSize(new com.ms.wfc.ui.Point(295, 80));
        this.propertiesGroupBox.setTabIndex(0);
        this.propertiesGroupBox.setTabStop(false);
        this.propertiesGroupBox.setText(LString.getLocalizedString("SET_PROPERTIES"));
        this.nameLabel.setControlID("nameLabel");
        this.nameLabel.setLocation(new com.ms.wfc.ui.Point(16, 24));
        this.nameLabel.setSize(new com.ms.wfc.ui.Point(40, 16));
        this.nameLabel.setTabStop(false);
        this.nameLabel.setText(LString.getLocalizedString("NAME_LABEL"));
        this.nameTagPlainEdit.setControlID("nameTagPlainEdit");
        this.nameTagPlainEdit.setLocation(new com.ms.wfc.ui.Point(65, 21));
        this.nameTagPlainEdit.setSize(new com.ms.wfc.ui.Point(200, 35));
        this.nameTagPlainEdit.setTabIndex(3);
        this.nameTagPlainEdit.setText(global::System.String.Empty);
        this.nameTagPlainEdit.setTabStop(true);
        this.nameTagPlainEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.HORIZONTAL);
        this.nameTagPlainEdit.setWordWrap(false);
        this.nameTagPlainEdit.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
        this.nameTagPlainEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameTagPlainEditTextChanged"));
        this.nameTagPlainEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.designTagCombo.setControlID("designTagCombo");
        // Same location as nameTagPlainEdit; the mode handlers hide one while showing the other.
        this.designTagCombo.setLocation(new com.ms.wfc.ui.Point(65, 21));
        this.designTagCombo.setSize(new com.ms.wfc.ui.Point(200, 40));
        this.designTagCombo.setTabIndex(3);
        this.designTagCombo.setText(global::System.String.Empty);
        this.designTagCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROP_DOWN_LIST);
        this.designTagCombo.setSelectedIndex(0);
        // Starts disabled; only the design-mode paths enable it.
        this.designTagCombo.setEnabled(false);
        this.designTagCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDesignTagChanged"));
        this.promptLabel.setControlID("promptLabel");
        this.promptLabel.setLocation(new com.ms.wfc.ui.Point(16, 55));
        this.promptLabel.setSize(new com.ms.wfc.ui.Point(40, 16));
        this.promptLabel.setTabStop(false);
        this.promptLabel.setText(LString.getLocalizedString("PROMPT_LABEL"));
        this.promptEdit.setControlID("promptEdit");
        this.promptEdit.setLocation(new com.ms.wfc.ui.Point(65, 55));
        this.promptEdit.setSize(new com.ms.wfc.ui.Point(200, 19));
        this.promptEdit.setTabIndex(5);
        this.promptEdit.setTabStop(true);
        this.promptEdit.setText(LString.getLocalizedString("INPUT_FIELD_TEXT_LABEL"));
        this.promptEdit.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
        this.promptEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onPromptEditTextChanged"));
        this.promptEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.appearanceGroupBox.setControlID("appearanceGroupBox");
        this.appearanceGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 150));
        this.appearanceGroupBox.setSize(new com.ms.wfc.ui.Point(295, 50));
        this.appearanceGroupBox.setTabIndex(3);
        this.appearanceGroupBox.setTabStop(false);
        this.appearanceGroupBox.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.appearanceGroupBox.setText(LString.getLocalizedString("RENVONIX_TEXT_OPTIONS"));
        this.alignTop.setControlID("alignTop");
        this.alignTop.setLocation(new com.ms.wfc.ui.Point(8, 20));
        this.alignTop.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignTop.setTabStop(false);
        this.alignTop.setImageList(this.alignImages);
        this.alignTop.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_TOP_IMAGE"));
        this.alignTop.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignTop.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignVerticalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignTop, LString.getLocalizedString("RENVONIX_ANCHOR_TOP"));
        this.alignMiddle.setControlID("alignMiddle");
        this.alignMiddle.setLocation(new com.ms.wfc.ui.Point(34, 20));
        this.alignMiddle.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignMiddle.setTabStop(false);
        this.alignMiddle.setImageList(this.alignImages);
        this.alignMiddle.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_MIDDLE_IMAGE"));
        this.alignMiddle.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignMiddle.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignVerticalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignMiddle, LString.getLocalizedString("RENVONIX_ANCHOR_MIDDLE"));
        this.alignBottom.setControlID("alignBottom");
        this.alignBottom.setLocation(new com.ms.wfc.ui.Point(60, 20));
        this.alignBottom.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignBottom.setTabStop(false);
        this.alignBottom.setImageList(this.alignImages);
        this.alignBottom.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_BOTTOM_IMAGE"));
        this.alignBottom.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignBottom.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAlignVerticalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignBottom, LString.getLocalizedString("RENVONIX_ANCHOR_BOTTOM"));
        this.alignLeft.setControlID("alignLeft");
        this.alignLeft.setLocation(new com.ms.wfc.ui.Point(101, 20));
        this.alignLeft.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignLeft.setTabStop(false);
        this.alignLeft.setImageList(this.alignImages);
        this.alignLeft.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_LEFT_IMAGE"));
        this.alignLeft.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignLeft.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAllignHorizontalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignLeft, LString.getLocalizedString("ALIGN_LEFT_TOOLTIP"));
        this.alignCenter.setControlID("alignCenter");
        this.alignCenter.setLocation(new com.ms.wfc.ui.Point(127, 20));
        this.alignCenter.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignCenter.setTabStop(false);
        this.alignCenter.setImageList(this.alignImages);
        this.alignCenter.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_CENTER_IMAGE"));
        this.alignCenter.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignCenter.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAllignHorizontalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignCenter, LString.getLocalizedString("ALIGN_CENTER_TOOLTIP"));
        this.alignRight.setControlID("alignRight");
        this.alignRight.setLocation(new com.ms.wfc.ui.Point(153, 20));
        this.alignRight.setSize(new com.ms.wfc.ui.Point(26, 23));
        this.alignRight.setTabStop(false);
        this.alignRight.setImageList(this.alignImages);
        this.alignRight.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("ALIGN_RIGHT_IMAGE"));
        this.alignRight.setImageAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_CENTER);
        this.alignRight.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAllignHorizontalButtonClicked"));
        this.dialogTooltip.setToolTip(this.alignRight, LString.getLocalizedString("ALIGN_RIGHT_TOOLTIP"));
        this.fontButton.setControlID("fontButton");
        this.fontButton.setLocation(new com.ms.wfc.ui.Point(194, 20));
        this.fontButton.setSize(new com.ms.wfc.ui.Point(62, 23));
        this.fontButton.setTabIndex(3);
        this.fontButton.setTabStop(true);
        this.fontButton.setText(LString.getLocalizedString("FONT_BUTTON_TEXT"));
        this.fontButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFontButtonClicked"));
        this.defaultValueLabel.setControlID("defaultValueLabel");
        this.defaultValueLabel.setLocation(new com.ms.wfc.ui.Point(8, 216));
        this.defaultValueLabel.setSize(new com.ms.wfc.ui.Point(120, 16));
        this.defaultValueLabel.setTabStop(false);
        this.defaultValueLabel.setText(LString.getLocalizedString("DEFAULT_VALUE_LABEL"));
        this.defaultValueEdit.setControlID("defaultValueEdit");
        this.defaultValueEdit.setLocation(new com.ms.wfc.ui.Point(8, 236));
        this.defaultValueEdit.setSize(new com.ms.wfc.ui.Point(295, 72));
        this.defaultValueEdit.setTabIndex(5);
        this.defaultValueEdit.setText(global::System.String.Empty);
        this.defaultValueEdit.setTabStop(true);
        this.defaultValueEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.BOTH);
        this.defaultValueEdit.setMultiline(true);
        this.defaultValueEdit.setAcceptsReturn(true);
        this.defaultValueEdit.setHideSelection(false);
        this.defaultValueEdit.setWordWrap(false);
        this.defaultValueEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.defaultValueEdit.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
        // Starts disabled; the mode handlers and setDesignTagRadioChecked enable it only for
        // user-input mode.
        this.insertSymbolButton.setEnabled(false);
        this.insertSymbolButton.setLocation(new com.ms.wfc.ui.Point(231, 214));
        this.insertSymbolButton.setSize(new com.ms.wfc.ui.Point(70, 23));
        this.insertSymbolButton.setTabIndex(4);
        this.insertSymbolButton.setTabStop(true);
        this.insertSymbolButton.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.RIGHT);
        // The click handler is inherited from SymbolInsertionPage and inserts into the receiver
        // set in the constructor.
        this.insertSymbolButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onInsertSymbolButtonClicked"));
        this.positionGroupBox.setControlID("positionGroupBox");
        this.positionGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 318));
        this.positionGroupBox.setSize(new com.ms.wfc.ui.Point(295, 84));
        this.positionGroupBox.setTabStop(false);
        // Anchored to the bottom while defaultValueEdit is anchored top and bottom, so resizing
        // the dialog grows the default value edit and keeps the position group at the foot.
        this.positionGroupBox.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
        this.positionGroupBox.setText(LString.getLocalizedString("POSITION_AND_ROTATION"));
        this.xValueLabel.setControlID("xValueLabel");
        this.xValueLabel.setLocation(new com.ms.wfc.ui.Point(16, 18));
        this.xValueLabel.setSize(new com.ms.wfc.ui.Point(50, 16));
        this.xValueLabel.setTabStop(false);
        this.xValueLabel.setText(LString.getLocalizedString("X_VALUE_LABEL"));
        this.xValueEdit.setControlID("xValueEdit");
        this.xValueEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
        this.xValueEdit.setLocation(new com.ms.wfc.ui.Point(70, 16));
        this.xValueEdit.setSize(new com.ms.wfc.ui.Point(70, 22));
        this.xValueEdit.setTabIndex(6);
        this.xValueLabel.setTabStop(true);
        this.xValueEdit.setText(global::System.String.Empty);
        this.xValueEdit.setSpinnerWidth(16);
        this.xValueEdit.setValue(0.0);
        this.xValueEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onXValueEditValueChanged"));
        this.yValueLabel.setControlID("yValueLabel");
        this.yValueLabel.setLocation(new com.ms.wfc.ui.Point(155, 18));
        this.yValueLabel.setSize(new com.ms.wfc.ui.Point(50, 16));
        this.yValueLabel.setTabStop(false);
        this.yValueLabel.setText(LString.getLocalizedString("Y_VALUE_LABEL"));
        this.yValueEdit.setControlID("yValueEdit");
        this.yValueEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
        this.yValueEdit.setLocation(new com.ms.wfc.ui.Point(209, 16));
        this.yValueEdit.setSize(new com.ms.wfc.ui.Point(70, 22));
        this.yValueEdit.setTabIndex(7);
        this.yValueEdit.setTabStop(true);
        this.yValueEdit.setText(global::System.String.Empty);
        this.yValueEdit.setSpinnerWidth(16);
        this.yValueEdit.setValue(0.0);
        this.yValueEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onYValueEditValueChanged"));
        this.rotationLabel.setControlID("rotationLabel");
        this.rotationLabel.setLocation(new com.ms.wfc.ui.Point(16, 46));
        this.rotationLabel.setSize(new com.ms.wfc.ui.Point(50, 30));
        this.rotationLabel.setTabStop(false);
        this.rotationLabel.setText(LString.getLocalizedString("ROTATION_ANGLE_LABEL"));
        this.rotationEdit.setControlID("rotationEdit");
        this.rotationEdit.setLocation(new com.ms.wfc.ui.Point(70, 46));
        this.rotationEdit.setSize(new com.ms.wfc.ui.Point(70, 22));
        this.rotationEdit.setTabIndex(8);
        this.rotationEdit.setTabStop(true);
        this.rotationEdit.setValue(0.0);
        this.rotationEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onRotationAngleValueChanged"));
        // The page itself holds the three group boxes, the default value label and edit, and the
        // symbol button; the remaining controls are placed inside their group boxes below.
        this.setNewControls(new com.ms.wfc.ui.Control[]{this.typeGroupBox, this.propertiesGroupBox, this.appearanceGroupBox, this.defaultValueLabel, this.defaultValueEdit, this.insertSymbolButton, this.positionGroupBox});
        this.typeGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.userInputTypeRadio, this.designInputTypeRadio});
        this.propertiesGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.nameLabel, this.nameTagPlainEdit, this.designTagCombo, this.promptLabel, this.promptEdit});
        this.appearanceGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.alignTop, this.alignMiddle, this.alignBottom, this.alignLeft, this.alignCenter, this.alignRight, this.fontButton});
        this.positionGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.xValueLabel, this.xValueEdit, this.yValueLabel, this.yValueEdit, this.rotationLabel, this.rotationEdit});
    }
    /// <summary>
    /// Connects the dialog's OK and Cancel to the mediator and refreshes the page when told to
    /// update.
    /// </summary>
    public class TaggedFieldPageHelper : com.renvonix.ui.PageHelper
    {
        private TaggedFieldDefinitionPage page;
        /// <summary>
        /// If the mediator is no longer active, the dialog is cancelled and closed; otherwise the
        /// fields are refreshed from the mediator and the OK state is re-checked.
        /// </summary>
        public override void updatePageHelper(object argument) {
            if (!this.page.mediator.isActive()) {
                this.processCancel(this.getDialog());
                return;
            }
            this.page.updatePageFields();
            this.checkDialogOk();
        }
        /// <summary>
        /// Applies the mediator's changes. If the mediator stays active afterwards, it moves the
        /// field's position to the world point under the centre of the active canvas, passing true
        /// as the second argument. For example, an 800 by 600 canvas gives pixel (400, 300), which
        /// pointToWorld converts and get2DPoint reduces to a plane point. It returns true in every
        /// case.
        /// </summary>
        public override bool processOk(com.renvonix.ui.StandardDialog dialog) {
            this.page.mediator.apply();
            if (this.page.mediator.isActive()) {
                com.renvonix.ui.directX.GeometryCanvas activeCanvas = this.page.owner.getBlockListener().getActiveCanvas();
                // Integer division takes the centre pixel, for example 801 / 2 gives 400.
                com.renvonix.geometry.PointXYZ point = activeCanvas.pointToWorld(activeCanvas.getWidth() / 2, activeCanvas.getHeight() / 2);
                this.page.mediator.setPositionPoint(point.get2DPoint(), true);
            }
            return true;
        }
        /// <summary>
        /// Stops observing the mediator, cancels its pending changes and closes the dialog if one
        /// is given; getDialog in updatePageHelper may supply null.
        /// </summary>
        public override void processCancel(com.renvonix.ui.StandardDialog dialog) {
            this.page.mediator.deleteObserver(this);
            this.page.mediator.cancelApply();
            if (dialog != null) {
                dialog.close();
            }
        }
        /// <summary>
        /// The base helper receives the control and mediator; in initMediator the page is passed
        /// both as page and as control.
        /// </summary>
        public TaggedFieldPageHelper(TaggedFieldDefinitionPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator){
            this.page = page;
        }
    }
}
}
