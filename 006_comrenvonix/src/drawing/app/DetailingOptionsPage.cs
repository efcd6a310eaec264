/*
 * Edits the drawing detailing settings held by a DetailingOptionsMediator. It does this through a
 * page of check boxes, combo boxes, distance and angle edits and a hatch properties box. The
 * constructor builds, localizes and fills the controls first, and only then wires the mediator.
 * DetailingPageHelper.updatePageHelper copies every mediator value into the controls through the
 * private set methods, and the on handlers copy control values back through the mediator's
 * setters. The insideChange flag is raised around each programmatic write so that the handlers
 * ignore the events those writes raise. A UnitOptionsObserver reformats the measurement edits when
 * units change, and dispose detaches it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;


namespace com.renvonix.drawing.app {
    /// <summary>
    /// The page keeps no edit buffer of its own. commitChanges, cancelChanges and hasChanged go
    /// straight to the detailing mediator, which already holds each value the handlers forwarded.
    /// </summary>
    public class DetailingOptionsPage : com.renvonix.ui.StandardPage {
        /// <summary>
        /// Center mark style codes. They are stored as the Integer values of
        /// centerMarksStyleComboBox items and passed to mediator.setCenterMarksStyle.
        /// updateCenterMarkImage shows the CENTER_MARK_VERTICAL picture only for MARKS (1). Every
        /// other value, LINES (2) included, falls to the line-style picture.
        /// </summary>
        private const int CENTER_MARK_STYLE_MARKS = 1;
        /// <summary>
        /// Also used as the default argument of the "Center Marks Style" workspace property read in
        /// initResources, which decides the combo's first selection.
        /// </summary>
        private const int CENTER_MARK_STYLE_LINES = 2;
        /// <summary>
        /// Layer id searched for while initResources fills the detail view combo. The item whose
        /// layer has this id becomes the initial selection, until updatePageHelper selects the
        /// mediator's own layer id.
        /// </summary>
        private const int DEFAULT_DETAIL_BORDER_LAYER_ID = 4;

        /// <summary>
        /// Assigned in initMediator and used by onCreateHandle. It stays null until the constructor
        /// reaches initMediator.
        /// </summary>
        private com.renvonix.ui.PageHelper helper;
        /// <summary>
        /// Re-entrancy flag. It is raised while the page writes its own controls (set methods,
        /// initResources) or while a handler forwards a value. Any change event fired in that
        /// window returns early instead of writing back to the mediator.
        /// </summary>
        private bool insideChange = false;

        /// <summary>
        /// initMediator replaces this field-initialized instance with the DrawingContext's own
        /// manager. setDetailLinePattern resolves layer ids through whichever instance is current,
        /// so the replacement must happen before the first updatePageHelper.
        /// </summary>
        private com.renvonix.engineering.EntityLayerManager entityLayerManager = new com.renvonix.engineering.EntityLayerManager();

        private com.renvonix.engineering.client.DetailingOptionsMediator mediator;
        private com.renvonix.engineering.client.UnitOptionsMediator unitOptionsMediator;
        /// <summary>
        /// Kept in a field so that dispose can pass this same object to deleteObserver. Without it
        /// the unit options mediator would keep notifying this page after disposal.
        /// </summary>
        private java.util.Observer unitOptionsMediatorObserver;

        /// <summary>
        /// Both projection pictures are loaded once in initResources. onProjectionChanged and
        /// setProjectionType swap these cached bitmaps by reference instead of reloading them.
        /// </summary>
        private com.ms.wfc.ui.Bitmap firstAngleImage;
        private com.ms.wfc.ui.Bitmap thirdAngleImage;

        /// <summary>
        /// The order matters. The mediators are stored first because resetMeasurementEdits and
        /// initResources read them. initMediator comes last because its updatePageHelper call
        /// writes into controls that initForm and initResources must already have prepared.
        /// </summary>
        public DetailingOptionsPage(com.renvonix.engineering.client.DetailingOptionsMediator mediator, com.renvonix.engineering.client.UnitOptionsMediator unitOptionsMediator) {
            this.mediator = mediator;
            this.unitOptionsMediator = unitOptionsMediator;

            setLocalizationMode(2);

            // Runs before initForm. The edits it touches already exist because field initializers
            // run before the constructor body. initForm only sets their layout and tab order
            // afterwards.
            resetMeasurementEdits();

            // This call is required by the Win Form Designer.
            initForm();
            
            // Set up UI look
            initUIScheme();

            // Runs after initForm. Its localized captions and projection items therefore replace
            // the placeholder keys and items that initForm assigned.
            initResources();

            setLayout(0);

            // Hands hatchPropertiesBox the mediator and a copy of its hatch before initMediator
            // runs.
            initComboBoxPattern(mediator);

            initMediator(mediator);
        }

        public virtual void cancelChanges() {
            mediator.cancel();
        }

        /// <summary>
        /// Neither method reads the controls, because every edit already reached the mediator
        /// through an on handler when it happened.
        /// </summary>
        public virtual void commitChanges() {
            mediator.commit();
        }

        /// <summary>
        /// Base disposal runs first. Then the unit options observer is detached, and finally the
        /// designer component container is released.
        /// </summary>
        public override void dispose() {
            base.dispose();
            unitOptionsMediator.deleteObserver(unitOptionsMediatorObserver);
            components.dispose();
        }

        /// <summary>
        /// Answers from the mediator alone. The handlers forward each edit immediately, so there is
        /// no separate page-side dirty state.
        /// </summary>
        public virtual bool hasChanged() {
            return mediator.hasDataChanged();
        }

        /// <summary>
        /// helper is assigned by initMediator in the constructor, so it exists by the time the
        /// window handle is created. checkDialogOk runs only after base.onCreateHandle has
        /// returned.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event e) {
            base.onCreateHandle(e);
            helper.checkDialogOk();
        }

        /// <summary>
        /// Gives each measurement edit, and the hatch box, the unit options mediator as parser
        /// provider, then applies formats and spinner steps. It is called once from the
        /// constructor. Later unit changes go through resetUnitsFormat alone, because the providers
        /// stay in place.
        /// </summary>
        void resetMeasurementEdits() {
            centerMarkSizeEdit.setParserProvider(unitOptionsMediator);
            centerLinesExtensionEdit.setParserProvider(unitOptionsMediator);
            centerLinesGapEdit.setParserProvider(unitOptionsMediator);
            hatchOffsetAngleEdit.setParserProvider(unitOptionsMediator);
            hatchPropertiesBox.setParserProvider(unitOptionsMediator);

            resetUnitsFormat();
        }

        /// <summary>
        /// Reapplies display formats and spinner increments from the current unit options.
        /// UnitOptionsObserver calls it whenever hasUnitsChanged reports true, so the edits pick up
        /// new units without the page being rebuilt.
        /// </summary>
        void resetUnitsFormat() {
            centerMarkSizeEdit.resetFormat();
            centerLinesExtensionEdit.resetFormat();
            centerLinesGapEdit.resetFormat();
            hatchOffsetAngleEdit.resetFormat();

            // The three distance edits step by the increment expressed in millimetres.
            // hatchPropertiesBox receives the plain distance increment together with the angle
            // increment. The offset angle edit steps by the angle increment.
            double increment = unitOptionsMediator.getDistanceIncrementsInMM();
            centerMarkSizeEdit.setSpinnerIncrement(increment);
            centerLinesExtensionEdit.setSpinnerIncrement(increment);
            centerLinesGapEdit.setSpinnerIncrement(increment);
            hatchPropertiesBox.setEditorIncrements(unitOptionsMediator.getDistanceIncrements(), unitOptionsMediator.getAngleIncrements());
            hatchOffsetAngleEdit.setSpinnerIncrement(unitOptionsMediator.getAngleIncrements());
        }

        /// <summary>
        /// Appends one entry whose value is boxed as java.lang.Integer inside a ComboBoxHelper, and
        /// selects it when it equals selectionValue. Example: with selectionValue 2, adding MARKS
        /// (1) leaves the selection alone, and adding LINES (2) selects index getItemCount() - 1 =
        /// 1. If no entry matches, this method selects nothing.
        /// </summary>
        void addEntryToComboBox(com.renvonix.ui.FlatComboBox comboBox, string name, int value, int selectionValue) {
            comboBox.addItem(new com.renvonix.utils.ComboBoxHelper(name, new java.lang.Integer(value)));
            if (value == selectionValue) {
                comboBox.setSelectedIndex(comboBox.getItemCount() - 1);
                // Refreshes the center mark picture for the entry just selected. Callers in
                // initResources hold insideChange, so onCenterMarksStyleComboChanged returns early
                // on any selection event, and this is the refresh that runs.
                updateCenterMarkImage();
            }
        }

        /// <summary>
        /// Builds the combo text for one layer from a localized format that takes the layer name
        /// and its line pattern name.
        /// </summary>
        string getLayerLinePatternString(com.renvonix.engineering.EntityLayer layer) {
            return com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DETAIL_VIEW_BORDER_LAYER_NAME_AND_LINEPATTERN", layer.getName(), layer.getLinePattern().getName());
        }

        /// <summary>
        /// Loads the named localized image and makes white pixels transparent.
        /// updateCenterLineImage and updateCenterMarkImage call it on every refresh rather than
        /// keeping bitmaps.
        /// </summary>
        com.ms.wfc.ui.Bitmap getTransparentBitmap(string bitmapName) {
            com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)com.renvonix.executive.locale.LImage.getLocalizedImage(bitmapName);
            bitmap.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }

        /// <summary>
        /// Passes the hatch box a MemberwiseClone of the mediator's hatch. MemberwiseClone is a
        /// shallow copy: the box gets its own Hatch object, but objects that hatch refers to are
        /// still shared with the mediator's hatch.
        /// </summary>
        void initComboBoxPattern(com.renvonix.engineering.client.DetailingOptionsMediator mediator) {
            hatchPropertiesBox.initialize(mediator, (com.renvonix.engineering.Hatch)mediator.getHatch().MemberwiseClone());
        }
    
        void initMediator(com.renvonix.engineering.client.DetailingOptionsMediator mediator) {
            // Refreshes the mediator's properties before anything reads them, including the values
            // updatePageHelper is about to copy into the controls.
            mediator.updateProperties();

            // Requires the mediator's engineering context to be a DrawingContext, since the cast
            // throws InvalidCastException otherwise. The manager fetched here serves the id
            // lookups in setDetailLinePattern.
            entityLayerManager = ((com.renvonix.drawing.client.DrawingContext)mediator.getEngineeringContext()).getEntityLayerManager();

            // The page goes in twice: as the page and as the base control. The mediator also goes
            // in twice: as the base Mediator and as the typed detailing mediator the helper reads
            // from.
            this.helper = new DetailingPageHelper(this, this, mediator, mediator);

            this.unitOptionsMediatorObserver = new UnitOptionsObserver(this);
            // Registered after the helper exists and before the first refresh. dispose removes
            // this same object.
            unitOptionsMediator.addObserver(unitOptionsMediatorObserver);

            // First full copy from mediator to controls. The null argument is passed through, and
            // updatePageHelper does not read it.
            this.helper.updatePageHelper(null);
        }

        /// <summary>
        /// Localizes texts, attaches the value handlers and fills the center mark, projection and
        /// detail view combos. insideChange stays true for the whole method, so selection and value
        /// events raised while filling never reach the mediator.
        /// </summary>
        void initResources() {
            insideChange = true;

            centerMarksStyleComboBox.setCaptionLabel(centerMarkStyleLabel);
            centerMarkSizeEdit.setCaptionLabel(centerMarkSizeLabel);
            centerLinesGapEdit.setCaptionLabel(centerLinesGapsLabel);
            centerLinesExtensionEdit.setCaptionLabel(centerLinesExtensionLabel);

            autoCreateCenterLinesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_CENTERLINES"));
            autoCreateCenterMarksCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_CENTERMARKS"));
            autoCreateCosmeticThreadsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_COSMETIC_THREADS"));
            autoProjectDesignDimensionCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_DESIGN_DIMENSIONS"));
            autoCreateHoleCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_HOLE_CALLOUTS"));
            autoCreateExternalThreadCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS"));
            autoCreateBendCentersCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_BENDCENTERS"));

            // The arrow combo is drawn without a tail. Its selection handler is attached here
            // rather than in initForm, together with the value handlers of the three center line
            // edits.
            detailViewArrowCombo.setHasTail(false);
            // The handler is bound by its method name as a string. Renaming
            // onDetailArrowStyleChanged, or any other handler bound this way in the class, means
            // changing the string as well.
            detailViewArrowCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDetailArrowStyleChanged"));

            // The size, extension and gap edits each get a 16-pixel spinner and have equation
            // input turned off.
            centerMarkSizeEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCenterMarkSizeChanged"));
            centerMarkSizeEdit.setSpinnerWidth(16);
            centerMarkSizeEdit.setAcceptEquations(false);

            centerLinesExtensionEdit.setSpinnerWidth(16);
            centerLinesExtensionEdit.setAcceptEquations(false);

            centerLinesGapEdit.setSpinnerWidth(16);
            centerLinesGapEdit.setAcceptEquations(false);

            hatchPropertiesBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DetailingOptionsPage_787"));
            centerLinesGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("CENTERLINES"));
            centerMarkStyleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("CENTERMARK_STYLE_LABEL"));
            centerMarkSizeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("SHORT_DASH_LABEL"));
            centerLinesExtensionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("EXTENSION_LABEL"));
            centerLinesGapsLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("GAP_LABEL"));

            centerLinesExtensionEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCenterLineExtensionChanged"));
            centerLinesGapEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onCenterLinesGapsChanged"));

            // These are the initial pictures only. updatePageHelper replaces both through
            // updateCenterLineImage and updateCenterMarkImage once the check boxes hold the
            // mediator's values.
            centerLinePictureBox.setImage(getTransparentBitmap("CENTER_LINE_VERTICAL"));
            centerMarkPictureBox.setImage(getTransparentBitmap("CENTER_MARK_LINESTYLE"));

            // The first style selection comes from the workspace property, with LINES (2) as the
            // default argument. updatePageHelper later selects the mediator's style through
            // setComboBoxStyle.
            int selectionValue = unitOptionsMediator.getWorkspacePropertyIntValue("Center Marks Style", CENTER_MARK_STYLE_LINES);
            // MARKS is added first and LINES second, so they occupy indexes 0 and 1.
            addEntryToComboBox(centerMarksStyleComboBox, com.renvonix.executive.locale.LString.getLocalizedString("CENTER_MARKS_MARKS"), CENTER_MARK_STYLE_MARKS, selectionValue);
            addEntryToComboBox(centerMarksStyleComboBox, com.renvonix.executive.locale.LString.getLocalizedString("CENTER_MARKS_LINES"), CENTER_MARK_STYLE_LINES, selectionValue);

            // Initialize projection angle widgets
            firstAngleImage = getTransparentBitmap("FIRST_ANGLE_PROJECTION");
            thirdAngleImage = getTransparentBitmap("THIRD_ANGLE_PROJECTION");
            // The item order fixes the index mapping that onProjectionChanged and
            // setProjectionType rely on: index 0 means third angle, index 1 first angle. Selecting
            // 0 while insideChange is true leaves the mediator untouched.
            projectionComboBox.setItems(new object[2] { com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THIRD_ANGLE"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FIRST_ANGLE") });
            projectionComboBox.setSelectedIndex(0);
            projectionPictureBox.setImage(thirdAngleImage);

            // Detail view layer pattern widgets
            detailViewTypeComboBox.beginUpdate();
            {
                detailViewTypeComboBox.setItemHeight(detailViewTypeComboBox.getItemHeight());
                detailViewTypeComboBox.removeAll();
                // Stays -1 unless some layer has DEFAULT_DETAIL_BORDER_LAYER_ID. If several layers
                // match, the last one listed wins, because each match overwrites the index.
                int borderSelectionIndex = -1;
                // Same DrawingContext cast as in initMediator. The layers come from the mediator's
                // context, because entityLayerManager is still the field-initialized instance at
                // this point.
                com.fenvovio.jgl.Sequence layerSequence = ((com.renvonix.drawing.client.DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
                java.util.Enumeration iterator = layerSequence.start();
                while (iterator.hasMoreElements()) {
                    com.renvonix.engineering.EntityLayer layer = (com.renvonix.engineering.EntityLayer)iterator.nextElement();
                    // Each item carries the EntityLayer itself as its helper object.
                    // onDetailPatternChanged reads that object back, and setDetailLinePattern
                    // selects by it.
                    int itemNum = detailViewTypeComboBox.addItem(new com.renvonix.utils.ComboBoxHelper(getLayerLinePatternString(layer), layer));
                    if (layer.getId() == DEFAULT_DETAIL_BORDER_LAYER_ID)
                        borderSelectionIndex = itemNum;
                }
                // Items are owner-drawn at a fixed height, and onDrawDetailTypeCombo delegates
                // each item's drawing to ThreadRepresentationOptionsPage.drawLayerItem.
                detailViewTypeComboBox.setDrawMode(com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED);
                detailViewTypeComboBox.addOnDrawItem(new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawDetailTypeCombo"));
                detailViewTypeComboBox.setSelectedIndex(borderSelectionIndex);
            }
            detailViewTypeComboBox.endUpdate();
            // Lowered only after endUpdate, so events raised while the combo completes its update
            // are still ignored.
            insideChange = false;
        }

        /// <summary>
        /// Ties the offset angle edit to its caption label. setHatchOffsetAngle later enables or
        /// disables both together.
        /// </summary>
        void initUIScheme() {
            hatchOffsetAngleEdit.setCaptionLabel(hatchOffsetAngleLabel);
        }

        void onDrawDetailTypeCombo(object source, com.ms.wfc.ui.DrawItemEvent e) {
            ThreadRepresentationOptionsPage.drawLayerItem(source, e);
        }

        /// <summary>
        /// Every on handler below follows the same pattern. It returns at once if the page is
        /// writing its own controls. Otherwise it raises insideChange, sends the control's value to
        /// the matching mediator setter, and lowers the flag again.
        /// </summary>
        void onDetailArrowStyleChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            // The reverse path is setDetailArrowStyle, which updatePageHelper calls with the
            // mediator's arrow style.
            mediator.setDetailViewArrowStyle(detailViewArrowCombo.getSelectedArrowStyle());
            insideChange = false;
        }

        void onAutoCreateBendCentersCheckedChanges(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateBendCenters(autoCreateBendCentersCheckBox.getChecked());
            insideChange = false;
        }

        void onAutoCreateCenterLinesCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateCenterLines(autoCreateCenterLinesCheckBox.getChecked());
            insideChange = false;
        }
        void onAutoCreateCenterMarksCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateCenterMarks(autoCreateCenterMarksCheckBox.getChecked());
            insideChange = false;
        }
        void onAutoCreateCosmeticThreadsCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateCosmeticThreads(autoCreateCosmeticThreadsCheckBox.getChecked());
            insideChange = false;
        }
        void onProjectDesignDimensionCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoProjectDesignDimensions(autoProjectDesignDimensionCheckBox.getChecked());
            insideChange = false;
        }
        void onDetailFontChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            // Wraps the button's current font in a FontDescription. setDetailViewFont does the
            // reverse, unwrapping with getFont.
            mediator.setDetailViewFont(new com.renvonix.utils.FontDescription(detailFontButton.getFont()));
            insideChange = false;
        }

        void onSectionFontChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setSectionViewFont(new com.renvonix.utils.FontDescription(sectionFontButton.getFont()));
            insideChange = false;
        }

        /// <summary>
        /// Bound to the text-changed event, so the name reaches the mediator on every keystroke
        /// rather than once editing ends. onDetailNameChanged works the same way.
        /// </summary>
        void onSectionNameChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setSectionViewName(sectionViewNameEdit.getText());
            insideChange = false;
        }

        void onDetailNameChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setDetailViewName(detailViewNameEdit.getText());
            insideChange = false;
        }

        void onAutoCreateHoleCalloutsCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateHoleCallouts(autoCreateHoleCalloutsCheckBox.getChecked());
            insideChange = false;
        }
        void onAutoCreateExternalThreadCalloutsCheckedChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoCreateExternalThreadCallouts(autoCreateExternalThreadCalloutsCheckBox.getChecked());
            insideChange = false;
        }

        void onCenterLineExtensionChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setCenterLinesExtension(centerLinesExtensionEdit.getDoubleValue());
            insideChange = false;
        }

        void onCenterLinesGapsChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setCenterLinesGap(centerLinesGapEdit.getDoubleValue());
            insideChange = false;
        }

        /// <summary>
        /// Reads the Integer that addEntryToComboBox stored, passes it to the mediator, and redraws
        /// the center mark picture, since the style is one of the picture's two inputs. A selected
        /// item is required, because the cast and getValue run without a null check.
        /// </summary>
        void onCenterMarksStyleComboChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            com.renvonix.utils.ComboBoxHelper comboSelection = (com.renvonix.utils.ComboBoxHelper)centerMarksStyleComboBox.getSelectedItem();
            int markStyle = ((java.lang.Integer)comboSelection.getValue()).intValue();
            mediator.setCenterMarksStyle(markStyle);
            updateCenterMarkImage();
            insideChange = false;
        }

        void onCenterMarkSizeChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setCenterMarksSize(centerMarkSizeEdit.getDoubleValue());
            insideChange = false;
        }

        /// <summary>
        /// The selected helper object is the EntityLayer stored when the combo was filled. Only its
        /// id is sent to the mediator.
        /// </summary>
        void onDetailPatternChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            com.renvonix.engineering.EntityLayer layerSelection = (com.renvonix.engineering.EntityLayer)detailViewTypeComboBox.getSelectedHelperObject();
            mediator.setDetailViewLayerId(layerSelection.getId());
            insideChange = false;
        }

        void onProjectionChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            // Index 0 (third angle, per the item order set in initResources) gives true. Index 1
            // gives false, and so does any other index, such as -1 for no selection.
            bool useThirdAngleProjection = projectionComboBox.getSelectedIndex() != 0 ? false : true;

            mediator.setUseThirdAngleProjection(useThirdAngleProjection);
            // The cached bitmap that matches the new choice replaces the picture.
            projectionPictureBox.setImage(useThirdAngleProjection ? thirdAngleImage : firstAngleImage);
            insideChange = false;
        }

        void onAutoOffsetHatchAnglesCheckedChanges(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setAutoOffsetHatchAngles(autoOffsetHatchAnglesCheckBox.getChecked());
            insideChange = false;
        }

        /// <summary>
        /// Converts the edit's AngleUV to degrees for the mediator. setHatchOffsetAngle takes
        /// degrees back and converts them with AngleUV.fromDegrees.
        /// </summary>
        void onOffsetAngleChanged(object source, com.ms.wfc.core.Event e) {
            double degreeAngle = hatchOffsetAngleEdit.getAngle().getDegrees();

            mediator.setHatchingAngleOffset(degreeAngle);
        }

        void onSectionTypeChanged(object source, com.ms.wfc.core.Event e) {
            if (insideChange)
                return;

            insideChange = true;
            mediator.setSectionViewStyle(sectionViewTypeComboBox.getSelectedSectionLineStyle());
            insideChange = false;
        }

        /// <summary>
        /// The set methods from here on are called by updatePageHelper. Each raises insideChange
        /// around a single control write, so that control's change event does not send the value
        /// back. This method and the four after it forward to hatchPropertiesBox.
        /// </summary>
        void setHatchingAngle(double angle) {
            insideChange = true;
            hatchPropertiesBox.setHatchingAngle(angle);
            insideChange = false;
        }

        void setHatchingScale(double scale) {
            insideChange = true;
            hatchPropertiesBox.setHatchingScale(scale);
            insideChange = false;
        }

        void setHatchingColor(int color) {
            insideChange = true;
            hatchPropertiesBox.setHatchingColor(color);
            insideChange = false;
        }

        void setHatchingWeight(int weight) {
            insideChange = true;
            hatchPropertiesBox.setHatchingWeight(weight);
            insideChange = false;
        }

        void setHatchingStartOffset(double offset) {
            insideChange = true;
            hatchPropertiesBox.setHatchingStartOffset(offset);
            insideChange = false;
        }

        /// <summary>
        /// Sets only the check box. The enabled state of the offset angle edit and its label is
        /// decided in setHatchOffsetAngle.
        /// </summary>
        void setAutoOffsetHatchAngles(bool autoOffsetHatchAngles) {
            insideChange = true;
            autoOffsetHatchAnglesCheckBox.setChecked(autoOffsetHatchAngles);
            insideChange = false;
        }

        /// <summary>
        /// Takes degrees and converts them to AngleUV for the edit. The edit and its label are
        /// enabled from the mediator's auto offset flag, not from the check box, so toggling the
        /// box by hand changes their state only the next time this method runs.
        /// </summary>
        void setHatchOffsetAngle(double angle) {
            insideChange = true;
            hatchOffsetAngleEdit.setAngle(com.renvonix.geometry.AngleUV.fromDegrees(angle));
            hatchOffsetAngleEdit.setEnabled(mediator.getAutoOffsetHatchAngles());
            hatchOffsetAngleLabel.setEnabled(mediator.getAutoOffsetHatchAngles());
            insideChange = false;
        }

        /// <summary>
        /// The distance edits receive the mediator's double as given, and their display format
        /// comes from resetUnitsFormat. setCenterMarkSize and setCenterLinesGap work the same way.
        /// </summary>
        void setCenterLineExtension(double centerLineLength) {
            insideChange = true;
            centerLinesExtensionEdit.setValue(centerLineLength);
            insideChange = false;
        }

        void setCenterMarkSize(double centerMarkSize) {
            insideChange = true;
            centerMarkSizeEdit.setValue(centerMarkSize);
            insideChange = false;
        }

        void setCenterLinesGap(double gaps) {
            insideChange = true;
            centerLinesGapEdit.setValue(gaps);
            insideChange = false;
        }

        void setAutoCreateBendCenters(bool autoCreateBendCenters) {
            insideChange = true;
            autoCreateBendCentersCheckBox.setChecked(autoCreateBendCenters);
            insideChange = false;
        }

        void setAutoCreateCenterLines(bool autoCreateCenterLines) {
            insideChange = true;
            autoCreateCenterLinesCheckBox.setChecked(autoCreateCenterLines);
            insideChange = false;
        }

        void setAutoCreateCenterMarks(bool autoCreateCenterMarks) {
            insideChange = true;
            autoCreateCenterMarksCheckBox.setChecked(autoCreateCenterMarks);
            insideChange = false;
        }

        void setAutoCreateCosmeticThreads(bool autoCreateCosmeticThreads) {
            insideChange = true;
            autoCreateCosmeticThreadsCheckBox.setChecked(autoCreateCosmeticThreads);
            insideChange = false;
        }

        void setAutoProjectDesignDimensions(bool autoProjectDesignDimensions) {
            insideChange = true;
            autoProjectDesignDimensionCheckBox.setChecked(autoProjectDesignDimensions);
            insideChange = false;
        }

        void setAutoCreateHoleCallouts(bool autoCreateHoleCallouts) {
            insideChange = true;
            autoCreateHoleCalloutsCheckBox.setChecked(autoCreateHoleCallouts);
            insideChange = false;
        }

        void setAutoCreateExternalThreadCallouts(bool autoCreateExternalThreadCallouts) {
            insideChange = true;
            autoCreateExternalThreadCalloutsCheckBox.setChecked(autoCreateExternalThreadCallouts);
            insideChange = false;
        }

        /// <summary>
        /// Passes the style code boxed as java.lang.Integer, the same boxing addEntryToComboBox
        /// uses for each item's value.
        /// </summary>
        void setComboBoxStyle(int style) {
            insideChange = true;
            centerMarksStyleComboBox.setSelectedItem(new java.lang.Integer(style));
            insideChange = false;
        }

        /// <summary>
        /// Resolves the id to an EntityLayer through entityLayerManager, which relies on
        /// initMediator having installed the DrawingContext's manager. It then selects the item
        /// whose helper object is that layer.
        /// </summary>
        void setDetailLinePattern(int linePatternID) {
            insideChange = true;
            detailViewTypeComboBox.setSelectedHelper(entityLayerManager.getEntityLayerById(linePatternID));
            insideChange = false;
        }

        void setDetailArrowStyle(int arrowStyle) {
            insideChange = true;
            detailViewArrowCombo.setSelectedArrowStyle(arrowStyle);
            insideChange = false;
        }

        void setDetailViewFont(com.renvonix.utils.FontDescription font) {
            insideChange = true;
            detailFontButton.setFont(font.getFont());
            insideChange = false;
        }

        /// <summary>
        /// Inverse of onProjectionChanged: true selects index 0 and the third angle picture, and
        /// false selects index 1 and the first angle picture.
        /// </summary>
        void setProjectionType(bool useThirdAngleProjection) {
            insideChange = true;
            projectionComboBox.setSelectedIndex(useThirdAngleProjection ? 0 : 1);
            projectionPictureBox.setImage(!useThirdAngleProjection ? firstAngleImage : thirdAngleImage);
            insideChange = false;
        }

        void setSectionViewFont(com.renvonix.utils.FontDescription font) {
            insideChange = true;
            sectionFontButton.setFont(font.getFont());
            insideChange = false;
        }

        void setSectionViewName(string name) {
            insideChange = true;
            sectionViewNameEdit.setText(name);
            insideChange = false;
        }

        void setDetailViewName(string name) {
            insideChange = true;
            detailViewNameEdit.setText(name);
            insideChange = false;
        }

        void setSectionViewType(int sectionViewType) {
            insideChange = true;
            sectionViewTypeComboBox.setSelectedSectionLineStyle(sectionViewType);
            insideChange = false;
        }

        /// <summary>
        /// The picture follows the auto-create center lines check box. Checked shows
        /// CENTER_LINE_VERTICAL, unchecked shows NO_CENTER_LINE_VERTICAL.
        /// </summary>
        void updateCenterLineImage() {
            if (autoCreateCenterLinesCheckBox.getChecked()) {
                centerLinePictureBox.setImage(getTransparentBitmap("CENTER_LINE_VERTICAL"));
            }
            else {
                centerLinePictureBox.setImage(getTransparentBitmap("NO_CENTER_LINE_VERTICAL"));
            }
        }

        /// <summary>
        /// Three outcomes. Unchecked auto-create center marks gives NO_CENTER_MARK_VERTICAL.
        /// Checked with style MARKS (1) gives CENTER_MARK_VERTICAL. Checked with any other style
        /// gives CENTER_MARK_LINESTYLE_VERTICAL. When the box is checked, the style combo must have
        /// a selection, since its value is read without a null check.
        /// </summary>
        void updateCenterMarkImage() {
            bool autoCreateCenterMarksChecked = autoCreateCenterMarksCheckBox.getChecked();
            if (!autoCreateCenterMarksChecked) {
                centerMarkPictureBox.setImage(getTransparentBitmap("NO_CENTER_MARK_VERTICAL"));
            }
            else {
                com.renvonix.utils.ComboBoxHelper comboSelection = (com.renvonix.utils.ComboBoxHelper)centerMarksStyleComboBox.getSelectedItem();
                int markStyle = ((java.lang.Integer)comboSelection.getValue()).intValue();

                if (markStyle == CENTER_MARK_STYLE_MARKS) {
                    centerMarkPictureBox.setImage(getTransparentBitmap("CENTER_MARK_VERTICAL"));
                }
                else {
                    centerMarkPictureBox.setImage(getTransparentBitmap("CENTER_MARK_LINESTYLE_VERTICAL"));
                }
            }
        }

        /// <summary>
        /// The controls below are created by field initializers, so they exist before the
        /// constructor body runs. initForm sets their bounds and parenting.
        /// </summary>
        private com.renvonix.ui.FlatGroupBox hatchGroupBox = new com.renvonix.ui.FlatGroupBox();
        private HatchPropertiesBox hatchPropertiesBox = new HatchPropertiesBox();
        private com.renvonix.ui.FlatCheckBox autoOffsetHatchAnglesCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatLabel hatchOffsetAngleLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.engineering.ui.AngleEdit hatchOffsetAngleEdit = new com.renvonix.engineering.ui.AngleEdit();

        private com.renvonix.ui.FlatLabel viewCreationCommonLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatCheckBox autoCreateBendCentersCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoCreateCenterLinesCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoCreateCenterMarksCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoCreateCosmeticThreadsCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoProjectDesignDimensionCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoCreateHoleCalloutsCheckBox = new com.renvonix.ui.FlatCheckBox();
        private com.renvonix.ui.FlatCheckBox autoCreateExternalThreadCalloutsCheckBox = new com.renvonix.ui.FlatCheckBox();

        private com.renvonix.ui.FlatComboBox centerMarksStyleComboBox = new com.renvonix.ui.FlatComboBox();
        /// <summary>
        /// Distance edits for mark size, line extension and gap. resetMeasurementEdits sets their
        /// parser provider and increments from the unit options mediator.
        /// </summary>
        private com.renvonix.engineering.ui.DistanceEdit centerMarkSizeEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private com.renvonix.engineering.ui.DistanceEdit centerLinesExtensionEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private com.renvonix.engineering.ui.DistanceEdit centerLinesGapEdit = new com.renvonix.engineering.ui.DistanceEdit();
        private com.renvonix.ui.FlatLabel centerMarkStyleLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatLabel centerMarkSizeLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatGroupBox centerLinesGroupBox = new com.renvonix.ui.FlatGroupBox();
        private com.renvonix.ui.FlatLabel centerLinesGapsLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatLabel centerLinesExtensionLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatPictureBox centerLinePictureBox = new com.renvonix.ui.FlatPictureBox();
        private com.renvonix.ui.FlatPictureBox centerMarkPictureBox = new com.renvonix.ui.FlatPictureBox();

        private com.renvonix.ui.FlatGroupBox viewCreationOptionsGroupBox = new com.renvonix.ui.FlatGroupBox();
        private com.renvonix.ui.FlatLabel projectionLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FlatPictureBox projectionPictureBox = new com.renvonix.ui.FlatPictureBox();
        private com.renvonix.ui.FlatComboBox projectionComboBox = new com.renvonix.ui.FlatComboBox();

        private com.renvonix.ui.FlatGroupBox sectionViewOptionsGroupBox = new com.renvonix.ui.FlatGroupBox();
        private com.renvonix.drawing.ui.SectionLineComboBox sectionViewTypeComboBox = new com.renvonix.drawing.ui.SectionLineComboBox();
        private com.renvonix.ui.FlatLabel sectionViewTypeLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FontDisplayButton sectionFontButton = new com.renvonix.ui.FontDisplayButton();

        private com.renvonix.ui.FlatGroupBox detailViewOptionsGroupBox = new com.renvonix.ui.FlatGroupBox();
        private com.renvonix.ui.FlatComboBox detailViewTypeComboBox = new com.renvonix.ui.FlatComboBox();
        private com.renvonix.ui.FlatLabel detailViewTypeLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.engineering.ui.ArrowComboBox detailViewArrowCombo = new com.renvonix.engineering.ui.ArrowComboBox();
        private com.renvonix.ui.FlatLabel detailViewArrowTypeLabel = new com.renvonix.ui.FlatLabel();
        private com.renvonix.ui.FontDisplayButton detailFontButton = new com.renvonix.ui.FontDisplayButton();

        private com.renvonix.ui.FlatEdit sectionViewNameEdit = new com.renvonix.ui.FlatEdit();
        private com.renvonix.ui.FlatLabel sectionViewNameLabel = new com.renvonix.ui.FlatLabel();

        private com.renvonix.ui.FlatEdit detailViewNameEdit = new com.renvonix.ui.FlatEdit();
        private com.renvonix.ui.FlatLabel detailViewNameLabel = new com.renvonix.ui.FlatLabel();

        /// <summary>
        /// Released by dispose as its last step, after the observer has been removed.
        /// </summary>
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        
        /// <summary> 
        /// Required method for Win Form Designer support.  Do not
        /// modify the contents of this method with the code editor.
        /// </summary>
        private void initForm()
        {
            // The page size and all child bounds below are fixed pixel values. Each child's
            // location is relative to the group box it is later placed in through setNewControls.
            this.setSize(new com.ms.wfc.ui.Point(595, 355));
            this.setText("");

            hatchGroupBox.setControlID("hatchGroupBox");
            hatchGroupBox.setLocation(new com.ms.wfc.ui.Point(284, 8));
            hatchGroupBox.setSize(new com.ms.wfc.ui.Point(285, 191));
            hatchGroupBox.setTabIndex(4);
            hatchGroupBox.setTabStop(false);
            hatchGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HATCHING"));

            hatchPropertiesBox.setControlID("hatchPropertiesBox");
            hatchPropertiesBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
            hatchPropertiesBox.setSize(new com.ms.wfc.ui.Point(249, 119));
            hatchPropertiesBox.setTabIndex(0);

            autoOffsetHatchAnglesCheckBox.setControlID("autoOffsetHatchAnglesCheckBox");
            autoOffsetHatchAnglesCheckBox.setLocation(new com.ms.wfc.ui.Point(32, 137));
            autoOffsetHatchAnglesCheckBox.setSize(new com.ms.wfc.ui.Point(200, 20));
            autoOffsetHatchAnglesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ROTATE_ASSEMBLY_HATCHES"));
            // The auto offset box, like the bend centers box, listens to the check-state event.
            // The other auto-create boxes listen to the checked event.
            autoOffsetHatchAnglesCheckBox.addOnCheckStateChanged(new com.ms.wfc.core.EventHandler(this, "onAutoOffsetHatchAnglesCheckedChanges"));
            autoOffsetHatchAnglesCheckBox.setTabIndex(1);

            hatchOffsetAngleLabel.setControlID("hatchOffsetAngleLabel");
            hatchOffsetAngleLabel.setLocation(new com.ms.wfc.ui.Point(32, 162));
            hatchOffsetAngleLabel.setSize(new com.ms.wfc.ui.Point(80, 21));
            hatchOffsetAngleLabel.setTabIndex(2);
            hatchOffsetAngleLabel.setTabStop(false);
            hatchOffsetAngleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OFFSET_ANGLE"));

            hatchOffsetAngleEdit.setControlID("hatchOffsetAngleEdit");
            hatchOffsetAngleEdit.setLocation(new com.ms.wfc.ui.Point(113, 162));
            hatchOffsetAngleEdit.setSize(new com.ms.wfc.ui.Point(72, 20));
            hatchOffsetAngleEdit.setSpinnerWidth(16);
            hatchOffsetAngleEdit.setAcceptEquations(false);
            hatchOffsetAngleEdit.setTabIndex(3);
            hatchOffsetAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onOffsetAngleChanged"));

            centerMarkSizeEdit.setControlID("centerMarkSizeEdit");
            centerMarkSizeEdit.setLocation(new com.ms.wfc.ui.Point(120, 41));
            centerMarkSizeEdit.setSize(new com.ms.wfc.ui.Point(70, 20));
            centerMarkSizeEdit.setTabIndex(3);
            centerMarkSizeEdit.setText("");

            centerLinesExtensionEdit.setControlID("centerLinesExtensionEdit");
            centerLinesExtensionEdit.setLocation(new com.ms.wfc.ui.Point(120, 64));
            centerLinesExtensionEdit.setSize(new com.ms.wfc.ui.Point(70, 20));
            centerLinesExtensionEdit.setTabIndex(5);
            centerLinesExtensionEdit.setText("");

            centerLinesGapEdit.setControlID("centerLinesGapEdit");
            centerLinesGapEdit.setLocation(new com.ms.wfc.ui.Point(120, 88));
            centerLinesGapEdit.setSize(new com.ms.wfc.ui.Point(70, 20));
            centerLinesGapEdit.setTabIndex(7);
            centerLinesGapEdit.setText("");

            viewCreationCommonLabel.setControlID("viewCreationCommonLabel");
            viewCreationCommonLabel.setLocation(new com.ms.wfc.ui.Point(8, 16));
            viewCreationCommonLabel.setSize(new com.ms.wfc.ui.Point(266, 16));
            viewCreationCommonLabel.setTabStop(false);
            viewCreationCommonLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_AUTO_CREATE_THE"));

            autoCreateBendCentersCheckBox.setControlID("autoCreateBendCentersCheckBox");
            autoCreateBendCentersCheckBox.setLocation(new com.ms.wfc.ui.Point(130, 64));
            autoCreateBendCentersCheckBox.setSize(new com.ms.wfc.ui.Point(130, 20));
            autoCreateBendCentersCheckBox.setTabIndex(6);
            autoCreateBendCentersCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_BEND_CENTERLINE"));
            autoCreateBendCentersCheckBox.addOnCheckStateChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateBendCentersCheckedChanges"));

            autoCreateCenterLinesCheckBox.setControlID("autoCreateCenterLinesCheckBox");
            autoCreateCenterLinesCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
            autoCreateCenterLinesCheckBox.setSize(new com.ms.wfc.ui.Point(120, 20));
            autoCreateCenterLinesCheckBox.setTabIndex(0);
            autoCreateCenterLinesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CENTERLINE"));
            autoCreateCenterLinesCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateCenterLinesCheckedChanged"));

            autoCreateCenterMarksCheckBox.setControlID("autoCreateCenterMarksCheckBox");
            autoCreateCenterMarksCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 40));
            autoCreateCenterMarksCheckBox.setSize(new com.ms.wfc.ui.Point(120, 20));
            autoCreateCenterMarksCheckBox.setTabIndex(1);
            autoCreateCenterMarksCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CENTERMARK"));
            autoCreateCenterMarksCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateCenterMarksCheckedChanged"));

            autoCreateCosmeticThreadsCheckBox.setControlID("autoCreateCosmeticThreadsCheckBox");
            autoCreateCosmeticThreadsCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 64));
            autoCreateCosmeticThreadsCheckBox.setSize(new com.ms.wfc.ui.Point(120, 20));
            autoCreateCosmeticThreadsCheckBox.setTabIndex(2);
            autoCreateCosmeticThreadsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_COSMETIC_THREADS"));
            autoCreateCosmeticThreadsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateCosmeticThreadsCheckedChanged"));

            autoCreateExternalThreadCalloutsCheckBox.setControlID("autoCreateExternalThreadCalloutsCheckBox");
            autoCreateExternalThreadCalloutsCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 88));
            autoCreateExternalThreadCalloutsCheckBox.setSize(new com.ms.wfc.ui.Point(200, 20));
            autoCreateExternalThreadCalloutsCheckBox.setTabIndex(3);
            autoCreateExternalThreadCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS"));
            autoCreateExternalThreadCalloutsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateExternalThreadCalloutsCheckedChanged"));

            autoProjectDesignDimensionCheckBox.setControlID("autoProjectDesignDimensionCheckBox");
            autoProjectDesignDimensionCheckBox.setLocation(new com.ms.wfc.ui.Point(130, 16));
            autoProjectDesignDimensionCheckBox.setSize(new com.ms.wfc.ui.Point(130, 20));
            autoProjectDesignDimensionCheckBox.setTabIndex(4);
            autoProjectDesignDimensionCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DESIGN_DIMENSIONS"));
            autoProjectDesignDimensionCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onProjectDesignDimensionCheckedChanged"));

            autoCreateHoleCalloutsCheckBox.setControlID("autoCreateHoleCalloutsCheckBox");
            autoCreateHoleCalloutsCheckBox.setLocation(new com.ms.wfc.ui.Point(130, 40));
            autoCreateHoleCalloutsCheckBox.setSize(new com.ms.wfc.ui.Point(130, 20));
            autoCreateHoleCalloutsCheckBox.setTabIndex(5);
            autoCreateHoleCalloutsCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_HOLE_CALLOUTS"));
            autoCreateHoleCalloutsCheckBox.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onAutoCreateHoleCalloutsCheckedChanged"));

            centerMarksStyleComboBox.setControlID("centerMarksStyleComboBox");
            centerMarksStyleComboBox.setLocation(new com.ms.wfc.ui.Point(120, 16));
            centerMarksStyleComboBox.setSize(new com.ms.wfc.ui.Point(70, 21));
            centerMarksStyleComboBox.setTabIndex(1);
            centerMarksStyleComboBox.setText("");
            centerMarksStyleComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            centerMarksStyleComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onCenterMarksStyleComboChanged"));

            centerMarkStyleLabel.setControlID("centerMarkStyleLabel");
            centerMarkStyleLabel.setLocation(new com.ms.wfc.ui.Point(8, 18));
            centerMarkStyleLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            centerMarkStyleLabel.setTabIndex(0);
            centerMarkStyleLabel.setTabStop(false);
            // Caption keys set here are placeholders, which initResources replaces with localized
            // text after initForm returns.
            centerMarkStyleLabel.setText("CENTERMARK_STYLE_LABEL");

            centerMarkSizeLabel.setControlID("centerMarkSizeLabel");
            centerMarkSizeLabel.setLocation(new com.ms.wfc.ui.Point(8, 42));
            centerMarkSizeLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            centerMarkSizeLabel.setTabIndex(2);
            centerMarkSizeLabel.setTabStop(false);
            centerMarkSizeLabel.setText("SHORT_DASH_LABEL");

            centerLinesGroupBox.setControlID("centerLinesGroupBox");
            centerLinesGroupBox.setLocation(new com.ms.wfc.ui.Point(284, 204));
            centerLinesGroupBox.setSize(new com.ms.wfc.ui.Point(285, 116));
            centerLinesGroupBox.setTabIndex(5);
            centerLinesGroupBox.setTabStop(false);
            centerLinesGroupBox.setText("CENTERLINES");

            centerLinesGapsLabel.setControlID("centerLinesGapsLabel");
            centerLinesGapsLabel.setLocation(new com.ms.wfc.ui.Point(7, 90));
            centerLinesGapsLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            centerLinesGapsLabel.setTabIndex(6);
            centerLinesGapsLabel.setTabStop(false);
            centerLinesGapsLabel.setText("GAP_LABEL");

            centerLinesExtensionLabel.setControlID("centerLinesExtensionLabel");
            centerLinesExtensionLabel.setLocation(new com.ms.wfc.ui.Point(8, 66));
            centerLinesExtensionLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            centerLinesExtensionLabel.setTabIndex(4);
            centerLinesExtensionLabel.setTabStop(false);
            centerLinesExtensionLabel.setText("EXTENSION_LABEL");

            centerLinePictureBox.setControlID("centerLinePictureBox");
            centerLinePictureBox.setEnabled(false);
            centerLinePictureBox.setLocation(new com.ms.wfc.ui.Point(198, 16));
            centerLinePictureBox.setSize(new com.ms.wfc.ui.Point(40, 80));
            centerLinePictureBox.setTabIndex(8);
            centerLinePictureBox.setTabStop(false);
            centerLinePictureBox.setText("");

            centerMarkPictureBox.setControlID("centerMarkPictureBox");
            centerMarkPictureBox.setEnabled(false);
            centerMarkPictureBox.setLocation(new com.ms.wfc.ui.Point(237, 16));
            centerMarkPictureBox.setSize(new com.ms.wfc.ui.Point(40, 80));
            centerMarkPictureBox.setTabIndex(9);
            centerMarkPictureBox.setTabStop(false);
            centerMarkPictureBox.setText("");

            viewCreationOptionsGroupBox.setControlID("viewCreationOptionsGroupBox");
            viewCreationOptionsGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 8));
            viewCreationOptionsGroupBox.setSize(new com.ms.wfc.ui.Point(266, 144));
            viewCreationOptionsGroupBox.setTabIndex(1);
            viewCreationOptionsGroupBox.setTabStop(false);
            viewCreationOptionsGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VIEW_CREATION_OPTIONS"));

            projectionLabel.setControlID("projectionLabel");
            projectionLabel.setLocation(new com.ms.wfc.ui.Point(8, 112));
            projectionLabel.setSize(new com.ms.wfc.ui.Point(71, 15));
            projectionLabel.setTabIndex(7);
            projectionLabel.setTabStop(false);
            projectionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROJECTIO"));

            projectionPictureBox.setControlID("projectionPictureBox");
            projectionPictureBox.setLocation(new com.ms.wfc.ui.Point(178, 104));
            projectionPictureBox.setSize(new com.ms.wfc.ui.Point(80, 38));
            projectionPictureBox.setTabIndex(9);
            projectionPictureBox.setTabStop(false);
            projectionPictureBox.setText("pictureBox1");

            projectionComboBox.setControlID("projectionComboBox");
            projectionComboBox.setLocation(new com.ms.wfc.ui.Point(80, 110));
            projectionComboBox.setSize(new com.ms.wfc.ui.Point(90, 21));
            projectionComboBox.setTabIndex(8);
            projectionComboBox.setText("");
            projectionComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            // initResources sets these projection items again, with the same keys in the same
            // order, and selects index 0.
            projectionComboBox.setItems(new object[] { com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THIRD_ANGLE"),
              com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_FIRST_ANGLE") });
            projectionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onProjectionChanged"));

            sectionViewOptionsGroupBox.setControlID("sectionViewOptionsGroupBox");
            sectionViewOptionsGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 154));
            sectionViewOptionsGroupBox.setSize(new com.ms.wfc.ui.Point(266, 100));
            sectionViewOptionsGroupBox.setTabIndex(2);
            sectionViewOptionsGroupBox.setTabStop(false);
            sectionViewOptionsGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SECTION_VIEW_OPTIONS"));

            sectionViewTypeComboBox.setControlID("sectionViewTypeComboBox");
            sectionViewTypeComboBox.setLocation(new com.ms.wfc.ui.Point(108, 16));
            sectionViewTypeComboBox.setSize(new com.ms.wfc.ui.Point(150, 21));
            sectionViewTypeComboBox.setTabIndex(1);
            sectionViewTypeComboBox.setText("");
            sectionViewTypeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSectionTypeChanged"));

            sectionViewTypeLabel.setControlID("sectionViewTypeLabel");
            sectionViewTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 18));
            sectionViewTypeLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            sectionViewTypeLabel.setTabIndex(0);
            sectionViewTypeLabel.setTabStop(false);
            sectionViewTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SECTION_TYPE"));

            sectionViewNameEdit.setControlID("sectionViewNameEdit");

            sectionViewNameEdit.setLocation(new com.ms.wfc.ui.Point(108, 42));
            sectionViewNameEdit.setSize(new com.ms.wfc.ui.Point(150, 21));
            sectionViewNameEdit.setTabIndex(3);
            sectionViewNameEdit.setText("");
            sectionViewNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onSectionNameChanged"));

            sectionViewNameLabel.setControlID("sectionViewNameLabel");
            sectionViewNameLabel.setLocation(new com.ms.wfc.ui.Point(8, 44));

            sectionViewNameLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            sectionViewNameLabel.setTabIndex(2);
            sectionViewNameLabel.setTabStop(false);
            sectionViewNameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SECTION_VIEW_NAME"));

            sectionFontButton.setControlID("sectionFontButton");
            sectionFontButton.setLocation(new com.ms.wfc.ui.Point(7, 70));
            sectionFontButton.setSize(new com.ms.wfc.ui.Point(251, 23));
            sectionFontButton.setTabIndex(4);
            sectionFontButton.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
            // The DEFAULT_GUI font set here is replaced by updatePageHelper through
            // setSectionViewFont while insideChange is raised, so that replacement does not reach
            // the mediator.
            sectionFontButton.addOnFontChanged(new com.ms.wfc.core.EventHandler(this, "onSectionFontChanged"));

            detailViewOptionsGroupBox.setControlID("detailViewOptionsGroupBox");
            detailViewOptionsGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 254));
            detailViewOptionsGroupBox.setSize(new com.ms.wfc.ui.Point(266, 100));
            detailViewOptionsGroupBox.setTabIndex(3);
            detailViewOptionsGroupBox.setTabStop(false);
            detailViewOptionsGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DETAIL_VIEW_OPTIONS"));

            detailViewTypeComboBox.setControlID("detailViewTypeComboBox");
            detailViewTypeComboBox.setLocation(new com.ms.wfc.ui.Point(108, 16));
            detailViewTypeComboBox.setSize(new com.ms.wfc.ui.Point(150, 21));
            detailViewTypeComboBox.setTabIndex(1);
            detailViewTypeComboBox.setText("");
            detailViewTypeComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            detailViewTypeComboBox.setVariableListWidth(true);
            detailViewTypeComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDetailPatternChanged"));

            detailViewTypeLabel.setControlID("detailViewTypeLabel");
            detailViewTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 18));
            detailViewTypeLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            detailViewTypeLabel.setTabIndex(0);
            detailViewTypeLabel.setTabStop(false);
            detailViewTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_BORDER_STYLE"));

            detailViewNameEdit.setControlID("detailViewNameEdit");
            detailViewNameEdit.setLocation(new com.ms.wfc.ui.Point(108, 42));
            detailViewNameEdit.setSize(new com.ms.wfc.ui.Point(150, 21));
            detailViewNameEdit.setTabIndex(3);
            detailViewNameEdit.setText("");
            detailViewNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDetailNameChanged"));

            detailViewNameLabel.setControlID("detailViewNameLabel");
            detailViewNameLabel.setLocation(new com.ms.wfc.ui.Point(8, 44));
            detailViewNameLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            detailViewNameLabel.setTabIndex(2);
            detailViewNameLabel.setTabStop(false);
            detailViewNameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DETAIL_VIEW_NAME"));

            detailViewArrowCombo.setControlID("detailViewArrowCombo");
            detailViewArrowCombo.setLocation(new com.ms.wfc.ui.Point(109, 66));
            detailViewArrowCombo.setSize(new com.ms.wfc.ui.Point(150, 21));
            detailViewArrowCombo.setText("");
            detailViewArrowCombo.setDrawMode(com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED);
            detailViewArrowCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);

            detailViewArrowTypeLabel.setControlID("detailViewArrowTypeLabel");
            detailViewArrowTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 66));
            detailViewArrowTypeLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            detailViewArrowTypeLabel.setTabStop(false);
            detailViewArrowTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ARROW_STYLE"));

            detailFontButton.setControlID("detailFontButton");
            detailFontButton.setLocation(new com.ms.wfc.ui.Point(6, 70));
            detailFontButton.setSize(new com.ms.wfc.ui.Point(252, 21));
            detailFontButton.setTabIndex(4);
            detailFontButton.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
            detailFontButton.addOnFontChanged(new com.ms.wfc.core.EventHandler(this, "onDetailFontChanged"));


            // Top-level children of the page. Each group box then receives its own children in the
            // calls that follow.
            setNewControls(new com.ms.wfc.ui.Control[] {
                this.hatchGroupBox,
                this.centerLinesGroupBox,
                this.sectionViewOptionsGroupBox,
                this.detailViewOptionsGroupBox,
                this.viewCreationOptionsGroupBox,
                this.viewCreationCommonLabel});

            hatchGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                this.hatchPropertiesBox,
                this.autoOffsetHatchAnglesCheckBox,
                this.hatchOffsetAngleLabel,
                this.hatchOffsetAngleEdit});

            centerLinesGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                this.centerMarkStyleLabel,
                this.centerMarksStyleComboBox,
                this.centerMarkSizeLabel,
                this.centerMarkSizeEdit,
                this.centerLinesExtensionLabel,
                this.centerLinesExtensionEdit,
                this.centerLinesGapsLabel,
                this.centerLinesGapEdit,
                this.centerLinePictureBox,
                this.centerMarkPictureBox});

            viewCreationOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                this.projectionPictureBox,
                this.projectionComboBox,
                this.projectionLabel,
                this.autoCreateCenterMarksCheckBox,
                this.autoCreateCenterLinesCheckBox,
                this.autoCreateCosmeticThreadsCheckBox,
                this.autoCreateHoleCalloutsCheckBox,
                this.autoCreateBendCentersCheckBox,
                this.autoProjectDesignDimensionCheckBox,
                this.autoCreateExternalThreadCalloutsCheckBox});

            sectionViewOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                this.sectionViewTypeLabel,
                this.sectionViewTypeComboBox,
                this.sectionViewNameLabel,
                this.sectionViewNameEdit,
                this.sectionFontButton});

            detailViewOptionsGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
                this.detailViewTypeLabel,
                this.detailViewTypeComboBox,
                this.detailViewNameLabel,
                this.detailViewNameEdit,                
                this.detailFontButton});

        }

        /// <summary>
        /// Refreshes the page from the mediator. As a nested class it can call the page's private
        /// set and update methods directly.
        /// </summary>
        public class DetailingPageHelper : com.renvonix.ui.PageHelper {
            private DetailingOptionsPage page;
            public readonly com.renvonix.engineering.client.DetailingOptionsMediator mediator;

            /// <summary>
            /// Keeps the page for the set calls and the typed mediator for reads. The base class
            /// receives the control and the untyped mediator.
            /// </summary>
            public DetailingPageHelper(DetailingOptionsPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator baseMediator, com.renvonix.engineering.client.DetailingOptionsMediator mediator) : base(control, baseMediator) {
                this.page = page;
                this.mediator = mediator;
            }

            /// <summary>
            /// Copies each detailing value from the mediator into the controls through the page's
            /// set methods, each of which raises insideChange so that no handler echoes the value
            /// back. The two picture updates come last because they read the check box and style
            /// combo states written earlier in this same pass.
            /// </summary>
            public override void updatePageHelper(object argument) {
                page.setComboBoxStyle(mediator.getCenterMarksStyle());
                page.setCenterMarkSize(mediator.getCenterMarksSize());
                page.setCenterLinesGap(mediator.getCenterLinesGap());
                page.setCenterLineExtension(mediator.getCenterLinesExtension());
                page.setAutoCreateBendCenters(mediator.getAutoCreateBendCenters());
                page.setAutoCreateCenterLines(mediator.getAutoCreateCenterLines());
                page.setAutoCreateCenterMarks(mediator.getAutoCreateCenterMarks());
                page.setAutoCreateCosmeticThreads(mediator.getAutoCreateCosmeticThreads());
                page.setAutoCreateHoleCallouts(mediator.getAutoCreateHoleCallouts());
                page.setAutoCreateExternalThreadCallouts(mediator.getAutoCreateExternalThreadCallouts());
                page.setAutoProjectDesignDimensions(mediator.getAutoProjectDesignDimensions());
                page.setProjectionType(mediator.useThirdAngleProjection());
                page.setHatchingScale(mediator.getHatchingScale());
                page.setHatchingAngle(mediator.getHatchingAngle());
                page.setHatchingColor(mediator.getHatchingColor());
                page.setHatchingWeight(mediator.getHatchingWeight());
                page.setHatchingStartOffset(mediator.getHatchingStartOffset());
                page.setDetailLinePattern(mediator.getDetailViewLayerId());
                page.setDetailArrowStyle(mediator.getDetailViewArrowStyle());
                page.setDetailViewFont(mediator.getDetailViewFont());
                page.setDetailViewName(mediator.getDetailViewName());
                page.setSectionViewType(mediator.getSectionViewStyle());
                page.setSectionViewFont(mediator.getSectionViewFont());
                page.setSectionViewName(mediator.getSectionViewName());
                // Auto offset is applied before the offset angle. setHatchOffsetAngle reads the
                // flag from the mediator when it enables its edit and label.
                page.setAutoOffsetHatchAngles(mediator.getAutoOffsetHatchAngles());
                page.setHatchOffsetAngle(mediator.getHatchingAngleOffset());
                page.updateCenterLineImage();
                page.updateCenterMarkImage();
            }
        }

        /// <summary>
        /// Registered on the unit options mediator by initMediator and removed again by dispose. As
        /// a nested class it reads the page's private unitOptionsMediator field.
        /// </summary>
        public class UnitOptionsObserver : java.util.Observer {
            private DetailingOptionsPage page;

            public UnitOptionsObserver(DetailingOptionsPage page) {
                this.page = page;
            }

            /// <summary>
            /// Ignores a notification unless hasUnitsChanged is true, and then reformats the page's
            /// measurement edits. Neither sender nor argument is read.
            /// </summary>
            public virtual void update(java.util.Observable sender, object argument) {
                if (page.unitOptionsMediator.hasUnitsChanged()) {
                    page.resetUnitsFormat();
                }
            }
        }
    }
}
